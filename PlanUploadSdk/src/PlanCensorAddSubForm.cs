/*
 * Modal dialog for entering one name. The constructor picks the title: add for 1, edit for any
 * other value. The caller shows the form and, on OK, reads SubName, which is trimmed. Nothing here
 * rejects an empty name.
 */
using System;
using System.Windows.Forms;

namespace PlanUploadSdk
{
    /// <summary>
    /// 添加（1）或修改（0）单体名称的对话框；确定后 SubName 为输入的名称。
    /// </summary>
    public class PlanCensorAddSubForm : Form
    {
        public PlanCensorAddSubForm(int addOrEdit)
        {
            InitializeComponent();
            this.Text = addOrEdit == 1 ? "添加单体" : "修改单体";
        }

        public string SubName
        {
            get { return tbSubName.Text.Trim(); }
            set { tbSubName.Text = value; }
        }

        private Label label1;
        private TextBox tbSubName;
        private Button btnSure;
        private Button btnCancle;

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.tbSubName = new TextBox();
            this.btnSure = new Button();
            this.btnCancle = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 12);
            this.label1.Name = "label1";
            this.label1.Text = "单体名称：";
            this.tbSubName.Location = new System.Drawing.Point(17, 35);
            this.tbSubName.Name = "tbSubName";
            this.tbSubName.Size = new System.Drawing.Size(217, 21);
            this.btnCancle.DialogResult = DialogResult.Cancel;
            this.btnCancle.Location = new System.Drawing.Point(29, 74);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(75, 23);
            this.btnCancle.Text = "取消";
            this.btnSure.DialogResult = DialogResult.OK;
            this.btnSure.Location = new System.Drawing.Point(147, 74);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new System.Drawing.Size(75, 23);
            this.btnSure.Text = "确定";
            this.AcceptButton = this.btnSure;
            this.CancelButton = this.btnCancle;
            this.ClientSize = new System.Drawing.Size(247, 109);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbSubName);
            this.Controls.Add(this.btnSure);
            this.Controls.Add(this.btnCancle);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "PlanCensorAddSubForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
