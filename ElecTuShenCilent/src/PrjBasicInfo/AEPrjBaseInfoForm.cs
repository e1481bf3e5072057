/*
 * Shows and edits one project's basic information. On Load, the project row is fetched from the
 * client service and its first row goes to the base class helper that fills the text boxes and
 * combo boxes. When the form is read-only or the user is a BaseUser, the editable fields are then
 * locked. The project-lead button fills the lead's name, ID card and phone from a selection
 * dialog. JudgeDataIsRight checks the required fields, and SaveData writes "0" into empty area
 * boxes before handing the values to the base class update and save calls. KeyPress handlers limit
 * the number boxes to digit, decimal or integer input.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ElecTuShenCilent.PrjBasicInfo
{
    public partial class AEPrjBaseInfoForm : PrjBasicInfoBase
    {
        public AEPrjBaseInfoForm()
        {
            InitializeComponent();
            // This runs after InitializeComponent because it is handed the form itself, so the
            // controls it walks must already exist.
            checkAllTBAndCMBCtrls(this);
        }

        private void PrjBaseInfoForm_Load(object sender, EventArgs e)
        {
            try
            {
                string strMsg = string.Empty;
                // The service call is keyed by the user's lock number, the current project GUID
                // and the full corporation code. It can report a reason through strMsg, which
                // starts out as an empty string.
                DataTable dt = UploadOperationLogic.baseForm.m_eiClientService.GetCensorPrjBaseInfo(UploadOperationLogic.TuShenClient.g_UserInfo.LockNum,
                                                                                                     UploadOperationLogic.baseForm.m_CurrentForAttributes.PrjGuid,
                                                                                                     UploadOperationLogic.TuShenClient.g_UserInfo.FullCorpCode,
                                                                                                     ref strMsg);
                // A null or empty table stops loading here, so the controls keep their designer
                // values; a message is shown only when the service filled strMsg.
                if (dt == null || dt.Rows.Count == 0)
                {
                    if (!string.IsNullOrEmpty(strMsg))
                    {
                        MessageBox.Show(strMsg);
                    }
                    return;
                }
                initializePage(dt);
            }
            catch (Exception ex)
            {
                // Any failure while loading or filling the page is written to the log and then
                // shown to the user, so the form still opens.
                UploadOperationLogic.belralinLog.WriteLog(ex.Message);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 移动设施(位置）bool x横向 false:纵向
        /// </summary>
        /// <param name="distant"></param>
        private void moveControls(Control c, int distant, bool isX)
        {
            // A positive distance moves the control right or down and a negative one moves it left
            // or up; for example X 40 with distance -20 becomes X 20.
            if (isX)
            {
                c.Location = new Point(c.Location.X + distant, c.Location.Y);
            }
            else
            {
                c.Location = new Point(c.Location.X, c.Location.Y + distant);
            }
        }

        /// <summary>
        /// 初始化页面控件数据，如果需要新添加控件，则要增加此方法内的代码
        /// </summary>
        /// <param name="dtBaseInfo"></param>
        private void initializePage(DataTable dtBaseInfo)
        {
            // Only the first row of the table is used, even if the service returned more than one.
            autoInitTxtBoxesAndComboBoxs(dtBaseInfo.Rows[0]);
            #region 若只读则修改项目负责人以及对应的联系方式无法编辑

            // Either condition is enough to lock editing. The whole economic group box is disabled
            // rather than each box, and when neither condition holds these controls keep their
            // designer settings.
            if (UploadOperationLogic.baseForm.m_CurrentForAttributes.IsReadOnly ||
                UploadOperationLogic.TuShenClient.g_UserInfo.PrivilegeType.Equals(UploadOperationLogic.UserInfo.UserPrivilegeType.BaseUser))
            {

                tbDesignCorpLinkMan.ReadOnly = true;
                btnselectprjmanager.Enabled = false;
                tbDesignCorpLinkPhone.ReadOnly = true;
                gbCorrelationEconomicNorm.Enabled = false;
                cmbGreenLevel.Enabled = false;
                tbFabricatedArea.ReadOnly = true;
                tbFinishedHouseArea.ReadOnly = true;
                tbBargainNum.ReadOnly = true;
            }


            #endregion
        }

        private void btnSelectPrjManager_Click(object sender, EventArgs e)
        {
            SelectUserForm userSelectForm = new SelectUserForm();
            // Cancelling the dialog leaves the previous lead, ID card and phone unchanged.
            if (DialogResult.OK != userSelectForm.ShowDialog())
            {
                return;
            }
            tbDesignCorpLinkMan.Text = userSelectForm.UserName;
            // The ID card number replaces the designer's Tag value "1" on this box.
            tbDesignCorpLinkMan.Tag = userSelectForm.UserIDCard;
            tbDesignCorpLinkPhone.Text = userSelectForm.PhoneNum;
        }

        public override bool JudgeDataIsRight()
        {
            #region 必填项为空时进行提示
            // The checks run in order and stop at the first empty field, so only one message is
            // shown per attempt. Text made only of spaces passes these checks.
            if (string.IsNullOrEmpty(tbBargainNum.Text))
            {
                MessageBox.Show("合同编号不能为空！");
                return false;
            }
            if (string.IsNullOrEmpty(tbDesignCorpLinkMan.Text))
            {
                MessageBox.Show("项目负责人不能为空！");
                return false;
            }
            if (string.IsNullOrEmpty(tbDesignCorpLinkPhone.Text))
            {
                MessageBox.Show("项目负责人电话不能为空！");
                tbDesignCorpLinkPhone.Select();
                return false;
            }
            #endregion

            return true;

        }
        /// <summary>
        /// 将面积为空的文本框数值设置为0
        /// </summary>
        private void setTextBoxEmptyToZero()
        {
            // Only direct children of the economic group box are visited. The fabricated and
            // finished-house area boxes sit in the basic-info group box, so they are set
            // separately below.
            foreach (Control ctr in this.gbCorrelationEconomicNorm.Controls)
            {
                TextBox txt = ctr as TextBox;
                if (txt == null)
                {
                    continue;
                }

                // Only an exactly empty string is replaced; a box holding spaces keeps them.
                if (txt.Text.Equals(string.Empty))
                {
                    txt.Text = "0";
                }
            }
            if (tbFabricatedArea.Text.Equals(string.Empty)) 
                tbFabricatedArea.Text = "0";

            if (tbFinishedHouseArea.Text.Equals(string.Empty))
                tbFinishedHouseArea.Text = "0";
        }

        public override bool SaveData(ref string strMsg)
        {
            // The zeros are written first so that setValueToUpdateDic reads "0" instead of an
            // empty string for blank areas. The save is then requested with the partEngineering
            // type.
            setTextBoxEmptyToZero();
            setValueToUpdateDic();
            return IsAmendPrjBasicInfoSucceed(UploadOperationLogic.baseForm.EngineeringType.partEngineering, ref strMsg);
        }

        /// <summary>
        /// 限制文本框只能输入整数，若输入不是整数，则不响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void limitTextBoxInt(object sender, KeyPressEventArgs e)
        {
            try
            {
                int key = e.KeyChar;
                //判断是否是数字且不能为空或者是删除键
                if ((key < 48 || key > 57) && key != 8)
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("输入数值有误！请检查。 error message:" + ex.ToString());
            }
        }
        /// <summary>
        /// 限制文本框只能输入数字，小数点等
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void limitTextBoxDouble(object sender, KeyPressEventArgs e)
        {
            try
            {
                //46 是小数点
                //判断是否是数字且不能为空或者是删除键
                if ((e.KeyChar >= 48 && e.KeyChar <= 57) || (e.KeyChar == 8 || e.KeyChar == 46))
                {
                }
                else
                {
                    e.Handled = true;
                }

                ////判断是否是单小数点
                if (e.KeyChar == 46)
                {
                    //首位是小数点
                    if (((TextBox)sender).Text.Length <= 0)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        float floatTemp;
                        bool isdouble = false;
                        bool isdouble2 = false;
                        isdouble = float.TryParse(((TextBox)sender).Text, out floatTemp);
                        // The text is trial-parsed with the point appended: "12" becomes "12.",
                        // which parses, so the key is allowed. "1.5" becomes "1.5.", which fails
                        // while "1.5" parses, so a second point is blocked.
                        isdouble2 = float.TryParse(((TextBox)sender).Text + e.KeyChar.ToString(), out floatTemp);//输入框本身是double，再输入小数点则判断之后是否可以转double。不是则不能输
                        if (isdouble2 == false)
                        {
                            if (isdouble)//已有小数点，不能输入第二个小数点
                            {
                                e.Handled = true;
                            }
                            else
                            {
                                e.Handled = false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("输入数值有误！请检查。 error message:" + ex.ToString());
            }
        }
        //面积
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

        private void txtboxthisgaiyusuan_KeyPress(object sender, KeyPressEventArgs e)
        {
            limitTextBoxDouble(sender, e);
        }
        /// <summary>
        /// Parking counts go through the integer filter, while the area and investment boxes use
        /// the decimal filter.
        /// </summary>
        private void txtboxtotalcarparkers_KeyPress(object sender, KeyPressEventArgs e)
        {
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

        /// <summary>
        /// The designer wires this to the group box's Enter event; its body is empty, so entering
        /// the group does nothing extra.
        /// </summary>
        private void gbCorrelationEconomicNorm_Enter(object sender, EventArgs e)
        {

        }
    }
}
