/*
 * Reads, inserts, updates, batch-inserts and deletes rows of tbClient through a UserInfo object,
 * which supplies the connection, commands, adapters, parameters and transactions. Every method
 * calls InitConnection first and CloseConnection in its finally block. Failures come back as a
 * null or false result plus a message in strErrMsg rather than as exceptions. New rows get their
 * key as max(ClientNum)+1, read inside the same transaction as the insert. After each insert, the
 * row's UserNum is stamped with m_UserInfo.UserID before that transaction commits.
 */
using System;
using System.Data;
using BelralinDataBaseProxy;

namespace Epdm.OperationLogic
{
    /// <summary>
    /// 功能描述：客户
    /// </summary>
    public class KeHuInfoClass
    {
        //用户信息
        private UserInfo m_UserInfo = null;

        /// <summary>
        /// 功能描述：构造函数
        /// 输入参数：无               
        /// </summary>
        public KeHuInfoClass()
        {
            //创建用对象
            m_UserInfo = UserInfo.CreateInstance();
        }

        /// <summary>
        /// 功能描述：读取客户信息数据集
        /// 输入参数： strFilter 过滤条件
        /// 返 回 值： strErrMsg 如果失败返回错误信息
        /// </summary>
        public DataTable ReadKeHuInfoDataSet(string strFilter, out string strErrMsg)
        {
            // An out parameter must be assigned on every path, including the early return when the
            // connection fails.
            strErrMsg = "";

            DataTable myTable = null;
            BelralinCommand Com = null;
            BelralinDataAdapter Da = null;

            // strFilter is spliced in as raw SQL after (1=1), so it must start with AND or OR. For
            // example, " and ClientName='A'" gives "select * from tbClient where (1=1)  and
            // ClientName='A' order by ClientNum", and an empty filter returns every row.
            string strSql = string.Format("select * from tbClient where (1=1) {0} order by ClientNum",strFilter);

            // On failure InitConnection has already filled strErrMsg. The try block is never
            // entered, so there is nothing to close.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;

            try
            {
                Com = m_UserInfo.CreateCommand();
                Com.CommandText = strSql;
                Da = m_UserInfo.CreateDataAdapter(Com);
                myTable = new DataTable();
                m_UserInfo.DataAdapterFill(Da, myTable);
                return myTable;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message ;
                return null;
            }
            finally
            {
                if (myTable != null)
                    myTable.Dispose();

                if (Com != null)
                    Com.Dispose();

                Com = null;
                myTable = null;

                // The adapter and then the connection are released on every exit, whether the fill
                // succeeded or threw.
                m_UserInfo.CloseDbDataAdapter(Da);
                m_UserInfo.CloseConnection();

                Da = null;
            }
        }

