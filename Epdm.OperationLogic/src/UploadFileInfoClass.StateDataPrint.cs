/*
 * Builds the DataSet that a printed statistics report draws on, for one upload record. The method
 * first checks and normalises the record number, then picks SQL text by statistics year and
 * database type. It then fills the basic-info table, the three record-type-1 data tables, the
 * field catalogue copies and the upload record one after another through one command and adapter.
 * After loading it adds derived columns: a formatted report date, a registered-capital label, and,
 * for the catalogue tables it walks, a Tbl_Count value looked up field by field plus an indented
 * label. Values are looked up with record type 1 for Tbl_ tables, 3 for Tbl_JD_ tables and 2 for
 * Tbl_JT_ tables. On failure it returns null with a message in the out parameter, and after a
 * successful InitConnection the adapter and connection are closed on every exit.
 */
using System;
using System.Data;
using Common;

namespace Epdm.OperationLogic 
{
    /// <summary>
    /// 名称：上报日志类
    /// 创建时间：2008-05-31
    /// </summary>
    public partial class UploadFileInfoClass
    {
        /// <summary>
        /// 读取报表数据（基本情况表,从业人员信息表,财务信息表,经营信息表,技术信息表）
        /// </summary>
        /// <param name="intStatYear">年度</param>
        /// <param name="strUpFileNum"> 上报记录编号</param>
        /// <param name="intSRRecTypeNum">记录类型</param>
        /// <param name="strErrMsg">返回出错信息</param>
        public DataSet ReadStateDataDataSet_Print(int intStatYear, string strUpFileNum, int intSRRecTypeNum, out string strErrMsg)
        {
            // Every exit path sets strErrMsg. It stays empty on success and carries a message
            // whenever null is returned.
            strErrMsg = "";
            // Declared before the try block so the finally block can reach it. It stays null until
            // the DataSet is created, which lets finally skip Dispose when an earlier step throws.
            DataSet dsDataSet = null;
            // The command is created inside the try block and used for both the adapter queries
            // and the per-field scalar lookups, so it must stay alive for the whole load.
            BelralinCommand ccmd = null;
            // The adapter reference is kept here so the finally block can pass it to
            // CloseDbDataAdapter even when a Fill throws partway through.
            BelralinDataAdapter cad = null;

            // The parsed number only validates the input and rebuilds strUpFileNum. The SQL text
            // below uses the string form.
            long lngUpFileNum;
            // The record number is spliced straight into every SQL text below, so it must parse as
            // a long first. A non-numeric value returns null before any connection is opened.
            if (!long.TryParse(strUpFileNum, out lngUpFileNum))
            {
                // This early exit happens before InitConnection, so there is nothing to close and
                // the finally block below is never entered.
                strErrMsg = "上报记录编号无效";
                return null;
            }
            // The parsed value is written back in canonical form, so the SQL text holds only an
            // optional sign and digits. For example " 0042" becomes "42".
            strUpFileNum = lngUpFileNum.ToString();

            // This is the default query for basic company data. RR_Date is selected as an empty
            // string so the column exists and is filled from ReportDate after loading.
            string strSQLSRBasicInfo = "select tbSRBasicInfo.*,"
                + "'' as RR_Date ,"
                + "TBADMINSUBJECTIONDIC.AdminSubjectionName,"
                + "TBECONTYPEDIC.EconTypeName,"
                + "TBPRINCIPALUNITDIC.PrincipalUnitName,"
                + "tbCertTypeDic.CertTypeName,"
                + "tbCertTitleLevelDic.TitleLevelName,"
                + "tbTradeTypeDic.TradeTypeName"
                + " from tbSRBasicInfo tbSRBasicInfo"
                + " left join TBADMINSUBJECTIONDIC   on TBADMINSUBJECTIONDIC.AdminSubjectionNum = tbSRBasicInfo.AdminSubjectionNum"
                + " left join TBPRINCIPALUNITDIC     on TBPRINCIPALUNITDIC.PrincipalUnitNum     = tbSRBasicInfo.PrincipalUnitNum"
                + " left join TBECONTYPEDIC          on TBECONTYPEDIC.EconTypeNum               = tbSRBasicInfo.EconTypeNum"
                + " left join tbCertTypeDic       on tbCertTypeDic.CertTypeNum            = tbSRBasicInfo.CertTypeNum"
                + " left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel       = tbSRBasicInfo.TitleLevel"
                + " left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum          = tbSRBasicInfo.TradeTypeNum where tbSRBasicInfo.ReportNum=" + strUpFileNum;

            // The three data tables are loaded only for SRRecTypeNum=1, the same record type the
            // first group of catalogue loops queries.
            string strSQLSRPeople = "select * from tbSRPeople    where SRRecTypeNum=1 and ReportNum=" + strUpFileNum;
            // Each of these three queries returns whole rows for record type 1. The per-field
            // lookups later query the same rows again, one column at a time.
            string strSQLSROperation = "select * from tbSROperation where SRRecTypeNum=1 and ReportNum=" + strUpFileNum;
            string strSQLSRFinance = "select * from tbSRFinance   where SRRecTypeNum=1 and ReportNum=" + strUpFileNum;

            // Each catalogue query picks the field rows for one source table, ordered by sortnum,
            // which fixes the order the labels appear in. Upper() makes the tablesrcname match
            // case-insensitive.
            string __sqlSRPeople = "select * from TBGOVSTATSFIELD2009DIC as   Tbl_tbSRPeople where Upper(tablesrcname)='TBSRPEOPLE'    order by sortnum asc";
            // The alias here is the same text as the table name given to the matching Fill call.
            // The catalogue table is the same for every group, and only the tablesrcname filter
            // differs.
            string __sqlSROperation = "select * from TBGOVSTATSFIELD2009DIC as   Tbl_tbSROperation where Upper(tablesrcname)='TBSROPERATION'    order by sortnum asc";
            // The TBSROPERATION_TECH group is a separate set of catalogue rows with its own sort
            // order, even though its values are read from tbSROperation.
            string __sqlSROperation_Tech = "select * from TBGOVSTATSFIELD2009DIC as   Tbl_tbSROperation_Tech where Upper(tablesrcname)='TBSROPERATION_TECH'    order by sortnum asc";
            string __sqlSRFinance = "select * from TBGOVSTATSFIELD2009DIC as   Tbl_tbSRFinance where Upper(tablesrcname)='TBSRFINANCE'    order by sortnum asc";
            // The JD and JT queries read the same catalogue rows as the plain ones. They differ
            // only in the DataSet table name, so each period gets its own copy to fill with its
            // own values.
            string __sqlJDSRPeople = "select * from TBGOVSTATSFIELD2009DIC as   Tbl_JD_tbSRPeople where Upper(tablesrcname)='TBSRPEOPLE'    order by sortnum asc";
            // Rows of the Tbl_JD_ copies are later looked up with SRRecTypeNum=3, so these copies
            // show another record type's figures under the same labels.
            string __sqlJDSROperation = "select * from TBGOVSTATSFIELD2009DIC as   Tbl_JD_tbSROperation where Upper(tablesrcname)='TBSROPERATION'    order by sortnum asc";
            string __sqlJDSROperation_Tech = "select * from TBGOVSTATSFIELD2009DIC as   Tbl_JD_tbSROperation_Tech where Upper(tablesrcname)='TBSROPERATION_TECH'    order by sortnum asc";
            string __sqlJDSRFinance = "select * from TBGOVSTATSFIELD2009DIC as   Tbl_JD_tbSRFinance where Upper(tablesrcname)='TBSRFINANCE'    order by sortnum asc";
            // Rows of the Tbl_JT_ copies are later looked up with SRRecTypeNum=2.
            string __sqlJTSRPeople = "select * from TBGOVSTATSFIELD2009DIC as   Tbl_JT_tbSRPeople where Upper(tablesrcname)='TBSRPEOPLE'    order by sortnum asc";
            string __sqlJTSROperation = "select * from TBGOVSTATSFIELD2009DIC as   Tbl_JT_tbSROperation where Upper(tablesrcname)='TBSROPERATION'    order by sortnum asc";
            string __sqlJTSROperation_Tech = "select * from TBGOVSTATSFIELD2009DIC as   Tbl_JT_tbSROperation_Tech where Upper(tablesrcname)='TBSROPERATION_TECH'    order by sortnum asc";
            string __sqlJTSRFinance = "select * from TBGOVSTATSFIELD2009DIC as   Tbl_JT_tbSRFinance where Upper(tablesrcname)='TBSRFINANCE'    order by sortnum asc";

            // Years 2011 and later use the 2011 field catalogue, and every earlier year uses the
            // 2009 one. The year is compared only here, so it does not affect which report rows
            // are read.
            if (intStatYear >= 2011)
            {
                // Replace swaps only the table name. The alias, filter and ordering of each query
                // stay unchanged.
                __sqlSRPeople = __sqlSRPeople.Replace("TBGOVSTATSFIELD2009DIC", "TBGOVSTATSFIELD2011DIC");
                __sqlSROperation = __sqlSROperation.Replace("TBGOVSTATSFIELD2009DIC", "TBGOVSTATSFIELD2011DIC");
                __sqlSROperation_Tech = __sqlSROperation_Tech.Replace("TBGOVSTATSFIELD2009DIC", "TBGOVSTATSFIELD2011DIC");
                __sqlSRFinance = __sqlSRFinance.Replace("TBGOVSTATSFIELD2009DIC", "TBGOVSTATSFIELD2011DIC");
                // The JD and JT copies switch as well, so all three groups share one catalogue
                // year. For 2010 every query keeps the 2009 table, and for 2011 or 2012 every
                // query uses the 2011 table.
                __sqlJDSRPeople = __sqlJDSRPeople.Replace("TBGOVSTATSFIELD2009DIC", "TBGOVSTATSFIELD2011DIC");
                __sqlJDSROperation = __sqlJDSROperation.Replace("TBGOVSTATSFIELD2009DIC", "TBGOVSTATSFIELD2011DIC");
                __sqlJDSROperation_Tech = __sqlJDSROperation_Tech.Replace("TBGOVSTATSFIELD2009DIC", "TBGOVSTATSFIELD2011DIC");
                __sqlJDSRFinance = __sqlJDSRFinance.Replace("TBGOVSTATSFIELD2009DIC", "TBGOVSTATSFIELD2011DIC");
                __sqlJTSRPeople = __sqlJTSRPeople.Replace("TBGOVSTATSFIELD2009DIC", "TBGOVSTATSFIELD2011DIC");
                __sqlJTSROperation = __sqlJTSROperation.Replace("TBGOVSTATSFIELD2009DIC", "TBGOVSTATSFIELD2011DIC");
                __sqlJTSROperation_Tech = __sqlJTSROperation_Tech.Replace("TBGOVSTATSFIELD2009DIC", "TBGOVSTATSFIELD2011DIC");
                __sqlJTSRFinance = __sqlJTSRFinance.Replace("TBGOVSTATSFIELD2009DIC", "TBGOVSTATSFIELD2011DIC");
            }
            // statdate_des exposes the year of CreateDate as a separate column of the upload
            // record.
            string __added = "select *,year(CreateDate) as   statdate_des  from tbUpFile   where  UpFileNum=" + strUpFileNum;
            // SQLite has no year() function, so strftime('%Y', ...) is used instead. It yields the
            // year as text, for example "2010".
            if (m_UserInfo.DataType == DatabaseType.SQLite)
                __added = "select *,strftime('%Y',CreateDate) as   statdate_des  from tbUpFile   where  UpFileNum=" + strUpFileNum;

            // For this database type the basic-info query also returns Report_Date and builds
            // RR_Date in SQL. The loop after loading still overwrites RR_Date wherever ReportDate
            // is present.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                // Access needs each additional join wrapped in parentheses, hence the nesting.
                // Year, Month and Day are joined with & and no zero padding, so 2010-03-05 would
                // give 2010年3月5日 here. The loop after loading replaces that with the padded
                // 2010年03月05日.
                strSQLSRBasicInfo = "select tbSRBasicInfo.*,"
                + "Format(ReportDate,'yyyy-mm-dd') as Report_Date,"
                + "(Year(ReportDate) & '年' & Month(ReportDate) & '月' & Day(ReportDate) & '日') as RR_Date ,"
                + "TBADMINSUBJECTIONDIC.AdminSubjectionName,"
                + "TBECONTYPEDIC.EconTypeName,"
                + "TBPRINCIPALUNITDIC.PrincipalUnitName,"
                + "tbCertTypeDic.CertTypeName,"
                + "tbCertTitleLevelDic.TitleLevelName,"
                + "tbTradeTypeDic.TradeTypeName"
                + " from (((((tbSRBasicInfo"
                + " left join TBADMINSUBJECTIONDIC   on TBADMINSUBJECTIONDIC.AdminSubjectionNum = tbSRBasicInfo.AdminSubjectionNum)"
                + " left join TBPRINCIPALUNITDIC     on TBPRINCIPALUNITDIC.PrincipalUnitNum     = tbSRBasicInfo.PrincipalUnitNum)"
                + " left join TBECONTYPEDIC          on TBECONTYPEDIC.EconTypeNum               = tbSRBasicInfo.EconTypeNum)"
                + " left join tbCertTypeDic       on tbCertTypeDic.CertTypeNum            = tbSRBasicInfo.CertTypeNum)"
                + " left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel       = tbSRBasicInfo.TitleLevel)"
                + " left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum          = tbSRBasicInfo.TradeTypeNum where tbSRBasicInfo.ReportNum=" + strUpFileNum;
            }
            ///[初始化数据库连接]
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                // InitConnection has already written its own message into strErrMsg. Returning
                // here, before the try block, means the finally cleanup does not run, because no
                // command or adapter exists yet.
                return null;
            }

