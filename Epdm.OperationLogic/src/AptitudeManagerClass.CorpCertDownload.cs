/*
 * Pulls a company's certificate and personnel filing data from a remote receive service and merges
 * it into local tables, with each save running in one transaction. DownLoadCorpCertInfo calls the
 * service synchronously, decompresses the returned bytes into a DataSet and hands it to
 * UpdateCorpCertInfo. DownLoadHenanCorpUserInfo starts an asynchronous call instead; its
 * completion handler decompresses the result, calls UpdateCorpCaseUserAndRegUserInfo and reports
 * through the QEIDownLoadDataState the caller passed in. UpdateCorpUserAndCertInfo merges people
 * and certificates from a DataSet in the same match-or-insert style. The update methods first
 * clear a marker column on the whole table and then set it again for each row they touch. New keys
 * come from the table maximum plus one, counted up locally.
 */
using System;
using System.Text;
using System.Data;
using System.IO.Compression;
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Schema;
using System.Data.OleDb;

namespace Epdm.OperationLogic
{
    public partial class AptitudeManagerClass
    {
        /// <summary>
        /// Wraps a column name in square brackets for the dynamic insert built in
        /// UpdateCorpUserAndCertInfo, doubling any closing bracket so the name stays one
        /// identifier; for example a]b becomes [a]]b].
        /// </summary>
        private static string QuoteColumnName(string strName)
        {
            return "[" + strName.Replace("]", "]]") + "]";
        }

        /// <summary> 
        /// 更新企业人员资质证书本地临时数据
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool UpdateCorpUserAndCertInfo(DataSet ds, out string strErrMsg)
        {
            // strErrMsg is empty on success and holds the exception message on failure; once the
            // connection opens, the finally block closes it on every path, including the returns
            // inside try.
            strErrMsg = "";
            BelralinCommand myCommand = null;
            BelralinTransaction myTransaction = null;
            string strIDType = "";
            string strFieldList = "";
            string strFieldValueList = "";
            string strInsert = "";

            // If the connection cannot be opened the method returns at once with InitConnection's
            // message, before any command or transaction exists.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return false;
            }

