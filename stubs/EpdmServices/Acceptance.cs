// Stand-ins for the authority's qualification services (outside the repository), proxies in
// Epdm.OperationLogic/src/: wsSLBReceiveData (the acceptance office: bar codes, receiving applications),
// CertRegCheckService (certificate-registration check against the standards table), AptitudeGSGGService
// (publicity results) and DynamicCheckService (the censor state of a dynamic check). They keep what they
// receive in the store (Epdm) and answer from it.
using System;
using System.Data;
using System.Text;
using System.Web.Services;
using Stubs.Services;

namespace Stubs.EpdmServices
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class wsSLBReceiveData : WebService
    {
        /// <summary>A new bar code: SLB, the province, the date and a running number.</summary>
        [WebMethod]
        public string GetBarCode(string strUserName, string strPassWord, int ProvID, out string strErrMsg)
        {
            strErrMsg = "";
            string today = DateTime.Now.ToString("yyyyMMdd");
            Store.Execute(Epdm.Db, "INSERT INTO barcode (ProvID, Issued) VALUES (@p0, @p1)", ProvID, today);
            long seq = Convert.ToInt64(Store.Query(Epdm.Db, "n", "SELECT max(seq) FROM barcode").Rows[0][0]);
            string code = "SLB" + ProvID.ToString("00") + today + seq.ToString("00000");
            Store.Execute(Epdm.Db, "UPDATE barcode SET BarCode = @p0 WHERE seq = @p1", code, seq);
            return code;
        }

        [WebMethod]
        public string GetBarCodeVer(string strUserName, string strPassWord, int ProvID, out string strErrMsg, out int Version)
        {
            Version = 1;
            return GetBarCode(strUserName, strPassWord, ProvID, out strErrMsg);
        }

        private static int Receive(string op, string corpCode, string barCode, byte[] data, out string strErrMsg)
        {
            strErrMsg = "";
            if (Store.Query(Epdm.Db, "b", "SELECT 1 FROM barcode WHERE BarCode = @p0", barCode).Rows.Count == 0)
            {
                strErrMsg = "条形码不存在！";
                return 0;
            }
            Epdm.Keep("wsSLBReceiveData", op, corpCode, corpCode, "SLB", barCode, data);
            return 1;
        }

        [WebMethod]
        public int ReceiveCorpData(string strUserName, string strPassWord, string corpName, string corpCode, string barCode, string xml, out string strErrMsg)
        {
            return Receive("ReceiveCorpData", corpCode, barCode, Encoding.UTF8.GetBytes(xml ?? ""), out strErrMsg);
        }

        [WebMethod]
        public int ReceiveCorpDataAndFileByComPress(string strUserName, string strPassWord, string corpName, string corpCode, string barCode, string xml, byte[] buf, out string strErrMsg)
        {
            if (Receive("ReceiveCorpDataAndFileByComPress", corpCode, barCode, Encoding.UTF8.GetBytes(xml ?? ""), out strErrMsg) == 0) return 0;
            if (buf != null) Epdm.Keep("wsSLBReceiveData", "ReceiveCorpDataAndFileByComPress.file", corpCode, corpCode, "SLB", barCode, buf);
            return 1;
        }
    }

    [WebService(Namespace = "http://tempuri.org/")]
    public class CertRegCheckService : WebService
    {
        /// <summary>Compares the application's registered people (RegPeopleInfo: RegEngineerTypeNum, PersonCount) with the
        /// standards table; strResult lists what is short, or says the check passed.</summary>
        [WebMethod]
        public bool AptitudeCheckInfo(string strProvince, string strCorpName, DataSet ds, out string strResult, out string strErrMsg)
        {
            strErrMsg = "";
            strResult = "";
            if (ds == null || !ds.Tables.Contains("RegPeopleInfo"))
            {
                strErrMsg = "没有收到资质申报数据！";
                return false;
            }
            foreach (DataRow need in Store.Query(Epdm.Db, "s", "SELECT RegEngineerTypeNum, MinCount, Name FROM certstandard").Rows)
            {
                int have = 0;
                foreach (DataRow row in ds.Tables["RegPeopleInfo"].Select("RegEngineerTypeNum = '" + need[0] + "'"))
                    have += Convert.ToInt32(row["PersonCount"]);
                if (have < Convert.ToInt32(need[1]))
                    strResult += need[2] + "需" + need[1] + "人，现有" + have + "人；";
            }
            if (strResult == "") strResult = "核查通过";
            return true;
        }
    }

    [WebService(Namespace = "http://tempuri.org/")]
    public class AptitudeGSGGService : WebService
    {
        /// <summary>The company's qualification applications received ([CA] packages) with their publicity state.</summary>
        [WebMethod]
        public byte[] GetGongShiResult(string strFullCorpCode, out string strErrMsg)
        {
            strErrMsg = "";
            DataTable rows = Store.Query(Epdm.Db, "GongShiResult", "SELECT name AS FileName, received AS ReceiveDate, CASE status WHEN 1 THEN '公示中' ELSE '退回' END AS Result FROM package WHERE corp = @p0 AND op = 'ReceiveEIData' AND name LIKE '%[CA]%' ORDER BY id DESC", strFullCorpCode);
            if (rows.Rows.Count == 0)
            {
                strErrMsg = "没有公示结果！";
                return null;
            }
            DataSet ds = new DataSet("NewDataSet");
            ds.Tables.Add(rows);
            return Epdm.Pack(ds);
        }
    }

    [WebService(Namespace = "http://tempuri.org/")]
    public class DynamicCheckService : WebService
    {
        /// <summary>The censor state of the dynamic-check filings received whose application (a table's BarCode) bears the bar code.</summary>
        [WebMethod]
        public byte[] GetDynamicCheckCensorInfo(string strBarCode, out string strErrMsg)
        {
            strErrMsg = "";
            DataTable rows = Store.Query(Epdm.Db, "CensorInfo", "SELECT id, corp AS FullCorpCode, received AS ReceiveDate, CASE status WHEN 1 THEN '已受理' ELSE '退回' END AS CensorState FROM package WHERE op = 'ReceiveEIData' ORDER BY id DESC");
            rows.Columns.Add("BarCode");
            foreach (DataRow row in rows.Select())
            {
                DataSet filing = Epdm.Unpack(Epdm.Data(Convert.ToInt64(row["id"])));
                row["BarCode"] = strBarCode;
                bool found = false;
                if (filing != null)
                    foreach (DataTable table in filing.Tables)
                        if (table.Columns.Contains("BarCode") && table.Select("BarCode = '" + strBarCode.Replace("'", "''") + "'").Length > 0) found = true;
                if (!found) row.Delete();
            }
            rows.AcceptChanges();
            rows.Columns.Remove("id");
            if (rows.Rows.Count == 0)
            {
                strErrMsg = "没有该条形码的审查信息！";
                return null;
            }
            DataSet ds = new DataSet("NewDataSet");
            ds.Tables.Add(rows);
            return Epdm.Pack(ds);
        }
    }
}
