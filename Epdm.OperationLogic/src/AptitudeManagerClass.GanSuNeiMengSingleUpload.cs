/*
 * Builds and sends single-project filing records for out-of-province companies (GanSu or NeiMeng
 * tables) from the local database, and runs related service checks. Each filing method reads
 * several tables into one DataSet keyed by the record number, packs it with EncryptSymmetricDS and
 * either writes it to an .epk file or starts an asynchronous EIReceiveService upload, posting
 * progress text to a QEIDownLoadDataState. Before a NeiMeng network send, CheckOpStatus queries
 * records already on the server and may ask the user to overwrite one, deleting it through
 * DeleteNMSingleProjectInfo. Other methods download registered users, check personnel against a
 * service chosen by the FullCorpCode prefix, and store an out-of-Beijing proof reply locally.
 * Database work uses m_UserInfo's shared connection, which InitConnection must open before
 * commands are created and which is closed in finally blocks.
 */
using System;
using System.Data;
using System.IO;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Common;
using Epdm.OperationLogic.EIReceiveService;
using Epdm.OperationLogic.GanSuOutProRecordService;
using Epdm.OperationLogic.NeiMengOutProRecordService;
using Epdm.OperationLogic.OutBJProveSearchService;

namespace Epdm.OperationLogic
{
    public partial class AptitudeManagerClass
    {
        /// <summary>
        /// iSendType 0 writes the package into strDestDir and 1 uploads it; any other value
        /// packages the data and returns true without writing or sending. strDestDir is joined
        /// directly to the file name, so it must already end with a path separator. Returns false
        /// on a connection failure, an empty company name, a packing failure, a server-address
        /// failure, an exception, or a failure to start the upload.
        /// </summary>
        public bool ReadGanSuDanXiangDataSetForUpload(int iSendType, string strDestDir, string strUpFileNum, QEIDownLoadDataState tempQEIDownLoadDataState)
        {
            string strErrMsg = "";
            string strFileName = "";
            string strSingleCorpName = "";
            DataSet dsInfo = null;
            BelralinCommand tempCmd = null;
            BelralinDataAdapter tempCmdAdp = null;
            byte[] bEncryptDs = null;

            // Each filing query gets FullCorpCode by pairing its rows with the rows of
            // tbCorpBasicInfo. The resulting DataSet tables take the names passed to
            // DataAdapterFill, and the receiving side reads them by those names.
            string strSQL_GS_SingleCorpBasicInfo = "select t2.FullCorpCode,t1.* from GS_SingleCorpBasicInfo t1,tbCorpBasicInfo t2 where t1.RecordNum=@RecordNum";
            string strSQL_GS_SingleTechPeople = "select t2.FullCorpCode,t1.* from GS_SingleTechPeople t1,tbCorpBasicInfo t2 where t1.RecordNum=@RecordNum";
            string strSQL_GS_SingleBranchProject = "select t2.FullCorpCode,t1.* from GS_SingleBranchProject t1,tbCorpBasicInfo t2 where t1.RecordNum=@RecordNum";
            string strSQL_GS_SingleBranchScan = "select t2.FullCorpCode,t1.* from GS_SingleBranchScan t1,tbCorpBasicInfo t2 where t1.RecordNum=@RecordNum";
            string strSQL_tbCorpBasicInfo = "select * from tbCorpBasicInfo";

            tempQEIDownLoadDataState.SetDUpdateText("读取甘肃外省企业单项工程备案数据...\r\n");

            // This runs before the try block, so a failed open returns without the finally's
            // CloseConnection.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                return false;
            }
            try
            {
                tempCmd = m_UserInfo.CreateCommand();
                // The single @RecordNum parameter stays on the shared command while CommandText is
                // swapped, so the four filing queries all filter on the same record.
                tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strUpFileNum, -1));
                dsInfo = new DataSet();
                tempCmdAdp = m_UserInfo.CreateDataAdapter(tempCmd);

                //读取照打印表信息
                tempCmdAdp.SelectCommand.CommandText = strSQL_GS_SingleCorpBasicInfo;
                m_UserInfo.DataAdapterFill(tempCmdAdp, dsInfo, "GS_SingleCorpBasicInfo");
                // Rows[0] throws when no filing row matches the record number. The catch below
                // reports that exception and returns false. The report date comes from the server
                // clock, while the file name further down uses the local clock.
                dsInfo.Tables["GS_SingleCorpBasicInfo"].Rows[0]["reportdate"] = GetServerDateTime();

                //业务决定将注册人员短信通知，放在单项报后台，获取注册人员信息时设置 短信为需要发送。
                if (m_UserInfo.KeyList["GanSuSingle"].ToString() == "2")
                {
                    dsInfo.Tables["GS_SingleCorpBasicInfo"].Rows[0]["IsSendSMS"] = "1";
                }



