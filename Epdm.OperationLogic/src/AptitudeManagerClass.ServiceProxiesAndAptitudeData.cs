/*
 * Builds SOAP clients for a province's server, then saves and reads aptitude application records
 * over the connection held by m_UserInfo. The opinion-service client gets its base address from
 * QmiClient.xml or, failing that, from a name-server lookup; each client built here is routed
 * through the user's proxy when a proxy URL is set. Two ReceiveEIData completion handlers finish
 * an asynchronous send: each disposes the finished client and ends the QEIDownLoadDataState, and
 * the first also stamps the upload time through SaveAptitudeDataSetForUploadStatus. The two save
 * methods run their reads and writes in one transaction, asking the user before changing an
 * already-sent record. The readers fill a DataSet of per-application tables and cache dictionary
 * tables in m_UserInfo.DidscDS. Each public database method opens the connection itself and, once
 * it is open, closes it in finally.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Xml;
using System.Net;
using System.Web.Services;
using System.IO;


using Epdm.OperationLogic.AptitudeGSGGService;
using Epdm.OperationLogic.EIReceiveService;

namespace Epdm.OperationLogic
{
    public partial class AptitudeManagerClass
    {
        /// <summary>
        /// Returns a client for AptitudeGSGGService.asmx under the province's base address. The
        /// address lookup may call the name server, so this can block on the network before the
        /// client exists.
        /// </summary>
        public void GetAptitudeOpinionService(string strSoftProvinceNum,out AptitudeGSGGService.AptitudeGSGGService tempAptitudeGSGGService)
        {
            string strErrMsg = "";
            // The out value is the server base address, not an error text; InitQmiClientServer
            // leaves it empty or ending in "/".
            InitQmiClientServer(strSoftProvinceNum,out strErrMsg);

            string m_strQmsdServerIP = strErrMsg;

            tempAptitudeGSGGService = new AptitudeGSGGService.AptitudeGSGGService();
            tempAptitudeGSGGService.Url = m_strQmsdServerIP + "AptitudeGSGGService.asmx";
            tempAptitudeGSGGService.Timeout = Common.Services.CommonValues.WEBSERVICE_TIMEOUT;

            // An empty ProxyUrl means a direct connection. Credentials are set only when a user
            // name is present; otherwise the proxy is used without them.
            if (m_UserInfo.ProxyUrl != "")
            {
                // The second argument is bypassOnLocal, so local addresses skip the proxy.
                tempAptitudeGSGGService.Proxy = new WebProxy(m_UserInfo.ProxyUrl, true);
                if (m_UserInfo.ProxyUserName != "")
                    tempAptitudeGSGGService.Proxy.Credentials = new NetworkCredential(m_UserInfo.ProxyUserName, m_UserInfo.ProxyUserPwd);
            }
        }

        /// <summary>
        /// Resolves the province's base address in two stages: the local XML file first, then the
        /// name server when the existing comment's conditions hold. The result is either empty or
        /// ends with "/".
        /// </summary>
        private void InitQmiClientServer(string strSoftProvinceNum, out string m_strQmsdServerIP)
        {
            m_strQmsdServerIP = "";
            // The file is looked up beside the executable, not in the working directory.
            string strFilePath = Application.StartupPath + "\\QmiClient.xml";
            if (File.Exists(strFilePath))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(strFilePath);
                // Selects the QmsdServerIP child of the Item whose ID attribute equals the
                // province number. If no item matches, the address stays empty, which forces the
                // name-server fallback below.
                XmlNode nodeItem = doc.SelectSingleNode(string.Format("/root/Item[@ID='{0}']/QmsdServerIP", strSoftProvinceNum));
                if (nodeItem != null)
                    m_strQmsdServerIP = nodeItem.InnerText;
                if (m_strQmsdServerIP != "" && !m_strQmsdServerIP.EndsWith("/"))
                    m_strQmsdServerIP += "/";
                doc = null;
            }
            string strDb2 = "";
            // Falls back to the name server when QmiClient.xml is missing, has no item for this
            // province number, or, for province "012" only, still names one of the two listed
            // hosts. GetServerUrl refreshes the cached addresses but gives none for this service
            // (its out parameter is an error text); the address is the name server's entry 2524
            // for the province number, as OutProRecordManagerClass_HeNan reads it.
            if (m_strQmsdServerIP == ""
                || (strSoftProvinceNum == "012"
                && (m_strQmsdServerIP.Contains("203.0.113.147") || m_strQmsdServerIP.Contains("qmsd-server.example"))))
            {
                // Called for its side effect on cached addresses; strDb2 is not read afterwards.
                GetServerUrl(true, out strDb2);
                // The name-server client gets the same proxy treatment as the service clients, so
                // the lookup works behind the same proxy.
                Epdm.OperationLogic.BelralinService.NameServer tempNameServer = new Epdm.OperationLogic.BelralinService.NameServer();
                if (m_UserInfo.ProxyUrl != "")
                {
                    tempNameServer.Proxy = new WebProxy(m_UserInfo.ProxyUrl, true);
                    if (m_UserInfo.ProxyUserName != "")
                        tempNameServer.Proxy.Credentials = new NetworkCredential(m_UserInfo.ProxyUserName, m_UserInfo.ProxyUserPwd);
                }
                m_strQmsdServerIP = tempNameServer.getConfigUrl(2524, "0", strSoftProvinceNum);
                tempNameServer.Dispose();
                // The name server's answer is normalized the same way as the file value, so
                // callers can always append a file name. An empty answer stays empty.
                if (m_strQmsdServerIP != "" && !m_strQmsdServerIP.EndsWith("/"))
                    m_strQmsdServerIP += "/";
            }
        }

        /// <summary>
        /// Unlike GetAptitudeOpinionService, this method appends nothing: strServerIP must already
        /// be the full endpoint address.
        /// </summary>
        private void GetEIReceiveService(
            string strServerIP,
            out EIReceiveService.EIReceiveService tempEIReceiveService
            )
        {
            tempEIReceiveService = new EIReceiveService.EIReceiveService();
            tempEIReceiveService.Url = strServerIP;
            tempEIReceiveService.Timeout = Common.Services.CommonValues.WEBSERVICE_TIMEOUT;

            if (m_UserInfo.ProxyUrl != "")
            {
                tempEIReceiveService.Proxy = new WebProxy(m_UserInfo.ProxyUrl, true);
                if (m_UserInfo.ProxyUserName != "")
                    tempEIReceiveService.Proxy.Credentials = new NetworkCredential(m_UserInfo.ProxyUserName, m_UserInfo.ProxyUserPwd);
            }
        }

        //发送网络数据完成-标准协议类型--在申报表界面显示
        private void tempEIReceiveService_ReceiveEIDataCompleted(object sender, ReceiveEIDataCompletedEventArgs e)
        {
            // The sender is the client that started the call. It is disposed first, so it cannot
            // be reused for a later send.
            EIReceiveService.EIReceiveService tempEIReceiveService = sender as EIReceiveService.EIReceiveService;
            tempEIReceiveService.Dispose();
            tempEIReceiveService = null;

            // The state object passed as user state carries the record number (PrjNum), a progress
            // text sink and the end flag that the waiting side watches.
            QEIDownLoadDataState State = e.UserState as QEIDownLoadDataState;
            // A transport or SOAP failure: State.Result is left as it was and the send ends.
            if (e.Error != null)
            {
                State.SetDUpdateText(e.Error.Message + "\r\n发送失败！\r\n");
                State.IsEnd = true;
            }
            else
            {
                // Only a server result of exactly 1 counts as success; any other value ends the
                // send with the server's message.
                State.Result = (e.Result == 1);
                if (e.Result != 1)
                {
                    State.SetDUpdateText(e.strErrMsg + "\r\n发送失败！\r\n");
                    State.IsEnd = true;
                }
                else
                {
                    State.SetDUpdateText("已经成功将数据发送到主管部门服务器！\r\n");
                    string strErrMsg = "";
                    // After a successful send, records the upload time and the send type for
                    // PrjNum in its own connection.
                    bool bResult = SaveAptitudeDataSetForUploadStatus(State.PrjNum, "网络发送", out strErrMsg);
                    // A failed status save is only reported in the progress text; State.Result
                    // stays true, because the server already accepted the data.
                    if (!bResult)
                    {
                        State.SetDUpdateText("保存数据在本地发送状态时报错：" + strErrMsg + "\r\n");
                    }
                    State.SetDUpdateText("发送结束！\r\n");
                    State.IsEnd = true;
                }
            }
        }

        //发送网络数据完成-新疆协议类型---弹出上报结果界面
        private void tempEIReceiveService_ReceiveEIDataCompleted2(object sender, ReceiveEIDataCompletedEventArgs e)
        {
            // Same outcome handling as the standard handler, except that success does not record
            // an upload time locally.
            EIReceiveService.EIReceiveService tempEIReceiveService = sender as EIReceiveService.EIReceiveService;
            tempEIReceiveService.Dispose();
            tempEIReceiveService = null;

            QEIDownLoadDataState State = e.UserState as QEIDownLoadDataState;
            if (e.Error != null)
            {
                State.SetDUpdateText(e.Error.Message + "\r\n发送失败！\r\n");
                State.IsEnd = true;
            }
            else
            {
                // Only a result of 1 is success; State.Result is set here but not in the error
                // branch above.
                State.Result = (e.Result == 1);
                if (e.Result != 1)
                {
                    State.SetDUpdateText(e.strErrMsg + "\r\n发送失败！\r\n");
                    State.IsEnd = true;
                }
                else
                {
                    // Every branch sets IsEnd, so a waiter polling that flag always stops.
                    State.SetDUpdateText("已经成功将数据发送到主管部门服务器！\r\n");
                    State.SetDUpdateText("发送结束！\r\n");
                    State.IsEnd = true;
                }
            }
        }

        //保存表信息
        public int SaveAptitudePeople(string strID, DataTable dt, out string strBarCode)
        {
            // A fresh 36-character uppercase GUID with hyphens. It is written to the record only
            // when an already-sent record is changed, but the out value is always assigned.
            strBarCode = Guid.NewGuid().ToString("D").ToUpper();

            string strError = "", sqlInsert = "";
            BelralinCommand TempCmd = null;
            BelralinTransaction tTransaction = null;
            
            // Return codes: 1 = saved, 0 = connection or SQL failure (already shown to the user),
            // -1 = the user declined to change a sent record.
            if (!m_UserInfo.InitConnection(out strError))
            {
                MessageBox.Show(null, strError, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }

            try
            {
                TempCmd = m_UserInfo.CreateCommand();
                // The sent-check, the deletion and the insert share this transaction, so a failed
                // insert rolls back the deletion as well.
                tTransaction = m_UserInfo.BeginTransaction();
                TempCmd.Transaction = tTransaction;

                // A non-null SENDSUCCESSTIME marks the record as already uploaded; both null and
                // DBNull mean not yet sent.
                object objSendSuccessTime = ExecuteAptitudeCommand(tTransaction, "select SENDSUCCESSTIME from TBUPFILE where UPFILENUM =@ID", strID, true);
                if (objSendSuccessTime != null && objSendSuccessTime != DBNull.Value)
                {
                    // Declining returns -1 before any write. The finally block still disposes the
                    // uncommitted transaction and closes the connection.
                    if (MessageBox.Show(null, "该申报记录已上报，请保存后重新上报否则数据无效！是否保存修改？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                        return -1;
                    
                    // Gives the record a new bar code and clears its send time, so the changed
                    // data has to be uploaded again. The GUID is formatted into the SQL text,
                    // while the ID is a parameter.
                    ExecuteAptitudeCommand(tTransaction, string.Format("Update tbAptitudeBasicInfo set BarCode='{0}' where AptitudeNum=@ID", strBarCode), strID, false);
                    ExecuteAptitudeCommand(tTransaction, "Update TBUPFILE set SENDSUCCESSTIME=null where UPFILENUM=@ID", strID, false);
                }

                //删除此ID对应的所有
                if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    // Access and SQLite need "delete from"; the other branch uses the shorter
                    // "delete table" form. Either way, all existing people rows for this ID are
                    // replaced by the insert below.
                    ExecuteAptitudeCommand(tTransaction, "delete from tbAptitudePeople where AptitudeNum=@ID", strID, false);
                }
                else
                {
                    ExecuteAptitudeCommand(tTransaction, "delete tbAptitudePeople where AptitudeNum=@ID", strID, false);
                }

                //初始化新建插入
                sqlInsert = "insert into tbAptitudePeople({0}) values({1})";
                // Builds the column list and the value list from dt's columns. Column names are
                // bracketed and uppercased; value placeholders keep the original case. For
                // example, columns Name and Age give "insert into tbAptitudePeople([NAME],[AGE])
                // values(@Name,@Age)".
                string strColNames = "", strSqlValues = "";
                foreach (DataColumn v in dt.Columns)
                {
                    strColNames += ",[" + v.ColumnName.ToUpper() + "]";
                    strSqlValues += ",@" + v.ColumnName;
                }
                // Drops the leading comma. If dt has no columns, Substring(1) on an empty string
                // throws, and the catch block rolls back and returns 0.
                strColNames = strColNames.Substring(1);
                strSqlValues = strSqlValues.Substring(1);
                sqlInsert = string.Format(sqlInsert, strColNames, strSqlValues);

                TempCmd.CommandText = sqlInsert;
                foreach (DataColumn v in dt.Columns)
                {
                    // Only the first row of dt is inserted. If dt has no rows, Rows[0] throws and
                    // the whole save rolls back.
                    TempCmd.Parameters.Add(m_UserInfo.CreateParamter("@" + v.ColumnName.ToUpper(), dt.Rows[0][v.ColumnName], -1));
                }
                TempCmd.ExecuteNonQuery();

                // Commit happens only after the insert succeeds; until then, the deletion and any
                // bar-code change are pending.
                tTransaction.Commit();
                return 1;
            }
            catch (Exception ex)
            {
                // Any exception from the helper calls or the insert lands here: changes are rolled
                // back, the message is shown, and 0 is returned.
                if (tTransaction != null) tTransaction.Rollback();
                MessageBox.Show(null, ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }
            finally
            {
                // Runs on every exit, including the -1 return, so the connection opened by
                // InitConnection is always closed.
                if (tTransaction != null) tTransaction.Dispose();
                if (TempCmd != null) TempCmd.Dispose();
                tTransaction = null;
                m_UserInfo.CloseConnection();
                TempCmd = null;
            }
        }

        private object ExecuteAptitudeCommand(BelralinTransaction tTransaction, string strSql, string strID, bool bScalar)
        {
            BelralinCommand IdCmd = m_UserInfo.CreateCommand();
            try
            {
                IdCmd.Transaction = tTransaction;
                IdCmd.CommandText = strSql;
                IdCmd.Parameters.Add(m_UserInfo.CreateParamter("@ID", strID, -1));
                if (bScalar)
                    return IdCmd.ExecuteScalar();
                IdCmd.ExecuteNonQuery();
                return null;
            }
            finally
            {
                IdCmd.Dispose();
            }
        }

        /// <summary>
        /// 数据库中修改企业成立日期
        /// </summary>
        public int UpdateAptitudeBasicInfoCorpBirthDate(string strID, string strCorpBirthDate, out string strBarCode)
        {
            // Follows the same pattern and return codes as SaveAptitudePeople: 1 saved, 0 failure,
            // -1 declined by the user.
            strBarCode = Guid.NewGuid().ToString("D").ToUpper();

            string sqlUpdateCmd = "", strError = "";
            BelralinTransaction tTransaction = null;
            BelralinCommand TempCmd = null;
            if (!m_UserInfo.InitConnection(out strError))
            {
                MessageBox.Show(null, strError, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }
            try
            {
                TempCmd = m_UserInfo.CreateCommand();
                tTransaction = m_UserInfo.BeginTransaction();
                TempCmd.Transaction = tTransaction;

                //判断是否已上报
                object objSendSuccessTime = ExecuteAptitudeCommand(tTransaction, "select SENDSUCCESSTIME from TBUPFILE where UPFILENUM =@ID", strID, true);
                // Same sent-check as SaveAptitudePeople: changing the birth date of an uploaded
                // record requires confirmation, a new bar code and a cleared send time.
                if (objSendSuccessTime != null && objSendSuccessTime != DBNull.Value)
                {
                    if (MessageBox.Show(null, "该申报记录已上报，请保存后重新上报否则数据无效！是否保存修改？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                        return -1;

                    ExecuteAptitudeCommand(tTransaction, string.Format("Update tbAptitudeBasicInfo set BarCode='{0}' where AptitudeNum=@ID", strBarCode), strID, false);
                    ExecuteAptitudeCommand(tTransaction, "Update TBUPFILE set SENDSUCCESSTIME=null where UPFILENUM=@ID", strID, false);
                }

                sqlUpdateCmd = "update tbAptitudeBasicInfo set CorpBirthDate=@CORPBIRTHDATE where AptitudeNum=@ID";
                TempCmd.CommandText = sqlUpdateCmd;
                // A null date is stored as an empty string, not as a database null.
                TempCmd.Parameters.Add(m_UserInfo.CreateParamter("@CORPBIRTHDATE", strCorpBirthDate ?? "", -1));
                TempCmd.Parameters.Add(m_UserInfo.CreateParamter("@ID", strID, -1));
                TempCmd.ExecuteNonQuery();

                tTransaction.Commit();
                return 1;
            }
            catch (Exception ex)
            {
                if (tTransaction != null) tTransaction.Rollback();
                MessageBox.Show(null, ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }
            finally
            {
                if (tTransaction != null) tTransaction.Dispose();
                if (TempCmd != null) TempCmd.Dispose();
                m_UserInfo.CloseConnection();
                tTransaction = null;
            }
        }
        /// <summary>
        /// Marks a record as uploaded. There is no transaction and no user dialog: the result is
        /// true, or false with strErrMsg set. A record number that matches no row still returns
        /// true.
        /// </summary>
        public bool SaveAptitudeDataSetForUploadStatus(string strID, string strSendType, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand TempCmd = null;
            string sqlUpdate;
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;

            try
            {
                TempCmd = m_UserInfo.CreateCommand();

                // The server time is formatted to minute precision and written as a literal;
                // seconds are dropped. For example, 14:05:59 is stored as 14:05.
                sqlUpdate = string.Format("update tbUpFile set SendSuccessTime='{0}',SendType=@SENDTYPE where UpFileNum=@UPFILENUM",
                    GetServerDateTime().ToString("yyyy-MM-dd HH:mm"));
                TempCmd.CommandText = sqlUpdate;
                TempCmd.Parameters.Add(m_UserInfo.CreateParamter("@SENDTYPE", strSendType, -1));
                TempCmd.Parameters.Add(m_UserInfo.CreateParamter("@UPFILENUM", strID, -1));
                TempCmd.ExecuteNonQuery();

                return true;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (TempCmd != null) TempCmd.Dispose();
                m_UserInfo.CloseConnection();
            }
        }


        /// <summary>
        /// 读相应的资质类别
        /// </summary>
        public string ReadAptitudeKindNum(string strUpFileNum,out string strErrMsg)
        {
            // Three outcomes: null with strErrMsg set means failure, an empty string means no row
            // or a database null, and anything else is the stored kind number as text.
            strErrMsg = "";
            BelralinCommand TempCmd = null;
            object tResult = null;
            string Sql = "select AptitudeKindNum from tbAptitudeBasicInfo where AptitudeNum=@APTITUDENUM";
            

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                TempCmd = m_UserInfo.CreateCommand();

                TempCmd.CommandText = Sql;
                TempCmd.Parameters.Add(m_UserInfo.CreateParamter("@APTITUDENUM", strUpFileNum, -1));
                // ExecuteScalar returns null when no row matches, and DBNull when the column is
                // null; both map to "".
                tResult = TempCmd.ExecuteScalar();
                if (tResult != null && tResult != DBNull.Value)
                    return tResult.ToString();
                return "";
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (TempCmd != null) TempCmd.Dispose();
                TempCmd = null;
                m_UserInfo.CloseConnection();
            }
        }
        /// <summary>
        /// 读企业申报数据集
        /// </summary>
        public System.Data.DataSet ReadAptitudeDataSet(string strUpFileNum, out string strErrMsg)
        {
            // Returns null with strErrMsg on a connection or query failure; otherwise it returns a
            // DataSet with one named table per query, filled in the order below.
            strErrMsg = "";
            System.Data.DataSet tDataSet = null;
            BelralinCommand TempCmd = null;
            BelralinDataAdapter TempDataAdapter = null;

            // The CASE maps ATypeNum codes to display names returned as ATypeName; any code not
            // listed yields an empty string. The left joins keep the application row even when a
            // dictionary entry is missing.
            string SqlTBAPTITUDE = "select TBAPTITUDE.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName,"
                + "case TBAPTITUDE.ATypeNum " +
                    "when '001' then '核定' " +
                    "when '002' then '升级' " +
                    "when '004' then '增项' " +
                    "when '013' then '延续' " +
                    "when '005' then '其他' " +
                    "when '007' then '首次申请' " +
                    "when '014' then '重新核定' " +
                    "when '010' then '吸收合并' " +
                    "when '015' then '整体改制' " +
                    "when '016' then '换证' " +
                    "when '012' then '跨省变更' " +
                    "else " +
                    "           '' " +
                    "end as " +
                    "ATypeName " +
                "from TBAPTITUDE TBAPTITUDE "
                + "left join tbTradeTypeDic "
                + "     on tbTradeTypeDic.TradeTypeNum = TBAPTITUDE.Trade "
                + "left join tbTradeTypeBoundDic "
                + "     on (tbTradeTypeDic.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum "
                + "         and tbTradeTypeBoundDic.TradeBoundNum = TBAPTITUDE.TradeBoundNum) "
                + "left join tbCertTitleLevelDic "
                + "     on tbCertTitleLevelDic.TitleLevel = TBAPTITUDE.AppLevel "
                + "where TBAPTITUDE.AptitudeNum=@APTITUDENUM";

            string SqlTradeComp = "select * from tbTradeComp "
                + "        where AptitudeNum=@APTITUDENUM";

            string SqlUserOwner = "select * from tbUserOwner "
                + "        where AptitudeNum=@APTITUDENUM";

            string SqlTech = "select t.*,tbsexdic.sexName,tbTechTitleDic.TechTitleName,tbTechTitleDic.TechTitleLevel "
                + "from tbAptitudeTech  t "
                + "    left join tbsexdic "
                + "       tbsexdic "
                + "       on t.sex = tbsexdic.sexNum "
                + "   left join tbTechTitleDic tbTechTitleDic "
                + "     on t.TechTitleNum= tbTechTitleDic.TechTitleNum "
                + "     where AptitudeNum=@APTITUDENUM";

            string SqlRegPeop = "select * from tbAptitudeRegPeople "
                + "where AptitudeNum= @APTITUDENUM";

            string SqlAptitudeProject = "select * from tbAptitudeProject "
                + "   where AptitudeNum=@APTITUDENUM";

            string SqlAptitudeEquip = "select * from tbAptitudeEquip "
                + "     where AptitudeNum=@APTITUDENUM";

            // Award rows are split by IsAward: 0 goes to tbAptitudeAward, 1 goes to
            // tbAptitudeAward2 below.
            string SqlAptitudeAward = "select * from tbAptitudeAward "
                + "     where IsAward=0 and AptitudeNum=@APTITUDENUM";

            string SqlAptitudeAwardForIsaward = "select * from tbAptitudeAward "
                + "     where IsAward=1 and AptitudeNum=@APTITUDENUM";

            string SqlAptitudeYearCheck = "select * from tbAptitudeYearCheck "
                + "     where AptitudeNum=@APTITUDENUM";

            // Only the kind number, the check memo and the old aptitude content are read from the
            // basic info, not the whole row.
            string SqlAptitudeBasicInfo = "select AptitudeKindNum,checkMemo,OldAptitudeContent from tbAptitudeBasicInfo "
                + "       where AptitudeNum=@APTITUDENUM";

            string SqlAptitudeWorkAch = "select  tbAptitudeWorkAch.*,tbOpTypeDic.OpTypeName  from tbAptitudeWorkAch \r\n" +
                                    "                                   left  join tbOpTypeDic  on tbAptitudeWorkAch.OpTypeNum = tbOpTypeDic.OpTypeNum \r\n" +
                                    "                                   where tbAptitudeWorkAch.AptitudeNum=@APTITUDENUM";

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;

            try
            {
                TempCmd = m_UserInfo.CreateCommand();
                TempCmd.CommandText = SqlTBAPTITUDE;
                TempCmd.Parameters.Add(m_UserInfo.CreateParamter("@APTITUDENUM", strUpFileNum, -1));
                // One command and one adapter serve every query; only CommandText changes, so the
                // @APTITUDENUM parameter added once stays bound for each of them.
                TempDataAdapter = m_UserInfo.CreateDataAdapter(TempCmd);

                tDataSet = new System.Data.DataSet();

                // DataAdapterFill names each result table; later code finds the tables by these
                // names.
                m_UserInfo.DataAdapterFill(TempDataAdapter, tDataSet, "TBAPTITUDE");
                TempDataAdapter.SelectCommand.CommandText = SqlTradeComp;
                m_UserInfo.DataAdapterFill(TempDataAdapter, tDataSet, "tbTradeComp");
                TempDataAdapter.SelectCommand.CommandText = SqlUserOwner;
                m_UserInfo.DataAdapterFill(TempDataAdapter, tDataSet, "tbUserOwner");
                TempDataAdapter.SelectCommand.CommandText = SqlTech;
                m_UserInfo.DataAdapterFill(TempDataAdapter, tDataSet, "tbAptitudeTech");
                TempDataAdapter.SelectCommand.CommandText = SqlRegPeop;
                m_UserInfo.DataAdapterFill(TempDataAdapter, tDataSet, "tbAptitudeRegPeople");
                TempDataAdapter.SelectCommand.CommandText = SqlAptitudeProject;
                m_UserInfo.DataAdapterFill(TempDataAdapter, tDataSet, "tbAptitudeProject");
                TempDataAdapter.SelectCommand.CommandText = SqlAptitudeEquip;
                m_UserInfo.DataAdapterFill(TempDataAdapter, tDataSet, "tbAptitudeEquip");
                TempDataAdapter.SelectCommand.CommandText = SqlAptitudeAward;
                m_UserInfo.DataAdapterFill(TempDataAdapter, tDataSet, "tbAptitudeAward");
                TempDataAdapter.SelectCommand.CommandText = SqlAptitudeAwardForIsaward;
                m_UserInfo.DataAdapterFill(TempDataAdapter, tDataSet, "tbAptitudeAward2");
                TempDataAdapter.SelectCommand.CommandText = SqlAptitudeYearCheck;
                m_UserInfo.DataAdapterFill(TempDataAdapter, tDataSet, "tbAptitudeYearCheck");
                TempDataAdapter.SelectCommand.CommandText = SqlAptitudeBasicInfo;
                m_UserInfo.DataAdapterFill(TempDataAdapter, tDataSet, "tbAptitudeBasicInfo");
                TempDataAdapter.SelectCommand.CommandText = SqlAptitudeWorkAch;
                m_UserInfo.DataAdapterFill(TempDataAdapter, tDataSet, "tbAptitudeWorkAch");

                // Dictionary tables go into the shared m_UserInfo.DidscDS and are loaded only when
                // missing. They are therefore read once per DidscDS, and ReadYTHAptitudeDataSet
                // shares the TBPRINCIPALUNITDIC entry.
                if (!m_UserInfo.DidscDS.Tables.Contains("TBPRINCIPALUNITDIC"))
                {
                    TempDataAdapter.SelectCommand.CommandText = "SELECT * FROM TBPRINCIPALUNITDIC ORDER BY PRINCIPALUNITNUM";
                    m_UserInfo.DataAdapterFill(TempDataAdapter, m_UserInfo.DidscDS, "TBPRINCIPALUNITDIC");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbTradeTypeDic"))
                {
                    TempDataAdapter.SelectCommand.CommandText = "SELECT * FROM tbTradeTypeDic ORDER BY TradeTypeNum";
                    m_UserInfo.DataAdapterFill(TempDataAdapter, m_UserInfo.DidscDS, "tbTradeTypeDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbTradeTypeBoundDic"))
                {
                    TempDataAdapter.SelectCommand.CommandText = "SELECT * FROM tbTradeTypeBoundDic ORDER BY TRADETYPENUM";
                    m_UserInfo.DataAdapterFill(TempDataAdapter, m_UserInfo.DidscDS, "tbTradeTypeBoundDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbTradeTypeBoundChildManage"))
                {
                    TempDataAdapter.SelectCommand.CommandText = "SELECT * FROM tbTradeTypeBoundChildManage ORDER BY ID";
                    m_UserInfo.DataAdapterFill(TempDataAdapter, m_UserInfo.DidscDS, "tbTradeTypeBoundChildManage");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbCertTitleLevelDic"))
                {
                    TempDataAdapter.SelectCommand.CommandText = "SELECT * FROM tbCertTitleLevelDic order by TitleLevel";
                    m_UserInfo.DataAdapterFill(TempDataAdapter, m_UserInfo.DidscDS, "tbCertTitleLevelDic");
                }

                return tDataSet;
            }
            catch (Exception e)
            {
                // A failure partway through the fills discards the partly filled set and returns
                // null.
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (tDataSet != null) tDataSet.Dispose();
                if (TempCmd != null) TempCmd.Dispose();
                TempCmd = null;
                tDataSet = null;
                m_UserInfo.CloseDbDataAdapter(TempDataAdapter);
                m_UserInfo.CloseConnection();
                TempDataAdapter = null;
            }
        }
        //读企业申报数据集
        public System.Data.DataSet ReadYTHAptitudeDataSet(string strUpFileNum, out string strErrMsg)
        {
            // Same flow as ReadAptitudeDataSet, but over the YTH_ tables. Returns null with
            // strErrMsg on failure.
            strErrMsg = "";
            System.Data.DataSet tDataSet = null;
            BelralinCommand TempCmd = null;
            BelralinDataAdapter TempDataAdapter = null;

            //面向业务办理
            string SqlYTH_Aptitude = "select YTH_Aptitude.*,YTH_TradeTypeDic.TradeTypeName,YTH_ApplyLevelDic.ApplyLevelName as TitleLevelName,YTH_ApplyTypeDic.ATypeName "
                + "from YTH_Aptitude YTH_Aptitude "
                + "left join YTH_TradeTypeDic "
                + "     on YTH_TradeTypeDic.TradeTypeNum = YTH_Aptitude.TradeTypeNum "
                + "left join YTH_ApplyLevelDic "
                + "      on YTH_ApplyLevelDic.ApplyLevelNum = YTH_Aptitude.ApplyLevelNum "
                + "left join YTH_ApplyTypeDic "
                + "     on YTH_ApplyTypeDic.ATypeNum = YTH_Aptitude.ATypeNum "
                + "where YTH_Aptitude.AptitudeNum=@APTITUDENUM";

            //技术人员
            string SqlYTH_AptitudeTech = "select * from YTH_AptitudeTech "
                + "        where AptitudeNum=@APTITUDENUM";

            //注册人员
            string SqlYTH_AptitudeRegPeop = "select * from YTH_AptitudeRegPeople "
                + "where AptitudeNum= @APTITUDENUM";

            //工程业绩
            string SqlYTH_AptitudeProject = "select * from YTH_AptitudeProject "
                + "   where AptitudeNum=@APTITUDENUM";

            //主要设备
            string SqlYTH_AptitudeEquip = "select * from YTH_AptitudeEquip "
                + "     where AptitudeNum=@APTITUDENUM";

            //主要人员
            string SqlYTH_AptitudePM = "select * from YTH_AptitudePM "
                + "     where AptitudeNum=@APTITUDENUM";

            //基本信息
            string SqlAptitudeBasicInfo = "select OldAptitudeContent from YTH_AptitudeBasicInfo "
                + "       where AptitudeNum=@APTITUDENUM";

            // Work achievement rows are read without a dictionary join, unlike in
            // ReadAptitudeDataSet.
            string SqlYTH_tbAptitudeWorkAch = "select *  from YTH_tbAptitudeWorkAch "
                + "       where AptitudeNum=@APTITUDENUM";

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                // The application query aliases ApplyLevelName as TitleLevelName and takes
                // ATypeName from YTH_ApplyTypeDic, so both readers expose the level name and the
                // type name under the same column names.
                TempCmd = m_UserInfo.CreateCommand();
                TempCmd.CommandText = SqlYTH_Aptitude;
                TempCmd.Parameters.Add(m_UserInfo.CreateParamter("@APTITUDENUM", strUpFileNum, -1));
                // As in the other reader, the single bound @APTITUDENUM parameter serves every
                // query that follows.
                TempDataAdapter = m_UserInfo.CreateDataAdapter(TempCmd);

                tDataSet = new System.Data.DataSet();
                m_UserInfo.DataAdapterFill(TempDataAdapter, tDataSet, "YTH_Aptitude");

                TempDataAdapter.SelectCommand.CommandText = SqlYTH_AptitudeTech;
                m_UserInfo.DataAdapterFill(TempDataAdapter, tDataSet, "YTH_AptitudeTech");

                TempDataAdapter.SelectCommand.CommandText = SqlYTH_AptitudeRegPeop;
                m_UserInfo.DataAdapterFill(TempDataAdapter, tDataSet, "YTH_AptitudeRegPeople");

                TempDataAdapter.SelectCommand.CommandText = SqlYTH_AptitudeProject;
                m_UserInfo.DataAdapterFill(TempDataAdapter, tDataSet, "YTH_AptitudeProject");

                TempDataAdapter.SelectCommand.CommandText = SqlYTH_AptitudeEquip;
                m_UserInfo.DataAdapterFill(TempDataAdapter, tDataSet, "YTH_AptitudeEquip");

                TempDataAdapter.SelectCommand.CommandText = SqlYTH_AptitudePM;
                m_UserInfo.DataAdapterFill(TempDataAdapter, tDataSet, "YTH_AptitudePM");

                TempDataAdapter.SelectCommand.CommandText = SqlAptitudeBasicInfo;
                m_UserInfo.DataAdapterFill(TempDataAdapter, tDataSet, "YTH_AptitudeBasicInfo");

                TempDataAdapter.SelectCommand.CommandText = SqlYTH_tbAptitudeWorkAch;
                m_UserInfo.DataAdapterFill(TempDataAdapter, tDataSet, "YTH_tbAptitudeWorkAch");

                //查找 主管部门返回的相应的信息
                if (!m_UserInfo.DidscDS.Tables.Contains("TBPRINCIPALUNITDIC"))
                {
                    // Shared with ReadAptitudeDataSet: whichever reader runs first loads this
                    // dictionary into DidscDS.
                    TempDataAdapter.SelectCommand.CommandText = "SELECT * FROM TBPRINCIPALUNITDIC ORDER BY PRINCIPALUNITNUM";

                    m_UserInfo.DataAdapterFill(TempDataAdapter, m_UserInfo.DidscDS, "TBPRINCIPALUNITDIC");
                }
                // The YTH dictionaries are cached in DidscDS alongside the tb dictionaries, under
                // their own table names, so the two sets never collide.
                if (!m_UserInfo.DidscDS.Tables.Contains("YTH_TradeTypeDic"))
                {
                    TempDataAdapter.SelectCommand.CommandText = "select * from YTH_TradeTypeDic order by TradeTypeNum";
                    m_UserInfo.DataAdapterFill(TempDataAdapter, m_UserInfo.DidscDS, "YTH_TradeTypeDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("YTH_ApplyLevelDic"))
                {
                    TempDataAdapter.SelectCommand.CommandText = "select * from YTH_ApplyLevelDic order by ApplyLevelNum";
                    m_UserInfo.DataAdapterFill(TempDataAdapter, m_UserInfo.DidscDS, "YTH_ApplyLevelDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("YTH_ApplyTypeDic"))
                {
                    TempDataAdapter.SelectCommand.CommandText = "select * from YTH_ApplyTypeDic order by ATypeNum";
                    m_UserInfo.DataAdapterFill(TempDataAdapter, m_UserInfo.DidscDS, "YTH_ApplyTypeDic");
                }
                return tDataSet;
            }
            catch (Exception e)
            {
                // Any fill failure returns null and leaves the message in strErrMsg.
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (tDataSet != null) tDataSet.Dispose();
                if (TempCmd != null) TempCmd.Dispose();
                TempCmd = null;
                tDataSet = null;
                m_UserInfo.CloseDbDataAdapter(TempDataAdapter);
                m_UserInfo.CloseConnection();
                TempDataAdapter = null;
            }
        }



    }
}
