/*
 * Drives the project window's fire, air-defence and lightning page and its energy-design page,
 * adding records through their lists and reopening them through modify. OpenPage builds the window
 * for the seeded project, hosts it through Ui, clicks a page button and returns the form put in
 * panelPrjInfo. Press fires a list button's OnClick directly, and PickFirstSubPrj answers the
 * sub-project picker. Each test queues the forms it expects with Ui.Then in the order they open
 * and waits with ui.Wait, so a chain must follow the real order of dialogs.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using ElecTuShenCilent;
using IxvaNix.Tests;
using UploadOperationLogic;
using Xunit;

namespace EnergyConservation.Tests
{
    /// <summary>
    /// ElecTuShenCilent's project page (CensorPrjInfoForm, 重庆) opens the 消防防雷人防 and 节能设计信息 pages,
    /// whose lists open EnergyConservation's forms; records are saved to and read back from the stand-in EI-client service.
    /// </summary>
    public class ProjectPagesTests : IClassFixture<ClientEnv>
    {
        /// <summary>The seeded project not yet submitted, with the sub-project 1号楼.</summary>
        private const string PrjGuid = "6b1f0c52-3a1e-4d7b-9c1a-000000000001";

        /// <summary>
        /// Taking the fixture makes xUnit create one ClientEnv for the class, which starts the
        /// services and sets the signed-in user before any test; the instance itself is not kept.
        /// </summary>
        public ProjectPagesTests(ClientEnv env)
        {
        }

        internal static T Field<T>(object owner, string name)
        {
            return Ui.Field<T>(owner, name);
        }

        /// <summary>Clicks a button of a list page through its Click event: in this test window the page shown in
        /// the project page's panel reports its controls as not visible, and PerformClick then does nothing.</summary>
        internal static void Press(Control owner, string button)
        {
            // OnClick is protected, so it is invoked by reflection on the button found by name,
            // bypassing the visibility check that stops PerformClick.
            typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field<Button>(owner, button), new object[] { EventArgs.Empty });
        }

        /// <summary>Opens the project page and shows the page behind the given button; returns that page.</summary>
        internal static Form OpenPage(out Form host, string button)
        {
            // Built for the 一审 round, editable through UserTypeStatus.New, with the AE engineering
            // type.
            CensorPrjInfoForm prjPage = new CensorPrjInfoForm(PrjGuid, "0", "一审", baseForm.UserTypeStatus.New, false, baseForm.EngineeringType.AE);
            // The returned host is disposed by the caller's using block, which also closes the
            // project window.
            host = Ui.Host(prjPage);
            Ui.Click(prjPage, button);
            // Pumps messages so the page the button selects is created and loaded before it is
            // read.
            Ui.Pump();
            return (Form)Field<Panel>(prjPage, "panelPrjInfo").Controls[0];
        }

        /// <summary>Answers SelectSubPrjForm with the project's first sub-project.</summary>
        internal static void PickFirstSubPrj(Form select)
        {
            DataGridView dgv = Field<DataGridView>(select, "dgvSubPrj");
            // Needs at least one sub-project in the picker; the seeded 1号楼 is row 0.
            dgv.CurrentCell = dgv.Rows[0].Cells[0];
            Ui.Click(select, "btnok");
        }

        /// <summary>Adds a record through the list's 添加 (typing into one text box and picking the sub-project),
        /// then opens it again through 修改 and returns what the reopened form shows in that text box and as sub-project.</summary>
        private static string AddAndReopen(Control list, string textBox, string value)
        {
            string shown = null;
            DataGridView dgv = Field<DataGridView>(list, "dgvInfo");
            using (Ui ui = new Ui())
            {
                // The first queued handler fills the record form; its sub-project click opens the
                // picker, which the second handler answers before OK saves.
                ui.Then<Form>(f =>
                {
                    Field<TextBox>(f, textBox).Text = value;
                    Ui.Click(f, "btnSelectSubPrj");
                    Ui.Click(f, "btnok");
                }).Then<Form>(PickFirstSubPrj);
                Press(list, "btnAdd");
                // Returns once the queued handlers have run, so the list has been reloaded with
                // the saved record.
                ui.Wait();
                // The list is reloaded after the save; the new record is the last one.
                dgv.CurrentCell = dgv.Rows[dgv.Rows.Count - 1].Cells[0];
                ui.Then<Form>(f =>
                {
                    // Joins the reopened text and sub-project with a bar, for example 设于屋顶|1号楼.
                    shown = Field<TextBox>(f, textBox).Text + "|" + Field<TextBox>(f, "tbsubprjname").Text;
                    // Cancel closes the reopened form without saving it a second time.
                    f.DialogResult = DialogResult.Cancel;
                });
                Press(list, "btnModify");
                ui.Wait();
            }
            return shown;
        }

        [Fact]
        public void FireAirDefenceLightning_SavedAndReopened_ProtectionUnitAddedViewedDeleted()
        {
            Form host;
            Form page = OpenPage(out host, "btnProtection");
            using (host)
            {
                Assert.Equal("ProtectionBasicInfoForm", page.GetType().Name);
                TabControl tabs = (TabControl)page.Controls["tabInfos"];

                tabs.SelectedIndex = 0;
                Ui.Pump();
                // Tab 0's record form has the tbbwcs box; the result must show the typed text and
                // the picked sub-project.
                Assert.Equal("设于屋顶|1号楼", AddAndReopen(tabs.TabPages[0].Controls[0], "tbbwcs", "设于屋顶"));

                tabs.SelectedIndex = 2;
                Ui.Pump();
                // Tab 2 works the same way with its tbgcxz box.
                Assert.Equal("二类|1号楼", AddAndReopen(tabs.TabPages[2].Controls[0], "tbgcxz", "二类"));

                // 人防: the record with one protection unit, which is viewed and deleted again.
                tabs.SelectedIndex = 1;
                Ui.Pump();
                Control list = tabs.TabPages[1].Controls[0];
                // -1 stays if the handler never ran, which tells that case apart from a count of
                // 0.
                int unitsAdded = -1, unitsLeft = -1;
                string viewed = null;
                using (Ui ui = new Ui())
                {
                    // The chain follows the clicks: the sub-project button opens the picker,
                    // adding a unit opens the unit form, and the check button opens the read-only
                    // view.
                    ui.Then<Form>(rf =>
                    {
                        Field<TextBox>(rf, "tbjbtwz").Text = "地下一层";
                        Ui.Click(rf, "btnSelectSubPrj");
                        Ui.Click(rf, "toolStripBtnAdd");
                        DataGridView units = Field<DataGridView>(rf, "dgvRFSubInfo");
                        unitsAdded = units.Rows.Count;
                        units.Rows[0].Selected = true;
                        // Checking the selected unit opens it for viewing, and the fourth handler
                        // answers that.
                        Ui.Click(rf, "tsBtnCheck");
                        Ui.Click(rf, "toolStripBtnDelete");
                        // Counted after the delete; the unit added above must be gone, leaving 0.
                        unitsLeft = units.Rows.Count;
                        Ui.Click(rf, "btnok");
                    }).Then<Form>(PickFirstSubPrj).Then<Form>(unit =>
                    {
                        Field<TextBox>(unit, "tbFHNumber").Text = "FH-01";
                        Ui.Click(unit, "btnok");
                    }).Then<Form>(view =>
                    {
                        // The view must be an RFSubInfoForm with the typed number and a hidden OK,
                        // for example RFSubInfoForm|FH-01|False.
                        viewed = view.GetType().Name + "|" + Field<TextBox>(view, "tbFHNumber").Text + "|" + Field<Button>(view, "btnok").Visible;
                        view.DialogResult = DialogResult.Cancel;
                    });
                    Press(list, "btnAdd");
                    ui.Wait();
                }
                Assert.Equal(1, unitsAdded);
                Assert.Equal("RFSubInfoForm|FH-01|False", viewed);
                Assert.Equal(0, unitsLeft);
                // The record itself is saved even though its only unit was deleted, so the list
                // holds one row.
                Assert.Equal(1, Field<DataGridView>(list, "dgvInfo").Rows.Count);
            }
        }

        [Fact]
        public void ResidentialEnergyTable_SavedForASubProjectAndReopened()
        {
            Form host;
            Form page = OpenPage(out host, "btnECDesignInfo");
            using (host)
            {
                Assert.Equal("ECBasicInfoForm", page.GetType().Name);
                Control list = page.Controls[0];
                string shown = null;
                using (Ui ui = new Ui())
                {
                    ui.Then<Form>(f =>
                    {
                        ((RadioButton)Field<GroupBox>(f, "gbh217jdtccs").Controls[1]).Checked = true;
                        Field<TextBox>(f, "tbkextiaow").Text = "0.45";
                        Ui.Click(f, "btnSelectSubPrj");
                        Ui.Click(f, "btnok");
                    }).Then<Form>(PickFirstSubPrj);
                    Press(list, "btnAdd");
                    ui.Wait();
                    DataGridView dgv = Field<DataGridView>(list, "dgvInfo");
                    // The list's first column shows the sub-project the record was saved for.
                    Assert.Equal("1号楼", dgv.Rows[0].Cells[0].Value);
                    dgv.CurrentCell = dgv.Rows[0].Cells[0];
                    ui.Then<Form>(f =>
                    {
                        GroupBox gb = Field<GroupBox>(f, "gbh217jdtccs");
                        // The second radio must be checked and the first cleared, so the reopened
                        // form shows the choice saved and not the default.
                        shown = ((RadioButton)gb.Controls[1]).Checked + "|" + ((RadioButton)gb.Controls[0]).Checked + "|"
                            + Field<TextBox>(f, "tbkextiaow").Text + "|" + Field<TextBox>(f, "tbSubPrjName").Text;
                        f.DialogResult = DialogResult.Cancel;
                    });
                    Press(list, "btnModify");
                    ui.Wait();
                }
                Assert.Equal("True|False|0.45|1号楼", shown);
            }
        }

        [Fact]
        public void SaveAndFillNext_SavesTheRecordAndOpensANewOne()
        {
            Form host;
            Form page = OpenPage(out host, "btnProtection");
            using (host)
            {
                TabControl tabs = (TabControl)page.Controls["tabInfos"];
                tabs.SelectedIndex = 2;
                Ui.Pump();
                Control list = tabs.TabPages[2].Controls[0];
                string nextForm = null;
                using (Ui ui = new Ui())
                {
                    ui.Then<Form>(f =>
                    {
                        Field<TextBox>(f, "tbgcxz").Text = "一类";
                        Ui.Click(f, "btnSelectSubPrj");
                        // Saves the record, picks the sub-project and then opens a fresh form for
                        // the next record, which the third handler reads.
                        Ui.Click(f, "btnSaveAndEditNext");
                    }).Then<Form>(PickFirstSubPrj).Then<Form>(f =>
                    {
                        nextForm = f.GetType().Name + "|" + Field<TextBox>(f, "tbgcxz").Text;
                        f.DialogResult = DialogResult.Cancel;
                    });
                    Press(list, "btnAdd");
                    ui.Wait();
                }
                // The next form is again an FLInfoForm with an empty tbgcxz, so nothing was
                // carried over.
                Assert.Equal("FLInfoForm|", nextForm);
                // Filters the list's bound table for gcxz 一类; exactly one row proves the save
                // before the next form opened.
                Assert.Single(((DataTable)Field<DataGridView>(list, "dgvInfo").DataSource).Select("gcxz = '一类'"));
            }
        }
    }

    /// <summary>The protection units' grid sorted by the user; a class of its own, since the record it saves would
    /// change the count of records ProjectPagesTests checks.</summary>
    public class ProtectionUnitListTests : IClassFixture<ClientEnv>
    {
        public ProtectionUnitListTests(ClientEnv env)
        {
        }

        [Fact]
        public void ProtectionUnits_SortedByTheirNumber_ModifyAndViewOpenTheSelectedUnit()
        {
            Form host;
            Form page = ProjectPagesTests.OpenPage(out host, "btnProtection");
            using (host)
            {
                TabControl tabs = (TabControl)page.Controls["tabInfos"];
                tabs.SelectedIndex = 1;
                Ui.Pump();
                Control list = tabs.TabPages[1].Controls[0];
                string selected = null, modified = null, viewed = null;
                using (Ui ui = new Ui())
                {
                    ui.Then<Form>(rf =>
                    {
                        ProjectPagesTests.Field<TextBox>(rf, "tbjbtwz").Text = "地下二层";
                        Ui.Click(rf, "btnSelectSubPrj");
                        // Two units are added, giving two unit forms in the chain: FH-11 first,
                        // then FH-12.
                        Ui.Click(rf, "toolStripBtnAdd");
                        Ui.Click(rf, "toolStripBtnAdd");
                        // The user sorts by the 序号 header, newest first, and picks the top row.
                        DataGridView units = ProjectPagesTests.Field<DataGridView>(rf, "dgvRFSubInfo");
                        // Sorting by the row-number column descending puts the newest unit, FH-12,
                        // on top, away from its unsorted position.
                        units.Sort(units.Columns["ColumnViewRowNum"], System.ComponentModel.ListSortDirection.Descending);
                        units.Rows[0].Selected = true;
                        selected = Convert.ToString(units.Rows[0].Cells["Column2"].Value);
                        // Modify and check must both open the unit selected in the sorted view, so
                        // the last two handlers should both read FH-12.
                        Ui.Click(rf, "toolStripBtnModify");
                        Ui.Click(rf, "tsBtnCheck");
                        // Cancel closes the record form once both unit forms have been read.
                        rf.DialogResult = DialogResult.Cancel;
                    }).Then<Form>(ProjectPagesTests.PickFirstSubPrj).Then<Form>(unit =>
                    {
                        ProjectPagesTests.Field<TextBox>(unit, "tbFHNumber").Text = "FH-11";
                        Ui.Click(unit, "btnok");
                    }).Then<Form>(unit =>
                    {
                        ProjectPagesTests.Field<TextBox>(unit, "tbFHNumber").Text = "FH-12";
                        Ui.Click(unit, "btnok");
                    }).Then<Form>(edit =>
                    {
                        modified = ProjectPagesTests.Field<TextBox>(edit, "tbFHNumber").Text;
                        edit.DialogResult = DialogResult.Cancel;
                    }).Then<Form>(view =>
                    {
                        viewed = ProjectPagesTests.Field<TextBox>(view, "tbFHNumber").Text;
                        view.DialogResult = DialogResult.Cancel;
                    });
                    ProjectPagesTests.Press(list, "btnAdd");
                    ui.Wait();
                }
                // The top row after sorting is the second unit, FH-12.
                Assert.Equal("FH-12", selected);
                Assert.Equal("FH-12", modified);
                Assert.Equal("FH-12", viewed);
            }
        }
    }
}
