/*
 * Base for the business forms. It keeps the opened project's attributes and the chosen city in
 * static state shared by every form, and hands out web service proxies whose URLs come from the
 * configuration for that city. The city falls back to the logged-in user's city until something
 * sets it. The plan-review and file proxies re-read their URL on each access, so changing the city
 * redirects later calls. Subclasses override SaveData and JudgeDataIsRight, whose defaults report
 * success.
 */
using System.Windows.Forms;
using UploadOperationLogic.EiClient;
using UploadOperationLogic.FileService;
using UploadOperationLogic.PlanCensor;

namespace UploadOperationLogic
{
    /// <summary>
    /// 业务窗体基类：当前项目的属性、当前地市及其服务。
    /// 各枚举中同一取值在各处的其他写法为别名（同值）。
    /// </summary>
    public class baseForm : Form
    {
        #region 枚举
        /// <summary>
        /// 用户类型
        /// </summary>
        public enum UserTypeStatus
        {
            /// <summary>新报项目（上报类型 ""）</summary>
            New = 0,
            /// <summary>审图机构（上报类型 "0"）</summary>
            CensorOrg = 1,
            /// <summary>勘察单位（上报类型 "1"，按勘察项目上传）</summary>
            Approve = 2,
            /// <summary>
            /// An alias shares its target's value, so Investigator and Approve are the same at run
            /// time; no member has the value 3.
            /// </summary>
            Investigator = Approve,
            FirstCensor = 4,
            /// <summary>建设单位（只读）</summary>
            OwnUser = 5,
            建设单位 = OwnUser,
            SensorLevel = OwnUser,
            mTuShenUser = OwnUser
        }

        /// <summary>
        /// 窗体打开状态
        /// </summary>
        public enum FormOpenState
        {
            /// <summary>
            /// Every name before EditData equals 0 and every name after it equals 2, so the enum
            /// has only three distinct states.
            /// </summary>
            Add = 0,
            ADD = Add,
            INSERT = Add,
            AddNewOne = Add,
            NewEdit = Add,
            NewData = Add,
            m_New = Add,
            添加状态 = Add,
            EditData = 1,
            View = 2,
            VIEW = View,
            ONLY_SEE = View,
            Readonly = View,
            ReadOnly = View,
            Read = View,
            Browse = View,
            mReadOnly = View,
            浏览状态 = View
        }

        /// <summary>
        /// 工程类型（序号作为 AddType 上报）
        /// </summary>
        public enum EngineeringType
        {
            /// <summary>
            /// An alias repeats the number of the name it follows; for example 公共建筑 and DESIGN both
            /// equal FOE (2).
            /// </summary>
            UnKnown = 0,
            AE = 1,
            居住建筑 = AE,
            partEngineering = AE,
            FOE = 2,
            公共建筑 = FOE,
            DESIGN = FOE,
            ME = 3,
            绿色生态居住小区 = ME,
            MELecPreAudit = ME,
            GE = 4,
            绿色生态园表 = GE,
            DongLi = GE,
            SE = 5,
            绿色生态城区 = SE,
            SingelBuild = SE,
            RoadBridge = 6
        }
        #endregion

        /// <summary>
        /// 当前打开项目的属性
        /// </summary>
        public class FormAttributes
        {
            public string PrjGuid { get; set; }
            public bool IsReadOnly { get; set; }
            public UserTypeStatus UserType { get; set; }
            public string CensorPhaseName { get; set; }
            /// <summary>
            /// Read through to the global user info on each access, so it always matches the
            /// current login.
            /// </summary>
            public string LockNum { get { return TuShenClient.g_UserInfo.LockNum; } }
        }

        /// <summary>
        /// Static and mutable: every form instance reads and writes this one object.
        /// </summary>
        public static FormAttributes m_CurrentForAttributes = new FormAttributes();

