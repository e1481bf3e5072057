/*
 * Gathers the data for one company report into a single DataSet: two staff lists, project and
 * equipment data, the company's basic and certificate records, a certificate summary text and a
 * set of headcounts. Queries are built as strings, and several are swapped for SQLite or Access
 * variants according to m_UserInfo.DataType. All of them run over one connection that m_UserInfo
 * opens before the try block and closes in finally. Summary text and counts are written into the
 * first row of tbCorpBasicInfo, so that table must already be filled when they are computed. On
 * any failure the method returns null and puts the message in strErrMsg.
 */
using System;
using System.Data;

namespace Epdm.OperationLogic
{
    public partial class OutProRecordManagerClass
    {
        /// <summary>
        /// Returns the filled DataSet, or null with strErrMsg set, either when the connection
        /// cannot be opened or when any step inside the try block throws.
        /// </summary>
        public DataSet ReadUserProjectEquipInfoDataSet_XinJiang(out string strErrMsg)
        {
            // Starts empty so a successful call reports no message; InitConnection and the catch
            // block overwrite it on failure.
            strErrMsg = "";

            // These three are declared outside the try so that finally can release whatever was
            // created before an exception.
            BelralinCommand myCommand = null;
            BelralinDataAdapter myDataAdapter = null;

            DataSet retDataSet = null;


            // Goes into placeholder {0} of comString2, inside the tbRegThing subquery, as an extra
            // condition that holds for every row, so the subquery is only limited by
            // RegEngineerTypeNum.
            string usernumFilter = " and  2>1 ";
            // Goes into placeholder {1} of comString2 and adds two conditions to the outer query.
            // Age is the current year minus the birth year, so it must be at most 60. The joined
            // tbRegThing row must also have no AvailabilityDate or one no earlier than today.
            // Because age counts whole calendar years, someone whose birth year is 60 years back
            // stays in for the whole current year.
            string UseWhere1 = "and " + System.DateTime.Now.Year + "-year(tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >='" + System.DateTime.Now.ToString("yyyy-MM-dd") + "')";

            // SQLite has no year() function, so the birth year is taken with strftime('%Y', ...)
            // instead.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
                UseWhere1 = "and " + System.DateTime.Now.Year + "-strftime('%Y',tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >='" + System.DateTime.Now.ToString("yyyy-MM-dd") + "')";

            // Access needs date literals between # marks instead of quotes, so the availability
            // comparison is rebuilt that way.
            if (this.m_UserInfo.DataType == DatabaseType.Access)
            {
                UseWhere1 = " and " + System.DateTime.Now.Year + "-year(tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >=#" + System.DateTime.Now.ToString("yyyy-MM-dd") + "#)";
            } 

            //读取人员信息

            string comString1 = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser," +
                                          "tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, " +
                                          "tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality," +
                                          "tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM," +
                                          "tbUserInfo.memo," +
                                          "tbUserInfo.IDCard,tbUserInfo.PassNo,"+
                                          "tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName," +
                                          "tbTechTitleDic.TechTitleName, (" + System.DateTime.Now.Year + "-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday, (" + System.DateTime.Now.Year + "-tbUserInfo.NOWSPECIALITYBDATE) as workyear,(select top 1 RegEngineerTypeNum from tbRegThing where UserNum=tbUserInfo.UserNum) as RegEngineerTypeNum " +
                                          " from tbUserInfo tbUserInfo " +
                                          " left join tbsexdic tbsexdic on tbUserInfo.sex = tbsexdic.sexNum " +
                                          " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum " +
                                          " left join tbDutyDic tbDutyDic on tbUserInfo.DutyNum = tbDutyDic.DutyNum " +
                                          " left join tbdepart tbdepart on tbUserInfo.departnum = tbdepart.departnum " +
                                          " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM " +
                                          "where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') " +
                                          " and ((" + System.DateTime.Now.Year + "-tbUserInfo.NOWSPECIALITYBDATE>=10 and substring(tbUserInfo.techtitlenum,3,3)='3') " +
                                          "  or tbUserInfo.UserNum in (select UserNum from tbregthing where substring(REGENGINEERTYPENUM,3,3)='1') " +
                                          " or substring(tbUserInfo.TechtitleNum,3,3) in ('1','2'))))) " +
                                          " and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL " +
                                          " and " + System.DateTime.Now.Year + "-year(tbUserInfo.birthday)<=60 " +
                                          "order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";

            // For SQLite the first staff query swaps year() for strftime, top 1 for limit 1, and
            // substring(...,3,3) for substr(...,3,1); the selected columns and filters otherwise
            // match the default text.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // {0} appears several times in this text and is filled with today's date in
                // yyyy-MM-dd form when the query runs. A staff row qualifies either by
                // IsTechUser=1, or by a WorkThingNum in the listed set with an engagement covering
                // today plus one of three title or registration tests. In every case WorkThingNum
                // must differ from '008', NOWSPECIALITYBDATE must be set and age must be at most
                // 60.
                comString1 = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser," +
                    "tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, " +
                    "tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality," +
                    "tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM," +
                    "tbUserInfo.memo," +
                    "tbUserInfo.IDCard,tbUserInfo.PassNo," +
                    "tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName," +
                    "tbTechTitleDic.TechTitleName, (" + System.DateTime.Now.Year + "-strftime('%Y',tbUserInfo.birthday))           as age,tbUserInfo.birthday, (" + System.DateTime.Now.Year + "-tbUserInfo.NOWSPECIALITYBDATE) as workyear,(select RegEngineerTypeNum from tbRegThing where UserNum=tbUserInfo.UserNum limit 1) as RegEngineerTypeNum  " +
                    " from tbUserInfo tbUserInfo " +
                    " left join tbsexdic tbsexdic on tbUserInfo.sex = tbsexdic.sexNum " +
                    " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum " +
                    " left join tbDutyDic tbDutyDic on tbUserInfo.DutyNum = tbDutyDic.DutyNum " +
                    " left join tbdepart tbdepart on tbUserInfo.departnum = tbdepart.departnum " +
                    " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM " +
                    "where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') " +
                    " and ((" + System.DateTime.Now.Year + "-tbUserInfo.NOWSPECIALITYBDATE>=10 and substr(tbUserInfo.techtitlenum,3,1)='3') " +
                    "  or tbUserInfo.UserNum in (select UserNum from tbregthing where substr(REGENGINEERTYPENUM,3,1)='1') " +
                    " or substr(tbUserInfo.TechtitleNum,3,1) in ('1','2'))))) " +
                    " and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL " +
                    " and " + System.DateTime.Now.Year + "-strftime('%Y',tbUserInfo.birthday)<=60 " +
                    "order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";

            }


