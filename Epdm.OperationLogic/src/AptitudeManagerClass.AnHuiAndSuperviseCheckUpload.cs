/*
 * Packages three kinds of declaration records into encrypted ".epk" payloads and either writes
 * them to a folder or sends them to a remote receive service. Each of the three upload methods
 * follows the same path. It checks the record number, opens the connection held in m_UserInfo and
 * fills one DataSet table per query. It then encrypts the DataSet with EncryptSymmetricDS and
 * releases every database resource in a finally block. Only after that does it look at iSendType:
 * 0 writes a file, and 1 resolves a server address and starts an asynchronous upload whose outcome
 * arrives in tempEIReceiveService_ReceiveEIDataCompleted. Progress and errors are reported as text
 * through the QEIDownLoadDataState passed in, and the bool result only says whether the local
 * steps succeeded.
 */
namespace Epdm.OperationLogic
{
    using Epdm.OperationLogic.EIReceiveService;
    using System;
    using System.Data;
    using System.Globalization;
    using System.IO;

    public partial class AptitudeManagerClass
    {

        /// <summary>
        /// Builds and delivers the periodic (type code "DQ") package for one record number. The
        /// result is false on a bad number, a failed connection, an empty company name, an
        /// encryption failure or any exception while reading. The result is true once the file is
        /// written or the upload is dispatched, and also for any iSendType other than 0 or 1, where
        /// the payload is built and then dropped.
        /// </summary>
        public bool ReadAnHuiDingQiDataSetForUpload(int iSendType, string strDestDir, string strUpFileNum, QEIDownLoadDataState tempQEIDownLoadDataState)
        {
            string strErrMsg = "";
            string fileName = "";
            string strCaseYear = "";
            DataSet theDataSet = null;
            BelralinCommand tempBelralinCommand = null;
            BelralinDataAdapter tempBelralinDataAdapter = null;
            byte[] gcSendData = null;
            // The record number is concatenated straight into these queries, so they are only run
            // after IsIntegerText accepts it below.
            string DQCorpBasicInfocelect = "select t2.FullCorpCode,t1.* from AH_DQCorpBasicInfo t1,tbCorpBasicInfo t2 where t1.RecordNum=" + strUpFileNum;
            string DQBranchRegPeoplecelect = "select t2.FullCorpCode,t1.* from AH_DQBranchRegPeople t1,tbCorpBasicInfo t2 where t1.RecordNum=" + strUpFileNum;
            string DQBranchTechPeoplecelect = "select t2.FullCorpCode,t1.* from AH_DQBranchTechPeople      t1,tbCorpBasicInfo t2 where t1.RecordNum=" + strUpFileNum;
            string DQCorpBranchBasicInfocelect = "select t2.FullCorpCode,t1.* from AH_DQCorpBranchBasicInfo    t1,tbCorpBasicInfo t2 where t1.RecordNum=" + strUpFileNum;
            string DQBranchProjectcelect = "select t2.FullCorpCode,t1.* from AH_DQBranchProject   t1,tbCorpBasicInfo t2 where t1.RecordNum=" + strUpFileNum;
            string DQBranchEquipcelect = "select t2.FullCorpCode,t1.* from AH_DQBranchEquip        t1,tbCorpBasicInfo t2 where t1.RecordNum=" + strUpFileNum;
            string CorpBasicInfocelect = "select * from tbCorpBasicInfo";
            // This check runs before the connection opens, so a rejected number never touches the
            // database.
            if (!IsIntegerText(strUpFileNum))
            {
                tempQEIDownLoadDataState.SetDUpdateText("备案编号无效！\r\n");
                return false;
            }
            tempQEIDownLoadDataState.SetDUpdateText("读取安徽外省企业定期备案数据...\r\n");
            if (!this.m_UserInfo.InitConnection(out strErrMsg))
            {
                tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                return false;
            }
            try
            {
                tempBelralinCommand = this.m_UserInfo.CreateCommand();
                theDataSet = new DataSet();
                tempBelralinDataAdapter = this.m_UserInfo.CreateDataAdapter(tempBelralinCommand);
                tempBelralinDataAdapter.SelectCommand.CommandText = DQCorpBasicInfocelect;
                // Each fill adds one named table, and the receiving side sees these names inside
                // the package. All the fills share one adapter by swapping its SelectCommand text
                // between calls.
                this.m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, theDataSet, "AH_DQCorpBasicInfo");
                tempBelralinDataAdapter.SelectCommand.CommandText = DQBranchRegPeoplecelect;
                this.m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, theDataSet, "AH_DQBranchRegPeople");
                tempBelralinDataAdapter.SelectCommand.CommandText = DQBranchTechPeoplecelect;
                this.m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, theDataSet, "AH_DQBranchTechPeople");
                tempBelralinDataAdapter.SelectCommand.CommandText = DQCorpBranchBasicInfocelect;
                this.m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, theDataSet, "AH_DQCorpBranchBasicInfo");
                tempBelralinDataAdapter.SelectCommand.CommandText = DQBranchProjectcelect;
                this.m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, theDataSet, "AH_DQBranchProject");
                tempBelralinDataAdapter.SelectCommand.CommandText = DQBranchEquipcelect;
                this.m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, theDataSet, "AH_DQBranchEquip");
                tempBelralinDataAdapter.SelectCommand.CommandText = CorpBasicInfocelect;
                this.m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, theDataSet, "tbCorpBasicInfo");
                // If the record number matches no row, Rows[0] throws; the catch below reports the
                // exception message and returns false.
                string strCorpName = theDataSet.Tables["AH_DQCorpBasicInfo"].Rows[0]["CorpName"].ToString();
                strCaseYear = theDataSet.Tables["AH_DQCorpBasicInfo"].Rows[0]["CaseYear"].ToString();
                if (strCorpName.Trim() == "")
                {
                    tempQEIDownLoadDataState.SetDUpdateText("企业名称不能为空！请补录后再发送！\r\n");
                    return false;
                }
                // The name has the pattern corp name, "{", FullCorpCode, "}[DQ]", today's date as
                // yyMMdd, the record number and ".epk". For example, corp name "A", FullCorpCode
                // "F" and record 42 give "A{F}[DQ]" + yyMMdd + "42.epk".
                fileName = strCorpName.Trim() + "{" + this.m_UserInfo.FullCorpCode + "}[DQ]" + DateTime.Now.ToString("yyMMdd") + strUpFileNum + ".epk";
                tempQEIDownLoadDataState.SetDUpdateText("读取安徽外省企业定期备案数据成功！\r\n");
                tempQEIDownLoadDataState.SetDUpdateText("正在封包安徽外省企业定期备案数据...\r\n");
                // A null return means encryption failed, and strErrMsg then carries the reason
                // shown to the user.
                if ((gcSendData = this.EncryptSymmetricDS(theDataSet, out strErrMsg)) == null)
                {
                    tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                    return false;
                }
                tempQEIDownLoadDataState.SetDUpdateText("封包安徽外省企业定期备案数据成功！\r\n");
                // strDestDir is joined to the file name by plain concatenation, so the caller must
                // pass it with its trailing separator.
                if (iSendType == 0)
                {
                    FileStream wf = new FileStream(strDestDir + fileName, FileMode.Create, FileAccess.Write);
                    wf.Write(gcSendData, 0, gcSendData.Length);
                    wf.Flush();
                    wf.Close();
                    wf.Dispose();
                    // The local send status is recorded only after the file is fully written. A
                    // failure to record it is only reported and still leaves the method returning
                    // true.
                    if (this.SaveAptitudeDataSetForUploadStatus(strUpFileNum, "磁盘发送", out strErrMsg))
                    {
                        tempQEIDownLoadDataState.SetDUpdateText(string.Format("安徽外省企业定期备案数据成功保存为：{0}！\r\n", strDestDir + fileName));
                    }
                    else
                    {
                        tempQEIDownLoadDataState.SetDUpdateText("保存数据在本地发送状态时报错：" + strErrMsg + "\r\n");
                    }
                    // Returning inside try still runs the finally block, so the connection is
                    // closed before the caller sees the result.
                    return true;
                }
            }
            catch (Exception ex)
            {
                tempQEIDownLoadDataState.SetDUpdateText(ex.Message + "\r\n");
                return false;
            }
            finally
            {
                // The DataSet and command are released here on every exit path, including the
                // disk-send return. The iSendType 1 path below therefore relies only on
                // gcSendData, fileName and strCaseYear, which outlive this block.
                if (theDataSet != null)
                {
                    theDataSet.Dispose();
                }
                if (tempBelralinCommand != null)
                {
                    tempBelralinCommand.Dispose();
                }
                tempBelralinCommand = null;
                theDataSet = null;
                this.m_UserInfo.CloseDbDataAdapter(tempBelralinDataAdapter);
                this.m_UserInfo.CloseConnection();
                tempBelralinDataAdapter = null;
            }
            // This branch runs after the connection is already closed, so a slow address lookup or
            // network call does not hold the database open.
            if (iSendType == 1)
            {
                tempQEIDownLoadDataState.SetDUpdateText("正在读取主管部门接收服务器地址...\r\n");
                bool boolstate = false;
                // boolstate becomes true when the configured address is blank or contains either
                // of the listed host strings. It is passed to GetAnHuiServerUrl, which must
                // succeed before anything is sent.
                if (((this.m_UserInfo.AnHuiServerIP.Trim() == "") || this.m_UserInfo.AnHuiServerIP.Trim().Contains("203.0.113.10")) || this.m_UserInfo.AnHuiServerIP.Trim().Contains("operation.service.example"))
                {
                    boolstate = true;
                }
                if (!this.GetAnHuiServerUrl(boolstate, out strErrMsg))
                {
                    gcSendData = null;
                    tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                    return false;
                }
                // PrjNum is set before dispatch so the completion handler can tell which record
                // the asynchronous reply belongs to.
                tempQEIDownLoadDataState.PrjNum = strUpFileNum;
                tempQEIDownLoadDataState.SetDUpdateText("读取主管部门接收服务器地址成功！\r\n");
                tempQEIDownLoadDataState.SetDUpdateText("开始发送...\r\n");
                string DestSendCode = this.m_UserInfo.FullCorpCode + ";" + this.m_UserInfo.CorpCode + ";" + this.m_UserInfo.RegCode;
                string strDataTypeCode = "DQ";
                EIReceiveService.EIReceiveService tempEIReceiveService = null;
                // The service proxy is built against AnHuiServerIP, the same setting that was
                // checked above.
                this.GetEIReceiveService(this.m_UserInfo.AnHuiServerIP, out tempEIReceiveService);
                try
                {
                    tempEIReceiveService.ReceiveEIDataCompleted += new EIReceiveService.ReceiveEIDataCompletedEventHandler(this.tempEIReceiveService_ReceiveEIDataCompleted);
                    // The call returns immediately and the upload finishes later in
                    // tempEIReceiveService_ReceiveEIDataCompleted, which gets
                    // tempQEIDownLoadDataState as its user state. The true returned here only
                    // means the send was started. The year passed is CaseYear from the first
                    // basic-info row.
                    tempEIReceiveService.ReceiveEIDataAsync(DestSendCode, strDataTypeCode, fileName, strCaseYear, gcSendData, tempQEIDownLoadDataState);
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
            // Reached only when iSendType is neither 0 nor 1. Nothing is written or sent, but the
            // result is still true.
            return true;
        }

        /// <summary>
        /// Builds and delivers the single-project (type code "DX") package for one record number.
        /// It follows the same validation, fill, encrypt and cleanup sequence as the periodic
        /// upload, with three record tables instead of six. It returns true on success or for an
        /// unhandled iSendType, and false on any reported failure.
        /// </summary>
        public bool ReadAnHuiDanXiangDataSetForUpload(int iSendType, string strDestDir, string strUpFileNum, QEIDownLoadDataState tempQEIDownLoadDataState)
        {
            string strErrMsg = "";
            string fileName = "";
            DataSet thisDataSet = null;
            BelralinCommand tempBelralinCommand = null;
            BelralinDataAdapter tempBelralinDataAdapter = null;
            byte[] gcSendData = null;
            string SingleCorpBasicInfoSelect = "select t2.FullCorpCode,t1.* from AH_SingleCorpBasicInfo t1,tbCorpBasicInfo t2 where t1.RecordNum=" + strUpFileNum;
            string SingleTechPeopleSelect = "select t2.FullCorpCode,t1.* from AH_SingleTechPeople t1,tbCorpBasicInfo t2 where t1.RecordNum=" + strUpFileNum;
            string SingleBranchProjectSelect = "select t2.FullCorpCode,t1.* from AH_SingleBranchProject t1,tbCorpBasicInfo t2 where t1.RecordNum=" + strUpFileNum;
            string CorpBasicInfocelect = "select * from tbCorpBasicInfo";
            if (!IsIntegerText(strUpFileNum))
            {
                tempQEIDownLoadDataState.SetDUpdateText("备案编号无效！\r\n");
                return false;
            }
            tempQEIDownLoadDataState.SetDUpdateText("读取安徽外省企业单项工程备案数据...\r\n");
            if (!this.m_UserInfo.InitConnection(out strErrMsg))
            {
                tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                return false;
            }
            try
            {
                tempBelralinCommand = this.m_UserInfo.CreateCommand();
                thisDataSet = new DataSet();
                tempBelralinDataAdapter = this.m_UserInfo.CreateDataAdapter(tempBelralinCommand);
                tempBelralinDataAdapter.SelectCommand.CommandText = SingleCorpBasicInfoSelect;
                this.m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, thisDataSet, "AH_SingleCorpBasicInfo");
                tempBelralinDataAdapter.SelectCommand.CommandText = SingleTechPeopleSelect;
                this.m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, thisDataSet, "AH_SingleTechPeople");
                tempBelralinDataAdapter.SelectCommand.CommandText = SingleBranchProjectSelect;
                this.m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, thisDataSet, "AH_SingleBranchProject");
                tempBelralinDataAdapter.SelectCommand.CommandText = CorpBasicInfocelect;
                this.m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, thisDataSet, "tbCorpBasicInfo");
                // Unlike the periodic upload, the company name comes from the first
                // tbCorpBasicInfo row rather than from the record's own basic-info table. An empty
                // company table therefore throws here and ends in the catch.
                string strCorpName = thisDataSet.Tables["tbCorpBasicInfo"].Rows[0]["CorpName"].ToString();
                if (strCorpName.Trim() == "")
                {
                    tempQEIDownLoadDataState.SetDUpdateText("企业名称不能为空！请补录后再发送！\r\n");
                    return false;
                }
                fileName = strCorpName.Trim() + "{" + this.m_UserInfo.FullCorpCode + "}[DX]" + DateTime.Now.ToString("yyMMdd") + strUpFileNum + ".epk";
                tempQEIDownLoadDataState.SetDUpdateText("读取安徽外省企业单项工程备案数据成功！\r\n");
                tempQEIDownLoadDataState.SetDUpdateText("正在封包安徽外省企业单项工程备案数据...\r\n");
                if ((gcSendData = this.EncryptSymmetricDS(thisDataSet, out strErrMsg)) == null)
                {
                    tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                    return false;
                }
                tempQEIDownLoadDataState.SetDUpdateText("封包安徽外省企业单项工程备案数据成功！\r\n");
                if (iSendType == 0)
                {
                    FileStream wf = new FileStream(strDestDir + fileName, FileMode.Create, FileAccess.Write);
                    wf.Write(gcSendData, 0, gcSendData.Length);
                    wf.Flush();
                    wf.Close();
                    wf.Dispose();
                    if (this.SaveAptitudeDataSetForUploadStatus(strUpFileNum, "磁盘发送", out strErrMsg))
                    {
                        tempQEIDownLoadDataState.SetDUpdateText(string.Format("安徽外省企业单项工程备案数据成功保存为：{0}！\r\n", strDestDir + fileName));
                    }
                    else
                    {
                        tempQEIDownLoadDataState.SetDUpdateText("保存数据在本地发送状态时报错：" + strErrMsg + "\r\n");
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                tempQEIDownLoadDataState.SetDUpdateText(ex.Message + "\r\n");
                return false;
            }
            finally
            {
                if (thisDataSet != null)
                {
                    thisDataSet.Dispose();
                }
                if (tempBelralinCommand != null)
                {
                    tempBelralinCommand.Dispose();
                }
                tempBelralinCommand = null;
                thisDataSet = null;
                this.m_UserInfo.CloseDbDataAdapter(tempBelralinDataAdapter);
                this.m_UserInfo.CloseConnection();
                tempBelralinDataAdapter = null;
            }
            if (iSendType == 1)
            {
                tempQEIDownLoadDataState.SetDUpdateText("正在读取主管部门接收服务器地址...\r\n");
                bool boolstate = false;
                if (((this.m_UserInfo.AnHuiServerIP.Trim() == "") || this.m_UserInfo.AnHuiServerIP.Trim().Contains("203.0.113.10")) || this.m_UserInfo.AnHuiServerIP.Trim().Contains("operation.service.example"))
                {
                    boolstate = true;
                }
                if (!this.GetAnHuiServerUrl(boolstate, out strErrMsg))
                {
                    gcSendData = null;
                    tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                    return false;
                }
                tempQEIDownLoadDataState.PrjNum = strUpFileNum;
                tempQEIDownLoadDataState.SetDUpdateText("读取主管部门接收服务器地址成功！\r\n");
                tempQEIDownLoadDataState.SetDUpdateText("开始发送...\r\n");
                string DestSendCode = this.m_UserInfo.FullCorpCode + ";" + this.m_UserInfo.CorpCode + ";" + this.m_UserInfo.RegCode;
                string strDataTypeCode = "DX";
                EIReceiveService.EIReceiveService tempEIReceiveService = null;
                this.GetEIReceiveService(this.m_UserInfo.AnHuiServerIP, out tempEIReceiveService);
                try
                {
                    tempEIReceiveService.ReceiveEIDataCompleted += new EIReceiveService.ReceiveEIDataCompletedEventHandler(this.tempEIReceiveService_ReceiveEIDataCompleted);
                    // The fourth argument is today's yyMMdd date, not a case year, because this
                    // package reads none.
                    tempEIReceiveService.ReceiveEIDataAsync(DestSendCode, strDataTypeCode, fileName, DateTime.Now.ToString("yyMMdd"), gcSendData, tempQEIDownLoadDataState);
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
        /// Looks up the certificate content text for a trade type, trade bound and title level. It
        /// returns null when the connection cannot open. It returns an empty string when no row
        /// matches, the value is DBNull or any exception occurs, and in the exception case
        /// strErrMsg holds the message.
        /// </summary>
        public string getCertContent(string EITradeTypeNum, string EITradeBoundNum, string EITitleLevelNum, out string strErrMsg)
        {
            string rValue = "";
            strErrMsg = "";
            BelralinCommand tempBelralinCommand = null;
            if (!this.m_UserInfo.InitConnection(out strErrMsg))
            {
                return null;
            }
            try
            {
                tempBelralinCommand = this.m_UserInfo.CreateCommand();
                // The title level is left-padded to three digits to match EI_CertTitleLevelNum, so
                // "5" becomes "005", "12" becomes "012" and a blank value becomes "000". A null
                // value throws on Trim and ends in the catch with an empty result.
                if (EITitleLevelNum.Trim() != "")
                {
                    if (EITitleLevelNum.Trim().Length == 1)
                    {
                        EITitleLevelNum = "00" + EITitleLevelNum;
                    }
                    else if (EITitleLevelNum.Trim().Length == 2)
                    {
                        EITitleLevelNum = "0" + EITitleLevelNum;
                    }
                }
                else
                {
                    EITitleLevelNum = "000";
                }
                // Trade types 960 to 963, and any bound of "000", skip the bound dictionary. They
                // match on trade type and level only and restrict StandardNum so that characters 7
                // and 8 (1-based) are "00".
                if (((EITradeTypeNum == "960") || (EITradeTypeNum == "961")) || ((EITradeTypeNum == "962") || (EITradeTypeNum == "963")) || (EITradeBoundNum == "000"))
                {
                    if (this.m_UserInfo.DataType == DatabaseType.MSSQL)
                    {
                        // The MSSQL and SQLite texts differ only in the substring function name,
                        // SubString versus SubStr. Single quotes in the inputs are doubled so they
                        // stay inside the string literals.
                        tempBelralinCommand.CommandText = "select A.CertContent from SLB_tb_CertContent A inner join tbTradeTypeDic C on A.TradeID=C.SLB_TBTradeTypeNum inner join SLB_tb_CertTitleLevelDic D on A.CertLevelID=D.CertLevelID where C.TradeTypeNum='" + (EITradeTypeNum ?? "").Replace("'", "''") + "' and D.EI_CertTitleLevelNum='" + EITitleLevelNum.Replace("'", "''") + "' and SubString(A.StandardNum,7,2)='00'";
                    }
                    else if (this.m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        tempBelralinCommand.CommandText = "select A.CertContent from SLB_tb_CertContent A inner join tbTradeTypeDic C on A.TradeID=C.SLB_TBTradeTypeNum inner join SLB_tb_CertTitleLevelDic D on A.CertLevelID=D.CertLevelID where C.TradeTypeNum='" + (EITradeTypeNum ?? "").Replace("'", "''") + "' and D.EI_CertTitleLevelNum='" + EITitleLevelNum.Replace("'", "''") + "' and SubStr(A.StandardNum,7,2)='00'";
                    }
                }
                else
                {
                    // Every other combination joins tbTradeTypeBoundDic and matches the trade type
                    // against both dictionaries and the bound against B.TradeBoundNum.
                    tempBelralinCommand.CommandText = "select A.CertContent from SLB_tb_CertContent A inner join tbTradeTypeBoundDic B on A.TradeBoundID=B.SLB_TBTradeBoundNum inner join tbTradeTypeDic C on A.TradeID=C.SLB_TBTradeTypeNum inner join SLB_tb_CertTitleLevelDic D on A.CertLevelID=D.CertLevelID where C.TradeTypeNum='" + (EITradeTypeNum ?? "").Replace("'", "''") + "' and B.TradeTypeNum='" + (EITradeTypeNum ?? "").Replace("'", "''") + "' and B.TradeBoundNum='" + (EITradeBoundNum ?? "").Replace("'", "''") + "' and D.EI_CertTitleLevelNum='" + EITitleLevelNum.Replace("'", "''") + "'";
                }
                // Only the first column of the first row is read, so if several certificate rows
                // match, the one returned depends on the database's row order.
                object tempobj = tempBelralinCommand.ExecuteScalar();
                if ((tempobj != null) && (tempobj != DBNull.Value))
                {
                    rValue = tempobj.ToString();
                }
                return rValue;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return "";
            }
            finally
            {
                if (tempBelralinCommand != null)
                {
                    tempBelralinCommand.Dispose();
                }
                tempBelralinCommand = null;
                this.m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// Sets the IsSelect flag on tbUserInfo for three comma-separated user-number lists: added
        /// users get 1, removed users get 0 and modified users get 1. A blank list is skipped.
        /// Statements run one after another with no transaction opened here, so updates already
        /// executed stay if a later one throws.
        /// </summary>
        public bool UpdateUserBackUpIsSelect(string strAddUserId, string strOutUserId, string strModifyUserId, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand tempBelralinCommand = null;
            // Each non-blank list must split on commas into integers, so "1,2,3" passes while
            // "1,,2" fails on the empty item. A null argument throws on Trim here, outside the
            // try, and the exception reaches the caller.
            if (((strAddUserId.Trim() != "") && !IsIntegerList(strAddUserId)) || ((strOutUserId.Trim() != "") && !IsIntegerList(strOutUserId)) || ((strModifyUserId.Trim() != "") && !IsIntegerList(strModifyUserId)))
            {
                strErrMsg = "用户编号无效！";
                return false;
            }
            if (!this.m_UserInfo.InitConnection(out strErrMsg))
            {
                return false;
            }
            try
            {
                tempBelralinCommand = this.m_UserInfo.CreateCommand();
                // The validated lists are pasted into the IN clauses as they are, so each accepted
                // list becomes valid SQL numbers.
                if (strAddUserId.Trim() != "")
                {
                    tempBelralinCommand.CommandText = string.Format("update tbUserInfo set IsSelect=1 where UserNum in ({0})", strAddUserId);
                    tempBelralinCommand.ExecuteNonQuery();
                }
                if (strOutUserId.Trim() != "")
                {
                    tempBelralinCommand.CommandText = string.Format("update tbUserInfo set IsSelect=0 where UserNum in ({0})", strOutUserId);
                    tempBelralinCommand.ExecuteNonQuery();
                }
                // The modified list runs last, so a user number that is also in the removed list
                // ends with IsSelect=1.
                if (strModifyUserId.Trim() != "")
                {
                    tempBelralinCommand.CommandText = string.Format("update tbUserInfo set IsSelect=1 where UserNum in ({0})", strModifyUserId);
                    tempBelralinCommand.ExecuteNonQuery();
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
                if (tempBelralinCommand != null)
                {
                    tempBelralinCommand.Dispose();
                }
                this.m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// Builds and delivers the supervision-check (type code "JD") package for one aptitude
        /// number. Before reading, it writes the chosen send destination, and for destination 1 the
        /// owner city, back to tbAptitudeBasicInfo. It adds an IsCheckUser flag table to the
        /// package and picks its server from ServerIP and GetServerUrl rather than the AnHui
        /// settings.
        /// </summary>
        public bool ReadApSuperviseCheckDataSetForUpload(int iSendType, string strDestDir, string strUpFileNum, string strUpFileTypeNum, int IsCheckUser, int nSendDest, string strOwnerCity, QEIDownLoadDataState tempQEIDownLoadDataState)
        {
            string strErrMsg = "";
            string fileName = "";
            string strCorpCode = "";
            DataSet tempDataSet = null;
            BelralinCommand tempBelralinCommand = null;
            BelralinDataAdapter aptitudecelectadapter = null;
            byte[] gcSendData = null;
            // This query joins tbCorpBasicInfo without aliases or a join condition, and its filter
            // column AptitudeNum is unqualified.
            string aptitudecelect = " select FullCorpCode,t1.* from tbAptitude t1,tbCorpBasicInfo where AptitudeNum =" + strUpFileNum;
            string AptitudeBasicInfocelect = "select t2.FullCorpCode,t1.* from tbAptitudeBasicInfo t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNum;
            string AptitudeRegPeoplecelect = "select t2.FullCorpCode,t1.* from tbAptitudeRegPeople t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNum;
            string AptitudeTechcelect = "select t2.FullCorpCode,t1.* from tbAptitudeTech      t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNum;
            string AptitudeSuperviseCheckcelect = "select t2.FullCorpCode,t1.* from tbAptitudeSuperviseCheck    t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNum;
            string AptitudeEquipcelect = "select t2.FullCorpCode,t1.* from tbAptitudeEquip     t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNum;
            string AptitudeProjectcelect = "select t2.FullCorpCode,t1.* from tbAptitudeProject   t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNum;
            string tbTradeCompcelect = "select t2.FullCorpCode,t1.* from tbTradeComp        t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNum;
            string tbUserOwnercelect = "select t2.FullCorpCode,t1.* from tbUserOwner        t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNum;
            string CorpBasicInfocelect = "select * from tbCorpBasicInfo";
            if (!IsIntegerText(strUpFileNum))
            {
                tempQEIDownLoadDataState.SetDUpdateText("资质编号无效！\r\n");
                return false;
            }
            tempQEIDownLoadDataState.SetDUpdateText("读取资质监督检查数据...\r\n");
            if (!this.m_UserInfo.InitConnection(out strErrMsg))
            {
                tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                return false;
            }
            try
            {
                tempBelralinCommand = this.m_UserInfo.CreateCommand();
                string aptitudesql = "";
                // The destination update runs and is applied before any data is read. A later
                // failure in reading, encrypting or sending does not undo it.
                aptitudesql = "Update tbAptitudeBasicInfo   set EISendDest=" + nSendDest.ToString();
                if (nSendDest == 1)
                {
                    // OwnerCity is written only for destination 1, and a null city is stored as an
                    // empty string.
                    aptitudesql = aptitudesql + string.Format(",OwnerCity='{0}'", (strOwnerCity ?? "").Replace("'", "''"));
                }
                tempBelralinCommand.CommandText = aptitudesql + " where AptitudeNum=" + strUpFileNum;
                tempBelralinCommand.ExecuteNonQuery();
                tempBelralinCommand.CommandText = aptitudecelect;
                aptitudecelectadapter = this.m_UserInfo.CreateDataAdapter(tempBelralinCommand);
                tempDataSet = new DataSet();
                // table1 holds exactly one row with one int column, so the IsCheckUser value
                // travels inside the encrypted package next to the record tables.
                tempDataSet.Tables.Add(new DataTable("table1"));
                tempDataSet.Tables["table1"].Columns.Add("IsCheckUser", typeof(int));
                tempDataSet.Tables["table1"].Rows.Add(tempDataSet.Tables["table1"].NewRow());
                tempDataSet.Tables["table1"].Rows[0][0] = IsCheckUser;
                this.m_UserInfo.DataAdapterFill(aptitudecelectadapter, tempDataSet, "tbAptitude");
                aptitudecelectadapter.SelectCommand.CommandText = AptitudeBasicInfocelect;
                this.m_UserInfo.DataAdapterFill(aptitudecelectadapter, tempDataSet, "tbAptitudeBasicInfo");
                aptitudecelectadapter.SelectCommand.CommandText = AptitudeRegPeoplecelect;
                this.m_UserInfo.DataAdapterFill(aptitudecelectadapter, tempDataSet, "tbAptitudeRegPeople");
                aptitudecelectadapter.SelectCommand.CommandText = AptitudeTechcelect;
                this.m_UserInfo.DataAdapterFill(aptitudecelectadapter, tempDataSet, "tbAptitudeTech");
                aptitudecelectadapter.SelectCommand.CommandText = AptitudeSuperviseCheckcelect;
                this.m_UserInfo.DataAdapterFill(aptitudecelectadapter, tempDataSet, "tbAptitudeSuperviseCheck");
                aptitudecelectadapter.SelectCommand.CommandText = AptitudeEquipcelect;
                this.m_UserInfo.DataAdapterFill(aptitudecelectadapter, tempDataSet, "tbAptitudeEquip");
                aptitudecelectadapter.SelectCommand.CommandText = AptitudeProjectcelect;
                this.m_UserInfo.DataAdapterFill(aptitudecelectadapter, tempDataSet, "tbAptitudeProject");
                aptitudecelectadapter.SelectCommand.CommandText = tbTradeCompcelect;
                this.m_UserInfo.DataAdapterFill(aptitudecelectadapter, tempDataSet, "tbTradeComp");
                aptitudecelectadapter.SelectCommand.CommandText = tbUserOwnercelect;
                this.m_UserInfo.DataAdapterFill(aptitudecelectadapter, tempDataSet, "tbUserOwner");
                aptitudecelectadapter.SelectCommand.CommandText = CorpBasicInfocelect;
                this.m_UserInfo.DataAdapterFill(aptitudecelectadapter, tempDataSet, "tbCorpBasicInfo");
                // The company name comes from the first tbAptitudeBasicInfo row. An empty result
                // throws here and is reported through the catch.
                string strCorpName = tempDataSet.Tables["tbAptitudeBasicInfo"].Rows[0]["CorpName"].ToString();
                strCorpCode = tempDataSet.Tables["tbAptitudeBasicInfo"].Rows[0]["CorpCode"].ToString();
                if (strCorpName.Trim() == "")
                {
                    tempQEIDownLoadDataState.SetDUpdateText("企业名称不能为空！请补录后再发送！\r\n");
                    return false;
                }
                fileName = strCorpName.Trim() + "{" + this.m_UserInfo.FullCorpCode + "}[JD]" + DateTime.Now.ToString("yyMMdd") + strUpFileNum + ".epk";
                tempQEIDownLoadDataState.SetDUpdateText("读取资质监督检查数据成功！\r\n");
                tempQEIDownLoadDataState.SetDUpdateText("正在封包资质监督检查数据...\r\n");
                if ((gcSendData = this.EncryptSymmetricDS(tempDataSet, out strErrMsg)) == null)
                {
                    tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                    return false;
                }
                tempQEIDownLoadDataState.SetDUpdateText("封包资质监督检查数据成功！\r\n");
                if (iSendType == 0)
                {
                    FileStream wf = new FileStream(strDestDir + fileName, FileMode.Create, FileAccess.Write);
                    wf.Write(gcSendData, 0, gcSendData.Length);
                    wf.Flush();
                    wf.Close();
                    wf.Dispose();
                    if (this.SaveAptitudeDataSetForUploadStatus(strUpFileNum, "磁盘发送", out strErrMsg))
                    {
                        tempQEIDownLoadDataState.SetDUpdateText(string.Format("资质监督检查数据成功保存为：{0}！\r\n", strDestDir + fileName));
                    }
                    else
                    {
                        tempQEIDownLoadDataState.SetDUpdateText("保存数据在本地发送状态时报错：" + strErrMsg + "\r\n");
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                tempQEIDownLoadDataState.SetDUpdateText(ex.Message + "\r\n");
                return false;
            }
            finally
            {
                if (tempDataSet != null)
                {
                    tempDataSet.Dispose();
                }
                if (tempBelralinCommand != null)
                {
                    tempBelralinCommand.Dispose();
                }
                tempBelralinCommand = null;
                tempDataSet = null;
                this.m_UserInfo.CloseDbDataAdapter(aptitudecelectadapter);
                this.m_UserInfo.CloseConnection();
                aptitudecelectadapter = null;
            }
            if (iSendType == 1)
            {
                tempQEIDownLoadDataState.SetDUpdateText("正在读取主管部门接收服务器地址...\r\n");
                bool boolstate = false;
                // The first two characters of FullCorpCode choose which host strings to look for
                // in ServerIP: prefixes "01", "20" and "12" check three strings and "03" checks
                // one. Any other prefix leaves boolstate false. A FullCorpCode shorter than two
                // characters makes Substring throw here, outside any try, so the exception reaches
                // the caller.
                if (this.m_UserInfo.FullCorpCode.Substring(0, 2) == "01" || this.m_UserInfo.FullCorpCode.Substring(0, 2) == "20" || this.m_UserInfo.FullCorpCode.Substring(0, 2) == "12")
                {
                    if (this.m_UserInfo.ServerIP.Trim().Contains("203.0.113.10") || this.m_UserInfo.ServerIP.Trim().Contains("operation.service.example") || this.m_UserInfo.ServerIP.Trim().Contains("receive.province.example"))
                    {
                        boolstate = true;
                    }
                }
                else if (this.m_UserInfo.FullCorpCode.Substring(0, 2) == "03")
                {
                    if (this.m_UserInfo.ServerIP.Trim().Contains("203.0.113.20"))
                    {
                        boolstate = true;
                    }
                }
                // GetServerUrl must succeed before sending, and on failure its message is shown
                // and false is returned.
                if (!this.GetServerUrl(boolstate, out strErrMsg))
                {
                    gcSendData = null;
                    tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                    return false;
                }
                tempQEIDownLoadDataState.PrjNum = strUpFileNum;
                tempQEIDownLoadDataState.SetDUpdateText("读取主管部门接收服务器地址成功！\r\n");
                tempQEIDownLoadDataState.SetDUpdateText("开始发送...\r\n");
                string DestSendCode = this.m_UserInfo.FullCorpCode + ";" + this.m_UserInfo.CorpCode + ";" + this.m_UserInfo.RegCode;
                string strDataTypeCode = "JD";
                EIReceiveService.EIReceiveService tempEIReceiveService = null;
                // The proxy targets ServerIP, the setting that was inspected above, not
                // AnHuiServerIP.
                this.GetEIReceiveService(this.m_UserInfo.ServerIP, out tempEIReceiveService);
                try
                {
                    tempEIReceiveService.ReceiveEIDataCompleted += new EIReceiveService.ReceiveEIDataCompletedEventHandler(this.tempEIReceiveService_ReceiveEIDataCompleted);
                    // As in the other uploads, this only starts the asynchronous send, with
                    // today's yyMMdd as the year argument. The completion handler reports the
                    // outcome.
                    tempEIReceiveService.ReceiveEIDataAsync(DestSendCode, strDataTypeCode, fileName, DateTime.Now.ToString("yyMMdd"), gcSendData, tempQEIDownLoadDataState);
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
        /// Accepts text that parses as a 64-bit integer under the invariant culture.
        /// NumberStyles.Integer allows surrounding whitespace and a leading sign, so " 12 " and
        /// "-5" pass. A null string, decimals, thousands separators and values beyond the long
        /// range all fail.
        /// </summary>
        private static bool IsIntegerText(string strValue)
        {
            long value;
            return long.TryParse(strValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }

        /// <summary>
        /// Splits on commas and requires every piece to pass IsIntegerText, so an empty piece from
        /// ",," or a trailing comma rejects the whole list. A null argument throws on Split.
        /// </summary>
        private static bool IsIntegerList(string strValues)
        {
            foreach (string item in strValues.Split(','))
            {
                if (!IsIntegerText(item))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
