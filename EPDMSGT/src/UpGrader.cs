/*
 * Checks a web service for a different client version and, when one exists, launches
 * ConsoleUpdate.exe with the list of files to fetch, returning true so the caller can exit. Every
 * check first moves any files left in the downdir folder into the working directory, overwriting
 * older copies. Versions are compared as the inner text of the root element in the server XML and
 * the local version.xml, and only inequality matters, not ordering. All paths are built from the
 * current directory captured when the class is first used.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using System.Xml;


namespace EPDMSGT
{
    /// <summary>
    /// 升级程序接口
    /// </summary>
    class UpGrader
    {       
        /// <summary>
        /// 新的版本信息接口 
        /// </summary>
        private static EPDMSGT.UpdateService.UpGradeService _serviceInfo = new EPDMSGT.UpdateService.UpGradeService();
        /// <summary>
        /// Captured once from the working directory, which differs from the executable's folder if
        /// the process was started from elsewhere.
        /// </summary>
        private static string m_strOutputPath = Directory.GetCurrentDirectory() + "\\";
        private static string m_strLocalVersion=string.Empty;

        /// <summary>
        /// 是否需要更新
        /// </summary>        
        /// <returns></returns>
        public static bool UpdateApplaction()
        {
            //先检查是否有需要复制的文件
            copyUpdateFiles();
            //获取服务器版本
            string strMsg=string.Empty;
            try
            {
                string strServerVersion = _serviceInfo.GetUpGradeVersionInfo("uploadclient", ref strMsg);
                // An empty reply means nothing to compare, so no update; "-1" marks a service
                // failure whose details come back in strMsg.
                if (string.IsNullOrEmpty(strServerVersion))
                {
                    return false;
                }
                if (strServerVersion.Equals("-1"))
                {
                    MessageBox.Show("检查版本信息失败！error:" + strMsg);
                    return false;
                }
                XmlDocument xmldocServer = new XmlDocument();
                xmldocServer.LoadXml(strServerVersion);
                string strLocalFilePath = m_strOutputPath + "version.xml";
                // If version.xml is missing the comparison is skipped and the code goes straight
                // on to fetch the file list.
                if (File.Exists(strLocalFilePath))
                {
                    XmlDocument xmlDocoLocal = new XmlDocument();
                    xmlDocoLocal.Load(strLocalFilePath);

                    m_strLocalVersion = getInnerText(xmlDocoLocal, "/root");

                    string strServerV = getInnerText(xmldocServer, "/root");
                    // An empty version on either side, or equal strings, skips the update; any
                    // other difference, such as 1.2 against 1.10, triggers it whichever is newer.
                    if (m_strLocalVersion == null || m_strLocalVersion == "" || strServerV == null || strServerV == "" || strServerV == m_strLocalVersion)
                    {
                        return false;
                    }
                }
                //获取所有要更新的文件名称   

                string[] strUpdateFileList = _serviceInfo.GetAllUpGradeFile("uploadclient", ref strMsg);
                // An empty array still passes and launches the updater with no file arguments.
                if (strUpdateFileList == null )
                {
                    return false;
                }

                string strFilePath = string.Format("{0}ConsoleUpdate.exe", m_strOutputPath);
                System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo(strFilePath);
                // Fixed arguments come first, then each file name, quoted only when needed; the
                // format adds an extra space between items, which argument parsing ignores.
                string strArgs = "EPDMSGT.exe uploadclient EPDMSGT.exe ";
                for (int iCount = 0; iCount < strUpdateFileList.Length; iCount++)
                {
                    strArgs = string.Format("{0} {1}", strArgs, quoteArgument(strUpdateFileList[iCount]));       

                }
                psi.UseShellExecute = true;
                psi.Arguments = strArgs;
                // Returns without waiting for the updater to finish.
                Process.Start(psi);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("更新失败！异常：" + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Quotes one argument under the Windows command-line rule where backslashes are literal
        /// unless they come before a quote.
        /// </summary>
        private static string quoteArgument(string arg)
        {
            // Arguments without whitespace or quotes are returned as they are, and null becomes an
            // empty string.
            if (string.IsNullOrEmpty(arg) || arg.IndexOfAny(new char[] { ' ', '\t', '\n', '\v', '"' }) < 0)
            {
                return arg ?? string.Empty;
            }
            StringBuilder sb = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in arg)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                // A run of 1 backslash before a quote becomes 2*1+1 = 3 backslashes and then the
                // quote; before any other character the run is copied unchanged.
                sb.Append('\\', c == '"' ? backslashes * 2 + 1 : backslashes);
                backslashes = 0;
                sb.Append(c);
            }
            // Trailing backslashes are doubled so the closing quote is not escaped, e.g. a
            // trailing single backslash becomes two.
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }

        /// <summary>
        /// Moves each top-level file from downdir into the output directory, deleting any existing
        /// copy first because File.Move fails when the target exists; subfolders are ignored.
        /// </summary>
        private static void copyUpdateFiles()
        {
            string sourcePath = m_strOutputPath + "downdir";
            DirectoryInfo sourceDir = new DirectoryInfo(sourcePath);
            if (!sourceDir.Exists)
            {
                return;
            }
            FileInfo[] updateFiles = sourceDir.GetFiles();
            foreach (FileInfo file in updateFiles)
            {
                File.Delete(m_strOutputPath + file.Name);
                File.Move(file.FullName, m_strOutputPath + file.Name);
            }
        }

        /// <summary>
        /// 获取XML节点值
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="xmlPath"></param>
        /// <returns></returns>
        private static string getInnerText(XmlDocument doc, string xmlPath)
        {
            // A missing node gives an empty string, which UpdateApplaction treats as having no
            // version.
            XmlNode xmlNode = doc.SelectSingleNode(xmlPath);
            if (xmlNode == null)
            {
                return "";
            }
            return xmlNode.InnerText;
        }
    }
}
