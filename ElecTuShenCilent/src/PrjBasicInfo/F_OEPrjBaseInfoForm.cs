/*
 * Loads one project's basic information from a client service into a form, lets the user pick a
 * project lead and type a contract number and building figures, and saves the edits through its
 * base class. Construction creates the controls and passes the form to checkAllTBAndCMBCtrls. The
 * Load event queries GetCensorPrjBaseInfo with the user's lock number, corp code and the current
 * project guid, then initializePage fills the controls from the first row and locks some of them.
 * JudgeDataIsRight checks three required boxes; SaveData zero-fills blank figures, gathers values
 * with setValueToUpdateDic and submits them as a design-type amendment. Shared settings are read
 * from the static baseForm.m_CurrentForAttributes and TuShenClient.g_UserInfo.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using UploadOperationLogic;

/*
 * 说明：编辑项目基本信息窗体（查询项目）
 */

namespace ElecTuShenCilent.PrjBasicInfo
{
    /// <summary>
    /// checkAllTBAndCMBCtrls, autoInitTxtBoxesAndComboBoxs, setValueToUpdateDic and
    /// IsAmendPrjBasicInfoSucceed are not defined in this class, so they come from PrjBasicInfoBase
    /// or its ancestors.
    /// </summary>
    public class F_OEPrjBaseInfoForm : PrjBasicInfoBase
    {

        public F_OEPrjBaseInfoForm()
        {
            InitializeComponent();

            // Runs after InitializeComponent because the controls it walks exist only once that
            // call has created them.
            checkAllTBAndCMBCtrls(this);
        }

