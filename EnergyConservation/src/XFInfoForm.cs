/*
 * Edits one fire-protection design record by matching controls to record columns purely by name: a
 * text box "tbX", combo box "cmbX" or group box "gbX" maps to column "X". The constructor collects
 * those controls once into a queue. initializeData pushes a DataRow's values into them, and
 * SaveData pulls them back into a column dictionary and sends it to the service as one XML
 * element. Combo boxes store their selected index and radio groups the position of the checked
 * button in the group's Controls collection, so reordering items or buttons changes what stored
 * numbers mean. Read-only and review-user states disable the input area and hide save buttons.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using UploadOperationLogic;
using TuShenClient = UploadOperationLogic.TuShenClient;

namespace EnergyConservation
{
    /// <summary>
    /// 消防信息表
    /// </summary>
    internal partial class XFInfoForm : baseForm
    {
        #region 构造函数
        public XFInfoForm()
        {
            InitializeComponent();
            // The queue belongs to this form and is emptied here before its controls are
            // collected.
            formAllTBAndCMBs.Clear();
            // Collection runs after InitializeComponent so every designer control exists. Loading
            // and saving both walk this queue, so a control missing from it is neither filled nor
            // saved.
            this.checkAllTBAndCMBCtrls(this);
        }

        /// <summary>
        /// 供初始化或编辑界面
        /// </summary>
        /// <param name="drSource">行数据</param>
        /// <param name="formOpenStates">FormOpenState,如新建、编辑或浏览状态</param>
        public XFInfoForm(DataRow drSource, baseForm.FormOpenState formOpenStates)
            : this()
        {
            initializeData(drSource, formOpenStates);
        }
        #endregion

        /// <summary>
        /// Guid of the chosen sub-project. SaveData writes it into SubPrjGuid; it is set from the
        /// loaded row or from the selection dialog.
        /// </summary>
        private string bindingSubPrjGuid;

        private Dictionary<string, string> _PrjUpdateColumnDic;

        //对应数据表结构字段
        protected Dictionary<string, string> PrjUpdateColumnDic
        {
            get
            {
                if (_PrjUpdateColumnDic == null)
                {
                    _PrjUpdateColumnDic = new Dictionary<string, string>();
                    // Init runs after the field is assigned, so its own use of the property
                    // reaches the existing dictionary instead of recursing. PrjGuid and
                    // censorPhaseName are captured from the shared attributes at this first
                    // access.
                    InitPrjUpdateColumnDic();
                }
                return _PrjUpdateColumnDic;
            }
            set { _PrjUpdateColumnDic = value; }
        }

        /// <summary>
        /// 初始化添加数据时所用字典，与数据表结构对应
        /// </summary>
        private void InitPrjUpdateColumnDic()
        {
            PrjUpdateColumnDic.Clear();

            // These keys are the full set of saved columns: a control value is stored only when
            // its derived name is one of them, and every entry but the two project values starts
            // empty.
            PrjUpdateColumnDic.Add("XFGuid", "");
            PrjUpdateColumnDic.Add("PrjGuid", baseForm.m_CurrentForAttributes.PrjGuid);
            PrjUpdateColumnDic.Add("censorPhaseName", baseForm.m_CurrentForAttributes.CensorPhaseName);
            PrjUpdateColumnDic.Add("SubPrjGuid", "");
            PrjUpdateColumnDic.Add("subprjname", "");
            PrjUpdateColumnDic.Add("xfsy", "");
            PrjUpdateColumnDic.Add("xfydfh", "");
            PrjUpdateColumnDic.Add("xfbydy", "");
            PrjUpdateColumnDic.Add("xfyjdy", "");

            #region 消防设施
            PrjUpdateColumnDic.Add("fhfgss", "");
            PrjUpdateColumnDic.Add("xfsxt", "");
            PrjUpdateColumnDic.Add("hzzdbjxt", "");
            PrjUpdateColumnDic.Add("zdpsmhxt", "");
            PrjUpdateColumnDic.Add("qtmhxt", "");
            PrjUpdateColumnDic.Add("pmmhxt", "");
            PrjUpdateColumnDic.Add("spwxt", "");
            PrjUpdateColumnDic.Add("gfmhxt", "");
            PrjUpdateColumnDic.Add("mhqpz", "");
            PrjUpdateColumnDic.Add("fpyxt", "");
            PrjUpdateColumnDic.Add("sszsbz", "");
            PrjUpdateColumnDic.Add("yjzm", "");
            PrjUpdateColumnDic.Add("yjgb", "");
            #endregion

            #region 储罐
            PrjUpdateColumnDic.Add("szwz", "");
            PrjUpdateColumnDic.Add("zrl", "");
            PrjUpdateColumnDic.Add("ssxs", "");
            PrjUpdateColumnDic.Add("ccxs", "");
            PrjUpdateColumnDic.Add("ccwzmc", "");
            #endregion

            #region 隧道
            PrjUpdateColumnDic.Add("ssxs1", "");
            PrjUpdateColumnDic.Add("sdzc", "");
            #endregion

            #region 堆场
            PrjUpdateColumnDic.Add("cl", "");
            PrjUpdateColumnDic.Add("dcccwzmc", "");
            #endregion

            #region 建筑保温
            PrjUpdateColumnDic.Add("cllb", "");
            PrjUpdateColumnDic.Add("bwcs", "");
            PrjUpdateColumnDic.Add("syxz", "");
            PrjUpdateColumnDic.Add("yyyt", "");
            #endregion

            #region 装修工程
            PrjUpdateColumnDic.Add("zxbw", "");
            PrjUpdateColumnDic.Add("zxmj", "");
            PrjUpdateColumnDic.Add("zxcs", "");
            PrjUpdateColumnDic.Add("zxsyxz", "");
            PrjUpdateColumnDic.Add("zxyyyt", "");
            #endregion
        }

        /// <summary>
        /// Copies control values into the dictionary. Controls whose derived key is not a column,
        /// such as gbMain giving "Main", are ignored.
        /// </summary>
        protected void setValueToUpdateDic()
        {
            Control item;
            string tagItemText, tagItemName;

            foreach (Control item_loopVariable in formAllTBAndCMBs)
            {
                item = item_loopVariable;
                tagItemText = item.Name.Substring(0, 2);
                tagItemName = item.Name.Substring(2, item.Name.Length - 2);
                // Any name not starting with tb or gb is split after three letters, which for the
                // queued controls means cmb.
                if (!(tagItemText.Equals("tb") || tagItemText.Equals("gb")))//处理选项框是三字母的
                {
                    tagItemName = item.Name.Substring(3, item.Name.Length - 3);
                    tagItemText = item.Name.Substring(0, 3);
                }

                if (PrjUpdateColumnDic.ContainsKey(tagItemName))
                {
                    if (tagItemText.Equals("tb"))
                    {
                        PrjUpdateColumnDic[tagItemName] = item.Text;
                    }
                    else if (tagItemText.Equals("gb"))
                    {
                        PrjUpdateColumnDic[tagItemName] = this.autoGetCbValueWhenGreaterThan2(item);
                    }
                    else if (tagItemText.Equals("cmb"))
                    {
                        ComboBox combobox = item as ComboBox;
                        if (combobox != null)
                        {
                            // The index, not the text, is stored: choosing 二级 in cmbxfydfh gives
                            // "2", and with nothing selected SelectedIndex is -1, giving "-1".
                            PrjUpdateColumnDic[tagItemName] = combobox.SelectedIndex.ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Holds every tb, cmb and gb control found in the form's control tree, in discovery order.
        /// </summary>
        private Queue<Control> formAllTBAndCMBs = new Queue<Control>();

        /// <summary>
        /// 筛选所有的文本框和下拉菜单控件
        /// </summary>
        /// <param name="item">控件</param>
        private void checkAllTBAndCMBCtrls(Control item)
        {
            // Depth-first: a control's descendants are enqueued before the control itself, so
            // gbInfos follows all the controls inside it.
            for (int i = 0; i < item.Controls.Count; i++)
            {
                if (item.Controls[i].HasChildren == true)
                {
                    this.checkAllTBAndCMBCtrls(item.Controls[i]);
                }

                string ctrlName = item.Controls[i].Name;
                // Only the name prefix decides membership. Labels, buttons, radio buttons and
                // groupBoxN containers do not match, though their children are still searched.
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

        private void initializeData(DataRow drSource, baseForm.FormOpenState formOpenState)
        {
            // A new record keeps XFGuid empty so SaveData generates one, while the row still
            // supplies the sub-project Guid the record starts bound to.
            if (formOpenState != baseForm.FormOpenState.m_New)
            {
                this.XFGuid = drSource["XFGuid"].ToString();
            }
            bindingSubPrjGuid = drSource["SubPrjGuid"].ToString();
            this.autoInitTBAndCMBAndGBs(drSource);

            // Disabling gbInfos disables every input control inside it; both save buttons are
            // hidden and cancel stays usable.
            if (formOpenState == baseForm.FormOpenState.mReadOnly)
            {
                this.gbInfos.Enabled = false;
                this.btnok.Visible = false;
                this.btnSaveAndEditNext.Visible = false;
            }
        }

        /// <summary>
        /// 自动初始化所有文本框和下拉菜单控件
        /// </summary>
        /// <param name="drSource">行数据</param>
        private void autoInitTBAndCMBAndGBs(DataRow drSource)
        {
            string sourceName = string.Empty;
            TextBox tb;
            ComboBox cmb;
            GroupBox gb;
            foreach (Control item in formAllTBAndCMBs)
            {
                sourceName = string.Empty;
                if (item.Name.Substring(0, 2).Equals("tb"))
                {
                    tb = item as TextBox;
                    if (tb != null)
                    {
                        sourceName = tb.Name.Substring(2, tb.Name.Length - 2);
                        // Columns missing from the row leave the control in its designer state, so
                        // a row with only some columns fills only those controls.
                        if (drSource.Table.Columns.Contains(sourceName))
                        {
                            tb.Text = drSource[sourceName].ToString();
                        }
                    }
                }
                else if (item.Name.Substring(0, 3).Equals("cmb"))
                {
                    cmb = item as ComboBox;
                    if (cmb != null)
                    {
                        sourceName = cmb.Name.Substring(3, cmb.Name.Length - 3);
                        if (drSource.Table.Columns.Contains(sourceName) && drSource[sourceName] != DBNull.Value)
                        {
                            // The column must hold a number. A non-numeric value, or an index
                            // outside the item list, throws here.
                            cmb.SelectedIndex = Convert.ToInt16(drSource[sourceName]);
                        }
                    }
                }
                else if (item.Name.Substring(0, 2).Equals("gb"))
                {
                    gb = item as GroupBox;
                    if (gb != null)
                    {
                        sourceName = gb.Name.Substring(2, gb.Name.Length - 2);
                        if (drSource.Table.Columns.Contains(sourceName))
                        {
                            // The stored number picks the radio button by position in the group's
                            // Controls. For example, "1" in gbhzzdbjxt checks radioButton4 (无)
                            // because radioButton3 was added first.
                            this.autoCheckRbWhenGreaterThan2(gb, drSource[sourceName].ToString());
                        }
                    }
                }
            }
        }


        private void autoCheckRbWhenGreaterThan2(Control groupBox, string value)
        {
            // An empty or null column value falls back to position 0. A number past the group's
            // button count makes the Controls index throw.
            if (string.IsNullOrEmpty(value))
            {
                value = "0";
            }
            RadioButton rb = groupBox.Controls[Convert.ToInt16(value)] as RadioButton;
            rb.Checked = true;
        }

        #region 公用属性

        public string XFGuid { get; set; }
        public string LastSavedXFGuid { get; set; }
        #endregion

        private void setTextBoxEmptyToZero()
        {
            TextBox tbs;
            foreach (Control item in this.Controls)
            {
                tbs = item as TextBox;
                if (tbs != null && tbs.Text.Equals(string.Empty))
                {
                    tbs.Text = "0";
                }
            }
        }

        /// <summary>
        /// 保存消防信息
        /// </summary>
        /// <param name="strMsg">反馈参数</param>
        /// <returns>是否成功保存</returns>
        public override bool SaveData(ref string strMsg)
        {
            this.setValueToUpdateDic();


            // The first save of a new record creates the Guid and keeps it on the form, so later
            // saves from the same form instance reuse it.
            if (string.IsNullOrEmpty(this.XFGuid))
            {
                this.XFGuid = Guid.NewGuid().ToString();
            }
            // LastSavedXFGuid is set before the service call, so it holds the Guid even when that
            // call reports failure.
            this.LastSavedXFGuid = this.XFGuid;
            PrjUpdateColumnDic["XFGuid"] = this.LastSavedXFGuid;
            PrjUpdateColumnDic["SubPrjGuid"] = bindingSubPrjGuid;
            // Output has the form <root><XFInfo XFGuid="..." PrjGuid="..." .../></root>, one
            // attribute per dictionary key, with SetAttribute escaping the values.
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            System.Xml.XmlElement root = xmlDoc.CreateElement("root");
            xmlDoc.AppendChild(root);

            System.Xml.XmlElement colNode = xmlDoc.CreateElement("XFInfo");
            root.AppendChild(colNode);

            foreach (string key in PrjUpdateColumnDic.Keys)
            {
                colNode.SetAttribute(key, PrjUpdateColumnDic[key]);
            }

            // The return value and strMsg come straight from the service call; the 0 argument is
            // passed unchanged.
            return m_eiClientService.AddCensorXFRFFLInfo(TuShenClient.g_UserInfo.LockNum, TuShenClient.g_UserInfo.FullCorpCode, xmlDoc.InnerXml, 0, ref strMsg);
        }

        private string autoGetCbValueWhen2(Control groupBox)
        {
            RadioButton rb = groupBox.Controls[0] as RadioButton;
            if (rb.Checked)
            {
                return "1";
            }
            else
            {
                return "0";
            }
        }

        /// <summary>
        /// Returns the position of the first checked button. A group with none checked also returns
        /// "0", the same value as its first button. In gbqtmhxt, for example, position 0 is
        /// radioButton28 (其他) and 4 is radioButton8 (无).
        /// </summary>
        private string autoGetCbValueWhenGreaterThan2(Control groupBox)
        {
            for (int i = 0; i < groupBox.Controls.Count; i++)
            {
                RadioButton rb = groupBox.Controls[i] as RadioButton;
                if (rb.Checked)
                {
                    return i.ToString();
                }
            }
            return "0";
        }

        /// <summary>
        /// Runs after the constructors, so these checks apply on top of any state set by
        /// initializeData. Review users keep btnok visible, while the read-only flag hides it as
        /// well.
        /// </summary>
        private void HouseECInfoForm_Load(object sender, EventArgs e)
        {
            //图审用户仅限浏览
            if (baseForm.m_CurrentForAttributes.UserType.Equals(UserTypeStatus.mTuShenUser))
            {
                this.btnSaveAndEditNext.Visible = false;
                this.gbInfos.Enabled = false;
            }

            if (baseForm.m_CurrentForAttributes.IsReadOnly)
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

        private void btnSelectSubPrj_Click(object sender, EventArgs e)
        {
            SelectSubPrjForm subPrjDlg = new SelectSubPrjForm();
            // Only an OK result rebinds: a cancelled dialog leaves the previous sub-project Guid
            // and name in place. The name box is read-only, so this and the loaded row are its
            // only sources.
            if (subPrjDlg.ShowDialog().Equals(DialogResult.OK))
            {
                bindingSubPrjGuid = subPrjDlg.selectedSubPrjGuid;
                tbsubprjname.Text = subPrjDlg.selectedSubPrjName;
            }
        }

    }
}
