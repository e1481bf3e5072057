/*
 * Lists one category of censor records for the current project and censor phase, read by InfoType
 * from a stored procedure, and opens a form built by the supplied factory to add, modify or view a
 * row. After an OK or Retry dialog result the panel itself calls the form's SaveData and then
 * reloads the list. Retry then opens a fresh Add form by recursion, so each further item nests one
 * call deeper. Project and phase come from the static baseForm.m_CurrentForAttributes, so they
 * must be set before the panel loads.
 */
using System;
using System.Data;
using System.Windows.Forms;
using UploadOperationLogic;

namespace EnergyConservation
{
    /// <summary>
    /// 当前项目某一类信息（0 消防、1 人防、2 防雷、3 节能）的列表：添加、修改、查看时以对话框打开对应的表单，
    /// 确定（OK）保存，保存并填写下一项（Retry）保存后再打开一个新表单。
    /// </summary>
    internal class CensorInfoListPanel : UserControl
    {
        private readonly int m_infoType;
        /// <summary>
        /// Called with a null row for new records and with the selected row for modify and view;
        /// the supplied lambdas map a null row to the parameterless form constructor.
        /// </summary>
        private readonly Func<DataRow, baseForm.FormOpenState, baseForm> m_createForm;
        private readonly baseForm.FormOpenState m_browseState;

        /// <param name="infoType">AddCensorXFRFFLInfo 的类别</param>
        /// <param name="subPrjNameColumn">该类信息中单体名称的列名</param>
        /// <param name="createForm">行为 null 时新建</param>
        /// <param name="browseState">该表单的“浏览”状态</param>
        public CensorInfoListPanel(int infoType, string subPrjNameColumn, Func<DataRow, baseForm.FormOpenState, baseForm> createForm, baseForm.FormOpenState browseState)
        {
            m_infoType = infoType;
            m_createForm = createForm;
            m_browseState = browseState;
            InitializeComponent();
            // Must follow InitializeComponent, which creates ColumnSubPrjName; with
            // AutoGenerateColumns off, this one column is all the grid shows.
            ColumnSubPrjName.DataPropertyName = subPrjNameColumn;
        }

        /// <summary>
        /// 本项目本阶段该类的全部记录（存储过程 ECA_GetCensorXFRFFLInfo）
        /// </summary>
        private void getInfo()
        {
            string strMsg = string.Empty;
            DataTable dt = EiClientProcedure.Execute("ECA_GetCensorXFRFFLInfo", ref strMsg,
                "PrjGuid", baseForm.m_CurrentForAttributes.PrjGuid,
                "censorPhaseName", baseForm.m_CurrentForAttributes.CensorPhaseName,
                "InfoType", m_infoType.ToString());
            // On failure the grid keeps its previous DataSource, or none on first load.
            if (dt == null)
            {
                MessageBox.Show(strMsg);
                return;
            }
            dgvInfo.DataSource = dt;
        }

        private void showInfoForm(baseForm editForm)
        {
            DialogResult result = editForm.ShowDialog();
            if (result == DialogResult.OK || result == DialogResult.Retry)
            {
                string strMsg = string.Empty;
                // A failed save only shows strMsg; the list is still reloaded and a Retry still
                // opens the next Add form.
                if (!editForm.SaveData(ref strMsg))
                {
                    MessageBox.Show(strMsg);
                }
                getInfo();
                if (result == DialogResult.Retry)
                {
                    showInfoForm(m_createForm(null, baseForm.FormOpenState.Add));
                }
            }
        }

        private DataRow selectedRow()
        {
            if (dgvInfo.CurrentRow == null)
            {
                MessageBox.Show("请选择一条记录！");
                return null;
            }
            // DataBoundItem is a DataRowView because getInfo binds a DataTable.
            return ((DataRowView)dgvInfo.CurrentRow.DataBoundItem).Row;
        }

        private void CensorInfoListPanel_Load(object sender, EventArgs e)
        {
            getInfo();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            showInfoForm(m_createForm(null, baseForm.FormOpenState.Add));
        }

        private void btnModify_Click(object sender, EventArgs e)
        {
            DataRow row = selectedRow();
            if (row != null)
            {
                showInfoForm(m_createForm(row, baseForm.FormOpenState.EditData));
            }
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            DataRow row = selectedRow();
            if (row != null)
            {
                m_createForm(row, m_browseState).ShowDialog();
            }
        }

        private Panel panelOperations;
        private Button btnAdd;
        private Button btnModify;
        private Button btnCheck;
        private DataGridView dgvInfo;
        private DataGridViewTextBoxColumn ColumnSubPrjName;

        private void InitializeComponent()
        {
            this.panelOperations = new Panel();
            this.btnAdd = new Button();
            this.btnModify = new Button();
            this.btnCheck = new Button();
            this.dgvInfo = new DataGridView();
            this.ColumnSubPrjName = new DataGridViewTextBoxColumn();
            this.panelOperations.SuspendLayout();
            this.SuspendLayout();
            this.btnAdd.Location = new System.Drawing.Point(3, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 24);
            this.btnAdd.Text = "添加";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.btnModify.Location = new System.Drawing.Point(84, 3);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(75, 24);
            this.btnModify.Text = "修改";
            this.btnModify.Click += new EventHandler(this.btnModify_Click);
            this.btnCheck.Location = new System.Drawing.Point(165, 3);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(75, 24);
            this.btnCheck.Text = "查看";
            this.btnCheck.Click += new EventHandler(this.btnCheck_Click);
            this.panelOperations.Controls.Add(this.btnAdd);
            this.panelOperations.Controls.Add(this.btnModify);
            this.panelOperations.Controls.Add(this.btnCheck);
            this.panelOperations.Dock = DockStyle.Top;
            this.panelOperations.Height = 30;
            this.panelOperations.Name = "panelOperations";
            this.ColumnSubPrjName.HeaderText = "单体名称";
            this.ColumnSubPrjName.Name = "ColumnSubPrjName";
            this.ColumnSubPrjName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dgvInfo.AutoGenerateColumns = false;
            this.dgvInfo.Columns.Add(this.ColumnSubPrjName);
            this.dgvInfo.AllowUserToAddRows = false;
            this.dgvInfo.ReadOnly = true;
            this.dgvInfo.MultiSelect = false;
            this.dgvInfo.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvInfo.Dock = DockStyle.Fill;
            this.dgvInfo.Name = "dgvInfo";
            this.panelOperations.ResumeLayout(false);
            this.Controls.Add(this.dgvInfo);
            this.Controls.Add(this.panelOperations);
            this.Dock = DockStyle.Fill;
            this.Name = "CensorInfoListPanel";
            this.Load += new EventHandler(this.CensorInfoListPanel_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
