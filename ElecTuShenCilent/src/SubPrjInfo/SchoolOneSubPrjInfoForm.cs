/*
 * Edits one sub-project's basic record in a modal dialog and saves it through the base update
 * dictionary. The row constructor takes SubPrjGuid from wandaorowid except when adding, and locks
 * text boxes in view state. Both save buttons run btnok_Click, which reports OK, or Retry for a
 * null sender, and keeps the dialog open when saving fails.
 */
using System;
using System.Data;
using System.Windows.Forms;
using UploadOperationLogic;

namespace ElecTuShenCilent.SubPrjInfo
{
    /// <summary>
    /// 单体基本信息（无专用单体窗体的工程类型）：名称、面积、层数、高度
    /// </summary>
    public partial class SchoolOneSubPrjInfoForm : SubPrjBasicInfoBase
    {
        public SchoolOneSubPrjInfoForm()
        {
            InitializeComponent();
            checkAllTBAndCMBAndCBCtrls(this);
            SubPrjGuid = string.Empty;
        }

        public SchoolOneSubPrjInfoForm(DataRow drSource, baseForm.FormOpenState formOpenState)
            : this()
        {
            // In Add state wandaorowid is not read, so SubPrjGuid stays empty, yet the row still
            // goes to autoInitTBAndCMBAndCBs.
            if (formOpenState != baseForm.FormOpenState.Add)
            {
                SubPrjGuid = drSource["wandaorowid"].ToString();
            }
            autoInitTBAndCMBAndCBs(drSource);
            if (formOpenState == baseForm.FormOpenState.View)
            {
                // Only TextBox controls directly inside gbSubPrjBasicInfo turn read-only; hiding
                // both save buttons removes every save path.
                foreach (Control c in gbSubPrjBasicInfo.Controls)
                {
                    if (c is TextBox)
                    {
                        ((TextBox)c).ReadOnly = true;
                    }
                }
                btnok.Visible = false;
                btnSaveAndEditNext.Visible = false;
            }
        }

        public override bool SaveData(ref string strMsg)
        {
            if (tbSubPrjName.Text.Trim() == "")
            {
                MessageBox.Show(this, "单体建（构）筑物名称不能为空！", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                tbSubPrjName.Select();
                return false;
            }
            setValueToUpdateDic();
            // Assigned after setValueToUpdateDic, so this key holds the form's own guid whatever
            // that call stored.
            PrjUpdateColumnDic["SubPrjGuid"] = SubPrjGuid;
            return IsAmendSubPrjBasicInfoSucceed(ref strMsg);
        }

        /// <summary>
        /// 保存并关闭返回 OK，保存并填写下一项（sender 为 null）返回 Retry；保存失败时窗体不关闭
        /// </summary>
        private void btnok_Click(object sender, EventArgs e)
        {
            string strMsg = string.Empty;
            if (!SaveData(ref strMsg))
            {
                if (!strMsg.Equals(string.Empty))
                {
                    MessageBox.Show(strMsg);
                }
                DialogResult = DialogResult.None;
                return;
            }
            // btnSaveAndEditNext_Click passes a null sender, which turns into Retry.
            DialogResult = sender == null ? DialogResult.Retry : DialogResult.OK;
        }

        private void btnSaveAndEditNext_Click(object sender, EventArgs e)
        {
            btnok_Click(null, null);
        }
    }
}
