/*
 * Reads menu, user and per-user permission data. Saves a user's login name, password and menu
 * permissions together with a matching peer-to-peer account row. Regenerates system alert rows for
 * report deadlines and for staff registration and certificate expiry. Every public method gets its
 * connection, commands and adapters from the UserInfo object made in the constructor, opens the
 * connection with InitConnection and closes it in finally, so the methods share no open state and
 * can be called in any order. Each write runs in one transaction per call, and errors come back as
 * null or false with the message in strErrMsg instead of being thrown.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Net;
using System.Text;
using System.Globalization;

namespace Epdm.OperationLogic
{
    /// <summary>
    /// 菜单管理、用户权限管理、系统提醒管理
    /// SystemManagerClass
    /// </summary>
    public class SystemManagerClass
    {
        /// <summary>
        /// Source of connections, commands, adapters, transactions and settings such as database
        /// type, corporation code and proxy details; obtained once in the constructor and used by
        /// every method.
        /// </summary>
        private UserInfo m_UserInfo = null;
        public SystemManagerClass() 
        {
            m_UserInfo = UserInfo.CreateInstance();
        }        
     
        //SQL 字符串中的单引号转义
        private static string SqlText(string value)
        {
            // Doubles each single quote so a value can sit inside a quoted SQL literal: a'b
            // becomes a''b. Null is returned unchanged.
            return value == null ? value : value.Replace("'", "''");
        }

        //检查编号是否为整数
        private static bool IsInteger(string value)
        {
            long n;
            // Accepts only text that parses as a 64-bit integer with the invariant culture;
            // NumberStyles.Integer allows surrounding white space and a leading sign, so " 12" and
            // "-3" pass while "1.5", "" and null fail. Used to check ids that are concatenated
            // into SQL without quotes.
            return value != null && long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out n);
        }

        //读取菜单数据集
        public DataSet ReadMenuManageDataSet(out string strErrMsg)
        {
            strErrMsg = "";
            DataSet ds = null;
            BelralinCommand comm = null;
            BelralinDataAdapter da = null ;
            // When the connection cannot be opened the method returns null with the message
            // InitConnection set; this happens before the try, so the finally block does not run
            // for this case.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;

            try
            {
                comm = m_UserInfo.CreateCommand();
                da = m_UserInfo.CreateDataAdapter(comm);
                ds = new DataSet();
                // Ordering by PARENTID then SORTNUM groups the children of each parent together,
                // in SORTNUM order within each group.
                da.SelectCommand.CommandText = "SELECT * FROM TBMENUMANAGE ORDER BY PARENTID,SORTNUM";
                // The rows land in a table named tbMenuManage inside the returned DataSet.
                m_UserInfo.DataAdapterFill(da, ds, "tbMenuManage");

                return ds;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                // Runs after the return value has been taken, on success and on failure alike, so
                // the connection is closed on every path that got past InitConnection.
                if (ds != null) ds.Dispose();
                m_UserInfo.CloseDbDataAdapter(da);
                da = null;
                ds = null;
                m_UserInfo.CloseConnection();
            }
        }
        //读取用户信息的数据集
        public DataTable ReadUserInfoDataSet(string strFilter, out string strErrMsg)
        {
            strErrMsg = "";
            DataTable dt = null;
            BelralinCommand comm = null;
            BelralinDataAdapter da = null;
            // The filter is pasted verbatim after the UseMIS=1 condition, so it must be empty or a
            // complete condition that starts with and/or. The left join keeps users who have no
            // department, with a null DepartName.
            string strSql = "select tbUserInfo.userNum, tbDepart.DepartName,tbUserInfo.username,tbUserInfo.userLoginName,tbUserInfo.pw,tbUserInfo.duty "
                          + " from tbUserInfo tbUserInfo "
                          + " left join tbDepart on tbDepart.departNum=tbUserInfo.departNum "
                          + " where (tbUserInfo.UseMIS=1) {0} order by tbUserInfo.departNum,tbUserInfo.userNum asc";
            strSql = string.Format(strSql, strFilter);
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;

            try
            {
                dt = new DataTable();
                comm = m_UserInfo.CreateCommand();
                da = m_UserInfo.CreateDataAdapter(comm);
                da.SelectCommand.CommandText = strSql;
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
                if (dt != null) dt.Dispose();
                if (comm != null) comm.Dispose();
                comm = null;
                dt = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
                dt = null;
            }
        }

        //读取用户菜单管理的数据集
        public DataSet ReadUserPowerManageDataSet(string strUserID, out string strErrMsg)
        {
            strErrMsg = "";
            DataSet ds = null;
            BelralinCommand comm = null;
            BelralinDataAdapter da = null;
            // The id is appended to the SQL without quotes, so it is first checked to be an
            // integer; anything else returns null with a message before any connection is opened.
            if (!IsInteger(strUserID))
            {
                strErrMsg = "用户编号格式不正确！";
                return null;
            }
            string strSql = "select * from tbUserPowerManage where UserID=" + strUserID;
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;

            try
            {
                comm = m_UserInfo.CreateCommand();
                comm.CommandText = strSql;
                da = m_UserInfo.CreateDataAdapter(comm);
                ds = new DataSet();
                // Fills a table named tbUserPowerManage with every permission row of that user; a
                // user with none gives an empty table, not null.
                m_UserInfo.DataAdapterFill(da, ds, "tbUserPowerManage");
                return ds;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (comm != null) comm.Dispose();
                comm = null;
                ds = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }

        //更新P2P用户信息
        private void UpdateUserInfo(BelralinCommand comm,string strOutKeyID,string strUserName, string strUserShowName, bool IsChangePwd, string strPwd, int IsAdmin)
        {
            // Keeps one tbP2pUserInfo row per user, found by OutKey: the row is updated if it
            // exists, otherwise inserted. It runs on the caller's command, which carries the
            // caller's transaction, so it commits or rolls back together with the caller's other
            // changes.
            comm.Parameters.Clear();
            object obj = null;
            int iid = 1;
            // The hash is computed even when the password is not changed. It is written on update
            // only when IsChangePwd is true, but an insert always stores it.
            string strMd5Pwd = UserInfo.MD5Encrypt(strPwd);
            strOutKeyID = SqlText(strOutKeyID);
            strUserName = SqlText(strUserName);
            strUserShowName = SqlText(strUserShowName);
            comm.CommandText = string.Format("select id from tbP2pUserInfo where OutKey='{0}'", strOutKeyID);
            obj = comm.ExecuteScalar();
            // ExecuteScalar gives null when no row matches and DBNull when the id is null; in
            // either case the user has no row yet and one is inserted.
            if (obj != null && obj != DBNull.Value)
            {
                comm.CommandText = string.Format("update tbP2pUserInfo set Name='{1}',ShowName='{2}',UserPwd='{3}',IsAdmin={4} where OutKey='{0}'", strOutKeyID, strUserName, strUserShowName, strMd5Pwd, IsAdmin);
                // Without a password change the statement is rebuilt without UserPwd, so the
                // stored hash stays as it was.
                if (!IsChangePwd)
                {
                    comm.CommandText = string.Format("update tbP2pUserInfo set Name='{1}',ShowName='{2}',IsAdmin={3} where OutKey='{0}'", strOutKeyID, strUserName, strUserShowName, IsAdmin);
                }
                comm.ExecuteNonQuery();
            }
            else
            {
                comm.CommandText = "select max(id) from tbp2pUserinfo";
                obj = comm.ExecuteScalar();
                // The new id is the current maximum plus one, or 1 for an empty table: a maximum
                // of 41 gives 42.
                if (obj != null && obj != DBNull.Value) iid = int.Parse(obj.ToString()) + 1; else iid = 1;
                comm.CommandText = string.Format("insert into tbP2pUserInfo(ID,Name,ShowName,UserPwd,IsAdmin,OutKey) values({0},'{1}','{2}','{3}','{4}','{5}')", iid, strUserName, strUserShowName, strMd5Pwd, IsAdmin, strOutKeyID);
                comm.ExecuteNonQuery();
            }            
        }
        //更新用户及菜单的权限信息
        public bool UpdateRolePowerInfo(string strID, string strPowerID,string userName,string showName,bool IsChangePwd,string strpwd,out string strErrMsg)
        {
            // Saves a user's login name, optionally the password, and the full permission list as
            // one transaction. strPowerID is a comma-separated list of permission ids that
            // replaces every existing permission row of the user.
            strErrMsg = "";
            strErrMsg = "";
            BelralinTransaction trans = null;
            BelralinCommand comm = null;
            object obj = null;
            string sql = "";
            if (!IsInteger(strID))
            {
                strErrMsg = "用户编号格式不正确！";
                return false;
            }
            string strMd5Pwd = UserInfo.MD5Encrypt(strpwd);
            // Both forms of the user update are built up front; the password column is written
            // only when IsChangePwd is true.
            string usersql = string.Format("update  tbUserInfo set UserLoginName='{0}',pw='{1}' where userNum={2}", SqlText(userName),strMd5Pwd,strID);
            if(!IsChangePwd)
                 usersql = string.Format("update  tbUserInfo set UserLoginName='{0}' where userNum={1}", SqlText(userName), strID);
            // Splitting "3,5," gives "3", "5" and an empty entry. Empty or blank entries are
            // allowed and skipped later, and an empty strPowerID leaves the user with no
            // permissions. Any other entry must be an integer, or the call fails before a
            // connection is opened.
            string[] powerlist = strPowerID.Split(new char[] { ',' });               
            foreach (string power in powerlist)
            {
                if (power.Trim() != "" && !IsInteger(power))
                {
                    strErrMsg = "权限编号格式不正确！";
                    return false;
                }
            }

            try
            {
                if (!m_UserInfo.InitConnection(out strErrMsg)) return false;                
                comm = m_UserInfo.CreateCommand();
                trans =  m_UserInfo.BeginTransaction();
                comm.Transaction = trans; 
                //检查用户名是否已经被占用了
                comm.CommandText = string.Format("select UserNum from tbUserInfo where UserLoginName='{0}'", SqlText(userName));
                obj = comm.ExecuteScalar();
                // The login name must be unique. A row with this name is allowed only when it
                // belongs to the same user, so saving a user under their own current name passes.
                // Returning here leaves the transaction uncommitted, and finally disposes it and
                // closes the connection.
                if (obj != null && obj != DBNull.Value && obj.ToString() != strID)
                {
                    strErrMsg = "当前用户名已经存在！";
                    return false;
                }
                comm.CommandText = usersql;
                comm.ExecuteNonQuery();
                // For MSSQL the delete and all inserts are joined into one batch separated by
                // semicolons and run in a single call. For example, user 7 with "3,5" gives a
                // delete for UserID=7, then inserts of (7,3) and (7,5). Any other database type
                // runs each statement on its own.
                if (m_UserInfo.DataType == DatabaseType.MSSQL)
                {
                    sql = string.Format("delete tbUserPowerManage where UserID={0};", strID);
                    if (powerlist != null && powerlist.Length > 0)
                    {
                        foreach (string power in powerlist)
                        {
                            if(power!="")//添加权限
                                sql = sql + string.Format("insert into tbUserPowerManage(userID,PowerID) values({0},{1}); ", strID, power);
                        }
                    }
                    comm.CommandText = sql;
                    comm.ExecuteNonQuery();
                }
                else//access 字符串的长度问题，所以不能批量执行。
                {
                    comm.CommandText = string.Format("delete from tbUserPowerManage where UserID={0}", strID);
                    comm.ExecuteNonQuery();
                    if (powerlist!= null && powerlist.Length > 0)
                    {
                        foreach (string power in powerlist)
                        {
                            if (power.Trim() == "") continue;//主要是考虑看到只有一个，字符截取会有空的。                            
                            comm.CommandText = string.Format("insert into tbUserPowerManage(userID,PowerID) values({0},{1}) ", strID,power);
                            comm.ExecuteNonQuery();
                        }
                    }
                }
                // IsAdmin is always passed as 0 here, and the user id is used as the OutKey of the
                // peer-to-peer row.
                UpdateUserInfo(comm, strID, userName, showName, IsChangePwd, strpwd, 0);
                // Commit happens only after the login name, permissions and peer-to-peer row have
                // all been written; any exception before it rolls every step back.
                trans.Commit();
                return true;
            }
            catch (Exception e)
            {
                if (trans != null) trans.Rollback();
                strErrMsg = e.Message;
                return false;
            }
            finally
            {                
                if(trans!=null) trans.Dispose();
                if (comm != null) comm.Dispose();
                comm = null;
                trans = null;
                m_UserInfo.CloseConnection();
            }
        }


        //设置统计报表及年报报表到期提醒
        public bool UpdateTongJiAndYearReportAlertInfo(out string strErrMsg)
        {
            // Refreshes the quarterly statistics report alert and, in the first quarter, the
            // annual report alert, using declaration dates fetched from the EIReceiveService web
            // service.
            strErrMsg = "";
            BelralinTransaction trans = null;
            BelralinCommand comm = null;
            BelralinDataAdapter da = null;
            DataTable dt = null;
            DataRow[] dr = null;
            DataSet ds = null;
            object obj = null;
            string alerttitle = "";
            string alertcontent = "";
            int beforeday = 0;
            int reportType = 1;
            int reportYear = DateTime.Now.Year;  
            string strJiDu = "";
            DateTime beginDate = DateTime.MinValue;
            DateTime endDate = DateTime.MinValue;
            DateTime beginDateYear = DateTime.MinValue;
            DateTime endDateYear = DateTime.MinValue;
            // The alert always concerns the quarter that has just ended. Months 4 to 6 give
            // quarter 1 of this year, while months 1 to 3 give quarter 4 of the previous year,
            // which is why reportYear is lowered by one only in that branch.
            if (DateTime.Now.Month >= 1 && DateTime.Now.Month <= 3)
            {
                reportType = 4;
                reportYear = reportYear - 1;
                strJiDu = "第四季度";
            }
            else if (DateTime.Now.Month >= 4 && DateTime.Now.Month <= 6)
            {
                reportType = 1;
                strJiDu = "第一季度";
            }
            else if (DateTime.Now.Month >= 7 && DateTime.Now.Month <= 9)
            {
                reportType = 2;
                strJiDu = "第二季度";
            }
            else if (DateTime.Now.Month >= 10 && DateTime.Now.Month <= 12)
            {
                reportType = 3;
                strJiDu = "第三季度";
            }
            EIReceiveService.EIReceiveService ssc = null;
            try
            {
                byte[] bDataSetByte = null;
                string strLoginName = "report_user";
                // The password is sent as Base64 of its bytes in the system default encoding.
                string strLoginPwd = System.Convert.ToBase64String(Encoding.Default.GetBytes("<REPORT_SERVICE_PASSWORD>"));
                GetEIReceiveService(out ssc);
                // Asks the service for the declaration periods of this corporation and reportYear.
                // A result below 1 returns false with the service's message in strErrMsg, before
                // any database work.
                int value = ssc.GetStatReportDeclareDate(strLoginName, strLoginPwd, m_UserInfo.FullCorpCode, reportYear.ToString(), out bDataSetByte, out strErrMsg);
                if (value < 1) return false;
                ds = m_UserInfo.DecompressDataSet(bDataSetByte, out strErrMsg);
                if (ds == null) return false;
                
                // Table 0 holds one row per report type: the quarter number for quarterly reports
                // and 12 for the annual report. Without a matching row the dates stay
                // DateTime.MinValue.
                dr = ds.Tables[0].Select("ReportType=" + reportType.ToString());
                if (dr != null && dr.Length > 0)
                {
                    beginDate = (DateTime)dr[0]["BeginDate"];
                    endDate = (DateTime)dr[0]["EndDate"];
                }
                dr = ds.Tables[0].Select("ReportType=12"); //年报
                if (dr != null && dr.Length > 0)
                {
                    beginDateYear = (DateTime)dr[0]["BeginDate"];
                    endDateYear = (DateTime)dr[0]["EndDate"];
                }

                if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
                comm = m_UserInfo.CreateCommand();
                da = m_UserInfo.CreateDataAdapter(comm);               
                da.SelectCommand.CommandText = "select * from tbSetupDataManage where id in(101,102)";
                dt = new DataTable();
                m_UserInfo.DataAdapterFill(da, dt);
                // Settings 101 and 102 hold the quarterly and annual alert options; when neither
                // row exists the method returns true and leaves existing alerts untouched.
                if (dt.Rows.Count <= 0) return true;
                //如果到了这一步，就是说，明年的统计报表通知信息已经下来了，需要更新统计报表提醒
                trans = m_UserInfo.BeginTransaction();
                comm.Transaction = trans;                
                // OutKey is the year, then a 0, then the quarter number: year Y and quarter 2 give
                // Y02. Only this period's alert is replaced, and alerts of earlier periods stay.
                comm.CommandText = "delete from tbSysAlertManage where AlertType=101 and OutKey=" + reportYear.ToString() + "0" + reportType.ToString();
                comm.ExecuteNonQuery();
                // A new alert is written only when setting 101 has SysAlert set to 1; otherwise
                // this period's alert is only removed.
                dr = dt.Select("ID=101 and SysAlert=1");
                if (dr != null && dr.Length > 0)
                {
                    beforeday = int.Parse(dr[0]["BeforeDay"].ToString());
                    comm.CommandText = "select max(id) from tbSysAlertManage";
                    obj = comm.ExecuteScalar();
                    // The next id is max(id)+1, read inside the same transaction, or 1 when the
                    // table is empty; it is held in alerttitle but goes into the ID column.
                    if (obj != null && obj != DBNull.Value) alerttitle = (int.Parse(obj.ToString()) + 1).ToString(); else alerttitle = "1";
                    alertcontent = string.Format("统计报表季报：{0} 填报 \r\n截止日期为：{1}至{2}！", strJiDu, beginDate.ToString("yyyy-MM-dd"), endDate.ToString("yyyy-MM-dd"));                    
                    // The alert starts BeforeDay days ahead of the declaration period: with
                    // BeforeDay 5 it begins 5 days before beginDate and ends on endDate. If
                    // beginDate is still DateTime.MinValue, a positive BeforeDay makes AddDays
                    // throw, and the transaction is rolled back.
                    comm.CommandText = string.Format("insert into tbSysAlertManage(ID,Title,AlertContent,AlertType,BeginDate,EndDate,OutKey,isend) values({0},'统计报表季报填报提醒','{1}',101,'{2}','{3}',{4},0)",
                        alerttitle, alertcontent, beginDate.AddDays(-beforeday).ToString("yyyy-MM-dd"),endDate.ToString("yyyy-MM-dd"),reportYear.ToString()+ "0"+reportType.ToString());
                    comm.ExecuteNonQuery();
                }
                // The annual alert is refreshed only for quarter 4, that is from January to March,
                // and is keyed by the report year alone.
                if (reportType == 4)
                {
                    comm.CommandText = "delete from tbSysAlertManage where AlertType=102 and OutKey=" + reportYear.ToString();
                    comm.ExecuteNonQuery();
                    dr = dt.Select("ID=102 and SysAlert=1");
                    if (dr != null && dr.Length > 0)
                    {
                        beforeday = int.Parse(dr[0]["BeforeDay"].ToString());
                        comm.CommandText = "select max(id) from tbSysAlertManage";
                        obj = comm.ExecuteScalar();
                        if (obj != null && obj != DBNull.Value) alerttitle = (int.Parse(obj.ToString()) + 1).ToString(); else alerttitle = "1";
                        alertcontent = string.Format("统计报表：{0} 年报填报 \r\n截止日期为：{1}至{2}！", reportYear, beginDateYear.ToString("yyyy-MM-dd"), endDateYear.ToString("yyyy-MM-dd"));
                        comm.CommandText = string.Format("insert into tbSysAlertManage(ID,Title,AlertContent,AlertType,BeginDate,EndDate,OutKey,isend) values({0},'统计报表年报填报提醒','{1}',102,'{2}','{3}',{4},0)",
                            alerttitle, alertcontent, beginDateYear.AddDays(-beforeday).ToString("yyyy-MM-dd"), endDateYear.ToString("yyyy-MM-dd"), reportYear);
                        comm.ExecuteNonQuery();                        
                    }
                }
                trans.Commit();
                return true;
            }
            catch (Exception e)
            {
                if (trans != null) trans.Rollback();
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                // The service client is disposed here even when the method returned early, and the
                // connection is closed on every path.
                if(ssc!=null) ssc.Dispose();
                if (dt != null) dt.Dispose();
                if (ds != null) ds.Dispose();
                if (trans != null) trans.Dispose();
                if (comm != null) comm.Dispose();
                comm = null;
                trans = null;
                ssc = null;
                m_UserInfo.CloseConnection();
            }
        }

        //更新系统的各项提醒
        public bool UpdateSetupDataInfo(DataTable dt,string strRegStaffPhoneList,string strCertPhoneList, out DataSet ds2, out string strErrMsg)
        {
            // Replaces all alert settings with the rows of dt, then rebuilds the registration
            // expiry alerts (type 103) and certificate expiry alerts (type 104), all in one
            // transaction. dt needs the columns ID, Name, BeforeDay, SysAlert and ShortAlert.
            strErrMsg = "";
            BelralinTransaction trans = null;
            BelralinCommand comm = null;
            BelralinDataAdapter da = null;
            DataTable dt2 = null;
            DataRow[] dr = null;
            object obj = null;
            string alerttitle = "";
            string alertcontent = "";
            int beforeday = 0;
            // ds2 is built before the try, so the caller always receives it, even on failure,
            // though it may then hold rows added before the error. Each row carries a phone list,
            // the alert text, the planned send date, the alert type and the keys of the source
            // record.
            ds2 = new DataSet();
            ds2.Tables.Add(new DataTable());
            ds2.Tables[0].Columns.Add("HPhone",typeof(string));
            ds2.Tables[0].Columns.Add("Mark", typeof(string));
            ds2.Tables[0].Columns.Add("PlanSendDate", typeof(string));
            ds2.Tables[0].Columns.Add("AlertType", typeof(int));
            ds2.Tables[0].Columns.Add("OutKey", typeof(string));
            ds2.Tables[0].Columns.Add("OutKey2", typeof(string));

            try
            {
                if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
                comm = m_UserInfo.CreateCommand();
                trans = m_UserInfo.BeginTransaction();
                comm.Transaction = trans; 
                // All settings rows are deleted first, so any row missing from dt is removed.
                comm.CommandText = "delete from tbSetupDataManage";
                comm.ExecuteNonQuery();
                foreach (DataRow r in dt.Rows)
                {
                    comm.CommandText = string.Format("insert into tbSetupDataManage(ID,Name,BeforeDay,SysAlert,ShortAlert) values({0},'{1}',{2},{3},{4})",
                        r["ID"], r["Name"], r["BeforeDay"], r["SysAlert"], r["ShortAlert"]);
                    comm.ExecuteNonQuery();
                }
                da = m_UserInfo.CreateDataAdapter(comm);

                //注册人员到期提醒 reg_engineer_type_dic

                comm.CommandText = "delete from tbSysAlertManage where AlertType=103";
                // Every type 103 alert is removed first, so when setting 103 is off or missing, no
                // registration alerts remain.
                comm.ExecuteNonQuery();
                dr = dt.Select("ID=103 and SysAlert=1");
                if (dr != null && dr.Length > 0)
                {
                    beforeday = int.Parse(dr[0]["BeforeDay"].ToString());
                    da.SelectCommand.CommandText = "select tbRegThing.UserNum,tbUserInfo.UserName,tbRegThing.AvailabilityDate,"
                                                 +"tbRegThing.RegEngineerTypeNum,tbRegEngineerTypeDic.RegEngineerTypeName from tbRegThing "
                                                 +" left join tbUserInfo           on tbUserInfo.UserNum                      = tbRegThing.UserNum "
                                                 +" left join tbRegEngineerTypeDic on tbRegEngineerTypeDic.RegEngineerTypeNum = tbRegThing.RegEngineerTypeNum "
                                                 +" where tbRegThing.UserNum in(select UserNum from tbUserInfo where WORKTHINGNUM in('001','002','003','004')) "
                                                 +" and tbRegThing.AvailabilityDate is not null "
                                                 + " and tbRegThing.AvailabilityDate>'{0}'";
                    // Only records whose expiry date is after today, written as yyyy-MM-dd, are
                    // read, so expired registrations get no alert.
                    da.SelectCommand.CommandText = string.Format(da.SelectCommand.CommandText, DateTime.Now.ToString("yyyy-MM-dd"));
                    dt2 = new DataTable();
                    m_UserInfo.DataAdapterFill(da, dt2);
                    foreach (DataRow r in dt2.Rows)
                    {
                        comm.CommandText = "select max(id) from tbSysAlertManage";
                        obj = comm.ExecuteScalar();
                        if (obj != null && obj != DBNull.Value) alerttitle = (int.Parse(obj.ToString()) + 1).ToString(); else alerttitle = "1";

                        alertcontent = string.Format("{0}：注册人员（{1}） \r\n到期日期为：{2}！", r["UserName"], r["RegEngineerTypeName"], ((DateTime)r["AvailabilityDate"]).ToString("yyyy-MM-dd"));
                        // The alert runs from BeforeDay days before the expiry date up to the
                        // expiry date itself: an expiry on the 30th with BeforeDay 10 gives a
                        // begin date of the 20th. OutKey is the user number and OutKey2 the
                        // registration type, giving one alert per tbRegThing row.
                        comm.CommandText = string.Format("insert into tbSysAlertManage(ID,Title,AlertContent,AlertType,BeginDate,EndDate,OutKey,OutKey2,isend) values({0},'注册人员到期提醒','{1}',103,'{2}','{3}',{4},'{5}',0)",
                            alerttitle, alertcontent, ((DateTime)r["AvailabilityDate"]).AddDays(-beforeday).ToString("yyyy-MM-dd"), ((DateTime)r["AvailabilityDate"]).ToString("yyyy-MM-dd"), r["UserNum"],r["RegEngineerTypeNum"]);
                        comm.ExecuteNonQuery();
                        // A send row is added only when a phone list was given; its planned send
                        // date equals the alert's begin date.
                        if (strRegStaffPhoneList != "")
                        {
                            ds2.Tables[0].Rows.Add(new object[]{ strRegStaffPhoneList,alertcontent,((DateTime)r["AvailabilityDate"]).AddDays(-beforeday),103,r["UserNum"],r["RegEngineerTypeNum"]});
                        }
                    }
                    dt2.Dispose();
                    dt2 = null;
                }

                //企业证书到期提醒(只要是在有效期内的证书)
                comm.CommandText = "delete from tbSysAlertManage where AlertType=104";
                // As with type 103, all certificate alerts are cleared before any are rebuilt.
                comm.ExecuteNonQuery();
                dr = dt.Select("ID=104 and SysAlert=1");
                if (dr != null && dr.Length > 0)
                {
                    beforeday = int.Parse(dr[0]["BeforeDay"].ToString());
                    da.SelectCommand.CommandText = "select  certNum,CertCode,CertEffectDate from tbCorpCertInfo where CertEffectDate is not null "
                                                 +" and CertEffectDate>'{0}'";
                    da.SelectCommand.CommandText = string.Format(da.SelectCommand.CommandText, DateTime.Now.ToString("yyyy-MM-dd"));
                    dt2 = new DataTable();
                    m_UserInfo.DataAdapterFill(da, dt2);
                    foreach (DataRow r in dt2.Rows)
                    {
                        comm.CommandText = "select max(id) from tbSysAlertManage";
                        obj = comm.ExecuteScalar();
                        if (obj != null && obj != DBNull.Value) alerttitle = (int.Parse(obj.ToString()) + 1).ToString(); else alerttitle = "1";

                        alertcontent = string.Format("资质证书：{0} \r\n到期日期为：{1}！", r["CertCode"],((DateTime)r["CertEffectDate"]).ToString("yyyy-MM-dd"));
                        // OutKey is the certificate number and OutKey2 is left empty.
                        comm.CommandText = string.Format("insert into tbSysAlertManage(ID,Title,AlertContent,AlertType,BeginDate,EndDate,OutKey,OutKey2,isend) values({0},'资质证书到期提醒','{1}',104,'{2}','{3}',{4},'',0)",
                            alerttitle, alertcontent, ((DateTime)r["CertEffectDate"]).AddDays(-beforeday).ToString("yyyy-MM-dd"), ((DateTime)r["CertEffectDate"]).ToString("yyyy-MM-dd"), r["CertNum"]);
                        comm.ExecuteNonQuery();

                        if (strCertPhoneList != "")
                        {
                            // Only five values are supplied, so the OutKey2 column of a
                            // certificate send row is left unset.
                            ds2.Tables[0].Rows.Add(new object[] { strCertPhoneList,alertcontent, ((DateTime)r["CertEffectDate"]).AddDays(-beforeday),104,r["CertNum"]});
                        }
                    }
                    dt2.Dispose();
                    dt2 = null;
                }
                // The settings and both alert types are committed together; a failure anywhere
                // rolls them all back, including the settings rows.
                trans.Commit();
                return true;
            }
            catch (Exception e)
            {
                if (trans != null) trans.Rollback();
                strErrMsg = e.Message;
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
        #region WEBSERVICE

        private void GetEIReceiveService(out EIReceiveService.EIReceiveService tempEIReceiveService)
        {
            // Builds a web service client for the report server from the stored URL, timeout and
            // proxy settings; the caller owns it and disposes it.
            tempEIReceiveService = new EIReceiveService.EIReceiveService();
            tempEIReceiveService.Url = m_UserInfo.ReportServerIP;
            tempEIReceiveService.Timeout = Common.Services.CommonValues.WEBSERVICE_TIMEOUT;
            if (m_UserInfo.ProxyUrl != "")
            {
                // The proxy is used only when a proxy URL is set. The true argument bypasses it
                // for local addresses, and credentials are attached only when a proxy user name is
                // set.
                tempEIReceiveService.Proxy = new WebProxy(m_UserInfo.ProxyUrl, true);
                if (m_UserInfo.ProxyUserName != "") tempEIReceiveService.Proxy.Credentials = new NetworkCredential(m_UserInfo.ProxyUserName, m_UserInfo.ProxyUserPwd);                
            }
        }
        #endregion

    }
}
