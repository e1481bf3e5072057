/*
 * Loads staff, registration, firm, certificate, project and equipment rows into one DataSet of
 * named tables in a single call. ReadNMDynamicCheckBasicDataSet first builds every SQL text,
 * swapping in a SQLite form where m_UserInfo.DataType is SQLite. It then opens the connection
 * through m_UserInfo and runs each query through one reused adapter, changing only CommandText
 * between fills. The current year, and for SQLite today's date, is written into the SQL text with
 * string.Format. A follow-up query fills the first firm row's ChiefQualification. Failures come
 * back as a null result plus strErrMsg rather than as an exception.
 */
using System;
using System.Data;

namespace Epdm.OperationLogic
{
    public partial class OutProRecordManagerClass_NeiMeng
    {
        /// <summary>
        /// 动态考评用
        /// </summary>
        public System.Data.DataSet ReadNMDynamicCheckBasicDataSet(out string strErrMsg)
        {
            // Starts empty, so a successful call hands back an empty message and only the failure
            // paths overwrite it.
            strErrMsg = "";
            // These start as null so the finally block can tell which objects were actually
            // created before a failure.
            BelralinCommand a_objCommand = null;
            BelralinDataAdapter a_objAdapter = null;
            DataSet m_DataSet = null;

            // Staff with at least ten years in their current speciality. The {0} placeholder takes
            // the current year: if NOWSPECIALITYBDATE is 12 below it, workyear is 12 and the row
            // passes, but at 9 below it is dropped. The filters on tbTechTitleDic and
            // TBEDULEVELDIC sit in the WHERE clause, so a staff row whose left join found no title
            // or education match compares against NULL and is excluded. EduLevelNum is compared
            // with '013' as text.
            string strSql1 = "select tbUserInfo.NationNum,tbUserInfo.NATIVEPLACE,tbUserInfo.NOWSPECIALITYBDATE,tbUserInfo.IdTypeNum,tbUserInfo.Picture,tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, " +
                " tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo, " +
                " tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({0}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday, ({0}-tbUserInfo.NOWSPECIALITYBDATE) as workyear " +
                " from tbUserInfo tbUserInfo  " +
                " left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum  " +
                " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  " +
                " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  " +
                " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum  " +
                " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM  " +
                " where IsBackUp in (1,2,5,7) and ({0}-tbUserInfo.NOWSPECIALITYBDATE)>=10 and tbTechTitleDic.TechTitleLevel<=4 and TBEDULEVELDIC.EduLevelNum>'013' " +
                " order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";

            // The SQLite text differs only in reading the birth year with strftime('%Y', ...)
            // instead of year(...). The year arrives as text and is subtracted from the
            // substituted year.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSql1 = "select tbUserInfo.NationNum,tbUserInfo.NATIVEPLACE,tbUserInfo.NOWSPECIALITYBDATE,tbUserInfo.IdTypeNum,tbUserInfo.Picture,tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, " +
               " tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo, " +
               " tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({0}-strftime('%Y',tbUserInfo.birthday))           as age,tbUserInfo.birthday, ({0}-tbUserInfo.NOWSPECIALITYBDATE) as workyear " +
               " from tbUserInfo tbUserInfo  " +
               " left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum  " +
               " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  " +
               " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  " +
               " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum  " +
               " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM  " +
               " where IsBackUp in (1,2,5,7) and ({0}-tbUserInfo.NOWSPECIALITYBDATE)>=10 and tbTechTitleDic.TechTitleLevel<=4 and TBEDULEVELDIC.EduLevelNum>'013' " +
               " order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            }


            // Same columns and joins as strSql1 but filtered only on IsBackUp. Every row strSql1
            // returns is therefore also in this result, which is loaded as tbUserInfo1s.
            string strSql2 = "select tbUserInfo.NationNum,tbUserInfo.NATIVEPLACE,tbUserInfo.NOWSPECIALITYBDATE,tbUserInfo.IdTypeNum,tbUserInfo.Picture,tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, " +
                " tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo, " +
                " tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({0}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday, ({0}-tbUserInfo.NOWSPECIALITYBDATE) as workyear " +
                " from tbUserInfo tbUserInfo  " +
                " left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum  " +
                " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  " +
                " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  " +
                " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum  " +
                " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM  " +
                " where IsBackUp in (1,2,5,7)  " +
                " order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";

            // As with strSql1, only the birth-year expression changes for SQLite.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSql2 = "select tbUserInfo.NationNum,tbUserInfo.NATIVEPLACE,tbUserInfo.NOWSPECIALITYBDATE,tbUserInfo.IdTypeNum,tbUserInfo.Picture,tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, " +
               " tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo, " +
               " tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({0}-strftime('%Y',tbUserInfo.birthday))           as age,tbUserInfo.birthday, ({0}-tbUserInfo.NOWSPECIALITYBDATE) as workyear " +
               " from tbUserInfo tbUserInfo  " +
               " left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum  " +
               " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  " +
               " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  " +
               " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum  " +
               " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM  " +
               " where IsBackUp in (1,2,5,7)  " +
               " order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            }


            // One row per registration record, so a person with several qualifying registrations
            // appears several times, ordered by UserNum and then RegEngineerTypeNum. Both
            // conditions on tbRegThing are in the WHERE clause, so a staff row with no
            // registration has NULLs there and is dropped despite the left join.
            string strSql4 = "select tbUserInfo.NationNum,tbUserInfo.NATIVEPLACE,tbUserInfo.NOWSPECIALITYBDATE,tbUserInfo.IdTypeNum,tbUserInfo.Picture,tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, " +
                " tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo, " +
                " tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({0}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday, ({0}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbRegThing.RegEngineerTypeNum,tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegEngineerTypeDic.RegEngineerTypeName, tbRegEngineerTypeDic.RegEngineerTypeShortName " +
                " from tbUserInfo tbUserInfo  " +
                " left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum  " +
                " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  " +
                " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  " +
                " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum  " +
                " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM  " +
                " left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum " +
                " left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum  " +
                " where IsBackUp in (1,2,5,7) " +
                " and (tbRegThing.IsDownRegUser=1 or tbRegThing.RegEngineerTypeNum in ('231','232','211','201','221'))" +
                " order by tbUserInfo.UserNum,tbRegThing.RegEngineerTypeNum ";

            // Besides the strftime change, the SQLite text also keeps only users who have at least
            // one tbRegThing row whose RegEngineerTypeNum is not '600'.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSql4 = "select tbUserInfo.NationNum,tbUserInfo.NATIVEPLACE,tbUserInfo.NOWSPECIALITYBDATE,tbUserInfo.IdTypeNum,tbUserInfo.Picture,tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, " +
                " tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo, " +
                " tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({0}-strftime('%Y',tbUserInfo.birthday))           as age,tbUserInfo.birthday, ({0}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbRegThing.RegEngineerTypeNum,tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegEngineerTypeDic.RegEngineerTypeName, tbRegEngineerTypeDic.RegEngineerTypeShortName " +
                " from tbUserInfo tbUserInfo  " +
                " left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum  " +
                " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  " +
                " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  " +
                " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum  " +
                " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM  " +
                " left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum " +
                " left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum  " +
                " where IsBackUp in (1,2,5,7) " +
                " and tbUserInfo.UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum<>'600') " +
                " and (tbRegThing.IsDownRegUser=1 or tbRegThing.RegEngineerTypeNum in ('231','232','211','201','221'))" +
                " order by tbUserInfo.UserNum,tbRegThing.RegEngineerTypeNum ";
            }

