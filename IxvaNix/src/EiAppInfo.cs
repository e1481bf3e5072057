/*
 * Decides whether the program runs inside the host review system by comparing the running
 * executable's file name, and builds the connection string for the local SQLite database from
 * that. Inside the host the string is read from an XML file beside the executable and cached.
 * Outside, it is rebuilt on every read and points at a database file beside the entry assembly.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Xml;

namespace IxvaNix
{
    /// <summary>
    /// 该类主要存放跟项目审查相关的信息
    /// </summary>
    public class EIAppInfo
    {
        private static string _strEIDataBasePath;
        public static string strEIDataBasePath
        {
            get
            {
                // The cache applies only inside the host, and only once a non-empty value is
                // stored. If the XML file is absent, nothing is assigned and the getter returns
                // null, which callers test with IsNullOrEmpty.
                if (UnderEI && string.IsNullOrEmpty(_strEIDataBasePath))
                {
                    try
                    {
                        string xmlPath = Path.GetDirectoryName(AppInfo.strEXEPath) + @"\epdm.xml";
                        if (File.Exists(xmlPath))
                        {
                            XmlDocument doc = new XmlDocument();
                            doc.Load(xmlPath);
                            // The "//" path finds the first MSSQLDataLink element at any depth
                            // under root, and its text is used unchanged as the connection string.
                            XmlNode node = doc.SelectSingleNode("root//MSSQLDataLink");
                            if (node != null)
                            {
                                _strEIDataBasePath = node.InnerText;
                            }
                            else
                            {
                                _strEIDataBasePath = string.Format(@"Data Source={0}\epdmdb.db;Pooling=true;FailIfMissing=true;Password=DB_PASSWORD_PLACEHOLDER", Path.GetDirectoryName(Assembly.GetEntryAssembly().Location));
                            }
                        }
                    }
                    catch
                    {
                        // Any failure while loading or reading the XML falls back to the same
                        // string used when the node is missing.
                        _strEIDataBasePath = string.Format(@"Data Source={0}\epdmdb.db;Pooling=true;FailIfMissing=true;Password=DB_PASSWORD_PLACEHOLDER", Path.GetDirectoryName(Assembly.GetEntryAssembly().Location));
                    }
                }
                else if (!UnderEI)
                {
                    _strEIDataBasePath = string.Format(@"Data Source={0}\epdmdb.db;Pooling=true;FailIfMissing=true;Password=DB_PASSWORD_PLACEHOLDER", Path.GetDirectoryName(Assembly.GetEntryAssembly().Location));
                }
                return _strEIDataBasePath;
            }
        }

        public static bool UnderEI
        {
            get
            {
                // The comparison ignores case, so any capitalisation of the tested name counts as
                // running inside the host.
                string strAppName = Path.GetFileName(AppInfo.strEXEPath);
                return string.Equals(strAppName, "epdm.exe", StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
