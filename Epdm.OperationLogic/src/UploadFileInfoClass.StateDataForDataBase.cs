/*
 * Builds and saves the statistical report for one report number and date. Queries are prepared in
 * an MSSQL or SQLite form and run one after another through the shared adapter into named tables
 * of ds. Counts and two-decimal totals are then derived by filtering those tables in memory and
 * written into the report rows. Type 6 fills only a monthly row; other types fill people,
 * operation and finance rows, with a second row for type 2 depending on intSRRecTypeNum. State is
 * shared through m_UserInfo, the reused drs and obj variables and two accumulators, and the steps
 * run in a fixed order ending in SaveNewStateData.
 */
using System;
using System.Data;
using System.Windows.Forms;
namespace Epdm.OperationLogic
{
    public partial class UploadFileInfoClass
    {
        /// <summary>
        /// 生成数据库统计文件数据
        /// </summary>
        public void CreateStateDataForDataBase(BelralinCommand comm, BelralinDataAdapter da,
                                               string strUpFileNum, int nUpFileType, string strStateDate, ref DataSet ds,
                                               int intSRRecTypeNum, string strStateNum, string strStateName)
        {
            // Fills the statistical report tables in ds for report strUpFileNum as of
            // strStateDate, then saves them. Type 6 fills only the monthly table and the basic
            // info; every other type fills the people, operation and finance tables. strStateDate
            // must parse with DateTime.Parse, because it is read that way many times below.
            DataRow dr = null;
            // Holds the result of each DataTable.Select below. Every filter replaces the previous
            // array, and its Length is what gets stored as a count, so nothing from an earlier
            // filter carries over.
            DataRow[] drs = null;
            // Receives each scalar from comm.ExecuteScalar in the patent and award section. Each
            // query overwrites it before it is read, so it never carries a value from one count to
            // the next.
            object obj;
            // These columns are copied by name from tbCorpBasicInfo into tbSRBasicInfo. FAX,
            // PHONENO and REGIONGRDCODE only exist there after the renames further down. COPRCMAN
            // is written to CorporateDirector instead of a column of the same name.
            string[] strArrayColNameForStrToInt = new string[]{"CORPNAME","CORPEVERNAME", "CORPCODE","LEGALMAN",
                                                         "ECONTYPENUM","ADMINSUBJECTIONNUM","HASLAN","FIRSTBIRTHYEAR",
                                                         "REGPRIN", "CORPBIRTHYEAR", "FAX","POSTALCODE","ADDRESS","DPARTORGANCOUNT",
                                                         "PHONENO","PARTORGANCOUNT", "HOMEPAGE","EMAIL","REGIONGRDCODE","UPCORPNAME",
                                                         "PRINCIPALUNITNUM","ADMINAREANUM","OWNERCITY","ISGROUPCORP","COMPANYMAINBUSINESS",
                                                         "COPRCMAN","CREDITCODE"};
            //基本信息
            string strComEndWorkStat = "select * from tbStatReport  where ReportNum=" + strUpFileNum;
            // ReportNum is concatenated without quotes, so strUpFileNum has to be text the
            // database reads as a literal.
            string strComBasInfComm = "select * from tbSRBasicInfo where ReportNum=" + strUpFileNum;
            //工作量
            string strComWorkStatCommP = "select * from tbSRPeople    where ReportNum=" + strUpFileNum + " order by SRRecTypeNum";
            // Ordering by SRRecTypeNum makes the filled rows arrive with type 1 first. Later code
            // addresses them only by position as Rows[0] and Rows[1], so this ordering is what
            // ties each position to a record type.
            string strComWorkStatCommO = "select * from tbSROperation where ReportNum=" + strUpFileNum + " order by SRRecTypeNum";
            // Same ordering as the operation rows. Finance rows are only created here, never given
            // values, so the ordering only matters to whatever reads them after saving.
            string strComWorkStatCommF = "select * from tbSRFinance   where ReportNum=" + strUpFileNum + " order by SRRecTypeNum";
            // Holds the subsidiary rows already stored for this report. They are replaced only
            // when intSRRecTypeNum is 2; otherwise they are loaded and handed to the save
            // untouched.
            string strComSRUnderCorpInfo = "select * from tbSRUnderCorpInfo   where ReportNum=" + strUpFileNum;
            // Loaded for every report type, but only the type 6 branch creates or changes a row in
            // it.
            string strComSRChongQingMonth = "select * from tbSRChongQingMonth   where ReportNum=" + strUpFileNum;

            // No filter is applied here: every subsidiary row is loaded, and it is used only when
            // the subsidiary list is rebuilt.
            string strGetCorpInfo = "select * from tbUnderCorpInfo";

            // The basic-info copy reads Rows[0] of this result, so the single row the database
            // returns first is the company record that feeds the report.
            string strGetCorpInfoForInt = "select top 1 * from tbCorpBasicInfo";
            // SQLite has no TOP clause, so it takes a single row with LIMIT 1 instead.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
                strGetCorpInfoForInt = "select * from tbCorpBasicInfo limit 1";
            // Only certificates whose list entry is marked IsPriTrade=1 are loaded. Only the first
            // such row is used.
            string strGetCorpcertInfo = "Select tbCorpcertInfo.CertCode,tbCertListInfo.TradeTypeNum,tbCertListInfo.TradeBoundNum,tbCertListInfo.LeadArtNum,tbCorpcertInfo.CertTypeNum,tbCorpcertInfo.TitleLevel from tbCorpcertInfo tbCorpcertInfo inner join tbCertListInfo tbCertListInfo on tbCertListInfo.CertNum=tbCorpcertInfo.CertNum where tbCertListInfo.IsPriTrade=1";


            // The {0} placeholders all take the statistics date. A person counts as on staff if
            // engaged on or before that date and not released before it, with WorkThingNum 001,
            // 002 or 003.
            string strGetUserInfoCount = "Select A.NowEngageDate,A.NowEngageEDate,A.TechTitleNum,B.TechTitleLevel,A.Birthday From tbUserInfo A left join tbTechTitleDic B on A.TechTitleNum=B.TechTitleNum Where A.NowEngageDate is NOT NULL and A.NowEngageDate<='{0}' AND (A.NowEngageEDate is NULL or A.NowEngageEDate>='{0}') and A.WorkThingNum in ('001','002','003')";
            // This query returns one row per registration, not one per person, so a person holding
            // two valid registrations is counted under both types. A registration counts while
            // AvailabilityDate is empty or not earlier than the statistics date.
            string strGetRegengineerCount = "Select B.RegEngineerTypeNum From tbUserInfo A inner join tbRegThing B on (A.UserNum=B.UserNum) Where A.NowEngageDate is NOT NULL and A.NowEngageDate<='{0}' AND (A.NowEngageEDate is NULL or A.NowEngageEDate>='{0}') and A.WorkThingNum in ('001','002','003') and (B.AvailabilityDate  is NULL or B.AvailabilityDate >='{0}')";
            // Same staff filter as above. It also requires an open engagement, or an engagement of
            // at least 365 days between start and end.
            string strGetUserInfoEngageCount = "Select A.NowEngageDate,A.NowEngageEDate From tbUserInfo A  Where A.NowEngageDate is NOT NULL and A.NowEngageDate<='{0}' AND (A.NowEngageEDate is NULL or A.NowEngageEDate>='{0}') and A.WorkThingNum in ('001','002','003') and (A.NowEngageEDate is NULL or (A.NowEngageEDate-A.NowEngageDate>=365))";
            // The SQLite branches replace whole query texts instead of patching them. Any change
            // to a filter must be made in both forms, or the two databases will count different
            // rows.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // SQLite stores dates so that plain subtraction does not give days. julianday
                // turns both ends into day numbers so the 365 test keeps its meaning.
                strGetUserInfoEngageCount = "Select A.NowEngageDate,A.NowEngageEDate From tbUserInfo A  Where A.NowEngageDate is NOT NULL and A.NowEngageDate<='{0}' AND (A.NowEngageEDate is NULL or A.NowEngageEDate>='{0}') and A.WorkThingNum in ('001','002','003') and ((A.NowEngageEDate is NULL) or (julianday(NowEngageEDate)-julianday(NowEngageDate)>=365))";
            }

            // Single quotes are doubled so that the state number and name can be placed inside
            // quoted SQL literals. A null becomes an empty string.
            string strStateNumSql = (strStateNum ?? "").Replace("'", "''");
            // The state name ends up inside LIKE '%...%', so only quotes are doubled. A % or _ in
            // the name still follows LIKE's wildcard rules when matching project names.
            string strStateNameSql = (strStateName ?? "").Replace("'", "''");

            // Year to date: completed work in the statistics year, up to and including its month.
            // Rows with ARMYINNEROP=1 are left out. They are counted only in the ZH query.
            string strOpInfoDetail = " select A.DWorkPhaseNum,A.FinishBargainAmount,B.BuildArea,A.FinishInvest,A.SpecDesignCharge,B.IsForeign from tbOpInfoDetail A inner join tbOp B on A.OpNum=B.OpNum where A.DWorkPhaseNum is not null and B.EDate is NOT NULL and YEAR(B.EDate)={0} and MONTH(B.EDate)<={1} and (B.ARMYINNEROP is null or B.ARMYINNEROP=0)";
            // An empty state number means no region filter. Otherwise a project counts if its
            // province matches or its name contains the state name.
            if ((strStateNum ?? "").Trim() != "")
                strOpInfoDetail += " and (B.ProvinceNum='" + strStateNumSql + "' or B.OpName like '%" + strStateNameSql + "%')";



            // Mirrors the MSSQL year-to-date query with strftime, so {0} receives the year as text
            // such as '2014' and {1} a two-digit month.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // strftime returns text, so year and month are compared as strings. The month
                // argument must therefore be two digits ('03'), which is why strMonth is zero
                // padded below.
                strOpInfoDetail = " select A.DWorkPhaseNum,A.FinishBargainAmount,B.BuildArea,A.FinishInvest,A.SpecDesignCharge,B.IsForeign from tbOpInfoDetail A inner join tbOp B on A.OpNum=B.OpNum where A.DWorkPhaseNum is not null and B.EDate is NOT NULL and strftime('%Y',B.EDate)='{0}' and strftime('%m',B.EDate)<='{1}' and (B.ARMYINNEROP is null or B.ARMYINNEROP=0)";
                // The region filter has to be appended again here, because the SQLite assignment
                // above replaced the string that already carried it. Without this, SQLite reports
                // would count every province.
                if ((strStateNum ?? "").Trim() != "")
                    strOpInfoDetail += " and (B.ProvinceNum='" + strStateNumSql + "' or B.OpName like '%" + strStateNameSql + "%')";
            }

