/*
 * Saves, imports, deletes and re-departments user records in tbUserInfo and its related tables
 * through the connection held by m_UserInfo. SaveUserInfo, SaveBackupUserInfo, DeleteUserInfo and
 * UpdateUserDepartInfo each open that connection, do their writes in one transaction, and close it
 * in finally. SaveUserInfo checks for a duplicate ID card. It reads empty table schemas and builds
 * its INSERT and UPDATE text from the columns the caller's data shares with them. It gives a new
 * user the next UserNum and SortNum, then writes the user row and the child rows. Alert rows of
 * AlertType 103 are kept in step in the database and in the cached DidscDS table tbSysAlertManage
 * by UpdateRegUserAlertInfo and DeleteRegUserAlertInfo, which run on the caller's command and
 * transaction. After commit, the callers drop the cached user table from DidscDS. SaveUserInfo and
 * DeleteUserInfo may then call PersonOutApply, whose failure only sets strErrMsg.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BelralinDataBaseProxy;
using System.Windows.Forms;
using System.Runtime;

namespace Epdm.OperationLogic
{
    /// <summary>
    ///基本信息
    /// </summary>
    public partial class UserBasicInfoClass
    {
        /// <summary>
        /// 增加及修改时候保存
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="ds"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool SaveUserInfo(DataRow dr, DataSet ds, out string strErrMsg)
        {
            // strErrMsg is an out parameter, so it is set before the first return. When
            // InitConnection fails, its message is returned with false and nothing is read or
            // written.
            strErrMsg = "";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;

            strErrMsg = "";
            BelralinTransaction m_trans = null;
            BelralinCommand m_cmd = null;
            BelralinDataAdapter m_da = null;
            object vObj = null;
            System.Data.DataSet m_ds2 = null;
            //检查证件号码是否重复
            string strSql = "select UserNum from tbUserInfo where IDTypeNum=@IDTYPENUM and IDCard=@IDCARD ";

            // Each template takes the column list in {0} and the matching parameter list in {1}.
            // Both are filled later from the schema tables, so the SQL only names columns that
            // exist in the database and in the caller's data.
            string strInsertUserInfo = "INSERT INTO tbUserInfo({0}) values({1})";
            string strUpdateUserInfo = "update tbUserInfo set {0} where UserNum=@UserNum";
            string strInsertUserRegThing = "INSERT INTO tbRegThing({0})"
                                          + "       values({1})";

            string strInsertUserTeachThing = "INSERT INTO tbUserTeachThing({0}) "
                                          + "values({1})";
            string strInsertUserWork = "INSERT INTO tbWorkHistory({0})"
                                         + "    values({1})";
            string strInsertUserWorkAch = "INSERT INTO tbWorkAch({0})"
                                         + "        values({1})";
            string strInsertUserIDCard = "INSERT INTO tbUserIDCardInfo({0})"
                                         + "        values({1})";
            string strNewField = "";
            string strNewValue = "";
            string strUpdateNewCol = "";
            bool fIsInsert = true;
            // Keeps the caller's UserNum so the catch block can put back the original, usually
            // empty, value if a new-user save fails after a number was assigned.
            object oOldUserNum = dr["UserNum"];
            string strPrjNum = "";
            try
            {
                m_cmd = m_UserInfo.CreateCommand();
                m_cmd.CommandText = strSql;
                // Duplicate check: ExecuteScalar returns the first UserNum holding this ID type
                // and card. An update passes when that number is the row's own. A new row has
                // UserNum "", so any match blocks it; for example, if user 7 already holds the
                // card, "7" != "" and the save stops.
                m_cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDTYPENUM", dr["IDTypeNum"].ToString()));
                m_cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCARD", dr["IDCard"].ToString()));
                vObj = m_cmd.ExecuteScalar();
                if (vObj != null && vObj != System.DBNull.Value && vObj.ToString() != dr["UserNum"].ToString())
                {
                    // The same two parameters are reused to fetch the other holder's name for the
                    // message. The return happens before any transaction, and finally still closes
                    // the connection.
                    m_cmd.CommandText = "select UserName from tbUserInfo where IDTypeNum=@IDTYPENUM and IDCard=@IDCARD ";
                    vObj = m_cmd.ExecuteScalar();
                    strErrMsg = string.Format("证件号码：{0} 与{1}的证件号码重复！", dr["IDCard"], vObj.ToString());
                    return false;
                }
                // Cleared so the schema reads and the later commands don't carry the ID
                // parameters.
                m_cmd.Parameters.Clear();


                m_ds2 = new System.Data.DataSet();
                m_da = m_UserInfo.CreateDataAdapter(m_cmd);
                //取得表结构
                m_da.SelectCommand.CommandText = "select * from tbUserInfo where UserNum<0";
                m_UserInfo.DataAdapterFill(m_da, m_ds2, "tbUserInfo");

                m_da.SelectCommand.CommandText = "select * from tbRegThing where UserNum<0";
                m_UserInfo.DataAdapterFill(m_da, m_ds2, "tbRegThing");

                m_da.SelectCommand.CommandText = "select * from tbUserTeachThing where UserNum<0";
                m_UserInfo.DataAdapterFill(m_da, m_ds2, "tbUserTeachThing");

                m_da.SelectCommand.CommandText = "select * from tbWorkHistory where UserNum<0";
                m_UserInfo.DataAdapterFill(m_da, m_ds2, "tbWorkHistory");

                m_da.SelectCommand.CommandText = "select * from tbWorkAch where UserNum<0";
                m_UserInfo.DataAdapterFill(m_da, m_ds2, "tbWorkAch");

                m_da.SelectCommand.CommandText = "select * from tbUserIDCardInfo where UserNum<0";
                m_UserInfo.DataAdapterFill(m_da, m_ds2, "tbUserIDCardInfo");

                // A column is used only when it exists both in the database table and in the
                // caller's row table, and DepartName is always left out. Memo is written as the
                // bracketed identifier [MEMO]. Parameter names are the upper-cased column names,
                // so the binding loop further down must use the same rule.
                foreach (DataColumn col in m_ds2.Tables["tbUserInfo"].Columns)
                {
                    if (!dr.Table.Columns.Contains(col.ColumnName)) continue;
                    //注册人员必须要有的列明
                    if (string.Compare(col.ColumnName, "DepartName", true) == 0) continue;
                    if (string.Compare(col.ColumnName, "Memo", true) == 0)
                        strNewField = strNewField + ",[" + col.ColumnName.ToUpper() + "]";
                    else
                        strNewField = strNewField + "," + col.ColumnName.ToUpper();
                    strNewValue = strNewValue + ",@" + col.ColumnName.ToUpper();
                    // UserNum goes into the INSERT lists but not into the SET list, because the
                    // UPDATE binds it only in its WHERE clause. For example, shared columns
                    // UserNum, UserName and Memo give fields "USERNUM,USERNAME,[MEMO]", values
                    // "@USERNUM,@USERNAME,@MEMO" and set list "USERNAME=@USERNAME,[MEMO]=@MEMO".
                    if (string.Compare(col.ColumnName, "UserNum", true) == 0) continue;
                    if (string.Compare(col.ColumnName, "Memo", true) == 0)
                        strUpdateNewCol += string.Format(",[{0}]=@{0}", col.ColumnName.ToUpper());
                    else
                        strUpdateNewCol += string.Format(",{0}=@{0}", col.ColumnName.ToUpper());
                    
                }
                // Substring(1) drops the leading comma. If no column matched, the empty string
                // throws here, and the catch turns that into a false return.
                strNewField = strNewField.Substring(1);
                strNewValue = strNewValue.Substring(1);
                strUpdateNewCol = strUpdateNewCol.Substring(1);

                strInsertUserInfo = string.Format(strInsertUserInfo, strNewField, strNewValue);
                strUpdateUserInfo = string.Format(strUpdateUserInfo, strUpdateNewCol);

                //注册类别信息
                if (ds != null)
                {
                    // When ds is given, it must hold all five child tables, because each ds.Tables
                    // lookup below is dereferenced. Each INSERT is built from the columns the
                    // child table shares with its database schema, in the same way as the user
                    // row.
                    strNewField = "";
                    strNewValue = "";
                    foreach (DataColumn col in m_ds2.Tables["tbRegThing"].Columns)
                    {
                        if (!ds.Tables["tbRegThing"].Columns.Contains(col.ColumnName)) continue;
                        strNewField = strNewField + "," + col.ColumnName.ToUpper();
                        strNewValue = strNewValue + ",@" + col.ColumnName.ToUpper();
                    }
                    strNewField = strNewField.Substring(1);
                    strNewValue = strNewValue.Substring(1);
                    strInsertUserRegThing = string.Format(strInsertUserRegThing, strNewField, strNewValue);
                    
                    strNewField = "";
                    strNewValue = "";
                    foreach (DataColumn col in m_ds2.Tables["tbUserTeachThing"].Columns)
                    {
                        if (!ds.Tables["tbUserTeachThing"].Columns.Contains(col.ColumnName)) continue;
                        strNewField = strNewField + "," + col.ColumnName.ToUpper();
                        strNewValue = strNewValue + ",@" + col.ColumnName.ToUpper();
                    }
                    strNewField = strNewField.Substring(1);
                    strNewValue = strNewValue.Substring(1);
                    strInsertUserTeachThing = string.Format(strInsertUserTeachThing, strNewField, strNewValue);


                    strNewField = "";
                    strNewValue = "";
                    foreach (DataColumn col in m_ds2.Tables["tbWorkHistory"].Columns)
                    {
                        if (!ds.Tables["tbWorkHistory"].Columns.Contains(col.ColumnName)) continue;
                        // Among the child tables, only tbWorkHistory brackets its Memo column.
                        if (string.Compare(col.ColumnName, "Memo", true) == 0)
                            strNewField = strNewField + ",[" + col.ColumnName.ToUpper() + "]";
                        else
                            strNewField = strNewField + "," + col.ColumnName.ToUpper();
                        strNewValue = strNewValue + ",@" + col.ColumnName.ToUpper();
                    }
                    strNewField = strNewField.Substring(1);
                    strNewValue = strNewValue.Substring(1);
                    strInsertUserWork = string.Format(strInsertUserWork, strNewField, strNewValue);


                    strNewField = "";
                    strNewValue = "";
                    foreach (DataColumn col in m_ds2.Tables["tbWorkAch"].Columns)
                    {
                        if (!ds.Tables["tbWorkAch"].Columns.Contains(col.ColumnName)) continue;
                        strNewField = strNewField + "," + col.ColumnName.ToUpper();
                        strNewValue = strNewValue + ",@" + col.ColumnName.ToUpper();
                    }
                    strNewField = strNewField.Substring(1);
                    strNewValue = strNewValue.Substring(1);
                    strInsertUserWorkAch = string.Format(strInsertUserWorkAch, strNewField, strNewValue);


                    strNewField = "";
                    strNewValue = "";
                    foreach (DataColumn col in m_ds2.Tables["tbUserIDCardInfo"].Columns)
                    {
                        if (!ds.Tables["tbUserIDCardInfo"].Columns.Contains(col.ColumnName)) continue;
                        strNewField = strNewField + "," + col.ColumnName.ToUpper();
                        strNewValue = strNewValue + ",@" + col.ColumnName.ToUpper();
                    }
                    strNewField = strNewField.Substring(1);
                    strNewValue = strNewValue.Substring(1);
                    strInsertUserIDCard = string.Format(strInsertUserIDCard, strNewField, strNewValue);
                }
                // The transaction starts only after all the SQL text is built, so the duplicate
                // check and schema reads run outside it. Binding m_cmd here makes every later
                // statement, including those run by the helper methods that receive m_cmd, part of
                // the same commit or rollback.
                m_trans = m_UserInfo.BeginTransaction();
                m_cmd.Transaction = m_trans;
                if (dr["UserNum"].ToString() == "")  //新增
                {
                    // The new UserNum is the table's maximum plus one, or 1 when the table is
                    // empty, the maximum is null or it is not positive. For example, a maximum of
                    // 41 gives 42. The number is written into the caller's row, and the child rows
                    // copy it from there.
                    m_cmd.CommandText = "select max(UserNum) from tbUserInfo";
                    vObj = m_cmd.ExecuteScalar();
                    if (vObj == null || vObj == System.DBNull.Value || int.Parse(vObj.ToString()) <= 0)
                        dr["UserNum"] = 1;
                    else
                        dr["UserNum"] = int.Parse(vObj.ToString()) + 1;

                    // SortNum counts within the user's department: the largest SortNum already
                    // used in that DepartNum plus one. A department whose maximum is 5 gives 6,
                    // and an empty one gives 1, so the new user is placed last.
                    m_cmd.CommandText = "select max(SortNum) from tbUserInfo where DepartNum=@DEPARTNUM";
                    m_cmd.Parameters.Add(m_UserInfo.CreateParamter("@DEPARTNUM", dr["DepartNum"].ToString()));
                    vObj = m_cmd.ExecuteScalar();
                    m_cmd.Parameters.Clear();
                    if (vObj == null || vObj == System.DBNull.Value || int.Parse(vObj.ToString()) <= 0)
                        dr["SortNum"] = 1;
                    else
                        dr["SortNum"] = int.Parse(vObj.ToString()) + 1;

                    m_cmd.CommandText = strInsertUserInfo;
                    fIsInsert = true;
                }
                else
                {
                    
                    m_cmd.CommandText = strUpdateUserInfo;
                    fIsInsert = false;
                }
                // Repeats the column filter used to build the text, so each placeholder gets
                // exactly one parameter. CreateParamter is called with a third argument of 1 for
                // Byte[] columns and 2 for DateTime columns.
                foreach (DataColumn col in m_ds2.Tables["tbUserInfo"].Columns)
                {
                    if (!dr.Table.Columns.Contains(col.ColumnName)) continue;
                    //注册人员必须要有的列明
                    if (string.Compare(col.ColumnName, "DepartName", true) == 0) continue;

                    // On update, UserNum is skipped here because it is added once after the loop
                    // as @USERNUM. Adding it here too would put the same parameter name on the
                    // command twice.
                    if (!fIsInsert && string.Compare(col.ColumnName, "UserNum", true) == 0) continue;


                    if (col.DataType == typeof(Byte[]))
                    {
                        m_cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + col.ColumnName.ToUpper(), dr[col.ColumnName], 1));
                    }
                    else if (col.DataType == typeof(DateTime))
                    {
                        m_cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + col.ColumnName.ToUpper(), dr[col.ColumnName], 2));
                    }
                    else
                    {
                        m_cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + col.ColumnName.ToUpper(), dr[col.ColumnName]));
                    }
                }
                if (!fIsInsert) m_cmd.Parameters.Add(m_UserInfo.CreateParamter("@USERNUM", dr["UserNum"]));
                m_cmd.ExecuteNonQuery();

                // Each child row first takes the parent's UserNum, which is the freshly assigned
                // number for a new user. It is then passed to its insert method together with the
                // schema table and the INSERT text built above.
                if (ds != null)
                {
                    foreach (DataRow drNew in ds.Tables["tbRegThing"].Rows)
                    {
                        drNew["UserNum"] = dr["UserNum"];
                        InsertUserRegThing(m_cmd, drNew, m_ds2.Tables["tbRegThing"], strInsertUserRegThing);
                        //证书类别:为A、B、C、D证且到期日期不为空
                        if (dr["WORKTHINGNUM"].ToString() == "001" || dr["WORKTHINGNUM"].ToString() == "002"
                            || dr["WORKTHINGNUM"].ToString() == "003" || dr["WORKTHINGNUM"].ToString() == "004")
                        {
                            if (drNew["AvailabilityDate"] != null && drNew["AvailabilityDate"] != System.DBNull.Value)
                                UpdateRegUserAlertInfo(m_cmd, dr["UserNum"].ToString(), dr["UserName"].ToString(), drNew["RegEngineerTypeNum"].ToString(), drNew["RegEngineerTypeNum"].ToString(), drNew["RegEngineerTypeName"].ToString(), (DateTime)drNew["AvailabilityDate"]);
                        }
                    }
                    foreach (DataRow drNew in ds.Tables["tbUserTeachThing"].Rows)
                    {
                        drNew["UserNum"] = dr["UserNum"];
                        InsertUserTeachThing(m_cmd, drNew, m_ds2.Tables["tbUserTeachThing"], strInsertUserTeachThing);
                    }
                    foreach (DataRow drNew in ds.Tables["tbWorkHistory"].Rows)
                    {
                        drNew["UserNum"] = dr["UserNum"];
                        InsertWorkHistory(m_cmd, drNew, m_ds2.Tables["tbWorkHistory"], strInsertUserWork);
                    }
                    foreach (DataRow drNew in ds.Tables["tbWorkAch"].Rows)
                    {
                        drNew["UserNum"] = dr["UserNum"];
                        InsertWorkAch(m_cmd, drNew, m_ds2.Tables["tbWorkAch"], strInsertUserWorkAch);
                        // A work-achievement row with a non-empty opnum also triggers
                        // SaveUserWorkAchInfo for its DeedNum, on the same command and
                        // transaction.
                        if (drNew["opnum"].ToString() != "")
                            SaveUserWorkAchInfo(m_cmd, drNew["DeedNum"].ToString());
                    }
                    foreach (DataRow drNew in ds.Tables["tbUserIDCardInfo"].Rows)
                    {
                        drNew["UserNum"] = dr["UserNum"];
                        InsertUserIDCard(m_cmd, drNew, m_ds2.Tables["tbUserIDCardInfo"], strInsertUserIDCard);
                    }
                
                }

                //更新用户名
                m_cmd.Parameters.Clear();
                // Copies the user name to ShowName of the tbP2pUserInfo row whose OutKey is this
                // UserNum. This runs even when ds is null. If no such row exists, zero rows change
                // and no error is raised.
                m_cmd.CommandText = "update tbP2pUserInfo set ShowName=@SHOWNAME where OutKey=@OUTKEY";
                m_cmd.Parameters.Add(m_UserInfo.CreateParamter("@SHOWNAME", dr["UserName"].ToString()));
                m_cmd.Parameters.Add(m_UserInfo.CreateParamter("@OUTKEY", dr["UserNum"].ToString()));
                m_cmd.ExecuteNonQuery();

                

                // The commit comes before the application request and the cache cleanup, so a
                // failure in them cannot undo the saved data.
                m_trans.Commit();


                //注册人员申请
                try
                {
                    // Runs only when the parent's WORKTHINGNUM is "008" and the first two
                    // characters of FullCorpCode are neither "12" nor "20". Any exception,
                    // including Substring on a code shorter than two characters, only puts its
                    // message in strErrMsg, and the method still returns true. Callers should
                    // check strErrMsg even on success.
                    if (dr["WORKTHINGNUM"].ToString() == "008" && this.m_UserInfo.FullCorpCode.Substring(0, 2) != "12" && this.m_UserInfo.FullCorpCode.Substring(0, 2) != "20")
                    {
                        strPrjNum = "";
                        AptitudeManagerClass ac = new AptitudeManagerClass();
                        ac.PersonOutApply(dr["UserName"].ToString(), dr["IDTypeNum"].ToString(), dr["IDCard"].ToString(), out strPrjNum);

                    }
                }
                catch (Exception exApply)
                {
                    strErrMsg = exApply.Message;
                }

                // After disposing it, removes the cached TBUSERINFO table from the shared DidscDS,
                // so that set no longer holds the copy of the users table taken before this save.
                if (m_UserInfo.DidscDS.Tables.Contains("TBUSERINFO"))
                {
                    m_UserInfo.DidscDS.Tables["TBUSERINFO"].Dispose();
                    m_UserInfo.DidscDS.Tables.Remove("TBUSERINFO");
                }

                return true;
            }
            catch (Exception ex)
            {
                // Rollback undoes every statement since BeginTransaction. On the insert path,
                // UserNum in the caller's row is set back to its old value, so a retry takes the
                // new-user path again. For example, a failure in a child insert after 42 was
                // assigned leaves the row empty again.
                if (m_trans != null) m_trans.Rollback();
                if (fIsInsert) dr["UserNum"] = oOldUserNum;
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // The finally block runs on every exit, including the early duplicate return and
                // the successful return. It disposes the schema set, transaction and command,
                // closes the adapter and always closes the connection.
                if (m_ds2 != null) m_ds2.Dispose();
                if (m_trans != null) m_trans.Dispose();
                if (m_cmd != null) m_cmd.Dispose();
                m_cmd = null;
                m_trans = null;
                m_UserInfo.CloseDbDataAdapter(m_da);
                m_UserInfo.CloseConnection();


            }
        }

        /// <summary>
        /// Runs on the caller's command and transaction, so its database writes commit or roll back
        /// with the caller's. It first deletes the type-103 alert for this user and old type. A new
        /// one is inserted only when the expiry is today or later and the setup row for id 103 with
        /// SysAlert=1 gives a BeforeDay.
        /// </summary>
        public void UpdateRegUserAlertInfo(BelralinCommand comm, string strUserNum, string strUserName, string strOldRegEngineerTypeNum, string strRegEngineerTypeNum, string strRegEngineerTypeName, DateTime dtAvailabilityDate)
        {
            // Clears whatever parameters the caller left on the shared command before binding its
            // own.
            comm.Parameters.Clear();
            object obj = null;
            string strID = "", strAlertContent = "";

            int iBeforeDay = 0;
            comm.CommandText = "delete from tbSysAlertManage where AlertType=103 and OutKey=@OUTKEY and OutKey2=@OUTKEY2";
            comm.Parameters.Add(m_UserInfo.CreateParamter("@OUTKEY", strUserNum));
            comm.Parameters.Add(m_UserInfo.CreateParamter("@OUTKEY2", strOldRegEngineerTypeNum));
            comm.ExecuteNonQuery();
            comm.Parameters.Clear();

            DataRow[] drs;
            // Mirrors the database delete in the cached tbSysAlertManage table. AcceptChanges
            // makes the removal final in memory, so the cached table keeps no pending deleted row.
            drs= m_UserInfo.DidscDS.Tables["tbSysAlertManage"].Select(string.Format("AlertType=103 and OutKey={0} and OutKey2='{1}'", strUserNum, strOldRegEngineerTypeNum));
            if (drs!=null && drs.Length>0)
                drs[0].Delete();
            m_UserInfo.DidscDS.Tables["tbSysAlertManage"].AcceptChanges();

            // Compares dates only. An expiry earlier than today leaves the user with no alert for
            // this type, because the old one was already deleted above.
            if (dtAvailabilityDate.Date >= System.DateTime.Now.Date)
            {
                comm.CommandText = "select BeforeDay from tbSetupDataManage where id=103 and SysAlert=1";
                obj = comm.ExecuteScalar();
                // With no enabled setup row, or a null BeforeDay, no alert is created.
                if (obj != null && obj != DBNull.Value)
                {
                    iBeforeDay = int.Parse(obj.ToString());
                    // The alert ID is the current maximum plus one, or 1 when the table has none.
                    comm.CommandText = "select max(id) from tbSysAlertManage";
                    obj = comm.ExecuteScalar();
                    if (obj != null && obj != DBNull.Value)
                        strID = (int.Parse(obj.ToString()) + 1).ToString();
                    else
                        strID = "1";

                    strAlertContent = string.Format("{0}：注册人员（{1}） \r\n到期日期为：{2}！", strUserName, strRegEngineerTypeName, dtAvailabilityDate.ToString("yyyy-MM-dd"));
                    // ID and both dates are formatted into the SQL text, while the content and
                    // keys are bound as parameters. BeginDate is the expiry minus BeforeDay; for
                    // example, BeforeDay 30 opens the alert 30 days before the expiry date.
                    // OutKey2 takes the new type number, while the delete above used the old one.
                    comm.CommandText = string.Format("insert into tbSysAlertManage(ID,Title,AlertContent,AlertType,BeginDate,EndDate,OutKey,OutKey2,isend) values({0},'注册人员到期提醒',@ALERTCONTENT,103,'{2}','{3}',@OUTKEY,@OUTKEY2,0)",
                        strID, strAlertContent, dtAvailabilityDate.AddDays(-iBeforeDay).ToString("yyyy-MM-dd"), dtAvailabilityDate.ToString("yyyy-MM-dd"), strUserNum, strOldRegEngineerTypeNum);
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ALERTCONTENT", strAlertContent));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@OUTKEY", strUserNum));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@OUTKEY2", strRegEngineerTypeNum));
                    comm.ExecuteNonQuery();
                    comm.Parameters.Clear();

                    // Adds the same alert to the cached table, with the dates as DateTime values,
                    // and accepts it so the cache matches the inserted database row.
                    DataRow drNew = m_UserInfo.DidscDS.Tables["tbSysAlertManage"].NewRow();
                    drNew["ID"] = strID;
                    drNew["Title"]= "注册人员到期提醒";
                    drNew["AlertContent"]= strAlertContent;
                    drNew["AlertType"]= 103;
                    drNew["BeginDate"]= dtAvailabilityDate.AddDays(-iBeforeDay);
                    drNew["EndDate"]= dtAvailabilityDate;
                    drNew["OutKey"]= strUserNum;
                    drNew["OutKey2"]= strRegEngineerTypeNum;
                    m_UserInfo.DidscDS.Tables["tbSysAlertManage"].Rows.Add(drNew);
                    m_UserInfo.DidscDS.Tables["tbSysAlertManage"].AcceptChanges();
                }
            }
        }

        /// <summary>
        /// Deletes the user's type-103 alerts for all types, on the caller's command and
        /// transaction, and mirrors the removal in the cached tbSysAlertManage table.
        /// DeleteUserInfo calls it inside its delete transaction.
        /// </summary>
        public void DeleteRegUserAlertInfo(BelralinCommand comm, string strUserNum)
        {
            comm.Parameters.Clear();

            comm.CommandText = "delete from tbSysAlertManage where AlertType=103 and OutKey=@OUTKEY";
            comm.Parameters.Add(m_UserInfo.CreateParamter("@OUTKEY", strUserNum));
            comm.ExecuteNonQuery();
            comm.Parameters.Clear();

            DataRow[] drs;
            drs = m_UserInfo.DidscDS.Tables["tbSysAlertManage"].Select("AlertType=103 and OutKey=" + strUserNum);
            if (drs != null && drs.Length > 0)
                drs[0].Delete();
            m_UserInfo.DidscDS.Tables["tbSysAlertManage"].AcceptChanges();

        }

        /// <summary>
        /// Same as the single-user overload, but limited to one registration type through OutKey2,
        /// matching the delete step that starts UpdateRegUserAlertInfo.
        /// </summary>
        public void DeleteRegUserAlertInfo(BelralinCommand comm, string strUserNum, string strOldRegEngineerTypeNum)
        {
            comm.Parameters.Clear();

            comm.CommandText = "delete from tbSysAlertManage where AlertType=103 and OutKey=@OUTKEY and OutKey2=@OUTKEY2";
            comm.Parameters.Add(m_UserInfo.CreateParamter("@OUTKEY", strUserNum));
            comm.Parameters.Add(m_UserInfo.CreateParamter("@OUTKEY2", strOldRegEngineerTypeNum));
            comm.ExecuteNonQuery();
            comm.Parameters.Clear();

            DataRow[] drs;
            drs = m_UserInfo.DidscDS.Tables["tbSysAlertManage"].Select(string.Format("AlertType=103 and OutKey={0} and OutKey2='{1}'", strUserNum, strOldRegEngineerTypeNum));
            if (drs != null && drs.Length > 0)
                drs[0].Delete();
            m_UserInfo.DidscDS.Tables["tbSysAlertManage"].AcceptChanges();

        }


        /// <summary>
        /// 保存转入的备案入员信息
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public bool SaveBackupUserInfo(DataSet ds, out string strErrMsg)
        {
            string strNewField = "";
            string strNewValue = "";
            strErrMsg = "";

            // Returns false with the connection's message before any other work if the connection
            // can't be opened.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;

            BelralinTransaction m_trans = null;
            BelralinCommand m_cmd = null;
            BelralinDataAdapter m_da = null;
            DataTable m_dt = null;
            object vObj = null;
            DataRow[] drs = null;

            // Besides the shared columns, every imported row gets IsBackUp from its CaseStatusNum,
            // DepartNum -1 and IsSelect 1.
            string strInsertUserInfo = "INSERT INTO tbUserInfo({0},IsBackUp,DepartNum,IsSelect) values({1},@ISBACKUP,-1,1)";


            try
            {
                m_cmd = m_UserInfo.CreateCommand();
                m_da = m_UserInfo.CreateDataAdapter(m_cmd);
                //取得表结构
                m_da.SelectCommand.CommandText = "select * from tbUserInfo where UserNum<100000";
                m_dt = new DataTable();
                m_UserInfo.DataAdapterFill(m_da, m_dt);

                // Here every shared column is bracketed, not only Memo. UserNum is included when
                // the incoming table has it, so the number assigned below is inserted.
                foreach (DataColumn col in ds.Tables["tbUserInfo"].Columns)
                {
                    if (!m_dt.Columns.Contains(col.ColumnName)) continue;


                    strNewField = strNewField + ",[" + col.ColumnName.ToUpper() + "]";
                    strNewValue = strNewValue + ",@" + col.ColumnName.ToUpper();

                }
                if (strNewField != "") strNewField = strNewField.Substring(1);
                if (strNewValue != "") strNewValue = strNewValue.Substring(1);

                // All selected rows are inserted in one transaction, so a failure on any row rolls
                // back every row.
                m_trans = m_UserInfo.BeginTransaction();
                m_cmd.Transaction = m_trans;
                // Only rows with IsSelected=1 are imported, so the incoming tbUserInfo must have
                // an IsSelected column or Select throws into the catch.
                drs= ds.Tables["tbUserInfo"].Select("IsSelected=1");
                foreach(DataRow dr in drs)
                {
                    // The maximum is read again for each row inside the transaction, so each
                    // insert sees the one before it. For example, a maximum of 10 with two
                    // selected rows gives 11 and then 12. The numbers stay in the ds rows even if
                    // the transaction is rolled back.
                    m_cmd.Parameters.Clear();
                    m_cmd.CommandText = "select max(UserNum) from tbUserInfo";
                    vObj = m_cmd.ExecuteScalar();
                    if (vObj == null || vObj == DBNull.Value || int.Parse(vObj.ToString()) <= 0)
                        dr["UserNum"] = 1;
                    else
                        dr["UserNum"] = int.Parse(vObj.ToString()) + 1;

                    // The parameters are added in the same column order and with the same filter
                    // used to build the field list, so each placeholder is matched.
                    m_cmd.CommandText = string.Format(strInsertUserInfo, strNewField, strNewValue);
                    foreach (DataColumn col in ds.Tables["tbUserInfo"].Columns)
                    {
                        if (!m_dt.Columns.Contains(col.ColumnName)) continue;
                        if (col.DataType == typeof(Byte[]))
                        {
                            m_cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + col.ColumnName.ToUpper(), dr[col.ColumnName], 1));
                        }
                        else if (col.DataType == typeof(DateTime))
                        {
                            m_cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + col.ColumnName.ToUpper(), dr[col.ColumnName], 2));
                        }
                        else
                        {
                            m_cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + col.ColumnName.ToUpper(), dr[col.ColumnName]));
                        }
                    }
                    m_cmd.Parameters.Add(m_UserInfo.CreateParamter("@ISBACKUP", dr["CaseStatusNum"]));
                    m_cmd.ExecuteNonQuery();
                }
                m_trans.Commit();

                if (m_UserInfo.DidscDS.Tables.Contains("TBUSERINFO"))
                {
                    m_UserInfo.DidscDS.Tables["TBUSERINFO"].Dispose();
                    m_UserInfo.DidscDS.Tables.Remove("TBUSERINFO");
                }
                return true;
            }
            catch (Exception ex)
            {
                if (m_trans != null) m_trans.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {

                if (m_dt != null) m_dt.Dispose();
                if (m_trans != null) m_trans.Dispose();
                if (m_cmd != null) m_cmd.Dispose();
                m_cmd = null;
                m_trans = null;
                m_UserInfo.CloseDbDataAdapter(m_da);
                m_UserInfo.CloseConnection();


            }

        }


        /// <summary>
        /// Returns 1 on success and -1 on failure, with the reason in strErrMsg. The user and every
        /// row keyed by its number are deleted in one transaction.
        /// </summary>
        public int DeleteUserInfo(string strID, out string strErrMsg)
        {
            strErrMsg = "";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return -1;

            BelralinTransaction m_trans = null;
            BelralinCommand m_cmd = null;
            BelralinDataReader m_dr = null;
            object vObj = null;

            string strUserName = "",strIDTypeNum="",strIDCard="";
            //删出UserRegThing
            string strDeleteUser = "delete tbRegThing       where UserNum=@USERNUM;"
                             + "delete tbWorkDeed       where UserNum=@USERNUM;"
                             + "delete tbUserTeachThing where UserNum=@USERNUM;"
                             + "delete tbWorkHistory    where UserNum=@USERNUM;"
                             + "delete tbWorkAch        where UserNum=@USERNUM;"
                             + "delete tbUserInfo       where UserNum=@USERNUM;"
                             + "delete tbUserIDCardInfo where UserNum=@USERNUM;"
                             + "delete tbImageManager   where UserID=@USERNUM;"
                             + "delete tbP2pUserInfo    where OutKey=@USERNUM";

            // The logged-in user, matched by m_UserInfo.UserID, can't be deleted, and no database
            // work is done for it.
            if (strID == this.m_UserInfo.UserID)
            {
                strErrMsg = "不能删除当前用户！";
                return -1;
            }

            try
            {
                m_cmd = m_UserInfo.CreateCommand();
                // Name, ID type and card are read before the delete because the application
                // request after commit needs them. Only the first row is taken, and a missing user
                // leaves all three empty.
                m_cmd.CommandText = "select UserName, IDTypeNum, IDCard from tbUserInfo where UserNum=@USERNUM";
                m_cmd.Parameters.Add(m_UserInfo.CreateParamter("@USERNUM", strID));
                m_dr = m_cmd.ExecuteReader();
                while (m_dr.Read())
                {
                    strUserName = m_dr["UserName"].ToString();
                    strIDTypeNum = m_dr["IDTypeNum"].ToString();
                    strIDCard = m_dr["IDCard"].ToString();
                    break;
                }
                // The reader is closed before the transaction starts and before the command is
                // reused for the deletes.
                m_dr.Close();
                m_dr = null;

                m_trans = m_UserInfo.BeginTransaction();
                m_cmd.Transaction = m_trans;

                // For Access and SQLite each delete runs as its own statement, while other
                // database types get the semicolon-joined batch in one call. The @USERNUM
                // parameter stays on the command for all of them, and the child tables are deleted
                // before tbUserInfo.
                if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    m_cmd.CommandText = "delete from tbRegThing where UserNum=@USERNUM";
                    m_cmd.ExecuteNonQuery();

                    m_cmd.CommandText = "delete from tbWorkDeed where UserNum=@USERNUM";
                    m_cmd.ExecuteNonQuery();

                    m_cmd.CommandText = "delete from tbUserTeachThing where UserNum=@USERNUM";
                    m_cmd.ExecuteNonQuery();

                    m_cmd.CommandText = "delete from tbWorkHistory where UserNum=@USERNUM";
                    m_cmd.ExecuteNonQuery();

                    m_cmd.CommandText = "delete from tbWorkAch where UserNum=@USERNUM";
                    m_cmd.ExecuteNonQuery();

                    m_cmd.CommandText = "delete from tbUserInfo where UserNum=@USERNUM";
                    m_cmd.ExecuteNonQuery();

                    m_cmd.CommandText = "delete from tbUserIDCardInfo where UserNum=@USERNUM";
                    m_cmd.ExecuteNonQuery();

                    m_cmd.CommandText = "delete from tbAttachFile where UserNum=@USERNUM";
                    m_cmd.ExecuteNonQuery();

                    m_cmd.CommandText = "delete from tbImageManager where UserID=@USERNUM";
                    m_cmd.ExecuteNonQuery();

                    m_cmd.CommandText = "delete from tbP2pUserInfo where OutKey=@USERNUM";
                    m_cmd.ExecuteNonQuery();
                }
                else
                {
                    m_cmd.CommandText = strDeleteUser;
                    m_cmd.ExecuteNonQuery();
                }

                // Alert removal runs on the same command and transaction. It clears the parameters
                // first, so the @USERNUM bound above is not reused after this point.
                DeleteRegUserAlertInfo(m_cmd, strID);

                m_trans.Commit();
                try
                {
                    // The request runs after commit and only when FullCorpCode doesn't start with
                    // "12" or "20". If it fails, the message goes to strErrMsg while the method
                    // still returns 1.
                    if (this.m_UserInfo.FullCorpCode.Substring(0, 2) != "12" && this.m_UserInfo.FullCorpCode.Substring(0, 2) != "20")
                    {
                        //发申请
                        string strPrjNum = "";
                        AptitudeManagerClass ac = new AptitudeManagerClass();
                        ac.PersonOutApply(strUserName, strIDTypeNum, strIDCard, out strPrjNum);
                    }
                }
                catch (Exception exApply)
                {
                    strErrMsg = exApply.Message;
                }

                if (m_UserInfo.DidscDS.Tables.Contains("tbUserInfo"))
                {
                    m_UserInfo.DidscDS.Tables["tbUserInfo"].Dispose();
                    m_UserInfo.DidscDS.Tables.Remove("tbUserInfo");
                }
                return 1;
            }
            catch (Exception ex)
            {
                if (m_trans != null) m_trans.Rollback();
                strErrMsg = ex.Message;
                return -1;
            }
            finally
            {
                if (m_trans != null) m_trans.Dispose();
                if (m_cmd != null) m_cmd.Dispose();
                m_cmd = null;
                m_trans = null;
                m_UserInfo.CloseConnection();
            }
        }


        /// <summary>
        /// Moves a user to another department and puts it last there. SortNum becomes the
        /// department's largest SortNum plus one, or 1 when the department is empty. For example, a
        /// maximum of 8 gives 9. If the user is already in that department and holds 8 itself, it
        /// still moves to 9.
        /// </summary>
        public bool UpdateUserDepartInfo(string strID,string strDepartNum, out string strErrMsg)
        {
            strErrMsg = "";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;

            BelralinTransaction m_trans = null;
            BelralinCommand m_cmd = null;

            string strSqlCmd1 = "update tbUserInfo set DepartNum=@DEPARTNUM,SortNum={0} where UserNum=@USERNUM";
            int iSortNum=0;
            try
            {
                m_cmd = m_UserInfo.CreateCommand();
                m_trans = m_UserInfo.BeginTransaction();
                m_cmd.Transaction = m_trans;

                // The maximum is read inside the transaction, so the read and the update commit
                // together.
                m_cmd.CommandText = "select max(SortNum) from tbUserInfo where DepartNum=@DEPARTNUM";
                m_cmd.Parameters.Add(m_UserInfo.CreateParamter("@DEPARTNUM", strDepartNum));
                object vObj = m_cmd.ExecuteScalar();
                m_cmd.Parameters.Clear();
                if (vObj == null || vObj == System.DBNull.Value || int.Parse(vObj.ToString()) <= 0)
                    iSortNum = 1;
                else
                    iSortNum = int.Parse(vObj.ToString()) + 1;

                // The computed SortNum is formatted into the text, while the department and user
                // are bound as parameters. An unknown UserNum updates zero rows and still returns
                // true.
                m_cmd.CommandText = string.Format(strSqlCmd1, iSortNum);
                m_cmd.Parameters.Add(m_UserInfo.CreateParamter("@DEPARTNUM", strDepartNum));
                m_cmd.Parameters.Add(m_UserInfo.CreateParamter("@USERNUM", strID));
                m_cmd.ExecuteNonQuery();
                

                m_trans.Commit();

                // Drops the cached TBUSERINFO table from DidscDS after the commit, as the other
                // save paths do, so it no longer holds the rows from before the move.
                if (m_UserInfo.DidscDS.Tables.Contains("TBUSERINFO"))
                {
                    m_UserInfo.DidscDS.Tables["TBUSERINFO"].Dispose();
                    m_UserInfo.DidscDS.Tables.Remove("TBUSERINFO");
                }
                return true;
            }
            catch (Exception ex)
            {
                if (m_trans != null) m_trans.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (m_cmd != null) m_cmd.Dispose();
                if (m_trans != null) m_trans.Dispose();
                m_cmd = null;
                m_trans = null;
                m_UserInfo.CloseConnection();
            }
        }


    }
}
