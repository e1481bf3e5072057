/*
 * Recomputes, in place, the figures of one summary row in the caller's dsSRData, choosing the
 * table and row by SRType. It first builds one SQL text per source set, in SQL Server or SQLite
 * dialect according to m_UserInfo.DataType, and fills in the statistic date, year and month. It
 * then opens the connection held by m_UserInfo and loads all nine result sets into the local
 * dsStatic under fixed table names. Each SRType block counts or sums dsStatic rows with
 * DataTable.Select and writes rounded results between BeginEdit and EndEdit; report 4 instead runs
 * Count(*) queries through the same command. An SRType outside 1 to 6 and 8 still runs every query
 * but changes nothing.
 */
using System;
using System.Data;
using System.Web;
using System.Windows;
using System.Windows.Forms;
using System.Linq;
using System.Data.SQLite;



namespace Epdm.OperationLogic
{
    public partial class UploadFileInfoClass_New
    {
        /// <summary>
        /// 重新生成总院统计基础
        /// </summary>
        /// <param name="nUpFileType">报送类型</param>
        /// <param name="strStateDate">统计日期</param>
        /// <param name="dsSRData">统计基础数据集</param>
        /// <param name="SRType">统计基础类型</param>
        /// <param name="strStateNum">省ID</param>
        /// <param name="strStateName">省名字</param>
        public void ReGenerateStatReportData(int nUpFileType, string strStateDate, ref DataSet dsSRData, int SRType, string strStateNum, string strStateName)
        {
            // drTemp holds the single summary row being rewritten in dsSRData. Each section reuses
            // drTemps and the DTemp accumulators, so every sum resets them before its loop.
            DataRow drTemp = null;
            // drTemps1 is read only by report 1, for its target-row lookup; every other Select
            // result in the method, target rows and source rows alike, goes through drTemps.
            DataRow[] drTemps = null;
            DataRow[] drTemps1 = null;

            // objTemp receives each ExecuteScalar result in report 4 and is checked for null and
            // DBNull before most of the stores there.
            Object objTemp = null;
            // objBelralinCommand is handed to CreateDataAdapter and later runs the Count(*)
            // queries of report 4 directly; each use sets CommandText first.
            BelralinCommand objBelralinCommand = null;
            // The adapter loads every source set; only its SelectCommand text changes between
            // fills.
            BelralinDataAdapter objDataAdapter = null;

            // Doubling single quotes lets these values sit inside the quoted SQL literals built
            // below, so O'Brien becomes O''Brien. A null value stays null, but the Trim() calls
            // further down need strStateNum to be non-null.
            if (strStateNum != null) strStateNum = strStateNum.Replace("'", "''");
            if (strStateName != null) strStateName = strStateName.Replace("'", "''");
            // strStateDate is later fed to DateTime.Parse many times; the escaping leaves ordinary
            // date text unchanged, and a null date would make those parses throw.
            if (strStateDate != null) strStateDate = strStateDate.Replace("'", "''");
            //报送汇总表的1 报送外埠员工信息 

            #region 创建SQL语句
            //人员基础数据表
            string strSelUserInfo = "Select A.NowEngageDate,A.NowEngageEDate,A.TechTitleNum,B.TechTitleLevel,A.Birthday From tbUserInfo A left join tbTechTitleDic B on A.TechTitleNum=B.TechTitleNum Where A.NowEngageDate is NOT NULL and A.NowEngageDate<='{0}' AND (A.NowEngageEDate is NULL or A.NowEngageEDate>='{0}') and A.WorkThingNum in ('001','002','003')";
            // Only registrations with no availability date, or one on or after the statistic date,
            // count as valid on that date.
            string strSelRegThingInfo = "Select B.RegEngineerTypeNum From tbUserInfo A inner join tbRegThing B on (A.UserNum=B.UserNum) Where A.NowEngageDate is NOT NULL and A.NowEngageDate<='{0}' AND (A.NowEngageEDate is NULL or A.NowEngageEDate>='{0}') and A.WorkThingNum in ('001','002','003') and (B.AvailabilityDate  is NULL or B.AvailabilityDate >='{0}')";
            // Employees counted for EngagePeopleCount are those still engaged on the statistic
            // date whose engagement is open-ended or spans at least 365 days.
            string strSelTurnover = "Select A.NowEngageDate,A.NowEngageEDate From tbUserInfo A  Where A.NowEngageDate is NOT NULL and A.NowEngageDate<='{0}' AND (A.NowEngageEDate is NULL or A.NowEngageEDate>='{0}') and A.WorkThingNum in ('001','002','003') and (A.NowEngageEDate is NULL or (A.NowEngageEDate-A.NowEngageDate>=365))";
            // Every SQLite branch in this region replaces the whole statement instead of patching
            // its date functions, so a change to a filter must be made in both texts to keep the
            // two database types returning the same rows.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // SQLite stores dates as text, so the day span is taken from julianday()
                // differences. For example, julianday of an end date one year after the start
                // minus julianday of the start gives 365.
                strSelTurnover = "Select A.NowEngageDate,A.NowEngageEDate From tbUserInfo A  Where A.NowEngageDate is NOT NULL and A.NowEngageDate<='{0}' AND (A.NowEngageEDate is NULL or A.NowEngageEDate>='{0}') and A.WorkThingNum in ('001','002','003') and ((A.NowEngageEDate is NULL) or (julianday(NowEngageEDate)-julianday(NowEngageDate)>=365))";
            }

            //报送汇总表的2 报送外埠项目信息
            string strSelOpInfo = " select A.DWorkPhaseNum,A.FinishBargainAmount,B.BuildArea,A.FinishInvest,A.SpecDesignCharge,B.IsForeign from tbOpInfoDetail A inner join tbOp B on A.OpNum=B.OpNum where A.DWorkPhaseNum is not null and B.EDate is NOT NULL and YEAR(B.EDate)={0} and MONTH(B.EDate)<={1} and (B.ARMYINNEROP is null or B.ARMYINNEROP=0)";
            // In the SQLite text the year is quoted because strftime returns text, while the SQL
            // Server text compares YEAR() with a bare number; both keep months from January up to
            // the statistic month.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSelOpInfo = " select A.DWorkPhaseNum,A.FinishBargainAmount,B.BuildArea,A.FinishInvest,A.SpecDesignCharge,B.IsForeign from tbOpInfoDetail A inner join tbOp B on A.OpNum=B.OpNum where A.DWorkPhaseNum is not null and B.EDate is NOT NULL and strftime('%Y',B.EDate)='{0}' and strftime('%m',B.EDate)<='{1}' and (B.ARMYINNEROP is null or B.ARMYINNEROP=0)";
            }
            // Optional region filter: a project is kept when its province matches or when its name
            // contains the province name. An empty or blank strStateNum skips the filter.
            if (strStateNum.Trim() != "")
            {
                // This suffix is added after the SQLite swap, so one append here covers both
                // database types. The province values are joined in as quoted literals, escaped
                // earlier.
                strSelOpInfo += " and (B.ProvinceNum='" + strStateNum + "' or B.OpName like '%" + strStateName + "%')";
            }

