namespace EnergyConservation
{
    partial class FLInfoForm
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
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.gbInfos = new System.Windows.Forms.GroupBox();
            this.cmbjzfllb = new System.Windows.Forms.ComboBox();
            this.label33 = new System.Windows.Forms.Label();
            this.tbnyjljcs = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbnpjlbr = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbgcxz = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbdzxxxtldfhdj = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tbsubprjname = new System.Windows.Forms.TextBox();
            this.btnSelectSubPrj = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tbqtflcs = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.tbsylbsjszwz = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.tbsylbejszwz = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.tbsylbyjszwz = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.gbfjchkbdycs = new System.Windows.Forms.GroupBox();
            this.radioButton18 = new System.Windows.Forms.RadioButton();
            this.radioButton19 = new System.Windows.Forms.RadioButton();
            this.label20 = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.gbwdxxbffhcs = new System.Windows.Forms.GroupBox();
            this.radioButton9 = new System.Windows.Forms.RadioButton();
            this.radioButton10 = new System.Windows.Forms.RadioButton();
            this.label15 = new System.Windows.Forms.Label();
            this.gbjsmchmqjd = new System.Windows.Forms.GroupBox();
            this.radioButton26 = new System.Windows.Forms.RadioButton();
            this.radioButton27 = new System.Windows.Forms.RadioButton();
            this.label17 = new System.Windows.Forms.Label();
            this.gbspjsd = new System.Windows.Forms.GroupBox();
            this.radioButton30 = new System.Windows.Forms.RadioButton();
            this.radioButton32 = new System.Windows.Forms.RadioButton();
            this.label18 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.tbjbddwljdyl = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.gbzddwjdzz = new System.Windows.Forms.GroupBox();
            this.radioButton28 = new System.Windows.Forms.RadioButton();
            this.radioButton29 = new System.Windows.Forms.RadioButton();
            this.label16 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gbdzxt = new System.Windows.Forms.GroupBox();
            this.radioButton17 = new System.Windows.Forms.RadioButton();
            this.radioButton14 = new System.Windows.Forms.RadioButton();
            this.radioButton15 = new System.Windows.Forms.RadioButton();
            this.radioButton16 = new System.Windows.Forms.RadioButton();
            this.label19 = new System.Windows.Forms.Label();
            this.gbdtxt = new System.Windows.Forms.GroupBox();
            this.radioButton11 = new System.Windows.Forms.RadioButton();
            this.radioButton12 = new System.Windows.Forms.RadioButton();
            this.radioButton13 = new System.Windows.Forms.RadioButton();
            this.label13 = new System.Windows.Forms.Label();
            this.gbpdxt = new System.Windows.Forms.GroupBox();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.radioButton7 = new System.Windows.Forms.RadioButton();
            this.radioButton8 = new System.Windows.Forms.RadioButton();
            this.label12 = new System.Windows.Forms.Label();
            this.gblpzjjclj = new System.Windows.Forms.GroupBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbjdzz = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbyxx = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cmbjsq = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.gbOperation = new System.Windows.Forms.GroupBox();
            this.btncancel = new System.Windows.Forms.Button();
            this.btnSaveAndEditNext = new System.Windows.Forms.Button();
            this.btnok = new System.Windows.Forms.Button();
            this.gbMain.SuspendLayout();
            this.gbInfos.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.gbfjchkbdycs.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.gbwdxxbffhcs.SuspendLayout();
            this.gbjsmchmqjd.SuspendLayout();
            this.gbspjsd.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.gbzddwjdzz.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbdzxt.SuspendLayout();
            this.gbdtxt.SuspendLayout();
            this.gbpdxt.SuspendLayout();
            this.gblpzjjclj.SuspendLayout();
            this.gbOperation.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            this.gbMain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.gbMain.Controls.Add(this.gbInfos);
            this.gbMain.Controls.Add(this.gbOperation);
            this.gbMain.Location = new System.Drawing.Point(96, 12);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(753, 1172);
            this.gbMain.TabIndex = 0;
            this.gbMain.TabStop = false;
            // 
            // gbInfos
            // 
            this.gbInfos.Controls.Add(this.cmbjzfllb);
            this.gbInfos.Controls.Add(this.label33);
            this.gbInfos.Controls.Add(this.tbnyjljcs);
            this.gbInfos.Controls.Add(this.label6);
            this.gbInfos.Controls.Add(this.tbnpjlbr);
            this.gbInfos.Controls.Add(this.label4);
            this.gbInfos.Controls.Add(this.tbgcxz);
            this.gbInfos.Controls.Add(this.label3);
            this.gbInfos.Controls.Add(this.cmbdzxxxtldfhdj);
            this.gbInfos.Controls.Add(this.label8);
            this.gbInfos.Controls.Add(this.tbsubprjname);
            this.gbInfos.Controls.Add(this.btnSelectSubPrj);
            this.gbInfos.Controls.Add(this.label2);
            this.gbInfos.Controls.Add(this.label1);
            this.gbInfos.Controls.Add(this.groupBox2);
            this.gbInfos.Location = new System.Drawing.Point(0, 0);
            this.gbInfos.Name = "gbInfos";
            this.gbInfos.Size = new System.Drawing.Size(753, 1109);
            this.gbInfos.TabIndex = 59;
            this.gbInfos.TabStop = false;
            // 
            // cmbjzfllb
            // 
            this.cmbjzfllb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbjzfllb.FormattingEnabled = true;
            this.cmbjzfllb.Items.AddRange(new object[] {
            "",
            "一类",
            "二类",
            "三类",
            "其它"});
            this.cmbjzfllb.Location = new System.Drawing.Point(192, 171);
            this.cmbjzfllb.Name = "cmbjzfllb";
            this.cmbjzfllb.Size = new System.Drawing.Size(160, 20);
            this.cmbjzfllb.TabIndex = 103;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(38, 175);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(89, 12);
            this.label33.TabIndex = 102;
            this.label33.Text = "建筑防雷类别：";
            // 
            // tbnyjljcs
            // 
            this.tbnyjljcs.Location = new System.Drawing.Point(542, 136);
            this.tbnyjljcs.Name = "tbnyjljcs";
            this.tbnyjljcs.Size = new System.Drawing.Size(160, 21);
            this.tbnyjljcs.TabIndex = 115;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(382, 140);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(149, 12);
            this.label6.TabIndex = 114;
            this.label6.Text = "年预计雷击次数（次/a）：";
            // 
            // tbnpjlbr
            // 
            this.tbnpjlbr.Location = new System.Drawing.Point(192, 136);
            this.tbnpjlbr.Name = "tbnpjlbr";
            this.tbnpjlbr.Size = new System.Drawing.Size(160, 21);
            this.tbnpjlbr.TabIndex = 113;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(38, 140);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(131, 12);
            this.label4.TabIndex = 112;
            this.label4.Text = "年平均雷暴日（d/a）：";
            // 
            // tbgcxz
            // 
            this.tbgcxz.Location = new System.Drawing.Point(133, 101);
            this.tbgcxz.Name = "tbgcxz";
            this.tbgcxz.Size = new System.Drawing.Size(569, 21);
            this.tbgcxz.TabIndex = 111;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(38, 105);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 110;
            this.label3.Text = "工程性质：";
            // 
            // cmbdzxxxtldfhdj
            // 
            this.cmbdzxxxtldfhdj.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbdzxxxtldfhdj.FormattingEnabled = true;
            this.cmbdzxxxtldfhdj.Items.AddRange(new object[] {
            "",
            "A级",
            "B级",
            "C级",
            "D级"});
            this.cmbdzxxxtldfhdj.Location = new System.Drawing.Point(542, 171);
            this.cmbdzxxxtldfhdj.Name = "cmbdzxxxtldfhdj";
            this.cmbdzxxxtldfhdj.Size = new System.Drawing.Size(160, 20);
            this.cmbdzxxxtldfhdj.TabIndex = 83;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(370, 175);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(161, 12);
            this.label8.TabIndex = 79;
            this.label8.Text = "电子信息系统雷电防护等级：";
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
            this.label1.Text = "防雷设计基本情况表";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tbqtflcs);
            this.groupBox2.Controls.Add(this.label24);
            this.groupBox2.Controls.Add(this.groupBox14);
            this.groupBox2.Controls.Add(this.gbfjchkbdycs);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Controls.Add(this.groupBox7);
            this.groupBox2.Controls.Add(this.groupBox6);
            this.groupBox2.Controls.Add(this.groupBox1);
            this.groupBox2.Controls.Add(this.cmbjdzz);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.cmbyxx);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.cmbjsq);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Location = new System.Drawing.Point(40, 197);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(662, 891);
            this.groupBox2.TabIndex = 53;
            this.groupBox2.TabStop = false;
            // 
            // tbqtflcs
            // 
            this.tbqtflcs.Location = new System.Drawing.Point(116, 850);
            this.tbqtflcs.Name = "tbqtflcs";
            this.tbqtflcs.Size = new System.Drawing.Size(526, 21);
            this.tbqtflcs.TabIndex = 121;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(20, 854);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(89, 12);
            this.label24.TabIndex = 120;
            this.label24.Text = "其他防雷措施：";
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.tbsylbsjszwz);
            this.groupBox14.Controls.Add(this.label23);
            this.groupBox14.Controls.Add(this.tbsylbejszwz);
            this.groupBox14.Controls.Add(this.label22);
            this.groupBox14.Controls.Add(this.tbsylbyjszwz);
            this.groupBox14.Controls.Add(this.label21);
            this.groupBox14.Location = new System.Drawing.Point(22, 685);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(620, 149);
            this.groupBox14.TabIndex = 110;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "电涌保护器：";
            // 
            // tbsylbsjszwz
            // 
            this.tbsylbsjszwz.Location = new System.Drawing.Point(185, 112);
            this.tbsylbsjszwz.Name = "tbsylbsjszwz";
            this.tbsylbsjszwz.Size = new System.Drawing.Size(429, 21);
            this.tbsylbsjszwz.TabIndex = 119;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(18, 116);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(161, 12);
            this.label23.TabIndex = 118;
            this.label23.Text = "实验类别（Ⅲ级）设置位置：";
            // 
            // tbsylbejszwz
            // 
            this.tbsylbejszwz.Location = new System.Drawing.Point(185, 71);
            this.tbsylbejszwz.Name = "tbsylbejszwz";
            this.tbsylbejszwz.Size = new System.Drawing.Size(429, 21);
            this.tbsylbejszwz.TabIndex = 117;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(18, 75);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(161, 12);
            this.label22.TabIndex = 116;
            this.label22.Text = "实验类别（Ⅱ级）设置位置：";
            // 
            // tbsylbyjszwz
            // 
            this.tbsylbyjszwz.Location = new System.Drawing.Point(185, 30);
            this.tbsylbyjszwz.Name = "tbsylbyjszwz";
            this.tbsylbyjszwz.Size = new System.Drawing.Size(429, 21);
            this.tbsylbyjszwz.TabIndex = 115;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(18, 34);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(161, 12);
            this.label21.TabIndex = 114;
            this.label21.Text = "实验类别（Ⅰ级）设置位置：";
            // 
            // gbfjchkbdycs
            // 
            this.gbfjchkbdycs.Controls.Add(this.radioButton18);
            this.gbfjchkbdycs.Controls.Add(this.radioButton19);
            this.gbfjchkbdycs.Location = new System.Drawing.Point(161, 637);
            this.gbfjchkbdycs.Name = "gbfjchkbdycs";
            this.gbfjchkbdycs.Size = new System.Drawing.Size(108, 36);
            this.gbfjchkbdycs.TabIndex = 109;
            this.gbfjchkbdycs.TabStop = false;
            // 
            // radioButton18
            // 
            this.radioButton18.AutoSize = true;
            this.radioButton18.Location = new System.Drawing.Point(59, 15);
            this.radioButton18.Name = "radioButton18";
            this.radioButton18.Size = new System.Drawing.Size(35, 16);
            this.radioButton18.TabIndex = 54;
            this.radioButton18.TabStop = true;
            this.radioButton18.Text = "有";
            this.radioButton18.UseVisualStyleBackColor = true;
            // 
            // radioButton19
            // 
            this.radioButton19.AutoSize = true;
            this.radioButton19.Location = new System.Drawing.Point(5, 15);
            this.radioButton19.Name = "radioButton19";
            this.radioButton19.Size = new System.Drawing.Size(35, 16);
            this.radioButton19.TabIndex = 53;
            this.radioButton19.TabStop = true;
            this.radioButton19.Text = "无";
            this.radioButton19.UseVisualStyleBackColor = true;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(23, 653);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(137, 12);
            this.label20.TabIndex = 108;
            this.label20.Text = "防接触和跨步电压措施：";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.gbwdxxbffhcs);
            this.groupBox7.Controls.Add(this.label15);
            this.groupBox7.Controls.Add(this.gbjsmchmqjd);
            this.groupBox7.Controls.Add(this.label17);
            this.groupBox7.Controls.Add(this.gbspjsd);
            this.groupBox7.Controls.Add(this.label18);
            this.groupBox7.Location = new System.Drawing.Point(22, 136);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(620, 133);
            this.groupBox7.TabIndex = 107;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "防雷电侧击：";
            // 
            // gbwdxxbffhcs
            // 
            this.gbwdxxbffhcs.Controls.Add(this.radioButton9);
            this.gbwdxxbffhcs.Controls.Add(this.radioButton10);
            this.gbwdxxbffhcs.Location = new System.Drawing.Point(271, 68);
            this.gbwdxxbffhcs.Name = "gbwdxxbffhcs";
            this.gbwdxxbffhcs.Size = new System.Drawing.Size(108, 36);
            this.gbwdxxbffhcs.TabIndex = 99;
            this.gbwdxxbffhcs.TabStop = false;
            // 
            // radioButton9
            // 
            this.radioButton9.AutoSize = true;
            this.radioButton9.Location = new System.Drawing.Point(59, 15);
            this.radioButton9.Name = "radioButton9";
            this.radioButton9.Size = new System.Drawing.Size(35, 16);
            this.radioButton9.TabIndex = 54;
            this.radioButton9.TabStop = true;
            this.radioButton9.Text = "有";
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
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(18, 85);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(239, 12);
            this.label15.TabIndex = 98;
            this.label15.Text = "屋顶向下20%且超过60米高度部分防护措施：";
            // 
            // gbjsmchmqjd
            // 
            this.gbjsmchmqjd.Controls.Add(this.radioButton26);
            this.gbjsmchmqjd.Controls.Add(this.radioButton27);
            this.gbjsmchmqjd.Location = new System.Drawing.Point(506, 17);
            this.gbjsmchmqjd.Name = "gbjsmchmqjd";
            this.gbjsmchmqjd.Size = new System.Drawing.Size(108, 36);
            this.gbjsmchmqjd.TabIndex = 101;
            this.gbjsmchmqjd.TabStop = false;
            // 
            // radioButton26
            // 
            this.radioButton26.AutoSize = true;
            this.radioButton26.Location = new System.Drawing.Point(59, 15);
            this.radioButton26.Name = "radioButton26";
            this.radioButton26.Size = new System.Drawing.Size(35, 16);
            this.radioButton26.TabIndex = 54;
            this.radioButton26.TabStop = true;
            this.radioButton26.Text = "有";
            this.radioButton26.UseVisualStyleBackColor = true;
            // 
            // radioButton27
            // 
            this.radioButton27.AutoSize = true;
            this.radioButton27.Location = new System.Drawing.Point(5, 15);
            this.radioButton27.Name = "radioButton27";
            this.radioButton27.Size = new System.Drawing.Size(35, 16);
            this.radioButton27.TabIndex = 53;
            this.radioButton27.TabStop = true;
            this.radioButton27.Text = "无";
            this.radioButton27.UseVisualStyleBackColor = true;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(364, 34);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(125, 12);
            this.label17.TabIndex = 100;
            this.label17.Text = "金属门窗或幕墙接地：";
            // 
            // gbspjsd
            // 
            this.gbspjsd.Controls.Add(this.radioButton30);
            this.gbspjsd.Controls.Add(this.radioButton32);
            this.gbspjsd.Location = new System.Drawing.Point(111, 16);
            this.gbspjsd.Name = "gbspjsd";
            this.gbspjsd.Size = new System.Drawing.Size(108, 36);
            this.gbspjsd.TabIndex = 99;
            this.gbspjsd.TabStop = false;
            // 
            // radioButton30
            // 
            this.radioButton30.AutoSize = true;
            this.radioButton30.Location = new System.Drawing.Point(59, 15);
            this.radioButton30.Name = "radioButton30";
            this.radioButton30.Size = new System.Drawing.Size(35, 16);
            this.radioButton30.TabIndex = 54;
            this.radioButton30.TabStop = true;
            this.radioButton30.Text = "有";
            this.radioButton30.UseVisualStyleBackColor = true;
            // 
            // radioButton32
            // 
            this.radioButton32.AutoSize = true;
            this.radioButton32.Location = new System.Drawing.Point(5, 15);
            this.radioButton32.Name = "radioButton32";
            this.radioButton32.Size = new System.Drawing.Size(35, 16);
            this.radioButton32.TabIndex = 53;
            this.radioButton32.TabStop = true;
            this.radioButton32.Text = "无";
            this.radioButton32.UseVisualStyleBackColor = true;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(18, 34);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(77, 12);
            this.label18.TabIndex = 98;
            this.label18.Text = "水平接闪带：";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.tbjbddwljdyl);
            this.groupBox6.Controls.Add(this.label14);
            this.groupBox6.Controls.Add(this.gbzddwjdzz);
            this.groupBox6.Controls.Add(this.label16);
            this.groupBox6.Location = new System.Drawing.Point(22, 275);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(620, 104);
            this.groupBox6.TabIndex = 107;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "等电位连接：";
            // 
            // tbjbddwljdyl
            // 
            this.tbjbddwljdyl.Location = new System.Drawing.Point(258, 73);
            this.tbjbddwljdyl.Name = "tbjbddwljdyl";
            this.tbjbddwljdyl.Size = new System.Drawing.Size(356, 21);
            this.tbjbddwljdyl.TabIndex = 115;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(18, 76);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(233, 12);
            this.label14.TabIndex = 114;
            this.label14.Text = "局部等电位连接端预留（注明设置位置）：";
            // 
            // gbzddwjdzz
            // 
            this.gbzddwjdzz.Controls.Add(this.radioButton28);
            this.gbzddwjdzz.Controls.Add(this.radioButton29);
            this.gbzddwjdzz.Location = new System.Drawing.Point(139, 18);
            this.gbzddwjdzz.Name = "gbzddwjdzz";
            this.gbzddwjdzz.Size = new System.Drawing.Size(108, 36);
            this.gbzddwjdzz.TabIndex = 99;
            this.gbzddwjdzz.TabStop = false;
            // 
            // radioButton28
            // 
            this.radioButton28.AutoSize = true;
            this.radioButton28.Location = new System.Drawing.Point(59, 15);
            this.radioButton28.Name = "radioButton28";
            this.radioButton28.Size = new System.Drawing.Size(35, 16);
            this.radioButton28.TabIndex = 54;
            this.radioButton28.TabStop = true;
            this.radioButton28.Text = "有";
            this.radioButton28.UseVisualStyleBackColor = true;
            // 
            // radioButton29
            // 
            this.radioButton29.AutoSize = true;
            this.radioButton29.Location = new System.Drawing.Point(5, 15);
            this.radioButton29.Name = "radioButton29";
            this.radioButton29.Size = new System.Drawing.Size(35, 16);
            this.radioButton29.TabIndex = 53;
            this.radioButton29.TabStop = true;
            this.radioButton29.Text = "无";
            this.radioButton29.UseVisualStyleBackColor = true;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(18, 34);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(113, 12);
            this.label16.TabIndex = 98;
            this.label16.Text = "总等电位接地装置：";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.gbdzxt);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.gbdtxt);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.gbpdxt);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.gblpzjjclj);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Location = new System.Drawing.Point(22, 385);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(620, 246);
            this.groupBox1.TabIndex = 106;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "防雷击电磁脉冲：";
            // 
            // gbdzxt
            // 
            this.gbdzxt.Controls.Add(this.radioButton17);
            this.gbdzxt.Controls.Add(this.radioButton14);
            this.gbdzxt.Controls.Add(this.radioButton15);
            this.gbdzxt.Controls.Add(this.radioButton16);
            this.gbdzxt.Location = new System.Drawing.Point(122, 187);
            this.gbdzxt.Name = "gbdzxt";
            this.gbdzxt.Size = new System.Drawing.Size(424, 36);
            this.gbdzxt.TabIndex = 91;
            this.gbdzxt.TabStop = false;
            // 
            // radioButton17
            // 
            this.radioButton17.AutoSize = true;
            this.radioButton17.Location = new System.Drawing.Point(371, 14);
            this.radioButton17.Name = "radioButton17";
            this.radioButton17.Size = new System.Drawing.Size(47, 16);
            this.radioButton17.TabIndex = 56;
            this.radioButton17.TabStop = true;
            this.radioButton17.Text = "其他";
            this.radioButton17.UseVisualStyleBackColor = true;
            // 
            // radioButton14
            // 
            this.radioButton14.AutoSize = true;
            this.radioButton14.Location = new System.Drawing.Point(251, 15);
            this.radioButton14.Name = "radioButton14";
            this.radioButton14.Size = new System.Drawing.Size(59, 16);
            this.radioButton14.TabIndex = 55;
            this.radioButton14.TabStop = true;
            this.radioButton14.Text = "等电位";
            this.radioButton14.UseVisualStyleBackColor = true;
            // 
            // radioButton15
            // 
            this.radioButton15.AutoSize = true;
            this.radioButton15.Location = new System.Drawing.Point(110, 14);
            this.radioButton15.Name = "radioButton15";
            this.radioButton15.Size = new System.Drawing.Size(83, 16);
            this.radioButton15.TabIndex = 54;
            this.radioButton15.TabStop = true;
            this.radioButton15.Text = "电涌保护器";
            this.radioButton15.UseVisualStyleBackColor = true;
            // 
            // radioButton16
            // 
            this.radioButton16.AutoSize = true;
            this.radioButton16.Location = new System.Drawing.Point(5, 15);
            this.radioButton16.Name = "radioButton16";
            this.radioButton16.Size = new System.Drawing.Size(47, 16);
            this.radioButton16.TabIndex = 53;
            this.radioButton16.TabStop = true;
            this.radioButton16.Text = "屏蔽";
            this.radioButton16.UseVisualStyleBackColor = true;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(18, 205);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(65, 12);
            this.label19.TabIndex = 90;
            this.label19.Text = "电子系统：";
            // 
            // gbdtxt
            // 
            this.gbdtxt.Controls.Add(this.radioButton11);
            this.gbdtxt.Controls.Add(this.radioButton12);
            this.gbdtxt.Controls.Add(this.radioButton13);
            this.gbdtxt.Location = new System.Drawing.Point(122, 131);
            this.gbdtxt.Name = "gbdtxt";
            this.gbdtxt.Size = new System.Drawing.Size(424, 36);
            this.gbdtxt.TabIndex = 91;
            this.gbdtxt.TabStop = false;
            // 
            // radioButton11
            // 
            this.radioButton11.AutoSize = true;
            this.radioButton11.Location = new System.Drawing.Point(251, 15);
            this.radioButton11.Name = "radioButton11";
            this.radioButton11.Size = new System.Drawing.Size(83, 16);
            this.radioButton11.TabIndex = 55;
            this.radioButton11.TabStop = true;
            this.radioButton11.Text = "电涌保护器";
            this.radioButton11.UseVisualStyleBackColor = true;
            // 
            // radioButton12
            // 
            this.radioButton12.AutoSize = true;
            this.radioButton12.Location = new System.Drawing.Point(110, 15);
            this.radioButton12.Name = "radioButton12";
            this.radioButton12.Size = new System.Drawing.Size(131, 16);
            this.radioButton12.TabIndex = 54;
            this.radioButton12.TabStop = true;
            this.radioButton12.Text = "竖直导轨等电位连接";
            this.radioButton12.UseVisualStyleBackColor = true;
            // 
            // radioButton13
            // 
            this.radioButton13.AutoSize = true;
            this.radioButton13.Location = new System.Drawing.Point(5, 15);
            this.radioButton13.Name = "radioButton13";
            this.radioButton13.Size = new System.Drawing.Size(47, 16);
            this.radioButton13.TabIndex = 53;
            this.radioButton13.TabStop = true;
            this.radioButton13.Text = "屏蔽";
            this.radioButton13.UseVisualStyleBackColor = true;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(18, 149);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(65, 12);
            this.label13.TabIndex = 90;
            this.label13.Text = "电梯系统：";
            // 
            // gbpdxt
            // 
            this.gbpdxt.Controls.Add(this.radioButton4);
            this.gbpdxt.Controls.Add(this.radioButton7);
            this.gbpdxt.Controls.Add(this.radioButton8);
            this.gbpdxt.Location = new System.Drawing.Point(122, 75);
            this.gbpdxt.Name = "gbpdxt";
            this.gbpdxt.Size = new System.Drawing.Size(424, 36);
            this.gbpdxt.TabIndex = 93;
            this.gbpdxt.TabStop = false;
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Location = new System.Drawing.Point(251, 15);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(83, 16);
            this.radioButton4.TabIndex = 55;
            this.radioButton4.TabStop = true;
            this.radioButton4.Text = "电涌保护器";
            this.radioButton4.UseVisualStyleBackColor = true;
            // 
            // radioButton7
            // 
            this.radioButton7.AutoSize = true;
            this.radioButton7.Location = new System.Drawing.Point(110, 15);
            this.radioButton7.Name = "radioButton7";
            this.radioButton7.Size = new System.Drawing.Size(59, 16);
            this.radioButton7.TabIndex = 54;
            this.radioButton7.TabStop = true;
            this.radioButton7.Text = "PE接地";
            this.radioButton7.UseVisualStyleBackColor = true;
            // 
            // radioButton8
            // 
            this.radioButton8.AutoSize = true;
            this.radioButton8.Location = new System.Drawing.Point(5, 15);
            this.radioButton8.Name = "radioButton8";
            this.radioButton8.Size = new System.Drawing.Size(47, 16);
            this.radioButton8.TabIndex = 53;
            this.radioButton8.TabStop = true;
            this.radioButton8.Text = "屏蔽";
            this.radioButton8.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(18, 93);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65, 12);
            this.label12.TabIndex = 92;
            this.label12.Text = "配电系统：";
            // 
            // gblpzjjclj
            // 
            this.gblpzjjclj.Controls.Add(this.radioButton1);
            this.gblpzjjclj.Controls.Add(this.radioButton2);
            this.gblpzjjclj.Controls.Add(this.radioButton3);
            this.gblpzjjclj.Location = new System.Drawing.Point(122, 19);
            this.gblpzjjclj.Name = "gblpzjjclj";
            this.gblpzjjclj.Size = new System.Drawing.Size(424, 36);
            this.gblpzjjclj.TabIndex = 91;
            this.gblpzjjclj.TabStop = false;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(251, 13);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(47, 16);
            this.radioButton1.TabIndex = 55;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "其他";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(110, 15);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(107, 16);
            this.radioButton2.TabIndex = 54;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "金属线缆屏蔽层";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(5, 15);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(71, 16);
            this.radioButton3.TabIndex = 53;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "金属管道";
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(18, 37);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(95, 12);
            this.label10.TabIndex = 90;
            this.label10.Text = "LPZ交界处连接：";
            // 
            // cmbjdzz
            // 
            this.cmbjdzz.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbjdzz.FormattingEnabled = true;
            this.cmbjdzz.Items.AddRange(new object[] {
            "",
            "自然接地体",
            "人工接地体",
            "混合接地体"});
            this.cmbjdzz.Location = new System.Drawing.Point(104, 97);
            this.cmbjdzz.Name = "cmbjdzz";
            this.cmbjdzz.Size = new System.Drawing.Size(160, 20);
            this.cmbjdzz.TabIndex = 105;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(20, 100);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 104;
            this.label7.Text = "接地装置：";
            // 
            // cmbyxx
            // 
            this.cmbyxx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbyxx.FormattingEnabled = true;
            this.cmbyxx.Items.AddRange(new object[] {
            "",
            "柱筋",
            "专设",
            "钢柱",
            "其它"});
            this.cmbyxx.Location = new System.Drawing.Point(482, 61);
            this.cmbyxx.Name = "cmbyxx";
            this.cmbyxx.Size = new System.Drawing.Size(160, 20);
            this.cmbyxx.TabIndex = 103;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(421, 65);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 102;
            this.label11.Text = "引下线：";
            // 
            // cmbjsq
            // 
            this.cmbjsq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbjsq.FormattingEnabled = true;
            this.cmbjsq.Items.AddRange(new object[] {
            "",
            "接闪杆",
            "接闪带",
            "接闪线",
            "接闪网格",
            "金属本体接闪",
            "其它"});
            this.cmbjsq.Location = new System.Drawing.Point(104, 58);
            this.cmbjsq.Name = "cmbjsq";
            this.cmbjsq.Size = new System.Drawing.Size(160, 20);
            this.cmbjsq.TabIndex = 85;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(20, 61);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 84;
            this.label5.Text = "接闪器：";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("宋体", 18F);
            this.label9.Location = new System.Drawing.Point(268, 17);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(106, 24);
            this.label9.TabIndex = 17;
            this.label9.Text = "防雷措施";
            // 
            // gbOperation
            // 
            this.gbOperation.Controls.Add(this.btncancel);
            this.gbOperation.Controls.Add(this.btnSaveAndEditNext);
            this.gbOperation.Controls.Add(this.btnok);
            this.gbOperation.Location = new System.Drawing.Point(0, 1115);
            this.gbOperation.Name = "gbOperation";
            this.gbOperation.Size = new System.Drawing.Size(753, 47);
            this.gbOperation.TabIndex = 58;
            this.gbOperation.TabStop = false;
            // 
            // btncancel
            // 
            this.btncancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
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
            this.btnSaveAndEditNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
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
            this.btnok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.btnok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnok.Location = new System.Drawing.Point(1, 9);
            this.btnok.Name = "btnok";
            this.btnok.Size = new System.Drawing.Size(89, 34);
            this.btnok.TabIndex = 55;
            this.btnok.Text = "保存并关闭";
            this.btnok.UseVisualStyleBackColor = true;
            // 
            // FLInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1046, 604);
            this.Controls.Add(this.gbMain);
            this.Name = "FLInfoForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "消防设计基本情况表";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.HouseECInfoForm_Load);
            this.gbMain.ResumeLayout(false);
            this.gbInfos.ResumeLayout(false);
            this.gbInfos.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            this.gbfjchkbdycs.ResumeLayout(false);
            this.gbfjchkbdycs.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.gbwdxxbffhcs.ResumeLayout(false);
            this.gbwdxxbffhcs.PerformLayout();
            this.gbjsmchmqjd.ResumeLayout(false);
            this.gbjsmchmqjd.PerformLayout();
            this.gbspjsd.ResumeLayout(false);
            this.gbspjsd.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.gbzddwjdzz.ResumeLayout(false);
            this.gbzddwjdzz.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbdzxt.ResumeLayout(false);
            this.gbdzxt.PerformLayout();
            this.gbdtxt.ResumeLayout(false);
            this.gbdtxt.PerformLayout();
            this.gbpdxt.ResumeLayout(false);
            this.gbpdxt.PerformLayout();
            this.gblpzjjclj.ResumeLayout(false);
            this.gblpzjjclj.PerformLayout();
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
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox2;

        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox gbOperation;
        private System.Windows.Forms.ComboBox cmbdzxxxtldfhdj;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cmbjsq;
        private System.Windows.Forms.Label label5;
        
        private System.Windows.Forms.ComboBox cmbjzfllb;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox tbnyjljcs;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbnpjlbr;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbgcxz;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.TextBox tbsylbsjszwz;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox tbsylbejszwz;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox tbsylbyjszwz;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.GroupBox gbfjchkbdycs;
        private System.Windows.Forms.RadioButton radioButton18;
        private System.Windows.Forms.RadioButton radioButton19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.GroupBox gbwdxxbffhcs;
        private System.Windows.Forms.RadioButton radioButton9;
        private System.Windows.Forms.RadioButton radioButton10;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.GroupBox gbjsmchmqjd;
        private System.Windows.Forms.RadioButton radioButton26;
        private System.Windows.Forms.RadioButton radioButton27;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.GroupBox gbspjsd;
        private System.Windows.Forms.RadioButton radioButton30;
        private System.Windows.Forms.RadioButton radioButton32;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.TextBox tbjbddwljdyl;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.GroupBox gbzddwjdzz;
        private System.Windows.Forms.RadioButton radioButton28;
        private System.Windows.Forms.RadioButton radioButton29;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox gbdzxt;
        private System.Windows.Forms.RadioButton radioButton17;
        private System.Windows.Forms.RadioButton radioButton14;
        private System.Windows.Forms.RadioButton radioButton15;
        private System.Windows.Forms.RadioButton radioButton16;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.GroupBox gbdtxt;
        private System.Windows.Forms.RadioButton radioButton11;
        private System.Windows.Forms.RadioButton radioButton12;
        private System.Windows.Forms.RadioButton radioButton13;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.GroupBox gbpdxt;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.RadioButton radioButton7;
        private System.Windows.Forms.RadioButton radioButton8;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.GroupBox gblpzjjclj;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cmbjdzz;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmbyxx;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox tbqtflcs;
        private System.Windows.Forms.Label label24;
    }
}
