/*
 * Reads, inserts, bulk-inserts and deletes rows of the tbEquipInfo table through the UserInfo
 * instance created in the constructor. Every method follows the same pattern. It builds the SQL
 * text, calls InitConnection and returns failure with that message if it fails, runs commands
 * created by UserInfo, then disposes them and calls CloseConnection in a finally block, so no
 * connection stays open between calls. Errors come back through the strErrMsg out parameter, or
 * per row in an ErrMsg column for bulk saves, rather than as exceptions. New keys are the current
 * maximum EQUIPNUM plus one, read inside the same transaction as the insert.
 */
using System;
using System.Data;

namespace Epdm.OperationLogic
{
    /// <summary>
    /// EquipInfoClass 的摘要说明。
    /// </summary>
    public class EquipInfoClass
    {
        public EquipInfoClass()
        {
            // All four methods open and close their connection through this one instance, and each
            // closes it in finally before returning.
            m_UserInfo = UserInfo.CreateInstance();
        }
        UserInfo m_UserInfo = null;
        #region 读技术装备
        /// <summary>
        /// strFilter is appended verbatim after where (1=1), so it must be empty or begin with a
        /// conjunction such as " and ...". An empty filter returns every row, newest RegDate first
        /// and, within a date, highest EquipNum first. Returns null with strErrMsg set when the
        /// connection or the fill fails.
        /// </summary>
        public DataTable ReadEquipInfoDataSet(string strFilter, out string strErrMsg)
        {
            strErrMsg = "";
            DataTable dt = null;
            BelralinCommand dc = null;
            BelralinDataAdapter da = null;
            string strSelect = string.Format(@"select * from tbEquipInfo where (1=1) {0} order by RegDate desc,EquipNum desc", strFilter);
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                dc = m_UserInfo.CreateCommand();
                dc.CommandText = strSelect;
                da = m_UserInfo.CreateDataAdapter(dc);
                dt = new DataTable();
                m_UserInfo.DataAdapterFill(da, dt);
                return dt;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (dt != null)
                    dt.Dispose();
                if (dc != null)
                    dc.Dispose();
                dc = null;
                dt = null;
                // The adapter is released through UserInfo before the connection is closed,
                // whether the fill succeeded or not.
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }
        #endregion

