using System;
using System.Windows.Forms;
using UploadOperationLogic;

namespace PlanUploadSdk
{
    /// <summary>
    /// 方案送审项目详情：以当前项目打开添加审查图纸页（单体、专业及图纸）。
    /// </summary>
    public class PlanCensorPrjInfoForm : baseForm
    {
        private PlanCensorAddDraw m_addDrawForm;

        public PlanCensorPrjInfoForm(string prjGuid)
        {
            m_CurrentForAttributes.PrjGuid = prjGuid;
            m_addDrawForm = new PlanCensorAddDraw(1, true);
            this.ClientSize = m_addDrawForm.ClientSize;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "PlanCensorPrjInfoForm";
            this.Text = "方案送审项目信息";
            this.Load += new EventHandler(this.PlanCensorPrjInfoForm_Load);
        }

        // The page is added when the dialog loads, as CensorPrjInfoForm adds its pages: Mono's modal
        // loop disables every form already shown when ShowDialog starts, a page added before it too.
        private void PlanCensorPrjInfoForm_Load(object sender, EventArgs e)
        {
            m_addDrawForm.TopLevel = false;
            m_addDrawForm.FormBorderStyle = FormBorderStyle.None;
            m_addDrawForm.Dock = DockStyle.Fill;
            m_addDrawForm.Visible = true;
            this.Controls.Add(m_addDrawForm);
        }
    }
}
