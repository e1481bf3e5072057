/*
 * Loads, in a single call, the data for the annual-check display into one DataSet. It opens a
 * connection through m_UserInfo, runs a series of SELECT statements through one reused command and
 * adapter, and fills each result into a named table: staff, staff with registration certificates,
 * projects, company profile, registrations, foreign-company info, qualifications and trade
 * categories. Each SQLite branch replaces the default SQL text with a version that uses strftime
 * or a preformatted date string instead of year() and getdate(). After the company profile loads,
 * the code looks up the technical lead's registration and copies its short name into that profile
 * row. On any exception, the method returns null and puts the message in strErrMsg.
 */
using System;
using System.Data;

namespace Epdm.OperationLogic
{
    /// <summary>
    /// 转出备案数据处理
    /// </summary>
    public partial class OutProRecordManagerClass
    {

        /// <summary>
        /// 年度检查显示基础数据
        /// </summary>
        /// <param name="strErrMsg">错误代码</param>
        /// <returns></returns>
        public DataSet ReadBJApYearCheckBasicDataSet(out string strErrMsg)
        {
            // Set to empty first so that on success the caller receives "" rather than an
            // unassigned value; on failure it is replaced by the connection or exception message.
            strErrMsg = "";
            // These start as null so the finally block can tell which resources were actually
            // created before an exception.
            BelralinCommand dbCommand = null;
            BelralinDataAdapter dbAdapter = null;
            DataSet dataSet = null;

            // Lists every user with IsBackUp>=1. Left joins to the sex, title, duty, department
            // and education dictionaries keep users whose codes have no dictionary match; those
            // name columns are then null. {0} is filled with the current year at the first fill,
            // so age is that year minus the birth year. For example, a birth year 30 below the
            // current year gives 30. workyear treats NOWSPECIALITYBDATE as a start year and
            // subtracts it in the same way.
            string strSQL_tbUserInfo1 = "select tbUserInfo.NationNum,tbUserInfo.NATIVEPLACE,tbUserInfo.NOWSPECIALITYBDATE,tbUserInfo.IdTypeNum,tbUserInfo.Picture,tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({0}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday, ({0}-tbUserInfo.NOWSPECIALITYBDATE) as workyear  from tbUserInfo tbUserInfo  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM  where IsBackUp>=1  order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            // SQLite has no year() function, so this copy takes the birth year with strftime('%Y',
            // ...). The rest of the text, including the {0} placeholder, is unchanged.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSQL_tbUserInfo1 = "select tbUserInfo.NationNum,tbUserInfo.NATIVEPLACE,tbUserInfo.NOWSPECIALITYBDATE,tbUserInfo.IdTypeNum,tbUserInfo.Picture,tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({0}-strftime('%Y',tbUserInfo.birthday))           as age,tbUserInfo.birthday, ({0}-tbUserInfo.NOWSPECIALITYBDATE) as workyear  from tbUserInfo tbUserInfo  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM  where IsBackUp>=1  order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";

            }
            //技术人员（注册类证书）
            string strSQL_UserInfo2 = "select tbUserInfo.NationNum,tbUserInfo.NATIVEPLACE,tbUserInfo.NOWSPECIALITYBDATE,tbUserInfo.IdTypeNum,tbUserInfo.Picture,tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({0}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday, ({0}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbRegThing.RegEngineerTypeNum,tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeShortName  from tbUserInfo tbUserInfo  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM  left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum  left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum  where IsBackUp>=1 and tbUserInfo.UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum<>'600') and (tbRegThing.IsDownRegUser=1 or tbRegThing.RegEngineerTypeNum in ('231','232','211','221')) order by tbUserInfo.UserNum,tbRegThing.RegEngineerTypeNum ";

            // Like the first staff query, with the registration columns added. The left join to
            // tbRegThing produces one row per registration row that passes the WHERE filter, so a
            // user with two qualifying registrations appears twice. Ordering by UserNum, then
            // type, keeps those rows together. A user is included only when some registration has
            // a type other than '600' and the joined row has IsDownRegUser=1 or a type in the
            // listed codes.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSQL_UserInfo2 = "select tbUserInfo.NationNum,tbUserInfo.NATIVEPLACE,tbUserInfo.NOWSPECIALITYBDATE,tbUserInfo.IdTypeNum,tbUserInfo.Picture,tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({0}-strftime('%Y',tbUserInfo.birthday))           as age,tbUserInfo.birthday, ({0}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbRegThing.RegEngineerTypeNum,tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegEngineerTypeDic.RegEngineerTypeName, tbRegEngineerTypeDic.RegEngineerTypeShortName  from tbUserInfo tbUserInfo  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM  left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum  left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum  where IsBackUp>=1 and tbUserInfo.UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum<>'600') and (tbRegThing.IsDownRegUser=1 or tbRegThing.RegEngineerTypeNum in ('231','232','211','221')) order by tbUserInfo.UserNum,tbRegThing.RegEngineerTypeNum ";

            }

