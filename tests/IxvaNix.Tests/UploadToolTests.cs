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
    }
}
