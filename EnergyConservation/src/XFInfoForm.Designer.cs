namespace EnergyConservation
{
    partial class XFInfoForm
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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.gbInfos = new System.Windows.Forms.GroupBox();
            this.groupBox19 = new System.Windows.Forms.GroupBox();
            this.tbzxsyxz = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.cmbzxbw = new System.Windows.Forms.ComboBox();
            this.label25 = new System.Windows.Forms.Label();
            this.tbzxcs = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.tbzxmj = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.tbzxyyyt = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.cmbcllb = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.tbsyxz = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.tbbwcs = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.tbyyyt = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.tbdcccwzmc = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.tbcl = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cmbssxs1 = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.tbsdzc = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.cmbxfyjdy = new System.Windows.Forms.ComboBox();
            this.cmbxfbydy = new System.Windows.Forms.ComboBox();
            this.cmbxfsy = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbxfydfh = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbsubprjname = new System.Windows.Forms.TextBox();
            this.btnSelectSubPrj = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cmbccxs = new System.Windows.Forms.ComboBox();
            this.label36 = new System.Windows.Forms.Label();
            this.cmbssxs = new System.Windows.Forms.ComboBox();
            this.label35 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.tbccwzmc = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tbzrl = new System.Windows.Forms.TextBox();
            this.tbszwz = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.gbyjgb = new System.Windows.Forms.GroupBox();
            this.radioButton23 = new System.Windows.Forms.RadioButton();
            this.radioButton24 = new System.Windows.Forms.RadioButton();
            this.label32 = new System.Windows.Forms.Label();
            this.gbyjzm = new System.Windows.Forms.GroupBox();
            this.radioButton21 = new System.Windows.Forms.RadioButton();
            this.radioButton22 = new System.Windows.Forms.RadioButton();
            this.label31 = new System.Windows.Forms.Label();
            this.gbsszsbz = new System.Windows.Forms.GroupBox();
            this.radioButton19 = new System.Windows.Forms.RadioButton();
            this.radioButton20 = new System.Windows.Forms.RadioButton();
            this.label30 = new System.Windows.Forms.Label();
            this.gbfpyxt = new System.Windows.Forms.GroupBox();
            this.radioButton17 = new System.Windows.Forms.RadioButton();
            this.radioButton18 = new System.Windows.Forms.RadioButton();
            this.label47 = new System.Windows.Forms.Label();
            this.gbmhqpz = new System.Windows.Forms.GroupBox();
            this.radioButton15 = new System.Windows.Forms.RadioButton();
            this.radioButton16 = new System.Windows.Forms.RadioButton();
            this.label46 = new System.Windows.Forms.Label();
            this.gbgfmhxt = new System.Windows.Forms.GroupBox();
            this.radioButton31 = new System.Windows.Forms.RadioButton();
            this.radioButton13 = new System.Windows.Forms.RadioButton();
            this.radioButton14 = new System.Windows.Forms.RadioButton();
            this.label45 = new System.Windows.Forms.Label();
            this.gbspwxt = new System.Windows.Forms.GroupBox();
            this.radioButton11 = new System.Windows.Forms.RadioButton();
            this.radioButton12 = new System.Windows.Forms.RadioButton();
            this.label44 = new System.Windows.Forms.Label();
            this.gbpmmhxt = new System.Windows.Forms.GroupBox();
            this.radioButton30 = new System.Windows.Forms.RadioButton();
            this.radioButton29 = new System.Windows.Forms.RadioButton();
            this.radioButton9 = new System.Windows.Forms.RadioButton();
            this.radioButton10 = new System.Windows.Forms.RadioButton();
            this.label43 = new System.Windows.Forms.Label();
            this.gbqtmhxt = new System.Windows.Forms.GroupBox();
            this.radioButton28 = new System.Windows.Forms.RadioButton();
            this.radioButton27 = new System.Windows.Forms.RadioButton();
            this.radioButton26 = new System.Windows.Forms.RadioButton();
            this.radioButton7 = new System.Windows.Forms.RadioButton();
            this.radioButton8 = new System.Windows.Forms.RadioButton();
            this.label42 = new System.Windows.Forms.Label();
            this.gbzdpsmhxt = new System.Windows.Forms.GroupBox();
            this.radioButton25 = new System.Windows.Forms.RadioButton();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.radioButton6 = new System.Windows.Forms.RadioButton();
            this.label41 = new System.Windows.Forms.Label();
            this.gbhzzdbjxt = new System.Windows.Forms.GroupBox();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.label10 = new System.Windows.Forms.Label();
            this.gbxfsxt = new System.Windows.Forms.GroupBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbfhfgss = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.gbOperation = new System.Windows.Forms.GroupBox();
            this.btncancel = new System.Windows.Forms.Button();
            this.btnSaveAndEditNext = new System.Windows.Forms.Button();
            this.btnok = new System.Windows.Forms.Button();
            this.gbMain.SuspendLayout();
            this.gbInfos.SuspendLayout();
            this.groupBox19.SuspendLayout();
            this.groupBox18.SuspendLayout();
            this.groupBox17.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbyjgb.SuspendLayout();
            this.gbyjzm.SuspendLayout();
            this.gbsszsbz.SuspendLayout();
            this.gbfpyxt.SuspendLayout();
            this.gbmhqpz.SuspendLayout();
            this.gbgfmhxt.SuspendLayout();
            this.gbspwxt.SuspendLayout();
            this.gbpmmhxt.SuspendLayout();
            this.gbqtmhxt.SuspendLayout();
            this.gbzdpsmhxt.SuspendLayout();
            this.gbhzzdbjxt.SuspendLayout();
            this.gbxfsxt.SuspendLayout();
            this.gbOperation.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            this.gbMain.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.gbMain.Controls.Add(this.gbInfos);
            this.gbMain.Controls.Add(this.gbOperation);
            this.gbMain.Location = new System.Drawing.Point(17, 12);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(753, 1561);
            this.gbMain.TabIndex = 0;
            this.gbMain.TabStop = false;
            // 
            // gbInfos
            // 
            this.gbInfos.Controls.Add(this.groupBox19);
            this.gbInfos.Controls.Add(this.groupBox18);
            this.gbInfos.Controls.Add(this.groupBox17);
            this.gbInfos.Controls.Add(this.groupBox4);
            this.gbInfos.Controls.Add(this.cmbxfyjdy);
            this.gbInfos.Controls.Add(this.cmbxfbydy);
            this.gbInfos.Controls.Add(this.cmbxfsy);
            this.gbInfos.Controls.Add(this.label8);
            this.gbInfos.Controls.Add(this.label6);
            this.gbInfos.Controls.Add(this.cmbxfydfh);
            this.gbInfos.Controls.Add(this.label4);
            this.gbInfos.Controls.Add(this.tbsubprjname);
            this.gbInfos.Controls.Add(this.btnSelectSubPrj);
            this.gbInfos.Controls.Add(this.label3);
            this.gbInfos.Controls.Add(this.label2);
            this.gbInfos.Controls.Add(this.label1);
            this.gbInfos.Controls.Add(this.groupBox3);
            this.gbInfos.Controls.Add(this.groupBox2);
            this.gbInfos.Location = new System.Drawing.Point(0, 0);
            this.gbInfos.Name = "gbInfos";
            this.gbInfos.Size = new System.Drawing.Size(753, 1502);
            this.gbInfos.TabIndex = 59;
            this.gbInfos.TabStop = false;
            // 
            // groupBox19
            // 
            this.groupBox19.Controls.Add(this.tbzxsyxz);
            this.groupBox19.Controls.Add(this.label37);
            this.groupBox19.Controls.Add(this.cmbzxbw);
            this.groupBox19.Controls.Add(this.label25);
            this.groupBox19.Controls.Add(this.tbzxcs);
            this.groupBox19.Controls.Add(this.label26);
            this.groupBox19.Controls.Add(this.tbzxmj);
            this.groupBox19.Controls.Add(this.label27);
            this.groupBox19.Controls.Add(this.tbzxyyyt);
            this.groupBox19.Controls.Add(this.label28);
            this.groupBox19.Controls.Add(this.label29);
            this.groupBox19.Location = new System.Drawing.Point(40, 1280);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Size = new System.Drawing.Size(664, 201);
            this.groupBox19.TabIndex = 109;
            this.groupBox19.TabStop = false;
            // 
            // tbzxsyxz
            // 
            this.tbzxsyxz.Location = new System.Drawing.Point(116, 158);
            this.tbzxsyxz.Name = "tbzxsyxz";
            this.tbzxsyxz.Size = new System.Drawing.Size(191, 21);
            this.tbzxsyxz.TabIndex = 107;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(10, 162);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(65, 12);
            this.label37.TabIndex = 106;
            this.label37.Text = "使用性质：";
            // 
            // cmbzxbw
            // 
            this.cmbzxbw.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbzxbw.FormattingEnabled = true;
            this.cmbzxbw.Items.AddRange(new object[] {
            "",
            "顶棚",
            "墙面",
            "地面",
            "隔断",
            "固定家具",
            "装饰织物",
            "其他"});
            this.cmbzxbw.Location = new System.Drawing.Point(116, 48);
            this.cmbzxbw.Name = "cmbzxbw";
            this.cmbzxbw.Size = new System.Drawing.Size(113, 20);
            this.cmbzxbw.TabIndex = 105;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(10, 52);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(65, 12);
            this.label25.TabIndex = 104;
            this.label25.Text = "装修部位：";
            // 
            // tbzxcs
            // 
            this.tbzxcs.Location = new System.Drawing.Point(116, 103);
            this.tbzxcs.Name = "tbzxcs";
            this.tbzxcs.Size = new System.Drawing.Size(189, 21);
            this.tbzxcs.TabIndex = 24;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(10, 107);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(65, 12);
            this.label26.TabIndex = 23;
            this.label26.Text = "装修层数：";
            // 
            // tbzxmj
            // 
            this.tbzxmj.Location = new System.Drawing.Point(464, 48);
            this.tbzxmj.Name = "tbzxmj";
            this.tbzxmj.Size = new System.Drawing.Size(191, 21);
            this.tbzxmj.TabIndex = 22;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(360, 51);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(101, 12);
            this.label27.TabIndex = 21;
            this.label27.Text = "装修面积（㎡）：";
            // 
            // tbzxyyyt
            // 
            this.tbzxyyyt.Location = new System.Drawing.Point(464, 158);
            this.tbzxyyyt.Name = "tbzxyyyt";
            this.tbzxyyyt.Size = new System.Drawing.Size(191, 21);
            this.tbzxyyyt.TabIndex = 20;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(360, 162);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(65, 12);
            this.label28.TabIndex = 19;
            this.label28.Text = "原有用途：";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Font = new System.Drawing.Font("宋体", 18F);
            this.label29.Location = new System.Drawing.Point(305, 15);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(106, 24);
            this.label29.TabIndex = 18;
            this.label29.Text = "装修工程";
            // 
            // groupBox18
            // 
            this.groupBox18.Controls.Add(this.cmbcllb);
            this.groupBox18.Controls.Add(this.label24);
            this.groupBox18.Controls.Add(this.tbsyxz);
            this.groupBox18.Controls.Add(this.label23);
            this.groupBox18.Controls.Add(this.tbbwcs);
            this.groupBox18.Controls.Add(this.label20);
            this.groupBox18.Controls.Add(this.tbyyyt);
            this.groupBox18.Controls.Add(this.label21);
            this.groupBox18.Controls.Add(this.label22);
            this.groupBox18.Location = new System.Drawing.Point(40, 1116);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(664, 159);
            this.groupBox18.TabIndex = 108;
            this.groupBox18.TabStop = false;
            // 
            // cmbcllb
            // 
            this.cmbcllb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbcllb.FormattingEnabled = true;
            this.cmbcllb.Items.AddRange(new object[] {
            "",
            "A",
            "B₁",
            "B₂"});
            this.cmbcllb.Location = new System.Drawing.Point(116, 60);
            this.cmbcllb.Name = "cmbcllb";
            this.cmbcllb.Size = new System.Drawing.Size(113, 20);
            this.cmbcllb.TabIndex = 105;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(13, 64);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(65, 12);
            this.label24.TabIndex = 104;
            this.label24.Text = "材料类别：";
            // 
            // tbsyxz
            // 
            this.tbsyxz.Location = new System.Drawing.Point(116, 109);
            this.tbsyxz.Name = "tbsyxz";
            this.tbsyxz.Size = new System.Drawing.Size(191, 21);
            this.tbsyxz.TabIndex = 24;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(13, 113);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(65, 12);
            this.label23.TabIndex = 23;
            this.label23.Text = "使用性质：";
            // 
            // tbbwcs
            // 
            this.tbbwcs.Location = new System.Drawing.Point(464, 60);
            this.tbbwcs.Name = "tbbwcs";
            this.tbbwcs.Size = new System.Drawing.Size(191, 21);
            this.tbbwcs.TabIndex = 22;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(368, 64);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(65, 12);
            this.label20.TabIndex = 21;
            this.label20.Text = "保温层数：";
            // 
            // tbyyyt
            // 
            this.tbyyyt.Location = new System.Drawing.Point(464, 109);
            this.tbyyyt.Name = "tbyyyt";
            this.tbyyyt.Size = new System.Drawing.Size(191, 21);
            this.tbyyyt.TabIndex = 20;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(368, 113);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(65, 12);
            this.label21.TabIndex = 19;
            this.label21.Text = "原有用途：";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("宋体", 18F);
            this.label22.Location = new System.Drawing.Point(305, 15);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(106, 24);
            this.label22.TabIndex = 18;
            this.label22.Text = "建筑保温";
            // 
            // groupBox17
            // 
            this.groupBox17.Controls.Add(this.tbdcccwzmc);
            this.groupBox17.Controls.Add(this.label14);
            this.groupBox17.Controls.Add(this.tbcl);
            this.groupBox17.Controls.Add(this.label16);
            this.groupBox17.Controls.Add(this.label17);
            this.groupBox17.Location = new System.Drawing.Point(40, 1018);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Size = new System.Drawing.Size(664, 92);
            this.groupBox17.TabIndex = 107;
            this.groupBox17.TabStop = false;
            // 
            // tbdcccwzmc
            // 
            this.tbdcccwzmc.Location = new System.Drawing.Point(464, 52);
            this.tbdcccwzmc.Name = "tbdcccwzmc";
            this.tbdcccwzmc.Size = new System.Drawing.Size(191, 21);
            this.tbdcccwzmc.TabIndex = 22;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(367, 56);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(89, 12);
            this.label14.TabIndex = 21;
            this.label14.Text = "储存物质名称：";
            // 
            // tbcl
            // 
            this.tbcl.Location = new System.Drawing.Point(114, 52);
            this.tbcl.Name = "tbcl";
            this.tbcl.Size = new System.Drawing.Size(118, 21);
            this.tbcl.TabIndex = 20;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(20, 56);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(41, 12);
            this.label16.TabIndex = 19;
            this.label16.Text = "储量：";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("宋体", 18F);
            this.label17.Location = new System.Drawing.Point(305, 15);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(58, 24);
            this.label17.TabIndex = 18;
            this.label17.Text = "堆场";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cmbssxs1);
            this.groupBox4.Controls.Add(this.label15);
            this.groupBox4.Controls.Add(this.tbsdzc);
            this.groupBox4.Controls.Add(this.label18);
            this.groupBox4.Controls.Add(this.label19);
            this.groupBox4.Location = new System.Drawing.Point(40, 910);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(664, 102);
            this.groupBox4.TabIndex = 106;
            this.groupBox4.TabStop = false;
            // 
            // cmbssxs1
            // 
            this.cmbssxs1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbssxs1.FormattingEnabled = true;
            this.cmbssxs1.Items.AddRange(new object[] {
            "",
            "单孔",
            "双孔",
            "其他"});
            this.cmbssxs1.Location = new System.Drawing.Point(114, 60);
            this.cmbssxs1.Name = "cmbssxs1";
            this.cmbssxs1.Size = new System.Drawing.Size(115, 20);
            this.cmbssxs1.TabIndex = 103;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(20, 64);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(65, 12);
            this.label15.TabIndex = 102;
            this.label15.Text = "设置形式：";
            // 
            // tbsdzc
            // 
            this.tbsdzc.Location = new System.Drawing.Point(464, 60);
            this.tbsdzc.Name = "tbsdzc";
            this.tbsdzc.Size = new System.Drawing.Size(191, 21);
            this.tbsdzc.TabIndex = 20;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(366, 64);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(95, 12);
            this.label18.TabIndex = 19;
            this.label18.Text = "隧道总长（m）：";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("宋体", 18F);
            this.label19.Location = new System.Drawing.Point(305, 15);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(58, 24);
            this.label19.TabIndex = 18;
            this.label19.Text = "隧道";
            // 
            // cmbxfyjdy
            // 
            this.cmbxfyjdy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxfyjdy.FormattingEnabled = true;
            this.cmbxfyjdy.Items.AddRange(new object[] {
            "",
            "独立于正常电源的发电机组",
            "供电网络中独立于正常电源的专用的馈电线路",
            "蓄电池",
            "干电池"});
            this.cmbxfyjdy.Location = new System.Drawing.Point(552, 152);
            this.cmbxfyjdy.Name = "cmbxfyjdy";
            this.cmbxfyjdy.Size = new System.Drawing.Size(150, 20);
            this.cmbxfyjdy.TabIndex = 83;
            // 
            // cmbxfbydy
            // 
            this.cmbxfbydy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxfbydy.FormattingEnabled = true;
            this.cmbxfbydy.Items.AddRange(new object[] {
            "",
            "自备发电设备",
            "城市电网",
            "蓄电池",
            "干电池"});
            this.cmbxfbydy.Location = new System.Drawing.Point(133, 152);
            this.cmbxfbydy.Name = "cmbxfbydy";
            this.cmbxfbydy.Size = new System.Drawing.Size(150, 20);
            this.cmbxfbydy.TabIndex = 82;
            // 
            // cmbxfsy
            // 
            this.cmbxfsy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxfsy.FormattingEnabled = true;
            this.cmbxfsy.Items.AddRange(new object[] {
            "",
            "市政",
            "天池",
            "天然水源"});
            this.cmbxfsy.Location = new System.Drawing.Point(133, 109);
            this.cmbxfsy.Name = "cmbxfsy";
            this.cmbxfsy.Size = new System.Drawing.Size(150, 20);
            this.cmbxfsy.TabIndex = 81;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(454, 154);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 12);
            this.label8.TabIndex = 79;
            this.label8.Text = "消防应急电源";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(38, 156);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 12);
            this.label6.TabIndex = 78;
            this.label6.Text = "消防备用电源";
            // 
            // cmbxfydfh
            // 
            this.cmbxfydfh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxfydfh.FormattingEnabled = true;
            this.cmbxfydfh.Items.AddRange(new object[] {
            "",
            "一级",
            "二级",
            "三级"});
            this.cmbxfydfh.Location = new System.Drawing.Point(552, 109);
            this.cmbxfydfh.Name = "cmbxfydfh";
            this.cmbxfydfh.Size = new System.Drawing.Size(150, 20);
            this.cmbxfydfh.TabIndex = 77;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(454, 112);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 12);
            this.label4.TabIndex = 76;
            this.label4.Text = "消防用电负荷";
            // 
            // tbsubprjname
            // 
            this.tbsubprjname.Location = new System.Drawing.Point(133, 66);
            this.tbsubprjname.Name = "tbsubprjname";
            this.tbsubprjname.ReadOnly = true;
            this.tbsubprjname.Size = new System.Drawing.Size(458, 21);
            this.tbsubprjname.TabIndex = 64;
            // 
            // btnSelectSubPrj
            // 
            this.btnSelectSubPrj.Location = new System.Drawing.Point(597, 65);
            this.btnSelectSubPrj.Name = "btnSelectSubPrj";
            this.btnSelectSubPrj.Size = new System.Drawing.Size(105, 23);
            this.btnSelectSubPrj.TabIndex = 63;
            this.btnSelectSubPrj.Text = "选择";
            this.btnSelectSubPrj.UseVisualStyleBackColor = true;
            this.btnSelectSubPrj.Click += new System.EventHandler(this.btnSelectSubPrj_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(38, 113);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 61;
            this.label3.Text = "消防水源";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(38, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 60;
            this.label2.Text = "单体名称";
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 27F);
            this.label1.Location = new System.Drawing.Point(201, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(339, 36);
            this.label1.TabIndex = 59;
            this.label1.Text = "消防设计基本情况表";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cmbccxs);
            this.groupBox3.Controls.Add(this.label36);
            this.groupBox3.Controls.Add(this.cmbssxs);
            this.groupBox3.Controls.Add(this.label35);
            this.groupBox3.Controls.Add(this.label34);
            this.groupBox3.Controls.Add(this.tbccwzmc);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.tbzrl);
            this.groupBox3.Controls.Add(this.tbszwz);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Location = new System.Drawing.Point(40, 695);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(664, 211);
            this.groupBox3.TabIndex = 56;
            this.groupBox3.TabStop = false;
            // 
            // cmbccxs
            // 
            this.cmbccxs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbccxs.FormattingEnabled = true;
            this.cmbccxs.Items.AddRange(new object[] {
            "",
            "地",
            "半地下",
            "地下"});
            this.cmbccxs.Location = new System.Drawing.Point(116, 157);
            this.cmbccxs.Name = "cmbccxs";
            this.cmbccxs.Size = new System.Drawing.Size(118, 20);
            this.cmbccxs.TabIndex = 105;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(16, 161);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(65, 12);
            this.label36.TabIndex = 104;
            this.label36.Text = "储存形式：";
            // 
            // cmbssxs
            // 
            this.cmbssxs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbssxs.FormattingEnabled = true;
            this.cmbssxs.Items.AddRange(new object[] {
            "",
            "浮顶罐（外）",
            "浮顶罐（内）",
            "固定顶罐",
            "卧式罐",
            "球形罐（液体）",
            "球形罐（气体）",
            "可燃气体储罐（干式）",
            "可燃气体储罐（湿式）",
            "其他"});
            this.cmbssxs.Location = new System.Drawing.Point(116, 105);
            this.cmbssxs.Name = "cmbssxs";
            this.cmbssxs.Size = new System.Drawing.Size(118, 20);
            this.cmbssxs.TabIndex = 103;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(16, 109);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(65, 12);
            this.label35.TabIndex = 102;
            this.label35.Text = "设置型式：";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(368, 161);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(89, 12);
            this.label34.TabIndex = 24;
            this.label34.Text = "储存物质名称：";
            // 
            // tbccwzmc
            // 
            this.tbccwzmc.Location = new System.Drawing.Point(468, 157);
            this.tbccwzmc.Name = "tbccwzmc";
            this.tbccwzmc.Size = new System.Drawing.Size(189, 21);
            this.tbccwzmc.TabIndex = 23;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(368, 57);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(89, 12);
            this.label13.TabIndex = 22;
            this.label13.Text = "总容量（m³）：";
            // 
            // tbzrl
            // 
            this.tbzrl.Location = new System.Drawing.Point(468, 53);
            this.tbzrl.Name = "tbzrl";
            this.tbzrl.Size = new System.Drawing.Size(189, 21);
            this.tbzrl.TabIndex = 21;
            // 
            // tbszwz
            // 
            this.tbszwz.Location = new System.Drawing.Point(116, 53);
            this.tbszwz.Name = "tbszwz";
            this.tbszwz.Size = new System.Drawing.Size(189, 21);
            this.tbszwz.TabIndex = 20;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(16, 57);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65, 12);
            this.label12.TabIndex = 19;
            this.label12.Text = "设置位置：";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("宋体", 18F);
            this.label11.Location = new System.Drawing.Point(305, 15);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(58, 24);
            this.label11.TabIndex = 18;
            this.label11.Text = "储罐";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.gbyjgb);
            this.groupBox2.Controls.Add(this.label32);
            this.groupBox2.Controls.Add(this.gbyjzm);
            this.groupBox2.Controls.Add(this.label31);
            this.groupBox2.Controls.Add(this.gbsszsbz);
            this.groupBox2.Controls.Add(this.label30);
            this.groupBox2.Controls.Add(this.gbfpyxt);
            this.groupBox2.Controls.Add(this.label47);
            this.groupBox2.Controls.Add(this.gbmhqpz);
            this.groupBox2.Controls.Add(this.label46);
            this.groupBox2.Controls.Add(this.gbgfmhxt);
            this.groupBox2.Controls.Add(this.label45);
            this.groupBox2.Controls.Add(this.gbspwxt);
            this.groupBox2.Controls.Add(this.label44);
            this.groupBox2.Controls.Add(this.gbpmmhxt);
            this.groupBox2.Controls.Add(this.label43);
            this.groupBox2.Controls.Add(this.gbqtmhxt);
            this.groupBox2.Controls.Add(this.label42);
            this.groupBox2.Controls.Add(this.gbzdpsmhxt);
            this.groupBox2.Controls.Add(this.label41);
            this.groupBox2.Controls.Add(this.gbhzzdbjxt);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.gbxfsxt);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.cmbfhfgss);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Location = new System.Drawing.Point(40, 178);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(664, 511);
            this.groupBox2.TabIndex = 53;
            this.groupBox2.TabStop = false;
            // 
            // gbyjgb
            // 
            this.gbyjgb.Controls.Add(this.radioButton23);
            this.gbyjgb.Controls.Add(this.radioButton24);
            this.gbyjgb.Location = new System.Drawing.Point(135, 455);
            this.gbyjgb.Name = "gbyjgb";
            this.gbyjgb.Size = new System.Drawing.Size(108, 36);
            this.gbyjgb.TabIndex = 101;
            this.gbyjgb.TabStop = false;
            // 
            // radioButton23
            // 
            this.radioButton23.AutoSize = true;
            this.radioButton23.Location = new System.Drawing.Point(59, 15);
            this.radioButton23.Name = "radioButton23";
            this.radioButton23.Size = new System.Drawing.Size(35, 16);
            this.radioButton23.TabIndex = 54;
            this.radioButton23.TabStop = true;
            this.radioButton23.Text = "有";
            this.radioButton23.UseVisualStyleBackColor = true;
            // 
            // radioButton24
            // 
            this.radioButton24.AutoSize = true;
            this.radioButton24.Location = new System.Drawing.Point(5, 15);
            this.radioButton24.Name = "radioButton24";
            this.radioButton24.Size = new System.Drawing.Size(35, 16);
            this.radioButton24.TabIndex = 53;
            this.radioButton24.TabStop = true;
            this.radioButton24.Text = "无";
            this.radioButton24.UseVisualStyleBackColor = true;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(20, 472);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(65, 12);
            this.label32.TabIndex = 100;
            this.label32.Text = "应急广播：";
            // 
            // gbyjzm
            // 
            this.gbyjzm.Controls.Add(this.radioButton21);
            this.gbyjzm.Controls.Add(this.radioButton22);
            this.gbyjzm.Location = new System.Drawing.Point(536, 409);
            this.gbyjzm.Name = "gbyjzm";
            this.gbyjzm.Size = new System.Drawing.Size(108, 36);
            this.gbyjzm.TabIndex = 101;
            this.gbyjzm.TabStop = false;
            // 
            // radioButton21
            // 
            this.radioButton21.AutoSize = true;
            this.radioButton21.Location = new System.Drawing.Point(66, 15);
            this.radioButton21.Name = "radioButton21";
            this.radioButton21.Size = new System.Drawing.Size(35, 16);
            this.radioButton21.TabIndex = 54;
            this.radioButton21.TabStop = true;
            this.radioButton21.Text = "有";
            this.radioButton21.UseVisualStyleBackColor = true;
            // 
            // radioButton22
            // 
            this.radioButton22.AutoSize = true;
            this.radioButton22.Location = new System.Drawing.Point(5, 15);
            this.radioButton22.Name = "radioButton22";
            this.radioButton22.Size = new System.Drawing.Size(35, 16);
            this.radioButton22.TabIndex = 53;
            this.radioButton22.TabStop = true;
            this.radioButton22.Text = "无";
            this.radioButton22.UseVisualStyleBackColor = true;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(444, 426);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(65, 12);
            this.label31.TabIndex = 100;
            this.label31.Text = "应急照明：";
            // 
            // gbsszsbz
            // 
            this.gbsszsbz.Controls.Add(this.radioButton19);
            this.gbsszsbz.Controls.Add(this.radioButton20);
            this.gbsszsbz.Location = new System.Drawing.Point(135, 409);
            this.gbsszsbz.Name = "gbsszsbz";
            this.gbsszsbz.Size = new System.Drawing.Size(108, 36);
            this.gbsszsbz.TabIndex = 101;
            this.gbsszsbz.TabStop = false;
            // 
            // radioButton19
            // 
            this.radioButton19.AutoSize = true;
            this.radioButton19.Location = new System.Drawing.Point(59, 15);
            this.radioButton19.Name = "radioButton19";
            this.radioButton19.Size = new System.Drawing.Size(35, 16);
            this.radioButton19.TabIndex = 54;
            this.radioButton19.TabStop = true;
            this.radioButton19.Text = "有";
            this.radioButton19.UseVisualStyleBackColor = true;
            // 
            // radioButton20
            // 
            this.radioButton20.AutoSize = true;
            this.radioButton20.Location = new System.Drawing.Point(5, 15);
            this.radioButton20.Name = "radioButton20";
            this.radioButton20.Size = new System.Drawing.Size(35, 16);
            this.radioButton20.TabIndex = 53;
            this.radioButton20.TabStop = true;
            this.radioButton20.Text = "无";
            this.radioButton20.UseVisualStyleBackColor = true;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(20, 426);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(89, 12);
            this.label30.TabIndex = 100;
            this.label30.Text = "疏散指示标志：";
            // 
            // gbfpyxt
            // 
            this.gbfpyxt.Controls.Add(this.radioButton17);
            this.gbfpyxt.Controls.Add(this.radioButton18);
            this.gbfpyxt.Location = new System.Drawing.Point(536, 363);
            this.gbfpyxt.Name = "gbfpyxt";
            this.gbfpyxt.Size = new System.Drawing.Size(108, 36);
            this.gbfpyxt.TabIndex = 99;
            this.gbfpyxt.TabStop = false;
            // 
            // radioButton17
            // 
            this.radioButton17.AutoSize = true;
            this.radioButton17.Location = new System.Drawing.Point(66, 15);
            this.radioButton17.Name = "radioButton17";
            this.radioButton17.Size = new System.Drawing.Size(35, 16);
            this.radioButton17.TabIndex = 54;
            this.radioButton17.TabStop = true;
            this.radioButton17.Text = "有";
            this.radioButton17.UseVisualStyleBackColor = true;
            // 
            // radioButton18
            // 
            this.radioButton18.AutoSize = true;
            this.radioButton18.Location = new System.Drawing.Point(5, 15);
            this.radioButton18.Name = "radioButton18";
            this.radioButton18.Size = new System.Drawing.Size(35, 16);
            this.radioButton18.TabIndex = 53;
            this.radioButton18.TabStop = true;
            this.radioButton18.Text = "无";
            this.radioButton18.UseVisualStyleBackColor = true;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(444, 380);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(77, 12);
            this.label47.TabIndex = 98;
            this.label47.Text = "防排烟系统：";
            // 
            // gbmhqpz
            // 
            this.gbmhqpz.Controls.Add(this.radioButton15);
            this.gbmhqpz.Controls.Add(this.radioButton16);
            this.gbmhqpz.Location = new System.Drawing.Point(135, 363);
            this.gbmhqpz.Name = "gbmhqpz";
            this.gbmhqpz.Size = new System.Drawing.Size(108, 36);
            this.gbmhqpz.TabIndex = 99;
            this.gbmhqpz.TabStop = false;
            // 
            // radioButton15
            // 
            this.radioButton15.AutoSize = true;
            this.radioButton15.Location = new System.Drawing.Point(59, 15);
            this.radioButton15.Name = "radioButton15";
            this.radioButton15.Size = new System.Drawing.Size(35, 16);
            this.radioButton15.TabIndex = 54;
            this.radioButton15.TabStop = true;
            this.radioButton15.Text = "有";
            this.radioButton15.UseVisualStyleBackColor = true;
            // 
            // radioButton16
            // 
            this.radioButton16.AutoSize = true;
            this.radioButton16.Location = new System.Drawing.Point(5, 15);
            this.radioButton16.Name = "radioButton16";
            this.radioButton16.Size = new System.Drawing.Size(35, 16);
            this.radioButton16.TabIndex = 53;
            this.radioButton16.TabStop = true;
            this.radioButton16.Text = "无";
            this.radioButton16.UseVisualStyleBackColor = true;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(20, 380);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(77, 12);
            this.label46.TabIndex = 98;
            this.label46.Text = "灭火器配置：";
            // 
            // gbgfmhxt
            // 
            this.gbgfmhxt.Controls.Add(this.radioButton31);
            this.gbgfmhxt.Controls.Add(this.radioButton13);
            this.gbgfmhxt.Controls.Add(this.radioButton14);
            this.gbgfmhxt.Location = new System.Drawing.Point(135, 317);
            this.gbgfmhxt.Name = "gbgfmhxt";
            this.gbgfmhxt.Size = new System.Drawing.Size(228, 36);
            this.gbgfmhxt.TabIndex = 99;
            this.gbgfmhxt.TabStop = false;
            // 
            // radioButton31
            // 
            this.radioButton31.AutoSize = true;
            this.radioButton31.Location = new System.Drawing.Point(163, 15);
            this.radioButton31.Name = "radioButton31";
            this.radioButton31.Size = new System.Drawing.Size(59, 16);
            this.radioButton31.TabIndex = 55;
            this.radioButton31.TabStop = true;
            this.radioButton31.Text = "无管网";
            this.radioButton31.UseVisualStyleBackColor = true;
            // 
            // radioButton13
            // 
            this.radioButton13.AutoSize = true;
            this.radioButton13.Location = new System.Drawing.Point(78, 15);
            this.radioButton13.Name = "radioButton13";
            this.radioButton13.Size = new System.Drawing.Size(47, 16);
            this.radioButton13.TabIndex = 54;
            this.radioButton13.TabStop = true;
            this.radioButton13.Text = "管网";
            this.radioButton13.UseVisualStyleBackColor = true;
            // 
            // radioButton14
            // 
            this.radioButton14.AutoSize = true;
            this.radioButton14.Location = new System.Drawing.Point(5, 15);
            this.radioButton14.Name = "radioButton14";
            this.radioButton14.Size = new System.Drawing.Size(35, 16);
            this.radioButton14.TabIndex = 53;
            this.radioButton14.TabStop = true;
            this.radioButton14.Text = "无";
            this.radioButton14.UseVisualStyleBackColor = true;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(20, 334);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(89, 12);
            this.label45.TabIndex = 98;
            this.label45.Text = "干粉灭火系统：";
            // 
            // gbspwxt
            // 
            this.gbspwxt.Controls.Add(this.radioButton11);
            this.gbspwxt.Controls.Add(this.radioButton12);
            this.gbspwxt.Location = new System.Drawing.Point(135, 271);
            this.gbspwxt.Name = "gbspwxt";
            this.gbspwxt.Size = new System.Drawing.Size(108, 36);
            this.gbspwxt.TabIndex = 97;
            this.gbspwxt.TabStop = false;
            // 
            // radioButton11
            // 
            this.radioButton11.AutoSize = true;
            this.radioButton11.Location = new System.Drawing.Point(59, 15);
            this.radioButton11.Name = "radioButton11";
            this.radioButton11.Size = new System.Drawing.Size(35, 16);
            this.radioButton11.TabIndex = 54;
            this.radioButton11.TabStop = true;
            this.radioButton11.Text = "有";
            this.radioButton11.UseVisualStyleBackColor = true;
            // 
            // radioButton12
            // 
            this.radioButton12.AutoSize = true;
            this.radioButton12.Location = new System.Drawing.Point(5, 15);
            this.radioButton12.Name = "radioButton12";
            this.radioButton12.Size = new System.Drawing.Size(35, 16);
            this.radioButton12.TabIndex = 53;
            this.radioButton12.TabStop = true;
            this.radioButton12.Text = "无";
            this.radioButton12.UseVisualStyleBackColor = true;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(20, 287);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(77, 12);
            this.label44.TabIndex = 96;
            this.label44.Text = "水喷雾系统：";
            // 
            // gbpmmhxt
            // 
            this.gbpmmhxt.Controls.Add(this.radioButton30);
            this.gbpmmhxt.Controls.Add(this.radioButton29);
            this.gbpmmhxt.Controls.Add(this.radioButton9);
            this.gbpmmhxt.Controls.Add(this.radioButton10);
            this.gbpmmhxt.Location = new System.Drawing.Point(135, 225);
            this.gbpmmhxt.Name = "gbpmmhxt";
            this.gbpmmhxt.Size = new System.Drawing.Size(514, 36);
            this.gbpmmhxt.TabIndex = 95;
            this.gbpmmhxt.TabStop = false;
            // 
            // radioButton30
            // 
            this.radioButton30.AutoSize = true;
            this.radioButton30.Location = new System.Drawing.Point(455, 15);
            this.radioButton30.Name = "radioButton30";
            this.radioButton30.Size = new System.Drawing.Size(47, 16);
            this.radioButton30.TabIndex = 56;
            this.radioButton30.TabStop = true;
            this.radioButton30.Text = "高倍";
            this.radioButton30.UseVisualStyleBackColor = true;
            // 
            // radioButton29
            // 
            this.radioButton29.AutoSize = true;
            this.radioButton29.Location = new System.Drawing.Point(301, 15);
            this.radioButton29.Name = "radioButton29";
            this.radioButton29.Size = new System.Drawing.Size(47, 16);
            this.radioButton29.TabIndex = 55;
            this.radioButton29.TabStop = true;
            this.radioButton29.Text = "中倍";
            this.radioButton29.UseVisualStyleBackColor = true;
            // 
            // radioButton9
            // 
            this.radioButton9.AutoSize = true;
            this.radioButton9.Location = new System.Drawing.Point(147, 15);
            this.radioButton9.Name = "radioButton9";
            this.radioButton9.Size = new System.Drawing.Size(47, 16);
            this.radioButton9.TabIndex = 54;
            this.radioButton9.TabStop = true;
            this.radioButton9.Text = "低倍";
            this.radioButton9.UseVisualStyleBackColor = true;
            // 
            // radioButton10
            // 
            this.radioButton10.AutoSize = true;
            this.radioButton10.Location = new System.Drawing.Point(5, 15);
            this.radioButton10.Name = "radioButton10";
            this.radioButton10.Size = new System.Drawing.Size(35, 16);
            this.radioButton10.TabIndex = 53;
            this.radioButton10.TabStop = true;
            this.radioButton10.Text = "无";
            this.radioButton10.UseVisualStyleBackColor = true;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(20, 242);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(89, 12);
            this.label43.TabIndex = 94;
            this.label43.Text = "泡沫灭火系统：";
            // 
            // gbqtmhxt
            // 
            this.gbqtmhxt.Controls.Add(this.radioButton28);
            this.gbqtmhxt.Controls.Add(this.radioButton27);
            this.gbqtmhxt.Controls.Add(this.radioButton26);
            this.gbqtmhxt.Controls.Add(this.radioButton7);
            this.gbqtmhxt.Controls.Add(this.radioButton8);
            this.gbqtmhxt.Location = new System.Drawing.Point(135, 179);
            this.gbqtmhxt.Name = "gbqtmhxt";
            this.gbqtmhxt.Size = new System.Drawing.Size(514, 36);
            this.gbqtmhxt.TabIndex = 92;
            this.gbqtmhxt.TabStop = false;
            // 
            // radioButton28
            // 
            this.radioButton28.AutoSize = true;
            this.radioButton28.Location = new System.Drawing.Point(455, 15);
            this.radioButton28.Name = "radioButton28";
            this.radioButton28.Size = new System.Drawing.Size(47, 16);
            this.radioButton28.TabIndex = 57;
            this.radioButton28.TabStop = true;
            this.radioButton28.Text = "其他";
            this.radioButton28.UseVisualStyleBackColor = true;
            // 
            // radioButton27
            // 
            this.radioButton27.AutoSize = true;
            this.radioButton27.Location = new System.Drawing.Point(329, 15);
            this.radioButton27.Name = "radioButton27";
            this.radioButton27.Size = new System.Drawing.Size(71, 16);
            this.radioButton27.TabIndex = 56;
            this.radioButton27.TabStop = true;
            this.radioButton27.Text = "清洁气体";
            this.radioButton27.UseVisualStyleBackColor = true;
            // 
            // radioButton26
            // 
            this.radioButton26.AutoSize = true;
            this.radioButton26.Location = new System.Drawing.Point(212, 15);
            this.radioButton26.Name = "radioButton26";
            this.radioButton26.Size = new System.Drawing.Size(62, 16);
            this.radioButton26.TabIndex = 55;
            this.radioButton26.TabStop = true;
            this.radioButton26.Text = "高压CO₂";
            this.radioButton26.UseVisualStyleBackColor = true;
            // 
            // radioButton7
            // 
            this.radioButton7.AutoSize = true;
            this.radioButton7.Location = new System.Drawing.Point(95, 15);
            this.radioButton7.Name = "radioButton7";
            this.radioButton7.Size = new System.Drawing.Size(62, 16);
            this.radioButton7.TabIndex = 54;
            this.radioButton7.TabStop = true;
            this.radioButton7.Text = "低压CO₂";
            this.radioButton7.UseVisualStyleBackColor = true;
            // 
            // radioButton8
            // 
            this.radioButton8.AutoSize = true;
            this.radioButton8.Location = new System.Drawing.Point(5, 15);
            this.radioButton8.Name = "radioButton8";
            this.radioButton8.Size = new System.Drawing.Size(35, 16);
            this.radioButton8.TabIndex = 53;
            this.radioButton8.TabStop = true;
            this.radioButton8.Text = "无";
            this.radioButton8.UseVisualStyleBackColor = true;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(20, 196);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(89, 12);
            this.label42.TabIndex = 91;
            this.label42.Text = "气体灭火系统：";
            // 
            // gbzdpsmhxt
            // 
            this.gbzdpsmhxt.Controls.Add(this.radioButton25);
            this.gbzdpsmhxt.Controls.Add(this.radioButton5);
            this.gbzdpsmhxt.Controls.Add(this.radioButton6);
            this.gbzdpsmhxt.Location = new System.Drawing.Point(133, 133);
            this.gbzdpsmhxt.Name = "gbzdpsmhxt";
            this.gbzdpsmhxt.Size = new System.Drawing.Size(230, 36);
            this.gbzdpsmhxt.TabIndex = 89;
            this.gbzdpsmhxt.TabStop = false;
            // 
            // radioButton25
            // 
            this.radioButton25.AutoSize = true;
            this.radioButton25.Location = new System.Drawing.Point(173, 15);
            this.radioButton25.Name = "radioButton25";
            this.radioButton25.Size = new System.Drawing.Size(47, 16);
            this.radioButton25.TabIndex = 55;
            this.radioButton25.TabStop = true;
            this.radioButton25.Text = "湿式";
            this.radioButton25.UseVisualStyleBackColor = true;
            // 
            // radioButton5
            // 
            this.radioButton5.AutoSize = true;
            this.radioButton5.Location = new System.Drawing.Point(83, 15);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new System.Drawing.Size(47, 16);
            this.radioButton5.TabIndex = 54;
            this.radioButton5.TabStop = true;
            this.radioButton5.Text = "干式";
            this.radioButton5.UseVisualStyleBackColor = true;
            // 
            // radioButton6
            // 
            this.radioButton6.AutoSize = true;
            this.radioButton6.Location = new System.Drawing.Point(5, 15);
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.Size = new System.Drawing.Size(35, 16);
            this.radioButton6.TabIndex = 53;
            this.radioButton6.TabStop = true;
            this.radioButton6.Text = "无";
            this.radioButton6.UseVisualStyleBackColor = true;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(20, 150);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(113, 12);
            this.label41.TabIndex = 89;
            this.label41.Text = "自动喷水灭火系统：";
            // 
            // gbhzzdbjxt
            // 
            this.gbhzzdbjxt.Controls.Add(this.radioButton3);
            this.gbhzzdbjxt.Controls.Add(this.radioButton4);
            this.gbhzzdbjxt.Location = new System.Drawing.Point(135, 87);
            this.gbhzzdbjxt.Name = "gbhzzdbjxt";
            this.gbhzzdbjxt.Size = new System.Drawing.Size(108, 36);
            this.gbhzzdbjxt.TabIndex = 88;
            this.gbhzzdbjxt.TabStop = false;
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(62, 15);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(35, 16);
            this.radioButton3.TabIndex = 54;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "有";
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Location = new System.Drawing.Point(5, 15);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(35, 16);
            this.radioButton4.TabIndex = 53;
            this.radioButton4.TabStop = true;
            this.radioButton4.Text = "无";
            this.radioButton4.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(20, 104);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(113, 12);
            this.label10.TabIndex = 88;
            this.label10.Text = "火灾自动报警系统：";
            // 
            // gbxfsxt
            // 
            this.gbxfsxt.Controls.Add(this.radioButton1);
            this.gbxfsxt.Controls.Add(this.radioButton2);
            this.gbxfsxt.Location = new System.Drawing.Point(539, 57);
            this.gbxfsxt.Name = "gbxfsxt";
            this.gbxfsxt.Size = new System.Drawing.Size(108, 36);
            this.gbxfsxt.TabIndex = 87;
            this.gbxfsxt.TabStop = false;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(58, 15);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(47, 16);
            this.radioButton1.TabIndex = 54;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "室外";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(5, 15);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(47, 16);
            this.radioButton2.TabIndex = 53;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "室内";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(444, 74);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 12);
            this.label7.TabIndex = 86;
            this.label7.Text = "消火栓系统：";
            // 
            // cmbfhfgss
            // 
            this.cmbfhfgss.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbfhfgss.FormattingEnabled = true;
            this.cmbfhfgss.Items.AddRange(new object[] {
            "",
            "防火门",
            "防护卷帘",
            "防护玻璃",
            "水幕",
            "其他"});
            this.cmbfhfgss.Location = new System.Drawing.Point(135, 57);
            this.cmbfhfgss.Name = "cmbfhfgss";
            this.cmbfhfgss.Size = new System.Drawing.Size(106, 20);
            this.cmbfhfgss.TabIndex = 85;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(20, 61);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(89, 12);
            this.label5.TabIndex = 84;
            this.label5.Text = "防火分隔设施：";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("宋体", 18F);
            this.label9.Location = new System.Drawing.Point(268, 17);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(106, 24);
            this.label9.TabIndex = 17;
            this.label9.Text = "消防设施";
            // 
            // gbOperation
            // 
            this.gbOperation.Controls.Add(this.btncancel);
            this.gbOperation.Controls.Add(this.btnSaveAndEditNext);
            this.gbOperation.Controls.Add(this.btnok);
            this.gbOperation.Location = new System.Drawing.Point(0, 1508);
            this.gbOperation.Name = "gbOperation";
            this.gbOperation.Size = new System.Drawing.Size(753, 47);
            this.gbOperation.TabIndex = 58;
            this.gbOperation.TabStop = false;
            // 
            // btncancel
            // 
            this.btncancel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btncancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btncancel.Location = new System.Drawing.Point(663, 9);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(89, 34);
            this.btncancel.TabIndex = 56;
            this.btncancel.Text = "取消";
            this.btncancel.UseVisualStyleBackColor = true;
            // 
            // btnSaveAndEditNext
            // 
            this.btnSaveAndEditNext.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnSaveAndEditNext.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.btnSaveAndEditNext.Location = new System.Drawing.Point(310, 9);
            this.btnSaveAndEditNext.Name = "btnSaveAndEditNext";
            this.btnSaveAndEditNext.Size = new System.Drawing.Size(117, 34);
            this.btnSaveAndEditNext.TabIndex = 57;
            this.btnSaveAndEditNext.Text = "保存并填写下一项";
            this.btnSaveAndEditNext.UseVisualStyleBackColor = true;
            // 
            // btnok
            // 
            this.btnok.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnok.Location = new System.Drawing.Point(1, 9);
            this.btnok.Name = "btnok";
            this.btnok.Size = new System.Drawing.Size(89, 34);
            this.btnok.TabIndex = 55;
            this.btnok.Text = "保存并关闭";
            this.btnok.UseVisualStyleBackColor = true;
            // 
            // XFInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1031, 590);
            this.Controls.Add(this.gbMain);
            this.Name = "XFInfoForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "消防设计基本情况表";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.HouseECInfoForm_Load);
            this.gbMain.ResumeLayout(false);
            this.gbInfos.ResumeLayout(false);
            this.gbInfos.PerformLayout();
            this.groupBox19.ResumeLayout(false);
            this.groupBox19.PerformLayout();
            this.groupBox18.ResumeLayout(false);
            this.groupBox18.PerformLayout();
            this.groupBox17.ResumeLayout(false);
            this.groupBox17.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.gbyjgb.ResumeLayout(false);
            this.gbyjgb.PerformLayout();
            this.gbyjzm.ResumeLayout(false);
            this.gbyjzm.PerformLayout();
            this.gbsszsbz.ResumeLayout(false);
            this.gbsszsbz.PerformLayout();
            this.gbfpyxt.ResumeLayout(false);
            this.gbfpyxt.PerformLayout();
            this.gbmhqpz.ResumeLayout(false);
            this.gbmhqpz.PerformLayout();
            this.gbgfmhxt.ResumeLayout(false);
            this.gbgfmhxt.PerformLayout();
            this.gbspwxt.ResumeLayout(false);
            this.gbspwxt.PerformLayout();
            this.gbpmmhxt.ResumeLayout(false);
            this.gbpmmhxt.PerformLayout();
            this.gbqtmhxt.ResumeLayout(false);
            this.gbqtmhxt.PerformLayout();
            this.gbzdpsmhxt.ResumeLayout(false);
            this.gbzdpsmhxt.PerformLayout();
            this.gbhzzdbjxt.ResumeLayout(false);
            this.gbhzzdbjxt.PerformLayout();
            this.gbxfsxt.ResumeLayout(false);
            this.gbxfsxt.PerformLayout();
            this.gbOperation.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Button btncancel;
        private System.Windows.Forms.Button btnok;
        private System.Windows.Forms.Button btnSaveAndEditNext;
        private System.Windows.Forms.GroupBox gbInfos;
        private System.Windows.Forms.TextBox tbsubprjname;
        private System.Windows.Forms.Button btnSelectSubPrj;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox tbzrl;
        private System.Windows.Forms.TextBox tbszwz;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox gbOperation;
        private System.Windows.Forms.ComboBox cmbxfydfh;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbxfyjdy;
        private System.Windows.Forms.ComboBox cmbxfbydy;
        private System.Windows.Forms.ComboBox cmbxfsy;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox gbpmmhxt;
        private System.Windows.Forms.RadioButton radioButton9;
        private System.Windows.Forms.RadioButton radioButton10;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.GroupBox gbqtmhxt;
        private System.Windows.Forms.RadioButton radioButton7;
        private System.Windows.Forms.RadioButton radioButton8;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.GroupBox gbzdpsmhxt;
        private System.Windows.Forms.RadioButton radioButton5;
        private System.Windows.Forms.RadioButton radioButton6;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.GroupBox gbhzzdbjxt;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox gbxfsxt;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmbfhfgss;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox19;
        private System.Windows.Forms.TextBox tbzxsyxz;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.ComboBox cmbzxbw;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox tbzxcs;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox tbzxmj;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox tbzxyyyt;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.GroupBox groupBox18;
        private System.Windows.Forms.ComboBox cmbcllb;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox tbsyxz;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox tbbwcs;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox tbyyyt;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.GroupBox groupBox17;
        private System.Windows.Forms.TextBox tbdcccwzmc;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox tbcl;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.ComboBox cmbssxs1;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox tbsdzc;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ComboBox cmbccxs;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.ComboBox cmbssxs;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox tbccwzmc;
        private System.Windows.Forms.GroupBox gbyjgb;
        private System.Windows.Forms.RadioButton radioButton23;
        private System.Windows.Forms.RadioButton radioButton24;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.GroupBox gbyjzm;
        private System.Windows.Forms.RadioButton radioButton21;
        private System.Windows.Forms.RadioButton radioButton22;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.GroupBox gbsszsbz;
        private System.Windows.Forms.RadioButton radioButton19;
        private System.Windows.Forms.RadioButton radioButton20;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.GroupBox gbfpyxt;
        private System.Windows.Forms.RadioButton radioButton17;
        private System.Windows.Forms.RadioButton radioButton18;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.GroupBox gbmhqpz;
        private System.Windows.Forms.RadioButton radioButton15;
        private System.Windows.Forms.RadioButton radioButton16;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.GroupBox gbgfmhxt;
        private System.Windows.Forms.RadioButton radioButton13;
        private System.Windows.Forms.RadioButton radioButton14;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.GroupBox gbspwxt;
        private System.Windows.Forms.RadioButton radioButton11;
        private System.Windows.Forms.RadioButton radioButton12;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.RadioButton radioButton31;
        private System.Windows.Forms.RadioButton radioButton30;
        private System.Windows.Forms.RadioButton radioButton29;
        private System.Windows.Forms.RadioButton radioButton28;
        private System.Windows.Forms.RadioButton radioButton27;
        private System.Windows.Forms.RadioButton radioButton26;
        private System.Windows.Forms.RadioButton radioButton25;
    }
}
