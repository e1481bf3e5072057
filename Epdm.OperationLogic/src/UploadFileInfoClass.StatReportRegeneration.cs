/*
 * Rebuilds the numeric figures of one statistical report row that a client sends inside a DataSet,
 * working from live staff, certificate, project and contract data. ReGenerateStatReportData first
 * builds a set of SQL texts, in an MSSQL or a SQLite form, and runs each of them into a named
 * table of a local DataSet. It then takes one of eight branches by SRType, filters those tables by
 * code groups, sums the amounts and writes them into the existing row. EscapeSqlLiteral doubles
 * the quotes in every caller value that is spliced into the SQL. The date templates must be
 * formatted before the fills run, and the connection must open before any query runs.
 */
using System;
using System.Data;
namespace Epdm.OperationLogic
{
	public partial class UploadFileInfoClass
	{
		#region 报表上报模块
		
		/// <summary>
		/// Recomputes the figures of one statistical report row in dsSRData for the state date
		/// strStateDate. SRType picks the table and columns to fill. nUpFileType switches a few
		/// extra sections. strStateNum and strStateName, when strStateNum is not blank, restrict
		/// the project queries to one province code or a project name containing strStateName. The
		/// row must already exist in dsSRData; this method overwrites its numeric columns and never
		/// adds rows.
		/// </summary>
		public void ReGenerateStatReportData(int nUpFileType,string strStateDate, ref DataSet dsSRData, int SRType, string strStateNum,string strStateName)
		{
			// The report row being written. Each branch sets it from the client's DataSet, and
			// every figure below goes into this one row.
			DataRow drNew = null;
			// Result array for each DataTable.Select filter. It is reused by every block, so each
			// block reads only the rows its own filter returned just before.
			DataRow[] drs  = null;
			// Rows matched by the SRRecTypeNum filter. Only the first is written, so a second row
			// with the same SRRecTypeNum keeps the client's values.
			DataRow[] drDesOperation  = null;
			// Holds the single value that ExecuteScalar returns for each Count(*) query in the
			// SRType 4 branch.
			object varObj=null;
			// Created only after the connection opens. The SRType 4 branch reuses this command for
			// its scalar counts, and the data adapter below is built from it.
			BelralinCommand belralinCommand=null;
			// Runs every bulk query in turn; only its SelectCommand text changes between fills.
			BelralinDataAdapter belralinDataAdapter=null;
			// Every caller string that is spliced into SQL text below goes through
			// EscapeSqlLiteral first, so a quote in a name or date cannot end the literal early. A
			// new query that embeds one of these values must use the escaped copy, never the raw
			// parameter.
			string strSqlStateDate = EscapeSqlLiteral(strStateDate);
			// Escaped before the Trim checks below. strStateNum itself must not be null, because
			// those checks call Trim on the raw parameter and would throw first.
			string strSqlStateNum = EscapeSqlLiteral(strStateNum);
			// Used only inside LIKE '%...%', so a name matches any project whose OpName contains
			// it. The percent and underscore wildcards are not escaped.
			string strSqlStateName = EscapeSqlLiteral(strStateName);
			//从业人员
			string lstrSQL_Employee="Select A.NowEngageDate,A.NowEngageEDate,A.TechTitleNum,B.TechTitleLevel,A.Birthday "
				               +"From tbUserInfo A left join tbTechTitleDic B on A.TechTitleNum=B.TechTitleNum "                   
				               + "Where A.NowEngageDate is NOT NULL and A.NowEngageDate<='{0}' AND (A.NowEngageEDate is NULL or A.NowEngageEDate>='{0}') and A.WorkThingNum in ('001','002','003')";
			//从业人员 注册执业资格证书
			string lstrSQL_EmployeeAndRegThing="Select B.RegEngineerTypeNum "
							   +"From tbUserInfo A inner join tbRegThing B on (A.UserNum=B.UserNum) "                   
							   +"Where A.NowEngageDate is NOT NULL and A.NowEngageDate<='{0}' AND (A.NowEngageEDate is NULL or A.NowEngageEDate>='{0}') and A.WorkThingNum in ('001','002','003') and (B.AvailabilityDate  is NULL or B.AvailabilityDate >='{0}')";
			//从业人员 Reg_P 
			string lstrSQL_RegPEmployee="Select A.NowEngageDate,A.NowEngageEDate From tbUserInfo A  Where A.NowEngageDate is NOT NULL and A.NowEngageDate<='{0}' AND (A.NowEngageEDate is NULL or A.NowEngageEDate>='{0}') and A.WorkThingNum in ('001','002','003') and (A.NowEngageEDate is NULL or (A.NowEngageEDate-A.NowEngageDate>=365))";

			// Only SQLite replaces this template. Every other database type keeps the generic
			// text, where the date columns are subtracted directly and the result is compared with
			// 365.
			if(m_UserInfo.DataType==DatabaseType.SQLite)
			{
				// SQLite has no date subtraction, so the engagement length is measured as a
				// julianday difference in days. The rule is the same in both versions: an
				// open-ended engagement, or one lasting at least 365 days, counts.
				lstrSQL_RegPEmployee="Select A.NowEngageDate,A.NowEngageEDate From tbUserInfo A  Where A.NowEngageDate is NOT NULL and A.NowEngageDate<='{0}' AND (A.NowEngageEDate is NULL or A.NowEngageEDate>='{0}') and A.WorkThingNum in ('001','002','003') and ((A.NowEngageEDate is NULL) or (julianday(NowEngageEDate)-julianday(NowEngageDate)>=365))";
			}
			//本年累计完成投资
			string lstrSQL_opDesingFinish=" select A.DWorkPhaseNum,A.FinishBargainAmount"
							 +",B.BuildArea,A.FinishInvest,A.SpecDesignCharge,B.IsForeign"
							 +" from tbOpInfoDetail A inner join tbOp B on A.OpNum=B.OpNum"
				+" where A.DWorkPhaseNum is not null"
							 +" and B.EDate is NOT NULL and YEAR(B.EDate)={0}"
							 +" and MONTH(B.EDate)<={1}"
                             + " and (B.ARMYINNEROP is null or B.ARMYINNEROP=0)";
			// The province/name filter is appended to the generic text first. The SQLite branch
			// below replaces the whole string, so it has to append the same filter again; both
			// places must be kept in step.
			if(strStateNum.Trim() != "")
			{
				// A project passes when either test holds: its province code equals strStateNum,
				// or its name contains strStateName. A project from another province therefore
				// still counts if its name contains the text.
				lstrSQL_opDesingFinish=lstrSQL_opDesingFinish+" and (B.ProvinceNum='"+strSqlStateNum+"' or B.OpName like '%"+strSqlStateName+"%')";
			}
			// This replaces the text that was just built, so the filter added above is lost for
			// SQLite and has to be appended again.
			if(m_UserInfo.DataType==DatabaseType.SQLite)
			{
				// SQLite version of the year-to-date completed work: the year is compared as text
				// and the month as two-digit text, so '{1}' must be zero-padded.
				lstrSQL_opDesingFinish=" select A.DWorkPhaseNum,A.FinishBargainAmount"
							 +",B.BuildArea,A.FinishInvest,A.SpecDesignCharge,B.IsForeign"
							 +" from tbOpInfoDetail A inner join tbOp B on A.OpNum=B.OpNum"
							 +" where A.DWorkPhaseNum is not null"
							 +" and B.EDate is NOT NULL and strftime('%Y',B.EDate)='{0}' and strftime('%m',B.EDate)<='{1}'"
							 +" and (B.ARMYINNEROP is null or B.ARMYINNEROP=0)";
				// The same OR filter as the generic form, so both database types select the same
				// projects for a given state.
				if(strStateNum.Trim() != "")
				{
					lstrSQL_opDesingFinish=lstrSQL_opDesingFinish+" and (B.ProvinceNum='"+strSqlStateNum+"' or B.OpName like '%"+strSqlStateName+"%')";
				}

			}
			//本年累计新签合同
			string lstrSQL_Bargain=" select BargainTypeNum,ProjectPlaceNum,BargainAmount"
				                  +",PutonDate,DesignMoney  from tbBargain where BargainTypeNum is not null"
                                  + " and PutonDate is NOT NULL"
				                  +" and YEAR(PutonDate)={0}"
				                  +" and MONTH(PutonDate)<={1}";
			// The contract queries never get the province or name filter, so contract figures
			// cover every contract even when strStateNum is set.
			if(m_UserInfo.DataType==DatabaseType.SQLite)
			{
				// Both the year and the month are compared as text here, so the month placeholder
				// receives the zero-padded strMonth later on.
				lstrSQL_Bargain=" select  BargainTypeNum,ProjectPlaceNum,BargainAmount,PutonDate,DesignMoney  from tbBargain where BargainTypeNum is not null and PutonDate is NOT NULL and strftime('%Y',PutonDate)='{0}' and strftime('%m',PutonDate)<='{1}'";
			}
			//计算季度 完成投资
			string lstrSQL_opDesingFinishByM=" select A.DWorkPhaseNum,A.FinishBargainAmount"
							 +",B.BuildArea,A.FinishInvest,A.SpecDesignCharge"
							 +" from tbOpInfoDetail A inner join tbOp B on A.OpNum=B.OpNum"
							 + " where A.DWorkPhaseNum is not null and (B.ARMYINNEROP is null or B.ARMYINNEROP=0)"
							 + " and B.EDate is NOT NULL and YEAR(B.EDate)={0}"
							 +" and (MONTH(B.EDate)={1} or MONTH(B.EDate)={1}-1 or MONTH(B.EDate)={1}-2)";
			// The quarter query gets the same province or name filter as the year-to-date one,
			// before the SQLite branch may replace it.
			if(strStateNum.Trim() != "")
			{
				lstrSQL_opDesingFinishByM=lstrSQL_opDesingFinishByM+" and (B.ProvinceNum='"+strSqlStateNum+"' or B.OpName like '%"+strSqlStateName+"%')";
			}
			// The SQLite template carries only the year placeholder; it has no month placeholder
			// at all.
			if(m_UserInfo.DataType==DatabaseType.SQLite)
			{
				// For SQLite only the year is fixed here. The quarter months are appended after
				// formatting, further down, once the padded month is known.
				lstrSQL_opDesingFinishByM=" select A.DWorkPhaseNum,A.FinishBargainAmount"
							 +",B.BuildArea,A.FinishInvest,A.SpecDesignCharge"
							 +" from tbOpInfoDetail A inner join tbOp B on A.OpNum=B.OpNum"
							 + " where A.DWorkPhaseNum is not null and (B.ARMYINNEROP is null or B.ARMYINNEROP=0)"
							 + " and B.EDate is NOT NULL and strftime('%Y',B.EDate)='{0}' ";
				// The filter is appended again because the SQLite text above replaced the generic
				// string.
				if(strStateNum.Trim() != "")
				{
					lstrSQL_opDesingFinishByM=lstrSQL_opDesingFinishByM+" and (B.ProvinceNum='"+strSqlStateNum+"' or B.OpName like '%"+strSqlStateName+"%')";
				}
			}
			//计算季度 新签合同
			string lstrSQL_BargainByM=" select BargainTypeNum,ProjectPlaceNum,BargainAmount"
				+",PutonDate,DesignMoney from tbBargain where BargainTypeNum is not null and PutonDate is NOT NULL"
				+" and YEAR(PutonDate)={0}"
				+" and (MONTH(PutonDate)={1} or MONTH(PutonDate)={1}-1 or MONTH(PutonDate)={1}-2)";
			// The SQLite quarter contract query keeps only its year here. The three month tests
			// are appended after formatting, in the same way as the project quarter query.
			if(m_UserInfo.DataType==DatabaseType.SQLite)
			{
				// Like the other contract queries, this one has no province or name filter.
				lstrSQL_BargainByM=" select BargainTypeNum,ProjectPlaceNum,BargainAmount"
					+",PutonDate,DesignMoney from tbBargain where BargainTypeNum is not null and PutonDate is NOT NULL"
					+" and  strftime('%Y',PutonDate)='{0}'";
			}
			//月度 完成投资
			string lstrSQL_opDesingFinishByM2=" select A.DWorkPhaseNum,A.FinishBargainAmount"
							 +",B.BuildArea,A.FinishInvest,A.SpecDesignCharge"
							 +" from tbOpInfoDetail A inner join tbOp B on A.OpNum=B.OpNum"
							 + " where A.DWorkPhaseNum is not null and (B.ARMYINNEROP is null or B.ARMYINNEROP=0)"
							 + " and B.EDate is NOT NULL and YEAR(B.EDate)={0}"
							 +" and MONTH(B.EDate)={1}";
			// The monthly completed-work query gets the filter too; only the SQLite path and
			// SRType 5 read the monthly table.
			if(strStateNum.Trim() != "")
			{
				lstrSQL_opDesingFinishByM2=lstrSQL_opDesingFinishByM2+" and (B.ProvinceNum='"+strSqlStateNum+"' or B.OpName like '%"+strSqlStateName+"%')";
			}
			// SQLite replaces the text again, so the filter is re-added inside this block.
			if(m_UserInfo.DataType==DatabaseType.SQLite)
			{
				// Only the year placeholder is left in this text. The single-month test is
				// appended after String.Format, using the padded strMonth.
				lstrSQL_opDesingFinishByM2=" select A.DWorkPhaseNum,A.FinishBargainAmount"
							 +",B.BuildArea,A.FinishInvest,A.SpecDesignCharge"
							 +" from tbOpInfoDetail A left join tbOp B on A.OpNum=B.OpNum"
							 + " where A.DWorkPhaseNum is not null and (B.ARMYINNEROP is null or B.ARMYINNEROP=0)"
							 + " and B.EDate is NOT NULL and strftime('%Y',B.EDate)='{0}' ";
				// Re-adds the province or name filter to the replaced SQLite text.
				if(strStateNum.Trim() != "")
				{
					lstrSQL_opDesingFinishByM2=lstrSQL_opDesingFinishByM2+" and (B.ProvinceNum='"+strSqlStateNum+"' or B.OpName like '%"+strSqlStateName+"%')";
				}

			}
			//本年累计完成投资（ARMYINNEROP=1）
			string lstrSQL_opDesingFinishZH2=" select A.DWorkPhaseNum,A.FinishBargainAmount"
							  +",B.BuildArea,A.FinishInvest,A.SpecDesignCharge"
				+" from tbOpInfoDetail A inner join tbOp B on A.OpNum=B.OpNum"
				+" where A.DWorkPhaseNum is not null"
							  +" and B.EDate is NOT NULL and YEAR(B.EDate)={0}"
							  +" and MONTH(B.EDate)<={1} and B.ARMYINNEROP=1";
			// This query selects only ARMYINNEROP=1 projects, the opposite of every other project
			// query, which takes null or 0. Only SRType 3 reads its table.
			if(strStateNum.Trim() != "")
			{
				lstrSQL_opDesingFinishZH2=lstrSQL_opDesingFinishZH2+" and (B.ProvinceNum='"+strSqlStateNum+"' or B.OpName like '%"+strSqlStateName+"%')";
			}
			// The SQLite form keeps ARMYINNEROP=1 and compares the year and padded month as text.
			if(m_UserInfo.DataType==DatabaseType.SQLite)
				{
				lstrSQL_opDesingFinishZH2=" select A.DWorkPhaseNum,A.FinishBargainAmount"
							  +",B.BuildArea,A.FinishInvest,A.SpecDesignCharge"
					+" from tbOpInfoDetail A inner join tbOp B on A.OpNum=B.OpNum"
					+" where A.DWorkPhaseNum is not null"
					+" and B.EDate is NOT NULL and strftime('%Y',B.EDate)='{0}' and strftime('%m',B.EDate)<='{1}' and B.ARMYINNEROP=1";
				// The same filter as the generic form, re-added after the replacement.
				if(strStateNum.Trim() != "")
				{
					lstrSQL_opDesingFinishZH2=lstrSQL_opDesingFinishZH2+" and (B.ProvinceNum='"+strSqlStateNum+"' or B.OpName like '%"+strSqlStateName+"%')";
				}

				}

			// Only the staff queries are formatted here because they take just the full date. The
			// project and contract queries need the year and month, and their form differs by
			// database type.
			lstrSQL_Employee = String.Format(lstrSQL_Employee, strSqlStateDate);
			// Formatted now because this template needs only the escaped full date, which suits
			// both database types.
			lstrSQL_EmployeeAndRegThing = String.Format(lstrSQL_EmployeeAndRegThing, strSqlStateDate);
			// In the SQLite form the {0} placeholders sit inside the date comparisons only; the
			// julianday test is left unchanged.
			lstrSQL_RegPEmployee = String.Format(lstrSQL_RegPEmployee, strSqlStateDate);
			// Stays empty on the MSSQL path. Only the SQLite branch sets it and uses it in its
			// text comparisons.
			string strMonth = "";
			// A database type that is neither MSSQL nor SQLite leaves the project and contract
			// templates unformatted, still holding their {0}/{1} placeholders.
			if (m_UserInfo.DataType == DatabaseType.MSSQL)
			{
				// DateTime.Parse uses the current culture and throws on an unparsable date, before
				// any database work is done.
				DateTime dtState = DateTime.Parse(strStateDate);
				// The MSSQL templates compare YEAR()/MONTH() as numbers, so the raw integers are
				// passed in. In the quarter query the SQL itself computes {1}-1 and {1}-2; for a
				// June state date that selects months 6, 5 and 4.
				lstrSQL_opDesingFinish = String.Format(lstrSQL_opDesingFinish, dtState.Year, dtState.Month);
				// Because the SQL subtracts from {1}, a March state date gives MONTH=3, 2 or 1,
				// that is, the first quarter.
				lstrSQL_opDesingFinishByM = String.Format(lstrSQL_opDesingFinishByM, dtState.Year, dtState.Month);
				// Fills the ARMYINNEROP=1 year-to-date query with the same year and month as the
				// main year-to-date query.
				lstrSQL_opDesingFinishZH2 = String.Format(lstrSQL_opDesingFinishZH2, dtState.Year, dtState.Month);
				// Selects only the state month itself; for a June state date, MONTH(B.EDate)=6.
				lstrSQL_opDesingFinishByM2 = String.Format(lstrSQL_opDesingFinishByM2, dtState.Year, dtState.Month);
				// For a June state date this matches contracts signed in months 1 through 6 of
				// that year.
				lstrSQL_Bargain = String.Format(lstrSQL_Bargain, dtState.Year, dtState.Month);
				// The same three-month window as the project quarter query: months {1}, {1}-1 and
				// {1}-2.
				lstrSQL_BargainByM = String.Format(lstrSQL_BargainByM, dtState.Year, dtState.Month);
			}
			else if (m_UserInfo.DataType == DatabaseType.SQLite)
			{
				// Parsed separately from the MSSQL branch; an unparsable date throws here, before
				// any query runs.
				DateTime dtState = DateTime.Parse(strStateDate);
				// strftime('%m') returns a two-digit text month, so the month is padded to match.
				// March becomes "03"; an unpadded "3" would compare as text and fail both the =
				// test and the <= '{1}' test (for example "3" sorts after "12").
				strMonth = String.Format("{0:D2}", dtState.Month);
				// The year is formatted as plain digits, and strftime('%Y') returns four-digit
				// text, so '{0}' compares as equal text.
				lstrSQL_opDesingFinish = String.Format(lstrSQL_opDesingFinish, dtState.Year, strMonth);
				// Takes the same padded month as the main year-to-date query, so both cover the
				// same months.
				lstrSQL_opDesingFinishZH2 = String.Format(lstrSQL_opDesingFinishZH2, dtState.Year, strMonth);
				// Year-to-date contracts: strftime('%m',PutonDate)<='06' keeps January through
				// June, because all the months are two-digit text.
				lstrSQL_Bargain = String.Format(lstrSQL_Bargain, dtState.Year, strMonth);
				//季度
				lstrSQL_opDesingFinishByM = String.Format(lstrSQL_opDesingFinishByM, dtState.Year);
				// Appends the three months that end at the state month.
				if (strMonth == "03")
					lstrSQL_opDesingFinishByM += " and (strftime('%m',B.EDate)='03' or strftime('%m',B.EDate)='02' or strftime('%m',B.EDate)='01')";
				else if (strMonth == "06")
					lstrSQL_opDesingFinishByM += " and (strftime('%m',B.EDate)='06' or strftime('%m',B.EDate)='05' or strftime('%m',B.EDate)='04')";
				else if (strMonth == "09")
					lstrSQL_opDesingFinishByM += " and (strftime('%m',B.EDate)='09' or strftime('%m',B.EDate)='08' or strftime('%m',B.EDate)='07')";
				else if (strMonth == "12")
					lstrSQL_opDesingFinishByM += " and (strftime('%m',B.EDate)='12' or strftime('%m',B.EDate)='11' or strftime('%m',B.EDate)='10')";
				else
					lstrSQL_opDesingFinishByM += String.Format(" and (strftime('%m',B.EDate)='{0:D2}' or strftime('%m',B.EDate)='{1:D2}' or strftime('%m',B.EDate)='{2:D2}')", dtState.Month, dtState.Month - 1, dtState.Month - 2);
				// Only the year is filled here; the three-month condition follows, with the same
				// cases as the project quarter query.
				lstrSQL_BargainByM = String.Format(lstrSQL_BargainByM, dtState.Year);
				if (strMonth == "03")
					lstrSQL_BargainByM += " and (strftime('%m',PutonDate)='03' or strftime('%m',PutonDate)='02' or strftime('%m',PutonDate)='01')";
				else if (strMonth == "06")
					lstrSQL_BargainByM += " and (strftime('%m',PutonDate)='06' or strftime('%m',PutonDate)='05' or strftime('%m',PutonDate)='04')";
				else if (strMonth == "09")
					lstrSQL_BargainByM += " and (strftime('%m',PutonDate)='09' or strftime('%m',PutonDate)='08' or strftime('%m',PutonDate)='07')";
				else if (strMonth == "12")
					lstrSQL_BargainByM += " and (strftime('%m',PutonDate)='12' or strftime('%m',PutonDate)='11' or strftime('%m',PutonDate)='10')";
				else
					lstrSQL_BargainByM += String.Format(" and (strftime('%m',PutonDate)='{0:D2}' or strftime('%m',PutonDate)='{1:D2}' or strftime('%m',PutonDate)='{2:D2}')", dtState.Month, dtState.Month - 1, dtState.Month - 2);
				//月度
				lstrSQL_opDesingFinishByM2 = String.Format(lstrSQL_opDesingFinishByM2, dtState.Year);
				// The month filter is appended after String.Format because the template holds only
				// the year placeholder.
				lstrSQL_opDesingFinishByM2 = lstrSQL_opDesingFinishByM2 + " and strftime('%m',B.EDate)='" + strMonth + "'";
			}

			// Receives the failure text from InitConnection; this method never reads it.
			string strError = string.Empty;
			// If no connection can be opened the method returns silently, and dsSRData keeps
			// whatever the client sent.
			if (!m_UserInfo.InitConnection(out strError))
				return;
			// Created only after the connection succeeds, so every later query runs on the
			// connection that InitConnection opened.
			belralinCommand = m_UserInfo.CreateCommand();
			// The adapter is built from the command above; its SelectCommand text is swapped
			// before each fill below.
			belralinDataAdapter = m_UserInfo.CreateDataAdapter(belralinCommand);
			// A local DataSet holding every query result. It is separate from dsSRData, which the
			// branches only write to.
			DataSet dsData = new DataSet();
			// Each query fills its own named table in dsData. The branches below look tables up by
			// these names (tbUserInfo, tbRegThing, tbOpInfoDetail2, tbBargain2 and so on), so a
			// renamed table must be renamed in both places.
			belralinDataAdapter.SelectCommand.CommandText = lstrSQL_Employee;
			// All nine queries run whatever SRType is, even though each branch reads only some of
			// the tables.
			m_UserInfo.DataAdapterFill(belralinDataAdapter, dsData, "tbUserInfo");
			belralinDataAdapter.SelectCommand.CommandText = lstrSQL_EmployeeAndRegThing;
			// One row for each valid certificate held by an engaged person, so a person with
			// several certificates gives several rows.
			m_UserInfo.DataAdapterFill(belralinDataAdapter, dsData, "tbRegThing");
			belralinDataAdapter.SelectCommand.CommandText = lstrSQL_RegPEmployee;
			// Staff who meet the engagement-length rule; SRType 1 uses only its row count.
			m_UserInfo.DataAdapterFill(belralinDataAdapter, dsData, "tbUserInfoEngage");
			belralinDataAdapter.SelectCommand.CommandText = lstrSQL_opDesingFinish;
			// The year-to-date completed work, excluding ARMYINNEROP=1 projects. Most branches
			// read this table.
			m_UserInfo.DataAdapterFill(belralinDataAdapter, dsData, "tbOpInfoDetail");
			belralinDataAdapter.SelectCommand.CommandText = lstrSQL_opDesingFinishByM;
			// The quarter ending at the state month; read by the nUpFileType 7 section of SRType 2
			// and by SRType 6.
			m_UserInfo.DataAdapterFill(belralinDataAdapter, dsData, "tbOpInfoDetail2");
			belralinDataAdapter.SelectCommand.CommandText = lstrSQL_opDesingFinishByM2;
			// The state month alone; only SRType 5 reads it for its Report columns.
			m_UserInfo.DataAdapterFill(belralinDataAdapter, dsData, "tbOpInfoDetail3");
			belralinDataAdapter.SelectCommand.CommandText = lstrSQL_Bargain;
			// Year-to-date signed contracts with no province filter; read by SRType 6, 7 and 8.
			m_UserInfo.DataAdapterFill(belralinDataAdapter, dsData, "tbBargain");
			belralinDataAdapter.SelectCommand.CommandText = lstrSQL_BargainByM;
			// Quarter contracts; only SRType 6 reads this table.
			m_UserInfo.DataAdapterFill(belralinDataAdapter, dsData, "tbBargain2");
			belralinDataAdapter.SelectCommand.CommandText = lstrSQL_opDesingFinishZH2;
			// The ARMYINNEROP=1 year-to-date work, read only by SRType 3.
			m_UserInfo.DataAdapterFill(belralinDataAdapter, dsData, "tbOpInfoDetailZH");

			// dfvalue and dfvalue2 are scratch accumulators. Each block resets them before
			// summing, so a missing reset would carry one figure into the next.
			double dfvalue = 0.0;
			// Carries a second sum, such as area or design charge, next to dfvalue in blocks that
			// need two figures per row.
			double dfvalue2 = 0.0;

			// Each SRType writes a different row. Type 1 fills tbSRPeople; types 2, 4, 6, 7 and 8
			// fill the tbSROperation row with SRRecTypeNum=1; type 3 fills the row with
			// SRRecTypeNum=3; type 5 fills the first row of tbSRChongQingMonth.
			if (SRType == 1) //人力资源
			{
				//客户端传过来的dataset中，已经有一行数据
				drDesOperation = dsSRData.Tables["tbSRPeople"].Select("SRRecTypeNum=1");    //人力资源
				// When the client sent no matching row, nothing is written for this report type.
				if (drDesOperation != null && drDesOperation.Length > 0)
				{
					// Only the first match is edited, even if the client sent several rows with
					// SRRecTypeNum=1.
					drNew = drDesOperation[0];
					// Opens an edit on the row; the figures are set in place and committed
					// together at EndEdit.
					drNew.BeginEdit();
					// The zero-fill loop scans every column of the table, but only numeric types
					// are touched, so text columns keep DBNull.
					foreach (DataColumn drCurrent in dsSRData.Tables["tbSRPeople"].Columns)
					{
						// Every numeric column that is still DBNull is set to 0 before any figures
						// are written. Later steps read columns back with
						// double.Parse(drNew[...].ToString()). DBNull.ToString() returns an empty
						// string, which would throw, so this pass must run before those
						// read-backs.
						if (drCurrent.DataType == typeof(int) || drCurrent.DataType == typeof(long) || drCurrent.DataType == typeof(float) || drCurrent.DataType == typeof(double) || drCurrent.DataType == typeof(Decimal) || drCurrent.DataType == typeof(System.Single) || drCurrent.DataType == typeof(Int16))
						{
							// A value the client already sent is kept, and any column not
							// overwritten below keeps that value.
							if (drNew[drCurrent.ColumnName] == System.DBNull.Value)
							{
								drNew[drCurrent.ColumnName] = 0;
							}
						}
					}
					// Each tbRegThing row is one valid certificate, so a person holding two
					// certificates is counted twice. Type '600' is left out of the total.
					drs = dsData.Tables["tbRegThing"].Select("RegEngineerTypeNum<>'600'"); //持有执业资格证书人数(除注册/执业计划备案人员)
					// Counts rows, not people; two certificates of counted types held by one
					// person add 2.
					drNew["RegManTotalCount"] = drs.Length;
					drs = dsData.Tables["tbRegThing"].Select("RegEngineerTypeNum='011'");// 一级注册建筑师
					// Each single-code count below filters the same certificate table again; codes
					// are compared as exact text.
					drNew["AArchitect"] = drs.Length;
					drs = dsData.Tables["tbRegThing"].Select("RegEngineerTypeNum='012'");// 二级注册建筑师
					drNew["BArchitect"] = drs.Length;
					drs = dsData.Tables["tbRegThing"].Select("RegEngineerTypeNum='021'"); // 一级注册结构工程师
					// Structural certificate codes 021 and 022 each have their own column, and
					// both are excluded from the other count further down.
					drNew["OneStruct"] = drs.Length;
					drs = dsData.Tables["tbRegThing"].Select("RegEngineerTypeNum='022'");// 二级注册结构工程师
					drNew["TwoStruct"] = drs.Length;
					drs = dsData.Tables["tbRegThing"].Select("RegEngineerTypeNum='030'");//岩土工程师
					drNew["Rock"] = drs.Length;
					// From a state year of 2011 onward the equipment, electrical and chemical
					// certificate groups get their own columns. For earlier years those columns
					// keep their incoming or zero values.
					if (Convert.ToDateTime(strStateDate).Year >= 2011)
					{
						// One column collects four codes, so a person holding two of these
						// certificates adds 2 to this figure.
						drs = dsData.Tables["tbRegThing"].Select("RegEngineerTypeNum in ('071','522','523','524')");
						drNew["EquipEngineerCount"] = drs.Length;//注册设备工程师

						// Three codes share this column, counted in the same row-by-row way as the
						// equipment group.
						drs = dsData.Tables["tbRegThing"].Select("RegEngineerTypeNum in ('041','520','521')");
						drNew["ElecEngineerCount"] = drs.Length;//注册电气工程师
						// A single-code count, only written when the state year is 2011 or later.
						drs = dsData.Tables["tbRegThing"].Select("RegEngineerTypeNum='061'");
						drNew["ChemEngineerCount"] = drs.Length;//注册化工工程师
					}
					drs = dsData.Tables["tbRegThing"].Select("RegEngineerTypeNum='221'");
					// These four single-code counts are written whatever the state year is.
					drNew["LayoutEngineerCount"] = drs.Length;//注册测绘工程师
					drs = dsData.Tables["tbRegThing"].Select("RegEngineerTypeNum='201'");
					drNew["BuildingEngineerCount"] = drs.Length;//注册建造师
					drs = dsData.Tables["tbRegThing"].Select("RegEngineerTypeNum='211'");
					drNew["HavenEngineerCount"] = drs.Length;//注册城市规划师
					drs = dsData.Tables["tbRegThing"].Select("RegEngineerTypeNum='231'");//中级注册造价工程师
					// Codes 231 and 232 fill separate columns, so each grade is counted on its
					// own.
					drNew["AConstruct"] = drs.Length;
					drs = dsData.Tables["tbRegThing"].Select("RegEngineerTypeNum='232'"); // 初级注册造价工程师
					drNew["BConstruct"] = drs.Length;
					// Convert.ToDateTime parses the raw strStateDate again, with the same culture
					// rules as the earlier parses.
					if (Convert.ToDateTime(strStateDate).Year >= 2011)
					{

						// From 2011 on, the codes that now have their own columns are taken out of
						// the "other" count, so each certificate is counted in only one category.
						// The pre-2011 list keeps them in "other".
						drs = dsData.Tables["tbRegThing"].Select("RegEngineerTypeNum not in ('011','012','021','022','030','221','201','211','231','232','600','061','071','041','520','521','522','523','524')");
					}
					else
					{
						// The pre-2011 exclusion list has no equipment, electrical or chemical
						// codes, so those certificates fall into the other count.
						drs = dsData.Tables["tbRegThing"].Select("RegEngineerTypeNum not in ('011','012','021','022','030','221','201','211','231','232','600')"); //持有执业资格证书的其他人员数
					}
					// Whichever list was chosen, certificates excluded from it are counted
					// elsewhere or, for code 600, not at all.
					drNew["OtherRegengineer"] = drs.Length;
					// This is the number of staff engaged on the state date, taken from the
					// tbUserInfo query with its three WorkThingNum values.
					drNew["TotalPeopleCount"] = dsData.Tables["tbUserInfo"].Rows.Count;  //本月月末全部职工数
					// For upload type 2 the production-line headcount is not overwritten and keeps
					// the client's value.
					if (nUpFileType != 2)
						drNew["ProducePeopleCount"] = dsData.Tables["tbUserInfo"].Rows.Count;   //本月月末第一生产线人数
					// Counts the staff that the engagement query returned: open-ended engagements,
					// or ones lasting at least 365 days.
					drNew["EngagePeopleCount"] = dsData.Tables["tbUserInfoEngage"].Rows.Count;  //本月月末有执业资格考试资质人数
					//本月技术职称人数
					drs = dsData.Tables["tbUserInfo"].Select("TECHTITLENUM is not NULL");
					// Staff with any title number; the same array drives the age count below and
					// fills two columns with one figure.
					drNew["TechPeopleCount"] = drs.Length;
					// The same count as TechPeopleCount, written to a second column.
					drNew["TechnicalPerson"] = drs.Length;  //有职称人员数

					// Counts titled staff who count under the age rule below; staff without a
					// birthday are never counted.
					int i60 = 0;
					foreach (DataRow dr in drs)
					{
						// Staff without a birthday are skipped, so they never count toward the age
						// figure.
						if (dr["Birthday"] == System.DBNull.Value)
						{
							continue;
						}
						// DateTime.Parse reads the birthday through its text form, under the
						// current culture's rules.
						DateTime Birthday = DateTime.Parse(dr["Birthday"].ToString());
						// Age is measured against the current clock, not the state date. A person
						// counts while their 60th birthday is today or later. For example, someone
						// born 59 years and 11 months ago counts, while someone who turned 60 last
						// week does not.
						if (Birthday.AddYears(60) >= System.DateTime.Now)
						{
							i60 += 1;
						}

					}
					// Stored as a plain count, unrounded, like the other headcounts.
					drNew["SixtyYearTechnicalPerson"] = i60;

					//高级职称人数
					drs = dsData.Tables["tbUserInfo"].Select("TECHTITLENUM is not NULL and (TechTitleLevel=1 or TechTitleLevel=2)");
					// Levels 1 and 2 share one column; the TechTitleLevel values come from the
					// left-joined title table.
					drNew["HighPlace"] = drs.Length;
					//中级职称人
					drs = dsData.Tables["tbUserInfo"].Select("TECHTITLENUM is not NULL and TechTitleLevel=3");
					// Level 3 only.
					drNew["MiddlePlace"] = drs.Length;
					//初级职称人数
					drs = dsData.Tables["tbUserInfo"].Select("TECHTITLENUM is not NULL and (TechTitleLevel=4 or TechTitleLevel=5)");
					// Levels 4 and 5 share one column. A titled person with a level outside 1 to
					// 5, or none, is counted in no band.
					drNew["BasicPlace"] = drs.Length;
					// Commits every change made since BeginEdit in one step.
					drNew.EndEdit();
				}
			}
			else if (SRType == 2) //经营规模  theSReport
			{
				//客户端传过来的dataset中，已经有一行数据
				drDesOperation = dsSRData.Tables["tbSROperation"].Select("SRRecTypeNum=1");  //经营和科技
				if (drDesOperation != null && drDesOperation.Length > 0)
				{
					drNew = drDesOperation[0];
					drNew.BeginEdit();
					// The same zero-fill as the staff branch; the running totals below depend on
					// it.
					foreach (DataColumn drCurrent in dsSRData.Tables["tbSROperation"].Columns)
					{
						if (drCurrent.DataType == typeof(int) || drCurrent.DataType == typeof(long) || drCurrent.DataType == typeof(float) || drCurrent.DataType == typeof(double) || drCurrent.DataType == typeof(Decimal) || drCurrent.DataType == typeof(System.Single) || drCurrent.DataType == typeof(Int16))
						{
							if (drNew[drCurrent.ColumnName] == System.DBNull.Value)
							{
								drNew[drCurrent.ColumnName] = 0;
							}
						}
					}
					// Both accumulators are reset here because they may still hold values from an
					// earlier block of this call.
					dfvalue = 0;
					dfvalue2 = 0;
					//大于600外部承包工程项目
					drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum>='600' and DWorkPhaseNum<'700'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					// Every money figure is rounded to 2 decimals when it is stored.
					drNew["FinishExternalBargainAmount"] = System.Math.Round(dfvalue, 2);
					// Reset before the next group, so each column holds only the sum of its own
					// codes.
					dfvalue = 0;
					//其中：参与境外承包业务情况
					drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='610' or DWorkPhaseNum='620' or DWorkPhaseNum='630'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["OutContractAmount"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//工程咨询形成投资
					drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='200' or DWorkPhaseNum='210' or DWorkPhaseNum='220' or DWorkPhaseNum='230' or DWorkPhaseNum='240'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["EconBargainAmount"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//勘察设计	DesingBargainAmount =SUM(300设计 100 300)+同类“特种设计”、“初步设计”。。
					drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='100' or DWorkPhaseNum='300' or (DWorkPhaseNum>'310' and DWorkPhaseNum<'320') ");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["DesingBargainAmount"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//不同类专项设计
					drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='361' or DWorkPhaseNum='362' or DWorkPhaseNum='363' or DWorkPhaseNum='364'");
					foreach (DataRow dr in drs)
					{
						// For the 361-364 codes the special design charge is added, not the
						// completed contract amount.
						if (dr["SpecDesignCharge"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["SpecDesignCharge"].ToString());
					}
					// This is a running total. The stored, already rounded value is read back and
					// the next part is added, so DesingBargainAmount is the sum of the base design
					// group, codes 361-364, codes 351-359 and the code 700 design charge.
					// Reordering these blocks is harmless, but skipping the zero-fill pass would
					// make the read-back throw.
					drNew["DesingBargainAmount"] = System.Math.Round(double.Parse(drNew["DesingBargainAmount"].ToString()) + dfvalue, 2);
					dfvalue = 0;
					//专项设计
					drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum>'350' and DWorkPhaseNum<'360'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["DesingBargainAmount"] = System.Math.Round(double.Parse(drNew["DesingBargainAmount"].ToString()) + dfvalue, 2);
					// SpecDesignBargainAmount holds only the 351-359 part that was just added to
					// the total.
					drNew["SpecDesignBargainAmount"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//其中：合同设计费
					drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='700'");
					foreach (DataRow dr in drs)
					{
						if (dr["SpecDesignCharge"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["SpecDesignCharge"].ToString());
					}
					drNew["DesingBargainAmount"] = System.Math.Round(double.Parse(drNew["DesingBargainAmount"].ToString()) + dfvalue, 2);
					// For code 700 only its design fee goes into the design total, and the same
					// figure is stored separately as ContractDesign.
					drNew["ContractDesign"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					dfvalue2 = 0;
					//其中：	可行性研究费392
					drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='312'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishInvest"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishInvest"].ToString());
						if (dr["BuildArea"] != System.DBNull.Value)
							dfvalue2 = dfvalue2 + double.Parse(dr["BuildArea"].ToString()) / 10000;
					}
					// Rounding each sum once, after the loop, keeps per-row rounding out of the
					// total.
					drNew["PrepDesignInvest"] = System.Math.Round(dfvalue, 2);
					// For example, areas of 25000 and 5000 add 2.5 and 0.5, so 3 is stored.
					drNew["PrepDesignArea"] = System.Math.Round(dfvalue2, 2);
					dfvalue = 0;
					dfvalue2 = 0;
					//其中：施工图设计费 393 ~ 其中：施工图设计费（注释）
					drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='313'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishInvest"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishInvest"].ToString());
						if (dr["BuildArea"] != System.DBNull.Value)
							dfvalue2 = dfvalue2 + double.Parse(dr["BuildArea"].ToString()) / 10000;
					}
					drNew["ShopDrawingInvest"] = System.Math.Round(dfvalue, 2);
					drNew["ShopDrawingArea"] = System.Math.Round(dfvalue2, 2);
					dfvalue = 0;
					//水文工程  900 500 400 包含水文工程监理
					drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='500' or DWorkPhaseNum='900' or (DWorkPhaseNum>='400' and DWorkPhaseNum<'500') or DWorkPhaseNum='710'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["Water"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//其中：工程地质勘察费
					drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='400' or DWorkPhaseNum='401'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["ReferContract"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//其中：工程监测费
					drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='500'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["WatchContract"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//其中：水文工程、水资源咨询
					drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='710'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["ObjectBargainAmount"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//协同工作，包含水利设计
					drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='410' or DWorkPhaseNum='420'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["Scale"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//工程测量	DesingBargainAmount = SUM(DWorkPhaseNum=250)
					drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='250'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					// Terra starts with the survey amount (code 250) and is then increased step by
					// step by the contracting and special-design blocks below. EarthBargainAmount
					// keeps only the survey part.
					drNew["Terra"] = System.Math.Round(dfvalue, 2);
					drNew["EarthBargainAmount"] = System.Math.Round(dfvalue, 2);//备用
					dfvalue = 0;
					//工程总承包合同
					drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='800' or DWorkPhaseNum='830' or DWorkPhaseNum='700' or DWorkPhaseNum='720'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["Terra"] = System.Math.Round(double.Parse(drNew["Terra"].ToString()) + dfvalue, 2);
					// ContractContract starts from this group alone and is increased by the
					// overseas net figure below.
					drNew["ContractContract"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					dfvalue2 = 0;
					//其中：参与境外工程总承包业务情况
					drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='810' or DWorkPhaseNum='820'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
						if (dr["SpecDesignCharge"] != System.DBNull.Value)
							dfvalue2 = dfvalue2 + double.Parse(dr["SpecDesignCharge"].ToString());
					}
					// For overseas contracting (810, 820) the design charge is taken off the
					// completed amount before it is added, so the net figure goes into both Terra
					// and ContractContract. For example, 100 completed with 30 design charge adds
					// 70.
					drNew["Terra"] = System.Math.Round(double.Parse(drNew["Terra"].ToString()) + dfvalue - dfvalue2, 2);
					// This reads back the value stored just above, so these two lines must stay in
					// this order.
					drNew["ContractContract"] = System.Math.Round(double.Parse(drNew["ContractContract"].ToString()) + dfvalue - dfvalue2, 2);
					dfvalue = 0;
					dfvalue2 = 0;
					//其他专项
					drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum>'350' and DWorkPhaseNum<'360'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
						if (dr["SpecDesignCharge"] != System.DBNull.Value)
							dfvalue2 = dfvalue2 + double.Parse(dr["SpecDesignCharge"].ToString());
					}
					// The 351-359 net figure is added to Terra as well, even though the gross
					// 351-359 amount was already counted in DesingBargainAmount above.
					drNew["Terra"] = System.Math.Round(double.Parse(drNew["Terra"].ToString()) + dfvalue - dfvalue2, 2);
					// Stored as the net figure; for example, 80 completed with 20 charge gives 20
					// added to Terra and 60 stored here.
					drNew["OtherBargainAmount"] = System.Math.Round(dfvalue - dfvalue2, 2);


					// Commits the year-to-date figures before the optional quarter section reopens
					// the same row.
					drNew.EndEdit();
				}
				//重庆填报表格
				if (nUpFileType == 7)
				{
					// This section uses tbOpInfoDetail2, which holds only the quarter ending at
					// the state month. It writes into the same row that the year-to-date figures
					// were just written to.
					drNew.BeginEdit();
					dfvalue = 0;
					//大于600外部承包工程项目
					drs = dsData.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum>='600' and DWorkPhaseNum<'700'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["ReportExternalBargainAmount"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//重庆地区工程咨询形成投资
					drs = dsData.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='200' or DWorkPhaseNum='210' or DWorkPhaseNum='220' or DWorkPhaseNum='230' or DWorkPhaseNum='240'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["ReportEconBargainAmount"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//重庆地区勘察设计	DesingBargainAmount =SUM(300设计 100 300)+同类“特种设计”、“初步设计”。。
					drs = dsData.Tables["tbOpInfoDetail2"].Select("(DWorkPhaseNum='100') or (DWorkPhaseNum='300') or (DWorkPhaseNum>='310' and DWorkPhaseNum<'320') or (DWorkPhaseNum>'350' and DWorkPhaseNum<'360')");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["ReportDesignBargainAmount"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//重庆地区其中：合同设计费
					drs = dsData.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='700'");
					foreach (DataRow dr in drs)
					{
						if (dr["SpecDesignCharge"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["SpecDesignCharge"].ToString());
					}
					// Reads back the quarter total stored just above before adding; the zero-fill
					// earlier keeps this parse from meeting DBNull.
					drNew["ReportDesignBargainAmount"] = System.Math.Round(double.Parse(drNew["ReportDesignBargainAmount"].ToString()) + dfvalue, 2);
					dfvalue = 0;
					//重庆地区不同类专项设计
					drs = dsData.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='361' or DWorkPhaseNum='362' or DWorkPhaseNum='363' or DWorkPhaseNum='364'");
					foreach (DataRow dr in drs)
					{
						if (dr["SpecDesignCharge"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["SpecDesignCharge"].ToString());
					}
					drNew["ReportDesignBargainAmount"] = System.Math.Round(double.Parse(drNew["ReportDesignBargainAmount"].ToString()) + dfvalue, 2);
					dfvalue = 0;

					//重庆地区技术服务合同额
					drs = dsData.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='500' or DWorkPhaseNum='900' or (DWorkPhaseNum>='400' and DWorkPhaseNum<'500') or DWorkPhaseNum='710'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["ReportTechServiceAmount"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//重庆地区工程测量合同额
					drs = dsData.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='250'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["ReportContractBargainAmount"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//重庆地区工程总承包合同
					drs = dsData.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='800' or DWorkPhaseNum='830' or DWorkPhaseNum='700' or DWorkPhaseNum='720'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					// Read-back of the value stored just above; the order of these steps matters.
					drNew["ReportContractBargainAmount"] = System.Math.Round(double.Parse(drNew["ReportContractBargainAmount"].ToString()) + dfvalue, 2);
					dfvalue = 0;
					dfvalue2 = 0;
					//重庆地区其中：参与境外工程总承包业务情况
					drs = dsData.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='810' or DWorkPhaseNum='820'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
						if (dr["SpecDesignCharge"] != System.DBNull.Value)
							dfvalue2 = dfvalue2 + double.Parse(dr["SpecDesignCharge"].ToString());
					}
					// For example, 100 completed with 30 charge adds 70.
					drNew["ReportContractBargainAmount"] = System.Math.Round(double.Parse(drNew["ReportContractBargainAmount"].ToString()) + dfvalue - dfvalue2, 2);

					dfvalue = 0;
					dfvalue2 = 0;
					//重庆地区其他专项
					drs = dsData.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum>'350' and DWorkPhaseNum<'360'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
						if (dr["SpecDesignCharge"] != System.DBNull.Value)
							dfvalue2 = dfvalue2 + double.Parse(dr["SpecDesignCharge"].ToString());
					}
					// This is the last step of the quarter section; the edit is committed right
					// after.
					drNew["ReportContractBargainAmount"] = System.Math.Round(double.Parse(drNew["ReportContractBargainAmount"].ToString()) + dfvalue - dfvalue2, 2);
					drNew.EndEdit();
				}
			}
			else	if (SRType == 3) //工程咨询增加计划所需字段
			{
				//客户端传过来的dataset中，已经有一行数据
				drDesOperation = dsSRData.Tables["tbSROperation"].Select("SRRecTypeNum=3");  //经营和科技
				// Type 3 reads tbOpInfoDetailZH, the year-to-date work where ARMYINNEROP=1; all
				// other branches use projects where it is null or 0.
				if (drDesOperation != null && drDesOperation.Length > 0)
				{
					drNew = drDesOperation[0];
					drNew.BeginEdit();
					// The same zero-fill as the other branches, applied to this row.
					foreach (DataColumn drCurrent in dsSRData.Tables["tbSROperation"].Columns)
					{
						if (drCurrent.DataType == typeof(int) || drCurrent.DataType == typeof(long) || drCurrent.DataType == typeof(float) || drCurrent.DataType == typeof(double) || drCurrent.DataType == typeof(Decimal) || drCurrent.DataType == typeof(System.Single) || drCurrent.DataType == typeof(Int16))
						{
							if (drNew[drCurrent.ColumnName] == System.DBNull.Value)
							{
								drNew[drCurrent.ColumnName] = 0;
							}
						}
					}
					dfvalue = 0;
					dfvalue2 = 0;
					//大于600外部承包工程项目
					drs = dsData.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum>='600' and DWorkPhaseNum<'700'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["FinishExternalBargainAmount"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//其中：参与境外承包业务情况
					drs = dsData.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='610' or DWorkPhaseNum='620' or DWorkPhaseNum='630'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["OutContractAmount"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//工程咨询形成投资
					drs = dsData.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='200' or DWorkPhaseNum='210' or DWorkPhaseNum='220' or DWorkPhaseNum='230' or DWorkPhaseNum='240'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["EconBargainAmount"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//勘察设计	DesingBargainAmount =SUM(300设计 100 300)+同类“特种设计”、“初步设计”。。
					drs = dsData.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='100' or DWorkPhaseNum='300' or (DWorkPhaseNum>='310' and DWorkPhaseNum<'320')");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["DesingBargainAmount"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//专项设计
					drs = dsData.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum>'350' and DWorkPhaseNum<'360'");
					foreach (DataRow dr in drs)
					{
						// In this branch the 351-359 part adds the special design charge, not the
						// completed amount.
						if (dr["SpecDesignCharge"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["SpecDesignCharge"].ToString());
					}
					drNew["DesingBargainAmount"] = System.Math.Round(double.Parse(drNew["DesingBargainAmount"].ToString()) + dfvalue, 2);
					// Holds the 351-359 design charges that were just added to the design total.
					drNew["SpecDesignBargainAmount"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//境外工程总承包中的设计费
					drs = dsData.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='810' or DWorkPhaseNum='820'");
					foreach (DataRow dr in drs)
					{
						if (dr["SpecDesignCharge"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["SpecDesignCharge"].ToString());
					}
					// Read-back-and-add, like the other running totals; it relies on the
					// zero-fill.
					drNew["DesingBargainAmount"] = System.Math.Round(double.Parse(drNew["DesingBargainAmount"].ToString()) + dfvalue, 2);
					dfvalue = 0;
					dfvalue2 = 0;
					//其中：	可行性研究费392
					drs = dsData.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='312'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishInvest"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishInvest"].ToString());
						if (dr["BuildArea"] != System.DBNull.Value)
							dfvalue2 = dfvalue2 + double.Parse(dr["BuildArea"].ToString()) / 10000;
					}
					drNew["PrepDesignInvest"] = System.Math.Round(dfvalue, 2);
					drNew["PrepDesignArea"] = System.Math.Round(dfvalue2, 2);
					dfvalue = 0;
					dfvalue2 = 0;
					//其中：施工图设计费 393 ~ 其中：施工图设计费（注释）
					drs = dsData.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='313'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishInvest"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishInvest"].ToString());
						if (dr["BuildArea"] != System.DBNull.Value)
							dfvalue2 = dfvalue2 + double.Parse(dr["BuildArea"].ToString()) / 10000;
					}
					drNew["ShopDrawingInvest"] = System.Math.Round(dfvalue, 2);
					drNew["ShopDrawingArea"] = System.Math.Round(dfvalue2, 2);
					dfvalue = 0;
					//水文工程  900 500 400 包含水文工程监理
					drs = dsData.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='500' or DWorkPhaseNum='900' or (DWorkPhaseNum>='400' and DWorkPhaseNum<'500') or DWorkPhaseNum='710'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["Water"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//其中：工程地质勘察费
					drs = dsData.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='400' or DWorkPhaseNum='401'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["ReferContract"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//其中：工程监测费
					drs = dsData.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='500'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["WatchContract"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//其中：水文工程、水资源咨询
					drs = dsData.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='710'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["ObjectBargainAmount"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//协同工作，包含水利设计
					drs = dsData.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='410' or DWorkPhaseNum='420'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["Scale"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//工程测量	DesingBargainAmount = SUM(DWorkPhaseNum=250)
					drs = dsData.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='250'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["Terra"] = System.Math.Round(dfvalue, 2);
					drNew["EarthBargainAmount"] = System.Math.Round(dfvalue, 2);//备用
					dfvalue = 0;
					//工程总承包合同
					drs = dsData.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='800' or DWorkPhaseNum='830' or DWorkPhaseNum='700' or DWorkPhaseNum='720'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["Terra"] = System.Math.Round(double.Parse(drNew["Terra"].ToString()) + dfvalue, 2);
					drNew["ContractContract"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					dfvalue2 = 0;
					//其中：参与境外工程总承包业务情况
					drs = dsData.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='810' or DWorkPhaseNum='820'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
						if (dr["SpecDesignCharge"] != System.DBNull.Value)
							dfvalue2 = dfvalue2 + double.Parse(dr["SpecDesignCharge"].ToString());
					}
					// Terra and ContractContract both read their stored values back, so these
					// lines must follow the assignments above.
					drNew["Terra"] = System.Math.Round(double.Parse(drNew["Terra"].ToString()) + dfvalue - dfvalue2, 2);
					drNew["ContractContract"] = System.Math.Round(double.Parse(drNew["ContractContract"].ToString()) + dfvalue - dfvalue2, 2);
					dfvalue = 0;
					dfvalue2 = 0;
					//其他专项
					drs = dsData.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum>'350' and DWorkPhaseNum<'360'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
						if (dr["SpecDesignCharge"] != System.DBNull.Value)
							dfvalue2 = dfvalue2 + double.Parse(dr["SpecDesignCharge"].ToString());
					}
					drNew["Terra"] = System.Math.Round(double.Parse(drNew["Terra"].ToString()) + dfvalue - dfvalue2, 2);
					// Stores only the net value added to Terra in the line above.
					drNew["OtherBargainAmount"] = System.Math.Round(dfvalue - dfvalue2, 2);


					drNew.EndEdit();
				}
			}
			else	if (SRType == 4) //科技成果专利成果增加计划所需字段
			{
				//客户端传过来的dataset中，已经有一行数据
				drDesOperation = dsSRData.Tables["tbSROperation"].Select("SRRecTypeNum=1");  //经营和科技
				// SRType 4 shares the SRRecTypeNum=1 row with SRType 2 but writes only the count
				// columns below.
				if (drDesOperation != null && drDesOperation.Length > 0)
				{
					drNew = drDesOperation[0];
					drNew.BeginEdit();
					// Count(*) always returns one row. The null and DBNull guard only keeps the
					// incoming value if a provider returns nothing.
					belralinCommand.CommandText = String.Format("Select Count(*) from tbTechFruit Where TechFruitTypeNum='001' and (EDate is NULL or EDate>='{0}')", strSqlStateDate);
					// Patents still valid on the state date: EDate is either open or not before
					// it.
					varObj = belralinCommand.ExecuteScalar();
					// The scalar object is stored as returned, without conversion, into the Patent
					// column.
					if (varObj != null && varObj != System.DBNull.Value)
						drNew["Patent"] = varObj;
					if (m_UserInfo.DataType == DatabaseType.SQLite)
					{
						// Counts patents issued in the state year. Placeholder {0} is the year and
						// {1} the escaped state date; for SQLite the year is compared as text.
						belralinCommand.CommandText = String.Format("Select Count(*) from tbTechFruit Where (EDate is NULL or EDate>='{1}') and TechFruitTypeNum='001' and strftime('%Y',PutoutDate)='{0}'", Convert.ToDateTime(strStateDate).Year.ToString(), strSqlStateDate);
					}
					else
					{
						// The MSSQL form compares YEAR(PutoutDate) with the year as a number,
						// written unquoted.
						belralinCommand.CommandText = String.Format("Select Count(*) from tbTechFruit Where (EDate is NULL or EDate>='{1}') and TechFruitTypeNum='001' and YEAR(PutoutDate)={0}", Convert.ToDateTime(strStateDate).Year.ToString(), strSqlStateDate);
					}
					varObj = belralinCommand.ExecuteScalar();
					// Unlike the guarded counts, this value is parsed directly, so it relies on
					// the count coming back as a number.
					drNew["EnterpriseNewPatent"] = int.Parse(varObj.ToString());
					// Type 002 records still valid on the state date, counted the same way as type
					// 001.
					belralinCommand.CommandText = String.Format("Select Count(*) from tbTechFruit Where TechFruitTypeNum='002' and (EDate is NULL or EDate>='{0}')", strSqlStateDate);
					varObj = belralinCommand.ExecuteScalar();
					if (varObj != null && varObj != System.DBNull.Value)
						drNew["OwnTech"] = varObj;
					if (m_UserInfo.DataType == DatabaseType.SQLite)
					{
						belralinCommand.CommandText = String.Format("Select Count(*) from tbTechFruit Where (EDate is NULL or EDate>='{1}') and TechFruitTypeNum='002' and strftime('%Y',PutoutDate)='{0}'", Convert.ToDateTime(strStateDate).Year.ToString(), strSqlStateDate);
					}
					else
					{
						// The same year rule as the SQLite form, for type 002.
						belralinCommand.CommandText = String.Format("Select Count(*) from tbTechFruit Where (EDate is NULL or EDate>='{1}') and TechFruitTypeNum='002' and YEAR(PutoutDate)={0}", Convert.ToDateTime(strStateDate).Year.ToString(), strSqlStateDate);
					}
					varObj = belralinCommand.ExecuteScalar();
					// Parsed like EnterpriseNewPatent, with no null guard.
					drNew["NewProTechnologyEnterprises"] = int.Parse(varObj.ToString());
					// PRISEDATE < the day after the state date, so awards dated at any time on the
					// state day itself still count, even when the column carries a time part.
					belralinCommand.CommandText = String.Format("Select Count(*) from tbPriseInfo Where (PriseTypeNum='001' or PriseTypeNum='002') and PRISEDATE is NOT NULL and PRISEDATE<'{0}'", Convert.ToDateTime(strStateDate).AddDays(1).ToString("yyyy-MM-dd"));
					varObj = belralinCommand.ExecuteScalar();
					if (varObj != null && varObj != System.DBNull.Value)
						drNew["ReconBargain"] = varObj;
					// Type 001 only, a part of the count above that took 001 and 002.
					belralinCommand.CommandText = String.Format("Select Count(*) from tbPriseInfo Where PriseTypeNum='001' and PRISEDATE is NOT NULL and PRISEDATE<'{0}'", Convert.ToDateTime(strStateDate).AddDays(1).ToString("yyyy-MM-dd"));
					varObj = belralinCommand.ExecuteScalar();
					if (varObj != null && varObj != System.DBNull.Value)
						drNew["ScaleReports"] = varObj;
					// Type 004 records published before the day after the state date.
					belralinCommand.CommandText = String.Format("Select Count(*) from tbTechFruit Where TechFruitTypeNum='004' and PutOutDate is NOT NULL and PutOutDate<'{0}'", Convert.ToDateTime(strStateDate).AddDays(1).ToString("yyyy-MM-dd"));
					varObj = belralinCommand.ExecuteScalar();
					if (varObj != null && varObj != System.DBNull.Value)
						drNew["TerraReports"] = varObj;
					// The DESIGNLEVEL literal must match the stored text exactly; the comparison
					// is case- and character-exact.
					belralinCommand.CommandText = String.Format("Select Count(*) from tbTechFruit Where TechFruitTypeNum='004' and DESIGNLEVEL='国家级' and PutOutDate is NOT NULL and PutOutDate<'{0}'", Convert.ToDateTime(strStateDate).AddDays(1).ToString("yyyy-MM-dd"));
					varObj = belralinCommand.ExecuteScalar();
					if (varObj != null && varObj != System.DBNull.Value)
						drNew["WaterReports"] = varObj;
					// Type 005 records, with the same date cut-off.
					belralinCommand.CommandText = String.Format("Select Count(*) from tbTechFruit Where TechFruitTypeNum='005' and PutOutDate is NOT NULL and PutOutDate<'{0}'", Convert.ToDateTime(strStateDate).AddDays(1).ToString("yyyy-MM-dd"));
					varObj = belralinCommand.ExecuteScalar();
					if (varObj != null && varObj != System.DBNull.Value)
						drNew["ObjectReports"] = varObj;
					// The type 005 records that also carry the exact DESIGNLEVEL text.
					belralinCommand.CommandText = String.Format("Select Count(*) from tbTechFruit Where TechFruitTypeNum='005' and DESIGNLEVEL='国家级' and PutOutDate is NOT NULL and PutOutDate<'{0}'", Convert.ToDateTime(strStateDate).AddDays(1).ToString("yyyy-MM-dd"));
					varObj = belralinCommand.ExecuteScalar();
					if (varObj != null && varObj != System.DBNull.Value)
						drNew["EarthBargain"] = varObj;
					drNew.EndEdit();
				}
			}
			else if (SRType == 5)				//theSRChongQingMonth 重庆地区月度上报表格
			{
				//客户端传过来的dataset中，已经有一行数据
				drNew = dsSRData.Tables["tbSRChongQingMonth"].Rows[0];	 
				drNew.BeginEdit();
				// The same zero-fill of numeric DBNull columns, applied to the month table.
				foreach (DataColumn drCurrent in dsSRData.Tables["tbSRChongQingMonth"].Columns)
				{
					if (drCurrent.DataType == typeof(int) || drCurrent.DataType == typeof(long) || drCurrent.DataType == typeof(float) || drCurrent.DataType == typeof(double) || drCurrent.DataType == typeof(Decimal) || drCurrent.DataType == typeof(System.Single) || drCurrent.DataType == typeof(Int16))
					{
						if (drNew[drCurrent.ColumnName] == System.DBNull.Value)
						{
							drNew[drCurrent.ColumnName] = 0;
						}
					}
				}
				// Headcounts here come from the same staff queries as type 1, so both reports
				// agree for one state date.
				drNew["TotalPeopleCount"] = dsData.Tables["tbUserInfo"].Rows.Count;  //本月月末全部职工数
				//本月技术职称人数
				drs = dsData.Tables["tbUserInfo"].Select("TECHTITLENUM is not NULL");
				// Every person with a title number, whatever their level.
				drNew["TechPeopleCount"] = drs.Length;
				//高级职称人数
				drs = dsData.Tables["tbUserInfo"].Select("TECHTITLENUM is not NULL and (TechTitleLevel=1 or TechTitleLevel=2)");
				// Levels 1 and 2 only; this branch writes no middle or basic counts.
				drNew["HighPlace"] = drs.Length;

				dfvalue = 0;
				dfvalue2 = 0;
				//大于600外部承包工程项目

				drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum>='600' and DWorkPhaseNum<'700'");
				foreach (DataRow dr in drs)
				{
					if (dr["FinishBargainAmount"] != System.DBNull.Value)
						dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
				}
				drNew["ExternalProjectAmount"] = System.Math.Round(dfvalue, 2);
				dfvalue = 0;
				//工程咨询形成投资
				drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='200' or DWorkPhaseNum='210' or DWorkPhaseNum='220' or DWorkPhaseNum='230' or DWorkPhaseNum='240'");
				foreach (DataRow dr in drs)
				{
					if (dr["FinishBargainAmount"] != System.DBNull.Value)
						dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
				}
				drNew["EconBargainAmount"] = System.Math.Round(dfvalue, 2);
				dfvalue = 0;
				//勘察设计
				drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='100' or DWorkPhaseNum='300' or (DWorkPhaseNum>='310' and DWorkPhaseNum<'320')");
				foreach (DataRow dr in drs)
				{
					if (dr["FinishBargainAmount"] != System.DBNull.Value)
						dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
				}
				drNew["DesingBargainAmount"] = System.Math.Round(dfvalue, 2);
				dfvalue = 0;
				//报表上报

				drs = dsData.Tables["tbOpInfoDetail3"].Select("DWorkPhaseNum>='600' and DWorkPhaseNum<'700'");
				foreach (DataRow dr in drs)
				{
					if (dr["FinishBargainAmount"] != System.DBNull.Value)
						dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
				}
				drNew["ReportExternalProjectAmount"] = System.Math.Round(dfvalue, 2);
				dfvalue = 0;
				//工程咨询形成投资
				drs = dsData.Tables["tbOpInfoDetail3"].Select("DWorkPhaseNum='200' or DWorkPhaseNum='210' or DWorkPhaseNum='220' or DWorkPhaseNum='230' or DWorkPhaseNum='240'");
				foreach (DataRow dr in drs)
				{
					if (dr["FinishBargainAmount"] != System.DBNull.Value)
						dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
				}
				drNew["ReportEconBargainAmount"] = System.Math.Round(dfvalue, 2);
				dfvalue = 0;
				//勘察设计
				drs = dsData.Tables["tbOpInfoDetail3"].Select("DWorkPhaseNum='100' or DWorkPhaseNum='300' or (DWorkPhaseNum>='310' and DWorkPhaseNum<'320')");
				foreach (DataRow dr in drs)
				{
					if (dr["FinishBargainAmount"] != System.DBNull.Value)
						dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
				}
				drNew["ReportDesingBargainAmount"] = System.Math.Round(dfvalue, 2);

				// No Report column is read back in this branch, so the figures do not depend on
				// the order of these blocks.
				drNew.EndEdit();
			}
			else	if (SRType == 6) //重庆地区年度上报表格 theSRChongQingYear
			{
				//客户端传过来的dataset中，已经有一行数据
				drDesOperation = dsSRData.Tables["tbSROperation"].Select("SRRecTypeNum=1");  //经营和科技
				if (drDesOperation != null && drDesOperation.Length > 0)
				{
					drNew = drDesOperation[0];
					drNew.BeginEdit();
					foreach (DataColumn drCurrent in dsSRData.Tables["tbSROperation"].Columns)
					{
						if (drCurrent.DataType == typeof(int) || drCurrent.DataType == typeof(long) || drCurrent.DataType == typeof(float) || drCurrent.DataType == typeof(double) || drCurrent.DataType == typeof(Decimal) || drCurrent.DataType == typeof(System.Single) || drCurrent.DataType == typeof(Int16))
						{
							if (drNew[drCurrent.ColumnName] == System.DBNull.Value)
							{
								drNew[drCurrent.ColumnName] = 0;
							}
						}
					}
					dfvalue = 0;
					//工程咨询 新签合同额
					drs = dsData.Tables["tbBargain"].Select(" BargainTypeNum='200' or BargainTypeNum='210' or  BargainTypeNum='220' or BargainTypeNum='230' or BargainTypeNum='240'");
					foreach (DataRow dr in drs)
					{
						if (dr["BargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["BargainAmount"].ToString());
					}
					drNew["EngSurveyCombined"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//工程咨询形成投资
					drs = dsData.Tables["tbOpInfoDetail"].Select(" DWorkPhaseNum='200' or DWorkPhaseNum='210' or DWorkPhaseNum='220' or DWorkPhaseNum='230' or DWorkPhaseNum='240'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString().Trim());
					}
					drNew["EconBargainAmount"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//勘察设计 新签合同额
					drs = dsData.Tables["tbBargain"].Select(" BargainTypeNum='100' or BargainTypeNum='300' or BargainTypeNum='301' or BargainTypeNum='321' or BargainTypeNum='329'");
					foreach (DataRow dr in drs)
					{
						if (dr["BargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["BargainAmount"].ToString());
					}
					drNew["EngDesignCombined"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					// For code 700 contracts only the design money is counted toward the survey
					// and design total. The full contract amount is reported separately as
					// NewSigningCombined.
					drs = dsData.Tables["tbBargain"].Select(" BargainTypeNum='700'");
					foreach (DataRow dr in drs)
					{
						if (dr["DesignMoney"] != System.DBNull.Value)	//合同设计费
							dfvalue = dfvalue + double.Parse(dr["DesignMoney"].ToString());
					}
					drNew["EngDesignCombined"] = System.Math.Round(double.Parse(drNew["EngDesignCombined"].ToString()) + dfvalue, 2);
					dfvalue = 0;
					// For codes 361-364 only DesignMoney is added, not the full contract amount.
					drs = dsData.Tables["tbBargain"].Select("BargainTypeNum='361' or BargainTypeNum='362' or BargainTypeNum='363' or BargainTypeNum='364'");
					foreach (DataRow dr in drs)
					{
						if (dr["DesignMoney"] != System.DBNull.Value)	//合同设计费
							dfvalue = dfvalue + double.Parse(dr["DesignMoney"].ToString());
					}
					drNew["EngDesignCombined"] = System.Math.Round(double.Parse(drNew["EngDesignCombined"].ToString()) + dfvalue, 2);
					dfvalue = 0;
					// BargainTypeNum is text too, so '350' to '360' matches 351-359 while the
					// codes stay three-digit.
					drs = dsData.Tables["tbBargain"].Select(" BargainTypeNum > '350' and BargainTypeNum< '360'");
					foreach (DataRow dr in drs)
					{
						if (dr["BargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["BargainAmount"].ToString());
					}
					// After this step EngDesignCombined holds the five base codes plus the 700 and
					// 361-364 design money plus the 351-359 amounts.
					drNew["EngDesignCombined"] = System.Math.Round(double.Parse(drNew["EngDesignCombined"].ToString()) + dfvalue, 2);
					dfvalue = 0;
					//勘察设计 完成投资
					drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='100' or DWorkPhaseNum='300' or (DWorkPhaseNum>'310' and DWorkPhaseNum<'320') ");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["DesingBargainAmount"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//不同类专项设计
					drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='361' or DWorkPhaseNum='362' or DWorkPhaseNum='363' or DWorkPhaseNum='364'");
					foreach (DataRow dr in drs)
					{
						if (dr["SpecDesignCharge"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["SpecDesignCharge"].ToString());
					}
					drNew["DesingBargainAmount"] = System.Math.Round(double.Parse(drNew["DesingBargainAmount"].ToString()) + dfvalue, 2);
					dfvalue = 0;
					//专项设计
					drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum>'350' and DWorkPhaseNum<'360'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["DesingBargainAmount"] = System.Math.Round(double.Parse(drNew["DesingBargainAmount"].ToString()) + dfvalue, 2);
					dfvalue = 0;
					//其中：合同设计费
					drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='700'");
					foreach (DataRow dr in drs)
					{
						if (dr["SpecDesignCharge"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["SpecDesignCharge"].ToString());
					}
					drNew["DesingBargainAmount"] = System.Math.Round(double.Parse(drNew["DesingBargainAmount"].ToString()) + dfvalue, 2);
					dfvalue = 0;
					//工程技术服务合计
					drs = dsData.Tables["tbBargain"].Select(" BargainTypeNum='400' or BargainTypeNum='401' or BargainTypeNum='500' or BargainTypeNum='710' or BargainTypeNum='900' or BargainTypeNum='410' or BargainTypeNum='420'");
					foreach (DataRow dr in drs)
					{
						if (dr["BargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["BargainAmount"].ToString());
					}
					drNew["EngTechnicalCombined"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					// Completed work uses the 400-499 range, unlike the exact code list used for
					// signed contracts.
					drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='500' or DWorkPhaseNum='900' or (DWorkPhaseNum>='400' and DWorkPhaseNum<'500') or DWorkPhaseNum='710'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["Water"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					// The full signed amount of code 700; only its design money went into
					// EngDesignCombined.
					drs = dsData.Tables["tbBargain"].Select(" BargainTypeNum='700'");
					foreach (DataRow dr in drs)
					{
						if (dr["BargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["BargainAmount"].ToString());
					}
					drNew["NewSigningCombined"] = System.Math.Round(dfvalue, 2);  //新签合计
					dfvalue = 0;
					// Completed amount of code 700 alone; this branch adds no other contracting
					// codes to ContractContract.
					drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='700'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["ContractContract"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;


					//其中：”项目所在地为非本省的新签合同额”
					drs = dsData.Tables["tbBargain"].Select("ProjectPlaceNum<>'100'");
					foreach (DataRow dr in drs)
					{
						if (dr["BargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["BargainAmount"].ToString());
					}
					drNew["OverEngNewSigningContracts"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					dfvalue2 = 0;


					//大于600外部承包工程项目
					drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum>='600' and DWorkPhaseNum<'700'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["FinishExternalBargainAmount"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//重庆地区工程咨询新签合同额
					drs = dsData.Tables["tbBargain2"].Select(" BargainTypeNum='200' or BargainTypeNum='210' or BargainTypeNum='220' or BargainTypeNum='230' or BargainTypeNum='240'");
					foreach (DataRow dr in drs)
					{
						if (dr["BargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["BargainAmount"].ToString());
					}
					drNew["ReportEngSurveyCombined"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//重庆地区工程咨询形成投资
					drs = dsData.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='200' or DWorkPhaseNum='210' or DWorkPhaseNum='220' or DWorkPhaseNum='230' or DWorkPhaseNum='240'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["ReportEconBargainAmount"] = System.Math.Round(dfvalue, 2);

					dfvalue = 0;
					//重庆地区勘察设计新签合同额
					drs = dsData.Tables["tbBargain2"].Select(" BargainTypeNum='100' or BargainTypeNum='300' or BargainTypeNum='301' or BargainTypeNum='321' or BargainTypeNum='329' or (BargainTypeNum>'350' and BargainTypeNum<'360')");
					foreach (DataRow dr in drs)
					{
						if (dr["BargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["BargainAmount"].ToString());
					}
					drNew["ReportEngDesignCombined"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					// Adds the quarter design money of code 700 contracts to the Report signed
					// design total.
					drs = dsData.Tables["tbBargain2"].Select("BargainTypeNum='700'");
					foreach (DataRow dr in drs)
					{
						if (dr["DesignMoney"] != System.DBNull.Value)	//合同设计费
							dfvalue = dfvalue + double.Parse(dr["DesignMoney"].ToString());
					}
					drNew["ReportEngDesignCombined"] = System.Math.Round(double.Parse(drNew["ReportEngDesignCombined"].ToString()) + dfvalue, 2);
					dfvalue = 0;
					// Adds the quarter design money of 361-364 contracts.
					drs = dsData.Tables["tbBargain2"].Select("BargainTypeNum='361' or BargainTypeNum='362' or BargainTypeNum='363' or BargainTypeNum='364'");
					foreach (DataRow dr in drs)
					{
						if (dr["DesignMoney"] != System.DBNull.Value)	//合同设计费
							dfvalue = dfvalue + double.Parse(dr["DesignMoney"].ToString());
					}
					drNew["ReportEngDesignCombined"] = System.Math.Round(double.Parse(drNew["ReportEngDesignCombined"].ToString()) + dfvalue, 2);

					dfvalue = 0;
					//重庆地区勘察设计完成投资
					drs = dsData.Tables["tbOpInfoDetail2"].Select("(DWorkPhaseNum='100') or (DWorkPhaseNum='300') or (DWorkPhaseNum>='310' and DWorkPhaseNum<'320') or (DWorkPhaseNum>'350' and DWorkPhaseNum<'360')");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["ReportDesignBargainAmount"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//重庆地区合同设计费
					drs = dsData.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='700'");
					foreach (DataRow dr in drs)
					{
						if (dr["SpecDesignCharge"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["SpecDesignCharge"].ToString());
					}
					drNew["ReportDesignBargainAmount"] = System.Math.Round(double.Parse(drNew["ReportDesignBargainAmount"].ToString()) + dfvalue, 2);
					dfvalue = 0;
					//重庆地区专项设计
					drs = dsData.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='361' or DWorkPhaseNum='362' or DWorkPhaseNum='363' or DWorkPhaseNum='364'");
					foreach (DataRow dr in drs)
					{
						if (dr["SpecDesignCharge"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["SpecDesignCharge"].ToString());
					}
					drNew["ReportDesignBargainAmount"] = System.Math.Round(double.Parse(drNew["ReportDesignBargainAmount"].ToString()) + dfvalue, 2);
					dfvalue = 0;
					//重庆地区工程技术服务合同
					drs = dsData.Tables["tbBargain2"].Select("BargainTypeNum='400' or BargainTypeNum='401' or BargainTypeNum='500' or BargainTypeNum='710' or BargainTypeNum='900' or BargainTypeNum='410' or BargainTypeNum='420'");
					foreach (DataRow dr in drs)
					{
						if (dr["BargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["BargainAmount"].ToString());
					}
					drNew["ReportEngTechnicalCombined"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;


					//重庆地区技术服务合同额
					drs = dsData.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='500' or DWorkPhaseNum='900' or (DWorkPhaseNum>='400' and DWorkPhaseNum<'500') or DWorkPhaseNum='710'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["ReportTechServiceAmount"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//重庆地区工程总承包合同
					drs = dsData.Tables["tbBargain2"].Select("BargainTypeNum='700'");
					foreach (DataRow dr in drs)
					{
						if (dr["BargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["BargainAmount"].ToString());
					}
					drNew["ReportNewSigningCombined"] = System.Math.Round(dfvalue, 2); //工程总承包
					dfvalue = 0;


					//重庆地区工程总承包合同
					drs = dsData.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='700'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["ReportContractBargainAmount"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;

					//其中：”项目所在地为非本省的新签合同额”
					drs = dsData.Tables["tbBargain2"].Select("ProjectPlaceNum='201' or ProjectPlaceNum='202' or ProjectPlaceNum='203' or ProjectPlaceNum='300'");
					foreach (DataRow dr in drs)
					{
						if (dr["BargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["BargainAmount"].ToString());
					}
					drNew["ReportOverEngNewSigningContracts"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;

					//大于600外部承包工程项目
					drs = dsData.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum>='600' and DWorkPhaseNum<'700'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["ReportExternalBargainAmount"] = System.Math.Round(dfvalue, 2);
					drNew.EndEdit();
				}
			}
			else if (SRType == 7)				//年度上报（工程咨询）
			{
				//客户端传过来的dataset中，已经有一行数据
				drDesOperation = dsSRData.Tables["tbSROperation"].Select("SRRecTypeNum=1");
				if (drDesOperation != null && drDesOperation.Length > 0)
				{
					drNew = drDesOperation[0];
					drNew.BeginEdit();
					foreach (DataColumn drCurrent in dsSRData.Tables["tbSROperation"].Columns)
					{
						if (drCurrent.DataType == typeof(int) || drCurrent.DataType == typeof(long) || drCurrent.DataType == typeof(float) || drCurrent.DataType == typeof(double) || drCurrent.DataType == typeof(Decimal) || drCurrent.DataType == typeof(System.Single) || drCurrent.DataType == typeof(Int16))
						{
							if (drNew[drCurrent.ColumnName] == System.DBNull.Value)
							{
								drNew[drCurrent.ColumnName] = 0;
							}
						}
					}
					dfvalue = 0;
					//工程技术服务合计
					drs = dsData.Tables["tbBargain"].Select(" BargainTypeNum='400' or BargainTypeNum='401' or BargainTypeNum='500' or BargainTypeNum='710' or BargainTypeNum='900' or BargainTypeNum='410' or BargainTypeNum='420'");
					foreach (DataRow dr in drs)
					{
						if (dr["BargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["BargainAmount"].ToString());
					}
					drNew["EngTechnicalCombined"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//工程咨询新签合同额
					drs = dsData.Tables["tbBargain"].Select(" BargainTypeNum='400' or BargainTypeNum='401'");
					foreach (DataRow dr in drs)
					{
						if (dr["BargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["BargainAmount"].ToString());
					}
					drNew["EngConsultingNewSigningContracts"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//水文监测 新签合同额
					drs = dsData.Tables["tbBargain"].Select(" BargainTypeNum='500'");
					foreach (DataRow dr in drs)
					{
						if (dr["BargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["BargainAmount"].ToString());
					}
					drNew["EngSupervisionNewSignedContracts"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//水文工程、水资源新签合同额
					drs = dsData.Tables["tbBargain"].Select(" BargainTypeNum='710'");
					foreach (DataRow dr in drs)
					{
						if (dr["BargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["BargainAmount"].ToString());
					}
					drNew["NewSigningManagement"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//工程造价管理与咨询  新签合同额
					drs = dsData.Tables["tbBargain"].Select(" BargainTypeNum='410' or BargainTypeNum='420'");
					foreach (DataRow dr in drs)
					{
						if (dr["BargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["BargainAmount"].ToString());
					}
					drNew["EngCostConsultingNewSigningContracts"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//水文工程、水资源咨询 完成投资
					drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='500' or DWorkPhaseNum='900' or (DWorkPhaseNum>='400' and DWorkPhaseNum<'500') or DWorkPhaseNum='710'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["Water"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//其中：工程地质勘察 完成投资
					drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='400' or DWorkPhaseNum='401'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["ReferContract"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//其中：工程监测 完成投资
					drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='500'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["WatchContract"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//水文工程、水资源管理与监理 完成投资
					drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='710'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["ObjectBargainAmount"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//工程造价管理与咨询 完成投资
					drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='410' or DWorkPhaseNum='420'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["Scale"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//工程总承包新签合同额
					drs = dsData.Tables["tbBargain"].Select(" BargainTypeNum='700'");
					foreach (DataRow dr in drs)
					{
						if (dr["BargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["BargainAmount"].ToString());
					}
					drNew["NewSigningCombined"] = System.Math.Round(dfvalue, 2);  //新签合计
					dfvalue = 0;

					//本省以外的其他地区
					//工程总承包新签合同额
					drs = dsData.Tables["tbBargain"].Select(" BargainTypeNum='700' and  ProjectPlaceNum<>'100'");
					foreach (DataRow dr in drs)
					{
						if (dr["BargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["BargainAmount"].ToString());
					}
					drNew["OverEngGeneralContracting"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//工程总承包合同
					drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='700' or DWorkPhaseNum='670'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["ContractContract"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;

					//已完成境外工程总承包业务情况
					drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='670'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["ComConOverEngContracting"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;

					//其中：”项目所在地为非本省的新签合同额”
					drs = dsData.Tables["tbBargain"].Select("ProjectPlaceNum<>'100'");
					foreach (DataRow dr in drs)
					{
						if (dr["BargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["BargainAmount"].ToString());
					}
					drNew["OverEngNewSigningContracts"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					dfvalue2 = 0;

					//大于600外部承包工程项目
					drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum>='600' and DWorkPhaseNum<'700'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["FinishExternalBargainAmount"] = System.Math.Round(dfvalue, 2);
					drNew.EndEdit();
				}
			}
			else if (SRType == 8)				//theSRChongQingYear
			{
				//客户端传过来的dataset中，已经有一行数据
				drDesOperation = dsSRData.Tables["tbSROperation"].Select("SRRecTypeNum=1");
				if (drDesOperation != null && drDesOperation.Length > 0)
				{
					drNew = drDesOperation[0];
					drNew.BeginEdit();
					foreach (DataColumn drCurrent in dsSRData.Tables["tbSROperation"].Columns)
					{
						if (drCurrent.DataType == typeof(int) || drCurrent.DataType == typeof(long) || drCurrent.DataType == typeof(float) || drCurrent.DataType == typeof(double) || drCurrent.DataType == typeof(Decimal) || drCurrent.DataType == typeof(System.Single) || drCurrent.DataType == typeof(Int16))
						{
							if (drNew[drCurrent.ColumnName] == System.DBNull.Value)
							{
								drNew[drCurrent.ColumnName] = 0;
							}
						}
					}
					dfvalue = 0;
					//工程咨询 新签合同额
					drs = dsData.Tables["tbBargain"].Select(" BargainTypeNum='200' or BargainTypeNum='210' or  BargainTypeNum='220' or BargainTypeNum='230' or BargainTypeNum='240'");
					foreach (DataRow dr in drs)
					{
						if (dr["BargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["BargainAmount"].ToString());
					}
					drNew["EngSurveyCombined"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//工程咨询形成投资
					drs = dsData.Tables["tbOpInfoDetail"].Select(" DWorkPhaseNum='200' or DWorkPhaseNum='210' or DWorkPhaseNum='220' or DWorkPhaseNum='230' or DWorkPhaseNum='240'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString().Trim());
					}
					drNew["EconBargainAmount"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//勘察设计 新签合同额
					drs = dsData.Tables["tbBargain"].Select(" BargainTypeNum='100' or BargainTypeNum='300' or BargainTypeNum='301' or BargainTypeNum='321' or BargainTypeNum='329'");
					foreach (DataRow dr in drs)
					{
						if (dr["BargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["BargainAmount"].ToString());
					}
					drNew["EngDesignCombined"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					// Code 700 contributes only DesignMoney to the signed design total.
					drs = dsData.Tables["tbBargain"].Select(" BargainTypeNum='700'");
					foreach (DataRow dr in drs)
					{
						if (dr["DesignMoney"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["DesignMoney"].ToString());
					}
					drNew["EngDesignCombined"] = System.Math.Round(double.Parse(drNew["EngDesignCombined"].ToString()) + dfvalue, 2);
					// EngGeneralContracting stores only the code 700 design money that was just
					// added to EngDesignCombined.
					drNew["EngGeneralContracting"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					// 361-364 design money added to the signed design total.
					drs = dsData.Tables["tbBargain"].Select("BargainTypeNum='361' or BargainTypeNum='362' or BargainTypeNum='363' or BargainTypeNum='364'");
					foreach (DataRow dr in drs)
					{
						if (dr["DesignMoney"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["DesignMoney"].ToString());
					}
					drNew["EngDesignCombined"] = System.Math.Round(double.Parse(drNew["EngDesignCombined"].ToString()) + dfvalue, 2);
					dfvalue = 0;
					// 351-359 signed amounts in full.
					drs = dsData.Tables["tbBargain"].Select(" BargainTypeNum > '350' and BargainTypeNum< '360'");
					foreach (DataRow dr in drs)
					{
						if (dr["BargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["BargainAmount"].ToString());
					}
					drNew["EngDesignCombined"] = System.Math.Round(double.Parse(drNew["EngDesignCombined"].ToString()) + dfvalue, 2);
					// ContractsSpecialDesign holds only the 351-359 signed amounts included in
					// EngDesignCombined.
					drNew["ContractsSpecialDesign"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//勘察设计 完成投资
					drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='100' or DWorkPhaseNum='300' or (DWorkPhaseNum>'310' and DWorkPhaseNum<'320') ");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["DesingBargainAmount"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					//不同类专项设计
					drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='361' or DWorkPhaseNum='362' or DWorkPhaseNum='363' or DWorkPhaseNum='364'");
					foreach (DataRow dr in drs)
					{
						if (dr["SpecDesignCharge"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["SpecDesignCharge"].ToString());
					}
					drNew["DesingBargainAmount"] = System.Math.Round(double.Parse(drNew["DesingBargainAmount"].ToString()) + dfvalue, 2);
					dfvalue = 0;
					// 351-359 completed amounts; the same figure is stored in
					// SpecDesignBargainAmount.
					drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum>'350' and DWorkPhaseNum<'360'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishBargainAmount"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishBargainAmount"].ToString());
					}
					drNew["DesingBargainAmount"] = System.Math.Round(double.Parse(drNew["DesingBargainAmount"].ToString()) + dfvalue, 2);
					drNew["SpecDesignBargainAmount"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					// Code 700 design charge; it ends the completed design total and is stored as
					// ContractDesign too.
					drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='700'");
					foreach (DataRow dr in drs)
					{
						if (dr["SpecDesignCharge"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["SpecDesignCharge"].ToString());
					}
					drNew["DesingBargainAmount"] = System.Math.Round(double.Parse(drNew["DesingBargainAmount"].ToString()) + dfvalue, 2);
					drNew["ContractDesign"] = System.Math.Round(dfvalue, 2);
					dfvalue = 0;
					dfvalue2 = 0;
					//其中：	可行性研究费392
					drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='312'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishInvest"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishInvest"].ToString());
						if (dr["BuildArea"] != System.DBNull.Value)
							dfvalue2 = dfvalue2 + double.Parse(dr["BuildArea"].ToString()) / 10000;
					}
					drNew["PrepDesignInvest"] = System.Math.Round(dfvalue, 2);
					drNew["PrepDesignArea"] = System.Math.Round(dfvalue2, 2);
					dfvalue = 0;
					dfvalue2 = 0;
					//其中：施工图设计费 393 ~ 其中：施工图设计费（注释）
					drs = dsData.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='313'");
					foreach (DataRow dr in drs)
					{
						if (dr["FinishInvest"] != System.DBNull.Value)
							dfvalue = dfvalue + double.Parse(dr["FinishInvest"].ToString());
						if (dr["BuildArea"] != System.DBNull.Value)
							dfvalue2 = dfvalue2 + double.Parse(dr["BuildArea"].ToString()) / 10000;
					}
					drNew["ShopDrawingInvest"] = System.Math.Round(dfvalue, 2);
					drNew["ShopDrawingArea"] = System.Math.Round(dfvalue2, 2);
					// Commits the row. dsSRData is the ref parameter, so the caller sees the
					// changed row in place.
					drNew.EndEdit();
				}
			}
		}

		/// <summary>
		/// Doubles every single quote so the value can sit inside a '...' SQL literal; for example
		/// a'b becomes a''b. Null comes back as null, and an empty string comes back empty. The
		/// value is not otherwise validated.
		/// </summary>
		private static string EscapeSqlLiteral(string value)
		{
			// A null value passes through unchanged; the Trim checks in the caller touch only the
			// raw strStateNum.
			if (value == null)
				return null;
			// Every quote is doubled, including ones already paired, so x''y becomes x''''y and
			// reads back as x''y inside the literal.
			return value.Replace("'", "''");
		}
		#endregion
	}
}
