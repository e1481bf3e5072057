/*
 * Records one use of a feature by packing a single log row into a DataSet and sending it, as
 * bytes, to a remote logging web service. InsertPropUseLogInfo sets up the service proxy from
 * settings and from the UserInfo held since construction. It then looks up the province number in
 * the local database and reads the key value. Next it builds the row, serializes the DataSet
 * through SetDatasetToByte and passes the bytes to the service. Each lookup helper opens and
 * closes the database connection through the same UserInfo on every call, and errors come back
 * through the out message string.
 */
using System;
using System.IO;
using System.Data;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Epdm.OperationLogic.PropLogWebService;
namespace Epdm.OperationLogic
{
    public class PropUseLogClass
    {

        private UserInfo m_UserInfo = null;
        public PropUseLogClass()
        {
            // The UserInfo obtained here supplies the company, user, region, proxy and database
            // connection used by every method below.
            m_UserInfo = UserInfo.CreateInstance();
        }

        #region 统计报表

        public void InsertPropUseLogInfo(int strpropnum, int strmodulenum, int stropertypenum, out string strErrMsg)
        {
            // The message the caller finally sees is written by the last step that sets it: the
            // service call on success, or the fixed text in the catch.
            strErrMsg = "";
            string userName = "YOUR_SERVICE_USERNAME";
                string password = "YOUR_SERVICE_PASSWORD";
           
            PropLogWebService.PropLogWebService proxy = null;

            try
            {    
                proxy = new PropLogWebService.PropLogWebService();

                proxy.Url = Properties.Settings.Default.PropLogWebService_Url;

                proxy.Timeout = Common.Services.CommonValues.WEBSERVICE_TIMEOUT;
                // A proxy is applied only when a proxy address is configured, and credentials only
                // when a proxy user name is set. The true argument bypasses the proxy for local
                // addresses.
                if (m_UserInfo.ProxyUrl != "")
                {
                    proxy.Proxy = new System.Net.WebProxy(m_UserInfo.ProxyUrl, true);
                    if (m_UserInfo.ProxyUserName != "") proxy.Proxy.Credentials = new System.Net.NetworkCredential(m_UserInfo.ProxyUserName, m_UserInfo.ProxyUserPwd);
                }

                // Returns 0 when the connection fails, no row matches or the query throws, so a 0
                // in the log row means the province could not be resolved.
                int nProvince = GetProvinceNum(m_UserInfo.ProvinceNum, out strErrMsg);
                string strhttpip = "";
                strhttpip = m_UserInfo.ReadKeyValue(out strErrMsg);
              
                #region 生成临时数据表
                DataSet justDS = new DataSet();

                DataTable justTable = new DataTable();
                DataRow dr = null;


                // The column names and types form the table layout the service receives, so
                // changing them changes what the service must read.
                justTable.Columns.Add("Guid", typeof(string));
                justTable.Columns.Add("PropNum", typeof(int));
                justTable.Columns.Add("ModuleNum", typeof(int));
                justTable.Columns.Add("OperTypeNum", typeof(int));
                justTable.Columns.Add("OperTime", typeof(string));
                justTable.Columns.Add("IP", typeof(string));
                justTable.Columns.Add("CorpName", typeof(string));
                justTable.Columns.Add("CorpCode", typeof(string));
                justTable.Columns.Add("FullCorpCode", typeof(string));
                justTable.Columns.Add("KeyNum", typeof(string));
                justTable.Columns.Add("UserName", typeof(string));
                justTable.Columns.Add("ProvinceNum", typeof(int));
                justTable.Columns.Add("CityNum", typeof(string));
                justTable.Columns.Add("CountyNum", typeof(string));
   
                dr = justTable.NewRow();
                // Guid, OperTime, IP and CountyNum are never assigned, so they travel as DBNull in
                // the row.
                dr["PropNum"] = strpropnum;
                dr["ModuleNum"] = strmodulenum;
                dr["OperTypeNum"] = stropertypenum;
                dr["CorpName"] = m_UserInfo.CorpName;
                dr["CorpCode"] = m_UserInfo.CorpCode;
                dr["FullCorpCode"] = m_UserInfo.FullCorpCode;
                dr["KeyNum"] = strhttpip;
                dr["UserName"] = m_UserInfo.UserName;
                dr["ProvinceNum"] = nProvince;
                dr["CityNum"] = m_UserInfo.CityNum;
    
                justTable.Rows.Add(dr);
                // The table name goes into the serialized DataSet together with the rows.
                justTable.TableName = "tbPropUseLogInfo";
                justDS.Tables.Add(justTable);
                byte[] arrbytes = SetDatasetToByte(justDS, out strErrMsg);
                #endregion

                bool bResult = proxy.InsertPropUseLogInfo(userName, password, arrbytes, out strErrMsg);
            }
            catch (Exception)
            {
                // Any exception from proxy setup, the lookups, table building or the service call
                // is replaced by this fixed connection-failure message, and the original exception
                // text is dropped.
                strErrMsg = "无法连接到远程服务器(统计报表)！";
            }
            finally
            {
                proxy.Dispose();
                proxy = null;
            }
        }


