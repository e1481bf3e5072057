/*
 * Builds one statistical report for the company and then saves it. It reads the report rows
 * already stored for the report number, along with the company's people, certificate, project,
 * contract, award and technical-result data. From these it derives counts and money totals and
 * writes them into the report tables of the DataSet passed by ref. The SQL text is prepared first,
 * in MSSQL and SQLite forms, with the statistic date, year and month filled in; every query is
 * then loaded into ds under a fixed table name. Missing report rows are created and company data
 * is copied in, and nUpFileType chooses between the Chongqing monthly table and the people,
 * operation, finance and subsidiary tables, with bindinfobyService values overriding some local
 * figures. The filled set is handed to SaveNewStateData at the end.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Data.SqlClient;
using BelralinDataBaseProxy;
using Common;
namespace Epdm.OperationLogic
{
    #region 上传文件打印格式类(缺少城市一栏,挂靠单位)
    public partial class UploadFileInfoClass_New
    {
        #region 发送统计报表给地方
        #region 构建数据集(新费用统计)
        /// <summary>
        /// 构建数据集(新费用统计)
        /// </summary>
        public void CreateStateDataForDataBase(
            BelralinCommand comm,
            BelralinDataAdapter da,
            string strUpFileNum, int nUpFileType, string strStateDate,
            ref DataSet ds,
            int intSRRecTypeNum, string strStateNum, string strStateName)
        {
            // dr is the scratch row for every NewRow call in this method, drTemp holds the result
            // of each DataTable.Select in turn, and obj holds each ExecuteScalar result. Each is
            // overwritten before it is read again, so no value carries over from one step to the
            // next.
            DataRow dr = null;
            DataRow[] drTemp = null;
            object obj = null;
            // Single quotes are doubled because these values are spliced into SQL string literals
            // below. The province number is escaped only when it is non-blank, because a blank
            // value means no province filter is added at all.
            if (strStateNum.Trim() != "") strStateNum = strStateNum.Replace("'", "''");
            // The name is escaped only when it is non-null. It is used only inside the LIKE
            // filter, which is appended only when strStateNum is non-blank.
            if (strStateName != null) strStateName = strStateName.Replace("'", "''");
            // The report number is parsed as a long and written back as text, so leading zeros are
            // dropped ("00123" becomes "123") and it can go straight into the WHERE clauses
            // unquoted. A value that is not a whole number throws FormatException here, before any
            // query runs. New rows created further down still take the original strUpFileNum text,
            // not this normalised form.
            string strReportNum = long.Parse(strUpFileNum).ToString();
            // The escaped copy goes into SQL text. The raw strStateDate is still parsed with
            // DateTime.Parse wherever the year or month is needed, and it is written unchanged
            // into StatDate.
            string strStateDateSql = strStateDate.Replace("'", "''");
            //tbStatReport数据准备
            string strStatReport = "select * from tbStatReport  where ReportNum=" + strReportNum;
            //tbSRBasicInfo数据准备
            string strSRBasicInfo = "select * from tbSRBasicInfo where ReportNum=" + strReportNum;
            //tbSRPeople数据准备
            string strSRPeople = "select * from tbSRPeople    where ReportNum=" + strReportNum + " order by SRRecTypeNum";
            //tbSROperation数据准备
            string strSROperation = "select * from tbSROperation where ReportNum=" + strReportNum + " order by SRRecTypeNum";
            // The people, operation and finance queries are all ordered by SRRecTypeNum. When rows
            // already exist, Rows[0] is therefore the one with the lowest record type (1 for rows
            // created here) and Rows[1] the next. All later code reaches these rows by position,
            // never by looking up their record type.
            string strSRFinance = "select * from tbSRFinance   where ReportNum=" + strReportNum + " order by SRRecTypeNum";
            //tbSRUnderCorpInfo数据准备
            string strSRUnderCorpInfo = "select * from tbSRUnderCorpInfo   where ReportNum=" + strReportNum;
            //tbSRChongQingMonth数据准备
            string strSRChongQingMonth = "select * from tbSRChongQingMonth   where ReportNum=" + strReportNum;
            //tbUnderCorpInfo数据准备
            string strUnderCorpInfo = "select * from tbUnderCorpInfo";
            //tbCorpBasicInfo数据准备
            string strCorpBasicInfo = "select top 1 * from tbCorpBasicInfo";
            // SQLite has no TOP, so the single company row is taken with LIMIT 1 instead. Later
            // steps read only Rows[0] of this table.
            if (this.m_UserInfo.DataType == DatabaseType.SQLite)
                strCorpBasicInfo = "select * from tbCorpBasicInfo limit 1";
            //资质SQL语句
            string strTradeType = "Select tbCorpcertInfo.CertCode,tbCertListInfo.TradeTypeNum,tbCertListInfo.TradeBoundNum,tbCertListInfo.LeadArtNum,tbCorpcertInfo.CertTypeNum,tbCorpcertInfo.TitleLevel from tbCorpcertInfo tbCorpcertInfo inner join tbCertListInfo tbCertListInfo on tbCertListInfo.CertNum=tbCorpcertInfo.CertNum where tbCertListInfo.IsPriTrade=1";
            //in_Person_SQL语句
            string strUser = "Select A.NowEngageDate,A.NowEngageEDate,A.TechTitleNum,B.TechTitleLevel,A.Birthday From tbUserInfo A left join tbTechTitleDic B on A.TechTitleNum=B.TechTitleNum Where A.NowEngageDate is NOT NULL and A.NowEngageDate<='{0}' AND (A.NowEngageEDate is NULL or A.NowEngageEDate>='{0}') and A.WorkThingNum in ('001','002','003')";
            // Each {0} in strUser, strRegThing and strUserEngage receives the same escaped
            // statistic date from string.Format. strRegThing returns one row per registration
            // record rather than per person, so someone with two valid registrations adds two rows
            // and is counted under each of the two type codes.
            string strRegThing = "Select B.RegEngineerTypeNum From tbUserInfo A inner join tbRegThing B on (A.UserNum=B.UserNum) Where A.NowEngageDate is NOT NULL and A.NowEngageDate<='{0}' AND (A.NowEngageEDate is NULL or A.NowEngageEDate>='{0}') and A.WorkThingNum in ('001','002','003') and (B.AvailabilityDate  is NULL or B.AvailabilityDate >='{0}')";
            // The MSSQL form subtracts the two dates directly and compares the result with 365.
            // The SQLite form below uses julianday() for the same one-year minimum engagement
            // span. A person with no end date always passes.
            string strUserEngage = "Select A.NowEngageDate,A.NowEngageEDate From tbUserInfo A  Where A.NowEngageDate is NOT NULL and A.NowEngageDate<='{0}' AND (A.NowEngageEDate is NULL or A.NowEngageEDate>='{0}') and A.WorkThingNum in ('001','002','003') and (A.NowEngageEDate is NULL or (A.NowEngageEDate-A.NowEngageDate>=365))";
            // Every query that uses date arithmetic or date parts has a SQLite form, because
            // YEAR(), MONTH() and TOP are not available there.
            if (this.m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // julianday() turns each date into a day count, so the difference is in days. For
                // example, 2013-01-01 to 2014-01-01 gives 365 and is counted.
                strUserEngage = "Select A.NowEngageDate,A.NowEngageEDate From tbUserInfo A  Where A.NowEngageDate is NOT NULL and A.NowEngageDate<='{0}' AND (A.NowEngageEDate is NULL or A.NowEngageEDate>='{0}') and A.WorkThingNum in ('001','002','003') and ((A.NowEngageEDate is NULL) or (julianday(NowEngageEDate)-julianday(NowEngageDate)>=365))";
            }
            //in_Operation_SQL语句
            string strOp = " select A.DWorkPhaseNum,A.FinishBargainAmount,B.BuildArea,A.FinishInvest,A.SpecDesignCharge,B.IsForeign from tbOpInfoDetail A inner join tbOp B on A.OpNum=B.OpNum where A.DWorkPhaseNum is not null and B.EDate is NOT NULL and YEAR(B.EDate)={0} and MONTH(B.EDate)<={1} and (B.ARMYINNEROP is null or B.ARMYINNEROP=0)";
            // The province filter accepts a project either by its province number or by a name
            // containing the province name. A project that matches both is still returned only
            // once per detail row.
            if (strStateNum.Trim() != "") strOp = strOp + " and (B.ProvinceNum='" + strStateNum + "' or B.OpName like '%" + strStateName + "%')";
            // The SQLite assignment below replaces the whole MSSQL text, including the province
            // filter just appended, so the filter has to be appended a second time inside this
            // block. strOp2, strOp3 and strOp4 follow the same pattern.
            if (this.m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // strftime returns text, so the year is compared with a quoted '{0}' here, while
                // the MSSQL form compares YEAR() with a bare number. The month placeholder is also
                // compared as text and is filled later with a two-digit value.
                strOp = " select A.DWorkPhaseNum,A.FinishBargainAmount,B.BuildArea,A.FinishInvest,A.SpecDesignCharge,B.IsForeign from tbOpInfoDetail A inner join tbOp B on A.OpNum=B.OpNum where A.DWorkPhaseNum is not null and B.EDate is NOT NULL and strftime('%Y',B.EDate)='{0}' and strftime('%m',B.EDate)<='{1}' and (B.ARMYINNEROP is null or B.ARMYINNEROP=0)";
                if (strStateNum.Trim() != "") strOp = strOp + " and (B.ProvinceNum='" + strStateNum + "' or B.OpName like '%" + strStateName + "%')";
            }
            // Contracts are filtered on PutonDate from January through the statistic month of the
            // same year. Rows with no contract type or no date are excluded.
            string strBargain = " select BargainTypeNum,ProjectPlaceNum,BargainAmount,PutonDate,DesignMoney  from tbBargain where BargainTypeNum is not null and PutonDate is NOT NULL and YEAR(PutonDate)={0} and MONTH(PutonDate)<={1}";
            // The contract queries, here and in strBargain2, never receive the province filter.
            // Contract totals therefore cover every contract in tbBargain, whatever strStateNum
            // holds; only the project-detail queries are narrowed by province.
            if (this.m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // In this SQLite form both placeholders are quoted, so the statistic year and the
                // padded month are compared with strftime's text output rather than as numbers.
                strBargain = " select  BargainTypeNum,ProjectPlaceNum,BargainAmount,PutonDate,DesignMoney  from tbBargain where BargainTypeNum is not null and PutonDate is NOT NULL and strftime('%Y',PutonDate)='{0}' and strftime('%m',PutonDate)<='{1}'";
            }
            //本季度
            string strOp2 = " select A.DWorkPhaseNum,A.FinishBargainAmount,B.BuildArea,A.FinishInvest,A.SpecDesignCharge,B.IsForeign from tbOpInfoDetail A inner join tbOp B on A.OpNum=B.OpNum where A.DWorkPhaseNum is not null and (B.ARMYINNEROP is null or B.ARMYINNEROP=0) and B.EDate is NOT NULL and YEAR(B.EDate)={0} and (MONTH(B.EDate)={1} or MONTH(B.EDate)={1}-1 or MONTH(B.EDate)={1}-2)";
            // With MSSQL the three-month window is arithmetic on the month number and stays inside
            // the statistic year. For month 1 the terms {1}-1 and {1}-2 become 0 and -1, which no
            // MONTH() value equals, so only January rows are returned and the last two months of
            // the previous year are not reached.
            if (strStateNum.Trim() != "") strOp2 = strOp2 + " and (B.ProvinceNum='" + strStateNum + "' or B.OpName like '%" + strStateName + "%')";
            if (this.m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // The SQLite version of the quarter query filters on year only; the month
                // condition is appended later, once the padded month is known. Its join to tbOp is
                // a left join, but the B.EDate is NOT NULL test still drops rows that have no
                // matching tbOp record.
                strOp2 = " select A.DWorkPhaseNum,A.FinishBargainAmount,B.BuildArea,A.FinishInvest,A.SpecDesignCharge,B.IsForeign from tbOpInfoDetail A left join tbOp B on A.OpNum=B.OpNum where A.DWorkPhaseNum is not null and (B.ARMYINNEROP is null or B.ARMYINNEROP=0) and B.EDate is NOT NULL and strftime('%Y',B.EDate)='{0}' ";
                if (strStateNum.Trim() != "") strOp2 = strOp2 + " and (B.ProvinceNum='" + strStateNum + "' or B.OpName like '%" + strStateName + "%')";
            }
            // strBargain2 applies the same three-month window as strOp2, but to PutonDate, and
            // like strBargain it has no province filter. For month 5 it matches contracts put on
            // in months 5, 4 and 3 of the statistic year.
            string strBargain2 = " select BargainTypeNum,ProjectPlaceNum,BargainAmount,PutonDate,DesignMoney from tbBargain where BargainTypeNum is not null and PutonDate is NOT NULL and YEAR(PutonDate)={0} and (MONTH(PutonDate)={1} or MONTH(PutonDate)={1}-1 or MONTH(PutonDate)={1}-2)";
            if (this.m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // Only the year placeholder remains in this SQLite text. The month condition is
                // concatenated after string.Format has run, using the same quarter rules as
                // strOp2.
                strBargain2 = " select BargainTypeNum,ProjectPlaceNum,BargainAmount,PutonDate,DesignMoney from tbBargain where BargainTypeNum is not null and PutonDate is NOT NULL and  strftime('%Y',PutonDate)='{0}'";
            }
            //2010.09.20添加
            string strOp3 = " select A.DWorkPhaseNum,A.FinishBargainAmount,B.BuildArea,A.FinishInvest,A.SpecDesignCharge from tbOpInfoDetail A inner join tbOp B on A.OpNum=B.OpNum where A.DWorkPhaseNum is not null and (B.ARMYINNEROP is null or B.ARMYINNEROP=0) and B.EDate is NOT NULL and YEAR(B.EDate)={0} and MONTH(B.EDate)={1}";
            // strOp3 matches the statistic month exactly, so for month 5 only rows whose EDate
            // falls in the fifth month of the statistic year are returned. Its result,
            // tbOpInfoDetail3, is read only by the monthly Report* fields of the nUpFileType 6
            // block.
            if (strStateNum.Trim() != "") strOp3 = strOp3 + " and (B.ProvinceNum='" + strStateNum + "' or B.OpName like '%" + strStateName + "%')";
            if (this.m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // As with strOp2, the SQLite month query filters on year here. The exact month is
                // appended after formatting, so this string gets only one placeholder.
                strOp3 = " select A.DWorkPhaseNum,A.FinishBargainAmount,B.BuildArea,A.FinishInvest,A.SpecDesignCharge from tbOpInfoDetail A left join tbOp B on A.OpNum=B.OpNum where A.DWorkPhaseNum is not null and (B.ARMYINNEROP is null or B.ARMYINNEROP=0) and B.EDate is NOT NULL and strftime('%Y',B.EDate)='{0}' ";
                if (strStateNum.Trim() != "") strOp3 = strOp3 + " and (B.ProvinceNum='" + strStateNum + "' or B.OpName like '%" + strStateName + "%')";
            }

            //2010.09.20添加结束
            //2014.04.01修改 加上智慧节约目前为只有合约不报项目
            string strOp4 = " select A.DWorkPhaseNum,A.FinishBargainAmount,B.BuildArea,A.FinishInvest,A.SpecDesignCharge,B.IsForeign from tbOpInfoDetail A inner join tbOp B on A.OpNum=B.OpNum where A.DWorkPhaseNum is not null and B.EDate is NOT NULL and YEAR(B.EDate)={0} and MONTH(B.EDate)<={1} and B.ARMYINNEROP=1";
            // strOp4 keeps only rows whose ARMYINNEROP equals 1, while every other project query
            // accepts null or 0 for that column, so each project falls into exactly one of the two
            // groups. Its result is read only by the record-type-3 block.
            if (strStateNum.Trim() != "") strOp4 = strOp4 + " and (B.ProvinceNum='" + strStateNum + "' or B.OpName like '%" + strStateName + "%')";
            if (this.m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // The SQLite form keeps the year-to-date range by comparing strftime month text
                // with the padded statistic month. For month 5 this selects '01' through '05'.
                strOp4 = " select A.DWorkPhaseNum,A.FinishBargainAmount,B.BuildArea,A.FinishInvest,A.SpecDesignCharge,B.IsForeign from tbOpInfoDetail A inner join tbOp B on A.OpNum=B.OpNum where A.DWorkPhaseNum is not null and B.EDate is NOT NULL and strftime('%Y',B.EDate)='{0}' and strftime('%m',B.EDate)<='{1}' and B.ARMYINNEROP=1";
                if (strStateNum.Trim() != "") strOp4 = strOp4 + " and (B.ProvinceNum='" + strStateNum + "' or B.OpName like '%" + strStateName + "%')";
            }

            // Each name here must exist in both tbSRBasicInfo and the renamed tbCorpBasicInfo,
            // except COPRCMAN and FIRSTBIRTHYEAR, which are mapped by hand.
            string[] strColName = new string[]
						{"CORPNAME","CORPEVERNAME","CORPCODE","LEGALMAN","ECONTYPENUM",
						 "ADMINSUBJECTIONNUM","HASLAN","FIRSTBIRTHYEAR","REGPRIN",
						 "CORPBIRTHYEAR","FAX","POSTALCODE","ADDRESS","DPARTORGANCOUNT",
						 "PHONENO","PARTORGANCOUNT","HOMEPAGE","EMAIL","REGIONGRDCODE",
						 "UPCORPNAME","PRINCIPALUNITNUM","ADMINAREANUM","OWNERCITY","ISGROUPCORP","COMPANYMAINBUSINESS"

						,"COPRCMAN"
						,"CREDITCODE"
					};
            //2010.09.20添加
            #region 统计日期代入查询语句
            strUser = string.Format(strUser, strStateDateSql);
            // strUser, strRegThing and strUserEngage need only the date, so they are formatted for
            // every database type, unlike the year and month queries below.
            strRegThing = string.Format(strRegThing, strStateDateSql);
            strUserEngage = string.Format(strUserEngage, strStateDateSql);
            // Only MSSQL and SQLite get their year and month placeholders filled. For any other
            // DataType, strOp, strBargain and the quarter and month queries keep their {0}/{1}
            // markers and are sent to the database that way.
            if (m_UserInfo.DataType == DatabaseType.MSSQL)
            {
                // For MSSQL the month goes in as a plain integer. In strOp2 and strBargain2 the
                // server does the arithmetic: "{1}-1" with month 5 becomes "5-1", so May, April
                // and March are matched.
                strOp = string.Format(strOp, DateTime.Parse(strStateDate).Year, DateTime.Parse(strStateDate).Month);

                // For a statistic date in the fifth month this produces MONTH(PutonDate)<=5, so
                // contracts from January through May of the statistic year are loaded.
                // DateTime.Parse runs on every use and reads strStateDate with the current
                // culture, so every call yields the same date.
                strBargain = string.Format(strBargain, DateTime.Parse(strStateDate).Year, DateTime.Parse(strStateDate).Month);

                //本季度
                strOp2 = string.Format(strOp2, DateTime.Parse(strStateDate).Year, DateTime.Parse(strStateDate).Month);

                strBargain2 = string.Format(strBargain2, DateTime.Parse(strStateDate).Year, DateTime.Parse(strStateDate).Month);
                //2010.09.20添加
                strOp3 = string.Format(strOp3, DateTime.Parse(strStateDate).Year, DateTime.Parse(strStateDate).Month);

                //2014.04.01修改 加上智慧节约目前为只有合约不报项目
                strOp4 = string.Format(strOp4, DateTime.Parse(strStateDate).Year, DateTime.Parse(strStateDate).Month);

            }
            else if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // The SQLite queries compare strftime('%m', ...) output, which is always two
                // digits. The month is padded the same way so the comparison works as text. For
                // example, 3 becomes "03", and '02' <= '03' holds, while an unpadded "3" would
                // make '10' <= '3' true as well.
                string strMonthTemp = "{0:D2}";
                // The same two-digit month string fills strOp, strBargain and strOp4 below. It is
                // also the upper bound of the window conditions appended to strOp2 and
                // strBargain2, and the exact month appended to strOp3.
                strMonthTemp = string.Format(strMonthTemp, DateTime.Parse(strStateDate).Month);
                strOp = string.Format(strOp, DateTime.Parse(strStateDate).Year, strMonthTemp);
                // strBargain gets the same year and padded month as strOp. For month 11 the
                // condition becomes strftime('%m',PutonDate)<='11', which keeps '01' through '11'.
                strBargain = string.Format(strBargain, DateTime.Parse(strStateDate).Year, strMonthTemp);
                //2014.04.01修改 加上智慧节约目前为只有合约不报项目
                strOp4 = string.Format(strOp4, DateTime.Parse(strStateDate).Year, strMonthTemp);
                //本季度
                strOp2 = string.Format(strOp2, DateTime.Parse(strStateDate).Year);
                // Here the calendar quarter is added as the filter when the statistic month is 03,
                // 06, 09 or 12. For any other month the statistic month and the two before it are
                // taken, as in the MSSQL form above.
                if (strMonthTemp == "03")
                    strOp2 = strOp2 + " and (strftime('%m',B.EDate)='03' or strftime('%m',B.EDate)='02' or strftime('%m',B.EDate)='01')";
                else if (strMonthTemp == "06")
                    strOp2 = strOp2 + " and (strftime('%m',B.EDate)='06' or strftime('%m',B.EDate)='05' or strftime('%m',B.EDate)='04')";
                else if (strMonthTemp == "09")
                    strOp2 = strOp2 + " and (strftime('%m',B.EDate)='09' or strftime('%m',B.EDate)='08' or strftime('%m',B.EDate)='07')";
                else if (strMonthTemp == "12")
                    strOp2 = strOp2 + " and (strftime('%m',B.EDate)='12' or strftime('%m',B.EDate)='11' or strftime('%m',B.EDate)='10')";
                else
                    strOp2 = strOp2 + " and (strftime('%m',B.EDate)<='" + strMonthTemp + "' and strftime('%m',B.EDate)>='" + string.Format("{0:D2}", DateTime.Parse(strStateDate).Month - 2) + "')";
                // As with strOp2, only the year is substituted here. The month condition is then
                // built from strMonthTemp by the chain of tests that follows.
                strBargain2 = string.Format(strBargain2, DateTime.Parse(strStateDate).Year);
                // For a month that is not a quarter end, the range runs from two months earlier,
                // padded the same way: month 5 gives '03' to '05'. Month 2 gives '00' to '02',
                // which matches '01' and '02'. Month 1 gives a lower bound of '-01', which sorts
                // before '01', so only '01' is matched and the window never reaches into the
                // previous year.
                if (strMonthTemp == "03")
                    strBargain2 = strBargain2 + " and (strftime('%m',PutonDate)='03' or strftime('%m',PutonDate)='02' or strftime('%m',PutonDate)='01')";
                else if (strMonthTemp == "06")
                    strBargain2 = strBargain2 + " and (strftime('%m',PutonDate)='06' or strftime('%m',PutonDate)='05' or strftime('%m',PutonDate)='04')";
                else if (strMonthTemp == "09")
                    strBargain2 = strBargain2 + " and (strftime('%m',PutonDate)='09' or strftime('%m',PutonDate)='08' or strftime('%m',PutonDate)='07')";
                else if (strMonthTemp == "12")
                    strBargain2 = strBargain2 + " and (strftime('%m',PutonDate)='12' or strftime('%m',PutonDate)='11' or strftime('%m',PutonDate)='10')";
                else
                    strBargain2 = strBargain2 + " and (strftime('%m',PutonDate)<='" + strMonthTemp + "' and strftime('%m',PutonDate)>='" + string.Format("{0:D2}", DateTime.Parse(strStateDate).Month - 2) + "')";
                //2010.09.20添加
                strOp3 = string.Format(strOp3, DateTime.Parse(strStateDate).Year);
                // This adds the single-month condition for SQLite, matching the MSSQL form
                // "MONTH(B.EDate)={1}".
                strOp3 = strOp3 + " and strftime('%m',B.EDate)='" + strMonthTemp + "'";
                //2010.09.20添加结束
            }
            #endregion

            #region 页面信息填充，更新tbCorpBasicInfo表
            // Every fill shares da and only its CommandText changes between them. Each assignment
            // must therefore come immediately before the fill that uses it; the adapter works with
            // whatever connection the caller gave it.
            da.SelectCommand.CommandText = strStatReport;
            // The DataSet is created only when the caller passes null. An existing set is filled
            // further, so tables already in it receive additional rows from each fill.
            if (ds == null) ds = new DataSet();
            // The third argument is the table name under which later code reads each result, and
            // it need not match the source table. The engagement query is read back as
            // tbUserInfoEngage, the certificate join as tbCorpcertInfo, and the three project
            // windows as tbOpInfoDetail, tbOpInfoDetail2 and tbOpInfoDetail3.
            m_UserInfo.DataAdapterFill(da, ds, "tbStatReport");
            da.SelectCommand.CommandText = strSRBasicInfo;
            // tbSRBasicInfo has no ORDER BY, and all later code treats Rows[0] as the report's one
            // basic-information row.
            m_UserInfo.DataAdapterFill(da, ds, "tbSRBasicInfo");
            da.SelectCommand.CommandText = strSRPeople;
            m_UserInfo.DataAdapterFill(da, ds, "tbSRPeople");
            da.SelectCommand.CommandText = strSROperation;
            m_UserInfo.DataAdapterFill(da, ds, "tbSROperation");
            da.SelectCommand.CommandText = strSRFinance;
            m_UserInfo.DataAdapterFill(da, ds, "tbSRFinance");
            //---------------------------------------------------
            da.SelectCommand.CommandText = strCorpBasicInfo;
            // The company row is loaded here, before the column renames below, which expect FAXNO,
            // OFFICEPHONE and STATENUM to be present in this result.
            m_UserInfo.DataAdapterFill(da, ds, "tbCorpBasicInfo");
            da.SelectCommand.CommandText = strTradeType;
            // Every primary-trade certificate row is loaded, but the code below reads only
            // Rows[0]. The query has no ORDER BY, so with several primary certificates, which one
            // is copied depends on the order in which the database returns them.
            m_UserInfo.DataAdapterFill(da, ds, "tbCorpcertInfo");
            da.SelectCommand.CommandText = strUser;
            // Each row is one person engaged on the statistic date with one of the three listed
            // WorkThingNum codes. The row count is used directly as TotalPeopleCount, and the
            // Select filters below count subsets of these rows.
            m_UserInfo.DataAdapterFill(da, ds, "tbUserInfo");
            da.SelectCommand.CommandText = strRegThing;
            m_UserInfo.DataAdapterFill(da, ds, "tbRegThing");
            da.SelectCommand.CommandText = strUserEngage;
            // tbUserInfoEngage holds a narrower set of the same people. Only its row count is
            // read, as EngagePeopleCount.
            m_UserInfo.DataAdapterFill(da, ds, "tbUserInfoEngage");

            da.SelectCommand.CommandText = strOp;
            // tbOpInfoDetail and tbBargain hold the year-to-date project details and contracts up
            // to the statistic month, and most annual figures below are sums over them.
            m_UserInfo.DataAdapterFill(da, ds, "tbOpInfoDetail");
            da.SelectCommand.CommandText = strBargain;
            m_UserInfo.DataAdapterFill(da, ds, "tbBargain");

            da.SelectCommand.CommandText = strOp2;
            // The quarter tables tbOpInfoDetail2 and tbBargain2 are read only by the nUpFileType 7
            // block, and the single-month tbOpInfoDetail3 only by the nUpFileType 6 block.
            m_UserInfo.DataAdapterFill(da, ds, "tbOpInfoDetail2");
            da.SelectCommand.CommandText = strOp3;
            m_UserInfo.DataAdapterFill(da, ds, "tbOpInfoDetail3");
            da.SelectCommand.CommandText = strBargain2;
            m_UserInfo.DataAdapterFill(da, ds, "tbBargain2");
            da.SelectCommand.CommandText = strSRUnderCorpInfo;
            // tbSRUnderCorpInfo holds the subsidiary rows already stored for this report, and
            // tbUnderCorpInfo, which has no filter, holds every subsidiary. The two are combined
            // only when intSRRecTypeNum is 2.
            m_UserInfo.DataAdapterFill(da, ds, "tbSRUnderCorpInfo");
            da.SelectCommand.CommandText = strUnderCorpInfo;
            m_UserInfo.DataAdapterFill(da, ds, "tbUnderCorpInfo");
            //2014.04.01修改 加上智慧节约目前为只有合约不报项目
            da.SelectCommand.CommandText = strOp4;
            m_UserInfo.DataAdapterFill(da, ds, "tbOpInfoDetailZH");
            da.SelectCommand.CommandText = strSRChongQingMonth;
            // tbSRChongQingMonth is loaded on every call, but it is changed only when nUpFileType
            // is 6.
            m_UserInfo.DataAdapterFill(da, ds, "tbSRChongQingMonth");

            // The company table's column names differ from those in strColName and tbSRBasicInfo.
            // They are renamed in the DataSet so the copy loop can use the same name on both
            // sides. This has to run after the fill and before the loop. If the source columns are
            // missing, it throws NullReferenceException.
            ds.Tables["tbCorpBasicInfo"].Columns["FAXNO"].ColumnName = "FAX";
            ds.Tables["tbCorpBasicInfo"].Columns["OFFICEPHONE"].ColumnName = "PHONENO";
            // strColName spells this column REGIONGRDCODE, while the rename uses RegionGrdCode.
            // DataColumnCollection falls back to a case-insensitive match when there is no exact
            // one, so the copy loop still finds the renamed column; the same rule lets the other
            // upper-case names in the list reach mixed-case columns.
            ds.Tables["tbCorpBasicInfo"].Columns["STATENUM"].ColumnName = "RegionGrdCode";
            // 没有记录则创建
            if (ds.Tables["tbStatReport"].Rows.Count <= 0)
            {
                // A new tbStatReport row gets only ReportNum and StatDate. Its other columns stay
                // DBNull, because this table is not given the numeric zero fill applied to the
                // other report tables.
                dr = ds.Tables["tbStatReport"].NewRow();
                dr["ReportNum"] = strUpFileNum;
                // StatDate is set from the caller's date text as given. ReportDate, below, is
                // always today's date.
                dr["StatDate"] = strStateDate;
                // Rows.Add gives the row the Added state, and Rows.Count becomes 1, so this is the
                // row any later Rows[0] access on tbStatReport would reach.
                ds.Tables["tbStatReport"].Rows.Add(dr);
            }
            // 没有记录则创建
            if (ds.Tables["tbSRBasicInfo"].Rows.Count <= 0)
            {
                // A row is created only when no basic-information row exists for the report. An
                // existing row keeps its stored ReportDate and Lister, while the copy below still
                // overwrites its company fields.
                dr = ds.Tables["tbSRBasicInfo"].NewRow();
                dr["ReportNum"] = strUpFileNum;
                dr["ReportDate"] = DateTime.Today;
                // The lister is the current user's name, set only when the basic-info row is first
                // created.
                dr["Lister"] = this.m_UserInfo.UserName;
                ds.Tables["tbSRBasicInfo"].Rows.Add(dr);
            }
            // This assumes tbCorpBasicInfo returned at least one row. If the company table is
            // empty, Rows[0] throws IndexOutOfRangeException inside the loop.
            ds.Tables["tbSRBasicInfo"].Rows[0].BeginEdit();
            // Copies company master data into the report row by matching names. Two names map to
            // differently named report columns and are handled separately. Every other entry must
            // exist under the same name in both tables.
            foreach (string colName in strColName)
            {
                // COPRCMAN is written to CorporateDirector, not to a column of its own name.
                if (colName.ToUpper() == "COPRCMAN")
                {
                    // The value is read under colName, so the company table must have a COPRCMAN
                    // column even though the report column it fills is CorporateDirector.
                    ds.Tables["tbSRBasicInfo"].Rows[0]["CorporateDirector"] = ds.Tables["tbCorpBasicInfo"].Rows[0][colName];
                }
                else if (colName.ToUpper() == "FIRSTBIRTHYEAR")
                {
                    // FIRSTBIRTHYEAR is read from the company row and stored in setUpTime.
                    // CORPBIRTHYEAR, which is also in the list, is copied under its own name by
                    // the general branch.
                    ds.Tables["tbSRBasicInfo"].Rows[0]["setUpTime"] = ds.Tables["tbCorpBasicInfo"].Rows[0][colName];
                }
                else
                {
                    // The value is assigned as it stands, so a DBNull company field clears the
                    // matching report field rather than leaving the stored value in place.
                    ds.Tables["tbSRBasicInfo"].Rows[0][colName] = ds.Tables["tbCorpBasicInfo"].Rows[0][colName];
                }
            }
            // Only the first primary-trade certificate row is copied; any further rows are
            // ignored. With none, CertCode becomes an empty string and the numeric fields become
            // DBNull, so an earlier value is not kept.
            if (ds.Tables["tbCorpcertInfo"].Rows.Count > 0)
            {
                // These values come from the joined result. TradeTypeNum, TradeBoundNum and
                // LeadArtNum are the tbCertListInfo values for the certificate, while CertCode,
                // CertTypeNum and TitleLevel are the company's own tbCorpcertInfo values.
                ds.Tables["tbSRBasicInfo"].Rows[0]["CertCode"] = ds.Tables["tbCorpcertInfo"].Rows[0]["CertCode"];
                ds.Tables["tbSRBasicInfo"].Rows[0]["TradeTypeNum"] = ds.Tables["tbCorpcertInfo"].Rows[0]["TradeTypeNum"];
                // TradeBOundNum, with a capital O, still finds the TradeBoundNum column in both
                // tables, because DataRow column lookup falls back to a case-insensitive match
                // when there is no exact one.
                ds.Tables["tbSRBasicInfo"].Rows[0]["TradeBOundNum"] = ds.Tables["tbCorpcertInfo"].Rows[0]["TradeBOundNum"];
                ds.Tables["tbSRBasicInfo"].Rows[0]["LeadArtNum"] = ds.Tables["tbCorpcertInfo"].Rows[0]["LeadArtNum"];
                ds.Tables["tbSRBasicInfo"].Rows[0]["CertTypeNum"] = ds.Tables["tbCorpcertInfo"].Rows[0]["CertTypeNum"];
                // TitleLevel here is the certificate's level from tbCorpcertInfo, not the staff
                // title level from tbTechTitleDic used in the people counts.
                ds.Tables["tbSRBasicInfo"].Rows[0]["TitleLevel"] = ds.Tables["tbCorpcertInfo"].Rows[0]["TitleLevel"];
            }
            else
            {
                ds.Tables["tbSRBasicInfo"].Rows[0]["CertCode"] = "";
                ds.Tables["tbSRBasicInfo"].Rows[0]["TradeTypeNum"] = DBNull.Value;
                ds.Tables["tbSRBasicInfo"].Rows[0]["TradeBOundNum"] = DBNull.Value;
                ds.Tables["tbSRBasicInfo"].Rows[0]["LeadArtNum"] = DBNull.Value;
                ds.Tables["tbSRBasicInfo"].Rows[0]["CertTypeNum"] = DBNull.Value;
                ds.Tables["tbSRBasicInfo"].Rows[0]["TitleLevel"] = DBNull.Value;
            }
            // The edits made since BeginEdit are committed here. DataRow holds back its change
            // events and constraint checks until EndEdit, so a constraint violation in any of the
            // copied values appears at this line rather than at the assignment.
            ds.Tables["tbSRBasicInfo"].Rows[0].EndEdit();
            #endregion
            #region 住宅统计月报（重庆市系统版）
            // doubleNum1 and doubleNum2 are shared accumulators for every sum below. Each block
            // resets them to 0 before its loop, so a block moved or copied elsewhere must keep
            // that reset or it will add to the previous block's total.
            double doubleNum1 = 0;
            double doubleNum2 = 0;
            // Type 6 fills only tbSRChongQingMonth. Every other type goes to the else branch,
            // which fills people, operation, finance and subsidiary data. The two sets of tables
            // are never both filled in one call.
            if (nUpFileType == 6)
            {
                // The monthly table gets a row only when none is stored for this report, and the
                // code after this point always works on Rows[0].
                if (ds.Tables["tbSRChongQingMonth"].Rows.Count <= 0)
                {
                    // The new monthly row gets only ReportNum; the zero fill that follows sets its
                    // numeric columns.
                    dr = ds.Tables["tbSRChongQingMonth"].NewRow();
                    dr["ReportNum"] = strUpFileNum;
                    ds.Tables["tbSRChongQingMonth"].Rows.Add(dr);
                }
                ds.Tables["tbSRChongQingMonth"].Rows[0].BeginEdit();
                // Columns are tested by their .NET DataType. Integer, floating and decimal columns
                // are zero-filled, while string, date and boolean columns are left as they are.
                foreach (DataColumn dc in ds.Tables["tbSRChongQingMonth"].Columns)
                {
                    // Numeric columns that are still DBNull are set to 0. The read-back arithmetic
                    // below, double.Parse(x.ToString()), needs a number, and the report is saved
                    // with zeros rather than nulls. Columns of other types are left alone.
                    if ((dc.DataType == typeof(Int32) || dc.DataType == typeof(Int64) || dc.DataType == typeof(float) || dc.DataType == typeof(double) || dc.DataType == typeof(decimal) || dc.DataType == typeof(float) || dc.DataType == typeof(short)))
                    {
                        if (ds.Tables["tbSRChongQingMonth"].Rows[0][dc.ColumnName] == System.DBNull.Value) ds.Tables["tbSRChongQingMonth"].Rows[0][dc.ColumnName] = 0;
                    }
                }
                // All staff engaged at the statistic date count here, whatever their title. The
                // two counts that follow are subsets of this one.
                ds.Tables["tbSRChongQingMonth"].Rows[0]["TotalPeopleCount"] = ds.Tables["tbUserInfo"].Rows.Count;
                //在册技术人员
                drTemp = ds.Tables["tbUserInfo"].Select("TECHTITLENUM is not NULL");
                // TECHTITLENUM comes from tbUserInfo itself, so a person counts as technical staff
                // whenever a title number is recorded, even if it has no entry in tbTechTitleDic.
                ds.Tables["tbSRChongQingMonth"].Rows[0]["TechPeopleCount"] = drTemp.Length;
                //技术人员中高级职称者
                drTemp = ds.Tables["tbUserInfo"].Select("TECHTITLENUM is not NULL and (TechTitleLevel=1 or TechTitleLevel=2)");
                // TechTitleLevel comes from the left join and is DBNull when the title number has
                // no dictionary entry. Such a row fails the level test, so it is in
                // TechPeopleCount but not in HighPlace.
                ds.Tables["tbSRChongQingMonth"].Rows[0]["HighPlace"] = drTemp.Length;
                //省外承接项目总金额
                doubleNum1 = 0;
                doubleNum2 = 0;
                // DWorkPhaseNum is compared as text, so >= '600' and < '700' selects every code
                // that sorts in that range. For example, '650' is included and '700' is not.
                drTemp = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum>='600' and DWorkPhaseNum<'700'");
                // Each amount is converted to text and parsed back with double.Parse under the
                // current culture. A DBNull amount is skipped and adds nothing to the sum.
                foreach (DataRow dr3 in drTemp)
                {
                    if (dr3["FinishBargainAmount"] != DBNull.Value)
                        doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                }
                // Sums are rounded to two decimals only when stored; the running total is kept
                // unrounded. For example, 1.005 + 2.004 is accumulated as 3.009 and stored as
                // 3.01.
                ds.Tables["tbSRChongQingMonth"].Rows[0]["ExternalProjectAmount"] = Math.Round(doubleNum1, 2);
                //经济鉴定项目金额
                doubleNum1 = 0;
                // Five exact codes are matched here rather than a range, so a neighbouring code
                // such as '250' is outside this figure.
                drTemp = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='200' or DWorkPhaseNum='210' or DWorkPhaseNum='220' or DWorkPhaseNum='230' or DWorkPhaseNum='240'");
                foreach (DataRow dr3 in drTemp)
                {
                    if (dr3["FinishBargainAmount"] != DBNull.Value)
                        doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                }
                ds.Tables["tbSRChongQingMonth"].Rows[0]["EconBargainAmount"] = Math.Round(doubleNum1, 2);
                //设计工程项目金额
                doubleNum1 = 0;
                // DWorkPhaseNum is text, so the range from '310' up to but not including '320'
                // catches '310' through '319' and also any longer code that sorts between them,
                // such as '3105'.
                drTemp = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='100' or DWorkPhaseNum='300' or (DWorkPhaseNum>='310' and DWorkPhaseNum<'320')");
                foreach (DataRow dr3 in drTemp)
                {
                    if (dr3["FinishBargainAmount"] != DBNull.Value)
                        doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                }
                // In tbSRChongQingMonth both design columns are spelled Desing, while
                // tbSROperation's monthly design field is ReportDesignBargainAmount. Each name
                // must be written exactly as its own table defines it.
                ds.Tables["tbSRChongQingMonth"].Rows[0]["DesingBargainAmount"] = Math.Round(doubleNum1, 2);
                //省外承接项目总金额-月报表使用
                doubleNum1 = 0;
                // tbOpInfoDetail3 holds only projects completed in the statistic month. These
                // Report* fields are the monthly figures, while the fields above are year-to-date
                // from tbOpInfoDetail.
                drTemp = ds.Tables["tbOpInfoDetail3"].Select("DWorkPhaseNum>='600' and DWorkPhaseNum<'700'");
                foreach (DataRow dr3 in drTemp)
                {
                    if (dr3["FinishBargainAmount"] != DBNull.Value)
                        doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                }
                // For a statistic month of 1, the year-to-date and single-month windows cover the
                // same rows, so each Report* field here equals its year-to-date counterpart above.
                ds.Tables["tbSRChongQingMonth"].Rows[0]["ReportExternalProjectAmount"] = Math.Round(doubleNum1, 2);
                //经济鉴定项目金额-月报表使用
                doubleNum1 = 0;
                drTemp = ds.Tables["tbOpInfoDetail3"].Select("DWorkPhaseNum='200' or DWorkPhaseNum='210' or DWorkPhaseNum='220' or DWorkPhaseNum='230' or DWorkPhaseNum='240'");
                foreach (DataRow dr3 in drTemp)
                {
                    if (dr3["FinishBargainAmount"] != DBNull.Value)
                        doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                }
                ds.Tables["tbSRChongQingMonth"].Rows[0]["ReportEconBargainAmount"] = Math.Round(doubleNum1, 2);
                //设计工程项目金额——月报表使用
                doubleNum1 = 0;
                drTemp = ds.Tables["tbOpInfoDetail3"].Select("DWorkPhaseNum='100' or DWorkPhaseNum='300' or (DWorkPhaseNum>='310' and DWorkPhaseNum<'320')");
                foreach (DataRow dr3 in drTemp)
                {
                    if (dr3["FinishBargainAmount"] != DBNull.Value)
                        doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                }
                ds.Tables["tbSRChongQingMonth"].Rows[0]["ReportDesingBargainAmount"] = Math.Round(doubleNum1, 2);
                ds.Tables["tbSRChongQingMonth"].Rows[0].EndEdit();
            }
            #endregion
            #region 发送日报（统计信息）
            else //日报每日数据
            {
                string strStateInfo = "";
                // When the service returns data, its values overwrite locally derived fields:
                // legal person, area, address, certificate and, further down, all
                // registered-engineer counts. When it returns null, only the local database
                // figures are used.
                DataSet dsBindInfo = bindinfobyService(out strStateInfo);//此处为新服务
                // The && short-circuits, so the table lookup runs only when dsBindInfo is not
                // null. The certificate and registration-count blocks below are guarded the same
                // way.
                if (dsBindInfo != null && dsBindInfo.Tables["tbCorpBasicInfo"].Rows.Count > 0)
                {
                    // DBNull.ToString() returns an empty string, so a null legal person from the
                    // service is written as an empty string, not as DBNull.
                    ds.Tables["tbSRBasicInfo"].Rows[0]["LegalMan"] = dsBindInfo.Tables["tbCorpBasicInfo"].Rows[0]["LegalMan"].ToString();
                    // AdminAreaNum takes the city number even when it is empty. CityNum, on the
                    // next lines, is set only when it is non-empty.
                    ds.Tables["tbSRBasicInfo"].Rows[0]["AdminAreaNum"] = dsBindInfo.Tables["tbCorpBasicInfo"].Rows[0]["Citynum"].ToString();
                    // Only the first two characters of ProvinceNum are kept as StateNum. A
                    // one-character value makes Substring throw ArgumentOutOfRangeException.
                    if (dsBindInfo.Tables["tbCorpBasicInfo"].Rows[0]["ProvinceNum"].ToString() != "") ds.Tables["tbSRBasicInfo"].Rows[0]["StateNum"] = dsBindInfo.Tables["tbCorpBasicInfo"].Rows[0]["ProvinceNum"].ToString().Substring(0, 2);
                    // When the service city is empty, CityNum keeps the value the report row
                    // already held, either stored earlier or copied from the company table.
                    if (dsBindInfo.Tables["tbCorpBasicInfo"].Rows[0]["Citynum"].ToString() != "") ds.Tables["tbSRBasicInfo"].Rows[0]["CityNum"] = dsBindInfo.Tables["tbCorpBasicInfo"].Rows[0]["Citynum"].ToString();
                    // Address is replaced even when the service value is empty, in the same way as
                    // LegalMan.
                    ds.Tables["tbSRBasicInfo"].Rows[0]["Address"] = dsBindInfo.Tables["tbCorpBasicInfo"].Rows[0]["Address"].ToString();
                }
                if (dsBindInfo != null && dsBindInfo.Tables["tbCorpCertInfo"].Rows.Count > 0)
                {
                    // The certificate number is sent only when the service reports exactly one
                    // certificate. With two or more, CertCode, TradeTypeNum and TitleLevel are
                    // cleared, and this overrides the values copied from the local certificate
                    // table.
                    if (dsBindInfo.Tables["tbCorpCertInfo"].Rows.Count == 1)
                    {
                        // The service value is read from its CertNum column and written to
                        // CertCode. TradeTypeNum, TitleLevel and the other certificate fields keep
                        // the values copied from the local certificate table.
                        ds.Tables["tbSRBasicInfo"].Rows[0]["CertCode"] = dsBindInfo.Tables["tbCorpCertInfo"].Rows[0]["CertNum"].ToString();
                    }
                    else //非唯一证书，按照系统要求不上传资质信息
                    {
                        // Three of the six certificate fields are cleared here. TradeBOundNum,
                        // LeadArtNum and CertTypeNum keep the values copied from the local table.
                        ds.Tables["tbSRBasicInfo"].Rows[0]["CertCode"] = "";
                        ds.Tables["tbSRBasicInfo"].Rows[0]["TradeTypeNum"] = DBNull.Value;
                        ds.Tables["tbSRBasicInfo"].Rows[0]["TitleLevel"] = DBNull.Value;
                    }
                }
                // Report rows are created only when none exist for this report number. Later code
                // reaches Rows[1] whenever type 2 is combined with record type 2. That row exists
                // only if it was created here or was already stored, so a saved report with a
                // single people row fails there.
                if (ds.Tables["tbSRPeople"].Rows.Count <= 0)
                {
                    dr = ds.Tables["tbSRPeople"].NewRow();
                    dr["ReportNum"] = strUpFileNum;
                    dr["SRRecTypeNum"] = 1;
                    // The record-type-1 row is added before the optional second row, so among
                    // newly created rows it is Rows[0].
                    ds.Tables["tbSRPeople"].Rows.Add(dr);
                    // The second people row is created for record type 2 only. The operation and
                    // finance tables below create theirs for any record type above 1.
                    if (nUpFileType == 2 && intSRRecTypeNum == 2)
                    {
                        dr = ds.Tables["tbSRPeople"].NewRow();
                        dr["ReportNum"] = strUpFileNum;
                        dr["SRRecTypeNum"] = 2;
                        ds.Tables["tbSRPeople"].Rows.Add(dr);
                    }
                }


                #region 本单位人数
                // The zero fill runs before the counts. A numeric field that is not recomputed
                // below, such as the equipment, electrical and chemical counts when the year test
                // fails, therefore holds 0 on a new row and its stored value on an existing one.
                ds.Tables["tbSRPeople"].Rows[0].BeginEdit();
                foreach (DataColumn dc in ds.Tables["tbSRPeople"].Columns)
                {
                    if ((dc.DataType == typeof(Int32) || dc.DataType == typeof(Int64) || dc.DataType == typeof(float) || dc.DataType == typeof(double) || dc.DataType == typeof(decimal) || dc.DataType == typeof(float) || dc.DataType == typeof(short)))
                    {
                        if (ds.Tables["tbSRPeople"].Rows[0][dc.ColumnName] == System.DBNull.Value) ds.Tables["tbSRPeople"].Rows[0][dc.ColumnName] = 0;
                    }
                }

                //在册注册工程师
                drTemp = ds.Tables["tbRegThing"].Select("RegEngineerTypeNum<>'600'");
                // RegManTotalCount counts registration rows rather than distinct people, and it
                // leaves out type 600.
                ds.Tables["tbSRPeople"].Rows[0]["RegManTotalCount"] = drTemp.Length;

                drTemp = ds.Tables["tbRegThing"].Select("RegEngineerTypeNum='011'");
                // Each count is the number of tbRegThing rows whose RegEngineerTypeNum equals the
                // quoted code exactly, as text.
                ds.Tables["tbSRPeople"].Rows[0]["AArchitect"] = drTemp.Length;

                drTemp = ds.Tables["tbRegThing"].Select("RegEngineerTypeNum='012'");
                ds.Tables["tbSRPeople"].Rows[0]["BArchitect"] = drTemp.Length;

                drTemp = ds.Tables["tbRegThing"].Select("RegEngineerTypeNum='021'");
                ds.Tables["tbSRPeople"].Rows[0]["OneStruct"] = drTemp.Length;

                drTemp = ds.Tables["tbRegThing"].Select("RegEngineerTypeNum='022'");
                ds.Tables["tbSRPeople"].Rows[0]["TwoStruct"] = drTemp.Length;

                drTemp = ds.Tables["tbRegThing"].Select("RegEngineerTypeNum='030'");
                ds.Tables["tbSRPeople"].Rows[0]["Rock"] = drTemp.Length;
                // From statistic year 2011 the equipment, electrical and chemical counts are
                // filled. The "other" exclusion list below is widened to match, so those codes
                // stop being counted as other engineers.
                if (DateTime.Parse(strStateDate).Year >= 2011)   //2011版
                {
                    // These three fields use IN lists, so each one counts rows of any of its
                    // listed codes.
                    drTemp = ds.Tables["tbRegThing"].Select("RegEngineerTypeNum in ('522','523','524')");
                    ds.Tables["tbSRPeople"].Rows[0]["EquipEngineerCount"] = drTemp.Length;

                    drTemp = ds.Tables["tbRegThing"].Select("RegEngineerTypeNum in ('041','520','521')");
                    ds.Tables["tbSRPeople"].Rows[0]["ElecEngineerCount"] = drTemp.Length;

                    drTemp = ds.Tables["tbRegThing"].Select("RegEngineerTypeNum='061'");
                    ds.Tables["tbSRPeople"].Rows[0]["ChemEngineerCount"] = drTemp.Length;
                }


                // The layout, building, haven and construction counts are made for every statistic
                // year, unlike the three counts inside the year test above.
                drTemp = ds.Tables["tbRegThing"].Select("RegEngineerTypeNum='221'");
                ds.Tables["tbSRPeople"].Rows[0]["LayoutEngineerCount"] = drTemp.Length;

                drTemp = ds.Tables["tbRegThing"].Select("RegEngineerTypeNum='201'");
                ds.Tables["tbSRPeople"].Rows[0]["BuildingEngineerCount"] = drTemp.Length;

                drTemp = ds.Tables["tbRegThing"].Select("RegEngineerTypeNum='211'");
                ds.Tables["tbSRPeople"].Rows[0]["HavenEngineerCount"] = drTemp.Length;

                drTemp = ds.Tables["tbRegThing"].Select("RegEngineerTypeNum='231'");
                ds.Tables["tbSRPeople"].Rows[0]["AConstruct"] = drTemp.Length;

                drTemp = ds.Tables["tbRegThing"].Select("RegEngineerTypeNum='232'");
                ds.Tables["tbSRPeople"].Rows[0]["BConstruct"] = drTemp.Length;
                // The exclusion list must stay in step with the codes counted individually above.
                // A code added to an individual count but not to this list is counted twice.
                if (DateTime.Parse(strStateDate).Year >= 2011)   //2011版
                    drTemp = ds.Tables["tbRegThing"].Select("RegEngineerTypeNum not in ('011','012','021','022','030','221','201','211','231','232','600','041','061','520','521','522','523','524')");
                else
                    drTemp = ds.Tables["tbRegThing"].Select("RegEngineerTypeNum not in ('011','012','021','022','030','221','201','211','231','232','600')");
                // Worked example: registrations of types 011, 011, 600 and 999 give
                // RegManTotalCount 3, AArchitect 2 and OtherRegengineer 1 (only 999). Type 600
                // appears in neither the total nor the other count.
                ds.Tables["tbSRPeople"].Rows[0]["OtherRegengineer"] = drTemp.Length;

                //企业总人数，生产技术人员人数
                ds.Tables["tbSRPeople"].Rows[0]["TotalPeopleCount"] = ds.Tables["tbUserInfo"].Rows.Count;
                // For type 2, ProducePeopleCount is not set here, so it keeps its stored value, or
                // 0 from the null fill.
                if (nUpFileType != 2)
                    ds.Tables["tbSRPeople"].Rows[0]["ProducePeopleCount"] = ds.Tables["tbUserInfo"].Rows.Count;
                // This counts only engagements that are open-ended or span at least 365 days,
                // taken from the separate engagement query.
                ds.Tables["tbSRPeople"].Rows[0]["EngagePeopleCount"] = ds.Tables["tbUserInfoEngage"].Rows.Count;
                //在册技术人员
                drTemp = ds.Tables["tbUserInfo"].Select("TECHTITLENUM is not NULL");
                // This Select result stays in drTemp and is used twice more, for TechnicalPerson
                // and for the over-60 loop. The over-60 count therefore covers titled staff only,
                // and nothing may reassign drTemp before that loop runs.
                ds.Tables["tbSRPeople"].Rows[0]["TechPeopleCount"] = drTemp.Length;




                //技术人员总数
                ds.Tables["tbSRPeople"].Rows[0]["TechnicalPerson"] = drTemp.Length;
                //60岁以上的技术人员人数
                int intYearNum = 0;
                foreach (DataRow dr2 in drTemp)
                {
                    if (dr2["Birthday"] == DBNull.Value) continue;
                    // Birthday is parsed from its string form with the current culture. Null
                    // birthdays are skipped and do not count as over 60.
                    DateTime dtBirthday = DateTime.Parse(dr2["Birthday"].ToString());
                    // Age is measured against the current clock, not the statistic date. For
                    // example, a person born 1960-06-01 is counted from 2020-06-01 onward, even in
                    // a report for an earlier date.
                    if (dtBirthday.AddYears(60) <= DateTime.Now)
                    {
                        intYearNum = intYearNum + 1;

                    }
                }
                // intYearNum starts at 0, so the field is 0 when nobody qualifies or when every
                // birthday is null.
                ds.Tables["tbSRPeople"].Rows[0]["SixtyYearTechnicalPerson"] = intYearNum;

                // Title levels 1–2, 3 and 4–5 give the three grade counts. Staff with a title but
                // another level, or no level, are in TechPeopleCount but in none of these three.
                drTemp = ds.Tables["tbUserInfo"].Select("TECHTITLENUM is not NULL and (TechTitleLevel=1 or TechTitleLevel=2)");
                ds.Tables["tbSRPeople"].Rows[0]["HighPlace"] = drTemp.Length;

                drTemp = ds.Tables["tbUserInfo"].Select("TECHTITLENUM is not NULL and TechTitleLevel=3");
                ds.Tables["tbSRPeople"].Rows[0]["MiddlePlace"] = drTemp.Length;

                drTemp = ds.Tables["tbUserInfo"].Select("TECHTITLENUM is not NULL and (TechTitleLevel=4 or TechTitleLevel=5)");
                ds.Tables["tbSRPeople"].Rows[0]["BasicPlace"] = drTemp.Length;

                // When the service has registration counts, they replace each local count computed
                // above, field by field.
                if (dsBindInfo != null && dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows.Count > 0)
                {
                    // The DBNull test is the only check before Convert.ToInt32, which converts
                    // whatever type the service column holds. A DBNull service field leaves the
                    // count computed above in place.
                    if (dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["AArchitect"] != DBNull.Value)
                    {
                        ds.Tables["tbSRPeople"].Rows[0]["AArchitect"] = System.Convert.ToInt32(dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["AArchitect"]);
                    }
                    if (dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["BArchitect"] != DBNull.Value)
                    {
                        ds.Tables["tbSRPeople"].Rows[0]["BArchitect"] = System.Convert.ToInt32(dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["BArchitect"]);
                    }
                    if (dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["OneStruct"] != DBNull.Value)
                    {
                        ds.Tables["tbSRPeople"].Rows[0]["OneStruct"] = System.Convert.ToInt32(dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["OneStruct"]);
                    }
                    if (dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["TwoStruct"] != DBNull.Value)
                    {
                        ds.Tables["tbSRPeople"].Rows[0]["TwoStruct"] = System.Convert.ToInt32(dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["TwoStruct"]);
                    }
                    if (dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["Rock"] != DBNull.Value)
                    {
                        ds.Tables["tbSRPeople"].Rows[0]["Rock"] = System.Convert.ToInt32(dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["Rock"]);
                    }
                    if (dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["EquipEngineerCount"] != DBNull.Value)
                    {
                        ds.Tables["tbSRPeople"].Rows[0]["EquipEngineerCount"] = System.Convert.ToInt32(dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["EquipEngineerCount"]);
                    }
                    if (dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["ElecEngineerCount"] != DBNull.Value)
                    {
                        ds.Tables["tbSRPeople"].Rows[0]["ElecEngineerCount"] = System.Convert.ToInt32(dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["ElecEngineerCount"]);
                    }
                    if (dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["ChemEngineerCount"] != DBNull.Value)
                    {
                        ds.Tables["tbSRPeople"].Rows[0]["ChemEngineerCount"] = System.Convert.ToInt32(dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["ChemEngineerCount"]);
                    }
                    if (dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["LAYOUTENGINEERCOUNT"] != DBNull.Value)
                    {
                        // LAYOUTENGINEERCOUNT is written in upper case but resolves to the
                        // LayoutEngineerCount column set earlier, because the column lookup falls
                        // back to a case-insensitive match. The other upper-case names in this
                        // block resolve the same way.
                        ds.Tables["tbSRPeople"].Rows[0]["LAYOUTENGINEERCOUNT"] = System.Convert.ToInt32(dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["LAYOUTENGINEERCOUNT"]);
                    }
                    if (dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["BUILDINGENGINEERCOUNT"] != DBNull.Value)
                    {
                        ds.Tables["tbSRPeople"].Rows[0]["BUILDINGENGINEERCOUNT"] = System.Convert.ToInt32(dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["BUILDINGENGINEERCOUNT"]);
                    }
                    if (dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["HAVENENGINEERCOUNT"] != DBNull.Value)
                    {
                        ds.Tables["tbSRPeople"].Rows[0]["HAVENENGINEERCOUNT"] = System.Convert.ToInt32(dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["HAVENENGINEERCOUNT"]);
                    }
                    if (dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["AConstruct"] != DBNull.Value)
                    {
                        ds.Tables["tbSRPeople"].Rows[0]["AConstruct"] = System.Convert.ToInt32(dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["AConstruct"]);
                    }
                    if (dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["BConstruct"] != DBNull.Value)
                    {
                        ds.Tables["tbSRPeople"].Rows[0]["BConstruct"] = System.Convert.ToInt32(dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["BConstruct"]);
                    }
                    if (dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["OTHERREGENGINEER"] != DBNull.Value)
                    {
                        // OTHERREGENGINEER is taken from the service as given, so it need not
                        // agree with the exclusion lists used for the local count.
                        ds.Tables["tbSRPeople"].Rows[0]["OTHERREGENGINEER"] = System.Convert.ToInt32(dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["OTHERREGENGINEER"]);
                    }

                    // RegManTotalCount is rebuilt as the sum of the service fields, replacing the
                    // local total set earlier. Values that do not parse as int add nothing. For
                    // example, "3", "" and "2" give 5.
                    int intTotal = 0;
                    int intTotalTemp = 0;
                    // A DataRow field holds DBNull rather than null, so each of these tests
                    // passes. A DBNull field becomes an empty string through ToString, and
                    // TryParse rejects it, so it adds 0.
                    if (dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["AArchitect"] != null)
                    {
                        if (int.TryParse(dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["AArchitect"].ToString(), out intTotalTemp))
                            intTotal += intTotalTemp;
                    }
                    if (dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["BArchitect"] != null)
                    {
                        if (int.TryParse(dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["BArchitect"].ToString(), out intTotalTemp))
                            intTotal += intTotalTemp;
                    }
                    if (dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["OneStruct"] != null)
                    {
                        if (int.TryParse(dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["OneStruct"].ToString(), out intTotalTemp))
                            intTotal += intTotalTemp;
                    }
                    if (dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["TwoStruct"] != null)
                    {
                        if (int.TryParse(dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["TwoStruct"].ToString(), out intTotalTemp))
                            intTotal += intTotalTemp;
                    }
                    if (dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["Rock"] != null)
                    {
                        if (int.TryParse(dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["Rock"].ToString(), out intTotalTemp))
                            intTotal += intTotalTemp;
                    }
                    if (dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["EquipEngineerCount"] != null)
                    {
                        if (int.TryParse(dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["EquipEngineerCount"].ToString(), out intTotalTemp))
                            intTotal += intTotalTemp;
                    }
                    if (dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["ElecEngineerCount"] != null)
                    {
                        if (int.TryParse(dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["ElecEngineerCount"].ToString(), out intTotalTemp))
                            intTotal += intTotalTemp;
                    }
                    if (dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["ChemEngineerCount"] != null)
                    {
                        if (int.TryParse(dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["ChemEngineerCount"].ToString(), out intTotalTemp))
                            intTotal += intTotalTemp;
                    }
                    if (dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["LAYOUTENGINEERCOUNT"] != null)
                    {
                        if (int.TryParse(dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["LAYOUTENGINEERCOUNT"].ToString(), out intTotalTemp))
                            intTotal += intTotalTemp;
                    }
                    if (dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["BUILDINGENGINEERCOUNT"] != null)
                    {
                        if (int.TryParse(dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["BUILDINGENGINEERCOUNT"].ToString(), out intTotalTemp))
                            intTotal += intTotalTemp;
                    }
                    if (dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["HAVENENGINEERCOUNT"] != null)
                    {
                        if (int.TryParse(dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["HAVENENGINEERCOUNT"].ToString(), out intTotalTemp))
                            intTotal += intTotalTemp;
                    }
                    if (dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["AConstruct"] != null)
                    {
                        if (int.TryParse(dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["AConstruct"].ToString(), out intTotalTemp))
                            intTotal += intTotalTemp;
                    }
                    if (dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["BConstruct"] != null)
                    {
                        if (int.TryParse(dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["BConstruct"].ToString(), out intTotalTemp))
                            intTotal += intTotalTemp;
                    }
                    if (dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["OTHERREGENGINEER"] != null)
                    {
                        if (int.TryParse(dsBindInfo.Tables["tbRegPersonRegCountInfo"].Rows[0]["OTHERREGENGINEER"].ToString(), out intTotalTemp))
                            intTotal += intTotalTemp;
                    }
                    // The sum replaces RegManTotalCount even when some service fields were DBNull
                    // and their local counts were kept above. In that case the stored total covers
                    // only the service values.
                    ds.Tables["tbSRPeople"].Rows[0]["RegManTotalCount"] = intTotal;
                }
                ds.Tables["tbSRPeople"].Rows[0].EndEdit();
                #endregion
                #region 远程年报附属机构(各省公司总体汇总信息）
                // The second people row only has its numeric nulls zeroed. No counts are computed
                // into it.
                if (nUpFileType == 2 && intSRRecTypeNum == 2)
                {
                    ds.Tables["tbSRPeople"].Rows[1].BeginEdit();
                    foreach (DataColumn dc in ds.Tables["tbSRPeople"].Columns)
                    {
                        if ((dc.DataType == typeof(Int32) || dc.DataType == typeof(Int64) || dc.DataType == typeof(float) || dc.DataType == typeof(double) || dc.DataType == typeof(decimal) || dc.DataType == typeof(float) || dc.DataType == typeof(short)))
                        {
                            if (ds.Tables["tbSRPeople"].Rows[1][dc.ColumnName] == System.DBNull.Value) ds.Tables["tbSRPeople"].Rows[1][dc.ColumnName] = 0;
                        }
                    }
                    ds.Tables["tbSRPeople"].Rows[1].EndEdit();
                }
                #endregion


                #region 经营信息
                if (ds.Tables["tbSROperation"].Rows.Count <= 0)
                {
                    dr = ds.Tables["tbSROperation"].NewRow();
                    dr["ReportNum"] = strUpFileNum;
                    dr["SRRecTypeNum"] = 1;
                    ds.Tables["tbSROperation"].Rows.Add(dr);
                    // Operation and finance get a second row for any record type above 1, with
                    // SRRecTypeNum set to that type. Record types 2 and 3 both use Rows[1] further
                    // down.
                    if (nUpFileType == 2 && intSRRecTypeNum > 1)
                    {
                        dr = ds.Tables["tbSROperation"].NewRow();
                        dr["ReportNum"] = strUpFileNum;
                        // The second row takes intSRRecTypeNum itself, so for record type 3 it is
                        // stored with SRRecTypeNum 3 and, in SRRecTypeNum order, still comes after
                        // the record-type-1 row.
                        dr["SRRecTypeNum"] = intSRRecTypeNum;
                        ds.Tables["tbSROperation"].Rows.Add(dr);
                    }
                }
                // Because Rows[0] is zero-filled, numeric fields that the chosen layout below does
                // not compute hold 0 on a new row. OutContractAmount and Terra in the newer layout
                // are examples.
                ds.Tables["tbSROperation"].Rows[0].BeginEdit();
                foreach (DataColumn dc in ds.Tables["tbSROperation"].Columns)
                {
                    if ((dc.DataType == typeof(Int32) || dc.DataType == typeof(Int64) || dc.DataType == typeof(float) || dc.DataType == typeof(double) || dc.DataType == typeof(decimal) || dc.DataType == typeof(float) || dc.DataType == typeof(short)))
                    {
                        if (ds.Tables["tbSROperation"].Rows[0][dc.ColumnName] == System.DBNull.Value) ds.Tables["tbSROperation"].Rows[0][dc.ColumnName] = 0;
                    }
                }
                // This layout applies to type 2 from statistic year 2013 and type 7 from 2014. It
                // splits new-contract amounts (tbBargain) from completed amounts (tbOpInfoDetail).
                // Earlier years and other types use the older layout in the else branch.
                if ((nUpFileType == 2 && DateTime.Parse(strStateDate).Year >= 2013) || (nUpFileType == 7 && DateTime.Parse(strStateDate).Year >= 2014))
                {
                    //工程勘察综合类合同额
                    doubleNum1 = 0;
                    // New-contract amounts come from tbBargain rows signed between January and the
                    // statistic month of the statistic year.
                    drTemp = ds.Tables["tbBargain"].Select(" BargainTypeNum='200' or BargainTypeNum='210' or BargainTypeNum='220' or BargainTypeNum='230' or BargainTypeNum='240'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["BargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["BargainAmount"].ToString());
                    }
                    // EngSurveyCombined is a new-contract figure taken from BargainAmount in
                    // tbBargain.
                    ds.Tables["tbSROperation"].Rows[0]["EngSurveyCombined"] = Math.Round(doubleNum1, 2);
                    //经济鉴定项目金额
                    doubleNum1 = 0;
                    // The same five codes are summed here from completed project amounts rather
                    // than contracts, so EngSurveyCombined and EconBargainAmount can differ for
                    // the same period.
                    drTemp = ds.Tables["tbOpInfoDetail"].Select(" DWorkPhaseNum='200' or DWorkPhaseNum='210' or DWorkPhaseNum='220' or DWorkPhaseNum='230' or DWorkPhaseNum='240'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishBargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[0]["EconBargainAmount"] = Math.Round(doubleNum1, 2);
                    //勘察设计综合类合同额
                    doubleNum1 = 0;
                    drTemp = ds.Tables["tbBargain"].Select(" BargainTypeNum='100' or BargainTypeNum='300' or BargainTypeNum='301' or BargainTypeNum='321' or BargainTypeNum='329'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["BargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["BargainAmount"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[0]["EngDesignCombined"] = Math.Round(doubleNum1, 2);
                    //勘察设计综合类合同额（设计）
                    doubleNum1 = 0;
                    // Contract type 700 adds its DesignMoney, not its BargainAmount, to the design
                    // total. The same sum is stored alone as EngGeneralContracting.
                    drTemp = ds.Tables["tbBargain"].Select(" BargainTypeNum='700'");
                    // Only the DesignMoney of type 700 contracts is summed here; their
                    // BargainAmount goes separately into NewSigningCombined further down.
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["DesignMoney"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["DesignMoney"].ToString());
                    }
                    // EngDesignCombined is built in steps, each reading back the stored value and
                    // adding to it. It is the BargainAmount of the listed design types, plus
                    // DesignMoney of 700, plus DesignMoney of 361–364, plus BargainAmount of
                    // 351–359. For example, 100 + 20 + 5 + 7 = 132. The steps can be reordered
                    // only if the starting assignment stays first.
                    ds.Tables["tbSROperation"].Rows[0]["EngDesignCombined"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["EngDesignCombined"].ToString()) + doubleNum1, 2);
                    ds.Tables["tbSROperation"].Rows[0]["EngGeneralContracting"] = Math.Round(doubleNum1, 2);
                    //勘察设计综合类合同额-特殊勘察设计类
                    doubleNum1 = 0;
                    // These are text comparisons, so > '360' and < '365' match '361' to '364'. A
                    // longer code that sorts between them, such as '3605', would also match.
                    drTemp = ds.Tables["tbBargain"].Select(" BargainTypeNum>'360' and BargainTypeNum<'365'");
                    // Codes 361 to 364 contribute DesignMoney, as type 700 does, not
                    // BargainAmount.
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["DesignMoney"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["DesignMoney"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[0]["EngDesignCombined"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["EngDesignCombined"].ToString()) + doubleNum1, 2);
                    //勘察设计综合类合同额-特殊勘察设计类-其他限额设计
                    doubleNum1 = 0;
                    // Codes 351 to 359 contribute their full BargainAmount.
                    drTemp = ds.Tables["tbBargain"].Select(" BargainTypeNum > '350' and BargainTypeNum< '360'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["BargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["BargainAmount"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[0]["EngDesignCombined"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["EngDesignCombined"].ToString()) + doubleNum1, 2);
                    // ContractsSpecialDesign holds only the 351–359 part, which the line above has
                    // already added into EngDesignCombined.
                    ds.Tables["tbSROperation"].Rows[0]["ContractsSpecialDesign"] = Math.Round(doubleNum1, 2);
                    //勘察设计类、设计类合同限额设计费
                    doubleNum1 = 0;
                    // Here the range uses > '310', so code '310' itself is left out. The Chongqing
                    // monthly block and the monthly design query use >= '310' and do include it.
                    drTemp = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='100' or DWorkPhaseNum='300' or (DWorkPhaseNum>'310' and DWorkPhaseNum<'320') ");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishBargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                    }
                    // DesingBargainAmount is assembled like EngDesignCombined. It is the completed
                    // amounts for design phases, plus SpecDesignCharge of 361–364, plus completed
                    // 351–359, plus SpecDesignCharge of 700. Each later step depends on this first
                    // assignment.
                    ds.Tables["tbSROperation"].Rows[0]["DesingBargainAmount"] = Math.Round(doubleNum1, 2);
                    //勘察设计类、设计类合同限额设计费-特殊勘察设计
                    doubleNum1 = 0;
                    // Completed rows with codes 361 to 364 contribute SpecDesignCharge rather than
                    // FinishBargainAmount, matching the DesignMoney rule for the same contract
                    // codes.
                    drTemp = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum>'360' and DWorkPhaseNum<'365'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["SpecDesignCharge"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["SpecDesignCharge"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[0]["DesingBargainAmount"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["DesingBargainAmount"].ToString()) + doubleNum1, 2);
                    //勘察设计类、设计类合同限额设计费-特殊勘察设计-其他限额设计
                    doubleNum1 = 0;
                    drTemp = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum>'350' and DWorkPhaseNum<'360'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishBargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[0]["DesingBargainAmount"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["DesingBargainAmount"].ToString()) + doubleNum1, 2);
                    // SpecDesignBargainAmount keeps only the 351–359 completed amount, and
                    // ContractDesign below keeps only the phase 700 charge; both are also inside
                    // DesingBargainAmount.
                    ds.Tables["tbSROperation"].Rows[0]["SpecDesignBargainAmount"] = Math.Round(doubleNum1, 2);
                    //勘察设计类、设计类合同限额设计费-日报-专项设计
                    doubleNum1 = 0;
                    drTemp = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='700'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["SpecDesignCharge"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["SpecDesignCharge"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[0]["DesingBargainAmount"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["DesingBargainAmount"].ToString()) + doubleNum1, 2);
                    ds.Tables["tbSROperation"].Rows[0]["ContractDesign"] = Math.Round(doubleNum1, 2);
                    //S1.4准备工作
                    doubleNum1 = 0;
                    doubleNum2 = 0;
                    // Two sums run in the same loop for phase 312: FinishInvest into doubleNum1
                    // and BuildArea into doubleNum2. Each row's area is divided by 10000 before it
                    // is added, so areas of 25000 and 5000 store a PrepDesignArea of 2.5 + 0.5 =
                    // 3.
                    drTemp = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='312'");
                    foreach (DataRow dr3 in drTemp)
                    {

                        if (dr3["FinishInvest"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishInvest"].ToString());
                        if (dr3["BuildArea"] != DBNull.Value)
                            doubleNum2 = doubleNum2 + double.Parse(dr3["BuildArea"].ToString()) / 10000;

                    }
                    ds.Tables["tbSROperation"].Rows[0]["PrepDesignInvest"] = Math.Round(doubleNum1, 2);
                    ds.Tables["tbSROperation"].Rows[0]["PrepDesignArea"] = Math.Round(doubleNum2, 2);

                    //S3.3计划施工图设计图纸
                    doubleNum1 = 0;
                    doubleNum2 = 0;
                    // Phase 313 uses the same two sums as phase 312 and writes them to the
                    // ShopDrawing fields.
                    drTemp = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='313'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishInvest"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishInvest"].ToString());
                        if (dr3["BuildArea"] != DBNull.Value)
                            doubleNum2 = doubleNum2 + double.Parse(dr3["BuildArea"].ToString()) / 10000;

                    }
                    ds.Tables["tbSROperation"].Rows[0]["ShopDrawingInvest"] = Math.Round(doubleNum1, 2);
                    ds.Tables["tbSROperation"].Rows[0]["ShopDrawingArea"] = Math.Round(doubleNum2, 2);

                    //工程技术服务类新签合同额
                    doubleNum1 = 0;
                    // The technical-service new-contract total covers codes 400, 401, 500, 710,
                    // 900, 410 and 420. The five fields that follow split out parts of it, and
                    // code 900 has no separate field.
                    drTemp = ds.Tables["tbBargain"].Select(" BargainTypeNum='400' or BargainTypeNum='401' or BargainTypeNum='500' or BargainTypeNum='710' or BargainTypeNum='900' or BargainTypeNum='410' or BargainTypeNum='420'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["BargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["BargainAmount"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[0]["EngTechnicalCombined"] = Math.Round(doubleNum1, 2);
                    //工程咨询新签合同额
                    doubleNum1 = 0;
                    // The five fields that follow are disjoint parts of the EngTechnicalCombined
                    // code list, and code 900 is left only in the total.
                    drTemp = ds.Tables["tbBargain"].Select(" BargainTypeNum='400' or BargainTypeNum='401'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["BargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["BargainAmount"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[0]["EngConsultingNewSigningContracts"] = Math.Round(doubleNum1, 2);
                    //工程监理新签合同额
                    doubleNum1 = 0;
                    drTemp = ds.Tables["tbBargain"].Select(" BargainTypeNum='500'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["BargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["BargainAmount"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[0]["EngSupervisionNewSignedContracts"] = Math.Round(doubleNum1, 2);
                    //工程总承包项目管理新签合同额
                    doubleNum1 = 0;
                    drTemp = ds.Tables["tbBargain"].Select(" BargainTypeNum='710'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["BargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["BargainAmount"].ToString());
                    }
                    // NewSigningManagement holds contract type 710 only; type 700 contracts go to
                    // NewSigningCombined below.
                    ds.Tables["tbSROperation"].Rows[0]["NewSigningManagement"] = Math.Round(doubleNum1, 2);
                    //工程造价咨询新签合同额
                    doubleNum1 = 0;
                    drTemp = ds.Tables["tbBargain"].Select(" BargainTypeNum='410' or BargainTypeNum='420'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["BargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["BargainAmount"].ToString());
                    }
                    // EngCostConsultingNewSigningContracts takes codes 410 and 420, the same pair
                    // used for the completed figure Scale further down.
                    ds.Tables["tbSROperation"].Rows[0]["EngCostConsultingNewSigningContracts"] = Math.Round(doubleNum1, 2);

                    //工程技术服务类合同额
                    doubleNum1 = 0;
                    // For completed amounts, the technical-service total takes the whole 400–499
                    // range as text, not just 400, 401, 410 and 420. It can therefore exceed the
                    // sum of its sub-fields.
                    drTemp = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='500' or DWorkPhaseNum='900' or (DWorkPhaseNum>='400' and DWorkPhaseNum<'500') or DWorkPhaseNum='710'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishBargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                    }
                    // The completed technical-service sums go to Water, ReferContract,
                    // WatchContract, ObjectBargainAmount and Scale. They use the same code split
                    // as the five new-contract fields above, except that Water takes the whole
                    // 400–499 range.
                    ds.Tables["tbSROperation"].Rows[0]["Water"] = Math.Round(doubleNum1, 2);
                    //工程技术服务类合同额--(工程咨询)
                    doubleNum1 = 0;
                    drTemp = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='400' or DWorkPhaseNum='401'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishBargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[0]["ReferContract"] = Math.Round(doubleNum1, 2);
                    //工程技术服务类合同额--(工程监理)
                    doubleNum1 = 0;
                    drTemp = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='500'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishBargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[0]["WatchContract"] = Math.Round(doubleNum1, 2);
                    //工程技术服务类合同额-(工程总承包项目管理)
                    doubleNum1 = 0;
                    drTemp = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='710'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishBargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[0]["ObjectBargainAmount"] = Math.Round(doubleNum1, 2);
                    //工程技术服务类合同额(工程造价咨询)
                    doubleNum1 = 0;
                    // Codes 410 and 420 also lie inside the 400–499 range of Water, so this amount
                    // is part of that total.
                    drTemp = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='410' or DWorkPhaseNum='420'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishBargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[0]["Scale"] = Math.Round(doubleNum1, 2);
                    //工程总承包新签合同额
                    doubleNum1 = 0;
                    drTemp = ds.Tables["tbBargain"].Select(" BargainTypeNum='700'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["BargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["BargainAmount"].ToString());
                    }
                    // NewSigningCombined is the BargainAmount of every type 700 contract in the
                    // year-to-date window, domestic and overseas. OverEngGeneralContracting, next,
                    // is the overseas part of it.
                    ds.Tables["tbSROperation"].Rows[0]["NewSigningCombined"] = Math.Round(doubleNum1, 2);
                    //境外工程总承包新签合同额
                    doubleNum1 = 0;
                    // Overseas general contracting takes type 700 contracts whose ProjectPlaceNum
                    // is not '100'.
                    drTemp = ds.Tables["tbBargain"].Select(" BargainTypeNum='700' and  ProjectPlaceNum<>'100'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["BargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["BargainAmount"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[0]["OverEngGeneralContracting"] = Math.Round(doubleNum1, 2);
                    //工程总承包完成合同额
                    doubleNum1 = 0;
                    // The completed general-contract amount includes phase 670, which is also
                    // inside the 600–699 range summed into FinishExternalBargainAmount. The same
                    // amount therefore appears in both fields.
                    drTemp = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='700' or DWorkPhaseNum='670'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishBargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[0]["ContractContract"] = Math.Round(doubleNum1, 2);
                    //境外工程总承包完成合同额
                    doubleNum1 = 0;
                    drTemp = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='670'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishBargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                    }
                    // ComConOverEngContracting holds phase 670 alone, so it is also contained in
                    // ContractContract above.
                    ds.Tables["tbSROperation"].Rows[0]["ComConOverEngContracting"] = Math.Round(doubleNum1, 2);
                    //境外新签合同额
                    doubleNum1 = 0;
                    // This overseas figure covers contracts of every type whose ProjectPlaceNum is
                    // not '100', so it includes the type 700 amount counted in
                    // OverEngGeneralContracting.
                    drTemp = ds.Tables["tbBargain"].Select("ProjectPlaceNum<>'100'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["BargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["BargainAmount"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[0]["OverEngNewSigningContracts"] = Math.Round(doubleNum1, 2);
                    //省外承接项目总金额
                    doubleNum1 = 0;
                    doubleNum2 = 0;
                    drTemp = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum>='600' and DWorkPhaseNum<'700'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishBargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                    }
                    // In this layout FinishExternalBargainAmount is the last figure.
                    // OutContractAmount, Terra, EarthBargainAmount and OtherBargainAmount are
                    // computed only in the older layout below.
                    ds.Tables["tbSROperation"].Rows[0]["FinishExternalBargainAmount"] = Math.Round(doubleNum1, 2);
                }
                else
                {

                    //省外承接项目总金额
                    doubleNum1 = 0;
                    doubleNum2 = 0;
                    // The older layout starts from the same 600–699 sum as the newer one, then
                    // splits out phases 610, 620 and 630 as OutContractAmount.
                    drTemp = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum>='600' and DWorkPhaseNum<'700'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishBargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[0]["FinishExternalBargainAmount"] = Math.Round(doubleNum1, 2);
                    //工程承包
                    doubleNum1 = 0;
                    drTemp = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='610' or DWorkPhaseNum='620' or DWorkPhaseNum='630'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishBargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[0]["OutContractAmount"] = Math.Round(doubleNum1, 2);
                    //经济鉴定项目金额
                    doubleNum1 = 0;
                    drTemp = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='200' or DWorkPhaseNum='210' or DWorkPhaseNum='220' or DWorkPhaseNum='230' or DWorkPhaseNum='240'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishBargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[0]["EconBargainAmount"] = Math.Round(doubleNum1, 2);
                    //设计工程项目金额
                    doubleNum1 = 0;
                    drTemp = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='100' or DWorkPhaseNum='300' or (DWorkPhaseNum>'310' and DWorkPhaseNum<'320') ");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishBargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[0]["DesingBargainAmount"] = Math.Round(doubleNum1, 2);
                    //设计工程项目金额//追加专项设计费
                    doubleNum1 = 0;
                    drTemp = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum>'360' and DWorkPhaseNum<'365'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["SpecDesignCharge"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["SpecDesignCharge"].ToString());
                    }
                    // In the older layout, 361–364 add their special design charge and 351–359 add
                    // their completed amount. SpecDesignBargainAmount keeps only the 351–359 part.
                    ds.Tables["tbSROperation"].Rows[0]["DesingBargainAmount"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["DesingBargainAmount"].ToString()) + doubleNum1, 2);
                    doubleNum1 = 0;
                    drTemp = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum>'350' and DWorkPhaseNum<'360'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishBargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[0]["DesingBargainAmount"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["DesingBargainAmount"].ToString()) + doubleNum1, 2);
                    ds.Tables["tbSROperation"].Rows[0]["SpecDesignBargainAmount"] = Math.Round(doubleNum1, 2);
                    //增加专项设计费
                    doubleNum1 = 0;
                    // ContractDesign again holds only the phase 700 special design charge, which
                    // the line before it also adds into DesingBargainAmount.
                    drTemp = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='700'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["SpecDesignCharge"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["SpecDesignCharge"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[0]["DesingBargainAmount"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["DesingBargainAmount"].ToString()) + doubleNum1, 2);
                    ds.Tables["tbSROperation"].Rows[0]["ContractDesign"] = Math.Round(doubleNum1, 2);

                    doubleNum1 = 0;
                    doubleNum2 = 0;
                    // The phase 312 and 313 investment and area sums are computed the same way in
                    // both layouts.
                    drTemp = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='312'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishInvest"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishInvest"].ToString());
                        if (dr3["BuildArea"] != DBNull.Value)
                            doubleNum2 = doubleNum2 + double.Parse(dr3["BuildArea"].ToString()) / 10000;

                    }
                    ds.Tables["tbSROperation"].Rows[0]["PrepDesignInvest"] = Math.Round(doubleNum1, 2);
                    ds.Tables["tbSROperation"].Rows[0]["PrepDesignArea"] = Math.Round(doubleNum2, 2);

                    doubleNum1 = 0;
                    doubleNum2 = 0;
                    drTemp = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='313'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishInvest"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishInvest"].ToString());
                        if (dr3["BuildArea"] != DBNull.Value)
                            doubleNum2 = doubleNum2 + double.Parse(dr3["BuildArea"].ToString()) / 10000;

                    }
                    ds.Tables["tbSROperation"].Rows[0]["ShopDrawingInvest"] = Math.Round(doubleNum1, 2);
                    ds.Tables["tbSROperation"].Rows[0]["ShopDrawingArea"] = Math.Round(doubleNum2, 2);
                    //工程技术服务类合同额
                    doubleNum1 = 0;
                    drTemp = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='500' or DWorkPhaseNum='900' or (DWorkPhaseNum>='400' and DWorkPhaseNum<'500') or DWorkPhaseNum='710'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishBargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[0]["Water"] = Math.Round(doubleNum1, 2);
                    doubleNum1 = 0;
                    drTemp = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='400' or DWorkPhaseNum='401'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishBargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[0]["ReferContract"] = Math.Round(doubleNum1, 2);
                    doubleNum1 = 0;
                    drTemp = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='500'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishBargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[0]["WatchContract"] = Math.Round(doubleNum1, 2);
                    doubleNum1 = 0;
                    drTemp = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='710'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishBargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[0]["ObjectBargainAmount"] = Math.Round(doubleNum1, 2);
                    doubleNum1 = 0;
                    drTemp = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='410' or DWorkPhaseNum='420'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishBargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[0]["Scale"] = Math.Round(doubleNum1, 2);
                    //勘察
                    doubleNum1 = 0;
                    drTemp = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='250'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishBargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                    }
                    // Terra starts as the phase 250 amount and is then increased step by step. It
                    // ends as 250 + (700, 720, 800, 830) + net (810, 820) + net (351–359), where
                    // "net" means FinishBargainAmount minus SpecDesignCharge. For example, 10 + 50
                    // + (30 − 4) + (8 − 2) = 92.
                    ds.Tables["tbSROperation"].Rows[0]["Terra"] = Math.Round(doubleNum1, 2);
                    // EarthBargainAmount is not written again after this, so it stays the phase
                    // 250 sum while Terra grows.
                    ds.Tables["tbSROperation"].Rows[0]["EarthBargainAmount"] = Math.Round(doubleNum1, 2);
                    //工程总承包合同额
                    doubleNum1 = 0;
                    drTemp = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='800' or DWorkPhaseNum='830' or DWorkPhaseNum='700' or DWorkPhaseNum='720'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishBargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[0]["Terra"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["Terra"].ToString()) + doubleNum1, 2);
                    // ContractContract starts from phases 700, 720, 800 and 830. It then receives
                    // the same 810/820 net as Terra, but not the 351–359 net.
                    ds.Tables["tbSROperation"].Rows[0]["ContractContract"] = Math.Round(doubleNum1, 2);

                    //工程总承包合同额——专项设计费减去
                    doubleNum1 = 0;
                    doubleNum2 = 0;
                    // Both sums come from the same rows: FinishBargainAmount into doubleNum1 and
                    // SpecDesignCharge into doubleNum2, each skipped on its own when DBNull.
                    drTemp = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum='810' or DWorkPhaseNum='820'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishBargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                        if (dr3["SpecDesignCharge"] != DBNull.Value)
                            doubleNum2 = doubleNum2 + double.Parse(dr3["SpecDesignCharge"].ToString());
                    }
                    // For phases 810 and 820, the special design charge is taken out of the
                    // contract amount before it is added. A row with only a charge and no amount
                    // lowers the total.
                    ds.Tables["tbSROperation"].Rows[0]["Terra"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["Terra"].ToString()) + doubleNum1 - doubleNum2, 2);
                    ds.Tables["tbSROperation"].Rows[0]["ContractContract"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["ContractContract"].ToString()) + doubleNum1 - doubleNum2, 2);

                    //特殊类合同承包合同额
                    //增加完成专项设计费S5
                    doubleNum1 = 0;
                    doubleNum2 = 0;
                    drTemp = ds.Tables["tbOpInfoDetail"].Select("DWorkPhaseNum>'350' and DWorkPhaseNum<'360'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishBargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                        if (dr3["SpecDesignCharge"] != DBNull.Value)
                            doubleNum2 = doubleNum2 + double.Parse(dr3["SpecDesignCharge"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[0]["Terra"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["Terra"].ToString()) + doubleNum1 - doubleNum2, 2);
                    // OtherBargainAmount is the net of 351–359 alone, and it can be negative if
                    // the charges exceed the amounts.
                    ds.Tables["tbSROperation"].Rows[0]["OtherBargainAmount"] = Math.Round(doubleNum1 - doubleNum2, 2);
                }
                // The annual figures are committed here. nUpFileType 7 then reopens the same row
                // for its monthly fields, and the award counts below reopen it once more.
                ds.Tables["tbSROperation"].Rows[0].EndEdit();
                //（月报数据完成情况统计信息）
                if (nUpFileType == 7)
                {
                    ds.Tables["tbSROperation"].Rows[0].BeginEdit();
                    // The monthly part of type 7 uses the quarter tables tbBargain2 and
                    // tbOpInfoDetail2, not the year-to-date ones. The Report* fields are therefore
                    // figures for the statistic month and the two months before it.
                    if (DateTime.Parse(strStateDate).Year >= 2014)
                    {
                        //工程勘察综合类合同额
                        doubleNum1 = 0;
                        drTemp = ds.Tables["tbBargain2"].Select(" BargainTypeNum='200' or BargainTypeNum='210'or BargainTypeNum='220' or BargainTypeNum='230' or BargainTypeNum='240'");
                        foreach (DataRow dr3 in drTemp)
                        {
                            if (dr3["BargainAmount"] != DBNull.Value)
                                doubleNum1 = doubleNum1 + double.Parse(dr3["BargainAmount"].ToString());
                        }
                        ds.Tables["tbSROperation"].Rows[0]["ReportEngSurveyCombined"] = Math.Round(doubleNum1, 2);
                        //经济鉴定项目金额
                        doubleNum1 = 0;
                        drTemp = ds.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='200' or DWorkPhaseNum='210' or DWorkPhaseNum='220' or DWorkPhaseNum='230' or DWorkPhaseNum='240'");
                        foreach (DataRow dr3 in drTemp)
                        {
                            if (dr3["FinishBargainAmount"] != DBNull.Value)
                                doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                        }
                        // ReportEconBargainAmount is a completed amount from tbOpInfoDetail2,
                        // while ReportEngSurveyCombined above is a new-contract amount from
                        // tbBargain2 over the same codes.
                        ds.Tables["tbSROperation"].Rows[0]["ReportEconBargainAmount"] = Math.Round(doubleNum1, 2);
                        //勘察设计综合类合同额
                        doubleNum1 = 0;
                        // In the monthly figure, 351–359 contracts count at BargainAmount inside
                        // the first sum. In the annual figure above, they are added in a separate
                        // step.
                        drTemp = ds.Tables["tbBargain2"].Select(" BargainTypeNum='100' or BargainTypeNum='300' or BargainTypeNum='301' or BargainTypeNum='321' or BargainTypeNum='329' or (BargainTypeNum>'350' and BargainTypeNum<'360')");
                        foreach (DataRow dr3 in drTemp)
                        {
                            if (dr3["BargainAmount"] != DBNull.Value)
                                doubleNum1 = doubleNum1 + double.Parse(dr3["BargainAmount"].ToString());
                        }
                        ds.Tables["tbSROperation"].Rows[0]["ReportEngDesignCombined"] = Math.Round(doubleNum1, 2);
                        //勘察设计综合类合同额(设计)
                        doubleNum1 = 0;
                        drTemp = ds.Tables["tbBargain2"].Select("BargainTypeNum='700'");
                        foreach (DataRow dr3 in drTemp)
                        {
                            if (dr3["DesignMoney"] != DBNull.Value)
                                doubleNum1 = doubleNum1 + double.Parse(dr3["DesignMoney"].ToString());
                        }
                        ds.Tables["tbSROperation"].Rows[0]["ReportEngDesignCombined"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["ReportEngDesignCombined"].ToString()) + doubleNum1, 2);
                        doubleNum1 = 0;
                        // The codes 361 to 364 are listed exactly here, where the annual figure
                        // uses the text range above '360' and below '365'. For three-digit codes
                        // both forms select the same rows.
                        drTemp = ds.Tables["tbBargain2"].Select("BargainTypeNum='361' or BargainTypeNum='362' or BargainTypeNum='363' or BargainTypeNum='364'");
                        foreach (DataRow dr3 in drTemp)
                        {
                            if (dr3["DesignMoney"] != DBNull.Value)
                                doubleNum1 = doubleNum1 + double.Parse(dr3["DesignMoney"].ToString());
                        }
                        ds.Tables["tbSROperation"].Rows[0]["ReportEngDesignCombined"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["ReportEngDesignCombined"].ToString()) + doubleNum1, 2);
                        //勘察设计类、设计类合同额设计费
                        doubleNum1 = 0;
                        // The monthly completed design figure takes the 310–319 range with >=
                        // '310' and includes completed 351–359 amounts in the same sum; the annual
                        // DesingBargainAmount adds 351–359 in a separate step.
                        drTemp = ds.Tables["tbOpInfoDetail2"].Select("(DWorkPhaseNum='100') or (DWorkPhaseNum='300') or (DWorkPhaseNum>='310' and DWorkPhaseNum<'320') or (DWorkPhaseNum>'350' and DWorkPhaseNum<'360')");
                        foreach (DataRow dr3 in drTemp)
                        {
                            if (dr3["FinishBargainAmount"] != DBNull.Value)
                                doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                        }
                        // tbSROperation spells its monthly field ReportDesignBargainAmount but its
                        // annual field DesingBargainAmount, so each must be written exactly as
                        // shown.
                        ds.Tables["tbSROperation"].Rows[0]["ReportDesignBargainAmount"] = Math.Round(doubleNum1, 2);
                        //勘察设计类、设计类合同额设计费-专项设计费
                        doubleNum1 = 0;
                        drTemp = ds.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='700'");
                        foreach (DataRow dr3 in drTemp)
                        {
                            if (dr3["SpecDesignCharge"] != DBNull.Value)
                                doubleNum1 = doubleNum1 + double.Parse(dr3["SpecDesignCharge"].ToString());
                        }
                        ds.Tables["tbSROperation"].Rows[0]["ReportDesignBargainAmount"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["ReportDesignBargainAmount"].ToString()) + doubleNum1, 2);
                        doubleNum1 = 0;
                        drTemp = ds.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='361' or DWorkPhaseNum='362' or DWorkPhaseNum='363' or DWorkPhaseNum='364'");
                        foreach (DataRow dr3 in drTemp)
                        {
                            if (dr3["SpecDesignCharge"] != DBNull.Value)
                                doubleNum1 = doubleNum1 + double.Parse(dr3["SpecDesignCharge"].ToString());
                        }
                        ds.Tables["tbSROperation"].Rows[0]["ReportDesignBargainAmount"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["ReportDesignBargainAmount"].ToString()) + doubleNum1, 2);
                        //勘察Bargain
                        doubleNum1 = 0;
                        drTemp = ds.Tables["tbBargain2"].Select(" BargainTypeNum='400' or BargainTypeNum='401' or BargainTypeNum='500' or BargainTypeNum='710' or BargainTypeNum='900' or BargainTypeNum='410' or BargainTypeNum='420'");
                        foreach (DataRow dr3 in drTemp)
                        {
                            if (dr3["BargainAmount"] != DBNull.Value)
                                doubleNum1 = doubleNum1 + double.Parse(dr3["BargainAmount"].ToString());
                        }
                        // ReportEngTechnicalCombined uses the same seven contract codes as
                        // EngTechnicalCombined, but the monthly layout has no per-code sub-fields.
                        ds.Tables["tbSROperation"].Rows[0]["ReportEngTechnicalCombined"] = Math.Round(doubleNum1, 2);
                        //工程咨询，工程监理，工程总承包项目管理，工程技服务
                        doubleNum1 = 0;
                        drTemp = ds.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='500' or DWorkPhaseNum='900' or (DWorkPhaseNum>='400' and DWorkPhaseNum<'500') or DWorkPhaseNum='710'");
                        foreach (DataRow dr3 in drTemp)
                        {
                            if (dr3["FinishBargainAmount"] != DBNull.Value)
                                doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                        }
                        // ReportTechServiceAmount uses the same 400–499 range, plus 500, 900 and
                        // 710, as the annual Water figure.
                        ds.Tables["tbSROperation"].Rows[0]["ReportTechServiceAmount"] = Math.Round(doubleNum1, 2);
                        //月报新增工程总承包合同额=设计合同额（BargainTypeNum='700'）+代建项目合同额+总承包项目合同额
                        doubleNum1 = 0;
                        drTemp = ds.Tables["tbBargain2"].Select(" BargainTypeNum='700'");
                        foreach (DataRow dr3 in drTemp)
                        {
                            if (dr3["BargainAmount"] != DBNull.Value)
                                doubleNum1 = doubleNum1 + double.Parse(dr3["BargainAmount"].ToString());
                        }
                        ds.Tables["tbSROperation"].Rows[0]["ReportNewSigningCombined"] = Math.Round(doubleNum1, 2);
                        doubleNum1 = 0;
                        drTemp = ds.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='700'");
                        foreach (DataRow dr3 in drTemp)
                        {
                            if (dr3["FinishBargainAmount"] != DBNull.Value)
                                doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                        }
                        // In this layout ReportContractBargainAmount is the phase 700 completed
                        // amount alone. The older monthly layout below builds it from phases 250,
                        // 700, 720, 800 and 830 plus the 810/820 and 351–359 nets.
                        ds.Tables["tbSROperation"].Rows[0]["ReportContractBargainAmount"] = Math.Round(doubleNum1, 2);
                        doubleNum1 = 0;
                        // Overseas monthly contracts are picked by an explicit list of
                        // ProjectPlaceNum codes, not by "not '100'". A code outside this list is
                        // left out here but counted in the annual overseas field.
                        drTemp = ds.Tables["tbBargain2"].Select("ProjectPlaceNum='201' or ProjectPlaceNum='202' or ProjectPlaceNum='203' or ProjectPlaceNum='300'");
                        foreach (DataRow dr3 in drTemp)
                        {
                            if (dr3["BargainAmount"] != DBNull.Value)
                                doubleNum1 = doubleNum1 + double.Parse(dr3["BargainAmount"].ToString());
                        }
                        ds.Tables["tbSROperation"].Rows[0]["ReportOverEngNewSigningContracts"] = Math.Round(doubleNum1, 2);
                        //省外承接项目总金额
                        doubleNum1 = 0;
                        drTemp = ds.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum>='600' and DWorkPhaseNum<'700'");
                        foreach (DataRow dr3 in drTemp)
                        {
                            if (dr3["FinishBargainAmount"] != DBNull.Value)
                                doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                        }
                        // ReportExternalBargainAmount is the 600–699 sum over the quarter table,
                        // and it is computed the same way in both monthly layouts.
                        ds.Tables["tbSROperation"].Rows[0]["ReportExternalBargainAmount"] = Math.Round(doubleNum1, 2);
                    }
                    else
                    {
                        //省外承接项目总金额
                        doubleNum1 = 0;
                        drTemp = ds.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum>='600' and DWorkPhaseNum<'700'");
                        foreach (DataRow dr3 in drTemp)
                        {
                            if (dr3["FinishBargainAmount"] != DBNull.Value)
                                doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                        }
                        // In this older monthly layout there are no new-contract figures; every
                        // Report* field here is a completed amount from tbOpInfoDetail2.
                        ds.Tables["tbSROperation"].Rows[0]["ReportExternalBargainAmount"] = Math.Round(doubleNum1, 2);
                        //经济鉴定项目金额
                        doubleNum1 = 0;
                        drTemp = ds.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='200' or DWorkPhaseNum='210' or DWorkPhaseNum='220' or DWorkPhaseNum='230' or DWorkPhaseNum='240'");
                        foreach (DataRow dr3 in drTemp)
                        {
                            if (dr3["FinishBargainAmount"] != DBNull.Value)
                                doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                        }
                        ds.Tables["tbSROperation"].Rows[0]["ReportEconBargainAmount"] = Math.Round(doubleNum1, 2);

                        //设计工程项目金额
                        doubleNum1 = 0;
                        drTemp = ds.Tables["tbOpInfoDetail2"].Select("(DWorkPhaseNum='100') or (DWorkPhaseNum='300') or (DWorkPhaseNum>='310' and DWorkPhaseNum<'320') or (DWorkPhaseNum>'350' and DWorkPhaseNum<'360')");
                        foreach (DataRow dr3 in drTemp)
                        {
                            if (dr3["FinishBargainAmount"] != DBNull.Value)
                                doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                        }
                        ds.Tables["tbSROperation"].Rows[0]["ReportDesignBargainAmount"] = Math.Round(doubleNum1, 2);
                        doubleNum1 = 0;
                        drTemp = ds.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='700'");
                        foreach (DataRow dr3 in drTemp)
                        {
                            if (dr3["SpecDesignCharge"] != DBNull.Value)
                                doubleNum1 = doubleNum1 + double.Parse(dr3["SpecDesignCharge"].ToString());
                        }
                        ds.Tables["tbSROperation"].Rows[0]["ReportDesignBargainAmount"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["ReportDesignBargainAmount"].ToString()) + doubleNum1, 2);
                        doubleNum1 = 0;
                        drTemp = ds.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='361' or DWorkPhaseNum='362' or DWorkPhaseNum='363' or DWorkPhaseNum='364'");
                        foreach (DataRow dr3 in drTemp)
                        {
                            if (dr3["SpecDesignCharge"] != DBNull.Value)
                                doubleNum1 = doubleNum1 + double.Parse(dr3["SpecDesignCharge"].ToString());
                        }
                        ds.Tables["tbSROperation"].Rows[0]["ReportDesignBargainAmount"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["ReportDesignBargainAmount"].ToString()) + doubleNum1, 2);
                        //工程技术服务类合同额
                        doubleNum1 = 0;
                        drTemp = ds.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='500' or DWorkPhaseNum='900' or (DWorkPhaseNum>='400' and DWorkPhaseNum<'500') or DWorkPhaseNum='710'");
                        foreach (DataRow dr3 in drTemp)
                        {
                            if (dr3["FinishBargainAmount"] != DBNull.Value)
                                doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                        }
                        ds.Tables["tbSROperation"].Rows[0]["ReportTechServiceAmount"] = Math.Round(doubleNum1, 2);
                        //工程总承包合同额
                        doubleNum1 = 0;
                        // In the pre-2014 monthly layout, ReportContractBargainAmount starts from
                        // phase 250. It then follows the same build-up as Terra in the annual
                        // layout.
                        drTemp = ds.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='250'");
                        foreach (DataRow dr3 in drTemp)
                        {
                            if (dr3["FinishBargainAmount"] != DBNull.Value)
                                doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                        }
                        ds.Tables["tbSROperation"].Rows[0]["ReportContractBargainAmount"] = Math.Round(doubleNum1, 2);
                        doubleNum1 = 0;
                        drTemp = ds.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='800' or DWorkPhaseNum='830' or DWorkPhaseNum='700' or DWorkPhaseNum='720'");
                        foreach (DataRow dr3 in drTemp)
                        {
                            if (dr3["FinishBargainAmount"] != DBNull.Value)
                                doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                        }
                        ds.Tables["tbSROperation"].Rows[0]["ReportContractBargainAmount"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["ReportContractBargainAmount"].ToString()) + doubleNum1, 2);
                        //工程总承包合同额——专项设计费减去
                        doubleNum1 = 0;
                        doubleNum2 = 0;
                        drTemp = ds.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum='810' or DWorkPhaseNum='820'");
                        foreach (DataRow dr3 in drTemp)
                        {
                            if (dr3["FinishBargainAmount"] != DBNull.Value)
                                doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                            if (dr3["SpecDesignCharge"] != DBNull.Value)
                                doubleNum2 = doubleNum2 + double.Parse(dr3["SpecDesignCharge"].ToString());
                        }
                        // The 810/820 net is added here as in the annual Terra. For an amount of
                        // 12 and a charge of 2, the field grows by 10.
                        ds.Tables["tbSROperation"].Rows[0]["ReportContractBargainAmount"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["ReportContractBargainAmount"].ToString()) + doubleNum1 - doubleNum2, 2);
                        //特殊类合同承包合同额
                        //增加完成专项设计费S5
                        doubleNum1 = 0;
                        doubleNum2 = 0;
                        drTemp = ds.Tables["tbOpInfoDetail2"].Select("DWorkPhaseNum>'350' and DWorkPhaseNum<'360'");
                        foreach (DataRow dr3 in drTemp)
                        {
                            if (dr3["FinishBargainAmount"] != DBNull.Value)
                                doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                            if (dr3["SpecDesignCharge"] != DBNull.Value)
                                doubleNum2 = doubleNum2 + double.Parse(dr3["SpecDesignCharge"].ToString());
                        }
                        ds.Tables["tbSROperation"].Rows[0]["ReportContractBargainAmount"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[0]["ReportContractBargainAmount"].ToString()) + doubleNum1 - doubleNum2, 2);
                    }
                    // The monthly fields are committed before the award counts reopen Rows[0].
                    ds.Tables["tbSROperation"].Rows[0].EndEdit();
                }
                //系统版日报
                ds.Tables["tbSROperation"].Rows[0].BeginEdit();
                // Patent counts all type 001 records still valid on the statistic date, with no
                // year limit. The next query narrows this to those issued in the statistic year.
                comm.CommandText = string.Format("Select Count(*) from tbTechFruit Where TechFruitTypeNum='001' and (EDate is NULL or EDate>='{0}')", strStateDateSql);
                // comm runs these count queries separately from da, and each CommandText is
                // replaced before its ExecuteScalar. Count(*) without GROUP BY always returns
                // exactly one row.
                obj = comm.ExecuteScalar();
                // The count is stored as the object ExecuteScalar returned. If the result is null
                // or DBNull, the field keeps its earlier value.
                if (obj != null && obj != DBNull.Value) ds.Tables["tbSROperation"].Rows[0]["Patent"] = obj;
                if (this.m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    // The year filter matches strftime's four-digit text against the year number.
                    // For example, 2014 is formatted as '2014'.
                    comm.CommandText = string.Format("Select Count(*) from tbTechFruit Where TechFruitTypeNum='001' and strftime('%Y',PutoutDate)='{0}' and (EDate is NULL or EDate>='{1}')", DateTime.Parse(strStateDate).Year, strStateDateSql);
                }
                else
                {
                    // In the MSSQL form the year is an unquoted number compared with
                    // YEAR(PutoutDate), and the validity test uses the escaped statistic date
                    // text.
                    comm.CommandText = string.Format("Select Count(*) from tbTechFruit Where TechFruitTypeNum='001' and YEAR(PutoutDate)={0} and (EDate is NULL or EDate>='{1}')", DateTime.Parse(strStateDate).Year, strStateDateSql);
                }
                // The count goes through its text and int.Parse, so the field receives an int
                // whether the provider returns Count(*) as an int or as a long.
                obj = comm.ExecuteScalar();
                //企业新增专利
                ds.Tables["tbSROperation"].Rows[0]["EnterpriseNewPatent"] = int.Parse(obj.ToString());
                // Type 002 uses the same pair of queries as type 001. OwnTech counts every
                // still-valid record, and NewProTechnologyEnterprises only those that were also
                // issued in the statistic year.
                comm.CommandText = string.Format("Select Count(*) from tbTechFruit Where TechFruitTypeNum='002' and (EDate is NULL or EDate>='{0}')", strStateDateSql);
                obj = comm.ExecuteScalar();
                if (obj != null && obj != DBNull.Value) ds.Tables["tbSROperation"].Rows[0]["OwnTech"] = obj;
                if (this.m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    comm.CommandText = string.Format("Select Count(*) from tbTechFruit Where TechFruitTypeNum='002' and strftime('%Y',PutoutDate)='{0}' and (EDate is NULL or EDate>='{1}')", DateTime.Parse(strStateDate).Year, strStateDateSql);
                }
                else
                {
                    comm.CommandText = string.Format("Select Count(*) from tbTechFruit Where TechFruitTypeNum='002' and YEAR(PutoutDate)={0} and (EDate is NULL or EDate>='{1}')", DateTime.Parse(strStateDate).Year, strStateDateSql);
                }
                obj = comm.ExecuteScalar();
                //自有技术-->拥有自主品牌技术企业
                ds.Tables["tbSROperation"].Rows[0]["NewProTechnologyEnterprises"] = int.Parse(obj.ToString());
                //勘察
                comm.CommandText = string.Format("Select Count(*) from tbPriseInfo Where (PriseTypeNum='001' or PriseTypeNum='002') and PRISEDATE is NOT NULL and PRISEDATE<'{0}'", DateTime.Parse(strStateDate).AddDays(1).ToString("yyyy-MM-dd"));
                // The upper bound is the day after the statistic date, formatted yyyy-MM-dd, so
                // awards dated at any time on the statistic date itself are counted. For a
                // statistic date on the 31st, AddDays(1) rolls over to the 1st of the next month.
                obj = comm.ExecuteScalar();
                // This count includes both award types 001 and 002. ScaleReports, below, counts
                // 001 alone, so it can never exceed ReconBargain.
                if (obj != null && obj != DBNull.Value) ds.Tables["tbSROperation"].Rows[0]["ReconBargain"] = obj;
                //工程总承包--特级等级奖
                comm.CommandText = string.Format("Select Count(*) from tbPriseInfo Where PriseTypeNum='001' and PRISEDATE is NOT NULL and PRISEDATE<'{0}'", DateTime.Parse(strStateDate).AddDays(1).ToString("yyyy-MM-dd"));
                obj = comm.ExecuteScalar();
                if (obj != null && obj != DBNull.Value) ds.Tables["tbSROperation"].Rows[0]["ScaleReports"] = obj;
                //勘察-->国家级
                comm.CommandText = string.Format("Select Count(*) from tbTechFruit Where TechFruitTypeNum='004' and PutOutDate is NOT NULL and PutOutDate<'{0}'", DateTime.Parse(strStateDate).AddDays(1).ToString("yyyy-MM-dd"));
                obj = comm.ExecuteScalar();
                // TerraReports counts every type 004 result issued up to the end of the statistic
                // date, with no year limit and no EDate validity test, unlike Patent and OwnTech.
                if (obj != null && obj != DBNull.Value) ds.Tables["tbSROperation"].Rows[0]["TerraReports"] = obj;
                //设计-->国家级设计证书
                comm.CommandText = string.Format("Select Count(*) from tbTechFruit Where TechFruitTypeNum='004' and DESIGNLEVEL='国家级' and PutOutDate is NOT NULL and PutOutDate<'{0}'", DateTime.Parse(strStateDate).AddDays(1).ToString("yyyy-MM-dd"));
                obj = comm.ExecuteScalar();
                // WaterReports adds the fixed DESIGNLEVEL literal to the same test, so it can
                // never exceed TerraReports. ObjectReports and EarthBargain below repeat this pair
                // for type 005.
                if (obj != null && obj != DBNull.Value) ds.Tables["tbSROperation"].Rows[0]["WaterReports"] = obj;
                //工程总承包--总承包资质（甲级）
                comm.CommandText = string.Format("Select Count(*) from tbTechFruit Where TechFruitTypeNum='005' and PutOutDate is NOT NULL and PutOutDate<'{0}'", DateTime.Parse(strStateDate).AddDays(1).ToString("yyyy-MM-dd"));
                obj = comm.ExecuteScalar();
                if (obj != null && obj != DBNull.Value) ds.Tables["tbSROperation"].Rows[0]["ObjectReports"] = obj;
                //工程造价
                comm.CommandText = string.Format("Select Count(*) from tbTechFruit Where TechFruitTypeNum='005' and DESIGNLEVEL='国家级' and PutOutDate is NOT NULL and PutOutDate<'{0}'", DateTime.Parse(strStateDate).AddDays(1).ToString("yyyy-MM-dd"));
                obj = comm.ExecuteScalar();
                if (obj != null && obj != DBNull.Value) ds.Tables["tbSROperation"].Rows[0]["EarthBargain"] = obj;
                ds.Tables["tbSROperation"].Rows[0].EndEdit();
                //远程年报省公司总体汇总信息
                if (nUpFileType == 2 && intSRRecTypeNum > 1)
                {
                    // The second operation row is zero-filled for record types 2 and 3. For type 3
                    // the block below then overwrites most fields; any it does not set stay 0 or
                    // keep their stored value.
                    ds.Tables["tbSROperation"].Rows[1].BeginEdit();
                    foreach (DataColumn dc in ds.Tables["tbSROperation"].Columns)
                    {
                        if ((dc.DataType == typeof(Int32) || dc.DataType == typeof(Int64) || dc.DataType == typeof(float) || dc.DataType == typeof(double) || dc.DataType == typeof(decimal) || dc.DataType == typeof(float) || dc.DataType == typeof(short)))
                        {
                            if (ds.Tables["tbSROperation"].Rows[1][dc.ColumnName] == System.DBNull.Value) ds.Tables["tbSROperation"].Rows[1][dc.ColumnName] = 0;
                        }
                    }
                    ds.Tables["tbSROperation"].Rows[1].EndEdit();
                }
                #endregion

                #region 远程年报附属机构

                // Record type 3 fills the second operation row from tbOpInfoDetailZH, which holds
                // only projects with ARMYINNEROP = 1. All other operation figures exclude those
                // projects.
                if (nUpFileType == 2 && intSRRecTypeNum == 3)
                {

                    ds.Tables["tbSROperation"].Rows[1].BeginEdit();

                    //省外承接项目总金额
                    doubleNum1 = 0;
                    doubleNum2 = 0;
                    drTemp = ds.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum>='600' and DWorkPhaseNum<'700'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishBargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                    }
                    // The type 3 block follows the older layout's field set even when the
                    // statistic year selects the newer layout for Rows[0].
                    ds.Tables["tbSROperation"].Rows[1]["FinishExternalBargainAmount"] = Math.Round(doubleNum1, 2);
                    //工程承包
                    doubleNum1 = 0;
                    drTemp = ds.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='610' or DWorkPhaseNum='620' or DWorkPhaseNum='630'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishBargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                    }
                    // OutContractAmount of this row is part of its FinishExternalBargainAmount, as
                    // for Rows[0] in the older layout.
                    ds.Tables["tbSROperation"].Rows[1]["OutContractAmount"] = Math.Round(doubleNum1, 2);
                    //经济鉴定项目金额
                    doubleNum1 = 0;
                    drTemp = ds.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='200' or DWorkPhaseNum='210' or DWorkPhaseNum='220' or DWorkPhaseNum='230' or DWorkPhaseNum='240'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishBargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[1]["EconBargainAmount"] = Math.Round(doubleNum1, 2);
                    //设计工程项目金额
                    doubleNum1 = 0;
                    // Here the 310–319 range is taken with >= '310', so phase '310' is in this
                    // row's DesingBargainAmount, while the Rows[0] layouts, which use > '310',
                    // leave it out.
                    drTemp = ds.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='100' or DWorkPhaseNum='300' or (DWorkPhaseNum>='310' and DWorkPhaseNum<'320')");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishBargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[1]["DesingBargainAmount"] = Math.Round(doubleNum1, 2);
                    //设计工程项目金额//追加专项设计费
                    doubleNum1 = 0;
                    // For codes 351 to 359 this block adds SpecDesignCharge and stores that charge
                    // as SpecDesignBargainAmount, whereas both Rows[0] layouts use
                    // FinishBargainAmount for these fields.
                    drTemp = ds.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum>'350' and DWorkPhaseNum<'360'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["SpecDesignCharge"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["SpecDesignCharge"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[1]["DesingBargainAmount"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[1]["DesingBargainAmount"].ToString()) + doubleNum1, 2);
                    ds.Tables["tbSROperation"].Rows[1]["SpecDesignBargainAmount"] = Math.Round(doubleNum1, 2);
                    //增加专项设计费
                    doubleNum1 = 0;
                    // In this block, 810 and 820 add their special design charge into
                    // DesingBargainAmount, and Terra later subtracts it again. The layout above
                    // adds phase 700's charge here instead.
                    drTemp = ds.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='810' or DWorkPhaseNum='820'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["SpecDesignCharge"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["SpecDesignCharge"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[1]["DesingBargainAmount"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[1]["DesingBargainAmount"].ToString()) + doubleNum1, 2);
                    doubleNum1 = 0;
                    doubleNum2 = 0;
                    // The phase 312 and 313 investment and area figures are summed as for Rows[0],
                    // but from tbOpInfoDetailZH.
                    drTemp = ds.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='312'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishInvest"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishInvest"].ToString());
                        if (dr3["BuildArea"] != DBNull.Value)
                            doubleNum2 = doubleNum2 + double.Parse(dr3["BuildArea"].ToString()) / 10000;

                    }
                    ds.Tables["tbSROperation"].Rows[1]["PrepDesignInvest"] = Math.Round(doubleNum1, 2);
                    ds.Tables["tbSROperation"].Rows[1]["PrepDesignArea"] = Math.Round(doubleNum2, 2);

                    doubleNum1 = 0;
                    doubleNum2 = 0;
                    drTemp = ds.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='313'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishInvest"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishInvest"].ToString());
                        if (dr3["BuildArea"] != DBNull.Value)
                            doubleNum2 = doubleNum2 + double.Parse(dr3["BuildArea"].ToString()) / 10000;

                    }
                    ds.Tables["tbSROperation"].Rows[1]["ShopDrawingInvest"] = Math.Round(doubleNum1, 2);
                    ds.Tables["tbSROperation"].Rows[1]["ShopDrawingArea"] = Math.Round(doubleNum2, 2);
                    //工程技术服务类合同额
                    doubleNum1 = 0;
                    drTemp = ds.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='500' or DWorkPhaseNum='900' or (DWorkPhaseNum>='400' and DWorkPhaseNum<'500') or DWorkPhaseNum='710'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishBargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                    }
                    // The technical-service split into Water, ReferContract, WatchContract,
                    // ObjectBargainAmount and Scale matches the one used for Rows[0].
                    ds.Tables["tbSROperation"].Rows[1]["Water"] = Math.Round(doubleNum1, 2);
                    doubleNum1 = 0;
                    drTemp = ds.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='400' or DWorkPhaseNum='401'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishBargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[1]["ReferContract"] = Math.Round(doubleNum1, 2);
                    doubleNum1 = 0;
                    drTemp = ds.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='500'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishBargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[1]["WatchContract"] = Math.Round(doubleNum1, 2);
                    doubleNum1 = 0;
                    drTemp = ds.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='710'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishBargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[1]["ObjectBargainAmount"] = Math.Round(doubleNum1, 2);
                    doubleNum1 = 0;
                    drTemp = ds.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='410' or DWorkPhaseNum='420'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishBargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[1]["Scale"] = Math.Round(doubleNum1, 2);
                    //勘察
                    doubleNum1 = 0;
                    drTemp = ds.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='250'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishBargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                    }
                    // Terra for this row is built as in the older layout: phase 250, then
                    // 700/720/800/830, then the 810/820 net and the 351–359 net.
                    // EarthBargainAmount stays the phase 250 sum.
                    ds.Tables["tbSROperation"].Rows[1]["Terra"] = Math.Round(doubleNum1, 2);
                    ds.Tables["tbSROperation"].Rows[1]["EarthBargainAmount"] = Math.Round(doubleNum1, 2);
                    //工程总承包合同额
                    doubleNum1 = 0;
                    drTemp = ds.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='800' or DWorkPhaseNum='830' or DWorkPhaseNum='700' or DWorkPhaseNum='720'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishBargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[1]["Terra"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[1]["Terra"].ToString()) + doubleNum1, 2);
                    ds.Tables["tbSROperation"].Rows[1]["ContractContract"] = Math.Round(doubleNum1, 2);

                    //工程总承包合同额——专项设计费减去
                    doubleNum1 = 0;
                    doubleNum2 = 0;
                    drTemp = ds.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum='810' or DWorkPhaseNum='820'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishBargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                        if (dr3["SpecDesignCharge"] != DBNull.Value)
                            doubleNum2 = doubleNum2 + double.Parse(dr3["SpecDesignCharge"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[1]["Terra"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[1]["Terra"].ToString()) + doubleNum1 - doubleNum2, 2);
                    ds.Tables["tbSROperation"].Rows[1]["ContractContract"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[1]["ContractContract"].ToString()) + doubleNum1 - doubleNum2, 2);

                    //特殊类合同承包合同额
                    //增加完成专项设计费S5
                    doubleNum1 = 0;
                    doubleNum2 = 0;
                    drTemp = ds.Tables["tbOpInfoDetailZH"].Select("DWorkPhaseNum>'350' and DWorkPhaseNum<'360'");
                    foreach (DataRow dr3 in drTemp)
                    {
                        if (dr3["FinishBargainAmount"] != DBNull.Value)
                            doubleNum1 = doubleNum1 + double.Parse(dr3["FinishBargainAmount"].ToString());
                        if (dr3["SpecDesignCharge"] != DBNull.Value)
                            doubleNum2 = doubleNum2 + double.Parse(dr3["SpecDesignCharge"].ToString());
                    }
                    ds.Tables["tbSROperation"].Rows[1]["Terra"] = Math.Round(double.Parse(ds.Tables["tbSROperation"].Rows[1]["Terra"].ToString()) + doubleNum1 - doubleNum2, 2);
                    // OtherBargainAmount is the 351–359 net of this row alone. The same rows'
                    // charges were also added into DesingBargainAmount above.
                    ds.Tables["tbSROperation"].Rows[1]["OtherBargainAmount"] = Math.Round(doubleNum1 - doubleNum2, 2);

                    ds.Tables["tbSROperation"].Rows[1].EndEdit();
                }
                #endregion

                #region 财务信息

                // Finance rows are only created, keyed by report number and record type. No
                // finance values are computed, so new rows are saved with their other columns
                // empty.
                if (ds.Tables["tbSRFinance"].Rows.Count <= 0)
                {
                    dr = ds.Tables["tbSRFinance"].NewRow();
                    dr["ReportNum"] = strUpFileNum;
                    // SRRecTypeNum 1 on the first finance row matches the people and operation
                    // tables, so all three keep their record-type-1 row first when loaded in
                    // SRRecTypeNum order.
                    dr["SRRecTypeNum"] = 1;
                    ds.Tables["tbSRFinance"].Rows.Add(dr);
                    // The second finance row uses intSRRecTypeNum as its SRRecTypeNum, the same as
                    // the second operation row.
                    if (nUpFileType == 2 && intSRRecTypeNum > 1)
                    {
                        dr = ds.Tables["tbSRFinance"].NewRow();
                        dr["ReportNum"] = strUpFileNum;
                        dr["SRRecTypeNum"] = intSRRecTypeNum;
                        ds.Tables["tbSRFinance"].Rows.Add(dr);
                    }
                }
                #endregion

                #region 下属机构信息
                // For record type 2, the subsidiary list is rebuilt from tbUnderCorpInfo each
                // time. It does not check the file type, so any non-6 report with record type 2
                // gets it.
                if (intSRRecTypeNum == 2)
                {
                    if (ds.Tables["tbSRUnderCorpInfo"].Rows.Count > 0)
                    {
                        // Rows.Clear detaches the rows instead of marking them Deleted. A later
                        // adapter update therefore sees only the newly added rows, not deletions
                        // of the old ones.
                        ds.Tables["tbSRUnderCorpInfo"].Rows.Clear();
                    }
                    // One report row is added for each tbUnderCorpInfo row. When that table is
                    // empty the report ends with no subsidiary rows, because any stored ones were
                    // cleared above.
                    foreach (DataRow drInfo in ds.Tables["tbUnderCorpInfo"].Rows)
                    {
                        dr = ds.Tables["tbSRUnderCorpInfo"].NewRow();
                        // CorpNum and the contact fields are copied value for value, DBNull
                        // included; ReportNum is set from the caller's strUpFileNum text.
                        dr["CorpNum"] = drInfo["CorpNum"];
                        dr["ReportNum"] = strUpFileNum;
                        dr["CorpName"] = drInfo["CorpName"];
                        dr["CorpCode"] = drInfo["CorpCode"];
                        dr["Legalman"] = drInfo["Legalman"];
                        dr["PostalCode"] = drInfo["PostalCode"];
                        dr["Address"] = drInfo["Address"];
                        dr["OfficePhone"] = drInfo["OfficePhone"];
                        // The subsidiary tables keep OfficePhone and FaxNo under those names,
                        // unlike the company table, whose equivalents were renamed to PHONENO and
                        // FAX above.
                        dr["FaxNo"] = drInfo["FaxNo"];
                        dr["Email"] = drInfo["Email"];
                        ds.Tables["tbSRUnderCorpInfo"].Rows.Add(dr);
                    }

                }
                #endregion
            }
            #endregion
            #region 数据库操作
            // Saving runs only after every table in ds has been filled, including the one for type
            // 6. ds is passed by ref, so the caller keeps the filled set after the save.
            SaveNewStateData(comm, ds, nUpFileType);
            #endregion
        }
        #endregion
        #endregion
    }
    #endregion
}
