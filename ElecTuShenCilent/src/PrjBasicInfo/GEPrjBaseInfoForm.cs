/*
 * Loads one electricity project's base information into this form and saves the few fields a user
 * may edit. On Load, the client service is queried with the current user's lock number and full
 * corp code and the current project guid. The first returned row fills the controls through the
 * base class. The editable fields are the contract number, the project lead (picked in
 * SelectUserForm) and the economic-norm group. They are locked when the current attributes are
 * read-only or the user is operating personnel. SaveData zero-fills blank economic fields, pushes
 * control values into the update dictionary and submits them as the DongLi engineering type.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using UploadOperationLogic;

namespace ElecTuShenCilent.PrjBasicInfo
{
    public partial class GEPrjBaseInfoForm : ElecTuShenCilent.PrjBasicInfo.PrjBasicInfoBase
    {
        public GEPrjBaseInfoForm()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the controls it is given are only created
            // there.
            checkAllTBAndCMBCtrls(this);
        }

        /// <summary>
        /// 加载项目基本信息
        /// 为通用电力项目
        /// </summary>
        private void PrjBaseInfoForm_Load(object sender, EventArgs e)
        {
            try
            {
                //查询电力送审项目信息
                string strMsg = string.Empty;
                DataTable dtBaseInfo = new DataTable();
                dtBaseInfo = UploadOperationLogic.baseForm.m_eiClientService .GetCensorPrjBaseInfo
                    (TuShenClient.g_UserInfo.LockNum, 
                     UploadOperationLogic.baseForm.m_CurrentForAttributes.PrjGuid, 
                     TuShenClient.g_UserInfo.FullCorpCode, 
                     ref strMsg);
                // With no rows, the service message is shown only if one was returned. The form
                // then stays with its designer defaults and no lock-down is applied.
                if (dtBaseInfo == null || dtBaseInfo.Rows.Count == 0)
                {
                    if (!string.IsNullOrEmpty(strMsg))
                    {
                        MessageBox.Show(strMsg);
                    }
                    return;
                }

                initializePage(dtBaseInfo);
            }
            catch (Exception ex)
            {
                // Errors are logged and shown, and the form keeps whatever was filled before the
                // failure.
                UploadOperationLogic.belralinLog.WriteLog(ex.Message);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Shifts a control along one axis by distant pixels, which may be negative. For example,
        /// (40,296) with distant -20 and isX false becomes (40,276).
        /// </summary>
        private void moveControls(Control c, int distant, bool isX)
        {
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
        /// 页面初始化
        /// </summary>
        /// <param name="dtBaseInfo">表Prj_PrjBaseInfo_Electricity包含的基本信息</param>
        private void initializePage(DataTable dtBaseInfo)
        {
            // Only the first row is used; any further rows are ignored.
            autoInitTxtBoxesAndComboBoxs(dtBaseInfo.Rows[0]);

            // Either condition alone locks the editable fields. Disabling the group box also
            // disables every text box inside it.
            if (UploadOperationLogic.baseForm.m_CurrentForAttributes.IsReadOnly || 
                TuShenClient.g_UserInfo.PrivilegeType.Equals(UploadOperationLogic.UserInfo.UserPrivilegeType.OperatingPersonnel))
            {
                tbDesignCorpLinkMan.ReadOnly = true;
                btnselectprjmanager.Enabled = false;
                tbDesignCorpLinkPhone.ReadOnly = true;
                gbCorrelationEconomicNorm.Enabled = false;
                tbBargainNum.ReadOnly = true;
            }
        }

        /// <summary>
        /// 选择项目负责人
        /// </summary>
        private void btnSelectPrjManager_Click(object sender, EventArgs e)
        {
            SelectUserForm frm = new SelectUserForm();
            if (DialogResult.OK == frm.ShowDialog())
            {
                // The text shows the chosen name, and the Tag is overwritten with the user's ID
                // card value, replacing the designer's "1".
                this.tbDesignCorpLinkMan.Text = frm.UserName;
                this.tbDesignCorpLinkMan.Tag = frm.UserIDCard;
                this.tbDesignCorpLinkPhone.Text = frm.PhoneNum;
            }
        }

        /// <summary>
        /// 检查项目基本信息(输入的数据对否正确)
        /// </summary>
        /// <returns>若正确返回true, 否则返回false</returns>
        public override bool JudgeDataIsRight()
        {
            // Checks run in order and stop at the first failure, so only one message appears. Only
            // the phone box gets focus. A value of spaces alone passes these checks.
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
            return true;
        }

        /// <summary>
        /// 校验textbox是否为空,为空设置为0
        /// </summary>
        private void setTextBoxEmptyToZero()
        {
            // Only direct children of the economic-norm group are visited, including the read-only
            // investment box. A text of exactly "" becomes "0"; a lone space is left as is.
            foreach (Control ctrl in gbCorrelationEconomicNorm.Controls)
            {
                TextBox tb = ctrl as TextBox;
                if (tb != null && tb.Text.Equals(string.Empty))
                {
                    tb.Text = "0";
                }
            }
        }

        /// <summary>
        /// 检验并保存数据
        /// </summary>
        public override bool SaveData(ref string strMsg)
        {
            // Zero-filling must come before setValueToUpdateDic so the dictionary receives "0"
            // rather than an empty string.
            setTextBoxEmptyToZero();
            setValueToUpdateDic();
            string strErrMsg = string.Empty;
            return IsAmendPrjBasicInfoSucceed(UploadOperationLogic.baseForm.EngineeringType.DongLi, ref strMsg);
        }

        /// <summary>
        /// 文本框只允许输入正整数的数字
        /// </summary>
        private void limitTextBoxInt(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Accepts '0'–'9' (48–57) and backspace (8). Any other key, such as 'a' (97), is
                // marked handled and never reaches the box.
                int KeyAscii = Convert.ToInt32(e.KeyChar);
                if (KeyAscii < 48 || KeyAscii > 57)
                {
                    if (KeyAscii != 8)
                        e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("输入数值有误！请检查。 error message:" + ex.ToString());
            }
        }

        /// <summary>
        /// 文本框只允许输入双精度退型数据
        /// </summary>
        private void limitTextBoxDouble(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Digits, backspace and '.' (46) pass this first filter; everything else is
                // swallowed.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != 46))
                {
                    e.Handled = true;
                }
                // A leading '.' is refused. Otherwise the current text is parsed with and without
                // the new dot. For "3.5", the text "3.5" parses but "3.5." does not, so the second
                // dot is blocked. If the current text itself fails to parse, the dot is let
                // through.
                if (e.KeyChar == 46)
                {
                    if (((TextBox)sender).Text.Length <= 0)
                        e.Handled = true;
                    else
                    {
                        float f, f1;
                        bool b = false, b1 = false;
                        b = float.TryParse(((TextBox)sender).Text, out f1);
                        b1 = float.TryParse(((TextBox)sender).Text + e.KeyChar.ToString(), out f);
                        if (b1 == false)
                        {
                            if (b == true)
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

        /// <summary>
        /// These handlers only pick the filter: decimal input for areas, estimate, longitude and
        /// latitude, and whole numbers for the parking count.
        /// </summary>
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
        /// Attached in the designer to the investment box's KeyPress event.
        /// </summary>
        private void txtboxthisgaiyusuan_KeyPress(object sender, KeyPressEventArgs e)
        {
            limitTextBoxDouble(sender, e);
        }
        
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
    }
}
