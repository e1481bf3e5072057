// Stand-in for the update / city-configuration web service (UpGradeService.asmx), which is outside the
// repository; proxy: EPDMSGT/src/UpdateService/Reference.cs.
// Its store: <dataFolder>/upgrade/<softName>/version.xml (the server's version, "<root>1.0.0.0</root>")
// and <dataFolder>/upgrade/<softName>/files/* (the files of that version; seeded from upgrade/ here
// when missing); cities in the table city of services.db (services.sql). URL columns of a city hold a path
// relative to this host and are answered as full URLs of the host the request came to.
using System;
using System.Data;
using System.IO;
using System.Web.Services;

namespace Stubs.Services
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class UpGradeService : WebService
    {
        private static string SoftFolder(string softName)
        {
            return Path.Combine(Store.Seeded("upgrade"), Path.GetFileName(softName ?? ""));
        }

        /// <summary>The server's version XML of the program; "" when it holds none, "-1" on an error.</summary>
        [WebMethod]
        public string GetUpGradeVersionInfo(string softName, ref string strMsg)
        {
            try
            {
                string file = Path.Combine(SoftFolder(softName), "version.xml");
                return File.Exists(file) ? File.ReadAllText(file) : "";
            }
            catch (Exception ex)
            {
                strMsg = ex.Message;
                return "-1";
            }
        }

        /// <summary>The names of the files of the server's version; null when it holds none.</summary>
        [WebMethod]
        public string[] GetAllUpGradeFile(string softName, ref string strMsg)
        {
            string folder = Path.Combine(SoftFolder(softName), "files");
            if (!Directory.Exists(folder))
            {
                strMsg = "没有可更新的文件！";
                return null;
            }
            string[] files = Directory.GetFiles(folder);
            for (int i = 0; i < files.Length; i++) files[i] = Path.GetFileName(files[i]);
            Array.Sort(files, StringComparer.Ordinal);
            return files;
        }

        /// <summary>One file of the server's version, byte for byte (what ConsoleUpdate fetches); null when absent.</summary>
        [WebMethod]
        public byte[] DownloadUpGradeFile(string softName, string fileName, ref string strMsg)
        {
            string file = Path.Combine(Path.Combine(SoftFolder(softName), "files"), Path.GetFileName(fileName));
            if (!File.Exists(file))
            {
                strMsg = "文件不存在：" + fileName;
                return null;
            }
            return File.ReadAllBytes(file);
        }

        /// <summary>The configuration row of a city (EiClientUrl and the other service URLs); no row for an unknown city.</summary>
        [WebMethod]
        public DataTable GetCityConfigInfo(string cityNum, ref string strMsg)
        {
            DataTable table = Store.Query("services", "CityConfig", "SELECT * FROM city WHERE CityNum = @p0", cityNum);
            if (table.Rows.Count == 0) strMsg = "没有该城市的配置信息：" + cityNum;
            string host = Context.Request.Url.GetLeftPart(UriPartial.Authority) + "/";
            foreach (DataRow row in table.Rows)
                foreach (DataColumn column in table.Columns)
                    if (column.ColumnName.EndsWith("Url") && row[column] is string && !((string)row[column]).Contains("://"))
                        row[column] = host + row[column];
            return table;
        }
    }
}
