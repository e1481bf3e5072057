/*
 * Builds one DataSet for a corporate qualification report. It holds two staff lists from
 * tbUserInfo, whatever ReadProjectEquipInfoDataSet_XinJiang adds, the corporation's basic-info and
 * certificate rows, a merged certificate-scope text and a set of head counts written into the
 * first basic-info row. Each query has a default dialect, and m_UserInfo.DataType swaps in SQLite
 * and Access variants; date filters use today's date as yyyy-MM-dd text and the current year. All
 * reads share one command and one adapter on the connection m_UserInfo opens, and any exception
 * ends the call with null and its message in strErrMsg.
 */
using System;
using System.Data;
namespace Epdm.OperationLogic
{
    public partial class OutProRecordManagerClass_GanSu
    {
        /// <summary>
        /// Returns the filled set, or null with strErrMsg set when the connection cannot be opened
        /// or any step throws. strErrMsg is emptied first, so a successful call leaves it blank.
        /// </summary>
        public System.Data.DataSet ReadUserProjectEquipInfoDataSet_XinJiang(out string strErrMsg)
        {
            strErrMsg = "";

            // These three are declared outside the try so the finally block can release whichever
            // of them were created before a failure.
            BelralinCommand comm = null;
            BelralinDataAdapter adapter = null;
            System.Data.DataSet dataSet = null;
            // Always-true condition that fills the {0} slot of strUserSQL2, which sits inside the
            // registration subquery. Putting a real "and ..." clause here would narrow which
            // tbRegThing rows make a user eligible.
            string strWhere = " and  2>1 ";
            // Fills the {1} slot of strUserSQL2, after the subquery, so it filters the joined
            // result rows. It keeps an age of at most 60 and a joined registration that has no
            // AvailabilityDate or is still valid today. Age counts calendar years only: with
            // current year Y, anyone born in Y-60 passes and anyone born in Y-61 is dropped,
            // whatever the month.
            string strWhere2 = string.Format("and {0}-year(tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >='{1}')", System.DateTime.Now.Year, System.DateTime.Now.ToString("yyyy-MM-dd"));
            // SQLite has no year() function, so the birth year comes from strftime('%Y', ...).
            // That yields text, which SQLite converts to a number for the subtraction.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
                strWhere2 = string.Format("and {0}-strftime('%Y',tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >='{1}')", System.DateTime.Now.Year, System.DateTime.Now.ToString("yyyy-MM-dd"));
            // Access needs date literals wrapped in # signs rather than quotes, so only the
            // availability comparison changes here.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                strWhere2 = string.Format(" and {0}-year(tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >=#{1}#)", System.DateTime.Now.Year, System.DateTime.Now.ToString("yyyy-MM-dd"));
            }
            // First staff list, formatted later with {0} = today as yyyy-MM-dd and {1} = current
            // year. A row qualifies if IsTechUser=1, or if WorkThingNum is 001–003, the engagement
            // period covers today and one of three title or registration tests holds. The outer
            // parentheses close before the trailing conditions, so WorkThingNum<>'008', a non-null
            // NOWSPECIALITYBDATE and age at most 60 apply to every row, IsTechUser ones included.
            // workyear is the current year minus NOWSPECIALITYBDATE, so that column holds a year
            // number: a start year twelve years back gives 12, which passes ">=10".
            string strUserSQL1 = ""
                + "select tbUserInfo.UserNum,"
                + "       tbUserInfo.UserName,"
                + "       tbUserInfo.IsTechUser,"

                + "       tbUserInfo.SpecialityName,"
                + "       tbUserInfo.SpecialityName2,"
                + "       tbUserInfo.SpecialityName3, "

                + "       tbUserInfo.finishschool,"
                + "       tbUserInfo.GraduateDate,"
                + "       tbUserInfo.learnspeciality,"
                + "       tbUserInfo.Degree,"
                + "       tbUserInfo.TechTitleNum,"
                + "       tbUserInfo.WorkThingNum,"
                + "       tbUserInfo.sex,"
                + "       tbUserInfo.EDULEVELNUM,"
                + "       tbUserInfo.memo,"
                + "       tbUserInfo.IDCard,"
                + "       tbUserInfo.PassNo,"
                + "       tbeduleveldic.edulevelname,"
                + "       tbsexdic.sexName,"

                + "       tbdepart.departname,"
                + "       tbDutyDic.dutyName,"
                + "       tbTechTitleDic.TechTitleName,"
                + "       ({1}-year(tbUserInfo.birthday))           as age,"
                + "       tbUserInfo.birthday,"
                + "       ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,"
                + "(select top 1 RegEngineerTypeNum from tbRegThing where UserNum=tbUserInfo.UserNum) as RegEngineerTypeNum "
                + "  from tbUserInfo tbUserInfo"
                + "  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum"
                + "  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum"
                + "  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum"
                + "  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum"
                + "  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM"
                + "  where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and "

                + "tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') "
                + " and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substring(tbUserInfo.techtitlenum,3,3)='3') "
                + "  or tbUserInfo.UserNum in (select UserNum from tbregthing where substring(REGENGINEERTYPENUM,3,3)='1') "
                + " or substring(tbUserInfo.TechtitleNum,3,3) in ('1','2')"
                + ")))) "

