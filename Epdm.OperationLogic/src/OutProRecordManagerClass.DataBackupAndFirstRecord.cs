/*
 * Maintains the backup-selection flag (AnHuiIsBackUp) on certificate, business, personnel and
 * company tables, builds and saves the single-row AH_FirstCorpBasicInfo record, and provides small
 * formatting helpers. Every database method follows the same pattern: open the connection on
 * m_UserInfo, create a command, run its SQL, and close the connection in finally. Failures never
 * reach the caller as exceptions; the exception message is copied into strErrMsg, and the method
 * returns false or null, or simply returns for the void methods. The read and save methods for
 * AH_FirstCorpBasicInfo work as a pair: the first returns a dataset whose row 0 carries a computed
 * certificate-range text, and the second writes row 0 back as the table's only row.
 */
using System;
using System.Data;
using System.Windows.Forms;
 
namespace Epdm.OperationLogic   //操作逻辑层
{   /// <summary>
	/// OutProRecordManagerClass 的摘要说明。
	/// </summary>
	public partial class OutProRecordManagerClass
	{
		//消息编号：3W001，功能：修改证书是否为要备案项
        /// <summary>
        /// 修改证书是否为要备案项
        /// </summary>
		/// <param name="strCertNum">证书编号</param>
		/// <param name="strErrMsg">错误信息</param>
        public void SetCorpCertSelected(string strCertNum , out string strErrMsg)
        {
            // Only ever sets the flag to 1 for the matching certificate; clearing is done in bulk
            // by UpdateDataBackupCertInfo. A CertNum that matches no row updates nothing and is
            // not reported as an error.
            string strSql = "update tbCorpCertInfo set AnHuiIsBackUp =1 where CertNum=@CertNum";
            // Execution and error reporting are delegated to ExcuteNoQ, which receives strErrMsg
            // as an out argument; the certificate number is bound as a parameter, not placed in
            // the SQL text.
            ExcuteNoQ(strSql, new System.Data.SqlClient.SqlParameter[] { new System.Data.SqlClient.SqlParameter("@CertNum", strCertNum) }, out strErrMsg);
        }

        //消息编号：3W002，功能：修改基本信息是否为要备案项
        /// <summary>
        /// 修改基本信息是否为要备案项
        /// </summary>
        /// <param name="strFullCorpCode">企业编码</param>
        /// <param name="strErrMsg">错误信息</param>
        public void SetCorpSelected(string strFullCorpCode, out string strErrMsg)
        {
            // Same one-way flag set as SetCorpSelected's sibling, keyed on FullCorpCode in the
            // company basic-info table.
            string strSql = "update tbCorpBasicInfo set AnHuiIsBackUp =1 where FullCorpCode=@FullCorpCode";
            ExcuteNoQ(strSql, new System.Data.SqlClient.SqlParameter[] { new System.Data.SqlClient.SqlParameter("@FullCorpCode", strFullCorpCode) }, out strErrMsg);
        }

        //消息编号：3W003，功能：修改人员表中备案项
        /// <summary>
        /// 修改人员基本信息的备案项
        /// </summary>
        /// <param name="strUserID">人员编号</param>
        /// <param name="strErrMsg">错误信息</param>
        public void UpdataUserIsBackUp(string strUserID, out string strErrMsg)
        {   //初始化变量
            // Cleared first so that an empty message means success; this void method has no other
            // success signal.
            strErrMsg = "";
            BelralinCommand iCommand = null;

            //构造更新SQL语句
            string strSql = "update TBUSERINFO set AnHuiIsBackUp=1 where UserNum=" + strUserID;

            //打开数据库
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                // InitConnection has already filled strErrMsg, so the method just returns, and the
                // finally block with CloseConnection is not reached because the try has not
                // started.
                return;
            }

            try
            {
                //创建一个命令对象
                iCommand = m_UserInfo.CreateCommand();

                // Both branches assign the same text, so the database type does not change the
                // statement that runs.
                if (m_UserInfo.DataType == DatabaseType.MSSQL)
                    iCommand.CommandText = strSql;
                else
                    iCommand.CommandText = strSql;

                // 执行Sql
                iCommand.ExecuteNonQuery();
                return;
            }
            catch (Exception exp)
            {
                // Reporting through strErrMsg instead of rethrowing means the caller must check
                // the message after every call.
                strErrMsg = exp.Message;
                return;
            }
            finally
            {
                //释放命令对象所占据的资源
                if (iCommand != null)
                    iCommand.Dispose();
                // The finally block runs on both the success and the failure path, so the
                // connection is always closed once it was opened.
                iCommand = null;
                //关闭数据库连接
                m_UserInfo.CloseConnection();
            }
        }

     

