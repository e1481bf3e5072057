namespace IxvaNix
{
    internal partial class AddSingleSubPrjForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddSingleSubPrjForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ecaTbSubPrjGuid = new ECATextBox();
            this.tbMultipleSubPrjs = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnSubPrjName = new System.Windows.Forms.Button();
            this.btnSelectSJR = new System.Windows.Forms.Button();
            this.btnSelectSpecManager = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.txtSJRIDCode = new ECATextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtSpecManagerIDCode = new ECATextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSubPrjName = new ECATextBox();
            this.txtSpecManager = new ECATextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtSJR = new ECATextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.ecaTbSubPrjGuid);
            this.groupBox1.Controls.Add(this.tbMultipleSubPrjs);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.btnSubPrjName);
            this.groupBox1.Controls.Add(this.btnSelectSJR);
            this.groupBox1.Controls.Add(this.btnSelectSpecManager);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.txtSJRIDCode);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtSpecManagerIDCode);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtSubPrjName);
            this.groupBox1.Controls.Add(this.txtSpecManager);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtSJR);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(436, 191);
            this.groupBox1.TabIndex = 100;
            this.groupBox1.TabStop = false;
            // 
            // ecaTbSubPrjGuid
            // 
            this.ecaTbSubPrjGuid.DataFieldDisplayName = "OriginSubPrjGuid";
            this.ecaTbSubPrjGuid.DataFieldName = "OriginSubPrjGuid";
            this.ecaTbSubPrjGuid.Location = new System.Drawing.Point(270, 21);
            this.ecaTbSubPrjGuid.Name = "ecaTbSubPrjGuid";
            this.ecaTbSubPrjGuid.Size = new System.Drawing.Size(100, 21);
            this.ecaTbSubPrjGuid.TabIndex = 28;
            this.ecaTbSubPrjGuid.ValidatorEnabled = true;
            this.ecaTbSubPrjGuid.Visible = false;
            // 
            // tbMultipleSubPrjs
            // 
            this.tbMultipleSubPrjs.BackColor = System.Drawing.Color.White;
            this.tbMultipleSubPrjs.Location = new System.Drawing.Point(224, 21);
            this.tbMultipleSubPrjs.Name = "tbMultipleSubPrjs";
            this.tbMultipleSubPrjs.ReadOnly = true;
            this.tbMultipleSubPrjs.Size = new System.Drawing.Size(146, 21);
            this.tbMultipleSubPrjs.TabIndex = 27;
            this.tbMultipleSubPrjs.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(72, 48);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(269, 12);
            this.label4.TabIndex = 25;
            this.label4.Text = "若为勘察、岩土专业单体名称默认为“地勘报告”";
            // 
            // btnSubPrjName
            // 
            this.btnSubPrjName.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnSubPrjName.Image = ((System.Drawing.Image)(resources.GetObject("btnSubPrjName.Image")));
            this.btnSubPrjName.Location = new System.Drawing.Point(376, 18);
            this.btnSubPrjName.Name = "btnSubPrjName";
            this.btnSubPrjName.Size = new System.Drawing.Size(36, 26);
            this.btnSubPrjName.TabIndex = 2;
            this.btnSubPrjName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSubPrjName.UseVisualStyleBackColor = true;
            this.btnSubPrjName.Click += new System.EventHandler(this.btnSubPrjName_Click);
            // 
            // btnSelectSJR
            // 
            this.btnSelectSJR.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnSelectSJR.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectSJR.Image")));
            this.btnSelectSJR.Location = new System.Drawing.Point(376, 127);
            this.btnSelectSJR.Name = "btnSelectSJR";
            this.btnSelectSJR.Size = new System.Drawing.Size(36, 26);
            this.btnSelectSJR.TabIndex = 7;
            this.btnSelectSJR.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSelectSJR.UseVisualStyleBackColor = true;
            this.btnSelectSJR.Click += new System.EventHandler(this.btnSelectSJR_Click);
            // 
            // btnSelectSpecManager
            // 
            this.btnSelectSpecManager.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnSelectSpecManager.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectSpecManager.Image")));
            this.btnSelectSpecManager.Location = new System.Drawing.Point(376, 60);
            this.btnSelectSpecManager.Name = "btnSelectSpecManager";
            this.btnSelectSpecManager.Size = new System.Drawing.Size(36, 26);
            this.btnSelectSpecManager.TabIndex = 4;
            this.btnSelectSpecManager.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSelectSpecManager.UseVisualStyleBackColor = true;
            this.btnSelectSpecManager.Click += new System.EventHandler(this.btnSelectSpecManager_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(24, 165);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 24;
            this.label7.Text = "身份证号：";
            // 
            // txtSJRIDCode
            // 
            this.txtSJRIDCode.DataFieldDisplayName = "专业设计人身份证号";
            this.txtSJRIDCode.DataFieldName = "SJRIDCode";
            this.txtSJRIDCode.Location = new System.Drawing.Point(120, 161);
            this.txtSJRIDCode.Name = "txtSJRIDCode";
            this.txtSJRIDCode.Size = new System.Drawing.Size(250, 21);
            this.txtSJRIDCode.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(24, 100);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 22;
            this.label5.Text = "身份证号：";
            // 
            // txtSpecManagerIDCode
            // 
            this.txtSpecManagerIDCode.DataFieldDisplayName = "专业负责人身份证号";
            this.txtSpecManagerIDCode.DataFieldName = "SpecManagerIDCode";
            this.txtSpecManagerIDCode.Location = new System.Drawing.Point(120, 96);
            this.txtSpecManagerIDCode.Name = "txtSpecManagerIDCode";
            this.txtSpecManagerIDCode.Size = new System.Drawing.Size(250, 21);
            this.txtSpecManagerIDCode.TabIndex = 5;
            this.txtSpecManagerIDCode.ValidatorEnabled = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 15;
            this.label1.Text = "单体名称：";
            // 
            // txtSubPrjName
            // 
            this.txtSubPrjName.BackColor = System.Drawing.Color.White;
            this.txtSubPrjName.DataFieldDisplayName = "单体名称";
            this.txtSubPrjName.DataFieldName = "SubPrjName";
            this.txtSubPrjName.Location = new System.Drawing.Point(120, 21);
            this.txtSubPrjName.Name = "txtSubPrjName";
            this.txtSubPrjName.ReadOnly = true;
            this.txtSubPrjName.Size = new System.Drawing.Size(250, 21);
            this.txtSubPrjName.TabIndex = 1;
            this.txtSubPrjName.Text = "地勘报告";
            this.txtSubPrjName.ValidatorEnabled = true;
            // 
            // txtSpecManager
            // 
            this.txtSpecManager.DataFieldDisplayName = "专业负责人";
            this.txtSpecManager.DataFieldName = "SpecManager";
            this.txtSpecManager.Location = new System.Drawing.Point(120, 63);
            this.txtSpecManager.Name = "txtSpecManager";
            this.txtSpecManager.Size = new System.Drawing.Size(250, 21);
            this.txtSpecManager.TabIndex = 3;
            this.txtSpecManager.ValidatorEnabled = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(24, 134);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 19;
            this.label3.Text = "专业设计人：";
            // 
            // txtSJR
            // 
            this.txtSJR.DataFieldDisplayName = "专业设计人";
            this.txtSJR.DataFieldName = "SJR";
            this.txtSJR.Location = new System.Drawing.Point(120, 130);
            this.txtSJR.Name = "txtSJR";
            this.txtSJR.Size = new System.Drawing.Size(250, 21);
            this.txtSJR.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 67);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 17;
            this.label2.Text = "专业负责人：";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(351, 193);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(270, 193);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.UseVisualStyleBackColor = false;
            // 
            // AddSingleSubPrjForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.MintCream;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(436, 221);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.Name = "AddSingleSubPrjForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "单体信息";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AddSingleSubPrjForm_FormClosing);
            this.Load += new System.EventHandler(this.AddSingleSubPrjForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private ECATextBox txtSubPrjName;
        private ECATextBox txtSpecManager;
        private System.Windows.Forms.Label label3;
        private ECATextBox txtSJR;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label label7;
        private ECATextBox txtSJRIDCode;
        private System.Windows.Forms.Label label5;
        private ECATextBox txtSpecManagerIDCode;
        private System.Windows.Forms.Button btnSelectSJR;
        private System.Windows.Forms.Button btnSelectSpecManager;
        private System.Windows.Forms.Button btnSubPrjName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbMultipleSubPrjs;
        private ECATextBox ecaTbSubPrjGuid;
    }
}