                + " and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL "
                + " and {1}-year(tbUserInfo.birthday)<=60 "
                + " order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            // SQLite form: strftime replaces year(), limit 1 replaces top 1, and substr(x,3,1)
            // takes exactly the third character. The default substring(x,3,3) takes up to three
            // characters from position 3. Both give '3' for a three-character code such as '013',
            // but for a longer code only this form still tests the third character alone. In every
            // form with it, RegEngineerTypeNum comes from a one-row subquery with no ORDER BY, so
            // for a user with several registrations the database picks which type appears.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strUserSQL1 = ""
                + "select tbUserInfo.UserNum,"
                + "       tbUserInfo.UserName,"
                + "       tbUserInfo.IsTechUser,"
                + "       tbUserInfo.SpecialityName,"
                + "       tbUserInfo.SpecialityName2,"
                + "       tbUserInfo.SpecialityName3, "
                + "       tbUserInfo.finishschool,"
                + "       tbUserInfo.GraduateDate,"
                + "       tbUserInfo.learnspeciality,"
                + "       tbUserInfo.Degree,"
                + "       tbUserInfo.TechTitleNum,"
                + "       tbUserInfo.WorkThingNum,"
                + "       tbUserInfo.sex,"
                + "       tbUserInfo.EDULEVELNUM,"
                + "       tbUserInfo.memo,"
                + "       tbUserInfo.IDCard,"
                + "       tbUserInfo.PassNo,"
                + "       tbeduleveldic.edulevelname,"
                + "       tbsexdic.sexName,"

                + "       tbdepart.departname,"
                + "       tbDutyDic.dutyName,"
                + "       tbTechTitleDic.TechTitleName,"
                + "       ({1}-strftime('%Y',tbUserInfo.birthday))           as age,"
                + "       tbUserInfo.birthday,"
                + "       ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,"
                + "(select RegEngineerTypeNum from tbRegThing where UserNum=tbUserInfo.UserNum limit 1) as RegEngineerTypeNum "
                + "   from tbUserInfo tbUserInfo"
                + "  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum"
                + "  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum"
                + "  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum"
                + "  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum"
                + "  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM"
                + "  where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and "

                + "tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') "
                + " and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substr(tbUserInfo.techtitlenum,3,1)='3') "
                + "  or tbUserInfo.UserNum in (select UserNum from tbregthing where substr(REGENGINEERTYPENUM,3,1)='1') "
                + " or substr(tbUserInfo.TechtitleNum,3,1) in ('1','2')"
                + ")))) "

                + " and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL "
                + " and {1}-strftime('%Y',tbUserInfo.birthday)<=60 "
                + " order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            }



            // Second staff list: registered staff. Its slots are {0} = strWhere inside the
            // subquery, {1} = strWhere2 after it, {2} = today and {3} = current year. A user
            // qualifies when engaged today, with a birthday, and owning at least one tbRegThing
            // row whose type is not '600'. tbRegThing is left-joined on UserNum alone, so the
            // result holds one row per registration of that user, and such a user's '600' row can
            // still appear. The IsRetire and IsEDate values computed here are replaced in C# after
            // the fill.
            string strUserSQL2 = " select tbUserInfo.UserNum,"
                + "       tbUserInfo.UserName,"
                       + "       tbUserInfo.sex,"

                + "       tbUserInfo.SpecialityName,"
                + "       tbUserInfo.SpecialityName2,"
                + "       tbUserInfo.SpecialityName3, "
                + "       tbUserInfo.IDCard,"
                + "       tbUserInfo.PassNo,"
                + "       tbUserInfo.WorkThingNum,"
                + "       tbUserInfo.Birthday,"
                + "       tbUserInfo.memo,"

                + "       tbRegThing.RegSealNum,"
                + "       tbRegThing.RegCertNum,"
                + "       tbRegThing.REGSPECIALTYNUM,"
                + "       tbRegThing.COPYREGSPECIALTYNUM,"
                + "       tbRegThing.RegLevel,"

                + "       tbRegEngineerTypeDic.RegEngineerTypeName,"
                               + "       tbRegEngineerTypeDic.RegEngineerTypeNum as RR,"
                  + "       TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME,"

