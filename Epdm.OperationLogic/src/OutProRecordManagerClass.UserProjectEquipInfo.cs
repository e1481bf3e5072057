/*
 * Reads staff and company information into one DataSet in a single call. It builds two lists of
 * people from tbUserInfo and adds whatever ReadProjectEquipInfoDataSet supplies. It then loads the
 * company's basic, branch and certificate tables and writes a certificate summary text and a set
 * of head counts onto the first company row. Each SQL text starts in a default dialect and is
 * swapped for a SQLite or Access form when m_UserInfo.DataType asks for it, with today's date and
 * year formatted into it. One connection, one command and one adapter are reused for every query,
 * and each step only changes the command text.
 */
using System;
using System.Data;

namespace Epdm.OperationLogic
{
    /// <summary>
    /// 外出备案管理类
    /// </summary>
    public partial class OutProRecordManagerClass
    {
        /// <summary>
        /// Returns the filled DataSet, or null when the connection cannot be opened or when any
        /// query, cast or parse throws; in those cases strErrMsg carries the reason. The tables
        /// filled here are tbUserInfo1, tbUserInfo2, tbCorpBasicInfo, AH_DQCorpBranchBasicInfo and
        /// tbCorpCertInfo, plus what ReadProjectEquipInfoDataSet adds.
        /// </summary>
        public DataSet ReadUserProjectEquipInfoDataSet(out string strErrMsg)
        {
            // Assigned first so that every return path, the successful one included, has set this
            // out parameter.
            strErrMsg = "";
            // These three are declared outside the try so that the finally block can release
            // whichever of them was created before a failure.
            BelralinCommand command = null;
            BelralinDataAdapter dataAdapter = null;
            DataSet dataSet = null;
            // This condition is always true. It fills the {0} slot inside the tbRegThing subquery
            // of sql1 so that the SQL stays valid without adding a real filter.
            string strSelectOrgUser = " and  2>1 ";
            // Fills the {1} slot of sql1. Age, taken as the current year minus the birth year,
            // must be at most 60. The joined registration's AvailabilityDate must be empty or not
            // earlier than today, where today is written as yyyy-MM-dd.
            string strSelectUser = string.Format("and {0}-year(tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >='{1}')", DateTime.Now.Year, DateTime.Now.ToString("yyyy-MM-dd"));
            // SQLite has no year() function, so strftime('%Y', ...) extracts the birth year; the
            // rest of the condition is the same.
            if (m_UserInfo.DataType == DatabaseType.SQLite) strSelectUser = string.Format("and {0}-strftime('%Y',tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >='{1}')", DateTime.Now.Year, DateTime.Now.ToString("yyyy-MM-dd"));
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                // Access needs date literals wrapped in # signs rather than quotes, so only the
                // delimiter around today's date changes.
                strSelectUser = string.Format(" and {0}-year(tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >=#{1}#)", DateTime.Now.Year, DateTime.Now.ToString("yyyy-MM-dd"));
            }

