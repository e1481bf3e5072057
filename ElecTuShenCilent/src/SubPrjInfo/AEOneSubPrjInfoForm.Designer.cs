namespace ElecTuShenCilent.SubPrjInfo
{
    partial class AEOneSubPrjInfoForm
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.gbSubPrjBasicInfo = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tbPrjTypeName = new System.Windows.Forms.TextBox();
            this.cbisFabricated = new System.Windows.Forms.CheckBox();
            this.cbisFinishedHouse = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbAreaSum = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tbAreaOthers = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.tbAreaIndustry = new System.Windows.Forms.TextBox();
            this.tbAreaGarage = new System.Windows.Forms.TextBox();
            this.tbAreaFacility = new System.Windows.Forms.TextBox();
            this.tbAreaPublic = new System.Windows.Forms.TextBox();
            this.tbAreaLiving = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.cmbLayerTypeName = new System.Windows.Forms.ComboBox();
            this.label44 = new System.Windows.Forms.Label();
            this.cmbStructureTypeName = new System.Windows.Forms.ComboBox();
            this.label43 = new System.Windows.Forms.Label();
            this.cmbBaseTypeName = new UtilityLibrary.Combos.TreeCombo();
            this.label42 = new System.Windows.Forms.Label();
            this.cmbGreenLevel = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.cmbPrjLevelName = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tbRoomStructName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbBottomFloorCount = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbFloorCount = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbBuildHeight = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbArea = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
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
            this.gbSubPrjBasicInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.gbSubPrjBasicInfo.Controls.Add(this.label13);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbPrjTypeName);
            this.gbSubPrjBasicInfo.Controls.Add(this.cbisFabricated);
            this.gbSubPrjBasicInfo.Controls.Add(this.cbisFinishedHouse);
            this.gbSubPrjBasicInfo.Controls.Add(this.label3);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbAreaSum);
            this.gbSubPrjBasicInfo.Controls.Add(this.label9);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbAreaOthers);
            this.gbSubPrjBasicInfo.Controls.Add(this.label10);
            this.gbSubPrjBasicInfo.Controls.Add(this.label11);
            this.gbSubPrjBasicInfo.Controls.Add(this.label12);
            this.gbSubPrjBasicInfo.Controls.Add(this.label17);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbAreaIndustry);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbAreaGarage);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbAreaFacility);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbAreaPublic);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbAreaLiving);
            this.gbSubPrjBasicInfo.Controls.Add(this.label23);
            this.gbSubPrjBasicInfo.Controls.Add(this.cmbLayerTypeName);
            this.gbSubPrjBasicInfo.Controls.Add(this.label44);
            this.gbSubPrjBasicInfo.Controls.Add(this.cmbStructureTypeName);
            this.gbSubPrjBasicInfo.Controls.Add(this.label43);
            this.gbSubPrjBasicInfo.Controls.Add(this.cmbBaseTypeName);
            this.gbSubPrjBasicInfo.Controls.Add(this.label42);
            this.gbSubPrjBasicInfo.Controls.Add(this.cmbGreenLevel);
            this.gbSubPrjBasicInfo.Controls.Add(this.label18);
            this.gbSubPrjBasicInfo.Controls.Add(this.cmbPrjLevelName);
            this.gbSubPrjBasicInfo.Controls.Add(this.label8);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbRoomStructName);
            this.gbSubPrjBasicInfo.Controls.Add(this.label5);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbBottomFloorCount);
            this.gbSubPrjBasicInfo.Controls.Add(this.label6);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbFloorCount);
            this.gbSubPrjBasicInfo.Controls.Add(this.label7);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbBuildHeight);
            this.gbSubPrjBasicInfo.Controls.Add(this.label4);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbArea);
            this.gbSubPrjBasicInfo.Controls.Add(this.label2);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbSubPrjName);
            this.gbSubPrjBasicInfo.Controls.Add(this.label1);
            this.gbSubPrjBasicInfo.Location = new System.Drawing.Point(29, 12);
            this.gbSubPrjBasicInfo.MinimumSize = new System.Drawing.Size(794, 257);
            this.gbSubPrjBasicInfo.Name = "gbSubPrjBasicInfo";
            this.gbSubPrjBasicInfo.Size = new System.Drawing.Size(794, 381);
            this.gbSubPrjBasicInfo.TabIndex = 0;
            this.gbSubPrjBasicInfo.TabStop = false;
            this.gbSubPrjBasicInfo.Text = "单体基本信息";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(553, 68);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(65, 12);
            this.label13.TabIndex = 67;
            this.label13.Text = "工程类别：";
            this.label13.Click += new System.EventHandler(this.label13_Click);
            // 
            // tbPrjTypeName
            // 
            this.tbPrjTypeName.Location = new System.Drawing.Point(681, 64);
            this.tbPrjTypeName.Name = "tbPrjTypeName";
            this.tbPrjTypeName.ReadOnly = true;
            this.tbPrjTypeName.Size = new System.Drawing.Size(98, 21);
            this.tbPrjTypeName.TabIndex = 66;
            this.tbPrjTypeName.Tag = "1";
            this.tbPrjTypeName.Text = "建筑工程";
            // 
            // cbisFabricated
            // 
            this.cbisFabricated.AutoSize = true;
            this.cbisFabricated.Location = new System.Drawing.Point(202, 331);
            this.cbisFabricated.Name = "cbisFabricated";
            this.cbisFabricated.Size = new System.Drawing.Size(108, 16);
            this.cbisFabricated.TabIndex = 65;
            this.cbisFabricated.Text = "是否装配式建筑";
            this.cbisFabricated.UseVisualStyleBackColor = true;
            // 
            // cbisFinishedHouse
            // 
            this.cbisFinishedHouse.AutoSize = true;
            this.cbisFinishedHouse.Location = new System.Drawing.Point(26, 331);
            this.cbisFinishedHouse.Name = "cbisFinishedHouse";
            this.cbisFinishedHouse.Size = new System.Drawing.Size(96, 16);
            this.cbisFinishedHouse.TabIndex = 64;
            this.cbisFinishedHouse.Text = "是否成品住宅";
            this.cbisFinishedHouse.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(553, 200);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(113, 12);
            this.label3.TabIndex = 63;
            this.label3.Text = "合计建筑面积(㎡)：";
            // 
            // tbAreaSum
            // 
            this.tbAreaSum.Location = new System.Drawing.Point(681, 196);
            this.tbAreaSum.Name = "tbAreaSum";
            this.tbAreaSum.Size = new System.Drawing.Size(98, 21);
            this.tbAreaSum.TabIndex = 62;
            this.tbAreaSum.Tag = "1";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(273, 200);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(113, 12);
            this.label9.TabIndex = 61;
            this.label9.Text = "其他建筑面积(㎡)：";
            // 
            // tbAreaOthers
            // 
            this.tbAreaOthers.Location = new System.Drawing.Point(413, 196);
            this.tbAreaOthers.Name = "tbAreaOthers";
            this.tbAreaOthers.Size = new System.Drawing.Size(98, 21);
            this.tbAreaOthers.TabIndex = 60;
            this.tbAreaOthers.Tag = "1";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(24, 200);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(113, 12);
            this.label10.TabIndex = 59;
            this.label10.Text = "工业建筑面积(㎡)：";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(553, 156);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(113, 12);
            this.label11.TabIndex = 58;
            this.label11.Text = "车库建筑面积(㎡)：";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(273, 156);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(137, 12);
            this.label12.TabIndex = 57;
            this.label12.Text = "配套设施建筑面积(㎡)：";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(24, 156);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(113, 12);
            this.label17.TabIndex = 56;
            this.label17.Text = "公建建筑面积(㎡)：";
            // 
            // tbAreaIndustry
            // 
            this.tbAreaIndustry.Location = new System.Drawing.Point(140, 196);
            this.tbAreaIndustry.Name = "tbAreaIndustry";
            this.tbAreaIndustry.Size = new System.Drawing.Size(98, 21);
            this.tbAreaIndustry.TabIndex = 55;
            this.tbAreaIndustry.Tag = "1";
            // 
            // tbAreaGarage
            // 
            this.tbAreaGarage.Location = new System.Drawing.Point(681, 152);
            this.tbAreaGarage.Name = "tbAreaGarage";
            this.tbAreaGarage.Size = new System.Drawing.Size(98, 21);
            this.tbAreaGarage.TabIndex = 54;
            this.tbAreaGarage.Tag = "1";
            // 
            // tbAreaFacility
            // 
            this.tbAreaFacility.Location = new System.Drawing.Point(413, 152);
            this.tbAreaFacility.Name = "tbAreaFacility";
            this.tbAreaFacility.Size = new System.Drawing.Size(98, 21);
            this.tbAreaFacility.TabIndex = 53;
            this.tbAreaFacility.Tag = "1";
            // 
            // tbAreaPublic
            // 
            this.tbAreaPublic.Location = new System.Drawing.Point(140, 152);
            this.tbAreaPublic.Name = "tbAreaPublic";
            this.tbAreaPublic.Size = new System.Drawing.Size(98, 21);
            this.tbAreaPublic.TabIndex = 52;
            this.tbAreaPublic.Tag = "1";
            // 
            // tbAreaLiving
            // 
            this.tbAreaLiving.Location = new System.Drawing.Point(681, 108);
            this.tbAreaLiving.Name = "tbAreaLiving";
            this.tbAreaLiving.Size = new System.Drawing.Size(98, 21);
            this.tbAreaLiving.TabIndex = 51;
            this.tbAreaLiving.Tag = "1";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(553, 112);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(113, 12);
            this.label23.TabIndex = 50;
            this.label23.Text = "居住建筑面积(㎡)：";
            this.label23.Click += new System.EventHandler(this.label23_Click);
            // 
            // cmbLayerTypeName
            // 
            this.cmbLayerTypeName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLayerTypeName.FormattingEnabled = true;
            this.cmbLayerTypeName.Items.AddRange(new object[] {
            "",
            "单层",
            "多层高层",
            "超高层",
            "超限高层"});
            this.cmbLayerTypeName.Location = new System.Drawing.Point(681, 284);
            this.cmbLayerTypeName.Name = "cmbLayerTypeName";
            this.cmbLayerTypeName.Size = new System.Drawing.Size(98, 20);
            this.cmbLayerTypeName.TabIndex = 43;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(553, 288);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(59, 12);
            this.label44.TabIndex = 42;
            this.label44.Text = "建筑分类:";
            // 
            // cmbStructureTypeName
            // 
            this.cmbStructureTypeName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStructureTypeName.FormattingEnabled = true;
            this.cmbStructureTypeName.Location = new System.Drawing.Point(413, 240);
            this.cmbStructureTypeName.Name = "cmbStructureTypeName";
            this.cmbStructureTypeName.Size = new System.Drawing.Size(98, 20);
            this.cmbStructureTypeName.TabIndex = 40;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(273, 244);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(59, 12);
            this.label43.TabIndex = 39;
            this.label43.Text = "结构类型:";
            // 
            // cmbBaseTypeName
            // 
            this.cmbBaseTypeName.DropDownHeigth = 300;
            this.cmbBaseTypeName.Location = new System.Drawing.Point(140, 240);
            this.cmbBaseTypeName.Name = "cmbBaseTypeName";
            this.cmbBaseTypeName.Size = new System.Drawing.Size(98, 21);
            this.cmbBaseTypeName.TabIndex = 37;
            this.cmbBaseTypeName.TreeImageList = null;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(24, 244);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(59, 12);
            this.label42.TabIndex = 41;
            this.label42.Text = "基础形式:";
            // 
            // cmbGreenLevel
            // 
            this.cmbGreenLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGreenLevel.FormattingEnabled = true;
            this.cmbGreenLevel.Items.AddRange(new object[] {
            "",
            "一星",
            "二星",
            "三星"});
            this.cmbGreenLevel.Location = new System.Drawing.Point(413, 284);
            this.cmbGreenLevel.Name = "cmbGreenLevel";
            this.cmbGreenLevel.Size = new System.Drawing.Size(98, 20);
            this.cmbGreenLevel.TabIndex = 26;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(273, 288);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(83, 12);
            this.label18.TabIndex = 25;
            this.label18.Text = "单体绿建星级:";
            // 
            // cmbPrjLevelName
            // 
            this.cmbPrjLevelName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrjLevelName.FormattingEnabled = true;
            this.cmbPrjLevelName.Items.AddRange(new object[] {
            "",
            "大型",
            "中型",
            "小型"});
            this.cmbPrjLevelName.Location = new System.Drawing.Point(140, 284);
            this.cmbPrjLevelName.Name = "cmbPrjLevelName";
            this.cmbPrjLevelName.Size = new System.Drawing.Size(98, 20);
            this.cmbPrjLevelName.TabIndex = 15;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(24, 288);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(59, 12);
            this.label8.TabIndex = 14;
            this.label8.Text = "工程等级:";
            // 
            // tbRoomStructName
            // 
            this.tbRoomStructName.Location = new System.Drawing.Point(681, 240);
            this.tbRoomStructName.Name = "tbRoomStructName";
            this.tbRoomStructName.Size = new System.Drawing.Size(98, 21);
            this.tbRoomStructName.TabIndex = 13;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(553, 244);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 12);
            this.label5.TabIndex = 12;
            this.label5.Text = "屋面结构:";
            // 
            // tbBottomFloorCount
            // 
            this.tbBottomFloorCount.Location = new System.Drawing.Point(413, 108);
            this.tbBottomFloorCount.Name = "tbBottomFloorCount";
            this.tbBottomFloorCount.Size = new System.Drawing.Size(98, 21);
            this.tbBottomFloorCount.TabIndex = 11;
            this.tbBottomFloorCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtboxdownfloorsnum_KeyPress);
            this.tbBottomFloorCount.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtboxdownfloorsnum_KeyUp);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(273, 112);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(113, 12);
            this.label6.TabIndex = 10;
            this.label6.Text = "地下层数(0~300层):";
            // 
            // tbFloorCount
            // 
            this.tbFloorCount.Location = new System.Drawing.Point(140, 108);
            this.tbFloorCount.Name = "tbFloorCount";
            this.tbFloorCount.Size = new System.Drawing.Size(98, 21);
            this.tbFloorCount.TabIndex = 9;
            this.tbFloorCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtboxupfloorsnum_KeyPress);
            this.tbFloorCount.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtboxupfloorsnum_KeyUp);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(24, 112);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(113, 12);
            this.label7.TabIndex = 8;
            this.label7.Text = "地上层数(0~300层):";
            // 
            // tbBuildHeight
            // 
            this.tbBuildHeight.Location = new System.Drawing.Point(413, 64);
            this.tbBuildHeight.Name = "tbBuildHeight";
            this.tbBuildHeight.Size = new System.Drawing.Size(98, 21);
            this.tbBuildHeight.TabIndex = 7;
            this.tbBuildHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtboxbuildheight_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(273, 68);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "建筑高度(m):";
            // 
            // tbArea
            // 
            this.tbArea.Location = new System.Drawing.Point(140, 64);
            this.tbArea.Name = "tbArea";
            this.tbArea.Size = new System.Drawing.Size(98, 21);
            this.tbArea.TabIndex = 3;
            this.tbArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtboxupbuildarea_KeyPress);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 68);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(83, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "占地面积(㎡):";
            // 
            // tbSubPrjName
            // 
            this.tbSubPrjName.Location = new System.Drawing.Point(140, 20);
            this.tbSubPrjName.Name = "tbSubPrjName";
            this.tbSubPrjName.Size = new System.Drawing.Size(639, 21);
            this.tbSubPrjName.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "子项名称:";
            // 
            // btnok
            // 
            this.btnok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.btnok.Location = new System.Drawing.Point(62, 404);
            this.btnok.Name = "btnok";
            this.btnok.Size = new System.Drawing.Size(89, 38);
            this.btnok.TabIndex = 4;
            this.btnok.Text = "保存并关闭";
            this.btnok.UseVisualStyleBackColor = true;
            this.btnok.Click += new System.EventHandler(this.btnok_Click);
            // 
            // btncancel
            // 
            this.btncancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.btncancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btncancel.Location = new System.Drawing.Point(692, 404);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(89, 38);
            this.btncancel.TabIndex = 5;
            this.btncancel.Text = "取消";
            this.btncancel.UseVisualStyleBackColor = true;
            this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
            // 
            // btnSaveAndEditNext
            // 
            this.btnSaveAndEditNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.btnSaveAndEditNext.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.btnSaveAndEditNext.Location = new System.Drawing.Point(363, 404);
            this.btnSaveAndEditNext.Name = "btnSaveAndEditNext";
            this.btnSaveAndEditNext.Size = new System.Drawing.Size(117, 38);
            this.btnSaveAndEditNext.TabIndex = 28;
            this.btnSaveAndEditNext.Text = "保存并填写下一项";
            this.btnSaveAndEditNext.UseVisualStyleBackColor = true;
            this.btnSaveAndEditNext.Click += new System.EventHandler(this.btnSaveAndEditNext_Click);
            // 
            // AEOneSubPrjInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.CancelButton = this.btncancel;
            this.ClientSize = new System.Drawing.Size(852, 453);
            this.ControlBox = false;
            this.Controls.Add(this.btncancel);
            this.Controls.Add(this.btnok);
            this.Controls.Add(this.btnSaveAndEditNext);
            this.Controls.Add(this.gbSubPrjBasicInfo);
            this.Name = "AEOneSubPrjInfoForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.SubPrjGuid = "8645ad37-e305-4d8b-8b68-7df53cf02647";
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
        private System.Windows.Forms.TextBox tbRoomStructName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbBottomFloorCount;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbFloorCount;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbBuildHeight;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbArea;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbPrjLevelName;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnok;
        private System.Windows.Forms.Button btncancel;
        private System.Windows.Forms.ComboBox cmbGreenLevel;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Button btnSaveAndEditNext;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.ComboBox cmbStructureTypeName;
        private System.Windows.Forms.Label label43;
        private UtilityLibrary.Combos.TreeCombo cmbBaseTypeName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbAreaSum;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox tbAreaOthers;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox tbAreaIndustry;
        private System.Windows.Forms.TextBox tbAreaGarage;
        private System.Windows.Forms.TextBox tbAreaFacility;
        private System.Windows.Forms.TextBox tbAreaPublic;
        private System.Windows.Forms.TextBox tbAreaLiving;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ComboBox cmbLayerTypeName;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.CheckBox cbisFabricated;
        private System.Windows.Forms.CheckBox cbisFinishedHouse;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox tbPrjTypeName;
    }
}
