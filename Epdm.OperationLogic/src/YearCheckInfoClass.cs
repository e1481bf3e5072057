/*
 * Reads, saves, bulk-imports and deletes rows of the tbYearCheck table, one row per check year,
 * keyed by an integer CheckNum. Every method opens the connection of the shared m_UserInfo helper,
 * builds its commands through that helper and closes the connection in its finally block, so each
 * call stands alone. Saves first look up the year to refuse duplicates. Then, inside a
 * transaction, they give new rows the current maximum CheckNum plus one and run an insert or
 * update built from the row's own columns. Errors come back through strErrMsg, or per row in an
 * ErrMsg column for bulk imports.
 */
using System;
using System.Data;
using System.Linq;

namespace Epdm.OperationLogic
{
    public class YearCheckInfoClass
    {
        /// <summary>
        /// Database helper used by every method; each call opens and closes the connection itself,
        /// so no connection stays open between calls.
        /// </summary>
        private UserInfo m_UserInfo = null;

        public YearCheckInfoClass()
        {
            m_UserInfo = UserInfo.CreateInstance();
        }
        /// <summary>
        /// strFilter is pasted after "where (1=1)", so it must be empty or start with a connective,
        /// as in " and CheckYear=2020"; rows come back newest year first. Returns null with
        /// strErrMsg set when the connection cannot open or the query throws.
        /// </summary>
        public DataTable ReadYearCheckInfoDataSet(string strFilter, out string strErrMsg)
        {
            strErrMsg = "";
            DataTable dtReturn = null;
            BelralinCommand SelCmd = null;
            BelralinDataAdapter SelDa = null;
            string strSql = string.Format("select * from tbYearCheck where (1=1) {0} order by CheckYear desc", strFilter);
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                SelCmd = m_UserInfo.CreateCommand();
                SelCmd.CommandText = strSql;
                SelDa = m_UserInfo.CreateDataAdapter(SelCmd);
                dtReturn = new DataTable();
                m_UserInfo.DataAdapterFill(SelDa, dtReturn);
                return dtReturn;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (dtReturn != null) dtReturn.Dispose();
                if (SelCmd != null) SelCmd.Dispose();
                SelCmd = null;
                dtReturn = null;
                m_UserInfo.CloseDbDataAdapter(SelDa);
                m_UserInfo.CloseConnection();
                SelDa = null;
            }
        }

