namespace ElecTuShenCilent
{
    partial class DesignPrjInfoForm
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
            this.dgvPrjInfo = new System.Windows.Forms.DataGridView();
            this.Columnprjguid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPrjName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPrjCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnBuildCorpName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCensorStateName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnIsUploaded = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnIsAccepted = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Columnopterate = new System.Windows.Forms.DataGridViewButtonColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrjInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvPrjInfo
            // 
            this.dgvPrjInfo.AllowUserToAddRows = false;
            this.dgvPrjInfo.AllowUserToDeleteRows = false;
            this.dgvPrjInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Columnprjguid,
            this.ColumnPrjName,
            this.ColumnPrjCode,
            this.ColumnBuildCorpName,
            this.ColumnCensorStateName,
            this.ColumnIsUploaded,
            this.ColumnIsAccepted,
            this.Columnopterate});
            this.dgvPrjInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPrjInfo.Name = "dgvPrjInfo";
            this.dgvPrjInfo.ReadOnly = true;
            this.dgvPrjInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPrjInfo.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPrjInfo_CellContentClick);
            // 
            // Columnprjguid
            // 
            this.Columnprjguid.DataPropertyName = "prjguid";
            this.Columnprjguid.Name = "Columnprjguid";
            this.Columnprjguid.Visible = false;
            // 
            // ColumnPrjName
            // 
            this.ColumnPrjName.DataPropertyName = "PrjName";
            this.ColumnPrjName.HeaderText = "项目名称";
            this.ColumnPrjName.Name = "ColumnPrjName";
            this.ColumnPrjName.Width = 240;
            // 
            // ColumnPrjCode
            // 
            this.ColumnPrjCode.DataPropertyName = "PrjCode";
            this.ColumnPrjCode.HeaderText = "项目编号";
            this.ColumnPrjCode.Name = "ColumnPrjCode";
            // 
            // ColumnBuildCorpName
            // 
            this.ColumnBuildCorpName.DataPropertyName = "BuildCorpName";
            this.ColumnBuildCorpName.HeaderText = "建设单位";
            this.ColumnBuildCorpName.Name = "ColumnBuildCorpName";
            this.ColumnBuildCorpName.Width = 200;
            // 
            // ColumnCensorStateName
            // 
            this.ColumnCensorStateName.DataPropertyName = "CensorStateName";
            this.ColumnCensorStateName.HeaderText = "审查阶段";
            this.ColumnCensorStateName.Name = "ColumnCensorStateName";
            // 
            // ColumnIsUploaded
            // 
            this.ColumnIsUploaded.DataPropertyName = "IsUploaded";
            this.ColumnIsUploaded.HeaderText = "已上报";
            this.ColumnIsUploaded.Name = "ColumnIsUploaded";
            this.ColumnIsUploaded.Width = 70;
            // 
            // ColumnIsAccepted
            // 
            this.ColumnIsAccepted.DataPropertyName = "IsAccepted";
            this.ColumnIsAccepted.HeaderText = "已受理";
            this.ColumnIsAccepted.Name = "ColumnIsAccepted";
            this.ColumnIsAccepted.Width = 70;
            // 
            // Columnopterate
            // 
            this.Columnopterate.HeaderText = "操作";
            this.Columnopterate.Name = "Columnopterate";
            this.Columnopterate.Text = "送审";
            this.Columnopterate.UseColumnTextForButtonValue = true;
            this.Columnopterate.Width = 70;
            // 
            // DesignPrjInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(920, 520);
            this.Controls.Add(this.dgvPrjInfo);
            this.Name = "DesignPrjInfoForm";
            this.Text = "设计单位项目送审";
            this.Load += new System.EventHandler(this.PrjInfoForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrjInfo)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgvPrjInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Columnprjguid;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPrjName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPrjCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBuildCorpName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCensorStateName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnIsUploaded;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnIsAccepted;
        private System.Windows.Forms.DataGridViewButtonColumn Columnopterate;
    }
}
