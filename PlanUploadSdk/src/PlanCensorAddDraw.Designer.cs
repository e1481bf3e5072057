namespace PlanUploadSdk
{
    partial class PlanCensorAddDraw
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlanCensorAddDraw));
            this.treeViewSubInfo = new System.Windows.Forms.TreeView();
            this.dgvDrawInfo = new System.Windows.Forms.DataGridView();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.tsOperations = new System.Windows.Forms.ToolStrip();
            this.btnAddDraw = new System.Windows.Forms.ToolStripButton();
            this.btnDelDraw = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.btnAdd = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnAddSub = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddSpec = new System.Windows.Forms.ToolStripMenuItem();
            this.btnEditSub = new System.Windows.Forms.ToolStripButton();
            this.btnDelSub = new System.Windows.Forms.ToolStripButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.DrawName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DrawCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fileguid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDrawInfo)).BeginInit();
            this.tsOperations.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeViewSubInfo
            // 
            this.treeViewSubInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeViewSubInfo.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeViewSubInfo.Font = new System.Drawing.Font("楷体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.treeViewSubInfo.HideSelection = false;
            this.treeViewSubInfo.Location = new System.Drawing.Point(3, 44);
            this.treeViewSubInfo.Name = "treeViewSubInfo";
            this.treeViewSubInfo.Size = new System.Drawing.Size(233, 395);
            this.treeViewSubInfo.TabIndex = 0;
            this.treeViewSubInfo.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeViewSubInfo_DrawNode);
            this.treeViewSubInfo.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewSubInfo_AfterSelect);
            // 
            // dgvDrawInfo
            // 
            this.dgvDrawInfo.AllowUserToAddRows = false;
            this.dgvDrawInfo.AllowUserToDeleteRows = false;
            this.dgvDrawInfo.AllowUserToResizeColumns = false;
            this.dgvDrawInfo.AllowUserToResizeRows = false;
            this.dgvDrawInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvDrawInfo.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvDrawInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDrawInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DrawName,
            this.DrawCode,
            this.fileguid});
            this.dgvDrawInfo.Location = new System.Drawing.Point(3, 45);
            this.dgvDrawInfo.Name = "dgvDrawInfo";
            this.dgvDrawInfo.ReadOnly = true;
            this.dgvDrawInfo.RowTemplate.Height = 23;
            this.dgvDrawInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDrawInfo.Size = new System.Drawing.Size(519, 394);
            this.dgvDrawInfo.TabIndex = 1;
            // 
            // btnDown
            // 
            this.btnDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDown.Location = new System.Drawing.Point(528, 235);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(41, 23);
            this.btnDown.TabIndex = 4;
            this.btnDown.Text = "下";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Visible = false;
            // 
            // btnUp
            // 
            this.btnUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUp.Location = new System.Drawing.Point(528, 145);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(41, 23);
            this.btnUp.TabIndex = 3;
            this.btnUp.Text = "上";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Visible = false;
            // 
            // tsOperations
            // 
            this.tsOperations.BackColor = System.Drawing.Color.Transparent;
            this.tsOperations.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAddDraw,
            this.btnDelDraw,
            this.toolStripLabel1});
            this.tsOperations.Location = new System.Drawing.Point(3, 17);
            this.tsOperations.Name = "tsOperations";
            this.tsOperations.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsOperations.Size = new System.Drawing.Size(569, 25);
            this.tsOperations.TabIndex = 2;
            this.tsOperations.Text = "toolStrip1";
            this.tsOperations.Paint += new System.Windows.Forms.PaintEventHandler(this.toolStrip1_Paint);
            // 
            // btnAddDraw
            // 
            this.btnAddDraw.Image = ((System.Drawing.Image)(resources.GetObject("btnAddDraw.Image")));
            this.btnAddDraw.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddDraw.Name = "btnAddDraw";
            this.btnAddDraw.Size = new System.Drawing.Size(76, 22);
            this.btnAddDraw.Text = "添加图纸";
            this.btnAddDraw.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDelDraw
            // 
            this.btnDelDraw.Image = ((System.Drawing.Image)(resources.GetObject("btnDelDraw.Image")));
            this.btnDelDraw.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelDraw.Name = "btnDelDraw";
            this.btnDelDraw.Size = new System.Drawing.Size(76, 22);
            this.btnDelDraw.Text = "删除图纸";
            this.btnDelDraw.Click += new System.EventHandler(this.btnDelDraw_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.toolStripLabel1.ForeColor = System.Drawing.Color.Red;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(152, 22);
            this.toolStripLabel1.Text = "先添加单体后才可添加图纸";
            this.toolStripLabel1.Visible = false;
            // 
            // toolStrip2
            // 
            this.toolStrip2.BackColor = System.Drawing.Color.Transparent;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAdd,
            this.btnEditSub,
            this.btnDelSub});
            this.toolStrip2.Location = new System.Drawing.Point(3, 17);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip2.Size = new System.Drawing.Size(233, 25);
            this.toolStrip2.TabIndex = 1;
            this.toolStrip2.Text = "toolStrip2";
            this.toolStrip2.Visible = false;
            this.toolStrip2.Paint += new System.Windows.Forms.PaintEventHandler(this.toolStrip1_Paint);
            // 
            // btnAdd
            // 
            this.btnAdd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAddSub,
            this.btnAddSpec});
            this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
            this.btnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(61, 22);
            this.btnAdd.Text = "添加";
            // 
            // btnAddSub
            // 
            this.btnAddSub.Image = ((System.Drawing.Image)(resources.GetObject("btnAddSub.Image")));
            this.btnAddSub.Name = "btnAddSub";
            this.btnAddSub.Size = new System.Drawing.Size(124, 22);
            this.btnAddSub.Text = "添加单体";
            this.btnAddSub.Click += new System.EventHandler(this.btnAddSub_Click);
            // 
            // btnAddSpec
            // 
            this.btnAddSpec.Image = ((System.Drawing.Image)(resources.GetObject("btnAddSpec.Image")));
            this.btnAddSpec.Name = "btnAddSpec";
            this.btnAddSpec.Size = new System.Drawing.Size(124, 22);
            this.btnAddSpec.Text = "添加专业";
            this.btnAddSpec.Click += new System.EventHandler(this.btnAddSpec_Click);
            // 
            // btnEditSub
            // 
            this.btnEditSub.Image = ((System.Drawing.Image)(resources.GetObject("btnEditSub.Image")));
            this.btnEditSub.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEditSub.Name = "btnEditSub";
            this.btnEditSub.Size = new System.Drawing.Size(52, 22);
            this.btnEditSub.Text = "修改";
            this.btnEditSub.Click += new System.EventHandler(this.btnEditSub_Click);
            // 
            // btnDelSub
            // 
            this.btnDelSub.Image = ((System.Drawing.Image)(resources.GetObject("btnDelSub.Image")));
            this.btnDelSub.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelSub.Name = "btnDelSub";
            this.btnDelSub.Size = new System.Drawing.Size(52, 22);
            this.btnDelSub.Text = "删除";
            this.btnDelSub.Click += new System.EventHandler(this.btnDelSub_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.toolStrip2);
            this.groupBox1.Controls.Add(this.treeViewSubInfo);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(239, 445);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "目录";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tsOperations);
            this.groupBox2.Controls.Add(this.dgvDrawInfo);
            this.groupBox2.Controls.Add(this.btnDown);
            this.groupBox2.Controls.Add(this.btnUp);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(239, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(575, 445);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "图纸详情";
            // 
            // DrawName
            // 
            this.DrawName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DrawName.DataPropertyName = "pltname";
            this.DrawName.HeaderText = "图名";
            this.DrawName.Name = "DrawName";
            this.DrawName.ReadOnly = true;
            // 
            // DrawCode
            // 
            this.DrawCode.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DrawCode.DataPropertyName = "pltnum";
            this.DrawCode.HeaderText = "图号";
            this.DrawCode.Name = "DrawCode";
            this.DrawCode.ReadOnly = true;
            // 
            // fileguid
            // 
            this.fileguid.DataPropertyName = "pltguid";
            this.fileguid.HeaderText = "fileguid";
            this.fileguid.Name = "fileguid";
            this.fileguid.ReadOnly = true;
            this.fileguid.Visible = false;
            // 
            // PlanCensorAddDraw
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(814, 445);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "PlanCensorAddDraw";
            this.Text = "添加审查图纸";
            this.Load += new System.EventHandler(this.PlanCensorAddDraw_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDrawInfo)).EndInit();
            this.tsOperations.ResumeLayout(false);
            this.tsOperations.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvDrawInfo;
        private System.Windows.Forms.TreeView treeViewSubInfo;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.ToolStrip tsOperations;
        private System.Windows.Forms.ToolStripButton btnAddDraw;
        private System.Windows.Forms.ToolStripButton btnDelDraw;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton btnEditSub;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ToolStripButton btnDelSub;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripDropDownButton btnAdd;
        private System.Windows.Forms.ToolStripMenuItem btnAddSub;
        private System.Windows.Forms.ToolStripMenuItem btnAddSpec;
        private System.Windows.Forms.DataGridViewTextBoxColumn DrawName;
        private System.Windows.Forms.DataGridViewTextBoxColumn DrawCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn fileguid;
    }
}
