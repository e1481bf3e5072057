/*
 * A dialog for entering or viewing one sub-item's basic information: name, safety level, heights,
 * length, support form and expanded area. It is built from a source DataRow and an open state,
 * then saves through the base class's update dictionary. A save runs in a fixed order: an empty
 * maximum height is defaulted to zero, the name is checked, the fields are collected, the GUID is
 * added, and the amend call is made. Key filters limit numeric boxes to digits, backspace and one
 * decimal point. The result is reported through DialogResult: OK for save-and-close, Retry for
 * save-and-next.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using UploadOperationLogic;
using System.Data;

namespace ElecTuShenCilent.SubPrjInfo
{
    /// <summary>
    /// 子项信息窗体.
    /// </summary>
    public class GEOneSubPrjInfoForm : SubPrjBasicInfoBase
    {
        public GEOneSubPrjInfoForm()
        {
            InitializeComponent();

            // Runs after InitializeComponent so the designer-created controls exist when the base
            // helper walks this form's controls.
            checkAllTBAndCMBAndCBCtrls(this);

            // InitializeComponent assigns SubPrjGuid a fixed value; this resets it to empty, and
            // it stays empty for a new entry because initializeData only fills it in other open
            // states.
            this.SubPrjGuid = string.Empty;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so controls are built and SubPrjGuid is
        /// cleared before the row is applied.
        /// </summary>
        public GEOneSubPrjInfoForm(DataRow drSource, UploadOperationLogic.baseForm.FormOpenState formOpenState)
            : this()
        {
            initializeData(drSource, formOpenState);
        }

        private void initializeData(DataRow drSource, UploadOperationLogic.baseForm.FormOpenState formOpenState)
        {
            if (formOpenState != UploadOperationLogic.baseForm.FormOpenState.AddNewOne)
            {
                // Only existing rows carry an identity; for AddNewOne the row's "wandaorowid"
                // column is never read.
                this.SubPrjGuid = drSource["wandaorowid"].ToString();
            }


            autoInitTBAndCMBAndCBs(drSource);

            if (formOpenState == UploadOperationLogic.baseForm.FormOpenState.Readonly)
            {
                foreach (Control ctrl in this.Controls)
                {
                    if (ctrl is TextBox)
                    {
                        ((TextBox)ctrl).ReadOnly = true;
                    }
                }

                // Hiding both save buttons in read-only mode leaves cancel as the only way out,
                // since ControlBox is off.
                this.btnok.Visible = false;
                this.btnSaveAndEditNext.Visible = false;
            }
        }

        private void OneSubPrjInfoForm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 窗体关闭事件.
        /// </summary>
        private void OneSubPrjInfoForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            string s="";
            //如果所有必填项都填写则允许关闭.
            if (!isAllRequiredFieldsFilled(ref s))
            {
                // Setting e.Cancel keeps the dialog open and shows the message built by the check.
                System.Windows.Forms.MessageBox.Show(s);
                //报错不允许关闭
                e.Cancel = true;
            }
        }

        private void setTextBoxEmptyToZero()
        {
            // An empty maximum height is stored as "0"; the other numeric boxes are left
            // unchanged.
            if (this.tbMaxHeight.Text.Equals(string.Empty))
            {
                this.tbMaxHeight.Text = "0";
            }
        }

        //判断不为空的字段是否都有填写.
        private bool isAllRequiredFieldsFilled(ref string errMsg)
        {
            return true;
        }

        /// <summary>
        /// 保存数据.
        /// </summary>
        /// <param name="strMsg">提示信息</param>
        public override bool SaveData(ref string strMsg)
        {
            // Runs before validation, so even a save rejected for a missing name has already put
            // "0" into an empty maximum height box.
            setTextBoxEmptyToZero();
            if (!UpdateProm())
            {
                return false;
            }
            else
            {
                setValueToUpdateDic();
                
                // Assigned after setValueToUpdateDic, so any value that call left under
                // "SubPrjGuid" is replaced by this form's GUID.
                PrjUpdateColumnDic["SubPrjGuid"] = this.SubPrjGuid;
                return IsAmendSubPrjBasicInfoSucceed(ref strMsg);
            }
        }

        private bool UpdateProm() 
        {
            // Whitespace-only names count as empty, for example "   " trims to "" and is rejected.
            if (tbSubPrjName.Text.Trim() == "")
            {
                MessageBox.Show(this,"单体建（构）筑物名称不能为空！","" + this.Text,MessageBoxButtons.OK,MessageBoxIcon.Information);
                // Puts the cursor back in the name box so the user can correct it at once.
                tbSubPrjName.Select();
                return false;
            }
            return true;
        }

        private void btnok_Click(object sender, EventArgs e)
        {
            string strMsg = string.Empty;
            if (!SaveData(ref strMsg))
            {
                if (!string.Empty.Equals(strMsg))
                {
                    MessageBox.Show(strMsg);
                }

                // Button.OnClick assigns the button's own DialogResult before raising Click, so
                // resetting to None here is what keeps a modal dialog open after a failed save.
                this.DialogResult = DialogResult.None;
            }
            else
            {
                //若sender不为空，则由用户触发.
                if (sender != null)
                {
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    this.DialogResult = DialogResult.Retry;                        
                }
            }
        }

        #region 文本框输入.
        private void txtboxupbuildarea_KeyPress(object sender, KeyPressEventArgs e)
        {
            limitTextBoxDouble(sender,e);
        }

        private void limitTextBoxDouble(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Lets through only digits, backspace (8) and '.', and every other key is
                // swallowed.
                if (e.KeyChar < '0' || e.KeyChar > '9')
                {
                    if (e.KeyChar != 8 && e.KeyChar != '.')
                    {
                        //不允许输入其他字符
                        e.Handled = true;
                    }
                }

                // Decides whether a '.' may be added by parsing the box's whole Text with the
                // current culture, ignoring caret position and selection.
                if (e.KeyChar == '.')
                {
                    //如果第一个字符为小数点，表示输入无效
                    if (((TextBox)sender).Text.Length <= 0)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        //判断本次输入以后是否有效
                        float tempa, tempb;
                        bool tempresult = false;
                        bool tempResultA = false;
                        tempresult = float.TryParse(((TextBox)sender).Text, out tempb);
                        tempResultA = float.TryParse(((TextBox)sender).Text + e.KeyChar.ToString(), out tempa);
                        // Example: "12" + "." gives "12.", which parses, so it is accepted; "1.5"
                        // + "." gives "1.5.", which fails while "1.5" parses, so the second point
                        // is blocked.
                        if (!tempResultA)
                        {
                            if (tempresult)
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
            catch (System.Exception ex)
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

                int intkey = (int)e.KeyChar;
                // 48 to 57 are the codes of '0' to '9', so only digits and backspace get through.
                if (intkey < 48 || intkey > 57)
                {
                    if (intkey != 8)//8为退格.
                    {
                        //不允许输入其他字符
                        e.Handled = true;
                    }
                }

            }
            catch (System.Exception ex)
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

        /// <summary>
        /// Wired to tbMaxHeight's KeyPress in InitializeComponent, so maximum height accepts
        /// decimal input.
        /// </summary>
        private void txtboxbuildheight_KeyPress(object sender, KeyPressEventArgs e)
        {
            limitTextBoxDouble(sender, e);
        }

        private void txtboxbuildtotalarea_KeyPress(object sender, KeyPressEventArgs e)
        {
            limitTextBoxDouble(sender, e);
        }
        #endregion 文本框输入.

        private void btnSaveAndEditNext_Click(object sender, EventArgs e)
        {
            // Passing null marks the call as coming from this button, which makes btnok_Click
            // return Retry on success.
            this.btnok_Click(null, null);
        }

        private void btncancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void txtboxupfloorsnum_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void txtboxdownfloorsnum_KeyUp(object sender, KeyEventArgs e)
        {
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// 必需的设计器变量.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源.
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: CancelButton maps Esc to btncancel, and the dialog has no title-bar
        /// close box. SafeLevel is a drop-down list whose first item is blank. The project type box
        /// is read-only and preset. The save-and-next button carries DialogResult Retry.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbSubPrjBasicInfo = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.tbAreaExpand = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tbSupProtectForm = new System.Windows.Forms.TextBox();
            this.cmbSafeLevelName = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.tbPrjTypeName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbMinHeight = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tbLengh = new System.Windows.Forms.TextBox();
            this.tbMaxHeight = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbSubPrjName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnok = new System.Windows.Forms.Button();
            this.btncancel = new System.Windows.Forms.Button();
            this.btnSaveAndEditNext = new System.Windows.Forms.Button();
            this.gbSubPrjBasicInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbSubPrjBasicInfo
            // 
            this.gbSubPrjBasicInfo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.gbSubPrjBasicInfo.Controls.Add(this.label11);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbAreaExpand);
            this.gbSubPrjBasicInfo.Controls.Add(this.label10);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbSupProtectForm);
            this.gbSubPrjBasicInfo.Controls.Add(this.cmbSafeLevelName);
            this.gbSubPrjBasicInfo.Controls.Add(this.label2);
            this.gbSubPrjBasicInfo.Controls.Add(this.label13);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbPrjTypeName);
            this.gbSubPrjBasicInfo.Controls.Add(this.label3);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbMinHeight);
            this.gbSubPrjBasicInfo.Controls.Add(this.label9);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbLengh);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbMaxHeight);
            this.gbSubPrjBasicInfo.Controls.Add(this.label4);
            this.gbSubPrjBasicInfo.Controls.Add(this.tbSubPrjName);
            this.gbSubPrjBasicInfo.Controls.Add(this.label1);
            this.gbSubPrjBasicInfo.Location = new System.Drawing.Point(71, 12);
            this.gbSubPrjBasicInfo.Name = "gbSubPrjBasicInfo";
            this.gbSubPrjBasicInfo.Size = new System.Drawing.Size(894, 211);
            this.gbSubPrjBasicInfo.TabIndex = 0;
            this.gbSubPrjBasicInfo.TabStop = false;
            this.gbSubPrjBasicInfo.Text = "子项基本信息";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(19, 164);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(89, 12);
            this.label11.TabIndex = 77;
            this.label11.Text = "展开面积(㎡)：";
            // 
            // tbAreaExpand
            // 
            this.tbAreaExpand.Location = new System.Drawing.Point(136, 160);
            this.tbAreaExpand.Name = "tbAreaExpand";
            this.tbAreaExpand.Size = new System.Drawing.Size(98, 21);
            this.tbAreaExpand.TabIndex = 76;
            this.tbAreaExpand.Tag = "1";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(345, 69);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 75;
            this.label10.Text = "支护形式：";
            // 
            // tbSupProtectForm
            // 
            this.tbSupProtectForm.Location = new System.Drawing.Point(438, 66);
            this.tbSupProtectForm.Name = "tbSupProtectForm";
            this.tbSupProtectForm.Size = new System.Drawing.Size(98, 21);
            this.tbSupProtectForm.TabIndex = 74;
            this.tbSupProtectForm.Tag = "1";
            // 
            // cmbSafeLevelName
            // 
            this.cmbSafeLevelName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSafeLevelName.FormattingEnabled = true;
            this.cmbSafeLevelName.Items.AddRange(new object[] {
            "",
            "一级",
            "二级",
            "三级"});
            this.cmbSafeLevelName.Location = new System.Drawing.Point(136, 66);
            this.cmbSafeLevelName.Name = "cmbSafeLevelName";
            this.cmbSafeLevelName.Size = new System.Drawing.Size(97, 20);
            this.cmbSafeLevelName.TabIndex = 69;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 68;
            this.label2.Text = "安全等级:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(659, 70);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(65, 12);
            this.label13.TabIndex = 67;
            this.label13.Text = "工程类别：";
            // 
            // tbPrjTypeName
            // 
            this.tbPrjTypeName.Location = new System.Drawing.Point(730, 66);
            this.tbPrjTypeName.Name = "tbPrjTypeName";
            this.tbPrjTypeName.ReadOnly = true;
            this.tbPrjTypeName.Size = new System.Drawing.Size(98, 21);
            this.tbPrjTypeName.TabIndex = 66;
            this.tbPrjTypeName.Tag = "1";
            this.tbPrjTypeName.Text = "岩土工程";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(345, 116);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 63;
            this.label3.Text = "最低高度(m):";
            // 
            // tbMinHeight
            // 
            this.tbMinHeight.Location = new System.Drawing.Point(439, 113);
            this.tbMinHeight.Name = "tbMinHeight";
            this.tbMinHeight.Size = new System.Drawing.Size(98, 21);
            this.tbMinHeight.TabIndex = 62;
            this.tbMinHeight.Tag = "1";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(658, 117);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(59, 12);
            this.label9.TabIndex = 61;
            this.label9.Text = "长度(m)：";
            // 
            // tbLengh
            // 
            this.tbLengh.Location = new System.Drawing.Point(730, 113);
            this.tbLengh.Name = "tbLengh";
            this.tbLengh.Size = new System.Drawing.Size(98, 21);
            this.tbLengh.TabIndex = 60;
            this.tbLengh.Tag = "1";
            // 
            // tbMaxHeight
            // 
            this.tbMaxHeight.Location = new System.Drawing.Point(136, 113);
            this.tbMaxHeight.Name = "tbMaxHeight";
            this.tbMaxHeight.Size = new System.Drawing.Size(98, 21);
            this.tbMaxHeight.TabIndex = 7;
            this.tbMaxHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtboxbuildheight_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(19, 117);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "最高高度(m):";
            // 
            // tbSubPrjName
            // 
            this.tbSubPrjName.Location = new System.Drawing.Point(136, 19);
            this.tbSubPrjName.Name = "tbSubPrjName";
            this.tbSubPrjName.Size = new System.Drawing.Size(692, 21);
            this.tbSubPrjName.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "子项名称:";
            // 
            // btnok
            // 
            this.btnok.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnok.Location = new System.Drawing.Point(71, 228);
            this.btnok.Name = "btnok";
            this.btnok.Size = new System.Drawing.Size(89, 38);
            this.btnok.TabIndex = 4;
            this.btnok.Text = "保存并关闭";
            this.btnok.UseVisualStyleBackColor = true;
            this.btnok.Click += new System.EventHandler(this.btnok_Click);
            // 
            // btncancel
            // 
            this.btncancel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btncancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btncancel.Location = new System.Drawing.Point(876, 229);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(89, 38);
            this.btncancel.TabIndex = 5;
            this.btncancel.Text = "取消";
            this.btncancel.UseVisualStyleBackColor = true;
            this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
            // 
            // btnSaveAndEditNext
            // 
            this.btnSaveAndEditNext.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnSaveAndEditNext.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.btnSaveAndEditNext.Location = new System.Drawing.Point(449, 229);
            this.btnSaveAndEditNext.Name = "btnSaveAndEditNext";
            this.btnSaveAndEditNext.Size = new System.Drawing.Size(117, 38);
            this.btnSaveAndEditNext.TabIndex = 28;
            this.btnSaveAndEditNext.Text = "保存并填写下一项";
            this.btnSaveAndEditNext.UseVisualStyleBackColor = true;
            this.btnSaveAndEditNext.Click += new System.EventHandler(this.btnSaveAndEditNext_Click);
            // 
            // GEOneSubPrjInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.CancelButton = this.btncancel;
            this.ClientSize = new System.Drawing.Size(1010, 281);
            this.ControlBox = false;
            this.Controls.Add(this.btncancel);
            this.Controls.Add(this.btnok);
            this.Controls.Add(this.btnSaveAndEditNext);
            this.Controls.Add(this.gbSubPrjBasicInfo);
            this.Name = "GEOneSubPrjInfoForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.SubPrjGuid = "162dc5d7-1ac5-45ed-a026-ce0731cda1d4";
            this.Text = "子项信息";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OneSubPrjInfoForm_FormClosing);
            this.Load += new System.EventHandler(this.OneSubPrjInfoForm_Load);
            this.gbSubPrjBasicInfo.ResumeLayout(false);
            this.gbSubPrjBasicInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbSubPrjBasicInfo;
        private System.Windows.Forms.TextBox tbSubPrjName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbMaxHeight;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnok;
        private System.Windows.Forms.Button btncancel;
        private System.Windows.Forms.Button btnSaveAndEditNext;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbMinHeight;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox tbLengh;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox tbPrjTypeName;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox tbAreaExpand;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox tbSupProtectForm;
        private System.Windows.Forms.ComboBox cmbSafeLevelName;
        private System.Windows.Forms.Label label2;
    }
}
