namespace ElecTuShenCilent
{
    partial class SelectBargainForm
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
            this.dgvBargain = new System.Windows.Forms.DataGridView();
            this.ColumnBargainNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnBargainName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPrjName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBargain)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvBargain
            // 
            this.dgvBargain.AllowUserToAddRows = false;
            this.dgvBargain.AllowUserToDeleteRows = false;
            this.dgvBargain.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnBargainNum,
            this.ColumnBargainName,
            this.ColumnPrjName});
            this.dgvBargain.Location = new System.Drawing.Point(12, 12);
            this.dgvBargain.MultiSelect = false;
            this.dgvBargain.Name = "dgvBargain";
            this.dgvBargain.ReadOnly = true;
            this.dgvBargain.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvBargain.Size = new System.Drawing.Size(460, 260);
            this.dgvBargain.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvBargain_CellDoubleClick);
            // 
            // ColumnBargainNum
            // 
            this.ColumnBargainNum.DataPropertyName = "BargainNum";
            this.ColumnBargainNum.HeaderText = "合同编号";
            this.ColumnBargainNum.Name = "ColumnBargainNum";
            // 
            // ColumnBargainName
            // 
            this.ColumnBargainName.DataPropertyName = "BargainName";
            this.ColumnBargainName.HeaderText = "合同名称";
            this.ColumnBargainName.Name = "ColumnBargainName";
            this.ColumnBargainName.Width = 160;
            // 
            // ColumnPrjName
            // 
            this.ColumnPrjName.DataPropertyName = "PrjName";
            this.ColumnPrjName.HeaderText = "项目名称";
            this.ColumnPrjName.Name = "ColumnPrjName";
            this.ColumnPrjName.Width = 120;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(316, 284);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(397, 284);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "取消";
            // 
            // SelectBargainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(484, 319);
            this.Controls.Add(this.dgvBargain);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "SelectBargainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择合同";
            this.Load += new System.EventHandler(this.SelectBargainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvBargain)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgvBargain;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBargainNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBargainName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPrjName;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
