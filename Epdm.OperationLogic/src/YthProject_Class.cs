/*
 * Reads, saves, batch-imports and deletes rows of the YTH_Project table through one shared
 * UserInfo object, which supplies the connection, commands, adapters, parameters, transactions and
 * a cache of dictionary tables. Every public method follows the same order: build the SQL text,
 * call InitConnection (returning failure at once if it fails), do the work inside try, and in
 * finally dispose the command or transaction and call CloseConnection. Errors never escape the try
 * blocks; they come back as a false or null result with the exception message in strErrMsg. New
 * project numbers are found as the current maximum ProjectNum plus one, inside the same
 * transaction as the insert.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;


namespace Epdm.OperationLogic
{
    /// <summary>
    /// 运行统计-烟草项目统计
    /// </summary>
    public class YthProject_Class
    {
        /// <summary>
        /// Shared by all methods; each one opens the connection on it at the start and closes it in
        /// its finally block, so nothing stays open between calls.
        /// </summary>
        private UserInfo m_UserInfo = null;
        /// <summary>
        /// 构造函数
        /// </summary>
        public YthProject_Class()
        {
            // Obtained from UserInfo.CreateInstance rather than new.
            m_UserInfo = UserInfo.CreateInstance();
        }

        /// <summary>
        /// 读取YTH相关信息
        /// </summary>
        /// <param name="strFilter">查询条件</param>
        /// <param name="strErrMsg">传出参数,错误信息</param>
        /// <returns>返回查询结果</returns>
        public DataTable ReadYTHInfoDataSet(string strFilter, out string strErrMsg)
        {
            // The out parameter is set first so every return path, including the early one after a
            // failed InitConnection, leaves it assigned.
            strErrMsg = "";

            DataTable dtResult = null;
            BelralinCommand dbCommand = null;
            BelralinDataAdapter oAdapter = null;
            DataSet dsRel = null;

            // Dictionary tables that are loaded into m_UserInfo.DidscDS before the main query
            // runs.
            String[] strTableKeys = { "YTH_ProjectKindDic","YTH_ProjectStyleDic","YTH_ConsStyleDic"};
            String strSql, strTabKey;
            // strFilter is pasted directly after "where (1=1)", so it must be empty or start with
            // a connector; for example " and ProvinceNum=11" gives "where (1=1)  and
            // ProvinceNum=11". The joins bring the style, construction-style and state names into
            // each row, which is why SaveYTHInfo skips those extra columns.
            strSql = String.Format("select *   from YTH_Project left  join  YTH_ProjectStyleDic on YTH_Project.ProContractStyleNum=YTH_ProjectStyleDic.ProContractStyleNum left join YTH_ConsStyleDic  on YTH_Project.ConsStyleNum= YTH_ConsStyleDic.ConsStyleNum left join tbStateDic on YTH_Project.ProvinceNum=tbStateDic.StateNum  where (1=1) {0} order by ProjectName desc,BargainNum desc", strFilter);

            // On failure this returns null with strErrMsg filled by InitConnection; the finally
            // block is not reached because the try has not started.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;

            try
            {
                dbCommand = m_UserInfo.CreateCommand();
                oAdapter = m_UserInfo.CreateDataAdapter(dbCommand);
                dsRel = new DataSet();
                // Each dictionary table is fetched only when DidscDS does not already hold it, so
                // after the first call on the same UserInfo the tables are reused without going
                // back to the database.
                foreach (string key in strTableKeys)
                {
                    if (!m_UserInfo.DidscDS.Tables.Contains(key))
                    {
                        strTabKey = key;
                        // Each of the three keys has its own case, so the command text always
                        // matches the table being filled.
                        switch (key) //根据不同的字典表名，拼写Select语句
                        {
                            case "YTH_ProjectKindDic":
                                oAdapter.SelectCommand.CommandText = "select * from YTH_ProjectKindDic";
                                break;
                            case "YTH_ProjectStyleDic":
                                oAdapter.SelectCommand.CommandText = "select * from YTH_ProjectStyleDic";
                                break;
                            case "YTH_ConsStyleDic":
                                oAdapter.SelectCommand.CommandText = "select * from YTH_ConsStyleDic";
                                break;
                        }

                        m_UserInfo.DataAdapterFill(oAdapter, m_UserInfo.DidscDS, key);
                    }
                }

                // A fresh command and adapter are created for the main query rather than reusing
                // the dictionary adapter.
                dbCommand = m_UserInfo.CreateCommand();
                dbCommand.CommandText = strSql;

                oAdapter = m_UserInfo.CreateDataAdapter(dbCommand);
                dtResult = new DataTable();
                m_UserInfo.DataAdapterFill(oAdapter, dtResult);


                return dtResult;
            }
            catch (Exception ex)
            {
                // Any failure in loading dictionaries or the main query ends here, returning null
                // with the message in strErrMsg.
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (dtResult != null) dtResult.Dispose();

                if (dbCommand != null) dbCommand.Dispose();
                dbCommand = null;
                dtResult = null;

                // Runs on every path, after a result, an exception or an early return, so the
                // adapter and connection are always released.
                m_UserInfo.CloseDbDataAdapter(oAdapter);
                m_UserInfo.CloseConnection();
                oAdapter = null;
            }
        }


        /// <summary>
        /// 保存项目信息
        /// </summary>
        /// <param name="dr">要保存的项目数据行</param>
        /// <param name="strErrMsg">返回参数,错误类型</param>
        /// <returns>返回是否成功</returns>
        public bool SaveYTHInfo(DataRow dr, out string strErrMsg)
        {
            strErrMsg = "";

            BelralinTransaction dbTransacion = null;
            BelralinCommand dbCommand = null;
            object objResult;
            string strSql = "";
            string strKeys = "";
            string strValues = "";

            bool isNew = false;

            // A DBNull ProjectNum marks the row as new and selects INSERT; any other value selects
            // UPDATE keyed on that number.
            if (dr["ProjectNum"] == DBNull.Value)
            {
                strSql = "insert into YTH_Project({0}) values({1})";
                foreach (DataColumn dc in dr.Table.Columns)
                {
                    // These columns are skipped by name, case-insensitively, so they are left out
                    // of the INSERT column list; they include names that come from the joined
                    // dictionary tables in ReadYTHInfoDataSet.
                    if (string.Compare(dc.ColumnName, "projectkindnum", true) == 0)
                        continue;
                    if (string.Compare(dc.ColumnName, "projectkindname", true) == 0)
                        continue;
                    if (string.Compare(dc.ColumnName, "projectkinmae", true) == 0)
                        continue;
                    if (string.Compare(dc.ColumnName, "procontractsstylenum1", true) == 0)
                        continue;
                    if (string.Compare(dc.ColumnName, "procontractstylename", true) == 0)
                        continue;
                    if (string.Compare(dc.ColumnName, "procontractstylenum1", true) == 0)
                        continue;
                    if (string.Compare(dc.ColumnName, "consstylenum1", true) == 0)
                        continue;
                    if (string.Compare(dc.ColumnName, "consstylename", true) == 0)
                        continue;
                    if (string.Compare(dc.ColumnName, "statenum", true) == 0)
                        continue;
                    if (string.Compare(dc.ColumnName, "statename", true) == 0)
                        continue;
                    if (string.Compare(dc.ColumnName, "xzqdm", true) == 0)
                        continue;
                      
                    

                    //项目简介因为关键字不能插入，因此特殊处理，即增加[]
                    if (string.Compare(dc.ColumnName, "ProjectIntro", true) == 0)
                        strKeys = strKeys + ",[" + dc.ColumnName.ToUpper() + "]";
                    else
                        strKeys = strKeys + "," + dc.ColumnName.ToUpper();

                    // Parameter names are the upper-cased column names, matching the names used
                    // when parameters are added further down.
                    strValues = strValues + ",@" + dc.ColumnName.ToUpper();
                }
                // Both lists are built with a leading comma, which Substring(1) removes; if every
                // column was skipped the string is empty, Substring(1) throws, and because this
                // runs before the try block the exception reaches the caller.
                strKeys = strKeys.Substring(1);
                strValues = strValues.Substring(1);

                strSql = string.Format(strSql, strKeys, strValues);
            }
            else
            {
                // The key column is bound as @ProjectNum, which is added after all the column
                // parameters.
                strSql = "UPDATE YTH_Project SET {0} WHERE ProjectNum=@ProjectNum";
                foreach (DataColumn dc in dr.Table.Columns)
                {
                    if (string.Compare(dc.ColumnName, "projectkindnum", true) == 0)
                        continue;
                    if (string.Compare(dc.ColumnName, "projectkindname", true) == 0)
                        continue;
                    if (string.Compare(dc.ColumnName, "projectkinmae", true) == 0)
                        continue;
                    if (string.Compare(dc.ColumnName, "procontractsstylenum1", true) == 0)
                        continue;
                    if (string.Compare(dc.ColumnName, "procontractstylename", true) == 0)
                        continue;
                    if (string.Compare(dc.ColumnName, "procontractstylenum1", true) == 0)
                        continue;
                    if (string.Compare(dc.ColumnName, "consstylenum1", true) == 0)
                        continue;
                    if (string.Compare(dc.ColumnName, "consstylename", true) == 0)
                        continue;
                    if (string.Compare(dc.ColumnName, "statenum", true) == 0)
                        continue;
                    if (string.Compare(dc.ColumnName, "statename", true) == 0)
                        continue;
                    if (string.Compare(dc.ColumnName, "xzqdm", true) == 0)
                        continue;
                    
                    // ProjectNum appears only in the WHERE clause, never in the SET list.
                    if (dc.ColumnName.ToUpper() == "PROJECTNUM") continue;

                    //项目简介因为关键字不能插入，因此特殊处理，即增加[]
                    if (string.Compare(dc.ColumnName, "ProjectIntro", true) == 0)
                        strKeys += string.Format(",[{0}]=@{0}", dc.ColumnName.ToUpper());
                    else
                        strKeys += string.Format(",{0}=@{0}", dc.ColumnName.ToUpper());
                }
                strKeys = strKeys.Substring(1);

                strSql = string.Format(strSql, strKeys);
            }

            // The statement text is ready before the connection opens; a failed InitConnection
            // returns false without touching the row.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;

            try
            {
                dbCommand = m_UserInfo.CreateCommand();
                
                //使用事务
                dbTransacion = m_UserInfo.BeginTransaction();
                dbCommand.Transaction = dbTransacion;

                // DBNull.ToString() is the empty string, so this test agrees with the DBNull check
                // used to choose INSERT.
                if (dr["ProjectNum"].ToString() == "")
                {
                    isNew = true;
                    dbCommand.CommandText = "select max(ProjectNum) from YTH_Project ";
                    objResult = dbCommand.ExecuteScalar();
                    // Example: a current maximum of 41 gives ProjectNum 42; an empty table makes
                    // max return DBNull, giving 1. The number is written back into the caller's
                    // row.
                    if (objResult != null && objResult != DBNull.Value && int.Parse(objResult.ToString()) > 0)
                        dr["ProjectNum"] = int.Parse(objResult.ToString()) + 1;
                    else
                        dr["ProjectNum"] = 1;
                }

                dbCommand.CommandText = strSql;                
                foreach (DataColumn dc in dr.Table.Columns)
                {
                    // On update ProjectNum is left out here and added separately as @ProjectNum;
                    // on insert it is passed like any other column with the number just assigned.
                    if (!isNew && string.Compare(dc.ColumnName, "ProjectNum", true) == 0)
                        continue;

                    // The third argument of CreateParamter is chosen by column type: 1 for byte[]
                    // columns, 2 for DateTime columns and -1 for all others.
                    if (dc.DataType == typeof(byte[]))
                    {
                        dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 1));
                        continue;
                    }
                    else if (dc.DataType == typeof(DateTime))
                        dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 2));
                    else
                    {
                        dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], -1));
                    }
                    
                }

                // Added last so the WHERE clause parameter is always present for an update.
                if (!isNew)
                   dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ProjectNum", dr["ProjectNum"], -1));

                dbCommand.ExecuteNonQuery();

                // Only new rows get UserNum set to the current UserID; this second statement runs
                // in the same transaction, so it commits or rolls back together with the insert.
                if (isNew)
                {
                    // Parameters are cleared because the follow-up statement puts its values
                    // directly into the text.
                    dbCommand.Parameters.Clear();
                    dbCommand.CommandText = string.Format("update YTH_Project set UserNum={1} where ProjectNum={0}", dr["ProjectNum"], m_UserInfo.UserID);
                    dbCommand.ExecuteNonQuery();
                }

                dbTransacion.Commit();


                return true;
            }
            catch (Exception ex)
            {
                // Rolling back undoes both the insert or update and the UserNum update.
                if (dbTransacion != null) dbTransacion.Rollback();
                // The assigned number is taken back so the row is still seen as new if the caller
                // saves it again.
                if (isNew) dr["ProjectNum"] = DBNull.Value;
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // Disposing the transaction and command here covers both the committed and the
                // rolled-back paths before the connection is closed.
                if (dbTransacion != null) dbTransacion.Dispose();
                if (dbCommand != null) dbCommand.Dispose();
                
                dbCommand = null;
                dbTransacion = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 批量保存Yth的信息
        /// </summary>
        /// <param name="dt">要保存的CCIR_Tec的数据</param>
        /// <param name="strForeignKey">要传过来的外键。如果有，外键增加这个条件。</param>
        /// <param name="strErrMsg">传出参数,错误信息</param>
        /// <returns>true 表示成功；false 表示失败。</returns>
        public bool BatchSaveYthInfo(DataTable dt, string strForeignKey, out string strErrMsg)
        {
            strErrMsg = "";

            // Rows are checked on ProjectName below, so the column must exist before any work
            // starts.
            if (!dt.Columns.Contains("ProjectName"))
            {
                strErrMsg = "技术装备字段不存在";
                return false;
            }

            BelralinTransaction dbTransacion = null;
            BelralinDataAdapter oAdapter = null;
            BelralinCommand dbCommand = null;
            object objResult;
            string strKeys = "";
            string strValues = "";
            DataTable dtSource = null;

            // One INSERT statement is built once and reused for every row in dt.
            string strSql = "insert into YTH_Project({0}) values({1})";

            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;

            try
            {    
                dbCommand = m_UserInfo.CreateCommand();
                oAdapter = m_UserInfo.CreateDataAdapter(dbCommand);
                // This query is used only to get YTH_Project's column schema; the ProjectNum
                // values this class assigns always start at 1.
                oAdapter.SelectCommand.CommandText = "select * from YTH_Project where ProjectNum<0";
                dtSource = new DataTable();
                
                m_UserInfo.DataAdapterFill(oAdapter, dtSource);
                // The insert columns are the table's columns that also exist in dt, in the table's
                // order. Example: table columns ProjectNum, ProjectName, ProjectIntro and dt
                // columns ProjectName, ProjectIntro, ErrMsg give "PROJECTNAME,[PROJECTINTRO]" and
                // "@PROJECTNAME,@PROJECTINTRO".
                foreach (DataColumn dc in dtSource.Columns)
                {
                    if (!dt.Columns.Contains(dc.ColumnName))
                        continue;

                    //项目简介因为关键字不能插入，因此特殊处理，即增加[]
                    if (string.Compare(dc.ColumnName, "ProjectIntro", true) == 0)
                        strKeys = strKeys + ",[" + dc.ColumnName.ToUpper() + "]";
                    else
                        strKeys = strKeys + "," + dc.ColumnName.ToUpper();

                    strValues = strValues + ",@" + dc.ColumnName.ToUpper();
                }
                // Substring(1) removes the leading comma; if no column is shared it throws and the
                // outer catch returns false.
                strKeys = strKeys.Substring(1);
                strValues = strValues.Substring(1);

                strSql = string.Format(strSql, strKeys, strValues);

                // dt must have an ErrMsg column, because every row's outcome is written into it;
                // if it is missing, the first write throws and the outer catch returns false.
                foreach (DataRow dr in dt.Rows)
                {
                    // Rows with an empty name get a message and are skipped without touching the
                    // database.
                    if (dr ["ProjectName"].ToString() == "")
                    {
                        dr["ErrMsg"] = "项目名称不能为空！";
                        continue;
                    }

                    //使用事务
                    //信息审核中，第二条信息保存错误，第一条信息信息还是保存进去了的解决方法
                    try{
                            // The command is reused for every row, so parameters left from the
                            // previous row are removed first.
                            dbCommand.Parameters.Clear();
                            // Each row gets its own transaction, so a failed row rolls back only
                            // its own insert and earlier committed rows stay saved.
                            dbTransacion = m_UserInfo.BeginTransaction();
                            dbCommand.Transaction = dbTransacion;

                                dbCommand.CommandText = "select max(ProjectNum) from YTH_Project";
                                // The maximum is read per row inside that row's transaction, so
                                // rows saved earlier in this loop are counted and numbers keep
                                // increasing.
                                objResult = dbCommand.ExecuteScalar();
                                if (objResult != null && objResult != DBNull.Value && int.Parse(objResult.ToString()) > 0)
                                    dr["ProjectNum"] = int.Parse(objResult.ToString()) + 1;
                                else
                                    dr["ProjectNum"] = 1;

                                dbCommand.CommandText = strSql;
                                // Parameters are added in the same column order used to build the
                                // statement, with the same type-based third argument as in
                                // SaveYTHInfo.
                                foreach (DataColumn dc in dtSource.Columns)
                                {
                                    if (!dt.Columns.Contains(dc.ColumnName)) continue;

                                    if (dc.DataType == typeof(byte[]))
                                    {
                                        dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 1));                                        
                                    }
                                    else if (dc.DataType == typeof(DateTime))
                                        dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 2));
                                    else
                                    {
                                        dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], -1));
                                    }
                                }

                                dbCommand.ExecuteNonQuery();

                                // As in SaveYTHInfo, the inserted row is stamped with the current
                                // UserID in the same transaction.
                                dbCommand.Parameters.Clear();
                                dbCommand.CommandText = string.Format("update YTH_Project set UserNum={1} where ProjectNum={0}", dr["ProjectNum"], m_UserInfo.UserID);
                                dbCommand.ExecuteNonQuery();

                                dbTransacion.Commit();

                                dr["ErrMsg"] = "保存到数据库成功！";
                        }
                        catch (Exception ex2)
                        {
                            if (dbTransacion != null) dbTransacion.Rollback();

                            // A row failure is written into the row and the loop goes on to the
                            // next row.
                            dr["ErrMsg"] = "保存失败！" + ex2.Message;
                        }
                        finally
                        {
                            if (dbTransacion != null) dbTransacion.Dispose();
                            dbTransacion = null;
                        }
                    }
                    


                // True means the batch ran to the end, not that every row was saved; callers have
                // to read each row's ErrMsg for the result.
                return true;
            }

            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }

            finally
            {
                if (dtSource != null) dtSource.Dispose();
                if (dbTransacion != null) dbTransacion.Dispose();
                if (dbCommand != null) dbCommand.Dispose();

                dbCommand = null;
                dbTransacion = null;
                dtSource = null;
                // The adapter from the schema query is released before the connection is closed.
                if (oAdapter != null) m_UserInfo.CloseDbDataAdapter(oAdapter);
                m_UserInfo.CloseConnection();
                oAdapter = null;
            }
        }

        /// <summary>
        /// 删除项目信息
        /// </summary>
        /// <param name="strID">主题业务ID</param>
        /// <param name="strErrMsg">返回参数,错误类型</param>
        /// <returns>返回是否成功</returns>
        public Boolean DeleteYthInfo(string strID, out string strErrMsg)
        {
            strErrMsg = "";

            BelralinCommand dbCommand = null;            
            string strSql;

            strSql = "delete YTH_Project where ProjectNum=@ProjectNum";
            // SQL Server accepts "delete TABLE", while Access and SQLite need "delete from TABLE".
            if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                strSql = "delete from YTH_Project where ProjectNum=@ProjectNum";

            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;

            try
            {
                dbCommand = m_UserInfo.CreateCommand();

                dbCommand.CommandText = strSql;
                // The ID goes in as a parameter with the generic -1 type argument, so strID is not
                // pasted into the SQL text.
                dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ProjectNum", strID, -1));
                // The affected row count is ignored, so deleting a number that does not exist
                // still returns true.
                dbCommand.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();

                dbCommand = null;
                m_UserInfo.CloseConnection();
            }
        }
    }
}
