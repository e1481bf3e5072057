/*
 * Reads and writes the data tied to an upload file number through the shared m_UserInfo database
 * helper, switching SQL syntax when it reports an Access database. ReadStateDataDataSet loads one
 * report's basic-info row, with its dictionary names, into a single DataSet, along with its
 * people, operation, finance, subordinate-company and monthly rows. CreateStateData refuses a
 * second file of the same type for the same period end date. Otherwise it takes the next
 * UpFileNum, inserts the tbUpFile row, then calls GetSRRecTypeNum and CreateStateDataForDataBase
 * inside one transaction. ReCreateStatData runs the same tail for an existing number after
 * updating its name and user. Each method opens the connection before its try block and closes it
 * in its finally block.
 */
using System;
using System.Data;
using BelralinDataBaseProxy;
namespace Epdm.OperationLogic
{
    public partial class UploadFileInfoClass
    {
        //读取状态详细信息
        public DataSet ReadStateDataDataSet(string strUpFileNum, int intSRRecTypeNum, out string strErrMsg)
        {
            // Errors come back through strErrMsg and a null result rather than as an exception;
            // strErrMsg stays empty on success.
            strErrMsg = "";
            DataSet ds = null;
            BelralinCommand psm = null;
            BelralinDataAdapter daMASt = null;

            // Non-Access query: the left joins keep the basic-info row even when a dictionary code
            // has no match, and the joined name columns then come back as DBNull. The join to
            // tbCorpBasicInfo adds no selected column in this version.
            string strCmdText = "select tbSRBasicInfo.*,TBADMINSUBJECTIONDIC.AdminSubjectionName,TBECONTYPEDIC.EconTypeName,TBPRINCIPALUNITDIC.PrincipalUnitName,tbCertTypeDic.CertTypeName,tbCertTitleLevelDic.TitleLevelName,tbTradeTypeDic.TradeTypeName,tbCorpMainBusinessDic.Name as CompanyMainBusinessName from tbSRBasicInfo tbSRBasicInfo left join TBADMINSUBJECTIONDIC " +
                "  on TBADMINSUBJECTIONDIC.AdminSubjectionNum = tbSRBasicInfo.AdminSubjectionNum left join TBPRINCIPALUNITDIC    " +
                " on TBPRINCIPALUNITDIC.PrincipalUnitNum     = tbSRBasicInfo.PrincipalUnitNum left join TBECONTYPEDIC         " +
                " on TBECONTYPEDIC.EconTypeNum               = tbSRBasicInfo.EconTypeNum left join tbCertTypeDic      " +
                " on tbCertTypeDic.CertTypeNum            = tbSRBasicInfo.CertTypeNum left join tbCertTitleLevelDic" +
                " on tbCertTitleLevelDic.TitleLevel       = tbSRBasicInfo.TitleLevel left join tbTradeTypeDic     " +
                " on tbTradeTypeDic.TradeTypeNum          = tbSRBasicInfo.TradeTypeNum left join tbCorpMainBusinessDic     " +
                " on tbCorpMainBusinessDic.ID          = tbSRBasicInfo.CompanyMainBusiness left join tbCorpBasicInfo  " +
                " on tbCorpBasicInfo.LegalMan          = tbSRBasicInfo.LegalMan" +
                "   where tbSRBasicInfo.ReportNum=@ReportNum";
            string strCmdTextPeople = string.Empty;
            string strCmdTextBusiness = string.Empty;
            string strCmdTextFinance = string.Empty;
            // Record type 1 rows are always read, and a larger type adds its own rows, ordered by
            // type so type 1 rows come first. Example: intSRRecTypeNum 3 reads types 1 and 3,
            // while 0 or 1 reads only type 1.
            if (intSRRecTypeNum > 1)
            {
                strCmdTextPeople = "select * from tbSRPeople    where (SRRecTypeNum=1 or SRRecTypeNum=" + intSRRecTypeNum + ") and ReportNum=@ReportNum order by SRRecTypeNum";
                strCmdTextBusiness = "select * from tbSROperation where (SRRecTypeNum=1 or SRRecTypeNum=" + intSRRecTypeNum + ") and ReportNum=@ReportNum order by SRRecTypeNum";
                strCmdTextFinance = "select * from tbSRFinance   where (SRRecTypeNum=1 or SRRecTypeNum=" + intSRRecTypeNum + ") and ReportNum=@ReportNum order by SRRecTypeNum";
            }
            else
            {
                strCmdTextPeople = "select * from tbSRPeople    where SRRecTypeNum=1 and ReportNum=@ReportNum";
                strCmdTextBusiness = "select * from tbSROperation where SRRecTypeNum=1 and ReportNum=@ReportNum";
                strCmdTextFinance = "select * from tbSRFinance   where SRRecTypeNum=1 and ReportNum=@ReportNum";
            }
            // These two tables are read whatever the record type is.
            string strCmdTextUnderCorp = "Select * from tbSRUnderCorpInfo where ReportNum=@ReportNum";
            string strCmdTextCQ = "Select * from tbSRChongQingMonth where ReportNum=@ReportNum";
            // Access needs each join nested in parentheses, so the query is rebuilt in that form.
            // This version also selects tbCorpBasicInfo.COPRCMAN, so the columns of tbSRBasicInfo
            // differ between database types.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                strCmdText = "select tbSRBasicInfo.*,TBADMINSUBJECTIONDIC.AdminSubjectionName,TBECONTYPEDIC.EconTypeName,TBPRINCIPALUNITDIC.PrincipalUnitName,tbCertTypeDic.CertTypeName,tbCertTitleLevelDic.TitleLevelName,tbTradeTypeDic.TradeTypeName,tbCorpBasicInfo.COPRCMAN,tbCorpMainBusinessDic.Name as CompanyMainBusinessName " +
                     " from ((((((((tbSRBasicInfo left join TBADMINSUBJECTIONDIC " +
                    "  on TBADMINSUBJECTIONDIC.AdminSubjectionNum = tbSRBasicInfo.AdminSubjectionNum) left join TBPRINCIPALUNITDIC    " +
                    " on TBPRINCIPALUNITDIC.PrincipalUnitNum     = tbSRBasicInfo.PrincipalUnitNum) left join TBECONTYPEDIC         " +
                    " on TBECONTYPEDIC.EconTypeNum               = tbSRBasicInfo.EconTypeNum) left join tbCertTypeDic      " +
                    " on tbCertTypeDic.CertTypeNum            = tbSRBasicInfo.CertTypeNum) left join tbCertTitleLevelDic" +
                    " on tbCertTitleLevelDic.TitleLevel       = tbSRBasicInfo.TitleLevel) left join tbTradeTypeDic     " +
                    " on tbTradeTypeDic.TradeTypeNum          = tbSRBasicInfo.TradeTypeNum) left join tbCorpMainBusinessDic     " +
                    " on tbCorpMainBusinessDic.ID          = tbSRBasicInfo.CompanyMainBusiness) left join tbCorpBasicInfo  " +
                    " on tbCorpBasicInfo.LegalMan          = tbSRBasicInfo.LegalMan)" +
                    "   where tbSRBasicInfo.ReportNum=@ReportNum";
            }
            // A connection failure returns null before any command is made, with the helper's
            // message in strErrMsg.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return null;
            }
            try
            {
                psm = m_UserInfo.CreateCommand();
                // Bound once only; the five later queries add no parameter of their own, so they
                // rely on @ReportNum still being on the adapter's select command when only its
                // text is swapped.
                psm.Parameters.Add(m_UserInfo.CreateParamter("@ReportNum", strUpFileNum, -1));

                psm.CommandText = strCmdText;
                daMASt = m_UserInfo.CreateDataAdapter(psm);
                ds = new DataSet();
                // Each fill goes into a separately named table of the same DataSet, and callers
                // find the results by these table names.
                m_UserInfo.DataAdapterFill(daMASt, ds, "tbSRBasicInfo");

                daMASt.SelectCommand.CommandText = strCmdTextPeople;
                m_UserInfo.DataAdapterFill(daMASt, ds, "tbSRPeople");
                daMASt.SelectCommand.CommandText = strCmdTextBusiness;
                m_UserInfo.DataAdapterFill(daMASt, ds, "tbSROperation");
                daMASt.SelectCommand.CommandText = strCmdTextFinance;
                m_UserInfo.DataAdapterFill(daMASt, ds, "tbSRFinance");
                daMASt.SelectCommand.CommandText = strCmdTextUnderCorp;
                m_UserInfo.DataAdapterFill(daMASt, ds, "tbSRUnderCorpInfo");
                daMASt.SelectCommand.CommandText = strCmdTextCQ;
                m_UserInfo.DataAdapterFill(daMASt, ds, "tbSRChongQingMonth");
                // The derived column is added after the fill, so it exists even when no row
                // matched.
                ds.Tables["tbSRBasicInfo"].Columns.Add("RegPrinName", typeof(string));
                // Only the first row gets a value, and only when both parts are non-null;
                // otherwise RegPrinName stays DBNull. Example: RegPrin 500 and PrincipalUnitName X
                // give "500万X".
                if (ds.Tables["tbSRBasicInfo"].Rows.Count > 0)
                {
                    if (ds.Tables["tbSRBasicInfo"].Rows[0]["RegPrin"] != DBNull.Value && ds.Tables["tbSRBasicInfo"].Rows[0]["PrincipalUnitName"] != DBNull.Value)
                    {
                        ds.Tables["tbSRBasicInfo"].Rows[0]["RegPrinName"] = ds.Tables["tbSRBasicInfo"].Rows[0]["RegPrin"].ToString() + "万" + ds.Tables["tbSRBasicInfo"].Rows[0]["PrincipalUnitName"].ToString();
                    }
                }
                return ds;
            }
            catch (Exception ex)
            {
                // A failure in any of the fills returns null with the exception message.
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                // Runs on both return paths, after the return value has been chosen, and also
                // closes the adapter and the connection opened above.
                if (ds != null)
                {
                    ds.Dispose();
                }
                if (psm != null)
                {
                    psm.Dispose();
                }
                psm = null;
                ds = null;
                m_UserInfo.CloseDbDataAdapter(daMASt);
                m_UserInfo.CloseConnection();
                daMASt = null;
            }
        }

        //创建状态数据
        public Boolean CreateStateData(string strUpFileName, int nUpFileType, string strYear, int nQuarter, out string strUpFileNum, string strStateNum, string strStateName, out string strErrMsg)
        {
            // strUpFileNum stays empty when the connection or the duplicate check stops the
            // method; after that point it holds the number that was chosen.
            strErrMsg = "";
            BelralinTransaction ta = null;
            BelralinCommand psm = null;
            BelralinDataAdapter daMASt = null;
            DataSet ds = null;
            DateTime dtmTime = DateTime.MinValue;
            Object objReturn = null;
            strUpFileNum = "";
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return false;
            }
            try
            {
                psm = m_UserInfo.CreateCommand();
                // Each type derives a period end date. Type 2 uses 31 December of strYear, type 6
                // takes nQuarter as a month, and type 7 takes nQuarter times three as the month.
                // The same date later becomes CreateDate of the new row.
                if (nUpFileType == 2)
                {
                    dtmTime = DateTime.Parse(strYear + "-12-31");
                    // The duplicate check matches any row of this type whose CreateDate falls on
                    // that day, from midnight up to before the next midnight, so a stored time of
                    // day does not hide a match.
                    psm.CommandText = string.Format("select UpFileNum from tbUpFile where CreateDate>='{0}' and CreateDate<'{1}' and UpFileTypeNum=2", dtmTime.ToString("yyyy-MM-dd"), dtmTime.AddDays(1.0).ToString("yyyy-MM-dd"));
                    if (m_UserInfo.DataType == DatabaseType.Access)
                    {
                        // Access needs date literals wrapped in # marks instead of quotes.
                        psm.CommandText = string.Format("select UpFileNum from tbUpFile where CreateDate>=#{0}# and CreateDate<#{1}# and UpFileTypeNum=2", dtmTime.ToString("yyyy-MM-dd"), dtmTime.AddDays(1.0).ToString("yyyy-MM-dd"));
                    }
                }
                else if (nUpFileType == 6)
                {
                    // nQuarter is used here as a month number. Adding one month to its first day
                    // and stepping back one day lands on the month's last day: month 2 gives the
                    // 28th or 29th, depending on the year.
                    dtmTime =  DateTime.Parse(strYear + "-" + nQuarter.ToString() + "-01");
                    dtmTime = dtmTime.AddMonths(1).AddDays(-1.0);
                    psm.CommandText = string.Format("select UpFileNum from tbUpFile where CreateDate>='{0}' and CreateDate<'{1}' and UpFileTypeNum=6", dtmTime.ToString("yyyy-MM-dd"), dtmTime.AddDays(1.0).ToString("yyyy-MM-dd"));
                    if (m_UserInfo.DataType == DatabaseType.Access)
                    {
                        psm.CommandText = string.Format("select UpFileNum from tbUpFile where CreateDate>=#{0}# and CreateDate<#{1}# and UpFileTypeNum=6", dtmTime.ToString("yyyy-MM-dd"), dtmTime.AddDays(1.0).ToString("yyyy-MM-dd"));
                    }
                }
                else if (nUpFileType == 7)
                {
                    // Example: nQuarter 2 gives month 6, and the first of month 7 minus one day is
                    // the 30th of month 6, the end of the second quarter.
                    dtmTime = DateTime.Parse(strYear + "-" + (nQuarter * 3).ToString() + "-01");
                    dtmTime = dtmTime.AddMonths(1).AddDays(-1.0);
                    psm.CommandText = string.Format("select UpFileNum from tbUpFile where CreateDate>='{0}' and CreateDate<'{1}' and UpFileTypeNum=7", dtmTime.ToString("yyyy-MM-dd"), dtmTime.AddDays(1.0).ToString("yyyy-MM-dd"));
                    if (m_UserInfo.DataType == DatabaseType.Access)
                    {
                        psm.CommandText = string.Format("select UpFileNum from tbUpFile where CreateDate>=#{0}# and CreateDate<#{1}# and UpFileTypeNum=7", dtmTime.ToString("yyyy-MM-dd"), dtmTime.AddDays(1.0).ToString("yyyy-MM-dd"));
                    }
                }
                // Runs before any transaction is begun; a hit stops the method before anything is
                // written.
                objReturn = psm.ExecuteScalar();
                if (objReturn != null && objReturn != DBNull.Value)
                {
                    //当年按报文件已经存在
                    if (nUpFileType == 2)
                    {
                        strErrMsg = "当前年份的年报已经存在！";
                    }
                    else if (nUpFileType == 6)
                    {
                        strErrMsg = "当前年份的月报已经存在！";
                    }
                    else if (nUpFileType == 7)
                    {
                        strErrMsg = "当前年份的季报已经存在！";
                    }
                    return false;
                }
                // From here on every statement runs on this transaction, so a failure in any later
                // step also rolls back the tbUpFile row.
                ta = m_UserInfo.BeginTransaction();
                psm.Transaction = ta;
                psm.CommandText = "select max(UpFileNum) from tbUpFile";
                objReturn = psm.ExecuteScalar();
                // The new number is the current maximum plus one, kept as text; an empty table or
                // a non-positive maximum gives "1". Example: maximum 41 gives "42". A maximum that
                // is not an integer makes int.Parse throw, which leads to a rollback.
                if (objReturn != null && objReturn != DBNull.Value && int.Parse(objReturn.ToString()) > 0)
                    strUpFileNum = (int.Parse(objReturn.ToString()) + 1).ToString();
                else
                    strUpFileNum = "1";

                psm.CommandText = " Insert Into tbUpFile (UpFileNum,UpFileTypeNum,UpfileName,CreateDate,UserNum) values(@UpFileNum,@UpFileTypeNum,@UpfileName,@CreateDate,@UserNum)";
                psm.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strUpFileNum, -1));
                psm.Parameters.Add(m_UserInfo.CreateParamter("@UpFileTypeNum", nUpFileType, -1));
                psm.Parameters.Add(m_UserInfo.CreateParamter("@UpfileName", strUpFileName, -1));
                // The stored date is the derived period end, not the current time.
                psm.Parameters.Add(m_UserInfo.CreateParamter("@CreateDate", dtmTime.ToString("yyyy-MM-dd"), 2));
                psm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", m_UserInfo.UserID, -1));
                psm.ExecuteNonQuery();

                // The adapter is built from the same command, which still carries the transaction
                // and the five insert parameters.
                daMASt = m_UserInfo.CreateDataAdapter(psm);

                // Its message overwrites strErrMsg, so a caller can see text from it even when the
                // method returns true.
                int intSRRecTypeNum = GetSRRecTypeNum(psm, false, out strErrMsg);

                CreateStateDataForDataBase(psm, daMASt, strUpFileNum, nUpFileType, dtmTime.ToString("yyyy-MM-dd"), ref ds, intSRRecTypeNum, strStateNum, strStateName);

                // Commit happens only after CreateStateDataForDataBase returns; an exception there
                // lands in the catch and rolls back the insert as well.
                ta.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // The transaction is still null when the failure came before BeginTransaction, and
                // then there is nothing to roll back.
                if (ta != null)
                {
                    ta.Rollback();
                }
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // Disposes the data set, the transaction and the command, then closes the adapter
                // and the connection, whichever path left the try.
                if (ds != null)
                {
                    ds.Dispose();
                }
                if (ta != null)
                {
                    ta.Dispose();
                }
                if (psm != null)
                {
                    psm.Dispose();
                }
                psm = null;
                ta = null;
                m_UserInfo.CloseDbDataAdapter(daMASt);
                m_UserInfo.CloseConnection();
                daMASt = null;
            }
        }

        /// <summary>
        /// Rebuilds the data for an existing upload file number. It runs no duplicate check and
        /// takes no new number: it updates only the name and user of the tbUpFile row, then runs
        /// the same record-type lookup and data creation in one transaction.
        /// </summary>
        public Boolean ReCreateStatData(string strUpFileName, int nUpFileType, string strYear, int nQuarter, string strUpFileNum, string strStateNum, string strStateName, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinTransaction ta = null;
            BelralinCommand psm = null;
            BelralinDataAdapter daMASt = null;
            DataSet ds = null;
            DateTime dtmTime = DateTime.MinValue;
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return false;
            }
            try
            {
                psm = m_UserInfo.CreateCommand();
                // The period end is derived as in CreateStateData, but here it is only passed on
                // to CreateStateDataForDataBase, because the update leaves CreateDate and
                // UpFileTypeNum unchanged. A type other than 2, 6 or 7 leaves DateTime.MinValue.
                if (nUpFileType == 2)
                {
                    dtmTime = DateTime.Parse(strYear + "-12-31");
                }
                else if (nUpFileType == 6)
                {
                    dtmTime = DateTime.Parse(strYear + "-" + nQuarter.ToString() + "-01");
                    dtmTime = dtmTime.AddMonths(1).AddDays(-1.0);
                }
                else if (nUpFileType == 7)
                {
                    dtmTime = DateTime.Parse(strYear + "-" + (nQuarter * 3).ToString() + "-01");
                    dtmTime = dtmTime.AddMonths(1).AddDays(-1.0);
                }
                ta = m_UserInfo.BeginTransaction();
                psm.Transaction = ta;
                // An UpFileNum that matches no row updates nothing and raises no error, and the
                // later steps still run.
                psm.CommandText = " update tbUpFile set UpfileName=@UpfileName,UserNum=@UserNum where UpFileNum=@UpFileNum";
                psm.Parameters.Add(m_UserInfo.CreateParamter("@UpfileName", strUpFileName, -1));
                psm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", m_UserInfo.UserID, -1));
                psm.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strUpFileNum, -1));
                psm.ExecuteNonQuery();

                daMASt = m_UserInfo.CreateDataAdapter(psm);
                // As in CreateStateData, this call's message replaces strErrMsg even on a
                // successful run.
                int intSRRecTypeNum = GetSRRecTypeNum(psm, false, out strErrMsg);

                CreateStateDataForDataBase(psm, daMASt, strUpFileNum, nUpFileType, dtmTime.ToString("yyyy-MM-dd"), ref ds,intSRRecTypeNum, strStateNum, strStateName);

                // Commit happens only when both the update and the data creation succeed.
                ta.Commit();
                return true;
            }
            catch (Exception ex)
            {
                if (ta != null)
                {
                    // The rollback undoes the name and user update as well.
                    ta.Rollback();
                }
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // Cleanup follows the same order as in CreateStateData.
                if (ds != null)
                {
                    ds.Dispose();
                }
                if (ta != null)
                {
                    ta.Dispose();
                }
                if (psm != null)
                {
                    psm.Dispose();
                }
                psm = null;
                ta = null;
                m_UserInfo.CloseDbDataAdapter(daMASt);
                m_UserInfo.CloseConnection();
                daMASt = null;
            }
        }
        

    }
}
