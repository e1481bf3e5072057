using System.Windows.Forms;
using UploadOperationLogic;

namespace PlanUploadSdk
{
    /// <summary>
    /// 方案送审项目详情：以当前项目打开添加审查图纸页（单体、专业及图纸）。
    /// </summary>
    public class PlanCensorPrjInfoForm : baseForm
    {
        public PlanCensorPrjInfoForm(string prjGuid)
        {
            m_CurrentForAttributes.PrjGuid = prjGuid;
            PlanCensorAddDraw addDrawForm = new PlanCensorAddDraw(1, true);
            this.ClientSize = addDrawForm.ClientSize;
            addDrawForm.TopLevel = false;
            addDrawForm.FormBorderStyle = FormBorderStyle.None;
            addDrawForm.Dock = DockStyle.Fill;
            addDrawForm.Visible = true;
            this.Controls.Add(addDrawForm);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "PlanCensorPrjInfoForm";
            this.Text = "方案送审项目信息";
        }
    }
}
