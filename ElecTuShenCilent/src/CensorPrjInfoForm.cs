/*
 * Hosts the editing of a project's review submission. The constructor builds the service config
 * dictionary and every child page once. Load arranges the toolbar and bottom buttons by user type,
 * city and privilege and shows the basic-info page. Each toolbar click then swaps a cached page
 * into one panel, and save and save-and-quit act on whichever page sits in that panel, calling its
 * SaveData when it is a baseForm. Upload posts the project state through the shared client
 * service; in Chongqing it first needs the leader confirmation, which the confirm button posts as
 * XML and getIsInfoConfirmed mirrors into lbConfirmed's visibility.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ElecTuShenCilent.PrjBasicInfo;
using UploadOperationLogic;
using EnergyConservation;

namespace ElecTuShenCilent
{
    /// <summary>
    /// Host form for a project's review submission: toolbar buttons swap child pages into one
    /// panel, and the bottom buttons save, upload, or (in Chongqing) let the project leader
    /// confirm.
    /// </summary>
    public class CensorPrjInfoForm : baseForm
    {
        /// <summary>
        /// Designer container, never assigned in this class, so Dispose passes over it and only the
        /// base disposal runs.
        /// </summary>
        private IContainer components = null;
        private Panel panelPrjInfo;
        private Button btnSave;
        private Button btnprestep;
        private Button btnsaveandquit;
        private Button btnprjinfo;
        private Button btnprjperson;
        private Button btnsubprjinfo;
        private Button btnprjmulu;
        private Button btnadddrawplt;
        private Button btnaddcailiao;
        private Button btnupload;
        private Label lbUploadPrompt;
        private Button btnECDesignInfo;
        private Button btnProtection;
        private Button btnConfirm;
        private Label lbConfirmed;

        /// <summary>
        /// Basic-info page picked by engineering type in the constructor; Load shows it first, so
        /// the panel is not empty when a save button is pressed.
        /// </summary>
        private PrjBasicInfoBase m_baseinfoform;
        private PrjParticipantsForm m_participantsform;
        /// <summary>
        /// Stays null unless the constructor builds it for a non-Approve user or for Chongqing;
        /// Approve users elsewhere have its button hidden on Load.
        /// </summary>
        private SubPrjForm m_subprjform;
        /// <summary>
        /// Replaced by the constructor's stage argument, and again by the CensorStage setter if
        /// that is called later.
        /// </summary>
        private string m_strCensorStage="一审";
        /// <summary>
        /// Replaced by the constructor and by the PrjState setter; the config dictionary gets its
        /// own copy of the state at construction.
        /// </summary>
        private string m_strPrjState = "0";
        /// <summary>
        /// Builds the catalogue, drawing and material pages; it keeps the config dictionary,
        /// project GUID and stage passed at construction.
        /// </summary>
        private IxvaNix.EcaUpForm m_ecaUpForm;
        /// <summary>
        /// Chongqing-only pages; they stay null elsewhere, where their toolbar buttons stay hidden.
        /// </summary>
        private ECBasicInfoForm m_ecBasicFrom;
        private ProtectionBasicInfoForm m_protectionBaseFrom;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the toolbar on row Y=10 and the page panel below it, anchored on all sides so
        /// it grows with the maximized window; the bottom buttons and labels are anchored to the
        /// bottom edge. Several controls start hidden, and the constructor and Load reveal some of
        /// them by city and privilege.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelPrjInfo = new Panel();
            this.btnSave = new Button();
            this.btnprestep = new Button();
            this.btnsaveandquit = new Button();
            this.btnprjinfo = new Button();
            this.btnprjperson = new Button();
            this.btnsubprjinfo = new Button();
            this.btnprjmulu = new Button();
            this.btnadddrawplt = new Button();
            this.btnaddcailiao = new Button();
            this.btnupload = new Button();
            this.lbUploadPrompt = new Label();
            this.btnECDesignInfo = new Button();
            this.btnProtection = new Button();
            this.btnConfirm = new Button();
            this.lbConfirmed = new Label();
            this.SuspendLayout();
            // 
            // panelPrjInfo
            // 
            this.panelPrjInfo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panelPrjInfo.Location = new Point(12, 42);
            this.panelPrjInfo.Name = "panelPrjInfo";
            this.panelPrjInfo.Size = new Size(986, 488);
            this.panelPrjInfo.TabIndex = 0;
            this.panelPrjInfo.Paint += new PaintEventHandler(this.panelPrjInfo_Paint);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnSave.Location = new Point(266, 579);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(97, 35);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnnextstep_Click);
            // 
            // btnprestep
            // 
            this.btnprestep.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnprestep.Location = new Point(767, 579);
            this.btnprestep.Name = "btnprestep";
            this.btnprestep.Size = new Size(97, 35);
            this.btnprestep.TabIndex = 2;
            this.btnprestep.Text = "上一步";
            this.btnprestep.UseVisualStyleBackColor = true;
            this.btnprestep.Visible = false;
            // 
            // btnsaveandquit
            // 
            this.btnsaveandquit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnsaveandquit.Location = new Point(147, 578);
            this.btnsaveandquit.Name = "btnsaveandquit";
            this.btnsaveandquit.Size = new Size(97, 36);
            this.btnsaveandquit.TabIndex = 3;
            this.btnsaveandquit.Text = "保存并退出";
            this.btnsaveandquit.UseVisualStyleBackColor = true;
            this.btnsaveandquit.Click += new EventHandler(this.btnsaveandquit_Click);
            // 
            // btnprjinfo
            // 
            this.btnprjinfo.Location = new Point(28, 10);
            this.btnprjinfo.Name = "btnprjinfo";
            this.btnprjinfo.Size = new Size(93, 25);
            this.btnprjinfo.TabIndex = 4;
            this.btnprjinfo.Text = "项目基本信息";
            this.btnprjinfo.UseVisualStyleBackColor = true;
            this.btnprjinfo.Click += new EventHandler(this.btnprjinfo_Click);
            // 
            // btnprjperson
            // 
            this.btnprjperson.Location = new Point(147, 10);
            this.btnprjperson.Name = "btnprjperson";
            this.btnprjperson.Size = new Size(93, 25);
            this.btnprjperson.TabIndex = 5;
            this.btnprjperson.Text = "项目参与人员";
            this.btnprjperson.UseVisualStyleBackColor = true;
            this.btnprjperson.Click += new EventHandler(this.btnprjperson_Click);
            // 
            // btnsubprjinfo
            // 
            this.btnsubprjinfo.Location = new Point(266, 10);
            this.btnsubprjinfo.Name = "btnsubprjinfo";
            this.btnsubprjinfo.Size = new Size(93, 25);
            this.btnsubprjinfo.TabIndex = 6;
            this.btnsubprjinfo.Text = "项目单体信息";
            this.btnsubprjinfo.UseVisualStyleBackColor = true;
            this.btnsubprjinfo.Click += new EventHandler(this.btnsubprjinfo_Click);
            // 
            // btnprjmulu
            // 
            this.btnprjmulu.Location = new Point(385, 10);
            this.btnprjmulu.Name = "btnprjmulu";
            this.btnprjmulu.Size = new Size(93, 25);
            this.btnprjmulu.TabIndex = 7;
            this.btnprjmulu.Text = "目录编制";
            this.btnprjmulu.UseVisualStyleBackColor = true;
            this.btnprjmulu.Click += new EventHandler(this.btnprjmulu_Click);
            // 
            // btnadddrawplt
            // 
            this.btnadddrawplt.Location = new Point(504, 10);
            this.btnadddrawplt.Name = "btnadddrawplt";
            this.btnadddrawplt.Size = new Size(93, 25);
            this.btnadddrawplt.TabIndex = 8;
            this.btnadddrawplt.Text = "添加图纸";
            this.btnadddrawplt.UseVisualStyleBackColor = true;
            this.btnadddrawplt.Click += new EventHandler(this.btnadddrawplt_Click);
            // 
            // btnaddcailiao
            // 
            this.btnaddcailiao.Location = new Point(623, 10);
            this.btnaddcailiao.Name = "btnaddcailiao";
            this.btnaddcailiao.Size = new Size(93, 25);
            this.btnaddcailiao.TabIndex = 9;
            this.btnaddcailiao.Text = "添加材料";
            this.btnaddcailiao.UseVisualStyleBackColor = true;
            this.btnaddcailiao.Click += new EventHandler(this.btnaddcailiao_Click);
            // 
            // btnupload
            // 
            this.btnupload.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnupload.Font = new Font("宋体", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnupload.ForeColor = Color.Red;
            this.btnupload.Location = new Point(28, 579);
            this.btnupload.Name = "btnupload";
            this.btnupload.Size = new Size(97, 35);
            this.btnupload.TabIndex = 10;
            this.btnupload.Text = "上报";
            this.btnupload.UseVisualStyleBackColor = true;
            this.btnupload.Click += new EventHandler(this.btnupload_Click);
            // 
            // lbUploadPrompt
            // 
            this.lbUploadPrompt.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lbUploadPrompt.AutoSize = true;
            this.lbUploadPrompt.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            this.lbUploadPrompt.ForeColor = Color.Red;
            this.lbUploadPrompt.Location = new Point(24, 546);
            this.lbUploadPrompt.Name = "lbUploadPrompt";
            this.lbUploadPrompt.Size = new Size(740, 20);
            this.lbUploadPrompt.TabIndex = 11;
            this.lbUploadPrompt.Text = "注意：点击上报按钮后系统会通知图审机构进行受理，图审机构受理后不可再修改相关送审资料。";
            // 
            // btnECDesignInfo
            // 
            this.btnECDesignInfo.Location = new Point(742, 10);
            this.btnECDesignInfo.Name = "btnECDesignInfo";
            this.btnECDesignInfo.Size = new Size(93, 25);
            this.btnECDesignInfo.TabIndex = 12;
            this.btnECDesignInfo.Text = "节能设计信息";
            this.btnECDesignInfo.UseVisualStyleBackColor = true;
            this.btnECDesignInfo.Visible = false;
            this.btnECDesignInfo.Click += new EventHandler(this.btnECDesignInfo_Click);
            // 
            // btnProtection
            // 
            this.btnProtection.Location = new Point(864, 10);
            this.btnProtection.Name = "btnProtection";
            this.btnProtection.Size = new Size(93, 25);
            this.btnProtection.TabIndex = 13;
            this.btnProtection.Text = "消防防雷人防";
            this.btnProtection.UseVisualStyleBackColor = true;
            this.btnProtection.Visible = false;
            this.btnProtection.Click += new EventHandler(this.btnProtection_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnConfirm.Location = new Point(385, 579);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new Size(124, 35);
            this.btnConfirm.TabIndex = 14;
            this.btnConfirm.Text = "项目负责人确认信息";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Visible = false;
            this.btnConfirm.Click += new EventHandler(this.btnConfirm_Click);
            // 
            // lbConfirmed
            // 
            this.lbConfirmed.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lbConfirmed.AutoSize = true;
            this.lbConfirmed.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            this.lbConfirmed.ForeColor = Color.Red;
            this.lbConfirmed.Location = new Point(515, 586);
            this.lbConfirmed.Name = "lbConfirmed";
            this.lbConfirmed.Size = new Size(179, 20);
            this.lbConfirmed.TabIndex = 15;
            this.lbConfirmed.Text = "项目负责人已确认信息";
            this.lbConfirmed.Visible = false;
            // 
            // CensorPrjInfoForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1010, 619);
            this.Controls.Add(this.lbConfirmed);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.btnProtection);
            this.Controls.Add(this.btnECDesignInfo);
            this.Controls.Add(this.lbUploadPrompt);
            this.Controls.Add(this.btnupload);
            this.Controls.Add(this.btnaddcailiao);
            this.Controls.Add(this.btnadddrawplt);
            this.Controls.Add(this.btnprjmulu);
            this.Controls.Add(this.btnsubprjinfo);
            this.Controls.Add(this.btnprjperson);
            this.Controls.Add(this.btnprjinfo);
            this.Controls.Add(this.btnsaveandquit);
            this.Controls.Add(this.btnprestep);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.panelPrjInfo);
            this.MinimizeBox = false;
            this.Name = "CensorPrjInfoForm";
            this.Text = "项目信息";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.CensorPrjInfoForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Builds every page once, so later page switches reuse the same instances and keep what
        /// the user entered. The base constructor runs before this body, so the inherited CityName
        /// and m_CurrentForAttributes are already set when they are read here.
        /// </summary>
        public CensorPrjInfoForm(string prjGuid,string prjState, string censorStageName, UserTypeStatus userType, bool isReadOnly, EngineeringType enginerringType=EngineeringType.RoadBridge)
            : base(userType, isReadOnly, prjGuid, censorStageName)
        {
            InitializeComponent();

            
            prjState = "1";
            m_baseinfoform = PrjBasicInfoBase.CreateInstance(enginerringType);

            #region 设置ecaClient参数
            // Assumes the config dictionary holds either all of PrjState, Key and DesignCode or
            // none of them. Dictionary.Add throws if Key or DesignCode is already present.
            Dictionary<string, string> dicBasicInfo = belralinConfig.BELRALIN_WebServiceUrl(CityName);
            if (dicBasicInfo.ContainsKey("PrjState"))
            {
                dicBasicInfo["PrjState"] = prjState;
            }
            else
            {
                // The lock number and full corporate code of the logged-in user identify the
                // client to the service.
                dicBasicInfo.Add("Key", TuShenClient.g_UserInfo.LockNum);
                dicBasicInfo.Add("DesignCode", TuShenClient.g_UserInfo.FullCorpCode);
                dicBasicInfo.Add("PrjState", prjState);
            }
            #endregion

            m_strCensorStage = censorStageName;
            m_strPrjState = prjState;
            // The dictionary is handed over now, so any later change to it or to the stage setters
            // does not reach this instance through this class.
            m_ecaUpForm = new IxvaNix.EcaUpForm(dicBasicInfo, prjGuid, censorStageName);
            // Approve users upload as ZhuGai; every other user type uploads as SheJi.
            m_ecaUpForm.PrjType = (userType == UserTypeStatus.Approve) ? IxvaNix.ProjectType.SurveyProject : IxvaNix.ProjectType.RoomProject;
            // The sub-project page is built for every user type whose button Load leaves shown
            // (all but Approve) and, further down, for Chongqing.
            if (m_CurrentForAttributes.UserType != UserTypeStatus.Approve)
            {
                m_subprjform = SubPrjForm.CreateInstance(enginerringType);
                
            }

            m_participantsform = new PrjParticipantsForm();
            // Chongqing builds the sub-project page again, replacing any instance made by the
            // branch above, and adds the two extra pages together with their buttons.
            if (CityName.Contains("重庆"))
            {
                m_subprjform = SubPrjForm.CreateInstance(enginerringType);
                btnECDesignInfo.Visible = true;
                btnProtection.Visible = true;
                m_ecBasicFrom = new ECBasicInfoForm(CityName, userType, m_CurrentForAttributes.PrjGuid, m_strCensorStage, m_CurrentForAttributes.IsReadOnly);
                m_protectionBaseFrom = new ProtectionBasicInfoForm(CityName, userType, m_CurrentForAttributes.PrjGuid, m_strCensorStage, m_CurrentForAttributes.IsReadOnly);

            }
        }
        /// <summary>
        /// Write-only setters; they update the fields only, not the pages or the EcaUpForm already
        /// built with the earlier values.
        /// </summary>
        public string CensorStage
        {
            set { this.m_strCensorStage = value; }
        }
        public string PrjState
        {
            set { this.m_strPrjState = value; }
        }

        //显示form窗口到panel
        private void ShowDialogInPanel(Form fm)
        {
            // Clear does not dispose the removed page, so the cached child forms keep their
            // entered data and can be shown again. It also keeps the shown page at Controls[0],
            // which the save handlers read.
            this.panelPrjInfo.Controls.Clear();
            // A Form must stop being top-level before it can be added to a panel; adding a
            // top-level control to another control throws.
            fm.TopLevel = false;
            fm.Visible = true;
            // With no border and docked to fill, the page looks like part of this form and resizes
            // along with the panel.
            fm.FormBorderStyle = FormBorderStyle.None;
            fm.Dock = DockStyle.Fill;
            this.panelPrjInfo.Controls.Add(fm);
        }

        private void CensorPrjInfoForm_Load(object sender, EventArgs e)
        {
            //如果是施工图或者报建，隐藏项目单体界面
            if (m_CurrentForAttributes.UserType == UserTypeStatus.Approve)
            {
                btnsubprjinfo.Visible = false;
                // Shifts each following button one slot left into the gap left by the hidden
                // sub-project button, e.g. 添加材料 moves from X=623 to X=504. Each line reads the
                // slot of a button that has not moved yet, so the order matters.
                this.btnProtection.Location=new Point(btnECDesignInfo.Location.X,btnProtection.Location.Y);
                this.btnECDesignInfo.Location = new Point(btnaddcailiao.Location.X,btnECDesignInfo.Location.Y);
                btnaddcailiao.Location = new Point(btnadddrawplt.Location.X, btnadddrawplt.Location.Y);
                btnadddrawplt.Location = new Point(btnprjmulu.Location.X, btnprjmulu.Location.Y);
                btnprjmulu.Location = new Point(btnsubprjinfo.Location.X, btnsubprjinfo.Location.Y);
            }
            // Shown after the button shift, so the first page appears whatever the user type.
            ShowDialogInPanel(m_baseinfoform);
            // Read-only projects can still be browsed but not saved or uploaded.
            if (m_CurrentForAttributes.IsReadOnly==true)
            {
                btnupload.Enabled = false;
                btnsaveandquit.Enabled = false;
                btnSave.Enabled = false;
            }
            if (CityName.Contains("重庆"))
            {
                // Project leaders get the confirm button instead of upload, Other users get
                // neither, and any other privilege keeps upload.
                switch (TuShenClient.g_UserInfo.PrivilegeType)
                {
                    case UserInfo.UserPrivilegeType.ProjectLeader:
                        this.btnConfirm.Visible = true;
                        this.btnupload.Visible = false;
                        this.lbUploadPrompt.Visible = false;
                        break;
                    case UserInfo.UserPrivilegeType.Other:
                        this.btnupload.Visible = false;
                        this.lbUploadPrompt.Visible = false;
                        break;
                    case UserInfo.UserPrivilegeType.UnKonw:
                        
                        break;
                    default:
                        break;
                }
                // Set even when the prompt was just hidden for leaders or Other users, so it is
                // the text seen by any Chongqing user who keeps upload.
                lbUploadPrompt.Text = "提示：点击上报之后请通知建设单位提交送审，图审机构受理后不可以再修改相关送审资料。";
                // The visibility of lbConfirmed is the confirmation flag that btnupload_Click
                // checks before allowing upload in Chongqing.
                getIsInfoConfirmed();
            }

        }

        /// <summary>
        /// Asks the service for this project's and stage's confirmation state using the lock
        /// number. On a null table it shows the service's error and hides lbConfirmed, so a failed
        /// query leaves Chongqing upload blocked.
        /// </summary>
        private void getIsInfoConfirmed()
        {
            string errMsg=string.Empty;
            DataTable dt= m_eiClientService.GetPrjConfirmingState(TuShenClient.g_UserInfo.LockNum, m_CurrentForAttributes.PrjGuid, m_CurrentForAttributes.CensorPhaseName,ref errMsg);
            if (dt==null)
            {
                MessageBox.Show(errMsg);
                this.lbConfirmed.Visible = false;
                return;
            }
            // A confirmState of "1" in the first row means the leader has confirmed.
            this.lbConfirmed.Visible = dt.Rows[0]["confirmState"].ToString().Equals("1") ? true : false;
           
        }

        //显示项目基本信息界面
        private void btnprjinfo_Click(object sender, EventArgs e)
        {
            ShowDialogInPanel(m_baseinfoform);
        }

        //显示项目参与人员界面
        private void btnprjperson_Click(object sender, EventArgs e)
        {
            ShowDialogInPanel(m_participantsform);
        }

        //显示单体工程列表界面
        private void btnsubprjinfo_Click(object sender, EventArgs e)
        {
            ShowDialogInPanel(m_subprjform);
        }

        //显示项目目录界面
        private void btnprjmulu_Click(object sender, EventArgs e)
        {
            // The catalogue, drawing and material pages come from m_ecaUpForm on each click rather
            // than from fields of this form.
            ShowDialogInPanel(m_ecaUpForm.GetBuildCatalogForm());
        }

        //显示添加图纸界面
        private void btnadddrawplt_Click(object sender, EventArgs e)
        {
            ShowDialogInPanel(m_ecaUpForm.GetAddDrawingForm());
        }

        //显示添加材料界面
        private void btnaddcailiao_Click(object sender, EventArgs e)
        {
            ShowDialogInPanel(m_ecaUpForm.GetAddMaterialForm());
        }

        /// <summary>
        /// 重庆节能设置基本信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnECDesignInfo_Click(object sender, EventArgs e)
        {
            ShowDialogInPanel(m_ecBasicFrom);
        }

        /// <summary>
        /// 重庆消防防雷基本信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnProtection_Click(object sender, EventArgs e)
        {
            ShowDialogInPanel(m_protectionBaseFrom);
        }

        private void panelPrjInfo_Paint(object sender, PaintEventArgs e)
        {

        }


        //保存并退出
        private void btnsaveandquit_Click(object sender, EventArgs e)
        {
            // With no page shown there is nothing to save, so the form just closes.
            if (this.panelPrjInfo.Controls.Count < 1)
            {
                this.Close();
                return;
            }
            try
            {
                // Only baseForm pages have SaveData. Other pages, such as those from IxvaNix,
                // report success without a save call.
                baseForm baseFm = this.panelPrjInfo.Controls[0] as baseForm;
                if (baseFm == null)
                {
                    MessageBox.Show("保存成功！如需上报项目，请点击上报按钮");
                    this.Close();
                    return;
                }
                string errMsg = string.Empty;
                // A false result with an empty errMsg still counts as saved and closes the form;
                // only a non-empty errMsg keeps the form open for correction.
                if (baseFm.SaveData(ref errMsg))
                {
                    MessageBox.Show("保存成功！如需上报项目，请点击上报按钮");
                }
                else if (errMsg.Equals(string.Empty))
                {
                    MessageBox.Show("保存成功！如需上报项目，请点击上报按钮");
                }
                else
                {
                    MessageBox.Show(errMsg);
                    return;
                }
                this.Close();
            }
            catch (Exception ee)
            {
                // On an exception the form stays open and shows the full exception text, including
                // the stack trace.
                MessageBox.Show("异常！ErrorMsg：" + ee.ToString());
            }
        }

        /// <summary>
        /// Runs the checks, then the state upload, then the state node. Only a failed state upload
        /// stops the flow; reaching the end closes the form.
        /// </summary>
        private void btnupload_Click(object sender, EventArgs e)
        {
            // string.Format fills every {0} with the city name.
            string daxing = "本单位（或个人）在“{0}市建设工程施工图联审信息系统”中提交的所有资料及信息均真实、有效，上传DWF格式施工图与PDF版图纸一致。若提交的任何资料或信息存在虚假或违反国家及{0}市勘察设计企业信息报送和动态管理办法等有关法律法规规定的情况，本单位（个人）自愿接受{0}市城乡建设行政主管部门及其他相关部门依法给予的处罚。\r\n同时郑重承诺：依法诚信经营，切实保证工程勘察设计质量，严格遵守国家及{0}市工程勘察设计市场管理的有关规定。";
            // These cities must acknowledge the truthfulness declaration first. Chongqing
            // additionally refuses upload until the leader has confirmed.
            if (CityName.Contains("重庆") || CityName.Contains("泸州") || CityName.Contains("惠州"))
            {
                if (CityName.Contains("重庆") && !this.lbConfirmed.Visible)
                {
                    MessageBox.Show("项目负责人尚未确认信息，无法执行上报！");
                    return;
                }
                // The box has only an OK button, so it informs but cannot cancel; upload continues
                // once it is dismissed.
                MessageBox.Show(string.Format(daxing, CityName), "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            string errMsg = string.Empty;
            // Sent to both service calls below, so the two records carry the same type value.
            string project_type = "";
            // CensorOrg sends "0" and Approve sends "1". New and any unlisted type send an empty
            // string.
            switch (m_CurrentForAttributes.UserType)
            {
                case UserTypeStatus.CensorOrg:
                    project_type = "0";
                    break;
                case UserTypeStatus.Approve:
                    project_type = "1";
                    break;
                case UserTypeStatus.New:
                    project_type = "";
                    break;
                default:
                    break;
            }
            // The state node is recorded only after the upload state call succeeds.
            if (!m_eiClientService.UploadCensorProjectState(TuShenClient.g_UserInfo.LockNum, TuShenClient.g_UserInfo.FullCorpCode, m_CurrentForAttributes.PrjGuid, project_type, ref errMsg))
            {
                MessageBox.Show("上报失败！" + errMsg);
                return;
            }
            try
            {
                // An exception here is swallowed, so the success message depends only on
                // UploadCensorProjectState.
                bool isSuc= m_eiClientService.AddUploadPrjStateNode(TuShenClient.g_UserInfo.LockNum, TuShenClient.g_UserInfo.FullCorpCode, m_CurrentForAttributes.PrjGuid, m_CurrentForAttributes.CensorPhaseName, project_type, ref errMsg);
            }
            catch
            {
            }
            MessageBox.Show("上报成功！已上报给图审受理，待图审受理以后将无法再进行修改。");
            this.Close();
        }

        /// <summary>
        /// Same save rules as save-and-quit, but the form stays open on every outcome; a false
        /// result with an empty errMsg is still reported as saved.
        /// </summary>
        private void btnnextstep_Click(object sender, EventArgs e)
        {
            // Relies on a page being in the panel; Load always shows the basic-info page first.
            baseForm baseFm = this.panelPrjInfo.Controls[0] as baseForm;
            if (baseFm == null)
            {
                MessageBox.Show("保存成功！如需上报项目，请点击上报按钮");
                return;
            }
            string errMsg=string.Empty;
            if (baseFm.SaveData(ref errMsg))
            {
                MessageBox.Show("保存成功！如需上报项目，请点击上报按钮");
            }
            else
            {
                if (!errMsg.Equals(string.Empty))
                {
                    MessageBox.Show(errMsg);
                }
                else
                {
                    MessageBox.Show("保存成功！如需上报项目，请点击上报按钮");
                }
            }

        }

        /// <summary>
        /// Reachable only in Chongqing for project leaders, since Load reveals the button only in
        /// that case.
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            string errMsg=string.Empty;
            // Sends <root><confirmdrawinginfo PrjGuid CensorPhaseName ConfirmerName
            // ConfirmerID/></root>, identifying the confirmer by the logged-in user's name and ID
            // number.
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            System.Xml.XmlElement root = doc.CreateElement("root");
            doc.AppendChild(root);

            System.Xml.XmlElement confirmInfoEle = doc.CreateElement("confirmdrawinginfo");
            root.AppendChild(confirmInfoEle);
            // The project and stage come from the shared form attributes and the confirmer from
            // the logged-in user, so the record names whoever is signed in.
            confirmInfoEle.SetAttribute("PrjGuid", UploadOperationLogic.baseForm.m_CurrentForAttributes.PrjGuid);
            confirmInfoEle.SetAttribute("CensorPhaseName", UploadOperationLogic.baseForm.m_CurrentForAttributes.CensorPhaseName);
            confirmInfoEle.SetAttribute("ConfirmerName", UploadOperationLogic.TuShenClient.g_UserInfo.UserName);
            confirmInfoEle.SetAttribute("ConfirmerID", UploadOperationLogic.TuShenClient.g_UserInfo.IDNumber);
            // The XML travels as a string through InnerXml, keyed by the lock number like the
            // other service calls.
            if (!m_eiClientService.ConfirmDrawings(TuShenClient.g_UserInfo.LockNum, doc.InnerXml, ref errMsg))
            {
                MessageBox.Show("确认信息失败！ errorMsg:" + errMsg);
            }
            else
            {
                MessageBox.Show("确认成功！");
            }
            // Re-reads the server state after success or failure so the label, and therefore the
            // upload gate, match the server.
            getIsInfoConfirmed();
        }


    }
}