        private void PrjBaseInfoForm_Load(object sender, System.EventArgs e)
        {
            try
            {
                // strErr is passed by ref so the service can report why nothing came back; it is
                // shown only when it holds text, so an empty result with no error text leaves the
                // form quietly.
                string strErr = string.Empty;
                //读取数据库中当前工程信息，显示于控件中
                DataTable dtBaseInfo = UploadOperationLogic.baseForm.m_eiClientService.GetCensorPrjBaseInfo(UploadOperationLogic.TuShenClient.g_UserInfo.LockNum, UploadOperationLogic.baseForm.m_CurrentForAttributes.PrjGuid,
                                                                                    TuShenClient.g_UserInfo.FullCorpCode, ref strErr);

                // With no matching row the controls keep their designer values and nothing is
                // locked.
                if (dtBaseInfo == null || dtBaseInfo.Rows.Count == 0)
                {
                    if (!string.IsNullOrEmpty(strErr))
                    {
                        MessageBox.Show(strErr);
                    }
                    return;
                }
                bool isIdea = baseForm.m_CurrentForAttributes.UserType.Equals(UploadOperationLogic.baseForm.UserTypeStatus.FirstCensor);
                // This call is reached only when at least one row exists, which is what lets
                // initializePage index Rows[0] without a check.
                initializePage(dtBaseInfo);
            }
            catch (Exception ex)
            {
                // Any failure while loading is logged and shown by message, and the form still
                // opens.
                belralinLog.WriteLog(ex.Message);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 窗口间控件移动方法
        /// </summary>
        /// <param name="c">需要移动的控件</param>
        /// <param name="distant">移动距离</param>
        /// <param name="isX">true横向移动，false纵向移动</param>
        private void moveControls(Control c, int distant, bool isX)
        {
            // A positive distance moves right or down, a negative one left or up.
            if (isX)
            {
                // Location returns a copy of a Point value, so a new Point is built and assigned;
                // for example, (100, 50) with distant -10 and isX true becomes (90, 50).
                c.Location = new Point(c.Location.X + distant, c.Location.Y);
            }
            else
            {
                c.Location = new Point(c.Location.X, c.Location.Y + distant);
            }
        }

        /// <summary>
        /// 依据数据库中当前工程的信息初始化控件内容
        /// </summary>
        /// <param name="dtBaseInfo"></param>
        private void initializePage(DataTable dtBaseInfo)
        {//①自动初始化组内全部textBox与ComboBox控件
            // Only the first row of the result is used to fill the controls.
            autoInitTxtBoxesAndComboBoxs(dtBaseInfo.Rows[0]);


            //③当页面处于只读或者是用户为专家的时候修改为只读属性,
            if (baseForm.m_CurrentForAttributes.IsReadOnly ||
                TuShenClient.g_UserInfo.PrivilegeType.Equals(UserInfo.UserPrivilegeType.PERSONTYPE))
            {
                // tbDesignCorpLinkMan and tbDesignCorpLinkPhone are already ReadOnly from the
                // designer, so for them the lock that counts is disabling btnselectprjmanager, the
                // only handler here that rewrites them after loading.
                this.tbDesignCorpLinkMan.ReadOnly = true;
                this.btnselectprjmanager.Enabled = false;
                this.tbDesignCorpLinkPhone.ReadOnly = true;
                // Disabling the group box disables every figure box inside it in one step.
                this.gbCorrelationEconomicNorm.Enabled = false;
                this.tbBargainNum.ReadOnly = true;
            }
        }

        /// <summary>
        /// 选择项目负责人
        /// </summary>
        private void btnSelectPrjManager_Click(object sender, EventArgs e)
        {
            SelectUserForm selectUserForm = new SelectUserForm();
            // A cancelled or closed picker leaves the lead name, Tag and phone unchanged.
            if (DialogResult.OK != selectUserForm.ShowDialog())
            {
                return;
            }
            // Name, ID card and phone are taken from the same dialog result, so the three values
            // always belong to one picked user.
            tbDesignCorpLinkMan.Text = selectUserForm.UserName;
            // Tag keeps the chosen user's ID card value next to the displayed name.
            tbDesignCorpLinkMan.Tag = selectUserForm.UserIDCard;
            tbDesignCorpLinkPhone.Text = selectUserForm.PhoneNum;
        }

        /// <summary>
        /// Returns true only when the contract number, lead name and lead phone all hold text; the
        /// contract box is the only one of the three the user can type into.
        /// </summary>
        public override bool JudgeDataIsRight()
        {
            // Checks run in this order and stop at the first failure, so the user sees one message
            // per save attempt. Text of spaces alone passes these checks.
            if (string.IsNullOrEmpty(this.tbBargainNum.Text))
            {//不能为空
                MessageBox.Show("合同编号不能为空！");

                return false;
            }
            // The lead name and phone boxes are ReadOnly, so an empty one can only be filled by
            // the loaded row or by the picker button.
            if (string.IsNullOrEmpty(this.tbDesignCorpLinkMan.Text))
            {
                MessageBox.Show("项目负责人不能为空！");
                return false;
            }
            if (string.IsNullOrEmpty(this.tbDesignCorpLinkPhone.Text))
            {
                MessageBox.Show("项目负责人电话不能为空！");
                // Only the phone box receives focus on failure.
                this.tbDesignCorpLinkPhone.Select();
                return false;
            }
            return true;
        }

        /// <summary>
        /// textbox为空时设置为0
        /// </summary>
        private void setTextBoxEmptyToZero()
        {
            // Only TextBoxes placed directly in gbCorrelationEconomicNorm are touched; a box
            // holding only spaces is not empty and keeps its text.
            foreach (Control item in gbCorrelationEconomicNorm.Controls)
            {
                // Labels in the group give null from the as-cast and are skipped; tbAllInvest is
                // ReadOnly but still gets "0", because ReadOnly blocks typing, not setting Text
                // from code.
                TextBox tb = item as TextBox;
                if (tb != null && tb.Text.Equals(string.Empty))
                {
                    tb.Text = "0";
                }
            }
        }

        /// <summary>
        /// 保存并审核项目信息
        /// </summary>
        public override bool SaveData(ref string strMsg)
        {//保存时置空textbox 以便于数据提交  新增时可处理输入数据为空抛出异常的问题
            // Order matters: blank figures are turned into "0" before setValueToUpdateDic runs, so
            // the update carries zeros rather than empty text.
            setTextBoxEmptyToZero();

            setValueToUpdateDic();

            string strErr = string.Empty;
            // DESIGN is passed as the engineering type; the base helper writes its message into
            // strMsg and its bool is handed back to the caller unchanged.
            return this.IsAmendPrjBasicInfoSucceed(baseForm.EngineeringType.DESIGN, ref strMsg);
        }

        /// <summary>
        /// 限制输入的textbox只为整数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void limitTextBoxInt(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // KeyChar converts implicitly to its character code, so the range test below
                // compares plain integers.
                int number = e.KeyChar;
                // 48 to 57 are the character codes of '0' to '9' and 8 is backspace; every other
                // key is discarded, so only whole numbers can be typed.
                if (number >= 48 && number <= 57)
                {
                }
                else
                {
                    if (number == 8)
                    {

                    }
                    else
                    {
                        // For example, '.' has code 46 and '-' code 45, so both are swallowed here
                        // and a negative or decimal value cannot be typed.
                        e.Handled = true;
                    }
                }
            }
            catch (Exception eee)
            {
                MessageBox.Show("输入数值有误！请检查。 error message:" + eee.ToString());
            }
        }

