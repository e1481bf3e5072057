namespace ElecTuShenCilent.SubPrjInfo
{
    partial class FOEOneSubPrjInfoForm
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
            this.gbSubPrjBasicInfo = new System.Windows.Forms.GroupBox();
            this.cmbFireRiskName = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.tbOuterWallStructure = new System.Windows.Forms.TextBox();
            this.tbOuterWallHeight = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.tbAreaGlassWall = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.tbAreaMetal = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.tbAreaIndoorDecorat = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tbECStandard = new System.Windows.Forms.TextBox();
            this.cmbButtomFireproofLevelName = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbTopFireproofLevelName = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbFireproofLevelName = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.tbPrjTypeName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbArea = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tbAreaOthers = new System.Windows.Forms.TextBox();
            this.cmbStructureTypeName = new System.Windows.Forms.ComboBox();
            this.label43 = new System.Windows.Forms.Label();
            this.tbBottomFloorCount = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbFloorCount = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbBuildHeight = new System.Windows.Forms.TextBox();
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
            this.gbSubPrjBasicInfo.Controls.Add(this.cmbFireRiskName);
            this.gbSubPrjBasicInfo.Controls.Add(this.label17);
            this.gbSubPrjBasicInfo.Controls.Add(this.label16);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbOuterWallStructure);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbOuterWallHeight);
            this.gbSubPrjBasicInfo.Controls.Add(this.label15);
            this.gbSubPrjBasicInfo.Controls.Add(this.label14);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbAreaGlassWall);
            this.gbSubPrjBasicInfo.Controls.Add(this.label12);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbAreaMetal);
            this.gbSubPrjBasicInfo.Controls.Add(this.label11);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbAreaIndoorDecorat);
            this.gbSubPrjBasicInfo.Controls.Add(this.label10);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbECStandard);
            this.gbSubPrjBasicInfo.Controls.Add(this.cmbButtomFireproofLevelName);
            this.gbSubPrjBasicInfo.Controls.Add(this.label8);
            this.gbSubPrjBasicInfo.Controls.Add(this.cmbTopFireproofLevelName);
            this.gbSubPrjBasicInfo.Controls.Add(this.label5);
            this.gbSubPrjBasicInfo.Controls.Add(this.cmbFireproofLevelName);
            this.gbSubPrjBasicInfo.Controls.Add(this.label2);
            this.gbSubPrjBasicInfo.Controls.Add(this.label13);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbPrjTypeName);
            this.gbSubPrjBasicInfo.Controls.Add(this.label3);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbArea);
            this.gbSubPrjBasicInfo.Controls.Add(this.label9);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbAreaOthers);
            this.gbSubPrjBasicInfo.Controls.Add(this.cmbStructureTypeName);
            this.gbSubPrjBasicInfo.Controls.Add(this.label43);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbBottomFloorCount);
            this.gbSubPrjBasicInfo.Controls.Add(this.label6);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbFloorCount);
            this.gbSubPrjBasicInfo.Controls.Add(this.label7);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbBuildHeight);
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
            // cmbFireRiskName
            // 
            this.cmbFireRiskName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFireRiskName.FormattingEnabled = true;
            this.cmbFireRiskName.Items.AddRange(new object[] {
            "",
            "轻危险级",
            "中危险级",
            "严重危险级",
            "仓库危险级"});
            this.cmbFireRiskName.Location = new System.Drawing.Point(449, 252);
            this.cmbFireRiskName.Name = "cmbFireRiskName";
            this.cmbFireRiskName.Size = new System.Drawing.Size(97, 20);
            this.cmbFireRiskName.TabIndex = 87;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(306, 258);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(71, 12);
            this.label17.TabIndex = 86;
            this.label17.Text = "火灾危险性:";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(575, 214);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(113, 12);
            this.label16.TabIndex = 85;
            this.label16.Text = "外墙装修结构类型：";
            // 
            // tbOuterWallStructure
            // 
            this.tbOuterWallStructure.Location = new System.Drawing.Point(754, 208);
            this.tbOuterWallStructure.Name = "tbOuterWallStructure";
            this.tbOuterWallStructure.Size = new System.Drawing.Size(98, 21);
            this.tbOuterWallStructure.TabIndex = 84;
            this.tbOuterWallStructure.Tag = "1";
            // 
            // tbOuterWallHeight
            // 
            this.tbOuterWallHeight.Location = new System.Drawing.Point(449, 205);
            this.tbOuterWallHeight.Name = "tbOuterWallHeight";
            this.tbOuterWallHeight.Size = new System.Drawing.Size(98, 21);
            this.tbOuterWallHeight.TabIndex = 83;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(306, 211);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(101, 12);
            this.label15.TabIndex = 82;
            this.label15.Text = "外墙装修高度(m):";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(306, 164);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(137, 12);
            this.label14.TabIndex = 81;
            this.label14.Text = "玻璃幕墙装修面积(㎡)：";
            // 
            // tbAreaGlassWall
            // 
            this.tbAreaGlassWall.Location = new System.Drawing.Point(449, 158);
            this.tbAreaGlassWall.Name = "tbAreaGlassWall";
            this.tbAreaGlassWall.Size = new System.Drawing.Size(98, 21);
            this.tbAreaGlassWall.TabIndex = 80;
            this.tbAreaGlassWall.Tag = "1";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(575, 167);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(173, 12);
            this.label12.TabIndex = 79;
            this.label12.Text = "金属、石材幕墙装修面积(㎡)：";
            // 
            // tbAreaMetal
            // 
            this.tbAreaMetal.Location = new System.Drawing.Point(754, 161);
            this.tbAreaMetal.Name = "tbAreaMetal";
            this.tbAreaMetal.Size = new System.Drawing.Size(98, 21);
            this.tbAreaMetal.TabIndex = 78;
            this.tbAreaMetal.Tag = "1";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(19, 164);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(137, 12);
            this.label11.TabIndex = 77;
            this.label11.Text = "室内装修建筑面积(㎡)：";
            // 
            // tbAreaIndoorDecorat
            // 
            this.tbAreaIndoorDecorat.Location = new System.Drawing.Point(159, 160);
            this.tbAreaIndoorDecorat.Name = "tbAreaIndoorDecorat";
            this.tbAreaIndoorDecorat.Size = new System.Drawing.Size(98, 21);
            this.tbAreaIndoorDecorat.TabIndex = 76;
            this.tbAreaIndoorDecorat.Tag = "1";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(575, 120);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 75;
            this.label10.Text = "节能标准：";
            // 
            // tbECStandard
            // 
            this.tbECStandard.Location = new System.Drawing.Point(754, 114);
            this.tbECStandard.Name = "tbECStandard";
            this.tbECStandard.Size = new System.Drawing.Size(98, 21);
            this.tbECStandard.TabIndex = 74;
            this.tbECStandard.Tag = "1";
            // 
            // cmbButtomFireproofLevelName
            // 
            this.cmbButtomFireproofLevelName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbButtomFireproofLevelName.FormattingEnabled = true;
            this.cmbButtomFireproofLevelName.Items.AddRange(new object[] {
            "",
            "一级",
            "二级",
            "三级",
            "四级"});
            this.cmbButtomFireproofLevelName.Location = new System.Drawing.Point(449, 299);
            this.cmbButtomFireproofLevelName.Name = "cmbButtomFireproofLevelName";
            this.cmbButtomFireproofLevelName.Size = new System.Drawing.Size(97, 20);
            this.cmbButtomFireproofLevelName.TabIndex = 73;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(306, 305);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(83, 12);
            this.label8.TabIndex = 72;
            this.label8.Text = "地下耐火等级:";
            // 
            // cmbTopFireproofLevelName
            // 
            this.cmbTopFireproofLevelName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTopFireproofLevelName.FormattingEnabled = true;
            this.cmbTopFireproofLevelName.Items.AddRange(new object[] {
            "",
            "一级",
            "二级",
            "三级",
            "四级"});
            this.cmbTopFireproofLevelName.Location = new System.Drawing.Point(159, 301);
            this.cmbTopFireproofLevelName.Name = "cmbTopFireproofLevelName";
            this.cmbTopFireproofLevelName.Size = new System.Drawing.Size(97, 20);
            this.cmbTopFireproofLevelName.TabIndex = 71;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(19, 305);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(83, 12);
            this.label5.TabIndex = 70;
            this.label5.Text = "地上耐火等级:";
            // 
            // cmbFireproofLevelName
            // 
            this.cmbFireproofLevelName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFireproofLevelName.FormattingEnabled = true;
            this.cmbFireproofLevelName.Items.AddRange(new object[] {
            "",
            "一级",
            "二级",
            "三级",
            "四级"});
            this.cmbFireproofLevelName.Location = new System.Drawing.Point(755, 255);
            this.cmbFireproofLevelName.Name = "cmbFireproofLevelName";
            this.cmbFireproofLevelName.Size = new System.Drawing.Size(97, 20);
            this.cmbFireproofLevelName.TabIndex = 69;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(575, 261);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 68;
            this.label2.Text = "耐火等级:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(575, 73);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(65, 12);
            this.label13.TabIndex = 67;
            this.label13.Text = "工程类别：";
            // 
            // tbPrjTypeName
            // 
            this.tbPrjTypeName.Location = new System.Drawing.Point(754, 67);
            this.tbPrjTypeName.Name = "tbPrjTypeName";
            this.tbPrjTypeName.ReadOnly = true;
            this.tbPrjTypeName.Size = new System.Drawing.Size(98, 21);
            this.tbPrjTypeName.TabIndex = 66;
            this.tbPrjTypeName.Tag = "1";
            this.tbPrjTypeName.Text = "装修工程";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(306, 117);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 12);
            this.label3.TabIndex = 63;
            this.label3.Text = "建筑面积(㎡)：";
            // 
            // tbArea
            // 
            this.tbArea.Location = new System.Drawing.Point(449, 111);
            this.tbArea.Name = "tbArea";
            this.tbArea.Size = new System.Drawing.Size(98, 21);
            this.tbArea.TabIndex = 62;
            this.tbArea.Tag = "1";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(19, 211);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(137, 12);
            this.label9.TabIndex = 61;
            this.label9.Text = "其他外墙装修面积(㎡)：";
            // 
            // tbAreaOthers
            // 
            this.tbAreaOthers.Location = new System.Drawing.Point(159, 208);
            this.tbAreaOthers.Name = "tbAreaOthers";
            this.tbAreaOthers.Size = new System.Drawing.Size(98, 21);
            this.tbAreaOthers.TabIndex = 60;
            this.tbAreaOthers.Tag = "1";
            // 
            // cmbStructureTypeName
            // 
            this.cmbStructureTypeName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStructureTypeName.FormattingEnabled = true;
            this.cmbStructureTypeName.Location = new System.Drawing.Point(159, 254);
            this.cmbStructureTypeName.Name = "cmbStructureTypeName";
            this.cmbStructureTypeName.Size = new System.Drawing.Size(98, 20);
            this.cmbStructureTypeName.TabIndex = 40;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(19, 258);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(59, 12);
            this.label43.TabIndex = 39;
            this.label43.Text = "结构形式:";
            // 
            // tbBottomFloorCount
            // 
            this.tbBottomFloorCount.Location = new System.Drawing.Point(449, 64);
            this.tbBottomFloorCount.Name = "tbBottomFloorCount";
            this.tbBottomFloorCount.Size = new System.Drawing.Size(98, 21);
            this.tbBottomFloorCount.TabIndex = 11;
            this.tbBottomFloorCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtboxdownfloorsnum_KeyPress);
            this.tbBottomFloorCount.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtboxdownfloorsnum_KeyUp);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(306, 70);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(113, 12);
            this.label6.TabIndex = 10;
            this.label6.Text = "地下层数(0~300层):";
            // 
            // tbFloorCount
            // 
            this.tbFloorCount.Location = new System.Drawing.Point(159, 66);
            this.tbFloorCount.Name = "tbFloorCount";
            this.tbFloorCount.Size = new System.Drawing.Size(98, 21);
            this.tbFloorCount.TabIndex = 9;
            this.tbFloorCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtboxupfloorsnum_KeyPress);
            this.tbFloorCount.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtboxupfloorsnum_KeyUp);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(19, 70);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(113, 12);
            this.label7.TabIndex = 8;
            this.label7.Text = "地上层数(0~300层):";
            // 
            // tbBuildHeight
            // 
            this.tbBuildHeight.Location = new System.Drawing.Point(159, 113);
            this.tbBuildHeight.Name = "tbBuildHeight";
            this.tbBuildHeight.Size = new System.Drawing.Size(98, 21);
            this.tbBuildHeight.TabIndex = 7;
            this.tbBuildHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtboxbuildheight_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(19, 117);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "建筑高度(m):";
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
            // FOEOneSubPrjInfoForm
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
            this.Name = "FOEOneSubPrjInfoForm";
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
        private System.Windows.Forms.TextBox tbBottomFloorCount;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbFloorCount;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbBuildHeight;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnok;
        private System.Windows.Forms.Button btncancel;
        private System.Windows.Forms.Button btnSaveAndEditNext;
        private System.Windows.Forms.ComboBox cmbStructureTypeName;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbArea;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox tbAreaOthers;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox tbPrjTypeName;
        private System.Windows.Forms.ComboBox cmbFireRiskName;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox tbOuterWallStructure;
        private System.Windows.Forms.TextBox tbOuterWallHeight;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox tbAreaGlassWall;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox tbAreaMetal;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox tbAreaIndoorDecorat;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox tbECStandard;
        private System.Windows.Forms.ComboBox cmbButtomFireproofLevelName;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cmbTopFireproofLevelName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbFireproofLevelName;
        private System.Windows.Forms.Label label2;
    }
}
