/*
 * Drives the plan-review WinForms forms end to end. Each test hosts a list form and queues
 * handlers on a Ui object for the dialogs it expects, in the order they appear. It then opens a
 * project by invoking the grid's own cell-click handler through reflection, and waits until the
 * queued handlers have run. Afterwards it checks the result through service clients addressed by
 * belralinConfig's 重庆 URLs, comparing catalogue rows and file bytes with what was sent. All tests
 * share the ClientEnv fixture's folder and the seeded projects, so a test that adds rows to the
 * waiting project deletes them again.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ElecTuShenCilent;
using EnergyConservation.Tests;
using IxvaNix.Tests;
using UploadOperationLogic;
using UploadOperationLogic.EiClient;
using UploadOperationLogic.FileService;
using UploadOperationLogic.PlanCensor;
using Xunit;

namespace PlanUploadSdk.Tests
{
    /// <summary>
    /// The main window's plan-review forms (PlanUploadSdk.dll) and the problem-drawing download
    /// of a review through ElecTuShenCilent's review-reply form, against the stand-in services.
    /// </summary>
    public class PlanReviewTests : IClassFixture<ClientEnv>
    {
        /// <summary>Seeded plan projects: 61 reviewed (one opinion, one drawing), 62 waiting.</summary>
        private const string ReviewedPrj = "6b1f0c52-3a1e-4d7b-9c1a-000000000061";
        /// <summary>
        /// Both submission tests add sub-units to this project, so each of them picks the node it
        /// created rather than relying on a fixed tree shape.
        /// </summary>
        private const string WaitingPrj = "6b1f0c52-3a1e-4d7b-9c1a-000000000062";

        /// <summary>
        /// Fixture shared by every test of the class; its Folder holds the generated upload files
        /// and the download targets.
        /// </summary>
        private readonly ClientEnv env;

        public PlanReviewTests(ClientEnv env)
        {
            this.env = env;
        }

        /// <summary>
        /// Reads a non-public member by name through Ui.Field, which is how the tests reach the
        /// forms' designer controls.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return Ui.Field<T>(owner, name);
        }

        private static string Url(string key)
        {
            // Looks up one service address by key in the 重庆 dictionary; an unknown key throws
            // KeyNotFoundException from the dictionary indexer.
            return belralinConfig.BELRALIN_WebServiceUrl("重庆")[key];
        }

        /// <summary>Picks 重庆 in a project list form, then clicks the 操作 cell of the project's row (the form's own handler).</summary>
        private static void OpenProject(Form list, string gridName, string handler, string prjGuid)
        {
            // The city is chosen before the grid is read, and Ui.Pump runs in between so the
            // selection's effects can reach the grid.
            Field<ComboBox>(list, "cmbboxcity").SelectedItem = "重庆";
            Ui.Pump();
            DataGridView dgv = Field<DataGridView>(list, gridName);
            int columnGuid = Field<DataGridViewColumn>(list, "Columnprjguid").Index;
            // Scans every row and keeps the last one whose guid matches; -1 means the project is
            // not listed.
            int row = -1;
            for (int i = 0; i < dgv.Rows.Count; i++)
                if (Convert.ToString(dgv.Rows[i].Cells[columnGuid].Value) == prjGuid) row = i;
            Assert.True(row >= 0, "the project is not listed");
            // Calls the form's private handler with the 操作 column index and the found row, just as
            // a click on that cell would.
            list.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(list, new object[] { dgv, new DataGridViewCellEventArgs(Field<DataGridViewColumn>(list, "Columnopterate").Index, row) });
        }

        /// <summary>
        /// Fills the file with pseudo-random bytes from a Random seeded with the size, so the same
        /// size always gives the same content; for example, 3000 always yields the same dwg bytes.
        /// </summary>
        private string File(string name, int size)
        {
            string path = Path.Combine(env.Folder, name);
            byte[] content = new byte[size];
            new Random(size).NextBytes(content);
            System.IO.File.WriteAllBytes(path, content);
            return path;
        }

        [Fact]
        public void SubmitDesignScheme_SubProjectsSpecAndDrawingsStoredUnderTheirNodes()
        {
            // Both names follow number_name, so the upload splits them into 建施-01 and 总平面图.
            string dwg = File("建施-01_总平面图.dwg", 3000), pdf = File("建施-02_立面图.pdf", 2000);
            // Set inside the dialog handler and asserted only after the forms have closed, so that
            // a failure is not thrown inside the modal dialog.
            bool subToolbarShown = false, drawPageEnabled = false;
            PlanCensorPrjForm list = new PlanCensorPrjForm();
            using (Form host = Ui.Host(list))
            using (Ui ui = new Ui())
            {
                // The chain runs in order: the info form, two sub-unit dialogs, the discipline
                // dialog, the file picker answered with both files, then two message boxes
                // confirmed.
                ui.Then<PlanCensorPrjInfoForm>(info =>
                {
                    PlanCensorAddDraw draw = (PlanCensorAddDraw)info.Controls[0];
                    subToolbarShown = Field<ToolStrip>(draw, "toolStrip2").Visible;
                    drawPageEnabled = draw.Enabled;
                    TreeView tree = Field<TreeView>(draw, "treeViewSubInfo");
                    Field<ToolStripMenuItem>(draw, "btnAddSub").PerformClick();
                    Field<ToolStripMenuItem>(draw, "btnAddSub").PerformClick();
                    // The discipline is added under the first node, A座.
                    tree.SelectedNode = tree.Nodes[0];
                    Field<ToolStripMenuItem>(draw, "btnAddSpec").PerformClick();
                    // Selecting the discipline node makes the drawings belong to A座 and 结构.
                    tree.SelectedNode = tree.Nodes[0].Nodes[0];
                    Ui.Click(draw, "btnAddDraw");
                    DataGridView drawings = Field<DataGridView>(draw, "dgvDrawInfo");
                    // Only row 1, the second drawing, is selected and deleted, so a single drawing
                    // is expected in the catalogue.
                    drawings.ClearSelection();
                    drawings.Rows[1].Selected = true;
                    Ui.Click(draw, "btnDelDraw");
                    info.DialogResult = DialogResult.Cancel;
                }).Then<PlanCensorAddSubForm>(s => { s.SubName = "A座"; s.DialogResult = DialogResult.OK; })
                  .Then<PlanCensorAddSubForm>(s => { s.SubName = "B座"; s.DialogResult = DialogResult.OK; })
                  .Then<PlanCensorAddSpecForm>(s => { Field<ComboBox>(s, "comboBox1").SelectedItem = "结构"; Ui.Click(s, "btnSure"); })
                  .Files(dwg, pdf).Message(DialogResult.OK).Message(DialogResult.OK);
                OpenProject(list, "dataGridViewonlineprjinfo", "dataGridViewonlineprjinfo_CellContentClick", WaitingPrj);
                ui.Wait();
                // Both files were uploaded before the delete, so the message counts 2.
                Assert.Equal("共2张上传成功。", ui.Messages[0]);
            }
            Assert.True(subToolbarShown);
            Assert.True(drawPageEnabled);

            string err = string.Empty;
            // The catalogue tables are read as follows: 0 is the sub-units, 1 is the drawings and
            // 2 is the disciplines.
            DataSet catalog = new PlanCensorService { Url = Url("PLANCENSORURL") }.GetPlanCensorPrjCatalogInfo("", ClientEnv.CorpCode, WaitingPrj, ref err);
            Assert.Equal(2, catalog.Tables[0].Rows.Count);
            DataRow sub = catalog.Tables[0].Select("subprjname = 'A座'")[0];
            DataRow spec = catalog.Tables[2].Rows[0];
            Assert.Equal("结构", spec["specname"]);
            Assert.Equal(sub["subprjguid"], spec["subprjguid"]);
            DataRow drawing = catalog.Tables[1].Rows[0];
            Assert.Equal(1, catalog.Tables[1].Rows.Count);
            Assert.Equal(sub["subprjguid"], drawing["subprjguid"]);
            Assert.Equal(spec["specguid"], drawing["specguid"]);
            // 建施-01_总平面图.dwg splits into pltnum 建施-01, pltname 总平面图 and extension .dwg.
            Assert.Equal("总平面图|建施-01|.dwg", drawing["pltname"] + "|" + drawing["pltnum"] + "|" + drawing["FileExtension"]);
            // The stored file is named by the drawing guid plus extension under the project, and
            // it must match the uploaded bytes.
            Assert.Equal(System.IO.File.ReadAllBytes(dwg), new UploadFileService { Url = Url("PLANFILEURL") }.GetFile(WaitingPrj, drawing["pltguid"] + ".dwg"));
        }

        [Fact]
        public void EditSubUnitWithADisciplineSelected_StoresNoSubUnit()
        {
            string answered = null;
            PlanCensorPrjForm list = new PlanCensorPrjForm();
            using (Form host = Ui.Host(list))
            using (Ui ui = new Ui())
            {
                ui.Then<PlanCensorPrjInfoForm>(info =>
                {
                    PlanCensorAddDraw draw = (PlanCensorAddDraw)info.Controls[0];
                    TreeView tree = Field<TreeView>(draw, "treeViewSubInfo");
                    Field<ToolStripMenuItem>(draw, "btnAddSub").PerformClick();
                    // The last node is the sub-unit just added, because the project may already
                    // hold others.
                    tree.SelectedNode = tree.Nodes[tree.Nodes.Count - 1];
                    Field<ToolStripMenuItem>(draw, "btnAddSpec").PerformClick();
                    // The discipline child is selected, so the edit is asked for while a
                    // discipline rather than a sub-unit is selected.
                    tree.SelectedNode = tree.SelectedNode.Nodes[0];
                    Ui.Click(draw, "btnEditSub");
                    info.DialogResult = DialogResult.Cancel;
                }).Then<PlanCensorAddSubForm>(s => { s.SubName = "C座"; s.DialogResult = DialogResult.OK; })
                  .Then<PlanCensorAddSpecForm>(s => { Field<ComboBox>(s, "comboBox1").SelectedItem = "结构"; Ui.Click(s, "btnSure"); })
                  .Then<Form>(f =>
                  {
                      // The message box, or (the fault) the rename dialog, which is confirmed.
                      PlanCensorAddSubForm rename = f as PlanCensorAddSubForm;
                      // Either form is accepted; for the rename dialog the type name is recorded,
                      // so the assertion below fails showing that name instead of the message
                      // text.
                      if (rename != null)
                          rename.SubName = "C座结构";
                      answered = rename != null ? rename.GetType().Name : (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                      f.DialogResult = DialogResult.OK;
                  });
                OpenProject(list, "dataGridViewonlineprjinfo", "dataGridViewonlineprjinfo_CellContentClick", WaitingPrj);
                ui.Wait();
            }
            Assert.Equal("请选择一个单体。", answered);

            string err = string.Empty;
            DataSet catalog = new PlanCensorService { Url = Url("PLANCENSORURL") }.GetPlanCensorPrjCatalogInfo("", ClientEnv.CorpCode, WaitingPrj, ref err);
            // C座 is stored once, and no renamed sub-unit exists.
            Assert.Single(catalog.Tables[0].Select("subprjname = 'C座'"));
            Assert.Empty(catalog.Tables[0].Select("subprjname = 'C座结构'"));

            // Leaves the waiting project as seeded: the other tests of the class open it too, in an order xunit takes from their names.
            PlanCensorService service = new PlanCensorService { Url = Url("PLANCENSORURL") };
            string subGuid = Convert.ToString(catalog.Tables[0].Select("subprjname = 'C座'")[0]["subprjguid"]);
            // Disciplines are deleted before their sub-unit.
            foreach (DataRow spec in catalog.Tables[2].Select("subprjguid = '" + subGuid + "'"))
                Assert.True(service.DelPlanCensorSpecInfo("", ClientEnv.CorpCode, Convert.ToString(spec["specguid"]), ref err), err);
            Assert.True(service.DelPlanCensorSubPrjInfo("", ClientEnv.CorpCode, subGuid, ref err), err);
        }

        [Fact]
        public void PlanReviewOpinions_ReadAndReplied()
        {
            string prjName = null;
            PlanCensorOptionsForm list = new PlanCensorOptionsForm();
            using (Form host = Ui.Host(list))
            using (Ui ui = new Ui())
            {
                // Reads the project label, types a reply into the first opinion row and saves it;
                // the queued message box answers the save notice.
                ui.Then<PlanCensorIdeaForm>(f =>
                {
                    prjName = Field<Label>(f, "labelprjname").Text;
                    Field<DataGridView>(f, "dgvCensoridea").Rows[0].Cells["ColumnReply"].Value = "已调整总平面，退让满足要求。";
                    Ui.Click(f, "btnreply");
                    f.DialogResult = DialogResult.Cancel;
                }).Message(DialogResult.OK);
                OpenProject(list, "dataGridViewonlineprjinfo", "dataGridViewonlineprjinfo_CellContentClick", ReviewedPrj);
                ui.Wait();
                Assert.Equal("保存回复成功！", ui.Messages[0]);
            }
            Assert.Equal("示例商业综合体方案", prjName);
            string err = string.Empty;
            // The reply is read back from the opinion service, which returns it in the Mark
            // column.
            DataSet ideasNow = new EiClientService { Url = Url("EICLIENTURL") }.GetPrjCensorIdea("", ClientEnv.CorpCode, ReviewedPrj, "", ref err);
            Assert.Equal("已调整总平面，退让满足要求。", ideasNow.Tables[0].Rows[0]["Mark"]);
        }

        [Fact]
        public void QualifiedDrawingsDownloaded_NothingPickedGivesTheCodesMessage()
        {
            string folder = Path.Combine(env.Folder, "qualified");
            Directory.CreateDirectory(folder);
            QualifiedDrawingDownloadForm list = new QualifiedDrawingDownloadForm();
            using (Form host = Ui.Host(list))
            using (Ui ui = new Ui())
            {
                ui.Then<QualifiedDrawingFilterForm>(f =>
                {
                    Field<TextBox>(f, "tbSavePath").Text = folder;
                    // The first click has nothing ticked and gives the first message; after row 0
                    // is ticked, the second click exports one drawing and its progress form is
                    // closed.
                    Ui.Click(f, "btnDownload");
                    Field<DataGridView>(f, "dgvDrawInfo").Rows[0].Cells[0].Value = true;
                    Ui.Click(f, "btnDownload");
                    f.DialogResult = DialogResult.Cancel;
                }).Message(DialogResult.OK).Message(DialogResult.OK).Then<ExportBarForm>(f => f.Close());
                OpenProject(list, "dgvOkprjinfo", "dataGridViewonlineprjinfo_CellContentClick", ReviewedPrj);
                ui.Wait();
                Assert.Equal(new[] { "没有合格图纸可供导出。", "共导出1张，其中1张导出成功，0张导出失败。" }, ui.Messages.ToArray());
            }
            // Seeded drawing file of the reviewed project; the download saves it as number_name
            // plus extension.
            byte[] served = new UploadFileService { Url = Url("PLANFILEURL") }.GetFile(ReviewedPrj, "6b1f0c52-3a1e-4d7b-9c1a-000000000073.pdf");
            Assert.NotEmpty(served);
            Assert.Equal(served, System.IO.File.ReadAllBytes(Path.Combine(folder, "建施-01_总平面图.pdf")));
        }

        [Fact]
        public void ProblemDrawingsOfTheReviewDownloadedFromTheReplyForm()
        {
            const string prjGuid = "6b1f0c52-3a1e-4d7b-9c1a-000000000003";
            string folder = Path.Combine(env.Folder, "wrong");
            Directory.CreateDirectory(folder);
            CensorIdeaReplyForm reply = new CensorIdeaReplyForm(prjGuid);
            using (Form host = Ui.Host(reply))
            using (Ui ui = new Ui())
            {
                // The first form shown holds the folder browser in its owner field; the target
                // path is set there and the form is confirmed.
                ui.Then<Form>(f =>
                {
                    ((FolderBrowserDialog)Ui.Field<object>(f, "owner")).SelectedPath = folder;
                    f.DialogResult = DialogResult.OK;
                }).Message(DialogResult.OK).Then<ExportBarForm>(f => f.Close());
                // The review round 一审 decides which problem drawings are exported.
                Field<ComboBox>(reply, "cbCensorState").Text = "一审";
                Ui.Click(reply, "btnExportWrongPlt");
                ui.Wait();
                Assert.Equal("共导出1张，其中1张导出成功，0张导出失败。", ui.Messages[0]);
            }
            // Problem drawings come from WrongPltDir on the PLTFILEURL service and are saved as
            // building_name_number, unlike the qualified drawings' naming.
            byte[] served = new UploadFileService { Url = Url("PLTFILEURL") }.GetFile("WrongPltDir", "6b1f0c52-3a1e-4d7b-9c1a-000000000051.pdf");
            Assert.NotEmpty(served);
            Assert.Equal(served, System.IO.File.ReadAllBytes(Path.Combine(folder, "办公楼_三层平面图_建施-03.pdf")));
        }
    }
}
