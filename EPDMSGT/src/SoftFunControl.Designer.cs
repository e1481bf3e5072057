using BarTender;

namespace EPDMSGT
{
    partial class SoftFunControl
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
            this.groupPaneBarcommand = new BarTender.GroupPaneBar();
            ((System.ComponentModel.ISupportInitialize)(this.groupPaneBarcommand)).BeginInit();
            this.SuspendLayout();
            // 
            // groupPaneBarcommand
            // 
            this.groupPaneBarcommand.AutoScroll = true;
            this.groupPaneBarcommand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupPaneBarcommand.Location = new System.Drawing.Point(0, 0);
            this.groupPaneBarcommand.MinimumExpandedHeight = 30;
            this.groupPaneBarcommand.Name = "groupPaneBarcommand";
            this.groupPaneBarcommand.Padding = new System.Windows.Forms.Padding(1);
            this.groupPaneBarcommand.Size = new System.Drawing.Size(316, 381);
            this.Load += new System.EventHandler(this.UserDomainControl_Load);
            this.groupPaneBarcommand.TabIndex = 1;
            this.groupPaneBarcommand.Text = "建设数字";
            // 
            // SoftFunControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupPaneBarcommand);
            this.Name = "SoftFunControl";
            this.Size = new System.Drawing.Size(316, 381);
            ((System.ComponentModel.ISupportInitialize)(this.groupPaneBarcommand)).EndInit();
            this.ResumeLayout(false);
        }

        internal BarTender.GroupPaneBar groupPaneBarcommand;

        public static string m_moduleNamePlan = "设计方案审查";
        public static string m_ComandNamePlanQualifiedDownload = "合格图纸下载";
        public static string m_ComandNamePlanCensorIdea = "审查意见管理";
        public static string m_ComandNamePlanPrj = "设计方案送审";

        public static string m_moduleNameTuShen = "施工图审查";
        public static string m_ComandNameTuShenCorpBasicInfo = "企业基本信息维护";
        public static string m_ComandNameTuShenProcess = "项目进度查询";
        public static string m_ComandNameTuShenIdea = "审查意见管理";
        public static string m_ComandNameTuShenEcon = "勘察单位项目送审";
        public static string m_ComandNameTuShenDesign = "设计单位项目送审";

        public static string m_moduleNameTuShenUser = "用户管理";
        public static string m_ComandNameTuShenUserPasswords = "密码及联系方式维护";
    }
}
