/*
 * Loads belralinConfig.xml from the program directory once, on first use, into a single shared
 * instance and builds a province-to-cities map from it. Code-to-name lookups and per-city setting
 * lookups are answered with XPath queries over the loaded document. A missing file leaves the
 * document empty, so every lookup then finds nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace UploadOperationLogic
{
    /// <summary>
    /// 客户端配置：belralinConfig.xml（程序目录）中的省份、地市及各地市的服务地址。
    /// </summary>
    public class belralinConfig
    {
        private static belralinConfig m_instance;
        private XmlDocument m_doc = new XmlDocument();

        /// <summary>
        /// 省份名称 → 该省的地市名称
        /// </summary>
        public Dictionary<string, List<string>> ProvinceAndCity { get; private set; }

        private belralinConfig()
        {
            ProvinceAndCity = new Dictionary<string, List<string>>();
            // The path is built from the application base directory, not the current working
            // directory.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "belralinConfig.xml");
            if (!File.Exists(path))
            {
                return;
            }
            m_doc.Load(path);
            foreach (XmlElement province in m_doc.SelectNodes("/belralinConfig/province"))
            {
                List<string> cities = new List<string>();
                foreach (XmlElement city in province.SelectNodes("city"))
                {
                    cities.Add(city.GetAttribute("name"));
                }
                // A repeated province name replaces the earlier list instead of merging with it.
                ProvinceAndCity[province.GetAttribute("name")] = cities;
            }
        }

        internal static belralinConfig Instance
        {
            get
            {
                // The file is read on first access only, so later edits to it are not seen during
                // the process.
                if (m_instance == null)
                {
                    m_instance = new belralinConfig();
                }
                return m_instance;
            }
        }

        /// <summary>
        /// 根据省份或地市编码取其名称；找不到时返回空串，strMsg 为提示信息
        /// </summary>
        public static string GetProvinceOrCityNameByNum(string strNum, ref string strMsg)
        {
            // The code is matched against provinces and cities at any depth, and the first match
            // in document order wins. A province therefore resolves before its own cities that
            // share its code.
            XmlElement node = Instance.m_doc.SelectSingleNode(string.Format("//*[(self::province or self::city) and @num='{0}']", strNum)) as XmlElement;
            if (node == null)
            {
                strMsg = string.Format("配置文件中没有编码为{0}的省份或地市！", strNum);
                return string.Empty;
            }
            return node.GetAttribute("name");
        }

        /// <summary>
        /// 地市的服务地址（FILEURL、DATAURL、UPDATEURL、EIURL、MaterialFileMaxSize 及本库各服务的地址）
        /// </summary>
        public static Dictionary<string, string> BELRALIN_WebServiceUrl(string strCityName)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            XmlElement city = Instance.m_doc.SelectSingleNode(string.Format("/belralinConfig/province/city[@name='{0}']", strCityName)) as XmlElement;
            // Global add entries under the root are read first and the city's entries second, so a
            // city value overrides a global one with the same key. An unknown city yields only the
            // global entries.
            foreach (XmlElement parent in new XmlElement[] { Instance.m_doc.DocumentElement, city })
            {
                if (parent == null)
                {
                    continue;
                }
                foreach (XmlElement add in parent.SelectNodes("add"))
                {
                    dic[add.GetAttribute("key")] = add.GetAttribute("value");
                }
            }
            return dic;
        }
    }
}
