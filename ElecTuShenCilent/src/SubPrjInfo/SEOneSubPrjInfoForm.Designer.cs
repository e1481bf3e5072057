namespace ElecTuShenCilent.SubPrjInfo
{
    partial class SEOneSubPrjInfoForm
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
            this.gbSubPrjBasicInfo = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tbPrjTypeName = new System.Windows.Forms.TextBox();
            this.cmbStructureTypeName = new System.Windows.Forms.ComboBox();
            this.label43 = new System.Windows.Forms.Label();
            this.cmbBaseTypeName = new UtilityLibrary.Combos.TreeCombo();
            this.label42 = new System.Windows.Forms.Label();
            this.tbFloorCount = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbBuildHeight = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbArea = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbSubPrjName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnok = new System.Windows.Forms.Button();
            this.btncancel = new System.Windows.Forms.Button();
            this.btnSaveAndEditNext = new System.Windows.Forms.Button();
            this.tbOuterWallHeight = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.cmbSubPrjSizeName = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tbPreventIntensity = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.gbSubPrjBasicInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbSubPrjBasicInfo
            // 
            this.gbSubPrjBasicInfo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.gbSubPrjBasicInfo.Controls.Add(this.tbPreventIntensity);
            this.gbSubPrjBasicInfo.Controls.Add(this.label3);
            this.gbSubPrjBasicInfo.Controls.Add(this.cmbSubPrjSizeName);
            this.gbSubPrjBasicInfo.Controls.Add(this.label8);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbOuterWallHeight);
            this.gbSubPrjBasicInfo.Controls.Add(this.label15);
            this.gbSubPrjBasicInfo.Controls.Add(this.label13);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbPrjTypeName);
            this.gbSubPrjBasicInfo.Controls.Add(this.cmbStructureTypeName);
            this.gbSubPrjBasicInfo.Controls.Add(this.label43);
            this.gbSubPrjBasicInfo.Controls.Add(this.cmbBaseTypeName);
            this.gbSubPrjBasicInfo.Controls.Add(this.label42);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbFloorCount);
            this.gbSubPrjBasicInfo.Controls.Add(this.label7);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbBuildHeight);
            this.gbSubPrjBasicInfo.Controls.Add(this.label4);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbArea);
            this.gbSubPrjBasicInfo.Controls.Add(this.label2);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbSubPrjName);
            this.gbSubPrjBasicInfo.Controls.Add(this.label1);
            this.gbSubPrjBasicInfo.Location = new System.Drawing.Point(29, 12);
            this.gbSubPrjBasicInfo.Name = "gbSubPrjBasicInfo";
            this.gbSubPrjBasicInfo.Size = new System.Drawing.Size(794, 211);
            this.gbSubPrjBasicInfo.TabIndex = 0;
            this.gbSubPrjBasicInfo.TabStop = false;
            this.gbSubPrjBasicInfo.Text = "子项基本信息";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(579, 71);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(65, 12);
            this.label13.TabIndex = 67;
            this.label13.Text = "工程类别：";
            this.label13.Click += new System.EventHandler(this.label13_Click);
            // 
            // tbPrjTypeName
            // 
            this.tbPrjTypeName.Location = new System.Drawing.Point(681, 67);
            this.tbPrjTypeName.Name = "tbPrjTypeName";
            this.tbPrjTypeName.ReadOnly = true;
            this.tbPrjTypeName.Size = new System.Drawing.Size(98, 21);
            this.tbPrjTypeName.TabIndex = 66;
            this.tbPrjTypeName.Tag = "1";
            this.tbPrjTypeName.Text = "勘察工程";
            // 
            // cmbStructureTypeName
            // 
            this.cmbStructureTypeName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStructureTypeName.FormattingEnabled = true;
            this.cmbStructureTypeName.Location = new System.Drawing.Point(681, 161);
            this.cmbStructureTypeName.Name = "cmbStructureTypeName";
            this.cmbStructureTypeName.Size = new System.Drawing.Size(98, 20);
            this.cmbStructureTypeName.TabIndex = 40;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(579, 165);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(59, 12);
            this.label43.TabIndex = 39;
            this.label43.Text = "结构类型:";
            // 
            // cmbBaseTypeName
            // 
            this.cmbBaseTypeName.DropDownHeigth = 300;
            this.cmbBaseTypeName.Location = new System.Drawing.Point(412, 161);
            this.cmbBaseTypeName.Name = "cmbBaseTypeName";
            this.cmbBaseTypeName.Size = new System.Drawing.Size(98, 21);
            this.cmbBaseTypeName.TabIndex = 37;
            this.cmbBaseTypeName.TreeImageList = null;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(309, 165);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(59, 12);
            this.label42.TabIndex = 41;
            this.label42.Text = "基础形式:";
            // 
            // tbFloorCount
            // 
            this.tbFloorCount.Location = new System.Drawing.Point(140, 114);
            this.tbFloorCount.Name = "tbFloorCount";
            this.tbFloorCount.Size = new System.Drawing.Size(98, 21);
            this.tbFloorCount.TabIndex = 9;
            this.tbFloorCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtboxupfloorsnum_KeyPress);
            this.tbFloorCount.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtboxupfloorsnum_KeyUp);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(24, 118);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(59, 12);
            this.label7.TabIndex = 8;
            this.label7.Text = "子项层数:";
            // 
            // tbBuildHeight
            // 
            this.tbBuildHeight.Location = new System.Drawing.Point(412, 67);
            this.tbBuildHeight.Name = "tbBuildHeight";
            this.tbBuildHeight.Size = new System.Drawing.Size(98, 21);
            this.tbBuildHeight.TabIndex = 7;
            this.tbBuildHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtboxbuildheight_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(309, 71);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "建筑高度(m):";
            // 
            // tbArea
            // 
            this.tbArea.Location = new System.Drawing.Point(140, 67);
            this.tbArea.Name = "tbArea";
            this.tbArea.Size = new System.Drawing.Size(98, 21);
            this.tbArea.TabIndex = 3;
            this.tbArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtboxupbuildarea_KeyPress);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 71);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(83, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "占地面积(㎡):";
            // 
            // tbSubPrjName
            // 
            this.tbSubPrjName.Location = new System.Drawing.Point(140, 20);
            this.tbSubPrjName.Name = "tbSubPrjName";
            this.tbSubPrjName.Size = new System.Drawing.Size(639, 21);
            this.tbSubPrjName.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "子项名称:";
            // 
            // btnok
            // 
            this.btnok.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnok.Location = new System.Drawing.Point(29, 229);
            this.btnok.Name = "btnok";
            this.btnok.Size = new System.Drawing.Size(89, 38);
            this.btnok.TabIndex = 4;
            this.btnok.Text = "保存并关闭";
            this.btnok.UseVisualStyleBackColor = true;
            this.btnok.Click += new System.EventHandler(this.btnok_Click);
            // 
            // btncancel
            // 
            this.btncancel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btncancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btncancel.Location = new System.Drawing.Point(734, 229);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(89, 38);
            this.btncancel.TabIndex = 5;
            this.btncancel.Text = "取消";
            this.btncancel.UseVisualStyleBackColor = true;
            this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
            // 
            // btnSaveAndEditNext
            // 
            this.btnSaveAndEditNext.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnSaveAndEditNext.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.btnSaveAndEditNext.Location = new System.Drawing.Point(354, 229);
            this.btnSaveAndEditNext.Name = "btnSaveAndEditNext";
            this.btnSaveAndEditNext.Size = new System.Drawing.Size(117, 38);
            this.btnSaveAndEditNext.TabIndex = 28;
            this.btnSaveAndEditNext.Text = "保存并填写下一项";
            this.btnSaveAndEditNext.UseVisualStyleBackColor = true;
            this.btnSaveAndEditNext.Click += new System.EventHandler(this.btnSaveAndEditNext_Click);
            // 
            // tbOuterWallHeight
            // 
            this.tbOuterWallHeight.Location = new System.Drawing.Point(412, 114);
            this.tbOuterWallHeight.Name = "tbOuterWallHeight";
            this.tbOuterWallHeight.Size = new System.Drawing.Size(98, 21);
            this.tbOuterWallHeight.TabIndex = 85;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(309, 118);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(77, 12);
            this.label15.TabIndex = 84;
            this.label15.Text = "边坡高度(m):";
            // 
            // cmbSubPrjSizeName
            // 
            this.cmbSubPrjSizeName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSubPrjSizeName.FormattingEnabled = true;
            this.cmbSubPrjSizeName.Items.AddRange(new object[] {
            "",
            "大型",
            "中型",
            "小型"});
            this.cmbSubPrjSizeName.Location = new System.Drawing.Point(140, 161);
            this.cmbSubPrjSizeName.Name = "cmbSubPrjSizeName";
            this.cmbSubPrjSizeName.Size = new System.Drawing.Size(98, 20);
            this.cmbSubPrjSizeName.TabIndex = 87;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(24, 165);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(59, 12);
            this.label8.TabIndex = 86;
            this.label8.Text = "工程规模:";
            // 
            // tbPreventIntensity
            // 
            this.tbPreventIntensity.Location = new System.Drawing.Point(681, 114);
            this.tbPreventIntensity.Name = "tbPreventIntensity";
            this.tbPreventIntensity.Size = new System.Drawing.Size(98, 21);
            this.tbPreventIntensity.TabIndex = 89;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(579, 118);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 12);
            this.label3.TabIndex = 88;
            this.label3.Text = "设防烈度:";
            // 
            // SEOneSubPrjInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.CancelButton = this.btncancel;
            this.ClientSize = new System.Drawing.Size(852, 280);
            this.ControlBox = false;
            this.Controls.Add(this.btncancel);
            this.Controls.Add(this.btnok);
            this.Controls.Add(this.btnSaveAndEditNext);
            this.Controls.Add(this.gbSubPrjBasicInfo);
            this.Name = "SEOneSubPrjInfoForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.SubPrjGuid = "8645ad37-e305-4d8b-8b68-7df53cf02647";
            this.Text = "子项信息";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OneSubPrjInfoForm_FormClosing);
            this.Load += new System.EventHandler(this.OneSubPrjInfoForm_Load);
            this.gbSubPrjBasicInfo.ResumeLayout(false);
            this.gbSubPrjBasicInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox gbSubPrjBasicInfo;
        private System.Windows.Forms.TextBox tbSubPrjName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbFloorCount;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbBuildHeight;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbArea;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnok;
        private System.Windows.Forms.Button btncancel;
        private System.Windows.Forms.Button btnSaveAndEditNext;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.ComboBox cmbStructureTypeName;
        private System.Windows.Forms.Label label43;
        private UtilityLibrary.Combos.TreeCombo cmbBaseTypeName;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox tbPrjTypeName;
        private System.Windows.Forms.TextBox tbOuterWallHeight;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox tbPreventIntensity;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbSubPrjSizeName;
        private System.Windows.Forms.Label label8;
    }
}
