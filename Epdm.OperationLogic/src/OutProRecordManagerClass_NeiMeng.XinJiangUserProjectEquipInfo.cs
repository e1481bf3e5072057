/*
 * Builds one DataSet that gathers staff lists, company data and headcounts, running queries
 * through the shared m_UserInfo connection. It first picks a query text for the active
 * DatabaseType: the default dialect, SQLite or Access. After opening the connection it fills two
 * staff tables and recomputes a retirement flag from sex and age. It then hands the set to
 * ReadProjectEquipInfoDataSet_XinJiang, adds the company info and certificate tables, and writes a
 * certificate summary and headcounts into the first company row. Any failure returns null with the
 * exception message, and cleanup closes the adapter and connection on every path after
 * InitConnection succeeds.
 */
using System;
using System.Data;
using System.Data.OleDb;

using System.Security.Cryptography;
using System.Net.Sockets;
using System.Windows.Forms;
using BelralinDataBaseProxy;

namespace Epdm.OperationLogic
{
    public partial class OutProRecordManagerClass_NeiMeng
    {
        /// <summary>
        /// 新疆分配表
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet ReadUserProjectEquipInfoDataSet_XinJiang(out string strErrMsg)
        {
            // Set to empty at the start, so it stays empty on success; only InitConnection and the
            // catch block write a message into it.
            strErrMsg = "";

            // These three are declared outside the try block so the finally block can release
            // them; each stays null if the code fails before creating it.
            BelralinCommand myCommand = null;
            BelralinDataAdapter adapter = null;
            DataSet xmlDs2 = null;

            // Spliced into sql2 as {0}, inside the tbRegThing subquery; " and  2>1 " is always
            // true, so the subquery keeps every registration whose RegEngineerTypeNum is not
            // '600'.
            string where1 = " and  2>1 ";
            // Spliced into sql2 as {1}, after the subquery. It keeps a row when the current year
            // minus the birth year is at most 60, and when the joined registration has no
            // AvailabilityDate or one on or after today. Example: a birth year 60 years back gives
            // 60 and passes, while 61 years back is dropped. Today is compared as a 'yyyy-MM-dd'
            // text literal.
            string where2 = string.Format("and {0}-year(tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >='{1}')", DateTime.Now.Year, DateTime.Now.ToString("yyyy-MM-dd"));
            // SQLite has no year() function, so strftime('%Y', ...) takes the year text from the
            // birthday, and the integer year is subtracted from it.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
                where2 = string.Format("and {0}-strftime('%Y',tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >='{1}')", DateTime.Now.Year, DateTime.Now.ToString("yyyy-MM-dd"));
            // Access writes date literals as #...#, so this variant puts today between # signs
            // instead of quotes.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                where2 = string.Format(" and {0}-year(tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >=#{1}#)", DateTime.Now.Year, DateTime.Now.ToString("yyyy-MM-dd"));
            }

