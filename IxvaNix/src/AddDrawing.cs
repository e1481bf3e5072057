/*
 * Shows the current project's disciplines and sub-projects as a tree, beside a grid of the
 * drawings that belong to the selected sub-project, and lets the user add, batch upload, edit,
 * delete, reorder, mark and preview those drawings. The constructor builds a DataSet that links a
 * flat SubPrj node table to the project's shared drawing table through the SubPrjDrawing relation.
 * The tree binds to the node table, and the grid binds to a child BindingSource that follows the
 * current SubPrj row through that relation. Single adds and deletes go through the cmd operate
 * object, whose events fill new rows from the selected node and remove stored files. Batch upload,
 * department marking and sort saving write to the shared drawing table and then submit it through
 * ProjectDataSubmit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using IxvaNix.Properties;
using UploadOperationLogic;
using WebService;

namespace IxvaNix
{
	internal class AddDrawing : BaseForm
	{

		private const string columnUnitedCensorDepartmentsName = "ColumnUnitedCensorDepartments";

		private IContainer components;

		private RENTEVIATreeView treeView1;

		private ToolStrip toolStrip1;

		private ToolStripButton tslAddDrawing;

		private ToolStripButton tslDeleteDrawing;

		private ToolStripButton tslModifyDrawing;

		private ImageList imageList1;

		private Label lbCurrentPath;

		private ECADataGridView dgvDrawing;

		private Label label1;

		private MoveDgvr moveDgvr1;

		private ToolStripButton tsbSaveSort;

		private ToolTip toolTip1;

		private ToolStripButton tsbBatchUpload;

		private OpenFileDialog openFileDialog1;

		private SplitContainer splitContainer1;

		private ToolStripButton toolStripButton1;

		private Label label2;

		private ToolStripButton tsBtnMarkUnitedCensorDepartments;

		private DataGridViewTextBoxColumn SpecManager;

		private DataGridViewTextBoxColumn row_guid;

		private DataGridViewTextBoxColumn SJR;

		private DataGridViewTextBoxColumn FileName;

		private DataGridViewTextBoxColumn FileCode;

		private DataGridViewTextBoxColumn ColumnUnitedCensorDepartments;

		private DataGridViewTextBoxColumn UploaderName;

		private DataGridViewTextBoxColumn UploaderID;

		private DataGridViewTextBoxColumn ColumnIsUpload;

		/// <summary>
		/// Set by every row move and cleared only by a successful save in tsbSaveSort_Click, so it
		/// gates whether the sort button does anything.
		/// </summary>
		private bool isMove;

		/// <summary>
		/// Binds the SubPrj node table for the tree and is the parent source that the grid's
		/// SubPrjDrawing source follows.
		/// </summary>
		private BindingSource bsTreeView;

		/// <summary>
		/// Created in the constructor only after the grid has its data source. Its AfterItemCreated
		/// and AfterItemsDeleted events are the hooks this form uses to fill new rows and delete
		/// files.
		/// </summary>
		private ECADataOperate<ECADataGridView> cmd;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The tree's DisplayMember, NodeFieldName and PNodeFieldName name the NodeName, NodeGuid
		/// and PNodeGuid columns that CreateSpecSubPrjDataSet builds. The grid's DataPropertyName
		/// values must match the drawing table's columns. ColumnIsUpload and
		/// ColumnUnitedCensorDepartments have no source column until the constructor merges them
		/// in.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(AddDrawing));
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			this.treeView1 = new RENTEVIATreeView();
			this.imageList1 = new ImageList(this.components);
			this.toolStrip1 = new ToolStrip();
			this.tslAddDrawing = new ToolStripButton();
			this.tsbBatchUpload = new ToolStripButton();
			this.tslModifyDrawing = new ToolStripButton();
			this.tslDeleteDrawing = new ToolStripButton();
			this.tsbSaveSort = new ToolStripButton();
			this.tsBtnMarkUnitedCensorDepartments = new ToolStripButton();
			this.toolStripButton1 = new ToolStripButton();
			this.lbCurrentPath = new Label();
			this.label1 = new Label();
			this.toolTip1 = new ToolTip(this.components);
			this.moveDgvr1 = new MoveDgvr();
			this.openFileDialog1 = new OpenFileDialog();
			this.dgvDrawing = new ECADataGridView();
			this.splitContainer1 = new SplitContainer();
			this.label2 = new Label();
			this.SpecManager = new DataGridViewTextBoxColumn();
			this.row_guid = new DataGridViewTextBoxColumn();
			this.SJR = new DataGridViewTextBoxColumn();
			this.FileName = new DataGridViewTextBoxColumn();
			this.FileCode = new DataGridViewTextBoxColumn();
			this.ColumnUnitedCensorDepartments = new DataGridViewTextBoxColumn();
			this.UploaderName = new DataGridViewTextBoxColumn();
			this.UploaderID = new DataGridViewTextBoxColumn();
			this.ColumnIsUpload = new DataGridViewTextBoxColumn();
			this.toolStrip1.SuspendLayout();
			((ISupportInitialize)this.dgvDrawing).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			base.SuspendLayout();
			this.treeView1.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.treeView1.BackColor = Color.MintCream;
			this.treeView1.DataSource = null;
			this.treeView1.DisplayMember = "NodeName";
			this.treeView1.HideSelection = false;
			this.treeView1.ImageIndex = 0;
			this.treeView1.ImageList = this.imageList1;
			this.treeView1.ItemHeight = 20;
			this.treeView1.Location = new Point(0, 27);
			this.treeView1.Name = "treeView1";
			this.treeView1.NodeFieldName = "NodeGuid";
			this.treeView1.PNodeFieldName = "PNodeGuid";
			this.treeView1.SelectedImageIndex = 0;
			this.treeView1.ShowNodeToolTips = true;
			this.treeView1.Size = new Size(232, 486);
			this.treeView1.TabIndex = 1;
			this.treeView1.AfterCollapse += new TreeViewEventHandler(this.treeView1_AfterCollapse);
			this.treeView1.AfterExpand += new TreeViewEventHandler(this.treeView1_AfterExpand);
			this.treeView1.AfterSelect += new TreeViewEventHandler(this.treeView1_AfterSelect);
			this.imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
			this.imageList1.TransparentColor = Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "FolderClosed.png");
			this.imageList1.Images.SetKeyName(1, "FolderOpened.png");
			this.toolStrip1.BackColor = Color.Transparent;
			this.toolStrip1.Items.AddRange(new ToolStripItem[]
			{
				this.tslAddDrawing,
				this.tsbBatchUpload,
				this.tslModifyDrawing,
				this.tslDeleteDrawing,
				this.tsbSaveSort,
				this.tsBtnMarkUnitedCensorDepartments,
				this.toolStripButton1
			});
			this.toolStrip1.Location = new Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new Size(656, 25);
			this.toolStrip1.TabIndex = 4;
			this.toolStrip1.Text = "toolStrip1";
			this.tslAddDrawing.Image = Resources.Add;
			this.tslAddDrawing.ImageTransparentColor = Color.Magenta;
			this.tslAddDrawing.Name = "tslAddDrawing";
			this.tslAddDrawing.Size = new Size(52, 22);
			this.tslAddDrawing.Text = "添加";
			this.tslAddDrawing.ToolTipText = "专业节点无法添加数据";
			this.tslAddDrawing.Click += new EventHandler(this.tslAddDrawing_Click);
			this.tsbBatchUpload.Image = Resources.BatchAdd;
			this.tsbBatchUpload.ImageTransparentColor = Color.Magenta;
			this.tsbBatchUpload.Name = "tsbBatchUpload";
			this.tsbBatchUpload.Size = new Size(76, 22);
			this.tsbBatchUpload.Text = "批量添加";
			this.tsbBatchUpload.Click += new EventHandler(this.tsbBatchUpload_Click);
			this.tslModifyDrawing.Image = Resources.Modify;
			this.tslModifyDrawing.ImageTransparentColor = Color.Magenta;
			this.tslModifyDrawing.Name = "tslModifyDrawing";
			this.tslModifyDrawing.Size = new Size(52, 22);
			this.tslModifyDrawing.Text = "修改";
			this.tslModifyDrawing.Click += new EventHandler(this.tslModifyDrawing_Click);
			this.tslDeleteDrawing.Image = Resources.Delete;
			this.tslDeleteDrawing.ImageTransparentColor = Color.Magenta;
			this.tslDeleteDrawing.Name = "tslDeleteDrawing";
			this.tslDeleteDrawing.Size = new Size(52, 22);
			this.tslDeleteDrawing.Text = "删除";
			this.tslDeleteDrawing.Click += new EventHandler(this.tslDeleteDrawing_Click);
			this.tsbSaveSort.Image = Resources.Save;
			this.tsbSaveSort.ImageTransparentColor = Color.Magenta;
			this.tsbSaveSort.Name = "tsbSaveSort";
			this.tsbSaveSort.Size = new Size(76, 22);
			this.tsbSaveSort.Text = "保存排序";
			this.tsbSaveSort.ToolTipText = "保存排序";
			this.tsbSaveSort.Click += new EventHandler(this.tsbSaveSort_Click);
			this.tsBtnMarkUnitedCensorDepartments.Image = Resources.Material;
			this.tsBtnMarkUnitedCensorDepartments.ImageTransparentColor = Color.Magenta;
			this.tsBtnMarkUnitedCensorDepartments.Name = "tsBtnMarkUnitedCensorDepartments";
			this.tsBtnMarkUnitedCensorDepartments.Size = new Size(124, 22);
			this.tsBtnMarkUnitedCensorDepartments.Text = "标记联合图审部门";
			this.tsBtnMarkUnitedCensorDepartments.Click += new EventHandler(this.tsBtnMarkUnitedCensorDepartments_Click);
			this.toolStripButton1.Image = (Image)resources.GetObject("toolStripButton1.Image");
			this.toolStripButton1.ImageTransparentColor = Color.Magenta;
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Size = new Size(52, 22);
			this.toolStripButton1.Text = "预览";
			this.toolStripButton1.Visible = false;
			this.toolStripButton1.Click += new EventHandler(this.toolStripButton1_Click);
			this.lbCurrentPath.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.lbCurrentPath.ForeColor = Color.Maroon;
			this.lbCurrentPath.Location = new Point(0, 0);
			this.lbCurrentPath.Name = "lbCurrentPath";
			this.lbCurrentPath.Size = new Size(232, 27);
			this.lbCurrentPath.TabIndex = 13;
			this.lbCurrentPath.TextAlign = ContentAlignment.MiddleLeft;
			this.label1.AutoSize = true;
			this.label1.ForeColor = Color.Red;
			this.label1.Location = new Point(9, 232);
			this.label1.Name = "label1";
			this.label1.Size = new Size(197, 12);
			this.label1.TabIndex = 15;
			this.label1.Text = "请在目录编制中添加专业及单体信息";
			this.label1.Visible = false;
			this.moveDgvr1.Location = new Point(441, 1);
			this.moveDgvr1.Name = "moveDgvr1";
			this.moveDgvr1.Size = new Size(119, 23);
			this.moveDgvr1.TabIndex = 16;
			this.toolTip1.SetToolTip(this.moveDgvr1, "排完序后记得保存哦！");
			this.moveDgvr1.RowMove += new MoveDgvr.RowMoveEventHandler(this.moveDgvr1_RowMove);
			this.openFileDialog1.Filter = "图纸文件|*.dwf;*.pdf";
			this.openFileDialog1.Multiselect = true;
			this.openFileDialog1.Title = "请您选择文件";
			this.dgvDrawing.AllowUserToAddRows = false;
			this.dgvDrawing.AllowUserToDeleteRows = false;
			this.dgvDrawing.AllowUserToResizeRows = false;
			this.dgvDrawing.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.dgvDrawing.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvDrawing.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
			this.dgvDrawing.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvDrawing.Columns.AddRange(new DataGridViewColumn[]
			{
				this.SpecManager,
				this.row_guid,
				this.SJR,
				this.FileName,
				this.FileCode,
				this.ColumnUnitedCensorDepartments,
				this.UploaderName,
				this.UploaderID,
				this.ColumnIsUpload
			});
			dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle.BackColor = SystemColors.Window;
			dataGridViewCellStyle.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			dataGridViewCellStyle.ForeColor = SystemColors.ControlText;
			dataGridViewCellStyle.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle.WrapMode = DataGridViewTriState.False;
			this.dgvDrawing.DefaultCellStyle = dataGridViewCellStyle;
			this.dgvDrawing.Location = new Point(0, 27);
			this.dgvDrawing.Name = "dgvDrawing";
			this.dgvDrawing.ReadOnly = true;
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.BackColor = SystemColors.Control;
			dataGridViewCellStyle2.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
			this.dgvDrawing.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.dgvDrawing.RowTemplate.Height = 23;
			this.dgvDrawing.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dgvDrawing.Size = new Size(594, 486);
			this.dgvDrawing.TabIndex = 14;
			this.dgvDrawing.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvDrawing_CellDoubleClick);
			this.splitContainer1.Dock = DockStyle.Fill;
			this.splitContainer1.Location = new Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Panel1.Controls.Add(this.lbCurrentPath);
			this.splitContainer1.Panel1.Controls.Add(this.treeView1);
			this.splitContainer1.Panel1.Controls.Add(this.label1);
			this.splitContainer1.Panel2.Controls.Add(this.label2);
			this.splitContainer1.Panel2.Controls.Add(this.moveDgvr1);
			this.splitContainer1.Panel2.Controls.Add(this.toolStrip1);
			this.splitContainer1.Panel2.Controls.Add(this.dgvDrawing);
			this.splitContainer1.Size = new Size(892, 513);
			this.splitContainer1.SplitterDistance = 232;
			this.splitContainer1.TabIndex = 17;
			this.label2.AutoSize = true;
			this.label2.ForeColor = Color.Red;
			this.label2.Location = new Point(566, 7);
			this.label2.Name = "label2";
			this.label2.Size = new Size(299, 12);
			this.label2.TabIndex = 17;
			this.label2.Text = "上传图纸的人员与目录编制的需要一致，图纸为dwf格式";
			this.SpecManager.DataPropertyName = "SpecManager";
			this.SpecManager.HeaderText = "专业负责人";
			this.SpecManager.Name = "SpecManager";
			this.SpecManager.ReadOnly = true;
			this.SpecManager.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.row_guid.DataPropertyName = "row_guid";
			this.row_guid.HeaderText = "row_guid";
			this.row_guid.Name = "row_guid";
			this.row_guid.ReadOnly = true;
			this.row_guid.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.row_guid.Visible = false;
			this.SJR.DataPropertyName = "SJR";
			this.SJR.HeaderText = "设计人";
			this.SJR.Name = "SJR";
			this.SJR.ReadOnly = true;
			this.SJR.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.FileName.DataPropertyName = "FileName";
			this.FileName.FillWeight = 200f;
			this.FileName.HeaderText = "图文名";
			this.FileName.Name = "FileName";
			this.FileName.ReadOnly = true;
			this.FileName.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.FileCode.DataPropertyName = "FileCode";
			this.FileCode.HeaderText = "图文号";
			this.FileCode.Name = "FileCode";
			this.FileCode.ReadOnly = true;
			this.FileCode.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.ColumnUnitedCensorDepartments.DataPropertyName = "ColumnUnitedCensorDepartments";
			this.ColumnUnitedCensorDepartments.FillWeight = 700f;
			this.ColumnUnitedCensorDepartments.HeaderText = "联合图审部门";
			this.ColumnUnitedCensorDepartments.Name = "ColumnUnitedCensorDepartments";
			this.ColumnUnitedCensorDepartments.ReadOnly = true;
			this.ColumnUnitedCensorDepartments.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.ColumnUnitedCensorDepartments.Visible = false;
			this.UploaderName.DataPropertyName = "UploaderName";
			this.UploaderName.HeaderText = "上传人";
			this.UploaderName.Name = "UploaderName";
			this.UploaderName.ReadOnly = true;
			this.UploaderName.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.UploaderName.Visible = false;
			this.UploaderID.DataPropertyName = "UploaderID";
			this.UploaderID.HeaderText = "上传人身份证号";
			this.UploaderID.Name = "UploaderID";
			this.UploaderID.ReadOnly = true;
			this.UploaderID.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.UploaderID.Visible = false;
			this.ColumnIsUpload.DataPropertyName = "ColumnIsUpload";
			dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			dataGridViewCellStyle3.ForeColor = Color.Red;
			this.ColumnIsUpload.DefaultCellStyle = dataGridViewCellStyle3;
			this.ColumnIsUpload.FillWeight = 75f;
			this.ColumnIsUpload.HeaderText = "是否上传";
			this.ColumnIsUpload.Name = "ColumnIsUpload";
			this.ColumnIsUpload.ReadOnly = true;
			this.ColumnIsUpload.SortMode = DataGridViewColumnSortMode.NotSortable;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.MintCream;
			base.ClientSize = new Size(892, 513);
			base.Controls.Add(this.splitContainer1);
			base.FormBorderStyle = FormBorderStyle.None;
			this.MinimumSize = new Size(829, 513);
			base.Name = "AddDrawing";
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			((ISupportInitialize)this.dgvDrawing).EndInit();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			this.splitContainer1.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		public AddDrawing()
		{
			this.InitializeComponent();
			// The DataSet has to exist before either binding source, because the grid's source is
			// declared as the SubPrjDrawing member of the tree's source.
			DataSet dataSet = this.CreateSpecSubPrjDataSet();
			this.bsTreeView = new BindingSource(dataSet, "SubPrj");
			BindingSource bindingSource = new BindingSource(this.bsTreeView, "SubPrjDrawing");
			// Columns are merged into the drawing table here, before the grid is bound, so the
			// bound columns find their data when binding happens.
			bindingSource = this.addIsUploadColumn(bindingSource);
			// Only for the two cities named here is the department column shown and filled. In
			// other cities the mark button is hidden and the controls to its right move left by
			// its width.
			if (TuShenClient.g_UserInfo.CityName.Contains("泸州") || TuShenClient.g_UserInfo.CityName.Contains("惠州"))
			{
				this.dgvDrawing.Columns["ColumnUnitedCensorDepartments"].Visible = true;
				bindingSource = this.addUnitedCensorDepartments(bindingSource);
			}
			else
			{
				this.tsBtnMarkUnitedCensorDepartments.Visible = false;
				// Only the X coordinates are shifted. The Y values are kept so the controls stay
				// on the toolbar line.
				int moveX = this.moveDgvr1.Location.X;
				int labelX = this.label2.Location.X;
				this.moveDgvr1.Location = new Point(moveX - this.tsBtnMarkUnitedCensorDepartments.Width, this.moveDgvr1.Location.Y);
				this.label2.Location = new Point(labelX - this.tsBtnMarkUnitedCensorDepartments.Width, this.label2.Location.Y);
			}
			if (TuShenClient.g_UserInfo.CityName.Contains("重庆"))
			{
				this.dgvDrawing.Columns["UploaderName"].Visible = true;
			}
			// The grid is bound after every column merge. The tree is bound after the grid, so the
			// grid source already follows bsTreeView when the tree fills.
			this.dgvDrawing.DataSource = bindingSource;
			this.treeView1.DataSource = this.bsTreeView;
			// The cmd object is built on the already-bound grid and tied to this form's kind, and
			// then its two events are wired to the handlers below.
			this.cmd = new ECADataGridViewOperate(this.dgvDrawing, OperateForm.AddDrawingForm);
			this.cmd.AfterItemCreated += new ItemAddedEventHandler(this.dgvDrawing_AfterItemCreated);
			this.cmd.AfterItemsDeleted += new ItemsDeletedEventHandler(this.cmd_AfterItemsDeleted);
			// An empty tree means the project has no disciplines. The hint label is brought in
			// front of the tree so it is not hidden behind it.
			if (this.treeView1.Nodes.Count == 0)
			{
				this.label1.Visible = true;
				this.label1.BringToFront();
			}
			this.treeView1.ExpandAll();
			// Only two levels are walked: top-level discipline nodes and their direct sub-project
			// children, which matches the two levels that CreateSpecSubPrjDataSet produces.
			IEnumerator enumerator = this.treeView1.Nodes.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					RENTEVIATreeNode specNode = (RENTEVIATreeNode)enumerator.Current;
					specNode.ToolTipText = "注：专业节点无法添加图纸";
					foreach (RENTEVIATreeNode subPrjNode in specNode.Nodes)
					{
						// The count comes from the full drawing table and is shown only when it is
						// non-zero, so empty sub-projects keep their bare name.
						int drawingCount = Project.Instance.CurrPrjData.dtblDrawing.Select("SubPrjRow_Guid = '" + subPrjNode.Row_Guid + "'").Length;
						if (drawingCount > 0)
						{
							// The text is rebuilt from Name, not from Text, so setting it again
							// replaces the count instead of adding a second one. For example, a
							// node named P with three drawings reads P(3).
							subPrjNode.Text = subPrjNode.Name + "(" + drawingCount + ")";
						}
					}
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			Clipboard.Clear();
		}

		/// <summary>
		/// Adds the upload-status column to the table named "Table" in the tree's DataSet. If that
		/// table is absent, the source is returned unchanged.
		/// </summary>
		private BindingSource addIsUploadColumn(BindingSource sourceBs)
		{
			// The source passed in is the SubPrjDrawing child of bsTreeView. Two casts reach the
			// DataSet that the constructor built.
			BindingSource bindingSource = sourceBs.DataSource as BindingSource;
			DataSet dataSet = bindingSource.DataSource as DataSet;
			DataTable dataTable = dataSet.Tables["Table"];
			if (dataTable == null)
			{
				return sourceBs;
			}
			// The helper table holds no rows, only the new column's schema.
			DataTable dataTable2 = new DataTable();
			DataColumn column = new DataColumn
			{
				ColumnName = "ColumnIsUpload",
				DefaultValue = "是"
			};
			dataTable2.Columns.Add(column);
			// Merging an empty table that holds only the new column adds the column to the drawing
			// table's schema without adding rows. The default "是" fills the cells.
			dataTable.Merge(dataTable2);
			return sourceBs;
		}

		/// <summary>
		/// Builds the comma-joined department list for each drawing from its isFor* flags. Only the
		/// value "1" counts as marked, and any other value or null leaves that department out.
		/// </summary>
		private BindingSource addUnitedCensorDepartments(BindingSource sourceBs)
		{
			// The DataSet is reached the same way as in addIsUploadColumn.
			BindingSource bindingSource = sourceBs.DataSource as BindingSource;
			DataSet dataSet = bindingSource.DataSource as DataSet;
			DataTable dataTable = dataSet.Tables["Table"];
			if (dataTable == null)
			{
				return sourceBs;
			}
			DataTable dataTable2 = new DataTable();
			// This column has no default value, so the loop below must fill every row. A row it
			// skipped would show an empty cell.
			DataColumn dataColumn = new DataColumn();
			dataColumn.ColumnName = "ColumnUnitedCensorDepartments";
			dataTable2.Columns.Add(dataColumn);
			dataTable.Merge(dataTable2);
			// Every drawing row in the table is processed, not only the rows of the selected
			// sub-project, so switching nodes later needs no recomputation.
			for (int i = 0; i < dataTable.Rows.Count; i++)
			{
				// Department names are built from the user's city name. The mark handler below
				// matches on the same strings, so both places must change together.
				string rfDepartment = (Convert.ToString(dataTable.Rows[i]["isForRF"]) == "1") ? (TuShenClient.g_UserInfo.CityName + "市人民防空办公室") : "";
				string xfDepartment = (Convert.ToString(dataTable.Rows[i]["isForXF"]) == "1") ? (TuShenClient.g_UserInfo.CityName + "市公安消防支队") : "";
				string cgDepartment = (Convert.ToString(dataTable.Rows[i]["isForCG"]) == "1") ? (TuShenClient.g_UserInfo.CityName + "市城市管理和行政执法局") : "";
				string ylDepartment = (Convert.ToString(dataTable.Rows[i]["isForYL"]) == "1") ? (TuShenClient.g_UserInfo.CityName + "市风景园林管理局") : "";
				string cjkDepartment = (Convert.ToString(dataTable.Rows[i]["isForCJK"]) == "1") ? (TuShenClient.g_UserInfo.CityName + "市住房和城乡建设局（城市建设科）") : "";
				string gajDepartment = (Convert.ToString(dataTable.Rows[i]["isForGAJ"]) == "1") ? (TuShenClient.g_UserInfo.CityName + "市公安局") : "";
				string kcsjkDepartment = (Convert.ToString(dataTable.Rows[i]["isForKCSJK"]) == "1") ? (TuShenClient.g_UserInfo.CityName + "市住房和城乡建设局（勘察建设科）") : "";
				// The list order fixes the order in the joined text. For example, rows with
				// isForXF and isForGAJ set to "1" give the fire brigade name, a comma, and then
				// the public security bureau name.
				List<string> departments = new List<string>
				{
					rfDepartment,
					xfDepartment,
					cgDepartment,
					ylDepartment,
					cjkDepartment,
					gajDepartment,
					kcsjkDepartment
				};
				// List.Remove drops only the first match, so it runs once per entry to clear every
				// blank name. With seven entries and five blanks, seven passes leave the two named
				// departments, and they are joined as "A,B".
				for (int j = 0, count = departments.Count; j < count; j++)
				{
					departments.Remove("");
				}
				// When no flag is "1", all seven entries are removed and the cell holds an empty
				// string.
				dataTable.Rows[i][dataColumn.ColumnName] = string.Join(",", departments.ToArray());
			}
			return sourceBs;
		}

		/// <summary>
		/// Receives the rows that cmd removed and deletes the stored file of each one, with a
		/// progress bar sized to the number of rows.
		/// </summary>
		private void cmd_AfterItemsDeleted(object sender, ItemsDeletedOperateEventArgs e)
		{
			// Each file is deleted on its own, so one failure does not stop the rest from being
			// deleted.
			using (ProgressBarHelper progressBarHelper = new ProgressBarHelper(e.DtblDelete.Rows.Count, "正在删除文件，请稍候......"))
			{
				foreach (DataRow row in e.DtblDelete.Rows)
				{
					try
					{
						ECAUtility.DeleteFile(row);
						// The bar moves on only after a successful delete, so failed files leave
						// it short of its total.
						progressBarHelper.Next();
					}
					catch (Exception)
					{
					}
				}
			}
		}

		/// <summary>
		/// Copies the selected sub-project's people onto the row that cmd created and links the row
		/// to that node.
		/// </summary>
		private void dgvDrawing_AfterItemCreated(object sender, ItemAddedOperateEventArgs e)
		{
			DataRow newRow = e.NewRow;
			// Add is reached only after the checks in tslAddDrawing_Click, so the selected node is
			// a sub-project row holding these fields.
			RENTEVIATreeNode selectedNode = (RENTEVIATreeNode)this.treeView1.SelectedNode;
			DataRowView dataBoundItem = selectedNode.DataBoundItem;
			string specManager = dataBoundItem["SpecManager"].ToString();
			string specManagerIDCode = dataBoundItem["SpecManagerIDCode"].ToString();
			string sjr = dataBoundItem["SJR"].ToString();
			string sjrIDCode = dataBoundItem["SJRIDCode"].ToString();
			string nodeGuid = dataBoundItem["NodeGuid"].ToString();
			newRow["SpecManager"] = specManager;
			newRow["SpecManagerIDCode"] = specManagerIDCode;
			newRow["SJRIDCode"] = sjrIDCode;
			newRow["SJR"] = sjr;
			// SubPrjRow_Guid is the child column of the SubPrjDrawing relation. Setting it to the
			// node's guid is what puts the new row under the selected node in the grid.
			newRow["SubPrjRow_Guid"] = nodeGuid;
		}

		/// <summary>
		/// Builds the node table in tree order: each discipline, sorted by sortNum, followed by its
		/// own sub-projects, also sorted by sortNum. For example, discipline S with sub-projects P1
		/// and P2 gives the rows S (parent -1), P1 (parent S) and P2 (parent S). Discipline rows
		/// leave the people columns null.
		/// </summary>
		private DataSet CreateSpecSubPrjDataSet()
		{
			if (Project.Instance.CurrPrjData.dtblDrawing.DataSet != null)
			{
				// A DataTable can belong to only one DataSet. Detaching dtblDrawing here lets it
				// be added to the new set below. Relations are cleared before tables because a
				// table that still takes part in a relation cannot be removed.
				Project.Instance.CurrPrjData.dtblDrawing.DataSet.Relations.Clear();
				Project.Instance.CurrPrjData.dtblDrawing.DataSet.Tables.Clear();
			}
			DataSet dataSet = new DataSet();
			DataTable dataTable = new DataTable("SubPrj");
			dataTable.Columns.Add("NodeName");
			dataTable.Columns.Add("NodeGuid");
			dataTable.Columns.Add("PNodeGuid");
			dataTable.Columns.Add("SpecManager");
			dataTable.Columns.Add("SpecManagerIDCode");
			dataTable.Columns.Add("SJR");
			dataTable.Columns.Add("SJRIDCode");
			foreach (DataRow specRow in Project.Instance.CurrPrjData.dtblSpec.Select("1=1", "sortNum"))
			{
				DataRow specNodeRow = dataTable.NewRow();
				specNodeRow["NodeName"] = specRow["SpecName"];
				specNodeRow["NodeGuid"] = specRow["row_guid"];
				// -1 marks a discipline as a root of the tree, because PNodeGuid is the parent
				// field the tree view binds to.
				specNodeRow["PNodeGuid"] = -1;
				dataTable.Rows.Add(specNodeRow);
				string rowSpecGuid = specRow["row_guid"].ToString();
				foreach (DataRow subPrjRow in Project.Instance.CurrPrjData.dtblSubPrj.Select(" SpecRow_Guid = '" + rowSpecGuid + "'", "sortNum"))
				{
					DataRow subPrjNodeRow = dataTable.NewRow();
					subPrjNodeRow["NodeName"] = subPrjRow["SubPrjName"];
					subPrjNodeRow["NodeGuid"] = subPrjRow["row_Guid"];
					// The filter above makes SpecRow_Guid equal to the discipline's row_guid,
					// which is the NodeGuid of the parent row added just before.
					subPrjNodeRow["PNodeGuid"] = subPrjRow["SpecRow_Guid"];
					subPrjNodeRow["SpecManager"] = subPrjRow["SpecManager"];
					subPrjNodeRow["SpecManagerIDCode"] = subPrjRow["SpecManagerIDCode"];
					subPrjNodeRow["SJR"] = subPrjRow["SJR"];
					subPrjNodeRow["SJRIDCode"] = subPrjRow["SJRIDCode"];
					dataTable.Rows.Add(subPrjNodeRow);
				}
			}
			dataTable.AcceptChanges();
			// The shared drawing table is added as the same object, not a copy. Rows added to it
			// elsewhere in this form, such as in batch upload, therefore show up in the grid.
			dataSet.Tables.AddRange(new DataTable[]
			{
				dataTable,
				Project.Instance.CurrPrjData.dtblDrawing
			});
			// Tables[0] is SubPrj and Tables[1] is the drawing table, because of the AddRange
			// order above.
			DataColumn parentColumn = dataSet.Tables[0].Columns["NodeGuid"];
			// DataColumnCollection looks up "SubPrjRow_guid" case-insensitively when there is no
			// exact match, so this finds the SubPrjRow_Guid column.
			DataColumn childColumn = dataSet.Tables[1].Columns["SubPrjRow_guid"];
			// With createConstraints false, no unique or foreign-key constraint is built. Drawing
			// rows whose SubPrjRow_Guid matches no node are still accepted, and so are repeated
			// node guids.
			dataSet.Relations.Add(new DataRelation("SubPrjDrawing", parentColumn, childColumn, false));
			return dataSet;
		}

		/// <summary>
		/// Refreshes the selected node's count and the path label after an add, delete or batch
		/// upload. Unlike the constructor, it also writes a zero count, so a node whose last
		/// drawing was deleted reads Name(0).
		/// </summary>
		private void ChangeLabelAboveTreeView()
		{
			TreeNode selectedNode = this.treeView1.SelectedNode;
			if (selectedNode == null)
			{
				return;
			}
			// The grid is bound through the SubPrjDrawing relation, so its row count is the number
			// of drawings under the selected node alone.
			selectedNode.Text = selectedNode.Name + "(" + this.dgvDrawing.Rows.Count.ToString() + ")";
			this.lbCurrentPath.Text = selectedNode.FullPath;
		}

		private void tslAddDrawing_Click(object sender, EventArgs e)
		{
			if (this.treeView1.SelectedNode == null)
			{
				ECAUtility.ShowInfo("请您先选择要上传的节点！", this);
				return;
			}
			// Level 0 nodes are disciplines, and drawings may attach only to sub-project nodes at
			// level 1.
			if (this.treeView1.SelectedNode.Level == 0)
			{
				ECAUtility.ShowInfo("专业节点无法添加图纸！", this);
				return;
			}
			// The node's count and path are refreshed after AddItem returns.
			this.cmd.AddItem();
			this.ChangeLabelAboveTreeView();
		}

		private void tslDeleteDrawing_Click(object sender, EventArgs e)
		{
			if (this.dgvDrawing.SelectedRows.Count == 0)
			{
				ECAUtility.ShowInfo("请您选择要删除的图纸条目！", this);
				return;
			}
			// With YesNoCancel, only Yes goes on. No and Cancel both leave the rows untouched.
			if (MessageBox.Show(this.FindForm(), "您确定要删除选定的图纸条目吗？", "系统提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) != DialogResult.Yes)
			{
				return;
			}
			// File removal is left to cmd_AfterItemsDeleted, which is subscribed to cmd's
			// AfterItemsDeleted event.
			using (new ProgressBarHelper("正在删除文件，请稍候......"))
			{
				this.cmd.RemoveSelectedItems();
			}
			this.ChangeLabelAboveTreeView();
		}

		private void tslModifyDrawing_Click(object sender, EventArgs e)
		{
			// The selection is read from cmd's DataControl, which is the grid passed to its
			// constructor.
			if (this.cmd.DataControl.SelectedRows == null || this.cmd.DataControl.SelectedRows.Count == 0)
			{
				ECAUtility.ShowInfo("请您选择要修改的数据条目！", this);
				return;
			}
			this.cmd.EditItem();
		}

		private void tsbBatchUpload_Click(object sender, EventArgs e)
		{
			if (this.treeView1.SelectedNode == null)
			{
				// The same node checks as single add apply, because each uploaded file becomes a
				// row under a sub-project.
				ECAUtility.ShowInfo("请您先选择要上传的节点！", this);
				return;
			}
			if (this.treeView1.SelectedNode.Level == 0)
			{
				ECAUtility.ShowInfo("专业节点无法添加图纸！", this);
				return;
			}
			string subPrjGuid = string.Empty;
			string specManager = string.Empty;
			string specManagerIDCode = string.Empty;
			string sjr = string.Empty;
			string sjrIDCode = string.Empty;
			// The node's people and guid are read once, before the dialog opens, so every file in
			// the batch gets the same values.
			RENTEVIATreeNode selectedNode = (RENTEVIATreeNode)this.treeView1.SelectedNode;
			DataRowView dataBoundItem = selectedNode.DataBoundItem;
			specManager = dataBoundItem["SpecManager"].ToString();
			specManagerIDCode = dataBoundItem["SpecManagerIDCode"].ToString();
			sjr = dataBoundItem["SJR"].ToString();
			sjrIDCode = dataBoundItem["SJRIDCode"].ToString();
			subPrjGuid = selectedNode.NodeValue;
			if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				StringBuilder stringBuilder = new StringBuilder();
				int fileCount;
				// Each file starts counted as a success, and one is taken off for each missing
				// file and each failed upload.
				int successCount = fileCount = this.openFileDialog1.FileNames.Length;
				int updateCount = 0;
				using (ProgressBarHelper progressBarHelper = new ProgressBarHelper(fileCount, "正在提交文件，请稍候..."))
				{
					for (int i = 0; i < this.openFileDialog1.FileNames.Length; i++)
					{
						string filePath = this.openFileDialog1.FileNames[i];
						string drawingName = "";
						string drawingCode = "";
						string drawingGuid = "";
						string errorMessage = "";
						string fileExtension = Path.GetExtension(filePath);
						// isDraw is "1" only for the .dwf extension, compared case-insensitively.
						// A .pdf gets "0".
						string isDraw = (fileExtension.ToUpper() == ".DWF") ? "1" : "0";
						string drawType = string.Empty;
						bool analysed = ECAUtility.AnalysisDrawingFileName(filePath, ref drawingName, ref drawingCode, out drawType);
						// In Chongqing, a file whose name cannot be analysed is rejected and
						// listed with drawType. Elsewhere it goes on with whatever name and code
						// the analysis left.
						if (!analysed && TuShenClient.g_UserInfo.CityName.Contains("重庆"))
						{
							stringBuilder.AppendLine(drawingName + "(" + drawType + ")");
							successCount--;
							progressBarHelper.Next();
						}
						else
						{
							// The displayed index is 1-based, so the first file reads as number 1.
							progressBarHelper.SetDisplayText("正在提交第 " + (i + 1).ToString() + " 个文件：" + Path.GetFileName(filePath));
							if (!File.Exists(filePath))
							{
								stringBuilder.AppendLine(drawingName + "（文件不存在）");
								successCount--;
								progressBarHelper.Next();
							}
							else
							{
								try
								{
									bool uploaded = false;
									// If a drawing with this name and code already exists under
									// the sub-project, only its file is replaced and no new row is
									// added. Such files are counted as updates.
									bool exists = ECAUtility.JudgeDrawingExists(drawingName, drawingCode, subPrjGuid, ref drawingGuid);
									if (exists)
									{
										// An update keeps the existing row and guid and sends only
										// the file under that guid.
										uploaded = ECAUtility.UploadFile(drawingGuid, filePath, ref errorMessage);
										if (!uploaded)
										{
											throw new Exception(errorMessage);
										}
										updateCount++;
									}
									else
									{
										// The new row takes a fresh guid as both its row_guid and
										// its upload key. With four drawings in the grid, the
										// first new file gets SortNum 5 and the next gets 6.
										DataRow drawingRow = Project.Instance.CurrPrjData.dtblDrawing.NewRow();
										drawingGuid = ECAUtility.GetGuid();
										drawingRow["SpecManager"] = specManager;
										drawingRow["SpecManagerIDCode"] = specManagerIDCode;
										drawingRow["SJRIDCode"] = sjrIDCode;
										drawingRow["SJR"] = sjr;
										drawingRow["row_guid"] = drawingGuid;
										// The grid shows this sub-project's drawings, and each row
										// added in the batch appears in it, so successive files
										// get increasing sort numbers that follow the existing
										// rows.
										drawingRow["SortNum"] = this.dgvDrawing.Rows.Count + 1;
										drawingRow["SubPrjRow_Guid"] = subPrjGuid;
										drawingRow["FilePath"] = filePath;
										drawingRow["FileName"] = drawingName;
										drawingRow["FileCode"] = drawingCode;
										drawingRow["FileExtension"] = fileExtension;
										drawingRow["isDraw"] = isDraw;
										// The file is uploaded before the row is added, so a
										// failed upload leaves no row behind. RejectChanges
										// discards the values set on the still-detached row.
										uploaded = ECAUtility.UploadFile(drawingGuid, filePath, ref errorMessage);
										if (!uploaded)
										{
											drawingRow.RejectChanges();
											throw new Exception(errorMessage);
										}
										// Each new drawing is submitted as soon as it is added,
										// not once at the end of the batch.
										Project.Instance.CurrPrjData.dtblDrawing.Rows.Add(drawingRow);
										// The Added state picks the rows to submit, so each call
										// sends the row that was just added.
										ProjectDataSubmit.SubmitDrawingData(DataRowState.Added);
									}
								}
								catch (Exception ex)
								{
									// Both an upload failure and a submit failure land here. The
									// file is listed with its message and counted as failed.
									stringBuilder.AppendLine(drawingName + "（" + ex.Message + "）");
									successCount--;
								}
								progressBarHelper.Next();
							}
						}
					}
				}
				// For example, if five files are chosen, one is missing and one replaces an
				// existing drawing, successCount is 4 and updateCount is 1. The failure list then
				// holds one line, so the partial message is shown.
				string updateInfo = "";
				if (updateCount > 0)
				{
					updateInfo = "（其中" + updateCount + "个文件属于更新）";
				}
				if (stringBuilder.Length > 0)
				{
					ECAUtility.ShowInfo(string.Concat(new object[]
					{
						"成功上传 ",
						successCount,
						" 个文件",
						updateInfo,
						"，以下文件上传失败，请重新上传！\r\n",
						stringBuilder
					}), this);
				}
				else
				{
					ECAUtility.ShowInfo("成功上传所有文件，共 " + successCount.ToString() + " 个。" + updateInfo, this);
				}
				// The count is refreshed once for the whole batch, not once per file.
				this.ChangeLabelAboveTreeView();
			}
		}

		private void tsBtnMarkUnitedCensorDepartments_Click(object sender, EventArgs e)
		{
			if (this.dgvDrawing.SelectedRows.Count == 0)
			{
				MessageBox.Show("请先选择需要标记联合图审部门的行。提示：按住Ctrl可选择多行");
				return;
			}
			string selectedDepartments = string.Empty;
			MarkUnitedCensorDepartmentsForm markForm = new MarkUnitedCensorDepartmentsForm();
			// Cancelling the dialog returns before any row changes.
			if (markForm.ShowDialog().Equals(DialogResult.OK))
			{
				selectedDepartments = markForm.SelectedDepartments;
			}
			else
			{
				return;
			}
			IEnumerator enumerator = this.dgvDrawing.SelectedRows.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					DataGridViewRow selectedRow = (DataGridViewRow)enumerator.Current;
					// Each selected grid row is matched to its table row by row_guid, with a full
					// scan of the drawing table for each selected row.
					foreach (DataRow drawingRow in Project.Instance.CurrPrjData.dtblDrawing.Rows)
					{
						if (selectedRow.Cells["row_guid"].Value.ToString().Equals(drawingRow["row_guid"].ToString()))
						{
							// Contains is a substring test on the joined selection text, so each
							// department name must not occur inside another one.
							drawingRow["isForXF"] = (selectedDepartments.Contains(TuShenClient.g_UserInfo.CityName + "市公安消防支队") ? "1" : "0");
							drawingRow["isForRF"] = (selectedDepartments.Contains(TuShenClient.g_UserInfo.CityName + "市人民防空办公室") ? "1" : "0");
							drawingRow["isForCG"] = (selectedDepartments.Contains(TuShenClient.g_UserInfo.CityName + "市城市管理和行政执法局") ? "1" : "0");
							drawingRow["isForYL"] = (selectedDepartments.Contains(TuShenClient.g_UserInfo.CityName + "市风景园林管理局") ? "1" : "0");
							drawingRow["isForCJK"] = (selectedDepartments.Contains(TuShenClient.g_UserInfo.CityName + "市住房和城乡建设局（城市建设科）") ? "1" : "0");
							drawingRow["isForKCSJK"] = (selectedDepartments.Contains(TuShenClient.g_UserInfo.CityName + "市住房和城乡建设局（勘察建设科）") ? "1" : "0");
							drawingRow["isForGAJ"] = (selectedDepartments.Contains(TuShenClient.g_UserInfo.CityName + "市公安局") ? "1" : "0");
							// The display column stores the dialog's text as it is. Its order
							// follows the dialog, not the fixed order used by
							// addUnitedCensorDepartments.
							drawingRow["ColumnUnitedCensorDepartments"] = selectedDepartments;
						}
					}
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			// One Modified submit covers all marked rows.
			ProjectDataSubmit.SubmitDrawingData(DataRowState.Modified);
		}

		private void dgvDrawing_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// The null arguments are not read by the modify handler, so the double-click behaves
			// the same as the button.
			this.tslModifyDrawing_Click(null, null);
		}

		/// <summary>
		/// The level check runs first, and the Chongqing rule can only disable the toolbar
		/// afterward. Outside the editing state, this handler leaves the toolbar as it was, apart
		/// from the Chongqing rule.
		/// </summary>
		private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// Tool buttons are switched by node level only when the project state is "0" and the
			// form is open for editing.
			if (Project.Instance.CurrPrjDesc.strPrjState == "0" && AppInfo.formType == FormType.ProjectEdit)
			{
				if (e.Node.Level == 0)
				{
					this.toolStrip1.Enabled = false;
				}
				else
				{
					this.toolStrip1.Enabled = true;
				}
			}
			this.lbCurrentPath.Text = e.Node.FullPath;
			// For a standard user in this city, editing is allowed only under the discipline whose
			// root text equals the user's speciality.
			if (TuShenClient.g_UserInfo.CityName.Contains("重庆") && TuShenClient.g_UserInfo.PrivilegeType.Equals(UploadOperationLogic.UserInfo.UserPrivilegeType.STANDARD) && !this.findNodeRootText(e.Node).Equals(TuShenClient.g_UserInfo.SpecialityName))
			{
				this.toolStrip1.Enabled = false;
			}
		}

		/// <summary>
		/// Walks up Level parents to reach the root discipline node. A root node returns its own
		/// text.
		/// </summary>
		private string findNodeRootText(TreeNode node)
		{
			int level = node.Level;
			for (int i = 0; i < level; i++)
			{
				// A level-1 sub-project node takes one step up to its discipline node.
				node = node.Parent;
			}
			return node.Text;
		}

		private void treeView1_AfterExpand(object sender, TreeViewEventArgs e)
		{
			// The selected image is kept equal to the normal image, so a selected node shows the
			// same folder state.
			e.Node.ImageIndex = IconIndexes.FolderOpened;
			e.Node.SelectedImageIndex = e.Node.ImageIndex;
		}

		private void treeView1_AfterCollapse(object sender, TreeViewEventArgs e)
		{
			e.Node.ImageIndex = IconIndexes.FolderClosed;
			e.Node.SelectedImageIndex = e.Node.ImageIndex;
		}

		private void moveDgvr1_RowMove(object sender, RowMoveEventArgs e)
		{
			// Moving rows only raises the flag. Sort numbers are written when the user saves.
			DataGridViewHelper.DataRowMove(this.dgvDrawing, Project.Instance.CurrPrjData.dtblDrawing, e.Action);
			this.isMove = true;
		}

		private void tsbSaveSort_Click(object sender, EventArgs e)
		{
			// Sort numbers are saved only after a move, and the isMove flag is cleared only when
			// saving succeeds, so a failed save can be retried.
			if (this.isMove && ECAUtility.SetSortNumAfterMove(this.dgvDrawing))
			{
				// The submit runs only after SetSortNumAfterMove reports success.
				ProjectDataSubmit.SubmitDrawingData(DataRowState.Modified);
				ECAUtility.ShowInfo("保存成功", this);
				this.isMove = false;
			}
		}

		private void toolStripButton1_Click(object sender, EventArgs e)
		{
			// Downloaded files go to a temp folder beside the executable, which is created on
			// first use.
			string tempDir = Path.Combine(Application.StartupPath, "temp");
			if (!Directory.Exists(tempDir))
			{
				Directory.CreateDirectory(tempDir);
			}
			DataRowView dataRowView = this.dgvDrawing.SelectedRows[0].DataBoundItem as DataRowView;
			string fileExtension = dataRowView["fileExtension"].ToString();
			string rowGuid = dataRowView["row_guid"].ToString();
			// Files are stored on the server under the drawing's row_guid plus its extension, not
			// under the user's file name.
			string fileName = rowGuid + fileExtension;
			string localPath = Path.Combine(tempDir, fileName);
			// The file is requested by the current project's guid and the stored name built above.
			byte[] fileContent = WebService.wsFileServer.GetFile(Project.Instance.CurrPrjDesc.strPrjGuid, fileName);
			// Any earlier copy in the temp folder is overwritten before the file is opened with
			// its associated program.
			File.WriteAllBytes(localPath, fileContent);
			Process.Start(localPath);
		}

		/// <summary>
		/// These match the key order set on imageList1: 0 is the closed folder and 1 is the open
		/// one.
		/// </summary>
		private struct IconIndexes
		{
			public const int FolderClosed = 0;

			public const int FolderOpened = 1;
		}
	}
}
