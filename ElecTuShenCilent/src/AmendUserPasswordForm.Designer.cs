namespace ElecTuShenCilent
{
    partial class AmendUserPasswordForm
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
            this.gbPassword = new System.Windows.Forms.GroupBox();
            this.gbContact = new System.Windows.Forms.GroupBox();
            this.lbPassword = new System.Windows.Forms.Label();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.lbPasswordAgain = new System.Windows.Forms.Label();
            this.tbPasswordAgain = new System.Windows.Forms.TextBox();
            this.lbLinkMan = new System.Windows.Forms.Label();
            this.tbLinkMan = new System.Windows.Forms.TextBox();
            this.lbLinkPhone = new System.Windows.Forms.Label();
            this.tbLinkPhone = new System.Windows.Forms.TextBox();
            this.btnAmendPassword = new System.Windows.Forms.Button();
            this.btnAmendContact = new System.Windows.Forms.Button();
            this.gbPassword.SuspendLayout();
            this.gbContact.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbPassword
            // 
            this.gbPassword.Controls.Add(this.lbPassword);
            this.gbPassword.Controls.Add(this.tbPassword);
            this.gbPassword.Controls.Add(this.lbPasswordAgain);
            this.gbPassword.Controls.Add(this.tbPasswordAgain);
            this.gbPassword.Location = new System.Drawing.Point(12, 12);
            this.gbPassword.Name = "gbPassword";
            this.gbPassword.Size = new System.Drawing.Size(340, 128);
            this.gbPassword.Text = "修改密码";
            // 
            // lbPassword
            // 
            this.lbPassword.Location = new System.Drawing.Point(20, 28);
            this.lbPassword.Name = "lbPassword";
            this.lbPassword.AutoSize = true;
            this.lbPassword.Text = "新密码";
            // 
            // tbPassword
            // 
            this.tbPassword.Location = new System.Drawing.Point(110, 24);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.Size = new System.Drawing.Size(200, 21);
            this.tbPassword.PasswordChar = '*';
            // 
            // lbPasswordAgain
            // 
            this.lbPasswordAgain.Location = new System.Drawing.Point(20, 60);
            this.lbPasswordAgain.Name = "lbPasswordAgain";
            this.lbPasswordAgain.AutoSize = true;
            this.lbPasswordAgain.Text = "确认新密码";
            // 
            // tbPasswordAgain
            // 
            this.tbPasswordAgain.Location = new System.Drawing.Point(110, 56);
            this.tbPasswordAgain.Name = "tbPasswordAgain";
            this.tbPasswordAgain.Size = new System.Drawing.Size(200, 21);
            this.tbPasswordAgain.PasswordChar = '*';
            // 
            // btnAmendPassword
            // 
            this.btnAmendPassword.Location = new System.Drawing.Point(110, 88);
            this.btnAmendPassword.Name = "btnAmendPassword";
            this.btnAmendPassword.Size = new System.Drawing.Size(100, 23);
            this.btnAmendPassword.Text = "修改密码";
            this.btnAmendPassword.Click += new System.EventHandler(this.btnAmendPassword_Click);
            this.gbPassword.Controls.Add(this.btnAmendPassword);
            // 
            // gbContact
            // 
            this.gbContact.Controls.Add(this.lbLinkMan);
            this.gbContact.Controls.Add(this.tbLinkMan);
            this.gbContact.Controls.Add(this.lbLinkPhone);
            this.gbContact.Controls.Add(this.tbLinkPhone);
            this.gbContact.Location = new System.Drawing.Point(12, 152);
            this.gbContact.Name = "gbContact";
            this.gbContact.Size = new System.Drawing.Size(340, 128);
            this.gbContact.Text = "联系方式";
            // 
            // lbLinkMan
            // 
            this.lbLinkMan.Location = new System.Drawing.Point(20, 28);
            this.lbLinkMan.Name = "lbLinkMan";
            this.lbLinkMan.AutoSize = true;
            this.lbLinkMan.Text = "联系人";
            // 
            // tbLinkMan
            // 
            this.tbLinkMan.Location = new System.Drawing.Point(110, 24);
            this.tbLinkMan.Name = "tbLinkMan";
            this.tbLinkMan.Size = new System.Drawing.Size(200, 21);
            // 
            // lbLinkPhone
            // 
            this.lbLinkPhone.Location = new System.Drawing.Point(20, 60);
            this.lbLinkPhone.Name = "lbLinkPhone";
            this.lbLinkPhone.AutoSize = true;
            this.lbLinkPhone.Text = "联系电话";
            // 
            // tbLinkPhone
            // 
            this.tbLinkPhone.Location = new System.Drawing.Point(110, 56);
            this.tbLinkPhone.Name = "tbLinkPhone";
            this.tbLinkPhone.Size = new System.Drawing.Size(200, 21);
            // 
            // btnAmendContact
            // 
            this.btnAmendContact.Location = new System.Drawing.Point(110, 88);
            this.btnAmendContact.Name = "btnAmendContact";
            this.btnAmendContact.Size = new System.Drawing.Size(100, 23);
            this.btnAmendContact.Text = "修改联系方式";
            this.btnAmendContact.Click += new System.EventHandler(this.btnAmendContact_Click);
            this.gbContact.Controls.Add(this.btnAmendContact);
            // 
            // AmendUserPasswordForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(920, 520);
            this.Controls.Add(this.gbPassword);
            this.Controls.Add(this.gbContact);
            this.Name = "AmendUserPasswordForm";
            this.Text = "密码及联系方式维护";
            this.Load += new System.EventHandler(this.AmendUserPasswordForm_Load);
            this.gbPassword.ResumeLayout(false);
            this.gbContact.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gbPassword;
        private System.Windows.Forms.GroupBox gbContact;
        private System.Windows.Forms.Label lbPassword;
        private System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.Label lbPasswordAgain;
        private System.Windows.Forms.TextBox tbPasswordAgain;
        private System.Windows.Forms.Label lbLinkMan;
        private System.Windows.Forms.TextBox tbLinkMan;
        private System.Windows.Forms.Label lbLinkPhone;
        private System.Windows.Forms.TextBox tbLinkPhone;
        private System.Windows.Forms.Button btnAmendPassword;
        private System.Windows.Forms.Button btnAmendContact;
    }
}
