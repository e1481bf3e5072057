/*
 * Base for the project info forms. On construction it fetches one row of project base info from
 * the service into m_PrjBaseInfos. A derived form then queues its text boxes and combo boxes by
 * name prefix and fills them from a DataRow, matching the name after the prefix to a column. Later
 * it copies their text back into a dictionary of update fields, which is sent to the service as
 * XML attributes. checkAllTBAndCMBCtrls must run before the fill and the copy-back, because both
 * only walk the queue. CreateInstance picks the derived form for each engineering type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using UploadOperationLogic;

namespace ElecTuShenCilent.PrjBasicInfo
{
    /// <summary>
    /// 工程表基类，所有自定义工程表必须继承该基类
    /// 所有自定义工程表继承该基类后构造函数中必须调用checkAllTBAndCMBCtrls(Control item)检查该类所有文本框和下拉列表
    /// 调用autoInitTxtBoxesAndComboBoxs(DataRow drSource)，对文本框和下拉列表进行自动初始化
    /// </summary>
    public class PrjBasicInfoBase : baseForm
    {
        protected PrjBasicInfoBase()
        {
            // This runs in the base constructor, before any derived constructor body, so
            // m_PrjBaseInfos is already set or left null by the time a derived form fills its
            // controls.
            getCensorPrjBaseInfo();
            // The control queue belongs to this form and is emptied here, so only controls
            // collected by this form are filled and read.
            formAllTBAndCMBs.Clear();
        }
        /// <summary>
        /// 检查该类下所有文本框、下拉列表，可递归调用
        /// </summary>
        /// <param name="item">Parent控件</param>
        protected void checkAllTBAndCMBCtrls(Control item)
        {
            // Walks the tree depth-first. Each control that has children is searched before it is
            // itself tested, so nested controls are queued ahead of their container.
            for (int i = 0; i < item.Controls.Count; i++)
            {
                //如果当前容器仍包含容器，递归调用
                if (item.Controls[i].HasChildren)
                {
                    checkAllTBAndCMBCtrls(item.Controls[i]);
                }
                string strControlName = item.Controls[i].Name;
                // Names shorter than two characters are skipped. Because of this, every queued
                // name is long enough for the Substring calls in the fill and copy-back methods.
                if (strControlName.Length >= 2)
                {
                    if (strControlName.Substring(0, 2).Equals("tb"))
                    {
                        // The prefix test is case-sensitive: "tbArea" is queued, but "TbArea" is
                        // not.
                        formAllTBAndCMBs.Enqueue(item.Controls[i]);
                    }
                    else if (strControlName.Length >= 3 && strControlName.Substring(0, 3).Equals("cmb"))
                    {
                        formAllTBAndCMBs.Enqueue(item.Controls[i]);
                    }
                }
            }
        }
        /// <summary>
        /// 自动通过列名，对文本框和下出列表进行赋值
        /// </summary>
        /// <param name="drSource"></param>
        protected void autoInitTxtBoxesAndComboBoxs(DataRow drSource)
        {
            string strColName = string.Empty;
            // The queue is enumerated, not dequeued, so setValueToUpdateDic can walk the same
            // controls again later.
            foreach (Control item in formAllTBAndCMBs)
            {
                strColName = string.Empty;
                if (item.Name.Substring(0, 2).Equals("tb"))
                {
                    // A control whose name starts with "tb" but is not a TextBox is skipped
                    // silently.
                    TextBox tb = item as TextBox;
                    if (tb != null)
                    {
                        // The column name is the rest of the control name: "tbAreaPublic" reads
                        // column "AreaPublic". Controls with no matching column keep their text.
                        strColName = tb.Name.Substring(2, tb.Name.Length - 2);
                        if (drSource.Table.Columns.Contains(strColName))
                        {
                            // A DBNull field becomes an empty string through ToString.
                            tb.Text = drSource[strColName].ToString();
                        }
                    }
                }
                else if (item.Name.Substring(0, 3).Equals("cmb"))
                {
                    ComboBox cmb = item as ComboBox;
                    if (cmb != null)
                    {
                        // "cmbAddType" maps to column "AddType" in the same way.
                        strColName = cmb.Name.Substring(3, cmb.Name.Length - 3);
                        if (drSource.Table.Columns.Contains(strColName))
                        {
                            cmb.Text = drSource[strColName].ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a document of the form &lt;root&gt;&lt;prjinfo PrjGuid="…" AddType="…"
        /// …/&gt;&lt;/root&gt;, with one attribute per dictionary entry, and returns the service's
        /// result; strMsg carries back the service message. Call setValueToUpdateDic first, or the
        /// field attributes go out as empty strings.
        /// </summary>
        protected bool IsAmendPrjBasicInfoSucceed(baseForm.EngineeringType engineeringType, ref string strMsg)
        {
            // AddType is written here, after any copy from controls, so a control named for
            // AddType cannot override the engineering type passed in.
            PrjUpdateColumnDic["AddType"] = ((int)engineeringType).ToString();
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("root");
            doc.AppendChild(root);
            XmlElement ele = doc.CreateElement("prjinfo");
            root.AppendChild(ele);
            foreach (string item in PrjUpdateColumnDic.Keys)
            {
                ele.SetAttribute(item, PrjUpdateColumnDic[item]);
            }
            return m_eiClientService.UpdateCensorPrjBaseInfo(string.Empty, string.Empty, doc.InnerXml, ref strMsg);
        }

        private Dictionary<string, string> _PrjUpdateColumnDic;
        protected Dictionary<string, string> PrjUpdateColumnDic
        {
            get
            {
                // The dictionary is created lazily on first access.
                if (_PrjUpdateColumnDic == null)
                {
                    _PrjUpdateColumnDic = new Dictionary<string, string>();
                    // InitPrjUpdateColumnDic reads this property again. That does not recurse,
                    // because the field is already non-null at this point.
                    InitPrjUpdateColumnDic();
                }
                return _PrjUpdateColumnDic;
            }
            // Setting null makes the next read rebuild the default keys.
            set { _PrjUpdateColumnDic = value; }
        }

        /// <summary>
        /// 初始化修改集合
        /// </summary>
        private void InitPrjUpdateColumnDic()
        {
            // Clear makes the method repeatable: Add throws on a duplicate key.
            PrjUpdateColumnDic.Clear();
            // Only PrjGuid and FullCorpCode are prefilled. Every other key starts empty, and only
            // these keys can be filled from controls, so a new field needs both a control and an
            // entry here.
            PrjUpdateColumnDic.Add("PrjGuid", m_CurrentForAttributes.PrjGuid);
            PrjUpdateColumnDic.Add("FullCorpCode", TuShenClient.g_UserInfo.FullCorpCode);
            PrjUpdateColumnDic.Add("GreenLevel", string.Empty);
            PrjUpdateColumnDic.Add("area1", string.Empty);
            PrjUpdateColumnDic.Add("TopSumArea", string.Empty);
            PrjUpdateColumnDic.Add("ButtomArea", string.Empty);
            PrjUpdateColumnDic.Add("CarWeiGround", string.Empty);
            PrjUpdateColumnDic.Add("BargainNum", string.Empty);
            PrjUpdateColumnDic.Add("DesignCorpLinkPhone", string.Empty);
            PrjUpdateColumnDic.Add("DesignCorpLinkMan", string.Empty);
            PrjUpdateColumnDic.Add("FabricatedArea", string.Empty);
            PrjUpdateColumnDic.Add("FinishedHouseArea", string.Empty);
            PrjUpdateColumnDic.Add("AreaSubSum", string.Empty);
            PrjUpdateColumnDic.Add("CarWeiUnderGround", string.Empty);
            PrjUpdateColumnDic.Add("CarWeiEVCharger", string.Empty);
            PrjUpdateColumnDic.Add("CarWeiBarrierFree", string.Empty);
            PrjUpdateColumnDic.Add("AreaLivingTotal", string.Empty);
            PrjUpdateColumnDic.Add("AreaPublic", string.Empty);
            PrjUpdateColumnDic.Add("AreaFacility", string.Empty);
            PrjUpdateColumnDic.Add("AreaGarage", string.Empty);
            PrjUpdateColumnDic.Add("AreaIndustry", string.Empty);
            PrjUpdateColumnDic.Add("AreaOthers", string.Empty);
            PrjUpdateColumnDic.Add("AreaTotalSum", string.Empty);
            PrjUpdateColumnDic.Add("AreaIndoorDecorat", string.Empty);
            PrjUpdateColumnDic.Add("AreaGlassWall", string.Empty);
            PrjUpdateColumnDic.Add("AreaMetal", string.Empty);
            PrjUpdateColumnDic.Add("ExpensesTotal", string.Empty);
            PrjUpdateColumnDic.Add("LengthSubTotal", string.Empty);
            PrjUpdateColumnDic.Add("AreaSubExpand", string.Empty);
            PrjUpdateColumnDic.Add("Memo", string.Empty);
            PrjUpdateColumnDic.Add("AddType", string.Empty);
        }
        /// <summary>
        /// 将控件的值赋予给Hash集合
        /// </summary>
        protected void setValueToUpdateDic()
        {
            string keyHead = string.Empty;
            string keyName = string.Empty;
            foreach (Control item in formAllTBAndCMBs)
            {
                // For a combo box the first pass is off by one ("cmbMemo" gives "bMemo"), and the
                // branch below recomputes it as "Memo".
                keyHead = item.Name.Substring(0, 2);
                keyName = item.Name.Substring(2, item.Name.Length - 2);
                if (!keyHead.Equals("tb"))
                {
                    keyName = item.Name.Substring(3, item.Name.Length - 3);
                }
                // Control names with no matching key are ignored.
                if (PrjUpdateColumnDic.ContainsKey(keyName))
                {
                    PrjUpdateColumnDic[keyName] = item.Text;
                }
            }
        }

        /// <summary>
        /// 从绿色建筑系统获取表单工程基础信息
        /// </summary>
        private void getCensorPrjBaseInfo()
        {
            try
            {
                string strMsg = string.Empty;
                // The request uses the lock number, the project GUID and the corp code; the
                // returned message is not used.
                DataTable dtPrjBaseInfo = m_eiClientService.GetCensorPrjBaseInfo(TuShenClient.g_UserInfo.LockNum, m_CurrentForAttributes.PrjGuid, TuShenClient.g_UserInfo.FullCorpCode, ref strMsg);
                if (dtPrjBaseInfo == null || dtPrjBaseInfo.Rows.Count == 0)
                {
                    // With no table or no rows, m_PrjBaseInfos stays null, so a derived form must
                    // check it before filling controls from it.
                    return;
                }
                // Only the first row is kept.
                m_PrjBaseInfos = dtPrjBaseInfo.Rows[0];
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so construction still finishes with
                // m_PrjBaseInfos unset.
                belralinLog.WriteLog(ex.Message);
            }
        }

        /// <summary>
        ///  工程表实例变量
        /// </summary>
        protected Queue<Control> formAllTBAndCMBs = new Queue<Control>();

        /// <summary>
        /// 保存绿色建筑系统数据信息
        /// </summary>
        protected DataRow m_PrjBaseInfos { get; private set; }


        /// <summary>
        /// 根据工程类型创建实例
        /// </summary>
        /// <param name="engineeringType"></param>
        /// <returns></returns>
        public static PrjBasicInfoBase CreateInstance(EngineeringType engineeringType)
        {
            // Any engineering type without its own case falls back to PrjBaseInfoForm.
            switch (engineeringType)
            {
                case EngineeringType.居住建筑: return new AEPrjBaseInfoForm();
                case EngineeringType.公共建筑: return new F_OEPrjBaseInfoForm();
                case EngineeringType.绿色生态居住小区: return new MEPrjBaseInfoForm();
                case EngineeringType.绿色生态园表: return new GEPrjBaseInfoForm();
                case EngineeringType.绿色生态城区: return new SEPrjBaseInfoForm();
                default: return new PrjBaseInfoForm();
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PrjBasicInfoBase
            // 
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Name = "PrjBasicInfoBase";
            this.ResumeLayout(false);
        }

    }
}
