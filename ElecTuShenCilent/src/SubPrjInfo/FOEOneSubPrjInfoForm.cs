/*
 * Edits one sub-project's basic information in a dialog built on SubPrjBasicInfoBase. The
 * constructor fills the structure-type dropdown from dictionary tables fetched through the shared
 * client service. When a source row is given, it loads that row into the controls and, unless the
 * form opens for insert, keeps the row's id as SubPrjGuid. KeyPress and KeyUp handlers limit what
 * the numeric boxes accept while typing. Saving goes through SaveData, which zero-fills blank
 * counts, validates the name, builds the update dictionary and submits it; the button handlers
 * turn the outcome into DialogResult values, where None keeps the dialog open and OK or Retry
 * close it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using UploadOperationLogic.EiClient;
using UploadOperationLogic;


namespace ElecTuShenCilent.SubPrjInfo
{
    public partial class FOEOneSubPrjInfoForm : SubPrjBasicInfoBase
    {
        public FOEOneSubPrjInfoForm()
        {
            InitializeComponent();

            // Runs after InitializeComponent because it fills cmbStructureTypeName, which must
            // already exist.
            this.initBaseType();

            this.checkAllTBAndCMBAndCBCtrls(this);
           
           // Replaces the SubPrjGuid value that InitializeComponent assigned, so a new record
           // starts with an empty id; initializeData overwrites it for states other than INSERT.
           this.SubPrjGuid = string.Empty;
        }

        private void initBaseType()
        {
            string strErrMsg = string.Empty;

            // Both dictionary tables come back from one call, but only the second one (index 1) is
            // read below. On a null result with no error text, nothing is shown and the dropdown
            // stays empty.
            DataSet dsResult = UploadOperationLogic.baseForm.m_eiClientService.GetTableDics(UploadOperationLogic.TuShenClient.g_UserInfo.LockNum, new string[] { "tbprjbasetypedic", "tbprjstructuretypedic" }, ref strErrMsg);

            if (dsResult != null)
            {
                this.initStructureTypeName(dsResult.Tables[1]);
            }
            else
            {
                if (!strErrMsg.Equals(string.Empty))
                {
                    MessageBox.Show("初始化“基础形式”失败！" + strErrMsg);
                    return;
                }
            }
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the dropdown items exist before the
        /// row's values are applied to the controls.
        /// </summary>
        public FOEOneSubPrjInfoForm(DataRow drSource, baseForm.FormOpenState formOpenState)
            : this()
        {
            this.initializeData(drSource, formOpenState);
        }

        private void initializeData(DataRow drSource, baseForm.FormOpenState formOpenState)
        {
            // For INSERT the row's wandaorowid is never read, so SubPrjGuid stays empty; every
            // other state works on an existing row and keeps its id for the update.
            if (baseForm.FormOpenState.INSERT != formOpenState)
            {
                this.SubPrjGuid = drSource["wandaorowid"].ToString();
            }
            
            this.autoInitTBAndCMBAndCBs(drSource);
            
            if (baseForm.FormOpenState.ONLY_SEE == formOpenState) //仅查看
            {
                // Only the form's direct TextBox children are made read-only; both save buttons
                // are hidden, while cancel stays usable.
                foreach (Control c in this.Controls)
                {
                    if (c is TextBox)
                    {
                        (c as TextBox).ReadOnly = true;
                    }
                }
                this.btnok.Visible = false;
                this.btnSaveAndEditNext.Visible = false;
            }
        }

        private void OneSubPrjInfoForm_Load(object sender, EventArgs e)
        {

        }

        private void OneSubPrjInfoForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            string msgInfoTemp = "";

            // isAllRequiredFieldsFilled returns true unconditionally, so with the code as it
            // stands this never cancels closing.
            if (!this.isAllRequiredFieldsFilled(ref msgInfoTemp))
            {
                MessageBox.Show(msgInfoTemp);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Only the two floor counts and the height get a default of "0"; the area and text fields
        /// are sent as typed.
        /// </summary>
        private void setTextBoxEmptyToZero()
        {
            if (tbFloorCount.Text.Equals(string.Empty))
            {
                tbFloorCount.Text = "0";
            }
            if (tbBottomFloorCount.Text.Equals(string.Empty))
            {
                tbBottomFloorCount.Text = "0";
            }
            if (tbBuildHeight.Text.Equals(string.Empty))
            {
                tbBuildHeight.Text = "0";
            }
        }

        private void initStructureTypeName(DataTable dtStructureTypeName)
        {
            this.cmbStructureTypeName.Items.Clear();
            foreach (DataRow drTemp in dtStructureTypeName.Rows)
            {
                this.cmbStructureTypeName.Items.Add(drTemp["StructureTypeName"].ToString());
            }
        }

        private bool isAllRequiredFieldsFilled(ref string errMsg)
        {
            return true;
        }

        /// <summary>
        /// Order matters: blanks become "0" before the update dictionary is built, and the name
        /// check can stop the save before anything is submitted. SubPrjGuid is written after
        /// setValueToUpdateDic so the key holds this form's id. When the name is empty this returns
        /// false with strMsg unchanged, because UpdateProm has already shown its own message.
        /// </summary>
        public override bool SaveData(ref string strMsg)
        {
            this.setTextBoxEmptyToZero();
            if (!this.UpdateProm())
            {
                return false;
            }
            this.setValueToUpdateDic();
            this.PrjUpdateColumnDic["SubPrjGuid"] = this.SubPrjGuid;
            return this.IsAmendSubPrjBasicInfoSucceed(ref strMsg);
        }

        private bool UpdateProm()
        {
            // A name made only of spaces is rejected too, and focus moves back to the name box.
            if (tbSubPrjName.Text.Trim() == "")
            {
                MessageBox.Show(this, "单体建（构）筑物名称不能为空！", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                tbSubPrjName.Select();
                return false;
            }
            return true;     
        }
        
        private void btnok_Click(object sender, EventArgs e)
        {
            string strErrorText = string.Empty;
            if (!this.SaveData(ref strErrorText))
            {
                if (!string.Empty.Equals(strErrorText))
                {
                    MessageBox.Show(strErrorText);
                }
                // By the time this Click handler runs, btnSaveAndEditNext has already set the
                // form's result to its own Retry. Resetting to None here undoes that, so a failed
                // save leaves the dialog open for correction.
                DialogResult = DialogResult.None;
                return;
            }

            //窗口的调用者若传null则表示“保存并继续”，其他则表示在正常关闭窗口
            if (sender == null)
            {
                //让调用者重新打开窗口以实现“保存并继续”
                this.DialogResult = DialogResult.Retry;
            }
            else
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void txtboxupbuildarea_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.limitTextBoxDouble(sender, e);
        }

        /// <summary>
        /// Lets through only digits (48–57), backspace (8) and '.', and discards every other key by
        /// setting Handled.
        /// </summary>
        private void limitTextBoxDouble(object sender, KeyPressEventArgs e)
        {
            try
            {
                //限制可控输入：只能输入数值
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != ('.'))
                {
                    e.Handled = true;
                }

                //“小数点只允许出现一次”的限制逻辑：
                if (e.KeyChar == (char)('.'))
                {
                    // A '.' typed into an empty box is refused.
                    if (((TextBox)sender).Text.Length <= 0)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        float ftemp = 0;
                        bool isAlreadyHasDecimal = false;//初始化不带.字符串转化为float时是否成功
                        bool isDecimal = false;//判断是否为.设置时是否成功

                        // The text is parsed both without and with the new '.'. With a culture
                        // that uses '.' for decimals: "12" becomes "12.", which parses, so the key
                        // is kept. "1.2" becomes "1.2.", which fails while "1.2" parses, so the
                        // key is refused. If neither parses, the key is allowed.
                        isAlreadyHasDecimal = float.TryParse(((TextBox)sender).Text, out ftemp);//初始化不带.字符串转化为float时是否成功
                        isDecimal = float.TryParse(((TextBox)sender).Text + e.KeyChar.ToString(), out ftemp);//判断是否为.设置时是否成功
                        if (!isDecimal)
                        {
                            if (isAlreadyHasDecimal)//不能设置.字符   且初始化不带.字符串转化为float成功
                            {         // ++当前表格内数值不为空&&不包含.字符
                                e.Handled = true;//不允许设置.字符，因为可能当前表格内已有.字符
                            }
                            else
                            {
                                e.Handled = false;
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show("输入数值有误！请检查。 error message:" + exp.ToString());
            }
        }

        private void txtboxdownbuildarea_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.limitTextBoxDouble(sender, e);
        }

        private void textBoxInvest_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.limitTextBoxDouble(sender, e);
        }

        private void txtboxXFzhandiarea_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.limitTextBoxDouble(sender, e);
        }

        private void txtboxXFheight_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.limitTextBoxDouble(sender, e);
        }

        /// <summary>
        /// Only digits and backspace get through, so no sign or decimal point can be typed; the 300
        /// limit is checked afterward by the KeyUp handlers.
        /// </summary>
        private void limitTextBoxInt(object sender, KeyPressEventArgs e)
        {
            try
            {
                int iAsKeyChar = (int)e.KeyChar;

                //限制可控输入：只能输入数值
                if ((iAsKeyChar < 48 || iAsKeyChar > 57) && iAsKeyChar != 8)
                {
                    e.Handled = true;
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show("输入数值有误！请检查。 error message:" + exp.ToString());
            }
        }

        private void txtboxupfloorsnum_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.limitTextBoxInt(sender, e);
        }

        private void txtboxdownfloorsnum_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.limitTextBoxInt(sender, e);
        }

        private void txtboxbuildheight_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.limitTextBoxDouble(sender, e);
        }

        private void txtboxbuildtotalarea_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.limitTextBoxDouble(sender, e);
        }

        private void btnSaveAndEditNext_Click(object sender, EventArgs e)
        {
            // The null sender makes btnok_Click choose Retry instead of OK after a successful
            // save.
            this.btnok_Click(null, null);
        }

        private void btncancel_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, which runs the required-field check. As the form's
            // CancelButton, this button also answers the Esc key.
            this.Close();
        }

        private void txtboxupfloorsnum_KeyUp(object sender, KeyEventArgs e)
        {
            if (!this.tbFloorCount.Text.Equals(string.Empty))
            {
                int iCheckedUpFloorNum;

                // Runs after every key. Text that is not an int, or is above 300, is reset to "0":
                // typing 1 after "30" gives "301", which becomes "0". Empty text is left for
                // setTextBoxEmptyToZero at save time.
                if (!int.TryParse(this.tbFloorCount.Text, out iCheckedUpFloorNum) || iCheckedUpFloorNum > 300)
                {
                    this.tbFloorCount.Text = "0";
                }
            }
        }

        private void txtboxdownfloorsnum_KeyUp(object sender, KeyEventArgs e)
        {
            if (!this.tbBottomFloorCount.Text.Equals(string.Empty))
            {
                int iCheckedDownFloorNum;

                // Applies the same 0–300 rule as the above-ground count, here to the underground
                // floor box.
                if (!int.TryParse(this.tbBottomFloorCount.Text, out iCheckedDownFloorNum) || iCheckedDownFloorNum > 300)
                {
                    this.tbBottomFloorCount.Text = "0";
                }
            }
        }
    }
}