            try
            {
                // One command and one adapter serve every query. Each step only replaces the
                // command text, so these steps run one after another, and each Fill must finish
                // before the text is changed again.
                ccmd = m_UserInfo.CreateCommand();
                //基本情况表
                ccmd.CommandText = strSQLSRBasicInfo;
                // The adapter is built around ccmd. Later steps change the query either through
                // cad.SelectCommand or through ccmd directly.
                cad = m_UserInfo.CreateDataAdapter(ccmd);
                // The DataSet is created only after the command and adapter. If either creation
                // throws, dsDataSet is still null and finally skips its Dispose.
                dsDataSet = new DataSet();
                // This Fill creates the tbSRBasicInfo table. Every later access to that table by
                // name depends on it having run first.
                m_UserInfo.DataAdapterFill(cad, dsDataSet, "tbSRBasicInfo");

                // Every row matched by ReportNum is processed here, not just the first.
                // RegPrinName further down looks only at row 0.
                foreach (DataRow dr in dsDataSet.Tables["tbSRBasicInfo"].Rows)
                {
                    // A null ReportDate leaves RR_Date as loaded, either the empty string or the
                    // SQL-built value. For example, 2010-03-05 becomes "2010年03月05日".
                    if (dr["ReportDate"] != System.DBNull.Value)
                    {
                        // The cast expects a DateTime. A ReportDate of any other type throws, and
                        // the catch turns that into a null result. The custom format always pads
                        // month and day to two digits.
                        dr["RR_Date"] = ((DateTime)dr["ReportDate"]).ToString("yyyy年MM月dd日");
                    }

                }

                //从业人员信息表
                cad.SelectCommand.CommandText = strSQLSRPeople;
                // The later code reaches each table by the name given here, so renaming one means
                // changing every matching lookup too.
                m_UserInfo.DataAdapterFill(cad, dsDataSet, "tbSRPeople");

                //经营信息表
                cad.SelectCommand.CommandText = strSQLSROperation;
                // Only record type 1 is loaded as whole rows. Operation figures for types 3 and 2
                // reach the DataSet only field by field, in the JD and JT loops.
                m_UserInfo.DataAdapterFill(cad, dsDataSet, "tbSROperation");


                //财务信息表
                cad.SelectCommand.CommandText = strSQLSRFinance;
                // Finance figures for types 3 and 2 are never loaded as rows. They appear only as
                // Tbl_Count values in the JD and JT finance loops.
                m_UserInfo.DataAdapterFill(cad, dsDataSet, "tbSRFinance");

                // 财务  从业
                #region
                cad.SelectCommand.CommandText = __sqlSRPeople;
                // The catalogue copies must be filled before the label loops below, because those
                // loops add Tbl_Count to these tables and index their rows by position.
                m_UserInfo.DataAdapterFill(cad, dsDataSet, "Tbl_tbSRPeople");

                //经营信息表
                cad.SelectCommand.CommandText = __sqlSROperation;
                // The STATSFIELDENAME values of this group are later used as columns of
                // tbSROperation, so each must name a column of that table.
                m_UserInfo.DataAdapterFill(cad, dsDataSet, "Tbl_tbSROperation");
                //技术经营信息表
                cad.SelectCommand.CommandText = __sqlSROperation_Tech;
                // This copy uses the TBSROPERATION_TECH filter. Its STATSFIELDENAME values must
                // also be columns of tbSROperation, since that is where its lookups go.
                m_UserInfo.DataAdapterFill(cad, dsDataSet, "Tbl_tbSROperation_Tech");

                //财务信息表
                cad.SelectCommand.CommandText = __sqlSRFinance;
                // Finance catalogue names must be columns of tbSRFinance for the type 1 lookups to
                // succeed.
                m_UserInfo.DataAdapterFill(cad, dsDataSet, "Tbl_tbSRFinance");

                //季度
                cad.SelectCommand.CommandText = __sqlJDSRPeople;
                // From here the same four catalogue groups are loaded again under Tbl_JD_ names.
                // This gives separate rows whose Tbl_Count and indented labels do not interfere
                // with the Tbl_ copies.
                m_UserInfo.DataAdapterFill(cad, dsDataSet, "Tbl_JD_tbSRPeople");

                //经营信息表
                cad.SelectCommand.CommandText = __sqlJDSROperation;
                m_UserInfo.DataAdapterFill(cad, dsDataSet, "Tbl_JD_tbSROperation");
                //技术经营信息表
                cad.SelectCommand.CommandText = __sqlJDSROperation_Tech;
                m_UserInfo.DataAdapterFill(cad, dsDataSet, "Tbl_JD_tbSROperation_Tech");

                //财务信息表
                cad.SelectCommand.CommandText = __sqlJDSRFinance;
                m_UserInfo.DataAdapterFill(cad, dsDataSet, "Tbl_JD_tbSRFinance");

                //年度汇总
                cad.SelectCommand.CommandText = __sqlJTSRPeople;
                // The Tbl_JT_ copies follow the same pattern, and their Tbl_Count values come from
                // SRRecTypeNum=2 rows.
                m_UserInfo.DataAdapterFill(cad, dsDataSet, "Tbl_JT_tbSRPeople");

                //经营信息表
                cad.SelectCommand.CommandText = __sqlJTSROperation;
                m_UserInfo.DataAdapterFill(cad, dsDataSet, "Tbl_JT_tbSROperation");
                //技术经营信息表
                cad.SelectCommand.CommandText = __sqlJTSROperation_Tech;
                m_UserInfo.DataAdapterFill(cad, dsDataSet, "Tbl_JT_tbSROperation_Tech");

                //财务信息表
                cad.SelectCommand.CommandText = __sqlJTSRFinance;
                // After this Fill all twelve catalogue copies are in the DataSet, each with the
                // columns of the catalogue table and no Tbl_Count column yet.
                m_UserInfo.DataAdapterFill(cad, dsDataSet, "Tbl_JT_tbSRFinance");


                #endregion


                //上报记录
                cad.SelectCommand.CommandText = __added;
                // The upload record is stored as tbStatReport even though it is read from
                // tbUpFile, so code that uses the result must look it up under tbStatReport.
                m_UserInfo.DataAdapterFill(cad, dsDataSet, "tbStatReport");


                // RegPrinName is added to the table even when it has no rows, so the column always
                // exists for the report layout.
                dsDataSet.Tables["tbSRBasicInfo"].Columns.Add("RegPrinName", typeof(string));

                // The row count check keeps Rows[0] from throwing when no tbSRBasicInfo row
                // matches the record number.
                if (dsDataSet.Tables["tbSRBasicInfo"].Rows.Count > 0)
                {
                    // Only the first row is used, and only when both parts are non-null. For
                    // example, RegPrin 500 with unit name X gives "500万X". Otherwise the cell
                    // stays null.
                    if (dsDataSet.Tables["tbSRBasicInfo"].Rows[0]["RegPrin"] != System.DBNull.Value && dsDataSet.Tables["tbSRBasicInfo"].Rows[0]["PrincipalUnitName"] != System.DBNull.Value)
                    {
                        // Both parts are turned into text with ToString, so the number part
                        // follows however the stored RegPrin value formats itself.
                        dsDataSet.Tables["tbSRBasicInfo"].Rows[0]["RegPrinName"] = dsDataSet.Tables["tbSRBasicInfo"].Rows[0]["RegPrin"].ToString() + "万" + dsDataSet.Tables["tbSRBasicInfo"].Rows[0]["PrincipalUnitName"].ToString();

                    }
                }


                // __sql and objResult are reused by every lookup loop below. Each iteration
                // overwrites both before reading them.
                string __sql = "";
                object objResult = null;

                //--从业人员信息表
                dsDataSet.Tables["Tbl_tbSRPeople"].Columns.Add("Tbl_Count", typeof(string));
                // The column is added before this check, so an empty catalogue table still gets
                // Tbl_Count.
                if (dsDataSet.Tables["Tbl_tbSRPeople"].Rows.Count > 0)
                {

                    // Rows are visited in the sortnum order they were loaded in. Each row is
                    // changed in place, so the label and its value stay on the same catalogue row.
                    for (int intk = 0; intk < dsDataSet.Tables["Tbl_tbSRPeople"].Rows.Count; intk++)
                    {
                        // STATSFIELDENAME is used as the column name of the source table. Each
                        // catalogue row therefore costs one scalar query, and a name that is not a
                        // column of tbSRPeople throws and ends the whole load.
                        __sql = "select "
                                + dsDataSet.Tables["Tbl_tbSRPeople"].Rows[intk]["STATSFIELDENAME"]
                                + " from   tbSRPeople  where    SRRecTypeNum=1 and ReportNum=" + strUpFileNum;
                        // The scalar lookups set ccmd.CommandText directly. They run only after
                        // all Fills have finished, so no adapter query still needs the old text.
                        ccmd.CommandText = __sql;
                        // ExecuteScalar returns the first column of the first row. If several
                        // tbSRPeople rows share this ReportNum and record type, only the first
                        // one's value is shown. With no matching row it returns null.
                        objResult = ccmd.ExecuteScalar();

                        // This sets the figure for SRRecTypeNum=1. If the stored value is DBNull,
                        // ToString gives an empty string.
                        if (objResult != null)
                            dsDataSet.Tables["Tbl_tbSRPeople"].Rows[intk]["Tbl_Count"] = objResult.ToString();

                        string __LeftSpaceCount = dsDataSet.Tables["Tbl_tbSRPeople"].Rows[intk]["LEFTSPACECOUNT"].ToString();
                        // A DBNull LEFTSPACECOUNT turns into an empty string through ToString, so
                        // no indent is applied. The null comparison is never true, because
                        // ToString does not return null here.
                        if (dsDataSet.Tables["Tbl_tbSRPeople"].Rows[intk]["LEFTSPACECOUNT"].ToString() != null
                            && dsDataSet.Tables["Tbl_tbSRPeople"].Rows[intk]["LEFTSPACECOUNT"].ToString() != "")
                        {
                            // A fresh prefix is built for each catalogue row, so an indent never
                            // carries over from one row to the next.
                            string __left = "";
                            // The label is prefixed with that many spaces. For example, 3 with
                            // "其中" gives "   其中". A count of zero or less adds nothing, and a
                            // non-numeric value throws.
                            for (int intj = 0; intj < Convert.ToInt32(dsDataSet.Tables["Tbl_tbSRPeople"].Rows[intk]["LEFTSPACECOUNT"]); intj++)
                            {
                                // One space is added per unit of LEFTSPACECOUNT. The
                                // Convert.ToInt32 in the loop condition is evaluated again on
                                // every pass but gives the same count.
                                __left += " ";
                            }
                            // The indent is written only into the DataSet copy. The catalogue
                            // table in the database keeps its unindented label, so each new call
                            // starts again from the stored text.
                            dsDataSet.Tables["Tbl_tbSRPeople"].Rows[intk]["STATSFIELDCNAME"] =
                                __left + dsDataSet.Tables["Tbl_tbSRPeople"].Rows[intk]["STATSFIELDCNAME"];

                        }
                    }
                }

                //经营信息表
                dsDataSet.Tables["Tbl_tbSROperation"].Columns.Add("Tbl_Count", typeof(string));

                // The operation catalogue goes through the same steps as the people block: add
                // Tbl_Count, look up each field, then indent the label.
                if (dsDataSet.Tables["Tbl_tbSROperation"].Rows.Count > 0)
                {

                    for (int intk = 0; intk < dsDataSet.Tables["Tbl_tbSROperation"].Rows.Count; intk++)
                    {
                        // The operation fields for record type 1 come from tbSROperation, using
                        // the same column-per-row lookup.
                        __sql = "select "
                                + dsDataSet.Tables["Tbl_tbSROperation"].Rows[intk]["STATSFIELDENAME"]
                                + " from   tbSROperation  where    SRRecTypeNum=1 and ReportNum=" + strUpFileNum;
                        ccmd.CommandText = __sql;
                        // Each catalogue row costs a separate round trip, so the number of queries
                        // grows with the size of the operation catalogue.
                        objResult = ccmd.ExecuteScalar();

                        if (objResult != null)
                            dsDataSet.Tables["Tbl_tbSROperation"].Rows[intk]["Tbl_Count"] = objResult.ToString();

                        string __LeftSpaceCount = dsDataSet.Tables["Tbl_tbSROperation"].Rows[intk]["LEFTSPACECOUNT"].ToString();
                        if (dsDataSet.Tables["Tbl_tbSROperation"].Rows[intk]["LEFTSPACECOUNT"].ToString() != null
                            && dsDataSet.Tables["Tbl_tbSROperation"].Rows[intk]["LEFTSPACECOUNT"].ToString() != "")
                        {
                            string __left = "";
                            for (int intj = 0; intj < Convert.ToInt32(dsDataSet.Tables["Tbl_tbSROperation"].Rows[intk]["LEFTSPACECOUNT"]); intj++)
                            {
                                __left += " ";
                            }
                            dsDataSet.Tables["Tbl_tbSROperation"].Rows[intk]["STATSFIELDCNAME"] =
                                __left + dsDataSet.Tables["Tbl_tbSROperation"].Rows[intk]["STATSFIELDCNAME"];

                        }
                    }
                }

                //财务信息表
                dsDataSet.Tables["Tbl_tbSRFinance"].Columns.Add("Tbl_Count", typeof(string));

                // Finance catalogue rows for record type 1 go through the same add, look-up and
                // indent sequence.
                if (dsDataSet.Tables["Tbl_tbSRFinance"].Rows.Count > 0)
                {

                    for (int intk = 0; intk < dsDataSet.Tables["Tbl_tbSRFinance"].Rows.Count; intk++)
                    {
                        // The finance fields for record type 1 come from tbSRFinance.
                        __sql = "select "
                                + dsDataSet.Tables["Tbl_tbSRFinance"].Rows[intk]["STATSFIELDENAME"]
                                + " from   tbSRFinance  where    SRRecTypeNum=1 and ReportNum=" + strUpFileNum;
                        ccmd.CommandText = __sql;
                        objResult = ccmd.ExecuteScalar();
                        if (objResult != null)
                            dsDataSet.Tables["Tbl_tbSRFinance"].Rows[intk]["Tbl_Count"] = objResult.ToString();

                        string __LeftSpaceCount = dsDataSet.Tables["Tbl_tbSRFinance"].Rows[intk]["LEFTSPACECOUNT"].ToString();
                        if (dsDataSet.Tables["Tbl_tbSRFinance"].Rows[intk]["LEFTSPACECOUNT"].ToString() != null
                            && dsDataSet.Tables["Tbl_tbSRFinance"].Rows[intk]["LEFTSPACECOUNT"].ToString() != "")
                        {
                            string __left = "";
                            for (int intj = 0; intj < Convert.ToInt32(dsDataSet.Tables["Tbl_tbSRFinance"].Rows[intk]["LEFTSPACECOUNT"]); intj++)
                            {
                                __left += " ";
                            }
                            dsDataSet.Tables["Tbl_tbSRFinance"].Rows[intk]["STATSFIELDCNAME"] =
                                __left + dsDataSet.Tables["Tbl_tbSRFinance"].Rows[intk]["STATSFIELDCNAME"];

                        }
                    }
                }

                // 技术
                dsDataSet.Tables["Tbl_tbSROperation_Tech"].Columns.Add("Tbl_Count", typeof(string));

                // The technology block keeps its own catalogue table, so its labels and values
                // stay apart from Tbl_tbSROperation even though both read tbSROperation.
                if (dsDataSet.Tables["Tbl_tbSROperation_Tech"].Rows.Count > 0)
                {

                    for (int intk = 0; intk < dsDataSet.Tables["Tbl_tbSROperation_Tech"].Rows.Count; intk++)
                    {
                        // Technology fields have their own catalogue group but are read from
                        // tbSROperation, not from a separate table.
                        __sql = "select "
                                + dsDataSet.Tables["Tbl_tbSROperation_Tech"].Rows[intk]["STATSFIELDENAME"]
                                + " from   tbSROperation   where    SRRecTypeNum=1 and ReportNum=" + strUpFileNum;
                        ccmd.CommandText = __sql;
                        objResult = ccmd.ExecuteScalar();
                        // When no matching row exists, ExecuteScalar returns null and Tbl_Count
                        // stays DBNull. The label is still indented.
                        if (objResult != null)
                        {
                            dsDataSet.Tables["Tbl_tbSROperation_Tech"].Rows[intk]["Tbl_Count"] = objResult.ToString();
                        }

                        string __LeftSpaceCount = dsDataSet.Tables["Tbl_tbSROperation_Tech"].Rows[intk]["LEFTSPACECOUNT"].ToString();
                        if (dsDataSet.Tables["Tbl_tbSROperation_Tech"].Rows[intk]["LEFTSPACECOUNT"].ToString() != null
                            && dsDataSet.Tables["Tbl_tbSROperation_Tech"].Rows[intk]["LEFTSPACECOUNT"].ToString() != "")
                        {
                            string __left = "";
                            // For example, LEFTSPACECOUNT 2 and label X give the label "  X", and
                            // 0 leaves the label unchanged.
                            for (int intj = 0; intj < Convert.ToInt32(dsDataSet.Tables["Tbl_tbSROperation_Tech"].Rows[intk]["LEFTSPACECOUNT"]); intj++)
                            {
                                __left += " ";
                            }
                            dsDataSet.Tables["Tbl_tbSROperation_Tech"].Rows[intk]["STATSFIELDCNAME"] =
                                __left + dsDataSet.Tables["Tbl_tbSROperation_Tech"].Rows[intk]["STATSFIELDCNAME"];

                        }
                    }
                }


                //季度
                // 经营信息表

                dsDataSet.Tables["Tbl_JD_tbSROperation"].Columns.Add("Tbl_Count", typeof(string));

                // The Tbl_JD_ operation copy reads SRRecTypeNum=3, so its Tbl_Count shows type 3
                // figures for the same fields that Tbl_tbSROperation lists.
                if (dsDataSet.Tables["Tbl_JD_tbSROperation"].Rows.Count > 0)
                {

                    for (int intk = 0; intk < dsDataSet.Tables["Tbl_JD_tbSROperation"].Rows.Count; intk++)
                    {
                        // Only the record type in the filter differs from the type 1 lookup. The
                        // source table and the column taken from STATSFIELDENAME are the same.
                        __sql = "select "
                                + dsDataSet.Tables["Tbl_JD_tbSROperation"].Rows[intk]["STATSFIELDENAME"]
                                + " from   tbSROperation  where    SRRecTypeNum=3 and ReportNum=" + strUpFileNum;
                        ccmd.CommandText = __sql;
                        objResult = ccmd.ExecuteScalar();
                        if (objResult != null)
                        {
                            dsDataSet.Tables["Tbl_JD_tbSROperation"].Rows[intk]["Tbl_Count"] = objResult.ToString();
                        }

                        string __LeftSpaceCount = dsDataSet.Tables["Tbl_JD_tbSROperation"].Rows[intk]["LEFTSPACECOUNT"].ToString();
                        if (dsDataSet.Tables["Tbl_JD_tbSROperation"].Rows[intk]["LEFTSPACECOUNT"].ToString() != null
                            && dsDataSet.Tables["Tbl_JD_tbSROperation"].Rows[intk]["LEFTSPACECOUNT"].ToString() != "")
                        {
                            string __left = "";
                            for (int intj = 0; intj < Convert.ToInt32(dsDataSet.Tables["Tbl_JD_tbSROperation"].Rows[intk]["LEFTSPACECOUNT"]); intj++)
                            {
                                __left += " ";
                            }
                            dsDataSet.Tables["Tbl_JD_tbSROperation"].Rows[intk]["STATSFIELDCNAME"] =
                                __left + dsDataSet.Tables["Tbl_JD_tbSROperation"].Rows[intk]["STATSFIELDCNAME"];

                        }
                    }
                }
                // 财务信息表
                dsDataSet.Tables["Tbl_JD_tbSRFinance"].Columns.Add("Tbl_Count", typeof(string));

                // The Tbl_JD_ finance copy takes its values from tbSRFinance rows with
                // SRRecTypeNum=3.
                if (dsDataSet.Tables["Tbl_JD_tbSRFinance"].Rows.Count > 0)
                {

                    for (int intk = 0; intk < dsDataSet.Tables["Tbl_JD_tbSRFinance"].Rows.Count; intk++)
                    {
                        __sql = "select "
                                + dsDataSet.Tables["Tbl_JD_tbSRFinance"].Rows[intk]["STATSFIELDENAME"]
                                + " from   tbSRFinance  where    SRRecTypeNum=3 and ReportNum=" + strUpFileNum;
                        ccmd.CommandText = __sql;
                        objResult = ccmd.ExecuteScalar();
                        if (objResult != null)
                        {
                            dsDataSet.Tables["Tbl_JD_tbSRFinance"].Rows[intk]["Tbl_Count"] = objResult.ToString();
                        }
                        string __LeftSpaceCount = dsDataSet.Tables["Tbl_JD_tbSRFinance"].Rows[intk]["LEFTSPACECOUNT"].ToString();
                        if (dsDataSet.Tables["Tbl_JD_tbSRFinance"].Rows[intk]["LEFTSPACECOUNT"].ToString() != null
                            && dsDataSet.Tables["Tbl_JD_tbSRFinance"].Rows[intk]["LEFTSPACECOUNT"].ToString() != "")
                        {
                            string __left = "";
                            for (int intj = 0; intj < Convert.ToInt32(dsDataSet.Tables["Tbl_JD_tbSRFinance"].Rows[intk]["LEFTSPACECOUNT"]); intj++)
                            {
                                __left += " ";
                            }
                            dsDataSet.Tables["Tbl_JD_tbSRFinance"].Rows[intk]["STATSFIELDCNAME"] =
                                __left + dsDataSet.Tables["Tbl_JD_tbSRFinance"].Rows[intk]["STATSFIELDCNAME"];

                        }
                    }
                }
                //--技术
                dsDataSet.Tables["Tbl_JD_tbSROperation_Tech"].Columns.Add("Tbl_Count", typeof(string));

                // Tbl_JD_ technology fields are read from tbSROperation with SRRecTypeNum=3.
                if (dsDataSet.Tables["Tbl_JD_tbSROperation_Tech"].Rows.Count > 0)
                {

                    for (int intk = 0; intk < dsDataSet.Tables["Tbl_JD_tbSROperation_Tech"].Rows.Count; intk++)
                    {
                        __sql = "select "
                                + dsDataSet.Tables["Tbl_JD_tbSROperation_Tech"].Rows[intk]["STATSFIELDENAME"]
                                + " from   tbSROperation   where    SRRecTypeNum=3 and ReportNum=" + strUpFileNum;
                        ccmd.CommandText = __sql;
                        objResult = ccmd.ExecuteScalar();
                        if (objResult != null)
                            dsDataSet.Tables["Tbl_JD_tbSROperation_Tech"].Rows[intk]["Tbl_Count"] = objResult.ToString();
                        string __LeftSpaceCount = dsDataSet.Tables["Tbl_JD_tbSROperation_Tech"].Rows[intk]["LEFTSPACECOUNT"].ToString();
                        if (dsDataSet.Tables["Tbl_JD_tbSROperation_Tech"].Rows[intk]["LEFTSPACECOUNT"].ToString() != null
                            && dsDataSet.Tables["Tbl_JD_tbSROperation_Tech"].Rows[intk]["LEFTSPACECOUNT"].ToString() != "")
                        {
                            string __left = "";
                            for (int intj = 0; intj < Convert.ToInt32(dsDataSet.Tables["Tbl_JD_tbSROperation_Tech"].Rows[intk]["LEFTSPACECOUNT"]); intj++)
                            {
                                __left += " ";
                            }
                            dsDataSet.Tables["Tbl_JD_tbSROperation_Tech"].Rows[intk]["STATSFIELDCNAME"] =
                                __left + dsDataSet.Tables["Tbl_JD_tbSROperation_Tech"].Rows[intk]["STATSFIELDCNAME"];

                        }
                    }
                }

                //--从业人员信息表 年度

                dsDataSet.Tables["Tbl_JT_tbSRPeople"].Columns.Add("Tbl_Count", typeof(string));

                // The Tbl_JT_ blocks repeat the same steps with SRRecTypeNum=2, starting with the
                // people catalogue read from tbSRPeople.
                if (dsDataSet.Tables["Tbl_JT_tbSRPeople"].Rows.Count > 0)
                {

                    for (int intk = 0; intk < dsDataSet.Tables["Tbl_JT_tbSRPeople"].Rows.Count; intk++)
                    {
                        __sql = "select "
                                + dsDataSet.Tables["Tbl_JT_tbSRPeople"].Rows[intk]["STATSFIELDENAME"]
                                + " from   tbSRPeople  where    SRRecTypeNum=2 and ReportNum=" + strUpFileNum;
                        ccmd.CommandText = __sql;
                        objResult = ccmd.ExecuteScalar();
                        if (objResult != null)
                            dsDataSet.Tables["Tbl_JT_tbSRPeople"].Rows[intk]["Tbl_Count"] = objResult.ToString();
                        string __LeftSpaceCount = dsDataSet.Tables["Tbl_JT_tbSRPeople"].Rows[intk]["LEFTSPACECOUNT"].ToString();
                        if (dsDataSet.Tables["Tbl_JT_tbSRPeople"].Rows[intk]["LEFTSPACECOUNT"].ToString() != null
                            && dsDataSet.Tables["Tbl_JT_tbSRPeople"].Rows[intk]["LEFTSPACECOUNT"].ToString() != "")
                        {
                            string __left = "";
                            for (int intj = 0; intj < Convert.ToInt32(dsDataSet.Tables["Tbl_JT_tbSRPeople"].Rows[intk]["LEFTSPACECOUNT"]); intj++)
                            {
                                __left += " ";
                            }
                            dsDataSet.Tables["Tbl_JT_tbSRPeople"].Rows[intk]["STATSFIELDCNAME"] =
                                __left + dsDataSet.Tables["Tbl_JT_tbSRPeople"].Rows[intk]["STATSFIELDCNAME"];

                        }
                    }
                }

                // 经营信息表

                dsDataSet.Tables["Tbl_JT_tbSROperation"].Columns.Add("Tbl_Count", typeof(string));

                // Tbl_JT_ operation values come from tbSROperation rows with SRRecTypeNum=2.
                if (dsDataSet.Tables["Tbl_JT_tbSROperation"].Rows.Count > 0)
                {

                    for (int intk = 0; intk < dsDataSet.Tables["Tbl_JT_tbSROperation"].Rows.Count; intk++)
                    {
                        __sql = "select "
                                + dsDataSet.Tables["Tbl_JT_tbSROperation"].Rows[intk]["STATSFIELDENAME"]
                                + " from   tbSROperation  where    SRRecTypeNum=2 and ReportNum=" + strUpFileNum;
                        ccmd.CommandText = __sql;
                        // With no type 2 row for this record, every lookup here returns null. The
                        // whole Tbl_Count column then stays DBNull, while the labels are still
                        // indented.
                        objResult = ccmd.ExecuteScalar();
                        if (objResult != null)
                            dsDataSet.Tables["Tbl_JT_tbSROperation"].Rows[intk]["Tbl_Count"] = objResult.ToString();
                        string __LeftSpaceCount = dsDataSet.Tables["Tbl_JT_tbSROperation"].Rows[intk]["LEFTSPACECOUNT"].ToString();
                        if (dsDataSet.Tables["Tbl_JT_tbSROperation"].Rows[intk]["LEFTSPACECOUNT"].ToString() != null
                            && dsDataSet.Tables["Tbl_JT_tbSROperation"].Rows[intk]["LEFTSPACECOUNT"].ToString() != "")
                        {
                            string __left = "";
                            for (int intj = 0; intj < Convert.ToInt32(dsDataSet.Tables["Tbl_JT_tbSROperation"].Rows[intk]["LEFTSPACECOUNT"]); intj++)
                            {
                                __left += " ";
                            }
                            dsDataSet.Tables["Tbl_JT_tbSROperation"].Rows[intk]["STATSFIELDCNAME"] =
                                __left + dsDataSet.Tables["Tbl_JT_tbSROperation"].Rows[intk]["STATSFIELDCNAME"];

                        }
                    }
                }
                // 财务信息表
                dsDataSet.Tables["Tbl_JT_tbSRFinance"].Columns.Add("Tbl_Count", typeof(string));

                // Tbl_JT_ finance values come from tbSRFinance rows with SRRecTypeNum=2.
                if (dsDataSet.Tables["Tbl_JT_tbSRFinance"].Rows.Count > 0)
                {

                    for (int intk = 0; intk < dsDataSet.Tables["Tbl_JT_tbSRFinance"].Rows.Count; intk++)
                    {
                        __sql = "select "
                                + dsDataSet.Tables["Tbl_JT_tbSRFinance"].Rows[intk]["STATSFIELDENAME"]
                                + " from   tbSRFinance  where    SRRecTypeNum=2 and ReportNum=" + strUpFileNum;
                        ccmd.CommandText = __sql;
                        objResult = ccmd.ExecuteScalar();
                        if (objResult != null)
                            dsDataSet.Tables["Tbl_JT_tbSRFinance"].Rows[intk]["Tbl_Count"] = objResult.ToString();
                        string __LeftSpaceCount = dsDataSet.Tables["Tbl_JT_tbSRFinance"].Rows[intk]["LEFTSPACECOUNT"].ToString();
                        if (dsDataSet.Tables["Tbl_JT_tbSRFinance"].Rows[intk]["LEFTSPACECOUNT"].ToString() != null
                            && dsDataSet.Tables["Tbl_JT_tbSRFinance"].Rows[intk]["LEFTSPACECOUNT"].ToString() != "")
                        {
                            string __left = "";
                            for (int intj = 0; intj < Convert.ToInt32(dsDataSet.Tables["Tbl_JT_tbSRFinance"].Rows[intk]["LEFTSPACECOUNT"]); intj++)
                            {
                                __left += " ";
                            }
                            dsDataSet.Tables["Tbl_JT_tbSRFinance"].Rows[intk]["STATSFIELDCNAME"] =
                                __left + dsDataSet.Tables["Tbl_JT_tbSRFinance"].Rows[intk]["STATSFIELDCNAME"];

                        }
                    }
                }

                //--技术
                dsDataSet.Tables["Tbl_JT_tbSROperation_Tech"].Columns.Add("Tbl_Count", typeof(string));

                // This last block fills the Tbl_JT_ technology copy from tbSROperation rows with
                // SRRecTypeNum=2. Once it completes, the DataSet is returned.
                if (dsDataSet.Tables["Tbl_JT_tbSROperation_Tech"].Rows.Count > 0)
                {

                    for (int intk = 0; intk < dsDataSet.Tables["Tbl_JT_tbSROperation_Tech"].Rows.Count; intk++)
                    {
                        __sql = "select "
                                + dsDataSet.Tables["Tbl_JT_tbSROperation_Tech"].Rows[intk]["STATSFIELDENAME"]
                                + " from   tbSROperation   where    SRRecTypeNum=2 and ReportNum=" + strUpFileNum;
                        ccmd.CommandText = __sql;
                        objResult = ccmd.ExecuteScalar();
                        if (objResult != null)
                            dsDataSet.Tables["Tbl_JT_tbSROperation_Tech"].Rows[intk]["Tbl_Count"] = objResult.ToString();
                        string __LeftSpaceCount = dsDataSet.Tables["Tbl_JT_tbSROperation_Tech"].Rows[intk]["LEFTSPACECOUNT"].ToString();
                        if (dsDataSet.Tables["Tbl_JT_tbSROperation_Tech"].Rows[intk]["LEFTSPACECOUNT"].ToString() != null
                            && dsDataSet.Tables["Tbl_JT_tbSROperation_Tech"].Rows[intk]["LEFTSPACECOUNT"].ToString() != "")
                        {
                            string __left = "";
                            for (int intj = 0; intj < Convert.ToInt32(dsDataSet.Tables["Tbl_JT_tbSROperation_Tech"].Rows[intk]["LEFTSPACECOUNT"]); intj++)
                            {
                                __left += " ";
                            }
                            dsDataSet.Tables["Tbl_JT_tbSROperation_Tech"].Rows[intk]["STATSFIELDCNAME"] =
                                __left + dsDataSet.Tables["Tbl_JT_tbSROperation_Tech"].Rows[intk]["STATSFIELDCNAME"];

                        }
                    }
                }
                // The returned DataSet holds the basic info, the three type-1 data tables, the
                // twelve labelled catalogue tables and tbStatReport.
                return dsDataSet;
            }

            catch (Exception err)
            {
                // Any failure, whether in a Fill, a scalar query or an indent conversion, discards
                // the partial result and returns null with the exception message.
                strErrMsg = err.Message;
                // Only the exception message reaches the caller. The exception type and stack
                // trace are not kept.
                return null;
            }
            finally
            {
                // The finally block runs on both success and failure. The caller still receives
                // the reference returned above.
                if (dsDataSet != null)
                    dsDataSet.Dispose();

                // The command is disposed after the DataSet and before the adapter and connection
                // are closed.
                if (ccmd != null)
                    ccmd.Dispose();
                // Setting the locals to null here does not change the value already handed back by
                // the return statement.
                ccmd = null;
                dsDataSet = null;

                // The adapter and connection are closed on every path, so each call opens and
                // releases its own connection.
                m_UserInfo.CloseDbDataAdapter(cad);
                // The connection is closed last, after the adapter, because every query in this
                // method ran on it.
                m_UserInfo.CloseConnection();
                cad = null;
            }
        }
    }
}
