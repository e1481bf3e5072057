/*
 * Builds a single DataSet for printing one statistical report, identified by the report number
 * passed as a string. Each of the two methods validates that number and picks SQL text for the
 * current database type. It then opens the connection held by m_UserInfo and fills several tables
 * through one reused adapter. Next it post-processes dates and quarters and appends a fixed list
 * of labelled rows to a "JiBao" table, copying figures from the first row of the people, operation
 * and finance tables. The 2013 variant lays out thirteen items, each followed by one empty row.
 * The other lays out seven items, each followed by two empty rows.
 */
using System;
namespace Epdm.OperationLogic
{
	public partial class UploadFileInfoClass
	{
		/// <summary>
		/// Returns the print DataSet with tables tbSRBasicInfo, tbSRPeople, tbSROperation,
		/// tbSRFinance, JiBao and tbStatReport, or null with strErrMsg set. JiBao gets 25 rows:
		/// data rows with FieldGovFlag "01" to "13" at even indexes 0, 2, …, 24, and an all-null
		/// row between each pair.
		/// </summary>
		public System.Data.DataSet ReadStateDataDataSetJiBao_Print_2013(string strUpFileNum,int intSRRecTypeNum,out string strErrMsg)
		{
			
			// The out parameter must be assigned on every path, so it starts empty and is
			// overwritten only on failure.
			strErrMsg = "";
			long lngUpFileNum;
			// The parsed long only gates the input: any text that is not a whole number returns
			// null here before any SQL is built. The queries below concatenate the original
			// string.
			if (!long.TryParse(strUpFileNum, out lngUpFileNum)) {
				strErrMsg = "上报文件编号无效";
				return null;
			}
			// Declared null outside the try so the finally block can test which objects were
			// actually created before disposing them.
			System.Data.DataSet DataSetTemp = null;
			BelralinCommand DbCommand = null;
			BelralinDataAdapter DbDataAdapter = null;
			// Left joins keep the basic-info row even when a dictionary code has no match; the
			// looked-up name column is then null. The empty Report_Date and RR_Date columns exist
			// only so the loop after the fill has somewhere to write formatted dates.
			string TempSql_1 = "select tbSRBasicInfo.*,'' as Report_Date,'' as RR_Date, "
				+	"TBADMINSUBJECTIONDIC.AdminSubjectionName,"
				+	"TBECONTYPEDIC.EconTypeName,"
				+	"TBPRINCIPALUNITDIC.PrincipalUnitName,"
				+	"tbCertTypeDic.CertTypeName,"
				+	"tbCertTitleLevelDic.TitleLevelName,"
				+	"tbTradeTypeDic.TradeTypeName,"
				+	"tbCorpMainBusinessDic.Name as CompanyMainBusinessName "
				+	"from tbSRBasicInfo tbSRBasicInfo "
				+	"left join TBADMINSUBJECTIONDIC "
				+	"  on TBADMINSUBJECTIONDIC.AdminSubjectionNum = tbSRBasicInfo.AdminSubjectionNum "
				+	"left join TBPRINCIPALUNITDIC "
				+	"    on TBPRINCIPALUNITDIC.PrincipalUnitNum     = tbSRBasicInfo.PrincipalUnitNum "
				+	"left join TBECONTYPEDIC "
				+	"         on TBECONTYPEDIC.EconTypeNum               = tbSRBasicInfo.EconTypeNum "
				+	"left join tbCertTypeDic "
				+	"      on tbCertTypeDic.CertTypeNum            = tbSRBasicInfo.CertTypeNum "
				+	"left join tbCertTitleLevelDic "
				+	"on tbCertTitleLevelDic.TitleLevel       = tbSRBasicInfo.TitleLevel "
				+	"left join tbTradeTypeDic "
				+	"     on tbTradeTypeDic.TradeTypeNum          = tbSRBasicInfo.TradeTypeNum "
				+ " left join tbCorpMainBusinessDic on tbSRBasicInfo.CompanyMainBusiness=tbCorpMainBusinessDic.ID "
				+	" where " + "tbSRBasicInfo.ReportNum=" + strUpFileNum;

			// The people, operation and finance queries return only rows with SRRecTypeNum=1 for
			// this report. The JiBao rows below read just the first row of each.
			string TempSql_2 = "select * from tbSRPeople    where SRRecTypeNum=1 and ReportNum=" + strUpFileNum;
			string TempSql_3 = "select * from tbSROperation where SRRecTypeNum=1 and ReportNum=" + strUpFileNum;
			string TempSql_4 = "select * from tbSRFinance   where SRRecTypeNum=1 and ReportNum=" + strUpFileNum;
			// The condition 1<>1 matches nothing, so this query yields an empty table whose five
			// columns all take CorpName's type. It supplies the JiBao schema that the code fills
			// by hand, and the ORDER BY has no rows to act on.
			string TempSql_5 = "select CorpName as "
				+ " StatsFieldCName, CorpName as FieldGovFlag, CorpName as"
				+ " MeasureUnitName, CorpName as DataCount, CorpName as"
				+" SumDataCount from tbSRBasicInfo as " + " JiBao " + " where 1<>1 order by FieldGovFlag asc " + " ";
			// year() and DATEPART(quarter, …) are SQL Server-style functions. The SQLite branch
			// below swaps in strftime, and the Access branch keeps this text.
			string TempSql_6 = "select *,year(CreateDate) as "
				+ " statdate_des,DATEPART(quarter,CreateDate) as jidu,CreateDate " + " from tbUpFile" + " where "
				+ " UpFileNum=" + strUpFileNum;
			// Only the tbUpFile query changes for SQLite. The jidu column it produces is
			// overwritten by the month loop after the fill for any row whose CreateDate is not
			// null.
			if (m_UserInfo.DataType == DatabaseType.SQLite) {
				TempSql_6 = "select *,strftime('%Y',CreateDate) as "
				+" statdate_des,strftime('%M',CreateDate) as jidu,CreateDate " + " from tbUpFile" + " where "
				+" UpFileNum=" + strUpFileNum;
			} else if (m_UserInfo.DataType == DatabaseType.Access) {
				// The Access text has no join to tbCorpMainBusinessDic, so on Access the
				// basic-info table has no CompanyMainBusinessName column.
				TempSql_1 = "select tbSRBasicInfo.*,'' as Report_Date,'' as RR_Date, "
					+" TBADMINSUBJECTIONDIC.AdminSubjectionName,"
					+" TBECONTYPEDIC.EconTypeName,"
					+" TBPRINCIPALUNITDIC.PrincipalUnitName,"
					+" tbCertTypeDic.CertTypeName,"
					+" tbCertTitleLevelDic.TitleLevelName,"
					+" tbTradeTypeDic.TradeTypeName"
					+" from tbSRBasicInfo tbSRBasicInfo "
					+" left join TBADMINSUBJECTIONDIC "
					+" oN TBADMINSUBJECTIONDIC.AdminSubjectionNum = tbSRBasicInfo.AdminSubjectionNum "
					+" left join TBPRINCIPALUNITDIC "
					+" on TBPRINCIPALUNITDIC.PrincipalUnitNum     =tbSRBasicInfo.PrincipalUnitNum "
					+" left join TBECONTYPEDIC "
					+" on TBECONTYPEDIC.EconTypeNum               = tbSRBasicInfo.EconTypeNum "
					+" left join tbCertTypeDic "
					+" on tbCertTypeDic.CertTypeNum            = tbSRBasicInfo.CertTypeNum "
					+" left join tbCertTitleLevelDic "
					+" on tbCertTitleLevelDic.TitleLevel       = tbSRBasicInfo.TitleLevel "
					+" left join tbTradeTypeDic "
					+" on tbTradeTypeDic.TradeTypeNum          = tbSRBasicInfo.TradeTypeNum "
					+" where "
					+" tbSRBasicInfo.ReportNum=" + strUpFileNum;
			}
			// If the connection cannot be opened, strErrMsg holds the reason and null is returned
			// before the try, so the finally cleanup does not run.
			if (!m_UserInfo.InitConnection(out strErrMsg)) {
				return null;
			}
			try {
				DbCommand = m_UserInfo.CreateCommand();
				DbCommand.CommandText = TempSql_1;
				DbDataAdapter = m_UserInfo.CreateDataAdapter(DbCommand);
				DataSetTemp = new System.Data.DataSet();
				// Fill writes into a table named by the third argument. Later fills use other
				// names, so each query lands in its own table within the same DataSet.
				m_UserInfo.DataAdapterFill(DbDataAdapter, DataSetTemp, "tbSRBasicInfo");

				// Each row with a ReportDate gets two renderings: ISO-style "yyyy-MM-dd" in
				// Report_Date and a Chinese year-month-day form in RR_Date. A non-DateTime value
				// would throw on the cast and end in the catch below.
				foreach (System.Data.DataRow newRow in DataSetTemp.Tables["tbSRBasicInfo"].Rows) {
					if (newRow["ReportDate"] != DBNull.Value) {
						newRow["Report_Date"]
						= ((System.DateTime)newRow["ReportDate"]).ToString("yyyy-MM-dd");
						newRow["RR_Date"] = ((System.DateTime)newRow["ReportDate"]).ToString("yyyy年MM月dd日");
					}
				}

				// The same adapter is reused by replacing its select command's text before each
				// fill. The order only decides which query fills which named table.
				DbDataAdapter.SelectCommand.CommandText = TempSql_2;
				m_UserInfo.DataAdapterFill(DbDataAdapter, DataSetTemp, "tbSRPeople");
				DbDataAdapter.SelectCommand.CommandText = TempSql_3;
				m_UserInfo.DataAdapterFill(DbDataAdapter, DataSetTemp, "tbSROperation");
				DbDataAdapter.SelectCommand.CommandText = TempSql_4;
				m_UserInfo.DataAdapterFill(DbDataAdapter, DataSetTemp, "tbSRFinance");
				DbDataAdapter.SelectCommand.CommandText = TempSql_5;
				m_UserInfo.DataAdapterFill(DbDataAdapter, DataSetTemp, "JiBao");
				DbDataAdapter.SelectCommand.CommandText = TempSql_6;
				m_UserInfo.DataAdapterFill(DbDataAdapter, DataSetTemp, "tbStatReport");

				// Quarter from month: 1–3 → "1", 4–6 → "2", 7–9 → "3", 10–12 → "4". For example, a
				// CreateDate in May gives Month 5 and "2". Rows with a null CreateDate keep
				// whatever jidu the query returned.
				foreach (System.Data.DataRow newRow in DataSetTemp.Tables["tbStatReport"].Rows) {
					if (newRow["CreateDate"] == DBNull.Value) {
						continue;
					} else if (((System.DateTime)newRow["CreateDate"]).Month <= 3) {
						newRow["jidu"] = "1";
					} else if (((System.DateTime)newRow["CreateDate"]).Month >= 4
							 && ((System.DateTime)newRow["CreateDate"]).Month <= 6) {
						newRow["jidu"] = "2";
					} else if (((System.DateTime)newRow["CreateDate"]).Month >= 7
							 && ((System.DateTime)newRow["CreateDate"]).Month <= 9) {
						newRow["jidu"] = "3";
					} else if (((System.DateTime)newRow["CreateDate"]).Month >= 10) {
						newRow["jidu"] = "4";
					}
				}

				//新增字段
				DataSetTemp.Tables["tbSRBasicInfo"].Columns.Add("RegPrinName", typeof(string));
				// The RegPrinName column added above is filled only on the first basic-info row,
				// and only when both parts are non-null. RegPrin 500 with PrincipalUnitName X
				// gives "500万X". Every other case leaves the column null.
				if (DataSetTemp.Tables["tbSRBasicInfo"].Rows.Count > 0
				   && DataSetTemp.Tables["tbSRBasicInfo"].Rows[0]["RegPrin"] != DBNull.Value
				   && DataSetTemp.Tables["tbSRBasicInfo"].Rows[0]["PrincipalUnitName"] != DBNull.Value) {
					DataSetTemp.Tables["tbSRBasicInfo"].Rows[0]["RegPrinName"]
						= DataSetTemp.Tables["tbSRBasicInfo"].Rows[0]["RegPrin"].ToString()+"万"
						+ DataSetTemp.Tables["tbSRBasicInfo"].Rows[0]["PrincipalUnitName"].ToString();
				}

				// JiBao rows are added in print order. Each data row carries a label, a two-digit
				// flag, a unit and two figures stored as text.
				System.Data.DataRow newRow1 = DataSetTemp.Tables["JiBao"].NewRow();
				newRow1["StatsFieldCName"] = "一、期末从业人员合计";
				newRow1["FieldGovFlag"] = "01";
				newRow1["MeasureUnitName"] = "人";
				// Rows[0] throws if tbSRPeople returned no row for this report. The catch then
				// returns null with the exception message, and the same holds for the operation
				// and finance reads below.
				newRow1["DataCount"] = DataSetTemp.Tables["tbSRPeople"].Rows[0]["TotalPeopleCount"].ToString();
				newRow1["SumDataCount"] = "-";
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow1);

				//1行
				System.Data.DataRow newRow2 = DataSetTemp.Tables["JiBao"].NewRow();
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow2);

