/*
 * Collects staff qualification data into one DataSet for checking and export, using the shared
 * m_UserInfo connection for every query. The public method first picks query text for the current
 * database type: a default form, a SQLite form with strftime and substr, and an Access form with
 * parenthesised joins, Mid and IIf. It then opens the connection and fills the staff and engineer
 * tables through one adapter. It passes that adapter to the private helper, which fills the
 * project, equipment and award tables on the same open connection. After the fills it recomputes
 * the engineers' retirement flags, adds IsSelected columns and splits multi-speciality staff into
 * one row per speciality.
 */
using System;
using System.Data;
using System.Windows.Forms;


namespace Epdm.OperationLogic
{
    public partial class CheckAptitude_Class
    {
        #region 查询资质信息并导出

        /// <summary>
        /// Builds the qualification DataSet: tbUserInfo1 holds eligible technical staff,
        /// tbUserInfo2 holds registered engineers, and tbOp, tbEquipInfo and tbPriseInfo come from
        /// the helper. On any failure it returns null and puts the message in strErrMsg.
        /// </summary>
        public DataSet ReadAptitudeUserInfoDataSet_CheckAptitude(out string strErrMsg)
        {
            // The out parameter must be assigned before any return, and success leaves it empty.
            // Every failure path then overwrites it with a message.
            strErrMsg = "";
            // These locals are declared outside the try so the finally block can release whichever
            // of them were created before a failure.
            BelralinCommand command = null;
            BelralinDataAdapter da = null;
            DataSet ds = null;
            string cname = "";

            string SQLite1 = string.Format("and {0}-year(tbUserInfo.birthday)<=60 and (AvailabilityDate  is NULL or  AvailabilityDate >='{1}')", System.DateTime.Now.Year, System.DateTime.Now.ToString("yyyy-MM-dd"));
            string SQLite2 = " and RegEngineerTypeNum in ('201','231','232')";
            string SQLite3 = string.Format(" and {0}-year(tbUserInfo.birthday)<=60 and (AvailabilityDate  is NULL or  AvailabilityDate >='{1}')", System.DateTime.Now.Year, System.DateTime.Now.ToString("yyyy-MM-dd"));
            
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                SQLite1 = string.Format("and {0} -strftime('%Y',tbUserInfo.birthday)<=60 and (AvailabilityDate  is NULL or  AvailabilityDate >='{1}')", System.DateTime.Now.Year, System.DateTime.Now.ToString("yyyy-MM-dd"));
                SQLite3 = string.Format(" and {0}-strftime('%Y',tbUserInfo.birthday)<=60 and (AvailabilityDate  is NULL or  AvailabilityDate >='{1}')", System.DateTime.Now.Year, System.DateTime.Now.ToString("yyyy-MM-dd"));
            }
            else if (m_UserInfo.DataType == DatabaseType.Access)
            {
                SQLite1 = string.Format(" and {0}-year(tbUserInfo.birthday)<=60 and (AvailabilityDate  is NULL or  AvailabilityDate >=#{1}#)", System.DateTime.Now.Year, System.DateTime.Now.ToString("yyyy-MM-dd"));
                SQLite3 = string.Format(" and {0}-year(tbUserInfo.birthday)<=60 and (AvailabilityDate  is NULL or  AvailabilityDate >=#{1}#)", System.DateTime.Now.Year, System.DateTime.Now.ToString("yyyy-MM-dd"));
            }
            // Age is the current year minus the birth year, with no day or month check. Someone
            // born in December 1964 counts as 60 in 2024 and passes the <=60 test. workyear
            // subtracts NOWSPECIALITYBDATE directly from the year, so that column is treated as a
            // year number; 2024 - 2010 gives 14.
            string user_SOUCESTRING1 = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3," +
                " tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum," +
                                              "tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname," +
                                              " tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName," +
                                              " ({1}-year(tbUserInfo.birthday))           as age,({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear " +
                                              " from tbUserInfo tbUserInfo left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum" +
                                              " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum" +
                                              " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum" +
                                              " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum" +
                                              " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM" +
                                              " where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') " +
                                              "and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' " +
                                              "and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')" +
                                              "and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substring(tbUserInfo.techtitlenum,3,3)='3')" +
                                              "  or tbUserInfo.UserNum in (select UserNum from tbregthing where substring(REGENGINEERTYPENUM,3,3)='1') " +
                                              " or substring(tbUserInfo.TechtitleNum,3,3) in ('1','2'))))) " +
                                              " and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL " +
                                              " and {1}-year(tbUserInfo.birthday)<=60" +
                                              " order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";

