using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using UploadOperationLogic;

namespace ElecTuShenCilent.SubPrjInfo
{
    public class SubPrjBasicInfoBase : baseForm
    {
        private class MyItem
        {
            private string m_strID = null;
            private string m_strName = null;

            public MyItem(string strID, string strName)
            {
                m_strID = strID;
                m_strName = strName;
            }
            public string ID
            {
                get
                {
                    return m_strID;
                }
            }

            public string Name
            {
                get
                {
                    return m_strName;
                }
            }
        }

        private Dictionary<string, string> _PrjUpdateColumnDic = null;
        private string m_strSubPrjGuid = string.Empty;
        /// <summary>
        /// 所有的输入控件的队列
        /// </summary>
        protected Queue<Control> formAllTBAndCMBs = new Queue<Control>();

        /// <summary>
        /// 构造函数
        /// </summary>
        protected SubPrjBasicInfoBase()
        {
            getCensorPrjBaseInfo();
            formAllTBAndCMBs.Clear();
        }


        /// <summary>
        /// 请求施审子项GUID
        /// </summary>
        public string SubPrjGuid
        {
            get
            {
                if (string.IsNullOrEmpty(m_strSubPrjGuid))
                {
                    m_strSubPrjGuid = Guid.NewGuid().ToString();
                }

                return m_strSubPrjGuid;
            }
            set
            {
                m_strSubPrjGuid = value;
            }
        }


        /// <summary>
        /// 获取窗体上的所有控件
        /// </summary>
        protected void checkAllTBAndCMBAndCBCtrls(Control item)
        {
            for (int i = 0; i < item.Controls.Count; i++)
            {
                if (item.Controls[i].HasChildren)
                {
                    checkAllTBAndCMBAndCBCtrls(item.Controls[i]);
                }
                string strFirst2 = item.Controls[i].Name;
                if (strFirst2.Length >= 2)
                {
                    if (strFirst2.Substring(0, 2).Equals("tb"))
                    {
                        formAllTBAndCMBs.Enqueue(item.Controls[i]);

                    }
                    else if (strFirst2.Substring(0, 2).Equals("cb"))
                    {
                        formAllTBAndCMBs.Enqueue(item.Controls[i]);

                    }
                    else if (strFirst2.Substring(0, 3).Equals("cmb"))
                    {
                        formAllTBAndCMBs.Enqueue(item.Controls[i]);

                    }
                }

            }
        }


        /// <summary>
        /// 自动将数据库获取到的值放到对应的输入框中
        /// </summary>
        protected void autoInitTBAndCMBAndCBs(DataRow drSource)
        {
            string strColumnName = string.Empty;
            foreach (Control control in formAllTBAndCMBs)
            {
                strColumnName = string.Empty;
                if (control.Name.Substring(0, 2).Equals("tb"))
                {
                    TextBox tb = control as TextBox;
                    if (tb != null)
                    {
                        strColumnName = tb.Name.Substring(2, tb.Name.Length - 2);
                        if (drSource.Table.Columns.Contains(strColumnName))
                        {
                            tb.Text = drSource[strColumnName].ToString();
                        }
                    }
                }
                else if (control.Name.Substring(0, 2).Equals("cb"))
                {
                    CheckBox cb = control as CheckBox;
                    if (cb != null)
                    {
                        strColumnName = cb.Name.Substring(2, cb.Name.Length - 2);
                        if (drSource.Table.Columns.Contains(strColumnName))
                        {
                            cb.Checked = (drSource[strColumnName].ToString().Equals("1"));
                        }
                    }
                }
                else if (control.Name.Substring(0, 3).Equals("cmb"))
                {

                    ComboBox cb = control as ComboBox;
                    if (cb != null)
                    {

                        strColumnName = cb.Name.Substring(3, cb.Name.Length - 3);
                        if (drSource.Table.Columns.Contains(strColumnName))
                        {
                            cb.Text = drSource[strColumnName].ToString();
                        }
                    }
                }

            }
        }

