/*
 * Builds SQL text that differs by database dialect and fills DataTables with a project list and
 * with staff lists for qualification work. Each method first picks a statement from the
 * qualification kind code, then swaps in a dialect copy based on m_UserInfo.DataType. It then
 * opens the connection through m_UserInfo, creates a command and adapter, fills a table, adds an
 * IsSelected column and closes the adapter and connection in finally. Failures come back as a null
 * table with the exception text in strErrMsg, not as a thrown exception. The staff reader also
 * recomputes a retirement flag from sex and age. For technical leads, it turns each extra
 * speciality into its own row.
 */
using System;
using System.Data;
using System.Web;
using System.Runtime.Remoting;

namespace Epdm.OperationLogic
{
	/// <summary>
	/// 处理项目资质相关业务逻辑
	/// </summary>
	public partial class AptitudeManagerClass
	{

		/// <summary>
        /// 获取项目信息列表
		/// </summary>
        public DataTable ReadAptitudeAllTopInfoDataTable(string strAptitudeKindNum, out string strErrMsg)
        {
            // Cleared first so a successful call returns an empty message; text is only put here
            // by InitConnection or by the catch block.
            strErrMsg = "";
            // Declared outside the try so the finally block can release whichever of them were
            // created before a failure.
            BelralinCommand oBelralinCommand = null;
            BelralinDataAdapter oAdapter = null;
            DataTable oDataTable = null;
            // The default query returns one row per joined tbOp project, newest CrDate first.
            // Names come from the type, phase, contract, province, city, group and user
            // dictionaries through left joins, so a project with no match still appears, with
            // nulls in those columns. OpSize is split into OpSize1, its first 60 characters, and
            // OpSize2, from character 61 for up to 3000; a 100-character value yields characters
            // 1–60 and 61–100. BEDate is the fixed text '95-99' on every row, and JOBALWAYSTIME is
            // returned twice, once as sResult.
            string strSQL = " select  tbOp.CityNum,tbOp.KcSjCompany,tbOp.KcSjCompanyCertLevel,tbOp.BuilderContactPerson,tbOp.BuilderMobilePhone,tbOp.BuilderPhone,tbOp.OpCode,tbOp.optypenum,tbOp.OpNum,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName,tbOp.OpSize,tbOp.JOBALWAYSTIME as sResult, tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM, TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM,TBBARGAIN.BargainName,tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName,'95-99' as BEDate,tbOp.BuildAddress, tbOp.ProvinceNum,tbStateDic.StateName as ProvinceName,tbOp.ZJBSerialNumber ,tbOp.SGTSerialNum,tbOp.SGTRecordNum,TBOP.PRIUSERNUM,tbuserinfo1.UserName as PriUserName,TBOP.USERNUM,TBUSERINFO1.USERNAME,tbOp.BargainNum ,tbOp.OpWorkNum,tbOp.JOBALWAYSTIME,TBBARGAIN.ProjectPlaceNum,TBOP.OPMEMO, TBOP.CRDATE,tbOp.IsForeign,tbOp.PrjGroupID,tbOp.IsSelect,tbOp.IsBackup, SubStr(TBOP.OPSIZE,1,60) as OpSize1,SubStr(TBOP.OPSIZE,61,3000) as OpSize2,tbStateDic.StateName,tbCityDic.CityName,tbPrjGroupDic.Name as PrjGroupName " +
                               " From tbOp tbOp " +
                               " left join tbOpTypeDic          tbOpTypeDic          on tbOp.OpTypeNum               = tbOpTypeDic.OpTypeNum " +
                               " left join tbOpInfoDetail       tbOpInfoDetail       on tbOp.Opnum                   = tbOpInfoDetail.opnum " +
                               " left join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM " +
                               " left join TBBARGAIN            TBBARGAIN            on tbOp.BARGAINCODE             = TBBARGAIN.BARGAINCODE " +
                               " left  join tbStateDic          tbStateDic          on tbOp.ProvinceNum               = tbStateDic.StateNum " +
                               " left join tbCityDic  on  tbOp.CityNum = tbCityDic.CityNum " +
						       " left join tbPrjGroupDic  on  tbPrjGroupDic.ID = tbOp.PrjGroupID " +
                               " LEFT JOIN TBUSERINFO    TBUSERINFO1   ON  TBOP.USERNUM     = TBUSERINFO1.USERNUM " +
                               " order by tbOp.CrDate desc";

            // For kind "004" the whole statement is replaced by a query over YTH_Project. It
            // returns all of that table's columns, two dictionary names and a constant bSelFlag of
            // 0; the tbOp query is not used at all for this kind.
            if (strAptitudeKindNum == "004") //英通货
            {
                strSQL = "SELECT 0 as bSelFlag,YTH_Project.*, YTH_ConsStyleDic.ConsStyleName,YTH_ProjectStyleDic.ProContractStyleName " +
                         "FROM " +
                             "YTH_Project YTH_Project " +
                             "LEFT JOIN YTH_ConsStyleDic    YTH_ConsStyleDic    ON  YTH_Project.ConsStyleNUM        = YTH_ConsStyleDic.ConsStyleNUM " +
                             "LEFT JOIN YTH_ProjectStyleDic YTH_ProjectStyleDic ON  YTH_Project.ProContractStyleNUM = YTH_ProjectStyleDic.ProContractStyleNUM ";
                            
            }

            // This branch runs after the kind check and reassigns strSQL outright, which would
            // discard the "004" choice made above; that is why the kind test is repeated inside
            // it.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                // Access requires each additional join to be wrapped in nested parentheses, so the
                // four joins are nested here. This variant stops at the BEDate column and has no
                // province, city, group or user joins, so those columns exist only for the other
                // database types.
                strSQL = " select tbOp.CityNum,tbOp.KcSjCompany,tbOp.KcSjCompanyCertLevel,tbOp.BuilderContactPerson,tbOp.BuilderMobilePhone,tbOp.BuilderPhone,tbOp.ZJBSerialNumber,tbOp.OpCode,tbOp.optypenum,tbOp.OpNum,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName,tbOp.OpSize,tbOp.JOBALWAYSTIME as sResult, tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM, TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM,TBBARGAIN.BargainName,tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName,'95-99' as BEDate  " +
                         " From ((((tbOp " +
                         "   left join tbOpTypeDic          tbOpTypeDic          on tbOp.OpTypeNum               = tbOpTypeDic.OpTypeNum) " +
                         "  left join tbOpInfoDetail       tbOpInfoDetail       on tbOp.Opnum                   = tbOpInfoDetail.opnum) " +
                         "  left join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM) " +
                         "  left join TBBARGAIN            TBBARGAIN            on tbOp.BARGAINCODE             = TBBARGAIN.BARGAINCODE) " +
                         "  order by tbOp.CrDate desc";

                if (strAptitudeKindNum == "004") //英通货
                {
                    // Same YTH_Project query as the non-Access one, with its two joins
                    // parenthesized in the Access style.
                    strSQL = "SELECT 0 as bSelFlag,YTH_Project.*, YTH_ConsStyleDic.ConsStyleName,YTH_ProjectStyleDic.ProContractStyleName " +
                         "FROM " +
                             "((YTH_Project " +
                             " LEFT JOIN YTH_ConsStyleDic    YTH_ConsStyleDic    ON  YTH_Project.ConsStyleNUM        = YTH_ConsStyleDic.ConsStyleNUM)" +
                             " LEFT JOIN YTH_ProjectStyleDic YTH_ProjectStyleDic ON  YTH_Project.ProContractStyleNUM = YTH_ProjectStyleDic.ProContractStyleNUM) ";
                }
            }

