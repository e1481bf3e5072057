/*
 * Loads the data for an aptitude supervision check. One method reads a single aptitude record and
 * its child tables by AptitudeNum, and caches shared dictionary tables in m_UserInfo.DidscDS. The
 * other builds, for a given aptitude kind code, the candidate staff, registered engineer, project,
 * equipment and company certificate tables. Both open the connection through m_UserInfo and reuse
 * one command and adapter, swapping CommandText between fills; on any exception they return null
 * with the message in strErrMsg. SQL text is chosen by m_UserInfo.DataType, with SQLite and Access
 * variants for date functions and join nesting.
 */
using System;
using System.Data;

namespace Epdm.OperationLogic
{
    public partial class GHApSuperviseCheckClass
    {
        /// <summary>
        /// Returns the aptitude row plus its related tables, each filled under its source table
        /// name and all filtered by the same AptitudeNum value strUpFileNum. Returns null and sets
        /// strErrMsg if the connection cannot be opened or any fill throws.
        /// </summary>
        public DataSet ReadApSuperviceCheckDataSet(string strUpFileNum,out string strErrMsg)
        {
            strErrMsg = "";
            DataSet ds = null;
            // Declared before the try block so the finally block can release whichever of them
            // were created before a failure.
            BelralinCommand dcmd = null;
            BelralinDataAdapter dda = null;

          // The CASE turns the stored ATypeNum code into a display name in ATypeName; codes other
          // than the five listed give an empty string. The trade bound join matches on both trade
          // type and bound number, so a bound is looked up within its own trade type.
          string strSQL = "select TBAPTITUDE.*," +
              "tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName," +
              "tbCertTitleLevelDic.TitleLevelName,case TBAPTITUDE.ATypeNum " +
      "   when '001' then '核定'" +
      "   when '002' then '升级'" +
      "   when '004' then '增项'" +
       "  when '013' then '延续'" +
           "   when '005' then '其他'" +
              "   else            ''" +
              "    end as ATypeName" +
              " from TBAPTITUDE TBAPTITUDE"+
              " left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum          = TBAPTITUDE.Trade"+
              " left join tbTradeTypeBoundDic on (tbTradeTypeDic.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum and tbTradeTypeBoundDic.TradeBoundNum    = TBAPTITUDE.TradeBoundNum)"+
              " left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel       = TBAPTITUDE.AppLevel"+
              " where TBAPTITUDE.AptitudeNum=@AptitudeNum";
              // Each child query reuses the @AptitudeNum placeholder, so the one parameter added
              // to the command serves every fill below.
              string strTradeSQL = "select * from tbTradeComp " +
                        " where AptitudeNum=@AptitudeNum";
              string strUserOwnerSQL = "select * from tbUserOwner " +
                        "         where AptitudeNum=@AptitudeNum";

              string strAptitudeTechSql = "select t.*,tbsexdic.sexName,tbTechTitleDic.TechTitleName " +
                  " from tbAptitudeTech  t " +
                  "   left join tbsexdic       tbsexdic       on t.sex         = tbsexdic.sexNum " +
                    " left join tbTechTitleDic tbTechTitleDic on t.TechTitleNum= tbTechTitleDic.TechTitleNum " +
                  "    where AptitudeNum=@AptitudeNum";

              string strAptitudeRegPeopleSQL = "select * from tbAptitudeRegPeople " +
                  "  where AptitudeNum= @AptitudeNum";

              string  strAptitudeProjectSQL = "select * from tbAptitudeProject   " +
                        "   where AptitudeNum=@AptitudeNum";
              string  strAptitudeEquipSQL = "select * from tbAptitudeEquip     " +
                        "     where AptitudeNum=@AptitudeNum";
              string strAptitudeSuperviseCheckSql = "select * from tbAptitudeSuperviseCheck    " +
                 "     where AptitudeNum=@AptitudeNum";
              string strAptitudeBasicInfo = "select * from tbAptitudeBasicInfo " +
                        "where AptitudeNum=@AptitudeNum";

            // If the connection cannot be opened, strErrMsg comes from InitConnection and null is
            // returned before the try block, so the finally cleanup does not run on this path.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try {
                dcmd = m_UserInfo.CreateCommand();
                dcmd.CommandText = strSQL;
                // The parameter is attached before the adapter is built from the command; changing
                // only CommandText afterwards keeps it in place for all nine parameterized fills
                // that follow.
                dcmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strUpFileNum));
                dda = m_UserInfo.CreateDataAdapter(dcmd);
                ds = new DataSet();
                m_UserInfo.DataAdapterFill(dda, ds, "TBAPTITUDE");

