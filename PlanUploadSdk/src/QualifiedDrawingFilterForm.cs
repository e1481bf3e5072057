/*
 * Lets the user tick qualified drawings of one project and pick a folder, then hands the ticked
 * rows to ExportBarForm for download. On load, the project name is looked up in the owner's grid
 * by matching row_guid. The second table of the catalog DataSet is then bound to the grid with an
 * added IsSelected column, all set to false. Download copies the ticked rows into a six-column
 * table, prefixed with the project guid and name, and shows the progress dialog modally. The name
 * is found only when the form's Owner is a QualifiedDrawingDownloadForm; otherwise the title
 * suffix and the exported PrjName stay empty.
 */
using System;
using System.Data;
using System.Windows.Forms;
using UploadOperationLogic;

namespace PlanUploadSdk
{
    /// <summary>
    /// 选择项目中要下载的合格图纸及保存目录，由下载进度窗体（ExportBarForm）逐张下载。
    /// </summary>
    public class QualifiedDrawingFilterForm : baseForm
    {
        private string m_strPrjGuid;
        private string m_strPrjName = string.Empty;

        public QualifiedDrawingFilterForm(string prjGuid)
        {
            InitializeComponent();
            // Turned off so the grid shows only the three designer columns, not every column the
            // service returns.
            dgvDrawInfo.AutoGenerateColumns = false;
            m_strPrjGuid = prjGuid;
        }

