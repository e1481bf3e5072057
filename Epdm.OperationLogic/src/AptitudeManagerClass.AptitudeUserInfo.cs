/*
 * Builds a DataSet of staff records for one aptitude kind code by running several SQL queries
 * through one adapter, in the dialect that m_UserInfo reports. Filter fragments are picked first
 * by database type and then by kind code, and are spliced into query templates with string.Format
 * along with today's date and the current year. The three user queries fill tbUserInfo1,
 * tbUserInfo2 and tbUserInfo3, and their IsRetire flags are then recomputed in code from sex and
 * age. A helper chosen by the kind code gets the same adapter and DataSet; then tbUserInfo1 gains
 * extra rows for secondary specialities and tbCorpCertInfo is loaded last. Any exception yields
 * null with the message in strErrMsg, and every path past InitConnection closes the adapter and
 * connection.
 */
using System;
using System.Data;


namespace Epdm.OperationLogic
{
    /// <summary>
    /// 公司资质类，主要用于公司的人员资质接口向外调用
    /// </summary>
    public partial class AptitudeManagerClass
    {
        #region 资质获得证明
    
        /// <summary>
        /// 获取资质获得证明的数据库记录
        /// </summary>
        /// <param name="strAptitudeKindNum">资质种类编码</param>
        /// <param name="strErrMsg">返回错误信息</param>
        /// <returns></returns>
        public DataSet ReadAptitudeUserInfoDataSet(string strAptitudeKindNum, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand objDbCommand = null;
            BelralinDataAdapter objDbDataAdapter = null;
            DataSet objDataSet = null;
            string strWhere = "";
            // Default fragment for the tbUserInfo2 query. It keeps people whose age, taken as the
            // current year minus the birth year, is at most 60, and registration rows with no
            // AvailabilityDate or one on or after today. Month and day of birth are ignored, so
            // anyone born in the year exactly 60 years back passes for the whole year.
            string strWhereTemp = string.Format("and {0}-year(tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >='{1}')", System.DateTime.Now.Year, System.DateTime.Now.ToString("yyyy-MM-dd"));
            // SQLite has no year() function, so strftime('%Y', ...) extracts the birth year; the
            // availability date is still compared against a 'yyyy-MM-dd' string.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
                strWhereTemp = string.Format("and {0}-strftime('%Y',tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >='{1}')", System.DateTime.Now.Year, System.DateTime.Now.ToString("yyyy-MM-dd"));
            
            // Goes into the user subquery of the tbUserInfo3 template, choosing which users
            // qualify by their registration types; kind 004 replaces it.
            string strWhereTemp1 = " and RegEngineerTypeNum in ('201','231','232')";
            

            // Goes into the outer where of the tbUserInfo3 query. Unlike strWhereTemp1 it tests
            // each joined tbRegThing row, so it also decides which registration rows of a
            // qualifying user are kept.
            string strSelect = string.Format(" and {0}-year(tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >='{1}') and tbRegThing.RegEngineerTypeNum in ('201','231','232')",System.DateTime.Now.Year,System.DateTime.Now.ToString("yyyy-MM-dd"));
            if (m_UserInfo.DataType == DatabaseType.SQLite)
                strSelect = string.Format(" and {0}-strftime('%Y',tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >='{1}') and tbRegThing.RegEngineerTypeNum in ('201','231','232')", System.DateTime.Now.Year, System.DateTime.Now.ToString("yyyy-MM-dd"));
            // Access delimits date literals with # instead of quotes, so both fragments are
            // rebuilt with that delimiter.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                strWhereTemp = string.Format(" and {0}-year(tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >=#{1}#)", System.DateTime.Now.Year, System.DateTime.Now.ToString("yyyy-MM-dd"));
                strSelect = string.Format(" and {0}-year(tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >=#{1}#) and tbRegThing.RegEngineerTypeNum in ('201','231','232')", System.DateTime.Now.Year, System.DateTime.Now.ToString("yyyy-MM-dd"));
            }
            // The kind code selects a flag column of tbRegEngineerTypeDic for strWhere and appends
            // a matching registration-type test to strWhereTemp. Any code other than these five
            // leaves strWhere empty, so the tbUserInfo2 subquery ends in a bare where; the
            // provider rejects it, and the catch returns null with the message.
            if (strAptitudeKindNum == "001")
            {
                strWhere = " kancha=1";
                strWhereTemp += " and tbRegThing.RegEngineerTypeNum in(select RegEngineerTypeNum from tbRegEngineerTypeDic where kancha=1)"; ;
            }
            else if (strAptitudeKindNum == "002")
            {
                strWhere = " zonghe=1 ";
                strWhereTemp += " and tbRegThing.RegEngineerTypeNum in(select RegEngineerTypeNum from tbRegEngineerTypeDic where zonghe=1) ";
            }
            else if (strAptitudeKindNum == "003")
            {
                strWhere = " feizonghe=1 ";
                strWhereTemp += " and tbRegThing.RegEngineerTypeNum  in(select RegEngineerTypeNum from tbRegEngineerTypeDic where feizonghe=1) ";
            }
            else if (strAptitudeKindNum == "004")
            {
                strWhere = " yth=1 ";
                // Kind 004 assigns instead of appending, so its tbUserInfo2 and tbUserInfo3
                // filters keep no age or AvailabilityDate limit, only registration types.
                strWhereTemp = " and tbRegThing.RegEngineerTypeNum in(select RegEngineerTypeNum from tbRegEngineerTypeDic where yth=1)";
                strWhereTemp1 = " and RegEngineerTypeNum     in ('531','532','533') ";
                strSelect = " and tbRegThing.RegEngineerTypeNum in ('531','532','533')";
            }
            else if (strAptitudeKindNum == "005")
            {
                // Kind 005 lists its types directly rather than through a dictionary flag, and
                // keeps the default tbUserInfo3 filters.
                strWhere = " RegEngineerTypeNum in ('021','022','030')";
                strWhereTemp += " and tbRegThing.RegEngineerTypeNum in ('021','022','030')";
            }
            // Template for tbUserInfo1, formatted later with {0} as today's 'yyyy-MM-dd' and {1}
            // as the current year. A person qualifies when IsTechUser is 1. Otherwise WorkThingNum
            // must be 001, 002 or 003, the engagement must be running today, and one of three
            // title or registration tests must hold. workyear is the current year minus
            // NOWSPECIALITYBDATE; the constant IsRetire is overwritten after the fill.
            string strCommandText = "select tbUserInfo.IDTypeNum, tbUserInfo.Birthday,tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName,tbTechTitleDic.TechTitleLevel,tbUserInfo.IsTechUser, ({1}-year(tbUserInfo.birthday))           as age,0 as IsRetire, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear  from tbUserInfo tbUserInfo  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM  where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')  and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substring(tbUserInfo.techtitlenum,3,3)='3')   or tbUserInfo.UserNum in (select UserNum from tbregthing where substring(REGENGINEERTYPENUM,3,3)='1')  or substring(tbUserInfo.TechtitleNum,3,3) in ('1','2'))))) ";
            // The SQLite variant uses strftime in place of year() and substr in place of
            // substring, with the same placeholders.
            if(m_UserInfo.DataType==DatabaseType.SQLite)
                strCommandText ="select tbUserInfo.IDTypeNum,tbUserInfo.Birthday,tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName,tbTechTitleDic.TechTitleLevel, ({1}-strftime('%Y',tbUserInfo.birthday))           as age,0 as IsRetire, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear  from tbUserInfo tbUserInfo  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM  where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')  and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substr(tbUserInfo.techtitlenum,3,1)='3')   or tbUserInfo.UserNum in (select UserNum from tbregthing where substr(REGENGINEERTYPENUM,3,1)='1')  or substr(tbUserInfo.TechtitleNum,3,1) in ('1','2'))))) "; 
            // These conditions are appended after the closing parenthesis of the or group, so they
            // apply to every row of tbUserInfo1. The {1} in the age clause stays a placeholder
            // until the Format call that sets the command text supplies the year.
            strCommandText += " and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL "
                            + (m_UserInfo.DataType == DatabaseType.SQLite ? " and {1}-strftime('%Y',tbUserInfo.birthday)<=60 " : " and {1}-year(tbUserInfo.birthday)<=60 ")
                            + string.Format(" order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ",System.DateTime.Now.ToString("yyyy-MM-dd"), System.DateTime.Now.Year);

