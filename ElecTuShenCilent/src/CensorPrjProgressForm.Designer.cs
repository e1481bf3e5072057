namespace ElecTuShenCilent
{
    partial class CensorPrjProgressForm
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
            this.dgvPrjProgress = new System.Windows.Forms.DataGridView();
            this.ColumnPrjName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPrjCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCensorStateName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPrjStateName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnIsUploaded = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnIsAccepted = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnSelect = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrjProgress)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvPrjProgress
            // 
            this.dgvPrjProgress.AllowUserToAddRows = false;
            this.dgvPrjProgress.AllowUserToDeleteRows = false;
            this.dgvPrjProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvPrjProgress.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnPrjName,
            this.ColumnPrjCode,
            this.ColumnCensorStateName,
            this.ColumnPrjStateName,
            this.ColumnIsUploaded,
            this.ColumnIsAccepted});
            this.dgvPrjProgress.Location = new System.Drawing.Point(12, 44);
            this.dgvPrjProgress.Name = "dgvPrjProgress";
            this.dgvPrjProgress.ReadOnly = true;
            this.dgvPrjProgress.Size = new System.Drawing.Size(896, 464);
            // 
            // ColumnPrjName
            // 
            this.ColumnPrjName.DataPropertyName = "PrjName";
            this.ColumnPrjName.HeaderText = "项目名称";
            this.ColumnPrjName.Name = "ColumnPrjName";
            this.ColumnPrjName.Width = 260;
            // 
            // ColumnPrjCode
            // 
            this.ColumnPrjCode.DataPropertyName = "PrjCode";
            this.ColumnPrjCode.HeaderText = "项目编号";
            this.ColumnPrjCode.Name = "ColumnPrjCode";
            // 
            // ColumnCensorStateName
            // 
            this.ColumnCensorStateName.DataPropertyName = "CensorStateName";
            this.ColumnCensorStateName.HeaderText = "审查阶段";
            this.ColumnCensorStateName.Name = "ColumnCensorStateName";
            // 
            // ColumnPrjStateName
            // 
            this.ColumnPrjStateName.DataPropertyName = "PrjStateName";
            this.ColumnPrjStateName.HeaderText = "项目状态";
            this.ColumnPrjStateName.Name = "ColumnPrjStateName";
            this.ColumnPrjStateName.Width = 160;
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
            // btnSelect
            // 
            this.btnSelect.Location = new System.Drawing.Point(12, 12);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(75, 23);
            this.btnSelect.Text = "刷新";
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // CensorPrjProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(920, 520);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.dgvPrjProgress);
            this.Name = "CensorPrjProgressForm";
            this.Text = "项目进度查询";
            this.Load += new System.EventHandler(this.CensorPrjProgressForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrjProgress)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgvPrjProgress;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPrjName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPrjCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCensorStateName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPrjStateName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnIsUploaded;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnIsAccepted;
        private System.Windows.Forms.Button btnSelect;
    }
}