            // Opened before the try, so on failure nothing has been created and no cleanup runs;
            // strErrMsg then holds whatever InitConnection wrote to it.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;

            try
            {
                // Command and adapter are obtained from m_UserInfo so they belong to the
                // connection it just opened.
                oBelralinCommand = m_UserInfo.CreateCommand();
                oDataTable = new DataTable();
                oAdapter = m_UserInfo.CreateDataAdapter(oBelralinCommand);

                // The whole statement is placed on the adapter's select command; no parameters are
                // used, since every value is already literal text.
                oAdapter.SelectCommand.CommandText = strSQL;
                m_UserInfo.DataAdapterFill(oAdapter, oDataTable);

                // Added after the fill, so this column does not come from the database and holds
                // DBNull on every row until a caller sets it.
                oDataTable.Columns.Add("IsSelected", typeof(bool));

                return oDataTable;
            }
            catch (Exception err)
            {
                // Any exception from command creation, the fill or the column add becomes a null
                // result carrying the exception message, so callers check for null instead of
                // catching.
                strErrMsg = err.Message;
                return null;
            }
            finally
            {
                if (oDataTable != null) oDataTable.Dispose();
                if (oBelralinCommand != null) oBelralinCommand.Dispose();
                
                oBelralinCommand = null;
                oDataTable = null;

                // Runs on every exit from the try, both the normal return and the catch path, so
                // the connection opened by InitConnection is closed after each call.
                m_UserInfo.CloseDbDataAdapter(oAdapter);
                m_UserInfo.CloseConnection();

                oAdapter = null;
            }

	    }

