/*
 * A dialog for entering, editing or viewing one sub-project's basic details: name, construction
 * and installation cost, size and other text. The DataRow constructor fills the controls through
 * base-class helpers, and FormOpenState selects add, edit or view behaviour. On save, SaveData
 * fills an empty cost with "0", rejects a blank name, copies control values into the base update
 * dictionary plus SubPrjGuid, and hands off to IsAmendSubPrjBasicInfoSucceed. "Save and close" and
 * "save and edit next" share btnok_Click and end with DialogResult.OK or Retry. KeyPress handlers
 * limit numeric boxes to digit input.
 */
using System;
using System.Data;
using System.Windows.Forms;
using static UploadOperationLogic.baseForm;
using UploadOperationLogic;

namespace ElecTuShenCilent.SubPrjInfo
{
    public partial class MEOneSubPrjInfoForm : SubPrjBasicInfoBase
    {
        public MEOneSubPrjInfoForm()
        {
            // The base-class control check runs after InitializeComponent so that every designer
            // control already exists.
            InitializeComponent();
            checkAllTBAndCMBAndCBCtrls(this);
            // The designer assigns a fixed SubPrjGuid, so it is reset here; a new form carries no
            // guid until initializeData sets one.
            SubPrjGuid = string.Empty;
        }

        /// <summary>
        /// Chaining to this() builds and resets the controls before any row data is loaded into
        /// them.
        /// </summary>
        public MEOneSubPrjInfoForm(DataRow drSource, FormOpenState formOpenState)
            : this()
        {
            initializeData(drSource, formOpenState);
        }

        #region 初始化数据
        /// <summary>
        /// 初始化数据,用于打开编辑界面 时初始化数据
        /// </summary>
        /// <param name="drSource"></param>
        /// <param name="formOpenState"></param>
        private void initializeData(DataRow drSource, FormOpenState formOpenState)
        {
            // In Add mode SubPrjGuid stays empty; edit and view take it from the row's
            // "wandaorowid" column.
            if (formOpenState != FormOpenState.Add)
            {
                this.SubPrjGuid = drSource["wandaorowid"].ToString();
            }

            this.autoInitTBAndCMBAndCBs(drSource);

            // View mode hides both save buttons, leaving only cancel to close the dialog.
            if (formOpenState == FormOpenState.View)
            {
                foreach (Control c in this.Controls)
                {
                    if (c is TextBox)
                    {
                        ((TextBox)c).ReadOnly = true;
                    }
                }
                this.btnok.Visible = false;
                this.btnSaveAndEditNext.Visible = false;
            }
        }
  #endregion        