        private void limitTextBoxDouble(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // Digits fall through with Handled left false, so the key reaches the box.
                if (e.KeyChar >= '0' && e.KeyChar <= '9')
                {
                }
                else
                {
                    // Digits, backspace (8) and '.' get through this first filter; any other key
                    // is swallowed by setting Handled.
                    if (e.KeyChar != 8 && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                }
                // A dot is refused in an empty box. Otherwise it is refused only when the current
                // text parses as a number but the text with the dot appended does not. For
                // example, "12" becomes "12.", which parses, so the dot is kept; "12.5" would
                // become "12.5.", which fails, so the dot is dropped.
                if (e.KeyChar == '.')
                {
                    //小数点前为空禁止输入小数点
                    if (((TextBox)sender).Text.Length <= 0)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        //如果输入有一个小数点，再输入就无效
                        float f;
                        float x;
                        bool isNumber = false;

                        bool goodDoub = false;
                        isNumber = float.TryParse(((TextBox)sender).Text, out f);
                        goodDoub = float.TryParse((((TextBox)sender).Text + e.KeyChar.ToString()), out x);

                        // When the appended text still parses, Handled keeps the value set by the
                        // first filter, which is false for a dot. Typing a second dot into "12."
                        // gives "12..", which fails while "12." parses, so that dot is dropped.
                        if (!goodDoub)
                        {
                            if (isNumber)
                            {
                                e.Handled = true;
                            }
                            else
                            {
                                // If the current text already fails to parse, the dot is let
                                // through; text that fails can only come from outside this filter,
                                // since the filter lets no letters in.
                                e.Handled = false;
                            }
                        }
                    }
                }
            }
            catch (Exception eee)
            {
                MessageBox.Show("输入数值有误！请检查。 error message:" + eee.ToString());
            }
        }

