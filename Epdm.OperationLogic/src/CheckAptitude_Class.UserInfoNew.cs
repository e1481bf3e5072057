/*
 * Loads the people data for the practising-qualification check into one DataSet, using the SQL
 * dialect of the current connection. Two SQL templates are chosen for the default, SQLite or
 * Access dialect, filled with today's date as {0} and the current year as {1}, and run through one
 * adapter into tables tbUserInfo1 and tbUserInfo2. The tbUserInfo2 rows then get IsRetire and
 * IsEDate recomputed from sex and age. ReadAptitudeProjectEquipAwardInfoDataSet_CheckAptitude is
 * handed the same adapter and DataSet, and each tbUserInfo1 row is duplicated once for each extra
 * speciality. Last, all tbCorpCertInfo rows are loaded and the DataSet is returned, or null with
 * strErrMsg set on failure.
 */
using System;
using System.Data;

namespace Epdm.OperationLogic
{
    public partial class CheckAptitude_Class
    {
        /// <summary>
        /// 执业资格审查的人员数据（新）
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet ReadAptitudeUserInfoDataSet_CheckAptitude_New(out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand command = null;
            BelralinDataAdapter da = null;


            DataSet myDataSet = null;
            string qtjsrysql = "";
            // Default template. A user is kept when IsTechUser is 1, or when WorkThingNum is 001,
            // 002 or 003, the engagement period covers today, and one of three tests holds: at
            // least 10 years since NOWSPECIALITYBDATE with the TechTitleNum code from position 3
            // equal to '3'; a tbregthing row whose type code from position 3 is '1'; or a title
            // code of '1' or '2'. In every case WorkThingNum must not be 008, NOWSPECIALITYBDATE
            // must be set, and age (current year minus birth year) must be at most 60. Left joins
            // keep users whose codes match no dictionary row, giving null names.
            qtjsrysql = @"select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({1}-year(tbUserInfo.birthday))           as age, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear  from tbUserInfo tbUserInfo  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM  where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')  and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substring(tbUserInfo.techtitlenum,3,3)='3')   or tbUserInfo.UserNum in (select UserNum from tbregthing where substring(REGENGINEERTYPENUM,3,3)='1')  or substring(tbUserInfo.TechtitleNum,3,3) in ('1','2')))))  and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL  and {1}-year(tbUserInfo.birthday)<=60  order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // SQLite has no year() or substring(), so strftime('%Y', ...) and substr() are
                // used instead. strftime returns text, and the subtraction from {1} converts that
                // text to a number.
                qtjsrysql = @"select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({1}-strftime('%Y',tbUserInfo.birthday))           as age, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear  from tbUserInfo tbUserInfo  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM  where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')  and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substr(tbUserInfo.techtitlenum,3,3)='3')   or tbUserInfo.UserNum in (select UserNum from tbregthing where substr(REGENGINEERTYPENUM,3,1)='1')  or substr(tbUserInfo.TechtitleNum,3,1) in ('1','2')))))  and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL  and {1}-strftime('%Y',tbUserInfo.birthday)<=60  order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            }

            // Default registration template. It keeps users engaged as of today who have a
            // birthday and at least one tbRegThing row whose RegEngineerTypeNum is not 600. The
            // left join on tbRegThing is not filtered, so a user with two registrations yields two
            // rows, one per registration. The query has no ORDER BY, and its IsRetire and IsEDate
            // values are overwritten after the fill.
            string zyzgsql = @" select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo,  tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,tbRegThing.RegLevel, tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME, tbsexdic.sexName,tbRegEngineerTypeDic.RegEngineerTypeNum, case  when tbUserInfo.NowEngageEDate is null then 0 else 1 end IsRetire, case  when tbUserInfo.NowEngageEDate is null then '否' else '是' end IsEDate, {1}-year(tbUserInfo.birthday) as age  from tbUserInfo tbUserInfo  left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex  left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum  left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM  left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum  where tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}'  and (tbUserInfo.NowEngageEDate is NULL     or  tbUserInfo.NowEngageEDate>='{0}') and tbUserInfo.birthday is not null  and tbUserInfo.UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum<>'600' ) ";

            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // Same query as the default, except that the age expression uses strftime.
                zyzgsql = @" select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo,  tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,tbRegThing.RegLevel, tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME, tbsexdic.sexName,tbRegEngineerTypeDic.RegEngineerTypeNum, case  when tbUserInfo.NowEngageEDate is null then 0 else 1 end IsRetire, case  when tbUserInfo.NowEngageEDate is null then '否' else '是' end IsEDate, {1}-strftime('%Y',tbUserInfo.birthday) as age  from tbUserInfo tbUserInfo  left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex  left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum  left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM  left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum  where tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}'  and (tbUserInfo.NowEngageEDate is NULL     or  tbUserInfo.NowEngageEDate>='{0}') and tbUserInfo.birthday is not null  and tbUserInfo.UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum<>'600' ) ";
            }