            // Second staff list: one row per joined tbRegThing registration, so a person with two
            // registrations appears twice. {0} and {1} are filled from usernumFilter and
            // UseWhere1, and {2} is today's date. IsRetire and IsEDate come from whether
            // NowEngageEDate is set, but both are recomputed from age and sex after loading.
            string comString2 = " select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, " +
                                " tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo," +
                                " tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,tbRegThing.RegLevel," +
                                " tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME, tbsexdic.sexName, tbRegEngineerTypeDic.RegEngineerTypeNum," +
                                " case  when tbUserInfo.NowEngageEDate is null then 0 else 1 end IsRetire," +
                                " case  when tbUserInfo.NowEngageEDate is null then '否' else '是' end IsEDate, " + System.DateTime.Now.Year + "-year(tbUserInfo.birthday) as age " +
                                " from tbUserInfo tbUserInfo " +
                                " left join  tbsexdic tbsexdic  on tbsexdic.sexNum               = tbUserInfo.sex " +
                                " left join tbRegThing tbRegThing on tbRegThing.UserNum            = tbUserInfo.UserNum " +
                                " left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM  " +
                                " left join tbRegEngineerTypeDic tbRegEngineerTypeDic on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum  " +
                                " where tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{2}' " +
                                " and (tbUserInfo.NowEngageEDate is NULL     or  tbUserInfo.NowEngageEDate>='{2}')" +
                                " and tbUserInfo.birthday is not null " +
                                " and tbUserInfo.UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum<>'600' {0}) {1}";


            // The SQLite text differs from the default only in taking the birth year with
            // strftime('%Y', ...).
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                comString2 = " select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, " +
                                " tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo," +
                                " tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,tbRegThing.RegLevel," +
                                " tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME, tbsexdic.sexName, tbRegEngineerTypeDic.RegEngineerTypeNum," +
                                " case  when tbUserInfo.NowEngageEDate is null then 0 else 1 end IsRetire," +
                                " case  when tbUserInfo.NowEngageEDate is null then '否' else '是' end IsEDate, " + System.DateTime.Now.Year + "-strftime('%Y',tbUserInfo.birthday) as age " +
                                " from tbUserInfo tbUserInfo " +
                                " left join  tbsexdic tbsexdic  on tbsexdic.sexNum               = tbUserInfo.sex " +
                                " left join tbRegThing tbRegThing on tbRegThing.UserNum            = tbUserInfo.UserNum " +
                                " left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM  " +
                                " left join tbRegEngineerTypeDic tbRegEngineerTypeDic on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum  " +
                                " where tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{2}' " +
                                " and (tbUserInfo.NowEngageEDate is NULL     or  tbUserInfo.NowEngageEDate>='{2}')" +
                                " and tbUserInfo.birthday is not null " +
                                " and tbUserInfo.UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum<>'600' {0}) {1}";

            }

