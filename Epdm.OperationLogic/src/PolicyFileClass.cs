/*
 * Reads policy-file records from the local tbPolicyFile table or from a remote policy web service,
 * and saves them locally. ReadPolicyFileDataSet tries the service first and falls back to the
 * local table, reporting the source through strDataType. SavePolicyFile inserts or updates one row
 * by FileID. Local reads and writes open and close the shared m_UserInfo connection on each call.
 */
using System;
using System.Data;
using System.Text;
using System.Drawing;

namespace Epdm.OperationLogic
{
    public class PolicyFileClass
    {
        /// <summary>
        /// Each instance gets its connection, commands, parameters and DataSet decompression
        /// through this UserInfo object.
        /// </summary>
        private UserInfo m_UserInfo = null;
        public PolicyFileClass()
        {
            m_UserInfo = UserInfo.CreateInstance();
        }
        /// <summary>
        /// 读取政策法规数据(本地)
        /// </summary>
        public DataTable ReadPolicyFileDataSet_Local(string strFileType, out string strErrMsg)
        {
            // Rows of the requested type come back with the newest PublishDate first.
            strErrMsg = ""; DataTable dt = null; BelralinCommand cmd = null; BelralinDataAdapter da = null;
            string strSql = "select * from tbPolicyFile where FileType=@FILETYPE order by PublishDate desc";

            // A connection failure returns null here, before the try block.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strSql;
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@FILETYPE", strFileType, -1));
                da = m_UserInfo.CreateDataAdapter(cmd);
                dt = new DataTable();
                m_UserInfo.DataAdapterFill(da, dt);
                return dt;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (dt != null) dt.Dispose(); if (cmd != null) cmd.Dispose(); cmd = null;
                dt = null; m_UserInfo.CloseDbDataAdapter(da); m_UserInfo.CloseConnection(); da = null;
            }
        }
        /// <summary>
        /// 读取政策法规(在线)
        /// </summary>
        public DataTable ReadPolicyFileDataSet_Online(string strFileType, out string strErrMsg)
        {
            strErrMsg = "";
            wsPolicyFile ws = null;
            byte[] newFileByte = null;
            string strName = "";
            string strPassword = "";

            try
            {
                // The timeout is 600000 ms, that is ten minutes per service call.
                ws = new wsPolicyFile(); ws.Timeout = 600000;
                strName = "svc_account";
                strPassword = Convert.ToBase64String(Encoding.Default.GetBytes("YOUR_SERVICE_PASSWORD"));
                int ret = ws.GetPolicyFileData(strName, strPassword, strFileType, out newFileByte, out strErrMsg);
                // Success needs both a result of 1 and a non-null payload. Only the first table of
                // the decompressed set is returned.
                if (ret == 1 && newFileByte != null)
                {
                    DataSet ds = m_UserInfo.DecompressDataSet(newFileByte, out strErrMsg);
                    if (ds != null)
                        return ds.Tables[0];

                    return null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                ws = null;
            }
        }
        /// <summary>
        /// 政策法规文件数量
        /// </summary>
        public int ReadNoticeFileCount(out string strErrMsg)
        {
            strErrMsg = "";
            wsPolicyFile ws = null;
            byte[] newFileByte = null;
            string strName = "";
            string strPassword = "";

            try
            {
                ws = new wsPolicyFile(); ws.Timeout = 600000;
                strName = "svc_account";
                strPassword = Convert.ToBase64String(Encoding.Default.GetBytes("YOUR_SERVICE_PASSWORD"));

                // The service's count is returned as received. -1 is returned only when the call
                // throws.
                return ws.GetNoticeFileCount(strName, strPassword, out strErrMsg);
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return -1;
            }
            finally
            {
                ws = null;
            }
        }
        /// <summary>
        /// 读取政策法规数据
        /// </summary>
        public DataTable ReadPolicyFileDataSet(string strFileType,out string strDataType , out string strErrMsg)
        {
            //--优先访问线上的政策
            strDataType = "";
            // A null online result, from a failure or an empty reply, triggers the local read.
            // strErrMsg then holds the local read's message instead of the online one.
            DataTable dt = ReadPolicyFileDataSet_Online(strFileType, out strErrMsg);
            if (dt != null)
            {
                strDataType = "1";
            }
            else
            {
                //--访问不了就访问本地
                dt = ReadPolicyFileDataSet_Local(strFileType, out strErrMsg);
                // "2" is set whenever the fallback runs, even if the local read also returns null.
                strDataType = "2";
            }

            return dt;
        }
        /// <summary>
        /// 保存政策法规
        /// </summary>
        public bool SavePolicyFile(DataRow dr, string strFileType, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinTransaction trans = null; BelralinCommand cmd = null;
            object obj = null;

            string strSqlInsert = "";
            string strSqlUpdate = "";

            string strInsertPublicType = "";
            string strInsertFileContentInfo = "";

            string strPolicyFileInfoUpdate = "";

            bool IsInsertSql = true;

            strSqlInsert = "insert into tbPolicyFile({0}) values({1})";
            strSqlUpdate = "UPDATE tbPolicyFile SET {0} WHERE FileID=@FileID";

            // Builds all three lists from the row's table columns. For example, FileID and Title
            // give insert columns "FILEID,TITLE", values "@FILEID,@TITLE" and the update list
            // "TITLE=@TITLE". FileID is kept out of SET because it is the WHERE key.
            foreach (DataColumn dc in dr.Table.Columns)
            {
                strInsertPublicType += "," + dc.ColumnName.ToUpper();
                strInsertFileContentInfo += ",@" + dc.ColumnName.ToUpper();

                if (dc.ColumnName.ToUpper() == "FILEID")
                    continue;
                else
                    strPolicyFileInfoUpdate += string.Format(",{0}=@{0}", dc.ColumnName.ToUpper());
            }


            strInsertPublicType = strInsertPublicType.Substring(1);
            strInsertFileContentInfo = strInsertFileContentInfo.Substring(1);

            // If FileID is the row's only column, the update list is empty and this Substring
            // throws. That happens before the connection is opened and outside any catch.
            strPolicyFileInfoUpdate = strPolicyFileInfoUpdate.Substring(1);

            strSqlInsert = string.Format(strSqlInsert, strInsertPublicType, strInsertFileContentInfo);
            strSqlUpdate = string.Format(strSqlUpdate, strPolicyFileInfoUpdate);

            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;

            try
            {
                cmd = m_UserInfo.CreateCommand();

                // The existence check runs before the transaction starts, and it decides between
                // the insert and the update statements.
                cmd.CommandText = "select FileID from tbPolicyFile where FileID=@FILEID";
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@FILEID", dr["FileID"], -1));
                obj = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                if (obj != null && obj != DBNull.Value)
                {
                    IsInsertSql = false;
                }

                trans = m_UserInfo.BeginTransaction();
                cmd.Transaction = trans;

                if (IsInsertSql)
                    cmd.CommandText = strSqlInsert;
                else
                    cmd.CommandText = strSqlUpdate;

                // For updates FileID is skipped in this loop and added once at the end for the
                // WHERE clause. Inserts bind FileID along with every other column.
                foreach (DataColumn dc in dr.Table.Columns)
                {
                    if (!IsInsertSql && string.Compare(dc.ColumnName, "FileID", true) == 0)
                        continue;

                    // byte[] columns use type argument 1, DateTime columns use 2, and all other
                    // columns use -1.
                    if (dc.DataType == typeof(byte[]))
                    {
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 1));
                    }
                    else if (dc.DataType == typeof(DateTime))
                    {
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 2));
                    }
                    else
                    {
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], -1));
                    }
                }

                if (!IsInsertSql)
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@FileID", dr["FileID"], -1));

                cmd.ExecuteNonQuery();

                trans.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Because the existence check ran before the transaction, the rollback undoes only
                // the insert or update.
                if (trans != null) trans.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (trans != null) trans.Dispose(); if (cmd != null) cmd.Dispose(); cmd = null;
                trans = null; m_UserInfo.CloseConnection();
            }
        }
        /// <summary>
        /// 读取政策法规文件当前版本(本地)
        /// </summary>
        public string ReadPolicyFileLocalVersion(string strFileID, out string strErrMsg)
        {
            // Returns the stored FileVersion as text. Returns "" when the file is missing, its
            // version is null or the query throws, and null only when the connection cannot be
            // opened.
            strErrMsg = "";BelralinCommand cmd = null;
            string strSQL = "select FileVersion from tbPolicyFile where FileID=@FILEID";

            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strSQL;
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@FILEID", strFileID, -1));
                object objResult = cmd.ExecuteScalar();
                if (objResult != null && objResult != DBNull.Value)
                    return objResult.ToString();
                return "";
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return "";
            }
            finally
            {
                if (cmd != null) cmd.Dispose(); cmd = null; m_UserInfo.CloseConnection();
            }
        }
    }
}
