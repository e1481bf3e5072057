/*
 * Edits one lightning-protection record for a selected building by mapping form controls to data
 * columns through their names. The constructor walks the control tree and queues every control
 * whose name starts with "tb", "cmb" or "gb"; that queue then drives both loading and saving. When
 * loading, the text after the prefix is looked up as a column of the source row. When saving, the
 * same text is looked up as a key of PrjUpdateColumnDic, and the values are sent to the client
 * service as XML attributes. Text boxes carry their text, combo boxes their selected index, and
 * group boxes the index of their checked radio button.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using UploadOperationLogic;

namespace EnergyConservation
{
    internal partial class FLInfoForm : UploadOperationLogic.baseForm
    {
        public FLInfoForm()
        {
            InitializeComponent();
            //构造函数中初始化操作
            //所有界面操作一律放到InitializeComponent()完成后，经测试InitializeComponent()中界面操作会失效
            formAllTBAndCMBs.Clear();
            // The queue must be filled before initializeData runs, because the chained constructor
            // reads it to copy row values into the controls.
            checkAllTBAndCMBCtrls(this);
        }

        public FLInfoForm(DataRow drSource, baseForm.FormOpenState formOpenStates)
            : this()
        {
            // The parameterless constructor runs first through this(), so the controls exist and
            // are queued before data is assigned.
            initializeData(drSource, formOpenStates);
        }

        #region 属性
        /// <summary>
        /// Identifies the record; it stays empty in add state until SaveData generates it.
        /// </summary>
        public string FLGuid 
        {
            get;
            set;
        }

        /// <summary>
        /// Set on every save to the id that was written, so code holding the form can read which
        /// record was stored.
        /// </summary>
        public string LastSavedFLGuid
        {
            get;
            set;
        }
        #endregion

        #region 变量

        /// <summary>
        /// Holds the building id that is saved as SubPrjGuid; it is filled from the source row and
        /// replaced when a building is picked in the selection dialog.
        /// </summary>
        private string bindingSubPrjGuid;
        private Dictionary<String, String> _PrjUpdateColumnDic;
        #endregion

        #region 重写基类属性
        protected Dictionary<String, String> PrjUpdateColumnDic
        {
            get
            {
                if (_PrjUpdateColumnDic == null)
                {
                    // The field is assigned before InitPrjUpdateColumnDic runs, because that
                    // method reads this property again; the null check then fails and the getter
                    // does not recurse.
                    _PrjUpdateColumnDic = new Dictionary<String, String>();
                    InitPrjUpdateColumnDic();
                }
                return _PrjUpdateColumnDic;
            }
            set
            {
                _PrjUpdateColumnDic = value;
            }
        }

        #endregion

        #region 重写基类方法

        /// <summary>
        /// 初始化需要更新的字段（用于初始化化时加载查询数据 及 直接创建自动保存）
        /// </summary>
        private void InitPrjUpdateColumnDic()
        {
            PrjUpdateColumnDic.Clear();
            PrjUpdateColumnDic.Add("FLGuid", "");
            // PrjGuid and censorPhaseName are captured from the shared current attributes only
            // when the dictionary is first built, and they are never read back from controls.
            PrjUpdateColumnDic.Add("PrjGuid", baseForm.m_CurrentForAttributes.PrjGuid);
            PrjUpdateColumnDic.Add("censorPhaseName", baseForm.m_CurrentForAttributes.CensorPhaseName);
            // FLGuid and SubPrjGuid have no matching control and are filled in by SaveData, while
            // subprjname is filled from tbsubprjname.
            PrjUpdateColumnDic.Add("SubPrjGuid", "");
            PrjUpdateColumnDic.Add("subprjname", "");
            PrjUpdateColumnDic.Add("gcxz", "");
            PrjUpdateColumnDic.Add("npjlbr", ""); 
            PrjUpdateColumnDic.Add("nyjljcs", ""); 
            PrjUpdateColumnDic.Add("jzfllb", "");   
            PrjUpdateColumnDic.Add("dzxxxtldfhdj", "");   
            PrjUpdateColumnDic.Add("jsq", "");
            PrjUpdateColumnDic.Add("yxx", "");
            PrjUpdateColumnDic.Add("jdzz", "");
            PrjUpdateColumnDic.Add("spjsd", "");
            PrjUpdateColumnDic.Add("jsmchmqjd", "");
            PrjUpdateColumnDic.Add("wdxxbffhcs", "");
            PrjUpdateColumnDic.Add("zddwjdzz", "");
            PrjUpdateColumnDic.Add("jbddwljdyl", "");
            PrjUpdateColumnDic.Add("lpzjjclj", "");
            PrjUpdateColumnDic.Add("pdxt", "");
            PrjUpdateColumnDic.Add("dtxt", "");
            PrjUpdateColumnDic.Add("dzxt", "");
            PrjUpdateColumnDic.Add("fjchkbdycs", "");
            PrjUpdateColumnDic.Add("sylbyjszwz", "");
            PrjUpdateColumnDic.Add("sylbejszwz", "");
            PrjUpdateColumnDic.Add("sylbsjszwz", "");
            PrjUpdateColumnDic.Add("qtflcs", "");
        }

        /// <summary>
        /// 将界面上改变的量赋值到保存表中
        /// </summary>
        protected void setValueToUpdateDic()
        {
            string strCtrType, strColumnName;
            foreach (Control c in formAllTBAndCMBs)
            {
                strCtrType = c.Name.Substring(0, 2);
                // The first guess assumes a two-letter prefix; for "cmbjsq" it gives type "cm",
                // and the next branch corrects that to type "cmb" and column "jsq".
                strColumnName = c.Name.Substring(2, c.Name.Length - 2);

                if (!strCtrType.Equals("tb") && !strCtrType.Equals("gb"))
                {
                    strColumnName = c.Name.Substring(3, c.Name.Length - 3);
                    strCtrType = c.Name.Substring(0, 3);
                }

                // Controls whose name has no matching key are skipped, for example gbMain, whose
                // remainder "Main" is not a key.
                if (PrjUpdateColumnDic.ContainsKey(strColumnName))
                {
                    if (strCtrType.Equals("tb"))
                    {
                        PrjUpdateColumnDic[strColumnName] = c.Text;
                    }
                    else if (strCtrType.Equals("gb"))
                    {
                        // For gbspjsd, radioButton30 ("有") was added first and radioButton32 ("无")
                        // second, so a checked "无" is stored as "1".
                        PrjUpdateColumnDic[strColumnName] = autoGetCbValueWhenGreaterThan2(c);
                    }
                    else if (strCtrType.Equals("cmb"))
                    {
                        ComboBox cmbtemp = c as ComboBox;
                        if (cmbtemp != null)
                        {
                            // The index is stored, not the item text, so reordering the designer's
                            // Items list changes the meaning of saved values; the empty first item
                            // is index 0.
                            PrjUpdateColumnDic[strColumnName] = cmbtemp.SelectedIndex.ToString();
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 获取所有编辑控件
        /// </summary>
        /// <param name="item"></param>
        private void checkAllTBAndCMBCtrls(Control item)
        {
            for (int i = 0; i < item.Controls.Count; i++)
            {
                if (item.Controls[i].HasChildren)
                {
                    // Children are queued before their parent because of the recursion, and the
                    // queue keeps that depth-first order for both the load pass and the save pass.
                    checkAllTBAndCMBCtrls(item.Controls[i]);
                }
                string strName = item.Controls[i].Name;
                if (strName.Length >= 2)
                {
                    if (strName.Substring(0, 2).Equals("tb"))
                    {
                        formAllTBAndCMBs.Enqueue(item.Controls[i]);
                    }
                    else if (strName.Substring(0, 3).Equals("cmb"))
                    {
                        formAllTBAndCMBs.Enqueue(item.Controls[i]);
                    }
                    else if (strName.Substring(0, 2).Equals("gb"))
                    {
                        formAllTBAndCMBs.Enqueue(item.Controls[i]);
                    }
                }
            }
        }

        #region 自动初始化界面数据
        /// <summary>
        /// 自动初始化界面数据
        /// 要求该方法中字段名称相同的情况下获取的前提是 字段相同保存到界面的空间名称也必须相同（除去开头2个或3个字母...）  xzc转到 zc
        /// </summary>
        /// <param name="drSource">原始数据</param>
        private void initializeData(DataRow drSource, UploadOperationLogic.baseForm.FormOpenState formOpenState)
        {
            // In add state the row's FLGuid is ignored, which leaves FLGuid empty so that SaveData
            // creates a new id.
            if (formOpenState != UploadOperationLogic.baseForm.FormOpenState.添加状态)
            {
                this.FLGuid = drSource["FLGuid"].ToString();
            }
            
            bindingSubPrjGuid = drSource["SubPrjGuid"].ToString();
            
            autoInitTBAndCMBAndGBs(drSource);

            if (formOpenState == UploadOperationLogic.baseForm.FormOpenState.浏览状态)
            {
                // Browse state disables the whole input area, but cancel stays visible so the
                // dialog can still be closed.
                this.gbInfos.Enabled = false;
                this.btnok.Visible = false;
                this.btnSaveAndEditNext.Visible = false;
            }
        }

        /// <summary>
        /// 将原始数据 自动赋给界面上的 tb cmb gb控件
        /// 要求原始数据中字段名称必须保持 与 数据库中名称相同
        /// </summary>
        /// <param name="drSource">原始数据</param>
        private void autoInitTBAndCMBAndGBs(DataRow drSource)
        {
            //遍历保存的 控件
            string strTemp;
            foreach (Control c in formAllTBAndCMBs)
            {
                strTemp = string.Empty;
                if (c.Name.Substring(0, 2).Equals("tb"))
                {
                    TextBox t = c as TextBox;
                    if (t != null)
                    {
                        strTemp = t.Name.Substring(2, t.Name.Length - 2);
                        // Columns missing from the row leave the control at its designer default,
                        // so a partial row loads without errors.
                        if (drSource.Table.Columns.Contains(strTemp))
                        {
                            t.Text = drSource[strTemp].ToString();
                        }
                    }
                }
                else if (c.Name.Substring(0, 3).Equals("cmb"))
                {
                    ComboBox com = c as ComboBox;
                    if (com != null)
                    {
                        strTemp = com.Name.Substring(3, com.Name.Length - 3);
                        // DBNull is skipped, so the combo keeps its designer selection (none); a
                        // stored "3" in jsq selects "接闪线".
                        if (drSource.Table.Columns.Contains(strTemp) && drSource[strTemp] != DBNull.Value)
                        {
                            com.SelectedIndex = Convert.ToInt16(drSource[strTemp]);
                        }
                    }
                }
                else if (c.Name.Substring(0, 2).Equals("gb"))
                {
                    //当为gb控件的时候 需要判断他cbx有多少个 radio
                    GroupBox gb = c as GroupBox;
                    if (gb != null)
                    {
                        strTemp = gb.Name.Substring(2, gb.Name.Length - 2);
                        if (drSource.Table.Columns.Contains(strTemp))
                        {
                            // The stored index counts positions in the group's Controls
                            // collection; for gbdzxt, the value "2" checks radioButton15
                            // ("电涌保护器"), the third control added.
                            autoCheckRbWhenGreaterThan2(gb, drSource[strTemp].ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 当容器中radiobutton >2时需要调用
        /// </summary>
        /// <param name="groupBox">容器</param>
        /// <param name="value">容器中某个radiobutton的索引</param>
        private void autoCheckRbWhenGreaterThan2(Control groupBox, string value)
        { 
            if (string.IsNullOrEmpty(value))
            {
                // Empty or missing values select the first radio button added, which is "有" in the
                // two-button groups.
                value = "0";
            }

            // The value must parse as a whole number that is a valid position within the group;
            // the lookup uses Controls rather than filtering for radio buttons.
            RadioButton rb = groupBox.Controls[Convert.ToInt16(value)] as RadioButton;
            rb.Checked = true;

        }

        /// <summary>
        /// 将空字符串改为0，防止有空字符串导致数据保存失败
        /// </summary>
        private void setTextBoxEmptyToZero()
        {
            foreach (Control c in this.Controls)
            {
                TextBox t = c as TextBox;
                if (t != null)
                {
                    if (t.Text.Equals(string.Empty))
                    {
                        t.Text = "0";
                    }
                }
            }
        }

        #endregion

        #region 保存数据
        public override bool SaveData(ref string strMsg)
        {
            
            setValueToUpdateDic();

            
            if (string.IsNullOrEmpty(this.FLGuid))
            {
                // The id is created once per form instance, so repeated saves from the same form
                // reuse it.
                this.FLGuid = System.Guid.NewGuid().ToString();
            }
            this.LastSavedFLGuid = this.FLGuid;

            
            this.PrjUpdateColumnDic["FLGuid"] = this.LastSavedFLGuid;
            this.PrjUpdateColumnDic["SubPrjGuid"] = this.bindingSubPrjGuid;

            
            // The XML has the form <root><FLInfo key="value" .../></root>, with one attribute for
            // each dictionary key, in insertion order.
            System.Xml.XmlDocument saveXmlDoc = new System.Xml.XmlDocument();
            XmlElement root = saveXmlDoc.CreateElement("root");
            saveXmlDoc.AppendChild(root);

           
            XmlElement SaveResNode = saveXmlDoc.CreateElement("FLInfo");
            root.AppendChild(SaveResNode);

            
            foreach (string key in this.PrjUpdateColumnDic.Keys)
            {
                SaveResNode.SetAttribute(key, this.PrjUpdateColumnDic[key]);
            }

           
            // The service call's boolean result is returned directly, and any message from the
            // service is passed back through strMsg.
            return baseForm.m_eiClientService.AddCensorXFRFFLInfo(UploadOperationLogic.TuShenClient.g_UserInfo.LockNum, UploadOperationLogic.TuShenClient.g_UserInfo.FullCorpCode, saveXmlDoc.InnerXml, 2, ref strMsg);
        }
        #endregion

        #region cbx可选择的i个方法
        /// <summary>
        /// 在cbx中radiobutton个数小于2时采用相应的方法便利
        /// </summary>
        /// <param name="groupBox">容器</param>
        /// <returns>得到cbx中某个rb是checked</returns>
        private string autoGetCbValueWhen2(Control groupBox)
        {
            // Only the first radio button added is tested: "1" means it is checked, and otherwise
            // the result is "0".
            RadioButton rb = groupBox.Controls[0] as RadioButton;
            if (rb.Checked)
            {
                return "1";
            }
            return "0";
        }

        /// <summary>
        /// 在cbx中radiobutton个数大于2时采用相应的方法便利
        /// </summary>
        /// <param name="groupBox">容器</param>
        /// <returns>得到cbx中某个rb是checked的索引</returns>
        private string autoGetCbValueWhenGreaterThan2(Control groupBox)
        {
            // Every child is cast to RadioButton, so a group box passed here is expected to hold
            // only radio buttons.
            for (int i = 0; i < groupBox.Controls.Count; i++)
            {
                RadioButton rb = groupBox.Controls[i] as RadioButton;
                if (rb.Checked)
                {
                    return i.ToString();
                }
            }

            // If nothing is checked the result is "0", the same as when the first button is
            // checked, so "no answer" and the first option cannot be told apart after saving.
            return "0";
        }
        #endregion

        #region 存储界面上所有控件
        /// <summary>
        /// This queue is shared by construction, loading and saving, and it is cleared and refilled
        /// only in the constructor.
        /// </summary>
        Queue<Control> formAllTBAndCMBs = new Queue<Control>();
        #endregion

        #region 界面函数相关操作
        //界面加载时相关操作
        private void HouseECInfoForm_Load(object sender, EventArgs e)
        {
            // Users of the 建设单位 type can view and save-close, but cannot edit or use
            // save-and-next; the read-only check below also hides save-close.
            if (UploadOperationLogic.baseForm.m_CurrentForAttributes.UserType == UserTypeStatus.建设单位)
            {
                this.btnSaveAndEditNext.Visible = false;
                this.gbInfos.Enabled = false;
            }
                
            if (UploadOperationLogic.baseForm.m_CurrentForAttributes.IsReadOnly)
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
            SelectSubPrjForm selectForm = new SelectSubPrjForm();
            // Only an OK result changes the binding, and the name is shown in the read-only box,
            // which is also saved through the subprjname key.
            if (selectForm.ShowDialog().Equals(DialogResult.OK))
            {
                this.bindingSubPrjGuid = selectForm.selectedSubPrjGuid;
                this.tbsubprjname.Text = selectForm.selectedSubPrjName;
            }
        }
        #endregion
    }
}
