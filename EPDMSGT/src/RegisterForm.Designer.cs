namespace EPDMSGT
{
    partial class RegisterForm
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
            this.lbCorpName = new System.Windows.Forms.Label();
            this.tbCorpName = new System.Windows.Forms.TextBox();
            this.lbCorpCode = new System.Windows.Forms.Label();
            this.tbCorpCode = new System.Windows.Forms.TextBox();
            this.lbLegalMan = new System.Windows.Forms.Label();
            this.tbLegalMan = new System.Windows.Forms.TextBox();
            this.lbLinkMan = new System.Windows.Forms.Label();
            this.tbLinkMan = new System.Windows.Forms.TextBox();
            this.lbLinkPhone = new System.Windows.Forms.Label();
            this.tbLinkPhone = new System.Windows.Forms.TextBox();
            this.lbAddress = new System.Windows.Forms.Label();
            this.tbAddress = new System.Windows.Forms.TextBox();
            this.lbPassword = new System.Windows.Forms.Label();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.lbPasswordAgain = new System.Windows.Forms.Label();
            this.tbPasswordAgain = new System.Windows.Forms.TextBox();
            this.btnRegist = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbCorpName
            // 
            this.lbCorpName.Location = new System.Drawing.Point(20, 24);
            this.lbCorpName.Name = "lbCorpName";
            this.lbCorpName.AutoSize = true;
            this.lbCorpName.Text = "单位名称";
            // 
            // tbCorpName
            // 
            this.tbCorpName.Location = new System.Drawing.Point(140, 20);
            this.tbCorpName.Name = "tbCorpName";
            this.tbCorpName.Size = new System.Drawing.Size(220, 21);
            this.tbCorpName.TabIndex = 0;
            // 
            // lbCorpCode
            // 
            this.lbCorpCode.Location = new System.Drawing.Point(20, 56);
            this.lbCorpCode.Name = "lbCorpCode";
            this.lbCorpCode.AutoSize = true;
            this.lbCorpCode.Text = "统一社会信用代码";
            // 
            // tbCorpCode
            // 
            this.tbCorpCode.Location = new System.Drawing.Point(140, 52);
            this.tbCorpCode.Name = "tbCorpCode";
            this.tbCorpCode.Size = new System.Drawing.Size(220, 21);
            this.tbCorpCode.TabIndex = 1;
            // 
            // lbLegalMan
            // 
            this.lbLegalMan.Location = new System.Drawing.Point(20, 88);
            this.lbLegalMan.Name = "lbLegalMan";
            this.lbLegalMan.AutoSize = true;
            this.lbLegalMan.Text = "法人代表";
            // 
            // tbLegalMan
            // 
            this.tbLegalMan.Location = new System.Drawing.Point(140, 84);
            this.tbLegalMan.Name = "tbLegalMan";
            this.tbLegalMan.Size = new System.Drawing.Size(220, 21);
            this.tbLegalMan.TabIndex = 2;
            // 
            // lbLinkMan
            // 
            this.lbLinkMan.Location = new System.Drawing.Point(20, 120);
            this.lbLinkMan.Name = "lbLinkMan";
            this.lbLinkMan.AutoSize = true;
            this.lbLinkMan.Text = "联系人";
            // 
            // tbLinkMan
            // 
            this.tbLinkMan.Location = new System.Drawing.Point(140, 116);
            this.tbLinkMan.Name = "tbLinkMan";
            this.tbLinkMan.Size = new System.Drawing.Size(220, 21);
            this.tbLinkMan.TabIndex = 3;
            // 
            // lbLinkPhone
            // 
            this.lbLinkPhone.Location = new System.Drawing.Point(20, 152);
            this.lbLinkPhone.Name = "lbLinkPhone";
            this.lbLinkPhone.AutoSize = true;
            this.lbLinkPhone.Text = "联系电话";
            // 
            // tbLinkPhone
            // 
            this.tbLinkPhone.Location = new System.Drawing.Point(140, 148);
            this.tbLinkPhone.Name = "tbLinkPhone";
            this.tbLinkPhone.Size = new System.Drawing.Size(220, 21);
            this.tbLinkPhone.TabIndex = 4;
            // 
            // lbAddress
            // 
            this.lbAddress.Location = new System.Drawing.Point(20, 184);
            this.lbAddress.Name = "lbAddress";
            this.lbAddress.AutoSize = true;
            this.lbAddress.Text = "地址";
            // 
            // tbAddress
            // 
            this.tbAddress.Location = new System.Drawing.Point(140, 180);
            this.tbAddress.Name = "tbAddress";
            this.tbAddress.Size = new System.Drawing.Size(220, 21);
            this.tbAddress.TabIndex = 5;
            // 
            // lbPassword
            // 
            this.lbPassword.Location = new System.Drawing.Point(20, 216);
            this.lbPassword.Name = "lbPassword";
            this.lbPassword.AutoSize = true;
            this.lbPassword.Text = "密码";
            // 
            // tbPassword
            // 
            this.tbPassword.Location = new System.Drawing.Point(140, 212);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.Size = new System.Drawing.Size(220, 21);
            this.tbPassword.TabIndex = 6;
            this.tbPassword.PasswordChar = '*';
            // 
            // lbPasswordAgain
            // 
            this.lbPasswordAgain.Location = new System.Drawing.Point(20, 248);
            this.lbPasswordAgain.Name = "lbPasswordAgain";
            this.lbPasswordAgain.AutoSize = true;
            this.lbPasswordAgain.Text = "确认密码";
            // 
            // tbPasswordAgain
            // 
            this.tbPasswordAgain.Location = new System.Drawing.Point(140, 244);
            this.tbPasswordAgain.Name = "tbPasswordAgain";
            this.tbPasswordAgain.Size = new System.Drawing.Size(220, 21);
            this.tbPasswordAgain.TabIndex = 7;
            this.tbPasswordAgain.PasswordChar = '*';
            // 
            // btnRegist
            // 
            this.btnRegist.Location = new System.Drawing.Point(140, 286);
            this.btnRegist.Name = "btnRegist";
            this.btnRegist.Size = new System.Drawing.Size(100, 28);
            this.btnRegist.TabIndex = 8;
            this.btnRegist.Text = "注册";
            this.btnRegist.Click += new System.EventHandler(this.btnRegist_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(260, 286);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 28);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "取消";
            // 
            // RegisterForm
            // 
            this.AcceptButton = this.btnRegist;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(390, 336);
            this.Controls.Add(this.lbCorpName);
            this.Controls.Add(this.tbCorpName);
            this.Controls.Add(this.lbCorpCode);
            this.Controls.Add(this.tbCorpCode);
            this.Controls.Add(this.lbLegalMan);
            this.Controls.Add(this.tbLegalMan);
            this.Controls.Add(this.lbLinkMan);
            this.Controls.Add(this.tbLinkMan);
            this.Controls.Add(this.lbLinkPhone);
            this.Controls.Add(this.tbLinkPhone);
            this.Controls.Add(this.lbAddress);
            this.Controls.Add(this.tbAddress);
            this.Controls.Add(this.lbPassword);
            this.Controls.Add(this.tbPassword);
            this.Controls.Add(this.lbPasswordAgain);
            this.Controls.Add(this.tbPasswordAgain);
            this.Controls.Add(this.btnRegist);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegisterForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "单位注册";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbCorpName;
        private System.Windows.Forms.TextBox tbCorpName;
        private System.Windows.Forms.Label lbCorpCode;
        private System.Windows.Forms.TextBox tbCorpCode;
        private System.Windows.Forms.Label lbLegalMan;
        private System.Windows.Forms.TextBox tbLegalMan;
        private System.Windows.Forms.Label lbLinkMan;
        private System.Windows.Forms.TextBox tbLinkMan;
        private System.Windows.Forms.Label lbLinkPhone;
        private System.Windows.Forms.TextBox tbLinkPhone;
        private System.Windows.Forms.Label lbAddress;
        private System.Windows.Forms.TextBox tbAddress;
        private System.Windows.Forms.Label lbPassword;
        private System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.Label lbPasswordAgain;
        private System.Windows.Forms.TextBox tbPasswordAgain;
        private System.Windows.Forms.Button btnRegist;
        private System.Windows.Forms.Button btnCancel;
    }
}
