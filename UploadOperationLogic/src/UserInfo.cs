/*
 * Holds the logged-in user's identity as plain public fields, plus a privilege level that many
 * alias names map onto. The province and city names are looked up from belralinConfig by code each
 * time those properties are read.
 */
namespace UploadOperationLogic
{
    /// <summary>
    /// 登录用户信息
    /// </summary>
    public class UserInfo
    {
        /// <summary>
        /// 用户权限；同一权限在各处的其他写法为别名（同值）
        /// </summary>
        public enum UserPrivilegeType
        {
            UnKonw = 0,
            admin = 1,
            /// <summary>只读用户（专家）</summary>
            BaseUser = 2,
            /// <summary>
            /// All these aliases equal 2, so any of them compares equal to BaseUser, and a switch
            /// can list only one of them.
            /// </summary>
            even = BaseUser,
            PERSONTYPE = BaseUser,
            OperatingPersonnel = BaseUser,
            AssistPrivilege = BaseUser,
            UnitExpert = BaseUser,
            /// <summary>只能编辑本专业的用户</summary>
            STANDARD = 3,
            /// <summary>项目负责人：以身份证号登录的个人</summary>
            ProjectLeader = 4,
            /// <summary>
            /// PersonClient has the same value (4) as ProjectLeader.
            /// </summary>
            PersonClient = ProjectLeader,
            Other = 5
        }

        public string ProvinceNum = string.Empty;
        public string CityNum = string.Empty;
        public string UserName = string.Empty;
        public string FullCorpCode = string.Empty;
        public string LockNum = string.Empty;
        public string IDNumber = string.Empty;
        public string SpecialityName = string.Empty;
        public bool IsUnderEI;
        /// <summary>
        /// 以单位账号（密码或锁）登录者为本单位的管理员；以身份证号登录时改为 PersonClient
        /// </summary>
        public UserPrivilegeType PrivilegeType = UserPrivilegeType.admin;

        /// <summary>
        /// 省份名称，由省份编码从 belralinConfig 取得
        /// </summary>
        public string ProvinceName
        {
            // The config is queried on every read. An unknown code gives an empty string, and the
            // lookup message is discarded.
            get { string strMsg = string.Empty; return belralinConfig.GetProvinceOrCityNameByNum(ProvinceNum, ref strMsg); }
        }

        /// <summary>
        /// 地市名称，由地市编码从 belralinConfig 取得
        /// </summary>
        public string CityName
        {
            get { string strMsg = string.Empty; return belralinConfig.GetProvinceOrCityNameByNum(CityNum, ref strMsg); }
        }

        /// <summary>
        /// 在 EI 平台下运行时以平台的登录用户初始化 g_UserInfo。平台程序不在本仓库中，
        /// 它在打开本模块前已填好 g_UserInfo，这里没有可再取的信息。
        /// </summary>
        public static void InitWithEpdmOperationUserInfo()
        {
        }
    }
}
