/*
 * Builds a DataSet for printing one report file, in two layouts that share the same query and
 * post-processing path. Each method validates the report code, chooses SQL text by database type,
 * and opens a connection through the shared m_UserInfo object. It then fills six tables in
 * sequence through a single command and adapter pair. Next it derives formatted dates, the quarter
 * and a registered-capital text. Finally it appends labelled total rows, separated by blank rows,
 * to a JiBao table that starts with no rows. Calls follow a fixed order: InitConnection, then the
 * fills and edits, then closing the adapter and connection in a finally block.
 */
using System;
using System.Data;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows;
using System.Windows.Forms;
using BelralinDataBaseProxy;


namespace Epdm.OperationLogic
{
    /// <summary>
    /// 新的报表文件12表,以普通表格处理
    /// </summary>
    public partial class UploadFileInfoClass_New
    {
        /// <summary>
        /// 读取基础信息和 12张表
        /// </summary>
        /// <param name="strUpFileNum">报表文件编码</param>
        /// <param name="intSRRecTypeNum">记录类型编码（固定按 1-统计年报 读取）</param>
        /// <param name="strErrMsg">输出 错误信息</param>
        /// <returns>成功返回数据集，失败返回null,可通过 stErrMsg 属性获得 获得错误信息</returns>
        public DataSet ReadStateDataDataSetJiBao_Print_2013(string strUpFileNum, int intSRRecTypeNum, out string strErrMsg)
        {
            // Runs in a fixed order: validate the code, pick SQL for the database type, open the
            // connection, fill the tables, post-process them, then append 25 JiBao rows (13 totals
            // and 12 blank separators). The method returns null in two cases. If InitConnection
            // fails, strErrMsg holds the message it set. If anything throws after the connection
            // opens, strErrMsg holds the exception message.
            strErrMsg = "";
            // These three are declared before the try so the finally block can reach them. They
            // stay null if creation throws early, and the null checks there allow for that.
            DataSet m_dataSet = null;
            BelralinCommand selectCommand = null;
            BelralinDataAdapter myDataAdapter = null;

            long lUpFileNum;
            // Rejects a code that does not parse as a 64-bit integer before the string itself is
            // concatenated into every query below. For example, "12a" returns null with this
            // message and no connection is opened.
            if (!long.TryParse(strUpFileNum, out lUpFileNum))
            {
                strErrMsg = "报表文件编码无效";
                return null;
            }

            // The '' placeholders create empty text columns that the loop after the first fill
            // writes formatted dates into. The left joins keep the basic row even when a
            // dictionary code has no match, and the joined name is then null. This default form
            // also joins tbCorpMainBusinessDic to supply CompanyMainBusinessName.
            string sBasicSql = "select tbSRBasicInfo.*,'' as Report_Date,'' as RR_Date, " +
                " TBADMINSUBJECTIONDIC.AdminSubjectionName,TBECONTYPEDIC.EconTypeName,TBPRINCIPALUNITDIC.PrincipalUnitName," +
                "tbCertTypeDic.CertTypeName,tbCertTitleLevelDic.TitleLevelName,tbTradeTypeDic.TradeTypeName," +//证书类别，资质等级，经营专业
                " tbCorpMainBusinessDic.Name as CompanyMainBusinessName from tbSRBasicInfo tbSRBasicInfo  " +
                 " left join TBADMINSUBJECTIONDIC   on TBADMINSUBJECTIONDIC.AdminSubjectionNum = tbSRBasicInfo.AdminSubjectionNum " +//企业隶属关系
                 " left join TBPRINCIPALUNITDIC     on TBPRINCIPALUNITDIC.PrincipalUnitNum     = tbSRBasicInfo.PrincipalUnitNum     " +//注册资本单位
                 " left join TBECONTYPEDIC          on TBECONTYPEDIC.EconTypeNum               = tbSRBasicInfo.EconTypeNum          " +//经济类型
                 "  left join tbCertTypeDic       on tbCertTypeDic.CertTypeNum            = tbSRBasicInfo.CertTypeNum          " +//证书类别
                 "  left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel       = tbSRBasicInfo.TitleLevel           " +//资质等级
                 "  left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum          = tbSRBasicInfo.TradeTypeNum " +//经营专业
                 "  left join tbCorpMainBusinessDic on tbSRBasicInfo.CompanyMainBusiness=tbCorpMainBusinessDic.ID" +//主营
                 " where tbSRBasicInfo.ReportNum=" + strUpFileNum;

            // The three detail queries are fixed to SRRecTypeNum=1. Later code reads only Rows[0]
            // of each result, so if several rows match, the first one the database returns is
            // used.
            string sSRPeopleSql = "select * from tbSRPeople    where SRRecTypeNum=1 and ReportNum=" + strUpFileNum;
            string sSROperationSql = "select * from tbSROperation where SRRecTypeNum=1 and ReportNum=" + strUpFileNum;
            string sSRFinanceSql = "select * from tbSRFinance   where SRRecTypeNum=1 and ReportNum=" + strUpFileNum;
            // The condition 1<>1 matches no row, so this fill only creates an empty JiBao table.
            // Its five columns all take CorpName's type, and the rows are added in code further
            // down. Because nothing comes back, the order by has no effect.
            string sAnnualReportInfoSql = "select CorpName as  StatsFieldCName, CorpName as FieldGovFlag, CorpName as MeasureUnitName, "
            + " CorpName as DataCount, CorpName as SumDataCount from tbSRBasicInfo as  JiBao  where 1<>1 order by FieldGovFlag asc  ";
            // This is the default query for tbUpFile: statdate_des is the year and jidu is the
            // quarter. Where CreateDate is present, jidu is recomputed in code after the fill.
            string sUpFileSql = "select *,year(CreateDate) as   statdate_des,DATEPART(quarter,CreateDate) as jidu,CreateDate   from tbUpFile   where  UpFileNum=" + strUpFileNum;

            // Only two providers change the SQL. SQLite gets strftime-based date columns for
            // tbUpFile. Access gets a basic-info query without the main-business join. Every other
            // type keeps the defaults above.
            switch (m_UserInfo.DataType)
            {
                case DatabaseType.SQLite:
                    // For rows with a CreateDate, the jidu value produced here is later
                    // overwritten by the month-based loop after the fill.
                    sUpFileSql = "select *,strftime('%Y',CreateDate) as   statdate_des,strftime('%M',CreateDate) as jidu,CreateDate   from tbUpFile   where  UpFileNum=" + strUpFileNum;
                    break;
                case DatabaseType.Access:
                    // This is the default basic query without the tbCorpMainBusinessDic join and
                    // its CompanyMainBusinessName column. Anything that binds that column gets no
                    // such column when the type is Access.
                    sBasicSql = "select tbSRBasicInfo.*,'' as Report_Date,'' as RR_Date, " +
                 " TBADMINSUBJECTIONDIC.AdminSubjectionName,TBECONTYPEDIC.EconTypeName,TBPRINCIPALUNITDIC.PrincipalUnitName," +
                 "tbCertTypeDic.CertTypeName,tbCertTitleLevelDic.TitleLevelName,tbTradeTypeDic.TradeTypeName " +//证书类别，资质等级，经营专业
                 " from tbSRBasicInfo tbSRBasicInfo  " +
                  " left join TBADMINSUBJECTIONDIC   on TBADMINSUBJECTIONDIC.AdminSubjectionNum = tbSRBasicInfo.AdminSubjectionNum " +//企业隶属关系
                 " left join TBPRINCIPALUNITDIC     on TBPRINCIPALUNITDIC.PrincipalUnitNum     = tbSRBasicInfo.PrincipalUnitNum     " +//注册资本单位
                 " left join TBECONTYPEDIC          on TBECONTYPEDIC.EconTypeNum               = tbSRBasicInfo.EconTypeNum          " +//经济类型
                 "  left join tbCertTypeDic       on tbCertTypeDic.CertTypeNum            = tbSRBasicInfo.CertTypeNum          " +//证书类别
                 "  left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel       = tbSRBasicInfo.TitleLevel           " +//资质等级
                 "  left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum          = tbSRBasicInfo.TradeTypeNum " +//经营专业
                 " where tbSRBasicInfo.ReportNum=" + strUpFileNum;
                    break;
                default:
                    break;
            }
            // The connection is opened outside the try. If it fails, strErrMsg holds
            // InitConnection's message and the finally cleanup, including CloseConnection, does
            // not run.
            if (!m_UserInfo.InitConnection(out strErrMsg))//连接数据库
            {
                return null;
            }
            try
            {
                // One command and one adapter serve every query. The adapter wraps selectCommand,
                // and each later fill only swaps SelectCommand.CommandText, so the fills must run
                // one after another in this order.
                selectCommand = m_UserInfo.CreateCommand();
                selectCommand.CommandText = sBasicSql;
                myDataAdapter = m_UserInfo.CreateDataAdapter(selectCommand);
                m_dataSet = new DataSet();
                // This first fill creates tbSRBasicInfo. The date loop needs ReportDate to come
                // back as DateTime; any other type makes the cast throw, and the method then
                // returns null.
                m_UserInfo.DataAdapterFill(myDataAdapter, m_dataSet, "tbSRBasicInfo");
                foreach (DataRow drBasic in m_dataSet.Tables["tbSRBasicInfo"].Rows)
                {
                    // Rows with a null ReportDate keep the empty strings from the SQL placeholders
                    // in both Report_Date and RR_Date.
                    if (drBasic["ReportDate"] != DBNull.Value)
                    {
                        drBasic["Report_Date"] = ((DateTime)drBasic["ReportDate"]).ToString("yyyy-MM-dd");
                        drBasic["RR_Date"] = ((DateTime)drBasic["ReportDate"]).ToString("yyyy年MM月dd日");
                    }
                }

                // Each fill adds a table under the given name. The code below looks tables up by
                // these names, so renaming one here breaks every later lookup.
                myDataAdapter.SelectCommand.CommandText = sSRPeopleSql;
                m_UserInfo.DataAdapterFill(myDataAdapter, m_dataSet, "tbSRPeople");

                myDataAdapter.SelectCommand.CommandText = sSROperationSql;
                m_UserInfo.DataAdapterFill(myDataAdapter, m_dataSet, "tbSROperation");

                myDataAdapter.SelectCommand.CommandText = sSRFinanceSql;
                m_UserInfo.DataAdapterFill(myDataAdapter, m_dataSet, "tbSRFinance");

                myDataAdapter.SelectCommand.CommandText = sAnnualReportInfoSql;
                m_UserInfo.DataAdapterFill(myDataAdapter, m_dataSet, "JiBao");

                myDataAdapter.SelectCommand.CommandText = sUpFileSql;
                // The tbUpFile result is stored under the table name tbStatReport rather than
                // tbUpFile.
                m_UserInfo.DataAdapterFill(myDataAdapter, m_dataSet, "tbStatReport"); //填充数据集

                // Recomputes the quarter from CreateDate's month, so jidu does not depend on which
                // provider's SQL filled it. Months 1–3 give "1", 4–6 give "2", 7–9 give "3" and
                // 10–12 give "4". For example, month 8 fails the first two tests and yields "3".
                // Rows with a null CreateDate are skipped and keep their SQL value.
                foreach (DataRow dr in m_dataSet.Tables["tbStatReport"].Rows)
                {
                    if (dr["CreateDate"] == DBNull.Value)
                        continue;
                    if (((DateTime)dr["CreateDate"]).Month <= 3)
                        dr["jidu"] = "1";
                    else if (((DateTime)dr["CreateDate"]).Month >= 4 && ((DateTime)dr["CreateDate"]).Month <= 6)
                        dr["jidu"] = "2";
                    else if (((DateTime)dr["CreateDate"]).Month >= 7 && ((DateTime)dr["CreateDate"]).Month <= 9)
                        dr["jidu"] = "3";
                    else if (((DateTime)dr["CreateDate"]).Month >= 10)
                        dr["jidu"] = "4";
                }
                // The column is added after the fill, so it exists even when no basic row was
                // found. It is written only for the first row, and stays null unless both RegPrin
                // and PrincipalUnitName are non-null.
                m_dataSet.Tables["tbSRBasicInfo"].Columns.Add("RegPrinName", typeof(string));
                if (m_dataSet.Tables["tbSRBasicInfo"].Rows.Count > 0)
                {
                    if (m_dataSet.Tables["tbSRBasicInfo"].Rows[0]["RegPrin"] != DBNull.Value && m_dataSet.Tables["tbSRBasicInfo"].Rows[0]["PrincipalUnitName"] != DBNull.Value)
                    {
                        // The text is RegPrin, then 万, then the unit name. For example, RegPrin
                        // 500 with unit name U gives "500万U".
                        m_dataSet.Tables["tbSRBasicInfo"].Rows[0]["RegPrinName"] = m_dataSet.Tables["tbSRBasicInfo"].Rows[0]["RegPrin"].ToString() + "万" + m_dataSet.Tables["tbSRBasicInfo"].Rows[0]["PrincipalUnitName"].ToString();
                    }
                }

                // From here the JiBao rows are added in print order. Each total row gets a label,
                // a two-digit code, a unit, DataCount from one source column and SumDataCount from
                // another. Values pass through ToString, so a database null becomes an empty
                // string.
                DataRow drAnnualReportInfo1 = m_dataSet.Tables["JiBao"].NewRow();
                drAnnualReportInfo1["StatsFieldCName"] = "一、期末从业人员合计";
                drAnnualReportInfo1["FieldGovFlag"] = "01";
                drAnnualReportInfo1["MeasureUnitName"] = "人";
                // Rows[0] of tbSRPeople is read without a count check, and so are tbSROperation
                // and tbSRFinance further down. If a detail query returned no row, or a named
                // column is absent, this throws and the catch returns null.
                drAnnualReportInfo1["DataCount"] = m_dataSet.Tables["tbSRPeople"].Rows[0]["TotalPeopleCount"].ToString();
                // Headcount has no cumulative figure, so "-" fills the second value column
                // instead.
                drAnnualReportInfo1["SumDataCount"] = "-";
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo1);

                // A row added with no values prints as a blank separator line. In this method one
                // follows each of the first twelve totals.
                DataRow drAnnualReportInfo = m_dataSet.Tables["JiBao"].NewRow();
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo);

