/*
 * Stores, renames, deletes and lists saved query conditions in the table tbConditions. Each row is
 * keyed by name, type and user ID and carries xmltext and filter strings. Every public method
 * opens the connection through the shared UserInfo object, runs its command and closes the
 * connection in finally. Failures come back as false or null, with the message in strErrMsg,
 * instead of as exceptions. The SQL text depends on UserInfo.DataType, with a separate form for
 * Access and SQLite, and DeleteByNameType and Insert run inside a transaction that is rolled back
 * on error.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Epdm.OperationLogic
{
    /// <summary>
    /// 查询条件类
    /// </summary>
    public class ConditionClass
    {
        #region 过程变量
        /// <summary>
        /// Obtained once in the constructor from UserInfo.CreateInstance; every method uses it to
        /// open the connection, build commands, parameters and adapters, and close the connection
        /// again.
        /// </summary>
        UserInfo m_UserInfo = null;
        #endregion

        #region 构造函数

        public ConditionClass()
        {
            m_UserInfo = UserInfo.CreateInstance();
        }
        #endregion

        #region 方法

        /// <summary>
        /// 删除查询条件
        /// </summary>
        /// <param name="ConditionName">条件名称</param>
        /// <param name="type">条件类型2查询3导出</param>
        /// <param name="userID">用户ID</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>true成功</returns>
        public bool DeleteByNameType(string ConditionName, int type, int userID, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand myCommand = null;
            BelralinTransaction myTran = null;
            // Type and userID are ints formatted straight into the text, while the name goes
            // through the @ConditionName parameter; e.g. type 2 and userID 7 give "... Type=2 and
            // userID=7".
            string strSQL = string.Format(@"delete tbConditions   where Name=@ConditionName and Type={0} and userID={1}", type, userID);

            // Access and SQLite get the statement with the FROM keyword; the default text leaves
            // it out.
            if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSQL = string.Format(@"delete from tbConditions where Name=@ConditionName and Type={0} and userID={1} ", type, userID);
            }

            // The connection is opened before the try, so a failure here returns early with the
            // connection error and the finally block that closes the connection is not reached.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return false;
            }

            try
            {
                myCommand = m_UserInfo.CreateCommand();
                myTran = m_UserInfo.BeginTransaction();
                myCommand.Transaction = myTran;
                myCommand.CommandText = strSQL;
                // A null name is sent as an empty string, so it then matches only rows whose Name
                // is empty.
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@ConditionName", ConditionName ?? ""));
                myCommand.ExecuteNonQuery();
                myTran.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // The rollback happens before the transaction is disposed in finally, so a failed
                // delete leaves the table unchanged.
                if (myTran != null)
                    myTran.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (myTran != null)
                    myTran.Dispose();
                if (myCommand != null)
                    myCommand.Dispose();
                myCommand = null;
                myTran = null;
                m_UserInfo.CloseConnection();
            }



        }

        /// <summary>
        /// 修改查询条件
        /// </summary>
        /// <param name="oldName">原条件名称</param>
        /// <param name="newName">新的条件名称</param>
        /// <param name="type">类型</param>
        /// <param name="xmltext">xmltext</param>
        /// <param name="filter">条件</param>
        /// <param name="userID">用户ID</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>true成功</returns>
        public bool Insert(string oldName, string newName, int type, string xmltext, string filter, int userID, out string strErrMsg)
        {
            strErrMsg = "";
            // The name is limited to 100 characters; a null newName throws here, outside the try,
            // rather than returning false.
            if (newName.Length > 100)
            {
                strErrMsg = "条件名过长";
                return false;
            }
            BelralinCommand myCommand = null;
            BelralinTransaction myTran = null;
            // Despite the method name, this only updates: the batch looks up the row ID by old
            // name, type and user, and if no row matches, @id stays NULL, the comparison is not
            // true and nothing is written.
            string strSQL = @"declare @id int;
                               select @id=ID from tbConditions where Name=@oldName and Type=@selectTB and userID=@userID
                               if(@id <> 0)
                              update  tbConditions
                              set Name=@ConditionName,xmltext=@xmltext,
                                  filter=@filter
                              where ID=@id";
            if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // Access and SQLite use a single UPDATE with the same effect: when the old name is
                // not found, zero rows change.
                strSQL = @"update tbConditions set Name=@ConditionName,xmltext=@xmltext,filter=@filter where Name=@oldName and Type=@selectTB and userID=@userID";
            }
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return false;
            }
            try
            {
                myCommand = m_UserInfo.CreateCommand();
                myTran = m_UserInfo.BeginTransaction();
                myCommand.Transaction = myTran;
                myCommand.CommandText = strSQL;
                // The parameters are added in the order the placeholders appear in the
                // Access/SQLite UPDATE, which matters wherever parameters are bound by position.
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@ConditionName", newName));
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@xmltext", xmltext));
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@filter", filter));
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@oldName", oldName));
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@selectTB", type));
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@userID", userID));
                // True is returned whether or not a row was actually updated.
                myCommand.ExecuteNonQuery();
                myTran.Commit();
                return true;
            }
            catch (Exception ex)
            {
                if (myTran != null)
                    myTran.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (myTran != null)
                    myTran.Dispose();
                if (myCommand != null)
                    myCommand.Dispose();
                myCommand = null;
                myTran = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 保存查询条件
        /// </summary>
        /// <param name="ConditionName">条件名称</param>
        /// <param name="type">类型</param>
        /// <param name="xmltext">xmltext</param>
        /// <param name="filter">条件</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>true成功</returns>
        public bool Save(string oldName, string ConditionName, int type, string xmltext, string filter, int userID, out string strErrMsg)
        {
            strErrMsg = "";
            // The same 100-character limit on the name as in Insert, applied before any database
            // work.
            if (ConditionName.Length > 100)
            {
                strErrMsg = "条件名过长";
                return false;
            }
            BelralinCommand myCommand = null;
            BelralinDataAdapter da = null;
            BelralinTransaction myTran = null;
            // The existence check uses the same key as the other methods: name, type and user ID.
            string sqlSelect = @"select 1 from  tbConditions   where Name=@ConditionName and Type=@selectTB and userID=@userID";
            string strSQL = @"insert into tbConditions(Name,Type,userID,xmltext,filter) values (@ConditionName,@selectTB,@userID,@xmltext,@filter)";
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return false;
            }
            try
            {
                DataTable dv = new DataTable();
                myCommand = m_UserInfo.CreateCommand();
                myCommand.CommandText = sqlSelect;
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@ConditionName", ConditionName));
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@selectTB", type));
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@userID", userID));
                // xmltext and filter are added now, so the same command and its parameter
                // collection serve the insert once only CommandText is swapped.
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@xmltext", xmltext));
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@filter", filter));

                da = m_UserInfo.CreateDataAdapter(myCommand);
                m_UserInfo.DataAdapterFill(da, dv);
                // Any matching row rejects the save; e.g. saving "A" with type 2 twice for one
                // user fails the second time with the duplicate-name message.
                if (dv.Rows.Count != 0)
                {
                    strErrMsg = "已包含名为" + ConditionName + "的查询条件";
                    return false;
                }
                // The insert reuses the command without a transaction; myTran stays null, so the
                // rollback and dispose branches below are skipped.
                myCommand.CommandText = strSQL;
                myCommand.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                if (myTran != null)
                    myTran.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (myTran != null)
                    myTran.Dispose();
                if (myCommand != null)
                    myCommand.Dispose();
                myCommand = null;
                myTran = null;
                m_UserInfo.CloseConnection();
            }
        }


        /// <summary>
        /// 查询条件
        /// </summary>
        /// <param name="strFilter">过滤条件</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns></returns>
        private DataTable GetConditions(string strFilter, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand myCommand = null;
            BelralinDataAdapter da = null;
            DataTable _table = null;
            // strFilter is placed verbatim after "(1=1) and", so callers must pass a complete SQL
            // predicate.
            string strSQL = @"select *  from tbConditions  where (1=1) and {0} ";
            strSQL=string.Format(strSQL, strFilter);
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return null;
            }

            try
            {
                myCommand = m_UserInfo.CreateCommand();
                _table = new DataTable();
                da = m_UserInfo.CreateDataAdapter(myCommand);
                // The SQL is set on the adapter's SelectCommand, which is the command created just
                // above.
                da.SelectCommand.CommandText = strSQL;
                m_UserInfo.DataAdapterFill(da, _table);
                return _table;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (_table != null)
                    _table.Dispose();
                if (myCommand != null)
                    myCommand.Dispose();
                myCommand = null;
                _table = null;
                // The adapter is released through UserInfo before the connection is closed.
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }

        /// <summary>
        /// 已存查询条件
        /// </summary>
        /// <param name="type">类型</param>
        /// <returns></returns>
        public DataTable SetConditions(int type,int UserID, out string strErrMsg)
        {
            // Builds the predicate from the two ints, e.g. type 3 and UserID 7 give "Type=3 and
            // userID=7". The result holds that user's rows of that type, or is null with strErrMsg
            // set on failure.
            return GetConditions("Type=" + type + " and userID=" + UserID, out strErrMsg);
        }
        #endregion

    }
}