                //读取相关人员信息
                tempCmdAdp.SelectCommand.CommandText = strSQL_GS_SingleTechPeople;
                m_UserInfo.DataAdapterFill(tempCmdAdp, dsInfo, "GS_SingleTechPeople");
                //读取项目资料信息
                tempCmdAdp.SelectCommand.CommandText = strSQL_GS_SingleBranchProject;
                m_UserInfo.DataAdapterFill(tempCmdAdp, dsInfo, "GS_SingleBranchProject");
                //读取扫描资料信息
                tempCmdAdp.SelectCommand.CommandText = strSQL_GS_SingleBranchScan;
                m_UserInfo.DataAdapterFill(tempCmdAdp, dsInfo, "GS_SingleBranchScan");
                //读取企业库基本信息
                tempCmdAdp.SelectCommand.CommandText = strSQL_tbCorpBasicInfo;
                m_UserInfo.DataAdapterFill(tempCmdAdp, dsInfo, "tbCorpBasicInfo");
                // Only the first company row is read. A blank name stops the send before any
                // packaging, so the user can fill the name in and retry.
                strSingleCorpName = dsInfo.Tables["tbCorpBasicInfo"].Rows[0]["CorpName"].ToString();//企业名称            
                if (strSingleCorpName.Trim() == "")
                {
                    tempQEIDownLoadDataState.SetDUpdateText("企业名称不能为空！请补录后再发送！\r\n");
                    return false;
                }
                // The name is the trimmed company name, then "{" + FullCorpCode + "}", the "[GD]"
                // tag, six yyMMdd digits and the record number, with ".epk" last. For company
                // "ABC", code "X1" and record "R7" it reads ABC{X1}[GD] + date digits + R7.epk.
                strFileName = strSingleCorpName.Trim() + "{" + m_UserInfo.FullCorpCode + "}[GD]" +
                            System.DateTime.Now.ToString("yyMMdd") + strUpFileNum + ".epk";

                tempQEIDownLoadDataState.SetDUpdateText("读取甘肃外省企业单项工程备案数据成功！\r\n");

                tempQEIDownLoadDataState.SetDUpdateText("正在封包甘肃外省企业单项工程备案数据...\r\n");

                // EncryptSymmetricDS returns null on failure and puts the reason in strErrMsg,
                // which is then shown.
                bEncryptDs = EncryptSymmetricDS(dsInfo, out strErrMsg);

                if (bEncryptDs == null)
                {
                    tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                    return false;
                }

                tempQEIDownLoadDataState.SetDUpdateText("封包甘肃外省企业单项工程备案数据成功！\r\n");