        /// <summary>
        /// Each of these handlers only forwards to one filter; which box uses which filter is
        /// decided by the KeyPress wiring in InitializeComponent.
        /// </summary>
        private void txtboxthistotalarea_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            limitTextBoxDouble(sender, e);
        }

        /// <summary>
        /// Wired to tbTopSumArea.
        /// </summary>
        private void txtboxupfloortotalarea_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            limitTextBoxDouble(sender, e);
        }

        /// <summary>
        /// Wired to tbButtomArea.
        /// </summary>
        private void txtboxdownfloortotalarea_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            limitTextBoxDouble(sender, e);
        }

        /// <summary>
        /// Wired to tbAllInvest, which is designer ReadOnly, so keys filtered here change nothing
        /// while that flag is set.
        /// </summary>
        private void txtboxthisgaiyusuan_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            limitTextBoxDouble(sender, e);
        }

        private void txtboxtotalcarparkers_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            limitTextBoxInt(sender, e);
        }

        private void tbLongitude_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            limitTextBoxDouble(sender, e);
        }

        private void tbLatitude_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            limitTextBoxDouble(sender, e);
        }


        private void label19_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null here and the child
            // controls are released through base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.gbCorrelationEconomicNorm = new System.Windows.Forms.GroupBox();
            this.label22 = new System.Windows.Forms.Label();
            this.tbAreaMetal = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.tbAreaOthers = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.tbAreaIndoorDecorat = new System.Windows.Forms.TextBox();
            this.tbAreaGlassWall = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbButtomArea = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.tbTopSumArea = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.tbAllInvest = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.gbPrjBasicInfo = new System.Windows.Forms.GroupBox();
            this.tbPrjName = new System.Windows.Forms.TextBox();
            this.lbPrjName = new System.Windows.Forms.Label();
            this.tbDesignCorpLinkPhone = new System.Windows.Forms.TextBox();
            this.lbprjlinkerphone = new System.Windows.Forms.Label();
            this.btnselectprjmanager = new System.Windows.Forms.Button();
            this.tbDesignCorpLinkMan = new System.Windows.Forms.TextBox();
            this.lbprjmanager = new System.Windows.Forms.Label();
            this.tbOfficePhone = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbCoprCMan = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbreviewNum = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbcensortype = new System.Windows.Forms.TextBox();
            this.lbPrjType = new System.Windows.Forms.Label();
            this.tbBCXMMC = new System.Windows.Forms.TextBox();
            this.lbPrjNameOfThisTime = new System.Windows.Forms.Label();
            this.tbAddress = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbBuildCorpName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbBargainNum = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.gbBargain = new System.Windows.Forms.GroupBox();
            this.gbCorrelationEconomicNorm.SuspendLayout();
            this.gbPrjBasicInfo.SuspendLayout();
            this.gbBargain.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbCorrelationEconomicNorm
            // 
            this.gbCorrelationEconomicNorm.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.gbCorrelationEconomicNorm.Controls.Add(this.label22);
            this.gbCorrelationEconomicNorm.Controls.Add(this.tbAreaMetal);
            this.gbCorrelationEconomicNorm.Controls.Add(this.label21);
            this.gbCorrelationEconomicNorm.Controls.Add(this.tbAreaOthers);
            this.gbCorrelationEconomicNorm.Controls.Add(this.label20);
            this.gbCorrelationEconomicNorm.Controls.Add(this.tbAreaIndoorDecorat);
            this.gbCorrelationEconomicNorm.Controls.Add(this.tbAreaGlassWall);
            this.gbCorrelationEconomicNorm.Controls.Add(this.label4);
            this.gbCorrelationEconomicNorm.Controls.Add(this.tbButtomArea);
            this.gbCorrelationEconomicNorm.Controls.Add(this.label12);
            this.gbCorrelationEconomicNorm.Controls.Add(this.tbTopSumArea);
            this.gbCorrelationEconomicNorm.Controls.Add(this.label11);
            this.gbCorrelationEconomicNorm.Controls.Add(this.tbAllInvest);
            this.gbCorrelationEconomicNorm.Controls.Add(this.label9);
            this.gbCorrelationEconomicNorm.Location = new System.Drawing.Point(-24, 422);
            this.gbCorrelationEconomicNorm.Name = "gbCorrelationEconomicNorm";
            this.gbCorrelationEconomicNorm.Size = new System.Drawing.Size(752, 189);
            this.gbCorrelationEconomicNorm.TabIndex = 3;
            this.gbCorrelationEconomicNorm.TabStop = false;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(338, 106);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(185, 12);
            this.label22.TabIndex = 47;
            this.label22.Text = "金属、石材幕墙总装修面积(㎡)：";
            // 
            // tbAreaMetal
            // 
            this.tbAreaMetal.Location = new System.Drawing.Point(525, 102);
            this.tbAreaMetal.Name = "tbAreaMetal";
            this.tbAreaMetal.Size = new System.Drawing.Size(129, 21);
            this.tbAreaMetal.TabIndex = 46;
            this.tbAreaMetal.Tag = "1";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(40, 145);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(149, 12);
            this.label21.TabIndex = 45;
            this.label21.Text = "其它外墙总装修面积(㎡)：";
            // 
            // tbAreaOthers
            // 
            this.tbAreaOthers.Location = new System.Drawing.Point(194, 141);
            this.tbAreaOthers.Name = "tbAreaOthers";
            this.tbAreaOthers.Size = new System.Drawing.Size(131, 21);
            this.tbAreaOthers.TabIndex = 44;
            this.tbAreaOthers.Tag = "1";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(340, 67);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(149, 12);
            this.label20.TabIndex = 43;
            this.label20.Text = "室内装修总建筑面积(㎡)：";
            // 
            // tbAreaIndoorDecorat
            // 
            this.tbAreaIndoorDecorat.Location = new System.Drawing.Point(525, 63);
            this.tbAreaIndoorDecorat.Name = "tbAreaIndoorDecorat";
            this.tbAreaIndoorDecorat.Size = new System.Drawing.Size(129, 21);
            this.tbAreaIndoorDecorat.TabIndex = 39;
            this.tbAreaIndoorDecorat.Tag = "1";
            // 
            // tbAreaGlassWall
            // 
            this.tbAreaGlassWall.Location = new System.Drawing.Point(194, 102);
            this.tbAreaGlassWall.Name = "tbAreaGlassWall";
            this.tbAreaGlassWall.Size = new System.Drawing.Size(131, 21);
            this.tbAreaGlassWall.TabIndex = 23;
            this.tbAreaGlassWall.Tag = "1";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(40, 106);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(149, 12);
            this.label4.TabIndex = 22;
            this.label4.Text = "玻璃幕墙总装修面积(㎡)：";
            // 
            // tbButtomArea
            // 
            this.tbButtomArea.Location = new System.Drawing.Point(194, 63);
            this.tbButtomArea.Name = "tbButtomArea";
            this.tbButtomArea.Size = new System.Drawing.Size(131, 21);
            this.tbButtomArea.TabIndex = 19;
            this.tbButtomArea.Tag = "1";
            this.tbButtomArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtboxdownfloortotalarea_KeyPress);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(40, 67);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(125, 12);
            this.label12.TabIndex = 18;
            this.label12.Text = "地下总建筑面积(㎡)：";
            // 
            // tbTopSumArea
            // 
            this.tbTopSumArea.Location = new System.Drawing.Point(194, 24);
            this.tbTopSumArea.Name = "tbTopSumArea";
            this.tbTopSumArea.Size = new System.Drawing.Size(131, 21);
            this.tbTopSumArea.TabIndex = 17;
            this.tbTopSumArea.Tag = "1";
            this.tbTopSumArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtboxupfloortotalarea_KeyPress);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(40, 28);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(125, 12);
            this.label11.TabIndex = 16;
            this.label11.Text = "地上总建筑面积(㎡)：";
            // 
            // tbAllInvest
            // 
            this.tbAllInvest.Location = new System.Drawing.Point(525, 24);
            this.tbAllInvest.Name = "tbAllInvest";
            this.tbAllInvest.ReadOnly = true;
            this.tbAllInvest.Size = new System.Drawing.Size(129, 21);
            this.tbAllInvest.TabIndex = 15;
            this.tbAllInvest.Tag = "1";
            this.tbAllInvest.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtboxthisgaiyusuan_KeyPress);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(340, 28);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(149, 12);
            this.label9.TabIndex = 14;
            this.label9.Text = "本次投资概(预)算(万元)：";
            // 
            // gbPrjBasicInfo
            // 
            this.gbPrjBasicInfo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.gbPrjBasicInfo.Controls.Add(this.tbPrjName);
            this.gbPrjBasicInfo.Controls.Add(this.lbPrjName);
            this.gbPrjBasicInfo.Controls.Add(this.tbDesignCorpLinkPhone);
            this.gbPrjBasicInfo.Controls.Add(this.lbprjlinkerphone);
            this.gbPrjBasicInfo.Controls.Add(this.btnselectprjmanager);
            this.gbPrjBasicInfo.Controls.Add(this.tbDesignCorpLinkMan);
            this.gbPrjBasicInfo.Controls.Add(this.lbprjmanager);
            this.gbPrjBasicInfo.Controls.Add(this.tbOfficePhone);
            this.gbPrjBasicInfo.Controls.Add(this.label7);
            this.gbPrjBasicInfo.Controls.Add(this.tbCoprCMan);
            this.gbPrjBasicInfo.Controls.Add(this.label6);
            this.gbPrjBasicInfo.Controls.Add(this.tbreviewNum);
            this.gbPrjBasicInfo.Controls.Add(this.label5);
            this.gbPrjBasicInfo.Controls.Add(this.tbcensortype);
            this.gbPrjBasicInfo.Controls.Add(this.lbPrjType);
            this.gbPrjBasicInfo.Controls.Add(this.tbBCXMMC);
            this.gbPrjBasicInfo.Controls.Add(this.lbPrjNameOfThisTime);
            this.gbPrjBasicInfo.Controls.Add(this.tbAddress);
            this.gbPrjBasicInfo.Controls.Add(this.label2);
            this.gbPrjBasicInfo.Controls.Add(this.tbBuildCorpName);
            this.gbPrjBasicInfo.Controls.Add(this.label1);
            this.gbPrjBasicInfo.Location = new System.Drawing.Point(-24, 12);
            this.gbPrjBasicInfo.Name = "gbPrjBasicInfo";
            this.gbPrjBasicInfo.Size = new System.Drawing.Size(752, 326);
            this.gbPrjBasicInfo.TabIndex = 2;
            this.gbPrjBasicInfo.TabStop = false;
            this.gbPrjBasicInfo.Text = "项目基本信息";
            // 
            // tbPrjName
            // 
            this.tbPrjName.Location = new System.Drawing.Point(149, 59);
            this.tbPrjName.Name = "tbPrjName";
            this.tbPrjName.ReadOnly = true;
            this.tbPrjName.Size = new System.Drawing.Size(505, 21);
            this.tbPrjName.TabIndex = 31;
            // 
            // lbPrjName
            // 
            this.lbPrjName.AutoSize = true;
            this.lbPrjName.Location = new System.Drawing.Point(40, 62);
            this.lbPrjName.Name = "lbPrjName";
            this.lbPrjName.Size = new System.Drawing.Size(65, 12);
            this.lbPrjName.TabIndex = 30;
            this.lbPrjName.Text = "项目名称：";
            // 
            // tbDesignCorpLinkPhone
            // 
            this.tbDesignCorpLinkPhone.Location = new System.Drawing.Point(514, 293);
            this.tbDesignCorpLinkPhone.Name = "tbDesignCorpLinkPhone";
            this.tbDesignCorpLinkPhone.ReadOnly = true;
            this.tbDesignCorpLinkPhone.Size = new System.Drawing.Size(140, 21);
            this.tbDesignCorpLinkPhone.TabIndex = 23;
            this.tbDesignCorpLinkPhone.Tag = "1";
            // 
            // lbprjlinkerphone
            // 
            this.lbprjlinkerphone.AutoSize = true;
            this.lbprjlinkerphone.Location = new System.Drawing.Point(404, 297);
            this.lbprjlinkerphone.Name = "lbprjlinkerphone";
            this.lbprjlinkerphone.Size = new System.Drawing.Size(113, 12);
            this.lbprjlinkerphone.TabIndex = 22;
            this.lbprjlinkerphone.Text = "项目负责人手机号：";
            // 
            // btnselectprjmanager
            // 
            this.btnselectprjmanager.ForeColor = System.Drawing.Color.Red;
            this.btnselectprjmanager.Location = new System.Drawing.Point(282, 292);
            this.btnselectprjmanager.Name = "btnselectprjmanager";
            this.btnselectprjmanager.Size = new System.Drawing.Size(106, 23);
            this.btnselectprjmanager.TabIndex = 21;
            this.btnselectprjmanager.Text = "选择项目负责人";
            this.btnselectprjmanager.UseVisualStyleBackColor = true;
            this.btnselectprjmanager.Click += new System.EventHandler(this.btnSelectPrjManager_Click);
            // 
            // tbDesignCorpLinkMan
            // 
            this.tbDesignCorpLinkMan.Location = new System.Drawing.Point(149, 293);
            this.tbDesignCorpLinkMan.Name = "tbDesignCorpLinkMan";
            this.tbDesignCorpLinkMan.ReadOnly = true;
            this.tbDesignCorpLinkMan.Size = new System.Drawing.Size(119, 21);
            this.tbDesignCorpLinkMan.TabIndex = 20;
            this.tbDesignCorpLinkMan.Tag = "1";
            // 
            // lbprjmanager
            // 
            this.lbprjmanager.AutoSize = true;
            this.lbprjmanager.Location = new System.Drawing.Point(40, 296);
            this.lbprjmanager.Name = "lbprjmanager";
            this.lbprjmanager.Size = new System.Drawing.Size(77, 12);
            this.lbprjmanager.TabIndex = 19;
            this.lbprjmanager.Text = "项目负责人：";
            // 
            // tbOfficePhone
            // 
            this.tbOfficePhone.Location = new System.Drawing.Point(437, 254);
            this.tbOfficePhone.Name = "tbOfficePhone";
            this.tbOfficePhone.ReadOnly = true;
            this.tbOfficePhone.Size = new System.Drawing.Size(217, 21);
            this.tbOfficePhone.TabIndex = 13;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(306, 258);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(125, 12);
            this.label7.TabIndex = 12;
            this.label7.Text = "建设单位负责人手机：";
            // 
            // tbCoprCMan
            // 
            this.tbCoprCMan.Location = new System.Drawing.Point(149, 254);
            this.tbCoprCMan.Name = "tbCoprCMan";
            this.tbCoprCMan.ReadOnly = true;
            this.tbCoprCMan.Size = new System.Drawing.Size(131, 21);
            this.tbCoprCMan.TabIndex = 11;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(40, 257);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(101, 12);
            this.label6.TabIndex = 10;
            this.label6.Text = "建设单位负责人：";
            // 
            // tbreviewNum
            // 
            this.tbreviewNum.Location = new System.Drawing.Point(149, 20);
            this.tbreviewNum.Name = "tbreviewNum";
            this.tbreviewNum.ReadOnly = true;
            this.tbreviewNum.Size = new System.Drawing.Size(217, 21);
            this.tbreviewNum.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(40, 23);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "项目代码：";
            // 
            // tbcensortype
            // 
            this.tbcensortype.Location = new System.Drawing.Point(149, 176);
            this.tbcensortype.Name = "tbcensortype";
            this.tbcensortype.ReadOnly = true;
            this.tbcensortype.Size = new System.Drawing.Size(505, 21);
            this.tbcensortype.TabIndex = 7;
            // 
            // lbPrjType
            // 
            this.lbPrjType.AutoSize = true;
            this.lbPrjType.Location = new System.Drawing.Point(40, 179);
            this.lbPrjType.Name = "lbPrjType";
            this.lbPrjType.Size = new System.Drawing.Size(65, 12);
            this.lbPrjType.TabIndex = 6;
            this.lbPrjType.Text = "工程性质：";
            // 
            // tbBCXMMC
            // 
            this.tbBCXMMC.Location = new System.Drawing.Point(149, 98);
            this.tbBCXMMC.Name = "tbBCXMMC";
            this.tbBCXMMC.ReadOnly = true;
            this.tbBCXMMC.Size = new System.Drawing.Size(505, 21);
            this.tbBCXMMC.TabIndex = 5;
            // 
            // lbPrjNameOfThisTime
            // 
            this.lbPrjNameOfThisTime.AutoSize = true;
            this.lbPrjNameOfThisTime.Location = new System.Drawing.Point(40, 101);
            this.lbPrjNameOfThisTime.Name = "lbPrjNameOfThisTime";
            this.lbPrjNameOfThisTime.Size = new System.Drawing.Size(77, 12);
            this.lbPrjNameOfThisTime.TabIndex = 4;
            this.lbPrjNameOfThisTime.Text = "子项目名称：";
            // 
            // tbAddress
            // 
            this.tbAddress.Location = new System.Drawing.Point(149, 137);
            this.tbAddress.Name = "tbAddress";
            this.tbAddress.ReadOnly = true;
            this.tbAddress.Size = new System.Drawing.Size(505, 21);
            this.tbAddress.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(40, 140);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "工程地点：";
            // 
            // tbBuildCorpName
            // 
            this.tbBuildCorpName.Location = new System.Drawing.Point(149, 215);
            this.tbBuildCorpName.Name = "tbBuildCorpName";
            this.tbBuildCorpName.ReadOnly = true;
            this.tbBuildCorpName.Size = new System.Drawing.Size(505, 21);
            this.tbBuildCorpName.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(40, 218);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "建设单位：";
            // 
            // tbBargainNum
            // 
            this.tbBargainNum.Location = new System.Drawing.Point(215, 25);
            this.tbBargainNum.Name = "tbBargainNum";
            this.tbBargainNum.Size = new System.Drawing.Size(254, 21);
            this.tbBargainNum.TabIndex = 17;
            this.tbBargainNum.Tag = "1";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(40, 30);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(161, 12);
            this.label10.TabIndex = 16;
            this.label10.Text = "本次送审项目对应合同编号：";
            // 
            // gbBargain
            // 
            this.gbBargain.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.gbBargain.Controls.Add(this.label10);
            this.gbBargain.Controls.Add(this.tbBargainNum);
            this.gbBargain.Location = new System.Drawing.Point(-24, 344);
            this.gbBargain.MinimumSize = new System.Drawing.Size(752, 72);
            this.gbBargain.Name = "gbBargain";
            this.gbBargain.Size = new System.Drawing.Size(752, 72);
            this.gbBargain.TabIndex = 4;
            this.gbBargain.TabStop = false;
            this.gbBargain.Text = "与企业业绩相关";
            // 
            // F_OEPrjBaseInfoForm
            // 
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(904, 527);
            this.Controls.Add(this.gbBargain);
            this.Controls.Add(this.gbCorrelationEconomicNorm);
            this.Controls.Add(this.gbPrjBasicInfo);
            this.Name = "F_OEPrjBaseInfoForm";
            this.Text = "项目基本信息";
            this.Load += new System.EventHandler(this.PrjBaseInfoForm_Load);
            this.gbCorrelationEconomicNorm.ResumeLayout(false);
            this.gbCorrelationEconomicNorm.PerformLayout();
            this.gbPrjBasicInfo.ResumeLayout(false);
            this.gbPrjBasicInfo.PerformLayout();
            this.gbBargain.ResumeLayout(false);
            this.gbBargain.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Holds the figure boxes that setTextBoxEmptyToZero scans and the unit that initializePage
        /// disables in one step; only its direct TextBox children are zero-filled.
        /// </summary>
        private System.Windows.Forms.GroupBox gbCorrelationEconomicNorm;
        private System.Windows.Forms.TextBox tbButtomArea;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox tbTopSumArea;
        private System.Windows.Forms.Label label11;
        /// <summary>
        /// Designer ReadOnly yet inside the zero-filled group, so a blank value becomes "0" before
        /// setValueToUpdateDic reads the controls.
        /// </summary>
        private System.Windows.Forms.TextBox tbAllInvest;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox gbPrjBasicInfo;
        /// <summary>
        /// Filled from the picker's PhoneNum; JudgeDataIsRight moves focus here when it is empty.
        /// </summary>
        private System.Windows.Forms.TextBox tbDesignCorpLinkPhone;
        private System.Windows.Forms.Label lbprjlinkerphone;
        private System.Windows.Forms.Button btnselectprjmanager;
        /// <summary>
        /// Starts with Tag "1" from the designer; after a pick, Tag holds the chosen user's ID card
        /// instead.
        /// </summary>
        private System.Windows.Forms.TextBox tbDesignCorpLinkMan;
        private System.Windows.Forms.Label lbprjmanager;
        private System.Windows.Forms.TextBox tbOfficePhone;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// The only text box in gbBargain and not ReadOnly in the designer; initializePage sets it
        /// ReadOnly for read-only pages and PERSONTYPE users.
        /// </summary>
        private System.Windows.Forms.TextBox tbBargainNum;
        private System.Windows.Forms.TextBox tbCoprCMan;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox tbreviewNum;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbcensortype;
        private System.Windows.Forms.Label lbPrjType;
        private System.Windows.Forms.TextBox tbBCXMMC;
        private System.Windows.Forms.Label lbPrjNameOfThisTime;
        private System.Windows.Forms.TextBox tbAddress;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbBuildCorpName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gbBargain;
        private System.Windows.Forms.TextBox tbPrjName;
        private System.Windows.Forms.Label lbPrjName;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox tbAreaMetal;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox tbAreaOthers;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox tbAreaIndoorDecorat;
        private System.Windows.Forms.TextBox tbAreaGlassWall;
        private System.Windows.Forms.Label label4;
        #endregion
    }

}