            // Each staff query holds two placeholders that are filled just before it runs: {0}
            // gets today's date as yyyy-MM-dd and {1} gets the current year, so on 2024-03-15 the
            // filter reads NowEngageDate<='2024-03-15' and the age is 2024 minus the birth year. A
            // row with IsTechUser=1 passes without the engagement-date, work-type or title checks.
            // Every row must still have WorkThingNum other than '008', a non-null
            // NOWSPECIALITYBDATE and an age of 60 or less.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // SQLite has no year() or substring(), so strftime('%Y', ...) and substr are used.
                // Otherwise the selected columns and filters match the default query.
                user_SOUCESTRING1 = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3," +
                                              " tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum," +
                                              "tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname," +
                                              " tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName," +
                                              " ({1}-strftime('%Y',tbUserInfo.birthday))           as age,({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear " +
                                              " from tbUserInfo tbUserInfo left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum" +
                                              " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum" +
                                              " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum" +
                                              " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum" +
                                              " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM" +
                                              " where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') " +
                                              "and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' " +
                                              "and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')" +
                                              "and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substr(tbUserInfo.techtitlenum,3,3)='3')" +
                                              "  or tbUserInfo.UserNum in (select UserNum from tbregthing where substr(REGENGINEERTYPENUM,3,1)='1') " +
                                              " or substr(tbUserInfo.TechtitleNum,3,1) in ('1','2'))))) " +
                                              " and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL " +
                                              " and {1}-strftime('%Y',tbUserInfo.birthday)<=60" +
                                              " order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            }

            // The left join to tbRegThing gives one row per registration, so an engineer with
            // several certificates appears several times. The subquery only requires at least one
            // registration whose type is not '600', so rows for '600' registrations of the same
            // person can still come through.
            string user_SOUCESTRING2 = " select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3," +
                                       " tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo, " +
                                       " tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,tbRegThing.RegLevel," +
                                       " tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME," +
                                       " tbsexdic.sexName,tbRegEngineerTypeDic.RegEngineerTypeNum," +
                                       " case when tbUserInfo.NowEngageEDate is null then 0 else 1 end IsRetire,"+
                                       " case when tbUserInfo.NowEngageEDate is null then '否' else '是' end IsEDate," +
                                       " {1}-year(tbUserInfo.birthday) as age " +
                                       " from tbUserInfo tbUserInfo " +
                                       " left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex" +
                                       " left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum" +
                                       " left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM" +
                                       " left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum" +
                                       " where tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' " +
                                       " and (tbUserInfo.NowEngageEDate is NULL     or  tbUserInfo.NowEngageEDate>='{0}') and tbUserInfo.birthday is not null " +
                                       " and tbUserInfo.UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum<>'600' ) ";
            // This is the SQLite form of the engineer query. Only the age expression changes, to
            // strftime.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // Because the subquery keeps only people with at least one tbRegThing row, the
                // left join to tbRegThing always finds a registration for every person kept. A
                // person is kept only if their engagement started on or before today, has not
                // ended before today, and their birthday is set.
                user_SOUCESTRING2 = " select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3," +
                                    " tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo, " +
                                    " tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,tbRegThing.RegLevel," +
                                    " tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME," +
                                    " tbsexdic.sexName,tbRegEngineerTypeDic.RegEngineerTypeNum," +
                                    " case when tbUserInfo.NowEngageEDate is null then 0 else 1 end IsRetire," +
                                    " case when tbUserInfo.NowEngageEDate is null then '否' else '是' end IsEDate," +
                                    " {1}-strftime('%Y',tbUserInfo.birthday) as age " +
                                    " from tbUserInfo tbUserInfo " +
                                    " left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex" +
                                    " left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum" +
                                    " left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM" +
                                    " left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum" +
                                    " where tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' " +
                                    " and (tbUserInfo.NowEngageEDate is NULL     or  tbUserInfo.NowEngageEDate>='{0}') and tbUserInfo.birthday is not null " +
                                    " and tbUserInfo.UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum<>'600' ) ";
            }

