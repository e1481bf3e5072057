using System.Windows.Forms;
using System.Drawing;
using UploadOperationLogic;

namespace EnergyConservation
{
    /// <summary>
    /// 设计说明及室内环境质量
    /// </summary>
    partial class HouseDesignRSinfo: baseForm
    {
        #region InitializeComponentPart2
        /// <summary>
        /// Radio buttons are exclusive per container, so each gbh box holds one clause's answer.
        /// </summary>
        private void InitializeComponentPart2()
        {
            this.radioButton225.Size=new System.Drawing.Size(59, 16);
            this.radioButton225.TabIndex = 55;
            this.radioButton225.TabStop = true;
            this.radioButton225.Text = "不适用";
            this.radioButton225.UseVisualStyleBackColor = true;
            // 
            // radioButton226
            // 
            this.radioButton226.AutoSize = true;
            this.radioButton226.Location = new System.Drawing.Point(61, 14);
            this.radioButton226.Name = "radioButton226";
            this.radioButton226.Size = new System.Drawing.Size(59, 16);
            this.radioButton226.TabIndex = 54;
            this.radioButton226.TabStop = true;
            this.radioButton226.Text = "不达标";
            this.radioButton226.UseVisualStyleBackColor = true;
            // 
            // radioButton227
            // 
            this.radioButton227.AutoSize = true;
            this.radioButton227.Location = new System.Drawing.Point(5, 14);
            this.radioButton227.Name = "radioButton227";
            this.radioButton227.Size = new System.Drawing.Size(47, 16);
            this.radioButton227.TabIndex = 53;
            this.radioButton227.TabStop = true;
            this.radioButton227.Text = "达标";
            this.radioButton227.UseVisualStyleBackColor = true;
            // 
            // label108
            // 
            this.label108.AutoSize = true;
            this.label108.Location = new System.Drawing.Point(5, 205);
            this.label108.Name = "label108";
            this.label108.Size = new System.Drawing.Size(173, 12);
            this.label108.TabIndex = 61;
            this.label108.Text = "8.2.6【J】室内光环境及窗地比";
            // 
            // label109
            // 
            this.label109.AutoSize = true;
            this.label109.Location = new System.Drawing.Point(5, 168);
            this.label109.Name = "label109";
            this.label109.Size = new System.Drawing.Size(221, 12);
            this.label109.TabIndex = 60;
            this.label109.Text = "8.2.4（1、2）【J】建筑间距、明卫设计";
            // 
            // label110
            // 
            this.label110.AutoSize = true;
            this.label110.Location = new System.Drawing.Point(5, 131);
            this.label110.Name = "label110";
            this.label110.Size = new System.Drawing.Size(185, 12);
            this.label110.TabIndex = 59;
            this.label110.Text = "6.3.9【T】重要功能区域气流组织";
            // 
            // label111
            // 
            this.label111.AutoSize = true;
            this.label111.Location = new System.Drawing.Point(5, 94);
            this.label111.Name = "label111";
            this.label111.Size = new System.Drawing.Size(125, 12);
            this.label111.TabIndex = 57;
            this.label111.Text = "6.3.7【J/T】厨房通风";
            // 
            // gbh634xxkqqlzz
            // 
            this.gbh634xxkqqlzz.Controls.Add(this.radioButton228);
            this.gbh634xxkqqlzz.Controls.Add(this.radioButton231);
            this.gbh634xxkqqlzz.Controls.Add(this.radioButton232);
            this.gbh634xxkqqlzz.Location = new System.Drawing.Point(336, 8);
            this.gbh634xxkqqlzz.Name = "gbh634xxkqqlzz";
            this.gbh634xxkqqlzz.Size = new System.Drawing.Size(194, 36);
            this.gbh634xxkqqlzz.TabIndex = 56;
            this.gbh634xxkqqlzz.TabStop = false;

            // 
            // radioButton228
            // 
            this.radioButton228.AutoSize = true;
            this.radioButton228.Location = new System.Drawing.Point(129, 14);
            this.radioButton228.Name = "radioButton228";
            this.radioButton228.Size = new System.Drawing.Size(59, 16);
            this.radioButton228.TabIndex = 55;
            this.radioButton228.TabStop = true;
            this.radioButton228.Text = "不适用";
            this.radioButton228.UseVisualStyleBackColor = true;
            // 
            // radioButton231
            // 
            this.radioButton231.AutoSize = true;
            this.radioButton231.Location = new System.Drawing.Point(61, 14);
            this.radioButton231.Name = "radioButton231";
            this.radioButton231.Size = new System.Drawing.Size(59, 16);
            this.radioButton231.TabIndex = 54;
            this.radioButton231.TabStop = true;
            this.radioButton231.Text = "不达标";
            this.radioButton231.UseVisualStyleBackColor = true;
            // 
            // radioButton232
            // 
            this.radioButton232.AutoSize = true;
            this.radioButton232.Location = new System.Drawing.Point(5, 14);
            this.radioButton232.Name = "radioButton232";
            this.radioButton232.Size = new System.Drawing.Size(47, 16);
            this.radioButton232.TabIndex = 53;
            this.radioButton232.TabStop = true;
            this.radioButton232.Text = "达标";
            this.radioButton232.UseVisualStyleBackColor = true;
            // 
            // label113
            // 
            this.label113.AutoSize = true;
            this.label113.Location = new System.Drawing.Point(5, 57);
            this.label113.Name = "label113";
            this.label113.Size = new System.Drawing.Size(197, 12);
            this.label113.TabIndex = 19;
            this.label113.Text = "6.3.5【J/T】夏季夜间通风换气次数";
            // 
            // label115
            // 
            this.label115.AutoSize = true;
            this.label115.Location = new System.Drawing.Point(5, 20);
            this.label115.Name = "label115";
            this.label115.Size = new System.Drawing.Size(161, 12);
            this.label115.TabIndex = 17;
            this.label115.Text = "6.3.4【T】新鲜空气气流组织";
            // 
            // groupBox118
            // 
            this.groupBox118.Controls.Add(this.gbh832jzktxtfjndwd);
            this.groupBox118.Controls.Add(this.gbh8210snwhj);
            this.groupBox118.Controls.Add(this.label128);
            this.groupBox118.Controls.Add(this.label129);
            this.groupBox118.Controls.Add(this.gbh824wdhdxwqgrxn);
            this.groupBox118.Controls.Add(this.gbh4215wqhwmrqfjlsj);
            this.groupBox118.Controls.Add(this.gbh703snzmzl);
            this.groupBox118.Controls.Add(this.label126);
            this.groupBox118.Controls.Add(this.gbh4214gnktfjdm);
            this.groupBox118.Controls.Add(this.label127);
            this.groupBox118.Controls.Add(this.label121);
            this.groupBox118.Controls.Add(this.label122);
            this.groupBox118.Location = new System.Drawing.Point(97, 44);
            this.groupBox118.Name = "groupBox118";
            this.groupBox118.Size = new System.Drawing.Size(536, 234);
            this.groupBox118.TabIndex = 21;
            this.groupBox118.TabStop = false;

            // 
            // gbh832jzktxtfjndwd
            // 
            this.gbh832jzktxtfjndwd.Controls.Add(this.radioButton245);
            this.gbh832jzktxtfjndwd.Controls.Add(this.radioButton246);
            this.gbh832jzktxtfjndwd.Location = new System.Drawing.Point(408, 191);
            this.gbh832jzktxtfjndwd.Name = "gbh832jzktxtfjndwd";
            this.gbh832jzktxtfjndwd.Size = new System.Drawing.Size(122, 36);
            this.gbh832jzktxtfjndwd.TabIndex = 72;
            this.gbh832jzktxtfjndwd.TabStop = false;

            // 
            // radioButton245
            // 
            this.radioButton245.AutoSize = true;
            this.radioButton245.Location = new System.Drawing.Point(54, 15);
            this.radioButton245.Name = "radioButton245";
            this.radioButton245.Size = new System.Drawing.Size(59, 16);
            this.radioButton245.TabIndex = 54;
            this.radioButton245.TabStop = true;
            this.radioButton245.Text = "不适用";
            this.radioButton245.UseVisualStyleBackColor = true;
            // 
            // radioButton246
            // 
            this.radioButton246.AutoSize = true;
            this.radioButton246.Location = new System.Drawing.Point(5, 15);
            this.radioButton246.Name = "radioButton246";
            this.radioButton246.Size = new System.Drawing.Size(47, 16);
            this.radioButton246.TabIndex = 53;
            this.radioButton246.TabStop = true;
            this.radioButton246.Text = "达标";
            this.radioButton246.UseVisualStyleBackColor = true;
            // 
            // gbh8210snwhj
            // 
            this.gbh8210snwhj.Controls.Add(this.radioButton247);
            this.gbh8210snwhj.Controls.Add(this.radioButton248);
            this.gbh8210snwhj.Location = new System.Drawing.Point(408, 155);
            this.gbh8210snwhj.Name = "gbh8210snwhj";
            this.gbh8210snwhj.Size = new System.Drawing.Size(122, 36);
            this.gbh8210snwhj.TabIndex = 71;
            this.gbh8210snwhj.TabStop = false;

            // 
            // radioButton247
            // 
            this.radioButton247.AutoSize = true;
            this.radioButton247.Location = new System.Drawing.Point(54, 15);
            this.radioButton247.Name = "radioButton247";
            this.radioButton247.Size = new System.Drawing.Size(59, 16);
            this.radioButton247.TabIndex = 54;
            this.radioButton247.TabStop = true;
            this.radioButton247.Text = "不适用";
            this.radioButton247.UseVisualStyleBackColor = true;
            // 
            // radioButton248
            // 
            this.radioButton248.AutoSize = true;
            this.radioButton248.Location = new System.Drawing.Point(5, 15);
            this.radioButton248.Name = "radioButton248";
            this.radioButton248.Size = new System.Drawing.Size(47, 16);
            this.radioButton248.TabIndex = 53;
            this.radioButton248.TabStop = true;
            this.radioButton248.Text = "达标";
            this.radioButton248.UseVisualStyleBackColor = true;
            // 
            // label128
            // 
            this.label128.AutoSize = true;
            this.label128.Location = new System.Drawing.Point(5, 203);
            this.label128.Name = "label128";
            this.label128.Size = new System.Drawing.Size(305, 12);
            this.label128.TabIndex = 70;
            this.label128.Text = "8.3.2【T】集中空调系统房间内的温度、湿度等设计参数";
            // 
            // label129
            // 
            this.label129.AutoSize = true;
            this.label129.Location = new System.Drawing.Point(5, 167);
            this.label129.Name = "label129";
            this.label129.Size = new System.Drawing.Size(131, 12);
            this.label129.TabIndex = 69;
            this.label129.Text = "8.2.10【J】室内声环境";
            // 
            // gbh824wdhdxwqgrxn
            // 
            this.gbh824wdhdxwqgrxn.Controls.Add(this.radioButton241);
            this.gbh824wdhdxwqgrxn.Controls.Add(this.radioButton242);
            this.gbh824wdhdxwqgrxn.Location = new System.Drawing.Point(408, 118);
            this.gbh824wdhdxwqgrxn.Name = "gbh824wdhdxwqgrxn";
            this.gbh824wdhdxwqgrxn.Size = new System.Drawing.Size(122, 36);
            this.gbh824wdhdxwqgrxn.TabIndex = 68;
            this.gbh824wdhdxwqgrxn.TabStop = false;

            // 
            // radioButton241
            // 
            this.radioButton241.AutoSize = true;
            this.radioButton241.Location = new System.Drawing.Point(54, 15);
            this.radioButton241.Name = "radioButton241";
            this.radioButton241.Size = new System.Drawing.Size(59, 16);
            this.radioButton241.TabIndex = 54;
            this.radioButton241.TabStop = true;
            this.radioButton241.Text = "不适用";
            this.radioButton241.UseVisualStyleBackColor = true;
            // 
            // radioButton242
            // 
            this.radioButton242.AutoSize = true;
            this.radioButton242.Location = new System.Drawing.Point(5, 15);
            this.radioButton242.Name = "radioButton242";
            this.radioButton242.Size = new System.Drawing.Size(47, 16);
            this.radioButton242.TabIndex = 53;
            this.radioButton242.TabStop = true;
            this.radioButton242.Text = "达标";
            this.radioButton242.UseVisualStyleBackColor = true;
            // 
            // gbh4215wqhwmrqfjlsj
            // 
            this.gbh4215wqhwmrqfjlsj.Controls.Add(this.radioButton235);
            this.gbh4215wqhwmrqfjlsj.Controls.Add(this.radioButton236);
            this.gbh4215wqhwmrqfjlsj.Location = new System.Drawing.Point(408, 45);
            this.gbh4215wqhwmrqfjlsj.Name = "gbh4215wqhwmrqfjlsj";
            this.gbh4215wqhwmrqfjlsj.Size = new System.Drawing.Size(122, 36);
            this.gbh4215wqhwmrqfjlsj.TabIndex = 64;
            this.gbh4215wqhwmrqfjlsj.TabStop = false;

            // 
            // radioButton235
            // 
            this.radioButton235.AutoSize = true;
            this.radioButton235.Location = new System.Drawing.Point(54, 15);
            this.radioButton235.Name = "radioButton235";
            this.radioButton235.Size = new System.Drawing.Size(59, 16);
            this.radioButton235.TabIndex = 54;
            this.radioButton235.TabStop = true;
            this.radioButton235.Text = "不适用";
            this.radioButton235.UseVisualStyleBackColor = true;
            // 
            // radioButton236
            // 
            this.radioButton236.AutoSize = true;
            this.radioButton236.Location = new System.Drawing.Point(5, 15);
            this.radioButton236.Name = "radioButton236";
            this.radioButton236.Size = new System.Drawing.Size(47, 16);
            this.radioButton236.TabIndex = 53;
            this.radioButton236.TabStop = true;
            this.radioButton236.Text = "达标";
            this.radioButton236.UseVisualStyleBackColor = true;
            // 
            // gbh703snzmzl
            // 
            this.gbh703snzmzl.Controls.Add(this.radioButton243);
            this.gbh703snzmzl.Controls.Add(this.radioButton244);
            this.gbh703snzmzl.Location = new System.Drawing.Point(408, 82);
            this.gbh703snzmzl.Name = "gbh703snzmzl";
            this.gbh703snzmzl.Size = new System.Drawing.Size(122, 36);
            this.gbh703snzmzl.TabIndex = 67;
            this.gbh703snzmzl.TabStop = false;

            // 
            // radioButton243
            // 
            this.radioButton243.AutoSize = true;
            this.radioButton243.Location = new System.Drawing.Point(54, 15);
            this.radioButton243.Name = "radioButton243";
            this.radioButton243.Size = new System.Drawing.Size(59, 16);
            this.radioButton243.TabIndex = 54;
            this.radioButton243.TabStop = true;
            this.radioButton243.Text = "不适用";
            this.radioButton243.UseVisualStyleBackColor = true;
            // 
            // radioButton244
            // 
            this.radioButton244.AutoSize = true;
            this.radioButton244.Location = new System.Drawing.Point(5, 15);
            this.radioButton244.Name = "radioButton244";
            this.radioButton244.Size = new System.Drawing.Size(47, 16);
            this.radioButton244.TabIndex = 53;
            this.radioButton244.TabStop = true;
            this.radioButton244.Text = "达标";
            this.radioButton244.UseVisualStyleBackColor = true;
            // 
            // label126
            // 
            this.label126.AutoSize = true;
            this.label126.Location = new System.Drawing.Point(5, 130);
            this.label126.Name = "label126";
            this.label126.Size = new System.Drawing.Size(239, 12);
            this.label126.TabIndex = 66;
            this.label126.Text = "8.2.4（3）【J】屋顶和东、西外墙隔热性能";
            // 
            // gbh4214gnktfjdm
            // 
            this.gbh4214gnktfjdm.Controls.Add(this.radioButton239);
            this.gbh4214gnktfjdm.Controls.Add(this.radioButton240);
            this.gbh4214gnktfjdm.Location = new System.Drawing.Point(408, 9);
            this.gbh4214gnktfjdm.Name = "gbh4214gnktfjdm";
            this.gbh4214gnktfjdm.Size = new System.Drawing.Size(122, 36);
            this.gbh4214gnktfjdm.TabIndex = 63;
            this.gbh4214gnktfjdm.TabStop = false;

            // 
            // radioButton239
            // 
            this.radioButton239.AutoSize = true;
            this.radioButton239.Location = new System.Drawing.Point(54, 15);
            this.radioButton239.Name = "radioButton239";
            this.radioButton239.Size = new System.Drawing.Size(59, 16);
            this.radioButton239.TabIndex = 54;
            this.radioButton239.TabStop = true;
            this.radioButton239.Text = "不适用";
            this.radioButton239.UseVisualStyleBackColor = true;
            // 
            // radioButton240
            // 
            this.radioButton240.AutoSize = true;
            this.radioButton240.Location = new System.Drawing.Point(5, 15);
            this.radioButton240.Name = "radioButton240";
            this.radioButton240.Size = new System.Drawing.Size(47, 16);
            this.radioButton240.TabIndex = 53;
            this.radioButton240.TabStop = true;
            this.radioButton240.Text = "达标";
            this.radioButton240.UseVisualStyleBackColor = true;
            // 
            // label127
            // 
            this.label127.AutoSize = true;
            this.label127.Location = new System.Drawing.Point(5, 94);
            this.label127.Name = "label127";
            this.label127.Size = new System.Drawing.Size(137, 12);
            this.label127.TabIndex = 65;
            this.label127.Text = "7.0.3【D】室内照明质量";
            // 
            // label121
            // 
            this.label121.AutoSize = true;
            this.label121.Location = new System.Drawing.Point(5, 57);
            this.label121.Name = "label121";
            this.label121.Size = new System.Drawing.Size(215, 12);
            this.label121.TabIndex = 18;
            this.label121.Text = "4.2.15【J】外墙和屋面热桥防结露设计";
            // 
            // label122
            // 
            this.label122.AutoSize = true;
            this.label122.Location = new System.Drawing.Point(5, 21);
            this.label122.Name = "label122";
            this.label122.Size = new System.Drawing.Size(323, 12);
            this.label122.TabIndex = 17;
            this.label122.Text = "4.2.14【J】供暖空调房间地面和地下室外墙防潮防结露措施";
            // 
            // label123
            // 
            this.label123.AutoSize = true;
            this.label123.Font = new System.Drawing.Font("宋体", 13F);
            this.label123.Location = new System.Drawing.Point(14, 391);
            this.label123.Name = "label123";
            this.label123.Size = new System.Drawing.Size(62, 18);
            this.label123.TabIndex = 19;
            this.label123.Text = "评分项";
            // 
            // label124
            // 
            this.label124.AutoSize = true;
            this.label124.Font = new System.Drawing.Font("宋体", 13F);
            this.label124.Location = new System.Drawing.Point(14, 114);
            this.label124.Name = "label124";
            this.label124.Size = new System.Drawing.Size(62, 18);
            this.label124.TabIndex = 18;
            this.label124.Text = "控制项";
            // 
            // label125
            // 
            this.label125.AutoSize = true;
            this.label125.Font = new System.Drawing.Font("宋体", 18F);
            this.label125.Location = new System.Drawing.Point(260, 17);
            this.label125.Name = "label125";
            this.label125.Size = new System.Drawing.Size(154, 24);
            this.label125.TabIndex = 17;
            this.label125.Text = "室内环境质量";
            // 
            // groupBox71
            // 
            this.groupBox71.Controls.Add(this.groupBox72);
            this.groupBox71.Controls.Add(this.label83);
            this.groupBox71.Controls.Add(this.groupBox82);
            this.groupBox71.Controls.Add(this.groupBox96);
            this.groupBox71.Controls.Add(this.label100);
            this.groupBox71.Controls.Add(this.label101);
            this.groupBox71.Controls.Add(this.label102);
            this.groupBox71.Location = new System.Drawing.Point(38, 3195);
            this.groupBox71.Name = "groupBox71";
            this.groupBox71.Size = new System.Drawing.Size(664, 581);
            this.groupBox71.TabIndex = 71;
            this.groupBox71.TabStop = false;
            // 
            // groupBox72
            // 
            this.groupBox72.Controls.Add(this.gbh8335zthdxsj);
            this.groupBox72.Controls.Add(this.label96);
            this.groupBox72.Controls.Add(this.gbh8332yjbj);
            this.groupBox72.Controls.Add(this.gbh8333msxttjyzxyth);
            this.groupBox72.Controls.Add(this.gbh8334yzgj);
            this.groupBox72.Controls.Add(this.gbh839jyjzwgzly);
            this.groupBox72.Controls.Add(this.label72);
            this.groupBox72.Controls.Add(this.label75);
            this.groupBox72.Controls.Add(this.label76);
            this.groupBox72.Controls.Add(this.label77);
            this.groupBox72.Location = new System.Drawing.Point(97, 377);
            this.groupBox72.Name = "groupBox72";
            this.groupBox72.Size = new System.Drawing.Size(536, 198);
            this.groupBox72.TabIndex = 67;
            this.groupBox72.TabStop = false;

            // 
            // gbh8335zthdxsj
            // 
            this.gbh8335zthdxsj.Controls.Add(this.radioButton197);
            this.gbh8335zthdxsj.Controls.Add(this.radioButton198);
            this.gbh8335zthdxsj.Location = new System.Drawing.Point(408, 155);
            this.gbh8335zthdxsj.Name = "gbh8335zthdxsj";
            this.gbh8335zthdxsj.Size = new System.Drawing.Size(122, 36);
            this.gbh8335zthdxsj.TabIndex = 70;
            this.gbh8335zthdxsj.TabStop = false;

            // 
            // radioButton197
            // 
            this.radioButton197.AutoSize = true;
            this.radioButton197.Location = new System.Drawing.Point(54, 15);
            this.radioButton197.Name = "radioButton197";
            this.radioButton197.Size = new System.Drawing.Size(59, 16);
            this.radioButton197.TabIndex = 54;
            this.radioButton197.TabStop = true;
            this.radioButton197.Text = "不达标";
            this.radioButton197.UseVisualStyleBackColor = true;
            // 
            // radioButton198
            // 
            this.radioButton198.AutoSize = true;
            this.radioButton198.Location = new System.Drawing.Point(5, 15);
            this.radioButton198.Name = "radioButton198";
            this.radioButton198.Size = new System.Drawing.Size(47, 16);
            this.radioButton198.TabIndex = 53;
            this.radioButton198.TabStop = true;
            this.radioButton198.Text = "达标";
            this.radioButton198.UseVisualStyleBackColor = true;
            // 
            // label96
            // 
            this.label96.AutoSize = true;
            this.label96.Location = new System.Drawing.Point(5, 167);
            this.label96.Name = "label96";
            this.label96.Size = new System.Drawing.Size(251, 12);
            this.label96.TabIndex = 69;
            this.label96.Text = "8.3.35【J】（厨房、卫浴间）整体化定型设计";
            // 
            // gbh8332yjbj
            // 
            this.gbh8332yjbj.Controls.Add(this.radioButton141);
            this.gbh8332yjbj.Controls.Add(this.radioButton142);
            this.gbh8332yjbj.Location = new System.Drawing.Point(408, 45);
            this.gbh8332yjbj.Name = "gbh8332yjbj";
            this.gbh8332yjbj.Size = new System.Drawing.Size(122, 36);
            this.gbh8332yjbj.TabIndex = 64;
            this.gbh8332yjbj.TabStop = false;

            // 
            // radioButton141
            // 
            this.radioButton141.AutoSize = true;
            this.radioButton141.Location = new System.Drawing.Point(54, 15);
            this.radioButton141.Name = "radioButton141";
            this.radioButton141.Size = new System.Drawing.Size(59, 16);
            this.radioButton141.TabIndex = 54;
            this.radioButton141.TabStop = true;
            this.radioButton141.Text = "不达标";
            this.radioButton141.UseVisualStyleBackColor = true;
            // 
            // radioButton142
            // 
            this.radioButton142.AutoSize = true;
            this.radioButton142.Location = new System.Drawing.Point(5, 15);
            this.radioButton142.Name = "radioButton142";
            this.radioButton142.Size = new System.Drawing.Size(47, 16);
            this.radioButton142.TabIndex = 53;
            this.radioButton142.TabStop = true;
            this.radioButton142.Text = "达标";
            this.radioButton142.UseVisualStyleBackColor = true;
            // 
            // gbh8333msxttjyzxyth
            // 
            this.gbh8333msxttjyzxyth.Controls.Add(this.radioButton145);
            this.gbh8333msxttjyzxyth.Controls.Add(this.radioButton146);
            this.gbh8333msxttjyzxyth.Location = new System.Drawing.Point(408, 81);
            this.gbh8333msxttjyzxyth.Name = "gbh8333msxttjyzxyth";
            this.gbh8333msxttjyzxyth.Size = new System.Drawing.Size(122, 36);
            this.gbh8333msxttjyzxyth.TabIndex = 64;
            this.gbh8333msxttjyzxyth.TabStop = false;

            // 
            // radioButton145
            // 
            this.radioButton145.AutoSize = true;
            this.radioButton145.Location = new System.Drawing.Point(54, 15);
            this.radioButton145.Name = "radioButton145";
            this.radioButton145.Size = new System.Drawing.Size(59, 16);
            this.radioButton145.TabIndex = 54;
            this.radioButton145.TabStop = true;
            this.radioButton145.Text = "不达标";
            this.radioButton145.UseVisualStyleBackColor = true;
            // 
            // radioButton146
            // 
            this.radioButton146.AutoSize = true;
            this.radioButton146.Location = new System.Drawing.Point(5, 15);
            this.radioButton146.Name = "radioButton146";
            this.radioButton146.Size = new System.Drawing.Size(47, 16);
            this.radioButton146.TabIndex = 53;
            this.radioButton146.TabStop = true;
            this.radioButton146.Text = "达标";
            this.radioButton146.UseVisualStyleBackColor = true;
            // 
            // gbh8334yzgj
            // 
            this.gbh8334yzgj.Controls.Add(this.radioButton149);
            this.gbh8334yzgj.Controls.Add(this.radioButton150);
            this.gbh8334yzgj.Location = new System.Drawing.Point(408, 118);
            this.gbh8334yzgj.Name = "gbh8334yzgj";
            this.gbh8334yzgj.Size = new System.Drawing.Size(122, 36);
            this.gbh8334yzgj.TabIndex = 68;
            this.gbh8334yzgj.TabStop = false;

            // 
            // radioButton149
            // 
            this.radioButton149.AutoSize = true;
            this.radioButton149.Location = new System.Drawing.Point(54, 15);
            this.radioButton149.Name = "radioButton149";
            this.radioButton149.Size = new System.Drawing.Size(59, 16);
            this.radioButton149.TabIndex = 54;
            this.radioButton149.TabStop = true;
            this.radioButton149.Text = "不达标";
            this.radioButton149.UseVisualStyleBackColor = true;
            // 
            // radioButton150
            // 
            this.radioButton150.AutoSize = true;
            this.radioButton150.Location = new System.Drawing.Point(5, 15);
            this.radioButton150.Name = "radioButton150";
            this.radioButton150.Size = new System.Drawing.Size(47, 16);
            this.radioButton150.TabIndex = 53;
            this.radioButton150.TabStop = true;
            this.radioButton150.Text = "达标";
            this.radioButton150.UseVisualStyleBackColor = true;
            // 
            // gbh839jyjzwgzly
            // 
            this.gbh839jyjzwgzly.Controls.Add(this.radioButton151);
            this.gbh839jyjzwgzly.Controls.Add(this.radioButton152);
            this.gbh839jyjzwgzly.Location = new System.Drawing.Point(408, 9);
            this.gbh839jyjzwgzly.Name = "gbh839jyjzwgzly";
            this.gbh839jyjzwgzly.Size = new System.Drawing.Size(122, 36);
            this.gbh839jyjzwgzly.TabIndex = 63;
            this.gbh839jyjzwgzly.TabStop = false;

            // 
            // radioButton151
            // 
            this.radioButton151.AutoSize = true;
            this.radioButton151.Location = new System.Drawing.Point(54, 15);
            this.radioButton151.Name = "radioButton151";
            this.radioButton151.Size = new System.Drawing.Size(59, 16);
            this.radioButton151.TabIndex = 54;
            this.radioButton151.TabStop = true;
            this.radioButton151.Text = "不达标";
            this.radioButton151.UseVisualStyleBackColor = true;
            // 
            // radioButton152
            // 
            this.radioButton152.AutoSize = true;
            this.radioButton152.Location = new System.Drawing.Point(5, 15);
            this.radioButton152.Name = "radioButton152";
            this.radioButton152.Size = new System.Drawing.Size(47, 16);
            this.radioButton152.TabIndex = 53;
            this.radioButton152.TabStop = true;
            this.radioButton152.Text = "达标";
            this.radioButton152.UseVisualStyleBackColor = true;
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Location = new System.Drawing.Point(5, 93);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(227, 12);
            this.label72.TabIndex = 19;
            this.label72.Text = "8.3.33【J】模数协调、土建与装修一体化";
            // 
            // label75
            // 
            this.label75.AutoSize = true;
            this.label75.Location = new System.Drawing.Point(5, 130);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(131, 12);
            this.label75.TabIndex = 65;
            this.label75.Text = "8.3.34【J/G】预制构件";
            // 
            // label76
            // 
            this.label76.AutoSize = true;
            this.label76.Location = new System.Drawing.Point(5, 57);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(119, 12);
            this.label76.TabIndex = 18;
            this.label76.Text = "8.3.32【G】预拌砂浆";
            // 
            // label77
            // 
            this.label77.AutoSize = true;
            this.label77.Location = new System.Drawing.Point(5, 21);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(185, 12);
            this.label77.TabIndex = 17;
            this.label77.Text = "8.3.9【J】既有建筑物、构筑利用";
            // 
            // label83
            // 
            this.label83.AutoSize = true;
            this.label83.Font = new System.Drawing.Font("宋体", 13F);
            this.label83.Location = new System.Drawing.Point(14, 448);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(62, 18);
            this.label83.TabIndex = 66;
            this.label83.Text = "可选项";
            // 
            // groupBox82
            // 
            this.groupBox82.Controls.Add(this.gbh8330gnjxjzjgcl);
            this.groupBox82.Controls.Add(this.gbh8336kzlyhkzxhcl);
            this.groupBox82.Controls.Add(this.gbh8326jzxtgzclhj);
            this.groupBox82.Controls.Add(this.gbh8329gjgqgc);
            this.groupBox82.Controls.Add(this.gbh8331yjbhlt);
            this.groupBox82.Controls.Add(this.label84);
            this.groupBox82.Controls.Add(this.label85);
            this.groupBox82.Controls.Add(this.label86);
            this.groupBox82.Controls.Add(this.label93);
            this.groupBox82.Controls.Add(this.gbh8325jcfayjgtxyh);
            this.groupBox82.Controls.Add(this.label94);
            this.groupBox82.Controls.Add(this.label95);
            this.groupBox82.Location = new System.Drawing.Point(97, 138);
            this.groupBox82.Name = "groupBox82";
            this.groupBox82.Size = new System.Drawing.Size(536, 233);
            this.groupBox82.TabIndex = 65;
            this.groupBox82.TabStop = false;

            // 
            // gbh8330gnjxjzjgcl
            // 
            this.gbh8330gnjxjzjgcl.Controls.Add(this.radioButton159);
            this.gbh8330gnjxjzjgcl.Controls.Add(this.radioButton160);
            this.gbh8330gnjxjzjgcl.Controls.Add(this.radioButton161);
            this.gbh8330gnjxjzjgcl.Location = new System.Drawing.Point(336, 119);
            this.gbh8330gnjxjzjgcl.Name = "gbh8330gnjxjzjgcl";
            this.gbh8330gnjxjzjgcl.Size = new System.Drawing.Size(194, 36);
            this.gbh8330gnjxjzjgcl.TabIndex = 59;
            this.gbh8330gnjxjzjgcl.TabStop = false;

            // 
            // radioButton159
            // 
            this.radioButton159.AutoSize = true;
            this.radioButton159.Location = new System.Drawing.Point(129, 14);
            this.radioButton159.Name = "radioButton159";
            this.radioButton159.Size = new System.Drawing.Size(59, 16);
            this.radioButton159.TabIndex = 55;
            this.radioButton159.TabStop = true;
            this.radioButton159.Text = "不适用";
            this.radioButton159.UseVisualStyleBackColor = true;
            // 
            // radioButton160
            // 
            this.radioButton160.AutoSize = true;
            this.radioButton160.Location = new System.Drawing.Point(61, 14);
            this.radioButton160.Name = "radioButton160";
            this.radioButton160.Size = new System.Drawing.Size(59, 16);
            this.radioButton160.TabIndex = 54;
            this.radioButton160.TabStop = true;
            this.radioButton160.Text = "不达标";
            this.radioButton160.UseVisualStyleBackColor = true;
            // 
            // radioButton161
            // 
            this.radioButton161.AutoSize = true;
            this.radioButton161.Location = new System.Drawing.Point(5, 14);
            this.radioButton161.Name = "radioButton161";
            this.radioButton161.Size = new System.Drawing.Size(47, 16);
            this.radioButton161.TabIndex = 53;
            this.radioButton161.TabStop = true;
            this.radioButton161.Text = "达标";
            this.radioButton161.UseVisualStyleBackColor = true;
            // 
            // gbh8336kzlyhkzxhcl
            // 
            this.gbh8336kzlyhkzxhcl.Controls.Add(this.radioButton162);
            this.gbh8336kzlyhkzxhcl.Controls.Add(this.radioButton163);
            this.gbh8336kzlyhkzxhcl.Controls.Add(this.radioButton164);
            this.gbh8336kzlyhkzxhcl.Location = new System.Drawing.Point(336, 193);
            this.gbh8336kzlyhkzxhcl.Name = "gbh8336kzlyhkzxhcl";
            this.gbh8336kzlyhkzxhcl.Size = new System.Drawing.Size(194, 36);
            this.gbh8336kzlyhkzxhcl.TabIndex = 61;
            this.gbh8336kzlyhkzxhcl.TabStop = false;

            // 
            // radioButton162
            // 
            this.radioButton162.AutoSize = true;
            this.radioButton162.Location = new System.Drawing.Point(129, 14);
            this.radioButton162.Name = "radioButton162";
            this.radioButton162.Size = new System.Drawing.Size(59, 16);
            this.radioButton162.TabIndex = 55;
            this.radioButton162.TabStop = true;
            this.radioButton162.Text = "不适用";
            this.radioButton162.UseVisualStyleBackColor = true;
            // 
            // radioButton163
            // 
            this.radioButton163.AutoSize = true;
            this.radioButton163.Location = new System.Drawing.Point(61, 14);
            this.radioButton163.Name = "radioButton163";
            this.radioButton163.Size = new System.Drawing.Size(59, 16);
            this.radioButton163.TabIndex = 54;
            this.radioButton163.TabStop = true;
            this.radioButton163.Text = "不达标";
            this.radioButton163.UseVisualStyleBackColor = true;
            // 
            // radioButton164
            // 
            this.radioButton164.AutoSize = true;
            this.radioButton164.Location = new System.Drawing.Point(5, 14);
            this.radioButton164.Name = "radioButton164";
            this.radioButton164.Size = new System.Drawing.Size(47, 16);
            this.radioButton164.TabIndex = 53;
            this.radioButton164.TabStop = true;
            this.radioButton164.Text = "达标";
            this.radioButton164.UseVisualStyleBackColor = true;
            // 
            // gbh8326jzxtgzclhj
            // 
            this.gbh8326jzxtgzclhj.Controls.Add(this.radioButton165);
            this.gbh8326jzxtgzclhj.Controls.Add(this.radioButton166);
            this.gbh8326jzxtgzclhj.Controls.Add(this.radioButton167);
            this.gbh8326jzxtgzclhj.Location = new System.Drawing.Point(336, 45);
            this.gbh8326jzxtgzclhj.Name = "gbh8326jzxtgzclhj";
            this.gbh8326jzxtgzclhj.Size = new System.Drawing.Size(194, 36);
            this.gbh8326jzxtgzclhj.TabIndex = 57;
            this.gbh8326jzxtgzclhj.TabStop = false;

            // 
            // radioButton165
            // 
            this.radioButton165.AutoSize = true;
            this.radioButton165.Location = new System.Drawing.Point(129, 14);
            this.radioButton165.Name = "radioButton165";
            this.radioButton165.Size = new System.Drawing.Size(59, 16);
            this.radioButton165.TabIndex = 55;
            this.radioButton165.TabStop = true;
            this.radioButton165.Text = "不适用";
            this.radioButton165.UseVisualStyleBackColor = true;
            // 
            // radioButton166
            // 
            this.radioButton166.AutoSize = true;
            this.radioButton166.Location = new System.Drawing.Point(61, 14);
            this.radioButton166.Name = "radioButton166";
            this.radioButton166.Size = new System.Drawing.Size(59, 16);
            this.radioButton166.TabIndex = 54;
            this.radioButton166.TabStop = true;
            this.radioButton166.Text = "不达标";
            this.radioButton166.UseVisualStyleBackColor = true;
            // 
            // radioButton167
            // 
            this.radioButton167.AutoSize = true;
            this.radioButton167.Location = new System.Drawing.Point(5, 14);
            this.radioButton167.Name = "radioButton167";
            this.radioButton167.Size = new System.Drawing.Size(47, 16);
            this.radioButton167.TabIndex = 53;
            this.radioButton167.TabStop = true;
            this.radioButton167.Text = "达标";
            this.radioButton167.UseVisualStyleBackColor = true;
            // 
            // gbh8329gjgqgc
            // 
            this.gbh8329gjgqgc.Controls.Add(this.radioButton177);
            this.gbh8329gjgqgc.Controls.Add(this.radioButton178);
            this.gbh8329gjgqgc.Controls.Add(this.radioButton179);
            this.gbh8329gjgqgc.Location = new System.Drawing.Point(336, 82);
            this.gbh8329gjgqgc.Name = "gbh8329gjgqgc";
            this.gbh8329gjgqgc.Size = new System.Drawing.Size(194, 36);
            this.gbh8329gjgqgc.TabIndex = 58;
            this.gbh8329gjgqgc.TabStop = false;

            // 
            // radioButton177
            // 
            this.radioButton177.AutoSize = true;
            this.radioButton177.Location = new System.Drawing.Point(129, 14);
            this.radioButton177.Name = "radioButton177";
            this.radioButton177.Size = new System.Drawing.Size(59, 16);
            this.radioButton177.TabIndex = 55;
            this.radioButton177.TabStop = true;
            this.radioButton177.Text = "不适用";
            this.radioButton177.UseVisualStyleBackColor = true;
            // 
            // radioButton178
            // 
            this.radioButton178.AutoSize = true;
            this.radioButton178.Location = new System.Drawing.Point(61, 14);
            this.radioButton178.Name = "radioButton178";
            this.radioButton178.Size = new System.Drawing.Size(59, 16);
            this.radioButton178.TabIndex = 54;
            this.radioButton178.TabStop = true;
            this.radioButton178.Text = "不达标";
            this.radioButton178.UseVisualStyleBackColor = true;
            // 
            // radioButton179
            // 
            this.radioButton179.AutoSize = true;
            this.radioButton179.Location = new System.Drawing.Point(5, 14);
            this.radioButton179.Name = "radioButton179";
            this.radioButton179.Size = new System.Drawing.Size(47, 16);
            this.radioButton179.TabIndex = 53;
            this.radioButton179.TabStop = true;
            this.radioButton179.Text = "达标";
            this.radioButton179.UseVisualStyleBackColor = true;
            // 
            // gbh8331yjbhlt
            // 
            this.gbh8331yjbhlt.Controls.Add(this.radioButton189);
            this.gbh8331yjbhlt.Controls.Add(this.radioButton190);
            this.gbh8331yjbhlt.Controls.Add(this.radioButton191);
            this.gbh8331yjbhlt.Location = new System.Drawing.Point(336, 156);
            this.gbh8331yjbhlt.Name = "gbh8331yjbhlt";
            this.gbh8331yjbhlt.Size = new System.Drawing.Size(194, 36);
            this.gbh8331yjbhlt.TabIndex = 60;
            this.gbh8331yjbhlt.TabStop = false;

            // 
            // radioButton189
            // 
            this.radioButton189.AutoSize = true;
            this.radioButton189.Location = new System.Drawing.Point(129, 14);
            this.radioButton189.Name = "radioButton189";
            this.radioButton189.Size = new System.Drawing.Size(59, 16);
            this.radioButton189.TabIndex = 55;
            this.radioButton189.TabStop = true;
            this.radioButton189.Text = "不适用";
            this.radioButton189.UseVisualStyleBackColor = true;
            // 
            // radioButton190
            // 
            this.radioButton190.AutoSize = true;
            this.radioButton190.Location = new System.Drawing.Point(61, 14);
            this.radioButton190.Name = "radioButton190";
            this.radioButton190.Size = new System.Drawing.Size(59, 16);
            this.radioButton190.TabIndex = 54;
            this.radioButton190.TabStop = true;
            this.radioButton190.Text = "不达标";
            this.radioButton190.UseVisualStyleBackColor = true;
            // 
            // radioButton191
            // 
            this.radioButton191.AutoSize = true;
            this.radioButton191.Location = new System.Drawing.Point(5, 14);
            this.radioButton191.Name = "radioButton191";
            this.radioButton191.Size = new System.Drawing.Size(47, 16);
            this.radioButton191.TabIndex = 53;
            this.radioButton191.TabStop = true;
            this.radioButton191.Text = "达标";
            this.radioButton191.UseVisualStyleBackColor = true;
            // 
            // label84
            // 
            this.label84.AutoSize = true;
            this.label84.Location = new System.Drawing.Point(5, 205);
            this.label84.Name = "label84";
            this.label84.Size = new System.Drawing.Size(203, 12);
            this.label84.TabIndex = 61;
            this.label84.Text = "8.3.36【J】可再利用和可再循环材料";
            // 
            // label85
            // 
            this.label85.AutoSize = true;
            this.label85.Location = new System.Drawing.Point(5, 168);
            this.label85.Name = "label85";
            this.label85.Size = new System.Drawing.Size(131, 12);
            this.label85.TabIndex = 60;
            this.label85.Text = "8.3.31【G】预拌混凝土";
            // 
            // label86
            // 
            this.label86.AutoSize = true;
            this.label86.Location = new System.Drawing.Point(5, 131);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(191, 12);
            this.label86.TabIndex = 59;
            this.label86.Text = "8.3.30【G】高耐久性建筑结构材料";
            // 
            // label93
            // 
            this.label93.AutoSize = true;
            this.label93.Location = new System.Drawing.Point(5, 94);
            this.label93.Name = "label93";
            this.label93.Size = new System.Drawing.Size(155, 12);
            this.label93.TabIndex = 57;
            this.label93.Text = "8.3.29【G】钢结构高强钢材";
            // 
            // gbh8325jcfayjgtxyh
            // 
            this.gbh8325jcfayjgtxyh.Controls.Add(this.radioButton192);
            this.gbh8325jcfayjgtxyh.Controls.Add(this.radioButton193);
            this.gbh8325jcfayjgtxyh.Controls.Add(this.radioButton194);
            this.gbh8325jcfayjgtxyh.Location = new System.Drawing.Point(336, 8);
            this.gbh8325jcfayjgtxyh.Name = "gbh8325jcfayjgtxyh";
            this.gbh8325jcfayjgtxyh.Size = new System.Drawing.Size(194, 36);
            this.gbh8325jcfayjgtxyh.TabIndex = 56;
            this.gbh8325jcfayjgtxyh.TabStop = false;

            // 
            // radioButton192
            // 
            this.radioButton192.AutoSize = true;
            this.radioButton192.Location = new System.Drawing.Point(129, 14);
            this.radioButton192.Name = "radioButton192";
            this.radioButton192.Size = new System.Drawing.Size(59, 16);
            this.radioButton192.TabIndex = 55;
            this.radioButton192.TabStop = true;
            this.radioButton192.Text = "不适用";
            this.radioButton192.UseVisualStyleBackColor = true;
            // 
            // radioButton193
            // 
            this.radioButton193.AutoSize = true;
            this.radioButton193.Location = new System.Drawing.Point(61, 14);
            this.radioButton193.Name = "radioButton193";
            this.radioButton193.Size = new System.Drawing.Size(59, 16);
            this.radioButton193.TabIndex = 54;
            this.radioButton193.TabStop = true;
            this.radioButton193.Text = "不达标";
            this.radioButton193.UseVisualStyleBackColor = true;
            // 
            // radioButton194
            // 
            this.radioButton194.AutoSize = true;
            this.radioButton194.Location = new System.Drawing.Point(5, 14);
            this.radioButton194.Name = "radioButton194";
            this.radioButton194.Size = new System.Drawing.Size(47, 16);
            this.radioButton194.TabIndex = 53;
            this.radioButton194.TabStop = true;
            this.radioButton194.Text = "达标";
            this.radioButton194.UseVisualStyleBackColor = true;
            // 
            // label94
            // 
            this.label94.AutoSize = true;
            this.label94.Location = new System.Drawing.Point(5, 57);
            this.label94.Name = "label94";
            this.label94.Size = new System.Drawing.Size(203, 12);
            this.label94.TabIndex = 19;
            this.label94.Text = "8.3.26【G】建筑形体规则、传力合理";
            // 
            // label95
            // 
            this.label95.AutoSize = true;
            this.label95.Location = new System.Drawing.Point(5, 20);
            this.label95.Name = "label95";
            this.label95.Size = new System.Drawing.Size(203, 12);
            this.label95.TabIndex = 17;
            this.label95.Text = "8.3.25【G】基础方案与结构体系优化";
            // 
            // groupBox96
            // 
            this.groupBox96.Controls.Add(this.gbh8327lzzxslgj);
            this.groupBox96.Controls.Add(this.gbh8324jzzxyfsgz);
            this.groupBox96.Controls.Add(this.label98);
            this.groupBox96.Controls.Add(this.label99);
            this.groupBox96.Location = new System.Drawing.Point(97, 44);
            this.groupBox96.Name = "groupBox96";
            this.groupBox96.Size = new System.Drawing.Size(536, 88);
            this.groupBox96.TabIndex = 21;
            this.groupBox96.TabStop = false;

            // 
            // gbh8327lzzxslgj
            // 
            this.gbh8327lzzxslgj.Controls.Add(this.radioButton195);
            this.gbh8327lzzxslgj.Controls.Add(this.radioButton196);
            this.gbh8327lzzxslgj.Location = new System.Drawing.Point(408, 45);
            this.gbh8327lzzxslgj.Name = "gbh8327lzzxslgj";
            this.gbh8327lzzxslgj.Size = new System.Drawing.Size(122, 36);
            this.gbh8327lzzxslgj.TabIndex = 64;
            this.gbh8327lzzxslgj.TabStop = false;

            // 
            // radioButton195
            // 
            this.radioButton195.AutoSize = true;
            this.radioButton195.Location = new System.Drawing.Point(54, 15);
            this.radioButton195.Name = "radioButton195";
            this.radioButton195.Size = new System.Drawing.Size(59, 16);
            this.radioButton195.TabIndex = 54;
            this.radioButton195.TabStop = true;
            this.radioButton195.Text = "不适用";
            this.radioButton195.UseVisualStyleBackColor = true;
            // 
            // radioButton196
            // 
            this.radioButton196.AutoSize = true;
            this.radioButton196.Location = new System.Drawing.Point(5, 15);
            this.radioButton196.Name = "radioButton196";
            this.radioButton196.Size = new System.Drawing.Size(47, 16);
            this.radioButton196.TabIndex = 53;
            this.radioButton196.TabStop = true;
            this.radioButton196.Text = "达标";
            this.radioButton196.UseVisualStyleBackColor = true;
            // 
            // gbh8324jzzxyfsgz
            // 
            this.gbh8324jzzxyfsgz.Controls.Add(this.radioButton201);
            this.gbh8324jzzxyfsgz.Controls.Add(this.radioButton202);
            this.gbh8324jzzxyfsgz.Location = new System.Drawing.Point(408, 9);
            this.gbh8324jzzxyfsgz.Name = "gbh8324jzzxyfsgz";
            this.gbh8324jzzxyfsgz.Size = new System.Drawing.Size(122, 36);
            this.gbh8324jzzxyfsgz.TabIndex = 63;
            this.gbh8324jzzxyfsgz.TabStop = false;

            // 
            // radioButton201
            // 
            this.radioButton201.AutoSize = true;
            this.radioButton201.Location = new System.Drawing.Point(54, 15);
            this.radioButton201.Name = "radioButton201";
            this.radioButton201.Size = new System.Drawing.Size(59, 16);
            this.radioButton201.TabIndex = 54;
            this.radioButton201.TabStop = true;
            this.radioButton201.Text = "不适用";
            this.radioButton201.UseVisualStyleBackColor = true;
            // 
            // radioButton202
            // 
            this.radioButton202.AutoSize = true;
            this.radioButton202.Location = new System.Drawing.Point(5, 15);
            this.radioButton202.Name = "radioButton202";
            this.radioButton202.Size = new System.Drawing.Size(47, 16);
            this.radioButton202.TabIndex = 53;
            this.radioButton202.TabStop = true;
            this.radioButton202.Text = "达标";
            this.radioButton202.UseVisualStyleBackColor = true;
            // 
            // label98
            // 
            this.label98.AutoSize = true;
            this.label98.Location = new System.Drawing.Point(5, 57);
            this.label98.Name = "label98";
            this.label98.Size = new System.Drawing.Size(179, 12);
            this.label98.TabIndex = 18;
            this.label98.Text = "8.3.27【G】梁、柱纵向受力钢筋";
            // 
            // label99
            // 
            this.label99.AutoSize = true;
            this.label99.Location = new System.Drawing.Point(5, 21);
            this.label99.Name = "label99";
            this.label99.Size = new System.Drawing.Size(179, 12);
            this.label99.TabIndex = 17;
            this.label99.Text = "8.3.24【J】建筑造型与装饰构件";
            // 
            // label100
            // 
            this.label100.AutoSize = true;
            this.label100.Font = new System.Drawing.Font("宋体", 13F);
            this.label100.Location = new System.Drawing.Point(14, 245);
            this.label100.Name = "label100";
            this.label100.Size = new System.Drawing.Size(62, 18);
            this.label100.TabIndex = 19;
            this.label100.Text = "评分项";
            // 
            // label101
            // 
            this.label101.AutoSize = true;
            this.label101.Font = new System.Drawing.Font("宋体", 13F);
            this.label101.Location = new System.Drawing.Point(14, 114);
            this.label101.Name = "label101";
            this.label101.Size = new System.Drawing.Size(62, 18);
            this.label101.TabIndex = 18;
            this.label101.Text = "控制项";
            // 
            // label102
            // 
            this.label102.AutoSize = true;
            this.label102.Font = new System.Drawing.Font("宋体", 18F);
            this.label102.Location = new System.Drawing.Point(260, 17);
            this.label102.Name = "label102";
            this.label102.Size = new System.Drawing.Size(202, 24);
            this.label102.TabIndex = 17;
            this.label102.Text = "节材与材料源利用";
            // 
            // groupBox68
            // 
            this.groupBox68.Controls.Add(this.groupBox70);
            this.groupBox68.Controls.Add(this.label82);
            this.groupBox68.Controls.Add(this.groupBox79);
            this.groupBox68.Controls.Add(this.groupBox90);
            this.groupBox68.Controls.Add(this.label118);
            this.groupBox68.Controls.Add(this.label119);
            this.groupBox68.Controls.Add(this.label120);
            this.groupBox68.Location = new System.Drawing.Point(38, 2569);
            this.groupBox68.Name = "groupBox68";
            this.groupBox68.Size = new System.Drawing.Size(664, 621);
            this.groupBox68.TabIndex = 70;
            this.groupBox68.TabStop = false;
            // 
            // groupBox70
            // 
            this.groupBox70.Controls.Add(this.gbh8320lhggcys);
            this.groupBox70.Controls.Add(this.gbh8321fctsyly);
            this.groupBox70.Controls.Add(this.gbh8323dxwqbhxkf);
            this.groupBox70.Controls.Add(this.gbh8317wsqjysxl);
            this.groupBox70.Controls.Add(this.label78);
            this.groupBox70.Controls.Add(this.label79);
            this.groupBox70.Controls.Add(this.label80);
            this.groupBox70.Controls.Add(this.label81);
            this.groupBox70.Location = new System.Drawing.Point(97, 447);
            this.groupBox70.Name = "groupBox70";
            this.groupBox70.Size = new System.Drawing.Size(536, 160);
            this.groupBox70.TabIndex = 67;
            this.groupBox70.TabStop = false;

            // 
            // gbh8320lhggcys
            // 
            this.gbh8320lhggcys.Controls.Add(this.radioButton147);
            this.gbh8320lhggcys.Controls.Add(this.radioButton148);
            this.gbh8320lhggcys.Location = new System.Drawing.Point(408, 45);
            this.gbh8320lhggcys.Name = "gbh8320lhggcys";
            this.gbh8320lhggcys.Size = new System.Drawing.Size(122, 36);
            this.gbh8320lhggcys.TabIndex = 64;
            this.gbh8320lhggcys.TabStop = false;

            // 
            // radioButton147
            // 
            this.radioButton147.AutoSize = true;
            this.radioButton147.Location = new System.Drawing.Point(54, 15);
            this.radioButton147.Name = "radioButton147";
            this.radioButton147.Size = new System.Drawing.Size(59, 16);
            this.radioButton147.TabIndex = 54;
            this.radioButton147.TabStop = true;
            this.radioButton147.Text = "不达标";
            this.radioButton147.UseVisualStyleBackColor = true;
            // 
            // radioButton148
            // 
            this.radioButton148.AutoSize = true;
            this.radioButton148.Location = new System.Drawing.Point(5, 15);
            this.radioButton148.Name = "radioButton148";
            this.radioButton148.Size = new System.Drawing.Size(47, 16);
            this.radioButton148.TabIndex = 53;
            this.radioButton148.TabStop = true;
            this.radioButton148.Text = "达标";
            this.radioButton148.UseVisualStyleBackColor = true;
            // 
            // gbh8321fctsyly
            // 
            this.gbh8321fctsyly.Controls.Add(this.radioButton153);
            this.gbh8321fctsyly.Controls.Add(this.radioButton154);
            this.gbh8321fctsyly.Location = new System.Drawing.Point(408, 81);
            this.gbh8321fctsyly.Name = "gbh8321fctsyly";
            this.gbh8321fctsyly.Size = new System.Drawing.Size(122, 36);
            this.gbh8321fctsyly.TabIndex = 64;
            this.gbh8321fctsyly.TabStop = false;

            // 
            // radioButton153
            // 
            this.radioButton153.AutoSize = true;
            this.radioButton153.Location = new System.Drawing.Point(54, 15);
            this.radioButton153.Name = "radioButton153";
            this.radioButton153.Size = new System.Drawing.Size(59, 16);
            this.radioButton153.TabIndex = 54;
            this.radioButton153.TabStop = true;
            this.radioButton153.Text = "不达标";
            this.radioButton153.UseVisualStyleBackColor = true;
            // 
            // radioButton154
            // 
            this.radioButton154.AutoSize = true;
            this.radioButton154.Location = new System.Drawing.Point(5, 15);
            this.radioButton154.Name = "radioButton154";
            this.radioButton154.Size = new System.Drawing.Size(47, 16);
            this.radioButton154.TabIndex = 53;
            this.radioButton154.TabStop = true;
            this.radioButton154.Text = "达标";
            this.radioButton154.UseVisualStyleBackColor = true;
            // 
            // gbh8323dxwqbhxkf
            // 
            this.gbh8323dxwqbhxkf.Controls.Add(this.radioButton155);
            this.gbh8323dxwqbhxkf.Controls.Add(this.radioButton156);
            this.gbh8323dxwqbhxkf.Location = new System.Drawing.Point(408, 118);
            this.gbh8323dxwqbhxkf.Name = "gbh8323dxwqbhxkf";
            this.gbh8323dxwqbhxkf.Size = new System.Drawing.Size(122, 36);
            this.gbh8323dxwqbhxkf.TabIndex = 68;
            this.gbh8323dxwqbhxkf.TabStop = false;

            // 
            // radioButton155
            // 
            this.radioButton155.AutoSize = true;
            this.radioButton155.Location = new System.Drawing.Point(54, 15);
            this.radioButton155.Name = "radioButton155";
            this.radioButton155.Size = new System.Drawing.Size(59, 16);
            this.radioButton155.TabIndex = 54;
            this.radioButton155.TabStop = true;
            this.radioButton155.Text = "不达标";
            this.radioButton155.UseVisualStyleBackColor = true;
            // 
            // radioButton156
            // 
            this.radioButton156.AutoSize = true;
            this.radioButton156.Location = new System.Drawing.Point(5, 15);
            this.radioButton156.Name = "radioButton156";
            this.radioButton156.Size = new System.Drawing.Size(47, 16);
            this.radioButton156.TabIndex = 53;
            this.radioButton156.TabStop = true;
            this.radioButton156.Text = "达标";
            this.radioButton156.UseVisualStyleBackColor = true;
            // 
            // gbh8317wsqjysxl
            // 
            this.gbh8317wsqjysxl.Controls.Add(this.radioButton157);
            this.gbh8317wsqjysxl.Controls.Add(this.radioButton158);
            this.gbh8317wsqjysxl.Location = new System.Drawing.Point(408, 9);
            this.gbh8317wsqjysxl.Name = "gbh8317wsqjysxl";
            this.gbh8317wsqjysxl.Size = new System.Drawing.Size(122, 36);
            this.gbh8317wsqjysxl.TabIndex = 63;
            this.gbh8317wsqjysxl.TabStop = false;

            // 
            // radioButton157
            // 
            this.radioButton157.AutoSize = true;
            this.radioButton157.Location = new System.Drawing.Point(54, 15);
            this.radioButton157.Name = "radioButton157";
            this.radioButton157.Size = new System.Drawing.Size(59, 16);
            this.radioButton157.TabIndex = 54;
            this.radioButton157.TabStop = true;
            this.radioButton157.Text = "不达标";
            this.radioButton157.UseVisualStyleBackColor = true;
            // 
            // radioButton158
            // 
            this.radioButton158.AutoSize = true;
            this.radioButton158.Location = new System.Drawing.Point(5, 15);
            this.radioButton158.Name = "radioButton158";
            this.radioButton158.Size = new System.Drawing.Size(47, 16);
            this.radioButton158.TabIndex = 53;
            this.radioButton158.TabStop = true;
            this.radioButton158.Text = "达标";
            this.radioButton158.UseVisualStyleBackColor = true;
            // 
            // label78
            // 
            this.label78.AutoSize = true;
            this.label78.Location = new System.Drawing.Point(5, 93);
            this.label78.Name = "label78";
            this.label78.Size = new System.Drawing.Size(155, 12);
            this.label78.TabIndex = 19;
            this.label78.Text = "8.3.21【S】非传统水源利用";
            // 
            // label79
            // 
            this.label79.AutoSize = true;
            this.label79.Location = new System.Drawing.Point(5, 130);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(179, 12);
            this.label79.TabIndex = 65;
            this.label79.Text = "8.3.23【S】地下温泉保护性开发";
            // 
            // label80
            // 
            this.label80.AutoSize = true;
            this.label80.Location = new System.Drawing.Point(5, 57);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(317, 12);
            this.label80.TabIndex = 18;
            this.label80.Text = "8.3.20（2）【S】绿化灌溉采用湿度传感器或雨天关闭装置";
            // 
            // label81
            // 
            this.label81.AutoSize = true;
            this.label81.Location = new System.Drawing.Point(5, 21);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(227, 12);
            this.label81.TabIndex = 17;
            this.label81.Text = "8.3.17【S】卫生器具用水效率不低于二级";
            // 
            // label82
            // 
            this.label82.AutoSize = true;
            this.label82.Font = new System.Drawing.Font("宋体", 13F);
            this.label82.Location = new System.Drawing.Point(14, 518);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(62, 18);
            this.label82.TabIndex = 66;
            this.label82.Text = "可选项";
            // 
            // groupBox79
            // 
            this.groupBox79.Controls.Add(this.gbh8316ysjl);
            this.groupBox79.Controls.Add(this.gbh8322jgstbsy);
            this.groupBox79.Controls.Add(this.gbh8314bmgwlscs);
            this.groupBox79.Controls.Add(this.gbh8315jyxljscs);
            this.groupBox79.Controls.Add(this.gbh8320lhjsgg);
            this.groupBox79.Controls.Add(this.label87);
            this.groupBox79.Controls.Add(this.label88);
            this.groupBox79.Controls.Add(this.label89);
            this.groupBox79.Controls.Add(this.label90);
            this.groupBox79.Controls.Add(this.gbh643jzktxhlqsxtjs);
            this.groupBox79.Controls.Add(this.label91);
            this.groupBox79.Controls.Add(this.label92);
            this.groupBox79.Location = new System.Drawing.Point(97, 208);
            this.groupBox79.Name = "groupBox79";
            this.groupBox79.Size = new System.Drawing.Size(536, 233);
            this.groupBox79.TabIndex = 65;
            this.groupBox79.TabStop = false;

            // 
            // gbh8316ysjl
            // 
            this.gbh8316ysjl.Controls.Add(this.radioButton168);
            this.gbh8316ysjl.Controls.Add(this.radioButton169);
            this.gbh8316ysjl.Controls.Add(this.radioButton170);
            this.gbh8316ysjl.Location = new System.Drawing.Point(336, 119);
            this.gbh8316ysjl.Name = "gbh8316ysjl";
            this.gbh8316ysjl.Size = new System.Drawing.Size(194, 36);
            this.gbh8316ysjl.TabIndex = 59;
            this.gbh8316ysjl.TabStop = false;

            // 
            // radioButton168
            // 
            this.radioButton168.AutoSize = true;
            this.radioButton168.Location = new System.Drawing.Point(129, 14);
            this.radioButton168.Name = "radioButton168";
            this.radioButton168.Size = new System.Drawing.Size(59, 16);
            this.radioButton168.TabIndex = 55;
            this.radioButton168.TabStop = true;
            this.radioButton168.Text = "不适用";
            this.radioButton168.UseVisualStyleBackColor = true;
            // 
            // radioButton169
            // 
            this.radioButton169.AutoSize = true;
            this.radioButton169.Location = new System.Drawing.Point(61, 14);
            this.radioButton169.Name = "radioButton169";
            this.radioButton169.Size = new System.Drawing.Size(59, 16);
            this.radioButton169.TabIndex = 54;
            this.radioButton169.TabStop = true;
            this.radioButton169.Text = "不达标";
            this.radioButton169.UseVisualStyleBackColor = true;
            // 
            // radioButton170
            // 
            this.radioButton170.AutoSize = true;
            this.radioButton170.Location = new System.Drawing.Point(5, 14);
            this.radioButton170.Name = "radioButton170";
            this.radioButton170.Size = new System.Drawing.Size(47, 16);
            this.radioButton170.TabIndex = 53;
            this.radioButton170.TabStop = true;
            this.radioButton170.Text = "达标";
            this.radioButton170.UseVisualStyleBackColor = true;
            // 
            // gbh8322jgstbsy
            // 
            this.gbh8322jgstbsy.Controls.Add(this.radioButton171);
            this.gbh8322jgstbsy.Controls.Add(this.radioButton172);
            this.gbh8322jgstbsy.Controls.Add(this.radioButton173);
            this.gbh8322jgstbsy.Location = new System.Drawing.Point(336, 193);
            this.gbh8322jgstbsy.Name = "gbh8322jgstbsy";
            this.gbh8322jgstbsy.Size = new System.Drawing.Size(194, 36);
            this.gbh8322jgstbsy.TabIndex = 61;
            this.gbh8322jgstbsy.TabStop = false;

            // 
            // radioButton171
            // 
            this.radioButton171.AutoSize = true;
            this.radioButton171.Location = new System.Drawing.Point(129, 14);
            this.radioButton171.Name = "radioButton171";
            this.radioButton171.Size = new System.Drawing.Size(59, 16);
            this.radioButton171.TabIndex = 55;
            this.radioButton171.TabStop = true;
            this.radioButton171.Text = "不适用";
            this.radioButton171.UseVisualStyleBackColor = true;
            // 
            // radioButton172
            // 
            this.radioButton172.AutoSize = true;
            this.radioButton172.Location = new System.Drawing.Point(61, 14);
            this.radioButton172.Name = "radioButton172";
            this.radioButton172.Size = new System.Drawing.Size(59, 16);
            this.radioButton172.TabIndex = 54;
            this.radioButton172.TabStop = true;
            this.radioButton172.Text = "不达标";
            this.radioButton172.UseVisualStyleBackColor = true;
            // 
            // radioButton173
            // 
            this.radioButton173.AutoSize = true;
            this.radioButton173.Location = new System.Drawing.Point(5, 14);
            this.radioButton173.Name = "radioButton173";
            this.radioButton173.Size = new System.Drawing.Size(47, 16);
            this.radioButton173.TabIndex = 53;
            this.radioButton173.TabStop = true;
            this.radioButton173.Text = "达标";
            this.radioButton173.UseVisualStyleBackColor = true;
            // 
            // gbh8314bmgwlscs
            // 
            this.gbh8314bmgwlscs.Controls.Add(this.radioButton174);
            this.gbh8314bmgwlscs.Controls.Add(this.radioButton175);
            this.gbh8314bmgwlscs.Controls.Add(this.radioButton176);
            this.gbh8314bmgwlscs.Location = new System.Drawing.Point(336, 45);
            this.gbh8314bmgwlscs.Name = "gbh8314bmgwlscs";
            this.gbh8314bmgwlscs.Size = new System.Drawing.Size(194, 36);
            this.gbh8314bmgwlscs.TabIndex = 57;
            this.gbh8314bmgwlscs.TabStop = false;

            // 
            // radioButton174
            // 
            this.radioButton174.AutoSize = true;
            this.radioButton174.Location = new System.Drawing.Point(129, 14);
            this.radioButton174.Name = "radioButton174";
            this.radioButton174.Size = new System.Drawing.Size(59, 16);
            this.radioButton174.TabIndex = 55;
            this.radioButton174.TabStop = true;
            this.radioButton174.Text = "不适用";
            this.radioButton174.UseVisualStyleBackColor = true;
            // 
            // radioButton175
            // 
            this.radioButton175.AutoSize = true;
            this.radioButton175.Location = new System.Drawing.Point(61, 14);
            this.radioButton175.Name = "radioButton175";
            this.radioButton175.Size = new System.Drawing.Size(59, 16);
            this.radioButton175.TabIndex = 54;
            this.radioButton175.TabStop = true;
            this.radioButton175.Text = "不达标";
            this.radioButton175.UseVisualStyleBackColor = true;
            // 
            // radioButton176
            // 
            this.radioButton176.AutoSize = true;
            this.radioButton176.Location = new System.Drawing.Point(5, 14);
            this.radioButton176.Name = "radioButton176";
            this.radioButton176.Size = new System.Drawing.Size(47, 16);
            this.radioButton176.TabIndex = 53;
            this.radioButton176.TabStop = true;
            this.radioButton176.Text = "达标";
            this.radioButton176.UseVisualStyleBackColor = true;
            // 
            // gbh8315jyxljscs
            // 
            this.gbh8315jyxljscs.Controls.Add(this.radioButton180);
            this.gbh8315jyxljscs.Controls.Add(this.radioButton181);
            this.gbh8315jyxljscs.Controls.Add(this.radioButton182);
            this.gbh8315jyxljscs.Location = new System.Drawing.Point(336, 82);
            this.gbh8315jyxljscs.Name = "gbh8315jyxljscs";
            this.gbh8315jyxljscs.Size = new System.Drawing.Size(194, 36);
            this.gbh8315jyxljscs.TabIndex = 58;
            this.gbh8315jyxljscs.TabStop = false;

            // 
            // radioButton180
            // 
            this.radioButton180.AutoSize = true;
            this.radioButton180.Location = new System.Drawing.Point(129, 14);
            this.radioButton180.Name = "radioButton180";
            this.radioButton180.Size = new System.Drawing.Size(59, 16);
            this.radioButton180.TabIndex = 55;
            this.radioButton180.TabStop = true;
            this.radioButton180.Text = "不适用";
            this.radioButton180.UseVisualStyleBackColor = true;
            // 
            // radioButton181
            // 
            this.radioButton181.AutoSize = true;
            this.radioButton181.Location = new System.Drawing.Point(61, 14);
            this.radioButton181.Name = "radioButton181";
            this.radioButton181.Size = new System.Drawing.Size(59, 16);
            this.radioButton181.TabIndex = 54;
            this.radioButton181.TabStop = true;
            this.radioButton181.Text = "不达标";
            this.radioButton181.UseVisualStyleBackColor = true;
            // 
            // radioButton182
            // 
            this.radioButton182.AutoSize = true;
            this.radioButton182.Location = new System.Drawing.Point(5, 14);
            this.radioButton182.Name = "radioButton182";
            this.radioButton182.Size = new System.Drawing.Size(47, 16);
            this.radioButton182.TabIndex = 53;
            this.radioButton182.TabStop = true;
            this.radioButton182.Text = "达标";
            this.radioButton182.UseVisualStyleBackColor = true;
            // 
            // gbh8320lhjsgg
            // 
            this.gbh8320lhjsgg.Controls.Add(this.radioButton183);
            this.gbh8320lhjsgg.Controls.Add(this.radioButton184);
            this.gbh8320lhjsgg.Controls.Add(this.radioButton185);
            this.gbh8320lhjsgg.Location = new System.Drawing.Point(336, 156);
            this.gbh8320lhjsgg.Name = "gbh8320lhjsgg";
            this.gbh8320lhjsgg.Size = new System.Drawing.Size(194, 36);
            this.gbh8320lhjsgg.TabIndex = 60;
            this.gbh8320lhjsgg.TabStop = false;

            // 
            // radioButton183
            // 
            this.radioButton183.AutoSize = true;
            this.radioButton183.Location = new System.Drawing.Point(129, 14);
            this.radioButton183.Name = "radioButton183";
            this.radioButton183.Size = new System.Drawing.Size(59, 16);
            this.radioButton183.TabIndex = 55;
            this.radioButton183.TabStop = true;
            this.radioButton183.Text = "不适用";
            this.radioButton183.UseVisualStyleBackColor = true;
            // 
            // radioButton184
            // 
            this.radioButton184.AutoSize = true;
            this.radioButton184.Location = new System.Drawing.Point(61, 14);
            this.radioButton184.Name = "radioButton184";
            this.radioButton184.Size = new System.Drawing.Size(59, 16);
            this.radioButton184.TabIndex = 54;
            this.radioButton184.TabStop = true;
            this.radioButton184.Text = "不达标";
            this.radioButton184.UseVisualStyleBackColor = true;
            // 
            // radioButton185
            // 
            this.radioButton185.AutoSize = true;
            this.radioButton185.Location = new System.Drawing.Point(5, 14);
            this.radioButton185.Name = "radioButton185";
            this.radioButton185.Size = new System.Drawing.Size(47, 16);
            this.radioButton185.TabIndex = 53;
            this.radioButton185.TabStop = true;
            this.radioButton185.Text = "达标";
            this.radioButton185.UseVisualStyleBackColor = true;
            // 
            // label87
            // 
            this.label87.AutoSize = true;
            this.label87.Location = new System.Drawing.Point(5, 205);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(263, 12);
            this.label87.TabIndex = 61;
            this.label87.Text = "8.3.22【S】景观水体补水源与水质安全保障措施";
            // 
            // label88
            // 
            this.label88.AutoSize = true;
            this.label88.Location = new System.Drawing.Point(5, 168);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(173, 12);
            this.label88.TabIndex = 60;
            this.label88.Text = "8.3.20（1）【S】绿化节水灌溉";
            // 
            // label89
            // 
            this.label89.AutoSize = true;
            this.label89.Location = new System.Drawing.Point(5, 131);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(119, 12);
            this.label89.TabIndex = 59;
            this.label89.Text = "8.3.16【S】用水计量";
            // 
            // label90
            // 
            this.label90.AutoSize = true;
            this.label90.Location = new System.Drawing.Point(5, 94);
            this.label90.Name = "label90";
            this.label90.Size = new System.Drawing.Size(167, 12);
            this.label90.TabIndex = 57;
            this.label90.Text = "8.3.15【S】减压限流节水措施";
            // 
            // gbh643jzktxhlqsxtjs
            // 
            this.gbh643jzktxhlqsxtjs.Controls.Add(this.radioButton186);
            this.gbh643jzktxhlqsxtjs.Controls.Add(this.radioButton187);
            this.gbh643jzktxhlqsxtjs.Controls.Add(this.radioButton188);
            this.gbh643jzktxhlqsxtjs.Location = new System.Drawing.Point(336, 8);
            this.gbh643jzktxhlqsxtjs.Name = "gbh643jzktxhlqsxtjs";
            this.gbh643jzktxhlqsxtjs.Size = new System.Drawing.Size(194, 36);
            this.gbh643jzktxhlqsxtjs.TabIndex = 56;
            this.gbh643jzktxhlqsxtjs.TabStop = false;

            // 
            // radioButton186
            // 
            this.radioButton186.AutoSize = true;
            this.radioButton186.Location = new System.Drawing.Point(129, 14);
            this.radioButton186.Name = "radioButton186";
            this.radioButton186.Size = new System.Drawing.Size(59, 16);
            this.radioButton186.TabIndex = 55;
            this.radioButton186.TabStop = true;
            this.radioButton186.Text = "不适用";
            this.radioButton186.UseVisualStyleBackColor = true;
            // 
            // radioButton187
            // 
            this.radioButton187.AutoSize = true;
            this.radioButton187.Location = new System.Drawing.Point(61, 14);
            this.radioButton187.Name = "radioButton187";
            this.radioButton187.Size = new System.Drawing.Size(59, 16);
            this.radioButton187.TabIndex = 54;
            this.radioButton187.TabStop = true;
            this.radioButton187.Text = "不达标";
            this.radioButton187.UseVisualStyleBackColor = true;
            // 
            // radioButton188
            // 
            this.radioButton188.AutoSize = true;
        }
        #endregion
    }
}
