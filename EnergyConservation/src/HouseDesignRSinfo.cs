/*
 * Loads and saves one type-3 censor record whose fields are found by control name: every tb… or
 * gbh… control is collected once, and its column is the name minus its first two characters. A
 * text box holds text, while a gbh group box holds the index of its checked radio button. The row
 * constructor fills these controls, and SaveData writes them as attributes of one ECInfo XML
 * element together with bindingSubPrjGuid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using UploadOperationLogic;

namespace EnergyConservation
{
    /// <summary>
    /// 节能设计达标基本情况表（居住建筑）的代码部分，与 FLInfoForm / XFInfoForm 同样的方式保存：
    /// 每个 gbh 组框是一个条款（值为选中项的索引），tb 文本框为文本，列名为控件名去掉 tb/gb 前缀。
    /// </summary>
    internal partial class HouseDesignRSinfo
    {
        #region 构造函数
        public HouseDesignRSinfo()
        {
            InitializeComponent();
            // Both constructors share this list, which the row constructor and SaveData walk in
            // the same order.
            checkAllTBAndGBCtrls(this);
        }

        public HouseDesignRSinfo(DataRow drSource, baseForm.FormOpenState formOpenStates)
            : this()
        {
            if (formOpenStates != FormOpenState.Add)
            {
                this.ECGuid = drSource["ECGuid"].ToString();
            }
            bindingSubPrjGuid = drSource["SubPrjGuid"].ToString();
            foreach (Control c in formAllTBAndGBs)
            {
                // E.g. tbSubPrjName reads column SubPrjName and gbh12 reads h12; a control whose
                // column the row lacks keeps its current value.
                string strColumnName = c.Name.Substring(2);
                if (!drSource.Table.Columns.Contains(strColumnName))
                {
                    continue;
                }
                if (c is TextBox)
                {
                    c.Text = drSource[strColumnName].ToString();
                }
                else
                {
                    string value = drSource[strColumnName].ToString();
                    // The stored value is a child index inside the group box, so the radio
                    // buttons' order must match what SaveData counts; an empty value selects child
                    // 0, and a non-numeric one makes Convert.ToInt16 throw.
                    RadioButton rb = c.Controls[Convert.ToInt16(string.IsNullOrEmpty(value) ? "0" : value)] as RadioButton;
                    rb.Checked = true;
                }
            }
            if (formOpenStates == FormOpenState.Read)
            {
                this.gbInfos.Enabled = false;
                this.btnok.Visible = false;
                this.btnSaveAndEditNext.Visible = false;
            }
        }
        #endregion

        #region 属性
        public string ECGuid { get; set; }
        #endregion

        #region 变量
        //条款组框(gbh…)和文本框(tb…)
        private List<Control> formAllTBAndGBs = new List<Control>();
        #endregion

        /// <summary>
        /// Recurses first, so controls nested in group boxes or panels are found; a second call
        /// would add every control again.
        /// </summary>
        private void checkAllTBAndGBCtrls(Control item)
        {
            foreach (Control c in item.Controls)
            {
                if (c.HasChildren)
                {
                    checkAllTBAndGBCtrls(c);
                }
                if (c.Name.StartsWith("tb") || c.Name.StartsWith("gbh"))
                {
                    formAllTBAndGBs.Add(c);
                }
            }
        }

        #region 保存数据
        public override bool SaveData(ref string strMsg)
        {
            // Created on the first save only; later saves from the same form reuse it and send the
            // same ECGuid.
            if (string.IsNullOrEmpty(this.ECGuid))
            {
                this.ECGuid = Guid.NewGuid().ToString();
            }

            XmlDocument saveXmlDoc = new XmlDocument();
            XmlElement root = saveXmlDoc.CreateElement("root");
            saveXmlDoc.AppendChild(root);
            XmlElement ecInfo = saveXmlDoc.CreateElement("ECInfo");
            root.AppendChild(ecInfo);
            ecInfo.SetAttribute("ECGuid", this.ECGuid);
            ecInfo.SetAttribute("PrjGuid", m_CurrentForAttributes.PrjGuid);
            ecInfo.SetAttribute("censorPhaseName", m_CurrentForAttributes.CensorPhaseName);
            ecInfo.SetAttribute("SubPrjGuid", this.bindingSubPrjGuid);
            foreach (Control c in formAllTBAndGBs)
            {
                // A group box with no checked radio button saves 0, like its first option; if
                // several are checked, the last index wins.
                string value = "0";
                if (c is TextBox)
                {
                    value = c.Text;
                }
                else
                {
                    for (int i = 0; i < c.Controls.Count; i++)
                    {
                        if (((RadioButton)c.Controls[i]).Checked)
                        {
                            value = i.ToString();
                        }
                    }
                }
                ecInfo.SetAttribute(c.Name.Substring(2), value);
            }
            // 3 = 节能（0 消防、1 人防、2 防雷）
            return m_eiClientService.AddCensorXFRFFLInfo(TuShenClient.g_UserInfo.LockNum, TuShenClient.g_UserInfo.FullCorpCode, saveXmlDoc.InnerXml, 3, ref strMsg);
        }
        #endregion

        #region 界面函数相关操作
        private void HouseECInfoForm_Load(object sender, EventArgs e)
        {
            // OwnUser keeps btnok but can neither edit nor chain to the next item; read-only mode
            // also hides btnok.
            if (m_CurrentForAttributes.UserType.Equals(UserTypeStatus.OwnUser))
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

        private void btnSelectSubPrj_Click(object sender, EventArgs e)
        {
            SelectSubPrjForm selectForm = new SelectSubPrjForm();
            if (selectForm.ShowDialog().Equals(DialogResult.OK))
            {
                // SaveData sends bindingSubPrjGuid as SubPrjGuid; tbSubPrjName is saved as the
                // SubPrjName attribute like any other tb control.
                this.bindingSubPrjGuid = selectForm.selectedSubPrjGuid;
                this.tbSubPrjName.Text = selectForm.selectedSubPrjName;
            }
        }
        #endregion
    }
}
