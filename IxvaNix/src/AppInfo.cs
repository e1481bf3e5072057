/*
 * Holds application-wide settings in static members. InitAppConfig takes a key/value dictionary,
 * looks up each known key regardless of case, and stores the values here and on Project.Instance,
 * so it must run before those settings are read. The executable path is looked up on first use and
 * cached. The project info path is built from the application's startup folder.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System;

namespace IxvaNix
{
    static class AppInfo
    {
        /// <summary>
        /// These server settings are assigned only by InitAppConfig and stay null until it runs.
        /// </summary>
        public static string strUrlFileServer { get; private set; }
        public static string strUrlDataServer { get; private set; }
        public static string strEiService { get; private set; }
        public static string strUrlUpdateServer { get; private set; }

        /// <summary>
        /// Backing cache for strEXEPath; it stays null until the first read.
        /// </summary>
        private static string _strEXEPath;

        /// <summary>
        /// 获取当前工具箱的物理路径
        /// </summary>
        public static string strEXEPath
        {
            get
            {
                // The process module is queried only once; later reads return the cached path.
                if (string.IsNullOrEmpty(_strEXEPath))
                {
                    _strEXEPath = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
                }
                return _strEXEPath;
            }
        }

        /// <summary>
        /// 密钥
        /// </summary>
        public static string strEPassCode;

        /// <summary>
        /// 是否显示项目工程文件的路径
        /// </summary>
        public static bool isDisplayPrjInfoBottom { get; set; }

        /// <summary>
        /// 窗体类型
        /// </summary>
        public static FormType formType { get; set; }
        /// <summary>
        /// 其中一个材料文件的大小上限，默认40
        /// </summary>
        public static int MaterialFileMaxSize { get; private set; }


        //得到项目路径名称
        public static string strPrjInfoPath
        {
            get { return Path.Combine(Application.StartupPath, "PrjInfo.xml"); }
        }

        /// <summary>
        /// 初始化服务地址
        /// </summary>
        /// <param name="dic"></param>
        public static void InitAppConfig(Dictionary<string, string> dic)
        {
            //忽略大小写。防止key因为大小写读取不到的问题
            var config = new Dictionary<string, string>(dic, StringComparer.OrdinalIgnoreCase);
            // This writes into the shared Project singleton, so Project.Instance.CurrUnit and
            // CurrPrjDesc must already exist when this runs.
            Project.Instance.CurrUnit.strDesignCode = GetConfigValue(config, "DesignCode");
            strUrlFileServer = GetConfigValue(config, "FILEURL");
            strUrlDataServer = GetConfigValue(config, "DATAURL");
            strUrlUpdateServer = GetConfigValue(config, "UPDATEURL");
            strEiService = GetConfigValue(config, "EIURL");
            strEPassCode = GetConfigValue(config, "Key");
            Project.Instance.CurrPrjDesc.strPrjState = GetConfigValue(config, "PrjState");
            string materialFileMaxSize = GetConfigValue(config, "MaterialFileMaxSize");
            // A missing or empty value falls back to 40, so no key gives 40 and "60" gives 60. A
            // non-numeric value makes int.Parse throw.
            MaterialFileMaxSize = int.Parse(string.IsNullOrEmpty(materialFileMaxSize) ? "40" : materialFileMaxSize);
        }

        private static string GetConfigValue(Dictionary<string, string> dic, string key)
        {
            string value = string.Empty;
            // An absent or empty key yields string.Empty rather than null, so every setting read
            // here is non-null afterwards.
            if (!string.IsNullOrEmpty(key) && dic.ContainsKey(key))
            {
                value = dic[key];
            }
            return value;
        }

    }
}
