// Test fixture: the stand-in services (tests/Common StubHost) and the signed-in 重庆 design company the forms read.
using System;
using System.IO;
using Stubs.Testing;
using UploadOperationLogic;

namespace EnergyConservation.Tests
{
    public sealed class ClientEnv : IDisposable
    {
        /// <summary>The seeded 重庆 design company (stubs/Services/services.sql).</summary>
        public const string CorpCode = "91500000MA5U00001X";

        /// <summary>Served on the port the client's configuration (belralinConfig.xml) names.</summary>
        public readonly StubHost Services = new StubHost("Services", new Uri(belralinConfig.BELRALIN_WebServiceUrl("重庆")["EICLIENTURL"]).Port);
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "client-" + Guid.NewGuid().ToString("N"));

        public ClientEnv()
        {
            Directory.CreateDirectory(Folder);
            TuShenClient.g_UserInfo.ProvinceNum = "500000";
            TuShenClient.g_UserInfo.CityNum = "500100";
            TuShenClient.g_UserInfo.FullCorpCode = CorpCode;
            TuShenClient.g_UserInfo.LockNum = "";
            TuShenClient.g_UserInfo.UserName = "陈晓";
        }

        public void Dispose()
        {
            Services.Dispose();
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
