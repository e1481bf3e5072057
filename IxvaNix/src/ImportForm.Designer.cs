namespace IxvaNix
{
    internal partial class ImportForm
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
            this.components = new System.ComponentModel.Container();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.dgvPacketContent = new IxvaNix.ECADataGridView();
            this.SpecName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.subPrjName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FileCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SpecManager = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SpecManagerIDCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SJR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SJRIDCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnReadData = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.chkOverWrite = new System.Windows.Forms.CheckBox();
            this.chkCreateCatalog = new System.Windows.Forms.CheckBox();
            this.btnSelectPacket = new System.Windows.Forms.Button();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.btnSupplementIDCode = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPacketContent)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "ECA 文件|*.eca";
            this.openFileDialog1.Multiselect = true;
            this.openFileDialog1.Title = "请选择ECA数据包文件";
            // 
            // dgvPacketContent
            // 
            this.dgvPacketContent.AllowUserToAddRows = false;
            this.dgvPacketContent.AllowUserToDeleteRows = false;
            this.dgvPacketContent.AllowUserToResizeRows = false;
            this.dgvPacketContent.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.dgvPacketContent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPacketContent.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SpecName,
            this.subPrjName,
            this.FileCode,
            this.FileName,
            this.SpecManager,
            this.SpecManagerIDCode,
            this.SJR,
            this.SJRIDCode});
            this.dgvPacketContent.Location = new System.Drawing.Point(1, 41);
            this.dgvPacketContent.Name = "dgvPacketContent";
            this.dgvPacketContent.ReadOnly = true;
            this.dgvPacketContent.RowTemplate.Height = 23;
            this.dgvPacketContent.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvPacketContent.Size = new System.Drawing.Size(650, 349);
            this.dgvPacketContent.TabIndex = 6;
            this.dgvPacketContent.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgvPacketContent_DataBindingComplete);
            // 
            // SpecName
            // 
            this.SpecName.DataPropertyName = "SpecName";
            this.SpecName.HeaderText = "专业";
            this.SpecName.Name = "SpecName";
            this.SpecName.ReadOnly = true;
            this.SpecName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SpecName.Width = 60;
            // 
            // subPrjName
            // 
            this.subPrjName.DataPropertyName = "subPrjName";
            this.subPrjName.HeaderText = "单体名称";
            this.subPrjName.Name = "subPrjName";
            this.subPrjName.ReadOnly = true;
            this.subPrjName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.subPrjName.Width = 119;
            // 
            // FileCode
            // 
            this.FileCode.DataPropertyName = "FileCode";
            this.FileCode.HeaderText = "图文号";
            this.FileCode.Name = "FileCode";
            this.FileCode.ReadOnly = true;
            this.FileCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.FileCode.Width = 80;
            // 
            // FileName
            // 
            this.FileName.DataPropertyName = "FileName";
            this.FileName.HeaderText = "图文名";
            this.FileName.Name = "FileName";
            this.FileName.ReadOnly = true;
            this.FileName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.FileName.Width = 118;
            // 
            // SpecManager
            // 
            this.SpecManager.DataPropertyName = "SpecManager";
            this.SpecManager.HeaderText = "专业负责人";
            this.SpecManager.Name = "SpecManager";
            this.SpecManager.ReadOnly = true;
            this.SpecManager.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SpecManager.Width = 80;
            // 
            // SpecManagerIDCode
            // 
            this.SpecManagerIDCode.DataPropertyName = "SpecManagerIDCode";
            this.SpecManagerIDCode.HeaderText = "身份证号";
            this.SpecManagerIDCode.Name = "SpecManagerIDCode";
            this.SpecManagerIDCode.ReadOnly = true;
            this.SpecManagerIDCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SpecManagerIDCode.Width = 80;
            // 
            // SJR
            // 
            this.SJR.DataPropertyName = "SJR";
            this.SJR.HeaderText = "设计人";
            this.SJR.Name = "SJR";
            this.SJR.ReadOnly = true;
            this.SJR.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SJR.Width = 60;
            // 
            // SJRIDCode
            // 
            this.SJRIDCode.DataPropertyName = "SJRIDCode";
            this.SJRIDCode.HeaderText = "身份证号";
            this.SJRIDCode.Name = "SJRIDCode";
            this.SJRIDCode.ReadOnly = true;
            this.SJRIDCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SJRIDCode.Width = 80;
            // 
            // btnReadData
            // 
            this.btnReadData.BackColor = System.Drawing.Color.Transparent;
            this.btnReadData.Location = new System.Drawing.Point(748, 9);
            this.btnReadData.Name = "btnReadData";
            this.btnReadData.Size = new System.Drawing.Size(75, 23);
            this.btnReadData.TabIndex = 14;
            this.btnReadData.Text = "读取数据";
            this.btnReadData.UseVisualStyleBackColor = false;
            this.btnReadData.Click += new System.EventHandler(this.btnReadData_Click);
            // 
            // btnImport
            // 
            this.btnImport.BackColor = System.Drawing.Color.Transparent;
            this.btnImport.Location = new System.Drawing.Point(662, 342);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(75, 39);
            this.btnImport.TabIndex = 13;
            this.btnImport.Text = "导入";
            this.btnImport.UseVisualStyleBackColor = false;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // chkOverWrite
            // 
            this.chkOverWrite.AutoSize = true;
            this.chkOverWrite.BackColor = System.Drawing.Color.Transparent;
            this.chkOverWrite.Location = new System.Drawing.Point(657, 315);
            this.chkOverWrite.Name = "chkOverWrite";
            this.chkOverWrite.Size = new System.Drawing.Size(120, 16);
            this.chkOverWrite.TabIndex = 12;
            this.chkOverWrite.Text = "覆盖重复图纸文件";
            this.chkOverWrite.UseVisualStyleBackColor = false;
            // 
            // chkCreateCatalog
            // 
            this.chkCreateCatalog.AutoSize = true;
            this.chkCreateCatalog.BackColor = System.Drawing.Color.Transparent;
            this.chkCreateCatalog.Checked = true;
            this.chkCreateCatalog.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCreateCatalog.Enabled = false;
            this.chkCreateCatalog.ForeColor = System.Drawing.Color.Gray;
            this.chkCreateCatalog.Location = new System.Drawing.Point(657, 291);
            this.chkCreateCatalog.Name = "chkCreateCatalog";
            this.chkCreateCatalog.Size = new System.Drawing.Size(120, 16);
            this.chkCreateCatalog.TabIndex = 11;
            this.chkCreateCatalog.Text = "自动创建目录结构";
            this.chkCreateCatalog.UseVisualStyleBackColor = false;
            // 
            // btnSelectPacket
            // 
            this.btnSelectPacket.BackColor = System.Drawing.Color.Transparent;
            this.btnSelectPacket.Location = new System.Drawing.Point(657, 9);
            this.btnSelectPacket.Name = "btnSelectPacket";
            this.btnSelectPacket.Size = new System.Drawing.Size(75, 23);
            this.btnSelectPacket.TabIndex = 10;
            this.btnSelectPacket.Text = "选择数据包";
            this.btnSelectPacket.UseVisualStyleBackColor = false;
            this.btnSelectPacket.Click += new System.EventHandler(this.btnSelectPacket_Click);
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 12;
            this.listBox1.Location = new System.Drawing.Point(657, 41);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(166, 244);
            this.listBox1.TabIndex = 9;
            this.listBox1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBox1_MouseDoubleClick);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(8, 8);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(71, 16);
            this.radioButton1.TabIndex = 16;
            this.radioButton1.TabStop = true;
            this.radioButton1.Tag = "isValid = 1";
            this.radioButton1.Text = "有效数据";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.radioButton3);
            this.panel1.Controls.Add(this.radioButton2);
            this.panel1.Controls.Add(this.radioButton1);
            this.panel1.Location = new System.Drawing.Point(1, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(313, 31);
            this.panel1.TabIndex = 17;
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(218, 8);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(71, 16);
            this.radioButton3.TabIndex = 16;
            this.radioButton3.TabStop = true;
            this.radioButton3.Tag = "1=1";
            this.radioButton3.Text = "所有数据";
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(113, 8);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(71, 16);
            this.radioButton2.TabIndex = 16;
            this.radioButton2.TabStop = true;
            this.radioButton2.Tag = "isValid = 0";
            this.radioButton2.Text = "无效数据";
            this.toolTip1.SetToolTip(this.radioButton2, "身份证号为空视为无效数据");
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // btnSupplementIDCode
            // 
            this.btnSupplementIDCode.BackColor = System.Drawing.Color.Transparent;
            this.btnSupplementIDCode.Location = new System.Drawing.Point(344, 9);
            this.btnSupplementIDCode.Name = "btnSupplementIDCode";
            this.btnSupplementIDCode.Size = new System.Drawing.Size(97, 23);
            this.btnSupplementIDCode.TabIndex = 18;
            this.btnSupplementIDCode.Text = "补充身份证号";
            this.btnSupplementIDCode.UseVisualStyleBackColor = false;
            this.btnSupplementIDCode.Visible = false;
            this.btnSupplementIDCode.Click += new System.EventHandler(this.btnSupplementIDCode_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(743, 342);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 39);
            this.btnCancel.TabIndex = 19;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // ImportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(828, 393);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSupplementIDCode);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnReadData);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.chkOverWrite);
            this.Controls.Add(this.chkCreateCatalog);
            this.Controls.Add(this.btnSelectPacket);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.dgvPacketContent);
            this.MaximumSize = new System.Drawing.Size(844, 431);
            this.MinimumSize = new System.Drawing.Size(844, 431);
            this.Name = "ImportForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "数据包导入";
            ((System.ComponentModel.ISupportInitialize)(this.dgvPacketContent)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private ECADataGridView dgvPacketContent;
        private System.Windows.Forms.Button btnReadData;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.CheckBox chkOverWrite;
        private System.Windows.Forms.CheckBox chkCreateCatalog;
        private System.Windows.Forms.Button btnSelectPacket;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.Button btnSupplementIDCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn SpecName;
        private System.Windows.Forms.DataGridViewTextBoxColumn subPrjName;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn SpecManager;
        private System.Windows.Forms.DataGridViewTextBoxColumn SpecManagerIDCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn SJR;
        private System.Windows.Forms.DataGridViewTextBoxColumn SJRIDCode;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnCancel;
    }
}
