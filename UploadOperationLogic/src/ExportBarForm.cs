/*
 * Shows a dialog that downloads the drawing files listed in a DataTable into a folder, one row at
 * a time, and shows each row's status in a grid. The constructor checks the table and the path,
 * builds the controls and binds three delegates. The Load handler then starts a background thread
 * running DownLoadFile. That thread sends every grid update back to the UI thread through
 * BeginInvoke, in this order: add the row, mark it as downloading, set its result, and finally
 * show a summary. The download type chosen at construction decides which columns are read, how the
 * file name is built and which SignDownFile method is called.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace UploadOperationLogic
{
    public class ExportBarForm : baseForm
    {
        #region 变量声明

        /// <summary>
        /// The first two texts are shown when there is nothing to export; the other three are
        /// written into a row's status cell when that row's download fails, one text per download
        /// type.
        /// </summary>
        private const string noWrongPltAlter = "没有问题图纸可供导出。";
        private const string noQualifiedPltAlter = "没有合格图纸可供导出。";
        private const string downloadWrongPltFailAlter = "下载失败(请核对图纸是否存在图审意见后自行生成问题图纸)";
        private const string downloadQualifiedPltFailAlter = "下载失败(请核对图纸是否为合格图纸)";
        private const string downloadPlanWrongPltFailAlter = "下载失败(请核对图纸是否为审核意见后自行生成问题图纸)";

        private string strSavePath = string.Empty;
        /// <summary>
        /// Counts successful downloads. The worker thread increments it and ShowMessage reads it
        /// for the summary.
        /// </summary>
        private int nDownFileNum;
        private DataTable m_dtExport = new DataTable();      //查询结果中待下载的pdf图纸【包括合格图纸和问题图纸
        /// <summary>
        /// Project id handed to SignDownFile. It is read from the first row's "Prjguid" for the
        /// plan types and stays empty for WrongPlt.
        /// </summary>
        private string m_strPrjGuid = string.Empty;
        /// <summary>
        /// Worker thread that is started in ExportBarForm_Load and aborted in
        /// ExportBarForm_FormClosing.
        /// </summary>
        private Thread th;
        private DelegateAddDataToDataGridView delegateAddDataToDataGridView;
        private DelegateAddReason delegateAddReason;
        private DelegateShowMessage delegateShowMessage;
        /// <summary>
        /// This default is replaced by the constructor's first statement.
        /// </summary>
        private FileUpDownloadHelper.DownloadType m_DownloadPltType = FileUpDownloadHelper.DownloadType.WrongPlt;

        private System.ComponentModel.IContainer components;
        private DataGridView dataGridViewDownFile;
        private ProgressBar progressBar1;
        private Label labpercent;
        private DataGridViewTextBoxColumn ColumnSubPrjname;
        private DataGridViewTextBoxColumn ColumnPltNum;
        private DataGridViewTextBoxColumn ColumnPltName;
        private DataGridViewTextBoxColumn ColumnStatus;
        private DataGridViewTextBoxColumn ColumnRowGuid;

        /// <summary>
        /// These signatures match the UI methods that the worker thread queues with BeginInvoke.
        /// </summary>
        private delegate void DelegateAddDataToDataGridView(DataRow row);
        private delegate void DelegateAddReason(string strReason);
        private delegate void DelegateShowMessage();

        #endregion

        #region 构造函数
        public ExportBarForm(DataTable dtExportPltInfo, string strPath, FileUpDownloadHelper.DownloadType fileDownloadType)
        {
            m_DownloadPltType = fileDownloadType;
            try
            {
                // A null or empty table shows the "no qualified drawings" text only for
                // PlanQualifiedDrawing and the other text for every other type, then returns
                // before InitializeComponent runs.
                if (dtExportPltInfo == null || dtExportPltInfo.Rows.Count < 1)
                {
                    if (!m_DownloadPltType.Equals(FileUpDownloadHelper.DownloadType.PlanQualifiedDrawing))
                    {
                        MessageBox.Show(noWrongPltAlter);
                    }
                    else
                    {
                        MessageBox.Show(noQualifiedPltAlter);
                    }
                    return;
                }
                m_dtExport = dtExportPltInfo;
                // An empty path also returns before the controls are created.
                if (string.IsNullOrEmpty(strPath))
                {
                    return;
                }
                strSavePath = strPath;
                InitializeComponent();
                // The maximum equals the row count, so AddDataToDataGridView can step the bar once
                // per row.
                progressBar1.Maximum = dtExportPltInfo.Rows.Count;
                // For the plan types, the first row's project guid is used for every row's
                // download.
                if (!m_DownloadPltType.Equals(FileUpDownloadHelper.DownloadType.WrongPlt))
                {
                    m_strPrjGuid = Convert.ToString(m_dtExport.Rows[0]["Prjguid"]);
                }
                delegateAddDataToDataGridView = new DelegateAddDataToDataGridView(AddDataToDataGridView);
                delegateAddReason = new DelegateAddReason(AddReason);
                delegateShowMessage = new DelegateShowMessage(ShowMessage);
                // Columns come only from InitializeComponent, and AddDataToDataGridView fills the
                // rows by hand.
                dataGridViewDownFile.AutoGenerateColumns = false;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region 事件

        private void ExportBarForm_Load(object sender, EventArgs e)
        {
            // For the plan types, AddDataToDataGridView writes PrjName into this column, so the
            // header is changed to match.
            if (!m_DownloadPltType.Equals(FileUpDownloadHelper.DownloadType.WrongPlt))
            {
                ColumnSubPrjname.HeaderText = "项目名称";
            }
            progressBar1.Visible = true;
            labpercent.Visible = true;
            // IsBackground lets the process exit without waiting for this thread.
            th = new Thread(DownLoadFile);
            th.IsBackground = true;
            th.Start();

        }

        private void DownLoadFile()
        {
            try
            {
                // One SignDownFile instance serves every row in the loop.
                SignDownFile signDownFile = new SignDownFile(m_strPrjGuid);
                foreach (DataRow dr in m_dtExport.Rows)
                {
                    try
                    {
                        // BeginInvoke runs queued calls in order on the UI thread, so this row
                        // exists before AddReason writes its status into the last grid row.
                        this.BeginInvoke(delegateAddDataToDataGridView, dr);      //属于异步执行
                        this.BeginInvoke(delegateAddReason, "正在下载");
                        string strFilename = string.Empty;
                        if (m_DownloadPltType.Equals(FileUpDownloadHelper.DownloadType.WrongPlt))
                        {

                            // Example: with save path C:\out, SubPrjName "A", pltname "B" and
                            // pltnum "1", this gives C:\out\A_B_1.pdf. The plan types use
                            // pltnum_pltname instead, and the qualified type appends FileExtension
                            // as it is, so ".dwg" gives C:\out\1_B.dwg.
                            strFilename = string.Format("{0}\\{1}_{2}_{3}.pdf", strSavePath, dr["SubPrjName"].ToString(), dr["pltname"].ToString(), dr["pltnum"].ToString());
                        }
                        else if (m_DownloadPltType.Equals(FileUpDownloadHelper.DownloadType.PlanWrongPlt))
                        {
                            strFilename = string.Format("{0}\\{1}{2}", strSavePath, dr["pltnum"].ToString() + "_" + dr["pltname"].ToString(), ".pdf");
                        }
                        else
                        {
                            strFilename = string.Format("{0}\\{1}{2}", strSavePath, dr["pltnum"].ToString() + "_" + dr["pltname"].ToString(), dr["FileExtension"].ToString());
                        }

                        if (File.Exists(strFilename))
                        {
                            File.Delete(strFilename);
                        }
                        string strResult = string.Empty;
                        bool bo = false;
                        // The remote name is rowguid + ".pdf" for WrongPlt, pltGuid + ".pdf" for
                        // PlanWrongPlt, and OkPltGuid + FileExtension for qualified drawings.
                        if (m_DownloadPltType.Equals(FileUpDownloadHelper.DownloadType.WrongPlt))
                        {
                            bo = signDownFile.DownloadCensorPltFile(string.Format("{0}.pdf", dr["rowguid"].ToString()), strFilename, ref strResult);   //下载问题图纸
                        }
                        else if (m_DownloadPltType.Equals(FileUpDownloadHelper.DownloadType.PlanWrongPlt))
                        {
                            bo = signDownFile.DownloadPlanWrongDrawing(string.Format("{0}{1}", dr["pltGuid"].ToString(), ".pdf"), strFilename, ref strResult);   //下载问题图纸
                        }
                        else
                        {
                            bo = signDownFile.DownloadPlanQualifiedDrawing(string.Format("{0}{1}", dr["OkPltGuid"].ToString(), dr["FileExtension"].ToString()), strFilename, ref strResult);   //下载合格图纸
                        }
                        // On success the counter goes up. On failure the status text depends on
                        // the download type.
                        if (bo)
                        {
                            nDownFileNum++;
                            this.BeginInvoke(delegateAddReason, "下载成功");
                        }
                        else
                        {
                            if (m_DownloadPltType.Equals(FileUpDownloadHelper.DownloadType.WrongPlt))
                            {
                                this.BeginInvoke(delegateAddReason, downloadWrongPltFailAlter);
                            }
                            else if (m_DownloadPltType.Equals(FileUpDownloadHelper.DownloadType.PlanWrongPlt))
                            {
                                this.BeginInvoke(delegateAddReason, downloadPlanWrongPltFailAlter);
                            }
                            else
                            {
                                this.BeginInvoke(delegateAddReason, downloadQualifiedPltFailAlter);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception on one row is reported and the loop moves on to the next
                        // row.
                        MessageBox.Show(ex.Message);
                    }
                }
                // This is queued after every row update, so the summary appears after the last
                // status is set.
                this.BeginInvoke(delegateShowMessage);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Runs on the UI thread. WrongPlt rows fill the first and hidden columns from SubPrjName
        /// and rowguid; the other types use PrjName and PrjGuid. The progress bar is stepped by one
        /// but never past its maximum.
        /// </summary>
        private void AddDataToDataGridView(DataRow row)
        {
            int r = dataGridViewDownFile.Rows.Add();
            if (m_DownloadPltType.Equals(FileUpDownloadHelper.DownloadType.WrongPlt))
            {
                dataGridViewDownFile.Rows[r].Cells["ColumnSubPrjname"].Value = Convert.ToString(row["SubPrjName"]);
                dataGridViewDownFile.Rows[r].Cells["ColumnRowGuid"].Value = Convert.ToString(row["rowguid"]);
            }
            else
            {
                dataGridViewDownFile.Rows[r].Cells["ColumnSubPrjname"].Value = Convert.ToString(row["PrjName"]);
                dataGridViewDownFile.Rows[r].Cells["ColumnRowGuid"].Value = Convert.ToString(row["PrjGuid"]);
            }
            dataGridViewDownFile.Rows[r].Cells["ColumnPltNum"].Value = Convert.ToString(row["pltnum"]);
            dataGridViewDownFile.Rows[r].Cells["ColumnPltName"].Value = Convert.ToString(row["pltname"]);
            if (progressBar1.Value < progressBar1.Maximum)
            {
                progressBar1.Value += 1;
            }
        }

        private void AddReason(string strReason)
        {
            double l = 0;
            // The share is grid rows so far divided by total rows, and "0%" formats it as a
            // percentage. For example, 3 rows out of 4 gives 0.75, shown as "75%已导出".
            l = Convert.ToDouble(dataGridViewDownFile.Rows.Count) / Convert.ToDouble(m_dtExport.Rows.Count);
            labpercent.Text = l.ToString("0%") + "已导出";
            // The last grid row is the one most recently added by AddDataToDataGridView, which is
            // the row being downloaded.
            dataGridViewDownFile.Rows[dataGridViewDownFile.Rows.Count - 1].Cells["ColumnStatus"].Value = strReason;
            dataGridViewDownFile.ClearSelection();

            dataGridViewDownFile.CurrentCell = dataGridViewDownFile.Rows[dataGridViewDownFile.Rows.Count - 1].Cells[0];     //列表控件一定要有一个可见的焦点。再之前一定要先执行 ClearSelection()
        }

        /// <summary>
        /// Hides the bar but keeps the percentage label visible. The failure count is the total
        /// minus the successes; for example, 10 rows with 7 successes reports 3 failures.
        /// </summary>
        private void ShowMessage()
        {
            progressBar1.Visible = false;
            labpercent.Visible = true;
            MessageBox.Show(string.Format("共导出{0}张，其中{1}张导出成功，{2}张导出失败。", m_dtExport.Rows.Count, nDownFileNum, Math.Abs(m_dtExport.Rows.Count - nDownFileNum)));
        }
        #endregion

        /// <summary>
        /// Aborts the worker if it was started, and sets DialogResult to OK however the export
        /// ended.
        /// </summary>
        private void ExportBarForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (th != null)
            {
                th.Abort();
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Disposes the designer's component container before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the dialog layout. The grid is read-only and selects whole rows, its status
        /// column fills the remaining width, and the guid column stays hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridViewDownFile = new DataGridView();
            this.progressBar1 = new ProgressBar();
            this.labpercent = new Label();
            this.ColumnSubPrjname = new DataGridViewTextBoxColumn();
            this.ColumnPltNum = new DataGridViewTextBoxColumn();
            this.ColumnPltName = new DataGridViewTextBoxColumn();
            this.ColumnStatus = new DataGridViewTextBoxColumn();
            this.ColumnRowGuid = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDownFile)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewDownFile
            // 
            this.dataGridViewDownFile.AllowUserToAddRows = false;
            this.dataGridViewDownFile.AllowUserToDeleteRows = false;
            this.dataGridViewDownFile.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridViewDownFile.BackgroundColor = SystemColors.Control;
            this.dataGridViewDownFile.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewDownFile.Columns.AddRange(new DataGridViewColumn[] {
            this.ColumnSubPrjname,
            this.ColumnPltNum,
            this.ColumnPltName,
            this.ColumnStatus,
            this.ColumnRowGuid});
            this.dataGridViewDownFile.Location = new Point(12, 11);
            this.dataGridViewDownFile.Name = "dataGridViewDownFile";
            this.dataGridViewDownFile.ReadOnly = true;
            this.dataGridViewDownFile.RowTemplate.Height = 23;
            this.dataGridViewDownFile.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewDownFile.Size = new Size(495, 234);
            this.dataGridViewDownFile.TabIndex = 0;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new Point(12, 251);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(328, 10);
            this.progressBar1.Style = ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 1;
            this.progressBar1.Visible = false;
            // 
            // labpercent
            // 
            this.labpercent.AutoSize = true;
            this.labpercent.Location = new Point(343, 249);
            this.labpercent.Name = "labpercent";
            this.labpercent.Size = new Size(17, 12);
            this.labpercent.TabIndex = 2;
            this.labpercent.Text = "0%";
            this.labpercent.Visible = false;
            // 
            // ColumnSubPrjname
            // 
            this.ColumnSubPrjname.DataPropertyName = "SubPrjName";
            this.ColumnSubPrjname.HeaderText = "单体名称";
            this.ColumnSubPrjname.Name = "ColumnSubPrjname";
            this.ColumnSubPrjname.ReadOnly = true;
            this.ColumnSubPrjname.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnPltNum
            // 
            this.ColumnPltNum.DataPropertyName = "pltnum";
            this.ColumnPltNum.HeaderText = "图号";
            this.ColumnPltNum.Name = "ColumnPltNum";
            this.ColumnPltNum.ReadOnly = true;
            this.ColumnPltNum.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnPltName
            // 
            this.ColumnPltName.DataPropertyName = "pltname";
            this.ColumnPltName.HeaderText = "图名";
            this.ColumnPltName.Name = "ColumnPltName";
            this.ColumnPltName.ReadOnly = true;
            this.ColumnPltName.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnStatus
            // 
            this.ColumnStatus.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnStatus.HeaderText = "状态";
            this.ColumnStatus.Name = "ColumnStatus";
            this.ColumnStatus.ReadOnly = true;
            this.ColumnStatus.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnRowGuid
            // 
            this.ColumnRowGuid.DataPropertyName = "rowguid";
            this.ColumnRowGuid.HeaderText = "pltguid";
            this.ColumnRowGuid.Name = "ColumnRowGuid";
            this.ColumnRowGuid.ReadOnly = true;
            this.ColumnRowGuid.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.ColumnRowGuid.Visible = false;
            // 
            // ExportBarForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(519, 269);
            this.Controls.Add(this.labpercent);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.dataGridViewDownFile);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportBarForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "下载进度";
            this.Load += new EventHandler(this.ExportBarForm_Load);
            this.FormClosing += new FormClosingEventHandler(this.ExportBarForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDownFile)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