            // Certificates with IsDownload=1 and type '200' or '300'. TradeName comes from a
            // correlated subquery on the tbCertListInfo row marked IsPriTrade=1 for the same
            // CertNum, and is NULL when no such row exists.
            string strSql5 = @" select tbCorpCertInfo.*,tbCertTypeDic.CertTypeName,tbCertTitleLevelDic.TitleLevelName, (select TradeName from tbCertListInfo where CertNum=tbCorpCertInfo.CertNum and IsPriTrade=1) as TradeName " +
                               " from tbCorpCertInfo tbCorpCertInfo " +
                               " left join tbCertTypeDic       on tbCertTypeDic.CertTypeNum     = tbCorpCertInfo.CertTypeNum " +
                               " left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel= tbCorpCertInfo.TitleLevel " +
                               "where tbCorpCertInfo.IsDownload=1 and tbCorpCertInfo.CertTypeNum in('200','300') " +
                               "order by tbCorpCertInfo.CertTypeNum";

            // The inner join keeps only list rows that belong to certificates passing the same
            // IsDownload and CertTypeNum filter as strSql5, so tbCertListInfo lines up with
            // tbCorpCertInfo. The bound dictionary is matched on both TradeBoundNum and
            // TradeTypeNum, because a bound number is looked up within its trade type.
            string strSql11 = @" select tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName " +
                " from tbCertListInfo tbCertListInfo inner join tbCorpCertInfo on tbCertListInfo.CertNum=tbCorpCertInfo.CertNum " +
                " left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum          = tbCertListInfo.TradeTypeNum " +
                " left join tbTradeTypeBoundDic on (tbTradeTypeBoundDic.TradeBoundNum   = tbCertListInfo.TradeBoundNum and tbTradeTypeBoundDic.TradeTypeNum=tbCertListInfo.TradeTypeNum) " +
                " left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel       = tbCertListInfo.TitleLevelNum " +
                "where tbCorpCertInfo.IsDownload=1 and tbCorpCertInfo.CertTypeNum in('200','300') " +
                " order by tbCertListInfo.TradeTypeNum,tbCertListInfo.TradeBoundNum ";


