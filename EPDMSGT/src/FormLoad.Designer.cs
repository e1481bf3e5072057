namespace EPDMSGT
{
    partial class FormLoad
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLoad));
            this.btnload = new System.Windows.Forms.Button();
            this.btncancel = new System.Windows.Forms.Button();
            this.txtboxusername = new System.Windows.Forms.TextBox();
            this.txtboxpassword = new System.Windows.Forms.TextBox();
            this.pictureBoxRegeit = new System.Windows.Forms.PictureBox();
            this.pictureBoxForgeitpassword = new System.Windows.Forms.PictureBox();
            this.cbIfRememberAccount = new System.Windows.Forms.CheckBox();
            this.lbHelp = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRegeit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxForgeitpassword)).BeginInit();
            this.SuspendLayout();
            // 
            // btnload
            // 
            this.btnload.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnload.BackgroundImage")));
            this.btnload.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnload.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnload.Location = new System.Drawing.Point(170, 224);
            this.btnload.Name = "btnload";
            this.btnload.Size = new System.Drawing.Size(107, 30);
            this.btnload.TabIndex = 0;
            this.btnload.UseVisualStyleBackColor = true;
            this.btnload.Click += new System.EventHandler(this.btnload_Click);
            // 
            // btncancel
            // 
            this.btncancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btncancel.BackgroundImage")));
            this.btncancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btncancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btncancel.Location = new System.Drawing.Point(316, 224);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(107, 30);
            this.btncancel.TabIndex = 1;
            this.btncancel.UseVisualStyleBackColor = true;
            this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
            // 
            // txtboxusername
            // 
            this.txtboxusername.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtboxusername.Location = new System.Drawing.Point(191, 76);
            this.txtboxusername.Name = "txtboxusername";
            this.txtboxusername.Size = new System.Drawing.Size(257, 31);
            this.txtboxusername.TabIndex = 2;
            this.txtboxusername.TextChanged += new System.EventHandler(this.txtboxusername_TextChanged);
            this.txtboxusername.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtboxusername_KeyDown);
            // 
            // txtboxpassword
            // 
            this.txtboxpassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtboxpassword.Location = new System.Drawing.Point(191, 131);
            this.txtboxpassword.Name = "txtboxpassword";
            this.txtboxpassword.PasswordChar = '*';
            this.txtboxpassword.Size = new System.Drawing.Size(257, 31);
            this.txtboxpassword.TabIndex = 3;
            this.txtboxpassword.TextChanged += new System.EventHandler(this.txtboxpassword_TextChanged);
            // 
            // pictureBoxRegeit
            // 
            this.pictureBoxRegeit.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.pictureBoxRegeit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxRegeit.BackgroundImage")));
            this.pictureBoxRegeit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBoxRegeit.Location = new System.Drawing.Point(161, 174);
            this.pictureBoxRegeit.Name = "pictureBoxRegeit";
            this.pictureBoxRegeit.Size = new System.Drawing.Size(128, 18);
            this.pictureBoxRegeit.TabIndex = 4;
            this.pictureBoxRegeit.TabStop = false;
            this.pictureBoxRegeit.Click += new System.EventHandler(this.pictureBoxRegeit_Click);
            // 
            // pictureBoxForgeitpassword
            // 
            this.pictureBoxForgeitpassword.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.pictureBoxForgeitpassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxForgeitpassword.BackgroundImage")));
            this.pictureBoxForgeitpassword.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBoxForgeitpassword.Location = new System.Drawing.Point(355, 174);
            this.pictureBoxForgeitpassword.Name = "pictureBoxForgeitpassword";
            this.pictureBoxForgeitpassword.Size = new System.Drawing.Size(58, 18);
            this.pictureBoxForgeitpassword.TabIndex = 5;
            this.pictureBoxForgeitpassword.TabStop = false;
            this.pictureBoxForgeitpassword.Visible = false;
            this.pictureBoxForgeitpassword.Click += new System.EventHandler(this.pictureBoxForgeitpassword_Click);
            // 
            // cbIfRememberAccount
            // 
            this.cbIfRememberAccount.AutoSize = true;
            this.cbIfRememberAccount.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.cbIfRememberAccount.ForeColor = System.Drawing.Color.DimGray;
            this.cbIfRememberAccount.Location = new System.Drawing.Point(170, 202);
            this.cbIfRememberAccount.Name = "cbIfRememberAccount";
            this.cbIfRememberAccount.Size = new System.Drawing.Size(72, 16);
            this.cbIfRememberAccount.TabIndex = 6;
            this.cbIfRememberAccount.Text = "记住密码";
            this.cbIfRememberAccount.UseVisualStyleBackColor = false;
            // 
            // lbHelp
            // 
            this.lbHelp.AutoSize = true;
            this.lbHelp.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lbHelp.ForeColor = System.Drawing.Color.DimGray;
            this.lbHelp.Location = new System.Drawing.Point(432, 250);
            this.lbHelp.Name = "lbHelp";
            this.lbHelp.Size = new System.Drawing.Size(29, 12);
            this.lbHelp.TabIndex = 7;
            this.lbHelp.Text = "帮助";
            this.lbHelp.Visible = false;
            // 
            // FormLoad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(472, 277);
            this.Controls.Add(this.lbHelp);
            this.Controls.Add(this.cbIfRememberAccount);
            this.Controls.Add(this.pictureBoxForgeitpassword);
            this.Controls.Add(this.pictureBoxRegeit);
            this.Controls.Add(this.txtboxpassword);
            this.Controls.Add(this.txtboxusername);
            this.Controls.Add(this.btncancel);
            this.Controls.Add(this.btnload);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLoad";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormLoad_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRegeit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxForgeitpassword)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnload;
        private System.Windows.Forms.Button btncancel;
        private System.Windows.Forms.TextBox txtboxusername;
        private System.Windows.Forms.TextBox txtboxpassword;
        private System.Windows.Forms.PictureBox pictureBoxRegeit;
        private System.Windows.Forms.PictureBox pictureBoxForgeitpassword;
        private System.Windows.Forms.CheckBox cbIfRememberAccount;
        private System.Windows.Forms.Label lbHelp;

    }
}