            // Template for tbUserInfo2. {0} is strWhere inside the dictionary subquery that picks
            // users holding a flagged registration type, {1} is strWhereTemp tested on the joined
            // tbRegThing row, {2} is today's date and {3} is the year. Because tbRegThing is left
            // joined, a user appears once for each registration row that survives {1}. The
            // IsRetire and IsEDate values computed here from NowEngageEDate are replaced in code
            // after the fill.
            string strCommandTextOne = " select tbUserInfo.IDTypeNum,tbUserInfo.UserNum, tbUserInfo.EduLevelNum,tbUserInfo.TechTitleNum, tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo,  tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,tbRegThing.RegLevel,tbeduleveldic.edulevelname, tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME, tbsexdic.sexName,tbRegEngineerTypeDic.RegEngineerTypeNum, case  when tbUserInfo.NowEngageEDate is null then 0 else 1 end IsRetire, case  when tbUserInfo.NowEngageEDate is null then '否' else '是' end IsEDate, {3}-year(tbUserInfo.birthday) as age, ({3}-tbUserInfo.NOWSPECIALITYBDATE) as workyear  from tbUserInfo tbUserInfo  left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM  left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum  left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM  left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum  where tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{2}'  and (tbUserInfo.NowEngageEDate is NULL     or  tbUserInfo.NowEngageEDate>='{2}') and tbUserInfo.birthday is not null "
                                                    + " and tbUserInfo.UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum in(select RegEngineerTypeNum from tbRegEngineerTypeDic where {0})) {1}";
            if (m_UserInfo.DataType == DatabaseType.SQLite)
                strCommandTextOne = " select tbUserInfo.IDTypeNum,tbUserInfo.UserNum,tbUserInfo.EduLevelNum, tbUserInfo.TechTitleNum, tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo,  tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,tbRegThing.RegLevel,tbeduleveldic.edulevelname, tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME, tbsexdic.sexName,tbRegEngineerTypeDic.RegEngineerTypeNum, case  when tbUserInfo.NowEngageEDate is null then 0 else 1 end IsRetire, case  when tbUserInfo.NowEngageEDate is null then '否' else '是' end IsEDate, {3}-strftime('%Y',tbUserInfo.birthday) as age, ({3}-tbUserInfo.NOWSPECIALITYBDATE) as workyear  from tbUserInfo tbUserInfo  left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM  left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum  left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM  left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum  where tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{2}'  and (tbUserInfo.NowEngageEDate is NULL     or  tbUserInfo.NowEngageEDate>='{2}') and tbUserInfo.birthday is not null "
                                                    + " and tbUserInfo.UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum in(select RegEngineerTypeNum from tbRegEngineerTypeDic where {0})) {1}";
            // Template for tbUserInfo3. {0} is strWhereTemp1, added to the subquery after type 600
            // is excluded, and {1} is strSelect on the joined row. TBREGENGINEERSPECIALTYDIC is
            // joined a second time as A to name the copy specialty. iKey joins user and type:
            // UserNum 12 with type '231' gives 12*100+231 = 1431. In this default text, age uses
            // the server's getdate() rather than the passed year.
            string strCommandTextTwo = "select tbUserInfo.IDTypeNum,tbUserInfo.UserNum, tbUserInfo.EduLevelNum, tbUserInfo.learnspeciality,tbUserInfo.TechTitleNum, tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3,tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo,cast(tbUserInfo.UserNum*100+Cast(tbRegThing.RegEngineerTypeNum as Integer) as Integer) as iKey,year(getdate())-year(tbUserInfo.birthday) as age,tbRegEngineerTypeDic.RegEngineerTypeNum, tbRegEngineerTypeDic.RegEngineerTypeName,tbRegThing.RegSealNum,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,tbRegThing.REGCERTNUM,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME,A.REGSPECIALTYNAME as CopyRegSpecialtyName,tbsexdic.sexName, case  when tbUserInfo.NowEngageEDate is null then '否' else '是' end IsEDate,tbUserInfo.finishschool,tbUserInfo.GraduateDate, ({3}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,0 as IsRetire  from tbUserInfo tbUserInfo  left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex  left join tbRegThing                tbRegThing                on tbUserInfo.UserNum            = tbRegThing.UserNum  left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM  left join TBREGENGINEERSPECIALTYDIC A on tbRegThing.COPYREGSPECIALTYNUM    = A.REGSPECIALTYNUM  left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum  where tbUserInfo.birthday is not null"
                                               + " and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{2}'  AND (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{2}') "
                                                    + " and tbUserInfo.UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum<>'600' {0}) {1}";
            if (m_UserInfo.DataType == DatabaseType.SQLite)
                strCommandTextTwo = "select tbUserInfo.IDTypeNum,tbUserInfo.UserNum, tbUserInfo.EduLevelNum, tbUserInfo.learnspeciality,tbUserInfo.TechTitleNum, tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3,tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo,cast(tbUserInfo.UserNum*100+Cast(tbRegThing.RegEngineerTypeNum as Integer) as Integer) as iKey,{3}-strftime('%Y',tbUserInfo.birthday) as age,tbRegEngineerTypeDic.RegEngineerTypeNum, tbRegEngineerTypeDic.RegEngineerTypeName,tbRegThing.RegSealNum,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,tbRegThing.REGCERTNUM,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME,A.REGSPECIALTYNAME as CopyRegSpecialtyName,tbsexdic.sexName, case  when tbUserInfo.NowEngageEDate is null then '否' else '是' end IsEDate,tbUserInfo.finishschool,tbUserInfo.GraduateDate, ({3}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,0 as IsRetire   from tbUserInfo tbUserInfo  left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex  left join tbRegThing                tbRegThing                on tbUserInfo.UserNum            = tbRegThing.UserNum  left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM  left join TBREGENGINEERSPECIALTYDIC A on tbRegThing.COPYREGSPECIALTYNUM    = A.REGSPECIALTYNUM  left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum  where tbUserInfo.birthday is not null"
                                               + " and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{2}'  AND (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{2}') "
                                                    + " and tbUserInfo.UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum<>'600' {0}) {1}";
            // Read unfiltered and filled after all other tables.
            string strCommandTextFour = "select * from tbCorpCertInfo ";

