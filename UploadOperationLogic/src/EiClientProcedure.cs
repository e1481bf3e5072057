/*
 * Runs one stored procedure through the EI client service. It packs the name/value pairs as
 * attributes of a single params element under a root element, sends that XML with the logged-in
 * user's lock number, and returns the first table of the result.
 */
using System.Data;
using System.Xml;

namespace UploadOperationLogic
{
    /// <summary>
    /// 通过 EI 客户端服务执行存储过程（与 ECA_GetCityInfo 相同的调用方式：&lt;root&gt;&lt;params …/&gt;&lt;/root&gt;）
    /// </summary>
    public static class EiClientProcedure
    {
        /// <summary>
        /// 执行一个存储过程，参数为“名称、值”成对给出；返回其第一个表，失败时返回 null，strMsg 为错误信息
        /// </summary>
        public static DataTable Execute(string procedureName, ref string strMsg, params string[] nameAndValues)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("root");
            doc.AppendChild(root);
            XmlElement pm = doc.CreateElement("params");
            root.AppendChild(pm);
            // The loop steps by two and runs only while a full pair remains, so an odd trailing
            // name is dropped: ("a","1","b") yields params a="1" only.
            for (int i = 0; i + 1 < nameAndValues.Length; i += 2)
            {
                // Setting the same name again overwrites the attribute, so the last value of a
                // duplicate name wins.
                pm.SetAttribute(nameAndValues[i], nameAndValues[i + 1]);
            }
            DataSet ds = baseForm.m_eiClientService.ExecuteStoredProceduresGetTable(TuShenClient.g_UserInfo.LockNum,
                new string[] { procedureName }, new string[] { doc.InnerXml }, ref strMsg);
            // A null DataSet and one with no tables both give null; strMsg carries whatever the
            // service wrote into it.
            if (ds == null || ds.Tables.Count == 0)
            {
                return null;
            }
            return ds.Tables[0];
        }
    }
}
