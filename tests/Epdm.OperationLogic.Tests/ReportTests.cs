using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using Epdm.OperationLogic;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace Epdm.OperationLogic.Tests
{
    /// <summary>Statistical and annual reports: creation (with the subsidiaries), print data, sending, the report services, the Excel exports.</summary>
    [Collection("epdmdb")]
    public class ReportTests
    {
        /// <summary>
        /// Covers the whole life of an annual report: the group company's subsidiary is copied into
        /// it, it can be printed, a second report for the same year is refused, and it is sent both
        /// ways.
        /// </summary>
        [Fact]
        public void AnnualReportIsCreatedOnceAndSent()
        {
            Session.Fresh();
            string strErrMsg, strUpFileNum, strSecond;
            // A group company: the report lists its subsidiaries.
            CorpBasicInfoClass corp = new CorpBasicInfoClass();
            DataSet ds = corp.ReadCorpBasicInfoDataSet(out strErrMsg);
            // IsGroupCorp must be saved as "1" before the subsidiary is added and the report is
            // created; otherwise tbSRUnderCorpInfo is not checked against a group company.
            ds.Tables["tbCorpBasicInfo"].Rows[0]["IsGroupCorp"] = "1";
            Assert.True(corp.UpdateCorpBasicInfo(ds, out strErrMsg), strErrMsg);
            DataRow sub = ds.Tables["tbUnderCorpInfo"].NewRow();
            sub["CorpNum"] = "1";
            sub["CorpName"] = "示例勘察设计院宁波分院";
            sub["Legalman"] = "李四";
            Assert.True(corp.UpdateUnderCorpInfoInfo(sub, true, out strErrMsg), strErrMsg);
            UploadFileInfoClass_New report = new UploadFileInfoClass_New();
            // strUpFileNum receives the new report's number. Every later read, the print and the
            // send use it, and each passes the same kind 2 as here.
            Assert.True(report.CreateStateData("2025年年报", 2, "2025", 0, out strUpFileNum, "012", "浙江省", out strErrMsg), strErrMsg);
            DataRow listed = report.ReadStateDataDataSet(strUpFileNum, 2, out strErrMsg).Tables["tbSRUnderCorpInfo"].Rows[0];
            Assert.Equal("示例勘察设计院宁波分院", listed["CorpName"]);
            Assert.Equal("李四", listed["Legalman"]);
            // The print data is read through the older UploadFileInfoClass, with year 2025
            // matching the year given at creation.
            DataSet print = new UploadFileInfoClass().ReadStateDataDataSet_Print(2025, strUpFileNum, 2, out strErrMsg);
            Assert.True(print != null, strErrMsg);
            Assert.Equal("示例勘察设计院", print.Tables["tbSRBasicInfo"].Rows[0]["CorpName"]);
            // A second creation for 2025 must fail with exactly this message. The lookups below
            // then confirm that only one 2025 row exists in TBUPFILE and that no 2024 row does.
            Assert.False(report.CreateStateData("2025年年报", 2, "2025", 0, out strSecond, "012", "浙江省", out strErrMsg));
            Assert.Equal("当前年份的年报已经存在！", strErrMsg);
            Assert.Single(report.GetNianBaoIsExist("2025", out strErrMsg).Tables["TBUPFILE"].Rows);
            Assert.Empty(report.GetNianBaoIsExist("2024", out strErrMsg).Tables["TBUPFILE"].Rows);
            Session.SendBoth((iSendType, strDir, state) => new AptitudeManagerClass().ReadStatReportDataSetForUpload(iSendType, strDir, strUpFileNum, "2", state));
            // The network send runs last, so tbUpFile must record it as the report's send type.
            Assert.Equal("网络发送", Session.SendType(strUpFileNum));
        }

        /// <summary>
        /// Checks that the older class creates and prints a report with the same arguments the
        /// newer one accepts.
        /// </summary>
        [Fact]
        public void OlderReportClassCreatesAnAnnualReport()
        {
            Session.Fresh();
            string strErrMsg, strUpFileNum;
            UploadFileInfoClass report = new UploadFileInfoClass();
            Assert.True(report.CreateStateData("2025年年报", 2, "2025", 0, out strUpFileNum, "012", "浙江省", out strErrMsg), strErrMsg);
            DataSet print = report.ReadStateDataDataSet_Print(2025, strUpFileNum, 2, out strErrMsg);
            Assert.True(print != null, strErrMsg);
            Assert.Equal("示例勘察设计院", print.Tables["tbSRBasicInfo"].Rows[0]["CorpName"]);
        }

        /// <summary>
        /// The layout table is created by hand because no step of the program writes it. Report
        /// number "99" has no stored figures, so only the layout's own columns are filled.
        /// </summary>
        [Fact]
        public void ReportPrintByLayoutListsItsRowsWhenTheReportHoldsNoUnitFigures()
        {
            Session.Fresh();
            string strErrMsg;
            // A layout of one people, one operation and one finance row, and a report number
            // under which no figures of the unit (record kind 1) are stored.
            Session.Execute("create table tbStatFieldLayout (sortnum int, tablesrcname varchar(255), STATSFIELDENAME varchar(255), STATSFIELDCNAME varchar(255), LEFTSPACECOUNT int)",
                "insert into tbStatFieldLayout values (1, 'tbSRPeople', 'BUILDINGENGINEERCOUNT', '建筑工程师', 2), (2, 'tbSROperation', 'ContractDesign', '设计合同额', 0), (3, 'tbSRFinance', 'ASSETTOTAL', '资产总计', 0)");
            // The layout table's name is passed in. Each tablesrcname value becomes an output
            // table named "Tbl_" plus that name, for example Tbl_tbSRPeople.
            DataSet print = new UploadFileInfoClass_New().ReadStateDataDataSet_Print(2025, "tbStatFieldLayout", "99", 2, out strErrMsg);
            Assert.True(print != null, strErrMsg);
            // LEFTSPACECOUNT 2 puts two spaces before the Chinese field name. Rows with 0 get no
            // indent.
            Assert.Equal("  建筑工程师", print.Tables["Tbl_tbSRPeople"].Rows[0]["STATSFIELDCNAME"]);
            // With no unit figures stored, Tbl_Count stays DBNull instead of being zero.
            Assert.Equal(DBNull.Value, print.Tables["Tbl_tbSROperation"].Rows[0]["Tbl_Count"]);
            Assert.Equal(DBNull.Value, print.Tables["Tbl_tbSRFinance"].Rows[0]["Tbl_Count"]);
        }

        /// <summary>
        /// Both calls go to the stub services that the collection fixture hosts on port 8765.
        /// </summary>
        [Fact]
        public void ReportServicesAnswerAtTheirSettings()
        {
            Session.Fresh();
            string strErrMsg;
            UploadFileInfoClass_New report = new UploadFileInfoClass_New();
            DataSet certs = report.bindinfobyService(out strErrMsg);
            Assert.True(certs != null, strErrMsg);
            // A false result with an empty message means the service answered "not returned". A
            // failed call would fill strErrMsg.
            Assert.False(report.GetNianBaoIsTuihui("12345678-9", "示例勘察设计院", 2025, out strErrMsg));
            Assert.Equal("", strErrMsg);
        }

        [Fact]
        public void StaffDetailIsExportedIntoTheTemplate()
        {
            Session.Fresh();
            string strErrMsg;
            Session.AddStaff("李工", "330102198005010011", "1");
            // The template is read from the Template folder beside the test binaries. The output
            // goes to a temporary file with a unique name, which the finally block deletes.
            string strDir = AppDomain.CurrentDomain.BaseDirectory;
            string strFile = Path.Combine(Path.GetTempPath(), "epdm-export-" + Guid.NewGuid().ToString("N") + ".xls");
            try
            {
                UploadFileInfoClass_New report = new UploadFileInfoClass_New();
                Assert.True(report.ExportCorpUserDetail2013(Path.Combine(strDir, "Template", "ExportCorpUserDetail2013.xls"), strFile, "2025-12-31", out strErrMsg), strErrMsg);
                using (FileStream fs = File.OpenRead(strFile))
                {
                    ISheet sheet = new HSSFWorkbook(fs).GetSheetAt(0);
                    // The header cell holds today's date, not the "2025-12-31" passed to the
                    // export.
                    Assert.Equal("制表日期:" + DateTime.Today.ToString("yyyy-MM-dd"), sheet.GetRow(1).GetCell(0).StringCellValue);
                    // Row 4 is the grand total, with a count of 1 for the one staff member added.
                    // Row 5 is the department's subtotal line, and the staff row follows it at row
                    // 6.
                    Assert.Equal("总计", sheet.GetRow(4).GetCell(1).StringCellValue);
                    Assert.Equal(1, sheet.GetRow(4).GetCell(2).NumericCellValue);
                    Assert.Equal("总院", sheet.GetRow(5).GetCell(0).StringCellValue);
                    Assert.Equal("小计", sheet.GetRow(5).GetCell(1).StringCellValue);
                    Assert.Equal("李工", sheet.GetRow(6).GetCell(1).StringCellValue);
                    Assert.Equal("在职", sheet.GetRow(6).GetCell(2).StringCellValue);
                }
            }
            finally
            {
                File.Delete(strFile);
            }
        }

        /// <summary>
        /// The two staff members share a name but have different ID cards. Each must get a row of
        /// their own, and the total must count both.
        /// </summary>
        [Fact]
        public void StaffOfTheSameNameAreExportedOnTheirOwnRows()
        {
            Session.Fresh();
            string strErrMsg;
            Session.AddStaff("李工", "330102198005010011", "1");
            Session.AddStaff("李工", "330102198206060027", "1");
            string strDir = AppDomain.CurrentDomain.BaseDirectory;
            string strFile = Path.Combine(Path.GetTempPath(), "epdm-export-" + Guid.NewGuid().ToString("N") + ".xls");
            try
            {
                UploadFileInfoClass_New report = new UploadFileInfoClass_New();
                Assert.True(report.ExportCorpUserDetail2013(Path.Combine(strDir, "Template", "ExportCorpUserDetail2013.xls"), strFile, "2025-12-31", out strErrMsg), strErrMsg);
                using (FileStream fs = File.OpenRead(strFile))
                {
                    ISheet sheet = new HSSFWorkbook(fs).GetSheetAt(0);
                    Assert.Equal(2, sheet.GetRow(4).GetCell(2).NumericCellValue);
                    Assert.Equal("李工", sheet.GetRow(6).GetCell(1).StringCellValue);
                    Assert.Equal("李工", sheet.GetRow(7).GetCell(1).StringCellValue);
                }
            }
            finally
            {
                File.Delete(strFile);
            }
        }

        /// <summary>
        /// Checks the DataSet behind the staff export: the one staff member added appears in
        /// tbUserInfo as of the given date.
        /// </summary>
        [Fact]
        public void StaffDetailDataListsTheStaffEmployedOnTheDate()
        {
            Session.Fresh();
            string strErrMsg;
            Session.AddStaff("李工", "330102198005010011", "1");
            DataSet ds = new UploadFileInfoClass_New().ExportCorpUserDetailDataSet("2025-12-31", out strErrMsg);
            Assert.True(ds != null, strErrMsg);
            Assert.Single(ds.Tables["tbUserInfo"].Rows);
        }

        /// <summary>
        /// These signatures match the methods of both UploadFileInfoClass and
        /// UploadFileInfoClass_New. Method groups from either class can therefore be passed to the
        /// helper below.
        /// </summary>
        private delegate DataSet ExportCertAlter(out string strErrMsg);
        private delegate bool SaveCertAlter(DataSet ds, string linkMan, string linkPhone, DateTime linkDate, string Memo, out string strErrMsg);

        /// <summary>
        /// Renames the company in the exported alteration table, saves it, and checks that the change row keeps the old name.
        /// </summary>
        private static void AssertChangeKeepsTheValueBeforeTheChange(ExportCertAlter export, SaveCertAlter save)
        {
            string strErrMsg;
            DataSet ds = export(out strErrMsg);
            Assert.True(ds != null, strErrMsg);
            // Row 1 of tbcbi is the row that the save records under AlterItemNum '2', the item
            // read back below.
            ds.Tables["tbcbi"].Rows[1]["Alter"] = "示例勘察设计研究院";
            Assert.True(save(ds, "王五", "0571-88888888", new DateTime(2025, 12, 15), "更名", out strErrMsg), strErrMsg);
            DataSet saved = new DataSet();
            Session.Fill(saved, "tbAptitudeCertAlter", "select AlterPrevious,AlterAfter from tbAptitudeCertAlter where AlterItemNum='2'");
            // AlterPrevious must keep the name from the seeded database, and AlterAfter must hold
            // the new name typed into Alter.
            Assert.Equal("示例勘察设计院", saved.Tables["tbAptitudeCertAlter"].Rows[0]["AlterPrevious"]);
            Assert.Equal("示例勘察设计研究院", saved.Tables["tbAptitudeCertAlter"].Rows[0]["AlterAfter"]);
        }

        [Fact]
        public void CertificateChangeKeepsTheValueBeforeTheChange()
        {
            Session.Fresh();
            UploadFileInfoClass report = new UploadFileInfoClass();
            AssertChangeKeepsTheValueBeforeTheChange(report.ExportFMAptitudeCertAlterDataSet, report.SaveFMAptitudeCertAlter);
        }

        [Fact]
        public void NewReportClassCertificateChangeKeepsTheValueBeforeTheChange()
        {
            Session.Fresh();
            UploadFileInfoClass_New report = new UploadFileInfoClass_New();
            AssertChangeKeepsTheValueBeforeTheChange(report.ExportFMAptitudeCertAlterDataSet, report.SaveFMAptitudeCertAlter);
        }

        /// <summary>
        /// With a missing template, the export must return false, give a non-empty message and
        /// leave no output file behind.
        /// </summary>
        [Fact]
        public void OperationExportWithoutItsTemplateReportsTheFailure()
        {
            Session.Fresh();
            string strErrMsg;
            string strFile = Path.Combine(Path.GetTempPath(), "epdm-export-" + Guid.NewGuid().ToString("N") + ".xls");
            UploadFileInfoClass_New report = new UploadFileInfoClass_New();
            Assert.False(report.ExportSROperationDetail_Quarter(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Template", "NoSuchTemplate.xls"), strFile, "2025-06-30", 1, out strErrMsg));
            Assert.NotEqual("", strErrMsg);
            Assert.False(File.Exists(strFile));
        }

        /// <summary>
        /// Checks that an export does not stop an Excel process it did not start.
        /// </summary>
        [Fact]
        public void AnExportLeavesTheUsersOwnExcelRunning()
        {
            Session.Fresh();
            string strErrMsg;
            // A process named EXCEL, started outside the export, stands for the user's own Excel.
            string strDir = Path.Combine(Path.GetTempPath(), "epdm-excel-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strDir);
            // Copying /bin/sleep under the name EXCEL gives a process with that name. This needs a
            // Unix host with /bin/sleep.
            File.Copy("/bin/sleep", Path.Combine(strDir, "EXCEL"));
            // The argument "60" keeps the process alive for 60 seconds, well past the export and
            // the two-second wait.
            Process excel = Process.Start(Path.Combine(strDir, "EXCEL"), "60");
            string strFile = Path.Combine(strDir, "export.xls");
            try
            {
                UploadFileInfoClass report = new UploadFileInfoClass();
                Assert.True(report.ExportSROperationDetail_Quarter(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Template", "ExportSROperationDetail_Quarter.xls"), strFile, "2025-06-30", 1, out strErrMsg), strErrMsg);
                // WaitForExit returns false if the process is still running after 2 seconds, which
                // shows the export left it alone.
                Assert.False(excel.WaitForExit(2000));
            }
            finally
            {
                // The process is killed before its folder is deleted, because the running
                // executable lives inside that folder.
                if (!excel.HasExited) excel.Kill();
                Directory.Delete(strDir, true);
            }
        }
    }
}
