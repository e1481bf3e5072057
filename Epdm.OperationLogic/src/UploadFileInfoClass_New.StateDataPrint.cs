/*
 * Loads everything needed to print one uploaded statistics report into a single DataSet: the
 * basic-info record with its lookup names, the people, operation and finance records, the upload
 * header row, and twelve copies of a field dictionary that lists the printed rows in sort order.
 * The query strings are built first. The dictionary queries are switched by year, and the
 * basic-info and header queries are swapped for the Access or SQLite dialect. All queries then run
 * one after another through one command and one adapter obtained from m_UserInfo after
 * InitConnection. After filling, most dictionary tables get a Tbl_Count value per row, read from
 * the report table column that the row names, and each row's display name is indented. Any failure
 * yields null with the message in strErrMsg, and once the connection is open it is closed on every
 * path.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Epdm.OperationLogic;

namespace Epdm.OperationLogic
{
    /// <summary>
    /// 填报数据维护类
    /// </summary>
    public partial class UploadFileInfoClass_New
    {
        /// <summary>
        /// Returns a DataSet of seventeen named tables for the report identified by strUpFileNum,
        /// or null on failure. The same number is used as ReportNum for the record tables and as
        /// UpFileNum for the upload header. intStatYear only decides which field dictionary table
        /// is read.
        /// </summary>
        public DataSet ReadStateDataDataSet_Print(int intStatYear, string strUpFileNum, int intSRRecTypeNum, out string strErrMsg)
        {
            // The out parameter must be assigned before any return, and setting it here means
            // every successful path leaves it as an empty string.
            strErrMsg = "";
            long lngUpFileNum;
            // The number must parse as a long. For example "1024" passes, while "", "abc" or
            // "10.5" are rejected with a message before any database work. The accepted text
            // itself, not the parsed value, is what gets concatenated into every query below.
            if (!long.TryParse(strUpFileNum, out lngUpFileNum))
            {
                strErrMsg = "上报文件编号无效";
                return null;
            }
            // These three are declared outside the try so that the finally block can release
            // whatever was created before a failure.
            DataSet ds = null;
            BelralinCommand dc = null;
            BelralinDataAdapter da = null;
            // Default basic-info query. The left joins keep the basic row even when a code has no
            // dictionary entry, in which case the looked-up name is null. The empty RR_Date column
            // only reserves a text column that the loop after the first fill overwrites with a
            // formatted report date.
            string strSql = "select tbSRBasicInfo.*,'' as RR_Date " +
                           ",TBADMINSUBJECTIONDIC.AdminSubjectionName" +
                          ",TBECONTYPEDIC.EconTypeName" +
                          ",TBPRINCIPALUNITDIC.PrincipalUnitName" +
                          ",tbCertTypeDic.CertTypeName" +
                          ",tbCertTitleLevelDic.TitleLevelName" +
                         ",tbTradeTypeDic.TradeTypeName" +
                         " from tbSRBasicInfo tbSRBasicInfo " +
                         " left join TBADMINSUBJECTIONDIC " +
                         " on TBADMINSUBJECTIONDIC.AdminSubjectionNum = tbSRBasicInfo.AdminSubjectionNum "+
                         " left join TBPRINCIPALUNITDIC " +
                         " on TBPRINCIPALUNITDIC.PrincipalUnitNum = tbSRBasicInfo.PrincipalUnitNum " +
                         " left join TBECONTYPEDIC " +
                         " on TBECONTYPEDIC.EconTypeNum = tbSRBasicInfo.EconTypeNum" +
                         " left join tbCertTypeDic " +
                         " on tbCertTypeDic.CertTypeNum = tbSRBasicInfo.CertTypeNum" +
                         " left join tbCertTitleLevelDic " +
                         " on tbCertTitleLevelDic.TitleLevel = tbSRBasicInfo.TitleLevel" +
                         " left join tbTradeTypeDic " +
                         " on tbTradeTypeDic.TradeTypeNum = tbSRBasicInfo.TradeTypeNum" +
                         " where tbSRBasicInfo.ReportNum=" + strUpFileNum;

            // Record rows are filtered to SRRecTypeNum=1 only. The per-field lookups further down
            // query these source tables again with 1, 2 or 3 instead of reading these filled
            // tables.
            string strPeopleSql = "select * from tbSRPeople" +
                                  "    where SRRecTypeNum=1 and ReportNum=" + strUpFileNum;

            string strOperationSql = "select * from tbSROperation" +
                                    " where SRRecTypeNum=1 and ReportNum=" + strUpFileNum;

            string strFinanceSql = "select * from tbSRFinance" +
                                   "   where SRRecTypeNum=1 and ReportNum=" + strUpFileNum;

            // Each dictionary query returns the field definitions for one source table, ordered by
            // sortnum, so the later per-row lookups and indentation follow print order. Upper()
            // makes the match independent of how tablesrcname is cased. The alias names the table
            // only inside the SQL; the DataSet table name comes from the matching Fill call.
            string strMainSql_TblName = "select * from TBGOVSTATSFIELD2009DIC as Tbl_tbSRPeople" +
                                       "    where Upper(tablesrcname)='TBSRPEOPLE' " +
                                       "    order by sortnum asc";

            string strMain2Sql_TblName = "select * from TBGOVSTATSFIELD2009DIC as Tbl_tbSROperation" +
                                       "    where Upper(tablesrcname)='TBSROPERATION' " +
                                       "    order by sortnum asc";

            // The _Tech rows are a separate group of dictionary entries, but the lookup loops
            // below read their values from tbSROperation as well.
            string strMain3Sql_TblName = "select * from TBGOVSTATSFIELD2009DIC as Tbl_tbSROperation_Tech" +
                                       "    where Upper(tablesrcname)='TBSROPERATION_TECH' " +
                                       "    order by sortnum asc";

            string strMain4Sql_TblName = "select * from TBGOVSTATSFIELD2009DIC as Tbl_tbSRFinance" +
                                       "    where Upper(tablesrcname)='TBSRFINANCE' " +
                                       "    order by sortnum asc";
            //集团总部
            string strJD_MainSql_TblName_People = "select * from TBGOVSTATSFIELD2009DIC as Tbl_JD_tbSRPeople" +
                                     "    where Upper(tablesrcname)='TBSRPEOPLE' " +
                                     "    order by sortnum asc";

            // The Tbl_JD_ and Tbl_JT_ queries differ from the first four only in their alias, so
            // they return the same dictionary rows. They are still filled into separate
            // DataTables, so each copy carries its own Tbl_Count values and its own indentation
            // without affecting the others.
            string strJD_Main2Sql_TblName_Operation = "select * from TBGOVSTATSFIELD2009DIC as Tbl_JD_tbSROperation" +
                                       "    where Upper(tablesrcname)='TBSROPERATION' " +
                                       "    order by sortnum asc";

            string strJD_Main3Sql_TblName_Operation_Tech = "select * from TBGOVSTATSFIELD2009DIC as Tbl_JD_tbSROperation_Tech" +
                                       "    where Upper(tablesrcname)='TBSROPERATION_TECH' " +
                                       "    order by sortnum asc";

            string strJD_Main4Sql_TblName_Finance = "select * from TBGOVSTATSFIELD2009DIC as Tbl_JD_tbSRFinance" +
                                       "    where Upper(tablesrcname)='TBSRFINANCE' " +
                                       "    order by sortnum asc";
            //集团分部
            string strJT_MainSql_TblName_People = "select * from TBGOVSTATSFIELD2009DIC as Tbl_JT_tbSRPeople" +
                                     "    where Upper(tablesrcname)='TBSRPEOPLE' " +
                                     "    order by sortnum asc";

            // Same dictionary rows again for the Tbl_JT_ copies; their values are later looked up
            // with SRRecTypeNum=2.
            string strJT_Main2Sql_TblName_Operation = "select * from TBGOVSTATSFIELD2009DIC as Tbl_JT_tbSROperation" +
                                       "    where Upper(tablesrcname)='TBSROPERATION' " +
                                       "    order by sortnum asc";

            string strJT_Main3Sql_TblName_Operation_Tech = "select * from TBGOVSTATSFIELD2009DIC as Tbl_JT_tbSROperation_Tech" +
                                       "    where Upper(tablesrcname)='TBSROPERATION_TECH' " +
                                       "    order by sortnum asc";

            string strJT_Main4Sql_TblName_Finance = "select * from TBGOVSTATSFIELD2009DIC as Tbl_JT_tbSRFinance" +
                                       "    where Upper(tablesrcname)='TBSRFINANCE' " +
                                       "    order by sortnum asc";

            //大于2011年的都应该是2011字段集
            if (intStatYear >= 2011)
            {
                // The dictionary table depends on the statistics year. For example, 2010 keeps
                // TBGOVSTATSFIELD2009DIC, while 2011 or 2015 switch to TBGOVSTATSFIELD2011DIC.
                // Replace touches only the table name because none of the aliases contain it. All
                // twelve queries are switched together, so the three copies always describe the
                // same field set.
                strMainSql_TblName = strMainSql_TblName.Replace("TBGOVSTATSFIELD2009DIC", "TBGOVSTATSFIELD2011DIC");
                strMain2Sql_TblName = strMain2Sql_TblName.Replace("TBGOVSTATSFIELD2009DIC", "TBGOVSTATSFIELD2011DIC");
                strMain3Sql_TblName = strMain3Sql_TblName.Replace("TBGOVSTATSFIELD2009DIC", "TBGOVSTATSFIELD2011DIC");
                strMain4Sql_TblName = strMain4Sql_TblName.Replace("TBGOVSTATSFIELD2009DIC", "TBGOVSTATSFIELD2011DIC");

                strJD_MainSql_TblName_People = strJD_MainSql_TblName_People.Replace("TBGOVSTATSFIELD2009DIC", "TBGOVSTATSFIELD2011DIC");
                strJD_Main2Sql_TblName_Operation = strJD_Main2Sql_TblName_Operation.Replace("TBGOVSTATSFIELD2009DIC", "TBGOVSTATSFIELD2011DIC");
                strJD_Main3Sql_TblName_Operation_Tech = strJD_Main3Sql_TblName_Operation_Tech.Replace("TBGOVSTATSFIELD2009DIC", "TBGOVSTATSFIELD2011DIC");
                strJD_Main4Sql_TblName_Finance = strJD_Main4Sql_TblName_Finance.Replace("TBGOVSTATSFIELD2009DIC", "TBGOVSTATSFIELD2011DIC");

                strJT_MainSql_TblName_People = strJT_MainSql_TblName_People.Replace("TBGOVSTATSFIELD2009DIC", "TBGOVSTATSFIELD2011DIC");
                strJT_Main2Sql_TblName_Operation = strJT_Main2Sql_TblName_Operation.Replace("TBGOVSTATSFIELD2009DIC", "TBGOVSTATSFIELD2011DIC");
                strJT_Main3Sql_TblName_Operation_Tech = strJT_Main3Sql_TblName_Operation_Tech.Replace("TBGOVSTATSFIELD2009DIC", "TBGOVSTATSFIELD2011DIC");
                strJT_Main4Sql_TblName_Finance = strJT_Main4Sql_TblName_Finance.Replace("TBGOVSTATSFIELD2009DIC", "TBGOVSTATSFIELD2011DIC");
            }

            // Header query filled as tbStatReport. year(CreateDate) exposes the creation year as
            // statdate_des next to all tbUpFile columns.
            string strStateSql = "select *,year(CreateDate) as statdate_des " +
                                 " from tbUpFile " +
                                 "  where  UpFileNum=" + strUpFileNum;

            
            // SQLite has no year() function, so strftime('%Y', CreateDate) is used. It yields the
            // year as text, for example "2012", so statdate_des can be a string here and a number
            // on other providers.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
                strStateSql = "select *,strftime('%Y',CreateDate) as statdate_des " +
                                 " from tbUpFile " +
                                 "  where  UpFileNum=" + strUpFileNum;
            // Access needs nested parentheses when a FROM clause chains more than one join, so the
            // joins are wrapped with one closing parenthesis after each join except the last. This
            // variant also adds a Report_Date column formatted as yyyy-mm-dd. It builds RR_Date in
            // SQL with & concatenation, which gives unpadded parts such as 2012年3月5日.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                strSql = "select tbSRBasicInfo.*,Format(ReportDate,'yyyy-mm-dd') as Report_Date" +
                                ",(Year(ReportDate) & '年' & Month(ReportDate) & '月' & Day(ReportDate) & '日') as RR_Date" +
                                " ,TBADMINSUBJECTIONDIC.AdminSubjectionName" +
                                ",TBECONTYPEDIC.EconTypeName" +
                                ",TBPRINCIPALUNITDIC.PrincipalUnitName" +
                                ",tbCertTypeDic.CertTypeName" +
                                ",tbCertTitleLevelDic.TitleLevelName" +
                                ",tbTradeTypeDic.TradeTypeName" +
                                " from (((((tbSRBasicInfo " +
                                  " left join TBADMINSUBJECTIONDIC " +
                                 " on TBADMINSUBJECTIONDIC.AdminSubjectionNum = tbSRBasicInfo.AdminSubjectionNum) " +
                                 " left join TBPRINCIPALUNITDIC " +
                                 " on TBPRINCIPALUNITDIC.PrincipalUnitNum = tbSRBasicInfo.PrincipalUnitNum) " +
                                 " left join TBECONTYPEDIC " +
                                 " on TBECONTYPEDIC.EconTypeNum = tbSRBasicInfo.EconTypeNum)" +
                                 " left join tbCertTypeDic " +
                                 " on tbCertTypeDic.CertTypeNum = tbSRBasicInfo.CertTypeNum)" +
                                 " left join tbCertTitleLevelDic " +
                                 " on tbCertTitleLevelDic.TitleLevel = tbSRBasicInfo.TitleLevel)" +
                                 " left join tbTradeTypeDic " +
                                 " on tbTradeTypeDic.TradeTypeNum = tbSRBasicInfo.TradeTypeNum" +
                                " where tbSRBasicInfo.ReportNum=" + strUpFileNum;
            }
            // The connection must be ready before a command can be created. On failure,
            // InitConnection has already put its message in strErrMsg, and the method returns
            // before the try, so no cleanup is needed.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                // This one command is both the adapter's source for the fills and the object used
                // for the per-field scalar lookups later, so its CommandText is overwritten many
                // times.
                dc = m_UserInfo.CreateCommand();
                dc.CommandText = strSql;
                da = m_UserInfo.CreateDataAdapter(dc);
                ds = new DataSet();
                // The first fill creates tbSRBasicInfo; the later steps depend on its RR_Date,
                // ReportDate, RegPrin and PrincipalUnitName columns.
                m_UserInfo.DataAdapterFill(da, ds, "tbSRBasicInfo");

                // Every row with a non-null ReportDate gets a zero-padded date. For example,
                // 2012-03-05 becomes 2012年03月05日, which replaces either the empty string or the
                // Access value 2012年3月5日. The cast assumes the provider returns DateTime; any
                // other type throws and is reported through the catch block.
                foreach (DataRow r in ds.Tables["tbSRBasicInfo"].Rows)
                {
                    if (r["ReportDate"] != System.DBNull.Value)
                        r["RR_Date"] = ((DateTime)r["ReportDate"]).ToString("yyyy年MM月dd日");
                }

                // From here on, each fill only changes the select command text and names a new
                // target table, so every result lands in its own DataTable. The order of the fills
                // does not matter, but all of them must finish before the column additions below.
                da.SelectCommand.CommandText = strPeopleSql;
                m_UserInfo.DataAdapterFill(da, ds, "tbSRPeople");

                da.SelectCommand.CommandText = strOperationSql;
                m_UserInfo.DataAdapterFill(da, ds, "tbSROperation");

                da.SelectCommand.CommandText = strFinanceSql;
                m_UserInfo.DataAdapterFill(da, ds, "tbSRFinance");

                da.SelectCommand.CommandText = strMainSql_TblName;
                // The four Tbl_ dictionary copies are later paired with SRRecTypeNum=1 lookups.
                m_UserInfo.DataAdapterFill(da, ds, "Tbl_tbSRPeople");

                da.SelectCommand.CommandText = strMain2Sql_TblName;
                m_UserInfo.DataAdapterFill(da, ds, "Tbl_tbSROperation");

                da.SelectCommand.CommandText = strMain3Sql_TblName;
                m_UserInfo.DataAdapterFill(da, ds, "Tbl_tbSROperation_Tech");

                da.SelectCommand.CommandText = strMain4Sql_TblName;
                m_UserInfo.DataAdapterFill(da, ds, "Tbl_tbSRFinance");

                // The Tbl_JD_ copies are later paired with SRRecTypeNum=3 lookups.
                da.SelectCommand.CommandText = strJD_MainSql_TblName_People;
                m_UserInfo.DataAdapterFill(da, ds, "Tbl_JD_tbSRPeople");

                da.SelectCommand.CommandText = strJD_Main2Sql_TblName_Operation;
                m_UserInfo.DataAdapterFill(da, ds, "Tbl_JD_tbSROperation");

                da.SelectCommand.CommandText = strJD_Main3Sql_TblName_Operation_Tech;
                m_UserInfo.DataAdapterFill(da, ds, "Tbl_JD_tbSROperation_Tech");

                da.SelectCommand.CommandText = strJD_Main4Sql_TblName_Finance;
                m_UserInfo.DataAdapterFill(da, ds, "Tbl_JD_tbSRFinance");

                // The Tbl_JT_ copies are later paired with SRRecTypeNum=2 lookups.
                da.SelectCommand.CommandText = strJT_MainSql_TblName_People;
                m_UserInfo.DataAdapterFill(da, ds, "Tbl_JT_tbSRPeople");

                da.SelectCommand.CommandText = strJT_Main2Sql_TblName_Operation;
                m_UserInfo.DataAdapterFill(da, ds, "Tbl_JT_tbSROperation");

                da.SelectCommand.CommandText = strJT_Main3Sql_TblName_Operation_Tech;
                m_UserInfo.DataAdapterFill(da, ds, "Tbl_JT_tbSROperation_Tech");

                da.SelectCommand.CommandText = strJT_Main4Sql_TblName_Finance;
                m_UserInfo.DataAdapterFill(da, ds, "Tbl_JT_tbSRFinance");

                // The upload header comes from tbUpFile but is stored under the name tbStatReport,
                // which is the name the caller must use to find it.
                da.SelectCommand.CommandText = strStateSql;
                m_UserInfo.DataAdapterFill(da, ds, "tbStatReport");
                // The column is added after filling, so it starts as DBNull in every row. Only the
                // first row gets a value, and only when both parts are present. For example,
                // RegPrin 500 with a unit name gives "500万" followed by that name. Otherwise the
                // column stays DBNull.
                ds.Tables["tbSRBasicInfo"].Columns.Add("RegPrinName", typeof(string));
                if (ds.Tables["tbSRBasicInfo"].Rows.Count > 0)
                {
                    if (ds.Tables["tbSRBasicInfo"].Rows[0]["RegPrin"] != DBNull.Value &&
                        ds.Tables["tbSRBasicInfo"].Rows[0]["PrincipalUnitName"] != DBNull.Value)
                    {
                        ds.Tables["tbSRBasicInfo"].Rows[0]["RegPrinName"] = ds.Tables["tbSRBasicInfo"].Rows[0]["RegPrin"].ToString() + "万" +
ds.Tables["tbSRBasicInfo"].Rows[0]["PrincipalUnitName"].ToString();
                    }
                }
                // These two locals are reused by every lookup loop below. Each iteration
                // overwrites them before use, so no value carries over between rows or tables.
                string strTmpSql = "";
                object tmpobj = null;
                // Tbl_Count is added as a string column, so existing dictionary rows start as
                // DBNull. The Rows.Count check just skips the loop for an empty dictionary.
                ds.Tables["Tbl_tbSRPeople"].Columns.Add("Tbl_Count", typeof(string));
                if (ds.Tables["Tbl_tbSRPeople"].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables["Tbl_tbSRPeople"].Rows.Count; i++)
                    {
                        // Builds a query that selects the single column named by STATSFIELDENAME.
                        // For example, a row holding X gives "select X from tbSRPeople where
                        // SRRecTypeNum=1 and ReportNum=" followed by the number. Each dictionary
                        // entry therefore has to name a real column of tbSRPeople, or the command
                        // fails and the whole method returns null.
                        strTmpSql = "select " +
                                     ds.Tables["Tbl_tbSRPeople"].Rows[i]["STATSFIELDENAME"] +
                                     " from   tbSRPeople " +
                                     "    where    SRRecTypeNum=1" +
                                     " and ReportNum=" + strUpFileNum;

                        dc.CommandText = strTmpSql;
                        // ExecuteScalar takes the first column of the first row. If no record
                        // matches, it returns null and Tbl_Count stays DBNull. If the stored value
                        // is null, it returns DBNull, whose ToString() is "", so Tbl_Count becomes
                        // an empty string.
                        tmpobj = dc.ExecuteScalar();
                        if (tmpobj != null)
                        {
                            ds.Tables["Tbl_tbSRPeople"].Rows[i]["Tbl_Count"] = tmpobj.ToString();
                        }

                        // A DBNull count turns into "" through ToString(), so rows without
                        // LEFTSPACECOUNT keep their name unchanged. A count of 3 prefixes three
                        // spaces. The bound is converted again on each pass, and non-numeric text
                        // throws a FormatException that ends the whole method through the catch
                        // block.
                        string strTmpLeftCountString = ds.Tables["Tbl_tbSRPeople"].Rows[i]["LEFTSPACECOUNT"].ToString();
                        if (ds.Tables["Tbl_tbSRPeople"].Rows[i]["LEFTSPACECOUNT"].ToString() != null &&
                            ds.Tables["Tbl_tbSRPeople"].Rows[i]["LEFTSPACECOUNT"].ToString() != ""
                            )
                        {
                            string LeftSpaceString = "";
                            for (int iTmp = 0; iTmp < Convert.ToInt32(ds.Tables["Tbl_tbSRPeople"].Rows[i]["LEFTSPACECOUNT"]); iTmp++)
                            {
                                LeftSpaceString = LeftSpaceString + " ";
                            }

                            // The indented name is written only into this DataTable, not back to
                            // the database, so the printed layout shows the hierarchy through
                            // leading spaces.
                            ds.Tables["Tbl_tbSRPeople"].Rows[i]["STATSFIELDCNAME"] = LeftSpaceString + ds.Tables["Tbl_tbSRPeople"].Rows[i]["STATSFIELDCNAME"];
                        }
                    }
                }
                // Same lookup and indentation as above, now for operation fields read from
                // tbSROperation with SRRecTypeNum=1.
                ds.Tables["Tbl_tbSROperation"].Columns.Add("Tbl_Count", typeof(string));
                if (ds.Tables["Tbl_tbSROperation"].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables["Tbl_tbSROperation"].Rows.Count; i++)
                    {
                        strTmpSql = "select " +
                                     ds.Tables["Tbl_tbSROperation"].Rows[i]["STATSFIELDENAME"] +
                                     " from   tbSROperation " +
                                     "    where    SRRecTypeNum=1" +
                                     " and ReportNum=" + strUpFileNum;
                        dc.CommandText = strTmpSql;
                        tmpobj = dc.ExecuteScalar();
                        if (tmpobj != null)
                        {
                            ds.Tables["Tbl_tbSROperation"].Rows[i]["Tbl_Count"] = tmpobj.ToString();
                        }

                        string strTmpLeftCountString = ds.Tables["Tbl_tbSROperation"].Rows[i]["LEFTSPACECOUNT"].ToString();
                        if (ds.Tables["Tbl_tbSROperation"].Rows[i]["LEFTSPACECOUNT"].ToString() != null &&
                            ds.Tables["Tbl_tbSROperation"].Rows[i]["LEFTSPACECOUNT"].ToString() != ""
                            )
                        {
                            string LeftSpaceString = "";
                            for (int iTmp = 0; iTmp < Convert.ToInt32(ds.Tables["Tbl_tbSROperation"].Rows[i]["LEFTSPACECOUNT"]); iTmp++)
                            {
                                LeftSpaceString = LeftSpaceString + " ";
                            }

                            ds.Tables["Tbl_tbSROperation"].Rows[i]["STATSFIELDCNAME"] = LeftSpaceString + ds.Tables["Tbl_tbSROperation"].Rows[i]["STATSFIELDCNAME"];
                        }
                    }
                }
                // Finance fields are looked up in tbSRFinance with SRRecTypeNum=1, filled the same
                // way.
                ds.Tables["Tbl_tbSRFinance"].Columns.Add("Tbl_Count", typeof(string));
                if (ds.Tables["Tbl_tbSRFinance"].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables["Tbl_tbSRFinance"].Rows.Count; i++)
                    {
                        strTmpSql = "select " +
                                     ds.Tables["Tbl_tbSRFinance"].Rows[i]["STATSFIELDENAME"] +
                                     " from   tbSRFinance " +
                                     "    where    SRRecTypeNum=1" +
                                     " and ReportNum=" + strUpFileNum;
                        dc.CommandText = strTmpSql;
                        tmpobj = dc.ExecuteScalar();
                        if (tmpobj != null)
                        {
                            ds.Tables["Tbl_tbSRFinance"].Rows[i]["Tbl_Count"] = tmpobj.ToString();
                        }

                        string strTmpLeftCountString = ds.Tables["Tbl_tbSRFinance"].Rows[i]["LEFTSPACECOUNT"].ToString();
                        if (ds.Tables["Tbl_tbSRFinance"].Rows[i]["LEFTSPACECOUNT"].ToString() != null &&
                            ds.Tables["Tbl_tbSRFinance"].Rows[i]["LEFTSPACECOUNT"].ToString() != ""
                            )
                        {
                            string LeftSpaceString = "";
                            for (int iTmp = 0; iTmp < Convert.ToInt32(ds.Tables["Tbl_tbSRFinance"].Rows[i]["LEFTSPACECOUNT"]); iTmp++)
                            {
                                LeftSpaceString = LeftSpaceString + " ";
                            }

                            ds.Tables["Tbl_tbSRFinance"].Rows[i]["STATSFIELDCNAME"] = LeftSpaceString + ds.Tables["Tbl_tbSRFinance"].Rows[i]["STATSFIELDCNAME"];
                        }
                    }
                }

                // The _Tech dictionary rows get their values from tbSROperation, so their
                // STATSFIELDENAME entries must be columns of that table.
                ds.Tables["Tbl_tbSROperation_Tech"].Columns.Add("Tbl_Count", typeof(string));
                if (ds.Tables["Tbl_tbSROperation_Tech"].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables["Tbl_tbSROperation_Tech"].Rows.Count; i++)
                    {
                        strTmpSql = "select " +
                                     ds.Tables["Tbl_tbSROperation_Tech"].Rows[i]["STATSFIELDENAME"] +
                                     " from   tbSROperation " +
                                     "   where    SRRecTypeNum=1" +
                                     " and ReportNum=" + strUpFileNum;
                        dc.CommandText = strTmpSql;
                        tmpobj = dc.ExecuteScalar();
                        if (tmpobj != null)
                        {
                            ds.Tables["Tbl_tbSROperation_Tech"].Rows[i]["Tbl_Count"] = tmpobj.ToString();
                        }
                        string strTmpLeftCountString = ds.Tables["Tbl_tbSROperation_Tech"].Rows[i]["LEFTSPACECOUNT"].ToString();
                        if (ds.Tables["Tbl_tbSROperation_Tech"].Rows[i]["LEFTSPACECOUNT"].ToString() != null &&
                            ds.Tables["Tbl_tbSROperation_Tech"].Rows[i]["LEFTSPACECOUNT"].ToString() != ""
                            )
                        {
                            string LeftSpaceString = "";
                            for (int iTmp = 0; iTmp < Convert.ToInt32(ds.Tables["Tbl_tbSROperation_Tech"].Rows[i]["LEFTSPACECOUNT"]); iTmp++)
                            {
                                LeftSpaceString = LeftSpaceString + " ";
                            }

                            ds.Tables["Tbl_tbSROperation_Tech"].Rows[i]["STATSFIELDCNAME"] = LeftSpaceString + ds.Tables["Tbl_tbSROperation_Tech"].Rows[i]["STATSFIELDCNAME"];
                        }
                    }
                }


                //集团总部
                ds.Tables["Tbl_JD_tbSROperation"].Columns.Add("Tbl_Count", typeof(string));
                // The Tbl_JD_ operation copy repeats the pattern with SRRecTypeNum=3. It fills its
                // own Tbl_Count column, independent of the SRRecTypeNum=1 values in
                // Tbl_tbSROperation.
                if (ds.Tables["Tbl_JD_tbSROperation"].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables["Tbl_JD_tbSROperation"].Rows.Count; i++)
                    {
                        // Only the record type in the filter differs from the first operation
                        // loop; the selected column and ReportNum stay the same.
                        strTmpSql = "select " +
                                     ds.Tables["Tbl_JD_tbSROperation"].Rows[i]["STATSFIELDENAME"] +
                                     " from   tbSROperation " +
                                     "    where    SRRecTypeNum=3" +
                                     " and ReportNum=" + strUpFileNum;
                        dc.CommandText = strTmpSql;
                        tmpobj = dc.ExecuteScalar();
                        if (tmpobj != null)
                        {
                            ds.Tables["Tbl_JD_tbSROperation"].Rows[i]["Tbl_Count"] = tmpobj.ToString();
                        }
                        string strTmpLeftCountString = ds.Tables["Tbl_JD_tbSROperation"].Rows[i]["LEFTSPACECOUNT"].ToString();
                        if (ds.Tables["Tbl_JD_tbSROperation"].Rows[i]["LEFTSPACECOUNT"].ToString() != null &&
                            ds.Tables["Tbl_JD_tbSROperation"].Rows[i]["LEFTSPACECOUNT"].ToString() != ""
                            )
                        {
                            string LeftSpaceString = "";
                            for (int iTmp = 0; iTmp < Convert.ToInt32(ds.Tables["Tbl_JD_tbSROperation"].Rows[i]["LEFTSPACECOUNT"]); iTmp++)
                            {
                                LeftSpaceString = LeftSpaceString + " ";
                            }

                            ds.Tables["Tbl_JD_tbSROperation"].Rows[i]["STATSFIELDCNAME"] = LeftSpaceString + ds.Tables["Tbl_JD_tbSROperation"].Rows[i]["STATSFIELDCNAME"];
                        }
                    }
                }
                // Finance values are read from tbSRFinance with SRRecTypeNum=3 into the Tbl_JD_
                // finance copy.
                ds.Tables["Tbl_JD_tbSRFinance"].Columns.Add("Tbl_Count", typeof(string));
                if (ds.Tables["Tbl_JD_tbSRFinance"].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables["Tbl_JD_tbSRFinance"].Rows.Count; i++)
                    {
                        strTmpSql = "select " +
                                     ds.Tables["Tbl_JD_tbSRFinance"].Rows[i]["STATSFIELDENAME"] +
                                     " from   tbSRFinance " +
                                     "    where    SRRecTypeNum=3" +
                                     " and ReportNum=" + strUpFileNum;
                        dc.CommandText = strTmpSql;
                        tmpobj = dc.ExecuteScalar();
                        if (tmpobj != null)
                        {
                            ds.Tables["Tbl_JD_tbSRFinance"].Rows[i]["Tbl_Count"] = tmpobj.ToString();
                        }
                        string strTmpLeftCountString = ds.Tables["Tbl_JD_tbSRFinance"].Rows[i]["LEFTSPACECOUNT"].ToString();
                        if (ds.Tables["Tbl_JD_tbSRFinance"].Rows[i]["LEFTSPACECOUNT"].ToString() != null &&
                            ds.Tables["Tbl_JD_tbSRFinance"].Rows[i]["LEFTSPACECOUNT"].ToString() != ""
                            )
                        {
                            string LeftSpaceString = "";
                            for (int iTmp = 0; iTmp < Convert.ToInt32(ds.Tables["Tbl_JD_tbSRFinance"].Rows[i]["LEFTSPACECOUNT"]); iTmp++)
                            {
                                LeftSpaceString = LeftSpaceString + " ";
                            }

                            ds.Tables["Tbl_JD_tbSRFinance"].Rows[i]["STATSFIELDCNAME"] = LeftSpaceString + ds.Tables["Tbl_JD_tbSRFinance"].Rows[i]["STATSFIELDCNAME"];
                        }
                    }
                }

                // Tech values are again read from tbSROperation, here with SRRecTypeNum=3.
                ds.Tables["Tbl_JD_tbSROperation_Tech"].Columns.Add("Tbl_Count", typeof(string));
                if (ds.Tables["Tbl_JD_tbSROperation_Tech"].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables["Tbl_JD_tbSROperation_Tech"].Rows.Count; i++)
                    {
                        strTmpSql = "select " +
                                     ds.Tables["Tbl_JD_tbSROperation_Tech"].Rows[i]["STATSFIELDENAME"] +
                                     " from   tbSROperation " +
                                     "   where    SRRecTypeNum=3" +
                                     " and ReportNum=" + strUpFileNum;
                        dc.CommandText = strTmpSql;
                        tmpobj = dc.ExecuteScalar();
                        if (tmpobj != null)
                        {
                            ds.Tables["Tbl_JD_tbSROperation_Tech"].Rows[i]["Tbl_Count"] = tmpobj.ToString();
                        }
                        string strTmpLeftCountString = ds.Tables["Tbl_JD_tbSROperation_Tech"].Rows[i]["LEFTSPACECOUNT"].ToString();
                        if (ds.Tables["Tbl_JD_tbSROperation_Tech"].Rows[i]["LEFTSPACECOUNT"].ToString() != null &&
                            ds.Tables["Tbl_JD_tbSROperation_Tech"].Rows[i]["LEFTSPACECOUNT"].ToString() != ""
                            )
                        {
                            string LeftSpaceString = "";
                            for (int iTmp = 0; iTmp < Convert.ToInt32(ds.Tables["Tbl_JD_tbSROperation_Tech"].Rows[i]["LEFTSPACECOUNT"]); iTmp++)
                            {
                                LeftSpaceString = LeftSpaceString + " ";
                            }

                            ds.Tables["Tbl_JD_tbSROperation_Tech"].Rows[i]["STATSFIELDCNAME"] = LeftSpaceString + ds.Tables["Tbl_JD_tbSROperation_Tech"].Rows[i]["STATSFIELDCNAME"];
                        }
                    }
                }

                //集团分部
                ds.Tables["Tbl_JT_tbSRPeople"].Columns.Add("Tbl_Count", typeof(string));
                // The Tbl_JT_ copies repeat the pattern with SRRecTypeNum=2, starting with people
                // values from tbSRPeople.
                if (ds.Tables["Tbl_JT_tbSRPeople"].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables["Tbl_JT_tbSRPeople"].Rows.Count; i++)
                    {
                        strTmpSql = "select " +
                                     ds.Tables["Tbl_JT_tbSRPeople"].Rows[i]["STATSFIELDENAME"] +
                                     " from   tbSRPeople " +
                                     "    where    SRRecTypeNum=2" +
                                     " and ReportNum=" + strUpFileNum;
                        dc.CommandText = strTmpSql;
                        tmpobj = dc.ExecuteScalar();
                        if (tmpobj != null)
                        {
                            ds.Tables["Tbl_JT_tbSRPeople"].Rows[i]["Tbl_Count"] = tmpobj.ToString();
                        }
                        string strTmpLeftCountString = ds.Tables["Tbl_JT_tbSRPeople"].Rows[i]["LEFTSPACECOUNT"].ToString();
                        if (ds.Tables["Tbl_JT_tbSRPeople"].Rows[i]["LEFTSPACECOUNT"].ToString() != null &&
                            ds.Tables["Tbl_JT_tbSRPeople"].Rows[i]["LEFTSPACECOUNT"].ToString() != ""
                            )
                        {
                            string LeftSpaceString = "";
                            for (int iTmp = 0; iTmp < Convert.ToInt32(ds.Tables["Tbl_JT_tbSRPeople"].Rows[i]["LEFTSPACECOUNT"]); iTmp++)
                            {
                                LeftSpaceString = LeftSpaceString + " ";
                            }

                            ds.Tables["Tbl_JT_tbSRPeople"].Rows[i]["STATSFIELDCNAME"] = LeftSpaceString + ds.Tables["Tbl_JT_tbSRPeople"].Rows[i]["STATSFIELDCNAME"];
                        }
                    }
                }
                // Operation values are read from tbSROperation with SRRecTypeNum=2.
                ds.Tables["Tbl_JT_tbSROperation"].Columns.Add("Tbl_Count", typeof(string));
                if (ds.Tables["Tbl_JT_tbSROperation"].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables["Tbl_JT_tbSROperation"].Rows.Count; i++)
                    {
                        strTmpSql = "select " +
                                     ds.Tables["Tbl_JT_tbSROperation"].Rows[i]["STATSFIELDENAME"] +
                                     " from   tbSROperation " +
                                     "    where    SRRecTypeNum=2" +
                                     " and ReportNum=" + strUpFileNum;
                        dc.CommandText = strTmpSql;
                        tmpobj = dc.ExecuteScalar();
                        if (tmpobj != null)
                        {
                            ds.Tables["Tbl_JT_tbSROperation"].Rows[i]["Tbl_Count"] = tmpobj.ToString();
                        }
                        string strTmpLeftCountString = ds.Tables["Tbl_JT_tbSROperation"].Rows[i]["LEFTSPACECOUNT"].ToString();
                        if (ds.Tables["Tbl_JT_tbSROperation"].Rows[i]["LEFTSPACECOUNT"].ToString() != null &&
                            ds.Tables["Tbl_JT_tbSROperation"].Rows[i]["LEFTSPACECOUNT"].ToString() != ""
                            )
                        {
                            string LeftSpaceString = "";
                            for (int iTmp = 0; iTmp < Convert.ToInt32(ds.Tables["Tbl_JT_tbSROperation"].Rows[i]["LEFTSPACECOUNT"]); iTmp++)
                            {
                                LeftSpaceString = LeftSpaceString + " ";
                            }

                            ds.Tables["Tbl_JT_tbSROperation"].Rows[i]["STATSFIELDCNAME"] = LeftSpaceString + ds.Tables["Tbl_JT_tbSROperation"].Rows[i]["STATSFIELDCNAME"];
                        }
                    }
                }
                // Finance values are read from tbSRFinance with SRRecTypeNum=2.
                ds.Tables["Tbl_JT_tbSRFinance"].Columns.Add("Tbl_Count", typeof(string));
                if (ds.Tables["Tbl_JT_tbSRFinance"].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables["Tbl_JT_tbSRFinance"].Rows.Count; i++)
                    {
                        strTmpSql = "select " +
                                     ds.Tables["Tbl_JT_tbSRFinance"].Rows[i]["STATSFIELDENAME"] +
                                     " from   tbSRFinance " +
                                     "    where    SRRecTypeNum=2" +
                                     " and ReportNum=" + strUpFileNum;
                        dc.CommandText = strTmpSql;
                        tmpobj = dc.ExecuteScalar();
                        if (tmpobj != null)
                        {
                            ds.Tables["Tbl_JT_tbSRFinance"].Rows[i]["Tbl_Count"] = tmpobj.ToString();
                        }
                        string strTmpLeftCountString = ds.Tables["Tbl_JT_tbSRFinance"].Rows[i]["LEFTSPACECOUNT"].ToString();
                        if (ds.Tables["Tbl_JT_tbSRFinance"].Rows[i]["LEFTSPACECOUNT"].ToString() != null &&
                            ds.Tables["Tbl_JT_tbSRFinance"].Rows[i]["LEFTSPACECOUNT"].ToString() != ""
                            )
                        {
                            string LeftSpaceString = "";
                            for (int iTmp = 0; iTmp < Convert.ToInt32(ds.Tables["Tbl_JT_tbSRFinance"].Rows[i]["LEFTSPACECOUNT"]); iTmp++)
                            {
                                LeftSpaceString = LeftSpaceString + " ";
                            }

                            ds.Tables["Tbl_JT_tbSRFinance"].Rows[i]["STATSFIELDCNAME"] = LeftSpaceString + ds.Tables["Tbl_JT_tbSRFinance"].Rows[i]["STATSFIELDCNAME"];
                        }
                    }
                }

                // Tech values are read from tbSROperation with SRRecTypeNum=2, like the other two
                // _Tech copies.
                ds.Tables["Tbl_JT_tbSROperation_Tech"].Columns.Add("Tbl_Count", typeof(string));
                if (ds.Tables["Tbl_JT_tbSROperation_Tech"].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables["Tbl_JT_tbSROperation_Tech"].Rows.Count; i++)
                    {
                        strTmpSql = "select " +
                                     ds.Tables["Tbl_JT_tbSROperation_Tech"].Rows[i]["STATSFIELDENAME"] +
                                     " from   tbSROperation " +
                                     "   where    SRRecTypeNum=2" +
                                     " and ReportNum=" + strUpFileNum;
                        dc.CommandText = strTmpSql;
                        tmpobj = dc.ExecuteScalar();
                        if (tmpobj != null)
                        {
                            ds.Tables["Tbl_JT_tbSROperation_Tech"].Rows[i]["Tbl_Count"] = tmpobj.ToString();
                        }
                        string strTmpLeftCountString = ds.Tables["Tbl_JT_tbSROperation_Tech"].Rows[i]["LEFTSPACECOUNT"].ToString();
                        if (ds.Tables["Tbl_JT_tbSROperation_Tech"].Rows[i]["LEFTSPACECOUNT"].ToString() != null &&
                            ds.Tables["Tbl_JT_tbSROperation_Tech"].Rows[i]["LEFTSPACECOUNT"].ToString() != ""
                            )
                        {
                            string LeftSpaceString = "";
                            for (int iTmp = 0; iTmp < Convert.ToInt32(ds.Tables["Tbl_JT_tbSROperation_Tech"].Rows[i]["LEFTSPACECOUNT"]); iTmp++)
                            {
                                LeftSpaceString = LeftSpaceString + " ";
                            }

                            ds.Tables["Tbl_JT_tbSROperation_Tech"].Rows[i]["STATSFIELDCNAME"] = LeftSpaceString + ds.Tables["Tbl_JT_tbSROperation_Tech"].Rows[i]["STATSFIELDCNAME"];
                        }
                    }
                }
                // The return value is fixed before the finally block runs, so the caller still
                // receives this DataSet reference even though the finally block calls Dispose on
                // it and clears the local.
                return ds;
            }
            catch (Exception ex)
            {
                // Every failure inside the try lands here: a SQL error, a dictionary entry naming
                // a missing column, a bad date cast or a non-numeric space count. The message is
                // passed out and no partial DataSet is returned.
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                // This runs on both success and failure, after the connection was opened, so the
                // command, adapter and connection held by m_UserInfo are always released.
                if (ds != null)
                    ds.Dispose();
                if (dc != null)
                    dc.Dispose();
                dc = null;
                ds = null;
                // The adapter is released through m_UserInfo before the connection is closed, and
                // only then is the local reference cleared.
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }
    }
}