        private static EiClientService m_eiClient;
        private static string m_strCityName;
        /// <summary>
        /// Each proxy is created once; only its Url is refreshed by the accessor properties below.
        /// </summary>
        private static PlanCensorService m_planCensor = new PlanCensorService();
        private static UploadFileService m_planFile = new UploadFileService();
        private static UploadFileService m_plt = new UploadFileService();
        private static UploadFileService m_affix = new UploadFileService();

        public baseForm()
        {
        }

        /// <summary>
        /// This constructor writes into the shared attributes, so the most recently constructed
        /// form decides the project every other form sees.
        /// </summary>
        public baseForm(UserTypeStatus userType, bool isReadOnly, string prjGuid, string censorStageName)
        {
            m_CurrentForAttributes.UserType = userType;
            m_CurrentForAttributes.IsReadOnly = isReadOnly;
            m_CurrentForAttributes.PrjGuid = prjGuid;
            m_CurrentForAttributes.CensorPhaseName = censorStageName;
        }

        /// <summary>
        /// EI 客户端服务；登录时由登录窗体交给本类，未交时按本地市配置的 EICLIENTURL 创建
        /// </summary>
        public static EiClientService m_eiClientService
        {
            get
            {
                // The URL is taken once, from the city that is current at first access, and is not
                // refreshed when the city later changes; an instance given through the setter is
                // used as is.
                if (m_eiClient == null)
                {
                    m_eiClient = new EiClientService();
                    m_eiClient.Url = ServiceUrl("EICLIENTURL");
                }
                return m_eiClient;
            }
            set { m_eiClient = value; }
        }

        /// <summary>
        /// 当前业务所在地市（未选过时为登录用户的地市）；审图、图纸及附件服务都指向该地市
        /// </summary>
        public string CityName
        {
            // An instance property over static state: setting it on one form changes the city for
            // all forms and all service URLs, and setting null or empty returns to the user's
            // city.
            get { return CurrentCityName; }
            set { m_strCityName = value; }
        }

        protected belralinConfig m_config
        {
            get { return belralinConfig.Instance; }
        }

        /// <summary>
        /// 方案审查服务
        /// </summary>
        protected internal static PlanCensorService m_planCensorService
        {
            // The URL is reassigned on every get, so a city change takes effect on the next call.
            get { m_planCensor.Url = ServiceUrl("PLANCENSORURL"); return m_planCensor; }
        }

        /// <summary>
        /// 方案审查图纸文件服务
        /// </summary>
        protected internal static UploadFileService m_planFIleService
        {
            get { m_planFile.Url = ServiceUrl("PLANFILEURL"); return m_planFile; }
        }

        /// <summary>
        /// 施工图审查图纸（问题图纸）文件服务
        /// </summary>
        protected internal static UploadFileService m_pltServer
        {
            get { m_plt.Url = ServiceUrl("PLTFILEURL"); return m_plt; }
        }

        /// <summary>
        /// 附件文件服务（审查回复附件、企业证书）
        /// </summary>
        protected internal static UploadFileService m_affixFileServiceDownload
        {
            get { m_affix.Url = ServiceUrl("AFFIXFILEURL"); return m_affix; }
        }

        private static string CurrentCityName
        {
            // Null and empty both mean that no city has been chosen.
            get { return string.IsNullOrEmpty(m_strCityName) ? TuShenClient.g_UserInfo.CityName : m_strCityName; }
        }

        private static string ServiceUrl(string strKey)
        {
            string strUrl;
            // When the key is in neither the global entries nor the city's entries, TryGetValue
            // leaves strUrl null and that null is returned.
            belralinConfig.BELRALIN_WebServiceUrl(CurrentCityName).TryGetValue(strKey, out strUrl);
            return strUrl;
        }

        /// <summary>
        /// 保存窗体数据
        /// </summary>
        public virtual bool SaveData(ref string strMsg)
        {
            // The default does nothing, reports success and leaves strMsg untouched.
            return true;
        }

        /// <summary>
        /// 判断窗体数据是否正确
        /// </summary>
        public virtual bool JudgeDataIsRight()
        {
            return true;
        }
    }
}
