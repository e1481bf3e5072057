namespace PlanUploadSdk
{
    partial class QualifiedDrawingDownloadForm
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label3 = new System.Windows.Forms.Label();
            this.btnselect = new System.Windows.Forms.Button();
            this.cmbboxcity = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbboxprjprovice = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabControlprjinfo = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.dgvOkprjinfo = new System.Windows.Forms.DataGridView();
            this.Columnopterate = new System.Windows.Forms.DataGridViewButtonColumn();
            this.Columnprjcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPrjName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Columnprjaddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Columnprjguid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Columnbuildcorpname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Columnbaoshendate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Columndesigncorpname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label7 = new System.Windows.Forms.Label();
            this.tbBuildCorpNameFiltater = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tbCenSorShipNameFiltater = new System.Windows.Forms.TextBox();
            this.tbAddressFiltater = new System.Windows.Forms.TextBox();
            this.tbPrjNameFiltater = new System.Windows.Forms.TextBox();
            this.tabControlprjinfo.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOkprjinfo)).BeginInit();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.OrangeRed;
            this.label3.Location = new System.Drawing.Point(640, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(377, 12);
            this.label3.TabIndex = 31;
            this.label3.Text = "请选择项目所在省、地市后点击查询按钮可获取该地市所报审项目信息";
            // 
            // btnselect
            // 
            this.btnselect.Location = new System.Drawing.Point(664, 65);
            this.btnselect.Name = "btnselect";
            this.btnselect.Size = new System.Drawing.Size(70, 32);
            this.btnselect.TabIndex = 30;
            this.btnselect.Text = "查询";
            this.btnselect.UseVisualStyleBackColor = true;
            this.btnselect.Click += new System.EventHandler(this.btnselect_Click);
            // 
            // cmbboxcity
            // 
            this.cmbboxcity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbboxcity.FormattingEnabled = true;
            this.cmbboxcity.Location = new System.Drawing.Point(313, 18);
            this.cmbboxcity.Name = "cmbboxcity";
            this.cmbboxcity.Size = new System.Drawing.Size(259, 20);
            this.cmbboxcity.TabIndex = 29;
            this.cmbboxcity.SelectedIndexChanged += new System.EventHandler(this.cmbboxcity_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(216, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 28;
            this.label2.Text = "项目所在地市：";
            // 
            // cmbboxprjprovice
            // 
            this.cmbboxprjprovice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbboxprjprovice.FormattingEnabled = true;
            this.cmbboxprjprovice.Location = new System.Drawing.Point(88, 18);
            this.cmbboxprjprovice.Name = "cmbboxprjprovice";
            this.cmbboxprjprovice.Size = new System.Drawing.Size(118, 20);
            this.cmbboxprjprovice.TabIndex = 27;
            this.cmbboxprjprovice.SelectedIndexChanged += new System.EventHandler(this.cmbboxprjprovice_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 26;
            this.label1.Text = "项目所在省：";
            // 
            // tabControlprjinfo
            // 
            this.tabControlprjinfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlprjinfo.Controls.Add(this.tabPage1);
            this.tabControlprjinfo.Location = new System.Drawing.Point(12, 118);
            this.tabControlprjinfo.Name = "tabControlprjinfo";
            this.tabControlprjinfo.SelectedIndex = 0;
            this.tabControlprjinfo.Size = new System.Drawing.Size(1023, 460);
            this.tabControlprjinfo.TabIndex = 32;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dgvOkprjinfo);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1015, 434);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "审查合格项目";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // dgvOkprjinfo
            // 
            this.dgvOkprjinfo.AllowUserToAddRows = false;
            this.dgvOkprjinfo.AllowUserToDeleteRows = false;
            this.dgvOkprjinfo.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvOkprjinfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOkprjinfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Columnopterate,
            this.Columnprjcode,
            this.ColumnPrjName,
            this.Columnprjaddress,
            this.Columnprjguid,
            this.Columnbuildcorpname,
            this.Columnbaoshendate,
            this.Columndesigncorpname});
            this.dgvOkprjinfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvOkprjinfo.Location = new System.Drawing.Point(3, 3);
            this.dgvOkprjinfo.Name = "dgvOkprjinfo";
            this.dgvOkprjinfo.RowTemplate.Height = 23;
            this.dgvOkprjinfo.Size = new System.Drawing.Size(1009, 428);
            this.dgvOkprjinfo.TabIndex = 0;
            this.dgvOkprjinfo.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewonlineprjinfo_CellContentClick);
            // 
            // Columnopterate
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Red;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Red;
            this.Columnopterate.DefaultCellStyle = dataGridViewCellStyle1;
            this.Columnopterate.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Columnopterate.HeaderText = "操作";
            this.Columnopterate.Name = "Columnopterate";
            this.Columnopterate.ReadOnly = true;
            this.Columnopterate.Text = "业务办理";
            this.Columnopterate.ToolTipText = "业务办理";
            this.Columnopterate.UseColumnTextForButtonValue = true;
            // 
            // Columnprjcode
            // 
            this.Columnprjcode.DataPropertyName = "prjreviewnum";
            this.Columnprjcode.HeaderText = "项目代码";
            this.Columnprjcode.Name = "Columnprjcode";
            this.Columnprjcode.ReadOnly = true;
            // 
            // ColumnPrjName
            // 
            this.ColumnPrjName.DataPropertyName = "PrjName";
            this.ColumnPrjName.HeaderText = "送审项目名称";
            this.ColumnPrjName.Name = "ColumnPrjName";
            this.ColumnPrjName.ReadOnly = true;
            this.ColumnPrjName.Width = 200;
            // 
            // Columnprjaddress
            // 
            this.Columnprjaddress.DataPropertyName = "Address";
            this.Columnprjaddress.HeaderText = "项目地址";
            this.Columnprjaddress.Name = "Columnprjaddress";
            this.Columnprjaddress.ReadOnly = true;
            // 
            // Columnprjguid
            // 
            this.Columnprjguid.DataPropertyName = "row_guid";
            this.Columnprjguid.HeaderText = "prjguid";
            this.Columnprjguid.Name = "Columnprjguid";
            this.Columnprjguid.ReadOnly = true;
            this.Columnprjguid.Visible = false;
            // 
            // Columnbuildcorpname
            // 
            this.Columnbuildcorpname.DataPropertyName = "BuildCorpName";
            this.Columnbuildcorpname.HeaderText = "建设单位";
            this.Columnbuildcorpname.Name = "Columnbuildcorpname";
            this.Columnbuildcorpname.ReadOnly = true;
            this.Columnbuildcorpname.Width = 200;
            // 
            // Columnbaoshendate
            // 
            this.Columnbaoshendate.DataPropertyName = "adddatetime";
            dataGridViewCellStyle2.Format = "D";
            this.Columnbaoshendate.DefaultCellStyle = dataGridViewCellStyle2;
            this.Columnbaoshendate.HeaderText = "报审日期";
            this.Columnbaoshendate.Name = "Columnbaoshendate";
            this.Columnbaoshendate.ReadOnly = true;
            // 
            // Columndesigncorpname
            // 
            this.Columndesigncorpname.DataPropertyName = "DesignCorpName";
            this.Columndesigncorpname.HeaderText = "设计单位";
            this.Columndesigncorpname.Name = "Columndesigncorpname";
            this.Columndesigncorpname.ReadOnly = true;
            this.Columndesigncorpname.Width = 200;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 88);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 42;
            this.label7.Text = "建设单位：";
            // 
            // tbBuildCorpNameFiltater
            // 
            this.tbBuildCorpNameFiltater.Location = new System.Drawing.Point(107, 84);
            this.tbBuildCorpNameFiltater.Name = "tbBuildCorpNameFiltater";
            this.tbBuildCorpNameFiltater.Size = new System.Drawing.Size(206, 21);
            this.tbBuildCorpNameFiltater.TabIndex = 41;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(345, 61);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 12);
            this.label6.TabIndex = 40;
            this.label6.Text = "项目所在地：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(345, 88);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 39;
            this.label5.Text = "审查机构：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 61);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 12);
            this.label4.TabIndex = 38;
            this.label4.Text = "送审项目名称：";
            // 
            // tbCenSorShipNameFiltater
            // 
            this.tbCenSorShipNameFiltater.Location = new System.Drawing.Point(428, 84);
            this.tbCenSorShipNameFiltater.Name = "tbCenSorShipNameFiltater";
            this.tbCenSorShipNameFiltater.Size = new System.Drawing.Size(206, 21);
            this.tbCenSorShipNameFiltater.TabIndex = 37;
            // 
            // tbAddressFiltater
            // 
            this.tbAddressFiltater.Location = new System.Drawing.Point(428, 57);
            this.tbAddressFiltater.Name = "tbAddressFiltater";
            this.tbAddressFiltater.Size = new System.Drawing.Size(206, 21);
            this.tbAddressFiltater.TabIndex = 36;
            // 
            // tbPrjNameFiltater
            // 
            this.tbPrjNameFiltater.Location = new System.Drawing.Point(107, 57);
            this.tbPrjNameFiltater.Name = "tbPrjNameFiltater";
            this.tbPrjNameFiltater.Size = new System.Drawing.Size(206, 21);
            this.tbPrjNameFiltater.TabIndex = 35;
            // 
            // QualifiedDrawingDownloadForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1040, 583);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.tbBuildCorpNameFiltater);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbCenSorShipNameFiltater);
            this.Controls.Add(this.tbAddressFiltater);
            this.Controls.Add(this.tbPrjNameFiltater);
            this.Controls.Add(this.tabControlprjinfo);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnselect);
            this.Controls.Add(this.cmbboxcity);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbboxprjprovice);
            this.Controls.Add(this.label1);
            this.Name = "QualifiedDrawingDownloadForm";
            this.Text = "合格图纸下载";
            this.Load += new System.EventHandler(this.QualifiedDrawingDownloadForm_Load);
            this.tabControlprjinfo.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOkprjinfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnselect;
        private System.Windows.Forms.ComboBox cmbboxcity;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbboxprjprovice;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabControl tabControlprjinfo;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.DataGridView dgvOkprjinfo;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbBuildCorpNameFiltater;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbCenSorShipNameFiltater;
        private System.Windows.Forms.TextBox tbAddressFiltater;
        private System.Windows.Forms.TextBox tbPrjNameFiltater;
        private System.Windows.Forms.DataGridViewButtonColumn Columnopterate;
        private System.Windows.Forms.DataGridViewTextBoxColumn Columnprjcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPrjName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Columnprjaddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn Columnprjguid;
        private System.Windows.Forms.DataGridViewTextBoxColumn Columnbuildcorpname;
        private System.Windows.Forms.DataGridViewTextBoxColumn Columnbaoshendate;
        private System.Windows.Forms.DataGridViewTextBoxColumn Columndesigncorpname;
    }
}
