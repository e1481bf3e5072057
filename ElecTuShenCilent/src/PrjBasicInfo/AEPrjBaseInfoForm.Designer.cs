namespace ElecTuShenCilent.PrjBasicInfo
{
    partial class AEPrjBaseInfoForm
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
            this.gbBargain = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tbBargainNum = new System.Windows.Forms.TextBox();
            this.gbCorrelationEconomicNorm = new System.Windows.Forms.GroupBox();
            this.label22 = new System.Windows.Forms.Label();
            this.tbAreaTotalSum = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.tbAreaOthers = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.tbAreaIndustry = new System.Windows.Forms.TextBox();
            this.tbAreaGarage = new System.Windows.Forms.TextBox();
            this.tbAreaFacility = new System.Windows.Forms.TextBox();
            this.tbAreaPublic = new System.Windows.Forms.TextBox();
            this.tbAreaLivingTotal = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.tbCarWeiBarrierFree = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.tbCarWeiEVCharger = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.tbCarWeiUnderGround = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbAreaSubSum = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbCarWeiGround = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tbButtomArea = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.tbTopSumArea = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.tbAllInvest = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tbarea1 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.gbPrjBasicInfo = new System.Windows.Forms.GroupBox();
            this.lbFinishedHouseArea = new System.Windows.Forms.Label();
            this.lbFabricatedArea = new System.Windows.Forms.Label();
            this.tbFinishedHouseArea = new System.Windows.Forms.TextBox();
            this.tbFabricatedArea = new System.Windows.Forms.TextBox();
            this.tbPrjName = new System.Windows.Forms.TextBox();
            this.lbPrjName = new System.Windows.Forms.Label();
            this.cmbGreenLevel = new System.Windows.Forms.ComboBox();
            this.lbgreenbuildgrade = new System.Windows.Forms.Label();
            this.tbDesignCorpLinkPhone = new System.Windows.Forms.TextBox();
            this.lbprjlinkerphone = new System.Windows.Forms.Label();
            this.btnselectprjmanager = new System.Windows.Forms.Button();
            this.tbDesignCorpLinkMan = new System.Windows.Forms.TextBox();
            this.lbprjmanager = new System.Windows.Forms.Label();
            this.tbOfficePhone = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbCoprCMan = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbreviewNum = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbcensortype = new System.Windows.Forms.TextBox();
            this.lbPrjType = new System.Windows.Forms.Label();
            this.tbBCXMMC = new System.Windows.Forms.TextBox();
            this.lbPrjNameOfThisTime = new System.Windows.Forms.Label();
            this.tbAddress = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbBuildCorpName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.gbBargain.SuspendLayout();
            this.gbCorrelationEconomicNorm.SuspendLayout();
            this.gbPrjBasicInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbBargain
            // 
            this.gbBargain.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.gbBargain.Controls.Add(this.label10);
            this.gbBargain.Controls.Add(this.tbBargainNum);
            this.gbBargain.Location = new System.Drawing.Point(-72, 384);
            this.gbBargain.MinimumSize = new System.Drawing.Size(752, 72);
            this.gbBargain.Name = "gbBargain";
            this.gbBargain.Size = new System.Drawing.Size(752, 72);
            this.gbBargain.TabIndex = 4;
            this.gbBargain.TabStop = false;
            this.gbBargain.Text = "与企业业绩相关";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(40, 30);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(161, 12);
            this.label10.TabIndex = 16;
            this.label10.Text = "本次送审项目对应合同编号：";
            // 
            // tbBargainNum
            // 
            this.tbBargainNum.Location = new System.Drawing.Point(215, 25);
            this.tbBargainNum.Name = "tbBargainNum";
            this.tbBargainNum.Size = new System.Drawing.Size(254, 21);
            this.tbBargainNum.TabIndex = 17;
            this.tbBargainNum.Tag = "1";
            // 
            // gbCorrelationEconomicNorm
            // 
            this.gbCorrelationEconomicNorm.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.gbCorrelationEconomicNorm.Controls.Add(this.label22);
            this.gbCorrelationEconomicNorm.Controls.Add(this.tbAreaTotalSum);
            this.gbCorrelationEconomicNorm.Controls.Add(this.label21);
            this.gbCorrelationEconomicNorm.Controls.Add(this.tbAreaOthers);
            this.gbCorrelationEconomicNorm.Controls.Add(this.label20);
            this.gbCorrelationEconomicNorm.Controls.Add(this.label19);
            this.gbCorrelationEconomicNorm.Controls.Add(this.label18);
            this.gbCorrelationEconomicNorm.Controls.Add(this.label17);
            this.gbCorrelationEconomicNorm.Controls.Add(this.tbAreaIndustry);
            this.gbCorrelationEconomicNorm.Controls.Add(this.tbAreaGarage);
            this.gbCorrelationEconomicNorm.Controls.Add(this.tbAreaFacility);
            this.gbCorrelationEconomicNorm.Controls.Add(this.tbAreaPublic);
            this.gbCorrelationEconomicNorm.Controls.Add(this.tbAreaLivingTotal);
            this.gbCorrelationEconomicNorm.Controls.Add(this.label16);
            this.gbCorrelationEconomicNorm.Controls.Add(this.tbCarWeiBarrierFree);
            this.gbCorrelationEconomicNorm.Controls.Add(this.label15);
            this.gbCorrelationEconomicNorm.Controls.Add(this.tbCarWeiEVCharger);
            this.gbCorrelationEconomicNorm.Controls.Add(this.label14);
            this.gbCorrelationEconomicNorm.Controls.Add(this.tbCarWeiUnderGround);
            this.gbCorrelationEconomicNorm.Controls.Add(this.label3);
            this.gbCorrelationEconomicNorm.Controls.Add(this.tbAreaSubSum);
            this.gbCorrelationEconomicNorm.Controls.Add(this.label4);
            this.gbCorrelationEconomicNorm.Controls.Add(this.tbCarWeiGround);
            this.gbCorrelationEconomicNorm.Controls.Add(this.label13);
            this.gbCorrelationEconomicNorm.Controls.Add(this.tbButtomArea);
            this.gbCorrelationEconomicNorm.Controls.Add(this.label12);
            this.gbCorrelationEconomicNorm.Controls.Add(this.tbTopSumArea);
            this.gbCorrelationEconomicNorm.Controls.Add(this.label11);
            this.gbCorrelationEconomicNorm.Controls.Add(this.tbAllInvest);
            this.gbCorrelationEconomicNorm.Controls.Add(this.label9);
            this.gbCorrelationEconomicNorm.Controls.Add(this.tbarea1);
            this.gbCorrelationEconomicNorm.Controls.Add(this.label8);
            this.gbCorrelationEconomicNorm.Location = new System.Drawing.Point(-72, 456);
            this.gbCorrelationEconomicNorm.Name = "gbCorrelationEconomicNorm";
            this.gbCorrelationEconomicNorm.Size = new System.Drawing.Size(752, 333);
            this.gbCorrelationEconomicNorm.TabIndex = 3;
            this.gbCorrelationEconomicNorm.TabStop = false;
            this.gbCorrelationEconomicNorm.Enter += new System.EventHandler(this.gbCorrelationEconomicNorm_Enter);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(373, 294);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(125, 12);
            this.label22.TabIndex = 47;
            this.label22.Text = "总合计建筑面积(㎡)：";
            // 
            // tbAreaTotalSum
            // 
            this.tbAreaTotalSum.Location = new System.Drawing.Point(525, 290);
            this.tbAreaTotalSum.Name = "tbAreaTotalSum";
            this.tbAreaTotalSum.Size = new System.Drawing.Size(131, 21);
            this.tbAreaTotalSum.TabIndex = 46;
            this.tbAreaTotalSum.Tag = "1";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(373, 256);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(125, 12);
            this.label21.TabIndex = 45;
            this.label21.Text = "总其他建筑面积(㎡)：";
            // 
            // tbAreaOthers
            // 
            this.tbAreaOthers.Location = new System.Drawing.Point(525, 252);
            this.tbAreaOthers.Name = "tbAreaOthers";
            this.tbAreaOthers.Size = new System.Drawing.Size(131, 21);
            this.tbAreaOthers.TabIndex = 44;
            this.tbAreaOthers.Tag = "1";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(373, 218);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(125, 12);
            this.label20.TabIndex = 43;
            this.label20.Text = "总工业建筑面积(㎡)：";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(40, 294);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(125, 12);
            this.label19.TabIndex = 42;
            this.label19.Text = "总车库建筑面积(㎡)：";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(40, 256);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(149, 12);
            this.label18.TabIndex = 41;
            this.label18.Text = "总配套设施建筑面积(㎡)：";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(40, 218);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(125, 12);
            this.label17.TabIndex = 40;
            this.label17.Text = "总公建建筑面积(㎡)：";
            // 
            // tbAreaIndustry
            // 
            this.tbAreaIndustry.Location = new System.Drawing.Point(525, 214);
            this.tbAreaIndustry.Name = "tbAreaIndustry";
            this.tbAreaIndustry.Size = new System.Drawing.Size(131, 21);
            this.tbAreaIndustry.TabIndex = 39;
            this.tbAreaIndustry.Tag = "1";
            // 
            // tbAreaGarage
            // 
            this.tbAreaGarage.Location = new System.Drawing.Point(207, 290);
            this.tbAreaGarage.Name = "tbAreaGarage";
            this.tbAreaGarage.Size = new System.Drawing.Size(131, 21);
            this.tbAreaGarage.TabIndex = 37;
            this.tbAreaGarage.Tag = "1";
            // 
            // tbAreaFacility
            // 
            this.tbAreaFacility.Location = new System.Drawing.Point(207, 252);
            this.tbAreaFacility.Name = "tbAreaFacility";
            this.tbAreaFacility.Size = new System.Drawing.Size(131, 21);
            this.tbAreaFacility.TabIndex = 35;
            this.tbAreaFacility.Tag = "1";
            // 
            // tbAreaPublic
            // 
            this.tbAreaPublic.Location = new System.Drawing.Point(207, 214);
            this.tbAreaPublic.Name = "tbAreaPublic";
            this.tbAreaPublic.Size = new System.Drawing.Size(131, 21);
            this.tbAreaPublic.TabIndex = 33;
            this.tbAreaPublic.Tag = "1";
            // 
            // tbAreaLivingTotal
            // 
            this.tbAreaLivingTotal.Location = new System.Drawing.Point(207, 176);
            this.tbAreaLivingTotal.Name = "tbAreaLivingTotal";
            this.tbAreaLivingTotal.Size = new System.Drawing.Size(131, 21);
            this.tbAreaLivingTotal.TabIndex = 31;
            this.tbAreaLivingTotal.Tag = "1";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(40, 180);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(125, 12);
            this.label16.TabIndex = 30;
            this.label16.Text = "总居住建筑面积(㎡)：";
            // 
            // tbCarWeiBarrierFree
            // 
            this.tbCarWeiBarrierFree.Location = new System.Drawing.Point(525, 176);
            this.tbCarWeiBarrierFree.Name = "tbCarWeiBarrierFree";
            this.tbCarWeiBarrierFree.Size = new System.Drawing.Size(129, 21);
            this.tbCarWeiBarrierFree.TabIndex = 29;
            this.tbCarWeiBarrierFree.Tag = "1";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(373, 180);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(101, 12);
            this.label15.TabIndex = 28;
            this.label15.Text = "无障碍车位(个)：";
            // 
            // tbCarWeiEVCharger
            // 
            this.tbCarWeiEVCharger.Location = new System.Drawing.Point(525, 138);
            this.tbCarWeiEVCharger.Name = "tbCarWeiEVCharger";
            this.tbCarWeiEVCharger.Size = new System.Drawing.Size(129, 21);
            this.tbCarWeiEVCharger.TabIndex = 27;
            this.tbCarWeiEVCharger.Tag = "1";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(373, 142);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(101, 12);
            this.label14.TabIndex = 26;
            this.label14.Text = "充电桩车位(个)：";
            // 
            // tbCarWeiUnderGround
            // 
            this.tbCarWeiUnderGround.Location = new System.Drawing.Point(525, 100);
            this.tbCarWeiUnderGround.Name = "tbCarWeiUnderGround";
            this.tbCarWeiUnderGround.Size = new System.Drawing.Size(129, 21);
            this.tbCarWeiUnderGround.TabIndex = 25;
            this.tbCarWeiUnderGround.Tag = "1";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(373, 104);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(101, 12);
            this.label3.TabIndex = 24;
            this.label3.Text = "停车位地下(个)：";
            // 
            // tbAreaSubSum
            // 
            this.tbAreaSubSum.Location = new System.Drawing.Point(207, 138);
            this.tbAreaSubSum.Name = "tbAreaSubSum";
            this.tbAreaSubSum.Size = new System.Drawing.Size(131, 21);
            this.tbAreaSubSum.TabIndex = 23;
            this.tbAreaSubSum.Tag = "1";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(40, 142);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(161, 12);
            this.label4.TabIndex = 22;
            this.label4.Text = "送审子项建筑面积合计(㎡)：";
            // 
            // tbCarWeiGround
            // 
            this.tbCarWeiGround.Location = new System.Drawing.Point(525, 62);
            this.tbCarWeiGround.Name = "tbCarWeiGround";
            this.tbCarWeiGround.Size = new System.Drawing.Size(129, 21);
            this.tbCarWeiGround.TabIndex = 21;
            this.tbCarWeiGround.Tag = "1";
            this.tbCarWeiGround.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtboxtotalcarparkers_KeyPress);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(373, 66);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(101, 12);
            this.label13.TabIndex = 20;
            this.label13.Text = "停车位地面(个)：";
            // 
            // tbButtomArea
            // 
            this.tbButtomArea.Location = new System.Drawing.Point(207, 100);
            this.tbButtomArea.Name = "tbButtomArea";
            this.tbButtomArea.Size = new System.Drawing.Size(131, 21);
            this.tbButtomArea.TabIndex = 19;
            this.tbButtomArea.Tag = "1";
            this.tbButtomArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtboxdownfloortotalarea_KeyPress);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(40, 104);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(125, 12);
            this.label12.TabIndex = 18;
            this.label12.Text = "地下总建筑面积(㎡)：";
            // 
            // tbTopSumArea
            // 
            this.tbTopSumArea.Location = new System.Drawing.Point(207, 62);
            this.tbTopSumArea.Name = "tbTopSumArea";
            this.tbTopSumArea.Size = new System.Drawing.Size(131, 21);
            this.tbTopSumArea.TabIndex = 17;
            this.tbTopSumArea.Tag = "1";
            this.tbTopSumArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtboxupfloortotalarea_KeyPress);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(40, 66);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(125, 12);
            this.label11.TabIndex = 16;
            this.label11.Text = "地上总建筑面积(㎡)：";
            // 
            // tbAllInvest
            // 
            this.tbAllInvest.Location = new System.Drawing.Point(525, 24);
            this.tbAllInvest.Name = "tbAllInvest";
            this.tbAllInvest.ReadOnly = true;
            this.tbAllInvest.Size = new System.Drawing.Size(129, 21);
            this.tbAllInvest.TabIndex = 15;
            this.tbAllInvest.Tag = "1";
            this.tbAllInvest.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtboxthisgaiyusuan_KeyPress);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(373, 28);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(149, 12);
            this.label9.TabIndex = 14;
            this.label9.Text = "本次投资概(预)算(万元)：";
            // 
            // tbarea1
            // 
            this.tbarea1.Location = new System.Drawing.Point(207, 24);
            this.tbarea1.Name = "tbarea1";
            this.tbarea1.Size = new System.Drawing.Size(131, 21);
            this.tbarea1.TabIndex = 13;
            this.tbarea1.Tag = "1";
            this.tbarea1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtboxthistotalarea_KeyPress);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(40, 28);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(101, 12);
            this.label8.TabIndex = 12;
            this.label8.Text = "总占地面积(㎡)：";
            // 
            // gbPrjBasicInfo
            // 
            this.gbPrjBasicInfo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.gbPrjBasicInfo.Controls.Add(this.lbFinishedHouseArea);
            this.gbPrjBasicInfo.Controls.Add(this.lbFabricatedArea);
            this.gbPrjBasicInfo.Controls.Add(this.tbFinishedHouseArea);
            this.gbPrjBasicInfo.Controls.Add(this.tbFabricatedArea);
            this.gbPrjBasicInfo.Controls.Add(this.tbPrjName);
            this.gbPrjBasicInfo.Controls.Add(this.lbPrjName);
            this.gbPrjBasicInfo.Controls.Add(this.cmbGreenLevel);
            this.gbPrjBasicInfo.Controls.Add(this.lbgreenbuildgrade);
            this.gbPrjBasicInfo.Controls.Add(this.tbDesignCorpLinkPhone);
            this.gbPrjBasicInfo.Controls.Add(this.lbprjlinkerphone);
            this.gbPrjBasicInfo.Controls.Add(this.btnselectprjmanager);
            this.gbPrjBasicInfo.Controls.Add(this.tbDesignCorpLinkMan);
            this.gbPrjBasicInfo.Controls.Add(this.lbprjmanager);
            this.gbPrjBasicInfo.Controls.Add(this.tbOfficePhone);
            this.gbPrjBasicInfo.Controls.Add(this.label7);
            this.gbPrjBasicInfo.Controls.Add(this.tbCoprCMan);
            this.gbPrjBasicInfo.Controls.Add(this.label6);
            this.gbPrjBasicInfo.Controls.Add(this.tbreviewNum);
            this.gbPrjBasicInfo.Controls.Add(this.label5);
            this.gbPrjBasicInfo.Controls.Add(this.tbcensortype);
            this.gbPrjBasicInfo.Controls.Add(this.lbPrjType);
            this.gbPrjBasicInfo.Controls.Add(this.tbBCXMMC);
            this.gbPrjBasicInfo.Controls.Add(this.lbPrjNameOfThisTime);
            this.gbPrjBasicInfo.Controls.Add(this.tbAddress);
            this.gbPrjBasicInfo.Controls.Add(this.label2);
            this.gbPrjBasicInfo.Controls.Add(this.tbBuildCorpName);
            this.gbPrjBasicInfo.Controls.Add(this.label1);
            this.gbPrjBasicInfo.Location = new System.Drawing.Point(-72, 12);
            this.gbPrjBasicInfo.Name = "gbPrjBasicInfo";
            this.gbPrjBasicInfo.Size = new System.Drawing.Size(752, 372);
            this.gbPrjBasicInfo.TabIndex = 2;
            this.gbPrjBasicInfo.TabStop = false;
            this.gbPrjBasicInfo.Text = "项目基本信息";
            // 
            // lbFinishedHouseArea
            // 
            this.lbFinishedHouseArea.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbFinishedHouseArea.AutoSize = true;
            this.lbFinishedHouseArea.Location = new System.Drawing.Point(477, 336);
            this.lbFinishedHouseArea.Name = "lbFinishedHouseArea";
            this.lbFinishedHouseArea.Size = new System.Drawing.Size(107, 12);
            this.lbFinishedHouseArea.TabIndex = 33;
            this.lbFinishedHouseArea.Text = "成品住宅面积(㎡):";
            // 
            // lbFabricatedArea
            // 
            this.lbFabricatedArea.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbFabricatedArea.AutoSize = true;
            this.lbFabricatedArea.Location = new System.Drawing.Point(279, 336);
            this.lbFabricatedArea.Name = "lbFabricatedArea";
            this.lbFabricatedArea.Size = new System.Drawing.Size(119, 12);
            this.lbFabricatedArea.TabIndex = 32;
            this.lbFabricatedArea.Text = "装配式建筑面积(㎡):";
            // 
            // tbFinishedHouseArea
            // 
            this.tbFinishedHouseArea.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tbFinishedHouseArea.Location = new System.Drawing.Point(590, 332);
            this.tbFinishedHouseArea.Name = "tbFinishedHouseArea";
            this.tbFinishedHouseArea.Size = new System.Drawing.Size(64, 21);
            this.tbFinishedHouseArea.TabIndex = 35;
            this.tbFinishedHouseArea.Tag = "1";
            // 
            // tbFabricatedArea
            // 
            this.tbFabricatedArea.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tbFabricatedArea.Location = new System.Drawing.Point(404, 332);
            this.tbFabricatedArea.Name = "tbFabricatedArea";
            this.tbFabricatedArea.Size = new System.Drawing.Size(66, 21);
            this.tbFabricatedArea.TabIndex = 34;
            this.tbFabricatedArea.Tag = "1";
            // 
            // tbPrjName
            // 
            this.tbPrjName.Location = new System.Drawing.Point(149, 59);
            this.tbPrjName.Name = "tbPrjName";
            this.tbPrjName.ReadOnly = true;
            this.tbPrjName.Size = new System.Drawing.Size(505, 21);
            this.tbPrjName.TabIndex = 31;
            // 
            // lbPrjName
            // 
            this.lbPrjName.AutoSize = true;
            this.lbPrjName.Location = new System.Drawing.Point(40, 62);
            this.lbPrjName.Name = "lbPrjName";
            this.lbPrjName.Size = new System.Drawing.Size(65, 12);
            this.lbPrjName.TabIndex = 30;
            this.lbPrjName.Text = "项目名称：";
            // 
            // cmbGreenLevel
            // 
            this.cmbGreenLevel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbGreenLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGreenLevel.FormattingEnabled = true;
            this.cmbGreenLevel.Items.AddRange(new object[] {
            "",
            "一星",
            "二星",
            "三星"});
            this.cmbGreenLevel.Location = new System.Drawing.Point(147, 332);
            this.cmbGreenLevel.Name = "cmbGreenLevel";
            this.cmbGreenLevel.Size = new System.Drawing.Size(121, 20);
            this.cmbGreenLevel.TabIndex = 25;
            // 
            // lbgreenbuildgrade
            // 
            this.lbgreenbuildgrade.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbgreenbuildgrade.AutoSize = true;
            this.lbgreenbuildgrade.Location = new System.Drawing.Point(40, 335);
            this.lbgreenbuildgrade.Name = "lbgreenbuildgrade";
            this.lbgreenbuildgrade.Size = new System.Drawing.Size(89, 12);
            this.lbgreenbuildgrade.TabIndex = 24;
            this.lbgreenbuildgrade.Text = "项目绿建星级：";
            // 
            // tbDesignCorpLinkPhone
            // 
            this.tbDesignCorpLinkPhone.Location = new System.Drawing.Point(514, 293);
            this.tbDesignCorpLinkPhone.Name = "tbDesignCorpLinkPhone";
            this.tbDesignCorpLinkPhone.ReadOnly = true;
            this.tbDesignCorpLinkPhone.Size = new System.Drawing.Size(140, 21);
            this.tbDesignCorpLinkPhone.TabIndex = 23;
            this.tbDesignCorpLinkPhone.Tag = "1";
            // 
            // lbprjlinkerphone
            // 
            this.lbprjlinkerphone.AutoSize = true;
            this.lbprjlinkerphone.Location = new System.Drawing.Point(404, 297);
            this.lbprjlinkerphone.Name = "lbprjlinkerphone";
            this.lbprjlinkerphone.Size = new System.Drawing.Size(113, 12);
            this.lbprjlinkerphone.TabIndex = 22;
            this.lbprjlinkerphone.Text = "项目负责人手机号：";
            // 
            // btnselectprjmanager
            // 
            this.btnselectprjmanager.ForeColor = System.Drawing.Color.Red;
            this.btnselectprjmanager.Location = new System.Drawing.Point(282, 292);
            this.btnselectprjmanager.Name = "btnselectprjmanager";
            this.btnselectprjmanager.Size = new System.Drawing.Size(106, 23);
            this.btnselectprjmanager.TabIndex = 21;
            this.btnselectprjmanager.Text = "选择项目负责人";
            this.btnselectprjmanager.UseVisualStyleBackColor = true;
            this.btnselectprjmanager.Click += new System.EventHandler(this.btnSelectPrjManager_Click);
            // 
            // tbDesignCorpLinkMan
            // 
            this.tbDesignCorpLinkMan.Location = new System.Drawing.Point(149, 293);
            this.tbDesignCorpLinkMan.Name = "tbDesignCorpLinkMan";
            this.tbDesignCorpLinkMan.ReadOnly = true;
            this.tbDesignCorpLinkMan.Size = new System.Drawing.Size(119, 21);
            this.tbDesignCorpLinkMan.TabIndex = 20;
            this.tbDesignCorpLinkMan.Tag = "1";
            // 
            // lbprjmanager
            // 
            this.lbprjmanager.AutoSize = true;
            this.lbprjmanager.Location = new System.Drawing.Point(40, 296);
            this.lbprjmanager.Name = "lbprjmanager";
            this.lbprjmanager.Size = new System.Drawing.Size(77, 12);
            this.lbprjmanager.TabIndex = 19;
            this.lbprjmanager.Text = "项目负责人：";
            // 
            // tbOfficePhone
            // 
            this.tbOfficePhone.Location = new System.Drawing.Point(437, 254);
            this.tbOfficePhone.Name = "tbOfficePhone";
            this.tbOfficePhone.ReadOnly = true;
            this.tbOfficePhone.Size = new System.Drawing.Size(217, 21);
            this.tbOfficePhone.TabIndex = 13;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(306, 258);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(125, 12);
            this.label7.TabIndex = 12;
            this.label7.Text = "建设单位负责人手机：";
            // 
            // tbCoprCMan
            // 
            this.tbCoprCMan.Location = new System.Drawing.Point(149, 254);
            this.tbCoprCMan.Name = "tbCoprCMan";
            this.tbCoprCMan.ReadOnly = true;
            this.tbCoprCMan.Size = new System.Drawing.Size(131, 21);
            this.tbCoprCMan.TabIndex = 11;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(40, 257);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(101, 12);
            this.label6.TabIndex = 10;
            this.label6.Text = "建设单位负责人：";
            // 
            // tbreviewNum
            // 
            this.tbreviewNum.Location = new System.Drawing.Point(149, 20);
            this.tbreviewNum.Name = "tbreviewNum";
            this.tbreviewNum.ReadOnly = true;
            this.tbreviewNum.Size = new System.Drawing.Size(217, 21);
            this.tbreviewNum.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(40, 23);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "项目代码：";
            // 
            // tbcensortype
            // 
            this.tbcensortype.Location = new System.Drawing.Point(149, 176);
            this.tbcensortype.Name = "tbcensortype";
            this.tbcensortype.ReadOnly = true;
            this.tbcensortype.Size = new System.Drawing.Size(505, 21);
            this.tbcensortype.TabIndex = 7;
            // 
            // lbPrjType
            // 
            this.lbPrjType.AutoSize = true;
            this.lbPrjType.Location = new System.Drawing.Point(40, 179);
            this.lbPrjType.Name = "lbPrjType";
            this.lbPrjType.Size = new System.Drawing.Size(65, 12);
            this.lbPrjType.TabIndex = 6;
            this.lbPrjType.Text = "工程性质：";
            // 
            // tbBCXMMC
            // 
            this.tbBCXMMC.Location = new System.Drawing.Point(149, 98);
            this.tbBCXMMC.Name = "tbBCXMMC";
            this.tbBCXMMC.ReadOnly = true;
            this.tbBCXMMC.Size = new System.Drawing.Size(505, 21);
            this.tbBCXMMC.TabIndex = 5;
            // 
            // lbPrjNameOfThisTime
            // 
            this.lbPrjNameOfThisTime.AutoSize = true;
            this.lbPrjNameOfThisTime.Location = new System.Drawing.Point(40, 101);
            this.lbPrjNameOfThisTime.Name = "lbPrjNameOfThisTime";
            this.lbPrjNameOfThisTime.Size = new System.Drawing.Size(77, 12);
            this.lbPrjNameOfThisTime.TabIndex = 4;
            this.lbPrjNameOfThisTime.Text = "子项目名称：";
            // 
            // tbAddress
            // 
            this.tbAddress.Location = new System.Drawing.Point(149, 137);
            this.tbAddress.Name = "tbAddress";
            this.tbAddress.ReadOnly = true;
            this.tbAddress.Size = new System.Drawing.Size(505, 21);
            this.tbAddress.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(40, 140);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "工程地点：";
            // 
            // tbBuildCorpName
            // 
            this.tbBuildCorpName.Location = new System.Drawing.Point(149, 215);
            this.tbBuildCorpName.Name = "tbBuildCorpName";
            this.tbBuildCorpName.ReadOnly = true;
            this.tbBuildCorpName.Size = new System.Drawing.Size(505, 21);
            this.tbBuildCorpName.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(40, 218);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "建设单位：";
            // 
            // AEPrjBaseInfoForm
            // 
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(914, 548);
            this.Controls.Add(this.gbBargain);
            this.Controls.Add(this.gbCorrelationEconomicNorm);
            this.Controls.Add(this.gbPrjBasicInfo);
            this.Name = "AEPrjBaseInfoForm";
            this.Text = "项目基本信息";
            this.Load += new System.EventHandler(this.PrjBaseInfoForm_Load);
            this.gbBargain.ResumeLayout(false);
            this.gbBargain.PerformLayout();
            this.gbCorrelationEconomicNorm.ResumeLayout(false);
            this.gbCorrelationEconomicNorm.PerformLayout();
            this.gbPrjBasicInfo.ResumeLayout(false);
            this.gbPrjBasicInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox gbCorrelationEconomicNorm;
        private System.Windows.Forms.TextBox tbCarWeiGround;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox tbButtomArea;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox tbTopSumArea;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox tbAllInvest;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox tbarea1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox gbPrjBasicInfo;
        private System.Windows.Forms.ComboBox cmbGreenLevel;
        private System.Windows.Forms.Label lbgreenbuildgrade;
        private System.Windows.Forms.TextBox tbDesignCorpLinkPhone;
        private System.Windows.Forms.Label lbprjlinkerphone;
        private System.Windows.Forms.Button btnselectprjmanager;
        private System.Windows.Forms.TextBox tbDesignCorpLinkMan;
        private System.Windows.Forms.Label lbprjmanager;
        private System.Windows.Forms.TextBox tbOfficePhone;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbBargainNum;
        private System.Windows.Forms.TextBox tbCoprCMan;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox tbreviewNum;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbcensortype;
        private System.Windows.Forms.Label lbPrjType;
        private System.Windows.Forms.TextBox tbBCXMMC;
        private System.Windows.Forms.Label lbPrjNameOfThisTime;
        private System.Windows.Forms.TextBox tbAddress;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbBuildCorpName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gbBargain;
        private System.Windows.Forms.TextBox tbPrjName;
        private System.Windows.Forms.Label lbPrjName;
        private System.Windows.Forms.TextBox tbFinishedHouseArea;
        private System.Windows.Forms.TextBox tbFabricatedArea;
        private System.Windows.Forms.Label lbFinishedHouseArea;
        private System.Windows.Forms.Label lbFabricatedArea;
        private System.Windows.Forms.TextBox tbAreaIndustry;
        private System.Windows.Forms.TextBox tbAreaGarage;
        private System.Windows.Forms.TextBox tbAreaFacility;
        private System.Windows.Forms.TextBox tbAreaPublic;
        private System.Windows.Forms.TextBox tbAreaLivingTotal;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox tbCarWeiBarrierFree;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox tbCarWeiEVCharger;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox tbCarWeiUnderGround;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbAreaSubSum;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox tbAreaTotalSum;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox tbAreaOthers;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
    }
}
