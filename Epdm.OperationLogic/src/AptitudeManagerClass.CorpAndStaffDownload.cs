/*
 * Reads the print data for qualification reports, pulls corporate and staff records from a remote
 * EIReceiveService web service into the local database, and forwards cross-province personnel
 * applications to that service. Every database method opens m_UserInfo's connection, builds its
 * command and adapter through m_UserInfo, and closes both in a finally block. The corporate
 * download is synchronous: DownLoadCorpBasicInfo fetches and decompresses the data, then hands it
 * to UpdateCorpBasicInfo. The staff download is asynchronous: DownLoadStaffInfo only starts the
 * call, and the completion handler decompresses the reply, runs UpdateStaffInfo and reports the
 * outcome through the QEIDownLoadDataState object. Both update methods learn the local schema from
 * a select that fetches no needed rows, build insert statements from the columns both sides share,
 * and write inside a transaction that is rolled back on any exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Web.Services.Protocols;
using Epdm.OperationLogic.EIReceiveService;
using System.Web.Services;
using System.Windows.Forms;
using Microsoft.Win32;


namespace Epdm.OperationLogic
{
    public partial class AptitudeManagerClass
    {
        #region 资质报告打印相关方法

        /// <summary>
        /// 获取资质报告人员打印数据
        /// </summary>
        /// <returns></returns>
        public DataSet SurveyAptitudeTechUserPrintDataSet(string strID, out string strErrMsg)
        {
            // Start with an empty message so a successful call returns an empty string. A
            // connection failure below replaces it with InitConnection's own message.
            strErrMsg = "";
            DataSet tempDataSet = null;
            BelralinCommand tempBelralinCommand = null;
            BelralinDataAdapter tempBelralinDataAdapter = null;
            // Finds the people tied to this qualification through tbUserOwner rows whose KTECHTYPE
            // is 11 or 15, matched to tbUserInfo by name plus ID card. Sex and title names come
            // from the tbAptitudeTech row (t2); education and workstation names come from
            // tbUserInfo (t4). All dictionary joins are left joins, so a missing code yields a
            // null name instead of dropping the person.
            string tempSql0 = "select t4.UserNum,t4.UserName,t3.SexName,t4.BIRTHDAY,t4.IDCARD,t6.EDULEVELNAME,t4.LEARNSPECIALITY," +
                         " t5.TECHTITLENAME,t7.WORKSTATIONNAME,t4.SPECIALITYNAME,t4.FINISHSCHOOL,t4.GRADUATEDATE " +
                         "from tbUserOwner t1 " +
                         " join tbAptitudeTech        t2 on (t1.AptitudeNum  = t2.AptitudeNum and t1.TechNum = t2.TechNum) " +
                          "join tbUserInfo            t4 on (t2.UserName     = t4.UserName    and t2.IDCard  = t4.IDCard) " +
                         "left join tbsexdic         t3 on t2.sex           = t3.sexnum " +
                         "left join tbTECHTITLEdic   t5 on t2.TECHTITLEnum  = t5.TECHTITLEnum " +
                         "left join TBEDULEVELDIC    t6 on t4.EDULEVELNUM   = t6.EDULEVELNUM " +
                         "left join tbWORKSTATIONdic t7 on t4.WORKSTATIONnum= t7.WORKSTATIONnum " +
                         "where t1.AptitudeNum=@AptitudeNum and t1.KTECHTYPE in (11,15) ";
            // This query has no filter, so the tbworkhistory table in the result holds every row
            // of the local work-history table, not just the rows for this qualification's people.
            string tempSql1 = "select * from tbworkhistory";
            // Registered people of the qualification, linked by RegNum = UserNum. Unlike query 0,
            // every dictionary lookup here goes through tbUserInfo columns.
            string tempSql2 = @"select t2.UserNum,t2.UserName,t3.SexName,t2.BIRTHDAY,t2.IDCARD,t6.EDULEVELNAME,t2.LEARNSPECIALITY, 
                                   t5.TECHTITLENAME,t7.WORKSTATIONNAME,t2.SPECIALITYNAME,t2.FINISHSCHOOL,t2.GRADUATEDATE
                                    from tbAptitudeRegPeople t1
                                    join tbUserInfo            t2 on t1.RegNum             = t2.UserNum
                                    left join tbsexdic         t3 on t2.sex           = t3.sexnum 
                                    left join tbTECHTITLEdic   t5 on t2.TechTitleNum  = t5.TECHTITLEnum 
                                    left join TBEDULEVELDIC    t6 on t2.EDULEVELNUM   = t6.EDULEVELNUM 
                                    left join tbWORKSTATIONdic t7 on t2.WORKSTATIONnum= t7.WORKSTATIONnum
                                    where  t1.AptitudeNum=@AptitudeNum";

            //建立连接
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                // Returns before the try, so the adapter and command are never created and nothing
                // needs closing.
                return null;
            }
            try
            {
                tempBelralinCommand = m_UserInfo.CreateCommand();

                tempBelralinCommand.CommandText = tempSql0;
                // The @AptitudeNum parameter is added once. Later fills change only CommandText,
                // so tempSql2 binds the same value, while tempSql1 has no placeholder and leaves
                // the parameter unused.
                tempBelralinCommand.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID));
                tempBelralinDataAdapter = m_UserInfo.CreateDataAdapter(tempBelralinCommand);

                tempDataSet = new DataSet();

                // Each fill names its target table, so the caller can read the results by name:
                // tbUserInfo holds query 0, tbworkhistory holds query 1 and tbAptitudeRegPeople
                // holds query 2.
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataSet, "tbUserInfo");

                // The adapter and command are reused. Swapping the text before each fill is what
                // decides which table receives which query, so the three fills must stay in this
                // order.
                tempBelralinDataAdapter.SelectCommand.CommandText = tempSql1;
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataSet, "tbworkhistory");

                tempBelralinDataAdapter.SelectCommand.CommandText = tempSql2;
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataSet, "tbAptitudeRegPeople");

                // The return inside try still runs the finally block, which releases the adapter
                // and closes the connection.
                return tempDataSet;
            }
            catch (Exception ex)
            {
                // Any database error becomes a null result plus the exception text, so callers
                // must test for null before reading tables.
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (tempDataSet != null) tempDataSet.Dispose();
                if (tempBelralinCommand != null) tempBelralinCommand.Dispose();
                tempBelralinCommand = null;
                tempDataSet = null;
                // The adapter is released through m_UserInfo, and the connection is closed on the
                // success path, the error path and the early return alike.
                m_UserInfo.CloseDbDataAdapter(tempBelralinDataAdapter);
                m_UserInfo.CloseConnection();
                tempBelralinDataAdapter = null;
            }
        }





        /// <summary>
        /// 获取资质报告读卡器打印数据
        /// </summary>
        /// <returns></returns>
        public DataSet ReadAptitudeTechUserPrintDataSet(string strID, out string strErrMsg)
        {
            // Same flow as SurveyAptitudeTechUserPrintDataSet, but with only two tables and a
            // wider set of technician types.
            strErrMsg = "";
            DataSet tempDataSet = null;
            BelralinCommand tempBelralinCommand = null;
            BelralinDataAdapter tempBelralinDataAdapter = null;
            // Identical to the survey query except that KTECHTYPE also accepts 13 and 14, so four
            // owner types qualify.
            string tempSql0 = "select t4.UserNum,t4.UserName,t3.SexName,t4.BIRTHDAY,t4.IDCARD,t6.EDULEVELNAME,t4.LEARNSPECIALITY,"
                        + " t5.TECHTITLENAME,t7.WORKSTATIONNAME,t4.SPECIALITYNAME,t4.FINISHSCHOOL,t4.GRADUATEDATE "
                        + "from tbUserOwner t1 "
                        + " join tbAptitudeTech        t2 on (t1.AptitudeNum  = t2.AptitudeNum and t1.TechNum = t2.TechNum) "
                        + "join tbUserInfo            t4 on (t2.UserName     = t4.UserName    and t2.IDCard  = t4.IDCard) "
                        + "left join tbsexdic         t3 on t2.sex           = t3.sexnum "
                        + "left join tbTECHTITLEdic   t5 on t2.TECHTITLEnum  = t5.TECHTITLEnum "
                        + "left join TBEDULEVELDIC    t6 on t4.EDULEVELNUM   = t6.EDULEVELNUM "
                        + "left join tbWORKSTATIONdic t7 on t4.WORKSTATIONnum= t7.WORKSTATIONnum "
                        + "where t1.AptitudeNum=@AptitudeNum and t1.KTECHTYPE in (11,15,13,14)";
            // Work history is limited to users whose UserNum appears as a TechNum in this
            // qualification's owner rows of the same four types. It reuses the @AptitudeNum
            // parameter already on the command.
            string tempSql1 = "select * from tbworkhistory where UserNum in(select TechNum from tbUserOwner where AptitudeNum=@AptitudeNum and KTECHTYPE in (11,15,13,14))";

            //建立连接
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return null;
            }
            try
            {
                tempBelralinCommand = m_UserInfo.CreateCommand();

                tempBelralinCommand.CommandText = tempSql0;
                // One parameter serves both queries because the second fill changes only
                // CommandText.
                tempBelralinCommand.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID));
                tempBelralinDataAdapter = m_UserInfo.CreateDataAdapter(tempBelralinCommand);

                tempDataSet = new DataSet();
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataSet, "tbUserInfo");

                tempBelralinDataAdapter.SelectCommand.CommandText = tempSql1;
                // Filled into a table named tbworkhistory alongside tbUserInfo. Unlike the survey
                // variant, no tbAptitudeRegPeople table is produced.
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataSet, "tbworkhistory");

                return tempDataSet;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (tempDataSet != null) tempDataSet.Dispose();
                if (tempBelralinCommand != null) tempBelralinCommand.Dispose();
                tempBelralinCommand = null;
                tempDataSet = null;
                m_UserInfo.CloseDbDataAdapter(tempBelralinDataAdapter);
                m_UserInfo.CloseConnection();
                tempBelralinDataAdapter = null;
            }
        }


        #region 下载外网基本信息
        /// <summary>
        /// 从主管部门下载企业基本信息
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool DownLoadCorpBasicInfo(out string strErrMsg)
        {
            // Returns false with a message on any failure. True comes only from a successful
            // UpdateCorpBasicInfo.
            strErrMsg = "";
            // The check happens before any service proxy is created. Only an empty string is
            // rejected; whitespace passes.
            if (m_UserInfo.ServerIP == "")
            {
                strErrMsg = "服务器地址为空！";
                return false;
            }

            byte[] byteOut = null;
            DataSet ds = null;

            // Starts at -1 so the value differs from 1, the success code checked below.
            int intRult = -1;

            // The account number and control string are sent with every call in this file.
            // strControl is the Base64 form of a fixed text encoded with Encoding.Default.
            string strUserNum = "SERVICE_USER";
            string strControl = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes("SERVICE_USER@service.example"));
            EIReceiveService.EIReceiveService tempEIReceiveService = null;
            // This call sits outside the try, so an exception thrown while obtaining the proxy
            // reaches the caller instead of the fixed message below.
            GetEIReceiveService(m_UserInfo.ServerIP, out tempEIReceiveService);
            try
            {
                // The service fills byteOut and its own error text through out parameters. Any
                // result other than 1 returns false, and strErrMsg keeps the service's message.
                intRult = tempEIReceiveService.DownCorpBasicInfoData(strUserNum, strControl, m_UserInfo.CorpCode, out byteOut, out strErrMsg);
                if (intRult != 1) return false;


                //将返回的文件流转换成DataSet
                ds = m_UserInfo.DecompressDataSet(byteOut, out strErrMsg);
            }
            catch (Exception ex)
            {
                // Any exception from the service call or the decompression is replaced by a fixed
                // "cannot reach remote server" message, and the original text is dropped.
                strErrMsg = "无法连接主管部门远程服务器！";
                return false;
            }
            finally
            {
                // Runs on every exit from the try, including the early return when the result is
                // not 1, so the proxy is always released here.
                if (tempEIReceiveService != null) tempEIReceiveService.Dispose();
                tempEIReceiveService = null;
                byteOut = null;
            }
            // A null DataSet or an empty first table counts as "no corporate info on the server".
            // Only the first row of the first table is used later.
            if (ds == null || ds.Tables[0].Rows.Count <= 0)
            {
                if (ds != null) ds.Dispose();
                strErrMsg = "外网服务器上本企业基本信息为空！";
                return false;
            }
            else
            {
                // Builds the state number from "0" plus the first two characters of FullCorpCode.
                // For example, "32xxxx" gives "032". FullCorpCode must have at least two
                // characters or Substring throws.
                string strState = "0" + m_UserInfo.FullCorpCode.Substring(0, 2);
                return UpdateCorpBasicInfo(ds, m_UserInfo.FullCorpCode, m_UserInfo.CorpCode, strState, out strErrMsg);
            }
        }

        /// <summary>
        /// 更新本地企业基本信息
        /// </summary>
        /// <returns></returns>
        public bool UpdateCorpBasicInfo(DataSet ds, string strFullCorpCode, string strCorpCode, string strProvinceNum, out string strErrMsg)
        {
            // Replaces the single local corporate record with the first downloaded row.
            // FullCorpCode, CorpCode and StateNum come from the parameters, not from the download.
            strErrMsg = "";
            BelralinCommand tempBelralinCommand = null;
            BelralinTransaction tempBelralinTransaction = null;
            BelralinDataAdapter tempBelralinDataAdapter = null;
            DataSet tempDataSet = null;
            #region 相关sql语句
            // Used only to learn the local table's column set. No rows are read from the result.
            string tempSql0 = "select * from tbCorpBasicInfo where FullCorpCode is null";
            string tempSql1 = "insert into tbCorpBasicInfo(FullCorpCode,CorpCode,StateNum,{0}) values(@FullCorpCode,@CorpCode,@StateNum,{1})";
            // SQL Server accepts DELETE without FROM, but Access and SQLite need "delete from", so
            // the text is switched for those two database types below.
            string tempSql2 = "delete tbCorpBasicInfo";
            #endregion
            string strCol = "";
            string strVal = "";
            if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                tempSql2 = "delete from tbCorpBasicInfo";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                tempBelralinCommand = m_UserInfo.CreateCommand();
                tempBelralinDataAdapter = m_UserInfo.CreateDataAdapter(tempBelralinCommand);
                #region   获本地企业信息

                tempBelralinDataAdapter.SelectCommand.CommandText = tempSql0;
                tempDataSet = new DataSet();
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataSet);
                // The fill leaves the table with a default name, so it is renamed for the by-name
                // lookups in both column loops.
                tempDataSet.Tables[0].TableName = "tbCorpBasicInfo";
                #endregion
                #region    生成字符串
                // A downloaded column is kept only if the local table has it, compared
                // case-insensitively. The three key columns are skipped because they are always
                // bound from the parameters. For example, downloaded FullCorpCode, CorpName and
                // Fax against a local table with CorpName but no Fax gives ",CORPNAME" and
                // ",@CORPNAME".
                foreach (DataColumn tempColumn in ds.Tables[0].Columns)
                {
                    if (!tempDataSet.Tables["tbCorpBasicInfo"].Columns.Contains(tempColumn.ColumnName)) continue;
                    if (string.Compare(tempColumn.ColumnName, "FullCorpCode", true) == 0)
                        continue;
                    if (string.Compare(tempColumn.ColumnName, "CorpCode", true) == 0)
                        continue;
                    if (string.Compare(tempColumn.ColumnName, "StateNum", true) == 0)
                        continue;
                    strCol += "," + tempColumn.ColumnName.ToUpper();
                    strVal += ",@" + tempColumn.ColumnName.ToUpper();
                }
                // Drops the leading comma. If no column qualified, the string is empty and
                // Substring(1) throws; the catch then reports it before the transaction exists, so
                // nothing is deleted.
                strCol = strCol.Substring(1);
                strVal = strVal.Substring(1);
                tempSql1 = string.Format(tempSql1, strCol, strVal);
                #endregion
                // The transaction starts only after the schema read, so the delete and the insert
                // commit or roll back together.
                tempBelralinTransaction = m_UserInfo.BeginTransaction();
                tempBelralinCommand.Transaction = tempBelralinTransaction;
                #region  插入数据
                // Clears the whole table first, so after the insert it holds exactly one corporate
                // row.
                tempBelralinCommand.CommandText = tempSql2;
                tempBelralinCommand.ExecuteNonQuery();
                tempBelralinCommand.CommandText = tempSql1;
                // The three fixed parameters match the fixed placeholders. The loop below must
                // apply exactly the same filters as the loop at 251, so every generated
                // placeholder gets a parameter.
                tempBelralinCommand.Parameters.Add(m_UserInfo.CreateParamter("@FullCorpCode", strFullCorpCode));
                tempBelralinCommand.Parameters.Add(m_UserInfo.CreateParamter("@CorpCode", strCorpCode));
                tempBelralinCommand.Parameters.Add(m_UserInfo.CreateParamter("@StateNum", strProvinceNum));
                foreach (DataColumn tempColumn in ds.Tables[0].Columns)
                {
                    if (!tempDataSet.Tables["tbCorpBasicInfo"].Columns.Contains(tempColumn.ColumnName)) continue;
                    if (string.Compare(tempColumn.ColumnName, "FullCorpCode", true) == 0)
                        continue;
                    if (string.Compare(tempColumn.ColumnName, "CorpCode", true) == 0)
                        continue;
                    if (string.Compare(tempColumn.ColumnName, "StateNum", true) == 0)
                        continue;
                    // Binary and date columns pass an extra argument, 1 or 2, to CreateParamter.
                    // Other types use the two-argument overload.
                    if (tempColumn.DataType == typeof(byte[]))
                    {
                        // Values always come from Rows[0], even if the download holds several
                        // rows.
                        tempBelralinCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + tempColumn.ColumnName.ToUpper(),
                        ds.Tables[0].Rows[0][tempColumn.ColumnName], 1));
                    }
                    else if (tempColumn.DataType == typeof(DateTime))
                    {
                        tempBelralinCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + tempColumn.ColumnName.ToUpper(),
                        ds.Tables[0].Rows[0][tempColumn.ColumnName], 2));
                    }
                    else
                    {
                        tempBelralinCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + tempColumn.ColumnName.ToUpper(),
                        ds.Tables[0].Rows[0][tempColumn.ColumnName]));
                    }
                }
                tempBelralinCommand.ExecuteNonQuery();
                #endregion
                tempBelralinTransaction.Commit();
                // Reads CorpName after Commit, so the data is already saved when the in-memory
                // corporate name and province number are updated.
                m_UserInfo.CorpName = ds.Tables[0].Rows[0]["CorpName"].ToString();
                m_UserInfo.ProvinceNum = strProvinceNum;
                return true;
            }
            catch (Exception ex)
            {
                // A rollback happens only if the transaction was started. Errors during the schema
                // read or column building leave nothing to undo.
                if (tempBelralinTransaction != null) tempBelralinTransaction.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (tempDataSet != null) tempDataSet.Dispose();
                if (tempBelralinCommand != null) tempBelralinCommand.Dispose();
                if (tempBelralinTransaction != null) tempBelralinTransaction.Dispose();
                m_UserInfo.CloseDbDataAdapter(tempBelralinDataAdapter);
                m_UserInfo.CloseConnection();
                tempBelralinTransaction = null;
                tempBelralinCommand = null;
                tempDataSet = null;
                tempBelralinDataAdapter = null;
            }
        }

        /// <summary>
        /// 从主管部门下载本企业人员
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool DownLoadStaffInfo(QEIDownLoadDataState tempQEIDownLoadDataState, out string strErrMsg)
        {
            // A true return means only that the asynchronous request was started. The outcome
            // arrives later on tempQEIDownLoadDataState, whose IsEnd, Result and ErrMsg the
            // completion handler sets.
            strErrMsg = "";
            if (m_UserInfo.ServerIP == "")
            {
                strErrMsg = "服务器地址为空！";
                return false;
            }
            string strUserNum = "SERVICE_USER";
            string strControl = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes("SERVICE_USER@service.example"));
            EIReceiveService.EIReceiveService tempEIReceiveService = null;
            // As in the corporate download, obtaining the proxy sits outside the try.
            GetEIReceiveService(m_UserInfo.ServerIP, out tempEIReceiveService);
            try
            {
                // The handler is attached before the call starts, so the completion event cannot
                // fire with no subscriber.
                tempEIReceiveService.DownCorpUserInfoDataCompleted += new EIReceiveService.DownCorpUserInfoDataCompletedEventHandler(tempEIReceiveService_DownCorpUserInfoDataCompleted);
                // The state object travels as userState and comes back to the handler as
                // e.UserState, which is how the caller gets the result.
                tempEIReceiveService.DownCorpUserInfoDataAsync(strUserNum, strControl, m_UserInfo.CorpCode, tempQEIDownLoadDataState);
                // The proxy is not disposed here because the request is still running. The
                // completion handler disposes it instead.
                return true;
            }
            catch (Exception ex)
            {
                // Only on a failed start is the proxy released here, since no completion event
                // will follow to do it.
                if (tempEIReceiveService != null) tempEIReceiveService.Dispose();
                tempEIReceiveService = null;
                strErrMsg = "无法连接主管部门远程服务器！";
                return false;
            }
        }

        /// <summary>
        /// 下载本企业人员完成后保存到本地
        /// </summary>
        private void tempEIReceiveService_DownCorpUserInfoDataCompleted(object sender, DownCorpUserInfoDataCompletedEventArgs e)
        {
            // The sender is the proxy created in DownLoadStaffInfo. It is disposed first because
            // nothing else refers to it.
            EIReceiveService.EIReceiveService tempEIReceiveService = sender as EIReceiveService.EIReceiveService;
            tempEIReceiveService.Dispose();
            tempEIReceiveService = null;
            // The caller's state object passed at the start. Every branch below sets IsEnd to
            // true, so a caller waiting on IsEnd always sees the end.
            QEIDownLoadDataState tempQEIDownLoadDataState = e.UserState as QEIDownLoadDataState;
            // A transport or service exception reported by the async call; its message goes
            // straight to the state.
            if (e.Error != null)
            {
                tempQEIDownLoadDataState.ErrMsg = e.Error.Message;
                tempQEIDownLoadDataState.IsEnd = true;
                tempQEIDownLoadDataState.Result = false;
            }
            else
            {
                // Result is set from the service code first. The null-data and empty-data branches
                // then override it to false.
                tempQEIDownLoadDataState.Result = e.Result == 1;
                if (e.Result != 1)
                {
                    // The service's own error text is reported when its result code is not 1.
                    tempQEIDownLoadDataState.ErrMsg = e.strErrMsg;
                    tempQEIDownLoadDataState.IsEnd = true;
                }
                else if (e.strOutData == null)
                {
                    tempQEIDownLoadDataState.ErrMsg = "没有数据返回！";
                    tempQEIDownLoadDataState.IsEnd = true;
                    tempQEIDownLoadDataState.Result = false;
                }
                else
                {
                    string strErrMsg;
                    //将byte转换成ds
                    DataSet tempDataSet = m_UserInfo.DecompressDataSet(e.strOutData, out strErrMsg);
                    if (tempDataSet == null || tempDataSet.Tables[0].Rows.Count <= 0)
                    {
                        tempQEIDownLoadDataState.ErrMsg = "没有数据返回！";
                        tempQEIDownLoadDataState.IsEnd = true;
                        tempQEIDownLoadDataState.Result = false;
                    }
                    else
                    {
                        // Saves the staff data in one transaction. On success, strErrMsg may still
                        // hold duplicate ID-card notices, which are appended to the success
                        // message.
                        bool blnResuslt = UpdateStaffInfo(tempDataSet, out strErrMsg);
                        if (!blnResuslt)
                        {
                            // The local save failed. The exception text from UpdateStaffInfo is
                            // prefixed with a fixed description.
                            tempQEIDownLoadDataState.ErrMsg = "保存数据在本地发送状态时报错：" + strErrMsg;
                            tempQEIDownLoadDataState.IsEnd = true;
                            tempQEIDownLoadDataState.Result = false;
                        }
                        else
                        {
                            tempQEIDownLoadDataState.Result = true;
                            tempQEIDownLoadDataState.ErrMsg = "下载成功！" + strErrMsg;
                            tempQEIDownLoadDataState.IsEnd = true;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// 更新企业人员基本信息
        /// </summary>
        /// <param name="ds"></param>
        public bool UpdateStaffInfo(DataSet ds, out string strErrMsg)
        {
            // strErrMsg collects a ",<ID card> duplicate" notice for each existing ID card, and
            // these notices survive a successful commit. On failure it is replaced by the
            // exception text.
            strErrMsg = "";
            BelralinCommand tempBelralinCommand = null;
            BelralinTransaction tempBelralinTransaction = null;
            BelralinDataAdapter tempBelralinDataAdapter = null;
            DataSet tempDataSet = null;
            string strCol = "";
            string strVal = "";
            object objTemp = null;
            DataRow[] tempDataRows = null;

            #region 相关sql语句
            // Five schema-only selects run as one batch. The result tables are renamed by position
            // below, so the statement order must match the five TableName assignments.
            string tempSql0 = "select * from tbUserInfo       where UserNum is null;" +
                              "select * from tbRegThing       where RegEngineerTypeNum is null;" +
                              "select * from tbUserTeachThing where TeachThingNum      is null;" +
                              "select * from tbWorkHistory    where WSNum              is null;" +
                              "select * from tbWorkAch        where DeedNum            is null;";
            // Each insert template fixes UserNum and its own key column, plus DepartNum for
            // tbUserInfo. The code supplies these values, and the {0} and {1} placeholders receive
            // the shared columns.
            string tempSql1 = "insert into tbUserInfo(UserNum,DepartNum,{0})       values(@UserNum,@DepartNum,{1})";
            string tempSql2 = "insert into tbRegThing(UserNum      ,RegEngineerTypeNum,{0}) values(@UserNum,@RegEngineerTypeNum,{1})";
            string tempSql3 = "insert into tbUserTeachThing(UserNum,TeachThingNum     ,{0}) values(@UserNum,@TeachThingNum,{1})";
            string tempSql4 = "insert into tbWorkHistory(UserNum   ,WSNum             ,{0}) values(@UserNum,@WSNum,{1})";
            string tempSql5 = "insert into tbWorkAch(UserNum       ,DeedNum           ,{0}) values(@UserNum,@DeedNum,{1})";
            #endregion

            #region 连接数据库
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                tempBelralinCommand = m_UserInfo.CreateCommand();
                tempBelralinDataAdapter = m_UserInfo.CreateDataAdapter(tempBelralinCommand);
                #region   获本地企业人员配备信息
                tempBelralinDataAdapter.SelectCommand.CommandText = tempSql0;
                tempDataSet = new DataSet();
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataSet);
                tempDataSet.Tables[0].TableName = "tbUserInfo";
                tempDataSet.Tables[1].TableName = "tbRegThing";
                tempDataSet.Tables[2].TableName = "tbUserTeachThing";
                tempDataSet.Tables[3].TableName = "tbWorkHistory";
                tempDataSet.Tables[4].TableName = "tbWorkAch";
                #endregion

                #region    生成插入字符串
                string strTable = "";
                string strKeyCol = "";
                string strTemp = "";
                string strUserNum = "";
                // Chooses the key column for each downloaded table. Any name not listed, including
                // tbUserInfo, falls back to UserNum.
                foreach (DataTable tempTable in ds.Tables)
                {
                    strCol = "";
                    strVal = "";
                    strTable = tempTable.TableName;
                    if (string.Compare(strTable, "tbUserTeachThing", true) == 0)
                        strKeyCol = "TeachThingNum";
                    else if (string.Compare(strTable, "tbWorkHistory", true) == 0)
                        strKeyCol = "WSNum";
                    else if (string.Compare(strTable, "tbWorkAch", true) == 0)
                        strKeyCol = "DeedNum";
                    else if (string.Compare(strTable, "tbRegThing", true) == 0)
                        strKeyCol = "RegEngineerTypeNum";
                    else
                        strKeyCol = "UserNum";
                    // A downloaded table missing from the local schema is skipped, and its insert
                    // template stays unformatted.
                    if (!tempDataSet.Tables.Contains(strTable))
                        continue;
                    // Keeps only the columns the local table also has. UserNum, the table's key
                    // column and, for tbUserInfo, DepartNum are excluded because the code binds
                    // them itself.
                    foreach (DataColumn tempColumn in tempTable.Columns)
                    {
                        if (!tempDataSet.Tables[strTable].Columns.Contains(tempColumn.ColumnName))
                            continue;
                        if (string.Compare(tempColumn.ColumnName, "UserNum", true) == 0)
                            continue;
                        if (string.Compare(tempColumn.ColumnName, strKeyCol, true) == 0)
                            continue;
                        if (string.Compare(strTable, "tbUserInfo", true) == 0
                         && string.Compare(tempColumn.ColumnName, "DepartNum", true) == 0)
                            continue;
                        strCol += "," + tempColumn.ColumnName.ToUpper();
                        strVal += ",@" + tempColumn.ColumnName.ToUpper();
                    }
                    // Drops the leading comma. A table that shares no other column with the local
                    // one makes Substring(1) throw, and the exception is caught before the
                    // transaction starts.
                    strCol = strCol.Substring(1);
                    strVal = strVal.Substring(1);
                    // Each template is formatted from its table's column list. The insert loops
                    // below must use the same filters so the placeholders and parameters line up.
                    if (string.Compare(strTable, "tbUserInfo", true) == 0)
                        tempSql1 = string.Format(tempSql1, strCol, strVal);
                    else if (string.Compare(strTable, "tbRegThing", true) == 0)
                        tempSql2 = string.Format(tempSql2, strCol, strVal);
                    else if (string.Compare(strTable, "tbUserTeachThing", true) == 0)
                        tempSql3 = string.Format(tempSql3, strCol, strVal);
                    else if (string.Compare(strTable, "tbWorkHistory", true) == 0)
                        tempSql4 = string.Format(tempSql4, strCol, strVal);
                    else if (string.Compare(strTable, "tbWorkAch", true) == 0)
                        tempSql5 = string.Format(tempSql5, strCol, strVal);
                }
                #endregion

                // From here on, the department creation, every person and every child row belong
                // to one transaction.
                tempBelralinTransaction = m_UserInfo.BeginTransaction();
                tempBelralinCommand.Transaction = tempBelralinTransaction;
                #region  插入数据
                string tempDepartNum = "";
                // Downloaded staff are filed under a department with this fixed name. Its number
                // is reused if the department exists; otherwise it is created.
                tempBelralinCommand.CommandText = "select DepartNum from tbDepart where DepartName='下载人员'";
                objTemp = tempBelralinCommand.ExecuteScalar();
                if (objTemp != null && objTemp != DBNull.Value)
                    tempDepartNum = objTemp.ToString();
                else
                {
                    // The new department number is the current maximum plus one, or "1" on an
                    // empty table. For example, a maximum of 7 gives 8.
                    tempBelralinCommand.CommandText = "select max(DepartNum) from tbDepart";
                    objTemp = tempBelralinCommand.ExecuteScalar();
                    if (objTemp != null && objTemp != DBNull.Value)
                        tempDepartNum = (int.Parse(objTemp.ToString()) + 1).ToString();
                    else
                        tempDepartNum = "1";
                    // The sort order is the highest SortNum among top-level departments
                    // (PreDepartNum -1) plus one. For example, a maximum of 4 gives 5, while no
                    // top-level rows leave the starting value 1, which becomes 2.
                    int intSortNum = 1;
                    tempBelralinCommand.CommandText = string.Format("select max(SortNum) from tbDepart where PreDepartNum={0}", "-1");
                    objTemp = tempBelralinCommand.ExecuteScalar();
                    if (objTemp != null && objTemp != DBNull.Value)
                        intSortNum = int.Parse(objTemp.ToString());
                    intSortNum = intSortNum + 1;
                    tempBelralinCommand.CommandText = string.Format("insert into tbDepart(DepartNum,DepartName,PreDepartNum,SortNum) values({0},'{1}',{2},{3})",
                                                                 tempDepartNum, "下载人员", "-1", intSortNum);
                    tempBelralinCommand.ExecuteNonQuery();
                    // Drops the cached tbDepart table from m_UserInfo.DidscDS so the new
                    // department is not missing from that cached copy.
                    if (m_UserInfo.DidscDS != null && m_UserInfo.DidscDS.Tables.Contains("tbDepart"))
                    {
                        m_UserInfo.DidscDS.Tables["tbDepart"].Dispose();
                        m_UserInfo.DidscDS.Tables.Remove("tbDepart");
                    }
                }


                #region 人员信息表
                // Each downloaded person gets a new local UserNum. Their child rows are found
                // through the downloaded UserNum and inserted under the new one.
                foreach (DataRow tempUserInfoRow in ds.Tables["tbUserInfo"].Rows)
                {
                    tempBelralinCommand.Parameters.Clear();
                    // The duplicate check matches IDTypeNum and IDCard, or IDCard alone when the
                    // type is null. A match only appends a notice to strErrMsg; the person is
                    // still inserted.
                    if (tempUserInfoRow["IDCard"] != DBNull.Value)
                    {
                        if (tempUserInfoRow["IDTypeNum"] != DBNull.Value)
                        {
                            tempBelralinCommand.CommandText = "select UserNum from tbUserInfo where IDTypeNum=@IDTYPENUM   and IDCard=@IDCARD";
                            tempBelralinCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDTYPENUM", tempUserInfoRow["IDTypeNum"].ToString()));
                            tempBelralinCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDCARD", tempUserInfoRow["IDCard"].ToString()));
                        }
                        else if (tempUserInfoRow["IDTypeNum"] == DBNull.Value)
                        {
                            tempBelralinCommand.CommandText = "select UserNum from tbUserInfo where IDTypeNum is null and IDCard=@IDCARD";
                            tempBelralinCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDCARD", tempUserInfoRow["IDCard"].ToString()));
                        }
                        objTemp = tempBelralinCommand.ExecuteScalar();
                        // Clears the check's parameters so they do not leak into the max(UserNum)
                        // query or the insert.
                        tempBelralinCommand.Parameters.Clear();
                        if (objTemp != null && objTemp != DBNull.Value)
                        {
                            strErrMsg += ",证件号码：" + tempUserInfoRow["IDCard"].ToString() + "存在重复";
                        }
                    }
                    // The new number is the maximum plus one, parsed as an int. Because each
                    // insert happens inside this transaction, the next person sees the raised
                    // maximum; for example, 41 gives 42, then 43.
                    tempBelralinCommand.CommandText = "select max(UserNum) from tbUserInfo";
                    objTemp = tempBelralinCommand.ExecuteScalar();
                    if (objTemp == null || objTemp == DBNull.Value)
                        strUserNum = "1";
                    else
                        strUserNum = (int.Parse(objTemp.ToString()) + 1).ToString();

                    tempBelralinCommand.CommandText = tempSql1;
                    // The local UserNum and the department number replace the downloaded values,
                    // which is why the column loop skips UserNum and DepartNum.
                    tempBelralinCommand.Parameters.Add(m_UserInfo.CreateParamter("@USERNUM", strUserNum));
                    tempBelralinCommand.Parameters.Add(m_UserInfo.CreateParamter("@DEPARTNUM", tempDepartNum));
                    // Uses the same filters as the loop at 490, so each generated placeholder in
                    // tempSql1 gets one parameter.
                    foreach (DataColumn tempColumn in ds.Tables["tbUserInfo"].Columns)
                    {
                        if (!tempDataSet.Tables["tbUserInfo"].Columns.Contains(tempColumn.ColumnName))
                            continue;
                        if (string.Compare(tempColumn.ColumnName, "UserNum", true) == 0)
                            continue;
                        if (string.Compare(tempColumn.ColumnName, "DepartNum", true) == 0)
                            continue;
                        if (tempColumn.DataType == typeof(byte[]))
                        {
                            tempBelralinCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + tempColumn.ColumnName.ToUpper(),
                            tempUserInfoRow[tempColumn.ColumnName], 1));
                        }
                        else if (tempColumn.DataType == typeof(DateTime))
                        {
                            tempBelralinCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + tempColumn.ColumnName.ToUpper(),
                            tempUserInfoRow[tempColumn.ColumnName], 2));
                        }
                        else
                        {
                            tempBelralinCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + tempColumn.ColumnName.ToUpper(),
                            tempUserInfoRow[tempColumn.ColumnName]));
                        }
                    }
                    tempBelralinCommand.ExecuteNonQuery();
                    // Walks every other downloaded table for this person's child rows.
                    foreach (DataTable tempTable in ds.Tables)
                    {
                        if (string.Compare(tempTable.TableName, "tbUserInfo", true) == 0)
                            continue;
                        strTable = tempTable.TableName;
                        if (string.Compare(strTable, "tbUserTeachThing", true) == 0)
                            strKeyCol = "TeachThingNum";
                        else if (string.Compare(strTable, "tbWorkHistory", true) == 0)
                            strKeyCol = "WSNum";
                        else if (string.Compare(strTable, "tbWorkAch", true) == 0)
                            strKeyCol = "DeedNum";
                        else if (string.Compare(strTable, "tbRegThing", true) == 0)
                            strKeyCol = "RegEngineerTypeNum";
                        // Matches child rows by the person's downloaded UserNum as a string
                        // filter. The rows are then stored under the new strUserNum.
                        tempDataRows = tempTable.Select(string.Format("UserNum='{0}'", tempUserInfoRow["UserNum"].ToString()));
                        foreach (DataRow tempDataRow in tempDataRows)
                        {
                            tempBelralinCommand.Parameters.Clear();
                            // A registration row is skipped if its type is null or if this new
                            // user already has that type, so the same type is never inserted twice
                            // for one person.
                            if (string.Compare(strTable, "tbRegThing", true) == 0)
                            {
                                if (tempDataRow[strKeyCol] == DBNull.Value) continue;
                                tempBelralinCommand.CommandText = string.Format("select UserNum from tbRegThing where UserNum={0} and RegEngineerTypeNum=@REGENGINEERTYPENUM",
                                                                            strUserNum);
                                tempBelralinCommand.Parameters.Add(m_UserInfo.CreateParamter("@REGENGINEERTYPENUM", tempDataRow[strKeyCol].ToString()));
                                objTemp = tempBelralinCommand.ExecuteScalar();
                                tempBelralinCommand.Parameters.Clear();
                                if (objTemp != null && objTemp != DBNull.Value)
                                    continue;
                            }
                            // Training and work-history keys are numbered per user, while
                            // work-achievement keys use the maximum over the whole table. For
                            // example, a new user's first work-history row gets WSNum 1.
                            if (string.Compare(tempTable.TableName, "tbUserTeachThing", true) == 0)
                                tempBelralinCommand.CommandText = "select max(TeachThingNum) from tbUserTeachThing where UserNum=" + strUserNum;
                            else if (string.Compare(tempTable.TableName, "tbWorkHistory", true) == 0)
                                tempBelralinCommand.CommandText = "select max(WSNum)         from tbWorkHistory    where UserNum=" + strUserNum;
                            else if (string.Compare(tempTable.TableName, "tbWorkAch", true) == 0)
                                tempBelralinCommand.CommandText = "select max(DeedNum)       from tbWorkAch";
                            // A registration row keeps its downloaded type as the key instead of a
                            // generated number.
                            if (string.Compare(strTable, "tbRegThing", true) == 0)
                                strTemp = tempDataRow[strKeyCol].ToString();
                            else
                            {
                                objTemp = tempBelralinCommand.ExecuteScalar();
                                // An empty result starts numbering at "1". Otherwise the key is
                                // the maximum plus one, and it rises with each insert inside the
                                // transaction.
                                if (objTemp == null || objTemp == DBNull.Value)
                                    strTemp = "1";
                                else
                                    strTemp = (int.Parse(objTemp.ToString()) + 1).ToString();
                            }

                            // Picks the insert template formatted earlier for this table.
                            if (string.Compare(strTable, "tbUserTeachThing", true) == 0)
                                tempBelralinCommand.CommandText = tempSql3;
                            else if (string.Compare(strTable, "tbWorkHistory", true) == 0)
                                tempBelralinCommand.CommandText = tempSql4;
                            else if (string.Compare(strTable, "tbWorkAch", true) == 0)
                                tempBelralinCommand.CommandText = tempSql5;
                            else if (string.Compare(strTable, "tbRegThing", true) == 0)
                                tempBelralinCommand.CommandText = tempSql2;
                            tempBelralinCommand.Parameters.Add(m_UserInfo.CreateParamter("@USERNUM", strUserNum));
                            // The key parameter name is built from strKeyCol in upper case,
                            // matching the template's @ placeholders.
                            tempBelralinCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + strKeyCol.ToUpper(), strTemp));
                            // The filters repeat the ones used to build this table's template, so
                            // every placeholder is bound.
                            foreach (DataColumn tempColumn in ds.Tables[strTable].Columns)
                            {
                                if (!tempDataSet.Tables[strTable].Columns.Contains(tempColumn.ColumnName))
                                    continue;
                                if (string.Compare(tempColumn.ColumnName, "UserNum", true) == 0)
                                    continue;
                                if (string.Compare(tempColumn.ColumnName, strKeyCol, true) == 0)
                                    continue;
                                if (tempColumn.DataType == typeof(byte[]))
                                {
                                    tempBelralinCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + tempColumn.ColumnName.ToUpper(),
                                    tempDataRow[tempColumn.ColumnName], 1));
                                }
                                else if (tempColumn.DataType == typeof(DateTime))
                                {
                                    tempBelralinCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + tempColumn.ColumnName.ToUpper(),
                                    tempDataRow[tempColumn.ColumnName], 2));
                                }
                                else
                                {
                                    tempBelralinCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + tempColumn.ColumnName.ToUpper(),
                                    tempDataRow[tempColumn.ColumnName]));
                                }
                            }
                            tempBelralinCommand.ExecuteNonQuery();
                        }
                    }
                }
                #endregion

                #endregion
                // Commits the new department, all people and all child rows together. Any earlier
                // exception rolls all of them back.
                tempBelralinTransaction.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Undoes every insert of this run, including a newly created department.
                if (tempBelralinTransaction != null) tempBelralinTransaction.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (tempDataSet != null) tempDataSet.Dispose();
                if (tempBelralinCommand != null) tempBelralinCommand.Dispose();
                if (tempBelralinTransaction != null) tempBelralinTransaction.Dispose();
                m_UserInfo.CloseDbDataAdapter(tempBelralinDataAdapter);
                m_UserInfo.CloseConnection();
                tempBelralinTransaction = null;
                tempBelralinCommand = null;
                tempDataSet = null;
                tempBelralinDataAdapter = null;
            }
            #endregion
        }

        #endregion

        #region 关于进出省申请
        /// <summary>
        /// 人员出省申请
        /// </summary>
        /// <returns></returns>
        public int PersonOutApply(string strPersonName, string strIDTypeNum, string strIDCard, out string strErrMsg)
        {
            // Returns the service's integer result, or -1 when the server address is empty or the
            // remote call throws. strErrMsg carries the matching message.
            strErrMsg = "";
            if (m_UserInfo.ServerIP == "")
            {
                strErrMsg = "服务器地址为空，请点击“更新服务器地址”按钮进行或者服务器地址！";
                return -1;
            }

            #region 
            // Certain FullCorpCode prefixes, combined with a configured server matching particular
            // hosts, trigger GetServerUrl(true, ...) before connecting. Its result is not checked
            // here, though it may overwrite strErrMsg.
            if (m_UserInfo.FullCorpCode.Substring(0, 2) == "01" || m_UserInfo.FullCorpCode.Substring(0, 2) == "20" || m_UserInfo.FullCorpCode.Substring(0, 2) == "12")
            {
                if (m_UserInfo.ServerIP.Trim().Contains("203.0.113.10") || m_UserInfo.ServerIP.Trim().Contains("operation.service.example")
                    || (m_UserInfo.FullCorpCode.Substring(0, 2) == "20" && m_UserInfo.ServerIP.Trim().Contains("sys.region.example")))
                    GetServerUrl(true, out strErrMsg);
            }
            else if (m_UserInfo.FullCorpCode.Substring(0, 2) == "03")
            {
                if (m_UserInfo.ServerIP.Trim().Contains("203.0.113.20"))
                    GetServerUrl(true, out strErrMsg);
            }
            else if (m_UserInfo.FullCorpCode.Substring(0, 2) == "20")
            {
                if (m_UserInfo.ServerIP.Trim().Contains("sys.region.example"))
                    GetServerUrl(true, out strErrMsg);
            }
            #endregion

            string strUserNum = "SERVICE_USER";
            string strControl = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes("SERVICE_USER@service.example"));
            EIReceiveService.EIReceiveService tempEIReceiveService = null;
            // The proxy is created from ServerIP as read after the possible refresh above.
            GetEIReceiveService(m_UserInfo.ServerIP, out tempEIReceiveService);
            try
            {
                // Forwards the person's name, ID type and ID card together with the company code
                // and the current user name. The service sets strErrMsg.
                return tempEIReceiveService.PersonOutApply(strUserNum, strControl, strPersonName, strIDTypeNum, strIDCard, m_UserInfo.FullCorpCode, m_UserInfo.UserName, out strErrMsg);
            }
            catch (Exception ex)
            {
                // Any exception becomes -1 with a fixed connection message, and the exception text
                // is dropped.
                strErrMsg = "无法连接主管部门远程服务器！";
                return -1;
            }
            finally
            {
                // Disposes the proxy after both the normal return and the exception path.
                tempEIReceiveService.Dispose();
                tempEIReceiveService = null;
            }
        }

        /// <summary>
        /// 人员进省申请
        /// </summary>
        /// <param name="strPersonNum"></param>
        /// <returns></returns>
        public int PersonInApply(string strPersonNum, string strPersonName, string strIDTypeNum, string strIDCard, out string strErrMsg)
        {
            // Same flow as PersonOutApply, but it also sends strPersonNum to the service as the
            // last argument before the message.
            strErrMsg = "";
            if (m_UserInfo.ServerIP == "")
            {
                strErrMsg = "服务器地址为空，请点击“更新服务器地址”按钮进行或者服务器地址！";
                return -1;
            }
            #region 
            // The same prefix and host checks as PersonOutApply decide whether GetServerUrl(true,
            // ...) runs before the proxy is built.
            if (m_UserInfo.FullCorpCode.Substring(0, 2) == "01" || m_UserInfo.FullCorpCode.Substring(0, 2) == "20" || m_UserInfo.FullCorpCode.Substring(0, 2) == "12")
            {
                if (m_UserInfo.ServerIP.Trim().Contains("203.0.113.10") || m_UserInfo.ServerIP.Trim().Contains("operation.service.example")
                    || (m_UserInfo.FullCorpCode.Substring(0, 2) == "20" && m_UserInfo.ServerIP.Trim().Contains("sys.region.example")))
                    GetServerUrl(true, out strErrMsg);
            }
            else if (m_UserInfo.FullCorpCode.Substring(0, 2) == "03")
            {
                if (m_UserInfo.ServerIP.Trim().Contains("203.0.113.20"))
                    GetServerUrl(true, out strErrMsg);
            }
            else if (m_UserInfo.FullCorpCode.Substring(0, 2) == "20")
            {
                if (m_UserInfo.ServerIP.Trim().Contains("sys.region.example"))
                    GetServerUrl(true, out strErrMsg);
            }
            #endregion
            string strUserNum = "SERVICE_USER";
            string strControl = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes("SERVICE_USER@service.example"));
            EIReceiveService.EIReceiveService tempEIReceiveService = null;
            // Built after the possible address refresh, so the call uses the current ServerIP.
            GetEIReceiveService(m_UserInfo.ServerIP, out tempEIReceiveService);
            try
            {
                // The integer result and strErrMsg come directly from the service.
                return tempEIReceiveService.PersonInApply(strUserNum, strControl, strPersonName, strIDTypeNum, strIDCard, m_UserInfo.FullCorpCode, m_UserInfo.UserName, strPersonNum, out strErrMsg);
            }
            catch (Exception ex)
            {
                // A connection or service exception returns -1 with the fixed message.
                strErrMsg = "无法连接主管部门远程服务器！";
                return -1;
            }
            finally
            {
                // Releases the proxy on every path out of the try.
                tempEIReceiveService.Dispose();
                tempEIReceiveService = null;
            }
        }

        #endregion


        #endregion

    }
}
