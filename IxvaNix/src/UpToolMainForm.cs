/*
 * Provides a borderless WinForms shell that shows one page form at a time inside panel1, chosen
 * from a vertical toolbar of image buttons on the left. The constructor stores each button's gray
 * image in the static dic and binds static references to this instance's labels, panel and
 * toolbar. It then uses the RequiredFunc flags to unhide buttons and open a start page. Every page
 * button except project search checks the project confirmation state, builds a new page form and
 * hands it to the static AddForm, which disposes the old page, sets the title, marks the chosen
 * button and updates the red note. MouseEnter swaps in a colored image, and MouseLeave restores
 * the stored one unless the button is checked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

namespace IxvaNix
{
    internal class UpToolMainForm : BaseForm
    {
        /// <summary>
        /// Maps each toolbar button to its designer gray image. Every MouseLeave handler indexes it
        /// directly, so a button missing from it would throw KeyNotFoundException when the pointer
        /// leaves.
        /// </summary>
        public static Dictionary<ToolStripButton, Image> dic = new Dictionary<ToolStripButton, Image>();
        /// <summary>
        /// Points at panel1 of the most recently constructed form, and stays null until a form has
        /// been built.
        /// </summary>
        public static Panel panel = null;

        /// <summary>
        /// Static fields are rebound to this instance, so the static helpers (AddForm, SetLbNote)
        /// act on whichever main form was constructed last.
        /// </summary>
        public UpToolMainForm(RequiredFunc func)
        {
            this.InitializeComponent();
            // dic is static and outlives any one form; clearing it keeps Add from throwing on
            // duplicate keys and drops buttons of an earlier instance.
            dic.Clear();
            // Separators are skipped by the type test, so dic holds only the six buttons.
            foreach (ToolStripItem item in toolStrip1.Items)
            {
                if (item is ToolStripButton)
                {
                    ToolStripButton tsb = item as ToolStripButton;
                    // Stores each button's designer image, the gray one, before any hover can
                    // change it. MouseLeave and SetToolStripButtonCheck restore from here.
                    dic.Add(tsb, tsb.Image);
                }
            }
            // Whether the project line at the bottom shows at all comes from AppInfo, not from
            // this form.
            BottomLabel.Visible = AppInfo.isDisplayPrjInfoBottom;
            Title = lbTitle;
            Bottomlabel = BottomLabel;
            panel = panel1;
            toolStrip = toolStrip1;
            lbNote1 = lbNote;
            // Must run after the static labels and panel are bound, because it may call AddForm or
            // PerformClick, which write to Title and lbNote1.
            DisplayRequireFunc(func);

            // Set after DisplayRequireFunc, which replaces the designer's "select project" prompt
            // with the current project name and review phase.
            Bottomlabel.Text = @"项目名称：" + Project.Instance.CurrPrjDesc.strPrjName +
                    "\r\n审查阶段：" + Project.Instance.CurrPrjDesc.strCensorPhase;
        }

        /// <summary>
        /// Every button and separator starts with Visible false, so a button appears only after
        /// DisplayToolStripItem reveals it. Each button's Click, MouseEnter and MouseLeave handlers
        /// are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpToolMainForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.BottomLabel = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbFindProject = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbBuildCatalog = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbAddDrawing = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbAddMaterial = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbUploadData = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbDrawingList = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lbNote = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.lbTitle = new System.Windows.Forms.Label();
            this.panel3.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Location = new System.Drawing.Point(102, 37);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(829, 513);
            this.panel1.TabIndex = 2;
            // 
            // BottomLabel
            // 
            this.BottomLabel.BackColor = System.Drawing.Color.Transparent;
            this.BottomLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomLabel.Font = new System.Drawing.Font(@"微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.BottomLabel.ForeColor = System.Drawing.Color.Black;
            this.BottomLabel.Location = new System.Drawing.Point(0, 556);
            this.BottomLabel.Name = "BottomLabel";
            this.BottomLabel.Size = new System.Drawing.Size(935, 39);
            this.BottomLabel.TabIndex = 5;
            this.BottomLabel.Text = "请选择项目及审查阶段！";
            this.BottomLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel3
            // 
            this.panel3.Anchor = ((AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panel3.BackColor = Color.MintCream;
            this.panel3.BackgroundImage = Properties.Resources.NavigationBackImage1;
            this.panel3.BackgroundImageLayout = ImageLayout.Stretch;
            this.panel3.Controls.Add(this.toolStrip1);
            this.panel3.Location = new Point(4, 4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(95, 546);
            this.panel3.TabIndex = 3;
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.BackColor = System.Drawing.Color.Transparent;
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new Size(42, 42);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripSeparator1,
            this.tsbFindProject,
            this.toolStripSeparator2,
            this.tsbBuildCatalog,
            this.toolStripSeparator3,
            this.tsbAddDrawing,
            this.toolStripSeparator6,
            this.tsbAddMaterial,
            this.toolStripSeparator5,
            this.tsbUploadData,
            this.toolStripSeparator4,
            this.tsbDrawingList,
            this.toolStripSeparator7});
            this.toolStrip1.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(95, 546);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(93, 6);
            this.toolStripSeparator1.Visible = false;
            // 
            // tsbFindProject
            // 
            this.tsbFindProject.Image = Properties.Resources.FindProjectGray;
            this.tsbFindProject.ImageTransparentColor = Color.Magenta;
            this.tsbFindProject.Name = "tsbFindProject";
            this.tsbFindProject.Size = new Size(93, 63);
            this.tsbFindProject.Text = "检索项目";
            this.tsbFindProject.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsbFindProject.Visible = false;
            this.tsbFindProject.MouseLeave += new EventHandler(this.toolStripButton1_MouseLeave);
            this.tsbFindProject.MouseEnter += new EventHandler(this.toolStripButton1_MouseEnter);
            this.tsbFindProject.Click += new EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(93, 6);
            this.toolStripSeparator2.Visible = false;
            // 
            // tsbBuildCatalog
            // 
            this.tsbBuildCatalog.Image = Properties.Resources.BuildCatalogGray;
            this.tsbBuildCatalog.ImageTransparentColor = Color.Magenta;
            this.tsbBuildCatalog.Name = "tsbBuildCatalog";
            this.tsbBuildCatalog.Size = new Size(93, 63);
            this.tsbBuildCatalog.Text = "目录编制";
            this.tsbBuildCatalog.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsbBuildCatalog.ToolTipText = "目录编制";
            this.tsbBuildCatalog.Visible = false;
            this.tsbBuildCatalog.MouseLeave += new EventHandler(this.tsbBuildCatalog_MouseLeave);
            this.tsbBuildCatalog.MouseEnter += new EventHandler(this.tsbBuildCatalog_MouseEnter);
            this.tsbBuildCatalog.Click += new EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(93, 6);
            this.toolStripSeparator3.Visible = false;
            // 
            // tsbAddDrawing
            // 
            this.tsbAddDrawing.Image = Properties.Resources.AddDrawingGray;
            this.tsbAddDrawing.ImageTransparentColor = Color.Magenta;
            this.tsbAddDrawing.Name = "tsbAddDrawing";
            this.tsbAddDrawing.Size = new Size(93, 63);
            this.tsbAddDrawing.Text = "添加图纸";
            this.tsbAddDrawing.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsbAddDrawing.ToolTipText = "上传施工图图纸、计算书及勘察报告";
            this.tsbAddDrawing.Visible = false;
            this.tsbAddDrawing.MouseLeave += new EventHandler(this.tsbAddDrawing_MouseLeave);
            this.tsbAddDrawing.MouseEnter += new EventHandler(this.tsbAddDrawing_MouseEnter);
            this.tsbAddDrawing.Click += new EventHandler(this.toolStripButton3_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new Size(93, 6);
            this.toolStripSeparator6.Visible = false;
            // 
            // tsbAddMaterial
            // 
            this.tsbAddMaterial.Image = Properties.Resources.MaterialGray;
            this.tsbAddMaterial.ImageTransparentColor = Color.Magenta;
            this.tsbAddMaterial.Name = "tsbAddMaterial";
            this.tsbAddMaterial.Size = new Size(93, 63);
            this.tsbAddMaterial.Text = "添加材料";
            this.tsbAddMaterial.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsbAddMaterial.ToolTipText = "上传各种行政审批材料";
            this.tsbAddMaterial.Visible = false;
            this.tsbAddMaterial.MouseLeave += new EventHandler(this.tsbAddMaterial_MouseLeave);
            this.tsbAddMaterial.MouseEnter += new EventHandler(this.tsbAddMaterial_MouseEnter);
            this.tsbAddMaterial.Click += new EventHandler(this.toolStripButton4_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new Size(93, 6);
            this.toolStripSeparator5.Visible = false;
            // 
            // tsbUploadData
            // 
            this.tsbUploadData.Image = Properties.Resources.UploadGray;
            this.tsbUploadData.ImageTransparentColor = Color.Magenta;
            this.tsbUploadData.Name = "tsbUploadData";
            this.tsbUploadData.Size = new Size(93, 63);
            this.tsbUploadData.Text = "资料送审";
            this.tsbUploadData.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsbUploadData.ToolTipText = "资料送审";
            this.tsbUploadData.Visible = false;
            this.tsbUploadData.MouseLeave += new EventHandler(this.tsbUpload_MouseLeave);
            this.tsbUploadData.MouseEnter += new EventHandler(this.tsbUpload_MouseEnter);
            this.tsbUploadData.Click += new EventHandler(this.toolStripButton5_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(93, 6);
            this.toolStripSeparator4.Visible = false;
            // 
            // tsbDrawingList
            // 
            this.tsbDrawingList.Image = Properties.Resources.DrawingListGray;
            this.tsbDrawingList.ImageTransparentColor = Color.Magenta;
            this.tsbDrawingList.Name = "tsbDrawingList";
            this.tsbDrawingList.Size = new Size(93, 63);
            this.tsbDrawingList.Text = "图纸查询";
            this.tsbDrawingList.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsbDrawingList.Visible = false;
            this.tsbDrawingList.MouseLeave += new EventHandler(this.tsbDrawingList_MouseLeave);
            this.tsbDrawingList.MouseEnter += new EventHandler(this.tsbDrawingList_MouseEnter);
            this.tsbDrawingList.Click += new EventHandler(this.tsbDrawingList_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new Size(93, 6);
            this.toolStripSeparator7.Visible = false;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.BackgroundImage = Properties.Resources.NavigationBackImage2;
            this.panel2.BackgroundImageLayout = ImageLayout.Stretch;
            this.panel2.Controls.Add(this.lbNote);
            this.panel2.Controls.Add(this.linkLabel1);
            this.panel2.Controls.Add(this.lbTitle);
            this.panel2.Location = new Point(102, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(829, 32);
            this.panel2.TabIndex = 1;
            // 
            // lbNote
            // 
            this.lbNote.AutoSize = true;
            this.lbNote.BackColor = System.Drawing.Color.Transparent;
            this.lbNote.ForeColor = System.Drawing.Color.Red;
            this.lbNote.Location = new Point(126, 17);
            this.lbNote.Name = "lbNote";
            this.lbNote.Size = new Size(29, 12);
            this.lbNote.TabIndex = 2;
            this.lbNote.Text = "注：";
            this.lbNote.Visible = false;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel1.Image = Properties.Resources.help;
            this.linkLabel1.ImageAlign = ContentAlignment.MiddleLeft;
            this.linkLabel1.Location = new System.Drawing.Point(750, 11);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(71, 12);
            this.linkLabel1.TabIndex = 1;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "   操作说明";
            this.linkLabel1.TextAlign = ContentAlignment.MiddleRight;
            this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // lbTitle
            // 
            this.lbTitle.AutoSize = true;
            this.lbTitle.BackColor = System.Drawing.Color.Transparent;
            this.lbTitle.Font = new System.Drawing.Font(@"微软雅黑", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lbTitle.ForeColor = System.Drawing.Color.Black;
            this.lbTitle.Location = new System.Drawing.Point(32, 3);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(88, 26);
            this.lbTitle.TabIndex = 0;
            this.lbTitle.Text = "检索项目";
            // 
            // UpToolMainForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.MintCream;
            this.ClientSize = new Size(935, 595);
            this.Controls.Add(this.BottomLabel);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimumSize = new Size(935, 595);
            this.Name = "UpToolMainForm";
            this.ShowIcon = false;
            this.Text = "施工图上报工具";
            this.Resize += new EventHandler(this.UpToolMainForm_Resize);
            this.panel3.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label BottomLabel;
        /// <summary>
        /// toolStripSeparator1 sits before the first button, and DisplayToolStripItem only reveals
        /// the separator after a button, so this one is never shown.
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbFindProject;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbBuildCatalog;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tsbAddDrawing;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton tsbAddMaterial;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton tsbUploadData;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tsbDrawingList;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Label lbNote;

        /// <summary>
        /// These static mirrors let the static AddForm and SetLbNote reach this instance's controls
        /// without a form reference.
        /// </summary>
        public static Label Bottomlabel;
        public static Label Title;
        public static ToolStrip toolStrip;
        private System.ComponentModel.IContainer components;
        private static Label lbNote1;
        
        /// <summary>
        /// Disposes the components container when disposing, then lets the base class release the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region private func

        /// <summary>
        /// Shows the buttons allowed by func, then opens a start page. The name of each flag in
        /// func.ToString() plus "tsb" must equal a button's Name, or that page stays hidden. Flag
        /// text looks like "A, B", so each part is trimmed.
        /// </summary>
        private void DisplayRequireFunc(RequiredFunc func)
        {            
            // For a flag value whose text is "BuildCatalog, AddDrawing", the loop reveals
            // "tsbBuildCatalog" and "tsbAddDrawing". A value with no named flag prints as a number
            // and reveals nothing.
            string[] arr = func.ToString().Split(',');            
            foreach (string str in arr)
            {
                DisplayToolStripItem("tsb" + str.Trim());               
            }
            //一、以此判断是否选择了项目 
            //二、以此进入下一步
            if (string.IsNullOrEmpty(Project.Instance.CurrPrjDesc.strPrjID))
            {
                // With no project ID, the search button is shown even when func does not include
                // it.
                DisplayToolStripItem("tsbFindProject");
                Form frm = new SearchProject();
                // Opens the search page directly, skipping ConfirmPrjInfo, and passes
                // tsbFindProject so the title and check mark match it.
                AddForm(panel1, frm, tsbFindProject);
            }
            else
            {
                // arr[0] needs no Trim because the leading part of the flag text has no space. If
                // the name matches no button, no page is opened.
                ToolStripButton tsb = toolStrip1.Items["tsb" + arr[0]] as ToolStripButton;
                // PerformClick runs the button's Click handler, so ConfirmPrjInfo still applies.
                // If the project is unconfirmed, a warning appears and panel1 stays empty.
                if (tsb != null)
                    tsb.PerformClick();                
            }
        }

        /// <summary>
        /// Unknown names are ignored. Each button is followed by a separator, and the last button
        /// by toolStripSeparator7, so index + 1 stays in range for buttons.
        /// </summary>
        private void DisplayToolStripItem(string name)
        {
            if (toolStrip1.Items.ContainsKey(name))
            {
                // Worked example with the designer order: "tsbFindProject" is at index 1, so index
                // 2, toolStripSeparator2, is revealed with it; "tsbBuildCatalog" at 3 reveals
                // toolStripSeparator3 at 4.
                int index = toolStrip1.Items.IndexOfKey(name);
                toolStrip1.Items[index].Visible = true;
                if (toolStrip1.Items[index + 1] is ToolStripSeparator)
                {
                    toolStrip1.Items[index + 1].Visible = true;
                }
            }
        }

        /// <summary>
        /// The red note appears only when the tooltip adds text beyond the button caption. Pages
        /// whose tooltip equals their caption hide it.
        /// </summary>
        private static void SetLbNote(ToolStripButton tsb)
        {
            // For example, tsbAddDrawing's caption "添加图纸" differs from its tooltip, so the note
            // shows that tooltip. tsbBuildCatalog's tooltip equals its caption, so the note is
            // hidden.
            if (tsb.Text != tsb.ToolTipText)
            {
                lbNote1.Visible = true;
                lbNote1.Text = "注：" + tsb.ToolTipText;
            }
            else
            {
                lbNote1.Visible = false;
                lbNote1.Text = "";
            }
        }
        #endregion

        #region main

        #region 公共子程序

        /// <summary>
        /// Clears the host and embeds form in it. TopLevel must be false before a Form can be added
        /// to another control's Controls. obj must be a ToolStripButton, because its Text becomes
        /// the page title.
        /// </summary>
        public static void AddForm(Control ParentControl, Form form, object obj)
        {
            // The old controls are copied first, because Clear empties the collection that is the
            // only route to them for disposal.
            List<Control> oldControls = new List<Control>();
            foreach (Control c in ParentControl.Controls)
                oldControls.Add(c);
            ParentControl.Controls.Clear();
            foreach (Control c in oldControls)
            {
                // Skipping form means re-adding a page that is already hosted does not dispose the
                // page being shown.
                if (c != form)
                    c.Dispose();
            }
            form.TopLevel = false;
            form.Visible = true;
            form.Dock = DockStyle.Fill;
            ParentControl.Controls.Add(form);
            ToolStripButton tsb = obj as ToolStripButton;
            Title.Text = tsb.Text;
            // Marks the button before updating the note. Both read the same button, so the order
            // between them does not change the result.
            SetToolStripButtonCheck(tsb);
            SetLbNote(tsb);
        }

        /// <summary>
        /// Resets every other button to its stored gray image and unchecks it. The chosen button
        /// keeps whatever image it has, usually the hover image.
        /// </summary>
        private static void SetToolStripButtonCheck(ToolStripButton tsb)
        {
            if (tsb == null) return;
            // dic is static, so it lists only the buttons of the latest form. Hidden buttons are
            // reset too.
            foreach (KeyValuePair<ToolStripButton, Image> kp in dic)
            {
                if (tsb != kp.Key)
                {
                    kp.Key.Image = kp.Value;
                    kp.Key.Checked = false;
                }
            }
            // MouseLeave reads this Checked state to decide whether to keep the highlighted image.
            tsb.Checked = true;
        }
        #endregion 

        #region 检索项目
        /// <summary>
        /// The search page is the only one that opens without the confirmation check.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // Each click builds a fresh page, even for the page already shown. AddForm disposes
            // the previous one.
            Form frm = new SearchProject();
            AddForm(panel1, frm, sender);
        }

        private void toolStripButton1_MouseEnter(object sender, EventArgs e)
        {
            ToolStripButton tsb = sender as ToolStripButton;
            // The colored image stays until MouseLeave restores the gray one from dic for an
            // unchecked button, or until SetToolStripButtonCheck resets it when another button is
            // chosen.
            tsb.Image = Properties.Resources.FindProject;
        }

        private void toolStripButton1_MouseLeave(object sender, EventArgs e)
        {
            ToolStripButton tsb = sender as ToolStripButton;
            // A checked button keeps its highlighted image after the pointer leaves, so the
            // current page stays marked.
            if (tsb.CheckState == CheckState.Unchecked)
            {
                tsb.Image = dic[tsb];
            }
        }
        #endregion 

        #region 目录编制
        /// <summary>
        /// Every page except project search is blocked until the project is confirmed.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {            
            // On false, ConfirmPrjInfo has already warned the user, and the current page and check
            // mark stay as they were.
            if (!ConfirmPrjInfo())
            {
                return;
            }
            // A new BuildCatalog page replaces whatever panel1 holds.
            Form frm = new BuildCatalog();
            AddForm(panel1, frm, sender);
        }

        private void tsbBuildCatalog_MouseEnter(object sender, EventArgs e)
        {
            ToolStripButton tsb = sender as ToolStripButton;
            tsb.Image = Properties.Resources.BuildCatalog;
        }

        private void tsbBuildCatalog_MouseLeave(object sender, EventArgs e)
        {
            ToolStripButton tsb = sender as ToolStripButton;
            // Same rule as the search button: the gray image comes back only when the button is
            // unchecked.
            if (tsb.CheckState == CheckState.Unchecked)
            {
                tsb.Image = dic[tsb];
            }
        }
        #endregion

        #region 添加图纸
        private void toolStripButton3_Click(object sender, EventArgs e)
        {            
            // Same confirmation gate as the catalog page.
            if (!ConfirmPrjInfo())
            {
                return;
            }
            Form frm = new AddDrawing();
            AddForm(panel1, frm, sender);
        }

        private void tsbAddDrawing_MouseEnter(object sender, EventArgs e)
        {
            ToolStripButton tsb = sender as ToolStripButton;
            tsb.Image = Properties.Resources.AddDrawing;
        }

        private void tsbAddDrawing_MouseLeave(object sender, EventArgs e)
        {
            ToolStripButton tsb = sender as ToolStripButton;
            // A checked button keeps its colored image so the current page stays marked.
            if (tsb.CheckState == CheckState.Unchecked)
            {
                tsb.Image = dic[tsb];
            }
        }
        #endregion

        #region 添加材料
        private void toolStripButton4_Click(object sender, EventArgs e)
        {            
            // Same confirmation gate as the catalog page.
            if (!ConfirmPrjInfo())
            {
                return;
            }
            Form frm = new AddMaterial();
            AddForm(panel1, frm, sender);
        }

        private void tsbAddMaterial_MouseEnter(object sender, EventArgs e)
        {
            ToolStripButton tsb = sender as ToolStripButton;
            tsb.Image = Properties.Resources.Material;
        }

        private void tsbAddMaterial_MouseLeave(object sender, EventArgs e)
        {
            ToolStripButton tsb = sender as ToolStripButton;
            // A checked button keeps its colored image so the current page stays marked.
            if (tsb.CheckState == CheckState.Unchecked)
            {
                tsb.Image = dic[tsb];
            }
        }
        #endregion

        #region 资料送审
        private void toolStripButton5_Click(object sender, EventArgs e)
        {            
            // Same confirmation gate as the catalog page.
            if (!ConfirmPrjInfo())
            {
                return;
            }
            Form frm = new UploadData();
            AddForm(panel1, frm, sender);
        }

        private void tsbUpload_MouseEnter(object sender, EventArgs e)
        {
            ToolStripButton tsb = sender as ToolStripButton;
            tsb.Image = Properties.Resources.Upload;
        }

        private void tsbUpload_MouseLeave(object sender, EventArgs e)
        {
            ToolStripButton tsb = sender as ToolStripButton;
            // A checked button keeps its colored image so the current page stays marked.
            if (tsb.CheckState == CheckState.Unchecked)
            {
                tsb.Image = dic[tsb];
            }
        }
        #endregion

        #region 图纸查询
        private void tsbDrawingList_Click(object sender, EventArgs e)
        {
            // Same confirmation gate as the catalog page.
            if (!ConfirmPrjInfo())
            {
                return;
            }            
            Form frm = new DrawingList();
            AddForm(panel1, frm, sender);
        }

        private void tsbDrawingList_MouseEnter(object sender, EventArgs e)
        {
            ToolStripButton tsb = sender as ToolStripButton;
            tsb.Image = Properties.Resources.DrawingList;
        }

        private void tsbDrawingList_MouseLeave(object sender, EventArgs e)
        {
            ToolStripButton tsb = sender as ToolStripButton;
            // A checked button keeps its colored image so the current page stays marked.
            if (tsb.CheckState == CheckState.Unchecked)
            {
                tsb.Image = dic[tsb];
            }
        }
        #endregion

        #region Common sub
        /// <summary>
        /// Returns true only for Confirmed. Otherwise it warns the user and returns false. States
        /// other than UnConfirm and NeedConfirm get the generic message.
        /// </summary>
        private bool ConfirmPrjInfo()
        {
            bool result = false;
            // The state is read again on each call, so a project confirmed after the form opened
            // unblocks the pages without a restart.
            if (Project.Instance.PrjConfirmState == ECAEnums.ConfirmState.Confirmed)
            {
                result = true;
            }
            else
            {
                string s = "";
                if (Project.Instance.PrjConfirmState == ECAEnums.ConfirmState.UnConfirm)
                {
                    s = "请您先选择项目！";
                }
                else if (Project.Instance.PrjConfirmState == ECAEnums.ConfirmState.NeedConfirm)
                {
                    s = "当前项目信息已修改，请您确认项目！";
                }
                // s stays empty for any state not tested above, which selects the generic message.
                if (s == "")
                {
                    s = "请您先确认项目！";
                }
                // The warning is modal, so the click handler resumes and returns only after the
                // user dismisses it.
                MessageBox.Show(s, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return result;
        }
        #endregion

        #endregion

        #region 操作说明

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Only the top level of the startup folder is searched. If several .chm files exist,
            // the first one returned is opened.
            string[] files = Directory.GetFiles(Application.StartupPath, "*.chm", SearchOption.TopDirectoryOnly);            
            // An empty array means no .chm file sits directly in the startup folder.
            if (files.Length > 0)
            {
                // The first match is passed to Process.Start as a bare file path.
                Process.Start(files[0]);
            }
            else
            {
                // The user is told that no help file was found, and nothing is started.
                ECAUtility.ShowInfo("未找到操作说明！",this);
            }
        }
        #endregion

        /// <summary>
        /// Keeps the help link pinned 10 px from panel2's right edge, because the link is not
        /// anchored while panel2 stretches with the form.
        /// </summary>
        private void UpToolMainForm_Resize(object sender, EventArgs e)
        {
            // With panel2 at its designer width of 829 and the link at 71, left is 829 - 71 - 10 =
            // 748.
            int left = panel2.Width - linkLabel1.Width-10;
            linkLabel1.Location = new Point(left, linkLabel1.Location.Y);
        }
    }
}
