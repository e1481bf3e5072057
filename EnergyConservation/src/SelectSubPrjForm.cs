/*
 * Shows the current project's sub-projects for the user's company and returns the chosen one
 * through two public fields. The list comes from a stored procedure keyed by PrjGuid and
 * FullCorpCode and shows only SubPrjName. OK copies SubPrjGuid and SubPrjName from the current row
 * and closes with DialogResult.OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using UploadOperationLogic;

namespace EnergyConservation
{
    /// <summary>
    /// 选择当前项目的单体（子项）；确定后 selectedSubPrjGuid / selectedSubPrjName 为所选单体。
    /// </summary>
    internal class SelectSubPrjForm : Form
    {
        /// <summary>
        /// Both stay null unless OK is clicked with a row selected; callers read them only after
        /// DialogResult.OK.
        /// </summary>
        public string selectedSubPrjGuid;
        public string selectedSubPrjName;

        public SelectSubPrjForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 当前项目的单体列表（列 SubPrjGuid、SubPrjName，存储过程 ECA_GetCensorSubPrjInfo）
        /// </summary>
        private void SelectSubPrjForm_Load(object sender, EventArgs e)
        {
            string strMsg = string.Empty;
            DataTable dt = EiClientProcedure.Execute("ECA_GetCensorSubPrjInfo", ref strMsg,
                "PrjGuid", baseForm.m_CurrentForAttributes.PrjGuid,
                "FullCorpCode", TuShenClient.g_UserInfo.FullCorpCode);
            // On failure the grid stays empty, so OK then only prompts for a selection.
            if (dt == null)
            {
                MessageBox.Show(strMsg);
                return;
            }
            dgvSubPrj.DataSource = dt;
        }

        private void btnok_Click(object sender, EventArgs e)
        {
            if (dgvSubPrj.CurrentRow == null)
            {
                MessageBox.Show("请选择单体！");
                return;
            }
            DataRowView row = (DataRowView)dgvSubPrj.CurrentRow.DataBoundItem;
            selectedSubPrjGuid = row["SubPrjGuid"].ToString();
            selectedSubPrjName = row["SubPrjName"].ToString();
            this.DialogResult = DialogResult.OK;
        }

        private DataGridView dgvSubPrj;
        private Button btnok;
        private Button btncancel;

        private void InitializeComponent()
        {
            this.dgvSubPrj = new DataGridView();
            this.btnok = new Button();
            this.btncancel = new Button();
            DataGridViewTextBoxColumn colName = new DataGridViewTextBoxColumn();
            this.SuspendLayout();
            colName.DataPropertyName = "SubPrjName";
            colName.HeaderText = "单体名称";
            colName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dgvSubPrj.AutoGenerateColumns = false;
            this.dgvSubPrj.Columns.Add(colName);
            this.dgvSubPrj.AllowUserToAddRows = false;
            this.dgvSubPrj.ReadOnly = true;
            this.dgvSubPrj.MultiSelect = false;
            this.dgvSubPrj.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvSubPrj.Location = new System.Drawing.Point(12, 12);
            this.dgvSubPrj.Name = "dgvSubPrj";
            this.dgvSubPrj.Size = new System.Drawing.Size(360, 200);
            this.btnok.Location = new System.Drawing.Point(200, 222);
            this.btnok.Name = "btnok";
            this.btnok.Size = new System.Drawing.Size(80, 28);
            this.btnok.Text = "确定";
            this.btnok.Click += new EventHandler(this.btnok_Click);
            this.btncancel.DialogResult = DialogResult.Cancel;
            this.btncancel.Location = new System.Drawing.Point(292, 222);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(80, 28);
            this.btncancel.Text = "取消";
            this.ClientSize = new System.Drawing.Size(384, 262);
            this.Controls.Add(this.dgvSubPrj);
            this.Controls.Add(this.btnok);
            this.Controls.Add(this.btncancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "SelectSubPrjForm";
            this.Text = "选择单体";
            this.Load += new EventHandler(this.SelectSubPrjForm_Load);
            this.ResumeLayout(false);
        }
    }
}