            // This runs before the try, so on failure the finally block is skipped and nothing is
            // closed; strErrMsg keeps whatever InitConnection wrote.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                //首先新建连接命令
                objDbCommand = m_UserInfo.CreateCommand();
                //新建数据表集合对象
                objDataSet = new DataSet();

                //新建数据桥对象
                objDbDataAdapter = m_UserInfo.CreateDataAdapter(objDbCommand);
                // One command and one adapter serve every query; each step only replaces
                // SelectCommand.CommandText before filling a new named table.
                objDbDataAdapter.SelectCommand.CommandText =string.Format(strCommandText,System.DateTime.Now.ToString("yyyy-MM-dd"),System.DateTime.Now.Year);
                m_UserInfo.DataAdapterFill(objDbDataAdapter, objDataSet, "tbUserInfo1");
                // Each row's IsRetire is recomputed. Sex "1" above 55, or sex "0" above 60, gives
                // 1; anything else, including other sex values and a null age, gives 0. For
                // example, sex "1" at age 56 gives 1 and at 55 gives 0. This query caps age at 60,
                // so sex "0" rows here always stay 0.
                foreach (DataRow objDataRow in objDataSet.Tables["tbUserInfo1"].Rows)
                {
                    objDataRow["IsRetire"] = 0;
                    if (objDataRow["age"] != DBNull.Value) 
                    {
                        // int.Parse needs the age value to print as a whole number. Anything else
                        // throws and ends in the catch, which discards the whole result.
                        if (objDataRow["sex"].ToString() == "1" && int.Parse(objDataRow["age"].ToString()) > 55)
                            objDataRow["IsRetire"] = 1;
                        else if (objDataRow["sex"].ToString() == "0" && int.Parse(objDataRow["age"].ToString()) > 60)
                            objDataRow["IsRetire"] = 1;
                    }
                }