            // 职称条件放宽到本专业十年工作经验的高级
            string sql1 = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({1}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,(select top 1 RegEngineerTypeNum from tbRegThing where UserNum=tbUserInfo.UserNum) as RegEngineerTypeNum " +
" from tbUserInfo tbUserInfo " +
" left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum " +
" left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum " +
" left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum " +
" left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum " +
" left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM " +
" where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and " +
" tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') " +
" and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substring(tbUserInfo.techtitlenum,3,3)='3') " +
"   or tbUserInfo.UserNum in (select UserNum from tbregthing where substring(REGENGINEERTYPENUM,3,3)='1') " +
"  or substring(tbUserInfo.TechtitleNum,3,3) in ('1','2')))))" +
"  and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL " +
" and {1}-year(tbUserInfo.birthday)<=60 " +
" order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            // sql1 in the default dialect keeps anyone with IsTechUser=1. It also keeps people
            // with WorkThingNum '001' to '003' and a current engagement (NowEngageDate on or
            // before today, NowEngageEDate null or on or after today) who meet one more test. That
            // test is one of: ten or more years since NOWSPECIALITYBDATE with a '3' at the third
            // character of the title code, a registration type with '1' at its third character, or
            // a title code whose third character is '1' or '2'. Everyone must also have
            // WorkThingNum not '008', a non-null NOWSPECIALITYBDATE and an age of 60 or less.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // The SQLite text uses the same filter with substr(x,3,1), strftime for the year
                // and "limit 1" in place of "top 1". Example: TechTitleNum '013' with
                // NOWSPECIALITYBDATE 12 below the current year gives workyear 12 and third
                // character '3', so the row qualifies.
                sql1 = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({1}-strftime('%Y',tbUserInfo.birthday))           as age,tbUserInfo.birthday, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,(select RegEngineerTypeNum from tbRegThing where UserNum=tbUserInfo.UserNum limit 1) as RegEngineerTypeNum "+
 " from tbUserInfo tbUserInfo " +
 " left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum " +
 " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum " +
 " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum " +
 " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum " +
 " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM " +
 " where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and " +
 " tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') " +
 " and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substr(tbUserInfo.techtitlenum,3,1)='3') " +
 "   or tbUserInfo.UserNum in (select UserNum from tbregthing where substr(REGENGINEERTYPENUM,3,1)='1') " +
 "  or substr(tbUserInfo.TechtitleNum,3,1) in ('1','2')))))" +
 "  and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL " +
 " and {1}-strftime('%Y',tbUserInfo.birthday)<=60 " +
 " order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            }

            // 取职业注册资格为空的人员
            string sql2 = " select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo,  tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,tbRegThing.RegLevel, tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME, tbsexdic.sexName,tbRegEngineerTypeDic.RegEngineerTypeNum, case  when tbUserInfo.NowEngageEDate is null then 0 else 1 end IsRetire, case  when tbUserInfo.NowEngageEDate is null then '否' else '是' end IsEDate, {3}-year(tbUserInfo.birthday) as age " +
 " from tbUserInfo tbUserInfo " +
 " left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex " +
 " left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum " +
 " left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM " +
 " left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum " +
 " where tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{2}' " +
 " and (tbUserInfo.NowEngageEDate is NULL     or  tbUserInfo.NowEngageEDate>='{2}') and tbUserInfo.birthday is not null " +
 " and tbUserInfo.UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum<>'600' {0}) {1}";
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // The SQLite sql2 differs from the default only in how age is computed:
                // strftime('%Y', ...) replaces year().
                sql2 = " select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo,  tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,tbRegThing.RegLevel, tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME, tbsexdic.sexName,tbRegEngineerTypeDic.RegEngineerTypeNum, case  when tbUserInfo.NowEngageEDate is null then 0 else 1 end IsRetire, case  when tbUserInfo.NowEngageEDate is null then '否' else '是' end IsEDate, {3}-strftime('%Y',tbUserInfo.birthday) as age " +
 " from tbUserInfo tbUserInfo " +
 " left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex " +
 " left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum " +
 " left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM " +
 " left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum " +
 " where tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{2}' " +
 " and (tbUserInfo.NowEngageEDate is NULL     or  tbUserInfo.NowEngageEDate>='{2}') and tbUserInfo.birthday is not null " +
 " and tbUserInfo.UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum<>'600' {0}) {1}";
            }
            // Access replaces both queries. Its joins are nested in parentheses because Access
            // requires that when a query has more than one join. Mid() stands in for substring and
            // IIf for CASE.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                // The Access sql1 has the same filter as the other dialects, but its select list
                // has no RegEngineerTypeNum subquery column.
                sql1 = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({1}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear "+
 " from (((((tbUserInfo " +
 " left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum) " +
 " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum) " +
 " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum) " +
 " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum) " +
 " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM) " +
 " where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and " +
 " tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') " +
 " and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and Mid(tbUserInfo.techtitlenum,3,1)='3') " +
"   or tbUserInfo.UserNum in (select UserNum from tbregthing where Mid(REGENGINEERTYPENUM,3,1)='1') " +
"  or Mid(tbUserInfo.TechtitleNum,3,1) in ('1','2')))))" +
"  and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL " +
" and {1}-year(tbUserInfo.birthday)<=60 " +
" order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";

                sql2 = " select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo,  tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,tbRegThing.RegLevel, tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME, tbsexdic.sexName,tbRegEngineerTypeDic.RegEngineerTypeNum, IIf(tbUserInfo.NowEngageEDate is null, 0, 1) as IsRetire, IIf(tbUserInfo.NowEngageEDate is null, '否', '是') as IsEDate, {3}-year(tbUserInfo.birthday) as age " +
 " from ((((tbUserInfo " +
 " left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex) " +
 " left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum) " +
 " left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM) " +
 " left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum) " +
 " where tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{2}' " +
 " and (tbUserInfo.NowEngageEDate is NULL     or  tbUserInfo.NowEngageEDate>='{2}') and tbUserInfo.birthday is not null " +
 " and tbUserInfo.UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum<>'600' {0}) {1}";

            }


