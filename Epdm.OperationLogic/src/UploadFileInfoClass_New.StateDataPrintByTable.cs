/*
 * Builds the DataSet that a printed report needs for one upload file. It first checks the report
 * number and the layout table name, then opens the connection held by m_UserInfo and fills named
 * tables through one reused command and adapter. The basic-info row is joined with its dictionary
 * tables, using separate join text for Access, and gains formatted dates and capital text. People,
 * operation and finance rows are loaded for record type 1 only. The caller's layout table is read
 * eighteen times, six layouts in each of the groups Tbl_, Tbl_JD_ and Tbl_JT_, and most of these
 * get a Tbl_Count value per row, looked up with record type 1, 3 or 2 by group. A failure returns
 * null with a message in strErrMsg, and the finally block closes the adapter and connection.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO.Compression;
using Epdm.OperationLogic;
using System.Data;

namespace Epdm.OperationLogic
{
    /// <summary>
    /// 报送上报文件管理类_new
    /// </summary>
    public partial class UploadFileInfoClass_New
    {

        /// <summary>
        /// 读取数据集_报表用
        /// </summary>
        /// <param name="intStatYear">统计年度</param>
        /// <param name="tableName">表名</param>
        /// <param name="strUpFileNum">上报文件编号</param>
        /// <param name="intSRRecTypeNum">报送记录分类编号</param>
        /// <param name="strErrMsg">输出参数，错误消息</param>
        /// <returns></returns>
        public DataSet ReadStateDataDataSet_Print(int intStatYear, string tableName, string strUpFileNum, int intSRRecTypeNum, out string strErrMsg)
        {
            // Set first so that every return, success included, leaves the out value assigned. An
            // empty string next to a non-null result means success, and each failure path below
            // writes its own text over it.
            strErrMsg = "";

            long lngUpFileNum;
            // strUpFileNum is pasted as text into the where clause of every data query below, so
            // it must parse as a long before any SQL is built. For example, "1024" passes, while
            // "12a" or an empty string returns null with the message below. The original string,
            // not the parsed number, is what goes into the SQL.
            if (!long.TryParse(strUpFileNum, out lngUpFileNum))
            {
                strErrMsg = "上报文件编号无效";
                return null;
            }

            // tableName becomes the from clause of all eighteen layout queries, so it is checked
            // before the connection is opened. IsPlainTableName at the end of this class decides
            // which characters pass.
            if (!IsPlainTableName(tableName))
            {
                strErrMsg = "表名无效";
                return null;
            }

            #region 成员变量

            // Declared outside the try so the finally block can reach it, whether the fills
            // complete or throw part way.
            DataSet m_DataSet = null;

            #endregion

            #region 数据处理

            // Both start as null so the finally block can test for and release only what was
            // created before an exception. One command and one adapter serve every query in this
            // method, and their CommandText is swapped between calls.
            BelralinCommand m_DbCmd = null;
            BelralinDataAdapter m_DbAdapter = null;

            // Holds the basic-info join, filtered on ReportNum. The text assigned next serves the
            // non-Access databases and the Access branch below replaces it. RR_Date and CL_Date
            // come back as empty-text columns, and the loop after the first fill writes the
            // formatted dates into them.
            string strSql;

            //读取报送基本情况--SJ

            strSql = @"select tbSRBasicInfo.*,'' as RR_Date ,'' as CL_Date ,TBADMINSUBJECTIONDIC_New.AdminSubjectionName,TBECONTYPEDIC_New.EconTypeName,TBPRINCIPALUNITDIC.PrincipalUnitName,tbCertTypeDic.CertTypeName,TBCERTTITLELEVELDIC_New.TitleLevelName,tbTradeTypeDic_New.TradeTypeName,tbCorpMainBusinessDic.Name as CompanyMainBusinessName from tbSRBasicInfo tbSRBasicInfo
            left join TBADMINSUBJECTIONDIC_New   on TBADMINSUBJECTIONDIC_New.AdminSubjectionNum = tbSRBasicInfo.AdminSubjectionNum
            left join TBPRINCIPALUNITDIC     on TBPRINCIPALUNITDIC.PrincipalUnitNum     = tbSRBasicInfo.PrincipalUnitNum 
            left join TBECONTYPEDIC_New          on TBECONTYPEDIC_New.EconTypeNum               = tbSRBasicInfo.EconTypeNum 
            left join tbCertTypeDic       on tbCertTypeDic.CertTypeNum            = tbSRBasicInfo.CertTypeNum 
            left join TBCERTTITLELEVELDIC_New on TBCERTTITLELEVELDIC_New.TitleLevel       = tbSRBasicInfo.TitleLevel 
            left join tbTradeTypeDic_New      on tbTradeTypeDic_New.TradeTypeNum          = tbSRBasicInfo.TradeTypeNum
            left join tbCorpMainBusinessDic      on tbCorpMainBusinessDic.Id          = tbSRBasicInfo.CompanyMainBusiness where tbSRBasicInfo.ReportNum=" + strUpFileNum;

            //读取单位人员信息数据
            string strSQl_pl = "select * from tbSRPeople    where SRRecTypeNum=1 and ReportNum=" + strUpFileNum;
            //读取单位工程业者业务承揽情况数据
            string strSQl_o = "select * from tbSROperation where SRRecTypeNum=1 and ReportNum=" + strUpFileNum;
            //读取单位工程业身业务完成和财务数据
            string strSQl_f = "select * from tbSRFinance   where SRRecTypeNum=1 and ReportNum=" + strUpFileNum;
            //读取单位工程职索
            string strSql_SRPeople = "select * from " + tableName + " as   Tbl_tbSRPeople where Upper(tablesrcname)='TBSRPEOPLE'    order by sortnum asc";
            //读取单位工程业务稳曼构
            string strSql_SROpera = "select * from " + tableName + " as   Tbl_tbSROperation where Upper(tablesrcname)='TBSROPERATION'    order by sortnum asc";
            // Every layout query reads the same caller-given table and differs only in the
            // tablesrcname it keeps and in its alias. Upper makes that match case-insensitive, and
            // order by sortnum fixes the row order the report prints in. The Tbl_JD_ and Tbl_JT_
            // texts below select exactly the same rows again, so each group gets its own copy,
            // whose Tbl_Count values are later filled from a different SRRecTypeNum.
            string strSql_SROpera2 = "select * from " + tableName + " as Tbl_tbSROperation2 where Upper(tablesrcname)='TBSROPERATION2'    order by sortnum asc";
            // The _Tech layout has no data table of its own: its rows are later answered from
            // tbSROperation, the same source as the plain operation layout.
            string strSql_SROpera_Tech = "select * from " + tableName + " as   Tbl_tbSROperation_Tech where Upper(tablesrcname)='TBSROPERATION_TECH'    order by sortnum asc";
            //读取单位工程业务财税活标数据表数据
            string strSql_SRFinance = "select * from " + tableName + " as   Tbl_tbSRFinance where Upper(tablesrcname)='TBSRFINANCE'    order by sortnum asc";
            // The 2 suffix marks a separate layout, not a separate data table. Finance2 rows are
            // later answered from tbSRFinance and Operation2 rows from tbSROperation.
            string strSql_SRFinance2 = "select * from " + tableName + " as   Tbl_tbSRFinance2 where Upper(tablesrcname)='TBSRFINANCE2'    order by sortnum asc";

            //读取基点医位职索
            string strSql_JD_SRPeople = "select * from " + tableName + " as   Tbl_JD_tbSRPeople where Upper(tablesrcname)='TBSRPEOPLE'    order by sortnum asc";
            //读取基点医位业务稳曼构
            string strSql_JD_SROpera = "select * from " + tableName + " as   Tbl_JD_tbSROperation where Upper(tablesrcname)='TBSROPERATION'    order by sortnum asc";
            // These Tbl_JD_ copies are paired with SRRecTypeNum=3 in the value loops further down.
            string strSql_JD_SROpera_Tech = "select * from " + tableName + " as   Tbl_JD_tbSROperation_Tech where Upper(tablesrcname)='TBSROPERATION_TECH'    order by sortnum asc";
            //读取基点医位业务财税活标数据表数据
            string strSql_JD_SRFinance = "select * from " + tableName + " as   Tbl_JD_tbSRFinance where Upper(tablesrcname)='TBSRFINANCE'    order by sortnum asc";
            string strSql_JD_SROpera2 = "select * from " + tableName + " as Tbl_JD_tbSROperation2 where Upper(tablesrcname)='TBSROPERATION2'    order by sortnum asc";
            string strSql_JD_SRFinance2 = "select * from " + tableName + " as   Tbl_JD_tbSRFinance2 where Upper(tablesrcname)='TBSRFINANCE2'    order by sortnum asc";

            //读取基点医位职索
            string strSql_JT_SRPeople = "select * from " + tableName + " as   Tbl_JT_tbSRPeople where Upper(tablesrcname)='TBSRPEOPLE'    order by sortnum asc";
            //读取基点医位业务稳曼构
            string strSql_JT_SROpera = "select * from " + tableName + " as   Tbl_JT_tbSROperation where Upper(tablesrcname)='TBSROPERATION'    order by sortnum asc";
            // These Tbl_JT_ copies are paired with SRRecTypeNum=2 in the value loops further down.
            string strSql_JT_SROpera_Tech = "select * from " + tableName + " as   Tbl_JT_tbSROperation_Tech where Upper(tablesrcname)='TBSROPERATION_TECH'    order by sortnum asc";
            //读取基点医位业务财税活标数据表数据
            string strSql_JT_SRFinance = "select * from " + tableName + " as   Tbl_JT_tbSRFinance where Upper(tablesrcname)='TBSRFINANCE'    order by sortnum asc";
            string strSql_JT_SROpera2 = "select * from " + tableName + " as Tbl_JT_tbSROperation2 where Upper(tablesrcname)='TBSROPERATION2'    order by sortnum asc";
            string strSql_JT_SRFinance2 = "select * from " + tableName + " as   Tbl_JT_tbSRFinance2 where Upper(tablesrcname)='TBSRFINANCE2'    order by sortnum asc";


            //读取报送统计年及上报时间
            string strSql_StatInfo = "select *,year(CreateDate) as   statdate_des  from tbUpFile   where  UpFileNum=" + strUpFileNum;
            // SQLite has no year() function, so strftime('%Y', CreateDate) extracts the four-digit
            // year as text instead. Other database types keep the year() form. Either way the year
            // ends up in statdate_des.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
                strSql_StatInfo = "select *,strftime('%Y',CreateDate) as   statdate_des  from tbUpFile   where  UpFileNum=" + strUpFileNum;
            // Access requires each additional left join to be wrapped in parentheses, so the
            // basic-info query is rewritten here. This form uses the dictionary tables without the
            // _New suffix and leaves out the main-business name. It adds Report_Date through
            // Format and builds RR_Date in SQL without zero padding, so month 5 gives 5月. The loop
            // after the first fill replaces RR_Date with a padded form whenever ReportDate is not
            // null.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                strSql = @"select tbSRBasicInfo.*,Format(ReportDate,'yyyy-mm-dd') as Report_Date,(Year(ReportDate) & '年' & Month(ReportDate) & '月' & Day(ReportDate) & '日') as RR_Date ,'' as CL_Date ,TBADMINSUBJECTIONDIC.AdminSubjectionName,TBECONTYPEDIC.EconTypeName,TBPRINCIPALUNITDIC.PrincipalUnitName,tbCertTypeDic.CertTypeName,tbCertTitleLevelDic.TitleLevelName,tbTradeTypeDic.TradeTypeName from (((((tbSRBasicInfo left join TBADMINSUBJECTIONDIC   on TBADMINSUBJECTIONDIC.AdminSubjectionNum = tbSRBasicInfo.AdminSubjectionNum) left join TBPRINCIPALUNITDIC     on TBPRINCIPALUNITDIC.PrincipalUnitNum     = tbSRBasicInfo.PrincipalUnitNum) left join TBECONTYPEDIC          on TBECONTYPEDIC.EconTypeNum               = tbSRBasicInfo.EconTypeNum) left join tbCertTypeDic       on tbCertTypeDic.CertTypeNum            = tbSRBasicInfo.CertTypeNum) left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel       = tbSRBasicInfo.TitleLevel) left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum          = tbSRBasicInfo.TradeTypeNum where tbSRBasicInfo.ReportNum=" + strUpFileNum;
            }

            #endregion

            #region 执行数据填充操作

            // Called before the try, so a failed connection returns null with the message
            // InitConnection supplies and never reaches the close calls in the finally block.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;

            try
            {
                // The command first carries the basic-info text and the adapter is built from it.
                // Each later fill replaces m_DbAdapter.SelectCommand.CommandText, while the value
                // lookups further down set m_DbCmd.CommandText directly.
                m_DbCmd = m_UserInfo.CreateCommand();
                m_DbCmd.CommandText = strSql;

                m_DbAdapter = m_UserInfo.CreateDataAdapter(m_DbCmd);
                // A fresh DataSet is created on each call. Each DataAdapterFill below adds a table
                // under the name it is given, and later code finds the tables by exactly these
                // names, so renaming one here means renaming it in every lookup.
                m_DataSet = new DataSet();

                //读取单位基本情况--SJ

                m_UserInfo.DataAdapterFill(m_DbAdapter, m_DataSet, "tbSRBasicInfo");


                // Replaces the empty text, or the Access-built date text, with the pattern
                // yyyy年MM月dd日. For example, month 5 and day 7 become 05月07日. The casts need
                // ReportDate and setUpTime to come back as DateTime, and a null value is skipped,
                // leaving the column as the query returned it.
                foreach (DataRow dr in m_DataSet.Tables["tbSRBasicInfo"].Rows)
                {
                    if (dr["ReportDate"] != DBNull.Value)
                        dr["RR_Date"] = ((DateTime)dr["ReportDate"]).ToString("yyyy年MM月dd日");
                    if(dr["setUpTime"]!=DBNull.Value)
                        dr["CL_Date"] = ((DateTime)dr["setUpTime"]).ToString("yyyy年MM月dd日");
                }

                //读取单位人员信息数据
                m_DbAdapter.SelectCommand.CommandText = strSQl_pl;
                // These three fills load record type 1 rows only. Figures for record types 2 and 3
                // are never loaded as whole tables; they are fetched one value at a time in the
                // loops below.
                m_UserInfo.DataAdapterFill(m_DbAdapter, m_DataSet, "tbSRPeople");

                //读取单位工程业者业务承揽情况数据

                m_DbAdapter.SelectCommand.CommandText = strSQl_o;
                m_UserInfo.DataAdapterFill(m_DbAdapter, m_DataSet, "tbSROperation");

                //读取单位工程业身业务完成和财务数据

                m_DbAdapter.SelectCommand.CommandText = strSQl_f;
                m_UserInfo.DataAdapterFill(m_DbAdapter, m_DataSet, "tbSRFinance");



                //读取单位工程职索

                m_DbAdapter.SelectCommand.CommandText = strSql_SRPeople;
                // The layout fills for the unit group start here. These table names are the ones
                // the value loops look up further down.
                m_UserInfo.DataAdapterFill(m_DbAdapter, m_DataSet, "Tbl_tbSRPeople");

                //读取单位工程业务稳曼构

                m_DbAdapter.SelectCommand.CommandText = strSql_SROpera;
                m_UserInfo.DataAdapterFill(m_DbAdapter, m_DataSet, "Tbl_tbSROperation");
                m_DbAdapter.SelectCommand.CommandText = strSql_SROpera_Tech;
                m_UserInfo.DataAdapterFill(m_DbAdapter, m_DataSet, "Tbl_tbSROperation_Tech");

                //读取单位工程业务财税活标数据表数据  
                m_DbAdapter.SelectCommand.CommandText = strSql_SRFinance;
                m_UserInfo.DataAdapterFill(m_DbAdapter, m_DataSet, "Tbl_tbSRFinance");

                m_DbAdapter.SelectCommand.CommandText = strSql_SROpera2;
                m_UserInfo.DataAdapterFill(m_DbAdapter, m_DataSet, "Tbl_tbSROperation2");
                m_DbAdapter.SelectCommand.CommandText = strSql_SRFinance2;
                m_UserInfo.DataAdapterFill(m_DbAdapter, m_DataSet, "Tbl_tbSRFinance2");



                //读取基点医位职索

                m_DbAdapter.SelectCommand.CommandText = strSql_JD_SRPeople;
                // The first fill of the Tbl_JD_ group; the table holds the same layout rows as
                // Tbl_tbSRPeople, under its own name.
                m_UserInfo.DataAdapterFill(m_DbAdapter, m_DataSet, "Tbl_JD_tbSRPeople");

                //读取基点医位业务稳曼构

                m_DbAdapter.SelectCommand.CommandText = strSql_JD_SROpera;
                m_UserInfo.DataAdapterFill(m_DbAdapter, m_DataSet, "Tbl_JD_tbSROperation");
                m_DbAdapter.SelectCommand.CommandText = strSql_JD_SROpera_Tech;
                m_UserInfo.DataAdapterFill(m_DbAdapter, m_DataSet, "Tbl_JD_tbSROperation_Tech");

                //读取基点医位业务财税活标数据表数据  
                m_DbAdapter.SelectCommand.CommandText = strSql_JD_SRFinance;
                m_UserInfo.DataAdapterFill(m_DbAdapter, m_DataSet, "Tbl_JD_tbSRFinance");

                m_DbAdapter.SelectCommand.CommandText = strSql_JD_SROpera2;
                m_UserInfo.DataAdapterFill(m_DbAdapter, m_DataSet, "Tbl_JD_tbSROperation2");
                m_DbAdapter.SelectCommand.CommandText = strSql_JD_SRFinance2;
                m_UserInfo.DataAdapterFill(m_DbAdapter, m_DataSet, "Tbl_JD_tbSRFinance2");

                //读取基点医位职索

                m_DbAdapter.SelectCommand.CommandText = strSql_JT_SRPeople;
                m_UserInfo.DataAdapterFill(m_DbAdapter, m_DataSet, "Tbl_JT_tbSRPeople");

                //读取基点医位业务稳曼构

                m_DbAdapter.SelectCommand.CommandText = strSql_JT_SROpera;
                m_UserInfo.DataAdapterFill(m_DbAdapter, m_DataSet, "Tbl_JT_tbSROperation");
                m_DbAdapter.SelectCommand.CommandText = strSql_JT_SROpera_Tech;
                m_UserInfo.DataAdapterFill(m_DbAdapter, m_DataSet, "Tbl_JT_tbSROperation_Tech");

                //读取基点医位业务财税活标数据表数据  
                m_DbAdapter.SelectCommand.CommandText = strSql_JT_SRFinance;
                m_UserInfo.DataAdapterFill(m_DbAdapter, m_DataSet, "Tbl_JT_tbSRFinance");

                m_DbAdapter.SelectCommand.CommandText = strSql_JT_SROpera2;
                m_UserInfo.DataAdapterFill(m_DbAdapter, m_DataSet, "Tbl_JT_tbSROperation2");
                m_DbAdapter.SelectCommand.CommandText = strSql_JT_SRFinance2;
                m_UserInfo.DataAdapterFill(m_DbAdapter, m_DataSet, "Tbl_JT_tbSRFinance2");

                //读取报送统计年及上报时间
                m_DbAdapter.SelectCommand.CommandText = strSql_StatInfo;
                // The upload record is stored under the name tbStatReport rather than tbUpFile,
                // with the year of CreateDate in statdate_des.
                m_UserInfo.DataAdapterFill(m_DbAdapter, m_DataSet, "tbStatReport");

                // RegPrinName is added after the fill, so it is DBNull in every row, and only row
                // 0 can receive a value below.
                m_DataSet.Tables["tbSRBasicInfo"].Columns.Add("RegPrinName", typeof(string));


                // Only the first basic-info row is adjusted. An empty result skips both
                // adjustments without error.
                if (m_DataSet.Tables["tbSRBasicInfo"].Rows.Count > 0)
                {
                    // Both parts must be non-null. The text is RegPrin, then 万, then the unit
                    // name, so a RegPrin of 500 with an example unit name 元 gives 500万元.
                    if (m_DataSet.Tables["tbSRBasicInfo"].Rows[0]["RegPrin"] != DBNull.Value && m_DataSet.Tables["tbSRBasicInfo"].Rows[0]["PrincipalUnitName"] != DBNull.Value)
                    {
                        m_DataSet.Tables["tbSRBasicInfo"].Rows[0]["RegPrinName"] = m_DataSet.Tables["tbSRBasicInfo"].Rows[0]["RegPrin"].ToString() + "万" + m_DataSet.Tables["tbSRBasicInfo"].Rows[0]["PrincipalUnitName"].ToString();
                    }


                    //处理企业所属行业表中“勘察”两个字
                    if (m_DataSet.Tables["tbSRBasicInfo"].Rows[0]["TradeTypeName"].ToString() != "" && m_DataSet.Tables["tbSRBasicInfo"].Rows[0]["TradeTypeName"].ToString().Length >= 2)
                    {

                        string strTradeTypeName = m_DataSet.Tables["tbSRBasicInfo"].Rows[0]["TradeTypeName"].ToString().Substring(0, 2);
                        if (strTradeTypeName == "勘察")
                        {
                            // Remove(0, 2) drops exactly the matched prefix, so 勘察设计 becomes 设计,
                            // and a name that is just 勘察 becomes empty text.
                            m_DataSet.Tables["tbSRBasicInfo"].Rows[0]["TradeTypeName"] = m_DataSet.Tables["tbSRBasicInfo"].Rows[0]["TradeTypeName"].ToString().Remove(0, 2);
                        }
                    }
                }

                //读取单位工程职索
                string strSql_MaxValue = "";
                // strSql_MaxValue and objValue are shared by every value loop below. Each
                // iteration that reaches a lookup assigns objValue again before testing it, so a
                // value from one row never carries over to the next.
                object objValue = null;

                // Tbl_Count is a new string column, DBNull in every layout row until a lookup
                // stores text. Rows whose lookup yields null keep DBNull.
                m_DataSet.Tables["Tbl_tbSRPeople"].Columns.Add("Tbl_Count", typeof(string));

                if (m_DataSet.Tables["Tbl_tbSRPeople"].Rows.Count > 0)
                {

                    for (int i = 0; i < m_DataSet.Tables["Tbl_tbSRPeople"].Rows.Count; i++)
                    {
                        // STATSFIELDENAME is pasted in as the selected column, so each layout row
                        // names a column of tbSRPeople. The scalar read for record type 1 of this
                        // report becomes that row's Tbl_Count. A DBNull result is stored as empty
                        // text, because DBNull converts to an empty string.
                        strSql_MaxValue = "select " + m_DataSet.Tables["Tbl_tbSRPeople"].Rows[i]["STATSFIELDENAME"] + " from   tbSRPeople  where    SRRecTypeNum=1 and ReportNum=" + strUpFileNum;
                        m_DbCmd.CommandText = strSql_MaxValue;
                        objValue = m_DbCmd.ExecuteScalar();
                        if (objValue != null)
                            m_DataSet.Tables["Tbl_tbSRPeople"].Rows[i]["Tbl_Count"] = objValue.ToString();

                        string dd = m_DataSet.Tables["Tbl_tbSRPeople"].Rows[i]["LEFTSPACECOUNT"].ToString();
                        // A DataRow value converts through ToString, which gives empty text for
                        // DBNull. The != "" test is therefore the one that skips rows without an
                        // indent count.
                        if (m_DataSet.Tables["Tbl_tbSRPeople"].Rows[i]["LEFTSPACECOUNT"].ToString() != null
                            && m_DataSet.Tables["Tbl_tbSRPeople"].Rows[i]["LEFTSPACECOUNT"].ToString() != "")
                        {
                            string spaceStr = "";
                            // Adds one space per unit of LEFTSPACECOUNT. For example, a count of 3
                            // puts three spaces before 小计, while 0 or a negative count adds
                            // nothing. The count is converted again on every pass of the loop, and
                            // a value that Convert.ToInt32 rejects throws into the catch, so the
                            // whole method returns null.
                            for (int j = 0; j < Convert.ToInt32(m_DataSet.Tables["Tbl_tbSRPeople"].Rows[i]["LEFTSPACECOUNT"]); j++)
                            {
                                spaceStr = spaceStr + " ";
                            }
                            // The indented text is written back into STATSFIELDCNAME itself, so
                            // the returned table has no copy of the unindented name.
                            m_DataSet.Tables["Tbl_tbSRPeople"].Rows[i]["STATSFIELDCNAME"] = spaceStr + m_DataSet.Tables["Tbl_tbSRPeople"].Rows[i]["STATSFIELDCNAME"];

                        }
                    }
                }

                //读取单位工程业务稳曼构
                m_DataSet.Tables["Tbl_tbSROperation"].Columns.Add("Tbl_Count", typeof(string));

                // The same lookup and indent pattern, now against tbSROperation for record type 1.
                if (m_DataSet.Tables["Tbl_tbSROperation"].Rows.Count > 0)
                {

                    for (int i = 0; i < m_DataSet.Tables["Tbl_tbSROperation"].Rows.Count; i++)
                    {
                        // A row with a blank STATSFIELDENAME is skipped before both the lookup and
                        // the indent. It keeps Tbl_Count as DBNull and its STATSFIELDCNAME
                        // unindented. The people, finance and _Tech loops have no such test.
                        if (m_DataSet.Tables["Tbl_tbSROperation"].Rows[i]["STATSFIELDENAME"].ToString().Trim() == "")
                            continue;

                        strSql_MaxValue = "select " + m_DataSet.Tables["Tbl_tbSROperation"].Rows[i]["STATSFIELDENAME"] + " from   tbSROperation  where    SRRecTypeNum=1 and ReportNum=" + strUpFileNum;
                        m_DbCmd.CommandText = strSql_MaxValue;
                        objValue = m_DbCmd.ExecuteScalar();
                        if (objValue != null)
                            m_DataSet.Tables["Tbl_tbSROperation"].Rows[i]["Tbl_Count"] = objValue.ToString();

                        string dd = m_DataSet.Tables["Tbl_tbSROperation"].Rows[i]["LEFTSPACECOUNT"].ToString();
                        if (m_DataSet.Tables["Tbl_tbSROperation"].Rows[i]["LEFTSPACECOUNT"].ToString() != null
                            && m_DataSet.Tables["Tbl_tbSROperation"].Rows[i]["LEFTSPACECOUNT"].ToString() != "")
                        {
                            string spaceStr = "";
                            for (int j = 0; j < Convert.ToInt32(m_DataSet.Tables["Tbl_tbSROperation"].Rows[i]["LEFTSPACECOUNT"]); j++)
                            {
                                spaceStr = spaceStr + " ";
                            }
                            m_DataSet.Tables["Tbl_tbSROperation"].Rows[i]["STATSFIELDCNAME"] = spaceStr + m_DataSet.Tables["Tbl_tbSROperation"].Rows[i]["STATSFIELDCNAME"];

                        }
                    }
                }


                m_DataSet.Tables["Tbl_tbSROperation2"].Columns.Add("Tbl_Count", typeof(string));

                if (m_DataSet.Tables["Tbl_tbSROperation2"].Rows.Count > 0)
                {
                    for (int i = 0; i < m_DataSet.Tables["Tbl_tbSROperation2"].Rows.Count; i++)
                    {
                        if (m_DataSet.Tables["Tbl_tbSROperation2"].Rows[i]["STATSFIELDENAME"].ToString().Trim() == "")
                            continue;

                        // Operation2 layout rows also read their values from tbSROperation with
                        // the record type 1 filter, so two layouts can draw on the same source
                        // row.
                        strSql_MaxValue = "select " + m_DataSet.Tables["Tbl_tbSROperation2"].Rows[i]["STATSFIELDENAME"] + " from   tbSROperation  where    SRRecTypeNum=1 and ReportNum=" + strUpFileNum;
                        m_DbCmd.CommandText = strSql_MaxValue;
                        objValue = m_DbCmd.ExecuteScalar();
                        if (objValue != null)
                            m_DataSet.Tables["Tbl_tbSROperation2"].Rows[i]["Tbl_Count"] = objValue.ToString();

                        string dd = m_DataSet.Tables["Tbl_tbSROperation2"].Rows[i]["LEFTSPACECOUNT"].ToString();
                        if (m_DataSet.Tables["Tbl_tbSROperation2"].Rows[i]["LEFTSPACECOUNT"].ToString() != null
                            && m_DataSet.Tables["Tbl_tbSROperation2"].Rows[i]["LEFTSPACECOUNT"].ToString() != "")
                        {
                            string spaceStr = "";
                            for (int j = 0; j < Convert.ToInt32(m_DataSet.Tables["Tbl_tbSROperation2"].Rows[i]["LEFTSPACECOUNT"]); j++)
                            {
                                spaceStr = spaceStr + " ";
                            }
                            m_DataSet.Tables["Tbl_tbSROperation2"].Rows[i]["STATSFIELDCNAME"] = spaceStr + m_DataSet.Tables["Tbl_tbSROperation2"].Rows[i]["STATSFIELDCNAME"];

                        }
                    }
                }

                //读取单位工程业身业务完成和财务数据
                m_DataSet.Tables["Tbl_tbSRFinance"].Columns.Add("Tbl_Count", typeof(string));

                if (m_DataSet.Tables["Tbl_tbSRFinance"].Rows.Count > 0)
                {

                    for (int i = 0; i < m_DataSet.Tables["Tbl_tbSRFinance"].Rows.Count; i++)
                    {

                        // Finance layout rows look up tbSRFinance for record type 1. As in the
                        // people loop, a blank STATSFIELDENAME is not skipped here.
                        strSql_MaxValue = "select " + m_DataSet.Tables["Tbl_tbSRFinance"].Rows[i]["STATSFIELDENAME"] + " from   tbSRFinance  where    SRRecTypeNum=1 and ReportNum=" + strUpFileNum;
                        m_DbCmd.CommandText = strSql_MaxValue;
                        objValue = m_DbCmd.ExecuteScalar();
                        if (objValue != null)
                            m_DataSet.Tables["Tbl_tbSRFinance"].Rows[i]["Tbl_Count"] = objValue.ToString();

                        string dd = m_DataSet.Tables["Tbl_tbSRFinance"].Rows[i]["LEFTSPACECOUNT"].ToString();
                        if (m_DataSet.Tables["Tbl_tbSRFinance"].Rows[i]["LEFTSPACECOUNT"].ToString() != null
                            && m_DataSet.Tables["Tbl_tbSRFinance"].Rows[i]["LEFTSPACECOUNT"].ToString() != "")
                        {
                            string spaceStr = "";
                            for (int j = 0; j < Convert.ToInt32(m_DataSet.Tables["Tbl_tbSRFinance"].Rows[i]["LEFTSPACECOUNT"]); j++)
                            {
                                spaceStr = spaceStr + " ";
                            }
                            m_DataSet.Tables["Tbl_tbSRFinance"].Rows[i]["STATSFIELDCNAME"] = spaceStr + m_DataSet.Tables["Tbl_tbSRFinance"].Rows[i]["STATSFIELDCNAME"];

                        }
                    }
                }

                m_DataSet.Tables["Tbl_tbSRFinance2"].Columns.Add("Tbl_Count", typeof(string));

                if (m_DataSet.Tables["Tbl_tbSRFinance2"].Rows.Count > 0)
                {

                    for (int i = 0; i < m_DataSet.Tables["Tbl_tbSRFinance2"].Rows.Count; i++)
                    {

                        // Finance2 reads tbSRFinance with the same filter as the loop above; only
                        // the layout rows differ.
                        strSql_MaxValue = "select " + m_DataSet.Tables["Tbl_tbSRFinance2"].Rows[i]["STATSFIELDENAME"] + " from   tbSRFinance  where    SRRecTypeNum=1 and ReportNum=" + strUpFileNum;
                        m_DbCmd.CommandText = strSql_MaxValue;
                        objValue = m_DbCmd.ExecuteScalar();
                        if (objValue != null)
                            m_DataSet.Tables["Tbl_tbSRFinance2"].Rows[i]["Tbl_Count"] = objValue.ToString();

                        string dd = m_DataSet.Tables["Tbl_tbSRFinance2"].Rows[i]["LEFTSPACECOUNT"].ToString();
                        if (m_DataSet.Tables["Tbl_tbSRFinance2"].Rows[i]["LEFTSPACECOUNT"].ToString() != null
                            && m_DataSet.Tables["Tbl_tbSRFinance2"].Rows[i]["LEFTSPACECOUNT"].ToString() != "")
                        {
                            string spaceStr = "";
                            for (int j = 0; j < Convert.ToInt32(m_DataSet.Tables["Tbl_tbSRFinance2"].Rows[i]["LEFTSPACECOUNT"]); j++)
                            {
                                spaceStr = spaceStr + " ";
                            }
                            m_DataSet.Tables["Tbl_tbSRFinance2"].Rows[i]["STATSFIELDCNAME"] = spaceStr + m_DataSet.Tables["Tbl_tbSRFinance2"].Rows[i]["STATSFIELDCNAME"];

                        }
                    }
                }


                //读取单位工程业务业务稳曼构
                m_DataSet.Tables["Tbl_tbSROperation_Tech"].Columns.Add("Tbl_Count", typeof(string));

                if (m_DataSet.Tables["Tbl_tbSROperation_Tech"].Rows.Count > 0)
                {

                    for (int i = 0; i < m_DataSet.Tables["Tbl_tbSROperation_Tech"].Rows.Count; i++)
                    {
                        // The _Tech layout is also answered from tbSROperation for record type 1,
                        // without the blank-name skip that the plain operation loops use.
                        strSql_MaxValue = "select " + m_DataSet.Tables["Tbl_tbSROperation_Tech"].Rows[i]["STATSFIELDENAME"] + " from   tbSROperation   where    SRRecTypeNum=1 and ReportNum=" + strUpFileNum;
                        m_DbCmd.CommandText = strSql_MaxValue;
                        objValue = m_DbCmd.ExecuteScalar();
                        if (objValue != null)
                        {
                            m_DataSet.Tables["Tbl_tbSROperation_Tech"].Rows[i]["Tbl_Count"] = objValue.ToString();
                        }


                        string dd = m_DataSet.Tables["Tbl_tbSROperation_Tech"].Rows[i]["LEFTSPACECOUNT"].ToString();
                        if (m_DataSet.Tables["Tbl_tbSROperation_Tech"].Rows[i]["LEFTSPACECOUNT"].ToString() != null
                            && m_DataSet.Tables["Tbl_tbSROperation_Tech"].Rows[i]["LEFTSPACECOUNT"].ToString() != "")
                        {
                            string spaceStr = "";
                            for (int j = 0; j < Convert.ToInt32(m_DataSet.Tables["Tbl_tbSROperation_Tech"].Rows[i]["LEFTSPACECOUNT"]); j++)
                            {
                                spaceStr = spaceStr + " ";
                            }
                            m_DataSet.Tables["Tbl_tbSROperation_Tech"].Rows[i]["STATSFIELDCNAME"] = spaceStr + m_DataSet.Tables["Tbl_tbSROperation_Tech"].Rows[i]["STATSFIELDCNAME"];

                        }
                    }
                }



                //读取基点医位业务稳曼构
                m_DataSet.Tables["Tbl_JD_tbSROperation"].Columns.Add("Tbl_Count", typeof(string));

                if (m_DataSet.Tables["Tbl_JD_tbSROperation"].Rows.Count > 0)
                {

                    for (int i = 0; i < m_DataSet.Tables["Tbl_JD_tbSROperation"].Rows.Count; i++)
                    {
                        if (m_DataSet.Tables["Tbl_JD_tbSROperation"].Rows[i]["STATSFIELDENAME"].ToString().Trim() == "")
                            continue;

                        // From here on, the Tbl_JD_ copies are processed. They carry the same
                        // layout rows as the unit group, and only SRRecTypeNum=3 in each lookup
                        // makes their Tbl_Count values differ.
                        strSql_MaxValue = "select " + m_DataSet.Tables["Tbl_JD_tbSROperation"].Rows[i]["STATSFIELDENAME"] + " from   tbSROperation  where    SRRecTypeNum=3 and ReportNum=" + strUpFileNum;
                        m_DbCmd.CommandText = strSql_MaxValue;
                        objValue = m_DbCmd.ExecuteScalar();
                        if (objValue != null)
                        {
                            m_DataSet.Tables["Tbl_JD_tbSROperation"].Rows[i]["Tbl_Count"] = objValue.ToString();
                        }


                        string dd = m_DataSet.Tables["Tbl_JD_tbSROperation"].Rows[i]["LEFTSPACECOUNT"].ToString();
                        if (m_DataSet.Tables["Tbl_JD_tbSROperation"].Rows[i]["LEFTSPACECOUNT"].ToString() != null
                            && m_DataSet.Tables["Tbl_JD_tbSROperation"].Rows[i]["LEFTSPACECOUNT"].ToString() != "")
                        {
                            string spaceStr = "";
                            for (int j = 0; j < Convert.ToInt32(m_DataSet.Tables["Tbl_JD_tbSROperation"].Rows[i]["LEFTSPACECOUNT"]); j++)
                            {
                                spaceStr = spaceStr + " ";
                            }
                            m_DataSet.Tables["Tbl_JD_tbSROperation"].Rows[i]["STATSFIELDCNAME"] = spaceStr + m_DataSet.Tables["Tbl_JD_tbSROperation"].Rows[i]["STATSFIELDCNAME"];

                        }
                    }
                }
                m_DataSet.Tables["Tbl_JD_tbSROperation2"].Columns.Add("Tbl_Count", typeof(string));

                if (m_DataSet.Tables["Tbl_JD_tbSROperation2"].Rows.Count > 0)
                {

                    for (int i = 0; i < m_DataSet.Tables["Tbl_JD_tbSROperation2"].Rows.Count; i++)
                    {
                        // As in the unit group, blank-name rows of the JD operation layouts are
                        // skipped before both the lookup and the indent.
                        if (m_DataSet.Tables["Tbl_JD_tbSROperation2"].Rows[i]["STATSFIELDENAME"].ToString().Trim() == "")
                            continue;

                        strSql_MaxValue = "select " + m_DataSet.Tables["Tbl_JD_tbSROperation2"].Rows[i]["STATSFIELDENAME"] + " from   tbSROperation  where    SRRecTypeNum=3 and ReportNum=" + strUpFileNum;
                        m_DbCmd.CommandText = strSql_MaxValue;
                        objValue = m_DbCmd.ExecuteScalar();
                        if (objValue != null)
                        {
                            m_DataSet.Tables["Tbl_JD_tbSROperation2"].Rows[i]["Tbl_Count"] = objValue.ToString();
                        }


                        string dd = m_DataSet.Tables["Tbl_JD_tbSROperation2"].Rows[i]["LEFTSPACECOUNT"].ToString();
                        if (m_DataSet.Tables["Tbl_JD_tbSROperation2"].Rows[i]["LEFTSPACECOUNT"].ToString() != null
                            && m_DataSet.Tables["Tbl_JD_tbSROperation2"].Rows[i]["LEFTSPACECOUNT"].ToString() != "")
                        {
                            string spaceStr = "";
                            for (int j = 0; j < Convert.ToInt32(m_DataSet.Tables["Tbl_JD_tbSROperation2"].Rows[i]["LEFTSPACECOUNT"]); j++)
                            {
                                spaceStr = spaceStr + " ";
                            }
                            m_DataSet.Tables["Tbl_JD_tbSROperation2"].Rows[i]["STATSFIELDCNAME"] = spaceStr + m_DataSet.Tables["Tbl_JD_tbSROperation2"].Rows[i]["STATSFIELDCNAME"];

                        }
                    }
                }
                //读取基点医位业务财税活标数据表数据
                m_DataSet.Tables["Tbl_JD_tbSRFinance"].Columns.Add("Tbl_Count", typeof(string));

                if (m_DataSet.Tables["Tbl_JD_tbSRFinance"].Rows.Count > 0)
                {

                    for (int i = 0; i < m_DataSet.Tables["Tbl_JD_tbSRFinance"].Rows.Count; i++)
                    {

                        // The JD finance layouts read tbSRFinance for record type 3, with no
                        // blank-name skip.
                        strSql_MaxValue = "select " + m_DataSet.Tables["Tbl_JD_tbSRFinance"].Rows[i]["STATSFIELDENAME"] + " from   tbSRFinance  where    SRRecTypeNum=3 and ReportNum=" + strUpFileNum;
                        m_DbCmd.CommandText = strSql_MaxValue;
                        objValue = m_DbCmd.ExecuteScalar();
                        if (objValue != null)
                        {
                            m_DataSet.Tables["Tbl_JD_tbSRFinance"].Rows[i]["Tbl_Count"] = objValue.ToString();
                        }


                        string dd = m_DataSet.Tables["Tbl_JD_tbSRFinance"].Rows[i]["LEFTSPACECOUNT"].ToString();
                        if (m_DataSet.Tables["Tbl_JD_tbSRFinance"].Rows[i]["LEFTSPACECOUNT"].ToString() != null
                            && m_DataSet.Tables["Tbl_JD_tbSRFinance"].Rows[i]["LEFTSPACECOUNT"].ToString() != "")
                        {
                            string spaceStr = "";
                            for (int j = 0; j < Convert.ToInt32(m_DataSet.Tables["Tbl_JD_tbSRFinance"].Rows[i]["LEFTSPACECOUNT"]); j++)
                            {
                                spaceStr = spaceStr + " ";
                            }
                            m_DataSet.Tables["Tbl_JD_tbSRFinance"].Rows[i]["STATSFIELDCNAME"] = spaceStr + m_DataSet.Tables["Tbl_JD_tbSRFinance"].Rows[i]["STATSFIELDCNAME"];
                        }
                    }
                }
                m_DataSet.Tables["Tbl_JD_tbSRFinance2"].Columns.Add("Tbl_Count", typeof(string));

                if (m_DataSet.Tables["Tbl_JD_tbSRFinance2"].Rows.Count > 0)
                {

                    for (int i = 0; i < m_DataSet.Tables["Tbl_JD_tbSRFinance2"].Rows.Count; i++)
                    {

                        strSql_MaxValue = "select " + m_DataSet.Tables["Tbl_JD_tbSRFinance2"].Rows[i]["STATSFIELDENAME"] + " from   tbSRFinance  where    SRRecTypeNum=3 and ReportNum=" + strUpFileNum;
                        m_DbCmd.CommandText = strSql_MaxValue;
                        objValue = m_DbCmd.ExecuteScalar();
                        if (objValue != null)
                        {
                            m_DataSet.Tables["Tbl_JD_tbSRFinance2"].Rows[i]["Tbl_Count"] = objValue.ToString();
                        }


                        string dd = m_DataSet.Tables["Tbl_JD_tbSRFinance2"].Rows[i]["LEFTSPACECOUNT"].ToString();
                        if (m_DataSet.Tables["Tbl_JD_tbSRFinance2"].Rows[i]["LEFTSPACECOUNT"].ToString() != null
                            && m_DataSet.Tables["Tbl_JD_tbSRFinance2"].Rows[i]["LEFTSPACECOUNT"].ToString() != "")
                        {
                            string spaceStr = "";
                            for (int j = 0; j < Convert.ToInt32(m_DataSet.Tables["Tbl_JD_tbSRFinance2"].Rows[i]["LEFTSPACECOUNT"]); j++)
                            {
                                spaceStr = spaceStr + " ";
                            }
                            m_DataSet.Tables["Tbl_JD_tbSRFinance2"].Rows[i]["STATSFIELDCNAME"] = spaceStr + m_DataSet.Tables["Tbl_JD_tbSRFinance2"].Rows[i]["STATSFIELDCNAME"];
                        }
                    }
                }

                //读取基点医位业务业务稳曼构
                m_DataSet.Tables["Tbl_JD_tbSROperation_Tech"].Columns.Add("Tbl_Count", typeof(string));

                if (m_DataSet.Tables["Tbl_JD_tbSROperation_Tech"].Rows.Count > 0)
                {

                    for (int i = 0; i < m_DataSet.Tables["Tbl_JD_tbSROperation_Tech"].Rows.Count; i++)
                    {
                        // The JD _Tech layout reads tbSROperation for record type 3, the same rows
                        // that the JD operation loops read.
                        strSql_MaxValue = "select " + m_DataSet.Tables["Tbl_JD_tbSROperation_Tech"].Rows[i]["STATSFIELDENAME"] + " from   tbSROperation   where    SRRecTypeNum=3 and ReportNum=" + strUpFileNum;
                        m_DbCmd.CommandText = strSql_MaxValue;
                        objValue = m_DbCmd.ExecuteScalar();
                        if (objValue != null)
                        {
                            m_DataSet.Tables["Tbl_JD_tbSROperation_Tech"].Rows[i]["Tbl_Count"] = objValue.ToString();
                        }


                        string dd = m_DataSet.Tables["Tbl_JD_tbSROperation_Tech"].Rows[i]["LEFTSPACECOUNT"].ToString();
                        if (m_DataSet.Tables["Tbl_JD_tbSROperation_Tech"].Rows[i]["LEFTSPACECOUNT"].ToString() != null
                            && m_DataSet.Tables["Tbl_JD_tbSROperation_Tech"].Rows[i]["LEFTSPACECOUNT"].ToString() != "")
                        {
                            string spaceStr = "";
                            for (int j = 0; j < Convert.ToInt32(m_DataSet.Tables["Tbl_JD_tbSROperation_Tech"].Rows[i]["LEFTSPACECOUNT"]); j++)
                            {
                                spaceStr = spaceStr + " ";
                            }
                            m_DataSet.Tables["Tbl_JD_tbSROperation_Tech"].Rows[i]["STATSFIELDCNAME"] = spaceStr + m_DataSet.Tables["Tbl_JD_tbSROperation_Tech"].Rows[i]["STATSFIELDCNAME"];

                        }
                    }
                }


                //读取基点医位职索
                m_DataSet.Tables["Tbl_JT_tbSRPeople"].Columns.Add("Tbl_Count", typeof(string));

                if (m_DataSet.Tables["Tbl_JT_tbSRPeople"].Rows.Count > 0)
                {

                    for (int i = 0; i < m_DataSet.Tables["Tbl_JT_tbSRPeople"].Rows.Count; i++)
                    {
                        // The Tbl_JT_ group starts here. Every lookup in it uses SRRecTypeNum=2,
                        // including the people table.
                        strSql_MaxValue = "select " + m_DataSet.Tables["Tbl_JT_tbSRPeople"].Rows[i]["STATSFIELDENAME"] + " from   tbSRPeople  where    SRRecTypeNum=2 and ReportNum=" + strUpFileNum;
                        m_DbCmd.CommandText = strSql_MaxValue;
                        objValue = m_DbCmd.ExecuteScalar();
                        if (objValue != null)
                        {
                            m_DataSet.Tables["Tbl_JT_tbSRPeople"].Rows[i]["Tbl_Count"] = objValue.ToString();
                        }


                        string dd = m_DataSet.Tables["Tbl_JT_tbSRPeople"].Rows[i]["LEFTSPACECOUNT"].ToString();
                        if (m_DataSet.Tables["Tbl_JT_tbSRPeople"].Rows[i]["LEFTSPACECOUNT"].ToString() != null
                            && m_DataSet.Tables["Tbl_JT_tbSRPeople"].Rows[i]["LEFTSPACECOUNT"].ToString() != "")
                        {
                            string spaceStr = "";
                            for (int j = 0; j < Convert.ToInt32(m_DataSet.Tables["Tbl_JT_tbSRPeople"].Rows[i]["LEFTSPACECOUNT"]); j++)
                            {
                                spaceStr = spaceStr + " ";
                            }
                            m_DataSet.Tables["Tbl_JT_tbSRPeople"].Rows[i]["STATSFIELDCNAME"] = spaceStr + m_DataSet.Tables["Tbl_JT_tbSRPeople"].Rows[i]["STATSFIELDCNAME"];

                        }
                    }
                }


                //读取基点医位业务稳曼构
                m_DataSet.Tables["Tbl_JT_tbSROperation"].Columns.Add("Tbl_Count", typeof(string));

                if (m_DataSet.Tables["Tbl_JT_tbSROperation"].Rows.Count > 0)
                {

                    for (int i = 0; i < m_DataSet.Tables["Tbl_JT_tbSROperation"].Rows.Count; i++)
                    {
                        // As in the other groups, JT operation rows with a blank STATSFIELDENAME
                        // keep DBNull in Tbl_Count and are not indented.
                        if (m_DataSet.Tables["Tbl_JT_tbSROperation"].Rows[i]["STATSFIELDENAME"].ToString().Trim() == "")
                            continue;

                        strSql_MaxValue = "select " + m_DataSet.Tables["Tbl_JT_tbSROperation"].Rows[i]["STATSFIELDENAME"] + " from   tbSROperation  where    SRRecTypeNum=2 and ReportNum=" + strUpFileNum;
                        m_DbCmd.CommandText = strSql_MaxValue;
                        objValue = m_DbCmd.ExecuteScalar();
                        if (objValue != null)
                        {
                            m_DataSet.Tables["Tbl_JT_tbSROperation"].Rows[i]["Tbl_Count"] = objValue.ToString();
                        }


                        string dd = m_DataSet.Tables["Tbl_JT_tbSROperation"].Rows[i]["LEFTSPACECOUNT"].ToString();
                        if (m_DataSet.Tables["Tbl_JT_tbSROperation"].Rows[i]["LEFTSPACECOUNT"].ToString() != null
                            && m_DataSet.Tables["Tbl_JT_tbSROperation"].Rows[i]["LEFTSPACECOUNT"].ToString() != "")
                        {
                            string spaceStr = "";
                            for (int j = 0; j < Convert.ToInt32(m_DataSet.Tables["Tbl_JT_tbSROperation"].Rows[i]["LEFTSPACECOUNT"]); j++)
                            {
                                spaceStr = spaceStr + " ";
                            }
                            m_DataSet.Tables["Tbl_JT_tbSROperation"].Rows[i]["STATSFIELDCNAME"] = spaceStr + m_DataSet.Tables["Tbl_JT_tbSROperation"].Rows[i]["STATSFIELDCNAME"];

                        }
                    }
                }
                m_DataSet.Tables["Tbl_JT_tbSROperation2"].Columns.Add("Tbl_Count", typeof(string));

                if (m_DataSet.Tables["Tbl_JT_tbSROperation2"].Rows.Count > 0)
                {

                    for (int i = 0; i < m_DataSet.Tables["Tbl_JT_tbSROperation2"].Rows.Count; i++)
                    {
                        if (m_DataSet.Tables["Tbl_JT_tbSROperation2"].Rows[i]["STATSFIELDENAME"].ToString().Trim() == "")
                            continue;

                        strSql_MaxValue = "select " + m_DataSet.Tables["Tbl_JT_tbSROperation2"].Rows[i]["STATSFIELDENAME"] + " from   tbSROperation  where    SRRecTypeNum=2 and ReportNum=" + strUpFileNum;
                        m_DbCmd.CommandText = strSql_MaxValue;
                        objValue = m_DbCmd.ExecuteScalar();
                        if (objValue != null)
                        {
                            m_DataSet.Tables["Tbl_JT_tbSROperation2"].Rows[i]["Tbl_Count"] = objValue.ToString();
                        }

                        string dd = m_DataSet.Tables["Tbl_JT_tbSROperation2"].Rows[i]["LEFTSPACECOUNT"].ToString();
                        if (m_DataSet.Tables["Tbl_JT_tbSROperation2"].Rows[i]["LEFTSPACECOUNT"].ToString() != null
                            && m_DataSet.Tables["Tbl_JT_tbSROperation2"].Rows[i]["LEFTSPACECOUNT"].ToString() != "")
                        {
                            string spaceStr = "";
                            for (int j = 0; j < Convert.ToInt32(m_DataSet.Tables["Tbl_JT_tbSROperation2"].Rows[i]["LEFTSPACECOUNT"]); j++)
                            {
                                spaceStr = spaceStr + " ";
                            }
                            m_DataSet.Tables["Tbl_JT_tbSROperation2"].Rows[i]["STATSFIELDCNAME"] = spaceStr + m_DataSet.Tables["Tbl_JT_tbSROperation2"].Rows[i]["STATSFIELDCNAME"];

                        }
                    }
                }
                //读取基点医位业务财税活标数据表数据  
                m_DataSet.Tables["Tbl_JT_tbSRFinance"].Columns.Add("Tbl_Count", typeof(string));

                if (m_DataSet.Tables["Tbl_JT_tbSRFinance"].Rows.Count > 0)
                {

                    for (int i = 0; i < m_DataSet.Tables["Tbl_JT_tbSRFinance"].Rows.Count; i++)
                    {

                        // The JT finance layouts read tbSRFinance for record type 2.
                        strSql_MaxValue = "select " + m_DataSet.Tables["Tbl_JT_tbSRFinance"].Rows[i]["STATSFIELDENAME"] + " from   tbSRFinance  where    SRRecTypeNum=2 and ReportNum=" + strUpFileNum;
                        m_DbCmd.CommandText = strSql_MaxValue;
                        objValue = m_DbCmd.ExecuteScalar();
                        if (objValue != null)
                        {
                            m_DataSet.Tables["Tbl_JT_tbSRFinance"].Rows[i]["Tbl_Count"] = objValue.ToString();
                        }


                        string dd = m_DataSet.Tables["Tbl_JT_tbSRFinance"].Rows[i]["LEFTSPACECOUNT"].ToString();
                        if (m_DataSet.Tables["Tbl_JT_tbSRFinance"].Rows[i]["LEFTSPACECOUNT"].ToString() != null
                            && m_DataSet.Tables["Tbl_JT_tbSRFinance"].Rows[i]["LEFTSPACECOUNT"].ToString() != "")
                        {
                            string spaceStr = "";
                            for (int j = 0; j < Convert.ToInt32(m_DataSet.Tables["Tbl_JT_tbSRFinance"].Rows[i]["LEFTSPACECOUNT"]); j++)
                            {
                                spaceStr = spaceStr + " ";
                            }
                            m_DataSet.Tables["Tbl_JT_tbSRFinance"].Rows[i]["STATSFIELDCNAME"] = spaceStr + m_DataSet.Tables["Tbl_JT_tbSRFinance"].Rows[i]["STATSFIELDCNAME"];

                        }
                    }
                }
                m_DataSet.Tables["Tbl_JT_tbSRFinance2"].Columns.Add("Tbl_Count", typeof(string));

                if (m_DataSet.Tables["Tbl_JT_tbSRFinance2"].Rows.Count > 0)
                {

                    for (int i = 0; i < m_DataSet.Tables["Tbl_JT_tbSRFinance2"].Rows.Count; i++)
                    {

                        strSql_MaxValue = "select " + m_DataSet.Tables["Tbl_JT_tbSRFinance2"].Rows[i]["STATSFIELDENAME"] + " from   tbSRFinance  where    SRRecTypeNum=2 and ReportNum=" + strUpFileNum;
                        m_DbCmd.CommandText = strSql_MaxValue;
                        objValue = m_DbCmd.ExecuteScalar();
                        if (objValue != null)
                        {
                            m_DataSet.Tables["Tbl_JT_tbSRFinance2"].Rows[i]["Tbl_Count"] = objValue.ToString();
                        }


                        string dd = m_DataSet.Tables["Tbl_JT_tbSRFinance2"].Rows[i]["LEFTSPACECOUNT"].ToString();
                        if (m_DataSet.Tables["Tbl_JT_tbSRFinance2"].Rows[i]["LEFTSPACECOUNT"].ToString() != null
                            && m_DataSet.Tables["Tbl_JT_tbSRFinance2"].Rows[i]["LEFTSPACECOUNT"].ToString() != "")
                        {
                            string spaceStr = "";
                            for (int j = 0; j < Convert.ToInt32(m_DataSet.Tables["Tbl_JT_tbSRFinance2"].Rows[i]["LEFTSPACECOUNT"]); j++)
                            {
                                spaceStr = spaceStr + " ";
                            }
                            m_DataSet.Tables["Tbl_JT_tbSRFinance2"].Rows[i]["STATSFIELDCNAME"] = spaceStr + m_DataSet.Tables["Tbl_JT_tbSRFinance2"].Rows[i]["STATSFIELDCNAME"];

                        }
                    }
                }
                //读取基点医位业务业务稳曼构
                m_DataSet.Tables["Tbl_JT_tbSROperation_Tech"].Columns.Add("Tbl_Count", typeof(string));

                if (m_DataSet.Tables["Tbl_JT_tbSROperation_Tech"].Rows.Count > 0)
                {

                    for (int i = 0; i < m_DataSet.Tables["Tbl_JT_tbSROperation_Tech"].Rows.Count; i++)
                    {
                        // The JT _Tech layout reads tbSROperation for record type 2. This is the
                        // last lookup before the set is returned.
                        strSql_MaxValue = "select " + m_DataSet.Tables["Tbl_JT_tbSROperation_Tech"].Rows[i]["STATSFIELDENAME"] + " from   tbSROperation   where    SRRecTypeNum=2 and ReportNum=" + strUpFileNum;
                        m_DbCmd.CommandText = strSql_MaxValue;
                        objValue = m_DbCmd.ExecuteScalar();
                        if (objValue != null)
                        {
                            m_DataSet.Tables["Tbl_JT_tbSROperation_Tech"].Rows[i]["Tbl_Count"] = objValue.ToString();
                        }


                        string dd = m_DataSet.Tables["Tbl_JT_tbSROperation_Tech"].Rows[i]["LEFTSPACECOUNT"].ToString();
                        if (m_DataSet.Tables["Tbl_JT_tbSROperation_Tech"].Rows[i]["LEFTSPACECOUNT"].ToString() != null
                            && m_DataSet.Tables["Tbl_JT_tbSROperation_Tech"].Rows[i]["LEFTSPACECOUNT"].ToString() != "")
                        {
                            string spaceStr = "";
                            for (int j = 0; j < Convert.ToInt32(m_DataSet.Tables["Tbl_JT_tbSROperation_Tech"].Rows[i]["LEFTSPACECOUNT"]); j++)
                            {
                                spaceStr = spaceStr + " ";
                            }
                            m_DataSet.Tables["Tbl_JT_tbSROperation_Tech"].Rows[i]["STATSFIELDCNAME"] = spaceStr + m_DataSet.Tables["Tbl_JT_tbSROperation_Tech"].Rows[i]["STATSFIELDCNAME"];

                        }
                    }
                }

                // The return value is fixed here, but the finally block below still runs before
                // control reaches the caller.
                return m_DataSet;
            }
            catch (Exception e)
            {
                // Any exception from a fill, a lookup, a table lookup by name or a conversion
                // lands here. The partly built set is not returned; its message goes to strErrMsg
                // and the caller gets null.
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (m_DataSet != null)
                    m_DataSet.Dispose();
                if (m_DbCmd != null)
                    m_DbCmd.Dispose();

                m_DbCmd = null;
                m_DataSet = null;

                // Adapter and connection are closed through m_UserInfo on every path that got past
                // InitConnection, the exception path and the successful return alike.
                m_UserInfo.CloseDbDataAdapter(m_DbAdapter);
                m_UserInfo.CloseConnection();
                m_DbAdapter = null;
            }

            #endregion
        }

        /// <summary>
        /// 判断表名是否只由字母、数字、下划线和点组成
        /// </summary>
        private static bool IsPlainTableName(string name)
        {
            // A null or empty name fails at once.
            if (string.IsNullOrEmpty(name))
                return false;
            // Each character must be a letter, a digit, an underscore or a dot, and the first
            // other character ends the check. char.IsLetterOrDigit accepts Unicode letters as
            // well, so Chinese names pass. The dot allows a qualified name such as dbo.tbLayout,
            // while a name with a space or a semicolon fails.
            foreach (char c in name)
            {
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '.')
                    return false;
            }
            // Reached only when every character has passed the test above.
            return true;
        }


    }

}
