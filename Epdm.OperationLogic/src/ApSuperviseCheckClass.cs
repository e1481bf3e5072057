/*
 * Loads, saves, updates and prints company qualification applications. Every application row is
 * keyed by AptitudeNum, which holds the tbUpfile number of the application.
 * ReadApSuperviseCheckUserInfoDataSet gathers candidate technicians, registered people, projects,
 * equipment and certificates for a new application. The caller edits that DataSet and passes it to
 * SaveApSuperviseCheckData, which in one transaction deletes and rewrites the application's rows,
 * assigns or renumbers its upfile, generates a bar code and stores certificate text built by
 * ReadCertPrintDescriptionForShow. The other read methods fill DataSets for one saved number, and
 * UpdateAptitudeSuperviseCheckInfo edits the supervise-check columns afterwards. Every public
 * method works through the single m_UserInfo helper for connections, commands, parameters and SQL
 * dialect, and closes the connection in a finally block once InitConnection has succeeded.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;


namespace Epdm.OperationLogic
{
    /// <summary>
    /// The class keeps no data of its own between calls except the helper below. Anything that
    /// outlives a call, such as the dictionary tables cached in DidscDS, lives in that helper.
    /// </summary>
    public class ApSuperviseCheckClass
    {
        //读取用户信息
        private UserInfo m_UserInfo = null;
        /// <summary>
        /// The helper is fetched once here. Every method uses it to open and close the connection,
        /// to create commands, adapters and parameters, and to choose SQL text by DataType.
        /// </summary>
        public ApSuperviseCheckClass()
        {
            m_UserInfo = UserInfo.CreateInstance();
        }

        /// <summary>
        /// 读取建设工程企业安全生产条件审查表有关数据集合
        /// </summary>
        /// <param name="strUpFileNum"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet ReadApSuperviceCheckDataSet(string strUpFileNum, out string strErrMsg)
        {
            // The message is cleared first, so a successful call reports an empty string.
            // InitConnection can overwrite it, and the catch block sets it from the exception just
            // before null is returned.
            strErrMsg = "";
            DataSet ds = null;
            BelralinCommand comm = null;
            BelralinDataAdapter da = null;

            // The bound join must match both the trade type and the bound number, so a bound row
            // filed under a different trade type is not picked up. The CASE turns the five listed
            // ATypeNum codes into the names shown, and any other code gets an empty ATypeName.
            string strSql = "select TBAPTITUDE.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName,case TBAPTITUDE.ATypeNum    when '001' then '核定'    when '002' then '升级'    when '004' then '增项'    when '013' then '延续'    when '005' then '其他'    else            ''     end as ATypeName from TBAPTITUDE TBAPTITUDE left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum          = TBAPTITUDE.Trade left join tbTradeTypeBoundDic on (tbTradeTypeDic.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum and tbTradeTypeBoundDic.TradeBoundNum    = TBAPTITUDE.TradeBoundNum) left join tbCertTitleLevelDic    on tbCertTitleLevelDic.TitleLevel       = TBAPTITUDE.AppLevel where TBAPTITUDE.AptitudeNum=@AptitudeNum";
            // Every query from here down filters on the same @AptitudeNum. The one parameter added
            // to the command below therefore serves each fill in turn.
            string strTradeCompSql = "select * from tbTradeComp         where AptitudeNum=@AptitudeNum";
            string strUserOwnerSql = "select * from tbUserOwner         where AptitudeNum=@AptitudeNum";
            string strAptitudeTechSql = "select t.*,tbsexdic.sexName,tbTechTitleDic.TechTitleName from tbAptitudeTech  t    left join tbsexdic       tbsexdic       on t.sex         = tbsexdic.sexNum   left join tbTechTitleDic tbTechTitleDic on t.TechTitleNum= tbTechTitleDic.TechTitleNum     where AptitudeNum=@AptitudeNum";
            string strAptitudeRegPeopleSql = "select * from tbAptitudeRegPeople where AptitudeNum=@AptitudeNum";
            string strAptitudeProject = "select * from tbAptitudeProject   where AptitudeNum=@AptitudeNum";
            string strAptitudeEquip = "select * from tbAptitudeEquip     where AptitudeNum=@AptitudeNum";
            string strApSc = "select * from tbAptitudeSuperviseCheck     where AptitudeNum=@AptitudeNum";
            string strApBasic = "select * from tbAptitudeBasicInfo where AptitudeNum=@AptitudeNum";
            // InitConnection runs before the try block. If it fails, the method returns null with
            // the message InitConnection produced, and the finally block that closes the
            // connection is not entered.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                comm = m_UserInfo.CreateCommand();
                comm.CommandText = strSql;
                comm.Parameters.Clear();
                // The upfile number is passed as the AptitudeNum value. The save method stores
                // that same number in the AptitudeNum column of every row it writes.
                comm.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strUpFileNum));
                // The code relies on the adapter's SelectCommand being comm. Changing
                // da.SelectCommand.CommandText below swaps the query while the @AptitudeNum
                // parameter stays attached, and clearing comm.Parameters later removes it from the
                // adapter's queries too.
                da = m_UserInfo.CreateDataAdapter(comm);
                ds = new DataSet();
                //设置申请资质信息
                m_UserInfo.DataAdapterFill(da, ds, "TBAPTITUDE");

                // Each fill reuses the adapter with new text. The name passed to DataAdapterFill
                // becomes the DataTable name that callers use to look the table up in the returned
                // DataSet.
                da.SelectCommand.CommandText = strTradeCompSql;
                m_UserInfo.DataAdapterFill(da, ds, "tbTradeComp");
                da.SelectCommand.CommandText = strUserOwnerSql;
                m_UserInfo.DataAdapterFill(da, ds, "tbUserOwner");
                da.SelectCommand.CommandText = strAptitudeTechSql;
                m_UserInfo.DataAdapterFill(da, ds, "tbAptitudeTech");
                da.SelectCommand.CommandText = strAptitudeRegPeopleSql;
                m_UserInfo.DataAdapterFill(da, ds, "tbAptitudeRegPeople");
                da.SelectCommand.CommandText = strAptitudeProject;
                m_UserInfo.DataAdapterFill(da, ds, "tbAptitudeProject");
                da.SelectCommand.CommandText = strAptitudeEquip;
                m_UserInfo.DataAdapterFill(da, ds, "tbAptitudeEquip");

                //设置安监信息
                da.SelectCommand.CommandText = strApSc;
                // The supervise-check and basic-info tables are keyed by AptitudeNum like the
                // others. An application saved by SaveApSuperviseCheckData has one supervise-check
                // row and the basic-info row copied from the company.
                m_UserInfo.DataAdapterFill(da, ds, "tbAptitudeSuperviseCheck");
                da.SelectCommand.CommandText = strApBasic;
                m_UserInfo.DataAdapterFill(da, ds, "tbAptitudeBasicInfo");
                // The dictionary queries take no parameters, so the application number is cleared
                // before them.
                comm.Parameters.Clear();

                // Dictionary tables are loaded into the shared DidscDS once and reused by later
                // calls. Only tables that are missing are read.
                if (!m_UserInfo.DidscDS.Tables.Contains("TBPRINCIPALUNITDIC"))
                {
                    // These dictionary reads fill m_UserInfo.DidscDS rather than ds. They outlive
                    // this call, are shared with other users of the helper, and are not part of
                    // the returned DataSet.
                    da.SelectCommand.CommandText = "SELECT * FROM TBPRINCIPALUNITDIC ORDER BY PRINCIPALUNITNUM";
                    m_UserInfo.DataAdapterFill(da, m_UserInfo.DidscDS, "TBPRINCIPALUNITDIC");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbTradeTypeDic"))
                {
                    da.SelectCommand.CommandText = "SELECT * FROM tbTradeTypeDic ORDER BY TradeTypeNum";
                    m_UserInfo.DataAdapterFill(da, m_UserInfo.DidscDS, "tbTradeTypeDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbTradeTypeBoundDic"))
                {
                    da.SelectCommand.CommandText = "SELECT * FROM tbTradeTypeBoundDic ORDER BY TRADETYPENUM";
                    m_UserInfo.DataAdapterFill(da, m_UserInfo.DidscDS, "tbTradeTypeBoundDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbCertTitleLevelDic"))
                {
                    da.SelectCommand.CommandText = "SELECT * FROM tbCertTitleLevelDic order by TitleLevel";
                    m_UserInfo.DataAdapterFill(da, m_UserInfo.DidscDS, "tbCertTitleLevelDic");
                }

                // The finally block still runs after this return. It releases the command and
                // adapter and closes the connection, so the caller works with a disconnected
                // DataSet.
                return ds;
            }
            catch (Exception ex)
            {
                // Any database or fill error ends the read here. Tables already filled are
                // discarded along with ds, because the caller receives only null and the message.
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (ds != null)
                    ds.Dispose();
                if (comm != null)
                    comm.Dispose();
                comm = null;
                ds = null;
                // The adapter is handed back to the helper, and the connection is closed whether
                // the read succeeded or failed.
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }

        /// <summary>
        /// Collects everything needed to start a new application: the eligible technical staff
        /// (tbUserInfo1), the registered engineers (tbUserInfo2), projects, equipment, the company
        /// record and the certificates of the kind given. Returns null with strErrMsg set on
        /// failure.
        /// </summary>
        public DataSet ReadApSuperviseCheckUserInfoDataSet(string strAptitudeKindNum, out string strErrMsg)
        {
            // The same null-on-failure contract as the other readers applies. On success the
            // DataSet holds tbUserInfo1, tbUserInfo2, tbOp, tbEquipInfo, tbCorpBasicInfo,
            // tbCorpCertInfo and tbCertListInfo.
            strErrMsg = "";
            BelralinCommand comm = null;
            BelralinDataAdapter da = null;
            DataSet ds = null;

            // strRegWhere becomes the WHERE condition of the dictionary subquery inside
            // strRegUserSql. It stays empty unless the kind matches one of the branches below.
            string strRegWhere = "";

            // Ages are current year minus birth year, compared in SQL. Someone born exactly 60
            // years before the current year still passes the <= 60 check. SQLite needs
            // strftime('%Y', ...) instead of year(), and Access needs #...# around date literals.
            // Other dates are compared as yyyy-MM-dd text.
            string strWorkYear = string.Format("and {0}-year(tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >='{1}')", DateTime.Now.Year, DateTime.Now.ToString("yyyy-MM-dd"));
            if (m_UserInfo.DataType == DatabaseType.SQLite)
                strWorkYear = string.Format("and {0}-strftime('%Y',tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >='{1}')", DateTime.Now.Year, DateTime.Now.ToString("yyyy-MM-dd"));

            // strWhereReg goes into {1} of strRegUserSql. It keeps a joined registration only if
            // the person's birth-year age is at most 60, the registration has no expiry date or
            // expires today or later, and its type code is 201, 231 or 232. Because the condition
            // tests tbRegThing columns on joined rows, a person appears once for each of their
            // registrations that passes.
            string strWhereReg = string.Format(" and {0}-year(tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >='{1}') and tbRegThing.RegEngineerTypeNum in ('201','231','232')", DateTime.Now.Year, DateTime.Now.ToString("yyyy-MM-dd"));
            if (m_UserInfo.DataType == DatabaseType.SQLite)
                strWhereReg = string.Format(" and {0}-strftime('%Y',tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >='{1}') and tbRegThing.RegEngineerTypeNum in ('201','231','232')", DateTime.Now.Year, DateTime.Now.ToString("yyyy-MM-dd"));
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                strWorkYear = string.Format(" and {0}-year(tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >=#{1}#)", DateTime.Now.Year, DateTime.Now.ToString("yyyy-MM-dd"));
                strWhereReg = string.Format(" and {0}-year(tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >=#{1}#) and tbRegThing.RegEngineerTypeNum in ('201','231','232')", DateTime.Now.Year, DateTime.Now.ToString("yyyy-MM-dd"));
            }
            // strAptitudeKindNum is expected to be 001, 002 or 003. Only those values set the
            // registration filter used in {0} of strRegUserSql, and any other value leaves it
            // empty.
            if (strAptitudeKindNum == "001")
            {
                // For kind 001 the subquery reads "select RegEngineerTypeNum from
                // tbRegEngineerTypeDic where kancha=1". Only people who hold at least one
                // registration of a type flagged kancha are candidates, and 002 and 003 do the
                // same with zonghe and feizonghe.
                strRegWhere = " kancha=1";
                strWorkYear += " and tbRegThing.RegEngineerTypeNum in(select RegEngineerTypeNum from tbRegEngineerTypeDic where kancha=1)";
            }
            else if (strAptitudeKindNum == "002")
            {
                strRegWhere = " zonghe=1 ";
                strWorkYear += " and tbRegThing.RegEngineerTypeNum in(select RegEngineerTypeNum from tbRegEngineerTypeDic where zonghe=1) ";
            }
            else if (strAptitudeKindNum == "003")
            {
                strRegWhere = " feizonghe=1 ";
                strWorkYear += " and tbRegThing.RegEngineerTypeNum  in(select RegEngineerTypeNum from tbRegEngineerTypeDic where feizonghe=1) ";
            }
            //人员列表
            string strTechUserSql = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({1}-year(tbUserInfo.birthday))           as age, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear  from tbUserInfo tbUserInfo  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM  where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')  and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substring(tbUserInfo.techtitlenum,3,3)='3')   or tbUserInfo.UserNum in (select UserNum from tbregthing where substring(REGENGINEERTYPENUM,3,3)='1')  or substring(tbUserInfo.TechtitleNum,3,3) in ('1','2')))))  and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL  and {1}-year(tbUserInfo.birthday)<=60  order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            // This differs from the general text only in the SQLite functions. SQLite's
            // substr(..., 3, 1) takes one character from position 3, while the other two versions
            // take up to three characters.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // Each version of this query keeps a person who is flagged IsTechUser, or who
                // meets all of the following: work status 001, 002 or 003, an engagement that
                // started by today and has not ended before today, and at least one of ten or more
                // years in the current speciality with the title code from position 3 equal to 3,
                // any registration whose type code from position 3 is 1, or a title code from
                // position 3 of 1 or 2. All candidates must also have a status other than 008, a
                // speciality start year, and a birth-year age of at most 60.
                strTechUserSql = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({1}-strftime('%Y',tbUserInfo.birthday))           as age, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear  from tbUserInfo tbUserInfo  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM  where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')  and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substr(tbUserInfo.techtitlenum,3,1)='3')   or tbUserInfo.UserNum in (select UserNum from tbregthing where substr(REGENGINEERTYPENUM,3,1)='1')  or substr(tbUserInfo.TechtitleNum,3,1) in ('1','2')))))  and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL  and {1}-strftime('%Y',tbUserInfo.birthday)<=60  order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            }
            // Placeholders: {0} is the type-flag condition for the kind, {1} is the age, expiry
            // and type-code filter, {2} is today as yyyy-MM-dd, and {3} is the current year.
            string strRegUserSql = " select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo,  tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,tbRegThing.RegLevel, tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME, tbsexdic.sexName,tbRegEngineerTypeDic.RegEngineerTypeNum, case  when tbUserInfo.NowEngageEDate is null then 0 else 1 end IsRetire, case  when tbUserInfo.NowEngageEDate is null then '否' else '是' end IsEDate, {3}-year(tbUserInfo.birthday) as age  from tbUserInfo tbUserInfo  left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex  left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum  left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM  left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum  where tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{2}'  and (tbUserInfo.NowEngageEDate is NULL     or  tbUserInfo.NowEngageEDate>='{2}') and tbUserInfo.birthday is not null  and tbUserInfo.UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum in(select RegEngineerTypeNum from tbRegEngineerTypeDic where {0})) {1}";
            // The IN subquery only decides which people qualify, while the left join to tbRegThing
            // produces one row per registration. For example, a person with two registrations that
            // both pass {1} appears twice, once with each certificate and seal. IsRetire and
            // IsEDate come from the engagement end date here, but both are recomputed after the
            // fill.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strRegUserSql = " select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo,  tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,tbRegThing.RegLevel, tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME, tbsexdic.sexName,tbRegEngineerTypeDic.RegEngineerTypeNum, case  when tbUserInfo.NowEngageEDate is null then 0 else 1 end IsRetire, case  when tbUserInfo.NowEngageEDate is null then '否' else '是' end IsEDate, {3}-strftime('%Y',tbUserInfo.birthday) as age  from tbUserInfo tbUserInfo  left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex  left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum  left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM  left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum  where tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{2}'  and (tbUserInfo.NowEngageEDate is NULL     or  tbUserInfo.NowEngageEDate>='{2}') and tbUserInfo.birthday is not null  and tbUserInfo.UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum in(select RegEngineerTypeNum from tbRegEngineerTypeDic where {0})) {1}";
            }
            // Access needs each join nested in parentheses, so the same queries are written out
            // again for it.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                strTechUserSql = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({1}-year(tbUserInfo.birthday))           as age, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear  from (((((tbUserInfo  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum)  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum)  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum)  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum)  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM)  where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')  and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substring(tbUserInfo.techtitlenum,3,3)='3')   or tbUserInfo.UserNum in (select UserNum from tbregthing where substring(REGENGINEERTYPENUM,3,3)='1')  or substring(tbUserInfo.TechtitleNum,3,3) in ('1','2')))))  and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL  and {1}-year(tbUserInfo.birthday)<=60  order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
                strRegUserSql = " select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo,  tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,tbRegThing.RegLevel, tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME, tbsexdic.sexName,tbRegEngineerTypeDic.RegEngineerTypeNum, case  when tbUserInfo.NowEngageEDate is null then 0 else 1 end IsRetire, case  when tbUserInfo.NowEngageEDate is null then '否' else '是' end IsEDate, {3}-year(tbUserInfo.birthday) as age  from ((((tbUserInfo  left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex)  left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum)  left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM)  left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum)  where tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{2}'  and (tbUserInfo.NowEngageEDate is NULL     or  tbUserInfo.NowEngageEDate>='{2}') and tbUserInfo.birthday is not null  and tbUserInfo.UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum in(select RegEngineerTypeNum from tbRegEngineerTypeDic where {0})) {1}";
            }
            //公司基本信息
            string strCorpSql = "select A.*,A.OwnerDepart as UpManageDepart,A.CorpBirthYear as CorpBirthDate,A.FirstBirthYear as FirstBirthDate,A.Postalcode as PostCode,A.OfficePhone as LinkPhone,A.LegalManTechTitle as LegalManTitle,A.TechManTechTitle as TechManTitle, B.EconTypeName,C.PrincipalUnitName from tbCorpBasicInfo A left join tbEconTypeDic B on A.EconTypeNum=B.EconTypeNum left join tbPrincipalUnitDic C on A.PrincipalUnitNum=C.PrincipalUnitNum";
            //公司证书信息
            string strWhere = " 2>1 ";
            // strWhere starts as 2>1, which is always true, so a kind other than 001, 002 or 003
            // still gives valid SQL and lists every certificate. Kind 001 narrows the list to
            // certificate type 200, and kinds 002 and 003 narrow it to type 300.
            string strCorpCertSql = "select tbCorpCertInfo.*,tbCertTypeDic.CertTypeName,tbCertTitleLevelDic.TitleLevelName from tbCorpCertInfo tbCorpCertInfo left join tbCertTypeDic       on tbCertTypeDic.CertTypeNum     = tbCorpCertInfo.CertTypeNum left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel= tbCorpCertInfo.TitleLevel where ";
            if (strAptitudeKindNum == "001")
            {
                strWhere = "tbCorpCertInfo.CertTypeNum='200' ";
            }
            else if (strAptitudeKindNum == "002" || strAptitudeKindNum == "003")
            {
                strWhere = "tbCorpCertInfo.CertTypeNum='300' ";
            }
            // The same strWhere is also placed in strCertListSql. There the inner join to
            // tbCorpCertInfo supplies the CertTypeNum column it tests, so the certificates and
            // their detail rows cover the same types. Detail rows come with the highest IsPriTrade
            // first.
            strCorpCertSql = strCorpCertSql + strWhere + " order by tbCorpCertInfo.CertTypeNum ";
            //公司专业列表
            string strCertListSql = "select tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName from tbCertListInfo inner join tbCorpCertInfo on tbCertListInfo.CertNum=tbCorpCertInfo.CertNum left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum          = tbCertListInfo.TradeTypeNum left join tbTradeTypeBoundDic on (tbTradeTypeBoundDic.TradeBoundNum   = tbCertListInfo.TradeBoundNum and tbTradeTypeBoundDic.TradeTypeNum=tbCertListInfo.TradeTypeNum) left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel       = tbCertListInfo.TitleLevelNum where " + strWhere + " order by tbCertListInfo.IsPriTrade desc";

            // InitConnection runs only after all the SQL text is built, so choosing dialects and
            // kinds needs no database access.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {

                comm = m_UserInfo.CreateCommand();
                ds = new DataSet();
                // As in the first reader, every later query is run by changing the text of this
                // one adapter's SelectCommand. No parameters are added in this method, so all
                // values are formatted into the text.
                da = m_UserInfo.CreateDataAdapter(comm);
                // {0} of strTechUserSql is today as yyyy-MM-dd and {1} is the current year. A
                // person's work years are the current year minus NOWSPECIALITYBDATE, which holds a
                // year number.
                da.SelectCommand.CommandText = string.Format(strTechUserSql, DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.Year);
                m_UserInfo.DataAdapterFill(da, ds, "tbUserInfo1");
                // For kind 002, {0} becomes "zonghe=1", so the subquery keeps people holding a
                // registration of a zonghe type. {1} adds the age, expiry and 201/231/232 filter,
                // {2} is today, and {3} is the current year used for the age column.
                da.SelectCommand.CommandText = string.Format(strRegUserSql, strRegWhere, strWhereReg, DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.Year);
                m_UserInfo.DataAdapterFill(da, ds, "tbUserInfo2");
                // IsRetire and IsEDate from the query are replaced here using age and sex. Sex "1"
                // over 55, or sex "0" over 60, marks the person as retired. A null age, or any
                // other sex value, leaves the person not retired.
                foreach (DataRow dr in ds.Tables["tbUserInfo2"].Rows)
                {
                    dr["IsRetire"] = 0;
                    if (dr["age"] != System.DBNull.Value)
                    {
                        // For example, sex "1" at age 56 sets IsRetire to 1 and IsEDate to 是. Sex
                        // "0" at age 60 stays 0 and 否, because both tests use a strict
                        // greater-than.
                        if (dr["sex"].ToString() == "1" && int.Parse(dr["age"].ToString()) > 55)
                            dr["IsRetire"] = 1;
                        else if (dr["sex"].ToString() == "0" && int.Parse(dr["age"].ToString()) > 60)
                            dr["IsRetire"] = 1;
                    }
                    // IsEDate always mirrors IsRetire after the loop: 0 gives 否 and 1 gives 是. It
                    // never keeps the value the query produced from the engagement end date.
                    dr["IsEDate"] = dr["IsRetire"].ToString() == "0" ? "否" : "是";
                }
                // Projects and equipment are filled into the same DataSet with the adapter that is
                // still open.
                ReadApSuperviseCheckProjectEquipInfoDataSet(da, ref ds);
                // The selection columns are added after the fills, so they are not part of any
                // query and start as DBNull.
                ds.Tables["tbUserInfo1"].Columns.Add("IsSelected", typeof(Boolean));
                ds.Tables["tbUserInfo2"].Columns.Add("IsSelected", typeof(Boolean));
                // dr1 is a scratch row for the speciality copies below. Each copy is created with
                // NewRow on tbUserInfo1, so it already has every column, including IsSelected.
                DataRow dr1 = null;
                // A person with a second or third speciality is expanded into extra rows, one per
                // speciality. The loop runs backwards, so inserting at i pushes the current row to
                // i + 1 and rows not yet visited are not shifted. For example, a row with both
                // extra specialities becomes three rows: the third-speciality copy, the
                // second-speciality copy, then the original.
                for (int i = ds.Tables["tbUserInfo1"].Rows.Count - 1; i >= 0; i--)
                {
                    if (ds.Tables["tbUserInfo1"].Rows[i]["SpecialityName2"].ToString() != "")
                    {
                        dr1 = ds.Tables["tbUserInfo1"].NewRow();
                        foreach (DataColumn dc in ds.Tables["tbUserInfo1"].Columns)
                        {
                            // Copying column by column also copies IsSelected, which is still
                            // DBNull. A copy therefore starts unselected, like the row it came
                            // from.
                            dr1[dc] = ds.Tables["tbUserInfo1"].Rows[i][dc];
                        }
                        // Only SpecialityName changes in the copy. SpecialityName2 and
                        // SpecialityName3 keep their values, so every row of the same person still
                        // shows all of that person's specialities.
                        dr1["SpecialityName"] = ds.Tables["tbUserInfo1"].Rows[i]["SpecialityName2"];
                        // InsertAt(i) places the copy before the original. The original moves to i
                        // + 1, past the index the loop will visit next.
                        ds.Tables["tbUserInfo1"].Rows.InsertAt(dr1, i);
                    }
                    // Rows[i] may now be the copy inserted just above. That copy has the same
                    // SpecialityName3, so the third-speciality check still applies to the same
                    // person.
                    if (ds.Tables["tbUserInfo1"].Rows[i]["SpecialityName3"].ToString() != "")
                    {
                        dr1 = ds.Tables["tbUserInfo1"].NewRow();
                        foreach (DataColumn dc in ds.Tables["tbUserInfo1"].Columns)
                        {
                            dr1[dc] = ds.Tables["tbUserInfo1"].Rows[i][dc];
                        }
                        // The third-speciality copy is inserted at i in front of the
                        // second-speciality copy. The loop index then drops to i - 1, an original
                        // not yet visited, so neither copy is examined again.
                        dr1["SpecialityName"] = ds.Tables["tbUserInfo1"].Rows[i]["SpecialityName3"];
                        ds.Tables["tbUserInfo1"].Rows.InsertAt(dr1, i);
                    }
                }
                // Company info has no filter and returns every company row. Filling it after the
                // speciality expansion keeps it out of that loop.
                da.SelectCommand.CommandText = strCorpSql;
                m_UserInfo.DataAdapterFill(da, ds, "tbCorpBasicInfo");
                da.SelectCommand.CommandText = strCorpCertSql;
                m_UserInfo.DataAdapterFill(da, ds, "tbCorpCertInfo");
                da.SelectCommand.CommandText = strCertListSql;
                m_UserInfo.DataAdapterFill(da, ds, "tbCertListInfo");
                // The finally block closes the connection after this return, as in the other
                // readers. The DataSet goes back with the IsSelected columns present but unset.
                return ds;

            }
            catch (Exception ex)
            {
                // An error in any fill, in the speciality expansion or in the project and
                // equipment helper ends up here. The caller gets null, never a partly built
                // DataSet.
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (ds != null)
                    ds.Dispose();
                if (comm != null)
                    comm.Dispose();
                comm = null;
                ds = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }

        /// <summary>
        /// 读取企业工程项目和企业设备信息
        /// </summary>
        /// <param name="da"></param>
        /// <param name="ds"></param>
        private void ReadApSuperviseCheckProjectEquipInfoDataSet(BelralinDataAdapter da, ref DataSet ds)
        {
            //企业工程项目SQL
            string strOpSql = " select tbOp.optypenum,tbOp.OpNum,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName,tbOp.OpSize,tbOp.JOBALWAYSTIME as sResult, tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM, TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM,TBBARGAIN.BargainName,tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName,'95-99' as BEDate  From tbOp tbOp  left  join tbOpTypeDic          tbOpTypeDic          on tbOp.OpTypeNum               = tbOpTypeDic.OpTypeNum  inner join tbOpInfoDetail       tbOpInfoDetail       on tbOp.Opnum                   = tbOpInfoDetail.opnum  left  join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM  left  join TBBARGAIN            TBBARGAIN            on tbOp.BARGAINnum              = TBBARGAIN.BARGAINnum  order by tbOp.CrDate desc";

            //企业设备SQL
            string strEquipSql = "select EQUIPNUM, EQUIPNAME, SPEC,EQUIPCOUNT, PERFORM, MEMO from tbEquipInfo ";

            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                // Only Access needs the parenthesised joins. SQL Server and SQLite share the
                // general text.
                strOpSql = " select tbOp.optypenum,tbOp.OpNum,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName,tbOp.OpSize,tbOp.JOBALWAYSTIME as sResult, tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM, TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM,TBBARGAIN.BargainName,tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName,'95-99' as BEDate  From ((((tbOp   left join tbOpTypeDic          tbOpTypeDic          on tbOp.OpTypeNum               = tbOpTypeDic.OpTypeNum)  inner join tbOpInfoDetail       tbOpInfoDetail       on tbOp.Opnum                   = tbOpInfoDetail.opnum)  left join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM)  left join TBBARGAIN            TBBARGAIN            on tbOp.BARGAINnum              = TBBARGAIN.BARGAINnum)  order by tbOp.CrDate desc";
            }
            // The helper runs on the caller's adapter and connection and neither opens nor closes
            // anything, so it only works between the caller's InitConnection and CloseConnection.
            // The inner join to tbOpInfoDetail drops a project that has no detail row and repeats
            // a project once for each detail row it has. Every row gets the same fixed BEDate
            // text, and JOBALWAYSTIME is exposed under the name sResult.
            da.SelectCommand.CommandText = strOpSql;
            m_UserInfo.DataAdapterFill(da, ds, "tbOp");

            da.SelectCommand.CommandText = strEquipSql;
            // The equipment query has no WHERE clause and returns every row of tbEquipInfo.
            m_UserInfo.DataAdapterFill(da, ds, "tbEquipInfo");

            // If either fill throws, the exception leaves before these columns are added and
            // reaches the caller's catch block. Otherwise both selection columns start as DBNull
            // in every row.
            ds.Tables["tbOp"].Columns.Add("IsSelected", typeof(Boolean));
            ds.Tables["tbEquipInfo"].Columns.Add("IsSelected", typeof(Boolean));


        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="ds">数据集</param>
        /// <param name="strErrMsg">返回错误信息</param>
        /// <returns></returns>

        public bool SaveApSuperviseCheckData(ref string strID, string strUpFileName, DataSet ds, out string strErrMsg)
        {
            // Returns true after a commit. On failure it returns false with the exception message,
            // and strID is left as it was passed in.
            strErrMsg = "";
            // strID is a ref parameter that changes during the save. The copy kept here lets the
            // catch block hand the caller back the number it passed in when anything fails.
            string strOldID = strID;
            BelralinTransaction trans = null;
            BelralinCommand comm = null;
            BelralinDataReader dr = null;
            BelralinDataAdapter da = null;
            object obj = null;
            DataTable dt = null;
            string strTemp = "";
            string strUpFileNum = "";
            string strADMINSUBJECTIONNAME = "";
            string strTemp1 = "";
            //上报文件表sql
            string upfilesql = "insert into tbUpfile(UpFileNum,UpFileTypeNum,UpFileName,CreateDate,UserNum) values({0},{1},@UpFileName,'{3}',{4})";
            //申报类别信息
            string typeSql = "insert into tbAptitude(DeclareDate,AppCertNum,AptitudeNum,ATypeNum,Trade,TradeBoundNum,AppLevel,CertTypeNum) values (@DeclareDate,@AppCertNum,@AptitudeNum,@ATypeNum,@Trade,@TradeBoundNum,@AppLevel,@CertTypeNum)";
            //工程项目信息
            string opSql = "insert into tbAptitudeProject(projectNum,opName,ProlevelNum,comDate,OpSize,Bdate,Edate,MassResult,[Memo],TradeBoundNum,DworkPhaseNum,OpTypeNum,SortNum,IsBackUP,AptitudeNum)  values(@projectNum,@opName,@ProlevelNum,@comDate,@OpSize,@Bdate,@Edate,@MassResult,@Memo,@TradeBoundNum,@DworkPhaseNum,@OpTypeNum,@SortNum,@IsBackUP,@AptitudeNum)";
            //企业设备信息
            string equipSql = "insert into tbAptitudeEquip(EquipNum,EquipName,Spec,EquipCount,Perform,[Memo],SortNum,AptitudeNum) values(@EquipNum,@EquipName,@Spec,@EquipCount,@Perform,@Memo,@SortNum,@AptitudeNum)";
            //企业技术人员信息
            string empSql = "insert into tbAptitudeTech(DutyNum,TechTitleNum,TechNum,UserName,Sex,Age,SpecialityNum,WorkYear,FinishSchool,GraduateDate,IDCard,[Memo],LearnSpec,SortNum,TechType,Degree, Qualification,RegCertNum,regSealNum,RegSpecialtyNum,AptitudeNum) values (@DutyNum,@TechTitleNum,@TechNum,@UserName,@Sex,@Age,@SpecialityNum,@WorkYear,@FinishSchool,@GraduateDate,@IDCard,@Memo,@LearnSpec,@SortNum,@TechType,@Degree, @Qualification,@RegCertNum,@regSealNum,@RegSpecialtyNum,@AptitudeNum)";
            //注册人
            string regpeoSql = "insert into tbAptitudeRegPeople(SpecialityNum,RegNum,RegLevel,UserName,Age,RegEngineerTypeNum,RegSealNum,IsRetire,IDCard,[Memo],SortNum,RegCertNum,RegSpecialtyNum,CopyRegSpecialtyNum,AptitudeNum) values (@SpecialityNum,@RegNum,@RegLevel,@UserName,@Age,@RegEngineerTypeNum,@RegSealNum,@IsRetire,@IDCard,@Memo,@SortNum,@RegCertNum,@RegSpecialtyNum,@CopyRegSpecialtyNum,@AptitudeNum)";
            //编制单位信息
            string baseSql = "INSERT INTO TBAPTITUDEBASICINFO(APTITUDENUM,APTITUDEKINDNUM,CORPNAME,CORPCODE,OWNERDEPART,LICENSENUM,STATENUM,REGPRIN,BANK,CORPBIRTHYEAR,POSTALCODE,CORPINTRO,ADDRESS,ORGANDEPARTCHART,OFFICEPHONE,MASSCHART,LEGALMAN,LEGALMANDUTY,COPRCMAN,CORPDMANDUTY,PRINCIPALUNITNUM,BACKBONETECPLC,ISORGANWORD,ISMASSWORD,CERTTYPENUM,OWNERCITY,TECHMAN,TECHMANDUTY,FIRSTBIRTHYEAR,ADMINSUBJECTIONNAME,APTITUDEECONTYPENUM,BARCODE,CorpBirthDate,TechManTitle,AptitudeCertNum,CertMark) SELECT top 1 @APTITUDENUM,@APTITUDEKINDNUM,CORPNAME,CORPCODE,OWNERDEPART,LICENSENUM,STATENUM,REGPRIN,ACCOUNTBANK + ';'+ ACCOUNT,year(CORPBIRTHYEAR),POSTALCODE,@CORPINTRO,ADDRESS,NULL,OFFICEPHONE,NULL,LEGALMAN,LEGALMANDUTY,COPRCMAN,CORPDMANDUTY,PRINCIPALUNITNUM,BACKBONETECPLC,NULL,NULL,CERTTYPENUM,OWNERCITY,TECHMAN,TECHMANDUTY,FIRSTBIRTHYEAR,@ADMINSUBJECTIONNAME,APTITUDEECONTYPENUM,@BARCODE,CORPBIRTHYEAR,TechManTechTitle,@AptitudeCertNum,@CertMark FROM TBCORPBASICINFO";
            // baseSql copies the company fields straight from TBCORPBASICINFO in a single INSERT
            // ... SELECT. Only the application number, kind, introduction, subjection name, bar
            // code, certificate numbers and CertMark come from parameters. ORGANDEPARTCHART,
            // MASSCHART, ISORGANWORD and ISMASSWORD are written as NULL.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                baseSql = "INSERT INTO TBAPTITUDEBASICINFO(APTITUDENUM,APTITUDEKINDNUM,CORPNAME,CORPCODE,OWNERDEPART,LICENSENUM,STATENUM,REGPRIN,BANK,CORPBIRTHYEAR,POSTALCODE,CORPINTRO,ADDRESS,ORGANDEPARTCHART,OFFICEPHONE,MASSCHART,LEGALMAN,LEGALMANDUTY,COPRCMAN,CORPDMANDUTY,PRINCIPALUNITNUM,BACKBONETECPLC,ISORGANWORD,ISMASSWORD,CERTTYPENUM,OWNERCITY,TECHMAN,TECHMANDUTY,FIRSTBIRTHYEAR,ADMINSUBJECTIONNAME,APTITUDEECONTYPENUM,BARCODE,CorpBirthDate,TechManTitle,AptitudeCertNum,CertMark) SELECT @APTITUDENUM,@APTITUDEKINDNUM,CORPNAME,CORPCODE,OWNERDEPART,LICENSENUM,STATENUM,REGPRIN,ACCOUNTBANK + ';'+ ACCOUNT,strftime('%Y',CORPBIRTHYEAR),POSTALCODE,@CORPINTRO,ADDRESS,NULL,OFFICEPHONE,NULL,LEGALMAN,LEGALMANDUTY,COPRCMAN,CORPDMANDUTY,PRINCIPALUNITNUM,BACKBONETECPLC,NULL,NULL,CERTTYPENUM,OWNERCITY,TECHMAN,TECHMANDUTY,FIRSTBIRTHYEAR,@ADMINSUBJECTIONNAME,APTITUDEECONTYPENUM,@BARCODE,CORPBIRTHYEAR,TechManTechTitle,@AptitudeCertNum,@CertMark  FROM TBCORPBASICINFO limit 1";
            }
            string unitSql = "insert into tbTradeComp(TradeCompNum,parentNum,HasUser,NodeType,NodeName,UserCount,Ktechtype,AptitudeNum) values (@TradeCompNum,@parentNum,@HasUser,@NodeType,@NodeName,@Usercount,@Ktechtype,@AptitudeNum)";
            string userSql = " insert into tbUserOwner(TechNum,KTechType,TradeCompNum,SortNum,SPName,UserCount,AptitudeNum,OwnerSpecialityName) values (@TechNum,@KTechType,@TradeCompNum,@SortNum,@SPName,@UserCount,@AptitudeNum,@OwnerSpecialityName)";
            string strFullCorpcode = "";
            string strBarCode = "";
            string strCheckBarCode = "";
            int iCheckBarCode = 0;
            // The connection is opened before the try block. A failure here returns false without
            // running the catch block, so strID is untouched.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                comm = m_UserInfo.CreateCommand();
                comm.CommandText = "Select FullCorpCode from tbCorpBasicInfo";
                obj = comm.ExecuteScalar();
                // The company code read here starts the bar code. It comes from the first value
                // the query returns from tbCorpBasicInfo.
                strFullCorpcode = obj.ToString();
                // The bar code is built from FullCorpCode, then the year and month as yyyyMM, then
                // "41", then a six-digit sequence. Every bar code made in the same month shares
                // this prefix, so the LIKE search below finds the highest sequence used so far.
                strBarCode = strFullCorpcode + System.DateTime.Now.ToString("yyyyMM") + "41";
                // Max compares the bar codes as text. Every match shares the same prefix and the
                // sequence always has six digits, so text order here is the same as numeric order
                // of the sequence.
                comm.CommandText = string.Format("Select Max(BarCode) from tbAptitudeBasicInfo where BarCode like '{0}%'", strBarCode);
                obj = comm.ExecuteScalar();
                // A maximum that is null, DBNull or empty all mean no bar code exists for this
                // prefix yet.
                if (obj == null || obj == System.DBNull.Value || obj.ToString() == "")
                    strCheckBarCode = "000001";
                else
                {
                    strCheckBarCode = obj.ToString();
                    // The last six characters of the current maximum bar code are the sequence. A
                    // stored bar code shorter than six characters makes Substring throw, and the
                    // catch block turns that into a false return.
                    strCheckBarCode = strCheckBarCode.Substring(strCheckBarCode.Length - 6);
                    iCheckBarCode = int.Parse(strCheckBarCode);
                    iCheckBarCode++;
                    // Adding 1000000 and then dropping the leading digit pads the number to six
                    // places. For example, a maximum ending in 000123 gives 123 + 1 = 124, then
                    // 1000124, then "000124". After 999999 the sum is 2000000, so the sequence
                    // comes out as "000000".
                    iCheckBarCode = 1000000 + iCheckBarCode;
                    strCheckBarCode = iCheckBarCode.ToString().Substring(1);
                }
                // For example, the first save of a month with no matching bar code yet ends the
                // code in 000001. The next save in that month finds it as the maximum and ends in
                // 000002.
                strBarCode = strBarCode + strCheckBarCode;

                string strAppCertNum = "";
                int i = 0;
                // The current year comes from getdate() on SQL Server, now() on Access, or a
                // formatted number on SQLite, and Access nests the joins. Only UPCORPNAME and
                // ADMINSUBJECTIONNUM from this row feed the save.
                comm.CommandText = " select TBCORPBASICINFO.UPCORPNAME,TBCORPBASICINFO.ADMINSUBJECTIONNUM,TBCORPBASICINFO.FirstBirthYear,TBCORPBASICINFO.TechMan as ChiefEngineer,tbUserInfo.UserNum,tbEduLevelDic.EDULEVELNAME,tbUserInfo.LEARNSPECIALITY as Specialty,tbTechTitleDic.TechTitleName as ProTitle, (year(getdate())-tbUserInfo.NOWSPECIALITYBDATE) as JobSeniority  from TBCORPBASICINFO TBCORPBASICINFO  left join tbUserInfo     tbUserInfo     on TBCORPBASICINFO.TechMan=tbUserInfo.USERNAME  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum=tbTechTitleDic.TechTitleNum  left join tbEduLevelDic tbEduLevelDic   on tbUserInfo.EduLevelNum =tbEduLevelDic.EduLevelNum ";
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    comm.CommandText = " select TBCORPBASICINFO.UPCORPNAME,TBCORPBASICINFO.ADMINSUBJECTIONNUM,TBCORPBASICINFO.FirstBirthYear,TBCORPBASICINFO.TechMan as ChiefEngineer,tbUserInfo.UserNum,tbEduLevelDic.EDULEVELNAME,tbUserInfo.LEARNSPECIALITY as Specialty,tbTechTitleDic.TechTitleName as ProTitle, ({0}-tbUserInfo.NOWSPECIALITYBDATE) as JobSeniority  from TBCORPBASICINFO TBCORPBASICINFO  left join tbUserInfo     tbUserInfo     on TBCORPBASICINFO.TechMan=tbUserInfo.USERNAME  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum=tbTechTitleDic.TechTitleNum  left join tbEduLevelDic tbEduLevelDic   on tbUserInfo.EduLevelNum =tbEduLevelDic.EduLevelNum ";
                    comm.CommandText = string.Format(comm.CommandText, DateTime.Now.Year);
                }
                else if (m_UserInfo.DataType == DatabaseType.Access)
                {
                    comm.CommandText = " select TBCORPBASICINFO.UPCORPNAME,TBCORPBASICINFO.ADMINSUBJECTIONNUM,TBCORPBASICINFO.FirstBirthYear,TBCORPBASICINFO.TechMan as ChiefEngineer,tbUserInfo.UserNum,tbEduLevelDic.EDULEVELNAME,tbUserInfo.LEARNSPECIALITY as Specialty,tbTechTitleDic.TechTitleName as ProTitle, (year(now())-tbUserInfo.NOWSPECIALITYBDATE) as JobSeniority  from (((TBCORPBASICINFO   left join tbUserInfo     tbUserInfo     on TBCORPBASICINFO.TechMan=tbUserInfo.USERNAME)  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum=tbTechTitleDic.TechTitleNum)  left join tbEduLevelDic tbEduLevelDic   on tbUserInfo.EduLevelNum =tbEduLevelDic.EduLevelNum) ";
                }
                // Only the first company row is used, because the loop breaks after reading it.
                dr = comm.ExecuteReader();

                while (dr.Read())
                {
                    strTemp1 = dr["UPCORPNAME"].ToString();
                    strADMINSUBJECTIONNAME = dr["ADMINSUBJECTIONNUM"].ToString();
                    break;
                }
                // The reader is closed and released before comm runs anything else, because the
                // same command and connection carry every later statement.
                dr.Close();
                dr.Dispose();
                dr = null;
                // A numeric subjection code replaces the superior company name with a category: 1
                // to 31 gives 地方, 40 to 42 gives 国资委, and 43 or more gives 其他. Other values, such
                // as 0 or 32 to 39, keep UPCORPNAME. A code that is not numeric makes int.Parse
                // throw before the transaction starts, so the method returns false with nothing
                // written.
                if (strADMINSUBJECTIONNAME != "")
                {
                    if (int.Parse(strADMINSUBJECTIONNAME) > 0 && int.Parse(strADMINSUBJECTIONNAME) < 32)
                        strTemp1 = "地方";
                    else if (int.Parse(strADMINSUBJECTIONNAME) > 39 && int.Parse(strADMINSUBJECTIONNAME) < 43)
                        strTemp1 = "国资委";
                    else if (int.Parse(strADMINSUBJECTIONNAME) > 42)
                        strTemp1 = "其他";
                }

                // This adapter, and the one made later for the certificate reads, wraps comm.
                // Queries run through it are therefore started by the same command object.
                da = m_UserInfo.CreateDataAdapter(comm);
                da.SelectCommand.CommandText = "select CERTCODE from TBCORPCERTINFO where CERTTYPENUM in ('200','300')";
                DataTable dt2 = new DataTable();
                m_UserInfo.DataAdapterFill(da, dt2);
                // Certificate codes of types 200 and 300 are joined with ";". The leading
                // separator is removed below, and no certificates leaves the string empty.
                foreach (DataRow dr1 in dt2.Rows)
                {
                    strAppCertNum = strAppCertNum + ";" + dr1["CERTCODE"].ToString();
                }
                dt2.Dispose();
                dt2 = null;
                if (strAppCertNum != "")
                    strAppCertNum = strAppCertNum.Substring(1);

                // IsInsert true means an existing application is being re-saved. It is cleared
                // only when a new tbUpfile row is created above.
                bool IsInsert = true;
                //开启事务
                trans = m_UserInfo.BeginTransaction();
                // From here on every statement run on comm belongs to trans, so the upfile work,
                // the deletes and all inserts commit or roll back together. The bar code,
                // subjection name and certificate codes above were read before the transaction
                // began.
                comm.Transaction = trans;
                // An empty ID or "-1" means a new application. A new tbUpfile row gets the next
                // number (max + 1, or 1 when the table is empty or the max is not positive), and
                // IsInsert is cleared so the renumbering branch below is skipped.
                if (strID == "" || strID == "-1")
                {
                    comm.CommandText = "select max(upfileNum) from tbupfile";
                    obj = comm.ExecuteScalar();
                    // A max that is not positive also restarts the numbering at 1.
                    if (obj != null && obj != System.DBNull.Value && int.Parse(obj.ToString()) > 0)
                        strUpFileNum = (int.Parse(obj.ToString()) + 1).ToString();
                    else
                        strUpFileNum = "1";

                    //tbUpFile
                    upfilesql = string.Format(upfilesql, strUpFileNum, 14, strUpFileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), m_UserInfo.UserID);
                    // The format fills {0} with the new number, {1} with the upfile type 14, {3}
                    // with the current time and {4} with the user ID. The file name itself is
                    // bound through @UpFileName.
                    comm.CommandText = upfilesql;
                    comm.Parameters.Clear();
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName ?? ""));
                    comm.ExecuteNonQuery();
                    comm.Parameters.Clear();

                    // The caller gets the new number back through the ref parameter.
                    strID = strUpFileNum;
                    IsInsert = false;
                }
                //删除原来的记录
                comm.Parameters.Clear();
                // For a new application strID already holds the new number, so these deletes
                // usually find no rows. For an edit they remove every child row of the old number
                // before anything is rewritten, which is why no row of the old application
                // survives a successful save.
                comm.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID));
                comm.CommandText = "delete from tbAptitudeRegPeople where AptitudeNum=@AptitudeNum";
                comm.ExecuteNonQuery();
                comm.CommandText = "delete from tbAptitudeTech  where AptitudeNum=@AptitudeNum";
                comm.ExecuteNonQuery();
                comm.CommandText = "delete from  tbAptitudeSuperviseCheck where AptitudeNum=@AptitudeNum";
                comm.ExecuteNonQuery();
                comm.CommandText = "delete from tbAptitudeEquip where AptitudeNum=@AptitudeNum";
                comm.ExecuteNonQuery();
                comm.CommandText = "delete from tbAptitudeProject where AptitudeNum=@AptitudeNum";
                comm.ExecuteNonQuery();
                comm.CommandText = "delete from tbAptitude where AptitudeNum=@AptitudeNum";
                comm.ExecuteNonQuery();
                comm.CommandText = "delete from tbTradeComp where AptitudeNum=@AptitudeNum";
                comm.ExecuteNonQuery();
                comm.CommandText = "delete from tbUserOwner where AptitudeNum=@AptitudeNum";
                comm.ExecuteNonQuery();
                comm.CommandText = "delete from TBAPTITUDEBASICINFO where AptitudeNum=@AptitudeNum";
                comm.ExecuteNonQuery();
                comm.Parameters.Clear();

                // For an existing application, its tbUpfile row is refreshed and then moved to a
                // new number equal to the current max + 1. strID takes that new number, so every
                // insert below is filed under it. For example, editing file 5 while the max is 9
                // deletes the rows of 5, moves upfile 5 to 10, and writes all new rows with
                // AptitudeNum 10.
                if (IsInsert)
                {
                    // SENDSUCCESSTIME is reset to null, so a saved edit always counts as not yet
                    // reported.
                    comm.CommandText = string.Format("update tbUpFile set CreateDate='{1}',UserNum={0},UpfileName=@UpFileName,SENDSUCCESSTIME=null where UpFileNum=@UpFileNum", m_UserInfo.UserID, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    // This branch runs only for an edit. Both updates below match on the old
                    // number, which is still in strID at this point.
                    comm.Parameters.Clear();
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName ?? ""));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID));
                    comm.ExecuteNonQuery();

                    comm.CommandText = "update  tbupfile set UpFileName=@UpFileName where UpFileNum =@UpFileNum ";
                    comm.ExecuteNonQuery();
                    comm.Parameters.Clear();
                    // The max is read after the refreshing updates, so it cannot be lower than the
                    // row's own number. For example, editing the file whose number is already the
                    // max, say 9, moves it to 10.
                    comm.CommandText = "select max(upfileNum) from tbupfile";
                    obj = comm.ExecuteScalar();
                    if (obj != null && obj != System.DBNull.Value && int.Parse(obj.ToString()) > 0)
                        strUpFileNum = (int.Parse(obj.ToString()) + 1).ToString();
                    else
                        strUpFileNum = "1";

                    // The renumbering runs inside the transaction after the max is read, so the
                    // new number cannot collide with rows written earlier in this same
                    // transaction.
                    comm.CommandText = string.Format("update  tbupfile set UpFileNum={0} where UpFileNum =@UpFileNum ", strUpFileNum);
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID));
                    comm.ExecuteNonQuery();
                    comm.Parameters.Clear();
                    strID = strUpFileNum;
                }

                //企业类别信息
                foreach (DataRow dr1 in ds.Tables["tbAptitude"].Rows)
                {
                    // Parameters are cleared at the start of every row, because the same command
                    // also ran the max query, and each insert adds its own full set.
                    comm.Parameters.Clear();
                    // AppCertNum is re-read for every row inside the transaction, so rows saved in
                    // one call get consecutive numbers. For example, a max of 7 gives 8 and 9 to
                    // two rows. An empty table or a max that is not positive starts at 1.
                    comm.CommandText = "select max(AppCertNum) from tbAptitude";
                    obj = comm.ExecuteScalar();
                    if (obj != null && obj != System.DBNull.Value && int.Parse(obj.ToString()) > 0)
                        dr1["AppCertNum"] = (int.Parse(obj.ToString()) + 1);
                    else
                        dr1["AppCertNum"] = 1;
                    //保存到数据库
                    comm.CommandText = typeSql;
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@DeclareDate", DateTime.Now, 2));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@AppCertNum", dr1["AppCertNum"]));
                    // strID is now the final number: the new one for a new application, or the
                    // renumbered one for an edit. Every insert below uses the same value.
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ATypeNum", dr1["ATypeNum"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Trade", dr1["Trade"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundNum", dr1["TradeBoundNum"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@AppLevel", dr1["AppLevel"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@CertTypeNum", dr1["CertTypeNum"]));
                    comm.ExecuteNonQuery();

                }
                // The certificate tables are read again on the same command, so the reads take
                // part in the open transaction.
                da = m_UserInfo.CreateDataAdapter(comm);
                // dstCert is a separate DataSet for building CertMark. It never mixes with the
                // caller's tables.
                DataSet dstCert = new DataSet();
                da.SelectCommand.CommandText = "select tbCorpCertInfo.*,tbCertTitleLevelDic.TitleLevelName from tbCorpCertInfo tbCorpCertInfo left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel = tbCorpCertInfo.TitleLevel where tbCorpCertInfo.CertTypeNum in('200','300','800','500') order by tbCorpCertInfo.CertTypeNum";
                m_UserInfo.DataAdapterFill(da, dstCert, "tbCorpCertInfo");
                // The detail rows come ordered by certificate number, then by IsPriTrade
                // descending, then by level. ReadCertPrintDescriptionForShow takes rows from the
                // front, so this order decides which trade is written first in each certificate's
                // description.
                da.SelectCommand.CommandText = "select tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName from tbCertListInfo tbCertListInfo left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum           = tbCertListInfo.TradeTypeNum left join tbTradeTypeBoundDic on (tbTradeTypeDic.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum and tbTradeTypeBoundDic.TradeBoundNum     = tbCertListInfo.TradeBoundNum) left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel        = tbCertListInfo.TitleLevelNum where tbCertListInfo.certnum in(select certnum from tbCorpCertInfo where CertTypeNum in('200','300','500','800')) order by tbCertListInfo.CertNum,tbCertListInfo.IsPriTrade desc,tbCertTitleLevelDic.TitleLevel";
                m_UserInfo.DataAdapterFill(da, dstCert, "tbCertListInfo");
                string strCertName = "";
                string strTempName = "";
                string strTempName1 = "";
                // CertMark is always built from four sections, in this order: survey (200), design
                // (300), construction (800) and supervision (500). Each section is followed by a
                // blank line, and a section with no certificates still prints its heading.
                DataRow[] drc = dstCert.Tables["tbCorpCertInfo"].Select("CertTypeNum=200");
                strTempName = "工程勘察：";
                foreach (DataRow dr2 in drc)
                {
                    // Each certificate adds its code in full-width brackets, then its trade
                    // description, then its expiry date when CertEffectDate is set.
                    strTempName1 = "（" + dr2["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(dr2["CertTypeNum"].ToString(), dr2["CertNum"].ToString(), dstCert.Tables["tbCertListInfo"]);
                    if (dr2["CertEffectDate"] != DBNull.Value)
                        strTempName1 = strTempName1 + "（有效期至" + ((System.DateTime)dr2["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";

                    strTempName = strTempName + strTempName1;
                }
                // For example, one survey certificate with code C, description D and an expiry
                // date produces 工程勘察：（C）D（有效期至yyyy-MM-dd）, followed by two line breaks.
                strCertName = strCertName + strTempName + "\r\n\r\n";

                strTempName1 = "";
                strTempName = "工程设计：";
                drc = dstCert.Tables["tbCorpCertInfo"].Select("CertTypeNum=300");
                foreach (DataRow dr2 in drc)
                {
                    strTempName1 = "（" + dr2["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(dr2["CertTypeNum"].ToString(), dr2["CertNum"].ToString(), dstCert.Tables["tbCertListInfo"]);
                    if (dr2["CertEffectDate"] != DBNull.Value)
                        strTempName1 = strTempName1 + "（有效期至" + ((System.DateTime)dr2["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";

                    strTempName = strTempName + strTempName1;
                }
                strCertName = strCertName + strTempName + "\r\n\r\n";

                strTempName1 = "";
                strTempName = "建筑施工：";
                // Descriptions for types 800 and 500 start each detail line with a line break.
                // Their trades therefore print on separate lines after the code in brackets, while
                // survey and design text continues on the same line.
                drc = dstCert.Tables["tbCorpCertInfo"].Select("CertTypeNum=800");
                foreach (DataRow dr2 in drc)
                {
                    strTempName1 = "（" + dr2["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(dr2["CertTypeNum"].ToString(), dr2["CertNum"].ToString(), dstCert.Tables["tbCertListInfo"]);
                    if (dr2["CertEffectDate"] != DBNull.Value)
                        strTempName1 = strTempName1 + "（有效期至" + ((System.DateTime)dr2["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";

                    strTempName = strTempName + strTempName1;
                }
                strCertName = strCertName + strTempName + "\r\n\r\n";


                strTempName1 = "";
                strTempName = "工程监理：";
                drc = dstCert.Tables["tbCorpCertInfo"].Select("CertTypeNum=500");
                foreach (DataRow dr2 in drc)
                {
                    strTempName1 = "（" + dr2["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(dr2["CertTypeNum"].ToString(), dr2["CertNum"].ToString(), dstCert.Tables["tbCertListInfo"]);
                    if (dr2["CertEffectDate"] != DBNull.Value)
                        strTempName1 = strTempName1 + "（有效期至" + ((System.DateTime)dr2["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";

                    strTempName = strTempName + strTempName1;
                }
                strCertName = strCertName + strTempName + "\r\n\r\n";

                comm.Parameters.Clear();
                // Only the first company row is copied into the basic info. SQL Server and Access
                // use "top 1" and SQLite uses "limit 1". The bank and account are stored as
                // "bank;account", and the founding date is reduced to its year.
                comm.CommandText = baseSql;
                comm.Parameters.Add(m_UserInfo.CreateParamter("@APTITUDENUM", strID));
                // The caller's DataSet must hold a TBAPTITUDEBASICINFO table with at least one
                // row. Only the first row supplies the kind and the introduction, and a missing
                // table or an empty one throws and rolls back the whole save.
                comm.Parameters.Add(m_UserInfo.CreateParamter("@APTITUDEKINDNUM", ds.Tables["TBAPTITUDEBASICINFO"].Rows[0]["APTITUDEKINDNUM"]));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@ADMINSUBJECTIONNAME", strTemp1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeCertNum", strAppCertNum));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@CertMark", strCertName));
                // CorpIntro is passed as binary. The print method decodes it back to text with the
                // system default code page.
                comm.Parameters.Add(m_UserInfo.CreateParamter("@CorpIntro", ds.Tables["TBAPTITUDEBASICINFO"].Rows[0]["CorpIntro"], 1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strBarCode));
                comm.ExecuteNonQuery();

                //保存注册人信息
                i = 1;
                // Registered people are numbered in groups: 011/012, then 021/022, then 030, then
                // 211, then every other code in ascending order. Numbering continues across the
                // groups. For example, two people in the first group and one with 030 get 1, 2 and
                // 3.
                DataRow[] drs = ds.Tables["tbAptitudeRegPeople"].Select("RegEngineerTypeNum='011' or RegEngineerTypeNum='012'", "RegEngineerTypeNum asc");
                // When a sort is given, Select returns the rows sorted by code, so in this first
                // group all 011 holders are numbered before the 012 holders. The 030 and 211
                // selects need no sort, because every row in them has the same code.
                if (drs != null && drs.Length > 0)
                {
                    for (int j = 0; j < drs.Length; j++)
                    {
                        // SortNum is written into the caller's rows. The caller's DataSet keeps
                        // these numbers even if the save later fails and rolls back.
                        drs[j]["SortNum"] = i;
                        i++;
                    }
                }

                drs = ds.Tables["tbAptitudeRegPeople"].Select("RegEngineerTypeNum='021' or RegEngineerTypeNum='022'", "RegEngineerTypeNum asc");
                if (drs != null && drs.Length > 0)
                {
                    for (int j = 0; j < drs.Length; j++)
                    {
                        drs[j]["SortNum"] = i;
                        i++;
                    }
                }

                drs = ds.Tables["tbAptitudeRegPeople"].Select("RegEngineerTypeNum='030'");
                if (drs != null && drs.Length > 0)
                {
                    for (int j = 0; j < drs.Length; j++)
                    {
                        drs[j]["SortNum"] = i;
                        i++;
                    }
                }

                drs = ds.Tables["tbAptitudeRegPeople"].Select("RegEngineerTypeNum='211'");
                if (drs != null && drs.Length > 0)
                {
                    for (int j = 0; j < drs.Length; j++)
                    {
                        drs[j]["SortNum"] = i;
                        i++;
                    }
                }

                // A row with a null RegEngineerTypeNum matches none of these filters, so it keeps
                // the SortNum it came with.
                drs = ds.Tables["tbAptitudeRegPeople"].Select("RegEngineerTypeNum<>'011' and RegEngineerTypeNum<>'012' and RegEngineerTypeNum<>'021' and RegEngineerTypeNum<>'022' and RegEngineerTypeNum<>'030' and RegEngineerTypeNum<>'211'", "RegEngineerTypeNum asc");
                if (drs != null && drs.Length > 0)
                {
                    for (int j = 0; j < drs.Length; j++)
                    {
                        drs[j]["SortNum"] = i;
                        i++;
                    }
                }

                // Rows are inserted in table order. The printed order comes from the SortNum
                // values set above, not from the insert order.
                foreach (DataRow dr1 in ds.Tables["tbAptitudeRegPeople"].Rows)
                {
                    // Every column of the row is passed through unchanged except AptitudeNum,
                    // which is replaced by strID. A row that was loaded from another application
                    // is therefore filed under the number being saved.
                    comm.Parameters.Clear();
                    comm.CommandText = regpeoSql;
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@SpecialityNum", dr1["SpecialityNum"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RegNum", dr1["RegNum"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RegLevel", dr1["RegLevel"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr1["UserName"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Age", dr1["Age"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", dr1["RegEngineerTypeNum"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RegSealNum", dr1["RegSealNum"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@IsRetire", dr1["IsRetire"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr1["IDCard"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Memo", dr1["Memo"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", dr1["SortNum"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RegCertNum", dr1["RegCertNum"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RegSpecialtyNum", dr1["RegSpecialtyNum"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@CopyRegSpecialtyNum", dr1["CopyRegSpecialtyNum"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID));
                    comm.ExecuteNonQuery();
                }
                string strQua = "";
                //保存技术人员信息
                DataView dv = new DataView(ds.Tables["tbAptitudeTech"]);
                // Technicians are numbered in the order of title name, then speciality. SortNum is
                // not a sort key of the view, so changing it while iterating does not reorder the
                // view.
                dv.Sort = "TECHTITLEName asc,SpecialityNum asc";
                // i starts at 0 and is incremented before use, so the first technician in
                // title-and-speciality order gets SortNum 1.
                i = 0;

                foreach (DataRowView dr1 in dv)
                {
                    i++;
                    dr1["SortNum"] = i;
                    comm.Parameters.Clear();
                    // Only registrations that have not expired, and whose type is not 600, count.
                    // The first such row supplies the registration type, certificate and seal. A
                    // person with none gets empty strings instead of nulls.
                    strTemp = "select RegSealNum,REGCERTNUM,REGENGINEERTYPENUM from tbRegThing  where (AVAILABILITYDATE is NULL or AVAILABILITYDATE>='{0}')  and REGENGINEERTYPENUM<>'600' and UserNum=@UserNum";
                    // da already holds the adapter created for the certificate reads, so this test
                    // finds it non-null and reuses it. Its SelectCommand is comm, so the
                    // registration lookup runs inside the transaction.
                    if (da == null)
                        da = m_UserInfo.CreateDataAdapter(comm);
                    // A fill adds rows to an existing table, so the table is disposed and created
                    // again for each technician. Without that, one person's registrations would
                    // pile up behind the next person's.
                    if (dt != null)
                        dt.Dispose();
                    dt = null;
                    dt = new DataTable();
                    // Today's date goes into the text as yyyy-MM-dd. A registration that expires
                    // today still counts, because the test is greater than or equal.
                    da.SelectCommand.CommandText = string.Format(strTemp, DateTime.Now.ToString("yyyy-MM-dd"));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr1["TechNum"]));
                    m_UserInfo.DataAdapterFill(da, dt);
                    comm.Parameters.Clear();
                    if (dt.Rows.Count > 0)
                    {
                        // The first matching row's type code, certificate number and seal are
                        // written into the view row, which changes the caller's tbAptitudeTech
                        // table. The insert below then reads the values back from that row.
                        dr1["REGSPECIALTYNUM"] = dt.Rows[0]["REGENGINEERTYPENUM"];
                        dr1["REGCERTNUM"] = dt.Rows[0]["REGCERTNUM"];
                        dr1["REGSEALNUM"] = dt.Rows[0]["REGSEALNUM"];
                    }
                    else
                    {
                        dr1["REGSPECIALTYNUM"] = "";
                        dr1["REGCERTNUM"] = "";
                        dr1["REGSEALNUM"] = "";
                    }

                    // ReadQualification overwrites the command text and clears the parameters of
                    // the shared command. empSql and its parameters must therefore be set after
                    // this call.
                    strQua = ReadQualification(comm, dr1["TechNum"].ToString());
                    comm.CommandText = empSql;
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@DutyNum", dr1["DutyNum"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleNum", dr1["TechTitleNum"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@TechNum", dr1["TechNum"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr1["UserName"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Sex", dr1["Sex"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Age", dr1["Age"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@SpecialityNum", dr1["SpecialityNum"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@WorkYear", dr1["WorkYear"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@FinishSchool", dr1["FinishSchool"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@GraduateDate", dr1["GraduateDate"], 2));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr1["IDCard"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Memo", dr1["Memo"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@LearnSpec", dr1["LearnSpec"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", dr1["SortNum"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@TechType", dr1["TechType"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Degree", dr1["Degree"]));
                    //上岗资格
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Qualification", strQua));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RegCertNum", dr1["RegCertNum"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@regSealNum", dr1["regSealNum"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RegSpecialtyNum", dr1["RegSpecialtyNum"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID));
                    comm.ExecuteNonQuery();
                }
                dv.Dispose();
                dv = null;

                //保存企业机构信息
                foreach (DataRow dr1 in ds.Tables["tbTradeComp"].Rows)
                {
                    // Company structure rows are inserted exactly as the caller supplied them,
                    // apart from AptitudeNum. The parent numbers link rows within this table, so
                    // they stay valid only if the caller kept them consistent.
                    comm.Parameters.Clear();
                    comm.CommandText = unitSql;
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@TradeCompNum", dr1["TradeCompNum"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@parentNum", dr1["parentNum"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@HasUser", dr1["HasUser"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@NodeType", dr1["NodeType"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@NodeName", dr1["NodeName"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UserCount", dr1["UserCount"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Ktechtype", dr1["Ktechtype"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID));
                    comm.ExecuteNonQuery();
                }
                //保存人员机构信息
                foreach (DataRow dr1 in ds.Tables["tbUserOwner"].Rows)
                {
                    // Ownership rows refer to tbTradeComp through TradeCompNum and to technicians
                    // through TechNum. Both values are stored as given, without being checked
                    // against the rows inserted above.
                    comm.Parameters.Clear();
                    comm.CommandText = userSql;
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@TechNum", dr1["TechNum"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@KTechType", dr1["KTechType"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@TradeCompNum", dr1["TradeCompNum"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", dr1["SortNum"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@SPName", dr1["SPName"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UserCount", dr1["UserCount"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@OwnerSpecialityName", dr1["OwnerSpecialityName"]));
                    comm.ExecuteNonQuery();
                }

                i++;
                //保存工程项目信息
                foreach (DataRow dr1 in ds.Tables["tbAptitudeProject"].Rows)
                {
                    comm.Parameters.Clear();
                    comm.CommandText = opSql;
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@projectNum", dr1["projectNum"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@opName", dr1["opName"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ProlevelNum", dr1["ProlevelNum"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@comDate", dr1["comDate"], 2));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@OpSize", dr1["OpSize"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Bdate", dr1["Bdate"], 2));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Edate", dr1["Edate"], 2));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@MassResult", dr1["MassResult"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Memo", dr1["Memo"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundNum", dr1["TradeBoundNum"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@DworkPhaseNum", dr1["DWorkPhaseNum"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@OpTypeNum", dr1["OpTypeNum"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", i));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@IsBackUP", dr1["IsBackUP"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID));
                    comm.ExecuteNonQuery();
                }

                //保存企业设备信息
                i = 0;
                // Equipment is numbered 1, 2, 3 and so on in the order of the caller's table. For
                // example, three rows get SortNum 1, 2 and 3 whatever their EquipNum values are.
                foreach (DataRow dr1 in ds.Tables["tbAptitudeEquip"].Rows)
                {
                    i++;
                    comm.Parameters.Clear();
                    comm.CommandText = equipSql;
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@EquipNum", dr1["EquipNum"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@EquipName", dr1["EquipName"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Spec", dr1["Spec"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@EquipCount", dr1["EquipCount"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Perform", dr1["Perform"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Memo", dr1["Memo"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", i));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID));
                    comm.ExecuteNonQuery();
                }
                //保存安监信息
                comm.Parameters.Clear();
                // Only the first supervise-check row is saved. The table must hold at least one
                // row, or indexing it throws and the whole save rolls back.
                comm.CommandText = "insert into tbAptitudeSuperviseCheck(AptitudeNum,OfficePlace,JsbApContent,JsbCertCode,JstApContent,JstCertCode,MarketAction,WorkQuality) values(@AptitudeNum,@OfficePlace,@JsbApContent,@JsbCertCode,@JstApContent,@JstCertCode,@MarketAction,@WorkQuality)";
                // This row is written after every other table, so a missing supervise-check row
                // only fails once all the earlier inserts have already run inside the transaction.
                // The rollback then undoes all of them.
                comm.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@OfficePlace", ds.Tables["tbAptitudeSuperviseCheck"].Rows[0]["OfficePlace"]));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@JsbApContent", ds.Tables["tbAptitudeSuperviseCheck"].Rows[0]["JsbApContent"]));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@JsbCertCode", ds.Tables["tbAptitudeSuperviseCheck"].Rows[0]["JsbCertCode"]));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@JstApContent", ds.Tables["tbAptitudeSuperviseCheck"].Rows[0]["JstApContent"]));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@JstCertCode", ds.Tables["tbAptitudeSuperviseCheck"].Rows[0]["JstCertCode"]));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@MarketAction", ds.Tables["tbAptitudeSuperviseCheck"].Rows[0]["MarketAction"]));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@WorkQuality", ds.Tables["tbAptitudeSuperviseCheck"].Rows[0]["WorkQuality"]));
                comm.ExecuteNonQuery();

                //提交事务
                trans.Commit();
                // By now strID holds the committed number, either the new one or the renumbered
                // one, and the caller reads it back through the ref parameter.
                return true;

            }
            catch (Exception ex)
            {
                // The rollback undoes the upfile insert or renumbering, the deletes and every
                // insert. strID returns to the value passed in, so the caller does not keep a
                // number that was never committed.
                if (trans != null)
                    trans.Rollback();
                strID = strOldID;

                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // The reader is normally already closed and set to null. It is still open here
                // only when an exception struck between ExecuteReader and the close.
                if (dr != null)
                {
                    dr.Close();
                    dr.Dispose();
                }
                //清除事务
                if (trans != null)
                    trans.Dispose();
                if (comm != null)
                    comm.Dispose();
                if (dt != null)
                    dt.Dispose();
                comm = null;
                trans = null;
                dr = null;
                // Only the adapter that da holds last is handed back here. After that the
                // connection is closed whether the save committed or rolled back.
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// Returns the short names of a person's valid registrations (not type 600, and not
        /// expired), joined with ";", or an empty string when there are none. It reuses the
        /// caller's command, so it must run while the caller's transaction is open, and it leaves
        /// both the command text and the parameters changed.
        /// </summary>
        private string ReadQualification(BelralinCommand comm, string strUserNum)
        {
            // The result is built in strTemp. dr is declared but never opened, and the helper's
            // own adapter and table are released before the method returns.
            string strTemp = "";
            BelralinDataReader dr = null;
            BelralinDataAdapter da = null;
            DataTable dt1 = null;
            // On SQL Server and Access the comparison uses getdate() and now(), which include the
            // time of day, so a date stored as midnight today already falls below it. The SQLite
            // text compares with today written as yyyy-MM-dd.
            comm.CommandText = "select REGENGINEERTYPESHORTNAME from TBREGTHING t1 left join TBREGENGINEERTYPEDIC t2 on t1.REGENGINEERTYPENUM=t2.REGENGINEERTYPENUM  where t1.REGENGINEERTYPENUM<>'600' and (t1.AVAILABILITYDATE is NULL or t1.AVAILABILITYDATE>=getdate()) AND t1.UserNum=@UserNum";
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                comm.CommandText = "select REGENGINEERTYPESHORTNAME from TBREGTHING t1 left join TBREGENGINEERTYPEDIC t2 on t1.REGENGINEERTYPENUM=t2.REGENGINEERTYPENUM  where t1.REGENGINEERTYPENUM<>'600' and (t1.AVAILABILITYDATE is NULL or t1.AVAILABILITYDATE>='{0}') AND t1.UserNum=@UserNum";
            }
            else if (m_UserInfo.DataType == DatabaseType.Access)
            {
                comm.CommandText = "select REGENGINEERTYPESHORTNAME from TBREGTHING t1 left join TBREGENGINEERTYPEDIC t2 on t1.REGENGINEERTYPENUM=t2.REGENGINEERTYPENUM  where t1.REGENGINEERTYPENUM<>'600' and (t1.AVAILABILITYDATE is NULL or t1.AVAILABILITYDATE>=now()) AND t1.UserNum=@UserNum";
            }

            // Only the SQLite text has a {0} placeholder, filled with today as yyyy-MM-dd. The
            // other two dialects compare against the database's own current date.
            comm.CommandText = string.Format(comm.CommandText, DateTime.Now.ToString("yyyy-MM-dd"));
            comm.Parameters.Clear();
            comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strUserNum));
            // A new adapter wraps the caller's command, so the query runs in whatever transaction
            // comm carries. The parameters are cleared again after the fill, but the command text
            // is left as this query.
            da = m_UserInfo.CreateDataAdapter(comm);
            dt1 = new DataTable();
            m_UserInfo.DataAdapterFill(da, dt1);
            comm.Parameters.Clear();
            foreach (DataRow dr1 in dt1.Rows)
            {
                // A registration with no dictionary match gives an empty short name through the
                // left join. For example, one known type A plus one unmatched type gives "A;".
                strTemp = strTemp + ";" + dr1["REGENGINEERTYPESHORTNAME"].ToString();
            }
            dt1.Dispose();
            dt1 = null;
            // Only this helper's adapter is released. The connection and the caller's command stay
            // open for the caller's next statement.
            m_UserInfo.CloseDbDataAdapter(da);
            da = null;
            if (strTemp != "")
                strTemp = strTemp.Substring(1);
            return strTemp;
        }


        /// <summary>
        /// 读取证书自动打印文字
        /// </summary>
        /// <param name="strCertTypeNum"></param>
        /// <param name="strCertNum"></param>
        /// <param name="dt0022"></param>
        /// <returns></returns>
        private string ReadCertPrintDescriptionForShow(string strCertTypeNum, string strCertNum, DataTable dt0022)
        {
            // Builds the printed trade text for one certificate from its detail rows. The text
            // depends on the certificate type: types 200 and 300 group rows, types 800 and 500
            // list them one per line, and any other type returns an empty string.
            string strTradeTypeName = "";
            string strTradeBoundName = "";
            string strTitleLevelName = "";
            // str22 is the suffix written after a bracketed bound list. It is reset to 专业 for each
            // row group and changed only in the design branch.
            string str22 = "专业";
            string strTemp = "";
            string strTemp1 = "";
            DataTable dt = null;

            DataRow[] drs = null;
            DataRow[] drs1 = null;

            // strArr holds bound names that, when they appear in a design entry, suppress the
            // suffix after the brackets.
            string[] strArr = { "建筑工程", "人防工程" };
            // strArr1 holds design trade names whose entries take 专项 as the suffix instead of 专业.
            // The match is on the whole trade name.
            string[] strArr1 = { "建筑装饰工程设计专项", "建筑智能化系统设计专项", "建筑幕墙工程设计专项", "轻型钢结构工程设计专项", "风景园林工程设计专项", "消防设施工程设计专项", "环境工程",  "照明工程设计专项" };
            DataRow dr1;
            // dt1 holds only the detail rows of this certificate. The caller's table is never
            // changed, because rows are only deleted from copies.
            DataTable dt1 = dt0022.Clone();
            // strCertNum goes into the filter unquoted, so it must be numeric text. An empty value
            // makes the filter expression invalid, and Select throws into the caller's catch
            // block.
            drs1 = dt0022.Select("CertNum=" + strCertNum);
            foreach (DataRow dr in drs1)
            {
                dr1 = dr;
                dt1.ImportRow(dr1);
            }
            string strTitleLevelNum = "-1";
            // For survey certificates (200), rows with the same trade type and level are merged
            // into one entry, with their bound names joined by "、" inside full-width brackets and
            // followed by 专业. Entries are separated by "；" and the text ends with "。".
            if (strCertTypeNum == "200")
            {
                // The grouping loop deletes rows as it goes, so it works on a copy and dt1 stays
                // complete.
                dt = dt1.Copy();
                while (dt.Rows.Count > 0)
                {
                    strTradeTypeName = dt.Rows[0]["TRADETYPEName"].ToString();
                    strTradeBoundName = dt.Rows[0]["TradeBoundName"].ToString();
                    strTitleLevelName = dt.Rows[0]["TitleLevelName"].ToString();
                    strTitleLevelNum = dt.Rows[0]["TitleLevelNum"].ToString();
                    // An empty level becomes -1 so the Select expression stays valid. It then
                    // matches only rows whose level is also -1.
                    if (strTitleLevelNum == "")
                        strTitleLevelNum = "-1";
                    // For example, rows (trade T, level L, bound a), (T, L, b) and (T, L2, c) give
                    // T（a、b）专业 followed by L's name on the first pass. The second pass gives
                    // T（c）专业 followed by L2's name, and the two entries are joined with "；" and
                    // ended with "。".
                    drs = dt.Select(string.Format("TradeTypeNum={0} and TitleLevelNum={1}", dt.Rows[0]["TradeTypeNum"].ToString(), strTitleLevelNum));
                    // A length of 0 happens when the level was empty and became -1. That row, like
                    // a row with no partner, takes the single-row branch and is deleted on its
                    // own.
                    if (drs != null && drs.Length > 1)
                    {
                        strTemp = "";
                        foreach (DataRow dr5 in drs)
                        {
                            dr1 = dr5;
                            if (dr1["TradeBoundName"].ToString() == "" || dr1["TradeBoundName"].ToString() == "")
                                continue;
                            else if (strTemp == "")
                                strTemp = dr1["TradeBoundName"].ToString();
                            else
                                strTemp = strTemp + "、" + dr1["TradeBoundName"].ToString();
                        }
                        // If every bound name in the group is empty, strTemp stays empty and the
                        // entry is just the trade name followed by the level name.
                        if (strTemp != "")
                            strTemp = "（" + strTemp + "）专业";

                        if (strTemp1 == "")
                            strTemp1 = strTradeTypeName + strTemp + strTitleLevelName;
                        else
                            strTemp1 = strTemp1 + "；" + strTradeTypeName + strTemp + strTitleLevelName;

                        // The group is deleted from the end so the indexes of the remaining group
                        // members stay valid. AcceptChanges then removes the deleted rows, so
                        // Rows[0] moves on to the next ungrouped row and the loop ends once every
                        // row is used.
                        for (int i = drs.Length - 1; i >= 0; i--)
                        {
                            drs[i].Delete();
                        }
                    }
                    else
                    {
                        // A single row with a bound name prints it in brackets followed by 专业.
                        // Without a bound name only the trade and level names are printed.
                        if (strTradeBoundName != "")
                            strTemp = strTradeTypeName + "（" + strTradeBoundName + "）专业" + strTitleLevelName;
                        else
                            strTemp = strTradeTypeName + strTitleLevelName;
                        if (strTemp1 == "")
                            strTemp1 = strTemp;
                        else
                            strTemp1 = strTemp1 + "；" + strTemp;
                        dt.Rows[0].Delete();
                    }
                    dt.AcceptChanges();
                }
                if (strTemp1 != "")
                    strTemp1 = strTemp1 + "。";
            }
            else if (strCertTypeNum == "300")
            {
                // A design certificate with trade type 900 is described only by that trade name
                // plus 甲级. All other rows are ignored in that case.
                drs = dt1.Select("TradeTypeNum=900");
                if (drs != null && drs.Length > 0)
                {
                    // Only the first type-900 row is used, and the text ends with 甲级 and no final
                    // "。", unlike the grouped branch.
                    strTemp1 = drs[0]["TRADETYPEName"].ToString() + "甲级";
                }
                else
                {
                    // The same group-and-delete loop as the survey branch runs here. On top of it,
                    // the design rules choose between the 专业 and 专项 suffixes or leave the suffix
                    // out.
                    dt = dt1.Copy();
                    while (dt.Rows.Count > 0)
                    {
                        strTradeTypeName = dt.Rows[0]["TRADETYPEName"].ToString();
                        strTradeBoundName = dt.Rows[0]["TradeBoundName"].ToString();
                        strTitleLevelName = dt.Rows[0]["TitleLevelName"].ToString();
                        str22 = "专业";
                        // Trade names in strArr1 take the suffix 专项 instead of 专业.
                        foreach (string s1 in strArr1)
                        {
                            if (s1.Equals(strTradeTypeName))
                            {
                                str22 = "专项";
                                break;
                            }
                        }
                        strTitleLevelNum = dt.Rows[0]["TitleLevelNum"].ToString();
                        if (strTitleLevelNum == "")
                            strTitleLevelNum = "-1";
                        drs = dt.Select(string.Format("TradeTypeNum={0} and TitleLevelNum={1}", dt.Rows[0]["TradeTypeNum"].ToString(), strTitleLevelNum));
                        if (drs != null && drs.Length > 1)
                        {
                            strTemp = "";
                            foreach (DataRow dr5 in drs)
                            {
                                dr1 = dr5;
                                if (dr1["TradeBoundName"].ToString() == "")
                                    continue;
                                else if (strTemp == "")
                                    strTemp = dr1["TradeBoundName"].ToString();
                                else
                                    strTemp = strTemp + "、" + dr1["TradeBoundName"].ToString();
                            }
                            if (strTemp != "")
                            {
                                // When the merged bound names contain one of the strArr names, the
                                // suffix is left off after the brackets.
                                Boolean IsSX = false;
                                foreach (string s1 in strArr)
                                {
                                    if (strTemp.Contains(s1))
                                    {
                                        IsSX = true;
                                        break;
                                    }
                                }
                                // For example, merged bounds 建筑工程、人防工程 contain a strArr name, so
                                // the entry reads T（建筑工程、人防工程） followed directly by the level
                                // name. Here any occurrence inside the merged text counts, while
                                // the single-row branch below needs an exact match.
                                if (IsSX)
                                {
                                    strTemp = "（" + strTemp + "）";
                                }
                                else
                                {
                                    strTemp = "（" + strTemp + "）" + str22;
                                }
                            }

                            if (strTemp1 == "")
                                strTemp1 = strTradeTypeName + strTemp + strTitleLevelName;
                            else
                                strTemp1 = strTemp1 + "；" + strTradeTypeName + strTemp + strTitleLevelName;

                            for (int i = drs.Length - 1; i >= 0; i--)
                            {
                                drs[i].Delete();
                            }
                        }
                        else
                        {
                            if (strTradeBoundName != "")
                            {
                                // A single bound name that is exactly one of the strArr names also
                                // drops the suffix.
                                List<string> lstTemp = new List<string>(strArr);
                                if (lstTemp.Contains(strTradeBoundName))
                                {
                                    strTemp = strTradeTypeName + "（" + strTradeBoundName + "）" + strTitleLevelName;
                                }
                                else
                                    strTemp = strTradeTypeName + "（" + strTradeBoundName + "）" + str22 + strTitleLevelName;
                            }
                            else
                                strTemp = strTradeTypeName + strTitleLevelName;
                            if (strTemp1 == "")
                                strTemp1 = strTemp;
                            else
                                strTemp1 = strTemp1 + "；" + strTemp;
                            dt.Rows[0].Delete();
                        }
                        dt.AcceptChanges();
                    }

                    // The full stop is added only when at least one entry was written, so a
                    // certificate without detail rows contributes an empty description.
                    if (strTemp1 != "")
                        strTemp1 = strTemp1 + "。";
                }
            }
            else if (strCertTypeNum == "800")
            {
                // Construction certificates list one line per detail row, each starting with a
                // line break, with the bound name written before the trade name.
                foreach (object dr1ss in dt1.Rows)
                {
                    dr1 = (DataRow)dr1ss;
                    strTradeTypeName = dr1["TRADETYPEName"].ToString();
                    strTradeBoundName = dr1["TradeBoundName"].ToString();
                    strTitleLevelName = dr1["TitleLevelName"].ToString();
                    // For example, two rows give "\r\nB1T1L1\r\nB2T2L2", with each line holding
                    // the bound name, then the trade name, then the level name. The text therefore
                    // starts with a line break.
                    strTemp1 = strTemp1 + "\r\n" + strTradeBoundName + strTradeTypeName + strTitleLevelName;
                }

            }
            else if (strCertTypeNum == "500")
            {
                // Supervision certificates list one line per detail row with the trade name and
                // level only. The bound name is not used.
                foreach (object dr1ss in dt1.Rows)
                {
                    dr1 = (DataRow)dr1ss;
                    strTradeTypeName = dr1["TRADETYPEName"].ToString();
                    strTitleLevelName = dr1["TitleLevelName"].ToString();
                    // Each line holds the trade name followed by the level name, and like the 800
                    // branch the text opens with a line break.
                    strTemp1 = strTemp1 + "\r\n" + strTradeTypeName + strTitleLevelName;
                }
            }
            if (dt1 != null)
                dt1.Dispose();
            // dt exists only after the 200 or 300 branch has run, which is why it is checked for
            // null before disposal.
            if (dt != null)
                dt.Dispose();
            return strTemp1;
        }

        /// <summary>
        /// Reads a saved application for display. Technicians, registered people, projects and
        /// equipment come back ordered by SortNum.
        /// </summary>
        public DataSet ReadApSuperviceCheckShowDataSet(string strUpFileNum, string strAptitudeKindNum, out string strErrMsg)
        {
            // strAptitudeKindNum is not used by any query in this method. Every table is filtered
            // only by the upfile number.
            strErrMsg = "";
            DataSet ds = null;
            BelralinCommand comm = null;
            BelralinDataAdapter da = null;

            string strSql = "select TBAPTITUDE.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName,case TBAPTITUDE.ATypeNum    when '001' then '核定'    when '002' then '升级'    when '004' then '增项'    when '013' then '延续'    when '005' then '其他'    else            ''     end as ATypeName from TBAPTITUDE TBAPTITUDE left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum          = TBAPTITUDE.Trade left join tbTradeTypeBoundDic on (tbTradeTypeDic.TradeTypeNum         = tbTradeTypeBoundDic.TradeTypeNum and tbTradeTypeBoundDic.TradeBoundNum = TBAPTITUDE.TradeBoundNum) left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel       = TBAPTITUDE.AppLevel where TBAPTITUDE.AptitudeNum=@AptitudeNum";
            string strTradeCompSql = "select * from tbTradeComp         where AptitudeNum=@AptitudeNum";
            string strUserOwnerSql = "select * from tbUserOwner         where AptitudeNum=@AptitudeNum";
            // The speciality number is repeated under three more names so each can be bound on its
            // own.
            string strAptitudeTechSql = "select tbAptitudeTech.*,tbAptitudeTech.SpecialityNum as SpecialityNum2,tbAptitudeTech.SpecialityNum as SpecialityNum3,tbAptitudeTech.SpecialityNum as SpecialityNum4,tbsexdic.sexname,tbTechTitleDic.TechTitleName from tbAptitudeTech  tbAptitudeTech left join tbsexdic       on tbsexdic.sexnum             = tbAptitudeTech.sex left join tbTechTitleDic on tbTechTitleDic.TechTitleNum = tbAptitudeTech.TechTitleNum where tbAptitudeTech.AptitudeNum=@AptitudeNum order by tbAptitudeTech.SortNum";
            // IsRetire 1 prints as 是. Any other value, including null, prints as 否.
            string strAptitudeRegPeopleSql = "select tbAptitudeRegPeople.*,tbRegEngineerTypeDic.RegEngineerTypeName,TBREGENGINEERSPECIALTYDIC.RegSpecialtyName, case tbAptitudeRegPeople.IsRetire    when 1 then '是'    else        '否' end as IsRetireName from tbAptitudeRegPeople tbAptitudeRegPeople left join tbRegEngineerTypeDic      on tbRegEngineerTypeDic.RegEngineerTypeNum   = tbAptitudeRegPeople.RegEngineerTypeNum left join TBREGENGINEERSPECIALTYDIC on TBREGENGINEERSPECIALTYDIC.RegSpecialtyNum = tbAptitudeRegPeople.RegSpecialtyNum  where tbAptitudeRegPeople.AptitudeNum=@AptitudeNum order by tbAptitudeRegPeople.SortNum";
            string strAptitudeProject = "select tbAptitudeProject.*,tbOpTypeDic.OpTypeName,tbDesignWorkPhaseDic.DWorkPhaseName from tbAptitudeProject  tbAptitudeProject left join tbOpTypeDic          on tbOpTypeDic.OpTypeNum              = tbAptitudeProject.OpTypeNum left join tbDesignWorkPhaseDic on tbDesignWorkPhaseDic.DWorkPhaseNum = tbAptitudeProject.DWorkPhaseNum where tbAptitudeProject.AptitudeNum=@AptitudeNum order by tbAptitudeProject.SortNum";
            string strAptitudeEquip = "select * from tbAptitudeEquip     where AptitudeNum=@AptitudeNum order by SortNum";
            // The basic-info row is joined to the principal unit, state and economic-type
            // dictionaries, so the display gets names next to the stored codes.
            string strApBasic = "select tbAptitudeBasicInfo.*,tbPrincipalUnitDic.PrincipalUnitName,tbStateDic.StateName,tbAptitudeEconTypeDic.AptitudeEconTypeName from tbAptitudeBasicInfo tbAptitudeBasicInfo left join tbPrincipalUnitDic    on tbPrincipalUnitDic.PrincipalUnitNum       = tbAptitudeBasicInfo.PrincipalUnitNum left join tbStateDic            on tbStateDic.StateNum                       = tbAptitudeBasicInfo.StateNum left join tbAptitudeEconTypeDic on tbAptitudeEconTypeDic.AptitudeEconTypeNum = tbAptitudeBasicInfo.AptitudeEconTypeNum where tbAptitudeBasicInfo.AptitudeNum=@AptitudeNum";
            string strApSc = "select * from tbAptitudeSuperviseCheck where AptitudeNum=@AptitudeNum";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                comm = m_UserInfo.CreateCommand();
                comm.CommandText = strSql;
                comm.Parameters.Clear();
                // As in the first reader, the upfile number is the AptitudeNum value, and the one
                // parameter serves each of the fills below.
                comm.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strUpFileNum));
                da = m_UserInfo.CreateDataAdapter(comm);
                ds = new DataSet();
                //设置申请资质信息
                m_UserInfo.DataAdapterFill(da, ds, "TBAPTITUDE");

                da.SelectCommand.CommandText = strTradeCompSql;
                m_UserInfo.DataAdapterFill(da, ds, "tbTradeComp");
                da.SelectCommand.CommandText = strUserOwnerSql;
                m_UserInfo.DataAdapterFill(da, ds, "tbUserOwner");
                da.SelectCommand.CommandText = strAptitudeTechSql;
                m_UserInfo.DataAdapterFill(da, ds, "tbAptitudeTech");
                da.SelectCommand.CommandText = strAptitudeRegPeopleSql;
                m_UserInfo.DataAdapterFill(da, ds, "tbAptitudeRegPeople");
                da.SelectCommand.CommandText = strAptitudeProject;
                m_UserInfo.DataAdapterFill(da, ds, "tbAptitudeProject");
                da.SelectCommand.CommandText = strAptitudeEquip;
                m_UserInfo.DataAdapterFill(da, ds, "tbAptitudeEquip");

                //设置安监信息
                da.SelectCommand.CommandText = strApBasic;
                m_UserInfo.DataAdapterFill(da, ds, "tbAptitudeBasicInfo");
                da.SelectCommand.CommandText = strApSc;
                m_UserInfo.DataAdapterFill(da, ds, "tbAptitudeSuperviseCheck");

                // The connection is closed in the finally block after this return, and the caller
                // keeps a disconnected DataSet.
                return ds;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (ds != null)
                    ds.Dispose();
                if (comm != null)
                    comm.Dispose();
                comm = null;
                ds = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }

        /// <summary>
        /// 更新安全生产条件审查表安全监督检查结果输入结果
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="strOfficePlace"></param>
        /// <param name="strJsbApContent"></param>
        /// <param name="strJsbCertCode"></param>
        /// <param name="strJstApContent"></param>
        /// <param name="strJstCertCode"></param>
        /// <param name="strMarketAction"></param>
        /// <param name="strWorkQuality"></param>
        /// <param name="iType"></param>
        /// <param name="strBarCode"></param>
        /// <returns></returns>
        public int UpdateAptitudeSuperviseCheckInfo(string strID, string strOfficePlace, string strJsbApContent, string strJsbCertCode, string strJstApContent, string strJstCertCode, string strMarketAction, string strWorkQuality, int iType, out string strBarCode)
        {
            // Returns 1 after a commit, 0 after a connection or database error (both shown in a
            // message box), and -1 when the user declines to change a reported record. strBarCode
            // stays empty unless a reported record was given a new bar code.
            strBarCode = "";
            string strErrMsg = "";
            BelralinTransaction trans = null;
            BelralinCommand comm = null;
            object obj = null;
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                // The connection error is shown to the user here, because this method returns a
                // status code instead of a message.
                MessageBox.Show(null, strErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }
            try
            {
                comm = m_UserInfo.CreateCommand();
                //开启事务
                trans = m_UserInfo.BeginTransaction();
                // Both the bar-code work and the column update run in this transaction, so a
                // failure leaves neither the new bar code nor the edited columns behind.
                comm.Transaction = trans;
                comm.CommandText = "select SENDSUCCESSTIME from TBUPFILE where UPFILENUM =@UpFileNum";
                comm.Parameters.Clear();
                comm.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID));
                obj = comm.ExecuteScalar();
                comm.Parameters.Clear();
                // SENDSUCCESSTIME is only non-null once the file has been reported. Changing a
                // reported record gives it a fresh bar code and clears the send time, so the
                // record has to be reported again.
                if (obj != null && obj != System.DBNull.Value)
                {
                    // Only a read has run in the transaction so far. Answering anything but Yes
                    // returns -1 with nothing changed, and the finally block releases the
                    // transaction and the connection.
                    if (MessageBox.Show(null, "该申报记录已上报，请保存后重新上报否则数据无效！是否保存修改？", "确认",
                         MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                        return -1;
                    //如果对该文件重新输入审查信息则重新生成编码
                    string strCheckBarCode = "";
                    // The new bar code uses the same prefix-plus-six-digit rule as the one in
                    // SaveApSuperviseCheckData, but the company code here comes from
                    // m_UserInfo.FullCorpCode rather than from tbCorpBasicInfo. For example, a
                    // maximum ending in 000041 gives 1000042, and dropping the first digit leaves
                    // "000042".
                    strBarCode = m_UserInfo.FullCorpCode + DateTime.Now.ToString("yyyyMM") + "41";
                    comm.CommandText = string.Format("Select Max(BarCode) from tbAptitudeBasicInfo where BarCode like '{0}%'", strBarCode);
                    obj = comm.ExecuteScalar();
                    if (obj == null || obj == System.DBNull.Value)
                        strCheckBarCode = "000001";
                    else
                    {
                        strCheckBarCode = obj.ToString().Substring(obj.ToString().Length - 6);
                        // For example, a stored bar code ending in 000009 gives 1000000 + 9 + 1 =
                        // 1000010, which becomes "000010".
                        strCheckBarCode = (1000000 + int.Parse(strCheckBarCode) + 1).ToString();
                        strCheckBarCode = strCheckBarCode.Substring(1);
                    }
                    strBarCode = strBarCode + strCheckBarCode;
                    // Only this application's basic info gets the new bar code.
                    comm.CommandText = string.Format("Update tbAptitudeBasicInfo set BarCode='{0}' where AptitudeNum=@AptitudeNum", strBarCode);
                    comm.Parameters.Clear();
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID));
                    comm.ExecuteNonQuery();

                    // Clearing the send time marks the file as not reported. A later call
                    // therefore skips this whole branch and keeps the new bar code.
                    comm.CommandText = "Update TBUPFILE set SENDSUCCESSTIME=null where UPFILENUM=@UpFileNum";
                    comm.Parameters.Clear();
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID));
                    comm.ExecuteNonQuery();
                }


                comm.Parameters.Clear();
                // iType 1 writes only the office place and the two approval/certificate pairs. Any
                // other value writes only MarketAction and WorkQuality, so neither call overwrites
                // the other group's columns. Null strings are stored as empty strings.
                if (iType == 1)
                {
                    comm.CommandText = "update tbAptitudeSuperviseCheck set OfficePlace=@OfficePlace,JsbApContent=@JsbApContent,JsbCertCode=@JsbCertCode,JstApContent=@JstApContent,JstCertCode=@JstCertCode where AptitudeNum=@AptitudeNum";
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@OfficePlace", strOfficePlace ?? ""));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@JsbApContent", strJsbApContent ?? ""));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@JsbCertCode", strJsbCertCode ?? ""));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@JstApContent", strJstApContent ?? ""));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@JstCertCode", strJstCertCode ?? ""));
                }
                else
                {
                    comm.CommandText = "update tbAptitudeSuperviseCheck set MarketAction=@MarketAction,WorkQuality=@WorkQuality where AptitudeNum=@AptitudeNum";
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@MarketAction", strMarketAction ?? ""));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@WorkQuality", strWorkQuality ?? ""));
                }
                // @AptitudeNum is added after the SET parameters in both cases, so every name sits
                // in the same position as in either text.
                comm.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID));
                comm.ExecuteNonQuery();
                //提交事务
                trans.Commit();
                return 1;
            }
            catch (Exception ex)
            {
                // The rollback undoes the bar code and send-time changes as well as the column
                // update. The message is shown before 0 is returned.
                if (trans != null)
                    trans.Rollback();
                MessageBox.Show(null, ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }
            finally
            {
                //清除事务
                if (trans != null)
                    trans.Dispose();
                if (comm != null)
                    comm.Dispose();
                // The connection is closed on every path that passed InitConnection, including the
                // -1 return.
                m_UserInfo.CloseConnection();
                trans = null;
            }
        }

        /// <summary>
        /// 读取建设工程企业资质审批申报表打印数据集合
        /// </summary>
        /// <param name="strUpFileNum">汇交文件序号</param>
        /// <param name="strErrMsg">返回错误信息</param>
        /// <returns></returns>
        public DataSet ReadApSuperviseCheckDataSet_Print(string strUpFileNum, string strAptitudeKindNum, out Boolean IsSend, out string strErrMsg)
        {
            // IsSend and strErrMsg are assigned first, so both out values are set even when the
            // method returns early.
            IsSend = false;
            // On failure the DataSet is null and strErrMsg holds the reason. IsSend stays false
            // unless the send-time query runs and finds a value.
            strErrMsg = "";
            DataSet ds = null;
            BelralinCommand comm = null;
            BelralinDataAdapter da = null;

            // declare_date comes back as an empty text column, so the loop below can store the
            // formatted date in it for printing.
            string strSql = "select TBAPTITUDE.*,'' as declare_date, tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName,case TBAPTITUDE.ATypeNum    when '001' then '核定'    when '002' then '升级'    when '004' then '增项'    when '013' then '延续'    when '005' then '其他'    else            ''     end as ATypeName from TBAPTITUDE TBAPTITUDE left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum          = TBAPTITUDE.Trade left join tbTradeTypeBoundDic on (tbTradeTypeDic.TradeTypeNum         = tbTradeTypeBoundDic.TradeTypeNum and tbTradeTypeBoundDic.TradeBoundNum = TBAPTITUDE.TradeBoundNum) left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel       = TBAPTITUDE.AppLevel where TBAPTITUDE.AptitudeNum=@AptitudeNum";
            string strTradeCompSql = "select * from tbTradeComp         where AptitudeNum=@AptitudeNum";
            string strUserOwnerSql = "select * from tbUserOwner         where AptitudeNum=@AptitudeNum";
            string strAptitudeTechSql = "select tbAptitudeTech.*,tbsexdic.sexname,tbTechTitleDic.TechTitleName from tbAptitudeTech  tbAptitudeTech left join tbsexdic       on tbsexdic.sexnum             = tbAptitudeTech.sex left join tbTechTitleDic on tbTechTitleDic.TechTitleNum = tbAptitudeTech.TechTitleNum where tbAptitudeTech.AptitudeNum=@AptitudeNum order by tbAptitudeTech.SortNum";
            string strAptitudeRegPeopleSql = "select tbAptitudeRegPeople.*,tbRegEngineerTypeDic.RegEngineerTypeName,TBREGENGINEERSPECIALTYDIC.RegSpecialtyName, case tbAptitudeRegPeople.IsRetire    when 1 then '是'    else        '否' end as IsRetireName from tbAptitudeRegPeople tbAptitudeRegPeople left join tbRegEngineerTypeDic      on tbRegEngineerTypeDic.RegEngineerTypeNum   = tbAptitudeRegPeople.RegEngineerTypeNum left join TBREGENGINEERSPECIALTYDIC on TBREGENGINEERSPECIALTYDIC.RegSpecialtyNum = tbAptitudeRegPeople.RegSpecialtyNum  where tbAptitudeRegPeople.AptitudeNum=@AptitudeNum order by tbAptitudeRegPeople.SortNum";
            string strAptitudeEquip = "select * from tbAptitudeEquip     where AptitudeNum=@AptitudeNum order by SortNum";
            // corp_Intro comes back as an empty text column that receives the decoded introduction
            // later. The two year columns are repeated under the names FirstBirth_Year and
            // CorpBirth_Year.
            string strApBasic = "select tbAptitudeBasicInfo.*, '' as corp_Intro,FirstBirthYear as FirstBirth_Year,CorpBirthYear as CorpBirth_Year,tbPrincipalUnitDic.PrincipalUnitName,tbStateDic.StateName,tbAptitudeEconTypeDic.AptitudeEconTypeName from tbAptitudeBasicInfo tbAptitudeBasicInfo left join tbPrincipalUnitDic    on tbPrincipalUnitDic.PrincipalUnitNum       = tbAptitudeBasicInfo.PrincipalUnitNum left join tbStateDic            on tbStateDic.StateNum                       = tbAptitudeBasicInfo.StateNum left join tbAptitudeEconTypeDic on tbAptitudeEconTypeDic.AptitudeEconTypeNum = tbAptitudeBasicInfo.AptitudeEconTypeNum where tbAptitudeBasicInfo.AptitudeNum=@AptitudeNum";
            string strApSc = "select * from tbAptitudeSuperviseCheck where AptitudeNum=@AptitudeNum";
            //取得参数
            string strSql1 = "select CertMark as tradeName,CertMark as KanCha,CertMark as SQNR,AdminSubjectionName as HeDing,AdminSubjectionName as ShengJi,AdminSubjectionName as ZengXiang,AdminSubjectionName as YanXu,AdminSubjectionName as QiTa    from tbAptitudeBasicInfo as  CanShu where 1<>1";
            string strReggerSql = "";

            if (strAptitudeKindNum == "001")//--- 勘察
            {
                strReggerSql = "select a.*,case IsRetire  when 1 then '是'    else        '否' end as IsRetireName ,b.regengineertypename  from TBAPTITUDEREGPEOPLE a left join TBREGENGINEERTYPEDIC b on(a.regengineertypenum=b.regengineertypenum) )  where a.aptitudenum=@AptitudeNum order by a.sortnum ";
            }
            else if (strAptitudeKindNum == "002")//--- 综合
            {
                strReggerSql = "select a.*,case IsRetire  when 1 then '是'    else        '否' end as IsRetireName ,b.regengineertypename  from TBAPTITUDEREGPEOPLE a  left join TBREGENGINEERTYPEDIC b on(a.regengineertypenum=b.regengineertypenum)   where a.aptitudenum=@AptitudeNum and a.RegEngineerTypeNum not in ('201','231','232')  order by a.sortnum";
            }
            else if (strAptitudeKindNum == "003")//--- 非综合
            {
                strReggerSql = "select a.*,case IsRetire  when 1 then '是'    else        '否' end as IsRetireName ,b.regengineertypename  from  TBAPTITUDEREGPEOPLE a  left join TBREGENGINEERTYPEDIC b on(a.regengineertypenum=b.regengineertypenum)   where a.aptitudenum=@AptitudeNum order by a.sortnum ";
            }

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                comm = m_UserInfo.CreateCommand();
                comm.CommandText = strSql;
                comm.Parameters.Clear();
                // As in the other readers, one @AptitudeNum parameter serves every application
                // fill until it is cleared before the queries that take no parameters.
                comm.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strUpFileNum));
                da = m_UserInfo.CreateDataAdapter(comm);
                ds = new DataSet();
                //设置申请资质信息
                m_UserInfo.DataAdapterFill(da, ds, "TBAPTITUDE");

                da.SelectCommand.CommandText = strTradeCompSql;
                m_UserInfo.DataAdapterFill(da, ds, "tbTradeComp");
                da.SelectCommand.CommandText = strUserOwnerSql;
                m_UserInfo.DataAdapterFill(da, ds, "tbUserOwner");
                da.SelectCommand.CommandText = strAptitudeTechSql;
                m_UserInfo.DataAdapterFill(da, ds, "tbAptitudeTech");
                da.SelectCommand.CommandText = strAptitudeRegPeopleSql;
                m_UserInfo.DataAdapterFill(da, ds, "tbAptitudeRegPeople");
                da.SelectCommand.CommandText = strAptitudeEquip;
                m_UserInfo.DataAdapterFill(da, ds, "tbAptitudeEquip");

                //设置安监信息
                da.SelectCommand.CommandText = strApBasic;
                m_UserInfo.DataAdapterFill(da, ds, "tbAptitudeBasicInfo");

                da.SelectCommand.CommandText = strApSc;
                m_UserInfo.DataAdapterFill(da, ds, "tbAptitudeSuperviseCheck");
                // The parameter is removed so the CanShu and certificate queries, which have no
                // parameters, run on a command with an empty parameter list.
                comm.Parameters.Clear();

                // The condition 1<>1 is never true, so CanShu is filled with columns but no rows.
                // Its eight columns take the types of CertMark and AdminSubjectionName, and one
                // row is added by hand further down.
                da.SelectCommand.CommandText = strSql1; //设置参数表
                m_UserInfo.DataAdapterFill(da, ds, "CanShu");

                da.SelectCommand.CommandText = "select tbCorpCertInfo.*,tbCertTitleLevelDic.TitleLevelName from tbCorpCertInfo tbCorpCertInfo left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel = tbCorpCertInfo.TitleLevel where tbCorpCertInfo.CertTypeNum in('200','300','800','500') order by tbCorpCertInfo.CertTypeNum";
                // These are the same certificate queries the save method uses for CertMark. They
                // are read unfiltered, so a print shows the company's current certificates rather
                // than those in force when the application was saved.
                m_UserInfo.DataAdapterFill(da, ds, "tbCorpCertInfo");
                da.SelectCommand.CommandText = "select tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName from tbCertListInfo tbCertListInfo left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum           = tbCertListInfo.TradeTypeNum left join tbTradeTypeBoundDic on (tbTradeTypeDic.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum and tbTradeTypeBoundDic.TradeBoundNum     = tbCertListInfo.TradeBoundNum) left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel        = tbCertListInfo.TitleLevelNum where tbCertListInfo.certnum in(select certnum from tbCorpCertInfo where CertTypeNum in('200','300','500','800')) order by tbCertListInfo.CertNum,tbCertListInfo.IsPriTrade desc,tbCertTitleLevelDic.TitleLevel";
                m_UserInfo.DataAdapterFill(da, ds, "tbCertListInfo");

                // The send-time check reuses the adapter's command. The @UpFileNum parameter is
                // cleared again right after it.
                da.SelectCommand.CommandText = "select SENDSUCCESSTIME from TBUPFILE where UPFILENUM =@UpFileNum";
                comm.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strUpFileNum));
                object obj = da.SelectCommand.ExecuteScalar();
                comm.Parameters.Clear();
                // A non-null send time means the file has been reported, and IsSend tells the
                // caller so.
                if (obj != null && obj != System.DBNull.Value)
                    IsSend = true;

                // Only KanCha and SQNR are set to empty text. The other six columns of the row
                // stay DBNull.
                DataRow dr1 = ds.Tables["CanShu"].NewRow();
                dr1["KanCha"] = "";
                dr1["SQNR"] = "";
                ds.Tables["CanShu"].Rows.Add(dr1);

                // The loop variable is typed as object and cast, so each row is written in place.
                foreach (object dr3 in ds.Tables["TBAPTITUDE"].Rows)
                {
                    // declare_date takes the yyyy年MM月dd日 form. For example, a DeclareDate on the
                    // fifth day of the third month prints as yyyy年03月05日, with the year in front.
                    dr1 = (DataRow)dr3;
                    // declare_date is an empty text column from the query, filled here in the
                    // yyyy年MM月dd日 form for printing. A null DeclareDate leaves it empty.
                    if (dr1["DeclareDate"] != DBNull.Value)
                        dr1["declare_date"] = ((System.DateTime)dr1["DeclareDate"]).ToString("yyyy年MM月dd日");
                }
                // The check avoids adding a second Node column when the table already has one, for
                // example through select *.
                if (!ds.Tables["tbAptitudeEquip"].Columns.Contains("Node"))
                    ds.Tables["tbAptitudeEquip"].Columns.Add("Node", typeof(string));
                // Node numbers the equipment from 1 in SortNum order.
                for (int i = 0; i < ds.Tables["tbAptitudeEquip"].Rows.Count; i++)
                {
                    // For example, three equipment rows get Node "1", "2" and "3" in SortNum
                    // order. An existing Node value is overwritten.
                    ds.Tables["tbAptitudeEquip"].Rows[i]["Node"] = (i + 1).ToString();
                }

                foreach (object dr3 in ds.Tables["tbAptitudeBasicInfo"].Rows)
                {
                    dr1 = (DataRow)dr3;
                    // The binary introduction is decoded with the system default code page into
                    // the text column corp_Intro. A null introduction leaves that column empty.
                    if (dr1["corpIntro"] != DBNull.Value)
                        dr1["corp_Intro"] = System.Text.Encoding.Default.GetString((byte[])dr1["corpIntro"]);
                }

                // The connection is closed in the finally block after this return, and the caller
                // prints from the disconnected DataSet.
                return ds;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (ds != null)
                    ds.Dispose();
                if (comm != null)
                    comm.Dispose();
                comm = null;
                ds = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }

    }
}
