/*
 * Reads the data for a skilled-staff application form and returns it as one DataSet. After the
 * connection opens, one command and adapter run several queries in turn: qualifying staff, company
 * basic info, the company's certificates and their trade lines, and any dictionary tables not yet
 * cached. The certificate rows are turned into a grouped text summary and a list of certificate
 * codes, and both are written into the first company row. The staff query is built in three SQL
 * dialects chosen by m_UserInfo.DataType. Any failure returns null with the message in strErrMsg,
 * and the finally block always closes the adapter and connection.
 */
using System;
using System.Data;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace Epdm.OperationLogic
{
    /// <summary>
    /// 专业技术人员输出证书
    /// </summary>
    public partial class OutProRecordManagerClass_GanSu
    {
        /// <summary>
        /// 读取申请表数据-能工巧匠
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet ReadCorpUserInfoDataSet_XinJiang(out string strErrMsg)
        {
            #region 变量定义
            // Stays empty on success; when InitConnection fails or any step in the try throws, it
            // holds the error message and the method returns null.
            strErrMsg = "";

            // These start as null so the finally block can tell which objects were created before
            // an exception.
            BelralinCommand Cmd = null;                                  //通用command对象
            BelralinDataAdapter CmdAdapter = null;                       //通用dataadapter
            DataSet ds = null;                                       //数据集对象
            string strAgeAndWhere = " and  2>1 ";                   //年龄限制条件
            //年长
            string strAge = string.Format("and {0}-year(tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >='{1}')", DateTime.Now.Year, DateTime.Now.ToString("yyyy-MM-dd")); //年龄限制
            // SQLite has no year() function, so the year is taken with strftime('%Y'). This text
            // becomes {2} inside the tbRegThing subquery, where its birthday test refers to the
            // outer tbUserInfo row, so it filters registration rows as well as age.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
                strAge = string.Format("and {0}-strftime('%Y',tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >='{1}')", DateTime.Now.Year, DateTime.Now.ToString("yyyy-MM-dd")); //年龄限制
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                // Access marks date literals with # instead of quotes, so only the expiry
                // comparison differs from the default text.
                strAge = string.Format(" and {0}-year(tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >=#{1}#)", DateTime.Now.Year, DateTime.Now.ToString("yyyy-MM-dd")); //年龄限制
            }



            // A person is kept if IsTechUser=1, or if WorkThingNum is 001, 002 or 003 and they are
            // currently engaged, with NowEngageDate on or before today and NowEngageEDate empty or
            // not before today. Such a person must also meet one of three tests: at least 10 years
            // since NOWSPECIALITYBDATE with title code '3' from position 3; an unexpired
            // registration whose type code from position 3 is '1'; or title code '1' or '2' from
            // position 3. For example, if the current year is Y, NOWSPECIALITYBDATE of Y-10 gives
            // workyear 10 and passes the 10-year test. RegEngineerTypeNum takes one unordered
            // matching row.
            string strSql = @"select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, 
tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,
tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({1}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday, 
({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE,(select top 1 RegEngineerTypeNum from tbRegThing where UserNum=tbUserInfo.UserNum) as RegEngineerTypeNum  
from tbUserInfo tbUserInfo  
left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum  
left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  
left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  
left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum  
left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM  
where (tbUserInfo.IsTechUser=1 or 
(
    (tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL 
        and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') 
        and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substring(tbUserInfo.techtitlenum,3,3)='3') 
            or tbUserInfo.UserNum in (select UserNum from tbregthing where substring(REGENGINEERTYPENUM,3,3)='1' {2})
            or substring(tbUserInfo.TechtitleNum,3,3) in ('1','2')))
))
 and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL 
 and {1}-year(tbUserInfo.birthday)<=60 
 order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";


            // Same filter in SQLite syntax: strftime for the year, limit 1 instead of top 1, and
            // substr reading one character from position 3.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSql = @"select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, 
tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,
tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({1}-strftime('%Y',tbUserInfo.birthday))           as age,tbUserInfo.birthday, 
({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE,(select RegEngineerTypeNum from tbRegThing where UserNum=tbUserInfo.UserNum limit 1) as RegEngineerTypeNum  
from tbUserInfo tbUserInfo  
left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum  
left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  
left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  
left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum  
left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM  
where (tbUserInfo.IsTechUser=1 or 
(
    (tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL 
        and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') 
        and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substr(tbUserInfo.techtitlenum,3,1)='3') 
            or tbUserInfo.UserNum in (select UserNum from tbregthing where substr(REGENGINEERTYPENUM,3,1)='1' {2})
            or substr(tbUserInfo.TechtitleNum,3,1) in ('1','2')))
))
 and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL 
 and {1}-strftime('%Y',tbUserInfo.birthday)<=60 
 order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            }
            // Access needs every left join wrapped in nested parentheses and uses Mid for
            // substrings. This variant selects no RegEngineerTypeNum, so under Access the staff
            // table has no such column.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                strSql = @"select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, 
tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,
tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({1}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday, 
({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE  
from (((((tbUserInfo " +
                " left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum) " +
                " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum) " +
                " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum) " +
                " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum) " +
                " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM) " +
                " where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') "
                + "  and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and Mid(tbUserInfo.techtitlenum,3,3)='3') " + "  or tbUserInfo.UserNum in (select UserNum from tbregthing where Mid(REGENGINEERTYPENUM,3,3)='1' {2}) " + "  or Mid(tbUserInfo.TechtitleNum,3,3) in ('1','2')))))" +
                " and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL " +
                " and {1}-year(tbUserInfo.birthday)<=60 " +
                " order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            }
            //技术负责人 
            string sqlUnitBaseInfo = " select A.*,A.TechManTechTitle as TechManTitleName,A.OfficePhone as LinkPhone,A.LegalManTechTitle as LegalManTitleName," +
                " B.StateName,C.PrincipalUnitName,D.EconTypeName" +
                " from tbCorpBasicInfo A " +
                " left join tbStateDic B on A.StateNum=B.StateNum" +
                " left join tbPrincipalUnitDic C on A.PrincipalUnitNum=C.PrincipalUnitNum" +
                " left join tbEconTypeDic D on A.EconTypeNum=D.EconTypeNum";


            // The connection is opened before the try, so if it fails the method returns at once
            // and the finally block does not run.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            #endregion
            #region 读取信息
            // Every query below reuses the same command and adapter and only changes CommandText
            // between fills.
            try
            {
                //打开数据库驱动对象
                Cmd = m_UserInfo.CreateCommand();
                //初始化数据集
                ds = new DataSet(); //用于装载信息
                //初始化人员SQL用的adapter
                CmdAdapter = m_UserInfo.CreateDataAdapter(Cmd);
                // {0} is today's date as yyyy-MM-dd, which the engagement-date checks compare
                // against. {1} is the current year, used for the age and workyear arithmetic. Age
                // is a plain difference of years, so someone born exactly 60 calendar years ago
                // still passes the 60 limit, even if their birthday has not yet come this year.
                // {2} is strAge, so a registration counts only while it has not expired.
                CmdAdapter.SelectCommand.CommandText = string.Format(strSql, DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.Year, strAge);
                // After the fill, IsSelected is added with no value in any existing row, which
                // leaves it DBNull.
                m_UserInfo.DataAdapterFill(CmdAdapter, ds, "tbUserInfo1");
                ds.Tables["tbUserInfo1"].Columns.Add("IsSelected", typeof(System.Boolean));


                //读取企业基本信息
                CmdAdapter.SelectCommand.CommandText = sqlUnitBaseInfo;
                // AptitudeContent and CertNum are added empty here and filled only for row 0
                // further down.
                m_UserInfo.DataAdapterFill(CmdAdapter, ds, "tbCorpBasicInfo");//这里是兼容表
                ds.Tables["tbCorpBasicInfo"].Columns.Add("AptitudeContent", typeof(string));
                ds.Tables["tbCorpBasicInfo"].Columns.Add("CertNum", typeof(string));
                //企业资质证书信息、企业资质行业信息
                DataSet dsCertInfo = new DataSet();

                //资质证书
                CmdAdapter.SelectCommand.CommandText = " select tbCorpCertInfo.*,tbCertTitleLevelDic.TitleLevelName" +
                    " from tbCorpCertInfo tbCorpCertInfo" +
                    " left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel = tbCorpCertInfo.TitleLevel" +
                    " where tbCorpCertInfo.CertTypeNum in ('200','300')" +
                    " order by tbCorpCertInfo.CertTypeNum";
                // Only certificate types 200 and 300 are read. Below, 200 rows are printed under
                // the survey heading and 300 rows under the design headings.
                m_UserInfo.DataAdapterFill(CmdAdapter, dsCertInfo, "tbCorpCertInfo");

                //行业信息
                CmdAdapter.SelectCommand.CommandText =
                    " select tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName" +
                    " from tbCertListInfo tbCertListInfo" +
                    " left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum           = tbCertListInfo.TradeTypeNum" +
                    " left join tbTradeTypeBoundDic on (tbTradeTypeDic.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum and tbTradeTypeBoundDic.TradeBoundNum = tbCertListInfo.TradeBoundNum)" +
                    " left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel        = tbCertListInfo.TitleLevelNum" +
                    " where tbCertListInfo.certnum in (select certnum from tbCorpCertInfo where CertTypeNum in ('200','300'))" +
                    " order by tbCertListInfo.CertNum,tbCertListInfo.IsPriTrade desc,tbCertTitleLevelDic.TitleLevel";
                // Only trade lines belonging to those certificates are read. They are ordered by
                // certificate, primary trade first, then title level, and this is the table passed
                // to the description builder.
                m_UserInfo.DataAdapterFill(CmdAdapter, dsCertInfo, "tbCertListInfo");

                //判断专项工程设计，即前面序列号是351、352、353、354、355、356、359、941、942、943、944、945、946、947、948、949开头的证书
                string strCertCode = "";
                // Collects the CertNum of each certificate that has a trade line with one of the
                // listed TradeTypeNum codes. These certificates move from the design section to
                // the special-design section.
                string strZXCertNums = "";

                // A certificate with several matching trade lines is added once per line. The
                // repeats do no harm inside the IN list built below.
                DataRow[] zxRows = dsCertInfo.Tables["tbCertListInfo"].Select("TradeTypeNum in ('351','352','353','354','355','356','359','941','942','943','944','945','946','947','948','949')");
                if (zxRows != null && zxRows.Length > 0)
                {
                    for (int i = 0; i < zxRows.Length; i++)
                    {
                        strZXCertNums = strZXCertNums + zxRows[i]["CertNum"].ToString() + ",";
                    }
                }
                // Drops the trailing comma and adds parentheses for use in a row filter. For
                // example, matches on CertNum 5 and 7 give "5,7," and then "(5,7)". With no
                // matches the string stays empty, and the filters below leave out the IN clause.
                if (strZXCertNums.Trim() != "")
                    strZXCertNums = "(" + strZXCertNums.Substring(0, strZXCertNums.Length - 1) + ")";

                //获取打印输出信息
                string strTitle = "";
                string strInfo = "";
                string strSubZsInfo = "";
                // Three sections are built in a fixed order: survey, general design, then special
                // design. Each heading is written even when no certificate falls under it.
                strTitle = "工程勘察：";
                // Each certificate adds "（code）description" to its section line, and adds its
                // CertCode plus ";" to strCertCode.
                DataRow[] tempKCZszRows = dsCertInfo.Tables["tbCorpCertInfo"].Select("CertTypeNum='200'");
                foreach (DataRow tempKCZszRow in tempKCZszRows)
                {
                    //增加证书序列号输出到填报企业表
                    strCertCode = strCertCode + tempKCZszRow["CertCode"].ToString() + ";";

                    // The description text comes from ReadCertPrintDescriptionForShow, which is
                    // given the certificate type, its number and the full trade-line table.
                    strSubZsInfo = "（" + tempKCZszRow["CertCode"].ToString() + "）" + this.ReadCertPrintDescriptionForShow(tempKCZszRow["CertTypeNum"].ToString(), tempKCZszRow["CertNum"].ToString(), dsCertInfo.Tables["tbCertListInfo"]);

                    strTitle = strTitle + strSubZsInfo;
                }
                // A CRLF ends the section line, so the sections appear on separate lines.
                strInfo = strInfo + strTitle + "\r\n";

                strSubZsInfo = "";
                strTitle = "工程设计：";
                // Design certificates that have a special trade type are left out here. Together
                // with the section below, this puts each type 300 certificate in exactly one of
                // the two design sections.
                if (strZXCertNums.Trim() != "")
                    tempKCZszRows = dsCertInfo.Tables["tbCorpCertInfo"].Select("CertTypeNum='300' and CertNum not in " + strZXCertNums);
                else
                    tempKCZszRows = dsCertInfo.Tables["tbCorpCertInfo"].Select("CertTypeNum='300'");
                foreach (DataRow tempKCZszRow in tempKCZszRows)
                {
                    //增加证书序列号输出到填报企业表
                    strCertCode = strCertCode + tempKCZszRow["CertCode"].ToString() + ";";

                    strSubZsInfo = "（" + tempKCZszRow["CertCode"].ToString() + "）" + this.ReadCertPrintDescriptionForShow(tempKCZszRow["CertTypeNum"].ToString(), tempKCZszRow["CertNum"].ToString(), dsCertInfo.Tables["tbCertListInfo"]);

                    strTitle = strTitle + strSubZsInfo;
                }
                strInfo = strInfo + strTitle + "\r\n";

                strSubZsInfo = "";
                strTitle = "专项工程设计：";
                // When the special list is empty, no certificate is selected, but the
                // special-design heading is still appended below.
                if (strZXCertNums.Trim() != "")
                {
                    tempKCZszRows = dsCertInfo.Tables["tbCorpCertInfo"].Select("CertTypeNum='300' and CertNum in " + strZXCertNums);
                    foreach (DataRow tempKCZszRow in tempKCZszRows)
                    {
                        //增加证书序列号输出到填报企业表
                        strCertCode = strCertCode + tempKCZszRow["CertCode"].ToString() + ";";

                        strSubZsInfo =
                            "（" + tempKCZszRow["CertCode"].ToString() + "）" +
                            this.ReadCertPrintDescriptionForShow(
                              tempKCZszRow["CertTypeNum"].ToString(),
                              tempKCZszRow["CertNum"].ToString(),
                              dsCertInfo.Tables["tbCertListInfo"]
                            );
                        strTitle = strTitle + strSubZsInfo;
                    }
                }
                // No CRLF follows the last section, so the text does not end with a blank line.
                strInfo = strInfo + strTitle;

                //检测证书超长字符
                if (strCertCode.Length > 40)
                    strCertCode = strCertCode.Substring(0, 40);
                // Both strings are cut to a fixed length, and the cut can fall in the middle of a
                // code or a description. For example, three 14-character codes give 3×15 = 45
                // characters with their semicolons, which are cut to 40.
                if (strInfo.Length > 500)
                    strInfo = strInfo.Substring(0, 500);
                //增加证书序列号输出到填报企业表
                ds.Tables["tbCorpBasicInfo"].Rows[0].BeginEdit();
                // Only the first company row is updated. If tbCorpBasicInfo returned no rows,
                // Rows[0] throws, the catch sets strErrMsg, and the method returns null.
                ds.Tables["tbCorpBasicInfo"].Rows[0]["AptitudeContent"] = strInfo;
                ds.Tables["tbCorpBasicInfo"].Rows[0]["CertNum"] = strCertCode;
                ds.Tables["tbCorpBasicInfo"].Rows[0].EndEdit();




                //先判断数据字典是否已经读过
                if (!m_UserInfo.DidscDS.Tables.Contains("tbSpecialityDic"))
                {
                    // The dictionaries are cached in m_UserInfo.DidscDS, so each one is queried
                    // only the first time it is missing. Later calls reuse it, even if the
                    // database has changed since.
                    CmdAdapter.SelectCommand.CommandText = "SELECT * FROM TBSPECIALITYDIC ORDER BY SPECIALITYNAME";
                    m_UserInfo.DataAdapterFill(CmdAdapter, m_UserInfo.DidscDS, "tbSpecialityDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbSexDic"))
                {
                    CmdAdapter.SelectCommand.CommandText = "SELECT * FROM TBSEXDIC";
                    m_UserInfo.DataAdapterFill(CmdAdapter, m_UserInfo.DidscDS, "tbSexDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbTechTitleDic"))
                {
                    CmdAdapter.SelectCommand.CommandText = "SELECT * FROM TBTECHTITLEDIC";
                    m_UserInfo.DataAdapterFill(CmdAdapter, m_UserInfo.DidscDS, "tbTechTitleDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbRegEngineerTypeDic"))
                {
                    CmdAdapter.SelectCommand.CommandText = "SELECT * FROM TBREGENGINEERTYPEDIC";
                    m_UserInfo.DataAdapterFill(CmdAdapter, m_UserInfo.DidscDS, "tbRegEngineerTypeDic");
                }
                // The finally block still runs before control returns to the caller.
                return ds;
            }
            catch (Exception err)
            {
                // Any exception from the queries, the row filters or the row edit ends here. The
                // caller gets only the message, not the partly filled DataSet.
                strErrMsg = err.Message;
                return null;
            }
            finally
            {
                if (ds != null)
                    ds.Dispose();
                if (Cmd != null)
                    Cmd.Dispose();
                Cmd = null;
                ds = null;
                // Releases the shared adapter and closes the connection opened by InitConnection,
                // whether the try returned normally or failed.
                m_UserInfo.CloseDbDataAdapter(CmdAdapter);
                m_UserInfo.CloseConnection();
                CmdAdapter = null;
            }
            #endregion
        }

    }
}