            // Default-dialect query for tbUserInfo1; {0} is today's date and {1} the current year.
            // A row qualifies when IsTechUser=1, or when WorkThingNum is '001', '002' or '003',
            // engagement covers today, and one of three tests holds: workyear of at least 10 with
            // '3' from the title code, a registration whose type code gives '1', or '1' or '2'
            // from the title code. The trailing conditions apply to every row, IsTechUser rows
            // too.
            string sql = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({1}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear  from tbUserInfo tbUserInfo  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM  where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')  and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substring(tbUserInfo.techtitlenum,3,3)='3')   or tbUserInfo.UserNum in (select UserNum from tbregthing where substring(REGENGINEERTYPENUM,3,3)='1')  or substring(tbUserInfo.TechtitleNum,3,3) in ('1','2')))))  and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL  and {1}-year(tbUserInfo.birthday)<=60  order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";

            // For SQLite the same query uses strftime for the birth year and substr for the code
            // tests. The result is ordered by name, then by specialty, as in the other dialects.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // Worked example for workyear: a NOWSPECIALITYBDATE ten below the current year
                // gives workyear 10, which passes the >=10 test.
                sql = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({1}-strftime('%Y',tbUserInfo.birthday))           as age,tbUserInfo.birthday, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear  from tbUserInfo tbUserInfo  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM  where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')  and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substr(tbUserInfo.techtitlenum,3,1)='3')   or tbUserInfo.UserNum in (select UserNum from tbregthing where substr(REGENGINEERTYPENUM,3,1)='1')  or substr(tbUserInfo.TechtitleNum,3,1) in ('1','2')))))  and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL  and {1}-strftime('%Y',tbUserInfo.birthday)<=60  order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            }

            // Default-dialect query for tbUserInfo2: people engaged today who have a birthday and
            // at least one tbRegThing row whose type is not '600'. The slots are {0} for the extra
            // subquery condition, {1} for the extra outer condition, {2} for today's date and {3}
            // for the current year. tbRegThing is left-joined without the '600' test, so a person
            // gives one row for each joined registration that passes {1}.
            string sql1 = " select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo,  tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,tbRegThing.RegLevel, tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME, tbsexdic.sexName,tbRegEngineerTypeDic.RegEngineerTypeNum, case  when tbUserInfo.NowEngageEDate is null then 0 else 1 end IsRetire, case  when tbUserInfo.NowEngageEDate is null then '否' else '是' end IsEDate, {3}-year(tbUserInfo.birthday) as age  from tbUserInfo tbUserInfo  left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex  left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum  left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM  left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum  where tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{2}'  and (tbUserInfo.NowEngageEDate is NULL     or  tbUserInfo.NowEngageEDate>='{2}') and tbUserInfo.birthday is not null  and tbUserInfo.UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum<>'600' {0}) {1}";

            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // The SQLite version differs only in using strftime to get the birth year for age.
                sql1 = " select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo,  tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,tbRegThing.RegLevel, tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME, tbsexdic.sexName,tbRegEngineerTypeDic.RegEngineerTypeNum, case  when tbUserInfo.NowEngageEDate is null then 0 else 1 end IsRetire, case  when tbUserInfo.NowEngageEDate is null then '否' else '是' end IsEDate, {3}-strftime('%Y',tbUserInfo.birthday) as age  from tbUserInfo tbUserInfo  left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex  left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum  left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM  left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum  where tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{2}'  and (tbUserInfo.NowEngageEDate is NULL     or  tbUserInfo.NowEngageEDate>='{2}') and tbUserInfo.birthday is not null  and tbUserInfo.UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum<>'600' {0}) {1}";
            }

            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                // Access SQL requires each additional join to be nested in parentheses, which is
                // why the FROM clause is bracketed; Mid replaces substring.
                sql = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({1}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear  from (((((tbUserInfo  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum)  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum)  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum)  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum)  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM)  where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')  and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and Mid(tbUserInfo.techtitlenum,3,3)='3')   or tbUserInfo.UserNum in (select UserNum from tbregthing where Mid(REGENGINEERTYPENUM,3,3)='1')  or Mid(tbUserInfo.TechtitleNum,3,3) in ('1','2')))))  and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL  and {1}-year(tbUserInfo.birthday)<=60  order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";

                // Access has no CASE expression, so IIf produces IsRetire and IsEDate. The joins
                // are bracketed for the same reason as the query above.
                sql1 = " select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo,  tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,tbRegThing.RegLevel, tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME, tbsexdic.sexName,tbRegEngineerTypeDic.RegEngineerTypeNum, IIf(tbUserInfo.NowEngageEDate is null, 0, 1) as IsRetire, IIf(tbUserInfo.NowEngageEDate is null, '否', '是') as IsEDate, {3}-year(tbUserInfo.birthday) as age  from ((((tbUserInfo  left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex)  left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum)  left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM)  left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum)  where tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{2}'  and (tbUserInfo.NowEngageEDate is NULL     or  tbUserInfo.NowEngageEDate>='{2}') and tbUserInfo.birthday is not null  and tbUserInfo.UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum<>'600' {0}) {1}";
            }

