/*
 * Drives the upload tool's real pages through the Ui helper: project search and confirmation,
 * catalogue building, drawing and material upload, submitting, drawing query and .eca packet
 * import. Each test then checks what the pages wrote by reading it back through WebService's
 * report and file services and ToolEnv's helpers. The class fixture ToolEnv supplies the config, a
 * temp folder, test files and seeded catalogues. Static state is shared between tests
 * (Project.Instance, ECAUtility's cached history table, UpToolMainForm.panel), so tests reset what
 * they rely on. An answer must be queued before the click that opens its dialog, because that
 * click does not return until the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace IxvaNix.Tests
{
    /// <summary>
    /// The upload tool through its real pages (as ElecTuShenCilent's project page and the tool's main window
    /// show them) against the stand-in services.
    /// </summary>
    public class UploadToolTests : IClassFixture<ToolEnv>
    {
        /// <summary>
        /// One ToolEnv instance is shared by every test of this class through IClassFixture.
        /// </summary>
        private readonly ToolEnv env;

        public UploadToolTests(ToolEnv env)
        {
            this.env = env;
        }

        /// <summary>
        /// Shorthand for Ui.Field, which reads a non-public field such as a designer-generated
        /// control by walking up the type chain.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return Ui.Field<T>(owner, name);
        }

        [Fact]
        public void SearchAndConfirmProject_WritesHistoryAndOpensCatalog()
        {
            // Config, project singleton, history file and cached history table are all reset so
            // that no earlier test's project or history leaks into this one.
            AppInfo.InitAppConfig(env.Config());
            Project.Instance.Reset();
            File.Delete(AppInfo.strPrjInfoPath);
            // Nulling the private static cache makes the next read of dtblHistoryPrj build the
            // table again instead of returning rows held in memory.
            typeof(ECAUtility).GetField("_dtblHistoryPrj", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            try
            {
                // The Ui is created before the window and disposed after it, so its polling timer
                // runs for the window's whole life.
                using (Ui ui = new Ui())
                using (UpToolMainForm main = new UpToolMainForm(RequiredFunc.FindProject | RequiredFunc.BuildCatalog))
                {
                    // Pump lets the window load its first page; panel is static, so the page is
                    // reached through the type.
                    main.Show();
                    Ui.Pump();
                    // With FindProject requested, the panel's first control is the search page.
                    SearchProject search = (SearchProject)UpToolMainForm.panel.Controls[0];
                    Field<ECATextBox>(search, "txtQueryKeyWord").Text = "江北";
                    // Searching opens PrjList modally; the queued answer presses its OK from
                    // inside that dialog's loop, taking the list's selected project.
                    ui.Then<PrjList>(f => Ui.Click(f, "btnOK"));
                    Ui.Click(search, "btnSearchPrj");
                    // The name field being filled shows that the search took the project chosen in
                    // PrjList.
                    Assert.Equal("江北区示例办公楼", Field<ECATextBox>(search, "txtPrjName").Text);
                    // Entering confirms the project, fills Project.Instance and replaces the
                    // panel's content with the catalogue page, as the asserts below check.
                    Ui.Click(search, "btnEnterPrj");

                    Assert.Equal("1002", Project.Instance.CurrPrjDesc.strPrjID);
                    Assert.Equal("1002", Project.Instance.CurrPrjDesc.strPrjGuid);
                    Assert.Equal("1", Project.Instance.CurrPrjDesc.strCensorPhaseID);
                    Assert.Equal(ECAEnums.ConfirmState.Confirmed, Project.Instance.PrjConfirmState);
                    Assert.IsType<BuildCatalog>(UpToolMainForm.panel.Controls[0]);

                    // The history file brings the project back the next time the search page opens.
                    typeof(ECAUtility).GetField("_dtblHistoryPrj", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                    // Going back to the search page builds a new SearchProject, which reads the
                    // history again now that the cache was cleared.
                    Ui.Click(main, "tsbFindProject");
                    Ui.Pump();
                    SearchProject again = (SearchProject)UpToolMainForm.panel.Controls[0];
                    Assert.Equal("江北区示例办公楼", Field<ECATextBox>(again, "txtPrjName").Text);
                    // Exactly one history item means confirming once wrote one row.
                    Assert.Equal(1, Field<ECAListView>(again, "lvHistroyPrj").Items.Count);
                }
            }
            finally
            {
                // Runs even when an assert fails, so the history file never carries into another
                // test.
                File.Delete(AppInfo.strPrjInfoPath);
            }
        }

        [Fact]
        public void ConfirmHistoryProject_AfterSearchingAnotherProjectOfTheHistory_KeepsBothInHistory()
        {
            AppInfo.InitAppConfig(env.Config());
            Project.Instance.Reset();
            File.Delete(AppInfo.strPrjInfoPath);
            // Kept so the cache can be cleared twice: now, and after the window closes so the file
            // is read back.
            FieldInfo history = typeof(ECAUtility).GetField("_dtblHistoryPrj", BindingFlags.NonPublic | BindingFlags.Static);
            history.SetValue(null, null);
            // Both projects were confirmed before (the history as the search page writes it).
            foreach (string[] prj in new[] { new[] { "1001", "SC2026-0001", "渝中区示例住宅小区" }, new[] { "1002", "SC2026-0002", "江北区示例办公楼" } })
            {
                // Both rows are built on the table's own schema, so their columns match the ones
                // the search page reads.
                DataRow row = ECAUtility.dtblHistoryPrj.NewRow();
                row["PrjID"] = prj[0];
                row["CensorPrjCode"] = prj[1];
                row["PrjName"] = prj[2];
                // Marks 1002 as the last project used; 1001 is not.
                row["isLastPrj"] = prj[0] == "1002" ? 1 : 0;
                row["LastAccessTime"] = DateTime.Now;
                row["CensorPhase"] = "一审";
                ECAUtility.dtblHistoryPrj.Rows.Add(row);
            }
            // AcceptChanges clears the row states before writing; WriteSchema keeps the column
            // types, so the file reads back into the same table shape.
            ECAUtility.dtblHistoryPrj.AcceptChanges();
            ECAUtility.dtblHistoryPrj.WriteXml(AppInfo.strPrjInfoPath, XmlWriteMode.WriteSchema);
            try
            {
                using (Ui ui = new Ui())
                using (UpToolMainForm main = new UpToolMainForm(RequiredFunc.FindProject | RequiredFunc.BuildCatalog))
                {
                    main.Show();
                    Ui.Pump();
                    SearchProject search = (SearchProject)UpToolMainForm.panel.Controls[0];
                    ECAListView list = Field<ECAListView>(search, "lvHistroyPrj");
                    // Both rows came from the file written above, not from memory.
                    Assert.Equal(2, list.Items.Count);
                    // The search finds 1001 again, but the user takes 1002 from the history instead.
                    Field<ECATextBox>(search, "txtQueryKeyWord").Text = "SC2026-0001";
                    ui.Then<PrjList>(f => Ui.Click(f, "btnOK"));
                    Ui.Click(search, "btnSearchPrj");
                    Assert.Equal("渝中区示例住宅小区", Field<ECATextBox>(search, "txtPrjName").Text);
                    // Selecting exactly one history row fills the name field from it, replacing
                    // the search result, as the next assert checks.
                    foreach (ECAListViewItem item in list.Items)
                        item.Selected = item.DataBoundItem["PrjID"].ToString() == "1002";
                    Assert.Equal("江北区示例办公楼", Field<ECATextBox>(search, "txtPrjName").Text);
                    // The button's handler is called directly: under Mono the search's progress window can leave the
                    // window disabled when the search ends before it shows, and a disabled button takes no click.
                    typeof(SearchProject).GetMethod("btnEnterPrj_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(search, new object[] { null, EventArgs.Empty });
                    Assert.Equal("1002", Project.Instance.CurrPrjDesc.strPrjID);
                }
                // Clearing the cache after the window is gone makes dtblHistoryPrj read the file,
                // so the assert checks what was saved on disk.
                history.SetValue(null, null);
                // Sorted because only the set of saved projects matters, not the row order in the
                // file.
                Assert.Equal(new[] { "1001", "1002" }, ECAUtility.dtblHistoryPrj.Rows.Cast<DataRow>().Select(r => r["PrjID"].ToString()).OrderBy(x => x));
            }
            finally
            {
                File.Delete(AppInfo.strPrjInfoPath);
            }
        }

        /// <summary>
        /// Runs as a queued answer from inside the AddSingleSpecForm's own loop; it fills every
        /// field the test later reads back and presses OK.
        /// </summary>
        private static void FillSpec(AddSingleSpecForm f, string name)
        {
            Field<ECATextBox>(f, "txtSpecName").Text = name;
            Field<ECATextBox>(f, "txtSpecManager").Text = "王建国";
            Field<ECATextBox>(f, "txtSpecManagerIDCode").Text = "500103199001011234";
            Field<ECATextBox>(f, "txtSJR").Text = "李红";
            Field<ECATextBox>(f, "txtSJRIDCode").Text = "500103199205052345";
            Ui.Click(f, "btnOK");
        }

        /// <summary>
        /// Setting CurrentCell moves the current row, which the pages use to decide which grid to
        /// reload; ClearSelection then leaves exactly one row selected for code that reads
        /// SelectedRows.
        /// </summary>
        private static void Select(DataGridView grid, int row)
        {
            // The first cell of the row is used, so it must be visible for CurrentCell to accept
            // it.
            grid.CurrentCell = grid.Rows[row].Cells[0];
            grid.ClearSelection();
            grid.Rows[row].Selected = true;
        }

        /// <summary>
        /// The move buttons sit inside the first child control of MoveDgvr and are found by their
        /// text; every button with that text is clicked.
        /// </summary>
        private static void ClickMove(MoveDgvr move, string text)
        {
            foreach (Control c in move.Controls[0].Controls)
                if (c.Text == text) ((Button)c).PerformClick();
        }

        private static IEnumerable<string> SubPrjNames(DataGridView grid)
        {
            // Convert.ToString turns a null or DBNull cell into an empty string, so empty cells
            // still compare.
            return grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["SubPrjName"].Value));
        }

        [Fact]
        public void BuildCatalog_TwoSpecsTwoSubProjectsReordered()
        {
            string prj;
            EcaUpForm eca = env.Open(out prj);
            using (Ui ui = new Ui())
            using (Form host = Ui.Host(eca.GetBuildCatalogForm()))
            {
                BuildCatalog page = (BuildCatalog)host.Controls[0];
                // Each click consumes one queued answer in order, so the first dialog gets the
                // first discipline name and the second gets the second.
                ui.Then<AddSingleSpecForm>(f => FillSpec(f, "建筑"));
                Ui.Click(page, "tsbAddSpec");
                ui.Then<AddSingleSpecForm>(f => FillSpec(f, "结构"));
                Ui.Click(page, "tsbAddSpec");
                // Wait fails the test if any queued answer was never used, meaning a dialog did
                // not open.
                ui.Wait();
                ECADataGridView specs = Field<ECADataGridView>(page, "dgvSpec");
                // The discipline row selected decides which discipline the new sub-projects go
                // under.
                Select(specs, 0);
                foreach (string name in new[] { "1#楼", "2#楼" })
                {
                    // foreach gives each iteration its own name variable, so each queued answer
                    // fills in its own sub-project name even though it runs later.
                    ui.Then<AddSingleSubPrjForm>(f => { Field<ECATextBox>(f, "txtSubPrjName").Text = name; Ui.Click(f, "btnOK"); });
                    Ui.Click(page, "tsbAddSubPrj");
                }
                ui.Wait();
                ECADataGridView subPrjs = Field<ECADataGridView>(page, "dgvSubPrj");
                Assert.Equal(new[] { "1#楼", "2#楼" }, SubPrjNames(subPrjs));
                Select(subPrjs, 1);
                // Row 1 (2#楼) moves up, so the order becomes 2#楼, 1#楼.
                ClickMove(Field<MoveDgvr>(page, "moveSubPrj"), "上移");
                // Saving the sort shows a message box; its text is recorded in ui.Messages.
                ui.Message(DialogResult.OK);
                Ui.Click(page, "tsbSaveSubPrjSort");
                ui.Wait();
                Assert.Equal("保存成功！", ui.Messages[0]);
                // From the last sub-project of 建筑 to 结构, which has fewer, and back.
                Select(specs, 1);
                // The second discipline gets one sub-project, fewer than the first discipline's
                // two.
                ui.Then<AddSingleSubPrjForm>(f => { Field<ECATextBox>(f, "txtSubPrjName").Text = "3#楼"; Ui.Click(f, "btnOK"); });
                Ui.Click(page, "tsbAddSubPrj");
                ui.Wait();
                Select(specs, 0);
                // Row 1 is current while switching to a discipline with only one row; the asserts
                // check that each grid reloads with the right list.
                Select(subPrjs, 1);
                Select(specs, 1);
                Assert.Equal(new[] { "3#楼" }, SubPrjNames(subPrjs));
                Select(specs, 0);
                Assert.Equal(new[] { "2#楼", "1#楼" }, SubPrjNames(subPrjs));
            }
            string err = string.Empty;
            // Tables[0] holds disciplines and Tables[1] sub-projects, linked by SpecRow_Guid to
            // the discipline's row_guid.
            DataSet catalog = WebService.wsReportService.GetPrjSpecCatalog(prj, "1", ToolEnv.DesignCode, ref err);
            Assert.Equal(new[] { "建筑", "结构" }, catalog.Tables[0].Rows.Cast<DataRow>().Select(r => r["SpecName"].ToString()));
            string specGuid = catalog.Tables[0].Rows[0]["row_guid"].ToString();
            // The server order 2#楼, 1#楼 shows that the saved sort reached the service, not only
            // the grid.
            Assert.Equal(new[] { "2#楼", "1#楼" }, catalog.Tables[1].Select("SpecRow_Guid = '" + specGuid + "'").Select(r => r["SubPrjName"].ToString()));
            // The manager typed for the discipline is stored on its sub-project rows.
            Assert.Equal("王建国", catalog.Tables[1].Rows[0]["SpecManager"].ToString());
        }

        [Fact]
        public void AddSubProject_DuplicatePickedName_IsRefusedAgainWhenOkIsPressedAgain()
        {
            // Project 1001 has the sub-projects 1#楼 and 2#楼 to pick from; 1#楼 is already in its discipline 建筑.
            env.SeedCatalog("1001", "建筑", "1#楼");
            // Built directly for project 1001, whose catalogue was seeded just above, instead of
            // going through env.Open.
            EcaUpForm eca = new EcaUpForm(env.Config(), "1001", "一审") { PrjType = ProjectType.RoomProject };
            using (Ui ui = new Ui())
            using (Form host = Ui.Host(eca.GetBuildCatalogForm()))
            {
                BuildCatalog page = (BuildCatalog)host.Controls[0];
                Select(Field<ECADataGridView>(page, "dgvSpec"), 0);
                // The answers are given in the order the dialogs open: the add dialog, the picker
                // it opens, then one message for each OK press. The timer keeps polling while a
                // nested dialog runs, since it ticks on this thread.
                ui.Then<AddSingleSubPrjForm>(f =>
                {
                    // Calling the handler opens SelectDataForm modally; it returns once the second
                    // queued answer has picked a row.
                    typeof(AddSingleSubPrjForm).GetMethod("btnSubPrjName_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
                    // OK is pressed twice and each press is refused with a message, so the dialog
                    // stays open and is closed here.
                    Ui.Click(f, "btnOK");
                    Ui.Click(f, "btnOK");
                    f.Close();
                }).Then<SelectDataForm>(f =>
                {
                    // Row 0 of the picker is the name that already exists in the discipline.
                    DataGridView grid = Field<DataGridView>(f, "grid");
                    grid.ClearSelection();
                    grid.Rows[0].Selected = true;
                    Ui.Click(f, "btnOK");
                }).Message(DialogResult.OK).Message(DialogResult.OK);
                Ui.Click(page, "tsbAddSubPrj");
                ui.Wait();
                // Both presses give the same refusal, so the second press checks the name again
                // instead of saving.
                Assert.Equal(new[] { "当前专业下已经存在名为《1#楼》的单体，请修改后再保存！", "当前专业下已经存在名为《1#楼》的单体，请修改后再保存！" }, ui.Messages);
            }
            string err = string.Empty;
            // Only the seeded sub-project is on the server; neither refused press added a row.
            Assert.Equal(new[] { "1#楼" }, WebService.wsReportService.GetPrjSpecCatalog("1001", "1", ToolEnv.DesignCode, ref err).Tables[1].Rows.Cast<DataRow>().Select(r => r["SubPrjName"].ToString()));
        }

        [Fact]
        public void CopyWithoutSubProjects_DoesNotFail()
        {
            string prj;
            EcaUpForm eca = env.Open(out prj);
            // No Ui is needed because no dialog is expected; the test passes if copying with an
            // empty grid throws nothing.
            using (Form host = Ui.Host(eca.GetBuildCatalogForm()))
            {
                BuildCatalog page = (BuildCatalog)host.Controls[0];
                Assert.Empty(SubPrjNames(Field<ECADataGridView>(page, "dgvSubPrj")));
                Field<ToolStripMenuItem>(page, "tsmiCopy").PerformClick();
            }
        }

        private static void Fill(Form f, string field, string text)
        {
            // Controls[name] searches only direct children and returns null for a missing name, so
            // a wrong field name fails with a NullReferenceException.
            f.Controls["txt" + field].Text = text;
        }

        /// <summary>Adds a folder of that name under the selected node, through the page's add-folder dialog.</summary>
        private static void AddFolder(Ui ui, AddMaterial page, string name)
        {
            // After Wait the page has selected the new folder, which the callers read from
            // tree.SelectedNode.
            ui.Then<AddMaterialCatalogForm>(f => { Fill(f, "catalogName", name); Ui.Click(f, "btnOK"); });
            Ui.Click(page, "tsbAddCatalog");
            ui.Wait();
        }

        /// <summary>Drops the dragged node onto the target node of the page's tree, as a mouse drag ends.</summary>
        private static void Drop(AddMaterial page, RENTEVIATreeView tree, TreeNode dragged, TreeNode target)
        {
            // Node bounds are in tree client coordinates; moving 2 pixels inside the node and
            // converting to screen coordinates gives the form DragEventArgs uses for X and Y.
            System.Drawing.Point at = tree.PointToScreen(new System.Drawing.Point(target.Bounds.X + 2, target.Bounds.Y + 2));
            // The DataObject carries the dragged TreeNode itself, with Move both allowed and
            // chosen.
            DragEventArgs drop = new DragEventArgs(new DataObject(dragged), 0, at.X, at.Y, DragDropEffects.Move, DragDropEffects.Move);
            // The page's DragDrop handler is invoked directly, standing in for the end of a real
            // mouse drag.
            typeof(AddMaterial).GetMethod("treeView1_DragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { tree, drop });
        }

        private static byte[] Stored(string prj, DataRow row)
        {
            // The file server keeps a file under its row's row_guid followed by its extension.
            return WebService.wsFileServer.GetFile(prj, row["row_guid"] + row["FileExtension"].ToString());
        }

        [Fact]
        public void AddDrawing_SingleAndBatch_UploadsFilesAndRows()
        {
            string prj;
            EcaUpForm eca = env.Open(out prj);
            // Seeds the discipline and sub-project node that the drawings are attached to.
            env.SeedCatalog(prj, "建筑", "1#楼");
            string single = env.File("single.pdf", 2000), second = env.File("JS-02_二层平面图.pdf", 3000), third = env.File("JS-03_三层平面图.dwf", 1000);
            using (Ui ui = new Ui())
            using (Form host = Ui.Host(eca.GetAddDrawingForm()))
            {
                AddDrawing page = (AddDrawing)host.Controls[0];
                RENTEVIATreeView tree = Field<RENTEVIATreeView>(page, "treeView1");
                // The sub-project node under the first discipline node is selected before adding.
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                // One drawing entered by hand, with its code and name typed into the dialog.
                ui.Then<AddDrawingForm>(f => { Fill(f, "FileName", "首层平面图"); Fill(f, "FileCode", "JS-01"); Fill(f, "FilePath", single); Ui.Click(f, "btnOK"); });
                Ui.Click(page, "tslAddDrawing");
                ui.Wait();
                // Batch upload first opens a file dialog and then a summary message box, so the
                // two answers are queued in that order.
                ui.Files(second, third).Message(DialogResult.OK);
                Ui.Click(page, "tsbBatchUpload");
                ui.Wait();
                // Two files went through the batch.
                Assert.Contains("成功上传所有文件，共 2 个", ui.Messages[0]);
                // One hand-entered drawing and two batch drawings.
                Assert.Equal(3, Field<ECADataGridView>(page, "dgvDrawing").Rows.Count);
            }
            DataTable drawings = ToolEnv.Drawings(prj);
            // The batch rows take code and name from file names of the form code_name; the
            // expected isDraw is 1 only for the .dwf file. Sorted so row order does not matter.
            Assert.Equal(new[] { "JS-01 首层平面图 .pdf 0", "JS-02 二层平面图 .pdf 0", "JS-03 三层平面图 .dwf 1" },
                drawings.Rows.Cast<DataRow>().Select(r => r["FileCode"] + " " + r["FileName"] + " " + r["FileExtension"] + " " + r["isDraw"]).OrderBy(x => x));
            DataRow first = drawings.Select("FileCode = 'JS-01'")[0];
            // The stored bytes equal the local file, so the upload sent the whole file.
            Assert.Equal(File.ReadAllBytes(single), Stored(prj, first));
            Assert.Equal("1", first["CensorPhaseID"].ToString());
        }

        [Fact]
        public void AddMaterial_FolderFileAndMove()
        {
            string prj;
            EcaUpForm eca = env.Open(out prj);
            string file = env.File("说明.pdf", 5000);
            using (Ui ui = new Ui())
            using (Form host = Ui.Host(eca.GetAddMaterialForm()))
            {
                AddMaterial page = (AddMaterial)host.Controls[0];
                RENTEVIATreeView tree = Field<RENTEVIATreeView>(page, "treeView1");
                // The material tree starts with four root folders.
                Assert.Equal(4, tree.Nodes.Count);
                tree.SelectedNode = tree.Nodes[0];
                AddFolder(ui, page, "设计说明");
                TreeNode folderNode = tree.SelectedNode;
                Assert.Equal("设计说明", folderNode.Text);
                ui.Files(file).Message(DialogResult.OK);
                Ui.Click(page, "tsbAddFile");
                ui.Wait();
                Assert.Contains("成功上传所有文件，共 1 个", ui.Messages[0]);
                // After uploading, the page selects the new file node.
                TreeNode fileNode = tree.SelectedNode;
                Assert.Equal("说明.pdf", fileNode.Text);
                TreeNode target = tree.Nodes[1];
                // The file is moved from the new folder under the first root to the second root.
                Drop(page, tree, fileNode, target);
                // The selected node after the drop is the moved file, now a child of the target.
                Assert.Equal(target, tree.SelectedNode.Parent);
                tree.SelectedNode = folderNode;
                // Renaming reuses the same catalogue dialog with a new name.
                ui.Then<AddMaterialCatalogForm>(f => { Fill(f, "catalogName", "设计说明书"); Ui.Click(f, "btnOK"); });
                Ui.Click(page, "tsbModifyCatalog");
                ui.Wait();
            }
            // The next time the project is opened (its data read anew) the renamed folder and the moved file are listed.
            Project.Instance.Reset();
            using (Form host = Ui.Host(eca.GetAddMaterialForm()))
            {
                RENTEVIATreeView tree = Field<RENTEVIATreeView>(host.Controls[0], "treeView1");
                Assert.Equal("设计说明书", tree.Nodes[0].Nodes[0].Text);
                Assert.Equal("说明.pdf", tree.Nodes[1].Nodes[0].Text);
            }
            string err = string.Empty;
            DataTable material = WebService.wsReportService.GetMaterialInfo(prj, "1", ToolEnv.DesignCode, ref err).Tables[0];
            // The asserts below rely on the root rows being returned in the same order as the
            // tree's root nodes.
            DataRow[] roots = material.Select("prow_guid = '-1'", "");
            DataRow folder = material.Select("catalogName = '设计说明书'")[0];
            DataRow moved = material.Select("catalogName = '说明.pdf'")[0];
            Assert.Equal(roots[0]["row_guid"], folder["prow_guid"]);
            Assert.Equal(roots[1]["row_guid"], moved["prow_guid"]);
            // The expected CatalogType is 1 for a file row.
            Assert.Equal("1", moved["CatalogType"].ToString());
            Assert.Equal("1", moved["CensorPhaseID"].ToString());
            // Material files are stored under row_guid plus .pdf, as the uploaded file was named.
            Assert.Equal(File.ReadAllBytes(file), WebService.wsFileServer.GetFile(prj, moved["row_guid"] + ".pdf"));
        }

        [Fact]
        public void AddMaterial_FolderDroppedOnItselfOrItsSubfolder_StaysWhereItWas()
        {
            string prj;
            EcaUpForm eca = env.Open(out prj);
            using (Ui ui = new Ui())
            using (Form host = Ui.Host(eca.GetAddMaterialForm()))
            {
                AddMaterial page = (AddMaterial)host.Controls[0];
                RENTEVIATreeView tree = Field<RENTEVIATreeView>(page, "treeView1");
                tree.SelectedNode = tree.Nodes[0];
                AddFolder(ui, page, "设计文件");
                TreeNode folderNode = tree.SelectedNode;
                AddFolder(ui, page, "建筑");
                // A child of a collapsed node has empty Bounds, so the folder is expanded before
                // its child is used as a drop target.
                folderNode.Expand();
                // The folder is dropped onto itself and then onto its own child.
                foreach (TreeNode target in new[] { folderNode, folderNode.Nodes[0] })
                {
                    Drop(page, tree, folderNode, target);
                    // After each drop the first root still has only the folder as its child, so
                    // neither drop moved it.
                    Assert.Equal(new[] { "设计文件" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                }
            }
            string err = string.Empty;
            DataTable material = WebService.wsReportService.GetMaterialInfo(prj, "1", ToolEnv.DesignCode, ref err).Tables[0];
            // On the server the folder's parent is still the first root.
            Assert.Equal(material.Select("prow_guid = '-1'", "")[0]["row_guid"], material.Select("catalogName = '设计文件'")[0]["prow_guid"]);
        }

        [Fact]
        public void AddMaterial_FileOverSizeLimit_IsRefused()
        {
            // A new project is used, so no earlier data is in its material tree.
            string prj = Guid.NewGuid().ToString();
            Dictionary<string, string> config = env.Config();
            // The limit is set to 1, and the refusal message gives it in MB.
            config["MaterialFileMaxSize"] = "1";
            EcaUpForm eca = new EcaUpForm(config, prj, "一审");
            // 1100 × 1024 = 1,126,400 bytes, just over 1 MB (1,048,576 bytes).
            string big = env.File("big.pdf", 1100 * 1024);
            using (Ui ui = new Ui())
            using (Form host = Ui.Host(eca.GetAddMaterialForm()))
            {
                AddMaterial page = (AddMaterial)host.Controls[0];
                RENTEVIATreeView tree = Field<RENTEVIATreeView>(page, "treeView1");
                tree.SelectedNode = tree.Nodes[0];
                ui.Files(big).Message(DialogResult.OK);
                Ui.Click(page, "tsbAddFile");
                ui.Wait();
                Assert.Contains("big.pdf（上传文件大小不得超过1MB！）", ui.Messages[0]);
                // The refused file adds no node under the root.
                Assert.Equal(0, tree.Nodes[0].Nodes.Count);
            }
            string err = string.Empty;
            // The refused file has no row on the server.
            Assert.Empty(WebService.wsReportService.GetMaterialInfo(prj, "1", ToolEnv.DesignCode, ref err).Tables[0].Select("catalogName = 'big.pdf'"));
        }

        [Fact]
        public void AddMaterial_DeleteFolderWithTwoFiles_RemovesBothFiles()
        {
            string prj;
            EcaUpForm eca = env.Open(out prj);
            string first = env.File("目录.pdf", 3000), second = env.File("计算书.pdf", 4000);
            using (Ui ui = new Ui())
            using (Form host = Ui.Host(eca.GetAddMaterialForm()))
            {
                AddMaterial page = (AddMaterial)host.Controls[0];
                RENTEVIATreeView tree = Field<RENTEVIATreeView>(page, "treeView1");
                tree.SelectedNode = tree.Nodes[0];
                AddFolder(ui, page, "设计文件");
                TreeNode folderNode = tree.SelectedNode;
                ui.Files(first, second).Message(DialogResult.OK);
                Ui.Click(page, "tsbAddFile");
                ui.Wait();
                // Both files are added under the folder selected after AddFolder.
                Assert.Equal(2, folderNode.Nodes.Count);
                tree.SelectedNode = folderNode;
                // Deleting asks for confirmation; Yes lets it go ahead.
                ui.Message(DialogResult.Yes);
                Ui.Click(page, "tsbDelete");
                ui.Wait();
                Assert.Equal(0, tree.Nodes[0].Nodes.Count);
            }
            string err = string.Empty;
            DataTable material = WebService.wsReportService.GetMaterialInfo(prj, "1", ToolEnv.DesignCode, ref err).Tables[0];
            // No row other than a root remains, so the folder and both its files are gone from the
            // server.
            Assert.Empty(material.Select("prow_guid <> '-1'").Select(r => r["catalogName"].ToString()));
        }

        /// <summary>A drawing of the first review and a material file, put into the project through the report service.</summary>
        private static void SeedDrawingAndMaterial(string prj, string subPrjGuid)
        {
            string err = string.Empty;
            DataTable drawing = new DataTable("Table");
            // Columns are strings in the order the rows below fill them positionally.
            foreach (string c in new[] { "row_guid", "SubPrjRow_Guid", "SortNum", "CensorPhaseID", "DesignCode", "isSubmit", "FileCode", "FileName", "FileExtension", "isDraw", "SpecManager", "SJR" }) drawing.Columns.Add(c);
            drawing.Rows.Add(Guid.NewGuid().ToString(), subPrjGuid, "1", "1", ToolEnv.DesignCode, "0", "JS-01", "首层平面图", ".pdf", "0", "王建国", "李红");
            WebService.wsReportService.OperDrawingInfo(prj, "1", ToolEnv.DesignCode, drawing, ref err);
            // The material table is read first so the new row can take its schema and the first
            // root's row_guid as parent.
            DataTable root = WebService.wsReportService.GetMaterialInfo(prj, "1", ToolEnv.DesignCode, ref err).Tables[0];
            DataTable material = root.Clone();
            // Values are positional in the cloned schema's column order; the second value links
            // the file to the first root.
            material.Rows.Add(Guid.NewGuid().ToString(), root.Rows[0]["row_guid"], "申请表.pdf", "0", "1", "施工图审查申请材料\\申请表.pdf", "1", "0", "1");
            WebService.wsReportService.OperOtherDataInfo(prj, "1", ToolEnv.DesignCode, material, ref err);
            // err is passed by ref to all three calls but checked only here.
            Assert.Equal(string.Empty, err);
        }

        [Fact]
        public void SubmitForReviewAndDrawingQuery_InTheToolWindow()
        {
            string prj;
            EcaUpForm eca = env.Open(out prj);
            // SeedCatalog returns the sub-project's guid, which the seeded drawing row is linked
            // to.
            SeedDrawingAndMaterial(prj, env.SeedCatalog(prj, "建筑", "1#楼"));
            eca.GetBuildCatalogForm().Dispose();
            using (Ui ui = new Ui())
            using (UpToolMainForm main = new UpToolMainForm(RequiredFunc.UploadData | RequiredFunc.DrawingList))
            {
                main.Show();
                Ui.Pump();
                // With UploadData requested first, the panel shows the upload page.
                UploadData page = (UploadData)UpToolMainForm.panel.Controls[0];
                ECAListView drawings = Field<ECAListView>(page, "listView1");
                // The seeded drawing starts as not submitted.
                Assert.Equal("0", drawings.Items[0].SubItems["isSubmit"].Text);
                Assert.Equal(1, Field<ECAListView>(page, "listView2").Items.Count);
                // The submit button marks the listed drawing and material as submitted.
                Ui.Click(page, "button1");
                Assert.Equal("已提交", drawings.Items[0].SubItems["isSubmit"].Text);
                // The summary label counts one submitted and none left.
                Assert.Contains("已提交：1，未提交：0", Field<Label>(page, "label2").Text);

                Ui.Click(main, "tsbDrawingList");
                DrawingList list = (DrawingList)UpToolMainForm.panel.Controls[0];
                // Controls["dgvDrawing"] finds only a direct child, while the query controls below
                // are searched for recursively.
                DataGridView grid = (DataGridView)list.Controls["dgvDrawing"];
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("首层平面图", grid.Rows[0].Cells["FileName"].Value);
                list.Controls.Find("txtKeyWord", true)[0].Text = "JS-02";
                ((Button)list.Controls.Find("btnQuery", true)[0]).PerformClick();
                // No drawing has the code JS-02, so the query leaves the grid empty.
                Assert.Equal(0, grid.Rows.Count);
            }
            string err = string.Empty;
            // The submit also reached the server for the drawing, the material file and the
            // project state.
            Assert.Equal("1", ToolEnv.Drawings(prj).Rows[0]["isSubmit"].ToString());
            Assert.Equal("1", WebService.wsReportService.GetMaterialInfo(prj, "1", ToolEnv.DesignCode, ref err).Tables[0].Select("catalogName = '申请表.pdf'")[0]["isSubmit"].ToString());
            Assert.Equal("1", WebService.wsReportService.GetPrjState(prj, "1", ToolEnv.DesignCode, out err).Tables[0].Rows[0]["PrjState"].ToString());
        }

        /// <summary>
        /// Writes an .eca packet in the format ECAUtility reads (plotInfo.db and the drawing files, zipped, DES with
        /// the key of this test's config) for the given design unit. A drawing is discipline, sub-project, name and code,
        /// then optionally the manager's and designer's ID codes and the designer's name.
        /// </summary>
        private string Packet(string designCode, params string[][] drawings)
        {
            // A unique folder under the fixture's folder keeps packets of separate calls apart.
            string dir = Path.Combine(env.Folder, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "files"));
            // Pooling=false lets the database file close when the connection is disposed, so it
            // can be zipped right after.
            using (System.Data.SQLite.SQLiteConnection db = new System.Data.SQLite.SQLiteConnection("Data Source=" + Path.Combine(dir, "plotInfo.db") + ";Pooling=false"))
            {
                db.Open();
                // One command runs three statements: both tables are created and the design unit
                // row is inserted.
                System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand("CREATE TABLE PacketInfo (DesignCode TEXT); CREATE TABLE PlotInfo (SpecName TEXT, SubPrjName TEXT, SpecManager TEXT, SpecManagerIDCode TEXT, SJR TEXT, SJRIDCode TEXT, FileName TEXT, FileCode TEXT, FileExtension TEXT, fileDirectory TEXT, row_guid TEXT); INSERT INTO PacketInfo VALUES (@d)", db);
                cmd.Parameters.AddWithValue("@d", designCode);
                cmd.ExecuteNonQuery();
                foreach (string[] d in drawings)
                {
                    string guid = Guid.NewGuid().ToString();
                    // Each drawing file holds its own name as text, so a test can read it back
                    // from the file server and compare.
                    File.WriteAllText(Path.Combine(dir, "files", guid + ".pdf"), d[2]);
                    // Every drawing gets .pdf and the files folder; the manager's name is fixed.
                    cmd = new System.Data.SQLite.SQLiteCommand("INSERT INTO PlotInfo VALUES (@a, @b, '王建国', @m, @n, @s, @c, @e, '.pdf', 'files', @g)", db);
                    // An array of four items takes the default ID codes, six give both codes, and
                    // seven also give the designer's name.
                    cmd.Parameters.AddWithValue("@m", d.Length > 4 ? d[4] : "500103199001011234");
                    cmd.Parameters.AddWithValue("@s", d.Length > 4 ? d[5] : "500103199205052345");
                    cmd.Parameters.AddWithValue("@n", d.Length > 6 ? d[6] : "李红");
                    cmd.Parameters.AddWithValue("@a", d[0]);
                    cmd.Parameters.AddWithValue("@b", d[1]);
                    cmd.Parameters.AddWithValue("@c", d[2]);
                    cmd.Parameters.AddWithValue("@e", d[3]);
                    cmd.Parameters.AddWithValue("@g", guid);
                    cmd.ExecuteNonQuery();
                }
            }
            // The folder is zipped and the zip is encrypted into the .eca file next to it.
            string zip = dir + ".zip", eca = dir + ".eca";
            System.IO.Compression.ZipFile.CreateFromDirectory(dir, zip);
            // DES needs an 8-byte key; the same bytes serve as key and IV and must match the key
            // in this test's config.
            byte[] key = System.Text.Encoding.ASCII.GetBytes("TestKey8");
            // The usings end in reverse order, so the CryptoStream writes its final block before
            // the output file closes.
            using (System.Security.Cryptography.DES des = System.Security.Cryptography.DES.Create())
            using (FileStream output = File.Create(eca))
            using (System.Security.Cryptography.CryptoStream encrypted = new System.Security.Cryptography.CryptoStream(output, des.CreateEncryptor(key, key), System.Security.Cryptography.CryptoStreamMode.Write))
            using (FileStream input = File.OpenRead(zip))
                input.CopyTo(encrypted);
            return eca;
        }

        /// <summary>Imports the packet through the catalogue page's import window (select, read, import); returns the message shown.</summary>
        private static string Import(EcaUpForm eca, string packet)
        {
            // Answers in order: the import window, the file dialog its packet button opens, then
            // the message the import shows.
            using (Ui ui = new Ui())
            using (Form host = Ui.Host(eca.GetBuildCatalogForm()))
            {
                ui.Then<ImportForm>(f =>
                {
                    // Select, read and import are clicked inside the import window's loop; Close
                    // ends the window so the toolbar click returns.
                    Ui.Click(f, "btnSelectPacket");
                    Ui.Click(f, "btnReadData");
                    Ui.Click(f, "btnImport");
                    f.Close();
                }).Files(packet).Message(DialogResult.OK);
                // toolStripButton1 on the catalogue page opens the import window.
                Ui.Click(host.Controls[0], "toolStripButton1");
                ui.Wait();
                return ui.Messages[0];
            }
        }

        [Fact]
        public void ImportEcaPacket_CreatesCatalogAndUploadsDrawings()
        {
            string prj;
            EcaUpForm eca = env.Open(out prj);
            string packet = Packet(ToolEnv.DesignCode, new[] { "建筑", "1#楼", "首层平面图", "JS-01" }, new[] { "结构", "1#楼", "基础平面图", "JG-01" });
            Assert.Contains("数据包导入完成！成功处理文件：2 个", Import(eca, packet));
            string err = string.Empty;
            DataSet catalog = WebService.wsReportService.GetPrjSpecCatalog(prj, "1", ToolEnv.DesignCode, ref err);
            Assert.Equal(new[] { "建筑", "结构" }, catalog.Tables[0].Rows.Cast<DataRow>().Select(r => r["SpecName"].ToString()).OrderBy(x => x));
            // The same sub-project name appears once under each of the two disciplines.
            Assert.Equal(2, catalog.Tables[1].Select("SubPrjName = '1#楼'").Length);
            DataTable drawings = ToolEnv.Drawings(prj);
            Assert.Equal(2, drawings.Rows.Count);
            DataRow first = drawings.Select("FileCode = 'JS-01'")[0];
            // The stored file holds the drawing's name, as Packet wrote it.
            Assert.Equal("首层平面图", System.Text.Encoding.UTF8.GetString(Stored(prj, first)));
            // The packet's default designer ID code is kept on the drawing row.
            Assert.Equal("500103199205052345", first["SJRIDCode"].ToString());
        }

        [Fact]
        public void ImportEcaPacket_WithoutIDCodes_TakesThemFromTheUnitsPeople()
        {
            string prj;
            EcaUpForm eca = env.Open(out prj);
            // Empty ID codes in the packet for both drawings.
            string packet = Packet(ToolEnv.DesignCode, new[] { "建筑", "1#楼", "首层平面图", "JS-01", "", "" }, new[] { "结构", "1#楼", "基础平面图", "JG-01", "", "" });
            Assert.Contains("数据包导入完成！成功处理文件：2 个", Import(eca, packet));
            // Both rows get ID codes even though the packet gave empty ones, so they come from
            // somewhere other than the packet.
            Assert.Equal(new[] { "500103199001011234 500103199205052345", "500103199001011234 500103199205052345" },
                ToolEnv.Drawings(prj).Rows.Cast<DataRow>().Select(r => r["SpecManagerIDCode"] + " " + r["SJRIDCode"]));
        }

        [Fact]
        public void ImportEcaPacket_ReadAgainWithAnotherPacket_TakesTheNewPacketsPeople()
        {
            string prj;
            EcaUpForm eca = env.Open(out prj);
            string first = Packet(ToolEnv.DesignCode, new[] { "建筑", "1#楼", "首层平面图", "JS-01", "", "" });
            string second = Packet(ToolEnv.DesignCode, new[] { "结构", "1#楼", "基础平面图", "JG-01", "", "", "陈伟" });
            using (Ui ui = new Ui())
            using (Form host = Ui.Host(eca.GetBuildCatalogForm()))
            {
                // Two select and read rounds in one window, each using the next queued Files
                // answer, before a single import.
                ui.Then<ImportForm>(f =>
                {
                    // Mono's file dialog otherwise opens in its last folder, which an earlier run may have removed, and then takes no file.
                    Field<OpenFileDialog>(f, "openFileDialog1").InitialDirectory = env.Folder;
                    Ui.Click(f, "btnSelectPacket");
                    Ui.Click(f, "btnReadData");
                    Ui.Click(f, "btnSelectPacket");
                    Ui.Click(f, "btnReadData");
                    Ui.Click(f, "btnImport");
                    f.Close();
                }).Files(first).Files(second).Message(DialogResult.OK);
                Ui.Click(host.Controls[0], "toolStripButton1");
                ui.Wait();
            }
            // Only the second packet's drawing is imported, so reading again replaces the first
            // read's data; its ID code is none of the packet defaults.
            Assert.Equal(new[] { "JG-01 500103198807073456" }, ToolEnv.Drawings(prj).Rows.Cast<DataRow>().Select(r => r["FileCode"] + " " + r["SJRIDCode"]));
        }

        [Fact]
        public void ImportEcaPacket_AfterAFailedRead_ImportsNothing()
        {
            string prj;
            EcaUpForm eca = env.Open(out prj);
            string first = Packet(ToolEnv.DesignCode, new[] { "建筑", "1#楼", "首层平面图", "JS-01" });
            string second = Packet(ToolEnv.DesignCode, new[] { "结构", "1#楼", "基础平面图", "JG-01" });
            using (Ui ui = new Ui())
            using (Form host = Ui.Host(eca.GetBuildCatalogForm()))
            {
                ui.Then<ImportForm>(f =>
                {
                    // See the same line in the previous test: the file dialog must start in a
                    // folder that exists.
                    Field<OpenFileDialog>(f, "openFileDialog1").InitialDirectory = env.Folder;
                    Ui.Click(f, "btnSelectPacket");
                    // The second packet is gone (its medium taken out) before the data is read.
                    File.Delete(second);
                    Ui.Click(f, "btnReadData");
                    Ui.Click(f, "btnImport");
                    f.Close();
                }).Files(first, second).Message(DialogResult.OK).Message(DialogResult.OK);
                // Wait is not called because the second message answer is meant to stay unused;
                // the click still returns only after the window closes.
                Ui.Click(host.Controls[0], "toolStripButton1");
                // Only the read's error is shown; the second answer is for an import's message, which must not come.
                Assert.Equal(1, ui.Messages.Count);
                Assert.StartsWith("出错！原因：", ui.Messages[0]);
            }
            // The failed read leaves nothing to import.
            Assert.Equal(0, ToolEnv.Drawings(prj).Rows.Count);
        }

        [Fact]
        public void ImportEcaPacket_OfAnotherDesignUnit_IsRefused()
        {
            string prj;
            EcaUpForm eca = env.Open(out prj);
            // The design unit code differs from ToolEnv.DesignCode.
            string packet = Packet("91370100MA3C00002X", new[] { "建筑", "1#楼", "首层平面图", "JS-01" });
            using (Ui ui = new Ui())
            using (Form host = Ui.Host(eca.GetBuildCatalogForm()))
            {
                ui.Then<ImportForm>(f =>
                {
                    Ui.Click(f, "btnSelectPacket");
                    // The packet is refused at selection, so the list stays empty.
                    Assert.Equal(0, Field<ListBox>(f, "listBox1").Items.Count);
                    f.Close();
                }).Files(packet).Message(DialogResult.OK);
                Ui.Click(host.Controls[0], "toolStripButton1");
                ui.Wait();
                Assert.Contains("原因：非当前勘察设计单位数据包。", ui.Messages[0]);
            }
            Assert.Equal(0, ToolEnv.Drawings(prj).Rows.Count);
        }

        [Fact]
        public void BatchUpload_FileNameWithoutCode_IsCountedAsFailed()
        {
            string prj;
            EcaUpForm eca = env.Open(out prj);
            env.SeedCatalog(prj, "建筑", "1#楼");
            // The second file name has no code_name form.
            string good = env.File("JS-05_五层平面图.pdf", 800), bad = env.File("无图号.pdf", 900);
            using (Ui ui = new Ui())
            using (Form host = Ui.Host(eca.GetAddDrawingForm()))
            {
                AddDrawing page = (AddDrawing)host.Controls[0];
                RENTEVIATreeView tree = Field<RENTEVIATreeView>(page, "treeView1");
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                ui.Files(good, bad).Message(DialogResult.OK);
                Ui.Click(page, "tsbBatchUpload");
                ui.Wait();
                // One file succeeds, and the same message names the one that failed with the
                // reason.
                Assert.StartsWith("成功上传 1 个文件", ui.Messages[0]);
                Assert.Contains("无图号(文件名应为“图号_图名”)", ui.Messages[0]);
            }
            // Only the well-named file's drawing is on the server.
            Assert.Equal(new[] { "JS-05" }, ToolEnv.Drawings(prj).Rows.Cast<DataRow>().Select(r => r["FileCode"].ToString()));
        }

        [Fact]
        public void DeleteSpec_RemovesItsSubProjectsAndDrawings()
        {
            string prj;
            EcaUpForm eca = env.Open(out prj);
            SeedDrawingAndMaterial(prj, env.SeedCatalog(prj, "建筑", "1#楼"));
            using (Ui ui = new Ui())
            using (Form host = Ui.Host(eca.GetBuildCatalogForm()))
            {
                BuildCatalog page = (BuildCatalog)host.Controls[0];
                Select(Field<ECADataGridView>(page, "dgvSpec"), 0);
                // Deleting a discipline asks first, giving the counts of its sub-projects and
                // drawings.
                ui.Message(DialogResult.Yes);
                Ui.Click(page, "tsbDeleteSpec");
                ui.Wait();
                // The seeded discipline has one sub-project and one drawing.
                Assert.Equal("当前选定专业已经添加了1个单体信息，共计1张图纸，您确定要删除吗？", ui.Messages[0]);
            }
            string err = string.Empty;
            DataSet catalog = WebService.wsReportService.GetPrjSpecCatalog(prj, "1", ToolEnv.DesignCode, ref err);
            // The discipline, its sub-project and its drawing are all removed from the server.
            Assert.Equal(0, catalog.Tables[0].Rows.Count);
            Assert.Equal(0, catalog.Tables[1].Rows.Count);
            Assert.Equal(0, ToolEnv.Drawings(prj).Rows.Count);
        }

        [Fact]
        public void ToolWindow_PagesNeedAConfirmedProject()
        {
            string prj;
            EcaUpForm eca = env.Open(out prj);
            eca.GetBuildCatalogForm().Dispose();
            // Marks the project as needing confirmation before the window opens.
            Project.Instance.PrjConfirmState = ECAEnums.ConfirmState.NeedConfirm;
            using (Ui ui = new Ui())
            using (UpToolMainForm main = new UpToolMainForm(RequiredFunc.FindProject | RequiredFunc.AddDrawing))
            {
                main.Show();
                ui.Message(DialogResult.OK);
                // Any page other than search is refused with a message, and the window goes back
                // to the search page.
                Ui.Click(main, "tsbAddDrawing");
                ui.Wait();
                Assert.Equal("当前项目信息已修改，请您确认项目！", ui.Messages[0]);
                Assert.IsType<SearchProject>(UpToolMainForm.panel.Controls[0]);
            }
        }

        [Fact]
        public void SurveyProject_GetsOneFixedDiscipline()
        {
            string prj = Guid.NewGuid().ToString();
            // A new survey-type project with an empty catalogue.
            EcaUpForm eca = new EcaUpForm(env.Config(), prj, "一审") { PrjType = ProjectType.SurveyProject };
            // Opening the catalogue page twice must not add the fixed discipline twice.
            for (int i = 0; i < 2; i++)
            {
                using (Form host = Ui.Host(eca.GetBuildCatalogForm()))
                {
                    // Adding disciplines is hidden for this project type.
                    Assert.False(Field<ToolStripButton>(host.Controls[0], "tsbAddSpec").Visible);
                }
            }
            string err = string.Empty;
            // Exactly one discipline exists on the server after both openings.
            Assert.Equal(new[] { "岩土" }, WebService.wsReportService.GetPrjSpecCatalog(prj, "1", ToolEnv.DesignCode, ref err).Tables[0].Rows.Cast<DataRow>().Select(r => r["SpecName"].ToString()));
        }
    }
}
