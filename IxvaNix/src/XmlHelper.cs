/*
 * Stores the most recent project row in PrjInfo.xml in the application folder, and converts
 * DataTables and DataSets to and from XML text and files. Each conversion writes to a UTF-8
 * MemoryStream, reads the bytes back and decodes them. Failures are mostly turned into an empty
 * string, null or nothing written rather than an exception.
 */
using System;
using System.Text;
using System.Xml;
using System.Data;
using System.IO;

namespace IxvaNix
{
    /// <summary>
    /// XML控制类
    /// </summary>
    internal class XmlHelper
    {
        static string XmlPath = AppDomain.CurrentDomain.BaseDirectory.ToString() + "PrjInfo.xml";

        #region 人员服务按工程记录上次操作文件夹
        /// <summary>
        /// 写入最近工程信息。
        /// </summary>
        /// <param name="dr"></param>
        public static void InitPrjInfoByDataRow(DataRow dr)
        {
            // The file has a PrjList root holding one LastPrjInfo element, and each column of the
            // row becomes a child element of that name with the value as text. A missing file is
            // created with that layout; an existing one has LastPrjInfo cleared and refilled, so
            // only one project is kept.
            string mPath = XmlPath;
            string mPrjListTable = "PrjList";
            string mLastPrjInfoTable = "LastPrjInfo";

            try
            {
                XmlDocument xmlDoc;
                if (!File.Exists(mPath))
                {
                    xmlDoc = new XmlDocument();
                    XmlNode node = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", "");
                    xmlDoc.AppendChild(node);
                    XmlNode rootNode = xmlDoc.CreateElement(mPrjListTable);
                    xmlDoc.AppendChild(rootNode);
                    
                    XmlNode childNode = xmlDoc.CreateNode(XmlNodeType.Element, mLastPrjInfoTable, "");
                    rootNode.AppendChild(childNode);
                    foreach (DataColumn dc in dr.Table.Columns)
                    {
                        CreateNode(xmlDoc, childNode, dc.ColumnName, dr[dc.ColumnName].ToString());
                    }
                }
                else
                {
                    xmlDoc = new XmlDocument();
                    xmlDoc.Load(mPath);
                    XmlNode XMLRoot = xmlDoc.SelectSingleNode(mPrjListTable);
                    // Expects the existing file to already contain PrjList and LastPrjInfo.
                    XmlNode childNode = xmlDoc.SelectSingleNode("//" + mPrjListTable + "//" + mLastPrjInfoTable);
                    childNode.RemoveAll();
                    foreach (DataColumn dc in dr.Table.Columns)
                    {
                        CreateNode(xmlDoc, childNode, dc.ColumnName, dr[dc.ColumnName].ToString());
                    }
                }
                xmlDoc.Save(mPath);
            }
            catch (Exception e)
            {
                // Errors are rethrown as a plain Exception carrying only the original message.
                throw new Exception(e.Message);
            }
        }
        #endregion


        #region 创建节点
        /// <summary>
        /// InnerText escapes the value, so text such as "a&lt;b" is stored safely as character
        /// data.
        /// </summary>
        public static void CreateNode(XmlDocument xmlDoc, XmlNode parentNode, string name, string value)
        {
            XmlNode node = xmlDoc.CreateNode(XmlNodeType.Element, name, null);
            node.InnerText = value;
            parentNode.AppendChild(node);
        }
        #endregion


        #region 修改节点
        /// <summary>
        /// Unlike CreateNode, this parses the value as markup, so it must be a well-formed XML
        /// fragment; a value such as "a&lt;b" makes the assignment throw.
        /// </summary>
        public static void ModifyNode(XmlNode Node, string value)
        {
            Node.InnerXml = value;
        }
        #endregion

        #region 是否存在
        /// <summary> 
        /// 是否存在
        /// </summary> 
        /// <param name="parentNode">父节点</param> 
        /// <param name="name">节点名</param> 
        public static XmlNode DetectNode(XmlNode parentNode, string name)
        {
            try
            {
                XmlNode Node = parentNode.SelectSingleNode(name);
                return Node;
            }
            catch
            {
                return null;
            }
        }
        #endregion