        private void OneSubPrjInfoForm_Load(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Setting e.Cancel keeps the dialog open and shows the message returned by the
        /// required-field check.
        /// </summary>
        private void OneSubPrjInfoForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            string errMsg = "";
            if (!isAllRequiredFieldsFilled(ref errMsg))
            {
                MessageBox.Show(errMsg);
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Only an exactly empty string becomes "0"; a value of spaces is left as typed.
        /// </summary>
        private void setTextBoxEmptyToZero()
        {
            {
                if (this.tbInvest.Text.Equals(string.Empty))
                {
                    this.tbInvest.Text = "0";
                }
            }
        }

        /// <summary>
        /// 检查所要求的必须填的字段的值
        /// </summary>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        private bool isAllRequiredFieldsFilled(ref string errMsg)
        {
            return true;
        }

        #region 保存单条数据
        /// <summary>
        /// 执行保存之前先检查名称是否为空,为空则提醒
        /// </summary>
        /// <param name="strMsg"></param>
        public override bool SaveData(ref string strMsg)
        {
            // The empty cost becomes "0" before validation and copying, so the update dictionary
            // never receives an empty cost.
            setTextBoxEmptyToZero();
            // A blank name returns false with strMsg untouched; UpdateProm has already shown its
            // own message.
            if (!UpdateProm())
            {
                return false;
            }

            setValueToUpdateDic();
            // Written after setValueToUpdateDic so this guid replaces any value the copy put under
            // the same key.
            this.PrjUpdateColumnDic["SubPrjGuid"] = this.SubPrjGuid;
            return IsAmendSubPrjBasicInfoSucceed(ref strMsg);
        }

        /// <summary>
        /// 更新提醒
        /// </summary>
        /// <returns></returns>
        private bool UpdateProm()
        {
            if (tbSubPrjName.Text.Trim() == "")
            {
                MessageBox.Show(this, "单体建（构）筑物名称不能为空！", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                tbSubPrjName.Select();
                return false;
            }

            return true;
        }
        #endregion

        #region 控件的处理
        private void btnok_Click(object sender, EventArgs e)
        {
            string strMsg = string.Empty;
            if (SaveData(ref strMsg))
            {
                // A null sender marks the call from btnSaveAndEditNext_Click, which ends with
                // Retry instead of OK.
                if (sender != null)
                {
                    DialogResult = DialogResult.OK;
                }

                else
                {
                    DialogResult = DialogResult.Retry;
                }
            }
            else
            {
                if (!string.Empty.Equals(strMsg))
                {
                    MessageBox.Show(strMsg);
                }
                // None overrides any result the button would set, so a failed save leaves the
                // dialog open.
                DialogResult = DialogResult.None;
                return;
            }

            
        }

        private void txtboxupbuildarea_KeyPress(object sender, KeyPressEventArgs e)
        {

            limitTextBoxDouble(sender, e);


        }

        /// <summary>
        /// 限制textBox控件输入值为浮点型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void limitTextBoxDouble(Object sender, KeyPressEventArgs e)
        {
            try
            {
                // Accepts digits (codes 48 to 57), backspace (8) and '.'; every other key is
                // swallowed.
                if ((e.KeyChar < 48 || e.KeyChar > 57))
                {
                    if (e.KeyChar != 8 && e.KeyChar != '.')
                    {
                        e.Handled = true;
                        return;
                    }
                }

                if (e.KeyChar == '.')
                {
                    // A '.' is refused in an empty box, so a value cannot start with the decimal
                    // point.
                    if (((TextBox)sender).Text.Length <= 0)
                    {
                        e.Handled = true;
                        return;
                    }
                    else
                    {
                        float precent2, precent1;
                        bool cont1 = false, cont = false;
                        cont1 = float.TryParse(((TextBox)sender).Text, out precent1);
                        cont = float.TryParse((((TextBox)sender).Text + e.KeyChar.ToString()), out precent2);
                        // Blocks a second point: with text "1.5", "1.5" parses but "1.5." does
                        // not, so the '.' is dropped. If the current text already fails to parse,
                        // the '.' is let through.
                        if (!cont)
                        {
                            if (cont1)
                            {
                                e.Handled = true;
                                return;
                            }
                            else
                            {
                                e.Handled = false;
                                return;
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

        private void txtboxdownbuildarea_KeyPress(object sender, KeyPressEventArgs e)
        {
            limitTextBoxDouble(sender, e);
        }

        private void textBoxInvest_KeyPress(object sender, KeyPressEventArgs e)
        {
            limitTextBoxDouble(sender, e);
        }

        private void txtboxXFzhandiarea_KeyPress(object sender, KeyPressEventArgs e)
        {
            limitTextBoxDouble(sender, e);
        }

        private void txtboxXFheight_KeyPress(object sender, KeyPressEventArgs e)
        {
            limitTextBoxDouble(sender, e);
        }

        /// <summary>
        /// 限制textBox控件输入值为整型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void limitTextBoxInt(Object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only digits and backspace pass; '.', '-' and all other keys are swallowed.
                int keyNum = (int)e.KeyChar;
                if ((keyNum < 48 || keyNum > 57))
                {
                    if (keyNum != 8 )
                    {
                        e.Handled = true;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("输入数值有误！请检查。 error message:" + ex.ToString());
            }
        }

        private void txtboxupfloorsnum_KeyPress(object sender, KeyPressEventArgs e)
        {
            limitTextBoxInt(sender, e);
        }

        private void txtboxdownfloorsnum_KeyPress(object sender, KeyPressEventArgs e)
        {
            limitTextBoxInt(sender, e);
        }

        private void txtboxbuildheight_KeyPress(object sender, KeyPressEventArgs e)
        {
            limitTextBoxDouble(sender, e);
        }

        private void txtboxbuildtotalarea_KeyPress(object sender, KeyPressEventArgs e)
        {
            limitTextBoxDouble(sender, e);
        }

        private void btnSaveAndEditNext_Click(object sender, EventArgs e)
        {
            // Passing a null sender tells btnok_Click to return Retry, matching this button's
            // designer DialogResult.
            btnok_Click(null, null);
        }

        private void btncancel_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, so the required-field check also runs on cancel.
            Close();
        }

        private void txtboxupfloorsnum_KeyUp(object sender, KeyEventArgs e)
        {
           
        }
        #endregion

    }
}
