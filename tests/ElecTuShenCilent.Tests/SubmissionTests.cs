/*
 * Exercises project submission through the project window opened from the design and survey units'
 * lists. The tests cover the person's confirmation, the company's save and report, the survey
 * unit's differences, base info for two engineering types, a refused save, added single buildings,
 * a pasted floor count, an outside review organisation and the progress list. OpenProject runs a
 * test's actions inside the window opened from NewPrj's row, while ShowProject builds the window
 * directly. Page returns the form hosted in the window's panel, which Catalog and several tests
 * drive. Results are checked through collected messages and Service reads.
 */
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using UploadOperationLogic;
using Xunit;

namespace ElecTuShenCilent.Tests
{
    /// <summary>设计/勘察单位项目送审 → CensorPrjInfoForm: confirm and report, base info per type, single buildings; 项目进度查询.</summary>
    public class SubmissionTests : FormTest
    {
        /// <summary>The seeded 济南 company (key login), survey unit of NewPrj.</summary>
        private const string JinanCorp = "91370100MA3C00002X";

        public SubmissionTests(Services services) : base(services)
        {
        }

        /// <summary>Opens the not yet submitted project from the unit's list (the design unit's by default) and lets drive work in the project window.</summary>
        private DataGridView OpenProject(System.Action<Form> drive, string listForm = "ElecTuShenCilent.DesignPrjInfoForm")
        {
            Form list = Open(listForm);
            DataGridView grid = Dialogs.Get<DataGridView>(list, "dgvPrjInfo");
            // A negative row means NewPrj is not in this unit's list; the assertion reports the
            // messages collected so far.
            int row = Dialogs.RowOf(grid, "prjguid", NewPrj);
            Assert.True(row >= 0, string.Join("|", dialogs.Messages));
            // Queued before the click, because the click opens the project window that drive works
            // in.
            dialogs.Then(drive);
            Dialogs.ClickCell(grid, row, grid.Columns["Columnopterate"].Index);
            // The grid is returned so callers can inspect the project's row after the window has
            // closed.
            return grid;
        }

        private static Form Page(Form censorPrjInfo)
        {
            // Whichever page a button selects is hosted as the first control of panelPrjInfo,
            // shown as a form.
            return (Form)Dialogs.Get<Panel>(censorPrjInfo, "panelPrjInfo").Controls[0];
        }

        /// <summary>Shows the project's catalogue page (目录编制): its disciplines, and whether it offers adding one.</summary>
        private static string Catalog(Form censorPrjInfo, out bool canAddSpec)
        {
            // Clicking the catalogue button first makes the catalogue the page Page returns.
            Dialogs.Click(censorPrjInfo, "btnprjmulu");
            Form page = Page(censorPrjInfo);
            // tsbAddSpec is a non-public instance field, so it is read by reflection; its Visible
            // flag tells whether adding a discipline is offered.
            canAddSpec = ((ToolStripItem)page.GetType().GetField("tsbAddSpec", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page)).Visible;
            // Joins the SpecName of each bound row with commas; a project with one discipline, 岩土,
            // yields just "岩土".
            return string.Join(",", Dialogs.Get<DataGridView>(page, "dgvSpec").Rows.Cast<DataGridViewRow>().Select(r => ((DataRowView)r.DataBoundItem).Row["SpecName"]));
        }

        /// <summary>Shows a project's window, editable, with the base-info page of the engineering type.</summary>
        private CensorPrjInfoForm ShowProject(string prjGuid, baseForm.EngineeringType type)
        {
            // Started before the window exists, since the window is shown here rather than through
            // a list click.
            dialogs.Start();
            // Built for the 一审 round with UserTypeStatus.New, which makes it editable, and with
            // the engineering type that selects the base-info page.
            CensorPrjInfoForm prj = new CensorPrjInfoForm(prjGuid, "0", "一审", baseForm.UserTypeStatus.New, false, type);
            prj.Show();
            // Lets the window's load handling run before the test touches its controls.
            Application.DoEvents();
            return prj;
        }

