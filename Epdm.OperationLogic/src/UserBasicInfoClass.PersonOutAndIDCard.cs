/*
 * Writes person records through m_UserInfo's connection helpers, reporting every failure as a
 * false return with the message in strErrMsg. Each public method opens the connection with
 * InitConnection, reuses one command for all its statements, clears parameters between statements,
 * and closes the adapter and connection in finally. BatchUserInfoPersonOut passes each person in a
 * department to AptitudeManagerClass.PersonOutApply and marks the local row only when that call
 * reports success. SaveAttachFile inserts or updates one attachment metadata row per user. The two
 * SaveUserIDCardInfo methods insert or update tbUserIDCardInfo from whatever columns the caller's
 * row shares with that table, then copy identity fields to tbUserInfo inside one transaction; the
 * first also copies them to further tables.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Epdm.OperationLogic
{
    public partial class UserBasicInfoClass
    {
        /// <summary>
        /// 批量调离省内人员
        /// </summary>
        /// <param name="strDepartNum">部门编号</param>
        /// <param name="strErrMsg">错误信息</param> 
        public bool BatchUserInfoPersonOut(string strDepartNum, out string strErrMsg)
        {
            // Set before the connection check so the early return always has a value; on success
            // this string collects one line per person rather than an error.
            strErrMsg = "";

            BelralinCommand Cmd = null;
            BelralinDataAdapter Adapter = null;
            System.Data.DataTable dt = null;
            AptitudeManagerClass am = null;
            int iResult = -1;
            string strMsg = "";

            // Only four columns are read: UserName, IDTypeNum and IDCard go to PersonOutApply, and
            // UserNum keys the follow-up update.
            string strSql = "select UserNum,UserName,IDTypeNum,IDCard from tbUserInfo where departnum=@DepartNum";

            // If the connection cannot be opened, InitConnection's message is returned as-is and
            // the finally block does not run, because the try has not been entered yet.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return false;
            }

            try
            {
                Cmd = m_UserInfo.CreateCommand();
                dt = new System.Data.DataTable();
                Adapter = m_UserInfo.CreateDataAdapter(Cmd);

                Adapter.SelectCommand.CommandText = strSql;
                Adapter.SelectCommand.Parameters.Add(m_UserInfo.CreateParamter("@DepartNum", strDepartNum, -1));
                m_UserInfo.DataAdapterFill(Adapter, dt);
                // Clearing the select parameter right after the fill means the command starts
                // empty before the loop adds @UserNum.
                Adapter.SelectCommand.Parameters.Clear();

                am = new AptitudeManagerClass();

                foreach (DataRow dr in dt.Rows)
                {
                    // Each person is applied separately. A positive result counts as success; zero
                    // or negative counts as failure, with the reason in strMsg.
                    iResult = am.PersonOutApply(dr["UserName"].ToString(), dr["IDTypeNum"].ToString(), dr["IDCard"].ToString(), out strMsg);
                    if (iResult > 0)
                    {
                        // The local row changes only after a successful apply: WORKTHINGNUM
                        // becomes '008' and IsSelect becomes 0. There is no transaction, so if a
                        // later row throws, rows already updated stay updated.
                        Cmd.CommandText = "update TBUSERINFO set WORKTHINGNUM = '008',IsSelect=0 where UserNum=@UserNum";
                        Cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"], -1));
                        Cmd.ExecuteNonQuery();
                        // Clearing after each execution stops @UserNum from being added a second
                        // time on the next row.
                        Cmd.Parameters.Clear();

                        // Messages accumulate per person. For example, rows A (success) and B
                        // (failure) give "A调离成功\r\nB调离失败：" followed by B's strMsg and "\r\n".
                        strErrMsg += string.Format("{0}调离成功\r\n", dr["UserName"]);
                    }
                    else
                    {
                        strErrMsg += string.Format("{0}调离失败：", dr["UserName"]) + strMsg + "\r\n";
                    }
                }

                // An empty department still returns true; only the message is replaced by the
                // notice that there is no one to move.
                if (dt.Rows.Count <= 0)
                {
                    strErrMsg = "该部门下无人员，不能做批量调离操作！";
                }
                // True means the batch ran, not that every person moved, so callers must read
                // strErrMsg for the per-person results.
                return true;
            }
            catch (System.Exception e)
            {
                // An exception replaces any per-person lines gathered so far with the exception
                // text.
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }

                if (Cmd != null)
                {
                    Cmd.Dispose();
                }

                Cmd = null;
                dt = null;

                // The adapter is released and the connection closed on every path out of the try,
                // whether it succeeds or fails.
                m_UserInfo.CloseDbDataAdapter(Adapter);

                m_UserInfo.CloseConnection();

                Adapter = null;
                am = null;
            }
        }

        /// <summary>
        /// 保存身份证图片信息
        /// </summary>
        /// <param name="dr">数据集</param>
        /// <param name="iFileSize">大小</param>
        /// <param name="strFileSizeShow">大小显示</param>
        /// <param name="strGuid">生成的标识</param>
        /// <param name="strErrMsg">错误信息</param> 
        public bool SaveAttachFile(DataRow dr, long iFileSize, string strFileSizeShow, out string strGuid, out string strErrMsg)
        {
            // Both outputs are set before the connection check so they hold defined values on the
            // early return.
            strErrMsg = "";
            strGuid = "";

            BelralinCommand Cmd = null;

            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return false;
            }

            try
            {
                Cmd = m_UserInfo.CreateCommand();
                // Looks for this user's existing attachment of type 20002. ExecuteScalar yields
                // only the first column of the first row, so at most one Guid is read.
                Cmd.CommandText = "select Guid from tbAttachFile where UserNum=@UserNum and AttachTypeID=20002";
                Cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"], -1));

                object objR = Cmd.ExecuteScalar();
                Cmd.Parameters.Clear();
                // No row (null), DBNull and a blank Guid are all treated as "none", so a stored
                // row with a blank Guid leads to a second, newly inserted row rather than an
                // update.
                if (objR != null && objR != System.DBNull.Value && objR.ToString().Trim() != "")
                {
                    // The stored Guid is reused and returned, so repeat saves for the same user
                    // hand back the same key.
                    strGuid = objR.ToString();
                    // The update rewrites descriptive fields only; AttachTypeID, AttachIndex,
                    // AttachBigType and UserNum keep their stored values.
                    Cmd.CommandText = "update tbAttachFile set FileName=@FileName,Extension=@Extension,FileSize=@FileSize,FileSizeShow=@FileSizeShow,CreateTime=@CreateTime,Description=@Description,UserName=@UserName,IDCard=@IDCard where Guid=@Guid";

                    // Name and description come from the user's name: a UserName of "X" gives
                    // FileName "X的身份证.jpg" and Description "X的身份证".
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@FileName", dr["UserName"].ToString() + "的身份证.jpg", -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@Extension", "JPG", -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@FileSize", iFileSize, -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@FileSizeShow", strFileSizeShow, -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@CreateTime", System.DateTime.Now, 2));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@Description", dr["UserName"].ToString() + "的身份证", -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["IDCard"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@Guid", strGuid, -1));

                    Cmd.ExecuteNonQuery();
                    Cmd.Parameters.Clear();
                }
                else
                {
                    // A fresh Guid is generated only when no usable row exists; it becomes both
                    // the new row's key and the out value.
                    strGuid = System.Guid.NewGuid().ToString();

                    Cmd.CommandText = "insert into tbAttachFile(Guid,FileName,Extension,FileSize,FileSizeShow,CreateTime,Description,AttachTypeID,AttachIndex,AttachBigType,UserNum,UserName,IDCard) values(@Guid,@FileName,@Extension,@FileSize,@FileSizeShow,@CreateTime,@Description,@AttachTypeID,@AttachIndex,@AttachBigType,@UserNum,@UserName,@IDCard)";
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@Guid", strGuid, -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@FileName", dr["UserName"].ToString() + "的身份证.jpg", -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@Extension", "JPG", -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@FileSize", iFileSize, -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@FileSizeShow", strFileSizeShow, -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@CreateTime", System.DateTime.Now, 2));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@Description", dr["UserName"].ToString() + "的身份证", -1));
                    // The insert fixes AttachTypeID at 20002, the same value the lookup filters
                    // on, so the next call for this user finds this row and updates it.
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@AttachTypeID", 20002, -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@AttachIndex", 1, -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@AttachBigType", 2, -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["IDCard"], -1));
                    Cmd.ExecuteNonQuery();
                    Cmd.Parameters.Clear();

                }
                // Only metadata is written here; no file bytes pass through this method.
                return true;
            }
            catch (System.Exception e)
            {
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (Cmd != null)
                {
                    Cmd.Dispose();
                }
                Cmd = null;

                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 保存节点身份信息
        /// </summary>
        /// <param name="dr">数据集</param>
        /// <param name="strErrMsg">错误信息</param> 
        public bool SaveUserIDCardInfo(DataRow dr, bool blIsReplaceUserHead, out string strErrMsg)
        {
            // dr must carry UserNum, UserName, Sex, Birthday, Nation, IDCard and HomeAddr. It also
            // needs HeadImage when blIsReplaceUserHead is true, and UserImage when the corp-code
            // prefix selects an image table. A missing column throws during the writes and the
            // whole save rolls back.
            strErrMsg = "";


            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return false;
            }
            else
            {
                strErrMsg = "";
                BelralinTransaction tr = null;
                BelralinCommand Cmd = null;
                BelralinDataAdapter Adapter = null;
                object objR = null;
                DataSet ds = null;

                // Both templates get their column lists later from the table schema, so only
                // columns present in both tbUserIDCardInfo and dr are written.
                string strInsertSql = "INSERT INTO tbUserIDCardInfo({0}) values({1})";
                string strUpdateSql = "update tbUserIDCardInfo set {0} where UserNum=@UserNum";
                string strCol = "";
                string strVal = "";
                string strKv = "";
                bool blIsInsert = true;

                try
                {
                    Cmd = m_UserInfo.CreateCommand();
                    ds = new DataSet();
                    Adapter = m_UserInfo.CreateDataAdapter(Cmd);
                    // The select * serves two purposes: its row count decides between insert and
                    // update, and its schema supplies the column names and types used to build the
                    // SQL.
                    Adapter.SelectCommand.CommandText = "select * from tbUserIDCardInfo where UserNum=@UserNum";
                    Adapter.SelectCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"], -1));
                    m_UserInfo.DataAdapterFill(Adapter, ds, "tbUserIDCardInfo");
                    Adapter.SelectCommand.Parameters.Clear();


                    // Example: table columns UserNum, UserName and Memo, all present in dr, give
                    // strCol "USERNUM,USERNAME,[MEMO]", strVal "@USERNUM,@USERNAME,@MEMO" and
                    // strKv "USERNAME=@USERNAME,[MEMO]=@MEMO".
                    foreach (DataColumn c in ds.Tables["tbUserIDCardInfo"].Columns)
                    {
                        if (!dr.Table.Columns.Contains(c.ColumnName))
                        {
                            continue;
                        }

                        // Memo is the only column wrapped in square brackets, both in the insert
                        // column list and in the SET list.
                        if (string.Compare(c.ColumnName, "Memo", true) == 0)
                        {
                            strCol += ",[" + c.ColumnName.ToUpper() + "]";
                        }
                        else
                        {
                            strCol += "," + c.ColumnName.ToUpper();
                        }

                        strVal += ",@" + c.ColumnName.ToUpper();

                        // UserNum goes into the insert lists but never into SET, because the
                        // update finds the row by it.
                        if (string.Compare(c.ColumnName, "UserNum", true) == 0)
                        {
                            continue;
                        }

                        if (string.Compare(c.ColumnName, "Memo", true) == 0)
                        {
                            strKv += string.Format(",[{0}]=@{0}", c.ColumnName.ToUpper());
                        }
                        else
                        {
                            strKv += string.Format(",{0}=@{0}", c.ColumnName.ToUpper());
                        }

                    }
                    // Each list begins with a comma that Substring(1) strips. If no table column
                    // is in dr, or only UserNum is, a list stays empty and Substring(1) throws,
                    // which the catch turns into a false return.
                    strCol = strCol.Substring(1);
                    strVal = strVal.Substring(1);
                    strKv = strKv.Substring(1);

                    strInsertSql = string.Format(strInsertSql, strCol, strVal);
                    strUpdateSql = string.Format(strUpdateSql, strKv);

                    // The transaction starts only after the schema read, so the select runs
                    // outside it while every write below runs inside it.
                    tr = m_UserInfo.BeginTransaction();

                    Cmd.Transaction = tr;


                    // No stored row means insert; otherwise every row with this UserNum is
                    // updated.
                    if (ds.Tables[0].Rows.Count <= 0)
                    {
                        Cmd.CommandText = strInsertSql;
                        blIsInsert = true;
                    }
                    else
                    {
                        Cmd.CommandText = strUpdateSql;
                        blIsInsert = false;
                    }

                    // Parameters are bound in the same column order, with the same skip rules, as
                    // the SQL text built above. The third CreateParamter argument follows the
                    // column type: 1 for byte arrays, 2 for DateTime, -1 otherwise.
                    foreach (DataColumn c in ds.Tables["tbUserIDCardInfo"].Columns)
                    {
                        if (!dr.Table.Columns.Contains(c.ColumnName))
                        {
                            continue;
                        }

                        if (!blIsInsert && string.Compare(c.ColumnName, "UserNum", true) == 0)
                        {
                            continue;
                        }

                        if (c.DataType == typeof(Byte[]))
                        {
                            Cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + c.ColumnName.ToUpper(), dr[c.ColumnName], 1));
                        }
                        else if (c.DataType == typeof(System.DateTime))
                        {
                            Cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + c.ColumnName.ToUpper(), dr[c.ColumnName], 2));
                        }
                        else
                        {
                            Cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + c.ColumnName.ToUpper(), dr[c.ColumnName], -1));
                        }

                    }

                    // For an update, UserNum was skipped in the loop and is bound once here for
                    // the WHERE clause.
                    if (!blIsInsert)
                    {
                        Cmd.Parameters.Add(m_UserInfo.CreateParamter("@USERNUM", dr["UserNum"], -1));
                    }
                    Cmd.ExecuteNonQuery();
                    Cmd.Parameters.Clear();

                    // The two statements differ only in Picture. The @Picture parameter is added
                    // further down under the same flag, so the SQL text and its parameters stay in
                    // step.
                    if (blIsReplaceUserHead)
                    {
                        Cmd.CommandText = "update tbUserInfo set UserName=@UserName,Sex=@Sex,Birthday=@Birthday,NationNum=@NationNum,IDCard=@IDCard,ADDRESS=@ADDRESS,Picture=@Picture,IdTypeNum='001' where UserNum=@UserNum";
                    }
                    else
                    {
                        Cmd.CommandText = "update tbUserInfo set UserName=@UserName,Sex=@Sex,Birthday=@Birthday,NationNum=@NationNum,IDCard=@IDCard,ADDRESS=@ADDRESS,IdTypeNum='001' where UserNum=@UserNum";
                    }

                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"], -1));
                    // Sex is stored as a code: exactly "男" becomes "0", and any other value,
                    // including empty, becomes "1".
                    if (dr["Sex"].ToString() == "男")
                    {
                        Cmd.Parameters.Add(m_UserInfo.CreateParamter("@Sex", "0", -1));
                    }
                    else
                    {
                        Cmd.Parameters.Add(m_UserInfo.CreateParamter("@Sex", "1", -1));
                    }
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@Birthday", dr["Birthday"], 2));
                    // The nation name is looked up in DidscDS's tbNationDic, with single quotes
                    // doubled for DataTable.Select filter syntax. That table must already be
                    // loaded here; otherwise the lookup throws and everything rolls back.
                    DataRow[] drNation = m_UserInfo.DidscDS.Tables["tbNationDic"].Select("NationName='" + dr["Nation"].ToString().Replace("'", "''") + "'");
                    // An unmatched name falls back to "001"; when several rows match, the first
                    // one wins.
                    string strNationNum = "001";
                    if (drNation != null && drNation.Length > 0)
                    {
                        strNationNum = drNation[0]["NationNum"].ToString();
                    }
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@NationNum", strNationNum, -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["IDCard"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@ADDRESS", dr["HomeAddr"], -1));
                    if (blIsReplaceUserHead)
                    {
                        Cmd.Parameters.Add(m_UserInfo.CreateParamter("@Picture", dr["HeadImage"], 1));
                    }
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"], -1));
                    Cmd.ExecuteNonQuery();
                    Cmd.Parameters.Clear();

                    // The same name, sex, birthday and ID card go to tbAptitudeTech (keyed by
                    // TechNum) and tbAptitudeRegPeople (keyed by RegNum), both matched against
                    // this UserNum; matching zero rows is not an error.
                    Cmd.CommandText = "update tbAptitudeTech set UserName=@UserName,Sex=@Sex,Birthday=@Birthday,IDCard=@IDCard,IdTypeNum='001' where TechNum=@TechNum";
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"], -1));
                    if (dr["Sex"].ToString() == "男")
                    {
                        Cmd.Parameters.Add(m_UserInfo.CreateParamter("@Sex", "0", -1));
                    }
                    else
                    {
                        Cmd.Parameters.Add(m_UserInfo.CreateParamter("@Sex", "1", -1));
                    }
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@Birthday", dr["Birthday"], 2));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["IDCard"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechNum", dr["UserNum"], -1));
                    Cmd.ExecuteNonQuery();
                    Cmd.Parameters.Clear();

                    Cmd.CommandText = "update tbAptitudeRegPeople set UserName=@UserName,Sex=@Sex,Birthday=@Birthday,IDCard=@IDCard,IdTypeNum='001' where RegNum=@RegNum";
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"], -1));
                    if (dr["Sex"].ToString() == "男")
                    {
                        Cmd.Parameters.Add(m_UserInfo.CreateParamter("@Sex", "0", -1));
                    }
                    else
                    {
                        Cmd.Parameters.Add(m_UserInfo.CreateParamter("@Sex", "1", -1));
                    }
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@Birthday", dr["Birthday"], 2));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["IDCard"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegNum", dr["UserNum"], -1));
                    Cmd.ExecuteNonQuery();
                    Cmd.Parameters.Clear();

                    string strDeclareUserImage = "";
                    // The first two characters of FullCorpCode choose one of three image tables,
                    // and any other prefix skips this step. A code shorter than two characters
                    // throws and rolls back.
                    if (m_UserInfo.FullCorpCode.Substring(0, 2) == "12")
                        strDeclareUserImage = "ZJ_DeclareUserImage";
                    else if (m_UserInfo.FullCorpCode.Substring(0, 2) == "20")
                        strDeclareUserImage = "GX_DeclareUserImage";
                    else if (m_UserInfo.FullCorpCode.Substring(0, 2) == "16")
                        strDeclareUserImage = "HN_DeclareUserImage";

                    if (strDeclareUserImage != "")
                    {
                        Cmd.Parameters.Clear();
                        // The table name is concatenated, but it can only be one of the three
                        // fixed names above. The row is found by name and ID card rather than
                        // UserNum, and only rows with ImageType=1 change.
                        Cmd.CommandText = "update " + strDeclareUserImage + " set UserImage=@UserImage where UserName=@UserName and IDCard=@IDCard and ImageType=1";
                        Cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserImage", dr["UserImage"], 1));
                        Cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"], -1));
                        Cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["IDCard"], -1));
                        Cmd.ExecuteNonQuery();
                    }

                    Cmd.Parameters.Clear();
                    // The display name in tbP2pUserInfo follows UserName, matched by OutKey
                    // against the UserNum text.
                    Cmd.CommandText = "update tbP2pUserInfo set ShowName=@ShowName where OutKey=@OutKey";
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@ShowName", dr["UserName"].ToString(), -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@OutKey", dr["UserNum"].ToString(), -1));
                    Cmd.ExecuteNonQuery();
                    Cmd.Parameters.Clear();

                    // Every write above commits together or not at all.
                    tr.Commit();
                    // After the commit, the cached TBUSERINFO table is disposed and removed from
                    // DidscDS, so the cache no longer holds the user rows just changed.
                    if (m_UserInfo.DidscDS.Tables.Contains("TBUSERINFO"))
                    {
                        m_UserInfo.DidscDS.Tables["TBUSERINFO"].Dispose();
                        m_UserInfo.DidscDS.Tables.Remove("TBUSERINFO");
                    }
                    return true;
                }
                catch (System.Exception e)
                {
                    // tr is still null if the failure came before BeginTransaction, and then there
                    // is nothing to roll back.
                    if (tr != null)
                    {
                        tr.Rollback();
                    }

                    strErrMsg = e.Message;
                    return false;
                }
                finally
                {
                    if (ds != null)
                    {
                        ds.Dispose();
                    }

                    // The transaction is disposed after its commit or rollback on every path.
                    if (tr != null)
                    {
                        tr.Dispose();
                    }

                    if (Cmd != null)
                    {
                        Cmd.Dispose();
                    }

                    Cmd = null;
                    tr = null;

                    m_UserInfo.CloseDbDataAdapter(Adapter);
                    m_UserInfo.CloseConnection();
                }
            }
        }


        /// <summary>
        /// 保存内蒙节点身份信息
        /// </summary>
        /// <param name="dr">数据集</param>
        /// <param name="strErrMsg">错误信息</param> 
        public bool SaveUserIDCardInfo_NeiMeng(DataRow dr, bool blIsReplaceUserHead, out string strErrMsg)
        {
            // Saves to tbUserIDCardInfo and tbUserInfo with the same rules as SaveUserIDCardInfo,
            // but writes no other tables, leaves the cached TBUSERINFO in place and loads the
            // nation table itself when it is missing.
            strErrMsg = "";

            strErrMsg = "";
            BelralinTransaction tr = null;
            BelralinCommand Cmd = null;
            BelralinDataAdapter Adapter = null;
            DataSet ds = null;

            string strCol = "";
            string strVal = "";
            string strKv = "";

            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return false;
            }

            try
            {
                Cmd = m_UserInfo.CreateCommand();
                // Here the transaction begins, and Cmd is enlisted, before the adapter is created
                // from Cmd and before the schema read.
                tr = m_UserInfo.BeginTransaction();

                Cmd.Transaction = tr;
                Adapter = m_UserInfo.CreateDataAdapter(Cmd);
                ds = new DataSet();
                Adapter.SelectCommand.CommandText = "select * from tbUserIDCardInfo where UserNum=@UserNum";
                // UserNum is passed as text here, whereas SaveUserIDCardInfo passes the raw column
                // value.
                Adapter.SelectCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"].ToString(), -1));
                m_UserInfo.DataAdapterFill(Adapter, ds, "tbUserIDCardInfo");
                Adapter.SelectCommand.Parameters.Clear();

                foreach (DataColumn c in ds.Tables["tbUserIDCardInfo"].Columns)
                {
                    if (!dr.Table.Columns.Contains(c.ColumnName))
                    {
                        continue;
                    }

                    if (string.Compare(c.ColumnName, "Memo", true) == 0)
                    {
                        strCol += ",[" + c.ColumnName.ToUpper() + "]";
                    }
                    else
                    {
                        strCol += "," + c.ColumnName.ToUpper();
                    }

                    strVal += ",@" + c.ColumnName.ToUpper();

                    if (string.Compare(c.ColumnName, "UserNum", true) == 0)
                    {
                        continue;
                    }

                    if (string.Compare(c.ColumnName, "Memo", true) == 0)
                    {
                        strKv += string.Format(",[{0}]=@{0}", c.ColumnName.ToUpper());
                    }
                    else
                    {
                        strKv += string.Format(",{0}=@{0}", c.ColumnName.ToUpper());
                    }
                }
                // The same leading-comma stripping applies; an empty list throws and ends, after
                // rollback, as a false return.
                strCol = strCol.Substring(1);
                strVal = strVal.Substring(1);
                strKv = strKv.Substring(1);

                // The insert-or-update choice and blIsInsert come from the same row count, so the
                // SQL text and the parameter skip rules below agree.
                Cmd.CommandText = ds.Tables[0].Rows.Count <= 0 ? string.Format("insert into tbUserIDCardInfo({0}) values({1})", strCol, strVal) : string.Format("update tbUserIDCardInfo set {0} where UserNum=@UserNum", strKv);
                bool blIsInsert = ds.Tables[0].Rows.Count > 0 ? false : true;


                foreach (DataColumn c in ds.Tables["tbUserIDCardInfo"].Columns)
                {
                    if (!dr.Table.Columns.Contains(c.ColumnName))
                    {
                        continue;
                    }

                    if (!blIsInsert && string.Compare(c.ColumnName, "UserNum", true) == 0)
                    {
                        continue;
                    }

                    // Parameter type codes follow the same rule by column type as in
                    // SaveUserIDCardInfo.
                    if (c.DataType == typeof(Byte[]))
                        Cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + c.ColumnName.ToUpper(), dr[c.ColumnName], 1));
                    else if (c.DataType == typeof(System.DateTime))
                        Cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + c.ColumnName.ToUpper(), dr[c.ColumnName], 2));
                    else
                        Cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + c.ColumnName.ToUpper(), dr[c.ColumnName], -1));
                }

                if (!blIsInsert)
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@USERNUM", dr["UserNum"], -1));

                Cmd.ExecuteNonQuery();
                Cmd.Parameters.Clear();

                if (blIsReplaceUserHead)
                    Cmd.CommandText = "update tbUserInfo set UserName=@UserName,Sex=@Sex,Birthday=@Birthday,NationNum=@NationNum,IDCard=@IDCard,ADDRESS=@ADDRESS,Picture=@Picture,IdTypeNum='001' where UserNum=@UserNum";
                else
                    Cmd.CommandText = "update tbUserInfo set UserName=@UserName,Sex=@Sex,Birthday=@Birthday,NationNum=@NationNum,IDCard=@IDCard,ADDRESS=@ADDRESS,IdTypeNum='001' where UserNum=@UserNum";

                Cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"], -1));
                if (dr["Sex"].ToString() == "男")
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@Sex", "0", -1));
                else
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@Sex", "1", -1));

                Cmd.Parameters.Add(m_UserInfo.CreateParamter("@Birthday", dr["Birthday"], 2));
                // When DidscDS has no tbNationDic, the table is loaded into that shared dataset,
                // where it stays for later calls.
                if (!m_UserInfo.DidscDS.Tables.Contains("tbNationDic"))
                {
                    // Cmd's text is saved and restored around the fill, so the tbUserInfo update
                    // chosen above is what runs at ExecuteNonQuery, even if the adapter's select
                    // command is Cmd itself.
                    string strUserUpdateSql = Cmd.CommandText;
                    Adapter.SelectCommand.CommandText = "SELECT * FROM TBNATIONDIC";
                    m_UserInfo.DataAdapterFill(Adapter, m_UserInfo.DidscDS, "tbNationDic");
                    Cmd.CommandText = strUserUpdateSql;
                }

                // The lookup and the "001" fallback behave as in SaveUserIDCardInfo.
                DataRow[] drNation = m_UserInfo.DidscDS.Tables["tbNationDic"].Select("NationName='" + dr["Nation"].ToString().Replace("'", "''") + "'");
                string strNationNum = "001";
                if (drNation != null && drNation.Length > 0)
                    strNationNum = drNation[0]["NationNum"].ToString();

                Cmd.Parameters.Add(m_UserInfo.CreateParamter("@NationNum", strNationNum, -1));
                Cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["IDCard"], -1));
                Cmd.Parameters.Add(m_UserInfo.CreateParamter("@ADDRESS", dr["HomeAddr"], -1));
                if (blIsReplaceUserHead)
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@Picture", dr["HeadImage"], 1));

                Cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"], -1));
                Cmd.ExecuteNonQuery();
                Cmd.Parameters.Clear();

                // The commit covers only the tbUserIDCardInfo write and the tbUserInfo update.
                tr.Commit();
                return true;
            }
            catch (System.Exception e)
            {
                // If the tbUserInfo update fails, the rollback also undoes the tbUserIDCardInfo
                // write made earlier in this transaction.
                if (tr != null)
                    tr.Rollback();

                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (ds != null)
                    ds.Dispose();

                if (tr != null)
                    tr.Dispose();

                if (Cmd != null)
                    Cmd.Dispose();

                Cmd = null;
                tr = null;
                // The adapter and connection are released whether the save committed or rolled
                // back.
                m_UserInfo.CloseDbDataAdapter(Adapter);

                m_UserInfo.CloseConnection();
            }
        }
    }
}