        /// <summary>
        /// 获取人员信息列表
        /// </summary>
        public DataTable ReadAptitudeAllUserInfoDataTable(string strAptitudeKindNum, int IsTechUser, out string strErrMsg)
        {
            // Cleared first so a successful call leaves an empty message.
            strErrMsg = "";
            BelralinCommand oBelralinCommand = null;
            BelralinDataAdapter oAdapter = null;
            DataTable oDataTable = null;
            // strKind becomes the flag condition on tbRegEngineerTypeDic in strSql2, and strWhere
            // an extra filter on the joined tbRegThing rows. Both stay empty unless the kind is
            // one of the five handled below.
            string strKind = "";

            string strWhere = "";

            // strWhere2 and strWhere3 feed strSql3 only: the first limits the subquery that
            // chooses users, the second limits which registration rows are joined to them. They
            // default to the codes '201','231','232' and change only for kind "004".
            string strWhere2 = " and RegEngineerTypeNum in ('201','231','232')";
            string strWhere3 = " and tbRegThing.RegEngineerTypeNum in ('201','231','232')";

            //根据项目资质类型获取判断条件
            if (strAptitudeKindNum == "001" || strAptitudeKindNum == "005")
            {
                // Kinds "001" and "005" share the kancha flag. In every branch, strKind names a
                // flag column of tbRegEngineerTypeDic and strWhere repeats that flag as a
                // subquery, so the user filter and the joined registrations use the same set of
                // types.
                strKind = " kancha=1";
                strWhere += " and tbRegThing.RegEngineerTypeNum in(select RegEngineerTypeNum from tbRegEngineerTypeDic where kancha=1)";
            }
            else if (strAptitudeKindNum == "002")
            {
                // Kind "002" selects registration types flagged zonghe.
                strKind = " zonghe=1 ";
                strWhere += " and tbRegThing.RegEngineerTypeNum in(select RegEngineerTypeNum from tbRegEngineerTypeDic where zonghe=1) ";
            }
            else if (strAptitudeKindNum == "003")
            {
                // Kind "003" selects registration types flagged feizonghe.
                strKind = " feizonghe=1 ";
                strWhere += " and tbRegThing.RegEngineerTypeNum  in(select RegEngineerTypeNum from tbRegEngineerTypeDic where feizonghe=1) ";
            }
            else if (strAptitudeKindNum == "004")//英通货增加
            {
                // Kind "004" selects types flagged yth and is the only kind that also changes the
                // strSql3 filters.
                strKind = " yth=1 ";
                strWhere += " and tbRegThing.RegEngineerTypeNum in(select RegEngineerTypeNum from tbRegEngineerTypeDic where yth=1)";

                // Both strSql3 filters switch together to the codes '531','532','533', so the user
                // subquery and the joined rows keep using one code set.
                strWhere2 = " and RegEngineerTypeNum     in ('531','532','533') ";
                strWhere3 = " and tbRegThing.RegEngineerTypeNum in ('531','532','533')";
            }

            //获取技术负责人
            string strSql1 = "select tbUserInfo.IDTypeNum, " +
                "tbUserInfo.Birthday," +
                "tbUserInfo.UserNum," +
                "tbUserInfo.UserName," +
                "tbUserInfo.IsTechUser," +
                "tbUserInfo.SpecialityName," +
                "tbUserInfo.SpecialityName2," +
                "tbUserInfo.SpecialityName3, " +
                "tbUserInfo.finishschool," +
                "tbUserInfo.GraduateDate," +
                "tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo, " +
                "tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname," +
                " tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName," +
                "tbTechTitleDic.TechTitleName,tbTechTitleDic.TechTitleLevel,tbUserInfo.IsTechUser, " +
				"({1}-year(tbUserInfo.birthday))           as age," +
                "0 as IsRetire, " +
                "({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear " +
                " from tbUserInfo tbUserInfo " +
                " left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum " +
                " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum " +
                " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum " +
                " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum " +
                " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM " +

                // 为了识别是技术负责人
	            " where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') " +
                " and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substring(tbUserInfo.techtitlenum,3,3)='3') " +
                "  or tbUserInfo.UserNum in (select UserNum from tbregthing where substring(REGENGINEERTYPENUM,3,3)='1') " +
                "  or substring(tbUserInfo.TechtitleNum,3,3) in ('1','2')))))" +
                "  and tbUserInfo.WorkThingNum<>'008' " +
                " order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";

            // strSql1 lists technical-lead candidates: anyone with IsTechUser=1, or anyone with
            // WorkThingNum '001', '002' or '003' whose current engagement qualifies. The
            // engagement must have started on or before today ({0}) and have no end date or end on
            // or after today. The person must also meet one of three tests: a title code test
            // combined with at least 10 years of current year ({1}) minus NOWSPECIALITYBDATE, a
            // registration type code test, or a title code test alone. Rows with WorkThingNum
            // '008' are excluded even when IsTechUser is 1, and dates are compared as 'yyyy-MM-dd'
            // text.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // SQLite has no year() or substring(), so this copy takes the birth year with
                // strftime('%Y', ...) and the code tests with substr, keeping the same structure
                // of conditions.
                strSql1 = "select tbUserInfo.IDTypeNum," +
                        "tbUserInfo.Birthday," +
                        "tbUserInfo.UserNum," +
                        "tbUserInfo.UserName," +
                        "tbUserInfo.IsTechUser," +
                        "tbUserInfo.SpecialityName," +
                        "tbUserInfo.SpecialityName2," +
                        "tbUserInfo.SpecialityName3, " +
                        "tbUserInfo.finishschool," +
                        "tbUserInfo.GraduateDate," +
                        "tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo, " +
                        "tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname," +
                        " tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName," +
                        "tbTechTitleDic.TechTitleName,tbTechTitleDic.TechTitleLevel, " +
                        "({1}-strftime('%Y',tbUserInfo.birthday))           as age," +
                        "0 as IsRetire, " +
                        "({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear " +
                        " from tbUserInfo tbUserInfo " +
                        " left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum " +
                        " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum " +
                        " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum " +
                        " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum " +
                        " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM " +

                // 为了识别是技术负责人

			" where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') " +
                " and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substr(tbUserInfo.techtitlenum,3,1)='3') " +
                "  or tbUserInfo.UserNum in (select UserNum from tbregthing where substr(REGENGINEERTYPENUM,3,1)='1') " +
                "  or substr(tbUserInfo.TechtitleNum,3,1) in ('1','2')))))" + 
                "  and tbUserInfo.WorkThingNum<>'008' " +
                " order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";

            }