            //资质信息表
            string strSQL_tbCorpCertInfo = "select tbCorpCertInfo.*,tbCertTypeDic.CertTypeName,tbCertTitleLevelDic.TitleLevelName, (select TradeName from tbCertListInfo where CertNum=tbCorpCertInfo.CertNum and IsPriTrade=1) as TradeName from tbCorpCertInfo tbCorpCertInfo left join tbCertTypeDic       on tbCertTypeDic.CertTypeNum     = tbCorpCertInfo.CertTypeNum left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel= tbCorpCertInfo.TitleLevel where tbCorpCertInfo.CERTTYPENUM in (100,200,300,801) order by tbCorpCertInfo.CertTypeNum";

            //行业类别表
            string strSQL_tbCertListInfo = "select tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName from tbCertListInfo tbCertListInfo inner join tbCorpCertInfo on tbCertListInfo.CertNum=tbCorpCertInfo.CertNum left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum          = tbCertListInfo.TradeTypeNum left join tbTradeTypeBoundDic on (tbTradeTypeBoundDic.TradeBoundNum   = tbCertListInfo.TradeBoundNum and tbTradeTypeBoundDic.TradeTypeNum=tbCertListInfo.TradeTypeNum) left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel       = tbCertListInfo.TitleLevelNum where tbCorpCertInfo.CERTTYPENUM in (100,200,300,801) order by tbCertListInfo.IsPriTrade desc";