            string user_SOUCESTRING3 = "select tbUserInfo.IDTypeNum,tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3," +
                                       "tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo," +
                                       "cast(tbUserInfo.UserNum*100+Cast(tbRegThing.RegEngineerTypeNum as Integer) as Integer) as iKey," +
                                       "year(getdate())-year(tbUserInfo.birthday) as age," +
                                       "tbRegEngineerTypeDic.RegEngineerTypeNum, tbRegEngineerTypeDic.RegEngineerTypeName,tbRegThing.RegSealNum" +
                                       ",tbRegEngineerTypeDic.RegEngineerTypeNum as RR,tbRegThing.REGCERTNUM,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM," +
                                       "TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME,tbsexdic.sexName," +
                                       "case when tbUserInfo.NowEngageEDate is null then '否' else '是' end IsEDate " +
                                                          "from tbUserInfo tbUserInfo " +
                                                          "left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex " +
                                                          "left join tbRegThing                tbRegThing                on tbUserInfo.UserNum            = tbRegThing.UserNum" +
                                                          " left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM" +
                                                          " left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum" +
                                                          " where tbUserInfo.birthday is not null and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{2}' " +
                                                          "AND (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{2}') " +
                                                          " and tbUserInfo.UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum<>'600' {0}) {1}";
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                user_SOUCESTRING3 = "select tbUserInfo.IDTypeNum,tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3," +
                                           "tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo," +
                                           "cast(tbUserInfo.UserNum*100+Cast(tbRegThing.RegEngineerTypeNum as Integer) as Integer) as iKey," +
                                           "{3}-strftime('%Y',tbUserInfo.birthday) as age," +
                                           "tbRegEngineerTypeDic.RegEngineerTypeNum, tbRegEngineerTypeDic.RegEngineerTypeName,tbRegThing.RegSealNum" +
                                           ",tbRegEngineerTypeDic.RegEngineerTypeNum as RR,tbRegThing.REGCERTNUM,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM," +
                                           "TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME,tbsexdic.sexName," +
                                           "case when tbUserInfo.NowEngageEDate is null then '否' else '是' end IsEDate " +
                                                              "from tbUserInfo tbUserInfo " +
                                                              "left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex " +
                                                              "left join tbRegThing                tbRegThing                on tbUserInfo.UserNum            = tbRegThing.UserNum" +
                                                              " left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM" +
                                                              " left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum" +
                                                              " where tbUserInfo.birthday is not null and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{2}' " +
                                                              "AND (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{2}') " +
                                                              " and tbUserInfo.UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum<>'600' {0}) {1}";
            }

            // Access has no CASE or substring, so IIf and Mid stand in for them. The {0} and {1}
            // placeholders keep the same meaning, so the one Format call further down serves all
            // three database types.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                     // Access needs each extra join wrapped in nested parentheses. Without them
                     // the multi-join FROM clause is rejected.
                     user_SOUCESTRING1 = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3," +
                                              " tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum," +
                                              "tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname," +
                                              " tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName," +
                                              " ({1}-year(tbUserInfo.birthday))           as age,({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear " +
                                              " from (((((tbUserInfo  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum)" +
                                              " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum)" +
                                              " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum)" +
                                              " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum)" +
                                              " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM)" +
                                              " where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') " +
                                              "and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' " +
                                              "and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')" +
                                              "and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and Mid(tbUserInfo.techtitlenum,3,3)='3')" +
                                              "  or tbUserInfo.UserNum in (select UserNum from tbregthing where Mid(REGENGINEERTYPENUM,3,3)='1') " +
                                              " or Mid(tbUserInfo.TechtitleNum,3,3) in ('1','2'))))) " +
                                              " and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL " +
                                              " and {1}-year(tbUserInfo.birthday)<=60" +
                                              " order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";

                // These are the same columns and filters as the default engineer query, with the
                // Access parenthesised join form.
                user_SOUCESTRING2 = " select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3," +
                             " tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo, " +
                             " tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,tbRegThing.RegLevel," +
                             " tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME," +
                             " tbsexdic.sexName,tbRegEngineerTypeDic.RegEngineerTypeNum," +
                             " IIf(tbUserInfo.NowEngageEDate is null, 0, 1) as IsRetire," +
                             " IIf(tbUserInfo.NowEngageEDate is null, '否', '是') as IsEDate," +
                             " {1}-year(tbUserInfo.birthday) as age " +
                             " from ((((tbUserInfo  left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex)" +
                             " left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum)" +
                             " left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM)" +
                             " left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum)" +
                             " where tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' " +
                             " and (tbUserInfo.NowEngageEDate is NULL     or  tbUserInfo.NowEngageEDate>='{0}') and tbUserInfo.birthday is not null " +
                             " and tbUserInfo.UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum<>'600' ) ";
            }

            // If the connection cannot be opened, the error text comes back through strErrMsg and
            // no query runs.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;

            // The connection is already open here. Everything from command creation on sits inside
            // the try, so a failure at any step still reaches the finally block that closes the
            // connection.
            try
            {
                // The command is held in a local only so that the finally block can dispose it.
                // Queries run through the adapter's SelectCommand.
                command = m_UserInfo.CreateCommand();
                // All five tables go into this one DataSet. Each fill adds a table under the name
                // given to DataAdapterFill.
                ds = new DataSet();
                // One adapter serves every fill. Only its CommandText changes between queries, and
                // each result goes to its own table name.
                da = m_UserInfo.CreateDataAdapter(command);

                //填充报名信息
                da.SelectCommand.CommandText = string.Format(user_SOUCESTRING1, System.DateTime.Now.ToString("yyyy-MM-dd"), System.DateTime.Now.Year);
                // The name tbUserInfo1 is repeated in the speciality split loop and the IsSelected
                // step below, so renaming it here means renaming it there too.
                m_UserInfo.DataAdapterFill(da, ds, "tbUserInfo1");

                //填充报名注册信息
                da.SelectCommand.CommandText = string.Format(user_SOUCESTRING2,
                                                            System.DateTime.Now.ToString("yyyy-MM-dd"), System.DateTime.Now.Year);
                // Each row here is one registration, not one person. The loop below therefore sets
                // the flags per registration row, and since it uses only sex and age, all rows of
                // one person get the same result.
                m_UserInfo.DataAdapterFill(da, ds, "tbUserInfo2");
                // This pass runs before the IsSelected columns are added and before the helper
                // fills other tables, so it sees only the query's own columns.
                foreach (DataRow dr in ds.Tables["tbUserInfo2"].Rows)
                {
                    // IsRetire from the query reflects only whether NowEngageEDate is set. It is
                    // overwritten here by an age rule: sex "1" over 55, or sex "0" over 60, gives
                    // 1. Any other sex code, or a null age, leaves 0. For example, sex "1" aged 56
                    // gives 1, and aged 55 gives 0.
                    dr["IsRetire"] = 0;
                    // The threshold test is a strict greater-than. Sex "0" aged 61 gives 1, aged
                    // 60 gives 0.
                    if (dr["age"] != DBNull.Value)
                    {
                        // int.Parse throws if age is not integer text. The catch below then turns
                        // that into a null result with the message.
                        if (dr["sex"].ToString() == "1" && int.Parse(dr["age"].ToString()) > 55) dr["IsRetire"] = 1;
                        else if (dr["sex"].ToString() == "0" && int.Parse(dr["age"].ToString()) > 60) dr["IsRetire"] = 1;
                    }
                    // This must run after IsRetire is final, because IsEDate is its display form
                    // ("是" for 1, "否" for 0). The SQL-computed IsEDate is discarded.
                    dr["IsEDate"] = dr["IsRetire"].ToString() == "0" ? "否" : "是";
                }

                // This must run inside the try, before the finally block closes the adapter and
                // connection, because the helper reuses da.
                ReadAptitudeProjectEquipAwardInfoDataSet_CheckAptitude(da, ref ds);


                //增加tbUserInfo选中字段
                ds.Tables["tbUserInfo1"].Columns.Add("IsSelected", typeof(bool));
                // Both columns are added only after all fills and the IsRetire pass, so the
                // queries never have to supply them. A column added to a filled table starts as
                // DBNull in every existing row, not false, and the split copies below carry that
                // DBNull along.
                ds.Tables["tbUserInfo2"].Columns.Add("IsSelected", typeof(bool));

                //将tbuserinfo表中专业项为多项的行，并分开，命名为专业项
                DataRow dr1 = null;
                // This loop walks backwards so that inserting at index i pushes the current row to
                // i+1, and the loop never reaches the copies it has just added. For a row at 4
                // that has both extra specialities, the result is the SpecialityName3 copy at 4,
                // the SpecialityName2 copy at 5 and the original at 6. The next pass then handles
                // row 3.
                for (int i = ds.Tables["tbUserInfo1"].Rows.Count - 1; i >= 0; i--)
                {
                    // ToString on a DBNull value returns an empty string, so a null
                    // SpecialityName2 counts as no second speciality and no copy is made.
                    if (ds.Tables["tbUserInfo1"].Rows[i]["SpecialityName2"].ToString() != "")
                    {
                        // Each copy keeps every column of its source, including SpecialityName2
                        // and SpecialityName3. Only SpecialityName differs, so that one person
                        // gives one row per speciality.
                        dr1 = ds.Tables["tbUserInfo1"].NewRow();
                        // The new row comes from NewRow on the same table, so it has the same
                        // columns and can be filled column by column. The source row itself can't
                        // be inserted a second time.
                        foreach (DataColumn item in ds.Tables["tbUserInfo1"].Columns)
                        {
                            dr1[item] = ds.Tables["tbUserInfo1"].Rows[i][item];
                        }
                        // The copied SpecialityName is replaced, but SpecialityName2 and
                        // SpecialityName3 stay as they were, so a grid showing those columns shows
                        // the same extra specialities on every copy.
                        dr1["SpecialityName"] = ds.Tables["tbUserInfo1"].Rows[i]["SpecialityName2"];
                        // InsertAt puts the copy at position i and shifts the source down by one,
                        // so each person's copies end up before their original row.
                        ds.Tables["tbUserInfo1"].Rows.InsertAt(dr1, i);
                    }
                    // After the first insert, Rows[i] is the SpecialityName2 copy rather than the
                    // original. It carries the same SpecialityName3, so the copy taken here still
                    // gets the right third speciality.
                    if (ds.Tables["tbUserInfo1"].Rows[i]["SpecialityName3"].ToString() != "")
                    {
                        // If only SpecialityName3 is set, this is the only copy. For example, with
                        // SpecialityName2 empty and SpecialityName3 "X", the copy with
                        // SpecialityName "X" sits at i and the original moves to i+1.
                        dr1 = ds.Tables["tbUserInfo1"].NewRow();
                        foreach (DataColumn item in ds.Tables["tbUserInfo1"].Columns)
                        {
                            // This copies from whatever row is at i now, which is the
                            // SpecialityName2 copy when one was just inserted. Every column except
                            // SpecialityName is the same in both rows, so the result matches
                            // copying the original.
                            dr1[item] = ds.Tables["tbUserInfo1"].Rows[i][item];
                        }
                        dr1["SpecialityName"] = ds.Tables["tbUserInfo1"].Rows[i]["SpecialityName3"];
                        // This second insert also lands at i, ahead of the SpecialityName2 copy.
                        // That gives the order SpecialityName3 copy, SpecialityName2 copy,
                        // original, which the walk down to i-1 leaves in place.
                        ds.Tables["tbUserInfo1"].Rows.InsertAt(dr1, i);
                    }
                }
                

                // Copies sit directly before their original, so the query's order by UserName
                // still keeps all of one person's rows together.
                return ds;

            }
            catch (Exception ex)
            {
                // Any exception from a query, a parse or a missing column lands here. The caller
                // gets null and the message, never a partly filled DataSet.
                strErrMsg = ex.Message;
                // Returning null here still runs the finally block, so the connection is closed
                // even when the error came from the helper or the split loop.
                return null;
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (command != null) command.Dispose();
                command = null;
                ds = null;

                // The adapter and connection are released on every path: success, exception, or
                // return.
                m_UserInfo.CloseDbDataAdapter(da);
                // This runs on every path, including after the early return inside the try.
                // InitConnection succeeded before the try began, so there is always an open
                // connection to close here.
                m_UserInfo.CloseConnection();

                da = null;
            }
        }

        /// <summary>
        /// 读取项目、设备、获奖信息
        /// </summary>
        private void ReadAptitudeProjectEquipAwardInfoDataSet_CheckAptitude(BelralinDataAdapter da, ref DataSet ds)
        {
            // The inner join to tbOpInfoDetail drops projects that have no detail row. A project
            // with several detail rows appears once per row. BEDate is the same constant text on
            // every row. Newest projects come first, ordered by CrDate.
            string Op_SQLITESTRING = "select tbOp.optypenum,tbOp.OpNum,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName,tbOp.OpSize,tbOp.JOBALWAYSTIME as sResult, tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM," +
                                     " TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM,TBBARGAIN.BargainName,tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName," +
                                     " '95-99' as BEDate" +
                                     " From tbOp tbOp" +
                                     " left  join tbOpTypeDic tbOpTypeDic on tbOp.OpTypeNum = tbOpTypeDic.OpTypeNum" +
                                     " inner join tbOpInfoDetail tbOpInfoDetail on tbOp.Opnum = tbOpInfoDetail.opnum" +
                                     " left  join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM" +
                                     " left  join TBBARGAIN            TBBARGAIN            on tbOp.BARGAINnum              = TBBARGAIN.BARGAINnum" +
                                     " order by tbOp.CrDate desc";

            // The equipment query has no join, filter or order by, so it returns every tbEquipInfo
            // row in whatever order the database gives.
            string Equip_SQLITESTRING = "select EQUIPNUM, EQUIPNAME, SPEC,EQUIPCOUNT, PERFORM, MEMO from tbEquipInfo ";
            // Like the equipment query, the award query takes every tbPriseInfo row with no
            // filter, join or ordering.
            string prise_SQLITESTRING = "select PriseInfoNum,BargainNum,ProjectName,PriseTypeLevel,PriseDate,AwardDepart,TradeName from tbPriseInfo";

            // Only Access gets its own project query. The default text uses no year, substring or
            // CASE expressions, so SQLite runs it unchanged.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                // Access requires the joins nested in parentheses. The columns and order are the
                // same as the default query.
                Op_SQLITESTRING = "select tbOp.optypenum,tbOp.OpNum,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName,tbOp.OpSize,tbOp.JOBALWAYSTIME as sResult, tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM," +
                                         " TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM,TBBARGAIN.BargainName,tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName," +
                                         " '95-99' as BEDate" +
                                         " From ((((tbOp" +
                                         "   left join tbOpTypeDic          tbOpTypeDic          on tbOp.OpTypeNum               = tbOpTypeDic.OpTypeNum)" +
                                         "  inner join tbOpInfoDetail       tbOpInfoDetail       on tbOp.Opnum                   = tbOpInfoDetail.opnum)" +
                                         "  left join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM)" +
                                         "  left join TBBARGAIN            TBBARGAIN            on tbOp.BARGAINnum              = TBBARGAIN.BARGAINnum)" +
                                         " order by tbOp.CrDate desc";
            }


            // Each fill replaces CommandText on the shared command, so the three queries run one
            // after another on the same connection.
            da.SelectCommand.CommandText = Op_SQLITESTRING;
            // These table names are what callers read from the returned DataSet. The fills run in
            // the order tbOp, tbEquipInfo, tbPriseInfo because each one replaces the CommandText
            // of the previous one.
            m_UserInfo.DataAdapterFill(da, ds, "tbOp");
            da.SelectCommand.CommandText = Equip_SQLITESTRING;
            // The adapter and its command are the same objects used for the staff queries. Only
            // the text and the target table name change.
            m_UserInfo.DataAdapterFill(da, ds, "tbEquipInfo");
            da.SelectCommand.CommandText = prise_SQLITESTRING;
            // This is the last query on the shared connection. After it, the caller's finally
            // block closes the adapter and the connection.
            m_UserInfo.DataAdapterFill(da, ds, "tbPriseInfo");

            //增加选中字段
            ds.Tables["tbOp"].Columns.Add("IsSelected", typeof(bool));
            // The DataSet indexer returns null for a missing table name, so a failed or renamed
            // fill makes this line throw. The exception goes back to the caller's catch, which
            // returns null with the message.
            ds.Tables["tbEquipInfo"].Columns.Add("IsSelected", typeof(bool));
            ds.Tables["tbPriseInfo"].Columns.Add("IsSelected", typeof(bool));
        }
        #endregion
    }
}