        /// <summary>
        /// 是否修改子项成功
        /// </summary>
        protected bool IsAmendSubPrjBasicInfoSucceed(ref string strMsg)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement xmlRoot = xmlDoc.CreateElement("root");
            xmlDoc.AppendChild(xmlRoot);
            XmlElement xmlSubPrjInfo = xmlDoc.CreateElement("subprjinfo");
            xmlRoot.AppendChild(xmlSubPrjInfo);
            foreach (string key in PrjUpdateColumnDic.Keys)
            {
                xmlSubPrjInfo.SetAttribute(key, PrjUpdateColumnDic[key]);
            }
            return m_eiClientService.AddCensorSubPrjInfo(TuShenClient.g_UserInfo.LockNum, TuShenClient.g_UserInfo.FullCorpCode, xmlDoc.InnerXml, ref strMsg);
        }

        protected Dictionary<string, string> PrjUpdateColumnDic
        {
            get
            {
                if (_PrjUpdateColumnDic == null)
                {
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

        private void InitPrjUpdateColumnDic()
        {
            PrjUpdateColumnDic.Clear();
            PrjUpdateColumnDic.Add("SubPrjGuid", "");
            PrjUpdateColumnDic.Add("PrjGuid", m_CurrentForAttributes.PrjGuid);
            PrjUpdateColumnDic.Add("designcorpcode", TuShenClient.g_UserInfo.FullCorpCode);
            PrjUpdateColumnDic.Add("BaseTypeName", "");
            PrjUpdateColumnDic.Add("StructureTypeName", "");
            PrjUpdateColumnDic.Add("PrjLevelName", "");

            PrjUpdateColumnDic.Add("isFinishedHouse", "");
            PrjUpdateColumnDic.Add("isFabricated", "");
            PrjUpdateColumnDic.Add("SubPrjName", "");
            PrjUpdateColumnDic.Add("Area", "");
            PrjUpdateColumnDic.Add("BottomFloorCount", "");
            PrjUpdateColumnDic.Add("BuildHeight", "");
            PrjUpdateColumnDic.Add("FloorCount", "");
            PrjUpdateColumnDic.Add("RoomStructName", "");
            PrjUpdateColumnDic.Add("ButtomArea", "");
            PrjUpdateColumnDic.Add("GreenLevel", "");
            PrjUpdateColumnDic.Add("AreaLiving", "");
            PrjUpdateColumnDic.Add("AreaPublic", "");
            PrjUpdateColumnDic.Add("AreaFacility", "");
            PrjUpdateColumnDic.Add("AreaGarage", "");
            PrjUpdateColumnDic.Add("AreaIndustry", "");
            PrjUpdateColumnDic.Add("AreaOthers", "");
            PrjUpdateColumnDic.Add("AreaSum", "");

            PrjUpdateColumnDic.Add("LayerTypeName", "");
            PrjUpdateColumnDic.Add("ECStandard", "");
            PrjUpdateColumnDic.Add("AreaIndoorDecorat", "");
            PrjUpdateColumnDic.Add("AreaGlassWall", "");
            PrjUpdateColumnDic.Add("AreaMetal", "");
            PrjUpdateColumnDic.Add("OuterWallHeight", "");
            PrjUpdateColumnDic.Add("OuterWallStructure", "");
            PrjUpdateColumnDic.Add("FireRiskName", "");
            PrjUpdateColumnDic.Add("FireproofLevelName", "");
            PrjUpdateColumnDic.Add("TopFireproofLevelName", "");
            PrjUpdateColumnDic.Add("ButtomFireproofLevelName", "");
            PrjUpdateColumnDic.Add("Invest", "");
            PrjUpdateColumnDic.Add("SubPrjSizeName", "");
            PrjUpdateColumnDic.Add("Others", "");
            PrjUpdateColumnDic.Add("SafeLevelName", "");
            PrjUpdateColumnDic.Add("SupProtectForm", "");
            PrjUpdateColumnDic.Add("MaxHeight", "");
            PrjUpdateColumnDic.Add("MinHeight", "");
            PrjUpdateColumnDic.Add("Lengh", "");
            PrjUpdateColumnDic.Add("AreaExpand", "");
            PrjUpdateColumnDic.Add("PreventIntensity", "");
        }


        /// <summary>
        /// 将控件里的值设置到表格的字典当中
        /// </summary>
        protected void setValueToUpdateDic()
        {
            string strTBName = string.Empty;
            string strTBColumn = string.Empty;
            foreach (Control control in formAllTBAndCMBs)
            {

                strTBName = control.Name.Substring(0, 2);
                strTBColumn = control.Name.Substring(2, control.Name.Length - 2);
                if (!strTBName.Equals("tb") && !strTBName.Equals("cb"))
                {
                    strTBColumn = control.Name.Substring(3, control.Name.Length - 3);
                }
                if (PrjUpdateColumnDic.ContainsKey(strTBColumn))
                {
                    if (strTBName.Equals("cb"))
                    {
                        CheckBox cb = control as CheckBox;
                        if (cb != null)
                        {
                            PrjUpdateColumnDic[strTBColumn] = cb.Checked == true ? "1" : "0";
                        }
                    }
                    else
                    {
                        PrjUpdateColumnDic[strTBColumn] = control.Text;
                    }
                }

            }
        }



        private void getCensorPrjBaseInfo()
        {
            try
            {
                string strMsg = string.Empty;
                DataTable dt = m_eiClientService.GetCensorPrjBaseInfo(TuShenClient.g_UserInfo.LockNum, m_CurrentForAttributes.PrjGuid, TuShenClient.g_UserInfo.FullCorpCode, ref strMsg);
                if (dt == null || dt.Rows.Count == 0)
                {
                    return;
                }
                m_PrjBaseInfos = dt.Rows[0];
            }
            catch (Exception ex)
            {
                belralinLog.WriteLog(ex.Message);
            }
        }

        /// <summary>
        /// 项目基础数据
        /// </summary>
        protected DataRow m_PrjBaseInfos { get; private set; }

        /// <summary>
        /// 获取子项基础信息的实例（静态方法）
        /// </summary>
        public static SubPrjBasicInfoBase CreateInstance(DataRow drSource, baseForm.FormOpenState formOpenState, baseForm.EngineeringType engineeringType)
        {
            switch (engineeringType)
            {
                case baseForm.EngineeringType.AE:
                    return new AEOneSubPrjInfoForm(drSource, formOpenState);
                case baseForm.EngineeringType.FOE:
                    return new FOEOneSubPrjInfoForm(drSource, formOpenState);
                case baseForm.EngineeringType.ME:
                    return new MEOneSubPrjInfoForm(drSource, formOpenState);
                case baseForm.EngineeringType.GE:
                    return new GEOneSubPrjInfoForm(drSource, formOpenState);
                case baseForm.EngineeringType.SE:
                    return new SEOneSubPrjInfoForm(drSource, formOpenState);
            }
            return new SchoolOneSubPrjInfoForm(drSource, formOpenState);
        }

        /// <summary>
        /// 获取子项基础信息的实例（静态方法）
        /// </summary>
        public static SubPrjBasicInfoBase CreateInstance(baseForm.EngineeringType engineeringType = baseForm.EngineeringType.UnKnown)
        {
            switch (engineeringType)
            {
                case baseForm.EngineeringType.AE:
                    return new AEOneSubPrjInfoForm();
                case baseForm.EngineeringType.FOE:
                    return new FOEOneSubPrjInfoForm();
                case baseForm.EngineeringType.ME:
                    return new MEOneSubPrjInfoForm();
                case baseForm.EngineeringType.GE:
                    return new GEOneSubPrjInfoForm();
                case baseForm.EngineeringType.SE:
                    return new SEOneSubPrjInfoForm();
            }
            return new SchoolOneSubPrjInfoForm();
        }


        private void InitializeComponent()
        {
            this.SuspendLayout();
            // PrjBasicInfoBase
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Name = "PrjBasicInfoBase";
            this.ResumeLayout(false);

        }
    }
}
