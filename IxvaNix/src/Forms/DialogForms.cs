/*
 * Builds the program's small modal dialogs in code; every dialog except the progress window shares
 * DialogBase's OK/Cancel strip. Each dialog fills its content from the table or row it is given,
 * or from project and dictionary data. After ShowDialog returns OK, the caller reads the result
 * from a public field or property. Checks and side effects run in OnFormClosing, where setting
 * e.Cancel keeps the dialog open: PrjList requires a selected row, and AddDrawingForm uploads the
 * chosen file before the row is accepted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using UploadOperationLogic;

namespace IxvaNix
{
    /// <summary>
    /// 进度窗口
    /// </summary>
    public class ProgressBarForm : Form
    {
        public Label lb;
        public ProgressBar pb;

        public ProgressBarForm()
        {
            lb = new Label();
            lb.Dock = DockStyle.Top;
            lb.Height = 30;
            lb.Text = "正在处理，请稍候...";
            lb.TextAlign = ContentAlignment.MiddleLeft;
            pb = new ProgressBar();
            pb.Dock = DockStyle.Top;
            pb.Height = 20;
            // Both controls dock to the top. The control added last is docked first, so the label
            // sits above the bar within the 60-pixel client area.
            Controls.Add(pb);
            Controls.Add(lb);
            ClientSize = new Size(360, 60);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            // With no control box the window has no close button, so only code can close it.
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            Text = "请稍候";
        }
    }

    /// <summary>
    /// 对话框的共同布局：内容区与确定 / 取消按钮
    /// </summary>
    internal class DialogBase : BaseForm
    {
        protected readonly Button btnOK = new Button();
        protected readonly Button btnCancel = new Button();

        protected DialogBase() : this(null) { }

        /// <summary>
        /// Both buttons close the dialog with their own DialogResult, so derived forms check
        /// DialogResult in OnFormClosing to tell OK from Cancel. The row is passed on to BaseForm.
        /// </summary>
        protected DialogBase(DataRow row)
            : base(row)
        {
            btnOK.Text = "确定(&O)";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Name = "btnOK";
            btnCancel.Text = "取消(&C)";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 34;
            // With right-to-left flow, Cancel, which is added first, sits at the right edge and OK
            // sits to its left.
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOK);
            Controls.Add(buttons);
            // Enter presses OK and Esc presses Cancel.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ShowInTaskbar = false;
        }

        /// <summary>在内容区添加一个带标题的输入框</summary>
        protected ECATextBox AddField(string caption, string fieldName, bool required, int top)
        {
            Label label = new Label();
            label.Text = caption + "：";
            // Each field takes one row at the given top; the caption is moved down 3 pixels to
            // line up with the text in the box.
            label.Location = new Point(12, top + 3);
            label.AutoSize = true;
            Controls.Add(label);
            ECATextBox box = new ECATextBox();
            box.DataFieldName = fieldName;
            box.DataFieldDisplayName = caption;
            box.ValidatorEnabled = required;
            box.Location = new Point(110, top);
            box.Width = 260;
            // The "txt" + field name naming is how AddDrawingForm later finds txtFileName and
            // txtFileCode through Controls[…].
            box.Name = "txt" + fieldName;
            Controls.Add(box);
            return box;
        }

        protected DataGridView AddGrid(object dataSource, bool readOnly)
        {
            DataGridView grid = NewGrid(dataSource, readOnly);
            Controls.Add(grid);
            // BringToFront puts the grid at the front of the z-order, so it is docked last and its
            // Fill uses only the space the button strip leaves.
            grid.BringToFront();
            return grid;
        }

        /// <summary>整行选择、列宽填满的表格</summary>
        public static DataGridView NewGrid(object dataSource, bool readOnly)
        {
            // The method is static and does not add the grid to any container; DrawingList uses it
            // directly for its own layout.
            DataGridView grid = new DataGridView();
            grid.Dock = DockStyle.Fill;
            grid.DataSource = dataSource;
            grid.ReadOnly = readOnly;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.BackgroundColor = Color.White;
            return grid;
        }

        /// <summary>双击一行即确定</summary>
        protected void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // PerformClick closes the dialog with OK, just as a real click would, so the same
            // OnFormClosing checks run. The event arguments are not inspected, so a double-click
            // anywhere in the grid confirms.
            btnOK.PerformClick();
        }
    }

    /// <summary>
    /// 检索到的项目列表，确定时 dr 为选中的项目
    /// </summary>
    internal class PrjList : DialogBase
    {
        /// <summary>
        /// Set only when the dialog closes with OK and a row is current; otherwise it stays null.
        /// </summary>
        public DataRow dr;
        private readonly DataGridView grid;

        public PrjList(DataTable dtblPrj)
        {
            Name = "PrjList";
            Text = "请选择项目";
            ClientSize = new Size(640, 320);
            grid = AddGrid(dtblPrj, true);
            grid.CellDoubleClick += new DataGridViewCellEventHandler(grid_CellDoubleClick);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                // Cancelling the close keeps the list open so the user can still pick a row.
                if (grid.CurrentRow == null)
                {
                    ECAUtility.ShowInfo("请您选择项目！", this);
                    e.Cancel = true;
                    return;
                }
                // The grid is bound to the DataTable, so DataBoundItem is a DataRowView, and its
                // Row is the row from dtblPrj itself.
                dr = ((DataRowView)grid.CurrentRow.DataBoundItem).Row;
            }
            base.OnFormClosing(e);
        }
    }

    /// <summary>
    /// 补充数据包中人员的身份证号（IDCode 列可编辑）
    /// </summary>
    internal class ConfirmUserForm : DialogBase
    {
        private readonly DataGridView grid;

        public ConfirmUserForm(DataTable dtblUserInfo)
        {
            Text = "补充身份证号";
            ClientSize = new Size(560, 320);
            grid = AddGrid(dtblUserInfo, false);
            grid.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(grid_DataBindingComplete);
            FormClosing += new FormClosingEventHandler(ConfirmUserForm_FormClosing);
        }

        private void grid_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            foreach (DataGridViewColumn column in grid.Columns)
                column.ReadOnly = column.DataPropertyName != "IDCode";
        }

        private void ConfirmUserForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Commits a cell that is still in edit mode, so the last typed ID reaches dtblUserInfo
            // before the caller reads the table.
            grid.EndEdit();
        }
    }

    /// <summary>
    /// 快速添加专业：勾选专业字典中尚未添加的专业
    /// </summary>
    internal class AddSpecForm : DialogBase
    {
        private readonly CheckedListBox list = new CheckedListBox();

        public AddSpecForm()
        {
            Text = "快速添加专业";
            ClientSize = new Size(300, 360);
            // Collects the names already in the project. Rows marked Deleted are skipped because
            // reading their current values throws.
            List<string> existing = new List<string>();
            foreach (DataRow row in Project.Instance.CurrPrjData.dtblSpec.Rows)
                if (row.RowState != DataRowState.Deleted) existing.Add(row["SpecName"].ToString());
            foreach (DataRow row in SysDic.dtblSpecDic.Rows)
            {
                // Quotes in the id are doubled so the Select filter stays well formed for any id.
                string name = row["dicName"].ToString();
                // Group nodes (rows that are a parent of another row) are not disciplines.
                if (SysDic.dtblSpecDic.Select("pid = '" + row["id"].ToString().Replace("'", "''") + "'").Length == 0 && !existing.Contains(name))
                    list.Items.Add(name);
            }
            list.Dock = DockStyle.Fill;
            list.CheckOnClick = true;
            Controls.Add(list);
            list.BringToFront();
        }

        public string[] ArrSpecInfo
        {
            get
            {
                // Returns the checked names in list order, or an empty array when nothing is
                // checked.
                string[] names = new string[list.CheckedItems.Count];
                list.CheckedItems.CopyTo(names, 0);
                return names;
            }
        }
    }

    /// <summary>
    /// 材料目录名称
    /// </summary>
    internal class AddMaterialCatalogForm : DialogBase
    {
        public AddMaterialCatalogForm(DataRow row)
            : base(row)
        {
            Text = "目录信息";
            ClientSize = new Size(390, 80);
            AddField("目录名称", "catalogName", true, 12);
        }
    }

    /// <summary>
    /// 标记图纸的联合图审部门
    /// </summary>
    internal class MarkUnitedCensorDepartmentsForm : DialogBase
    {
        private readonly CheckedListBox list = new CheckedListBox();

        public MarkUnitedCensorDepartmentsForm()
        {
            Text = "标记联合图审部门";
            ClientSize = new Size(360, 220);
            // Each fixed department name is prefixed with TuShenClient.g_UserInfo.CityName, so the
            // strings the caller gets back include the city.
            string city = TuShenClient.g_UserInfo.CityName;
            foreach (string department in new string[] { "市人民防空办公室", "市公安消防支队", "市城市管理和行政执法局", "市风景园林管理局", "市住房和城乡建设局（城市建设科）", "市公安局", "市住房和城乡建设局（勘察建设科）" })
                list.Items.Add(city + department);
            list.Dock = DockStyle.Fill;
            list.CheckOnClick = true;
            Controls.Add(list);
            list.BringToFront();
        }

        /// <summary>选中的部门，以逗号分隔</summary>
        public string SelectedDepartments
        {
            get
            {
                // Order follows the list, not the order in which items were checked; the result is
                // an empty string when nothing is checked.
                string[] names = new string[list.CheckedItems.Count];
                list.CheckedItems.CopyTo(names, 0);
                return string.Join(",", names);
            }
        }
    }

    /// <summary>
    /// 从表中选择行
    /// </summary>
    internal class SelectDataForm : DialogBase
    {
        private readonly DataGridView grid;

        public SelectDataForm(DataTable source, string title, bool singleSelect)
        {
            Text = title;
            ClientSize = new Size(520, 320);
            grid = AddGrid(source, true);
            // When singleSelect is false, Ctrl- and Shift-clicks can select several rows.
            grid.MultiSelect = !singleSelect;
            grid.CellDoubleClick += new DataGridViewCellEventHandler(grid_CellDoubleClick);
        }

        public DataTable SelectedData
        {
            get
            {
                // Clone copies the columns but no rows, so the result has the source's schema.
                // ImportRow then copies each selected row with its values and row state.
                DataTable result = ((DataTable)grid.DataSource).Clone();
                // Rows in the grid's order, whatever order they were selected in.
                foreach (DataGridViewRow row in grid.Rows)
                    if (row.Selected)
                        result.ImportRow(((DataRowView)row.DataBoundItem).Row);
                return result;
            }
        }
    }

    /// <summary>
    /// 添加 / 修改单张图纸：图名、图号和文件；确定时上传所选文件（文件名为图纸的 row_guid）
    /// </summary>
    internal class AddDrawingForm : DialogBase
    {
        private readonly ECATextBox txtFilePath;
        private readonly bool isNew;

        public AddDrawingForm(DataRow drawingRow)
            : base(drawingRow)
        {
            Text = "图纸信息";
            ClientSize = new Size(470, 140);
            // A row counts as new only if it is Added and still has no name, for example a freshly
            // added row with FileName "". In that case the file field is required; when editing an
            // existing drawing, choosing a file is optional.
            isNew = drawingRow.RowState == DataRowState.Added && string.IsNullOrEmpty(drawingRow["FileName"].ToString());
            AddField("图名", "FileName", true, 12);
            AddField("图号", "FileCode", true, 42);
            // Read-only, so the path can only come from the Browse dialog.
            txtFilePath = AddField("文件", "FilePath", isNew, 72);
            txtFilePath.ReadOnly = true;
            Button browse = new Button();
            browse.Text = "浏览...";
            browse.Location = new Point(380, 71);
            browse.Name = "btnBrowse";
            browse.Click += new EventHandler(btnBrowse_Click);
            Controls.Add(browse);
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "图纸文件(*.dwf;*.pdf)|*.dwf;*.pdf";
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                txtFilePath.Text = dialog.FileName;
                string name = string.Empty, code = string.Empty, reason;
                ECAUtility.AnalysisDrawingFileName(dialog.FileName, ref name, ref code, out reason);
                // The parsed name and code fill only empty boxes, so anything the user has already
                // typed is kept.
                if (Controls["txtFileName"].Text == string.Empty) Controls["txtFileName"].Text = name;
                if (Controls["txtFileCode"].Text == string.Empty) Controls["txtFileCode"].Text = code;
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Base runs first; if it cancelled the close, the upload below is skipped.
            base.OnFormClosing(e);
            string path = txtFilePath.Text;
            // A new file is chosen only when the path differs from the one stored in the row.
            if (e.Cancel || DialogResult != DialogResult.OK || path == string.Empty || (!isNew && path == CurrentRow["FilePath"].ToString()))
                return;
            // The file is uploaded under the row's row_guid, so replacing an existing drawing's
            // file reuses the same name. If the upload fails, the dialog stays open and
            // FileExtension and isDraw are left unchanged.
            string errMsg = string.Empty;
            if (!ECAUtility.UploadFile(CurrentRow["row_guid"].ToString(), path, ref errMsg))
            {
                ECAUtility.ShowError("文件上传失败！原因：\r\n" + errMsg, this);
                e.Cancel = true;
                return;
            }
            string extension = Path.GetExtension(path);
            CurrentRow["FileExtension"] = extension;
            // isDraw is "1" for .dwf in any letter case, e.g. PLAN.DWF, and "0" for .pdf.
            CurrentRow["isDraw"] = extension.ToUpper() == ".DWF" ? "1" : "0";
        }
    }
}
