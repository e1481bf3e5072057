/*
 * Reads and writes one user's rows in the registration, training and work history tables, using
 * m_UserInfo for the connection, commands, parameters, adapters and the DataType dialect flag.
 * Each public method opens the connection with InitConnection before any database work and closes
 * it in finally. Failures caught inside the try come back as false plus strErrMsg. The single-row
 * save methods read the target table's columns and build INSERT or UPDATE text from the columns
 * the caller's row shares with it, giving new rows the next per-user sequence number. Batch
 * methods insert row by row, each in its own transaction, and record each row's outcome in that
 * row's ErrMsg column. Delete methods remove rows with the same keys from two other tables before
 * the main row, all inside one transaction.
 */
using System;
using System.Data;

namespace Epdm.OperationLogic
{
    public partial class UserBasicInfoClass
    {
        #region 工程师注册信息表操作

        /// <summary>
        /// 删除用户工程师注册信息表
        /// </summary>
        /// <param name="strUserID">用户ID</param>
        /// <param name="strRegEngineerTypeNum">工程师注册类型</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>布尔值</returns>
        public bool DeleteUserRegThing(string strUserID, string strRegEngineerTypeNum, out string strErrMsg)
        {
            // An out parameter must be assigned on every path, and InitConnection may overwrite
            // this value with its own message.
            strErrMsg = "";
            // If the connection cannot be opened, the method returns before the try, so the
            // finally block and its CloseConnection call do not run.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            BelralinCommand comm = null;
            // The default text has no FROM keyword. Access and SQLite get the form with FROM
            // instead.
            string strSQL = "delete tbRegThing where UserNum=@UserNum and RegEngineerTypeNum=@RegEngineerTypeNum";

            if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                strSQL = "delete from tbRegThing where UserNum=@UserNum and RegEngineerTypeNum=@RegEngineerTypeNum";
            try
            {
                comm = m_UserInfo.CreateCommand();
                comm.CommandText = strSQL;
                comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strUserID));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", strRegEngineerTypeNum));
                // Every row matching both keys is removed. The affected-row count is ignored, so
                // deleting nothing still returns true.
                comm.ExecuteNonQuery();
                return true;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                // This runs after both success and failure, so the connection opened above is
                // closed on every path that reaches the try.
                if (comm != null) comm.Dispose();
                comm = null;
                m_UserInfo.CloseConnection();
            }
        }
        #endregion
        #region 工高培训信息表操作
        /// <summary>
        /// Inserts one row into tbUserTeachThing on a command the caller has already connected. It
        /// first writes the next TeachThingNum for dr's UserNum into dr, so dr's table must have
        /// both columns. strSQL must use parameters named "@" plus the upper-cased column name for
        /// every SourceDT column that dr also has.
        /// </summary>
        private void InsertUserTeachThing(BelralinCommand comm, DataRow dr,
            DataTable SourceDT, string strSQL)
        {
            comm.Parameters.Clear();
            // The number is one more than the user's current maximum, so gaps are not reused. For
            // example, existing numbers 1, 2 and 5 give 6. A user with no rows gets NULL from max,
            // seen as DBNull, so the number becomes 1.
            comm.CommandText = "select max(TeachThingNum) from tbUserTeachThing where UserNum=@UserNum";
            comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"]));
            object obj = comm.ExecuteScalar();
            // Clearing here stops the lookup's @UserNum from staying in the collection next to the
            // @USERNUM that the insert loop adds.
            comm.Parameters.Clear();
            if (obj != null && obj != DBNull.Value)
                dr["TeachThingNum"] = int.Parse(obj.ToString()) + 1;
            else dr["TeachThingNum"] = 1;

            comm.CommandText = strSQL;
            // SourceDT supplies the table's columns. Those missing from dr are skipped, so the
            // parameters bound are exactly the columns both sides share.
            foreach (DataColumn dc in SourceDT.Columns)
            {
                if (!dr.Table.Columns.Contains(dc.ColumnName))
                    continue;
                // Byte array columns pass 1 and DateTime columns pass 2 as the extra
                // CreateParamter argument. Every other type uses the two-argument overload.
                if (dc.DataType == typeof(byte[]))
                {
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                        dr[dc.ColumnName], 1));
                }
                else if (dc.DataType == typeof(DateTime))
                {
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                        dr[dc.ColumnName], 2));
                }
                else
                {
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                        dr[dc.ColumnName]));
                }
            }
            comm.ExecuteNonQuery();
        }

        /// <summary>
        /// 保存用户工高培训信息表
        /// </summary>
        /// <param name="dr">数据行</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>布尔值</returns>
        public bool SaveUserTeachThing(DataRow dr, out string strErrMsg)
        {
            // Saves one row. A row in the Added state is inserted under a new TeachThingNum, and
            // any other state becomes an UPDATE keyed on UserNum and TeachThingNum. The statement
            // text is built from the live table's columns, so columns that exist only in dr are
            // ignored.
            strErrMsg = "";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            BelralinCommand comm = null;
            BelralinDataAdapter comAdapter = null;

            object obj = null;
            DataTable dt = null;
            // {0} receives the column list and {1} the matching parameter list. Both are filled in
            // after the schema has been read.
            string strInsert = "INSERT INTO tbUserTeachThing({0}) values({1})";
            // {0} receives the "COL=@COL" assignments. The two key columns are left out of it
            // because they appear in the WHERE clause.
            string strUpdate = "update tbUserTeachThing set {0} where UserNum=@UserNum and TeachThingNum=@TeachThingNum";
            string strInsertFields = "";
            string strInsertValues = "";
            string strUpdateSetFields = "";

            try
            {
                comm = m_UserInfo.CreateCommand();
                comAdapter = m_UserInfo.CreateDataAdapter(comm);
                // Only the columns of this result are used. TOP limits the read to at most one
                // row, and SQLite, which has no TOP, uses LIMIT instead.
                comAdapter.SelectCommand.CommandText = "select top 1 * from tbUserTeachThing";
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                    comAdapter.SelectCommand.CommandText = "select * from tbUserTeachThing limit 1";
                dt = new DataTable();
                m_UserInfo.DataAdapterFill(comAdapter, dt);
                // Each table column that dr also has goes into both insert lists. Only non-key
                // columns go into the SET list, and the key names are compared case-insensitively.
                foreach (DataColumn Dc in dt.Columns)
                {
                    if (!dr.Table.Columns.Contains(Dc.ColumnName))
                        continue;
                    // For example, if dr has UserNum, TeachThingNum and BDate, the lists become
                    // ",USERNUM,TEACHTHINGNUM,BDATE", ",@USERNUM,@TEACHTHINGNUM,@BDATE" and
                    // ",BDATE=@BDATE" before their leading commas are removed.
                    strInsertFields += "," + Dc.ColumnName.ToUpper();
                    strInsertValues += ",@" + Dc.ColumnName.ToUpper();
                    if (string.Compare(Dc.ColumnName, "UserNum", true) == 0 || string.Compare(Dc.ColumnName, "TeachThingNum", true) == 0)
                        continue;
                    strUpdateSetFields += string.Format(",{0}=@{0}", Dc.ColumnName.ToUpper());
                }
                // Substring(1) strips the leading comma. If a list is still empty, Substring
                // throws, which the catch turns into a false return. This happens, for example,
                // when dr shares only the two key columns, because the SET list then stays empty
                // even for an insert.
                strInsertFields = strInsertFields.Substring(1);
                strInsertValues = strInsertValues.Substring(1);
                strUpdateSetFields = strUpdateSetFields.Substring(1);

                strInsert = string.Format(strInsert, strInsertFields, strInsertValues);
                strUpdate = string.Format(strUpdate, strUpdateSetFields);
                // Only Added rows are inserted. Modified, Unchanged or any other state takes the
                // UPDATE path.
                if (dr.RowState == DataRowState.Added)
                {
                    // This is the same max-plus-one numbering as InsertUserTeachThing. The new
                    // number is written into dr before its columns are bound, so the insert uses
                    // it.
                    comm.CommandText = "select max(TeachThingNum) from tbUserTeachThing where UserNum=@UserNum";
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"]));
                    obj = comm.ExecuteScalar();
                    comm.Parameters.Clear();
                    if (obj != null && obj != DBNull.Value)
                        dr["TeachThingNum"] = int.Parse(obj.ToString()) + 1;
                    else dr["TeachThingNum"] = 1;

                    comm.CommandText = strInsert;
                }
                else
                {
                    comm.CommandText = strUpdate;
                }
                // This loop walks dr's own columns but skips those the table lacks, so it binds
                // the same column set that the statement text names.
                foreach (DataColumn dc in dr.Table.Columns)
                {
                    if (!dt.Columns.Contains(dc.ColumnName))
                        continue;
                    // For a Modified row the keys are bound after this loop instead. For an
                    // Unchanged row they are not skipped here, and that is how the WHERE
                    // parameters get their values.
                    if (dr.RowState == DataRowState.Modified)
                    {
                        if (string.Compare(dc.ColumnName, "UserNum", true) == 0 || string.Compare(dc.ColumnName, "TeachThingNum", true) == 0)
                            continue;
                    }
                    if (dc.DataType == typeof(byte[]))
                    {
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                            dr[dc.ColumnName], 1));
                    }
                    else if (dc.DataType == typeof(DateTime))
                    {
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                            dr[dc.ColumnName], 2));
                    }
                    else
                    {
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                            dr[dc.ColumnName]));
                    }
                }
                if (dr.RowState == DataRowState.Modified)
                {
                    // These take dr's current values, so the WHERE clause matches whatever the key
                    // columns hold now.
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@TeachThingNum", dr["TeachThingNum"]));
                }
                // The affected-row count is not checked, so an update that matches no row still
                // returns true.
                comm.ExecuteNonQuery();
                return true;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                // The schema table, the command and the adapter are released before the connection
                // closes, on both success and failure.
                if (dt != null) dt.Dispose();
                if (comm != null) comm.Dispose();
                comm = null; dt = null;
                m_UserInfo.CloseDbDataAdapter(comAdapter);
                m_UserInfo.CloseConnection();
            }
        }
        /// <summary>
        /// 批量保存用户工高培训信息表
        /// </summary>
        /// <param name="dt">数据表</param>
        /// <param name="strForeignKey">父表主键</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>布尔值</returns>
        public bool BatchSaveUserTeachThingInfo(DataTable dt, string strForeignKey, out string strErrMsg)
        {
            // Inserts every row of dt for the user strForeignKey. The BDate and LessonContent
            // columns must exist, otherwise the method returns false before opening a connection.
            // Rows are also written to in TeachThingNum and ErrMsg, so dt needs those columns as
            // well. The return value covers setup only: a true result can still hold failed rows,
            // whose details are in ErrMsg.
            strErrMsg = "";
            if (!dt.Columns.Contains("BDate"))
            {
                strErrMsg = "开始时间字段不存在";
                return false;
            }
            if (!dt.Columns.Contains("LessonContent"))
            {
                strErrMsg = "培训内容字段不存在";
                return false;
            }
            BelralinTransaction tran = null;
            BelralinDataAdapter comAdapter = null;
            BelralinCommand comm = null; ;
            object obj = null;
            string strInsertFields = "";
            string strInsertValues = "";
            string strDepInField = "";
            string strDepInValue = "";
            DataTable dtSour = null;
            DataRow[] drs = null;
            // {0} and {1} take the columns dt shares with the table. {2} and {3} append UserNum,
            // TechTypeNum and ClassType when dt lacks them, because the method always supplies
            // values for those three.
            string strInsert = "insert into tbUserTeachThing({0}{2}) values({1}{3})";
            string strDepField = "";
            string strClassType = "";
            // For example, a dt without UserNum, TechTypeNum and ClassType gives
            // ",UserNum,TechTypeNum,ClassType" and ",@UserNum,@TechTypeNum,@ClassType" for the {2}
            // and {3} slots.
            if (!dt.Columns.Contains("UserNum"))
            {
                strDepInField += ",UserNum";
                strDepInValue += ",@UserNum";
            }
            if (!dt.Columns.Contains("TechTypeNum"))
            {
                strDepInField += ",TechTypeNum";
                strDepInValue += ",@TechTypeNum";
            }
            if (!dt.Columns.Contains("ClassType"))
            {
                strDepInField += ",ClassType";
                strDepInValue += ",@ClassType";
            }
            // The connection opens only after the checks that need no database have passed.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                comm = m_UserInfo.CreateCommand();
                comAdapter = m_UserInfo.CreateDataAdapter(comm);
                // The TeachThingNum<0 condition selects no data rows. dtSour is used only for its
                // column list.
                comAdapter.SelectCommand.CommandText = "select * from tbUserTeachThing where TeachThingNum<0";
                dtSour = new DataTable();
                m_UserInfo.DataAdapterFill(comAdapter, dtSour);

                // The training type dictionary is loaded into the shared DidscDS only when that
                // table is missing. Later calls reuse the cached copy instead of reading
                // TBTEACHTYPEDIC again.
                if (!m_UserInfo.DidscDS.Tables.Contains("tbTeachTypeDic"))
                {
                    comAdapter.SelectCommand.CommandText = "SELECT * FROM TBTEACHTYPEDIC";
                    m_UserInfo.DataAdapterFill(comAdapter, m_UserInfo.DidscDS, "tbTeachTypeDic");
                }

                // The field order follows dtSour's columns, and the parameter loop further down
                // walks the same columns, so text and parameters stay in step.
                foreach (DataColumn dc in dtSour.Columns)
                {
                    if (!dt.Columns.Contains(dc.ColumnName))
                        continue;
                    strInsertFields += "," + dc.ColumnName.ToUpper();
                    strInsertValues += ",@" + dc.ColumnName.ToUpper();
                }
                strInsertFields = strInsertFields.Substring(1);
                strInsertValues = strInsertValues.Substring(1);
                // For example, with table columns UserNum, TeachThingNum, BDate, LessonContent,
                // TechTypeNum and ClassType, and a dt holding TeachThingNum, BDate, LessonContent,
                // TechTypeName and ErrMsg, the result is "insert into
                // tbUserTeachThing(TEACHTHINGNUM,BDATE,LESSONCONTENT,UserNum,TechTypeNum,ClassType)
                // values(@TEACHTHINGNUM,@BDATE,@LESSONCONTENT,@UserNum,@TechTypeNum,@ClassType)".
                strInsert = string.Format(strInsert, strInsertFields, strInsertValues, strDepInField, strDepInValue);

                // A row with a null BDate or a blank LessonContent gets an error message and is
                // skipped without any database call. The loop then goes on to the next row.
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr["BDate"] == DBNull.Value)
                    {
                        dr["ErrMsg"] = "开始时间不能为空！";
                        continue;
                    }
                    if (dr["LessonContent"].ToString().Trim() == "")
                    {
                        dr["ErrMsg"] = "培训内容不能为空！";
                        continue;
                    }
                    try
                    {
                        comm.Parameters.Clear();
                        // Each row gets its own transaction covering both the number lookup and
                        // the insert, so a failure undoes only that row's work.
                        tran = m_UserInfo.BeginTransaction();
                        comm.Transaction = tran;
                        comm.CommandText = "select max(TeachThingNum) from tbUserTeachThing where UserNum=@UserNum";
                        // The number is looked up for strForeignKey, not for a UserNum in the row,
                        // because every row is saved under that one user.
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strForeignKey));
                        obj = comm.ExecuteScalar();
                        comm.Parameters.Clear();
                        // Unlike the single-row save, a maximum of zero or below also restarts the
                        // count at 1. For example, a maximum of 3 gives 4, and -2 gives 1. The
                        // lookup runs after each earlier row's commit, so a run of rows gets 4, 5,
                        // 6 and so on.
                        if (obj != null && obj != DBNull.Value && int.Parse(obj.ToString()) > 0)
                            dr["TeachThingNum"] = int.Parse(obj.ToString()) + 1;
                        else dr["TeachThingNum"] = 1;

                        strDepField = "";
                        strClassType = "";
                        if (dt.Columns.Contains("TechTypeName") && dr["TechTypeName"].ToString().Trim() != "")
                        {
                            // Single quotes are doubled so the name is a valid string literal
                            // inside the DataTable.Select filter. When several dictionary rows
                            // match, the first one's TechTypeNum is used.
                            drs = m_UserInfo.DidscDS.Tables["tbTeachTypeDic"].Select(string.Format("TechTypeName='{0}'", dr["TechTypeName"].ToString().Trim().Replace("'", "''")));
                            if (drs != null && drs.Length > 0)
                                strDepField = drs[0]["TechTypeNum"].ToString();
                        }
                        // This covers both a missing or blank TechTypeName and a name with no
                        // match in the dictionary.
                        if (strDepField == "")
                            strDepField = "2";   //来源  2-人工

                        // Only the exact text 必修课 maps to "1", and any other non-blank value maps
                        // to "2". A blank value or a missing column leaves an empty string, which
                        // is still bound as @ClassType.
                        if (dt.Columns.Contains("ClassType") && dr["ClassType"].ToString().Trim() != "")
                        {
                            if (dr["ClassType"].ToString().Trim() == "必修课")
                                strClassType = "1";
                            else strClassType = "2";
                        }
                        comm.CommandText = strInsert;
                        // The three special columns are bound from the values worked out above
                        // rather than from the row, so a UserNum stored in dt is replaced by
                        // strForeignKey.
                        foreach (DataColumn dc in dtSour.Columns)
                        {
                            if (!dt.Columns.Contains(dc.ColumnName))   //外部关联
                                continue;
                            if (string.Compare(dc.ColumnName, "TechTypeNum", true) == 0)
                            {
                                if (strDepField != "")
                                    comm.Parameters.Add(m_UserInfo.CreateParamter("@TechTypeNum", strDepField));
                                else comm.Parameters.Add(m_UserInfo.CreateParamter("@TechTypeNum", DBNull.Value));
                                continue;
                            }
                            if (string.Compare(dc.ColumnName, "ClassType", true) == 0)
                            {
                                comm.Parameters.Add(m_UserInfo.CreateParamter("@ClassType", strClassType));
                                continue;
                            }
                            if (string.Compare(dc.ColumnName, "UserNum", true) == 0)
                            {
                                comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strForeignKey));
                                continue;
                            }
                            // Same per-type rule as the helpers above: byte arrays pass 1,
                            // DateTime passes 2, and everything else uses the plain overload.
                            if (dc.DataType == typeof(byte[]))
                            {
                                comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                                    dr[dc.ColumnName], 1));
                            }
                            else if (dc.DataType == typeof(DateTime))
                            {
                                comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                                    dr[dc.ColumnName], 2));
                            }
                            else
                            {
                                comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                                    dr[dc.ColumnName]));
                            }
                        }
                        // These fill the parameters named in the {2} and {3} slots, so every
                        // placeholder gets a value whether or not dt carries the column.
                        if (!dt.Columns.Contains("UserNum"))
                        {
                            comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strForeignKey));
                        }
                        if (!dt.Columns.Contains("TechTypeNum"))
                        {
                            if (strDepField != "")
                                comm.Parameters.Add(m_UserInfo.CreateParamter("@TechTypeNum", strDepField));
                            else comm.Parameters.Add(m_UserInfo.CreateParamter("@TechTypeNum", DBNull.Value));
                        }
                        if (!dt.Columns.Contains("ClassType"))
                        {
                            comm.Parameters.Add(m_UserInfo.CreateParamter("@ClassType", strClassType));
                        }
                        comm.ExecuteNonQuery();
                        // ErrMsg reports success only after the commit has gone through.
                        tran.Commit();
                        dr["ErrMsg"] = "保存到数据库成功！";
                    }
                    catch (Exception ep)
                    {
                        // Rolling back discards this row's insert only. continue moves on to the
                        // next row, so one bad row does not stop the batch.
                        if (tran != null)
                            tran.Rollback();
                        dr["ErrMsg"] = "保存失败！" + ep.Message;
                        continue;
                    }
                    finally
                    {
                        // The transaction is released at the end of each row and set to null, so
                        // the next row starts a fresh one and the outer finally does not dispose
                        // it a second time.
                        if (tran != null) tran.Dispose();
                        tran = null;
                    }
                }
                // True here means setup and the loop finished. Per-row results exist only in
                // ErrMsg.
                return true;
            }
            catch (Exception e)
            {
                // This catches failures outside the per-row try, such as the schema read, the
                // dictionary load, an empty column list, or the ErrMsg writes made for invalid
                // rows.
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (dtSour != null) dtSour.Dispose();
                if (tran != null) tran.Dispose();
                if (comm != null) comm.Dispose();
                comm = null; tran = null; dtSour = null;
                if (comAdapter != null)
                    m_UserInfo.CloseDbDataAdapter(comAdapter);
                m_UserInfo.CloseConnection();
                comAdapter = null;
            }
        }
        /// <summary>
        /// 删除用户工高培训信息表
        /// </summary>
        /// <param name="strUserID">父表索引</param>
        /// <param name="strTeachThingNum">自身表索引</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>布尔值</returns>
        public bool DeleteUserTeachThing(string strUserID, string strTeachThingNum,
            out string strErrMsg)
        {
            // Deletes one training entry along with rows under the same UserNum and TeachThingNum
            // in tbRegTeachThing and tbTestTeachThing. The main row is deleted last.
            strErrMsg = "";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            BelralinTransaction tran = null;
            BelralinCommand comm = null;
            string strSQL = "delete tbRegTeachThing where UserNum=@UserNum and TeachThingNum=@TeachThingNum";
            if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                strSQL = "delete from tbRegTeachThing where UserNum=@UserNum and TeachThingNum=@TeachThingNum";

            string strSQL2 = "delete tbTestTeachThing where UserNum=@UserNum and TeachThingNum=@TeachThingNum";
            if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                strSQL2 = "delete from tbTestTeachThing where UserNum=@UserNum and TeachThingNum=@TeachThingNum";

            string strSQL3 = "delete tbUserTeachThing where UserNum=@UserNum and TeachThingNum=@TeachThingNum";
            if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                strSQL3 = "delete from tbUserTeachThing where UserNum=@UserNum and TeachThingNum=@TeachThingNum";


            try
            {
                comm = m_UserInfo.CreateCommand();
                tran = m_UserInfo.BeginTransaction();
                comm.Transaction = tran;
                // All three statements use the same two parameter names, so the parameters are
                // added once and reused while only CommandText changes.
                comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strUserID));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@TeachThingNum", strTeachThingNum));
                comm.CommandText = strSQL;
                comm.ExecuteNonQuery();

                comm.CommandText = strSQL2;
                comm.ExecuteNonQuery();

                comm.CommandText = strSQL3;
                comm.ExecuteNonQuery();
                // The commit comes after all three deletes, so an exception in any of them rolls
                // back the whole set and nothing is half removed.
                tran.Commit();
                return true;
            }
            catch (Exception e)
            {
                if (tran != null) tran.Rollback();
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (tran != null) tran.Dispose();
                if (comm != null) comm.Dispose();
                comm = null; tran = null;
                m_UserInfo.CloseConnection();
            }
        }
        #endregion
        #region 工作履历信息表操作
        /// <summary>
        /// Works like InsertUserTeachThing but for tbWorkHistory, whose per-user sequence column is
        /// WSNum. The caller supplies a connected command and matching INSERT text, and dr receives
        /// the new WSNum.
        /// </summary>
        private void InsertWorkHistory(BelralinCommand comm, DataRow dr,
            DataTable SourceDT, string strSQL)
        {
            comm.Parameters.Clear();
            // The maximum WSNum for dr's user plus one, or 1 when the user has no rows. For
            // example, 2 gives 3.
            comm.CommandText = "select max(WSNum) from tbWorkHistory where UserNum=@UserNum";
            comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"]));
            object obj = comm.ExecuteScalar();
            comm.Parameters.Clear();
            if (obj != null && obj != DBNull.Value)
                dr["WSNum"] = int.Parse(obj.ToString()) + 1;
            else dr["WSNum"] = 1;

            comm.CommandText = strSQL;
            // Parameters come from the schema columns that dr also has, named "@" plus the
            // upper-cased column name.
            foreach (DataColumn dc in SourceDT.Columns)
            {
                if (!dr.Table.Columns.Contains(dc.ColumnName))
                    continue;
                if (dc.DataType == typeof(byte[]))
                {
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                        dr[dc.ColumnName], 1));
                }
                else if (dc.DataType == typeof(DateTime))
                {
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                        dr[dc.ColumnName], 2));
                }
                else
                {
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                        dr[dc.ColumnName]));
                }
            }
            comm.ExecuteNonQuery();
        }

        /// <summary>
        /// 保存用户工作履历信息表
        /// </summary>
        /// <param name="dr">数据行</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>布尔值</returns>
        public bool SaveWorkHistory(DataRow dr, out string strErrMsg)
        {
            // Same flow as SaveUserTeachThing, keyed on UserNum and WSNum: Added rows are inserted
            // with the next WSNum, and other states are updated. The one difference is that a Memo
            // column is written in square brackets.
            strErrMsg = "";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            BelralinCommand comm = null;
            BelralinDataAdapter comAdapter = null;

            object obj = null;
            DataTable dt = null;
            string strInsert = "INSERT INTO tbWorkHistory({0}) values({1})";
            string strUpdate = "update tbWorkHistory set {0} where UserNum=@UserNum and WSNum=@WSNum";
            string strInsertFields = "";
            string strInsertValues = "";
            string strUpdateSetFields = "";

            try
            {
                comm = m_UserInfo.CreateCommand();
                comAdapter = m_UserInfo.CreateDataAdapter(comm);
                // Only the column list of this result is used. SQLite uses LIMIT because it has no
                // TOP.
                comAdapter.SelectCommand.CommandText = "select top 1 * from tbWorkHistory";
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                    comAdapter.SelectCommand.CommandText = "select * from tbWorkHistory limit 1";
                dt = new DataTable();
                m_UserInfo.DataAdapterFill(comAdapter, dt);
                foreach (DataColumn Dc in dt.Columns)
                {
                    if (!dr.Table.Columns.Contains(Dc.ColumnName))
                        continue;
                    // When the column is Memo, its name is bracketed as a quoted identifier in the
                    // field list, giving "[MEMO]". Its parameter name stays "@MEMO".
                    if (string.Compare(Dc.ColumnName, "Memo", true) == 0)
                        strInsertFields += ",[" + Dc.ColumnName.ToUpper() + "]";
                    else strInsertFields += "," + Dc.ColumnName.ToUpper();

                    strInsertValues += ",@" + Dc.ColumnName.ToUpper();
                    // UserNum and WSNum are left out of the SET list because the WHERE clause
                    // carries them.
                    if (string.Compare(Dc.ColumnName, "UserNum", true) == 0 || string.Compare(Dc.ColumnName, "WSNum", true) == 0)
                        continue;
                    // The SET entry follows the same quoting, for example ",[MEMO]=@MEMO", while
                    // other columns give ",BDATE=@BDATE".
                    if (string.Compare(Dc.ColumnName, "Memo", true) == 0)
                        strUpdateSetFields += string.Format(",[{0}]=@{0}", Dc.ColumnName.ToUpper());
                    else strUpdateSetFields += string.Format(",{0}=@{0}", Dc.ColumnName.ToUpper());
                }
                // If no shared column, or no shared non-key column, remains, Substring throws and
                // the catch returns false with the message.
                strInsertFields = strInsertFields.Substring(1);
                strInsertValues = strInsertValues.Substring(1);
                strUpdateSetFields = strUpdateSetFields.Substring(1);

                strInsert = string.Format(strInsert, strInsertFields, strInsertValues);
                strUpdate = string.Format(strUpdate, strUpdateSetFields);
                // Only Added rows get a new WSNum and the INSERT text. Every other state uses the
                // UPDATE text.
                if (dr.RowState == DataRowState.Added)
                {
                    comm.CommandText = "select max(WSNum) from tbWorkHistory where UserNum=@UserNum";
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"]));
                    obj = comm.ExecuteScalar();
                    comm.Parameters.Clear();
                    if (obj != null && obj != DBNull.Value)
                        dr["WSNum"] = int.Parse(obj.ToString()) + 1;
                    else dr["WSNum"] = 1;

                    comm.CommandText = strInsert;
                }
                else
                {
                    comm.CommandText = strUpdate;
                }
                // This loop walks the schema table's columns and skips those dr lacks, which
                // matches the column set used to build the text.
                foreach (DataColumn dc in dt.Columns)
                {
                    if (!dr.Table.Columns.Contains(dc.ColumnName))
                        continue;
                    // For Modified rows the keys are skipped here and added below as the WHERE
                    // values. Rows in other non-Added states still bind them here.
                    if (dr.RowState == DataRowState.Modified)
                    {
                        if (string.Compare(dc.ColumnName, "UserNum", true) == 0 || string.Compare(dc.ColumnName, "WSNum", true) == 0)
                            continue;
                    }
                    if (dc.DataType == typeof(byte[]))
                    {
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                            dr[dc.ColumnName], 1));
                    }
                    else if (dc.DataType == typeof(DateTime))
                    {
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                            dr[dc.ColumnName], 2));
                    }
                    else
                    {
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                            dr[dc.ColumnName]));
                    }
                }
                if (dr.RowState == DataRowState.Modified)
                {
                    // These take dr's current UserNum and WSNum values.
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@WSNum", dr["WSNum"]));
                }
                // The affected-row count is ignored, so an update that matches no row still
                // reports success.
                comm.ExecuteNonQuery();
                return true;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (dt != null) dt.Dispose();
                if (comm != null) comm.Dispose();
                comm = null; dt = null;
                m_UserInfo.CloseDbDataAdapter(comAdapter);
                m_UserInfo.CloseConnection();
            }
        }
        /// <summary>
        /// 批量保存用户工作履历信息表
        /// </summary>
        /// <param name="dt">数据表</param>
        /// <param name="strForeignKey">父表主键</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>布尔值</returns>
        public bool BatchSaveWorkHistoryInfo(DataTable dt, string strForeignKey, out string strErrMsg)
        {
            // Batch insert for work history. It requires the BDate and CorpName columns and writes
            // WSNum and ErrMsg into each row. Only UserNum is added automatically, there is no
            // dictionary lookup, and true is returned even when individual rows failed.
            strErrMsg = "";
            if (!dt.Columns.Contains("BDate"))
            {
                strErrMsg = "开始时间字段不存在";
                return false;
            }
            if (!dt.Columns.Contains("CorpName"))
            {
                strErrMsg = "聘用企业字段不存在";
                return false;
            }
            BelralinTransaction tran = null;
            BelralinDataAdapter comAdapter = null;
            BelralinCommand comm = null; ;
            object obj = null;
            string strInsertFields = "";
            string strInsertValues = "";
            string strDepInField = "";
            string strDepInValue = "";
            DataTable dtSour = null;
            // {2} and {3} are filled only when dt has no UserNum column, in which case the
            // strForeignKey value is bound as @UserNum.
            string strInsert = "insert into tbWorkHistory({0}{2}) values({1}{3})";

            if (!dt.Columns.Contains("UserNum"))
            {
                strDepInField += ",UserNum";
                strDepInValue += ",@UserNum";
            }
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                comm = m_UserInfo.CreateCommand();
                comAdapter = m_UserInfo.CreateDataAdapter(comm);
                // WSNum<0 selects no data rows. dtSour is used only for its columns.
                comAdapter.SelectCommand.CommandText = "select * from tbWorkHistory where WSNum<0";
                dtSour = new DataTable();
                m_UserInfo.DataAdapterFill(comAdapter, dtSour);

                foreach (DataColumn dc in dtSour.Columns)
                {
                    if (!dt.Columns.Contains(dc.ColumnName))
                        continue;
                    // The Memo column is bracketed here just as in SaveWorkHistory, for example
                    // "[MEMO]".
                    if (string.Compare(dc.ColumnName, "Memo", true) == 0)
                        strInsertFields += ",[" + dc.ColumnName.ToUpper() + "]";
                    else strInsertFields += "," + dc.ColumnName.ToUpper();
                    strInsertValues += ",@" + dc.ColumnName.ToUpper();
                }
                strInsertFields = strInsertFields.Substring(1);
                strInsertValues = strInsertValues.Substring(1);
                strInsert = string.Format(strInsert, strInsertFields, strInsertValues, strDepInField, strDepInValue);

                // A row missing BDate or with a blank CorpName gets an ErrMsg and is skipped, and
                // the remaining rows are still processed.
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr["BDate"] == DBNull.Value)
                    {
                        dr["ErrMsg"] = "开始时间不能为空！";
                        continue;
                    }
                    if (dr["CorpName"].ToString().Trim() == "")
                    {
                        dr["ErrMsg"] = "聘用企业不能为空！";
                        continue;
                    }
                    try
                    {
                        comm.Parameters.Clear();
                        // The WSNum lookup and the insert share one transaction per row, so a
                        // failed row leaves nothing behind.
                        tran = m_UserInfo.BeginTransaction();
                        comm.Transaction = tran;
                        comm.CommandText = "select max(WSNum) from tbWorkHistory where UserNum=@UserNum";
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strForeignKey));
                        obj = comm.ExecuteScalar();
                        comm.Parameters.Clear();
                        // A maximum of zero or below, or no rows at all, gives 1. Otherwise the
                        // result is the maximum plus one, for example 7 gives 8.
                        if (obj != null && obj != DBNull.Value && int.Parse(obj.ToString()) > 0)
                            dr["WSNum"] = int.Parse(obj.ToString()) + 1;
                        else dr["WSNum"] = 1;

                        comm.CommandText = strInsert;
                        foreach (DataColumn dc in dtSour.Columns)
                        {
                            if (!dt.Columns.Contains(dc.ColumnName))   //外部关联
                                continue;
                            // Any UserNum value in the row is replaced by strForeignKey, so all
                            // rows are saved under that user.
                            if (string.Compare(dc.ColumnName, "UserNum", true) == 0)
                            {
                                comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strForeignKey));
                                continue;
                            }
                            if (dc.DataType == typeof(byte[]))
                            {
                                comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                                    dr[dc.ColumnName], 1));
                            }
                            else if (dc.DataType == typeof(DateTime))
                            {
                                comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                                    dr[dc.ColumnName], 2));
                            }
                            else
                            {
                                comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                                    dr[dc.ColumnName]));
                            }
                        }
                        // Supplies the @UserNum named in the appended {2} and {3} slots when dt
                        // has no such column.
                        if (!dt.Columns.Contains("UserNum"))
                        {
                            comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strForeignKey));
                        }
                        comm.ExecuteNonQuery();
                        tran.Commit();
                        dr["ErrMsg"] = "保存到数据库成功！";
                    }
                    catch (Exception ep)
                    {
                        if (tran != null)
                            tran.Rollback();
                        // The exception text is kept on the row, and the loop continues with the
                        // next row.
                        dr["ErrMsg"] = "保存失败！" + ep.Message;
                        continue;
                    }
                    finally
                    {
                        // Clearing tran after each row means a new transaction starts next time
                        // and the outer finally never disposes this one again.
                        if (tran != null) tran.Dispose();
                        tran = null;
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
                if (dtSour != null) dtSour.Dispose();
                if (tran != null) tran.Dispose();
                if (comm != null) comm.Dispose();
                comm = null; tran = null; dtSour = null;
                if (comAdapter != null)
                    m_UserInfo.CloseDbDataAdapter(comAdapter);
                m_UserInfo.CloseConnection();
                comAdapter = null;
            }
        }

        /// <summary>
        /// 删除用户工作履历信息表
        /// </summary>
        /// <param name="strUserID">父表索引</param>
        /// <param name="strWSNum">自身表索引</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>布尔值</returns>
        public bool DeleteWorkHistory(string strUserID, string strWSNum, out string strErrMsg)
        {
            // Removes one work history entry along with rows under the same UserNum and WSNum in
            // tbRegWorkHistory and tbTestWorkHistory. All three run in one transaction, with the
            // main row deleted last.
            strErrMsg = "";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            BelralinTransaction tran = null;
            BelralinCommand comm = null;
            string strSQL = "delete tbRegWorkHistory where UserNum=@UserNum and WSNum=@WSNum";
            if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                strSQL = "delete from tbRegWorkHistory where UserNum=@UserNum and WSNum=@WSNum";

            string strSQL2 = "delete tbTestWorkHistory where UserNum=@UserNum and WSNum=@WSNum";
            if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                strSQL2 = "delete from tbTestWorkHistory where UserNum=@UserNum and WSNum=@WSNum";

            string strSQL3 = "delete tbWorkHistory where UserNum=@UserNum and WSNum=@WSNum";
            if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                strSQL3 = "delete from tbWorkHistory where UserNum=@UserNum and WSNum=@WSNum";

            try
            {
                comm = m_UserInfo.CreateCommand();
                tran = m_UserInfo.BeginTransaction();
                comm.Transaction = tran;
                // The two parameters are added once and reused for all three statements, which use
                // the same names.
                comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strUserID));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@WSNum", strWSNum));
                comm.CommandText = strSQL;
                comm.ExecuteNonQuery();

                comm.CommandText = strSQL2;
                comm.ExecuteNonQuery();

                comm.CommandText = strSQL3;
                comm.ExecuteNonQuery();
                // The commit happens only after all three statements succeed. Any exception rolls
                // back every delete.
                tran.Commit();
                return true;
            }
            catch (Exception e)
            {
                if (tran != null) tran.Rollback();
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (tran != null) tran.Dispose();
                if (comm != null) comm.Dispose();
                comm = null; tran = null;
                m_UserInfo.CloseConnection();
            }
        }
        #endregion

        #region 工作业绩信息表操作
        /// <summary>
        /// Inserts one row into tbWorkAch on a connected command the caller provides. Unlike the
        /// other helpers, DeedNum is one more than the maximum across the whole table rather than
        /// for one user, so, for example, a maximum of 41 gives 42 and an empty table gives 1.
        /// </summary>
        private void InsertWorkAch(BelralinCommand comm, DataRow dr,
            DataTable SourceDT, string strSQL)
        {
            comm.Parameters.Clear();
            comm.CommandText = "select max(DeedNum) from tbWorkAch";
            object obj = comm.ExecuteScalar();
            if (obj != null && obj != DBNull.Value)
                dr["DeedNum"] = int.Parse(obj.ToString()) + 1;
            else dr["DeedNum"] = 1;

            // Parameters are built from the SourceDT columns that dr shares, named "@" plus the
            // upper-cased column name, matching the names strSQL is expected to use.
            comm.CommandText = strSQL;
            foreach (DataColumn dc in SourceDT.Columns)
            {
                if (!dr.Table.Columns.Contains(dc.ColumnName))
                    continue;
                // The same per-type overloads apply here: byte arrays pass 1, DateTime passes 2,
                // and all other types use the plain call.
                if (dc.DataType == typeof(byte[]))
                {
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                        dr[dc.ColumnName], 1));
                }
                else if (dc.DataType == typeof(DateTime))
                {
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                        dr[dc.ColumnName], 2));
                }
                else
                {
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                        dr[dc.ColumnName]));
                }
            }
            comm.ExecuteNonQuery();
        }
        #endregion
    }
}
