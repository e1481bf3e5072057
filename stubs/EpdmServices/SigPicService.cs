// Stand-in for the registered-personnel centre SigPicService.asmx (outside the repository); proxy:
// Epdm.OperationLogic/src/SigPicService. It holds the signatures and seals of registered people (table
// sigpic), the declarations companies send (SendPersonDeclareBuBaoInfo, held per present company name), the
// declared images (declareimage; AddDeclareImage and UpdateIsBuZheng run the SQL the client sends on
// them) and the authority's opinions (opinion), and answers the queries from them.
using System;
using System.Data;
using System.Web.Services;
using Stubs.Services;

namespace Stubs.EpdmServices
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class SigPicService : WebService
    {
        private const string Declarations = "tbPersonDeclareBuBaoInfo";

        private static byte[] Packed(DataTable table, out string strErrMsg)
        {
            strErrMsg = "";
            DataSet ds = new DataSet("NewDataSet");
            ds.Tables.Add(table);
            return Epdm.Pack(ds);
        }

        /// <summary>A client filter (" and ..." or a bare condition) as a WHERE clause.</summary>
        private static string Where(string filter)
        {
            filter = (filter ?? "").Trim();
            return filter == "" ? "1=1" : filter.StartsWith("and ", StringComparison.OrdinalIgnoreCase) ? "1=1 " + filter : filter;
        }

        private static bool Run(string sql, out string strErrMsg, params object[] args)
        {
            strErrMsg = "";
            try
            {
                return Store.Execute(Epdm.Db, sql, args) >= 0;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return false;
            }
        }

        /// <summary>The packed people (first table, with IDCard, PersonCard or PersonCard18) with HasSigPic = 1 where a signature is held.</summary>
        internal static byte[] MarkSignatures(byte[] buf, out string strErrMsg)
        {
            DataSet people = Epdm.Unpack(buf);
            strErrMsg = "";
            if (people == null || people.Tables.Count == 0)
            {
                strErrMsg = "没有收到人员数据！";
                return null;
            }
            DataTable table = people.Tables[0];
            string card = table.Columns.Contains("IDCard") ? "IDCard" : table.Columns.Contains("PersonCard") ? "PersonCard" : "PersonCard18";
            if (!table.Columns.Contains("HasSigPic")) table.Columns.Add("HasSigPic", typeof(string));
            foreach (DataRow row in table.Rows)
                row["HasSigPic"] = table.Columns.Contains(card)
                    && Store.Query(Epdm.Db, "s", "SELECT 1 FROM sigpic WHERE PersonCard18 = @p0 AND SigPic IS NOT NULL", row[card].ToString()).Rows.Count > 0 ? "1" : "0";
            return Epdm.Pack(people);
        }

        [WebMethod]
        public byte[] CheckPersonIsExistSigPic_BeiAn(byte[] buf, out string strErrMsg)
        {
            return MarkSignatures(buf, out strErrMsg);
        }

        /// <summary>Keeps the declarations of the package (tbPersonDeclareBuBaoInfo), per company name.</summary>
        [WebMethod]
        public bool SendPersonDeclareBuBaoInfo(byte[] buf, out string strErrMsg)
        {
            DataSet ds = Epdm.Unpack(buf);
            strErrMsg = "";
            if (ds == null || !ds.Tables.Contains(Declarations) || ds.Tables[Declarations].Rows.Count == 0)
            {
                strErrMsg = "没有收到申报数据！";
                return false;
            }
            DataTable rows = ds.Tables[Declarations];
            string corp = rows.Columns.Contains("NowCorpName") ? rows.Rows[0]["NowCorpName"].ToString() : "";
            Epdm.Keep("SigPicService", "SendPersonDeclareBuBaoInfo", corp, "", Declarations, "", buf);
            Epdm.Merge(Declarations, corp, rows, "Row_Guid");
            return true;
        }

        /// <summary>The company's declarations held here that match the filter.</summary>
        [WebMethod]
        public byte[] GetBuZhengDataSet(string strCorpName, string strCorpCode, string strFilter, out string strErrMsg)
        {
            DataSet held = Epdm.Held(strCorpName, Declarations);
            DataTable table = held == null ? new DataTable(Declarations) : held.Tables[0];
            string filter = (strFilter ?? "").Trim();
            if (filter.StartsWith("and ", StringComparison.OrdinalIgnoreCase)) filter = filter.Substring(4);
            DataTable result = table.Clone();
            foreach (DataRow row in filter == "" ? table.Select() : table.Select(filter)) result.ImportRow(row);
            return Packed(result, out strErrMsg);
        }

        /// <summary>True when the person has no registration of that speciality here yet (a first declaration).</summary>
        [WebMethod]
        public bool FirstDeclareCheck_New(string strSpecialtyTypeNum, string strPersonName, string strPersonCard, string strCorpName, out string strErrMsg)
        {
            bool registered = Store.Query(Epdm.Db, "s", "SELECT 1 FROM sigpic WHERE PersonCard18 = @p0 AND CAST(SpecialtyTypeNum AS TEXT) = @p1", strPersonCard, strSpecialtyTypeNum).Rows.Count > 0;
            strErrMsg = registered ? strPersonName + "已注册该专业，不能初始注册！" : "";
            return !registered;
        }

        /// <summary>The person's registrations (signature, seal) held here.</summary>
        [WebMethod]
        public byte[] GetPeronRegInfo_WBServer(string strSpecialtyTypeNum, string strPersonName, string strPersonCard, out string strErrMsg)
        {
            return Packed(Epdm.Select("sigpic", "SELECT * FROM sigpic WHERE PersonCard18 = @p0 AND (@p1 = '' OR CAST(SpecialtyTypeNum AS TEXT) = @p1)", strPersonCard, strSpecialtyTypeNum ?? ""), out strErrMsg);
        }

        [WebMethod]
        public byte[] GetFrmSigPicQueryDataSet(string strFilter, string strOrder, int nPageSize, ref int nPageIndex, ref int nRecordSetCount, ref int nPageCount, out string strErrMsg)
        {
            strErrMsg = "";
            try
            {
                return Packed(Epdm.Page("sigpic", "sigpic", Where(strFilter), strOrder, nPageSize, ref nPageIndex, ref nRecordSetCount, ref nPageCount), out strErrMsg);
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
        }

        [WebMethod]
        public byte[] GetRepayPhotoSignatureDataSet(string strFilter, string strOrder, int nPageSize, ref int nPageIndex, ref int nRecordSetCount, ref int nPageCount, out string strErrMsg)
        {
            return GetFrmSigPicQueryDataSet(strFilter, strOrder, nPageSize, ref nPageIndex, ref nRecordSetCount, ref nPageCount, out strErrMsg);
        }

        [WebMethod]
        public byte[] GetRegPeopleQueryDataSet(string strDefaultFilter1, string strDefaultFilter2, string strFilter, string strOrder, int nPageSize, ref int nPageIndex, ref int nRecordSetCount, ref int nPageCount, out string strErrMsg)
        {
            return GetFrmSigPicQueryDataSet(Where(strDefaultFilter1) + " AND " + Where(strDefaultFilter2) + " AND " + Where(strFilter), strOrder, nPageSize, ref nPageIndex, ref nRecordSetCount, ref nPageCount, out strErrMsg);
        }

        /// <summary>The dictionaries held here (seed kinds), one table each.</summary>
        [WebMethod]
        public byte[] GetDictionaryDataSet(string[] dic, out string strErrMsg)
        {
            strErrMsg = "";
            DataSet ds = Epdm.Held("", dic ?? new string[0]);
            if (ds == null) strErrMsg = "没有相关字典！";
            return ds == null ? null : Epdm.Pack(ds);
        }

        // ---- declared images and the authority's opinions ----

        [WebMethod]
        public bool AddDeclareImage(string strSQL, out string strErrMsg)
        {
            return Run(strSQL, out strErrMsg);
        }

        [WebMethod]
        public bool UpdateIsBuZheng(string strSQL, out string strErrMsg)
        {
            return Run(strSQL, out strErrMsg);
        }

        [WebMethod]
        public bool DeleteDeclareImage(string rowGuid, string DeclareInfoNum, string FileID, string strCurImgIndex, out string strErrMsg)
        {
            return Run("DELETE FROM declareimage WHERE RowGuid = @p0 AND DeclareInfoNum = @p1 AND FileID = @p2 AND ImgIndex = @p3", out strErrMsg, rowGuid, DeclareInfoNum, FileID, strCurImgIndex);
        }

        [WebMethod]
        public bool ReplaceDeclareImage(string rowGuid, string newRowGuid, string fileImageURL, out string strErrMsg)
        {
            return Run("UPDATE declareimage SET RowGuid = @p1, FileImageURL = @p2 WHERE RowGuid = @p0", out strErrMsg, rowGuid, newRowGuid, fileImageURL);
        }

        [WebMethod]
        public bool ReportDeclareImage(string DeclareInfoNum, out string strErrMsg)
        {
            return Run("UPDATE declareimage SET IsReport = 1 WHERE DeclareInfoNum = @p0", out strErrMsg, DeclareInfoNum);
        }

        [WebMethod]
        public bool ClearIsBuZheng(string DeclareInfoNum, out string strErrMsg)
        {
            return Run("UPDATE declareimage SET IsBuZheng = 0 WHERE DeclareInfoNum = @p0", out strErrMsg, DeclareInfoNum);
        }

        [WebMethod]
        public bool BGConfirm(string DeclareInfoNum, out string strErrMsg)
        {
            return Run("UPDATE declareimage SET IsBGConfirm = 1 WHERE DeclareInfoNum = @p0", out strErrMsg, DeclareInfoNum);
        }

        [WebMethod]
        public byte[] GetBuZhengImageDataSet(string DeclareInfoNum, out string strErrMsg)
        {
            return Packed(Epdm.Select("declareimage", "SELECT * FROM declareimage WHERE DeclareInfoNum = @p0 ORDER BY FileID, ImgIndex", DeclareInfoNum), out strErrMsg);
        }

        [WebMethod]
        public byte[] GetBGConfirmDataSet(string strCorpName, out string strErrMsg)
        {
            return Packed(Epdm.Select("declareimage", "SELECT * FROM declareimage WHERE CorpName = @p0 AND IsBGConfirm = 0", strCorpName), out strErrMsg);
        }

        [WebMethod]
        public byte[] GetBuZhengOpinionDataSet(string DeclareInfoNum, string FileID, out string strErrMsg)
        {
            return Packed(Epdm.Select("opinion", "SELECT * FROM opinion WHERE DeclareInfoNum = @p0 AND FileID = @p1", DeclareInfoNum, FileID), out strErrMsg);
        }

        [WebMethod]
        public byte[] GetFileOpinionDataSet(string DeclareInfoNum, out string strErrMsg)
        {
            return Packed(Epdm.Select("opinion", "SELECT * FROM opinion WHERE DeclareInfoNum = @p0", DeclareInfoNum), out strErrMsg);
        }
    }
}