        /// <summary>
        /// Serializes the whole DataSet with BinaryFormatter and returns the bytes, or null with
        /// the exception message when serialization fails.
        /// </summary>
        public byte[] SetDatasetToByte(DataSet ds, out string strErrMsg)
        {
            strErrMsg = "";
            byte[] buffer = null;

            MemoryStream ms = new MemoryStream();
            IFormatter formatter = new BinaryFormatter();
            try
            {
                // With the binary remoting format, the DataSet writes its contents in binary form
                // rather than as XML inside the formatter stream.
                ds.RemotingFormat = System.Data.SerializationFormat.Binary;

                formatter.Serialize(ms, ds);

                buffer = ms.ToArray();
                ms.Close();
                ms.Dispose();
                return buffer;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
        }

        /// <summary>
        /// 取得地区编码
        /// </summary>
        private int GetProvinceNum(string statenum, out string strErrMsg)
        {
            strErrMsg = "";
            DataSet ds = null;
            BelralinCommand cmd = null;
            BelralinDataAdapter cda = null;
            // Single quotes are doubled so the value stays inside the SQL literal, for example O'B
            // becomes O''B, and a null value is searched as an empty string.
            string strSql = string.Format("select ProvinceNum from TBPROVINCEDIC where StateNum='{0}' ;", (statenum ?? "").Replace("'", "''"));

            // If the connection cannot be opened, the method returns 0 at once, leaving the
            // connection message in strErrMsg.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return 0;

            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strSql;

                object objNum = cmd.ExecuteScalar();
                // ExecuteScalar gives null when no row matches and DBNull when the column is NULL,
                // and both cases fall through to 0.
                if (objNum != null && objNum != DBNull.Value)
                {
                    return Convert.ToInt32(objNum);
                }
                return 0;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return 0;
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (cmd != null) cmd.Dispose();
                cmd = null;
                ds = null;
                m_UserInfo.CloseDbDataAdapter(cda);
                // The connection is closed on every path after it has been opened, so each lookup
                // runs on its own open and close cycle.
                m_UserInfo.CloseConnection();
                cda = null;
            }
        }
        /// <summary>
        /// Works like GetProvinceNum against the city table, but returns the area number as a
        /// string, with an empty string for a failed connection, no match, NULL or an error.
        /// </summary>
        private string GetCityAdminAreaNum(string cityNum, out string strErrMsg)
        {
            strErrMsg = "";
            DataSet ds = null;
            BelralinCommand cmd = null;
            BelralinDataAdapter cda = null;
            string strSql = string.Format("select AdminAreaNum from TbCityDic where CityNum='{0}' ;", (cityNum ?? "").Replace("'", "''"));

            if (!m_UserInfo.InitConnection(out strErrMsg)) return "";

            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strSql;

                object objNum = cmd.ExecuteScalar();
                if (objNum != null && objNum != DBNull.Value)
                {
                    return Convert.ToString(objNum);
                }
                return "";
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return "";
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (cmd != null) cmd.Dispose();
                cmd = null;
                ds = null;
                m_UserInfo.CloseDbDataAdapter(cda);
                m_UserInfo.CloseConnection();
                cda = null;
            }
        }
        #endregion
    }
}