            // sql3 loads every certificate row without a filter; the filtered copies used for the
            // summary text go into a separate set further down.
            string sql3 = "select * from tbCorpCertInfo ";
            // Besides the raw columns, sql4 exposes several columns under other names (CoprCMan as
            // CorpCMan, OfficePhone as LinkPhone and so on). It also joins in the state, principal
            // unit and economic type names.
            string sql4 = "select A.*,A.CoprCMan as CorpCMan,A.CorpDManDuty as CorpCManDuty,A.CorpMainTechTitle as CorpCManTitleName,A.OfficePhone as LinkPhone,A.LegalManTechTitle as LegalManTitleName,B.StateName,C.PrincipalUnitName,D.EconTypeName from tbCorpBasicInfo A left join tbStateDic B on A.StateNum=B.StateNum left join tbPrincipalUnitDic C on A.PrincipalUnitNum=C.PrincipalUnitNum left join tbEconTypeDic D on A.EconTypeNum=D.EconTypeNum";

            // The connection has to open before CreateCommand. This check sits outside the try
            // block, so on failure it returns null with InitConnection's message and the finally
            // cleanup does not run.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;

            try
            {
                // The command is created before the adapter because the adapter is built from it.
                // Later the same command runs the scalar count queries.
                myCommand = m_UserInfo.CreateCommand();
                xmlDs2 = new DataSet();

                // This one adapter serves every fill below; each fill first sets
                // SelectCommand.CommandText to a new query.
                adapter = m_UserInfo.CreateDataAdapter(myCommand);
                // {0} becomes today as 'yyyy-MM-dd' text and {1} the integer year, so age and
                // workyear are plain differences of years.
                adapter.SelectCommand.CommandText = string.Format(sql1, DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.Year);
                // The table names given here ("tbUserInfo1" and below "tbUserInfo2") are the keys
                // that the later code and the returned set use.
                m_UserInfo.DataAdapterFill(adapter, xmlDs2, "tbUserInfo1");
                // The argument order fills where1 into the subquery, where2 after it, then the
                // date and the year.
                adapter.SelectCommand.CommandText = string.Format(sql2, where1, where2, DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.Year);
                m_UserInfo.DataAdapterFill(adapter, xmlDs2, "tbUserInfo2");
                // “退休”的判断
                foreach (DataRow row in xmlDs2.Tables["tbUserInfo2"].Rows)
                {
                    // Reset first so that the SQL-computed value never survives: retirement here
                    // depends only on sex and age, not on NowEngageEDate.
                    row["IsRetire"] = 0;
                    // A row with a null age keeps IsRetire 0.
                    if (!(row["age"] is System.DBNull))
                    {
                        // The thresholds depend on sex. Sex "1" with age 56 gives 1, while age 55
                        // stays 0. Sex "0" needs more than 60, so 61 gives 1. Any other sex value
                        // always stays 0. int.Parse throws on non-integer age text, and the catch
                        // block would then turn that into a null result.
                        if (row["sex"].ToString() == "1" && int.Parse(row["age"].ToString()) > 55)
                            row["IsRetire"] = 1;
                        else if (row["sex"].ToString() == "0" && int.Parse(row["age"].ToString()) > 60)
                            row["IsRetire"] = 1;
                    }
                    // IsEDate is only the display text for IsRetire: "0" maps to '否' and any other
                    // value to '是'.
                    row["IsEDate"] = row["IsRetire"].ToString() == "0" ? "否" : "是";
                }

                // This call runs after both staff tables are filled and before the company tables
                // are added. It gets the same open adapter, and the set is passed by ref.
                this.ReadProjectEquipInfoDataSet_XinJiang(adapter, ref xmlDs2);

                // IsSelected is added after the fill, so it is not part of any query. Every
                // existing row starts with DBNull in it.
                xmlDs2.Tables["tbUserInfo1"].Columns.Add("IsSelected", typeof(bool));
                xmlDs2.Tables["tbUserInfo2"].Columns.Add("IsSelected", typeof(bool));

                adapter.SelectCommand.CommandText = sql4;
                // Company basic info goes in first; its row 0 is the target of every later write
                // in this method.
                m_UserInfo.DataAdapterFill(adapter, xmlDs2, "tbCorpBasicInfo");

                adapter.SelectCommand.CommandText = sql3;
                m_UserInfo.DataAdapterFill(adapter, xmlDs2, "tbCorpCertInfo");
                xmlDs2.Tables["tbCorpBasicInfo"].Columns.Add("CertTradeRange", typeof(string));

                // The certificate lookups used for the summary text load into this separate set,
                // so they stay out of xmlDs2.
                DataSet tempAllCertDataSet = new DataSet();

                // Certificates with CertTypeNum '901' are left out here, so they appear in no
                // section of the summary.
                adapter.SelectCommand.CommandText = "select tbCorpCertInfo.*,tbCertTitleLevelDic.TitleLevelName from tbCorpCertInfo tbCorpCertInfo left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel = tbCorpCertInfo.TitleLevel where tbCorpCertInfo.CertTypeNum<>'901' order by tbCorpCertInfo.CertTypeNum";
                m_UserInfo.DataAdapterFill(adapter, tempAllCertDataSet, "tbCorpCertInfo");
                // The list rows are loaded only for certificates that are not '901'. They come
                // sorted by CertNum, then with IsPriTrade descending (primary trade first), then
                // by title level. Each row carries its trade type, trade bound and level names.
                adapter.SelectCommand.CommandText = "select tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName from tbCertListInfo tbCertListInfo left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum           = tbCertListInfo.TradeTypeNum left join tbTradeTypeBoundDic on (tbTradeTypeDic.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum and tbTradeTypeBoundDic.TradeBoundNum = tbCertListInfo.TradeBoundNum) left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel        = tbCertListInfo.TitleLevelNum where tbCertListInfo.certnum in (select certnum from tbCorpCertInfo where CertTypeNum<>'901') order by tbCertListInfo.CertNum,tbCertListInfo.IsPriTrade desc,tbCertTitleLevelDic.TitleLevel";
                m_UserInfo.DataAdapterFill(adapter, tempAllCertDataSet, "tbCertListInfo");
                string strvalue = "";
                // This picks the list rows with one of the fixed TradeTypeNum codes. Their
                // certificates are the type '300' ones that go into the third section instead of
                // the second.
                DataRow[] rowarr = tempAllCertDataSet.Tables["tbCertListInfo"].Select("TradeTypeNum in ('351','352','353','354','355','356','359','941','942','943','944','945','946','947','948','949')");
                if (rowarr != null && rowarr.Length > 0)
                {
                    for (int i = 0; i < rowarr.Length; i++)
                    {
                        // Example: matching list rows with CertNum 5, 7 and 7 build "5,7,7,".
                        // Repeats are harmless inside an IN list.
                        strvalue = strvalue + rowarr[i]["CertNum"].ToString() + ",";
                    }
                }
                // The list is wrapped only when something was found. "5,7,7," loses its trailing
                // comma and becomes "(5,7,7)"; an empty value is left empty so no "in ()" filter
                // is ever built.
                if (strvalue.Trim() != "")
                    strvalue = "(" + strvalue.Substring(0, strvalue.Length - 1) + ")";
                string temptradeinfo = "";
                string tempdecription = "";
                string kancaData = "";
                // tempstrdescription collects one section: a heading followed by the text of each
                // certificate in it. temptradeinfo joins the sections together.
                string tempstrdescription = "工程勘察：";

                // The first section covers the type '200' certificates.
                DataRow[] arrrow = tempAllCertDataSet.Tables["tbCorpCertInfo"].Select("CertTypeNum='200'");
                foreach (DataRow row in arrrow)
                {
                    DataRow tempdrow = row;
                    // Each certificate appears as its CertCode in full-width brackets, followed by
                    // the text that ReadCertPrintDescriptionForShow returns. That call gets the
                    // type, the number and the whole list table.
                    tempdecription = "（" + tempdrow["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(tempdrow["CertTypeNum"].ToString(), tempdrow["CertNum"].ToString(), tempAllCertDataSet.Tables["tbCertListInfo"]);
                    // An expiry note is added only when CertEffectDate is set. The cast assumes
                    // the column holds a DateTime.
                    if (!(tempdrow["CertEffectDate"] is System.DBNull))
                        tempdecription = tempdecription + "（有效期至" + ((DateTime)tempdrow["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";
                    tempstrdescription = tempstrdescription + tempdecription;
                }
                // Every section ends with a blank line even when it has no certificates, so each
                // heading always appears in the output.
                temptradeinfo = temptradeinfo + tempstrdescription + "\r\n\r\n";
                tempdecription = "";
                tempstrdescription = "工程设计：";
                // The second section gets the type '300' certificates that are not in the special
                // list. When the list is empty, it gets all of them.
                if (strvalue.Trim() != "")
                    arrrow = tempAllCertDataSet.Tables["tbCorpCertInfo"].Select("CertTypeNum='300' and CertNum not in " + strvalue);
                else
                    arrrow = tempAllCertDataSet.Tables["tbCorpCertInfo"].Select("CertTypeNum='300'");
                foreach (DataRow row in arrrow)
                {
                    DataRow tempdrow = row;
                    tempdecription = "（" + tempdrow["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(tempdrow["CertTypeNum"].ToString(), tempdrow["CertNum"].ToString(), tempAllCertDataSet.Tables["tbCertListInfo"]);
                    if (!(tempdrow["CertEffectDate"] is System.DBNull))
                        tempdecription = tempdecription + "（有效期至" + ((DateTime)tempdrow["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";
                    tempstrdescription = tempstrdescription + tempdecription;
                }
                temptradeinfo = temptradeinfo + tempstrdescription + "\r\n\r\n";
                tempdecription = "";
                tempstrdescription = "专项工程设计：";
                // With no special certificates found, this third section is just its heading.
                if (strvalue.Trim() != "")
                {
                    arrrow = tempAllCertDataSet.Tables["tbCorpCertInfo"].Select("CertTypeNum='300' and CertNum in " + strvalue);
                    foreach (DataRow row in arrrow)
                    {
                        DataRow tempdrow = row;
                        tempdecription = "（" + tempdrow["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(tempdrow["CertTypeNum"].ToString(), tempdrow["CertNum"].ToString(), tempAllCertDataSet.Tables["tbCertListInfo"]);
                        if (!(tempdrow["CertEffectDate"] is System.DBNull))
                            tempdecription = tempdecription + "（有效期至" + ((DateTime)tempdrow["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";
                        tempstrdescription = tempstrdescription + tempdecription;
                    }
                }
                temptradeinfo = temptradeinfo + tempstrdescription + "\r\n\r\n";

                tempdecription = "";
                tempstrdescription = "其他：";
                arrrow = tempAllCertDataSet.Tables["tbCorpCertInfo"].Select("CertTypeNum<>'200' and CertTypeNum<>'300'");
                foreach (DataRow row in arrrow)
                {
                    DataRow tempdrow = row;
                    tempdecription = "（" + tempdrow["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(tempdrow["CertTypeNum"].ToString(), tempdrow["CertNum"].ToString(), tempAllCertDataSet.Tables["tbCertListInfo"]);
                    if (!(tempdrow["CertEffectDate"] is System.DBNull))
                        tempdecription = tempdecription + "（有效期至" + ((DateTime)tempdrow["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";
                    tempstrdescription = tempstrdescription + tempdecription;
                }
                temptradeinfo = temptradeinfo + tempstrdescription + "\r\n\r\n";
                // The summary goes into the first row only. If tbCorpBasicInfo is empty, Rows[0]
                // throws, and the catch block returns null.
                xmlDs2.Tables["tbCorpBasicInfo"].Rows[0].BeginEdit();
                xmlDs2.Tables["tbCorpBasicInfo"].Rows[0]["CertTradeRange"] = temptradeinfo;
                xmlDs2.Tables["tbCorpBasicInfo"].Rows[0].EndEdit();

                // These headcount columns are filled by the scalar queries below. A column stays
                // DBNull when its query returns null or DBNull.
                xmlDs2.Tables["tbCorpBasicInfo"].Columns.Add("TechManTotle", typeof(int));
                xmlDs2.Tables["tbCorpBasicInfo"].Columns.Add("TechManHighEngineer", typeof(int));
                xmlDs2.Tables["tbCorpBasicInfo"].Columns.Add("TechManEngineer", typeof(int));
                xmlDs2.Tables["tbCorpBasicInfo"].Columns.Add("TechManAssistEngineer", typeof(int));
                xmlDs2.Tables["tbCorpBasicInfo"].Columns.Add("TechManElse", typeof(int));

                // These columns hold the number of current registrations for each
                // RegEngineerTypeNum counted below.
                xmlDs2.Tables["tbCorpBasicInfo"].Columns.Add("AArchitect", typeof(int));
                xmlDs2.Tables["tbCorpBasicInfo"].Columns.Add("BArchitect", typeof(int));
                xmlDs2.Tables["tbCorpBasicInfo"].Columns.Add("AStruct", typeof(int));
                xmlDs2.Tables["tbCorpBasicInfo"].Columns.Add("BStruct", typeof(int));
                xmlDs2.Tables["tbCorpBasicInfo"].Columns.Add("YanTuEngineer", typeof(int));
                xmlDs2.Tables["tbCorpBasicInfo"].Columns.Add("Equip1", typeof(int));
                xmlDs2.Tables["tbCorpBasicInfo"].Columns.Add("Equip2", typeof(int));
                xmlDs2.Tables["tbCorpBasicInfo"].Columns.Add("Equip3", typeof(int));
                xmlDs2.Tables["tbCorpBasicInfo"].Columns.Add("Elec1", typeof(int));
                xmlDs2.Tables["tbCorpBasicInfo"].Columns.Add("Elec2", typeof(int));
                xmlDs2.Tables["tbCorpBasicInfo"].Columns.Add("Chemical", typeof(int));

                xmlDs2.Tables["tbCorpBasicInfo"].Rows[0].BeginEdit();

                DataRow obj = xmlDs2.Tables["tbCorpBasicInfo"].Rows[0];
                // Parameters are cleared because every count query below puts its values into the
                // SQL text itself.
                myCommand.Parameters.Clear();
                object t = null;
                // The total counts people with a non-null title, WorkThingNum '001' to '003' and a
                // current engagement. The next four counts use the same filter.
                myCommand.CommandText = string.Format("select Count(*) from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                t = myCommand.ExecuteScalar();
                // Both checks are needed: ExecuteScalar can return null when there is no result,
                // and DBNull when the value is NULL.
                if (t != null)
                    if (t != System.DBNull.Value)
                        obj["TechManTotle"] = int.Parse(t.ToString());


                // TechTitleNum is fixed to '012', whose third character '2' is in ('1','2'), so
                // the count is the people holding exactly that code.
                myCommand.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and SubString(TechTitleNum,3,1) in ('1','2') and TechTitleNum='012'", DateTime.Now.ToString("yyyy-MM-dd"));
                // SQLite spells the function SubStr; the Access branch below uses Mid.
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                    myCommand.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and SubStr(TechTitleNum,3,1) in ('1','2') and TechTitleNum='012'", DateTime.Now.ToString("yyyy-MM-dd"));
                if (m_UserInfo.DataType == DatabaseType.Access)
                    myCommand.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and Mid(TechTitleNum,3,1) in ('1','2') and TechTitleNum='012'", DateTime.Now.ToString("yyyy-MM-dd"));
                t = myCommand.ExecuteScalar();
                if (t != null)
                    if (t != System.DBNull.Value)
                        obj["TechManHighEngineer"] = int.Parse(t.ToString());

                // '013' has '3' as its third character, so the count is the people holding code
                // '013'.
                myCommand.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and SubString(TechTitleNum,3,1)='3' and TechTitleNum='013'", DateTime.Now.ToString("yyyy-MM-dd"));
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                    myCommand.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and SubStr(TechTitleNum,3,1)='3' and TechTitleNum='013'", DateTime.Now.ToString("yyyy-MM-dd"));
                if (m_UserInfo.DataType == DatabaseType.Access)
                    myCommand.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and Mid(TechTitleNum,3,1)='3' and TechTitleNum='013'", DateTime.Now.ToString("yyyy-MM-dd"));
                t = myCommand.ExecuteScalar();
                if (t != null)
                    if (t != System.DBNull.Value)
                        obj["TechManEngineer"] = int.Parse(t.ToString());

                // '014' has '4' as its third character, which is in ('4','5'), so the count is the
                // people holding code '014'.
                myCommand.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and SubString(TechTitleNum,3,1) in ('4','5') and TechTitleNum='014'", DateTime.Now.ToString("yyyy-MM-dd"));
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                    myCommand.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and SubStr(TechTitleNum,3,1) in ('4','5') and TechTitleNum='014'", DateTime.Now.ToString("yyyy-MM-dd"));
                if (m_UserInfo.DataType == DatabaseType.Access)
                    myCommand.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and Mid(TechTitleNum,3,1) in ('4','5') and TechTitleNum='014'", DateTime.Now.ToString("yyyy-MM-dd"));
                t = myCommand.ExecuteScalar();
                if (t != null)
                    if (t != System.DBNull.Value)
                        obj["TechManAssistEngineer"] = int.Parse(t.ToString());

                // This count takes every non-null title other than the three codes. The four
                // counts split the TechManTotle group, so they add up to it. Example: 3 + 5 + 2 +
                // 4 gives 14.
                myCommand.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and TechTitleNum not in ('012','013','014')", DateTime.Now.ToString("yyyy-MM-dd"));
                // Access has no branch here because this text uses no substring function, so the
                // default text runs unchanged there.
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                    myCommand.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and TechTitleNum not in ('012','013','014')", DateTime.Now.ToString("yyyy-MM-dd"));
                t = myCommand.ExecuteScalar();
                if (t != null)
                    if (t != System.DBNull.Value)
                        obj["TechManElse"] = int.Parse(t.ToString());

                //建筑师、结构工程师
                myCommand.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='011' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                // The registration counts use an inner join and count matching tbRegThing rows.
                // NowEngageEDate must be strictly after today here, so a person whose engagement
                // ends today is left out, unlike in the title counts above. The registration must
                // also have no AvailabilityDate or one on or after today.
                t = myCommand.ExecuteScalar();
                if (t != null)
                    if (t != System.DBNull.Value)
                        obj["AArchitect"] = int.Parse(t.ToString());

                // Same query as above with type '012', stored in BArchitect.
                myCommand.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='012' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                t = myCommand.ExecuteScalar();
                if (t != null)
                    if (t != System.DBNull.Value)
                        obj["BArchitect"] = int.Parse(t.ToString());

                // Type '021' goes to AStruct and type '022' below goes to BStruct.
                myCommand.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='021' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                t = myCommand.ExecuteScalar();
                if (t != null)
                    if (t != System.DBNull.Value)
                        obj["AStruct"] = int.Parse(t.ToString());

                myCommand.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='022' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                t = myCommand.ExecuteScalar();
                if (t != null)
                    if (t != System.DBNull.Value)
                        obj["BStruct"] = int.Parse(t.ToString());
                //岩土类设备工程师、暖通空调类设备工程师、电气电信类设备、建材设备
                myCommand.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='030' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                // Type '030' is counted into YanTuEngineer.
                t = myCommand.ExecuteScalar();
                if (t != null)
                    if (t != System.DBNull.Value)
                        obj["YanTuEngineer"] = int.Parse(t.ToString());
                // The three Equip columns take the codes in descending order: '524' into Equip1,
                // '523' into Equip2 and '522' into Equip3.
                myCommand.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='524' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                t = myCommand.ExecuteScalar();
                if (t != null)
                    if (t != System.DBNull.Value)
                        obj["Equip1"] = int.Parse(t.ToString());

                myCommand.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='523' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                t = myCommand.ExecuteScalar();
                if (t != null)
                    if (t != System.DBNull.Value)
                        obj["Equip2"] = int.Parse(t.ToString());

                myCommand.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='522' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                t = myCommand.ExecuteScalar();
                if (t != null)
                    if (t != System.DBNull.Value)
                        obj["Equip3"] = int.Parse(t.ToString());

                // Elec1 takes '520' and Elec2 below takes '521'.
                myCommand.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='520' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                t = myCommand.ExecuteScalar();
                if (t != null)
                    if (t != System.DBNull.Value)
                        obj["Elec1"] = int.Parse(t.ToString());

                myCommand.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='521' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                t = myCommand.ExecuteScalar();
                if (t != null)
                    if (t != System.DBNull.Value)
                        obj["Elec2"] = int.Parse(t.ToString());
                // Type '061' is counted into Chemical, the last count before the row edit is
                // committed.
                myCommand.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='061' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                t = myCommand.ExecuteScalar();
                if (t != null)
                    if (t != System.DBNull.Value)
                        obj["Chemical"] = int.Parse(t.ToString());
                xmlDs2.Tables["tbCorpBasicInfo"].Rows[0].EndEdit();
                // The finally block still runs after this return, before control reaches the
                // caller.
                return xmlDs2;
            }
            catch (Exception e)
            {
                // Any exception in the try block, including SQL errors, an empty company table or
                // a failed int.Parse, ends here. The partly built set is dropped and the caller
                // gets the message.
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                // This cleanup runs on both success and failure, releasing the local objects
                // before the adapter and connection are closed.
                if (xmlDs2 != null)
                    xmlDs2.Dispose();
                if (myCommand != null)
                    myCommand.Dispose();
                myCommand = null;
                xmlDs2 = null;
                m_UserInfo.CloseDbDataAdapter(adapter);
                m_UserInfo.CloseConnection();
                adapter = null;
            }

        }

    }
}