            // Access replaces both templates. Jet SQL needs each additional left join nested in
            // parentheses, and it uses Mid() for substrings and IIf() in place of CASE.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                qtjsrysql = @"select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({1}-year(tbUserInfo.birthday))           as age, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear  from (((((tbUserInfo  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum)  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum)  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum)  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum)  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM)  where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')  and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and Mid(tbUserInfo.techtitlenum,3,3)='3')   or tbUserInfo.UserNum in (select UserNum from tbregthing where Mid(REGENGINEERTYPENUM,3,3)='1')  or Mid(tbUserInfo.TechtitleNum,3,3) in ('1','2')))))  and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL  and {1}-year(tbUserInfo.birthday)<=60  order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
                zyzgsql = @" select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo,  tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,tbRegThing.RegLevel, tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME, tbsexdic.sexName,tbRegEngineerTypeDic.RegEngineerTypeNum, IIf(tbUserInfo.NowEngageEDate is null, 0, 1) as IsRetire, IIf(tbUserInfo.NowEngageEDate is null, '否', '是') as IsEDate, {1}-year(tbUserInfo.birthday) as age  from ((((tbUserInfo  left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex)  left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum)  left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM)  left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum)  where tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}'  and (tbUserInfo.NowEngageEDate is NULL     or  tbUserInfo.NowEngageEDate>='{0}') and tbUserInfo.birthday is not null  and tbUserInfo.UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum<>'600' ) ";
            }

            // Corporate certificate rows are loaded unfiltered, with every column.
            string cxjlsql = "select * from tbCorpCertInfo ";

