/*
 * Keeps enterprise registration data as process-wide static state and sends it to the EI client
 * service. Field values live in a string dictionary whose keys are created empty on first access.
 * Callers fill those values, then IsAmendCorpBasicInfoSucceed writes every pair as an attribute of
 * one XML element, tags it with the numeric operation type and passes the XML to AddCorpBasicInfo.
 * A catalog table is fetched once from the same service and cached for later calls.
 */
using System;
using System.Collections.Generic;
using UploadOperationLogic.EiClient;
using System.Data;
using System.Xml;
using System.Windows.Forms;

namespace ElecTuShenCilent
{
    /// <summary>
    /// 企业基本信息实体类（用于注册上传）
    /// </summary>
    public class CorpBasicInfo
    {
        /// <summary>
        /// 基本信息操作类型枚举
        /// </summary>
        public enum AddType
        {
            /// <summary>
            /// 注册
            /// </summary>
            Regist,
            /// <summary>
            /// 保存企业基本信息
            /// </summary>
            SaveCorpBasicInfo,
            /// <summary>
            /// 考核后上报
            /// </summary>
            UploadForAssess,
            /// <summary>
            /// 修改密码
            /// </summary>
            AmendPasswords,
            /// <summary>
            /// 修改联系人和联系电话
            /// </summary>
            AmendContactPersonAndPhone,
            /// <summary>
            /// 添加证书
            /// </summary>
            AddCertificateFile
        }

        /// <summary>
        /// Backing field for m_CorpBasicInfo, created on the first read of that property.
        /// </summary>
        static CorpBasicInfo corpBasicInfo;
        /// <summary>
        /// 企业基本信息属性类
        /// </summary>
        public static CorpBasicInfo m_CorpBasicInfo
        {
            get
            {
                // Assigning null through the setter makes the next read build a fresh instance.
                if (corpBasicInfo == null)
                {
                    corpBasicInfo = new CorpBasicInfo();
                }
                return corpBasicInfo;
            }
            set { corpBasicInfo = value; }
        }
        /// <summary>
        /// Holds the first table of the catalog result and stays null until a fetch succeeds.
        /// </summary>
        static DataTable m_CorpCertificateCatalog;
        /// <summary>
        /// Shared by every instance and filled with empty values by InitializeCorpBasicInfoDic on
        /// first access through CorpBasicInfoDic.
        /// </summary>
        static Dictionary<string ,string> m_CorpBasicInfoDic;
        /// <summary>
        /// 初始化企业基本信息字段
        /// </summary>
        private static void InitializeCorpBasicInfoDic()
        {
            // The new dictionary must be stored before the Add calls. They read it through the
            // property getter, which would otherwise call this method again and recurse without
            // end.
            CorpBasicInfoDic = new Dictionary<string, string>();
            CorpBasicInfoDic.Add("ProvinceNum", "");//省Code 值
            CorpBasicInfoDic.Add("CityNum", "");//市Code 值
            CorpBasicInfoDic.Add("LinkMan", "");//联系人
            CorpBasicInfoDic.Add("LinkPhone", "");//联系电话
            CorpBasicInfoDic.Add("CertTypeNum", "");//证书类型代码
            CorpBasicInfoDic.Add("CorpCode", "");//企业编号
            CorpBasicInfoDic.Add("LegalMan", "");//法人代表
            CorpBasicInfoDic.Add("address", "");//区县
            CorpBasicInfoDic.Add("Loginname", "");//登陆名
            CorpBasicInfoDic.Add("password", "");//密码
            CorpBasicInfoDic.Add("CorpName", "");//企业名称
            CorpBasicInfoDic.Add("TitleLevelName1", "");//职务
            CorpBasicInfoDic.Add("CertCode1", "");//证件编号
            CorpBasicInfoDic.Add("TitleLevelName2", "");//职务2
            CorpBasicInfoDic.Add("CertCode2", "");//证件编号2
            CorpBasicInfoDic.Add("TitleLevelName3", "");//职务3
            CorpBasicInfoDic.Add("CertCode3", "");//证件编号3
            CorpBasicInfoDic.Add("TitleLevelName4", "");//职务4
            // This extra key is added only when the logged-in user's city name contains this
            // district name, so only those users send it.
            if (UploadOperationLogic.TuShenClient.g_UserInfo.CityName.Contains("黄岛"))
            {
                CorpBasicInfoDic.Add("LegalManContacts", "");//法人代表联系人 
            }
            CorpBasicInfoDic.Add("CertCode4", "");//证件编号4
        }

        /// <summary>
        /// 获取企业基本资料填写说明数据表
        /// </summary>
        /// <param name="eiClientService">EI客户端组件</param>
        /// <returns>数据表：Null：获取失败</returns>
        public static DataTable GetCorpCertificateCatalog(UploadOperationLogic.EiClient.EiClientService eiClientService)
        {
            // Only a successful fetch is cached. On failure nothing is stored, so the next call
            // asks the service again.
            if (m_CorpCertificateCatalog == null)
            {
                string OutMsg = string.Empty;
                DataSet catalogSet = eiClientService.GetTableDics(UploadOperationLogic.TuShenClient.g_UserInfo.LockNum, new string[] { "tbCorpBasicCatalogDic" }, ref OutMsg);
                // The service's message in OutMsg is dropped, so callers see only null.
                if (catalogSet == null)
                {
                    return null;
                }
                m_CorpCertificateCatalog = catalogSet.Tables[0];
            }
            return m_CorpCertificateCatalog;
        }


        /// <summary>
        /// 企业基本信息字段
        /// </summary>
        public static Dictionary<string, string> CorpBasicInfoDic
        {
            get
            {
                if (m_CorpBasicInfoDic == null)
                {
                    InitializeCorpBasicInfoDic();
                }
                return m_CorpBasicInfoDic;
            }
            // A dictionary assigned here bypasses initialization and is sent with exactly its own
            // keys.
            set { m_CorpBasicInfoDic = value; }
        }

        /// <summary>
        /// 执行上报企业基本信息
        /// </summary>
        /// <returns>True：成功 False：失败</returns>
        public bool IsAmendCorpBasicInfoSucceed(AddType addType, EiClientService eiClientService, out string strMsg)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("root");
            doc.AppendChild(root);
            XmlElement Element = doc.CreateElement("corpbasicinfo");//行节点
            root.AppendChild(Element);
            // Each key becomes an attribute name, so keys must be valid XML names. Empty values
            // are sent as empty attributes.
            foreach (var item in CorpBasicInfoDic.Keys)
            {
                Element.SetAttribute(item,CorpBasicInfoDic[item]);
            }
            // This is written after the loop, so it replaces any dictionary entry with the same
            // name. The enum's ordinal is sent; for example, UploadForAssess gives "2".
            Element.SetAttribute("AddType", ((int)addType).ToString());
            // The method reads only static state, so every instance sends the same data. The
            // result and strMsg come straight from the service call.
            return eiClientService.AddCorpBasicInfo("", doc.InnerXml, out strMsg);
        }
    }
}
