using RENTEVIAUtility.Commen;

namespace IxvaNix
{
	partial class SearchProject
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchProject));
			this.gpQuery = new System.Windows.Forms.GroupBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.txtQueryKeyWord = new ECATextBox();
			this.btnSearchPrj = new System.Windows.Forms.Button();
			this.gpPrjInfo = new System.Windows.Forms.GroupBox();
			this.btnEnterPrj = new System.Windows.Forms.Button();
			this.cbCensorPhase = new RENTEVIAComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.txtDesignPrjCode = new ECATextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.txtDesignUnitName = new ECATextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.txtBuildPrjCode = new ECATextBox();
			this.txtPrjName = new ECATextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtCensorPrjCode = new ECATextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtPrjManager = new ECATextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.gpHistoryPrj = new System.Windows.Forms.GroupBox();
			this.lvHistroyPrj = new ECAListView();
			this.columnHeader1 = new ECAColumnHeader();
			this.columnHeader2 = new ECAColumnHeader();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.txtPrjID = new ECATextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.gpQuery.SuspendLayout();
			this.gpPrjInfo.SuspendLayout();
			this.gpHistoryPrj.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.SuspendLayout();
			// 
			// gpQuery
			// 
			this.gpQuery.BackColor = System.Drawing.Color.Transparent;
			this.gpQuery.Controls.Add(this.label8);
			this.gpQuery.Controls.Add(this.label1);
			this.gpQuery.Controls.Add(this.txtQueryKeyWord);
			this.gpQuery.Controls.Add(this.btnSearchPrj);
			this.gpQuery.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gpQuery.Location = new System.Drawing.Point(0, 0);
			this.gpQuery.Name = "gpQuery";
			this.gpQuery.Size = new System.Drawing.Size(481, 127);
			this.gpQuery.TabIndex = 24;
			this.gpQuery.TabStop = false;
			this.gpQuery.Text = "查询面板";
			// 
			// label8
			// 
			this.label8.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label8.AutoSize = true;
			this.label8.Font = new System.Drawing.Font("楷体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label8.ForeColor = System.Drawing.Color.Red;
			this.label8.Location = new System.Drawing.Point(49, 88);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(382, 14);
			this.label8.TabIndex = 4;
			this.label8.Text = "备注：关键字可输入审查编号、项目名称、设计项目编号";
			// 
			// label1
			// 
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label1.Location = new System.Drawing.Point(12, 38);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(76, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "关键字：";
			// 
			// txtQueryKeyWord
			// 
			this.txtQueryKeyWord.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.txtQueryKeyWord.DataFieldDisplayName = null;
			this.txtQueryKeyWord.DataFieldName = null;
			this.txtQueryKeyWord.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.txtQueryKeyWord.Location = new System.Drawing.Point(94, 32);
			this.txtQueryKeyWord.Name = "txtQueryKeyWord";
			this.txtQueryKeyWord.Size = new System.Drawing.Size(265, 29);
			this.txtQueryKeyWord.TabIndex = 1;
			this.toolTip1.SetToolTip(this.txtQueryKeyWord, "请输入检索关键字！");
			// 
			// btnSearchPrj
			// 
			this.btnSearchPrj.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnSearchPrj.Font = new System.Drawing.Font("宋体", 9F);
			this.btnSearchPrj.Image = global::IxvaNix.Properties.Resources.Find;
			this.btnSearchPrj.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSearchPrj.Location = new System.Drawing.Point(365, 32);
			this.btnSearchPrj.Name = "btnSearchPrj";
			this.btnSearchPrj.Size = new System.Drawing.Size(95, 29);
			this.btnSearchPrj.TabIndex = 2;
			this.btnSearchPrj.Text = "查询项目(&Q)";
			this.btnSearchPrj.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSearchPrj.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnSearchPrj.UseVisualStyleBackColor = true;
			this.btnSearchPrj.Click += new System.EventHandler(this.btnSearchPrj_Click);
			// 
			// gpPrjInfo
			// 
			this.gpPrjInfo.BackColor = System.Drawing.Color.Transparent;
			this.gpPrjInfo.Controls.Add(this.txtPrjID);
			this.gpPrjInfo.Controls.Add(this.btnEnterPrj);
			this.gpPrjInfo.Controls.Add(this.cbCensorPhase);
			this.gpPrjInfo.Controls.Add(this.label12);
			this.gpPrjInfo.Controls.Add(this.txtDesignPrjCode);
			this.gpPrjInfo.Controls.Add(this.label11);
			this.gpPrjInfo.Controls.Add(this.txtDesignUnitName);
			this.gpPrjInfo.Controls.Add(this.label10);
			this.gpPrjInfo.Controls.Add(this.label7);
			this.gpPrjInfo.Controls.Add(this.txtBuildPrjCode);
			this.gpPrjInfo.Controls.Add(this.txtPrjName);
			this.gpPrjInfo.Controls.Add(this.label2);
			this.gpPrjInfo.Controls.Add(this.txtCensorPrjCode);
			this.gpPrjInfo.Controls.Add(this.label6);
			this.gpPrjInfo.Controls.Add(this.txtPrjManager);
			this.gpPrjInfo.Controls.Add(this.label3);
			this.gpPrjInfo.Controls.Add(this.label5);
			this.gpPrjInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gpPrjInfo.Location = new System.Drawing.Point(0, 0);
			this.gpPrjInfo.Name = "gpPrjInfo";
			this.gpPrjInfo.Size = new System.Drawing.Size(481, 382);
			this.gpPrjInfo.TabIndex = 25;
			this.gpPrjInfo.TabStop = false;
			this.gpPrjInfo.Text = "项目概况";
			// 
			// btnEnterPrj
			// 
			this.btnEnterPrj.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnEnterPrj.Image = ((System.Drawing.Image)(resources.GetObject("btnEnterPrj.Image")));
			this.btnEnterPrj.Location = new System.Drawing.Point(337, 294);
			this.btnEnterPrj.Name = "btnEnterPrj";
			this.btnEnterPrj.Size = new System.Drawing.Size(110, 53);
			this.btnEnterPrj.TabIndex = 10;
			this.btnEnterPrj.Text = "确认项目(&O)";
			this.btnEnterPrj.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.toolTip1.SetToolTip(this.btnEnterPrj, "确认项目后才可以进行其他操作！");
			this.btnEnterPrj.UseVisualStyleBackColor = true;
			this.btnEnterPrj.Click += new System.EventHandler(this.btnEnterPrj_Click);
			// 
			// cbCensorPhase
			// 
			this.cbCensorPhase.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.cbCensorPhase.DataFieldDisplayName = null;
			this.cbCensorPhase.DataFieldName = "CensorPhase";
			this.cbCensorPhase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCensorPhase.FormattingEnabled = true;
			this.cbCensorPhase.Location = new System.Drawing.Point(134, 327);
			this.cbCensorPhase.Name = "cbCensorPhase";
			this.cbCensorPhase.Size = new System.Drawing.Size(137, 20);
			this.cbCensorPhase.TabIndex = 9;
			// 
			// label12
			// 
			this.label12.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label12.AutoSize = true;
			this.label12.ForeColor = System.Drawing.Color.Red;
			this.label12.Location = new System.Drawing.Point(53, 330);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(65, 12);
			this.label12.TabIndex = 27;
			this.label12.Text = "审查阶段：";
			// 
			// txtDesignPrjCode
			// 
			this.txtDesignPrjCode.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.txtDesignPrjCode.BackColor = System.Drawing.Color.LightGray;
			this.txtDesignPrjCode.DataFieldDisplayName = null;
			this.txtDesignPrjCode.DataFieldName = "DesignPrjCode";
			this.txtDesignPrjCode.Location = new System.Drawing.Point(134, 241);
			this.txtDesignPrjCode.Name = "txtDesignPrjCode";
			this.txtDesignPrjCode.ReadOnly = true;
			this.txtDesignPrjCode.Size = new System.Drawing.Size(313, 21);
			this.txtDesignPrjCode.TabIndex = 7;
			// 
			// label11
			// 
			this.label11.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(3, 244);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(125, 12);
			this.label11.TabIndex = 23;
			this.label11.Text = "设计(勘察)项目编号：";
			// 
			// txtDesignUnitName
			// 
			this.txtDesignUnitName.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.txtDesignUnitName.BackColor = System.Drawing.Color.LightGray;
			this.txtDesignUnitName.DataFieldDisplayName = null;
			this.txtDesignUnitName.DataFieldName = "DesignUnitName";
			this.txtDesignUnitName.Location = new System.Drawing.Point(134, 198);
			this.txtDesignUnitName.Name = "txtDesignUnitName";
			this.txtDesignUnitName.ReadOnly = true;
			this.txtDesignUnitName.Size = new System.Drawing.Size(313, 21);
			this.txtDesignUnitName.TabIndex = 6;
			// 
			// label10
			// 
			this.label10.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(27, 201);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(101, 12);
			this.label10.TabIndex = 21;
			this.label10.Text = "设计(勘察)单位：";
			// 
			// label7
			// 
			this.label7.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(39, 43);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(89, 12);
			this.label7.TabIndex = 19;
			this.label7.Text = "建设立项编号：\r\n";
			// 
			// txtBuildPrjCode
			// 
			this.txtBuildPrjCode.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.txtBuildPrjCode.BackColor = System.Drawing.Color.LightGray;
			this.txtBuildPrjCode.DataFieldDisplayName = null;
			this.txtBuildPrjCode.DataFieldName = "BuildPrjCode";
			this.txtBuildPrjCode.Location = new System.Drawing.Point(134, 40);
			this.txtBuildPrjCode.Name = "txtBuildPrjCode";
			this.txtBuildPrjCode.ReadOnly = true;
			this.txtBuildPrjCode.Size = new System.Drawing.Size(313, 21);
			this.txtBuildPrjCode.TabIndex = 3;
			// 
			// txtPrjName
			// 
			this.txtPrjName.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.txtPrjName.BackColor = System.Drawing.Color.LightGray;
			this.txtPrjName.DataFieldDisplayName = null;
			this.txtPrjName.DataFieldName = "PrjName";
			this.txtPrjName.Location = new System.Drawing.Point(134, 126);
			this.txtPrjName.Multiline = true;
			this.txtPrjName.Name = "txtPrjName";
			this.txtPrjName.ReadOnly = true;
			this.txtPrjName.Size = new System.Drawing.Size(313, 49);
			this.txtPrjName.TabIndex = 5;
			// 
			// label2
			// 
			this.label2.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(63, 129);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(65, 12);
			this.label2.TabIndex = 5;
			this.label2.Text = "项目名称：";
			// 
			// txtCensorPrjCode
			// 
			this.txtCensorPrjCode.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.txtCensorPrjCode.BackColor = System.Drawing.Color.LightGray;
			this.txtCensorPrjCode.DataFieldDisplayName = null;
			this.txtCensorPrjCode.DataFieldName = "CensorPrjCode";
			this.txtCensorPrjCode.Location = new System.Drawing.Point(134, 83);
			this.txtCensorPrjCode.Name = "txtCensorPrjCode";
			this.txtCensorPrjCode.ReadOnly = true;
			this.txtCensorPrjCode.Size = new System.Drawing.Size(313, 21);
			this.txtCensorPrjCode.TabIndex = 4;
			// 
			// label6
			// 
			this.label6.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(39, 86);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(89, 12);
			this.label6.TabIndex = 15;
			this.label6.Text = "审查项目编号：";
			// 
			// txtPrjManager
			// 
			this.txtPrjManager.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.txtPrjManager.BackColor = System.Drawing.Color.LightGray;
			this.txtPrjManager.DataFieldDisplayName = null;
			this.txtPrjManager.DataFieldName = "PrjManager";
			this.txtPrjManager.Location = new System.Drawing.Point(134, 284);
			this.txtPrjManager.Name = "txtPrjManager";
			this.txtPrjManager.ReadOnly = true;
			this.txtPrjManager.Size = new System.Drawing.Size(137, 21);
			this.txtPrjManager.TabIndex = 8;
			// 
			// label5
			// 
			this.label5.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(51, 287);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(77, 12);
			this.label5.TabIndex = 13;
			this.label5.Text = "项目负责人：";
			// 
			// gpHistoryPrj
			// 
			this.gpHistoryPrj.BackColor = System.Drawing.Color.Transparent;
			this.gpHistoryPrj.Controls.Add(this.lvHistroyPrj);
			this.gpHistoryPrj.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gpHistoryPrj.Location = new System.Drawing.Point(0, 0);
			this.gpHistoryPrj.Name = "gpHistoryPrj";
			this.gpHistoryPrj.Size = new System.Drawing.Size(344, 513);
			this.gpHistoryPrj.TabIndex = 26;
			this.gpHistoryPrj.TabStop = false;
			this.gpHistoryPrj.Text = "历史项目";
			// 
			// lvHistroyPrj
			// 
			this.lvHistroyPrj.BackColor = System.Drawing.SystemColors.Window;
			this.lvHistroyPrj.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader2});
			this.lvHistroyPrj.DataSource = null;
			this.lvHistroyPrj.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvHistroyPrj.FullRowSelect = true;
			this.lvHistroyPrj.GridLines = true;
			this.lvHistroyPrj.Location = new System.Drawing.Point(3, 17);
			this.lvHistroyPrj.Name = "lvHistroyPrj";
			this.lvHistroyPrj.ShowItemToolTips = true;
			this.lvHistroyPrj.Size = new System.Drawing.Size(338, 493);
			this.lvHistroyPrj.TabIndex = 0;
			this.lvHistroyPrj.UseCompatibleStateImageBehavior = false;
			this.lvHistroyPrj.View = System.Windows.Forms.View.Details;
			this.lvHistroyPrj.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvHistroyPrj_MouseDoubleClick);
			this.lvHistroyPrj.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView1_ItemSelectionChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.DataPropertyName = "CensorPrjCode";
			this.columnHeader1.Text = "审查项目编号";
			this.columnHeader1.Width = 154;
			// 
			// columnHeader2
			// 
			this.columnHeader2.DataPropertyName = "PrjName";
			this.columnHeader2.Text = "项目名称";
			this.columnHeader2.Width = 172;
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.gpHistoryPrj);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
			this.splitContainer1.Size = new System.Drawing.Size(829, 513);
			this.splitContainer1.SplitterDistance = 344;
			this.splitContainer1.TabIndex = 27;
			// 
			// splitContainer2
			// 
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.Location = new System.Drawing.Point(0, 0);
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.gpQuery);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.gpPrjInfo);
			this.splitContainer2.Size = new System.Drawing.Size(481, 513);
			this.splitContainer2.SplitterDistance = 127;
			this.splitContainer2.TabIndex = 0;
			// 
			// txtPrjID
			// 
			this.txtPrjID.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.txtPrjID.BackColor = System.Drawing.Color.LightGray;
			this.txtPrjID.DataFieldDisplayName = "项目ID";
			this.txtPrjID.DataFieldName = "PrjID";
			this.txtPrjID.Location = new System.Drawing.Point(439, 353);
			this.txtPrjID.Name = "txtPrjID";
			this.txtPrjID.ReadOnly = true;
			this.txtPrjID.Size = new System.Drawing.Size(30, 21);
			this.txtPrjID.TabIndex = 28;
			this.txtPrjID.Visible = false;
			// 
			// label3
			// 
			this.label3.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(344, 356);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(89, 12);
			this.label3.TabIndex = 13;
			this.label3.Text = "隐藏的项目ID：";
			this.label3.Visible = false;
			// 
			// SearchProject
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.MintCream;
			this.ClientSize = new System.Drawing.Size(829, 513);
			this.Controls.Add(this.splitContainer1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MinimumSize = new System.Drawing.Size(829, 513);
			this.Name = "SearchProject";
			this.Resize += new System.EventHandler(this.SearchProject_Resize);
			this.gpQuery.ResumeLayout(false);
			this.gpQuery.PerformLayout();
			this.gpPrjInfo.ResumeLayout(false);
			this.gpPrjInfo.PerformLayout();
			this.gpHistoryPrj.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			this.splitContainer2.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.GroupBox gpQuery;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label1;
		private ECATextBox txtQueryKeyWord;
		private System.Windows.Forms.Button btnSearchPrj;
		private System.Windows.Forms.GroupBox gpPrjInfo;
		private ECATextBox txtCensorPrjCode;
		private System.Windows.Forms.Label label6;
		private ECATextBox txtPrjManager;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label5;
		private ECATextBox txtPrjName;
		private System.Windows.Forms.Button btnEnterPrj;
		private System.Windows.Forms.Label label7;
		private ECATextBox txtBuildPrjCode;
		private ECATextBox txtDesignPrjCode;
		private System.Windows.Forms.Label label11;
		private ECATextBox txtDesignUnitName;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label12;
		private RENTEVIAComboBox cbCensorPhase;
		private System.Windows.Forms.GroupBox gpHistoryPrj;
		private ECAListView lvHistroyPrj;
		private ECAColumnHeader columnHeader1;
		private ECAColumnHeader columnHeader2;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private ECATextBox txtPrjID;
		private System.Windows.Forms.Label label3;
	}
}
