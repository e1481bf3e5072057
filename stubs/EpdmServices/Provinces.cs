// Stand-ins for the other provinces' filing services (outside the repository), proxies in
// Epdm.OperationLogic/src/: GanSuOutProRecordService, NeiMengOutProRecordService, HeNanCaseWebService,
// and the registered-people duplicate check CCServer. They keep the filings they receive (Epdm.Keep,
// gs_single, NeiMeng's NM_Single* tables) and answer from what they hold.
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.Services;
using Stubs.Services;

namespace Stubs.EpdmServices
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class GanSuOutProRecordService : WebService
    {
        [WebMethod]
        public DateTime GetServerTime()
        {
            return DateTime.Now;
        }

        /// <summary>False when a filing of the same project, company and phase is already recorded.</summary>
        [WebMethod]
        public bool CheckSameInfe(string strOpName, string strCorpName, string strPrjPhaseNum, DateTime dtReportDate, out string strErrMsg)
        {
            bool same = Store.Query(Epdm.Db, "s", "SELECT 1 FROM gs_single WHERE opname = @p0 AND corpname = @p1 AND PrjPhaseNum = @p2", strOpName, strCorpName, strPrjPhaseNum).Rows.Count > 0;
            strErrMsg = same ? "该项目该阶段已备案！" : "";
            return !same;
        }

        [WebMethod]
        public bool SaveDateIntotb_GS_SingleInfoTaday(string strCorpName, string strOpName, string strReportDate, string strPrjPhaseNum, out string strErrMsg)
        {
            strErrMsg = "";
            return Store.Execute(Epdm.Db, "INSERT INTO gs_single VALUES (@p0, @p1, @p2, @p3)", strCorpName, strOpName, strReportDate, strPrjPhaseNum) == 1;
        }

        [WebMethod]
        public byte[] GetGS_SingleManageDataSet(string strFilter, string strOrder, int nPageSize, ref int nPageIndex, ref int nRecordSetCount, ref int nPageCount, out string strErrMsg)
        {
            return Paged("gs_single", "gs_single", strFilter, strOrder, nPageSize, ref nPageIndex, ref nRecordSetCount, ref nPageCount, out strErrMsg);
        }

        /// <summary>The periodic filings received (ReceiveEIData packages) as a table.</summary>
        [WebMethod]
        public byte[] GetGS_DQManagegeDataSet(string strFilter, string strOrder, int nPageSize, ref int nPageIndex, ref int nRecordSetCount, ref int nPageCount, out string strErrMsg)
        {
            return Paged("GS_DQ", "(SELECT id, corp AS FullCorpCode, name AS FileName, received AS ReportDate, status FROM package WHERE op = 'ReceiveEIData')", strFilter, strOrder, nPageSize, ref nPageIndex, ref nRecordSetCount, ref nPageCount, out strErrMsg);
        }

        internal static byte[] Paged(string name, string from, string filter, string order, int size, ref int page, ref int count, ref int pages, out string strErrMsg)
        {
            strErrMsg = "";
            filter = (filter ?? "").Trim();
            string where = filter == "" ? "1=1" : filter.StartsWith("and ", StringComparison.OrdinalIgnoreCase) ? "1=1 " + filter : filter;
            try
            {
                DataSet ds = new DataSet("NewDataSet");
                ds.Tables.Add(Epdm.Page(name, from, where, order, size, ref page, ref count, ref pages));
                return Epdm.Pack(ds);
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
        }
    }

    [WebService(Namespace = "http://tempuri.org/")]
    public class NeiMengOutProRecordService : WebService
    {
        /// <summary>Records the single-project filing of a received [ND] package (the latest) as awaiting review.</summary>
        internal static void Record(byte[] buf)
        {
            DataSet ds = Epdm.Unpack(buf);
            if (ds == null || !ds.Tables.Contains("NM_SingleCorpBasicInfo") || !ds.Tables.Contains("NM_SingleProject")) return;
            long id = Convert.ToInt64(Store.Query(Epdm.Db, "n", "SELECT max(id) FROM package").Rows[0][0]);
            foreach (DataRow row in ds.Tables["NM_SingleCorpBasicInfo"].Rows)
                Store.Execute(Epdm.Db, "INSERT INTO NM_SingleCorpBasicInfo VALUES (@p0, @p1, @p2, '1', '', NULL, '1')", id, row["CorpName"].ToString(), row["BarCode"].ToString());
            foreach (DataRow row in ds.Tables["NM_SingleProject"].Rows)
                Store.Execute(Epdm.Db, "INSERT INTO NM_SingleProject VALUES (@p0, @p1, @p2)", id, row["OpName"].ToString(), row["ProZZType"].ToString());
        }

        /// <summary>Withdraws a single-project filing: its package and its record are deleted.</summary>
        [WebMethod]
        public bool DeleteNMSingleProjectInfo(string strRecordNum, out string strErrMsg)
        {
            strErrMsg = "";
            Store.Execute(Epdm.Db, "DELETE FROM package WHERE id = @p0", strRecordNum);
            Store.Execute(Epdm.Db, "DELETE FROM NM_SingleCorpBasicInfo WHERE RecordNum = @p0", strRecordNum);
            Store.Execute(Epdm.Db, "DELETE FROM NM_SingleProject WHERE RecordNum = @p0", strRecordNum);
            return true;
        }

        /// <summary>The filings held (company rows, table NM_SingleCorpBasicInfo) whose company and project match the condition.</summary>
        [WebMethod]
        public byte[] GetNeiMengDanXiangAdvice(string strwherelist, out string strErrMsg)
        {
            int page = 1, count = 0, pages = 0;
            return GanSuOutProRecordService.Paged("NM_SingleCorpBasicInfo", "NM_SingleCorpBasicInfo JOIN NM_SingleProject USING (RecordNum)", strwherelist, "", 0, ref page, ref count, ref pages, out strErrMsg);
        }
    }

    [WebService(Namespace = "http://tempuri.org/")]
    public class HeNanCaseWebService : WebService
    {
        /// <summary>Keeps the single-project filing; its registration number is HN and the package's number.</summary>
        [WebMethod]
        public bool SaveHNSingleData(string strFullCorpCode, string strPwd, string strOpName, byte[] buf, out string strRegNumber, out string strErrMsg)
        {
            strErrMsg = "";
            strRegNumber = "";
            if (buf == null || buf.Length == 0)
            {
                strErrMsg = "没有收到数据！";
                return false;
            }
            Epdm.Keep("HeNanCaseWebService", "SaveHNSingleData", strFullCorpCode, strFullCorpCode, "HN", strOpName, buf);
            strRegNumber = "HN" + Convert.ToInt64(Store.Query(Epdm.Db, "n", "SELECT max(id) FROM package").Rows[0][0]).ToString("000000");
            return true;
        }

        [WebMethod]
        public bool SaveTechUserInfo(string strFullCorpCode, string strPwd, string strCorpName, string strCorpCode, string strUserName, string strIDCard, byte[] buf, out string strErrMsg)
        {
            strErrMsg = "";
            Epdm.Keep("HeNanCaseWebService", "SaveTechUserInfo", strFullCorpCode, strCorpCode, "HN", strUserName + ";" + strIDCard, buf ?? new byte[0]);
            return true;
        }
    }

    /// <summary>A person to check (CCServer.checkRegPerson).</summary>
    public class PersonListPackage
    {
        public string PersonGUID;
        public string PersonName;
        public string PersonCard15;
        public string PersonCard18;
    }

    /// <summary>The finding for one person.</summary>
    public class ConfirmDataPackage
    {
        public string ErrMsg;
    }

    [WebService(Namespace = "http://tempuri.org/")]
    public class CCServer : WebService
    {
        /// <summary>For each person: 非注册人员 (no registration held), 没有重复 (registered with this company), or the other company's name.</summary>
        [WebMethod]
        public bool checkRegPerson(string strCorpName, PersonListPackage[] package1, out ConfirmDataPackage[] dataPac)
        {
            List<ConfirmDataPackage> found = new List<ConfirmDataPackage>();
            foreach (PersonListPackage person in package1 ?? new PersonListPackage[0])
            {
                DataTable rows = Store.Query(Epdm.Db, "s", "SELECT DISTINCT CorpName FROM sigpic WHERE PersonCard18 = @p0 OR PersonCard18 = @p1", person.PersonCard18 ?? "", person.PersonCard15 ?? "");
                ConfirmDataPackage result = new ConfirmDataPackage { ErrMsg = "非注册人员" };
                foreach (DataRow row in rows.Rows)
                    result.ErrMsg = (string)row[0] == strCorpName ? "没有重复" : person.PersonName + "已在" + row[0] + "注册";
                found.Add(result);
            }
            dataPac = found.ToArray();
            return true;
        }
    }
}
