namespace ElecTuShenCilent
{
    partial class SubPrjForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dgvSubPrj = new System.Windows.Forms.DataGridView();
            this.ColumnSubPrjName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnBaseTypeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStructureTypeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnArea = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFloorCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnView = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSubPrj)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvSubPrj
            // 
            this.dgvSubPrj.AllowUserToAddRows = false;
            this.dgvSubPrj.AllowUserToDeleteRows = false;
            this.dgvSubPrj.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvSubPrj.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnSubPrjName,
            this.ColumnBaseTypeName,
            this.ColumnStructureTypeName,
            this.ColumnArea,
            this.ColumnFloorCount});
            this.dgvSubPrj.Location = new System.Drawing.Point(12, 44);
            this.dgvSubPrj.MultiSelect = false;
            this.dgvSubPrj.Name = "dgvSubPrj";
            this.dgvSubPrj.ReadOnly = true;
            this.dgvSubPrj.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSubPrj.Size = new System.Drawing.Size(896, 464);
            // 
            // ColumnSubPrjName
            // 
            this.ColumnSubPrjName.DataPropertyName = "SubPrjName";
            this.ColumnSubPrjName.HeaderText = "单体名称";
            this.ColumnSubPrjName.Name = "ColumnSubPrjName";
            this.ColumnSubPrjName.Width = 240;
            // 
            // ColumnBaseTypeName
            // 
            this.ColumnBaseTypeName.DataPropertyName = "BaseTypeName";
            this.ColumnBaseTypeName.HeaderText = "基础形式";
            this.ColumnBaseTypeName.Name = "ColumnBaseTypeName";
            this.ColumnBaseTypeName.Width = 120;
            // 
            // ColumnStructureTypeName
            // 
            this.ColumnStructureTypeName.DataPropertyName = "StructureTypeName";
            this.ColumnStructureTypeName.HeaderText = "结构类型";
            this.ColumnStructureTypeName.Name = "ColumnStructureTypeName";
            this.ColumnStructureTypeName.Width = 120;
            // 
            // ColumnArea
            // 
            this.ColumnArea.DataPropertyName = "Area";
            this.ColumnArea.HeaderText = "建筑面积(㎡)";
            this.ColumnArea.Name = "ColumnArea";
            this.ColumnArea.Width = 100;
            // 
            // ColumnFloorCount
            // 
            this.ColumnFloorCount.DataPropertyName = "FloorCount";
            this.ColumnFloorCount.HeaderText = "地上层数";
            this.ColumnFloorCount.Name = "ColumnFloorCount";
            this.ColumnFloorCount.Width = 80;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(12, 12);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.Text = "添加";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(93, 12);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.Text = "修改";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnView
            // 
            this.btnView.Location = new System.Drawing.Point(174, 12);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(75, 23);
            this.btnView.Text = "查看";
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // SubPrjForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(920, 520);
            this.Controls.Add(this.dgvSubPrj);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnView);
            this.Name = "SubPrjForm";
            this.Text = "项目单体信息";
            this.Load += new System.EventHandler(this.SubPrjForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSubPrj)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgvSubPrj;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSubPrjName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBaseTypeName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnStructureTypeName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnArea;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFloorCount;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnView;
    }
}
