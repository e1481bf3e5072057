/*
 * Edits one sub-project's basic information, either as a new entry or from an existing DataRow.
 * The parameterless constructor builds the controls, loads the base-type tree and the
 * structure-type list from one dictionary request, and clears SubPrjGuid. The DataRow constructor
 * then fills the controls; in VIEW mode it also locks text boxes and hides both save buttons. A
 * save runs btnok_Click → SaveData: it puts zero in empty numeric boxes, checks the name, fills
 * PrjUpdateColumnDic and submits it through the base class. KeyPress and KeyUp handlers limit the
 * numeric boxes to digits, a decimal point or a 0–300 floor count.
 */
using ElecTuShenCilent;
using System;
using System.Data;
using System.Windows.Forms;
using UploadOperationLogic;

namespace ElecTuShenCilent.SubPrjInfo
{
    /// <summary>
    /// 子项工程基本信息。
    /// </summary>
    public partial class AEOneSubPrjInfoForm : SubPrjBasicInfoBase
    {
        /// <summary>
        /// 初始化一个新的用于构建单体基本信息的窗体。
        /// </summary>
        public AEOneSubPrjInfoForm()
        {
            //调用InitializeComponent() 方法
            this.InitializeComponent();
            this.initBaseType();
            this.checkAllTBAndCMBAndCBCtrls(this);
            // The designer gives SubPrjGuid a fixed value. Clearing it here means an ADD form
            // starts with no id; only the DataRow constructor outside ADD mode sets one.
            this.SubPrjGuid = string.Empty;
        }

        private void initBaseType()
        {
            string strErr=string.Empty;
            // Both dictionaries come back in one DataSet. The code reads them by position, so
            // table 0 must be the base-type table and table 1 the structure-type table, matching
            // the order of the name array.
            DataSet dsDic = baseForm.m_eiClientService.GetTableDics(TuShenClient.g_UserInfo.LockNum, new string[] { "tbprjbasetypedic", "tbprjstructuretypedic" }, ref strErr);
            if (dsDic != null)
            {
                this.initBaseTypeTree(dsDic.Tables[0]);
                this.initStructureTypeName(dsDic.Tables[1]);
            }
            else if (!strErr.Equals(string.Empty))
            {
                MessageBox.Show("初始化“基础形式”失败！" + strErr);
            }
        }

        public AEOneSubPrjInfoForm(DataRow drSource, baseForm.FormOpenState formOpenState)
            : this()
        {
            this.initializeData(drSource, formOpenState);
        }

        private void initializeData(DataRow drSource, baseForm.FormOpenState formOpenState)
        {
            // In ADD mode the row's wandaorowid is ignored, so the save goes out with an empty
            // SubPrjGuid.
            if (formOpenState != baseForm.FormOpenState.ADD)
            {
                this.SubPrjGuid = drSource["wandaorowid"].ToString();
            }
            // The TreeCombo text is taken straight from the row's BaseTypeName column. SaveData
            // reads the same text back into the update dictionary.
            this.cmbBaseTypeName.Text = drSource["BaseTypeName"].ToString();

            this.autoInitTBAndCMBAndCBs(drSource);

            if (formOpenState == baseForm.FormOpenState.VIEW)
            {
                foreach (Control c in this.Controls)
                {
                    if (c is TextBox)
                    {
                        (c as TextBox).ReadOnly = true;
                    }
                }
                // With both save buttons hidden, a viewed record can only be left through the
                // cancel button.
                this.btnok.Visible = false;
                this.btnSaveAndEditNext.Visible = false;
            }
        }