        /// <summary>
        /// 更新本地更新证书信息表
        /// </summary>
        /// <param name="strCerIn">备案证书</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>执行结果</returns>
        public bool UpdateDataBackupCertInfo(string strCerIn, out string strErrMsg)
        {   //初始化变量
            // The method replaces the whole set of flagged certificates: it clears every row, then
            // flags only the ones listed.
            strErrMsg = "";
            BelralinCommand iCommand = null;
            BelralinTransaction iTran = null;

            //打开数据库
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                //创建一个命令对象
                iCommand = m_UserInfo.CreateCommand();
                //开始一个事务
                iTran = m_UserInfo.BeginTransaction();
                // The command has to be enlisted in the transaction before any statement runs, so
                // that the clear and the set commit or roll back together.
                iCommand.Transaction = iTran;

                //执行操作
                //清除本地更新证书操作   
                iCommand.CommandText = "update TBCORPCERTINFO set AnHuiIsBackUp=0";
                // Resets the flag on every certificate row, with no filter, so certificates
                // missing from strCerIn end up unflagged.
                iCommand.ExecuteNonQuery();
                //写入本地更新证书
                if (strCerIn != "")
                {
                    // strCerIn is inserted verbatim into IN (...) and must already be a
                    // comma-separated list in SQL form, for example "'A1','A2'" if CertNum is
                    // text. An empty string skips this step and leaves every certificate cleared.
                    iCommand.CommandText = String.Format("update TBCORPCERTINFO set AnHuiIsBackUp=1 where CERTNUM in ({0})", strCerIn);
                    iCommand.ExecuteNonQuery();
                }

                //提交本次事务
                iTran.Commit();
                // The commit is reached only if both updates succeed. Otherwise the catch block
                // rolls back, and the previous flags survive.
                return true;
            }
            catch (Exception exp)
            {
                //回滚本次事务
                if (iTran != null) iTran.Rollback();
                //抛出异常信息
                strErrMsg = exp.Message;
                // After a rollback, the caller gets false and the exception text, and the table is
                // left as it was before the call.
                return false;
            }
            finally
            {
                //释放命令对象所占据的资源
                if (iTran != null) iTran.Dispose();
                // The transaction is disposed before the command. Both variables are then nulled,
                // so the finally block does no double disposal on any path.
                if (iCommand != null) iCommand.Dispose();
                iCommand = null;
                iTran = null;
                //关闭数据库连接
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 更新本地更新业务信息表
        /// </summary>
        /// <param name="strOpList">备案业务编号列表</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>执行结果</returns>
        public bool UpdateDataBackupOpInfo(string strOpList, out string strErrMsg)
        {   //初始化变量
            strErrMsg = "";
            BelralinCommand iCommand = null;
            BelralinTransaction iTran = null;

            //打开数据库
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                //创建一个命令对象
                iCommand = m_UserInfo.CreateCommand();
                //开始一个事务
                iTran = m_UserInfo.BeginTransaction();
                // Same replace-the-set pattern as UpdateDataBackupCertInfo, applied to tbOp. The
                // clear and the set share one transaction.
                iCommand.Transaction = iTran;

                //执行操作
                //清除本地更新业务编号操作   
                iCommand.CommandText = "update tbOp set AnHuiIsBackUp=0";
                // Unflags every business row before the listed ones are re-flagged, so the result
                // is exactly the rows in strOpList.
                iCommand.ExecuteNonQuery();
                //写入本地更新业务
                if (strOpList != "")
                {
                    // strOpList is spliced into IN (...) as given and must be a valid SQL list of
                    // OpNum values. An empty string leaves all rows unflagged.
                    iCommand.CommandText = String.Format("update tbOp set AnHuiIsBackUp=1 where OpNum in ({0})", strOpList);
                    iCommand.ExecuteNonQuery();
                }

                //提交本次事务
                iTran.Commit();
                return true;
            }
            catch (Exception exp)
            {
                //回滚本次事务
                if (iTran != null) iTran.Rollback();
                //抛出异常信息
                strErrMsg = exp.Message;
                return false;
            }
            finally
            {
                //释放命令对象所占据的资源
                if (iTran != null) iTran.Dispose();
                if (iCommand != null) iCommand.Dispose();
                iCommand = null;
                iTran = null;
                //关闭数据库连接
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 更新本地更新用户信息表
        /// </summary>
        /// <param name="strUserList">备案人员编号列表</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>执行结果</returns>
        public bool UpdateDataBackupUserInfo(string strUserList, out string strErrMsg)
        {   //初始化变量
            strErrMsg = "";
            BelralinCommand iCommand = null;
            BelralinTransaction iTran = null;

            //打开数据库
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                //创建一个命令对象
                iCommand = m_UserInfo.CreateCommand();
                //开始一个事务
                iTran = m_UserInfo.BeginTransaction();
                // Same replace-the-set pattern as the two methods above, applied to tbUserInfo
                // inside one transaction.
                iCommand.Transaction = iTran;

                //执行操作
                //清除本地更新用户信息操作   
                iCommand.CommandText = "update tbUserInfo set AnHuiIsBackUp=0";
                // Clears the flag on every user first, so only the users named in strUserList stay
                // flagged after commit.
                iCommand.ExecuteNonQuery();
                //写入本地更新用户信息
                if (strUserList != "")
                {
                    // strUserList is inserted verbatim as the IN list. An empty string skips this
                    // step and leaves no user flagged.
                    iCommand.CommandText = String.Format("update tbUserInfo set AnHuiIsBackUp=1 where UserNUM in ({0})", strUserList);
                    iCommand.ExecuteNonQuery();
                }

                //提交本次事务
                iTran.Commit();
                return true;
            }
            catch (Exception exp)
            {
                //回滚本次事务
                if (iTran != null) iTran.Rollback();
                //抛出异常信息
                strErrMsg = exp.Message;
                return false;
            }
            finally
            {
                //释放命令对象所占据的资源
                if (iTran != null) iTran.Dispose();
                if (iCommand != null) iCommand.Dispose();
                iCommand = null;
                iTran = null;
                //关闭数据库连接
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 更新人员备案标志
        /// </summary>
        /// <param name="strAddUserId">进入队列ID</param>
        /// <param name="strOutUserId">脱离队列ID</param>
        /// <param name="strModifyUserId">修改ID</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>执行后的状态</returns>
        public bool UpdateUserIsBackup(string strAddUserId, string strOutUserId, string strModifyUserId, out string strErrMsg)
        {//初始化变量
            // Unlike the UpdateDataBackup* methods, this one changes only the listed users and
            // leaves every other row's flag untouched.
            strErrMsg = "";
            BelralinCommand iCommand = null;

            //打开数据库
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {//创建一个命令对象
                // No transaction is started, so each of the three updates below takes effect on
                // its own. If a later update fails, the earlier ones stay applied even though the
                // method returns false.
                iCommand = m_UserInfo.CreateCommand();

                //进入队列
                if (strAddUserId.Trim() != "")
                {
                    iCommand.CommandText = String.Format("update tbUserInfo set AnHuiIsBackUp=1 where UserNum in ({0})",
                        strAddUserId);
                    // Each argument is a ready-made SQL list for IN (...); an argument that is
                    // blank after trimming is skipped. A null argument makes Trim throw, which the
                    // catch block turns into a false result.
                    iCommand.ExecuteNonQuery();
                }
                //脱离队列
                if (strOutUserId.Trim() != "")
                {
                    iCommand.CommandText = String.Format("update tbUserInfo set AnHuiIsBackUp=0 where UserNum in ({0})",
                        strOutUserId);
                    // Runs after the "add" list and before the "modify" list, so the order decides
                    // the final flag for a user named in more than one list.
                    iCommand.ExecuteNonQuery();
                }
                //人员修改
                if (strModifyUserId.Trim() != "")
                {
                    iCommand.CommandText = String.Format("update tbUserInfo set AnHuiIsBackUp=1 where UserNum in ({0})",
                        strModifyUserId);
                    // Runs last, so a user named in both strOutUserId and strModifyUserId ends
                    // with AnHuiIsBackUp=1.
                    iCommand.ExecuteNonQuery();
                }
                // Returns true even when all three lists were blank and nothing was executed.
                return true;
            }
            catch (Exception exp)
            {
                // Updates that ran before the failure are not undone; only the message is
                // reported.
                strErrMsg = exp.Message;
                return false;
            }
            finally
            {//释放命令对象所占据的资源
                if (iCommand != null)
                    iCommand.Dispose();
                //关闭数据库连接
                m_UserInfo.CloseConnection();
            }
        }

        //消息编号：XW009，功能：修改离职人员状态
        /// <summary>
        /// 修改离职人员状态
        /// </summary>
        /// <param name="strUserID">人员编号</param>
        /// <param name="strErrMsg">错误信息</param>
        public void UpdataUserLeave(string strUserID, out string strErrMsg)
        {   //初始化变量
            // Marks a person as having left: one statement sets WORKTHINGNUM to the fixed code
            // shown and clears the backup flag, so a departed person also drops out of the backup
            // selection.
            strErrMsg = "";
            BelralinCommand iCommand = null;

            //构造更新SQL语句
            string strSql = "update TBUSERINFO set WORKTHINGNUM = '008',AnHuiIsBackUp=0 where UserNum=" + strUserID;

            //打开数据库
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                // The connection failed to open. strErrMsg was filled by InitConnection, and
                // nothing was changed.
                return;
            }

            try
            {
                //创建一个命令对象
                iCommand = m_UserInfo.CreateCommand();

                // Both branches set the same statement, so the database type has no effect here.
                if (m_UserInfo.DataType == DatabaseType.MSSQL)
                    iCommand.CommandText = strSql;
                else
                    iCommand.CommandText = strSql;

                // 执行Sql
                iCommand.ExecuteNonQuery();
                return;
            }
            catch (Exception exp)
            {
                strErrMsg = exp.Message;
                return;
            }
            finally
            {
                //释放命令对象所占据的资源
                if (iCommand != null)
                    iCommand.Dispose();
                iCommand = null;
                //关闭数据库连接
                m_UserInfo.CloseConnection();
            }
        }

        //消息编号：ST022，功能：读取安徽企业信息HOLDER数据集
        /// <summary>
        /// 读取安徽企业信息HOLDER数据集
        /// </summary>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>字段集</returns>
        public DataSet ReadAHFirstCorpBasicInfoDataSet(out string strErrMsg)
        {
            // Builds the company record for display: it loads AH_FirstCorpBasicInfo, adds a
            // computed column CertTradeRange_AutoCal, and fills row 0 with a four-line summary of
            // the company's certificates grouped by certificate type.
            strErrMsg = "";
            DataSet dsTemp = null;
            DataSet dsTemp1 = null;

            BelralinCommand iCommand = null;
            BelralinDataAdapter iAdapter = null;
            //构造字典表清单
            string[] strDicTable = { "AH_CORPAPKINDDIC" };
            //构造查询业语句
            string strSql = "select * from AH_FirstCorpBasicInfo";
            //装入字典数据
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                iCommand = m_UserInfo.CreateCommand();
                iAdapter = m_UserInfo.CreateDataAdapter(iCommand);
                dsTemp = new DataSet();
                // Dictionary tables are cached in m_UserInfo.DidscDS and loaded only if they are
                // not already there. Repeated calls therefore skip the dictionary query and share
                // the cached table.
                foreach (string strTableName in strDicTable)
                {
                    if (!m_UserInfo.DidscDS.Tables.Contains(strTableName))
                    {
                        switch (strTableName)
                        {//填充交易
                            case "AH_CORPAPKINDDIC":
                                iAdapter.SelectCommand.CommandText =
                                "SELECT * FROM AH_CorpApKindDic order BY CorpApKindNum";
                                break;
                        }
                        // The dictionary goes into the shared DidscDS, not into dsTemp, so it
                        // outlives this call and is visible to other users of m_UserInfo.
                        m_UserInfo.DataAdapterFill(iAdapter, m_UserInfo.DidscDS, strTableName);
                    }
                }
                //定义查询语句--获取企业基本信息
                iAdapter.SelectCommand.CommandText = strSql;
                //填充切换集
                m_UserInfo.DataAdapterFill(iAdapter, dsTemp, "AH_FirstCorpBasicInfo");
                
                //附加证书范围列
                dsTemp.Tables["AH_FirstCorpBasicInfo"].Columns.Add("CertTradeRange_AutoCal",typeof(string));

                //查询所有证书
                dsTemp1 = new DataSet();
                iAdapter.SelectCommand.CommandText = "select tbCorpCertInfo.*,tbCertTitleLevelDic.TitleLevelName " +
                    "from tbCorpCertInfo tbCorpCertInfo left join tbCertTitleLevelDic on " +
                    "tbCertTitleLevelDic.TitleLevel = tbCorpCertInfo.TitleLevel " +
                    "where tbCorpCertInfo.CertTypeNum<>'901' order by tbCorpCertInfo.CertTypeNum";
                // The certificates and their trade ranges are loaded into a separate working
                // dataset, dsTemp1. Certificates of type '901' are left out, here and in the list
                // query below.
                m_UserInfo.DataAdapterFill(iAdapter, dsTemp1, "tbCorpCertInfo");

                //查询证书证书范围
                iAdapter.SelectCommand.CommandText = "select tbCertListInfo.*,tbTradeTypeDic.TradeTypeName," +
                            "tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName " +
                            "from tbCertListInfo tbCertListInfo left join tbTradeTypeDic      " +
                            "on tbTradeTypeDic.TradeTypeNum           = tbCertListInfo.TradeTypeNum left join tbTradeTypeBoundDic " +
                            "on (tbTradeTypeDic.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum " +
                            "and tbTradeTypeBoundDic.TradeBoundNum = tbCertListInfo.TradeBoundNum) " +
                            "left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel        = tbCertListInfo.TitleLevelNum " +
                            "where tbCertListInfo.certnum in (select certnum from tbCorpCertInfo where CertTypeNum<>'901') " +
                            "order by tbCertListInfo.CertNum,tbCertListInfo.IsPriTrade desc,tbCertTitleLevelDic.TitleLevel";
                // Sorting by CertNum, then primary trade first, then title level gives
                // ReadCertPrintDescriptionForShow its rows in a fixed order for each certificate.
                m_UserInfo.DataAdapterFill(iAdapter, dsTemp1, "tbCertListInfo");

                //获取专项设计范围
                string strCertNumSP = "";
                // Collects the certificates whose trade range includes any of the listed trade
                // types. Those certificates count as "专项工程设计" and are kept out of the general
                // "工程设计" line.
                DataRow[] drs = dsTemp1.Tables["tbCertListInfo"].Select("TradeTypeNum in ('351','352','353','354'," +
                    "'355','356','359','941','942','943','944','945','946','947','948','949')");
                if (drs != null && drs.Length > 0)
                {
                    for (int i = 0; i < drs.Length; i++)
                    {
                        strCertNumSP += drs[i]["CertNum"].ToString() + ",";
                    }
                }
                // Turns the collected "A,B," into "(A,B)" by dropping the trailing comma and
                // adding parentheses, ready for IN in a DataTable filter. A certificate with
                // several matching trades appears more than once, which does not change the IN
                // result.
                if (strCertNumSP.Trim() != "")
                    strCertNumSP = "(" + strCertNumSP.Substring(0, strCertNumSP.Length - 1) + ")";

                string line1 = "";
                string line2 = "";

                //工程勘察种类
                string Temp = "";
                line1 = "工程勘察：";
                // Section one lists type '200' certificates. Each one is appended as （CertCode）,
                // then its description, then （有效期至yyyy-MM-dd） if it has an effective date; a null
                // date simply omits the suffix.
                DataRow[] dr = dsTemp1.Tables["tbCorpCertInfo"].Select("CertTypeNum='200'");
                foreach (DataRow row in dr)
                {
                    Temp = "（" + row["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(row["CertTypeNum"].ToString(),
                        row["CertNum"].ToString(), dsTemp1.Tables["tbCertListInfo"]);
                    if (row["CertEffectDate"] != System.DBNull.Value)
                        Temp += "（有效期至" + ((DateTime)(row["CertEffectDate"])).ToString("yyyy-MM-dd") + "）";
                    line1 += Temp;
                }
                line2 += line1 + "\r\n";

                //建筑工程设计
                Temp = "";
                line1 = "工程设计：";
                // Type '300' certificates are split in two: those not in the special list go here.
                // When the special list is empty, every type '300' certificate goes here.
                if (strCertNumSP.Trim() != "")
                    dr = dsTemp1.Tables["tbCorpCertInfo"].Select("CertTypeNum='300' and CertNum not in " + strCertNumSP);
                else
                    dr = dsTemp1.Tables["tbCorpCertInfo"].Select("CertTypeNum='300'");
                foreach (DataRow row in dr)
                {
                    Temp = "（" + row["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(row["CertTypeNum"].ToString(),
                        row["CertNum"].ToString(), dsTemp1.Tables["tbCertListInfo"]);
                    if (row["CertEffectDate"] != System.DBNull.Value)
                        Temp += "（有效期至" + ((DateTime)(row["CertEffectDate"])).ToString("yyyy-MM-dd") + "）";
                    line1 += Temp;
                }
                line2 += line1 + "\r\n";

                //建筑工程专项设计
                Temp = "";
                line1 = "专项工程设计：";
                if (strCertNumSP.Trim() != "")
                {
                    // Only type '300' certificates found in the special list are printed here.
                    // With no such certificates, the line keeps just its heading.
                    dr = dsTemp1.Tables["tbCorpCertInfo"].Select("CertTypeNum='300' and CertNum in " + strCertNumSP);
                    foreach (DataRow row in dr)
                    {
                        Temp = "（" + row["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(row["CertTypeNum"].ToString(),
                            row["CertNum"].ToString(), dsTemp1.Tables["tbCertListInfo"]);
                        if (row["CertEffectDate"] != System.DBNull.Value)
                            Temp += "（有效期至" + ((DateTime)(row["CertEffectDate"])).ToString("yyyy-MM-dd") + "）";
                        line1 += Temp;
                    }
                }
                line2 += line1 + "\r\n";

                //其他证书
                Temp = "";
                line1 = "其他：";
                // Everything not of type 200 or 300 falls into the last line. Because type 901 was
                // filtered out at load time, it never appears here.
                dr = dsTemp1.Tables["tbCorpCertInfo"].Select("CertTypeNum<>'200' and CertTypeNum<>'300'");
                foreach (DataRow row in dr)
                {
                    Temp = "（" + row["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(row["CertTypeNum"].ToString(),
                        row["CertNum"].ToString(), dsTemp1.Tables["tbCertListInfo"]);
                    if (row["CertEffectDate"] != System.DBNull.Value)
                        Temp += "（有效期至" + ((DateTime)(row["CertEffectDate"])).ToString("yyyy-MM-dd") + "）";
                    line1 += Temp;
                }
                line2 += line1 + "\r\n";


                // A company with no stored record still gets one blank row, keyed by
                // m_UserInfo.FullCorpCode. Without it, the Rows[0] access below would throw and
                // the method would return null.
                if (dsTemp.Tables["AH_FirstCorpBasicInfo"].Rows.Count == 0)
                {
                    DataRow row = dsTemp.Tables["AH_FirstCorpBasicInfo"].NewRow();
                    row["FullCorpCode"] = m_UserInfo.FullCorpCode;    //HOLDER表结构，程序生成FullCorpCode的值
                    dsTemp.Tables["AH_FirstCorpBasicInfo"].Rows.Add(row);
                }
                
                // Only row 0 receives the summary. Each of the four lines ends with CRLF, and a
                // heading is present even when its section has no certificates.
                dsTemp.Tables["AH_FirstCorpBasicInfo"].Rows[0].BeginEdit();
                dsTemp.Tables["AH_FirstCorpBasicInfo"].Rows[0]["CertTradeRange_AutoCal"] = line2;
                dsTemp.Tables["AH_FirstCorpBasicInfo"].Rows[0].EndEdit();
                return dsTemp;
            }
            catch (Exception exp)
            {
                strErrMsg = exp.Message;
                return null;
            }
            finally
            {
                if (dsTemp1 != null) dsTemp1.Dispose();
                dsTemp1 = null;
                if (dsTemp != null) dsTemp.Dispose();
                //释放数据适配器所占据的资源
                m_UserInfo.CloseDbDataAdapter(iAdapter);
                //释放对象
                iAdapter = null;
                dsTemp = null;
                //关闭数据库连接
                m_UserInfo.CloseConnection();
            }
        }

        //判断是否存在已删除业务类型的证书
        /// <summary>
        /// 判断是否存在已删除业务类型的证书
        /// </summary>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>是否存在</returns>
        public bool IsExistDeleteTradeCert(out string strErrMsg)
        {
            // Reports through both values: true with a prompt in strErrMsg when such certificates
            // exist. false with an empty strErrMsg means none exist, and false with a message
            // means the check failed.
            strErrMsg = "";
            BelralinCommand iCommand = null;
            try
            {
                //连接数据库
                if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
                //创建一个命令对象
                iCommand = m_UserInfo.CreateCommand();
                //定义查询语句--查询
                iCommand.CommandText = "select count(*) from tbCorpCertInfo tbCorpCertInfo inner join tbCertListInfo on " +
                    "tbCorpCertInfo.CertNum = tbCertListInfo.CertNum where tbCorpCertInfo.CertTypeNum<>'901' and " +
                    "tbCertListInfo.TradeTypeNum in ('330','334','359','800','934','949')";
                //执行SQL
                object objTemp = iCommand.ExecuteScalar();
                // count(*) counts joined rows, so one certificate with two matching trade rows
                // counts twice. Only "greater than zero" matters here.
                if (int.Parse(objTemp.ToString()) > 0)
                {
                    strErrMsg = "系统存在已删除的证书行业(建筑工程设计事务所（综合）、建筑施工（综合）、其他工程设计事务所、其他专项设计)，请到“资质证书”模块修改证书范围！";
                    return true;
                }
                // Because the connection is opened inside the try, the finally block closes it
                // even when InitConnection fails.
                return false;
            }
            catch (Exception exp)
            {
                // A failure returns false just like "none found", so callers must look at
                // strErrMsg to tell the two apart.
                strErrMsg = exp.Message;
                return false;
            }
            finally
            {
                //释放命令对象所占据的资源
                if (iCommand != null)
                    iCommand.Dispose();
                iCommand = null;
                //关闭数据库连接
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 保存安徽基本信息数据集
        /// </summary>
        /// <param name="ds">数据集</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>true成功，false失败</returns>
        public bool UpdateAH_FirstCorpBasicInfo(DataSet ds, out string strErrMsg)
        {   //初始化变量
            strErrMsg = "";
            BelralinCommand iCommand = null;
            BelralinTransaction iTran = null;
            BelralinDataAdapter iAdapter = null;
            DataSet dsTemp = null;
            // This query is filled only to learn the table's column set. That set is later used to
            // drop input columns, such as CertTradeRange_AutoCal, that the database table does not
            // have.
            string strSql = "select * from AH_FirstCorpBasicInfo where FullCorpCode=''";
            string strInsert = "INSERT INTO AH_FirstCorpBasicInfo({0}) values({1})";
            string strInsertFilter = "";    //插入列名称列表
            string strInsertParmeter = "";  //插入参数名称列表
            //打开数据库
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {   //创建一个命令对象
                iCommand = m_UserInfo.CreateCommand();
                iCommand.CommandText = strSql;
                
                iAdapter = m_UserInfo.CreateDataAdapter(iCommand);
                dsTemp = new DataSet();
                // dsTemp serves only as a schema reference; its rows are never written back.
                m_UserInfo.DataAdapterFill(iAdapter, dsTemp);
                // Renamed so the column lookups below can address the table by name, whatever
                // default name the fill gave it.
                dsTemp.Tables[0].TableName = "AH_FirstCorpBasicInfo";

                //生成条码
                if (ds.Tables["AH_FirstCorpBasicInfo"].Rows[0]["BarCode"].ToString().Trim() == "")
                {
                    // A barcode is generated only when row 0 has none. An existing barcode is
                    // kept, so re-saving does not change it.
                    string strFullCordCode = "";     //履历序列号（步骤三｜资质协会使用）
                    string strDate = "";
                    string strSerial = "";
                    int nSerial = 0;

                    //构造履历序列号
                    iCommand.CommandText = "Select FullCorpCode from tbCorpBasicInfo";
                    object objSerial = iCommand.ExecuteScalar();
                    strFullCordCode = objSerial.ToString();
                    // The prefix is the first FullCorpCode returned from tbCorpBasicInfo, then
                    // today's date, then the literal "15". For example, code C1 on 2024-03-05
                    // gives the prefix "C12024030515".
                    strDate = strFullCordCode + DateTime.Now.ToString("yyyyMMdd") + "15";
                    //查找序列最大号
                    iCommand.CommandText = string.Format("Select Max(BarCode) from AH_FirstCorpBasicInfo where BarCode like '{0}%'", strDate);
                    // Finds the highest barcode already issued with today's prefix. The next
                    // serial continues from it, so serials restart each day.
                    objSerial = iCommand.ExecuteScalar();
                    // With no barcode for today, the serial starts at "0001".
                    if ((objSerial == null) || (objSerial == System.DBNull.Value) || (objSerial.ToString() == ""))
                        strSerial = "0001";
                    else
                    {
                        // The last four characters are taken as the serial, then padded through
                        // the 10000 offset. For example, "...0042" becomes 42, then 43, then
                        // 10043, then "0043".
                        strSerial = objSerial.ToString();
                        strSerial = strSerial.Substring(strSerial.Length - 4);
                        nSerial = int.Parse(strSerial);
                        nSerial++;
                        nSerial = 10000 + nSerial;
                        strSerial = nSerial.ToString().Substring(1);
                    }
                    strDate = strDate + strSerial;

                    // The generated barcode is written into the caller's dataset, so the caller
                    // sees the same value that is about to be saved.
                    ds.Tables["AH_FirstCorpBasicInfo"].Rows[0]["BarCode"] = strDate;
                }

                //构造指令
                foreach (DataColumn dc in ds.Tables["AH_FirstCorpBasicInfo"].Columns)
                {
                    // Only columns present both in the caller's table and in the database table
                    // are inserted. The upper-cased names serve as both the column list and the
                    // parameter names.
                    if (!dsTemp.Tables["AH_FirstCorpBasicInfo"].Columns.Contains(dc.ColumnName))
                        continue;
                    strInsertFilter = strInsertFilter + "," + dc.ColumnName.ToUpper();
                    strInsertParmeter = strInsertParmeter + ",@" + dc.ColumnName.ToUpper();
                }
                // Removes the leading comma. If no column matched, Substring(1) on an empty string
                // throws, and the save fails with false before any delete runs.
                strInsertFilter = strInsertFilter.Substring(1);
                strInsertParmeter = strInsertParmeter.Substring(1);
                strInsert = String.Format(strInsert, strInsertFilter, strInsertParmeter);
                
                //开始一个事务
                iTran = m_UserInfo.BeginTransaction();
                // The barcode lookups above ran outside the transaction; only the delete and the
                // insert are inside it.
                iCommand.Transaction = iTran;

                //提交本次数据
                iCommand.CommandText = "delete from AH_FirstCorpBasicInfo";
                // Deletes every row, so after the insert the table holds exactly one record. If
                // the insert fails, the rollback restores the old rows.
                iCommand.ExecuteNonQuery();
                iCommand.CommandText = strInsert;
                foreach (DataColumn dc in ds.Tables["AH_FirstCorpBasicInfo"].Columns)
                {
                    if (!dsTemp.Tables["AH_FirstCorpBasicInfo"].Columns.Contains(dc.ColumnName))
                        continue;

                    //提交数据
                    if (dc.DataType == typeof(byte[]))
                    {
                        // byte[] columns and DateTime columns pass a different type code to
                        // CreateParamter than all other columns; only row 0's values are saved.
                        iCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                            ds.Tables["AH_FirstCorpBasicInfo"].Rows[0][dc.ColumnName], 1));
                    }
                    else if (dc.DataType == typeof(DateTime))
                    {
                        iCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                            ds.Tables["AH_FirstCorpBasicInfo"].Rows[0][dc.ColumnName], 2));
                    }
                    else
                    {
                        iCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                            ds.Tables["AH_FirstCorpBasicInfo"].Rows[0][dc.ColumnName], -1));
                    }
                }
                // Parameters are added in the same column order, and with the same filter, as the
                // column list built above, so each placeholder gets its value.
                iCommand.ExecuteNonQuery();

                //提交本次事务
                iTran.Commit();
                return true;
            }
            catch (Exception exp)
            {
                //回滚本次事务
                if (iTran != null) iTran.Rollback();
                //抛出异常信息
                strErrMsg = exp.Message;
                return false;
            }
            finally
            {   //释放对象
                if (dsTemp != null) dsTemp.Dispose();
                if (iCommand != null) iCommand.Dispose();
                if (iTran != null) iTran.Dispose();
                m_UserInfo.CloseDbDataAdapter(iAdapter);
                iTran = null;
                iCommand = null;
                dsTemp = null;
                //关闭数据库连接
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 保存安徽基本信息-证书编码数据
        /// </summary>
        /// <param name="strCertCode">证书编码</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>true成功，false失败</returns>
        public bool UpdateAH_FirstCorpBasicCertCode(string strCertCode, out string strErrMsg)
        {   //初始化变量
            strErrMsg = "";
            BelralinCommand iCommand = null;
            // There is no WHERE clause, so every row gets the code. Since the save method keeps a
            // single row, that is the one company record.
            string strSql = "update AH_FirstCorpBasicInfo set CertCode=@CERTCODE";
            //打开数据库
            try
            {
                // The connection is opened inside the try, so the finally block's CloseConnection
                // also runs when opening fails; a null code is stored as an empty string.
                if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
                //创建一个命令对象
                iCommand = m_UserInfo.CreateCommand();

                iCommand.CommandText = strSql;
                iCommand.Parameters.Add(m_UserInfo.CreateParamter("@CERTCODE",
                    strCertCode == null ? "" : strCertCode, -1));
                iCommand.ExecuteNonQuery();
                return true;
            }
            catch (Exception exp)
            {
                //抛出异常信息
                strErrMsg = exp.Message;
                return false;
            }
            finally
            {   //释放对象
                if (iCommand != null) iCommand.Dispose();
                iCommand = null;
                //关闭数据库连接
                m_UserInfo.CloseConnection();
            }
        }
        

		//将阿拉伯数字转换成中文数字
        #region 将相应的阿拉伯数字转换成中文数字
        /// <summary>
        /// 将相应的阿拉伯数字转换成中文数字
        /// </summary>
        /// <param name="nIndex">要转换的阿拉伯数字</param>
        /// <returns>中文数字</returns>
        private string ChinaNumber(int nIndex)
        {  //判断数字
            // Converts 1 to 99 into Chinese numerals; any other value returns an empty string.
            if (nIndex == 1)
                return "一";
            else if (nIndex == 2)
                return "二";
            else if (nIndex == 3)
                return "三";
            else if (nIndex == 4)
                return "四";
            else if (nIndex == 5)
                return "五";
            else if (nIndex == 6)
                return "六";
            else if (nIndex == 7)
                return "七";
            else if (nIndex == 8)
                return "八";
            else if (nIndex == 9)
                return "九";
            else if (nIndex == 10)
                return "十";
            else if (nIndex>10 && nIndex<100)
            {
                string strNumber = "";
                // Builds tens digit, then 十, then units digit. For 20 this gives "二十" plus
                // ChinaDigit(0), which is an empty string, so the result is "二十". For 35 it gives
                // "三十五".
                strNumber = ChinaDigit(int.Parse(nIndex.ToString().Substring(0, 1))) + "十"
                 + ChinaDigit(int.Parse(nIndex.ToString().Substring(1, 1)));

                // For 11 to 19 the leading "一" is removed, so 11 gives "十一" instead of "一十一". 10
                // never reaches this point because it is handled above.
                if (strNumber.Substring(0, 1) == "一")
                {
                    strNumber = strNumber.Substring(1);
                }
                return strNumber;
            }
            else
                return "";
        }
        /// <summary>
        /// 将一位阿拉伯数字转换成中文数字
        /// </summary>
        /// <param name="nIndex">要转换的阿拉伯数字</param>
        /// <returns>中文数字</returns>
        private string ChinaDigit(int nIndex)
        {
            // Handles one digit only. 0 and anything outside 1 to 9 return an empty string, which
            // is what lets ChinaNumber write 20 as "二十".
            if (nIndex == 1)
                return "一";
            else if (nIndex == 2)
                return "二";
            else if (nIndex == 3)
                return "三";
            else if (nIndex == 4)
                return "四";
            else if (nIndex == 5)
                return "五";
            else if (nIndex == 6)
                return "六";
            else if (nIndex == 7)
                return "七";
            else if (nIndex == 8)
                return "八";
            else if (nIndex == 9)
                return "九";
            else
                return "";
        }      

        #endregion

        #region 填充附加的空行
        /// <summary>
        /// 填充附加的空行
        /// </summary>
        /// <param name="tempdt">数据表</param>
        /// <param name="nCount">要增加的行数</param>
        /// <param name="nSize">每页的行数</param>
        private void AppendBlankRow(DataTable tempdt, int nCount, int nSize)
        {   //定义变量
            DataRow tempRow = null;
            // The rows already in the table and the nCount extra rows are counted together; when
            // the total is a multiple of nSize, nothing is added.
            if ((tempdt.Rows.Count + nCount) != 0)
            {
                if ((tempdt.Rows.Count + nCount) % nSize != 0)
                {
                    for (int i = 1; i <= (tempdt.Rows.Count + nCount) % nSize; i++)
                    {
                        tempRow = tempdt.NewRow();
                        tempdt.Rows.Add(tempRow);
                    }
                }
            }
            else
            {
                // An empty table with nCount zero gets one full page of nSize blank rows, so an
                // empty report still shows a page.
                for (int i = 1; i <= nSize; i++)
                {
                    tempRow = tempdt.NewRow();
                    tempdt.Rows.Add(tempRow);
                }
            }
        }
        /// <summary>
        /// 填充附加的空行
        /// </summary>
        /// <param name="tempdt">数据表</param>
        /// <param name="nSize">每页的行数</param>
        private void AppendBlankRow(DataTable tempdt, int nSize)
        {   //定义变量
            DataRow tempRow = null;
            // Same rule as the overload above, with nCount taken as zero; rows are added only when
            // the row count is not a multiple of nSize.
            if (tempdt.Rows.Count != 0)
            {
                if (tempdt.Rows.Count % nSize != 0)
                {
                    for (int i = 1; i <= tempdt.Rows.Count % nSize; i++)
                    {
                        tempRow = tempdt.NewRow();
                        tempdt.Rows.Add(tempRow);
                    }
                }
            }
            else
            {
                // With no rows at all, nSize blank rows are added, giving one empty page.
                for (int i = 1; i <= nSize; i++)
                {
                    tempRow = tempdt.NewRow();
                    tempdt.Rows.Add(tempRow);
                }
            }
        }
        #endregion
	}
}
