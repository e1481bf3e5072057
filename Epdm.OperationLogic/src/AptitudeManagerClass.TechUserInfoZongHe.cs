/*
 * Reads the technical staff roster for the aptitude module and returns it as a DataTable with one
 * row per person and specialty. It picks one of four SQL texts: a general one and a stricter one
 * (strUserType "2"), each with a SQLite variant. It then fills in today's date and the current
 * year, runs the query through m_UserInfo, and adds an IsSelected column. Each person with a
 * second or third specialty gets extra rows. Failures give null, with the reason in strErrMsg.
 */
using System;
using System.Data;

namespace Epdm.OperationLogic
{
    /// <summary>
    /// 人员资历管理
    /// </summary>
    public partial class AptitudeManagerClass
    {
        #region 辅助方法

        /// <summary>
        /// 读取技术人员信息
        /// </summary>
        /// <param name="strUserType">"2"时仅读取有职称且未注册的人员</param>
        /// <param name="strErrMsg">错误描述</param>
        /// <returns>人员信息表</returns>
        public DataTable ReadAptitudeTechUserInfoDataTable_ZongHe(string strUserType,out string strErrMsg)
        {
            #region 读取人员信息表
            // Cleared first so that callers see an empty message on success.
            strErrMsg = "";
            BelralinCommand oCm = null;
            BelralinDataAdapter oDA = null;
            DataTable DtUserInfo = null;

            // Default query: {0} is today's date and {1} the current year, both filled in at
            // execution. A person is kept if IsTechUser=1, or if WorkThingNum is 001–003 and their
            // engagement period covers today and they meet one of three tests: at least 10 years
            // from NOWSPECIALITYBDATE with a title whose third character is 3, a tbregthing record
            // whose engineer type has third character 1, or a title with third character 1 or 2.
            // WorkThingNum 008, a missing NOWSPECIALITYBDATE and age over 60 exclude anyone.
            string strSQL = @"select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName,tbUserInfo.IsTechUser, ({1}-year(tbUserInfo.birthday))           as age, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear  from tbUserInfo tbUserInfo  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM  where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')  and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substring(tbUserInfo.techtitlenum,3,3)='3')   or tbUserInfo.UserNum in (select UserNum from tbregthing where substring(REGENGINEERTYPENUM,3,3)='1')  or substring(tbUserInfo.TechtitleNum,3,3) in ('1','2')))))  and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL  and {1}-year(tbUserInfo.birthday)<=60  order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";

            // The SQLite text has the same filter, but takes the birth year with strftime('%Y')
            // and tests one character with substr(x,3,1), where the default uses year() and
            // substring(x,3,3).
            if (this.m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSQL = @"select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({1}-strftime('%Y',tbUserInfo.birthday))           as age, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear  from tbUserInfo tbUserInfo  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM  where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')  and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substr(tbUserInfo.techtitlenum,3,1)='3')   or tbUserInfo.UserNum in (select UserNum from tbregthing where substr(REGENGINEERTYPENUM,3,1)='1')  or substr(tbUserInfo.TechtitleNum,3,1) in ('1','2')))))  and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL  and {1}-strftime('%Y',tbUserInfo.birthday)<=60  order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            }

            // Type "2" replaces whichever text was chosen above, so the database check is repeated
            // inside this branch.
            if (strUserType == "2")
            {
                // Adds to the general filter: TechTitleNum must be set, must not be 017, and the
                // person must have no row in tbRegThing. Results are sorted by title level and
                // title number before name and specialty.
                strSQL = @"select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName,tbUserInfo.IsTechUser, ({1}-year(tbUserInfo.birthday))           as age, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear  from tbUserInfo tbUserInfo  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM  where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')  and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substring(tbUserInfo.techtitlenum,3,3)='3')   or tbUserInfo.UserNum in (select UserNum from tbregthing where substring(REGENGINEERTYPENUM,3,3)='1')  or substring(tbUserInfo.TechtitleNum,3,3) in ('1','2')))))  and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL  and {1}-year(tbUserInfo.birthday)<=60 and tbUserInfo.TechTitleNum is not null and tbUserInfo.TechTitleNum<>'017' and tbUserInfo.UserNum not in (select UserNum from tbRegThing)  order by tbTechTitleDic.TechTitleLevel,tbTechTitleDic.TechTitleNum,tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";

                if (this.m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    strSQL = @"select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({1}-strftime('%Y',tbUserInfo.birthday))           as age, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear  from tbUserInfo tbUserInfo  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM  where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')  and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substr(tbUserInfo.techtitlenum,3,1)='3')   or tbUserInfo.UserNum in (select UserNum from tbregthing where substr(REGENGINEERTYPENUM,3,1)='1')  or substr(tbUserInfo.TechtitleNum,3,1) in ('1','2')))))  and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL  and {1}-strftime('%Y',tbUserInfo.birthday)<=60 and tbUserInfo.TechTitleNum is not null and tbUserInfo.TechTitleNum<>'017' and tbUserInfo.UserNum not in (select UserNum from tbRegThing)  order by tbTechTitleDic.TechTitleLevel,tbTechTitleDic.TechTitleNum,tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
                }
            }

            // Failure here returns before the try block, so the finally cleanup below does not run
            // for it; strErrMsg holds the reason set by InitConnection.
            if (!this.m_UserInfo.InitConnection(out strErrMsg)) { return null; }
            try
            {
                oCm = this.m_UserInfo.CreateCommand();
                DtUserInfo = new DataTable();
                oDA = this.m_UserInfo.CreateDataAdapter(oCm);
                // The date is formatted yyyy-MM-dd, so the string comparisons on NowEngageDate and
                // NowEngageEDate follow calendar order. Age is a difference of years only: a
                // person whose birth year is 60 below the current year is kept, and one 61 below
                // is dropped.
                oDA.SelectCommand.CommandText = string.Format(strSQL, DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.Year);
                this.m_UserInfo.DataAdapterFill(oDA, DtUserInfo);

                // Added after the fill, so the query does not supply it and every row starts with
                // no value in it.
                DtUserInfo.Columns.Add("IsSelected", typeof(bool));
                DataRow drAdd = null;
                // The loop runs backward because each insert at index i pushes the original row to
                // i+1. The next step is i-1, so no inserted copy is ever visited again.
                for (int i = DtUserInfo.Rows.Count - 1; i >= 0; i--)
                {

                    //第二专业
                    if (DtUserInfo.Rows[i]["SpecialityName2"].ToString() != "")
                    {
                        // Copies every column of the row now at index i, then overwrites
                        // SpecialityName with the second specialty.
                        drAdd = DtUserInfo.NewRow();
                        foreach (DataColumn dc in DtUserInfo.Columns)
                        {
                            drAdd[dc] = DtUserInfo.Rows[i][dc];
                        }
                        drAdd["SpecialityName"] = DtUserInfo.Rows[i]["SpecialityName2"];
                        // After this insert, Rows[i] is the new copy. The third-specialty check
                        // below reads the copy, which carries the same SpecialityName3 as the
                        // original.
                        DtUserInfo.Rows.InsertAt(drAdd, i);
                    }

                    //第三专业
                    if (DtUserInfo.Rows[i]["SpecialityName3"].ToString() != "")
                    {
                        // For a person with both extra specialties, the final order is the
                        // third-specialty copy, then the second-specialty copy, then the original
                        // row. Only the second-specialty copy is cloned here, so this copy also
                        // inherits its SpecialityName2.
                        drAdd = DtUserInfo.NewRow();
                        foreach (DataColumn dc in DtUserInfo.Columns)
                        {
                            drAdd[dc] = DtUserInfo.Rows[i][dc];
                        }
                        drAdd["SpecialityName"] = DtUserInfo.Rows[i]["SpecialityName3"];
                        DtUserInfo.Rows.InsertAt(drAdd, i);
                    }
                }
                // The returned table has one row per listed specialty. Callers that count people
                // must group by UserNum.
                return DtUserInfo;
            }
            catch (Exception ex)
            {
                // Any failure from the fill or the row copying is reduced to its message text, and
                // the caller gets null.
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (DtUserInfo != null) DtUserInfo.Dispose();
                if (oCm != null) oCm.Dispose();
                oCm = null;
                DtUserInfo = null;
                // The adapter and the connection are released through m_UserInfo on both the
                // success path and the exception path.
                this.m_UserInfo.CloseDbDataAdapter(oDA);
                this.m_UserInfo.CloseConnection();
                oDA = null;
            }
            #endregion
        }
        #endregion
    }
}
