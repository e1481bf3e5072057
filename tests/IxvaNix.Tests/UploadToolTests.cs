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
    /// Jobs P24–P30 of the upload tool through its real pages (as 003's project page and the tool's main window
    /// show them) against the stand-in services.
    /// </summary>
    public class UploadToolTests : IClassFixture<ToolEnv>
    {
        private readonly ToolEnv env;

        public UploadToolTests(ToolEnv env)
        {
            this.env = env;
        }

        private static T F<T>(object owner, string name)
        {
            return Ui.Field<T>(owner, name);
        }

        private static void Wait(Ui ui)
        {
            for (int i = 0; i < 100 && !ui.Done; i++) ToolEnv.Pump();
            Assert.True(ui.Done, "a dialog the test expected was not shown");
        }

        [Fact]
        public void P24_SearchAndConfirmProject_WritesHistoryAndOpensCatalog()
        {
            AppInfo.InitAppConfig(env.Config());
            Project.Instance.Reset();
            File.Delete(AppInfo.strPrjInfoPath);
            typeof(ECAUtility).GetField("_dtblHistoryPrj", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            try
            {
                using (Ui ui = new Ui())
                using (UpToolMainForm main = new UpToolMainForm(RequiredFunc.FindProject | RequiredFunc.BuildCatalog))
                {
                    main.Show();
                    ToolEnv.Pump();
                    SearchProject search = (SearchProject)UpToolMainForm.panel.Controls[0];
                    F<ECATextBox>(search, "txtQueryKeyWord").Text = "江北";
                    ui.Then<PrjList>(f => Ui.Click(f, "btnOK"));
                    Ui.Click(search, "btnSearchPrj");
                    Assert.Equal("江北区示例办公楼", F<ECATextBox>(search, "txtPrjName").Text);
                    Ui.Click(search, "btnEnterPrj");

                    Assert.Equal("1002", Project.Instance.CurrPrjDesc.strPrjID);
                    Assert.Equal("1", Project.Instance.CurrPrjDesc.strCensorPhaseID);
                    Assert.Equal(ECAEnums.ConfirmState.Confirmed, Project.Instance.PrjConfirmState);
                    Assert.IsType<BuildCatalog>(UpToolMainForm.panel.Controls[0]);

                    // The history file brings the project back the next time the search page opens.
                    typeof(ECAUtility).GetField("_dtblHistoryPrj", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                    Ui.Click(main, "tsbFindProject");
                    ToolEnv.Pump();
                    SearchProject again = (SearchProject)UpToolMainForm.panel.Controls[0];
                    Assert.Equal("江北区示例办公楼", F<ECATextBox>(again, "txtPrjName").Text);
                    Assert.Equal(1, F<ECAListView>(again, "lvHistroyPrj").Items.Count);
                }
            }
            finally
            {
                File.Delete(AppInfo.strPrjInfoPath);
            }
        }

        private static void FillSpec(AddSingleSpecForm f, string name)
        {
            F<ECATextBox>(f, "txtSpecName").Text = name;
            F<ECATextBox>(f, "txtSpecManager").Text = "王建国";
            F<ECATextBox>(f, "txtSpecManagerIDCode").Text = "500103199001011234";
            F<ECATextBox>(f, "txtSJR").Text = "李红";
            F<ECATextBox>(f, "txtSJRIDCode").Text = "500103199205052345";
            Ui.Click(f, "btnOK");
        }

        private static void Select(DataGridView grid, int row)
        {
            grid.CurrentCell = grid.Rows[row].Cells[0];
            grid.ClearSelection();
            grid.Rows[row].Selected = true;
        }

        private static void ClickMove(MoveDgvr move, string text)
        {
            foreach (Control c in move.Controls[0].Controls)
                if (c.Text == text) ((Button)c).PerformClick();
        }

        [Fact]
        public void P25_BuildCatalog_TwoSpecsTwoSubProjectsReordered()
        {
            string prj;
            EcaUpForm eca = env.Open(out prj);
            using (Ui ui = new Ui())
            using (Form host = ToolEnv.Host(eca.GetBuildCatalogForm()))
            {
                BuildCatalog page = (BuildCatalog)host.Controls[0];
                ui.Then<AddSingleSpecForm>(f => FillSpec(f, "建筑"));
                Ui.Click(page, "tsbAddSpec");
                ui.Then<AddSingleSpecForm>(f => FillSpec(f, "结构"));
                Ui.Click(page, "tsbAddSpec");
                Wait(ui);
                ECADataGridView specs = F<ECADataGridView>(page, "dgvSpec");
                Select(specs, 0);
                foreach (string name in new[] { "1#楼", "2#楼" })
                {
                    ui.Then<AddSingleSubPrjForm>(f => { F<ECATextBox>(f, "txtSubPrjName").Text = name; Ui.Click(f, "btnOK"); });
                    Ui.Click(page, "tsbAddSubPrj");
                }
                Wait(ui);
                ECADataGridView subPrjs = F<ECADataGridView>(page, "dgvSubPrj");
                Assert.Equal(2, subPrjs.Rows.Count);
                Select(subPrjs, 1);
                ClickMove(F<MoveDgvr>(page, "moveSubPrj"), "上移");
                ui.Message(DialogResult.OK);
                Ui.Click(page, "tsbSaveSubPrjSort");
                Wait(ui);
                Assert.Equal("保存成功！", ui.Messages[0]);
            }
            string err = string.Empty;
            DataSet catalog = WebService.wsReportService.GetPrjSpecCatalog(prj, "1", ToolEnv.DesignCode, ref err);
            Assert.Equal(new[] { "建筑", "结构" }, catalog.Tables[0].Rows.Cast<DataRow>().Select(r => r["SpecName"].ToString()));
            Assert.Equal(new[] { "2#楼", "1#楼" }, catalog.Tables[1].Rows.Cast<DataRow>().Select(r => r["SubPrjName"].ToString()));
            string specGuid = catalog.Tables[0].Rows[0]["row_guid"].ToString();
            Assert.All(catalog.Tables[1].Rows.Cast<DataRow>(), r => Assert.Equal(specGuid, r["SpecRow_Guid"].ToString()));
            Assert.Equal("王建国", catalog.Tables[1].Rows[0]["SpecManager"].ToString());
        }
    }
}