        [Fact]
        public void ThePersonConfirmsThenTheCompanySavesAndReportsTheProject()
        {
            // The person confirms first; the company's report afterwards works on the confirmed
            // project.
            LoginAsPerson("500103199001011234", "test1234", "500000", "500100");
            OpenProject(prj =>
            {
                Dialogs.Click(prj, "btnConfirm");
                prj.Close();
            });
            Assert.True(dialogs.Saw("确认成功"), string.Join("|", dialogs.Messages));

            Login(ChongqingCorp, "500000", "500100");
            bool canAddSpec = false;
            DataGridView grid = OpenProject(prj =>
            {
                Dialogs.Click(prj, "btnSave");
                Assert.True(dialogs.Saw("保存成功"), string.Join("|", dialogs.Messages));
                Catalog(prj, out canAddSpec);
                Dialogs.Click(prj, "btnupload");
            });
            Assert.True(dialogs.Saw("上报成功"), string.Join("|", dialogs.Messages));
            // After the report the project's row in the list shows IsUploaded as 是.
            Assert.Equal("是", ((DataRowView)grid.Rows[Dialogs.RowOf(grid, "prjguid", NewPrj)].DataBoundItem).Row["IsUploaded"]);
            Assert.True(canAddSpec);

            // The survey unit reports it as a survey: no single-building page, the one fixed discipline 岩土, upload type "1".
            Login(JinanCorp, "370000", "370100", "2015000001");
            bool subPrjShown = true;
            string specs = null;
            int places = 0;
            OpenProject(prj =>
            {
                // Survey projects must hide the single-building button, so this starts true and
                // must come back false.
                subPrjShown = Dialogs.Get<Button>(prj, "btnsubprjinfo").Visible;
                // Counts distinct locations of the three buttons; 3 means each stands in its own
                // place, with none placed over another.
                places = new[] { "btnaddcailiao", "btnECDesignInfo", "btnProtection" }.Select(b => Dialogs.Get<Button>(prj, b).Location).Distinct().Count();
                Dialogs.Click(prj, "btnSave");
                specs = Catalog(prj, out canAddSpec);
                Dialogs.Click(prj, "btnupload");
            }, "ElecTuShenCilent.SurveyPrjInfoForm");
            // Two reports in total across the test: the design unit's and the survey unit's.
            Assert.Equal(2, dialogs.Messages.Count(m => m.StartsWith("上报成功")));
            Assert.False(subPrjShown);
            Assert.Equal(3, places);
            Assert.Equal("岩土", specs);
            Assert.False(canAddSpec);
            string msg = "";
            // The service's state row records the survey report with ProjectType "1".
            Assert.Equal("1", Service.GetCensorPrjState("", JinanCorp, NewPrj, ref msg).Rows[0]["ProjectType"]);
        }

        [Fact]
        public void BaseInfoIsSavedForTwoEngineeringTypes()
        {
            Login(ChongqingCorp, "500000", "500100");
            // Both types save base info for the same project, and the loop reads each result back
            // before the next type overwrites it.
            foreach (baseForm.EngineeringType type in new[] { baseForm.EngineeringType.AE, baseForm.EngineeringType.FOE })
            {
                CensorPrjInfoForm prj = ShowProject(NewPrj, type);
                Form page = Page(prj);
                Dialogs.Get<TextBox>(page, "tbBargainNum").Text = "HT-" + type;
                // Left blank on purpose; the saved AreaOthers is expected to be "0".
                Dialogs.Get<TextBox>(page, "tbAreaOthers").Text = "";
                // Answers the person picker that the manager button opens by selecting the row
                // with the given ID card and pressing OK.
                dialogs.Then(select =>
                {
                    DataGridView people = Dialogs.Get<DataGridView>(select, "dgvUser");
                    Dialogs.Select(people, Dialogs.RowOf(people, "IDCard", "500103199001011234"));
                    Dialogs.Click(select, "btnOk");
                });
                Dialogs.Click(page, "btnselectprjmanager");
                Dialogs.Click(prj, "btnSave");
                Assert.True(dialogs.Saw("保存成功"), string.Join("|", dialogs.Messages));
                string msg = "";
                DataRow saved = Service.GetCensorPrjBaseInfo("", NewPrj, ChongqingCorp, ref msg).Rows[0];
                Assert.Equal("HT-" + type, saved["BargainNum"]);
                // Equals is used so the failure message can show the saved value next to the
                // collected messages.
                Assert.True("陈晓".Equals(saved["DesignCorpLinkMan"]), saved["DesignCorpLinkMan"] + " " + string.Join("|", dialogs.Messages));
                Assert.Equal("0", saved["AreaOthers"]);
                prj.Close();
            }
        }

        [Fact]
        public void SaveAndQuitThatTheServiceRefuses_KeepsTheProjectWindowOpen()
        {
            Login(ChongqingCorp, "500000", "500100");
            // The review centre accepted the project after its window was opened: the service refuses the save.
            CensorPrjInfoForm prj = ShowProject(ReviewedPrj, baseForm.EngineeringType.AE);
            Dialogs.Click(prj, "btnsaveandquit");
            Assert.True(dialogs.Saw("项目已受理，不能修改！"), string.Join("|", dialogs.Messages));
            // The refused save must not close the window, so the user's edits stay on screen.
            Assert.False(prj.IsDisposed);
            prj.Close();
        }

