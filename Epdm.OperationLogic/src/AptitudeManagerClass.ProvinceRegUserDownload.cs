/*
 * Downloads a corporation's filed personnel, registered-engineer and qualification-certificate
 * data from a remote service and merges it into the local database. Each DownLoad* method checks
 * the server address, builds a service proxy, attaches a completion handler and starts an
 * asynchronous call, returning true once the request is sent. The completion handlers shown
 * dispose the proxy, expand the returned payload into a DataSet, pass it to an update routine, and
 * report the outcome on the shared QEIDownLoadDataState through ErrMsg, Result and IsEnd.
 * UpdateCorpCaseUserAndRegUserInfoFromGx writes users, registrations and certificates in that
 * order inside one transaction.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Epdm.OperationLogic;

namespace Epdm.OperationLogic
{
    public partial class AptitudeManagerClass
    {
        #region 下载备案信息模块
        #region 从广西下载单位当前的备案信息，备案人员、注册人员、资质信息也一并下载
        /// <summary>
        /// 从广西下载单位当前的备案信息，备案人员、注册人员、资质信息也一并下载
        /// </summary>
        /// <param name="tempQEIDownLoadDataState"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool DownLoadGxCorpUserInfo(QEIDownLoadDataState tempQEIDownLoadDataState, out string strErrMsg)
        {
            // The out message starts empty, so a successful dispatch hands the caller an empty
            // string.
            strErrMsg = "";

            // Without a server address no proxy is created and the call returns at once with a
            // fixed message.
            if (m_UserInfo.ServerIP == "")
            {
                strErrMsg = "服务器地址为空！";
                return false;
            }

            // The two credentials are sent as a pair, and the second one is sent as the Base64
            // form of its bytes in the system default code page, not as plain text.
            string strPassword1 = "<SERVICE_USER>";
            string strPassword = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes("<SERVICE_PASSWORD>"));

            Epdm.OperationLogic.EIReceiveService.EIReceiveService tempEIReceiveService = null;
            // The proxy is built outside the try block, so an exception raised while creating it
            // is not turned into the connection message below and reaches the caller instead.
            GetEIReceiveService(m_UserInfo.ServerIP, out tempEIReceiveService);
            try
            {
                // The handler has to be attached before the Async call starts, or the completion
                // event would fire with nothing listening and the state object would never reach
                // IsEnd. The handler is also what disposes this proxy once the call ends.
                tempEIReceiveService.GetCorpCaseUserAndRegUserInfoFromGxCompleted += new Epdm.OperationLogic.EIReceiveService.GetCorpCaseUserAndRegUserInfoFromGxCompletedEventHandler(tempEIReceiveService_GetCorpCaseUserAndRegUserInfoFromGxCompleted);
                // The state object is passed as the userState argument and returns as e.UserState,
                // which is how the handler knows where to record the result. This call also sends
                // FullCorpCode as well as CorpName and CorpCode.
                tempEIReceiveService.GetCorpCaseUserAndRegUserInfoFromGxAsync(strPassword1, strPassword, m_UserInfo.FullCorpCode,
                    m_UserInfo.CorpName, m_UserInfo.CorpCode, tempQEIDownLoadDataState);
                // A true result means only that the request was sent. The outcome is known once
                // the handler sets IsEnd on the state object.
                return true;
            }
            catch (System.Exception)
            {
                // If attaching the handler or starting the call fails, including when
                // GetEIReceiveService gave back a null proxy, the completion handler will never
                // run, so the proxy is disposed here.
                if (tempEIReceiveService != null)
                    tempEIReceiveService.Dispose();
                tempEIReceiveService = null;
                strErrMsg = "无法连接主管部门远程服务器！";
                return false;
            }
            finally
            {
            }
        }

        /// <summary>
        /// 从广西下载单位当前的备案信息，备案人员、注册人员、资质信息也一并下载的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tempEIReceiveService_GetCorpCaseUserAndRegUserInfoFromGxCompleted(object sender, Epdm.OperationLogic.EIReceiveService.GetCorpCaseUserAndRegUserInfoFromGxCompletedEventArgs e)
        {
            // The proxy that raised the event is disposed first, so it is released whichever
            // result branch follows.
            Epdm.OperationLogic.EIReceiveService.EIReceiveService tempEIReceiveService = sender as Epdm.OperationLogic.EIReceiveService.EIReceiveService;
            tempEIReceiveService.Dispose();
            tempEIReceiveService = null;

            // Every branch below sets IsEnd to true, so the state object always ends up finished
            // once this handler runs. Result and ErrMsg carry the outcome.
            QEIDownLoadDataState tempQEIDownLoadDataState = e.UserState as QEIDownLoadDataState;
            // Reading e.Result or the out values on generated completion arguments throws when
            // Error is set, so the transport error has to be checked first.
            if (e.Error != null)
            {
                tempQEIDownLoadDataState.ErrMsg = e.Error.Message;
                tempQEIDownLoadDataState.IsEnd = true;
                tempQEIDownLoadDataState.Result = false;
            }
            else
            {
                // The service reports success with a return code of 1. Any other code leaves
                // Result false and passes on the server's own message.
                tempQEIDownLoadDataState.Result = (e.Result == 1);
                if (e.Result != 1)
                {
                    tempQEIDownLoadDataState.ErrMsg = e.strErrMsg;
                    tempQEIDownLoadDataState.IsEnd = true;
                }
                else
                {
                    // A successful call with no payload, and further down a payload whose first
                    // table has no rows, are both reported as the corporation having no approved
                    // filing.
                    if (e.strOutData == null)
                    {
                        tempQEIDownLoadDataState.ErrMsg = "没有上报备案信息或备案信息审核未通过，请先上报备案信息！";
                        tempQEIDownLoadDataState.IsEnd = true;
                        tempQEIDownLoadDataState.Result = false;
                    }
                    else
                    {
                        string strErrMessage = "";
                        // The compressed payload is expanded into a DataSet. The emptiness check
                        // looks only at the table at index 0, while the update reads its tables by
                        // name.
                        DataSet tempDataSet = m_UserInfo.DecompressDataSet(e.strOutData, out strErrMessage);

                        if (tempDataSet == null || tempDataSet.Tables[0].Rows.Count == 0)
                        {
                            tempQEIDownLoadDataState.ErrMsg = "没有上报备案信息或备案信息审核未通过，请先上报备案信息！";
                            tempQEIDownLoadDataState.IsEnd = true;
                            tempQEIDownLoadDataState.Result = false;
                        }
                        else
                        {
                            // The merge runs synchronously inside this handler, so IsEnd is set
                            // only after the database work has been committed or rolled back.
                            bool tempbool = UpdateCorpCaseUserAndRegUserInfoFromGx(tempDataSet, out strErrMessage);
                            if (tempbool == false)
                            {
                                tempQEIDownLoadDataState.ErrMsg = strErrMessage;
                                tempQEIDownLoadDataState.IsEnd = true;
                                tempQEIDownLoadDataState.Result = false;
                            }
                            else
                            {
                                tempQEIDownLoadDataState.Result = true;
                                // On success, any text the update left in its out parameter is
                                // added after the fixed success message.
                                tempQEIDownLoadDataState.ErrMsg = "获取备案人员、注册人员、资质证书信息成功！" + strErrMessage;
                                tempQEIDownLoadDataState.IsEnd = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 更新从广西下载单位当前的备案信息，备案人员、注册人员、资质信息也一并下载
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool UpdateCorpCaseUserAndRegUserInfoFromGx(DataSet ds, out string strErrMsg)
        {
            // Merges three parts of the downloaded DataSet in one transaction: tbUserInfo rows
            // into tbUserInfo, tbRegUserDetail rows into tbRegThing, and tbCorpCertInfoNew with
            // tbCertListInfoNew into tbCorpCertInfo and tbCertListInfo. It returns false with a
            // message if the certificate-list check fails, if the connection cannot open, or if
            // any statement throws. In the last case every write is rolled back.
            strErrMsg = "";

            BelralinCommand tempCmd = null;
            BelralinTransaction tempr = null;

            string strTempSql = "";
            string strTempSql1 = "";
            string strTempSql2 = "";

            bool tempbool = false;
            // This check runs before the database is touched. At least one row of
            // tbCertListInfoNew must carry a TradeTypeNum from 941 to 948. If none does, nothing
            // is written and a fixed notice message is returned. The loop stops at the first
            // match.
            foreach (DataRow dr in ds.Tables["tbCertListInfoNew"].Rows)
            {
                if (dr["TradeTypeNum"].ToString() == "941"
                    ||dr["TradeTypeNum"].ToString()== "942"
                    || dr["TradeTypeNum"].ToString() == "943"
                    || dr["TradeTypeNum"].ToString() == "944"
                    || dr["TradeTypeNum"].ToString() == "945"
                    || dr["TradeTypeNum"].ToString() == "946"
                    || dr["TradeTypeNum"].ToString() == "947"
                    || dr["TradeTypeNum"].ToString() == "948")
                {
                    tempbool = true;
                    break;
                }
            }
            if (!tempbool)
            {
                strErrMsg = "根据《自治区住房城乡建设厅关于开展 2016 年工程勘察设计企业资质动态核查工作的通知》中的要求，只有工程设计专项资质参与本次资质检查申报工作，请核实是否有该资质，详情请见通知文件";
                return false;
            }

            // The connection is opened outside the try block, so a failed open returns here
            // without reaching the finally block that closes the connection.
            if (m_UserInfo.InitConnection(out strErrMsg) == false)
                return false;

            try
            {
                // The command is bound to the transaction before its first statement, so every
                // update, insert and delete below is committed or rolled back together.
                tempCmd = m_UserInfo.CreateCommand();
                tempr = m_UserInfo.BeginTransaction();
                tempCmd.Transaction = tempr;

                // All users are unmarked first. The loop below marks only the people present in
                // the download, setting IsSelect=1 and IsBackUp from CaseStatusNum, so any user
                // still null afterwards was not in this download.
                tempCmd.CommandText = "update tbUserInfo set IsBackUp=null,IsSelect=null";
                tempCmd.ExecuteNonQuery();

                // New UserNum values continue from the current maximum. For example, a table whose
                // highest UserNum is 7 gives the first inserted user 8, then 9. An empty table
                // starts at 1.
                int iUserNum = 1;
                tempCmd.CommandText = "select Max(UserNum) from tbUserInfo";
                object obj = tempCmd.ExecuteScalar();
                if (obj != null && obj != DBNull.Value && obj.ToString().Trim() != "")
                    iUserNum = (int.Parse(obj.ToString())) + 1;

                foreach (DataRow dr in ds.Tables["tbUserInfo"].Rows)
                {
                    string strIDCardTypeNum = dr["IDTypeNum"].ToString();
                    // The ID type is made uniform by parsing it as an integer and putting two
                    // zeros in front, so "1" and "01" both become "001". A non-numeric value
                    // throws, and the whole merge is rolled back.
                    strIDCardTypeNum = "00" + int.Parse(strIDCardTypeNum).ToString();
                    string strIDCard1 = "";
                    string strIDCard2 = "";
                    // For type 001 the person is matched on both the given value and its
                    // ConvertIDCard form, so a local row matches whichever of the two it stores.
                    // An 18-character value becomes IDCard2 with its converted form as IDCard1; a
                    // value of any other length goes the other way round. Other types are matched
                    // only on the value as given, and IDCard1 stays empty.
                    if (strIDCardTypeNum == "001")
                    {
                        if (dr["IDCard"].ToString().Trim().Length == 18)
                        {
                            strIDCard1 = ConvertIDCard(dr["IDCard"].ToString().Trim());
                            strIDCard2 = dr["IDCard"].ToString().Trim();
                        }
                        else
                        {
                            strIDCard1 = dr["IDCard"].ToString().Trim();
                            strIDCard2 = ConvertIDCard(dr["IDCard"].ToString().Trim());
                        }
                    }
                    else
                    {
                        strIDCard2 = dr["IDCard"].ToString().Trim();
                    }

                    // A person is identified by name plus either ID form. An existing match is
                    // updated rather than inserted, so repeating the download does not duplicate
                    // users.
                    tempCmd.CommandText = "Select count(*) from tbUserInfo where UserName=@UserName and (IDCard=@IDCard1 or IDCard=@IDCard2)";
                    tempCmd.Parameters.Clear();
                    tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"], -1));
                    tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard1", strIDCard1, -1));
                    tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard2", strIDCard2, -1));
                    object objCount = tempCmd.ExecuteScalar();
                    if (int.Parse(objCount.ToString()) > 0)
                    {
                        // The update applies to every local row that matches, and then the row is
                        // done, so it consumes no new UserNum.
                        tempCmd.CommandText = "update tbUserInfo set IsBackUp=@IsBackUp,IsSelect=1 where (IDCard=@IDCard1 or IDCard=@IDCard2) and UserName=@UserName";
                        tempCmd.Parameters.Clear();
                        tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@IsBackUp", dr["CaseStatusNum"], -1));
                        tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard1", strIDCard1, -1));
                        tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard2", strIDCard2, -1));
                        tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"], -1));
                        tempCmd.ExecuteNonQuery();
                        continue;
                    }
                    // The insert statement is built from the downloaded table's own columns, minus
                    // the server-side ones skipped below. IsBackUp, IsSelect=1 and DepartNum=-1
                    // are added as fixed columns.
                    strTempSql = "insert into tbUserInfo({0},IsBackUp,IsSelect,DepartNum) values({1},@IsBackUp,1,-1)";
                    strTempSql1 = "";
                    strTempSql2 = "";

                    // This skip list must stay the same as the one in the parameter loop further
                    // down. Column names and @parameters are paired only because both come from
                    // the same filtered set of columns.
                    foreach (DataColumn dc in dr.Table.Columns)
                    {
                        if (string.Compare(dc.ColumnName, "ServerUserNum", true) == 0)
                            continue;
                        else if (string.Compare(dc.ColumnName, "CorpID", true) == 0)
                            continue;
                        else if (string.Compare(dc.ColumnName, "UserID", true) == 0)
                            continue;
                        else if (string.Compare(dc.ColumnName, "CaseStatusNum", true) == 0)
                            continue;
                        else if (string.Compare(dc.ColumnName, "CaseDate", true) == 0)
                            continue;
                        else if (string.Compare(dc.ColumnName, "ProvinceCensorID", true) == 0)
                            continue;
                        else if (string.Compare(dc.ColumnName, "CityCensorID", true) == 0)
                            continue;
                        else if (string.Compare(dc.ColumnName, "CorpName", true) == 0)
                            continue;
                        else if (string.Compare(dc.ColumnName, "CorpCode", true) == 0)
                            continue;
                        else if (string.Compare(dc.ColumnName, "IsRegUser", true) == 0)
                            continue;
                        else if (string.Compare(dc.ColumnName, "ReceiveDate", true) == 0)
                            continue;
                        else
                        {
                            // Every name is upper-cased in both the column list and the parameter
                            // name, and Memo is also wrapped in brackets in the column list.
                            if (string.Compare(dc.ColumnName, "Memo", true) == 0)
                                strTempSql1 = strTempSql1 + ",[" + dc.ColumnName.ToUpper() + "]";
                            else
                                strTempSql1 = strTempSql1 + "," + dc.ColumnName.ToUpper();
                            strTempSql2 = strTempSql2 + ",@" + dc.ColumnName.ToUpper();
                        }
                    }
                    // Each name was added with a leading comma, so the first character is dropped.
                    // For example, ",USERNUM,USERNAME" becomes "USERNUM,USERNAME". At least one
                    // column must get past the skip list for Substring(1) to succeed.
                    strTempSql1 = strTempSql1.Substring(1);
                    strTempSql2 = strTempSql2.Substring(1);
                    strTempSql = string.Format(strTempSql, strTempSql1, strTempSql2);

                    tempCmd.CommandText = strTempSql;
                    tempCmd.Parameters.Clear();

                    // Columns named here hold dictionary codes, which GetEIDicNum translates
                    // before the insert. The test is a substring search of the upper-cased column
                    // name in this comma-joined string.
                    string strCheckColName = "TECHTITLENUM,NATIONNUM,EDULEVELNUM,IDTYPENUM,WORKTHINGNUM,CLANNUM";
                    foreach (DataColumn dc in dr.Table.Columns)
                    {
                        if (string.Compare(dc.ColumnName, "ServerUserNum", true) == 0)
                            continue;
                        else if (string.Compare(dc.ColumnName, "CorpID", true) == 0)
                            continue;
                        else if (string.Compare(dc.ColumnName, "UserID", true) == 0)
                            continue;
                        else if (string.Compare(dc.ColumnName, "CaseStatusNum", true) == 0)
                            continue;
                        else if (string.Compare(dc.ColumnName, "CaseDate", true) == 0)
                            continue;
                        else if (string.Compare(dc.ColumnName, "ProvinceCensorID", true) == 0)
                            continue;
                        else if (string.Compare(dc.ColumnName, "CityCensorID", true) == 0)
                            continue;
                        else if (string.Compare(dc.ColumnName, "CorpName", true) == 0)
                            continue;
                        else if (string.Compare(dc.ColumnName, "CorpCode", true) == 0)
                            continue;
                        else if (string.Compare(dc.ColumnName, "IsRegUser", true) == 0)
                            continue;
                        else if (string.Compare(dc.ColumnName, "ReceiveDate", true) == 0)
                            continue;
                        else
                        {
                            // The third CreateParamter argument follows the column type: 1 for
                            // byte[] columns, 2 for DateTime columns and -1 for everything else.
                            // The registration and certificate inserts use the same convention for
                            // dates.
                            if (dc.DataType == typeof(byte[]))
                            {
                                tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 1));
                            }
                            else if (dc.DataType == typeof(DateTime))
                            {
                                tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 2));
                            }
                            else
                            {
                                // The downloaded UserNum is never stored. The locally allocated
                                // iUserNum takes its place, so new rows continue the local
                                // sequence.
                                if (dc.ColumnName.ToUpper() == "USERNUM")
                                {
                                    tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), iUserNum, -1));
                                }
                                else if(strCheckColName.Contains(dc.ColumnName.ToUpper()))
                                {
                                    tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), GetEIDicNum(dr[dc.ColumnName].ToString()), -1));
                                }
                                else
                                {
                                    tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], -1));
                                }
                            }
                        }
                    }

                    // IsBackUp is bound last from CaseStatusNum, which the column loop skipped, to
                    // fill the fixed @IsBackUp placeholder in the statement.
                    tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@IsBackUp", dr["CaseStatusNum"], -1));
                    tempCmd.ExecuteNonQuery();

                    // The counter moves on only when a row is actually inserted.
                    iUserNum = iUserNum + 1;
                }


                // Registrations are processed after the user pass, so people inserted earlier in
                // this same transaction can be found by name and ID.
                foreach (DataRow dr in ds.Tables["tbRegUserDetail"].Rows)
                {
                    string strIDCard1 = "";
                    string strIDCard2 = "";

                    string strUserNum = "";
                    string strRegEngineerTypeNum = "";
                    // Here the ID is always tried in both forms, with no type code check: the
                    // 18-character value and its ConvertIDCard form.
                    if (dr["PersonIDCard"].ToString().Trim().Length == 18)
                    {
                        strIDCard1 = ConvertIDCard(dr["PersonIDCard"].ToString().Trim());
                        strIDCard2 = dr["PersonIDCard"].ToString().Trim();
                    }
                    else
                    {
                        strIDCard1 = dr["PersonIDCard"].ToString().Trim();
                        strIDCard2 = ConvertIDCard(dr["PersonIDCard"].ToString().Trim());
                    }

                    tempCmd.CommandText = "Select UserNum from tbUserInfo where UserName=@UserName and (IDCard=@IDCard1 or IDCard=@IDCard2)";
                    tempCmd.Parameters.Clear();
                    tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["PersonName"], -1));
                    tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard1", strIDCard1, -1));
                    tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard2", strIDCard2, -1));
                    object objCount = tempCmd.ExecuteScalar();
                    // A person with no local user row is skipped, so their registration is not
                    // stored.
                    if (objCount != null && objCount != DBNull.Value && objCount.ToString().Trim() != "")
                    {
                        strUserNum = objCount.ToString();
                    }
                    else
                    {
                        continue;
                    }

                    // The downloaded specialty code is mapped to a local registered-engineer type
                    // through tbRegEngineerTypeDic, and a specialty with no mapping skips the row.
                    // If the dictionary holds several matches, ExecuteScalar takes the first one.
                    tempCmd.CommandText = "Select RegEngineerTypeNum from tbRegEngineerTypeDic where SpecialtyTypeNum=@SpecialtyTypeNum";
                    tempCmd.Parameters.Clear();
                    tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@SpecialtyTypeNum", dr["SpecialtyTypeNum"].ToString(), -1));
                    objCount = tempCmd.ExecuteScalar();
                    if (objCount != null && objCount != DBNull.Value)
                        strRegEngineerTypeNum = objCount.ToString();
                    else
                    {
                        continue;
                    }

                    // There is one tbRegThing row per user and engineer type. An existing row is
                    // only flagged IsDownRegUser=1 and keeps its certificate fields. Otherwise a
                    // new row is inserted with the downloaded certificate number, seal number and
                    // two dates.
                    tempCmd.CommandText = "Select count(*) from tbRegThing where UserNum=@UserNum and RegEngineerTypeNum=@RegEngineerTypeNum";
                    tempCmd.Parameters.Clear();
                    tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strUserNum, -1));
                    tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", strRegEngineerTypeNum, -1));
                    objCount = tempCmd.ExecuteScalar();
                    if (int.Parse(objCount.ToString()) > 0)
                    {
                        tempCmd.CommandText = "update tbRegThing set IsDownRegUser=1 where UserNum=@UserNum and RegEngineerTypeNum=@RegEngineerTypeNum";
                        tempCmd.Parameters.Clear();
                        tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strUserNum, -1));
                        tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", strRegEngineerTypeNum, -1));
                        tempCmd.ExecuteNonQuery();
                        continue;
                    }
                    strTempSql = "insert into tbRegThing(UserNum,RegEngineerTypeNum,RegCertNum,RegSealNum,GetCertDate,AvailabilityDate,IsDownRegUser) values(@UserNum,@RegEngineerTypeNum,@RegCertNum,@RegSealNum,@GetCertDate,@AvailabilityDate,1)";

                    tempCmd.CommandText = strTempSql;
                    tempCmd.Parameters.Clear();

                    tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strUserNum, -1));
                    tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", strRegEngineerTypeNum, -1));
                    tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@RegCertNum", dr["CertNum"], -1));
                    tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@RegSealNum", dr["StampNum"], -1));
                    // Both dates are bound with the DateTime flag 2.
                    tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@GetCertDate", dr["AwardDate"], 2));
                    tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@AvailabilityDate", dr["RegValidDate"], 2));

                    tempCmd.ExecuteNonQuery();
                }

                // Download flags are cleared on all certificates first, so after the loop only the
                // certificates in this download carry IsDownload=1.
                tempCmd.CommandText = "update tbCorpCertInfo set IsDownload=null";
                tempCmd.ExecuteNonQuery();
                // Certificate numbers and list numbers both continue from the table maximums. For
                // example, a highest CertNum of 12 gives 13 to the first new certificate. An empty
                // table starts at 1.
                int iCertNum = 1;
                int iCertListNum = 1;
                tempCmd.CommandText = "select Max(CertNum) from tbCorpCertInfo";
                obj = tempCmd.ExecuteScalar();
                if (obj != null && obj != DBNull.Value && obj.ToString().Trim() != "")
                    iCertNum = (int.Parse(obj.ToString())) + 1;

                tempCmd.CommandText = "select Max(CertListNum) from tbCertListInfo";
                obj = tempCmd.ExecuteScalar();
                if (obj != null && obj != DBNull.Value && obj.ToString().Trim() != "")
                    iCertListNum = (int.Parse(obj.ToString())) + 1;


                ///资质证书信息下载
                int tempint = -1;
                foreach (DataRow dr in ds.Tables["tbCorpCertInfoNew"].Rows)
                {


                    // Certificates are matched by CertCode, and a match is replaced rather than
                    // updated. Its list rows are deleted first, then the certificate row, and its
                    // old CertNum is reused so the replacement keeps the same key. A certificate
                    // with no match takes the next new number.
                    tempCmd.CommandText = "Select CertNum from tbCorpCertInfo where CertCode=@CertCode";
                    tempCmd.Parameters.Clear();
                    tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@CertCode", dr["CertCode"].ToString(), -1));
                    obj = tempCmd.ExecuteScalar();

                    if (obj != null && obj != DBNull.Value && obj.ToString().Trim() != "")
                    {
                        tempCmd.CommandText = "delete from tbCertListInfo where CertNum=" + obj.ToString();
                        tempCmd.ExecuteNonQuery();

                        tempCmd.CommandText = "delete from tbCorpCertInfo where CertNum=" + obj.ToString();
                        tempCmd.ExecuteNonQuery();
                        tempint = int.Parse(obj.ToString());
                    }
                    else
                    {
                        tempint = iCertNum;
                        iCertNum = iCertNum + 1;
                    }


                    strTempSql = "insert into tbCorpCertInfo(CertNum,CertCode,CertTypeNum,AwardDate,CertEffectDate,AwardDepart,CertTradeRange,IsTempLevel,Memo,TitleLevel,IsDownload) values(@CertNum,@CertCode,@CertTypeNum,@AwardDate,@CertEffectDate,@AwardDepart,@CertTradeRange,@IsTempLevel,@Memo,@TitleLevel,1)";

                    tempCmd.CommandText = strTempSql;
                    tempCmd.Parameters.Clear();

                    tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@CertNum", tempint, -1));
                    tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@CertCode", dr["CertCode"], -1));
                    // CertTypeNum and TitleLevel are dictionary codes translated with GetEIDicNum.
                    // The other fields are copied from the downloaded row as they are.
                    tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@CertTypeNum", GetEIDicNum(dr["CertTypeNum"].ToString()), -1));
                    tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@AwardDate", dr["AwardDate"], 2));
                    tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@CertEffectDate", dr["CertEffectDate"], 2));
                    tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@AwardDepart", dr["AwardDepart"], -1));
                    tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@CertTradeRange", dr["CertTradeRange"], -1));
                    tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@IsTempLevel", dr["IsTempLevel"], -1));
                    tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@Memo", dr["Memo"], -1));
                    tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevel", GetEIDicNum(dr["TitleLevel"].ToString()), -1));

                    tempCmd.ExecuteNonQuery();

                    // The downloaded list rows that belong to this certificate are found through
                    // ServerCertNum, which links the two downloaded tables. Single quotes are
                    // doubled so the value stays one string literal in the DataTable.Select
                    // filter.
                    DataRow[] drs = ds.Tables["tbCertListInfoNew"].Select("ServerCertNum='" + dr["ServerCertNum"].ToString().Replace("'", "''") + "'");

                    if (drs != null && drs.Length > 0)
                    {
                        foreach (DataRow dCertList in drs)
                        {
                            strTempSql = "insert into tbCertListInfo(CertListNum,CertNum,TradeTypeNum,TradeBoundNum,TitleLevelNum,IsPriTrade,TradeTypeBoundChildMark) values(@CertListNum,@CertNum,@TradeTypeNum,@TradeBoundNum,@TitleLevelNum,@IsPriTrade,@TradeTypeBoundChildMark)";

                            tempCmd.CommandText = strTempSql;
                            tempCmd.Parameters.Clear();

                            // Each list row gets a fresh CertListNum even when its certificate
                            // reused an old CertNum, because that certificate's old list rows were
                            // deleted above. tempint is the parent key.
                            tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@CertListNum", iCertListNum, -1));
                            tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@CertNum", tempint, -1));
                            tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeTypeNum", GetEIDicNum(dCertList["TradeTypeNum"].ToString()), -1));
                            tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundNum", GetEIDicNum(dCertList["TradeBoundNum"].ToString()), -1));
                            tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevelNum", GetEIDicNum(dCertList["TitleLevel"].ToString()), -1));
                            tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@IsPriTrade", dCertList["IsPriTrade"], -1));
                            tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeTypeBoundChildMark", dCertList["TradeTypeBoundChildMark"], -1));

                            tempCmd.ExecuteNonQuery();

                            iCertListNum = iCertListNum + 1;
                        }
                    }

                }

                // The commit happens only after all three passes succeed. Returning from inside
                // the try still runs the finally block.
                tempr.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // A failure in any pass undoes all of them, including the flag resets at the
                // start, and the exception text becomes the returned message.
                if (tempr != null)
                    tempr.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // The command and transaction are disposed and the connection is closed on every
                // path that entered the try.
                if (tempCmd != null)
                    tempCmd.Dispose();
                if (tempr != null)
                    tempr.Dispose();
                m_UserInfo.CloseConnection();
                tempr = null;
                tempCmd = null;
            }
        }

        #endregion

        #region 从浙江下载单位备案信息
        /// <summary>
        /// Starts the same kind of asynchronous request as DownLoadGxCorpUserInfo, but sends only
        /// CorpName and CorpCode, without FullCorpCode. The attached completion handler receives
        /// the state object as e.UserState.
        /// </summary>
        public bool DownLoadZJCorpRegUserInfo(QEIDownLoadDataState tempQEIDownLoadDataState, out string strErrMsg)
        {
            strErrMsg = "";

            if (m_UserInfo.ServerIP == "")
            {
                strErrMsg = "服务器地址为空！";
                return false;
            }

            string strPassword1 = "<SERVICE_USER>";
            string strPassword = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes("<SERVICE_PASSWORD>"));

            Epdm.OperationLogic.EIReceiveService.EIReceiveService tempEIReceiveService = null;
            // As in the other download methods, a failure while creating the proxy happens outside
            // the try. Everything after creation maps to the connection message.
            GetEIReceiveService(m_UserInfo.ServerIP, out tempEIReceiveService);
            try
            {
                tempEIReceiveService.GetZJCorpRegUserInfoCompleted += new Epdm.OperationLogic.EIReceiveService.GetZJCorpRegUserInfoCompletedEventHandler(tempEIReceiveService_GetZJCorpRegUserInfoCompleted);
                tempEIReceiveService.GetZJCorpRegUserInfoAsync(strPassword1, strPassword,
                    m_UserInfo.CorpName, m_UserInfo.CorpCode, tempQEIDownLoadDataState);
                return true;
            }
            catch (System.Exception)
            {
                if (tempEIReceiveService != null)
                    tempEIReceiveService.Dispose();
                tempEIReceiveService = null;
                strErrMsg = "无法连接主管部门远程服务器！";
                return false;
            }
            finally
            {
            }
        }

        #endregion

        #region 从河南下载单位备案信息
        /// <summary>
        /// Same flow as the method above, but it calls GetHNCorpRegUserInfoAsync and attaches its
        /// matching completion handler. True means only that the request was sent.
        /// </summary>
        public bool DownLoadHNCorpRegUserInfo(QEIDownLoadDataState tempQEIDownLoadDataState, out string strErrMsg)
        {
            strErrMsg = "";

            if (m_UserInfo.ServerIP == "")
            {
                strErrMsg = "服务器地址为空！";
                return false;
            }

            string strPassword1 = "<SERVICE_USER>";
            string strPassword = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes("<SERVICE_PASSWORD>"));

            Epdm.OperationLogic.EIReceiveService.EIReceiveService tempEIReceiveService = null;
            // The proxy is created outside the try, and it is disposed here only if starting the
            // call fails.
            GetEIReceiveService(m_UserInfo.ServerIP, out tempEIReceiveService);
            try
            {
                tempEIReceiveService.GetHNCorpRegUserInfoCompleted += new Epdm.OperationLogic.EIReceiveService.GetHNCorpRegUserInfoCompletedEventHandler(tempEIReceiveService_GetHNCorpRegUserInfoCompleted);
                tempEIReceiveService.GetHNCorpRegUserInfoAsync(strPassword1, strPassword,
                    m_UserInfo.CorpName, m_UserInfo.CorpCode, tempQEIDownLoadDataState);
                return true;
            }
            catch (System.Exception)
            {
                if (tempEIReceiveService != null)
                    tempEIReceiveService.Dispose();
                tempEIReceiveService = null;
                strErrMsg = "无法连接主管部门远程服务器！";
                return false;
            }
            finally
            {
            }
        }

        #endregion

        #region 从山西下载单位备案信息
        /// <summary>
        /// Same flow again, using GetSKCorpRegUserInfoAsync. Its handler below merges the result
        /// through UpdateSKCorpRegUserInfo instead of the Gx update.
        /// </summary>
        public bool DownLoadSKCorpRegUserInfo(QEIDownLoadDataState tempQEIDownLoadDataState, out string strErrMsg)
        {
            strErrMsg = "";

            if (m_UserInfo.ServerIP == "")
            {
                strErrMsg = "服务器地址为空！";
                return false;
            }

            string strPassword1 = "<SERVICE_USER>";
            string strPassword = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes("<SERVICE_PASSWORD>"));

            Epdm.OperationLogic.EIReceiveService.EIReceiveService tempEIReceiveService = null;
            // The proxy is created outside the try, and it is disposed here only if starting the
            // call fails.
            GetEIReceiveService(m_UserInfo.ServerIP, out tempEIReceiveService);
            try
            {
                tempEIReceiveService.GetSKCorpRegUserInfoCompleted += new Epdm.OperationLogic.EIReceiveService.GetSKCorpRegUserInfoCompletedEventHandler(tempEIReceiveService_GetSKCorpRegUserInfoCompleted);
                tempEIReceiveService.GetSKCorpRegUserInfoAsync(strPassword1, strPassword,
                    m_UserInfo.CorpName, m_UserInfo.CorpCode, tempQEIDownLoadDataState);
                return true;
            }
            catch (System.Exception)
            {
                if (tempEIReceiveService != null)
                    tempEIReceiveService.Dispose();
                tempEIReceiveService = null;
                strErrMsg = "无法连接主管部门远程服务器！";
                return false;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Follows the same pattern as the Gx handler: the proxy is disposed first, and every
        /// branch ends with IsEnd set to true.
        /// </summary>
        void tempEIReceiveService_GetSKCorpRegUserInfoCompleted(object sender, Epdm.OperationLogic.EIReceiveService.GetSKCorpRegUserInfoCompletedEventArgs e)
        {
            Epdm.OperationLogic.EIReceiveService.EIReceiveService tempEIReceiveService = sender as Epdm.OperationLogic.EIReceiveService.EIReceiveService;
            tempEIReceiveService.Dispose();
            tempEIReceiveService = null;

            QEIDownLoadDataState tempQEIDownLoadDataState = e.UserState as QEIDownLoadDataState;
            if (e.Error != null)
            {
                tempQEIDownLoadDataState.ErrMsg = e.Error.Message;
                tempQEIDownLoadDataState.IsEnd = true;
                tempQEIDownLoadDataState.Result = false;
            }
            else
            {
                tempQEIDownLoadDataState.Result = (e.Result == 1);
                if (e.Result != 1)
                {
                    tempQEIDownLoadDataState.ErrMsg = e.strErrMsg;
                    tempQEIDownLoadDataState.IsEnd = true;
                }
                else
                {
                    // No payload, and a payload whose first table is empty, both produce the same
                    // generic no-data message.
                    if (e.strOutData == null)
                    {
                        tempQEIDownLoadDataState.ErrMsg = "没有数据返回！";
                        tempQEIDownLoadDataState.IsEnd = true;
                        tempQEIDownLoadDataState.Result = false;
                    }
                    else
                    {
                        string strErrMessage = "";
                        DataSet tempDataSet = m_UserInfo.DecompressDataSet(e.strOutData, out strErrMessage);

                        if (tempDataSet == null || tempDataSet.Tables[0].Rows.Count == 0)
                        {
                            tempQEIDownLoadDataState.ErrMsg = "没有数据返回！";
                            tempQEIDownLoadDataState.IsEnd = true;
                            tempQEIDownLoadDataState.Result = false;
                        }
                        else
                        {
                            int iTotalCount = 0;
                            int iPageCount = 0;
                            int iPageNo = 0;
                            // Before the merge, the existing records for this corporation are
                            // queried with a filter fragment on corpname. The name is written as a
                            // quoted literal with its single quotes doubled, and a null CorpName
                            // becomes an empty string. The page counters are passed by reference.
                            var dsToFileInfo = GetFrmSigPicQueryDataSet(" and corpname='" + (m_UserInfo.CorpName ?? "").Replace("'", "''") + "'", "", 1000, ref iTotalCount, ref iPageCount, ref iPageNo, out strErrMessage);
                            // The state's SoftProvinceNum, the downloaded DataSet and the queried
                            // records are passed together to UpdateSKCorpRegUserInfo. This call
                            // replaces any message the query left in strErrMessage.
                            bool tempbool = UpdateSKCorpRegUserInfo(tempQEIDownLoadDataState.SoftProvinceNum, tempDataSet, dsToFileInfo, out strErrMessage);
                            if (tempbool == false)
                            {
                                // The failure text gets a prefix, so the reader can tell the local
                                // update step failed rather than the download itself.
                                tempQEIDownLoadDataState.ErrMsg = "更新注册人员信息时报错：" + strErrMessage;
                                tempQEIDownLoadDataState.IsEnd = true;
                                tempQEIDownLoadDataState.Result = false;
                            }
                            else
                            {
                                tempQEIDownLoadDataState.Result = true;
                                // On success, whatever message the update returned is added after
                                // the fixed success text.
                                tempQEIDownLoadDataState.ErrMsg = "获取注册人员信息成功！" + strErrMessage;
                                tempQEIDownLoadDataState.IsEnd = true;
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #endregion



    }
}