            string corpSql = "select * from tbCorpCertInfo ";
            // Uses aliases to expose several tbCorpBasicInfo columns under other names, and adds
            // the names for EconTypeNum and PrincipalUnitNum from their lookup tables.
            string corpSql2 = "select A.*,A.OwnerDepart as UpManageDepart,A.CorpBirthYear as CorpBirthDate,A.FirstBirthYear as FirstBirthDate,A.Postalcode as PostCode,A.OfficePhone as LinkPhone,A.LegalManTechTitle as LegalManTitle,A.TechManTechTitle as TechManTitle, B.EconTypeName,C.PrincipalUnitName from tbCorpBasicInfo A left join tbEconTypeDic B on A.EconTypeNum=B.EconTypeNum left join tbPrincipalUnitDic C on A.PrincipalUnitNum=C.PrincipalUnitNum";
            // Keeps only the branch row with the largest RecordNum.
            string corpSql3 = "Select A.*,C.PrincipalUnitName from AH_DQCorpBranchBasicInfo A left join tbPrincipalUnitDic C on A.PrincipalUnitNum=C.PrincipalUnitNum  where A.RecordNum in (Select Max(RecordNum) from AH_DQCorpBranchBasicInfo)";

            // The connection is opened before the try, so a failure here returns at once and the
            // finally block does not run.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;