            // Contracts signed in the statistics year up to and including its month, with a
            // contract type set.
            string strBargainInfo = " select BargainTypeNum,ProjectPlaceNum,BargainAmount,PutonDate,DesignMoney  from tbBargain where BargainTypeNum is not null and PutonDate is NOT NULL and YEAR(PutonDate)={0} and MONTH(PutonDate)<={1}";
            // Neither form of the contract query has a region filter. Contracts are counted for
            // all places regardless of strStateNum, unlike the work-detail queries.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // The {0} and {1} slots are quoted text here, so the year and the zero-padded
                // month are substituted as strings, matching what strftime returns.
                strBargainInfo = " select  BargainTypeNum,ProjectPlaceNum,BargainAmount,PutonDate,DesignMoney  from tbBargain where BargainTypeNum is not null and PutonDate is NOT NULL and strftime('%Y',PutonDate)='{0}' and strftime('%m',PutonDate)<='{1}'";
            }


            // The quarter ending with the statistics month: the month itself and the two before
            // it. For June that is months 6, 5 and 4.
            string strOpInfoDetail2 = " select A.DWorkPhaseNum,A.FinishBargainAmount,B.BuildArea,A.FinishInvest,A.SpecDesignCharge,B.IsForeign from tbOpInfoDetail A inner join tbOp B on A.OpNum=B.OpNum where A.DWorkPhaseNum is not null and (B.ARMYINNEROP is null or B.ARMYINNEROP=0) and B.EDate is NOT NULL and YEAR(B.EDate)={0} and (MONTH(B.EDate)={1} or MONTH(B.EDate)={1}-1 or MONTH(B.EDate)={1}-2)";
            // On MSSQL the region filter is added to the quarterly text before the placeholders
            // are formatted. Braces in the state values would be read by string.Format as format
            // items.
            if ((strStateNum ?? "").Trim() != "")
                strOpInfoDetail2 += " and (B.ProvinceNum='" + strStateNumSql + "' or B.OpName like '%" + strStateNameSql + "%')";

            // This form uses a left join, but the B.EDate is NOT NULL test in the WHERE clause
            // drops any detail row without a matching project. The row set therefore equals that
            // of the inner join used on MSSQL.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // The SQLite form holds only the year filter here. The quarter months are appended
                // later: the statistics month and the two before it.
                strOpInfoDetail2 = " select A.DWorkPhaseNum,A.FinishBargainAmount,B.BuildArea,A.FinishInvest,A.SpecDesignCharge,B.IsForeign from tbOpInfoDetail A left join tbOp B on A.OpNum=B.OpNum where A.DWorkPhaseNum is not null and (B.ARMYINNEROP is null or B.ARMYINNEROP=0) and B.EDate is NOT NULL and strftime('%Y',B.EDate)='{0}' ";
                // The filter is re-added after the replacement above. It is placed before the
                // month conditions appended later, which joins them with AND in any order.
                if ((strStateNum ?? "").Trim() != "")
                    strOpInfoDetail2 += " and (B.ProvinceNum='" + strStateNumSql + "' or B.OpName like '%" + strStateNameSql + "%')";
            }

            // Contracts signed in the same three-month window as the quarterly work query.
            string strBargainInfo2 = " select BargainTypeNum,ProjectPlaceNum,BargainAmount,PutonDate,DesignMoney from tbBargain where BargainTypeNum is not null and PutonDate is NOT NULL and YEAR(PutonDate)={0} and (MONTH(PutonDate)={1} or MONTH(PutonDate)={1}-1 or MONTH(PutonDate)={1}-2)";
            // Keeping only {0} means this text is formatted with a single argument later. Passing
            // the month as well would be ignored, and any brace left in would throw.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // As with the quarterly work query, the SQLite form carries only the year. The
                // months are appended after formatting.
                strBargainInfo2 = " select BargainTypeNum,ProjectPlaceNum,BargainAmount,PutonDate,DesignMoney from tbBargain where BargainTypeNum is not null and PutonDate is NOT NULL and  strftime('%Y',PutonDate)='{0}'";
            }


            // Work completed in the statistics month alone.
            string strOpInfoDetail3 = " select A.DWorkPhaseNum,A.FinishBargainAmount,B.BuildArea,A.FinishInvest,A.SpecDesignCharge from tbOpInfoDetail A inner join tbOp B on A.OpNum=B.OpNum where A.DWorkPhaseNum is not null and (B.ARMYINNEROP is null or B.ARMYINNEROP=0) and B.EDate is NOT NULL and YEAR(B.EDate)={0} and MONTH(B.EDate)={1}";

            // Appended on the MSSQL text before formatting. The SQLite branch below builds its own
            // copy, so it needs its own append.
            if ((strStateNum ?? "").Trim() != "")
                strOpInfoDetail3 += " and (B.ProvinceNum='" + strStateNumSql + "' or B.OpName like '%" + strStateNameSql + "%')";

            // As with the quarterly query, the left join plus the B.EDate is NOT NULL test yields
            // the same rows as an inner join.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // Only the year is set here. The single-month filter is appended after formatting.
                strOpInfoDetail3 = " select A.DWorkPhaseNum,A.FinishBargainAmount,B.BuildArea,A.FinishInvest,A.SpecDesignCharge from tbOpInfoDetail A left join tbOp B on A.OpNum=B.OpNum where A.DWorkPhaseNum is not null and (B.ARMYINNEROP is null or B.ARMYINNEROP=0) and B.EDate is NOT NULL and strftime('%Y',B.EDate)='{0}' ";
                // Re-added because the line above discarded the filtered MSSQL text.
                if ((strStateNum ?? "").Trim() != "")
                    strOpInfoDetail3 += " and (B.ProvinceNum='" + strStateNumSql + "' or B.OpName like '%" + strStateNameSql + "%')";
            }



            // The counterpart of the year-to-date query for ARMYINNEROP=1 only. It feeds the
            // second operation row when intSRRecTypeNum is 3.
            string strOpInfoDetailZH = " select A.DWorkPhaseNum,A.FinishBargainAmount,B.BuildArea,A.FinishInvest,A.SpecDesignCharge,B.IsForeign from tbOpInfoDetail A inner join tbOp B on A.OpNum=B.OpNum where A.DWorkPhaseNum is not null and B.EDate is NOT NULL and YEAR(B.EDate)={0} and MONTH(B.EDate)<={1} and B.ARMYINNEROP=1";
            // The ZH total uses the same region rule as the year-to-date query, so the main and
            // ARMYINNEROP=1 rows cover the same provinces.
            if ((strStateNum ?? "").Trim() != "")
                strOpInfoDetailZH += " and (B.ProvinceNum='" + strStateNumSql + "' or B.OpName like '%" + strStateNameSql + "%')";



            // Unlike the quarterly and single-month SQLite forms, this one keeps {1}, so it is
            // formatted together with the year-to-date text using the padded month.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // Differs from the SQLite year-to-date query only in requiring B.ARMYINNEROP=1
                // instead of excluding it, so each work row falls into exactly one of the two
                // totals.
                strOpInfoDetailZH = " select A.DWorkPhaseNum,A.FinishBargainAmount,B.BuildArea,A.FinishInvest,A.SpecDesignCharge,B.IsForeign from tbOpInfoDetail A inner join tbOp B on A.OpNum=B.OpNum where A.DWorkPhaseNum is not null and B.EDate is NOT NULL and strftime('%Y',B.EDate)='{0}' and strftime('%m',B.EDate)<='{1}' and B.ARMYINNEROP=1";
                // Re-applied after the replacement, as in the other SQLite branches.
                if ((strStateNum ?? "").Trim() != "")
                    strOpInfoDetailZH += " and (B.ProvinceNum='" + strStateNumSql + "' or B.OpName like '%" + strStateNameSql + "%')";
            }


            //单位信息
            strGetUserInfoCount = string.Format(strGetUserInfoCount, strStateDate);
            // The same date goes into three places: engagement start, engagement end and
            // registration validity. strStateDate is inserted as given, so its text form must be
            // one the database compares correctly with stored dates.
            strGetRegengineerCount = string.Format(strGetRegengineerCount, strStateDate);
            // Formatted with the same date, so the engaged count is taken from the same staff set
            // as the headcount query, with the extra 365-day rule.
            strGetUserInfoEngageCount = string.Format(strGetUserInfoEngageCount, strStateDate);



            // On MSSQL, year and month go in as plain numbers. For example, 2014-06-30 gives 2014
            // and 6, and the quarterly query becomes MONTH=6 or 6-1 or 6-2.
            if (m_UserInfo.DataType == DatabaseType.MSSQL)
            {
                // strStateDate is parsed again on every use, each time with the same result. A
                // text DateTime.Parse rejects throws here with FormatException, before any table
                // is filled.
                strOpInfoDetail = string.Format(strOpInfoDetail, DateTime.Parse(strStateDate).Year, DateTime.Parse(strStateDate).Month);
                // Contracts for 2014-06-30 become YEAR(PutonDate)=2014 and MONTH(PutonDate)<=6,
                // which is January through June.
                strBargainInfo = string.Format(strBargainInfo, DateTime.Parse(strStateDate).Year, DateTime.Parse(strStateDate).Month);
                // For 2014-06-30 this becomes MONTH(B.EDate)=6 or MONTH(B.EDate)=6-1 or
                // MONTH(B.EDate)=6-2, and the database evaluates the subtractions.
                strOpInfoDetail2 = string.Format(strOpInfoDetail2, DateTime.Parse(strStateDate).Year, DateTime.Parse(strStateDate).Month);
                // Uses the same three-month window as the quarterly work query, so quarterly
                // contracts and completions cover identical months.
                strBargainInfo2 = string.Format(strBargainInfo2, DateTime.Parse(strStateDate).Year, DateTime.Parse(strStateDate).Month);

                // Only the statistics month itself is selected here, e.g. MONTH(B.EDate)=6 for
                // June.
                strOpInfoDetail3 = string.Format(strOpInfoDetail3, DateTime.Parse(strStateDate).Year, DateTime.Parse(strStateDate).Month);

                // Year and month are formatted exactly as for the year-to-date query, keeping the
                // two totals on the same period.
                strOpInfoDetailZH = string.Format(strOpInfoDetailZH, DateTime.Parse(strStateDate).Year, DateTime.Parse(strStateDate).Month);
            }
            else if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // Two-digit month, so 3 becomes "03" and matches strftime('%m').
                string strMonth = string.Format("{0:D2}", DateTime.Parse(strStateDate).Month);
                // The year is inserted into '{0}' as text, e.g. '2014', and the padded month into
                // '{1}', so <= compares two-character strings: '03' <= '06' is true.
                strOpInfoDetail = string.Format(strOpInfoDetail, DateTime.Parse(strStateDate).Year, strMonth);
                strBargainInfo = string.Format(strBargainInfo, DateTime.Parse(strStateDate).Year, strMonth);

                // The ZH text received both placeholders, so it is formatted like the year-to-date
                // query.
                strOpInfoDetailZH = string.Format(strOpInfoDetailZH, DateTime.Parse(strStateDate).Year, strMonth);

                // Only {0} is formatted here, since the SQLite text has no {1}.
                strOpInfoDetail2 = string.Format(strOpInfoDetail2, DateTime.Parse(strStateDate).Year);
                // Quarter-end months are written out literally. Every other month goes through the
                // D2 format in the final else: August gives '08', '07' and '06'. Either way the
                // window is the statistics month and the two months before it.
                if (strMonth == "03")
                    strOpInfoDetail2 += " and (strftime('%m',B.EDate)='03' or strftime('%m',B.EDate)='02' or strftime('%m',B.EDate)='01')";
                else if (strMonth == "06")
                    strOpInfoDetail2 += " and (strftime('%m',B.EDate)='06' or strftime('%m',B.EDate)='05' or strftime('%m',B.EDate)='04')";
                else if (strMonth == "09")
                    strOpInfoDetail2 += " and (strftime('%m',B.EDate)='09' or strftime('%m',B.EDate)='08' or strftime('%m',B.EDate)='07')";
                else if (strMonth == "12")
                    strOpInfoDetail2 += " and (strftime('%m',B.EDate)='12' or strftime('%m',B.EDate)='11' or strftime('%m',B.EDate)='10')";
                else
                    strOpInfoDetail2 += string.Format(" and (strftime('%m',B.EDate)='{0:D2}' or strftime('%m',B.EDate)='{1:D2}' or strftime('%m',B.EDate)='{2:D2}')", DateTime.Parse(strStateDate).Month, DateTime.Parse(strStateDate).Month - 1, DateTime.Parse(strStateDate).Month - 2);




                // The year is formatted first and the month condition appended after, because the
                // SQLite text carries no {1} slot.
                strBargainInfo2 = string.Format(strBargainInfo2, DateTime.Parse(strStateDate).Year);
                // The same month rule as the quarterly work query, applied to PutonDate. For June
                // the appended text accepts '06', '05' and '04'.
                if (strMonth == "03")
                    strBargainInfo2 += " and (strftime('%m',PutonDate)='03' or strftime('%m',PutonDate)='02' or strftime('%m',PutonDate)='01')";
                else if (strMonth == "06")
                    strBargainInfo2 += " and (strftime('%m',PutonDate)='06' or strftime('%m',PutonDate)='05' or strftime('%m',PutonDate)='04')";
                else if (strMonth == "09")
                    strBargainInfo2 += " and (strftime('%m',PutonDate)='09' or strftime('%m',PutonDate)='08' or strftime('%m',PutonDate)='07')";
                else if (strMonth == "12")
                    strBargainInfo2 += " and (strftime('%m',PutonDate)='12' or strftime('%m',PutonDate)='11' or strftime('%m',PutonDate)='10')";
                else
                    strBargainInfo2 += string.Format(" and (strftime('%m',PutonDate)='{0:D2}' or strftime('%m',PutonDate)='{1:D2}' or strftime('%m',PutonDate)='{2:D2}')", DateTime.Parse(strStateDate).Month, DateTime.Parse(strStateDate).Month - 1, DateTime.Parse(strStateDate).Month - 2);



                // The single month is appended as text, e.g. "06", matching strftime output.
                strOpInfoDetail3 = string.Format(strOpInfoDetail3, DateTime.Parse(strStateDate).Year);
                // strMonth is already two digits, so June appends strftime('%m',B.EDate)='06'.
                strOpInfoDetail3 += " and strftime('%m',B.EDate)='" + strMonth + "'";
            }

            // Each fill loads into a table named after its source. All later code looks the tables
            // up by these names, so the names and the fill order of the shared adapter must stay
            // in step.
            da.SelectCommand.CommandText = strComEndWorkStat;
            // A caller may pass null. In that case a new DataSet is created and handed back
            // through ref.
            if (ds == null)
                ds = new DataSet();
            // The header row of this report, if one was saved earlier. An empty result leads to a
            // new header row being added further down.
            m_UserInfo.DataAdapterFill(da, ds, "tbStatReport");

            da.SelectCommand.CommandText = strComBasInfComm;
            // Zero or one basic-info row is expected. Only Rows[0] is ever written.
            m_UserInfo.DataAdapterFill(da, ds, "tbSRBasicInfo");

            da.SelectCommand.CommandText = strComWorkStatCommP;
            // Existing people rows are loaded so that values stored earlier, such as
            // ProducePeopleCount for type 2, survive a rebuild.
            m_UserInfo.DataAdapterFill(da, ds, "tbSRPeople");

            da.SelectCommand.CommandText = strComWorkStatCommO;
            // Existing operation rows are reused: their stored numbers stay unless a block below
            // overwrites the same column.
            m_UserInfo.DataAdapterFill(da, ds, "tbSROperation");

            da.SelectCommand.CommandText = strComWorkStatCommF;
            // Finance rows are loaded only so that missing ones can be created before saving.
            m_UserInfo.DataAdapterFill(da, ds, "tbSRFinance");

            da.SelectCommand.CommandText = strGetCorpInfoForInt;
            // The single company row is loaded under its own name. Its columns are renamed in
            // memory below, which does not change the database table.
            m_UserInfo.DataAdapterFill(da, ds, "tbCorpBasicInfo");

            da.SelectCommand.CommandText = strGetCorpcertInfo;
            // Primary-trade certificates land under the name tbCorpcertInfo even though the query
            // joins two tables. Only Rows[0] is read.
            m_UserInfo.DataAdapterFill(da, ds, "tbCorpcertInfo");

            da.SelectCommand.CommandText = strGetUserInfoCount;
            // Staff on the books at the statistics date. Its row count is the headcount, and its
            // title columns feed the title counts.
            m_UserInfo.DataAdapterFill(da, ds, "tbUserInfo");

            da.SelectCommand.CommandText = strGetRegengineerCount;
            // One row per valid registration. The people section counts these rows by
            // RegEngineerTypeNum.
            m_UserInfo.DataAdapterFill(da, ds, "tbRegThing");

            da.SelectCommand.CommandText = strGetUserInfoEngageCount;
            // Stored under an in-memory name that exists in no database table. Only its row count
            // is used.
            m_UserInfo.DataAdapterFill(da, ds, "tbUserInfoEngage");

            da.SelectCommand.CommandText = strOpInfoDetail;
            // Year-to-date completed work excluding ARMYINNEROP=1. It feeds the annual operation
            // totals and the type 6 year totals.
            m_UserInfo.DataAdapterFill(da, ds, "tbOpInfoDetail");

            da.SelectCommand.CommandText = strBargainInfo;
            // Year-to-date contracts. They feed the new-contract totals of the newer annual layout
            // only.
            m_UserInfo.DataAdapterFill(da, ds, "tbBargain");


            da.SelectCommand.CommandText = strOpInfoDetail2;
            // Quarterly completed work. It is read only by the type 7 block.
            m_UserInfo.DataAdapterFill(da, ds, "tbOpInfoDetail2");

            da.SelectCommand.CommandText = strOpInfoDetail3;
            // Single-month completed work. It is read only by the type 6 Report... columns.
            m_UserInfo.DataAdapterFill(da, ds, "tbOpInfoDetail3");

            da.SelectCommand.CommandText = strBargainInfo2;
            // Quarterly contracts. They are read only by the type 7 block from 2014 on.
            m_UserInfo.DataAdapterFill(da, ds, "tbBargain2");

            da.SelectCommand.CommandText = strComSRUnderCorpInfo;
            // Subsidiary rows already stored for this report. They are rebuilt below when
            // intSRRecTypeNum is 2.
            m_UserInfo.DataAdapterFill(da, ds, "tbSRUnderCorpInfo");

            da.SelectCommand.CommandText = strGetCorpInfo;
            // Current subsidiary records, copied one for one into tbSRUnderCorpInfo when it is
            // rebuilt.
            m_UserInfo.DataAdapterFill(da, ds, "tbUnderCorpInfo");

            da.SelectCommand.CommandText = strOpInfoDetailZH;
            // Year-to-date ARMYINNEROP=1 work. It is read only for the second operation row when
            // type 2 has record type 3.
            m_UserInfo.DataAdapterFill(da, ds, "tbOpInfoDetailZH");

            da.SelectCommand.CommandText = strComSRChongQingMonth;
            // Monthly row of this report for type 6. It is loaded for every type.
            m_UserInfo.DataAdapterFill(da, ds, "tbSRChongQingMonth");

            // The renames must come after the fill and before the copy loop. Until then the copy
            // would look for FAX, PHONENO and REGIONGRDCODE under names that do not exist. At
            // least one tbCorpBasicInfo row is needed, because Rows[0] is read directly.
            ds.Tables["tbCorpBasicInfo"].Columns["FAXNO"].ColumnName = "FAX";
            // Renaming throws if a column with the new name already exists, and a missing source
            // column makes Columns[...] return null. Both columns must be present exactly once.
            ds.Tables["tbCorpBasicInfo"].Columns["OFFICEPHONE"].ColumnName = "PHONENO";
            // The copy list asks for REGIONGRDCODE in upper case. DataColumnCollection falls back
            // to a case-insensitive match when no exact-case name exists, so the lookup finds
            // RegionGrdCode.
            ds.Tables["tbCorpBasicInfo"].Columns["STATENUM"].ColumnName = "RegionGrdCode";
            // A report that has not been saved yet has no header row, so one is created with the
            // number and the statistics date.
            if (!(ds.Tables["tbStatReport"].Rows.Count > 0))
            {
                // NewRow creates a detached row with the table's columns. It joins the table only
                // when Rows.Add runs below.
                dr = ds.Tables["tbStatReport"].NewRow();
                dr["ReportNum"] = strUpFileNum;
                // StatDate is given the date text as passed. The DataColumn converts it to its own
                // type on assignment.
                dr["StatDate"] = strStateDate;
                // After this, Rows[0] exists in the header table.
                ds.Tables["tbStatReport"].Rows.Add(dr);
            }

            // A new basic-info row is stamped with today's date and the logged-in user as lister.
            // An existing row keeps its stored values.
            if (!(ds.Tables["tbSRBasicInfo"].Rows.Count > 0))
            {
                // Only a new basic-info row receives ReportNum, ReportDate and Lister. Reports
                // that were saved before keep their original lister and date.
                dr = ds.Tables["tbSRBasicInfo"].NewRow();
                dr["ReportNum"] = strUpFileNum;
                // DateTime.Today has no time part, so ReportDate is midnight of the day the report
                // is built.
                dr["ReportDate"] = DateTime.Today;
                dr["Lister"] = m_UserInfo.UserName;
                // From here on, Rows[0] exists, which the copy loop below depends on.
                ds.Tables["tbSRBasicInfo"].Rows.Add(dr);
            }
            // Only the first basic-info row is refreshed. It is overwritten from the company
            // record each time the report is rebuilt.
            ds.Tables["tbSRBasicInfo"].Rows[0].BeginEdit();
            // Each name must exist as a column in both tables, except COPRCMAN, which needs no
            // target column of its own. An unknown name makes the DataRow indexer throw
            // ArgumentException partway through the copy.
            foreach (string strColName in strArrayColNameForStrToInt)
            {
                // The array holds upper-case names, so ToUpper only guards this comparison against
                // case differences.
                if (strColName.ToUpper() == "COPRCMAN")
                {
                    // Values are assigned as objects, so DBNull in the company record is copied as
                    // DBNull.
                    ds.Tables["tbSRBasicInfo"].Rows[0]["CorporateDirector"] = ds.Tables["tbCorpBasicInfo"].Rows[0][strColName];
                }
                else
                {
                    // A non-null value is converted to the target column's type on assignment, and
                    // a value that cannot be converted throws.
                    ds.Tables["tbSRBasicInfo"].Rows[0][strColName] = ds.Tables["tbCorpBasicInfo"].Rows[0][strColName];
                }
            }
            // Takes the certificate fields from the first primary-trade certificate. With none,
            // the fields are cleared: CertCode to an empty string and the rest to DBNull, so stale
            // values do not survive.
            if (ds.Tables["tbCorpcertInfo"].Rows.Count > 0)
            {
                // With several primary-trade certificates, the row the query returns first
                // supplies all six fields, so they always come from the same certificate.
                ds.Tables["tbSRBasicInfo"].Rows[0]["CertCode"] = ds.Tables["tbCorpcertInfo"].Rows[0]["CertCode"];
                ds.Tables["tbSRBasicInfo"].Rows[0]["TradeTypeNum"] = ds.Tables["tbCorpcertInfo"].Rows[0]["TradeTypeNum"];
                ds.Tables["tbSRBasicInfo"].Rows[0]["TradeBOundNum"] = ds.Tables["tbCorpcertInfo"].Rows[0]["TradeBOundNum"];
                ds.Tables["tbSRBasicInfo"].Rows[0]["LeadArtNum"] = ds.Tables["tbCorpcertInfo"].Rows[0]["LeadArtNum"];
                ds.Tables["tbSRBasicInfo"].Rows[0]["CertTypeNum"] = ds.Tables["tbCorpcertInfo"].Rows[0]["CertTypeNum"];
                ds.Tables["tbSRBasicInfo"].Rows[0]["TitleLevel"] = ds.Tables["tbCorpcertInfo"].Rows[0]["TitleLevel"];
            }
            else
            {
                // CertCode becomes an empty string rather than DBNull, while the other five fields
                // become DBNull.
                ds.Tables["tbSRBasicInfo"].Rows[0]["CertCode"] = "";
                ds.Tables["tbSRBasicInfo"].Rows[0]["TradeTypeNum"] = DBNull.Value;
                ds.Tables["tbSRBasicInfo"].Rows[0]["TradeBOundNum"] = DBNull.Value;
                ds.Tables["tbSRBasicInfo"].Rows[0]["LeadArtNum"] = DBNull.Value;
                ds.Tables["tbSRBasicInfo"].Rows[0]["CertTypeNum"] = DBNull.Value;
                ds.Tables["tbSRBasicInfo"].Rows[0]["TitleLevel"] = DBNull.Value;
            }
            // Closes the edit opened before the copy loop, applying the company and certificate
            // values as one change to the row.
            ds.Tables["tbSRBasicInfo"].Rows[0].EndEdit();
            // These two accumulators are shared by every block below. Each block resets what it
            // uses before summing. In some blocks dArea holds a money total rather than an area.
            double dDoubleValue = 0, dArea = 0;

            #region 人员

            //重庆统计表
            if (nUpFileType == 6)
            {
                // The monthly table for type 6 gets a row on first use. Only Rows[0] is filled.
                if (!(ds.Tables["tbSRChongQingMonth"].Rows.Count > 0))
                {
                    // A new monthly row carries only ReportNum. Every numeric field is then zeroed
                    // by the loop below.
                    dr = ds.Tables["tbSRChongQingMonth"].NewRow();
                    dr["ReportNum"] = strUpFileNum;
                    ds.Tables["tbSRChongQingMonth"].Rows.Add(dr);
                }
                // BeginEdit defers the row's change events and validation until EndEdit at the end
                // of this branch.
                ds.Tables["tbSRChongQingMonth"].Rows[0].BeginEdit();
                // Numeric columns still DBNull are set to 0. This gives every total a value, and
                // lets read-modify-write lines parse the column with ToString without failing on
                // an empty value.
                foreach (DataColumn dcTemp in ds.Tables["tbSRChongQingMonth"].Columns)
                {
                    // float is the C# alias of System.Single, so the two tests match the same
                    // type. Byte, text and date columns are left alone.
                    if ((dcTemp.DataType == typeof(System.Int32))
                            || (dcTemp.DataType == typeof(System.Int64))
                            || (dcTemp.DataType == typeof(System.Single))
                            || (dcTemp.DataType == typeof(System.Double))
                            || (dcTemp.DataType == typeof(System.Decimal))
                            || (dcTemp.DataType == typeof(float))
                            || (dcTemp.DataType == typeof(System.Int16))
                        )
                    {
                        // Only DBNull values become 0. A number stored from an earlier build stays
                        // until a line below overwrites that column.
                        if (ds.Tables["tbSRChongQingMonth"].Rows[0][dcTemp.ColumnName] == DBNull.Value)
                            ds.Tables["tbSRChongQingMonth"].Rows[0][dcTemp.ColumnName] = 0;
                    }
                }
                // Headcount is the number of staff rows returned for the statistics date.
                ds.Tables["tbSRChongQingMonth"].Rows[0]["TotalPeopleCount"] = ds.Tables["tbUserInfo"].Rows.Count;

                // Counts staff with any title. A level of 1 or 2 narrows it to the senior count
                // that follows.
                drs = ds.Tables["tbUserInfo"].Select("TECHTITLENUM is not NULL");
                ds.Tables["tbSRChongQingMonth"].Rows[0]["TechPeopleCount"] = drs.Length;

                // Title levels 1 and 2 count as senior.
                drs = ds.Tables["tbUserInfo"].Select("TECHTITLENUM is not NULL and (TechTitleLevel=1 or TechTitleLevel=2)");
                // Written to HighPlace of the monthly row. The people table uses the same rule for
                // its own HighPlace.
                ds.Tables["tbSRChongQingMonth"].Rows[0]["HighPlace"] = drs.Length;

                // Each total resets the accumulator before its loop, so no amount leaks into the
                // next column.
                dDoubleValue = 0;
                dArea = 0;
                // DWorkPhaseNum is compared as text, so '600' to under '700' covers the
                // three-digit codes 600–699. A code of another length would sort differently.
                drs = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum>='600' and DWorkPhaseNum<'700'");
                // Rows without an amount are skipped, so an empty selection leaves the total at 0.
                foreach (DataRow drTemp in drs)
                {
                    // double.Parse reads the value's ToString output in the current culture, so
                    // the value round-trips within one culture.
                    if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                        dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                }
                // Math.Round with two digits rounds midpoints to even by default. A sum of 12.3456
                // is stored as 12.35.
                ds.Tables["tbSRChongQingMonth"].Rows[0]["ExternalProjectAmount"] = Math.Round(dDoubleValue, 2);

                // From here the same year-to-date table is split into survey totals. The code
                // lists are exact matches, not ranges.
                dDoubleValue = 0;
                // Survey work: codes 200, 210, 220, 230 and 240, summed from the completed amount.
                // Rows with no amount add nothing.
                drs = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='200' or DWorkPhaseNum='210' or DWorkPhaseNum='220' or DWorkPhaseNum='230' or DWorkPhaseNum='240'");
                foreach (DataRow drTemp in drs)
                {
                    if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                        dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                }
                // Survey completions land in EconBargainAmount of the monthly row.
                ds.Tables["tbSRChongQingMonth"].Rows[0]["EconBargainAmount"] = Math.Round(dDoubleValue, 2);

                // Design codes here include 310, unlike the annual design total further down.
                dDoubleValue = 0;
                // Design work: 100, 300 and 310 up to but not including 320. Here 310 itself is
                // included.
                drs = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='100' or DWorkPhaseNum='300' or (DWorkPhaseNum>='310' and DWorkPhaseNum<'320')");
                foreach (DataRow drTemp in drs)
                {
                    if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                        dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                }
                // Holds the year-to-date design total. The Report... variant below uses the
                // single-month table.
                ds.Tables["tbSRChongQingMonth"].Rows[0]["DesingBargainAmount"] = Math.Round(dDoubleValue, 2);



                // The same three groupings are repeated on tbOpInfoDetail3, which holds only the
                // statistics month.
                dDoubleValue = 0;
                // The same three sums as above, but from the single-month data, stored in the
                // Report... columns.
                drs = ds.Tables["tbOpInfoDetail3"].Select("DWorkPhaseNum>='600' and DWorkPhaseNum<'700'");
                foreach (DataRow drTemp in drs)
                {
                    if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                        dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                }
                // For 2014-06-30 this sums only June completions coded 600–699, while
                // ExternalProjectAmount sums January to June.
                ds.Tables["tbSRChongQingMonth"].Rows[0]["ReportExternalProjectAmount"] = Math.Round(dDoubleValue, 2);

                dDoubleValue = 0;
                // Same survey codes as the year total, limited to the statistics month.
                drs = ds.Tables["tbOpInfoDetail3"].Select("DWorkPhaseNum='200' or DWorkPhaseNum='210' or DWorkPhaseNum='220' or DWorkPhaseNum='230' or DWorkPhaseNum='240'");
                foreach (DataRow drTemp in drs)
                {
                    if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                        dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                }
                // Single-month survey completions.
                ds.Tables["tbSRChongQingMonth"].Rows[0]["ReportEconBargainAmount"] = Math.Round(dDoubleValue, 2);

                dDoubleValue = 0;
                // Same design grouping as the year total, including 310.
                drs = ds.Tables["tbOpInfoDetail3"].Select("DWorkPhaseNum='100' or DWorkPhaseNum='300' or (DWorkPhaseNum>='310' and DWorkPhaseNum<'320')");
                foreach (DataRow drTemp in drs)
                {
                    if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                        dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                }
                // Single-month design completions.
                ds.Tables["tbSRChongQingMonth"].Rows[0]["ReportDesingBargainAmount"] = Math.Round(dDoubleValue, 2);







                // Ends the monthly row's edit. The type 6 path touches no other report table
                // before saving.
                ds.Tables["tbSRChongQingMonth"].Rows[0].EndEdit();

            }
            else
            {
                // All report types other than 6. The first row is SRRecTypeNum 1. A second row
                // with SRRecTypeNum 2 is added only for type 2 when intSRRecTypeNum is 2, and only
                // when the table was empty.
                if (!(ds.Tables["tbSRPeople"].Rows.Count > 0))
                {
                    // A new first row is tagged SRRecTypeNum 1. It is created only when no people
                    // rows were loaded at all.
                    dr = ds.Tables["tbSRPeople"].NewRow();
                    dr["ReportNum"] = strUpFileNum;
                    dr["SRRecTypeNum"] = 1;
                    ds.Tables["tbSRPeople"].Rows.Add(dr);
                    // A second people row exists only for type 2 with record type 2. For record
                    // type 3 there is no second people row, unlike the operation and finance
                    // tables.
                    if (nUpFileType == 2 && intSRRecTypeNum == 2)
                    {
                        dr = ds.Tables["tbSRPeople"].NewRow();
                        dr["ReportNum"] = strUpFileNum;
                        dr["SRRecTypeNum"] = 2;
                        // The second row receives no computed counts. It gets only its numeric
                        // nulls zeroed further down.
                        ds.Tables["tbSRPeople"].Rows.Add(dr);
                    }
                }
                // Every count below is written to Rows[0]. Rows[1], when present, only has its
                // numeric nulls zeroed.
                ds.Tables["tbSRPeople"].Rows[0].BeginEdit();
                // Zeroes the numeric nulls of Rows[0] before the counts are set, so columns no
                // count below touches still end as 0 rather than DBNull.
                foreach (DataColumn dcTemp in ds.Tables["tbSRPeople"].Columns)
                {
                    if ((dcTemp.DataType == typeof(System.Int32))
                        || (dcTemp.DataType == typeof(System.Int64))
                        || (dcTemp.DataType == typeof(System.Single))
                        || (dcTemp.DataType == typeof(System.Double))
                        || (dcTemp.DataType == typeof(System.Decimal))
                        || (dcTemp.DataType == typeof(float))
                        || (dcTemp.DataType == typeof(System.Int16))
                    )
                    {
                        // Existing values stay. Only DBNull becomes 0.
                        if (ds.Tables["tbSRPeople"].Rows[0][dcTemp.ColumnName] == DBNull.Value)
                            ds.Tables["tbSRPeople"].Rows[0][dcTemp.ColumnName] = 0;
                    }
                }

                // The registered total counts every valid registration except type 600. Because a
                // person with two registrations has two rows, this total can exceed the headcount.
                drs = ds.Tables["tbRegThing"].Select("RegEngineerTypeNum<>'600'");
                // Type 600 registrations fall outside both this total and the other count below.
                // They are counted nowhere in the people row.
                ds.Tables["tbSRPeople"].Rows[0]["RegManTotalCount"] = drs.Length;

                // Exact code matches. A registration with a code outside every list here and in
                // the other counts is counted only in OtherRegengineer.
                drs = ds.Tables["tbRegThing"].Select("RegEngineerTypeNum='011'");
                ds.Tables["tbSRPeople"].Rows[0]["AArchitect"] = drs.Length;

                drs = ds.Tables["tbRegThing"].Select("RegEngineerTypeNum='012'");
                ds.Tables["tbSRPeople"].Rows[0]["BArchitect"] = drs.Length;

                drs = ds.Tables["tbRegThing"].Select("RegEngineerTypeNum='021'");
                // Each specialised count is simply the number of matching registration rows, so
                // two registrations of the same person and code count twice.
                ds.Tables["tbSRPeople"].Rows[0]["OneStruct"] = drs.Length;

                drs = ds.Tables["tbRegThing"].Select("RegEngineerTypeNum='022'");
                ds.Tables["tbSRPeople"].Rows[0]["TwoStruct"] = drs.Length;

                drs = ds.Tables["tbRegThing"].Select("RegEngineerTypeNum='030'");
                // Rock takes code 030 alone.
                ds.Tables["tbSRPeople"].Rows[0]["Rock"] = drs.Length;

                // From 2011 on, equipment (522–524), electrical (041, 520, 521) and chemical (061)
                // registrations get their own columns. Before 2011 those columns are not written
                // here.
                if (DateTime.Parse(strStateDate).Year >= 2011)
                {
                    // Three equipment codes are combined into one column. For 2010 reports this
                    // whole block is skipped and the three columns keep their zeroed or stored
                    // values.
                    drs = ds.Tables["tbRegThing"].Select("RegEngineerTypeNum in ('522','523','524')");
                    ds.Tables["tbSRPeople"].Rows[0]["EquipEngineerCount"] = drs.Length;

                    drs = ds.Tables["tbRegThing"].Select("RegEngineerTypeNum in ('041','520','521')");
                    // 041 and the 520-series codes together form the electrical count.
                    ds.Tables["tbSRPeople"].Rows[0]["ElecEngineerCount"] = drs.Length;

                    drs = ds.Tables["tbRegThing"].Select("RegEngineerTypeNum='061'");
                    // A single code makes up the chemical count.
                    ds.Tables["tbSRPeople"].Rows[0]["ChemEngineerCount"] = drs.Length;
                }
                drs = ds.Tables["tbRegThing"].Select("RegEngineerTypeNum='221'");
                // These counts run for every year, unlike the block above.
                ds.Tables["tbSRPeople"].Rows[0]["LayoutEngineerCount"] = drs.Length;

                drs = ds.Tables["tbRegThing"].Select("RegEngineerTypeNum='201'");
                ds.Tables["tbSRPeople"].Rows[0]["BuildingEngineerCount"] = drs.Length;

                drs = ds.Tables["tbRegThing"].Select("RegEngineerTypeNum='211'");
                ds.Tables["tbSRPeople"].Rows[0]["HavenEngineerCount"] = drs.Length;

                drs = ds.Tables["tbRegThing"].Select("RegEngineerTypeNum='231'");
                ds.Tables["tbSRPeople"].Rows[0]["AConstruct"] = drs.Length;

                drs = ds.Tables["tbRegThing"].Select("RegEngineerTypeNum='232'");
                ds.Tables["tbSRPeople"].Rows[0]["BConstruct"] = drs.Length;

                // The exclusion list depends on the year so that the specialised counts and
                // OtherRegengineer never overlap. The specialised counts plus OtherRegengineer
                // equal RegManTotalCount.
                if (DateTime.Parse(strStateDate).Year >= 2011)
                {
                    // Other registrations are those not in the listed codes, and 600 is always
                    // excluded. From 2011 on, the list also holds the codes that got their
                    // own columns that year, so they are not counted a second time as other.
                    drs = ds.Tables["tbRegThing"].Select("RegEngineerTypeNum not in ('011','012','021','022','030','221','201','211','231','232','600','041','061','520','521','522','523','524')");
                }
                else
                {
                    // Before 2011 the equipment, electrical and chemical codes are not in the
                    // list, so they count as other.
                    drs = ds.Tables["tbRegThing"].Select("RegEngineerTypeNum not in ('011','012','021','022','030','221','201','211','231','232','600')");
                }
                ds.Tables["tbSRPeople"].Rows[0]["OtherRegengineer"] = drs.Length;

                // TotalPeopleCount is always overwritten. For type 2, ProducePeopleCount is left
                // as stored, so a value typed in for that report survives a rebuild.
                ds.Tables["tbSRPeople"].Rows[0]["TotalPeopleCount"] = ds.Tables["tbUserInfo"].Rows.Count;
                // A new type 2 row has ProducePeopleCount zeroed by the null loop, so it starts at
                // 0 until a value is stored.
                if (nUpFileType != 2)
                    ds.Tables["tbSRPeople"].Rows[0]["ProducePeopleCount"] = ds.Tables["tbUserInfo"].Rows.Count;
                // Each row here also appears in tbUserInfo, so with 10 staff of whom 2 have short
                // closed engagements this gives 8 against a headcount of 10.
                ds.Tables["tbSRPeople"].Rows[0]["EngagePeopleCount"] = ds.Tables["tbUserInfoEngage"].Rows.Count;

                // People with any technical title are counted both as TechPeopleCount and as
                // TechnicalPerson.
                drs = ds.Tables["tbUserInfo"].Select("TECHTITLENUM is not NULL");
                // drs keeps this titled-staff selection for the age loop below, so the order of
                // these lines matters.
                ds.Tables["tbSRPeople"].Rows[0]["TechPeopleCount"] = drs.Length;
                // Both columns receive the same number.
                ds.Tables["tbSRPeople"].Rows[0]["TechnicalPerson"] = drs.Length;

                // Reused for each titled person's parsed birthday.
                DateTime dtBirthDay;
                // Starts at zero on every build, so the stored value is replaced outright.
                int nSixtyPeopleCount = 0;
                // Among titled staff with a birthday, this counts those who have not yet reached
                // 60. Age is measured against the current clock, not against strStateDate. For
                // example, someone born 1970-05-01 is counted until 2030-05-01. Rows with no
                // birthday are skipped, so they are not counted.
                foreach (DataRow drTemp in drs)
                {
                    // Titled staff with no birthday are skipped and fall outside the count.
                    if (drTemp["Birthday"] == DBNull.Value)
                        continue;
                    // The birthday goes through ToString and DateTime.Parse in the current
                    // culture, so a stored DateTime round-trips.
                    dtBirthDay = DateTime.Parse(drTemp["Birthday"].ToString());
                    // AddYears keeps month and day where possible. A 1964-02-29 birthday plus 60
                    // years gives 2024-02-29, but plus 61 would give the last day of February.
                    // Because DateTime.Now includes the time, someone turning 60 today is still
                    // counted until midnight.
                    if (dtBirthDay.AddYears(60) >= DateTime.Now)//大于等于今天 表明没有满60
                    {
                        // Counts only people who have not yet reached the 60-year mark.
                        ++nSixtyPeopleCount;
                    }
                }
                // Holds the number of titled staff under 60.
                ds.Tables["tbSRPeople"].Rows[0]["SixtyYearTechnicalPerson"] = nSixtyPeopleCount;

                // Senior, middle and junior titles follow title levels 1–2, 3 and 4–5. A titled
                // person whose level is empty or outside 1–5 falls into none of them.
                drs = ds.Tables["tbUserInfo"].Select("TECHTITLENUM is not NULL and (TechTitleLevel=1 or TechTitleLevel=2)");
                // Same senior rule as the monthly table.
                ds.Tables["tbSRPeople"].Rows[0]["HighPlace"] = drs.Length;

                drs = ds.Tables["tbUserInfo"].Select("TECHTITLENUM is not NULL and TechTitleLevel=3");
                // Level 3 alone counts as middle.
                ds.Tables["tbSRPeople"].Rows[0]["MiddlePlace"] = drs.Length;

                drs = ds.Tables["tbUserInfo"].Select("TECHTITLENUM is not NULL and (TechTitleLevel=4 or TechTitleLevel=5)");
                // Levels 4 and 5 count as basic. HighPlace plus MiddlePlace plus BasicPlace can be
                // below TechPeopleCount when levels are empty.
                ds.Tables["tbSRPeople"].Rows[0]["BasicPlace"] = drs.Length;
                // Ends the first people row's edit. All computed people counts are on Rows[0].
                ds.Tables["tbSRPeople"].Rows[0].EndEdit();
                // Rows[1] is assumed to exist here. It was either loaded or added above under the
                // same condition.
                if (nUpFileType == 2 && intSRRecTypeNum == 2)
                {
                    ds.Tables["tbSRPeople"].Rows[1].BeginEdit();
                    // Same zeroing as for Rows[0], so the second row's numeric fields are never
                    // DBNull when saved.
                    foreach (DataColumn dcTemp in ds.Tables["tbSRPeople"].Columns)
                    {
                        if ((dcTemp.DataType == typeof(System.Int32))
                            || (dcTemp.DataType == typeof(System.Int64))
                            || (dcTemp.DataType == typeof(System.Single))
                            || (dcTemp.DataType == typeof(System.Double))
                            || (dcTemp.DataType == typeof(System.Decimal))
                            || (dcTemp.DataType == typeof(float))
                            || (dcTemp.DataType == typeof(System.Int16))
                        )
                        {
                            if (ds.Tables["tbSRPeople"].Rows[1][dcTemp.ColumnName] == DBNull.Value)
                                ds.Tables["tbSRPeople"].Rows[1][dcTemp.ColumnName] = 0;
                        }
                    }
                    // The second people row is saved with zeros or its stored values only.
                    ds.Tables["tbSRPeople"].Rows[1].EndEdit();
                }
                #endregion

                #region 工作量
                // The second operation row uses intSRRecTypeNum itself as its type, so it can be 2
                // or 3. People uses a fixed 2.
                if (!(ds.Tables["tbSROperation"].Rows.Count > 0))
                {
                    // Created only when the table was empty. A loaded table keeps its existing
                    // rows and record types.
                    dr = ds.Tables["tbSROperation"].NewRow();
                    dr["ReportNum"] = strUpFileNum;
                    dr["SRRecTypeNum"] = 1;
                    ds.Tables["tbSROperation"].Rows.Add(dr);
                    // Record type 2 or 3 both give a second operation row, tagged with that
                    // number.
                    if (nUpFileType == 2 && intSRRecTypeNum > 1)
                    {
                        dr = ds.Tables["tbSROperation"].NewRow();
                        dr["ReportNum"] = strUpFileNum;
                        dr["SRRecTypeNum"] = intSRRecTypeNum;
                        ds.Tables["tbSROperation"].Rows.Add(dr);
                    }
                }

                // Numeric nulls on Rows[0] are zeroed first, so the read-back sums below always
                // find a number to parse.
                ds.Tables["tbSROperation"].Rows[0].BeginEdit();
                // Zeroing first matters for the read-back steps: double.Parse on DBNull's empty
                // text would throw FormatException.
                foreach (DataColumn dcTemp in ds.Tables["tbSROperation"].Columns)
                {
                    if ((dcTemp.DataType == typeof(System.Int32))
                        || (dcTemp.DataType == typeof(System.Int64))
                        || (dcTemp.DataType == typeof(System.Single))
                        || (dcTemp.DataType == typeof(System.Double))
                        || (dcTemp.DataType == typeof(System.Decimal))
                        || (dcTemp.DataType == typeof(float))
                        || (dcTemp.DataType == typeof(System.Int16))
                    )
                    {
                        // Only DBNull becomes 0. Stored numbers stay until overwritten below.
                        if (ds.Tables["tbSROperation"].Rows[0][dcTemp.ColumnName] == DBNull.Value)
                            ds.Tables["tbSROperation"].Rows[0][dcTemp.ColumnName] = 0;
                    }
                }
                #region 年报统计

                // && binds tighter than ||. This is the newer annual layout: type 2 from 2013, or
                // type 7 from 2014. Everything else falls to the older layout in the else branch.
                if ((nUpFileType == 2 && DateTime.Parse(strStateDate).Year >= 2013) || nUpFileType == 7 && DateTime.Parse(strStateDate).Year >= 2014)
                {
                    // Starting the newer layout. Survey contracts use BargainAmount from
                    // year-to-date contracts, completions use FinishBargainAmount from work
                    // details.
                    dDoubleValue = 0;
                    // New survey contracts come from contract amounts signed year to date.
                    // Completed survey work below comes from the work details instead.
                    drs = ds.Tables["tbBargain"].Select(" BargainTypeNum='200' or BargainTypeNum='210' or BargainTypeNum='220' or BargainTypeNum='230' or BargainTypeNum='240'");
                    // Contract rows with no amount are skipped, so the sum stays 0 for an empty
                    // selection.
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["BargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["BargainAmount"].ToString());
                    }
                    // Holds the year-to-date value of new survey contracts.
                    ds.Tables["tbSROperation"].Rows[0]["EngSurveyCombined"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    // The same survey codes, matched against completed work instead of contracts.
                    drs = ds.Tables["tbOpInfoDetail"].Select(" DWorkPhaseNum='200' or DWorkPhaseNum='210' or DWorkPhaseNum='220' or DWorkPhaseNum='230' or DWorkPhaseNum='240'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                    }
                    // EconBargainAmount keeps the same meaning in both layouts: completed survey
                    // amount.
                    ds.Tables["tbSROperation"].Rows[0]["EconBargainAmount"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    // Design contracts are built up in four steps that read back the column
                    // written just before. The order matters: this assignment must come first,
                    // because the later steps add to it. Example: 100 from these codes, +20 design
                    // share of type 700, +5 design money of 361–364, +30 of 351–359 gives 155.
                    drs = ds.Tables["tbBargain"].Select(" BargainTypeNum='100' or BargainTypeNum='300' or BargainTypeNum='301' or BargainTypeNum='321' or BargainTypeNum='329'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["BargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["BargainAmount"].ToString());
                    }
                    // This plain assignment resets EngDesignCombined. The three read-back steps
                    // after it would otherwise add onto a value left from a previous build.
                    ds.Tables["tbSROperation"].Rows[0]["EngDesignCombined"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    // For general contracts (700), only the design money share is added to design.
                    // The same share alone becomes EngGeneralContracting.
                    drs = ds.Tables["tbBargain"].Select(" BargainTypeNum='700'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["DesignMoney"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["DesignMoney"].ToString());
                    }
                    // Each read-back rounds again, so sub-cent parts are lost per step. 10.004
                    // then +0.004 is stored as 10.00 at both steps, while a single sum of 10.008
                    // would give 10.01.
                    ds.Tables["tbSROperation"].Rows[0]["EngDesignCombined"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["EngDesignCombined"].ToString()) + dDoubleValue, 2);
                    // EngGeneralContracting receives only the design share of type 700, the same
                    // amount just added to design.
                    ds.Tables["tbSROperation"].Rows[0]["EngGeneralContracting"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    // With text comparison, '360' < x < '365' selects 361–364. Here DesignMoney is
                    // summed, not the full amount.
                    drs = ds.Tables["tbBargain"].Select(" BargainTypeNum>'360' and BargainTypeNum<'365'");
                    // DesignMoney, not BargainAmount, is summed here. A 361 contract of 500 with
                    // DesignMoney 40 adds 40.
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["DesignMoney"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["DesignMoney"].ToString());
                    }
                    // Second read-back step for design contracts.
                    ds.Tables["tbSROperation"].Rows[0]["EngDesignCombined"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["EngDesignCombined"].ToString()) + dDoubleValue, 2);

                    dDoubleValue = 0;
                    // 351–359 add their full contract amount to design and are also kept alone as
                    // ContractsSpecialDesign.
                    drs = ds.Tables["tbBargain"].Select(" BargainTypeNum > '350' and BargainTypeNum< '360'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["BargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["BargainAmount"].ToString());
                    }
                    // Third read-back step. Its amount also stands alone in ContractsSpecialDesign
                    // on the next line.
                    ds.Tables["tbSROperation"].Rows[0]["EngDesignCombined"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["EngDesignCombined"].ToString()) + dDoubleValue, 2);
                    // Holds only the 351–359 part of the design total.
                    ds.Tables["tbSROperation"].Rows[0]["ContractsSpecialDesign"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    // Completed design starts from 100, 300 and codes strictly between 310 and
                    // 320. Unlike the monthly sum, 310 itself is left out here. The next three
                    // steps add to this value read back from the row.
                    drs = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='100' or DWorkPhaseNum='300' or (DWorkPhaseNum>'310' and DWorkPhaseNum<'320') ");
                    // Rows with no completed amount add nothing.
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                    }
                    // Plain assignment restarting the completed-design total before the three
                    // read-back steps.
                    ds.Tables["tbSROperation"].Rows[0]["DesingBargainAmount"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    // For 361–364 only the design charge counts toward completed design, not the
                    // full completed amount.
                    drs = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum>'360' and DWorkPhaseNum<'365'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["SpecDesignCharge"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["SpecDesignCharge"].ToString());
                    }
                    // Adds the 361–364 design charges to completed design.
                    ds.Tables["tbSROperation"].Rows[0]["DesingBargainAmount"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["DesingBargainAmount"].ToString()) + dDoubleValue, 2);

                    dDoubleValue = 0;
                    // For 351–359, the full completed amount counts toward design in this layout,
                    // without subtracting any charge.
                    drs = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum>'350' and DWorkPhaseNum<'360'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                    }
                    // After this step, design holds base codes plus 361–364 charges plus 351–359
                    // amounts.
                    ds.Tables["tbSROperation"].Rows[0]["DesingBargainAmount"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["DesingBargainAmount"].ToString()) + dDoubleValue, 2);
                    // Holds the 351–359 completed amount alone.
                    ds.Tables["tbSROperation"].Rows[0]["SpecDesignBargainAmount"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    // For completed general contracts (700), the design charge is added to design
                    // and also kept alone as ContractDesign.
                    drs = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='700'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["SpecDesignCharge"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["SpecDesignCharge"].ToString());
                    }
                    // Last read-back step. The 700 design charge closes the completed-design
                    // total.
                    ds.Tables["tbSROperation"].Rows[0]["DesingBargainAmount"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["DesingBargainAmount"].ToString()) + dDoubleValue, 2);
                    // Holds the design charge of completed general contracts alone.
                    ds.Tables["tbSROperation"].Rows[0]["ContractDesign"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    dArea = 0;
                    // BuildArea is divided by 10000 per row. For example, 25000 becomes 2.5, and
                    // two such rows sum to 5. Investment is summed unscaled.
                    drs = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='312'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishInvest"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishInvest"].ToString());
                        if (drTemp["BuildArea"] != System.DBNull.Value)
                            dArea += (double.Parse(drTemp["BuildArea"].ToString()) / 10000);
                    }
                    // FinishInvest is summed as stored, with no division.
                    ds.Tables["tbSROperation"].Rows[0]["PrepDesignInvest"] = Math.Round(dDoubleValue, 2);
                    // The total area is divided by 10000 before rounding. Two rows of 12345 give
                    // 1.2345 + 1.2345 = 2.469, stored as 2.47.
                    ds.Tables["tbSROperation"].Rows[0]["PrepDesignArea"] = Math.Round(dArea, 2);

                    dDoubleValue = 0;
                    dArea = 0;
                    // Same investment and area rules as 312, for code 313.
                    drs = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='313'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishInvest"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishInvest"].ToString());
                        if (drTemp["BuildArea"] != System.DBNull.Value)
                            dArea += (double.Parse(drTemp["BuildArea"].ToString()) / 10000);
                    }
                    // Investment for 313 only.
                    ds.Tables["tbSROperation"].Rows[0]["ShopDrawingInvest"] = Math.Round(dDoubleValue, 2);
                    // Area for 313, divided by 10000 like the 312 area.
                    ds.Tables["tbSROperation"].Rows[0]["ShopDrawingArea"] = Math.Round(dArea, 2);

                    dDoubleValue = 0;
                    // Technical service contracts are the sum of consulting (400, 401),
                    // supervision (500), management (710), 900, and cost consulting (410, 420).
                    // Each part except 900 is also stored alone below.
                    drs = ds.Tables["tbBargain"].Select(" BargainTypeNum='400' or BargainTypeNum='401' or BargainTypeNum='500' or BargainTypeNum='710' or BargainTypeNum='900' or BargainTypeNum='410' or BargainTypeNum='420'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["BargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["BargainAmount"].ToString());
                    }
                    // The combined technical total includes 900, which has no separate column
                    // among the parts that follow.
                    ds.Tables["tbSROperation"].Rows[0]["EngTechnicalCombined"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    drs = ds.Tables["tbBargain"].Select(" BargainTypeNum='400' or BargainTypeNum='401'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["BargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["BargainAmount"].ToString());
                    }
                    // Consulting part of the technical total.
                    ds.Tables["tbSROperation"].Rows[0]["EngConsultingNewSigningContracts"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    drs = ds.Tables["tbBargain"].Select(" BargainTypeNum='500'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["BargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["BargainAmount"].ToString());
                    }
                    // Supervision part.
                    ds.Tables["tbSROperation"].Rows[0]["EngSupervisionNewSignedContracts"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    drs = ds.Tables["tbBargain"].Select(" BargainTypeNum='710'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["BargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["BargainAmount"].ToString());
                    }
                    // Management part.
                    ds.Tables["tbSROperation"].Rows[0]["NewSigningManagement"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    drs = ds.Tables["tbBargain"].Select(" BargainTypeNum='410' or BargainTypeNum='420'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["BargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["BargainAmount"].ToString());
                    }
                    // Cost consulting part.
                    ds.Tables["tbSROperation"].Rows[0]["EngCostConsultingNewSigningContracts"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    // Completed technical service: 500, 900, every 400-series code, and 710.
                    drs = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='500' or DWorkPhaseNum='900' or (DWorkPhaseNum>='400' and DWorkPhaseNum<'500') or DWorkPhaseNum='710'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                    }
                    // Water holds completed technical service in both layouts.
                    ds.Tables["tbSROperation"].Rows[0]["Water"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    drs = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='400' or DWorkPhaseNum='401'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                    }
                    // Completed consulting, codes 400 and 401.
                    ds.Tables["tbSROperation"].Rows[0]["ReferContract"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    drs = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='500'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                    }
                    // Completed supervision.
                    ds.Tables["tbSROperation"].Rows[0]["WatchContract"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    drs = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='710'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                    }
                    // Completed management, code 710.
                    ds.Tables["tbSROperation"].Rows[0]["ObjectBargainAmount"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    drs = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='410' or DWorkPhaseNum='420'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                    }
                    // Completed cost consulting, stored in the Scale column.
                    ds.Tables["tbSROperation"].Rows[0]["Scale"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    drs = ds.Tables["tbBargain"].Select(" BargainTypeNum='700'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["BargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["BargainAmount"].ToString());
                    }
                    // Holds the full amount of type 700 contracts. Only their design share went to
                    // EngGeneralContracting above.
                    ds.Tables["tbSROperation"].Rows[0]["NewSigningCombined"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    // Overseas general contracts are type 700 with a project place other than 100.
                    drs = ds.Tables["tbBargain"].Select(" BargainTypeNum='700' and  ProjectPlaceNum<>'100'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["BargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["BargainAmount"].ToString());
                    }
                    // A subset of NewSigningCombined: the same 700 contracts, kept only when the
                    // project place is not 100.
                    ds.Tables["tbSROperation"].Rows[0]["OverEngGeneralContracting"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    // Completed general contracting takes 700 together with 670. 670 alone is
                    // stored next as well.
                    drs = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='700' or DWorkPhaseNum='670'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                    }
                    // ContractContract here means completed 700 plus 670. The older layout builds
                    // it from different codes.
                    ds.Tables["tbSROperation"].Rows[0]["ContractContract"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    drs = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='670'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                    }
                    // Holds code 670 alone, which is also inside ContractContract.
                    ds.Tables["tbSROperation"].Rows[0]["ComConOverEngContracting"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    // Overseas new contracts take every contract type whose project place is not
                    // 100.
                    drs = ds.Tables["tbBargain"].Select("ProjectPlaceNum<>'100'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["BargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["BargainAmount"].ToString());
                    }
                    // Covers all contract types, not only 700, so it can exceed
                    // OverEngGeneralContracting.
                    ds.Tables["tbSROperation"].Rows[0]["OverEngNewSigningContracts"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    dArea = 0;
                    // dArea is reset here but not used in this sum.
                    drs = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum>='600' and DWorkPhaseNum<'700'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                    }
                    // The last figure of the newer layout. Columns only the older layout writes,
                    // such as Terra, keep their stored or zeroed values.
                    ds.Tables["tbSROperation"].Rows[0]["FinishExternalBargainAmount"] = Math.Round(dDoubleValue, 2);
                }
                else
                {
                    // The older layout. It uses completed work only, not new contracts, and the
                    // Terra total is built in four read-back steps.
                    dDoubleValue = 0;
                    // dArea is reset here but used only in the Terra steps further down.
                    dArea = 0;
                    // Same 600–699 range as the newer layout.
                    drs = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum>='600' and DWorkPhaseNum<'700'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[0]["FinishExternalBargainAmount"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    // Overseas contract amount takes only 610, 620 and 630. The larger total above
                    // takes 600–699.
                    drs = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='610' or DWorkPhaseNum='620' or DWorkPhaseNum='630'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                    }
                    // Holds 610, 620 and 630, which lie inside the 600–699 range of
                    // FinishExternalBargainAmount.
                    ds.Tables["tbSROperation"].Rows[0]["OutContractAmount"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    // Survey completions, same codes as the newer layout.
                    drs = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='200' or DWorkPhaseNum='210' or DWorkPhaseNum='220' or DWorkPhaseNum='230' or DWorkPhaseNum='240'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[0]["EconBargainAmount"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    // Strictly between '310' and '320', so 310 itself is left out here, as in the
                    // newer layout.
                    drs = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='100' or DWorkPhaseNum='300' or (DWorkPhaseNum>'310' and DWorkPhaseNum<'320') ");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                    }
                    // Plain assignment that restarts completed design before its three read-back
                    // steps.
                    ds.Tables["tbSROperation"].Rows[0]["DesingBargainAmount"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    drs = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum>'360' and DWorkPhaseNum<'365'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["SpecDesignCharge"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["SpecDesignCharge"].ToString());
                    }
                    // Adds the 361–364 design charges.
                    ds.Tables["tbSROperation"].Rows[0]["DesingBargainAmount"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["DesingBargainAmount"].ToString()) + dDoubleValue, 2);

                    dDoubleValue = 0;
                    drs = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum>'350' and DWorkPhaseNum<'360'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                    }
                    // Adds the 351–359 completed amounts in full. The same amounts also feed Terra
                    // below, net of their charges.
                    ds.Tables["tbSROperation"].Rows[0]["DesingBargainAmount"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["DesingBargainAmount"].ToString()) + dDoubleValue, 2);
                    ds.Tables["tbSROperation"].Rows[0]["SpecDesignBargainAmount"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    drs = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='700'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["SpecDesignCharge"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["SpecDesignCharge"].ToString());
                    }
                    // Adds the 700 design charge and keeps it separately in ContractDesign.
                    ds.Tables["tbSROperation"].Rows[0]["DesingBargainAmount"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["DesingBargainAmount"].ToString()) + dDoubleValue, 2);
                    ds.Tables["tbSROperation"].Rows[0]["ContractDesign"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    dArea = 0;
                    drs = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='312'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishInvest"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishInvest"].ToString());
                        if (drTemp["BuildArea"] != System.DBNull.Value)
                            dArea += (double.Parse(drTemp["BuildArea"].ToString()) / 10000);
                    }
                    // Same 312 investment rule as the newer layout.
                    ds.Tables["tbSROperation"].Rows[0]["PrepDesignInvest"] = Math.Round(dDoubleValue, 2);
                    // Area divided by 10000, as above.
                    ds.Tables["tbSROperation"].Rows[0]["PrepDesignArea"] = Math.Round(dArea, 2);

                    dDoubleValue = 0;
                    dArea = 0;
                    drs = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='313'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishInvest"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishInvest"].ToString());
                        if (drTemp["BuildArea"] != System.DBNull.Value)
                            dArea += (double.Parse(drTemp["BuildArea"].ToString()) / 10000);
                    }
                    // 313 investment.
                    ds.Tables["tbSROperation"].Rows[0]["ShopDrawingInvest"] = Math.Round(dDoubleValue, 2);
                    // 313 area.
                    ds.Tables["tbSROperation"].Rows[0]["ShopDrawingArea"] = Math.Round(dArea, 2);

                    dDoubleValue = 0;
                    drs = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='500' or DWorkPhaseNum='900' or (DWorkPhaseNum>='400' and DWorkPhaseNum<'500') or DWorkPhaseNum='710'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                    }
                    // Completed technical service, same range rule as the newer layout.
                    ds.Tables["tbSROperation"].Rows[0]["Water"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    drs = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='400' or DWorkPhaseNum='401'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                    }
                    // Completed consulting.
                    ds.Tables["tbSROperation"].Rows[0]["ReferContract"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    drs = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='500'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                    }
                    // Completed supervision.
                    ds.Tables["tbSROperation"].Rows[0]["WatchContract"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    drs = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='710'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                    }
                    // Completed management.
                    ds.Tables["tbSROperation"].Rows[0]["ObjectBargainAmount"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    drs = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='410' or DWorkPhaseNum='420'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                    }
                    // Completed cost consulting.
                    ds.Tables["tbSROperation"].Rows[0]["Scale"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    // Code 250 seeds both Terra and EarthBargainAmount.
                    drs = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='250'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                    }
                    // Terra starts from code 250, which is also kept alone as EarthBargainAmount.
                    // The following steps add to Terra read back from the row.
                    ds.Tables["tbSROperation"].Rows[0]["Terra"] = Math.Round(dDoubleValue, 2);
                    // EarthBargainAmount keeps only the 250 part, while Terra grows in the next
                    // steps.
                    ds.Tables["tbSROperation"].Rows[0]["EarthBargainAmount"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    // 800, 830, 700 and 720 add their full completed amount to Terra and start
                    // ContractContract.
                    drs = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='800' or DWorkPhaseNum='830' or DWorkPhaseNum='700' or DWorkPhaseNum='720'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                    }
                    // Terra is read back and increased. With 40 from 250 and 60 from these codes,
                    // Terra becomes 100 and ContractContract 60.
                    ds.Tables["tbSROperation"].Rows[0]["Terra"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["Terra"].ToString()) + dDoubleValue, 2);
                    // A plain assignment that restarts ContractContract, which the 810/820 step
                    // then adds to.
                    ds.Tables["tbSROperation"].Rows[0]["ContractContract"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    dArea = 0;
                    // Both completed amounts and design charges are summed over the same rows, so
                    // the net is per group, not per row.
                    drs = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='810' or DWorkPhaseNum='820'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                        // Here dArea holds the design charge, not an area. For 810 and 820 the
                        // amount added is completed amount minus design charge. Example: 100
                        // completed with 15 charge adds 85 to both Terra and ContractContract.
                        if (drTemp["SpecDesignCharge"] != System.DBNull.Value)
                            dArea += double.Parse(drTemp["SpecDesignCharge"].ToString());
                    }
                    // A negative net is possible if charges exceed amounts, and it is stored as
                    // is.
                    ds.Tables["tbSROperation"].Rows[0]["Terra"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["Terra"].ToString()) + dDoubleValue - dArea, 2);
                    // ContractContract gains the same net 810/820 amount as Terra.
                    ds.Tables["tbSROperation"].Rows[0]["ContractContract"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["ContractContract"].ToString()) + dDoubleValue - dArea, 2);

                    dDoubleValue = 0;
                    dArea = 0;
                    // For 351–359, Terra likewise gains completed amount minus design charge. That
                    // net value alone becomes OtherBargainAmount.
                    drs = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum>'350' and DWorkPhaseNum<'360'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                        if (drTemp["SpecDesignCharge"] != System.DBNull.Value)
                            dArea += double.Parse(drTemp["SpecDesignCharge"].ToString());
                    }
                    // With completed 50 and charge 10 for 351–359, Terra gains 40.
                    ds.Tables["tbSROperation"].Rows[0]["Terra"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["Terra"].ToString()) + dDoubleValue - dArea, 2);
                    // Holds the 351–359 net alone.
                    ds.Tables["tbSROperation"].Rows[0]["OtherBargainAmount"] = Math.Round(dDoubleValue - dArea, 2);
                }

                // Closes the annual edit before the monthly block reopens the same row.
                ds.Tables["tbSROperation"].Rows[0].EndEdit();
                #endregion

                #region 工作量月报统计
                //计算
                if (nUpFileType == 7)//工作量月报
                {
                    // Type 7 work goes into Report... columns from the quarterly tables
                    // (tbBargain2, tbOpInfoDetail2). This runs after the year-to-date block, so
                    // both sets end up in the same row.
                    ds.Tables["tbSROperation"].Rows[0].BeginEdit();
                    // Type 7 reports from 2014 use the contract-based monthly grouping. Earlier
                    // years fall to the older completion-only grouping.
                    if (DateTime.Parse(strStateDate).Year >= 2014)//14年以后采用新的月报统计
                    {
                        dDoubleValue = 0;
                        // The window is the quarter ending with the statistics month. See the
                        // query set-up.
                        drs = ds.Tables["tbBargain2"].Select(" BargainTypeNum='200' or BargainTypeNum='210'or BargainTypeNum='220' or BargainTypeNum='230' or BargainTypeNum='240'");
                        // Skips contracts with no amount.
                        foreach (DataRow drTemp in drs)
                        {
                            if (drTemp["BargainAmount"] != System.DBNull.Value)
                                dDoubleValue += double.Parse(drTemp["BargainAmount"].ToString());
                        }
                        // New survey contracts for the quarter.
                        ds.Tables["tbSROperation"].Rows[0]["ReportEngSurveyCombined"] = Math.Round(dDoubleValue, 2);

                        dDoubleValue = 0;
                        // Completed survey work for the quarter.
                        drs = ds.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='200' or DWorkPhaseNum='210' or DWorkPhaseNum='220' or DWorkPhaseNum='230' or DWorkPhaseNum='240'");
                        foreach (DataRow drTemp in drs)
                        {
                            if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                                dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                        }
                        // Quarterly counterpart of EconBargainAmount.
                        ds.Tables["tbSROperation"].Rows[0]["ReportEconBargainAmount"] = Math.Round(dDoubleValue, 2);

                        dDoubleValue = 0;
                        // Unlike the annual sum, 351–359 are folded into this first step, so only
                        // the 700 and 361–364 design money is added after it.
                        drs = ds.Tables["tbBargain2"].Select(" BargainTypeNum='100' or BargainTypeNum='300' or BargainTypeNum='301' or BargainTypeNum='321' or BargainTypeNum='329' or (BargainTypeNum>'350' and BargainTypeNum<'360')");
                        foreach (DataRow drTemp in drs)
                        {
                            if (drTemp["BargainAmount"] != System.DBNull.Value)
                                dDoubleValue += double.Parse(drTemp["BargainAmount"].ToString());
                        }
                        // Plain assignment that restarts the quarterly design-contract total
                        // before two read-back additions.
                        ds.Tables["tbSROperation"].Rows[0]["ReportEngDesignCombined"] = Math.Round(dDoubleValue, 2);

                        dDoubleValue = 0;
                        // Only DesignMoney of 700 contracts counts here.
                        drs = ds.Tables["tbBargain2"].Select("BargainTypeNum='700'");
                        foreach (DataRow drTemp in drs)
                        {
                            if (drTemp["DesignMoney"] != System.DBNull.Value)
                                dDoubleValue += double.Parse(drTemp["DesignMoney"].ToString());
                        }
                        // First read-back for the quarterly design contracts.
                        ds.Tables["tbSROperation"].Rows[0]["ReportEngDesignCombined"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["ReportEngDesignCombined"].ToString()) + dDoubleValue, 2);

                        dDoubleValue = 0;
                        // The four codes are listed one by one. They select the same codes as the
                        // range '360' to '365' used in the annual block.
                        drs = ds.Tables["tbBargain2"].Select("BargainTypeNum='361' or BargainTypeNum='362' or BargainTypeNum='363' or BargainTypeNum='364'");
                        foreach (DataRow drTemp in drs)
                        {
                            if (drTemp["DesignMoney"] != System.DBNull.Value)
                                dDoubleValue += double.Parse(drTemp["DesignMoney"].ToString());
                        }
                        // Second read-back. It closes ReportEngDesignCombined.
                        ds.Tables["tbSROperation"].Rows[0]["ReportEngDesignCombined"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["ReportEngDesignCombined"].ToString()) + dDoubleValue, 2);

                        dDoubleValue = 0;
                        // Completed design for the quarter includes 310 itself and the full
                        // 351–359 amounts, then adds design charges of 700 and 361–364.
                        drs = ds.Tables["tbOpInfoDetail2"].Select("(DWorkPhaseNum='100') or (DWorkPhaseNum='300') or (DWorkPhaseNum>='310' and DWorkPhaseNum<'320') or (DWorkPhaseNum>'350' and DWorkPhaseNum<'360')");
                        foreach (DataRow drTemp in drs)
                        {
                            if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                                dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                        }
                        // Plain assignment restarting quarterly completed design.
                        ds.Tables["tbSROperation"].Rows[0]["ReportDesignBargainAmount"] = Math.Round(dDoubleValue, 2);

                        dDoubleValue = 0;
                        drs = ds.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='700'");
                        foreach (DataRow drTemp in drs)
                        {
                            if (drTemp["SpecDesignCharge"] != System.DBNull.Value)
                                dDoubleValue += double.Parse(drTemp["SpecDesignCharge"].ToString());
                        }
                        // Adds the 700 design charge.
                        ds.Tables["tbSROperation"].Rows[0]["ReportDesignBargainAmount"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["ReportDesignBargainAmount"].ToString()) + dDoubleValue, 2);

                        dDoubleValue = 0;
                        drs = ds.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='361' or DWorkPhaseNum='362' or DWorkPhaseNum='363' or DWorkPhaseNum='364'");
                        foreach (DataRow drTemp in drs)
                        {
                            if (drTemp["SpecDesignCharge"] != System.DBNull.Value)
                                dDoubleValue += double.Parse(drTemp["SpecDesignCharge"].ToString());
                        }
                        // Adds the 361–364 design charges, closing ReportDesignBargainAmount.
                        ds.Tables["tbSROperation"].Rows[0]["ReportDesignBargainAmount"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["ReportDesignBargainAmount"].ToString()) + dDoubleValue, 2);

                        dDoubleValue = 0;
                        drs = ds.Tables["tbBargain2"].Select(" BargainTypeNum='400' or BargainTypeNum='401' or BargainTypeNum='500' or BargainTypeNum='710' or BargainTypeNum='900' or BargainTypeNum='410' or BargainTypeNum='420'");
                        foreach (DataRow drTemp in drs)
                        {
                            if (drTemp["BargainAmount"] != System.DBNull.Value)
                                dDoubleValue += double.Parse(drTemp["BargainAmount"].ToString());
                        }
                        // Quarterly technical contracts, same code list as the annual total.
                        ds.Tables["tbSROperation"].Rows[0]["ReportEngTechnicalCombined"] = Math.Round(dDoubleValue, 2);

                        dDoubleValue = 0;
                        drs = ds.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='500' or DWorkPhaseNum='900' or (DWorkPhaseNum>='400' and DWorkPhaseNum<'500') or DWorkPhaseNum='710'");
                        foreach (DataRow drTemp in drs)
                        {
                            if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                                dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                        }
                        // Quarterly completed technical service, same range rule.
                        ds.Tables["tbSROperation"].Rows[0]["ReportTechServiceAmount"] = Math.Round(dDoubleValue, 2);

                        dDoubleValue = 0;
                        drs = ds.Tables["tbBargain2"].Select(" BargainTypeNum='700'");
                        foreach (DataRow drTemp in drs)
                        {
                            if (drTemp["BargainAmount"] != System.DBNull.Value)
                                dDoubleValue += double.Parse(drTemp["BargainAmount"].ToString());
                        }
                        // Full amount of quarterly 700 contracts.
                        ds.Tables["tbSROperation"].Rows[0]["ReportNewSigningCombined"] = Math.Round(dDoubleValue, 2);

                        dDoubleValue = 0;
                        drs = ds.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='700'");
                        foreach (DataRow drTemp in drs)
                        {
                            if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                                dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                        }
                        // In the 2014 layout this is only the completed 700 amount. The older
                        // branch below fills the same column with a wider sum.
                        ds.Tables["tbSROperation"].Rows[0]["ReportContractBargainAmount"] = Math.Round(dDoubleValue, 2);

                        dDoubleValue = 0;
                        // Overseas here means project place 201, 202, 203 or 300. Other places
                        // count as not overseas for this column.
                        drs = ds.Tables["tbBargain2"].Select("ProjectPlaceNum='201' or ProjectPlaceNum='202' or ProjectPlaceNum='203' or ProjectPlaceNum='300'");
                        foreach (DataRow drTemp in drs)
                        {
                            if (drTemp["BargainAmount"] != System.DBNull.Value)
                                dDoubleValue += double.Parse(drTemp["BargainAmount"].ToString());
                        }
                        // Uses an explicit list of places, while the annual overseas total takes
                        // every place other than 100.
                        ds.Tables["tbSROperation"].Rows[0]["ReportOverEngNewSigningContracts"] = Math.Round(dDoubleValue, 2);

                        dDoubleValue = 0;
                        drs = ds.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum>='600' and DWorkPhaseNum<'700'");
                        foreach (DataRow drTemp in drs)
                        {
                            if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                                dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                        }
                        // Quarterly completions in 600–699.
                        ds.Tables["tbSROperation"].Rows[0]["ReportExternalBargainAmount"] = Math.Round(dDoubleValue, 2);
                    }
                    else
                    {
                        // Before 2014 the monthly report reuses the Report... columns, but with
                        // the older grouping. ReportContractBargainAmount gathers 250, the
                        // 800/830/700/720 amounts, and the net amounts (completed minus design
                        // charge) of 810/820 and 351–359.
                        dDoubleValue = 0;
                        // The older monthly grouping starts with external work in 600–699.
                        drs = ds.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum>='600' and DWorkPhaseNum<'700'");
                        foreach (DataRow drTemp in drs)
                        {
                            if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                                dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                        }
                        // Quarterly external completions.
                        ds.Tables["tbSROperation"].Rows[0]["ReportExternalBargainAmount"] = Math.Round(dDoubleValue, 2);

                        dDoubleValue = 0;
                        drs = ds.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='200' or DWorkPhaseNum='210' or DWorkPhaseNum='220' or DWorkPhaseNum='230' or DWorkPhaseNum='240'");
                        foreach (DataRow drTemp in drs)
                        {
                            if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                                dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                        }
                        // Quarterly survey completions.
                        ds.Tables["tbSROperation"].Rows[0]["ReportEconBargainAmount"] = Math.Round(dDoubleValue, 2);

                        dDoubleValue = 0;
                        drs = ds.Tables["tbOpInfoDetail2"].Select("(DWorkPhaseNum='100') or (DWorkPhaseNum='300') or (DWorkPhaseNum>='310' and DWorkPhaseNum<'320') or (DWorkPhaseNum>'350' and DWorkPhaseNum<'360')");
                        foreach (DataRow drTemp in drs)
                        {
                            if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                                dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                        }
                        // Includes 310 and full 351–359 amounts, as in the 2014 branch.
                        ds.Tables["tbSROperation"].Rows[0]["ReportDesignBargainAmount"] = Math.Round(dDoubleValue, 2);

                        dDoubleValue = 0;
                        drs = ds.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='700'");
                        foreach (DataRow drTemp in drs)
                        {
                            if (drTemp["SpecDesignCharge"] != System.DBNull.Value)
                                dDoubleValue += double.Parse(drTemp["SpecDesignCharge"].ToString());
                        }
                        // Adds the 700 design charge.
                        ds.Tables["tbSROperation"].Rows[0]["ReportDesignBargainAmount"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["ReportDesignBargainAmount"].ToString()) + dDoubleValue, 2);

                        dDoubleValue = 0;
                        drs = ds.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='361' or DWorkPhaseNum='362' or DWorkPhaseNum='363' or DWorkPhaseNum='364'");
                        foreach (DataRow drTemp in drs)
                        {
                            if (drTemp["SpecDesignCharge"] != System.DBNull.Value)
                                dDoubleValue += double.Parse(drTemp["SpecDesignCharge"].ToString());
                        }
                        // Adds the 361–364 charges.
                        ds.Tables["tbSROperation"].Rows[0]["ReportDesignBargainAmount"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["ReportDesignBargainAmount"].ToString()) + dDoubleValue, 2);

                        dDoubleValue = 0;
                        drs = ds.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='500' or DWorkPhaseNum='900' or (DWorkPhaseNum>='400' and DWorkPhaseNum<'500') or DWorkPhaseNum='710'");
                        foreach (DataRow drTemp in drs)
                        {
                            if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                                dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                        }
                        // Quarterly technical service.
                        ds.Tables["tbSROperation"].Rows[0]["ReportTechServiceAmount"] = Math.Round(dDoubleValue, 2);

                        dDoubleValue = 0;
                        drs = ds.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='250'");
                        foreach (DataRow drTemp in drs)
                        {
                            if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                                dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                        }
                        // Plain assignment that restarts ReportContractBargainAmount with the 250
                        // amount.
                        ds.Tables["tbSROperation"].Rows[0]["ReportContractBargainAmount"] = Math.Round(dDoubleValue, 2);

                        dDoubleValue = 0;
                        drs = ds.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='800' or DWorkPhaseNum='830' or DWorkPhaseNum='700' or DWorkPhaseNum='720'");
                        foreach (DataRow drTemp in drs)
                        {
                            if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                                dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                        }
                        // Adds the 800, 830, 700 and 720 completed amounts.
                        ds.Tables["tbSROperation"].Rows[0]["ReportContractBargainAmount"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["ReportContractBargainAmount"].ToString()) + dDoubleValue, 2);

                        dDoubleValue = 0;
                        dArea = 0;
                        // Amounts and design charges of 810 and 820 are summed over the same
                        // selection.
                        drs = ds.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='810' or DWorkPhaseNum='820'");
                        foreach (DataRow drTemp in drs)
                        {
                            if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                                dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                            if (drTemp["SpecDesignCharge"] != System.DBNull.Value)
                                dArea += double.Parse(drTemp["SpecDesignCharge"].ToString());
                        }
                        // dArea holds design charges here. Each code group adds completed amount
                        // minus charge.
                        ds.Tables["tbSROperation"].Rows[0]["ReportContractBargainAmount"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["ReportContractBargainAmount"].ToString()) + dDoubleValue - dArea, 2);


                        dDoubleValue = 0;
                        // dArea is reset again so the 810/820 charges are not subtracted twice.
                        dArea = 0;
                        drs = ds.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum>'350' and DWorkPhaseNum<'360'");
                        foreach (DataRow drTemp in drs)
                        {
                            if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                                dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                            if (drTemp["SpecDesignCharge"] != System.DBNull.Value)
                                dArea += double.Parse(drTemp["SpecDesignCharge"].ToString());
                        }
                        // Completed 30 with a charge of 5 adds 25, closing the older quarterly
                        // contract total.
                        ds.Tables["tbSROperation"].Rows[0]["ReportContractBargainAmount"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["ReportContractBargainAmount"].ToString()) + dDoubleValue - dArea, 2);
                    }
                    // Ends the monthly edit on the shared first row.
                    ds.Tables["tbSROperation"].Rows[0].EndEdit();
                }

                #endregion
                // The remaining counts come from direct scalar queries through comm, not from the
                // filled tables.
                ds.Tables["tbSROperation"].Rows[0].BeginEdit();
                // Valid patents are those with no end date or ending on or after the statistics
                // date. The count is over all years.
                comm.CommandText = string.Format("Select Count(*) from tbTechFruit Where TechFruitTypeNum='001' and (EDate is NULL or EDate>='{0}')", strStateDate);
                // ExecuteScalar returns the first column of the first row. For Count(*) that is
                // always one number.
                obj = comm.ExecuteScalar();
                // The scalar is stored as returned and converted to the column type by the
                // DataRow.
                if (obj != null && obj != System.DBNull.Value)
                    ds.Tables["tbSROperation"].Rows[0]["Patent"] = obj;

                // This is the same count limited to patents issued in the statistics year.
                // Count(*) always returns one value, so the result is parsed without a null check.
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                    comm.CommandText = string.Format("Select Count(*) from tbTechFruit Where TechFruitTypeNum='001' and strftime('%Y',PutoutDate)='{0}' and (EDate is NULL or EDate>='{1}')", DateTime.Parse(strStateDate).Year, strStateDate);
                else
                    comm.CommandText = string.Format("Select Count(*) from tbTechFruit Where TechFruitTypeNum='001' and YEAR(PutoutDate)={0} and (EDate is NULL or EDate>='{1}')", DateTime.Parse(strStateDate).Year, strStateDate);
                // On both databases, PutoutDate must fall in the statistics year and the patent
                // must still be valid at the date.
                obj = comm.ExecuteScalar();
                // int.Parse works on the text of either an int or a long scalar.
                ds.Tables["tbSROperation"].Rows[0]["EnterpriseNewPatent"] = int.Parse(obj.ToString());

                // Type 002 valid count, with the same validity rule as patents.
                comm.CommandText = string.Format("Select Count(*) from tbTechFruit Where TechFruitTypeNum='002' and (EDate is NULL or EDate>='{0}')", strStateDate);
                // Result of the type 002 count.
                obj = comm.ExecuteScalar();
                if (obj != null && obj != System.DBNull.Value)
                    ds.Tables["tbSROperation"].Rows[0]["OwnTech"] = obj;

                // Type 002 counterpart of the in-year patent count.
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                    comm.CommandText = string.Format("Select Count(*) from tbTechFruit Where TechFruitTypeNum='002' and strftime('%Y',PutoutDate)='{0}' and (EDate is NULL or EDate>='{1}')", DateTime.Parse(strStateDate).Year, strStateDate);
                else
                    comm.CommandText = string.Format("Select Count(*) from tbTechFruit Where TechFruitTypeNum='002' and YEAR(PutoutDate)={0} and (EDate is NULL or EDate>='{1}')", DateTime.Parse(strStateDate).Year, strStateDate);
                // Result of the in-year type 002 count.
                obj = comm.ExecuteScalar();
                // Stored like EnterpriseNewPatent, parsed without a null check.
                ds.Tables["tbSROperation"].Rows[0]["NewProTechnologyEnterprises"] = int.Parse(obj.ToString());

                // Comparing with < on the following day includes the whole statistics day, even
                // when a stored date carries a time. For example, 2014-06-30 gives PRISEDATE <
                // '2014-07-01'.
                comm.CommandText = string.Format("Select Count(*) from tbPriseInfo Where (PriseTypeNum='001' or PriseTypeNum='002') and PRISEDATE is NOT NULL and PRISEDATE<'{0}'", DateTime.Parse(strStateDate).AddDays(1).ToString("yyyy-MM-dd"));
                // Awards have no start date, so every award dated up to the statistics day counts.
                obj = comm.ExecuteScalar();
                if (obj != null && obj != System.DBNull.Value)
                    ds.Tables["tbSROperation"].Rows[0]["ReconBargain"] = obj;

                // Type 001 alone. Its count is part of the 001+002 total above.
                comm.CommandText = string.Format("Select Count(*) from tbPriseInfo Where PriseTypeNum='001' and PRISEDATE is NOT NULL and PRISEDATE<'{0}'", DateTime.Parse(strStateDate).AddDays(1).ToString("yyyy-MM-dd"));
                // Type 001 alone, same cutoff as above.
                obj = comm.ExecuteScalar();
                if (obj != null && obj != System.DBNull.Value)
                    ds.Tables["tbSROperation"].Rows[0]["ScaleReports"] = obj;

                // Type 004 counted cumulatively up to the statistics day.
                comm.CommandText = string.Format("Select Count(*) from tbTechFruit Where TechFruitTypeNum='004' and PutOutDate is NOT NULL and PutOutDate<'{0}'", DateTime.Parse(strStateDate).AddDays(1).ToString("yyyy-MM-dd"));
                obj = comm.ExecuteScalar();
                if (obj != null && obj != System.DBNull.Value)
                    ds.Tables["tbSROperation"].Rows[0]["TerraReports"] = obj;

                // The national level is matched by the exact stored text of DESIGNLEVEL.
                comm.CommandText = string.Format("Select Count(*) from tbTechFruit Where TechFruitTypeNum='004' and DESIGNLEVEL='国家级' and PutOutDate is NOT NULL and PutOutDate<'{0}'", DateTime.Parse(strStateDate).AddDays(1).ToString("yyyy-MM-dd"));
                // The national subset of type 004.
                obj = comm.ExecuteScalar();
                if (obj != null && obj != System.DBNull.Value)
                    ds.Tables["tbSROperation"].Rows[0]["WaterReports"] = obj;

                // Type 005 with the same cumulative cutoff.
                comm.CommandText = string.Format("Select Count(*) from tbTechFruit Where TechFruitTypeNum='005' and PutOutDate is NOT NULL and PutOutDate<'{0}'", DateTime.Parse(strStateDate).AddDays(1).ToString("yyyy-MM-dd"));
                obj = comm.ExecuteScalar();
                if (obj != null && obj != System.DBNull.Value)
                    ds.Tables["tbSROperation"].Rows[0]["ObjectReports"] = obj;

                // The national subset of type 005.
                comm.CommandText = string.Format("Select Count(*) from tbTechFruit Where TechFruitTypeNum='005' and DESIGNLEVEL='国家级' and PutOutDate is NOT NULL and PutOutDate<'{0}'", DateTime.Parse(strStateDate).AddDays(1).ToString("yyyy-MM-dd"));
                obj = comm.ExecuteScalar();
                if (obj != null && obj != System.DBNull.Value)
                    ds.Tables["tbSROperation"].Rows[0]["EarthBargain"] = obj;
                // Closes the edit of the first operation row. Every computed operation value for
                // Rows[0] is now in place.
                ds.Tables["tbSROperation"].Rows[0].EndEdit();

                // Rows[1] exists here under the same condition it was created with. Only its
                // numeric nulls are zeroed, and its amounts are filled only for record type 3.
                if (nUpFileType == 2 && intSRRecTypeNum > 1)
                {
                    // Record types 2 and 3 both reach this zeroing. Only type 3 then receives
                    // computed amounts.
                    ds.Tables["tbSROperation"].Rows[1].BeginEdit();
                    // Same numeric type list as every other zeroing loop.
                    foreach (DataColumn dcTemp in ds.Tables["tbSROperation"].Columns)
                    {
                        if ((dcTemp.DataType == typeof(System.Int32))
                            || (dcTemp.DataType == typeof(System.Int64))
                            || (dcTemp.DataType == typeof(System.Single))
                            || (dcTemp.DataType == typeof(System.Double))
                            || (dcTemp.DataType == typeof(System.Decimal))
                            || (dcTemp.DataType == typeof(float))
                            || (dcTemp.DataType == typeof(System.Int16))
                        )
                        {
                            // Only DBNull becomes 0.
                            if (ds.Tables["tbSROperation"].Rows[1][dcTemp.ColumnName] == DBNull.Value)
                                ds.Tables["tbSROperation"].Rows[1][dcTemp.ColumnName] = 0;
                        }
                    }
                    // Closes the edit opened for the zeroing.
                    ds.Tables["tbSROperation"].Rows[1].EndEdit();
                }
                // For record type 3, the second row holds totals from the ARMYINNEROP=1 work only,
                // with the same grouping as the older annual layout.
                if (nUpFileType == 2 && intSRRecTypeNum == 3)
                {
                    // The second row reuses the older annual grouping, reading tbOpInfoDetailZH
                    // instead of tbOpInfoDetail.
                    ds.Tables["tbSROperation"].Rows[1].BeginEdit();
                    //计算涉外工程
                    dDoubleValue = 0;
                    dArea = 0;
                    // dArea is reset here but not used in this sum.
                    drs = ds.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum>='600' and DWorkPhaseNum<'700'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                    }
                    // External completions of the second row.
                    ds.Tables["tbSROperation"].Rows[1]["FinishExternalBargainAmount"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    drs = ds.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='610' or DWorkPhaseNum='620' or DWorkPhaseNum='630'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                    }
                    // Overseas subset 610–630 of the second row.
                    ds.Tables["tbSROperation"].Rows[1]["OutContractAmount"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    drs = ds.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='200' or DWorkPhaseNum='210' or DWorkPhaseNum='220' or DWorkPhaseNum='230' or DWorkPhaseNum='240'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                    }
                    // Survey completions of the second row.
                    ds.Tables["tbSROperation"].Rows[1]["EconBargainAmount"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    // Uses >= '310', so 310 itself counts here, unlike the main row's annual
                    // design total.
                    drs = ds.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='100' or DWorkPhaseNum='300' or (DWorkPhaseNum>='310' and DWorkPhaseNum<'320')");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                    }
                    // Plain assignment restarting the second row's design total before its two
                    // read-back steps.
                    ds.Tables["tbSROperation"].Rows[1]["DesingBargainAmount"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    // For 351–359 this row adds only SpecDesignCharge to design, while the main
                    // row adds the full completed amount.
                    drs = ds.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum>'350' and DWorkPhaseNum<'360'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["SpecDesignCharge"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["SpecDesignCharge"].ToString());
                    }
                    // First read-back for the second row's design.
                    ds.Tables["tbSROperation"].Rows[1]["DesingBargainAmount"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[1]["DesingBargainAmount"].ToString()) + dDoubleValue, 2);
                    // Here SpecDesignBargainAmount holds the 351–359 charges, not their completed
                    // amounts as in the main row.
                    ds.Tables["tbSROperation"].Rows[1]["SpecDesignBargainAmount"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    // In this row, the design charges of 810 and 820 are also added to design. The
                    // main row does not do this.
                    drs = ds.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='810' or DWorkPhaseNum='820'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["SpecDesignCharge"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["SpecDesignCharge"].ToString());
                    }
                    // Second read-back. The 810 and 820 charges close the second row's design
                    // total.
                    ds.Tables["tbSROperation"].Rows[1]["DesingBargainAmount"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[1]["DesingBargainAmount"].ToString()) + dDoubleValue, 2);

                    dDoubleValue = 0;
                    dArea = 0;
                    // 312 investment and area for the second row.
                    drs = ds.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='312'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishInvest"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishInvest"].ToString());
                        if (drTemp["BuildArea"] != System.DBNull.Value)
                            dArea += (double.Parse(drTemp["BuildArea"].ToString()) / 10000);
                    }
                    // Investment for 312.
                    ds.Tables["tbSROperation"].Rows[1]["PrepDesignInvest"] = Math.Round(dDoubleValue, 2);
                    // Area divided by 10000.
                    ds.Tables["tbSROperation"].Rows[1]["PrepDesignArea"] = Math.Round(dArea, 2);

                    dDoubleValue = 0;
                    dArea = 0;
                    // 313 for the second row.
                    drs = ds.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='313'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishInvest"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishInvest"].ToString());
                        if (drTemp["BuildArea"] != System.DBNull.Value)
                            dArea += (double.Parse(drTemp["BuildArea"].ToString()) / 10000);
                    }
                    // Investment for 313.
                    ds.Tables["tbSROperation"].Rows[1]["ShopDrawingInvest"] = Math.Round(dDoubleValue, 2);
                    // Area for 313.
                    ds.Tables["tbSROperation"].Rows[1]["ShopDrawingArea"] = Math.Round(dArea, 2);

                    dDoubleValue = 0;
                    // Same technical-service range as the main row.
                    drs = ds.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='500' or DWorkPhaseNum='900' or (DWorkPhaseNum>='400' and DWorkPhaseNum<'500') or DWorkPhaseNum='710'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                    }
                    // Technical service of the second row.
                    ds.Tables["tbSROperation"].Rows[1]["Water"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    drs = ds.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='400' or DWorkPhaseNum='401'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                    }
                    // Consulting of the second row.
                    ds.Tables["tbSROperation"].Rows[1]["ReferContract"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    drs = ds.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='500'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                    }
                    // Supervision of the second row.
                    ds.Tables["tbSROperation"].Rows[1]["WatchContract"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    drs = ds.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='710'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                    }
                    // Management of the second row.
                    ds.Tables["tbSROperation"].Rows[1]["ObjectBargainAmount"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    drs = ds.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='410' or DWorkPhaseNum='420'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                    }
                    // Cost consulting of the second row.
                    ds.Tables["tbSROperation"].Rows[1]["Scale"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    // Code 250 seeds Terra for the second row.
                    drs = ds.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='250'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                    }
                    // Plain assignment that restarts Terra on the second row.
                    ds.Tables["tbSROperation"].Rows[1]["Terra"] = Math.Round(dDoubleValue, 2);
                    // Holds the 250 part alone.
                    ds.Tables["tbSROperation"].Rows[1]["EarthBargainAmount"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    drs = ds.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='800' or DWorkPhaseNum='830' or DWorkPhaseNum='700' or DWorkPhaseNum='720'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                    }
                    // First read-back on the second row's Terra.
                    ds.Tables["tbSROperation"].Rows[1]["Terra"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[1]["Terra"].ToString()) + dDoubleValue, 2);
                    // Restarts ContractContract on the second row.
                    ds.Tables["tbSROperation"].Rows[1]["ContractContract"] = Math.Round(dDoubleValue, 2);

                    dDoubleValue = 0;
                    dArea = 0;
                    // dArea holds design charges again. Terra and ContractContract each gain
                    // completed minus charge for 810 and 820.
                    drs = ds.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='810' or DWorkPhaseNum='820'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                        if (drTemp["SpecDesignCharge"] != System.DBNull.Value)
                            dArea += double.Parse(drTemp["SpecDesignCharge"].ToString());
                    }
                    // Terra gains the 810/820 net.
                    ds.Tables["tbSROperation"].Rows[1]["Terra"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[1]["Terra"].ToString()) + dDoubleValue - dArea, 2);
                    // ContractContract gains the same net.
                    ds.Tables["tbSROperation"].Rows[1]["ContractContract"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[1]["ContractContract"].ToString()) + dDoubleValue - dArea, 2);

                    dDoubleValue = 0;
                    dArea = 0;
                    // 351–359 for the second row, completed amount and charges.
                    drs = ds.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum>'350' and DWorkPhaseNum<'360'");
                    foreach (DataRow drTemp in drs)
                    {
                        if (drTemp["FinishBargainAmount"] != System.DBNull.Value)
                            dDoubleValue += double.Parse(drTemp["FinishBargainAmount"].ToString());
                        if (drTemp["SpecDesignCharge"] != System.DBNull.Value)
                            dArea += double.Parse(drTemp["SpecDesignCharge"].ToString());
                    }
                    // Last Terra step. Its net is also stored alone next.
                    ds.Tables["tbSROperation"].Rows[1]["Terra"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[1]["Terra"].ToString()) + dDoubleValue - dArea, 2);
                    // Holds the 351–359 net alone.
                    ds.Tables["tbSROperation"].Rows[1]["OtherBargainAmount"] = Math.Round(dDoubleValue - dArea, 2);
                    // Closes the second row. Both operation rows are complete.
                    ds.Tables["tbSROperation"].Rows[1].EndEdit();
                }
                #endregion

                // A finance row is created if missing, with a second row typed intSRRecTypeNum for
                // type 2. No values are computed for it here.
                if (!(ds.Tables["tbSRFinance"].Rows.Count > 0))
                {
                    // Finance rows carry only ReportNum and SRRecTypeNum here. Their numeric
                    // fields are not zeroed.
                    dr = ds.Tables["tbSRFinance"].NewRow();
                    dr["ReportNum"] = strUpFileNum;
                    dr["SRRecTypeNum"] = 1;
                    ds.Tables["tbSRFinance"].Rows.Add(dr);
                    // Uses the same condition as the operation table, so finance and operation
                    // rows pair up for record types 2 and 3.
                    if (nUpFileType == 2 && intSRRecTypeNum > 1)
                    {
                        dr = ds.Tables["tbSRFinance"].NewRow();
                        dr["ReportNum"] = strUpFileNum;
                        dr["SRRecTypeNum"] = intSRRecTypeNum;
                        // Finance now holds one or two rows for the save.
                        ds.Tables["tbSRFinance"].Rows.Add(dr);
                    }
                }

                #region 年报所属单位个数
                // For record type 2, the subsidiary list for this report is rebuilt from scratch.
                // Existing rows are cleared, then one row is copied from each current subsidiary
                // record.
                if (intSRRecTypeNum == 2)
                {
                    // Runs for record type 2 whatever the report type, except type 6, which never
                    // reaches this branch.
                    if (ds.Tables["tbSRUnderCorpInfo"].Rows.Count > 0)
                    {
                        // Rows.Clear empties the in-memory table before the copy, so no subsidiary
                        // appears twice.
                        ds.Tables["tbSRUnderCorpInfo"].Rows.Clear();
                    }

                    // Every subsidiary record is copied, since its query has no filter. An empty
                    // source leaves the rebuilt list empty.
                    foreach (DataRow tbCorp in ds.Tables["tbUnderCorpInfo"].Rows)
                    {
                        dr = ds.Tables["tbSRUnderCorpInfo"].NewRow();
                        // CorpNum ties each report row to its subsidiary record.
                        dr["CorpNum"] = tbCorp["CorpNum"];
                        // ReportNum is set from the argument, so every rebuilt row belongs to this
                        // report.
                        dr["ReportNum"] = strUpFileNum;
                        dr["CorpName"] = tbCorp["CorpName"];
                        dr["CorpCode"] = tbCorp["CorpCode"];
                        dr["Legalman"] = tbCorp["Legalman"];
                        dr["PostalCode"] = tbCorp["PostalCode"];
                        dr["Address"] = tbCorp["Address"];
                        // The field names differ on purpose from those in the basic-info copy:
                        // this table keeps OfficePhone and FaxNo unrenamed.
                        dr["OfficePhone"] = tbCorp["OfficePhone"];
                        dr["FaxNo"] = tbCorp["FaxNo"];
                        dr["Email"] = tbCorp["Email"];
                        // Each copied row joins the table. Nothing here checks for duplicate
                        // CorpNum values.
                        ds.Tables["tbSRUnderCorpInfo"].Rows.Add(dr);
                    }
                }
                #endregion
            }
            //保存经营状况统计数据
            SaveNewStateData(comm, ds, nUpFileType);
        }
    }
}
