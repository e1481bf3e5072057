/*
 * A dialog for adding one discipline to the current project. A tree on the left lists disciplines;
 * picking a leaf with the add button or a double-click copies its text into the read-only name
 * box. Person pickers fill the manager and designer boxes, each with an ID number box. The
 * constructor gives survey projects one fixed node and no way to pick it; other projects get the
 * dictionary with their existing disciplines marked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace IxvaNix
{
	/// <summary>
	/// 添加单个专业界面
	/// </summary>
	internal class AddSingleSpecForm : BaseForm
	{
		private IContainer components;
		private Label lbSpiltLine;
		private Button btnCancel;
		private Button btnOK;
		private Button btnAdd;
		private ECATextBox txtSpecName;
		private Label label1;
		private ECATextBox txtSJR;
		private Label label2;
		private Label label3;
		private ECATextBox txtSpecManager;
		private GroupBox groupBox1;
		private Button btnSelectSJR;
		private Button btnSelectSpecManager;
		private Label label7;
		private ECATextBox txtSJRIDCode;
		private Label label5;
		private ECATextBox txtSpecManagerIDCode;
		private RENTEVIATreeView treeView1;

		/// <summary>
		/// The row is handed unchanged to the base form; this class never reads it.
		/// </summary>
		public AddSingleSpecForm(DataRow drSpec)
			:base(drSpec)
		{
			InitializeComponent();
			// Runs after InitializeComponent, so all the child controls already exist when it is
			// called.
			ECAUtility.SetSelectControlEnabled(this);
            // Survey projects get a single fixed root node instead of the discipline dictionary;
            // the add button is disabled and the double-click handler is detached, so this node
            // can never be copied into the name box.
            if (Project.Instance.CurrPrjDesc.PrjType == ProjectType.SurveyProject)
            {
                this.btnAdd.Enabled = false;

                // Unhooked before the fixed node is added, so double-clicking it does nothing.
                this.treeView1.NodeMouseDoubleClick -= this.treeView1_NodeMouseDoubleClick;
                this.treeView1.Nodes.Add("勘察");
				return;
            }
            else
            {
                // The tree builds its hierarchy from the id and pid columns and shows dicName, as
                // set in InitializeComponent.
                this.treeView1.DataSource = SysDic.dtblSpecDic;
                List<string> allSpecName = new List<string>();
                foreach (DataRow drSpecDataBase in Project.Instance.CurrPrjData.dtblSpec.Rows)
                {
                    allSpecName.Add(drSpecDataBase["SpecName"].ToString());
                }
                // Marks disciplines already in the project so they cannot be picked again; the
                // pick handlers reject nodes drawn in gray.
                ECAUtility.HandleExistsSpec(this.treeView1.Nodes, allSpecName);
            }
		}

		private void btnAdd_Click(object sender, EventArgs e)
        {
            // Only a selected leaf that is not gray is accepted; group nodes with children and
            // disciplines already in use are ignored.
            if (this.treeView1.SelectedNode == null || this.treeView1.SelectedNode.Nodes.Count > 0 || this.treeView1.SelectedNode.ForeColor == Color.Gray)
            {
                return;
            }
            // The name box is read-only, so this and the double-click handler are the only ways it
            // gets a value.
            this.txtSpecName.Text = this.treeView1.SelectedNode.Text;
            // Moves the user on to the next field, the discipline manager.
            this.txtSpecManager.Focus();
        }

		private void treeView1_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
            // The selection can be empty if the user double-clicks before any node has been
            // selected.
            if (this.treeView1.SelectedNode == null || e.Node == null)
            {
                return;
            }
            // Both the clicked node and the selected node are checked, because the name is taken
            // from the selected node, which can differ from the one that raised the event.
            if (e.Node.Nodes.Count > 0 || this.treeView1.SelectedNode.Nodes.Count > 0 || e.Node.ForeColor == Color.Gray)
            {
                return;
            }
            this.txtSpecName.Text = this.treeView1.SelectedNode.Text;
            this.txtSpecManager.Focus();
		}

        private void btnSelectSJR_Click(object sender, EventArgs e)
        {
            // The final false argument is passed to the shared picker, and the chosen person fills
            // both the name box and its ID number box.
            DataTable dtData = ECAUtility.SelectData(EIData.dtblEIUserTable, "选择设计人", false);
            ECAUtility.SetSelectPersonValue(dtData, this.txtSJR, this.txtSJRIDCode);
        }

        private void btnSelectSpecManager_Click(object sender, EventArgs e)
        {
            // The picker reads the same user table as the designer picker, with a different title.
            DataTable dtData = ECAUtility.SelectData(EIData.dtblEIUserTable, "选择专业负责人", false);
            ECAUtility.SetSelectPersonValue(dtData, this.txtSpecManager, this.txtSpecManagerIDCode);
        }

        /// <summary>
        /// Disposes the designer container before the base form's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OK and Cancel close the form through their DialogResult values and the Accept/Cancel
        /// button settings. Equal minimum and maximum sizes keep the window at a fixed size.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AddSingleSpecForm));
            this.lbSpiltLine = new Label();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.btnAdd = new Button();
            this.txtSpecName = new ECATextBox();
            this.label1 = new Label();
            this.txtSJR = new ECATextBox();
            this.label2 = new Label();
            this.label3 = new Label();
            this.txtSpecManager = new ECATextBox();
            this.groupBox1 = new GroupBox();
            this.btnSelectSJR = new Button();
            this.btnSelectSpecManager = new Button();
            this.label7 = new Label();
            this.txtSJRIDCode = new ECATextBox();
            this.label5 = new Label();
            this.txtSpecManagerIDCode = new ECATextBox();
            this.treeView1 = new RENTEVIATreeView();
            this.groupBox1.SuspendLayout();
            base.SuspendLayout();
            this.lbSpiltLine.BorderStyle = BorderStyle.Fixed3D;
            this.lbSpiltLine.Location = new System.Drawing.Point(2, 0x135);
            this.lbSpiltLine.Name = "lbSpiltLine";
            this.lbSpiltLine.Size = new System.Drawing.Size(0x1b0, 2);
            this.lbSpiltLine.TabIndex = 13;
            this.lbSpiltLine.Text = "label1";
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(0x163, 0x13f);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(0x4b, 0x17);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(0x112, 0x13f);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(0x4b, 0x17);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnAdd.BackColor = System.Drawing.Color.Transparent;
            this.btnAdd.Location = new System.Drawing.Point(0xb5, 0x84);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(0x4b, 0x17);
            this.btnAdd.TabIndex = 100;
            this.btnAdd.Text = "添加>>";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.txtSpecName.BackColor = System.Drawing.Color.LightGray;
            this.txtSpecName.DataFieldDisplayName = "专业名称";
            this.txtSpecName.DataFieldName = "SpecName";
            this.txtSpecName.Location = new System.Drawing.Point(9, 0x26);
            this.txtSpecName.Name = "txtSpecName";
            this.txtSpecName.ReadOnly = true;
            this.txtSpecName.Size = new System.Drawing.Size(0x9a, 0x15);
            this.txtSpecName.TabIndex = 1;
            this.txtSpecName.ValidatorEnabled = true;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 0x12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0x41, 12);
            this.label1.TabIndex = 15;
            this.label1.Text = "专业名称：";
            this.txtSJR.DataFieldDisplayName = "专业设计人";
            this.txtSJR.DataFieldName = "SJR";
            this.txtSJR.Location = new System.Drawing.Point(9, 0xd9);
            this.txtSJR.Name = "txtSJR";
            this.txtSJR.Size = new System.Drawing.Size(0x9a, 0x15);
            this.txtSJR.TabIndex = 5;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 0x52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0x4d, 12);
            this.label2.TabIndex = 0x11;
            this.label2.Text = "专业负责人：";
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 0xc5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(0x4d, 12);
            this.label3.TabIndex = 0x13;
            this.label3.Text = "专业设计人：";
            this.txtSpecManager.DataFieldDisplayName = "专业负责人";
            this.txtSpecManager.DataFieldName = "SpecManager";
            this.txtSpecManager.Location = new System.Drawing.Point(9, 0x66);
            this.txtSpecManager.Name = "txtSpecManager";
            this.txtSpecManager.Size = new System.Drawing.Size(0x9a, 0x15);
            this.txtSpecManager.TabIndex = 2;
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.btnSelectSJR);
            this.groupBox1.Controls.Add(this.btnSelectSpecManager);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtSJRIDCode);
            this.groupBox1.Controls.Add(this.txtSpecName);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtSpecManager);
            this.groupBox1.Controls.Add(this.txtSpecManagerIDCode);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtSJR);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(0x106, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(0xac, 0x130);
            this.groupBox1.TabIndex = 100;
            this.groupBox1.TabStop = false;
            this.btnSelectSJR.BackgroundImageLayout = ImageLayout.None;
            this.btnSelectSJR.Image = (Image)resources.GetObject("btnSelectSJR.Image");
            this.btnSelectSJR.Location = new System.Drawing.Point(0x7f, 0xb9);
            this.btnSelectSJR.Name = "btnSelectSJR";
            this.btnSelectSJR.Size = new System.Drawing.Size(0x24, 0x1a);
            this.btnSelectSJR.TabIndex = 6;
            this.btnSelectSJR.TextAlign = ContentAlignment.MiddleRight;
            this.btnSelectSJR.UseVisualStyleBackColor = true;
            this.btnSelectSJR.Click += new EventHandler(this.btnSelectSJR_Click);
            this.btnSelectSpecManager.BackgroundImageLayout = ImageLayout.None;
            this.btnSelectSpecManager.Image = (Image)resources.GetObject("btnSelectSpecManager.Image");
            this.btnSelectSpecManager.Location = new System.Drawing.Point(0x7f, 70);
            this.btnSelectSpecManager.Name = "btnSelectSpecManager";
            this.btnSelectSpecManager.Size = new System.Drawing.Size(0x24, 0x1a);
            this.btnSelectSpecManager.TabIndex = 3;
            this.btnSelectSpecManager.TextAlign = ContentAlignment.MiddleRight;
            this.btnSelectSpecManager.UseVisualStyleBackColor = true;
            this.btnSelectSpecManager.Click += new EventHandler(this.btnSelectSpecManager_Click);
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(9, 0xf6);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(0x41, 12);
            this.label7.TabIndex = 0x19;
            this.label7.Text = "身份证号：";
            this.txtSJRIDCode.DataFieldDisplayName = "专业设计人身份证号";
            this.txtSJRIDCode.DataFieldName = "SJRIDCode";
            this.txtSJRIDCode.Location = new System.Drawing.Point(9, 0x10a);
            this.txtSJRIDCode.Name = "txtSJRIDCode";
            this.txtSJRIDCode.Size = new System.Drawing.Size(0x9a, 0x15);
            this.txtSJRIDCode.TabIndex = 7;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 0x83);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(0x41, 12);
            this.label5.TabIndex = 0x17;
            this.label5.Text = "身份证号：";
            this.txtSpecManagerIDCode.DataFieldDisplayName = "专业负责人身份证号";
            this.txtSpecManagerIDCode.DataFieldName = "SpecManagerIDCode";
            this.txtSpecManagerIDCode.Location = new System.Drawing.Point(9, 0x97);
            this.txtSpecManagerIDCode.Name = "txtSpecManagerIDCode";
            this.txtSpecManagerIDCode.Size = new System.Drawing.Size(0x9a, 0x15);
            this.txtSpecManagerIDCode.TabIndex = 4;
            this.treeView1.BackColor = System.Drawing.Color.White;
            this.treeView1.DataSource = null;
            this.treeView1.DisplayMember = "dicName";
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.NodeFieldName = "id";
            this.treeView1.PNodeFieldName = "pid";
            this.treeView1.ShowNodeToolTips = true;
            this.treeView1.Size = new System.Drawing.Size(0xaf, 0x130);
            this.treeView1.TabIndex = 100;
            this.treeView1.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseDoubleClick);
            base.AcceptButton = this.btnOK;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.MintCream;
            base.CancelButton = this.btnCancel;
            base.ClientSize = new System.Drawing.Size(0x1b4, 0x15a);
            base.Controls.Add(this.treeView1);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.btnAdd);
            base.Controls.Add(this.lbSpiltLine);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOK);
            base.MaximumSize = new System.Drawing.Size(0x1c4, 0x181);
            base.MinimumSize = new System.Drawing.Size(0x1c4, 0x181);
            base.Name = "AddSingleSpecForm";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "专业信息";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
