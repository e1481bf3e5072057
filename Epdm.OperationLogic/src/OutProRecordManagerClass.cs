/*
 * Reads reporting and personnel data from the database into DataSets for callers, with one
 * existence check on top. Each public method follows the same pattern. It validates any numeric
 * argument with IsSafeNumberValue, then opens the connection through m_UserInfo. Next it runs
 * several SELECTs through one data adapter by swapping its CommandText, and it closes the adapter
 * and connection in finally. Lookup dictionaries are loaded once into the shared
 * m_UserInfo.DidscDS and skipped when that table is already there. Failures are reported through
 * strErrMsg, with a false or null return.
 */
using System;
using System.Linq;
using System.Data;

namespace Epdm.OperationLogic
{
    public partial class OutProRecordManagerClass
    {
        /// <summary>
        /// Connection, command and adapter factory shared by every method here; it also holds the
        /// DidscDS dictionary cache that later calls reuse.
        /// </summary>
        private UserInfo m_UserInfo = null;

        public OutProRecordManagerClass()
        {
            // Every method calls InitConnection and CloseConnection on this object per call, so
            // the instance keeps no open connection between calls.
            m_UserInfo = UserInfo.CreateInstance();
        }

        /// <summary>
        /// 判断传入的编号是否为整数，防止拼接到SQL中
        /// </summary>
        private static bool IsSafeNumberValue(string strValue)
        {
            // long.TryParse with default integer styles accepts an optional sign and surrounding
            // whitespace. So "12" and "-5" pass, while "12a", "", null and values beyond the long
            // range fail.
            long lValue;
            return long.TryParse(strValue, out lValue);
        }