            try
            {
                myCommand = m_UserInfo.CreateCommand();
                // Every statement below runs in this one transaction, so a failure on any row
                // rolls back all user and certificate changes, including the flag resets.
                myTransaction = m_UserInfo.BeginTransaction();
                myCommand.Transaction = myTransaction;

                // Clears both marker columns on every user first; rows matched or inserted below
                // get IsSelect set to 1 and IsBackUp set from CaseStatusNum, so after commit
                // IsSelect is 1 only for users present in the incoming table.
                myCommand.CommandText = "update tbUserInfo set IsBackUp=null,IsSelect=null";
                myCommand.ExecuteNonQuery();

                // New UserNum values continue from the current maximum: with users numbered up to
                // 7 the first insert gets 8. An empty table yields DBNull and the counter stays at
                // 1; a maximum int.Parse cannot read throws into the catch and rolls back.
                int nUserNum = 1;
                myCommand.CommandText = "select Max(UserNum) from tbUserInfo";
                object oMax = myCommand.ExecuteScalar();
                if (oMax != null && oMax != DBNull.Value && oMax.ToString().Trim() != "")
                    nUserNum = int.Parse(oMax.ToString()) + 1;

                // The DataSet must hold a table named tbUserInfo; a missing table throws and
                // everything is rolled back.
                foreach (DataRow dr in ds.Tables["tbUserInfo"].Rows)
                {
                    strIDType = dr["IDTypeNum"].ToString();
                    // Normalises the ID type by parsing it as an integer and prefixing 00, so 1
                    // and 01 both become 001, while 10 would become 0010. A non-numeric IDTypeNum
                    // throws and aborts the whole update.
                    strIDType = "00" + int.Parse(strIDType).ToString();
                    string strIDCardS = "";
                    string strIDCardT = "";

                    // For type 001 the card number is kept in two forms so a match succeeds
                    // whichever form is stored: an 18-character input becomes strIDCardT and
                    // ConvertIDCard supplies strIDCardS, any other length goes the opposite way.
                    // For other types strIDCardS stays empty.
                    if (strIDType == "001")
                    {
                        if (dr["IDCard"].ToString().Trim().Length == 18)
                        {
                            strIDCardS = ConvertIDCard(dr["IDCard"].ToString().Trim());
                            strIDCardT = dr["IDCard"].ToString().Trim();
                        }
                        else
                        {
                            strIDCardS = dr["IDCard"].ToString().Trim();
                            strIDCardT = ConvertIDCard(dr["IDCard"].ToString().Trim());
                        }
                    }
                    else
                    {
                        strIDCardT = dr["IDCard"].ToString().Trim();
                    }

                    // The existence check matches the name and either card form; the update below
                    // also requires IDTypeNum to equal the normalised type, and it changes every
                    // local row meeting its conditions.
                    myCommand.CommandText = "Select count(*) from tbUserInfo where UserName=@UserName and (IDCard=@IDCardS or IDCard=@IDCardT)";
                    // Parameters are cleared before each statement because this one command object
                    // is reused for every query in the method.
                    myCommand.Parameters.Clear();
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"].ToString(), -1));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDCardS", strIDCardS, -1));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDCardT", strIDCardT, -1));
                    object oCount = myCommand.ExecuteScalar();
                    if (int.Parse(oCount.ToString()) > 0)
                    {
                        // Matched users only have their two flags refreshed; all their other
                        // columns are left as they are.
                        myCommand.CommandText = "update tbUserInfo set IsBackUp=@IsBackUp,IsSelect=1 where IDTypeNum=@IDTypeNum and (IDCard=@IDCardS or IDCard=@IDCardT) and UserName=@UserName";
                        myCommand.Parameters.Clear();
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@IsBackUp", dr["CaseStatusNum"], -1));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDTypeNum", strIDType, -1));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDCardS", strIDCardS, -1));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDCardT", strIDCardT, -1));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"].ToString(), -1));
                        myCommand.ExecuteNonQuery();
                    }
                    else
                    {
                        // Unmatched users are inserted with a column list built from the incoming
                        // table itself; DepartNum is fixed at -1 and IsSelect at 1 for every
                        // inserted row.
                        strInsert = "insert into tbUserInfo({0},IsBackUp,IsSelect,DepartNum) values({1},@IsBackUp,1,-1)";
                        strFieldList = "";
                        strFieldValueList = "";
                        int nParam = 0;
                        // Server-side and filing-only columns are skipped so they are not written
                        // locally; each remaining column becomes an upper-cased bracketed name and
                        // a positional parameter @P0, @P1 and so on. This skip list must stay
                        // identical to the one in the second loop, or parameter numbers stop
                        // lining up with column names.
                        foreach (DataColumn dc in dr.Table.Columns)
                        {
                            if (string.Compare(dc.ColumnName, "ServerUserNum", true) == 0)
                                continue;
                            if (string.Compare(dc.ColumnName, "CorpID", true) == 0)
                                continue;
                            if (string.Compare(dc.ColumnName, "UserID", true) == 0)
                                continue;
                            if (string.Compare(dc.ColumnName, "CaseStatusNum", true) == 0)
                                continue;
                            if (string.Compare(dc.ColumnName, "CaseDate", true) == 0)
                                continue;
                            if (string.Compare(dc.ColumnName, "ProvinceCensorID", true) == 0)
                                continue;
                            if (string.Compare(dc.ColumnName, "CityCensorID", true) == 0)
                                continue;
                            if (string.Compare(dc.ColumnName, "CorpName", true) == 0)
                                continue;
                            if (string.Compare(dc.ColumnName, "CorpCode", true) == 0)
                                continue;
                            if (string.Compare(dc.ColumnName, "IsRegUser", true) == 0)
                                continue;
                            if (string.Compare(dc.ColumnName, "ReceiveDate", true) == 0)
                                continue;
                            strFieldList = strFieldList + "," + QuoteColumnName(dc.ColumnName.ToUpper());
                            strFieldValueList = strFieldValueList + ",@P" + nParam.ToString();
                            nParam++;
                        }
                        // Drops the leading comma from each list; if every column were skipped
                        // both lists would be empty and Substring would throw, rolling back.
                        strFieldList = strFieldList.Substring(1);
                        strFieldValueList = strFieldValueList.Substring(1);
                        // For incoming columns UserName and IDCard the text becomes insert into
                        // tbUserInfo([USERNAME],[IDCARD],IsBackUp,IsSelect,DepartNum)
                        // values(@P0,@P1,@IsBackUp,1,-1).
                        strInsert = string.Format(strInsert, strFieldList, strFieldValueList);
                        myCommand.CommandText = strInsert;
                        myCommand.Parameters.Clear();

                        // Columns whose upper-cased name is found in this comma-joined text are
                        // passed through GetEIDicNum before insert; the test is a substring check
                        // on the whole string.
                        string strType = "TECHTITLENUM,NATIONNUM,EDULEVELNUM,IDTYPENUM,WORKTHINGNUM,CLANNUM";
                        nParam = 0;
                        // Walks the columns in the same order with the same skips as the first
                        // loop, so the nth @P parameter created here binds to the nth column in
                        // the list.
                        foreach (DataColumn dc in dr.Table.Columns)
                        {
                            if (string.Compare(dc.ColumnName, "ServerUserNum", true) == 0)
                                continue;
                            if (string.Compare(dc.ColumnName, "CorpID", true) == 0)
                                continue;
                            if (string.Compare(dc.ColumnName, "UserID", true) == 0)
                                continue;
                            if (string.Compare(dc.ColumnName, "CaseStatusNum", true) == 0)
                                continue;
                            if (string.Compare(dc.ColumnName, "CaseDate", true) == 0)
                                continue;
                            if (string.Compare(dc.ColumnName, "ProvinceCensorID", true) == 0)
                                continue;
                            if (string.Compare(dc.ColumnName, "CityCensorID", true) == 0)
                                continue;
                            if (string.Compare(dc.ColumnName, "CorpName", true) == 0)
                                continue;
                            if (string.Compare(dc.ColumnName, "CorpCode", true) == 0)
                                continue;
                            if (string.Compare(dc.ColumnName, "IsRegUser", true) == 0)
                                continue;
                            if (string.Compare(dc.ColumnName, "ReceiveDate", true) == 0)
                                continue;
                            string strParamName = "@P" + nParam.ToString();
                            nParam++;
                            // The third CreateParamter argument is 1 for byte[] columns, 2 for
                            // DateTime columns and -1 otherwise; the certificate inserts below
                            // pass 2 for their date fields the same way.
                            if (dc.DataType == typeof(byte[]))
                            {
                                myCommand.Parameters.Add(m_UserInfo.CreateParamter(strParamName, dr[dc.ColumnName], 1));
                            }
                            else if (dc.DataType == typeof(DateTime))
                            {
                                myCommand.Parameters.Add(m_UserInfo.CreateParamter(strParamName, dr[dc.ColumnName], 2));
                            }
                            else
                            {
                                // UserNum is not copied from the incoming row but replaced by the
                                // locally allocated counter, which advances only after the insert
                                // succeeds.
                                if (dc.ColumnName.ToUpper() == "USERNUM")
                                {
                                    myCommand.Parameters.Add(m_UserInfo.CreateParamter(strParamName, nUserNum, -1));
                                }
                                else if (strType.Contains(dc.ColumnName.ToUpper()))
                                {
                                    myCommand.Parameters.Add(m_UserInfo.CreateParamter(strParamName, GetEIDicNum(dr[dc.ColumnName].ToString()), -1));
                                }
                                else
                                {
                                    myCommand.Parameters.Add(m_UserInfo.CreateParamter(strParamName, dr[dc.ColumnName], -1));
                                }
                            }
                        }
                        // Added after all @P parameters, in the same order as in the values
                        // clause.
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@IsBackUp", dr["CaseStatusNum"], -1));
                        myCommand.ExecuteNonQuery();
                        nUserNum++;
                    }
                }

                //更新证书信息
                myCommand.CommandText = "update tbCorpCertInfo set IsDownload=null";
                // Resets IsDownload on every certificate; each code seen below in either incoming
                // certificate table gets it set back to 1, so after commit IsDownload is 1 only
                // for codes present in the download.
                myCommand.ExecuteNonQuery();

                // Certificate and certificate-list keys are allocated like UserNum: current
                // maximum plus one, or 1 on an empty table, then counted up per insert across both
                // certificate loops.
                int nCertNum = 1;
                int nCertListNum = 1;

                myCommand.CommandText = "select Max(CertNum) from tbCorpCertInfo";
                object oMaxID = myCommand.ExecuteScalar();
                if (oMaxID != null && oMaxID != DBNull.Value && oMaxID.ToString().Trim() != "")
                    nCertNum = int.Parse(oMaxID.ToString()) + 1;

                myCommand.CommandText = "select Max(CertListNum) from tbCertListInfo";
                oMaxID = myCommand.ExecuteScalar();
                if (oMaxID != null && oMaxID != DBNull.Value && oMaxID.ToString().Trim() != "")
                    nCertListNum = int.Parse(oMaxID.ToString()) + 1;

                // tbCorpCertInfoNew rows are matched by CertCode alone; existing certificates are
                // only flagged, and their detail rows are not touched.
                foreach (DataRow dr in ds.Tables["tbCorpCertInfoNew"].Rows)
                {
                    myCommand.CommandText = "Select count(*) from tbCorpCertInfo where CertCode=@CertCode";
                    myCommand.Parameters.Clear();
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertCode", dr["CertCode"].ToString(), -1));
                    object oCount = myCommand.ExecuteScalar();
                    if (int.Parse(oCount.ToString()) > 0)
                    {
                        myCommand.CommandText = "update tbCorpCertInfo set IsDownload=1 where CertCode=@CertCode";
                        myCommand.Parameters.Clear();
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertCode", dr["CertCode"].ToString(), -1));
                        myCommand.ExecuteNonQuery();
                    }
                    else
                    {
                        // A new certificate gets the next CertNum; dictionary-coded columns go
                        // through GetEIDicNum and both date columns use type 2.
                        strInsert = "insert into tbCorpCertInfo(CertNum,CertCode,CertTypeNum,AwardDate,CertEffectDate,AwardDepart,CertTradeRange,IsTempLevel,Memo,TitleLevel,IsDownload) values(@CertNum,@CertCode,@CertTypeNum,@AwardDate,@CertEffectDate,@AwardDepart,@CertTradeRange,@IsTempLevel,@Memo,@TitleLevel,1)";
                        myCommand.CommandText = strInsert;
                        myCommand.Parameters.Clear();
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertNum", nCertNum, -1));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertCode", dr["CertCode"], -1));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertTypeNum", GetEIDicNum(dr["CertTypeNum"].ToString()), -1));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@AwardDate", dr["AwardDate"], 2));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertEffectDate", dr["CertEffectDate"], 2));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@AwardDepart", dr["AwardDepart"], -1));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertTradeRange", dr["CertTradeRange"], -1));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@IsTempLevel", dr["IsTempLevel"], -1));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@Memo", dr["Memo"], -1));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevel", GetEIDicNum(dr["TitleLevel"].ToString()), -1));
                        myCommand.ExecuteNonQuery();

                        // Detail rows are found by the server-side certificate number, not by
                        // CertCode, and all take the newly allocated CertNum; for example a server
                        // certificate 55 stored locally as CertNum 12 with two detail rows inserts
                        // CertListNum n and n+1, both pointing at 12.
                        DataRow[] drs = ds.Tables["tbCertListInfoNew"].Select("ServerCertNum='" + dr["ServerCertNum"].ToString() + "'");
                        if (drs != null && drs.Length > 0)
                        {
                            foreach (DataRow drNew in drs)
                            {
                                strInsert = "insert into tbCertListInfo(CertListNum,CertNum,TradeTypeNum,TradeBoundNum,TitleLevelNum,IsPriTrade) values(@CertListNum,@CertNum,@TradeTypeNum,@TradeBoundNum,@TitleLevelNum,@IsPriTrade)";
                                myCommand.CommandText = strInsert;
                                myCommand.Parameters.Clear();
                                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertListNum", nCertListNum, -1));
                                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertNum", nCertNum, -1));
                                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@TradeTypeNum", GetEIDicNum(drNew["TradeTypeNum"].ToString()), -1));
                                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundNum", GetEIDicNum(drNew["TradeBoundNum"].ToString()), -1));
                                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevelNum", GetEIDicNum(drNew["TitleLevel"].ToString()), -1));
                                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@IsPriTrade", drNew["IsPriTrade"], -1));
                                myCommand.ExecuteNonQuery();
                                nCertListNum++;
                            }
                        }
                        // CertNum advances only when a certificate was inserted, so flagged
                        // existing certificates use up no number.
                        nCertNum++;
                    }
                }

                // A second source table goes through the same match-or-insert steps, sharing the
                // CertNum and CertListNum counters so keys keep increasing across both loops.
                foreach (DataRow dr in ds.Tables["tbBJCorpCertInfoOld"].Rows)
                {
                    myCommand.CommandText = "Select count(*) from tbCorpCertInfo where CertCode=@CertCode";
                    myCommand.Parameters.Clear();
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertCode", dr["CertCode"].ToString(), -1));
                    object oCount = myCommand.ExecuteScalar();
                    if (int.Parse(oCount.ToString()) > 0)
                    {
                        myCommand.CommandText = "update tbCorpCertInfo set IsDownload=1 where CertCode=@CertCode";
                        myCommand.Parameters.Clear();
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertCode", dr["CertCode"].ToString(), -1));
                        myCommand.ExecuteNonQuery();
                    }
                    else
                    {
                        strInsert = "insert into tbCorpCertInfo(CertNum,CertCode,CertTypeNum,AwardDate,CertEffectDate,AwardDepart,CertTradeRange,IsTempLevel,Memo,TitleLevel,IsDownload) values(@CertNum,@CertCode,@CertTypeNum,@AwardDate,@CertEffectDate,@AwardDepart,@CertTradeRange,@IsTempLevel,@Memo,@TitleLevel,1)";
                        myCommand.CommandText = strInsert;
                        myCommand.Parameters.Clear();
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertNum", nCertNum, -1));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertCode", dr["CertCode"], -1));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertTypeNum", GetEIDicNum(dr["CertTypeNum"].ToString()), -1));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@AwardDate", dr["AwardDate"], 2));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertEffectDate", dr["CertEffectDate"], 2));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@AwardDepart", dr["AwardDepart"], -1));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertTradeRange", dr["CertTradeRange"], -1));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@IsTempLevel", dr["IsTempLevel"], -1));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@Memo", dr["Memo"], -1));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevel", GetEIDicNum(dr["TitleLevel"].ToString()), -1));
                        myCommand.ExecuteNonQuery();

                        // Detail rows from this source also carry IsTempLevel, TradeName and
                        // AvailableDate, which the first certificate loop does not write.
                        DataRow[] drs = ds.Tables["tbBJCertListInfoOld"].Select("ServerCertNum='" + dr["ServerCertNum"].ToString() + "'");
                        if (drs != null && drs.Length > 0)
                        {
                            foreach (DataRow drNew in drs)
                            {
                                strInsert = "insert into tbCertListInfo(CertListNum,CertNum,TradeTypeNum,TradeBoundNum,TitleLevelNum,IsPriTrade,IsTempLevel,TradeName,AvailableDate) values(@CertListNum,@CertNum,@TradeTypeNum,@TradeBoundNum,@TitleLevelNum,@IsPriTrade,@IsTempLevel,@TradeName,@AvailableDate)";
                                myCommand.CommandText = strInsert;
                                myCommand.Parameters.Clear();
                                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertListNum", nCertListNum, -1));
                                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertNum", nCertNum, -1));
                                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@TradeTypeNum", GetEIDicNum(drNew["TradeTypeNum"].ToString()), -1));
                                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundNum", GetEIDicNum(drNew["TradeBoundNum"].ToString()), -1));
                                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevelNum", GetEIDicNum(drNew["TitleLevel"].ToString()), -1));
                                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@IsPriTrade", drNew["IsPriTrade"], -1));
                                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@IsTempLevel", drNew["IsTempLevel"], -1));
                                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@TradeName", drNew["TradeName"], -1));
                                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@AvailableDate", drNew["AvailableDate"], 2));
                                myCommand.ExecuteNonQuery();
                                nCertListNum++;
                            }
                        }
                        nCertNum++;
                    }
                }

                // Committing only after all loops means the flag resets, user inserts and
                // certificate inserts become visible together.
                myTransaction.Commit();
                return true;
            }
            catch (System.Exception err)
            {
                // Rollback undoes the reset of IsBackUp, IsSelect and IsDownload as well as every
                // insert made before the failure.
                if (myTransaction != null)
                    myTransaction.Rollback();
                strErrMsg = err.Message;
                return false;
            }
            finally
            {
                // Runs on success and failure alike, releasing the command and transaction before
                // the connection is closed.
                if (myCommand != null)
                    myCommand.Dispose();

                if (myTransaction != null)
                    myTransaction.Dispose();
                m_UserInfo.CloseConnection();

                myTransaction = null;
                myCommand = null;
            }
        }

        /// <summary> 
        /// 获取企业当前的证书信息
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool DownLoadCorpCertInfo(out string strErrMsg)
        {
            // Returns false with a message when no server address is set or when the service call
            // or local save fails, and true both when certificates were saved and when the
            // download held no rows.
            strErrMsg = "";
            if (m_UserInfo.ServerIP == "")
            {
                strErrMsg = "服务器地址为空！";
                return false;
            }

            string username = "YOUR_SERVICE_USERNAME";
            // The service receives the password as Base64 text of its bytes in the system default
            // code page.
            string password = Convert.ToBase64String(Encoding.Default.GetBytes("YOUR_SERVICE_PASSWORD"));

            EIReceiveService.EIReceiveService tempEIReceiveService = null;
            // GetEIReceiveService supplies the proxy for the configured server; the finally block
            // disposes it.
            GetEIReceiveService(m_UserInfo.ServerIP, out tempEIReceiveService);

            byte[] oContent = null;
            try
            {
                // A result other than 1 returns false with the service's own message left in
                // strErrMsg.
                int nResult = tempEIReceiveService.GetCorpCertInfo(username, password, m_UserInfo.FullCorpCode, m_UserInfo.CorpName, m_UserInfo.CorpCode, out oContent, out strErrMsg);
                if (nResult != 1) return false;
                // The returned bytes are turned back into a DataSet; only the first table's row
                // count decides whether there is anything to save.
                DataSet ds = m_UserInfo.DecompressDataSet(oContent, out strErrMsg);

                // No rows counts as success with an informational message, so callers must not
                // read a non-empty strErrMsg as failure.
                if (ds == null || ds.Tables[0].Rows.Count <= 0)
                {
                    strErrMsg = "没有证书信息！";
                    return true;
                }

                // Saving goes through UpdateCorpCertInfo, which rewrites existing certificates
                // instead of only flagging them.
                bool bResult = UpdateCorpCertInfo(ds, out strErrMsg);
                if (!bResult)
                {
                    strErrMsg = "保存数据到本地出现错误：" + strErrMsg;
                    return false;
                }
                return true;
            }
            catch (System.Exception)
            {
                // Any exception from the service call or decompression is reported with the fixed
                // connection-failure message; the exception text itself is not kept.
                if (tempEIReceiveService != null)
                    tempEIReceiveService.Dispose();
                tempEIReceiveService = null;

                strErrMsg = "无法连接主管部门远程服务器！";
                return false;
            }
            finally
            {
                // Disposes the proxy on every path; after the catch has already disposed it and
                // set it to null, this test skips it.
                if (tempEIReceiveService != null)
                    tempEIReceiveService.Dispose();
                tempEIReceiveService = null;
                oContent = null;
            }
        }

        /// <summary> 
        /// 更新企业备案信息中的证书信息
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool UpdateCorpCertInfo(DataSet ds, out string strErrMsg)
        {
            // Reads only tbCorpCertInfoNew and tbCertListInfoNew, and rewrites a matching
            // certificate in full, where UpdateCorpUserAndCertInfo only flags it.
            strErrMsg = "";
            BelralinCommand myCommand = null;
            BelralinTransaction myTransaction = null;
            string strFieldList = "";
            string strFieldValueList = "";
            string strInsert = "";

            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return false;
            }

            try
            {
                myCommand = m_UserInfo.CreateCommand();
                myTransaction = m_UserInfo.BeginTransaction();
                myCommand.Transaction = myTransaction;                

                //更新证书信息
                myCommand.CommandText = "update tbCorpCertInfo set IsDownload=null";
                // Clears IsDownload on every certificate; each certificate inserted below gets 1,
                // so a certificate absent from the download keeps a null flag after commit.
                myCommand.ExecuteNonQuery();

                int nCertNum = 1;
                int nCertListNum = 1;

                // Keys start above the current maxima, so with CertNum values up to 20 the first
                // new certificate gets 21.
                myCommand.CommandText = "select Max(CertNum) from tbCorpCertInfo";
                object oMaxID = myCommand.ExecuteScalar();
                if (oMaxID != null && oMaxID != DBNull.Value && oMaxID.ToString().Trim() != "")
                    nCertNum = int.Parse(oMaxID.ToString()) + 1;

                myCommand.CommandText = "select Max(CertListNum) from tbCertListInfo";
                oMaxID = myCommand.ExecuteScalar();
                if (oMaxID != null && oMaxID != DBNull.Value && oMaxID.ToString().Trim() != "")
                    nCertListNum = int.Parse(oMaxID.ToString()) + 1;

                // nCert holds the CertNum the current certificate is written under.
                int nCert = -1;
                foreach (DataRow dr in ds.Tables["tbCorpCertInfoNew"].Rows)
                {
                    // The lookup returns the CertNum of a row with this code, or null when the
                    // code is new.
                    myCommand.CommandText = "Select CertNum from tbCorpCertInfo where CertCode=@CertCode";
                    myCommand.Parameters.Clear();
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertCode", dr["CertCode"].ToString(), -1));
                    object oCount = myCommand.ExecuteScalar();
                    // An existing certificate is deleted with its detail rows and re-inserted
                    // under the same CertNum, so rows elsewhere that refer to that number still
                    // find it. Detail rows go first, and the one @CertNum parameter serves both
                    // deletes.
                    if (oCount != null && oCount != DBNull.Value && oCount.ToString().Trim() != "")
                    {
                        myCommand.CommandText = "delete from tbCertListInfo where CertNum=@CertNum";
                        myCommand.Parameters.Clear();
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertNum", oCount.ToString(), -1));
                        myCommand.ExecuteNonQuery();
                        myCommand.CommandText = "delete from tbCorpCertInfo where CertNum=@CertNum";
                        myCommand.ExecuteNonQuery();
                        nCert = int.Parse(oCount.ToString());
                    }
                    else
                    {
                        // A new code takes the next free number and advances the counter.
                        nCert = nCertNum;
                        nCertNum += 1;
                    }

                    // Every certificate in the download is inserted here, whether new or just
                    // deleted, with IsDownload fixed at 1.
                    strInsert = "insert into tbCorpCertInfo(CertNum,CertCode,CertTypeNum,AwardDate,CertEffectDate,AwardDepart,CertTradeRange,IsTempLevel,Memo,TitleLevel,IsDownload) values(@CertNum,@CertCode,@CertTypeNum,@AwardDate,@CertEffectDate,@AwardDepart,@CertTradeRange,@IsTempLevel,@Memo,@TitleLevel,1)";
                    myCommand.CommandText = strInsert;
                    myCommand.Parameters.Clear();
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertNum", nCert, -1));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertCode", dr["CertCode"], -1));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertTypeNum", GetEIDicNum(dr["CertTypeNum"].ToString()), -1));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@AwardDate", dr["AwardDate"], 2));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertEffectDate", dr["CertEffectDate"], 2));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@AwardDepart", dr["AwardDepart"], -1));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertTradeRange", dr["CertTradeRange"], -1));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@IsTempLevel", dr["IsTempLevel"], -1));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@Memo", dr["Memo"], -1));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevel", GetEIDicNum(dr["TitleLevel"].ToString()), -1));
                    myCommand.ExecuteNonQuery();

                    // Detail rows are matched on ServerCertNum and all attached to nCert; they
                    // always get fresh CertListNum values, even for a re-inserted certificate,
                    // because its old detail rows were deleted above.
                    DataRow[] drs = ds.Tables["tbCertListInfoNew"].Select("ServerCertNum='" + dr["ServerCertNum"].ToString() + "'");
                    if (drs != null && drs.Length > 0)
                    {
                        foreach (DataRow drNew in drs)
                        {
                            // This insert also writes TradeTypeBoundChildMark, which the detail
                            // inserts in UpdateCorpUserAndCertInfo do not.
                            strInsert = "insert into tbCertListInfo(CertListNum,CertNum,TradeTypeNum,TradeBoundNum,TitleLevelNum,IsPriTrade,TradeTypeBoundChildMark) values(@CertListNum,@CertNum,@TradeTypeNum,@TradeBoundNum,@TitleLevelNum,@IsPriTrade,@TradeTypeBoundChildMark)";
                            myCommand.CommandText = strInsert;
                            myCommand.Parameters.Clear();
                            myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertListNum", nCertListNum, -1));
                            myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertNum", nCert, -1));
                            myCommand.Parameters.Add(m_UserInfo.CreateParamter("@TradeTypeNum", GetEIDicNum(drNew["TradeTypeNum"].ToString()), -1));
                            myCommand.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundNum", GetEIDicNum(drNew["TradeBoundNum"].ToString()), -1));
                            myCommand.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevelNum", GetEIDicNum(drNew["TitleLevel"].ToString()), -1));
                            myCommand.Parameters.Add(m_UserInfo.CreateParamter("@IsPriTrade", drNew["IsPriTrade"], -1));
                            myCommand.Parameters.Add(m_UserInfo.CreateParamter("@TradeTypeBoundChildMark", drNew["TradeTypeBoundChildMark"], -1));
                            myCommand.ExecuteNonQuery();
                            nCertListNum++;
                        }
                    }
                }

                // Commit makes the deletes and re-inserts visible together.
                myTransaction.Commit();
                return true;
            }
            catch (System.Exception err)
            {
                // Rollback restores any certificates and detail rows deleted before the failure.
                if (myTransaction != null)
                    myTransaction.Rollback();
                strErrMsg = err.Message;
                return false;
            }
            finally
            {
                if (myCommand != null)
                    myCommand.Dispose();

                if (myTransaction != null)
                    myTransaction.Dispose();
                m_UserInfo.CloseConnection();

                myTransaction = null;
                myCommand = null;
            }
        }

        /// <summary> 
        /// 获取企业当前的备案信息（河南使用）
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool DownLoadHenanCorpUserInfo(QEIDownLoadDataState tempQEIDownLoadDataState, out string strErrMsg)
        {
            // Returns true as soon as the asynchronous request has started; the real outcome
            // arrives later in tempQEIDownLoadDataState, which the completion handler fills in and
            // marks IsEnd.
            strErrMsg = "";

            if (m_UserInfo.ServerIP == "")
            {
                strErrMsg = "服务器地址为空！";
                return false;
            }

            string username = "YOUR_SERVICE_USERNAME";
            string password = Convert.ToBase64String(Encoding.Default.GetBytes("YOUR_SERVICE_PASSWORD"));

            EIReceiveService.EIReceiveService tempEIReceiveService = null;
            GetEIReceiveService(m_UserInfo.ServerIP, out tempEIReceiveService);

            try
            {
                // The handler is attached before the call starts; the state object travels as the
                // call's user state and comes back to the handler in e.UserState.
                tempEIReceiveService.GetCorpCaseUserAndRegUserInfoCompleted += new EIReceiveService.GetCorpCaseUserAndRegUserInfoCompletedEventHandler(tempEIReceiveService_GetCorpCaseUserAndRegUserInfoCompleted);
                tempEIReceiveService.GetCorpCaseUserAndRegUserInfoAsync(username, password, m_UserInfo.FullCorpCode, m_UserInfo.CorpName, m_UserInfo.CorpCode, tempQEIDownLoadDataState);
                // The proxy is not disposed here because the call is still running; the completion
                // handler disposes it.
                return true;
            }
            catch (System.Exception)
            {
                // If starting the call throws, the proxy is disposed here and the caller gets
                // false with the fixed connection-failure message.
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
        /// Runs when the asynchronous filing download ends: it disposes the proxy that raised it,
        /// then sets the state's Result, ErrMsg and IsEnd. IsEnd becomes true on every branch, so a
        /// caller polling it sees the end whatever happened. Result ends true only when the service
        /// returned 1, the decompressed data has rows in its first table and
        /// UpdateCorpCaseUserAndRegUserInfo succeeds.
        /// </summary>
        private void tempEIReceiveService_GetCorpCaseUserAndRegUserInfoCompleted(object sender, EIReceiveService.GetCorpCaseUserAndRegUserInfoCompletedEventArgs e)
        {
            EIReceiveService.EIReceiveService tempEIReceiveService = sender as EIReceiveService.EIReceiveService;
            tempEIReceiveService.Dispose();
            tempEIReceiveService = null;

            // This is the state object passed to GetCorpCaseUserAndRegUserInfoAsync.
            QEIDownLoadDataState tempState = e.UserState as QEIDownLoadDataState;
            // A transport or service exception is reported through its own message.
            if (e.Error != null)
            {
                tempState.ErrMsg = e.Error.Message;
                tempState.IsEnd = true;
                tempState.Result = false;
            }
            else
            {
                // Result is set from the service code first; the branches below can still turn it
                // to false.
                tempState.Result = (e.Result == 1);
                if (e.Result != 1)
                {
                    tempState.ErrMsg = e.strErrMsg;
                    tempState.IsEnd = true;                    
                }
                else
                {
                    // A successful call that returns no data counts as failure, as does data whose
                    // first table is empty.
                    if (e.strOutData == null)
                    {
                        tempState.ErrMsg = "没有上报备案信息或备案信息审核未通过，请先上报备案信息！";
                        tempState.IsEnd = true;
                        tempState.Result = false;
                    }
                    else
                    {
                        string strErrMsg = "";
                        // Decompression messages go into this local, which the save step below
                        // overwrites.
                        DataSet ds = m_UserInfo.DecompressDataSet(e.strOutData, out strErrMsg);

                        if (ds == null || ds.Tables[0].Rows.Count <= 0)
                        {
                            tempState.ErrMsg = "没有上报备案信息或备案信息审核未通过，请先上报备案信息！";
                            tempState.IsEnd = true;
                            tempState.Result = false;
                        }
                        else
                        {
                            // Saving goes through UpdateCorpCaseUserAndRegUserInfo; its message is
                            // appended to the success text too, so anything it reports on a
                            // successful save is kept.
                            bool bResult = UpdateCorpCaseUserAndRegUserInfo(ds, out strErrMsg);
                            if (!bResult)
                            {
                                tempState.ErrMsg = "保存人员备案状态时报错：" + strErrMsg;
                                tempState.IsEnd = true;
                                tempState.Result = false;
                            }
                            else
                            {
                                tempState.Result = true;
                                tempState.ErrMsg = "获取备案人员、注册人员、资质证书信息成功！" + strErrMsg;
                                tempState.IsEnd = true;
                            }
                        }
                    }
                }
            }
        }
    }
}
