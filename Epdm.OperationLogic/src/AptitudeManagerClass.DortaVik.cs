/*
 * Packages a company's staff change records for upload and wraps calls to a remote receiving web
 * service. The batch upload reads corp info, staff rows and registration rows from the local
 * database through m_UserInfo. It tags and merges those rows into one DataSet, encrypts it with
 * EncryptSymmetricDS, and then either writes an .epk file or sends it asynchronously. Every remote
 * call first derives an in-network flag from m_UserInfo.DortaVikServerIP, calls
 * GetDortaVikServerUrl and gets a service instance from GetEIReceiveService.
 * CheckUserIsFirstCase_DortaVik uses both sides: it downloads the corp's filed staff from the
 * service, then checks local record tables against that list.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.IO.Compression;
using System.Text;
using Common;
using System.Data.SQLite;
using Epdm.OperationLogic.EIReceiveService;

namespace Epdm.OperationLogic
{
    #region EIDataSend 类

    public partial class AptitudeManagerClass
    {
        #region 定期批量变更信息上报 ReadDortaVikUserBackDataSetForUpload
        /// <summary>
        /// Reads added, transferred-out and modified staff into one DataSet and encrypts it.
        /// iSendType 0 writes the bytes to a file and 1 sends them to the service; any other value
        /// returns true after reading and encrypting, without writing or sending. The three lists
        /// are comma-separated values placed directly inside SQL IN clauses. An empty string skips
        /// that category.
        /// </summary>
        public bool ReadDortaVikUserBackDataSetForUpload(string strAddUserUserList, string strOutUserList, string strModifyUserList, int iSendType, string strDestDir, string strOwnerCity, QEIDownLoadDataState tempQEIDownLoadDataState)
        {
            string strErrMsg = "";
            string strSendFileName = "";
            DataSet tempDataSet = null;
            BelralinCommand tempBelralinCommand = null;
            BelralinDataAdapter tempBelralinDataAdapter = null;

            byte[] tempBytes = null;
            // The digit placed just before ".epk" in the output name; it is set to "5" before the
            // name is built.
            string strDetailTypeCode = "1";

            // {0} receives one of the caller's lists unchanged, so each list must already be valid
            // SQL list syntax, e.g. "101,102" gives "UserNum in (101,102)".
            string strAddUserSql = "select * from tbUserInfo where UserNum in ({0})";
            string strAddRegSql = "select * from tbRegThing where UserNum in ({0})";
            string strCorpInfoSql = "select CorpName,CorpCode,FullCorpCode from tbCorpBasicInfo";
            string strAllUserSql = strAddUserUserList;
            if (strOutUserList != "")
                strAllUserSql += "," + strOutUserList;
            if (strModifyUserList != "")
                strAllUserSql += "," + strModifyUserList;
            if (strAllUserSql.Length > 0 && strAllUserSql[0] == ',')
                strAllUserSql = strAllUserSql.Substring(1);

            #region 读数据

            tempQEIDownLoadDataState.SetDUpdateText("读取进皖企业人员批量变更备案数据...\r\n");
            // The connection is opened before the try block, so a failure here returns without
            // running the finally cleanup below.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                return false;
            }
            try
            {
                tempBelralinCommand = m_UserInfo.CreateCommand();

                tempDataSet = new DataSet();
                tempBelralinCommand.CommandText = strCorpInfoSql;
                tempBelralinDataAdapter = m_UserInfo.CreateDataAdapter(tempBelralinCommand);
                // Corp info is read first and always goes into the package, even when all three
                // staff lists are empty.
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataSet, "tbCorpBasicInfo");
                // OwnerCity is dropped when the query returns it, so the packaged corp table keeps
                // only the selected columns.
                if (tempDataSet.Tables["tbCorpBasicInfo"].Columns.Contains("OwnerCity"))
                {
                    tempDataSet.Tables["tbCorpBasicInfo"].Columns.Remove("OwnerCity");
                }

                // Added staff go into tbUserInfo1 and their registrations into tbRegThing1; the
                // numeric suffix keeps each category's table separate until the merge below.
                if (strAddUserUserList != "")
                {
                    tempBelralinDataAdapter.SelectCommand.CommandText = string.Format(strAddUserSql, strAddUserUserList);
                    m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataSet, "tbUserInfo1");
                    //这里改变表名主要是为了解决客户端处理方便而做的处理
                    tempDataSet.Tables["tbUserInfo1"].Columns.Add("BackupType", typeof(int));
                    // BackupType tags each row with its category (1 added, 2 out, 3 modified),
                    // because after merging, this column is the only way to tell the categories
                    // apart.
                    foreach (DataRow tempDataRow in tempDataSet.Tables["tbUserInfo1"].Rows)
                    {
                        tempDataRow["BackupType"] = 1;
                    }

                    // The adapter is reused and only its SelectCommand text changes, so every
                    // query runs on the same command and connection.
                    tempBelralinDataAdapter.SelectCommand.CommandText = string.Format(strAddRegSql, strAddUserUserList);
                    m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataSet, "tbRegThing1");

                }
                // Transferred-out staff get a user table but no registration table, so no
                // tbRegThing2 is ever created.
                if (strOutUserList != "")
                {
                    tempBelralinDataAdapter.SelectCommand.CommandText = string.Format(strAddUserSql, strOutUserList);
                    m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataSet, "tbUserInfo2");
                    //这里改变表名主要是为了解决客户端处理方便而做的处理
                    tempDataSet.Tables["tbUserInfo2"].Columns.Add("BackupType", typeof(int));
                    foreach (DataRow tempDataRow in tempDataSet.Tables["tbUserInfo2"].Rows)
                    {
                        tempDataRow["BackupType"] = 2;
                    }
                }
                // Modified staff get both a user table (BackupType 3) and a registration table, as
                // added staff do.
                if (strModifyUserList != "")
                {
                    tempBelralinDataAdapter.SelectCommand.CommandText = string.Format(strAddUserSql, strModifyUserList);
                    m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataSet, "tbUserInfo3");
                    //这里改变表名主要是为了解决客户端处理方便而做的处理
                    tempDataSet.Tables["tbUserInfo3"].Columns.Add("BackupType", typeof(int));
                    foreach (DataRow tempDataRow in tempDataSet.Tables["tbUserInfo3"].Rows)
                    {
                        tempDataRow["BackupType"] = 3;
                    }

                    tempBelralinDataAdapter.SelectCommand.CommandText = string.Format(strAddRegSql, strModifyUserList);
                    m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataSet, "tbRegThing3");
                }

                // Whichever user tables exist are merged into the lowest-numbered one, which is
                // then renamed tbUserInfo. For example, with only lists 2 and 3, this block is
                // skipped, the next block merges 3 into 2 and renames it, and the last check finds
                // no tbUserInfo3. The merged-away tables are removed, so later lookups by their
                // names return null.
                if (tempDataSet.Tables["tbUserInfo1"] != null)
                {
                    if (tempDataSet.Tables["tbUserInfo2"] != null)
                    {
                        tempDataSet.Tables["tbUserInfo1"].Merge(tempDataSet.Tables["tbUserInfo2"]);
                        tempDataSet.Tables["tbUserInfo2"].Dispose();
                        tempDataSet.Tables.Remove("tbUserInfo2");
                    }
                    if (tempDataSet.Tables["tbUserInfo3"] != null)
                    {
                        tempDataSet.Tables["tbUserInfo1"].Merge(tempDataSet.Tables["tbUserInfo3"]);
                        tempDataSet.Tables["tbUserInfo3"].Dispose();
                        tempDataSet.Tables.Remove("tbUserInfo3");
                    }
                    tempDataSet.Tables["tbUserInfo1"].TableName = "tbUserInfo";
                }
                // This runs only when tbUserInfo1 did not exist, because the block above has
                // already removed tbUserInfo2 otherwise.
                if (tempDataSet.Tables["tbUserInfo2"] != null)
                {
                    if (tempDataSet.Tables["tbUserInfo3"] != null)
                    {
                        tempDataSet.Tables["tbUserInfo2"].Merge(tempDataSet.Tables["tbUserInfo3"]);
                        tempDataSet.Tables["tbUserInfo3"].Dispose();
                        tempDataSet.Tables.Remove("tbUserInfo3");
                    }
                    tempDataSet.Tables["tbUserInfo2"].TableName = "tbUserInfo";
                }
                // Reached as a standalone table only when the modified list was the only non-empty
                // list.
                if (tempDataSet.Tables["tbUserInfo3"] != null)
                    tempDataSet.Tables["tbUserInfo3"].TableName = "tbUserInfo";

                //增加变更信息中无人员的处理
                if (tempDataSet.Tables["tbRegThing1"] != null)
                {
                    // Registration tables follow the same rule with only suffixes 1 and 3. When
                    // only the out list is given, the package has no tbRegThing table at all.
                    if (tempDataSet.Tables["tbRegThing3"] != null)
                    {
                        tempDataSet.Tables["tbRegThing1"].Merge(tempDataSet.Tables["tbRegThing3"]);
                        tempDataSet.Tables["tbRegThing3"].Dispose();
                        tempDataSet.Tables.Remove("tbRegThing3");
                    }
                    tempDataSet.Tables["tbRegThing1"].TableName = "tbRegThing";
                }
                if (tempDataSet.Tables["tbRegThing3"] != null)
                    tempDataSet.Tables["tbRegThing3"].TableName ="tbRegThing";
            #endregion

            #region 压包发送
                // The digit goes into the file name built below.
                strDetailTypeCode = "5";
                // Returning here still runs the finally block, so the connection and DataSet are
                // released.
                if (m_UserInfo.CorpName.Trim() == "")
                {
                    tempQEIDownLoadDataState.SetDUpdateText("企业名称不能为空！请补录后再发送！\r\n");
                    return false;
                }
                // Name pattern is CorpName{FullCorpCode}[WB] plus the yyMMdd date plus the type
                // digit, e.g. corp "Acme" with code "X01" gives "Acme{X01}[WB]" + six date digits
                // + "5.epk".
                strSendFileName = m_UserInfo.CorpName.Trim() + "{" + m_UserInfo.FullCorpCode + "}[WB]" + System.DateTime.Now.ToString("yyMMdd") + strDetailTypeCode + ".epk";
                tempQEIDownLoadDataState.SetDUpdateText("读取进皖企业人员批量变更备案数据成功！\r\n");

                tempQEIDownLoadDataState.SetDUpdateText("正在封包进皖企业人员批量变更备案数据...\r\n");
                // 压包操作
                tempBytes = EncryptSymmetricDS(tempDataSet, out strErrMsg);
                // EncryptSymmetricDS signals failure with null and puts the reason in strErrMsg.
                if (tempBytes == null)
                {
                    tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                    return false;
                }
                tempQEIDownLoadDataState.SetDUpdateText("封包进皖企业人员批量变更备案数据成功！\r\n");

                // 生成处理
                if (iSendType == 0)
                {
                    // The directory and file name are joined without a separator, so strDestDir
                    // must already end with one. FileMode.Create overwrites a same-day file of the
                    // same name.
                    FileStream tempFileStream = new FileStream(strDestDir + strSendFileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                    tempFileStream.Write(tempBytes, 0, tempBytes.Length);
                    tempFileStream.Flush();
                    tempFileStream.Close();
                    tempFileStream.Dispose();
                    tempQEIDownLoadDataState.SetDUpdateText("进皖企业人员批量变更备案数据成功保存为：" + strDestDir + strSendFileName + "！\r\n");
                    // Returning inside the try still runs the finally, so the file-only path ends
                    // with the database resources closed.
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading, naming, encrypting or writing is reported with the
                // exception message, and the method returns false.
                tempQEIDownLoadDataState.SetDUpdateText(ex.Message + "\r\n");
                return false;
            }
            finally
            {
                // The DataSet is disposed here, but the encrypted bytes in tempBytes stay
                // available for the send step that follows.
                if (tempDataSet != null)
                    tempDataSet.Dispose();
                if (tempBelralinCommand != null)
                    tempBelralinCommand.Dispose();
                tempBelralinCommand = null;
                tempDataSet = null;
                // The adapter is handed back to m_UserInfo and the connection is closed before any
                // network work starts.
                m_UserInfo.CloseDbDataAdapter(tempBelralinDataAdapter);
                m_UserInfo.CloseConnection();
                tempBelralinDataAdapter = null;
            }

            // The send step runs only after the local database is closed. It relies on tempBytes
            // and strSendFileName set inside the try.
            if (iSendType == 1)
            {
                tempQEIDownLoadDataState.SetDUpdateText("正在读取主管部门接收服务器地址...\r\n");
                bool iIsIpInBelralinNet = false;
                // The address goes into the in-network mode when the configured server is blank or
                // matches one of the two known receiver hosts; GetDortaVikServerUrl picks the URL
                // according to this flag.
                if (m_UserInfo.DortaVikServerIP.Trim() == "" || m_UserInfo.DortaVikServerIP.Trim().Contains("203.0.113.147") || m_UserInfo.DortaVikServerIP.Trim().Contains("receiver.example"))
                    iIsIpInBelralinNet = true;
                // If no server URL can be resolved, the upload stops and GetDortaVikServerUrl's
                // message is shown.
                bool bGetDortaVikServerUrl = GetDortaVikServerUrl(iIsIpInBelralinNet, out strErrMsg);
                if (!bGetDortaVikServerUrl)
                {
                    tempBytes = null;
                    tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                    return false;
                }
                tempQEIDownLoadDataState.SetDUpdateText("读取主管部门接收服务器地址成功！\r\n");
                tempQEIDownLoadDataState.SetDUpdateText("开始发送...\r\n");
                // Key format is FullCorpCode;CorpCode;RegCode, e.g. "X01;C1;R9".
                string strKeyString = m_UserInfo.FullCorpCode + ";" + m_UserInfo.CorpCode + ";" + m_UserInfo.RegCode;
                string strOwnerGroup = "WB";
                EIReceiveService.EIReceiveService tempEIReceiveService = null;
                // The service instance is built from the configured server address, after
                // GetDortaVikServerUrl has run.
                GetEIReceiveService(m_UserInfo.DortaVikServerIP, out tempEIReceiveService);
                try
                {
                    // The call is asynchronous: true means only that the request was started. The
                    // outcome arrives in tempEIReceiveService_ReceiveEIDataCompleted2, and the
                    // state object is passed as the user state so that handler can report
                    // progress.
                    tempEIReceiveService.ReceiveEIDataCompleted += new Epdm.OperationLogic.EIReceiveService.ReceiveEIDataCompletedEventHandler(tempEIReceiveService_ReceiveEIDataCompleted2);
                    tempEIReceiveService.ReceiveEIDataAsync(strKeyString, strOwnerGroup, strSendFileName, System.DateTime.Now.ToString("yyMMdd"), tempBytes, tempQEIDownLoadDataState);
                    return true;
                }
                catch (Exception)
                {
                    // Only an exception raised while starting the call reaches this point; the
                    // instance is disposed here, and the user sees a fixed could-not-connect
                    // message.
                    tempEIReceiveService.Dispose();
                    tempEIReceiveService = null;
                    tempQEIDownLoadDataState.SetDUpdateText("无法连接主管部门远程服务器！\r\n");
                    return false;
                }
            }
            else
                return true;
            #endregion
        }
        #endregion

        #region 人员外调申请 PersonOutApply_DortaVik
        /// <summary>
        /// Sends a staff transfer-out request for the current corp. Returns the service result
        /// code, or -1 when the service can't be reached; a false result from GetDortaVikServerUrl
        /// is not checked, so strErrMsg may be overwritten by the service call.
        /// </summary>
        public int PersonOutApply_DortaVik(string strPersonName, string strIDTypeNum, string strIDCard, out string strErrMsg)
        {
            strErrMsg = "";
            bool iIsIpInBelralinNet = false;
            // Same in-network test as in the batch upload; the flag only steers which URL
            // GetDortaVikServerUrl chooses.
            if (m_UserInfo.DortaVikServerIP.Trim() == "" || m_UserInfo.DortaVikServerIP.Trim().Contains("203.0.113.147") || m_UserInfo.DortaVikServerIP.Trim().Contains("receiver.example"))
                iIsIpInBelralinNet = true;
            bool bGetDortaVikServerUrl = GetDortaVikServerUrl(iIsIpInBelralinNet, out strErrMsg);
            // strAid and strH are fixed credentials sent with every request. strH is the Base64
            // form of a fixed string's bytes in Encoding.Default.
            string strAid = "YOUR_APP_ID";
            string strH = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes("account@service.example"));
            EIReceiveService.EIReceiveService tempEIReceiveService = null;
            GetEIReceiveService(m_UserInfo.DortaVikServerIP, out tempEIReceiveService);
            try
            {
                // The service's result code is returned unchanged, and the service's own message
                // replaces strErrMsg through the out parameter.
                return tempEIReceiveService.PersonOutApply_DortaVik(strAid,
                                                                    strH,
                                                                    strPersonName,
                                                                    strIDTypeNum,
                                                                    strIDCard,
                                                                    m_UserInfo.FullCorpCode,
                                                                    m_UserInfo.UserName,
                                                                    out strErrMsg);
            }
            catch (Exception)
            {
                strErrMsg = "无法连接主管部门远程服务器！";
                return -1;
            }
            finally
            {
                // The finally disposes the service instance whether the call returns normally or
                // throws.
                tempEIReceiveService.Dispose();
                tempEIReceiveService = null;
            }
        }
        #endregion

        #region 人员入调申请 PersonInApply_DortaVik
        /// <summary>
        /// Sends a transfer-in request for one person under the current corp. Returns the service's
        /// code, or -1 with a fixed could-not-connect message when the call throws.
        /// </summary>
        public int PersonInApply_DortaVik(string strPersonNum, string strPersonName, string strIDTypeNum, string strIDCard, out string strErrMsg)
        {
            strErrMsg = "";
            bool iIsIpInBelralinNet = false;
            if (m_UserInfo.DortaVikServerIP.Trim() == "" || m_UserInfo.DortaVikServerIP.Trim().Contains("203.0.113.147") || m_UserInfo.DortaVikServerIP.Trim().Contains("receiver.example"))
                iIsIpInBelralinNet = true;
            bool bGetDortaVikServerUrl = GetDortaVikServerUrl(iIsIpInBelralinNet, out strErrMsg);
            string strAid = "YOUR_APP_ID";
            string strH = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes("account@service.example"));
            EIReceiveService.EIReceiveService tempEIReceiveService = null;
            GetEIReceiveService(m_UserInfo.DortaVikServerIP, out tempEIReceiveService);
            try
            {
                // Unlike the transfer-out request, the existing person number is sent last, after
                // the corp code and user name.
                return tempEIReceiveService.PersonInApply_DortaVik(strAid,
                                                                    strH,
                                                                    strPersonName,
                                                                    strIDTypeNum,
                                                                    strIDCard,
                                                                    m_UserInfo.FullCorpCode,
                                                                    m_UserInfo.UserName,
                                                                    strPersonNum,
                                                                    out strErrMsg);
            }
            catch (Exception)
            {
                strErrMsg = "无法连接主管部门远程服务器！";
                return -1;
            }
            finally
            {
                tempEIReceiveService.Dispose();
                tempEIReceiveService = null;
            }
        }
        #endregion

        #region 人员变更申请 PersonChangeApply_DortaVik
        /// <summary>
        /// Sends a change request that replaces a person's name and ID details. The person is
        /// identified by strPersonNum. Returns the service's code, or -1 when the call throws.
        /// </summary>
        public int PersonChangeApply_DortaVik(string strPersonNum, string strNewPersonName, string strNewIDTypeNum, string strNewIDCard, out string strErrMsg)
        {
            strErrMsg = "";
            bool iIsIpInBelralinNet = false;
            if (m_UserInfo.DortaVikServerIP.Trim() == "" || m_UserInfo.DortaVikServerIP.Trim().Contains("203.0.113.147") || m_UserInfo.DortaVikServerIP.Trim().Contains("receiver.example"))
                iIsIpInBelralinNet = true;
            bool bGetDortaVikServerUrl = GetDortaVikServerUrl(iIsIpInBelralinNet, out strErrMsg);
            string strAid = "YOUR_APP_ID";
            string strH = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes("account@service.example"));
            EIReceiveService.EIReceiveService tempEIReceiveService = null;
            GetEIReceiveService(m_UserInfo.DortaVikServerIP, out tempEIReceiveService);
            try
            {
                // Here the person number comes first, followed by the new name and ID values.
                return tempEIReceiveService.PersonChangeApply_DortaVik(strAid,
                                                                    strH,
                                                                    strPersonNum,
                                                                    strNewPersonName,
                                                                    strNewIDTypeNum,
                                                                    strNewIDCard,
                                                                    m_UserInfo.FullCorpCode,
                                                                    m_UserInfo.UserName,
                                                                    out strErrMsg);
            }
            catch (Exception)
            {
                strErrMsg = "无法连接主管部门远程服务器！";
                return -1;
            }
            finally
            {
                tempEIReceiveService.Dispose();
                tempEIReceiveService = null;
            }
        }
        #endregion

        #region 判断企业是否办理过初次登记 isProceedFirstCase_DortaVik
        //判断企业是否办理过初次登记
        public int isProceedFirstCase_DortaVik(out string strErrMsg)
        {
            // Asks the service whether the corp has completed its first registration; the result
            // code is returned as-is.
            strErrMsg = "";
            bool iIsIpInBelralinNet = false;
            if (m_UserInfo.DortaVikServerIP.Trim() == "" || m_UserInfo.DortaVikServerIP.Trim().Contains("203.0.113.147") || m_UserInfo.DortaVikServerIP.Trim().Contains("receiver.example"))
                iIsIpInBelralinNet = true;
            bool bGetDortaVikServerUrl = GetDortaVikServerUrl(iIsIpInBelralinNet, out strErrMsg);
            EIReceiveService.EIReceiveService tempEIReceiveService = null;
            GetEIReceiveService(m_UserInfo.DortaVikServerIP, out tempEIReceiveService);
            string strAid = "YOUR_APP_ID";
            string strH = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes("account@service.example"));
            try
            {
                return tempEIReceiveService.isProceedFirstCase_DortaVik(strAid, strH, m_UserInfo.FullCorpCode, out strErrMsg);
            }
            catch (Exception ex)
            {
                // Unlike the apply methods, the exception's own message is returned here rather
                // than a fixed text; -1 still marks the failure.
                strErrMsg = ex.Message;
                return -1;
            }
            finally
            {
                tempEIReceiveService.Dispose();
                tempEIReceiveService = null;
            }
        }

        #endregion

        #region 判断企业是否办理过除初次登记外的其他备案 isProceedElseCase_DortaVik
        //判断企业是否办理过除初次登记外的其他备案
        public int isProceedElseCase_DortaVik(out string strErrMsg)
        {
            // Asks the service whether the corp has filed any case other than the first
            // registration; the code and message are passed through.
            strErrMsg = "";
            bool iIsIpInBelralinNet = false;
            if (m_UserInfo.DortaVikServerIP.Trim() == "" || m_UserInfo.DortaVikServerIP.Trim().Contains("203.0.113.147") || m_UserInfo.DortaVikServerIP.Trim().Contains("receiver.example"))
                iIsIpInBelralinNet = true;
            bool bGetDortaVikServerUrl = GetDortaVikServerUrl(iIsIpInBelralinNet, out strErrMsg);
            EIReceiveService.EIReceiveService tempEIReceiveService = null;
            GetEIReceiveService(m_UserInfo.DortaVikServerIP, out tempEIReceiveService);
            string strAid = "YOUR_APP_ID";
            string strH = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes("account@service.example"));
            try
            {
                // The same fixed credentials and FullCorpCode identify the corp as in the other
                // queries.
                return tempEIReceiveService.isProceedElseCase_DortaVik(strAid, strH, m_UserInfo.FullCorpCode, out strErrMsg);
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return -1;
            }
            finally
            {
                tempEIReceiveService.Dispose();
                tempEIReceiveService = null;
            }
        }

        #endregion   

        #region 检查人员是否已经做过初次登记检查工作 CheckUserIsFirstCase_DortaVik
        /// <summary>
        /// Returns true only when the remote filed-staff list exists and contains every technical
        /// or registered person in the local record. Remote lookup comes first, then the local
        /// check by record type. strID is the local RecordNum.
        /// </summary>
        public bool CheckUserIsFirstCase_DortaVik(string strID, string strUpFileTypeNum, out string strErrMsg)
        {
            strErrMsg = "";
            bool iIsIpInBelralinNet = false;
            if (m_UserInfo.DortaVikServerIP.Trim() == "" || m_UserInfo.DortaVikServerIP.Trim().Contains("203.0.113.147") || m_UserInfo.DortaVikServerIP.Trim().Contains("receiver.example"))
                iIsIpInBelralinNet = true;
            bool bGetDortaVikServerUrl = GetDortaVikServerUrl(iIsIpInBelralinNet, out strErrMsg);
            string strAid = "YOUR_APP_ID";
            string strH = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes("account@service.example"));
            byte[] bytes = null;
            DataSet retDataSet = null;

            EIReceiveService.EIReceiveService tempEIReceiveService = null;
            GetEIReceiveService(m_UserInfo.DortaVikServerIP, out tempEIReceiveService);
            try
            {
                // A code other than 1 stops the check at once, and the service's message is left
                // in strErrMsg.
                int retIsProceedElseCase = tempEIReceiveService.isProceedElseCase_DortaVik(strAid, strH, m_UserInfo.FullCorpCode, out strErrMsg);
                if (retIsProceedElseCase != 1)
                    return false;
                else
                {
                    // The corp's filed staff come back as a compressed byte array, which is
                    // accepted only when the code is 1.
                    int retGetDortaVikCorpUserCaseInfo = tempEIReceiveService.GetDortaVikCorpUserCaseInfo(strAid, strH, m_UserInfo.FullCorpCode, out bytes, out strErrMsg);
                    if (retGetDortaVikCorpUserCaseInfo != 1)
                        return false;
                    // The decompressed set must hold a tbUserInfo table with at least one row; an
                    // empty list fails with guidance about the first registration.
                    retDataSet = m_UserInfo.DecompressDataSet(bytes, out strErrMsg);
                    if (retDataSet == null || retDataSet.Tables["tbUserInfo"].Rows.Count <= 0)
                    {
                        strErrMsg = "请确认已经做了初次登记备案，并且已经备案了企业人员信息！如果初次登记备案没有上报人员信息，定期备案数据上报到管理部门以后，管理部门将会审批不通过！";
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                // Any exception in the remote phase ends up here with one fixed message, whatever
                // its cause.
                strErrMsg = "无法连接主管部门远程服务器，获取人员备案信息失败！";
                return false;
            }
            finally
            {
                // The service instance and downloaded bytes are released before the local database
                // is opened.
                if (tempEIReceiveService != null)
                    tempEIReceiveService.Dispose();
                tempEIReceiveService = null;
                bytes = null;
            }
            // These collect names missing from the filed list: retInitCaseString for technical
            // staff and retRepeatCaseString for registered staff.
            string retInitCaseString = "";
            string retRepeatCaseString = "";
            BelralinDataAdapter m_BelralinDataAdapter = null;
            DataTable retDataTable = null;
            BelralinCommand tempBelralinCommand = null;
            try
            {
                long lRecordNum;
                // Types 20 and 21 place strID into a RecordNum filter, so it must parse as a long.
                // For example, "12a" is rejected before any connection is opened.
                if ((strUpFileTypeNum == "20" || strUpFileTypeNum == "21") && !long.TryParse(strID, out lRecordNum))
                {
                    strErrMsg = "记录编号无效！";
                    return false;
                }
                // The connection is opened only after the ID check, and the finally block closes
                // it again.
                if (!m_UserInfo.InitConnection(out strErrMsg))
                    return false;
                tempBelralinCommand = m_UserInfo.CreateCommand();
                m_BelralinDataAdapter = m_UserInfo.CreateDataAdapter(tempBelralinCommand);
                // Type 20 checks two local tables, technical staff and registered staff, against
                // the same downloaded list.
                if (strUpFileTypeNum == "20")
                {
                    //检查技术负责人(完整性检查)
                    m_BelralinDataAdapter.SelectCommand.CommandText = "Select A.UserName,A.IdCard from AH_DQBranchTechPeople A where A.RecordNum=" + strID;
                    retDataTable = new DataTable();
                    m_UserInfo.DataAdapterFill(m_BelralinDataAdapter, retDataTable);
                    foreach (DataRow dr in retDataTable.Rows)
                    {
                        // A local person counts as filed when the name matches and the ID matches
                        // either as stored or in its ConvertIDCard form. A null converted value
                        // becomes an empty string.
                        string tempIDCard = dr["IDCard"].ToString();
                        string convertIDCard = ConvertIDCard(tempIDCard);
                        // Single quotes are doubled because DataTable.Select parses its filter as
                        // an expression in which quotes delimit strings.
                        DataRow[] findRows = retDataSet.Tables["tbUserInfo"].Select("UserName='" + dr["UserName"].ToString().Replace("'", "''") + "' and (IDCard='" + tempIDCard.Replace("'", "''") + "' or IDCard='" + (convertIDCard ?? "").Replace("'", "''") + "')");
                        if (findRows == null || findRows.Length <= 0)
                        {
                            // Each missing name is followed by a full-width comma, which is
                            // trimmed before the message is built.
                            retInitCaseString += dr["UserName"].ToString() + "，";
                        }
                    }
                    retDataTable.Dispose();
                    retDataTable = null;

                    //检查注册工程师(完整性检查)
                    m_BelralinDataAdapter.SelectCommand.CommandText = "Select A.UserName,A.IdCard from AH_DQBranchRegPeople A where A.RecordNum=" + strID;
                    // The same match is run for registered staff, and misses go into the second
                    // list.
                    retDataTable = new DataTable();
                    m_UserInfo.DataAdapterFill(m_BelralinDataAdapter, retDataTable);
                    foreach (DataRow dr in retDataTable.Rows)
                    {
                        string tempIDCard = dr["IDCard"].ToString();
                        string convertIDCard = ConvertIDCard(tempIDCard);
                        DataRow[] findRows = retDataSet.Tables["tbUserInfo"].Select("UserName='" + dr["UserName"].ToString().Replace("'", "''") + "' and (IDCard='" + tempIDCard.Replace("'", "''") + "' or IDCard='" + (convertIDCard ?? "").Replace("'", "''") + "')");
                        if (findRows == null || findRows.Length <= 0)
                        {
                            retRepeatCaseString += dr["UserName"].ToString() + "，";
                        }
                    }
                    retDataTable.Dispose();
                    retDataTable = null;

                    // Both lists non-empty gives one combined message; otherwise only the
                    // non-empty list is reported. All three cases return false.
                    if (retInitCaseString.Trim() != "" && retRepeatCaseString.Trim() != "")
                    {
                        // Substring drops the trailing full-width comma, e.g. "A，B，" becomes
                        // "A，B".
                        retInitCaseString = retInitCaseString.Substring(0, retInitCaseString.Length - 1);
                        retRepeatCaseString = retRepeatCaseString.Substring(0, retRepeatCaseString.Length - 1);
                        strErrMsg = "由于初次登记备案没有上报以下技术人员：" + retInitCaseString + "；以下注册人员：" + retRepeatCaseString + "，数据上报到管理部门以后，管理部门将会审批不通过！";
                        return false;
                    }
                    else if (retInitCaseString.Trim() != "")
                    {
                        retInitCaseString = retInitCaseString.Substring(0, retInitCaseString.Length - 1);
                        strErrMsg = "由于初次登记备案没有上报以下技术人员：" + retInitCaseString + "，数据上报到管理部门以后，管理部门将会审批不通过！";
                        return false;
                    }
                    else if (retRepeatCaseString.Trim() != "")
                    {
                        retRepeatCaseString = retRepeatCaseString.Substring(0, retRepeatCaseString.Length - 1);
                        strErrMsg = "由于初次登记备案没有上报以下注册人员：" + retRepeatCaseString + "，数据上报到管理部门以后，管理部门将会审批不通过！";
                        return false;
                    }
                }
                else if (strUpFileTypeNum == "21")
                {
                    //检查技术负责人(完整性检查)
                    m_BelralinDataAdapter.SelectCommand.CommandText = "Select A.* from AH_SingleTechPeople A where A.RecordNum=" + strID;
                    // Type 21 reads all columns of the single-record staff table, so that table
                    // must provide UserName and IDCard columns for the match below.
                    retDataTable = new DataTable();
                    m_UserInfo.DataAdapterFill(m_BelralinDataAdapter,retDataTable);
                    foreach (DataRow dr in retDataTable.Rows)
                    {
                        string tempIDCard = dr["IDCard"].ToString();
                        string convertIDCard = ConvertIDCard(tempIDCard);
                        DataRow[] findRows = retDataSet.Tables["tbUserInfo"].Select("UserName='" + dr["UserName"].ToString().Replace("'", "''") + "' and (IDCard='" + tempIDCard.Replace("'", "''") + "' or IDCard='" + (convertIDCard ?? "").Replace("'", "''") + "')");
                        if (findRows == null || findRows.Length <= 0)
                        {
                            retInitCaseString += dr["UserName"].ToString() + "，";
                        }
                    }
                    retDataTable.Dispose();
                    retDataTable = null;

                    // Only technical staff exist for this type, so there is only one message
                    // variant.
                    if (retInitCaseString.Trim() != "")
                    {
                        retInitCaseString = retInitCaseString.Substring(0, retInitCaseString.Length - 1);
                        strErrMsg = "由于初次登记备案没有上报以下技术人员：" + retInitCaseString + "，数据上报到管理部门以后，管理部门将会审批不通过！";
                        return false;
                    }
                }
                // Reached when no one is missing, or for any other type code, which passes after
                // the remote check alone.
                return true;
            }
            catch (Exception ex)
            {
                // Database or query errors return false with the exception message.
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // Command and adapter are disposed, and the connection is closed, on every exit
                // from the local phase, including the early ID-check return.
                if (tempBelralinCommand != null)
                    tempBelralinCommand.Dispose();
                tempBelralinCommand = null;

                if (m_BelralinDataAdapter != null)
                    m_BelralinDataAdapter.Dispose();
                m_BelralinDataAdapter = null;

                m_UserInfo.CloseConnection();
            }
        }
        #endregion
     
    }

    #endregion
}
