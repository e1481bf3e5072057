namespace ElecTuShenCilent
{
    partial class CorpBasicInfoForm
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

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CorpBasicInfoForm));
            this.tbcCorpBasicInfo = new System.Windows.Forms.TabControl();
            this.tbpCorpInfo = new System.Windows.Forms.TabPage();
            this.btnCheckRegistration = new System.Windows.Forms.Button();
            this.btnCommit = new System.Windows.Forms.Button();
            this.btnSaveCorpInfo = new System.Windows.Forms.Button();
            this.gbCorpInfo = new System.Windows.Forms.GroupBox();
            this.gbCertificateFilesInfo = new System.Windows.Forms.GroupBox();
            this.btnDelectCertificateFiles = new System.Windows.Forms.Button();
            this.btnAddCertificateFiles = new System.Windows.Forms.Button();
            this.tvCorpCertificateFiles = new System.Windows.Forms.TreeView();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.gbBasicInfo = new System.Windows.Forms.GroupBox();
            this.btnUploadCertificate = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.tbCertificateFileName = new System.Windows.Forms.TextBox();
            this.tbaddress = new System.Windows.Forms.TextBox();
            this.tbLegalMan = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbTitleLevelName4 = new System.Windows.Forms.TextBox();
            this.tbCertCode1 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.tbCorpCode = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tbCertCode4 = new System.Windows.Forms.TextBox();
            this.tbCorpName = new System.Windows.Forms.TextBox();
            this.tbTitleLevelName3 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.cmbProvinceName = new System.Windows.Forms.ComboBox();
            this.tbCertCode3 = new System.Windows.Forms.TextBox();
            this.cmbCityName = new System.Windows.Forms.ComboBox();
            this.tbTitleLevelName2 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tbTitleLevelName1 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tbCertCode2 = new System.Windows.Forms.TextBox();
            this.tbpPersonnelInfo = new System.Windows.Forms.TabPage();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAmend = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.gbPersonnel = new System.Windows.Forms.GroupBox();
            this.dgvPersonnel = new System.Windows.Forms.DataGridView();
            this.columnIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnIDCardType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnIDNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmbRegionName = new System.Windows.Forms.ComboBox();
            this.tbLegalManContacts = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.tbcCorpBasicInfo.SuspendLayout();
            this.tbpCorpInfo.SuspendLayout();
            this.gbCorpInfo.SuspendLayout();
            this.gbCertificateFilesInfo.SuspendLayout();
            this.gbBasicInfo.SuspendLayout();
            this.tbpPersonnelInfo.SuspendLayout();
            this.gbPersonnel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPersonnel)).BeginInit();
            this.SuspendLayout();
            // 
            // tbcCorpBasicInfo
            // 
            this.tbcCorpBasicInfo.Controls.Add(this.tbpCorpInfo);
            this.tbcCorpBasicInfo.Controls.Add(this.tbpPersonnelInfo);
            this.tbcCorpBasicInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcCorpBasicInfo.Location = new System.Drawing.Point(0, 0);
            this.tbcCorpBasicInfo.Name = "tbcCorpBasicInfo";
            this.tbcCorpBasicInfo.SelectedIndex = 0;
            this.tbcCorpBasicInfo.Size = new System.Drawing.Size(1105, 595);
            this.tbcCorpBasicInfo.TabIndex = 0;
            // 
            // tbpCorpInfo
            // 
            this.tbpCorpInfo.Controls.Add(this.btnCheckRegistration);
            this.tbpCorpInfo.Controls.Add(this.btnCommit);
            this.tbpCorpInfo.Controls.Add(this.btnSaveCorpInfo);
            this.tbpCorpInfo.Controls.Add(this.gbCorpInfo);
            this.tbpCorpInfo.Location = new System.Drawing.Point(4, 22);
            this.tbpCorpInfo.Name = "tbpCorpInfo";
            this.tbpCorpInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tbpCorpInfo.Size = new System.Drawing.Size(1097, 569);
            this.tbpCorpInfo.TabIndex = 0;
            this.tbpCorpInfo.Text = "企业信息维护";
            this.tbpCorpInfo.UseVisualStyleBackColor = true;
            // 
            // btnCheckRegistration
            // 
            this.btnCheckRegistration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheckRegistration.Location = new System.Drawing.Point(1003, 6);
            this.btnCheckRegistration.Name = "btnCheckRegistration";
            this.btnCheckRegistration.Size = new System.Drawing.Size(86, 32);
            this.btnCheckRegistration.TabIndex = 2;
            this.btnCheckRegistration.Text = "审查进度查询";
            this.btnCheckRegistration.UseVisualStyleBackColor = true;
            this.btnCheckRegistration.Click += new System.EventHandler(this.btnCheckRegistration_Click);
            // 
            // btnCommit
            // 
            this.btnCommit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCommit.Location = new System.Drawing.Point(893, 6);
            this.btnCommit.Name = "btnCommit";
            this.btnCommit.Size = new System.Drawing.Size(86, 32);
            this.btnCommit.TabIndex = 1;
            this.btnCommit.Text = "发起审查";
            this.btnCommit.UseVisualStyleBackColor = true;
            this.btnCommit.Click += new System.EventHandler(this.btnCommit_Click);
            // 
            // btnSaveCorpInfo
            // 
            this.btnSaveCorpInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveCorpInfo.Location = new System.Drawing.Point(783, 6);
            this.btnSaveCorpInfo.Name = "btnSaveCorpInfo";
            this.btnSaveCorpInfo.Size = new System.Drawing.Size(86, 32);
            this.btnSaveCorpInfo.TabIndex = 0;
            this.btnSaveCorpInfo.Text = "保存";
            this.btnSaveCorpInfo.UseVisualStyleBackColor = true;
            this.btnSaveCorpInfo.Click += new System.EventHandler(this.btnSaveCorpInfo_Click);
            // 
            // gbCorpInfo
            // 
            this.gbCorpInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbCorpInfo.Controls.Add(this.gbCertificateFilesInfo);
            this.gbCorpInfo.Controls.Add(this.gbBasicInfo);
            this.gbCorpInfo.Location = new System.Drawing.Point(3, 37);
            this.gbCorpInfo.Name = "gbCorpInfo";
            this.gbCorpInfo.Size = new System.Drawing.Size(1091, 529);
            this.gbCorpInfo.TabIndex = 39;
            this.gbCorpInfo.TabStop = false;
            // 
            // gbCertificateFilesInfo
            // 
            this.gbCertificateFilesInfo.Controls.Add(this.btnDelectCertificateFiles);
            this.gbCertificateFilesInfo.Controls.Add(this.btnAddCertificateFiles);
            this.gbCertificateFilesInfo.Controls.Add(this.tvCorpCertificateFiles);
            this.gbCertificateFilesInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbCertificateFilesInfo.Location = new System.Drawing.Point(653, 17);
            this.gbCertificateFilesInfo.Name = "gbCertificateFilesInfo";
            this.gbCertificateFilesInfo.Size = new System.Drawing.Size(435, 509);
            this.gbCertificateFilesInfo.TabIndex = 61;
            this.gbCertificateFilesInfo.TabStop = false;
            this.gbCertificateFilesInfo.Text = "企业凭证材料：";
            // 
            // btnDelectCertificateFiles
            // 
            this.btnDelectCertificateFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelectCertificateFiles.Location = new System.Drawing.Point(368, 16);
            this.btnDelectCertificateFiles.Name = "btnDelectCertificateFiles";
            this.btnDelectCertificateFiles.Size = new System.Drawing.Size(65, 29);
            this.btnDelectCertificateFiles.TabIndex = 2;
            this.btnDelectCertificateFiles.Text = "删除材料";
            this.btnDelectCertificateFiles.UseVisualStyleBackColor = true;
            this.btnDelectCertificateFiles.Click += new System.EventHandler(this.btnDelectCertificateFiles_Click);
            // 
            // btnAddCertificateFiles
            // 
            this.btnAddCertificateFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddCertificateFiles.Location = new System.Drawing.Point(283, 16);
            this.btnAddCertificateFiles.Name = "btnAddCertificateFiles";
            this.btnAddCertificateFiles.Size = new System.Drawing.Size(65, 29);
            this.btnAddCertificateFiles.TabIndex = 1;
            this.btnAddCertificateFiles.Text = "添加材料";
            this.btnAddCertificateFiles.UseVisualStyleBackColor = true;
            this.btnAddCertificateFiles.Click += new System.EventHandler(this.btnAddCertificateFiles_Click);
            // 
            // tvCorpCertificateFiles
            // 
            this.tvCorpCertificateFiles.AllowDrop = true;
            this.tvCorpCertificateFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvCorpCertificateFiles.BackColor = System.Drawing.Color.MintCream;
            this.tvCorpCertificateFiles.ImageIndex = 0;
            this.tvCorpCertificateFiles.ImageList = this.imgList;
            this.tvCorpCertificateFiles.ItemHeight = 20;
            this.tvCorpCertificateFiles.Location = new System.Drawing.Point(3, 51);
            this.tvCorpCertificateFiles.Name = "tvCorpCertificateFiles";
            this.tvCorpCertificateFiles.SelectedImageIndex = 0;
            this.tvCorpCertificateFiles.Size = new System.Drawing.Size(429, 455);
            this.tvCorpCertificateFiles.TabIndex = 0;
            // 
            // imgList
            // 
            this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            this.imgList.Images.SetKeyName(0, "Modify.png");
            this.imgList.Images.SetKeyName(1, "Material.png");
            this.imgList.Images.SetKeyName(2, "FolderClosed.png");
            this.imgList.Images.SetKeyName(3, "FolderOpened.png");
            this.imgList.Images.SetKeyName(4, "pdf.png");
            this.imgList.Images.SetKeyName(5, "rar.png");
            this.imgList.Images.SetKeyName(6, "copy.png");
            // 
            // gbBasicInfo
            // 
            this.gbBasicInfo.Controls.Add(this.tbLegalManContacts);
            this.gbBasicInfo.Controls.Add(this.label15);
            this.gbBasicInfo.Controls.Add(this.cmbRegionName);
            this.gbBasicInfo.Controls.Add(this.btnUploadCertificate);
            this.gbBasicInfo.Controls.Add(this.label2);
            this.gbBasicInfo.Controls.Add(this.label14);
            this.gbBasicInfo.Controls.Add(this.tbCertificateFileName);
            this.gbBasicInfo.Controls.Add(this.tbaddress);
            this.gbBasicInfo.Controls.Add(this.tbLegalMan);
            this.gbBasicInfo.Controls.Add(this.label5);
            this.gbBasicInfo.Controls.Add(this.label1);
            this.gbBasicInfo.Controls.Add(this.tbTitleLevelName4);
            this.gbBasicInfo.Controls.Add(this.tbCertCode1);
            this.gbBasicInfo.Controls.Add(this.label12);
            this.gbBasicInfo.Controls.Add(this.tbCorpCode);
            this.gbBasicInfo.Controls.Add(this.label13);
            this.gbBasicInfo.Controls.Add(this.label10);
            this.gbBasicInfo.Controls.Add(this.tbCertCode4);
            this.gbBasicInfo.Controls.Add(this.tbCorpName);
            this.gbBasicInfo.Controls.Add(this.tbTitleLevelName3);
            this.gbBasicInfo.Controls.Add(this.label7);
            this.gbBasicInfo.Controls.Add(this.label9);
            this.gbBasicInfo.Controls.Add(this.label6);
            this.gbBasicInfo.Controls.Add(this.label11);
            this.gbBasicInfo.Controls.Add(this.cmbProvinceName);
            this.gbBasicInfo.Controls.Add(this.tbCertCode3);
            this.gbBasicInfo.Controls.Add(this.cmbCityName);
            this.gbBasicInfo.Controls.Add(this.tbTitleLevelName2);
            this.gbBasicInfo.Controls.Add(this.label3);
            this.gbBasicInfo.Controls.Add(this.label4);
            this.gbBasicInfo.Controls.Add(this.tbTitleLevelName1);
            this.gbBasicInfo.Controls.Add(this.label8);
            this.gbBasicInfo.Controls.Add(this.tbCertCode2);
            this.gbBasicInfo.Dock = System.Windows.Forms.DockStyle.Left;
            this.gbBasicInfo.Location = new System.Drawing.Point(3, 17);
            this.gbBasicInfo.Name = "gbBasicInfo";
            this.gbBasicInfo.Size = new System.Drawing.Size(650, 509);
            this.gbBasicInfo.TabIndex = 60;
            this.gbBasicInfo.TabStop = false;
            this.gbBasicInfo.Text = "企业基本信息：";
            // 
            // btnUploadCertificate
            // 
            this.btnUploadCertificate.Location = new System.Drawing.Point(345, 420);
            this.btnUploadCertificate.Name = "btnUploadCertificate";
            this.btnUploadCertificate.Size = new System.Drawing.Size(75, 23);
            this.btnUploadCertificate.TabIndex = 59;
            this.btnUploadCertificate.Text = "上传凭证";
            this.btnUploadCertificate.UseVisualStyleBackColor = true;
            this.btnUploadCertificate.Visible = false;
            this.btnUploadCertificate.Click += new System.EventHandler(this.btnUploadCertificate_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(23, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 34;
            this.label2.Text = "企业名称：";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(23, 425);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(89, 12);
            this.label14.TabIndex = 57;
            this.label14.Text = "省厅备案凭证：";
            this.label14.Visible = false;
            // 
            // tbCertificateFileName
            // 
            this.tbCertificateFileName.Location = new System.Drawing.Point(140, 421);
            this.tbCertificateFileName.Name = "tbCertificateFileName";
            this.tbCertificateFileName.ReadOnly = true;
            this.tbCertificateFileName.Size = new System.Drawing.Size(170, 21);
            this.tbCertificateFileName.TabIndex = 58;
            this.tbCertificateFileName.Visible = false;
            // 
            // tbaddress
            // 
            this.tbaddress.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbaddress.Location = new System.Drawing.Point(140, 138);
            this.tbaddress.Multiline = true;
            this.tbaddress.Name = "tbaddress";
            this.tbaddress.Size = new System.Drawing.Size(486, 48);
            this.tbaddress.TabIndex = 28;
            this.tbaddress.TextChanged += new System.EventHandler(this.tbaddress_TextChanged);
            // 
            // tbLegalMan
            // 
            this.tbLegalMan.Location = new System.Drawing.Point(140, 209);
            this.tbLegalMan.Name = "tbLegalMan";
            this.tbLegalMan.Size = new System.Drawing.Size(170, 21);
            this.tbLegalMan.TabIndex = 26;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(23, 141);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(89, 12);
            this.label5.TabIndex = 27;
            this.label5.Text = "企业详细地址：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 71);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 12);
            this.label1.TabIndex = 33;
            this.label1.Text = "统一社会信用代码：";
            // 
            // tbTitleLevelName4
            // 
            this.tbTitleLevelName4.Location = new System.Drawing.Point(140, 376);
            this.tbTitleLevelName4.Name = "tbTitleLevelName4";
            this.tbTitleLevelName4.Size = new System.Drawing.Size(170, 21);
            this.tbTitleLevelName4.TabIndex = 56;
            // 
            // tbCertCode1
            // 
            this.tbCertCode1.Location = new System.Drawing.Point(456, 250);
            this.tbCertCode1.Name = "tbCertCode1";
            this.tbCertCode1.Size = new System.Drawing.Size(170, 21);
            this.tbCertCode1.TabIndex = 24;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(343, 379);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65, 12);
            this.label12.TabIndex = 53;
            this.label12.Text = "资质编号：";
            // 
            // tbCorpCode
            // 
            this.tbCorpCode.Location = new System.Drawing.Point(140, 68);
            this.tbCorpCode.Name = "tbCorpCode";
            this.tbCorpCode.ReadOnly = true;
            this.tbCorpCode.Size = new System.Drawing.Size(170, 21);
            this.tbCorpCode.TabIndex = 35;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(23, 379);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(65, 12);
            this.label13.TabIndex = 54;
            this.label13.Text = "资质等级：";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(23, 253);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 23;
            this.label10.Text = "资质等级：";
            // 
            // tbCertCode4
            // 
            this.tbCertCode4.Location = new System.Drawing.Point(456, 376);
            this.tbCertCode4.Name = "tbCertCode4";
            this.tbCertCode4.Size = new System.Drawing.Size(170, 21);
            this.tbCertCode4.TabIndex = 55;
            // 
            // tbCorpName
            // 
            this.tbCorpName.Location = new System.Drawing.Point(140, 24);
            this.tbCorpName.Name = "tbCorpName";
            this.tbCorpName.Size = new System.Drawing.Size(486, 21);
            this.tbCorpName.TabIndex = 36;
            // 
            // tbTitleLevelName3
            // 
            this.tbTitleLevelName3.Location = new System.Drawing.Point(140, 333);
            this.tbTitleLevelName3.Name = "tbTitleLevelName3";
            this.tbTitleLevelName3.Size = new System.Drawing.Size(170, 21);
            this.tbTitleLevelName3.TabIndex = 52;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(343, 253);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 22;
            this.label7.Text = "资质编号：";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(343, 336);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 49;
            this.label9.Text = "资质编号：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(23, 212);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 29;
            this.label6.Text = "法人姓名：";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(23, 336);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(65, 12);
            this.label11.TabIndex = 50;
            this.label11.Text = "资质等级：";
            // 
            // cmbProvinceName
            // 
            this.cmbProvinceName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProvinceName.FormattingEnabled = true;
            this.cmbProvinceName.Location = new System.Drawing.Point(140, 112);
            this.cmbProvinceName.Name = "cmbProvinceName";
            this.cmbProvinceName.Size = new System.Drawing.Size(72, 20);
            this.cmbProvinceName.TabIndex = 41;
            this.cmbProvinceName.SelectedIndexChanged += new System.EventHandler(this.cmbboxprjprovice_SelectedIndexChanged);
            // 
            // tbCertCode3
            // 
            this.tbCertCode3.Location = new System.Drawing.Point(456, 333);
            this.tbCertCode3.Name = "tbCertCode3";
            this.tbCertCode3.Size = new System.Drawing.Size(170, 21);
            this.tbCertCode3.TabIndex = 51;
            // 
            // cmbCityName
            // 
            this.cmbCityName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCityName.FormattingEnabled = true;
            this.cmbCityName.Location = new System.Drawing.Point(223, 112);
            this.cmbCityName.Name = "cmbCityName";
            this.cmbCityName.Size = new System.Drawing.Size(72, 20);
            this.cmbCityName.TabIndex = 42;
            this.cmbCityName.SelectedIndexChanged += new System.EventHandler(this.cmbboxcity_SelectedIndexChanged);
            // 
            // tbTitleLevelName2
            // 
            this.tbTitleLevelName2.Location = new System.Drawing.Point(140, 291);
            this.tbTitleLevelName2.Name = "tbTitleLevelName2";
            this.tbTitleLevelName2.Size = new System.Drawing.Size(170, 21);
            this.tbTitleLevelName2.TabIndex = 48;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(23, 115);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(101, 12);
            this.label3.TabIndex = 43;
            this.label3.Text = "项目报审所在地：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(343, 294);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 45;
            this.label4.Text = "资质编号：";
            // 
            // tbTitleLevelName1
            // 
            this.tbTitleLevelName1.Location = new System.Drawing.Point(140, 250);
            this.tbTitleLevelName1.Name = "tbTitleLevelName1";
            this.tbTitleLevelName1.Size = new System.Drawing.Size(170, 21);
            this.tbTitleLevelName1.TabIndex = 44;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(23, 294);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 46;
            this.label8.Text = "资质等级：";
            // 
            // tbCertCode2
            // 
            this.tbCertCode2.Location = new System.Drawing.Point(456, 291);
            this.tbCertCode2.Name = "tbCertCode2";
            this.tbCertCode2.Size = new System.Drawing.Size(170, 21);
            this.tbCertCode2.TabIndex = 47;
            // 
            // tbpPersonnelInfo
            // 
            this.tbpPersonnelInfo.Controls.Add(this.btnDelete);
            this.tbpPersonnelInfo.Controls.Add(this.btnAmend);
            this.tbpPersonnelInfo.Controls.Add(this.btnAdd);
            this.tbpPersonnelInfo.Controls.Add(this.gbPersonnel);
            this.tbpPersonnelInfo.Location = new System.Drawing.Point(4, 22);
            this.tbpPersonnelInfo.Name = "tbpPersonnelInfo";
            this.tbpPersonnelInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tbpPersonnelInfo.Size = new System.Drawing.Size(1097, 569);
            this.tbpPersonnelInfo.TabIndex = 1;
            this.tbpPersonnelInfo.Text = "人员信息维护";
            this.tbpPersonnelInfo.UseVisualStyleBackColor = true;
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Location = new System.Drawing.Point(1003, 6);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(86, 32);
            this.btnDelete.TabIndex = 8;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAmend
            // 
            this.btnAmend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAmend.Location = new System.Drawing.Point(894, 6);
            this.btnAmend.Name = "btnAmend";
            this.btnAmend.Size = new System.Drawing.Size(86, 32);
            this.btnAmend.TabIndex = 7;
            this.btnAmend.Text = "修改";
            this.btnAmend.UseVisualStyleBackColor = true;
            this.btnAmend.Click += new System.EventHandler(this.btnAmend_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.Location = new System.Drawing.Point(785, 6);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(86, 32);
            this.btnAdd.TabIndex = 6;
            this.btnAdd.Text = "添加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // gbPersonnel
            // 
            this.gbPersonnel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbPersonnel.Controls.Add(this.dgvPersonnel);
            this.gbPersonnel.Location = new System.Drawing.Point(3, 36);
            this.gbPersonnel.Name = "gbPersonnel";
            this.gbPersonnel.Size = new System.Drawing.Size(1091, 530);
            this.gbPersonnel.TabIndex = 2;
            this.gbPersonnel.TabStop = false;
            // 
            // dgvPersonnel
            // 
            this.dgvPersonnel.AllowUserToAddRows = false;
            this.dgvPersonnel.AllowUserToDeleteRows = false;
            this.dgvPersonnel.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPersonnel.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnIndex,
            this.ColumnName,
            this.ColumnSex,
            this.ColumnIDCardType,
            this.ColumnIDNum});
            this.dgvPersonnel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPersonnel.Location = new System.Drawing.Point(3, 17);
            this.dgvPersonnel.Name = "dgvPersonnel";
            this.dgvPersonnel.ReadOnly = true;
            this.dgvPersonnel.RowTemplate.Height = 23;
            this.dgvPersonnel.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPersonnel.Size = new System.Drawing.Size(1085, 510);
            this.dgvPersonnel.TabIndex = 0;
            // 
            // columnIndex
            // 
            this.columnIndex.DataPropertyName = "viewRowNum";
            this.columnIndex.HeaderText = "序号";
            this.columnIndex.Name = "columnIndex";
            this.columnIndex.ReadOnly = true;
            // 
            // ColumnName
            // 
            this.ColumnName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnName.DataPropertyName = "UserName";
            this.ColumnName.HeaderText = "姓名";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            // 
            // ColumnSex
            // 
            this.ColumnSex.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnSex.DataPropertyName = "SexName";
            this.ColumnSex.HeaderText = "性别";
            this.ColumnSex.Name = "ColumnSex";
            this.ColumnSex.ReadOnly = true;
            // 
            // ColumnIDCardType
            // 
            this.ColumnIDCardType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnIDCardType.DataPropertyName = "IDTYPEname";
            this.ColumnIDCardType.HeaderText = "证件类型";
            this.ColumnIDCardType.Name = "ColumnIDCardType";
            this.ColumnIDCardType.ReadOnly = true;
            // 
            // ColumnIDNum
            // 
            this.ColumnIDNum.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnIDNum.DataPropertyName = "IDCard";
            this.ColumnIDNum.HeaderText = "证件号码";
            this.ColumnIDNum.Name = "ColumnIDNum";
            this.ColumnIDNum.ReadOnly = true;
            // 
            // cmbRegionName
            // 
            this.cmbRegionName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRegionName.FormattingEnabled = true;
            this.cmbRegionName.Location = new System.Drawing.Point(306, 112);
            this.cmbRegionName.Name = "cmbRegionName";
            this.cmbRegionName.Size = new System.Drawing.Size(72, 20);
            this.cmbRegionName.TabIndex = 61;
            // 
            // tbLegalManContacts
            // 
            this.tbLegalManContacts.Location = new System.Drawing.Point(456, 209);
            this.tbLegalManContacts.Name = "tbLegalManContacts";
            this.tbLegalManContacts.Size = new System.Drawing.Size(170, 21);
            this.tbLegalManContacts.TabIndex = 62;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(339, 212);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(113, 12);
            this.label15.TabIndex = 63;
            this.label15.Text = "法人代表联系方式：";
            // 
            // CorpBasicInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1105, 595);
            this.Controls.Add(this.tbcCorpBasicInfo);
            this.Name = "CorpBasicInfoForm";
            this.Text = "CorpBasicInfoForm";
            this.Load += new System.EventHandler(this.CorpBasicInfoForm_Load);
            this.tbcCorpBasicInfo.ResumeLayout(false);
            this.tbpCorpInfo.ResumeLayout(false);
            this.gbCorpInfo.ResumeLayout(false);
            this.gbCertificateFilesInfo.ResumeLayout(false);
            this.gbBasicInfo.ResumeLayout(false);
            this.gbBasicInfo.PerformLayout();
            this.tbpPersonnelInfo.ResumeLayout(false);
            this.gbPersonnel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPersonnel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tbcCorpBasicInfo;
        private System.Windows.Forms.TabPage tbpCorpInfo;
        private System.Windows.Forms.TabPage tbpPersonnelInfo;
        private System.Windows.Forms.TextBox tbCertCode1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbLegalMan;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbCorpName;
        private System.Windows.Forms.TextBox tbCorpCode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dgvPersonnel;
        private System.Windows.Forms.GroupBox gbPersonnel;
        private System.Windows.Forms.Button btnCheckRegistration;
        private System.Windows.Forms.Button btnCommit;
        private System.Windows.Forms.Button btnSaveCorpInfo;
        private System.Windows.Forms.GroupBox gbCorpInfo;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnAmend;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ComboBox cmbCityName;
        private System.Windows.Forms.ComboBox cmbProvinceName;
        private System.Windows.Forms.TextBox tbaddress;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSex;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnIDCardType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnIDNum;
        private System.Windows.Forms.TextBox tbTitleLevelName4;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox tbCertCode4;
        private System.Windows.Forms.TextBox tbTitleLevelName3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox tbCertCode3;
        private System.Windows.Forms.TextBox tbTitleLevelName2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tbCertCode2;
        private System.Windows.Forms.TextBox tbTitleLevelName1;
        private System.Windows.Forms.Button btnUploadCertificate;
        private System.Windows.Forms.TextBox tbCertificateFileName;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.GroupBox gbCertificateFilesInfo;
        private System.Windows.Forms.GroupBox gbBasicInfo;
        private System.Windows.Forms.TreeView tvCorpCertificateFiles;
        private System.Windows.Forms.ImageList imgList;
        private System.Windows.Forms.Button btnDelectCertificateFiles;
        private System.Windows.Forms.Button btnAddCertificateFiles;
        private System.Windows.Forms.ComboBox cmbRegionName;
        private System.Windows.Forms.TextBox tbLegalManContacts;
        private System.Windows.Forms.Label label15;
    }
}