                // Arguments map to the template as {0} strWhere, {1} strWhereTemp, {2} today's
                // date and {3} the current year.
                objDbDataAdapter.SelectCommand.CommandText = string.Format(strCommandTextOne, strWhere, strWhereTemp, System.DateTime.Now.ToString("yyyy-MM-dd"), System.DateTime.Now.Year);
                m_UserInfo.DataAdapterFill(objDbDataAdapter, objDataSet, "tbUserInfo2");
                // The rule is the same as for tbUserInfo1. Only kind 004 drops the age cap from
                // strWhereTemp, so only then can sex "0" rows here pass 60 and be flagged.
                foreach (DataRow objDataRow in objDataSet.Tables["tbUserInfo2"].Rows)
                {
                    objDataRow["IsRetire"] = 0;
                    if (objDataRow["age"] != DBNull.Value)
                    {
                        if (objDataRow["sex"].ToString() == "1" && int.Parse(objDataRow["age"].ToString()) > 55)
                            objDataRow["IsRetire"] = 1;
                        else if (objDataRow["sex"].ToString() == "0" && int.Parse(objDataRow["age"].ToString()) > 60)
                            objDataRow["IsRetire"] = 1;
                    }
                    // IsEDate is rebuilt from the recomputed IsRetire, which discards the query's
                    // NowEngageEDate-based value: "否" for 0 and "是" for 1.
                    objDataRow["IsEDate"] = objDataRow["IsRetire"].ToString()=="0"?"否":"是";
                }