            // Firm rows joined to tbUserInfo by matching TechMan against UserName, which is a name
            // match rather than a key match. ChiefQualification is selected as an empty string
            // placeholder that is overwritten later. Outside SQLite, ChiefWorkYear uses the
            // database's own current year through year(getdate()).
            string strSql6 = @"select A.*, B.EconTypeName,C.PrincipalUnitName,A.TechMan as ChiefMan,t1.LearnSpeciality as ChiefLearnSpec,'' as ChiefQualification,(year(getdate())-t1.NOWSPECIALITYBDATE) as ChiefWorkYear,t4.TechTitleName as ChiefTechTitle,t5.EDULEVELNAME as ChiefEduLevel,t1.UserNum as TechManUserNum from tbCorpBasicInfo A left join tbEconTypeDic B on A.EconTypeNum=B.EconTypeNum left join tbPrincipalUnitDic C on A.PrincipalUnitNum=C.PrincipalUnitNum left join tbUserInfo t1 on A.TechMan=t1.UserName  left join tbTechTitleDic t4 on t1.TechTitleNum=t4.TechTitleNum left join TBEDULEVELDIC t5 on t1.EDULEVELNUM=t5.EDULEVELNUM";


            // The SQLite form takes the year through {0} instead. That is why the fill for
            // tbCorpBasicInfo applies string.Format only on the SQLite path.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSql6 = "select A.*, B.EconTypeName,C.PrincipalUnitName,A.TechMan as ChiefMan,t1.LearnSpeciality as ChiefLearnSpec,'' as ChiefQualification,({0}-NOWSPECIALITYBDATE) as ChiefWorkYear,t4.TechTitleName as ChiefTechTitle,t5.EDULEVELNAME as ChiefEduLevel,t1.UserNum as TechManUserNum from tbCorpBasicInfo A left join tbEconTypeDic B on A.EconTypeNum=B.EconTypeNum left join tbPrincipalUnitDic C on A.PrincipalUnitNum=C.PrincipalUnitNum left join tbUserInfo t1 on A.TechMan=t1.UserName  left join tbTechTitleDic t4 on t1.TechTitleNum=t4.TechTitleNum left join TBEDULEVELDIC t5 on t1.EDULEVELNUM=t5.EDULEVELNUM";
            }

            string strSql7 = "Select * from tbForeignCorpInfo";

