namespace IxvaNix
{
    partial class UploadData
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UploadData));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.listView1 = new ECAListView();
            this.columnHeader3 = new ECAColumnHeader();
            this.SpecName = new ECAColumnHeader();
            this.subPrjName = new ECAColumnHeader();
            this.SpecManager = new ECAColumnHeader();
            this.SJR = new ECAColumnHeader();
            this.FileName = new ECAColumnHeader();
            this.FileCode = new ECAColumnHeader();
            this.isSubmit1 = new ECAColumnHeader();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.listView2 = new ECAListView();
            this.columnHeader4 = new ECAColumnHeader();
            this.文件名称 = new ECAColumnHeader();
            this.columnHeader1 = new ECAColumnHeader();
            this.isSubmit2 = new ECAColumnHeader();
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(0, 44);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(829, 470);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.Transparent;
            this.tabPage1.Controls.Add(this.listView1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(821, 444);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "图纸清单";
            // 
            // listView1
            // 
            this.listView1.BackColor = System.Drawing.SystemColors.Window;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.SpecName,
            this.subPrjName,
            this.SpecManager,
            this.SJR,
            this.FileName,
            this.FileCode,
            this.isSubmit1});
            this.listView1.DataSource = null;
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(3, 3);
            this.listView1.Name = "listView1";
            this.listView1.ShowItemToolTips = true;
            this.listView1.Size = new System.Drawing.Size(815, 438);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader3
            // 
            this.columnHeader3.DataPropertyName = "AutoSerialNum";
            this.columnHeader3.Text = "序号";
            this.columnHeader3.Width = 46;
            // 
            // SpecName
            // 
            this.SpecName.DataPropertyName = "SpecName";
            this.SpecName.Text = "专业";
            this.SpecName.Width = 68;
            // 
            // subPrjName
            // 
            this.subPrjName.DataPropertyName = "subPrjName";
            this.subPrjName.Text = "单体";
            this.subPrjName.Width = 95;
            // 
            // SpecManager
            // 
            this.SpecManager.DataPropertyName = "SpecManager";
            this.SpecManager.Text = "专业负责人";
            this.SpecManager.Width = 90;
            // 
            // SJR
            // 
            this.SJR.DataPropertyName = "SJR";
            this.SJR.Text = "设计人";
            this.SJR.Width = 84;
            // 
            // FileName
            // 
            this.FileName.DataPropertyName = "FileName";
            this.FileName.Text = "图文名";
            this.FileName.Width = 237;
            // 
            // FileCode
            // 
            this.FileCode.DataPropertyName = "FileCode";
            this.FileCode.Text = "图文号";
            this.FileCode.Width = 115;
            // 
            // isSubmit1
            // 
            this.isSubmit1.DataPropertyName = "isSubmit";
            this.isSubmit1.Text = "是否提交";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.Transparent;
            this.tabPage2.Controls.Add(this.listView2);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(821, 444);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "资料清单";
            // 
            // listView2
            // 
            this.listView2.BackColor = System.Drawing.SystemColors.Window;
            this.listView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.文件名称,
            this.columnHeader1,
            this.isSubmit2});
            this.listView2.DataSource = null;
            this.listView2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView2.FullRowSelect = true;
            this.listView2.GridLines = true;
            this.listView2.Location = new System.Drawing.Point(3, 3);
            this.listView2.Name = "listView2";
            this.listView2.Size = new System.Drawing.Size(815, 438);
            this.listView2.TabIndex = 0;
            this.listView2.UseCompatibleStateImageBehavior = false;
            this.listView2.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader4
            // 
            this.columnHeader4.DataPropertyName = "AutoSerialNum";
            this.columnHeader4.Text = "序号";
            this.columnHeader4.Width = 46;
            // 
            // 文件名称
            // 
            this.文件名称.DataPropertyName = "CatalogName";
            this.文件名称.Text = "文件名称";
            this.文件名称.Width = 293;
            // 
            // columnHeader1
            // 
            this.columnHeader1.DataPropertyName = "FileVirtualPath";
            this.columnHeader1.Text = "文件路径";
            this.columnHeader1.Width = 370;
            // 
            // isSubmit2
            // 
            this.isSubmit2.DataPropertyName = "isSubmit";
            this.isSubmit2.Text = "是否提交";
            // 
            // button1
            // 
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(741, 6);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(86, 35);
            this.button1.TabIndex = 10;
            this.button1.Text = "提交送审";
            this.button1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("楷体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.DarkRed;
            this.label1.Location = new System.Drawing.Point(12, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 14);
            this.label1.TabIndex = 12;
            this.label1.Text = "label1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("楷体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.DarkRed;
            this.label2.Location = new System.Drawing.Point(12, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 14);
            this.label2.TabIndex = 12;
            this.label2.Text = "label1";
            // 
            // UploadData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.MintCream;
            this.ClientSize = new System.Drawing.Size(829, 513);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "UploadData";
            this.Resize += new System.EventHandler(this.UploadData_Resize);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        public ECAListView listView1;
        private ECAColumnHeader SpecName;
        private ECAColumnHeader subPrjName;
        private ECAColumnHeader SpecManager;
        private ECAColumnHeader SJR;
        private ECAColumnHeader FileName;
        private ECAColumnHeader FileCode;
        private System.Windows.Forms.Button button1;
        public ECAListView listView2;
        private ECAColumnHeader 文件名称;
        private ECAColumnHeader columnHeader1;
        private ECAColumnHeader isSubmit1;
        private ECAColumnHeader isSubmit2;
        private ECAColumnHeader columnHeader3;
        private ECAColumnHeader columnHeader4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
    }
}