                // strWhereTemp1 narrows the user subquery and strSelect narrows the joined
                // registration rows; {2} and {3} are the date and year as before.
                objDbDataAdapter.SelectCommand.CommandText = string.Format(strCommandTextTwo, strWhereTemp1, strSelect, System.DateTime.Now.ToString("yyyy-MM-dd"), System.DateTime.Now.Year);
                m_UserInfo.DataAdapterFill(objDbDataAdapter, objDataSet, "tbUserInfo3");

                // The same retirement rule applies. This table gets no IsEDate rewrite, so it
                // keeps the value the SQL derived from NowEngageEDate.
                foreach (DataRow objDataRow in objDataSet.Tables["tbUserInfo3"].Rows)
                {
                    objDataRow["IsRetire"] = 0;
                    if (objDataRow["age"] != DBNull.Value)
                    {
                        if (objDataRow["sex"].ToString() == "1" && int.Parse(objDataRow["age"].ToString()) > 55)
                            objDataRow["IsRetire"] = 1;
                        else if (objDataRow["sex"].ToString() == "0" && int.Parse(objDataRow["age"].ToString()) > 60)
                            objDataRow["IsRetire"] = 1;
                    }
                }

                // Kind 004 uses its own helper. Either one receives the open adapter and the
                // DataSet by ref after the three user tables are filled, and before IsSelected is
                // added and tbCorpCertInfo is loaded.
                if (strAptitudeKindNum == "004")
                    ReadYTHAptitudeProjectEquipAwardInfoDataSet(objDbDataAdapter, ref objDataSet);
                else
                    ReadAptitudeProjectEquipAwardInfoDataSet(objDbDataAdapter, ref objDataSet);

