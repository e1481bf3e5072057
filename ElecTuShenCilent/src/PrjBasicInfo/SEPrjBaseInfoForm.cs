/*
 * Loads the base information of a single project into a read-mostly form, lets the user pick a
 * project leader and enter a contract number, and checks and saves those values through the base
 * class. On load it asks the client service for one project's record, fills the controls from the
 * first row, and locks the editable fields for read-only sessions or expert users. Saving first
 * fills empty text boxes in the economic group with "0", then hands the values to the base class's
 * update step. Key handlers limit typed input to whole or decimal numbers.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using UploadOperationLogic;

namespace ElecTuShenCilent.PrjBasicInfo
{
    //单体项目
    public partial class SEPrjBaseInfoForm : PrjBasicInfoBase
    {

        /// <summary>
        /// InitializeComponent must run first so the controls exist when the form is passed to
        /// checkAllTBAndCMBCtrls.
        /// </summary>
        public SEPrjBaseInfoForm()
        {
            InitializeComponent();
            checkAllTBAndCMBCtrls(this);
        }

        private void PrjBaseInfoForm_Load(object sender, EventArgs e)
        {
            try
            {
                string strMsg="";

                // The record is looked up by the current lock number, project GUID and the user's
                // full corp code; strMsg is filled by the service through ref.
                System.Data.DataTable dtBaseInfo = UploadOperationLogic. baseForm. m_eiClientService.  GetCensorPrjBaseInfo (UploadOperationLogic.  baseForm.  m_CurrentForAttributes.  LockNum,UploadOperationLogic.  baseForm.  m_CurrentForAttributes.  PrjGuid,TuShenClient.  g_UserInfo.  FullCorpCode,   ref  strMsg);
                // When there is no row, the form keeps its designer defaults and shows the
                // service's message, if any. Errors are logged and shown, and the form still opens.
                if (dtBaseInfo == null || dtBaseInfo.Rows.Count == 0)
                {
                    if (!string.IsNullOrEmpty(strMsg))
                    {
                        MessageBox.Show(strMsg);
                    }
                    return;
                }

                // Reached only when at least one row came back.
                initializePage(dtBaseInfo);  //如果项目已经送审过，那么资源界面要呈现相应的信息
            }
            catch (System.Exception ex)
            {
                UploadOperationLogic.belralinLog.WriteLog(ex.Message);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Shifts one control along X or Y by distant pixels; for example a control at X=100 with
        /// distant=20 and isX true ends at X=120, Y unchanged.
        /// </summary>
        private void moveControls(Control c, int distant, bool isX)//同时移动多个控件的位置，对单个控件进行此操作时，有性能问题ARPAPI文档 p30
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
        /// Only the first row is used, even if the table holds more.
        /// </summary>
        private void initializePage(DataTable dtBaseInfo)
        {
            autoInitTxtBoxesAndComboBoxs(dtBaseInfo.Rows[0]);

            if (UploadOperationLogic.baseForm.m_CurrentForAttributes.IsReadOnly || TuShenClient.g_UserInfo.PrivilegeType.Equals(UserInfo.  UserPrivilegeType.UnitExpert))//如果为只读状态或为专家则设置为只读
            {
               
                tbDesignCorpLinkMan.ReadOnly = true;
                btnselectprjmanager.Enabled = false;
                tbDesignCorpLinkPhone.ReadOnly = true;
                // Disabling the group box also disables tbMemo and tbAllInvest inside it.
                gbCorrelationEconomicNorm.Enabled = false;
                tbBargainNum.ReadOnly = true;
            }

        }

        /// <summary>
        /// Cancelling the dialog leaves the leader fields as they were. On OK, the Tag set to "1"
        /// in the designer is replaced by the chosen user's ID card value.
        /// </summary>
        private void btnSelectPrjManager_Click(object sender, EventArgs e)
        {
            SelectUserForm frm = new SelectUserForm();

            DialogResult dr = frm.ShowDialog();
            if (DialogResult.OK != dr)
            {
                return;

            }
            tbDesignCorpLinkMan.Text = frm.UserName;
            tbDesignCorpLinkMan.Tag = frm.UserIDCard;
            tbDesignCorpLinkPhone.Text = frm.PhoneNum;

        }
        #region 父类中的方法重写

        /// <summary>
        /// Checks run in order and stop at the first empty field, which shows a message and returns
        /// false. Only the phone check moves focus to its box.
        /// </summary>
        public override bool JudgeDataIsRight()
        {
           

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

        #endregion 父类中的方法重写
        /// <summary>
        /// Only TextBoxes directly inside gbCorrelationEconomicNorm are touched, and only when
        /// their text is exactly empty; a box holding a space is kept as it is.
        /// </summary>
        private void setTextBoxEmptyToZero()
        {
            foreach (Control ctrl in gbCorrelationEconomicNorm.Controls)
            {
                TextBox tb = ctrl as TextBox;
                if (tb != null)
                {
                    if (tb.Text.Equals(string.Empty))
                    {
                        tb.Text = "0";
                    }
                }
            }
        }
        #region 保存数据

        //保存  

        public override bool SaveData(ref  string strMsg)
        {
            //保存文本控件校检，不符合保存时的项目，默认值为0         
            setTextBoxEmptyToZero();

            // This runs after the zero fill, so it sees "0" instead of an empty text.
            setValueToUpdateDic();
            string strRet = string.Empty;

            // On failure strMsg carries whatever the base method wrote into it.
            if (IsAmendPrjBasicInfoSucceed(baseForm.EngineeringType.SingelBuild, ref strMsg) == false)
            {
                return false;
            }

            return true;
        }
        #endregion 保存数据

        /// <summary>
        /// Accepts only digits (codes 48–57) and backspace (8); for example 'a' (97) is marked
        /// handled and never reaches the box.
        /// </summary>
        private void limitTextBoxInt(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {

            try
            {
                int keynum = e.KeyChar;
                if (!(keynum >= 48 && keynum <= 57 || keynum == 8))
                {
                    if (!(e.KeyChar == (char)8))
                    {
                        e.Handled = true;
                    }
                }
            }

            catch (System.Exception exc)
            {

                MessageBox.Show("输入数值有误！请检查。 error message:" + exc.ToString());

            }

        }

        private void limitTextBoxDouble(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {

            try
            {

                // Digits, backspace and '.' pass this first filter; every other key is dropped.
                if (!(e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == (char)8 || e.KeyChar == '.'))
                { 


                        e.Handled = true; 
                }


                // A dot is refused in an empty box. Otherwise the text is parsed with and without
                // the dot: "12" → "12." both parse, so the dot is kept; "1.5" parses but "1.5."
                // does not, so the dot is dropped.
                if (e.KeyChar == '.')
                {
                    if (((TextBox)sender).Text.Length <= 0)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        float tmp1, tmp = 0;
                    bool i=false,  j=false;
                    j = float.TryParse(((TextBox)sender).Text, out tmp);
                    i = float.TryParse(((TextBox)sender).Text + e.KeyChar.ToString(), out tmp1);
                    
                    
                    if (!i)
                    {
                        if    (j)
                        {

                            e.Handled = true;
                        }
                        else
                        {
                              // When neither the current text nor the text plus dot parses, the
                              // dot is left through.
                              e.Handled     = false   ;
                        }
                    }
                    }


                   
                }

                
                   
            }

            catch (System.Exception exc)
            {

                MessageBox.Show("输入数值有误！请检查。 error message:" + exc.ToString());

            }

        }

        private void txtboxthistotalarea_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            limitTextBoxDouble(sender, e);

        }

        private void txtboxupfloortotalarea_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            limitTextBoxDouble(sender, e);

        }

        private void txtboxdownfloortotalarea_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            limitTextBoxDouble(sender, e);

        }

        /// <summary>
        /// Wired to tbAllInvest's KeyPress in the designer.
        /// </summary>
        private void txtboxthisgaiyusuan_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            limitTextBoxDouble(sender, e);

        }

        /// <summary>
        /// Uses the whole-number filter instead of the decimal one.
        /// </summary>
        private void txtboxtotalcarparkers_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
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