                + "       tbsexdic.sexName,"
                + "       tbRegEngineerTypeDic.RegEngineerTypeNum,"
                + " case  when tbUserInfo.NowEngageEDate is null then 0 else 1 end IsRetire,"
                + " case  when tbUserInfo.NowEngageEDate is null then '否' else '是' end IsEDate,"
                + " {3}-year(tbUserInfo.birthday) as age"
                + "  from tbUserInfo tbUserInfo"
                + "  left join "
                + "            tbsexdic                 tbsexdic                  "
                + "            on tbsexdic.sexNum               = tbUserInfo.sex"
                + "  left join tbRegThing                tbRegThing           "
                + "            on tbRegThing.UserNum            = tbUserInfo.UserNum"
                + "  left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC"
                + "            on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM"
                + "  left join tbRegEngineerTypeDic      tbRegEngineerTypeDic     "
                + "            on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum"
                + "  where tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{2}' " //{2}
                + " and (tbUserInfo.NowEngageEDate is NULL " //{2}
                + "     or  tbUserInfo.NowEngageEDate>='{2}') and tbUserInfo.birthday is not null " //{2}
                + " and tbUserInfo.UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum<>'600' {0}) {1}";
            // Matches the default text except that the age column uses strftime('%Y', ...) in
            // place of year().
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strUserSQL2 = " select tbUserInfo.UserNum,"
                + "       tbUserInfo.UserName,"
                       + "       tbUserInfo.sex,"
                + "       tbUserInfo.SpecialityName,"
                + "       tbUserInfo.SpecialityName2,"
                + "       tbUserInfo.SpecialityName3, "
                + "       tbUserInfo.IDCard,"
                + "       tbUserInfo.PassNo,"
                + "       tbUserInfo.WorkThingNum,"
                + "       tbUserInfo.Birthday,"
                + "       tbUserInfo.memo,"
                + "       tbRegThing.RegSealNum,"
                + "       tbRegThing.RegCertNum,"
                + "       tbRegThing.REGSPECIALTYNUM,"
                + "       tbRegThing.COPYREGSPECIALTYNUM,"
                + "       tbRegThing.RegLevel,"
                + "       tbRegEngineerTypeDic.RegEngineerTypeName,"
                               + "       tbRegEngineerTypeDic.RegEngineerTypeNum as RR,"
                 + "       TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME,"
                + "       tbsexdic.sexName,"
                + "       tbRegEngineerTypeDic.RegEngineerTypeNum,"
                + " case  when tbUserInfo.NowEngageEDate is null then 0 else 1 end IsRetire,"
                + " case  when tbUserInfo.NowEngageEDate is null then '否' else '是' end IsEDate,"
                + " {3}-strftime('%Y',tbUserInfo.birthday) as age"
                + "  from tbUserInfo tbUserInfo"
                + "  left join "
                + "            tbsexdic                 tbsexdic                  "
                + "            on tbsexdic.sexNum               = tbUserInfo.sex"
                + "  left join tbRegThing                tbRegThing           "
                + "            on tbRegThing.UserNum            = tbUserInfo.UserNum"
                + "  left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC"
                + "            on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM"
                + "  left join tbRegEngineerTypeDic      tbRegEngineerTypeDic     "
                + "            on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum"
                + "  where tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{2}' " //{2}
                + " and (tbUserInfo.NowEngageEDate is NULL " //{2}
                + "     or  tbUserInfo.NowEngageEDate>='{2}') and tbUserInfo.birthday is not null " //{2}
                + " and tbUserInfo.UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum<>'600' {0}) {1}";

            }
            // Access form of both lists. Access needs each further join wrapped in parentheses
            // around the preceding ones, and it uses Mid where the default uses substring;
            // Mid(x,3,3) takes the same characters as substring(x,3,3). This strUserSQL1 has no
            // RegEngineerTypeNum column, so code reading tbUserInfo1 cannot count on that column
            // under Access.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                strUserSQL1 = ""
                + "select tbUserInfo.UserNum,"
                + "       tbUserInfo.UserName,"
                + "       tbUserInfo.IsTechUser,"

                + "       tbUserInfo.SpecialityName,"
                + "       tbUserInfo.SpecialityName2,"
                + "       tbUserInfo.SpecialityName3, "

                + "       tbUserInfo.finishschool,"
                + "       tbUserInfo.GraduateDate,"
                + "       tbUserInfo.learnspeciality,"
                + "       tbUserInfo.Degree,"
                + "       tbUserInfo.TechTitleNum,"
                + "       tbUserInfo.WorkThingNum,"
                + "       tbUserInfo.sex,"
                + "       tbUserInfo.EDULEVELNUM,"
                + "       tbUserInfo.memo,"
                + "       tbUserInfo.IDCard,"
                + "       tbUserInfo.PassNo,"
                + "       tbeduleveldic.edulevelname,"
                + "       tbsexdic.sexName,"

                + "       tbdepart.departname,"
                + "       tbDutyDic.dutyName,"
                + "       tbTechTitleDic.TechTitleName,"
                + "       ({1}-year(tbUserInfo.birthday))           as age,"
                + "       tbUserInfo.birthday,"
                + "       ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear "
                + "  from (((((tbUserInfo"
                + "  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum)"
                + "  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum)"
                + "  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum)"
                + "  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum)"
                + "  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM)"
                + "  where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and "

                + "tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') "
                + " and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and Mid(tbUserInfo.techtitlenum,3,3)='3')  "
                + "  or tbUserInfo.UserNum in (select UserNum from tbregthing where Mid(REGENGINEERTYPENUM,3,3)='1') "
                + " or Mid(tbUserInfo.TechtitleNum,3,3) in ('1','2')"
                + ")))) "

                + " and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL "
                + " and {1}-year(tbUserInfo.birthday)<=60 "
                + " order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";

                // IIf stands in for the CASE expressions of the other forms. The per-row loop
                // after the fill overwrites both columns regardless.
                strUserSQL2 = " select tbUserInfo.UserNum,"
                + "       tbUserInfo.UserName,"
                       + "       tbUserInfo.sex,"

                + "       tbUserInfo.SpecialityName,"
                + "       tbUserInfo.SpecialityName2,"
                + "       tbUserInfo.SpecialityName3, "
                + "       tbUserInfo.IDCard,"
                + "       tbUserInfo.PassNo,"
                + "       tbUserInfo.WorkThingNum,"
                + "       tbUserInfo.Birthday,"
                + "       tbUserInfo.memo,"

