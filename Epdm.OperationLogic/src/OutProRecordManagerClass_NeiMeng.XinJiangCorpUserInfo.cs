/*
 * Loads the data for a corporate staff and qualification form into one DataSet and returns it, or
 * returns null with the error text in strErrMsg. It first picks a staff query written for the
 * database type in m_UserInfo and fills "tbUserInfo1". It then loads the corporate basic record,
 * reads the type 200 and 300 certificates with their list rows, and builds two summary strings:
 * the certificate codes and a three-section qualification text. These are written into the first
 * corporate row. It also caches four dictionary tables in m_UserInfo.DidscDS. Every query reuses
 * one adapter between InitConnection and the close calls in finally.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Common;
using Epdm.OperationLogic;

namespace Epdm.OperationLogic
{
    public partial class OutProRecordManagerClass_NeiMeng
    {
        //供新疆个性化使用
        public DataSet ReadCorpUserInfoDataSet_XinJiang(out string strErrMsg)
        {
            // strErrMsg stays empty on success; a null return, with strErrMsg set, is the only
            // failure signal.
            strErrMsg = "";
            BelralinCommand cmd = null;
            BelralinDataAdapter m_DbDataAdapter = null;
            DataSet pDataSet = null;

            //对外省个性化 
            //年龄为60岁，同时，满足以下条件的工程技术人员：1、双聘人员；2、取得注册结构工程师证的工程技术人员；3、从事本专业工作满10年，具有高级工程师职称的工程技术人员；4、具有副高级及以上职称的工程技术人员。
            //如果是各地扩展的版本，此处加代码
            string strW1 = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({1}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE,(select top 1 RegEngineerTypeNum from tbRegThing where UserNum=tbUserInfo.UserNum) as RegEngineerTypeNum " +
            "  from tbUserInfo tbUserInfo " +
            " left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum " +
            " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum " +
            " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum " +
            " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum " +
            " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM " +
            " where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') " +
            " and ((({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substring(tbUserInfo.techtitlenum,3,3)='3'))" +//10及10年以上编号第三位为3的为高级职称 
            "  or tbUserInfo.UserNum in (select UserNum from tbregthing where substring(REGENGINEERTYPENUM,3,3)='1')" +//拥有注册结构工程师证的
            "  or substring(tbUserInfo.TechtitleNum,3,3) in ('1','2') "+//副高级及以上职称的工程技术人员
            "  ))))" +
            " and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL " + " and {1}-year(tbUserInfo.birthday)<=60 " +
            "  order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            // In the default text, {0} is today's date and {1} is the current year. A row passes
            // if IsTechUser=1 or it meets the WorkThingNum, current engagement and title or
            // registration tests. Every row must also pass the trailing tests: WorkThingNum not
            // '008', NOWSPECIALITYBDATE present, and age at most 60. Age is the current year minus
            // the birth year, so with current year Y, a birth year of Y-60 passes and Y-61 fails.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // SQLite variant: strftime('%Y') takes the birth year, substr(...,3,1) reads the
                // single third character and "limit 1" replaces "top 1" for the first registration
                // type.
                strW1 = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({1}-strftime('%Y',tbUserInfo.birthday))           as age,tbUserInfo.birthday, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE,(select RegEngineerTypeNum from tbRegThing where UserNum=tbUserInfo.UserNum limit 1) as RegEngineerTypeNum" +
            "  from tbUserInfo tbUserInfo " +
            " left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum " +
            " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum " +
            " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum " +
            " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum " +
            " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM " +
            " where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') " +
            " and ((({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substr(tbUserInfo.techtitlenum,3,1)='3')) "+//10及10年以上编号第三位为3的为高级职称 
            "  or tbUserInfo.UserNum in (select UserNum from tbregthing where substr(REGENGINEERTYPENUM,3,1)='1') "+//拥有注册结构工程师证的
            "  or substr(tbUserInfo.TechtitleNum,3,1) in ('1','2') "+//副高级及以上职称的工程技术人员
            "  ))))" +
            " and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL " + " and {1}-strftime('%Y',tbUserInfo.birthday)<=60 " +
            "  order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            }
            // The branches are separate ifs, so a DataType that matches neither keeps the default
            // text.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                // Access variant: the nested parentheses chain the left joins in the form Access
                // SQL needs. This text has no RegEngineerTypeNum column, so under Access that
                // column is absent from "tbUserInfo1".
                strW1 = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({1}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE" +
            "  from (((((tbUserInfo" +
            "  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum)" +
            "  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum)" +
            "  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum)" +
            "  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum)" +
            "  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM)" +
            "  where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') " +
            " and ((({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and Mid(tbUserInfo.techtitlenum,3,3)='3'))" +//10及10年以上编号第三位为3的为高级职称 
            "  or tbUserInfo.UserNum in (select UserNum from tbregthing where Mid(REGENGINEERTYPENUM,3,3)='1')" +//拥有注册结构工程师证的
            "  or Mid(tbUserInfo.TechtitleNum,3,3) in ('1','2') "+//副高级及以上职称的工程技术人员
            "  ))))" +
            "  and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL " + " and {1}-year(tbUserInfo.birthday)<=60 " +
            "  order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            }



            // The corporate record query joins state, principal unit and economic type names and
            // adds alias columns (TechManTitleName, LinkPhone, LegalManTitleName) next to the A.*
            // columns.
            string strSQL =
                " select A.*,A.TechManTechTitle as TechManTitleName,A.OfficePhone as LinkPhone" +
                ",A.LegalManTechTitle as LegalManTitleName,B.StateName,C.PrincipalUnitName," +
                "D.EconTypeName from tbCorpBasicInfo A left join tbStateDic B on A.StateNum=" +
                "B.StateNum left join tbPrincipalUnitDic C on A.PrincipalUnitNum=C.Principal" +
                "UnitNum left join tbEconTypeDic D on A.EconTypeNum=D.EconTypeNum";

            // This returns before the try block, so the finally cleanup does not run when the
            // connection could not be opened.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;

            try
            {
                // The command serves only to build the adapter. Every query below runs through
                // that adapter's SelectCommand.
                cmd = m_UserInfo.CreateCommand();
                pDataSet = new DataSet();
                // One adapter is reused and its CommandText is replaced before each fill. Each
                // DataAdapterFill runs whatever text was set last, so every assignment must come
                // before its matching fill.
                m_DbDataAdapter = m_UserInfo.CreateDataAdapter(cmd);
                // The date is inserted as 'yyyy-MM-dd' inside quotes and compared with
                // NowEngageDate/NowEngageEDate. The year is inserted as a bare number for the age
                // and work-year arithmetic.
                m_DbDataAdapter.SelectCommand.CommandText = string.Format(strW1, DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.Year);
                m_UserInfo.DataAdapterFill(m_DbDataAdapter, pDataSet, "tbUserInfo1");
                // IsSelected is added after the fill, so it holds DBNull in every loaded row until
                // the caller sets it.
                pDataSet.Tables["tbUserInfo1"].Columns.Add("IsSelected", typeof(Boolean));

                m_DbDataAdapter.SelectCommand.CommandText = strSQL;
                m_UserInfo.DataAdapterFill(m_DbDataAdapter, pDataSet, "tbCorpBasicInfo");
                // AptitudeContent and CertNum start as DBNull and are filled below only for the
                // first row.
                pDataSet.Tables["tbCorpBasicInfo"].Columns.Add("AptitudeContent", typeof(string));
                pDataSet.Tables["tbCorpBasicInfo"].Columns.Add("CertNum", typeof(string));

                //关于查询资质的内容
                DataSet AptitudeDataSet = new DataSet();
                // Only certificates of type 200 and 300 are read, ordered by type, into a separate
                // DataSet that is not returned.
                m_DbDataAdapter.SelectCommand.CommandText =
                    "select tbCorpCertInfo.*,tbCertTitleLevelDic.TitleLevelName from tbCorpCertInfo " +
                    "tbCorpCertInfo left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLeve" +
                    "l = tbCorpCertInfo.TitleLevel where tbCorpCertInfo.CertTypeNum in ('200','30" +
                    "0') order by tbCorpCertInfo.CertTypeNum";
                m_UserInfo.DataAdapterFill(m_DbDataAdapter, AptitudeDataSet, "tbCorpCertInfo");
                // The list rows are limited to certificates of those two types. The whole table is
                // passed to ReadCertPrintDescriptionForShow along with each certificate's type and
                // number.
                m_DbDataAdapter.SelectCommand.CommandText =
                    "select tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.Trad" +
                    "eBoundName,tbCertTitleLevelDic.TitleLevelName from tbCertListInfo tbCertListIn" +
                    "fo left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum           = " +
                    "tbCertListInfo.TradeTypeNum left join tbTradeTypeBoundDic on (tbTradeTypeDic" +
                    ".TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum and tbTradeTypeBoundDic.Trade" +
                    "BoundNum = tbCertListInfo.TradeBoundNum) left join tbCertTitleLevelDic on tbCe" +
                    "rtTitleLevelDic.TitleLevel        = tbCertListInfo.TitleLevelNum where tbCertListI" +
                    "nfo.certnum in (select certnum from tbCorpCertInfo where CertTypeNum in ('200'" +
                    ",'300')) order by tbCertListInfo.CertNum,tbCertListInfo.IsPriTrade desc,tbCertT" +
                    "itleLevelDic.TitleLevel";
                m_UserInfo.DataAdapterFill(m_DbDataAdapter, AptitudeDataSet, "tbCertListInfo");

                // certnums collects the CertCode of every certificate printed in the three
                // sections, each followed by ';'.
                string certnums = "";
                string otherengineerdesignnum = "";

                //资质序列号
                string TitleStrName = "";

                //查询专项工程设计的证书序列号
                DataRow[] otherengineerdesigns = AptitudeDataSet.Tables["tbCertListInfo"].Select("TradeTypeNum in ('351','352','353','354','355','356','359','941','942','943','944','945','946','947','948','949')");
                // These trade types mark a certificate as special design. A certificate with
                // several such list rows is added more than once, which a later IN list tolerates.
                if (otherengineerdesigns != null && otherengineerdesigns.Length > 0)
                {
                    for (int i = 0; i < otherengineerdesigns.Length; i++)
                    {
                        otherengineerdesignnum += otherengineerdesigns[i]["CertNum"].ToString() + ",";
                    }
                }

                // The list is trimmed and wrapped for a DataTable filter: CertNum values 7 and 9
                // give "7,9," and then "(7,9)". An empty list stays "", which steers the filters
                // below away from "in ()".
                if (otherengineerdesignnum.Trim() != "")
                    otherengineerdesignnum = "(" + otherengineerdesignnum.Substring(0, otherengineerdesignnum.Length - 1) + ")";




                //AptitudeContent
                string BigAptitudeContent = "";
                string LittleContent = "";


                //工程勘察描述
                LittleContent = "工程勘察：";
                // The heading is always written, even with no type 200 rows, so the text always
                // has all three section headings.
                DataRow[] engBoundnames = AptitudeDataSet.Tables["tbCorpCertInfo"].Select("CertTypeNum='200'");
                foreach (DataRow engBoundname in engBoundnames)
                {
                    certnums = certnums + engBoundname["CertCode"].ToString() + ";";
                    // Each certificate adds "（CertCode）" followed by the description built from
                    // its own list rows.
                    TitleStrName = "（" + engBoundname["CertCode"].ToString() + "）" + this.ReadCertPrintDescriptionForShow(engBoundname["CertTypeNum"].ToString(), engBoundname["CertNum"].ToString(), AptitudeDataSet.Tables["tbCertListInfo"]);
                    LittleContent += TitleStrName;
                }
                BigAptitudeContent += LittleContent + "\r\n";//大类打印




                //工程设计描述
                TitleStrName = "";
                LittleContent = "工程设计：";
                // General design means type 300 minus the special design certificates. The CertNum
                // values go into the filter expression unquoted.
                if (otherengineerdesignnum.Trim() != "")
                    engBoundnames = AptitudeDataSet.Tables["tbCorpCertInfo"].Select("CertTypeNum='300' and CertNum not in " + otherengineerdesignnum);//除去专项类
                else
                    engBoundnames = AptitudeDataSet.Tables["tbCorpCertInfo"].Select("CertTypeNum='300'");
                foreach (DataRow engBoundname in engBoundnames)
                {
                    certnums = certnums + engBoundname["CertCode"].ToString() + ";";
                    TitleStrName = "（" + engBoundname["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(engBoundname["CertTypeNum"].ToString(), engBoundname["CertNum"].ToString(), AptitudeDataSet.Tables["tbCertListInfo"]);
                    LittleContent += TitleStrName;
                }
                BigAptitudeContent += LittleContent + "\r\n";//大类打印



                //专项工程设计描述
                TitleStrName = "";
                LittleContent = "专项工程设计：";
                // With no special design certificates, only the heading is added for this section.
                if (otherengineerdesignnum.Trim() != "")
                {
                    engBoundnames = AptitudeDataSet.Tables["tbCorpCertInfo"].Select("CertTypeNum='300' and CertNum in " + otherengineerdesignnum);
                    foreach (DataRow engBoundname in engBoundnames)
                    {
                        certnums = certnums + engBoundname["CertCode"].ToString() + ";";
                        TitleStrName = "（" + engBoundname["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(engBoundname["CertTypeNum"].ToString(), engBoundname["CertNum"].ToString(), AptitudeDataSet.Tables["tbCertListInfo"]);
                        LittleContent += TitleStrName;
                    }
                }
                // No line break follows the last section, unlike the first two.
                BigAptitudeContent += LittleContent;//大类打印

                //核对总字段的值
                if (certnums.Length > 40)
                    certnums = certnums.Substring(0, 40);
                // certnums is capped at 40 characters and the text at 500. The cut can fall in the
                // middle of a code or a description.
                if (BigAptitudeContent.Length > 500)
                    BigAptitudeContent = BigAptitudeContent.Substring(0, 500);

                // Only Rows[0] receives the summaries. An empty corporate table makes this index
                // throw; the catch below then returns null.
                pDataSet.Tables["tbCorpBasicInfo"].Rows[0].BeginEdit();
                pDataSet.Tables["tbCorpBasicInfo"].Rows[0]["AptitudeContent"] = BigAptitudeContent;
                pDataSet.Tables["tbCorpBasicInfo"].Rows[0]["CertNum"] = certnums;
                pDataSet.Tables["tbCorpBasicInfo"].Rows[0].EndEdit();


                // The four dictionary tables are cached in m_UserInfo.DidscDS, not in the returned
                // set. Each is queried only if that table is missing, so later calls reuse the
                // first load.
                if (!m_UserInfo.DidscDS.Tables.Contains("tbSpecialityDic"))
                {
                    m_DbDataAdapter.SelectCommand.CommandText = "SELECT * FROM TBSPECIALITYDIC ORDER BY SPECIALITYNAME";
                    m_UserInfo.DataAdapterFill(m_DbDataAdapter, m_UserInfo.DidscDS, "tbSpecialityDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbSexDic"))
                {
                    m_DbDataAdapter.SelectCommand.CommandText = "SELECT * FROM TBSEXDIC";
                    m_UserInfo.DataAdapterFill(m_DbDataAdapter, m_UserInfo.DidscDS, "tbSexDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbTechTitleDic"))
                {
                    m_DbDataAdapter.SelectCommand.CommandText = "SELECT * FROM TBTECHTITLEDIC";
                    m_UserInfo.DataAdapterFill(m_DbDataAdapter, m_UserInfo.DidscDS, "tbTechTitleDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbRegEngineerTypeDic"))
                {
                    m_DbDataAdapter.SelectCommand.CommandText = "SELECT * FROM TBREGENGINEERTYPEDIC";
                    m_UserInfo.DataAdapterFill(m_DbDataAdapter, m_UserInfo.DidscDS, "tbRegEngineerTypeDic");
                }

                return pDataSet;

            }
            catch (Exception e)
            {
                // Any failure in the queries or string building ends up here. The partly filled
                // data is dropped and the message goes to strErrMsg.
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                // The finally block runs on both the success and the error path, after the return
                // value has been taken.
                if (pDataSet != null)
                    pDataSet.Dispose();
                if (cmd != null)
                    cmd.Dispose();

                // The return value was captured before this block runs, so nulling these locals
                // does not change what the caller receives.
                cmd = null;
                pDataSet = null;

                // The adapter and connection are closed on every path that got past
                // InitConnection, including exceptions.
                m_UserInfo.CloseDbDataAdapter(m_DbDataAdapter);
                m_UserInfo.CloseConnection();
                m_DbDataAdapter = null;
            }
        }

        
    }
}
