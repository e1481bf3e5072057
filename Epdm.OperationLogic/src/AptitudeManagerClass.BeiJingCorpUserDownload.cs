/*
 * Downloads a company's filed personnel and registered-engineer records from a remote web service
 * and merges them into the local tbUserInfo and tbRegThing tables. The public DownLoad methods
 * start an asynchronous call and return at once. The matching Completed handler later disposes the
 * service proxy, checks the error, result code and payload, decompresses the payload into a
 * DataSet and hands it to an Update method. Each Update method runs its whole merge in one
 * transaction on the shared m_UserInfo connection, rolls back on any exception and closes the
 * connection afterward. The outcome reaches the caller only through the QEIDownLoadDataState
 * passed as the async user state, whose IsEnd flag is set on each return path of every handler.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.Security.Cryptography;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Serialization;
using Epdm.OperationLogic.EIReceiveService;
using System.Data.SqlClient;

namespace Epdm.OperationLogic
{
    public partial class AptitudeManagerClass
    {
        //异步获取人员信息(人员、注册)
        private void tempEIReceiveService_GetCorpCaseUserAndRegUserInfoCompleted2(object sender, GetBJCorpCaseUserAndRegUserInfoCompletedEventArgs e)
        {
            //释放对象
            EIReceiveService.EIReceiveService myService = sender as EIReceiveService.EIReceiveService;
            // The proxy that raised the event is released first, so no return path below can leave
            // it open; the rest of the handler reads only the event arguments and the shared state
            // object.
            myService.Dispose();
            myService = null;
            //对象状态
            QEIDownLoadDataState state = e.UserState as QEIDownLoadDataState;
            //错误处理
            if (e.Error != null)
            {
                // A transport or service exception arrives in e.Error, and reading e.Result on a
                // generated proxy's event args would then throw, so the handler records the
                // message, marks the state finished and stops here.
                state.ErrMsg = e.Error.Message;
                state.IsEnd = true;
                state.Result = false;
                return;
            }
            // A result code of 1 means success; any other code has already set Result to false on
            // this line, so the branch below only has to copy the server message and set IsEnd.
            state.Result = e.Result == 1;
            if (e.Result != 1)
            {
                state.ErrMsg = e.strErrMsg; 
                state.IsEnd = true;
                return;
            }
            // A success code with no payload is still reported as a failure, so callers never see
            // Result true without data having been merged.
            if (e.strOutData == null)
            {
                state.ErrMsg = "没有数据返回！";
                state.IsEnd = true;
                state.Result = false;
                return;
            }
            //
            string strErrMsg = "";
            // Only the first table's row count is checked; a payload whose first table is empty
            // ends as a failure even if later tables hold rows, and a missing named table is only
            // discovered inside the update method.
            DataSet ds = m_UserInfo.DecompressDataSet(e.strOutData, out strErrMsg);
            if (ds == null || ds.Tables[0].Rows.Count <= 0)
            {
                state.ErrMsg = "没有数据返回！";
                state.IsEnd = true;
                state.Result = false;
                return;
            }
            // The update method resets strErrMsg to empty before it starts, so on success the
            // suffix appended below is whatever InitConnection wrote into it, usually nothing.
            if (!this.UpdateCorpRegUserInfo2(ds, out strErrMsg))
            {
                state.ErrMsg = "保存人员时报错：" + strErrMsg;
                state.IsEnd = true;
                state.Result = false;
            }
            else
            {
                state.Result = true;
                state.ErrMsg = "获取注册人员信息成功！" + strErrMsg;
                state.IsEnd = true;
            }
        }
        //更新企业备案人员、注册人员
        public bool UpdateCorpRegUserInfo2(DataSet ds, out string strErrMsg)
        {
            // Merges two tables in two passes inside one transaction: tbRegUserInfo rows are
            // matched to tbUserInfo by name and ID card and either flagged or inserted, then
            // tbRegUserDetail rows are matched to those people to insert or update tbRegThing.
            // Returns false with a message if the connection cannot be opened or any statement
            // throws.
            strErrMsg = "";
            BelralinCommand Command = null;
            BelralinTransaction Transaction = null;
            string strIDTypeNum = "";
            string strColumns = "";
            string strValus = "";
            // A failed connection returns before the try block, so neither rollback nor the
            // finally block's CloseConnection runs on this path.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;//初始化连接
            try
            {
                Command = m_UserInfo.CreateCommand();
                // The transaction is attached to the single command reused for every statement, so
                // each statement below must clear the parameter list before adding its own.
                Transaction = m_UserInfo.BeginTransaction();
                Command.Transaction = Transaction;
                int intUserNum = 1;
                // The next local user number is computed once before the loop. Example: a stored
                // maximum of 41 gives 42 for the first inserted person and 43 for the next; an
                // empty table makes Max return NULL, which arrives as DBNull, so numbering starts
                // at 1.
                Command.CommandText = "select Max(UserNum) from tbUserInfo";
                object obj = Command.ExecuteScalar();
                if (obj != null && obj != DBNull.Value && obj.ToString().Trim() != "")
                    intUserNum = int.Parse(obj.ToString()) + 1;
                //
                foreach (DataRow dr in ds.Tables["tbRegUserInfo"].Rows)
                {
                    // Missing named table makes Tables["tbRegUserInfo"] return null, and the
                    // resulting exception is caught below and rolls everything back.
                    strIDTypeNum = dr["IDTypeNum"].ToString();  //证件类型
                    // int.Parse normalises the type code before the zero prefix: "1" and "01" both
                    // become "001", while "10" becomes "0010". A non-numeric or empty value throws
                    // and rolls back the whole batch.
                    strIDTypeNum = "00" + int.Parse(strIDTypeNum).ToString();
                    //
                    string strCard_1 = "", strCard_2 = "";  //两种证件号码
                    // For type "001" both card forms are searched: an 18-character value is kept
                    // as IDCard2 and its ConvertIDCard form becomes IDCard1, otherwise the raw
                    // value is IDCard1 and the converted one IDCard2. Either stored form then
                    // matches.
                    if (strIDTypeNum == "001")
                    {
                        if (dr["IDCard"].ToString().Trim().Length == 18)
                        {
                            strCard_1 = this.ConvertIDCard(dr["IDCard"].ToString().Trim());
                            strCard_2 = dr["IDCard"].ToString().Trim();
                        }
                        else
                        {
                            strCard_1 = dr["IDCard"].ToString().Trim();
                            strCard_2 = this.ConvertIDCard(dr["IDCard"].ToString().Trim());
                        }
                    }
                    else
                        strCard_2 = dr["IDCard"].ToString().Trim();

                    // A person counts as already present when the name matches and the stored
                    // IDCard equals either of the two prepared forms.
                    Command.CommandText = "Select count(*) from tbUserInfo where UserName=@UserName and (IDCard=@IDCard1 or IDCard=@IDCard2)";
                    Command.Parameters.Clear();
                    Command.Parameters.Add(this.m_UserInfo.CreateParamter("@UserName", dr["UserName"], -1));
                    Command.Parameters.Add(this.m_UserInfo.CreateParamter("@IDCard1", strCard_1, -1));
                    Command.Parameters.Add(this.m_UserInfo.CreateParamter("@IDCard2", strCard_2, -1));
                    obj = Command.ExecuteScalar();
                    Command.Parameters.Clear();
                    // For a person already present only IsBackUp, taken from CaseStatusNum, and
                    // IsSelect are written; every other stored column keeps its local value.
                    if (int.Parse(obj.ToString()) > 0)
                    {
                        Command.CommandText = "update tbUserInfo set IsBackUp=@IsBackUp,IsSelect=1 where (IDCard=@IDCard1 or IDCard=@IDCard2) and UserName=@UserName";
                        Command.Parameters.Add(this.m_UserInfo.CreateParamter("@IsBackUp", dr["CaseStatusNum"], -1));
                        Command.Parameters.Add(this.m_UserInfo.CreateParamter("@IDCard1", strCard_1, -1));
                        Command.Parameters.Add(this.m_UserInfo.CreateParamter("@IDCard2", strCard_2, -1));
                        Command.Parameters.Add(this.m_UserInfo.CreateParamter("@UserName", dr["UserName"], -1));
                        Command.ExecuteNonQuery();
                        Command.Parameters.Clear();
                    }
                    else
                    {
                        // strIDTypeNum is reused here as the insert template: {0} receives the
                        // column list and {1} the parameter names, while IsSelect and DepartNum
                        // get the fixed values 1 and -1.
                        strIDTypeNum = "insert into tbUserInfo({0},IsBackUp,IsSelect,DepartNum) values({1},@IsBackUp,1,-1)";

                        strColumns = "";
                        strValus = "";
                        //开始插入本地数据库
                        foreach (DataColumn col in dr.Table.Columns)
                        {
                            // These eleven server-side columns are left out of the insert; the
                            // same list is repeated in the parameter loop below, and both lists
                            // must stay identical or placeholders and parameters will no longer
                            // match.
                            if (string.Compare(col.ColumnName, "ServerUserNum", true) == 0) continue;
                            if (string.Compare(col.ColumnName, "CorpID", true) == 0) continue;
                            if (string.Compare(col.ColumnName, "UserID", true) == 0) continue;
                            if (string.Compare(col.ColumnName, "CaseStatusNum", true) == 0) continue;
                            if (string.Compare(col.ColumnName, "CaseDate", true) == 0) continue;
                            if (string.Compare(col.ColumnName, "ProvinceCensorID", true) == 0) continue;
                            if (string.Compare(col.ColumnName, "CityCensorID", true) == 0) continue;
                            if (string.Compare(col.ColumnName, "CorpName", true) == 0) continue;
                            if (string.Compare(col.ColumnName, "CorpCode", true) == 0) continue;
                            if (string.Compare(col.ColumnName, "IsRegUser", true) == 0) continue;
                            if (string.Compare(col.ColumnName, "ReceiveDate", true) == 0) continue;
                            // Each remaining column name is validated and upper-cased; an invalid
                            // name throws and rolls back the transaction.
                            string strColName = CheckInsertColumnName(col.ColumnName);
                            // Only Memo is wrapped in brackets in the column list; its placeholder
                            // stays @MEMO without brackets.
                            if (string.Compare(col.ColumnName, "Memo", true) == 0)
                                strColumns = strColumns + ",[" + strColName + "]";
                            else
                                strColumns = strColumns + "," + strColName;
                            strValus = strValus + ",@" + strColName;
                        }
                        // Substring(1) drops the leading comma. If every column were skipped the
                        // strings would be empty and Substring(1) would throw, which the catch
                        // turns into a rollback.
                        strColumns = strColumns.Substring(1);
                        strValus = strValus.Substring(1);
                        // Example: for columns UserNum, UserName and Memo the text becomes insert
                        // into tbUserInfo(USERNUM,USERNAME,[MEMO],IsBackUp,IsSelect,DepartNum)
                        // values(@USERNUM,@USERNAME,@MEMO,@IsBackUp,1,-1).
                        strIDTypeNum = string.Format(strIDTypeNum, strColumns, strValus);
                        Command.CommandText = strIDTypeNum;
                        Command.Parameters.Clear();
                        //
                        strColumns = "TECHTITLENUM,NATIONNUM,EDULEVELNUM,IDTYPENUM,WORKTHINGNUM,CLANNUM";
                        // Parameters are built in a second pass over the same columns; their
                        // names, "@" plus the upper-cased column name, match the placeholders
                        // produced by CheckInsertColumnName above.
                        foreach (DataColumn col in dr.Table.Columns)
                        {
                            if (string.Compare(col.ColumnName, "ServerUserNum", true) == 0) continue;
                            if (string.Compare(col.ColumnName, "CorpID", true) == 0) continue;
                            if (string.Compare(col.ColumnName, "UserID", true) == 0) continue;
                            if (string.Compare(col.ColumnName, "CaseStatusNum", true) == 0) continue;
                            if (string.Compare(col.ColumnName, "CaseDate", true) == 0) continue;
                            if (string.Compare(col.ColumnName, "ProvinceCensorID", true) == 0) continue;
                            if (string.Compare(col.ColumnName, "CityCensorID", true) == 0) continue;
                            if (string.Compare(col.ColumnName, "CorpName", true) == 0) continue;
                            if (string.Compare(col.ColumnName, "CorpCode", true) == 0) continue;
                            if (string.Compare(col.ColumnName, "IsRegUser", true) == 0) continue;
                            if (string.Compare(col.ColumnName, "ReceiveDate", true) == 0) continue;
                            // The third argument to CreateParamter is chosen by column type: 1 for
                            // byte arrays, 2 for DateTime and -1 for everything else; the
                            // tbRegThing statements below use the same 2 for their dates.
                            if (col.DataType == typeof(byte[]))
                            {
                                Command.Parameters.Add(this.m_UserInfo.CreateParamter("@" + col.ColumnName.ToUpper(), dr[col.ColumnName], 1));
                            }
                            else if (col.DataType == typeof(DateTime))
                            {
                                Command.Parameters.Add(this.m_UserInfo.CreateParamter("@" + col.ColumnName.ToUpper(), dr[col.ColumnName], 2));
                            }
                            else
                            {
                                // The server's UserNum is never stored; the locally counted
                                // intUserNum replaces it so numbering continues from the local
                                // maximum.
                                if (col.ColumnName.ToUpper() == "USERNUM")  //人员编号
                                {
                                    Command.Parameters.Add(this.m_UserInfo.CreateParamter("@" + col.ColumnName.ToUpper(), intUserNum, -1));
                                }
                                else if (strColumns.Contains(col.ColumnName.ToUpper()))
                                {
                                    // Contains is a substring test on the comma-joined list, so
                                    // any column whose upper-cased name occurs inside that text
                                    // takes this branch, for example NATIONNUM.
                                    Command.Parameters.Add(this.m_UserInfo.CreateParamter("@" + col.ColumnName.ToUpper(), GetEIDicNum(dr[col.ColumnName].ToString()), -1));
                                }
                                else
                                {
                                    Command.Parameters.Add(this.m_UserInfo.CreateParamter("@" + col.ColumnName.ToUpper(), dr[col.ColumnName], -1));
                                }
                            }
                        }
                        // @IsBackUp is added last, after one parameter per kept column, matching
                        // the extra placeholder in the template.
                        Command.Parameters.Add(this.m_UserInfo.CreateParamter("@IsBackUp", dr["CaseStatusNum"], -1));
                        Command.ExecuteNonQuery();
                        Command.Parameters.Clear();
                        // The counter advances only after an insert, so people who were merely
                        // updated do not consume a number.
                        intUserNum += 1;
                    }
                }   //备案注册人员信息
                //开始进入注册人员循环
                foreach (DataRow dr in ds.Tables["tbRegUserDetail"].Rows)
                {
                    // Registration details are matched against tbUserInfo after the first pass,
                    // and because both passes share the transaction, people inserted above are
                    // already visible here.
                    string strCard_1 = "", strCard_2 = "";  //证件号码
                    string strUserNum = "", strRegEngineerTypeNum = "";  //人员编号
                    // Unlike the first pass, no ID type is checked: both card forms are always
                    // prepared from PersonIDCard.
                    if (dr["PersonIDCard"].ToString().Trim().Length == 18)
                    {
                        strCard_1 = this.ConvertIDCard(dr["PersonIDCard"].ToString().Trim());
                        strCard_2 = dr["PersonIDCard"].ToString().Trim();
                    }
                    else
                    {
                        strCard_1 = dr["PersonIDCard"].ToString().Trim();
                        strCard_2 = this.ConvertIDCard(dr["PersonIDCard"].ToString().Trim());
                    }
                    // The person is looked up by name and either card form; a detail row with no
                    // matching person is skipped without an error.
                    Command.CommandText = "Select UserNum from tbUserInfo where UserName=@UserName and (IDCard=@IDCard1 or IDCard=@IDCard2)";
                    Command.Parameters.Clear();
                    Command.Parameters.Add(this.m_UserInfo.CreateParamter("@UserName", dr["PersonName"], -1));
                    Command.Parameters.Add(this.m_UserInfo.CreateParamter("@IDCard1", strCard_1, -1));
                    Command.Parameters.Add(this.m_UserInfo.CreateParamter("@IDCard2", strCard_2, -1));
                    obj = Command.ExecuteScalar();
                    Command.Parameters.Clear();
                    if (obj != null && obj != DBNull.Value && obj.ToString().Trim() != "")
                        strUserNum = obj.ToString();
                    else
                        continue;
                    //专业
                    Command.CommandText = "Select RegEngineerTypeNum from tbRegEngineerTypeDic where SpecialtyTypeNum=@SpecialtyTypeNum";
                    // The parameter list was cleared just after the previous lookup, so this query
                    // carries only the specialty code.
                    Command.Parameters.Add(this.m_UserInfo.CreateParamter("@SpecialtyTypeNum", dr["SpecialtyTypeNum"].ToString(), -1));
                    obj = Command.ExecuteScalar();
                    Command.Parameters.Clear();
                    // A specialty that has no entry in tbRegEngineerTypeDic also skips the row,
                    // leaving any existing tbRegThing data for that person unchanged.
                    if (obj != null && obj != DBNull.Value)
                        strRegEngineerTypeNum = obj.ToString();
                    else
                        continue;

                    //
                    Command.CommandText = "Select count(*) from tbRegThing where UserNum=@UserNum and RegEngineerTypeNum=@RegEngineerTypeNum";
                    // One registration row is kept per person and engineer type; the count decides
                    // between updating it and inserting it.
                    Command.Parameters.Add(this.m_UserInfo.CreateParamter("@UserNum", strUserNum, -1));
                    Command.Parameters.Add(this.m_UserInfo.CreateParamter("@RegEngineerTypeNum", strRegEngineerTypeNum, -1));
                    obj = Command.ExecuteScalar();
                    Command.Parameters.Clear();
                    // An existing registration gets the certificate number, seal number and both
                    // dates refreshed and is marked with IsDownRegUser=1.
                    if (int.Parse(obj.ToString()) > 0)
                    {
                        Command.CommandText = "update tbRegThing set IsDownRegUser=1,RegCertNum=@RegCertNum,RegSealNum=@RegSealNum,GetCertDate=@GetCertDate,AvailabilityDate=@AvailabilityDate where UserNum=@UserNum and RegEngineerTypeNum=@RegEngineerTypeNum";
                        Command.Parameters.Add(this.m_UserInfo.CreateParamter("@RegCertNum", dr["CertNum"], -1));
                        Command.Parameters.Add(this.m_UserInfo.CreateParamter("@RegSealNum", dr["StampNum"], -1));
                        Command.Parameters.Add(this.m_UserInfo.CreateParamter("@GetCertDate", dr["AwardDate"], 2));
                        Command.Parameters.Add(this.m_UserInfo.CreateParamter("@AvailabilityDate", dr["RegValidDate"], 2));
                        Command.Parameters.Add(this.m_UserInfo.CreateParamter("@UserNum", strUserNum, -1));
                        Command.Parameters.Add(this.m_UserInfo.CreateParamter("@RegEngineerTypeNum", strRegEngineerTypeNum, -1));
                        Command.ExecuteNonQuery();
                        Command.Parameters.Clear();
                    }
                    else
                    {
                        // strIDTypeNum is reused again, this time holding a fixed insert statement
                        // for a new registration already marked IsDownRegUser=1.
                        strIDTypeNum = "insert into tbRegThing(UserNum,RegEngineerTypeNum,RegCertNum,RegSealNum,GetCertDate,AvailabilityDate,IsDownRegUser) values(@UserNum,@RegEngineerTypeNum,@RegCertNum,@RegSealNum,@GetCertDate,@AvailabilityDate,1)";

                        Command.CommandText = strIDTypeNum;
                        Command.Parameters.Add(this.m_UserInfo.CreateParamter("@UserNum", strUserNum, -1));
                        Command.Parameters.Add(this.m_UserInfo.CreateParamter("@RegEngineerTypeNum", strRegEngineerTypeNum, -1));
                        Command.Parameters.Add(this.m_UserInfo.CreateParamter("@RegCertNum", dr["CertNum"], -1));
                        Command.Parameters.Add(this.m_UserInfo.CreateParamter("@RegSealNum", dr["StampNum"], -1));
                        Command.Parameters.Add(this.m_UserInfo.CreateParamter("@GetCertDate", dr["AwardDate"], 2));
                        Command.Parameters.Add(this.m_UserInfo.CreateParamter("@AvailabilityDate", dr["RegValidDate"], 2));
                        Command.ExecuteNonQuery();
                        Command.Parameters.Clear();
                    }
                }
                // The commit is reached only after both passes finish, so a failure on any row
                // discards every change from this call.
                Transaction.Commit();
                return true;
            }
            catch (Exception E)
            {
                // Transaction is still null when BeginTransaction itself threw, so rollback is
                // attempted only once it exists.
                if (Transaction != null)
                    Transaction.Rollback();
                strErrMsg = E.Message;
                return false;
            }
            finally
            {
                // The finally block runs after the successful return as well, so the command and
                // transaction are disposed and the shared connection closed on every path that got
                // past InitConnection.
                if (Command != null) Command.Dispose();
                if (Transaction != null) Transaction.Dispose();
                m_UserInfo.CloseConnection();
                Transaction = null;
                Command = null;
            }
        }
        /// <summary>
        /// 异步获取人员信息(人员、注册)
        /// </summary>
        /// <param name="tempQEIDownLoadDataState"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool DownLoadBJCorpUserInfo(QEIDownLoadDataState tempQEIDownLoadDataState, out string strErrMsg)
        {
            // Returns true as soon as the asynchronous request is started; the real outcome
            // arrives later in the state object, which the caller must poll until IsEnd is set.
            strErrMsg = "";
            // Only an empty string is rejected; a null address is not equal to "" and passes on to
            // GetEIReceiveService.
            if (m_UserInfo.ServerIP == "")
            {
                strErrMsg = "服务器地址为空！";
                return false;
            }
            string strUserName = "YOUR_SERVICE_USER";
            // The password is sent as Base64 of its bytes under Encoding.Default, the machine's
            // ANSI code page, so the bytes of any non-ASCII character depend on the machine that
            // runs this.
            string strUserPWD = Convert.ToBase64String(Encoding.Default.GetBytes("YOUR_SERVICE_PASSWORD"));
            EIReceiveService.EIReceiveService tempEIReceiveService = null;
            // The proxy comes back through the out parameter; if it were null, the subscription
            // below would throw and the catch would report it as a connection failure.
            this.GetEIReceiveService(m_UserInfo.ServerIP, out tempEIReceiveService);
            try
            {
                // The handler is attached before the call starts so the completion cannot be
                // missed; that handler then owns and disposes this proxy.
                tempEIReceiveService.GetBJCorpCaseUserAndRegUserInfoCompleted += new GetBJCorpCaseUserAndRegUserInfoCompletedEventHandler(tempEIReceiveService_GetBJCorpCaseUserAndRegUserInfoCompleted);
                // The company's full code, name and short code identify whose records to return,
                // and the state object rides along as the user token the handler reads back.
                tempEIReceiveService.GetBJCorpCaseUserAndRegUserInfoAsync(strUserName, strUserPWD, m_UserInfo.FullCorpCode, m_UserInfo.CorpName, m_UserInfo.CorpCode, tempQEIDownLoadDataState);
                return true;
            }
            catch (Exception)
            {
                // Only errors raised while starting the request land here; errors during the call
                // itself reach the handler through e.Error.
                if (tempEIReceiveService != null) tempEIReceiveService.Dispose();
                tempEIReceiveService = null;
                strErrMsg = "无法连接主管部门远程服务器！";
                return false;
            }
            finally
            {
            }
        }
        //异步获取人员信息(人员、注册)
        private void tempEIReceiveService_GetBJCorpCaseUserAndRegUserInfoCompleted(object sender, GetBJCorpCaseUserAndRegUserInfoCompletedEventArgs e)
        {
            //释放对象
            EIReceiveService.EIReceiveService myService = sender as EIReceiveService.EIReceiveService;
            // The proxy from DownLoadBJCorpUserInfo is disposed here, whatever the outcome below.
            myService.Dispose();
            myService = null;
            //对象状态
            QEIDownLoadDataState state = e.UserState as QEIDownLoadDataState;
            //错误处理
            if (e.Error != null)
            {
                state.ErrMsg = e.Error.Message;
                state.IsEnd = true;
                state.Result = false;
                return;
            }
            // As in the other handlers, any code other than 1 has already made Result false before
            // the message is copied.
            state.Result = e.Result == 1;
            if (e.Result != 1)
            {
                state.ErrMsg = e.strErrMsg;
                state.IsEnd = true;
                return;
            }
            if (e.strOutData == null)
            {
                // A null payload here is reported as missing or unapproved filing information
                // rather than a generic empty result.
                state.ErrMsg = "没有上报备案信息或备案信息审核未通过，请先上报备案信息！";
                state.IsEnd = true;
                state.Result = false;
                return;
            }
            //
            string strErrMsg = "";
            DataSet ds = m_UserInfo.DecompressDataSet(e.strOutData, out strErrMsg);
            // An empty first table gets the same filing message as a null payload.
            if (ds == null || ds.Tables[0].Rows.Count <= 0)
            {
                state.ErrMsg = "没有上报备案信息或备案信息审核未通过，请先上报备案信息！";
                state.IsEnd = true;
                state.Result = false;
                return;
            }
            // The decompressed data is merged by UpdateCorpCaseUserAndRegUserInfo; its message is
            // appended to the save-error text on failure.
            if (!this.UpdateCorpCaseUserAndRegUserInfo(ds, out strErrMsg))
            {
                state.ErrMsg = "保存人员备案状态时报错：" + strErrMsg;
                state.IsEnd = true;
                state.Result = false;
            }
            else
            {
                state.Result = true;
                state.ErrMsg = "获取备案人员、注册人员、资质证书信息成功！" + strErrMsg;
                state.IsEnd = true;
            }
        }
        //异步获取人员备案信息
        private void tempEIReceiveService_GetCorpCaseStatusCompleted2(object sender, GetCorpCaseStatusCompletedEventArgs e)
        {
            //释放对象
            EIReceiveService.EIReceiveService myService = sender as EIReceiveService.EIReceiveService;
            // This handler merges its payload with UpdateCorpUserInfo, which first clears the
            // filing flags on every local person.
            myService.Dispose();
            myService = null;

            QEIDownLoadDataState state = e.UserState as QEIDownLoadDataState;
            //错误处理
            if (e.Error != null)
            {
                state.ErrMsg = e.Error.Message;
                state.IsEnd = true;
                state.Result = false;
                return;
            }
            // Result is decided from the code before the payload checks, which then turn it false
            // for a missing or empty payload.
            state.Result = e.Result == 1;
            if (e.Result != 1)
            {
                state.ErrMsg = e.strErrMsg;
                state.IsEnd = true;
                return;
            }
            if (e.strOutData == null)
            {
                state.ErrMsg = "没有数据返回！";
                state.IsEnd = true;
                state.Result = false;
                return;
            }
            //
            string strErrMsg = "";
            DataSet ds = m_UserInfo.DecompressDataSet(e.strOutData, out strErrMsg);
            // As in the other handlers, only the first table's row count decides whether there is
            // data to merge.
            if (ds == null || ds.Tables[0].Rows.Count <= 0)
            {
                state.ErrMsg = "没有数据返回！";
                state.IsEnd = true;
                state.Result = false;
                return;
            }
            // A failed save keeps Result false and prefixes the update method's message with the
            // save-error text.
            if (!this.UpdateCorpUserInfo(ds, out strErrMsg))
            {
                state.ErrMsg = "保存备案状态时报错：" + strErrMsg;
                state.IsEnd = true;
                state.Result = false;
            }
            else
            {
                state.Result = true;
                state.ErrMsg = "获取备案人员信息成功！" + strErrMsg;
                state.IsEnd = true;
            }
        }
        //更新人员信息
        public bool UpdateCorpUserInfo(DataSet ds, out string strErrMsg)
        {
            // Same person merge as the first pass of UpdateCorpRegUserInfo2, but it reads the
            // table named tbUserInfo, first clears the filing flags on all local people, and
            // checks IDTypeNum when updating. Returns false with a message on connection failure
            // or any exception.
            strErrMsg = "";
            BelralinCommand Command = null;
            BelralinTransaction Transaction = null;
            string strIDTypeNum = "";
            string strColumns = "";
            string strValus = "";
            // As above, a failed connection returns before the try block, so nothing needs rolling
            // back or closing.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;//初始化连接
            try
            {
                Command = m_UserInfo.CreateCommand();
                Transaction = m_UserInfo.BeginTransaction();
                Command.Transaction = Transaction;
                // Every local person loses IsBackUp and IsSelect first, so after the commit only
                // people present in this download carry the flags.
                Command.CommandText = "update tbUserInfo set IsBackUp=null,IsSelect=null";
                Command.ExecuteNonQuery();
                int intUserNum = 1;
                // Numbering works as in UpdateCorpRegUserInfo2: the stored maximum plus one, or 1
                // when the table is empty.
                Command.CommandText = "select Max(UserNum) from tbUserInfo";
                object obj = Command.ExecuteScalar();
                if (obj != null && obj != DBNull.Value && obj.ToString().Trim() != "")
                    intUserNum = int.Parse(obj.ToString()) + 1;
                //
                string strCard_1 = "", strCard_2 = "";  //证件号码
                // The card variables live outside the loop and are reset at the top of each row so
                // values from the previous person cannot carry over.
                foreach (DataRow dr in ds.Tables["tbUserInfo"].Rows)
                {
                    strIDTypeNum = dr["IDTypeNum"].ToString();  //证件类型
                    // Same normalisation as before: "1" becomes "001"; a non-numeric value throws
                    // and rolls back the batch.
                    strIDTypeNum = "00" + int.Parse(strIDTypeNum).ToString();
                    //
                    strCard_1 = "";
                    strCard_2 = "";
                    if (strIDTypeNum == "001")
                    {
                        if (dr["IDCard"].ToString().Trim().Length == 18)
                        {
                            strCard_1 = this.ConvertIDCard(dr["IDCard"].ToString().Trim());
                            strCard_2 = dr["IDCard"].ToString().Trim();
                        }
                        else
                        {
                            strCard_1 = dr["IDCard"].ToString().Trim();
                            strCard_2 = this.ConvertIDCard(dr["IDCard"].ToString().Trim());
                        }
                    }
                    else
                        strCard_2 = dr["IDCard"].ToString().Trim();

                    // The existence check matches on name and card only, without the ID type.
                    Command.CommandText = "Select count(*) from tbUserInfo where UserName=@UserName and (IDCard=@IDCard1 or IDCard=@IDCard2)";
                    Command.Parameters.Clear();
                    Command.Parameters.Add(this.m_UserInfo.CreateParamter("@UserName", dr["UserName"], -1));
                    Command.Parameters.Add(this.m_UserInfo.CreateParamter("@IDCard1", strCard_1, -1));
                    Command.Parameters.Add(this.m_UserInfo.CreateParamter("@IDCard2", strCard_2, -1));
                    obj = Command.ExecuteScalar();
                    Command.Parameters.Clear();
                    if (int.Parse(obj.ToString()) > 0)
                    {
                        // Unlike the count above, this update also requires the stored IDTypeNum
                        // to equal the normalised code, so a person counted as present but stored
                        // with another type is left unchanged.
                        Command.CommandText = "update tbUserInfo set IsBackUp=@IsBackUp,IsSelect=1 where IDTypeNum=@IDTypeNum and (IDCard=@IDCard1 or IDCard=@IDCard2) and UserName=@UserName";
                        Command.Parameters.Add(this.m_UserInfo.CreateParamter("@IsBackUp", dr["CaseStatusNum"], -1));
                        Command.Parameters.Add(this.m_UserInfo.CreateParamter("@IDTypeNum", strIDTypeNum, -1));
                        Command.Parameters.Add(this.m_UserInfo.CreateParamter("@IDCard1", strCard_1, -1));
                        Command.Parameters.Add(this.m_UserInfo.CreateParamter("@IDCard2", strCard_2, -1));
                        Command.Parameters.Add(this.m_UserInfo.CreateParamter("@UserName", dr["UserName"], -1));

                        Command.ExecuteNonQuery();
                        Command.Parameters.Clear();
                    }
                    else
                    {
                        // Insert template as in UpdateCorpRegUserInfo2: columns go into {0},
                        // parameter names into {1}, with IsSelect 1 and DepartNum -1.
                        strIDTypeNum = "insert into tbUserInfo({0},IsBackUp,IsSelect,DepartNum) values({1},@IsBackUp,1,-1)";

                        strColumns = "";
                        strValus = "";
                        //开始插入本地数据库
                        foreach (DataColumn col in dr.Table.Columns)
                        {
                            // These skipped columns must stay identical to the list in the
                            // parameter loop below so every placeholder gets exactly one
                            // parameter.
                            if (string.Compare(col.ColumnName, "ServerUserNum", true) == 0) continue;
                            if (string.Compare(col.ColumnName, "CorpID", true) == 0) continue;
                            if (string.Compare(col.ColumnName, "UserID", true) == 0) continue;
                            if (string.Compare(col.ColumnName, "CaseStatusNum", true) == 0) continue;
                            if (string.Compare(col.ColumnName, "CaseDate", true) == 0) continue;
                            if (string.Compare(col.ColumnName, "ProvinceCensorID", true) == 0) continue;
                            if (string.Compare(col.ColumnName, "CityCensorID", true) == 0) continue;
                            if (string.Compare(col.ColumnName, "CorpName", true) == 0) continue;
                            if (string.Compare(col.ColumnName, "CorpCode", true) == 0) continue;
                            if (string.Compare(col.ColumnName, "IsRegUser", true) == 0) continue;
                            if (string.Compare(col.ColumnName, "ReceiveDate", true) == 0) continue;
                            string strColName = CheckInsertColumnName(col.ColumnName);
                            if (string.Compare(col.ColumnName, "Memo", true) == 0)
                                strColumns = strColumns + ",[" + strColName + "]";
                            else
                                strColumns = strColumns + "," + strColName;
                            strValus = strValus + ",@" + strColName;
                        }
                        // Dropping the leading comma throws when no column remains, which rolls
                        // back the transaction.
                        strColumns = strColumns.Substring(1);
                        strValus = strValus.Substring(1);
                        strIDTypeNum = string.Format(strIDTypeNum, strColumns, strValus);
                        Command.CommandText = strIDTypeNum;
                        Command.Parameters.Clear();
                        //
                        strColumns = "TECHTITLENUM,NATIONNUM,EDULEVELNUM,IDTYPENUM,WORKTHINGNUM,CLANNUM";
                        foreach (DataColumn col in dr.Table.Columns)
                        {
                            if (string.Compare(col.ColumnName, "ServerUserNum", true) == 0) continue;
                            if (string.Compare(col.ColumnName, "CorpID", true) == 0) continue;
                            if (string.Compare(col.ColumnName, "UserID", true) == 0) continue;
                            if (string.Compare(col.ColumnName, "CaseStatusNum", true) == 0) continue;
                            if (string.Compare(col.ColumnName, "CaseDate", true) == 0) continue;
                            if (string.Compare(col.ColumnName, "ProvinceCensorID", true) == 0) continue;
                            if (string.Compare(col.ColumnName, "CityCensorID", true) == 0) continue;
                            if (string.Compare(col.ColumnName, "CorpName", true) == 0) continue;
                            if (string.Compare(col.ColumnName, "CorpCode", true) == 0) continue;
                            if (string.Compare(col.ColumnName, "IsRegUser", true) == 0) continue;
                            if (string.Compare(col.ColumnName, "ReceiveDate", true) == 0) continue;
                            if (col.DataType == typeof(byte[]))
                            {
                                Command.Parameters.Add(this.m_UserInfo.CreateParamter("@" + col.ColumnName.ToUpper(), dr[col.ColumnName], 1));
                            }
                            else if (col.DataType == typeof(DateTime))
                            {
                                Command.Parameters.Add(this.m_UserInfo.CreateParamter("@" + col.ColumnName.ToUpper(), dr[col.ColumnName], 2));
                            }
                            else
                            {
                                if (col.ColumnName.ToUpper() == "USERNUM")  //人员编号
                                {
                                    // The server's user number is replaced by the local counter.
                                    Command.Parameters.Add(this.m_UserInfo.CreateParamter("@" + col.ColumnName.ToUpper(), intUserNum, -1));
                                }
                                else if (strColumns.Contains(col.ColumnName.ToUpper()))
                                {
                                    Command.Parameters.Add(this.m_UserInfo.CreateParamter("@" + col.ColumnName.ToUpper(), GetEIDicNum(dr[col.ColumnName].ToString()), -1));
                                }
                                else
                                {
                                    Command.Parameters.Add(this.m_UserInfo.CreateParamter("@" + col.ColumnName.ToUpper(), dr[col.ColumnName], -1));
                                }
                            }
                        }
                        // No clear follows this insert; the next row's Parameters.Clear before its
                        // lookup empties the list instead.
                        Command.Parameters.Add(this.m_UserInfo.CreateParamter("@IsBackUp", dr["CaseStatusNum"], -1));
                        Command.ExecuteNonQuery();

                        // Only inserted people advance the counter.
                        intUserNum += 1;
                    }
                }
                // The commit covers both the flag reset and every row, so a failure on any row
                // also restores the flags cleared at the start.
                Transaction.Commit();
                return true;
            }
            catch (Exception E)
            {
                if (Transaction != null)
                    Transaction.Rollback();
                strErrMsg = E.Message;
                return false;
            }
            finally
            {
                // Runs on success and failure alike, releasing the command and transaction and
                // closing the shared connection.
                if (Command != null) Command.Dispose();
                if (Transaction != null) Transaction.Dispose();
                m_UserInfo.CloseConnection();
                Transaction = null;
                Command = null;
            }
        }
        /// <summary>
        /// 异步获取人员信息(人员、证书)
        /// </summary>
        /// <param name="tempQEIDownLoadDataState"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool DownLoadBJCorpUserAndCertInfo(QEIDownLoadDataState tempQEIDownLoadDataState, out string strErrMsg)
        {
            // Starts the person-and-certificate download and returns true once the request is
            // sent; the handler fills the state object later.
            strErrMsg = "";
            // Only an empty string is rejected; a null address passes through.
            if (m_UserInfo.ServerIP == "")
            {
                strErrMsg = "服务器地址为空！";
                return false;
            }
            string strUserName = "YOUR_SERVICE_USER";
            // Same credential handling as DownLoadBJCorpUserInfo: Base64 of the bytes under the
            // machine's default code page.
            string strUserPWD = Convert.ToBase64String(Encoding.Default.GetBytes("YOUR_SERVICE_PASSWORD"));
            EIReceiveService.EIReceiveService tempEIReceiveService = null;
            // A proxy left null by GetEIReceiveService makes the subscription throw, which the
            // catch reports as a connection failure.
            this.GetEIReceiveService(m_UserInfo.ServerIP, out tempEIReceiveService);
            try
            {
                // The handler is attached before the call so it always receives the completion and
                // disposes the proxy.
                tempEIReceiveService.GetCorpUserAndCertInfoCompleted += new GetCorpUserAndCertInfoCompletedEventHandler(tempEIReceiveService_GetCorpUserAndCertInfoCompleted);
                // Only the full company code identifies the company for this request, with the
                // state object as the user token.
                tempEIReceiveService.GetCorpUserAndCertInfoAsync(strUserName, strUserPWD, m_UserInfo.FullCorpCode, tempQEIDownLoadDataState);
                return true;
            }
            catch (Exception)
            {
                // Only failures while starting the request are handled here; later failures arrive
                // through e.Error.
                if (tempEIReceiveService != null) tempEIReceiveService.Dispose();
                tempEIReceiveService = null;
                strErrMsg = "无法连接主管部门远程服务器！";
                return false;
            }
            finally
            {
            }
        }
        //异步获取人员信息(人员、证书)
        private void tempEIReceiveService_GetCorpUserAndCertInfoCompleted(object sender, GetCorpUserAndCertInfoCompletedEventArgs e)
        {
            //释放对象
            EIReceiveService.EIReceiveService myService = sender as EIReceiveService.EIReceiveService;
            // The proxy created in DownLoadBJCorpUserAndCertInfo is released before the result is
            // examined.
            myService.Dispose();
            myService = null;
            //对象状态
            QEIDownLoadDataState state = e.UserState as QEIDownLoadDataState;
            //错误处理
            if (e.Error != null)
            {
                state.ErrMsg = e.Error.Message;
                state.IsEnd = true;
                state.Result = false;
                return;
            }
            // A code other than 1 leaves Result false and copies the server message before
            // returning.
            state.Result = e.Result == 1;
            if (e.Result != 1)
            {
                state.ErrMsg = e.strErrMsg;
                state.IsEnd = true;
                return;
            }
            if (e.strOutData == null)
            {
                state.ErrMsg = "没有数据返回！";
                state.IsEnd = true;
                state.Result = false;
                return;
            }
            //
            string strErrMsg = "";
            DataSet ds = m_UserInfo.DecompressDataSet(e.strOutData, out strErrMsg);
            // An empty first table is treated like a missing payload.
            if (ds == null || ds.Tables[0].Rows.Count <= 0)
            {
                state.ErrMsg = "没有数据返回！";
                state.IsEnd = true;
                state.Result = false;
                return;
            }
            // UpdateCorpUserAndCertInfo performs the merge; its message follows the save-error
            // prefix on failure.
            if (!this.UpdateCorpUserAndCertInfo(ds, out strErrMsg))
            {
                state.ErrMsg = "保存人员、证书信息时报错：" + strErrMsg;
                state.IsEnd = true;
                state.Result = false;
            }
            else
            {
                state.Result = true;
                state.ErrMsg = "获取人员和证书信息成功！" + strErrMsg;
                state.IsEnd = true;
            }
        }
        //列名只允许字母、数字和下划线
        private static string CheckInsertColumnName(string strName)
        {
            // A null or empty name throws, and inside the update methods that exception rolls back
            // the transaction.
            if (string.IsNullOrEmpty(strName))
                throw new ArgumentException("列名为空！");
            foreach (char c in strName)
            {
                // char.IsLetterOrDigit accepts any Unicode letter or digit, so non-ASCII letters
                // such as Chinese characters pass; spaces, brackets and punctuation throw.
                if (!char.IsLetterOrDigit(c) && c != '_')
                    throw new ArgumentException("列名无效：" + strName);
            }
            // The name is returned upper-cased, which the update methods rely on to match the "@"
            // plus ToUpper parameter names they create.
            return strName.ToUpper();
        }
    }
}
