// Test fixture: the stand-in services (tests/Common StubHost) and the signed-in user the upload tool reads.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Stubs.Testing;
using UploadOperationLogic;

namespace IxvaNix.Tests
{
    /// <summary>
    /// An xUnit class fixture: one instance is built before the first test of a class that asks for
    /// it and disposed after the last. Folder, Services and the static g_UserInfo values set here
    /// therefore last for all of that class's tests.
    /// </summary>
    public sealed class ToolEnv : IDisposable
    {
        /// <summary>The seeded design unit (its projects 1001 and 1002 are in stubs/Services/report.sql).</summary>
        public const string DesignCode = "91500000MA5U00001X";

        public readonly StubHost Services = new StubHost();
        /// <summary>
        /// A new GUID per instance gives each fixture its own temporary folder, so separate runs
        /// never share files.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "ixvanix-" + Guid.NewGuid().ToString("N"));

        public ToolEnv()
        {
            Directory.CreateDirectory(Folder);
            // The upload tool reads the signed-in user from the static TuShenClient.g_UserInfo.
            // These values stay set for the whole process, and Config and SeedCatalog read them
            // back.
            TuShenClient.g_UserInfo.ProvinceNum = "500000";
            TuShenClient.g_UserInfo.CityNum = "500100";
            TuShenClient.g_UserInfo.FullCorpCode = DesignCode;
            TuShenClient.g_UserInfo.LockNum = "2015000001";
            TuShenClient.g_UserInfo.UserName = "王建国";
        }

        /// <summary>The tool's configuration as ElecTuShenCilent's project page builds it: the city's service addresses plus Key, DesignCode, PrjState.</summary>
        public Dictionary<string, string> Config()
        {
            // The map starts as the service addresses for the current city name, and then three
            // entries are added. Dictionary.Add throws if the map already holds any of those keys.
            Dictionary<string, string> config = belralinConfig.BELRALIN_WebServiceUrl(TuShenClient.g_UserInfo.CityName);
            config.Add("Key", TuShenClient.g_UserInfo.LockNum);
            config.Add("DesignCode", TuShenClient.g_UserInfo.FullCorpCode);
            // A project state of "0" is passed to every page built from this configuration.
            config.Add("PrjState", "0");
            return config;
        }

        /// <summary>A new project opened from the project page (ElecTuShenCilent's path), first review.</summary>
        public EcaUpForm Open(out string prjGuid)
        {
            // Each call makes a new project GUID, so tests never see each other's catalog,
            // drawings or materials.
            prjGuid = Guid.NewGuid().ToString();
            return new EcaUpForm(Config(), prjGuid, "一审") { PrjType = ProjectType.RoomProject };
        }

        public string File(string name, int size)
        {
            string path = Path.Combine(Folder, name);
            byte[] content = new byte[size];
            // The random generator is seeded with the size, so the content depends only on the
            // size: two files of 2000 bytes get the same bytes.
            new Random(size).NextBytes(content);
            System.IO.File.WriteAllBytes(path, content);
            return path;
        }

        /// <summary>Puts a discipline with one sub-project into the project through the report service.</summary>
        public string SeedCatalog(string prjGuid, string specName, string subPrjName)
        {
            // The app configuration is set from Config first, so the report service called below
            // is set up from these addresses.
            AppInfo.InitAppConfig(Config());
            // One err variable is shared by both service calls and checked only after the second.
            string err = string.Empty, specGuid = Guid.NewGuid().ToString(), subPrjGuid = Guid.NewGuid().ToString();
            DataTable spec = new DataTable("Spec");
            foreach (string c in new[] { "SpecName", "SpecManager", "SpecManagerIDCode", "SJR", "SJRIDCode", "row_guid", "SortNum" }) spec.Columns.Add(c);
            spec.Rows.Add(specName, "王建国", "500103199001011234", "李红", "500103199205052345", specGuid, "1");
            WebService.wsReportService.OperSpecInfo(prjGuid, "1", DesignCode, spec, ref err);
            DataTable subPrj = new DataTable("SubPrj");
            foreach (string c in new[] { "SubPrjName", "SpecManager", "SpecManagerIDCode", "SJR", "SJRIDCode", "row_guid", "SpecRow_Guid", "SortNum" }) subPrj.Columns.Add(c);
            // The sub-project points to its discipline through SpecRow_Guid, set to the specGuid
            // of the row above.
            subPrj.Rows.Add(subPrjName, "王建国", "500103199001011234", "李红", "500103199205052345", subPrjGuid, specGuid, "1");
            WebService.wsReportService.OperSubPrjInfo(prjGuid, "1", DesignCode, subPrj, ref err);
            // Any text left in err after both calls becomes an exception, so a test fails at
            // seeding and not at a later assertion.
            if (err != string.Empty) throw new Exception(err);
            return subPrjGuid;
        }

        public static DataTable Drawings(string prjID)
        {
            string err = string.Empty;
            // Reads the drawings of phase "1" for the seeded design unit; only the first table of
            // the result is returned.
            return WebService.wsReportService.GetPrjDrawing(prjID, "1", DesignCode, ref err).Tables[0];
        }

        public void Dispose()
        {
            Services.Dispose();
            // Deleting the folder throws IOException while a file inside is still open; this is
            // ignored so that Dispose always finishes.
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
