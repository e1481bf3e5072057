/*
 * Packs regional filing records into encrypted .epk packages and either writes them to disk or
 * sends them to a regulator's receive service; it also queries the approval state of a Xinjiang
 * single project. The three Read...ForUpload methods follow the same path. Each opens the shared
 * m_UserInfo connection, fills a DataSet with one named table per query through a single reused
 * adapter, takes the company name for the file name, encrypts the whole DataSet with
 * EncryptSymmetricDS, and releases the database objects in finally. Only after the connection is
 * closed does the internet branch resolve the server address and start an asynchronous upload,
 * whose outcome arrives through tempEIReceiveService_ReceiveEIDataCompleted. Every record number
 * passes through ToSqlNumber before it is concatenated into SQL, and progress and errors are
 * reported only as text lines on the QEIDownLoadDataState passed in.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Globalization;
using System.Security.Cryptography;
using Epdm.OperationLogic.EIReceiveService;

namespace Epdm.OperationLogic
{
    public partial class AptitudeManagerClass
    {
        #region 甘肃外省企业备案数据打包
        //读取甘肃外省企业备案数据包
        //iSendType：0——保存本地文件0，1——发送主管部门
        //strDestDir：目标文件目录
        //strUpFileNum：备案编号
        public bool ReadGanSuOutProRecordDataSetForUpload(int iSendType, string strDestDir, string strUpFileNum, QEIDownLoadDataState tempQEIDownLoadDataState)
        {
            // strFileName and tempBytes are declared outside try because the internet branch after
            // finally still needs the package name and bytes once the database objects are gone.
            String strErrMsg = "", strFileName = "", strExtName = "";
            DataSet tempDataSet = null;
            BelralinCommand tempBelraLinCommand = null;
            BelralinDataAdapter tempBelralinDataAdapter = null;
            byte[] tempBytes = null;
            //导出数据
            string strSqlRCb = "select t2.FullCorpCode,t1.* from GS_RecCorpBasicInfo t1,tbCorpBasicInfo t2 where t1.RecordNum=" + ToSqlNumber(strUpFileNum);
            string strSqlRTp = "select t2.FullCorpCode,t1.* from GS_RecTechPeople t1,tbCorpBasicInfo t2 where t1.RecordNum=" + ToSqlNumber(strUpFileNum);
            // The unfiltered company table goes into the package as well and is the source of the
            // file name below.
            string strSqlCb = "select * from tbCorpBasicInfo";
            tempQEIDownLoadDataState.SetDUpdateText("读取甘肃外省企业备案数据...\r\n");
            // InitConnection is called before try, so when it fails the finally block does not run
            // and nothing needs closing.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                return false;
            }
            try
            {
                tempBelraLinCommand = m_UserInfo.CreateCommand();
                tempDataSet = new DataSet();
                // One adapter serves all the queries; only its SelectCommand text changes between
                // fills, and each fill lands in its own named table.
                tempBelralinDataAdapter = m_UserInfo.CreateDataAdapter(tempBelraLinCommand);
                tempBelralinDataAdapter.SelectCommand.CommandText = strSqlRCb;
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataSet, "GS_RecCorpBasicInfo");
                tempBelralinDataAdapter.SelectCommand.CommandText = strSqlRTp;
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataSet, "GS_RecTechPeople");
                tempBelralinDataAdapter.SelectCommand.CommandText = strSqlCb;
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataSet, "tbCorpBasicInfo");
                //打文件时取企业名称
                strExtName = tempDataSet.Tables["tbCorpBasicInfo"].Rows[0]["CorpName"].ToString();
                if (strExtName.Trim() == "")
                {
                    tempQEIDownLoadDataState.SetDUpdateText("企业名称不能为空！请补录后再发送！\r\n");
                    return false;
                }
                // Example: name "ABC", FullCorpCode "F01" and record 17 give "ABC{F01}[GS]"
                // followed by today's six yyMMdd digits, then "17.epk". The [GS] tag matches the
                // type code sent to the service.
                strFileName = strExtName.Trim() + "{" + m_UserInfo.FullCorpCode + "}" + "[GS]" + System.DateTime.Now.ToString("yyMMdd") + strUpFileNum + ".epk";
                tempQEIDownLoadDataState.SetDUpdateText("读取甘肃外省企业备案数据成功！\r\n");
                tempQEIDownLoadDataState.SetDUpdateText("正在封包甘肃外省企业备案数据...\r\n");
                // EncryptSymmetricDS reports failure by returning null and filling strErrMsg, not
                // by throwing.
                tempBytes = EncryptSymmetricDS(tempDataSet, out strErrMsg);
                if (tempBytes == null)
                {
                    tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                    return false;
                }
                tempQEIDownLoadDataState.SetDUpdateText("封包甘肃外省企业备案数据成功！\r\n");
                //根据发送类型发送数据包
                if (iSendType == 0)
                {
                    // strDestDir is joined by plain concatenation, so it must already end with a
                    // directory separator; FileMode.Create replaces an existing file of the same
                    // name.
                    FileStream tempStream = new FileStream(strDestDir + strFileName, FileMode.Create, FileAccess.Write);
                    tempStream.Write(tempBytes, 0, tempBytes.Length);
                    tempStream.Flush();
                    tempStream.Close();
                    tempStream.Dispose();
                    //保存发送状态
                    bool bResult = SaveAptitudeDataSetForUploadStatus(strUpFileNum, "磁盘发送", out strErrMsg);
                    if (!bResult)
                        tempQEIDownLoadDataState.SetDUpdateText("保存数据在本地发送状态时报错：" + strErrMsg + "\r\n");
                    else
                        tempQEIDownLoadDataState.SetDUpdateText(string.Format("甘肃外省企业备案数据成功保存为：{0}！\r\n", strDestDir + strFileName));
                    // Returning here still runs finally, which closes the connection.
                    return true;
                }

            }
            catch (Exception err)
            {
                // Any exception from the fills, row lookups or file write ends up here as a single
                // message line and a false result.
                tempQEIDownLoadDataState.SetDUpdateText(err.Message + "\r\n");
                return false;
            }
            finally
            {
                if (tempDataSet != null)
                {
                    tempDataSet.Dispose();
                }
                if (tempBelraLinCommand != null)
                {
                    tempBelraLinCommand.Dispose();
                }
                tempBelraLinCommand = null;
                tempDataSet = null;
                // The adapter and connection are released through m_UserInfo rather than disposed
                // directly. This runs on every exit after InitConnection succeeded, including the
                // early returns above.
                m_UserInfo.CloseDbDataAdapter(tempBelralinDataAdapter);
                m_UserInfo.CloseConnection();
                tempBelralinDataAdapter = null;
            }
            //互联网发送
            if (iSendType == 1)
            {
                tempQEIDownLoadDataState.SetDUpdateText("正在读取主管部门接收服务器地址...\r\n");
                bool bResult = false;
                // The flag only records whether the configured Gansu address is blank and is
                // passed on to GetGanSuServerUrl.
                if (m_UserInfo.GanSuServerIP.Trim() == "")
                    bResult = true;

                bool bDo = GetGanSuServerUrl(bResult, out strErrMsg);
                if (!bDo)
                {
                    tempBytes = null;
                    tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                    return false;
                }
                // PrjNum is set before sending so the record number travels with the state object
                // handed to the asynchronous call.
                tempQEIDownLoadDataState.PrjNum = strUpFileNum;
                tempQEIDownLoadDataState.SetDUpdateText("读取主管部门接收服务器地址成功！\r\n");
                tempQEIDownLoadDataState.SetDUpdateText("开始发送...\r\n");
                //传送给远程服务器的信息
                String strmessage = m_UserInfo.FullCorpCode + ";" + m_UserInfo.CorpCode + ";" + m_UserInfo.RegCode;
                String strType = "GS";
                EIReceiveService.EIReceiveService tempEIReceiveService = null;
                // The proxy is built from m_UserInfo.GanSuServerIP as it stands after the lookup
                // above has run.
                GetEIReceiveService(m_UserInfo.GanSuServerIP, out tempEIReceiveService);
                try
                {
                    // The completion handler is attached before the call starts. The service
                    // object is not disposed on success because the upload is still running.
                    tempEIReceiveService.ReceiveEIDataCompleted += new Epdm.OperationLogic.EIReceiveService.ReceiveEIDataCompletedEventHandler(this.tempEIReceiveService_ReceiveEIDataCompleted);
                    // For Gansu the fourth argument is today's yyMMdd date, while the Xinjiang
                    // methods pass CaseYear there. The state object is the last argument, so the
                    // completed event hands it back as the user state.
                    tempEIReceiveService.ReceiveEIDataAsync( strmessage, strType, strFileName, System.DateTime.Now.ToString("yyMMdd"), tempBytes, tempQEIDownLoadDataState);
                    // True here means only that the upload was started; its outcome is reported
                    // through the completed event.
                    return true;
                }
                catch (Exception)
                {
                    // If subscribing or starting the call throws, the proxy is disposed and a
                    // generic connection message replaces the exception text.
                    tempEIReceiveService.Dispose();
                    tempEIReceiveService = null;
                    tempQEIDownLoadDataState.SetDUpdateText("无法连接主管部门远程服务器！\r\n");
                    return false;
                }
            }
            return true;
        }
        #endregion
        #region 进疆企业跨省分支机构数据打包

        /// <summary>
        /// Follows the same path as the Gansu method, but packs seven case tables keyed by CaseNum
        /// and takes the company name and CaseYear from the case's own basic-info row.
        /// </summary>
        public bool ReadXinJiangBranchDataSetForUpload(int iSendType, string strDestDir, string strUpFileNum, QEIDownLoadDataState tempQEIDownLoadDataState)
        {
            // strCaseYear is read from the database inside try and used after finally as the
            // fourth argument of the upload.
            String strErrMsg = "", strFileName = "", strExtName = "", strCaseYear = "";
            DataSet tempDataset = null;
            BelralinCommand tempBelraLinCommand = null;
            BelralinDataAdapter tempBelralinDataAdapter = null;
            byte[] tempBytes = null;
            //导出数据
            string strSqlbi = "select t2.FullCorpCode,t1.* from tbXJCaseBasicInfo t1,tbCorpBasicInfo t2 where t1.CaseNum=" + ToSqlNumber(strUpFileNum);
            string strSqlc = "select t2.FullCorpCode,t1.* from tbXJCaseCertInfo t1,tbCorpBasicInfo t2 where t1.CaseNum=" + ToSqlNumber(strUpFileNum);
            // The extra spaces before t1 in these queries are ignored by SQL; every case table is
            // paired with each tbCorpBasicInfo row the same way as in the Gansu queries.
            string strSqlU = "select t2.FullCorpCode,t1.* from tbXJCaseUser      t1,tbCorpBasicInfo t2 where t1.CaseNum=" + ToSqlNumber(strUpFileNum);
            string strSqlBh = "select t2.FullCorpCode,t1.* from tbXJCaseBranchHead    t1,tbCorpBasicInfo t2 where t1.CaseNum=" + ToSqlNumber(strUpFileNum);
            string strSqlPr = "select t2.FullCorpCode,t1.* from tbXJCaseProject   t1,tbCorpBasicInfo t2 where t1.CaseNum=" + ToSqlNumber(strUpFileNum);
            string strSqlE = "select t2.FullCorpCode,t1.* from tbXJCaseEquip        t1,tbCorpBasicInfo t2 where t1.CaseNum=" + ToSqlNumber(strUpFileNum);
            string strSqlA = "select t2.FullCorpCode,t1.* from tbXJCaseAptitude    t1,tbCorpBasicInfo t2 where t1.CaseNum=" + ToSqlNumber(strUpFileNum);
            string strSqlcb = "select * from tbCorpBasicInfo";
            tempQEIDownLoadDataState.SetDUpdateText("读取进疆分支机构备案数据...\r\n");
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                return false;
            }
            try
            {
                tempBelraLinCommand = m_UserInfo.CreateCommand();
                tempDataset = new DataSet();
                tempBelralinDataAdapter = m_UserInfo.CreateDataAdapter(tempBelraLinCommand);

                // Fill order only decides the order of tables in the DataSet; every query runs on
                // the same open connection.
                tempBelralinDataAdapter.SelectCommand.CommandText = strSqlbi;
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataset, "tbXJCaseBasicInfo");
                tempBelralinDataAdapter.SelectCommand.CommandText = strSqlc;
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataset, "tbXJCaseCertInfo");
                tempBelralinDataAdapter.SelectCommand.CommandText = strSqlU;
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataset, "tbXJCaseUser");
                tempBelralinDataAdapter.SelectCommand.CommandText = strSqlBh;
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataset, "tbXJCaseBranchHead");
                tempBelralinDataAdapter.SelectCommand.CommandText = strSqlPr;
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataset, "tbXJCaseProject");
                tempBelralinDataAdapter.SelectCommand.CommandText = strSqlE;
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataset, "tbXJCaseEquip");
                tempBelralinDataAdapter.SelectCommand.CommandText = strSqlA;
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataset, "tbXJCaseAptitude");
                tempBelralinDataAdapter.SelectCommand.CommandText = strSqlcb;
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataset, "tbCorpBasicInfo");
                //打文件时取企业名称
                strExtName = tempDataset.Tables["tbXJCaseBasicInfo"].Rows[0]["CorpName"].ToString();
                // CaseYear is captured as text; a DBNull value becomes an empty string.
                strCaseYear = tempDataset.Tables["tbXJCaseBasicInfo"].Rows[0]["CaseYear"].ToString();
                if (strExtName.Trim() == "")
                {
                    tempQEIDownLoadDataState.SetDUpdateText("企业名称不能为空！请补录后再发送！\r\n");
                    return false;
                }
                // Same naming scheme with the [XJ] tag, for example "ABC{F01}[XJ]" followed by the
                // yyMMdd digits, the case number and ".epk".
                strFileName = strExtName.Trim() + "{" + m_UserInfo.FullCorpCode + "}" + "[XJ]" + System.DateTime.Now.ToString("yyMMdd") + strUpFileNum + ".epk";
                tempQEIDownLoadDataState.SetDUpdateText("读取进疆分支机构备案数据成功！\r\n");
                tempQEIDownLoadDataState.SetDUpdateText("正在封包进疆分支机构备案数据...\r\n");
                tempBytes = EncryptSymmetricDS(tempDataset, out strErrMsg);
                if (tempBytes == null)
                {
                    tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                    return false;
                }
                tempQEIDownLoadDataState.SetDUpdateText("封包进疆分支机构备案数据成功！\r\n");
                //根据发送类型发送数据包
                if (iSendType == 0)
                {
                    // Same file write as the Gansu branch: the directory must end with a
                    // separator, and an existing file is replaced.
                    FileStream tempStream = new FileStream(strDestDir + strFileName, FileMode.Create, FileAccess.Write);
                    tempStream.Write(tempBytes, 0, tempBytes.Length);
                    tempStream.Flush();
                    tempStream.Close();
                    tempStream.Dispose();
                    //保存发送状态
                    bool bResult = SaveAptitudeDataSetForUploadStatus(strUpFileNum, "磁盘发送", out strErrMsg);
                    if (!bResult)
                        tempQEIDownLoadDataState.SetDUpdateText("保存数据在本地发送状态时报错：" + strErrMsg + "\r\n");
                    else
                        tempQEIDownLoadDataState.SetDUpdateText(string.Format("进疆分支机构备案数据成功保存为：{0}！\r\n", strDestDir + strFileName));
                    return true;
                }

            }
            catch (Exception err)
            {
                tempQEIDownLoadDataState.SetDUpdateText(err.Message + "\r\n");
                return false;
            }
            finally
            {
                if (tempDataset != null)
                {
                    tempDataset.Dispose();
                }
                if (tempBelraLinCommand != null)
                {
                    tempBelraLinCommand.Dispose();
                }
                tempBelraLinCommand = null;
                tempDataset = null;
                m_UserInfo.CloseDbDataAdapter(tempBelralinDataAdapter);
                m_UserInfo.CloseConnection();
                tempBelralinDataAdapter = null;
            }
            //互联网发送
            if (iSendType == 1)
            {
                // Uses the Xinjiang address and GetXinJiangServerUrl, which the single-project
                // upload and the status query also use.
                tempQEIDownLoadDataState.SetDUpdateText("正在读取主管部门接收服务器地址...\r\n");
                bool bResult = false;
                if (m_UserInfo.XinJiangServerIP.Trim() == "")
                    bResult = true;

                bool bDo = GetXinJiangServerUrl(bResult, out strErrMsg);
                if (!bDo)
                {
                    tempBytes = null;
                    tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                    return false;
                }
                tempQEIDownLoadDataState.PrjNum = strUpFileNum;
                tempQEIDownLoadDataState.SetDUpdateText("读取主管部门接收服务器地址成功！\r\n");
                tempQEIDownLoadDataState.SetDUpdateText("开始发送...\r\n");
                //传送给远程服务器的信息
               String strmessage = m_UserInfo.FullCorpCode + ";" + m_UserInfo.CorpCode + ";" + m_UserInfo.RegCode;
                // "XJ" agrees with the [XJ] tag in the file name; the single-project method sends
                // "XD".
                String strType = "XJ";
                EIReceiveService.EIReceiveService tempEIReceiveService = null;
                GetEIReceiveService(m_UserInfo.XinJiangServerIP, out tempEIReceiveService);
                try
                {
                    tempEIReceiveService.ReceiveEIDataCompleted += new Epdm.OperationLogic.EIReceiveService.ReceiveEIDataCompletedEventHandler(this.tempEIReceiveService_ReceiveEIDataCompleted);
                    // CaseYear from the basic-info row, not the current date, is passed as the
                    // fourth argument.
                    tempEIReceiveService.ReceiveEIDataAsync(strmessage, strType, strFileName, strCaseYear, tempBytes, tempQEIDownLoadDataState);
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


        #endregion

        #region 进疆企业单项工程数据打包

        /// <summary>
        /// Packs a Xinjiang single-project case from four case tables plus the company table,
        /// following the branch method step for step with the [XD] tag and type code.
        /// </summary>
        public bool ReadXinJiangSingleDataSetForUpload(int iSendType, string strDestDir, string strUpFileNum, QEIDownLoadDataState tempQEIDownLoadDataState)
        {
            String strErrMsg = "", strFileName = "", strExtName = "", strCaseYear = "";
            DataSet tempDataset = null;
            BelralinCommand tempBelraLinCommand = null;
            BelralinDataAdapter tempBelralinDataAdapter = null;
            byte[] tempBytes = null;
            //导出数据
            string strSqlbi = "select t2.FullCorpCode,t1.* from tbXJCaseSingleBasicInfo t1,tbCorpBasicInfo t2 where t1.CaseNum=" + ToSqlNumber(strUpFileNum);
            // The variable names repeat those of the branch method but point at the single-project
            // head, project and technical-staff tables.
            string strSqlc = "select t2.FullCorpCode,t1.* from tbXJCaseSingleHead t1,tbCorpBasicInfo t2 where t1.CaseNum=" + ToSqlNumber(strUpFileNum);
            string strSqlU = "select t2.FullCorpCode,t1.* from tbXJCaseSingleProject      t1,tbCorpBasicInfo t2 where t1.CaseNum=" + ToSqlNumber(strUpFileNum);
            string strSqlBh = "select t2.FullCorpCode,t1.* from tbXJCaseSingleTechPeople    t1,tbCorpBasicInfo t2 where t1.CaseNum=" + ToSqlNumber(strUpFileNum);
            string strSqlcb = "select * from tbCorpBasicInfo";
            tempQEIDownLoadDataState.SetDUpdateText("读取进疆单项工程备案数据...\r\n");
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                return false;
            }
            try
            {
                tempBelraLinCommand = m_UserInfo.CreateCommand();
                tempDataset = new DataSet();
                tempBelralinDataAdapter = m_UserInfo.CreateDataAdapter(tempBelraLinCommand);
                tempBelralinDataAdapter.SelectCommand.CommandText = strSqlbi;
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataset, "tbXJCaseSingleBasicInfo");
                tempBelralinDataAdapter.SelectCommand.CommandText = strSqlc;
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataset, "tbXJCaseSingleHead");
                tempBelralinDataAdapter.SelectCommand.CommandText = strSqlU;
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataset, "tbXJCaseSingleProject");
                tempBelralinDataAdapter.SelectCommand.CommandText = strSqlBh;
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataset, "tbXJCaseSingleTechPeople");
                tempBelralinDataAdapter.SelectCommand.CommandText = strSqlcb;
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataset, "tbCorpBasicInfo");
                //打文件时取企业名称
                strExtName = tempDataset.Tables["tbXJCaseSingleBasicInfo"].Rows[0]["CorpName"].ToString();
                strCaseYear = tempDataset.Tables["tbXJCaseSingleBasicInfo"].Rows[0]["CaseYear"].ToString();
                if (strExtName.Trim() == "")
                {
                    tempQEIDownLoadDataState.SetDUpdateText("企业名称不能为空！请补录后再发送！\r\n");
                    return false;
                }
                // Example: "ABC{F01}[XD]" followed by today's yyMMdd digits, the case number and
                // ".epk".
                strFileName = strExtName.Trim() + "{" + m_UserInfo.FullCorpCode + "}" + "[XD]" + System.DateTime.Now.ToString("yyMMdd") + strUpFileNum + ".epk";
                tempQEIDownLoadDataState.SetDUpdateText("读取进疆单项工程备案数据成功！\r\n");
                tempQEIDownLoadDataState.SetDUpdateText("正在封包进疆单项工程备案数据...\r\n");
                tempBytes = EncryptSymmetricDS(tempDataset, out strErrMsg);
                if (tempBytes == null)
                {
                    tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                    return false;
                }
                tempQEIDownLoadDataState.SetDUpdateText("封包进疆单项工程备案数据成功！\r\n");
                //根据发送类型发送数据包
                if (iSendType == 0)
                {
                    FileStream tempStream = new FileStream(strDestDir + strFileName, FileMode.Create, FileAccess.Write);
                    tempStream.Write(tempBytes, 0, tempBytes.Length);
                    tempStream.Flush();
                    tempStream.Close();
                    tempStream.Dispose();
                    //保存发送状态
                    bool bResult = SaveAptitudeDataSetForUploadStatus(strUpFileNum, "磁盘发送", out strErrMsg);
                    if (!bResult)
                        tempQEIDownLoadDataState.SetDUpdateText("保存数据在本地发送状态时报错：" + strErrMsg + "\r\n");
                    else
                        tempQEIDownLoadDataState.SetDUpdateText(string.Format("进疆单项工程备案数据成功保存为：{0}！\r\n", strDestDir + strFileName));
                    return true;
                }

            }
            catch (Exception err)
            {
                tempQEIDownLoadDataState.SetDUpdateText(err.Message + "\r\n");
                return false;
            }
            finally
            {
                if (tempDataset != null)
                {
                    tempDataset.Dispose();
                }
                if (tempBelraLinCommand != null)
                {
                    tempBelraLinCommand.Dispose();
                }
                tempBelraLinCommand = null;
                tempDataset = null;
                m_UserInfo.CloseDbDataAdapter(tempBelralinDataAdapter);
                m_UserInfo.CloseConnection();
                tempBelralinDataAdapter = null;
            }
            //互联网发送
            if (iSendType == 1)
            {
                // Only iSendType 1 reaches this upload; values other than 0 and 1 fall through to
                // the final return true without sending.
                tempQEIDownLoadDataState.SetDUpdateText("正在读取主管部门接收服务器地址...\r\n");
                bool bResult = false;
                if (m_UserInfo.XinJiangServerIP.Trim() == "")
                    bResult = true;

                bool bDo = GetXinJiangServerUrl(bResult, out strErrMsg);
                if (!bDo)
                {
                    tempBytes = null;
                    tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                    return false;
                }
                tempQEIDownLoadDataState.PrjNum = strUpFileNum;
                tempQEIDownLoadDataState.SetDUpdateText("读取主管部门接收服务器地址成功！\r\n");
                tempQEIDownLoadDataState.SetDUpdateText("开始发送...\r\n");
                //传送给远程服务器的信息
                String strmessage = m_UserInfo.FullCorpCode + ";" + m_UserInfo.CorpCode + ";" + m_UserInfo.RegCode;
                String strType = "XD";
                EIReceiveService.EIReceiveService tempEIReceiveService = null;
                GetEIReceiveService(m_UserInfo.XinJiangServerIP, out tempEIReceiveService);
                try
                {
                    tempEIReceiveService.ReceiveEIDataCompleted += new Epdm.OperationLogic.EIReceiveService.ReceiveEIDataCompletedEventHandler(this.tempEIReceiveService_ReceiveEIDataCompleted);
                    // As in the branch upload, CaseYear is the fourth argument and the state
                    // object comes back to the completion handler.
                    tempEIReceiveService.ReceiveEIDataAsync(strmessage, strType, strFileName, strCaseYear, tempBytes, tempQEIDownLoadDataState);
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
        //查询新疆某单项工程上报审批状态
        /// <summary>
        /// 查询新疆某单项工程上报审批状态
        /// </summary>
        /// <param name="strID">单项工程备案编号</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>服务器返回的审批状态；出错时返回-1</returns>
        public int IsSendXinJiangSingleProject(string strID, out string strErrMsg)
        {
            // Returns -1 for every local failure (connection, database lookup, address lookup or
            // service exception); any other value is the service's answer.
            strErrMsg = "";
            // Holds CaseYear parsed as an integer; that year, not strID, is what is passed to the
            // service alongside FullCorpCode.
            int iCaseNumberAndFlowTurn = -1;
            BelralinCommand tempBelraLinCommand = null;
            //查询
            String strSqlCaseYear = "select CaseYear from tbXJCaseSingleBasicInfo where CaseNum=" + ToSqlNumber(strID);
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return -1;
            }
            try
            {
                object oCaseYearResult;
                tempBelraLinCommand = m_UserInfo.CreateCommand();
                tempBelraLinCommand.CommandText = strSqlCaseYear;
                // ExecuteScalar gives the CaseYear of the first matching row; with no match it
                // gives null, and the ToString call below then throws.
                oCaseYearResult = tempBelraLinCommand.ExecuteScalar();
                // Int32.Parse throws FormatException for an empty or non-numeric year such as
                // "abc"; both this and the null case land in the catch.
                iCaseNumberAndFlowTurn = Int32.Parse(oCaseYearResult.ToString());
            }
            catch (Exception err)
            {
                // The exception text is dropped, so strErrMsg keeps whatever InitConnection left
                // in it.
                return -1;
            }
            finally
            {
                if (tempBelraLinCommand != null)
                {
                    tempBelraLinCommand.Dispose();
                }
                tempBelraLinCommand = null;
                // The connection is closed before the network call, so the remote query never
                // holds a database connection open.
                m_UserInfo.CloseConnection();
            }
            //互联网发送查询过程
            bool bResult = false;
            // Same address resolution as the uploads: the flag only says whether the configured
            // address is blank.
            if (m_UserInfo.XinJiangServerIP.Trim() == "")
                bResult = true;

            bool bDo = GetXinJiangServerUrl(bResult, out strErrMsg);
            if (!bDo)
            {
                return -1;
            }
            EIReceiveService.EIReceiveService tempEIReceiveService = null;
            GetEIReceiveService(m_UserInfo.XinJiangServerIP, out tempEIReceiveService);
            String userName = "YOUR_SERVICE_USER";
            String lPassword = "YOUR_SERVICE_PASSWORD";
            // The password text is turned into bytes with the system default code page, then
            // Base64-encoded before being sent.
            byte[] bytes = Encoding.Default.GetBytes(lPassword);
            String password = Convert.ToBase64String(bytes);

            try
            {
                // Synchronous call, unlike the uploads; the service fills strErrMsg itself through
                // the out parameter.
                return tempEIReceiveService.IsSendXinJiangSingleProject(userName,
                                                                        password,
                                                                        m_UserInfo.FullCorpCode,
                                                                        iCaseNumberAndFlowTurn,
                                                                        out strErrMsg);
            }
            catch (Exception err)
            {
                strErrMsg = err.Message;
                return -1;
            }
            finally
            {
                // The proxy is disposed once the synchronous call returns or throws, since no
                // callback still needs it.
                tempEIReceiveService.Dispose();
                tempEIReceiveService = null;
            }
        }
        #endregion

        //将编号转换为可安全拼入SQL的数字文本，无效时返回NULL
        private static string ToSqlNumber(string strValue)
        {
            // Parsing to long and printing it back means only an optional minus sign and digits
            // reach the SQL text. For example, " +007 " becomes "7", while "7a", "", null or a
            // value beyond the long range give "NULL".
            long lValue;
            if (long.TryParse(strValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out lValue))
                return lValue.ToString(CultureInfo.InvariantCulture);
            // With "NULL" the where clause compares against NULL instead of a number, so the
            // queries above match no case rows.
            return "NULL";
        }
    }

}