            // Access requires each additional join to be wrapped in nested parentheses and uses
            // Mid for substrings and IIf for conditional columns, so both staff queries are
            // rebuilt here.
            if (this.m_UserInfo.DataType == DatabaseType.Access)
            {
                //读取人员信息

                comString1 = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser," +
                                              "tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, " +
                                              "tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality," +
                                              "tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM," +
                                              "tbUserInfo.memo," +
                                              "tbUserInfo.IDCard,tbUserInfo.PassNo," +
                                              "tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName," +
                                              "tbTechTitleDic.TechTitleName, (" + System.DateTime.Now.Year + "-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday, (" + System.DateTime.Now.Year + "-tbUserInfo.NOWSPECIALITYBDATE) as workyear" +
                                              "  from (((((tbUserInfo " +
                                              " left join tbsexdic tbsexdic on tbUserInfo.sex = tbsexdic.sexNum) " +
                                              " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum) " +
                                              " left join tbDutyDic tbDutyDic on tbUserInfo.DutyNum = tbDutyDic.DutyNum) " +
                                              " left join tbdepart tbdepart on tbUserInfo.departnum = tbdepart.departnum) " +
                                              " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM) " +
                                              "where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') " +
                                              " and ((" + System.DateTime.Now.Year + "-tbUserInfo.NOWSPECIALITYBDATE>=10 and Mid(tbUserInfo.techtitlenum,3,3)='3') " +
                                              "  or tbUserInfo.UserNum in (select UserNum from tbregthing where Mid(REGENGINEERTYPENUM,3,3)='1') " +
                                              " or Mid(tbUserInfo.TechtitleNum,3,3) in ('1','2'))))) " +
                                              " and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL " +
                                              " and " + System.DateTime.Now.Year + "-year(tbUserInfo.birthday)<=60 " +
                                              "order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";

                // IIf replaces the CASE expressions, giving the same 0/1 and text values that the
                // recalculation loop below overwrites anyway.
                comString2 = " select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, " +
                                " tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo," +
                                " tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,tbRegThing.RegLevel," +
                                " tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME, tbsexdic.sexName,tbRegEngineerTypeDic.RegEngineerTypeNum," +
                                " IIf(tbUserInfo.NowEngageEDate is null, 0, 1) as IsRetire," +
                                " IIf(tbUserInfo.NowEngageEDate is null, '否', '是') as IsEDate, " + System.DateTime.Now.Year + "-year(tbUserInfo.birthday) as age " +
                                " from ((((tbUserInfo " +
                                " left join  tbsexdic tbsexdic  on tbsexdic.sexNum               = tbUserInfo.sex) " +
                                " left join tbRegThing tbRegThing on tbRegThing.UserNum            = tbUserInfo.UserNum) " +
                                " left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM) " +
                                " left join tbRegEngineerTypeDic tbRegEngineerTypeDic on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum) " +
                                " where tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{2}' " +
                                " and (tbUserInfo.NowEngageEDate is NULL     or  tbUserInfo.NowEngageEDate>='{2}')" +
                                " and tbUserInfo.birthday is not null " +
                                " and tbUserInfo.UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum<>'600' {0}) {1}";
            } 

            // Has no dialect variant; it is filled into tbCorpCertInfo after the basic info table.
            string comString3 = "select * from tbCorpCertInfo ";
            //读取企业基本信息
            string comString4 = "select A.*,A.CoprCMan as CorpCMan,A.CorpDManDuty as CorpCManDuty,A.CorpMainTechTitle as CorpCManTitleName,A.OfficePhone as LinkPhone,A.LegalManTechTitle as LegalManTitleName,B.StateName,C.PrincipalUnitName,D.EconTypeName from tbCorpBasicInfo A left join tbStateDic B on A.StateNum=B.StateNum left join tbPrincipalUnitDic C on A.PrincipalUnitNum=C.PrincipalUnitNum left join tbEconTypeDic D on A.EconTypeNum=D.EconTypeNum";
          