            try
            {
                // From here on this command and the adapter built from it serve every query; each
                // step only replaces the command text.
                command = m_UserInfo.CreateCommand();
                dataSet = new DataSet();

                dataAdapter = m_UserInfo.CreateDataAdapter(command);

                // Fills tbUserInfo1 with {0} set to today's date as yyyy-MM-dd and {1} set to the
                // current year.
                dataAdapter.SelectCommand.CommandText = string.Format(sql, DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.Year); //专家
                m_UserInfo.DataAdapterFill(dataAdapter, dataSet, "tbUserInfo1");

                // 注册人员
                dataAdapter.SelectCommand.CommandText = string.Format(sql1, strSelectOrgUser, strSelectUser, DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.Year);
                // The IsRetire and IsEDate values that the SQL produced are overwritten by the
                // loop below.
                m_UserInfo.DataAdapterFill(dataAdapter, dataSet, "tbUserInfo2");
                // Recomputes IsRetire from sex and age. Sex '1' with age over 55, or sex '0' with
                // age over 60, gives 1. Every other row gets 0, including rows with a null age or
                // any other sex code.
                foreach (DataRow result2 in dataSet.Tables["tbUserInfo2"].Rows)
                {
                    result2["IsRetire"] = 0;
                    if (result2["age"] != DBNull.Value)
                    {
                        // int.Parse reads the text of age; a value that is not a whole number
                        // throws, and the method then returns null. Example: sex '1' and age 56
                        // gives IsRetire 1, while sex '1' and age 55 gives 0.
                        if (result2["sex"].ToString() == "1" && int.Parse(result2["age"].ToString()) > 55)
                        {
                            result2["IsRetire"] = 1;
                        }
                        else if (result2["sex"].ToString() == "0" && int.Parse(result2["age"].ToString()) > 60)
                        {
                            result2["IsRetire"] = 1;
                        }
                    }
                    // IsEDate follows IsRetire as text ('是' for 1, '否' for 0), so the two columns
                    // agree after the rewrite.
                    result2["IsEDate"] = (result2["IsRetire"].ToString() == "0") ? "否" : "是";
                }

                // Called after both user tables exist and before the IsSelected columns are added.
                // It receives the shared adapter and the data set by reference.
                ReadProjectEquipInfoDataSet(dataAdapter, ref dataSet);

                // IsSelected is added after filling, so neither query has to return it, and it
                // starts as DBNull in every existing row.
                dataSet.Tables["tbUserInfo1"].Columns.Add("IsSelected", typeof(System.Boolean));
                dataSet.Tables["tbUserInfo2"].Columns.Add("IsSelected", typeof(System.Boolean));

                // 企业基本情况
                dataAdapter.SelectCommand.CommandText = corpSql2;
                // The aliased company columns arrive here under their new names, ready for the
                // count columns added further down.
                m_UserInfo.DataAdapterFill(dataAdapter, dataSet, "tbCorpBasicInfo");

                // 分支机构
                dataAdapter.SelectCommand.CommandText = corpSql3;
                m_UserInfo.DataAdapterFill(dataAdapter, dataSet, "AH_DQCorpBranchBasicInfo");

                dataAdapter.SelectCommand.CommandText = corpSql;
                // This unfiltered tbCorpCertInfo goes back to the caller. The filtered copy read
                // into ds below is used only to build the summary text.
                m_UserInfo.DataAdapterFill(dataAdapter, dataSet, "tbCorpCertInfo");

                // Added before the text is built so that the first tbCorpBasicInfo row can receive
                // it.
                dataSet.Tables["tbCorpBasicInfo"].Columns.Add("CertTradeRange", typeof(System.String));
                // ds is a working data set for certificate rows and is not part of the returned
                // result.
                DataSet ds = new DataSet();

                // Certificates of type '901' are excluded here, so they appear in none of the text
                // sections below.
                dataAdapter.SelectCommand.CommandText = "select tbCorpCertInfo.*,tbCertTitleLevelDic.TitleLevelName from tbCorpCertInfo tbCorpCertInfo left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel = tbCorpCertInfo.TitleLevel where tbCorpCertInfo.CertTypeNum<>'901' order by tbCorpCertInfo.CertTypeNum";
                m_UserInfo.DataAdapterFill(dataAdapter, ds, "tbCorpCertInfo");

                // Certificate list rows for the same certificates, ordered by certificate, then
                // with IsPriTrade rows first, then by title level. ReadCertPrintDescriptionForShow
                // receives this whole table with each CertNum.
                dataAdapter.SelectCommand.CommandText = "select tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName from tbCertListInfo tbCertListInfo left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum           = tbCertListInfo.TradeTypeNum left join tbTradeTypeBoundDic on (tbTradeTypeDic.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum and tbTradeTypeBoundDic.TradeBoundNum = tbCertListInfo.TradeBoundNum) left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel        = tbCertListInfo.TitleLevelNum where tbCertListInfo.certnum in (select certnum from tbCorpCertInfo where CertTypeNum<>'901') order by tbCertListInfo.CertNum,tbCertListInfo.IsPriTrade desc,tbCertTitleLevelDic.TitleLevel";
                m_UserInfo.DataAdapterFill(dataAdapter, ds, "tbCertListInfo");

                // 施工、监理类别
                string strLicCertNums = "";
                // Collects the CertNum of every list row whose TradeTypeNum is in this fixed set.
                // Type '300' certificates on this list are split into their own section below.
                DataRow[] licCertListDataRow = ds.Tables["tbCertListInfo"].Select("TradeTypeNum in ('351','352','353','354','355','356','359','941','942','943','944','945','946','947','948','949')");
                if (licCertListDataRow != null && licCertListDataRow.Length > 0)
                {
                    for (int i = 0; i < licCertListDataRow.Length; i++)
                    {
                        // Builds a list ending in a comma. A certificate with several matching
                        // rows is added several times, which an IN test tolerates.
                        strLicCertNums += licCertListDataRow[i]["CertNum"].ToString() + ",";
                    }
                }
                // Drops the final comma and adds brackets, so '5,7,' becomes '(5,7)'. When nothing
                // matched, the string stays empty and the IN filters below are not used.
                if (strLicCertNums.Trim() != "") strLicCertNums = "(" + strLicCertNums.Substring(0, strLicCertNums.Length - 1) + ")";

                string res = "";
                string str1 = "";
                string str2 = "";
                // 勘察
                str1 = "工程勘察：";
                // The survey section takes certificates of type '200'.
                DataRow[] certCertListDataRow = ds.Tables["tbCorpCertInfo"].Select("CertTypeNum='200'");
                foreach (DataRow certCertListRow in certCertListDataRow)
                {
                    // Each certificate is written as its code in full-width brackets followed by
                    // its description. Entries in a section run on with no separator between them.
                    str2 = "（" + certCertListRow["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(certCertListRow["CertTypeNum"].ToString(), certCertListRow["CertNum"].ToString(), ds.Tables["tbCertListInfo"]);

                    // The expiry suffix is added only when CertEffectDate is set. The cast expects
                    // the column to hold a DateTime; any other type throws and ends the method
                    // with null.
                    if (certCertListRow["CertEffectDate"] != DBNull.Value)
                        str2 += "（有效期至" + ((DateTime)certCertListRow["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";
                    str1 += str2;
                }
                // Each section ends with two line breaks even when it found nothing, leaving just
                // its heading.
                res = res + str1 + "\r\n\r\n";
                // 设计
                str2 = "";
                str1 = "工程设计：";
                // Type '300' certificates not on the list go under design. When the list is empty,
                // every type '300' certificate goes here.
                if (strLicCertNums.Trim() != "")
                    certCertListDataRow = ds.Tables["tbCorpCertInfo"].Select("CertTypeNum='300' and CertNum not in " + strLicCertNums);
                else
                    certCertListDataRow = ds.Tables["tbCorpCertInfo"].Select("CertTypeNum='300'");

                foreach (DataRow certCertListRow in certCertListDataRow)
                {
                    str2 = "（" + certCertListRow["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(certCertListRow["CertTypeNum"].ToString(), certCertListRow["CertNum"].ToString(), ds.Tables["tbCertListInfo"]);

                    if (certCertListRow["CertEffectDate"] != DBNull.Value)
                        str2 += "（有效期至" + ((DateTime)certCertListRow["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";
                    str1 += str2;
                }
                res = res + str1 + "\r\n\r\n";

                // 专项设计
                str2 = "";
                str1 = "专项工程设计：";
                // The special design section has entries only when the list is non-empty;
                // otherwise only its heading is written.
                if (strLicCertNums.Trim() != "")
                {
                    certCertListDataRow = ds.Tables["tbCorpCertInfo"].Select("CertTypeNum='300' and CertNum in " + strLicCertNums);

                    foreach (DataRow certCertListRow in certCertListDataRow)
                    {
                        str2 = "（" + certCertListRow["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(certCertListRow["CertTypeNum"].ToString(), certCertListRow["CertNum"].ToString(), ds.Tables["tbCertListInfo"]);

                        if (certCertListRow["CertEffectDate"] != DBNull.Value)
                            str2 += "（有效期至" + ((DateTime)certCertListRow["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";
                        str1 += str2;
                    }
                }
                res = res + str1 + "\r\n\r\n";

                str2 = "";
                str1 = "其他：";
                // Everything other than '200' and '300' goes under this last heading. Together the
                // four sections place each certificate row from ds in exactly one section.
                certCertListDataRow = ds.Tables["tbCorpCertInfo"].Select("CertTypeNum<>'200' and CertTypeNum<>'300'");
                foreach (DataRow certCertListRow in certCertListDataRow)
                {
                    str2 = "（" + certCertListRow["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(certCertListRow["CertTypeNum"].ToString(), certCertListRow["CertNum"].ToString(), ds.Tables["tbCertListInfo"]);

                    if (certCertListRow["CertEffectDate"] != DBNull.Value)
                        str2 += "（有效期至" + ((DateTime)certCertListRow["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";

                    str1 += str2;
                }
                res = res + str1 + "\r\n\r\n";

                // Only the first tbCorpBasicInfo row receives the text. If that table has no rows,
                // Rows[0] throws and the method returns null.
                dataSet.Tables["tbCorpBasicInfo"].Rows[0].BeginEdit();
                dataSet.Tables["tbCorpBasicInfo"].Rows[0]["CertTradeRange"] = res;
                dataSet.Tables["tbCorpBasicInfo"].Rows[0].EndEdit();

                dataSet.Tables["tbCorpBasicInfo"].Columns.Add("TotalPeople", typeof(System.Int32)); //企业总人数
                dataSet.Tables["tbCorpBasicInfo"].Columns.Add("RetirePeople", typeof(System.Int32)); //企业退休总人数
                dataSet.Tables["tbCorpBasicInfo"].Columns.Add("TechPeople", typeof(System.Int32));  //企业专业技术总人数
                dataSet.Tables["tbCorpBasicInfo"].Columns.Add("RetireTechPeople", typeof(Int32)); //企业技术退休总人数
                // These columns and the ones after them are Int32 and stay DBNull unless their
                // count query returns a value.
                dataSet.Tables["tbCorpBasicInfo"].Columns.Add("HTitle", typeof(System.Int32));
                dataSet.Tables["tbCorpBasicInfo"].Columns.Add("MTitle", typeof(System.Int32));
                dataSet.Tables["tbCorpBasicInfo"].Columns.Add("BTitle", typeof(System.Int32));
                dataSet.Tables["tbCorpBasicInfo"].Columns.Add("TechBackbone", typeof(System.Int32));
                dataSet.Tables["tbCorpBasicInfo"].Columns.Add("AArchitecture", typeof(System.Int32));
                dataSet.Tables["tbCorpBasicInfo"].Columns.Add("RetireAArchitecture", typeof(System.Int32));
                dataSet.Tables["tbCorpBasicInfo"].Columns.Add("BArchitecture", typeof(System.Int32));
                dataSet.Tables["tbCorpBasicInfo"].Columns.Add("RetireBArchitecture", typeof(System.Int32));
                dataSet.Tables["tbCorpBasicInfo"].Columns.Add("AStruct", typeof(System.Int32));
                dataSet.Tables["tbCorpBasicInfo"].Columns.Add("RetireAStruct", typeof(System.Int32));
                dataSet.Tables["tbCorpBasicInfo"].Columns.Add("BStruct", typeof(System.Int32));
                dataSet.Tables["tbCorpBasicInfo"].Columns.Add("RetireBStruct", typeof(System.Int32));
                dataSet.Tables["tbCorpBasicInfo"].Columns.Add("Geotech", typeof(System.Int32));
                dataSet.Tables["tbCorpBasicInfo"].Columns.Add("RetireGeotech", typeof(System.Int32));
                dataSet.Tables["tbCorpBasicInfo"].Columns.Add("ElseRegPeople", typeof(System.Int32));
                dataSet.Tables["tbCorpBasicInfo"].Columns.Add("RetireElseRegPeople", typeof(System.Int32));

                dataSet.Tables["tbCorpBasicInfo"].Rows[0].BeginEdit();
                // The first row stays in edit mode through all the count queries and is closed
                // after the last one.
                DataRow corpBasicInfoRowTemp = dataSet.Tables["tbCorpBasicInfo"].Rows[0];

                // Clears any parameters left on the shared command. Each count carries its date
                // inside the SQL text instead.
                command.Parameters.Clear();

                //企业总人数
                command.CommandText = string.Format("select Count(*) from tbUserInfo Where WorkThingNum in ('001','002','003') and NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                // Count(*) returns a single value. The null and DBNull checks leave the column
                // DBNull if nothing comes back.
                object value = command.ExecuteScalar();
                if (value != null && value != DBNull.Value)
                    corpBasicInfoRowTemp["TotalPeople"] = int.Parse(value.ToString());

                //企业退休总人数
                command.CommandText = string.Format("select Count(*) from tbUserInfo Where WorkThingNum in ('002','003') and NowEngageDate is NOT NULL and NowEngageDate<='{0}'  AND (NowEngageEDate is NULL or NowEngageEDate>'{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                // Same engagement window as the total, but only WorkThingNum '002' and '003'. This
                // query and the total use a strict > on NowEngageEDate, so someone whose end date
                // is today is not counted.
                value = command.ExecuteScalar();
                if (value != null && value != DBNull.Value)
                    corpBasicInfoRowTemp["RetirePeople"] = int.Parse(value.ToString());

                //企业专业技术总人数
                command.CommandText = string.Format("select Count(*) from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                // Counts only people who have a TechtitleNum. It uses >= on NowEngageEDate, so a
                // person ending today is counted here but not in TotalPeople.
                value = command.ExecuteScalar();
                if (value != null && value != DBNull.Value)
                    corpBasicInfoRowTemp["TechPeople"] = int.Parse(value.ToString());

                //企业退休技术总人数
                command.CommandText = string.Format("select Count(*) from tbUserInfo where  WorkThingNum in ('002','003') and TechTitleNum is not null and NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                // Limits the technical count to WorkThingNum '002' and '003' and uses the strict >
                // end-date test like RetirePeople.
                value = command.ExecuteScalar();
                if (value != null && value != DBNull.Value)
                    corpBasicInfoRowTemp["RetireTechPeople"] = int.Parse(value.ToString());

                //企业职称情况（高级）
                command.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and SubString(TechTitleNum,3,1) in ('1','2')", DateTime.Now.ToString("yyyy-MM-dd"));
                // SQLite uses SubStr and Access uses Mid. The third character of TechTitleNum sets
                // the level: '1' or '2' for senior, '3' for intermediate, '4' or '5' for junior.
                if (m_UserInfo.DataType == DatabaseType.SQLite) command.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and SubStr(TechTitleNum,3,1) in ('1','2')", DateTime.Now.ToString("yyyy-MM-dd"));
                // Of the three assignments, the last one whose test matches wins, so the SubString
                // form runs only on database types other than SQLite and Access.
                if (m_UserInfo.DataType == DatabaseType.Access) command.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and Mid(TechTitleNum,3,1) in ('1','2')", DateTime.Now.ToString("yyyy-MM-dd"));
                value = command.ExecuteScalar();
                if (value != null && value != DBNull.Value)
                    corpBasicInfoRowTemp["HTitle"] = int.Parse(value.ToString());
                //企业职称情况（中级）
                command.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and SubString(TechTitleNum,3,1)='3'", DateTime.Now.ToString("yyyy-MM-dd"));
                if (m_UserInfo.DataType == DatabaseType.SQLite) command.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and SubStr(TechTitleNum,3,1)='3'", DateTime.Now.ToString("yyyy-MM-dd"));
                // Same pattern for the '3' title character: the default form first, then replaced
                // for SQLite or Access.
                if (m_UserInfo.DataType == DatabaseType.Access) command.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and Mid(TechTitleNum,3,1)='3'", DateTime.Now.ToString("yyyy-MM-dd"));
                value = command.ExecuteScalar();
                if (value != null && value != DBNull.Value)
                    corpBasicInfoRowTemp["MTitle"] = int.Parse(value.ToString());
                //企业职称情况（初级）
                command.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and SubString(TechTitleNum,3,1) in ('4','5')", DateTime.Now.ToString("yyyy-MM-dd"));
                if (m_UserInfo.DataType == DatabaseType.SQLite) command.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and SubStr(TechTitleNum,3,1) in ('4','5')", DateTime.Now.ToString("yyyy-MM-dd"));
                // Same pattern for the '4' and '5' title characters.
                if (m_UserInfo.DataType == DatabaseType.Access) command.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and Mid(TechTitleNum,3,1) in ('4','5')", DateTime.Now.ToString("yyyy-MM-dd"));
                value = command.ExecuteScalar();
                if (value != null && value != DBNull.Value)
                    corpBasicInfoRowTemp["BTitle"] = int.Parse(value.ToString());
                //企业技术骨干
                command.CommandText = string.Format("select Count(*)     from tbUserInfo where IsTechUser=1 and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                // Counts IsTechUser=1 within the engagement window, without the age and work-year
                // rules applied to tbUserInfo1.
                value = command.ExecuteScalar();
                if (value != null && value != DBNull.Value)
                    corpBasicInfoRowTemp["TechBackbone"] = int.Parse(value.ToString());

                //企业证书情况（注册建筑师）
                command.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='011' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                // The register counts join tbRegThing, so Count(*) counts matching registration
                // rows, not distinct people. Each pair of columns tests one RegEngineerTypeNum,
                // and AvailabilityDate must be empty or not earlier than today.
                value = command.ExecuteScalar();
                if (value != null && value != DBNull.Value)
                    corpBasicInfoRowTemp["AArchitecture"] = int.Parse(value.ToString());

                //企业证书情况（退休注册建筑师）
                command.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (t1.workthingnum in ('002','003')) AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and  t2.RegEngineerTypeNum='011' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                // Each Retire variant adds WorkThingNum '002' or '003'. Example: two people with
                // an active type '011' registration, one of them with WorkThingNum '002', give
                // AArchitecture 2 and RetireAArchitecture 1.
                value = command.ExecuteScalar();
                if (value != null && value != DBNull.Value)
                    corpBasicInfoRowTemp["RetireAArchitecture"] = int.Parse(value.ToString());

                //企业证书情况（注册建筑师）
                command.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='012' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                // Same as AArchitecture with type '012'.
                value = command.ExecuteScalar();
                if (value != null && value != DBNull.Value)
                    corpBasicInfoRowTemp["BArchitecture"] = int.Parse(value.ToString());

                //企业证书情况（退休注册建筑师）
                command.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (t1.workthingnum in ('002','003')) AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='012' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                value = command.ExecuteScalar();
                if (value != null && value != DBNull.Value)
                    corpBasicInfoRowTemp["RetireBArchitecture"] = int.Parse(value.ToString());

                //企业证书情况（注册结构工程师）
                command.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='021' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                // Same pattern for type '021'.
                value = command.ExecuteScalar();
                if (value != null && value != DBNull.Value)
                    corpBasicInfoRowTemp["AStruct"] = int.Parse(value.ToString());

                //企业证书情况（退休注册结构工程师）
                command.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (t1.workthingnum in ('002','003')) AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and  t2.RegEngineerTypeNum='021' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                value = command.ExecuteScalar();
                if (value != null && value != DBNull.Value)
                    corpBasicInfoRowTemp["RetireAStruct"] = int.Parse(value.ToString());

                //企业证书情况（注册结构工程师）
                command.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='022' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                // Same pattern for type '022'.
                value = command.ExecuteScalar();
                if (value != null && value != DBNull.Value)
                    corpBasicInfoRowTemp["BStruct"] = int.Parse(value.ToString());

                //企业证书情况（退休注册结构工程师）
                command.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (t1.workthingnum in ('002','003')) AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='022' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                value = command.ExecuteScalar();
                if (value != null && value != DBNull.Value)
                    corpBasicInfoRowTemp["RetireBStruct"] = int.Parse(value.ToString());

                //企业证书情况（注册岩土工程师）
                command.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='030' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                // Same pattern for type '030'.
                value = command.ExecuteScalar();
                if (value != null && value != DBNull.Value)
                    corpBasicInfoRowTemp["Geotech"] = int.Parse(value.ToString());

                //企业证书情况（退休注册岩土工程师）
                command.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (t1.workthingnum in ('002','003')) AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and  t2.RegEngineerTypeNum='030' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                value = command.ExecuteScalar();
                if (value != null && value != DBNull.Value)
                    corpBasicInfoRowTemp["RetireGeotech"] = int.Parse(value.ToString());

                //企业证书情况（其他注册人员）
                command.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum not in ('011','012','021','022','030') and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                // Covers every registration type outside the five counted above, '600' included. A
                // person with two such active registrations adds 2.
                value = command.ExecuteScalar();
                if (value != null && value != DBNull.Value)
                    corpBasicInfoRowTemp["ElseRegPeople"] = int.Parse(value.ToString());

                //企业证书情况（退休其他注册人员）
                command.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (t1.workthingnum in ('002','003')) AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and  t2.RegEngineerTypeNum not in ('011','012','021','022','030') and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                // The same registrations restricted to WorkThingNum '002' or '003'.
                value = command.ExecuteScalar();
                if (value != null && value != DBNull.Value)
                    corpBasicInfoRowTemp["RetireElseRegPeople"] = int.Parse(value.ToString());

                // EndEdit commits the values proposed since BeginEdit to the first company row.
                dataSet.Tables["tbCorpBasicInfo"].Rows[0].EndEdit();
                return dataSet;
            }
            catch (Exception e)
            {
                // Any failure from a query, cast, parse or missing row ends here. The caller gets
                // null and the exception message instead of a partly built result.
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (dataSet != null) dataSet.Dispose();
                if (command != null) command.Dispose();
                command = null;
                dataSet = null;

                // The finally block runs after both the return and the catch, so the adapter and
                // the connection opened by InitConnection are released on every path that got past
                // it.
                m_UserInfo.CloseDbDataAdapter(dataAdapter);
                m_UserInfo.CloseConnection();

                dataAdapter = null;
            }
        }
    }
}
