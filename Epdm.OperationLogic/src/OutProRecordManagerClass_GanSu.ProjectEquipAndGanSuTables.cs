/*
 * Loads project, equipment and personnel rows into DataTables for selection lists, each table
 * getting an extra boolean IsSelected column after it is filled. The public methods share one
 * pattern: open the connection through m_UserInfo, create a command and an adapter, fill a table,
 * then release the adapter and connection in finally. Failures come back as a null table plus a
 * message in strErrMsg. The SQL is picked by m_UserInfo.DataType: a default text, an Access
 * rewrite with parenthesised joins, Mid and IIf, and a SQLite rewrite with strftime and substr.
 * The private dataset reader instead reuses the caller's adapter and swaps CommandText between two
 * fills.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Epdm.OperationLogic
{
    public partial class OutProRecordManagerClass_GanSu
    {

        /// <summary>
        /// Fills two tables into ds through the caller's adapter. "tbOp" gets projects whose
        /// ProvinceNum is '027' or whose OpName matches the LIKE pattern, and "tbEquipInfo" gets
        /// every equipment row with no filter. It never opens or closes a connection, so the
        /// connection and the adapter's lifetime stay with the caller. ds is only filled and never
        /// replaced, so the ref changes nothing for the caller.
        /// </summary>
        private void ReadProjectEquipInfoDataSet(BelralinDataAdapter da, ref System.Data.DataSet ds)
        {
            // The inner join on tbOpInfoDetail drops projects that have no detail row and repeats
            // a project once per detail row. The dictionaries are left-joined, so a missing lookup
            // only yields a null name. BEDate is the same constant text on every row, and CrDate
            // desc puts the newest projects first.
            string sql = @" select tbOp.optypenum,tbOp.OpNum,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName,tbOp.OpSize,tbOp.JOBALWAYSTIME as sResult, tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM,tbCityDic.CityName,tbStateDic.StateName as ProvinceName, TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM,TBBARGAIN.BargainName,tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName,'95-99' as BEDate From tbOp tbOp left join tbOpTypeDic tbOpTypeDic on tbOp.OpTypeNum = tbOpTypeDic.OpTypeNum left join tbStateDic on tbOp.ProvinceNum = tbStateDic.StateNum left join tbCityDic on tbOp.CityNum = tbCityDic.CityNum inner join tbOpInfoDetail tbOpInfoDetail on tbOp.Opnum = tbOpInfoDetail.opnum left join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM left join TBBARGAIN TBBARGAIN on tbOp.BARGAINnum = TBBARGAIN.BARGAINnum where tbOp.ProvinceNum = '027' or tbOp.OpName like '%甘肃%' order by tbOp.CrDate desc";
            string sql2 = @"select EQUIPNUM, EQUIPNAME, SPEC,EQUIPCOUNT, PERFORM, MEMO from tbEquipInfo ";

            //Access数据库
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                // Access needs nested parentheses around chained joins and, through OLE DB, uses % as
                // the LIKE wildcard. This version has no province or city joins, so CityName and
                // ProvinceName are absent from the Access result.
                sql = " select tbOp.optypenum,tbOp.OpNum,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName,tbOp.OpSize,tbOp.JOBALWAYSTIME as sResult, tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM, TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM,TBBARGAIN.BargainName,tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName,'95-99' as BEDate" +
                   @" From ((((tbOp" +
                   @" left join tbOpTypeDic tbOpTypeDic on tbOp.OpTypeNum=tbOpTypeDic.OpTypeNum)" +
                   @" inner join tbOpInfoDetail tbOpInfoDetail on tbOp.Opnum=tbOpInfoDetail.opnum)" +
                   @" left join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetail.DWORKPHASENUM=TBDESIGNWORKPHASEDIC.DWORKPHASENUM)" +
                   @" left join TBBARGAIN TBBARGAIN on tbOp.BARGAINnum=TBBARGAIN.BARGAINnum)" +
                   @" where tbOp.ProvinceNum = '027' or tbOp.OpName like '%甘肃%' order by tbOp.CrDate desc";
            }
            // One adapter runs both queries, so CommandText must be swapped before each fill. The
            // table name passed to the fill decides which DataTable in ds receives the rows.
            da.SelectCommand.CommandText = sql;
            m_UserInfo.DataAdapterFill(da, ds, "tbOp");//工程信息表
            da.SelectCommand.CommandText = sql2;
            m_UserInfo.DataAdapterFill(da, ds, "tbEquipInfo");//工程的设备信息表
            // IsSelected is added after the fills, so it is DBNull on every row until something
            // sets it. DataColumnCollection.Add throws DuplicateNameException if the column
            // already exists, so a dataset whose tables already carry IsSelected makes this step
            // fail.
            ds.Tables["tbOp"].Columns.Add("IsSelected", typeof(bool));
            ds.Tables["tbEquipInfo"].Columns.Add("IsSelected", typeof(bool));
        }

        #region 甘肃送审处理完成信息汇总
        /// <summary>
        /// 获取甘肃地区的工程人员信息
        /// </summary>
        /// <param name="IsTechUser">[IN]1：技术人员信息；2：注册执业人员信息</param>
        /// <param name="strErrMsg">[OUT]错误信息</param>
        /// <returns>获取工程的人员信息datatable</returns>
        public DataTable ReadGanSuAllUserInfoDataTable(int IsTechUser, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand Command = null;
            BelralinDataAdapter da = null;
            DataTable dtAll = null;
            // strRetire fills {0} of sql2, inside the tbRegThing subquery right after
            // RegEngineerTypeNum<>'600'. " and  2>1 " is always true there, so it adds no
            // restriction. strIscity fills {1} after the outer where clause and, being empty, adds
            // nothing. Any extra condition put in either must begin with "and" for the SQL to stay
            // valid.
            string strRetire = " and  2>1 ";
            string strIscity = "";
            
            // {0} is today's date as yyyy-MM-dd and {1} the current year. age is the current year
            // minus the birth year, so someone born 30 years before the current year gets 30
            // whatever their birthday. workyear subtracts NOWSPECIALITYBDATE directly, so that
            // column is used as a year number. A row qualifies when IsTechUser=1, or when
            // WorkThingNum is 001–003, engagement began on or before today, its end is null or
            // today or later, and a title or registration test passes. WorkThingNum '008' and null
            // WorkThingNum both fail the final <> test.
            string sql = @"select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, " +
                            @" tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum," +
                            @" tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, " +
                            @" tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, " +
                            @" ({1}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday, " +
                            @" ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE " +
                            @" from tbUserInfo tbUserInfo " +
                            @" left join tbsexdic tbsexdic on tbUserInfo.sex=tbsexdic.sexNum " +
                            @" left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum=tbTechTitleDic.TechTitleNum " +
                            @" left join tbDutyDic tbDutyDic on tbUserInfo.DutyNum=tbDutyDic.DutyNum " +
                            @" left join tbdepart tbdepart on tbUserInfo.departnum=tbdepart.departnum " +
                            @" left join TBEDULEVELDIC TBEDULEVELDIC on tbUserInfo.EDULEVELNUM=TBEDULEVELDIC.EDULEVELNUM " +
                            @" where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') " + 
                            @" and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substring(tbUserInfo.techtitlenum,3,3)='3') " + 
                            @"  or tbUserInfo.UserNum in (select UserNum from tbregthing where substring(REGENGINEERTYPENUM,3,3)='1') " +
                            @"  or substring(tbUserInfo.TechtitleNum,3,3) in ('1','2'))" +

                            @"))) " +
                            @" and tbUserInfo.WorkThingNum<>'008' " +
                            @" order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            // SQLite rewrite. strftime('%Y', birthday) gives the birth year as text, which the
            // subtraction turns into a number. substr(code,3,1) checks the third character of the
            // title and registration-type codes. For example, a title code whose third character
            // is '2' passes the last alternative.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                sql = @"select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, " +
                            @" tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum," +
                            @" tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, " +
                            @" tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, " +
                            @" ({1}-strftime('%Y',tbUserInfo.birthday))           as age,tbUserInfo.birthday, " +
                            @" ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE " +
                            @" from tbUserInfo tbUserInfo " +
                            @" left join tbsexdic tbsexdic on tbUserInfo.sex=tbsexdic.sexNum " +
                            @" left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum=tbTechTitleDic.TechTitleNum " +
                            @" left join tbDutyDic tbDutyDic on tbUserInfo.DutyNum=tbDutyDic.DutyNum " +
                            @" left join tbdepart tbdepart on tbUserInfo.departnum=tbdepart.departnum " +
                            @" left join TBEDULEVELDIC TBEDULEVELDIC on tbUserInfo.EDULEVELNUM=TBEDULEVELDIC.EDULEVELNUM " +
                            @" where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') " +
                            @" and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substr(tbUserInfo.techtitlenum,3,1)='3') " +
                            @"  or tbUserInfo.UserNum in (select UserNum from tbregthing where substr(REGENGINEERTYPENUM,3,1)='1') " +
                            @"  or substr(tbUserInfo.TechtitleNum,3,1) in ('1','2'))" +
                            @"))) " +
                            @" and tbUserInfo.WorkThingNum<>'008' " +
                            @" order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";

            }

            //人员的执业资格证信息
            string sql2 = @" select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo, " +
                            @" tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,tbRegThing.RegLevel,"+
                            @" tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME,"+
                            @" tbsexdic.sexName,tbRegEngineerTypeDic.RegEngineerTypeNum, "+
                            @" case when tbUserInfo.NowEngageEDate is null then 0 else 1 end IsRetire, " +
                            @" case when tbUserInfo.NowEngageEDate is null then '否' else '是' end IsEDate, " +
                            @" {2}-year(tbUserInfo.birthday) as age " +
                            @" from tbUserInfo tbUserInfo " +
                            @" left join  tbsexdic tbsexdic on tbsexdic.sexNum = tbUserInfo.sex" +
                            @" left join tbRegThing tbRegThing on tbRegThing.UserNum = tbUserInfo.UserNum" +
                            @" left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM"+
                            @" left join tbRegEngineerTypeDic tbRegEngineerTypeDic on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum "+
                            @" where tbUserInfo.UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum<>'600' {0}) {1}";
            // sql2 lists every registration row of each user who has at least one tbRegThing row
            // whose type is not '600'. Because tbRegThing is left-joined without that filter, such
            // a user appears once per registration row, '600' rows included. {2} is the current
            // year used for age. The SQLite variant differs only in taking the birth year with
            // strftime. The SQL-computed IsRetire and IsEDate are overwritten by the loop below.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                sql2 = @" select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo, " +
                            @" tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,tbRegThing.RegLevel,"+
                            @" tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME,"+
                            @" tbsexdic.sexName,tbRegEngineerTypeDic.RegEngineerTypeNum, "+
                            @" case when tbUserInfo.NowEngageEDate is null then 0 else 1 end IsRetire, " +
                            @" case when tbUserInfo.NowEngageEDate is null then '否' else '是' end IsEDate, " +
                            @" {2}-strftime('%Y',tbUserInfo.birthday) as age " +
                            @" from tbUserInfo tbUserInfo " +
                            @" left join  tbsexdic tbsexdic on tbsexdic.sexNum = tbUserInfo.sex" +
                            @" left join tbRegThing tbRegThing on tbRegThing.UserNum = tbUserInfo.UserNum "+
                            @" left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM"+
                            @" left join tbRegEngineerTypeDic tbRegEngineerTypeDic on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum "+
                            @" where tbUserInfo.UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum<>'600' {0}) {1}";

            }
            // The Access rewrite replaces both sql and sql2. It nests each join in parentheses and
            // uses Mid(x,3,1) for the third character. In sql2, IIf stands in for CASE and
            // IsRetire comes before RegEngineerTypeNum, so the column order differs from the other
            // variants. Code that reads by column name is unaffected.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                sql = @"select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, " +
                    @" tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum," +
                    @" tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, " +
                    @" tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, " +
                    @" ({1}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday, " +
                    @" ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE " +
                    @" from (((((tbUserInfo tbUserInfo " +
                    @" left join tbsexdic tbsexdic on tbUserInfo.sex=tbsexdic.sexNum) " +
                    @" left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum=tbTechTitleDic.TechTitleNum) " +
                    @" left join tbDutyDic tbDutyDic on tbUserInfo.DutyNum=tbDutyDic.DutyNum) " +
                    @" left join tbdepart tbdepart on tbUserInfo.departnum=tbdepart.departnum) " +
                    @" left join TBEDULEVELDIC TBEDULEVELDIC on tbUserInfo.EDULEVELNUM=TBEDULEVELDIC.EDULEVELNUM) " +
                    @" where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') " +
                    @" and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and Mid(tbUserInfo.techtitlenum,3,1)='3') " +
                    @"  or tbUserInfo.UserNum in (select UserNum from tbregthing where Mid(REGENGINEERTYPENUM,3,1)='1') " +
                    @"  or Mid(tbUserInfo.TechtitleNum,3,1) in ('1','2'))" +

                    @"))) " +
                    @" and tbUserInfo.WorkThingNum<>'008' " +
                    @" order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";

                sql2 = @" select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo, " +
                            @" tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,tbRegThing.RegLevel,"+
                            @" tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME,"+
                            @" tbsexdic.sexName, " +
                            @" IIf(tbUserInfo.NowEngageEDate is null, 0, 1) as IsRetire,tbRegEngineerTypeDic.RegEngineerTypeNum, " +
                            @" IIf(tbUserInfo.NowEngageEDate is null, '否', '是') as IsEDate, " +
                            @" {2}-year(tbUserInfo.birthday) as age " +
                            @" from ((((tbUserInfo " +
                            @" left join  tbsexdic tbsexdic on tbsexdic.sexNum = tbUserInfo.sex) " +
                            @" left join tbRegThing tbRegThing on tbRegThing.UserNum = tbUserInfo.UserNum) "+
                            @" left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM) "+
                            @" left join tbRegEngineerTypeDic tbRegEngineerTypeDic on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum) "+
                            @"  where tbUserInfo.UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum<>'600' {0}) {1}";

            }

            // If the connection can't be opened, the method returns null and strErrMsg keeps what
            // InitConnection reported. Nothing has been created yet and the try block has not
            // started, so its finally does not run.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;

            try
            {
                Command = m_UserInfo.CreateCommand();
                dtAll = new DataTable();
                da = m_UserInfo.CreateDataAdapter(Command);
                // An IsTechUser value other than 1 or 2 sets no query text before the fill. Both
                // texts pass through string.Format, so any literal brace added to the SQL must be
                // doubled or Format throws.
                if (IsTechUser == 1)
                    da.SelectCommand.CommandText = string.Format(sql, System.DateTime.Now.ToString("yyyy-MM-dd"),System.DateTime.Now.Year);
                else if (IsTechUser == 2)
                    da.SelectCommand.CommandText = string.Format(sql2,strRetire,strIscity, System.DateTime.Now.Year);
                m_UserInfo.DataAdapterFill(da, dtAll);
                //是否超龄标识，防止判断是否退休时发生年龄超长异常
                if (IsTechUser == 2)
                {
                    // For registration rows the SQL flags are replaced by an age rule. IsRetire is
                    // reset to 0 and set to 1 when sex is "1" and age is over 55, or when sex is
                    // "0" and age is over 60. So sex "1" at 56 gives 1, while sex "0" at 60 stays
                    // 0. A null age or any other sex value keeps 0. int.Parse throws on
                    // non-integer age text, and the catch turns that into a null result with the
                    // message.
                    foreach (DataRow dr in dtAll.Rows)
                    {
                        dr["IsRetire"] = 0;
                        if (dr["age"] != DBNull.Value)
                        {
                            if (dr["sex"].ToString() == "1" && int.Parse(dr["age"].ToString()) > 55)
                                dr["IsRetire"] = 1;
                            else if (dr["sex"].ToString() == "0" && int.Parse(dr["age"].ToString()) > 60)
                                dr["IsRetire"] = 1;
                        }

                        // IsEDate is derived again from the final IsRetire so the two columns
                        // agree: "0" maps to "否" and anything else to "是".
                        dr["IsEDate"] = dr["IsRetire"].ToString() == "0" ? "否" : "是";
                    }
                }
                // As in the dataset reader, IsSelected is DBNull on every row until it is set.
                dtAll.Columns.Add("IsSelected", typeof(bool)); //添加是否勾选列
                return dtAll;
            }
            catch (Exception exp)
            {
                strErrMsg = exp.Message;
                return null;
            }
            finally
            {
                // The return value is captured before this block runs, so clearing the dtAll and
                // Command locals does not change what the caller receives. The table handed back
                // is the same object Dispose is called on here.
                if (dtAll != null)
                    dtAll.Dispose();
                if (Command != null)
                    Command.Dispose();

                Command = null;
                dtAll = null;

                // The adapter and connection are released on every exit from the try, the
                // exception path included. The returned table is already filled and does not need
                // the connection afterwards.
                m_UserInfo.CloseDbDataAdapter(da);

                m_UserInfo.CloseConnection();
                da = null;
            }
        }
        #endregion

        #region 甘肃地区工程送审汇总
        /// <summary>
        /// 获取甘肃地区的工程
        /// </summary>
        /// <param name="strErrMsg">[OUT]错误信息</param>
        /// <returns>工程信息datatable</returns>
        public DataTable ReadGanSuAllOpInfoDataTable(out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand Command = null;
            BelralinDataAdapter da = null;
            System.Data.DataTable dtAll = null;
            // This query has no where clause, so every project is returned. tbOpInfoDetail is
            // left-joined, which keeps projects without a detail row but still repeats a project
            // for each detail row. TBBARGAIN is matched on BARGAINCODE rather than BARGAINnum as
            // in ReadProjectEquipInfoDataSet.
            string sql = @" select tbOp.optypenum,tbOp.OpNum,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName,tbOp.OpSize,tbOp.JOBALWAYSTIME as sResult, tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM, TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM,TBBARGAIN.BargainName,tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName,'95-99' as BEDate" +
                   @" From tbOp tbOp" +
                   @" left join tbOpTypeDic tbOpTypeDic on tbOp.OpTypeNum = tbOpTypeDic.OpTypeNum" +
                   @" left join tbOpInfoDetail tbOpInfoDetail on tbOp.Opnum = tbOpInfoDetail.opnum" +
                   @" left join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM" +
                   @" left join TBBARGAIN TBBARGAIN on tbOp.BARGAINCODE = TBBARGAIN.BARGAINCODE" +
                   @" order by tbOp.CrDate desc";

            // The Access form keeps the same left joins, nested in parentheses, and likewise has
            // no filter.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                sql = " select tbOp.optypenum,tbOp.OpNum,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName,tbOp.OpSize,tbOp.JOBALWAYSTIME as sResult, tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM, TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM,TBBARGAIN.BargainName,tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName,'95-99' as BEDate" +
                   @" From ((((tbOp" +
                   @" left join tbOpTypeDic tbOpTypeDic on tbOp.OpTypeNum=tbOpTypeDic.OpTypeNum)" +
                   @" left join tbOpInfoDetail tbOpInfoDetail on tbOp.Opnum=tbOpInfoDetail.opnum)" +
                   @" left join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetail.DWORKPHASENUM=TBDESIGNWORKPHASEDIC.DWORKPHASENUM)" +
                   @" left join TBBARGAIN TBBARGAIN on tbOp.BARGAINCODE=TBBARGAIN.BARGAINCODE)" +
                   @" order by tbOp.CrDate desc";
            }

            // Same lifecycle as ReadGanSuAllUserInfoDataTable. The result is null with
            // InitConnection's message if the connection fails, null with the exception message if
            // the fill fails, and otherwise a filled table with the extra IsSelected column.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;

            try
            {
                Command = m_UserInfo.CreateCommand();

                dtAll = new System.Data.DataTable();
                da = m_UserInfo.CreateDataAdapter(Command);
                da.SelectCommand.CommandText = sql;
                m_UserInfo.DataAdapterFill(da, dtAll);
                dtAll.Columns.Add("IsSelected", typeof(bool)); //添加是否勾选列
                return dtAll;
            }
            catch (Exception exp)
            {
                strErrMsg = exp.Message;
                return null;
            }
            finally
            {
                if (dtAll != null)
                    dtAll.Dispose();
                if (Command != null)
                    Command.Dispose();

                Command = null;
                dtAll = null;

                // Runs after both the normal return and the catch, so the adapter is handed back
                // and the connection closed whichever way the method exits.
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }
        #endregion

    }
}