        /// <summary>
        /// Inserts the row when its CheckNum is DBNull and updates it otherwise. The statement
        /// names every column of dr's table in upper case, each with a same-named parameter, so all
        /// of those columns must exist in tbYearCheck.
        /// </summary>
        public bool SaveYearCheckInfo(DataRow dr, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinTransaction Myconn = null;
            BelralinCommand SelCmd = null;
            object obj = null;
            string strSql = "";
            string strFields = "";
            string strParams = "";
            bool bAdd = false;
            if (dr["CheckNum"] == DBNull.Value)
            {
                strSql = "insert into tbYearCheck({0}) values({1})";
                foreach (DataColumn dc in dr.Table.Columns)
                {
                    strFields += "," + dc.ColumnName.ToUpper();
                    strParams += ",@" + dc.ColumnName.ToUpper();
                }
                strFields = strFields.Substring(1);
                strParams = strParams.Substring(1);
                strSql = string.Format(strSql, strFields, strParams);
            } else
            {
                strSql = "UPDATE tbYearCheck SET {0} WHERE CheckNum=@CheckNum";
                foreach (DataColumn dc in dr.Table.Columns)
                {
                    // CheckNum stays out of SET because it is the WHERE key; its parameter is
                    // added last.
                    if (dc.ColumnName.ToUpper() == "CHECKNUM") continue;
                    strFields += string.Format(",{0}=@{0}", dc.ColumnName.ToUpper());
                }
                strFields = strFields.Substring(1);
                strSql = string.Format(strSql, strFields);
            }
            
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                SelCmd = m_UserInfo.CreateCommand();
                SelCmd.CommandText = "select CheckNum from tbYearCheck where CheckYear=@CheckYear";
                SelCmd.Parameters.Add(m_UserInfo.CreateParamter("@CheckYear", dr["CheckYear"], -1));
                obj = SelCmd.ExecuteScalar();
                SelCmd.Parameters.Clear();
                // A found CheckNum equal to the row's own means an update that keeps its year; a
                // different one means another row already holds that year. For an insert the row's
                // CheckNum prints as empty, so any hit fails. This check runs before any
                // transaction starts.
                if (obj != null && obj != DBNull.Value && obj.ToString() != dr["CheckNum"].ToString())
                {
                    strErrMsg = string.Format("资质检查年份：{0} 已经存在！", dr["CheckYear"]);
                    return false;
                }
                
                Myconn = m_UserInfo.BeginTransaction();
                SelCmd.Transaction = Myconn;
                // DBNull prints as an empty string, so this matches the insert branch chosen
                // above.
                if (dr["CheckNum"].ToString() == "")
                {
                    bAdd = true;
                    SelCmd.CommandText = "select max(CheckNum) from tbYearCheck";
                    obj = SelCmd.ExecuteScalar();
                    // Example: a maximum of 7 gives CheckNum 8, while an empty table (DBNull) or a
                    // maximum of 0 gives 1. The maximum is read after the transaction starts, on
                    // the same command as the insert.
                    if (obj != null && obj != DBNull.Value && int.Parse(obj.ToString()) > 0)
                        dr["CheckNum"] = int.Parse(obj.ToString()) + 1;
                    else
                        dr["CheckNum"] = 1;
                }
                SelCmd.CommandText = strSql;
                foreach (DataColumn dc in dr.Table.Columns)
                {
                    if (!bAdd)
                    {
                        if (string.Compare(dc.ColumnName, "CheckNum", true) == 0) 
                            continue;
                    }
                    // The third argument to CreateParamter is a code chosen by column type: 1 for
                    // byte arrays, 2 for DateTime and -1 for all others.
                    if (dc.DataType == typeof(Byte[]))
                    {
                        SelCmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName],1));
                    }
                    else if (dc.DataType == typeof(DateTime))
                    {
                        SelCmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 2));
                    }
                    else
                    { 
                        SelCmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], -1));
                    }
                }
                // Added after the SET parameters so that the parameter list follows the order of
                // the placeholders in the UPDATE text.
                if (!bAdd) SelCmd.Parameters.Add(m_UserInfo.CreateParamter("@CheckNum", dr["CheckNum"], -1)); 
                SelCmd.ExecuteNonQuery();
                Myconn.Commit();
                return true;
            }
            catch (Exception ex)
            {
                if (Myconn != null) Myconn.Rollback();
                // Restores DBNull so that a retry with the same row takes the insert path again
                // and gets a fresh number.
                if (bAdd) dr["CheckNum"] = DBNull.Value;
                strErrMsg = ex.Message;
                return false;
            }
            finally
            { 
                if (Myconn != null) Myconn.Dispose();
                if (SelCmd != null) SelCmd.Dispose();
                SelCmd = null;
                Myconn = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// Imports each row of dt as a new record, each in its own transaction; dt must hold
        /// CheckYear and an ErrMsg column, which receives each row's outcome. Returns true once the
        /// loop finishes even if some rows failed, and false only when setup throws, with strErrMsg
        /// set.
        /// </summary>
        public bool BatchSaveYearCheckInfo(DataTable dt,string strForeignKey, out string strErrMsg)
        {
            strErrMsg = "";
            if (!dt.Columns.Contains("CheckYear"))
            {
                strErrMsg = "资质检查年份字段不存在";
                return false;
            }
            BelralinTransaction Myconn = null;
            BelralinDataAdapter SelDa = null;
            BelralinCommand SelCmd = null;
            object obj = null;
            string strFields = "";
            string strParams = "";
            DataTable dtDb = null;
            string strSql = "insert into tbYearCheck({0}) values({1})";
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                SelCmd = m_UserInfo.CreateCommand();
                SelDa = m_UserInfo.CreateDataAdapter(SelCmd);
                // Numbers assigned here start at 1, so this normally fills dtDb with tbYearCheck's
                // columns and no rows. Only columns present in both dtDb and dt go into the
                // insert.
                SelDa.SelectCommand.CommandText = "select * from tbYearCheck where CheckNum<0";
                dtDb = new DataTable();
                m_UserInfo.DataAdapterFill(SelDa, dtDb);
                foreach (DataColumn dc in dtDb.Columns)
                {
                    if (!dt.Columns.Contains(dc.ColumnName)) continue;
                    strFields += "," + dc.ColumnName.ToUpper();
                    strParams += ",@" + dc.ColumnName.ToUpper();
                }
                strFields = strFields.Substring(1);
                strParams = strParams.Substring(1);
                strSql = string.Format(strSql, strFields, strParams);
                
                // Rows are handled in order, so when two rows share a year the first is saved and
                // the later one is reported as existing by the lookup below.
                foreach (DataRow dr in dt.Rows)
                { 
                   if (dr["CheckYear"].ToString() == "")
                    {
                       dr["ErrMsg"] = "资质检查年份不能为空！";
                        continue;
                    }
                    try
                    {
                        // Clears the previous row's insert parameters, which stay on the shared
                        // command after each pass.
                        SelCmd.Parameters.Clear();
                        SelCmd.CommandText = "select CheckNum from tbYearCheck where CheckYear=@CheckYear";
                        SelCmd.Parameters.Add(m_UserInfo.CreateParamter("@CheckYear", dr["CheckYear"], -1));
                        obj = SelCmd.ExecuteScalar();
                        SelCmd.Parameters.Clear();
                        if (obj != null && obj != DBNull.Value)
                        {
                            dr["ErrMsg"] = string.Format("资质检查年份：{0} 已经存在！", dr["CheckYear"]);
                            continue;
                        }
                        // A new transaction for each row means a failure rolls back only that row;
                        // the CheckNum already written into dr stays set.
                        Myconn = m_UserInfo.BeginTransaction();
                        SelCmd.Transaction = Myconn;

                        SelCmd.CommandText = "select max(CheckNum) from tbYearCheck";
                        obj = SelCmd.ExecuteScalar();
                        if (obj != null && obj != DBNull.Value && int.Parse(obj.ToString()) > 0)
                            dr["CheckNum"] = int.Parse(obj.ToString()) + 1;
                        else
                            dr["CheckNum"] = 1;

                        SelCmd.CommandText = strSql;
                        foreach (DataColumn dc in dtDb.Columns)
                        {
                            if (!dt.Columns.Contains(dc.ColumnName)) continue;
                            if (dc.DataType == typeof(Byte[]))
                            {
                                SelCmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 1));
                            }
                            else if (dc.DataType == typeof(DateTime))
                            {
                                SelCmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 2));
                            }
                            else
                            {
                                SelCmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], -1));
                            }
                        }
                        SelCmd.ExecuteNonQuery();
                        Myconn.Commit();
                        dr["ErrMsg"] = "保存到数据库成功！";
                       
                    }
                    catch (Exception ex)
                    {
                        // The row's failure is recorded in ErrMsg and the loop goes on with the
                        // next row.
                        if (Myconn != null) Myconn.Rollback();
                        dr["ErrMsg"] = "保存失败！" + ex.Message;
                    }
                    finally
                    {
                        // Disposing and nulling here keeps the outer finally from touching a
                        // transaction that has already finished.
                        if (Myconn != null) Myconn.Dispose();
                        Myconn = null;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (dtDb != null) dtDb.Dispose();
                if (Myconn != null) Myconn.Dispose();
                if (SelCmd != null) SelCmd.Dispose();
                SelCmd = null;
                Myconn = null;
                dtDb = null;
                if (SelDa != null) m_UserInfo.CloseDbDataAdapter(SelDa);
                m_UserInfo.CloseConnection();
                SelDa = null;
            }
        }
        /// <summary>
        /// strID is sent as a parameter; when no row matches, nothing is deleted and the method
        /// still returns true.
        /// </summary>
        public bool DeleteYearCheckInfo(string strID, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand SelCmd = null;
            string strSql = "delete tbYearCheck where CheckNum=@CheckNum";
            // The statement text depends on the database type: Access and SQLite are given the
            // form with FROM.
            if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                strSql = "delete from tbYearCheck where CheckNum=@CheckNum";
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                SelCmd = m_UserInfo.CreateCommand();
                SelCmd.CommandText = strSql;
                SelCmd.Parameters.Add(m_UserInfo.CreateParamter("@CheckNum", strID, -1));
                SelCmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (SelCmd != null) SelCmd.Dispose();
                SelCmd = null;
                m_UserInfo.CloseConnection();
            }
        }
    }
}