                dda.SelectCommand.CommandText = strTradeSQL;
                m_UserInfo.DataAdapterFill(dda, ds, "tbTradeComp");
                dda.SelectCommand.CommandText = strUserOwnerSQL;
                m_UserInfo.DataAdapterFill(dda, ds, "tbUserOwner");
                dda.SelectCommand.CommandText = strAptitudeTechSql;
                m_UserInfo.DataAdapterFill(dda, ds, "tbAptitudeTech");
                dda.SelectCommand.CommandText = strAptitudeRegPeopleSQL;
                m_UserInfo.DataAdapterFill(dda, ds, "tbAptitudeRegPeople");
                dda.SelectCommand.CommandText = strAptitudeProjectSQL;
                m_UserInfo.DataAdapterFill(dda, ds, "tbAptitudeProject");
                dda.SelectCommand.CommandText = strAptitudeEquipSQL;
                m_UserInfo.DataAdapterFill(dda, ds, "tbAptitudeEquip");
                dda.SelectCommand.CommandText = strAptitudeSuperviseCheckSql;
                m_UserInfo.DataAdapterFill(dda, ds, "tbAptitudeSuperviseCheck");
                dda.SelectCommand.CommandText = strAptitudeBasicInfo;
                m_UserInfo.DataAdapterFill(dda, ds, "tbAptitudeBasicInfo");
                // The dictionary queries below have no placeholders, so the parameter is removed
                // before they run.
                dcmd.Parameters.Clear();

