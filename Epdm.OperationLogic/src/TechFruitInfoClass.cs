/*
 * Reads, saves, bulk-imports and deletes technical-achievement records in table tbTechFruit, and
 * loads its type and trade dictionaries into the shared dictionary DataSet. Every public method
 * follows the same pattern: open the connection through the UserInfo instance, build commands from
 * it, and close everything in a finally block. Failures come back as a false or null result plus
 * an out error message, not as exceptions. Saving and importing both reject a duplicate FruitCode
 * first, then in a transaction assign TechFruitNum as the current maximum plus one, insert the row
 * and stamp UserNum with the current user.
 */
using System;
using System.Data;

namespace Epdm.OperationLogic
{
    /// <summary>
    /// 技术成果维护类
    /// </summary>
    public class TechFruitInfoClass
    {
        /// <summary>
        /// Helper from UserInfo.CreateInstance that every method uses for connections, commands,
        /// adapters, transactions, parameters, the dictionary DataSet DidscDS and the current
        /// UserID.
        /// </summary>
        private UserInfo m_UserInfo = null;
        /// <summary>
        /// 构造函数
        /// </summary>
        public TechFruitInfoClass()
        {
            m_UserInfo = UserInfo.CreateInstance();
        }    
        /// <summary>
        /// 读取技术成果治理数据字典
        /// </summary>
        public bool ReadTechFruitInfoDiscDataSet(out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand cmd = null;
            BelralinDataAdapter da = null;
            // If the connection cannot be opened, strErrMsg already holds the reason from
            // InitConnection and nothing else is touched.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                da = m_UserInfo.CreateDataAdapter(cmd);
                // A dictionary table is loaded only when DidscDS does not hold it yet, so repeat
                // calls reuse the cached table instead of querying again.
                if (!m_UserInfo.DidscDS.Tables.Contains("TBTECHFRUITTYPEDIC"))
                {
                    da.SelectCommand.CommandText = "SELECT * FROM TBTECHFRUITTYPEDIC";
                    m_UserInfo.DataAdapterFill(da, m_UserInfo.DidscDS, "TBTECHFRUITTYPEDIC");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbTradeTypeDic"))
                {
                    da.SelectCommand.CommandText = "SELECT * FROM tbTradeTypeDic ORDER BY TradeTypeNum";
                    m_UserInfo.DataAdapterFill(da, m_UserInfo.DidscDS, "tbTradeTypeDic");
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
                // Runs on every path, including the early return true, so the command and adapter
                // are released and the connection is closed even after a successful load.
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }
        /// <summary>
        /// 读取表tbTechFruit数据集
        /// </summary>
        public DataTable ReadTechFruitInfoDataSet(string strFilter, out string strErrMsg)
        {
            strErrMsg = "";
            DataTable dt = null;
            BelralinCommand cmd = null;
            BelralinDataAdapter da = null;
            // strFilter is inserted verbatim after the always-true (1=1), so callers pass either
            // an empty string or a fragment starting with AND, e.g. " and
            // tbTechFruit.TechFruitTypeNum=3". The left join keeps records with no type, whose
            // TechFruitTypeName is then null; that joined column is the one SaveTechFruitInfo
            // leaves out.
            string strSql = "select tbTechFruit.*,tbTechFruitTypeDic.TechFruitTypeName " +
                "from tbTechFruit left join tbTechFruitTypeDic on tbTechFruitTypeDic.TechFruitTypeNum = tbTechFruit.TechFruitTypeNum " +
                " where (1=1) {0} order by tbTechFruit.TechFruitNum desc";
            strSql = string.Format(strSql, strFilter);
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strSql;
                da = m_UserInfo.CreateDataAdapter(cmd);
                dt = new System.Data.DataTable();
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
                if (dt!=null)
                    dt.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                dt = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }
        /// <summary>
        /// 保存数据(编辑技术成果专利)
        /// </summary>
        public bool SaveTechFruitInfo(DataRow dr, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinTransaction trans = null;
            BelralinCommand cmd = null;
            object obj = null;
            string strSql = "";
            string strColName = "";
            string strParamter = "";
            bool bolIsInsert = false;
            // A DBNull TechFruitNum marks a new row and selects INSERT; any other value selects an
            // UPDATE keyed on that number.
            if (dr["TechFruitNum"] == System.DBNull.Value)
            {
                strSql = "insert into tbTechFruit({0}) values({1})";
                // Every column except the joined TechFruitTypeName is written, with upper-cased
                // names and parameters; for columns A and B the text becomes insert into
                // tbTechFruit(A,B) values(@A,@B).
                foreach (DataColumn dc in dr.Table.Columns)
                {
                    if (string.Compare(dc.ColumnName, "TechFruitTypeName", true) == 0)
                        continue;
                    strColName += "," + dc.ColumnName.ToUpper();
                    strParamter += ",@" + dc.ColumnName.ToUpper();
                }
                // Substring(1) drops the leading comma; if no column remained the string would be
                // empty and Substring would throw before the try block, straight to the caller.
                strColName = strColName.Substring(1);
                strParamter = strParamter.Substring(1);
                strSql = string.Format(strSql, strColName, strParamter);
            }
            else
            {
                strSql = "UPDATE tbTechFruit SET {0} WHERE TechFruitNum=@TechFruitNum";
                foreach (DataColumn dc in dr.Table.Columns)
                {
                    if (string.Compare(dc.ColumnName, "TechFruitTypeName", true) == 0)
                        continue;
                    // TechFruitNum is left out of SET because it is the WHERE key, and it is bound
                    // separately after the loop.
                    if (dc.ColumnName.ToUpper() == "TECHFRUITNUM")
                        continue;
                    strColName += string.Format(",{0}=@{0}", dc.ColumnName.ToUpper());
                }
                strColName = strColName.Substring(1);
                strSql = string.Format(strSql, strColName);
            }
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                // Duplicate check before the transaction starts. A FruitCode found under a
                // different TechFruitNum is rejected. For a new row the found number is compared
                // with "", so any match rejects it. An update that finds its own number passes.
                cmd.CommandText = "select TechFruitNum from tbTechFruit where FruitCode=@FRUITCODE";
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@FRUITCODE", dr["FruitCode"].ToString(), -1));
                obj = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                if (obj != null && obj != DBNull.Value && obj.ToString() != dr["TechFruitNum"].ToString())
                {
                    strErrMsg = string.Format("编码：{0} 已经存在！", dr["FruitCode"]);
                    return false;
                }
                // The transaction starts only after the duplicate check, so a rejected code never
                // opens one.
                trans = m_UserInfo.BeginTransaction();
                cmd.Transaction = trans;
                if (dr["TechFruitNum"].ToString() == "")
                {
                    bolIsInsert = true;
                    // The next key is max plus one, or 1 when the table is empty (max is DBNull)
                    // or the max is not positive; e.g. max 41 gives 42. The value is written back
                    // into dr so the caller sees the new number.
                    cmd.CommandText = "select max(TechFruitNum) from tbTechFruit";
                    obj = cmd.ExecuteScalar();
                    if (obj != null && obj != DBNull.Value && int.Parse(obj.ToString()) > 0)
                        dr["TechFruitNum"] = int.Parse(obj.ToString()) + 1;
                    else
                        dr["TechFruitNum"] = 1;
                }
                cmd.CommandText = strSql;
                // Parameters are added with the same filter and in the same order as the column
                // list built above, so each @NAME in the SQL text has a match.
                foreach (DataColumn dc in dr.Table.Columns)
                {
                    if (string.Compare(dc.ColumnName, "TechFruitTypeName", true) == 0)
                        continue;
                    if (!bolIsInsert && string.Compare(dc.ColumnName, "TechFruitNum", true) == 0)
                        continue;
                    // The third argument to CreateParamter is chosen by column type: 1 for byte[],
                    // 2 for DateTime, -1 otherwise; the import method uses the same choice.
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
                if (!bolIsInsert)
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechFruitNum", dr["TechFruitNum"], -1));
                cmd.ExecuteNonQuery();
                if (bolIsInsert)
                {
                    cmd.Parameters.Clear();
                    // After an insert, UserNum is set to the current UserID in the same
                    // transaction, so the owner commits or rolls back together with the row; any
                    // UserNum value taken from dr is overwritten.
                    cmd.CommandText = string.Format("update tbTechFruit set UserNum={1} where TechFruitNum={0}",dr["TechFruitNum"],m_UserInfo.UserID);
                    cmd.ExecuteNonQuery();
                }
                trans.Commit();

                return true;

            }
            catch (Exception ex)
            {
                // trans is null if the failure came before BeginTransaction, so only a started
                // transaction is rolled back.
                if (trans != null)
                    trans.Rollback();
                // Restores DBNull so a retry with the same row is still treated as an insert
                // instead of an update of a number that was never stored.
                if (bolIsInsert)
                    dr["TechFruitNum"] = System.DBNull.Value;
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (trans != null)
                    trans.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                trans = null;
                m_UserInfo.CloseConnection();
            }
        }
        /// <summary>
        /// 批量导入数据
        /// </summary>
        public bool BatchTechFruitInfo(DataTable dt, string strForeignKey, out string strErrMsg)
        {
            strErrMsg = "";
            // Without a TechFruitName column the whole import is refused before any connection is
            // opened.
            if (!dt.Columns.Contains("TechFruitName"))
            {
                strErrMsg = "技术成果名称字段不存在";
                return false;
            }
            BelralinTransaction trans = null;
            BelralinDataAdapter da = null;
            BelralinCommand cmd = null;
            object obj = null;
            string strSql = "";
            string strColName = "";
            string strParamter = "";
            string strAppendName = "";
            string strAppendParamter = "";
            DataTable dtPat = null;
            DataRow[] drs = null;
            // {2} and {3} carry the TechFruitTypeNum column only when dt lacks it; its value is
            // then looked up from the type name on each row and added as a separate parameter.
            strSql = "insert into tbTechFruit({0}{2}) values({1}{3})";
            if (!dt.Columns.Contains("TechFruitTypeNum"))
            {
                strAppendName += ",TechFruitTypeNum";
                strAppendParamter += ",@TechFruitTypeNum";
            }

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                da = m_UserInfo.CreateDataAdapter(cmd);
                // Keys are assigned from 1 upward, so this returns no rows; dtPat only supplies
                // the table's schema, and only columns present in both it and dt are inserted.
                da.SelectCommand.CommandText = "select * from tbTechFruit where TechFruitNum<0";
                dtPat = new System.Data.DataTable();
                m_UserInfo.DataAdapterFill(da, dtPat);
                // The type dictionary is needed below to turn TechFruitTypeName into a
                // TechFruitTypeNum.
                if (!m_UserInfo.DidscDS.Tables.Contains("tbTechFruitTypeDic"))
                {
                    da.SelectCommand.CommandText = "SELECT * FROM TBTECHFRUITTYPEDIC";
                    m_UserInfo.DataAdapterFill(da, m_UserInfo.DidscDS, "tbTechFruitTypeDic");
                }

                foreach (DataColumn dc in dtPat.Columns)
                {
                    if (!dt.Columns.Contains(dc.ColumnName))
                        continue;
                    strColName += "," + dc.ColumnName.ToUpper();
                    strParamter += ",@" + dc.ColumnName.ToUpper();
                }
                // This is inside the try, so if dt shares no column with the table the Substring
                // failure becomes the method's error message.
                strColName = strColName.Substring(1);
                strParamter = strParamter.Substring(1);
                strSql = string.Format(strSql, strColName, strParamter, strAppendName, strAppendParamter);
                // Rows are handled one by one, and each outcome is written to dr["ErrMsg"], so dt
                // needs ErrMsg and FruitCode columns. The method returns true even when rows fail;
                // callers must read ErrMsg per row.
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr["TechFruitName"].ToString() == "")
                    {
                        dr["ErrMsg"] = "技术成果名称不能为空！";
                        continue;
                    }
                    try
                    {
                        cmd.Parameters.Clear();
                        // Duplicate check runs only for a non-empty FruitCode; imported rows are
                        // always new, so any existing match rejects the row without starting a
                        // transaction.
                        if (dr["FruitCode"].ToString() != "")
                        {
                            cmd.CommandText = "select TechFruitNum from tbTechFruit where FruitCode=@FRUITCODE";
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@FRUITCODE", dr["FruitCode"].ToString(), -1));
                            obj = cmd.ExecuteScalar();
                            cmd.Parameters.Clear();
                            if (obj != null && obj != DBNull.Value)
                            {
                                dr["ErrMsg"] = string.Format("编码：{0} 已经存在！", dr["FruitCode"]);
                                continue;
                            }
                        }
                        // One transaction per row, so a failure rolls back only that row and
                        // earlier rows stay committed.
                        trans = m_UserInfo.BeginTransaction();
                        cmd.Transaction = trans;
                        cmd.CommandText = "select max(TechFruitNum) from tbTechFruit";
                        obj = cmd.ExecuteScalar();
                        if (obj != null && obj != DBNull.Value && int.Parse(obj.ToString()) > 0)
                            dr["TechFruitNum"] = int.Parse(obj.ToString()) + 1;
                        else
                            dr["TechFruitNum"] = 1;
       
                        cmd.CommandText = strSql;
                        // When dt has a TechFruitTypeNum column, its value is replaced by the name
                        // lookup: a name matching a dictionary row with number 3 gives 3, and a
                        // missing or unknown name gives DBNull. Any number supplied in dt is
                        // discarded.
                        if (dt.Columns.Contains("TechFruitTypeNum"))
                        {
                            if (dt.Columns.Contains("TechFruitTypeName") && dr["TechFruitTypeName"].ToString().Trim() != "")
                            {
                                drs = m_UserInfo.DidscDS.Tables["tbTechFruitTypeDic"].Select(string.Format("TechFruitTypeName='{0}'",dr["TechFruitTypeName"].ToString().Trim()));
                                if (drs != null && drs.Length > 0)
                                    dr["TechFruitTypeNum"] = drs[0]["TechFruitTypeNum"];
                                else
                                    dr["TechFruitTypeNum"] = System.DBNull.Value;
                            }
                            else
                                dr["TechFruitTypeNum"] = System.DBNull.Value;
                        }

                        foreach (DataColumn dc in dtPat.Columns)
                        {
                            if (!dt.Columns.Contains(dc.ColumnName))
                                continue;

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
                        // When dt lacks the column, @TechFruitTypeNum is appended last, matching
                        // the {3} placeholder, using the same lookup rule.
                        if (!dt.Columns.Contains("TechFruitTypeNum"))
                        {
                            if (dt.Columns.Contains("TechFruitTypeName") && dr["TechFruitTypeName"].ToString().Trim() != "")
                            {
                                drs = m_UserInfo.DidscDS.Tables["tbTechFruitTypeDic"].Select(string.Format("TechFruitTypeName='{0}'",dr["TechFruitTypeName"].ToString().Trim()));
                                if (drs != null && drs.Length > 0)
                                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechFruitTypeNum",drs[0]["TechFruitTypeNum"], -1));
                                else
                                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechFruitTypeNum", System.DBNull.Value, -1));
                            }
                            else
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechFruitTypeNum", System.DBNull.Value, -1));
                        }
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                        // Stamps the new row with the current user inside the row's transaction,
                        // as in SaveTechFruitInfo.
                        cmd.CommandText = string.Format("update tbTechFruit set UserNum={1} where TechFruitNum={0}", dr["TechFruitNum"],m_UserInfo.UserID);
                        cmd.ExecuteNonQuery();
                        trans.Commit();
                        dr["ErrMsg"] = "保存到数据库成功！";
                    }
                    catch (Exception ex)
                    {
                        // A failure is recorded on the row and the loop continues with the next
                        // row.
                        if (trans != null)
                            trans.Rollback();
                        dr["ErrMsg"] = "保存失败！" + ex.Message;
                    }
                    finally
                    {
                        if (trans != null)
                            trans.Dispose();
                        // Nulled so the next row starts clean and the outer finally does not
                        // dispose a transaction that is already disposed.
                        trans = null;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Reached only by failures outside the per-row handling, such as schema loading or
                // building the column list.
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (dtPat != null)
                    dtPat.Dispose();
                if (trans != null)
                    trans.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                trans = null;
                dtPat = null;
                // The adapter exists only if the try got past CreateDataAdapter.
                if (da != null)
                    m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }

        }
        /// <summary>
        /// 删除技术成果信息
        /// </summary>
        public bool DeleteTechFruitInfo(string strID, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand cmd = null;
            // Access and SQLite use the DELETE FROM form; other database types keep the form
            // without FROM.
            string strDelSql = "delete tbTechFruit where TechFruitNum=@TECHFRUITNUM";
            if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                strDelSql = "delete from tbTechFruit where TechFruitNum=@TECHFRUITNUM";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strDelSql;
                // strID is bound as a parameter. The affected-row count is ignored, so deleting a
                // number that does not exist still returns true.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@TECHFRUITNUM", strID, -1));
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                m_UserInfo.CloseConnection();
            }

        }

       
    }
}
