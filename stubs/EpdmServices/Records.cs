// Stand-ins for the Beijing filing services (outside the repository), proxies in Epdm.OperationLogic/src/:
// KCSJCCService (duplicate check of the people in a filing against the people filed with other companies),
// OutBJProveSearchService (the approval of an out-of-Beijing proof sent through UploadOutBJData; a WCF
// service's contract, kept here with its SOAP action and data-contract namespace) and NewManageService
// (OpenSQL: the client's query run on the authority's register it holds, table tbCaseCorpBasicInfo).
using System;
using System.Data;
using System.Text;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Stubs.Services;

namespace Stubs.EpdmServices
{
    /// <summary>A person of a filing (KCSJCCService.CheckCaseUser_New).</summary>
    public class CCPackage
    {
        public string PersonGUID;
        public string UserName;
        public string IDCard;
        public string StampNum;
        public string IsCaseUser;
        public string KCSJResult;
        public string RegResult;
        public string CorpName;
    }

    [WebService(Namespace = "http://tempuri.org/")]
    public class KCSJCCService : WebService
    {
        /// <summary>Marks each person: KCSJResult 没有重复, or the company the person is filed with; the counts of duplicates come back.</summary>
        [WebMethod]
        public bool CheckCaseUser_New(int iType, string CorpName, ref CCPackage[] ccTechManPkg, ref CCPackage[] ccRegPkg, out int intNotRegUserStatus, out int intRegUserStatus, out string strErrMsg)
        {
            strErrMsg = "";
            intNotRegUserStatus = Check(CorpName, ccTechManPkg);
            intRegUserStatus = Check(CorpName, ccRegPkg);
            return true;
        }

        private static int Check(string corpName, CCPackage[] people)
        {
            int duplicates = 0;
            foreach (CCPackage person in people ?? new CCPackage[0])
            {
                person.KCSJResult = "没有重复";
                person.IsCaseUser = "0";
                foreach (DataRow row in Store.Query(Epdm.Db, "k", "SELECT attrs FROM seed WHERE kind = 'tbUserInfo' AND attrs LIKE @p0", "%\"" + person.IDCard + "\"%").Rows)
                    person.IsCaseUser = "1";
                foreach (DataRow corp in Store.Query(Epdm.Db, "c", "SELECT CorpName FROM sigpic WHERE PersonCard18 = @p0 AND CorpName <> @p1", person.IDCard ?? "", corpName ?? "").Rows)
                {
                    person.CorpName = (string)corp[0];
                    person.KCSJResult = person.UserName + "已在" + corp[0] + "备案；";
                    duplicates++;
                }
            }
            return duplicates;
        }
    }

    /// <summary>The approval of an out-of-Beijing proof (data contract of the WCF service).</summary>
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/")]
    public class OutBJResult
    {
        public string AcceptNum;
        public DateTime CensorDate;
        [XmlIgnore] public bool CensorDateSpecified;
        public string CensorDetail;
        public int CensorResult;
        [XmlIgnore] public bool CensorResultSpecified;
        public string CorpName;
        public DateTime DateFrm;
        [XmlIgnore] public bool DateFrmSpecified;
        public DateTime DateTo;
        [XmlIgnore] public bool DateToSpecified;
        public int State;
        [XmlIgnore] public bool StateSpecified;
    }

    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(Name = "BasicHttpBinding_IOutBJProveSearchService", Namespace = "http://tempuri.org/")]
    public class OutBJProveSearchService : WebService
    {
        /// <summary>The proof application received (UploadOutBJData) that names the bar code and project: approved for a
        /// year from its receipt; CensorState 1, or -1 when none is held.</summary>
        [WebMethod]
        [SoapDocumentMethod("http://tempuri.org/IOutBJProveSearchService/GetAutomatism_OutBJProve", Binding = "BasicHttpBinding_IOutBJProveSearchService")]
        [return: XmlElement(IsNullable = true)]
        public OutBJResult GetAutomatism_OutBJProve([XmlElement(IsNullable = true)] string barCode, [XmlElement(IsNullable = true)] string projectName, [XmlElement(IsNullable = true)] string sn, [XmlElement(IsNullable = true)] string psw, ref int CensorState, [XmlIgnore] ref bool CensorStateSpecified)
        {
            CensorStateSpecified = true;
            CensorState = -1;
            foreach (DataRow row in Store.Query(Epdm.Db, "p", "SELECT id, corp, received FROM package WHERE op = 'UploadOutBJData' ORDER BY id DESC").Rows)
            {
                string xml = Encoding.UTF8.GetString(Epdm.Data(Convert.ToInt64(row["id"])));
                if (xml.IndexOf(barCode ?? "", StringComparison.Ordinal) < 0 || xml.IndexOf(projectName ?? "", StringComparison.Ordinal) < 0) continue;
                DateTime received = DateTime.Parse((string)row["received"]);
                CensorState = 1;
                return new OutBJResult
                {
                    AcceptNum = "BJ" + Convert.ToInt64(row["id"]).ToString("000000"), CorpName = (string)row["corp"],
                    CensorResult = 1, CensorResultSpecified = true, CensorDetail = "同意出京",
                    CensorDate = received, CensorDateSpecified = true, DateFrm = received.Date, DateFrmSpecified = true,
                    DateTo = received.Date.AddYears(1), DateToSpecified = true, State = 1, StateSpecified = true
                };
            }
            return null;
        }
    }

    [WebService(Namespace = "http://www.belralin.com.cn/")]
    public class NewManageService : WebService
    {
        /// <summary>Runs the client's query (a SELECT) on the register held here and returns the packed rows.</summary>
        [WebMethod]
        public byte[] OpenSQL(string strUserID, string strLoginInfo, string strSQL, out string strErrMsg)
        {
            strErrMsg = "";
            if (!(strSQL ?? "").TrimStart().StartsWith("select", StringComparison.OrdinalIgnoreCase))
            {
                strErrMsg = "只允许查询！";
                return null;
            }
            try
            {
                DataSet ds = new DataSet("NewDataSet");
                ds.Tables.Add(Epdm.Select("Table", strSQL));
                return Epdm.Pack(ds);
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
        }
    }
}
