using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using UploadOperationLogic;

namespace EnergyConservation
{
    /// <summary>
    /// 民用建筑节能设计达标表（居住建筑）的摘要说明。
    /// </summary>
    internal partial class HouseDesignRSinfo : baseForm
    {
        private  void InitializeComponentPart4()
        {
            radioButton88.UseVisualStyleBackColor = true;
            // 
            // label62
            // 
            label62.AutoSize = true;
            label62.Location = new System.Drawing.Point(5, 711);
            label62.Name = "label62";
            label62.Size = new System.Drawing.Size(221, 12);
            label62.TabIndex = 72;
            label62.Text = "6.5.6【T】房间空调器（热泵型）能效比";
            // 
            // gbh654sdyrbjzzhxnxs
            // 
            gbh654sdyrbjzzhxnxs.Controls.Add( radioButton105 );
            gbh654sdyrbjzzhxnxs.Controls.Add( radioButton106 );
            gbh654sdyrbjzzhxnxs.Location = new System.Drawing.Point(408, 626);
            gbh654sdyrbjzzhxnxs.Name = "gbh654sdyrbjzzhxnxs";
            gbh654sdyrbjzzhxnxs.Size = new System.Drawing.Size(122, 36);
            gbh654sdyrbjzzhxnxs.TabIndex = 94;
            gbh654sdyrbjzzhxnxs.TabStop = false;
            // 
            // radioButton105
            // 
            radioButton105.AutoSize = true;
            radioButton105.Location = new System.Drawing.Point(54, 15);
            radioButton105.Name = "radioButton105";
            radioButton105.Size = new System.Drawing.Size(59, 16);
            radioButton105.TabIndex = 54;
            radioButton105.TabStop = true;
            radioButton105.Text = "不适用";
            radioButton105.UseVisualStyleBackColor = true;
            // 
            // radioButton106
            // 
            radioButton106.AutoSize = true;
            radioButton106.Location = new System.Drawing.Point(5, 15);
            radioButton106.Name = "radioButton106";
            radioButton106.Size = new System.Drawing.Size(47, 16);
            radioButton106.TabIndex = 53;
            radioButton106.TabStop = true;
            radioButton106.Text = "达标";
            radioButton106.UseVisualStyleBackColor = true;
            // 
            // gbh657zskhxfjkqtjq
            // 
            gbh657zskhxfjkqtjq.Controls.Add( radioButton119 );
            gbh657zskhxfjkqtjq.Controls.Add( radioButton120 );
            gbh657zskhxfjkqtjq.Location = new System.Drawing.Point(408, 735);
            gbh657zskhxfjkqtjq.Name = "gbh657zskhxfjkqtjq";
            gbh657zskhxfjkqtjq.Size = new System.Drawing.Size(122, 36);
            gbh657zskhxfjkqtjq.TabIndex = 76;
            gbh657zskhxfjkqtjq.TabStop = false;
            // 
            // radioButton119
            // 
            radioButton119.AutoSize = true;
            radioButton119.Location = new System.Drawing.Point(54, 15);
            radioButton119.Name = "radioButton119";
            radioButton119.Size = new System.Drawing.Size(59, 16);
            radioButton119.TabIndex = 54;
            radioButton119.TabStop = true;
            radioButton119.Text = "不适用";
            radioButton119.UseVisualStyleBackColor = true;
            // 
            // radioButton120
            // 
            radioButton120.AutoSize = true;
            radioButton120.Location = new System.Drawing.Point(5, 15);
            radioButton120.Name = "radioButton120";
            radioButton120.Size = new System.Drawing.Size(47, 16);
            radioButton120.TabIndex = 53;
            radioButton120.TabStop = true;
            radioButton120.Text = "达标";
            radioButton120.UseVisualStyleBackColor = true;
            // 
            // gbh611jzgrktfhjs
            // 
            gbh611jzgrktfhjs.Controls.Add( radioButton93 );
            gbh611jzgrktfhjs.Controls.Add( radioButton94 );
            gbh611jzgrktfhjs.Location = new System.Drawing.Point(408, 408);
            gbh611jzgrktfhjs.Name = "gbh611jzgrktfhjs";
            gbh611jzgrktfhjs.Size = new System.Drawing.Size(122, 36);
            gbh611jzgrktfhjs.TabIndex = 82;
            gbh611jzgrktfhjs.TabStop = false;
            // 
            // radioButton93
            // 
            radioButton93.AutoSize = true;
            radioButton93.Location = new System.Drawing.Point(54, 15);
            radioButton93.Name = "radioButton93";
            radioButton93.Size = new System.Drawing.Size(59, 16);
            radioButton93.TabIndex = 54;
            radioButton93.TabStop = true;
            radioButton93.Text = "不适用";
            radioButton93.UseVisualStyleBackColor = true;
            // 
            // radioButton94
            // 
            radioButton94.AutoSize = true;
            radioButton94.Location = new System.Drawing.Point(5, 15);
            radioButton94.Name = "radioButton94";
            radioButton94.Size = new System.Drawing.Size(47, 16);
            radioButton94.TabIndex = 53;
            radioButton94.TabStop = true;
            radioButton94.Text = "达标";
            radioButton94.UseVisualStyleBackColor = true;
            // 
            // label61
            // 
            label61.AutoSize = true;
            label61.Location = new System.Drawing.Point(5, 784);
            label61.Name = "label61";
            label61.Size = new System.Drawing.Size(251, 12);
            label61.TabIndex = 77;
            label61.Text = "6.5.8【T】多联式空调（热泵）机组IPLV（C）";
            // 
            // gbh612jzgrktfswkfhjl
            // 
            gbh612jzgrktfswkfhjl.Controls.Add( radioButton111 );
            gbh612jzgrktfswkfhjl.Controls.Add( radioButton112 );
            gbh612jzgrktfswkfhjl.Location = new System.Drawing.Point(408, 445);
            gbh612jzgrktfswkfhjl.Name = "gbh612jzgrktfswkfhjl";
            gbh612jzgrktfswkfhjl.Size = new System.Drawing.Size(122, 36);
            gbh612jzgrktfswkfhjl.TabIndex = 86;
            gbh612jzgrktfswkfhjl.TabStop = false;
            // 
            // radioButton111
            // 
            radioButton111.AutoSize = true;
            radioButton111.Location = new System.Drawing.Point(54, 15);
            radioButton111.Name = "radioButton111";
            radioButton111.Size = new System.Drawing.Size(59, 16);
            radioButton111.TabIndex = 54;
            radioButton111.TabStop = true;
            radioButton111.Text = "不适用";
            radioButton111.UseVisualStyleBackColor = true;
            // 
            // radioButton112
            // 
            radioButton112.AutoSize = true;
            radioButton112.Location = new System.Drawing.Point(5, 15);
            radioButton112.Name = "radioButton112";
            radioButton112.Size = new System.Drawing.Size(47, 16);
            radioButton112.TabIndex = 53;
            radioButton112.TabStop = true;
            radioButton112.Text = "达标";
            radioButton112.UseVisualStyleBackColor = true;
            // 
            // label60
            // 
            label60.AutoSize = true;
            label60.Location = new System.Drawing.Point(5, 747);
            label60.Name = "label60";
            label60.Size = new System.Drawing.Size(281, 12);
            label60.TabIndex = 73;
            label60.Text = "6.5.7【T】转速可控型房间空气调节器能源消耗效率";
            // 
            // gbh615fjsbnxxd
            // 
            gbh615fjsbnxxd.Controls.Add( radioButton107 );
            gbh615fjsbnxxd.Controls.Add( radioButton108 );
            gbh615fjsbnxxd.Location = new System.Drawing.Point(408, 517);
            gbh615fjsbnxxd.Name = "gbh615fjsbnxxd";
            gbh615fjsbnxxd.Size = new System.Drawing.Size(122, 36);
            gbh615fjsbnxxd.TabIndex = 88;
            gbh615fjsbnxxd.TabStop = false;
            // 
            // radioButton107
            // 
            radioButton107.AutoSize = true;
            radioButton107.Location = new System.Drawing.Point(54, 15);
            radioButton107.Name = "radioButton107";
            radioButton107.Size = new System.Drawing.Size(59, 16);
            radioButton107.TabIndex = 54;
            radioButton107.TabStop = true;
            radioButton107.Text = "不适用";
            radioButton107.UseVisualStyleBackColor = true;
            // 
            // radioButton108
            // 
            radioButton108.AutoSize = true;
            radioButton108.Location = new System.Drawing.Point(5, 15);
            radioButton108.Name = "radioButton108";
            radioButton108.Size = new System.Drawing.Size(47, 16);
            radioButton108.TabIndex = 53;
            radioButton108.TabStop = true;
            radioButton108.Text = "达标";
            radioButton108.UseVisualStyleBackColor = true;
            // 
            // gbh658dlsktjz
            // 
            gbh658dlsktjz.Controls.Add( radioButton121 );
            gbh658dlsktjz.Controls.Add( radioButton122 );
            gbh658dlsktjz.Location = new System.Drawing.Point(408, 772);
            gbh658dlsktjz.Name = "gbh658dlsktjz";
            gbh658dlsktjz.Size = new System.Drawing.Size(122, 36);
            gbh658dlsktjz.TabIndex = 80;
            gbh658dlsktjz.TabStop = false;
            // 
            // radioButton121
            // 
            radioButton121.AutoSize = true;
            radioButton121.Location = new System.Drawing.Point(54, 15);
            radioButton121.Name = "radioButton121";
            radioButton121.Size = new System.Drawing.Size(59, 16);
            radioButton121.TabIndex = 54;
            radioButton121.TabStop = true;
            radioButton121.Text = "不适用";
            radioButton121.UseVisualStyleBackColor = true;
            // 
            // radioButton122
            // 
            radioButton122.AutoSize = true;
            radioButton122.Location = new System.Drawing.Point(5, 15);
            radioButton122.Name = "radioButton122";
            radioButton122.Size = new System.Drawing.Size(47, 16);
            radioButton122.TabIndex = 53;
            radioButton122.TabStop = true;
            radioButton122.Text = "达标";
            radioButton122.UseVisualStyleBackColor = true;
            // 
            // gbh428mqqmxdj
            // 
            gbh428mqqmxdj.Controls.Add( radioButton37 );
            gbh428mqqmxdj.Controls.Add( radioButton44 );
            gbh428mqqmxdj.Location = new System.Drawing.Point(408, 190);
            gbh428mqqmxdj.Name = "gbh428mqqmxdj";
            gbh428mqqmxdj.Size = new System.Drawing.Size(122, 36);
            gbh428mqqmxdj.TabIndex = 70;
            gbh428mqqmxdj.TabStop = false;
            // 
            // radioButton37
            // 
            radioButton37.AutoSize = true;
            radioButton37.Location = new System.Drawing.Point(54, 15);
            radioButton37.Name = "radioButton37";
            radioButton37.Size = new System.Drawing.Size(59, 16);
            radioButton37.TabIndex = 54;
            radioButton37.TabStop = true;
            radioButton37.Text = "不适用";
            radioButton37.UseVisualStyleBackColor = true;
            // 
            // radioButton44
            // 
            radioButton44.AutoSize = true;
            radioButton44.Location = new System.Drawing.Point(5, 15);
            radioButton44.Name = "radioButton44";
            radioButton44.Size = new System.Drawing.Size(47, 16);
            radioButton44.TabIndex = 53;
            radioButton44.TabStop = true;
            radioButton44.Text = "达标";
            radioButton44.UseVisualStyleBackColor = true;
            // 
            // label59
            // 
            label59.AutoSize = true;
            label59.Location = new System.Drawing.Point(5, 820);
            label59.Name = "label59";
            label59.Size = new System.Drawing.Size(251, 12);
            label59.TabIndex = 78;
            label59.Text = "6.5.10【T】燃气热水器、供暖炉、锅炉热效率";
            // 
            // label57
            // 
            label57.AutoSize = true;
            label57.Location = new System.Drawing.Point(5, 457);
            label57.Name = "label57";
            label57.Size = new System.Drawing.Size(245, 12);
            label57.TabIndex = 83;
            label57.Text = "6.1.2【T】集中供暖空调分室温控和分户计量";
            // 
            // label58
            // 
            label58.AutoSize = true;
            label58.Location = new System.Drawing.Point(5, 856);
            label58.Name = "label58";
            label58.Size = new System.Drawing.Size(293, 12);
            label58.TabIndex = 79;
            label58.Text = "7.0.1【D】毛坯房公共部分照明功率密度不高于现行值";
            // 
            // gbh434zrtfjpfksj
            // 
            gbh434zrtfjpfksj.Controls.Add( radioButton95 );
            gbh434zrtfjpfksj.Controls.Add( radioButton96 );
            gbh434zrtfjpfksj.Location = new System.Drawing.Point(408, 299);
            gbh434zrtfjpfksj.Name = "gbh434zrtfjpfksj";
            gbh434zrtfjpfksj.Size = new System.Drawing.Size(122, 36);
            gbh434zrtfjpfksj.TabIndex = 76;
            gbh434zrtfjpfksj.TabStop = false;
            // 
            // radioButton95
            // 
            radioButton95.AutoSize = true;
            radioButton95.Location = new System.Drawing.Point(54, 15);
            radioButton95.Name = "radioButton95";
            radioButton95.Size = new System.Drawing.Size(59, 16);
            radioButton95.TabIndex = 54;
            radioButton95.TabStop = true;
            radioButton95.Text = "不适用";
            radioButton95.UseVisualStyleBackColor = true;
            // 
            // radioButton96
            // 
            radioButton96.AutoSize = true;
            radioButton96.Location = new System.Drawing.Point(5, 15);
            radioButton96.Name = "radioButton96";
            radioButton96.Size = new System.Drawing.Size(47, 16);
            radioButton96.TabIndex = 53;
            radioButton96.TabStop = true;
            radioButton96.Text = "达标";
            radioButton96.UseVisualStyleBackColor = true;
            // 
            // gbh652zqysxhls
            // 
            gbh652zqysxhls.Controls.Add( radioButton109 );
            gbh652zqysxhls.Controls.Add( radioButton110 );
            gbh652zqysxhls.Location = new System.Drawing.Point(408, 554);
            gbh652zqysxhls.Name = "gbh652zqysxhls";
            gbh652zqysxhls.Size = new System.Drawing.Size(122, 36);
            gbh652zqysxhls.TabIndex = 92;
            gbh652zqysxhls.TabStop = false;
            // 
            // radioButton109
            // 
            radioButton109.AutoSize = true;
            radioButton109.Location = new System.Drawing.Point(54, 15);
            radioButton109.Name = "radioButton109";
            radioButton109.Size = new System.Drawing.Size(59, 16);
            radioButton109.TabIndex = 54;
            radioButton109.TabStop = true;
            radioButton109.Text = "不适用";
            radioButton109.UseVisualStyleBackColor = true;
            // 
            // radioButton110
            // 
            radioButton110.AutoSize = true;
            radioButton110.Location = new System.Drawing.Point(5, 15);
            radioButton110.Name = "radioButton110";
            radioButton110.Size = new System.Drawing.Size(47, 16);
            radioButton110.TabIndex = 53;
            radioButton110.TabStop = true;
            radioButton110.Text = "达标";
            radioButton110.UseVisualStyleBackColor = true;
            // 
            // gbh423jzcqbxz
            // 
            gbh423jzcqbxz.Controls.Add( radioButton89 );
            gbh423jzcqbxz.Controls.Add( radioButton90 );
            gbh423jzcqbxz.Location = new System.Drawing.Point(408, 81);
            gbh423jzcqbxz.Name = "gbh423jzcqbxz";
            gbh423jzcqbxz.Size = new System.Drawing.Size(122, 36);
            gbh423jzcqbxz.TabIndex = 64;
            gbh423jzcqbxz.TabStop = false;
            // 
            // radioButton89
            // 
            radioButton89.AutoSize = true;
            radioButton89.Location = new System.Drawing.Point(54, 15);
            radioButton89.Name = "radioButton89";
            radioButton89.Size = new System.Drawing.Size(59, 16);
            radioButton89.TabIndex = 54;
            radioButton89.TabStop = true;
            radioButton89.Text = "不适用";
            radioButton89.UseVisualStyleBackColor = true;
            // 
            // radioButton90
            // 
            radioButton90.AutoSize = true;
            radioButton90.Location = new System.Drawing.Point(5, 15);
            radioButton90.Name = "radioButton90";
            radioButton90.Size = new System.Drawing.Size(47, 16);
            radioButton90.TabIndex = 53;
            radioButton90.TabStop = true;
            radioButton90.Text = "达标";
            radioButton90.UseVisualStyleBackColor = true;
            // 
            // label56
            // 
            label56.AutoSize = true;
            label56.Location = new System.Drawing.Point(5, 493);
            label56.Name = "label56";
            label56.Size = new System.Drawing.Size(149, 12);
            label56.TabIndex = 84;
            label56.Text = "6.1.4【T】电直接加热设备";
            // 
            // gbh501whzgrgxnzhbd
            // 
            gbh501whzgrgxnzhbd.Controls.Add( radioButton97 );
            gbh501whzgrgxnzhbd.Controls.Add( radioButton98 );
            gbh501whzgrgxnzhbd.Location = new System.Drawing.Point(408, 336);
            gbh501whzgrgxnzhbd.Name = "gbh501whzgrgxnzhbd";
            gbh501whzgrgxnzhbd.Size = new System.Drawing.Size(122, 36);
            gbh501whzgrgxnzhbd.TabIndex = 80;
            gbh501whzgrgxnzhbd.TabStop = false;
            // 
            // radioButton97
            // 
            radioButton97.AutoSize = true;
            radioButton97.Location = new System.Drawing.Point(54, 15);
            radioButton97.Name = "radioButton97";
            radioButton97.Size = new System.Drawing.Size(59, 16);
            radioButton97.TabIndex = 54;
            radioButton97.TabStop = true;
            radioButton97.Text = "不适用";
            radioButton97.UseVisualStyleBackColor = true;
            // 
            // radioButton98
            // 
            radioButton98.AutoSize = true;
            radioButton98.Location = new System.Drawing.Point(5, 15);
            radioButton98.Name = "radioButton98";
            radioButton98.Size = new System.Drawing.Size(47, 16);
            radioButton98.TabIndex = 53;
            radioButton98.TabStop = true;
            radioButton98.Text = "达标";
            radioButton98.UseVisualStyleBackColor = true;
            // 
            // label52
            // 
            label52.AutoSize = true;
            label52.Location = new System.Drawing.Point(5, 638);
            label52.Name = "label52";
            label52.Size = new System.Drawing.Size(245, 12);
            label52.TabIndex = 91;
            label52.Text = "6.5.4【T】水（地）源热泵机组综合性能系数";
            // 
            // gbh424tcjnsj
            // 
            gbh424tcjnsj.Controls.Add( radioButton45 );
            gbh424tcjnsj.Controls.Add( radioButton49 );
            gbh424tcjnsj.Location = new System.Drawing.Point(408, 118);
            gbh424tcjnsj.Name = "gbh424tcjnsj";
            gbh424tcjnsj.Size = new System.Drawing.Size(122, 36);
            gbh424tcjnsj.TabIndex = 68;
            gbh424tcjnsj.TabStop = false;
            // 
            // radioButton45
            // 
            radioButton45.AutoSize = true;
            radioButton45.Location = new System.Drawing.Point(54, 15);
            radioButton45.Name = "radioButton45";
            radioButton45.Size = new System.Drawing.Size(59, 16);
            radioButton45.TabIndex = 54;
            radioButton45.TabStop = true;
            radioButton45.Text = "不适用";
            radioButton45.UseVisualStyleBackColor = true;
            // 
            // radioButton49
            // 
            radioButton49.AutoSize = true;
            radioButton49.Location = new System.Drawing.Point(5, 15);
            radioButton49.Name = "radioButton49";
            radioButton49.Size = new System.Drawing.Size(47, 16);
            radioButton49.TabIndex = 53;
            radioButton49.TabStop = true;
            radioButton49.Text = "达标";
            radioButton49.UseVisualStyleBackColor = true;
            // 
            // label55
            // 
            label55.AutoSize = true;
            label55.Location = new System.Drawing.Point(5, 566);
            label55.Name = "label55";
            label55.Size = new System.Drawing.Size(251, 12);
            label55.TabIndex = 89;
            label55.Text = "6.5.2【T】蒸气压缩循环冷水（热泵）机组COP";
            // 
            // label35
            // 
            label35.AutoSize = true;
            label35.Location = new System.Drawing.Point(5, 420);
            label35.Name = "label35";
            label35.Size = new System.Drawing.Size(185, 12);
            label35.TabIndex = 79;
            label35.Text = "6.1.1【T】集中供暖空调负荷计算";
            // 
            // label54
            // 
            label54.AutoSize = true;
            label54.Location = new System.Drawing.Point(5, 529);
            label54.Name = "label54";
            label54.Size = new System.Drawing.Size(161, 12);
            label54.TabIndex = 85;
            label54.Text = "6.1.5【T】风机水泵能效限定";
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new System.Drawing.Point(5, 202);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(149, 12);
            label12.TabIndex = 67;
            label12.Text = "4.2.8【J】幕墙气密性等级";
            // 
            // label53
            // 
            label53.AutoSize = true;
            label53.Location = new System.Drawing.Point(5, 605);
            label53.Name = "label53";
            label53.Size = new System.Drawing.Size(365, 12);
            label53.TabIndex = 90;
            label53.Text = "6.5.3【T】单元式空调机、风管送风式和屋顶式空气调节机组能效比";
            // 
            // gbh429wdtcrgjcdmjbyq
            // 
            gbh429wdtcrgjcdmjbyq.Controls.Add( radioButton99 );
            gbh429wdtcrgjcdmjbyq.Controls.Add( radioButton100 );
            gbh429wdtcrgjcdmjbyq.Location = new System.Drawing.Point(408, 227);
            gbh429wdtcrgjcdmjbyq.Name = "gbh429wdtcrgjcdmjbyq";
            gbh429wdtcrgjcdmjbyq.Size = new System.Drawing.Size(122, 36);
            gbh429wdtcrgjcdmjbyq.TabIndex = 74;
            gbh429wdtcrgjcdmjbyq.TabStop = false;
            // 
            // radioButton99
            // 
            radioButton99.AutoSize = true;
            radioButton99.Location = new System.Drawing.Point(54, 15);
            radioButton99.Name = "radioButton99";
            radioButton99.Size = new System.Drawing.Size(59, 16);
            radioButton99.TabIndex = 54;
            radioButton99.TabStop = true;
            radioButton99.Text = "不适用";
            radioButton99.UseVisualStyleBackColor = true;
            // 
            // radioButton100
            // 
            radioButton100.AutoSize = true;
            radioButton100.Location = new System.Drawing.Point(5, 15);
            radioButton100.Name = "radioButton100";
            radioButton100.Size = new System.Drawing.Size(47, 16);
            radioButton100.TabIndex = 53;
            radioButton100.TabStop = true;
            radioButton100.Text = "达标";
            radioButton100.UseVisualStyleBackColor = true;
            // 
            // label36
            // 
            label36.AutoSize = true;
            label36.Location = new System.Drawing.Point(5, 384);
            label36.Name = "label36";
            label36.Size = new System.Drawing.Size(245, 12);
            label36.TabIndex = 78;
            label36.Text = "5.0.2【J】围护结构综合判断室内热环境参数";
            // 
            // gbh414wckqmjydbzxmjb
            // 
            gbh414wckqmjydbzxmjb.Controls.Add( radioButton91 );
            gbh414wckqmjydbzxmjb.Controls.Add( radioButton92 );
            gbh414wckqmjydbzxmjb.Location = new System.Drawing.Point(408, 9);
            gbh414wckqmjydbzxmjb.Name = "gbh414wckqmjydbzxmjb";
            gbh414wckqmjydbzxmjb.Size = new System.Drawing.Size(122, 36);
            gbh414wckqmjydbzxmjb.TabIndex = 63;
            gbh414wckqmjydbzxmjb.TabStop = false;
            // 
            // radioButton91
            // 
            radioButton91.AutoSize = true;
            radioButton91.Location = new System.Drawing.Point(54, 15);
            radioButton91.Name = "radioButton91";
            radioButton91.Size = new System.Drawing.Size(59, 16);
            radioButton91.TabIndex = 54;
            radioButton91.TabStop = true;
            radioButton91.Text = "不适用";
            radioButton91.UseVisualStyleBackColor = true;
            // 
            // radioButton92
            // 
            radioButton92.AutoSize = true;
            radioButton92.Location = new System.Drawing.Point(5, 15);
            radioButton92.Name = "radioButton92";
            radioButton92.Size = new System.Drawing.Size(47, 16);
            radioButton92.TabIndex = 53;
            radioButton92.TabStop = true;
            radioButton92.Text = "达标";
            radioButton92.UseVisualStyleBackColor = true;
            // 
            // label40
            // 
            label40.AutoSize = true;
            label40.Location = new System.Drawing.Point(5, 311);
            label40.Name = "label40";
            label40.Size = new System.Drawing.Size(185, 12);
            label40.TabIndex = 73;
            label40.Text = "4.3.4【J】自然通风进排风口设计";
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new System.Drawing.Point(5, 166);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(233, 12);
            label15.TabIndex = 66;
            label15.Text = "4.2.5【J】外窗的传热系数和太阳得热系数";
            // 
            // label49
            // 
            label49.AutoSize = true;
            label49.Location = new System.Drawing.Point(5, 348);
            label49.Name = "label49";
            label49.Size = new System.Drawing.Size(209, 12);
            label49.TabIndex = 77;
            label49.Text = "5.0.1【J】围护结构热工性能综合判断";
            // 
            // label37
            // 
            label37.AutoSize = true;
            label37.Location = new System.Drawing.Point(5, 93);
            label37.Name = "label37";
            label37.Size = new System.Drawing.Size(149, 12);
            label37.TabIndex = 19;
            label37.Text = "4.2.3【J】建筑窗墙比限值";
            // 
            // label50
            // 
            label50.AutoSize = true;
            label50.Location = new System.Drawing.Point(5, 275);
            label50.Name = "label50";
            label50.Size = new System.Drawing.Size(203, 12);
            label50.TabIndex = 72;
            label50.Text = "4.2.10【J】外窗、阳台门气密性等级";
            // 
            // label48
            // 
            label48.AutoSize = true;
            label48.Location = new System.Drawing.Point(5, 130);
            label48.Name = "label48";
            label48.Size = new System.Drawing.Size(137, 12);
            label48.TabIndex = 65;
            label48.Text = "4.2.4【J】凸窗节能设计";
            // 
            // label51
            // 
            label51.AutoSize = true;
            label51.Location = new System.Drawing.Point(5, 239);
            label51.Name = "label51";
            label51.Size = new System.Drawing.Size(233, 12);
            label51.TabIndex = 71;
            label51.Text = "4.2.9【J】屋顶天窗热工及窗地面积比要求";
            // 
            // label38
            // 
            label38.AutoSize = true;
            label38.Location = new System.Drawing.Point(5, 57);
            label38.Name = "label38";
            label38.Size = new System.Drawing.Size(197, 12);
            label38.TabIndex = 18;
            label38.Text = "4.2.1【J】建筑的围护结构热工性能";
            // 
            // label39
            // 
            label39.AutoSize = true;
            label39.Location = new System.Drawing.Point(5, 21);
            label39.Name = "label39";
            label39.Size = new System.Drawing.Size(233, 12);
            label39.TabIndex = 17;
            label39.Text = "4.1.4【J】外窗开启面积与地板轴线面积比";
            // 
            // label43
            // 
            label43.AutoSize = true;
            label43.Font = new System.Drawing.Font("宋体", 13F);
            label43.Location = new System.Drawing.Point(14, 1154);
            label43.Name = "label43";
            label43.Size = new System.Drawing.Size(62, 18);
            label43.TabIndex = 19;
            label43.Text = "评分项";
            // 
            // label46
            // 
            label46.AutoSize = true;
            label46.Font = new System.Drawing.Font("宋体", 13F);
            label46.Location = new System.Drawing.Point(14, 496);
            label46.Name = "label46";
            label46.Size = new System.Drawing.Size(62, 18);
            label46.TabIndex = 18;
            label46.Text = "控制项";
            // 
            // label47
            // 
            label47.AutoSize = true;
            label47.Font = new System.Drawing.Font("宋体", 18F);
            label47.Location = new System.Drawing.Point(260, 17);
            label47.Name = "label47";
            label47.Size = new System.Drawing.Size(178, 24);
            label47.TabIndex = 17;
            label47.Text = "节能与能源利用";
            // 
            // tbjzgcjgkzcxzx
            // 
            tbjzgcjgkzcxzx.Location = new System.Drawing.Point(463, 99);
            tbjzgcjgkzcxzx.Name = "tbjzgcjgkzcxzx";
            tbjzgcjgkzcxzx.Size = new System.Drawing.Size(239, 21);
            tbjzgcjgkzcxzx.TabIndex = 68;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(308, 103);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(149, 12);
            label5.TabIndex = 67;
            label5.Text = "建筑工程结构抗震超限子项";
            // 
            // tbkextiaow
            // 
            tbkextiaow.Location = new System.Drawing.Point(193, 132);
            tbkextiaow.Name = "tbkextiaow";
            tbkextiaow.Size = new System.Drawing.Size(310, 21);
            tbkextiaow.TabIndex = 66;
            // 
            // tbzhixbiaoz
            // 
            tbzhixbiaoz.Location = new System.Drawing.Point(97, 99);
            tbzhixbiaoz.Name = "tbzhixbiaoz";
            tbzhixbiaoz.Size = new System.Drawing.Size(191, 21);
            tbzhixbiaoz.TabIndex = 65;
            // 
            // tbSubPrjName
            // 
            tbSubPrjName.Location = new System.Drawing.Point(97, 66);
            tbSubPrjName.Name = "tbSubPrjName";
            tbSubPrjName.ReadOnly = true;
            tbSubPrjName.Size = new System.Drawing.Size(474, 21);
            tbSubPrjName.TabIndex = 64;
            // 
            // btnSelectSubPrj
            // 
            btnSelectSubPrj.Location = new System.Drawing.Point(597, 65);
            btnSelectSubPrj.Name = "btnSelectSubPrj";
            btnSelectSubPrj.Size = new System.Drawing.Size(105, 23);
            btnSelectSubPrj.TabIndex = 63;
            btnSelectSubPrj.Text = "选择";
            btnSelectSubPrj.UseVisualStyleBackColor = true;
            btnSelectSubPrj.Click += new System.EventHandler(btnSelectSubPrj_Click);
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(38, 136);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(149, 12);
            label4.TabIndex = 62;
            label4.Text = "节材类别中增加的可选条文";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(38, 103);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(53, 12);
            label3.TabIndex = 61;
            label3.Text = "执行标准";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(38, 70);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(53, 12);
            label2.TabIndex = 60;
            label2.Text = "单体名称";
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.Top;
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("宋体", 27F);
            label1.Location = new System.Drawing.Point(75, 17);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(627, 36);
            label1.TabIndex = 59;
            label1.Text = "节能设计达标基本情况表（居住建筑）";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add( groupBox3 );
            groupBox2.Controls.Add( groupBox8 );
            groupBox2.Controls.Add( groupBox1 );
            groupBox2.Controls.Add( label8 );
            groupBox2.Controls.Add( label7 );
            groupBox2.Controls.Add( label6 );
            groupBox2.Controls.Add( label9 );
            groupBox2.Location = new System.Drawing.Point(38, 159);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(664, 728);
            groupBox2.TabIndex = 53;
            groupBox2.TabStop = false;
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add( gbh8319cdysjlkz );
            groupBox3.Controls.Add( gbh8220ptggfwss );
            groupBox3.Controls.Add( gbh8318lsysjcss );
            groupBox3.Controls.Add( gbh8219ggjtjwzasj );
            groupBox3.Controls.Add( gbh8218zxcdtccs );
            groupBox3.Controls.Add( gbh829cdnhjzy );
            groupBox3.Controls.Add( gbh8216xtzwptlh );
            groupBox3.Controls.Add( gbh822blmqgwr );
            groupBox3.Controls.Add( gbh217jdtccs );
            groupBox3.Controls.Add( gbh825jzswfhq );
            groupBox3.Controls.Add( gbh8214stxhcs );
            groupBox3.Controls.Add( label27 );
            groupBox3.Controls.Add( label28 );
            groupBox3.Controls.Add( label17 );
            groupBox3.Controls.Add( label18 );
            groupBox3.Controls.Add( label19 );
            groupBox3.Controls.Add( label20 );
            groupBox3.Controls.Add( label21 );
            groupBox3.Controls.Add( label22 );
            groupBox3.Controls.Add( label14 );
            groupBox3.Controls.Add( label16 );
            groupBox3.Controls.Add( gbh821hdcdqmzy );
            groupBox3.Controls.Add( label11 );
            groupBox3.Controls.Add( label13 );
            groupBox3.Location = new System.Drawing.Point(97, 174);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(536, 458);
            groupBox3.TabIndex = 65;
            groupBox3.TabStop = false;
            // 
            // gbh8319cdysjlkz
            // 
            gbh8319cdysjlkz.Controls.Add( radioButton40 );
            gbh8319cdysjlkz.Controls.Add( radioButton41 );
            gbh8319cdysjlkz.Controls.Add( radioButton42 );
            gbh8319cdysjlkz.Location = new System.Drawing.Point(336, 415);
            gbh8319cdysjlkz.Name = "gbh8319cdysjlkz";
            gbh8319cdysjlkz.Size = new System.Drawing.Size(194, 36);
            gbh8319cdysjlkz.TabIndex = 75;
            gbh8319cdysjlkz.TabStop = false;
            // 
            // radioButton40
            // 
            radioButton40.AutoSize = true;
            radioButton40.Location = new System.Drawing.Point(129, 14);
            radioButton40.Name = "radioButton40";
            radioButton40.Size = new System.Drawing.Size(59, 16);
            radioButton40.TabIndex = 55;
            radioButton40.TabStop = true;
            radioButton40.Text = "不适用";
            radioButton40.UseVisualStyleBackColor = true;
            // 
            // radioButton41
            // 
            radioButton41.AutoSize = true;
            radioButton41.Location = new System.Drawing.Point(61, 14);
            radioButton41.Name = "radioButton41";
            radioButton41.Size = new System.Drawing.Size(59, 16);
            radioButton41.TabIndex = 54;
            radioButton41.TabStop = true;
            radioButton41.Text = "不达标";
            radioButton41.UseVisualStyleBackColor = true;
            // 
            // radioButton42
            // 
            radioButton42.AutoSize = true;
            radioButton42.Location = new System.Drawing.Point(5, 14);
            radioButton42.Name = "radioButton42";
            radioButton42.Size = new System.Drawing.Size(47, 16);
            radioButton42.TabIndex = 53;
            radioButton42.TabStop = true;
            radioButton42.Text = "达标";
            radioButton42.UseVisualStyleBackColor = true;
            // 
            // gbh8220ptggfwss
            // 
            gbh8220ptggfwss.Controls.Add( radioButton46 );
            gbh8220ptggfwss.Controls.Add( radioButton47 );
            gbh8220ptggfwss.Controls.Add( radioButton48 );
            gbh8220ptggfwss.Location = new System.Drawing.Point(336, 341);
            gbh8220ptggfwss.Name = "gbh8220ptggfwss";
            gbh8220ptggfwss.Size = new System.Drawing.Size(194, 36);
            gbh8220ptggfwss.TabIndex = 73;
            gbh8220ptggfwss.TabStop = false;
            // 
            // radioButton46
            // 
            radioButton46.AutoSize = true;
            radioButton46.Location = new System.Drawing.Point(129, 14);
            radioButton46.Name = "radioButton46";
            radioButton46.Size = new System.Drawing.Size(59, 16);
            radioButton46.TabIndex = 55;
            radioButton46.TabStop = true;
            radioButton46.Text = "不适用";
            radioButton46.UseVisualStyleBackColor = true;
            // 
            // radioButton47
            // 
            radioButton47.AutoSize = true;
            radioButton47.Location = new System.Drawing.Point(61, 14);
            radioButton47.Name = "radioButton47";
            radioButton47.Size = new System.Drawing.Size(59, 16);
            radioButton47.TabIndex = 54;
            radioButton47.TabStop = true;
            radioButton47.Text = "不达标";
            radioButton47.UseVisualStyleBackColor = true;
            // 
            // radioButton48
            // 
            radioButton48.AutoSize = true;
            radioButton48.Location = new System.Drawing.Point(5, 14);
            radioButton48.Name = "radioButton48";
            radioButton48.Size = new System.Drawing.Size(47, 16);
            radioButton48.TabIndex = 53;
            radioButton48.TabStop = true;
            radioButton48.Text = "达标";
            radioButton48.UseVisualStyleBackColor = true;
            // 
            // gbh8318lsysjcss
            // 
            gbh8318lsysjcss.Controls.Add( radioButton52 );
            gbh8318lsysjcss.Controls.Add( radioButton53 );
            gbh8318lsysjcss.Controls.Add( radioButton54 );
            gbh8318lsysjcss.Location = new System.Drawing.Point(336, 378);
            gbh8318lsysjcss.Name = "gbh8318lsysjcss";
            gbh8318lsysjcss.Size = new System.Drawing.Size(194, 36);
            gbh8318lsysjcss.TabIndex = 74;
            gbh8318lsysjcss.TabStop = false;
            // 
            // radioButton52
            // 
            radioButton52.AutoSize = true;
            radioButton52.Location = new System.Drawing.Point(129, 14);
            radioButton52.Name = "radioButton52";
            radioButton52.Size = new System.Drawing.Size(59, 16);
            radioButton52.TabIndex = 55;
            radioButton52.TabStop = true;
            radioButton52.Text = "不适用";
            radioButton52.UseVisualStyleBackColor = true;
            // 
            // radioButton53
            // 
            radioButton53.AutoSize = true;
            radioButton53.Location = new System.Drawing.Point(61, 14);
            radioButton53.Name = "radioButton53";
            radioButton53.Size = new System.Drawing.Size(59, 16);
            radioButton53.TabIndex = 54;
            radioButton53.TabStop = true;
            radioButton53.Text = "不达标";
            radioButton53.UseVisualStyleBackColor = true;
            // 
            // radioButton54
            // 
            radioButton54.AutoSize = true;
            radioButton54.Location = new System.Drawing.Point(5, 14);
            radioButton54.Name = "radioButton54";
            radioButton54.Size = new System.Drawing.Size(47, 16);
            radioButton54.TabIndex = 53;
            radioButton54.TabStop = true;
            radioButton54.Text = "达标";
            radioButton54.UseVisualStyleBackColor = true;
            // 
            // gbh8219ggjtjwzasj
            // 
            gbh8219ggjtjwzasj.Controls.Add( radioButton58 );
            gbh8219ggjtjwzasj.Controls.Add( radioButton59 );
            gbh8219ggjtjwzasj.Controls.Add( radioButton60 );
            gbh8219ggjtjwzasj.Location = new System.Drawing.Point(336, 304);
            gbh8219ggjtjwzasj.Name = "gbh8219ggjtjwzasj";
            gbh8219ggjtjwzasj.Size = new System.Drawing.Size(194, 36);
            gbh8219ggjtjwzasj.TabIndex = 72;
            gbh8219ggjtjwzasj.TabStop = false;
            // 
            // radioButton58
            // 
            radioButton58.AutoSize = true;
            radioButton58.Location = new System.Drawing.Point(129, 14);
            radioButton58.Name = "radioButton58";
            radioButton58.Size = new System.Drawing.Size(59, 16);
            radioButton58.TabIndex = 55;
            radioButton58.TabStop = true;
            radioButton58.Text = "不适用";
            radioButton58.UseVisualStyleBackColor = true;
            // 
            // radioButton59
            // 
            radioButton59.AutoSize = true;
            radioButton59.Location = new System.Drawing.Point(61, 14);
            radioButton59.Name = "radioButton59";
            radioButton59.Size = new System.Drawing.Size(59, 16);
            radioButton59.TabIndex = 54;
            radioButton59.TabStop = true;
            radioButton59.Text = "不达标";
            radioButton59.UseVisualStyleBackColor = true;
            // 
            // radioButton60
            // 
            radioButton60.AutoSize = true;
            radioButton60.Location = new System.Drawing.Point(5, 14);
            radioButton60.Name = "radioButton60";
            radioButton60.Size = new System.Drawing.Size(47, 16);
            radioButton60.TabIndex = 53;
            radioButton60.TabStop = true;
            radioButton60.Text = "达标";
            radioButton60.UseVisualStyleBackColor = true;
            // 
            // gbh8218zxcdtccs
            // 
            gbh8218zxcdtccs.Controls.Add( radioButton25 );
            gbh8218zxcdtccs.Controls.Add( radioButton26 );
            gbh8218zxcdtccs.Controls.Add( radioButton27 );
            gbh8218zxcdtccs.Location = new System.Drawing.Point(336, 267);
            gbh8218zxcdtccs.Name = "gbh8218zxcdtccs";
            gbh8218zxcdtccs.Size = new System.Drawing.Size(194, 36);
            gbh8218zxcdtccs.TabIndex = 63;
            gbh8218zxcdtccs.TabStop = false;
            // 
            // radioButton25
            // 
            radioButton25.AutoSize = true;
            radioButton25.Location = new System.Drawing.Point(129, 14);
            radioButton25.Name = "radioButton25";
            radioButton25.Size = new System.Drawing.Size(59, 16);
            radioButton25.TabIndex = 55;
            radioButton25.TabStop = true;
            radioButton25.Text = "不适用";
            radioButton25.UseVisualStyleBackColor = true;
            // 
            // radioButton26
            // 
            radioButton26.AutoSize = true;
            radioButton26.Location = new System.Drawing.Point(61, 14);
            radioButton26.Name = "radioButton26";
            radioButton26.Size = new System.Drawing.Size(59, 16);
            radioButton26.TabIndex = 54;
            radioButton26.TabStop = true;
            radioButton26.Text = "不达标";
            radioButton26.UseVisualStyleBackColor = true;
            // 
            // radioButton27
            // 
            radioButton27.AutoSize = true;
            radioButton27.Location = new System.Drawing.Point(5, 14);
            radioButton27.Name = "radioButton27";
            radioButton27.Size = new System.Drawing.Size(47, 16);
            radioButton27.TabIndex = 53;
            radioButton27.TabStop = true;
            radioButton27.Text = "达标";
            radioButton27.UseVisualStyleBackColor = true;
            // 
            // gbh829cdnhjzy
            // 
            gbh829cdnhjzy.Controls.Add( radioButton19 );
            gbh829cdnhjzy.Controls.Add( radioButton20 );
            gbh829cdnhjzy.Controls.Add( radioButton21 );
            gbh829cdnhjzy.Location = new System.Drawing.Point(336, 119);
            gbh829cdnhjzy.Name = "gbh829cdnhjzy";
            gbh829cdnhjzy.Size = new System.Drawing.Size(194, 36);
            gbh829cdnhjzy.TabIndex = 59;
            gbh829cdnhjzy.TabStop = false;
            // 
            // radioButton19
            // 
            radioButton19.AutoSize = true;
            radioButton19.Location = new System.Drawing.Point(129, 14);
            radioButton19.Name = "radioButton19";
            radioButton19.Size = new System.Drawing.Size(59, 16);
            radioButton19.TabIndex = 55;
            radioButton19.TabStop = true;
            radioButton19.Text = "不适用";
            radioButton19.UseVisualStyleBackColor = true;
            // 
            // radioButton20
            // 
            radioButton20.AutoSize = true;
            radioButton20.Location = new System.Drawing.Point(61, 14);
            radioButton20.Name = "radioButton20";
            radioButton20.Size = new System.Drawing.Size(59, 16);
            radioButton20.TabIndex = 54;
            radioButton20.TabStop = true;
            radioButton20.Text = "不达标";
            radioButton20.UseVisualStyleBackColor = true;
            // 
            // radioButton21
            // 
            radioButton21.AutoSize = true;
            radioButton21.Location = new System.Drawing.Point(5, 14);
            radioButton21.Name = "radioButton21";
            radioButton21.Size = new System.Drawing.Size(47, 16);
            radioButton21.TabIndex = 53;
            radioButton21.TabStop = true;
            radioButton21.Text = "达标";
            radioButton21.UseVisualStyleBackColor = true;
            // 
            // gbh8216xtzwptlh
            // 
            gbh8216xtzwptlh.Controls.Add( radioButton28 );
            gbh8216xtzwptlh.Controls.Add( radioButton29 );
            gbh8216xtzwptlh.Controls.Add( radioButton30 );
            gbh8216xtzwptlh.Location = new System.Drawing.Point(336, 193);
            gbh8216xtzwptlh.Name = "gbh8216xtzwptlh";
            gbh8216xtzwptlh.Size = new System.Drawing.Size(194, 36);
            gbh8216xtzwptlh.TabIndex = 61;
            gbh8216xtzwptlh.TabStop = false;
            // 
            // radioButton28
            // 
            radioButton28.AutoSize = true;
            radioButton28.Location = new System.Drawing.Point(129, 14);
            radioButton28.Name = "radioButton28";
            radioButton28.Size = new System.Drawing.Size(59, 16);
            radioButton28.TabIndex = 55;
            radioButton28.TabStop = true;
            radioButton28.Text = "不适用";
            radioButton28.UseVisualStyleBackColor = true;
            // 
            // radioButton29
            // 
            radioButton29.AutoSize = true;
            radioButton29.Location = new System.Drawing.Point(61, 14);
            radioButton29.Name = "radioButton29";
            radioButton29.Size = new System.Drawing.Size(59, 16);
            radioButton29.TabIndex = 54;
            radioButton29.TabStop = true;
            radioButton29.Text = "不达标";
            radioButton29.UseVisualStyleBackColor = true;
            // 
            // radioButton30
            // 
            radioButton30.AutoSize = true;
            radioButton30.Location = new System.Drawing.Point(5, 14);
            radioButton30.Name = "radioButton30";
            radioButton30.Size = new System.Drawing.Size(47, 16);
            radioButton30.TabIndex = 53;
            radioButton30.TabStop = true;
            radioButton30.Text = "达标";
            radioButton30.UseVisualStyleBackColor = true;
            // 
            // gbh822blmqgwr
            // 
            gbh822blmqgwr.Controls.Add( radioButton16 );
            gbh822blmqgwr.Controls.Add( radioButton17 );
            gbh822blmqgwr.Controls.Add( radioButton18 );
            gbh822blmqgwr.Location = new System.Drawing.Point(336, 45);
            gbh822blmqgwr.Name = "gbh822blmqgwr";
            gbh822blmqgwr.Size = new System.Drawing.Size(194, 36);
            gbh822blmqgwr.TabIndex = 57;
            gbh822blmqgwr.TabStop = false;
            // 
            // radioButton16
            // 
            radioButton16.AutoSize = true;
            radioButton16.Location = new System.Drawing.Point(129, 14);
            radioButton16.Name = "radioButton16";
            radioButton16.Size = new System.Drawing.Size(59, 16);
            radioButton16.TabIndex = 55;
            radioButton16.TabStop = true;
            radioButton16.Text = "不适用";
            radioButton16.UseVisualStyleBackColor = true;
            // 
            // radioButton17
            // 
            radioButton17.AutoSize = true;
            radioButton17.Location = new System.Drawing.Point(61, 14);
            radioButton17.Name = "radioButton17";
            radioButton17.Size = new System.Drawing.Size(59, 16);
            radioButton17.TabIndex = 54;
            radioButton17.TabStop = true;
            radioButton17.Text = "不达标";
            radioButton17.UseVisualStyleBackColor = true;
            // 
            // radioButton18
            // 
            radioButton18.AutoSize = true;
            radioButton18.Location = new System.Drawing.Point(5, 14);
            radioButton18.Name = "radioButton18";
            radioButton18.Size = new System.Drawing.Size(47, 16);
            radioButton18.TabIndex = 53;
            radioButton18.TabStop = true;
            radioButton18.Text = "达标";
            radioButton18.UseVisualStyleBackColor = true;
            // 
            // gbh217jdtccs
            // 
            gbh217jdtccs.Controls.Add( radioButton31 );
            gbh217jdtccs.Controls.Add( radioButton32 );
            gbh217jdtccs.Controls.Add( radioButton33 );
            gbh217jdtccs.Location = new System.Drawing.Point(336, 230);
            gbh217jdtccs.Name = "gbh217jdtccs";
            gbh217jdtccs.Size = new System.Drawing.Size(194, 36);
            gbh217jdtccs.TabIndex = 62;
            gbh217jdtccs.TabStop = false;
            // 
            // radioButton31
            // 
            radioButton31.AutoSize = true;
            radioButton31.Location = new System.Drawing.Point(129, 14);
            radioButton31.Name = "radioButton31";
            radioButton31.Size = new System.Drawing.Size(59, 16);
            radioButton31.TabIndex = 55;
            radioButton31.TabStop = true;
            radioButton31.Text = "不适用";
            radioButton31.UseVisualStyleBackColor = true;
            // 
            // radioButton32
            // 
            radioButton32.AutoSize = true;
            radioButton32.Location = new System.Drawing.Point(61, 14);
            radioButton32.Name = "radioButton32";
            radioButton32.Size = new System.Drawing.Size(59, 16);
            radioButton32.TabIndex = 54;
            radioButton32.TabStop = true;
            radioButton32.Text = "不达标";
            radioButton32.UseVisualStyleBackColor = true;
            // 
            // radioButton33
            // 
            radioButton33.AutoSize = true;
            radioButton33.Location = new System.Drawing.Point(5, 14);
            radioButton33.Name = "radioButton33";
            radioButton33.Size = new System.Drawing.Size(47, 16);
            radioButton33.TabIndex = 53;
            radioButton33.TabStop = true;
            radioButton33.Text = "达标";
            radioButton33.UseVisualStyleBackColor = true;
            // 
            // gbh825jzswfhq
            // 
            gbh825jzswfhq.Controls.Add( radioButton22 );
            gbh825jzswfhq.Controls.Add( radioButton23 );
            gbh825jzswfhq.Controls.Add( radioButton24 );
            gbh825jzswfhq.Location = new System.Drawing.Point(336, 82);
            gbh825jzswfhq.Name = "gbh825jzswfhq";
            gbh825jzswfhq.Size = new System.Drawing.Size(194, 36);
            gbh825jzswfhq.TabIndex = 58;
            gbh825jzswfhq.TabStop = false;
            // 
            // radioButton22
            // 
            radioButton22.AutoSize = true;
            radioButton22.Location = new System.Drawing.Point(129, 14);
            radioButton22.Name = "radioButton22";
            radioButton22.Size = new System.Drawing.Size(59, 16);
            radioButton22.TabIndex = 55;
            radioButton22.TabStop = true;
            radioButton22.Text = "不适用";
            radioButton22.UseVisualStyleBackColor = true;
            // 
            // radioButton23
            // 
            radioButton23.AutoSize = true;
            radioButton23.Location = new System.Drawing.Point(61, 14);
            radioButton23.Name = "radioButton23";
            radioButton23.Size = new System.Drawing.Size(59, 16);
            radioButton23.TabIndex = 54;
            radioButton23.TabStop = true;
            radioButton23.Text = "不达标";
            radioButton23.UseVisualStyleBackColor = true;
            // 
            // radioButton24
            // 
            radioButton24.AutoSize = true;
            radioButton24.Location = new System.Drawing.Point(5, 14);
            radioButton24.Name = "radioButton24";
            radioButton24.Size = new System.Drawing.Size(47, 16);
            radioButton24.TabIndex = 53;
            radioButton24.TabStop = true;
            radioButton24.Text = "达标";
            radioButton24.UseVisualStyleBackColor = true;
            // 
            // gbh8214stxhcs
            // 
            gbh8214stxhcs.Controls.Add( radioButton34 );
            gbh8214stxhcs.Controls.Add( radioButton35 );
            gbh8214stxhcs.Controls.Add( radioButton36 );
            gbh8214stxhcs.Location = new System.Drawing.Point(336, 156);
            gbh8214stxhcs.Name = "gbh8214stxhcs";
            gbh8214stxhcs.Size = new System.Drawing.Size(194, 36);
            gbh8214stxhcs.TabIndex = 60;
            gbh8214stxhcs.TabStop = false;
            // 
            // radioButton34
            // 
            radioButton34.AutoSize = true;
            radioButton34.Location = new System.Drawing.Point(129, 14);
            radioButton34.Name = "radioButton34";
            radioButton34.Size = new System.Drawing.Size(59, 16);
            radioButton34.TabIndex = 55;
            radioButton34.TabStop = true;
            radioButton34.Text = "不适用";
            radioButton34.UseVisualStyleBackColor = true;
            // 
            // radioButton35
            // 
            radioButton35.AutoSize = true;
            radioButton35.Location = new System.Drawing.Point(61, 14);
            radioButton35.Name = "radioButton35";
            radioButton35.Size = new System.Drawing.Size(59, 16);
            radioButton35.TabIndex = 54;
            radioButton35.TabStop = true;
            radioButton35.Text = "不达标";
            radioButton35.UseVisualStyleBackColor = true;
            // 
            // radioButton36
            // 
            radioButton36.AutoSize = true;
            radioButton36.Location = new System.Drawing.Point(5, 14);
            radioButton36.Name = "radioButton36";
            radioButton36.Size = new System.Drawing.Size(47, 16);
            radioButton36.TabIndex = 53;
            radioButton36.TabStop = true;
            radioButton36.Text = "达标";
            radioButton36.UseVisualStyleBackColor = true;
            // 
            // label27
            // 
            label27.AutoSize = true;
            label27.Location = new System.Drawing.Point(5, 427);
            label27.Name = "label27";
            label27.Size = new System.Drawing.Size(179, 12);
            label27.TabIndex = 67;
            label27.Text = "8.3.19【J/S】场地雨水径流控制";
            // 
            // label28
            // 
            label28.AutoSize = true;
            label28.Location = new System.Drawing.Point(5, 390);
            label28.Name = "label28";
            label28.Size = new System.Drawing.Size(239, 12);
            label28.TabIndex = 66;
            label28.Text = "8.3.18【J/S】绿色雨水基础设施、透水铺装";
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Location = new System.Drawing.Point(5, 353);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(167, 12);
            label17.TabIndex = 65;
            label17.Text = "8.2.20【J】配套公共服务设施";
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Location = new System.Drawing.Point(5, 316);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(191, 12);
            label18.TabIndex = 64;
            label18.Text = "8.2.19【J】公共交通及无障碍设计";
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Location = new System.Drawing.Point(5, 279);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(263, 12);
            label19.TabIndex = 63;
            label19.Text = "8.2.18【J】自行车、摩托车、电瓶车等停车设施";
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.Location = new System.Drawing.Point(5, 242);
            label20.Name = "label20";
            label20.Size = new System.Drawing.Size(155, 12);
            label20.TabIndex = 62;
            label20.Text = "8.2.17【J】机动车停车场所";
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.Location = new System.Drawing.Point(5, 205);
            label21.Name = "label21";
            label21.Size = new System.Drawing.Size(239, 12);
            label21.TabIndex = 61;
            label21.Text = "8.2.16【J】乡土植物、平台绿化与植物配置";
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.Location = new System.Drawing.Point(5, 168);
            label22.Name = "label22";
            label22.Size = new System.Drawing.Size(215, 12);
            label22.TabIndex = 60;
            label22.Text = "8.2.14【J】生态修复措施，土石方平衡";
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new System.Drawing.Point(5, 131);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(149, 12);
            label14.TabIndex = 59;
            label14.Text = "8.2.9【J】场地内环境噪声";
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Location = new System.Drawing.Point(5, 94);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(149, 12);
            label16.TabIndex = 57;
            label16.Text = "8.2.5【J】建筑室外风环境";
            // 
            // gbh821hdcdqmzy
            // 
            gbh821hdcdqmzy.Controls.Add( radioButton13 );
            gbh821hdcdqmzy.Controls.Add( radioButton14 );
            gbh821hdcdqmzy.Controls.Add( radioButton15 );
            gbh821hdcdqmzy.Location = new System.Drawing.Point(336, 8);
            gbh821hdcdqmzy.Name = "gbh821hdcdqmzy";
            gbh821hdcdqmzy.Size = new System.Drawing.Size(194, 36);
            gbh821hdcdqmzy.TabIndex = 56;
            gbh821hdcdqmzy.TabStop = false;
            // 
            // radioButton13
            // 
            radioButton13.AutoSize = true;
            radioButton13.Location = new System.Drawing.Point(129, 14);
            radioButton13.Name = "radioButton13";
            radioButton13.Size = new System.Drawing.Size(59, 16);
            radioButton13.TabIndex = 55;
            radioButton13.TabStop = true;
            radioButton13.Text = "不适用";
            radioButton13.UseVisualStyleBackColor = true;
            // 
            // radioButton14
            // 
            radioButton14.AutoSize = true;
            radioButton14.Location = new System.Drawing.Point(61, 14);
            radioButton14.Name = "radioButton14";
            radioButton14.Size = new System.Drawing.Size(59, 16);
            radioButton14.TabIndex = 54;
            radioButton14.TabStop = true;
            radioButton14.Text = "不达标";
            radioButton14.UseVisualStyleBackColor = true;
            // 
            // radioButton15
            // 
            radioButton15.AutoSize = true;
            radioButton15.Location = new System.Drawing.Point(5, 14);
            radioButton15.Name = "radioButton15";
            radioButton15.Size = new System.Drawing.Size(47, 16);
            radioButton15.TabIndex = 53;
            radioButton15.TabStop = true;
            radioButton15.Text = "达标";
            radioButton15.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(5, 57);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(245, 12);
            label11.TabIndex = 19;
            label11.Text = "8.2.2【J/D】玻璃幕墙设置，室外光污染控制";
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new System.Drawing.Point(5, 20);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(161, 12);
            label13.TabIndex = 17;
            label13.Text = "8.2.1【J】活动场地乔木遮荫";
            // 
            // groupBox8
            // 
            groupBox8.Controls.Add( gbh838dxkjly );
            groupBox8.Controls.Add( gbh837rjjzdzb );
            groupBox8.Controls.Add( label44 );
            groupBox8.Controls.Add( label45 );
            groupBox8.Location = new System.Drawing.Point(97, 638);
            groupBox8.Name = "groupBox8";
            groupBox8.Size = new System.Drawing.Size(536, 88);
            groupBox8.TabIndex = 65;
            groupBox8.TabStop = false;
            // 
            // gbh838dxkjly
            // 
            gbh838dxkjly.Controls.Add( radioButton7 );
            gbh838dxkjly.Controls.Add( radioButton8 );
            gbh838dxkjly.Location = new System.Drawing.Point(408, 45);
            gbh838dxkjly.Name = "gbh838dxkjly";
            gbh838dxkjly.Size = new System.Drawing.Size(122, 36);
            gbh838dxkjly.TabIndex = 64;
            gbh838dxkjly.TabStop = false;
            // 
            // radioButton7
            // 
            radioButton7.AutoSize = true;
            radioButton7.Location = new System.Drawing.Point(54, 15);
            radioButton7.Name = "radioButton7";
            radioButton7.Size = new System.Drawing.Size(59, 16);
            radioButton7.TabIndex = 54;
            radioButton7.TabStop = true;
            radioButton7.Text = "不达标";
            radioButton7.UseVisualStyleBackColor = true;
            // 
            // radioButton8
            // 
            radioButton8.AutoSize = true;
            radioButton8.Location = new System.Drawing.Point(5, 15);
            radioButton8.Name = "radioButton8";
            radioButton8.Size = new System.Drawing.Size(47, 16);
            radioButton8.TabIndex = 53;
            radioButton8.TabStop = true;
            radioButton8.Text = "达标";
            radioButton8.UseVisualStyleBackColor = true;
            // 
            // gbh837rjjzdzb
            // 
            gbh837rjjzdzb.Controls.Add( radioButton11 );
            gbh837rjjzdzb.Controls.Add( radioButton12 );
            gbh837rjjzdzb.Location = new System.Drawing.Point(408, 8);
            gbh837rjjzdzb.Name = "gbh837rjjzdzb";
            gbh837rjjzdzb.Size = new System.Drawing.Size(122, 36);
            gbh837rjjzdzb.TabIndex = 63;
            gbh837rjjzdzb.TabStop = false;
            // 
            // radioButton11
            // 
            radioButton11.AutoSize = true;
            radioButton11.Location = new System.Drawing.Point(54, 15);
            radioButton11.Name = "radioButton11";
            radioButton11.Size = new System.Drawing.Size(59, 16);
            radioButton11.TabIndex = 54;
            radioButton11.TabStop = true;
            radioButton11.Text = "不达标";
            radioButton11.UseVisualStyleBackColor = true;
            // 
            // radioButton12
            // 
            radioButton12.AutoSize = true;
            radioButton12.Location = new System.Drawing.Point(5, 15);
            radioButton12.Name = "radioButton12";
            radioButton12.Size = new System.Drawing.Size(47, 16);
            radioButton12.TabIndex = 53;
            radioButton12.TabStop = true;
            radioButton12.Text = "达标";
            radioButton12.UseVisualStyleBackColor = true;
            // 
            // label44
            // 
            label44.AutoSize = true;
            label44.Location = new System.Drawing.Point(5, 57);
            label44.Name = "label44";
            label44.Size = new System.Drawing.Size(137, 12);
            label44.TabIndex = 18;
            label44.Text = "8.3.8【J】地下空间利用";
            // 
            // label45
            // 
            label45.AutoSize = true;
            label45.Location = new System.Drawing.Point(5, 20);
            label45.Name = "label45";
            label45.Size = new System.Drawing.Size(161, 12);
            label45.TabIndex = 17;
            label45.Text = "8.3.7【J】人均居住用地指标";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add( gbh823jzrzyq );
            groupBox1.Controls.Add( gbh8215ldljggld );
            groupBox1.Controls.Add( gbh811cdxz );
            groupBox1.Controls.Add( label42 );
            groupBox1.Controls.Add( label41 );
            groupBox1.Controls.Add( label10 );
            groupBox1.Location = new System.Drawing.Point(97, 44);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(536, 124);
            groupBox1.TabIndex = 21;
            groupBox1.TabStop = false;
            // 
            // gbh823jzrzyq
            // 
            gbh823jzrzyq.Controls.Add( radioButton3 );
            gbh823jzrzyq.Controls.Add( radioButton4 );
            gbh823jzrzyq.Location = new System.Drawing.Point(408, 45);
            gbh823jzrzyq.Name = "gbh823jzrzyq";
            gbh823jzrzyq.Size = new System.Drawing.Size(122, 36);
            gbh823jzrzyq.TabIndex = 64;
            gbh823jzrzyq.TabStop = false;
            // 
            // radioButton3
            // 
            radioButton3.AutoSize = true;
            radioButton3.Location = new System.Drawing.Point(54, 15);
            radioButton3.Name = "radioButton3";
            radioButton3.Size = new System.Drawing.Size(59, 16);
            radioButton3.TabIndex = 54;
            radioButton3.TabStop = true;
            radioButton3.Text = "不适用";
            radioButton3.UseVisualStyleBackColor = true;
            // 
            // radioButton4
            // 
            radioButton4.AutoSize = true;
            radioButton4.Location = new System.Drawing.Point(5, 15);
            radioButton4.Name = "radioButton4";
            radioButton4.Size = new System.Drawing.Size(47, 16);
            radioButton4.TabIndex = 53;
            radioButton4.TabStop = true;
            radioButton4.Text = "达标";
            radioButton4.UseVisualStyleBackColor = true;
            // 
            // gbh8215ldljggld
            // 
            gbh8215ldljggld.Controls.Add( radioButton5 );
            gbh8215ldljggld.Controls.Add( radioButton6 );
            gbh8215ldljggld.Location = new System.Drawing.Point(408, 81);
            gbh8215ldljggld.Name = "gbh8215ldljggld";
            gbh8215ldljggld.Size = new System.Drawing.Size(122, 36);
            gbh8215ldljggld.TabIndex = 64;
            gbh8215ldljggld.TabStop = false;
            // 
            // radioButton5
            // 
            radioButton5.AutoSize = true;
        }
    }
}