                DataRow drAnnualReportInfo2 = m_dataSet.Tables["JiBao"].NewRow();
                drAnnualReportInfo2["StatsFieldCName"] = "其中：期末勘察设计专业技术人员";
                drAnnualReportInfo2["FieldGovFlag"] = "02";
                drAnnualReportInfo2["MeasureUnitName"] = "人";
                drAnnualReportInfo2["DataCount"] = m_dataSet.Tables["tbSRPeople"].Rows[0]["TechnicalPerson"].ToString();
                drAnnualReportInfo2["SumDataCount"] = "-";
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo2);

                // The trailing comments on the blank rows name the section whose totals follow
                // them.
                DataRow drAnnualReportInfo21 = m_dataSet.Tables["JiBao"].NewRow();//工程勘察
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo21);

                DataRow drAnnualReportInfo3 = m_dataSet.Tables["JiBao"].NewRow();
                drAnnualReportInfo3["StatsFieldCName"] = "二、工程勘察新签合同额合计";
                drAnnualReportInfo3["FieldGovFlag"] = "03";
                drAnnualReportInfo3["MeasureUnitName"] = "万元";
                // Each 万元 total pairs a Report-prefixed column for DataCount with a second column
                // for SumDataCount. Here code 03 pairs ReportEngSurveyCombined with
                // EngSurveyCombined.
                drAnnualReportInfo3["DataCount"] = m_dataSet.Tables["tbSROperation"].Rows[0]["ReportEngSurveyCombined"].ToString();
                drAnnualReportInfo3["SumDataCount"] = m_dataSet.Tables["tbSROperation"].Rows[0]["EngSurveyCombined"].ToString();
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo3);

                DataRow drAnnualReportInfo31 = m_dataSet.Tables["JiBao"].NewRow();//工程勘察
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo31);

                DataRow drAnnualReportInfo4 = m_dataSet.Tables["JiBao"].NewRow();
                drAnnualReportInfo4["StatsFieldCName"] = "工程勘察完成合同额合计";
                drAnnualReportInfo4["FieldGovFlag"] = "04";
                drAnnualReportInfo4["MeasureUnitName"] = "万元";
                // Code 04 reads the completed survey amount from tbSROperation's
                // REPORTECONBARGAINAMOUNT and EconBargainAmount columns.
                drAnnualReportInfo4["DataCount"] = m_dataSet.Tables["tbSROperation"].Rows[0]["REPORTECONBARGAINAMOUNT"].ToString();
                drAnnualReportInfo4["SumDataCount"] = m_dataSet.Tables["tbSROperation"].Rows[0]["EconBargainAmount"].ToString();
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo4);

                DataRow drAnnualReportInfo41 = m_dataSet.Tables["JiBao"].NewRow();//工程设计
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo41);

                DataRow drAnnualReportInfo5 = m_dataSet.Tables["JiBao"].NewRow();
                drAnnualReportInfo5["StatsFieldCName"] = "三、工程设计新签合同额合计";
                drAnnualReportInfo5["FieldGovFlag"] = "05";
                drAnnualReportInfo5["MeasureUnitName"] = "万元";
                drAnnualReportInfo5["DataCount"] = m_dataSet.Tables["tbSROperation"].Rows[0]["ReportEngDesignCombined"].ToString();
                drAnnualReportInfo5["SumDataCount"] = m_dataSet.Tables["tbSROperation"].Rows[0]["EngDesignCombined"].ToString();
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo5);

                DataRow drAnnualReportInfo51 = m_dataSet.Tables["JiBao"].NewRow();//工程设计
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo51);

                DataRow drAnnualReportInfo6 = m_dataSet.Tables["JiBao"].NewRow();
                drAnnualReportInfo6["StatsFieldCName"] = "工程设计完成合同额合计";
                drAnnualReportInfo6["FieldGovFlag"] = "06";
                drAnnualReportInfo6["MeasureUnitName"] = "万元";
                drAnnualReportInfo6["DataCount"] = m_dataSet.Tables["tbSROperation"].Rows[0]["REPORTDESIGNBARGAINAMOUNT"].ToString();
                // The cumulative design amount comes from the column spelled DesingBargainAmount,
                // and the lookup must match the column name exactly as written here.
                drAnnualReportInfo6["SumDataCount"] = m_dataSet.Tables["tbSROperation"].Rows[0]["DesingBargainAmount"].ToString();
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo6);

                DataRow drAnnualReportInfo61 = m_dataSet.Tables["JiBao"].NewRow();//工程技术
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo61);

                DataRow drAnnualReportInfo7 = m_dataSet.Tables["JiBao"].NewRow();
                drAnnualReportInfo7["StatsFieldCName"] = "四、工程技术管理服务新签合同额合计";
                drAnnualReportInfo7["FieldGovFlag"] = "07";
                drAnnualReportInfo7["MeasureUnitName"] = "万元";
                drAnnualReportInfo7["DataCount"] = m_dataSet.Tables["tbSROperation"].Rows[0]["ReportEngTechnicalCombined"].ToString();
                drAnnualReportInfo7["SumDataCount"] = m_dataSet.Tables["tbSROperation"].Rows[0]["EngTechnicalCombined"].ToString();
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo7);

                DataRow drAnnualReportInfo71 = m_dataSet.Tables["JiBao"].NewRow();//工程技术
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo71);

                DataRow drAnnualReportInfo8 = m_dataSet.Tables["JiBao"].NewRow();
                drAnnualReportInfo8["StatsFieldCName"] = "工程技术管理服务完成合同额合计";
                drAnnualReportInfo8["FieldGovFlag"] = "08";
                drAnnualReportInfo8["MeasureUnitName"] = "万元";
                drAnnualReportInfo8["DataCount"] = m_dataSet.Tables["tbSROperation"].Rows[0]["REPORTTECHSERVICEAMOUNT"].ToString();
                // SumDataCount for code 08 is read from tbSROperation's WATER column.
                drAnnualReportInfo8["SumDataCount"] = m_dataSet.Tables["tbSROperation"].Rows[0]["WATER"].ToString();
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo8);

                DataRow drAnnualReportInfo81 = m_dataSet.Tables["JiBao"].NewRow();//总承包
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo81);

                DataRow drAnnualReportInfo9 = m_dataSet.Tables["JiBao"].NewRow();
                drAnnualReportInfo9["StatsFieldCName"] = "五、工程总承包新签合同额合计";
                drAnnualReportInfo9["FieldGovFlag"] = "09";
                drAnnualReportInfo9["MeasureUnitName"] = "万元";
                // Codes 09 and 11 hold newly signed amounts. They exist only in this layout; the
                // other method prints completed amounts only.
                drAnnualReportInfo9["DataCount"] = m_dataSet.Tables["tbSROperation"].Rows[0]["ReportNewSigningCombined"].ToString();
                drAnnualReportInfo9["SumDataCount"] = m_dataSet.Tables["tbSROperation"].Rows[0]["NewSigningCombined"].ToString();
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo9);

                DataRow drAnnualReportInfo91 = m_dataSet.Tables["JiBao"].NewRow();//总承包
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo91);

                DataRow drAnnualReportInfo10 = m_dataSet.Tables["JiBao"].NewRow();
                drAnnualReportInfo10["StatsFieldCName"] = "工程总承包完成合同额合计";
                drAnnualReportInfo10["FieldGovFlag"] = "10";
                drAnnualReportInfo10["MeasureUnitName"] = "万元";
                drAnnualReportInfo10["DataCount"] = m_dataSet.Tables["tbSROperation"].Rows[0]["REPORTCONTRACTBARGAINAMOUNT"].ToString();
                // SumDataCount for code 10 comes from ContractContract. The other method fills its
                // matching completed-contracting total from TERRA instead.
                drAnnualReportInfo10["SumDataCount"] = m_dataSet.Tables["tbSROperation"].Rows[0]["ContractContract"].ToString();
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo10);

                DataRow drAnnualReportInfo101 = m_dataSet.Tables["JiBao"].NewRow();//境外
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo101);

                DataRow drAnnualReportInfo11 = m_dataSet.Tables["JiBao"].NewRow();
                drAnnualReportInfo11["StatsFieldCName"] = "六、境外工程新签合同额合计";
                drAnnualReportInfo11["FieldGovFlag"] = "11";
                drAnnualReportInfo11["MeasureUnitName"] = "万元";
                drAnnualReportInfo11["DataCount"] = m_dataSet.Tables["tbSROperation"].Rows[0]["ReportOverEngNewSigningContracts"].ToString();
                drAnnualReportInfo11["SumDataCount"] = m_dataSet.Tables["tbSROperation"].Rows[0]["OverEngNewSigningContracts"].ToString();
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo11);

                DataRow drAnnualReportInfo111 = m_dataSet.Tables["JiBao"].NewRow();//境外
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo111);

                DataRow drAnnualReportInfo12 = m_dataSet.Tables["JiBao"].NewRow();
                drAnnualReportInfo12["StatsFieldCName"] = "境外工程完成合同额合计";
                drAnnualReportInfo12["FieldGovFlag"] = "12";
                drAnnualReportInfo12["MeasureUnitName"] = "万元";
                drAnnualReportInfo12["DataCount"] = m_dataSet.Tables["tbSROperation"].Rows[0]["REPORTEXTERNALBARGAINAMOUNT"].ToString();
                // Code 12's SumDataCount comes from FINISHEXTERNALBARGAINAMOUNT, and the second
                // method reuses the same pair for its code 06.
                drAnnualReportInfo12["SumDataCount"] = m_dataSet.Tables["tbSROperation"].Rows[0]["FINISHEXTERNALBARGAINAMOUNT"].ToString();
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo12);

                DataRow drAnnualReportInfo121 = m_dataSet.Tables["JiBao"].NewRow();//营业收入
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo121);

                DataRow drAnnualReportInfo13 = m_dataSet.Tables["JiBao"].NewRow();
                drAnnualReportInfo13["StatsFieldCName"] = "七、营业收入合计";
                drAnnualReportInfo13["FieldGovFlag"] = "13";
                drAnnualReportInfo13["MeasureUnitName"] = "万元";
                // Only the last total, code 13, comes from tbSRFinance: CONSTRUCTINCOME fills
                // DataCount and TakingAllYear fills SumDataCount.
                drAnnualReportInfo13["DataCount"] = m_dataSet.Tables["tbSRFinance"].Rows[0]["CONSTRUCTINCOME"].ToString();
                drAnnualReportInfo13["SumDataCount"] = m_dataSet.Tables["tbSRFinance"].Rows[0]["TakingAllYear"].ToString();
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo13);
                // The finally block runs after this return value is captured. The caller receives
                // this same DataSet instance, on which Dispose is then called. Setting the local
                // to null there does not change the returned reference.
                return m_dataSet;
            }
            catch (System.Exception e)
            {
                // Any failure inside the try ends here, such as a SQL error, a missing column, an
                // invalid cast or an empty detail table. The partly built DataSet is dropped, and
                // only the message reaches the caller.
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                // Runs on both the success and failure paths once the connection has opened. It
                // disposes the DataSet and command, then releases the adapter and connection
                // through m_UserInfo.
                if (m_dataSet != null)
                    m_dataSet.Dispose();
                if (selectCommand != null)
                    selectCommand.Dispose();

                selectCommand = null;
                m_dataSet = null;
                // Closing the adapter and then the connection pairs with the InitConnection call
                // above. myDataAdapter is passed even if its creation failed.
                m_UserInfo.CloseDbDataAdapter(myDataAdapter);
                m_UserInfo.CloseConnection();
                myDataAdapter = null;
            }
        }
        /// <summary>
        /// 读取基础信息和各项合计到数据集，用于打印
        /// </summary>
        /// <param name="strUpFileNum">报表文件编码</param>
        /// <param name="intSRRecTypeNum">记录类型编码（固定按 1-统计年报 读取）</param>
        /// <param name="strErrMsg">输出 错误信息</param>
        /// <returns>成功返回数据集，失败返回null,可通过 stErrMsg 属性获得 获得错误信息</returns>
        public DataSet ReadStateDataDataSetJiBao_Print(string strUpFileNum, int intSRRecTypeNum,  out string strErrMsg)
        {
            // Follows the same steps as ReadStateDataDataSetJiBao_Print_2013, but JiBao gets seven
            // totals coded 01–07: headcount, five completed amounts and income. They are separated
            // by 11 blank rows, 18 rows in all.
            strErrMsg = "";
            DataSet m_dataSet = null;
            BelralinCommand selectCommand = null;
            BelralinDataAdapter myDataAdapter = null;

            long lUpFileNum;
            // A code that does not parse as a 64-bit integer returns null before the string is
            // placed into any query.
            if (!long.TryParse(strUpFileNum, out lUpFileNum))
            {
                strErrMsg = "报表文件编码无效";
                return null;
            }

            // Unlike the 2013 method, this default basic query has no tbCorpMainBusinessDic join,
            // so CompanyMainBusinessName never appears in tbSRBasicInfo here.
            string sBasicSql = "select tbSRBasicInfo.*,'' as Report_Date,'' as RR_Date, " +
                " TBADMINSUBJECTIONDIC.AdminSubjectionName,TBECONTYPEDIC.EconTypeName,TBPRINCIPALUNITDIC.PrincipalUnitName," +
                "tbCertTypeDic.CertTypeName,tbCertTitleLevelDic.TitleLevelName,tbTradeTypeDic.TradeTypeName " +//证书类别，资质等级，经营专业
                " from tbSRBasicInfo tbSRBasicInfo  " +
                 " left join TBADMINSUBJECTIONDIC   on TBADMINSUBJECTIONDIC.AdminSubjectionNum = tbSRBasicInfo.AdminSubjectionNum " +//企业隶属关系
                 " left join TBPRINCIPALUNITDIC     on TBPRINCIPALUNITDIC.PrincipalUnitNum     = tbSRBasicInfo.PrincipalUnitNum     " +//注册资本单位
                 " left join TBECONTYPEDIC          on TBECONTYPEDIC.EconTypeNum               = tbSRBasicInfo.EconTypeNum          " +//经济类型
                 "  left join tbCertTypeDic       on tbCertTypeDic.CertTypeNum            = tbSRBasicInfo.CertTypeNum          " +//证书类别
                 "  left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel       = tbSRBasicInfo.TitleLevel           " +//资质等级
                 "  left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum          = tbSRBasicInfo.TradeTypeNum " +//经营专业
                 " where tbSRBasicInfo.ReportNum=" + strUpFileNum;

            string sSRPeopleSql = "select * from tbSRPeople    where SRRecTypeNum=1 and ReportNum=" + strUpFileNum;
            string sSROperationSql = "select * from tbSROperation where SRRecTypeNum=1 and ReportNum=" + strUpFileNum;
            string sSRFinanceSql = "select * from tbSRFinance   where SRRecTypeNum=1 and ReportNum=" + strUpFileNum;
            // This produces an empty JiBao table with five CorpName-typed columns; 1<>1 returns no
            // rows, so every row comes from code below.
            string sAnnualReportInfoSql = "select CorpName as  StatsFieldCName, CorpName as FieldGovFlag, CorpName as MeasureUnitName, "
            + " CorpName as DataCount, CorpName as SumDataCount from tbSRBasicInfo as  JiBao  where 1<>1 order by FieldGovFlag asc  ";
            string sUpFileSql = "select *,year(CreateDate) as   statdate_des,DATEPART(quarter,CreateDate) as jidu,CreateDate   from tbUpFile   where  UpFileNum=" + strUpFileNum;

            switch (m_UserInfo.DataType)
            {
                case DatabaseType.SQLite:
                    // The SQLite date columns are built with strftime. As above, the month loop
                    // after the fill overwrites jidu wherever CreateDate is present.
                    sUpFileSql = "select *,strftime('%Y',CreateDate) as   statdate_des,strftime('%M',CreateDate) as jidu,CreateDate   from tbUpFile   where  UpFileNum=" + strUpFileNum;
                    break;
                case DatabaseType.Access:
                    // In this method the Access branch assigns the same query text as the default,
                    // so Access and the other types read identical basic info.
                    sBasicSql = "select tbSRBasicInfo.*,'' as Report_Date,'' as RR_Date, " +
                 " TBADMINSUBJECTIONDIC.AdminSubjectionName,TBECONTYPEDIC.EconTypeName,TBPRINCIPALUNITDIC.PrincipalUnitName," +
                 "tbCertTypeDic.CertTypeName,tbCertTitleLevelDic.TitleLevelName,tbTradeTypeDic.TradeTypeName " +//证书类别，资质等级，经营专业
                 " from tbSRBasicInfo tbSRBasicInfo  " +
                  " left join TBADMINSUBJECTIONDIC   on TBADMINSUBJECTIONDIC.AdminSubjectionNum = tbSRBasicInfo.AdminSubjectionNum " +//企业隶属关系
                 " left join TBPRINCIPALUNITDIC     on TBPRINCIPALUNITDIC.PrincipalUnitNum     = tbSRBasicInfo.PrincipalUnitNum     " +//注册资本单位
                 " left join TBECONTYPEDIC          on TBECONTYPEDIC.EconTypeNum               = tbSRBasicInfo.EconTypeNum          " +//经济类型
                 "  left join tbCertTypeDic       on tbCertTypeDic.CertTypeNum            = tbSRBasicInfo.CertTypeNum          " +//证书类别
                 "  left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel       = tbSRBasicInfo.TitleLevel           " +//资质等级
                 "  left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum          = tbSRBasicInfo.TradeTypeNum " +//经营专业
                 " where tbSRBasicInfo.ReportNum=" + strUpFileNum;
                    break;
                default:
                    break;
            }
            // If the connection fails to open, the method returns null with InitConnection's
            // message and skips the finally cleanup.
            if (!m_UserInfo.InitConnection(out strErrMsg))//连接数据库
            {
                return null;
            }
            try
            {
                // A single adapter is reused by changing CommandText, so the five later fills
                // depend on this command and adapter staying alive until the finally block.
                selectCommand = m_UserInfo.CreateCommand();
                selectCommand.CommandText = sBasicSql;
                myDataAdapter = m_UserInfo.CreateDataAdapter(selectCommand);
                m_dataSet = new DataSet();
                m_UserInfo.DataAdapterFill(myDataAdapter, m_dataSet, "tbSRBasicInfo");
                foreach (DataRow drBasic in m_dataSet.Tables["tbSRBasicInfo"].Rows)
                {
                    // Report_Date and RR_Date remain empty strings when ReportDate is null. A
                    // non-DateTime ReportDate makes the cast throw.
                    if (drBasic["ReportDate"] != DBNull.Value)
                    {
                        drBasic["Report_Date"] = ((DateTime)drBasic["ReportDate"]).ToString("yyyy-MM-dd");
                        drBasic["RR_Date"] = ((DateTime)drBasic["ReportDate"]).ToString("yyyy年MM月dd日");
                    }
                }

                myDataAdapter.SelectCommand.CommandText = sSRPeopleSql;
                m_UserInfo.DataAdapterFill(myDataAdapter, m_dataSet, "tbSRPeople");

                myDataAdapter.SelectCommand.CommandText = sSROperationSql;
                m_UserInfo.DataAdapterFill(myDataAdapter, m_dataSet, "tbSROperation");

                myDataAdapter.SelectCommand.CommandText = sSRFinanceSql;
                m_UserInfo.DataAdapterFill(myDataAdapter, m_dataSet, "tbSRFinance");

                myDataAdapter.SelectCommand.CommandText = sAnnualReportInfoSql;
                m_UserInfo.DataAdapterFill(myDataAdapter, m_dataSet, "JiBao");

                myDataAdapter.SelectCommand.CommandText = sUpFileSql;
                // As above, the tbUpFile row lands under the table name tbStatReport.
                m_UserInfo.DataAdapterFill(myDataAdapter, m_dataSet, "tbStatReport"); //填充数据集

                // The quarter is recomputed from the CreateDate month, mapping 1–3, 4–6, 7–9 and
                // 10–12 to "1" through "4". Rows with a null CreateDate keep the SQL value.
                foreach (DataRow dr in m_dataSet.Tables["tbStatReport"].Rows)
                {
                    if (dr["CreateDate"] == DBNull.Value)
                        continue;
                    if (((DateTime)dr["CreateDate"]).Month <= 3)
                        dr["jidu"] = "1";
                    else if (((DateTime)dr["CreateDate"]).Month >= 4 && ((DateTime)dr["CreateDate"]).Month <= 6)
                        dr["jidu"] = "2";
                    else if (((DateTime)dr["CreateDate"]).Month >= 7 && ((DateTime)dr["CreateDate"]).Month <= 9)
                        dr["jidu"] = "3";
                    else if (((DateTime)dr["CreateDate"]).Month >= 10)
                        dr["jidu"] = "4";
                }
                // RegPrinName is set only for the first basic row, and only when both RegPrin and
                // PrincipalUnitName are non-null. Otherwise it stays null.
                m_dataSet.Tables["tbSRBasicInfo"].Columns.Add("RegPrinName", typeof(string));
                if (m_dataSet.Tables["tbSRBasicInfo"].Rows.Count > 0)
                {
                    if (m_dataSet.Tables["tbSRBasicInfo"].Rows[0]["RegPrin"] != DBNull.Value && m_dataSet.Tables["tbSRBasicInfo"].Rows[0]["PrincipalUnitName"] != DBNull.Value)
                    {
                        m_dataSet.Tables["tbSRBasicInfo"].Rows[0]["RegPrinName"] = m_dataSet.Tables["tbSRBasicInfo"].Rows[0]["RegPrin"].ToString() + "万" + m_dataSet.Tables["tbSRBasicInfo"].Rows[0]["PrincipalUnitName"].ToString();
                    }
                }

                DataRow drAnnualReportInfo1 = m_dataSet.Tables["JiBao"].NewRow();
                drAnnualReportInfo1["StatsFieldCName"] = "一、期末从业人员合计";
                drAnnualReportInfo1["FieldGovFlag"] = "01";
                drAnnualReportInfo1["MeasureUnitName"] = "人";
                // The tbSRPeople first-row read throws if no people row matched, and the catch
                // then returns null.
                drAnnualReportInfo1["DataCount"] = m_dataSet.Tables["tbSRPeople"].Rows[0]["TotalPeopleCount"].ToString();
                drAnnualReportInfo1["SumDataCount"] = "-";
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo1);

                // Two blank rows follow headcount. The one at 425 stays empty, whereas in the 2013
                // layout that position holds the technical-staff total.
                DataRow drAnnualReportInfo = m_dataSet.Tables["JiBao"].NewRow();
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo);

                DataRow drAnnualReportInfo2 = m_dataSet.Tables["JiBao"].NewRow();
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo2);

                // Code 02 is followed by one blank row. Codes 03 to 06 are each followed by two,
                // and code 07 ends the table.
                DataRow drAnnualReportInfo3 = m_dataSet.Tables["JiBao"].NewRow();//工程勘察完成合同额合计
                drAnnualReportInfo3["StatsFieldCName"] = "二、工程勘察完成合同额合计";
                drAnnualReportInfo3["FieldGovFlag"] = "02";
                drAnnualReportInfo3["MeasureUnitName"] = "万元";
                drAnnualReportInfo3["DataCount"] = m_dataSet.Tables["tbSROperation"].Rows[0]["REPORTECONBARGAINAMOUNT"].ToString();
                drAnnualReportInfo3["SumDataCount"] = m_dataSet.Tables["tbSROperation"].Rows[0]["EconBargainAmount"].ToString();
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo3);

                DataRow drAnnualReportInfo31 = m_dataSet.Tables["JiBao"].NewRow();
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo31);

                DataRow drAnnualReportInfo4 = m_dataSet.Tables["JiBao"].NewRow();
                drAnnualReportInfo4["StatsFieldCName"] = "三、工程设计完成合同额合计";
                drAnnualReportInfo4["FieldGovFlag"] = "03";
                drAnnualReportInfo4["MeasureUnitName"] = "万元";
                // DataCount comes from REPORTDESIGNBARGAINAMOUNT and SumDataCount from
                // DesingBargainAmount, the same pair the 2013 layout uses for its code 06.
                drAnnualReportInfo4["DataCount"] = m_dataSet.Tables["tbSROperation"].Rows[0]["REPORTDESIGNBARGAINAMOUNT"].ToString();
                drAnnualReportInfo4["SumDataCount"] = m_dataSet.Tables["tbSROperation"].Rows[0]["DesingBargainAmount"].ToString();
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo4);

                DataRow drAnnualReportInfo41 = m_dataSet.Tables["JiBao"].NewRow();
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo41);

                DataRow drAnnualReportInfo42 = m_dataSet.Tables["JiBao"].NewRow();
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo42);


                DataRow drAnnualReportInfo5 = m_dataSet.Tables["JiBao"].NewRow();
                drAnnualReportInfo5["StatsFieldCName"] = "四、工程技术管理服务完成合同额合计";
                drAnnualReportInfo5["FieldGovFlag"] = "04";
                drAnnualReportInfo5["MeasureUnitName"] = "万元";
                drAnnualReportInfo5["DataCount"] = m_dataSet.Tables["tbSROperation"].Rows[0]["REPORTTECHSERVICEAMOUNT"].ToString();
                // The technical-service total's cumulative value is read from the WATER column, as
                // in the 2013 layout.
                drAnnualReportInfo5["SumDataCount"] = m_dataSet.Tables["tbSROperation"].Rows[0]["WATER"].ToString();
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo5);

                DataRow drAnnualReportInfo51 = m_dataSet.Tables["JiBao"].NewRow();
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo51);

                DataRow drAnnualReportInfo52 = m_dataSet.Tables["JiBao"].NewRow();
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo52);


                DataRow drAnnualReportInfo6 = m_dataSet.Tables["JiBao"].NewRow();
                drAnnualReportInfo6["StatsFieldCName"] = "五、工程承包完成合同额合计";
                drAnnualReportInfo6["FieldGovFlag"] = "05";
                drAnnualReportInfo6["MeasureUnitName"] = "万元";
                drAnnualReportInfo6["DataCount"] = m_dataSet.Tables["tbSROperation"].Rows[0]["REPORTCONTRACTBARGAINAMOUNT"].ToString();
                // SumDataCount is read from TERRA here, whereas the 2013 layout uses
                // ContractContract for its completed-contracting total.
                drAnnualReportInfo6["SumDataCount"] = m_dataSet.Tables["tbSROperation"].Rows[0]["TERRA"].ToString();
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo6);

                DataRow drAnnualReportInfo61 = m_dataSet.Tables["JiBao"].NewRow();
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo61);

                DataRow drAnnualReportInfo62 = m_dataSet.Tables["JiBao"].NewRow();
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo62);

                DataRow drAnnualReportInfo7 = m_dataSet.Tables["JiBao"].NewRow(); //境外工程完成合同额合计
                drAnnualReportInfo7["StatsFieldCName"] = "六、境外工程完成合同额合计";
                drAnnualReportInfo7["FieldGovFlag"] = "06";
                drAnnualReportInfo7["MeasureUnitName"] = "万元";
                drAnnualReportInfo7["DataCount"] = m_dataSet.Tables["tbSROperation"].Rows[0]["REPORTEXTERNALBARGAINAMOUNT"].ToString();
                drAnnualReportInfo7["SumDataCount"] = m_dataSet.Tables["tbSROperation"].Rows[0]["FINISHEXTERNALBARGAINAMOUNT"].ToString();
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo7);

                DataRow drAnnualReportInfo71 = m_dataSet.Tables["JiBao"].NewRow();
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo71);

                DataRow drAnnualReportInfo72 = m_dataSet.Tables["JiBao"].NewRow();
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo72);

                DataRow drAnnualReportInfo8 = m_dataSet.Tables["JiBao"].NewRow(); //营业收入合计
                drAnnualReportInfo8["StatsFieldCName"] = "七、营业收入合计";
                drAnnualReportInfo8["FieldGovFlag"] = "07";
                drAnnualReportInfo8["MeasureUnitName"] = "万元";
                // Income is the only total taken from tbSRFinance. A missing finance row makes
                // Rows[0] throw, and the catch then returns null.
                drAnnualReportInfo8["DataCount"] = m_dataSet.Tables["tbSRFinance"].Rows[0]["CONSTRUCTINCOME"].ToString();
                drAnnualReportInfo8["SumDataCount"] = m_dataSet.Tables["tbSRFinance"].Rows[0]["TakingAllYear"].ToString();
                m_dataSet.Tables["JiBao"].Rows.Add(drAnnualReportInfo8);

                // The caller gets the same DataSet instance that the finally block then disposes.
                // Nulling the local does not affect the returned reference.
                return m_dataSet;
            }
            catch (System.Exception e)
            {
                // The exception message replaces the empty strErrMsg, and null signals failure to
                // the caller.
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                // Cleanup runs once the connection has opened, whether the fills succeeded or
                // threw.
                if (m_dataSet != null)
                    m_dataSet.Dispose();
                if (selectCommand != null)
                    selectCommand.Dispose();

                selectCommand = null;
                m_dataSet = null;

                // The adapter and connection are released through m_UserInfo, matching the earlier
                // InitConnection call.
                m_UserInfo.CloseDbDataAdapter(myDataAdapter);
                m_UserInfo.CloseConnection();
                myDataAdapter = null;
            }
        }

    }

}