        /// <summary>
        /// Serializes the table through WriteXml into memory and returns the decoded, trimmed text,
        /// or an empty string on any error.
        /// </summary>
        public static string ConvertDataTableToXMLData(DataTable xmlDS)
        {
            MemoryStream stream = null;
            XmlTextWriter writer = null;
            try
            {
                stream = new MemoryStream();
                writer = new XmlTextWriter(stream, Encoding.UTF8);
                xmlDS.WriteXml(writer);
                int count = (int)stream.Length;
                byte[] arr = new byte[count];
                stream.Seek(0, SeekOrigin.Begin);
                stream.Read(arr, 0, count);

                UTF8Encoding utf = new UTF8Encoding();
                return utf.GetString(arr).Trim();
            }

            catch
            {
                return String.Empty;
            }
            finally
            {
                if (writer != null) writer.Close();
                stream.Close();
            }
        }

        /// <summary>
        /// Round-trips the serialized table through an XmlDocument before saving. Any error is
        /// swallowed, so the caller cannot tell whether the file was written.
        /// </summary>
        public static void ConvertDataTableToXMLFile(DataTable xmlDS, string XmlFilePath)
        {
            MemoryStream stream = null;
            XmlTextWriter writer = null;
            try
            {
                stream = new MemoryStream();
                writer = new XmlTextWriter(stream, Encoding.UTF8);
                xmlDS.WriteXml(writer);
                int count = (int)stream.Length;
                byte[] arr = new byte[count];
                stream.Seek(0, SeekOrigin.Begin);
                stream.Read(arr, 0, count);

                UTF8Encoding utf = new UTF8Encoding();
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.LoadXml(utf.GetString(arr).Trim());
                xmldoc.Save(XmlFilePath);
            }
            catch
            { }
            finally
            {
                if (writer != null) writer.Close();
                stream.Close();
            }
        }


        /// <summary>
        /// 将DataSet 保存成xml文件并返回路径
        /// </summary>
        /// <param name="xmlDst"></param>
        /// <param name="XmlFilePath"></param>
        /// <returns></returns>
        public static string ConvertDataSetToXMLFile(DataSet xmlDst, string XmlFilePath)
        {
            MemoryStream stream = null;
            XmlTextWriter writer = null;
            try
            {
                stream = new MemoryStream();
                writer = new XmlTextWriter(stream, Encoding.UTF8);
                xmlDst.WriteXml(writer);
                int count = (int)stream.Length;
                byte[] arr = new byte[count];
                stream.Seek(0, SeekOrigin.Begin);
                stream.Read(arr, 0, count);

                UTF8Encoding utf = new UTF8Encoding();
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.LoadXml(utf.GetString(arr).Trim());
                xmldoc.Save(XmlFilePath);
                return XmlFilePath;
            }
            catch
            {
                return String.Empty;
            }
            finally
            {
                if (writer != null) writer.Close();
                stream.Close();
            }
        }

        public static DataSet ConvertXMLDataToDataSet(string xmlData)
        {
            StringReader stream = null;
            XmlTextReader reader = null;
            try
            {
                DataSet xmlDS = new DataSet();
                stream = new StringReader(xmlData);
                //从stream装载到XmlTextReader
                reader = new XmlTextReader(stream);
                // A null resolver keeps the reader from fetching any external DTD or entity that
                // the text refers to.
                reader.XmlResolver = null;
                xmlDS.ReadXml(reader);
                return xmlDS;
            }
            catch (Exception ex)
            {
                ex.ToString();
                // Any parse error returns null instead of a DataSet.
                return null;
            }
            finally
            {
                if (reader != null) reader.Close();
                if (stream != null) stream.Close();
            }
        }

        /// <summary>
        /// 通过xml文件将其转化为dataSet
        /// </summary>
        /// <param name="xmlFilePath"></param>
        /// <returns></returns>
        public static DataSet ConvertXMLFileToDataSet(string xmlFilePath)
        {
            //通过xmlFilePath 加载xmlDocument，并将其保存为字符串xmldata
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(xmlFilePath);
            string xmlData = xmlDoc.InnerXml;
            StringReader stream = null;
            XmlTextReader reader = null;
            try
            {
                DataSet xmlDS = new DataSet();
                stream = new StringReader(xmlData);
                //从stream装载到XmlTextReader
                reader = new XmlTextReader(stream);
                reader.XmlResolver = null;
                xmlDS.ReadXml(reader);
                return xmlDS;
            }
            catch (Exception ex)
            {
                ex.ToString();
                return null;
            }
            finally
            {
                if (reader != null) reader.Close();
                stream.Close();
            }
        }
    }
}
