/*
 * Loads one project's base information from the client service and fills the form's text boxes
 * from the first returned row. The lock number, project GUID and full corp code in the query come
 * from shared client state. After loading, the project-manager fields, the contract number and the
 * economic figures are locked when the project is read-only or the user has assist privilege. The
 * user picks a project manager through a selection dialog. Saving first checks the required
 * fields, then fills empty economic fields with "0", pushes the values into the update dictionary
 * and sends the amendment as an MELecPreAudit project.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElecTuShenCilent.PrjBasicInfo
{
    public partial class MEPrjBaseInfoForm : PrjBasicInfoBase
    {
        public MEPrjBaseInfoForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the controls passed to it already exist.
            checkAllTBAndCMBCtrls(this);
        }
        private void PrjBaseInfoForm_Load(object sender, EventArgs e)
        {
            try
            {
                string strMsg = string.Empty;
                DataTable dtPrjBaseInfo = UploadOperationLogic.baseForm.m_eiClientService.GetCensorPrjBaseInfo(
                    UploadOperationLogic.TuShenClient.g_UserInfo.LockNum,
                    UploadOperationLogic.baseForm.m_CurrentForAttributes.PrjGuid,
                    UploadOperationLogic.TuShenClient.g_UserInfo.FullCorpCode, ref strMsg);
                // With no result or no rows, the form keeps its designer defaults and shows the
                // service's message, if any.
                if (dtPrjBaseInfo == null || dtPrjBaseInfo.Rows.Count == 0)
                {
                    if (!string.IsNullOrEmpty(strMsg))
                    {
                        MessageBox.Show(strMsg);
                    }
                    return;
                }

                initializePage(dtPrjBaseInfo);
            }
            catch (Exception ex)
            {
                // Any exception during loading is written to the log, and its message is shown;
                // the form stays open with whatever was filled so far.
                UploadOperationLogic.belralinLog.WriteLog(ex.Message);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 对控件进行下移位置操作
        /// </summary>
        /// <param name="c">控件对象</param>
        /// <param name="distant">下移距离</param>
        /// <param name="isX">是否X轴位移</param>
        private void moveControls(Control c, int distant, bool isX)
        {
            if (isX)
            {
                // Example: a control at (40,62) moved by 10 with isX false lands at (40,72); a
                // negative distance moves it up or left.
                c.Location = new System.Drawing.Point(c.Location.X + distant, c.Location.Y);
            }
            else
            {
                c.Location = new System.Drawing.Point(c.Location.X, c.Location.Y + distant);
            }
        }
        /// <summary>
        /// 初始化页面
        /// </summary>
        /// <param name="dtBaseInfo"></param>
        private void initializePage(DataTable dtBaseInfo)
        {
            // Reads only Rows[0]. The Load handler returns before this call when the table is null
            // or empty.
            autoInitTxtBoxesAndComboBoxs(dtBaseInfo.Rows[0]);
            if (UploadOperationLogic.baseForm.m_CurrentForAttributes.IsReadOnly || UploadOperationLogic.TuShenClient.g_UserInfo.PrivilegeType.Equals(UploadOperationLogic.UserInfo.UserPrivilegeType.AssistPrivilege))
            {
                tbDesignCorpLinkMan.ReadOnly = true;
                // Disabling the button is what blocks changes here: both manager text boxes are
                // already read-only in the designer, so the dialog is the only way to fill them.
                btnselectprjmanager.Enabled = false;
                tbDesignCorpLinkPhone.ReadOnly = true;
                // Disabling the group box also disables every control inside it, including both
                // investment boxes.
                gbCorrelationEconomicNorm.Enabled = false;
                tbBargainNum.ReadOnly = true;
            }
        }
        private void btnSelectPrjManager_Click(object sender, EventArgs e)
        {
            SelectUserForm userForm = new SelectUserForm();
            if (DialogResult.OK != userForm.ShowDialog())
            {
                // A cancelled or closed dialog leaves the current manager, ID card and phone
                // unchanged.
                return;
            }
            tbDesignCorpLinkMan.Text = userForm.UserName;
            // The Tag is replaced by the chosen user's ID card, overwriting the designer value
            // "1".
            tbDesignCorpLinkMan.Tag = userForm.UserIDCard;
            tbDesignCorpLinkPhone.Text = userForm.PhoneNum;
        }
        //检查数据输入是否正确
        public override bool JudgeDataIsRight()
        {
            // Checks run in order, and only the first failure is reported. IsNullOrEmpty lets text
            // made only of spaces pass.
            if (string.IsNullOrEmpty(tbBargainNum.Text))
            {
                System.Windows.Forms.MessageBox.Show("合同编号不能为空！");
                return false;
            }
            if (string.IsNullOrEmpty(tbDesignCorpLinkMan.Text))
            {
                System.Windows.Forms.MessageBox.Show("项目负责人不能为空！");
                return false;
            }

            if (string.IsNullOrEmpty(tbDesignCorpLinkPhone.Text))
            {
                System.Windows.Forms.MessageBox.Show("项目负责人电话不能为空！");
                // Only the phone check moves focus back to its box.
                tbDesignCorpLinkPhone.Select();
                return false;
            }
            return true;
        }
        /// <summary>
        /// 设置投资相关经济指标空为0
        /// </summary>
        private void setTextBoxEmptyToZero()
        {
            TextBox tb;
            // Only direct children of the group box are visited. Only text that is exactly empty
            // becomes "0"; spaces are left as they are.
            foreach (Control c in gbCorrelationEconomicNorm.Controls)
            {
                tb = c as TextBox;
                if (tb != null && tb.Text.Equals(string.Empty))
                    tb.Text = "0";
            }
        }
        //保存数据
        public override bool SaveData(ref string strMsg)
        {
            // Zero-filling must come before setValueToUpdateDic, so that empty economic fields are
            // stored as "0" rather than empty text.
            setTextBoxEmptyToZero();
            setValueToUpdateDic();
            string strAmendMsg = string.Empty;
            // The result and any message in strMsg come straight from the base-class amendment
            // call.
            return IsAmendPrjBasicInfoSucceed(UploadOperationLogic.baseForm.EngineeringType.MELecPreAudit, ref strMsg);
        }
        /// <summary>
        /// 只允许录入Int数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void limitTextBoxInt(object sender, KeyPressEventArgs e)
        {
            try
            {
                int keyvalue = e.KeyChar;
                // 48 to 57 are the character codes of '0' through '9', and 8 is backspace. Any
                // other key is marked handled, so it is not typed; for example, '-' (45) is
                // dropped.
                if (keyvalue >= 48 && keyvalue <= 57) //判断是否为非法字符
                {
                    //允许输入
                }
                else
                {
                    if (keyvalue != 8)
                    {
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("输入数值有误！请检查。 error message:" + ex.ToString());
            }
        }
        /// <summary>
        ///限制TextBoxDouble的输入     
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void limitTextBoxDouble(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Digits, backspace (8) and the decimal point (46) get past this first filter.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8 && e.KeyChar != 46)) //限制只能录入数字
                {
                    e.Handled = true;
                }
                if (e.KeyChar == 46)   //判断是否录入了多个小数点
                {
                    // A decimal point typed into an empty box is dropped, so the value cannot
                    // begin with a point.
                    if (((TextBox)sender).Text.Length <= 0)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        float f;
                        float f1;
                        bool result1 = false;
                        bool result2 = false;
                        result1 = float.TryParse(((TextBox)sender).Text, out f1);
                        result2 = float.TryParse(((TextBox)sender).Text + e.KeyChar.ToString(), out f);
                        // The new text is tested by adding the point to the end. For example,
                        // "1.5" becomes "1.5.", which fails to parse while "1.5" parses, so the
                        // second point is dropped. When the current text does not parse either,
                        // the point is let through.
                        if (result2 == false)
                        {
                            if (result1 == true)
                                e.Handled = true;
                            else
                                e.Handled = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("输入数值有误！请检查。 error message:" + ex.ToString());
            }
        }

        private void txtboxthistotalarea_KeyPress(object sender, KeyPressEventArgs e)
        {
            limitTextBoxDouble(sender, e);
        }

        private void txtboxupfloortotalarea_KeyPress(object sender, KeyPressEventArgs e)
        {
            limitTextBoxDouble(sender, e);
        }
        private void txtboxdownfloortotalarea_KeyPress(object sender, KeyPressEventArgs e)
        {
            limitTextBoxDouble(sender, e);
        }
        /// <summary>
        /// The designer attaches this handler to the investment box, so that box takes only decimal
        /// input.
        /// </summary>
        private void txtboxthisgaiyusuan_KeyPress(object sender, KeyPressEventArgs e)
        {
            limitTextBoxDouble(sender, e);
        }

        private void txtboxtotalcarparkers_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Uses the digits-only filter, unlike the other handlers here, which allow a decimal
            // point.
            limitTextBoxInt(sender, e);
        }

        private void tbLongitude_KeyPress(object sender, KeyPressEventArgs e)
        {
            limitTextBoxDouble(sender, e);
        }

        private void tbLatitude_KeyPress(object sender, KeyPressEventArgs e)
        {
            limitTextBoxDouble(sender, e);
        }

        private void label19_Click(object sender, EventArgs e)
        {

        }
    }
}
