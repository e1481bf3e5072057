/*
 * Builds one DataSet for a report export by running a series of queries against the database
 * behind m_UserInfo, then adding computed columns and text. Most SQL strings come in three
 * dialects, chosen by m_UserInfo.DataType: the default text, a SQLite text using strftime and
 * substr, and an Access text using year, Mid, IIf, #date# literals and parenthesised joins. The
 * method fills two personnel tables and passes the adapter and DataSet to
 * ReadProjectEquipInfoDataSet. It then loads the company tables and writes a certificate summary
 * and a set of headcounts into the first company row. Any exception ends the method with null and
 * the exception text in strErrMsg, and the finally block closes the adapter and connection on both
 * paths.
 */
using System;
using System.Data;
using System.Windows.Forms;


namespace Epdm.OperationLogic
{
    /// <summary>
    /// 项目负责记录表导出类
    /// </summary>
    public partial class OutProRecordManagerClass_NeiMeng
    {
        /// <summary>
        /// Returns null when InitConnection fails, with strErrMsg as that call left it, or when any
        /// step inside the try throws. Otherwise it returns the DataSet with tbUserInfo1,
        /// tbUserInfo2, whatever ReadProjectEquipInfoDataSet adds, tbCorpBasicInfo,
        /// AH_DQCorpBranchBasicInfo and tbCorpCertInfo. Every date comes from DateTime.Now as
        /// yyyy-MM-dd. Age is the current calendar year minus the birth year, so someone born in
        /// December 1964 counts as 60 for all of 2024.
        /// </summary>
        public DataSet ReadUserProjectEquipInfoDataSet(out string strErrMsg)
        {
            // Cleared first so a successful run returns an empty message; InitConnection and the
            // catch block may overwrite it.
            strErrMsg = "";
            // These are declared outside the try so the finally block can release them; they stay
            // null if a failure happens before they are created.
            BelralinCommand Command = null;
            BelralinDataAdapter DataAdapter = null;
            DataSet DataSet = null;
            // Substituted into the tbRegThing subquery of strSql2 as {0}; the condition 2>1 is
            // always true, so it adds no restriction and only fills the slot.
            string strFilter = " and  2>1 ";
            // Appended to the outer WHERE of strSql2 as {1}. It keeps rows whose birth year is at
            // most 60 years before the current year and whose left-joined tbRegThing row has no
            // AvailabilityDate or one not before today. Example: in 2024 someone born 1964 passes
            // (2024-1964=60) and someone born 1963 does not. Because it tests the joined
            // registration columns, an expired registration row drops out of the result.
            string StrRetech = string.Format("and {0}-year(tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >='{1}')", DateTime.Now.Year, DateTime.Now.ToString("yyyy-MM-dd"));
            // SQLite has no year() function, so the birth year is read with strftime('%Y', ...),
            // whose text result SQLite converts to a number for the subtraction.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
                StrRetech = string.Format("and {0}-strftime('%Y',tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >='{1}')", DateTime.Now.Year, DateTime.Now.ToString("yyyy-MM-dd"));
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                // Access compares against dates written as #yyyy-MM-dd# literals instead of quoted
                // strings.
                StrRetech = string.Format(" and {0}-year(tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >=#{1}#)", DateTime.Now.Year, DateTime.Now.ToString("yyyy-MM-dd"));
            }
            // Query for tbUserInfo1, formatted with {0} = today's date and {1} = the current year.
            // A row qualifies if IsTechUser is 1, or if the person has WorkThingNum 001/002/003, a
            // current engagement and one of three things: at least 10 years since
            // NOWSPECIALITYBDATE with the TechTitleNum text from its third character equal to '3',
            // a tbregthing row matching '1' the same way, or that TechTitleNum text in '1','2'.
            // Every row also needs WorkThingNum other than 008, a non-null NOWSPECIALITYBDATE and
            // age at most 60.
            string strSql1 =
                @"select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({1}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear  from tbUserInfo tbUserInfo  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM  where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')  and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substring(tbUserInfo.techtitlenum,3,3)='3')   or tbUserInfo.UserNum in (select UserNum from tbregthing where substring(REGENGINEERTYPENUM,3,3)='1')  or substring(tbUserInfo.TechtitleNum,3,3) in ('1','2')))))  and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL  and {1}-year(tbUserInfo.birthday)<=60  order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            // SQLite variant of strSql1, using strftime for the year and substr(...,3,1) to take
            // the single third character.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSql1 =
                    @"select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({1}-strftime('%Y',tbUserInfo.birthday))           as age,tbUserInfo.birthday, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear  from tbUserInfo tbUserInfo  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM  where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')  and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substr(tbUserInfo.techtitlenum,3,1)='3')   or tbUserInfo.UserNum in (select UserNum from tbregthing where substr(REGENGINEERTYPENUM,3,1)='1')  or substr(tbUserInfo.TechtitleNum,3,1) in ('1','2')))))  and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL  and {1}-strftime('%Y',tbUserInfo.birthday)<=60  order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            }
            // Query for tbUserInfo2, formatted with {0} = strFilter inside the tbRegThing
            // subquery, {1} = StrRetech after the outer WHERE, {2} = today's date and {3} = the
            // current year. It returns one row per joined tbRegThing record, so a person with
            // several registrations appears several times. People qualify only with a current
            // engagement, a birthday and at least one registration whose type is not 600. The
            // IsRetire and IsEDate computed here are overwritten by the loop after the fill.
            string strSql2 =
                @" select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo,  tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,tbRegThing.RegLevel, tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME, tbsexdic.sexName,tbRegEngineerTypeDic.RegEngineerTypeNum, case  when tbUserInfo.NowEngageEDate is null then 0 else 1 end IsRetire, case  when tbUserInfo.NowEngageEDate is null then '否' else '是' end IsEDate, {3}-year(tbUserInfo.birthday) as age  from tbUserInfo tbUserInfo  left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex  left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum  left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM  left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum  where tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{2}'  and (tbUserInfo.NowEngageEDate is NULL     or  tbUserInfo.NowEngageEDate>='{2}') and tbUserInfo.birthday is not null  and tbUserInfo.UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum<>'600' {0}) {1}";
            // SQLite variant of strSql2; only the age expression differs.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSql2 =
                    @" select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo,  tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,tbRegThing.RegLevel, tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME, tbsexdic.sexName,tbRegEngineerTypeDic.RegEngineerTypeNum, case  when tbUserInfo.NowEngageEDate is null then 0 else 1 end IsRetire, case  when tbUserInfo.NowEngageEDate is null then '否' else '是' end IsEDate, {3}-strftime('%Y',tbUserInfo.birthday) as age  from tbUserInfo tbUserInfo  left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex  left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum  left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM  left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum  where tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{2}'  and (tbUserInfo.NowEngageEDate is NULL     or  tbUserInfo.NowEngageEDate>='{2}') and tbUserInfo.birthday is not null  and tbUserInfo.UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum<>'600' {0}) {1}";
            }
            // Access variants of both personnel queries: joins are nested in parentheses, Mid
            // replaces substring, and IIf replaces CASE for IsRetire and IsEDate.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                strSql1 =
                    @"select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({1}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear  from (((((tbUserInfo  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum)  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum)  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum)  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum)  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM)  where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')  and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and Mid(tbUserInfo.techtitlenum,3,3)='3')   or tbUserInfo.UserNum in (select UserNum from tbregthing where Mid(REGENGINEERTYPENUM,3,3)='1')  or Mid(tbUserInfo.TechtitleNum,3,3) in ('1','2')))))  and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL  and {1}-year(tbUserInfo.birthday)<=60  order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
                strSql2 =
                    @" select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo,  tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,tbRegThing.RegLevel, tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME, tbsexdic.sexName,tbRegEngineerTypeDic.RegEngineerTypeNum, IIf(tbUserInfo.NowEngageEDate is null, 0, 1) as IsRetire, IIf(tbUserInfo.NowEngageEDate is null, '否', '是') as IsEDate, {3}-year(tbUserInfo.birthday) as age  from ((((tbUserInfo  left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex)  left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum)  left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM)  left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum)  where tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{2}'  and (tbUserInfo.NowEngageEDate is NULL     or  tbUserInfo.NowEngageEDate>='{2}') and tbUserInfo.birthday is not null  and tbUserInfo.UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum<>'600' {0}) {1}";
            }
            // Unfiltered certificate list, loaded last into tbCorpCertInfo of the returned
            // DataSet; the certificate summary below uses its own filtered copy instead.
            string strSql3 = "select * from tbCorpCertInfo ";
            // Company record with A.* plus several columns repeated under second names, joined to
            // the economic-type and principal-unit dictionaries. Later code writes into Rows[0] of
            // this table, so it must return at least one row.
            string strSql4 =
                @"select A.*,A.OwnerDepart as UpManageDepart,A.CorpBirthYear as CorpBirthDate,A.FirstBirthYear as FirstBirthDate,A.Postalcode as PostCode,A.OfficePhone as LinkPhone,A.LegalManTechTitle as LegalManTitle,A.TechManTechTitle as TechManTitle, B.EconTypeName,C.PrincipalUnitName from tbCorpBasicInfo A left join tbEconTypeDic B on A.EconTypeNum=B.EconTypeNum left join tbPrincipalUnitDic C on A.PrincipalUnitNum=C.PrincipalUnitNum";
            // Keeps only the branch rows whose RecordNum equals the table's maximum; an empty
            // source table gives an empty result.
            string strSql5 =
                @"Select A.*,C.PrincipalUnitName from AH_DQCorpBranchBasicInfo A left join tbPrincipalUnitDic C on A.PrincipalUnitNum=C.PrincipalUnitNum  where A.RecordNum in (Select Max(RecordNum) from AH_DQCorpBranchBasicInfo)";


            // On this failure the method returns before the try, so the finally block and
            // CloseConnection do not run on this path.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            // Everything from command creation to the last count runs inside one try, so a failure
            // at any step discards the partial result and returns null.
            try
            {
                // Command and DataAdapter both come from m_UserInfo, and the adapter is built from
                // Command. Before each fill the adapter's SelectCommand text is replaced, so the
                // fills below run one after another on the same adapter.
                Command = m_UserInfo.CreateCommand();
                DataSet = new DataSet();
                DataAdapter = m_UserInfo.CreateDataAdapter(Command);
                // Example: on 2024-03-05 the text receives '2024-03-05' for {0} and 2024 for {1}.
                DataAdapter.SelectCommand.CommandText = string.Format(strSql1, DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.Year);
                // Later code reads DataSet.Tables by exactly these names, so each fill must
                // produce a table with the name given here.
                m_UserInfo.DataAdapterFill(DataAdapter, DataSet, "tbUserInfo1");

                // StrRetech already carries its own dates and is inserted as finished SQL text.
                DataAdapter.SelectCommand.CommandText = string.Format(strSql2, strFilter, StrRetech, DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.Year);
                m_UserInfo.DataAdapterFill(DataAdapter, DataSet, "tbUserInfo2");
                // Replaces the SQL IsRetire/IsEDate values with a rule based on sex and age: sex
                // "1" over 55, or sex "0" over 60, gives 1 and 是; anything else gives 0 and 否.
                // Example: sex "1" at age 56 gives 1 and 是, while sex "0" at age 60 gives 0 and 否
                // because the test is strictly greater than 60.
                foreach (DataRow Row in DataSet.Tables["tbUserInfo2"].Rows)
                {
                    // Reset to 0 first, so rows with a null age, or a sex other than "0" or "1",
                    // end up as 0.
                    Row["IsRetire"] = 0;
                    if (Row["age"] != DBNull.Value)
                    {
                        // int.Parse reads the age column as text; text that is not an integer
                        // throws and sends the whole method to the catch block.
                        if (Row["sex"].ToString() == "1" && int.Parse(Row["age"].ToString()) > 55) Row["IsRetire"] = 1;
                        else if (Row["sex"].ToString() == "0" && int.Parse(Row["age"].ToString()) > 60) Row["IsRetire"] = 1;
                    }
                    // IsEDate mirrors IsRetire: 否 when it is 0, 是 otherwise.
                    Row["IsEDate"] = Row["IsRetire"].ToString() == "0" ? "否" : "是";
                }
                // Called after both personnel tables exist and before the company tables are
                // filled. It receives the shared adapter, whose SelectCommand text the next fill
                // sets again. DataSet is passed by ref, so this call may replace the instance the
                // rest of the method uses.
                ReadProjectEquipInfoDataSet(DataAdapter, ref DataSet);
                // Adds a bool IsSelected column to each personnel table; every existing row starts
                // with DBNull there.
                DataSet.Tables["tbUserInfo1"].Columns.Add("IsSelected", typeof(bool));
                DataSet.Tables["tbUserInfo2"].Columns.Add("IsSelected", typeof(bool));
                // Fill order from here: company basic info, branch info, then the unfiltered
                // certificate list.
                DataAdapter.SelectCommand.CommandText = strSql4;
                m_UserInfo.DataAdapterFill(DataAdapter, DataSet, "tbCorpBasicInfo");
                DataAdapter.SelectCommand.CommandText = strSql5;
                m_UserInfo.DataAdapterFill(DataAdapter, DataSet, "AH_DQCorpBranchBasicInfo");
                DataAdapter.SelectCommand.CommandText = strSql3;
                m_UserInfo.DataAdapterFill(DataAdapter, DataSet, "tbCorpCertInfo");

                #region 读取后再操作

                // Added before any value is written; the summary text built below is stored in
                // this column of the first company row.
                DataSet.Tables["tbCorpBasicInfo"].Columns.Add("CertTradeRange", typeof(string));
                // A separate DataSet holds the filtered certificate and trade-range tables used
                // only to build the summary text; it is not added to the returned DataSet.
                DataSet CertTradeRangeDS = new DataSet();
                // Certificates except type 901, ordered by CertTypeNum, with the title-level name
                // joined in.
                DataAdapter.SelectCommand.CommandText = @"select tbCorpCertInfo.*,tbCertTitleLevelDic.TitleLevelName from tbCorpCertInfo tbCorpCertInfo left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel = tbCorpCertInfo.TitleLevel where tbCorpCertInfo.CertTypeNum<>'901' order by tbCorpCertInfo.CertTypeNum";
                m_UserInfo.DataAdapterFill(DataAdapter, CertTradeRangeDS, "tbCorpCertInfo");
                // Trade-range rows for the same certificates, ordered by CertNum, then IsPriTrade
                // descending, then title level. This whole table is passed to
                // ReadCertPrintDescriptionForShow with each certificate's type and number.
                DataAdapter.SelectCommand.CommandText = @"select tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName from tbCertListInfo tbCertListInfo left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum           = tbCertListInfo.TradeTypeNum left join tbTradeTypeBoundDic on (tbTradeTypeDic.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum and tbTradeTypeBoundDic.TradeBoundNum = tbCertListInfo.TradeBoundNum) left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel        = tbCertListInfo.TitleLevelNum where tbCertListInfo.certnum in (select certnum from tbCorpCertInfo where CertTypeNum<>'901') order by tbCertListInfo.CertNum,tbCertListInfo.IsPriTrade desc,tbCertTitleLevelDic.TitleLevel";
                m_UserInfo.DataAdapterFill(DataAdapter, CertTradeRangeDS, "tbCertListInfo");
                #region 获取勘察证书
                // Collects the CertNum of each trade-range row whose TradeTypeNum is in the list
                // below. The result becomes an IN list that splits type-300 certificates into the
                // design and special design sections.
                string CertNumString = "";
                // A certificate with several matching trade rows adds its number several times;
                // the IN filter below accepts the duplicates.
                DataRow[] CertListInfoRows = CertTradeRangeDS.Tables["tbCertListInfo"].Select("TradeTypeNum in ('351','352','353','354','355','356','359','941','942','943','944','945','946','947','948','949')");
                if (CertListInfoRows != null && CertListInfoRows.Length > 0)
                {
                    // Example: matching rows with CertNum 5, 7 and 7 give "5,7,7,".
                    for (int i = 0; i < CertListInfoRows.Length; i++)
                    {
                        CertNumString += CertListInfoRows[i]["CertNum"].ToString() + ",";
                    }
                }
                // Drops the trailing comma and wraps the list in parentheses, so "5,7,7," becomes
                // "(5,7,7)". With no matches the string stays empty, and the filters below then
                // apply no CertNum condition. The values go into the filter expression unquoted.
                if (CertNumString.Trim() != "")
                    CertNumString = "(" + CertNumString.Substring(0, CertNumString.Length - 1) + ")";

                // CertTradeRangeTotal accumulates the four sections, CertTradeRange holds the
                // current section's heading and entries, and tempStr holds one certificate entry.
                string CertTradeRangeTotal = "";
                string CertTradeRange = "";
                string tempStr = "";

                #region 勘察
                // Section for type 200 certificates. Each section is emitted with its heading even
                // when no certificate matches.
                CertTradeRange = "工程勘察：";
                DataRow[] SpecList = CertTradeRangeDS.Tables["tbCorpCertInfo"].Select("CertTypeNum='200'");
                // Each entry has the form （CertCode）description（有效期至yyyy-MM-dd）, with the date
                // part only when CertEffectDate is not null; entries are joined with no separator.
                foreach (DataRow Row in SpecList)
                {
                    // The description text from ReadCertPrintDescriptionForShow is appended as
                    // returned, directly after the bracketed CertCode.
                    tempStr = "（" + Row["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(Row["CertTypeNum"].ToString(), Row["CertNum"].ToString(), CertTradeRangeDS.Tables["tbCertListInfo"]);
                    // The cast expects CertEffectDate to arrive as a DateTime; any other non-null
                    // type throws and is handled by the catch block.
                    if (Row["CertEffectDate"] != DBNull.Value)
                        tempStr += "（有效期至" + (((DateTime)Row["CertEffectDate"]).ToString("yyyy-MM-dd")) + "）";
                    CertTradeRange += tempStr;
                }
                // Every section ends with two CRLF pairs, leaving a blank line between sections.
                CertTradeRangeTotal += CertTradeRange + "\r\n\r\n";
                #endregion

                #region 设计
                tempStr = "";
                CertTradeRange = "工程设计：";
                // Type 300 certificates that have none of the listed trade types; with an empty
                // CertNumString every type 300 certificate lands here.
                if (CertNumString.Trim() != "")
                    SpecList = CertTradeRangeDS.Tables["tbCorpCertInfo"].Select("CertTypeNum='300' and CertNum not in " + CertNumString);
                else
                    SpecList = CertTradeRangeDS.Tables["tbCorpCertInfo"].Select("CertTypeNum='300'");
                foreach (DataRow Row in SpecList)
                {
                    tempStr = "（" + Row["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(Row["CertTypeNum"].ToString(), Row["CertNum"].ToString(), CertTradeRangeDS.Tables["tbCertListInfo"]);
                    if (Row["CertEffectDate"] != DBNull.Value)
                        tempStr += "（有效期至" + (((DateTime)Row["CertEffectDate"]).ToString("yyyy-MM-dd")) + "）";
                    CertTradeRange += tempStr;
                }
                CertTradeRangeTotal += CertTradeRange + "\r\n\r\n";
                #endregion

                tempStr = "";
                // Type 300 certificates that do have a listed trade type; when CertNumString is
                // empty this section keeps only its heading.
                CertTradeRange = "专项工程设计：";
                if (CertNumString.Trim() != "")
                {
                    SpecList = CertTradeRangeDS.Tables["tbCorpCertInfo"].Select("CertTypeNum='300' and CertNum in " + CertNumString);
                    foreach (DataRow Row in SpecList)
                    {
                        tempStr = "（" + Row["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(Row["CertTypeNum"].ToString(), Row["CertNum"].ToString(), CertTradeRangeDS.Tables["tbCertListInfo"]);
                        if (Row["CertEffectDate"] != DBNull.Value)
                            tempStr += "（有效期至" + (((DateTime)Row["CertEffectDate"]).ToString("yyyy-MM-dd")) + "）";
                        CertTradeRange += tempStr;
                    }
                }
                CertTradeRangeTotal += CertTradeRange + "\r\n\r\n";
                tempStr = "";
                CertTradeRange = "其他：";
                // Everything that is neither 200 nor 300; type 901 is already excluded by the
                // query that filled this table.
                SpecList = CertTradeRangeDS.Tables["tbCorpCertInfo"].Select("CertTypeNum<>'200' and CertTypeNum<>'300'");
                foreach (DataRow Row in SpecList)
                {
                    tempStr = "（" + Row["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(Row["CertTypeNum"].ToString(), Row["CertNum"].ToString(), CertTradeRangeDS.Tables["tbCertListInfo"]);
                    if (Row["CertEffectDate"] != DBNull.Value)
                        tempStr += "（有效期至" + (((DateTime)Row["CertEffectDate"]).ToString("yyyy-MM-dd")) + "）";
                    CertTradeRange += tempStr;
                }
                CertTradeRangeTotal += CertTradeRange + "\r\n\r\n";

                // Rows[0] is indexed directly, so an empty tbCorpBasicInfo throws here and the
                // method returns null through the catch block. Only the first company row receives
                // the summary; any further rows keep DBNull.
                DataSet.Tables["tbCorpBasicInfo"].Rows[0].BeginEdit();
                // Example: with one type-200 certificate and nothing else, the value holds 工程勘察：
                // followed by that entry, then the other three headings with no entries, each
                // section followed by a blank line.
                DataSet.Tables["tbCorpBasicInfo"].Rows[0]["CertTradeRange"] = CertTradeRangeTotal;
                DataSet.Tables["tbCorpBasicInfo"].Rows[0].EndEdit();
                #endregion
                #endregion

                #region 更新二次表字段
                // Headcount columns for the first company row, filled by the count queries below;
                // a column stays DBNull if its query returns null. Each Retire column repeats a
                // count restricted to WorkThingNum 002/003. The plain columns use 001/002/003, or
                // no WorkThingNum filter at all for the registration counts.
                DataSet.Tables["tbCorpBasicInfo"].Columns.Add("TotalPeople", typeof(int));
                DataSet.Tables["tbCorpBasicInfo"].Columns.Add("RetirePeople", typeof(int));
                DataSet.Tables["tbCorpBasicInfo"].Columns.Add("TechPeople", typeof(int));
                DataSet.Tables["tbCorpBasicInfo"].Columns.Add("RetireTechPeople", typeof(int));

                // HTitle, MTitle and BTitle split title holders by the third character of
                // TechTitleNum; TechBackbone counts people with IsTechUser=1.
                DataSet.Tables["tbCorpBasicInfo"].Columns.Add("HTitle", typeof(int));
                DataSet.Tables["tbCorpBasicInfo"].Columns.Add("MTitle", typeof(int));
                DataSet.Tables["tbCorpBasicInfo"].Columns.Add("BTitle", typeof(int));
                DataSet.Tables["tbCorpBasicInfo"].Columns.Add("TechBackbone", typeof(int));
                // Registration counts by RegEngineerTypeNum: 011 and 012 for the two Architecture
                // columns, 021 and 022 for the two Struct columns, 030 for Geotech, and every
                // other type for ElseRegPeople.
                DataSet.Tables["tbCorpBasicInfo"].Columns.Add("AArchitecture", typeof(int));
                DataSet.Tables["tbCorpBasicInfo"].Columns.Add("RetireAArchitecture", typeof(int));
                DataSet.Tables["tbCorpBasicInfo"].Columns.Add("BArchitecture", typeof(int));
                DataSet.Tables["tbCorpBasicInfo"].Columns.Add("RetireBArchitecture", typeof(int));
                DataSet.Tables["tbCorpBasicInfo"].Columns.Add("AStruct", typeof(int));
                DataSet.Tables["tbCorpBasicInfo"].Columns.Add("RetireAStruct", typeof(int));
                DataSet.Tables["tbCorpBasicInfo"].Columns.Add("BStruct", typeof(int));
                DataSet.Tables["tbCorpBasicInfo"].Columns.Add("RetireBStruct", typeof(int));
                DataSet.Tables["tbCorpBasicInfo"].Columns.Add("Geotech", typeof(int));
                DataSet.Tables["tbCorpBasicInfo"].Columns.Add("RetireGeotech", typeof(int));
                DataSet.Tables["tbCorpBasicInfo"].Columns.Add("ElseRegPeople", typeof(int));
                DataSet.Tables["tbCorpBasicInfo"].Columns.Add("RetireElseRegPeople", typeof(int));

                // newRow is the existing first row, not a new one. The BeginEdit here and the
                // EndEdit after the last count wrap all the column assignments in a single edit.
                DataSet.Tables["tbCorpBasicInfo"].Rows[0].BeginEdit();
                DataRow newRow = DataSet.Tables["tbCorpBasicInfo"].Rows[0];

                // Clears any parameters left on Command; the count queries below embed their dates
                // as literals and take no parameters.
                Command.Parameters.Clear();

                // Each count follows the same steps: set CommandText, call ExecuteScalar, then
                // int.Parse the result's text into the named column. Today's date fills {0}. This
                // end-date test uses a strict '>', so someone whose NowEngageEDate is today is not
                // counted, while TechPeople uses '>='.
                Command.CommandText = string.Format("select Count(*) from tbUserInfo Where WorkThingNum in ('001','002','003') and NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                object Object = Command.ExecuteScalar();
                // ExecuteScalar can give null when no row comes back, or DBNull for a null value;
                // either leaves the column untouched.
                if (Object != DBNull.Value && Object != null) newRow["TotalPeople"] = int.Parse(Object.ToString());

                // Same engagement test as TotalPeople, limited to WorkThingNum 002 and 003.
                Command.CommandText = string.Format("select Count(*) from tbUserInfo Where WorkThingNum in ('002','003') and NowEngageDate is NOT NULL and NowEngageDate<='{0}'  AND (NowEngageEDate is NULL or NowEngageEDate>'{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                Object = Command.ExecuteScalar();
                if (Object != DBNull.Value && Object != null) newRow["RetirePeople"] = int.Parse(Object.ToString());

                // Title holders (non-null TechtitleNum) with WorkThingNum 001-003 and a current
                // engagement, using '>=' on the end date.
                Command.CommandText = string.Format("select Count(*) from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                Object = Command.ExecuteScalar();
                if (Object != DBNull.Value && Object != null) newRow["TechPeople"] = int.Parse(Object.ToString());

                // Like TechPeople but limited to WorkThingNum 002/003, with a strict '>' on the
                // end date.
                Command.CommandText = string.Format("select Count(*) from tbUserInfo where  WorkThingNum in ('002','003') and TechTitleNum is not null and NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                Object = Command.ExecuteScalar();
                if (Object != DBNull.Value && Object != null) newRow["RetireTechPeople"] = int.Parse(Object.ToString());

                // The third character of TechTitleNum gives the title grade: '1'/'2' count as
                // high, '3' as middle, '4'/'5' as basic. SQLite needs SubStr and Access needs
                // Mid in place of SubString.
                Command.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and SubString(TechTitleNum,3,1) in ('1','2')", DateTime.Now.ToString("yyyy-MM-dd"));
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                    Command.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and SubStr(TechTitleNum,3,1) in ('1','2')", DateTime.Now.ToString("yyyy-MM-dd"));
                if (m_UserInfo.DataType == DatabaseType.Access)
                    Command.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and Mid(TechTitleNum,3,1) in ('1','2')", DateTime.Now.ToString("yyyy-MM-dd"));

                // The three grade counts share TechPeople's conditions, so their sum equals
                // TechPeople only when every counted TechTitleNum has a third character from 1 to
                // 5.
                Object = Command.ExecuteScalar();
                if (Object != DBNull.Value && Object != null) newRow["HTitle"] = int.Parse(Object.ToString());

                Command.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and SubString(TechTitleNum,3,1)='3'", DateTime.Now.ToString("yyyy-MM-dd"));
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                    Command.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and SubStr(TechTitleNum,3,1)='3'", DateTime.Now.ToString("yyyy-MM-dd"));
                if (m_UserInfo.DataType == DatabaseType.Access)
                    Command.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and Mid(TechTitleNum,3,1)='3'", DateTime.Now.ToString("yyyy-MM-dd"));
                Object = Command.ExecuteScalar();
                if (Object != DBNull.Value && Object != null) newRow["MTitle"] = int.Parse(Object.ToString());

                Command.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and SubString(TechTitleNum,3,1) in ('4','5')", DateTime.Now.ToString("yyyy-MM-dd"));
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                    Command.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and SubStr(TechTitleNum,3,1) in ('4','5')", DateTime.Now.ToString("yyyy-MM-dd"));
                if (m_UserInfo.DataType == DatabaseType.Access)
                    Command.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and Mid(TechTitleNum,3,1) in ('4','5')", DateTime.Now.ToString("yyyy-MM-dd"));
                Object = Command.ExecuteScalar();
                if (Object != DBNull.Value && Object != null) newRow["BTitle"] = int.Parse(Object.ToString());

                // IsTechUser=1 with WorkThingNum 001-003 and a current engagement; unlike
                // tbUserInfo1 there is no age limit.
                Command.CommandText = string.Format("select Count(*)     from tbUserInfo where IsTechUser=1 and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                Object = Command.ExecuteScalar();
                if (Object != DBNull.Value && Object != null) newRow["TechBackbone"] = int.Parse(Object.ToString());

                // The join to tbRegThing makes each count a count of registration rows. A person
                // with two unexpired 011 registrations adds 2. A registration counts only if its
                // AvailabilityDate is null or not before today.
                Command.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='011' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                Object = Command.ExecuteScalar();
                if (Object != DBNull.Value && Object != null) newRow["AArchitecture"] = int.Parse(Object.ToString());

                // Same as AArchitecture but limited to WorkThingNum 002/003; the remaining pairs
                // follow this pattern for 012, 021, 022, 030 and the other types.
                Command.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (t1.workthingnum in ('002','003')) AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and  t2.RegEngineerTypeNum='011' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                Object = Command.ExecuteScalar();
                if (Object != DBNull.Value && Object != null) newRow["RetireAArchitecture"] = int.Parse(Object.ToString());

                Command.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='012' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                Object = Command.ExecuteScalar();
                if (Object != DBNull.Value && Object != null) newRow["BArchitecture"] = int.Parse(Object.ToString());

                Command.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (t1.workthingnum in ('002','003')) AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='012' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                Object = Command.ExecuteScalar();
                if (Object != DBNull.Value && Object != null) newRow["RetireBArchitecture"] = int.Parse(Object.ToString());

                Command.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='021' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                Object = Command.ExecuteScalar();
                if (Object != DBNull.Value && Object != null) newRow["AStruct"] = int.Parse(Object.ToString());

                Command.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (t1.workthingnum in ('002','003')) AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and  t2.RegEngineerTypeNum='021' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                Object = Command.ExecuteScalar();
                if (Object != DBNull.Value && Object != null) newRow["RetireAStruct"] = int.Parse(Object.ToString());

                Command.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='022' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                Object = Command.ExecuteScalar();
                if (Object != DBNull.Value && Object != null) newRow["BStruct"] = int.Parse(Object.ToString());

                Command.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (t1.workthingnum in ('002','003')) AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='022' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                Object = Command.ExecuteScalar();
                if (Object != DBNull.Value && Object != null) newRow["RetireBStruct"] = int.Parse(Object.ToString());

                // Geotech uses type 030 with the same join, engagement and availability tests as
                // the architecture counts.
                Command.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='030' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                Object = Command.ExecuteScalar();
                if (Object != DBNull.Value && Object != null) newRow["Geotech"] = int.Parse(Object.ToString());

                Command.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (t1.workthingnum in ('002','003')) AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and  t2.RegEngineerTypeNum='030' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                Object = Command.ExecuteScalar();
                if (Object != DBNull.Value && Object != null) newRow["RetireGeotech"] = int.Parse(Object.ToString());

                // Counts any type outside the five listed, including 600, which strSql2 excludes
                // in its subquery. A null RegEngineerTypeNum is not counted, because NOT IN
                // evaluates to unknown for null.
                Command.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum not in ('011','012','021','022','030') and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                Object = Command.ExecuteScalar();
                if (Object != DBNull.Value && Object != null) newRow["ElseRegPeople"] = int.Parse(Object.ToString());

                Command.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (t1.workthingnum in ('002','003')) AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and  t2.RegEngineerTypeNum not in ('011','012','021','022','030') and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                Object = Command.ExecuteScalar();
                if (Object != DBNull.Value && Object != null) newRow["RetireElseRegPeople"] = int.Parse(Object.ToString());
                // Ends the edit begun on the first row once every count column is set.
                DataSet.Tables["tbCorpBasicInfo"].Rows[0].EndEdit();
                #endregion


                // The finally block still runs after this return.
                return DataSet;
            }
            catch (Exception Error)
            {
                // Only the exception message is kept; the caller receives null and this text.
                strErrMsg = Error.Message;
                return null;
            }
            finally
            {
                // Runs on both the return and the error paths once the try has been entered. It
                // disposes the DataSet and Command, then has m_UserInfo close the adapter and the
                // connection.
                if (DataSet != null)
                    DataSet.Dispose();

                if (Command != null)
                    Command.Dispose();
                // Setting the locals to null here does not affect the value the return statement
                // has already taken.
                Command = null;
                DataSet = null;

                // Closing goes through m_UserInfo, which also opened the connection in
                // InitConnection.
                m_UserInfo.CloseDbDataAdapter(DataAdapter);
                m_UserInfo.CloseConnection();
                DataAdapter = null;
            }
        }
    }
}
