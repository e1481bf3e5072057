namespace ElecTuShenCilent
{
    partial class PrjParticipantsForm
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
            this.dgvParticipants = new System.Windows.Forms.DataGridView();
            this.ColumnUserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnIDCard = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPrjDuty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParticipants)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvParticipants
            // 
            this.dgvParticipants.AllowUserToAddRows = false;
            this.dgvParticipants.AllowUserToDeleteRows = false;
            this.dgvParticipants.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvParticipants.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnUserName,
            this.ColumnIDCard,
            this.ColumnPrjDuty});
            this.dgvParticipants.Location = new System.Drawing.Point(12, 12);
            this.dgvParticipants.MultiSelect = false;
            this.dgvParticipants.Name = "dgvParticipants";
            this.dgvParticipants.ReadOnly = true;
            this.dgvParticipants.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvParticipants.Size = new System.Drawing.Size(896, 496);
            // 
            // ColumnUserName
            // 
            this.ColumnUserName.DataPropertyName = "UserName";
            this.ColumnUserName.HeaderText = "姓名";
            this.ColumnUserName.Name = "ColumnUserName";
            this.ColumnUserName.Width = 120;
            // 
            // ColumnIDCard
            // 
            this.ColumnIDCard.DataPropertyName = "IDCard";
            this.ColumnIDCard.HeaderText = "证件号码";
            this.ColumnIDCard.Name = "ColumnIDCard";
            this.ColumnIDCard.Width = 180;
            // 
            // ColumnPrjDuty
            // 
            this.ColumnPrjDuty.DataPropertyName = "PrjDuty";
            this.ColumnPrjDuty.HeaderText = "承担工作";
            this.ColumnPrjDuty.Name = "ColumnPrjDuty";
            this.ColumnPrjDuty.Width = 200;
            // 
            // PrjParticipantsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(920, 520);
            this.Controls.Add(this.dgvParticipants);
            this.Name = "PrjParticipantsForm";
            this.Text = "项目参与人员";
            this.Load += new System.EventHandler(this.PrjParticipantsForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvParticipants)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgvParticipants;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnUserName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnIDCard;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPrjDuty;
    }
}