        private void QualifiedDrawingFilterForm_Load(object sender, EventArgs e)
        {
            // 项目名称取自打开本窗体的合格项目列表
            QualifiedDrawingDownloadForm parentForm = this.Owner as QualifiedDrawingDownloadForm;
            if (parentForm != null)
            {
                Control[] controls = parentForm.Controls.Find(parentForm.DgvControlName, true);
                if (controls.Length > 0)
                {
                    foreach (DataRow dr in ((DataTable)((DataGridView)controls[0]).DataSource).Rows)
                    {
                        if (dr["row_guid"].ToString() == m_strPrjGuid)
                        {
                            m_strPrjName = dr["PrjName"].ToString();
                            break;
                        }
                    }
                }
            }
            this.Text = "合格图纸下载 " + m_strPrjName;

            string strMsg = string.Empty;
            DataSet ds = m_planCensorService.GetPlanCensorPrjCatalogInfo(TuShenClient.g_UserInfo.LockNum, TuShenClient.g_UserInfo.FullCorpCode, m_strPrjGuid, ref strMsg);
            // A null result and a one-table result both stop here, leaving the grid unbound and
            // Download with nothing to export.
            if (ds == null || ds.Tables.Count < 2)
            {
                MessageBox.Show("未获取到图纸信息！" + strMsg);
                return;
            }
            // 第二张表为项目的图纸
            DataTable dtDraw = ds.Tables[1];
            // Backs ColumnSelect through its DataPropertyName; every row is preset to false so
            // unticked rows hold a bool rather than DBNull.
            dtDraw.Columns.Add("IsSelected", typeof(bool));
            foreach (DataRow dr in dtDraw.Rows)
            {
                dr["IsSelected"] = false;
            }
            dgvDrawInfo.DataSource = dtDraw;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.Description = "请选择保存目录";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                tbSavePath.Text = dialog.SelectedPath;
            }
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(tbSavePath.Text))
            {
                MessageBox.Show("请选择保存目录！");
                return;
            }
            // Commits a pending checkbox edit to the bound table, so a box clicked just before
            // Download is counted.
            dgvDrawInfo.EndEdit();
            DataTable dtExport = new DataTable();
            dtExport.Columns.Add("PrjGuid");
            dtExport.Columns.Add("PrjName");
            dtExport.Columns.Add("pltnum");
            dtExport.Columns.Add("pltname");
            dtExport.Columns.Add("OkPltGuid");
            dtExport.Columns.Add("FileExtension");
            DataTable dtDraw = dgvDrawInfo.DataSource as DataTable;
            if (dtDraw != null)
            {
                // 勾选中的行尚在编辑中，按行取其当前值
                foreach (DataRow dr in dtDraw.Rows)
                {
                    // Equals on the boxed value treats DBNull or false as not selected, with no
                    // cast that could throw.
                    if (true.Equals(dr["IsSelected"]))
                    {
                        // 合格图纸在项目目录下名为 OkPltGuid + 扩展名
                        dtExport.Rows.Add(m_strPrjGuid, m_strPrjName, dr["pltnum"], dr["pltname"], dr["OkPltGuid"], dr["FileExtension"]);
                    }
                }
            }
            // 未选择图纸时由下载进度窗体提示
            using (ExportBarForm exportForm = new ExportBarForm(dtExport, tbSavePath.Text, FileUpDownloadHelper.DownloadType.PlanQualifiedDrawing))
            {
                // With nothing ticked the dialog is never shown, but the using block still
                // disposes the form.
                if (dtExport.Rows.Count > 0)
                {
                    exportForm.ShowDialog(this);
                }
            }
        }

        private DataGridView dgvDrawInfo;
        private DataGridViewCheckBoxColumn ColumnSelect;
        private DataGridViewTextBoxColumn ColumnPltNum;
        private DataGridViewTextBoxColumn ColumnPltName;
        private Label label1;
        private TextBox tbSavePath;
        private Button btnBrowse;
        private Button btnDownload;

        private void InitializeComponent()
        {
            this.dgvDrawInfo = new DataGridView();
            this.ColumnSelect = new DataGridViewCheckBoxColumn();
            this.ColumnPltNum = new DataGridViewTextBoxColumn();
            this.ColumnPltName = new DataGridViewTextBoxColumn();
            this.label1 = new Label();
            this.tbSavePath = new TextBox();
            this.btnBrowse = new Button();
            this.btnDownload = new Button();
            this.SuspendLayout();
            this.ColumnSelect.DataPropertyName = "IsSelected";
            this.ColumnSelect.HeaderText = "选择";
            this.ColumnSelect.Width = 50;
            this.ColumnPltNum.DataPropertyName = "pltnum";
            this.ColumnPltNum.HeaderText = "图号";
            this.ColumnPltNum.ReadOnly = true;
            this.ColumnPltName.DataPropertyName = "pltname";
            this.ColumnPltName.HeaderText = "图名";
            this.ColumnPltName.ReadOnly = true;
            this.ColumnPltName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dgvDrawInfo.Columns.AddRange(new DataGridViewColumn[] { this.ColumnSelect, this.ColumnPltNum, this.ColumnPltName });
            this.dgvDrawInfo.AllowUserToAddRows = false;
            this.dgvDrawInfo.AllowUserToDeleteRows = false;
            this.dgvDrawInfo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvDrawInfo.Location = new System.Drawing.Point(12, 12);
            this.dgvDrawInfo.Name = "dgvDrawInfo";
            this.dgvDrawInfo.Size = new System.Drawing.Size(560, 300);
            this.label1.AutoSize = true;
            this.label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label1.Location = new System.Drawing.Point(12, 328);
            this.label1.Name = "label1";
            this.label1.Text = "保存目录：";
            this.tbSavePath.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tbSavePath.Location = new System.Drawing.Point(80, 324);
            this.tbSavePath.Name = "tbSavePath";
            this.tbSavePath.Size = new System.Drawing.Size(330, 21);
            this.btnBrowse.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnBrowse.Location = new System.Drawing.Point(416, 322);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(70, 25);
            this.btnBrowse.Text = "浏览";
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            this.btnDownload.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnDownload.Location = new System.Drawing.Point(492, 322);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(80, 25);
            this.btnDownload.Text = "下载";
            this.btnDownload.Click += new EventHandler(this.btnDownload_Click);
            this.ClientSize = new System.Drawing.Size(584, 361);
            this.Controls.Add(this.dgvDrawInfo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbSavePath);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.btnDownload);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "QualifiedDrawingFilterForm";
            this.Text = "合格图纸下载";
            this.Load += new EventHandler(this.QualifiedDrawingFilterForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
