/*
 * Reads the staff, registration, project, company and certificate data used for the
 * annual-inspection filing into one DataSet, and saves one row of company basic data for a filing
 * into one of two tables. Every method goes through m_UserInfo, which supplies the connection,
 * commands, adapters, parameters and the DatabaseType that picks between SQL Server and SQLite
 * query text. Each method opens the connection first, creates its command only after that, and
 * closes the connection in its finally block on every path. Both save methods run their check,
 * flag reset, delete and insert in one transaction, so a failure leaves the stored row as it was.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace Epdm.OperationLogic
{
    /// <summary>外出业务跟踪记录管理
    /// </summary>
    public partial class OutProRecordManagerClass
    {

        #region 北京信息报送年检有关操作

        /// <summary>读取全部用于报送年检的基本数据
        /// </summary>
        /// <param name="strErrMsg">发生错误的信息提示</param>
        /// <returns>DataSet</returns>
        public DataSet ReadBJApYearCheckBasicDataSet2(out string strErrMsg)
        {
            // strErrMsg stays empty on success and is set either by InitConnection or from the
            // exception message on failure.
            strErrMsg = "";

            BelralinCommand comm = null;
            BelralinDataAdapter adapter = null;
            DataSet ds = null;
            string strSql = "select tbUserInfo.NationNum,tbUserInfo.NATIVEPLACE,tbUserInfo.NOWSPECIALITYBDATE,tbUserInfo.IdTypeNum,tbUserInfo.Picture,tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({0}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday, ({0}-tbUserInfo.NOWSPECIALITYBDATE) as workyear " +
                " from tbUserInfo tbUserInfo " +
                " left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum " +
                " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum " +
                " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum " +
                " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum " +
                " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM " +
                " where IsBackUp>=1 " +
                " order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";

            // SQLite has no year() function, so this text uses strftime('%Y', birthday); its
            // columns, joins, filter and order must stay in step with the SQL Server text above.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSql = "select tbUserInfo.NationNum,tbUserInfo.NATIVEPLACE,tbUserInfo.NOWSPECIALITYBDATE,tbUserInfo.IdTypeNum,tbUserInfo.Picture,tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({0}-strftime('%Y',tbUserInfo.birthday))           as age,tbUserInfo.birthday, ({0}-tbUserInfo.NOWSPECIALITYBDATE) as workyear " +
                    " from tbUserInfo tbUserInfo " +
                    " left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum " +
                    " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum " +
                    " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum " +
                    " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum " +
                    " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM " +
                    " where IsBackUp>=1 " +
                    " order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            }

            // Same user columns plus registration columns. A user is included only if at least one
            // tbRegThing record has a type other than '600', but the join itself does not filter
            // on type, so each of that user's records, '600' included, yields its own row. Sorting
            // by UserNum and then type keeps a user's rows together.
            string strSql2 = "select tbUserInfo.NationNum,tbUserInfo.NATIVEPLACE,tbUserInfo.NOWSPECIALITYBDATE,tbUserInfo.IdTypeNum,tbUserInfo.Picture,tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({0}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday, ({0}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbRegThing.RegEngineerTypeNum,tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeShortName " +
                " from tbUserInfo tbUserInfo " +
                " left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum " +
                " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum " +
                " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum " +
                " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum " +
                " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM " +
                " left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum " +
                " left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum " +
                " where IsBackUp>=1 and tbUserInfo.UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum<>'600') " +
                " order by tbUserInfo.UserNum,tbRegThing.RegEngineerTypeNum ";

            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // SQLite twin of strSql2, using strftime for the birth year; keep both texts in
                // step.
                strSql2 = "select tbUserInfo.NationNum,tbUserInfo.NATIVEPLACE,tbUserInfo.NOWSPECIALITYBDATE,tbUserInfo.IdTypeNum,tbUserInfo.Picture,tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({0}-strftime('%Y',tbUserInfo.birthday))           as age,tbUserInfo.birthday, ({0}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbRegThing.RegEngineerTypeNum,tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegEngineerTypeDic.RegEngineerTypeName, tbRegEngineerTypeDic.RegEngineerTypeShortName " +
                    " from tbUserInfo tbUserInfo " +
                    " left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum " +
                    " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum " +
                    " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum " +
                    " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum " +
                    " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM " +
                    " left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum " +
                    " left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum " +
                    " where IsBackUp>=1 and tbUserInfo.UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum<>'600') " +
                    " order by tbUserInfo.UserNum,tbRegThing.RegEngineerTypeNum ";
            }


            // Company certificates of types 100, 200, 300 and 801 that have IsDownload = 1.
            // TradeName comes from the certificate's list row marked IsPriTrade = 1 and is null
            // when there is no such row.
            string strSql3 = "select tbCorpCertInfo.*,tbCertTypeDic.CertTypeName,tbCertTitleLevelDic.TitleLevelName, (select TradeName from tbCertListInfo where CertNum=tbCorpCertInfo.CertNum and IsPriTrade=1) as TradeName " +
                " from tbCorpCertInfo tbCorpCertInfo " +
                " left join tbCertTypeDic       on tbCertTypeDic.CertTypeNum     = tbCorpCertInfo.CertTypeNum " +
                " left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel= tbCorpCertInfo.TitleLevel " +
                " where tbCorpCertInfo.CERTTYPENUM in (100,200,300,801) and tbCorpCertInfo.IsDownload=1 " +
                " order by tbCorpCertInfo.CertTypeNum";


            // The inner join keeps only list rows whose certificate passes the same filter as
            // strSql3, so tbCertListInfo lines up with tbCorpCertInfo. The bound name is matched
            // on both bound number and trade type, and IsPriTrade desc puts primary rows first.
            string strSql4 = "select tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName " +
                " from tbCertListInfo tbCertListInfo " +
                " inner join tbCorpCertInfo on tbCertListInfo.CertNum=tbCorpCertInfo.CertNum " +
                " left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum          = tbCertListInfo.TradeTypeNum " +
                " left join tbTradeTypeBoundDic on (tbTradeTypeBoundDic.TradeBoundNum   = tbCertListInfo.TradeBoundNum and tbTradeTypeBoundDic.TradeTypeNum=tbCertListInfo.TradeTypeNum) " +
                " left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel       = tbCertListInfo.TitleLevelNum " +
                " where tbCorpCertInfo.CERTTYPENUM in (100,200,300,801) and tbCorpCertInfo.IsDownload=1 " +
                " order by tbCertListInfo.IsPriTrade desc";

            string strSql5 = "select A.*, B.EconTypeName,C.PrincipalUnitName,A.TechMan as ChiefMan,t1.LearnSpeciality as ChiefLearnSpec,'' as ChiefQualification,(year(getdate())-t1.NOWSPECIALITYBDATE) as ChiefWorkYear,t4.TechTitleName as ChiefTechTitle,t5.EDULEVELNAME as ChiefEduLevel,t1.UserNum as TechManUserNum from tbCorpBasicInfo A left join tbEconTypeDic B on A.EconTypeNum=B.EconTypeNum left join tbPrincipalUnitDic C on A.PrincipalUnitNum=C.PrincipalUnitNum left join tbUserInfo t1 on A.TechMan=t1.UserName left join tbTechTitleDic t4 on t1.TechTitleNum=t4.TechTitleNum left join TBEDULEVELDIC t5 on t1.EDULEVELNUM=t5.EDULEVELNUM";

            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSql5 = "select A.*, B.EconTypeName,C.PrincipalUnitName,A.TechMan as ChiefMan,t1.LearnSpeciality as ChiefLearnSpec,'' as ChiefQualification,({0}-NOWSPECIALITYBDATE) as ChiefWorkYear,t4.TechTitleName as ChiefTechTitle,t5.EDULEVELNAME as ChiefEduLevel,t1.UserNum as TechManUserNum from tbCorpBasicInfo A left join tbEconTypeDic B on A.EconTypeNum=B.EconTypeNum left join tbPrincipalUnitDic C on A.PrincipalUnitNum=C.PrincipalUnitNum left join tbUserInfo t1 on A.TechMan=t1.UserName left join tbTechTitleDic t4 on t1.TechTitleNum=t4.TechTitleNum left join TBEDULEVELDIC t5 on t1.EDULEVELNUM=t5.EDULEVELNUM";
            }

            // Every foreign company row, with no filter.
            string strSql6 = "Select * from tbForeignCorpInfo";

            // Every project row with its detail, phase, bargain and type names, newest CrDate
            // first. JOBALWAYSTIME is returned as sResult, and BEDate is the same constant text on
            // each row.
            string strSql7 = " select tbOp.optypenum,tbOp.OpNum,tbOp.OpCode,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName,tbOp.OpSize,tbOp.JOBALWAYSTIME as sResult, tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM, tbOp.BuildArea,tbOp.BuildAddress,tbOp.UserNum,tbOp.SGTSerialNum,tbOp.SGTRecordNum,tbOpInfoDetail.FinishInvest, TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM,TBBARGAIN.BargainName,tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName,'95-99' as BEDate " +
                " From tbOp tbOp " +
                " left join tbOpTypeDic          tbOpTypeDic          on tbOp.OpTypeNum               = tbOpTypeDic.OpTypeNum " +
                " left join tbOpInfoDetail       tbOpInfoDetail       on tbOp.Opnum                   = tbOpInfoDetail.opnum " +
                " left join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM " +
                " left join TBBARGAIN            TBBARGAIN            on tbOp.BARGAINCODE             = TBBARGAIN.BARGAINCODE " +
                " order by tbOp.CrDate desc";

            string strSql8 = "select t2.REGENGINEERTYPESHORTNAME,usernum from TBREGTHING t1" +
                            "    left join TBREGENGINEERTYPEDIC t2 on t1.REGENGINEERTYPENUM=t2.REGENGINEERTYPENUM" +
                            "    where t2.REGENGINEERTYPENUM<>'600' and (AVAILABILITYDATE is NULL or AVAILABILITYDATE>=getdate()) and t1.UserNum={0}";

            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // SQLite gets the date as a 'yyyy-MM-dd' text literal, which is compared as text.
                strSql8 = "select t2.REGENGINEERTYPESHORTNAME,usernum from TBREGTHING t1" +
                          "    left join TBREGENGINEERTYPEDIC t2 on t1.REGENGINEERTYPENUM=t2.REGENGINEERTYPENUM" +
                          "    where t2.REGENGINEERTYPENUM<>'600' and   (AVAILABILITYDATE is NULL or AVAILABILITYDATE>='{0}') ";
                strSql8 = string.Format(strSql8, DateTime.Now.ToString("yyyy-MM-dd")) + " and t1.UserNum={0}";

            }

            // Same filter as strSql8 but with no user condition, so tbRegThing receives the valid
            // registrations of all users.
            string strSql9 = "select t2.REGENGINEERTYPESHORTNAME,usernum from TBREGTHING t1" +
                             "    left join TBREGENGINEERTYPEDIC t2 on t1.REGENGINEERTYPENUM=t2.REGENGINEERTYPENUM" +
                              "    where t2.REGENGINEERTYPENUM<>'600' and   (AVAILABILITYDATE is NULL or AVAILABILITYDATE>=getdate()) ";

            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSql9 = "select t2.REGENGINEERTYPESHORTNAME,usernum from TBREGTHING t1" +
                          "    left join TBREGENGINEERTYPEDIC t2 on t1.REGENGINEERTYPENUM=t2.REGENGINEERTYPENUM" +
                          "    where t2.REGENGINEERTYPENUM<>'600' and   (AVAILABILITYDATE is NULL or AVAILABILITYDATE>='{0}') ";
                strSql9 = string.Format(strSql9, DateTime.Now.ToString("yyyy-MM-dd"));

            }

            // The connection must be open before CreateCommand. On failure the method returns
            // null, and the message from InitConnection is left in strErrMsg.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;

            try
            {
                comm = m_UserInfo.CreateCommand();

                ds = new DataSet();

                // A single adapter is reused throughout; each later step only swaps CommandText
                // and fills another named table, so the queries run one after another.
                adapter = m_UserInfo.CreateDataAdapter(comm);
                adapter.SelectCommand.CommandText = string.Format(strSql, DateTime.Now.Year);
                // Callers find each result by the table name passed here.
                m_UserInfo.DataAdapterFill(adapter, ds, "tbUserInfo1");

                adapter.SelectCommand.CommandText = string.Format(strSql2, DateTime.Now.Year);
                m_UserInfo.DataAdapterFill(adapter, ds, "tbUserInfo2");


                // IsSelected is added after the fill, so it is not part of any query; every
                // existing row starts with DBNull in it.
                ds.Tables["tbUserInfo1"].Columns.Add("IsSelected", typeof(bool));
                ds.Tables["tbUserInfo2"].Columns.Add("IsSelected", typeof(bool));

                adapter.SelectCommand.CommandText = strSql7;
                m_UserInfo.DataAdapterFill(adapter, ds, "tbOp");

                ds.Tables["tbOp"].Columns.Add("IsSelected", typeof(bool));

                // Only the SQLite text of strSql5 contains a placeholder.
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                    adapter.SelectCommand.CommandText = string.Format(strSql5, DateTime.Now.Year);
                else
                    adapter.SelectCommand.CommandText = strSql5;

                m_UserInfo.DataAdapterFill(adapter, ds, "tbCorpBasicInfo");

                adapter.SelectCommand.CommandText = strSql9;
                // tbRegThing is filled whether or not the chief lookup below runs.
                m_UserInfo.DataAdapterFill(adapter, ds, "tbRegThing");

                // Rows[0] is read only when tbCorpBasicInfo holds at least one row. If the table
                // is empty, this step is skipped and the other tables are still loaded.
                if (ds.Tables["tbCorpBasicInfo"].Rows.Count > 0 && ds.Tables["tbCorpBasicInfo"].Rows[0]["TechManUserNum"] != DBNull.Value)
                {
                    // Only the first company row is used. Because strSql5 has no order by, which
                    // row comes first is up to the database.
                    adapter.SelectCommand.CommandText = string.Format(strSql8, ds.Tables["tbCorpBasicInfo"].Rows[0]["TechManUserNum"]);
                    m_UserInfo.DataAdapterFill(adapter, ds, "tbRegThing2");
                    // When the chief has no valid registration, ChiefQualification keeps the empty
                    // text from the query.
                    if (ds.Tables["tbRegThing2"].Rows.Count > 0)
                    {
                        ds.Tables["tbCorpBasicInfo"].Rows[0].BeginEdit();
                        // Only the first registration row's short name is used. If the chief holds
                        // several valid registrations, the others are not shown.
                        ds.Tables["tbCorpBasicInfo"].Rows[0]["ChiefQualification"] = ds.Tables["tbRegThing2"].Rows[0]["REGENGINEERTYPESHORTNAME"].ToString();
                        ds.Tables["tbCorpBasicInfo"].Rows[0].EndEdit();
                    }
                }

                adapter.SelectCommand.CommandText = strSql6;
                m_UserInfo.DataAdapterFill(adapter, ds, "tbForeignCorpInfo");

                adapter.SelectCommand.CommandText = strSql3;
                m_UserInfo.DataAdapterFill(adapter, ds, "tbCorpCertInfo");
                // Here IsSelected is typed int, whereas the other tables use bool, so callers must
                // read this column as a number.
                ds.Tables["tbCorpCertInfo"].Columns.Add("IsSelected", typeof(int));

                adapter.SelectCommand.CommandText = strSql4;
                // Filled last, with the same certificate filter as tbCorpCertInfo, so each list
                // row belongs to a certificate already loaded.
                m_UserInfo.DataAdapterFill(adapter, ds, "tbCertListInfo");

                return ds;

            }
            catch (Exception exp)
            {
                // Tables filled before the failing statement are not returned; the caller gets
                // null and the message.
                strErrMsg = exp.Message;
                return null;
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (comm != null) comm.Dispose();
                comm = null;
                ds = null;
                // The adapter and then the connection are released on every path, including after
                // the return in the try block and after an error.
                m_UserInfo.CloseDbDataAdapter(adapter);
                m_UserInfo.CloseConnection();
                adapter = null;
            }
        }




        /// <summary>保存北京信息报送年检基本信息
        /// </summary>
        /// <param name="strID">报送的文件编号</param>
        /// <returns>成功保存返回1，失败返回0，如果用户取消操作返回-1(该记录已上报，且用户选择取消操作)</returns>
        public int SaveBJApYearCheck_CorpBasicInfo(string strID, DataTable dt, out string strBarCode)
        {
            strBarCode = "";
            string strErrMsg = "";
            string strSql = "";
            BelralinCommand comm = null;
            BelralinTransaction trans = null;
            object obj = null;
            // Errors are shown to the user in a message box rather than passed back, and the
            // method returns 0.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                MessageBox.Show(null, strErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return 0;
            }


            try
            {
                // Parsing and reprinting strID reduces it to a plain integer, so "007" becomes "7"
                // before it goes into the SQL text. A non-numeric or overflowing value throws
                // here, before any transaction exists, so the catch only shows the message and
                // returns 0.
                strID = long.Parse(strID).ToString();

                comm = m_UserInfo.CreateCommand();
                trans = m_UserInfo.BeginTransaction();
                comm.Transaction = trans;

                // A non-null SENDSUCCESSTIME means this filing has already been sent.
                comm.CommandText = string.Format("select SENDSUCCESSTIME from TBUPFILE where UPFILENUM ={0}", strID);
                obj = comm.ExecuteScalar();
                if (obj != null && obj != DBNull.Value)
                {
                    // Answering No returns -1 before anything is changed or committed.
                    if (MessageBox.Show(null, "该申报记录已上报，请保存后重新上报否则数据无效！是否保存修改？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return -1;

                    // Clearing the send time marks the filing as unsent, so it has to be sent
                    // again.
                    comm.CommandText = string.Format("Update TBUPFILE set SENDSUCCESSTIME=null where UPFILENUM={0}", strID);
                    comm.ExecuteNonQuery();
                }

                // dt must hold at least one row and a BarCode column, or this throws and the catch
                // rolls back and returns 0. Only the first row of dt is ever saved.
                strBarCode = dt.Rows[0]["BarCode"].ToString();
                // Saving replaces the case's row: delete, then insert. When no row exists yet, the
                // delete simply removes nothing.
                comm.CommandText = "delete from BJ_ZZJDJC_CorpBasicInfo where CaseNum=" + strID;
                comm.ExecuteNonQuery();

                strSql = "insert into BJ_ZZJDJC_CorpBasicInfo({0}) values({1})";
                string strTemp1 = "";
                string strTemp2 = "";
                // For columns CaseNum and BarCode, this gives "[CASENUM],[BARCODE]" and
                // "@CaseNum,@BarCode". Since BarCode is known to exist, each string starts with a
                // comma that Substring(1) removes.
                foreach (DataColumn dc in dt.Columns)
                {
                    strTemp1 += ",[" + dc.ColumnName.ToUpper() + "]";
                    strTemp2 += ",@" + dc.ColumnName;
                }
                strTemp1 = strTemp1.Substring(1);
                strTemp2 = strTemp2.Substring(1);

                strSql = string.Format(strSql, strTemp1, strTemp2);
                comm.CommandText = strSql;

                foreach (DataColumn dc in dt.Columns)
                {
                    // Names are compared in lower case. The three date and year columns get type
                    // code 2, the intro and feature text columns get 1, and every other column
                    // gets -1; each value comes from the first row of dt.
                    if (dc.ColumnName.ToLower() == "declaredate" || dc.ColumnName.ToLower() == "firstbirthyear" || dc.ColumnName.ToLower() == "corpbirthyear")
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dt.Rows[0][dc.ColumnName], 2));
                    else if (dc.ColumnName.ToLower() == "corpintro" || dc.ColumnName.ToLower() == "corpfeature")
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dt.Rows[0][dc.ColumnName], 1));
                    else
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dt.Rows[0][dc.ColumnName], -1));
                }

                comm.ExecuteNonQuery();
                trans.Commit();
                return 1;

            }
            catch (Exception exp)
            {
                // The rollback also undoes the send-time reset and the delete, so the old row
                // stays in place.
                if (trans != null) trans.Rollback();
                MessageBox.Show(null, exp.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return 0;
            }
            finally
            {
                // The transaction, the command and the connection are released on every path,
                // including the -1 return.
                if (trans != null) trans.Dispose();
                if (comm != null) comm.Dispose();
                m_UserInfo.CloseConnection();
                trans = null;
                comm = null;
            }
        }



        /// <summary>保存北京信息报送年检基本信息
        /// </summary>
        /// <param name="strID">报送的文件编号</param>
        /// <returns>成功保存返回1，失败返回0，如果用户取消操作返回-1(该记录已上报，且用户选择取消操作)</returns>
        public int SaveBJApYearCheck_CorpBasicInfo2(string strID, DataTable dt, out string strBarCode)
        {
            // Unlike the first save method, strBarCode stays empty unless a new barcode is issued
            // below.
            strBarCode = "";
            string strErrMsg = "";
            string strSql = "";
            BelralinCommand comm = null;
            BelralinTransaction trans = null;
            object obj = null;
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                MessageBox.Show(null, strErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return 0;
            }

            try
            {
                // As in the first save method, a non-numeric strID throws here before the
                // transaction starts, and the method returns 0.
                strID = long.Parse(strID).ToString();

                comm = m_UserInfo.CreateCommand();
                trans = m_UserInfo.BeginTransaction();
                comm.Transaction = trans;

                comm.CommandText = string.Format("select SENDSUCCESSTIME from TBUPFILE where UPFILENUM ={0}", strID);
                obj = comm.ExecuteScalar();
                // The new barcode is issued only when the filing has already been sent; otherwise
                // the insert keeps dt's own BarCode.
                if (obj != null && obj != DBNull.Value)
                {
                    if (MessageBox.Show(null, "该申报记录已上报，请保存后重新上报否则数据无效！是否保存修改？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return -1;


                    // The prefix is FullCorpCode, the current year and month as six digits, then
                    // "23"; a six-digit sequence number is appended next.
                    strBarCode = m_UserInfo.FullCorpCode + DateTime.Now.ToString("yyyyMM") + "23";
                    // Quotes are doubled so the prefix is a valid SQL literal. Max works on text,
                    // and every match has the same prefix, so the highest existing sequence is
                    // returned.
                    comm.CommandText = string.Format("Select Max(BarCode) from BJ_RCSHZ_CorpBasicInfo where BarCode like '{0}%'", strBarCode.Replace("'", "''"));
                    obj = comm.ExecuteScalar();

                    string strTemp;
                    // When no barcode with this prefix exists yet, numbering starts at 000001.
                    if (obj == null || obj == DBNull.Value) strTemp = "000001";
                    else
                    {
                        strTemp = obj.ToString().Substring(obj.ToString().Length - 6);
                        // Adding 1000000 and dropping the first character zero-pads the sequence:
                        // a last barcode ending in 000041 gives 42, then 1000042, then "000042".
                        // Last six characters that are not digits throw, and the catch rolls back.
                        strTemp = ((int.Parse(strTemp) + 1) + 1000000).ToString();
                        strTemp = strTemp.Substring(1);
                    }

                    strBarCode += strTemp;

                    // The stored row receives the new barcode right away, inside the same
                    // transaction as the send-time reset.
                    comm.CommandText = string.Format("Update BJ_RCSHZ_CorpBasicInfo set BarCode='{1}' where CaseNum={0}", strID, strBarCode.Replace("'", "''"));
                    comm.ExecuteNonQuery();

                    comm.CommandText = string.Format("Update TBUPFILE set SENDSUCCESSTIME=null where UPFILENUM={0}", strID);
                    comm.ExecuteNonQuery();

                

                }

                // The row is deleted and then inserted again from dt in the same transaction. The
                // insert uses the column values in dt, except that a barcode issued just above
                // takes the place of any BarCode value that dt brings.
                comm.CommandText = "delete from BJ_RCSHZ_CorpBasicInfo where CaseNum=" + strID;
                comm.ExecuteNonQuery();

                strSql = "insert into BJ_RCSHZ_CorpBasicInfo({0}) values({1})";
                string strTemp1 = "";
                string strTemp2 = "";
                foreach (DataColumn dc in dt.Columns)
                {
                    strTemp1 += ",[" + dc.ColumnName.ToUpper() + "]";
                    strTemp2 += ",@" + dc.ColumnName;
                }
                strTemp1 = strTemp1.Substring(1);
                strTemp2 = strTemp2.Substring(1);

                strSql = string.Format(strSql, strTemp1, strTemp2);
                comm.CommandText = strSql;

                foreach (DataColumn dc in dt.Columns)
                {
                    if (dc.ColumnName.ToLower() == "declaredate" || dc.ColumnName.ToLower() == "firstbirthyear" || dc.ColumnName.ToLower() == "corpbirthyear")
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dt.Rows[0][dc.ColumnName], 2));
                    else if (dc.ColumnName.ToLower() == "corpintro" || dc.ColumnName.ToLower() == "corpfeature")
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dt.Rows[0][dc.ColumnName], 1));
                    else
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), (dc.ColumnName.ToLower() == "barcode" && strBarCode != "") ? strBarCode : dt.Rows[0][dc.ColumnName], -1));
                }

                comm.ExecuteNonQuery();

                trans.Commit();
                return 1;

            }
            catch (Exception exp)
            {
                // Rolling back discards the issued barcode, the send-time reset and the delete
                // together.
                if (trans != null) trans.Rollback();
                MessageBox.Show(null, exp.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return 0;
            }
            finally
            {
                // The transaction, the command and the connection are released on every path,
                // including the -1 return.
                if (trans != null) trans.Dispose();
                if (comm != null) comm.Dispose();
                m_UserInfo.CloseConnection();
                trans = null;
                comm = null;
            }
        }

        #endregion

    }
}
