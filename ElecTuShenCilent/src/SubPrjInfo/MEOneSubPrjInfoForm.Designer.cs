namespace ElecTuShenCilent.SubPrjInfo
{
    partial class MEOneSubPrjInfoForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbSubPrjBasicInfo = new System.Windows.Forms.GroupBox();
            this.cmbSubPrjSizeName = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tbOthers = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tbPrjTypeName = new System.Windows.Forms.TextBox();
            this.tbInvest = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbSubPrjName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnok = new System.Windows.Forms.Button();
            this.btncancel = new System.Windows.Forms.Button();
            this.btnSaveAndEditNext = new System.Windows.Forms.Button();
            this.gbSubPrjBasicInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbSubPrjBasicInfo
            // 
            this.gbSubPrjBasicInfo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.gbSubPrjBasicInfo.Controls.Add(this.cmbSubPrjSizeName);
            this.gbSubPrjBasicInfo.Controls.Add(this.label8);
            this.gbSubPrjBasicInfo.Controls.Add(this.label10);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbOthers);
            this.gbSubPrjBasicInfo.Controls.Add(this.label13);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbPrjTypeName);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbInvest);
            this.gbSubPrjBasicInfo.Controls.Add(this.label4);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbSubPrjName);
            this.gbSubPrjBasicInfo.Controls.Add(this.label1);
            this.gbSubPrjBasicInfo.Location = new System.Drawing.Point(64, 12);
            this.gbSubPrjBasicInfo.MinimumSize = new System.Drawing.Size(794, 257);
            this.gbSubPrjBasicInfo.Name = "gbSubPrjBasicInfo";
            this.gbSubPrjBasicInfo.Size = new System.Drawing.Size(894, 347);
            this.gbSubPrjBasicInfo.TabIndex = 0;
            this.gbSubPrjBasicInfo.TabStop = false;
            this.gbSubPrjBasicInfo.Text = "单体基本信息";
            // 
            // cmbSubPrjSizeName
            // 
            this.cmbSubPrjSizeName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSubPrjSizeName.FormattingEnabled = true;
            this.cmbSubPrjSizeName.Items.AddRange(new object[] {
            "",
            "大型",
            "中型",
            "小型"});
            this.cmbSubPrjSizeName.Location = new System.Drawing.Point(418, 63);
            this.cmbSubPrjSizeName.Name = "cmbSubPrjSizeName";
            this.cmbSubPrjSizeName.Size = new System.Drawing.Size(116, 20);
            this.cmbSubPrjSizeName.TabIndex = 77;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(302, 67);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(59, 12);
            this.label8.TabIndex = 76;
            this.label8.Text = "工程规模:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(19, 111);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(41, 12);
            this.label10.TabIndex = 75;
            this.label10.Text = "其它：";
            // 
            // tbOthers
            // 
            this.tbOthers.Location = new System.Drawing.Point(158, 107);
            this.tbOthers.Name = "tbOthers";
            this.tbOthers.Size = new System.Drawing.Size(98, 21);
            this.tbOthers.TabIndex = 74;
            this.tbOthers.Tag = "1";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(653, 67);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(65, 12);
            this.label13.TabIndex = 67;
            this.label13.Text = "工程类别：";
            // 
            // tbPrjTypeName
            // 
            this.tbPrjTypeName.Location = new System.Drawing.Point(754, 63);
            this.tbPrjTypeName.Name = "tbPrjTypeName";
            this.tbPrjTypeName.ReadOnly = true;
            this.tbPrjTypeName.Size = new System.Drawing.Size(98, 21);
            this.tbPrjTypeName.TabIndex = 66;
            this.tbPrjTypeName.Tag = "1";
            this.tbPrjTypeName.Text = "市政工程";
            // 
            // tbInvest
            // 
            this.tbInvest.Location = new System.Drawing.Point(158, 63);
            this.tbInvest.Name = "tbInvest";
            this.tbInvest.Size = new System.Drawing.Size(98, 21);
            this.tbInvest.TabIndex = 7;
            this.tbInvest.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtboxbuildheight_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(18, 67);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(83, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "建安费(万元):";
            // 
            // tbSubPrjName
            // 
            this.tbSubPrjName.Location = new System.Drawing.Point(159, 19);
            this.tbSubPrjName.Name = "tbSubPrjName";
            this.tbSubPrjName.Size = new System.Drawing.Size(692, 21);
            this.tbSubPrjName.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "子项名称:";
            // 
            // btnok
            // 
            this.btnok.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnok.Location = new System.Drawing.Point(64, 365);
            this.btnok.Name = "btnok";
            this.btnok.Size = new System.Drawing.Size(89, 38);
            this.btnok.TabIndex = 4;
            this.btnok.Text = "保存并关闭";
            this.btnok.UseVisualStyleBackColor = true;
            this.btnok.Click += new System.EventHandler(this.btnok_Click);
            // 
            // btncancel
            // 
            this.btncancel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btncancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btncancel.Location = new System.Drawing.Point(869, 366);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(89, 38);
            this.btncancel.TabIndex = 5;
            this.btncancel.Text = "取消";
            this.btncancel.UseVisualStyleBackColor = true;
            this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
            // 
            // btnSaveAndEditNext
            // 
            this.btnSaveAndEditNext.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnSaveAndEditNext.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.btnSaveAndEditNext.Location = new System.Drawing.Point(442, 366);
            this.btnSaveAndEditNext.Name = "btnSaveAndEditNext";
            this.btnSaveAndEditNext.Size = new System.Drawing.Size(117, 38);
            this.btnSaveAndEditNext.TabIndex = 28;
            this.btnSaveAndEditNext.Text = "保存并填写下一项";
            this.btnSaveAndEditNext.UseVisualStyleBackColor = true;
            this.btnSaveAndEditNext.Click += new System.EventHandler(this.btnSaveAndEditNext_Click);
            // 
            // MEOneSubPrjInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.CancelButton = this.btncancel;
            this.ClientSize = new System.Drawing.Size(996, 411);
            this.ControlBox = false;
            this.Controls.Add(this.btncancel);
            this.Controls.Add(this.btnok);
            this.Controls.Add(this.btnSaveAndEditNext);
            this.Controls.Add(this.gbSubPrjBasicInfo);
            this.Name = "MEOneSubPrjInfoForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.SubPrjGuid = "162dc5d7-1ac5-45ed-a026-ce0731cda1d4";
            this.Text = "单体信息";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OneSubPrjInfoForm_FormClosing);
            this.Load += new System.EventHandler(this.OneSubPrjInfoForm_Load);
            this.gbSubPrjBasicInfo.ResumeLayout(false);
            this.gbSubPrjBasicInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbSubPrjBasicInfo;
        private System.Windows.Forms.TextBox tbSubPrjName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbInvest;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnok;
        private System.Windows.Forms.Button btncancel;
        private System.Windows.Forms.Button btnSaveAndEditNext;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox tbPrjTypeName;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox tbOthers;
        private System.Windows.Forms.ComboBox cmbSubPrjSizeName;
        private System.Windows.Forms.Label label8;
    }
}