        /// <summary>
        /// 判断是否存在定期上报情况
        /// </summary>
        /// <param name="strCaseYear"></param>
        /// <returns></returns>
        public bool IsExistDingQi_AH(string strCaseYear, out string strErrMsg)
        {
            // Cleared first so callers can tell a genuine "no rows" false (empty message) from a
            // failure false (message set).
            strErrMsg = "";
            BelralinCommand dbCmd = null;
            // The year is concatenated straight into the SQL, so anything that is not an integer
            // is rejected before a query is built.
            if (!IsSafeNumberValue(strCaseYear))
            {
                strErrMsg = "参数格式不正确";
                return false;
            }
            // No quotes around the value: it has already passed the integer check and is compared
            // as a number.
            string strSql = "select count(*) from AH_DQCorpBasicInfo where CaseYear=" + strCaseYear;
            // This sits outside the try, so a failed open returns with InitConnection's own
            // message and the finally (which closes the connection) does not run.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                dbCmd = m_UserInfo.CreateCommand();
                dbCmd.CommandText = strSql;
                object iNum = dbCmd.ExecuteScalar();
                // The scalar is parsed through its text, so the provider's numeric type for
                // count(*) does not matter as long as it prints as an integer. A count of 0 gives
                // false and a count of 3 gives true.
                if (int.Parse(iNum.ToString()) > 0)
                    return true;
                return false;
            }
            catch (Exception exp)
            {
                strErrMsg = exp.Message;
                return false;
            }
            finally
            {
                // Cleanup order is command, then connection, and it runs on both the success and
                // exception paths.
                if (dbCmd != null)
                    dbCmd.Dispose();
                dbCmd = null;
                m_UserInfo.CloseConnection();
            }
        }
        /// <summary>
        /// 安徽定期上报后台需要的内容
        /// </summary>
        /// <param name="strRecordNum"></param>
        /// <returns></returns>
        public DataSet ReadAnHuiDingQiRecordDataSet(string strRecordNum, out string strErrMsg)
        {
            strErrMsg = "";
            // All six result tables land in this one DataSet under fixed names, so callers look
            // them up by table name, not by index.
            DataSet resultDS = null;
            BelralinCommand dbCmd = null;
            BelralinDataAdapter dbDa = null;
            // Every one of the six queries below concatenates strRecordNum, so this one check
            // covers all of them.
            if (!IsSafeNumberValue(strRecordNum))
            {
                strErrMsg = "参数格式不正确";
                return null;
            }
            string strSql = "Select A.*,B.EconTypeName,C.PrincipalUnitName from AH_DQCorpBasicInfo A left join tbEconTypeDic B on A.EconTypeNum=B.EconTypeNum " +
                                     " left join tbPrincipalUnitDic C on A.PrincipalUnitNum=C.PrincipalUnitNum where A.RecordNum=" + strRecordNum;
            string strSql1 = "Select A.*,C.PrincipalUnitName from AH_DQCorpBranchBasicInfo A " +
                " left join tbPrincipalUnitDic C on A.PrincipalUnitNum=C.PrincipalUnitNum where A.RecordNum=" + strRecordNum;
            string strSql2 = "select t.*,tbsexdic.sexName,tbTechTitleDic.TechTitleName from AH_DQBranchTechPeople  t   " +
                            " left join tbsexdic       tbsexdic       on t.sex         = tbsexdic.sexNum  " +
                            " left join tbTechTitleDic tbTechTitleDic on t.TechTitleNum= tbTechTitleDic.TechTitleNum   " +
                            "  where RecordNum=" + strRecordNum + " order by SortNum";
            string strSql3 = "select A.*,B.RegEngineerTypeName from AH_DQBranchRegPeople A left join tbRegEngineerTypeDic B " +
                            " on A.RegEngineerTypeNum=B.RegEngineerTypeNum where A.RecordNum= " + strRecordNum + " order by SortNum";//注册人员
            string strSql4 = "select * from AH_DQBranchProject   where RecordNum=" + strRecordNum + " order by SortNum";
            string strSql5 = "select * from AH_DQBranchEquip     where RecordNum=" + strRecordNum + " order by SortNum";

            // Opened only after every SQL string is built, so a bad record number never touches
            // the database.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                dbCmd = m_UserInfo.CreateCommand();
                dbCmd.CommandText = strSql;
                // The adapter wraps dbCmd, and later queries only replace
                // SelectCommand.CommandText, so all fills run on the same command and connection.
                dbDa = m_UserInfo.CreateDataAdapter(dbCmd);
                resultDS = new DataSet();
                // The corporation row also gets economic type and principal unit names by left
                // join, so it is kept even when a dictionary entry is missing.
                m_UserInfo.DataAdapterFill(dbDa, resultDS, "AH_DQCorpBasicInfo");

                //AH_DQPeopleChangeInfo主要不需要

                dbDa.SelectCommand.CommandText = strSql1;
                m_UserInfo.DataAdapterFill(dbDa, resultDS, "AH_DQCorpBranchBasicInfo");
                dbDa.SelectCommand.CommandText = strSql2;

                // Technical staff ordered by SortNum, with sex and title names resolved through
                // left joins.
                m_UserInfo.DataAdapterFill(dbDa, resultDS, "AH_DQBranchTechPeople");//技术人员
                dbDa.SelectCommand.CommandText = strSql3;
                // Registered staff ordered by SortNum, with the registration type name joined in.
                m_UserInfo.DataAdapterFill(dbDa, resultDS, "AH_DQBranchRegPeople");//注册人员
                dbDa.SelectCommand.CommandText = strSql4;
                // Projects and equipment are read without joins, again ordered by SortNum.
                m_UserInfo.DataAdapterFill(dbDa, resultDS, "AH_DQBranchProject");
                dbDa.SelectCommand.CommandText = strSql5;
                m_UserInfo.DataAdapterFill(dbDa, resultDS, "AH_DQBranchEquip");

                // The application kind dictionary goes into the shared m_UserInfo.DidscDS, not
                // into resultDS. It is queried only the first time; later calls see the table and
                // skip it.
                if (!m_UserInfo.DidscDS.Tables.Contains("AH_CorpApKindDic"))
                {
                    dbDa.SelectCommand.CommandText = "SELECT * FROM AH_CorpApKindDic order BY CorpApKindNum";
                    m_UserInfo.DataAdapterFill(dbDa, m_UserInfo.DidscDS, "AH_CorpApKindDic");
                }

                return resultDS;
            }
            catch (Exception exp)
            {
                strErrMsg = exp.Message;
                return null;
            }
            finally
            {
                if (resultDS != null) resultDS.Dispose();
                if (dbCmd != null) dbCmd.Dispose();
                dbCmd = null;
                resultDS = null;

                // The adapter is released before the connection is closed, matching the order in
                // which they were created.
                m_UserInfo.CloseDbDataAdapter(dbDa);
                m_UserInfo.CloseConnection();
                dbDa = null;
            }
        }
        /// <summary>
        /// 安徽单项上报后台需要的内容
        /// </summary>
        /// <param name="strRecordNum"></param>
        /// <returns></returns>
        public DataSet ReadAnHuiDanXiangRecordDataSet(string strRecordNum, out string strErrMsg)
        {
            strErrMsg = "";
            DataSet resultDS = null;
            BelralinCommand dbCmd = null;
            BelralinDataAdapter dbDa = null;
            if (!IsSafeNumberValue(strRecordNum))
            {
                strErrMsg = "参数格式不正确";
                return null;
            }
            // {0} placeholders are filled by string.Format below. The record number was validated
            // before formatting, so only an integer is substituted.
            string strSql =
            "select A.*,B.EconTypeName from AH_SingleCorpBasicInfo A " +
            " left join tbEconTypeDic B        on A.EconTypeNum =B.EconTypeNum where A.RecordNum={0} ";
            string strSql1 = "select A.*,B.TechTitleName,C.SexName from AH_SingleTechPeople A " +
                            " left join tbTechTitleDic B       on A.TechTitleNum        =B.TechTitleNum " +
                            " left join tbSexDic C       on A.Sex        =C.SexNum where A.RecordNum={0} order by SortNum";
            // Project rows resolve operation type, province and city names. Province is joined on
            // ProvinceNum against tbStateDic.StateNum.
            string strSql2 = "select A.*,B.OpTypeName,C.StateName,D.CityName from AH_SingleBranchProject A " +
                            " left join tbOpTypeDic B        on A.OpTypeNum =B.OpTypeNum " +
                            " left join tbStateDic C        on A.ProvinceNum =C.StateNum " +
                            " left join tbCityDic D        on A.CityNum =D.CityNum " +
                            " where A.RecordNum={0} ";
            strSql = string.Format(strSql, strRecordNum);
            strSql1 = string.Format(strSql1, strRecordNum);
            strSql2 = string.Format(strSql2, strRecordNum);

            // As in the other readers, a failed open returns null before the try, and strErrMsg
            // keeps InitConnection's message.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                dbCmd = m_UserInfo.CreateCommand();
                dbCmd.CommandText = strSql;
                dbDa = m_UserInfo.CreateDataAdapter(dbCmd);
                resultDS = new DataSet();
                // Three tables are filled in order on one adapter. Each fill only changes
                // CommandText, so the table name passed here decides where each result set lands.
                m_UserInfo.DataAdapterFill(dbDa, resultDS, "AH_SingleCorpBasicInfo");
                //AH_SingleCheckInfo主要不需要
                dbDa.SelectCommand.CommandText = strSql1;
                m_UserInfo.DataAdapterFill(dbDa, resultDS, "AH_SingleTechPeople");
                dbDa.SelectCommand.CommandText = strSql2;
                m_UserInfo.DataAdapterFill(dbDa, resultDS, "AH_SingleBranchProject");

                // Six dictionaries are loaded into the shared DidscDS, each guarded by
                // Tables.Contains. A dictionary loaded by another method, such as
                // AH_CorpApKindDic, is not read again.
                if (!m_UserInfo.DidscDS.Tables.Contains("AH_CorpApKindDic")) //企业年报填报类型
                {
                    dbDa.SelectCommand.CommandText = "SELECT * FROM AH_CorpApKindDic order BY CorpApKindNum";
                    m_UserInfo.DataAdapterFill(dbDa, m_UserInfo.DidscDS, "AH_CorpApKindDic");
                }

                if (!m_UserInfo.DidscDS.Tables.Contains("tbOpTypeDic"))  //业务类型
                {
                    dbDa.SelectCommand.CommandText = "SELECT * FROM tbOpTypeDic ORDER BY OpTypeNum";
                    m_UserInfo.DataAdapterFill(dbDa, m_UserInfo.DidscDS, "tbOpTypeDic");
                }

                if (!m_UserInfo.DidscDS.Tables.Contains("tbTradeTypeBoundDic"))  //行业（工程勘察、工程设计）
                {
                    dbDa.SelectCommand.CommandText = "SELECT * FROM tbTradeTypeBoundDic ORDER BY TRADETYPENUM";
                    m_UserInfo.DataAdapterFill(dbDa, m_UserInfo.DidscDS, "tbTradeTypeBoundDic");
                }

                if (!m_UserInfo.DidscDS.Tables.Contains("tbStateDic"))  //省市地区
                {
                    // The table is queried under its upper-case name but stored as "tbStateDic",
                    // the name the Contains check and callers use.
                    dbDa.SelectCommand.CommandText = "SELECT * FROM TBSTATEDIC ORDER BY xzqdm";
                    m_UserInfo.DataAdapterFill(dbDa, m_UserInfo.DidscDS, "tbStateDic");
                }

                if (!m_UserInfo.DidscDS.Tables.Contains("tbCityDic"))  //市县地区
                {
                    dbDa.SelectCommand.CommandText = "SELECT * FROM TBCITYDIC ORDER BY CITYNUM";
                    m_UserInfo.DataAdapterFill(dbDa, m_UserInfo.DidscDS, "tbCityDic");
                }

                if (!m_UserInfo.DidscDS.Tables.Contains("TBPROJECTLEVEL"))  //项目级别
                {
                    // Project level dictionary is stored without an ORDER BY, so its row order is
                    // whatever the database returns.
                    dbDa.SelectCommand.CommandText = "SELECT * FROM TBPROJECTLEVEL";
                    m_UserInfo.DataAdapterFill(dbDa, m_UserInfo.DidscDS, "TBPROJECTLEVEL");
                }
                return resultDS;
            }
            catch (Exception exp)
            {
                strErrMsg = exp.Message;
                return null;
            }
            finally
            {
                // Cleanup mirrors ReadAnHuiDingQiRecordDataSet: dispose, close adapter, close
                // connection, on every exit path.
                if (resultDS != null) resultDS.Dispose();
                if (dbCmd != null) dbCmd.Dispose();
                dbCmd = null;
                resultDS = null;

                m_UserInfo.CloseDbDataAdapter(dbDa);
                m_UserInfo.CloseConnection();
                dbDa = null;
            }
        }
        /// <summary>
        /// 读取企业技术人员和知识产权信息
        /// </summary>
        /// <returns></returns>
        public DataSet ReadCorpUserInfoDataSet(out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand dbCmd = null;
            BelralinDataAdapter dbDa = null;
            DataSet resultDS = null;

            // Filled but not placed into any of the query strings below.
            string strAge = " and  2>1 ";

            //2014年4月4日 需求发生变化，勾选上即使有注册证书了，只要退休了就不打印了
             string strAvailabilityDate = string.Format("and {0}-year(tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >='{1}')", System.DateTime.Now.Year, System.DateTime.Now.ToString("yyyy-MM-dd"));
             // SQLite has no year(), so the birth year is taken with strftime('%Y').
             if (m_UserInfo.DataType == DatabaseType.SQLite)
                 strAvailabilityDate = string.Format("and {0}-strftime('%Y',tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >='{1}')", System.DateTime.Now.Year, System.DateTime.Now.ToString("yyyy-MM-dd"));
             // Access needs #...# date literals, so the comparison date is wrapped in # marks
             // instead of quotes.
             if (m_UserInfo.DataType == DatabaseType.Access)
             {
                 strAvailabilityDate = string.Format(" and {0}-year(tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >=#{1}#)", System.DateTime.Now.Year, System.DateTime.Now.ToString("yyyy-MM-dd"));
             }
             

            // {0} is today as yyyy-MM-dd, {1} is the current year and {2} is strAvailabilityDate,
            // filled in at run time. A person is included if flagged as a technical user, or if
            // all of these hold. Their work status is 001, 002 or 003. Today falls within their
            // engagement period, where an open end date counts as ongoing. They also have one of
            // the following. The first is ten or more years in the current speciality together
            // with title level 3. The second is a type 1 registration that has not expired. The
            // third is a title level of 1 or 2. Status 008, a
            // missing speciality start year and ages over 60 are always excluded. workyear is the
            // current year minus NOWSPECIALITYBDATE. That means the column holds a year number,
            // not a date.
            string strSql =
                "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, " +
                         " tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum," +
                         " tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, " +
                         " tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, " +
                         " ({1}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday, " +
                         " ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE  " +
                         " from tbUserInfo tbUserInfo  " +
                         " left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum  " +
                         " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  " +
                         " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  " +
                         " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum  " +
                         " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM  " +
                         " where (tbUserInfo.IsTechUser=1 or " +
                         " ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL " +
                         " and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') " +
                         " and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substring(tbUserInfo.techtitlenum,3,3)='3') " +
                         " or tbUserInfo.UserNum in " +
                         " (select UserNum from tbregthing where substring(REGENGINEERTYPENUM,3,3)='1' {2}) " +
                         " or substring(tbUserInfo.TechtitleNum,3,3) in ('1','2'))))) " +
                         " and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL  and {1}-year(tbUserInfo.birthday)<=60 " +
                         " order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";

            // Same filter as the default query, rewritten for SQLite. strftime replaces year() and
            // substr replaces substring. This variant reads a single character at position 3 of
            // the title and registration codes.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSql =
                    "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, " +
                         " tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum," +
                         " tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, " +
                         " tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, " +
                         " ({1}-strftime('%Y',tbUserInfo.birthday))           as age,tbUserInfo.birthday, " +
                         " ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE  " +
                         " from tbUserInfo tbUserInfo  " +
                         " left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum  " +
                         " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  " +
                         " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  " +
                         " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum  " +
                         " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM  " +
                         " where (tbUserInfo.IsTechUser=1 or " +
                         " ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL " +
                         " and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') " +
                         " and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substr(tbUserInfo.techtitlenum,3,1)='3') " +
                         " or tbUserInfo.UserNum in " +
                         " (select UserNum from tbregthing where substr(REGENGINEERTYPENUM,3,1)='1' {2}) " +
                         " or substr(tbUserInfo.TechtitleNum,3,1) in ('1','2'))))) " +
                         " and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL  and {1}-strftime('%Y',tbUserInfo.birthday)<=60 " +
                         " order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            }

            // Access requires every extra join to be wrapped in its own parentheses, hence the
            // nested "from ((((( ... )" form, and Mid replaces substring.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                strSql =
               "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, " +
                        " tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum," +
                        " tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, " +
                        " tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, " +
                        " ({1}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday, " +
                        " ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE  " +
                        " from (((((tbUserInfo  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum) " +
                        " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum) " +
                        " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum) " +
                        " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum) " +
                        " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM) " +
                        " where (tbUserInfo.IsTechUser=1 or " +
                        " ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL " +
                        " and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') " +
                        " and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and Mid(tbUserInfo.techtitlenum,3,3)='3') " +
                        " or tbUserInfo.UserNum in " +
                        " (select UserNum from tbregthing where Mid(REGENGINEERTYPENUM,3,3)='1' {2}) " +
                        " or Mid(tbUserInfo.TechtitleNum,3,3) in ('1','2'))))) " +
                        " and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL  and {1}-year(tbUserInfo.birthday)<=60 " +
                        " order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            }
            // No WHERE clause, so every tbCorpBasicInfo row is read. Only the first row later gets
            // CertTradeRange filled in.
            string strSql1 = "select A.CorpName,A.Address,A.EconTypeNum,A.Postalcode as PostCode,A.LegalMan, " +
                             "A.OfficePhone,A.MISSYSMANAGER as LinkMan,A.MISSYSMANAGERPHONE as LinkPhone," +
                             "A.CorpCode,A.StateNum,A.CityNum,A.OwnerCity, " +
                             "B.EconTypeName from tbCorpBasicInfo A left join tbEconTypeDic B on A.EconTypeNum=B.EconTypeNum ";

            // Both query texts are fully built before the connection opens. Only the date and year
            // placeholders are filled inside the try.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                //查询技术人员
                dbCmd = m_UserInfo.CreateCommand();
                resultDS = new DataSet();
                dbDa = m_UserInfo.CreateDataAdapter(dbCmd);

                // Placeholder order matters: {0} today as yyyy-MM-dd, {1} the current year as a
                // number, {2} the dialect-specific registration filter built above.
                dbDa.SelectCommand.CommandText = string.Format(strSql, System.DateTime.Now.ToString("yyyy-MM-dd"), System.DateTime.Now.Year, strAvailabilityDate);
                m_UserInfo.DataAdapterFill(dbDa, resultDS, "tbUserInfo1");
                // IsSelected is added empty (DBNull in every row) so the returned table carries a
                // selection flag column for later use.
                resultDS.Tables["tbUserInfo1"].Columns.Add("IsSelected", typeof(System.Boolean));

                //查询企业基本信息
                dbDa.SelectCommand.CommandText = strSql1;
                m_UserInfo.DataAdapterFill(dbDa, resultDS, "tbCorpBasicInfo");
                //证书信息
                resultDS.Tables["tbCorpBasicInfo"].Columns.Add("CertTradeRange", typeof(System.String));

                // Certificate tables are read into this separate DataSet. They are only used to
                // build the summary text and are not part of the returned data.
                DataSet ds = new DataSet();
                // Certificates of type 901 are excluded here and again in the list query below, so
                // they never appear in any summary section.
                dbDa.SelectCommand.CommandText = "select tbCorpCertInfo.*,tbCertTitleLevelDic.TitleLevelName from tbCorpCertInfo tbCorpCertInfo " +
                                                " left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel = tbCorpCertInfo.TitleLevel " +
                                                " where tbCorpCertInfo.CertTypeNum<>'901' " +
                                                " order by tbCorpCertInfo.CertTypeNum";
                m_UserInfo.DataAdapterFill(dbDa, ds, "tbCorpCertInfo");
                // The trade bound dictionary is joined on both trade type and bound number,
                // because a bound number alone is only meaningful within its trade type. Rows are
                // ordered by certificate, with the primary trade first, then title level, so each
                // certificate's lines come out grouped.
                dbDa.SelectCommand.CommandText = "select tbCertListInfo.*,tbTradeTypeDic.TradeTypeName" +
                                    ",tbTradeTypeBoundDic.TradeBoundName" +
                                    ",tbCertTitleLevelDic.TitleLevelName " +
                                    "from tbCertListInfo tbCertListInfo " +
                                    "left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum           = tbCertListInfo.TradeTypeNum " +
                "left join tbTradeTypeBoundDic on (tbTradeTypeDic.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum and tbTradeTypeBoundDic.TradeBoundNum = tbCertListInfo.TradeBoundNum) " +
                                    "left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel        = tbCertListInfo.TitleLevelNum " +
                                    "where tbCertListInfo.certnum in (select certnum from tbCorpCertInfo where CertTypeNum<>'901') " +
                                    "order by tbCertListInfo.CertNum,tbCertListInfo.IsPriTrade desc,tbCertTitleLevelDic.TitleLevel ";
                m_UserInfo.DataAdapterFill(dbDa, ds, "tbCertListInfo");

                string strZhuanXiangNum = "";
                // Certificate list rows whose trade type falls in this fixed code set mark their
                // certificate as belonging to the specialty design section.
                System.Data.DataRow[] drowZhuanXs = ds.Tables["tbCertListInfo"].Select("TradeTypeNum in ('351','352','353','354','355','356','359','941','942','943','944','945','946','947','948','949')");
                if (drowZhuanXs != null && drowZhuanXs.Length > 0)
                {
                    for (int iNum = 0; iNum < drowZhuanXs.Length; iNum++)
                    {
                        // One certificate with several matching rows adds its number more than
                        // once. The repeats are harmless in the IN list built next.
                        strZhuanXiangNum += drowZhuanXs[iNum]["CertNum"].ToString() + ",";
                    }
                }
                if (strZhuanXiangNum.Trim() != "")
                    strZhuanXiangNum = "(" + strZhuanXiangNum.Substring(0, strZhuanXiangNum.Length - 1) + ")";


                string strShowInfo = "";
                string spz = "";
                string strDetail = "";
                //工程勘察证书的特征信息以及作用专业
                strShowInfo = "工程勘察：";
                spz = "";
                // Survey certificates (type 200). Each becomes "（code）description", plus
                // "（有效期至date）" when an effective date is present, and is appended directly after
                // the heading.
                System.Data.DataRow[] drows = ds.Tables["tbCorpCertInfo"].Select("CertTypeNum='200'");
                foreach (System.Data.DataRow drow in drows)
                {
                    // ReadCertPrintDescriptionForShow receives the certificate's type, its number
                    // and the full list table, from which the text for that one certificate is
                    // built.
                    strDetail = "（" + drow["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(drow["CertTypeNum"].ToString(), drow["CertNum"].ToString(), ds.Tables["tbCertListInfo"]);
                    // A DBNull effective date is skipped rather than cast, since casting DBNull to
                    // DateTime would throw.
                    if (drow["CertEffectDate"] != System.DBNull.Value)
                        strDetail += "（有效期至" + ((DateTime)drow["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";
                    strShowInfo += strDetail;
                }

                // Each section is closed with two line breaks. All four headings are always
                // written, even when a section has no certificates.
                spz += strShowInfo + "\r\n\r\n";

                //工程设计证书的特征信息以及作用专业
                strDetail = "";
                strShowInfo = "工程设计：";
                // Design certificates (type 300) are split in two. Those in the specialty list are
                // held back for the next section, and the rest are listed here.
                if (strZhuanXiangNum.Trim() != "")
                    drows = ds.Tables["tbCorpCertInfo"].Select("CertTypeNum='300' and CertNum not in " + strZhuanXiangNum);
                else
                    drows = ds.Tables["tbCorpCertInfo"].Select("CertTypeNum='300'");

                foreach (System.Data.DataRow drow in drows)
                {
                    strDetail = "（" + drow["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(drow["CertTypeNum"].ToString(), drow["CertNum"].ToString(), ds.Tables["tbCertListInfo"]);
                    if (drow["CertEffectDate"] != System.DBNull.Value)
                        strDetail += "（有效期至" + ((DateTime)drow["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";
                    strShowInfo += strDetail;
                }
                spz += strShowInfo + "\r\n\r\n";

                //专项工程设计证书的特征信息以及作用专业
                strDetail = "";
                strShowInfo = "专项工程设计：";
                // When no specialty certificates were found, this section is just its heading
                // followed by blank lines.
                if (strZhuanXiangNum.Trim() != "")
                {
                    drows = ds.Tables["tbCorpCertInfo"].Select("CertTypeNum='300' and CertNum in " + strZhuanXiangNum);
                    foreach (System.Data.DataRow drow in drows)
                    {
                        strDetail = "（" + drow["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(drow["CertTypeNum"].ToString(), drow["CertNum"].ToString(), ds.Tables["tbCertListInfo"]);
                        if (drow["CertEffectDate"] != System.DBNull.Value)
                            strDetail += "（有效期至" + ((DateTime)drow["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";
                        strShowInfo += strDetail;
                    }
                }

                spz += strShowInfo + "\r\n\r\n";
                //其他证书的特征信息以及作用专业
                strDetail = "";
                strShowInfo = "其他：";
                // Everything except types 200 and 300 falls here. Type 901 is already absent from
                // the source table.
                drows = ds.Tables["tbCorpCertInfo"].Select("CertTypeNum<>'200' and CertTypeNum<>'300'");
                foreach (System.Data.DataRow drow in drows)
                {
                    strDetail = "（" + drow["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(drow["CertTypeNum"].ToString(), drow["CertNum"].ToString(), ds.Tables["tbCertListInfo"]);
                    if (drow["CertEffectDate"] != System.DBNull.Value)
                        strDetail += "（有效期至" + ((DateTime)drow["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";
                    strShowInfo += strDetail;
                }

                spz += strShowInfo + "\r\n\r\n";

                // Writes the summary into the first corporation row. With no corporation rows,
                // Rows[0] throws, and the catch turns that into a null return with the exception
                // message.
                resultDS.Tables["tbCorpBasicInfo"].Rows[0].BeginEdit();
                resultDS.Tables["tbCorpBasicInfo"].Rows[0]["CertTradeRange"] = spz;
                resultDS.Tables["tbCorpBasicInfo"].Rows[0].EndEdit();

                // Speciality, sex and title dictionaries are added to the shared DidscDS on first
                // use only. tbTechTitleDic may also already be present from another caller.
                if (!m_UserInfo.DidscDS.Tables.Contains("tbSpecialityDic")) //增加专业字典
                {
                    dbDa.SelectCommand.CommandText = "SELECT * FROM TBSPECIALITYDIC ORDER BY SPECIALITYNAME";
                    m_UserInfo.DataAdapterFill(dbDa, m_UserInfo.DidscDS, "tbSpecialityDic");
                }

                if (!m_UserInfo.DidscDS.Tables.Contains("tbSexDic")) //增加性别字典
                {
                    dbDa.SelectCommand.CommandText = "SELECT * FROM TBSEXDIC";
                    m_UserInfo.DataAdapterFill(dbDa, m_UserInfo.DidscDS, "tbSexDic");
                }

                if (!m_UserInfo.DidscDS.Tables.Contains("tbTechTitleDic")) //增加职称字典
                {
                    dbDa.SelectCommand.CommandText = "SELECT * FROM TBTECHTITLEDIC";
                    m_UserInfo.DataAdapterFill(dbDa, m_UserInfo.DidscDS, "tbTechTitleDic");
                }
                return resultDS;
            }
            catch (Exception exp)
            {
                strErrMsg = exp.Message;
                return null;
            }
            finally
            {
                // Same cleanup sequence as the other readers. The temporary certificate DataSet ds
                // is not touched here.
                if (resultDS != null) resultDS.Dispose();
                if (dbCmd != null) dbCmd.Dispose();
                dbCmd = null;
                resultDS = null;
                m_UserInfo.CloseDbDataAdapter(dbDa);
                m_UserInfo.CloseConnection();
                dbDa = null;
            }
        }
    }
}
