// Stand-in for the ZheJiang platform's ZJCaseWebService.asmx (outside the repository); proxy:
// Epdm.OperationLogic/src/ZJCaseWebService. It answers from the platform's records it holds (epdm.sql,
// tables zj_*): DataSets written with the XML serializer (DownLoadZJCaseData reads them back that way);
// GetZjRegUserImg in the packing of Common.Belralin.
using System;
using System.Data;
using System.IO;
using System.Web.Services;
using System.Xml.Serialization;

namespace Stubs.EpdmServices
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class ZJCaseWebService : WebService
    {
        private static byte[] Xml(DataTable table, out string strErrMsg)
        {
            strErrMsg = "";
            DataSet ds = new DataSet("NewDataSet");
            ds.Tables.Add(table);
            MemoryStream ms = new MemoryStream();
            new XmlSerializer(typeof(DataSet)).Serialize(ms, ds);
            return ms.ToArray();
        }

        private static byte[] Paged(string table, string stateNum, string strFilter, string strOrder, int nPageSize, ref int nPageIndex, ref int nRecordSetCount, ref int nPageCount, out string strErrMsg)
        {
            strErrMsg = "";
            string filter = (strFilter ?? "").Trim();
            string where = (stateNum == null ? "1=1" : "StateNum = @p0") + (filter == "" ? "" : filter.StartsWith("and ", StringComparison.OrdinalIgnoreCase) ? " " + filter : " AND " + filter);
            try
            {
                return Xml(Epdm.Page(table, table, where, strOrder, nPageSize, ref nPageIndex, ref nRecordSetCount, ref nPageCount, stateNum), out strErrMsg);
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
        }

        [WebMethod]
        public byte[] GetZjCaseUserInfoBasicInfoManageDataSet(string strStateNum, string strFilter, string strOrder, int nPageSize, ref int nPageIndex, ref int nRecordSetCount, ref int nPageCount, out string strErrMsg)
        {
            return Paged("zj_user", strStateNum, strFilter, strOrder, nPageSize, ref nPageIndex, ref nRecordSetCount, ref nPageCount, out strErrMsg);
        }

        [WebMethod]
        public byte[] GetZJTechUserInfoBasicInfoManageDataSet_Temp(string strFilter, string strOrder, int nPageSize, ref int nPageIndex, ref int nRecordSetCount, ref int nPageCount, out string strErrMsg)
        {
            return Paged("zj_user", null, strFilter, strOrder, nPageSize, ref nPageIndex, ref nRecordSetCount, ref nPageCount, out strErrMsg);
        }

        [WebMethod]
        public byte[] GetZjCaseProjectBasicInfoManageDataSet(string strStateNum, string strFilter, string strOrder, int nPageSize, ref int nPageIndex, ref int nRecordSetCount, ref int nPageCount, out string strErrMsg)
        {
            return Paged("zj_project", strStateNum, strFilter, strOrder, nPageSize, ref nPageIndex, ref nRecordSetCount, ref nPageCount, out strErrMsg);
        }

        [WebMethod]
        public byte[] GetZjCaseBargainPrjInfoManageDataSet(string strStateNum, string strFilter, string strOrder, int nPageSize, ref int nPageIndex, ref int nRecordSetCount, ref int nPageCount, out string strErrMsg)
        {
            return Paged("zj_bargain", strStateNum, strFilter, strOrder, nPageSize, ref nPageIndex, ref nRecordSetCount, ref nPageCount, out strErrMsg);
        }

        [WebMethod]
        public byte[] GetZjCaseCorpUserInfoBasicDetailsDataSet(string strCorpID, string strCorpName, string strFullCorpCode, out string strErrMsg)
        {
            return Xml(Epdm.Select("zj_user", "SELECT ServerUserNum, CorpName, FullCorpCode, UserName, IDTypeNum, IDCard, TechTitle, RegCertCode FROM zj_user WHERE CorpID = @p0 OR FullCorpCode = @p1 OR CorpName = @p2", strCorpID, strFullCorpCode, strCorpName), out strErrMsg);
        }

        [WebMethod]
        public byte[] GetZjCaseCorpUserProjectDetailsDataSet(string strUserName, string strIDTypeNum, string strIDCard, string strIDCard2, out string strErrMsg)
        {
            return Xml(Epdm.Select("zj_prjuser", "SELECT u.*, p.PrjName FROM zj_prjuser u LEFT JOIN zj_project p ON p.ServerPrjNum = u.ServerPrjNum WHERE u.IDCard IN (@p0, @p1)", strIDCard, strIDCard2), out strErrMsg);
        }

        [WebMethod]
        public byte[] GetZjCaseCorpUserWorkAchDataSet(string strServerUserNum, out string strErrMsg)
        {
            return Xml(Epdm.Select("zj_workach", "SELECT * FROM zj_workach WHERE ServerUserNum = @p0", strServerUserNum), out strErrMsg);
        }

        [WebMethod]
        public byte[] GetZjCaseProjectUserDetailsDataSet(string strServerPrjNum, out string strErrMsg)
        {
            return Xml(Epdm.Select("zj_prjuser", "SELECT * FROM zj_prjuser WHERE ServerPrjNum = @p0", strServerPrjNum), out strErrMsg);
        }

        [WebMethod]
        public byte[] GetZjCaseWyjzDataSet(out string strErrMsg)
        {
            return Xml(Epdm.Select("zj_wyjz", "SELECT * FROM zj_wyjz ORDER BY XH"), out strErrMsg);
        }

        [WebMethod]
        public byte[] ReadWyjzInfo(string idcard, out string strErrMsg)
        {
            return Xml(Epdm.Select("zj_wyjz", "SELECT * FROM zj_wyjz WHERE IDCard = @p0", idcard), out strErrMsg);
        }

        /// <summary>The registered person's record with the signature image.</summary>
        [WebMethod]
        public byte[] GetZjRegUserImg(string strPersonName, string strIDCard, string strIDCard2, out string strErrMsg)
        {
            DataTable rows = Epdm.Select("zj_user", "SELECT UserName, IDCard, RegCertCode, SigPic FROM zj_user WHERE IDCard IN (@p0, @p1)", strIDCard, strIDCard2);
            strErrMsg = rows.Rows.Count == 0 ? "没有该人员的图片！" : "";
            DataSet ds = new DataSet("NewDataSet");
            ds.Tables.Add(rows);
            return rows.Rows.Count == 0 ? null : Epdm.Pack(ds);
        }
    }
}
