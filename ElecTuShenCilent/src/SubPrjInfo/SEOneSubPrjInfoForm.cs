/*
 * A dialog for entering or viewing one sub-project's basic data on top of SubPrjBasicInfoBase.
 * Building it loads two dictionary tables from the client service: one fills a three-level tree in
 * the base-type combo and the other fills the structure-type list. A DataRow may then fill the
 * controls and, except for a new record, supply SubPrjGuid. Saving zero-fills empty numeric boxes,
 * requires a name, and lets the base class build PrjUpdateColumnDic and submit it. The button
 * handlers close the dialog with OK or Retry, and key handlers filter what can be typed into the
 * numeric boxes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using UtilityLibrary;
using UploadOperationLogic;

namespace ElecTuShenCilent.SubPrjInfo
{
    public partial class SEOneSubPrjInfoForm : SubPrjBasicInfoBase
    {
        public SEOneSubPrjInfoForm()
        {
            // InitializeComponent must run first, because the next two calls fill and scan
            // controls that it creates.
            InitializeComponent();
            initBaseType();
            checkAllTBAndCMBAndCBCtrls(this);    

            // Clears the GUID that InitializeComponent assigned, so a form built without a row
            // starts with an empty SubPrjGuid.
            SubPrjGuid = string.Empty;
        }

        /// <summary>
        /// 初始化基础形式
        /// </summary>
        private void initBaseType()
        {
            string strErrInfo = string.Empty;
            // The two table names are passed in this order, and the code reads Tables[0] as base
            // types and Tables[1] as structure types to match.
            DataSet ds = baseForm.m_eiClientService.GetTableDics(UploadOperationLogic.TuShenClient.g_UserInfo.LockNum, new string[] { "tbprjbasetypedic", "tbprjstructuretypedic" }, ref strErrInfo);
            if (ds != null)
            {
                initBaseTypeTree(ds.Tables[0]);
                initStructureTypeName(ds.Tables[1]);
            }
            else
            {
                // A null DataSet with an empty strErrInfo fails silently, leaving both combos
                // empty with no message.
                if (!strErrInfo.Equals(string.Empty))
                {
                    MessageBox.Show("初始化“基础形式”失败！" + strErrInfo);
                }
            }
        }

        /// <summary>
        /// 进入子项信息打开方式：
        /// 1、项目建设       2、工程复制以后修改      3、查看
        /// </summary>
        /// <param name="drSource"></param>
        /// <param name="formOpenState"></param>
        public SEOneSubPrjInfoForm(DataRow drSource, baseForm.FormOpenState formOpenState)
            : this()
        {
            initializeData(drSource, formOpenState);
        }

        private void initializeData(DataRow drSource, baseForm.FormOpenState formOpenState)
        {
            // For NewEdit the row acts only as a template: SubPrjGuid stays empty from this(),
            // while every field value is still copied.
            if (formOpenState != baseForm.FormOpenState.NewEdit)
            {
                SubPrjGuid = drSource["wandaorowid"].ToString();
            }
            // The tree combo's text is set directly from BaseTypeName, so the name shows even if
            // it matches no node in the tree.
            cmbBaseTypeName.Text = drSource["BaseTypeName"].ToString();
            autoInitTBAndCMBAndCBs(drSource);

            if (formOpenState == baseForm.FormOpenState.ReadOnly)
            {
                foreach (Control ctrl in Controls)
                {
                    if (ctrl is TextBox)
                    {
                        ((TextBox)ctrl).ReadOnly = true;
                    }
                }
                // Hiding both save buttons in ReadOnly mode leaves Cancel as the only way to
                // close.
                btnok.Visible = false;
                btnSaveAndEditNext.Visible = false;
            }
        }



        private void OneSubPrjInfoForm_Load(object sender, EventArgs e)
        {

        }

        private void OneSubPrjInfoForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            string errMsg = "";
            // isAllRequiredFieldsFilled returns true, so closing is never cancelled here. Cancel
            // and both save paths all pass through this handler, so a check added there would
            // block every one of them.
            if (!isAllRequiredFieldsFilled(ref errMsg))
            {
                MessageBox.Show(errMsg);
                e.Cancel = true;
            }
        }
        /// <summary>
        /// 保存子项信息前，先将空项置为0；
        /// </summary>
        private void setTextBoxEmptyToZero()

        {
            // Only text that is exactly empty is replaced. Whitespace stays as it is, and
            // tbOuterWallHeight and tbPreventIntensity are not touched.
            if (tbFloorCount.Text.Equals(string.Empty))
            {
                tbFloorCount.Text = "0";
            }
            if (tbBuildHeight.Text.Equals(string.Empty))
            {
                tbBuildHeight.Text = "0";
            }
            if (tbArea.Text.Equals(string.Empty))
            {
                tbArea.Text = "0";
            }
        }

        private void initBaseTypeTree(DataTable dtBaseTypeTree)
        {
            cmbBaseTypeName.TreeDropDown.Nodes.Clear();
            if (dtBaseTypeTree == null)
            {
                return;
            }
            TreeNode node1 = null;
            TreeNode node2 = null;
            DataRow[] drChildren1st = null;
            DataRow[] drChildren2nd = null;
            // Rows with no parentcode become the roots. Each level below is found with an unquoted
            // "parentcode=" filter, so with code 5 the filter reads "parentcode=5".
            DataRow[] drs = dtBaseTypeTree.Select("parentcode is null");
            if (drs == null)
            {
                return;
            }

            foreach (DataRow drCur in drs)
            {
                //绘制第一层节点
                node1 = new TreeNode();
                node1.Tag = drCur["basetypenum"].ToString();
                node1.Text = drCur["basetypename"].ToString().Trim();
                cmbBaseTypeName.TreeDropDown.Nodes.Add(node1);

                drChildren1st = dtBaseTypeTree.Select("parentcode=" + drCur["basetypenum"].ToString());
                foreach (DataRow dr1stCur in drChildren1st)
                {
                    //绘制第二层节点
                    node2 = new TreeNode();
                    node2.Tag = dr1stCur["basetypenum"].ToString();
                    node2.Text = dr1stCur["basetypename"].ToString().Trim();
                    node1.Nodes.Add(node2);

                    drChildren2nd = dtBaseTypeTree.Select("parentcode=" + dr1stCur["basetypenum"].ToString());
                    foreach (DataRow dr2ndCur in drChildren2nd)
                    {
                        // Third-level nodes are added with Nodes.Add(key, text), so their code
                        // goes into the node's Name, not its Tag as on the upper two levels. Rows
                        // deeper than three levels are never shown.
                        node2.Nodes.Add(dr2ndCur["basetypenum"].ToString(), dr2ndCur["basetypename"].ToString().Trim());
                    }
                }
            }
        }

        private void initStructureTypeName(DataTable dtStructureTypeName)
        {
            cmbStructureTypeName.Items.Clear();
            foreach (DataRow drCur in dtStructureTypeName.Rows)
            {
                // Only the name text is kept; the list holds no code for each structure type.
                cmbStructureTypeName.Items.Add(drCur["StructureTypeName"].ToString());
            }
        }

        private bool isAllRequiredFieldsFilled(ref string errMsg)
        {
            return true;
        }

        /// <summary>
        /// 从界面上获取信息、赋给子项实体、对数据进行修改。
        /// </summary>
        /// <param name="strMsg"></param>
        /// <returns></returns>
        public override bool SaveData(ref string strMsg)
        {
            // Zero-filling happens before the name check, so even a save rejected for a blank name
            // leaves "0" in the empty numeric boxes.
            setTextBoxEmptyToZero();
            if (!UpdateProm())
            {
                return false;
            }
            setValueToUpdateDic();
            // These two keys are written after setValueToUpdateDic, so the tree combo text and the
            // form's GUID override anything the base class put under the same keys.
            PrjUpdateColumnDic["BaseTypeName"] = cmbBaseTypeName.Text;
            PrjUpdateColumnDic["SubPrjGuid"] = SubPrjGuid;
                 
            return IsAmendSubPrjBasicInfoSucceed(ref strMsg);
        }
        private bool UpdateProm()
        {
            // A name made only of spaces counts as empty because of Trim. Focus then moves back to
            // the name box.
            if (tbSubPrjName.Text.Trim() == "")
            {
                MessageBox.Show(this, "单体建（构）筑物名称不能为空！",
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                tbSubPrjName.Select();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 1、获取表单数据，更新子项，更新数据库
        /// 2、关闭窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnok_Click(object sender, EventArgs e)
        {
            string msg = string.Empty;
            if (false == this.SaveData(ref msg))
            {
                if (!string.Empty.Equals(msg))
                {
                    MessageBox.Show(msg);
                }

                // WinForms sets the form's DialogResult from the clicked button before Click runs.
                // Resetting it to None undoes the Retry that btnSaveAndEditNext carries, so a
                // failed save keeps the dialog open.
                this.DialogResult = DialogResult.None;
                return;
            }
            // A null sender marks the call from btnSaveAndEditNext. The caller then gets Retry
            // instead of OK, and setting either value closes the modal dialog.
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

        

        private void limitTextBoxDouble(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only digits, Backspace and '.' may be typed. Any other key is swallowed by
                // setting Handled.
                if (e.KeyChar < '0' || e.KeyChar > '9')
                {
                    if (e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                }
                if (e.KeyChar == '.')
                {
                    // A '.' typed into an empty box is rejected, so the text can never start with
                    // a decimal point.
                    if (((TextBox)sender).Text.Length <= 0)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        float f;
                        bool isFloat = false;
                        bool err = false;
                        // The text is parsed both as it is and with the dot appended. For "1.5",
                        // "1.5" parses but "1.5." does not, so the second dot is swallowed. For
                        // "12", "12." still parses under a '.'-decimal culture, so the dot is
                        // accepted.
                        isFloat = Single.TryParse(((TextBox)sender).Text, out f);
                        err = Single.TryParse(((TextBox)sender).Text + e.KeyChar.ToString(), out f);
                        if (!err)
                        {
                            // When the current text itself does not parse, the dot is let through
                            // instead of blocked.
                            if (isFloat)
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
                System.Windows.Forms.MessageBox.Show("输入数值有误！请检查。 error message:" + ex.ToString());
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

        private void limitTextBoxInt(object sender, KeyPressEventArgs e)
        {
            try
            {
                int keyInt = (int)e.KeyChar;
                // 48 to 57 are the character codes of '0' to '9'. Apart from these only Backspace
                // passes, so no sign or separator can be typed.
                if (keyInt < 48 || keyInt > 57)
                {
                    if (keyInt != (int)Keys.Back)
                    {
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("输入数值有误！请检查。 error message:" + ex.ToString());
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
            // Passing null for the sender is what makes btnok_Click report Retry.
            btnok_Click(null, null);
        }

        private void btncancel_Click(object sender, EventArgs e)
        {
            // Because btncancel is also the form's CancelButton, Esc reaches this handler too.
            // Close still runs FormClosing.
            this.Close();
        }

        private void txtboxupfloorsnum_KeyUp(object sender, KeyEventArgs e)
        {
            if (!tbFloorCount.Text.Equals(string.Empty))
            {
                int iUp;
                // Resets the floor count to "0" when the text is not an int or exceeds 300. For
                // example "301" becomes "0", and so does a digit string too long for int.
                if (!int.TryParse(tbFloorCount.Text, out iUp) || iUp > 300)
                {
                    tbFloorCount.Text = "0";
                    return;
                }
            }
        }

        private void txtboxdownfloorsnum_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void label13_Click(object sender, EventArgs e)
        {

        }

        private void label23_Click(object sender, EventArgs e)
        {

        }
    }
}
