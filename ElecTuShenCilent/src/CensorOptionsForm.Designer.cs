namespace ElecTuShenCilent
{
    partial class CensorOptionsForm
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
            this.gbPrjInfo = new System.Windows.Forms.GroupBox();
            this.dgvprjinfo = new System.Windows.Forms.DataGridView();
            this.Columnprjguid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPrjName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPrjCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCensorStateName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCenSorShipName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Columnopterate = new System.Windows.Forms.DataGridViewButtonColumn();
            this.gbOkPrjInfo = new System.Windows.Forms.GroupBox();
            this.dgvOkprjinfo = new System.Windows.Forms.DataGridView();
            this.ColumnOkprjguid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnOkPrjName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnOkPrjCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnOkCensorStateName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnOkCenSorShipName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnOkopterate = new System.Windows.Forms.DataGridViewButtonColumn();
            this.gbPrjInfo.SuspendLayout();
            this.gbOkPrjInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvprjinfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOkprjinfo)).BeginInit();
            this.SuspendLayout();
            // 
            // gbPrjInfo
            // 
            this.gbPrjInfo.Controls.Add(this.dgvprjinfo);
            this.gbPrjInfo.Location = new System.Drawing.Point(12, 12);
            this.gbPrjInfo.Name = "gbPrjInfo";
            this.gbPrjInfo.Size = new System.Drawing.Size(896, 250);
            this.gbPrjInfo.Text = "审查中的项目";
            // 
            // dgvprjinfo
            // 
            this.dgvprjinfo.AllowUserToAddRows = false;
            this.dgvprjinfo.AllowUserToDeleteRows = false;
            this.dgvprjinfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Columnprjguid,
            this.ColumnPrjName,
            this.ColumnPrjCode,
            this.ColumnCensorStateName,
            this.ColumnCenSorShipName,
            this.Columnopterate});
            this.dgvprjinfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvprjinfo.Name = "dgvprjinfo";
            this.dgvprjinfo.ReadOnly = true;
            this.dgvprjinfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvprjinfo.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPrjInfo_CellContentClick);
            this.Columnprjguid.DataPropertyName = "prjguid";
            this.Columnprjguid.Name = "Columnprjguid";
            this.Columnprjguid.Visible = false;
            this.ColumnPrjName.DataPropertyName = "PrjName";
            this.ColumnPrjName.Name = "ColumnPrjName";
            this.ColumnPrjName.HeaderText = "项目名称";
            this.ColumnPrjName.Width = 240;
            this.ColumnPrjCode.DataPropertyName = "PrjCode";
            this.ColumnPrjCode.Name = "ColumnPrjCode";
            this.ColumnPrjCode.HeaderText = "项目编号";
            this.ColumnPrjCode.Width = 100;
            this.ColumnCensorStateName.DataPropertyName = "CensorStateName";
            this.ColumnCensorStateName.Name = "ColumnCensorStateName";
            this.ColumnCensorStateName.HeaderText = "审查阶段";
            this.ColumnCensorStateName.Width = 90;
            this.ColumnCenSorShipName.DataPropertyName = "CenSorShipName";
            this.ColumnCenSorShipName.Name = "ColumnCenSorShipName";
            this.ColumnCenSorShipName.HeaderText = "审图机构";
            this.ColumnCenSorShipName.Width = 200;
            this.Columnopterate.HeaderText = "操作";
            this.Columnopterate.Name = "Columnopterate";
            this.Columnopterate.Text = "意见回复";
            this.Columnopterate.UseColumnTextForButtonValue = true;
            this.Columnopterate.Width = 80;
            // 
            // gbOkPrjInfo
            // 
            this.gbOkPrjInfo.Controls.Add(this.dgvOkprjinfo);
            this.gbOkPrjInfo.Location = new System.Drawing.Point(12, 270);
            this.gbOkPrjInfo.Name = "gbOkPrjInfo";
            this.gbOkPrjInfo.Size = new System.Drawing.Size(896, 240);
            this.gbOkPrjInfo.Text = "审查合格的项目";
            // 
            // dgvOkprjinfo
            // 
            this.dgvOkprjinfo.AllowUserToAddRows = false;
            this.dgvOkprjinfo.AllowUserToDeleteRows = false;
            this.dgvOkprjinfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnOkprjguid,
            this.ColumnOkPrjName,
            this.ColumnOkPrjCode,
            this.ColumnOkCensorStateName,
            this.ColumnOkCenSorShipName,
            this.ColumnOkopterate});
            this.dgvOkprjinfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvOkprjinfo.Name = "dgvOkprjinfo";
            this.dgvOkprjinfo.ReadOnly = true;
            this.dgvOkprjinfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvOkprjinfo.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPrjInfo_CellContentClick);
            this.ColumnOkprjguid.DataPropertyName = "prjguid";
            this.ColumnOkprjguid.Name = "ColumnOkprjguid";
            this.ColumnOkprjguid.Visible = false;
            this.ColumnOkPrjName.DataPropertyName = "PrjName";
            this.ColumnOkPrjName.Name = "ColumnOkPrjName";
            this.ColumnOkPrjName.HeaderText = "项目名称";
            this.ColumnOkPrjName.Width = 240;
            this.ColumnOkPrjCode.DataPropertyName = "PrjCode";
            this.ColumnOkPrjCode.Name = "ColumnOkPrjCode";
            this.ColumnOkPrjCode.HeaderText = "项目编号";
            this.ColumnOkPrjCode.Width = 100;
            this.ColumnOkCensorStateName.DataPropertyName = "CensorStateName";
            this.ColumnOkCensorStateName.Name = "ColumnOkCensorStateName";
            this.ColumnOkCensorStateName.HeaderText = "审查阶段";
            this.ColumnOkCensorStateName.Width = 90;
            this.ColumnOkCenSorShipName.DataPropertyName = "CenSorShipName";
            this.ColumnOkCenSorShipName.Name = "ColumnOkCenSorShipName";
            this.ColumnOkCenSorShipName.HeaderText = "审图机构";
            this.ColumnOkCenSorShipName.Width = 200;
            this.ColumnOkopterate.HeaderText = "操作";
            this.ColumnOkopterate.Name = "ColumnOkopterate";
            this.ColumnOkopterate.Text = "查看意见";
            this.ColumnOkopterate.UseColumnTextForButtonValue = true;
            this.ColumnOkopterate.Width = 80;
            // 
            // CensorOptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(920, 520);
            this.Controls.Add(this.gbPrjInfo);
            this.Controls.Add(this.gbOkPrjInfo);
            this.Name = "CensorOptionsForm";
            this.Text = "审查意见管理";
            this.Load += new System.EventHandler(this.CensorOptionsForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvprjinfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOkprjinfo)).EndInit();
            this.gbPrjInfo.ResumeLayout(false);
            this.gbOkPrjInfo.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gbPrjInfo;
        private System.Windows.Forms.DataGridView dgvprjinfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Columnprjguid;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPrjName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPrjCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCensorStateName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCenSorShipName;
        private System.Windows.Forms.DataGridViewButtonColumn Columnopterate;
        private System.Windows.Forms.GroupBox gbOkPrjInfo;
        private System.Windows.Forms.DataGridView dgvOkprjinfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnOkprjguid;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnOkPrjName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnOkPrjCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnOkCensorStateName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnOkCenSorShipName;
        private System.Windows.Forms.DataGridViewButtonColumn ColumnOkopterate;
    }
}