                if (iSendType == 0)//磁盘
                {
                    // FileMode.Create replaces any existing file with the same name, so resending
                    // the same record on the same day overwrites the earlier package.
                    FileStream fs = new FileStream(strDestDir + strFileName, FileMode.Create, FileAccess.Write);
                    fs.Write(bEncryptDs, 0, bEncryptDs.Length);
                    fs.Flush();
                    fs.Close();
                    fs.Dispose();
                    // The local record is marked as sent by disk. If that status save fails, only
                    // a message is posted and the method still returns true, because the file has
                    // already been written.
                    bool bSaveSts = SaveAptitudeDataSetForUploadStatus(strUpFileNum, "磁盘发送", out strErrMsg);
                    if (!bSaveSts)
                        tempQEIDownLoadDataState.SetDUpdateText("保存数据在本地发送状态时报错：" + strErrMsg + "\r\n");
                    else
                        tempQEIDownLoadDataState.SetDUpdateText(string.Format("甘肃外省企业单项工程备案数据成功保存为：{0}！\r\n", strDestDir + strFileName));
                    return true;
                }
            }
            catch (Exception e)
            {
                // Also catches missing rows, file-system errors and database errors. Each is shown
                // as its raw message.
                tempQEIDownLoadDataState.SetDUpdateText(e.Message + "\r\n");
                return false;
            }
            finally
            {
                // This runs on every exit from the try block, including the returns inside it, so
                // the command, adapter and connection are released before the network branch below
                // runs.
                if (dsInfo != null)
                    dsInfo.Dispose();
                if (tempCmd != null)
                    tempCmd.Dispose();
                tempCmd = null;
                m_UserInfo.CloseDbDataAdapter(tempCmdAdp);
                m_UserInfo.CloseConnection();
                tempCmdAdp = null;
            }


            if (iSendType == 1)//网络
            {
                tempQEIDownLoadDataState.SetDUpdateText("正在读取主管部门接收服务器地址...\r\n");

                bool GSServerIsBelralin = false;

                // The flag is set when the configured GanSu address is blank or contains either of
                // the two fixed host strings. GetGanSuServerUrl then resolves the receiving
                // address from it.
                if (m_UserInfo.GanSuServerIP.Trim() == "" 
                    || m_UserInfo.GanSuServerIP.Trim().Contains("203.0.113.10")
                    || m_UserInfo.GanSuServerIP.Trim().Contains("operation.records.example"))
                    GSServerIsBelralin = true;

                bool bSts = GetGanSuServerUrl(GSServerIsBelralin, out strErrMsg);
                if (!bSts)
                {
                    bEncryptDs = null;
                    tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                    return false;
                }
                // The state object is passed as the async user state in ReceiveEIDataAsync, so the
                // completion handler receives it together with this record number.
                tempQEIDownLoadDataState.PrjNum = strUpFileNum;
                tempQEIDownLoadDataState.SetDUpdateText("读取主管部门接收服务器地址成功！\r\n");
                tempQEIDownLoadDataState.SetDUpdateText("开始发送...\r\n");

                // The sender identity is three semicolon-separated codes. The "GD" type matches
                // the tag inside the file name.
                string strFromCorpCode = m_UserInfo.FullCorpCode + ";" + m_UserInfo.CorpCode + ";" + m_UserInfo.RegCode;
                string strDataFromType = "GD";

                Epdm.OperationLogic.EIReceiveService.EIReceiveService tempEIReceiveService = null;

                GetEIReceiveService(m_UserInfo.GanSuServerIP, out tempEIReceiveService);
                try
                {
                    tempEIReceiveService.ReceiveEIDataCompleted += new Epdm.OperationLogic.EIReceiveService.ReceiveEIDataCompletedEventHandler(tempEIReceiveService_ReceiveEIDataCompleted);
                    // The call returns as soon as the upload starts. A true result therefore means
                    // "started", and the outcome reaches
                    // tempEIReceiveService_ReceiveEIDataCompleted. The catch only sees errors
                    // raised while starting.
                    tempEIReceiveService.ReceiveEIDataAsync(strFromCorpCode, strDataFromType, strFileName, System.DateTime.Now.ToString("yyMMdd"), bEncryptDs, tempQEIDownLoadDataState);

                    //将数据添加至外省外市企业进入甘肃的每日通知表tb_GS_SingleInfoTaday
                    SaveDateIntotb_GS_SingleInfoTaday(dsInfo, out strErrMsg);
                    dsInfo = null;
                    return true;
                }
                catch (Exception)
                {
                    tempEIReceiveService.Dispose();
                    tempEIReceiveService = null;
                    tempQEIDownLoadDataState.SetDUpdateText("无法连接主管部门远程服务器！\r\n");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Sends four values to the GanSu record service: the company name from the first
        /// GS_SingleCorpBasicInfo row, opname and PrjPhaseNum from the first GS_SingleBranchProject
        /// row, and the server date as yyyy-MM-dd. It returns true whenever the call completes
        /// without throwing, and any message the service sets comes back through strErrMsg. Missing
        /// tables or rows throw and come back as false.
        /// </summary>
        private bool SaveDateIntotb_GS_SingleInfoTaday(DataSet ds, out string strErrMsg)
        {
            strErrMsg = "";
            try
            {
                GanSuOutProRecordService.GanSuOutProRecordService tempService = m_UserInfo.GetGanSuOutProRecordService();
                //进入甘肃的企业名称、进入甘肃的项目名称、报备日期、进入申报周期
                tempService.SaveDateIntotb_GS_SingleInfoTaday(ds.Tables["GS_SingleCorpBasicInfo"].Rows[0]["corpname"].ToString(),
                                                              ds.Tables["GS_SingleBranchProject"].Rows[0]["opname"].ToString(),
                                                              GetServerDateTime().ToString("yyyy-MM-dd"),
                                                              ds.Tables["GS_SingleBranchProject"].Rows[0]["PrjPhaseNum"].ToString(),
                                                              out strErrMsg);
                return true;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Follows the same read, pack and disk-or-network flow as the GanSu method, with four
        /// NeiMeng tables (including NM_SingleXCTechPeople) and the "ND" tag. It does not stamp a
        /// report date or an SMS flag. Before uploading, it runs CheckOpStatus against records
        /// already on the server, which can block the send, prompt the user, or delete a server
        /// record.
        /// </summary>
        public bool ReadNeiMengDanXiangDataSetForUpload(int iSendType, string strDestDir, string strUpFileNum, QEIDownLoadDataState tempQEIDownLoadDataState)
        {
            string strErrMsg = "";
            string strFileName = "";
            string strSingleCorpName = "";
            DataSet dsInfo = null;
            BelralinCommand tempCmd = null;
            BelralinDataAdapter tempCmdAdp = null;
            byte[] bEncryptDs = null;

            string strSQL_NM_SingleCorpBasicInfo = "select t2.FullCorpCode,t1.* from NM_SingleCorpBasicInfo t1,tbCorpBasicInfo t2 where t1.RecordNum=@RecordNum";
            string strSQL_NM_SingleTechPeople = "select t2.FullCorpCode,t1.* from NM_SingleTechPeople t1,tbCorpBasicInfo t2 where t1.RecordNum=@RecordNum";
            string strSQL_NM_SingleXCTechPeople = "select t2.FullCorpCode,t1.* from NM_SingleXCTechPeople t1,tbCorpBasicInfo t2 where t1.RecordNum=@RecordNum";
            string strSQL_NM_SingleProject = "select t2.FullCorpCode,t1.* from NM_SingleProject t1,tbCorpBasicInfo t2 where t1.RecordNum=@RecordNum";
            string strSQL_tbCorpBasicInfo = "select * from tbCorpBasicInfo";

            tempQEIDownLoadDataState.SetDUpdateText("读取内蒙外省企业单项工程备案数据...\r\n");

            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                return false;
            }
            try
            {
                tempCmd = m_UserInfo.CreateCommand();
                tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strUpFileNum, -1));
                dsInfo = new DataSet();
                tempCmdAdp = m_UserInfo.CreateDataAdapter(tempCmd);

                //读取照打印表信息
                tempCmdAdp.SelectCommand.CommandText = strSQL_NM_SingleCorpBasicInfo;
                // Unlike the GanSu path, the first row is not edited here, so the DataSet is
                // packed exactly as read.
                m_UserInfo.DataAdapterFill(tempCmdAdp, dsInfo, "NM_SingleCorpBasicInfo");
                //读取相关人员信息
                tempCmdAdp.SelectCommand.CommandText = strSQL_NM_SingleTechPeople;
                m_UserInfo.DataAdapterFill(tempCmdAdp, dsInfo, "NM_SingleTechPeople");
                //读取相关人员信息
                tempCmdAdp.SelectCommand.CommandText = strSQL_NM_SingleXCTechPeople;
                m_UserInfo.DataAdapterFill(tempCmdAdp, dsInfo, "NM_SingleXCTechPeople");
                //读取项目资料信息
                tempCmdAdp.SelectCommand.CommandText = strSQL_NM_SingleProject;
                m_UserInfo.DataAdapterFill(tempCmdAdp, dsInfo, "NM_SingleProject");
                //读取企业库基本信息
                tempCmdAdp.SelectCommand.CommandText = strSQL_tbCorpBasicInfo;
                m_UserInfo.DataAdapterFill(tempCmdAdp, dsInfo, "tbCorpBasicInfo");
                strSingleCorpName = dsInfo.Tables["tbCorpBasicInfo"].Rows[0]["CorpName"].ToString();//企业名称            
                if (strSingleCorpName.Trim() == "")
                {
                    tempQEIDownLoadDataState.SetDUpdateText("企业名称不能为空！请补录后再发送！\r\n");
                    return false;
                }
                strFileName = strSingleCorpName.Trim() + "{" + m_UserInfo.FullCorpCode + "}[ND]" +
                            System.DateTime.Now.ToString("yyMMdd") + strUpFileNum + ".epk";

                tempQEIDownLoadDataState.SetDUpdateText("读取内蒙外省企业单项工程备案数据成功！\r\n");

                tempQEIDownLoadDataState.SetDUpdateText("正在封包内蒙外省企业单项工程备案数据...\r\n");

                bEncryptDs = EncryptSymmetricDS(dsInfo, out strErrMsg);

                if (bEncryptDs == null)
                {
                    tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                    return false;
                }

                tempQEIDownLoadDataState.SetDUpdateText("封包内蒙外省企业单项工程备案数据成功！\r\n");

                if (iSendType == 0)//磁盘
                {
                    FileStream fs = new FileStream(strDestDir + strFileName, FileMode.Create, FileAccess.Write);
                    fs.Write(bEncryptDs, 0, bEncryptDs.Length);
                    fs.Flush();
                    fs.Close();
                    fs.Dispose();

                    bool bSaveSts = SaveAptitudeDataSetForUploadStatus(strUpFileNum, "磁盘发送", out strErrMsg);
                    if (!bSaveSts)
                        tempQEIDownLoadDataState.SetDUpdateText("保存数据在本地发送状态时报错：" + strErrMsg + "\r\n");
                    else
                        tempQEIDownLoadDataState.SetDUpdateText(string.Format("内蒙外省企业单项工程备案数据成功保存为：{0}！\r\n", strDestDir + strFileName));
                    return true;
                }
            }
            catch (Exception e)
            {
                tempQEIDownLoadDataState.SetDUpdateText(e.Message + "\r\n");
                return false;
            }
            finally
            {                
                // dsInfo is left undisposed here because CheckOpStatus reads it in the network
                // branch. It is disposed after that check.
                if (tempCmd != null)
                    tempCmd.Dispose();
                tempCmd = null;
                m_UserInfo.CloseDbDataAdapter(tempCmdAdp);
                m_UserInfo.CloseConnection();
                tempCmdAdp = null;
            }


            if (iSendType == 1)//网络
            {
                tempQEIDownLoadDataState.SetDUpdateText("正在读取主管部门接收服务器地址...\r\n");

                bool NMServerIsBelralin = false;

                // Uses the same blank-or-fixed-host test as the GanSu branch, but on
                // NeiMengServerIP.
                if (m_UserInfo.NeiMengServerIP.Trim() == ""
                    || m_UserInfo.NeiMengServerIP.Trim().Contains("203.0.113.10")
                    || m_UserInfo.NeiMengServerIP.Trim().Contains("operation.records.example"))
                    NMServerIsBelralin = true;


                bool bSts = GetNeiMengServerUrl(NMServerIsBelralin, out strErrMsg);
                if (!bSts)
                {
                    bEncryptDs = null;
                    tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                    return false;
                }
                tempQEIDownLoadDataState.PrjNum = strUpFileNum;
                tempQEIDownLoadDataState.SetDUpdateText("读取主管部门接收服务器地址成功！\r\n");
                tempQEIDownLoadDataState.SetDUpdateText("开始发送...\r\n");

                string strFromCorpCode = m_UserInfo.FullCorpCode + ";" + m_UserInfo.CorpCode + ";" + m_UserInfo.RegCode;
                string strDataFromType = "ND";

                Epdm.OperationLogic.EIReceiveService.EIReceiveService tempEIReceiveService = null;

                GetEIReceiveService(m_UserInfo.NeiMengServerIP, out tempEIReceiveService);

                string st;
                // The check runs after the server address is resolved and before any data is sent.
                // A refusal, a cancelled prompt or a failed delete all stop the upload, and st
                // holds the reason.
                if(!CheckOpStatus(dsInfo, out st))
                {
                    tempQEIDownLoadDataState.SetDUpdateText(st);
                    return false;
                }
                // After the check, only bEncryptDs and strFileName are needed, so the source
                // DataSet can be released.
                if (dsInfo != null)
                    dsInfo.Dispose();
                dsInfo = null;

                try
                {
                    tempEIReceiveService.ReceiveEIDataCompleted += new Epdm.OperationLogic.EIReceiveService.ReceiveEIDataCompletedEventHandler(tempEIReceiveService_ReceiveEIDataCompleted);
                    // As in the GanSu path, true only means the upload was started. The result
                    // arrives at the completion handler with tempQEIDownLoadDataState as its user
                    // state.
                    tempEIReceiveService.ReceiveEIDataAsync(strFromCorpCode, strDataFromType, strFileName, System.DateTime.Now.ToString("yyMMdd"), bEncryptDs, tempQEIDownLoadDataState);
                    return true;
                }
                catch (Exception)
                {
                    tempEIReceiveService.Dispose();
                    tempEIReceiveService = null;
                    tempQEIDownLoadDataState.SetDUpdateText("无法连接主管部门远程服务器！\r\n");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Reads the company name, OpName and ProZZType from the first rows of the NM tables and
        /// asks GetNMOutAdvice for matching server records. It then applies three rules in order:
        /// an IsAllowAccept of '0' refuses the filing as a duplicate; a record never received
        /// (ReceiveStatusNum null or '0') with CaseStatusNum '1' may be overwritten after the user
        /// confirms; any other record not rejected stops the send. Missing tables or rows in dsInfo
        /// throw, because there is no catch here.
        /// </summary>
        public bool CheckOpStatus(DataSet dsInfo,out string strErrMsg)
        {
            OutProRecordManagerClass_NeiMeng NMmanagerClass = new OutProRecordManagerClass_NeiMeng();

            string strCorpName = dsInfo.Tables["NM_SingleCorpBasicInfo"].Rows[0]["CorpName"].ToString();
            string strOpName = dsInfo.Tables["NM_SingleProject"].Rows[0]["OpName"].ToString();
            string strZZType = dsInfo.Tables["NM_SingleProject"].Rows[0]["ProZZType"].ToString();

            string AcceptAdvice = "1";
            string strCaseAdvice = "";
            DataSet dsResult = NMmanagerClass.GetNMOutAdvice(strCorpName, strOpName, strZZType, "%%", out strErrMsg);
            if (dsResult != null)
            {
                // Only rows with IsAllowAccept '0' are selected, so whenever a row is found,
                // AcceptAdvice becomes "0" and the duplicate rule below applies.
                DataRow[] itemRows = dsResult.Tables["NM_SingleCorpBasicInfo"].Select(" IsAllowAccept = '0' ");
                if (itemRows.Length > 0)
                {
                    AcceptAdvice = itemRows[0]["IsAllowAccept"].ToString();
                    strCaseAdvice = itemRows[0]["ProCaseAdvice"].ToString();
                }
            }
            // When the advice query fails, dsResult is null and the message from GetNMOutAdvice
            // is returned, so the checks below always have a DataSet.
            if (dsResult == null)
                return false;
            if (AcceptAdvice == "0")
            {
                strErrMsg = "您已申报了该项目的备案数据，不能重复申报，若数据有问题，请与项目所在地盟市建设局（委）联系！";
                return false;
            }
            else
            {
                // Example: a server row with ReceiveStatusNum null and CaseStatusNum '1' matches
                // this filter and brings up the overwrite prompt. A row with ReceiveStatusNum '1'
                // and CaseStatusNum '2' fails here, but it matches the next filter and stops the
                // send.
                if (dsResult.Tables["NM_SingleCorpBasicInfo"].Select(" isnull( ReceiveStatusNum,'0') ='0'  and  CaseStatusNum='1' ").Length > 0)
                {
                    // The dialog is modal with no owner, so this method must run where a message
                    // box can be shown. It blocks until the user answers, and any answer other
                    // than Yes ends the check with false.
                    DialogResult tempResult = MessageBox.Show(null, "服务器上已经存在该项目的未经任何审核操作的数据，再次发送该项目将会覆盖之前的项目信息，您确定要发送吗？",
                        "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (tempResult != DialogResult.Yes)
                        return false;

                    //先删除服务器上的数据
                    bool bDelSts2 = DeleteNMSingleProjectInfo(
                        dsResult.Tables["NM_SingleCorpBasicInfo"].Select(" isnull( ReceiveStatusNum,'0') ='0'  and  CaseStatusNum='1' ")[0]["RecordNum"].ToString()
                        , out strErrMsg);

                    if (!bDelSts2)
                    {
                        strErrMsg = "覆盖服务器上的数据失败！：" + strErrMsg;
                        return false;
                    }
                }

                else if (dsResult.Tables["NM_SingleCorpBasicInfo"].Select(" isnull( ReceiveStatusNum,0) <> '4'  and isnull( CaseStatusNum,'')<>'4' and isnull( CaseStatusNum,'')<>'6'").Length > 0)
                {
                    // A record passes this filter unless its receive status is '4' or its case
                    // status is '4' or '6'. For example, ReceiveStatusNum '4' with CaseStatusNum
                    // '2' lets the send go on, as does ReceiveStatusNum '1' with CaseStatusNum
                    // '6'.
                    strErrMsg = "服务器上已经存在此条记录！如需重新上报记录，请与项目所在地盟市建设局（委）联系，\n将记录接收状态改为“不予接收”，或备案状态改为“不予备案”。";
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 删除内蒙单项工程备案信息
        /// </summary>
        /// <param name="strRecordNum"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool DeleteNMSingleProjectInfo(string strRecordNum, out string strErrMsg)
        {
            // The service obtained from m_UserInfo does the deletion. Its own result and message
            // are returned, and an exception becomes false with the exception text.
            strErrMsg = "";
            NeiMengOutProRecordService.NeiMengOutProRecordService neiMengService = new NeiMengOutProRecordService.NeiMengOutProRecordService();
            neiMengService = m_UserInfo.GetNeiMengOutProRecordService();
            try
            {
                return neiMengService.DeleteNMSingleProjectInfo(strRecordNum, out strErrMsg);
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                neiMengService = null;
            }
        }

        /// <summary>
        /// Returns null in three cases: ServerIP is blank, the service answers with any code other
        /// than 1 (strErrMsg then holds the service's message), or the connection throws. On code
        /// 1, the returned buffer is turned back into a DataSet by DecompressDataSet, and its
        /// message passes through.
        /// </summary>
        public DataSet DownLoadCorpRegUserInfo(out string strErrMsg)
        {
            strErrMsg = "";
            if (m_UserInfo.ServerIP == "")
            {
                strErrMsg = "服务器地址为空！";
                return null;
            }
            string strUserName = "<SERVICE_USER>";
            // The password goes to the service Base64-encoded, built from the system default code
            // page bytes of the configured text.
            string strPasswd = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes("<SERVICE_PASSWORD>"));
            byte[] bDataBuffer = null;
            DataSet dsUploadCorpRegUserList = null;
            Epdm.OperationLogic.EIReceiveService.EIReceiveService tempEIReceiveService = null;
            GetEIReceiveService(m_UserInfo.ServerIP, out tempEIReceiveService);
            try
            {
                int iReturn = tempEIReceiveService.GetCorpRegUserInfo(strUserName, strPasswd, m_UserInfo.CorpCode,
                            m_UserInfo.CorpName, out bDataBuffer, out strErrMsg);
                if (iReturn != 1)
                    return null;
                dsUploadCorpRegUserList = m_UserInfo.DecompressDataSet(bDataBuffer, out strErrMsg);
                return dsUploadCorpRegUserList;
            }
            catch (Exception)
            {
                strErrMsg = "无法连接主管部门远程服务器！";
                return null;
            }
            finally
            {
                // The proxy is disposed on every path, including early returns from the try block.
                if (tempEIReceiveService != null)
                    tempEIReceiveService.Dispose();
                tempEIReceiveService = null;
                bDataBuffer = null;
            }
        }

        /// <summary>
        /// strUserNums is either blank, which selects every user with IsSelect=1, or a
        /// parenthesised list of quoted user numbers. The selected names and ID cards are packed
        /// and checked by a remote service chosen by the FullCorpCode prefix. It returns true
        /// without contacting the server when no users are selected, and true after the check only
        /// when the service answers 1.
        /// </summary>
        public bool JudgeUserIsReport(string strUserNums, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand tempCmd = null;
            BelralinDataAdapter tempCmdAdp = null;
            DataSet dsRegUserList = null;
            try
            {
                if (!m_UserInfo.InitConnection(out strErrMsg))
                    return false;
                tempCmd = m_UserInfo.CreateCommand();
                dsRegUserList = new DataSet();
                tempCmdAdp = m_UserInfo.CreateDataAdapter(tempCmd);
                if (strUserNums.Trim() == "")
                    tempCmdAdp.SelectCommand.CommandText = "select UserName,IdCard from tbUserInfo where IsSelect=1";
                else
                {
                    // Example: "('U1', 'U2')" loses its parentheses, giving "'U1', 'U2'", and
                    // splits into two items. Each item is trimmed of spaces and quotes, bound as
                    // @UserNum0 = U1 and @UserNum1 = U2, and the query ends with "in
                    // (@UserNum0,@UserNum1)". Binding each number as a parameter keeps the values
                    // out of the SQL text.
                    string[] arrUserNums = strUserNums.Trim().TrimStart('(').TrimEnd(')').Split(',');
                    string strInList = "";
                    for (int i = 0; i < arrUserNums.Length; i++)
                    {
                        string strParamName = "@UserNum" + i;
                        strInList += (i == 0 ? "" : ",") + strParamName;
                        tempCmd.Parameters.Add(m_UserInfo.CreateParamter(strParamName, arrUserNums[i].Trim().Trim('\''), -1));
                    }
                    tempCmdAdp.SelectCommand.CommandText = "select UserName,IDCard from tbUserInfo where UserNum in (" + strInList + ")";
                }
                m_UserInfo.DataAdapterFill(tempCmdAdp, dsRegUserList, "tbUserInfo");
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (tempCmdAdp != null)
                    tempCmdAdp.Dispose();
                tempCmdAdp = null;
                if (tempCmd != null)
                    tempCmd.Dispose();
                tempCmd = null;
                m_UserInfo.CloseConnection();
            }
            // Reached only after a successful fill, because every failure above has already
            // returned. An empty result means there is nothing to check.
            if (dsRegUserList.Tables[0].Rows.Count == 0)
                return true;
            if (m_UserInfo.ServerIP == "")
            {
                strErrMsg = "服务器地址为空！";
                return false;
            }
            string strUserName = "<SERVICE_USER>";
            string strPasswd = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes("<SERVICE_PASSWORD>"));
            byte[] bDataBuffer = null;
            Epdm.OperationLogic.EIReceiveService.EIReceiveService tempEIReceiveService = null;
            GetEIReceiveService(m_UserInfo.ServerIP, out tempEIReceiveService);
            try
            {
                // The selected UserName/IDCard table is packed the same way as an upload package
                // before it is sent.
                bDataBuffer = EncryptSymmetricDS(dsRegUserList, out strErrMsg);
                if (bDataBuffer == null)
                {
                    strErrMsg = "备案人员数据为空！" + strErrMsg;
                    return false;
                }
                int iReturn = -1;

                // Prefix "01" uses the general out-of-province check, "05" or "16" uses the
                // NeiMeng one, and "12" uses the ZheJiang one. Any other prefix leaves iReturn at
                // -1, so the method returns false without a call.
                if (m_UserInfo.FullCorpCode.Substring(0, 2) == "01")
                {
                    //外省外市备案接口
                    iReturn = tempEIReceiveService.JudgeUserIsReport(
                        strUserName, strPasswd, m_UserInfo.CorpName, m_UserInfo.FullCorpCode, bDataBuffer, out strErrMsg);
                }
                else if (m_UserInfo.FullCorpCode.Substring(0, 2) == "05"
                    || m_UserInfo.FullCorpCode.Substring(0, 2) == "16")
                {
                    //内蒙备案接口
                    iReturn = tempEIReceiveService.JudgeUserIsReport_NeiMeng(
                        strUserName, strPasswd, m_UserInfo.CorpName, m_UserInfo.FullCorpCode, bDataBuffer, out strErrMsg);
                }

                // This if stands apart from the chain above, but prefix "12" cannot match the
                // earlier prefixes, so at most one service call runs.
                if (m_UserInfo.FullCorpCode.Substring(0, 2) == "12")
                {
                    //浙江备案接口
                    iReturn = tempEIReceiveService.JudgeUserIsReport_ZheJiang(
                        strUserName, strPasswd, m_UserInfo.CorpName, m_UserInfo.FullCorpCode, bDataBuffer, out strErrMsg);
                }

                if (iReturn != 1)
                    return false;
                return true;
            }
            catch (Exception)
            {
                strErrMsg = "无法连接主管部门远程服务器！";
                return false;
            }
            finally
            {
                if (tempEIReceiveService != null)
                    tempEIReceiveService.Dispose();
                tempEIReceiveService = null;
                bDataBuffer = null;
            }
        }

        /// <summary>
        /// Checks one person by building a one-row table with the same UserName and IDCard columns
        /// that JudgeUserIsReport sends. It always uses the general out-of-province interface,
        /// whatever the company code prefix.
        /// </summary>
        public bool JudgeUserIsReport2(string strName, string strIDCard, out string strErrMsg)
        {
            strErrMsg = "";
            DataSet ds = new DataSet();
            DataTable table = new DataTable();
            table.Columns.Add("UserName", typeof(string));
            table.Columns.Add("IDCard", typeof(string));

            var row1 = table.NewRow();
            row1["UserName"] = strName;
            row1["IDCard"] = strIDCard;
            table.Rows.Add(row1);
            ds.Tables.Add(table);

            if (m_UserInfo.ServerIP == "")
            {
                strErrMsg = "服务器地址为空！";
                return false;
            }
            string strUserName = "<SERVICE_USER>";
            string strPasswd = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes("<SERVICE_PASSWORD>"));
            byte[] bDataBuffer = null;
            Epdm.OperationLogic.EIReceiveService.EIReceiveService tempEIReceiveService = null;
            GetEIReceiveService(m_UserInfo.ServerIP, out tempEIReceiveService);
            try
            {
                // A one-row DataSet is packed exactly like the database result in
                // JudgeUserIsReport, so the service receives the same layout.
                bDataBuffer = EncryptSymmetricDS(ds, out strErrMsg);
                if (bDataBuffer == null)
                {
                    strErrMsg = "备案人员数据为空！" +strErrMsg;
                    return false;
                }
                //外省外市备案接口
                int iReturn = tempEIReceiveService.JudgeUserIsReport(
                    strUserName, strPasswd, m_UserInfo.CorpName, m_UserInfo.FullCorpCode, bDataBuffer, out strErrMsg);
                if (iReturn != 1)
                    return false;
                return true;
            }
            catch (Exception)
            {
                strErrMsg = "无法连接主管部门远程服务器！";
                return false;
            }
            finally
            {
                if (tempEIReceiveService != null)
                    tempEIReceiveService.Dispose();
                tempEIReceiveService = null;
                bDataBuffer = null;
            }
        }


        /// <summary>
        /// Queries the proof service for the reply to the given bar code and project name, then
        /// writes the acceptance number, review result and detail, and the three dates into the
        /// matching BJ_CorpBJ_OutApp row. GetOutBJDownloadServerUrl must succeed first, and the
        /// service address is then read from m_UserInfo.OutBJServerIP.
        /// </summary>
        public bool DownLoadOutBJProvince(string strBarCode, string strProjectName,out string strErrMsg)
        {
            strErrMsg = "";
            bool bSts = GetOutBJDownloadServerUrl(true, out strErrMsg);

            if (!bSts) return false;

            string strUserName="<OUTBJ_USER>";
            string strPassword ="<OUTBJ_PASSWORD>";

            bool bcancel = false;
            OutBJProveSearchService.OutBJProveSearchService tempProveSearch = null;
            string strOutBJIP = m_UserInfo.OutBJServerIP;
            // -1 serves as a marker. The service updates it by reference when it finds a reply, so
            // a value still at -1 after the call means no reply exists yet.
            int maxRecordCount = -1;
          
            OutBJResult tempProveSearchResult=new OutBJResult();
            try
            {
                tempProveSearch = new OutBJProveSearchService.OutBJProveSearchService();
                tempProveSearch.Url = strOutBJIP;
                tempProveSearch.Timeout = Common.Services.CommonValues.WEBSERVICE_TIMEOUT;
                // The proxy is used only when ProxyUrl is set. The true argument to WebProxy
                // bypasses it for local addresses, and credentials are attached only when a proxy
                // user name is configured.
                if (m_UserInfo.ProxyUrl != "")
                {
                    tempProveSearch.Proxy = new WebProxy(m_UserInfo.ProxyUrl, true);
                    if (m_UserInfo.ProxyUserName != "")
                        tempProveSearch.Proxy.Credentials = new NetworkCredential(m_UserInfo.ProxyUserName, m_UserInfo.ProxyUserPwd);
                }
                tempProveSearchResult = tempProveSearch.GetAutomatism_OutBJProve(strBarCode, strProjectName, strUserName, strPassword,
                     ref maxRecordCount, ref bcancel);

                if (maxRecordCount == -1)
                {
                    strErrMsg = "未查询到当前出京证明的批复信息，请稍后再试！";
                    return false;
                }
            }
            catch (Exception)
            {
                strErrMsg = "无法连接主管部门远程服务器！";
                return false;
            }
            finally
            {
                tempProveSearch.Dispose();
                tempProveSearch = null;
            }

            // The second stage runs only after a reply was found, and it opens its own database
            // connection.
            strErrMsg = "";
            BelralinCommand tempCmd = null;
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                tempCmd = m_UserInfo.CreateCommand();
                tempCmd.CommandText = "update BJ_CorpBJ_OutApp set AcceptNum=@AcceptNum,CensorResult=@CensorResult,CensorDetail=@CensorDetail,DateFrm=@DateFrm,DateTo=@DateTo,CensorDate=@CensorDate where BarCode=@BarCode and ProjectName=@ProjectName";
                tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@AcceptNum", tempProveSearchResult.AcceptNum, -1));
                tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@CensorResult", tempProveSearchResult.CensorResult, -1));
                    tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@CensorDetail", tempProveSearchResult.CensorDetail, -1));
                // The three date values pass 2 as the last argument, while the text values pass
                // -1.
                tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@DateFrm", tempProveSearchResult.DateFrm, 2));
                tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@DateTo", tempProveSearchResult.DateTo, 2));
                tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@CensorDate", tempProveSearchResult.CensorDate, 2));
                tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strBarCode, -1));
                tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@ProjectName", strProjectName, -1));

                // The affected-row count is not checked, so the method returns true even when no
                // row matches both BarCode and ProjectName.
                tempCmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (tempCmd != null)
                    tempCmd.Dispose();
                tempCmd = null;
                m_UserInfo.CloseConnection();
            }


        }




    }
}
