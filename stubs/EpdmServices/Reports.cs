// Stand-ins for the statistics, usage-log, policy-file and certificate services (outside the repository),
// proxies in Epdm.OperationLogic/src/: StaticalReportsService (its register of the company, as a plain
// binary-serialized DataSet, the packing its caller reads), PropLogWebService (keeps each usage log it
// gets), wsPolicyFile (the policy files published, table policyfile) and CertificateService.PublicService
// (the company's certificates held).
using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Web.Services;
using Stubs.Services;

namespace Stubs.EpdmServices
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class StaticalReportsService : WebService
    {
        [WebMethod]
        public byte[] GetCorpBasicCertInfo(string strUserName, string strPwd, string strCorpName, string strCorpCode, out string strErrMsg)
        {
            DataSet ds = Epdm.Seeded(strCorpCode, "tbCorpBasicInfo", "tbCorpCertInfo", "tbRegPersonRegCountInfo");
            strErrMsg = ds == null ? "没有该单位的数据！" : "";
            if (ds == null) return null;
            ds.RemotingFormat = SerializationFormat.Binary;
            MemoryStream ms = new MemoryStream();
            new BinaryFormatter().Serialize(ms, ds);
            return ms.ToArray();
        }
    }

    [WebService(Namespace = "http://tempuri.org/")]
    public class PropLogWebService : WebService
    {
        [WebMethod]
        public bool InsertPropUseLogInfo(string userName, string password, byte[] arrbytes, out string strErrMsg)
        {
            strErrMsg = "";
            if (arrbytes == null || arrbytes.Length == 0)
            {
                strErrMsg = "没有收到日志！";
                return false;
            }
            Epdm.Keep("PropLogWebService", "InsertPropUseLogInfo", "", userName, "PropUseLog", "", arrbytes);
            return true;
        }
    }

    [WebService(Namespace = "http://tempuri.org/")]
    public class wsPolicyFile : WebService
    {
        /// <summary>1 with the packed policy files of the type; 0 when there are none.</summary>
        [WebMethod]
        public int GetPolicyFileData(string strName, string strPassword, string strFileType, out byte[] newFileByte, out string strErrMsg)
        {
            DataTable rows = Store.Query(Epdm.Db, "tbPolicyFile", "SELECT FileID, FileVersion, FileType, Title, PublishDate, Content FROM policyfile WHERE FileType = @p0 OR @p0 = ''", strFileType ?? "");
            strErrMsg = rows.Rows.Count == 0 ? "没有政策文件！" : "";
            DataSet ds = new DataSet("NewDataSet");
            ds.Tables.Add(rows);
            newFileByte = rows.Rows.Count == 0 ? null : Epdm.Pack(ds);
            return rows.Rows.Count == 0 ? 0 : 1;
        }

        [WebMethod]
        public int GetNoticeFileCount(string strName, string strPassword, out string strErrMsg)
        {
            strErrMsg = "";
            return Store.Query(Epdm.Db, "n", "SELECT 1 FROM policyfile").Rows.Count;
        }
    }

    [WebService(Namespace = "http://tempuri.org/")]
    public class PublicService : WebService
    {
        [WebMethod]
        public byte[] GetCorpCertificateInfoDataSet(string strCorpCode, string strLoginInfo, string strCertTypeNum, out string strErrMsg)
        {
            DataSet ds = Epdm.Held(strCorpCode, "tbCertificateInfo");
            strErrMsg = ds == null ? "没有该单位的证书！" : "";
            return ds == null ? null : Epdm.Pack(ds);
        }
    }
}
