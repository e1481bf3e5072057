/*
 * Reads design-project, equipment and staff records into DataTables or a DataSet through the
 * shared m_UserInfo database helper. Each reader builds one SQL text for general databases and
 * replaces it when m_UserInfo.DataType is SQLite or Access, because those engines need different
 * date functions, substring functions, conditional expressions or join bracketing. The two public
 * readers open the connection, fill a new table, add a boolean IsSelected column and close
 * everything in a finally block. They report failure by returning null with the message in
 * strErrMsg. The private DataSet reader opens nothing itself and uses the adapter the caller
 * passes in.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Epdm.OperationLogic
{
    public partial class OutProRecordManagerClass_NeiMeng
    {
        /// <summary>
        /// 返回所有的勘察设计项目基本信息(只包含tabOp表和tbEquipInfo表）
        /// </summary>
        private void ReadProjectEquipInfoDataSet(BelralinDataAdapter da, ref DataSet ds)
        {
            // One row per project and detail pair. The inner join drops projects that have no
            // tbOpInfoDetail row, while the type, phase and bargain lookups are left joins, so a
            // missing entry leaves those columns null. Rows are kept when ProvinceNum is '011' or
            // the name contains 安徽, newest CrDate first. JOBALWAYSTIME is returned as sResult, and
            // BEDate is the same literal on every row.
            string sSql = " select tbOp.optypenum,tbOp.OpNum,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName,tbOp.OpSize,tbOp.JOBALWAYSTIME as sResult, "
 +"tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM, "
+"TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM,TBBARGAIN.BargainName,tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName,'95-99' as BEDate "
+" From tbOp tbOp "
+" left  join tbOpTypeDic          tbOpTypeDic          on tbOp.OpTypeNum               = tbOpTypeDic.OpTypeNum "
+" inner join tbOpInfoDetail       tbOpInfoDetail       on tbOp.Opnum                   = tbOpInfoDetail.opnum "
+" left  join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM "
+" left  join TBBARGAIN            TBBARGAIN            on tbOp.BARGAINnum              = TBBARGAIN.BARGAINnum "
+" where tbOp.ProvinceNum = '011' or tbOp.OpName like '%安徽%' "
                                + "order by tbOp.CrDate desc";
            // Access requires nested parentheses around chained joins. Without this branch the
            // query fails to parse there.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                // Keep the filter and column list in step with the general query above. Only the
                // join bracketing differs.
                sSql = " select tbOp.optypenum,tbOp.OpNum,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName,tbOp.OpSize,tbOp.JOBALWAYSTIME as sResult, "
  + "tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM, "
+"TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM,TBBARGAIN.BargainName,tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName,'95-99' as BEDate "
+" From ((((tbOp "
+"  left join tbOpTypeDic          tbOpTypeDic          on tbOp.OpTypeNum               = tbOpTypeDic.OpTypeNum)"
+"  inner join tbOpInfoDetail       tbOpInfoDetail       on tbOp.Opnum                   = tbOpInfoDetail.opnum)"
+"  left join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM)"
+"  left join TBBARGAIN            TBBARGAIN            on tbOp.BARGAINnum              = TBBARGAIN.BARGAINnum)  where tbOp.ProvinceNum = '011' or tbOp.OpName like '%安徽%' order by tbOp.CrDate desc";
            }
            // The equipment list has no filter, so every tbEquipInfo row is returned.
            string sEquipInfoSql = "select EQUIPNUM, EQUIPNAME, SPEC,EQUIPCOUNT, PERFORM, MEMO from tbEquipInfo ";
            // Both fills share one SelectCommand, so each CommandText has to be set just before
            // its own fill; the project query must run before its text is replaced by the
            // equipment query.
            da.SelectCommand.CommandText = sSql;
            // The table names given here, "tbOp" and "tbEquipInfo", are the keys used below to
            // look the tables up, so they must match.
            m_UserInfo.DataAdapterFill(da, ds, "tbOp");
            da.SelectCommand.CommandText = sEquipInfoSql;
            m_UserInfo.DataAdapterFill(da, ds, "tbEquipInfo");
            // The selection columns are added after filling, so they start as DBNull in every row.
            // Calling this twice on the same DataSet makes Add throw, because the column already
            // exists.
            ds.Tables["tbOp"].Columns.Add("IsSelected", typeof(bool));
            ds.Tables["tbEquipInfo"].Columns.Add("IsSelected", typeof(bool));
        }
        //返回安徽用户信息
        public DataTable ReadNeiMengAllUserInfoDataTable(int IsTechUser, out string strErrMsg)
        {
            // Set up front so that a successful call hands back an empty message.
            strErrMsg = "";
            BelralinCommand myCommand = null;
            BelralinDataAdapter da = null;
            DataTable dt = null;
            // sOu goes into the sqlStat2 subquery as a condition that is always true, and sParam
            // goes after it as empty text, so neither narrows the result.
            string sOu = " and  2>1 ";
            string sParam = "";
            // General staff query for mode 1: {0} is today as yyyy-MM-dd and {1} is the current
            // year; age is year minus birth year and workyear is year minus NOWSPECIALITYBDATE. A
            // user is kept when IsTechUser=1, or when WorkThingNum is 001 to 003, engagement began
            // by today and has not ended before today, and the user qualifies by a 10-year span
            // with title code '3', a registration code '1', or title code '1' or '2'. WorkThingNum
            // '008' is excluded for every row, and a user with several tbRegThing rows appears
            // once per row.
            string sqlStat = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbRegThing.RegCertNum,tbRegThing.RegSealNum," +
                "tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.REGENGINEERTYPESHORTNAME,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,"
                + "tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo," +
                "tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({1}-year(tbUserInfo.birthday))           as age," +
                "tbUserInfo.birthday, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE " + " from tbUserInfo tbUserInfo "
                + " left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum "
                + " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum "
                + " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum "
                + " left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum  "
                + " left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM"
                + " left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum "
                 + " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum "
                + " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM "

                + " where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL "
                + " and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') "
                //获取数据支持库中的在岗人员，满足以下任一条件的：1、具有注册类执业资格2、具有中高级职称
                + "  and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substring(tbUserInfo.techtitlenum,3,3)='3') " //专业年限（专业毕业年份（不在岗也有）－系统运作年份）
                + "  or tbUserInfo.UserNum in (select UserNum from tbregthing where substring(REGENGINEERTYPENUM,3,3)='1') " // 取数表中是注册人员
                + "  or substring(tbUserInfo.TechtitleNum,3,3) in ('1','2')))))" //职称在中、高级
                + " and tbUserInfo.WorkThingNum<>'008' " // 2019-3-9 去掉临时出差
                + " order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";

            // The SQLite form keeps the same columns and filter. It takes the birth year with
            // strftime('%Y',...) and uses substr(...,3,1), which compares only the single
            // character at position 3.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                sqlStat = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbRegThing.RegCertNum,tbRegThing.RegSealNum," +
                "tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.REGENGINEERTYPESHORTNAME,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,"
                + "tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo," +
                "tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({1}-strftime('%Y',tbUserInfo.birthday))           as age," +
                "tbUserInfo.birthday, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE " + " from tbUserInfo tbUserInfo "
                + " left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum "
                + " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum "
                + " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum "
                    + " left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum  "
                + " left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM"
                + " left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum "


                 + " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum "
                + " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM "

                + " where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL "
                + " and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') "
                //获取数据支持库中的在岗人员，满足以下任一条件的：1、具有注册类执业资格2、具有中高级职称
                + "  and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substr(tbUserInfo.techtitlenum,3,1)='3') " //专业年限（专业毕业年份（不在岗也有）－系统运作年份） 
                + "  or tbUserInfo.UserNum in (select UserNum from tbregthing where substr(REGENGINEERTYPENUM,3,1)='1') " // 取数表中是注册人员
                + "  or substr(tbUserInfo.TechtitleNum,3,1) in ('1','2')" //职称在中、高级 
                + ")))) "
                + " and tbUserInfo.WorkThingNum<>'008' " // 2019-3-9 去掉临时出差
                + " order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            }
            // Mode 2 query: users with at least one tbRegThing row whose type is not '600'. {0}
            // lands inside the subquery, {1} after it, and {2} is the current year used for age.
            // The IsRetire and IsEDate values computed here from NowEngageEDate are overwritten
            // after the fill.
            string sqlStat2 = "select tbuserinfo.UserName,tbUserInfo.sex,SpecialityName  ,RegCertNum,RegSealNum,RegEngineerTypeName,REGENGINEERTYPESHORTNAME"
                + ",case  when tbUserInfo.NowEngageEDate is null then 0 else 1 end IsRetire"
                + ", case  when tbUserInfo.NowEngageEDate is null then '否' else '是' end IsEDate"
                + ", {2}-year(tbUserInfo.birthday) as age "
                + " from tbUserInfo tbUserInfo"
                + " left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex "
                 + " left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum  "
                + " left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM"
                + " left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum "
                + "  where tbUserInfo.UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum<>'600' {0}) {1}";
            // The SQLite form differs only in taking the birth year with strftime.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                sqlStat2 = "select tbuserinfo.UserName,tbUserInfo.sex,SpecialityName  ,RegCertNum,RegSealNum,RegEngineerTypeName,REGENGINEERTYPESHORTNAME"
                + ",case  when tbUserInfo.NowEngageEDate is null then 0 else 1 end IsRetire"
                + ", case  when tbUserInfo.NowEngageEDate is null then '否' else '是' end IsEDate"
                + ", {2}-strftime('%Y',tbUserInfo.birthday) as age "
                + " from tbUserInfo tbUserInfo"
                + " left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex "
                + " left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum  "
                + " left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM"
                + " left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum "
                + "  where tbUserInfo.UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum<>'600' {0}) {1}";
            }
            // Replaces both queries for Access, which needs nested parentheses around chained
            // joins, Mid instead of substring and iif instead of case. Because DataType holds one
            // value, at most one of the SQLite and Access branches runs.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                sqlStat = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbRegThing.RegCertNum,tbRegThing.RegSealNum," +
                "tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.REGENGINEERTYPESHORTNAME,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,"
                + "tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo," +
                "tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({1}-year(tbUserInfo.birthday))           as age," +
                "tbUserInfo.birthday, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE " + " from ((((((((tbUserInfo tbUserInfo "
                + " left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum) "
                + " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum) "
                + " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum) "
                 + " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum)"
                + " left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum)  "
                + " left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM)"
                + " left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum) "
                + " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM)"

                + " where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL "
                + " and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') "
                //获取数据支持库中的在岗人员，满足以下任一条件的：1、具有注册类执业资格2、具有中高级职称
                + "  and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and Mid(tbUserInfo.techtitlenum,3,3)='3') " //专业年限（专业毕业年份（不在岗也有）－系统运作年份） 
                + "  or tbUserInfo.UserNum in (select UserNum from tbregthing where Mid(REGENGINEERTYPENUM,3,3)='1') " // 取数表中是注册人员
                + "  or Mid(tbUserInfo.TechtitleNum,3,3) in ('1','2')" //职称在中、高级 
                + ")))) "
                + " and tbUserInfo.WorkThingNum<>'008' " // 2019-3-9 去掉临时出差
                + " order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";

                // Same rows and columns as the general mode 2 query, with iif producing the two
                // flag columns and the joins bracketed.
                sqlStat2 = "select tbuserinfo.UserName,tbUserInfo.sex,SpecialityName  ,RegCertNum,RegSealNum,RegEngineerTypeName,REGENGINEERTYPESHORTNAME"
                + ",iif(tbUserInfo.NowEngageEDate is null,0,1) as IsRetire"
                + ", iif(tbUserInfo.NowEngageEDate is null,'否','是') as IsEDate"
                + ", {2}-year(tbUserInfo.birthday) as age "
                + " from (((tbUserInfo tbUserInfo"
                + " left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex) "
                + " left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum)  "
                + " left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM)"
                + " left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum "
                + "  where tbUserInfo.UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum<>'600' {0}) {1}";
            }

            // If the connection cannot be opened, the method returns null with InitConnection's
            // message before any query runs. The finally block below is not reached on this path.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                myCommand = m_UserInfo.CreateCommand();
                dt = new DataTable();
                da = m_UserInfo.CreateDataAdapter(myCommand);

                // The mode picks the query and its arguments: 1 formats sqlStat with today's date
                // and year, and 2 formats sqlStat2 with sOu, sParam and the year. Any other value
                // assigns no query text here.
                if (IsTechUser == 1)
                    da.SelectCommand.CommandText = string.Format(sqlStat, DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.Year);
                else if (IsTechUser == 2)
                    da.SelectCommand.CommandText = string.Format(sqlStat2, sOu, sParam, DateTime.Now.Year);
                m_UserInfo.DataAdapterFill(da, dt);
                // In mode 2 the flags are recomputed row by row from age and sex code, replacing
                // the values the SQL produced.
                if (IsTechUser == 2)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Reset first, so rows with a null age, or a sex code other than "0" or
                        // "1", end with IsRetire 0.
                        dr["IsRetire"] = 0;
                        if (dr["age"] != DBNull.Value)
                        {
                            // Worked example: sex "1" and age 56 give IsRetire 1; sex "1" and age
                            // 55 stay 0; sex "0" needs an age over 60, so 61 gives 1. Age text
                            // that is not an integer makes Int32.Parse throw, and the catch then
                            // turns the whole call into null.
                            if (dr["sex"].ToString() == "1" && Int32.Parse(dr["age"].ToString()) > 55) dr["IsRetire"] = 1;
                            else if (dr["sex"].ToString() == "0" && Int32.Parse(dr["age"].ToString()) > 60) dr["IsRetire"] = 1;
                        }
                        // IsEDate follows IsRetire: "否" when it reads "0", otherwise "是".
                        dr["IsEDate"] = dr["IsRetire"].ToString() == "0" ? "否" : "是";
                    }
                }
                // Added after the fill, so every row starts with DBNull in IsSelected.
                dt.Columns.Add("IsSelected", typeof(bool));
                return dt;
            }
            catch (Exception eX)
            {
                // Any failure while creating the command, filling or processing rows discards the
                // partial table and returns null with the exception's message.
                strErrMsg = eX.Message;
                return null;
            }
            finally
            {
                if (dt != null) dt.Dispose();
                if (myCommand != null) myCommand.Dispose();
                myCommand = null;
                dt = null;
                 // The finally block runs on both the success path and the error path, so each
                 // call releases its adapter and connection before returning.
                 m_UserInfo.CloseDbDataAdapter(da);
                 m_UserInfo.CloseConnection();
                da = null;
            }
        }
        //返回给内蒙提供的安徽院的所有的设计项目列表
        public DataTable ReadAnHuiAllOpInfoDataTable(out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand myCommand = null;
            BelralinDataAdapter da = null;
            DataTable dt = null;
            // Lists all projects with no filter, newest CrDate first. Every join is a left join,
            // so projects without a tbOpInfoDetail row still appear with null phase columns.
            // Bargains are matched on BARGAINCODE, unlike the province-filtered reader, which
            // matches on BARGAINnum and inner-joins the detail table.
            string sqlStat = " select tbOp.optypenum,tbOp.OpNum,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName,tbOp.OpSize,tbOp.JOBALWAYSTIME as sResult, "
+"tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM, "
+"TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM,TBBARGAIN.BargainName,tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName,'95-99' as BEDate "
+" From tbOp tbOp "
+" left join tbOpTypeDic          tbOpTypeDic          on tbOp.OpTypeNum               = tbOpTypeDic.OpTypeNum "
+" left join tbOpInfoDetail       tbOpInfoDetail       on tbOp.Opnum                   = tbOpInfoDetail.opnum "
+" left join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM "
+" left join TBBARGAIN            TBBARGAIN            on tbOp.BARGAINCODE             = TBBARGAIN.BARGAINCODE "
+" order by tbOp.CrDate desc";

            // The Access form has the same columns, joins and order, with each join wrapped in
            // parentheses.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                sqlStat = " select tbOp.optypenum,tbOp.OpNum,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName,tbOp.OpSize,tbOp.JOBALWAYSTIME as sResult, "
  + "tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM, "
+"TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM,TBBARGAIN.BargainName,tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName,'95-99' as BEDate "
+" From ((((tbOp "
+"  left join tbOpTypeDic          tbOpTypeDic          on tbOp.OpTypeNum               = tbOpTypeDic.OpTypeNum)"
+"  left join tbOpInfoDetail       tbOpInfoDetail       on tbOp.Opnum                   = tbOpInfoDetail.opnum)"
+"  left join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM)"
+"  left join TBBARGAIN            TBBARGAIN            on tbOp.BARGAINCODE             = TBBARGAIN.BARGAINCODE)  order by tbOp.CrDate desc";
            }
            // Same contract as the staff reader: on a failed connection it returns null with the
            // helper's message, and no cleanup is needed.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                myCommand = m_UserInfo.CreateCommand();
                dt = new DataTable();
                da = m_UserInfo.CreateDataAdapter(myCommand);
                // This query has no placeholders, so the text is assigned as is without
                // string.Format.
                da.SelectCommand.CommandText = sqlStat;
                m_UserInfo.DataAdapterFill(da, dt);
                dt.Columns.Add("IsSelected", typeof(bool));
                return dt;
            }
            catch (Exception eX)
            {
                // On error the caller gets null, and the exception message replaces the empty
                // default.
                strErrMsg = eX.Message;
                return null;
            }
            finally
            {
                if (dt != null) dt.Dispose();
                if (myCommand != null) myCommand.Dispose();
                myCommand = null;
                dt = null;
                // Adapter and connection are closed whether the fill succeeded or threw.
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }
    }
}
