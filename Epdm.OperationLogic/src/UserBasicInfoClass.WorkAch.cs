/*
 * Saves, copies and deletes work-achievement records in tbWorkAch, copies them on into tbWorkDeed,
 * and turns tbAptitudeWorkAch rows into tbWorkAch rows. Each method that takes no command opens
 * its own connection through m_UserInfo, closes it in finally, and reports failure as a false
 * return with the exception text in strErrMsg. The overload that takes a BelralinCommand leaves
 * the connection and any exception to its caller. The DataRow and DataTable saves first read the
 * tbWorkAch schema. They then build INSERT or UPDATE text from the columns shared with the
 * caller's table and bind each value as '@' plus the upper-cased column name. Each new key is
 * max(DeedNum)+1 on the target table, read just before the insert.
 */
using System;
using System.Data;

namespace Epdm.OperationLogic
{
    public partial class UserBasicInfoClass
    {
        #region 添加工作业绩
        /// <summary>
        /// 保存单笔工作业绩信息。
        /// </summary>
        /// <param name="dr">要保存的工作业绩数据行</param>
        /// <param name="strErrMsg">处理中发生的错误</param>
        /// <returns>处理是否完成的布尔值</returns>
        public bool SaveWorkAch(DataRow dr,out string strErrMsg)
        {
            // If the connection cannot be opened, the method returns false with the message
            // InitConnection wrote into strErrMsg, before any command exists.
            strErrMsg = "";
            if (m_UserInfo.InitConnection(out strErrMsg) == false) return false;

            BelralinCommand comm = null;
            BelralinDataAdapter adapter = null;
            object obj = null;
            DataTable SourceDT = null;
            // {0} receives the shared column list and {1} the matching placeholders built below.
            // The update's WHERE clause keys on UserNum and DeedNum, so those two are bound
            // separately after the parameter loop.
            string strInert = "INSERT INTO tbWorkAch({0}) values({1})";
            string strUpdate = "update tbWorkAch set {0} where UserNum=@UserNum and DeedNum=@DeedNum";
            string InsColl = "";
            string InsVale = "";
            string UpdStr = "";
            try
            {
                comm = m_UserInfo.CreateCommand();
                adapter = m_UserInfo.CreateDataAdapter(comm);

                // At most one row comes back, and only SourceDT's columns are used, as the list of
                // tbWorkAch columns. SQLite has no TOP, so LIMIT is used there instead.
                adapter.SelectCommand.CommandText = "select top 1 * from tbWorkAch";
                if (m_UserInfo.DataType == DatabaseType.SQLite) adapter.SelectCommand.CommandText = "select * from tbWorkAch limit 1";
                SourceDT = new DataTable();
                m_UserInfo.DataAdapterFill(adapter, SourceDT);

                // Only columns in both tbWorkAch and dr's table are written. Example: tbWorkAch
                // has UserNum, DeedNum, ProjectName and EDate, and dr has UserNum, DeedNum and
                // ProjectName. InsColl becomes ',USERNUM,DEEDNUM,PROJECTNAME' and UpdStr
                // ',PROJECTNAME=@PROJECTNAME'; EDate is skipped entirely.
                foreach (DataColumn dc in SourceDT.Columns)
                {
                    if (dr.Table.Columns.Contains(dc.ColumnName) == false) continue;
                    InsColl += "," + dc.ColumnName.ToUpper();
                    InsVale += ",@" + dc.ColumnName.ToUpper();
                    // The names checked here stay in the insert list but are kept out of the SET
                    // clause, so an update never rewrites the UserNum and DeedNum it is matching
                    // on.
                    if (string.Compare(dc.ColumnName, "UserNum", true) == 0 || 
                        string.Compare(dc.ColumnName, "DeedNum", true) == 0 || 
                        string.Compare(dc.ColumnName, "tbAptitudeWorkAch", true) == 0) continue;
                        //UserNum、DeedNum关键列不能编辑
                        UpdStr += string.Format(",{0}=@{0}", dc.ColumnName.ToUpper());
                }

                // Substring(1) drops the leading comma. If no column is shared, or only the
                // excluded key columns are, one of these strings is empty and Substring throws.
                // The catch then returns false, even for an Added row that needs only the insert.
                InsColl = InsColl.Substring(1);
                InsVale = InsVale.Substring(1);
                UpdStr = UpdStr.Substring(1);
                strInert = string.Format(strInert, InsColl, InsVale);
                strUpdate = string.Format(strUpdate, UpdStr);

                // Added rows get a new DeedNum and the insert; every other row state takes the
                // update. For a state other than Added or Modified, the keys are bound by the
                // column loop under upper-cased names, not by the block after it.
                if (dr.RowState == DataRowState.Added)
                {
                    // The new key is the current maximum plus one, read without a transaction.
                    // With a maximum of 41 the row gets 42; on an empty table max returns DBNull
                    // and the row gets 1. The value is written into dr before the parameter loop,
                    // so the insert binds it and the caller sees it. dr must have a DeedNum
                    // column, or the assignment throws and the method returns false.
                    comm.CommandText = "select max(DeedNum) from tbWorkAch";
                    obj = comm.ExecuteScalar();
                    if (obj != null && obj != DBNull.Value) dr["DeedNum"] = int.Parse(obj.ToString()) + 1;
                    else dr["DeedNum"] = 1;

                    comm.CommandText = strInert;
                }
                else
                {
                    comm.CommandText = strUpdate;
                }

                // Parameters are added in tbWorkAch column order, so they match the placeholders
                // built above. For a modified row the two keys are skipped here because the block
                // after the loop adds them under the names in the WHERE clause.
                foreach (DataColumn dc in SourceDT.Columns)
                {
                    if (dr.Table.Columns.Contains(dc.ColumnName) == false) continue;
                    if (dr.RowState == DataRowState.Modified)
                    {
                        if (string.Compare(dc.ColumnName, "UserNum", true) == 0 || string.Compare(dc.ColumnName, "DeedNum", true) == 0)
                            continue;
                    }
                    //DataTable 列类型byte[]，对应数据库类型，应该是int为BINARY，其他的字符串类型对应VARBINARY ,保险，给一个-1
                    if (dc.DataType == typeof(byte[])) comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 1));
                    else if (dc.DataType == typeof(DateTime)) comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 2));
                    else comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], -1));
                }
                // The WHERE keys come from the row's current values. The affected-row count is not
                // checked, so an update that matches no record still returns true.
                if (dr.RowState == DataRowState.Modified)
                {
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@DeedNum", dr["DeedNum"], -1));
                }
                comm.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // Cleanup runs on success and on failure. It disposes the schema table and the
                // command, hands the adapter back to m_UserInfo and closes the connection, so each
                // call holds the connection only for its own duration.
                if (SourceDT != null) SourceDT.Dispose();
                if (comm != null) comm.Dispose();
                comm = null; SourceDT = null;
                m_UserInfo.CloseDbDataAdapter(adapter);
                m_UserInfo.CloseConnection();
            }
        }
        /// <summary>
        /// 保存用户工作成果
        /// </summary>
        /// <param name="strID">工作业绩编号</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>成功标志</returns>
        public bool SaveUserWorkAchInfo(string strID, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand comm = null;
            object obj = null;
            string strDeedNum = "-1";

            // The SELECT copies the tbWorkAch record whose DeedNum equals @DeedNum into
            // tbWorkDeed, with {0} as the new tbWorkDeed number. The join on UserNum fills
            // UserName, IDTypeNum and IDCard from tbUserInfo. If no tbUserInfo row matches, the
            // inner join yields nothing and no row is inserted, yet the method still returns true.
            string strInert = "insert into tbWorkDeed(DeedNum,UserNum,EDate,ProjectName,ProjectSize,WorkPhase,RegDate,TakeonPart,FinishThing,AwardThing,SpecialtyName,OpNum,DWorkPhaseNum,Authenticator,LinkPhone,corpname,UserName,IDTypeNum,IDCard,Level) select " +
                "               {0},A.UserNum,EDate,ProjectName,ProjectSize,WorkPhase,RegDate,TakeonPart,FinishThing,AwardThing,SpecialtyName,OpNum,DWorkPhaseNum,Authenticator,LinkPhone,corpname,B.UserName,B.IDTypeNum,B.IDCard,A.Level from " +
                "tbWorkAch A inner join tbUserInfo B on A.UserNum=B.UserNum where A.DeedNum=@DeedNum";
            // The SQL text is built before the connection opens, so an open failure returns false
            // with nothing executed.
            if (m_UserInfo.InitConnection(out strErrMsg) == false) return false;
            try
            {
                comm = m_UserInfo.CreateCommand();
                // The new tbWorkDeed number is the maximum plus one when that maximum parses as a
                // positive integer, and "1" otherwise. Example: a maximum of 7 gives "8"; an empty
                // table (DBNull) or a maximum of 0 or below gives "1".
                comm.CommandText = "select max(DeedNum) from tbWorkDeed";
                obj = comm.ExecuteScalar();
                if (obj != null && obj != DBNull.Value && int.Parse(obj.ToString()) > 0)
                    strDeedNum = (int.Parse(obj.ToString()) + 1).ToString();
                else strDeedNum = "1";
                // The new number is written into the SQL text; strID is bound as @DeedNum and
                // selects the source tbWorkAch record, so the two numbers differ in general. The
                // max read and the insert run without a transaction.
                comm.CommandText = string.Format(strInert, strDeedNum);
                comm.Parameters.Add(m_UserInfo.CreateParamter("@DeedNum", strID, -1));
                comm.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (comm != null) comm.Dispose();
                comm = null;
                m_UserInfo.CloseConnection();
            }
        }
        /// <summary>
        /// 保存用户工作成果
        /// </summary>
        /// <param name="comm">数据库连接命令</param>
        /// <param name="strID">工作业绩编号</param>
        public void SaveUserWorkAchInfo(BelralinCommand comm, string strID)
        {            
            // Works on the caller's command, so the connection, any transaction and disposal
            // belong to the caller. Exceptions propagate instead of becoming a false return.
            object obj = null;
            string strDeedNum = "-1";

            // This insert lists fewer columns than the overload that opens its own connection and
            // does not join tbUserInfo. It writes no Authenticator, LinkPhone, corpname, user
            // name, ID or Level into the new tbWorkDeed row.
            string strInert = "insert into tbWorkDeed(DeedNum,UserNum,EDate,ProjectName,ProjectSize,WorkPhase,RegDate,TakeonPart,FinishThing,AwardThing,SpecialtyName,OpNum,DWorkPhaseNum) select " +
                "               {0},UserNum,EDate,ProjectName,ProjectSize,WorkPhase,RegDate,TakeonPart,FinishThing,AwardThing,SpecialtyName,OpNum,DWorkPhaseNum from  " +
                "tbWorkAch where DeedNum=@DeedNum";
           
            // Clearing parameters before and after keeps anything the caller left on the shared
            // command out of these statements, and keeps this @DeedNum off the caller's later
            // statements.
            comm.Parameters.Clear();
            comm.CommandText = "select max(DeedNum) from tbWorkDeed";
            obj = comm.ExecuteScalar();
            // Same numbering rule as the other overload: a positive maximum plus one, otherwise
            // "1".
            if (obj != null && obj != DBNull.Value && int.Parse(obj.ToString()) > 0)
                strDeedNum = (int.Parse(obj.ToString()) + 1).ToString();
            else strDeedNum = "1";
            comm.CommandText = string.Format(strInert, strDeedNum);
            comm.Parameters.Add(m_UserInfo.CreateParamter("@DeedNum", strID, -1));
            comm.ExecuteNonQuery();
            comm.Parameters.Clear();
        }
        /// <summary>
        /// 批量保存工作业绩信息
        /// </summary>
        /// <param name="dt">批量数据</param>
        /// <param name="strForeignKey">用户编号</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns></returns>
        public bool BatchSaveWorkAchInfo(DataTable dt, string strForeignKey, out string strErrMsg)
        {
            strErrMsg = "";
            // ProjectName is required before anything opens because every row is checked for it
            // and matched against tbOp by it.
            if (dt.Columns.Contains("ProjectName") == false)
            {
                strErrMsg = "项目名称字段不存在";
                return false;
            }
            
            BelralinTransaction ts = null;
            BelralinDataAdapter adapter = null;
            BelralinCommand comm = null;
            object obj = null;
            string InsColl = "";
            string InsVale = "";
            string AddColl = "";
            string AddVale = "";
            DataTable SourceDT = null;
            // {0} and {1} take the columns shared with tbWorkAch; {2} and {3} append UserNum and
            // OpNum when dt lacks them. Each inserted row then still gets strForeignKey as its
            // user key and an OpNum from the per-row lookup.
            string strInert = "insert into tbWorkAch({0}{2}) values({1}{3})";
            string strOpNum = "";

            // Example: a dt with only ProjectName and EDate gives AddColl ',UserNum,OpNum' and
            // AddVale ',@UserNum,@OpNum'.
            if (!dt.Columns.Contains("UserNum"))
            {
                AddColl += ",UserNum";
                AddVale += ",@UserNum";
            }
            if (!dt.Columns.Contains("OpNum"))
            {
                AddColl += ",OpNum";
                AddVale += ",@OpNum";
            }
            if (m_UserInfo.InitConnection(out strErrMsg) == false) return false;
            try
            {
                comm = m_UserInfo.CreateCommand();
                adapter = m_UserInfo.CreateDataAdapter(comm);

                // Only the columns of the result are used, as the list of tbWorkAch columns.
                // Unlike the single-row save, this query text is the same for every database type.
                adapter.SelectCommand.CommandText = "select * from tbWorkAch where DeedNum<0";
                SourceDT = new DataTable();
                m_UserInfo.DataAdapterFill(adapter, SourceDT);

                // No key column is excluded here: a UserNum or OpNum column in dt is inserted, but
                // its value is replaced by strForeignKey or the lookup result below.
                foreach (DataColumn dc in SourceDT.Columns)
                {
                    if (dt.Columns.Contains(dc.ColumnName) == false) continue;
                    InsColl += "," + dc.ColumnName.ToUpper();
                    InsVale += ",@" + dc.ColumnName.ToUpper();
                }

                // If dt shares no column with tbWorkAch, InsColl is empty, Substring throws, and
                // the method returns false before any row is processed.
                InsColl = InsColl.Substring(1);
                InsVale = InsVale.Substring(1);
                strInert = string.Format(strInert, InsColl, InsVale, AddColl, AddVale);

                // Each row is saved in its own transaction and reports its outcome in its ErrMsg
                // column, so one failing row does not stop the others. dt needs ErrMsg and DeedNum
                // columns. A missing ErrMsg column makes the write throw into the outer catch,
                // which ends the batch partway with false.
                foreach (DataRow dr in dt.Rows)
                {
                    // Blank project names are marked and skipped without opening a transaction or
                    // touching the database.
                    if (dr["ProjectName"].ToString().Trim() == "")
                    {
                        dr["ErrMsg"] = "项目名称不能为空！";
                        continue;
                    }
                    try
                    {
                        // The command is reused for every row, so parameters from the previous row
                        // are cleared before this row's statements.
                        comm.Parameters.Clear();
                        ts = m_UserInfo.BeginTransaction();
                        comm.Transaction = ts;


                        // The maximum is read inside this row's transaction after earlier rows
                        // have committed, so keys climb row by row. Example: a maximum of 12 gives
                        // 13, and the next row reads 13 and gets 14. Unlike SaveWorkAch, a maximum
                        // of 0 or below also restarts at 1.
                        comm.CommandText = "select max(DeedNum) from tbWorkAch";
                        obj = comm.ExecuteScalar();
                        if (obj != null && obj != DBNull.Value && int.Parse(obj.ToString()) > 0) dr["DeedNum"] = int.Parse(obj.ToString()) + 1;
                        else dr["DeedNum"] = 1;

                        strOpNum = "";
                        if (dt.Columns.Contains("ProjectName") && dr["ProjectName"].ToString().Trim() != "")
                        {
                            // The project name is looked up as an OpName in tbOp. Its OpNum is
                            // bound for the insert when found, and DBNull is bound when no row
                            // matches.
                            comm.CommandText = "select OpNum from tbOp where OpName=@OpName";
                            comm.Parameters.Add(m_UserInfo.CreateParamter("@OpName", dr["ProjectName"].ToString().Trim(), -1));
                            obj = comm.ExecuteScalar();
                            // @OpName is removed at once so it is not carried into the insert's
                            // parameter list.
                            comm.Parameters.Clear();
                            if (obj != null && obj != DBNull.Value) strOpNum = obj.ToString();

                        }

                        comm.CommandText = strInert;

                        // Parameters follow the same column order as the placeholders. OpNum and
                        // UserNum take the lookup result and strForeignKey instead of the row's
                        // own values.
                        foreach (DataColumn dc in SourceDT.Columns)
                        {
                            if (dt.Columns.Contains(dc.ColumnName) == false) continue;
                            if (string.Compare(dc.ColumnName, "OpNum", true) == 0)
                            {
                                if (strOpNum != "")
                                    comm.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", strOpNum, -1));
                                else
                                    comm.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", DBNull.Value, -1));
                                continue;
                            }
                            if (string.Compare(dc.ColumnName, "UserNum", true) == 0)
                            {
                                comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strForeignKey, -1));
                                continue;
                            }
                            //DataTable 列类型byte[]，对应数据库类型，应该是int为BINARY，其他的字符串类型对应VARBINARY ,保险，给一个-1
                            if (dc.DataType == typeof(byte[])) comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 1));
                            else if (dc.DataType == typeof(DateTime)) comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 2));
                            else comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], -1));
                        }
                        // These bind the {2} and {3} placeholders. Both checks repeat the ones
                        // that built AddColl and AddVale, so placeholders and parameters stay in
                        // step.
                        if (!dt.Columns.Contains("UserNum"))
                        {
                            comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strForeignKey, -1));
                        }
                        if (!dt.Columns.Contains("OpNum"))
                        {
                            if (strOpNum != "")
                                comm.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", strOpNum, -1));
                            else
                                comm.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", DBNull.Value, -1));
                        }
                        comm.ExecuteNonQuery();

                        // Committing per row keeps earlier successful rows in the table even if a
                        // later row fails.
                        ts.Commit();
                        dr["ErrMsg"] = "保存到数据库成功！";
                    }
                    catch (Exception ex)
                    {
                        // ts is null here if BeginTransaction itself threw; otherwise only this
                        // row's insert is rolled back.
                        if (ts != null) ts.Rollback();
                        dr["ErrMsg"] = "保存失败！" + ex.Message;
                    }
                    finally
                    {
                        // Nulling ts after disposal keeps the outer finally from disposing the
                        // same transaction again.
                        if (ts != null) ts.Dispose();
                        ts = null;
                    }
                }
                // True means the loop finished, not that every row was saved; callers read each
                // row's ErrMsg for per-row results.
                return true;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // The outer cleanup closes the single connection that was shared by every row's
                // transaction.
                if (SourceDT != null) SourceDT.Dispose();
                if (ts != null) ts.Dispose();
                if (comm != null) comm.Dispose();
                comm = null; ts = null; SourceDT = null;
                if (adapter != null) m_UserInfo.CloseDbDataAdapter(adapter);
                m_UserInfo.CloseConnection();
                adapter = null;
            }
        }
        #endregion
        /// <summary>
        /// 保存单笔工作业绩信息。
        /// </summary>
        /// <param name="dr">要保存的工作业绩数据行</param>
        /// <param name="strErrMsg">处理中发生的错误</param>
        /// <returns>处理是否完成的布尔值</returns>
        public bool SaveWorkAch_DR(DataRow dr, out string strErrMsg)
        {
            strErrMsg = "";
            if (m_UserInfo.InitConnection(out strErrMsg) == false) return false;

            BelralinCommand comm = null;
            BelralinDataAdapter adapter = null;
            object obj = null;
            DataTable SourceDT = null;
            // Same steps as SaveWorkAch: a schema read, the shared-column lists, max(DeedNum)+1
            // for Added rows and an update keyed on UserNum and DeedNum otherwise.
            string strInert = "INSERT INTO tbWorkAch({0}) values({1})";
            string strUpdate = "update tbWorkAch set {0} where UserNum=@UserNum and DeedNum=@DeedNum";
            string InsColl = "";
            string InsVale = "";
            string UpdStr = "";
            try
            {
                comm = m_UserInfo.CreateCommand();
                adapter = m_UserInfo.CreateDataAdapter(comm);

                adapter.SelectCommand.CommandText = "select top 1 * from tbWorkAch";
                if (m_UserInfo.DataType == DatabaseType.SQLite) adapter.SelectCommand.CommandText = "select * from tbWorkAch limit 1";
                SourceDT = new DataTable();
                
                m_UserInfo.DataAdapterFill(adapter, SourceDT);

                foreach (DataColumn dc in SourceDT.Columns)
                {
                    if (dr.Table.Columns.Contains(dc.ColumnName) == false) continue;
                    InsColl += "," + dc.ColumnName.ToUpper();
                    InsVale += ",@" + dc.ColumnName.ToUpper();
                    if (string.Compare(dc.ColumnName, "UserNum", true) == 0 ||
                        string.Compare(dc.ColumnName, "DeedNum", true) == 0 ||
                        string.Compare(dc.ColumnName, "tbAptitudeWorkAch", true) == 0) continue;
                    //UserNum、DeedNum关键列不能编辑
                    UpdStr += string.Format(",{0}=@{0}", dc.ColumnName.ToUpper());
                }

                InsColl = InsColl.Substring(1);
                InsVale = InsVale.Substring(1);
                UpdStr = UpdStr.Substring(1);
                strInert = string.Format(strInert, InsColl, InsVale);
                strUpdate = string.Format(strUpdate, UpdStr);

                // The new key is written into dr before the parameter loop so the insert binds it;
                // with no existing rows it starts at 1.
                if (dr.RowState == DataRowState.Added)
                {
                    comm.CommandText = "select max(DeedNum) from tbWorkAch";
                    obj = comm.ExecuteScalar();
                    if (obj != null && obj != DBNull.Value) dr["DeedNum"] = int.Parse(obj.ToString()) + 1;
                    else dr["DeedNum"] = 1;

                    comm.CommandText = strInert;
                }
                else
                {
                    comm.CommandText = strUpdate;
                }

                foreach (DataColumn dc in SourceDT.Columns)
                {
                    if (dr.Table.Columns.Contains(dc.ColumnName) == false) continue;
                    if (dr.RowState == DataRowState.Modified)
                    {
                        if (string.Compare(dc.ColumnName, "UserNum", true) == 0 || string.Compare(dc.ColumnName, "DeedNum", true) == 0)
                            continue;
                    }
                    //DataTable 列类型byte[]，对应数据库类型，应该是int为BINARY，其他的字符串类型对应VARBINARY ,保险，给一个-1
                    if (dc.DataType == typeof(byte[])) comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 1));
                    else if (dc.DataType == typeof(DateTime)) comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 2));
                    else comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], -1));
                }
                // For a modified row the keys are bound only here, matching the WHERE clause,
                // since the loop above skipped them.
                if (dr.RowState == DataRowState.Modified)
                {
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@DeedNum", dr["DeedNum"], -1));
                }
                comm.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // Cleanup mirrors SaveWorkAch and runs whether the save succeeded or not.
                if (SourceDT != null) SourceDT.Dispose();
                if (comm != null) comm.Dispose();
                comm = null; SourceDT = null;
                m_UserInfo.CloseDbDataAdapter(adapter);
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 删除工作业绩信息。
        /// </summary>
        /// <param name="strUserID">信息提供人用户编号</param>
        /// <param name="strDeedNum">工作业绩编号</param>
        /// <param name="strErrMsg">处理中发生的错误</param>
        /// <returns>处理是否完成的布尔值</returns>
        public bool DeleteWorkAch(string strUserID, string strDeedNum,out string strErrMsg)
        {
            strErrMsg = "";
            if (m_UserInfo.InitConnection(out strErrMsg) == false) return false;

            BelralinCommand comm = null;
            BelralinTransaction trans = null;
            // The form without FROM is the default; Access and SQLite connections get the DELETE
            // FROM form of both statements.
            string strDel = "delete tbRegWorkDeed where UserNum=@UserNum and OpWorkNum=@DeedNum";
            if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                strDel = "delete from tbRegWorkDeed where UserNum=@UserNum and OpWorkNum=@DeedNum";

            string strDel2 = "delete tbWorkAch where UserNum=@UserNum and DeedNum=@DeedNum";
            if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                strDel2 = "delete from tbWorkAch where UserNum=@UserNum and DeedNum=@DeedNum";
            try
            {
                comm = m_UserInfo.CreateCommand();
                // Both deletes share one transaction. The tbRegWorkDeed rows whose OpWorkNum
                // equals the deed number go first, then the tbWorkAch record; a failure in either
                // rolls back both.
                trans = m_UserInfo.BeginTransaction();

                comm.Transaction = trans;
                // The two parameters are bound once and serve both statements, which use the same
                // names.
                comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strUserID, -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@DeedNum", strDeedNum, -1));
                comm.CommandText = strDel;
                comm.ExecuteNonQuery();

                comm.CommandText = strDel2;
                comm.ExecuteNonQuery();

                trans.Commit();
                return true;
            }
            catch (Exception ex)
            {
                if (trans != null) trans.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (trans != null) trans.Dispose(); 
                if (comm != null) comm.Dispose(); 
                comm = null;
                trans = null;
                m_UserInfo.CloseConnection();
            }
        }
        
        /// <summary>
        /// Runs strSQL on the caller's command after binding every column shared by SourceDT and
        /// dr's table. strSQL must use placeholders named '@' plus the upper-cased column name. No
        /// connection or transaction is handled here, and exceptions reach the caller.
        /// </summary>
        private void InsertUserIDCard(BelralinCommand comm, DataRow dr, DataTable SourceDT, string strSQL)
        {
            comm.Parameters.Clear();
            comm.CommandText = strSQL;
            foreach (DataColumn dc in SourceDT.Columns)
            {
                if (dr.Table.Columns.Contains(dc.ColumnName) == false) continue;
                //DataTable 列类型byte[]，对应数据库类型，应该是int为BINARY，其他的字符串类型对应VARBINARY ,保险，给一个-1
                if (dc.DataType == typeof(byte[])) comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 1));
                else if (dc.DataType == typeof(DateTime)) comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 2));
                else comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], -1));
            }
            comm.ExecuteNonQuery();
        }

        #region 添加资质业绩
        /// <summary>
        /// 保存用户工作成果
        /// </summary>
        /// <param name="strID">工作业绩编号</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>成功标志</returns>
        public bool SaveAptitudeUserWorkAchInfo(string strID, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand comm = null;
            object obj = null;
            string strDeedNum = "-1";

            // The SELECT copies the tbAptitudeWorkAch row with the given AptitudeWorkAchID into
            // tbWorkAch, with {0} as the new DeedNum. Level is carried across as a column of its
            // own.
            string strInert = "insert into tbWorkAch(DeedNum,UserNum,EDate,ProjectName,ProjectSize,WorkPhase,RegDate,TakeonPart,FinishThing,AwardThing,SpecialtyName,OpNum,DWorkPhaseNum,Authenticator,LinkPhone,corpname,level) select " +
                "          {0},UserNum,EDate,ProjectName,ProjectSize,WorkPhase,RegDate,TakeonPart,FinishThing,AwardThing,SpecialtyName,OpNum,DWorkPhaseNum,Authenticator,LinkPhone,corpname,level  from  " +
                "tbAptitudeWorkAch where AptitudeWorkAchID=@AptitudeWorkAchID";
            if (m_UserInfo.InitConnection(out strErrMsg) == false) return false;
            try
            {
                comm = m_UserInfo.CreateCommand();
                // The new DeedNum is the tbWorkAch maximum plus one when positive, otherwise 1.
                // With a maximum of 20 the copy gets 21.
                comm.CommandText = "select max(DeedNum) from tbWorkAch";
                obj = comm.ExecuteScalar();
                if (obj != null && obj != DBNull.Value && int.Parse(obj.ToString()) > 0)
                    strDeedNum = (int.Parse(obj.ToString()) + 1).ToString();
                else strDeedNum = "1";
                comm.CommandText = string.Format(strInert, strDeedNum);
                comm.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeWorkAchID", strID, -1));
                // @AptitudeWorkAchID stays on the command and is reused by the update that
                // follows.
                comm.ExecuteNonQuery();
                //资质表中更新DeedNum
                strInert = "update  tbAptitudeWorkAch  set  DeedNum={0} where AptitudeWorkAchID=@AptitudeWorkAchID";
                comm.CommandText = string.Format(strInert, strDeedNum);
                comm.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (comm != null) comm.Dispose();
                comm = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 保存单笔资质业绩信息。
        /// </summary>
        /// <param name="dr">要保存的工作业绩数据行</param>
        /// <param name="strErrMsg">处理中发生的错误</param>
        /// <returns>处理是否完成的布尔值</returns>
        public bool SaveAptitudeWorkAch(DataRow dr, out string strErrMsg)
        {
            strErrMsg = "";
            if (m_UserInfo.InitConnection(out strErrMsg) == false) return false;

            BelralinCommand comm = null;
            BelralinDataAdapter adapter = null;
            object obj = null;
            DataTable SourceDT = null;
            string strInert = "INSERT INTO tbWorkAch({0}) values({1})";
            // This fixed update names its columns explicitly and finds the record by DeedNum
            // alone, taking its values from the parameters bound in the loop below.
            string strUpdate = "update tbWorkAch set UserNum=@UserNum,OpNum=@OpNum,DWorkPhaseNum=@DWorkPhaseNum,RegDate=@RegDate,EDate=@EDate,TakeonPart=@TakeonPart,SpecialtyName=@SpecialtyName,FinishThing=@FinishThing,AwardThing=@AwardThing,Authenticator=@Authenticator,LinkPhone=@LinkPhone,ProjectName=@ProjectName,ProjectSize=@ProjectSize,WorkPhase=@WorkPhase,corpname=@corpname,level=@level  where DeedNum=@DeedNum";
            string InsColl = "";
            string InsVale = "";
            string UpdStr = "";
            try
            {
                comm = m_UserInfo.CreateCommand();
                adapter = m_UserInfo.CreateDataAdapter(comm);
                
                adapter.SelectCommand.CommandText = "select top 1 * from tbWorkAch   ";
                if (m_UserInfo.DataType == DatabaseType.SQLite) adapter.SelectCommand.CommandText = "select * from tbWorkAch limit 1";
                SourceDT = new DataTable();

                m_UserInfo.DataAdapterFill(adapter, SourceDT);

                // Shared columns build the insert lists. UserNum, AptitudeWorkAchID and
                // AptitudeNum are kept out of UpdStr, and an empty UpdStr makes Substring throw
                // into the catch.
                foreach (DataColumn dc in SourceDT.Columns)
                {
                    if (dr.Table.Columns.Contains(dc.ColumnName) == false) continue;
                    InsColl += "," + dc.ColumnName.ToUpper();
                    InsVale += ",@" + dc.ColumnName.ToUpper();
                    if (string.Compare(dc.ColumnName, "UserNum", true) == 0 ||
                        string.Compare(dc.ColumnName, "AptitudeWorkAchID", true) == 0 ||
                        string.Compare(dc.ColumnName, "AptitudeNum", true) == 0) continue;
                    UpdStr += string.Format(",{0}=@{0}", dc.ColumnName.ToUpper());
                }

                InsColl = InsColl.Substring(1);
                InsVale = InsVale.Substring(1);
                UpdStr = UpdStr.Substring(1);
                strInert = string.Format(strInert, InsColl, InsVale);

                // Only Added rows get a new deednum and the generated insert; modified rows are
                // written by the fixed update further down.
                if (dr.RowState == DataRowState.Added)
                {
                    comm.CommandText = "select max(deednum) from tbWorkAch ";
                    obj = comm.ExecuteScalar();
                    if (obj != null && obj != DBNull.Value) dr["deednum"] = int.Parse(obj.ToString()) + 1;
                    else dr["deednum"] = 1;

                    comm.CommandText = strInert;
                }
               
                foreach (DataColumn dc in SourceDT.Columns)
                {
                    if (dr.Table.Columns.Contains(dc.ColumnName) == false) continue;
                    // For a modified row UserNum and AptitudeWorkAchID are skipped here and bound
                    // once after the loop.
                    if (dr.RowState == DataRowState.Modified)
                    {
                        if (string.Compare(dc.ColumnName, "UserNum", true) == 0 || string.Compare(dc.ColumnName, "AptitudeWorkAchID", true) == 0)
                            continue;
                    }
                    //DataTable 列类型byte[]，对应数据库类型，应该是int为BINARY，其他的字符串类型对应VARBINARY ,保险，给一个-1
                    if (dc.DataType == typeof(byte[])) comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 1));
                    else if (dc.DataType == typeof(DateTime)) comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 2));
                    else comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], -1));
                }
                if (dr.RowState == DataRowState.Modified)
                {
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeWorkAchID", dr["AptitudeWorkAchID"], -1));
                }
                comm.ExecuteNonQuery();
                // Modified rows run the fixed update. @DEEDNUM comes from the loop, so the record
                // with the row's current deednum is rewritten.
                if (dr.RowState == DataRowState.Modified)
                {
                    comm.CommandText = strUpdate;
                    comm.ExecuteNonQuery();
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
                // Cleanup is identical to the other single-row saves.
                if (SourceDT != null) SourceDT.Dispose();
                if (comm != null) comm.Dispose();
                comm = null; SourceDT = null;
                m_UserInfo.CloseDbDataAdapter(adapter);
                m_UserInfo.CloseConnection();
            }
        }
        /// <summary>
        /// 删除工作业绩信息。
        /// </summary>
        /// <param name="strAptitudeWorkAchID">工作业绩编号</param>
        /// <param name="strErrMsg">处理中发生的错误</param>
        /// <returns>处理是否完成的布尔值</returns>
        public bool DeleteAptitudeWorkAch(string strAptitudeWorkAchID, out string strErrMsg)
        {
            strErrMsg = "";
            if (m_UserInfo.InitConnection(out strErrMsg) == false) return false;

            BelralinCommand comm = null;
            BelralinTransaction trans = null;
            // Only the tbAptitudeWorkAch row is removed; any tbWorkAch record copied from it stays
            // in place.
            string strDel = "delete tbAptitudeWorkAch where AptitudeWorkAchID=@AptitudeWorkAchID ";
            if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                strDel = "delete from tbAptitudeWorkAch where    AptitudeWorkAchID=@AptitudeWorkAchID ";
            try
            {
                comm = m_UserInfo.CreateCommand();
                // A transaction wraps the single delete so a failure leaves the table as it was.
                trans = m_UserInfo.BeginTransaction();

                comm.Transaction = trans;
                comm.CommandText = strDel;
                comm.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeWorkAchID", strAptitudeWorkAchID, -1));
                comm.ExecuteNonQuery();
                trans.Commit();
                return true;
            }
            catch (Exception ex)
            {
                if (trans != null) trans.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (trans != null) trans.Dispose();
                if (comm != null) comm.Dispose();
                comm = null;
                trans = null;
                m_UserInfo.CloseConnection();
            }
        }
        /// <summary>
        /// 删除工作业绩信息。
        /// </summary> 
        /// <param name="strUserID">信息提供人用户编号</param>
        /// <param name="strDeedNum">工作业绩编号</param>
        /// <param name="strErrMsg">处理中发生的错误</param>
        /// <returns>处理是否完成的布尔值</returns>
        public bool DeleteWorkAch_AptitudeYeJi(string strUserID, string strDeedNum, out string strErrMsg)
        {
            strErrMsg = "";
            if (m_UserInfo.InitConnection(out strErrMsg) == false) return false;

            BelralinCommand comm = null;
            BelralinTransaction trans = null;
            
            // Unlike DeleteWorkAch, only the tbWorkAch record is deleted; rows in tbRegWorkDeed
            // that point at this deed number are left in place.
            string strDel2 = "delete tbWorkAch where UserNum=@UserNum and DeedNum=@DeedNum";
            if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                strDel2 = "delete from tbWorkAch where UserNum=@UserNum and DeedNum=@DeedNum";
            try
            {
                comm = m_UserInfo.CreateCommand();
                trans = m_UserInfo.BeginTransaction();

                // The record is matched on both UserNum and DeedNum, so a deed number belonging to
                // another user deletes nothing and the call still returns true.
                comm.Transaction = trans;
                comm.CommandText = strDel2;
                comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strUserID, -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@DeedNum", strDeedNum, -1));
                comm.ExecuteNonQuery();
                trans.Commit();
                return true;
            }
            catch (Exception ex)
            {
                if (trans != null) trans.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (trans != null) trans.Dispose();
                if (comm != null) comm.Dispose();
                comm = null;
                trans = null;
                m_UserInfo.CloseConnection();
            }
        }
        #endregion
    }
}