        /// <summary>
        /// 功能描述：保存客户信息
        /// 输入参数：dr 客户信息（DataRow）
        /// 返 回 值：strErrMsg  如果出错返回错误信息
        /// </summary>        
        public bool SaveKeHuInfo(DataRow dr, out string strErrMsg)
        {
            strErrMsg = "";

            BelralinTransaction BelralinTran = null;
            BelralinCommand Com = null;
            object objKeHu = null;

            string strSql = "";
            string strCloumn = "";
            string strParameter = "";

            bool bNew = false;

            //如果客户键值为空表示插入记录

            if (dr["ClientNum"] == System.DBNull.Value) //插入
            {
                // This branch runs when ClientNum is DBNull. Every column of the row's table
                // becomes both an insert column and a parameter.
                strSql = "insert into tbClient({0}) values({1})";

                foreach (DataColumn dc in dr.Table.Columns)
                {
                    // Each name is upper-cased and prefixed with a comma. For columns ClientNum
                    // and ClientName, the built statement is "insert into
                    // tbClient(CLIENTNUM,CLIENTNAME) values(@CLIENTNUM,@CLIENTNAME)".
                    strCloumn = strCloumn + "," + dc.ColumnName.ToUpper();
                    strParameter = strParameter + ",@" + dc.ColumnName.ToUpper();
                }

                // Substring(1) drops the leading comma. This runs before the try block, so an
                // exception here reaches the caller instead of strErrMsg.
                strCloumn = strCloumn.Substring(1);
                strParameter = strParameter.Substring(1);
                strSql = string.Format(strSql, strCloumn, strParameter);
            }
            else //修改
            {
                strSql = "UPDATE tbClient SET {0} WHERE ClientNum=@ClientNum";

                foreach (DataColumn dc in dr.Table.Columns)
                {
                    // ClientNum is left out of the SET list because it is the WHERE key. Comparing
                    // upper-cased names makes the match case-insensitive.
                    if (dc.ColumnName.ToUpper() == "CLIENTNUM")
                    {
                        continue;
                    }
                    else
                        strCloumn += string.Format(",{0}=@{0}", dc.ColumnName.ToUpper());
                }

                strCloumn = strCloumn.Substring(1);
                strSql = string.Format(strSql, strCloumn);
            }


            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;

            try
            {

                Com = m_UserInfo.CreateCommand();
                BelralinTran = m_UserInfo.BeginTransaction();
                Com.Transaction = BelralinTran;

                // DBNull.ToString() is empty, so this test picks the same rows as the DBNull test
                // that chose the insert SQL.
                if (dr["ClientNum"].ToString() == "")
                {
                    bNew = true;

                    ////取客户的最大键值
                    Com.CommandText = "select max(ClientNum) from tbClient";
                    // The max is read inside the transaction that performs the insert. If the max
                    // is 41, the new key is 42. A null, DBNull or non-positive result gives 1. A
                    // non-integer value makes int.Parse throw, which rolls the transaction back.
                    objKeHu = Com.ExecuteScalar();

                    if (objKeHu != null && objKeHu != System.DBNull.Value && int.Parse(objKeHu.ToString()) > 0)
                        dr["ClientNum"] = int.Parse(objKeHu.ToString()) + 1;
                    else
                        dr["ClientNum"] = 1;
                }

                Com.CommandText = strSql;

                // Parameters are added in column order. On update, ClientNum is skipped here and
                // appended last, matching its position in the WHERE clause; this matters to
                // providers that bind by position.
                foreach (DataColumn dc in dr.Table.Columns)
                {
                    if (!bNew && string.Compare(dc.ColumnName, "ClientNum", true) == 0)
                    { }
                    else if (dc.DataType == typeof(byte[]))
                    {
                        // The last argument is chosen by column type: 1 for byte[], 2 for
                        // DateTime, -1 for everything else. BatchSaveKehuInfo uses the same
                        // mapping.
                        Com.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 1));
                    }
                    else if (dc.DataType == typeof(DateTime))
                    {
                        Com.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 2));
                    }
                    else
                    {
                        Com.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], -1));
                    }

                }

                if (!bNew)
                    Com.Parameters.Add(m_UserInfo.CreateParamter("@ClientNum", dr["ClientNum"], -1));

                //执行插入或更新
                Com.ExecuteNonQuery();

                //如果是新增加，则更新UserNum字段
                if (bNew)
                {
                    // The parameters are cleared because the next statement is literal SQL. It
                    // runs in the same transaction, so the insert and its UserNum stamp commit or
                    // roll back together.
                    Com.Parameters.Clear();
                    Com.CommandText = string.Format("update tbClient set UserNum={1} where ClientNum={0}", dr["ClientNum"], m_UserInfo.UserID);
                    Com.ExecuteNonQuery();
                }

                //提交当前事务
                BelralinTran.Commit();

                return true;
            }
            catch (Exception e)
            {
                // The newly assigned key is reset to DBNull, so a retry with the same row takes
                // the insert branch again.
                if (bNew)
                    dr["ClientNum"] = System.DBNull.Value;

                if (BelralinTran != null)
                    BelralinTran.Rollback();

                strErrMsg = e.Message ;
                return false;
            }
            finally
            {
                if (BelralinTran != null)
                    BelralinTran.Dispose();

                if (Com != null)
                    Com.Dispose();

                Com  =null  ;
                BelralinTran  =null  ;

                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 功能描述： 批量保存客户信息
        /// 输入参数： dt ： 需要保存的数据表
        /// 输出参数： strErrMsg ： 返回错误信息
        /// </summary>
        /// <returns></returns>
        public bool BatchSaveKehuInfo(DataTable dt, string strForeignKey, out string strErrMsg)
        {
            strErrMsg = "";

            // Rows also receive an ErrMsg value, so dt needs that column too. Without it the write
            // throws, and the outer catch ends the whole batch with false.
            if (!dt.Columns.Contains("ClientName"))
            {
                strErrMsg = "客户名称字段不存在";
                return false;
            }

            BelralinTransaction BelralinTran = null;
            BelralinDataAdapter Da = null;
            BelralinCommand Com = null;
            object objKeHu = null;

            string strColumn = "";
            string strParameter = "";
            DataTable dtStru = null;
            string strSql = "insert into tbClient({0}) values({1})";

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;

            try
            {
                Com = m_UserInfo.CreateCommand();
                Da = m_UserInfo.CreateDataAdapter(Com);
                // This query is used only to learn tbClient's column names and types. A filter on
                // negative keys is expected to return no rows.
                Da.SelectCommand.CommandText = "select * from tbClient where ClientNum<0";
                dtStru = new DataTable();
                m_UserInfo.DataAdapterFill(Da, dtStru);

                // Only columns present in both tbClient and dt are inserted. Extra dt columns such
                // as ErrMsg are therefore ignored.
                foreach (DataColumn dc in dtStru.Columns)
                {
                    if (!dt.Columns.Contains(dc.ColumnName))
                        continue;
                    strColumn = strColumn + "," + dc.ColumnName.ToUpper();
                    strParameter = strParameter + ",@" + dc.ColumnName.ToUpper();
                }

                strColumn = strColumn.Substring(1);
                strParameter = strParameter.Substring(1);

                strSql = string.Format(strSql, strColumn, strParameter);

                // Each row runs in its own transaction. A failing row rolls back only itself,
                // records the reason in ErrMsg, and the loop moves on.
                foreach (DataRow dr in dt.Rows)
                {
                    // A row with an empty name gets a message and is skipped without touching the
                    // database.
                    if (dr["ClientName"].ToString()=="")
                    {
                        dr["ErrMsg"] = "客户名称不能为空！";
                        continue;
                    }

                    try
                    {
                        // The same command object is reused for every row, so the previous row's
                        // parameters must be removed first.
                        Com.Parameters.Clear();
                        BelralinTran = m_UserInfo.BeginTransaction();
                        Com.Transaction = BelralinTran;

                        ////取客户的最大键值
                        Com.CommandText = "select max(ClientNum) from tbClient";
                        // Each row's key is read after the previous row has committed. Consecutive
                        // rows therefore get increasing keys, for example 42, then 43.
                        objKeHu = Com.ExecuteScalar();

                        if (objKeHu != null && objKeHu != System.DBNull.Value && int.Parse(objKeHu.ToString()) > 0)
                            dr["ClientNum"] = int.Parse(objKeHu.ToString()) + 1;
                        else
                            dr["ClientNum"] = 1;

                        Com.CommandText = strSql;

                        foreach (DataColumn dc in dtStru.Columns)
                        {
                            if (!dt.Columns.Contains(dc.ColumnName))
                                continue;

                            if (dc.DataType == typeof(byte[]))
                            {
                                Com.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 1));
                            }
                            else if (dc.DataType == typeof(DateTime))
                            {
                                Com.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 2));
                            }
                            else
                            {
                                Com.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], -1));
                            }
                        }

                        Com.ExecuteNonQuery();

                        Com.Parameters.Clear();
                        Com.CommandText = string.Format("update tbClient set UserNum={1} where ClientNum={0}", dr["ClientNum"], m_UserInfo.UserID);
                        Com.ExecuteNonQuery();

                        BelralinTran.Commit();
                        dr["ErrMsg"] = "保存到数据库成功！";
                    }
                    catch (Exception e)
                    {
                        if (BelralinTran != null)
                            BelralinTran.Rollback();
                        dr["ErrMsg"] = "保存失败！" + e.Message;
                    }
                    finally
                    {
                        if (BelralinTran != null)
                            BelralinTran.Dispose();
                        BelralinTran = null;
                    }

                }

                // True means the loop finished. Whether each row was saved is recorded only in
                // that row's ErrMsg.
                return true;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message ;
                return false;
            }
            finally
            {
                if (dtStru != null)
                    dtStru.Dispose();

                if (BelralinTran != null)
                    BelralinTran.Dispose();

                if (Com != null)
                    Com.Dispose();

                Com = null;
                BelralinTran = null;
                dtStru = null;

                if (Da != null)
                    m_UserInfo.CloseDbDataAdapter(Da);

                m_UserInfo.CloseConnection();

                Da = null;
            }
        }


        /// <summary>
        /// 功能描述： 根据客户键值号 删除客户信息表中的指定记录
        /// 输入参数： strID 客户键值号
        /// 返 回 值： strErrMsg 如果出错返回错误信息    
        /// </summary>
        public bool DeleteKeHuInfo(string strID, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand Com = null;

            // This form without FROM is swapped below for Access and SQLite, which require DELETE
            // FROM.
            string strSql = "delete tbClient where ClientNum=@ClientNum";

            if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                strSql = "delete from tbClient where ClientNum=@ClientNum";

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;

            try
            {
                Com = m_UserInfo.CreateCommand();
                Com.CommandText = strSql;
                // The key is bound as a parameter. The affected row count is not checked, so
                // deleting a key that doesn't exist still returns true.
                Com.Parameters.Add(m_UserInfo.CreateParamter("@ClientNum", strID, -1));
                Com.ExecuteNonQuery();
                return true;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (Com != null)
                    Com.Dispose();
                Com = null ;
                m_UserInfo.CloseConnection();
            }
        }
    }
}
