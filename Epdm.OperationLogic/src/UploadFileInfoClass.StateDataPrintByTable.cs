/*
 * Builds the DataSet used to print one uploaded statistics report. It validates the report number,
 * then fills one DataSet through a single reused adapter: the basic-info row with its dictionary
 * names, the record-type-1 people, operation and finance rows, the upload record, and eighteen
 * layout tables read from the caller-named table. Each layout row holds a STATSFIELDENAME
 * expression, which is run against tbSRPeople, tbSROperation or tbSRFinance for this report and a
 * record type: 1 for Tbl_tb*, 3 for Tbl_JD_*, 2 for Tbl_JT_*. The result is stored as text in an
 * added Tbl_Count column, and STATSFIELDCNAME is indented by LEFTSPACECOUNT spaces. SQL text
 * changes for SQLite and Access, the connection must open through InitConnection first, and any
 * failure yields null with the message in strErrMsg.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using BelralinDataBaseProxy;


namespace Epdm.OperationLogic
{
	/// <summary>
	/// UploadFileInfoClass 的摘要说明。
	/// </summary>
	public partial class UploadFileInfoClass
	{
		/// <summary>
		/// Returns the filled DataSet, or null when the report number is invalid, the connection
		/// cannot open, or any query or conversion throws; strErrMsg carries the reason on those
		/// paths.
		/// </summary>
		public DataSet ReadStateDataDataSet_Print(int intStatYear ,string tableName,string strUpFileNum,int intSRRecTypeNum, out string strErrMsg)
		{
			// An out parameter must be assigned before any return, and starting it empty means the
			// success path carries no message unless InitConnection supplies one.
			strErrMsg = "" ;

			long lngUpFileNum;
			// Accepts only text that parses as a 64-bit integer under invariant culture.
			// NumberStyles.Integer allows surrounding whitespace and a leading sign, so " 42 " and
			// "+42" pass, while an empty string, "4.2" or a value beyond long's range fails.
			if(strUpFileNum == null || !long.TryParse(strUpFileNum, NumberStyles.Integer, CultureInfo.InvariantCulture, out lngUpFileNum))
			{
				// A null or unparsable number stops here, before any connection is opened, and
				// null is returned with this message.
				strErrMsg = "上报文件编号无效";
				return null;
			}
			// Re-rendering the parsed value means every query below concatenates plain digits:
			// "+0042" becomes "42" and "-7" stays "-7".
			strUpFileNum = lngUpFileNum.ToString(CultureInfo.InvariantCulture);

			// Declared outside the try so that finally can release them on whichever path leaves
			// the method.
			DataSet dstRet = null;
			BelralinCommand dcmCommon = null;
			BelralinDataAdapter dadCommon = null;

			// Default basic-info query: all tbSRBasicInfo columns plus display names from seven
			// dictionary tables, joined by left join so a code with no dictionary match still
			// returns the row with a null name. RR_Date is selected as an empty string only so
			// that the column exists for the loop after the fill to overwrite.
			string strSRBasicInfoSQL = "select tbSRBasicInfo.*,'' as RR_Date ,TBADMINSUBJECTIONDIC.AdminSubjectionName,TBECONTYPEDIC.EconTypeName,TBPRINCIPALUNITDIC.PrincipalUnitName,tbCertTypeDic.CertTypeName,tbCertTitleLevelDic.TitleLevelName,tbTradeTypeDic.TradeTypeName,tbCorpMainBusinessDic.Name as CompanyMainBusinessName from tbSRBasicInfo tbSRBasicInfo left join TBADMINSUBJECTIONDIC   on TBADMINSUBJECTIONDIC.AdminSubjectionNum = tbSRBasicInfo.AdminSubjectionNum left join TBPRINCIPALUNITDIC     on TBPRINCIPALUNITDIC.PrincipalUnitNum     = tbSRBasicInfo.PrincipalUnitNum left join TBECONTYPEDIC          on TBECONTYPEDIC.EconTypeNum               = tbSRBasicInfo.EconTypeNum left join tbCertTypeDic       on tbCertTypeDic.CertTypeNum            = tbSRBasicInfo.CertTypeNum left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel       = tbSRBasicInfo.TitleLevel left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum          = tbSRBasicInfo.TradeTypeNum left join tbCorpMainBusinessDic      on tbCorpMainBusinessDic.Id          = tbSRBasicInfo.CompanyMainBusiness where tbSRBasicInfo.ReportNum=" + strUpFileNum;
			// Record-type-1 rows for this report are filled as whole tables; the record-type-2 and
			// 3 values are read later one expression at a time through ExecuteScalar instead.
			string strSRPeople_SQL1 = "select * from tbSRPeople    where SRRecTypeNum=1 and ReportNum=" + strUpFileNum;
			string strSROperation_SQL1 = "select * from tbSROperation where SRRecTypeNum=1 and ReportNum=" + strUpFileNum;
			string strSRFinance_SQL1 = "select * from tbSRFinance   where SRRecTypeNum=1 and ReportNum=" + strUpFileNum;
			// Every query from here to the upload query reads the same caller-named table, picking
			// rows by the upper-cased tablesrcname so stored letter case does not matter, and
			// ordering by sortnum so print order follows that column. Only the alias and target
			// DataSet table differ, so the base, JD and JT groups each receive their own copy of
			// the same layout rows.
			string strSRPeple_Stat_SQL = "select * from " + tableName + " as  " + " Tbl_tbSRPeople where Upper(tablesrcname)='TBSRPEOPLE'    order by sortnum asc";
			string strSROPeration_Stat_SQL = "select * from " + tableName + " as  " + " Tbl_tbSROperation where Upper(tablesrcname)='TBSROPERATION'    order by sortnum asc";
			string strSROPeration_Tech_Stat_SQL = "select * from " + tableName + " as  " + " Tbl_tbSROperation_Tech where Upper(tablesrcname)='TBSROPERATION_TECH'    order by sortnum asc";
			string strSRFinance_Stat_SQL = "select * from " + tableName + " as  " + " Tbl_tbSRFinance where Upper(tablesrcname)='TBSRFINANCE'    order by sortnum asc";
			string strSROPeration_SQL2_Stat_SQL = "select * from " + tableName + " as " + "Tbl_tbSROperation2 where Upper(tablesrcname)='TBSROPERATION2'    order by sortnum asc";
			string strSRFinance_SQL2_Stat_SQL = "select * from " + tableName + " as  " + " Tbl_tbSRFinance2 where Upper(tablesrcname)='TBSRFINANCE2'    order by sortnum asc";
			string strJD_tbSRPeple_Stat_SQL = "select * from " + tableName + " as  " + " Tbl_JD_tbSRPeople where Upper(tablesrcname)='TBSRPEOPLE'    order by sortnum asc";
			string strJD_tbSROPeration_Stat_SQL = "select * from " + tableName + " as  " + " Tbl_JD_tbSROperation where Upper(tablesrcname)='TBSROPERATION'    order by sortnum asc";
			string strJD_tbSROPeration_Tech_Stat_SQL = "select * from " + tableName + " as  " + " Tbl_JD_tbSROperation_Tech where Upper(tablesrcname)='TBSROPERATION_TECH'    order by sortnum asc";
			string strJD_tbSRFinance_Stat_SQL = "select * from " + tableName + " as  " + " Tbl_JD_tbSRFinance where Upper(tablesrcname)='TBSRFINANCE'    order by sortnum asc";
			string strJD_tbSROPeration_SQL2_Stat_SQL = "select * from " + tableName + " as " + "Tbl_JD_tbSROperation2 where Upper(tablesrcname)='TBSROPERATION2'    order by sortnum asc";
			string strJD_tbSRFinance_SQL2_Stat_SQL = "select * from " + tableName + " as  " + " Tbl_JD_tbSRFinance2 where Upper(tablesrcname)='TBSRFINANCE2'    order by sortnum asc";
			string strJT_tbSRPeple_Stat_SQL = "select * from " + tableName + " as  " + " Tbl_JT_tbSRPeople where Upper(tablesrcname)='TBSRPEOPLE'    order by sortnum asc";
			string strJT_tbSROPeration_Stat_SQL = "select * from " + tableName + " as  " + " Tbl_JT_tbSROperation where Upper(tablesrcname)='TBSROPERATION'    order by sortnum asc";
			string strJT_tbSROPeration_Tech_Stat_SQL = "select * from " + tableName + " as  " + " Tbl_JT_tbSROperation_Tech where Upper(tablesrcname)='TBSROPERATION_TECH'    order by sortnum asc";
			string strJT_tbSRFinance_Stat_SQL = "select * from " + tableName + " as  " + " Tbl_JT_tbSRFinance where Upper(tablesrcname)='TBSRFINANCE'    order by sortnum asc";
			string strJT_tbSROPeration_SQL2_Stat_SQL = "select * from " + tableName + " as " + "Tbl_JT_tbSROperation2 where Upper(tablesrcname)='TBSROPERATION2'    order by sortnum asc";
			string strJT_tbSRFinance_SQL2_Stat_SQL = "select * from " + tableName + " as  " + " Tbl_JT_tbSRFinance2 where Upper(tablesrcname)='TBSRFINANCE2'    order by sortnum asc";
			// statdate_des is the year part of CreateDate. year() is used by default; for SQLite,
			// which has no year function, strftime('%Y') replaces it and returns the year as text.
			string strUpFile_SQL = "select *,year(CreateDate) as   statdate_des  from tbUpFile   where  UpFileNum=" + strUpFileNum;
			if(m_UserInfo.DataType==DatabaseType.SQLite)
				strUpFile_SQL = "select *,strftime('%Y',CreateDate) as   statdate_des  from tbUpFile   where  UpFileNum=" + strUpFileNum;
			// Access needs nested left joins wrapped in parentheses, each join but the last
			// closing one opened before tbSRBasicInfo. This text joins six dictionaries and leaves
			// out tbCorpMainBusinessDic, so CompanyMainBusinessName does not exist under Access.
			// It adds Report_Date and builds RR_Date in SQL, though the loop after the fill
			// replaces RR_Date whenever ReportDate is set.
			if(m_UserInfo.DataType==DatabaseType.Access)
			{
				strSRBasicInfoSQL = "select " +
					"tbSRBasicInfo.*," +
					"Format(ReportDate,'yyyy-mm-dd') as Report_Date," +
					"(Year(ReportDate) & '年' & Month(ReportDate) & '月' & Day(ReportDate) & '日') as RR_Date ," +
					"TBADMINSUBJECTIONDIC.AdminSubjectionName," +
					"TBECONTYPEDIC.EconTypeName," +
					"TBPRINCIPALUNITDIC.PrincipalUnitName," +
					"tbCertTypeDic.CertTypeName," +
					"tbCertTitleLevelDic.TitleLevelName," +
					"tbTradeTypeDic.TradeTypeName " +
					"from (((((tbSRBasicInfo " +
					"left join TBADMINSUBJECTIONDIC " +
					"  on TBADMINSUBJECTIONDIC.AdminSubjectionNum = tbSRBasicInfo.AdminSubjectionNum) " +
					"left join TBPRINCIPALUNITDIC " +
					"    on TBPRINCIPALUNITDIC.PrincipalUnitNum     = tbSRBasicInfo.PrincipalUnitNum) " +
					"left join TBECONTYPEDIC         " +
					" on TBECONTYPEDIC.EconTypeNum               = tbSRBasicInfo.EconTypeNum) " +
					"left join tbCertTypeDic " +
					"      on tbCertTypeDic.CertTypeNum            = tbSRBasicInfo.CertTypeNum) " +
					"left join tbCertTitleLevelDic " +
					"on tbCertTitleLevelDic.TitleLevel       = tbSRBasicInfo.TitleLevel) " +
					"left join tbTradeTypeDic " +
					"     on tbTradeTypeDic.TradeTypeNum          = tbSRBasicInfo.TradeTypeNum " +
					"where tbSRBasicInfo.ReportNum=" + strUpFileNum;
			}
			// The connection must be open before CreateCommand is called. On failure
			// InitConnection supplies strErrMsg and the method returns before the try, so the
			// finally cleanup does not run on this path.
			if(m_UserInfo.InitConnection(out strErrMsg)==false)
				return null;
			try
			{
				// One command serves both the adapter fills and the per-row ExecuteScalar calls
				// further down.
				dcmCommon = m_UserInfo.CreateCommand();

				dcmCommon.CommandText = strSRBasicInfoSQL;
				// The adapter is created once and retargeted by changing SelectCommand.CommandText
				// before each fill, so each fill completes before the next query text is set.
				dadCommon	  = m_UserInfo.CreateDataAdapter(dcmCommon);

				dstRet = new DataSet();
 
				// Each fill names its target DataTable, and later code looks tables up by these
				// exact names, so renaming one here means renaming every lookup too.
				m_UserInfo.DataAdapterFill(dadCommon,dstRet,"tbSRBasicInfo");
				
				// Rewrites RR_Date from ReportDate for every row that has a date, whatever the
				// database type. A null ReportDate leaves the SQL-provided value in place. The
				// cast expects the provider to return ReportDate as DateTime; any other type
				// throws and ends the method through the catch.
				foreach(System.Data.DataRow dr in dstRet.Tables["tbSRBasicInfo"].Rows)
				{
					if(!(dr["ReportDate"] == System.DBNull.Value))
						dr["RR_Date"]=((DateTime)dr["ReportDate"]).ToString("yyyy年MM月dd日");
				}

				// The three data tables are filled for record type 1 only; record types 2 and 3
				// are not loaded as tables.
				dadCommon.SelectCommand.CommandText = strSRPeople_SQL1;
				m_UserInfo.DataAdapterFill(dadCommon,dstRet,"tbSRPeople");

				dadCommon.SelectCommand.CommandText = strSROperation_SQL1;
				m_UserInfo.DataAdapterFill(dadCommon,dstRet,"tbSROperation");

				dadCommon.SelectCommand.CommandText = strSRFinance_SQL1;
				m_UserInfo.DataAdapterFill(dadCommon,dstRet,"tbSRFinance");

				// Base layout tables, filled in the same order as their SQL above; each fill
				// creates the table even when no layout rows match, so later lookups by name
				// always find it.
				dadCommon.SelectCommand.CommandText = strSRPeple_Stat_SQL;
				m_UserInfo.DataAdapterFill(dadCommon,dstRet,"Tbl_tbSRPeople");

				dadCommon.SelectCommand.CommandText = strSROPeration_Stat_SQL;
				m_UserInfo.DataAdapterFill(dadCommon,dstRet,"Tbl_tbSROperation");

				dadCommon.SelectCommand.CommandText = strSROPeration_Tech_Stat_SQL;
				m_UserInfo.DataAdapterFill(dadCommon,dstRet,"Tbl_tbSROperation_Tech");

				dadCommon.SelectCommand.CommandText = strSRFinance_Stat_SQL;
				m_UserInfo.DataAdapterFill(dadCommon,dstRet,"Tbl_tbSRFinance");
				
				dadCommon.SelectCommand.CommandText = strSROPeration_SQL2_Stat_SQL;
				m_UserInfo.DataAdapterFill(dadCommon,dstRet,"Tbl_tbSROperation2");

				dadCommon.SelectCommand.CommandText = strSRFinance_SQL2_Stat_SQL;
				m_UserInfo.DataAdapterFill(dadCommon,dstRet,"Tbl_tbSRFinance2");

				// JD layout tables, whose Tbl_Count values later come from record type 3.
				dadCommon.SelectCommand.CommandText = strJD_tbSRPeple_Stat_SQL;
				m_UserInfo.DataAdapterFill(dadCommon,dstRet,"Tbl_JD_tbSRPeople");

				dadCommon.SelectCommand.CommandText = strJD_tbSROPeration_Stat_SQL;
				m_UserInfo.DataAdapterFill(dadCommon,dstRet,"Tbl_JD_tbSROperation");

				dadCommon.SelectCommand.CommandText = strJD_tbSROPeration_Tech_Stat_SQL;
				m_UserInfo.DataAdapterFill(dadCommon,dstRet,"Tbl_JD_tbSROperation_Tech");

				dadCommon.SelectCommand.CommandText = strJD_tbSRFinance_Stat_SQL;
				m_UserInfo.DataAdapterFill(dadCommon,dstRet,"Tbl_JD_tbSRFinance");
				
				dadCommon.SelectCommand.CommandText = strJD_tbSROPeration_SQL2_Stat_SQL;
				m_UserInfo.DataAdapterFill(dadCommon,dstRet,"Tbl_JD_tbSROperation2");

				dadCommon.SelectCommand.CommandText = strJD_tbSRFinance_SQL2_Stat_SQL;
				m_UserInfo.DataAdapterFill(dadCommon,dstRet,"Tbl_JD_tbSRFinance2");

				// JT layout tables, whose Tbl_Count values later come from record type 2.
				dadCommon.SelectCommand.CommandText = strJT_tbSRPeple_Stat_SQL;
				m_UserInfo.DataAdapterFill(dadCommon,dstRet,"Tbl_JT_tbSRPeople");

				dadCommon.SelectCommand.CommandText = strJT_tbSROPeration_Stat_SQL;
				m_UserInfo.DataAdapterFill(dadCommon,dstRet,"Tbl_JT_tbSROperation");

				dadCommon.SelectCommand.CommandText = strJT_tbSROPeration_Tech_Stat_SQL;
				m_UserInfo.DataAdapterFill(dadCommon,dstRet,"Tbl_JT_tbSROperation_Tech");

				dadCommon.SelectCommand.CommandText = strJT_tbSRFinance_Stat_SQL;
				m_UserInfo.DataAdapterFill(dadCommon,dstRet,"Tbl_JT_tbSRFinance");
				
				dadCommon.SelectCommand.CommandText = strJT_tbSROPeration_SQL2_Stat_SQL;
				m_UserInfo.DataAdapterFill(dadCommon,dstRet,"Tbl_JT_tbSROperation2");

				dadCommon.SelectCommand.CommandText = strJT_tbSRFinance_SQL2_Stat_SQL;
				m_UserInfo.DataAdapterFill(dadCommon,dstRet,"Tbl_JT_tbSRFinance2");


				// The tbUpFile row lands under the DataSet name tbStatReport; UpFileNum is matched
				// against the same number used as ReportNum elsewhere.
				dadCommon.SelectCommand.CommandText = strUpFile_SQL;
				m_UserInfo.DataAdapterFill(dadCommon,dstRet,"tbStatReport");							

				// RegPrinName is added after the fill, so every row starts null in it; only the
				// first row is filled below.
				dstRet.Tables["tbSRBasicInfo"].Columns.Add("RegPrinName",Type.GetType("System.String"));

				if(dstRet.Tables["tbSRBasicInfo"].Rows.Count >0)
				{
					// Both parts must be non-null. For example, RegPrin 500 with PrincipalUnitName
					// "X" gives "500万X". If there is no basic-info row, nothing is set.
					if(dstRet.Tables["tbSRBasicInfo"].Rows[0]["RegPrin"] != System.DBNull.Value && dstRet.Tables["tbSRBasicInfo"].Rows[0]["PrincipalUnitName"] != System.DBNull.Value)
					{
						dstRet.Tables["tbSRBasicInfo"].Rows[0]["RegPrinName"] = dstRet.Tables["tbSRBasicInfo"].Rows[0]["RegPrin"].ToString() + "万" + dstRet.Tables["tbSRBasicInfo"].Rows[0]["PrincipalUnitName"].ToString();
					}
				}

					// Tbl_Count is a string column added to each layout table before its loop so
					// the scalar can be stored as text; a row whose query returns no record keeps
					// null there.
					dstRet.Tables["Tbl_tbSRPeople"].Columns.Add("Tbl_Count",Type.GetType("System.String"));
					// strSQL and objValue are shared and overwritten by every loop below.
					string strSQL="";
					object objValue=null;
					if(dstRet.Tables["Tbl_tbSRPeople"].Rows.Count > 0)
					{
						for(int i=0;i<dstRet.Tables["Tbl_tbSRPeople"].Rows.Count ;i++)
						{
							// STATSFIELDENAME is inserted verbatim as the select list, so it must
							// be a column name or expression valid against tbSRPeople. If several
							// rows match, ExecuteScalar keeps the first column of the first row.
							strSQL = "select " + dstRet.Tables["Tbl_tbSRPeople"].Rows[i]["STATSFIELDENAME"]
								+ " from   tbSRPeople  where    SRRecTypeNum=1 and ReportNum=" + strUpFileNum;
							dcmCommon.CommandText = strSQL; 
							// ExecuteScalar returns null when no row matches, which leaves
							// Tbl_Count null. A database NULL comes back as DBNull, whose ToString
							// gives an empty string.
							objValue = dcmCommon.ExecuteScalar();
							if(objValue!=null)
							{	dstRet.Tables["Tbl_tbSRPeople"].Rows[i]["Tbl_Count"] = objValue.ToString() ;}

							string strNumLeftSpaceCount=dstRet.Tables["Tbl_tbSRPeople"].Rows[i]["LEFTSPACECOUNT"].ToString();//半角个数
							// A DBNull LEFTSPACECOUNT turns into an empty string and skips
							// indenting. A non-numeric value makes Convert.ToInt32 throw, which
							// aborts the whole build through the catch. Zero or a negative count
							// adds nothing.
							if(dstRet.Tables["Tbl_tbSRPeople"].Rows[i]["LEFTSPACECOUNT"].ToString()!=null && dstRet.Tables["Tbl_tbSRPeople"].Rows[i]["LEFTSPACECOUNT"].ToString()!="")
							{
								string leftSpaceString="";
								// The count is converted again on every pass. For example,
								// LEFTSPACECOUNT 3 turns "Name" into "   Name".
								for(int j=0;j<System.Convert.ToInt32(dstRet.Tables["Tbl_tbSRPeople"].Rows[i]["LEFTSPACECOUNT"]);j++)
								{
									leftSpaceString=leftSpaceString+" ";
								}

								// The padded label is written back into STATSFIELDCNAME in place,
								// so the returned layout rows carry the indentation.
								dstRet.Tables["Tbl_tbSRPeople"].Rows[i]["STATSFIELDCNAME"] = 
									leftSpaceString + dstRet.Tables["Tbl_tbSRPeople"].Rows[i]["STATSFIELDCNAME"];
							}



						}
					}
					// Operation layout, filled from record type 1 of tbSROperation. Rows with a
					// blank STATSFIELDENAME are skipped before any query, so they get neither a
					// Tbl_Count nor indentation.
					dstRet.Tables["Tbl_tbSROperation"].Columns.Add("Tbl_Count",Type.GetType("System.String"));
					if(dstRet.Tables["Tbl_tbSROperation"].Rows.Count > 0)
					{
						for(int i=0;i<dstRet.Tables["Tbl_tbSROperation"].Rows.Count;i++)
						{
							if(dstRet.Tables["Tbl_tbSROperation"].Rows[i]["STATSFIELDENAME"].ToString().Trim()=="")
							{
								continue;
							}
							strSQL = "select " + dstRet.Tables["Tbl_tbSROperation"].Rows[i]["STATSFIELDENAME"]
								+ " from   tbSROperation  where    SRRecTypeNum=1 and ReportNum=" + strUpFileNum;

							dcmCommon.CommandText = strSQL; 
							objValue = dcmCommon.ExecuteScalar();
							if(objValue!=null)
							{	dstRet.Tables["Tbl_tbSROperation"].Rows[i]["Tbl_Count"] = objValue.ToString() ;}

							string strNumLeftSpaceCount=dstRet.Tables["Tbl_tbSROperation"].Rows[i]["LEFTSPACECOUNT"].ToString();//半角个数
							if(dstRet.Tables["Tbl_tbSROperation"].Rows[i]["LEFTSPACECOUNT"].ToString()!=null && dstRet.Tables["Tbl_tbSROperation"].Rows[i]["LEFTSPACECOUNT"].ToString()!="")
							{
								string leftSpaceString="";
								for(int j=0;j<System.Convert.ToInt32(dstRet.Tables["Tbl_tbSROperation"].Rows[i]["LEFTSPACECOUNT"]);j++)
								{
									leftSpaceString=leftSpaceString+" ";
								}

								dstRet.Tables["Tbl_tbSROperation"].Rows[i]["STATSFIELDCNAME"] = 
									leftSpaceString + dstRet.Tables["Tbl_tbSROperation"].Rows[i]["STATSFIELDCNAME"];
							}
						}
					}
					// Tbl_tbSROperation2 also reads record type 1 of tbSROperation and skips blank
					// field names, just as Tbl_tbSROperation does.
					dstRet.Tables["Tbl_tbSROperation2"].Columns.Add("Tbl_Count",Type.GetType("System.String"));
					if(dstRet.Tables["Tbl_tbSROperation2"].Rows.Count > 0)
					{
						for(int i=0;i<dstRet.Tables["Tbl_tbSROperation2"].Rows.Count;i++)
						{
							if(dstRet.Tables["Tbl_tbSROperation2"].Rows[i]["STATSFIELDENAME"].ToString().Trim()=="")
							{
								continue;
							}
							strSQL = "select " + dstRet.Tables["Tbl_tbSROperation2"].Rows[i]["STATSFIELDENAME"]
								+ " from   tbSROperation  where    SRRecTypeNum=1 and ReportNum=" + strUpFileNum;

							dcmCommon.CommandText = strSQL; 
							objValue = dcmCommon.ExecuteScalar();
							if(objValue!=null)
							{	dstRet.Tables["Tbl_tbSROperation2"].Rows[i]["Tbl_Count"] = objValue.ToString() ;}

							string strNumLeftSpaceCount=dstRet.Tables["Tbl_tbSROperation2"].Rows[i]["LEFTSPACECOUNT"].ToString();//半角个数
							if(dstRet.Tables["Tbl_tbSROperation2"].Rows[i]["LEFTSPACECOUNT"].ToString()!=null && dstRet.Tables["Tbl_tbSROperation2"].Rows[i]["LEFTSPACECOUNT"].ToString()!="")
							{
								string leftSpaceString="";
								for(int j=0;j<System.Convert.ToInt32(dstRet.Tables["Tbl_tbSROperation2"].Rows[i]["LEFTSPACECOUNT"]);j++)
								{
									leftSpaceString=leftSpaceString+" ";
								}

								dstRet.Tables["Tbl_tbSROperation2"].Rows[i]["STATSFIELDCNAME"] = 
									leftSpaceString + dstRet.Tables["Tbl_tbSROperation2"].Rows[i]["STATSFIELDCNAME"];
							}
						}
					}	
					// Finance layout reads tbSRFinance with record type 1. Unlike the operation
					// tables, no blank-name check comes before the query.
					dstRet.Tables["Tbl_tbSRFinance"].Columns.Add("Tbl_Count",Type.GetType("System.String"));
					if(dstRet.Tables["Tbl_tbSRFinance"].Rows.Count > 0)
					{
						for(int i=0;i<dstRet.Tables["Tbl_tbSRFinance"].Rows.Count;i++)
						{
							strSQL = "select " + dstRet.Tables["Tbl_tbSRFinance"].Rows[i]["STATSFIELDENAME"]
								+ " from   tbSRFinance  where    SRRecTypeNum=1 and ReportNum=" + strUpFileNum;

							dcmCommon.CommandText = strSQL; 
							objValue = dcmCommon.ExecuteScalar();
							if(objValue!=null)
							{	dstRet.Tables["Tbl_tbSRFinance"].Rows[i]["Tbl_Count"] = objValue.ToString() ;}

							string strNumLeftSpaceCount=dstRet.Tables["Tbl_tbSRFinance"].Rows[i]["LEFTSPACECOUNT"].ToString();//半角个数
							if(dstRet.Tables["Tbl_tbSRFinance"].Rows[i]["LEFTSPACECOUNT"].ToString()!=null && dstRet.Tables["Tbl_tbSRFinance"].Rows[i]["LEFTSPACECOUNT"].ToString()!="")
							{
								string leftSpaceString="";
								for(int j=0;j<System.Convert.ToInt32(dstRet.Tables["Tbl_tbSRFinance"].Rows[i]["LEFTSPACECOUNT"]);j++)
								{
									leftSpaceString=leftSpaceString+" ";
								}

								dstRet.Tables["Tbl_tbSRFinance"].Rows[i]["STATSFIELDCNAME"] = 
									leftSpaceString + dstRet.Tables["Tbl_tbSRFinance"].Rows[i]["STATSFIELDCNAME"];
							}
						}
					}
					// Tbl_tbSRFinance2 draws on the same record-type-1 tbSRFinance rows as
					// Tbl_tbSRFinance.
					dstRet.Tables["Tbl_tbSRFinance2"].Columns.Add("Tbl_Count",Type.GetType("System.String"));
					if(dstRet.Tables["Tbl_tbSRFinance2"].Rows.Count > 0)
					{
						for(int i=0;i<dstRet.Tables["Tbl_tbSRFinance2"].Rows.Count;i++)
						{
							strSQL = "select " + dstRet.Tables["Tbl_tbSRFinance2"].Rows[i]["STATSFIELDENAME"]
								+ " from   tbSRFinance  where    SRRecTypeNum=1 and ReportNum=" + strUpFileNum;

							dcmCommon.CommandText = strSQL; 
							objValue = dcmCommon.ExecuteScalar();
							if(objValue!=null)
							{	dstRet.Tables["Tbl_tbSRFinance2"].Rows[i]["Tbl_Count"] = objValue.ToString() ;}

							string strNumLeftSpaceCount=dstRet.Tables["Tbl_tbSRFinance2"].Rows[i]["LEFTSPACECOUNT"].ToString();//半角个数
							if(dstRet.Tables["Tbl_tbSRFinance2"].Rows[i]["LEFTSPACECOUNT"].ToString()!=null && dstRet.Tables["Tbl_tbSRFinance2"].Rows[i]["LEFTSPACECOUNT"].ToString()!="")
							{
								string leftSpaceString="";
								for(int j=0;j<System.Convert.ToInt32(dstRet.Tables["Tbl_tbSRFinance2"].Rows[i]["LEFTSPACECOUNT"]);j++)
								{
									leftSpaceString=leftSpaceString+" ";
								}

								dstRet.Tables["Tbl_tbSRFinance2"].Rows[i]["STATSFIELDCNAME"] = 
									leftSpaceString + dstRet.Tables["Tbl_tbSRFinance2"].Rows[i]["STATSFIELDCNAME"];
							}
						}
					}	
					// Tech layout takes its values from record type 1 of tbSROperation, with no
					// blank-name check.
					dstRet.Tables["Tbl_tbSROperation_Tech"].Columns.Add("Tbl_Count",Type.GetType("System.String"));
					if(dstRet.Tables["Tbl_tbSROperation_Tech"].Rows.Count > 0)
					{
						for(int i=0;i<dstRet.Tables["Tbl_tbSROperation_Tech"].Rows.Count;i++)
						{
							strSQL = "select " 
								+ dstRet.Tables["Tbl_tbSROperation_Tech"].Rows[i]["STATSFIELDENAME"]
								+ " from   tbSROperation   where    SRRecTypeNum=1 and ReportNum=" + strUpFileNum;

							dcmCommon.CommandText = strSQL; 
							objValue = dcmCommon.ExecuteScalar();
							if(objValue!=null)
							{	dstRet.Tables["Tbl_tbSROperation_Tech"].Rows[i]["Tbl_Count"] = objValue.ToString() ;}

							string strNumLeftSpaceCount=dstRet.Tables["Tbl_tbSROperation_Tech"].Rows[i]["LEFTSPACECOUNT"].ToString();//半角个数
							if(dstRet.Tables["Tbl_tbSROperation_Tech"].Rows[i]["LEFTSPACECOUNT"].ToString()!=null && dstRet.Tables["Tbl_tbSROperation_Tech"].Rows[i]["LEFTSPACECOUNT"].ToString()!="")
							{
								string leftSpaceString="";
								for(int j=0;j<System.Convert.ToInt32(dstRet.Tables["Tbl_tbSROperation_Tech"].Rows[i]["LEFTSPACECOUNT"]);j++)
								{
									leftSpaceString=leftSpaceString+" ";
								}

								dstRet.Tables["Tbl_tbSROperation_Tech"].Rows[i]["STATSFIELDCNAME"] = 
									leftSpaceString + dstRet.Tables["Tbl_tbSROperation_Tech"].Rows[i]["STATSFIELDCNAME"];
							}
						}
					}
					// JD operation rows query record type 3 of tbSROperation; blank field names
					// are skipped.
					dstRet.Tables["Tbl_JD_tbSROperation"].Columns.Add("Tbl_Count",Type.GetType("System.String"));
					if(dstRet.Tables["Tbl_JD_tbSROperation"].Rows.Count > 0)
					{
						for(int i=0;i<dstRet.Tables["Tbl_JD_tbSROperation"].Rows.Count;i++)
						{
							if(dstRet.Tables["Tbl_JD_tbSROperation"].Rows[i]["STATSFIELDENAME"].ToString().Trim()=="")
							{
								continue;
							}
							strSQL = "select " + dstRet.Tables["Tbl_JD_tbSROperation"].Rows[i]["STATSFIELDENAME"]
								+ " from   tbSROperation  where    SRRecTypeNum=3 and ReportNum=" + strUpFileNum;
								
							dcmCommon.CommandText = strSQL; 
							objValue = dcmCommon.ExecuteScalar();
							if(objValue!=null)
							{	dstRet.Tables["Tbl_JD_tbSROperation"].Rows[i]["Tbl_Count"] = objValue.ToString() ;}

							string strNumLeftSpaceCount=dstRet.Tables["Tbl_JD_tbSROperation"].Rows[i]["LEFTSPACECOUNT"].ToString();//半角个数
							if(dstRet.Tables["Tbl_JD_tbSROperation"].Rows[i]["LEFTSPACECOUNT"].ToString()!=null && dstRet.Tables["Tbl_JD_tbSROperation"].Rows[i]["LEFTSPACECOUNT"].ToString()!="")
							{
								string leftSpaceString="";
								for(int j=0;j<System.Convert.ToInt32(dstRet.Tables["Tbl_JD_tbSROperation"].Rows[i]["LEFTSPACECOUNT"]);j++)
								{
									leftSpaceString=leftSpaceString+" ";
								}

								dstRet.Tables["Tbl_JD_tbSROperation"].Rows[i]["STATSFIELDCNAME"] = 
									leftSpaceString + dstRet.Tables["Tbl_JD_tbSROperation"].Rows[i]["STATSFIELDCNAME"];
							}
						}
					}
					// Second JD operation layout, with the same source, record type 3, and the
					// same blank-name skip.
					dstRet.Tables["Tbl_JD_tbSROperation2"].Columns.Add("Tbl_Count",Type.GetType("System.String"));
					if(dstRet.Tables["Tbl_JD_tbSROperation2"].Rows.Count > 0)
					{
						for(int i=0;i<dstRet.Tables["Tbl_JD_tbSROperation2"].Rows.Count;i++)
						{
							if(dstRet.Tables["Tbl_JD_tbSROperation2"].Rows[i]["STATSFIELDENAME"].ToString().Trim()=="")
							{
								continue;
							}

							strSQL = "select " + dstRet.Tables["Tbl_JD_tbSROperation2"].Rows[i]["STATSFIELDENAME"]
								+ " from   tbSROperation  where    SRRecTypeNum=3 and ReportNum=" + strUpFileNum;


							dcmCommon.CommandText = strSQL; 
							objValue = dcmCommon.ExecuteScalar();
							if(objValue!=null)
							{	dstRet.Tables["Tbl_JD_tbSROperation2"].Rows[i]["Tbl_Count"] = objValue.ToString() ;}

							string strNumLeftSpaceCount=dstRet.Tables["Tbl_JD_tbSROperation2"].Rows[i]["LEFTSPACECOUNT"].ToString();//半角个数
							if(dstRet.Tables["Tbl_JD_tbSROperation2"].Rows[i]["LEFTSPACECOUNT"].ToString()!=null && dstRet.Tables["Tbl_JD_tbSROperation2"].Rows[i]["LEFTSPACECOUNT"].ToString()!="")
							{
								string leftSpaceString="";
								for(int j=0;j<System.Convert.ToInt32(dstRet.Tables["Tbl_JD_tbSROperation2"].Rows[i]["LEFTSPACECOUNT"]);j++)
								{
									leftSpaceString=leftSpaceString+" ";
								}

								dstRet.Tables["Tbl_JD_tbSROperation2"].Rows[i]["STATSFIELDCNAME"] = 
									leftSpaceString + dstRet.Tables["Tbl_JD_tbSROperation2"].Rows[i]["STATSFIELDCNAME"];
							}
						}
					}	
					// JD finance layout reads tbSRFinance with record type 3.
					dstRet.Tables["Tbl_JD_tbSRFinance"].Columns.Add("Tbl_Count",Type.GetType("System.String"));
					if(dstRet.Tables["Tbl_JD_tbSRFinance"].Rows.Count > 0)
					{
						for(int i=0;i<dstRet.Tables["Tbl_JD_tbSRFinance"].Rows.Count;i++)
						{
							strSQL = "select " + dstRet.Tables["Tbl_JD_tbSRFinance"].Rows[i]["STATSFIELDENAME"]
								+ " from   tbSRFinance  where    SRRecTypeNum=3 and ReportNum=" + strUpFileNum;


							dcmCommon.CommandText = strSQL; 
							objValue = dcmCommon.ExecuteScalar();
							if(objValue!=null)
							{	dstRet.Tables["Tbl_JD_tbSRFinance"].Rows[i]["Tbl_Count"] = objValue.ToString() ;}

							string strNumLeftSpaceCount=dstRet.Tables["Tbl_JD_tbSRFinance"].Rows[i]["LEFTSPACECOUNT"].ToString();//半角个数
							if(dstRet.Tables["Tbl_JD_tbSRFinance"].Rows[i]["LEFTSPACECOUNT"].ToString()!=null && dstRet.Tables["Tbl_JD_tbSRFinance"].Rows[i]["LEFTSPACECOUNT"].ToString()!="")
							{
								string leftSpaceString="";
								for(int j=0;j<System.Convert.ToInt32(dstRet.Tables["Tbl_JD_tbSRFinance"].Rows[i]["LEFTSPACECOUNT"]);j++)
								{
									leftSpaceString=leftSpaceString+" ";
								}

								dstRet.Tables["Tbl_JD_tbSRFinance"].Rows[i]["STATSFIELDCNAME"] = 
									leftSpaceString + dstRet.Tables["Tbl_JD_tbSRFinance"].Rows[i]["STATSFIELDCNAME"];
							}
						}
					}
					// Second JD finance layout, also reading record type 3 of tbSRFinance.
					dstRet.Tables["Tbl_JD_tbSRFinance2"].Columns.Add("Tbl_Count",Type.GetType("System.String"));
					if(dstRet.Tables["Tbl_JD_tbSRFinance2"].Rows.Count > 0)
					{
						for(int i=0;i<dstRet.Tables["Tbl_JD_tbSRFinance2"].Rows.Count;i++)
						{
							strSQL = "select " + dstRet.Tables["Tbl_JD_tbSRFinance2"].Rows[i]["STATSFIELDENAME"]
								+ " from   tbSRFinance  where    SRRecTypeNum=3 and ReportNum=" + strUpFileNum;


							dcmCommon.CommandText = strSQL; 
							objValue = dcmCommon.ExecuteScalar();
							if(objValue!=null)
							{	
								dstRet.Tables["Tbl_JD_tbSRFinance2"].Rows[i]["Tbl_Count"] = objValue.ToString() ;

							}

							string strNumLeftSpaceCount=dstRet.Tables["Tbl_JD_tbSRFinance2"].Rows[i]["LEFTSPACECOUNT"].ToString();//半角个数
							if(dstRet.Tables["Tbl_JD_tbSRFinance2"].Rows[i]["LEFTSPACECOUNT"].ToString()!=null && dstRet.Tables["Tbl_JD_tbSRFinance2"].Rows[i]["LEFTSPACECOUNT"].ToString()!="")
							{
								string leftSpaceString="";
								for(int j=0;j<System.Convert.ToInt32(dstRet.Tables["Tbl_JD_tbSRFinance2"].Rows[i]["LEFTSPACECOUNT"]);j++)
								{
									leftSpaceString=leftSpaceString+" ";
								}

								dstRet.Tables["Tbl_JD_tbSRFinance2"].Rows[i]["STATSFIELDCNAME"] = 
									leftSpaceString + dstRet.Tables["Tbl_JD_tbSRFinance2"].Rows[i]["STATSFIELDCNAME"];
							}
						}
					}	
					// JD tech layout reads record type 3 of tbSROperation.
					dstRet.Tables["Tbl_JD_tbSROperation_Tech"].Columns.Add("Tbl_Count",Type.GetType("System.String"));
					if(dstRet.Tables["Tbl_JD_tbSROperation_Tech"].Rows.Count > 0)
					{
						for(int i=0;i<dstRet.Tables["Tbl_JD_tbSROperation_Tech"].Rows.Count;i++)
						{
							strSQL = "select " + dstRet.Tables["Tbl_JD_tbSROperation_Tech"].Rows[i]["STATSFIELDENAME"]
								+ " from   tbSROperation   where    SRRecTypeNum=3 and ReportNum=" + strUpFileNum;

							dcmCommon.CommandText = strSQL; 
							objValue = dcmCommon.ExecuteScalar();
							if(objValue!=null)
							{	dstRet.Tables["Tbl_JD_tbSROperation_Tech"].Rows[i]["Tbl_Count"] = objValue.ToString() ;}

							string strNumLeftSpaceCount=dstRet.Tables["Tbl_JD_tbSROperation_Tech"].Rows[i]["LEFTSPACECOUNT"].ToString();//半角个数
							if(dstRet.Tables["Tbl_JD_tbSROperation_Tech"].Rows[i]["LEFTSPACECOUNT"].ToString()!=null && dstRet.Tables["Tbl_JD_tbSROperation_Tech"].Rows[i]["LEFTSPACECOUNT"].ToString()!="")
							{
								string leftSpaceString="";
								for(int j=0;j<System.Convert.ToInt32(dstRet.Tables["Tbl_JD_tbSROperation_Tech"].Rows[i]["LEFTSPACECOUNT"]);j++)
								{
									leftSpaceString=leftSpaceString+" ";
								}

								dstRet.Tables["Tbl_JD_tbSROperation_Tech"].Rows[i]["STATSFIELDCNAME"] = 
									leftSpaceString + dstRet.Tables["Tbl_JD_tbSROperation_Tech"].Rows[i]["STATSFIELDCNAME"];
							}
						}
					}
					// JT people layout queries tbSRPeople with record type 2.
					dstRet.Tables["Tbl_JT_tbSRPeople"].Columns.Add("Tbl_Count",Type.GetType("System.String"));
					if(dstRet.Tables["Tbl_JT_tbSRPeople"].Rows.Count > 0)
					{
						for(int i=0;i<dstRet.Tables["Tbl_JT_tbSRPeople"].Rows.Count;i++)
						{
							strSQL = "select " + dstRet.Tables["Tbl_JT_tbSRPeople"].Rows[i]["STATSFIELDENAME"]
								+ " from   tbSRPeople  where    SRRecTypeNum=2 and ReportNum=" + strUpFileNum;


							dcmCommon.CommandText = strSQL; 
							objValue = dcmCommon.ExecuteScalar();
							if(objValue!=null)
							{	dstRet.Tables["Tbl_JT_tbSRPeople"].Rows[i]["Tbl_Count"] = objValue.ToString() ;}
							string strNumLeftSpaceCount=dstRet.Tables["Tbl_JT_tbSRPeople"].Rows[i]["LEFTSPACECOUNT"].ToString();//半角个数
							if(dstRet.Tables["Tbl_JT_tbSRPeople"].Rows[i]["LEFTSPACECOUNT"].ToString()!=null && dstRet.Tables["Tbl_JT_tbSRPeople"].Rows[i]["LEFTSPACECOUNT"].ToString()!="")
							{
								string leftSpaceString="";
								for(int j=0;j<System.Convert.ToInt32(dstRet.Tables["Tbl_JT_tbSRPeople"].Rows[i]["LEFTSPACECOUNT"]);j++)
								{
									leftSpaceString=leftSpaceString+" ";
								}

								dstRet.Tables["Tbl_JT_tbSRPeople"].Rows[i]["STATSFIELDCNAME"] = 
									leftSpaceString + dstRet.Tables["Tbl_JT_tbSRPeople"].Rows[i]["STATSFIELDCNAME"];
							}	
				
						}
					}
					// JT operation layout reads record type 2 of tbSROperation and skips blank
					// field names.
					dstRet.Tables["Tbl_JT_tbSROperation"].Columns.Add("Tbl_Count",Type.GetType("System.String"));
					if(dstRet.Tables["Tbl_JT_tbSROperation"].Rows.Count > 0)
					{
						for(int i=0;i<dstRet.Tables["Tbl_JT_tbSROperation"].Rows.Count;i++)
						{
							if(dstRet.Tables["Tbl_JT_tbSROperation"].Rows[i]["STATSFIELDENAME"].ToString().Trim()=="")
							{
								continue;
							}
							strSQL = "select " + dstRet.Tables["Tbl_JT_tbSROperation"].Rows[i]["STATSFIELDENAME"]
								+ " from   tbSROperation  where    SRRecTypeNum=2 and ReportNum=" + strUpFileNum;


							dcmCommon.CommandText = strSQL; 
							objValue = dcmCommon.ExecuteScalar();
							if(objValue!=null)
							{	dstRet.Tables["Tbl_JT_tbSROperation"].Rows[i]["Tbl_Count"] = objValue.ToString() ;}
							string strNumLeftSpaceCount=dstRet.Tables["Tbl_JT_tbSROperation"].Rows[i]["LEFTSPACECOUNT"].ToString();//半角个数
							if(dstRet.Tables["Tbl_JT_tbSROperation"].Rows[i]["LEFTSPACECOUNT"].ToString()!=null && dstRet.Tables["Tbl_JT_tbSROperation"].Rows[i]["LEFTSPACECOUNT"].ToString()!="")
							{
								string leftSpaceString="";
								for(int j=0;j<System.Convert.ToInt32(dstRet.Tables["Tbl_JT_tbSROperation"].Rows[i]["LEFTSPACECOUNT"]);j++)
								{
									leftSpaceString=leftSpaceString+" ";
								}

								dstRet.Tables["Tbl_JT_tbSROperation"].Rows[i]["STATSFIELDCNAME"] = 
									leftSpaceString + dstRet.Tables["Tbl_JT_tbSROperation"].Rows[i]["STATSFIELDCNAME"];
							}
						}
					}
					// Second JT operation layout, with the same source, record type 2, and the
					// same blank-name skip.
					dstRet.Tables["Tbl_JT_tbSROperation2"].Columns.Add("Tbl_Count",Type.GetType("System.String"));
					if(dstRet.Tables["Tbl_JT_tbSROperation2"].Rows.Count > 0)
					{
						for(int i=0;i<dstRet.Tables["Tbl_JT_tbSROperation2"].Rows.Count;i++)
						{
							if(dstRet.Tables["Tbl_JT_tbSROperation2"].Rows[i]["STATSFIELDENAME"].ToString().Trim()=="")
							{
								continue;
							}

							strSQL = "select " + dstRet.Tables["Tbl_JT_tbSROperation2"].Rows[i]["STATSFIELDENAME"]
								+ " from   tbSROperation  where    SRRecTypeNum=2 and ReportNum=" + strUpFileNum;


							dcmCommon.CommandText = strSQL; 
							objValue = dcmCommon.ExecuteScalar();
							if(objValue!=null)
							{	dstRet.Tables["Tbl_JT_tbSROperation2"].Rows[i]["Tbl_Count"] = objValue.ToString() ;}
							string strNumLeftSpaceCount=dstRet.Tables["Tbl_JT_tbSROperation2"].Rows[i]["LEFTSPACECOUNT"].ToString();//半角个数
							if(dstRet.Tables["Tbl_JT_tbSROperation2"].Rows[i]["LEFTSPACECOUNT"].ToString()!=null && dstRet.Tables["Tbl_JT_tbSROperation2"].Rows[i]["LEFTSPACECOUNT"].ToString()!="")
							{
								string leftSpaceString="";
								for(int j=0;j<System.Convert.ToInt32(dstRet.Tables["Tbl_JT_tbSROperation2"].Rows[i]["LEFTSPACECOUNT"]);j++)
								{
									leftSpaceString=leftSpaceString+" ";
								}

								dstRet.Tables["Tbl_JT_tbSROperation2"].Rows[i]["STATSFIELDCNAME"] = 
									leftSpaceString + dstRet.Tables["Tbl_JT_tbSROperation2"].Rows[i]["STATSFIELDCNAME"];
							}
						}
					}	
					// JT finance layout reads tbSRFinance with record type 2.
					dstRet.Tables["Tbl_JT_tbSRFinance"].Columns.Add("Tbl_Count",Type.GetType("System.String"));
					if(dstRet.Tables["Tbl_JT_tbSRFinance"].Rows.Count > 0)
					{
						for(int i=0;i<dstRet.Tables["Tbl_JT_tbSRFinance"].Rows.Count;i++)
						{
							strSQL = "select " + dstRet.Tables["Tbl_JT_tbSRFinance"].Rows[i]["STATSFIELDENAME"]
								+ " from   tbSRFinance  where    SRRecTypeNum=2 and ReportNum=" + strUpFileNum;


							dcmCommon.CommandText = strSQL; 
							objValue = dcmCommon.ExecuteScalar();
							if(objValue!=null)
							{	dstRet.Tables["Tbl_JT_tbSRFinance"].Rows[i]["Tbl_Count"] = objValue.ToString() ;}
							string strNumLeftSpaceCount=dstRet.Tables["Tbl_JT_tbSRFinance"].Rows[i]["LEFTSPACECOUNT"].ToString();//半角个数
							if(dstRet.Tables["Tbl_JT_tbSRFinance"].Rows[i]["LEFTSPACECOUNT"].ToString()!=null && dstRet.Tables["Tbl_JT_tbSRFinance"].Rows[i]["LEFTSPACECOUNT"].ToString()!="")
							{
								string leftSpaceString="";
								for(int j=0;j<System.Convert.ToInt32(dstRet.Tables["Tbl_JT_tbSRFinance"].Rows[i]["LEFTSPACECOUNT"]);j++)
								{
									leftSpaceString=leftSpaceString+" ";
								}

								dstRet.Tables["Tbl_JT_tbSRFinance"].Rows[i]["STATSFIELDCNAME"] = 
									leftSpaceString + dstRet.Tables["Tbl_JT_tbSRFinance"].Rows[i]["STATSFIELDCNAME"];
							}
						}
					}
					// Second JT finance layout, also reading record type 2 of tbSRFinance.
					dstRet.Tables["Tbl_JT_tbSRFinance2"].Columns.Add("Tbl_Count",Type.GetType("System.String"));
					if(dstRet.Tables["Tbl_JT_tbSRFinance2"].Rows.Count > 0)
					{
						for(int i=0;i<dstRet.Tables["Tbl_JT_tbSRFinance2"].Rows.Count;i++)
						{
							strSQL = "select " + dstRet.Tables["Tbl_JT_tbSRFinance2"].Rows[i]["STATSFIELDENAME"]
								+ " from   tbSRFinance  where    SRRecTypeNum=2 and ReportNum=" + strUpFileNum;


							dcmCommon.CommandText = strSQL; 
							objValue = dcmCommon.ExecuteScalar();
							if(objValue!=null)
							{	dstRet.Tables["Tbl_JT_tbSRFinance2"].Rows[i]["Tbl_Count"] = objValue.ToString() ;}
							string strNumLeftSpaceCount=dstRet.Tables["Tbl_JT_tbSRFinance2"].Rows[i]["LEFTSPACECOUNT"].ToString();//半角个数
							if(dstRet.Tables["Tbl_JT_tbSRFinance2"].Rows[i]["LEFTSPACECOUNT"].ToString()!=null && dstRet.Tables["Tbl_JT_tbSRFinance2"].Rows[i]["LEFTSPACECOUNT"].ToString()!="")
							{
								string leftSpaceString="";
								for(int j=0;j<System.Convert.ToInt32(dstRet.Tables["Tbl_JT_tbSRFinance2"].Rows[i]["LEFTSPACECOUNT"]);j++)
								{
									leftSpaceString=leftSpaceString+" ";
								}

								dstRet.Tables["Tbl_JT_tbSRFinance2"].Rows[i]["STATSFIELDCNAME"] = 
									leftSpaceString + dstRet.Tables["Tbl_JT_tbSRFinance2"].Rows[i]["STATSFIELDCNAME"];
							}
						}
					}	
					// JT tech layout reads record type 2 of tbSROperation, with no blank-name
					// check.
					dstRet.Tables["Tbl_JT_tbSROperation_Tech"].Columns.Add("Tbl_Count",Type.GetType("System.String"));
					if(dstRet.Tables["Tbl_JT_tbSROperation_Tech"].Rows.Count > 0)
					{
						for(int i=0;i<dstRet.Tables["Tbl_JT_tbSROperation_Tech"].Rows.Count;i++)
						{
							strSQL = "select " 
								+ dstRet.Tables["Tbl_JT_tbSROperation_Tech"].Rows[i]["STATSFIELDENAME"]
								+ " from   tbSROperation   where    SRRecTypeNum=2 and ReportNum=" + strUpFileNum;

							dcmCommon.CommandText = strSQL; 
							objValue = dcmCommon.ExecuteScalar();
							if(objValue!=null)
							{	dstRet.Tables["Tbl_JT_tbSROperation_Tech"].Rows[i]["Tbl_Count"] = objValue.ToString() ;}
							string strNumLeftSpaceCount=dstRet.Tables["Tbl_JT_tbSROperation_Tech"].Rows[i]["LEFTSPACECOUNT"].ToString();//半角个数
							if(dstRet.Tables["Tbl_JT_tbSROperation_Tech"].Rows[i]["LEFTSPACECOUNT"].ToString()!=null && dstRet.Tables["Tbl_JT_tbSROperation_Tech"].Rows[i]["LEFTSPACECOUNT"].ToString()!="")
							{
								string leftSpaceString="";
								for(int j=0;j<System.Convert.ToInt32(dstRet.Tables["Tbl_JT_tbSROperation_Tech"].Rows[i]["LEFTSPACECOUNT"]);j++)
								{
									leftSpaceString=leftSpaceString+" ";
								}

								dstRet.Tables["Tbl_JT_tbSROperation_Tech"].Rows[i]["STATSFIELDCNAME"] = 
									leftSpaceString + dstRet.Tables["Tbl_JT_tbSROperation_Tech"].Rows[i]["STATSFIELDCNAME"];
							}
						
						}
					}

				// The return value is evaluated before finally runs, so clearing the local
				// variable in finally does not change the reference the caller receives.
				return dstRet;
			}
			catch(Exception exp)
			{
				// Any failure in a fill, query or conversion ends the whole build: the partial
				// DataSet is not returned, and only the exception message reaches the caller.
				strErrMsg = exp.Message;
				return null;
			}
			finally
			{

				if(dstRet!=null) dstRet.Dispose();

				if(dcmCommon!=null)	dcmCommon.Dispose();

				dcmCommon = null;

				dstRet= null;

				// The adapter and connection are released through m_UserInfo on success and on
				// failure alike, pairing with the InitConnection call made before the try.
				m_UserInfo.CloseDbDataAdapter(dadCommon);

				m_UserInfo.CloseConnection();

				dadCommon = null;
			}
        }
    }
}
