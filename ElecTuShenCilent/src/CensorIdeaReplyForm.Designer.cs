using UploadOperationLogic;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElecTuShenCilent
{
    partial class CensorIdeaReplyForm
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.labelprjname = new System.Windows.Forms.Label();
            this.gbCensorIdeas = new System.Windows.Forms.GroupBox();
            this.dgvCommonCensorIdea = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label4 = new System.Windows.Forms.Label();
            this.cbSelectAll = new System.Windows.Forms.CheckBox();
            this.dgvCensoridea = new System.Windows.Forms.DataGridView();
            this.btnTj = new System.Windows.Forms.Button();
            this.btnreply = new System.Windows.Forms.Button();
            this.btnclose = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnExportIdea = new System.Windows.Forms.Button();
            this.lbReplyCount = new System.Windows.Forms.Label();
            this.cbCensorState = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tbSubPrjName = new System.Windows.Forms.TextBox();
            this.tbSpec = new System.Windows.Forms.TextBox();
            this.btnSelect = new System.Windows.Forms.Button();
            this.btnExportWrongPlt = new System.Windows.Forms.Button();
            this.tbCensorIdeaAffixName = new System.Windows.Forms.TextBox();
            this.tbReplyAffixFileName = new System.Windows.Forms.TextBox();
            this.btnUploadAffix = new System.Windows.Forms.Button();
            this.btnDownloadCensorIdeaAffix = new System.Windows.Forms.Button();
            this.btnDownLoadAffix = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.btnDelectAffix = new System.Windows.Forms.Button();
            this.gbDepartmentIdeas = new System.Windows.Forms.GroupBox();
            this.dgvDepartmentIdeas = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDepartResult = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn26 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDepartType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn27 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Columnideaguid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Columnselectreply = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnReply = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSubPrjName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSpecNameIdea = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnXFSINGLETYPE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnXFCHILDTYPE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnXFWGLX = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCensorName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbCensorIdeas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCommonCensorIdea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCensoridea)).BeginInit();
            this.gbDepartmentIdeas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDepartmentIdeas)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(121, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "送审项目名称：";
            // 
            // labelprjname
            // 
            this.labelprjname.AutoSize = true;
            this.labelprjname.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelprjname.ForeColor = System.Drawing.Color.Red;
            this.labelprjname.Location = new System.Drawing.Point(129, 20);
            this.labelprjname.Name = "labelprjname";
            this.labelprjname.Size = new System.Drawing.Size(93, 16);
            this.labelprjname.TabIndex = 2;
            this.labelprjname.Text = "项目名称：";
            // 
            // gbCensorIdeas
            // 
            this.gbCensorIdeas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbCensorIdeas.Controls.Add(this.dgvCommonCensorIdea);
            this.gbCensorIdeas.Controls.Add(this.label4);
            this.gbCensorIdeas.Controls.Add(this.cbSelectAll);
            this.gbCensorIdeas.Controls.Add(this.dgvCensoridea);
            this.gbCensorIdeas.Location = new System.Drawing.Point(12, 173);
            this.gbCensorIdeas.Name = "gbCensorIdeas";
            this.gbCensorIdeas.Size = new System.Drawing.Size(980, 309);
            this.gbCensorIdeas.TabIndex = 3;
            this.gbCensorIdeas.TabStop = false;
            this.gbCensorIdeas.Text = "审查意见详情";
            // 
            // dgvCommonCensorIdea
            // 
            this.dgvCommonCensorIdea.AllowUserToAddRows = false;
            this.dgvCommonCensorIdea.AllowUserToDeleteRows = false;
            this.dgvCommonCensorIdea.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvCommonCensorIdea.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvCommonCensorIdea.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvCommonCensorIdea.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCommonCensorIdea.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn9,
            this.dataGridViewTextBoxColumn6,
            this.dataGridViewTextBoxColumn15,
            this.dataGridViewTextBoxColumn16,
            this.dataGridViewTextBoxColumn20});
            this.dgvCommonCensorIdea.Location = new System.Drawing.Point(0, 23);
            this.dgvCommonCensorIdea.Name = "dgvCommonCensorIdea";
            this.dgvCommonCensorIdea.RowHeadersVisible = false;
            this.dgvCommonCensorIdea.RowTemplate.Height = 23;
            this.dgvCommonCensorIdea.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvCommonCensorIdea.Size = new System.Drawing.Size(974, 106);
            this.dgvCommonCensorIdea.TabIndex = 35;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "viewRowNum";
            this.dataGridViewTextBoxColumn4.HeaderText = "序号";
            this.dataGridViewTextBoxColumn4.MinimumWidth = 10;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Width = 40;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.DataPropertyName = "SpecName";
            this.dataGridViewTextBoxColumn9.HeaderText = "审查专业";
            this.dataGridViewTextBoxColumn9.MinimumWidth = 20;
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            this.dataGridViewTextBoxColumn9.Width = 120;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.DataPropertyName = "CensorIdea";
            this.dataGridViewTextBoxColumn6.HeaderText = "审查意见";
            this.dataGridViewTextBoxColumn6.MinimumWidth = 20;
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Width = 500;
            // 
            // dataGridViewTextBoxColumn15
            // 
            this.dataGridViewTextBoxColumn15.DataPropertyName = "CommonSpecManagerName";
            this.dataGridViewTextBoxColumn15.HeaderText = "专业负责人";
            this.dataGridViewTextBoxColumn15.MinimumWidth = 20;
            this.dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
            this.dataGridViewTextBoxColumn15.ReadOnly = true;
            this.dataGridViewTextBoxColumn15.Visible = false;
            // 
            // dataGridViewTextBoxColumn16
            // 
            this.dataGridViewTextBoxColumn16.DataPropertyName = "UserName";
            this.dataGridViewTextBoxColumn16.HeaderText = "审查人员";
            this.dataGridViewTextBoxColumn16.MinimumWidth = 20;
            this.dataGridViewTextBoxColumn16.Name = "dataGridViewTextBoxColumn16";
            this.dataGridViewTextBoxColumn16.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn20
            // 
            this.dataGridViewTextBoxColumn20.DataPropertyName = "CommonIdeaType";
            this.dataGridViewTextBoxColumn20.HeaderText = "意见类型";
            this.dataGridViewTextBoxColumn20.Name = "dataGridViewTextBoxColumn20";
            this.dataGridViewTextBoxColumn20.ReadOnly = true;
            this.dataGridViewTextBoxColumn20.Visible = false;
            this.dataGridViewTextBoxColumn20.Width = 80;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(153, 136);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(149, 12);
            this.label4.TabIndex = 34;
            this.label4.Text = "需要先上传图纸后进行回复";
            // 
            // cbSelectAll
            // 
            this.cbSelectAll.AutoSize = true;
            this.cbSelectAll.Location = new System.Drawing.Point(84, 135);
            this.cbSelectAll.Name = "cbSelectAll";
            this.cbSelectAll.Size = new System.Drawing.Size(48, 16);
            this.cbSelectAll.TabIndex = 33;
            this.cbSelectAll.Text = "全选";
            this.cbSelectAll.UseVisualStyleBackColor = true;
            this.cbSelectAll.Click += new System.EventHandler(this.cbSelectAll_Click);
            // 
            // dgvCensoridea
            // 
            this.dgvCensoridea.AllowUserToAddRows = false;
            this.dgvCensoridea.AllowUserToDeleteRows = false;
            this.dgvCensoridea.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvCensoridea.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvCensoridea.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvCensoridea.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCensoridea.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column11,
            this.Columnideaguid,
            this.Column3,
            this.ColumnIndex,
            this.Columnselectreply,
            this.ColumnReply,
            this.Column7,
            this.ColumnSubPrjName,
            this.ColumnSpecNameIdea,
            this.dataGridViewTextBoxColumn12,
            this.Column5,
            this.Column4,
            this.Column2,
            this.Column6,
            this.dataGridViewTextBoxColumn13,
            this.Column8,
            this.Column9,
            this.Column10,
            this.Column12,
            this.ColumnXFSINGLETYPE,
            this.ColumnXFCHILDTYPE,
            this.ColumnXFWGLX,
            this.ColumnCensorName});
            this.dgvCensoridea.Location = new System.Drawing.Point(3, 156);
            this.dgvCensoridea.Name = "dgvCensoridea";
            this.dgvCensoridea.RowHeadersVisible = false;
            this.dgvCensoridea.RowTemplate.Height = 23;
            this.dgvCensoridea.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvCensoridea.Size = new System.Drawing.Size(974, 150);
            this.dgvCensoridea.TabIndex = 32;
            this.dgvCensoridea.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewcensoridea_CellDoubleClick);
            this.dgvCensoridea.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewcensoridea_CellEndEdit);
            this.dgvCensoridea.Sorted += new System.EventHandler(this.dataGridViewcensoridea_Sorted);
            // 
            // btnTj
            // 
            this.btnTj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnTj.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTj.ForeColor = System.Drawing.Color.Red;
            this.btnTj.Location = new System.Drawing.Point(77, 615);
            this.btnTj.Name = "btnTj";
            this.btnTj.Size = new System.Drawing.Size(130, 30);
            this.btnTj.TabIndex = 4;
            this.btnTj.Text = "提交意见回复";
            this.btnTj.UseVisualStyleBackColor = true;
            this.btnTj.Click += new System.EventHandler(this.btnTj_Click);
            // 
            // btnreply
            // 
            this.btnreply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnreply.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnreply.Location = new System.Drawing.Point(730, 615);
            this.btnreply.Name = "btnreply";
            this.btnreply.Size = new System.Drawing.Size(128, 30);
            this.btnreply.TabIndex = 5;
            this.btnreply.Text = "保存意见回复";
            this.btnreply.UseVisualStyleBackColor = true;
            this.btnreply.Click += new System.EventHandler(this.btnreply_Click);
            // 
            // btnclose
            // 
            this.btnclose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnclose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnclose.Location = new System.Drawing.Point(871, 615);
            this.btnclose.Name = "btnclose";
            this.btnclose.Size = new System.Drawing.Size(128, 30);
            this.btnclose.TabIndex = 6;
            this.btnclose.Text = "关闭";
            this.btnclose.UseVisualStyleBackColor = true;
            this.btnclose.Click += new System.EventHandler(this.button1_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(14, 559);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(978, 20);
            this.label2.TabIndex = 7;
            this.label2.Text = "注意：点击提交按钮后系统会通知图审机构进行意见回复确认，确认后会开始下一阶段审查，请确保所有图审意见均已回复完毕。";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(63, 586);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(570, 20);
            this.label3.TabIndex = 8;
            this.label3.Text = "回复图审意见时可同时针对多条意见进行回复，选择意见列前勾选框即可。";
            // 
            // btnExportIdea
            // 
            this.btnExportIdea.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportIdea.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnExportIdea.Location = new System.Drawing.Point(589, 615);
            this.btnExportIdea.Name = "btnExportIdea";
            this.btnExportIdea.Size = new System.Drawing.Size(128, 30);
            this.btnExportIdea.TabIndex = 9;
            this.btnExportIdea.Text = "导出意见";
            this.btnExportIdea.UseVisualStyleBackColor = true;
            this.btnExportIdea.Click += new System.EventHandler(this.btnExportIdea_Click);
            // 
            // lbReplyCount
            // 
            this.lbReplyCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbReplyCount.AutoSize = true;
            this.lbReplyCount.Location = new System.Drawing.Point(12, 485);
            this.lbReplyCount.Name = "lbReplyCount";
            this.lbReplyCount.Size = new System.Drawing.Size(209, 12);
            this.lbReplyCount.TabIndex = 35;
            this.lbReplyCount.Text = "共：0 条/已回复：0 条/未回复：0 条";
            // 
            // cbCensorState
            // 
            this.cbCensorState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCensorState.FormattingEnabled = true;
            this.cbCensorState.Items.AddRange(new object[] {
            "一审",
            "二审",
            "三审",
            "四审",
            "五审"});
            this.cbCensorState.Location = new System.Drawing.Point(85, 46);
            this.cbCensorState.Name = "cbCensorState";
            this.cbCensorState.Size = new System.Drawing.Size(121, 20);
            this.cbCensorState.TabIndex = 36;
            this.cbCensorState.SelectedIndexChanged += new System.EventHandler(this.cbCensorState_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 50);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 37;
            this.label5.Text = "审查阶段：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(251, 50);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 38;
            this.label6.Text = "单体名称：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(480, 50);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 39;
            this.label7.Text = "专业：";
            // 
            // tbSubPrjName
            // 
            this.tbSubPrjName.Location = new System.Drawing.Point(320, 46);
            this.tbSubPrjName.Name = "tbSubPrjName";
            this.tbSubPrjName.Size = new System.Drawing.Size(121, 21);
            this.tbSubPrjName.TabIndex = 40;
            // 
            // tbSpec
            // 
            this.tbSpec.Location = new System.Drawing.Point(526, 46);
            this.tbSpec.Name = "tbSpec";
            this.tbSpec.Size = new System.Drawing.Size(121, 21);
            this.tbSpec.TabIndex = 41;
            // 
            // btnSelect
            // 
            this.btnSelect.Location = new System.Drawing.Point(680, 45);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(75, 23);
            this.btnSelect.TabIndex = 42;
            this.btnSelect.Text = "查询";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnExportWrongPlt
            // 
            this.btnExportWrongPlt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportWrongPlt.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnExportWrongPlt.Location = new System.Drawing.Point(448, 615);
            this.btnExportWrongPlt.Name = "btnExportWrongPlt";
            this.btnExportWrongPlt.Size = new System.Drawing.Size(128, 30);
            this.btnExportWrongPlt.TabIndex = 43;
            this.btnExportWrongPlt.Text = "导出图纸";
            this.btnExportWrongPlt.UseVisualStyleBackColor = true;
            this.btnExportWrongPlt.Click += new System.EventHandler(this.btnExportWrongPlt_Click);
            // 
            // tbCensorIdeaAffixName
            // 
            this.tbCensorIdeaAffixName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tbCensorIdeaAffixName.Location = new System.Drawing.Point(126, 505);
            this.tbCensorIdeaAffixName.Name = "tbCensorIdeaAffixName";
            this.tbCensorIdeaAffixName.ReadOnly = true;
            this.tbCensorIdeaAffixName.Size = new System.Drawing.Size(275, 21);
            this.tbCensorIdeaAffixName.TabIndex = 44;
            // 
            // tbReplyAffixFileName
            // 
            this.tbReplyAffixFileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tbReplyAffixFileName.Location = new System.Drawing.Point(126, 531);
            this.tbReplyAffixFileName.Name = "tbReplyAffixFileName";
            this.tbReplyAffixFileName.ReadOnly = true;
            this.tbReplyAffixFileName.Size = new System.Drawing.Size(275, 21);
            this.tbReplyAffixFileName.TabIndex = 45;
            // 
            // btnUploadAffix
            // 
            this.btnUploadAffix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnUploadAffix.Location = new System.Drawing.Point(442, 529);
            this.btnUploadAffix.Name = "btnUploadAffix";
            this.btnUploadAffix.Size = new System.Drawing.Size(110, 23);
            this.btnUploadAffix.TabIndex = 46;
            this.btnUploadAffix.Text = "上传附件";
            this.btnUploadAffix.UseVisualStyleBackColor = true;
            this.btnUploadAffix.Click += new System.EventHandler(this.btnUploadAffix_Click);
            // 
            // btnDownloadCensorIdeaAffix
            // 
            this.btnDownloadCensorIdeaAffix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDownloadCensorIdeaAffix.Location = new System.Drawing.Point(442, 504);
            this.btnDownloadCensorIdeaAffix.Name = "btnDownloadCensorIdeaAffix";
            this.btnDownloadCensorIdeaAffix.Size = new System.Drawing.Size(110, 23);
            this.btnDownloadCensorIdeaAffix.TabIndex = 47;
            this.btnDownloadCensorIdeaAffix.Text = "下载图审回复附件";
            this.btnDownloadCensorIdeaAffix.UseVisualStyleBackColor = true;
            this.btnDownloadCensorIdeaAffix.Click += new System.EventHandler(this.btnDownloadCensorIdeaAffix_Click);
            // 
            // btnDownLoadAffix
            // 
            this.btnDownLoadAffix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDownLoadAffix.Location = new System.Drawing.Point(575, 529);
            this.btnDownLoadAffix.Name = "btnDownLoadAffix";
            this.btnDownLoadAffix.Size = new System.Drawing.Size(110, 23);
            this.btnDownLoadAffix.TabIndex = 48;
            this.btnDownLoadAffix.Text = "下载附件";
            this.btnDownLoadAffix.UseVisualStyleBackColor = true;
            this.btnDownLoadAffix.Click += new System.EventHandler(this.btnDownLoadAffix_Click);
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 535);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(113, 12);
            this.label8.TabIndex = 49;
            this.label8.Text = "勘察设计回复附件：";
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 509);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(89, 12);
            this.label9.TabIndex = 50;
            this.label9.Text = "图审回复附件：";
            // 
            // btnDelectAffix
            // 
            this.btnDelectAffix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDelectAffix.Location = new System.Drawing.Point(708, 529);
            this.btnDelectAffix.Name = "btnDelectAffix";
            this.btnDelectAffix.Size = new System.Drawing.Size(110, 23);
            this.btnDelectAffix.TabIndex = 51;
            this.btnDelectAffix.Text = "删除附件";
            this.btnDelectAffix.UseVisualStyleBackColor = true;
            this.btnDelectAffix.Visible = false;
            this.btnDelectAffix.Click += new System.EventHandler(this.btnDelectAffix_Click);
            // 
            // gbDepartmentIdeas
            // 
            this.gbDepartmentIdeas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbDepartmentIdeas.Controls.Add(this.dgvDepartmentIdeas);
            this.gbDepartmentIdeas.Location = new System.Drawing.Point(12, 72);
            this.gbDepartmentIdeas.Name = "gbDepartmentIdeas";
            this.gbDepartmentIdeas.Size = new System.Drawing.Size(980, 95);
            this.gbDepartmentIdeas.TabIndex = 52;
            this.gbDepartmentIdeas.TabStop = false;
            this.gbDepartmentIdeas.Text = "主管部门意见详情";
            // 
            // dgvDepartmentIdeas
            // 
            this.dgvDepartmentIdeas.AllowUserToAddRows = false;
            this.dgvDepartmentIdeas.AllowUserToDeleteRows = false;
            this.dgvDepartmentIdeas.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDepartmentIdeas.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvDepartmentIdeas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDepartmentIdeas.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewCheckBoxColumn1,
            this.dataGridViewTextBoxColumn7,
            this.dataGridViewTextBoxColumn8,
            this.ColumnDepartResult,
            this.dataGridViewTextBoxColumn26,
            this.ColumnDepartType,
            this.dataGridViewTextBoxColumn27});
            this.dgvDepartmentIdeas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDepartmentIdeas.Location = new System.Drawing.Point(3, 17);
            this.dgvDepartmentIdeas.Name = "dgvDepartmentIdeas";
            this.dgvDepartmentIdeas.RowHeadersVisible = false;
            this.dgvDepartmentIdeas.RowTemplate.Height = 23;
            this.dgvDepartmentIdeas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvDepartmentIdeas.Size = new System.Drawing.Size(974, 75);
            this.dgvDepartmentIdeas.TabIndex = 33;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "rowguid";
            this.dataGridViewTextBoxColumn2.HeaderText = "ideaguid";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Visible = false;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.DataPropertyName = "viewRowNum";
            this.dataGridViewTextBoxColumn5.HeaderText = "序号";
            this.dataGridViewTextBoxColumn5.MinimumWidth = 10;
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Width = 40;
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.HeaderText = "选择多条回复";
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.Visible = false;
            this.dataGridViewCheckBoxColumn1.Width = 90;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.DataPropertyName = "DesignReplyContent";
            this.dataGridViewTextBoxColumn7.HeaderText = "回复内容";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.Width = 300;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.DataPropertyName = "DepartIdea";
            this.dataGridViewTextBoxColumn8.HeaderText = "主管部门意见";
            this.dataGridViewTextBoxColumn8.MinimumWidth = 20;
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.Width = 300;
            // 
            // ColumnDepartResult
            // 
            this.ColumnDepartResult.DataPropertyName = "DepartResult";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColumnDepartResult.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColumnDepartResult.HeaderText = "主管部门结论";
            this.ColumnDepartResult.Name = "ColumnDepartResult";
            this.ColumnDepartResult.ReadOnly = true;
            this.ColumnDepartResult.Visible = false;
            this.ColumnDepartResult.Width = 120;
            // 
            // dataGridViewTextBoxColumn26
            // 
            this.dataGridViewTextBoxColumn26.DataPropertyName = "DepartName";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn26.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewTextBoxColumn26.HeaderText = "主管部门";
            this.dataGridViewTextBoxColumn26.Name = "dataGridViewTextBoxColumn26";
            this.dataGridViewTextBoxColumn26.ReadOnly = true;
            this.dataGridViewTextBoxColumn26.Width = 160;
            // 
            // ColumnDepartType
            // 
            this.ColumnDepartType.DataPropertyName = "DepartType";
            this.ColumnDepartType.HeaderText = "部门类型";
            this.ColumnDepartType.Name = "ColumnDepartType";
            this.ColumnDepartType.ReadOnly = true;
            this.ColumnDepartType.Visible = false;
            // 
            // dataGridViewTextBoxColumn27
            // 
            this.dataGridViewTextBoxColumn27.DataPropertyName = "CensorState";
            this.dataGridViewTextBoxColumn27.HeaderText = "审查阶段";
            this.dataGridViewTextBoxColumn27.Name = "dataGridViewTextBoxColumn27";
            this.dataGridViewTextBoxColumn27.ReadOnly = true;
            this.dataGridViewTextBoxColumn27.Visible = false;
            // 
            // Column11
            // 
            this.Column11.DataPropertyName = "FileGuid";
            this.Column11.HeaderText = "GUID";
            this.Column11.MinimumWidth = 10;
            this.Column11.Name = "Column11";
            this.Column11.Visible = false;
            // 
            // Columnideaguid
            // 
            this.Columnideaguid.DataPropertyName = "IdeaGuid";
            this.Columnideaguid.HeaderText = "ideaguid";
            this.Columnideaguid.Name = "Columnideaguid";
            this.Columnideaguid.ReadOnly = true;
            this.Columnideaguid.Visible = false;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "serversensorideanum";
            this.Column3.HeaderText = "项目主键";
            this.Column3.MinimumWidth = 10;
            this.Column3.Name = "Column3";
            this.Column3.Visible = false;
            this.Column3.Width = 20;
            // 
            // ColumnIndex
            // 
            this.ColumnIndex.DataPropertyName = "viewRowNum";
            this.ColumnIndex.HeaderText = "序号";
            this.ColumnIndex.MinimumWidth = 10;
            this.ColumnIndex.Name = "ColumnIndex";
            this.ColumnIndex.ReadOnly = true;
            this.ColumnIndex.Width = 40;
            // 
            // Columnselectreply
            // 
            this.Columnselectreply.HeaderText = "选择多条回复";
            this.Columnselectreply.Name = "Columnselectreply";
            this.Columnselectreply.Width = 90;
            // 
            // ColumnReply
            // 
            this.ColumnReply.DataPropertyName = "Mark";
            this.ColumnReply.HeaderText = "回复内容";
            this.ColumnReply.Name = "ColumnReply";
            this.ColumnReply.Width = 300;
            // 
            // Column7
            // 
            this.Column7.DataPropertyName = "CensorIdea";
            this.Column7.HeaderText = "审查意见";
            this.Column7.MinimumWidth = 20;
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            this.Column7.Width = 300;
            // 
            // ColumnSubPrjName
            // 
            this.ColumnSubPrjName.DataPropertyName = "SubPrjName";
            this.ColumnSubPrjName.HeaderText = "单体名称";
            this.ColumnSubPrjName.Name = "ColumnSubPrjName";
            this.ColumnSubPrjName.ReadOnly = true;
            // 
            // ColumnSpecNameIdea
            // 
            this.ColumnSpecNameIdea.DataPropertyName = "SpecNameIdea";
            this.ColumnSpecNameIdea.HeaderText = "专业意见";
            this.ColumnSpecNameIdea.Name = "ColumnSpecNameIdea";
            this.ColumnSpecNameIdea.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn12
            // 
            this.dataGridViewTextBoxColumn12.DataPropertyName = "SpecName";
            this.dataGridViewTextBoxColumn12.HeaderText = "审查专业";
            this.dataGridViewTextBoxColumn12.MinimumWidth = 20;
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.ReadOnly = true;
            this.dataGridViewTextBoxColumn12.Width = 80;
            // 
            // Column5
            // 
            this.Column5.DataPropertyName = "DesignerName";
            this.Column5.HeaderText = "设计人";
            this.Column5.MinimumWidth = 20;
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Width = 80;
            // 
            // Column4
            // 
            this.Column4.DataPropertyName = "plotoName";
            this.Column4.HeaderText = "图名";
            this.Column4.MinimumWidth = 20;
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Width = 60;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "plotno";
            this.Column2.HeaderText = "图号";
            this.Column2.MinimumWidth = 20;
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 60;
            // 
            // Column6
            // 
            this.Column6.DataPropertyName = "SpecManagerName";
            this.Column6.HeaderText = "专业负责人";
            this.Column6.MinimumWidth = 20;
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn13
            // 
            this.dataGridViewTextBoxColumn13.DataPropertyName = "UserName";
            this.dataGridViewTextBoxColumn13.HeaderText = "审查人员";
            this.dataGridViewTextBoxColumn13.MinimumWidth = 20;
            this.dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
            this.dataGridViewTextBoxColumn13.ReadOnly = true;
            // 
            // Column8
            // 
            this.Column8.DataPropertyName = "RuleBreakTypeName";
            this.Column8.HeaderText = "违反及建议类型";
            this.Column8.MinimumWidth = 20;
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            this.Column8.Width = 120;
            // 
            // Column9
            // 
            this.Column9.DataPropertyName = "WfqtName";
            this.Column9.HeaderText = "违反强条类型";
            this.Column9.MinimumWidth = 20;
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            this.Column9.Width = 120;
            // 
            // Column10
            // 
            this.Column10.DataPropertyName = "WfqtUserName";
            this.Column10.HeaderText = "强条设计人员";
            this.Column10.MinimumWidth = 20;
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            this.Column10.Width = 130;
            // 
            // Column12
            // 
            this.Column12.DataPropertyName = "IdeaType";
            this.Column12.HeaderText = "意见类型";
            this.Column12.Name = "Column12";
            this.Column12.ReadOnly = true;
            this.Column12.Width = 80;
            // 
            // ColumnXFSINGLETYPE
            // 
            this.ColumnXFSINGLETYPE.DataPropertyName = "XFSINGLETYPE";
            this.ColumnXFSINGLETYPE.HeaderText = "单项类型";
            this.ColumnXFSINGLETYPE.Name = "ColumnXFSINGLETYPE";
            this.ColumnXFSINGLETYPE.ReadOnly = true;
            this.ColumnXFSINGLETYPE.Visible = false;
            // 
            // ColumnXFCHILDTYPE
            // 
            this.ColumnXFCHILDTYPE.DataPropertyName = "XFCHILDTYPE";
            this.ColumnXFCHILDTYPE.HeaderText = "子项类型";
            this.ColumnXFCHILDTYPE.Name = "ColumnXFCHILDTYPE";
            this.ColumnXFCHILDTYPE.ReadOnly = true;
            // 
            // ColumnXFWGLX
            // 
            this.ColumnXFWGLX.DataPropertyName = "XFWGLX";
            this.ColumnXFWGLX.HeaderText = "违规类型";
            this.ColumnXFWGLX.Name = "ColumnXFWGLX";
            this.ColumnXFWGLX.ReadOnly = true;
            // 
            // ColumnCensorName
            // 
            this.ColumnCensorName.DataPropertyName = "CensorName";
            this.ColumnCensorName.HeaderText = "审查阶段";
            this.ColumnCensorName.Name = "ColumnCensorName";
            this.ColumnCensorName.ReadOnly = true;
            // 
            // CensorIdeaReplyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1004, 656);
            this.Controls.Add(this.gbDepartmentIdeas);
            this.Controls.Add(this.btnDelectAffix);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.btnDownLoadAffix);
            this.Controls.Add(this.btnDownloadCensorIdeaAffix);
            this.Controls.Add(this.btnUploadAffix);
            this.Controls.Add(this.tbReplyAffixFileName);
            this.Controls.Add(this.tbCensorIdeaAffixName);
            this.Controls.Add(this.btnExportWrongPlt);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.tbSpec);
            this.Controls.Add(this.tbSubPrjName);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cbCensorState);
            this.Controls.Add(this.lbReplyCount);
            this.Controls.Add(this.btnExportIdea);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnclose);
            this.Controls.Add(this.btnreply);
            this.Controls.Add(this.btnTj);
            this.Controls.Add(this.gbCensorIdeas);
            this.Controls.Add(this.labelprjname);
            this.Controls.Add(this.label1);
            this.MinimizeBox = false;
            this.Name = "CensorIdeaReplyForm";
            this.Text = " ";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.CensorIdeaReplyForm_Load);
            this.gbCensorIdeas.ResumeLayout(false);
            this.gbCensorIdeas.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCommonCensorIdea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCensoridea)).EndInit();
            this.gbDepartmentIdeas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDepartmentIdeas)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelprjname;
        private System.Windows.Forms.GroupBox gbCensorIdeas;
        private System.Windows.Forms.Button btnTj;
        private System.Windows.Forms.Button btnreply;
        private System.Windows.Forms.Button btnclose;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnExportIdea;
        private System.Windows.Forms.DataGridView dgvCensoridea;
        private System.Windows.Forms.CheckBox cbSelectAll;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lbReplyCount;
        private System.Windows.Forms.ComboBox cbCensorState;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbSubPrjName;
        private System.Windows.Forms.TextBox tbSpec;
        private System.Windows.Forms.Button btnSelect;
        private System.Windows.Forms.Button btnExportWrongPlt;
        private System.Windows.Forms.DataGridView dgvCommonCensorIdea;
        private System.Windows.Forms.TextBox tbCensorIdeaAffixName;
        private System.Windows.Forms.TextBox tbReplyAffixFileName;
        private System.Windows.Forms.Button btnUploadAffix;
        private System.Windows.Forms.Button btnDownloadCensorIdeaAffix;
        private System.Windows.Forms.Button btnDownLoadAffix;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btnDelectAffix;
        private System.Windows.Forms.GroupBox gbDepartmentIdeas;
        private System.Windows.Forms.DataGridView dgvDepartmentIdeas;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDepartResult;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn26;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDepartType;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn27;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn20;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
        private System.Windows.Forms.DataGridViewTextBoxColumn Columnideaguid;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnIndex;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Columnselectreply;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnReply;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSubPrjName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSpecNameIdea;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column12;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnXFSINGLETYPE;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnXFCHILDTYPE;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnXFWGLX;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCensorName;
    }
}
