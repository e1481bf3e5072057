// Stand-in for the authority's receiving service EIReceiveService.asmx (outside the repository; it is
// served at many addresses, one stand-in serves them all); proxy: Epdm.OperationLogic/src/EIReceiveService.
// It keeps every package it receives (ReceiveEIData and the other uploads, Epdm.Keep), holds the tables of
// those packages per company, and answers the download, query and status operations from what it holds
// (the seed of epdm.sql and the packages received). Statuses: 1 = done/found, 0 = not (yet), -1 = refused.
using System;
using System.Data;
using System.Text;
using System.Web.Services;
using Stubs.Services;

namespace Stubs.EpdmServices
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class EIReceiveService : WebService
    {
        private const string Me = "EIReceiveService";

        /// <summary>1 with the packed DataSet when something is held, else 0 and a message.</summary>
        private static int Answer(DataSet ds, out byte[] strOutData, out string strErrMsg)
        {
            strOutData = ds == null ? null : Epdm.Pack(ds);
            strErrMsg = ds == null ? "服务器上没有相关数据！" : "";
            return ds == null ? 0 : 1;
        }

        private static int Received(string op, string corp, string sender, string kind, string name, byte[] data, out string strErrMsg)
        {
            if (data == null || data.Length == 0)
            {
                strErrMsg = "没有收到数据！";
                return 0;
            }
            Epdm.Keep(Me, op, corp, sender, kind, name, data);
            strErrMsg = "";
            return 1;
        }

        /// <summary>What is held for the company (Epdm.Held), its people filed (tbUserInfo) with their filing status
        /// CaseStatusNum (1 = filed) where the package that brought them had none.</summary>
        private static DataSet Filed(string corp, params string[] kinds)
        {
            DataSet ds = Epdm.Held(corp, kinds);
            if (ds != null && ds.Tables.Contains("tbUserInfo") && !ds.Tables["tbUserInfo"].Columns.Contains("CaseStatusNum"))
                ds.Tables["tbUserInfo"].Columns.Add("CaseStatusNum", typeof(string), "'1'");
            return ds;
        }

        /// <summary>The register's people of the company (tbRegUserInfo, tbRegUserDetail) under the names a province's
        /// download reads: prefix_DownRegUserInfo, prefix_DownRegUserDetail.</summary>
        private static DataSet RegisteredPeople(string corp, string prefix)
        {
            DataSet ds = Epdm.Held(corp, "tbRegUserInfo", "tbRegUserDetail");
            if (ds == null) return null;
            ds.Tables[0].TableName = prefix + "_DownRegUserInfo";
            ds.Tables[1].TableName = prefix + "_DownRegUserDetail";
            return ds;
        }

        /// <summary>1 when the company has sent a package through op (any op when null).</summary>
        private static int HasSent(string corp, string op, out string strErrMsg)
        {
            bool sent = Epdm.Packages(corp, op).Rows.Count > 0;
            strErrMsg = sent ? "" : "没有找到该单位的上报记录！";
            return sent ? 1 : 0;
        }

        // ---- receiving ----

        [WebMethod]
        public int ReceiveEIData(string strSender, string strAuthCode, string strFileName, string strDate, byte[] buf, out string strErrMsg)
        {
            int received = Received("ReceiveEIData", Epdm.Corp(strSender), strSender, strAuthCode, strFileName, buf, out strErrMsg);
            // NeiMeng's receiving address: its single-project filings ([ND]) are recorded for review.
            if (received == 1 && strAuthCode == "ND") NeiMengOutProRecordService.Record(buf);
            return received;
        }

        [WebMethod]
        public int UploadUserIDCardInfo(string strUserName, string strPassWord, byte[] buf, out string strErrMsg)
        {
            return Received("UploadUserIDCardInfo", "", strUserName, "", "", buf, out strErrMsg);
        }

        [WebMethod]
        public int UpLoadSLBData(string strUserName, string strPassWord, string strFullCorpCode, string strBarCode, string strXml, out string strErrMsg)
        {
            return Received("UpLoadSLBData", strFullCorpCode, strUserName, strBarCode, strBarCode, Encoding.UTF8.GetBytes(strXml ?? ""), out strErrMsg);
        }

        [WebMethod]
        public int UploadOutBJData(string strUserName, string strPassWord, string strFullCorpCode, string strXml, out string strErrMsg)
        {
            return Received("UploadOutBJData", strFullCorpCode, strUserName, "", "", Encoding.UTF8.GetBytes(strXml ?? ""), out strErrMsg);
        }

        [WebMethod]
        public int UploadOutHNData(string strUserName, string strPassWord, string FullCorpCode, DataSet ds, out string strErrMsg)
        {
            return Received("UploadOutHNData", FullCorpCode, strUserName, "", "", ds == null ? null : Epdm.Pack(ds), out strErrMsg);
        }

        [WebMethod]
        public int PersonOutApply(string strUserName, string strPassWord, string strPersonName, string strIDTypeNum, string strIDCard, string strFullCorpCode, string strOpName, out string strErrMsg)
        {
            return Received("PersonOutApply", strFullCorpCode, strOpName, strIDTypeNum, strPersonName + ";" + strIDCard, Encoding.UTF8.GetBytes(strIDCard ?? ""), out strErrMsg);
        }

        [WebMethod]
        public int PersonOutApply_DortaVik(string strUserName, string strPassWord, string strPersonName, string strIDTypeNum, string strIDCard, string strFullCorpCode, string strOpName, out string strErrMsg)
        {
            return PersonOutApply(strUserName, strPassWord, strPersonName, strIDTypeNum, strIDCard, strFullCorpCode, strOpName, out strErrMsg);
        }

        [WebMethod]
        public int PersonInApply(string strUserName, string strPassWord, string strPersonName, string strIDTypeNum, string strIDCard, string strFullCorpCode, string strOpName, string strPersonNum, out string strErrMsg)
        {
            return Received("PersonInApply", strFullCorpCode, strOpName, strIDTypeNum, strPersonName + ";" + strIDCard + ";" + strPersonNum, Encoding.UTF8.GetBytes(strIDCard ?? ""), out strErrMsg);
        }

        [WebMethod]
        public int PersonInApply_DortaVik(string strUserName, string strPassWord, string strPersonName, string strIDTypeNum, string strIDCard, string strFullCorpCode, string strOpName, string strPersonNum, out string strErrMsg)
        {
            return PersonInApply(strUserName, strPassWord, strPersonName, strIDTypeNum, strIDCard, strFullCorpCode, strOpName, strPersonNum, out strErrMsg);
        }

        [WebMethod]
        public int PersonChangeApply(string strUserName, string strPassWord, string strPersonNum, string strNewPersonName, string strNewIDTypeNum, string strNewIDCard, string strFullCorpCode, string strOpName, out string strErrMsg)
        {
            return Received("PersonChangeApply", strFullCorpCode, strOpName, strNewIDTypeNum, strPersonNum + ";" + strNewPersonName + ";" + strNewIDCard, Encoding.UTF8.GetBytes(strNewIDCard ?? ""), out strErrMsg);
        }

        [WebMethod]
        public int PersonChangeApply_DortaVik(string strUserName, string strPassWord, string strPersonNum, string strNewPersonName, string strNewIDTypeNum, string strNewIDCard, string strFullCorpCode, string strOpName, out string strErrMsg)
        {
            return PersonChangeApply(strUserName, strPassWord, strPersonNum, strNewPersonName, strNewIDTypeNum, strNewIDCard, strFullCorpCode, strOpName, out strErrMsg);
        }

        /// <summary>A report sent in pieces: Begin gives a session, each piece is kept, End joins them into one package.</summary>
        [WebMethod]
        public string BeginCorpClientUpload()
        {
            return Guid.NewGuid().ToString("N");
        }

        [WebMethod]
        public bool CorpClientUpload(string strSessionID, byte[] buf, out string strErrMsg)
        {
            return Received("CorpClientUpload.part", "", strSessionID, "", strSessionID, buf, out strErrMsg) == 1;
        }

        [WebMethod]
        public bool EndCorpClientUpload(string strSessionID, out string strErrMsg)
        {
            DataTable parts = Store.Query(Epdm.Db, "p", "SELECT id FROM package WHERE op = 'CorpClientUpload.part' AND name = @p0 ORDER BY id", strSessionID);
            System.IO.MemoryStream all = new System.IO.MemoryStream();
            foreach (DataRow part in parts.Rows)
            {
                byte[] piece = Epdm.Data(Convert.ToInt64(part[0]));
                all.Write(piece, 0, piece.Length);
            }
            Store.Execute(Epdm.Db, "DELETE FROM package WHERE op = 'CorpClientUpload.part' AND name = @p0", strSessionID);
            DataSet report = Epdm.Unpack(all.ToArray());
            string corp = "";
            if (report != null)
                foreach (DataTable table in report.Tables)
                    if (corp == "" && table.Columns.Contains("FullCorpCode") && table.Rows.Count > 0) corp = table.Rows[0]["FullCorpCode"].ToString();
            return Received("CorpClientUpload", corp, "", "report", strSessionID, all.ToArray(), out strErrMsg) == 1;
        }

        // ---- downloads: the company's tables held here ----

        [WebMethod]
        public int DownCorpBasicInfoData(string strUserName, string strPassWord, string strCorpCode, out byte[] strOutData, out string strErrMsg)
        {
            return Answer(Epdm.Held(strCorpCode, "tbCorpBasicInfo"), out strOutData, out strErrMsg);
        }

        [WebMethod]
        public int DownCorpUserInfoData(string strUserName, string strPassWord, string strCorpCode, out byte[] strOutData, out string strErrMsg)
        {
            return Answer(Epdm.Held(strCorpCode, "tbUserInfo", "tbRegThing", "tbUserTeachThing", "tbWorkHistory", "tbWorkAch"), out strOutData, out strErrMsg);
        }

        [WebMethod]
        public int GetCorpUserCaseStatus(string strUserName, string strPassWord, string strFullCorpCode, out byte[] strOutData, out string strErrMsg)
        {
            return Answer(Epdm.Held(strFullCorpCode, "tbUserInfo"), out strOutData, out strErrMsg);
        }

        [WebMethod]
        public int GetDortaVikCorpUserCaseInfo(string strUserName, string strPassWord, string strFullCorpCode, out byte[] strOutData, out string strErrMsg)
        {
            return Answer(Epdm.Held(strFullCorpCode, "tbUserInfo", "tbCorpBasicInfo"), out strOutData, out strErrMsg);
        }

        [WebMethod]
        public int GetCorpCaseUserAndRegUserInfo(string strUserName, string strPassWord, string strFullCorpCode, string strCorpName, string strCorpCode, out byte[] strOutData, out string strErrMsg)
        {
            return Answer(Filed(strFullCorpCode, "tbUserInfo", "tbRegUserDetail", "tbCorpCertInfoNew", "tbCertListInfoNew"), out strOutData, out strErrMsg);
        }

        [WebMethod]
        public int GetBJCorpCaseUserAndRegUserInfo(string strUserName, string strPassWord, string strFullCorpCode, string strCorpName, string strCorpCode, out byte[] strOutData, out string strErrMsg)
        {
            return GetCorpCaseUserAndRegUserInfo(strUserName, strPassWord, strFullCorpCode, strCorpName, strCorpCode, out strOutData, out strErrMsg);
        }

        [WebMethod]
        public int GetCorpCaseUserAndRegUserInfoFromGx(string strUserName, string strPassWord, string strFullCorpCode, string strCorpName, string strCorpCode, out byte[] strOutData, out string strErrMsg)
        {
            return GetCorpCaseUserAndRegUserInfo(strUserName, strPassWord, strFullCorpCode, strCorpName, strCorpCode, out strOutData, out strErrMsg);
        }

        [WebMethod]
        public int GetCorpCaseUserAndRegUserAndCertInfo(string strUserName, string strPassWord, string strFullCorpCode, string strCorpName, string strCorpCode, out byte[] strOutData, out string strErrMsg)
        {
            return Answer(Filed(strFullCorpCode, "tbUserInfo", "tbRegUserInfo", "tbRegUserDetail", "tbCorpCertInfoNew", "tbCertListInfoNew"), out strOutData, out strErrMsg);
        }

        [WebMethod]
        public int GetCorpUserAndCertInfo(string strUserName, string strPassWord, string strFullCorpCode, out byte[] strOutData, out string strErrMsg)
        {
            return Answer(Filed(strFullCorpCode, "tbUserInfo", "tbCorpCertInfoNew", "tbCertListInfoNew", "tbBJCorpCertInfoOld", "tbBJCertListInfoOld"), out strOutData, out strErrMsg);
        }

        [WebMethod]
        public int GetCorpCertInfo(string strUserName, string strPassWord, string strFullCorpCode, string strCorpName, string strCorpCode, out byte[] strOutData, out string strErrMsg)
        {
            return Answer(Epdm.Held(strFullCorpCode, "tbCorpCertInfoNew", "tbCertListInfoNew"), out strOutData, out strErrMsg);
        }

        [WebMethod]
        public int GetCorpRegUserInfo(string strUserName, string strPassWord, string strCorpCode, string strCorpName, out byte[] strOutData, out string strErrMsg)
        {
            return Answer(Epdm.Held(strCorpCode, "tbRegUserInfo", "tbRegUserDetail"), out strOutData, out strErrMsg);
        }

        [WebMethod]
        public int GetZJCorpRegUserInfo(string strUserName, string strPassWord, string strCorpName, string strCorpCode, out byte[] strOutData, out string strErrMsg)
        {
            // ZheJiang's list marks each person as registered already (IsYZC): all of the register's are.
            DataSet ds = RegisteredPeople(strCorpCode, "ZJ");
            if (ds != null) ds.Tables[0].Columns.Add("IsYZC", typeof(string), "'1'");
            return Answer(ds, out strOutData, out strErrMsg);
        }

        [WebMethod]
        public int GetHNCorpRegUserInfo(string strUserName, string strPassWord, string strCorpName, string strCorpCode, out byte[] strOutData, out string strErrMsg)
        {
            return Answer(RegisteredPeople(strCorpCode, "HN"), out strOutData, out strErrMsg);
        }

        [WebMethod]
        public int GetSKCorpRegUserInfo(string strUserName, string strPassWord, string strCorpName, string strCorpCode, out byte[] strOutData, out string strErrMsg)
        {
            return Answer(RegisteredPeople(strCorpCode, "SK"), out strOutData, out strErrMsg);
        }

        /// <summary>A filed person, found by ID card among what the companies filed: the person (tbUserInfo) and the
        /// person's work history, achievements and registrations (tbWorkHistory, tbWorkAch, tbRegThing, by UserNum).</summary>
        [WebMethod]
        public int DownCorpCaseUserInfo(string strUserName, string strPassWord, string strPersonName, string strIDCard, out byte[] strOutData, out string strErrMsg)
        {
            DataTable keys = Store.Query(Epdm.Db, "k", "SELECT key FROM holding WHERE kind = 'tbUserInfo' AND xml LIKE @p0 UNION SELECT key FROM seed WHERE kind = 'tbUserInfo' AND attrs LIKE @p0", "%" + strIDCard + "%");
            DataSet held = keys.Rows.Count == 0 ? null : Epdm.Held((string)keys.Rows[0][0], "tbUserInfo", "tbWorkHistory", "tbWorkAch", "tbRegThing");
            if (held != null)
            {
                DataTable people = held.Tables["tbUserInfo"];
                foreach (DataRow row in people.Select())
                    if (row["IDCard"].ToString() != strIDCard) row.Delete();
                people.AcceptChanges();
                string userNum = people.Rows.Count == 0 ? "" : people.Rows[0]["UserNum"].ToString();
                for (int i = 1; i < held.Tables.Count; i++)
                    if (held.Tables[i].Columns.Contains("UserNum"))
                    {
                        foreach (DataRow row in held.Tables[i].Select())
                            if (row["UserNum"].ToString() != userNum) row.Delete();
                        held.Tables[i].AcceptChanges();
                    }
            }
            return Answer(held, out strOutData, out strErrMsg);
        }

        [WebMethod]
        public bool JudgeUserIsExistInCase(string strUserName, string strPassWord, string strPersonName, string strIDCard, out string strErrMsg)
        {
            bool found = Store.Query(Epdm.Db, "k", "SELECT 1 FROM seed WHERE kind = 'tbUserInfo' AND attrs LIKE @p0 UNION SELECT 1 FROM holding WHERE kind = 'tbUserInfo' AND xml LIKE @p0", "%" + strIDCard + "%").Rows.Count > 0;
            strErrMsg = found ? "" : "该人员未在任何单位备案！";
            return found;
        }

        /// <summary>The people of the package (tbUserInfo: IDCard) that are filed with another company.</summary>
        private static int PeopleFiledElsewhere(string corp, byte[] buf, out string strErrMsg)
        {
            DataSet people = Epdm.Unpack(buf);
            strErrMsg = "";
            if (people == null || people.Tables.Count == 0)
            {
                strErrMsg = "没有收到人员数据！";
                return -1;
            }
            int found = 0;
            foreach (DataRow row in people.Tables[0].Rows)
            {
                if (!row.Table.Columns.Contains("IDCard")) continue;
                DataTable others = Store.Query(Epdm.Db, "k", "SELECT key FROM holding WHERE kind = 'tbUserInfo' AND key <> @p0 AND xml LIKE @p1 UNION SELECT key FROM seed WHERE kind = 'tbUserInfo' AND key <> @p0 AND attrs LIKE @p1", corp, "%" + row["IDCard"] + "%");
                foreach (DataRow other in others.Rows)
                    if (other[0].ToString() != corp && !IsSameCompany(corp, other[0].ToString()))
                    {
                        strErrMsg += row["IDCard"] + "已在其他单位备案；";
                        found++;
                        break;
                    }
            }
            return found == 0 ? 1 : 0;
        }

        private static bool IsSameCompany(string a, string b)
        {
            return Store.Query(Epdm.Db, "k", "SELECT 1 FROM seed WHERE kind = 'tbCorpBasicInfo' AND key = @p0 AND attrs LIKE @p1", a, "%\"" + b + "\"%").Rows.Count > 0
                || Store.Query(Epdm.Db, "k", "SELECT 1 FROM seed WHERE kind = 'tbCorpBasicInfo' AND key = @p1 AND attrs LIKE @p0", "%\"" + a + "\"%", b).Rows.Count > 0;
        }

        [WebMethod]
        public int JudgeUserIsInZJCase(string strUserName, string strPassWord, string strFullCorpCode, byte[] buf, out string strErrMsg)
        {
            return PeopleFiledElsewhere(strFullCorpCode, buf, out strErrMsg);
        }

        [WebMethod]
        public int JudgeUserIsInGXCase(string strUserName, string strPassWord, string strFullCorpCode, byte[] buf, out string strErrMsg)
        {
            return PeopleFiledElsewhere(strFullCorpCode, buf, out strErrMsg);
        }

        [WebMethod]
        public int JudgeUserIsReport(string strUserName, string strPassWord, string strCorpName, string strFullCorpCode, byte[] buf, out string strErrMsg)
        {
            return PeopleFiledElsewhere(strFullCorpCode, buf, out strErrMsg);
        }

        [WebMethod]
        public int JudgeUserIsReport_NeiMeng(string strUserName, string strPassWord, string strCorpName, string strFullCorpCode, byte[] buf, out string strErrMsg)
        {
            return PeopleFiledElsewhere(strFullCorpCode, buf, out strErrMsg);
        }

        [WebMethod]
        public int JudgeUserIsReport_ZheJiang(string strUserName, string strPassWord, string strCorpName, string strFullCorpCode, byte[] buf, out string strErrMsg)
        {
            return PeopleFiledElsewhere(strFullCorpCode, buf, out strErrMsg);
        }

        /// <summary>The packed people (tbUserInfo) marked HasSigPic = 1 when a signature is held for them.</summary>
        [WebMethod]
        public byte[] CheckPersonIsExistSigPic(string strUserName, string strPassWord, byte[] buf, out string strErrMsg)
        {
            return SigPicService.MarkSignatures(buf, out strErrMsg);
        }

        // ---- statuses, from the packages received ----

        /// <summary>1 when the company's first filing is still to be made (no filing of its data received yet).</summary>
        [WebMethod]
        public int isProceedFirstCase(string strUserName, string strPassWord, string strFullCorpCode, out string strErrMsg)
        {
            // A filing of the company's data is a package named …[BA]….epk.
            bool sent = Epdm.Packages(strFullCorpCode, "ReceiveEIData").Select("name LIKE '*[[]BA[]]*'").Length > 0;
            strErrMsg = sent ? "该单位已首次备案！" : "";
            return sent ? 0 : 1;
        }

        [WebMethod]
        public int isProceedFirstCase_DortaVik(string strUserName, string strPassWord, string strFullCorpCode, out string strErrMsg)
        {
            return isProceedFirstCase(strUserName, strPassWord, strFullCorpCode, out strErrMsg);
        }

        /// <summary>1 when the company has filed before, so a later filing is an alteration.</summary>
        [WebMethod]
        public int isProceedElseCase(string strUserName, string strPassWord, string strFullCorpCode, out string strErrMsg)
        {
            return HasSent(strFullCorpCode, "ReceiveEIData", out strErrMsg);
        }

        [WebMethod]
        public int isProceedElseCase_DortaVik(string strUserName, string strPassWord, string strFullCorpCode, out string strErrMsg)
        {
            return isProceedElseCase(strUserName, strPassWord, strFullCorpCode, out strErrMsg);
        }

        /// <summary>1: data backups are received (the receiving is open).</summary>
        [WebMethod]
        public int isProceedDataBackUp_AnHui(string strUserName, string strPassWord, out string strErrMsg)
        {
            strErrMsg = "";
            return 1;
        }

        /// <summary>The company's packages received (name, kind, received, status) as a packed table "tbUpFile".</summary>
        private static int PackagesOf(string corp, out byte[] strOutData, out string strErrMsg)
        {
            DataTable rows = Epdm.Packages(corp, null);
            rows.TableName = "tbUpFile";
            DataSet ds = new DataSet("NewDataSet");
            ds.Tables.Add(rows);
            return Answer(rows.Rows.Count == 0 ? null : ds, out strOutData, out strErrMsg);
        }

        [WebMethod]
        public int GetStatReportTakeBackInfo(string strUserName, string strPassWord, string strFullCorpCode, out byte[] strOutData, out string strErrMsg)
        {
            return PackagesOf(strFullCorpCode, out strOutData, out strErrMsg);
        }

        [WebMethod]
        public int GetNMZZDTKHCaseStatus(string strUserName, string strPassWord, string strFullCorpCode, out byte[] strOutData, out string strErrMsg)
        {
            return PackagesOf(strFullCorpCode, out strOutData, out strErrMsg);
        }

        [WebMethod]
        public int GetBJZZJDJCCaseStatus(string strUserName, string strPassWord, string strFullCorpCode, out byte[] strOutData, out string strErrMsg)
        {
            return PackagesOf(strFullCorpCode, out strOutData, out strErrMsg);
        }

        [WebMethod]
        public int GetAnHuiNoteBookInfo(string strUserName, string strPassWord, string strFullCorpCode, out byte[] strOutData, out string strErrMsg)
        {
            return PackagesOf(strFullCorpCode, out strOutData, out strErrMsg);
        }

        /// <summary>The declaration periods of the year's statistical reports: each quarter's report (ReportType 1-4) in the
        /// first 20 days after the quarter, the annual report (12) in the first quarter of the next year.</summary>
        [WebMethod]
        public int GetStatReportDeclareDate(string strUserName, string strPassWord, string strFullCorpCode, string strYear, out byte[] strOutData, out string strErrMsg)
        {
            DataTable table = new DataTable("DeclareDate");
            table.Columns.Add("ReportType", typeof(int));
            table.Columns.Add("BeginDate", typeof(DateTime));
            table.Columns.Add("EndDate", typeof(DateTime));
            DateTime year = new DateTime(int.Parse(strYear), 1, 1);
            for (int quarter = 1; quarter <= 4; quarter++)
                table.Rows.Add(quarter, year.AddMonths(3 * quarter), year.AddMonths(3 * quarter).AddDays(19));
            table.Rows.Add(12, year.AddYears(1), year.AddYears(1).AddMonths(3).AddDays(-1));
            DataSet ds = new DataSet("NewDataSet");
            ds.Tables.Add(table);
            return Answer(ds, out strOutData, out strErrMsg);
        }

        /// <summary>True when the company's annual report (a report package) has been received.</summary>
        [WebMethod]
        public bool GetNianBaoStatus(string strUserName, string strPassWord, string strFullCorpCode, string strCorpName, string strCorpCode, string strDate, string strType, out string strErrMsg)
        {
            return HasSent(strFullCorpCode, "CorpClientUpload", out strErrMsg) == 1;
        }

        /// <summary>True when a received annual report was sent back (status -1).</summary>
        [WebMethod]
        public bool GetNianBaoIsTuihui(string strUserName, string strPassWord, string strCorpCode, string strCorpName, int year, out string strErrMsg)
        {
            strErrMsg = "";
            return Store.Query(Epdm.Db, "p", "SELECT 1 FROM package WHERE op = 'CorpClientUpload' AND status = -1 AND (corp = @p0 OR sender = @p0)", strCorpCode).Rows.Count > 0;
        }

        [WebMethod]
        public bool DelNianBaoTuiHuiStatus(string strUserName, string strPassWord, string strFullCorpCode, string strYear, out string strErrMsg)
        {
            strErrMsg = "";
            return Store.Execute(Epdm.Db, "UPDATE package SET status = 1 WHERE op = 'CorpClientUpload' AND status = -1 AND corp = @p0", strFullCorpCode) >= 0;
        }

        [WebMethod]
        public DataSet GetNianBaoAllStatusInfo(string strUserName, string strPassWord, string strCorpName, out string strErrMsg)
        {
            strErrMsg = "";
            DataTable rows = Store.Query(Epdm.Db, "NianBaoStatus", "SELECT corp, name, status, received FROM package WHERE op = 'CorpClientUpload' ORDER BY id DESC");
            DataSet ds = new DataSet("NewDataSet");
            ds.Tables.Add(rows);
            return ds;
        }

        /// <summary>The years (up to strYear) of the financial reports received (tbFinance_top.Year of the report packages).</summary>
        [WebMethod]
        public DataSet GetFinanceYear(string strUserName, string strPassWord, string strYear, out string strErrMsg)
        {
            strErrMsg = "";
            DataTable rows = new DataTable("FinanceYear");
            rows.Columns.Add("Year");
            foreach (DataRow package in Store.Query(Epdm.Db, "p", "SELECT id FROM package WHERE op = 'CorpClientUpload'").Rows)
            {
                DataSet report = Epdm.Unpack(Epdm.Data(Convert.ToInt64(package[0])));
                if (report == null || !report.Tables.Contains("tbFinance_top")) continue;
                foreach (DataRow row in report.Tables["tbFinance_top"].Rows)
                {
                    string year = row["Year"].ToString();
                    if (string.CompareOrdinal(year, strYear) <= 0 && rows.Select("Year = '" + year.Replace("'", "''") + "'").Length == 0) rows.Rows.Add(year);
                }
            }
            DataSet ds = new DataSet("NewDataSet");
            ds.Tables.Add(rows);
            return ds;
        }

        [WebMethod]
        public DataTable GetBuChongState(string strUserName, string strPassWord, int reportNum, out string strErrMsg)
        {
            strErrMsg = "";
            return Store.Query(Epdm.Db, "BuChongState", "SELECT id, corp, status, received FROM package WHERE op = 'CorpClientUpload' AND id = @p0", reportNum);
        }

        /// <summary>1 when the year check of that year has not been received yet.</summary>
        [WebMethod]
        public int IsAllowDeclareBJApYearCheck(string strFullCorpCode, string strYear, out string strErrMsg)
        {
            strErrMsg = "";
            bool sent = Store.Query(Epdm.Db, "p", "SELECT 1 FROM package WHERE corp = @p0 AND op = 'ReceiveEIData' AND substr(received, 1, 4) = @p1 AND name LIKE '%ApYearCheck%'", strFullCorpCode, strYear).Rows.Count > 0;
            if (sent) strErrMsg = "该年度已申报！";
            return sent ? 0 : 1;
        }

        /// <summary>1 when the company's XinJiang single-project filing ([XD] package) of that year (its CaseYear) has been received.</summary>
        [WebMethod]
        public int IsSendXinJiangSingleProject(string strUserName, string strPassWord, string strFullCorpCode, int iCaseNumberAndFlowTurn, out string strErrMsg)
        {
            foreach (DataRow package in Epdm.Packages(strFullCorpCode, "ReceiveEIData").Select("kind = 'XD'"))
            {
                DataSet filing = Epdm.Unpack(Epdm.Data(Convert.ToInt64(package["id"])));
                if (filing != null && filing.Tables.Contains("tbXJCaseSingleBasicInfo")
                    && filing.Tables["tbXJCaseSingleBasicInfo"].Select("CaseYear = '" + iCaseNumberAndFlowTurn + "'").Length > 0)
                {
                    strErrMsg = "";
                    return 1;
                }
            }
            strErrMsg = "没有找到该年度的单项工程备案！";
            return 0;
        }

        /// <summary>True: the supervise-check filing is open.</summary>
        [WebMethod]
        public bool JudgeBJZZJDJCIsReport(out string strErrMsg)
        {
            strErrMsg = "";
            return true;
        }

        /// <summary>True; strErroRepeat names the other companies held under the same name.</summary>
        [WebMethod]
        public bool GetBJCorpJGErr(string strCorpName, out string strErroRepeat, out string strErrMsg)
        {
            strErrMsg = "";
            DataTable rows = Store.Query(Epdm.Db, "k", "SELECT DISTINCT key FROM seed WHERE kind = 'tbCorpBasicInfo' AND attrs LIKE @p0", "%CorpName=\"" + strCorpName + "\"%");
            strErroRepeat = rows.Rows.Count > 2 ? "单位名称重复" : "";
            return true;
        }

        // ---- dictionaries and records ----

        [WebMethod]
        public DataSet AreaCity(string num, out string strErrMsg)
        {
            return Dictionary("AreaCity", num, out strErrMsg);
        }

        [WebMethod]
        public DataSet Cityname(string num, out string strErrMsg)
        {
            return Dictionary("Cityname", num, out strErrMsg);
        }

        private static DataSet Dictionary(string kind, string key, out string strErrMsg)
        {
            DataSet ds = Epdm.Held(key, kind);
            strErrMsg = ds == null ? "没有相关数据！" : "";
            return ds;
        }

        /// <summary>The package received under an acceptance number (its id), as a table.</summary>
        [WebMethod]
        public DataSet GetEiRecord(string strAccepNum, out string strErrMsg)
        {
            strErrMsg = "";
            DataTable rows = Store.Query(Epdm.Db, "EiRecord", "SELECT id, op, corp, kind, name, status, received FROM package WHERE CAST(id AS TEXT) = @p0 OR name = @p0", strAccepNum);
            DataSet ds = new DataSet("NewDataSet");
            ds.Tables.Add(rows);
            return ds;
        }

        /// <summary>The HeNan filings (UploadOutHNData) received from the company.</summary>
        [WebMethod]
        public DataSet OutCorpHNInfo(string strBarCode, string strProjectName, string strCorpCode, string strCorpName, out string strErrMsg)
        {
            strErrMsg = "";
            DataTable rows = Store.Query(Epdm.Db, "OutCorpHNInfo", "SELECT id, corp, name, status, received FROM package WHERE op = 'UploadOutHNData' ORDER BY id DESC");
            DataSet ds = new DataSet("NewDataSet");
            ds.Tables.Add(rows);
            return ds;
        }
    }
}
