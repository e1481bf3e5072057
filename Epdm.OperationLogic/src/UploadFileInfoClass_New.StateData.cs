/*
 * Reads and builds summary report data keyed by a report number in tbUpFile. ReadStateDataDataSet
 * fills one DataSet for a single ReportNum with the basic-info row joined to its lookup tables,
 * plus the people, operation, finance, subordinate-company and monthly tables, and then adds a
 * derived capital text column. CreateStateData and ReCreateStatData each turn a year, a period
 * number and a report type into a period-end date. Inside one transaction they write the tbUpFile
 * header row, then pass the same command and adapter to GetSRRecTypeNum and
 * CreateStateDataForDataBase. Each method opens the connection held by m_UserInfo first, closes it
 * in finally once opened, and reports failure through strErrMsg.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;


namespace  Epdm.OperationLogic 
{
    public partial class UploadFileInfoClass_New
    {


        /// <summary>
        /// 用于返回主表基本状况表的信息
        /// </summary>
        /// <param name="strUpFileNum">汇总文件编号</param>
        /// <param name="intSRRecTypeNum">类别</param>
        /// <returns>返回主表基本状况表的信息</returns>
        public DataSet ReadStateDataDataSet(string strUpFileNum, int intSRRecTypeNum, out string strErrMsg)
        {
            strErrMsg = "";
            DataSet dtstRet = null;

            BelralinCommand dbCommand = null;
            BelralinDataAdapter dbAdapter = null;

            // The default query is for non-Access databases. It left-joins every lookup table, so
            // a basic-info row with a missing or unmatched code still comes back, with nulls in
            // the looked-up name columns.
            string StrSql = @"select tbSRBasicInfo.*,tbAdminSubjectionDic_New.AdminSubjectionName,tbEconTypeDic_New.EconTypeName,TBPRINCIPALUNITDIC.PrincipalUnitName,tbCertTypeDic.CertTypeName,TBCERTTITLELEVELDIC_New.TitleLevelName,tbTradeTypeDic_New.TradeTypeName,tbCorpMainBusinessDic.Name as CompanyMainBusinessName,tbprovincedic.PROVINCENAME,               tbcitydic.CityName from tbSRBasicInfo tbSRBasicInfo  left join tbAdminSubjectionDic_New    on tbAdminSubjectionDic_New.AdminSubjectionNum = tbSRBasicInfo.AdminSubjectionNum left join TBPRINCIPALUNITDIC     on TBPRINCIPALUNITDIC.PrincipalUnitNum     = tbSRBasicInfo.PrincipalUnitNum left join tbEconTypeDic_New          on tbEconTypeDic_New.EconTypeNum               = tbSRBasicInfo.EconTypeNum 
left join tbCertTypeDic       on tbCertTypeDic.CertTypeNum            = tbSRBasicInfo.CertTypeNum 
left join TBCERTTITLELEVELDIC_New  on TBCERTTITLELEVELDIC_New.TitleLevel       = tbSRBasicInfo.TitleLevel 
left join tbTradeTypeDic_New      on tbTradeTypeDic_New.TradeTypeNum          = tbSRBasicInfo.TradeTypeNum 
left join tbCorpMainBusinessDic      on tbCorpMainBusinessDic.ID          = tbSRBasicInfo.CompanyMainBusiness 
left join tbCorpBasicInfo   on tbCorpBasicInfo.LegalMan          = tbSRBasicInfo.LegalMan  
left join tbprovincedic      on tbprovincedic.PROVINCENUM          = tbSRBasicInfo.StateNum    
left join tbcitydic   on tbcitydic.AdminAreaNum          = tbSRBasicInfo.CityNum  
where tbSRBasicInfo.ReportNum=@ReportNum";

            string StrSql_People;
            string StrSql_Operation;
            string StrSql_Finance;
            string StrSql_UnderCorpInfo;
            string StrSql_ChongQingMonthReport;
            #region
            StrSql_People = string.Empty;
            StrSql_Operation = string.Empty;
            StrSql_Finance = string.Empty;

            // Type 1 rows are always included. A larger type adds its own rows, ordered so type 1
            // comes first. For example, 3 selects SRRecTypeNum 1 and 3. Any value of 1 or less,
            // including 0 or a negative number, selects type 1 only.
            if (intSRRecTypeNum > 1)
            {

                StrSql_People = @"select * from tbSRPeople    where (SRRecTypeNum=1 or SRRecTypeNum=" + intSRRecTypeNum + ") and ReportNum=@ReportNum order by SRRecTypeNum";
                StrSql_Operation = "select * from tbSROperation where (SRRecTypeNum=1 or SRRecTypeNum=" + intSRRecTypeNum + ") and ReportNum=@ReportNum order by SRRecTypeNum";
                StrSql_Finance = "select * from tbSRFinance   where (SRRecTypeNum=1 or SRRecTypeNum=" + intSRRecTypeNum + ") and ReportNum=@ReportNum order by SRRecTypeNum";
            }
            else
            {
                StrSql_People = "select * from tbSRPeople    where SRRecTypeNum=1 and ReportNum=@ReportNum";

                StrSql_Operation = "select * from tbSROperation where SRRecTypeNum=1 and ReportNum=@ReportNum";

                StrSql_Finance = "select * from tbSRFinance   where SRRecTypeNum=1 and ReportNum=@ReportNum";
            }
            // These two tables are not filtered by record type, so every row for the report number
            // is returned.
            StrSql_UnderCorpInfo = "Select * from tbSRUnderCorpInfo where ReportNum=@ReportNum";
            StrSql_ChongQingMonthReport = "Select * from tbSRChongQingMonth where ReportNum=@ReportNum";
            #endregion

            // Access needs each additional join wrapped in nested parentheses, so the query is
            // rewritten. This version also adds tbCorpBasicInfo.COPRCMAN and drops the province
            // and city joins, so PROVINCENAME and CityName are absent from the Access result.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                #region
                StrSql = @"select tbSRBasicInfo.*,tbAdminSubjectionDic_New.AdminSubjectionName,tbEconTypeDic_New.EconTypeName,TBPRINCIPALUNITDIC.PrincipalUnitName,tbCertTypeDic.CertTypeName,TBCERTTITLELEVELDIC_New.TitleLevelName,tbTradeTypeDic_New.TradeTypeName,tbCorpBasicInfo.COPRCMAN,tbCorpMainBusinessDic.Name as CompanyMainBusinessName  from ((((((((tbSRBasicInfo left join tbAdminSubjectionDic_New   on tbAdminSubjectionDic_New.AdminSubjectionNum = tbSRBasicInfo.AdminSubjectionNum) left join TBPRINCIPALUNITDIC     on TBPRINCIPALUNITDIC.PrincipalUnitNum     = tbSRBasicInfo.PrincipalUnitNum) left join tbEconTypeDic_New          on tbEconTypeDic_New.EconTypeNum               = tbSRBasicInfo.EconTypeNum) left join tbCertTypeDic       on tbCertTypeDic.CertTypeNum            = tbSRBasicInfo.CertTypeNum) left join TBCERTTITLELEVELDIC_New on TBCERTTITLELEVELDIC_New.TitleLevel       = tbSRBasicInfo.TitleLevel) left join tbTradeTypeDic_New      on tbTradeTypeDic_New.TradeTypeNum          = tbSRBasicInfo.TradeTypeNum) left join tbCorpMainBusinessDic      on tbCorpMainBusinessDic.ID          = tbSRBasicInfo.CompanyMainBusiness) left join tbCorpBasicInfo   on tbCorpBasicInfo.LegalMan          = tbSRBasicInfo.LegalMan)  where tbSRBasicInfo.ReportNum=@ReportNum";
                #endregion
            }

            // If the connection cannot be opened, the method returns null with the message set by
            // InitConnection. This happens before the try block, so the finally cleanup does not
            // run.
            if (!m_UserInfo.InitConnection(out  strErrMsg)) return null;
            try
            {
                //创建命令对象
                dbCommand = m_UserInfo.CreateCommand();
            
                //设置sql语句
                dbCommand.CommandText = StrSql;
                // This single @ReportNum parameter serves all six queries. Each later query
                // changes only the command text, so every query must use exactly this parameter
                // name.
                dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ReportNum", strUpFileNum, -1));
           
                dbAdapter = m_UserInfo.CreateDataAdapter(dbCommand);
                dtstRet = new DataSet();

                //将查询结果存储到一个DataTable中 
                m_UserInfo.DataAdapterFill(dbAdapter, dtstRet, "tbSRBasicInfo");

                // Each fill goes into its own named table in the same DataSet. Callers look the
                // tables up by these names.
                dbAdapter.SelectCommand.CommandText = StrSql_People;
                m_UserInfo.DataAdapterFill(dbAdapter, dtstRet, "tbSRPeople");

                dbAdapter.SelectCommand.CommandText = StrSql_Operation;
                m_UserInfo.DataAdapterFill(dbAdapter, dtstRet, "tbSROperation");

                dbAdapter.SelectCommand.CommandText = StrSql_Finance;
                m_UserInfo.DataAdapterFill(dbAdapter, dtstRet, "tbSRFinance");

                dbAdapter.SelectCommand.CommandText = StrSql_UnderCorpInfo;
                m_UserInfo.DataAdapterFill(dbAdapter, dtstRet, "tbSRUnderCorpInfo");

                dbAdapter.SelectCommand.CommandText = StrSql_ChongQingMonthReport;
                m_UserInfo.DataAdapterFill(dbAdapter, dtstRet, "tbSRChongQingMonth");

                // The column is added even when no row was found, so callers can always read
                // RegPrinName. It stays null unless both source values are present.
                dtstRet.Tables["tbSRBasicInfo"].Columns.Add("RegPrinName", typeof(string));
                if (dtstRet.Tables["tbSRBasicInfo"].Rows.Count > 0)
                {
                    // Only the first row is handled, because one report number is expected to have
                    // a single basic-info row. For example, RegPrin 500 with unit name U gives
                    // "500万U".
                    if (dtstRet.Tables["tbSRBasicInfo"].Rows[0]["RegPrin"] != System.DBNull.Value && dtstRet.Tables["tbSRBasicInfo"].Rows[0]["PrincipalUnitName"] != DBNull.Value)
                    {
                        dtstRet.Tables["tbSRBasicInfo"].Rows[0]["RegPrinName"] = dtstRet.Tables["tbSRBasicInfo"].Rows[0]["RegPrin"].ToString() + "万" + dtstRet.Tables["tbSRBasicInfo"].Rows[0]["PrincipalUnitName"].ToString();
                    }                
                }


                return dtstRet;
            }
            catch (Exception ex)
            {
                // On any query or table error, the caller gets null, and the exception message is
                // returned in strErrMsg.
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (dtstRet != null) dtstRet.Dispose();
                if (dbCommand != null) dbCommand.Dispose();
                dbCommand = null;
                dtstRet = null;
                // The adapter and connection are released on every path, both success and failure.
                m_UserInfo.CloseDbDataAdapter(dbAdapter);
                m_UserInfo.CloseConnection();
                dbAdapter = null;
            }
        }

        /// <summary>
        /// 生成企业公式数据
        /// </summary>
        /// <param name="strUpFileName">汇总文件名称</param>
        /// <param name="nUpFileType">汇总文件类型</param>
        /// <param name="strYear">所属年份</param>
        /// <param name="nQuarter">所属季度（年份等于年份时大于4，表示为年份下的季度，月报时表示为月份）</param>
        /// <param name="strUpFileNum">生成的汇总入库编号</param>
        /// <param name="strErrMsg">返回错误信息</param>
        /// <returns>是否成功</returns>
        public bool CreateStateData(string strUpFileName, int nUpFileType, string strYear, int nQuarter, out string strUpFileNum, string strStateNum, string strStateName, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinTransaction dbTransaction = null;
            BelralinCommand dbCommand = null;
            BelralinDataAdapter dbAdapter = null;
            System.Data.DataSet dtstData = null;
            // dtBase stays at DateTime.MinValue when the type is not 2, 6 or 7, because none of
            // the branches below assigns it.
            DateTime dtBase = DateTime.MinValue;
            object objUpFileNum = null;
            strUpFileNum = "";
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                dbCommand = m_UserInfo.CreateCommand();
                

                // Each report type is tied to the last day of its period. That date is used both
                // for the duplicate check and as the stored CreateDate.
                if (nUpFileType == 2)
                {
                    //年报
                    dtBase = DateTime.Parse(strYear + "-12-31");


                    // The duplicate check matches any tbUpFile row of the same type whose
                    // CreateDate falls on that single day, from dtBase up to but not including the
                    // next day.
                    dbCommand.CommandText = string.Format("select UpFileNum from tbUpFile where CreateDate>='{0}' and CreateDate<'{1}' and UpFileTypeNum=2", dtBase.ToString("yyyy-MM-dd"), dtBase.AddDays(1).ToString("yyyy-MM-dd"));
                    // Access date literals must be enclosed in # rather than quotes, so the same
                    // range is rebuilt in that form.
                    if (m_UserInfo.DataType == DatabaseType.Access) dbCommand.CommandText = string.Format("select UpFileNum from tbUpFile where CreateDate>=#{0}# and CreateDate<#{1}# and UpFileTypeNum=2", dtBase.ToString("yyyy-MM-dd"), dtBase.AddDays(1).ToString("yyyy-MM-dd"));
                }
                else if (nUpFileType == 6)
                {
                    //月报
                    dtBase = DateTime.Parse(strYear + "-" + nQuarter.ToString() + "-01"); ;
                    // Moving to the first of the next month and stepping back one day gives the
                    // month's last day. For example, nQuarter 2 gives February 28, or 29 in a leap
                    // year.
                    dtBase = dtBase.AddMonths(1).AddDays(-1);

                    dbCommand.CommandText = string.Format("select UpFileNum from tbUpFile where CreateDate>='{0}' and CreateDate<'{1}' and UpFileTypeNum=6", dtBase.ToString("yyyy-MM-dd"), dtBase.AddDays(1).ToString("yyyy-MM-dd"));
                    if (m_UserInfo.DataType == DatabaseType.Access) dbCommand.CommandText = string.Format("select UpFileNum from tbUpFile where CreateDate>=#{0}# and CreateDate<#{1}# and UpFileTypeNum=6", dtBase.ToString("yyyy-MM-dd"), dtBase.AddDays(1).ToString("yyyy-MM-dd"));

                }
                else if (nUpFileType == 7)
                {
                    //季报
                    dtBase = DateTime.Parse(strYear + "-" + (nQuarter * 3).ToString() + "-01");
                    // The quarter number times three gives the quarter's last month. For example,
                    // nQuarter 2 gives month 6, and its last day is June 30.
                    dtBase = dtBase.AddMonths(1).AddDays(-1);
                    dbCommand.CommandText = string.Format("select UpFileNum from tbUpFile where CreateDate>='{0}' and CreateDate<'{1}' and UpFileTypeNum=7", dtBase.ToString("yyyy-MM-dd"), dtBase.AddDays(1).ToString("yyyy-MM-dd"));
                    if (m_UserInfo.DataType == DatabaseType.Access) dbCommand.CommandText = string.Format("select UpFileNum from tbUpFile where CreateDate>=#{0}# and CreateDate<#{1}# and UpFileTypeNum=7", dtBase.ToString("yyyy-MM-dd"), dtBase.AddDays(1).ToString("yyyy-MM-dd"));

                }

                // ExecuteScalar returns null when no row matches. Any returned value means a
                // report of this type already exists for the period.
                objUpFileNum = dbCommand.ExecuteScalar();
                if (objUpFileNum != null && objUpFileNum != System.DBNull.Value)
                {
                    if (nUpFileType == 2)
                        strErrMsg = "当前年份的年报已经存在！";
                    else if (nUpFileType == 6)
                        strErrMsg = "当前年份的月报已经存在！";
                    else if (nUpFileType == 7)
                        strErrMsg = "当前年份的季报已经存在！";
                    // This check returns before any transaction starts, so nothing has been
                    // written yet.
                    return false;
                }


                dbTransaction = m_UserInfo.BeginTransaction();
                dbCommand.Transaction = dbTransaction;

                // The new number is the current maximum plus one. For example, a maximum of 41
                // gives "42". An empty table, or a maximum of 0 or less, gives "1". A non-integer
                // maximum makes Int32.Parse throw, and the catch block rolls back.
                dbCommand.CommandText = "select max(UpFileNum) from tbUpFile";
                objUpFileNum = dbCommand.ExecuteScalar();
                if (objUpFileNum != null && objUpFileNum != DBNull.Value && Int32.Parse(objUpFileNum.ToString()) > 0)
                    strUpFileNum = (Int32.Parse(objUpFileNum.ToString()) + 1).ToString();
                else
                    strUpFileNum = "1";

                //插入总表记录tbUpFile
                dbCommand.CommandText = " Insert Into tbUpFile (UpFileNum,UpFileTypeNum,UpfileName,CreateDate,UserNum) values(@UpFileNum,@UpFileTypeNum,@UpfileName,@CreateDate,@UserNum)";
                dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strUpFileNum, -1));
                dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UpFileTypeNum", nUpFileType, -1));
                dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UpfileName", strUpFileName, -1));
                // CreateDate is stored as the period-end date rather than the current time. This
                // is what lets the duplicate check above find the record on later calls.
                dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@CreateDate", dtBase.ToString("yyyy-MM-dd"), -1));
                dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", m_UserInfo.UserID, -1));
                dbCommand.ExecuteNonQuery();

                // The adapter is built from the same command, which is already enlisted in the
                // transaction and still holds the five insert parameters.
                dbAdapter = m_UserInfo.CreateDataAdapter(dbCommand);

                int vRecType = GetSRRecTypeNum(dbCommand, false, out strErrMsg);
                //生成小总表
                CreateStateDataForDataBase(dbCommand, dbAdapter, strUpFileNum, nUpFileType, dtBase.ToString("yyyy-MM-dd"), ref dtstData, vRecType, strStateNum, strStateName);

                // The commit runs only after CreateStateDataForDataBase returns without throwing.
                // Any exception before this point rolls back the tbUpFile insert.
                dbTransaction.Commit();

                return true;


            }
            catch (Exception ex)
            {
                // dbTransaction is still null if the failure happened before BeginTransaction,
                // such as in the duplicate query, so there is nothing to roll back.
                if (dbTransaction != null) dbTransaction.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (dtstData != null) dtstData.Dispose();
                if (dbTransaction != null) dbTransaction.Dispose();
                if (dbCommand != null) dbCommand.Dispose();
                dbCommand = null;
                dbTransaction = null;
                m_UserInfo.CloseDbDataAdapter(dbAdapter);
                m_UserInfo.CloseConnection();
                dbAdapter = null;
            }
        }

        /// <summary>
        /// 生成企业公式数据
        /// </summary>
        /// <param name="strUpFileName">汇总文件名称</param>
        /// <param name="nUpFileType">汇总文件类型</param>
        /// <param name="strYear">所属年份</param>
        /// <param name="nQuarter">所属季度（年份等于年份时大于4，表示为年份下的季度，月报时表示为月份）</param>
        /// <param name="strUpFileNum">汇总入库编号</param>
        /// <param name="strErrMsg">返回错误信息</param>
        /// <returns>是否成功</returns>
        public bool ReCreateStatData(string strUpFileName, int nUpFileType, string strYear, int nQuarter, string strUpFileNum, string strStateNum, string strStateName, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinTransaction dbTransaction = null;
            BelralinCommand dbCommand = null;
            BelralinDataAdapter dbAdapter = null;
            System.Data.DataSet dtstData = null;
            DateTime dtBase = DateTime.MinValue;

            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                dbCommand = m_UserInfo.CreateCommand();

                // The period-end date is derived exactly as in CreateStateData. Here it is passed
                // only to CreateStateDataForDataBase, not written to tbUpFile.
                if (nUpFileType == 2)
                {
                    //年报
                    dtBase = DateTime.Parse(strYear + "-12-31");
                }
                else if (nUpFileType == 6)
                {
                    //月报
                    dtBase = DateTime.Parse(strYear + "-" + nQuarter.ToString() + "-01"); ;
                    dtBase = dtBase.AddMonths(1).AddDays(-1);
                }
                else if (nUpFileType == 7)
                {
                    //季报
                    dtBase = DateTime.Parse(strYear + "-" + (nQuarter * 3).ToString() + "-01");
                    dtBase = dtBase.AddMonths(1).AddDays(-1);
                }

                // No duplicate check is done here. The existing report number supplied by the
                // caller is regenerated in place.
                dbTransaction = m_UserInfo.BeginTransaction();
                dbCommand.Transaction = dbTransaction;

                //更新总表记录tbUpFile
                dbCommand.CommandText = " update tbUpFile set UpfileName=@UpfileName,UserNum=@UserNum where UpFileNum=@UpFileNum";
                dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UpfileName", strUpFileName, -1));
                dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", m_UserInfo.UserID, -1));
                dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strUpFileNum, -1));
                dbCommand.ExecuteNonQuery();

                dbAdapter = m_UserInfo.CreateDataAdapter(dbCommand);


                int vRecType = GetSRRecTypeNum(dbCommand, false, out strErrMsg);
                //生成小总表
                CreateStateDataForDataBase(dbCommand, dbAdapter, strUpFileNum, nUpFileType, dtBase.ToString("yyyy-MM-dd"), ref dtstData, vRecType, strStateNum, strStateName);

                // The header update and the regeneration step commit together. An exception from
                // either rolls both back in the catch block.
                dbTransaction.Commit();


                return true;


            }
            catch (Exception ex)
            {
                if (dbTransaction != null) dbTransaction.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (dtstData != null) dtstData.Dispose();
                if (dbTransaction != null) dbTransaction.Dispose();
                if (dbCommand != null) dbCommand.Dispose();
                dbCommand = null;
                dbTransaction = null;
                m_UserInfo.CloseDbDataAdapter(dbAdapter);
                m_UserInfo.CloseConnection();
                dbAdapter = null;
            }
        }




    }
}