                + "       tbRegThing.RegSealNum,"
                + "       tbRegThing.RegCertNum,"
                + "       tbRegThing.REGSPECIALTYNUM,"
                + "       tbRegThing.COPYREGSPECIALTYNUM,"
                + "       tbRegThing.RegLevel,"

                + "       tbRegEngineerTypeDic.RegEngineerTypeName,"
                               + "       tbRegEngineerTypeDic.RegEngineerTypeNum as RR,"
                  + "       TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME,"

                + "       tbsexdic.sexName,"
                + "       tbRegEngineerTypeDic.RegEngineerTypeNum,"
                + " IIf(tbUserInfo.NowEngageEDate is null, 0, 1) as IsRetire,"
                + " IIf(tbUserInfo.NowEngageEDate is null, '否', '是') as IsEDate,"
                + " {3}-year(tbUserInfo.birthday) as age"
                + "  from ((((tbUserInfo"
                + "  left join "
                + "            tbsexdic                 tbsexdic                  "
                + "            on tbsexdic.sexNum               = tbUserInfo.sex)"
                + "  left join tbRegThing                tbRegThing           "
                + "            on tbRegThing.UserNum            = tbUserInfo.UserNum)"
                + "  left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC"
                + "            on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM)"
                + "  left join tbRegEngineerTypeDic      tbRegEngineerTypeDic     "
                + "            on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum)"
                + "  where tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{2}' " //{2}
                + " and (tbUserInfo.NowEngageEDate is NULL " //{2}
                + "     or  tbUserInfo.NowEngageEDate>='{2}') and tbUserInfo.birthday is not null " //{2}
                + " and tbUserInfo.UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum<>'600' {0}) {1}";

            }

            //新疆单独修改
            string strCorpSQL32 = ""
                 + "select * from tbCorpCertInfo ";
            // Corporate basic info with lookup names for state, principal unit and economic type;
            // the left joins keep a corporation row whose codes have no dictionary match. Besides
            // A.*, several columns are repeated under other names, for example CoprCMan also
            // appears as CorpCMan and OfficePhone as LinkPhone.
            string strCorpSQL31 = ""
                + "select A.*,A.CoprCMan as CorpCMan,A.CorpDManDuty as CorpCManDuty,A.CorpMainTechTitle as CorpCManTitleName,A.OfficePhone as LinkPhone,A.LegalManTechTitle as LegalManTitleName,B.StateName,C.PrincipalUnitName,D.EconTypeName "
                + "  from tbCorpBasicInfo A "
                + "  left join tbStateDic B on A.StateNum=B.StateNum "
                + "  left join tbPrincipalUnitDic C on A.PrincipalUnitNum=C.PrincipalUnitNum "
                + "  left join tbEconTypeDic D on A.EconTypeNum=D.EconTypeNum";

            // InitConnection must assign strErrMsg as an out argument. Returning before the try
            // means the finally block does not run for this exit.
            if (!m_UserInfo.InitConnection(out strErrMsg)) { return null; }

            try
            {
                // One command and one adapter serve every read below. Each fill replaces
                // adapter.SelectCommand.CommandText and loads a named table, and the scalar counts
                // near the end run on comm directly.
                comm = m_UserInfo.CreateCommand();
                dataSet = new System.Data.DataSet();
                adapter = m_UserInfo.CreateDataAdapter(comm);


                // Today's date text and the current year are written into the SQL text itself
                // rather than passed as parameters.
                adapter.SelectCommand.CommandText = string.Format(strUserSQL1,
                       System.DateTime.Now.ToString("yyyy-MM-dd"),
                       System.DateTime.Now.Year);
                m_UserInfo.DataAdapterFill(adapter, dataSet, "tbUserInfo1");
                // The argument order matches strUserSQL2's slots: strWhere into the subquery,
                // strWhere2 after it, then today and the year. The dialect chosen for strWhere2
                // must match the one chosen for strUserSQL2, which both branch on the same
                // DataType.
                adapter.SelectCommand.CommandText = string.Format(strUserSQL2, strWhere, strWhere2, System.DateTime.Now.ToString("yyyy-MM-dd"), System.DateTime.Now.Year);
                m_UserInfo.DataAdapterFill(adapter, dataSet, "tbUserInfo2");

                // Replaces the query's IsRetire with an age rule. It starts at 0 and becomes 1
                // when sex is "1" and age is over 55, or sex is "0" and age is over 60; a null age
                // or any other sex value keeps 0. For example, sex "1" at age 57 gives 1, while
                // sex "0" at age 57 gives 0. int.Parse throws on age text that is not a plain
                // integer, which ends the whole call through the catch.
                foreach (System.Data.DataRow dr in dataSet.Tables["tbUserInfo2"].Rows)
                {
                    dr["IsRetire"] = 0;
                    if (dr["age"] != System.DBNull.Value)
                    {
                        if (dr["sex"].ToString() == "1" && int.Parse(dr["age"].ToString()) > 55)
                            dr["IsRetire"] = 1;
                        else if (dr["sex"].ToString() == "0" && int.Parse(dr["age"].ToString()) > 60)
                            dr["IsRetire"] = 1;
                    }
                    // IsEDate mirrors IsRetire as '是' (yes) for 1 and '否' (no) for 0, so the two
                    // columns always agree after this loop.
                    dr["IsEDate"] = dr["IsRetire"].ToString() == "0" ? "否" : "是";
                }

                //新疆单独添加
                ReadProjectEquipInfoDataSet_XinJiang(adapter, ref dataSet);

                // These columns are added after ReadProjectEquipInfoDataSet_XinJiang has run with
                // the shared adapter and received the set by reference, so they go onto whatever
                // set it left in dataSet. Existing rows hold DBNull in IsSelected, not false.
                dataSet.Tables["tbUserInfo1"].Columns.Add("IsSelected", typeof(bool));
                dataSet.Tables["tbUserInfo2"].Columns.Add("IsSelected", typeof(bool));

                // tbCorpBasicInfo and the unfiltered tbCorpCertInfo go into the returned set. The
                // filtered certificate data used to build the scope text is loaded into dsLocal
                // below.
                adapter.SelectCommand.CommandText = strCorpSQL31;
                m_UserInfo.DataAdapterFill(adapter, dataSet, "tbCorpBasicInfo");
                adapter.SelectCommand.CommandText = strCorpSQL32;
                m_UserInfo.DataAdapterFill(adapter, dataSet, "tbCorpCertInfo");

                //2008/3/18新增资质类别范围合并
                dataSet.Tables["tbCorpBasicInfo"].Columns.Add("CertTradeRange", typeof(string));

                // Working set for the CertTradeRange text. It holds certificates whose CertTypeNum
                // is not '901' and their trade lines, and it is not added to the result.
                System.Data.DataSet dsLocal = new System.Data.DataSet();

                // Each certificate row carries its level name. Ordering by CertTypeNum groups
                // certificates of one type, and the sections below print them in that order.
                adapter.SelectCommand.CommandText = "select tbCorpCertInfo.*,tbCertTitleLevelDic.TitleLevelName "
                    + " from tbCorpCertInfo tbCorpCertInfo left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel = tbCorpCertInfo.TitleLevel"
                    + " where tbCorpCertInfo.CertTypeNum<>'901' order by tbCorpCertInfo.CertTypeNum";
                m_UserInfo.DataAdapterFill(adapter, dsLocal, "tbCorpCertInfo");

                // Trade lines of those same non-'901' certificates, each with trade type, bound
                // and level names. The bound join matches on both trade type and bound number.
                // Sorting keeps each certificate's lines together, with the primary trade first.
                adapter.SelectCommand.CommandText = "select tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName "
                    + " from tbCertListInfo tbCertListInfo left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum           = tbCertListInfo.TradeTypeNum"
                    + "                                    left join tbTradeTypeBoundDic on (tbTradeTypeDic.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum and tbTradeTypeBoundDic.TradeBoundNum = tbCertListInfo.TradeBoundNum)"
                    + "                                    left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel        = tbCertListInfo.TitleLevelNum"
                    + " where tbCertListInfo.certnum in (select certnum from tbCorpCertInfo where CertTypeNum<>'901') "
                    + " order by tbCertListInfo.CertNum,tbCertListInfo.IsPriTrade desc,tbCertTitleLevelDic.TitleLevel";
                m_UserInfo.DataAdapterFill(adapter, dsLocal, "tbCertListInfo");

                // Gathers the CertNum of every trade line whose TradeTypeNum is one of the listed
                // codes. Those certificates move from the design section to the special design
                // section below.
                string strCertNumTemp = "";
                System.Data.DataRow[] drsTemp = dsLocal.Tables["tbCertListInfo"].Select("TradeTypeNum in ('351','352','353','354','355','356','359','941','942','943','944','945','946','947','948','949')");
                if (drsTemp != null && drsTemp.Length > 0)
                {
                    for (int i = 0; i < drsTemp.Length; i++)
                    {
                        strCertNumTemp += drsTemp[i]["CertNum"].ToString() + ",";
                    }
                }
                // Drops the trailing comma and wraps the list for an IN filter: lines from
                // certificates 5 and 7 build "5,7," and become "(5,7)". A certificate with several
                // matching lines repeats in the list, which IN tolerates. With no matches the
                // string stays empty and the filters below take their other branch.
                if (strCertNumTemp.Trim() != "") strCertNumTemp = "(" + strCertNumTemp.Substring(0, strCertNumTemp.Length - 1) + ")";

                // strTemp gathers four sections in fixed order: survey (200), design (300),
                // special design (300 with a listed trade) and other. Each section ends with a
                // blank line, and its heading is written even when it has no certificates.
                string strTradeRangeInfo = "";
                string strTradeTypeInfo = "";
                string strTemp = "";
                strTradeTypeInfo = "工程勘察：";
                // Each certificate adds "（code）", the description built from its trade lines, and
                // "（有效期至date）" (valid until) when CertEffectDate is set. Entries follow one
                // another with no separator. The cast needs CertEffectDate to come back as a
                // DateTime value.
                System.Data.DataRow[] drs = dsLocal.Tables["tbCorpCertInfo"].Select("CertTypeNum='200'");
                foreach (System.Data.DataRow dr in drs)
                {
                    System.Data.DataRow drCert = dr;
                    strTradeRangeInfo = "（" + drCert["CertCode"].ToString() + "）";
                    strTradeRangeInfo += ReadCertPrintDescriptionForShow(drCert["CertTypeNum"].ToString(), drCert["CertNum"].ToString(), dsLocal.Tables["tbCertListInfo"]);
                    if (drCert["CertEffectDate"] != System.DBNull.Value)
                        strTradeRangeInfo += "（有效期至" + ((System.DateTime)drCert["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";
                    strTradeTypeInfo += strTradeRangeInfo;
                }
                strTemp += strTradeTypeInfo + "\r\n\r\n";

                strTradeRangeInfo = "";
                strTradeTypeInfo = "工程设计：";
                // Design certificates that carry any collected trade type are left out here, so
                // they are listed only under the special design heading.
                if (strCertNumTemp.Trim() != "")
                    drs = dsLocal.Tables["tbCorpCertInfo"].Select("CertTypeNum='300' and CertNum not in " + strCertNumTemp);
                else
                    drs = dsLocal.Tables["tbCorpCertInfo"].Select("CertTypeNum='300'");
                foreach (System.Data.DataRow dr in drs)
                {
                    System.Data.DataRow drCert = dr;
                    strTradeRangeInfo = "（" + drCert["CertCode"].ToString() + "）";
                    strTradeRangeInfo += ReadCertPrintDescriptionForShow(drCert["CertTypeNum"].ToString(), drCert["CertNum"].ToString(), dsLocal.Tables["tbCertListInfo"]);
                    if (drCert["CertEffectDate"] != System.DBNull.Value)
                        strTradeRangeInfo += "（有效期至" + ((System.DateTime)drCert["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";
                    strTradeTypeInfo += strTradeRangeInfo;
                }
                strTemp += strTradeTypeInfo + "\r\n\r\n";

                strTradeRangeInfo = "";
                strTradeTypeInfo = "专项工程设计：";
                // Without collected numbers the special section keeps only its heading, since
                // every type-300 certificate was already listed under design.
                if (strCertNumTemp.Trim() != "")
                {
                    drs = dsLocal.Tables["tbCorpCertInfo"].Select("CertTypeNum='300' and CertNum in " + strCertNumTemp);
                    foreach (System.Data.DataRow dr in drs)
                    {
                        System.Data.DataRow drCert = dr;
                        strTradeRangeInfo = "（" + drCert["CertCode"].ToString() + "）";
                        strTradeRangeInfo += ReadCertPrintDescriptionForShow(drCert["CertTypeNum"].ToString(), drCert["CertNum"].ToString(), dsLocal.Tables["tbCertListInfo"]);
                        if (drCert["CertEffectDate"] != System.DBNull.Value)
                            strTradeRangeInfo += "（有效期至" + ((System.DateTime)drCert["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";
                        strTradeTypeInfo += strTradeRangeInfo;
                    }
                }
                strTemp += strTradeTypeInfo + "\r\n\r\n";

                strTradeRangeInfo = "";
                strTradeTypeInfo = "其他：";
                // Takes everything that is neither 200 nor 300. '901' certificates never reach
                // here because dsLocal's query already excludes them.
                drs = dsLocal.Tables["tbCorpCertInfo"].Select("CertTypeNum<>'200' and CertTypeNum<>'300'");
                foreach (System.Data.DataRow dr in drs)
                {
                    System.Data.DataRow drCert = dr;
                    strTradeRangeInfo = "（" + drCert["CertCode"].ToString() + "）";
                    strTradeRangeInfo += ReadCertPrintDescriptionForShow(drCert["CertTypeNum"].ToString(), drCert["CertNum"].ToString(), dsLocal.Tables["tbCertListInfo"]);
                    if (drCert["CertEffectDate"] != System.DBNull.Value)
                        strTradeRangeInfo += "（有效期至" + ((System.DateTime)drCert["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";
                    strTradeTypeInfo += strTradeRangeInfo;
                }
                strTemp += strTradeTypeInfo + "\r\n\r\n";

                // Only the first basic-info row receives the text and, below, the counts. An empty
                // tbCorpBasicInfo makes Rows[0] throw, which the catch turns into a null result.
                dataSet.Tables["tbCorpBasicInfo"].Rows[0].BeginEdit();
                dataSet.Tables["tbCorpBasicInfo"].Rows[0]["CertTradeRange"] = strTemp;
                dataSet.Tables["tbCorpBasicInfo"].Rows[0].EndEdit();

                // Count columns start as DBNull and keep it whenever a count query yields null or
                // DBNull.
                dataSet.Tables["tbCorpBasicInfo"].Columns.Add("TechManTotle", typeof(int));
                dataSet.Tables["tbCorpBasicInfo"].Columns.Add("TechManHighEngineer", typeof(int));
                dataSet.Tables["tbCorpBasicInfo"].Columns.Add("TechManEngineer", typeof(int));
                dataSet.Tables["tbCorpBasicInfo"].Columns.Add("TechManAssistEngineer", typeof(int));
                dataSet.Tables["tbCorpBasicInfo"].Columns.Add("TechManElse", typeof(int));
                dataSet.Tables["tbCorpBasicInfo"].Columns.Add("AArchitect", typeof(int));
                dataSet.Tables["tbCorpBasicInfo"].Columns.Add("BArchitect", typeof(int));
                dataSet.Tables["tbCorpBasicInfo"].Columns.Add("AStruct", typeof(int));
                dataSet.Tables["tbCorpBasicInfo"].Columns.Add("BStruct", typeof(int));
                dataSet.Tables["tbCorpBasicInfo"].Columns.Add("YanTuEngineer", typeof(int));
                dataSet.Tables["tbCorpBasicInfo"].Columns.Add("Equip1", typeof(int));
                dataSet.Tables["tbCorpBasicInfo"].Columns.Add("Equip2", typeof(int));
                dataSet.Tables["tbCorpBasicInfo"].Columns.Add("Equip3", typeof(int));
                dataSet.Tables["tbCorpBasicInfo"].Columns.Add("Elec1", typeof(int));
                dataSet.Tables["tbCorpBasicInfo"].Columns.Add("Elec2", typeof(int));
                dataSet.Tables["tbCorpBasicInfo"].Columns.Add("Chemical", typeof(int));

                dataSet.Tables["tbCorpBasicInfo"].Rows[0].BeginEdit();
                System.Data.DataRow drCorp = dataSet.Tables["tbCorpBasicInfo"].Rows[0];
                // Clears any parameters left on comm so each count runs as plain text.
                // ExecuteScalar returns the first column of the first row, here the Count(*).
                comm.Parameters.Clear();
                object objTemp = null;
                // Base population for the title counts: a non-null TechTitleNum, WorkThingNum
                // 001–003, and an engagement period covering today with both ends inclusive. The
                // next four counts share this filter and split it by code '012', '013', '014' and
                // all others, so together they add up to TechManTotle.
                comm.CommandText = string.Format("select Count(*) from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}')", System.DateTime.Now.ToString("yyyy-MM-dd"));
                objTemp = comm.ExecuteScalar();
                if (objTemp != null && objTemp != System.DBNull.Value) drCorp["TechManTotle"] = int.Parse(objTemp.ToString());

                // The SQLite form only swaps SubString for SubStr, and the Access form for Mid.
                // All keep the exact-code test on TechTitleNum.
                comm.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and SubString(TechTitleNum,3,1) in ('1','2') and TechTitleNum='012'", System.DateTime.Now.ToString("yyyy-MM-dd"));
                if (m_UserInfo.DataType == DatabaseType.SQLite) comm.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and SubStr(TechTitleNum,3,1) in ('1','2') and TechTitleNum='012'", System.DateTime.Now.ToString("yyyy-MM-dd"));
                if (m_UserInfo.DataType == DatabaseType.Access) comm.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and Mid(TechTitleNum,3,1) in ('1','2') and TechTitleNum='012'", System.DateTime.Now.ToString("yyyy-MM-dd"));
                // For '012' the third character is '2', which is in ('1','2'), so the substring
                // test never drops a row the equality keeps.
                objTemp = comm.ExecuteScalar();
                if (objTemp != null && objTemp != System.DBNull.Value) drCorp["TechManHighEngineer"] = int.Parse(objTemp.ToString());

                // Narrows the base population to code '013', whose third character '3' matches the
                // substring test.
                comm.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and SubString(TechTitleNum,3,1)='3' and TechTitleNum='013'", System.DateTime.Now.ToString("yyyy-MM-dd"));
                if (m_UserInfo.DataType == DatabaseType.SQLite) comm.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and SubStr(TechTitleNum,3,1)='3' and TechTitleNum='013'", System.DateTime.Now.ToString("yyyy-MM-dd"));
                if (m_UserInfo.DataType == DatabaseType.Access) comm.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and Mid(TechTitleNum,3,1)='3' and TechTitleNum='013'", System.DateTime.Now.ToString("yyyy-MM-dd"));
                objTemp = comm.ExecuteScalar();
                if (objTemp != null && objTemp != System.DBNull.Value) drCorp["TechManEngineer"] = int.Parse(objTemp.ToString());

                // Narrows the base population to code '014', whose third character '4' is in
                // ('4','5').
                comm.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and SubString(TechTitleNum,3,1) in ('4','5') and TechTitleNum='014'", System.DateTime.Now.ToString("yyyy-MM-dd"));
                if (m_UserInfo.DataType == DatabaseType.SQLite) comm.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and SubStr(TechTitleNum,3,1) in ('4','5') and TechTitleNum='014'", System.DateTime.Now.ToString("yyyy-MM-dd"));
                if (m_UserInfo.DataType == DatabaseType.Access) comm.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and Mid(TechTitleNum,3,1) in ('4','5') and TechTitleNum='014'", System.DateTime.Now.ToString("yyyy-MM-dd"));
                objTemp = comm.ExecuteScalar();
                if (objTemp != null && objTemp != System.DBNull.Value) drCorp["TechManAssistEngineer"] = int.Parse(objTemp.ToString());

                // Counts every non-null code other than the three above. No substring function is
                // used, so the SQLite line repeats the default text and Access needs no variant.
                comm.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and TechTitleNum not in ('012','013','014')", System.DateTime.Now.ToString("yyyy-MM-dd"));
                if (m_UserInfo.DataType == DatabaseType.SQLite) comm.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and TechTitleNum not in ('012','013','014')", System.DateTime.Now.ToString("yyyy-MM-dd"));
                objTemp = comm.ExecuteScalar();
                if (objTemp != null && objTemp != System.DBNull.Value) drCorp["TechManElse"] = int.Parse(objTemp.ToString());

                // Registration counts join tbRegThing and count joined rows, so a person with two
                // valid registrations of one type counts twice. Here the engagement end must be
                // strictly after today, unlike the title counts, so someone whose engagement ends
                // today is left out. The registration must have no AvailabilityDate or one on or
                // after today, and no age limit applies, unlike tbUserInfo2.
                comm.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='011' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", System.DateTime.Now.ToString("yyyy-MM-dd"));
                objTemp = comm.ExecuteScalar();
                if (objTemp != null && objTemp != System.DBNull.Value) drCorp["AArchitect"] = int.Parse(objTemp.ToString());

                // Same filter as AArchitect with type '012', stored in BArchitect.
                comm.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='012' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", System.DateTime.Now.ToString("yyyy-MM-dd"));
                objTemp = comm.ExecuteScalar();
                if (objTemp != null && objTemp != System.DBNull.Value) drCorp["BArchitect"] = int.Parse(objTemp.ToString());

                // Same filter with type '021', stored in AStruct.
                comm.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='021' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", System.DateTime.Now.ToString("yyyy-MM-dd"));
                objTemp = comm.ExecuteScalar();
                if (objTemp != null && objTemp != System.DBNull.Value) drCorp["AStruct"] = int.Parse(objTemp.ToString());

                // Same filter with type '022', stored in BStruct.
                comm.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='022' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", System.DateTime.Now.ToString("yyyy-MM-dd"));
                objTemp = comm.ExecuteScalar();
                if (objTemp != null && objTemp != System.DBNull.Value) drCorp["BStruct"] = int.Parse(objTemp.ToString());

                // Same filter with type '030', stored in YanTuEngineer.
                comm.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='030' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", System.DateTime.Now.ToString("yyyy-MM-dd"));
                objTemp = comm.ExecuteScalar();
                if (objTemp != null && objTemp != System.DBNull.Value) drCorp["YanTuEngineer"] = int.Parse(objTemp.ToString());

                //设备
                comm.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='524' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", System.DateTime.Now.ToString("yyyy-MM-dd"));
                // The equipment codes map in descending order: '524' to Equip1, '523' to Equip2
                // and '522' to Equip3. Code and column are tied only by these lines, so a change
                // must keep each pair together.
                objTemp = comm.ExecuteScalar();
                if (objTemp != null && objTemp != System.DBNull.Value) drCorp["Equip1"] = int.Parse(objTemp.ToString());

                comm.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='523' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", System.DateTime.Now.ToString("yyyy-MM-dd"));
                objTemp = comm.ExecuteScalar();
                if (objTemp != null && objTemp != System.DBNull.Value) drCorp["Equip2"] = int.Parse(objTemp.ToString());

                comm.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='522' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", System.DateTime.Now.ToString("yyyy-MM-dd"));
                objTemp = comm.ExecuteScalar();
                if (objTemp != null && objTemp != System.DBNull.Value) drCorp["Equip3"] = int.Parse(objTemp.ToString());

                // The electrical pair maps '520' to Elec1 and '521' to Elec2.
                comm.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='520' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", System.DateTime.Now.ToString("yyyy-MM-dd"));
                objTemp = comm.ExecuteScalar();
                if (objTemp != null && objTemp != System.DBNull.Value) drCorp["Elec1"] = int.Parse(objTemp.ToString());

                comm.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='521' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", System.DateTime.Now.ToString("yyyy-MM-dd"));
                objTemp = comm.ExecuteScalar();
                if (objTemp != null && objTemp != System.DBNull.Value) drCorp["Elec2"] = int.Parse(objTemp.ToString());

                // Type '061' fills Chemical, the last count column added above.
                comm.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='061' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", System.DateTime.Now.ToString("yyyy-MM-dd"));
                objTemp = comm.ExecuteScalar();
                if (objTemp != null && objTemp != System.DBNull.Value) drCorp["Chemical"] = int.Parse(objTemp.ToString());
                // Closes the edit opened before the counts, committing all count values on the
                // first basic-info row together.
                dataSet.Tables["tbCorpBasicInfo"].Rows[0].EndEdit();



                // The finally block still runs after this return value has been taken.
                return dataSet;
            }
            catch (System.Exception error)
            {
                // Only the message survives. Whatever was filled before the failure is dropped and
                // the caller gets null.
                strErrMsg = error.Message;
                return null;
            }
            finally
            {
                // Runs on success and failure alike, releasing the command, the adapter and the
                // connection opened by InitConnection.
                if (dataSet != null)
                    dataSet.Dispose();
                if (comm != null)
                    comm.Dispose();

                comm = null;
                dataSet = null;
                // adapter may still be null here if CreateCommand or CreateDataAdapter threw
                // before it was assigned.
                m_UserInfo.CloseDbDataAdapter(adapter);
                m_UserInfo.CloseConnection();
                adapter = null;
            }

        }
    }
}
