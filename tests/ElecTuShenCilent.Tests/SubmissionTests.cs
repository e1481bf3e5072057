using System.Data;
using System.Linq;
using System.Windows.Forms;
using UploadOperationLogic;
using Xunit;

namespace ElecTuShenCilent.Tests
{
    /// <summary>设计单位项目送审 → CensorPrjInfoForm: confirm and report, base info per type, single buildings; 项目进度查询 (P14–P16, P19).</summary>
    public class SubmissionTests : FormTest
    {
        public SubmissionTests(Services services) : base(services)
        {
        }

        /// <summary>Opens the not yet submitted project from the design unit's list and lets drive work in the project window.</summary>
        private DataGridView OpenProject(System.Action<Form> drive)
        {
            Form list = Open("ElecTuShenCilent.DesignPrjInfoForm");
            DataGridView grid = Dialogs.Get<DataGridView>(list, "dgvPrjInfo");
            int row = Dialogs.RowOf(grid, "prjguid", NewPrj);
            Assert.True(row >= 0, string.Join("|", dialogs.Messages));
            dialogs.Then(drive);
            Dialogs.ClickCell(grid, row, grid.Columns["Columnopterate"].Index);
            return grid;
        }

        private static Form Page(Form censorPrjInfo)
        {
            return (Form)Dialogs.Get<Panel>(censorPrjInfo, "panelPrjInfo").Controls[0];
        }

        [Fact]
        public void P14_ThePersonConfirmsThenTheCompanySavesAndReportsTheProject()
        {
            LoginAsPerson("500103199001011234", "test1234", "500000", "500100");
            OpenProject(prj =>
            {
                Dialogs.Click(prj, "btnConfirm");
                prj.Close();
            });
            Assert.True(dialogs.Saw("确认成功"), string.Join("|", dialogs.Messages));

            Login(ChongqingCorp, "500000", "500100");
            DataGridView grid = OpenProject(prj =>
            {
                Dialogs.Click(prj, "btnSave");
                Assert.True(dialogs.Saw("保存成功"), string.Join("|", dialogs.Messages));
                Dialogs.Click(prj, "btnupload");
            });
            Assert.True(dialogs.Saw("上报成功"), string.Join("|", dialogs.Messages));
            Assert.Equal("是", ((DataRowView)grid.Rows[Dialogs.RowOf(grid, "prjguid", NewPrj)].DataBoundItem).Row["IsUploaded"]);
        }

        [Fact]
        public void P15_BaseInfoIsSavedForTwoEngineeringTypes()
        {
            Login(ChongqingCorp, "500000", "500100");
            foreach (baseForm.EngineeringType type in new[] { baseForm.EngineeringType.AE, baseForm.EngineeringType.FOE })
            {
                dialogs.Start();
                CensorPrjInfoForm prj = new CensorPrjInfoForm(NewPrj, "0", "一审", baseForm.UserTypeStatus.New, false, type);
                prj.Show();
                Application.DoEvents();
                Form page = Page(prj);
                Dialogs.Get<TextBox>(page, "tbBargainNum").Text = "HT-" + type;
                Dialogs.Get<TextBox>(page, "tbAreaOthers").Text = "";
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
                Assert.True("陈晓".Equals(saved["DesignCorpLinkMan"]), saved["DesignCorpLinkMan"] + " " + string.Join("|", dialogs.Messages));
                Assert.Equal("0", saved["AreaOthers"]);
                prj.Close();
            }
        }

        [Fact]
        public void P16_TwoSingleBuildingsAreAddedOneAfterTheOther()
        {
            Login(ChongqingCorp, "500000", "500100");
            dialogs.Start();
            CensorPrjInfoForm prj = new CensorPrjInfoForm(NewPrj, "0", "一审", baseForm.UserTypeStatus.New, false, baseForm.EngineeringType.AE);
            prj.Show();
            Application.DoEvents();
            Dialogs.Click(prj, "btnsubprjinfo");
            Form subPrjs = Page(prj);
            dialogs.Then(first =>
            {
                Dialogs.Get<TextBox>(first, "tbSubPrjName").Text = "2号楼";
                UtilityLibrary.Combos.TreeCombo baseType = Dialogs.Get<UtilityLibrary.Combos.TreeCombo>(first, "cmbBaseTypeName");
                baseType.Controls.OfType<Button>().First().PerformClick();
                TreeView baseTypes = baseType.TreeDropDown;
                baseTypes.SelectedNode = baseTypes.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).First(n => n.Text == "筏板基础");
                Dialogs.Click(first, "btnSaveAndEditNext");
            }).Then(next =>
            {
                Dialogs.Click(next, "btnok");
                Assert.True(dialogs.Saw("单体建（构）筑物名称不能为空"), string.Join("|", dialogs.Messages));
                Dialogs.Get<TextBox>(next, "tbSubPrjName").Text = "3号楼";
                Dialogs.Click(next, "btnok");
            });
            Dialogs.Click(subPrjs, "btnAdd");
            DataGridView grid = Dialogs.Get<DataGridView>(subPrjs, "dgvSubPrj");
            int second = Dialogs.RowOf(grid, "SubPrjName", "2号楼");
            Assert.True(second >= 0, string.Join("|", dialogs.Messages));
            Assert.Equal("筏板基础", ((DataRowView)grid.Rows[second].DataBoundItem).Row["BaseTypeName"]);
            Assert.True(Dialogs.RowOf(grid, "SubPrjName", "3号楼") >= 0);
        }

        [Fact]
        public void P19_ProgressShowsEachProjectsState()
        {
            Login(ChongqingCorp, "500000", "500100");
            Form form = Open("ElecTuShenCilent.CensorPrjProgressForm");
            DataGridView grid = Dialogs.Get<DataGridView>(form, "dgvPrjProgress");
            DataRow reviewed = ((DataRowView)grid.Rows[Dialogs.RowOf(grid, "prjguid", ReviewedPrj)].DataBoundItem).Row;
            Assert.Equal("是", reviewed["IsUploaded"]);
            Assert.Equal("是", reviewed["IsAccepted"]);
            Assert.Equal("已受理", reviewed["PrjStateName"]);
            Assert.True(Dialogs.RowOf(grid, "prjguid", NewPrj) >= 0);
        }
    }
}
