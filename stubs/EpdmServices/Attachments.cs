// Stand-ins for the attachment services (outside the repository). AptitudeAttachManageService.asmx (proxy:
// Epdm.OperationLogic/src/AptitudeAttachManageService) keeps the attachments a company uploads for a
// qualification application (table attach: the attachment row's fields and the file), their check and
// censor findings, and the staff images (table image), and answers from them; DataSets travel in the
// packing of Common.Belralin. CsFileManagerService.asmx is the statement-material scan service that
// CsclManagerClass.GetCsFileService hands out at the name server's address (code 2610); its proxy has no
// operation and Epdm.OperationLogic calls none, so it answers its description only.
using System;
using System.Data;
using System.Web.Services;
using System.Xml;
using Stubs.Services;

namespace Stubs.EpdmServices
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class AptitudeAttachManageService : WebService
    {
        private static string Attrs(DataRow row, out byte[] file)
        {
            file = null;
            XmlDocument doc = new XmlDocument();
            XmlElement r = doc.CreateElement("r");
            foreach (DataColumn c in row.Table.Columns)
            {
                if (row[c] is byte[]) file = (byte[])row[c];
                else if (row[c] != DBNull.Value) r.SetAttribute(c.ColumnName, row[c].ToString());
            }
            return r.OuterXml;
        }

        private static string GuidOf(DataRow row)
        {
            foreach (string name in new string[] { "Guid", "GUID", "AttachGuid", "RowGuid" })
                if (row.Table.Columns.Contains(name)) return row[name].ToString();
            return System.Guid.NewGuid().ToString();
        }

        private static void Save(string corp, string aptitudeNum, string guid, string attrs, byte[] file)
        {
            Store.Execute(Epdm.Db, "DELETE FROM attach WHERE AptitudeNum = @p0 AND Guid = @p1", aptitudeNum, guid);
            Store.Execute(Epdm.Db, "INSERT INTO attach (FullCorpCode, AptitudeNum, Guid, Attrs, FileData) VALUES (@p0, @p1, @p2, @p3, @p4)", corp, aptitudeNum, guid, attrs, file);
        }

        /// <summary>Keeps each attachment row of the first table (a byte[] column is the file).</summary>
        [WebMethod]
        public bool UpLoadAptitudeAttachment(string strUserID, string strPwd, string strFullCorpCode, string strAptitudeNum, byte[] btData, out string strErrMsg)
        {
            DataSet ds = Epdm.Unpack(btData);
            strErrMsg = "";
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                strErrMsg = "上传附件为空！";
                return false;
            }
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                byte[] file;
                string attrs = Attrs(row, out file);
                Save(strFullCorpCode, strAptitudeNum, GuidOf(row), attrs, file);
            }
            return true;
        }

        [WebMethod]
        public bool UpLoadOneAptitudeAttach(string strUserID, string strPwd, string strFullCorpCode, string strAptitudeNum, string strGuid, byte[] btData, byte[] btAttachFile, out string strErrMsg)
        {
            DataSet ds = Epdm.Unpack(btData);
            strErrMsg = "";
            byte[] file = null;
            string attrs = ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0 ? "<r />" : Attrs(ds.Tables[0].Rows[0], out file);
            Save(strFullCorpCode, strAptitudeNum, strGuid, attrs, btAttachFile ?? file);
            return true;
        }

        [WebMethod]
        public bool JudgeAptitudeAttachIsUpload(string strUserID, string strPwd, string strFullCorpCode, string strAptitudeNum, string strGuid, out string strErrMsg)
        {
            strErrMsg = "";
            return Store.Query(Epdm.Db, "a", "SELECT 1 FROM attach WHERE AptitudeNum = @p0 AND Guid = @p1", strAptitudeNum, strGuid).Rows.Count > 0;
        }

        /// <summary>The attachments of an application: their fields, Guid and findings (no file content).</summary>
        [WebMethod]
        public byte[] ReadAptitudeAttachDataSet(string strUserID, string strPwd, string strAptitudeKindNum, string strAptitudeNum, out string strErrMsg)
        {
            strErrMsg = "";
            DataTable rows = Store.Query(Epdm.Db, "a", "SELECT Guid, Attrs, HeYanResult, HeYanAdvice, CensorResult, CensorAdvice FROM attach WHERE AptitudeNum = @p0", strAptitudeNum);
            DataTable table = new DataTable("tbAptitudeAttachment");
            foreach (DataRow row in rows.Rows)
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml((string)row["Attrs"]);
                foreach (XmlAttribute a in doc.DocumentElement.Attributes)
                    if (!table.Columns.Contains(a.Name)) table.Columns.Add(a.Name, typeof(string));
                foreach (string c in new string[] { "Guid", "HeYanResult", "HeYanAdvice", "CensorResult", "CensorAdvice" })
                    if (!table.Columns.Contains(c)) table.Columns.Add(c, typeof(string));
                DataRow added = table.NewRow();
                foreach (XmlAttribute a in doc.DocumentElement.Attributes) added[a.Name] = a.Value;
                foreach (string c in new string[] { "Guid", "HeYanResult", "HeYanAdvice", "CensorResult", "CensorAdvice" }) added[c] = row[c];
                table.Rows.Add(added);
            }
            DataSet ds = new DataSet("NewDataSet");
            ds.Tables.Add(table);
            return Epdm.Pack(ds);
        }

        /// <summary>The file of an attachment.</summary>
        [WebMethod]
        public byte[] ReadAptitudeAttachDetails(string strUserID, string strPwd, string strAttachPath, string strGuid, out string strErrMsg)
        {
            DataTable rows = Epdm.Select("a", "SELECT FileData FROM attach WHERE Guid = @p0", strGuid);
            strErrMsg = rows.Rows.Count == 0 ? "没有该附件！" : "";
            return rows.Rows.Count == 0 ? null : rows.Rows[0][0] as byte[];
        }

        private static bool Finding(string prefix, string strAptitudeNum, string strGuid, string result, string advice, string user, string date, out string strErrMsg)
        {
            strErrMsg = "";
            int n = Store.Execute(Epdm.Db, "UPDATE attach SET " + prefix + "Result = @p2, " + prefix + "Advice = @p3, " + prefix + "User = @p4, " + prefix + "Date = @p5 WHERE AptitudeNum = @p0 AND Guid = @p1",
                strAptitudeNum, strGuid, result, advice, user, date);
            if (n == 0) strErrMsg = "没有该附件！";
            return n > 0;
        }

        [WebMethod]
        public bool CheckAttachInfo(string strUserID, string strPwd, string strAptitudeNum, string strGuid, string strCheckResult, string strCheckAdvice, string strCheckUser, string strCheckDate, out string strErrMsg)
        {
            return Finding("HeYan", strAptitudeNum, strGuid, strCheckResult, strCheckAdvice, strCheckUser, strCheckDate, out strErrMsg);
        }

        [WebMethod]
        public bool CensorAttachInfo(string strUserID, string strPwd, string strAptitudeNum, string strGuid, string strCensorResult, string strCensorAdvice, string strCensorUser, string strCensorDate, out string strErrMsg)
        {
            return Finding("Censor", strAptitudeNum, strGuid, strCensorResult, strCensorAdvice, strCensorUser, strCensorDate, out strErrMsg);
        }

        private static byte[] Findings(string sql, out string strErrMsg, params object[] args)
        {
            strErrMsg = "";
            DataSet ds = new DataSet("NewDataSet");
            ds.Tables.Add(Store.Query(Epdm.Db, "AttachCensorStatus", sql, args));
            return Epdm.Pack(ds);
        }

        [WebMethod]
        public byte[] GetAttachCensorStatus(string strUserID, string strPwd, string strAptitudeNum, string strFullCorpCode, out string strErrMsg)
        {
            return Findings("SELECT AptitudeNum, Guid, HeYanResult, HeYanAdvice, HeYanUser, HeYanDate, CensorResult, CensorAdvice, CensorUser, CensorDate FROM attach WHERE AptitudeNum = @p0 AND FullCorpCode = @p1", out strErrMsg, strAptitudeNum, strFullCorpCode);
        }

        [WebMethod]
        public byte[] GetAttachCensorStatus2(string strUserID, string strPwd, string strFullCorpCode, out string strErrMsg)
        {
            return Findings("SELECT AptitudeNum, Guid, HeYanResult, HeYanAdvice, HeYanUser, HeYanDate, CensorResult, CensorAdvice, CensorUser, CensorDate FROM attach WHERE FullCorpCode = @p0", out strErrMsg, strFullCorpCode);
        }

        /// <summary>Keeps the ID-card images: one row of dt (with IDCard, UserName, FullCorpCode where present) per image, buf the file.</summary>
        [WebMethod]
        public bool SaveIDCardAttachFile(string strUserID, string strPwd, DataTable dt, byte[] buf, out string strErrMsg)
        {
            strErrMsg = "";
            if (dt == null || dt.Rows.Count == 0)
            {
                strErrMsg = "没有收到图片信息！";
                return false;
            }
            foreach (DataRow row in dt.Rows)
            {
                byte[] file;
                string attrs = Attrs(row, out file);
                Func<string, string> value = name => dt.Columns.Contains(name) ? row[name].ToString() : "";
                Store.Execute(Epdm.Db, "INSERT INTO image (FullCorpCode, IDCard, UserName, Attrs, FileData) VALUES (@p0, @p1, @p2, @p3, @p4)", value("FullCorpCode"), value("IDCard"), value("UserName"), attrs, file ?? buf);
            }
            return true;
        }

        private static byte[] Images(string where, out string strErrMsg, params object[] args)
        {
            DataTable rows = Epdm.Select("tbImage", "SELECT FullCorpCode, IDCard, UserName, FileData FROM image WHERE " + where, args);
            strErrMsg = rows.Rows.Count == 0 ? "没有图片！" : "";
            DataSet ds = new DataSet("NewDataSet");
            ds.Tables.Add(rows);
            return rows.Rows.Count == 0 ? null : Epdm.Pack(ds);
        }

        [WebMethod]
        public byte[] DownloadSKUserImage(string strUserID, string strPwd, string strFullCorpCode, string strUserName, string strIDCard, string strServerUserNum, string isRegUser, string TechTypeNum, out string strErrMsg)
        {
            return Images("IDCard = @p0", out strErrMsg, strIDCard);
        }

        [WebMethod]
        public byte[] DownloadSKUserImage_Test(string strUserID, string strPwd, string strFullCorpCode, string strUserName, string strIDCard, string strServerUserNum, string isRegUser, out string strErrMsg)
        {
            return Images("IDCard = @p0", out strErrMsg, strIDCard);
        }

        [WebMethod]
        public byte[] DownloadSKCorpImage(string strUserID, string strPwd, string strFullCorpCode, out string strErrMsg)
        {
            return Images("FullCorpCode = @p0 AND IDCard = ''", out strErrMsg, strFullCorpCode);
        }
    }

    [WebService(Namespace = "http://tempuri.org/")]
    public class CsFileManagerService : WebService
    {
    }
}