                // Dictionary tables go into the shared m_UserInfo.DidscDS rather than ds: each is
                // loaded by the first call that finds it missing and reused by later calls without
                // another query.
                if (!m_UserInfo.DidscDS.Tables.Contains("TBPRINCIPALUNITDIC"))
                {
                    dda.SelectCommand.CommandText = "SELECT * FROM TBPRINCIPALUNITDIC ORDER BY PRINCIPALUNITNUM";
                    m_UserInfo.DataAdapterFill(dda, m_UserInfo.DidscDS, "TBPRINCIPALUNITDIC");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbTradeTypeDic"))
                {
                    dda.SelectCommand.CommandText = "SELECT * FROM tbTradeTypeDic ORDER BY TradeTypeNum";
                    m_UserInfo.DataAdapterFill(dda, m_UserInfo.DidscDS, "tbTradeTypeDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbTradeTypeBoundDic"))
                {
                    dda.SelectCommand.CommandText = "SELECT * FROM tbTradeTypeBoundDic ORDER BY TRADETYPENUM";
                    m_UserInfo.DataAdapterFill(dda, m_UserInfo.DidscDS, "tbTradeTypeBoundDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbCertTitleLevelDic"))
                {
                    dda.SelectCommand.CommandText = "SELECT * FROM tbCertTitleLevelDic order by TitleLevel";
                    m_UserInfo.DataAdapterFill(dda, m_UserInfo.DidscDS, "tbCertTitleLevelDic");
                }

                return ds;
            }
            catch (Exception ErrMsg)
            {
                // A failure in any fill discards the partial result; the caller sees only null and
                // the exception message.
                strErrMsg = ErrMsg.Message;
                return null;
            }
        finally
        {
        	// This runs after the return value has been taken, so setting ds to null here does not
        	// change what the caller receives.
        	if(ds!=null) ds.Dispose();
            if (dcmd != null) dcmd.Dispose();
            dcmd = null;
            ds = null;

            m_UserInfo.CloseDbDataAdapter(dda);
            m_UserInfo.CloseConnection();
            dda = null;
        }
        }

        /// <summary>
        /// 读取注册人员列表
        /// </summary>
        public DataSet ReadApSuperviseCheckUserInfoDataSet(string strAptitudeKindNum,out string strErrMsg)
        {
            // strAptitudeKindNum decides which registered engineer types and which company
            // certificate type are selected; kinds 001, 002 and 003 are handled below.
            strErrMsg = "";
            BelralinCommand dcmd = null;
            BelralinDataAdapter dda= null;
            DataSet ds = null;
            string strWhere = "";
            // Extra filter for the registered engineer query: age at most 60, counted as current
            // year minus birth year only, and a registration whose AvailabilityDate is absent or
            // not before today. Example: anyone born in 1965 passes throughout 2025, since 2025 -
            // 1965 = 60, whatever the birth month.
            string strAgeWhere = string.Format("and {0}-year(tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >='{1}')",DateTime.Now.Year,DateTime.Now.ToString("yyyy-MM-dd"));
            // SQLite has no year() function, so strftime('%Y', ...) extracts the birth year
            // instead.
            if(m_UserInfo.DataType==DatabaseType.SQLite) strAgeWhere = string.Format("and {0}-strftime('%Y',tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >='{1}')",DateTime.Now.Year,DateTime.Now.ToString("yyyy-MM-dd"));

            // Access takes date literals between # signs rather than quotes.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                strAgeWhere = string.Format(" and {0}-year(tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >=#{1}#)", DateTime.Now.Year, DateTime.Now.ToString("yyyy-MM-dd"));

            }
            // Each kind code adds two conditions on the same flag column of tbRegEngineerTypeDic.
            // strWhere goes into the subquery that picks users holding such a registration. The
            // strAgeWhere addition keeps only joined registration rows of those types, so a user's
            // other registrations are not listed.
            if (strAptitudeKindNum == "001")
            {
                strWhere = " kancha=1";
                strAgeWhere += " and tbRegThing.RegEngineerTypeNum in(select RegEngineerTypeNum from tbRegEngineerTypeDic where " +
                    "kancha=1)";
                
            }
            else if (strAptitudeKindNum == "002")
            {
                strWhere = " zonghe=1 ";
                strAgeWhere += " and tbRegThing.RegEngineerTypeNum in(select RegEngineerTypeNum from tbRegEngineerTypeDic where " +
                    "zonghe=1) ";
            }
            else if (strAptitudeKindNum == "003")
            {
                strWhere = " feizonghe=1 ";
                strAgeWhere += " and tbRegThing.RegEngineerTypeNum  in(select RegEngineerTypeNum from tbRegEngineerTypeDic where " +
                    "feizonghe=1) ";
            }
           // Candidate technical staff. A user qualifies through IsTechUser=1, or through
           // WorkThingNum 001–003 plus being engaged on today's date ({0}) plus one of three more
           // conditions. These are: at least 10 years since NOWSPECIALITYBDATE with the title
           // code's part from position 3 equal to '3'; any registration whose type code has '1'
           // there; or a title code with '1' or '2' there. All must also be outside WorkThingNum
           // '008', have NOWSPECIALITYBDATE set and be at most 60 by year difference.
           string strSql2 =
              "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, " +
                   " tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree," +
               " tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM," +
               "tbUserInfo.memo," +
               "tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, " +
              "tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, " +
              " ("+DateTime.Now.Year+"-year(tbUserInfo.birthday))           as age, " +
              " ("+DateTime.Now.Year+"-tbUserInfo.NOWSPECIALITYBDATE) as workyear " +
               " from tbUserInfo tbUserInfo" +
              "  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum" +
               " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum" +
              "  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum" +
              "  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum" +
            " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM" +
              "  where " +
              "(tbUserInfo.IsTechUser=1 or " +
              "((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' " +
              " and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') " +
              " and ((" + DateTime.Now.Year + "-tbUserInfo.NOWSPECIALITYBDATE>=10 and substring(tbUserInfo.techtitlenum,3,3)='3')  " +
               " or tbUserInfo.UserNum in (select UserNum from tbregthing " +
                " where substring(REGENGINEERTYPENUM,3,3)='1') or " +
               " substring(tbUserInfo.TechtitleNum,3,3) in ('1','2'))))) " +
              " and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL " +
              " and "+DateTime.Now.Year+"-year(tbUserInfo.birthday)<=60 "+
              " order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";

            // SQLite variant: strftime replaces year(), and substr(..., 3, 1) compares only the
            // character at position 3. For a three-character code, both this and the default
            // text's three-character read from position 3 yield its last character.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSql2 =
             "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, " +
                  " tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree," +
              " tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo," +
              "tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, " +
             "tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, " +
             " (" + DateTime.Now.Year + "-strftime('%Y',tbUserInfo.birthday))           as age, " +
             " (" + DateTime.Now.Year + "-tbUserInfo.NOWSPECIALITYBDATE) as workyear " +
              " from tbUserInfo tbUserInfo" +
             "  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum" +
              " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum" +
             "  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum" +
             "  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum" +
            " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM" +
             "  where " +
             "(tbUserInfo.IsTechUser=1 or " +
             "((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' " +
             " and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') " +
             " and ((" + DateTime.Now.Year + "-tbUserInfo.NOWSPECIALITYBDATE>=10 and substr(tbUserInfo.techtitlenum,3,1)='3')  " +
              " or tbUserInfo.UserNum in (select UserNum from tbregthing " +
               " where substr(REGENGINEERTYPENUM,3,1)='1') or " +
              " substr(tbUserInfo.TechtitleNum,3,1) in ('1','2'))))) " +
             " and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL " +
             " and " + DateTime.Now.Year + "-strftime('%Y',tbUserInfo.birthday)<=60 " +
             " order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            }


           // Registered engineers engaged on today's date ({2}) with a birthday recorded and at
           // least one registration of the kind's types ({0}). {1} appends the age and
           // registration filters, and {3} is the current year used for age. The left join to
           // tbRegThing gives one row per matching registration, so a user with two such
           // registrations appears twice.
           string strSQL3 = " select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo, "+
                        " tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,tbRegThing.RegLevel,"+
                       " tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME,"+
                        " tbsexdic.sexName,tbRegEngineerTypeDic.RegEngineerTypeNum,"+
                        " case "+
                        " when tbUserInfo.NowEngageEDate is null then 0 else 1 end IsRetire,"+
                        " case "+
                       " when tbUserInfo.NowEngageEDate is null then '否' else '是' end IsEDate,"+
                        " {3}-year(tbUserInfo.birthday) as age "+
                        " from tbUserInfo tbUserInfo "+
                        " left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex"+
                        " left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum"+
                        " left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM"+
                        " left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum"+
                        " where tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{2}' "+
                        " and (tbUserInfo.NowEngageEDate is NULL "+
                        "    or  tbUserInfo.NowEngageEDate>='{2}') and tbUserInfo.birthday is not null "+
                        " and tbUserInfo.UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum in(select RegEngineerTypeNum "+
                        " from tbRegEngineerTypeDic where {0})) {1}";

           // Same registered engineer query for SQLite, with strftime in place of year() for the
           // age column.
           if (m_UserInfo.DataType == DatabaseType.SQLite)
           {
               strSQL3 = " select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo, " +
                                    " tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,tbRegThing.RegLevel," +
                                   " tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME," +
                                    " tbsexdic.sexName,tbRegEngineerTypeDic.RegEngineerTypeNum," +
                                    " case " +
                                    " when tbUserInfo.NowEngageEDate is null then 0 else 1 end IsRetire," +
                                    " case " +
                                   " when tbUserInfo.NowEngageEDate is null then '否' else '是' end IsEDate," +
                                    " {3}-strftime('%Y',tbUserInfo.birthday) as age " +
                                    " from tbUserInfo tbUserInfo " +
                                    " left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex" +
                                    " left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum" +
                                    " left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM" +
                                    " left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum" +
                                    " where tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{2}' " +
                                    " and (tbUserInfo.NowEngageEDate is NULL " +
                                    "    or  tbUserInfo.NowEngageEDate>='{2}') and tbUserInfo.birthday is not null " +
                                    " and tbUserInfo.UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum in(select RegEngineerTypeNum " +
                                    " from tbRegEngineerTypeDic where {0})) {1}";
           }

           // Access variants of both queries: Access needs each added join nested in parentheses
           // around the previous ones, so the from clauses are wrapped while the select lists stay
           // the same as in the default text.
           if (m_UserInfo.DataType == DatabaseType.Access)
           {
               strSql2 = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, " +
              " tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree," +
               " tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo," +
               "tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, " +
              "tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, " +
              " ("+DateTime.Now.Year+"-year(tbUserInfo.birthday))           as age, " +
              " ("+DateTime.Now.Year+"-tbUserInfo.NOWSPECIALITYBDATE) as workyear " +
               " from (((((tbUserInfo " + 
              "  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum" +
               ") left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum " +
              ") left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum ) " +
              " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum ) " +
            " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM)" +
              "  where " +
              "(tbUserInfo.IsTechUser=1 or " +
              "((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' " +
              " and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') " +
              " and ((" + DateTime.Now.Year + "-tbUserInfo.NOWSPECIALITYBDATE>=10 and substring(tbUserInfo.techtitlenum,3,3)='3')  " +
               " or tbUserInfo.UserNum in (select UserNum from tbregthing " +
                " where substring(REGENGINEERTYPENUM,3,3)='1') or " +
               " substring(tbUserInfo.TechtitleNum,3,3) in ('1','2'))))) " +
              " and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL " +
              " and "+DateTime.Now.Year+"-year(tbUserInfo.birthday)<=60 "+
              " order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
               strSQL3 = " select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo, "+
            " tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,tbRegThing.RegLevel,"+
              "tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME,"+
               " tbsexdic.sexName,tbRegEngineerTypeDic.RegEngineerTypeNum,"+
               " case "+
         "       when tbUserInfo.NowEngageEDate is null then 0 else 1 end IsRetire,"+
         "       case "+
        "       when tbUserInfo.NowEngageEDate is null then '否' else '是' end IsEDate,"+
               " {3}-year(tbUserInfo.birthday) as age "+
         "       from ((((tbUserInfo"+
        "        left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex"+
         "       ) left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum"+
         "       ) left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM"+
         "       ) left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum)"+
         "       where tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{2}' "+
         "       and (tbUserInfo.NowEngageEDate is NULL "+
            "    or  tbUserInfo.NowEngageEDate>='{2}') and tbUserInfo.birthday is not null "+
        "        and tbUserInfo.UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum in(select RegEngineerTypeNum "+
          "       from tbRegEngineerTypeDic where {0})) {1}";
           }

            // Company basic information, unfiltered, with several columns repeated under second
            // names (OwnerDepart also as UpManageDepart, OfficePhone also as LinkPhone) alongside
            // all original columns from A.*.
            string strCorpBasicInfoSQL = "select A.*,A.OwnerDepart as UpManageDepart,A.CorpBirthYear as CorpBirthDate,A.FirstBirthYear as FirstBirthDate,"+
                " A.Postalcode as PostCode,A.OfficePhone as LinkPhone,A.LegalManTechTitle as LegalManTitle,A.TechManTechTitle as TechManTitle, " +
                " B.EconTypeName,C.PrincipalUnitName from tbCorpBasicInfo A " +
                " left join tbEconTypeDic B on A.EconTypeNum=B.EconTypeNum" +
                " left join tbPrincipalUnitDic C on A.PrincipalUnitNum=C.PrincipalUnitNum";

            // The always-true " 2>1 " keeps the where clause valid when the kind code is none of
            // the three. Kind 001 narrows certificates to type '200', and kinds 002 and 003 to
            // type '300'. The same condition is reused in the certificate list query.
            string strWhere2 = " 2>1 ";
            string strCorpCertInfo = "select tbCorpCertInfo.*,tbCertTypeDic.CertTypeName,tbCertTitleLevelDic.TitleLevelName from tbCorpCertInfo tbCorpCertInfo" +
                              " left join tbCertTypeDic       on tbCertTypeDic.CertTypeNum     = tbCorpCertInfo.CertTypeNum" +
                              " left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel= tbCorpCertInfo.TitleLevel" +
                              " where ";
            if (strAptitudeKindNum == "001")
            {
                strWhere2 = "tbCorpCertInfo.CertTypeNum='200' ";
            }
            else if (strAptitudeKindNum == "002" || strAptitudeKindNum == "003")
            {
                strWhere2 = "tbCorpCertInfo.CertTypeNum='300' ";
            }
            strCorpCertInfo += strWhere2 + " order by tbCorpCertInfo.CertTypeNum ";
            // The inner join keeps only certificate list rows whose certificate exists in
            // tbCorpCertInfo and passes strWhere2; descending IsPriTrade puts rows with the larger
            // flag value first.
            string strCertListInfoSQL = "select tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName from tbCertListInfo " +
                " inner join tbCorpCertInfo on tbCertListInfo.CertNum=tbCorpCertInfo.CertNum " +
                " left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum          = tbCertListInfo.TradeTypeNum" +
                " left join tbTradeTypeBoundDic on (tbTradeTypeBoundDic.TradeBoundNum   = tbCertListInfo.TradeBoundNum and tbTradeTypeBoundDic.TradeTypeNum=tbCertListInfo.TradeTypeNum)" +
                " left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel       = tbCertListInfo.TitleLevelNum " +
                " where " + strWhere2+" order by tbCertListInfo.IsPriTrade desc" ;
          

            // As in the method above, a failed connection returns null before the try block, with
            // the message from InitConnection.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                dcmd = m_UserInfo.CreateCommand();
                ds = new DataSet();
                dda = m_UserInfo.CreateDataAdapter(dcmd);
                // strSql2 contains only the {0} placeholder, so string.Format ignores the year
                // argument; the year is already concatenated into the text.
                dda.SelectCommand.CommandText = string.Format(strSql2,DateTime.Now.ToString("yyyy-MM-dd"),DateTime.Now.Year);
                m_UserInfo.DataAdapterFill(dda, ds, "tbUserInfo1");
                // Arguments fill the placeholders in order: strWhere as {0}, strAgeWhere as {1},
                // today's date as {2} and the current year as {3}.
                dda.SelectCommand.CommandText = string.Format(strSQL3,strWhere,strAgeWhere,DateTime.Now.ToString("yyyy-MM-dd"),DateTime.Now.Year);
                m_UserInfo.DataAdapterFill(dda, ds, "tbUserInfo2");
                // Replaces the SQL-computed IsRetire with an age rule. It starts at 0 and becomes
                // 1 when sex is "1" and age exceeds 55, or sex is "0" and age exceeds 60; a null
                // age leaves 0. IsEDate then mirrors it as 否 for 0 and 是 for 1. Example: sex "1"
                // with age 56 gives 1 and 是, while sex "0" with age 56 gives 0 and 否.
                foreach (DataRow dr in ds.Tables["tbUserInfo2"].Rows)
                {
                    dr["IsRetire"] = 0;
                    if (dr["age"] != DBNull.Value)
                    {
                        // Age text that int.Parse cannot read raises an exception, which the catch
                        // below turns into a null result.
                        if (dr["sex"].ToString() == "1" && int.Parse(dr["age"].ToString()) > 55) dr["IsRetire"] = 1;
                        if (dr["sex"].ToString() == "0" && int.Parse(dr["age"].ToString()) > 60) dr["IsRetire"] = 1;
                    }
                    dr["IsEDate"] = dr["IsRetire"].ToString() == "0"?"否":"是";
                }
               // Adds tbOp and tbEquipInfo to the same ds through the same adapter, leaving its
               // CommandText at the equipment query, so each later fill sets CommandText again.
               ReadApSuperviseCheckProjectEquipInfoDataSet(dda, ref ds);

       // Selection flags start as null for every row; they are added before the copy loop, so
       // duplicated rows carry the column too.
       ds.Tables["tbUserInfo1"].Columns.Add("IsSelected", typeof(bool));
            ds.Tables["tbUserInfo2"].Columns.Add("IsSelected", typeof(bool));
            DataRow drNew = null;

            // Walks backwards so inserting a copy at index i shifts only rows at i and later,
            // leaving the unvisited lower indices in place. A second speciality inserts a copy at
            // i with SpecialityName set to SpecialityName2. The SpecialityName3 check then reads
            // that copy at i, whose other columns match the original, and inserts another copy
            // before it. Example: specialities A, B, C end as three adjacent rows named C, B, A.
            for (int i = ds.Tables["tbUserInfo1"].Rows.Count - 1; i >= 0; i--)
            {
                // DBNull.ToString() gives an empty string, so a null second or third speciality
                // counts as none and adds no row.
                if (ds.Tables["tbUserInfo1"].Rows[i]["SpecialityName2"].ToString() != "")
                {
                    drNew = ds.Tables["tbUserInfo1"].NewRow();
                    foreach (DataColumn dc in ds.Tables["tbUserInfo1"].Columns)
                    {
                        drNew[dc] = ds.Tables["tbUserInfo1"].Rows[i][dc];
                    }
                    drNew["SpecialityName"] = ds.Tables["tbUserInfo1"].Rows[i]["SpecialityName2"];
                    ds.Tables["tbUserInfo1"].Rows.InsertAt(drNew, i);
                }
                if (ds.Tables["tbUserInfo1"].Rows[i]["SpecialityName3"].ToString() != "")
                {
                    drNew = ds.Tables["tbUserInfo1"].NewRow();
                    foreach (DataColumn dc in ds.Tables["tbUserInfo1"].Columns)
                    {
                        drNew[dc] = ds.Tables["tbUserInfo1"].Rows[i][dc];
                    }
                    drNew["SpecialityName"] = ds.Tables["tbUserInfo1"].Rows[i]["SpecialityName3"];
                    ds.Tables["tbUserInfo1"].Rows.InsertAt(drNew, i);
                }
            }
            // The company tables are filled last, after the copy loop, so that loop only touches
            // the staff rows.
            dda.SelectCommand.CommandText = strCorpBasicInfoSQL;
            m_UserInfo.DataAdapterFill(dda, ds, "tbCorpBasicInfo");

             dda.SelectCommand.CommandText = strCorpCertInfo;
            m_UserInfo.DataAdapterFill(dda, ds, "tbCorpCertInfo");
               dda.SelectCommand.CommandText = strCertListInfoSQL;
            m_UserInfo.DataAdapterFill(dda, ds, "tbCertListInfo");
                return ds;
            }
            catch (Exception ErrMsg)
            {
                // Any exception, including from int.Parse or the row copies, discards the partial
                // result and returns null with the message.
                strErrMsg = ErrMsg.Message;
                return null;
            }
            finally
            {
                // This runs after the return value has been taken, so setting ds to null here does
                // not alter what the caller receives.
                if(ds !=null) ds.Dispose();
                if (dcmd != null) dcmd.Dispose();
                dcmd = null;
                ds = null;

                m_UserInfo.CloseDbDataAdapter(dda);
                m_UserInfo.CloseConnection();
                dda = null;
            }
        }
    }
}