        private void OneSubPrjInfoForm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// isAllRequiredFieldsFilled returns true, so this handler never cancels closing and never
        /// shows errMsg.
        /// </summary>
        private void OneSubPrjInfoForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            string errMsg = "";
            if (!this.isAllRequiredFieldsFilled(ref errMsg))
            {
                MessageBox.Show(errMsg);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Only these four boxes get the default. The area breakdown boxes and the total stay as
        /// typed. SaveData calls this before the name check, so the zeros appear even when the save
        /// is then refused.
        /// </summary>
        private void setTextBoxEmptyToZero()
        {
            if (this.tbFloorCount.Text.Equals(string.Empty))
            {
                this.tbFloorCount.Text = "0";
            }
            if (this.tbBottomFloorCount.Text.Equals(string.Empty))
            {
                this.tbBottomFloorCount.Text = "0";
            }
            if (this.tbBuildHeight.Text.Equals(string.Empty))
            {
                this.tbBuildHeight.Text = "0";
            }
            if (this.tbArea.Text.Equals(string.Empty))
            {
                this.tbArea.Text = "0";
            }
        }

        #region 工具方法
        /// <summary>
        /// 加载一级、二级基础形式到comboBoxBasicType
        /// </summary>
        /// <param name="dtBaseTypeTree"></param>
        private void initBaseTypeTree(DataTable dtBaseTypeTree)
        {
            // The tree is cleared before the null check, so a null table leaves an empty drop-down
            // rather than stale nodes.
            this.cmbBaseTypeName.TreeDropDown.Nodes.Clear();
            if (dtBaseTypeTree == null)
                return;

            TreeNode tn1 = null, tn2 = null;
            DataRow[] drTNChildren = null;
            DataRow[] drTNGrandsons = null;

            // Root rows are those whose parentcode is null. Select returns an empty array when
            // nothing matches, so in that case the loop simply adds nothing.
            DataRow[] drBasetype = dtBaseTypeTree.Select("parentcode is null");
            if (drBasetype == null)
            {
                return;
            }
            foreach (DataRow dr in drBasetype)
            {
                tn1 = new TreeNode();
                tn1.Tag = dr["basetypenum"].ToString();
                tn1.Text = dr["basetypename"].ToString().Trim();
                this.cmbBaseTypeName.TreeDropDown.Nodes.Add(tn1);

                // The filter puts basetypenum in unquoted, for example "parentcode=3", so the
                // match is a numeric comparison. Only three levels are loaded; rows nested deeper
                // are not shown.
                drTNChildren = dtBaseTypeTree.Select("parentcode=" + dr["basetypenum"].ToString());
                foreach (DataRow tnChildren in drTNChildren)
                {
                    tn2 = new TreeNode();
                    tn2.Tag = tnChildren["basetypenum"].ToString();
                    tn2.Text = tnChildren["basetypename"].ToString().Trim();
                    tn1.Nodes.Add(tn2);
                    drTNGrandsons = dtBaseTypeTree.Select("parentcode=" + tnChildren["basetypenum"].ToString());
                    foreach (DataRow tnGrandsons in drTNGrandsons)
                    {
                        // Third-level nodes use the Nodes.Add(key, text) overload, so basetypenum
                        // becomes the node key. Unlike the two upper levels, these nodes get no
                        // Tag.
                        tn2.Nodes.Add(tnGrandsons["basetypenum"].ToString(), tnGrandsons["basetypename"].ToString().Trim());
                    }
                }
            }
        }

        /// <summary>
        /// 装载结构类型
        /// </summary>
        /// <param name="dtStructureTypeName"></param>
        private void initStructureTypeName(DataTable dtStructureTypeName)
        {
            // The list is cleared first so that repeated calls do not duplicate entries. Each item
            // is the plain StructureTypeName string.
            cmbStructureTypeName.Items.Clear();
            foreach (DataRow dr in dtStructureTypeName.Rows)
            {
                cmbStructureTypeName.Items.Add(dr["StructureTypeName"].ToString());
            }
        }

        /// <summary>
        /// 判断所有必填的文本框和下拉框内容是否为空
        /// </summary>
        /// <param name="errMsg">不能为空的控件名（如果全部控件不为空则为空）</param>
        /// <returns>全部的（必填的）控件是否都填完信息</returns>
        private bool isAllRequiredFieldsFilled(ref string errMsg)
        {
            return true;
        }

        #endregion

        public override bool SaveData(ref string strMsg)
        {
            this.setTextBoxEmptyToZero();
            if (!this.UpdateProm())
            {
                return false;
            }
            this.setValueToUpdateDic();
            // These two entries are set after setValueToUpdateDic, so they hold the form's own
            // values whatever that call stored under the same keys.
            this.PrjUpdateColumnDic["BaseTypeName"] = this.cmbBaseTypeName.Text;
            this.PrjUpdateColumnDic["SubPrjGuid"] = this.SubPrjGuid;
            return this.IsAmendSubPrjBasicInfoSucceed(ref strMsg);
        }

        private bool UpdateProm()
        {
            // A name made only of spaces is rejected as well. Focus goes back to the name box so
            // it can be corrected at once.
            if (this.tbSubPrjName.Text.Trim() == "")
            {
                MessageBox.Show(this, "单体建（构）筑物名称不能为空！", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.tbSubPrjName.Select();
                return false;
            }

            return true;
        }

        private void btnok_Click(object sender, EventArgs e)
        {
            string strMessage = string.Empty;
            if (!this.SaveData(ref strMessage))
            {
                if (!string.Empty.Equals(strMessage))
                {
                    MessageBox.Show(strMessage);
                }
                // The save-and-next button has DialogResult Retry, which the button applies before
                // its Click handlers run. Resetting to None keeps the form open after a failed
                // save.
                this.DialogResult = DialogResult.None;

                return;
            }

            // A null sender comes only from btnSaveAndEditNext_Click. Retry lets the caller tell
            // "save and edit next" apart from "save and close" (OK).
            if (sender == null)
            {
                this.DialogResult = DialogResult.Retry;
            }
            else
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void txtboxupbuildarea_KeyPress(object sender, KeyPressEventArgs e)
        {
            limitTextBoxDouble(sender, e);
        }

        #region 通用方法
        /// <summary>
        /// Accepts digits (codes 48–57), backspace (8) and '.' (46); every other key is swallowed.
        /// For a dot: it is refused in an empty box. It is also refused when the current text
        /// parses but text plus "." does not. For example, "1.5" parses but "1.5." fails, so a
        /// second dot is blocked. If the current text does not parse, the dot is let through.
        /// </summary>
        private void limitTextBoxDouble(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (((int)e.KeyChar) < 48 || ((int)e.KeyChar) > 57)
                {
                    if (((int)e.KeyChar) != 8 && ((int)e.KeyChar) != 46)
                    {
                        e.Handled = true;
                    }
                }
                if (
                    e.KeyChar == '.'
                    )
                {
                    if ((sender as TextBox).Text.Length <= 0)
                    {
                        e.Handled = true;
                        return;
                    }
                    float ftmp; float ftmp2;
                    bool b1 = false;    //是否能够获得原来的字符串
                    bool b2 = false;    //能够获得原来的字符串+点
                    b1 = float.TryParse((sender as TextBox).Text, out ftmp2);
                    b2 = float.TryParse((sender as TextBox).Text + e.KeyChar.ToString(), out ftmp);
                    if (!b2)
                    {
                        if (b1)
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
            catch (Exception ex)
            {
                MessageBox.Show("输入数值有误！请检查。 error message:" + ex.ToString());
            }
        }
        #endregion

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
        /// Only digits and backspace pass here; the 0–300 limit is enforced separately in the KeyUp
        /// handlers.
        /// </summary>
        private void limitTextBoxInt(object sender, KeyPressEventArgs e)
        {
            try
            {
                int intput = e.KeyChar;
                if (intput < 48 || intput > 57)
                {
                    if (intput != 8)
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
            // Reuses the OK path. The null sender is what makes btnok_Click set Retry instead of
            // OK.
            this.btnok_Click(null, null);
        }

        private void btncancel_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, so the required-field check runs here as well.
            this.Close();
        }

        private void txtboxupfloorsnum_KeyUp(object sender, KeyEventArgs e)
        {
            if (!this.tbFloorCount.Text.Equals(string.Empty))
            {
                int floorCount;
                // Runs after each key. Text that does not parse as an int, or a value above 300,
                // is replaced by "0"; for example, typing "301" turns the box into "0". An empty
                // box is left alone until SaveData fills it.
                if (!int.TryParse(this.tbFloorCount.Text, out floorCount) || floorCount > 300)
                    this.tbFloorCount.Text = "0";
            }
        }

        private void txtboxdownfloorsnum_KeyUp(object sender, KeyEventArgs e)
        {
            if (!this.tbBottomFloorCount.Text.Equals(string.Empty))
            {
                int floorCount;
                // Same rule as the above-ground count: an unparsable value or one over 300 becomes
                // "0".
                if (!int.TryParse(this.tbBottomFloorCount.Text, out floorCount) || floorCount > 300)
                    this.tbBottomFloorCount.Text = "0";
            }
        }

        private void label13_Click(object sender, EventArgs e)
        {

        }

        private void label23_Click(object sender, EventArgs e)
        {

        }
    }
}