            // Every project row, newest CrDate first. JOBALWAYSTIME is exposed as sResult, and
            // BEDate is a constant column selected for every row.
            string strSql8 = " select tbOp.optypenum,tbOp.OpNum,tbOp.OpCode,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName,tbOp.OpSize,tbOp.JOBALWAYSTIME as sResult, tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM, tbOp.BuildArea,tbOp.BuildAddress,tbOp.UserNum,tbOp.SGTSerialNum,tbOp.SGTRecordNum,tbOpInfoDetail.FinishInvest, TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM,tbOp.BargainName,tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName,'95-99' as BEDate  From tbOp tbOp  left join tbOpTypeDic          tbOpTypeDic          on tbOp.OpTypeNum               = tbOpTypeDic.OpTypeNum  left join tbOpInfoDetail       tbOpInfoDetail       on tbOp.Opnum                   = tbOpInfoDetail.opnum  left join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM  order by tbOp.CrDate desc";


            // Current registrations of one person, excluding type '600'. A registration counts as
            // current when AVAILABILITYDATE is NULL or not before now. The {0} placeholder is
            // filled with the firm's TechManUserNum just before this query runs.
            string strSql10 = "select t2.REGENGINEERTYPESHORTNAME,usernum from TBREGTHING t1 " +
                               "   left join TBREGENGINEERTYPEDIC t2 on t1.REGENGINEERTYPENUM=t2.REGENGINEERTYPENUM " +
                               "   where t2.REGENGINEERTYPENUM<>'600' and (AVAILABILITYDATE is NULL or AVAILABILITYDATE>=getdate()) and t1.UserNum={0}";
            // SQLite has no getdate(), so today's date is formatted into the text first. The
            // UserNum condition is appended only after that Format call; otherwise its {0} would
            // be consumed by the date instead of staying free for the user number. The date is
            // compared as text, so stored AVAILABILITYDATE values order correctly only if they
            // share the yyyy-MM-dd form.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSql10 = "select t2.REGENGINEERTYPESHORTNAME,usernum from TBREGTHING t1 " +
                               "   left join TBREGENGINEERTYPEDIC t2 on t1.REGENGINEERTYPENUM=t2.REGENGINEERTYPENUM " +
                               "   where t2.REGENGINEERTYPENUM<>'600' and   (AVAILABILITYDATE is NULL or AVAILABILITYDATE>='{0}') ";
                strSql10 = string.Format(strSql10, System.DateTime.Now.ToString("yyyy-MM-dd")) + " and t1.UserNum={0}";
            }


            // Same current-registration filter as strSql10 but for all people, loaded as
            // tbRegThing.
            string strSql13 = "select t2.REGENGINEERTYPESHORTNAME,usernum from TBREGTHING t1 " +
                               "   left join TBREGENGINEERTYPEDIC t2 on t1.REGENGINEERTYPENUM=t2.REGENGINEERTYPENUM " +
                               "   where t2.REGENGINEERTYPENUM<>'600' and   (AVAILABILITYDATE is NULL or AVAILABILITYDATE>=getdate()) ";

            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSql13 = "select t2.REGENGINEERTYPESHORTNAME,usernum from TBREGTHING t1 " +
                               "   left join TBREGENGINEERTYPEDIC t2 on t1.REGENGINEERTYPENUM=t2.REGENGINEERTYPENUM " +
                               "   where t2.REGENGINEERTYPENUM<>'600' and   (AVAILABILITYDATE is NULL or AVAILABILITYDATE>='{0}') ";
                strSql13 = string.Format(strSql13, System.DateTime.Now.ToString("yyyy-MM-dd"));
            }


            // Trade type numbers of every list entry under the certificates selected by strSql5.
            // The dictionary joins inside the subquery add no filtering of their own.
            string strSql21 = string.Format(@"select TradeTypeNum from tbCertListInfo
                                    where CertNum in(select CertNum  from tbCorpCertInfo tbCorpCertInfo 
                                  left join tbCertTypeDic       on tbCertTypeDic.CertTypeNum     = tbCorpCertInfo.CertTypeNum 
                                 left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel= tbCorpCertInfo.TitleLevel 
                                  where tbCorpCertInfo.IsDownload=1 and tbCorpCertInfo.CertTypeNum in('200','300'))");

            // The SQLite text adds an ORDER BY inside the subquery; the rows returned are
            // otherwise the same.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSql21 = string.Format(@"select TradeTypeNum from tbCertListInfo
                                    where CertNum in(select CertNum  from tbCorpCertInfo tbCorpCertInfo 
                                  left join tbCertTypeDic       on tbCertTypeDic.CertTypeNum     = tbCorpCertInfo.CertTypeNum 
                                 left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel= tbCorpCertInfo.TitleLevel 
                                  where tbCorpCertInfo.IsDownload=1 and tbCorpCertInfo.CertTypeNum in('200','300') order by tbCorpCertInfo.CertTypeNum)");
            }

            string strSql19 = @"select EQUIPNUM, EQUIPNAME, SPEC,EQUIPCOUNT, PERFORM, MEMO from tbEquipInfo ";


            // The connection is opened before the try block. On failure the method returns null
            // with InitConnection's message, and the finally cleanup does not run because nothing
            // has been created yet.
            if (m_UserInfo.InitConnection(out strErrMsg) == false)//数据库连接是否成功
            {
                return null;
            }

            try
            {
                // One command and one adapter serve every query that follows. Each step sets
                // CommandText and then fills a new table name, so the order of these two lines
                // must be kept for every table.
                a_objCommand = m_UserInfo.CreateCommand();
                m_DataSet = new System.Data.DataSet();
                a_objAdapter = m_UserInfo.CreateDataAdapter(a_objCommand);
                // System.DateTime.Now.Year + "" turns the year into text, and string.Format writes
                // it into every {0} in the query. For example, age and workyear receive the same
                // year value.
                a_objAdapter.SelectCommand.CommandText = string.Format(strSql1, System.DateTime.Now.Year + "");
                m_UserInfo.DataAdapterFill(a_objAdapter, m_DataSet, "tbUserInfo1");
                a_objAdapter.SelectCommand.CommandText = string.Format(strSql4, System.DateTime.Now.Year + "");
                m_UserInfo.DataAdapterFill(a_objAdapter, m_DataSet, "tbUserInfo2");
                // The IsSelected columns are added only after the fills because Tables["..."]
                // relies on the fill having created the named table. A missing table returns null
                // here, and the resulting exception is caught below.
                m_DataSet.Tables["tbUserInfo1"].Columns.Add("IsSelected", typeof(int));
                m_DataSet.Tables["tbUserInfo2"].Columns.Add("IsSelected", typeof(int));
                a_objAdapter.SelectCommand.CommandText = string.Format(strSql2, System.DateTime.Now.Year + "");
                m_UserInfo.DataAdapterFill(a_objAdapter, m_DataSet, "tbUserInfo1s");
                m_DataSet.Tables["tbUserInfo1s"].Columns.Add("IsSelected", typeof(int));

                a_objAdapter.SelectCommand.CommandText = strSql21;
                m_UserInfo.DataAdapterFill(a_objAdapter, m_DataSet, "strCert");
                // IsSelected is typed bool on this table, tbOp and tbEquipInfo, but int on the
                // user and certificate tables. Code reading these columns has to match the type.
                m_DataSet.Tables["strCert"].Columns.Add("IsSelected", typeof(bool));

                a_objAdapter.SelectCommand.CommandText = string.Format(strSql8, System.DateTime.Now.Year + "");
                m_UserInfo.DataAdapterFill(a_objAdapter, m_DataSet, "tbOp");
                m_DataSet.Tables["tbOp"].Columns.Add("IsSelected", typeof(bool));


                // Only the SQLite text of strSql6 has a {0} that needs the year.
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                    a_objAdapter.SelectCommand.CommandText = string.Format(strSql6, System.DateTime.Now.Year + "");
                else
                    a_objAdapter.SelectCommand.CommandText = strSql6;

                m_UserInfo.DataAdapterFill(a_objAdapter, m_DataSet, "tbCorpBasicInfo");


                // tbRegThing has to be loaded before the per-person query below. That query writes
                // to a different table, tbRegThing2, so this result is left intact.
                a_objAdapter.SelectCommand.CommandText = strSql13;
                m_UserInfo.DataAdapterFill(a_objAdapter, m_DataSet, "tbRegThing");


                // Only the first firm row is read. If tbCorpBasicInfo comes back empty, this step
                // is skipped and the other tables are still loaded.
                // A null TechManUserNum means the left join on TechMan = UserName found no staff
                // member, so ChiefQualification stays as the empty string selected in strSql6.
                if (m_DataSet.Tables["tbCorpBasicInfo"].Rows.Count > 0 && m_DataSet.Tables["tbCorpBasicInfo"].Rows[0]["TechManUserNum"] != System.DBNull.Value)
                {


                    // TechManUserNum is written straight into the SQL text, not passed as a
                    // parameter. It comes only from the first tbCorpBasicInfo row.
                    a_objAdapter.SelectCommand.CommandText = string.Format(strSql10, m_DataSet.Tables["tbCorpBasicInfo"].Rows[0]["TechManUserNum"]);
                    m_UserInfo.DataAdapterFill(a_objAdapter, m_DataSet, "tbRegThing2");
                    // When the person has several current registrations, only the first returned
                    // row's short name is used. No ORDER BY fixes which row that is. With no rows,
                    // ChiefQualification keeps its empty string.
                    if (m_DataSet.Tables["tbRegThing2"].Rows.Count > 0)
                    {
                        // BeginEdit and EndEdit wrap the single column change, so the row's change
                        // is committed as one edit.
                        m_DataSet.Tables["tbCorpBasicInfo"].Rows[0].BeginEdit();
                        m_DataSet.Tables["tbCorpBasicInfo"].Rows[0]["ChiefQualification"] = m_DataSet.Tables["tbRegThing2"].Rows[0]["REGENGINEERTYPESHORTNAME"].ToString();
                        m_DataSet.Tables["tbCorpBasicInfo"].Rows[0].EndEdit();
                    }
                }


                // The remaining tables do not depend on one another, so their relative order only
                // affects the order of tables in the DataSet.
                a_objAdapter.SelectCommand.CommandText = strSql7;
                m_UserInfo.DataAdapterFill(a_objAdapter, m_DataSet, "tbForeignCorpInfo");
                a_objAdapter.SelectCommand.CommandText = strSql5;
                m_UserInfo.DataAdapterFill(a_objAdapter, m_DataSet, "tbCorpCertInfo");
                // IsSelected is added here but not to tbCertListInfo, which is loaded next.
                m_DataSet.Tables["tbCorpCertInfo"].Columns.Add("IsSelected", typeof(int));
                a_objAdapter.SelectCommand.CommandText = strSql11;
                m_UserInfo.DataAdapterFill(a_objAdapter, m_DataSet, "tbCertListInfo");
                a_objAdapter.SelectCommand.CommandText = strSql19;
                m_UserInfo.DataAdapterFill(a_objAdapter, m_DataSet, "tbEquipInfo");
                m_DataSet.Tables["tbEquipInfo"].Columns.Add("IsSelected", typeof(bool));
                return m_DataSet;
            }
            catch (Exception ex)
            {
                // Any failure inside the try block, whether a query error or a missing table, is
                // turned into this message with a null result. The tables filled before the
                // failure are not returned.
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (m_DataSet != null) m_DataSet.Dispose();
                // The command, the adapter and the connection are released on both the success and
                // the exception path. The adapter is handed to CloseDbDataAdapter before
                // CloseConnection runs.
                if (a_objCommand != null) a_objCommand.Dispose();
                a_objCommand = null;
                m_DataSet = null;
                m_UserInfo.CloseDbDataAdapter(a_objAdapter);
                m_UserInfo.CloseConnection();
                a_objAdapter = null;
            }
        }

    }
}
