/*
 * Builds the dataset for the printed production record. It loads the qualifying staff rows and the
 * company's basic-info row, then writes a qualification summary from the certificate tables into
 * that company row. The staff query comes in one of three SQL dialects, chosen from
 * m_UserInfo.DataType. All queries share one command and adapter from m_UserInfo, and
 * InitConnection must succeed before any of them run. Lookup dictionaries go into
 * m_UserInfo.DidscDS only when that cache lacks them. Failures are reported through strErrMsg with
 * a null return.
 */
using System;
using System.Data;
using System.Web.Services.Protocols;
namespace Epdm.OperationLogic
{
    /// <summary>
    /// 打印生产经营记录表 OutProRecordManagerClass 的摘要说明。
    /// </summary>
    public partial class OutProRecordManagerClass
    {
        /// <summary>
        /// On success strErrMsg stays empty and the dataset holds tables tbUserInfo1 and
        /// tbCorpBasicInfo. On any failure the result is null and strErrMsg carries the reason.
        /// </summary>
        public DataSet ReadCorpUserInfoDataSet_XinJiang(out string strErrMsg )
        {
            strErrMsg = "";
            // These are declared outside the try so the finally block can release whatever was
            // created before a failure.
            BelralinCommand odc = null;
            BelralinDataAdapter oda = null;
            DataSet oDataSet = null;
            // This is the default dialect, using top 1, year() and substring. A row passes if
            // IsTechUser=1 or if it meets all three of these: its WorkThingNum is one of the three
            // listed codes, it is engaged on today's date, and it satisfies at least one title or
            // registration test. Whichever branch a row passes by, it must then also not be '008',
            // must have NOWSPECIALITYBDATE, and must be at most 60 years old. Because the
            // registration subquery has no ORDER BY, which row top 1 returns is not fixed.
            string strSql = " select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, " +
                            " tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum, " +
                            " tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo, " +

                            " tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, " +

                            " ({1}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday, " +
                            " ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE,(select top 1 RegEngineerTypeNum from tbRegThing where UserNum=tbUserInfo.UserNum) as RegEngineerTypeNum "+
                            " from tbUserInfo tbUserInfo " +
                            " left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum " +
                            " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum " +
                            " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum " +
                            " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum " +
                            " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM " +
                            " where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') " +
                            " and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substring(tbUserInfo.techtitlenum,3,3)='3') " +
                            "  or tbUserInfo.UserNum in (select UserNum from tbregthing where substring(REGENGINEERTYPENUM,3,3)='1')" +//2013-11-2 限制注册工程师
                            "  or substring(tbUserInfo.TechtitleNum,3,3) in ('1','2')))))" +
                            " and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL "+
                            " and {1}-year(tbUserInfo.birthday)<=60 " +
                            " order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            // SQLite has no year() or top, so this dialect uses strftime('%Y', ...), limit 1 and
            // substr. The SQLite and Access checks are separate ifs, and any other database type
            // keeps the default text.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSql = " select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, " +
                            " tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum, " +
                            " tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo, " +

                            " tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, " +

                            " ({1}-strftime('%Y',tbUserInfo.birthday))           as age,tbUserInfo.birthday, " +
                            " ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE,(select RegEngineerTypeNum from tbRegThing where UserNum=tbUserInfo.UserNum limit 1) as RegEngineerTypeNum " +
                            " from tbUserInfo tbUserInfo " +
                            " left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum " +
                            " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum " +
                            " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum " +
                            " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum " +
                            " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM " +
                            " where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') " +
                            " and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substr(tbUserInfo.techtitlenum,3,1)='3') " +
                            "  or tbUserInfo.UserNum in (select UserNum from tbregthing where substr(REGENGINEERTYPENUM,3,1)='1')" +//2013-11-2 限制注册工程师
                            "  or substr(tbUserInfo.TechtitleNum,3,1) in ('1','2')))))" +
                            " and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL "+
                            " and {1}-strftime('%Y',tbUserInfo.birthday)<=60 " +//年龄不大于60
                            " order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            }
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                // Access requires every join after the first to be wrapped in nested parentheses.
                // This variant also has no RegEngineerTypeNum column, so that column exists in the
                // result only for the other database types.
                strSql = " select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, " +
                         " tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum, " +
                         " tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo, " +

                         " tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, " +

                         " ({1}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday, " +
                         " ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE " +
                         " from (((((tbUserInfo " +
                         " left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum) " +
                         " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum) " +
                         " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum) " +
                         " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum) " +
                         " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM) " +
                         " where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') " +
                            " and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and Mid(tbUserInfo.techtitlenum,3,3)='3') " +
                            "  or tbUserInfo.UserNum in (select UserNum from tbregthing where Mid(REGENGINEERTYPENUM,3,3)='1')" +//2013-11-2 限制注册工程师
                            "  or Mid(tbUserInfo.TechtitleNum,3,3) in ('1','2')))))" +
                            " and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL "+
                            " and {1}-year(tbUserInfo.birthday)<=60 " +//年龄不大于60
                            " order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            }


            // This query is the same for every database type. A.* is returned alongside alias
            // copies of some columns, and the dictionary names come from left joins, so a missing
            // dictionary entry gives null rather than dropping the company row.
            string strSql1_CorpUserInfo = " select A.*,A.TechManTechTitle as TechManTitleName,A.OfficePhone as LinkPhone,A.LegalManTechTitle as LegalManTitleName,B.StateName,C.PrincipalUnitName,D.EconTypeName from tbCorpBasicInfo A left join tbStateDic B on A.StateNum=B.StateNum left join tbPrincipalUnitDic C on A.PrincipalUnitNum=C.PrincipalUnitNum left join tbEconTypeDic D on A.EconTypeNum=D.EconTypeNum";



            // If the connection cannot open, the method returns before the try, so the finally
            // cleanup does not run. strErrMsg is whatever InitConnection set.
            if (m_UserInfo.InitConnection(out strErrMsg) == false)
                return null;
            try
            {
                // The single adapter is reused for every query below by swapping
                // SelectCommand.CommandText before each fill.
                odc = m_UserInfo.CreateCommand();
                oDataSet = new DataSet();
                oda = m_UserInfo.CreateDataAdapter(odc);

                // {0} becomes today as yyyy-MM-dd and is compared as a text literal against the
                // engagement dates. {1} becomes the current year as an integer. Age is computed by
                // years only: someone born 60 calendar years before the current year gets age 60
                // and still passes the <=60 limit, even before their birthday.
                oda.SelectCommand.CommandText = string.Format(strSql, DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.Year);
                m_UserInfo.DataAdapterFill(oda, oDataSet, "tbUserInfo1");
                // The new column holds DBNull in every row that was just filled, and it is not set
                // anywhere in this method.
                oDataSet.Tables["tbUserInfo1"].Columns.Add("IsSelected", typeof(bool));


                oda.SelectCommand.CommandText = strSql1_CorpUserInfo;
                m_UserInfo.DataAdapterFill(oda, oDataSet, "tbCorpBasicInfo");
                // Both added columns get values only on row 0, further down in this method.
                oDataSet.Tables["tbCorpBasicInfo"].Columns.Add("AptitudeContent", typeof(string));
                oDataSet.Tables["tbCorpBasicInfo"].Columns.Add("CertNum", typeof(string));

                // The certificate tables go into a separate dataset, so they serve only to build
                // the summary text and are not part of the returned data.
                DataSet dscert = new DataSet();
                // Only certificate types 200 and 300 are read. Ordering by type puts the type 200
                // certificates before the type 300 ones.
                oda.SelectCommand.CommandText = "select tbCorpCertInfo.*,tbCertTitleLevelDic.TitleLevelName from tbCorpCertInfo tbCorpCertInfo " +
                                "left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel = tbCorpCertInfo.TitleLevel where tbCorpCertInfo.CertTypeNum in ('200','300') order by tbCorpCertInfo.CertTypeNum";
                m_UserInfo.DataAdapterFill(oda, dscert, "tbCorpCertInfo");
                // The trade-bound join matches on both trade type and bound number. Rows are
                // ordered by certificate, then primary trade first (IsPriTrade desc), then title
                // level, and ReadCertPrintDescriptionForShow receives this table in that order.
                oda.SelectCommand.CommandText = "select tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName " +
                                " from tbCertListInfo tbCertListInfo " +
                                " left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum           = tbCertListInfo.TradeTypeNum " +
                                " left join tbTradeTypeBoundDic on (tbTradeTypeDic.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum and tbTradeTypeBoundDic.TradeBoundNum = tbCertListInfo.TradeBoundNum) " +
                                " left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel        = tbCertListInfo.TitleLevelNum " +
                                " where tbCertListInfo.certnum in (select certnum from tbCorpCertInfo where CertTypeNum in ('200','300')) order by tbCertListInfo.CertNum,tbCertListInfo.IsPriTrade desc,tbCertTitleLevelDic.TitleLevel";

                m_UserInfo.DataAdapterFill(oda, dscert, "tbCertListInfo");

                string strguihua = "";
                string strzhuanxianguihua = "";
                // DataTable.Select filters the rows already in memory. The existing comment marks
                // these trade codes as planning trades, and a certificate with any of them is
                // treated as special design below.
                DataRow[] gh = dscert.Tables["tbCertListInfo"].Select("TradeTypeNum in ('351','352','353','354','355','356','359','941','942','943','944','945','946','947','948','949')");//规划
                if (gh != null && gh.Length > 0)
                {
                    for (int m = 0; m < gh.Length; m++)
                    {
                        
                        // A certificate with several matching trade rows is appended once per row,
                        // so its number may repeat; repeats inside an IN list do not change the
                        // match.
                        strzhuanxianguihua = strzhuanxianguihua + gh[m]["CertNum"].ToString() + ",";
                        
                    }
                }

                // The trailing comma is dropped and the list wrapped for an IN filter. For
                // example, "7,9," becomes "(7,9)". When nothing matched, the string stays empty
                // and the branches below avoid using it.
                if (strzhuanxianguihua.Trim() != "") strzhuanxianguihua = "(" + strzhuanxianguihua.Substring(0, strzhuanxianguihua.Length - 1) + ")";

                string strAptitudeContent1 = "";
                string strAptitudeContent2 = "";
                string strtemp = "";
                strAptitudeContent1 = "工程勘察：";
                // Each type 200 certificate adds its CertCode in full-width brackets, followed by
                // the description that ReadCertPrintDescriptionForShow builds from the list rows.
                // The heading is kept even when no rows match.
                DataRow[] rows = dscert.Tables["tbCorpCertInfo"].Select("CertTypeNum='200'");
                foreach (DataRow row in rows)
                {
                    // strguihua collects every CertCode shown in all three sections, each followed
                    // by a semicolon, in the order the sections are built.
                    strguihua = strguihua + row["CertCode"].ToString() + ";";
                    strtemp = "（" + row["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(row["CertTypeNum"].ToString(), row["CertNum"].ToString(), dscert.Tables["tbCertListInfo"]);
                    strAptitudeContent1 = strAptitudeContent1 + strtemp;
                }
                strAptitudeContent2 = strAptitudeContent2 + strAptitudeContent1 + "\r\n";

                strtemp = "";
                strAptitudeContent1 = "工程设计：";
                // General design takes the type 300 certificates that are not in the planning
                // list. The plain filter is used when the list is empty, because an empty "in"
                // would not be a valid filter expression.
                if (strzhuanxianguihua.Trim() != "")
                    rows = dscert.Tables["tbCorpCertInfo"].Select("CertTypeNum='300' and CertNum not in " + strzhuanxianguihua);
                else
                    rows = dscert.Tables["tbCorpCertInfo"].Select("CertTypeNum='300'");

                foreach (DataRow row in rows)
                {
                    strguihua = strguihua + row["CertCode"].ToString() + ";";
                    strtemp = "（" + row["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(row["CertTypeNum"].ToString(), row["CertNum"].ToString(), dscert.Tables["tbCertListInfo"]);
                    strAptitudeContent1 = strAptitudeContent1 + strtemp;
                }
                strAptitudeContent2 = strAptitudeContent2 + strAptitudeContent1 + "\r\n";

                strtemp = "";
                // Special design lists only the type 300 certificates in the planning list. With
                // no such certificates, just the heading remains.
                strAptitudeContent1 = "专项工程设计：";
                if (strzhuanxianguihua.Trim() != "")
                {
                    rows = dscert.Tables["tbCorpCertInfo"].Select("CertTypeNum='300' and CertNum in " + strzhuanxianguihua);
                    foreach (DataRow row in rows)
                    {
                        strguihua = strguihua + row["CertCode"].ToString() + ";";
                        strtemp = "（" + row["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(row["CertTypeNum"].ToString(), row["CertNum"].ToString(), dscert.Tables["tbCertListInfo"]);
                        strAptitudeContent1 = strAptitudeContent1 + strtemp;
                    }
                }
                // Unlike the two sections before it, the last section gets no trailing line break.
                strAptitudeContent2 = strAptitudeContent2 + strAptitudeContent1;

                // Both strings are cut to a fixed maximum of 40 and 500 characters. A cut can fall
                // in the middle of a code or a description.
                if (strguihua.Length > 40) strguihua = strguihua.Substring(0, 40);
                if (strAptitudeContent2.Length > 500) strAptitudeContent2 = strAptitudeContent2.Substring(0, 500);


                // This assumes the company table has at least one row. If it is empty, Rows[0]
                // throws, the catch returns null, and only row 0 ever receives the summary.
                oDataSet.Tables["tbCorpBasicInfo"].Rows[0].BeginEdit();
                oDataSet.Tables["tbCorpBasicInfo"].Rows[0]["AptitudeContent"] = strAptitudeContent2;
                oDataSet.Tables["tbCorpBasicInfo"].Rows[0]["CertNum"] = strguihua;
                oDataSet.Tables["tbCorpBasicInfo"].Rows[0].EndEdit();

                //读取专业类型
                if (!m_UserInfo.DidscDS.Tables.Contains("tbSpecialityDic"))
                {
                    // The lookup tables are cached on m_UserInfo.DidscDS rather than in the
                    // returned dataset. Each is loaded once and skipped on later calls because
                    // Contains already finds it.
                    oda.SelectCommand.CommandText = "SELECT * FROM TBSPECIALITYDIC ORDER BY SPECIALITYNAME";
                    m_UserInfo.DataAdapterFill(oda, m_UserInfo.DidscDS, "tbSpecialityDic");
                }
                //读取性别
                if (!m_UserInfo.DidscDS.Tables.Contains("tbSexDic"))
                {
                    oda.SelectCommand.CommandText = "SELECT * FROM TBSEXDIC";
                    m_UserInfo.DataAdapterFill(oda, m_UserInfo.DidscDS, "tbSexDic");
                }
                //读取职称
                if (!m_UserInfo.DidscDS.Tables.Contains("tbTechTitleDic"))
                {
                    oda.SelectCommand.CommandText = "SELECT * FROM TBTECHTITLEDIC";
                    m_UserInfo.DataAdapterFill(oda, m_UserInfo.DidscDS, "tbTechTitleDic");
                }
                // This dictionary supplies names for the RegEngineerTypeNum codes selected in the
                // staff query.
                if (!m_UserInfo.DidscDS.Tables.Contains("tbRegEngineerTypeDic"))
                {
                    oda.SelectCommand.CommandText = "SELECT * FROM TBREGENGINEERTYPEDIC";
                    m_UserInfo.DataAdapterFill(oda, m_UserInfo.DidscDS, "tbRegEngineerTypeDic");
                }

                // The finally block runs after this return value is taken and before control
                // leaves the method.
                return oDataSet;
            }
            catch (System.Exception e)
            {
                // Any exception from a fill, a filter or the summary building ends up here.
                // Dictionary tables already added to DidscDS before the failure stay cached.
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (oDataSet != null) oDataSet.Dispose();
                if (odc != null) odc.Dispose();
                odc = null;
                oDataSet = null;
                // The adapter and connection are released on both the success and the failure
                // path, because the try was entered only after InitConnection succeeded.
                m_UserInfo.CloseDbDataAdapter(oda);
                m_UserInfo.CloseConnection();
                oda = null;
            }
        }
    }
}
