/*
 * Reads project, equipment and staff records into ADO.NET tables for selection lists. Each method
 * builds its SQL as text and switches to an Access or SQLite variant where those engines need
 * different join nesting, functions or conditional syntax. All three methods rely on the
 * m_UserInfo field for the database type and for filling adapters. The two public readers open and
 * close their own connection around one query, while the private reader runs two queries on an
 * adapter the caller supplies. Every result table gains a Boolean IsSelected column after filling,
 * and the staff reader also recomputes retirement flags row by row in C#.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Runtime.Remoting;

using BelralinDataBaseProxy;


namespace Epdm.OperationLogic
{
	public partial class OutProRecordManagerClass
	{
        //读取项目基本信息数据集
        private void ReadProjectEquipInfoDataSet(BelralinDataAdapter da, ref DataSet ds)
        {
            // Keeps projects whose province code is '011' or whose name contains the Chinese text,
            // newest CrDate first. The inner join to tbOpInfoDetail drops projects with no detail
            // row, and a project with several detail rows appears once per row. BEDate is the same
            // literal in every row, and JOBALWAYSTIME is exposed as sResult.
            string strSql1 = " select tbOp.optypenum,tbOp.OpNum,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName,tbOp.OpSize,tbOp.JOBALWAYSTIME as sResult, tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM, TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM,TBBARGAIN.BargainName,tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName,'95-99' as BEDate  From tbOp tbOp  left  join tbOpTypeDic          tbOpTypeDic          on tbOp.OpTypeNum               = tbOpTypeDic.OpTypeNum  inner join tbOpInfoDetail       tbOpInfoDetail       on tbOp.Opnum                   = tbOpInfoDetail.opnum  left  join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM  left  join TBBARGAIN            TBBARGAIN            on tbOp.BARGAINnum              = TBBARGAIN.BARGAINnum  where tbOp.ProvinceNum = '011' or tbOp.OpName like '%安徽%' order by tbOp.CrDate desc" ;
            // No filter, so every equipment row is read.
            string strSql2 = "select EQUIPNUM, EQUIPNAME, SPEC,EQUIPCOUNT, PERFORM, MEMO from tbEquipInfo ";    

            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                // Access needs each join wrapped in parentheses and, through OLE DB, uses % as the
                // like wildcard. Other engines keep the statement above.
                strSql1 = " select tbOp.optypenum,tbOp.OpNum,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName,tbOp.OpSize,tbOp.JOBALWAYSTIME as sResult, tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM, TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM,TBBARGAIN.BargainName,tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName,'95-99' as BEDate  From ((((tbOp   left join tbOpTypeDic          tbOpTypeDic          on tbOp.OpTypeNum               = tbOpTypeDic.OpTypeNum)  inner join tbOpInfoDetail       tbOpInfoDetail       on tbOp.Opnum                   = tbOpInfoDetail.opnum)  left join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM)  left join TBBARGAIN            TBBARGAIN            on tbOp.BARGAINnum              = TBBARGAIN.BARGAINnum)  where tbOp.ProvinceNum = '011' or tbOp.OpName like '%安徽%' order by tbOp.CrDate desc";
            }       

            // The same adapter runs both queries: CommandText is replaced before each fill, so
            // each table is filled from the text set just above it. The method neither opens nor
            // closes a connection, so the caller owns da and its connection for both fills. ds is
            // only filled here, never reassigned, even though it is passed by ref.
            da.SelectCommand.CommandText = strSql1; 
            m_UserInfo.DataAdapterFill(da, ds, "tbOp");

            da.SelectCommand.CommandText = strSql2;
            m_UserInfo.DataAdapterFill(da, ds, "tbEquipInfo");

            //增加判断列
            ds.Tables["tbOp"].Columns.Add("IsSelected", System.Type.GetType("System.Boolean"));
            // Columns.Add throws if the table already has a column named IsSelected, so this
            // assumes both tables in ds are new. The added column is DBNull in every row rather
            // than false.
            ds.Tables["tbEquipInfo"].Columns.Add("IsSelected", System.Type.GetType("System.Boolean"));
        }

        //安徽项目人员简历信息
        public DataTable ReadAnHuiAllUserInfoDataTable(int IsTechUser, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand cmd = null;
            BelralinDataAdapter da = null;
            DataTable dt = null;
            // strWhere is inserted inside the subquery of strSql2 as an always-true condition, and
            // strWhere2 is appended after it as nothing. Together they leave the query unfiltered
            // while marking the places where extra conditions would go.
            string strWhere = " and  2>1 ";
            string strWhere2 = "";
            // Placeholders: {0} is today's date as yyyy-MM-dd and {1} is the current year. A
            // person is kept if IsTechUser is 1. A person is also kept if WorkThingNum is '001',
            // '002' or '003', the engagement began on or before today and has no end date or ends
            // today or later, and at least one title or registration test holds. For example, with
            // year 2024 and NOWSPECIALITYBDATE 2010, workyear is 14 and passes the >=10 test.
            // WorkThingNum '008' is always excluded. Any literal brace added here must be doubled
            // because the text goes through string.Format.
            string strSql1 = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({1}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE  from tbUserInfo tbUserInfo  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM  where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')  and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substring(tbUserInfo.techtitlenum,3,3)='3')   or tbUserInfo.UserNum in (select UserNum from tbregthing where substring(REGENGINEERTYPENUM,3,3)='1')  or substring(tbUserInfo.TechtitleNum,3,3) in ('1','2')))))  and tbUserInfo.WorkThingNum<>'008'  order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // SQLite variant: the birth year comes from strftime('%Y', ...) instead of year(),
                // and substr(...,3,1) compares only the third character where the default text
                // uses substring(...,3,3).
                strSql1 = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({1}-strftime('%Y',tbUserInfo.birthday))           as age,tbUserInfo.birthday, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE  from tbUserInfo tbUserInfo  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM  where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')  and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substr(tbUserInfo.techtitlenum,3,1)='3')   or tbUserInfo.UserNum in (select UserNum from tbregthing where substr(REGENGINEERTYPENUM,3,1)='1')  or substr(tbUserInfo.TechtitleNum,3,1) in ('1','2')))))  and tbUserInfo.WorkThingNum<>'008'  order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            }
            // Registered-engineer query: {0} extends the subquery filter on tbRegThing, {1} is
            // appended after the subquery, and {2} is the current year. The left join to
            // tbRegThing gives one row per registration, so a person with two registrations
            // appears twice. IsRetire and IsEDate computed here from NowEngageEDate are replaced
            // in the loop below.
            string strSql2 = " select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo,  tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,tbRegThing.RegLevel, tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME, tbsexdic.sexName,tbRegEngineerTypeDic.RegEngineerTypeNum, case  when tbUserInfo.NowEngageEDate is null then 0 else 1 end IsRetire, case  when tbUserInfo.NowEngageEDate is null then '否' else '是' end IsEDate, {2}-year(tbUserInfo.birthday) as age  from tbUserInfo tbUserInfo  left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex  left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum  left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM  left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum   where tbUserInfo.UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum<>'600' {0}) {1}";
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // Same as strSql2 except that the birth year comes from strftime, since SQLite has
                // no year() function.
                strSql2 = " select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo,  tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,tbRegThing.RegLevel, tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME, tbsexdic.sexName,tbRegEngineerTypeDic.RegEngineerTypeNum, case  when tbUserInfo.NowEngageEDate is null then 0 else 1 end IsRetire, case  when tbUserInfo.NowEngageEDate is null then '否' else '是' end IsEDate, {2}-strftime('%Y',tbUserInfo.birthday) as age  from tbUserInfo tbUserInfo  left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex  left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum  left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM  left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum   where tbUserInfo.UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum<>'600' {0}) {1}";
            }
            // Access replaces both statements: joins are nested in parentheses, Mid takes the
            // place of substring, and IIf takes the place of CASE.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                strSql1 = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({1}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE  from (((((tbUserInfo tbUserInfo  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum)  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum)  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum)  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum)  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM)  where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')  and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and Mid(tbUserInfo.techtitlenum,3,3)='3')   or tbUserInfo.UserNum in (select UserNum from tbregthing where Mid(REGENGINEERTYPENUM,3,3)='1')  or Mid(tbUserInfo.TechtitleNum,3,3) in ('1','2')))))  and tbUserInfo.WorkThingNum<>'008'  order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
                strSql2 = " select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo,  tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,tbRegThing.RegLevel, tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME, tbsexdic.sexName, IIf(tbUserInfo.NowEngageEDate is null, 0, 1) as IsRetire,tbRegEngineerTypeDic.RegEngineerTypeNum, IIf(tbUserInfo.NowEngageEDate is null, '否', '是') as IsEDate, {2}-year(tbUserInfo.birthday) as age  from ((((tbUserInfo  left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex)  left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum)  left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM)  left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum)   where tbUserInfo.UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum<>'600' {0}) {1}";
            }

            // If the connection cannot be opened, InitConnection's message is passed back and null
            // is returned before the try, so the finally cleanup does not run in this case.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                dt = new DataTable();
                da = m_UserInfo.CreateDataAdapter(cmd);
                // Only 1 and 2 set CommandText. Any other value fills from whatever text the
                // command held when CreateCommand made it.
                if (IsTechUser == 1) //所有人员
                {
                     da.SelectCommand.CommandText = string.Format(strSql1, System.DateTime.Now.ToString("yyyy-MM-dd"), System.DateTime.Now.Year);
                }
                else if (IsTechUser ==2)  //岩土工程专业技术人员
                {
                    // For example, in 2024 strWhere makes the subquery read
                    // RegEngineerTypeNum<>'600' and 2>1, and {2} becomes 2024, so a birthday in
                    // 1965 gives an age of 59.
                    da.SelectCommand.CommandText = string.Format(strSql2, strWhere, strWhere2, System.DateTime.Now.Year);
                }
                m_UserInfo.DataAdapterFill(da, dt);

                if (IsTechUser == 2)
                {
                    foreach (DataRow dr in dt.Rows) //计算退休否
                    {
                        // Retirement is decided here from age and sex, overriding the query's
                        // value. Each row starts at 0 and stays 0 when age is null.
                        dr["IsRetire"] = 0;
                        if (dr["age"] != System.DBNull.Value) //年龄为空,则值为0；
                        {
                            // Both thresholds are strict: sex "1" needs an age above 55 and sex
                            // "0" an age above 60. So sex "1" at 55 stays 0, sex "0" at 61 becomes
                            // 1, and any other sex code stays 0. int.Parse throws if the age text
                            // is not a plain integer, such as a decimal, which ends in the catch
                            // block and a null result.
                            if (dr["sex"].ToString() == "1" && int.Parse(dr["age"].ToString()) > 55)
                                dr["IsRetire"] = 1;
                            else if (dr["sex"].ToString() == "0" && int.Parse(dr["age"].ToString()) > 60)
                                dr["IsRetire"] = 1;

                        }
                        // IsEDate follows IsRetire: '否' (no) for 0 and '是' (yes) for 1, the same
                        // strings the query uses.
                        dr["IsEDate"] = (dr["IsRetire"].ToString() == "0") ? "否" : "是";
                   }
                }


                // The column is added after the retirement pass, so IsSelected is DBNull in every
                // row until the caller sets it.
                dt.Columns.Add("IsSelected", System.Type.GetType("System.Boolean"));
                return dt;
            }
            catch (Exception exp)
            {
                // Any failure in filling or in the retirement loop yields null with the exception
                // message in strErrMsg, and the finally block still releases resources.
                strErrMsg =   exp.Message;   return null;
            }
            finally
            {
               // The finally block runs after the return value has been taken, so the table has
               // already been handed to the caller when it is disposed. Setting the local to null
               // does not touch the caller's reference. The command is disposed first, and then
               // the adapter and the connection are closed through m_UserInfo.
               if (dt != null) dt.Dispose();
                if (cmd != null) cmd.Dispose();
                cmd = null;
                dt = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }

        /// <summary>
        /// 读取安徽项目信息
        /// </summary>
        /// <returns></returns>
        public  DataTable ReadAnHuiAllOpInfoDataTable( out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand cmd = null;
            BelralinDataAdapter da = null;
            DataTable dt = null;
            // Unlike the private project reader, this query has no province or name filter. It
            // left-joins tbOpInfoDetail, so projects without a detail row are kept, and it matches
            // TBBARGAIN on BARGAINCODE instead of BARGAINnum. Rows come newest CrDate first.
            string strSql = " select tbOp.optypenum,tbOp.OpNum,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName,tbOp.OpSize,tbOp.JOBALWAYSTIME as sResult, tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM, TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM,TBBARGAIN.BargainName,tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName,'95-99' as BEDate  From tbOp tbOp  left join tbOpTypeDic          tbOpTypeDic          on tbOp.OpTypeNum               = tbOpTypeDic.OpTypeNum  left join tbOpInfoDetail       tbOpInfoDetail       on tbOp.Opnum                   = tbOpInfoDetail.opnum  left join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM  left join TBBARGAIN            TBBARGAIN            on tbOp.BARGAINCODE             = TBBARGAIN.BARGAINCODE  order by tbOp.CrDate desc" ;

            if (m_UserInfo.DataType == DatabaseType.Access) 
            {
                // Access form of the same query, with every join nested in its own parentheses.
                strSql = " select tbOp.optypenum,tbOp.OpNum,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName,tbOp.OpSize,tbOp.JOBALWAYSTIME as sResult, tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM, TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM,TBBARGAIN.BargainName,tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName,'95-99' as BEDate  From ((((tbOp   left join tbOpTypeDic          tbOpTypeDic          on tbOp.OpTypeNum               = tbOpTypeDic.OpTypeNum)  left join tbOpInfoDetail       tbOpInfoDetail       on tbOp.Opnum                   = tbOpInfoDetail.opnum)  left join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM)  left join TBBARGAIN            TBBARGAIN            on tbOp.BARGAINCODE             = TBBARGAIN.BARGAINCODE)  order by tbOp.CrDate desc" ;
            }            
            // As in the staff reader, a failed connection returns null with InitConnection's
            // message and skips the finally block.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                dt = new DataTable();
                da = m_UserInfo.CreateDataAdapter(cmd);
                da.SelectCommand.CommandText = strSql;
                m_UserInfo.DataAdapterFill(da, dt);

                // IsSelected is added after the fill, so it is not part of the SELECT and starts
                // as DBNull in every row.
                dt.Columns.Add("IsSelected", System.Type.GetType("System.Boolean"));
                return dt;
            }
            catch (Exception exp)
            {
                // An error returns null with the exception message; no partly filled table reaches
                // the caller.
                strErrMsg =   exp.Message;   return null;
            }
            finally
            {
                // Same cleanup order as the staff reader: the command is disposed, then the
                // adapter and the connection are closed.
                if (dt != null) dt.Dispose();
                if (cmd != null) cmd.Dispose();
                cmd = null;
                dt = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }

        }  
       


	}
}
