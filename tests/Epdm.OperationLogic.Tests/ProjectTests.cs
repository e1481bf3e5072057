/*
 * Tests projects, their design phases, contracts with fees and attachments, the print and
 * statistics data built from them, the .xls ledger, paged project plans, blueprints, supplement
 * files and policy files. Every test starts from Session.Fresh() on the shared "epdmdb"
 * collection. AddContract and NewPreliminaryDesign build the rows the other tests share: each new
 * row is added to a table read from the same class, then saved. A save returning false puts its
 * message in strErrMsg, which the asserts show on failure. Several checks depend on fixed amounts
 * and months set here, traced in the comments below.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using Epdm.OperationLogic;
using Xunit;

namespace Epdm.OperationLogic.Tests
{
    /// <summary>Projects and contracts with fees and attachments, monthly statistics; the print data of fees; blueprints, supplement files and policy files.</summary>
    [Collection("epdmdb")]
    public class ProjectTests
    {
        /// <summary>
        /// Saves a contract worth 500000, put on record in the sixth month of 2024, and returns its
        /// number as text.
        /// </summary>
        private static string AddContract(string strCode, string strName)
        {
            string strErrMsg;
            BargainInfoClass bargain = new BargainInfoClass();
            // "-1" is passed both to the read and as the row's number, as with every new contract,
            // fee and plan row in these tests.
            DataTable dt = bargain.ReadBargainInfoDetailData("-1", out strErrMsg);
            Assert.True(dt != null, strErrMsg);
            DataRow dr = dt.NewRow();
            dr["BargainNum"] = -1;
            dr["BargainCode"] = strCode;
            dr["BargainName"] = strName;
            dr["BargainTypeNum"] = "001";
            dr["BargainAmount"] = "500000";
            dr["PutonDate"] = new DateTime(2024, 6, 1);
            Assert.True(bargain.SaveBargainInfo(dr, out strErrMsg), strErrMsg);
            // Returns whatever BargainNum holds once the save has run.
            return dr["BargainNum"].ToString();
        }

        /// <summary>Saves a new project (of the contract, when one is given) and gives a new row of its preliminary design, 2 January to 1 May 2024.</summary>
        private static DataRow NewPreliminaryDesign(ProjectInfoClass project, string strOpCode, string strOpName, string strBargainNum)
        {
            string strErrMsg;
            DataRow dr = project.ReadProjectInfoDataTable("", out strErrMsg).NewRow();
            dr["OpCode"] = strOpCode;
            dr["OpName"] = strOpName;
            dr["OpTypeNum"] = "001";
            // With no contract given, BargainNum keeps the column default, so the project is tied
            // to none.
            if (strBargainNum != null) dr["BargainNum"] = strBargainNum;
            Assert.True(project.SaveProjectInfoNew(dr, "", "", out strErrMsg), strErrMsg);
            // The phase rows are read only after this load, in the same order as in
            // ProjectContractFeeAndAttachment.
            Assert.True(project.ReadProjectInfoDiscDataSet(out strErrMsg), strErrMsg);
            DataRow phase = project.ReadOpInfoDetailData(strOpCode, strOpName, out strErrMsg).NewRow();
            // The phase number is looked up by name in the dictionary loaded at login;
            // Select(...)[0] throws when the dictionary has no such phase.
            phase["DWorkPhaseNum"] = UserInfo.CreateInstance().DidscDS.Tables["TBDESIGNWORKPHASEDIC"].Select("DWorkPhaseName='初步设计'")[0]["DWorkPhaseNum"];
            phase["BDate"] = new DateTime(2024, 1, 2);
            phase["EDate"] = new DateTime(2024, 5, 1);
            return phase;
        }

        [Fact]
        public void ProjectContractFeeAndAttachment()
        {
            UserInfo userInfo = Session.Fresh();
            string strErrMsg;
            // A new project is a new row of the project list, which carries the type's name.
            ProjectInfoClass project = new ProjectInfoClass();
            DataTable dt = project.ReadProjectInfoDataTable("", out strErrMsg);
            Assert.True(dt != null, strErrMsg);
            DataRow dr = dt.NewRow();
            dr["OpCode"] = "P2024-01";
            dr["OpName"] = "市民中心";
            dr["OpTypeNum"] = "001";
            Assert.True(project.SaveProjectInfoNew(dr, "", "", out strErrMsg), strErrMsg);
            DataTable projects = project.ReadProjectInfoDataTable("", out strErrMsg);
            Assert.True(projects != null, strErrMsg);
            Assert.Equal("市民中心", projects.Rows[0]["OpName"]);
            Assert.Equal("建筑工程", projects.Rows[0]["OpTypeName"]);
            // Saving the same row again with the same OpCode is refused.
            Assert.False(project.SaveProjectInfoNew(dr, "", "", out strErrMsg));
            Assert.Equal("此项目编号已经存在，请重新输入！", strErrMsg);

            // Its preliminary design, picked from the phase dictionary, ends on 1 May.
            Assert.True(project.ReadProjectInfoDiscDataSet(out strErrMsg), strErrMsg);
            DataRow phase = project.ReadOpInfoDetailData("P2024-01", "市民中心", out strErrMsg).NewRow();
            phase["DWorkPhaseNum"] = userInfo.DidscDS.Tables["TBDESIGNWORKPHASEDIC"].Select("DWorkPhaseName='初步设计'")[0]["DWorkPhaseNum"];
            phase["BDate"] = new DateTime(2024, 1, 2);
            phase["EDate"] = new DateTime(2024, 5, 1);
            phase["BUILDAREA"] = "12000";
            // The build area of 12000 is what the monthly area statistics report below.
            Assert.True(project.UpdateProjectOpInfoDetail(phase, "P2024-01", "市民中心", "", "", "", out strErrMsg), strErrMsg);

            string strBargainNum = AddContract("HT-001", "市民中心设计合同");
            BargainInfoClass bargain = new BargainInfoClass();
            DataTable money = bargain.ReadBargainMoneyInfoDetailData("-1", out strErrMsg);
            DataRow fee = money.NewRow();
            fee["BargainMoneyNum"] = -1;
            fee["BargainNum"] = strBargainNum;
            fee["GetorName"] = "财务部";
            fee["Sender"] = "建设单位";
            fee["SendType"] = "转账";
            fee["GetTime"] = new DateTime(2024, 7, 1);
            fee["GetMoney"] = "200000";
            Assert.True(bargain.SaveBargainMoneyInfo(fee, out strErrMsg), strErrMsg);

            byte[] file = { 1, 2, 3, 4, 5 };
            Assert.True(bargain.UpdateBargainAffixInfo(strBargainNum, "合同.pdf", file, out strErrMsg), strErrMsg);
            // xUnit compares the two byte arrays element by element, so the download must match
            // all five bytes.
            Assert.Equal(file, bargain.DownloadBargainAffixInfo(strBargainNum, out strErrMsg));

            // The print data of contracts and the fees received.
            DataTable print = bargain.ReadBargainMoneyInfoForPrintDataTable(out strErrMsg);
            Assert.True(print != null, strErrMsg);
            DataRow row = print.Rows[0];
            Assert.Equal("HT-001", row["BargainCode"]);
            // The fee of 200000 shows as 20, the amount received counted in units of 10 000.
            Assert.Equal(20m, Convert.ToDecimal(row["YiShouMoney"]));

            // The monthly statistics: contracts signed in June, fees received in July (in 10 000s).
            DataTable stats = new StatisticsSelectClass().ReadStatisticsSelectProjectDataTable("2024", "003", out strErrMsg);
            Assert.True(stats != null, strErrMsg);
            // Statistics rows are ordered by month, row index = month - 1: the contract from
            // AddContract is put on record in month 6, giving Rows[5]. Its s1 holds the raw
            // 500000, not a figure in 10 000s.
            Assert.Equal(500000m, Convert.ToDecimal(stats.Rows[5]["s1"]));
            // The fee received in month 7 lands in Rows[6] as the string "20", that is, 200000 /
            // 10 000.
            Assert.Equal("20", stats.Rows[6]["s2"]);
            // Month 8 has no contract and reads "0".
            Assert.Equal("0", stats.Rows[7]["s1"]);
            // The area of the preliminary designs finished in May.
            stats = new StatisticsSelectClass().ReadStatisticsSelectProjectDataTable("2024", "201", out strErrMsg);
            Assert.True(stats != null, strErrMsg);
            // Month 4 is empty; the phase ending in month 5 gives Rows[4] its 12000 area.
            Assert.Equal("0", stats.Rows[3]["s1"]);
            Assert.Equal(12000m, Convert.ToDecimal(stats.Rows[4]["s1"]));
        }

        [Fact]
        public void FeeLedgerShowsEachFeesDateAndAmount()
        {
            Session.Fresh();
            string strErrMsg;
            string strBargainNum = AddContract("HT-003", "图书馆设计合同");
            BargainInfoClass bargain = new BargainInfoClass();
            DataRow fee = bargain.ReadBargainMoneyInfoDetailData("-1", out strErrMsg).NewRow();
            fee["BargainMoneyNum"] = -1;
            fee["BargainNum"] = strBargainNum;
            fee["GetorName"] = "财务部";
            fee["GetTime"] = new DateTime(2024, 7, 1);
            fee["GetMoney"] = "200000";
            Assert.True(bargain.SaveBargainMoneyInfo(fee, out strErrMsg), strErrMsg);

            // The ledger is written, then handed to the program that opens .xls files (none here).
            string strDir = Path.Combine(Path.GetTempPath(), "epdm-ledger-" + Guid.NewGuid().ToString("N"));
            try
            {
                // Record.Exception swallows the failure of handing the file to an opener, so the
                // test goes on as long as the file has been written.
                Record.Exception(() => new ExcelClass().Excel(strDir, "台账"));
                // The ledger is read back as GB2312 text.
                string strLedger = File.ReadAllText(Path.Combine(strDir, "台账.xls"), Encoding.GetEncoding("GB2312"));
                // The expected cell uses DateTime's default ToString in the current culture, so it
                // matches only a ledger that writes the date the same way.
                Assert.Contains("<td>" + new DateTime(2024, 7, 1) + "</td>", strLedger);
                Assert.Contains("<td>200000</td>", strLedger);
            }
            finally
            {
                if (Directory.Exists(strDir)) Directory.Delete(strDir, true);
            }
        }

        [Fact]
        public void LedgerShowsEachPhasesInvestmentAndCompletedAmount()
        {
            Session.Fresh();
            string strErrMsg;
            ProjectInfoClass project = new ProjectInfoClass();
            // The project is tied to its own contract so that the ledger can list its phase.
            DataRow phase = NewPreliminaryDesign(project, "P2024-04", "体育馆", AddContract("HT-004", "体育馆设计合同"));
            phase["BUILDAREA"] = "8000";
            phase["FinishInvest"] = "3600";
            // The invested amount 3600 and the completed amount 45 must each appear as a cell of
            // their own.
            phase["FinishBargainAmount"] = "45";
            Assert.True(project.UpdateProjectOpInfoDetail(phase, "P2024-04", "体育馆", "", "", "", out strErrMsg), strErrMsg);

            string strDir = Path.Combine(Path.GetTempPath(), "epdm-ledger-" + Guid.NewGuid().ToString("N"));
            try
            {
                Record.Exception(() => new ExcelClass().Excel(strDir, "台账"));
                string strLedger = File.ReadAllText(Path.Combine(strDir, "台账.xls"), Encoding.GetEncoding("GB2312"));
                Assert.Contains("<td>初步设计</td>", strLedger);
                Assert.Contains("<td>3600</td>", strLedger);
                Assert.Contains("<td>45</td>", strLedger);
            }
            finally
            {
                if (Directory.Exists(strDir)) Directory.Delete(strDir, true);
            }
        }

        [Fact]
        public void PhaseSavedWithoutABuildArea_IsStored()
        {
            Session.Fresh();
            string strErrMsg;
            ProjectInfoClass project = new ProjectInfoClass();
            // No contract and no BUILDAREA are set on this phase.
            DataRow phase = NewPreliminaryDesign(project, "P2024-05", "档案馆", null);
            Assert.True(project.UpdateProjectOpInfoDetail(phase, "P2024-05", "档案馆", "", "", "", out strErrMsg), strErrMsg);
            // Exactly one phase row is read back after the save.
            Assert.Single(project.ReadOpInfoDetailData("P2024-05", "档案馆", out strErrMsg).Rows);
        }

        [Fact]
        public void ProjectPlansArePagedInOrder()
        {
            Session.Fresh();
            string strErrMsg;
            ProjectPlanClass plan = new ProjectPlanClass();
            System.Collections.Generic.List<string> ids, texts;
            for (int i = 1; i <= 3; i++)
            {
                // The id and text lists come out of the read but are not used here.
                DataTable dt = plan.ReadProjectInfoDetailData("-1", out ids, out texts, out strErrMsg);
                Assert.True(dt != null, strErrMsg);
                Session.KeepOwnColumns(dt);
                DataRow dr = dt.NewRow();
                dr["OpNum"] = -1;
                dr["OpCode"] = "JH-0" + i;
                dr["OpName"] = "计划项目" + i;
                // Each plan is saved under phase "313".
                Assert.True(plan.SaveProjectInfo(dr, "313", out strErrMsg), strErrMsg);
            }
            // nPageIndex is both input and output; the counts start at zero and are filled in by
            // the read.
            int nPageIndex = 2, nRecordSetCount = 0, nPageCount = 0;
            // Page size 2 over 3 plans sorted by OpCode gives ceil(3 / 2) = 2 pages; page 2 holds
            // only the third plan.
            DataTable page = plan.ReadProjectInfoDataTable("", "OpCode", 2, ref nPageIndex, ref nRecordSetCount, ref nPageCount, out strErrMsg);
            Assert.True(page != null, strErrMsg);
            Assert.Equal(3, nRecordSetCount);
            Assert.Equal(2, nPageCount);
            Assert.Single(page.Rows);
            Assert.Equal("JH-03", page.Rows[0]["OpCode"]);
        }

        [Fact]
        public void ProjectsAreListedByTheirTradeTypeNumber()
        {
            Session.Fresh();
            string strErrMsg;
            ProjectInfoClass project = new ProjectInfoClass();
            DataRow dr = project.ReadProjectInfoDataTable("", out strErrMsg).NewRow();
            dr["OpCode"] = "P2024-01";
            dr["OpName"] = "市民中心";
            dr["OpTypeNum"] = "001";
            Assert.True(project.SaveProjectInfoNew(dr, "", "", out strErrMsg), strErrMsg);
            // The "001" passed here is the same type number the project was saved with.
            DataTable dt = new ProjectUserAttachClass().ReadProjectInfoDataTable("001", null, "", "", out strErrMsg);
            Assert.True(dt != null, strErrMsg);
            Assert.Single(dt.Rows);
            Assert.Equal("市民中心", dt.Rows[0]["OpName"]);
        }

        [Fact]
        public void AContractCodeIsUsedOnce()
        {
            Session.Fresh();
            string strErrMsg;
            AddContract("HT-002", "甲合同");
            BargainInfoClass bargain = new BargainInfoClass();
            DataRow dr = bargain.ReadBargainInfoDetailData("-1", out strErrMsg).NewRow();
            dr["BargainNum"] = -1;
            dr["BargainCode"] = "HT-002";
            dr["BargainName"] = "乙合同";
            Assert.False(bargain.SaveBargainInfo(dr, out strErrMsg));
            Assert.Equal("合同编号已经存在，请重新输入！", strErrMsg);
        }

        [Fact]
        public void BlueprintIsSavedWithItsFileAndReadBack()
        {
            Session.Fresh();
            string strErrMsg;
            BluePrintsClass blue = new BluePrintsClass();
            // Blank filters give a table to add the new drawing to.
            DataTable dt = blue.ReadBluePrintsManageDataTable("", "", "", out strErrMsg);
            Assert.True(dt != null, strErrMsg);
            DataRow dr = dt.NewRow();
            dr["BluePrintName"] = "一层平面图";
            dr["PlotNO"] = "建施-01";
            dr["OpNum"] = "1";
            dr["DWorkPhaseNum"] = "313";
            dr["FileName"] = "建施-01.dwg";
            dr["CreateDate"] = new DateTime(2024, 8, 1);
            byte[] file = { 9, 8, 7, 6 };
            Assert.True(blue.SaveBluePrintsInfo(dr, file, out strErrMsg), strErrMsg);
            // The drawing is looked up again by project "1" and phase "313", the values it was
            // saved with.
            DataTable read = blue.ReadBluePrintsManageDataTable("", "1", "313", out strErrMsg);
            Assert.True(read != null, strErrMsg);
            Assert.Equal("一层平面图", read.Rows[0]["BluePrintName"]);
            // The file is read back by the row's ID as it was stored.
            Assert.Equal(file, blue.ReadBluePrintsFileContent(read.Rows[0]["ID"].ToString(), out strErrMsg));

            // A second drawing under the same name in the same project phase is refused.
            DataRow dup = read.NewRow();
            dup["BluePrintName"] = "一层平面图";
            dup["PlotNO"] = "建施-02";
            dup["OpNum"] = "1";
            dup["DWorkPhaseNum"] = "313";
            // The same name under the same project and phase is refused even though the drawing
            // number differs.
            Assert.False(blue.SaveBluePrintsInfo(dup, file, out strErrMsg));
            Assert.Equal("当前项目阶段下的图纸名称：一层平面图 已经存在！", strErrMsg);

            // A supplement file is read back as it was saved.
            ImageManagerClass image = new ImageManagerClass();
            string strRowGuid = "";
            // strRowGuid starts empty, is filled by the save through ref, and is then the key for
            // reading the content back.
            Assert.True(image.UpdateBuChongImageManager(ref strRowGuid, "1", "R-2025", "审计报告.png", "png", file, true, out strErrMsg), strErrMsg);
            Assert.Equal(file, image.ReadBuChongImangeContent(strRowGuid, out strErrMsg));

            // An online policy file is kept locally; the local copy's version is then read.
            PolicyFileClass policy = new PolicyFileClass();
            string strDataType;
            DataTable online = policy.ReadPolicyFileDataSet("1", out strDataType, out strErrMsg);
            Assert.Equal("1", strDataType);
            // Before any save, the local version of the file reads as empty.
            Assert.Equal("", policy.ReadPolicyFileLocalVersion(online.Rows[0]["FileID"].ToString(), out strErrMsg));
            Assert.True(policy.SavePolicyFile(online.Rows[0], "1", out strErrMsg), strErrMsg);
            // Saving the same file a second time also succeeds.
            Assert.True(policy.SavePolicyFile(online.Rows[0], "1", out strErrMsg), strErrMsg);
            Assert.Equal(online.Rows[0]["FileVersion"].ToString(), policy.ReadPolicyFileLocalVersion(online.Rows[0]["FileID"].ToString(), out strErrMsg));
            // After two saves a single local row exists, so the second save did not add a
            // duplicate.
            Assert.Single(policy.ReadPolicyFileDataSet_Local("1", out strErrMsg).Rows);
        }
    }
}