            //企业基本信息表
            string strSQL_tbCorpBasicInfo = "select A.*, B.EconTypeName,C.PrincipalUnitName,A.TechMan as ChiefMan,t1.LearnSpeciality as ChiefLearnSpec,'' as ChiefQualification,(year(getdate())-t1.NOWSPECIALITYBDATE) as ChiefWorkYear,t4.TechTitleName as ChiefTechTitle,t5.EDULEVELNAME as ChiefEduLevel,t1.UserNum as TechManUserNum from tbCorpBasicInfo A left join tbEconTypeDic B on A.EconTypeNum=B.EconTypeNum left join tbPrincipalUnitDic C on A.PrincipalUnitNum=C.PrincipalUnitNum left join tbUserInfo t1 on A.TechMan=t1.UserName left join tbTechTitleDic t4 on t1.TechTitleNum=t4.TechTitleNum left join TBEDULEVELDIC t5 on t1.EDULEVELNUM=t5.EDULEVELNUM";
            // The default version computes the lead's work years with year(getdate()) and contains
            // no placeholder, so it is used without String.Format. A.TechMan is joined to
            // tbUserInfo by UserName, so two users with the same name would give more than one
            // profile row.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // This version uses {0} for the current year in place of year(getdate()). That is
                // why the fill below formats it only on SQLite.
                strSQL_tbCorpBasicInfo = "select A.*, B.EconTypeName,C.PrincipalUnitName,A.TechMan as ChiefMan,t1.LearnSpeciality as ChiefLearnSpec,'' as ChiefQualification,({0}-NOWSPECIALITYBDATE) as ChiefWorkYear,t4.TechTitleName as ChiefTechTitle,t5.EDULEVELNAME as ChiefEduLevel,t1.UserNum as TechManUserNum from tbCorpBasicInfo A left join tbEconTypeDic B on A.EconTypeNum=B.EconTypeNum left join tbPrincipalUnitDic C on A.PrincipalUnitNum=C.PrincipalUnitNum left join tbUserInfo t1 on A.TechMan=t1.UserName left join tbTechTitleDic t4 on t1.TechTitleNum=t4.TechTitleNum left join TBEDULEVELDIC t5 on t1.EDULEVELNUM=t5.EDULEVELNUM";
            }

            //外资企业信息表
            string strSQL_tbForeignCorpInfo = "Select * from tbForeignCorpInfo";

            //OP项目信息表
            string strSQL_tbOp = " select tbOp.optypenum,tbOp.OpNum,tbOp.OpCode,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName,tbOp.OpSize,tbOp.JOBALWAYSTIME as sResult, tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM, tbOp.BuildArea,tbOp.BuildAddress,tbOp.UserNum,tbOp.SGTSerialNum,tbOp.SGTRecordNum,tbOpInfoDetail.FinishInvest, TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM,tbOp.BargainName,tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName,'95-99' as BEDate  From tbOp tbOp  left join tbOpTypeDic          tbOpTypeDic          on tbOp.OpTypeNum               = tbOpTypeDic.OpTypeNum  left join tbOpInfoDetail       tbOpInfoDetail       on tbOp.Opnum                   = tbOpInfoDetail.opnum  left join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM  order by tbOp.CrDate desc";

            // Registrations for one user, given by {0}, that are not type '600' and have no expiry
            // date or one not yet passed by the database's current date.
            string strSQL_tbTechMan = "select t2.REGENGINEERTYPESHORTNAME,usernum from TBREGTHING t1    left join TBREGENGINEERTYPEDIC t2 on t1.REGENGINEERTYPENUM=t2.REGENGINEERTYPENUM    where t2.REGENGINEERTYPENUM<>'600' and (AVAILABILITYDATE is NULL or AVAILABILITYDATE>=getdate()) and t1.UserNum={0}";
            //SQLite库执行方式不同，需预先对有效日期字段格式化
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // For SQLite, the date is inserted as a yyyy-MM-dd string and compared as text
                // with AVAILABILITYDATE.
                strSQL_tbTechMan = "select t2.REGENGINEERTYPESHORTNAME,usernum from TBREGTHING t1    left join TBREGENGINEERTYPEDIC t2 on t1.REGENGINEERTYPENUM=t2.REGENGINEERTYPENUM    where t2.REGENGINEERTYPENUM<>'600' and   (AVAILABILITYDATE is NULL or AVAILABILITYDATE>='{0}') ";
                // The date is formatted in first, and the UserNum clause with its own {0} is
                // appended afterwards. If it were appended before this Format call, the single
                // Format would put the date into both placeholders. Keeping the order leaves a
                // fresh {0} for the user number at the TechMan lookup.
                strSQL_tbTechMan = string.Format(strSQL_tbTechMan, DateTime.Now.ToString("yyyy-MM-dd")) + " and t1.UserNum={0}";
            }


            // Same filter as the TechMan query but with no user restriction, so it returns the
            // current registrations of all users.
            string strSQL_RegThing = "select t2.REGENGINEERTYPESHORTNAME,usernum from TBREGTHING t1    left join TBREGENGINEERTYPEDIC t2 on t1.REGENGINEERTYPENUM=t2.REGENGINEERTYPENUM    where t2.REGENGINEERTYPENUM<>'600' and   (AVAILABILITYDATE is NULL or AVAILABILITYDATE>=getdate()) ";

            //SQLite库执行方式不同，需预先对有效日期字段格式化
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSQL_RegThing = "select t2.REGENGINEERTYPESHORTNAME,usernum from TBREGTHING t1    left join TBREGENGINEERTYPEDIC t2 on t1.REGENGINEERTYPENUM=t2.REGENGINEERTYPENUM    where t2.REGENGINEERTYPENUM<>'600' and   (AVAILABILITYDATE is NULL or AVAILABILITYDATE>='{0}') ";
                // The date is fixed here once, so the command text used later needs no further
                // formatting.
                strSQL_RegThing = string.Format(strSQL_RegThing, DateTime.Now.ToString("yyyy-MM-dd"));

            }



            // A failed connection returns null before the try block, so the finally cleanup does
            // not run. strErrMsg then holds whatever InitConnection reported.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                // One command and one adapter serve every query. Each fill below first replaces
                // SelectCommand.CommandText and then fills a new table name into the same DataSet.
                dbCommand = m_UserInfo.CreateCommand();
                dataSet = new DataSet();
                dbAdapter = m_UserInfo.CreateDataAdapter(dbCommand);
                //技术人员
                dbAdapter.SelectCommand.CommandText = String.Format(strSQL_tbUserInfo1, DateTime.Now.Year);
                // The second argument to DataAdapterFill is the DataSet, and the third is the
                // table name that later code uses to find the result.
                m_UserInfo.DataAdapterFill(dbAdapter, dataSet, "tbUserInfo1");
                //技术人员（注册类证书）
                dbAdapter.SelectCommand.CommandText = String.Format(strSQL_UserInfo2, DateTime.Now.Year);
                m_UserInfo.DataAdapterFill(dbAdapter, dataSet, "tbUserInfo2");
                //增加列
                dataSet.Tables["tbUserInfo1"].Columns.Add("IsSelected", typeof(bool));
                dataSet.Tables["tbUserInfo2"].Columns.Add("IsSelected", typeof(bool));
                //OP项目信息表
                dbAdapter.SelectCommand.CommandText = strSQL_tbOp;
                // The project query has no placeholders and is the same for both database types.
                // BEDate is a constant text column in every row, and JOBALWAYSTIME is returned
                // under the name sResult.
                m_UserInfo.DataAdapterFill(dbAdapter, dataSet, "tbOp");
                dataSet.Tables["tbOp"].Columns.Add("IsSelected", typeof(bool));
                //企业基本信息表
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                    dbAdapter.SelectCommand.CommandText = String.Format(strSQL_tbCorpBasicInfo, DateTime.Now.Year);
                else
                    dbAdapter.SelectCommand.CommandText = strSQL_tbCorpBasicInfo;
                // The company profile has to be loaded before the TechMan lookup below, because
                // that lookup reads its first row.
                m_UserInfo.DataAdapterFill(dbAdapter, dataSet, "tbCorpBasicInfo");
                dbAdapter.SelectCommand.CommandText = strSQL_RegThing;
                // tbRegThing is loaded whether or not a technical lead is found.
                m_UserInfo.DataAdapterFill(dbAdapter, dataSet, "tbRegThing");

                // Only the first tbCorpBasicInfo row is read, so the company profile is taken as a
                // single record. An empty table skips this step and the other tables are still
                // loaded. TechManUserNum is DBNull when TechMan matches no tbUserInfo.UserName
                // through the left join, and then ChiefQualification keeps the empty string from
                // the query.
                if (dataSet.Tables["tbCorpBasicInfo"].Rows.Count > 0 && dataSet.Tables["tbCorpBasicInfo"].Rows[0]["TechManUserNum"] != System.DBNull.Value)
                {
                    // String.Format turns the TechManUserNum value into text inside the
                    // UserNum={0} clause. On SQLite, this fills the placeholder that was appended
                    // earlier.
                    dbAdapter.SelectCommand.CommandText = String.Format(strSQL_tbTechMan, dataSet.Tables["tbCorpBasicInfo"].Rows[0]["TechManUserNum"]);
                    // tbRegThing2 exists in the result only when this branch runs. When the
                    // profile is empty or TechManUserNum is DBNull, the DataSet has no table by
                    // that name.
                    m_UserInfo.DataAdapterFill(dbAdapter, dataSet, "tbRegThing2");
                    // With no current registrations for the lead, ChiefQualification stays as the
                    // empty string from the profile query.
                    if (dataSet.Tables["tbRegThing2"].Rows.Count > 0)
                    {
                        dataSet.Tables["tbCorpBasicInfo"].Rows[0].BeginEdit();
                        // Only the first returned registration's short name is copied. The query
                        // has no ORDER BY, so when the lead has several registrations, the
                        // database decides which one comes first.
                        dataSet.Tables["tbCorpBasicInfo"].Rows[0]["ChiefQualification"] = dataSet.Tables["tbRegThing2"].Rows[0]["REGENGINEERTYPESHORTNAME"].ToString();
                        dataSet.Tables["tbCorpBasicInfo"].Rows[0].EndEdit();
                    }
                }

                //外资企业信息表
                dbAdapter.SelectCommand.CommandText = strSQL_tbForeignCorpInfo;
                // The foreign-company table is loaded unfiltered, with every column.
                m_UserInfo.DataAdapterFill(dbAdapter, dataSet, "tbForeignCorpInfo");
                //资质信息表
                dbAdapter.SelectCommand.CommandText = strSQL_tbCorpCertInfo;
                // Only certificates of types 100, 200, 300 and 801 are loaded. TradeName comes
                // from the certificate's tbCertListInfo row with IsPriTrade=1.
                m_UserInfo.DataAdapterFill(dbAdapter, dataSet, "tbCorpCertInfo");
                // Unlike the other selection columns, this one is Int32 rather than bool, and it
                // also starts as DBNull in every row.
                dataSet.Tables["tbCorpCertInfo"].Columns.Add("IsSelected", typeof(Int32));
                //行业类别表
                dbAdapter.SelectCommand.CommandText = strSQL_tbCertListInfo;
                // The trade-category query inner-joins tbCorpCertInfo with the same type filter,
                // so it holds only rows for the certificates loaded just above. Primary trades,
                // with IsPriTrade in descending order, come first.
                m_UserInfo.DataAdapterFill(dbAdapter, dataSet, "tbCertListInfo");
                return dataSet;
            }
            catch (Exception err)
            {
                // Any failure in any fill ends the method here. Tables filled before the failure
                // are not returned, and the caller only gets null plus the message.
                strErrMsg = err.Message;
                return null;
            }
            finally
            {
                if (dataSet != null) dataSet.Dispose();
                if (dbCommand != null) dbCommand.Dispose();
                dbCommand = null;
                dataSet = null;
                // Whether the method returns data or null from the catch, the command is disposed,
                // the adapter released and the connection closed here.
                m_UserInfo.CloseDbDataAdapter(dbAdapter);
                m_UserInfo.CloseConnection();
                dbAdapter = null;
            }
        }

    }
}