                // The column is added after the fills, so every existing row holds DBNull here. It
                // comes before the duplication loop, so the copied rows carry it too.
                objDataSet.Tables["tbUserInfo1"].Columns.Add("IsSelected",typeof(bool));
                objDataSet.Tables["tbUserInfo2"].Columns.Add("IsSelected", typeof(bool));
                objDataSet.Tables["tbUserInfo3"].Columns.Add("IsSelected", typeof(bool));

                DataRow objNewRow = null;
                // The loop walks backward so that an insert at index i shifts only rows already
                // visited. For example, a row at index 4 with SpecialityName "A", SpecialityName2
                // "B" and SpecialityName3 "C" ends up as rows 4, 5 and 6 with SpecialityName "C",
                // "B" and "A".
                for (int i = objDataSet.Tables["tbUserInfo1"].Rows.Count - 1; i >= 0; i--)
                {
                    // DBNull prints as an empty string through ToString, so a null secondary
                    // speciality adds no row.
                    if (objDataSet.Tables["tbUserInfo1"].Rows[i]["SpecialityName2"].ToString() != "")
                    {
                        objNewRow = objDataSet.Tables["tbUserInfo1"].NewRow();
                        foreach (DataColumn objDataColumn in objDataSet.Tables["tbUserInfo1"].Columns)
                        {
                            // Every column value is copied, including SpecialityName2 and
                            // SpecialityName3, so the copy still carries both.
                            objNewRow[objDataColumn] = objDataSet.Tables["tbUserInfo1"].Rows[i][objDataColumn];
                        }
                        objNewRow["SpecialityName"] = objDataSet.Tables["tbUserInfo1"].Rows[i]["SpecialityName2"];
                        // Inserting at i pushes the original row to i+1, so the Rows[i] read below
                        // is now this copy.
                        objDataSet.Tables["tbUserInfo1"].Rows.InsertAt(objNewRow, i);
                    }
                    // After an insert above, Rows[i] is the SpecialityName2 copy. Its
                    // SpecialityName3 matches the original's, so the test and the copied values
                    // come out the same as for the original.
                    if (objDataSet.Tables["tbUserInfo1"].Rows[i]["SpecialityName3"].ToString() != "")
                    {
                        objNewRow = objDataSet.Tables["tbUserInfo1"].NewRow();
                        foreach (DataColumn objDataColumn in objDataSet.Tables["tbUserInfo1"].Columns)
                        {
                            objNewRow[objDataColumn] = objDataSet.Tables["tbUserInfo1"].Rows[i][objDataColumn];
                        }
                        objNewRow["SpecialityName"] = objDataSet.Tables["tbUserInfo1"].Rows[i]["SpecialityName3"];
                        objDataSet.Tables["tbUserInfo1"].Rows.InsertAt(objNewRow, i);
                    }
                }

                // The same adapter is reused for this table, after the helper and the row
                // duplication, while the connection is still open.
                objDbDataAdapter.SelectCommand.CommandText = strCommandTextFour;
                m_UserInfo.DataAdapterFill(objDbDataAdapter, objDataSet, "tbCorpCertInfo");

                return objDataSet;
            }
            catch (Exception ex)
            {
                // Any failure while building, running or post-processing a query ends here. The
                // caller receives no partial tables, only null and the message.
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (objDataSet != null)
                    objDataSet.Dispose();
                if (objDbCommand != null)
                    objDbCommand.Dispose();
                objDbCommand = null;
                objDataSet = null;
                // This runs on both the return path and the catch path, releasing the adapter and
                // then the connection through m_UserInfo.
                m_UserInfo.CloseDbDataAdapter(objDbDataAdapter);
                m_UserInfo.CloseConnection();
                objDbDataAdapter = null;
            }
        }

        #endregion

    }
}
