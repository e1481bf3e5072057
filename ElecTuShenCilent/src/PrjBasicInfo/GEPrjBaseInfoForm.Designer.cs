namespace ElecTuShenCilent.PrjBasicInfo
{
    partial class GEPrjBaseInfoForm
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
            this.gbCorrelationEconomicNorm = new System.Windows.Forms.GroupBox();
            this.tbAreaSubExpand = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbLengthSubTotal = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbAllInvest = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.gbPrjBasicInfo = new System.Windows.Forms.GroupBox();
            this.tbPrjName = new System.Windows.Forms.TextBox();
            this.lbPrjName = new System.Windows.Forms.Label();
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
            this.tbBargainNum = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.gbBargain = new System.Windows.Forms.GroupBox();
            this.gbCorrelationEconomicNorm.SuspendLayout();
            this.gbPrjBasicInfo.SuspendLayout();
            this.gbBargain.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbCorrelationEconomicNorm
            // 
            this.gbCorrelationEconomicNorm.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.gbCorrelationEconomicNorm.Controls.Add(this.tbAreaSubExpand);
            this.gbCorrelationEconomicNorm.Controls.Add(this.label4);
            this.gbCorrelationEconomicNorm.Controls.Add(this.tbLengthSubTotal);
            this.gbCorrelationEconomicNorm.Controls.Add(this.label3);
            this.gbCorrelationEconomicNorm.Controls.Add(this.tbAllInvest);
            this.gbCorrelationEconomicNorm.Controls.Add(this.label9);
            this.gbCorrelationEconomicNorm.Location = new System.Drawing.Point(67, 417);
            this.gbCorrelationEconomicNorm.Name = "gbCorrelationEconomicNorm";
            this.gbCorrelationEconomicNorm.Size = new System.Drawing.Size(752, 96);
            this.gbCorrelationEconomicNorm.TabIndex = 3;
            this.gbCorrelationEconomicNorm.TabStop = false;
            // 
            // tbAreaSubExpand
            // 
            this.tbAreaSubExpand.Location = new System.Drawing.Point(184, 62);
            this.tbAreaSubExpand.Name = "tbAreaSubExpand";
            this.tbAreaSubExpand.Size = new System.Drawing.Size(131, 21);
            this.tbAreaSubExpand.TabIndex = 19;
            this.tbAreaSubExpand.Tag = "1";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(40, 66);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(125, 12);
            this.label4.TabIndex = 18;
            this.label4.Text = "子项总展开面积(㎡)：";
            // 
            // tbLengthSubTotal
            // 
            this.tbLengthSubTotal.Location = new System.Drawing.Point(184, 25);
            this.tbLengthSubTotal.Name = "tbLengthSubTotal";
            this.tbLengthSubTotal.Size = new System.Drawing.Size(131, 21);
            this.tbLengthSubTotal.TabIndex = 17;
            this.tbLengthSubTotal.Tag = "1";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(40, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 12);
            this.label3.TabIndex = 16;
            this.label3.Text = "子项总长度(m)：";
            // 
            // tbAllInvest
            // 
            this.tbAllInvest.Location = new System.Drawing.Point(523, 25);
            this.tbAllInvest.Name = "tbAllInvest";
            this.tbAllInvest.ReadOnly = true;
            this.tbAllInvest.Size = new System.Drawing.Size(131, 21);
            this.tbAllInvest.TabIndex = 15;
            this.tbAllInvest.Tag = "1";
            this.tbAllInvest.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtboxthisgaiyusuan_KeyPress);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(348, 29);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(149, 12);
            this.label9.TabIndex = 14;
            this.label9.Text = "本次投资概(预)算(万元)：";
            // 
            // gbPrjBasicInfo
            // 
            this.gbPrjBasicInfo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.gbPrjBasicInfo.Controls.Add(this.tbPrjName);
            this.gbPrjBasicInfo.Controls.Add(this.lbPrjName);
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
            this.gbPrjBasicInfo.Location = new System.Drawing.Point(67, 12);
            this.gbPrjBasicInfo.Name = "gbPrjBasicInfo";
            this.gbPrjBasicInfo.Size = new System.Drawing.Size(752, 327);
            this.gbPrjBasicInfo.TabIndex = 2;
            this.gbPrjBasicInfo.TabStop = false;
            this.gbPrjBasicInfo.Text = "项目基本信息";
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
            // tbBargainNum
            // 
            this.tbBargainNum.Location = new System.Drawing.Point(215, 28);
            this.tbBargainNum.Name = "tbBargainNum";
            this.tbBargainNum.Size = new System.Drawing.Size(254, 21);
            this.tbBargainNum.TabIndex = 17;
            this.tbBargainNum.Tag = "1";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(40, 33);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(161, 12);
            this.label10.TabIndex = 16;
            this.label10.Text = "本次送审项目对应合同编号：";
            // 
            // gbBargain
            // 
            this.gbBargain.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.gbBargain.Controls.Add(this.label10);
            this.gbBargain.Controls.Add(this.tbBargainNum);
            this.gbBargain.Location = new System.Drawing.Point(67, 345);
            this.gbBargain.MinimumSize = new System.Drawing.Size(752, 72);
            this.gbBargain.Name = "gbBargain";
            this.gbBargain.Size = new System.Drawing.Size(752, 72);
            this.gbBargain.TabIndex = 4;
            this.gbBargain.TabStop = false;
            this.gbBargain.Text = "与企业业绩相关";
            // 
            // GEPrjBaseInfoForm
            // 
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(862, 564);
            this.Controls.Add(this.gbBargain);
            this.Controls.Add(this.gbCorrelationEconomicNorm);
            this.Controls.Add(this.gbPrjBasicInfo);
            this.Name = "GEPrjBaseInfoForm";
            this.Text = "项目基本信息";
            this.Load += new System.EventHandler(this.PrjBaseInfoForm_Load);
            this.gbCorrelationEconomicNorm.ResumeLayout(false);
            this.gbCorrelationEconomicNorm.PerformLayout();
            this.gbPrjBasicInfo.ResumeLayout(false);
            this.gbPrjBasicInfo.PerformLayout();
            this.gbBargain.ResumeLayout(false);
            this.gbBargain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbCorrelationEconomicNorm;
        private System.Windows.Forms.TextBox tbAllInvest;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox gbPrjBasicInfo;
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
        private System.Windows.Forms.TextBox tbAreaSubExpand;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbLengthSubTotal;
        private System.Windows.Forms.Label label3;
    }
}