				System.Data.DataRow newRow3 = DataSetTemp.Tables["JiBao"].NewRow();
				newRow3["StatsFieldCName"] = "其中：期末勘察设计专业技术人员";
				newRow3["FieldGovFlag"] = "02";
				newRow3["MeasureUnitName"] = "人";
				newRow3["DataCount"] = DataSetTemp.Tables["tbSRPeople"].Rows[0]["TechnicalPerson"].ToString();
				newRow3["SumDataCount"] = "-";
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow3);

				//1行
				System.Data.DataRow newRow4 = DataSetTemp.Tables["JiBao"].NewRow();
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow4);

				System.Data.DataRow newRow5 = DataSetTemp.Tables["JiBao"].NewRow();
				newRow5["StatsFieldCName"] = "二、工程勘察新签合同额合计";
				newRow5["FieldGovFlag"] = "03";
				newRow5["MeasureUnitName"] = "万元";
				// DataCount is read from the Report-prefixed column and SumDataCount from a second
				// column of the same operation row. The people row above instead uses "-" for
				// SumDataCount.
				newRow5["DataCount"] = DataSetTemp.Tables["tbSROperation"].Rows[0]["ReportEngSurveyCombined"].ToString();
				newRow5["SumDataCount"] = DataSetTemp.Tables["tbSROperation"].Rows[0]["EngSurveyCombined"].ToString();
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow5);

				//1行
				System.Data.DataRow newRow6 = DataSetTemp.Tables["JiBao"].NewRow();
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow6);

				System.Data.DataRow newRow7 = DataSetTemp.Tables["JiBao"].NewRow();
				newRow7["StatsFieldCName"] = "工程勘察完成合同额合计";
				newRow7["FieldGovFlag"] = "04";
				newRow7["MeasureUnitName"] = "万元";
				newRow7["DataCount"] = DataSetTemp.Tables["tbSROperation"].Rows[0]["REPORTECONBARGAINAMOUNT"].ToString();
				newRow7["SumDataCount"] = DataSetTemp.Tables["tbSROperation"].Rows[0]["EconBargainAmount"].ToString();
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow7);

				//1行
				System.Data.DataRow newRow8 = DataSetTemp.Tables["JiBao"].NewRow();
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow8);

				System.Data.DataRow newRow9 = DataSetTemp.Tables["JiBao"].NewRow();
				newRow9["StatsFieldCName"] = "三、工程设计新签合同额合计";
				newRow9["FieldGovFlag"] = "05";
				newRow9["MeasureUnitName"] = "万元";
				newRow9["DataCount"] = DataSetTemp.Tables["tbSROperation"].Rows[0]["ReportEngDesignCombined"].ToString();
				newRow9["SumDataCount"] = DataSetTemp.Tables["tbSROperation"].Rows[0]["EngDesignCombined"].ToString();
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow9);

				//1行
				System.Data.DataRow newRow10 = DataSetTemp.Tables["JiBao"].NewRow();
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow10);

				System.Data.DataRow newRow11 = DataSetTemp.Tables["JiBao"].NewRow();
				newRow11["StatsFieldCName"] = "工程设计完成合同额合计";
				newRow11["FieldGovFlag"] = "06";
				newRow11["MeasureUnitName"] = "万元";
				newRow11["DataCount"] = DataSetTemp.Tables["tbSROperation"].Rows[0]["REPORTDESIGNBARGAINAMOUNT"].ToString();
				newRow11["SumDataCount"] = DataSetTemp.Tables["tbSROperation"].Rows[0]["DesingBargainAmount"].ToString();
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow11);

				//1行
				System.Data.DataRow newRow12 = DataSetTemp.Tables["JiBao"].NewRow();
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow12);

				System.Data.DataRow newRow13 = DataSetTemp.Tables["JiBao"].NewRow();
				newRow13["StatsFieldCName"] = "四、工程技术管理服务新签合同额合计";
				newRow13["FieldGovFlag"] = "07";
				newRow13["MeasureUnitName"] = "万元";
				newRow13["DataCount"] = DataSetTemp.Tables["tbSROperation"].Rows[0]["ReportEngTechnicalCombined"].ToString();
				newRow13["SumDataCount"] = DataSetTemp.Tables["tbSROperation"].Rows[0]["EngTechnicalCombined"].ToString();
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow13);

				//1行
				System.Data.DataRow newRow14 = DataSetTemp.Tables["JiBao"].NewRow();
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow14);

				System.Data.DataRow newRow15 = DataSetTemp.Tables["JiBao"].NewRow();
				newRow15["StatsFieldCName"] = "工程技术管理服务完成合同额合计";
				newRow15["FieldGovFlag"] = "08";
				newRow15["MeasureUnitName"] = "万元";
				newRow15["DataCount"] = DataSetTemp.Tables["tbSROperation"].Rows[0]["REPORTTECHSERVICEAMOUNT"].ToString();
				// SumDataCount for flag "08" comes from the WATER column of the operation row.
				newRow15["SumDataCount"] = DataSetTemp.Tables["tbSROperation"].Rows[0]["WATER"].ToString();
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow15);

				//1行
				System.Data.DataRow newRow16 = DataSetTemp.Tables["JiBao"].NewRow();
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow16);

				System.Data.DataRow newRow17 = DataSetTemp.Tables["JiBao"].NewRow();
				newRow17["StatsFieldCName"] = "五、工程总承包新签合同额合计";
				newRow17["FieldGovFlag"] = "09";
				newRow17["MeasureUnitName"] = "万元";
				newRow17["DataCount"] = DataSetTemp.Tables["tbSROperation"].Rows[0]["ReportNewSigningCombined"].ToString();
				newRow17["SumDataCount"] = DataSetTemp.Tables["tbSROperation"].Rows[0]["NewSigningCombined"].ToString();
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow17);

				//1行
				System.Data.DataRow newRow18 = DataSetTemp.Tables["JiBao"].NewRow();
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow18);

				System.Data.DataRow newRow19 = DataSetTemp.Tables["JiBao"].NewRow();
				newRow19["StatsFieldCName"] = "工程总承包完成合同额合计";
				newRow19["FieldGovFlag"] = "10";
				newRow19["MeasureUnitName"] = "万元";
				newRow19["DataCount"] = DataSetTemp.Tables["tbSROperation"].Rows[0]["REPORTCONTRACTBARGAINAMOUNT"].ToString();
				// SumDataCount for flag "10" is read from ContractContract.
				newRow19["SumDataCount"] = DataSetTemp.Tables["tbSROperation"].Rows[0]["ContractContract"].ToString();
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow19);

				//1行
				System.Data.DataRow newRow20 = DataSetTemp.Tables["JiBao"].NewRow();
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow20);

				System.Data.DataRow newRow21 = DataSetTemp.Tables["JiBao"].NewRow();
				newRow21["StatsFieldCName"] = "六、境外工程新签合同额合计";
				newRow21["FieldGovFlag"] = "11";
				newRow21["MeasureUnitName"] = "万元";
				newRow21["DataCount"] = DataSetTemp.Tables["tbSROperation"].Rows[0]["ReportOverEngNewSigningContracts"].ToString();
				newRow21["SumDataCount"] = DataSetTemp.Tables["tbSROperation"].Rows[0]["OverEngNewSigningContracts"].ToString();
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow21);

				//1行
				System.Data.DataRow newRow22 = DataSetTemp.Tables["JiBao"].NewRow();
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow22);

				System.Data.DataRow newRow23 = DataSetTemp.Tables["JiBao"].NewRow();
				newRow23["StatsFieldCName"] = "境外工程完成合同额合计";
				newRow23["FieldGovFlag"] = "12";
				newRow23["MeasureUnitName"] = "万元";
				newRow23["DataCount"] = DataSetTemp.Tables["tbSROperation"].Rows[0]["REPORTEXTERNALBARGAINAMOUNT"].ToString();
				// Flag "12" pairs REPORTEXTERNALBARGAINAMOUNT with FINISHEXTERNALBARGAINAMOUNT.
				newRow23["SumDataCount"] = DataSetTemp.Tables["tbSROperation"].Rows[0]["FINISHEXTERNALBARGAINAMOUNT"].ToString();
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow23);

				//1行
				System.Data.DataRow newRow24 = DataSetTemp.Tables["JiBao"].NewRow();
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow24);

				System.Data.DataRow newRow25 = DataSetTemp.Tables["JiBao"].NewRow();
				newRow25["StatsFieldCName"] = "七、营业收入合计";
				newRow25["FieldGovFlag"] = "13";
				newRow25["MeasureUnitName"] = "万元";
				// The last item takes its figures from the finance table's first row rather than
				// the operation table. No empty row follows it.
				newRow25["DataCount"] = DataSetTemp.Tables["tbSRFinance"].Rows[0]["CONSTRUCTINCOME"].ToString();
				newRow25["SumDataCount"] = DataSetTemp.Tables["tbSRFinance"].Rows[0]["TakingAllYear"].ToString();
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow25);

				// The finally block still runs after this return and disposes DataSetTemp and the
				// command, and closes the adapter and connection.
				return DataSetTemp;
			} catch (Exception ex) {
				strErrMsg = ex.Message;
				return null;
			} finally {
				// The null checks cover failures that occur before the command or the DataSet has
				// been created.
				if (DataSetTemp != null)
					DataSetTemp.Dispose();
				if (DbCommand != null)
					DbCommand.Dispose();
				DbCommand = null;
				DataSetTemp = null;
				// Runs on success and failure alike. It releases the adapter and then the
				// connection opened by InitConnection.
				m_UserInfo.CloseDbDataAdapter(DbDataAdapter);
				m_UserInfo.CloseConnection();
				DbDataAdapter = null;
			}
		}

		/// <summary>
		/// Same flow and tables as the 2013 variant. Here the basic-info query never joins the
		/// main-business dictionary, and JiBao gets 19 rows: seven data rows flagged "01" to "07"
		/// at indexes 0, 3, 6, …, 18, with two all-null rows between consecutive items.
		/// </summary>
		public System.Data.DataSet ReadStateDataDataSetJiBao_Print(string strUpFileNum,int intSRRecTypeNum,out string strErrMsg)
		{
			strErrMsg = "";
			long lngUpFileNum;
			// Input that is not a whole number is rejected before any SQL is built; the queries
			// use the original string.
			if (!long.TryParse(strUpFileNum, out lngUpFileNum)) {
				strErrMsg = "上报文件编号无效";
				return null;
			}
			System.Data.DataSet DataSetTemp = null;
			BelralinCommand DbCommand = null;
			BelralinDataAdapter DbDataAdapter = null;
			string TempSql_1 = "select tbSRBasicInfo.*,'' as Report_Date,'' as RR_Date, "
				+ "TBADMINSUBJECTIONDIC.AdminSubjectionName,"
				+ "TBECONTYPEDIC.EconTypeName,"
				+ "TBPRINCIPALUNITDIC.PrincipalUnitName,"
				+ "tbCertTypeDic.CertTypeName,"
				+ "tbCertTitleLevelDic.TitleLevelName,"
				+ "tbTradeTypeDic.TradeTypeName "
				+ "from tbSRBasicInfo tbSRBasicInfo "
				+ "left join TBADMINSUBJECTIONDIC "
				+ "  on TBADMINSUBJECTIONDIC.AdminSubjectionNum = tbSRBasicInfo.AdminSubjectionNum "
				+ "left join TBPRINCIPALUNITDIC "
				+ "    on TBPRINCIPALUNITDIC.PrincipalUnitNum     = tbSRBasicInfo.PrincipalUnitNum "
				+ "left join TBECONTYPEDIC "
				+ "         on TBECONTYPEDIC.EconTypeNum               = tbSRBasicInfo.EconTypeNum "
				+ "left join tbCertTypeDic "
				+ "      on tbCertTypeDic.CertTypeNum            = tbSRBasicInfo.CertTypeNum "
				+ "left join tbCertTitleLevelDic "
				+ "on tbCertTitleLevelDic.TitleLevel       = tbSRBasicInfo.TitleLevel "
				+ "left join tbTradeTypeDic "
				+ "     on tbTradeTypeDic.TradeTypeNum          = tbSRBasicInfo.TradeTypeNum "
				+ " where "
				+ "tbSRBasicInfo.ReportNum=" + strUpFileNum;
			string TempSql_2 = "select * from tbSRPeople    where SRRecTypeNum=1 and ReportNum=" + strUpFileNum;
			string TempSql_3 = "select * from tbSROperation where SRRecTypeNum=1 and ReportNum=" + strUpFileNum;
			string TempSql_4 = "select * from tbSRFinance   where SRRecTypeNum=1 and ReportNum=" + strUpFileNum;
			// Zero-row query used only to give the JiBao table its five columns.
			string TempSql_5 = "select CorpName as " + " StatsFieldCName, CorpName as FieldGovFlag, CorpName as"
				+ " MeasureUnitName, CorpName as DataCount, CorpName as" + " SumDataCount from tbSRBasicInfo as"
				+ " JiBao " + " where 1<>1 order by FieldGovFlag asc " + " ";
			string TempSql_6 = "select *,year(CreateDate) as "
				+ " statdate_des,DATEPART(quarter,CreateDate) as jidu,CreateDate " + " from tbUpFile" + " where "
				+ " UpFileNum=" + strUpFileNum;
			// As in the 2013 variant, the SQLite text changes only the tbUpFile query, and the
			// month loop rewrites jidu for rows whose CreateDate is not null.
			if (m_UserInfo.DataType == DatabaseType.SQLite) {
				TempSql_6 = "select *,strftime('%Y',CreateDate) as "
				 + " statdate_des,strftime('%M',CreateDate) as jidu,CreateDate " + " from tbUpFile" + " where "
				 + " UpFileNum=" + strUpFileNum;
			} else if (m_UserInfo.DataType == DatabaseType.Access) {
				// The Access text matches the default basic-info query apart from spacing and
				// keyword case.
				TempSql_1 = "select tbSRBasicInfo.*,'' as Report_Date,'' as RR_Date, "
					+ "TBADMINSUBJECTIONDIC.AdminSubjectionName,"
					+ "TBECONTYPEDIC.EconTypeName,"
					+ "TBPRINCIPALUNITDIC.PrincipalUnitName,"
					+ "tbCertTypeDic.CertTypeName,"
					+ "tbCertTitleLevelDic.TitleLevelName,"
					+ "tbTradeTypeDic.TradeTypeName"
					+ " from tbSRBasicInfo tbSRBasicInfo "
					+ " left join TBADMINSUBJECTIONDIC "
					+ " oN TBADMINSUBJECTIONDIC.AdminSubjectionNum = tbSRBasicInfo.AdminSubjectionNum "
					+ " left join TBPRINCIPALUNITDIC "
					+ " on TBPRINCIPALUNITDIC.PrincipalUnitNum     =tbSRBasicInfo.PrincipalUnitNum "
					+ " left join TBECONTYPEDIC "
					+ " on TBECONTYPEDIC.EconTypeNum               = tbSRBasicInfo.EconTypeNum "
					+ " left join tbCertTypeDic "
					+ " on tbCertTypeDic.CertTypeNum            = tbSRBasicInfo.CertTypeNum "
					+ " left join tbCertTitleLevelDic "
					+ " on tbCertTitleLevelDic.TitleLevel       = tbSRBasicInfo.TitleLevel "
					+ " left join tbTradeTypeDic "
					+ " on tbTradeTypeDic.TradeTypeNum          = tbSRBasicInfo.TradeTypeNum "
					+ " where " + "tbSRBasicInfo.ReportNum=" + strUpFileNum;
			}
			// A failed connection returns null with the reason before the try is entered.
			if (!m_UserInfo.InitConnection(out strErrMsg)) {
				return null;
			}
			try {
				DbCommand = m_UserInfo.CreateCommand();
				DbCommand.CommandText = TempSql_1;
				DbDataAdapter = m_UserInfo.CreateDataAdapter(DbCommand);
				DataSetTemp = new System.Data.DataSet();
				// The first fill creates the DataSet's tbSRBasicInfo table. The loop below writes
				// into its empty Report_Date and RR_Date columns.
				m_UserInfo.DataAdapterFill(DbDataAdapter, DataSetTemp, "tbSRBasicInfo");

				// Rows with a null ReportDate keep the empty-string placeholders from the query.
				foreach (System.Data.DataRow newRow in DataSetTemp.Tables["tbSRBasicInfo"].Rows) {
					if (newRow["ReportDate"] != DBNull.Value) {
						newRow["Report_Date"] = ((DateTime)newRow["ReportDate"]).ToString("yyyy-MM-dd");
						newRow["RR_Date"] = ((DateTime)newRow["ReportDate"]).ToString("yyyy年MM月dd日");
					}
				}

				// Later fills reuse the adapter by changing the select text, each into a
				// differently named table.
				DbDataAdapter.SelectCommand.CommandText = TempSql_2;
				m_UserInfo.DataAdapterFill(DbDataAdapter, DataSetTemp, "tbSRPeople");
				DbDataAdapter.SelectCommand.CommandText = TempSql_3;
				m_UserInfo.DataAdapterFill(DbDataAdapter, DataSetTemp, "tbSROperation");
				DbDataAdapter.SelectCommand.CommandText = TempSql_4;
				m_UserInfo.DataAdapterFill(DbDataAdapter, DataSetTemp, "tbSRFinance");
				DbDataAdapter.SelectCommand.CommandText = TempSql_5;
				m_UserInfo.DataAdapterFill(DbDataAdapter, DataSetTemp, "JiBao");
				DbDataAdapter.SelectCommand.CommandText = TempSql_6;
				m_UserInfo.DataAdapterFill(DbDataAdapter, DataSetTemp, "tbStatReport");

				// Months map to quarters 1–4 in blocks of three. For example, Month 10 matches the
				// last branch and gives "4".
				foreach (System.Data.DataRow newRow in DataSetTemp.Tables["tbStatReport"].Rows) {
					if (newRow["CreateDate"] == DBNull.Value) {
						continue;
					} else if (((DateTime)newRow["CreateDate"]).Month <= 3) {
						newRow["jidu"] = "1";
					} else if (((DateTime)newRow["CreateDate"]).Month >= 4
							 && ((DateTime)newRow["CreateDate"]).Month <= 6) {
						newRow["jidu"] = "2";
					} else if (((DateTime)newRow["CreateDate"]).Month >= 7
							 && ((DateTime)newRow["CreateDate"]).Month <= 9) {
						newRow["jidu"] = "3";
					} else if (((DateTime)newRow["CreateDate"]).Month >= 10) {
						newRow["jidu"] = "4";
					}
				}

				//新增字段
				DataSetTemp.Tables["tbSRBasicInfo"].Columns.Add("RegPrinName", typeof(string));
				// Same rule as the 2013 variant: only the first basic-info row gets RegPrinName,
				// and only when RegPrin and PrincipalUnitName are both non-null.
				if (DataSetTemp.Tables["tbSRBasicInfo"].Rows.Count > 0
				   && DataSetTemp.Tables["tbSRBasicInfo"].Rows[0]["RegPrin"] != DBNull.Value
				   && DataSetTemp.Tables["tbSRBasicInfo"].Rows[0]["PrincipalUnitName"] != DBNull.Value) {
					DataSetTemp.Tables["tbSRBasicInfo"].Rows[0]["RegPrinName"]
						= DataSetTemp.Tables["tbSRBasicInfo"].Rows[0]["RegPrin"].ToString() + "万"
						+ DataSetTemp.Tables["tbSRBasicInfo"].Rows[0]["PrincipalUnitName"].ToString();
				}

				// The people total is the only item with "-" as SumDataCount. As elsewhere, an
				// empty tbSRPeople makes Rows[0] throw into the catch.
				System.Data.DataRow newRow1 = DataSetTemp.Tables["JiBao"].NewRow();
				newRow1["StatsFieldCName"] = "一、期末从业人员合计";
				newRow1["FieldGovFlag"] = "01";
				newRow1["MeasureUnitName"] = "人";
				newRow1["DataCount"] = DataSetTemp.Tables["tbSRPeople"].Rows[0]["TotalPeopleCount"].ToString();
				newRow1["SumDataCount"] = "-";
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow1);

				//1行
				System.Data.DataRow newRow2 = DataSetTemp.Tables["JiBao"].NewRow();
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow2);

				System.Data.DataRow newRow3 = DataSetTemp.Tables["JiBao"].NewRow();
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow3);

				// Unlike the 2013 layout, this one lists only completed contract amounts,
				// renumbered "02" onward.
				System.Data.DataRow newRow4 = DataSetTemp.Tables["JiBao"].NewRow();
				newRow4["StatsFieldCName"] = "二、工程勘察完成合同额合计";
				newRow4["FieldGovFlag"] = "02";
				newRow4["MeasureUnitName"] = "万元";
				newRow4["DataCount"] = DataSetTemp.Tables["tbSROperation"].Rows[0]["REPORTECONBARGAINAMOUNT"].ToString();
				newRow4["SumDataCount"] = DataSetTemp.Tables["tbSROperation"].Rows[0]["EconBargainAmount"].ToString();
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow4);

				//1行
				System.Data.DataRow newRow5 = DataSetTemp.Tables["JiBao"].NewRow();
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow5);

				System.Data.DataRow newRow6 = DataSetTemp.Tables["JiBao"].NewRow();
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow6);

				System.Data.DataRow newRow7 = DataSetTemp.Tables["JiBao"].NewRow();
				newRow7["StatsFieldCName"] = "三、工程设计完成合同额合计";
				newRow7["FieldGovFlag"] = "03";
				newRow7["MeasureUnitName"] = "万元";
				newRow7["DataCount"] = DataSetTemp.Tables["tbSROperation"].Rows[0]["REPORTDESIGNBARGAINAMOUNT"].ToString();
				newRow7["SumDataCount"] = DataSetTemp.Tables["tbSROperation"].Rows[0]["DesingBargainAmount"].ToString();
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow7);

				//1行
				System.Data.DataRow newRow8 = DataSetTemp.Tables["JiBao"].NewRow();
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow8);

				System.Data.DataRow newRow9 = DataSetTemp.Tables["JiBao"].NewRow();
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow9);

				System.Data.DataRow newRow10 = DataSetTemp.Tables["JiBao"].NewRow();
				newRow10["StatsFieldCName"] = "四、工程技术管理服务完成合同额合计";
				newRow10["FieldGovFlag"] = "04";
				newRow10["MeasureUnitName"] = "万元";
				newRow10["DataCount"] = DataSetTemp.Tables["tbSROperation"].Rows[0]["REPORTTECHSERVICEAMOUNT"].ToString();
				newRow10["SumDataCount"] = DataSetTemp.Tables["tbSROperation"].Rows[0]["WATER"].ToString();
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow10);

				//1行
				System.Data.DataRow newRow11 = DataSetTemp.Tables["JiBao"].NewRow();
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow11);

				System.Data.DataRow newRow12 = DataSetTemp.Tables["JiBao"].NewRow();
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow12);

				System.Data.DataRow newRow13 = DataSetTemp.Tables["JiBao"].NewRow();
				newRow13["StatsFieldCName"] = "五、工程承包完成合同额合计";
				newRow13["FieldGovFlag"] = "05";
				newRow13["MeasureUnitName"] = "万元";
				newRow13["DataCount"] = DataSetTemp.Tables["tbSROperation"].Rows[0]["REPORTCONTRACTBARGAINAMOUNT"].ToString();
				// SumDataCount for the contracting item is read from the TERRA column, where the
				// 2013 variant uses ContractContract.
				newRow13["SumDataCount"] = DataSetTemp.Tables["tbSROperation"].Rows[0]["TERRA"].ToString();
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow13);

				//1行
				System.Data.DataRow newRow14 = DataSetTemp.Tables["JiBao"].NewRow();
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow14);

				System.Data.DataRow newRow15 = DataSetTemp.Tables["JiBao"].NewRow();
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow15);

				System.Data.DataRow newRow16 = DataSetTemp.Tables["JiBao"].NewRow();
				newRow16["StatsFieldCName"] = "六、境外工程完成合同额合计";
				newRow16["FieldGovFlag"] = "06";
				newRow16["MeasureUnitName"] = "万元";
				newRow16["DataCount"] = DataSetTemp.Tables["tbSROperation"].Rows[0]["REPORTEXTERNALBARGAINAMOUNT"].ToString();
				newRow16["SumDataCount"] = DataSetTemp.Tables["tbSROperation"].Rows[0]["FINISHEXTERNALBARGAINAMOUNT"].ToString();
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow16);

				//1行
				System.Data.DataRow newRow17 = DataSetTemp.Tables["JiBao"].NewRow();
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow17);

				System.Data.DataRow newRow18 = DataSetTemp.Tables["JiBao"].NewRow();
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow18);

				System.Data.DataRow newRow19 = DataSetTemp.Tables["JiBao"].NewRow();
				// The final item reads the finance table's first row and closes the list without
				// trailing empty rows.
				newRow19["StatsFieldCName"] = "七、营业收入合计";
				newRow19["FieldGovFlag"] = "07";
				newRow19["MeasureUnitName"] = "万元";
				newRow19["DataCount"] = DataSetTemp.Tables["tbSRFinance"].Rows[0]["CONSTRUCTINCOME"].ToString();
				newRow19["SumDataCount"] = DataSetTemp.Tables["tbSRFinance"].Rows[0]["TakingAllYear"].ToString();
				DataSetTemp.Tables["JiBao"].Rows.Add(newRow19);

				// The returned reference survives the finally block, which still disposes it and
				// nulls only the local variable.
				return DataSetTemp;
			} catch (Exception ex) {
				// Errors from any fill, cast or missing row end here as a null result with the
				// exception message.
				strErrMsg = ex.Message;
				return null;
			} finally {
				if (DataSetTemp != null)
					DataSetTemp.Dispose();
				if (DbCommand != null)
					DbCommand.Dispose();
				DbCommand = null;
				DataSetTemp = null;
				// The adapter and connection are released whether the method returned data or
				// failed.
				m_UserInfo.CloseDbDataAdapter(DbDataAdapter);
				m_UserInfo.CloseConnection();
				DbDataAdapter = null;
			}
		}

    }
}