            // 其他技术人员 tbUserInfo1
            // 执业资格 tbUserInfo2
            // 企业证书 tbCorpCertInfo
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                // strErrMsg already holds the message from InitConnection, and returning here,
                // before the try, means the finally cleanup does not run.
                return null;
            }

            try
            {
                command = m_UserInfo.CreateCommand();
                myDataSet = new DataSet();
                da = m_UserInfo.CreateDataAdapter(command);
                // {0} becomes today's date as yyyy-MM-dd, which the SQL compares as a string
                // literal with the engagement dates, and {1} becomes the current year as an
                // integer. One adapter is reused, with only its command text changed before each
                // fill.
                da.SelectCommand.CommandText = String.Format(qtjsrysql, DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.Year);
                m_UserInfo.DataAdapterFill(da, myDataSet, "tbUserInfo1");
                da.SelectCommand.CommandText = String.Format(zyzgsql, DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.Year);
                m_UserInfo.DataAdapterFill(da, myDataSet, "tbUserInfo2");

                // The SQL status values are replaced by age-based ones. IsRetire becomes 1 for sex
                // code 1 with age above 55, or sex code 0 with age above 60, and 0 otherwise. For
                // example, sex 1 at age 56 gives 1 and 是, while sex 0 at age 56 gives 0 and 否. A
                // null age leaves 0.
                foreach (DataRow r in myDataSet.Tables["tbUserInfo2"].Rows)
                {
                    r["IsRetire"] = 0;
                    if (r["age"] != DBNull.Value)
                    {
                        // int.Parse throws on age text that is not an integer, and the catch below
                        // turns that into a null result.
                        if (r["sex"].ToString() == "1" && int.Parse(r["age"].ToString()) > 55)
                            r["IsRetire"] = 1;
                        else if (r["sex"].ToString() == "0" && int.Parse(r["age"].ToString()) > 60)
                            r["IsRetire"] = 1;
                    }
                    r["IsEDate"] = r["IsRetire"].ToString() == "0" ? "否" : "是";
                }

                // The call gets the shared adapter and the DataSet by ref while the connection is
                // still open.
                ReadAptitudeProjectEquipAwardInfoDataSet_CheckAptitude(da, ref myDataSet);

                // IsSelected is added without a default value, so each row holds null rather than
                // false. The column is added before the duplication loop so that the copies carry
                // it as well.
                myDataSet.Tables["tbUserInfo1"].Columns.Add("IsSelected", typeof(bool));
                myDataSet.Tables["tbUserInfo2"].Columns.Add("IsSelected", typeof(bool));

                DataRow row = null;
                // The loop walks backward because each insert at i pushes the current row to a
                // higher index, so inserted rows are never visited again.
                for (int i = myDataSet.Tables["tbUserInfo1"].Rows.Count - 1; i >= 0; i--)
                {
                    // ToString on DBNull gives an empty string, so a null speciality and an empty
                    // one both skip the copy.
                    if (myDataSet.Tables["tbUserInfo1"].Rows[i]["SpecialityName2"].ToString() != "")
                    {
                        row = myDataSet.Tables["tbUserInfo1"].NewRow();
                        
                        foreach (DataColumn col in myDataSet.Tables["tbUserInfo1"].Columns)
                        {
                            row[col] = myDataSet.Tables["tbUserInfo1"].Rows[i][col];
                        }
                        // The copy takes every column, then SpecialityName2 as its SpecialityName.
                        // Inserting it at i moves the source row to i+1, so Rows[i] refers to the
                        // copy from here on.
                        row["SpecialityName"] = myDataSet.Tables["tbUserInfo1"].Rows[i]["SpecialityName2"];

                        myDataSet.Tables["tbUserInfo1"].Rows.InsertAt(row, i);
                    }

                    // This test and the copy below read Rows[i], which is the SpecialityName2 copy
                    // when one was inserted. That copy holds the same SpecialityName3 as the
                    // source, so the test result does not change. For example, a row with
                    // specialities A, B and C ends as three rows in the order C, B, A.
                    if (myDataSet.Tables["tbUserInfo1"].Rows[i]["SpecialityName3"].ToString() != "")
                    {
                        row = myDataSet.Tables["tbUserInfo1"].NewRow();

                        foreach (DataColumn col in myDataSet.Tables["tbUserInfo1"].Columns)
                        {
                            row[col] = myDataSet.Tables["tbUserInfo1"].Rows[i][col];
                        }
                        row["SpecialityName"] = myDataSet.Tables["tbUserInfo1"].Rows[i]["SpecialityName3"];

                        myDataSet.Tables["tbUserInfo1"].Rows.InsertAt(row, i);
                    }
                }

                
                // These rows are loaded last, after the duplication, using the same adapter.
                da.SelectCommand.CommandText = cxjlsql;
                m_UserInfo.DataAdapterFill(da, myDataSet, "tbCorpCertInfo");

                // The finally block runs before the caller receives this reference.
                return myDataSet;
            }
            catch (Exception ex)
            {
                // Any failure inside the try, including a fill or parse error, returns null with
                // the exception message.
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                // This runs after either return inside the try. It disposes the command, passes
                // the adapter to CloseDbDataAdapter and closes the connection opened by
                // InitConnection. Clearing the locals does not change the value already chosen for
                // return.
                if (myDataSet != null) myDataSet.Dispose();
                if (command != null) command.Dispose();
                command = null;
                myDataSet = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }
    }
}