            //报送汇总表的4 业务进度统计表
            string strSelBargainInfo = " select BargainTypeNum,ProjectPlaceNum,BargainAmount,PutonDate,DesignMoney  from tbBargain where BargainTypeNum is not null and PutonDate is NOT NULL and YEAR(PutonDate)={0} and MONTH(PutonDate)<={1}";
            // The contract queries, here and strSelDQ06, never get the province filter, so
            // tbBargain and tbBargain2 cover all provinces even when strStateNum is set.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSelBargainInfo = " select  BargainTypeNum,ProjectPlaceNum,BargainAmount,PutonDate,DesignMoney  from tbBargain where BargainTypeNum is not null and PutonDate is NOT NULL and strftime('%Y',PutonDate)='{0}' and strftime('%m',PutonDate)<='{1}'";
            }


            //经济统计定期报表
            //勘察
            string strSelDQ02 = " select A.DWorkPhaseNum,A.FinishBargainAmount,B.BuildArea,A.FinishInvest,A.SpecDesignCharge from tbOpInfoDetail A inner join tbOp B on A.OpNum=B.OpNum where A.DWorkPhaseNum is not null and (B.ARMYINNEROP is null or B.ARMYINNEROP=0) and B.EDate is NOT NULL and YEAR(B.EDate)={0} and (MONTH(B.EDate)={1} or MONTH(B.EDate)={1}-1 or MONTH(B.EDate)={1}-2)";
            // With a province, SQL Server keeps the "and ..." suffix on its month query. SQLite
            // rebuilds the query with only the year condition and adds the province suffix again.
            // Its month condition is appended after formatting, near the end of the parameter
            // block.
            if (strStateNum.Trim() != "")
            {
                // For SQL Server the suffix follows the three-month condition already in the
                // template; the SQLite branch below discards this text and starts over.
                strSelDQ02 += " and (B.ProvinceNum='" + strStateNum + "' or B.OpName like '%" + strStateName + "%')";
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    strSelDQ02 = " select A.DWorkPhaseNum,A.FinishBargainAmount,B.BuildArea,A.FinishInvest,A.SpecDesignCharge from tbOpInfoDetail A inner join tbOp B on A.OpNum=B.OpNum where A.DWorkPhaseNum is not null and (B.ARMYINNEROP is null or B.ARMYINNEROP=0) and B.EDate is NOT NULL and strftime('%Y',B.EDate)='{0}' ";
                    strSelDQ02 += " and (B.ProvinceNum='" + strStateNum + "' or B.OpName like '%" + strStateName + "%')";
                }
            }
            else
            {
                // Without a province, SQLite still needs its own year-only text, because
                // YEAR()/MONTH() are SQL Server functions. The quarter months are appended later.
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    strSelDQ02 = " select A.DWorkPhaseNum,A.FinishBargainAmount,B.BuildArea,A.FinishInvest,A.SpecDesignCharge from tbOpInfoDetail A inner join tbOp B on A.OpNum=B.OpNum where A.DWorkPhaseNum is not null and (B.ARMYINNEROP is null or B.ARMYINNEROP=0) and B.EDate is NOT NULL and strftime('%Y',B.EDate)='{0}' ";
                }
            }

            //经济合同
            string strSelDQ06 = " select BargainTypeNum,ProjectPlaceNum,BargainAmount,PutonDate,DesignMoney from tbBargain where BargainTypeNum is not null and PutonDate is NOT NULL and YEAR(PutonDate)={0} and (MONTH(PutonDate)={1} or MONTH(PutonDate)={1}-1 or MONTH(PutonDate)={1}-2)";
            // The SQLite contract query keeps only the year. The quarter condition is appended
            // after formatting, using the padded month.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSelDQ06 = " select BargainTypeNum,ProjectPlaceNum,BargainAmount,PutonDate,DesignMoney from tbBargain where BargainTypeNum is not null and PutonDate is NOT NULL and  strftime('%Y',PutonDate)='{0}'";
            }

            //经济统计定期报表
            //勘察
            string strSelDQ02DY = " select A.DWorkPhaseNum,A.FinishBargainAmount,B.BuildArea,A.FinishInvest,A.SpecDesignCharge from tbOpInfoDetail A inner join tbOp B on A.OpNum=B.OpNum where A.DWorkPhaseNum is not null and (B.ARMYINNEROP is null or B.ARMYINNEROP=0) and B.EDate is NOT NULL and YEAR(B.EDate)={0} and MONTH(B.EDate)={1}";
            // Single-month variant: SQL Server matches MONTH(EDate) exactly. SQLite gets the year
            // here and the padded month appended after formatting.
            if (strStateNum.Trim() != "")
            {
                strSelDQ02DY += " and (B.ProvinceNum='" + strStateNum + "' or B.OpName like '%" + strStateName + "%')";
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    // This SQLite text uses a left join where the SQL Server one uses an inner
                    // join, but the B.EDate is NOT NULL condition drops any row without a matching
                    // tbOp, so both return the same rows.
                    strSelDQ02DY = " select A.DWorkPhaseNum,A.FinishBargainAmount,B.BuildArea,A.FinishInvest,A.SpecDesignCharge from tbOpInfoDetail A left join tbOp B on A.OpNum=B.OpNum where A.DWorkPhaseNum is not null and (B.ARMYINNEROP is null or B.ARMYINNEROP=0) and B.EDate is NOT NULL and strftime('%Y',B.EDate)='{0}' ";
                    strSelDQ02DY += " and (B.ProvinceNum='" + strStateNum + "' or B.OpName like '%" + strStateName + "%')";
                }
            }
            else
            {
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    strSelDQ02DY = " select A.DWorkPhaseNum,A.FinishBargainAmount,B.BuildArea,A.FinishInvest,A.SpecDesignCharge from tbOpInfoDetail A left join tbOp B on A.OpNum=B.OpNum where A.DWorkPhaseNum is not null and (B.ARMYINNEROP is null or B.ARMYINNEROP=0) and B.EDate is NOT NULL and strftime('%Y',B.EDate)='{0}' ";
                }
            }

            //经济统计定期报表
            //勘察
            string strSelDQ022 = " select A.DWorkPhaseNum,A.FinishBargainAmount,B.BuildArea,A.FinishInvest,A.SpecDesignCharge from tbOpInfoDetail A inner join tbOp B on A.OpNum=B.OpNum where A.DWorkPhaseNum is not null and B.EDate is NOT NULL and YEAR(B.EDate)={0} and MONTH(B.EDate)<={1} and B.ARMYINNEROP=1";
            // This set and the cumulative query above are split on ARMYINNEROP: above, null or 0
            // rows; here, only rows equal to 1. Both cover months up to the statistic month of the
            // same year.
            if (strStateNum.Trim() != "")
            {
                // Unlike the three-month and single-month texts, this one keeps its month as the
                // {1} placeholder in both dialects, so the SQLite branch later fills it with the
                // padded month instead of appending a condition.
                strSelDQ022 += " and (B.ProvinceNum='" + strStateNum + "' or B.OpName like '%" + strStateName + "%')";
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    strSelDQ022 = " select A.DWorkPhaseNum,A.FinishBargainAmount,B.BuildArea,A.FinishInvest,A.SpecDesignCharge from tbOpInfoDetail A inner join tbOp B on A.OpNum=B.OpNum where A.DWorkPhaseNum is not null and B.EDate is NOT NULL and strftime('%Y',B.EDate)='{0}' and strftime('%m',B.EDate)<='{1}' and B.ARMYINNEROP=1";
                    strSelDQ022 += " and (B.ProvinceNum='" + strStateNum + "' or B.OpName like '%" + strStateName + "%')";
                }
            }
            else
            {
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    strSelDQ022 = " select A.DWorkPhaseNum,A.FinishBargainAmount,B.BuildArea,A.FinishInvest,A.SpecDesignCharge from tbOpInfoDetail A inner join tbOp B on A.OpNum=B.OpNum where A.DWorkPhaseNum is not null and B.EDate is NOT NULL and strftime('%Y',B.EDate)='{0}' and strftime('%m',B.EDate)<='{1}' and B.ARMYINNEROP=1";
                }
            }

            #endregion

            #region 替换SQL语句的参数
            // These three texts hold only {0} and take the statistic date as given, so they are
            // formatted for every DataType before the dialect branch below.
            strSelUserInfo = string.Format(strSelUserInfo, strStateDate);
            strSelRegThingInfo = string.Format(strSelRegThingInfo, strStateDate);
            strSelTurnover = string.Format(strSelTurnover, strStateDate);
            // Only MSSQL and SQLite fill the placeholders below. Any other DatabaseType leaves
            // "{0}" and "{1}" in the six period queries.
            if (m_UserInfo.DataType == DatabaseType.MSSQL)
            {
                // SQL Server gets integer year and month, so "{1}-1" and "{1}-2" in strSelDQ02 and
                // strSelDQ06 are evaluated by the server. Month 5 selects months 5, 4 and 3. Month
                // 1 selects 1, 0 and -1, and only January can match.
                strSelOpInfo = string.Format(strSelOpInfo, DateTime.Parse(strStateDate).Year, DateTime.Parse(strStateDate).Month);
                // Each fill parses strStateDate again. Text that DateTime.Parse cannot read throws
                // FormatException here, before InitConnection runs, so no connection is opened and
                // dsSRData is untouched.
                strSelDQ02 = string.Format(strSelDQ02, DateTime.Parse(strStateDate).Year, DateTime.Parse(strStateDate).Month);
                // strSelDQ022 gets the same year and month as strSelOpInfo, so both sets span
                // January to the statistic month and differ only in ARMYINNEROP.
                strSelDQ022 = string.Format(strSelDQ022, DateTime.Parse(strStateDate).Year, DateTime.Parse(strStateDate).Month);
                // For a statistic date in May, strSelDQ02DY keeps only projects whose EDate falls
                // in May of that year.
                strSelDQ02DY = string.Format(strSelDQ02DY, DateTime.Parse(strStateDate).Year, DateTime.Parse(strStateDate).Month);
                // strSelBargainInfo is year-to-date by PutonDate: a date in May keeps contracts
                // put on from January through May of that year.
                strSelBargainInfo = string.Format(strSelBargainInfo, DateTime.Parse(strStateDate).Year, DateTime.Parse(strStateDate).Month);
                // strSelDQ06 applies the same three-month window as strSelDQ02, but to PutonDate
                // in tbBargain.
                strSelDQ06 = string.Format(strSelDQ06, DateTime.Parse(strStateDate).Year, DateTime.Parse(strStateDate).Month);
            }
            else if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // strftime('%m') yields two-digit text and the month filters compare it as a
                // string, so the month must be padded the same way. March becomes "03"; unpadded,
                // "3" would sort after "12" and '<=' would match the wrong months.
                string strTempSelDate = "{0:D2}";
                // For December the padded text is "12" and for May "05"; this string is both the
                // SQL literal and the key the quarter-end shortcuts below test.
                strTempSelDate = string.Format(strTempSelDate, DateTime.Parse(strStateDate).Month);
                // The year needs no padding: a four-digit year formats to the same text
                // strftime('%Y') returns.
                strSelOpInfo = string.Format(strSelOpInfo, DateTime.Parse(strStateDate).Year, strTempSelDate);
                strSelDQ022 = string.Format(strSelDQ022, DateTime.Parse(strStateDate).Year, strTempSelDate);
                strSelBargainInfo = string.Format(strSelBargainInfo, DateTime.Parse(strStateDate).Year, strTempSelDate);
                // strSelDQ02 here holds only {0}, so passing the year alone is enough; the month
                // condition is appended next.
                strSelDQ02 = string.Format(strSelDQ02, DateTime.Parse(strStateDate).Year);
                // The three months that end at the statistic month are appended here.
                if (strTempSelDate == "03") strSelDQ02 += " and (strftime('%m',B.EDate)='03' or strftime('%m',B.EDate)='02' or strftime('%m',B.EDate)='01')";
                else if (strTempSelDate == "06") strSelDQ02 += " and (strftime('%m',B.EDate)='06' or strftime('%m',B.EDate)='05' or strftime('%m',B.EDate)='04')";
                else if (strTempSelDate == "09") strSelDQ02 += " and (strftime('%m',B.EDate)='09' or strftime('%m',B.EDate)='08' or strftime('%m',B.EDate)='07')";
                else if (strTempSelDate == "12") strSelDQ02 += " and (strftime('%m',B.EDate)='12' or strftime('%m',B.EDate)='11' or strftime('%m',B.EDate)='10')";
                else strSelDQ02 += string.Format(" and (strftime('%m',B.EDate)='{0:D2}' or strftime('%m',B.EDate)='{1:D2}' or strftime('%m',B.EDate)='{2:D2}')", DateTime.Parse(strStateDate).Month, DateTime.Parse(strStateDate).Month - 1, DateTime.Parse(strStateDate).Month - 2);

                // For months other than quarter ends, the fallback formats month, month−1 and
                // month−2 with D2. January yields '01', '00' and '-01'; the last two never equal a
                // strftime month, so only January is kept, matching what the SQL Server text
                // selects.
                strSelDQ06 = string.Format(strSelDQ06, DateTime.Parse(strStateDate).Year);
                // Same three-month window for contracts in tbBargain2.
                if (strTempSelDate == "03") strSelDQ06 += " and (strftime('%m',PutonDate)='03' or strftime('%m',PutonDate)='02' or strftime('%m',PutonDate)='01')";
                else if (strTempSelDate == "06") strSelDQ06 += " and (strftime('%m',PutonDate)='06' or strftime('%m',PutonDate)='05' or strftime('%m',PutonDate)='04')";
                else if (strTempSelDate == "09") strSelDQ06 += " and (strftime('%m',PutonDate)='09' or strftime('%m',PutonDate)='08' or strftime('%m',PutonDate)='07')";
                else if (strTempSelDate == "12") strSelDQ06 += " and (strftime('%m',PutonDate)='12' or strftime('%m',PutonDate)='11' or strftime('%m',PutonDate)='10')";
                else strSelDQ06 += string.Format(" and (strftime('%m',PutonDate)='{0:D2}' or strftime('%m',PutonDate)='{1:D2}' or strftime('%m',PutonDate)='{2:D2}')", DateTime.Parse(strStateDate).Month, DateTime.Parse(strStateDate).Month - 1, DateTime.Parse(strStateDate).Month - 2);

                // The month equals strTempSelDate exactly, so only projects finished in the
                // statistic month are kept.
                strSelDQ02DY = string.Format(strSelDQ02DY, DateTime.Parse(strStateDate).Year);
                strSelDQ02DY += " and strftime('%m',B.EDate)='" + strTempSelDate + "'";
            }
            #endregion

            string strErr = string.Empty;
            // If the connection cannot be opened the method returns silently, and dsSRData is left
            // exactly as it was passed in.
            if (m_UserInfo.InitConnection(out strErr) == false) return;
            //创建ccircommand对像
            objBelralinCommand = m_UserInfo.CreateCommand();
            //创建ccirdataadapter对像
            objDataAdapter = m_UserInfo.CreateDataAdapter(objBelralinCommand);
            //创建数据集
            DataSet dsStatic = new DataSet();

            #region 填充临时表
            // The table names given to each fill are the keys the statistics below read back.
            // Renaming one here means renaming every Select that uses it.
            objDataAdapter.SelectCommand.CommandText = strSelUserInfo;
            // Each query's column list limits what the later filters can name; tbUserInfo carries
            // TechTitleLevel from the tbTechTitleDic join, so the title-level Selects work without
            // another lookup.
            m_UserInfo.DataAdapterFill(objDataAdapter, dsStatic, "tbUserInfo");

            objDataAdapter.SelectCommand.CommandText = strSelRegThingInfo;
            // tbRegThing holds one row per registration, not per person, so someone with two valid
            // registrations counts twice in the registration totals.
            m_UserInfo.DataAdapterFill(objDataAdapter, dsStatic, "tbRegThing");

            objDataAdapter.SelectCommand.CommandText = strSelTurnover;
            // tbUserInfoEngage is the engagement subset, read only for EngagePeopleCount in report
            // 1.
            m_UserInfo.DataAdapterFill(objDataAdapter, dsStatic, "tbUserInfoEngage");

            objDataAdapter.SelectCommand.CommandText = strSelOpInfo;
            // tbOpInfoDetail is the year-to-date project set, limited to ARMYINNEROP null or 0
            // and, when a province is given, to that province.
            m_UserInfo.DataAdapterFill(objDataAdapter, dsStatic, "tbOpInfoDetail");

            objDataAdapter.SelectCommand.CommandText = strSelDQ02;
            // tbOpInfoDetail2 is the three-month period set ending at the statistic month.
            m_UserInfo.DataAdapterFill(objDataAdapter, dsStatic, "tbOpInfoDetail2");

            objDataAdapter.SelectCommand.CommandText = strSelDQ02DY;
            // tbOpInfoDetail3 holds only the statistic month and is read only by report 5.
            m_UserInfo.DataAdapterFill(objDataAdapter, dsStatic, "tbOpInfoDetail3");

            objDataAdapter.SelectCommand.CommandText = strSelBargainInfo;
            // tbBargain is the year-to-date contract set, read by reports 6 and 8.
            m_UserInfo.DataAdapterFill(objDataAdapter, dsStatic, "tbBargain");

            objDataAdapter.SelectCommand.CommandText = strSelDQ06;
            // tbBargain2 is the three-month contract set, read only by the Report figures of
            // report 6.
            m_UserInfo.DataAdapterFill(objDataAdapter, dsStatic, "tbBargain2");

            objDataAdapter.SelectCommand.CommandText = strSelDQ022;
            // tbOpInfoDetailZH is the year-to-date set of ARMYINNEROP=1 projects, read only by
            // report 3.
            m_UserInfo.DataAdapterFill(objDataAdapter, dsStatic, "tbOpInfoDetailZH");
            #endregion

            // Both accumulators are doubles, and each stored figure is rounded to 2 decimals.
            double DTemp1 = 0;
            // DTemp1 carries the main sum of each step; DTemp2 carries a second sum taken in the
            // same loop, either building area or design charge.
            double DTemp2 = 0;
            #region 报送汇总表1统计
            // SRType selects which summary table is recomputed. Only the matching block runs,
            // while all queries above are loaded regardless.
            if (SRType == 1)
            {

                // Only the first row with SRRecTypeNum=1 is recomputed. If there is none, the
                // people figures are left untouched.
                drTemps1 = dsSRData.Tables["tbSRPeople"].Select("SRRecTypeNum=1");
                // Select returns an empty array, not null, when nothing matches, so the Length
                // test is what skips the block.
                if (drTemps1 != null && drTemps1.Length > 0)
                {
                    drTemp = drTemps1[0];
                    // Writes between BeginEdit and EndEdit stay proposed values of the row until
                    // EndEdit commits them together.
                    drTemp.BeginEdit();
                    // Only numeric columns are zero-filled. Text and date columns stay as they
                    // were, and numeric columns that already hold a value keep it unless a step
                    // below overwrites it.
                    foreach (DataColumn dc in dsSRData.Tables["tbSRPeople"].Columns)
                    {
                        if (dc.DataType == typeof(int) ||
                        dc.DataType == typeof(long) ||
                        dc.DataType == typeof(float) ||
                        dc.DataType == typeof(double) ||
                        dc.DataType == typeof(Decimal) ||
                        dc.DataType == typeof(float) ||
                        dc.DataType == typeof(short))
                        {
                            // Numeric nulls become 0 first. Later steps read columns back through
                            // double.Parse(ToString()), and DBNull gives an empty string that
                            // double.Parse rejects.
                            if (drTemp[dc.ColumnName] == DBNull.Value) drTemp[dc.ColumnName] = 0;
                        }
                    }
                    // Each count below is the number of tbRegThing rows matching one code or code
                    // list. RegManTotalCount leaves out only code '600', so it is at least as
                    // large as any single category.
                    drTemps = dsStatic.Tables["tbRegThing"].Select("RegEngineerTypeNum<>'600'");
                    drTemp["RegManTotalCount"] = drTemps.Length;//注册执业人员总数
                    // Single-code categories like this one count exact matches of
                    // RegEngineerTypeNum. A registration whose code matches no named category and
                    // is not '600' is counted only in the total and in OtherRegengineer.
                    drTemps = dsStatic.Tables["tbRegThing"].Select("RegEngineerTypeNum='011'");
                    drTemp["AArchitect"] = drTemps.Length;//（建筑专业）一级注册建筑师
                    drTemps = dsStatic.Tables["tbRegThing"].Select("RegEngineerTypeNum='012'");
                    drTemp["BArchitect"] = drTemps.Length;//（建筑专业）二级注册建筑师  
                    drTemps = dsStatic.Tables["tbRegThing"].Select("RegEngineerTypeNum='021'");
                    drTemp["OneStruct"] = drTemps.Length;//（结构专业）一级注册结构工程师  
                    drTemps = dsStatic.Tables["tbRegThing"].Select("RegEngineerTypeNum='022'");
                    drTemp["TwoStruct"] = drTemps.Length;//（结构专业）二级注册结构工程师    
                    drTemps = dsStatic.Tables["tbRegThing"].Select("RegEngineerTypeNum='030'");
                    drTemp["Rock"] = drTemps.Length;//（岩土专业）注册岩土工程师 
                    // From 2011 on, the equipment, electrical and chemical registrations get their
                    // own columns. For earlier years those columns keep their existing values, or
                    // 0 after the null fill.
                    if (DateTime.Parse(strStateDate).Year >= 2011)
                    {
                        // Several codes are merged into each of these three columns; a '522' and a
                        // '071' registration, for example, both add one to EquipEngineerCount.
                        drTemps = dsStatic.Tables["tbRegThing"].Select("RegEngineerTypeNum in ('071','522','523','524')");
                        drTemp["EquipEngineerCount"] = drTemps.Length;//（设备专业）注册设备工程师
                        drTemps = dsStatic.Tables["tbRegThing"].Select("RegEngineerTypeNum in ('041','520','521')");
                        drTemp["ElecEngineerCount"] = drTemps.Length;//（电气专业）注册电气工程师  
                        drTemps = dsStatic.Tables["tbRegThing"].Select("RegEngineerTypeNum='061'");
                        drTemp["ChemEngineerCount"] = drTemps.Length;//（化工专业）注册化工工程师 
                    }
                    // These categories are counted in every year, both before and after the 2011
                    // switch.
                    drTemps = dsStatic.Tables["tbRegThing"].Select("RegEngineerTypeNum='221'");
                    drTemp["LayoutEngineerCount"] = drTemps.Length;//（总图专业）注册公用设备工程师  
                    drTemps = dsStatic.Tables["tbRegThing"].Select("RegEngineerTypeNum='201'");
                    drTemp["BuildingEngineerCount"] = drTemps.Length;//（建环专业）注册公用设备工程师   
                    drTemps = dsStatic.Tables["tbRegThing"].Select("RegEngineerTypeNum='211'");
                    drTemp["HavenEngineerCount"] = drTemps.Length;//（给排水专业）注册公用设备工程师  
                    drTemps = dsStatic.Tables["tbRegThing"].Select("RegEngineerTypeNum='231'");
                    drTemp["AConstruct"] = drTemps.Length;
                    drTemps = dsStatic.Tables["tbRegThing"].Select("RegEngineerTypeNum='232'");
                    drTemp["BConstruct"] = drTemps.Length;

                    if (DateTime.Parse(strStateDate).Year >= 2011)
                    {
                        // Codes excluded from the "other" count change with the same 2011 switch,
                        // so that the separately counted categories are not counted again as
                        // other.
                        drTemps = dsStatic.Tables["tbRegThing"].Select("RegEngineerTypeNum not in ('011','012','021','022','030','221','201','211','231','232','600','061','071','041','520','521','522','523','524')");
                    }
                    else
                    {
                        drTemps = dsStatic.Tables["tbRegThing"].Select("RegEngineerTypeNum not in ('011','012','021','022','030','221','201','211','231','232','600')");
                    }
                    // OtherRegengineer is what remains after the named categories and code '600'.
                    // For a year before 2011, a '061' registration lands here; from 2011 it counts
                    // in ChemEngineerCount instead.
                    drTemp["OtherRegengineer"] = drTemps.Length;//其他注册工程师 
                    // TotalPeopleCount is every tbUserInfo row: staff engaged on the statistic
                    // date with WorkThingNum '001', '002' or '003'.
                    drTemp["TotalPeopleCount"] = dsStatic.Tables["tbUserInfo"].Rows.Count;//总人数
                    // Report type 2 keeps ProducePeopleCount as it is. Every other type overwrites
                    // it with the full headcount.
                    if (nUpFileType != 2)
                        drTemp["ProducePeopleCount"] = dsStatic.Tables["tbUserInfo"].Rows.Count;//生产人员总数（不包括行政后勤人员）
                    // Its query repeats every tbUserInfo filter and adds one more, so this count
                    // never exceeds TotalPeopleCount.
                    drTemp["EngagePeopleCount"] = dsStatic.Tables["tbUserInfoEngage"].Rows.Count;//月离职数

                    #region //技术人员和职称结构
                    // A person counts as technical staff whenever TECHTITLENUM is set, whether or
                    // not the title is found in tbTechTitleDic; TechPeopleCount and
                    // TechnicalPerson receive the same number.
                    drTemps = dsStatic.Tables["tbUserInfo"].Select("TECHTITLENUM is not NULL");//统计技术人员树木
                    drTemp["TechPeopleCount"] = drTemps.Length;//技术人员数
                    drTemp["TechnicalPerson"] = drTemps.Length;//技术人员数

                    int nTemp = 0;
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        // Only technical staff, the rows kept by the Select above, are checked
                        // here; a missing birthday neither counts nor throws.
                        if (drTemp1["Birthday"] == DBNull.Value)
                        {
                            continue;
                        }

                        // The value is turned into text and parsed back with DateTime.Parse, so a
                        // Birthday held as text must be in a form that parse accepts, or this line
                        // throws.
                        DateTime dtTimeTemp = DateTime.Parse(drTemp1["Birthday"].ToString());
                        // The age is measured against the current clock, not the statistic date. A
                        // person counts while the date sixty years after their birth is today or
                        // later. Rows with no birthday are skipped rather than counted.
                        if (dtTimeTemp.AddYears(60) >= DateTime.Now)
                        {
                            // For someone born in March, the limit is the same March day sixty
                            // years later; as long as the current time has not passed that moment,
                            // they are counted.
                            nTemp += 1;
                        }
                    }
                    // SixtyYearTechnicalPerson is therefore a subset of TechPeopleCount.
                    drTemp["SixtyYearTechnicalPerson"] = nTemp;//年龄在60以下的总数

                    // Title levels 1 and 2 count as senior, 3 as intermediate, and 4 and 5 as
                    // junior. Any other level value falls into none of the three.
                    drTemps = dsStatic.Tables["tbUserInfo"].Select("TECHTITLENUM is not NULL and (TechTitleLevel=1 or TechTitleLevel=2)");//统计技术人员树木
                    drTemp["HighPlace"] = drTemps.Length;//高级职称人员数

                    // TechTitleLevel comes from a left join, so a title number missing from
                    // tbTechTitleDic leaves the level null; such a person counts as technical
                    // staff but in none of the three levels.
                    drTemps = dsStatic.Tables["tbUserInfo"].Select("TECHTITLENUM is not NULL and TechTitleLevel=3");//统计技术人员树木
                    drTemp["MiddlePlace"] = drTemps.Length;//中级职称人员数

                    drTemps = dsStatic.Tables["tbUserInfo"].Select("TECHTITLENUM is not NULL and (TechTitleLevel=4 or TechTitleLevel=5)");//统计技术人员树木
                    drTemp["BasicPlace"] = drTemps.Length;//初级职称人数
                    #endregion
                    // EndEdit commits all report 1 writes at once.
                    drTemp.EndEdit();
                }

            }

            #endregion

            #region 报送汇总表2统计
            // Report 2 rewrites the year-to-date operation figures of the SRRecTypeNum=1 row from
            // tbOpInfoDetail.
            if (SRType == 2)
            {
                // The target is the SRRecTypeNum=1 row of tbSROperation. Reports 4, 6 and 8 edit
                // this same row, while report 3 edits the SRRecTypeNum=3 row.
                drTemps = dsSRData.Tables["tbSROperation"].Select("SRRecTypeNum=1");
                if (drTemps != null && drTemps.Length > 0)
                {
                    drTemp = drTemps[0];
                    drTemp.BeginEdit();
                    // After the zero fill, any numeric column that no step below writes reads as 0
                    // instead of DBNull.
                    foreach (DataColumn dc in dsSRData.Tables["tbSROperation"].Columns)
                    {
                        if (dc.DataType == typeof(int) ||
                        dc.DataType == typeof(long) ||
                        dc.DataType == typeof(float) ||
                        dc.DataType == typeof(double) ||
                        dc.DataType == typeof(Decimal) ||
                        dc.DataType == typeof(float) ||
                        dc.DataType == typeof(short))
                        {
                            if (drTemp[dc.ColumnName] == DBNull.Value) drTemp[dc.ColumnName] = 0;
                        }
                    }

                    // Both accumulators are reset before the first sum. Every later step resets
                    // the ones it uses, because the loops only add.
                    DTemp1 = 0;
                    DTemp2 = 0;

                    // Phase codes are compared as text. The range '600' to below '700' holds for
                    // three-digit codes, so '650' is in and '700' is out.
                    drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum>='600' and DWorkPhaseNum<'700'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        // ToString followed by double.Parse turns decimal or text amounts alike
                        // into a double; DBNull amounts are skipped and contribute nothing.
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    // The 600–699 range also contains 610, 620 and 630, so OutContractAmount is a
                    // part of this figure. A 610 row of 50 and a 650 row of 30 give 80 here and 50
                    // below.
                    drTemp["FinishExternalBargainAmount"] = Math.Round(DTemp1, 2);

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='610' or DWorkPhaseNum='620' or DWorkPhaseNum='630'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    drTemp["OutContractAmount"] = Math.Round(DTemp1, 2); //境外项目

                    DTemp1 = 0;
                    // Only the five codes 200 to 240 are summed; phase 250 is kept apart for
                    // EarthBargainAmount and Terra.
                    drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='200' or DWorkPhaseNum='210' or DWorkPhaseNum='220' or DWorkPhaseNum='230' or DWorkPhaseNum='240'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    drTemp["EconBargainAmount"] = Math.Round(DTemp1, 2);//经济所合同额

                    DTemp1 = 0;
                    // The open range '>310' and '<320' leaves out '310' itself. Some later
                    // sections use '>=310' and include it.
                    drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='100' or DWorkPhaseNum='300' or (DWorkPhaseNum>'310' and DWorkPhaseNum<'320') ");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    // This is only the base of the design total; the next three steps add to it by
                    // reading the stored value back.
                    drTemp["DesingBargainAmount"] = Math.Round(DTemp1, 2);//设计合同额

                    DTemp1 = 0;
                    // For 361–364 only SpecDesignCharge is used; their FinishBargainAmount enters
                    // no figure of this report.
                    drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='361' or DWorkPhaseNum='362' or DWorkPhaseNum='363' or DWorkPhaseNum='364'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["SpecDesignCharge"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["SpecDesignCharge"].ToString());
                    }
                    // DesingBargainAmount is built up in stages: the base design amount first,
                    // then the special-design charges, the specialised-design amounts and the
                    // share from phase 700. For example, 100.00 base + 20.50 special gives 120.50,
                    // and each stage is rounded to 2 decimals again.
                    drTemp["DesingBargainAmount"] = Math.Round(double.Parse(drTemp["DesingBargainAmount"].ToString()) + DTemp1, 2);//特殊设计合同额

                    DTemp1 = 0;
                    // Text comparison makes this range '351' through '359'; '350' and '360'
                    // themselves fall outside it.
                    drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum>'350' and DWorkPhaseNum<'360'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    // The specialised-design sum is added to the running design total and is also
                    // stored alone in SpecDesignBargainAmount. The total must be updated before
                    // DTemp1 is reset.
                    drTemp["DesingBargainAmount"] = Math.Round(double.Parse(drTemp["DesingBargainAmount"].ToString()) + DTemp1, 2);
                    drTemp["SpecDesignBargainAmount"] = Math.Round(DTemp1, 2);//专项设计合同额

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='700'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["SpecDesignCharge"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["SpecDesignCharge"].ToString());
                    }
                    // Phase 700 contributes only its SpecDesignCharge to the design total, while
                    // its FinishBargainAmount goes into the contracting figures further down.
                    drTemp["DesingBargainAmount"] = Math.Round(double.Parse(drTemp["DesingBargainAmount"].ToString()) + DTemp1, 2);
                    // The same sum was just added to the design total, so ContractDesign is the
                    // phase 700 share inside DesingBargainAmount.
                    drTemp["ContractDesign"] = Math.Round(DTemp1, 2);//总承包设计分摊部分

                    DTemp1 = 0;
                    DTemp2 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='312'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishInvest"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishInvest"].ToString());
                        // Building areas are summed in units of ten thousand square metres: 25000
                        // becomes 2.5. The investment is summed as stored.
                        if (drTemp1["BuildArea"] != DBNull.Value) DTemp2 += double.Parse(drTemp1["BuildArea"].ToString()) / 10000;
                    }
                    // Two 312 rows of 12000 and 13000 square metres add 1.2 and 1.3, giving an
                    // area of 2.5. The investment sum is rounded to 2 decimals the same way.
                    drTemp["PrepDesignInvest"] = Math.Round(DTemp1, 2);//工程初步设计总投资(万元)
                    drTemp["PrepDesignArea"] = Math.Round(DTemp2, 2); //工程初步设计总建筑面积(万平方米)

                    DTemp1 = 0;
                    DTemp2 = 0;
                    // Phase 313 is summed exactly like 312, into the shop-drawing pair of columns.
                    drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='313'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishInvest"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishInvest"].ToString());
                        if (drTemp1["BuildArea"] != DBNull.Value) DTemp2 += double.Parse(drTemp1["BuildArea"].ToString()) / 10000;
                    }
                    drTemp["ShopDrawingInvest"] = Math.Round(DTemp1, 2);//工程施工图设计总投资 
                    drTemp["ShopDrawingArea"] = Math.Round(DTemp2, 2);//工程施工图设计总建筑面积

                    DTemp1 = 0;
                    // This service total includes 400–499, 500, 900 and 710. The consulting,
                    // supervision, management and cost lines below break down parts of it.
                    drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='500' or DWorkPhaseNum='900' or (DWorkPhaseNum>='400' and DWorkPhaseNum<'500') or DWorkPhaseNum='710'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    drTemp["Water"] = Math.Round(DTemp1, 2);//工程建设与技术咨询服务

                    DTemp1 = 0;
                    // The next four sums split parts out of Water: 400/401, 500, 710 and 410/420.
                    drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='400' or DWorkPhaseNum='401'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    drTemp["ReferContract"] = Math.Round(DTemp1, 2);//咨询合同额 

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='500'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    drTemp["WatchContract"] = Math.Round(DTemp1, 2);//监理合同额

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='710'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    drTemp["ObjectBargainAmount"] = Math.Round(DTemp1, 2);//项目管理合同额

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='410' or DWorkPhaseNum='420'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    // Water minus these four parts is what came from 900 and from the remaining
                    // codes of 400–499. For example, Water 100 with parts totalling 80 leaves 20
                    // from those.
                    drTemp["Scale"] = Math.Round(DTemp1, 2);//造价合同额

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='250'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    // Terra starts from the geotechnical amount and is then increased by the
                    // contracting, PMC and other amounts. Resetting it after this line would lose
                    // the geotechnical part.
                    drTemp["Terra"] = Math.Round(DTemp1, 2);
                    drTemp["EarthBargainAmount"] = Math.Round(DTemp1, 2);//岩土工程合同额 

                    DTemp1 = 0;
                    // Contracting phases 800, 830, 700 and 720 are summed from
                    // FinishBargainAmount. The result raises Terra and is stored alone as
                    // ContractContract before the PMC step adds to it.
                    drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='800' or DWorkPhaseNum='830' or DWorkPhaseNum='700' or DWorkPhaseNum='720'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    drTemp["Terra"] = Math.Round(double.Parse(drTemp["Terra"].ToString()) + DTemp1, 2);//总承包合同额
                    drTemp["ContractContract"] = Math.Round(DTemp1, 2);

                    DTemp1 = 0;
                    DTemp2 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='810' or DWorkPhaseNum='820'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                        if (drTemp1["SpecDesignCharge"] != DBNull.Value) DTemp2 += double.Parse(drTemp1["SpecDesignCharge"].ToString());
                    }
                    // PMC phases 810/820 add their contract amount minus their design charge to
                    // both Terra and ContractContract. For example, 100 and 30 add 70.
                    drTemp["Terra"] = Math.Round(double.Parse(drTemp["Terra"].ToString()) + DTemp1 - DTemp2, 2);//PMC
                    drTemp["ContractContract"] = Math.Round(double.Parse(drTemp["ContractContract"].ToString()) + DTemp1 - DTemp2, 2);

                    DTemp1 = 0;
                    DTemp2 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum>'350' and DWorkPhaseNum<'360'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                        if (drTemp1["SpecDesignCharge"] != DBNull.Value) DTemp2 += double.Parse(drTemp1["SpecDesignCharge"].ToString());
                    }
                    // Specialised-design phases 351–359 add their amount minus their design charge
                    // to Terra, and that net value is also OtherBargainAmount.
                    drTemp["Terra"] = Math.Round(double.Parse(drTemp["Terra"].ToString()) + DTemp1 - DTemp2, 2);//其它合同额
                    // A 351 row with amount 100 and charge 30 has already added 100 to
                    // DesingBargainAmount and now adds 70 here.
                    drTemp["OtherBargainAmount"] = Math.Round(DTemp1 - DTemp2, 2);
                    // Terra ends as geotechnical plus contracting plus PMC net plus other net; for
                    // example 10 + 200 + 70 + 70 gives 350.
                    drTemp.EndEdit();
                }

                #region 统计期境外
                // The quarter-period foreign figures are written only for upload type 7, and only
                // when the row above was found. drTemp is still null at that point if
                // SRRecTypeNum=1 was missing.
                if (nUpFileType == 7 && drTemp != null)
                {
                    // The row was committed by the EndEdit above, so this opens a second edit on
                    // the same row. The year-to-date figures it already holds are not changed by
                    // this block.
                    drTemp.BeginEdit();
                    DTemp1 = 0;
                    // The quarter sums read tbOpInfoDetail2 (the three-month or SQLite period
                    // set), not the year-to-date tbOpInfoDetail.
                    drTemps = dsStatic.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum>='600' and DWorkPhaseNum<'700'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    // Only Report-prefixed columns are written in this block.
                    drTemp["ReportExternalBargainAmount"] = Math.Round(DTemp1, 2);

                    DTemp1 = 0;
                    // The period economic figure uses the same five codes, 200 to 240, as
                    // EconBargainAmount, but from the three-month set.
                    drTemps = dsStatic.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='200' or DWorkPhaseNum='210' or DWorkPhaseNum='220' or DWorkPhaseNum='230' or DWorkPhaseNum='240'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    drTemp["ReportEconBargainAmount"] = Math.Round(DTemp1, 2);//经济所合同额

                    DTemp1 = 0;
                    // Unlike the year-to-date design total, this one includes '310' and also takes
                    // the full amount of 351–359 in the base sum.
                    drTemps = dsStatic.Tables["tbOpInfoDetail2"].Select("(DWorkPhaseNum='100') or (DWorkPhaseNum='300') or (DWorkPhaseNum>='310' and DWorkPhaseNum<'320') or (DWorkPhaseNum>'350' and DWorkPhaseNum<'360')");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    // The period design total then grows by the 700 and 361–364 design charges,
                    // read back from the row as in the year-to-date steps.
                    drTemp["ReportDesignBargainAmount"] = Math.Round(DTemp1, 2);//设计合同额

                    DTemp1 = 0;
                    // Phase 700's design charge is added to the period design total, as
                    // ContractDesign is in the year-to-date steps, but here it gets no separate
                    // column.
                    drTemps = dsStatic.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='700'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["SpecDesignCharge"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["SpecDesignCharge"].ToString());
                    }
                    drTemp["ReportDesignBargainAmount"] = Math.Round(double.Parse(drTemp["ReportDesignBargainAmount"].ToString()) + DTemp1, 2);

                    DTemp1 = 0;
                    // 361–364 again contribute only their design charge to the period design
                    // total.
                    drTemps = dsStatic.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='361' or DWorkPhaseNum='362' or DWorkPhaseNum='363' or DWorkPhaseNum='364'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["SpecDesignCharge"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["SpecDesignCharge"].ToString());
                    }
                    drTemp["ReportDesignBargainAmount"] = Math.Round(double.Parse(drTemp["ReportDesignBargainAmount"].ToString()) + DTemp1, 2);

                    DTemp1 = 0;
                    // Same service codes as Water, taken from the period set.
                    drTemps = dsStatic.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='500' or DWorkPhaseNum='900' or (DWorkPhaseNum>='400' and DWorkPhaseNum<'500') or DWorkPhaseNum='710'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    drTemp["ReportTechServiceAmount"] = Math.Round(DTemp1, 2);//工程建设与技术咨询服务
                    
                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='250'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }                    
                    // ReportContractBargainAmount starts from geotechnical phase 250 and
                    // accumulates contracting, PMC net and other net amounts in that order.
                    drTemp["ReportContractBargainAmount"] = Math.Round(DTemp1, 2);

                    DTemp1 = 0;
                    // Contracting phases 800, 830, 700 and 720 add their full amount to the period
                    // contract total.
                    drTemps = dsStatic.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='800' or DWorkPhaseNum='830' or DWorkPhaseNum='700' or DWorkPhaseNum='720'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    drTemp["ReportContractBargainAmount"] = Math.Round(double.Parse(drTemp["ReportContractBargainAmount"].ToString()) + DTemp1, 2);

                    DTemp1 = 0;
                    DTemp2 = 0;
                    // PMC phases add amount minus design charge here too; for example an amount of
                    // 60 with a charge of 15 adds 45.
                    drTemps = dsStatic.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='810' or DWorkPhaseNum='820'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                        if (drTemp1["SpecDesignCharge"] != DBNull.Value) DTemp2 += double.Parse(drTemp1["SpecDesignCharge"].ToString());
                    }
                    drTemp["ReportContractBargainAmount"] = Math.Round(double.Parse(drTemp["ReportContractBargainAmount"].ToString()) + DTemp1 - DTemp2, 2);

                    DTemp1 = 0;
                    DTemp2 = 0;
                    // The 351–359 rows already counted in full in the period design total now also
                    // add their net amount here.
                    drTemps = dsStatic.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum>'350' and DWorkPhaseNum<'360'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                        if (drTemp1["SpecDesignCharge"] != DBNull.Value) DTemp2 += double.Parse(drTemp1["SpecDesignCharge"].ToString());
                    }
                    drTemp["ReportContractBargainAmount"] = Math.Round(double.Parse(drTemp["ReportContractBargainAmount"].ToString()) + DTemp1 - DTemp2, 2);//其它合同额
                    
                    drTemp.EndEdit();
                }
                
                #endregion
            }
            #endregion

            #region 报送汇总表3统计
            if (SRType == 3)
            {
                // Report 3 edits the SRRecTypeNum=3 row and reads only tbOpInfoDetailZH, the
                // projects with ARMYINNEROP=1.
                drTemps = dsSRData.Tables["tbSROperation"].Select("SRRecTypeNum=3");
                if (drTemps != null && drTemps.Length > 0)
                {
                    drTemp = drTemps[0];
                    drTemp.BeginEdit();
                    foreach (DataColumn dc in dsSRData.Tables["tbSROperation"].Columns)
                    {
                        if (dc.DataType == typeof(int) ||
                        dc.DataType == typeof(long) ||
                        dc.DataType == typeof(float) ||
                        dc.DataType == typeof(double) ||
                        dc.DataType == typeof(Decimal) ||
                        dc.DataType == typeof(float) ||
                        dc.DataType == typeof(short))
                        {
                            if (drTemp[dc.ColumnName] == DBNull.Value) drTemp[dc.ColumnName] = 0;
                        }
                    }

                    // Compared with report 2, this block includes '310' in the design base and
                    // adds the 351–359 and 810/820 design charges instead of the 361–364 and 700
                    // charges. It writes no ContractDesign.
                    DTemp1 = 0;
                    DTemp2 = 0;

                    drTemps = dsStatic.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum>='600' and DWorkPhaseNum<'700'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    drTemp["FinishExternalBargainAmount"] = Math.Round(DTemp1, 2);

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='610' or DWorkPhaseNum='620' or DWorkPhaseNum='630'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    drTemp["OutContractAmount"] = Math.Round(DTemp1, 2); //境外项目

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='200' or DWorkPhaseNum='210' or DWorkPhaseNum='220' or DWorkPhaseNum='230' or DWorkPhaseNum='240'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    drTemp["EconBargainAmount"] = Math.Round(DTemp1, 2);//经济所合同额

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='100' or DWorkPhaseNum='300' or (DWorkPhaseNum>='310' and DWorkPhaseNum<'320')");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    drTemp["DesingBargainAmount"] = Math.Round(DTemp1, 2);//设计合同额

                    DTemp1 = 0;
                    // Here 351–359 rows give only their SpecDesignCharge to the design total and
                    // to SpecDesignBargainAmount; the rest of their amount reaches Terra in the
                    // last step. A row of 100 with a charge of 30 thus puts 30 in design and 70 in
                    // Terra, which together make its full amount.
                    drTemps = dsStatic.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum>'350' and DWorkPhaseNum<'360'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["SpecDesignCharge"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["SpecDesignCharge"].ToString());
                    }
                    drTemp["DesingBargainAmount"] = Math.Round(double.Parse(drTemp["DesingBargainAmount"].ToString()) + DTemp1, 2);
                    drTemp["SpecDesignBargainAmount"] = Math.Round(DTemp1, 2);//专项设计合同额

                    // Here the design charge of PMC phases 810/820 is added to the design total.
                    // The PMC net amount further down then removes the same charge from Terra.
                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='810' or DWorkPhaseNum='820'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["SpecDesignCharge"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["SpecDesignCharge"].ToString());
                    }
                    // With the PMC step below, each 810/820 row is split the same way: its charge
                    // goes here, and its amount minus that charge goes to Terra and
                    // ContractContract.
                    drTemp["DesingBargainAmount"] = Math.Round(double.Parse(drTemp["DesingBargainAmount"].ToString()) + DTemp1, 2);

                    DTemp1 = 0;
                    DTemp2 = 0;
                    // Investment and area sums for 312 and 313 follow the report 2 rules, taken
                    // from the ARMYINNEROP=1 set.
                    drTemps = dsStatic.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='312'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishInvest"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishInvest"].ToString());
                        if (drTemp1["BuildArea"] != DBNull.Value) DTemp2 += double.Parse(drTemp1["BuildArea"].ToString()) / 10000;
                    }
                    drTemp["PrepDesignInvest"] = Math.Round(DTemp1, 2);//工程初步设计总投资(万元)
                    drTemp["PrepDesignArea"] = Math.Round(DTemp2, 2); //工程初步设计总建筑面积(万平方米)

                    DTemp1 = 0;
                    DTemp2 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='313'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishInvest"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishInvest"].ToString());
                        if (drTemp1["BuildArea"] != DBNull.Value) DTemp2 += double.Parse(drTemp1["BuildArea"].ToString()) / 10000;
                    }
                    drTemp["ShopDrawingInvest"] = Math.Round(DTemp1, 2);//工程施工图设计总投资 
                    drTemp["ShopDrawingArea"] = Math.Round(DTemp2, 2);//工程施工图设计总建筑面积

                    DTemp1 = 0;
                    // The service total and its four parts use the same codes as report 2.
                    drTemps = dsStatic.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='500' or DWorkPhaseNum='900' or (DWorkPhaseNum>='400' and DWorkPhaseNum<'500') or DWorkPhaseNum='710'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    drTemp["Water"] = Math.Round(DTemp1, 2);//工程建设与技术咨询服务

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='400' or DWorkPhaseNum='401'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    drTemp["ReferContract"] = Math.Round(DTemp1, 2);//咨询合同额 

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='500'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    drTemp["WatchContract"] = Math.Round(DTemp1, 2);//监理合同额

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='710'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    drTemp["ObjectBargainAmount"] = Math.Round(DTemp1, 2);//项目管理合同额

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='410' or DWorkPhaseNum='420'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    drTemp["Scale"] = Math.Round(DTemp1, 2);//造价合同额

                    DTemp1 = 0;
                    // Terra is rebuilt from phase 250 upward in the same order as report 2.
                    drTemps = dsStatic.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='250'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    drTemp["Terra"] = Math.Round(DTemp1, 2);
                    drTemp["EarthBargainAmount"] = Math.Round(DTemp1, 2);//岩土工程合同额 

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='800' or DWorkPhaseNum='830' or DWorkPhaseNum='700' or DWorkPhaseNum='720'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    drTemp["Terra"] = Math.Round(double.Parse(drTemp["Terra"].ToString()) + DTemp1, 2);//总承包合同额
                    // ContractContract starts from the contracting phases and then gains the PMC
                    // net, as in report 2.
                    drTemp["ContractContract"] = Math.Round(DTemp1, 2);

                    DTemp1 = 0;
                    DTemp2 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='810' or DWorkPhaseNum='820'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                        if (drTemp1["SpecDesignCharge"] != DBNull.Value) DTemp2 += double.Parse(drTemp1["SpecDesignCharge"].ToString());
                    }
                    drTemp["Terra"] = Math.Round(double.Parse(drTemp["Terra"].ToString()) + DTemp1 - DTemp2, 2);//PMC
                    drTemp["ContractContract"] = Math.Round(double.Parse(drTemp["ContractContract"].ToString()) + DTemp1 - DTemp2, 2);

                    DTemp1 = 0;
                    DTemp2 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum>'350' and DWorkPhaseNum<'360'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                        if (drTemp1["SpecDesignCharge"] != DBNull.Value) DTemp2 += double.Parse(drTemp1["SpecDesignCharge"].ToString());
                    }
                    // Other net amounts raise Terra only; ContractContract stays at contracting
                    // plus PMC net.
                    drTemp["Terra"] = Math.Round(double.Parse(drTemp["Terra"].ToString()) + DTemp1 - DTemp2, 2);//其它合同额
                    drTemp["OtherBargainAmount"] = Math.Round(DTemp1 - DTemp2, 2);
                    // Report 3 has no period block, so only the year-to-date figures of the
                    // SRRecTypeNum=3 row change.
                    drTemp.EndEdit();
                }
            }
            #endregion

            #region 报送汇总表4统计
            if (SRType == 4)
            {
                // Report 4 counts achievements and awards directly through the command object, not
                // from the preloaded tables.
                drTemps = dsSRData.Tables["tbSROperation"].Select("SRRecTypeNum=1");
                // This report does no zero fill, so columns not written below keep whatever they
                // held, including DBNull.
                if (drTemps != null && drTemps.Length > 0)
                {
                    drTemp = drTemps[0];
                    drTemp.BeginEdit();

                    // Patents count when they have not expired before the statistic date, or have
                    // no expiry date at all.
                    objBelralinCommand.CommandText = string.Format("Select Count(*) from tbTechFruit Where TechFruitTypeNum='001' and (EDate is NULL or EDate>='{0}')", strStateDate);
                    // The scalar is stored in the row as returned, with no conversion in this
                    // method.
                    objTemp = objBelralinCommand.ExecuteScalar();
                    if (objTemp != null && objTemp != DBNull.Value) drTemp["Patent"] = objTemp;

                    //技术成果表(tbTechFruit)
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        // New patents are those issued in the statistic year and still valid on
                        // the statistic date.
                        objBelralinCommand.CommandText = string.Format("Select Count(*) from tbTechFruit Where (EDate is NULL or EDate>='{1}') and TechFruitTypeNum='001' and strftime('%Y',PutoutDate)='{0}'", DateTime.Parse(strStateDate).Year, strStateDate);
                    }
                    else
                    {
                        // In both dialects the arguments are year then date, while the text uses
                        // {1} before {0}. Swapping them would compare EDate with the year and
                        // PutoutDate with the date.
                        objBelralinCommand.CommandText = string.Format("Select Count(*) from tbTechFruit Where (EDate is NULL or EDate>='{1}') and TechFruitTypeNum='001' and YEAR(PutoutDate)={0}", DateTime.Parse(strStateDate).Year, strStateDate);
                    }

                    objTemp = objBelralinCommand.ExecuteScalar();
                    // Count(*) always returns one row, so the scalar is parsed directly. The other
                    // counts keep their old value when no scalar comes back.
                    drTemp["EnterpriseNewPatent"] = int.Parse(objTemp.ToString());

                    // Type '002' is counted with the same validity rule as the patents above: all
                    // valid ones into OwnTech, then those put out in the statistic year into
                    // NewProTechnologyEnterprises.
                    objBelralinCommand.CommandText = string.Format("Select Count(*) from tbTechFruit Where TechFruitTypeNum='002' and (EDate is NULL or EDate>='{0}')", strStateDate);
                    objTemp = objBelralinCommand.ExecuteScalar();
                    if (objTemp != null && objTemp != DBNull.Value) drTemp["OwnTech"] = objTemp;

                    //技术成果表(tbTechFruit)
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        objBelralinCommand.CommandText = string.Format("Select Count(*) from tbTechFruit Where (EDate is NULL or EDate>='{1}') and TechFruitTypeNum='002' and strftime('%Y',PutoutDate)='{0}'", DateTime.Parse(strStateDate).Year, strStateDate);
                    }
                    else
                    {
                        objBelralinCommand.CommandText = string.Format("Select Count(*) from tbTechFruit Where (EDate is NULL or EDate>='{1}') and TechFruitTypeNum='002' and YEAR(PutoutDate)={0}", DateTime.Parse(strStateDate).Year, strStateDate);
                    }
                    objTemp = objBelralinCommand.ExecuteScalar();
                    // Like EnterpriseNewPatent, this Count(*) result is parsed without a null
                    // check.
                    drTemp["NewProTechnologyEnterprises"] = int.Parse(objTemp.ToString());

                    // Comparing with "less than the next day" includes the whole statistic day
                    // even when the stored value carries a time of day. For example, a statistic
                    // date of the 15th becomes "< the 16th".
                    objBelralinCommand.CommandText = string.Format("Select Count(*) from tbPriseInfo Where (PriseTypeNum='001' or PriseTypeNum='002') and PRISEDATE is NOT NULL and PRISEDATE<'{0}'", DateTime.Parse(strStateDate).AddDays(1).ToString("yyyy-MM-dd"));
                    // PRISEDATE must be set and fall before the day after the statistic date.
                    // ReconBargain counts prize types 001 and 002 together.
                    objTemp = objBelralinCommand.ExecuteScalar();
                    if (objTemp != null && objTemp != DBNull.Value) drTemp["ReconBargain"] = objTemp;

                    objBelralinCommand.CommandText = string.Format("Select Count(*) from tbPriseInfo Where PriseTypeNum='001' and PRISEDATE is NOT NULL and PRISEDATE<'{0}'", DateTime.Parse(strStateDate).AddDays(1).ToString("yyyy-MM-dd"));
                    objTemp = objBelralinCommand.ExecuteScalar();
                    // ScaleReports counts type 001 alone, so it never exceeds ReconBargain.
                    if (objTemp != null && objTemp != DBNull.Value) drTemp["ScaleReports"] = objTemp;

                    //成果(tbTechFruit)
                    objBelralinCommand.CommandText = string.Format("Select Count(*) from tbTechFruit Where TechFruitTypeNum='004' and PutOutDate is NOT NULL and PutOutDate<'{0}'", DateTime.Parse(strStateDate).AddDays(1).ToString("yyyy-MM-dd"));
                    objTemp = objBelralinCommand.ExecuteScalar();
                    if (objTemp != null && objTemp != DBNull.Value) drTemp["TerraReports"] = objTemp;

                    //成果(tbTechFruit)
                    objBelralinCommand.CommandText = string.Format("Select Count(*) from tbTechFruit Where TechFruitTypeNum='004' and DESIGNLEVEL='国家级' and PutOutDate is NOT NULL and PutOutDate<'{0}'", DateTime.Parse(strStateDate).AddDays(1).ToString("yyyy-MM-dd"));
                    objTemp = objBelralinCommand.ExecuteScalar();
                    // WaterReports adds the DESIGNLEVEL text condition to the TerraReports query,
                    // so it is a subset of it.
                    if (objTemp != null && objTemp != DBNull.Value) drTemp["WaterReports"] = objTemp;

                    //成果(tbTechFruit)
                    objBelralinCommand.CommandText = string.Format("Select Count(*) from tbTechFruit Where TechFruitTypeNum='005' and PutOutDate is NOT NULL and PutOutDate<'{0}'", DateTime.Parse(strStateDate).AddDays(1).ToString("yyyy-MM-dd"));
                    objTemp = objBelralinCommand.ExecuteScalar();
                    if (objTemp != null && objTemp != DBNull.Value) drTemp["ObjectReports"] = objTemp;

                    objBelralinCommand.CommandText = string.Format("Select Count(*) from tbTechFruit Where TechFruitTypeNum='005' and DESIGNLEVEL='国家级' and PutOutDate is NOT NULL and PutOutDate<'{0}'", DateTime.Parse(strStateDate).AddDays(1).ToString("yyyy-MM-dd"));
                    objTemp = objBelralinCommand.ExecuteScalar();
                    if (objTemp != null && objTemp != DBNull.Value) drTemp["EarthBargain"] = objTemp;

                    drTemp.EndEdit();
                }
            }
            #endregion

            #region 报送汇总表5统计   增加重庆月报统计表的重新生成
            if (SRType == 5)
            {
                // Report 5 takes the first row of tbSRChongQingMonth without checking. The table
                // must hold at least one row or this line throws.
                drTemp = dsSRData.Tables["tbSRChongQingMonth"].Rows[0];
                // Only this first row is edited; any further rows of tbSRChongQingMonth are left
                // alone.
                drTemp.BeginEdit();
                foreach (DataColumn dc in dsSRData.Tables["tbSRChongQingMonth"].Columns)
                {
                    if (dc.DataType == typeof(int) ||
                    dc.DataType == typeof(long) ||
                    dc.DataType == typeof(float) ||
                    dc.DataType == typeof(double) ||
                    dc.DataType == typeof(Decimal) ||
                    dc.DataType == typeof(float) ||
                    dc.DataType == typeof(short))
                    {
                        if (drTemp[dc.ColumnName] == DBNull.Value) drTemp[dc.ColumnName] = 0;
                    }
                }
                // From the people data only TotalPeopleCount, TechPeopleCount and HighPlace are
                // refreshed here; registration and age figures are not part of this report.
                drTemp["TotalPeopleCount"] = dsStatic.Tables["tbUserInfo"].Rows.Count;//总人数
                drTemps = dsStatic.Tables["tbUserInfo"].Select("TECHTITLENUM is not NULL");//统计技术人员树木
                drTemp["TechPeopleCount"] = drTemps.Length;//技术人员总数

                drTemps = dsStatic.Tables["tbUserInfo"].Select("TECHTITLENUM is not NULL and (TechTitleLevel=1 or TechTitleLevel=2)");//统计技术人员树木
                drTemp["HighPlace"] = drTemps.Length;//高级职称人员数


                // The year-to-date figures read tbOpInfoDetail, and the "Report" figures below
                // read tbOpInfoDetail3, the single-month set.
                DTemp1 = 0;
                // The year-to-date 600–699 sum, which report 2 stores as
                // FinishExternalBargainAmount, goes into ExternalProjectAmount here.
                drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum>='600' and DWorkPhaseNum<'700'");
                foreach (DataRow drTemp1 in drTemps)
                {
                    if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                }
                drTemp["ExternalProjectAmount"] = Math.Round(DTemp1, 2);//项目对外发包

                DTemp1 = 0;
                drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='200' or DWorkPhaseNum='210' or DWorkPhaseNum='220' or DWorkPhaseNum='230' or DWorkPhaseNum='240'");
                foreach (DataRow drTemp1 in drTemps)
                {
                    if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                }
                drTemp["EconBargainAmount"] = Math.Round(DTemp1, 2);//经济所合同额

                DTemp1 = 0;
                // The design figure here is only the base codes 100, 300 and 310–319; no special,
                // specialised or 700 charge is added.
                drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='100' or DWorkPhaseNum='300' or (DWorkPhaseNum>='310' and DWorkPhaseNum<'320')");
                foreach (DataRow drTemp1 in drTemps)
                {
                    if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                }
                drTemp["DesingBargainAmount"] = Math.Round(DTemp1, 2);//设计合同额

                DTemp1 = 0;
                // The three Report figures repeat the year-to-date selections on tbOpInfoDetail3,
                // so for a January statistic date each pair holds the same sums.
                drTemps = dsStatic.Tables["tbOpInfoDetail3"].Select("DWorkPhaseNum>='600' and DWorkPhaseNum<'700'");
                foreach (DataRow drTemp1 in drTemps)
                {
                    if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                }
                drTemp["ReportExternalProjectAmount"] = Math.Round(DTemp1, 2);//项目对外发包

                DTemp1 = 0;
                drTemps = dsStatic.Tables["tbOpInfoDetail3"].Select("DWorkPhaseNum='200' or DWorkPhaseNum='210' or DWorkPhaseNum='220' or DWorkPhaseNum='230' or DWorkPhaseNum='240'");
                foreach (DataRow drTemp1 in drTemps)
                {
                    if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                }
                drTemp["ReportEconBargainAmount"] = Math.Round(DTemp1, 2);//经济所合同额

                DTemp1 = 0;
                drTemps = dsStatic.Tables["tbOpInfoDetail3"].Select("DWorkPhaseNum='100' or DWorkPhaseNum='300' or (DWorkPhaseNum>='310' and DWorkPhaseNum<'320')");
                foreach (DataRow drTemp1 in drTemps)
                {
                    if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                }
                drTemp["ReportDesingBargainAmount"] = Math.Round(DTemp1, 2);//设计合同额
                drTemp.EndEdit();
            }
            #endregion

            #region 报送汇总表6统计
            // Report 6 combines contracts signed (tbBargain) with completed project amounts
            // (tbOpInfoDetail), each for the year to date.
            if (SRType == 6)
            {
                drTemps = dsSRData.Tables["tbSROperation"].Select("SRRecTypeNum=1");
                if (drTemps != null && drTemps.Length > 0)
                {
                    // Report 6 edits the SRRecTypeNum=1 row after the same zero fill as report 2.
                    drTemp = drTemps[0];
                    drTemp.BeginEdit();
                    foreach (DataColumn dc in dsSRData.Tables["tbSROperation"].Columns)
                    {
                        if (dc.DataType == typeof(int) ||
                        dc.DataType == typeof(long) ||
                        dc.DataType == typeof(float) ||
                        dc.DataType == typeof(double) ||
                        dc.DataType == typeof(Decimal) ||
                        dc.DataType == typeof(float) ||
                        dc.DataType == typeof(short))
                        {
                            if (drTemp[dc.ColumnName] == DBNull.Value) drTemp[dc.ColumnName] = 0;
                        }
                    }

                    DTemp1 = 0;
                    // Contract figures (tbBargain) are summed by contract type and signing date.
                    // The completion figures (tbOpInfoDetail) are summed by phase and finish date,
                    // so the two can differ for the same code.
                    drTemps = dsStatic.Tables["tbBargain"].Select(" BargainTypeNum='200' or BargainTypeNum='210' or  BargainTypeNum='220' or BargainTypeNum='230' or BargainTypeNum='240'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["BargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["BargainAmount"].ToString());
                    }
                    drTemp["EngSurveyCombined"] = Math.Round(DTemp1, 2);//工程勘察小计

                    DTemp1 = 0;
                    // Trim removes surrounding spaces from the amount text before parsing; the
                    // other sums parse the text as it is.
                    drTemps = dsStatic.Tables["tbOpInfoDetail"].Select(" DWorkPhaseNum='200' or DWorkPhaseNum='210' or DWorkPhaseNum='220' or DWorkPhaseNum='230' or DWorkPhaseNum='240'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString().Trim());
                    }
                    drTemp["EconBargainAmount"] = Math.Round(DTemp1, 2);//经济所合同额                                                           

                    DTemp1 = 0;
                    // The design subtotal takes types 100, 300, 301, 321 and 329 in full, then
                    // adds the design money of 700 and 361–364 and the full amount of 351–359.
                    drTemps = dsStatic.Tables["tbBargain"].Select(" BargainTypeNum='100' or BargainTypeNum='300' or BargainTypeNum='301' or BargainTypeNum='321' or BargainTypeNum='329'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["BargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["BargainAmount"].ToString());
                    }
                    drTemp["EngDesignCombined"] = Math.Round(DTemp1, 2);//工程设计小计

                    DTemp1 = 0;
                    // Type 700 adds only its DesignMoney to the design subtotal; its full
                    // BargainAmount goes to NewSigningCombined further down.
                    drTemps = dsStatic.Tables["tbBargain"].Select(" BargainTypeNum='700'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["DesignMoney"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["DesignMoney"].ToString());
                    }
                    drTemp["EngDesignCombined"] = Math.Round(double.Parse(drTemp["EngDesignCombined"].ToString()) + DTemp1, 2);//工程设计总承包

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbBargain"].Select("BargainTypeNum='361' or BargainTypeNum='362' or BargainTypeNum='363' or BargainTypeNum='364'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["DesignMoney"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["DesignMoney"].ToString());
                    }
                    drTemp["EngDesignCombined"] = Math.Round(double.Parse(drTemp["EngDesignCombined"].ToString()) + DTemp1, 2);//合同中的特殊设计

                    DTemp1 = 0;
                    // Contract types 351–359 add their full BargainAmount, unlike 361–364, which
                    // add only DesignMoney.
                    drTemps = dsStatic.Tables["tbBargain"].Select(" BargainTypeNum > '350' and BargainTypeNum< '360'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["BargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["BargainAmount"].ToString());
                    }
                    drTemp["EngDesignCombined"] = Math.Round(double.Parse(drTemp["EngDesignCombined"].ToString()) + DTemp1, 2);//合同中的专项设计

                    DTemp1 = 0;
                    // The completion-side design total follows the report 2 formula, with '310'
                    // left out of the base range.
                    drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='100' or DWorkPhaseNum='300' or (DWorkPhaseNum>'310' and DWorkPhaseNum<'320') ");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    drTemp["DesingBargainAmount"] = Math.Round(DTemp1, 2);//设计合同额

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='361' or DWorkPhaseNum='362' or DWorkPhaseNum='363' or DWorkPhaseNum='364'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["SpecDesignCharge"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["SpecDesignCharge"].ToString());
                    }
                    drTemp["DesingBargainAmount"] = Math.Round(double.Parse(drTemp["DesingBargainAmount"].ToString()) + DTemp1, 2);//特殊设计合同额

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum>'350' and DWorkPhaseNum<'360'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    drTemp["DesingBargainAmount"] = Math.Round(double.Parse(drTemp["DesingBargainAmount"].ToString()) + DTemp1, 2);//专项设计合同额

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='700'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["SpecDesignCharge"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["SpecDesignCharge"].ToString());
                    }
                    drTemp["DesingBargainAmount"] = Math.Round(double.Parse(drTemp["DesingBargainAmount"].ToString()) + DTemp1, 2);//总承包设计分摊部分
                    
                    DTemp1 = 0;
                    // This contract-side service total lists seven codes exactly, while the
                    // completion-side Water below takes the whole 400–499 range plus 500, 900 and
                    // 710.
                    drTemps = dsStatic.Tables["tbBargain"].Select(" BargainTypeNum='400' or BargainTypeNum='401' or BargainTypeNum='500' or BargainTypeNum='710' or BargainTypeNum='900' or BargainTypeNum='410' or BargainTypeNum='420'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["BargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["BargainAmount"].ToString());
                    }
                    drTemp["EngTechnicalCombined"] = Math.Round(DTemp1, 2);

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='500' or DWorkPhaseNum='900' or (DWorkPhaseNum>='400' and DWorkPhaseNum<'500') or DWorkPhaseNum='710'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    drTemp["Water"] = Math.Round(DTemp1, 2);//工程建设与技术咨询服务

                    DTemp1 = 0;
                    // Only type 700 contracts are summed into NewSigningCombined; the other types
                    // reach the subtotals above instead.
                    drTemps = dsStatic.Tables["tbBargain"].Select(" BargainTypeNum='700'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["BargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["BargainAmount"].ToString());
                    }
                    drTemp["NewSigningCombined"] = Math.Round(DTemp1, 2);//新签合同额小计

                    DTemp1 = 0;
                    // ContractContract here is the 700 completion amount alone, without the 800,
                    // 830, 720 and PMC parts that report 2 adds.
                    drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='700'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    drTemp["ContractContract"] = Math.Round(DTemp1, 2);

                    DTemp1 = 0;
                    // Any place code other than '100' counts toward this figure, including rows
                    // where the place code is null. DataTable.Select treats null<>'100' as not
                    // true, so those rows are dropped.
                    drTemps = dsStatic.Tables["tbBargain"].Select("ProjectPlaceNum<>'100'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["BargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["BargainAmount"].ToString());
                    }
                    drTemp["OverEngNewSigningContracts"] = Math.Round(DTemp1, 2);

                    DTemp1 = 0;
                    DTemp2 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum>='600' and DWorkPhaseNum<'700'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    drTemp["FinishExternalBargainAmount"] = Math.Round(DTemp1, 2);

                    DTemp1 = 0;
                    // The "Report" figures of report 6 use the period sets tbBargain2 and
                    // tbOpInfoDetail2.
                    drTemps = dsStatic.Tables["tbBargain2"].Select(" BargainTypeNum='200' or BargainTypeNum='210' or BargainTypeNum='220' or BargainTypeNum='230' or BargainTypeNum='240'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["BargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["BargainAmount"].ToString());
                    }
                    // The period contract and completion figures use the same codes as their
                    // year-to-date counterparts above, except where a step notes otherwise.
                    drTemp["ReportEngSurveyCombined"] = Math.Round(DTemp1, 2);

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='200' or DWorkPhaseNum='210' or DWorkPhaseNum='220' or DWorkPhaseNum='230' or DWorkPhaseNum='240'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    drTemp["ReportEconBargainAmount"] = Math.Round(DTemp1, 2);

                    DTemp1 = 0;
                    // Here the 351–359 contract amounts are picked up in the same Select as the
                    // base types. The year-to-date subtotal adds them in a separate step, which
                    // gives the same total for the same rows.
                    drTemps = dsStatic.Tables["tbBargain2"].Select(" BargainTypeNum='100' or BargainTypeNum='300' or BargainTypeNum='301' or BargainTypeNum='321' or BargainTypeNum='329' or (BargainTypeNum>'350' and BargainTypeNum<'360')");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["BargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["BargainAmount"].ToString());
                    }
                    drTemp["ReportEngDesignCombined"] = Math.Round(DTemp1, 2);

                    DTemp1 = 0;
                    // The period design subtotal adds the DesignMoney of type 700 and of 361–364,
                    // as the year-to-date one does.
                    drTemps = dsStatic.Tables["tbBargain2"].Select("BargainTypeNum='700'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["DesignMoney"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["DesignMoney"].ToString());
                    }
                    drTemp["ReportEngDesignCombined"] = Math.Round(double.Parse(drTemp["ReportEngDesignCombined"].ToString()) + DTemp1, 2);//工程设计总承包

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbBargain2"].Select("BargainTypeNum='361' or BargainTypeNum='362' or BargainTypeNum='363' or BargainTypeNum='364'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["DesignMoney"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["DesignMoney"].ToString());
                    }
                    drTemp["ReportEngDesignCombined"] = Math.Round(double.Parse(drTemp["ReportEngDesignCombined"].ToString()) + DTemp1, 2);//合同中的特殊设计

                    DTemp1 = 0;
                    // This period design base includes '310' through the >= comparison, while the
                    // year-to-date DesingBargainAmount above starts after '310'.
                    drTemps = dsStatic.Tables["tbOpInfoDetail2"].Select("(DWorkPhaseNum='100') or (DWorkPhaseNum='300') or (DWorkPhaseNum>='310' and DWorkPhaseNum<'320') or (DWorkPhaseNum>'350' and DWorkPhaseNum<'360')");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    drTemp["ReportDesignBargainAmount"] = Math.Round(DTemp1, 2);

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='700'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["SpecDesignCharge"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["SpecDesignCharge"].ToString());
                    }
                    drTemp["ReportDesignBargainAmount"] = Math.Round(double.Parse(drTemp["ReportDesignBargainAmount"].ToString()) + DTemp1, 2);

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='361' or DWorkPhaseNum='362' or DWorkPhaseNum='363' or DWorkPhaseNum='364'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["SpecDesignCharge"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["SpecDesignCharge"].ToString());
                    }
                    drTemp["ReportDesignBargainAmount"] = Math.Round(double.Parse(drTemp["ReportDesignBargainAmount"].ToString()) + DTemp1, 2);

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbBargain2"].Select("BargainTypeNum='400' or BargainTypeNum='401' or BargainTypeNum='500' or BargainTypeNum='710' or BargainTypeNum='900' or BargainTypeNum='410' or BargainTypeNum='420'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["BargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["BargainAmount"].ToString());
                    }
                    drTemp["ReportEngTechnicalCombined"] = Math.Round(DTemp1, 2);

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='500' or DWorkPhaseNum='900' or (DWorkPhaseNum>='400' and DWorkPhaseNum<'500') or DWorkPhaseNum='710'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    drTemp["ReportTechServiceAmount"] = Math.Round(DTemp1, 2);//工程建设与技术咨询服务

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbBargain2"].Select("BargainTypeNum='700'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["BargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["BargainAmount"].ToString());
                    }
                    drTemp["ReportNewSigningCombined"] = Math.Round(DTemp1, 2);

                    DTemp1 = 0;
                    // In report 6, ReportContractBargainAmount is only the 700 completion amount,
                    // while the period block of report 2 builds it from 250, contracting, PMC and
                    // other amounts.
                    drTemps = dsStatic.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='700'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    drTemp["ReportContractBargainAmount"] = Math.Round(DTemp1, 2);

                    DTemp1 = 0;
                    // For the period, only place codes 201, 202, 203 and 300 are counted, not
                    // every code other than '100'.
                    drTemps = dsStatic.Tables["tbBargain2"].Select("ProjectPlaceNum='201' or ProjectPlaceNum='202' or ProjectPlaceNum='203' or ProjectPlaceNum='300'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["BargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["BargainAmount"].ToString());
                    }
                    drTemp["ReportOverEngNewSigningContracts"] = Math.Round(DTemp1, 2);

                    DTemp1 = 0;
                    DTemp2 = 0;
                    // The last step is the period 600–699 completion amount, the counterpart of
                    // FinishExternalBargainAmount.
                    drTemps = dsStatic.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum>='600' and DWorkPhaseNum<'700'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    drTemp["ReportExternalBargainAmount"] = Math.Round(DTemp1, 2);
                    drTemp.EndEdit();
                }
            }
            #endregion

            #region 报送汇总表8统计
            // Report 8 repeats the report 6 design figures and adds the breakdown of consulting,
            // supervision, management, cost and contracting.
            if (SRType == 8)
            {
                drTemps = dsSRData.Tables["tbSROperation"].Select("SRRecTypeNum=1");
                if (drTemps != null && drTemps.Length > 0)
                {
                    // The first pass writes the contract-side design subtotal and the
                    // completion-side design, investment and area figures.
                    drTemp = drTemps[0];
                    drTemp.BeginEdit();
                    foreach (DataColumn dc in dsSRData.Tables["tbSROperation"].Columns)
                    {
                        if (dc.DataType == typeof(int) ||
                        dc.DataType == typeof(long) ||
                        dc.DataType == typeof(float) ||
                        dc.DataType == typeof(double) ||
                        dc.DataType == typeof(Decimal) ||
                        dc.DataType == typeof(float) ||
                        dc.DataType == typeof(short))
                        {
                            if (drTemp[dc.ColumnName] == DBNull.Value) drTemp[dc.ColumnName] = 0;
                        }
                    }

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbBargain"].Select(" BargainTypeNum='200' or BargainTypeNum='210' or  BargainTypeNum='220' or BargainTypeNum='230' or BargainTypeNum='240'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["BargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["BargainAmount"].ToString());
                    }
                    drTemp["EngSurveyCombined"] = Math.Round(DTemp1, 2);//工程勘察小计

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetail"].Select(" DWorkPhaseNum='200' or DWorkPhaseNum='210' or DWorkPhaseNum='220' or DWorkPhaseNum='230' or DWorkPhaseNum='240'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString().Trim());
                    }
                    drTemp["EconBargainAmount"] = Math.Round(DTemp1, 2);//经济所合同额                                                           

                    DTemp1 = 0;
                    // EngDesignCombined is built exactly as in report 6, with two extra columns
                    // split out along the way.
                    drTemps = dsStatic.Tables["tbBargain"].Select(" BargainTypeNum='100' or BargainTypeNum='300' or BargainTypeNum='301' or BargainTypeNum='321' or BargainTypeNum='329'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["BargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["BargainAmount"].ToString());
                    }
                    drTemp["EngDesignCombined"] = Math.Round(DTemp1, 2);//工程设计小计

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbBargain"].Select(" BargainTypeNum='700'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["DesignMoney"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["DesignMoney"].ToString());
                    }
                    drTemp["EngDesignCombined"] = Math.Round(double.Parse(drTemp["EngDesignCombined"].ToString()) + DTemp1, 2);//工程设计总承包
                    // EngGeneralContracting receives the design money of type 700 alone, in
                    // addition to adding it to the design subtotal.
                    drTemp["EngGeneralContracting"] = Math.Round(DTemp1, 2);//合同中的总承包

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbBargain"].Select("BargainTypeNum='361' or BargainTypeNum='362' or BargainTypeNum='363' or BargainTypeNum='364'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["DesignMoney"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["DesignMoney"].ToString());
                    }
                    drTemp["EngDesignCombined"] = Math.Round(double.Parse(drTemp["EngDesignCombined"].ToString()) + DTemp1, 2);//合同中的特殊设计

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbBargain"].Select(" BargainTypeNum > '350' and BargainTypeNum< '360'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["BargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["BargainAmount"].ToString());
                    }
                    drTemp["EngDesignCombined"] = Math.Round(double.Parse(drTemp["EngDesignCombined"].ToString()) + DTemp1, 2);//合同中的专项设计
                    // ContractsSpecialDesign is the 351–359 contract amount already inside
                    // EngDesignCombined.
                    drTemp["ContractsSpecialDesign"] = Math.Round(DTemp1, 2);//合同中专项设计分摊部分

                    DTemp1 = 0;
                    // The completion-side design base leaves out '310', as in reports 2 and 6.
                    drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='100' or DWorkPhaseNum='300' or (DWorkPhaseNum>'310' and DWorkPhaseNum<'320') ");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    drTemp["DesingBargainAmount"] = Math.Round(DTemp1, 2);//设计合同额

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='361' or DWorkPhaseNum='362' or DWorkPhaseNum='363' or DWorkPhaseNum='364'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["SpecDesignCharge"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["SpecDesignCharge"].ToString());
                    }
                    drTemp["DesingBargainAmount"] = Math.Round(double.Parse(drTemp["DesingBargainAmount"].ToString()) + DTemp1, 2);//特殊设计合同额

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum>'350' and DWorkPhaseNum<'360'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    drTemp["DesingBargainAmount"] = Math.Round(double.Parse(drTemp["DesingBargainAmount"].ToString()) + DTemp1, 2);//专项设计合同额
                    // SpecDesignBargainAmount is the full 351–359 completion amount, the same
                    // share just added to DesingBargainAmount.
                    drTemp["SpecDesignBargainAmount"] = Math.Round(DTemp1, 2);//专项设计合同额

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='700'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["SpecDesignCharge"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["SpecDesignCharge"].ToString());
                    }
                    drTemp["DesingBargainAmount"] = Math.Round(double.Parse(drTemp["DesingBargainAmount"].ToString()) + DTemp1, 2);//总承包设计分摊部分
                    drTemp["ContractDesign"] = Math.Round(DTemp1, 2);//总承包设计分摊部分

                    DTemp1 = 0;
                    DTemp2 = 0;
                    // Investment and area of 312 and 313 are summed here as in report 2; report 6
                    // does not write them.
                    drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='312'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishInvest"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishInvest"].ToString());
                        if (drTemp1["BuildArea"] != DBNull.Value) DTemp2 += double.Parse(drTemp1["BuildArea"].ToString()) / 10000;
                    }
                    drTemp["PrepDesignInvest"] = Math.Round(DTemp1, 2);//工程初步设计总投资(万元)
                    drTemp["PrepDesignArea"] = Math.Round(DTemp2, 2); //工程初步设计总建筑面积(万平方米)

                    DTemp1 = 0;
                    DTemp2 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='313'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishInvest"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishInvest"].ToString());
                        if (drTemp1["BuildArea"] != DBNull.Value) DTemp2 += double.Parse(drTemp1["BuildArea"].ToString()) / 10000;
                    }
                    drTemp["ShopDrawingInvest"] = Math.Round(DTemp1, 2);//工程施工图设计总投资 
                    drTemp["ShopDrawingArea"] = Math.Round(DTemp2, 2);//工程施工图设计总建筑面积
                    drTemp.EndEdit();
                }

                // The same SRRecTypeNum=1 row is selected again, so the figures below add to the
                // row edited above. The null fill repeats and changes nothing already set.
                drTemps = dsSRData.Tables["tbSROperation"].Select("SRRecTypeNum=1");
                if (drTemps != null && drTemps.Length > 0)
                {
                    drTemp = drTemps[0];
                    drTemp.BeginEdit();
                    foreach (DataColumn dc in dsSRData.Tables["tbSROperation"].Columns)
                    {
                        if (dc.DataType == typeof(int) ||
                        dc.DataType == typeof(long) ||
                        dc.DataType == typeof(float) ||
                        dc.DataType == typeof(double) ||
                        dc.DataType == typeof(Decimal) ||
                        dc.DataType == typeof(float) ||
                        dc.DataType == typeof(short))
                        {
                            if (drTemp[dc.ColumnName] == DBNull.Value) drTemp[dc.ColumnName] = 0;
                        }
                    }

                    // EngTechnicalCombined uses the seven contract codes; the four breakdown
                    // columns below cover all of them except 900.
                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbBargain"].Select(" BargainTypeNum='400' or BargainTypeNum='401' or BargainTypeNum='500' or BargainTypeNum='710' or BargainTypeNum='900' or BargainTypeNum='410' or BargainTypeNum='420'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["BargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["BargainAmount"].ToString());
                    }
                    drTemp["EngTechnicalCombined"] = Math.Round(DTemp1, 2);

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbBargain"].Select(" BargainTypeNum='400' or BargainTypeNum='401'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["BargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["BargainAmount"].ToString());
                    }
                    drTemp["EngConsultingNewSigningContracts"] = Math.Round(DTemp1, 2);

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbBargain"].Select(" BargainTypeNum='500'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["BargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["BargainAmount"].ToString());
                    }
                    drTemp["EngSupervisionNewSignedContracts"] = Math.Round(DTemp1, 2);

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbBargain"].Select(" BargainTypeNum='710'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["BargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["BargainAmount"].ToString());
                    }
                    drTemp["NewSigningManagement"] = Math.Round(DTemp1, 2);

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbBargain"].Select(" BargainTypeNum='410' or BargainTypeNum='420'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["BargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["BargainAmount"].ToString());
                    }
                    // For example, an EngTechnicalCombined of 100 with the four parts totalling 85
                    // means 15 came from type 900 contracts.
                    drTemp["EngCostConsultingNewSigningContracts"] = Math.Round(DTemp1, 2);
                    
                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='500' or DWorkPhaseNum='900' or (DWorkPhaseNum>='400' and DWorkPhaseNum<'500') or DWorkPhaseNum='710'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    // The completion-side service total and its parts use the same codes as report
                    // 2.
                    drTemp["Water"] = Math.Round(DTemp1, 2);//工程建设与技术咨询服务

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='400' or DWorkPhaseNum='401'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    drTemp["ReferContract"] = Math.Round(DTemp1, 2);//咨询合同额 

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='500'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    drTemp["WatchContract"] = Math.Round(DTemp1, 2);//监理合同额

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='710'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    drTemp["ObjectBargainAmount"] = Math.Round(DTemp1, 2);//项目管理合同额

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='410' or DWorkPhaseNum='420'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    drTemp["Scale"] = Math.Round(DTemp1, 2);//造价合同额

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbBargain"].Select(" BargainTypeNum='700'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["BargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["BargainAmount"].ToString());
                    }
                    drTemp["NewSigningCombined"] = Math.Round(DTemp1, 2);//新签合同额小计

                    DTemp1 = 0;
                    // Overseas general contracting is type 700 restricted to place codes other
                    // than '100'.
                    drTemps = dsStatic.Tables["tbBargain"].Select(" BargainTypeNum='700' and  ProjectPlaceNum<>'100'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["BargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["BargainAmount"].ToString());
                    }
                    // OverEngGeneralContracting is part of both NewSigningCombined and
                    // OverEngNewSigningContracts, since the first covers type 700 and the second
                    // covers place codes other than '100'.
                    drTemp["OverEngGeneralContracting"] = Math.Round(DTemp1, 2);

                    DTemp1 = 0;
                    // Phase 670 counts in ContractContract here and is also shown alone in
                    // ComConOverEngContracting. It also falls inside the 600–699 range summed
                    // below.
                    drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='700' or DWorkPhaseNum='670'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    // Report 8's ContractContract includes 670 alongside 700, while report 6 uses
                    // 700 alone.
                    drTemp["ContractContract"] = Math.Round(DTemp1, 2);//总承包

                    DTemp1 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='670'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    drTemp["ComConOverEngContracting"] = Math.Round(DTemp1, 2);

                    DTemp1 = 0;
                    // Every contract type outside place '100' counts here, the same rule as in
                    // report 6.
                    drTemps = dsStatic.Tables["tbBargain"].Select("ProjectPlaceNum<>'100'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["BargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["BargainAmount"].ToString());
                    }
                    drTemp["OverEngNewSigningContracts"] = Math.Round(DTemp1, 2);

                    DTemp1 = 0;
                    DTemp2 = 0;
                    drTemps = dsStatic.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum>='600' and DWorkPhaseNum<'700'");
                    foreach (DataRow drTemp1 in drTemps)
                    {
                        if (drTemp1["FinishBargainAmount"] != DBNull.Value) DTemp1 += double.Parse(drTemp1["FinishBargainAmount"].ToString());
                    }
                    drTemp["FinishExternalBargainAmount"] = Math.Round(DTemp1, 2);
                    // This commits the second pass; together the two passes rewrite the report 8
                    // figures of the row.
                    drTemp.EndEdit();
                }
            }
            #endregion
        }

    }
}
