/*
 * Edits one sub-project row in a dialog. The user picks a sub-project name and the responsible
 * people from lists, and names are checked for duplicates before the dialog closes.
 * btnSubPrjName_Click fills the shared GlobalValue.MultipleSubPrjNameAndGuid map with picked names
 * keyed by the second selected column. The FormClosing handler checks every name in that map
 * against other rows of the same specialty. Survey projects are relabelled and get a fixed default
 * name instead of the picker, and AutoProcessing shows the dialog and confirms it on the first
 * timer tick.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
namespace IxvaNix
{
    internal partial class AddSingleSubPrjForm : BaseForm
    {
        /// <summary>
        /// Created only by AutoProcessing; its tick handler confirms the dialog.
        /// </summary>
        private System.Windows.Forms.Timer timer;

        public AddSingleSubPrjForm(DataRow dataRow)
            : base(dataRow)
        {
            InitializeComponent();
            if (EIAppInfo.UnderEI)
            {
                btnSubPrjName.Visible = true;
            }
            ECAUtility.SetSelectControlEnabled(this);
            // Survey projects keep the designer's default name text, while other project types
            // clear it so the name field starts empty.
            if (Project.Instance.CurrPrjDesc.PrjType == ProjectType.SurveyProject)
            {
                Text = "分类信息";
                label1.Text = "分类名称";
                btnSubPrjName.Visible = false;
            }
            else
            {
                txtSubPrjName.Text = String.Empty;
            }
        }

        private void AddSingleSubPrjForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an OK close is checked for duplicate names; any other result skips the check.
            if (DialogResult == DialogResult.OK)
            {
                string SpecRow_Guid = CurrentRow["SpecRow_Guid"].ToString();
                string row_guid = CurrentRow["row_guid"].ToString();
                foreach (string SubPrjName in GlobalValue.MultipleSubPrjNameAndGuid.Values)
                {
                    // Matches rows of the same specialty with the same name but a different
                    // row_guid, so the row being edited never counts against itself; single quotes
                    // are doubled for the filter syntax, e.g. A'B becomes 'A''B'.
                    DataRow[] foundRows = Project.Instance.CurrPrjData.dtblSubPrj.Select(" SpecRow_Guid = '" + SpecRow_Guid.Replace("'", "''") + "'" + " and SubPrjName = '" + (SubPrjName ?? string.Empty).Replace("'", "''") + "'" + " and row_guid <> '" + row_guid.Replace("'", "''") + "' ");
                    if (foundRows != null && foundRows.Length > 0)
                    {
                        MessageBox.Show("当前专业下已经存在名为《" + SubPrjName + "》的单体，请修改后再保存！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // Cancelling the close keeps the dialog open so the name can be changed.
                        // The picked names stay in the map, so a later OK checks them again.
                        e.Cancel = true;
                        break;
                    }
                }
            }
            else
            {
                // A cancelled dialog clears the shared name map, so none of its picked names is
                // added afterwards.
                GlobalValue.MultipleSubPrjNameAndGuid.Clear();
            }
        }

        private void btnSelectSJR_Click(object sender, EventArgs e)
        {
            DataTable dtblSelected = ECAUtility.SelectData(EIData.dtblEIUserTable, "选择设计人", false);
            ECAUtility.SetSelectPersonValue(dtblSelected, txtSJR, txtSJRIDCode);
        }

        private void btnSelectSpecManager_Click(object sender, EventArgs e)
        {
            DataTable dtblSelected = ECAUtility.SelectData(EIData.dtblEIUserTable, "选择专业负责人", false);
            ECAUtility.SetSelectPersonValue(dtblSelected, txtSpecManager, txtSpecManagerIDCode);
        }

        private void btnSubPrjName_Click(object sender, EventArgs e)
        {
            DataTable dtblSelected = ECAUtility.SelectData(EIData.dtblEISubPrjTable, "选择单体", false);
            // A null result clears the name but leaves the map and the hidden GUID box as they
            // were; an empty selection returns with nothing changed.
            if (dtblSelected == null)
            {
                txtSubPrjName.Text = "";
            }
            else
            {
                if (dtblSelected.Rows.Count == 0)
                {
                    return;
                }

                //清空存储单体名称和行号的键值对
                GlobalValue.MultipleSubPrjNameAndGuid.Clear();
                //列表区选择记录时，保存名称和行号
                foreach (DataRow row in dtblSelected.Rows)
                {
                    // Column 0 is stored as the value and column 1 as the key, matching the names
                    // FormClosing reads from Values.
                    GlobalValue.MultipleSubPrjNameAndGuid.Add(row[1].ToString(), row[0].ToString());
                }
                string[] SubPrjNameList = new string[GlobalValue.MultipleSubPrjNameAndGuid.Values.Count];
                GlobalValue.MultipleSubPrjNameAndGuid.Values.CopyTo(SubPrjNameList, 0);
                string SubPrjNameListStr = string.Join("  ", SubPrjNameList);
                // With more than one pick, the read-only list box is moved over the name box and
                // shown in its place, holding every name joined by two spaces.
                if (GlobalValue.MultipleSubPrjNameAndGuid.Count > 1)
                {
                    tbMultipleSubPrjs.Size = new Size(txtSubPrjName.Size.Width, txtSubPrjName.Size.Height);
                    tbMultipleSubPrjs.Location = new Point(txtSubPrjName.Location.X, txtSubPrjName.Location.Y);
                    tbMultipleSubPrjs.Visible = true;
                    txtSubPrjName.Visible = false;
                }
                else
                {
                    tbMultipleSubPrjs.Visible = false;
                    txtSubPrjName.Visible = true;
                }

                tbMultipleSubPrjs.Text = SubPrjNameListStr;
                // The visible name and the hidden GUID box always come from the first selected
                // row.
                txtSubPrjName.Text = dtblSelected.Rows[0][0].ToString();
                ecaTbSubPrjGuid.Text = dtblSelected.Rows[0][1].ToString();
            }
        }

        private void AddSingleSubPrjForm_Load(object sender, EventArgs e)
        {
            // Runs after the constructor, so a survey project whose name is still empty at load
            // falls back to the default text and loses the picker.
            if (Project.Instance.CurrPrjDesc.PrjType == ProjectType.SurveyProject && string.IsNullOrEmpty(txtSubPrjName.Text))
            {
                this.txtSubPrjName.Text = "地勘报告";
                this.btnSubPrjName.Visible = false;
            }
        }

        public void AutoProcessing()
        {
            // The tick arrives only once ShowDialog pumps messages, so attaching the handler after
            // Start still catches the first tick, about 10 ms after the dialog opens.
            this.timer = new System.Windows.Forms.Timer();
            this.timer.Interval = 10;
            this.timer.Start();
            this.timer.Tick += new EventHandler(setDialogResultOK);
            this.ShowDialog();
        }
        private void setDialogResultOK(object sender, EventArgs e)
        {
            // Takes the first name and its key from the shared map, so the map must hold at least
            // one entry before AutoProcessing is called.
            string[] SubPrjNameList = new string[GlobalValue.MultipleSubPrjNameAndGuid.Values.Count];
            string[] SubPrjGuidList = new string[GlobalValue.MultipleSubPrjNameAndGuid.Keys.Count];
            GlobalValue.MultipleSubPrjNameAndGuid.Values.CopyTo(SubPrjNameList, 0);
            GlobalValue.MultipleSubPrjNameAndGuid.Keys.CopyTo(SubPrjGuidList, 0);
            this.txtSubPrjName.Text = SubPrjNameList[0];
            this.ecaTbSubPrjGuid.Text = SubPrjGuidList[0];
            // Setting DialogResult closes the modal dialog, which runs the duplicate check in
            // FormClosing; stopping the timer keeps this handler from running again.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.timer.Stop();
        }
    }
}
