/*
 * Edits one 人防 project record in a WinForms dialog and manages the list of its sub-unit records.
 * The constructor scans the control tree once into formAllTBAndCMBs, and both loading and saving
 * walk that queue, matching each control's name after its "tb", "cmb" or "gb" prefix to a DataRow
 * column or a PrjUpdateColumnDic key. SaveData copies control values into the dictionary, adds the
 * record and sub-project Guids and the psyt choice, and sends the result as one XML element to
 * m_eiClientService. The grid toolbar opens RFSubInfoForm dialogs keyed by LastSavedRFInfoGuid, so
 * the parent record must be saved or loaded before sub-units are listed or added.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using UploadOperationLogic;
using System.Xml;

namespace EnergyConservation
{
    /// <summary>
    /// 人防-新
    /// </summary>
    internal class RFInfoForm : baseForm
    {
        #region 变量
        /// <summary>
        /// This holds the RFGuid of the sub-unit saved by the last "save and fill next". Empty
        /// means the next form copies row 0.
        /// </summary>
        private string m_lastSavedFormGuid = string.Empty;

        /// <summary>
        /// This comes from the source row or the selection dialog and is sent as SubPrjGuid on
        /// save. It stays null when the parameterless constructor is used and no sub-project is
        /// chosen.
        /// </summary>
        private string bindingSubPrjGuid;

        /// <summary>
        /// 所有TextBox控件的列表
        /// </summary>
        Queue<Control> formAllTBAndCMBs = new Queue<Control>();
        #endregion

        #region 构造方法
        /// <summary>
        /// 构造方法——新建数据
        /// </summary>
        public RFInfoForm()
        {
            // The controls only exist after InitializeComponent, so the scan must come after it.
            // The queue belongs to this form and is emptied before the scan.
            this.InitializeComponent();
            formAllTBAndCMBs.Clear();
            checkAllTBAndCMBCtrls(this);
        }
        /// <summary>
        /// 构造方法——编辑已有数据
        /// </summary>
        /// <param name="drSource">已有数据的行</param>
        /// <param name="formOpenStates">打开窗口的状态——编辑还是查看</param>
        public RFInfoForm(DataRow drSource, FormOpenState formOpenStates)
            : this()
        {
            // This runs after this(), so the control queue is already filled when values are
            // bound.
            initializeData(drSource, formOpenStates);
        }
        #endregion

        /// <summary>
        /// Backing field for PrjUpdateColumnDic. It stays null until the property is first read,
        /// and that first read fills it with every key.
        /// </summary>
        private Dictionary<string, string> _PrjUpdateColumnDic;
        /// <summary>
        /// The key set is both the set of control values that are written and the set of XML
        /// attributes that SaveData sends. Setting the property to null makes the next read build a
        /// fresh dictionary.
        /// </summary>
        protected Dictionary<string, string> PrjUpdateColumnDic
        {
            get
            {
                if (_PrjUpdateColumnDic == null)
                {
                    // Assigning the field before calling InitPrjUpdateColumnDic matters, because
                    // that method reads PrjUpdateColumnDic again. With the field already set, the
                    // getter returns the new dictionary instead of recursing.
                    _PrjUpdateColumnDic = new Dictionary<string, string>();
                    InitPrjUpdateColumnDic();
                }
                return _PrjUpdateColumnDic;
            }
            set
            {
                _PrjUpdateColumnDic = value;
            }
        }

        /// <summary>
        /// Add throws on a duplicate key, so each of the 26 keys appears once. A control whose name
        /// remainder is not listed here is never saved, even if it is scanned.
        /// </summary>
        private void InitPrjUpdateColumnDic()
        {
            PrjUpdateColumnDic.Clear();
            // This stays empty until SaveData writes the record Guid into it.
            PrjUpdateColumnDic.Add("RFInfoGuid", "");
            // The project values are captured on first access to the dictionary and are not
            // refreshed afterward.
            PrjUpdateColumnDic.Add("PrjGuid", m_CurrentForAttributes.PrjGuid);
            PrjUpdateColumnDic.Add("censorPhaseName", m_CurrentForAttributes.CensorPhaseName);
            // SubPrjGuid has no control and is filled from bindingSubPrjGuid at save time.
            // subprjname, in contrast, comes from tbsubprjname through the "tb" prefix rule.
            PrjUpdateColumnDic.Add("SubPrjGuid", "");
            PrjUpdateColumnDic.Add("subprjname", "");
            // From here on each key matches a scanned control whose name is its prefix plus this
            // key, such as cmbxmlx or tbgcgm.
            PrjUpdateColumnDic.Add("xmlx", "");
            PrjUpdateColumnDic.Add("zsyt", "");
            PrjUpdateColumnDic.Add("psyt", "");
            PrjUpdateColumnDic.Add("gcgm", "");
            PrjUpdateColumnDic.Add("ztz", "");
            PrjUpdateColumnDic.Add("sjgm", "");
            PrjUpdateColumnDic.Add("rfgczjzmj", "");
            PrjUpdateColumnDic.Add("yq", "");
            PrjUpdateColumnDic.Add("eq", "");
            PrjUpdateColumnDic.Add("sq", "");
            PrjUpdateColumnDic.Add("ssfw", "");
            PrjUpdateColumnDic.Add("sszxjzmj", "");
            PrjUpdateColumnDic.Add("rfgclx", "");
            PrjUpdateColumnDic.Add("fhdj", "");
            PrjUpdateColumnDic.Add("zstbrs", "");
            PrjUpdateColumnDic.Add("symj", "");
            PrjUpdateColumnDic.Add("ybmj", "");
            PrjUpdateColumnDic.Add("ywfkbjt", "");
            PrjUpdateColumnDic.Add("crklx", "");
            PrjUpdateColumnDic.Add("crksl", "");
            PrjUpdateColumnDic.Add("jbtwz", "");
        }

        /// <summary>
        /// 将界面值传到字典中——用于更新数据
        /// </summary>
        protected void setValueToUpdateDic()
        {
            // Both locals are overwritten for every control, so nothing carries over from one
            // iteration to the next.
            string controlType = string.Empty;
            string columeName = string.Empty;
            // A key whose control is not in the queue keeps the value it had before, which is the
            // initial "" or whatever an earlier save wrote.
            foreach (Control item in formAllTBAndCMBs)
            {
                // Control names carry their kind as a prefix. "tb" and "gb" are two characters and
                // anything else is taken as three. For example, "tbztz" gives type "tb" and column
                // "ztz", and "cmbfhdj" gives type "cmb" and column "fhdj".
                controlType = item.Name.Substring(0, 2);
                columeName = item.Name.Substring(2);
                if (controlType != "tb" && controlType != "gb")
                {
                    columeName = item.Name.Substring(3);
                    controlType = item.Name.Substring(0, 3);
                }

                // Only names whose remainder is a key here are written. "tbpsytothers" gives
                // "psytothers", and "gbInfos" gives "Infos", so both are skipped.
                if (PrjUpdateColumnDic.ContainsKey(columeName))
                {
                    // Text is stored verbatim, so an empty box sends an empty attribute rather
                    // than "0".
                    if (controlType == "tb")
                    {
                        PrjUpdateColumnDic[columeName] = item.Text;
                    }
                    else if (controlType == "gb")
                    {
                        // A group box is stored as the position of its checked button in its
                        // Controls list, not as the button text. For gbywfkbjt, "0" is 有 and "1"
                        // is 无.
                        PrjUpdateColumnDic[columeName] = autoGetCbValueWhenGreaterThan2(item);
                    }
                    else if (controlType == "cmb")
                    {
                        // The as-cast guards against a control named with "cmb" that is not a
                        // ComboBox; such a control leaves its key unchanged.
                        ComboBox comboBox = item as ComboBox;
                        if (comboBox != null)
                        {
                            // Combo boxes are stored as the selected index, not the text. Index 0
                            // is the blank first item, so reordering Items changes what stored
                            // numbers mean.
                            PrjUpdateColumnDic[columeName] = comboBox.SelectedIndex.ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 检查所有TextBox的值——用于更新数据
        /// </summary>
        /// <param name="item">父控件</param>
        private void checkAllTBAndCMBCtrls(Control item)
        {
            // Walks the whole tree depth-first and appends to the shared queue without clearing
            // it. A second call would therefore enqueue each control twice.
            for (int i = 0; i < item.Controls.Count; i++)
            {
                if (item.Controls[i].HasChildren)
                {
                    // Children are visited before the parent is tested, so the controls inside a
                    // group box are queued ahead of the group box itself.
                    checkAllTBAndCMBCtrls(item.Controls[i]);
                }
                string controlName = item.Controls[i].Name;
                // Controls with empty or one-character names, such as designer controls that were
                // never named, are skipped.
                if (controlName.Length < 2)
                    continue;

                // The prefix test is case-sensitive, and "groupboxpsyt" does not start with "gb".
                // That group is therefore not collected, and psyt is handled by button text
                // instead.
                if (controlName.Substring(0, 2).Equals("tb"))
                {
                    // Every TextBox named "tb…" is queued, including tbpsytothers and
                    // tbsubprjname. Whether its value is saved depends on the dictionary keys.
                    formAllTBAndCMBs.Enqueue(item.Controls[i]);
                }
                else if (controlName.Substring(0, 3).Equals("cmb"))
                {
                    formAllTBAndCMBs.Enqueue(item.Controls[i]);
                }
                else if (controlName.Substring(0, 2).Equals("gb"))
                {
                    // gbMain, gbInfos and gbOperation are queued as well. Their remainders "Main",
                    // "Infos" and "Operation" are neither keys nor expected columns, so on save
                    // they are passed over.
                    formAllTBAndCMBs.Enqueue(item.Controls[i]);
                }
            }
        }

        /// <summary>
        /// 界面初始_绑定值到界面上
        /// </summary>
        /// <param name="drSource">初值</param>
        /// <param name="formOpenState">打开窗口的状态——编辑还是查看</param>
        private void initializeData(DataRow drSource, FormOpenState formOpenState)
        {
            // In NewData mode the row's own Guid is ignored, so the form copies the values but the
            // first save creates a new record.
            if (formOpenState != FormOpenState.NewData)
            {
                RFInfoGuid = drSource["RFInfoGuid"].ToString();
            }
            // The sub-project link is taken from the row in every mode, including NewData.
            bindingSubPrjGuid = drSource["SubPrjGuid"].ToString();

            // Generic binding runs first, and the psyt group, which the scan does not cover, is
            // handled separately below.
            autoInitTBAndCMBAndGBs(drSource);

            // For example, a stored psyt of "车库" checks radioButton32, while "地下商场" checks 其他 and
            // puts the text into tbpsytothers. An empty psyt also ends in the 其他 branch with an
            // empty box.
            bool unExistbrSource = true;
            foreach (Control item in this.groupboxpsyt.Controls)
            {
                RadioButton rb = item as RadioButton;
                // A stored psyt that matches no button text is treated as a free-text "other"
                // value.
                if (rb != null && rb.Text.Equals(drSource["psyt"].ToString()))
                {
                    rb.Checked = true;
                    unExistbrSource = false;
                }
            }
            if (unExistbrSource)
            {
                rbpsytOthers.Checked = true;
                this.tbpsytothers.Text = drSource["psyt"].ToString();
            }

            // Browse mode leaves only the cancel button active, and it is the only mode that
            // disables the controls here.
            if (formOpenState == FormOpenState.Browse)
            {
                // gbInfos also contains the sub-unit grid and its toolbar, so browsing disables
                // those as well.
                gbInfos.Enabled = false;
                btnok.Visible = false;
                btnSaveAndEditNext.Visible = false;
            }
        }

        /// <summary>
        /// 初始化TextBox——可以自动匹配控件名称与数据库字段名称
        /// 2013.12.16添加了组框控件, 组框控件 RadionButton 的 controls 方式获取的,
        /// </summary>
        /// <param name="drSource">初值</param>
        private void autoInitTBAndCMBAndGBs(DataRow drSource)
        {
            // Reset for each control so that a branch that does not match leaves no stale column
            // name.
            string fieldName;
            foreach (Control item in formAllTBAndCMBs)
            {
                fieldName = string.Empty;
                if (item.Name.Substring(0, 2).Equals("tb"))
                {
                    TextBox textBoxCtrl = item as TextBox;
                    if (textBoxCtrl != null)
                    {
                        fieldName = textBoxCtrl.Name.Substring(2);
                        if (drSource.Table.Columns.Contains(fieldName))
                        {
                            // A DBNull cell converts to an empty string, which clears the box.
                            textBoxCtrl.Text = drSource[fieldName].ToString();
                        }
                    }
                }
                else if (item.Name.Substring(0, 3).Equals("cmb"))
                {
                    ComboBox comboBox = item as ComboBox;
                    if (comboBox != null)
                    {
                        fieldName = comboBox.Name.Substring(3);
                        // A DBNull cell is skipped and leaves the designer's index, which is -1
                        // (no selection) for these lists. A stored number outside 0 to
                        // Items.Count-1 makes the SelectedIndex setter throw.
                        if (drSource.Table.Columns.Contains(fieldName) && drSource[fieldName] != DBNull.Value)
                        {
                            // This is the reverse of the save mapping: the stored number is used
                            // directly as the index.
                            comboBox.SelectedIndex = Convert.ToInt16(drSource[fieldName]);
                        }
                    }
                }
                else if (item.Name.Substring(0, 2).Equals("gb"))
                {
                    GroupBox gb = item as GroupBox;
                    if (gb != null)
                    {
                        // For gbywfkbjt this gives the column "ywfkbjt".
                        fieldName = gb.Name.Substring(2);
                        if (drSource.Table.Columns.Contains(fieldName))
                        {
                            // This is the reverse of the group-box save mapping: the stored number
                            // picks a button by its Controls position.
                            autoCheckRbWhenGreaterThan2(gb, drSource[fieldName].ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 当组框中的RadoiButton个数超过2时，自动设置值，值从0开始
        /// </summary>
        /// <param name="groupBox">组框</param>
        /// <param name="value">需要的值</param>
        private void autoCheckRbWhenGreaterThan2(Control groupBox, string value)
        {
            // An empty value selects the first button, which matches what is saved when no button
            // is checked.
            if (string.IsNullOrEmpty(value))
                value = "0";

            // Every child up to the given position must be a RadioButton. A position past
            // Controls.Count, or a value that is not a number, throws here.
            RadioButton rbn = groupBox.Controls[Convert.ToInt16(value)] as RadioButton;
            rbn.Checked = true;
        }

                #region 属性

        /// <summary>
        /// 人防信息的Guid，字符串型
        /// </summary>
        public string RFInfoGuid
        {
            // This is empty for a new record until SaveData assigns a Guid. It is set from the row
            // for edit and browse.
            get;
            set;
        }

        /// <summary>
        /// 最近一次保存的人防信息的Guid
        /// </summary>
        public string LastSavedRFInfoGuid
        {
            // This is the parent key used by getRFSubInfo and by new sub-unit forms. Load copies
            // RFInfoGuid into it, and SaveData refreshes it.
            get;
            set;
        }
        #endregion

        /// <summary>
        /// 将为空的文本框的值改为0
        /// </summary>
        private void setTextBoxEmptyToZero()
        {
            foreach (Control item in this.Controls)
            {
                TextBox tb = item as TextBox;
                if (tb != null && tb.Text.Equals(string.Empty))
                {
                    tb.Text = "0";
                }
            }
        }

        /// <summary>
        /// 保存数据——重载
        /// </summary>
        /// <param name="strMsg">返回操作的消息</param>
        /// <returns>成功／失败</returns>
        public override bool SaveData(ref string strMsg)
        {
            // The dictionary must reflect the controls before the fixed keys and psyt are written
            // over it.
            setValueToUpdateDic();
            // A Guid is created only on the first save. Later saves from the same window send the
            // same RFInfoGuid.
            if (string.IsNullOrEmpty(RFInfoGuid))
            {
                RFInfoGuid = Guid.NewGuid().ToString();
            }
            // Keeping both properties equal lets the sub-unit list and new sub-unit forms use the
            // Guid that was just sent.
            LastSavedRFInfoGuid = RFInfoGuid;
            // These two keys have no matching control. They must be set after setValueToUpdateDic,
            // since it leaves them untouched.
            PrjUpdateColumnDic["RFInfoGuid"] = LastSavedRFInfoGuid;
            PrjUpdateColumnDic["SubPrjGuid"] = bindingSubPrjGuid;

            // If no button is checked, psyt keeps its earlier value in the dictionary, which is ""
            // before any save.
            foreach (Control item in this.groupboxpsyt.Controls)
            {
                RadioButton rb = item as RadioButton;
                if (rb != null && rb.Checked)
                {
                    if (rb.Text.Equals(rbpsytOthers.Text))
                    {
                        PrjUpdateColumnDic["psyt"] = tbpsytothers.Text;
                    }
                    else
                    {
                        PrjUpdateColumnDic["psyt"] = rb.Text;
                    }
                }
            }

            // The result has the shape <root><XFInfo RFInfoGuid="…" PrjGuid="…" …/></root>, with
            // one attribute per dictionary key.
            XmlDocument xmlRfDoc = new XmlDocument();
            XmlElement rootElem = xmlRfDoc.CreateElement("root");
            xmlRfDoc.AppendChild(rootElem);

            XmlElement rfInfoElem = xmlRfDoc.CreateElement("XFInfo");
            rootElem.AppendChild(rfInfoElem);

            // Each key becomes one attribute with its current string value, so the XML carries
            // exactly the dictionary's 26 entries.
            foreach (string key in PrjUpdateColumnDic.Keys)
            {
                rfInfoElem.SetAttribute(key, PrjUpdateColumnDic[key]);
            }

            // The service's boolean is returned unchanged, and strMsg carries its message back to
            // the caller for display.
            return m_eiClientService.AddCensorXFRFFLInfo(TuShenClient.g_UserInfo.LockNum, TuShenClient.g_UserInfo.FullCorpCode, xmlRfDoc.InnerXml, 1, ref strMsg);
        }

        /// <summary>
        /// This reads only the first child: "1" when it is checked and "0" otherwise. With two
        /// buttons this numbering is the reverse of the position numbering used by
        /// autoGetCbValueWhenGreaterThan2.
        /// </summary>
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
        /// Returns the position of the first checked child as a string. Every child must be a
        /// RadioButton, as in gbywfkbjt. For example, with 无 checked in gbywfkbjt the result is
        /// "1".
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
            // If no button is checked, "0" is returned, the same as when the first button is
            // checked.
            return "0";
        }

        /// <summary>
        /// 界面加载完成后，执行的操作
        /// </summary>
        private void HouseECInfoForm_Load(object sender, EventArgs e)
        {
            // Only the designer columns are shown, each bound by DataPropertyName. The hidden
            // RFGuid column carries the key used by delete.
            dgvRFSubInfo.AutoGenerateColumns = false;

            // The sub-unit list is only fetched when editing an existing record. A new record has
            // no Guid to query by.
            LastSavedRFInfoGuid = RFInfoGuid;

            if (!string.IsNullOrEmpty(LastSavedRFInfoGuid))
                getRFSubInfo();
            // Owner users can still save the record with btnok, but they cannot edit the project
            // fields or sub-units.
            if (m_CurrentForAttributes.UserType.Equals(UserTypeStatus.OwnUser))
            {
                this.btnSaveAndEditNext.Visible = false;
                gbInfos.Enabled = false;
            }
            // Read-only mode hides every save path. Because it is checked after the user-type
            // test, it wins when both apply.
            if (m_CurrentForAttributes.IsReadOnly)
            {
                btnSaveAndEditNext.Visible = false;
                gbInfos.Enabled = false;
                btnok.Visible = false;
            }
        }

        /// <summary>
        /// 取消按钮
        /// </summary>
        private void btncancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 选择子项
        /// </summary>
        private void btnSelectSubPrj_Click(object sender, EventArgs e)
        {
            // The Guid and the displayed name change together, and only on OK. Cancelling leaves
            // both as they were.
            SelectSubPrjForm dialog = new SelectSubPrjForm();
            if (dialog.ShowDialog().Equals(DialogResult.OK))
            {
                bindingSubPrjGuid = dialog.selectedSubPrjGuid;
                tbsubprjname.Text = dialog.selectedSubPrjName;
            }
        }

        /// <summary>
        /// 添加防护单元信息
        /// </summary>
        private void toolStripBtnAdd_Click(object sender, EventArgs e)
        {
            // Shared by both SaveData calls below, so the message shown is from whichever call
            // failed last.
            string strMsg = string.Empty;
            // The parent record is saved first so that LastSavedRFInfoGuid exists before any
            // sub-unit is created under it.
            if (!SaveData(ref strMsg))
            {
                // A failed parent save stops here, before any sub-unit dialog opens.
                MessageBox.Show(strMsg);
                return;
            }

            RFSubInfoForm editForm = null;
            // A null sender means this call came from "save and fill next" (DialogResult.Retry),
            // not from a button click. Each consecutive Retry adds one call level.
            if (sender != null)
            {
                // A button click opens an empty form tied to the parent Guid.
                editForm = new RFSubInfoForm(LastSavedRFInfoGuid);
            }
            else
            {
                // Reloading first puts the sub-unit that was just saved into the table searched
                // below.
                getRFSubInfo();
                // The DataSource is the merged table built by addviewRowNumForDataTable.
                DataTable sourceDt = (DataTable)this.dgvRFSubInfo.DataSource;
                int rowIndex = 0;
                // The list is searched for the sub-unit saved last, comparing without regard to
                // case. The form opens prefilled from that row as new data, and row 0 is used when
                // nothing was saved yet or no row matches.
                if (!m_lastSavedFormGuid.Equals(string.Empty))
                {
                    for (int i = 0; i < sourceDt.Rows.Count; i++)
                    {
                        if (sourceDt.Rows[i]["RFGuid"].ToString().ToLower().Equals(m_lastSavedFormGuid.ToLower()))
                        {
                            rowIndex = i;
                            break;
                        }
                    }
                }
                // This path needs at least one row in the list, since rowIndex falls back to 0.
                editForm = new RFSubInfoForm(sourceDt.Rows[rowIndex], FormOpenState.NewData);
            }

            // OK saves the sub-unit and refreshes the grid, and nothing further opens.
            if (DialogResult.OK == editForm.ShowDialog())
            {
                if (!editForm.SaveData(ref strMsg))
                {
                    MessageBox.Show(strMsg);
                }
                // The list is reloaded even when the save failed.
                getRFSubInfo();
            }
            else if (DialogResult.Retry == editForm.DialogResult)
            {
                if (!editForm.SaveData(ref strMsg))
                    MessageBox.Show(strMsg);
                // This records which row the next "fill next" form should copy from.
                m_lastSavedFormGuid = editForm.LastSavedRFGuid;
                // Reenters with a null sender, which takes the copy-from-last-row branch above.
                toolStripBtnAdd_Click(null, null);
            }
        }

        /// <summary>
        /// 获取各防护单元信息列表
        /// </summary>
        private void getRFSubInfo()
        {
            string strMsg = string.Empty;
            // The query uses LastSavedRFInfoGuid, so Load or SaveData must have set it first.
            DataTable returnValueDT = m_eiClientService.GetCensorSubPrjRFInfo(TuShenClient.g_UserInfo.LockNum, LastSavedRFInfoGuid, TuShenClient.g_UserInfo.FullCorpCode, ref strMsg);
            // Replacing the DataSource rebuilds the grid rows, so any earlier selection is lost.
            this.dgvRFSubInfo.DataSource = addviewRowNumForDataTable(returnValueDT);
        }

        private DataTable addviewRowNumForDataTable(DataTable dt)
        {
            // Merging into a table that already has an auto-increment column numbers the incoming
            // rows. For example, three rows get viewRowNum values 1, 2 and 3.
            DataTable retValue = new DataTable();
            DataColumn dc = new DataColumn();
            dc.ColumnName = "viewRowNum";
            dc.AutoIncrement = true;
            dc.AutoIncrementSeed = 1;
            dc.AutoIncrementStep = 1;
            retValue.Columns.Add(dc);

            // Merge adds the incoming table's columns after viewRowNum, so the designer columns
            // can bind to them by DataPropertyName.
            retValue.Merge(dt);
            return retValue;
        }

        /// <summary>
        /// 修改防护单元信息
        /// </summary>
        private void toolStripBtnModify_Click(object sender, EventArgs e)
        {
            string strMsg = string.Empty;
            // A DataGridView in FullRowSelect mode reports its selection through SelectedRows, so
            // a single cell selection still counts here.
            if (this.dgvRFSubInfo.SelectedRows.Count == 0)
            {
                MessageBox.Show("请选择要修改的人防信息！");
                return;
            }

            // The grid is bound to a DataTable, so DataBoundItem is a DataRowView whose Row holds
            // every column, including hidden ones.
            RFSubInfoForm editForm = new RFSubInfoForm(((DataRowView)this.dgvRFSubInfo.SelectedRows[0].DataBoundItem).Row, FormOpenState.EditData);

            if (DialogResult.OK == editForm.ShowDialog())
            {
                if (!editForm.SaveData(ref strMsg))
                {
                    MessageBox.Show("保存人防信息失！errorMessage:" + strMsg);
                }
                // The grid is refreshed even after a failed save.
                getRFSubInfo();
            }
            else if (DialogResult.Retry == editForm.DialogResult)
            {
                // Retry from an edit saves the row, then starts the add chain, which prefills a
                // new form from the row just saved.
                if (!editForm.SaveData(ref strMsg))
                    MessageBox.Show(strMsg);
                m_lastSavedFormGuid = editForm.LastSavedRFGuid;
                toolStripBtnAdd_Click(null, null);
            }
        }

        /// <summary>
        /// 删除防护单元信息
        /// </summary>
        private void toolStripBtnDelete_Click(object sender, EventArgs e)
        {
            if (this.dgvRFSubInfo.SelectedRows.Count < 1)
            {
                MessageBox.Show("请选择要删除的防护单元！");
                return;
            }

            string strMsg = string.Empty;
            // The key comes from the hidden RFGuid column of the first selected row. MultiSelect
            // is off, so at most one row is selected.
            bool returnValue = m_eiClientService.DeleteSubPrjRfInfo(TuShenClient.g_UserInfo.LockNum, TuShenClient.g_UserInfo.FullCorpCode, Convert.ToString(this.dgvRFSubInfo.SelectedRows[0].Cells[RFGuid.Index].Value), ref strMsg);
            // The grid is refreshed only when the delete succeeds. On failure it keeps the row and
            // shows the message.
            if (returnValue)
            {
                getRFSubInfo();
            }
            else
            {
                MessageBox.Show(strMsg);
            }
        }


        /// <summary>
        /// 人防信息查看
        /// </summary>
        private void tsBtnCheck_Click(object sender, EventArgs e)
        {
            if (this.dgvRFSubInfo.SelectedRows.Count == 0)
            {
                MessageBox.Show("请选择要查看的人防信息！");
                return;
            }

            // Browse mode opens the sub-unit read-only, and nothing is saved whatever the dialog
            // returns.
            RFSubInfoForm editForm = new RFSubInfoForm(((DataRowView)this.dgvRFSubInfo.SelectedRows[0].DataBoundItem).Row, FormOpenState.Browse);

            editForm.ShowDialog();
        }

        #region 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the designer's component container along with the form.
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
        /// Lays out the form. Control Names decide which columns they bind through the prefix rule.
        /// The order of each ComboBox's Items gives its saved index, and the order of Controls.Add
        /// in gbywfkbjt gives that group's saved number. btnok and btnSaveAndEditNext return OK and
        /// Retry, and the grid has MultiSelect off.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.gbInfos = new System.Windows.Forms.GroupBox();
            this.cmbxmlx = new System.Windows.Forms.ComboBox();
            this.tbsubprjname = new System.Windows.Forms.TextBox();
            this.btnSelectSubPrj = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgvRFSubInfo = new System.Windows.Forms.DataGridView();
            this.RFGuid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnViewRowNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStripsubprj = new System.Windows.Forms.ToolStrip();
            this.toolStripBtnAdd = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnModify = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnDelete = new System.Windows.Forms.ToolStripButton();
            this.tsBtnCheck = new System.Windows.Forms.ToolStripButton();
            this.tsbtnTips = new System.Windows.Forms.ToolStripButton();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cmbfhdj = new System.Windows.Forms.ComboBox();
            this.cmbrfgclx = new System.Windows.Forms.ComboBox();
            this.cmbsjgm = new System.Windows.Forms.ComboBox();
            this.label30 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.tbjbtwz = new System.Windows.Forms.TextBox();
            this.label47 = new System.Windows.Forms.Label();
            this.tbcrksl = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.tbcrklx = new System.Windows.Forms.TextBox();
            this.label45 = new System.Windows.Forms.Label();
            this.tbybmj = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.tbsymj = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.tbzstbrs = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.tbsszxjzmj = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.tbssfw = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.tbsq = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.tbeq = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tbyq = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbrfgczjzmj = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbztz = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbgcgm = new System.Windows.Forms.TextBox();
            this.gbywfkbjt = new System.Windows.Forms.GroupBox();
            this.radioButton21 = new System.Windows.Forms.RadioButton();
            this.radioButton22 = new System.Windows.Forms.RadioButton();
            this.label31 = new System.Windows.Forms.Label();
            this.groupboxpsyt = new System.Windows.Forms.GroupBox();
            this.tbpsytothers = new System.Windows.Forms.TextBox();
            this.rbpsytOthers = new System.Windows.Forms.RadioButton();
            this.radioButton32 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbzsyt = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.gbOperation = new System.Windows.Forms.GroupBox();
            this.btncancel = new System.Windows.Forms.Button();
            this.btnSaveAndEditNext = new System.Windows.Forms.Button();
            this.btnok = new System.Windows.Forms.Button();
            this.gbMain.SuspendLayout();
            this.gbInfos.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRFSubInfo)).BeginInit();
            this.toolStripsubprj.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbywfkbjt.SuspendLayout();
            this.groupboxpsyt.SuspendLayout();
            this.gbOperation.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            this.gbMain.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.gbMain.Controls.Add(this.gbInfos);
            this.gbMain.Controls.Add(this.gbOperation);
            this.gbMain.Location = new System.Drawing.Point(42, 12);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(753, 1229);
            this.gbMain.TabIndex = 0;
            this.gbMain.TabStop = false;
            // 
            // gbInfos
            // 
            this.gbInfos.Controls.Add(this.cmbxmlx);
            this.gbInfos.Controls.Add(this.tbsubprjname);
            this.gbInfos.Controls.Add(this.btnSelectSubPrj);
            this.gbInfos.Controls.Add(this.label3);
            this.gbInfos.Controls.Add(this.label2);
            this.gbInfos.Controls.Add(this.label1);
            this.gbInfos.Controls.Add(this.groupBox3);
            this.gbInfos.Controls.Add(this.groupBox2);
            this.gbInfos.Location = new System.Drawing.Point(0, 0);
            this.gbInfos.Name = "gbInfos";
            this.gbInfos.Size = new System.Drawing.Size(753, 1170);
            this.gbInfos.TabIndex = 59;
            this.gbInfos.TabStop = false;
            // 
            // cmbxmlx
            // 
            this.cmbxmlx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxmlx.FormattingEnabled = true;
            this.cmbxmlx.Items.AddRange(new object[] {
            "",
            "市政",
            "天池",
            "天然水源"});
            this.cmbxmlx.Location = new System.Drawing.Point(133, 109);
            this.cmbxmlx.Name = "cmbxmlx";
            this.cmbxmlx.Size = new System.Drawing.Size(150, 20);
            this.cmbxmlx.TabIndex = 81;
            // 
            // tbsubprjname
            // 
            this.tbsubprjname.Location = new System.Drawing.Point(133, 66);
            this.tbsubprjname.Name = "tbsubprjname";
            this.tbsubprjname.ReadOnly = true;
            this.tbsubprjname.Size = new System.Drawing.Size(458, 21);
            this.tbsubprjname.TabIndex = 64;
            // 
            // btnSelectSubPrj
            // 
            this.btnSelectSubPrj.Location = new System.Drawing.Point(597, 65);
            this.btnSelectSubPrj.Name = "btnSelectSubPrj";
            this.btnSelectSubPrj.Size = new System.Drawing.Size(105, 23);
            this.btnSelectSubPrj.TabIndex = 63;
            this.btnSelectSubPrj.Text = "选择";
            this.btnSelectSubPrj.UseVisualStyleBackColor = true;
            this.btnSelectSubPrj.Click += new System.EventHandler(this.btnSelectSubPrj_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(38, 113);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 61;
            this.label3.Text = "项目类型";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(38, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 60;
            this.label2.Text = "单体名称";
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 27F);
            this.label1.Location = new System.Drawing.Point(201, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(339, 36);
            this.label1.TabIndex = 59;
            this.label1.Text = "人防设计基本情况表";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.groupBox1);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Location = new System.Drawing.Point(40, 704);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(664, 463);
            this.groupBox3.TabIndex = 56;
            this.groupBox3.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgvRFSubInfo);
            this.groupBox1.Controls.Add(this.toolStripsubprj);
            this.groupBox1.Location = new System.Drawing.Point(0, 42);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(664, 417);
            this.groupBox1.TabIndex = 57;
            this.groupBox1.TabStop = false;
            // 
            // dgvRFSubInfo
            // 
            this.dgvRFSubInfo.AllowUserToAddRows = false;
            this.dgvRFSubInfo.AllowUserToDeleteRows = false;
            this.dgvRFSubInfo.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvRFSubInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvRFSubInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRFSubInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.RFGuid,
            this.ColumnViewRowNum,
            this.Column2,
            this.Column1,
            this.dataGridViewTextBoxColumn2,
            this.Column3,
            this.Column4,
            this.Column12,
            this.Column5,
            this.Column6,
            this.Column7});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvRFSubInfo.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvRFSubInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvRFSubInfo.Location = new System.Drawing.Point(3, 42);
            this.dgvRFSubInfo.MultiSelect = false;
            this.dgvRFSubInfo.Name = "dgvRFSubInfo";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvRFSubInfo.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvRFSubInfo.RowTemplate.Height = 23;
            this.dgvRFSubInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRFSubInfo.Size = new System.Drawing.Size(658, 372);
            this.dgvRFSubInfo.TabIndex = 59;
            // 
            // RFGuid
            // 
            this.RFGuid.DataPropertyName = "RFGuid";
            this.RFGuid.HeaderText = "guid";
            this.RFGuid.Name = "RFGuid";
            this.RFGuid.ReadOnly = true;
            this.RFGuid.Visible = false;
            // 
            // ColumnViewRowNum
            // 
            this.ColumnViewRowNum.DataPropertyName = "viewRowNum";
            this.ColumnViewRowNum.HeaderText = "序号";
            this.ColumnViewRowNum.Name = "ColumnViewRowNum";
            this.ColumnViewRowNum.ReadOnly = true;
            this.ColumnViewRowNum.Width = 70;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "FHNumber";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Column2.DefaultCellStyle = dataGridViewCellStyle4;
            this.Column2.HeaderText = "防护单元";
            this.Column2.MinimumWidth = 200;
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 200;
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "FloorCountUnderground";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.NullValue = null;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle5;
            this.Column1.HeaderText = "位于地下层数";
            this.Column1.MinimumWidth = 100;
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 120;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "WarActionName";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewTextBoxColumn2.HeaderText = "战时功能";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 100;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "PrjDefenceLevelName";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.NullValue = null;
            this.Column3.DefaultCellStyle = dataGridViewCellStyle7;
            this.Column3.HeaderText = "防护（化）等级";
            this.Column3.MinimumWidth = 100;
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Width = 130;
            // 
            // Column4
            // 
            this.Column4.DataPropertyName = "OutNumber";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Column4.DefaultCellStyle = dataGridViewCellStyle8;
            this.Column4.HeaderText = "出入口数量";
            this.Column4.MinimumWidth = 100;
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Width = 130;
            // 
            // Column12
            // 
            this.Column12.DataPropertyName = "BuildArea";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Column12.DefaultCellStyle = dataGridViewCellStyle9;
            this.Column12.HeaderText = "建筑面积(m²)";
            this.Column12.MinimumWidth = 100;
            this.Column12.Name = "Column12";
            this.Column12.ReadOnly = true;
            this.Column12.Width = 130;
            // 
            // Column5
            // 
            this.Column5.DataPropertyName = "SYAra";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column5.DefaultCellStyle = dataGridViewCellStyle10;
            this.Column5.HeaderText = "使用面积（㎡）";
            this.Column5.MinimumWidth = 150;
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Width = 150;
            // 
            // Column6
            // 
            this.Column6.DataPropertyName = "YBArea";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column6.DefaultCellStyle = dataGridViewCellStyle11;
            this.Column6.HeaderText = "掩蔽面积（㎡）";
            this.Column6.MinimumWidth = 150;
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.Width = 150;
            // 
            // Column7
            // 
            this.Column7.DataPropertyName = "YBPerson";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column7.DefaultCellStyle = dataGridViewCellStyle12;
            this.Column7.HeaderText = "掩蔽人数";
            this.Column7.MinimumWidth = 100;
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            // 
            // toolStripsubprj
            // 
            this.toolStripsubprj.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripBtnAdd,
            this.toolStripBtnModify,
            this.toolStripBtnDelete,
            this.tsBtnCheck,
            this.tsbtnTips});
            this.toolStripsubprj.Location = new System.Drawing.Point(3, 17);
            this.toolStripsubprj.Name = "toolStripsubprj";
            this.toolStripsubprj.Size = new System.Drawing.Size(658, 25);
            this.toolStripsubprj.TabIndex = 58;
            // 
            // toolStripBtnAdd
            // 
            this.toolStripBtnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnAdd.Name = "toolStripBtnAdd";
            this.toolStripBtnAdd.Size = new System.Drawing.Size(36, 22);
            this.toolStripBtnAdd.Text = "添加";
            this.toolStripBtnAdd.Click += new System.EventHandler(this.toolStripBtnAdd_Click);
            // 
            // toolStripBtnModify
            // 
            this.toolStripBtnModify.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnModify.Name = "toolStripBtnModify";
            this.toolStripBtnModify.Size = new System.Drawing.Size(36, 22);
            this.toolStripBtnModify.Text = "修改";
            this.toolStripBtnModify.Click += new System.EventHandler(this.toolStripBtnModify_Click);
            // 
            // toolStripBtnDelete
            // 
            this.toolStripBtnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnDelete.Name = "toolStripBtnDelete";
            this.toolStripBtnDelete.Size = new System.Drawing.Size(36, 22);
            this.toolStripBtnDelete.Text = "删除";
            this.toolStripBtnDelete.Click += new System.EventHandler(this.toolStripBtnDelete_Click);
            // 
            // tsBtnCheck
            // 
            this.tsBtnCheck.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnCheck.Name = "tsBtnCheck";
            this.tsBtnCheck.Size = new System.Drawing.Size(36, 22);
            this.tsBtnCheck.Text = "查看";
            this.tsBtnCheck.Click += new System.EventHandler(this.tsBtnCheck_Click);
            // 
            // tsbtnTips
            // 
            this.tsbtnTips.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnTips.Name = "tsbtnTips";
            this.tsbtnTips.Size = new System.Drawing.Size(60, 22);
            this.tsbtnTips.Text = "操作技巧";
            this.tsbtnTips.Visible = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("宋体", 18F);
            this.label11.Location = new System.Drawing.Point(200, 15);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(274, 24);
            this.label11.TabIndex = 18;
            this.label11.Text = "人防工程设计情况一览表";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cmbfhdj);
            this.groupBox2.Controls.Add(this.cmbrfgclx);
            this.groupBox2.Controls.Add(this.cmbsjgm);
            this.groupBox2.Controls.Add(this.label30);
            this.groupBox2.Controls.Add(this.label48);
            this.groupBox2.Controls.Add(this.tbjbtwz);
            this.groupBox2.Controls.Add(this.label47);
            this.groupBox2.Controls.Add(this.tbcrksl);
            this.groupBox2.Controls.Add(this.label46);
            this.groupBox2.Controls.Add(this.tbcrklx);
            this.groupBox2.Controls.Add(this.label45);
            this.groupBox2.Controls.Add(this.tbybmj);
            this.groupBox2.Controls.Add(this.label44);
            this.groupBox2.Controls.Add(this.tbsymj);
            this.groupBox2.Controls.Add(this.label43);
            this.groupBox2.Controls.Add(this.tbzstbrs);
            this.groupBox2.Controls.Add(this.label42);
            this.groupBox2.Controls.Add(this.label41);
            this.groupBox2.Controls.Add(this.label40);
            this.groupBox2.Controls.Add(this.tbsszxjzmj);
            this.groupBox2.Controls.Add(this.label39);
            this.groupBox2.Controls.Add(this.tbssfw);
            this.groupBox2.Controls.Add(this.label38);
            this.groupBox2.Controls.Add(this.tbsq);
            this.groupBox2.Controls.Add(this.label33);
            this.groupBox2.Controls.Add(this.tbeq);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.tbyq);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.tbrfgczjzmj);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.tbztz);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.tbgcgm);
            this.groupBox2.Controls.Add(this.gbywfkbjt);
            this.groupBox2.Controls.Add(this.label31);
            this.groupBox2.Controls.Add(this.groupboxpsyt);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.cmbzsyt);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Location = new System.Drawing.Point(40, 146);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(664, 552);
            this.groupBox2.TabIndex = 53;
            this.groupBox2.TabStop = false;
            // 
            // cmbfhdj
            // 
            this.cmbfhdj.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbfhdj.FormattingEnabled = true;
            this.cmbfhdj.Items.AddRange(new object[] {
            "",
            "防火门",
            "防护卷帘",
            "防护玻璃",
            "水幕",
            "其他"});
            this.cmbfhdj.Location = new System.Drawing.Point(516, 326);
            this.cmbfhdj.Name = "cmbfhdj";
            this.cmbfhdj.Size = new System.Drawing.Size(140, 20);
            this.cmbfhdj.TabIndex = 137;
            // 
            // cmbrfgclx
            // 
            this.cmbrfgclx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbrfgclx.FormattingEnabled = true;
            this.cmbrfgclx.Items.AddRange(new object[] {
            "",
            "防火门",
            "防护卷帘",
            "防护玻璃",
            "水幕",
            "其他"});
            this.cmbrfgclx.Location = new System.Drawing.Point(123, 325);
            this.cmbrfgclx.Name = "cmbrfgclx";
            this.cmbrfgclx.Size = new System.Drawing.Size(140, 20);
            this.cmbrfgclx.TabIndex = 136;
            // 
            // cmbsjgm
            // 
            this.cmbsjgm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbsjgm.FormattingEnabled = true;
            this.cmbsjgm.Items.AddRange(new object[] {
            "",
            "防火门",
            "防护卷帘",
            "防护玻璃",
            "水幕",
            "其他"});
            this.cmbsjgm.Location = new System.Drawing.Point(123, 187);
            this.cmbsjgm.Name = "cmbsjgm";
            this.cmbsjgm.Size = new System.Drawing.Size(140, 20);
            this.cmbsjgm.TabIndex = 135;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(16, 191);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(65, 12);
            this.label30.TabIndex = 134;
            this.label30.Text = "设计规模：";
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(16, 513);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(77, 12);
            this.label48.TabIndex = 133;
            this.label48.Text = "警报台位置：";
            // 
            // tbjbtwz
            // 
            this.tbjbtwz.Location = new System.Drawing.Point(123, 509);
            this.tbjbtwz.Name = "tbjbtwz";
            this.tbjbtwz.Size = new System.Drawing.Size(140, 21);
            this.tbjbtwz.TabIndex = 132;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(361, 466);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(113, 12);
            this.label47.TabIndex = 131;
            this.label47.Text = "出入口数量（个）：";
            // 
            // tbcrksl
            // 
            this.tbcrksl.Location = new System.Drawing.Point(516, 463);
            this.tbcrksl.Name = "tbcrksl";
            this.tbcrksl.Size = new System.Drawing.Size(140, 21);
            this.tbcrksl.TabIndex = 130;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(16, 467);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(77, 12);
            this.label46.TabIndex = 129;
            this.label46.Text = "出入口类型：";
            // 
            // tbcrklx
            // 
            this.tbcrklx.Location = new System.Drawing.Point(123, 463);
            this.tbcrklx.Name = "tbcrklx";
            this.tbcrklx.Size = new System.Drawing.Size(140, 21);
            this.tbcrklx.TabIndex = 128;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(16, 421);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(101, 12);
            this.label45.TabIndex = 127;
            this.label45.Text = "掩蔽面积（㎡）：";
            // 
            // tbybmj
            // 
            this.tbybmj.Location = new System.Drawing.Point(123, 418);
            this.tbybmj.Name = "tbybmj";
            this.tbybmj.Size = new System.Drawing.Size(140, 21);
            this.tbybmj.TabIndex = 126;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(361, 375);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(101, 12);
            this.label44.TabIndex = 125;
            this.label44.Text = "使用面积（㎡）：";
            // 
            // tbsymj
            // 
            this.tbsymj.Location = new System.Drawing.Point(516, 371);
            this.tbsymj.Name = "tbsymj";
            this.tbsymj.Size = new System.Drawing.Size(140, 21);
            this.tbsymj.TabIndex = 124;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(16, 375);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(89, 12);
            this.label43.TabIndex = 123;
            this.label43.Text = "战时掩蔽人数：";
            // 
            // tbzstbrs
            // 
            this.tbzstbrs.Location = new System.Drawing.Point(123, 371);
            this.tbzstbrs.Name = "tbzstbrs";
            this.tbzstbrs.Size = new System.Drawing.Size(140, 21);
            this.tbzstbrs.TabIndex = 122;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(361, 328);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(65, 12);
            this.label42.TabIndex = 121;
            this.label42.Text = "防护等级：";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(16, 329);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(89, 12);
            this.label41.TabIndex = 119;
            this.label41.Text = "人防工程类型：";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(361, 283);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(149, 12);
            this.label40.TabIndex = 117;
            this.label40.Text = "送审子项建筑面积（㎡）：";
            // 
            // tbsszxjzmj
            // 
            this.tbsszxjzmj.Location = new System.Drawing.Point(516, 279);
            this.tbsszxjzmj.Name = "tbsszxjzmj";
            this.tbsszxjzmj.Size = new System.Drawing.Size(140, 21);
            this.tbsszxjzmj.TabIndex = 116;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(16, 283);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(65, 12);
            this.label39.TabIndex = 115;
            this.label39.Text = "送审范围：";
            // 
            // tbssfw
            // 
            this.tbssfw.Location = new System.Drawing.Point(123, 279);
            this.tbssfw.Name = "tbssfw";
            this.tbssfw.Size = new System.Drawing.Size(214, 21);
            this.tbssfw.TabIndex = 114;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(479, 237);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(77, 12);
            this.label38.TabIndex = 113;
            this.label38.Text = "三期（㎡）：";
            // 
            // tbsq
            // 
            this.tbsq.Location = new System.Drawing.Point(564, 233);
            this.tbsq.Name = "tbsq";
            this.tbsq.Size = new System.Drawing.Size(92, 21);
            this.tbsq.TabIndex = 112;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(270, 237);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(77, 12);
            this.label33.TabIndex = 111;
            this.label33.Text = "二期（㎡）：";
            // 
            // tbeq
            // 
            this.tbeq.Location = new System.Drawing.Point(363, 233);
            this.tbeq.Name = "tbeq";
            this.tbeq.Size = new System.Drawing.Size(92, 21);
            this.tbeq.TabIndex = 110;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(16, 237);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 12);
            this.label8.TabIndex = 109;
            this.label8.Text = "一期（㎡）：";
            // 
            // tbyq
            // 
            this.tbyq.Location = new System.Drawing.Point(123, 233);
            this.tbyq.Name = "tbyq";
            this.tbyq.Size = new System.Drawing.Size(92, 21);
            this.tbyq.TabIndex = 108;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(361, 191);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(137, 12);
            this.label7.TabIndex = 107;
            this.label7.Text = "人防工程总面积（㎡）：";
            // 
            // tbrfgczjzmj
            // 
            this.tbrfgczjzmj.Location = new System.Drawing.Point(516, 187);
            this.tbrfgczjzmj.Name = "tbrfgczjzmj";
            this.tbrfgczjzmj.Size = new System.Drawing.Size(140, 21);
            this.tbrfgczjzmj.TabIndex = 106;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(361, 145);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(101, 12);
            this.label6.TabIndex = 105;
            this.label6.Text = "总投资（万元）：";
            // 
            // tbztz
            // 
            this.tbztz.Location = new System.Drawing.Point(516, 141);
            this.tbztz.Name = "tbztz";
            this.tbztz.Size = new System.Drawing.Size(140, 21);
            this.tbztz.TabIndex = 104;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(16, 145);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(101, 12);
            this.label4.TabIndex = 103;
            this.label4.Text = "工程规模（㎡）：";
            // 
            // tbgcgm
            // 
            this.tbgcgm.Location = new System.Drawing.Point(123, 141);
            this.tbgcgm.Name = "tbgcgm";
            this.tbgcgm.Size = new System.Drawing.Size(140, 21);
            this.tbgcgm.TabIndex = 102;
            // 
            // gbywfkbjt
            // 
            this.gbywfkbjt.Controls.Add(this.radioButton21);
            this.gbywfkbjt.Controls.Add(this.radioButton22);
            this.gbywfkbjt.Location = new System.Drawing.Point(516, 404);
            this.gbywfkbjt.Name = "gbywfkbjt";
            this.gbywfkbjt.Size = new System.Drawing.Size(140, 36);
            this.gbywfkbjt.TabIndex = 101;
            this.gbywfkbjt.TabStop = false;
            // 
            // radioButton21
            // 
            this.radioButton21.AutoSize = true;
            this.radioButton21.Location = new System.Drawing.Point(99, 15);
            this.radioButton21.Name = "radioButton21";
            this.radioButton21.Size = new System.Drawing.Size(35, 16);
            this.radioButton21.TabIndex = 54;
            this.radioButton21.TabStop = true;
            this.radioButton21.Text = "有";
            this.radioButton21.UseVisualStyleBackColor = true;
            // 
            // radioButton22
            // 
            this.radioButton22.AutoSize = true;
            this.radioButton22.Location = new System.Drawing.Point(5, 15);
            this.radioButton22.Name = "radioButton22";
            this.radioButton22.Size = new System.Drawing.Size(35, 16);
            this.radioButton22.TabIndex = 53;
            this.radioButton22.TabStop = true;
            this.radioButton22.Text = "无";
            this.radioButton22.UseVisualStyleBackColor = true;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(361, 418);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(89, 12);
            this.label31.TabIndex = 100;
            this.label31.Text = "有无防空警报：";
            // 
            // groupboxpsyt
            // 
            this.groupboxpsyt.Controls.Add(this.tbpsytothers);
            this.groupboxpsyt.Controls.Add(this.rbpsytOthers);
            this.groupboxpsyt.Controls.Add(this.radioButton32);
            this.groupboxpsyt.Controls.Add(this.radioButton3);
            this.groupboxpsyt.Controls.Add(this.radioButton4);
            this.groupboxpsyt.Location = new System.Drawing.Point(123, 82);
            this.groupboxpsyt.Name = "groupboxpsyt";
            this.groupboxpsyt.Size = new System.Drawing.Size(533, 36);
            this.groupboxpsyt.TabIndex = 88;
            this.groupboxpsyt.TabStop = false;
            // 
            // tbpsytothers
            // 
            this.tbpsytothers.Location = new System.Drawing.Point(268, 11);
            this.tbpsytothers.Name = "tbpsytothers";
            this.tbpsytothers.Size = new System.Drawing.Size(265, 21);
            this.tbpsytothers.TabIndex = 57;
            // 
            // rbpsytOthers
            // 
            this.rbpsytOthers.AutoSize = true;
            this.rbpsytOthers.Location = new System.Drawing.Point(215, 15);
            this.rbpsytOthers.Name = "rbpsytOthers";
            this.rbpsytOthers.Size = new System.Drawing.Size(59, 16);
            this.rbpsytOthers.TabIndex = 56;
            this.rbpsytOthers.TabStop = true;
            this.rbpsytOthers.Text = "其他：";
            this.rbpsytOthers.UseVisualStyleBackColor = true;
            // 
            // radioButton32
            // 
            this.radioButton32.AutoSize = true;
            this.radioButton32.Location = new System.Drawing.Point(145, 15);
            this.radioButton32.Name = "radioButton32";
            this.radioButton32.Size = new System.Drawing.Size(47, 16);
            this.radioButton32.TabIndex = 55;
            this.radioButton32.TabStop = true;
            this.radioButton32.Text = "车库";
            this.radioButton32.UseVisualStyleBackColor = true;
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(75, 15);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(47, 16);
            this.radioButton3.TabIndex = 54;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "公建";
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Location = new System.Drawing.Point(5, 15);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(47, 16);
            this.radioButton4.TabIndex = 53;
            this.radioButton4.TabStop = true;
            this.radioButton4.Text = "居住";
            this.radioButton4.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(16, 99);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 88;
            this.label10.Text = "平时用途：";
            // 
            // cmbzsyt
            // 
            this.cmbzsyt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbzsyt.FormattingEnabled = true;
            this.cmbzsyt.Items.AddRange(new object[] {
            "",
            "防火门",
            "防护卷帘",
            "防护玻璃",
            "水幕",
            "其他"});
            this.cmbzsyt.Location = new System.Drawing.Point(123, 49);
            this.cmbzsyt.Name = "cmbzsyt";
            this.cmbzsyt.Size = new System.Drawing.Size(140, 20);
            this.cmbzsyt.TabIndex = 85;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 53);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 84;
            this.label5.Text = "战时用途：";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("宋体", 18F);
            this.label9.Location = new System.Drawing.Point(268, 17);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(106, 24);
            this.label9.TabIndex = 17;
            this.label9.Text = "项目概况";
            // 
            // gbOperation
            // 
            this.gbOperation.Controls.Add(this.btncancel);
            this.gbOperation.Controls.Add(this.btnSaveAndEditNext);
            this.gbOperation.Controls.Add(this.btnok);
            this.gbOperation.Location = new System.Drawing.Point(0, 1176);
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
            // RFInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1286, 590);
            this.Controls.Add(this.gbMain);
            this.Name = "RFInfoForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "消防设计基本情况表";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.HouseECInfoForm_Load);
            this.gbMain.ResumeLayout(false);
            this.gbInfos.ResumeLayout(false);
            this.gbInfos.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRFSubInfo)).EndInit();
            this.toolStripsubprj.ResumeLayout(false);
            this.toolStripsubprj.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.gbywfkbjt.ResumeLayout(false);
            this.gbywfkbjt.PerformLayout();
            this.groupboxpsyt.ResumeLayout(false);
            this.groupboxpsyt.PerformLayout();
            this.gbOperation.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Button btncancel;
        /// <summary>
        /// Returns DialogResult.OK to whoever showed this form modally.
        /// </summary>
        private System.Windows.Forms.Button btnok;
        /// <summary>
        /// Returns DialogResult.Retry, and it is hidden for owner users, read-only mode and browse.
        /// </summary>
        private System.Windows.Forms.Button btnSaveAndEditNext;
        /// <summary>
        /// Disabling this box disables every field, the sub-project picker and the sub-unit toolbar
        /// and grid at once.
        /// </summary>
        private System.Windows.Forms.GroupBox gbInfos;
        /// <summary>
        /// Read-only, so only binding or btnSelectSubPrj_Click change it. It is saved under
        /// "subprjname".
        /// </summary>
        private System.Windows.Forms.TextBox tbsubprjname;
        private System.Windows.Forms.Button btnSelectSubPrj;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox gbOperation;
        /// <summary>
        /// Items "" plus three entries give saved values 0 to 3, and 0 means nothing was chosen.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbxmlx;
        /// <summary>
        /// This name does not start with "gb", so the control scan skips it. Its value is the
        /// checked button's text, or tbpsytothers when 其他 is chosen.
        /// </summary>
        private System.Windows.Forms.GroupBox groupboxpsyt;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cmbzsyt;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// The "gb" prefix and the "ywfkbjt" key tie this group to a column. The order of its
        /// Controls.Add calls defines the stored values.
        /// </summary>
        private System.Windows.Forms.GroupBox gbywfkbjt;
        /// <summary>
        /// This is position 0 in gbywfkbjt's Controls, so its checked state is saved as "0".
        /// </summary>
        private System.Windows.Forms.RadioButton radioButton21;
        /// <summary>
        /// This is position 1 in gbywfkbjt's Controls, so its checked state is saved as "1".
        /// </summary>
        private System.Windows.Forms.RadioButton radioButton22;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.ComboBox cmbsjgm;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.TextBox tbjbtwz;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.TextBox tbcrksl;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.TextBox tbcrklx;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.TextBox tbybmj;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.TextBox tbsymj;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.TextBox tbzstbrs;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox tbsszxjzmj;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.TextBox tbssfw;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TextBox tbsq;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox tbeq;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tbyq;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbrfgczjzmj;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbztz;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbgcgm;
        /// <summary>
        /// Holds the free-text psyt and is saved only through the 其他 branch of SaveData, because
        /// "psytothers" is no dictionary key.
        /// </summary>
        private System.Windows.Forms.TextBox tbpsytothers;
        /// <summary>
        /// SaveData compares each checked button's Text with this button's Text, so a button
        /// sharing this text would also be saved from tbpsytothers.
        /// </summary>
        private System.Windows.Forms.RadioButton rbpsytOthers;
        private System.Windows.Forms.RadioButton radioButton32;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// AutoGenerateColumns is turned off in Load, so only the designer columns appear.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvRFSubInfo;
        private System.Windows.Forms.ToolStrip toolStripsubprj;
        private System.Windows.Forms.ToolStripButton toolStripBtnAdd;
        private System.Windows.Forms.ToolStripButton toolStripBtnModify;
        private System.Windows.Forms.ToolStripButton toolStripBtnDelete;
        private System.Windows.Forms.ToolStripButton tsBtnCheck;
        private System.Windows.Forms.ToolStripButton tsbtnTips;
        private System.Windows.Forms.ComboBox cmbfhdj;
        private System.Windows.Forms.ComboBox cmbrfgclx;
        /// <summary>
        /// Hidden. Its Index picks the cell that holds the key passed to DeleteSubPrjRfInfo.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn RFGuid;
        /// <summary>
        /// Shows viewRowNum, the sequence column added by addviewRowNumForDataTable.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnViewRowNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column12;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;

        #endregion

    }
}