        [Fact]
        public void TwoSingleBuildingsAreAddedOneAfterTheOther()
        {
            Login(ChongqingCorp, "500000", "500100");
            DataGridView grid = null;
            OpenProject(prj =>
            {
                Dialogs.Click(prj, "btnsubprjinfo");
                Form subPrjs = Page(prj);
                // The first handler fills the first building and saves with edit-next; the second
                // handler gets the blank form that follows.
                dialogs.Then(first =>
                {
                    Dialogs.Get<TextBox>(first, "tbSubPrjName").Text = "2号楼";
                    UtilityLibrary.Combos.TreeCombo baseType = Dialogs.Get<UtilityLibrary.Combos.TreeCombo>(first, "cmbBaseTypeName");
                    // Presses the combo's own drop-down button so its tree is dropped down before
                    // a node is chosen.
                    baseType.Controls.OfType<Button>().First().PerformClick();
                    TreeView baseTypes = baseType.TreeDropDown;
                    // Base types lie one level below the root nodes; First throws if 筏板基础 is
                    // missing there.
                    baseTypes.SelectedNode = baseTypes.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).First(n => n.Text == "筏板基础");
                    Dialogs.Click(first, "btnSaveAndEditNext");
                }).Then(next =>
                {
                    Dialogs.Click(next, "btnok");
                    // The next form starts empty, so the first OK is refused with the
                    // name-required message before a name is typed.
                    Assert.True(dialogs.Saw("单体建（构）筑物名称不能为空"), string.Join("|", dialogs.Messages));
                    Dialogs.Get<TextBox>(next, "tbSubPrjName").Text = "3号楼";
                    Dialogs.Click(next, "btnok");
                });
                // The Add click opens the first building form and sets the queued chain running.
                Dialogs.Click(subPrjs, "btnAdd");
                grid = Dialogs.Get<DataGridView>(subPrjs, "dgvSubPrj");
                prj.Close();
            });
            // The grid is read after the window has closed, so it holds the rows as they were last
            // loaded.
            int second = Dialogs.RowOf(grid, "SubPrjName", "2号楼");
            Assert.True(second >= 0, string.Join("|", dialogs.Messages));
            Assert.Equal("筏板基础", ((DataRowView)grid.Rows[second].DataBoundItem).Row["BaseTypeName"]);
            Assert.True(Dialogs.RowOf(grid, "SubPrjName", "3号楼") >= 0);
        }

        [Fact]
        public void PastedFloorCountThatIsNoNumber_IsResetToZero()
        {
            Login(ChongqingCorp, "500000", "500100");
            CensorPrjInfoForm prj = ShowProject(NewPrj, baseForm.EngineeringType.FOE);
            Dialogs.Click(prj, "btnsubprjinfo");
            string shown = null;
            dialogs.Then(sub =>
            {
                TextBox floors = Dialogs.Get<TextBox>(sub, "tbFloorCount");
                floors.Text = "12层";
                // OnKeyUp is protected, so it is invoked by reflection with Ctrl+V to run the
                // paste handling, which must turn the non-numeric 12层 into 0.
                typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(floors, new object[] { new KeyEventArgs(Keys.Control | Keys.V) });
                shown = floors.Text;
                sub.Close();
            });
            Dialogs.Click(Page(prj), "btnAdd");
            prj.Close();
            // An ordinal string comparison; null means the handler never ran.
            Assert.True("0" == shown, string.Join("|", dialogs.Messages));
        }

        [Fact]
        public void AReviewOrganisationOutsideChongqingOpensTheSingleBuildingPage()
        {
            // The login names province 370000 and city 370181, which lie outside Chongqing.
            Login(ChongqingCorp, "370000", "370181");
            dialogs.Start();
            // Opened as a review organisation (CensorOrg) instead of a unit, which must still
            // reach the single-building page.
            CensorPrjInfoForm prj = new CensorPrjInfoForm(NewPrj, "0", "一审", baseForm.UserTypeStatus.CensorOrg, false, baseForm.EngineeringType.AE);
            prj.Show();
            Application.DoEvents();
            Dialogs.Click(prj, "btnsubprjinfo");
            Assert.Equal("SubPrjForm", Page(prj).GetType().Name);
            prj.Close();
        }

        [Fact]
        public void ProgressShowsEachProjectsState()
        {
            Login(ChongqingCorp, "500000", "500100");
            Form form = Open("ElecTuShenCilent.CensorPrjProgressForm");
            DataGridView grid = Dialogs.Get<DataGridView>(form, "dgvPrjProgress");
            // Takes the DataRow behind ReviewedPrj's grid row so its flags and state name can be
            // checked.
            DataRow reviewed = ((DataRowView)grid.Rows[Dialogs.RowOf(grid, "prjguid", ReviewedPrj)].DataBoundItem).Row;
            Assert.Equal("是", reviewed["IsUploaded"]);
            Assert.Equal("是", reviewed["IsAccepted"]);
            Assert.Equal("已受理", reviewed["PrjStateName"]);
            Assert.True(Dialogs.RowOf(grid, "prjguid", NewPrj) >= 0);
        }
    }
}