            //获取人员列表
            string strSql2 = " select tbUserInfo.IDTypeNum,tbUserInfo.UserNum, tbUserInfo.EduLevelNum,tbUserInfo.TechTitleNum, tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo,  tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,tbRegThing.RegLevel,tbeduleveldic.edulevelname, tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME, tbsexdic.sexName,tbRegEngineerTypeDic.RegEngineerTypeNum, " +
                                  "case " +
                                  " when tbUserInfo.NowEngageEDate is null then 0 " +
                                  " else 1 end IsRetire, " +
                                  "case " +
                                  " when tbUserInfo.NowEngageEDate is null then '否' " +
                                  " else '是' end IsEDate, " +
                                  "{2}-year(tbUserInfo.birthday) as age, ({2}-tbUserInfo.NOWSPECIALITYBDATE) as workyear " +
                                  " from tbUserInfo tbUserInfo " +
                                  " left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex " +
                                  " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum " +
                                  " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum " +
                                  " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM " +
                                  " left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum " +
                                  " left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM" +
                                  " left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum " +
                                  " where tbUserInfo.UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum in(select RegEngineerTypeNum from tbRegEngineerTypeDic where {0})) {1}";

            // strSql2 keeps users holding at least one registration whose type has the flag named
            // by strKind ({0}). Because tbRegThing is joined, such a user yields one row per
            // registration, and strWhere ({1}) keeps only rows of flagged types. Age is the
            // current year ({2}) minus the birth year, so someone born 40 years before the current
            // year shows 40.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // SQLite copy of strSql2 that reads the birth year with strftime('%Y', ...)
                // instead of year().
                strSql2 = " select tbUserInfo.IDTypeNum,tbUserInfo.UserNum,tbUserInfo.EduLevelNum, tbUserInfo.TechTitleNum, tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo,  tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,tbRegThing.RegLevel,tbeduleveldic.edulevelname, tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME, tbsexdic.sexName,tbRegEngineerTypeDic.RegEngineerTypeNum, " +
                       "case " +
                       " when tbUserInfo.NowEngageEDate is null then 0 " +
                       " else 1 end IsRetire, " +
                       "case " +
                       " when tbUserInfo.NowEngageEDate is null then '否' " +
                       " else '是' end IsEDate, " +
                       "{2}-strftime('%Y',tbUserInfo.birthday) as age, ({2}-tbUserInfo.NOWSPECIALITYBDATE) as workyear " +
                       " from tbUserInfo tbUserInfo " +
                       " left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex " +
                       " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum " +
                       " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum " +
                       " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM " +
                       " left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum " +
                       " left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM" +
                       " left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum " +
                       " where tbUserInfo.UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum in(select RegEngineerTypeNum from tbRegEngineerTypeDic where {0})) {1}";
            }
            //获取执业人员信息列表
            string strSql3 = "select tbUserInfo.IDTypeNum,tbUserInfo.UserNum, tbUserInfo.EduLevelNum, tbUserInfo.learnspeciality,tbUserInfo.TechTitleNum, tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3,tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo,cast(tbUserInfo.UserNum*100+Cast(tbRegThing.RegEngineerTypeNum as Integer) as Integer) as iKey,{2}-year(tbUserInfo.birthday) as age, tbRegEngineerTypeDic.RegEngineerTypeName,tbRegThing.RegSealNum,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,tbRegThing.REGCERTNUM,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME,tbsexdic.sexName,tbRegEngineerTypeDic.RegEngineerTypeNum, " +
                                  "case " +
                                  " when tbUserInfo.NowEngageEDate is null then '否' " +
                                  " else '是' end IsEDate,tbUserInfo.finishschool,tbUserInfo.GraduateDate,  ({2}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,0 as IsRetire " +
                                  "  from tbUserInfo tbUserInfo " +
                                  " left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex " +
                                  " left join tbRegThing                tbRegThing                on tbUserInfo.UserNum            = tbRegThing.UserNum " +
                                  " left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM" +
                                  " left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum " +
                                  "where tbUserInfo.UserNum in(select UserNum from tbRegThing where (1=1) {0}) {1} and tbUserInfo.BIRTHDAY is not null";
            // strSql3 returns a row per registration passing strWhere3 for users who hold a
            // registration passing strWhere2 and have a birthday set. iKey packs user and
            // registration type into one integer as UserNum*100 plus the type code; UserNum 12
            // with type '231' gives 1200+231 = 1431.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // SQLite copy of strSql3 that reads the birth year with strftime('%Y', ...)
                // instead of year().
                strSql3 = "select tbUserInfo.IDTypeNum,tbUserInfo.UserNum,tbUserInfo.EduLevelNum, tbUserInfo.learnspeciality,tbUserInfo.TechTitleNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3,tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo,cast(tbUserInfo.UserNum*100+Cast(tbRegThing.RegEngineerTypeNum as Integer) as Integer) as iKey,{2}-strftime('%Y',tbUserInfo.birthday) as age, tbRegEngineerTypeDic.RegEngineerTypeName,tbRegThing.RegSealNum,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,tbRegThing.REGCERTNUM,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME,tbsexdic.sexName,tbRegEngineerTypeDic.RegEngineerTypeNum, " +
                                  "case " +
                                  " when tbUserInfo.NowEngageEDate is null then '否' " +
                                  " else '是' end IsEDate,tbUserInfo.finishschool,tbUserInfo.GraduateDate, ({2}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,0 as IsRetire " +
                                  "  from tbUserInfo tbUserInfo " +
                                  " left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex " +
                                  " left join tbRegThing                tbRegThing                on tbUserInfo.UserNum            = tbRegThing.UserNum " +
                                  " left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM" +
                                  " left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum " +
                                  "where tbUserInfo.UserNum in(select UserNum from tbRegThing where (1=1) {0}) {1} and tbUserInfo.BIRTHDAY is not null";
            }
            // Opened only after all query text is built; on failure the method returns null with
            // the message InitConnection wrote.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;

            try
            {
                oBelralinCommand = m_UserInfo.CreateCommand();

                oDataTable = new DataTable();
                oAdapter = m_UserInfo.CreateDataAdapter(oBelralinCommand);
                // IsTechUser picks both the query and the meaning of its placeholders. Value 1
                // fills today's date and the year into strSql1; 2 fills strKind, strWhere and the
                // year into strSql2; 3 fills strWhere2, strWhere3 and the year into strSql3. For
                // any other value none of these texts is assigned.
                if (IsTechUser == 1)
                    oAdapter.SelectCommand.CommandText = string.Format(strSql1, DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.Year);
                else if (IsTechUser == 2)
                    oAdapter.SelectCommand.CommandText = string.Format(strSql2, strKind, strWhere, DateTime.Now.Year);
                else if (IsTechUser == 3)
                    oAdapter.SelectCommand.CommandText = string.Format(strSql3, strWhere2, strWhere3, DateTime.Now.Year);

                m_UserInfo.DataAdapterFill(oAdapter, oDataTable);

                foreach (DataRow dr in oDataTable.Rows)
                {
                    // The IsRetire value from SQL is overwritten on every row and becomes 1 only
                    // through the age rule below, so the NowEngageEDate test inside strSql2 does
                    // not survive.
                    dr["IsRetire"] = 0;
                    // Rows without an age, from a null birthday, keep IsRetire 0; strSql3 already
                    // drops null birthdays, so this case arises only for the other two queries.
                    if (dr["age"] != DBNull.Value)
                    {
                        // Sex code "1" over 55 or "0" over 60 counts as retired: age 56 with "1"
                        // gives 1, while 55 with "1" or 60 with "0" stays 0, and any other sex
                        // code stays 0. An age that int.Parse cannot read throws and ends in the
                        // catch with a null result.
                        if (dr["sex"].ToString() == "1" && int.Parse(dr["age"].ToString()) > 55)
                            dr["IsRetire"] = 1;
                        else if (dr["sex"].ToString() == "0" && int.Parse(dr["age"].ToString()) > 60)
                            dr["IsRetire"] = 1;
                    }
                    // Only strSql2 and strSql3 have an IsEDate column, which is why this is
                    // guarded. strSql2 rows get '是' or '否' from the recomputed IsRetire, while
                    // strSql3 rows keep the value from SQL.
                    if (IsTechUser == 2)
                        dr["IsEDate"] = dr["IsRetire"].ToString() == "0" ? "否" : "是";
                }

                // Added after the flag loop and before the split below, so the copied rows carry
                // this column too, as DBNull.
                oDataTable.Columns.Add("IsSelected", typeof(bool));

                // A person may have up to three specialities; in the lead list each extra one
                // becomes its own row with that value moved into SpecialityName.
                if (IsTechUser == 1)//如果是技术责任人 需要拆开多专业 copy多行
                {
                    DataRow dr_1 = null;

                    // Walks backwards so the copies, which are inserted at index i and push the
                    // original down, are never visited again. A row at index 5 with
                    // SpecialityName2 "B" and SpecialityName3 "C" ends as rows 5, 6 and 7 with
                    // SpecialityName "C", "B" and its original value.
                    for (int i = oDataTable.Rows.Count - 1; i >= 0; i--)
                    {
                        // ToString on a DBNull cell yields "", so a null second speciality counts
                        // as empty and no copy is made.
                        if (oDataTable.Rows[i]["SpecialityName2"].ToString() != "")
                        {
                            dr_1 = oDataTable.NewRow();

                            foreach (DataColumn dc in oDataTable.Columns)
                            {
                                // Copies every column, SpecialityName2 and SpecialityName3
                                // included, so the new row is a full duplicate until
                                // SpecialityName is replaced.
                                dr_1[dc] = oDataTable.Rows[i][dc];
                            }
                            dr_1["SpecialityName"] = oDataTable.Rows[i]["SpecialityName2"]; 
                            // After this insert Rows[i] is the new copy rather than the original,
                            // so the SpecialityName3 check below reads the copy. This works
                            // because the copy kept SpecialityName3.
                            oDataTable.Rows.InsertAt(dr_1, i);
                        }
                        if (oDataTable.Rows[i]["SpecialityName3"].ToString() != "")
                        {
                            dr_1 = oDataTable.NewRow();

                            foreach (DataColumn dc in oDataTable.Columns)
                            {
                                dr_1[dc] = oDataTable.Rows[i][dc];
                            }
                            dr_1["SpecialityName"] = oDataTable.Rows[i]["SpecialityName3"]; 
                            // The third-speciality copy lands in front of the second-speciality
                            // copy, giving the order third, second, original.
                            oDataTable.Rows.InsertAt(dr_1, i);
                        }
                    }
                }

                return oDataTable;
            }
            catch (Exception err)
            {
                // Any exception in building, filling or post-processing becomes a null result with
                // the exception text, matching the project reader's contract.
                strErrMsg = err.Message;
                return null;
            }
            finally
            {
                if (oDataTable != null) oDataTable.Dispose();
                if (oBelralinCommand != null) oBelralinCommand.Dispose();

                oBelralinCommand = null;
                oDataTable = null;

                // Closes the adapter and the connection on both the normal return and the catch
                // path, so each call leaves the shared connection closed.
                m_UserInfo.CloseDbDataAdapter(oAdapter);
                m_UserInfo.CloseConnection();

                oAdapter = null;
            }
        }
	}
}