            // InitConnection sets strErrMsg itself on failure; returning here skips the try, so
            // finally does not run and nothing created below needs releasing.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null; 
            try
            {
                // This one command object serves the adapter fills below and, later, the
                // ExecuteScalar counts.
                myCommand = m_UserInfo.CreateCommand();

                retDataSet = new DataSet();
                // Every fill below reuses this adapter by replacing SelectCommand.CommandText and
                // filling under a new table name.
                myDataAdapter = m_UserInfo.CreateDataAdapter(myCommand);

                // Only {0} is used in comString1, so it gets just today's date.
                myDataAdapter.SelectCommand.CommandText =string.Format(comString1, System.DateTime.Now.ToString("yyyy-MM-dd"));
                m_UserInfo.DataAdapterFill(myDataAdapter, retDataSet, "tbUserInfo1");
                // The fourth argument, the current year, has no placeholder in comString2 and is
                // ignored by string.Format.
                myDataAdapter.SelectCommand.CommandText =string.Format(comString2, usernumFilter, UseWhere1, System.DateTime.Now.ToString("yyyy-MM-dd"), System.DateTime.Now.Year);
                m_UserInfo.DataAdapterFill(myDataAdapter, retDataSet, "tbUserInfo2");
                //正常年龄界限在职能管理人员和作业人员退休年龄是： 55岁（50岁）女，60岁（55岁）男
                foreach (DataRow dr in retDataSet.Tables["tbUserInfo2"].Rows)
                {
                    // The value from the query is discarded. Each row starts at 0 and is set to 1
                    // only by the age and sex tests below, so a row with no age stays 0.
                    dr["IsRetire"] = 0;
                    // Age can be DBNull when the birth year cannot be computed. Skipping it avoids
                    // int.Parse failing on an empty string.
                    if (dr["age"] != System.DBNull.Value)
                    {
                        // Age is a whole-year difference, so sex "1" is flagged from 56 and sex
                        // "0" from 61. For example, a sex "1" row with age 56 gets 1, and a sex
                        // "0" row with age 60 stays 0. Any other sex value is never flagged.
                        if (dr["sex"].ToString() == "1" && int.Parse(dr["age"].ToString()) > 55)
                            dr["IsRetire"] = 1;
                        else if (dr["sex"].ToString() == "0" && int.Parse(dr["age"].ToString()) > 60)
                            dr["IsRetire"] = 1;                    
                    }
                    // The text column is kept consistent with the recomputed flag: "否" for 0 and
                    // "是" for 1.
                    dr["IsEDate"] = dr["IsRetire"].ToString() == "0" ? "否" : "是";
                }
                // Reuses the open adapter and the same DataSet, so its tables land beside the
                // staff tables.
                ReadProjectEquipInfoDataSet_XinJiang(myDataAdapter,ref retDataSet);


                // The selection columns are added after filling, so every existing row starts with
                // DBNull in IsSelected rather than false.
                retDataSet.Tables["tbUserInfo1"].Columns.Add("IsSelected", typeof(bool));
                retDataSet.Tables["tbUserInfo2"].Columns.Add("IsSelected", typeof(bool));



                // tbCorpBasicInfo has to be loaded here because the summary text and the counts
                // below write into its Rows[0]. If the query returns no rows, that indexing throws
                // and the method returns null.
                myDataAdapter.SelectCommand.CommandText = comString4;
                m_UserInfo.DataAdapterFill(myDataAdapter, retDataSet, "tbCorpBasicInfo");
                myDataAdapter.SelectCommand.CommandText = comString3;
                m_UserInfo.DataAdapterFill(myDataAdapter, retDataSet, "tbCorpCertInfo");
                // Certificate list lines joined to their certificate, limited to CertTypeNum 200
                // or 300. TradeTypeNum is compared as text, so '900' and above means string order,
                // and primary trades come first.
                myDataAdapter.SelectCommand.CommandText = "select tbCorpCertInfo.AwardDate,tbCorpCertInfo.CertEffectDate,tbCorpCertInfo.CertCode, tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName "
                                                        + " from  tbCorpCertInfo inner join tbCertListInfo on tbCorpCertInfo.CertNum=tbCertListInfo.CertNum"
                                                        + " left join tbTradeTypeDic  on tbCertListInfo.TradeTypeNum = tbTradeTypeDic.TradeTypeNum"
                                                        + " left join tbTradeTypeBoundDic on (tbCertListInfo.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum and tbCertListInfo.TradeBoundNum = tbTradeTypeBoundDic.TradeBoundNum) "
                                                        + " left join tbCertTitleLevelDic on tbCertListInfo.TitleLevelNum = tbCertTitleLevelDic.TitleLevel"
                                                        + " where tbCorpCertInfo.CertTypeNum in ('200','300') and tbCertListInfo.TradeTypeNum>='900' "
                                                        + " order by tbCertListInfo.IsPriTrade desc";
                m_UserInfo.DataAdapterFill(myDataAdapter, retDataSet, "tbCertListInfo");

                // Holds the multi-line certificate summary built in the region below.
                retDataSet.Tables["tbCorpBasicInfo"].Columns.Add("CertTradeRange", typeof(string));

                // A separate scratch DataSet keeps these broader certificate rows apart from the
                // returned tables of the same names; it is only used to build the summary text.
                DataSet tmp_dataSet = new DataSet();

                // Every certificate except CertTypeNum '901', ordered by type. As a result, '901'
                // certificates never appear in any section of the summary.
                myDataAdapter.SelectCommand.CommandText = "select tbCorpCertInfo.*,tbCertTitleLevelDic.TitleLevelName from tbCorpCertInfo tbCorpCertInfo left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel = tbCorpCertInfo.TitleLevel where tbCorpCertInfo.CertTypeNum<>'901' order by tbCorpCertInfo.CertTypeNum";
                m_UserInfo.DataAdapterFill(myDataAdapter, tmp_dataSet, "tbCorpCertInfo");
                myDataAdapter.SelectCommand.CommandText = "select tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName "
                                                        + " from tbCertListInfo tbCertListInfo "
                                                        + " left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum           = tbCertListInfo.TradeTypeNum "
                                                        + " left join tbTradeTypeBoundDic on (tbTradeTypeDic.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum and tbTradeTypeBoundDic.TradeBoundNum = tbCertListInfo.TradeBoundNum)"
                                                        + " left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel        = tbCertListInfo.TitleLevelNum"
                                                        + " where tbCertListInfo.certnum in (select certnum from tbCorpCertInfo where CertTypeNum<>'901') order by tbCertListInfo.CertNum,tbCertListInfo.IsPriTrade desc,tbCertTitleLevelDic.TitleLevel";
                // The list lines for the same certificates, grouped by CertNum with primary trades
                // first. ReadCertPrintDescriptionForShow receives this table to describe each
                // certificate.
                m_UserInfo.DataAdapterFill(myDataAdapter, tmp_dataSet, "tbCertListInfo");

                #region 读取企业证书信息
                string CertNumFilter = "";
                // Certificates that have at least one list line with one of these trade types are
                // moved from the general design section into the special design section below.
                DataRow[] drs = tmp_dataSet.Tables["tbCertListInfo"].Select("TradeTypeNum in ('351','352','353','354','355','356','359','941','942','943','944','945','946','947','948','949')");
                if (drs != null && drs.Length > 0)
                {
                    for (int i = 0; i < drs.Length; i++)
                    {
                        // Builds a comma-separated list with a trailing comma; a certificate with
                        // two matching lines is added twice, which does not change an IN test.
                        CertNumFilter = CertNumFilter + drs[i]["CertNum"].ToString() + ",";
                    }
                }
                // Drops the trailing comma and wraps the list for a DataTable IN filter. For
                // example, CertNum 5 and 7 give "5,7," and then "(5,7)". With no matches the
                // filter stays empty and the IN clauses are skipped.
                if (CertNumFilter.Trim() != "")
                    CertNumFilter = "(" + CertNumFilter.Substring(0, CertNumFilter.Length - 1) + ")";

                string CertTradeRange = "";
                string TmpTradeRange = "";
                string CertDescr = "";
                // Four sections follow, each a heading and then all its certificate descriptions
                // run together. Each section is appended with a blank line after it even when it
                // has no certificates, so all four headings always appear.
                CertTradeRange = "工程勘察：";
                DataRow[] tmpdrs = tmp_dataSet.Tables["tbCorpCertInfo"].Select("CertTypeNum='200'");
                foreach (DataRow pdr in tmpdrs)
                {
                    // Each entry is the code in full-width brackets, then the printed description,
                    // then an optional validity-end date. The cast assumes CertEffectDate holds a
                    // DateTime whenever it is not DBNull.
                    CertDescr = "（" + pdr["CertCode"].ToString() + "）" + this.ReadCertPrintDescriptionForShow(pdr["CertTypeNum"].ToString(), pdr["CertNum"].ToString(), tmp_dataSet.Tables["tbCertListInfo"]);
                    if (pdr["CertEffectDate"] != System.DBNull.Value)
                        CertDescr = CertDescr + "（有效期至" + ((DateTime)(pdr["CertEffectDate"])).ToString("yyyy-MM-dd") + "）";
                    CertTradeRange += CertDescr;
                }
                // Two CRLF pairs separate this section from the next in the final text.
                TmpTradeRange = TmpTradeRange + CertTradeRange + "\r\n\r\n";

                CertDescr = "";
                CertTradeRange = "工程设计：";
                // Type-300 certificates not in the special list; together with the next section,
                // every type-300 certificate lands in exactly one of the two.
                if (CertNumFilter.Trim() != "")
                    tmpdrs = tmp_dataSet.Tables["tbCorpCertInfo"].Select("CertTypeNum='300' and CertNum not in " + CertNumFilter);
                else
                    tmpdrs = tmp_dataSet.Tables["tbCorpCertInfo"].Select("CertTypeNum='300'");
                foreach (DataRow pdr in tmpdrs)
                {
                    CertDescr = "（" + pdr["CertCode"].ToString() + "）" + this.ReadCertPrintDescriptionForShow(pdr["CertTypeNum"].ToString(), pdr["CertNum"].ToString(), tmp_dataSet.Tables["tbCertListInfo"]);
                    if (pdr["CertEffectDate"] != System.DBNull.Value)
                        CertDescr = CertDescr + "（有效期至" + ((DateTime)(pdr["CertEffectDate"])).ToString("yyyy-MM-dd") + "）";
                    CertTradeRange += CertDescr;
                }
                TmpTradeRange = TmpTradeRange + CertTradeRange + "\r\n\r\n";

                CertDescr = "";
                CertTradeRange = "专项工程设计：";
                if (CertNumFilter.Trim() != "")
                {
                    // Only type-300 certificates found in CertNumFilter. With an empty filter,
                    // this section keeps just its heading.
                    tmpdrs = tmp_dataSet.Tables["tbCorpCertInfo"].Select("CertTypeNum='300' and CertNum in " + CertNumFilter);
                    foreach (DataRow pdr in tmpdrs)
                    {
                        CertDescr = "（" + pdr["CertCode"].ToString() + "）" + this.ReadCertPrintDescriptionForShow(pdr["CertTypeNum"].ToString(), pdr["CertNum"].ToString(), tmp_dataSet.Tables["tbCertListInfo"]);
                        if (pdr["CertEffectDate"] != System.DBNull.Value)
                            CertDescr = CertDescr + "（有效期至" + ((DateTime)(pdr["CertEffectDate"])).ToString("yyyy-MM-dd") + "）";
                        CertTradeRange += CertDescr;
                    }
                }
                TmpTradeRange = TmpTradeRange + CertTradeRange + "\r\n\r\n";

                CertDescr = "";
                CertTradeRange = "其他：";
                // Every remaining type other than 200 and 300; '901' is already absent because of
                // the scratch query's filter.
                tmpdrs = tmp_dataSet.Tables["tbCorpCertInfo"].Select("CertTypeNum<>'200' and CertTypeNum<>'300'");
                foreach (DataRow pdr in tmpdrs)
                {
                    CertDescr = "（" + pdr["CertCode"].ToString() + "）" + this.ReadCertPrintDescriptionForShow(pdr["CertTypeNum"].ToString(), pdr["CertNum"].ToString(), tmp_dataSet.Tables["tbCertListInfo"]);
                    if (pdr["CertEffectDate"] != System.DBNull.Value)
                        CertDescr = CertDescr + "（有效期至" + ((DateTime)(pdr["CertEffectDate"])).ToString("yyyy-MM-dd") + "）";
                    CertTradeRange += CertDescr;
                }
                TmpTradeRange = TmpTradeRange + CertTradeRange + "\r\n\r\n";

                // The summary always goes into the first row only; any further basic-info rows
                // keep DBNull in CertTradeRange.
                retDataSet.Tables["tbCorpBasicInfo"].Rows[0].BeginEdit();
                retDataSet.Tables["tbCorpBasicInfo"].Rows[0]["CertTradeRange"] = TmpTradeRange;
                retDataSet.Tables["tbCorpBasicInfo"].Rows[0].EndEdit();
                #endregion

                #region 统计人员
                // Sixteen integer count columns. Each stays DBNull unless its count query below
                // returns a non-null value.
                retDataSet.Tables["tbCorpBasicInfo"].Columns.Add("TechManTotle", typeof(int));
                retDataSet.Tables["tbCorpBasicInfo"].Columns.Add("TechManHighEngineer", typeof(int));
                retDataSet.Tables["tbCorpBasicInfo"].Columns.Add("TechManEngineer", typeof(int));
                retDataSet.Tables["tbCorpBasicInfo"].Columns.Add("TechManAssistEngineer", typeof(int));
                retDataSet.Tables["tbCorpBasicInfo"].Columns.Add("TechManElse", typeof(int));
                retDataSet.Tables["tbCorpBasicInfo"].Columns.Add("AArchitect", typeof(int));
                retDataSet.Tables["tbCorpBasicInfo"].Columns.Add("BArchitect", typeof(int));
                retDataSet.Tables["tbCorpBasicInfo"].Columns.Add("AStruct", typeof(int));
                retDataSet.Tables["tbCorpBasicInfo"].Columns.Add("BStruct", typeof(int));
                retDataSet.Tables["tbCorpBasicInfo"].Columns.Add("YanTuEngineer", typeof(int));
                retDataSet.Tables["tbCorpBasicInfo"].Columns.Add("Equip1", typeof(int));
                retDataSet.Tables["tbCorpBasicInfo"].Columns.Add("Equip2", typeof(int));
                retDataSet.Tables["tbCorpBasicInfo"].Columns.Add("Equip3", typeof(int));

                retDataSet.Tables["tbCorpBasicInfo"].Columns.Add("Elec1", typeof(int));
                retDataSet.Tables["tbCorpBasicInfo"].Columns.Add("Elec2", typeof(int));
                retDataSet.Tables["tbCorpBasicInfo"].Columns.Add("Chemical", typeof(int));

                // The edit stays open across all sixteen counts and is closed once at the end of
                // the region.
                retDataSet.Tables["tbCorpBasicInfo"].Rows[0].BeginEdit();
                DataRow ndr = retDataSet.Tables["tbCorpBasicInfo"].Rows[0];

                // The counts embed today's date directly in the text, so no parameters are needed
                // and any left on the command are cleared.
                myCommand.Parameters.Clear();
                object result = null;
                // Base headcount: people with a title number, WorkThingNum in the listed set, and
                // an engagement that started by today and has not ended before today.
                myCommand.CommandText = string.Format("select Count(*) from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}')", System.DateTime.Now.ToString("yyyy-MM-dd"));
                result = myCommand.ExecuteScalar();
                if (result != null && result != System.DBNull.Value) ndr["TechManTotle"] = int.Parse(result.ToString());

                // The character test is redundant with the exact match: '012' has '2' as its third
                // character, so only TechTitleNum '012' is counted. The text is still swapped per
                // dialect because substring functions differ.
                myCommand.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and SubString(TechTitleNum,3,1) in ('1','2') and TechTitleNum='012'", System.DateTime.Now.ToString("yyyy-MM-dd"));
                // SQLite needs SubStr instead of SubString, and Access needs Mid.
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                    myCommand.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and SubStr(TechTitleNum,3,1) in ('1','2') and TechTitleNum='012'", System.DateTime.Now.ToString("yyyy-MM-dd"));
                if (m_UserInfo.DataType == DatabaseType.Access)
                    myCommand.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and Mid(TechTitleNum,3,1) in ('1','2') and TechTitleNum='012'", System.DateTime.Now.ToString("yyyy-MM-dd"));
                result=myCommand.ExecuteScalar();
                if (result != null && result != System.DBNull.Value) ndr["TechManHighEngineer"] = int.Parse(result.ToString());

                // Same pattern: '013' has '3' as its third character, so the count is exactly the
                // rows with TechTitleNum '013'.
                myCommand.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and SubString(TechTitleNum,3,1)='3' and TechTitleNum='013'", System.DateTime.Now.ToString("yyyy-MM-dd"));
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                    myCommand.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and SubStr(TechTitleNum,3,1)='3' and TechTitleNum='013'", System.DateTime.Now.ToString("yyyy-MM-dd"));
                if (m_UserInfo.DataType == DatabaseType.Access)
                    myCommand.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and Mid(TechTitleNum,3,1)='3' and TechTitleNum='013'", System.DateTime.Now.ToString("yyyy-MM-dd"));
                result = myCommand.ExecuteScalar();
                if (result != null && result != System.DBNull.Value) ndr["TechManEngineer"] = int.Parse(result.ToString());

                // Same pattern: '014' has '4' as its third character, which is in ('4','5'), so
                // only '014' rows are counted.
                myCommand.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and SubString(TechTitleNum,3,1) in ('4','5') and TechTitleNum='014'", System.DateTime.Now.ToString("yyyy-MM-dd"));
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                    myCommand.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and SubStr(TechTitleNum,3,1) in ('4','5') and TechTitleNum='014'", System.DateTime.Now.ToString("yyyy-MM-dd"));
                if (m_UserInfo.DataType == DatabaseType.Access)
                    myCommand.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and Mid(TechTitleNum,3,1) in ('4','5') and TechTitleNum='014'", System.DateTime.Now.ToString("yyyy-MM-dd"));
                result = myCommand.ExecuteScalar();
                if (result != null && result != System.DBNull.Value) ndr["TechManAssistEngineer"] = int.Parse(result.ToString());

                // Everyone in the base headcount whose title is none of the three above. Since
                // there is no substring call, the SQLite text is identical and Access needs no
                // variant.
                myCommand.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and TechTitleNum not in ('012','013','014')", System.DateTime.Now.ToString("yyyy-MM-dd"));
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                    myCommand.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and TechTitleNum not in ('012','013','014')", System.DateTime.Now.ToString("yyyy-MM-dd"));
                result = myCommand.ExecuteScalar();
                if (result != null && result != System.DBNull.Value) ndr["TechManElse"] = int.Parse(result.ToString());

                // Registration counts join tbRegThing, so they count registrations rather than
                // distinct people. Here the engagement end must be strictly after today, while the
                // title counts accept an end on today. The registration must also have no
                // AvailabilityDate or one no earlier than today.
                myCommand.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='011' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", System.DateTime.Now.ToString("yyyy-MM-dd"));
                result = myCommand.ExecuteScalar();
                if (result != null && result != System.DBNull.Value) ndr["AArchitect"] = int.Parse(result.ToString());

                // Same registration count for type '012'; from here on only RegEngineerTypeNum and
                // the target column change.
                myCommand.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='012' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", System.DateTime.Now.ToString("yyyy-MM-dd"));
                result = myCommand.ExecuteScalar();
                if (result != null && result != System.DBNull.Value) ndr["BArchitect"] = int.Parse(result.ToString());

                myCommand.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='021' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", System.DateTime.Now.ToString("yyyy-MM-dd"));
                result = myCommand.ExecuteScalar();
                if (result != null && result != System.DBNull.Value) ndr["AStruct"] = int.Parse(result.ToString());

                myCommand.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='022' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", System.DateTime.Now.ToString("yyyy-MM-dd"));
                result = myCommand.ExecuteScalar();
                if (result != null && result != System.DBNull.Value) ndr["BStruct"] = int.Parse(result.ToString());

                // Count for registration type '030', stored in YanTuEngineer.
                myCommand.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='030' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", System.DateTime.Now.ToString("yyyy-MM-dd"));
                result = myCommand.ExecuteScalar();
                if (result != null && result != System.DBNull.Value) ndr["YanTuEngineer"] = int.Parse(result.ToString());

                // Types '524', '523' and '522' fill Equip1, Equip2 and Equip3 in that order, which
                // is the reverse of the numeric order.
                myCommand.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='524' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", System.DateTime.Now.ToString("yyyy-MM-dd"));
                result = myCommand.ExecuteScalar();
                if (result != null && result != System.DBNull.Value) ndr["Equip1"] = int.Parse(result.ToString());

                myCommand.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='523' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", System.DateTime.Now.ToString("yyyy-MM-dd"));
                result = myCommand.ExecuteScalar();
                if (result != null && result != System.DBNull.Value) ndr["Equip2"] = int.Parse(result.ToString());

                myCommand.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='522' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", System.DateTime.Now.ToString("yyyy-MM-dd"));
                result = myCommand.ExecuteScalar();
                if (result != null && result != System.DBNull.Value) ndr["Equip3"] = int.Parse(result.ToString());


                // Types '520' and '521' fill Elec1 and Elec2.
                myCommand.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='520' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", System.DateTime.Now.ToString("yyyy-MM-dd"));
                result = myCommand.ExecuteScalar();
                if (result != null && result != System.DBNull.Value) ndr["Elec1"] = int.Parse(result.ToString());

                myCommand.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='521' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", System.DateTime.Now.ToString("yyyy-MM-dd"));
                result = myCommand.ExecuteScalar();
                if (result != null && result != System.DBNull.Value) ndr["Elec2"] = int.Parse(result.ToString());

                // Count for registration type '061', stored in Chemical.
                myCommand.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='061' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", System.DateTime.Now.ToString("yyyy-MM-dd"));
                result = myCommand.ExecuteScalar();
                if (result != null && result != System.DBNull.Value) ndr["Chemical"] = int.Parse(result.ToString());

                // Closes the edit opened before the counts, so all sixteen values are committed to
                // the row together.
                retDataSet.Tables["tbCorpBasicInfo"].Rows[0].EndEdit();
                #endregion

                // The finally block still runs after this return, releasing the command and
                // adapter and closing the connection.
                return retDataSet;

            }
            catch (System.Exception e)
            {
                // Any failure, including a missing first row in tbCorpBasicInfo or a failed cast,
                // ends here and discards the partly built result.
                strErrMsg = e.Message;

                return null;
            }
            finally
            {
                // Runs on both the success and the failure path; the connection opened by
                // InitConnection is closed last, after the adapter is released.
                if (retDataSet != null) retDataSet.Dispose();
                if (myCommand != null) myCommand.Dispose();
                myCommand = null;
                retDataSet = null;
                this.m_UserInfo.CloseDbDataAdapter(myDataAdapter);
                this.m_UserInfo.CloseConnection();
                myDataAdapter = null;
            }         
        }
    }
}
