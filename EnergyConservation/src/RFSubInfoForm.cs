/*
 * A WinForms dialog edits one sub-record tied to a parent GUID and maps its inputs to data purely
 * by control name: a text box "tbX" or combo box "cmbX" pairs with column or key "X". The
 * constructor walks the control tree once into a queue. Loading fills the inputs from a DataRow
 * through that queue, and saving reads them back through it into a name-to-value dictionary.
 * SaveData turns that dictionary into one XML element and passes the XML string to the client
 * service.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace EnergyConservation
{

    /// <summary>
    /// The open mode decides whether a save reuses the row's RFGuid (edit or read) or creates one
    /// (add), and the form's DialogResult tells OK apart from save-and-next.
    /// </summary>
    internal class RFSubInfoForm : UploadOperationLogic.baseForm
    {
        #region 构造函数
        public RFSubInfoForm(string bindingRFInfoGuid)
        {
            InitializeComponent();
            // The queue belongs to this form and is emptied before scanning, so only this form's
            // controls are filled and read.
            formAllTBAndCMBs.Clear();
            checkAllTBAndCMBCtrls(this);
            // This is sent unchanged as the RFInfoGuid key on every save.
            m_bindingRFInfoGuid = bindingRFInfoGuid;
        }

        /// <summary>
        /// Chaining to the other constructor scans the controls first; initializeData depends on
        /// that queue being filled.
        /// </summary>
        public RFSubInfoForm(DataRow drSource, FormOpenState formOpenStates)
            : this(drSource["RFInfoGuid"].ToString())
        {
            initializeData(drSource, formOpenStates);
        }
        #endregion

        #region 属性
        /// <summary>
        /// 更新对应关系
        /// </summary>
        protected Dictionary<string, string> PrjUpdateColumnDic
        {
            get
            {
                if (_PrjUpdateColumnDic == null)
                {
                    // The field is assigned before InitPrjUpdateColumnDic runs, so the getter
                    // calls made inside it return this same dictionary and do not recurse.
                    _PrjUpdateColumnDic = new Dictionary<string, string>();
                    InitPrjUpdateColumnDic();
                }
                return _PrjUpdateColumnDic;
            }
            // A dictionary assigned here skips InitPrjUpdateColumnDic, so it must already hold
            // every key that should be collected; controls whose suffix is missing from it are
            // ignored.
            set
            {
                _PrjUpdateColumnDic = value;
            }
        }
        #endregion
        #region 自定义函数
        /// <summary>
        /// Keys must equal the control names without their prefix (e.g. tbSYAra gives "SYAra"); a
        /// control with no matching key is never sent.
        /// </summary>
        private void InitPrjUpdateColumnDic()
        {
            // Add throws on a duplicate key, so each column name may appear only once in this
            // list.
            PrjUpdateColumnDic.Clear();
            PrjUpdateColumnDic.Add("RFGuid", "");
            PrjUpdateColumnDic.Add("RFInfoGuid", "");
            PrjUpdateColumnDic.Add("FHNumber", "");
            PrjUpdateColumnDic.Add("FloorCountUnderground", "");
            PrjUpdateColumnDic.Add("WarAction", "");
            PrjUpdateColumnDic.Add("FHLevelName", "");
            PrjUpdateColumnDic.Add("OutNumber", "");
            PrjUpdateColumnDic.Add("BuildArea", "");
            PrjUpdateColumnDic.Add("SYAra", "");
            PrjUpdateColumnDic.Add("YBArea", "");
            PrjUpdateColumnDic.Add("YBPerson", "");
        }
        /// <summary>
        /// 遍历对应关系
        /// </summary>
        protected void setValueToUpdateDic()
        {
            string strPre, strLab;
            foreach (Control item in formAllTBAndCMBs)
            {
                // For "tbSYAra" this gives prefix "tb" and label "SYAra"; for a group box such as
                // "gbInfos" it gives "gb" and "Infos".
                strPre = item.Name.Substring(0, 2);
                strLab = item.Name.Substring(2, item.Name.Length - 2);
                // "tb" and "gb" are two-character prefixes and "cmb" is three. "cmbWarAction"
                // starts with "cm", so it is split again into "cmb" and "WarAction".
                if (!strPre.Equals("tb") && !strPre.Equals("gb"))
                {
                    strLab = item.Name.Substring(3, item.Name.Length - 3);
                    strPre = item.Name.Substring(0, 3);
                }
                // Group boxes are queued too, but their suffixes (e.g. "Infos") are not keys, so
                // they are skipped here.
                if (PrjUpdateColumnDic.ContainsKey(strLab))
                {
                    if (strPre.Equals("tb"))
                    {
                        // The text is stored as typed, with no trimming or number check, so an
                        // empty box sends an empty attribute.
                        PrjUpdateColumnDic[strLab] = item.Text;
                    }
                    else if (strPre.Equals("cmb"))
                    {
                        var cmb = item as ComboBox;
                        if (cmb != null)
                        {
                            // The index is stored, not the text. 0 is the blank first item and -1
                            // means nothing is selected, so the Items order must stay fixed or
                            // saved values change meaning.
                            PrjUpdateColumnDic[strLab] = cmb.SelectedIndex.ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recurses depth-first from the form. Labels and buttons never match a prefix, so the
        /// queue ends up with the eleven inputs inside gbInfos plus gbInfos, gbOperation and
        /// gbMain.
        /// </summary>
        private void checkAllTBAndCMBCtrls(Control item)
        {
            for (int i = 0; i < item.Controls.Count; i++)
            {
                // Children are enqueued before their container, so the queue holds every level,
                // including gbInfos itself.
                if (item.Controls[i].HasChildren)
                {
                    checkAllTBAndCMBCtrls(item.Controls[i]);
                }
                string ctrlName = item.Controls[i].Name;
                if (ctrlName.Length >= 2)
                {
                    if (ctrlName.Substring(0, 2).Equals("tb"))
                    {
                        formAllTBAndCMBs.Enqueue(item.Controls[i]);
                    }
                    else if (ctrlName.Substring(0, 3).Equals("cmb"))
                    {
                        formAllTBAndCMBs.Enqueue(item.Controls[i]);
                    }
                    else if (ctrlName.Substring(0, 2).Equals("gb"))
                    {
                        formAllTBAndCMBs.Enqueue(item.Controls[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Must run after the constructor has filled the control queue, which the chained
        /// constructor ensures.
        /// </summary>
        private void initializeData(DataRow drSource, FormOpenState formOpenState)
        {
            // In Add mode RFGuid stays unset, so SaveData creates a new one.
            if (formOpenState != FormOpenState.Add)
            {
                // Edit and read modes keep the row's id, so SaveData sends this RFGuid instead of
                // creating a new one.
                this.RFGuid = drSource["RFGuid"].ToString();
            }
            autoInitTBAndCMBAndGBs(drSource);
            // Read mode locks the inputs and hides both save buttons; only cancel remains.
            if (formOpenState == FormOpenState.Read)
            {
                // Disabling the group box also disables every input inside it.
                gbInfos.Enabled = false;
                btnok.Visible = false;
                btnSaveAndEditNext.Visible = false;
            }
        }

        /// <summary>
        /// Group boxes in the queue match neither branch ("gbI" is not "cmb"), so only text boxes
        /// and combo boxes are filled.
        /// </summary>
        private void autoInitTBAndCMBAndGBs(DataRow drSource)
        {
            string strLab;
            foreach (Control item in formAllTBAndCMBs)
            {
                strLab = string.Empty;
                if (item.Name.Substring(0, 2).Equals("tb"))
                {
                    var tbTemp = item as TextBox;
                    if (tbTemp != null)
                    {
                        strLab = tbTemp.Name.Substring(2, tbTemp.Name.Length - 2);
                        // A column missing from the row leaves the box as the designer left it,
                        // which is empty.
                        if (drSource.Table.Columns.Contains(strLab))
                        {
                            // A null column gives an empty string here, because DBNull converts to
                            // "".
                            tbTemp.Text = drSource[strLab].ToString();
                        }
                    }
                }
                else if (item.Name.Substring(0, 3).Equals("cmb"))
                {
                    var cmbTemp = item as ComboBox;
                    if (cmbTemp != null)
                    {
                        strLab = cmbTemp.Name.Substring(3, cmbTemp.Name.Length - 3);
                        // The IsNull check is needed because Convert.ToInt16 throws on DBNull; a
                        // null column leaves the combo with nothing selected. Example: a stored 3
                        // on cmbFHLevelName selects its fourth item, the third after the blank.
                        if (drSource.Table.Columns.Contains(strLab) && !drSource.IsNull(strLab))
                        {
                            // This expects the column to hold the same index that
                            // setValueToUpdateDic saved.
                            cmbTemp.SelectedIndex = Convert.ToInt16(drSource[strLab]);
                        }
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// Empty until a row supplies it or the first SaveData creates it.
        /// </summary>
        public string RFGuid { get; set; }

        /// <summary>
        /// Holds the id written by the most recent SaveData call.
        /// </summary>
        public string LastSavedRFGuid { get; set; }

        private void setTextBoxEmptyToZero()
        {
            foreach (Control item in this.Controls)
            {
                var tbTemp = item as TextBox;
                if (tbTemp != null && tbTemp.Text.Equals(string.Empty))
                {
                    tbTemp.Text = "0";
                }
            }
        }

        /// <summary>
        /// Returns the service call's result, and strMsg carries back whatever message the service
        /// sets. Each call rereads every input, so changes made since an earlier save are included.
        /// </summary>
        public override bool SaveData(ref string strMsg)
        {
            setValueToUpdateDic();
            // A GUID is created only on the first save. Later saves from the same form reuse it,
            // so they do not add a second record.
            if (string.IsNullOrEmpty(RFGuid))
            {
                RFGuid = System.Guid.NewGuid().ToString();
            }
            LastSavedRFGuid = RFGuid;
            // No control supplies these two keys, so they are set after setValueToUpdateDic.
            PrjUpdateColumnDic["RFGuid"] = LastSavedRFGuid;
            PrjUpdateColumnDic["RFInfoGuid"] = m_bindingRFInfoGuid;
            // The string sent is doc.InnerXml, which has no XML declaration because none is added.
            // SetAttribute escapes the typed text.
            XmlDocument doc = new XmlDocument();
            XmlElement eleRoot = doc.CreateElement("root");
            doc.AppendChild(eleRoot);
            XmlElement eleInfo = doc.CreateElement("RFSubInfo");
            eleRoot.AppendChild(eleInfo);

            // This produces <root><RFSubInfo RFGuid="…" WarAction="2" …/></root>, with one
            // attribute per dictionary key.
            foreach (var item in PrjUpdateColumnDic.Keys)
            {
                eleInfo.SetAttribute(item, PrjUpdateColumnDic[item]);
            }
            // The two values from g_UserInfo are passed through unchanged ahead of the XML.
            return m_eiClientService.AddCensorSubPrjRFInfo(UploadOperationLogic.TuShenClient.g_UserInfo.LockNum,
                UploadOperationLogic.TuShenClient.g_UserInfo.FullCorpCode, doc.InnerXml, ref strMsg);
        }

        #region 窗体事件
        /// <summary>
        /// Load runs after the constructor, so these checks act on top of the open-mode settings
        /// from initializeData. A read-only form ends with only cancel visible.
        /// </summary>
        private void HouseECInfoForm_Load(object sender, EventArgs e)
        {
            // Users of the SensorLevel type can view the form and save it with OK, but cannot edit
            // it or use save-and-next.
            if (m_CurrentForAttributes.UserType.Equals(UploadOperationLogic.baseForm.UserTypeStatus.SensorLevel))
            {
                this.btnSaveAndEditNext.Visible = false;
                this.gbInfos.Enabled = false;
            }
            if (m_CurrentForAttributes.IsReadOnly)
            {
                this.btnSaveAndEditNext.Visible = false;
                this.gbInfos.Enabled = false;
                this.btnok.Visible = false;
            }
        }

        private void btncancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void toolStripBtnAdd_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region 成员
        //保存所有的输入控件
        private Queue<Control> formAllTBAndCMBs = new Queue<Control>();
        /// <summary>
        /// Set once in the constructor and never changed afterwards.
        /// </summary>
        private string m_bindingRFInfoGuid;
        // 更新对应关系
        private Dictionary<string, string> _PrjUpdateColumnDic;
        #endregion

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// components is disposed only when disposing is true and it has been created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every input name here is also a data key, so renaming a tb or cmb control breaks both
        /// loading and saving for that field. The three buttons carry DialogResult values OK, Retry
        /// and Cancel, which close the form when it is shown modally. The combo box Items lists
        /// begin with a blank entry at index 0.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.gbInfos = new System.Windows.Forms.GroupBox();
            this.tbFloorCountUnderground = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbFHLevelName = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cmbWarAction = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbYBPerson = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tbSYAra = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbYBArea = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbBuildArea = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbOutNumber = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbFHNumber = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.gbOperation = new System.Windows.Forms.GroupBox();
            this.btncancel = new System.Windows.Forms.Button();
            this.btnSaveAndEditNext = new System.Windows.Forms.Button();
            this.btnok = new System.Windows.Forms.Button();
            this.gbMain.SuspendLayout();
            this.gbInfos.SuspendLayout();
            this.gbOperation.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.gbInfos);
            this.gbMain.Controls.Add(this.gbOperation);
            this.gbMain.Location = new System.Drawing.Point(12, 12);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(753, 415);
            this.gbMain.TabIndex = 0;
            this.gbMain.TabStop = false;
            // 
            // gbInfos
            // 
            this.gbInfos.Controls.Add(this.tbFloorCountUnderground);
            this.gbInfos.Controls.Add(this.label9);
            this.gbInfos.Controls.Add(this.cmbFHLevelName);
            this.gbInfos.Controls.Add(this.label12);
            this.gbInfos.Controls.Add(this.cmbWarAction);
            this.gbInfos.Controls.Add(this.label7);
            this.gbInfos.Controls.Add(this.tbYBPerson);
            this.gbInfos.Controls.Add(this.label8);
            this.gbInfos.Controls.Add(this.tbSYAra);
            this.gbInfos.Controls.Add(this.label4);
            this.gbInfos.Controls.Add(this.tbYBArea);
            this.gbInfos.Controls.Add(this.label5);
            this.gbInfos.Controls.Add(this.tbBuildArea);
            this.gbInfos.Controls.Add(this.label6);
            this.gbInfos.Controls.Add(this.tbOutNumber);
            this.gbInfos.Controls.Add(this.label3);
            this.gbInfos.Controls.Add(this.tbFHNumber);
            this.gbInfos.Controls.Add(this.label2);
            this.gbInfos.Controls.Add(this.label1);
            this.gbInfos.Location = new System.Drawing.Point(0, 0);
            this.gbInfos.Name = "gbInfos";
            this.gbInfos.Size = new System.Drawing.Size(753, 347);
            this.gbInfos.TabIndex = 59;
            this.gbInfos.TabStop = false;
            // 
            // tbFloorCountUnderground
            // 
            this.tbFloorCountUnderground.Location = new System.Drawing.Point(555, 100);
            this.tbFloorCountUnderground.Name = "tbFloorCountUnderground";
            this.tbFloorCountUnderground.Size = new System.Drawing.Size(138, 21);
            this.tbFloorCountUnderground.TabIndex = 79;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(413, 104);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(89, 12);
            this.label9.TabIndex = 78;
            this.label9.Text = "位于地下层数：";
            // 
            // cmbFHLevelName
            // 
            this.cmbFHLevelName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFHLevelName.FormattingEnabled = true;
            this.cmbFHLevelName.Items.AddRange(new object[] {
            "",
            "6度",
            "7度",
            "8度",
            "9度",
            "10度",
            "非抗震设防"});
            this.cmbFHLevelName.Location = new System.Drawing.Point(555, 148);
            this.cmbFHLevelName.Name = "cmbFHLevelName";
            this.cmbFHLevelName.Size = new System.Drawing.Size(138, 20);
            this.cmbFHLevelName.TabIndex = 77;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(413, 152);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(89, 12);
            this.label12.TabIndex = 76;
            this.label12.Text = "防护(化)等级：";
            // 
            // cmbWarAction
            // 
            this.cmbWarAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWarAction.FormattingEnabled = true;
            this.cmbWarAction.Items.AddRange(new object[] {
            "",
            "指挥工程",
            "医疗救护工程",
            "防空专业队工程",
            "人员掩蔽工程",
            "人防配套工程"});
            this.cmbWarAction.Location = new System.Drawing.Point(116, 148);
            this.cmbWarAction.Name = "cmbWarAction";
            this.cmbWarAction.Size = new System.Drawing.Size(138, 20);
            this.cmbWarAction.TabIndex = 75;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(25, 152);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 74;
            this.label7.Text = "战时功能：";
            // 
            // tbYBPerson
            // 
            this.tbYBPerson.Location = new System.Drawing.Point(116, 292);
            this.tbYBPerson.Name = "tbYBPerson";
            this.tbYBPerson.Size = new System.Drawing.Size(138, 21);
            this.tbYBPerson.TabIndex = 73;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(25, 296);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 72;
            this.label8.Text = "掩蔽人数：";
            // 
            // tbSYAra
            // 
            this.tbSYAra.Location = new System.Drawing.Point(116, 244);
            this.tbSYAra.Name = "tbSYAra";
            this.tbSYAra.Size = new System.Drawing.Size(138, 21);
            this.tbSYAra.TabIndex = 71;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(25, 248);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 12);
            this.label4.TabIndex = 70;
            this.label4.Text = "使用面积(㎡)：";
            // 
            // tbYBArea
            // 
            this.tbYBArea.Location = new System.Drawing.Point(555, 244);
            this.tbYBArea.Name = "tbYBArea";
            this.tbYBArea.Size = new System.Drawing.Size(138, 21);
            this.tbYBArea.TabIndex = 69;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(413, 248);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(89, 12);
            this.label5.TabIndex = 68;
            this.label5.Text = "掩蔽面积(㎡)：";
            // 
            // tbBuildArea
            // 
            this.tbBuildArea.Location = new System.Drawing.Point(555, 196);
            this.tbBuildArea.Name = "tbBuildArea";
            this.tbBuildArea.Size = new System.Drawing.Size(138, 21);
            this.tbBuildArea.TabIndex = 67;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(413, 200);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(89, 12);
            this.label6.TabIndex = 66;
            this.label6.Text = "建筑面积(㎡)：";
            // 
            // tbOutNumber
            // 
            this.tbOutNumber.Location = new System.Drawing.Point(116, 196);
            this.tbOutNumber.Name = "tbOutNumber";
            this.tbOutNumber.Size = new System.Drawing.Size(138, 21);
            this.tbOutNumber.TabIndex = 65;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(25, 200);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 64;
            this.label3.Text = "出入口数量：";
            // 
            // tbFHNumber
            // 
            this.tbFHNumber.Location = new System.Drawing.Point(116, 100);
            this.tbFHNumber.Name = "tbFHNumber";
            this.tbFHNumber.Size = new System.Drawing.Size(138, 21);
            this.tbFHNumber.TabIndex = 61;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(25, 104);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 60;
            this.label2.Text = "防护单元：";
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 27F);
            this.label1.Location = new System.Drawing.Point(180, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(411, 36);
            this.label1.TabIndex = 59;
            this.label1.Text = "人防工程设计情况一览表";
            // 
            // gbOperation
            // 
            this.gbOperation.Controls.Add(this.btncancel);
            this.gbOperation.Controls.Add(this.btnSaveAndEditNext);
            this.gbOperation.Controls.Add(this.btnok);
            this.gbOperation.Location = new System.Drawing.Point(0, 353);
            this.gbOperation.Name = "gbOperation";
            this.gbOperation.Size = new System.Drawing.Size(753, 47);
            this.gbOperation.TabIndex = 58;
            this.gbOperation.TabStop = false;
            // 
            // btncancel
            // 
            this.btncancel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btncancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btncancel.Location = new System.Drawing.Point(663, 9);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(89, 34);
            this.btncancel.TabIndex = 56;
            this.btncancel.Text = "取消";
            this.btncancel.UseVisualStyleBackColor = true;
            // 
            // btnSaveAndEditNext
            // 
            this.btnSaveAndEditNext.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnSaveAndEditNext.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.btnSaveAndEditNext.Location = new System.Drawing.Point(310, 9);
            this.btnSaveAndEditNext.Name = "btnSaveAndEditNext";
            this.btnSaveAndEditNext.Size = new System.Drawing.Size(117, 34);
            this.btnSaveAndEditNext.TabIndex = 57;
            this.btnSaveAndEditNext.Text = "保存并填写下一项";
            this.btnSaveAndEditNext.UseVisualStyleBackColor = true;
            // 
            // btnok
            // 
            this.btnok.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnok.Location = new System.Drawing.Point(1, 9);
            this.btnok.Name = "btnok";
            this.btnok.Size = new System.Drawing.Size(89, 34);
            this.btnok.TabIndex = 55;
            this.btnok.Text = "保存并关闭";
            this.btnok.UseVisualStyleBackColor = true;
            // 
            // RFSubInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(784, 436);
            this.Controls.Add(this.gbMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RFSubInfoForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "人防工程设计情况一览表";
            this.Load += new System.EventHandler(this.HouseECInfoForm_Load);
            this.gbMain.ResumeLayout(false);
            this.gbInfos.ResumeLayout(false);
            this.gbInfos.PerformLayout();
            this.gbOperation.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The tb and cmb field names below must match the Name strings set in InitializeComponent,
        /// since loading and saving go by those names.
        /// </summary>
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Button btncancel;
        private System.Windows.Forms.Button btnok;
        private System.Windows.Forms.Button btnSaveAndEditNext;
        private System.Windows.Forms.GroupBox gbInfos;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gbOperation;
        private System.Windows.Forms.TextBox tbFHNumber;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbOutNumber;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbBuildArea;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbSYAra;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbYBArea;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbFloorCountUnderground;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cmbFHLevelName;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cmbWarAction;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbYBPerson;
        private System.Windows.Forms.Label label8;
    }
}