        #region 保存技术装备
        /// <summary>
        /// Inserts the row when its EQUIPNUM is DBNull, otherwise updates the database row with
        /// that EQUIPNUM. Every column of the row's table becomes a parameter named @ plus the
        /// upper-cased column name. On failure it rolls back and returns false with strErrMsg set.
        /// </summary>
        public bool SaveEquipInfo(DataRow dr, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinTransaction dcTrans = null;
            BelralinCommand dc = null;
            object obj = null;
            string strSql = "";
            string strCol = "";
            string strColV = "";
            bool IsNew = false;
            DataColumn dcol;
            #region 生成sql语句
            // Both SQL forms are built before connecting. A table with no usable columns leaves
            // strCol empty, so Substring(1) throws out of the method before any connection is
            // opened.
            if (dr["EQUIPNUM"] == System.DBNull.Value)
            {
                //技术装备
                strSql = "insert into tbEquipInfo({0}) values({1})";
                foreach (DataColumn dc1 in dr.Table.Columns)
                {
                    dcol = dc1;
                    // Memo, matched case-insensitively, is wrapped in brackets in the column list,
                    // and other names are used upper-cased. Example: columns EquipNum, Memo give
                    // EQUIPNUM,[MEMO] and @EQUIPNUM,@MEMO.
                    if ((string.Compare(dcol.ColumnName, "Memo", true) == 0))
                        strCol = strCol + ",[" + dcol.ColumnName.ToUpper() + "]";
                    else
                        strCol = strCol + "," + dcol.ColumnName.ToUpper();
                    strColV = strColV + ",@" + dcol.ColumnName.ToUpper();
                }
                // Drops the leading comma that each loop pass adds.
                strCol = strCol.Substring(1);
                strColV = strColV.Substring(1);
                strSql = string.Format(strSql, strCol, strColV);
            }
            else
            {
                //技术装备
                strSql = "UPDATE tbEquipInfo SET {0} WHERE EquipNum=@EquipNum";
                foreach (DataColumn dc1 in dr.Table.Columns)
                {
                    dcol = dc1;
                    // The key is left out of the SET list and is bound once as @EquipNum for the
                    // WHERE clause after the parameter loop.
                    if (dcol.ColumnName.ToUpper() == "EQUIPNUM")
                        continue;
                    if ((string.Compare(dcol.ColumnName, "Memo", true) == 0))
                        strCol += string.Format(",[{0}]=@{0}", dcol.ColumnName.ToUpper());
                    else
                        strCol += string.Format(",{0}=@{0}", dcol.ColumnName.ToUpper());
                }
                strCol = strCol.Substring(1);
                strSql = string.Format(strSql, strCol);
            }
            #endregion
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                dc = m_UserInfo.CreateCommand();
                dcTrans = m_UserInfo.BeginTransaction();
                dc.Transaction = dcTrans;
                // DBNull.ToString() is empty, so this agrees with the DBNull test that chose the
                // insert SQL.
                if (dr["EQUIPNUM"].ToString() == "")
                {
                    IsNew = true;
                    // The maximum is read inside the transaction that then inserts. A maximum of
                    // 41 gives 42, while a null, DBNull or non-positive result gives 1. A value
                    // int.Parse cannot read throws and is rolled back.
                    dc.CommandText = "select max(EQUIPNUM) from tbEquipInfo";
                    obj = dc.ExecuteScalar();
                    if (obj != null && obj != System.DBNull.Value && int.Parse(obj.ToString()) > 0)
                        dr["EQUIPNUM"] = int.Parse(obj.ToString()) + 1;
                    else
                        dr["EQUIPNUM"] = 1;
                }
                dc.CommandText = strSql;
                foreach (DataColumn dc1 in dr.Table.Columns)
                {
                    dcol = dc1;
                    // For updates the key is skipped here and added last, matching the SQL built
                    // above. For inserts it is bound in column order with the newly assigned
                    // value.
                    if ((!IsNew) && (string.Compare(dcol.ColumnName, "EQUIPNUM", true) == 0))
                        continue;
                    // Byte-array columns pass 1 and DateTime columns pass 2 as the third
                    // CreateParamter argument, and all other types use the two-argument overload.
                    if (dcol.DataType == typeof(System.Byte[]))
                    {
                        dc.Parameters.Add(m_UserInfo.CreateParamter("@" + dcol.ColumnName.ToUpper(), dr[dcol.ColumnName], 1));
                        continue;
                    }
                    if (dcol.DataType == typeof(DateTime))
                    {
                        dc.Parameters.Add(m_UserInfo.CreateParamter("@" + dcol.ColumnName.ToUpper(), dr[dcol.ColumnName], 2));
                        continue;
                    }
                    dc.Parameters.Add(m_UserInfo.CreateParamter("@" + dcol.ColumnName.ToUpper(), dr[dcol.ColumnName]));
                }
                if (!IsNew)
                    dc.Parameters.Add(m_UserInfo.CreateParamter("@EQUIPNUM", dr["EQUIPNUM"]));
                dc.ExecuteNonQuery();
                if (IsNew)
                {
                    dc.Parameters.Clear();
                    // UserNum is set to the current UserID by a second statement in the same
                    // transaction, so an insert and its owner are committed or rolled back
                    // together. The values are formatted directly into the SQL text.
                    dc.CommandText = string.Format(@"update tbEquipInfo set UserNum={1} where EQUIPNUM={0}", dr["EQUIPNUM"], m_UserInfo.UserID);
                    dc.ExecuteNonQuery();
                }
                dcTrans.Commit();
                return true;
            }
            catch (Exception e)
            {
                if (dcTrans != null)
                    dcTrans.Rollback();
                // Restores the key to DBNull so the caller's row still reads as new, and a later
                // save inserts it again instead of updating a row that was never committed.
                if (IsNew)
                    dr["EQUIPNUM"] = System.DBNull.Value;
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (dcTrans != null)
                    dcTrans.Dispose();
                if (dc != null)
                    dc.Dispose();
                dc = null;
                dcTrans = null;
                m_UserInfo.CloseConnection();
            }
        }
        #endregion
        #region 批量保存技术装备
        /// <summary>
        /// Inserts each row of dt as a new record in its own transaction and records the outcome in
        /// the row's ErrMsg column. It returns true whenever the loop finishes, even if some rows
        /// failed. It returns false only for an error outside the per-row handling, such as the
        /// schema query failing or dt lacking an ErrMsg column.
        /// </summary>
        public bool BatchSaveEquipInfo(DataTable dt, string strForeignKey, out string strErrMsg)
        {
            strErrMsg = "";
            if (!dt.Columns.Contains("EquipName"))
            {
                strErrMsg = "技术装备字段不存在";
                return false;
            }
            BelralinTransaction dcTrans = null;
            BelralinDataAdapter dap = null;
            BelralinCommand dc = null;
            object obj = null;
            string strCol = "";
            string strColV = "";
            System.Data.DataTable dtTBA = null;
            //--技术装备
            string strSqlIn = "insert into tbEquipInfo({0}) values({1})";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                dc = m_UserInfo.CreateCommand();
                dap = m_UserInfo.CreateDataAdapter(dc);
                // EQUIPNUM<0 fetches the table's columns with no rows. Only columns present both
                // in the database table and in dt are inserted.
                dap.SelectCommand.CommandText = "select * from tbEquipInfo where EQUIPNUM<0";
                dtTBA = new DataTable();
                m_UserInfo.DataAdapterFill(dap, dtTBA);
                DataColumn dcol;
                foreach (DataColumn dc1 in dtTBA.Columns)
                {
                    dcol = dc1;
                    if (!dt.Columns.Contains(dcol.ColumnName))
                        continue;
                    if ((string.Compare(dcol.ColumnName, "Memo", true) == 0))
                        strCol = strCol + ",[" + dcol.ColumnName.ToUpper() + "]";
                    else
                        strCol = strCol + "," + dcol.ColumnName.ToUpper();
                    strColV = strColV + ",@" + dcol.ColumnName.ToUpper();
                }
                strCol = strCol.Substring(1);
                strColV = strColV.Substring(1);
                strSqlIn = string.Format(strSqlIn, strCol, strColV);
                foreach (DataRow dr in dt.Rows)
                {
                    // Rows with an empty EquipName get an error message and no key, and they do
                    // not stop the remaining rows.
                    if (dr["EquipName"].ToString() == "")
                    {
                        dr["ErrMsg"] = "技术装备名称不能为空！";
                        continue;
                    }
                    try
                    {
                        dc.Parameters.Clear();
                        // A new transaction per row keeps one row's failure from undoing earlier
                        // rows. The same command is reused, so its parameters are cleared first.
                        dcTrans = m_UserInfo.BeginTransaction();
                        dc.Transaction = dcTrans;
                        //--技术装备
                        dc.CommandText = "select max(EQUIPNUM) from tbEquipInfo";
                        obj = dc.ExecuteScalar();
                        // Same key rule as SaveEquipInfo: a maximum of 7 gives 8 and an empty
                        // table gives 1. Each row commits before the next reads the maximum, so
                        // successful rows get consecutive numbers.
                        if (obj != null && obj != System.DBNull.Value && int.Parse(obj.ToString()) > 0)
                            dr["EQUIPNUM"] = int.Parse(obj.ToString()) + 1;
                        else
                            dr["EQUIPNUM"] = 1;
                        dc.CommandText = strSqlIn;
                        foreach (DataColumn dc1 in dtTBA.Columns)
                        {
                            dcol = dc1;
                            if (!dt.Columns.Contains(dcol.ColumnName))
                                continue;
                            if (dcol.DataType == typeof(System.Byte[]))
                            {
                                dc.Parameters.Add(m_UserInfo.CreateParamter("@" + dcol.ColumnName.ToUpper(), dr[dcol.ColumnName], 1));
                                continue;
                            }
                            if (dcol.DataType == typeof(DateTime))
                            {
                                dc.Parameters.Add(m_UserInfo.CreateParamter("@" + dcol.ColumnName.ToUpper(), dr[dcol.ColumnName], 2));
                                continue;
                            }
                            dc.Parameters.Add(m_UserInfo.CreateParamter("@" + dcol.ColumnName.ToUpper(), dr[dcol.ColumnName]));
                        }
                        dc.ExecuteNonQuery();
                        dc.Parameters.Clear();
                        dc.CommandText = string.Format(@"update tbEquipInfo set UserNum={1} where EQUIPNUM={0}", dr["EQUIPNUM"], m_UserInfo.UserID);
                        dc.ExecuteNonQuery();
                        dcTrans.Commit();
                        dr["ErrMsg"] = "保存到数据库成功！";
                    }
                    catch (Exception ee)
                    {
                        // The row's EQUIPNUM keeps its assigned value after a rollback, so the
                        // ErrMsg text is what marks the failure.
                        if (dcTrans != null)
                            dcTrans.Rollback();
                        dr["ErrMsg"] = "保存失败！" + ee.Message;
                    }
                    finally
                    {
                        if (dcTrans != null)
                            dcTrans.Dispose();
                        dcTrans = null;
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (dtTBA != null)
                    dtTBA.Dispose();
                if (dcTrans != null)
                    dcTrans.Dispose();
                if (dc != null)
                    dc.Dispose();
                dc = null;
                dcTrans = null;
                dtTBA = null;
                if (dap != null)
                    m_UserInfo.CloseDbDataAdapter(dap);
                m_UserInfo.CloseConnection();
                dap = null;
            }
        }
        #endregion

        #region 删除技术装备
        public bool DeleteEquipInfo(string strID, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand dc = null;
            string strSql = @"delete tbEquipInfo where EQUIPNUM=@EQUIPNUM";
            // Access and SQLite need the FROM keyword, while other database types accept the
            // shorter form.
            if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                strSql = @"delete from tbEquipInfo where EQUIPNUM=@EQUIPNUM";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                dc = m_UserInfo.CreateCommand();
                dc.CommandText = strSql;
                dc.Parameters.Add(m_UserInfo.CreateParamter("@EQUIPNUM", strID));
                dc.ExecuteNonQuery();
                return true;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (dc != null)
                    dc.Dispose();
                dc = null;
                m_UserInfo.CloseConnection();
            }
        }
        #endregion
    }
}
