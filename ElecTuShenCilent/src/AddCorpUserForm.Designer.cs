namespace ElecTuShenCilent
{
    partial class AddCorpUserForm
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
            this.lbUserName = new System.Windows.Forms.Label();
            this.tbUserName = new System.Windows.Forms.TextBox();
            this.lbSexName = new System.Windows.Forms.Label();
            this.cmbSexName = new System.Windows.Forms.ComboBox();
            this.lbIDTYPEname = new System.Windows.Forms.Label();
            this.cmbIDTYPEname = new System.Windows.Forms.ComboBox();
            this.lbIDCard = new System.Windows.Forms.Label();
            this.tbIDCard = new System.Windows.Forms.TextBox();
            this.lbPhone = new System.Windows.Forms.Label();
            this.tbPhone = new System.Windows.Forms.TextBox();
            this.lbPassword = new System.Windows.Forms.Label();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbUserName
            // 
            this.lbUserName.Location = new System.Drawing.Point(20, 24);
            this.lbUserName.Name = "lbUserName";
            this.lbUserName.AutoSize = true;
            this.lbUserName.Text = "姓名";
            // 
            // tbUserName
            // 
            this.tbUserName.Location = new System.Drawing.Point(100, 20);
            this.tbUserName.Name = "tbUserName";
            this.tbUserName.Size = new System.Drawing.Size(200, 21);
            this.tbUserName.TabIndex = 0;
            // 
            // lbSexName
            // 
            this.lbSexName.Location = new System.Drawing.Point(20, 56);
            this.lbSexName.Name = "lbSexName";
            this.lbSexName.AutoSize = true;
            this.lbSexName.Text = "性别";
            // 
            // cmbSexName
            // 
            this.cmbSexName.Location = new System.Drawing.Point(100, 52);
            this.cmbSexName.Name = "cmbSexName";
            this.cmbSexName.Size = new System.Drawing.Size(200, 21);
            this.cmbSexName.TabIndex = 1;
            this.cmbSexName.Items.AddRange(new object[] { "男", "女" });
            this.cmbSexName.Text = "男";
            // 
            // lbIDTYPEname
            // 
            this.lbIDTYPEname.Location = new System.Drawing.Point(20, 88);
            this.lbIDTYPEname.Name = "lbIDTYPEname";
            this.lbIDTYPEname.AutoSize = true;
            this.lbIDTYPEname.Text = "证件类型";
            // 
            // cmbIDTYPEname
            // 
            this.cmbIDTYPEname.Location = new System.Drawing.Point(100, 84);
            this.cmbIDTYPEname.Name = "cmbIDTYPEname";
            this.cmbIDTYPEname.Size = new System.Drawing.Size(200, 21);
            this.cmbIDTYPEname.TabIndex = 2;
            this.cmbIDTYPEname.Items.AddRange(new object[] { "身份证", "护照", "军官证", "其他" });
            this.cmbIDTYPEname.Text = "身份证";
            // 
            // lbIDCard
            // 
            this.lbIDCard.Location = new System.Drawing.Point(20, 120);
            this.lbIDCard.Name = "lbIDCard";
            this.lbIDCard.AutoSize = true;
            this.lbIDCard.Text = "证件号码";
            // 
            // tbIDCard
            // 
            this.tbIDCard.Location = new System.Drawing.Point(100, 116);
            this.tbIDCard.Name = "tbIDCard";
            this.tbIDCard.Size = new System.Drawing.Size(200, 21);
            this.tbIDCard.TabIndex = 3;
            // 
            // lbPhone
            // 
            this.lbPhone.Location = new System.Drawing.Point(20, 152);
            this.lbPhone.Name = "lbPhone";
            this.lbPhone.AutoSize = true;
            this.lbPhone.Text = "联系电话";
            // 
            // tbPhone
            // 
            this.tbPhone.Location = new System.Drawing.Point(100, 148);
            this.tbPhone.Name = "tbPhone";
            this.tbPhone.Size = new System.Drawing.Size(200, 21);
            this.tbPhone.TabIndex = 4;
            // 
            // lbPassword
            // 
            this.lbPassword.Location = new System.Drawing.Point(20, 184);
            this.lbPassword.Name = "lbPassword";
            this.lbPassword.AutoSize = true;
            this.lbPassword.Text = "登录密码";
            // 
            // tbPassword
            // 
            this.tbPassword.Location = new System.Drawing.Point(100, 180);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.Size = new System.Drawing.Size(200, 21);
            this.tbPassword.TabIndex = 5;
            this.tbPassword.PasswordChar = '*';
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(144, 220);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(225, 220);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消";
            // 
            // AddCorpUserForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(324, 256);
            this.Controls.Add(this.lbUserName);
            this.Controls.Add(this.tbUserName);
            this.Controls.Add(this.lbSexName);
            this.Controls.Add(this.cmbSexName);
            this.Controls.Add(this.lbIDTYPEname);
            this.Controls.Add(this.cmbIDTYPEname);
            this.Controls.Add(this.lbIDCard);
            this.Controls.Add(this.tbIDCard);
            this.Controls.Add(this.lbPhone);
            this.Controls.Add(this.tbPhone);
            this.Controls.Add(this.lbPassword);
            this.Controls.Add(this.tbPassword);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "AddCorpUserForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "单位人员";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbUserName;
        private System.Windows.Forms.TextBox tbUserName;
        private System.Windows.Forms.Label lbSexName;
        private System.Windows.Forms.ComboBox cmbSexName;
        private System.Windows.Forms.Label lbIDTYPEname;
        private System.Windows.Forms.ComboBox cmbIDTYPEname;
        private System.Windows.Forms.Label lbIDCard;
        private System.Windows.Forms.TextBox tbIDCard;
        private System.Windows.Forms.Label lbPhone;
        private System.Windows.Forms.TextBox tbPhone;
        private System.Windows.Forms.Label lbPassword;
        private System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
