namespace ElecTuShenCilent.PrjBasicInfo
{
    partial class PrjBaseInfoForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.gbBargain = new System.Windows.Forms.GroupBox();
            this.btnselectbargain = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.txtboxbargainnum = new System.Windows.Forms.TextBox();
            this.gbCorrelationEconomicNorm = new System.Windows.Forms.GroupBox();
            this.txtboxtotalcarparkers = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtboxdownfloortotalarea = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtboxupfloortotalarea = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtboxthisgaiyusuan = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtboxthistotalarea = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.gbPrjBasicInfo = new System.Windows.Forms.GroupBox();
            this.tbRenFangLevel = new System.Windows.Forms.TextBox();
            this.lbRenFangLevel = new System.Windows.Forms.Label();
            this.lbFinishedHouseArea = new System.Windows.Forms.Label();
            this.lbFabricatedArea = new System.Windows.Forms.Label();
            this.tbFinishedHouseArea = new System.Windows.Forms.TextBox();
            this.tbFabricatedArea = new System.Windows.Forms.TextBox();
            this.tbCensorPrjName = new System.Windows.Forms.TextBox();
            this.lbPrjName = new System.Windows.Forms.Label();
            this.tbLatitude = new System.Windows.Forms.TextBox();
            this.tbLongitude = new System.Windows.Forms.TextBox();
            this.lbLatitude = new System.Windows.Forms.Label();
            this.lbLongitude = new System.Windows.Forms.Label();
            this.cbGreenbuildgrade = new System.Windows.Forms.ComboBox();
            this.lbgreenbuildgrade = new System.Windows.Forms.Label();
            this.txtboxprjlinkerphone = new System.Windows.Forms.TextBox();
            this.lbprjlinkerphone = new System.Windows.Forms.Label();
            this.btnselectprjmanager = new System.Windows.Forms.Button();
            this.txtboxprjmanager = new System.Windows.Forms.TextBox();
            this.lbprjmanager = new System.Windows.Forms.Label();
            this.txtboxbuildlinkerphone = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtboxbuildlinker = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtboxprjreviewnum = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtboxprjtype = new System.Windows.Forms.TextBox();
            this.lbPrjType = new System.Windows.Forms.Label();
            this.txtboxthisprjname = new System.Windows.Forms.TextBox();
            this.lbPrjNameOfThisTime = new System.Windows.Forms.Label();
            this.txtboxprjaddress = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtboxbuildcorpname = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.gbBargain.SuspendLayout();
            this.gbCorrelationEconomicNorm.SuspendLayout();
            this.gbPrjBasicInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbBargain
            // 
            this.gbBargain.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.gbBargain.Controls.Add(this.btnselectbargain);
            this.gbBargain.Controls.Add(this.label10);
            this.gbBargain.Controls.Add(this.txtboxbargainnum);
            this.gbBargain.Location = new System.Drawing.Point(70, 426);
            this.gbBargain.Name = "gbBargain";
            this.gbBargain.Size = new System.Drawing.Size(704, 72);
            this.gbBargain.TabIndex = 4;
            this.gbBargain.TabStop = false;
            this.gbBargain.Text = "与企业业绩相关";
            // 
            // btnselectbargain
            // 
            this.btnselectbargain.ForeColor = System.Drawing.Color.Red;
            this.btnselectbargain.Location = new System.Drawing.Point(533, 25);
            this.btnselectbargain.Name = "btnselectbargain";
            this.btnselectbargain.Size = new System.Drawing.Size(121, 23);
            this.btnselectbargain.TabIndex = 18;
            this.btnselectbargain.Text = "选择勘察设计合同";
            this.btnselectbargain.UseVisualStyleBackColor = true;
            this.btnselectbargain.Click += new System.EventHandler(this.btnselectbargain_Click);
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
            // txtboxbargainnum
            // 
            this.txtboxbargainnum.Location = new System.Drawing.Point(215, 25);
            this.txtboxbargainnum.Name = "txtboxbargainnum";
            this.txtboxbargainnum.ReadOnly = true;
            this.txtboxbargainnum.Size = new System.Drawing.Size(254, 21);
            this.txtboxbargainnum.TabIndex = 17;
            // 
            // gbCorrelationEconomicNorm
            // 
            this.gbCorrelationEconomicNorm.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.gbCorrelationEconomicNorm.Controls.Add(this.txtboxtotalcarparkers);
            this.gbCorrelationEconomicNorm.Controls.Add(this.label13);
            this.gbCorrelationEconomicNorm.Controls.Add(this.txtboxdownfloortotalarea);
            this.gbCorrelationEconomicNorm.Controls.Add(this.label12);
            this.gbCorrelationEconomicNorm.Controls.Add(this.txtboxupfloortotalarea);
            this.gbCorrelationEconomicNorm.Controls.Add(this.label11);
            this.gbCorrelationEconomicNorm.Controls.Add(this.txtboxthisgaiyusuan);
            this.gbCorrelationEconomicNorm.Controls.Add(this.label9);
            this.gbCorrelationEconomicNorm.Controls.Add(this.txtboxthistotalarea);
            this.gbCorrelationEconomicNorm.Controls.Add(this.label8);
            this.gbCorrelationEconomicNorm.Location = new System.Drawing.Point(70, 504);
            this.gbCorrelationEconomicNorm.Name = "gbCorrelationEconomicNorm";
            this.gbCorrelationEconomicNorm.Size = new System.Drawing.Size(704, 148);
            this.gbCorrelationEconomicNorm.TabIndex = 3;
            this.gbCorrelationEconomicNorm.TabStop = false;
            this.gbCorrelationEconomicNorm.Text = "本次送审项目相关经济指标";
            // 
            // txtboxtotalcarparkers
            // 
            this.txtboxtotalcarparkers.Location = new System.Drawing.Point(527, 69);
            this.txtboxtotalcarparkers.Name = "txtboxtotalcarparkers";
            this.txtboxtotalcarparkers.Size = new System.Drawing.Size(129, 21);
            this.txtboxtotalcarparkers.TabIndex = 21;
            this.txtboxtotalcarparkers.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtboxtotalcarparkers_KeyPress);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(410, 72);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(113, 12);
            this.label13.TabIndex = 20;
            this.label13.Text = "总机动车泊位(个)：";
            // 
            // txtboxdownfloortotalarea
            // 
            this.txtboxdownfloortotalarea.Location = new System.Drawing.Point(215, 107);
            this.txtboxdownfloortotalarea.Name = "txtboxdownfloortotalarea";
            this.txtboxdownfloortotalarea.Size = new System.Drawing.Size(131, 21);
            this.txtboxdownfloortotalarea.TabIndex = 19;
            this.txtboxdownfloortotalarea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtboxdownfloortotalarea_KeyPress);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(40, 110);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(173, 12);
            this.label12.TabIndex = 18;
            this.label12.Text = "其中地下总建筑面积(平方米)：";
            // 
            // txtboxupfloortotalarea
            // 
            this.txtboxupfloortotalarea.Location = new System.Drawing.Point(215, 68);
            this.txtboxupfloortotalarea.Name = "txtboxupfloortotalarea";
            this.txtboxupfloortotalarea.Size = new System.Drawing.Size(131, 21);
            this.txtboxupfloortotalarea.TabIndex = 17;
            this.txtboxupfloortotalarea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtboxupfloortotalarea_KeyPress);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(40, 71);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(173, 12);
            this.label11.TabIndex = 16;
            this.label11.Text = "其中地上总建筑面积(平方米)：";
            // 
            // txtboxthisgaiyusuan
            // 
            this.txtboxthisgaiyusuan.Location = new System.Drawing.Point(527, 28);
            this.txtboxthisgaiyusuan.Name = "txtboxthisgaiyusuan";
            this.txtboxthisgaiyusuan.Size = new System.Drawing.Size(129, 21);
            this.txtboxthisgaiyusuan.TabIndex = 15;
            this.txtboxthisgaiyusuan.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtboxthisgaiyusuan_KeyPress);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(380, 31);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(149, 12);
            this.label9.TabIndex = 14;
            this.label9.Text = "本次投资概(预)算(万元)：";
            // 
            // txtboxthistotalarea
            // 
            this.txtboxthistotalarea.Location = new System.Drawing.Point(215, 28);
            this.txtboxthistotalarea.Name = "txtboxthistotalarea";
            this.txtboxthistotalarea.Size = new System.Drawing.Size(131, 21);
            this.txtboxthistotalarea.TabIndex = 13;
            this.txtboxthistotalarea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtboxthistotalarea_KeyPress);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(40, 31);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(173, 12);
            this.label8.TabIndex = 12;
            this.label8.Text = "本次送审总建筑面积(平方米)：";
            // 
            // gbPrjBasicInfo
            // 
            this.gbPrjBasicInfo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.gbPrjBasicInfo.Controls.Add(this.tbRenFangLevel);
            this.gbPrjBasicInfo.Controls.Add(this.lbRenFangLevel);
            this.gbPrjBasicInfo.Controls.Add(this.lbFinishedHouseArea);
            this.gbPrjBasicInfo.Controls.Add(this.lbFabricatedArea);
            this.gbPrjBasicInfo.Controls.Add(this.tbFinishedHouseArea);
            this.gbPrjBasicInfo.Controls.Add(this.tbFabricatedArea);
            this.gbPrjBasicInfo.Controls.Add(this.tbCensorPrjName);
            this.gbPrjBasicInfo.Controls.Add(this.lbPrjName);
            this.gbPrjBasicInfo.Controls.Add(this.tbLatitude);
            this.gbPrjBasicInfo.Controls.Add(this.tbLongitude);
            this.gbPrjBasicInfo.Controls.Add(this.lbLatitude);
            this.gbPrjBasicInfo.Controls.Add(this.lbLongitude);
            this.gbPrjBasicInfo.Controls.Add(this.cbGreenbuildgrade);
            this.gbPrjBasicInfo.Controls.Add(this.lbgreenbuildgrade);
            this.gbPrjBasicInfo.Controls.Add(this.txtboxprjlinkerphone);
            this.gbPrjBasicInfo.Controls.Add(this.lbprjlinkerphone);
            this.gbPrjBasicInfo.Controls.Add(this.btnselectprjmanager);
            this.gbPrjBasicInfo.Controls.Add(this.txtboxprjmanager);
            this.gbPrjBasicInfo.Controls.Add(this.lbprjmanager);
            this.gbPrjBasicInfo.Controls.Add(this.txtboxbuildlinkerphone);
            this.gbPrjBasicInfo.Controls.Add(this.label7);
            this.gbPrjBasicInfo.Controls.Add(this.txtboxbuildlinker);
            this.gbPrjBasicInfo.Controls.Add(this.label6);
            this.gbPrjBasicInfo.Controls.Add(this.txtboxprjreviewnum);
            this.gbPrjBasicInfo.Controls.Add(this.label5);
            this.gbPrjBasicInfo.Controls.Add(this.txtboxprjtype);
            this.gbPrjBasicInfo.Controls.Add(this.lbPrjType);
            this.gbPrjBasicInfo.Controls.Add(this.txtboxthisprjname);
            this.gbPrjBasicInfo.Controls.Add(this.lbPrjNameOfThisTime);
            this.gbPrjBasicInfo.Controls.Add(this.txtboxprjaddress);
            this.gbPrjBasicInfo.Controls.Add(this.label2);
            this.gbPrjBasicInfo.Controls.Add(this.txtboxbuildcorpname);
            this.gbPrjBasicInfo.Controls.Add(this.label1);
            this.gbPrjBasicInfo.Location = new System.Drawing.Point(70, 12);
            this.gbPrjBasicInfo.Name = "gbPrjBasicInfo";
            this.gbPrjBasicInfo.Size = new System.Drawing.Size(704, 408);
            this.gbPrjBasicInfo.TabIndex = 2;
            this.gbPrjBasicInfo.TabStop = false;
            this.gbPrjBasicInfo.Text = "项目基本信息";
            // 
            // tbRenFangLevel
            // 
            this.tbRenFangLevel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tbRenFangLevel.Location = new System.Drawing.Point(149, 370);
            this.tbRenFangLevel.Name = "tbRenFangLevel";
            this.tbRenFangLevel.Size = new System.Drawing.Size(121, 21);
            this.tbRenFangLevel.TabIndex = 37;
            this.tbRenFangLevel.Visible = false;
            // 
            // lbRenFangLevel
            // 
            this.lbRenFangLevel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbRenFangLevel.AutoSize = true;
            this.lbRenFangLevel.Location = new System.Drawing.Point(28, 374);
            this.lbRenFangLevel.Name = "lbRenFangLevel";
            this.lbRenFangLevel.Size = new System.Drawing.Size(65, 12);
            this.lbRenFangLevel.TabIndex = 36;
            this.lbRenFangLevel.Text = "人防等级：";
            this.lbRenFangLevel.Visible = false;
            // 
            // lbFinishedHouseArea
            // 
            this.lbFinishedHouseArea.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbFinishedHouseArea.AutoSize = true;
            this.lbFinishedHouseArea.Location = new System.Drawing.Point(477, 324);
            this.lbFinishedHouseArea.Name = "lbFinishedHouseArea";
            this.lbFinishedHouseArea.Size = new System.Drawing.Size(107, 12);
            this.lbFinishedHouseArea.TabIndex = 33;
            this.lbFinishedHouseArea.Text = "成品住宅面积(㎡):";
            this.lbFinishedHouseArea.Visible = false;
            // 
            // lbFabricatedArea
            // 
            this.lbFabricatedArea.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbFabricatedArea.AutoSize = true;
            this.lbFabricatedArea.Location = new System.Drawing.Point(279, 324);
            this.lbFabricatedArea.Name = "lbFabricatedArea";
            this.lbFabricatedArea.Size = new System.Drawing.Size(119, 12);
            this.lbFabricatedArea.TabIndex = 32;
            this.lbFabricatedArea.Text = "装配式建筑面积(㎡):";
            this.lbFabricatedArea.Visible = false;
            // 
            // tbFinishedHouseArea
            // 
            this.tbFinishedHouseArea.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tbFinishedHouseArea.Location = new System.Drawing.Point(590, 320);
            this.tbFinishedHouseArea.Name = "tbFinishedHouseArea";
            this.tbFinishedHouseArea.Size = new System.Drawing.Size(64, 21);
            this.tbFinishedHouseArea.TabIndex = 35;
            this.tbFinishedHouseArea.Visible = false;
            // 
            // tbFabricatedArea
            // 
            this.tbFabricatedArea.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tbFabricatedArea.Location = new System.Drawing.Point(404, 320);
            this.tbFabricatedArea.Name = "tbFabricatedArea";
            this.tbFabricatedArea.Size = new System.Drawing.Size(66, 21);
            this.tbFabricatedArea.TabIndex = 34;
            this.tbFabricatedArea.Visible = false;
            // 
            // tbCensorPrjName
            // 
            this.tbCensorPrjName.Location = new System.Drawing.Point(149, 98);
            this.tbCensorPrjName.Name = "tbCensorPrjName";
            this.tbCensorPrjName.ReadOnly = true;
            this.tbCensorPrjName.Size = new System.Drawing.Size(505, 21);
            this.tbCensorPrjName.TabIndex = 31;
            // 
            // lbPrjName
            // 
            this.lbPrjName.AutoSize = true;
            this.lbPrjName.Location = new System.Drawing.Point(28, 102);
            this.lbPrjName.Name = "lbPrjName";
            this.lbPrjName.Size = new System.Drawing.Size(65, 12);
            this.lbPrjName.TabIndex = 30;
            this.lbPrjName.Text = "项目名称：";
            // 
            // tbLatitude
            // 
            this.tbLatitude.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tbLatitude.Location = new System.Drawing.Point(533, 332);
            this.tbLatitude.Name = "tbLatitude";
            this.tbLatitude.Size = new System.Drawing.Size(121, 21);
            this.tbLatitude.TabIndex = 29;
            this.tbLatitude.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbLatitude_KeyPress);
            // 
            // tbLongitude
            // 
            this.tbLongitude.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tbLongitude.Location = new System.Drawing.Point(340, 332);
            this.tbLongitude.Name = "tbLongitude";
            this.tbLongitude.Size = new System.Drawing.Size(121, 21);
            this.tbLongitude.TabIndex = 28;
            this.tbLongitude.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbLongitude_KeyPress);
            // 
            // lbLatitude
            // 
            this.lbLatitude.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbLatitude.AutoSize = true;
            this.lbLatitude.Location = new System.Drawing.Point(484, 336);
            this.lbLatitude.Name = "lbLatitude";
            this.lbLatitude.Size = new System.Drawing.Size(41, 12);
            this.lbLatitude.TabIndex = 27;
            this.lbLatitude.Text = "纬度：";
            // 
            // lbLongitude
            // 
            this.lbLongitude.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbLongitude.AutoSize = true;
            this.lbLongitude.Location = new System.Drawing.Point(293, 336);
            this.lbLongitude.Name = "lbLongitude";
            this.lbLongitude.Size = new System.Drawing.Size(41, 12);
            this.lbLongitude.TabIndex = 26;
            this.lbLongitude.Text = "经度：";
            // 
            // cbGreenbuildgrade
            // 
            this.cbGreenbuildgrade.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbGreenbuildgrade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGreenbuildgrade.FormattingEnabled = true;
            this.cbGreenbuildgrade.Items.AddRange(new object[] {
            "",
            "一星",
            "二星",
            "三星"});
            this.cbGreenbuildgrade.Location = new System.Drawing.Point(149, 332);
            this.cbGreenbuildgrade.Name = "cbGreenbuildgrade";
            this.cbGreenbuildgrade.Size = new System.Drawing.Size(121, 20);
            this.cbGreenbuildgrade.TabIndex = 25;
            // 
            // lbgreenbuildgrade
            // 
            this.lbgreenbuildgrade.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbgreenbuildgrade.AutoSize = true;
            this.lbgreenbuildgrade.Location = new System.Drawing.Point(28, 336);
            this.lbgreenbuildgrade.Name = "lbgreenbuildgrade";
            this.lbgreenbuildgrade.Size = new System.Drawing.Size(89, 12);
            this.lbgreenbuildgrade.TabIndex = 24;
            this.lbgreenbuildgrade.Text = "项目绿建星级：";
            // 
            // txtboxprjlinkerphone
            // 
            this.txtboxprjlinkerphone.Location = new System.Drawing.Point(514, 293);
            this.txtboxprjlinkerphone.Name = "txtboxprjlinkerphone";
            this.txtboxprjlinkerphone.ReadOnly = true;
            this.txtboxprjlinkerphone.Size = new System.Drawing.Size(140, 21);
            this.txtboxprjlinkerphone.TabIndex = 23;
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
            // txtboxprjmanager
            // 
            this.txtboxprjmanager.Location = new System.Drawing.Point(149, 293);
            this.txtboxprjmanager.Name = "txtboxprjmanager";
            this.txtboxprjmanager.ReadOnly = true;
            this.txtboxprjmanager.Size = new System.Drawing.Size(119, 21);
            this.txtboxprjmanager.TabIndex = 20;
            // 
            // lbprjmanager
            // 
            this.lbprjmanager.AutoSize = true;
            this.lbprjmanager.Location = new System.Drawing.Point(28, 297);
            this.lbprjmanager.Name = "lbprjmanager";
            this.lbprjmanager.Size = new System.Drawing.Size(77, 12);
            this.lbprjmanager.TabIndex = 19;
            this.lbprjmanager.Text = "项目负责人：";
            // 
            // txtboxbuildlinkerphone
            // 
            this.txtboxbuildlinkerphone.Location = new System.Drawing.Point(437, 254);
            this.txtboxbuildlinkerphone.Name = "txtboxbuildlinkerphone";
            this.txtboxbuildlinkerphone.ReadOnly = true;
            this.txtboxbuildlinkerphone.Size = new System.Drawing.Size(217, 21);
            this.txtboxbuildlinkerphone.TabIndex = 13;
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
            // txtboxbuildlinker
            // 
            this.txtboxbuildlinker.Location = new System.Drawing.Point(149, 254);
            this.txtboxbuildlinker.Name = "txtboxbuildlinker";
            this.txtboxbuildlinker.ReadOnly = true;
            this.txtboxbuildlinker.Size = new System.Drawing.Size(131, 21);
            this.txtboxbuildlinker.TabIndex = 11;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(28, 258);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(101, 12);
            this.label6.TabIndex = 10;
            this.label6.Text = "建设单位负责人：";
            // 
            // txtboxprjreviewnum
            // 
            this.txtboxprjreviewnum.Location = new System.Drawing.Point(149, 20);
            this.txtboxprjreviewnum.Name = "txtboxprjreviewnum";
            this.txtboxprjreviewnum.ReadOnly = true;
            this.txtboxprjreviewnum.Size = new System.Drawing.Size(217, 21);
            this.txtboxprjreviewnum.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(28, 24);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "项目代码：";
            // 
            // txtboxprjtype
            // 
            this.txtboxprjtype.Location = new System.Drawing.Point(149, 176);
            this.txtboxprjtype.Name = "txtboxprjtype";
            this.txtboxprjtype.ReadOnly = true;
            this.txtboxprjtype.Size = new System.Drawing.Size(505, 21);
            this.txtboxprjtype.TabIndex = 7;
            // 
            // lbPrjType
            // 
            this.lbPrjType.AutoSize = true;
            this.lbPrjType.Location = new System.Drawing.Point(28, 180);
            this.lbPrjType.Name = "lbPrjType";
            this.lbPrjType.Size = new System.Drawing.Size(65, 12);
            this.lbPrjType.TabIndex = 6;
            this.lbPrjType.Text = "工程类型：";
            // 
            // txtboxthisprjname
            // 
            this.txtboxthisprjname.Location = new System.Drawing.Point(149, 59);
            this.txtboxthisprjname.Name = "txtboxthisprjname";
            this.txtboxthisprjname.ReadOnly = true;
            this.txtboxthisprjname.Size = new System.Drawing.Size(505, 21);
            this.txtboxthisprjname.TabIndex = 5;
            // 
            // lbPrjNameOfThisTime
            // 
            this.lbPrjNameOfThisTime.AutoSize = true;
            this.lbPrjNameOfThisTime.Location = new System.Drawing.Point(28, 63);
            this.lbPrjNameOfThisTime.Name = "lbPrjNameOfThisTime";
            this.lbPrjNameOfThisTime.Size = new System.Drawing.Size(113, 12);
            this.lbPrjNameOfThisTime.TabIndex = 4;
            this.lbPrjNameOfThisTime.Text = "本次送审工程名称：";
            // 
            // txtboxprjaddress
            // 
            this.txtboxprjaddress.Location = new System.Drawing.Point(149, 137);
            this.txtboxprjaddress.Name = "txtboxprjaddress";
            this.txtboxprjaddress.ReadOnly = true;
            this.txtboxprjaddress.Size = new System.Drawing.Size(505, 21);
            this.txtboxprjaddress.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(28, 141);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "工程地点：";
            // 
            // txtboxbuildcorpname
            // 
            this.txtboxbuildcorpname.Location = new System.Drawing.Point(149, 215);
            this.txtboxbuildcorpname.Name = "txtboxbuildcorpname";
            this.txtboxbuildcorpname.ReadOnly = true;
            this.txtboxbuildcorpname.Size = new System.Drawing.Size(505, 21);
            this.txtboxbuildcorpname.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(28, 219);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "建设单位：";
            // 
            // PrjBaseInfoForm
            // 
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(950, 664);
            this.Controls.Add(this.gbBargain);
            this.Controls.Add(this.gbCorrelationEconomicNorm);
            this.Controls.Add(this.gbPrjBasicInfo);
            this.Name = "PrjBaseInfoForm";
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

        #endregion

        private System.Windows.Forms.GroupBox gbCorrelationEconomicNorm;
        private System.Windows.Forms.TextBox txtboxtotalcarparkers;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtboxdownfloortotalarea;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtboxupfloortotalarea;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtboxthisgaiyusuan;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtboxthistotalarea;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox gbPrjBasicInfo;
        private System.Windows.Forms.ComboBox cbGreenbuildgrade;
        private System.Windows.Forms.Label lbgreenbuildgrade;
        private System.Windows.Forms.TextBox txtboxprjlinkerphone;
        private System.Windows.Forms.Label lbprjlinkerphone;
        private System.Windows.Forms.Button btnselectprjmanager;
        private System.Windows.Forms.TextBox txtboxprjmanager;
        private System.Windows.Forms.Label lbprjmanager;
        private System.Windows.Forms.Button btnselectbargain;
        private System.Windows.Forms.TextBox txtboxbuildlinkerphone;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtboxbargainnum;
        private System.Windows.Forms.TextBox txtboxbuildlinker;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtboxprjreviewnum;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtboxprjtype;
        private System.Windows.Forms.Label lbPrjType;
        private System.Windows.Forms.TextBox txtboxthisprjname;
        private System.Windows.Forms.Label lbPrjNameOfThisTime;
        private System.Windows.Forms.TextBox txtboxprjaddress;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtboxbuildcorpname;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbLatitude;
        private System.Windows.Forms.TextBox tbLongitude;
        private System.Windows.Forms.Label lbLatitude;
        private System.Windows.Forms.Label lbLongitude;
        private System.Windows.Forms.GroupBox gbBargain;
        private System.Windows.Forms.TextBox tbCensorPrjName;
        private System.Windows.Forms.Label lbPrjName;
        private System.Windows.Forms.TextBox tbFinishedHouseArea;
        private System.Windows.Forms.TextBox tbFabricatedArea;
        private System.Windows.Forms.Label lbFinishedHouseArea;
        private System.Windows.Forms.Label lbFabricatedArea;
        private System.Windows.Forms.TextBox tbRenFangLevel;
        private System.Windows.Forms.Label lbRenFangLevel;
    }
}
