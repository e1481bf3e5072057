using System;
using System.Collections.Generic;
using System.Text;
using Common;
using System.Data;
using System.Data.Common;
using System.Security.Cryptography;
using System.Windows.Forms;


namespace Epdm.OperationLogic
{
    /// <summary>
    /// Holds no state apart from m_UserInfo, and each call opens and closes its own connection.
    /// Calls therefore need no particular order, except that a report must be saved by
    /// SaveDynamicCheckData before the Show, Print or Update methods can find rows for its
    /// AptitudeNum.
    /// </summary>
    public class DynamicCheckClass
	{
        /// <summary>
        /// Supplies commands, parameters, adapters, transactions and session values (DataType,
        /// UserID, FullCorpCode and the DidscDS dictionary cache) to every method. It is set once
        /// in the constructor and never replaced.
        /// </summary>
        private UserInfo m_UserInfo = null;

        /// <summary>
        /// Only fetches m_UserInfo; no connection is opened until a method needs one.
        /// </summary>
        public DynamicCheckClass()
		{
            m_UserInfo = UserInfo.CreateInstance();
		}

        /// <summary>
        /// Loads a saved report for editing: eight report tables selected by AptitudeNum, plus four
        /// lookup dictionaries cached in m_UserInfo.DidscDS. Returns null and sets strErrMsg when
        /// the connection cannot be opened or any query throws. strUpFileNum is placed unquoted
        /// into each WHERE clause, so it must be a report number; an empty value makes the first
        /// query fail and the method return null.
        /// </summary>
        public DataSet ReadDynamicCheckDataSet(string strUpFileNum, out string strErrMsg)
        {
            strErrMsg = "";
            // ds, comm and da start null so the finally block can dispose only the objects created
            // before a failure.
            DataSet ds = null;
            BelralinCommand comm = null;
            BelralinDataAdapter da = null;


            // Joins each stored certificate to its trade type and title level names. It turns the
            // numeric CertType 1, 2 or 3 into a label in CertTypeName; any other value, null
            // included, yields an empty label.
            string strSql0 = "select tbAptitudeDynamicCheckCert.*,tbTradeTypeDic.TradeTypeName,tbCertTitleLevelDic.TitleLevelName,case tbAptitudeDynamicCheckCert.CertType "
                           + "   when 1 then '综合资质' "
                           + "   when 2 then '专项' "
                           + "   when 3 then '劳务类' "
                           + "   else "
                           + "           '' "
                           + " end as CertTypeName "
                           + "from tbAptitudeDynamicCheckCert "
                           + " left join tbTradeTypeDic "
                           + "     on tbAptitudeDynamicCheckCert.TradeTypeNum = tbTradeTypeDic.TradeTypeNum "
                           + "left join tbCertTitleLevelDic "
                           + " on tbAptitudeDynamicCheckCert.TitleLevelNum       = tbCertTitleLevelDic.TitleLevel "
                           + "where tbAptitudeDynamicCheckCert.AptitudeNum=" + strUpFileNum;
            // Every report table is keyed by AptitudeNum, which SaveDynamicCheckData sets to the
            // tbUpFile number of the report.
            string strSql1 = "select * from TBAPTITUDE where AptitudeNum=" + strUpFileNum;
            string strSql2 = "select * from tbTradeComp         where AptitudeNum=" + strUpFileNum;
            string strSql3 = "select * from tbUserOwner         where AptitudeNum=" + strUpFileNum;
            // Adds the sex and technical title names for each technical staff row. Both joins are
            // left joins, so rows with unmatched codes keep null names instead of being dropped.
            string strSql4 = "select t.*,tbsexdic.sexName,tbTechTitleDic.TechTitleName from tbAptitudeTech  t "
                           + "   left join tbsexdic       tbsexdic       on t.sex         = tbsexdic.sexNum "
                           + "   left join tbTechTitleDic tbTechTitleDic on t.TechTitleNum= tbTechTitleDic.TechTitleNum "
                           + "     where AptitudeNum=" + strUpFileNum;
            string strSql5 = "select * from tbAptitudeRegPeople where AptitudeNum= " + strUpFileNum;
            string strSql6 = "select * from tbAptitudeProject   where AptitudeNum=" + strUpFileNum;
            string strSql7 = "select * from tbAptitudeBasicInfo where AptitudeNum=" + strUpFileNum;
            // Image rows are read whatever the province; SaveDynamicCheckData writes them back
            // only when the province number is "16".
            string strSql8 = "select * from tbAptitudeHnImg where AptitudeNum=" + strUpFileNum;
            // The connection is opened before the try block. A failure here returns null without
            // running the finally cleanup, and strErrMsg already holds the message set by
            // InitConnection.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                // One command and one adapter serve every query. Each later fill only swaps
                // SelectCommand.CommandText, so the tables are loaded one after another on the
                // same open connection.
                comm = m_UserInfo.CreateCommand();
                comm.CommandText = strSql1;
                da = m_UserInfo.CreateDataAdapter(comm);
                ds = new DataSet();
                // The table names given to DataAdapterFill are the names that SaveDynamicCheckData
                // looks up when this set comes back edited, for example tbAptitudeRegPeople,
                // tbAptitudeTech and tbAptitudeProject, so they must stay as written.
                m_UserInfo.DataAdapterFill(da, ds, "tbAptitude");

                //各种记录
                da.SelectCommand.CommandText = strSql2;
                m_UserInfo.DataAdapterFill(da, ds, "tbTradeComp");
                da.SelectCommand.CommandText = strSql3;
                m_UserInfo.DataAdapterFill(da, ds, "tbUserOwner");
                da.SelectCommand.CommandText = strSql4;
                m_UserInfo.DataAdapterFill(da, ds, "tbAptitudeTech");
                da.SelectCommand.CommandText = strSql5;
                m_UserInfo.DataAdapterFill(da, ds, "tbAptitudeRegPeople");
                da.SelectCommand.CommandText = strSql6;
                m_UserInfo.DataAdapterFill(da, ds, "tbAptitudeProject");
                // The certificate query strSql0 runs after the project query even though it is
                // declared first; only its table name, tbAptitudeDynamicCheckCert, identifies it
                // in the result.
                da.SelectCommand.CommandText = strSql0;
                m_UserInfo.DataAdapterFill(da, ds, "tbAptitudeDynamicCheckCert");
                da.SelectCommand.CommandText = strSql7;
                m_UserInfo.DataAdapterFill(da, ds, "tbAptitudeBasicInfo");
                da.SelectCommand.CommandText = strSql8;
                m_UserInfo.DataAdapterFill(da, ds, "tbAptitudeHnImg");

                //字典
                if (!m_UserInfo.DidscDS.Tables.Contains("TBPRINCIPALUNITDIC"))
                {
                    da.SelectCommand.CommandText = "SELECT * FROM TBPRINCIPALUNITDIC ORDER BY PRINCIPALUNITNUM";
                    m_UserInfo.DataAdapterFill(da, m_UserInfo.DidscDS, "TBPRINCIPALUNITDIC");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbTradeTypeDic"))
                {
                    da.SelectCommand.CommandText = "SELECT * FROM tbTradeTypeDic ORDER BY TradeTypeNum";
                    m_UserInfo.DataAdapterFill(da, m_UserInfo.DidscDS, "tbTradeTypeDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbTradeTypeBoundDic"))
                {
                    da.SelectCommand.CommandText = "SELECT * FROM tbTradeTypeBoundDic ORDER BY TRADETYPENUM";
                    m_UserInfo.DataAdapterFill(da, m_UserInfo.DidscDS, "tbTradeTypeBoundDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbCertTitleLevelDic"))
                {
                    da.SelectCommand.CommandText = "SELECT * FROM tbCertTitleLevelDic order by TitleLevel";
                    m_UserInfo.DataAdapterFill(da, m_UserInfo.DidscDS, "tbCertTitleLevelDic");
                }
                // The finally block still runs after this return value is taken, closing the
                // adapter and the connection.
                return ds;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                // The cleanup runs on success and on failure alike once the try block has been
                // entered, so the connection is closed before the caller sees the result.
                if (ds != null)
                    ds.Dispose();
                if (comm != null)
                    comm.Dispose();
                comm = null;
                ds = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }

        /// <summary>
        /// 读取本单位人员数据
        /// </summary>
        /// <param name="strUserNum"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet ReadUserInfoDataSet(string strUserNum, out string strErrMsg)
        {
            // Returns a DataSet with one table, tbUserInfo, holding the rows whose UserNum equals
            // strUserNum. On any failure it returns null with strErrMsg set. strUserNum is placed
            // unquoted into the WHERE clause.
            strErrMsg = "";
            DataSet ds = null;

            BelralinCommand comm = null;
            BelralinDataAdapter da = null;
            string strSql = "select * from tbUserInfo where UserNum=" + strUserNum;
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                // Uses the same command-then-adapter sequence as the other readers, with a single
                // fill.
                comm = m_UserInfo.CreateCommand();
                comm.CommandText = strSql;
                da = m_UserInfo.CreateDataAdapter(comm);
                ds = new DataSet();
                m_UserInfo.DataAdapterFill(da, ds, "tbUserInfo");
                return ds;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (ds != null)
                    ds.Dispose();
                if (comm != null)
                    comm.Dispose();
                comm = null;
                ds = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }

        /// <summary>
        /// 更新本单位职称人员专业信息，主要是为了上报专业名称准确
        /// </summary>
        /// <param name="strUserNum"></param>
        /// <param name="strOldSpecialtyName"></param>
        /// <param name="strSpecialtyName"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool UpdateUserSpecialtyInfo(string strUserNum, string strOldSpecialtyName, string strSpecialtyName, out string strErrMsg)
        {
            // Finds which of the user's three speciality columns holds strOldSpecialtyName and
            // overwrites that one column with strSpecialtyName. The comparison trims the stored
            // value but not strOldSpecialtyName, and the first matching column wins: if
            // SpecialityName and SpecialityName3 both hold the old name, only SpecialityName
            // changes. Returns true also when no column matches or the user does not exist; in
            // those cases nothing is written.
            strErrMsg = "";
            BelralinCommand comm = null;
            BelralinDataReader dr = null;
            // {0} receives a column name chosen below from three fixed names and {1} the user
            // number; only the new speciality name travels as a parameter.
            string strSql = "update tbUserInfo set {0}=@SpecialtyName where UserNum={1}";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            string strName = "";
            try
            {
                comm = m_UserInfo.CreateCommand();
                // All three speciality columns are read in one row so the tests below can decide
                // which one to overwrite.
                comm.CommandText = "select SpecialityName,SpecialityName2,SpecialityName3 from tbUserInfo where UserNum=" + strUserNum;
                dr = comm.ExecuteReader();
                if (dr.Read())
                {
                    // Example: SpecialityName2 stored as " Civil " and strOldSpecialtyName "Civil"
                    // match after the trim, so SpecialityName2 is chosen when SpecialityName does
                    // not already match.
                    if (dr["SpecialityName"].ToString().Trim() == strOldSpecialtyName)
                        strName = "SpecialityName";
                    else if (dr["SpecialityName2"].ToString().Trim() == strOldSpecialtyName)
                        strName = "SpecialityName2";
                    else if (dr["SpecialityName3"].ToString().Trim() == strOldSpecialtyName)
                        strName = "SpecialityName3";
                }
                // The reader is closed before the same command runs the update on the same
                // connection.
                dr.Close();
                // strName stays empty when no column matched, which skips the update but still
                // returns true.
                if (strName != "")
                {
                    comm.CommandText = string.Format(strSql, strName, strUserNum);
                    // A null new name is stored as an empty string. Throughout this class the
                    // third CreateParamter argument is -1 for most values, 2 for date values and 1
                    // for byte content.
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@SpecialtyName", strSpecialtyName ?? "", -1));
                    comm.ExecuteNonQuery();
                }
                // Success means the statements ran, not that a row was changed.
                return true;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (dr != null)
                    dr.Dispose();
                dr = null;
                if (comm != null)
                    comm.Dispose();
                comm = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 动态核查职称人员
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet ReadUserInfoDataSet_DynamicCheck(out string strErrMsg)
        {
            // Gathers the candidate lists for a new dynamic-check report into one DataSet:
            // technical staff in tbUserInfo1, registered staff in tbUserInfo2, projects in tbOp,
            // company certificates in tbCorpCertInfo and their trade lines in tbCertListInfo. It
            // also caches TBSPECIALITYDIC in DidscDS. tbUserInfo1, tbUserInfo2 and tbOp gain a
            // bool IsSelected column left null for the caller. Returns null with strErrMsg set on
            // failure.
            strErrMsg = "";
            BelralinCommand comm = null;
            BelralinDataAdapter da = null;
            DataSet ds = null;
            //技术人员
            string strSql = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, " +
                                " tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex," +
                                " tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo," +
                                " tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, " +
                                " ({0}-year(tbUserInfo.birthday))           as age,({0}-tbUserInfo.NOWSPECIALITYBDATE) as workyear "+
                                " from tbUserInfo tbUserInfo " +
                                " left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum " +
                                " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum " +
                                " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum " +
                                " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum " +
                                " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM " +
                                " where IsBackUp>=1  order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            // The technical staff query keeps users with IsBackUp of 1 or more, ordered by name
            // and first speciality. Age is the current year in {0} minus the birth year, and
            // workyear is that year minus NOWSPECIALITYBDATE, so both are whole-year differences
            // that ignore month and day. SQLite has no year() function, so its variant takes the
            // year from strftime('%Y', birthday) and is otherwise identical.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSql = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, " +
                                " tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex," +
                                " tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo," +
                                " tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, " +
                                " ({0}-strftime('%Y',tbUserInfo.birthday))           as age,({0}-tbUserInfo.NOWSPECIALITYBDATE) as workyear " +
                                " from tbUserInfo tbUserInfo " +
                                " left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum " +
                                " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum " +
                                " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum " +
                                " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum " +
                                " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM " +
                                " where IsBackUp>=1  order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            }

            //注册人员
            string strSql2 = " select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, " +
                            " tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo, " +
                            " tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,tbRegThing.RegLevel," +
                            " tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME," +
                            " tbsexdic.sexName,tbRegEngineerTypeDic.RegEngineerTypeNum,"+
                            " case "+
                            "  when tbUserInfo.NowEngageEDate is null then 0"+
                            " else 1 end IsRetire,"+
                            " case "+
                            "  when tbUserInfo.NowEngageEDate is null then '否'"+
                            " else '是' end IsEDate,"+
                            " {0}-year(tbUserInfo.birthday) as age "+
                            " from tbUserInfo tbUserInfo" +
                            " left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex" +
                            " left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum" +
                            " left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM" +
                            " left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum" +
                            " where tbUserInfo.IsBackUp>=1 and tbUserInfo.UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum<>'600') "+
                            " and (tbRegThing.IsDownRegUser=1 or tbRegThing.RegEngineerTypeNum in ('231','232','211')) order by tbUserInfo.UserNum,tbRegThing.RegEngineerTypeNum ";
            // Registered staff query. It selects users with IsBackUp of 1 or more who hold a
            // tbRegThing row of a type other than '600', joined to each of their registration
            // rows. It keeps those rows where IsDownRegUser is 1 or the type is '231', '232' or
            // '211', so a person with two such registrations appears twice. The SQL IsRetire and
            // IsEDate columns reflect only whether NowEngageEDate is set; the loop further down
            // overwrites both.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSql2 = " select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, " +
                            " tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo, " +
                            " tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,tbRegThing.RegLevel," +
                            " tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME," +
                            " tbsexdic.sexName,tbRegEngineerTypeDic.RegEngineerTypeNum," +
                            " case " +
                            "  when tbUserInfo.NowEngageEDate is null then 0" +
                            " else 1 end IsRetire," +
                            " case " +
                            "  when tbUserInfo.NowEngageEDate is null then '否'" +
                            " else '是' end IsEDate," +
                            " {0}-strftime('%Y',tbUserInfo.birthday) as age " +
                            " from tbUserInfo tbUserInfo" +
                            " left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex" +
                            " left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum" +
                            " left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM" +
                            " left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum" +
                            " where tbUserInfo.IsBackUp>=1 and tbUserInfo.UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum<>'600') "+
                            " and (tbRegThing.IsDownRegUser=1 or tbRegThing.RegEngineerTypeNum in ('231','232','211')) order by tbUserInfo.UserNum,tbRegThing.RegEngineerTypeNum ";
            }

            //企业资质
            string strSql0 = "select * from tbCorpCertInfo where ((CertTypeNum='200') or (CertTypeNum='300')) and IsDownload=1";
            string strSql3 = "";
            // A FullCorpCode starting with "20" narrows the trade lines to types '941' through
            // '948'; every other code keeps all trade types from '900' upward, compared as text.
            // This test runs before InitConnection and outside the try block, so a FullCorpCode
            // shorter than two characters throws out of the method instead of returning null.
            if (m_UserInfo.FullCorpCode.Substring(0, 2) == "20")
            {

                // Both variants take trade lines only from certificates of type '200' or '300'
                // marked IsDownload=1, and add the trade type, bound and level names through left
                // joins.
                strSql3 = "select tbCorpCertInfo.AwardDate,tbCorpCertInfo.CertEffectDate,tbCorpCertInfo.CertCode, tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName from "
                   + " tbCorpCertInfo inner join tbCertListInfo on tbCorpCertInfo.CertNum=tbCertListInfo.CertNum "
                   + " left join tbTradeTypeDic  on tbCertListInfo.TradeTypeNum = tbTradeTypeDic.TradeTypeNum "
                   + " left join tbTradeTypeBoundDic on (tbCertListInfo.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum and tbCertListInfo.TradeBoundNum = tbTradeTypeBoundDic.TradeBoundNum) "
                   + " left join tbCertTitleLevelDic on tbCertListInfo.TitleLevelNum = tbCertTitleLevelDic.TitleLevel "
                   + " where ((tbCorpCertInfo.CertTypeNum='200') or (tbCorpCertInfo.CertTypeNum='300')) and  tbCorpCertInfo.IsDownload=1 and tbCertListInfo.TradeTypeNum>='900' and tbCertListInfo.TradeTypeNum in('941','942','943','944','945','946','947','948') "
                   + " order by tbCertListInfo.IsPriTrade desc";
            }
            else
            {
                strSql3 = "select tbCorpCertInfo.AwardDate,tbCorpCertInfo.CertEffectDate,tbCorpCertInfo.CertCode, tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName from "
                   + " tbCorpCertInfo inner join tbCertListInfo on tbCorpCertInfo.CertNum=tbCertListInfo.CertNum "
                   + " left join tbTradeTypeDic  on tbCertListInfo.TradeTypeNum = tbTradeTypeDic.TradeTypeNum "
                   + " left join tbTradeTypeBoundDic on (tbCertListInfo.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum and tbCertListInfo.TradeBoundNum = tbTradeTypeBoundDic.TradeBoundNum) "
                   + " left join tbCertTitleLevelDic on tbCertListInfo.TitleLevelNum = tbCertTitleLevelDic.TitleLevel "
                   + " where ((tbCorpCertInfo.CertTypeNum='200') or (tbCorpCertInfo.CertTypeNum='300')) and  tbCorpCertInfo.IsDownload=1 and tbCertListInfo.TradeTypeNum>='900' "
                   + " order by tbCertListInfo.IsPriTrade desc";
            }

            // From here on, failures are reported through strErrMsg; nothing above this point
            // opened a connection.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            // drRegUser and i live outside the try block and are used only by the speciality
            // expansion loop.
            DataRow drRegUser;
            int i;
            try
            {
                comm = m_UserInfo.CreateCommand();
                ds = new DataSet();
                da = m_UserInfo.CreateDataAdapter(comm);

                // Both user queries receive the current year through string.Format, so the
                // database computes age and workyear as year differences.
                da.SelectCommand.CommandText = string.Format(strSql, DateTime.Now.Year);
                // Technical staff go to tbUserInfo1 and registered staff to tbUserInfo2; later
                // steps here and callers look the tables up by these names.
                m_UserInfo.DataAdapterFill(da, ds, "tbUserInfo1");
                da.SelectCommand.CommandText = string.Format(strSql2, DateTime.Now.Year);
                m_UserInfo.DataAdapterFill(da, ds, "tbUserInfo2");

                // Retirement is recomputed locally and replaces the database value. A row gets 1
                // when sex is "1" and age is over 55, or sex is "0" and age is over 60, and 0
                // otherwise, including when age is null. Example: sex "1" with age 56 gives 1, age
                // 55 gives 0. An age that does not parse as an integer throws, and the method
                // returns null.
                foreach (DataRow dr in ds.Tables["tbUserInfo2"].Rows)
                {
                    dr["IsRetire"] = 0;
                    if (dr["age"] != DBNull.Value)
                    {
                        if (dr["sex"].ToString() == "1" && int.Parse(dr["age"].ToString()) > 55)
                            dr["IsRetire"] = 1;
                        else if (dr["sex"].ToString() == "0" && int.Parse(dr["age"].ToString()) > 60)
                            dr["IsRetire"] = 1;
                    }
                    // IsEDate mirrors the recomputed IsRetire as text: "否" for 0 and "是" for 1.
                    dr["IsEDate"] = dr["IsRetire"].ToString()=="0"?"否":"是";
                }

                // Fills tbOp through the same adapter and connection; the DataSet is passed by ref
                // although the method only adds a table to it.
                ReadProjectInfoDataSet_DynamicCheck(da, ref ds);


                // IsSelected is added after the fills because the queries do not return it; the
                // new column starts null in every row.
                ds.Tables["tbUserInfo1"].Columns.Add("IsSelected", typeof(bool));
                ds.Tables["tbUserInfo2"].Columns.Add("IsSelected", typeof(bool));
                drRegUser = null;
                // Expands each person with extra specialities into several rows so each speciality
                // can be chosen on its own. Walking from the last row downward keeps the inserted
                // copies out of the rows still to visit. Example: one row with SpecialityName S1,
                // SpecialityName2 S2 and SpecialityName3 S3 ends as three rows whose
                // SpecialityName reads S3, S2, S1 in that order, all other columns equal.
                for (i = ds.Tables["tbUserInfo1"].Rows.Count - 1; i >= 0; i--)
                {
                    if (ds.Tables["tbUserInfo1"].Rows[i]["SpecialityName2"].ToString() != "")
                    {
                        // NewRow gives a detached row with the table schema. Every column is
                        // copied before SpecialityName is replaced, so the copy still carries
                        // SpecialityName2 and SpecialityName3.
                        drRegUser = ds.Tables["tbUserInfo1"].NewRow();
                        foreach (DataColumn dc in ds.Tables["tbUserInfo1"].Columns)
                        {
                            drRegUser[dc] = ds.Tables["tbUserInfo1"].Rows[i][dc];
                        }
                        drRegUser["SpecialityName"] = ds.Tables["tbUserInfo1"].Rows[i]["SpecialityName2"];
                        // InsertAt puts the copy at index i and moves the original to i+1, so the
                        // next index, i-1, is still an unvisited row.
                        ds.Tables["tbUserInfo1"].Rows.InsertAt(drRegUser, i);
                    }
                    // When a SpecialityName2 copy was just inserted, Rows[i] is that copy. It
                    // still carries the original SpecialityName3, so the third speciality is found
                    // and copied from it.
                    if (ds.Tables["tbUserInfo1"].Rows[i]["SpecialityName3"].ToString() != "")
                    {
                        drRegUser = ds.Tables["tbUserInfo1"].NewRow();
                        foreach (DataColumn dc in ds.Tables["tbUserInfo1"].Columns)
                        {
                            drRegUser[dc] = ds.Tables["tbUserInfo1"].Rows[i][dc];
                        }
                        drRegUser["SpecialityName"] = ds.Tables["tbUserInfo1"].Rows[i]["SpecialityName3"];
                        ds.Tables["tbUserInfo1"].Rows.InsertAt(drRegUser, i);
                    }
                }


                //企业资质
                da.SelectCommand.CommandText = strSql0;
                // Loads company certificates of type '200' or '300' marked IsDownload=1; the query
                // has no placeholders.
                m_UserInfo.DataAdapterFill(da, ds, "tbCorpCertInfo");

                //资质专业
                da.SelectCommand.CommandText = strSql3;
                // Trade lines come back with IsPriTrade descending, so lines flagged as primary
                // come first.
                m_UserInfo.DataAdapterFill(da, ds, "tbCertListInfo");

                //专业字典
                if (!m_UserInfo.DidscDS.Tables.Contains("TBSPECIALITYDIC"))
                {
                    // As with the other dictionaries, TBSPECIALITYDIC is loaded into the shared
                    // DidscDS only once.
                    da.SelectCommand.CommandText = "SELECT * FROM TBSPECIALITYDIC ORDER BY SPECIALITYNAME";
                    m_UserInfo.DataAdapterFill(da, m_UserInfo.DidscDS, "TBSPECIALITYDIC");
                }
                // TBSPECIALITYDIC is not in the returned set; callers read it from DidscDS.
                return ds;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (ds != null)
                    ds.Dispose();
                if (comm != null)
                    comm.Dispose();
                comm = null;
                ds = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }

        /// <summary>
        /// Adds table tbOp to ds with every project that has at least one tbOpInfoDetail row (an
        /// inner join), newest CrDate first, plus a bool IsSelected column. A project with several
        /// detail rows appears once per detail row. The caller owns the adapter and the open
        /// connection, and exceptions reach the caller's catch block.
        /// </summary>
        private void ReadProjectInfoDataSet_DynamicCheck(BelralinDataAdapter da, ref DataSet ds)
        {
            // JOBALWAYSTIME is exposed as sResult, and BEDate is the same constant text in every
            // row.
            string sql = " select tbOp.optypenum,tbOp.OpNum,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName,tbOp.OpSize,tbOp.JOBALWAYSTIME as sResult, "
                       + " tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM, "
                       + " TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM,TBBARGAIN.BargainName,tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName,'95-99' as BEDate "
                       + " From tbOp tbOp " 
                       + " left  join tbOpTypeDic          tbOpTypeDic          on tbOp.OpTypeNum               = tbOpTypeDic.OpTypeNum " 
                       + " inner join tbOpInfoDetail       tbOpInfoDetail       on tbOp.Opnum                   = tbOpInfoDetail.opnum " 
                       + " left  join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM " 
                       + " left  join TBBARGAIN            TBBARGAIN            on tbOp.BARGAINnum              = TBBARGAIN.BARGAINnum "
                       + " order by tbOp.CrDate desc";
            // Access requires each join in a chain to be wrapped in parentheses, so it gets the
            // same query with nested brackets.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                sql = " select tbOp.optypenum,tbOp.OpNum,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName,tbOp.OpSize,tbOp.JOBALWAYSTIME as sResult, "
                       + " tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM, "
                       + " TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM,TBBARGAIN.BargainName,tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName,'95-99' as BEDate "
                       + " From ((((tbOp "
                       + "   left join tbOpTypeDic          tbOpTypeDic          on tbOp.OpTypeNum               = tbOpTypeDic.OpTypeNum) "
                       + "  inner join tbOpInfoDetail       tbOpInfoDetail       on tbOp.Opnum                   = tbOpInfoDetail.opnum) "
                       + "  left join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM) "
                       + "  left join TBBARGAIN            TBBARGAIN            on tbOp.BARGAINnum              = TBBARGAIN.BARGAINnum) "
                       + " order by tbOp.CrDate desc";
            }
            // The caller's adapter is reused, so after this call its text is the project query
            // until the caller sets another.
            da.SelectCommand.CommandText = sql;
            m_UserInfo.DataAdapterFill(da, ds, "tbOp");
            // The table exists only after the fill above, so the column can be added only here.
            ds.Tables["tbOp"].Columns.Add("IsSelected", typeof(bool));
        }

        /// <summary>
        /// Returns one list of people for a picker. IsTechUser 1 selects technical staff with one
        /// row per speciality; 2 selects registered staff with IsRetire and IsEDate recomputed.
        /// Both get a bool IsSelected column. For any other value no query text is set before the
        /// fill. Returns null with strErrMsg set on failure.
        /// </summary>
        public DataTable ReadDynamicCheckAllUserInfoDataTable(int IsTechUser,out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand comm = null;
            BelralinDataAdapter da = null;
            DataTable dt = null;
            // An always-true condition that fills the {0} slot inside the tbRegThing subquery of
            // strSql2.
            string whereStr = " 2>1";
            
            // Fills the {1} slot after the subquery. It drops joined registration rows of type
            // '600' while keeping the same person's other registration rows.
            string whereStr2 = " and tbRegThing.RegEngineerTypeNum<>'600'";
            // A technical user qualifies when IsTechUser is 1. Otherwise the user needs
            // WorkThingNum '001', '002' or '003' and employment on the date in {0}: NowEngageDate
            // on or before it, NowEngageEDate empty or on or after it. The user must also meet one
            // of three tests: workyear of at least 10 with the title code read from its third
            // character equal to '3', a registration type whose third character is '1', or a title
            // code part '1' or '2'. WorkThingNum '008' is excluded in every case.
            string strSql = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, " +
                                " tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex," +
                                " tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo," +
                                " tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, " +
                                " ({1}-year(tbUserInfo.birthday))           as age,({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear "+
                                " from tbUserInfo tbUserInfo " +
                                " left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum " +
                                " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum " +
                                " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum " +
                                " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum " +
                                " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM " +
                                " where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' " +
                                " and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') "+
                                " and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substring(tbUserInfo.techtitlenum,3,3)='3')  "+
                                " or tbUserInfo.UserNum in (select UserNum from tbregthing where substring(REGENGINEERTYPENUM,3,3)='1') "+
                                " or substring(tbUserInfo.TechtitleNum,3,3) in ('1','2'))))) " +
                                " and tbUserInfo.WorkThingNum<>'008' " +
                                " order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";

            // The SQLite variant uses strftime for the birth year and substr(...,3,1), which
            // compares only the single third character of each code.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSql = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, " +
                                " tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex," +
                                " tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo," +
                                " tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, " +
                                " ({1}-strftime('%Y',tbUserInfo.birthday))           as age,({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear " +
                                " from tbUserInfo tbUserInfo " +
                                " left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum " +
                                " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum " +
                                " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum " +
                                " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum " +
                                " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM " +
                                " where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' " +
                                " and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') " +
                                " and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substr(tbUserInfo.techtitlenum,3,1)='3')  " +
                                " or tbUserInfo.UserNum in (select UserNum from tbregthing where substr(REGENGINEERTYPENUM,3,1)='1') " +
                                " or substr(tbUserInfo.TechtitleNum,3,1) in ('1','2'))))) " +
                                " and tbUserInfo.WorkThingNum<>'008' " +
                                " order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            }


            // Registered staff rows, one per registration of each user holding a non-'600'
            // registration. {0} adds a condition inside the subquery, {1} a condition after it,
            // and {2} receives the current year for age. Unlike the registered-staff query in
            // ReadUserInfoDataSet_DynamicCheck, there is no IsBackUp or IsDownRegUser condition.
            string strSql2 = " select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, " +
                            " tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo, " +
                            " tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,tbRegThing.RegLevel," +
                            " tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME," +
                            " tbsexdic.sexName,tbRegEngineerTypeDic.RegEngineerTypeNum, "+
                            " case "+
                            "  when tbUserInfo.NowEngageEDate is null then 0"+
                            " else 1 end IsRetire,"+
                            " case "+
                            "  when tbUserInfo.NowEngageEDate is null then '否'"+
                        " else '是' end IsEDate,"+
                        " {2}-year(tbUserInfo.birthday) as age " +
                        " from tbUserInfo tbUserInfo" +
                            " left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex" +
                            " left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum" +
                            " left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM" +
                            " left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum " +
                            " where tbUserInfo.UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum<>'600' and {0}) {1}";
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSql2 = " select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, " +
                            " tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo, " +
                            " tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,tbRegThing.RegLevel," +
                            " tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME," +
                            " tbsexdic.sexName,tbRegEngineerTypeDic.RegEngineerTypeNum," +
                            " case " +
                            "  when tbUserInfo.NowEngageEDate is null then 0" +
                            " else 1 end IsRetire," +
                            " case " +
                            "  when tbUserInfo.NowEngageEDate is null then '否'" +
                        " else '是' end IsEDate," +
                        " {2}-strftime('%Y',tbUserInfo.birthday) as age " +
                        " from tbUserInfo tbUserInfo" +
                            " left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex" +
                            " left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum" +
                            " left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM" +
                            " left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum " +
                            " where tbUserInfo.UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum<>'600' and {0}) {1}";
            }

            // Access gets its own versions of both queries with parenthesized joins; it keeps
            // year() and substring() as in the MSSQL text.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                strSql = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, " +
                                " tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex," +
                                " tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo," +
                                " tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, " +
                                " ({1}-year(tbUserInfo.birthday))           as age,({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear " +
                                " from (((((tbUserInfo tbUserInfo " +
                                "  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum) " +
                                "  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum) " +
                                "  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum) " +
                                "  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum) " +
                                "  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM) " +
                                " where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' " +
                                " and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') " +
                                " and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substring(tbUserInfo.techtitlenum,3,3)='3')  " +
                                " or tbUserInfo.UserNum in (select UserNum from tbregthing where substring(REGENGINEERTYPENUM,3,3)='1') " +
                                " or substring(tbUserInfo.TechtitleNum,3,3) in ('1','2'))))) " +
                                " and tbUserInfo.WorkThingNum<>'008' " +
                                " order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";

                strSql2 = " select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, " +
                            " tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo, " +
                            " tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,tbRegThing.RegLevel," +
                            " tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME," +
                            " tbsexdic.sexName, "+
                            " case "+
                            "  when tbUserInfo.NowEngageEDate is null then 0"+
                            " else 1 end IsRetire,"+
                            " tbRegEngineerTypeDic.RegEngineerTypeNum,"+
                            " case "+
                            "  when tbUserInfo.NowEngageEDate is null then '否'"+
                            " else '是' end IsEDate,"+
                            " {2}-year(tbUserInfo.birthday) as age "+
                            " from ((((tbUserInfo " +
                            "  left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex) " +
                            "  left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum) " +
                            "  left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM) " +
                            "  left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum)" +
                            " where tbUserInfo.UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum<>'600' and {0}) {1}";
            }

            // No connection was opened above, so returning here needs no cleanup.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                comm = m_UserInfo.CreateCommand();
                dt = new DataTable();
                // For IsTechUser 1, the technical query receives today's date as yyyy-MM-dd in {0}
                // and the year in {1}. For 2, the registered query receives whereStr, whereStr2
                // and the year.
                da = m_UserInfo.CreateDataAdapter(comm);
                //技术人员
                if (IsTechUser == 1)
                    da.SelectCommand.CommandText = string.Format(strSql, DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.Year);
                else if (IsTechUser == 2)           //注册人员
                    da.SelectCommand.CommandText = string.Format(strSql2, whereStr, whereStr2, DateTime.Now.Year);
                // Fills the bare DataTable; no table name is needed because only one result set is
                // read.
                m_UserInfo.DataAdapterFill(da, dt);
                if (IsTechUser == 2)
                {
                    // Same retirement rule as in ReadUserInfoDataSet_DynamicCheck: sex "1" over 55
                    // or sex "0" over 60 gives 1, and anything else, including a null age, gives
                    // 0.
                    foreach (DataRow dr in dt.Rows)
                    {
                        dr["IsRetire"]= 0;
                        if (dr["age"] != DBNull.Value)
                        {
                            if (dr["sex"].ToString() == "1" && int.Parse(dr["age"].ToString()) > 55)
                                dr["IsRetire"] = 1;
                            else if (dr["sex"].ToString() == "0" && int.Parse(dr["age"].ToString()) > 60)
                                dr["IsRetire"] = 1;
                        }
                        dr["IsEDate"] = dr["IsRetire"].ToString() == "0" ? "否" : "是";
                    }

                }
                // IsSelected is added before the speciality expansion so that the copied rows
                // carry the column too.
                dt.Columns.Add("IsSelected", typeof(bool));
                if (IsTechUser == 1)
                {
                    DataRow drRegUser = null;
                    // Same backward expansion as in ReadUserInfoDataSet_DynamicCheck: a person
                    // with SpecialityName2 and SpecialityName3 set yields rows ordered third,
                    // second, then first speciality.
                    for (int i = dt.Rows.Count - 1; i >= 0; i--)
                    {
                        if (dt.Rows[i]["SpecialityName2"].ToString() != "")
                        {
                            drRegUser = dt.NewRow();
                            foreach (DataColumn dc in dt.Columns)
                            {
                                drRegUser[dc] = dt.Rows[i][dc];
                            }
                            drRegUser["SpecialityName"] = dt.Rows[i]["SpecialityName2"];
                            dt.Rows.InsertAt(drRegUser, i);
                        }
                        if (dt.Rows[i]["SpecialityName3"].ToString() != "")
                        {
                            drRegUser = dt.NewRow();
                            foreach (DataColumn dc in dt.Columns)
                            {
                                drRegUser[dc] = dt.Rows[i][dc];
                            }
                            drRegUser["SpecialityName"] = dt.Rows[i]["SpecialityName3"];
                            dt.Rows.InsertAt(drRegUser, i);
                        }
                    }
                }
                // The finally block disposes dt after this value is taken and closes the
                // connection.
                return dt;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (dt != null)
                    dt.Dispose();
                if (comm != null)
                    comm.Dispose();
                comm = null;
                dt = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }

        /// <summary>
        /// Writes a complete dynamic-check report. Before the transaction, it derives a new
        /// barcode, reads company and chief-engineer details, and counts staff by title and
        /// registration type. Inside one transaction, it creates or renumbers the tbUpFile record,
        /// deletes every child row of the report, and inserts the rows from ds plus computed
        /// summary rows. strID is in/out: "" or "-1" creates a report, any other value replaces
        /// that report, and on success strID holds the number now in use.
        /// </summary>
        public bool SaveDynamicCheckData(ref string strID, string strUpFileName, DataSet ds, string strAppArea, string strProvinceNum, out string strErrMsg)
        {
            // ds must hold tbAptitudeDynamicCheckCert, TBAPTITUDEBASICINFO with at least one row,
            // tbAptitudeRegPeople, tbAptitudeTech, tbTradeComp, tbUserOwner and tbAptitudeProject,
            // plus tbAptitudeHnImg when the province is "16". A table that is absent throws inside
            // the transaction, the save is rolled back, and false is returned.
            strErrMsg = "";

            BelralinTransaction tran = null;
            BelralinCommand comm = null;
            BelralinDataReader dr = null;
            BelralinDataAdapter da = null;
            object objValue = null;
            DataTable dtRegPeople = null;
            DataTable dtTechPeople = null;
            string strUpFileNum = "";
            // {0} receives the report number, {1} the file type (13 below), {3} the creation time
            // and {4} the user id. {2} is not used because the file name is bound as @UpFileName.
            string sql1 = "insert into tbUpfile(UpFileNum,UpFileTypeNum,UpFileName,CreateDate,UserNum,ValidateCode) values({0},{1},@UpFileName,'{3}',{4},'KH20130514')";
            // One row per certificate in ds.tbAptitudeDynamicCheckCert. AppCertNum and IsMaster
            // are computed by this method; the other values come from the row.
            string sql2 = "insert into tbAptitudeDynamicCheckCert(AppCertNum,AptitudeNum,CertCode,TradeTypeNum,TradeBoundName,TitleLevelNum,AwardDate,CertEffectDate,CertType,IsMaster,SortNum,TradeTypeBoundChildMark) values(@AppCertNum,@AptitudeNum,@CertCode,@TradeTypeNum,@TradeBoundName,@TitleLevelNum,@AwardDate,@CertEffectDate,@CertType,@IsMaster,@SortNum,@TradeTypeBoundChildMark)";

            string sql3 = "insert into tbAptitude(DeclareDate,AppCertNum,AptitudeNum,ATypeNum,AppArea) values (@DeclareDate,@AppCertNum,@AptitudeNum,@ATypeNum,@AppArea)";
            // [Memo] is bracket-quoted here and in sql13 and sql14, an identifier quoting that
            // MSSQL, Access and SQLite all accept.
            string sql12 = "insert into tbAptitudeProject(projectNum,opName,ProlevelNum,comDate,OpSize,Bdate,Edate,MassResult,[Memo],TradeBoundNum,DworkPhaseNum,OpTypeNum,SortNum,IsBackUP,AptitudeNum) "
                            + " values(@projectNum,@opName,@ProlevelNum,@comDate,@OpSize,@Bdate,@Edate,@MassResult,@Memo,@TradeBoundNum,@DworkPhaseNum,@OpTypeNum,@SortNum,@IsBackUP,@AptitudeNum)";
            // Technical staff rows. Qualification and the three registration columns are filled
            // per person during the save; the rest comes from ds.tbAptitudeTech.
            string sql13 = "insert into tbAptitudeTech(DutyNum,TechTitleNum,TechNum,UserName,Sex,Age,SpecialityNum,WorkYear,FinishSchool,GraduateDate,IDCard,[Memo],LearnSpec,SortNum,TechType,Degree, "
                        + "Qualification,RegCertNum,regSealNum,RegSpecialtyNum,AptitudeNum) "
                              + "values (@DutyNum,@TechTitleNum,@TechNum,@UserName,@Sex,@Age,@SpecialityNum,@WorkYear,@FinishSchool,@GraduateDate,@IDCard,@Memo,@LearnSpec,@SortNum,"
                             + "@TechType,@Degree, @Qualification,@RegCertNum,@regSealNum,@RegSpecialtyNum,@AptitudeNum)";
            // Registered staff rows, copied column by column from ds.tbAptitudeRegPeople, with
            // SortNum recomputed before insertion.
            string sql14 = "insert into tbAptitudeRegPeople(SpecialityNum,RegNum,RegLevel,UserName,Age,RegEngineerTypeNum,RegSealNum,IsRetire,IDCard,[Memo],SortNum,RegCertNum,RegSpecialtyNum,CopyRegSpecialtyNum,AptitudeNum) "
                              + "values (@SpecialityNum,@RegNum,@RegLevel,@UserName,@Age,@RegEngineerTypeNum,@RegSealNum,@IsRetire,@IDCard,@Memo,@SortNum,@RegCertNum,@RegSpecialtyNum,@CopyRegSpecialtyNum,@AptitudeNum)";
            // Copies the company's own record from TBCORPBASICINFO into the report, taking only
            // the first row (top 1) and mixing in computed parameters. BANK becomes ACCOUNTBANK
            // and ACCOUNT joined by ';'. CORPBIRTHYEAR keeps only its year, while CorpBirthDate
            // receives the full value. ORGANDEPARTCHART, MASSCHART, ISORGANWORD and ISMASSWORD are
            // written as NULL.
            string sql15 = "INSERT INTO TBAPTITUDEBASICINFO(APTITUDENUM,APTITUDEKINDNUM,CORPNAME,CORPCODE,OWNERDEPART,LICENSENUM,STATENUM,REGPRIN,BANK,"
                            + "CORPBIRTHYEAR,POSTALCODE,CORPINTRO,ADDRESS,ORGANDEPARTCHART,OFFICEPHONE,MASSCHART,LEGALMAN,LEGALMANDUTY,"
                            + "COPRCMAN,CORPDMANDUTY,PRINCIPALUNITNUM,BACKBONETECPLC,ISORGANWORD,ISMASSWORD,"
                            + "CERTTYPENUM,OWNERCITY,TECHMAN,TECHMANDUTY,FIRSTBIRTHYEAR,ADMINSUBJECTIONNAME,ISTECHTYPE,CHECKMEMO,"
                            + "APTITUDEECONTYPENUM,BARCODE,CorpBirthDate,TechManTitle,AptitudeCertNum,CertMark,LegalManPhone,LegalManMobile) "
                            + "SELECT top 1 @APTITUDENUM,@APTITUDEKINDNUM,CORPNAME,CORPCODE,OWNERDEPART,LICENSENUM,STATENUM,REGPRIN,ACCOUNTBANK + ';'+ ACCOUNT,"
                            + "year(CORPBIRTHYEAR),POSTALCODE,CORPINTRO,ADDRESS,NULL,OFFICEPHONE,NULL,LEGALMAN,LEGALMANDUTY,COPRCMAN,CORPDMANDUTY,PRINCIPALUNITNUM,"
                            + "BACKBONETECPLC,NULL,NULL,CERTTYPENUM,OWNERCITY,TECHMAN,TECHMANDUTY,FIRSTBIRTHYEAR,@ADMINSUBJECTIONNAME,@ISTECHTYPE,@CHECKMEMO,APTITUDEECONTYPENUM,@BARCODE,"
                            + "CORPBIRTHYEAR,TechManTechTitle,@AptitudeCertNum,@CertMark,LegalManPhone,@LegalManMobile FROM TBCORPBASICINFO";
            // SQLite has no top, so limit 1 takes the first row, and strftime('%Y', ...) extracts
            // the year.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                sql15 = "INSERT INTO TBAPTITUDEBASICINFO(APTITUDENUM,APTITUDEKINDNUM,CORPNAME,CORPCODE,OWNERDEPART,LICENSENUM,STATENUM,REGPRIN,BANK,"
                                + "CORPBIRTHYEAR,POSTALCODE,CORPINTRO,ADDRESS,ORGANDEPARTCHART,OFFICEPHONE,MASSCHART,LEGALMAN,LEGALMANDUTY,"
                                + "COPRCMAN,CORPDMANDUTY,PRINCIPALUNITNUM,BACKBONETECPLC,ISORGANWORD,ISMASSWORD,"
                                + "CERTTYPENUM,OWNERCITY,TECHMAN,TECHMANDUTY,FIRSTBIRTHYEAR,ADMINSUBJECTIONNAME,ISTECHTYPE,CHECKMEMO,"
                                + "APTITUDEECONTYPENUM,BARCODE,CorpBirthDate,TechManTitle,AptitudeCertNum,CertMark,LegalManPhone,LegalManMobile) "
                                + "SELECT @APTITUDENUM,@APTITUDEKINDNUM,CORPNAME,CORPCODE,OWNERDEPART,LICENSENUM,STATENUM,REGPRIN,ACCOUNTBANK + ';'+ ACCOUNT,"
                                + "strftime('%Y',CORPBIRTHYEAR),POSTALCODE,CORPINTRO,ADDRESS,NULL,OFFICEPHONE,NULL,LEGALMAN,LEGALMANDUTY,COPRCMAN,CORPDMANDUTY,"
                                + "PRINCIPALUNITNUM,"
                                + "BACKBONETECPLC,NULL,NULL,CERTTYPENUM,OWNERCITY,TECHMAN,TECHMANDUTY,FIRSTBIRTHYEAR,@ADMINSUBJECTIONNAME,@ISTECHTYPE,@CHECKMEMO,"
                                + "APTITUDEECONTYPENUM,@BARCODE,"
                                + "CORPBIRTHYEAR,TechManTechTitle,@AptitudeCertNum,@CertMark,LegalManPhone,@LegalManMobile "
                                + " FROM TBCORPBASICINFO limit 1";
            }
            // Report tree rows from ds.tbTradeComp and, through sql17, per-person ownership rows
            // from ds.tbUserOwner, both re-keyed to the report number.
            string sql16 = "insert into tbTradeComp(TradeCompNum,parentNum,HasUser,NodeType,NodeName,UserCount,Ktechtype,AptitudeNum) "
                            + "values (@TradeCompNum,@parentNum,@HasUser,@NodeType,@NodeName,@Usercount,@Ktechtype,@AptitudeNum)";
            string sql17 = " insert into tbUserOwner(TechNum,KTechType,TradeCompNum,SortNum,SPName,UserCount,AptitudeNum,OwnerSpecialityName) "
                          + " values (@TechNum,@KTechType,@TradeCompNum,@SortNum,@SPName,@UserCount,@AptitudeNum,@OwnerSpecialityName)";
            string sqlHnImg = "";
            // Image rows are written only when strProvinceNum is "16". For other values sqlHnImg
            // stays empty and the image loop below is skipped.
            if (strProvinceNum == "16")
            {
                sqlHnImg = "insert into tbAptitudeHnImg(Guid,prjNum,prjName,TextImage,ImageName,ImgIndex,FullCorpCode,IsSb,AptitudeNum) "
                        + "values(@Guid,@prjNum,@prjName,@TextImage,@ImageName,@ImgIndex,@FullCorpCode,@IsSb,@AptitudeNum)";
            }
            string strNewCorpCode = "";
            string strNewBarCode = "";
            string strNewBarCodeCity = "";
            // arol is the SortNum given to project rows. It is incremented once, before the
            // project loop, so every project row is written with SortNum 1.
            int arol = 0;
            int count = 0;
            // The connection stays open for the whole save; the transaction begins only after all
            // the preliminary reads and counts.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                comm = m_UserInfo.CreateCommand();
                // ExecuteScalar returns the first row's FullCorpCode. On an empty table it returns
                // null and ToString throws, so the save fails before any write.
                comm.CommandText = "Select FullCorpCode from tbCorpBasicInfo";
                objValue = comm.ExecuteScalar();
                strNewCorpCode = objValue.ToString();
                // Barcode prefix: the company code, then the current year and month as yyyyMM,
                // then "40". A six-digit sequence is appended below.
                strNewBarCode = strNewCorpCode + DateTime.Now.ToString("yyyyMM") + "40";
                comm.CommandText = string.Format("Select Max(BarCode) from tbAptitudeBasicInfo where BarCode like '{0}%'", strNewBarCode);
                objValue = comm.ExecuteScalar();
                // The highest existing barcode with the same prefix decides the next sequence; no
                // match (null, DBNull or empty text) starts at 000001.
                if (objValue == null || objValue == DBNull.Value || objValue.ToString()=="")
                    strNewBarCodeCity = "000001";
                else
                {
                    strNewBarCodeCity = objValue.ToString();
                    // Takes the last six characters as the sequence and adds one, then adds
                    // 1000000 and drops the first digit to keep the leading zeros. Example: a
                    // maximum ending in 000123 gives 123, then 124, then 1000124, then "000124". A
                    // previous sequence 999999 gives 2000000 and so "000000". A non-numeric tail
                    // makes int.Parse throw and the save fail.
                    strNewBarCodeCity = strNewBarCodeCity.Substring(strNewBarCodeCity.Length - 6);
                    count = int.Parse(strNewBarCodeCity);
                    count++;
                    count = 1000000 + count;
                    strNewBarCodeCity = count.ToString().Substring(1);
                }
                // strNewBarCode is complete here and is bound later to @BarCode in the basic-info
                // insert.
                strNewBarCode = strNewBarCode + strNewBarCodeCity;
                string strFirstBirthYear = "";
                string strChiefEngineer = "";            //单位负责人
                string strEduLevelName = "";             //学历
                string strSpecialty = "";                //专业
                string strProTitle = "";                 //职称
                string strProTitle1 = "";                 //职称
                // workyear keeps -1 when no company row exists, and the summary row then receives
                // that -1 as JobSeniority.
                int workyear = -1;                       //从事专业年限
                string strQualification = "";            //已取得资格
                string strCorpBranchName = "";           //企业所属行业
                string strCertCode = "";                 //企业资质证书号
                string strAdminSubjectionNum = "";
                // Each count below starts at 0 and stays 0 when its query returns null or DBNull.
                int TotalPeople = 0;
                int techPeople = 0;
                int HTitle = 0;                      //高级职称人员
                int MTitle = 0;                         //中级职称人员
                int BTitle = 0;                         //初级职称人员
                int RegPeopleTotal = 0;
                int AArchitecture = 0;
                int BArchitecture = 0;
                int AStruct = 0;
                int BStruct = 0;
                int Equip_DL = 0;
                int Electric = 0;
                int Chemical = 0;
                int GeotechUp60 = 0;
                int GeotechLess60 = 0;
                int Equip_GPS = 0;
                int Equip_NTKT = 0;

                // Reads the company row joined to the chief engineer's user record, matching
                // TechMan to USERNAME. It adds education, learned speciality, title name and the
                // years since NOWSPECIALITYBDATE. MSSQL uses getdate(), Access uses now(), and
                // SQLite receives the current year through string.Format.
                comm.CommandText = " select TBCORPBASICINFO.UPCORPNAME,TBCORPBASICINFO.ADMINSUBJECTIONNUM,TBCORPBASICINFO.FirstBirthYear,TBCORPBASICINFO.TechMan as ChiefEngineer,tbUserInfo.UserNum," +
                                        " tbEduLevelDic.EDULEVELNAME,tbUserInfo.LEARNSPECIALITY as Specialty,tbTechTitleDic.TechTitleName as ProTitle, " +
                                        " (year(getdate())-tbUserInfo.NOWSPECIALITYBDATE) as JobSeniority " +
                                        " from TBCORPBASICINFO TBCORPBASICINFO " +
                                        " left join tbUserInfo     tbUserInfo     on TBCORPBASICINFO.TechMan=tbUserInfo.USERNAME " +
                                        " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum=tbTechTitleDic.TechTitleNum " +
                                        " left join tbEduLevelDic tbEduLevelDic   on tbUserInfo.EduLevelNum =tbEduLevelDic.EduLevelNum ";
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    comm.CommandText = " select TBCORPBASICINFO.UPCORPNAME,TBCORPBASICINFO.ADMINSUBJECTIONNUM,TBCORPBASICINFO.FirstBirthYear,TBCORPBASICINFO.TechMan as ChiefEngineer,tbUserInfo.UserNum," +
                                        " tbEduLevelDic.EDULEVELNAME,tbUserInfo.LEARNSPECIALITY as Specialty,tbTechTitleDic.TechTitleName as ProTitle, " +
                                        " ({0}-tbUserInfo.NOWSPECIALITYBDATE) as JobSeniority " +
                                        " from TBCORPBASICINFO TBCORPBASICINFO " +
                                        " left join tbUserInfo     tbUserInfo     on TBCORPBASICINFO.TechMan=tbUserInfo.USERNAME " +
                                        " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum=tbTechTitleDic.TechTitleNum " +
                                        " left join tbEduLevelDic tbEduLevelDic   on tbUserInfo.EduLevelNum =tbEduLevelDic.EduLevelNum ";
                    comm.CommandText = string.Format(comm.CommandText, DateTime.Now.Year);
                }
                else if (m_UserInfo.DataType == DatabaseType.Access)
                {
                    comm.CommandText = " select TBCORPBASICINFO.UPCORPNAME,TBCORPBASICINFO.ADMINSUBJECTIONNUM,TBCORPBASICINFO.FirstBirthYear,TBCORPBASICINFO.TechMan as ChiefEngineer,tbUserInfo.UserNum," +
                                        " tbEduLevelDic.EDULEVELNAME,tbUserInfo.LEARNSPECIALITY as Specialty,tbTechTitleDic.TechTitleName as ProTitle, " +
                                        " (year(now())-tbUserInfo.NOWSPECIALITYBDATE) as JobSeniority " +
                                        " from (((TBCORPBASICINFO " +
                                        "  left join tbUserInfo     tbUserInfo     on TBCORPBASICINFO.TechMan=tbUserInfo.USERNAME) " +
                                        "  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum=tbTechTitleDic.TechTitleNum) " +
                                        "  left join tbEduLevelDic tbEduLevelDic   on tbUserInfo.EduLevelNum =tbEduLevelDic.EduLevelNum) ";
                }
                // Only one reader is open at a time; each is closed before the command runs its
                // next statement.
                dr = comm.ExecuteReader();
                // Only the first row is used, because the loop breaks at its end. When there is no
                // company row, every value keeps its initial default and strUpFileNum stays empty.
                while (dr.Read())
                {
                    strCorpBranchName = dr["UPCORPNAME"].ToString();
                    strAdminSubjectionNum = dr["ADMINSUBJECTIONNUM"].ToString();
                    // strUpFileNum briefly holds the chief engineer's UserNum for
                    // ReadQualification; the variable is reused later for report and certificate
                    // numbers.
                    strUpFileNum = dr["UserNum"].ToString();
                    if (dr["ChiefEngineer"].ToString() != "")
                    {
                        // The chief engineer name is cut to its first 10 characters: a
                        // 12-character name keeps characters 1 to 10, and shorter names are kept
                        // whole.
                        if (dr["ChiefEngineer"].ToString().Length < 10)
                            strChiefEngineer = dr["ChiefEngineer"].ToString();
                        else
                            strChiefEngineer = dr["ChiefEngineer"].ToString().Substring(0, 10);
                    }
                    else
                        strChiefEngineer = "";
                    strEduLevelName = dr["EDULEVELNAME"].ToString();
                    strSpecialty = dr["Specialty"].ToString();
                    strProTitle = dr["ProTitle"].ToString();
                    strProTitle1 = strProTitle;
                    // A null seniority becomes 0; a value that is not an integer throws and fails
                    // the save.
                    if (dr["JobSeniority"] != DBNull.Value)
                        workyear = int.Parse(dr["JobSeniority"].ToString());
                    else
                        workyear = 0;
                    if (dr["FirstBirthYear"] != DBNull.Value)
                        strFirstBirthYear = ((DateTime)dr["FirstBirthYear"]).ToString("yyyy-MM-dd");
                    else
                        strFirstBirthYear = "";
                    break;
                }
                dr.Close();
                // The legal representative's mobile comes from the user whose USERNAME matches
                // TBCORPBASICINFO.LegalMan. Because of the left join, a non-matching name still
                // yields a row, with a null HPHONE that becomes an empty string.
                comm.CommandText = " select tbUserInfo.HPHONE from TBCORPBASICINFO TBCORPBASICINFO " +
                                              " left join tbUserInfo     tbUserInfo     on TBCORPBASICINFO.LegalMan=tbUserInfo.USERNAME ";
                dr = comm.ExecuteReader();
                string strLegalManMobile = "";
                if (dr.Read())
                {
                    strLegalManMobile = dr["HPHONE"].ToString().Trim();
                }
                dr.Close();
                // These hold the contact fields of the report being replaced; they stay empty for
                // a new report.
                string strLegalManMobile2 = "";
                string strLegalManPhone2 = "";
                string strApAgentMan2 = "";
                string strApAgentManMobile2 = "";
                string strApAgentManPhone2 = "";
                // When an existing report is replaced, its contact fields are read now so they can
                // be restored onto the rebuilt basic-info row at the end. The delete and re-insert
                // of TBAPTITUDEBASICINFO below would otherwise lose them.
                if (strID != "" && strID != "-1")
                {
                    comm.CommandText = " select  LegalManMobile,LegalManPhone,ApAgentMan,ApAgentManMobile,ApAgentManPhone from tbAptitudeBasicInfo where AptitudeNum=" + strID;
                    dr = comm.ExecuteReader();
                    if (dr.Read())
                    {
                        strLegalManMobile2 = dr["LegalManMobile"].ToString().Trim();
                        strLegalManPhone2 = dr["LegalManPhone"].ToString().Trim();
                        strApAgentMan2 = dr["ApAgentMan"].ToString().Trim();
                        strApAgentManMobile2 = dr["ApAgentManMobile"].ToString().Trim();
                        strApAgentManPhone2 = dr["ApAgentManPhone"].ToString().Trim();
                    }
                    dr.Close();
                }
                // Every reader above has been closed; disposing and clearing it keeps the finally
                // block from closing it again.
                dr.Dispose();
                dr = null;
                if (strAdminSubjectionNum != "")
                {
                    // Overrides the branch label by ADMINSUBJECTIONNUM: 1 to 31 gives "地方", 40 to
                    // 42 gives "国资委", and 43 or more gives "其他". 0, negative values and 32 to 39
                    // keep UPCORPNAME. Example: 41 gives "国资委". A non-numeric value makes
                    // int.Parse throw and the save fail.
                    if (int.Parse(strAdminSubjectionNum) > 0 && int.Parse(strAdminSubjectionNum) < 32)
                        strCorpBranchName = "地方";
                    else if (int.Parse(strAdminSubjectionNum) > 39 && int.Parse(strAdminSubjectionNum) < 43)
                        strCorpBranchName = "国资委";
                    else if (int.Parse(strAdminSubjectionNum) > 42)
                        strCorpBranchName = "其他";
                }

                // Builds the chief engineer's qualification text from their current registrations;
                // it is empty when no chief-engineer user was matched.
                if (strUpFileNum != "")
                    strQualification = ReadQualification(comm, strUpFileNum);
                else
                    strQualification = "";
                // Codes of company certificates of type '200' or '300' marked as downloaded are
                // joined with ';' for AptitudeCertNum. dtRegPeople serves only as a scratch table
                // here.
                comm.CommandText = "select CERTCODE from TBCORPCERTINFO where CERTTYPENUM in ('200','300') and isdownload=1";
                da = m_UserInfo.CreateDataAdapter(comm);
                dtRegPeople = new DataTable();
                m_UserInfo.DataAdapterFill(da, dtRegPeople);
                foreach (DataRow dtrow in dtRegPeople.Rows)
                {
                    strCertCode = strCertCode + ";" + dtrow["CERTCODE"].ToString();
                }
                dtRegPeople.Dispose();
                dtRegPeople = null;
                // Removes the ';' placed before the first code: ";A;B" becomes "A;B".
                if (strCertCode != "")
                    strCertCode = strCertCode.Substring(1);

                // TotalPeople counts workers with WorkThingNum '001', '002' or '003' who are
                // employed today: NowEngageDate on or before today and NowEngageEDate empty or
                // strictly after today. The date goes in as yyyy-MM-dd text, so one query text
                // serves every database type.
                comm.CommandText = string.Format("select Count(*) from tbUserInfo Where WorkThingNum in ('001','002','003') " +
                                                    " and NowEngageDate is NOT NULL " +
                                                    " and NowEngageDate<='{0}' " +
                                                    " AND (NowEngageEDate is NULL or NowEngageEDate>'{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                // COUNT(*) returns a single row, so the null checks only guard against an
                // unexpected result.
                objValue = comm.ExecuteScalar();
                if (objValue != null && objValue != DBNull.Value)
                    TotalPeople = int.Parse(objValue.ToString());

                // techPeople narrows the same workforce to people with a title code and a birthday
                // who are aged 60 or less by year difference; here the end-date test is on or
                // after today. MSSQL uses getdate() and Access uses now().
                comm.CommandText = "select count(*) from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003')" +
                                  "and (NowEngageDate is NOT NULL and NowEngageDate<=getdate()) " +
                                  "AND (NowEngageEDate is NULL or NowEngageEDate>=getdate())"+
                                  "and birthday is NOT NULL and (year(getdate())-year(birthday))<=60";
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    comm.CommandText = "select count(*) from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003')" +
                                  "and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') " +
                                  "AND (NowEngageEDate is NULL or NowEngageEDate>='{0}')" +
                                  "and birthday is NOT NULL and ({1}-strftime('%Y',birthday))<=60";
                    // SQLite receives today's date for {0} and the current year for {1}.
                    comm.CommandText = string.Format(comm.CommandText, DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.Year);
                }
                else if (m_UserInfo.DataType == DatabaseType.Access)
                {
                    comm.CommandText = "select count(*) from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003')" +
                                  "and (NowEngageDate is NOT NULL and NowEngageDate<=now()) " +
                                  "AND (NowEngageEDate is NULL or NowEngageEDate>=now())" +
                                  "and birthday is NOT NULL and (year(now())-year(birthday))<=60";
                }
                objValue = comm.ExecuteScalar();
                if (objValue != null && objValue != DBNull.Value)
                    techPeople = int.Parse(objValue.ToString());
                else
                    techPeople = 0;

                // HTitle uses the techPeople filter plus a title code part of '1' or '2'. SQLite
                // compares the single third character, and Access uses mid() instead of
                // substring().
                comm.CommandText = "select count(*) from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003')" +
                                    "and (NowEngageDate is NOT NULL and NowEngageDate<=getdate()) " +
                                    "AND (NowEngageEDate is NULL or NowEngageEDate>=getdate())" +
                                    "and birthday is NOT NULL and (year(getdate())-year(birthday))<=60 and substring(TechtitleNum,3,3) in ('1','2')";
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    comm.CommandText = "select count(*) from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003')" +
                                    "and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') " +
                                    "AND (NowEngageEDate is NULL or NowEngageEDate>='{0}')" +
                                    "and birthday is NOT NULL and ({1}-strftime('%Y',birthday))<=60 and substr(TechtitleNum,3,1) in ('1','2')";
                    comm.CommandText = string.Format(comm.CommandText, DateTime.Now.ToString("yyyy-MM-dd"),DateTime.Now.Year);
                }
                else if (m_UserInfo.DataType == DatabaseType.Access)
                {
                    comm.CommandText = "select count(*) from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003')" +
                                    "and (NowEngageDate is NOT NULL and NowEngageDate<=now()) " +
                                    "AND (NowEngageEDate is NULL or NowEngageEDate>=now())" +
                                    "and birthday is NOT NULL and (year(now())-year(birthday))<=60 and mid(TechtitleNum,3,3) in ('1','2')";
                }
                objValue = comm.ExecuteScalar();
                if (objValue != null && objValue != DBNull.Value)
                    HTitle = int.Parse(objValue.ToString());
                else
                    HTitle = 0;
                
                // MTitle uses the same filter with a title code part of '3'.
                comm.CommandText = "select count(*) from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003')" +
                                   "and (NowEngageDate is NOT NULL and NowEngageDate<=getdate()) " +
                                   "AND (NowEngageEDate is NULL or NowEngageEDate>=getdate())" +
                                    "and birthday is NOT NULL and (year(getdate())-year(birthday))<=60 and substring(TechtitleNum,3,3)='3'";
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    comm.CommandText = "select count(*) from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003')" +
                                    "and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') " +
                                    "AND (NowEngageEDate is NULL or NowEngageEDate>='{0}')" +
                                    "and birthday is NOT NULL and ({1}-strftime('%Y',birthday))<=60 and substr(TechtitleNum,3,1)='3'";
                    comm.CommandText = string.Format(comm.CommandText, DateTime.Now.ToString("yyyy-MM-dd"),DateTime.Now.Year);
                }
                else if (m_UserInfo.DataType == DatabaseType.Access)
                {
                    comm.CommandText = "select count(*) from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003')" +
                                    "and (NowEngageDate is NOT NULL and NowEngageDate<=now()) " +
                                    "AND (NowEngageEDate is NULL or NowEngageEDate>=now())" +
                                    "and birthday is NOT NULL and (year(now())-year(birthday))<=60 and mid(TechtitleNum,3,3)='3'";
                }
                objValue = comm.ExecuteScalar();
                if (objValue != null && objValue != DBNull.Value)
                    MTitle = int.Parse(objValue.ToString());
                else
                    MTitle = 0;

                // BTitle uses the same filter with a title code part of '4' or '5'.
                comm.CommandText = "select count(*) from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003')" +
                                   "and (NowEngageDate is NOT NULL and NowEngageDate<=getdate()) " +
                                   "AND (NowEngageEDate is NULL or NowEngageEDate>=getdate())" +
                                    "and birthday is NOT NULL and (year(getdate())-year(birthday))<=60 and substring(TechtitleNum,3,3) in ('4','5')";
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    comm.CommandText = "select count(*) from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003')" +
                                    "and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') " +
                                    "AND (NowEngageEDate is NULL or NowEngageEDate>='{0}')" +
                                    "and birthday is NOT NULL and ({1}-strftime('%Y',birthday))<=60 and substr(TechtitleNum,3,1) in ('4','5')";
                    comm.CommandText = string.Format(comm.CommandText, DateTime.Now.ToString("yyyy-MM-dd"),DateTime.Now.Year);
                }
                else if (m_UserInfo.DataType == DatabaseType.Access)
                {
                    comm.CommandText = "select count(*) from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003')" +
                                    "and (NowEngageDate is NOT NULL and NowEngageDate<=now()) " +
                                    "AND (NowEngageEDate is NULL or NowEngageEDate>=now())" +
                                    "and birthday is NOT NULL and (year(now())-year(birthday))<=60 and mid(TechtitleNum,3,3) in ('4','5')";
                }
                objValue = comm.ExecuteScalar();
                if (objValue != null && objValue != DBNull.Value)
                    BTitle = int.Parse(objValue.ToString());
                else
                    BTitle = 0;
                // RegPeopleTotal counts users with any registration other than '600', without the
                // age or employment filters used by the title counts.
                comm.CommandText = " select count(*) from tbUserInfo tbUserInfo where UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum<>'600')";
                objValue = comm.ExecuteScalar();
                if (objValue != null && objValue != DBNull.Value)
                    RegPeopleTotal = int.Parse(objValue.ToString());
                else
                    RegPeopleTotal = 0;
                AArchitecture = 0;
                // Each registration count below has the same shape: users aged 60 or less by year
                // difference who hold a registration of the given type. MSSQL and Access share
                // year(), and SQLite uses strftime.
                if (m_UserInfo.DataType == DatabaseType.MSSQL || m_UserInfo.DataType == DatabaseType.Access)
                {
                    comm.CommandText = string.Format("select count(*) from tbUserInfo tbUserInfo where {0}-year(tbUserInfo.birthday)<=60 and UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum='011')", DateTime.Now.Year);
                }
                else if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    comm.CommandText = string.Format("select count(*) from tbUserInfo tbUserInfo where {0}-strftime('%Y',tbUserInfo.birthday)<=60 and UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum='011')", DateTime.Now.Year);
                }
                    objValue = comm.ExecuteScalar();
                if (objValue != null && objValue != DBNull.Value)
                    AArchitecture = int.Parse(objValue.ToString());
                else
                    AArchitecture = 0;
                BArchitecture = 0;
                if (m_UserInfo.DataType == DatabaseType.MSSQL || m_UserInfo.DataType == DatabaseType.Access)
                {
                    comm.CommandText = string.Format("select count(*) from tbUserInfo tbUserInfo where {0}-year(tbUserInfo.birthday)<=60 and UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum='012')", DateTime.Now.Year);
                }
                else if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    comm.CommandText = string.Format("select count(*) from tbUserInfo tbUserInfo where {0}-strftime('%Y',tbUserInfo.birthday)<=60 and UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum='012')", DateTime.Now.Year);
                }
                objValue = comm.ExecuteScalar();
                if (objValue != null && objValue != DBNull.Value)
                    BArchitecture = int.Parse(objValue.ToString());
                else
                    BArchitecture = 0;
                AStruct = 0;
                if (m_UserInfo.DataType == DatabaseType.MSSQL || m_UserInfo.DataType == DatabaseType.Access)
                {
                    comm.CommandText = string.Format("select count(*) from tbUserInfo tbUserInfo where {0}-year(tbUserInfo.birthday)<=60 and UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum='021')", DateTime.Now.Year);
                }
                else if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    comm.CommandText = string.Format("select count(*) from tbUserInfo tbUserInfo where {0}-strftime('%Y',tbUserInfo.birthday)<=60 and UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum='021')", DateTime.Now.Year);
                }
                objValue = comm.ExecuteScalar();
                if (objValue != null && objValue != DBNull.Value)
                    AStruct = int.Parse(objValue.ToString());
                else
                    AStruct = 0;
                BStruct = 0;
                if (m_UserInfo.DataType == DatabaseType.MSSQL || m_UserInfo.DataType == DatabaseType.Access)
                {
                    comm.CommandText = string.Format("select count(*) from tbUserInfo tbUserInfo where {0}-year(tbUserInfo.birthday)<=60 and UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum='022')", DateTime.Now.Year);
                }
                else if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    comm.CommandText = string.Format("select count(*) from tbUserInfo tbUserInfo where {0}-strftime('%Y',tbUserInfo.birthday)<=60 and UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum='022')", DateTime.Now.Year);
                }
                objValue = comm.ExecuteScalar();
                if (objValue != null && objValue != DBNull.Value)
                    BStruct = int.Parse(objValue.ToString());
                else
                    BStruct = 0;
                // Electric counts three registration types, '041', '520' and '521', together. A
                // person holding two of them is counted once because the test is UserNum in the
                // subquery.
                Electric = 0;
                if (m_UserInfo.DataType == DatabaseType.MSSQL || m_UserInfo.DataType == DatabaseType.Access)
                {
                    comm.CommandText = string.Format("select count(*) from tbUserInfo tbUserInfo where {0}-year(tbUserInfo.birthday)<=60 and UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum in ('041','520','521'))", DateTime.Now.Year);
                }
                else if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    comm.CommandText = string.Format("select count(*) from tbUserInfo tbUserInfo where {0}-strftime('%Y',tbUserInfo.birthday)<=60 and UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum in ('041','520','521'))", DateTime.Now.Year);
                }
                objValue = comm.ExecuteScalar();
                if (objValue != null && objValue != DBNull.Value)
                    Electric = int.Parse(objValue.ToString());
                else
                    Electric = 0;
                Chemical = 0;
                if (m_UserInfo.DataType == DatabaseType.MSSQL || m_UserInfo.DataType == DatabaseType.Access)
                {
                    comm.CommandText = string.Format("select count(*) from tbUserInfo tbUserInfo where {0}-year(tbUserInfo.birthday)<=60 and UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum='061')", DateTime.Now.Year);
                }
                else if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    comm.CommandText = string.Format("select count(*) from tbUserInfo tbUserInfo where {0}-strftime('%Y',tbUserInfo.birthday)<=60 and UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum='061')", DateTime.Now.Year);
                }
                objValue = comm.ExecuteScalar();
                if (objValue != null && objValue != DBNull.Value)
                    Chemical = int.Parse(objValue.ToString());
                else
                    Chemical = 0;
                // This is the only count that uses an age over 60.
                GeotechUp60 = 0;
                if (m_UserInfo.DataType == DatabaseType.MSSQL || m_UserInfo.DataType == DatabaseType.Access)
                {
                    comm.CommandText = string.Format("select count(*) from tbUserInfo tbUserInfo where {0}-year(tbUserInfo.birthday)>60 and UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum='030')", DateTime.Now.Year);
                }
                else if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    comm.CommandText = string.Format("select count(*) from tbUserInfo tbUserInfo where {0}-strftime('%Y',tbUserInfo.birthday)>60 and UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum='030')", DateTime.Now.Year);
                }
                objValue = comm.ExecuteScalar();
                if (objValue != null && objValue != DBNull.Value)
                    GeotechUp60 = int.Parse(objValue.ToString());
                else
                    GeotechUp60 = 0;
                // Together with GeotechUp60, this splits the '030' holders at age 60. Users
                // without a birthday are in neither count, because their age expression is null.
                GeotechLess60 = 0;
                if (m_UserInfo.DataType == DatabaseType.MSSQL || m_UserInfo.DataType == DatabaseType.Access)
                {
                    comm.CommandText = string.Format("select count(*) from tbUserInfo tbUserInfo where {0}-year(tbUserInfo.birthday)<=60 and UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum='030')", DateTime.Now.Year);
                }
                else if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    comm.CommandText = string.Format("select count(*) from tbUserInfo tbUserInfo where {0}-strftime('%Y',tbUserInfo.birthday)<=60 and UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum='030')", DateTime.Now.Year);
                }
                objValue = comm.ExecuteScalar();
                if (objValue != null && objValue != DBNull.Value)
                    GeotechLess60 = int.Parse(objValue.ToString());
                else
                    GeotechLess60 = 0;
                Equip_GPS = 0;
                if (m_UserInfo.DataType == DatabaseType.MSSQL || m_UserInfo.DataType == DatabaseType.Access)
                {
                    comm.CommandText = string.Format("select count(*) from tbUserInfo tbUserInfo where {0}-year(tbUserInfo.birthday)<=60 and UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum='523')", DateTime.Now.Year);
                }
                else if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    comm.CommandText = string.Format("select count(*) from tbUserInfo tbUserInfo where {0}-strftime('%Y',tbUserInfo.birthday)<=60 and UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum='523')", DateTime.Now.Year);
                }
                objValue = comm.ExecuteScalar();
                if (objValue != null && objValue != DBNull.Value)
                    Equip_GPS = int.Parse(objValue.ToString());
                else
                    Equip_GPS = 0;
                Equip_NTKT = 0;
                if (m_UserInfo.DataType == DatabaseType.MSSQL || m_UserInfo.DataType == DatabaseType.Access)
                {
                    comm.CommandText = string.Format("select count(*) from tbUserInfo tbUserInfo where {0}-year(tbUserInfo.birthday)<=60 and UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum='524')", DateTime.Now.Year);
                }
                else if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    comm.CommandText = string.Format("select count(*) from tbUserInfo tbUserInfo where {0}-strftime('%Y',tbUserInfo.birthday)<=60 and UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum='524')", DateTime.Now.Year);
                }
                objValue = comm.ExecuteScalar();
                if (objValue != null && objValue != DBNull.Value)
                    Equip_NTKT = int.Parse(objValue.ToString());
                else
                    Equip_NTKT = 0;
                Equip_DL = 0;
                if (m_UserInfo.DataType == DatabaseType.MSSQL || m_UserInfo.DataType == DatabaseType.Access)
                {
                    comm.CommandText = string.Format("select count(*) from tbUserInfo tbUserInfo where {0}-year(tbUserInfo.birthday)<=60 and UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum='522')", DateTime.Now.Year);
                }
                else if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    comm.CommandText = string.Format("select count(*) from tbUserInfo tbUserInfo where {0}-strftime('%Y',tbUserInfo.birthday)<=60 and UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum='522')", DateTime.Now.Year);
                }
                objValue = comm.ExecuteScalar();
                if (objValue != null && objValue != DBNull.Value)
                    Equip_DL = int.Parse(objValue.ToString());
                else
                    Equip_DL = 0;
                //-----------------------
                bool IsUpdate = true;
                // All reads are done; every write from here on shares one transaction, so a
                // failure rolls back each delete and insert below.
                tran = m_UserInfo.BeginTransaction();
                comm.Transaction = tran;
                // New report: the next UpFileNum is the current maximum plus one, or 1 when the
                // table is empty or its maximum is not above 0. Example: a maximum of 41 gives 42.
                if (strID == "" || strID == "-1")
                {
                    comm.CommandText = "select max(upfileNum) from tbupfile";
                    objValue = comm.ExecuteScalar();
                    if (objValue != null && objValue != DBNull.Value && int.Parse(objValue.ToString()) > 0)
                        strUpFileNum = (int.Parse(objValue.ToString()) + 1).ToString();
                    else
                        strUpFileNum = "1";
                    // File type 13, the current time and the user id are formatted into sql1; the
                    // file name is bound as a parameter.
                    sql1 = string.Format(sql1, strUpFileNum, 13, strUpFileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), m_UserInfo.UserID);
                    comm.CommandText = sql1;
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName ?? "", -1));
                    comm.ExecuteNonQuery();
                    // Parameters are cleared after each statement that used them, because the same
                    // command goes on to the next statement.
                    comm.Parameters.Clear();
                    // strID now holds the new file number, and IsUpdate false skips the
                    // renumbering block below.
                    strID = strUpFileNum;
                    IsUpdate = false;
                }
                // Clears every child table of the report before the rows are inserted again. MSSQL
                // accepts delete without from, while Access and SQLite get delete from. For a new
                // report these deletes match no rows.
                if (m_UserInfo.DataType == DatabaseType.MSSQL)
                    comm.CommandText = "delete tbAptitudeRegPeople      where AptitudeNum=" + strID;
                else if (m_UserInfo.DataType == DatabaseType.Access||m_UserInfo.DataType==DatabaseType.SQLite)
                    comm.CommandText = "delete from tbAptitudeRegPeople where AptitudeNum=" + strID;
                comm.ExecuteNonQuery();
                if (m_UserInfo.DataType == DatabaseType.MSSQL)
                    comm.CommandText = "delete tbAptitudeTech       where AptitudeNum=" + strID;
                else if (m_UserInfo.DataType == DatabaseType.Access||m_UserInfo.DataType==DatabaseType.SQLite)
                    comm.CommandText = "delete from tbAptitudeTech  where AptitudeNum=" + strID;
                comm.ExecuteNonQuery();
                // tbAptitudePeople is cleared here and rebuilt from the computed counts at the
                // end.
                if (m_UserInfo.DataType == DatabaseType.MSSQL)
                    comm.CommandText = "delete  tbAptitudePeople     where AptitudeNum=" + strID;
                else if (m_UserInfo.DataType == DatabaseType.Access||m_UserInfo.DataType==DatabaseType.SQLite)
                    comm.CommandText = "delete from  tbAptitudePeople where AptitudeNum=" + strID;
                comm.ExecuteNonQuery();
                if (m_UserInfo.DataType == DatabaseType.MSSQL)
                    comm.CommandText = "delete tbAptitudeProject      where AptitudeNum=" + strID;
                else if (m_UserInfo.DataType == DatabaseType.Access||m_UserInfo.DataType==DatabaseType.SQLite)
                    comm.CommandText = "delete from tbAptitudeProject where AptitudeNum=" + strID;
                comm.ExecuteNonQuery();
                if (m_UserInfo.DataType == DatabaseType.MSSQL)
                    comm.CommandText = "delete tbAptitude      where AptitudeNum=" + strID;
                else if (m_UserInfo.DataType == DatabaseType.Access||m_UserInfo.DataType==DatabaseType.SQLite)
                    comm.CommandText = "delete from tbAptitude where AptitudeNum=" + strID;
                comm.ExecuteNonQuery();
                if (m_UserInfo.DataType == DatabaseType.MSSQL)
                    comm.CommandText = "delete tbTradeComp      where AptitudeNum=" + strID;
                else if (m_UserInfo.DataType == DatabaseType.Access||m_UserInfo.DataType==DatabaseType.SQLite)
                    comm.CommandText = "delete from tbTradeComp where AptitudeNum=" + strID;
                comm.ExecuteNonQuery();
                if (m_UserInfo.DataType == DatabaseType.MSSQL)
                    comm.CommandText = "delete tbUserOwner      where AptitudeNum=" + strID;
                else if (m_UserInfo.DataType == DatabaseType.Access||m_UserInfo.DataType==DatabaseType.SQLite)
                    comm.CommandText = "delete from tbUserOwner where AptitudeNum=" + strID;
                comm.ExecuteNonQuery();
                if (m_UserInfo.DataType == DatabaseType.MSSQL)
                    comm.CommandText = "delete TBAPTITUDEBASICINFO      where AptitudeNum=" + strID;
                else if (m_UserInfo.DataType == DatabaseType.Access||m_UserInfo.DataType==DatabaseType.SQLite)
                    comm.CommandText = "delete from TBAPTITUDEBASICINFO where AptitudeNum=" + strID;
                comm.ExecuteNonQuery();
                if (m_UserInfo.DataType == DatabaseType.MSSQL)
                    comm.CommandText = "delete tbAptitudeDynamicCheckCert      where AptitudeNum=" + strID;
                else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                    comm.CommandText = "delete from tbAptitudeDynamicCheckCert where AptitudeNum=" + strID;
                comm.ExecuteNonQuery();

                if (m_UserInfo.DataType == DatabaseType.MSSQL)
                    comm.CommandText = "delete tbAptitudeHnImg      where AptitudeNum=" + strID;
                else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                    comm.CommandText = "delete from tbAptitudeHnImg where AptitudeNum=" + strID;
                comm.ExecuteNonQuery();


                // Existing report: refreshes the tbUpFile row (time, user, name, SENDSUCCESSTIME
                // cleared) and then moves it to a new number, max+1. The child rows were deleted
                // under the old number and are inserted below under the new strID, so the report
                // ends up under one number. Example: replacing report 7 when the maximum is 12
                // moves it to 13.
                if (IsUpdate)
                {
                    comm.CommandText = string.Format("update tbUpFile set CreateDate='{2}',UserNum={1},UpfileName=@UpFileName,SENDSUCCESSTIME=null where UpFileNum={0}", strID, m_UserInfo.UserID, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName ?? "", -1));
                    comm.ExecuteNonQuery();
                    //修改企业上报文件名称
                    comm.CommandText = string.Format("update  tbupfile set UpFileName=@UpFileName where UpFileNum ={0} ", strID);
                    // This second statement runs with the @UpFileName parameter still attached
                    // from the previous one; the parameters are cleared only afterwards.
                    comm.ExecuteNonQuery();
                    comm.Parameters.Clear();

                    comm.CommandText = "select max(upfileNum) from tbupfile";
                    objValue = comm.ExecuteScalar();
                    // The maximum is read inside the transaction and includes the row being
                    // renumbered itself. If strID is already the highest number, 12 for example,
                    // it becomes 13.
                    if (objValue != null && objValue != DBNull.Value && int.Parse(objValue.ToString()) > 0)
                        strUpFileNum = (int.Parse(objValue.ToString()) + 1).ToString();
                    else
                        strUpFileNum = "1";
                    // Renumbers the tbUpFile row in place; the child rows under the old number
                    // were removed by the deletes above.
                    comm.CommandText = string.Format("update  tbupfile set UpFileNum={1} where UpFileNum ={0} ", strID, strUpFileNum);
                    comm.ExecuteNonQuery();
                    strID = strUpFileNum;
                }

                // strUpFileNum is reused for the tbAptitude AppCertNum, which is max+1 over the
                // whole table, or 1.
                strUpFileNum = "";
                comm.Parameters.Clear();
                comm.CommandText = "select max(AppCertNum) from tbAptitude";
                objValue = comm.ExecuteScalar();
                if (objValue != null && objValue != DBNull.Value && int.Parse(objValue.ToString()) > 0)
                    strUpFileNum = (int.Parse(objValue.ToString()) + 1).ToString();
                else
                    strUpFileNum = "1";
                comm.CommandText = sql3;
                // DeclareDate is today as yyyy-MM-dd, and ATypeNum is fixed at "005".
                comm.Parameters.Add(m_UserInfo.CreateParamter("@DeclareDate", DateTime.Now.ToString("yyyy-MM-dd"), 2));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@AppCertNum", strUpFileNum, -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@ATypeNum", "005", -1));
                // AppArea is stored as the bytes of strAppArea in the system default encoding
                // (flag 1), or as DBNull when strAppArea is empty.
                if (strAppArea != "")
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@AppArea", System.Text.Encoding.Default.GetBytes(strAppArea), 1));
                else
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@AppArea", DBNull.Value, 1));
                comm.ExecuteNonQuery();


                //动态核查单位的基础数据
                int newAppCertNum = 0;
                comm.Parameters.Clear();
                // Certificate rows get consecutive AppCertNum values starting at the table-wide
                // maximum plus one. With a maximum of 20 and three rows in ds, they receive 21, 22
                // and 23.
                comm.CommandText = "select max(AppCertNum) from tbAptitudeDynamicCheckCert";
                objValue = comm.ExecuteScalar();
                if (objValue != null && objValue != DBNull.Value && int.Parse(objValue.ToString()) > 0)
                    newAppCertNum = int.Parse(objValue.ToString()) + 1;
                else
                    newAppCertNum = 1;
                DataRow dr1 = null;
                for (int i = 0; i < ds.Tables["tbAptitudeDynamicCheckCert"].Rows.Count; i++)
                {
                    dr1 = ds.Tables["tbAptitudeDynamicCheckCert"].Rows[i];
                    comm.Parameters.Clear();
                    comm.CommandText = sql2;
                    // newAppCertNum rises by one per row, and AptitudeNum ties every row to the
                    // report.
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@AppCertNum", newAppCertNum, -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@CertCode", dr1["CertCode"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@TradeTypeNum", dr1["TradeTypeNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundName", dr1["TradeBoundName"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevelNum", dr1["TitleLevelNum"], -1));
                    // AwardDate and CertEffectDate carry flag 2, the flag this class uses for date
                    // values.
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@AwardDate", dr1["AwardDate"], 2));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@CertEffectDate", dr1["CertEffectDate"], 2));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@CertType", dr1["CertType"], -1));
                    // Only the first row in ds order gets IsMaster "1".
                    // ReadDynamicCheckShowDataSet sorts by IsMaster descending, so this row is
                    // shown first.
                    if (i == 0)
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@IsMaster", "1", -1));
                    else
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@IsMaster", "0", -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", dr1["SortNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@TradeTypeBoundChildMark", dr1["TradeTypeBoundChildMark"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1));
                    comm.ExecuteNonQuery();
                    newAppCertNum++;
                }

                //企业资质
                DataSet dsTemp = new DataSet();
                // A new adapter on the transaction-bound command reads the company certificates
                // and their trade lines into dsTemp, which serves only to build the CertMark text.
                da = m_UserInfo.CreateDataAdapter(comm);
                da.SelectCommand.CommandText = "select tbCorpCertInfo.*,tbCertTitleLevelDic.TitleLevelName from tbCorpCertInfo tbCorpCertInfo left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel = tbCorpCertInfo.TitleLevel where tbCorpCertInfo.CertTypeNum in('200','300','800','500') order by tbCorpCertInfo.CertTypeNum";
                m_UserInfo.DataAdapterFill(da, dsTemp, "tbCorpCertInfo");

                // Trade lines are ordered by certificate, then primary trade first, then title
                // level; this fixes the order in which ReadCertPrintDescriptionForShow walks them.
                da.SelectCommand.CommandText = "select tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName from tbCertListInfo tbCertListInfo"
                                               + " left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum           = tbCertListInfo.TradeTypeNum"
                                               + " left join tbTradeTypeBoundDic on (tbTradeTypeDic.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum and tbTradeTypeBoundDic.TradeBoundNum     = tbCertListInfo.TradeBoundNum)"
                                               + " left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel        = tbCertListInfo.TitleLevelNum where tbCertListInfo.certnum in(select certnum from tbCorpCertInfo where CertTypeNum in('200','300','500','800')) order by tbCertListInfo.CertNum,tbCertListInfo.IsPriTrade desc,tbCertTitleLevelDic.TitleLevel";
                m_UserInfo.DataAdapterFill(da, dsTemp, "tbCertListInfo");
                string strProfession = "";
                string strProfession2 = "";
                string strProvince1 = "工程勘察：";
                DataRow[] drow;
                // The CertMark text is built as four blocks: survey (200), design (300),
                // construction (800) and supervision (500). Each block starts with its label and
                // ends with "\r\n\r\n", and a block without certificates keeps only its label.
                drow = dsTemp.Tables["tbCorpCertInfo"].Select("CertTypeNum=200");

                foreach (DataRow drrow in drow)
                {
                    dr1 = drrow;
                    // Each certificate adds its code in full-width brackets, then its description
                    // and, when set, its expiry date. Example: code C1 with description D gives
                    // "（C1）D（有效期至yyyy-MM-dd）".
                    strProfession2 = "（" + dr1["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(dr1["CertTypeNum"].ToString(), dr1["CertNum"].ToString(), dsTemp.Tables["tbCertListInfo"]);
                    if (dr1["CertEffectDate"] != DBNull.Value)
                        strProfession2 = strProfession2 + "（有效期至" + ((DateTime)dr1["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";
                    strProvince1 = strProvince1 + strProfession2;
                }
                // The blocks are always appended in the fixed order 200, 300, 800, 500, whatever
                // the certificate order in the table.
                strProfession = strProfession + strProvince1 + "\r\n\r\n";
                //-----------------------------
                strProfession2 = "";
                strProvince1 = "工程设计：";
                drow = dsTemp.Tables["tbCorpCertInfo"].Select("CertTypeNum=300");

                foreach (DataRow drrow in drow)
                {
                    dr1 = drrow;
                    strProfession2 = "（" + dr1["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(dr1["CertTypeNum"].ToString(), dr1["CertNum"].ToString(), dsTemp.Tables["tbCertListInfo"]);
                    if (dr1["CertEffectDate"] != DBNull.Value)
                        strProfession2 = strProfession2 + "（有效期至" + ((DateTime)dr1["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";
                    strProvince1 = strProvince1 + strProfession2;
                }
                strProfession = strProfession + strProvince1 + "\r\n\r\n";

                //-----------------------------
                strProfession2 = "";
                strProvince1 = "建筑施工：";
                drow = dsTemp.Tables["tbCorpCertInfo"].Select("CertTypeNum=800");

                foreach (DataRow drrow in drow)
                {
                    dr1 = drrow;
                    strProfession2 = "（" + dr1["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(dr1["CertTypeNum"].ToString(), dr1["CertNum"].ToString(), dsTemp.Tables["tbCertListInfo"]);
                    if (dr1["CertEffectDate"] != DBNull.Value)
                        strProfession2 = strProfession2 + "（有效期至" + ((DateTime)dr1["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";
                    strProvince1 = strProvince1 + strProfession2;
                }
                strProfession = strProfession + strProvince1 + "\r\n\r\n";


                //-----------------------------
                strProfession2 = "";
                strProvince1 = "工程监理：";
                drow = dsTemp.Tables["tbCorpCertInfo"].Select("CertTypeNum=500");

                foreach (DataRow drrow in drow)
                {
                    dr1 = drrow;
                    strProfession2 = "（" + dr1["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(dr1["CertTypeNum"].ToString(), dr1["CertNum"].ToString(), dsTemp.Tables["tbCertListInfo"]);
                    if (dr1["CertEffectDate"] != DBNull.Value)
                        strProfession2 = strProfession2 + "（有效期至" + ((DateTime)dr1["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";
                    strProvince1 = strProvince1 + strProfession2;
                }
                strProfession = strProfession + strProvince1 + "\r\n\r\n";

                //-----------------------------

                comm.Parameters.Clear();
                comm.CommandText = sql15;
                comm.Parameters.Add(m_UserInfo.CreateParamter("@APTITUDENUM", strID, -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@APTITUDEKINDNUM", DBNull.Value, -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@ADMINSUBJECTIONNAME", strCorpBranchName, -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@ISTECHTYPE", 0, -1));
                // CHECKMEMO comes from the first row of the edited basic-info table; an empty
                // table throws here and rolls the save back.
                comm.Parameters.Add(m_UserInfo.CreateParamter("@CHECKMEMO", ds.Tables["TBAPTITUDEBASICINFO"].Rows[0]["CHECKMEMO"], -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeCertNum", strCertCode, -1));
                // CertMark receives the four-block certificate text, and AptitudeCertNum the
                // ';'-joined certificate codes.
                comm.Parameters.Add(m_UserInfo.CreateParamter("@CertMark", strProfession, -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strNewBarCode, -1));
                // This mobile number comes from the legal representative's user record. For an
                // existing report it is overwritten by the previous value in the final update.
                comm.Parameters.Add(m_UserInfo.CreateParamter("@LegalManMobile", strLegalManMobile, -1));
                comm.ExecuteNonQuery();
                // Renumbers the registered people by group: types '011' and '012' first, then
                // '021' and '022', then '030', then '211', then all others, with the numbering
                // continuing across groups. Example: two '011' rows, one '022' row and one '041'
                // row get SortNum 1, 2, 3 and 4.
                int SortNum = 1;
                DataRow[] rdr = ds.Tables["tbAptitudeRegPeople"].Select("RegEngineerTypeNum='011' or RegEngineerTypeNum='012'", "RegEngineerTypeNum asc");
                if (rdr != null && rdr.Length > 0)
                {
                    for (int k = 0; k < rdr.Length; k++)
                    {
                        rdr[k]["SortNum"] = SortNum;
                        SortNum++;
                    }
                }
                rdr = ds.Tables["tbAptitudeRegPeople"].Select("RegEngineerTypeNum='021' or RegEngineerTypeNum='022'", "RegEngineerTypeNum asc");
                if (rdr != null && rdr.Length > 0)
                {
                    for (int k = 0; k < rdr.Length; k++)
                    {
                        rdr[k]["SortNum"] = SortNum;
                        SortNum++;
                    }
                }
                rdr = ds.Tables["tbAptitudeRegPeople"].Select("RegEngineerTypeNum='030'");
                if (rdr != null && rdr.Length > 0)
                {
                    for (int k = 0; k < rdr.Length; k++)
                    {
                        rdr[k]["SortNum"] = SortNum;
                        SortNum++;
                    }
                }

                rdr = ds.Tables["tbAptitudeRegPeople"].Select("RegEngineerTypeNum='211'");
                if (rdr != null && rdr.Length > 0)
                {
                    for (int k = 0; k < rdr.Length; k++)
                    {
                        rdr[k]["SortNum"] = SortNum;
                        SortNum++;
                    }
                }

                // The remaining types are also sorted ascending; the inequality tests exclude the
                // six types already numbered.
                rdr = ds.Tables["tbAptitudeRegPeople"].Select("RegEngineerTypeNum<>'011' and RegEngineerTypeNum<>'012' and RegEngineerTypeNum<>'021' and RegEngineerTypeNum<>'022' and RegEngineerTypeNum<>'030' and RegEngineerTypeNum<>'211'", "RegEngineerTypeNum asc");
                if (rdr != null && rdr.Length > 0)
                {
                    for (int k = 0; k < rdr.Length; k++)
                    {
                        rdr[k]["SortNum"] = SortNum;
                        SortNum++;
                    }
                }
                // Rows are inserted in table order; the Show and Print reads sort by SortNum, not
                // by insertion order.
                foreach (DataRow dr2 in ds.Tables["tbAptitudeRegPeople"].Rows)
                {
                    comm.Parameters.Clear();
                    comm.CommandText = sql14;
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@SpecialityNum", dr2["SpecialityNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RegNum", dr2["RegNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RegLevel", dr2["RegLevel"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr2["UserName"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Age", dr2["Age"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", dr2["RegEngineerTypeNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RegSealNum", dr2["RegSealNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@IsRetire", dr2["IsRetire"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr2["IDCard"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Memo", dr2["Memo"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", dr2["SortNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RegCertNum", dr2["RegCertNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RegSpecialtyNum", dr2["RegSpecialtyNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@CopyRegSpecialtyNum", dr2["CopyRegSpecialtyNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1));
                    comm.ExecuteNonQuery();
                }
                //插入职称
                //数量确定
                string strQualification1 = "";
                // Technical staff are written in TechTitleName then SpecialityNum order and
                // numbered 1, 2, 3 in that order. Writing SortNum and the registration columns
                // does not touch the sort keys, so the view order stays stable during the loop.
                DataView view = new DataView(ds.Tables["tbAptitudeTech"]);
                view.Sort = "TechTitleName asc,SpecialityNum asc";
                int yxOrder = 0;
                foreach (DataRowView dr2 in view)
                {
                    //排序
                    yxOrder = yxOrder + 1;
                    //序号
                    dr2["SortNum"] = yxOrder;

                    comm.Parameters.Clear();
                    // strProvince1 is reused as the query text for a person's current
                    // registrations: AVAILABILITYDATE empty or on or after today, and type other
                    // than '600'.
                    strProvince1 = "select RegSealNum,REGCERTNUM,REGENGINEERTYPENUM from tbRegThing  where (AVAILABILITYDATE is NULL or AVAILABILITYDATE>='{1}') " +
                                    " and REGENGINEERTYPENUM<>'600' and UserNum={0}";
                    // da is still the adapter created for the certificate reads, so this reuses it
                    // with new text.
                    if (da == null)
                        da = m_UserInfo.CreateDataAdapter(comm);
                    if (dtTechPeople != null)
                        dtTechPeople.Dispose();
                    dtTechPeople = null;
                    // A fresh table per person, so no rows from the previous person's lookup carry
                    // over.
                    dtTechPeople = new DataTable();
                    da.SelectCommand.CommandText = string.Format(strProvince1, dr2["TechNum"], DateTime.Now.ToString("yyyy-MM-dd"));
                    m_UserInfo.DataAdapterFill(da, dtTechPeople);
                    //有执业资格
                    if (dtTechPeople.Rows.Count > 0)
                    {
                        // The first current registration supplies the values, and REGSPECIALTYNUM
                        // receives its registration type number. People without a current
                        // registration get empty strings in all three columns.
                        dr2["REGSPECIALTYNUM"] = dtTechPeople.Rows[0]["REGENGINEERTYPENUM"];
                        dr2["REGCERTNUM"] = dtTechPeople.Rows[0]["REGCERTNUM"];
                        dr2["REGSEALNUM"] = dtTechPeople.Rows[0]["REGSEALNUM"];
                    }
                    //无执业资格
                    else
                    {

                        dr2["REGSPECIALTYNUM"] = "";
                        dr2["REGCERTNUM"] = "";
                        dr2["REGSEALNUM"] = "";
                    }
                    // ReadQualification runs its own query on comm after Parameters.Clear and
                    // before the new parameters are added; sql13 then replaces its text.
                    strQualification1 = ReadQualification(comm, dr2["TechNum"].ToString());

                    comm.CommandText = sql13;
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@DutyNum", dr2["DutyNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleNum", dr2["TechTitleNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@TechNum", dr2["TechNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr2["UserName"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Sex", dr2["Sex"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Age", dr2["Age"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@SpecialityNum", dr2["SpecialityNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@WorkYear", dr2["WorkYear"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@FinishSchool", dr2["FinishSchool"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@GraduateDate", dr2["GraduateDate"], 2));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr2["IDCard"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Memo", dr2["Memo"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@LearnSpec", dr2["LearnSpec"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", dr2["SortNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@TechType", dr2["TechType"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Degree", dr2["Degree"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Qualification", strQualification1, -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RegCertNum", dr2["RegCertNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@regSealNum", dr2["regSealNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RegSpecialtyNum", dr2["RegSpecialtyNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1));

                    comm.ExecuteNonQuery();
                }

                view.Dispose();
                view = null;

                // tbTradeComp and tbUserOwner rows are copied unchanged, except that AptitudeNum
                // becomes the current strID.
                foreach (DataRow dr2 in ds.Tables["tbTradeComp"].Rows)
                {
                    comm.Parameters.Clear();
                    comm.CommandText = sql16;
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@TradeCompNum", dr2["TradeCompNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@parentNum", dr2["parentNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@HasUser", dr2["HasUser"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@NodeType", dr2["NodeType"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@NodeName", dr2["NodeName"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UserCount", dr2["UserCount"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Ktechtype", dr2["Ktechtype"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1));
                    comm.ExecuteNonQuery();
                }
                foreach (DataRow dr2 in ds.Tables["tbUserOwner"].Rows)
                {
                    comm.Parameters.Clear();
                    comm.CommandText = sql17;
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@TechNum", dr2["TechNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@KTechType", dr2["KTechType"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@TradeCompNum", dr2["TradeCompNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", dr2["SortNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@SPName", dr2["SPName"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UserCount", dr2["UserCount"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@OwnerSpecialityName", dr2["OwnerSpecialityName"], -1));
                    comm.ExecuteNonQuery();
                }
                
                arol++;
                // Project rows are written in ds order with their own projectNum; comDate, Bdate
                // and Edate carry the date flag 2.
                foreach (DataRow dr2 in ds.Tables["tbAptitudeProject"].Rows)
                {
                    comm.Parameters.Clear();
                    comm.CommandText = sql12;
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@projectNum", dr2["projectNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@opName", dr2["opName"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ProlevelNum", dr2["ProlevelNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@comDate", dr2["comDate"], 2));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@OpSize", dr2["OpSize"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Bdate", dr2["Bdate"], 2));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Edate", dr2["Edate"], 2));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@MassResult", dr2["MassResult"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Memo", dr2["Memo"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundNum", dr2["TradeBoundNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@DworkPhaseNum", dr2["DWorkPhaseNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@OpTypeNum", dr2["OpTypeNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", arol, -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@IsBackUP", dr2["IsBackUP"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1));
                    comm.ExecuteNonQuery();
                }
                //插入上报的图片
                if (strProvinceNum == "16")
                {

                    // Runs only for province "16", the only case in which sqlHnImg holds an insert
                    // statement.
                    foreach (DataRow dr2 in ds.Tables["tbAptitudeHnImg"].Rows)
                    {
                        comm.Parameters.Clear();
                        comm.CommandText = sqlHnImg;
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@Guid", dr2["Guid"], -1));
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@prjNum", dr2["prjNum"], -1));
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@prjName", dr2["prjName"], -1));
                        // TextImage carries flag 1, the flag used here for byte content.
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@TextImage", dr2["TextImage"], 1));
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@ImageName", dr2["ImageName"], -1));
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@ImgIndex", dr2["ImgIndex"], -1));
                        // FullCorpCode comes from m_UserInfo, not from the image row.
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@FullCorpCode", m_UserInfo.FullCorpCode, -1));
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@IsSb", dr2["IsSb"], -1));
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1));
                        comm.ExecuteNonQuery();
                    }
                }
                // Summary row: the chief engineer details and all the counts computed before the
                // transaction. NotRegPeopleTotal is written as a literal 0.
                comm.Parameters.Clear();
                comm.CommandText = "insert into tbAptitudePeople(AptitudeNum,ChiefEngineer,Degree,Specialty,ProTitle,Qualification,JobSeniority,TotalPeople,TECHPEOPLE,HTITLE,MTITLE,BTITLE,RegPeopleTotal,NotRegPeopleTotal,AArchitecture,BArchitecture,AStruct,BStruct,Electric,Chemical,GeotechUp60,GeotechLess60,Equip_GPS,Equip_NTKT,Equip_DL) "
                                        + " values(@APTITUDENUM,@ChiefEngineer,@Degree,@Specialty,@ProTitle,@Qualification,@JobSeniority,@TotalPeople,@TECHPEOPLE,@HTITLE,@MTITLE,@BTITLE,@RegPeopleTotal,0,@AArchitecture,@BArchitecture,@AStruct,@BStruct,@Electric,@Chemical,@GeotechUp60,@GeotechLess60,@Equip_GPS,@Equip_NTKT,@Equip_DL)";
                comm.Parameters.Add(m_UserInfo.CreateParamter("@APTITUDENUM", strID, -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@ChiefEngineer", strChiefEngineer, -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@Degree", strEduLevelName, -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@Specialty", strSpecialty, -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@ProTitle", strProTitle1, -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@Qualification", strQualification, -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@JobSeniority", workyear, -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@TotalPeople", TotalPeople, -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@TECHPEOPLE", techPeople, -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@HTITLE", HTitle, -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@MTITLE", MTitle, -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@BTITLE", BTitle, -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@RegPeopleTotal", RegPeopleTotal, -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@AArchitecture", AArchitecture, -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@BArchitecture", BArchitecture, -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@AStruct", AStruct, -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@BStruct", BStruct, -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@Electric", Electric, -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@Chemical", Chemical, -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@GeotechUp60", GeotechUp60, -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@GeotechLess60", GeotechLess60, -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@Equip_GPS", Equip_GPS, -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@Equip_NTKT", Equip_NTKT, -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@Equip_DL", Equip_DL, -1));
                comm.ExecuteNonQuery();

                // strID is always set by this point, so this update runs for new reports too. For
                // a new report it writes the empty strings read earlier; for an existing report it
                // restores the contact fields read before the delete.
                if (strID != "" && strID != "-1")
                {
                    comm.Parameters.Clear();
                    comm.CommandText = string.Format("update tbAptitudeBasicInfo set LegalManMobile=@LegalManMobile, LegalManPhone=@LegalManPhone,ApAgentMan=@ApAgentMan,ApAgentManMobile=@ApAgentManMobile,ApAgentManPhone=@ApAgentManPhone where AptitudeNum={0}", strID);
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@LegalManMobile", strLegalManMobile2, -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@LegalManPhone", strLegalManPhone2, -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ApAgentMan", strApAgentMan2, -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ApAgentManMobile", strApAgentManMobile2, -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ApAgentManPhone", strApAgentManPhone2, -1));
                    comm.ExecuteNonQuery();
                }
                // Commit happens only after every insert has succeeded.
                tran.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // strID is a ref parameter, so it keeps any new number assigned before the
                // failure, even though the rollback removes that tbUpFile change.
                if (tran != null)
                    tran.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // On the normal path the reader was already closed and cleared; this handles an
                // exception thrown while a reader was open.
                if (dr != null)
                {
                    dr.Close();
                    dr.Dispose();
                }
                if (tran != null)
                    tran.Dispose();
                if (comm != null)
                    comm.Dispose();
                if (dtTechPeople != null)
                    dtTechPeople.Dispose();
                comm = null;
                tran = null;
                dr = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
            }
        }
        /// <summary>
        /// 读取取得的资格证书
        /// </summary>
        /// <param name="comm"></param>
        /// <param name="strUserNum"></param>
        /// <returns></returns>
        private string ReadQualification(BelralinCommand comm, String strUserNum)
        {
            // Returns the short type names of a user's current registrations (type not '600',
            // AVAILABILITYDATE empty or not yet passed) joined by ';', or "" when there are none.
            // It overwrites comm.CommandText and fills through comm, so callers must set the text
            // again afterwards. It runs under whatever transaction and parameters comm carries.
            // strUserNum goes unquoted into the WHERE clause.
            string strQualification = "";
            BelralinDataAdapter da = null;
            DataTable dt = null;
            comm.CommandText = "select REGENGINEERTYPESHORTNAME from TBREGTHING t1 left join TBREGENGINEERTYPEDIC t2 on t1.REGENGINEERTYPENUM=t2.REGENGINEERTYPENUM " +
                                   " where t1.REGENGINEERTYPENUM<>'600' and (t1.AVAILABILITYDATE is NULL or t1.AVAILABILITYDATE>=getdate()) AND t1.UserNum={0}";
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                comm.CommandText = "select REGENGINEERTYPESHORTNAME from TBREGTHING t1 left join TBREGENGINEERTYPEDIC t2 on t1.REGENGINEERTYPENUM=t2.REGENGINEERTYPENUM " +
                                   " where t1.REGENGINEERTYPENUM<>'600' and (t1.AVAILABILITYDATE is NULL or t1.AVAILABILITYDATE>='{1}') AND t1.UserNum={0}";
            }
            else if (m_UserInfo.DataType==DatabaseType.Access )
            {
                comm.CommandText = "select REGENGINEERTYPESHORTNAME from TBREGTHING t1 left join TBREGENGINEERTYPEDIC t2 on t1.REGENGINEERTYPENUM=t2.REGENGINEERTYPENUM " +
                                   " where t1.REGENGINEERTYPENUM<>'600' and (t1.AVAILABILITYDATE is NULL or t1.AVAILABILITYDATE>=now()) AND t1.UserNum={0}";
            }
            // Only the SQLite text has {1}; MSSQL uses getdate() and Access uses now(), and
            // string.Format ignores the unused date argument.
            comm.CommandText = string.Format(comm.CommandText, strUserNum, DateTime.Now.ToString("yyyy-MM-dd"));
            da = m_UserInfo.CreateDataAdapter(comm);
            dt = new System.Data.DataTable();
            m_UserInfo.DataAdapterFill(da, dt);
            // A type with no dictionary match adds an empty name between separators. Example:
            // names A and B give ";A;B", which is trimmed below to "A;B".
            foreach (DataRow dr1 in dt.Rows)
            {
                strQualification = strQualification + ";" + dr1["REGENGINEERTYPESHORTNAME"].ToString();
            }
            dt.Dispose();
            dt = null;
            if (strQualification != "")
                strQualification = strQualification.Substring(1);
            return strQualification;
        }

        /// <summary>
        /// Builds the printed description of one certificate from its trade lines in dt0022. The
        /// lines need TradeTypeNum, TRADETYPEName, TradeBoundName, TitleLevelNum and
        /// TitleLevelName. Survey (200) and design (300) certificates group lines with the same
        /// trade type and level; construction (800) and supervision (500) certificates list every
        /// line; any other type returns "". dt0022 itself is not changed, because its rows are
        /// copied into a working table.
        /// </summary>
        private string ReadCertPrintDescriptionForShow(string strCertTypeNum, string strCertNum, DataTable dt0022)
        {
            string strback = "";
            string strTradeName = "";
            string strTradeBoundName = "";
            string strLevel = "";
            string strTradeName1 = "专业";

            DataTable dtResult = null;
            DataRow[] rlevel = null;
            DataRow[] rr = null;


            // Bound names after which the design text adds no suffix word.
            string[] gcgongcheng = { "建筑工程", "人防工程" };
            // Trade names whose design suffix word is "专项" instead of "专业".
            string[] gcgongcheng2 = { "建筑装饰工程设计专项", "建筑智能化系统设计专项", "建筑幕墙工程设计专项", "轻型钢结构工程设计专项", "风景园林工程设计专项", "消防设施工程设计专项", "环境工程", "照明工程设计专项" };

            DataRow dr_Temp;
            // Clone copies only the schema; the lines of this certificate are then imported by
            // CertNum, so the description is built from them alone.
            dtResult = dt0022.Clone();
            rr = dt0022.Select("CertNum=" + strCertNum);
            foreach (DataRow dr in rr)
            {
                dr_Temp = dr;
                dtResult.ImportRow(dr_Temp);
            }
            // An empty TitleLevelNum is replaced by "-1" before grouping. The Select below then
            // finds no other line for it unless one has that level, so the line is described
            // alone.
            string strOldLevel = "-1";
            if (strCertTypeNum == "200")
            {
                #region 勘察资质
                // Copy gives a working table whose rows Delete and AcceptChanges can remove as
                // they are described; the loop ends once every line has been consumed.
                dtResult = dtResult.Copy();
                while (dtResult.Rows.Count > 0)
                {
                    strTradeName = dtResult.Rows[0]["TRADETYPEName"].ToString();
                    strTradeBoundName = dtResult.Rows[0]["TradeBoundName"].ToString();
                    strLevel = dtResult.Rows[0]["TitleLevelName"].ToString();
                    strOldLevel = dtResult.Rows[0]["TitleLevelNum"].ToString();
                    if (strOldLevel == "")
                        strOldLevel = "-1";
                    // Finds all lines that share the first line's trade type and level. Example:
                    // lines X/A/L and X/B/L with level name N give "X（A、B）专业N". A single line X/A
                    // gives "X（A）专业N", and X without a bound gives "XN".
                    rlevel = dtResult.Select(string.Format("TradeTypeNum='{0}' and TitleLevelNum='{1}'", dtResult.Rows[0]["TradeTypeNum"].ToString(), strOldLevel));
                    if (rlevel != null && rlevel.Length > 1)
                    {
                        strTradeBoundName = "";
                        foreach (DataRow dr in rlevel)
                        {
                            dr_Temp = dr;
                            if (dr_Temp["TradeBoundName"].ToString() == "" || dr_Temp["TradeBoundName"].ToString() == "")
                                continue;
                            if (strTradeBoundName == "")
                                strTradeBoundName = dr_Temp["TradeBoundName"].ToString();
                            else
                                strTradeBoundName = strTradeBoundName + "、" + dr_Temp["TradeBoundName"].ToString();
                        }
                        if (strTradeBoundName != "")
                            strTradeBoundName = "（" + strTradeBoundName + "）专业";
                        if (strback == "")
                            strback = strTradeName + strTradeBoundName + strLevel;
                        else
                            strback = strback + "；" + strTradeName + strTradeBoundName + strLevel;
                        // The whole group is deleted, from the end, so the next pass starts at
                        // another trade type or level.
                        for (int i = rlevel.Length - 1; i >= 0; i--)
                            rlevel[i].Delete();
                    }
                    else
                    {
                        if (strTradeBoundName != "")
                            strTradeBoundName = strTradeName + "（" + strTradeBoundName + "）专业" + strLevel;
                        else
                            strTradeBoundName = strTradeName + strLevel;
                        if (strback == "")
                            strback = strTradeBoundName;
                        else
                            strback = strback + "；" + strTradeBoundName;
                        dtResult.Rows[0].Delete();
                    }
                    // Without AcceptChanges the deleted rows would stay in Rows with state
                    // Deleted, and reading Rows[0] would throw.
                    dtResult.AcceptChanges();
                }
                // Groups are separated by "；", and the whole text ends with "。".
                if (strback != "")
                    strback = strback + "。";
                #endregion
            }
            else if (strCertTypeNum == "300")
            {
                #region 设计资质
                //专业名称（专业对象）专业级别、
                //专业名称专业级别
                rr = dtResult.Select("TradeTypeNum=900");
                // Any line of trade type 900 replaces the whole design description with that trade
                // name plus "甲级". Other lines are ignored and no "。" is added.
                if (rr != null && rr.Length > 0)
                {
                    strback = rr[0]["TRADETYPEName"].ToString() + "甲级";
                }
                else
                {
                    dtResult = dtResult.Copy();
                    while (dtResult.Rows.Count > 0)
                    {
                        strTradeName = dtResult.Rows[0]["TRADETYPEName"].ToString();
                        strTradeBoundName = dtResult.Rows[0]["TradeBoundName"].ToString();
                        strLevel = dtResult.Rows[0]["TitleLevelName"].ToString();
                        strTradeName1 = "专业";
                        // The suffix word is "专项" when the trade name equals an entry of
                        // gcgongcheng2 and "专业" otherwise; it is reset for every group.
                        foreach (string strT in gcgongcheng2)
                        {
                            if(strT.Equals(strTradeName))
                            {
                                strTradeName1 = "专项";
                                break;
                            }
                        }
                        strOldLevel = dtResult.Rows[0]["TitleLevelNum"].ToString();
                        if (strOldLevel == "")
                            strOldLevel = "-1";
                        rlevel = dtResult.Select(string.Format("TradeTypeNum={0} and TitleLevelNum={1}", dtResult.Rows[0]["TradeTypeNum"].ToString(), strOldLevel));
                        if (rlevel != null && rlevel.Length > 1)
                        {
                            strTradeBoundName = "";
                            foreach (DataRow dr in rlevel)
                            {
                                dr_Temp = dr;
                                if (dr_Temp["TradeBoundName"].ToString() == "")
                                    continue;
                                if (strTradeBoundName == "")
                                    strTradeBoundName = dr_Temp["TradeBoundName"].ToString();
                                else
                                    strTradeBoundName = strTradeBoundName + "、" + dr_Temp["TradeBoundName"].ToString();
                            }
                            if (strTradeBoundName != "")
                            {
                                bool  bl_tt = false;
                                // When the joined bound names contain either gcgongcheng entry
                                // anywhere, no suffix word follows the bracket, as in
                                // "X（建筑工程、B）N". Otherwise the suffix word is added, as in
                                // "X（A、B）专业N".
                                foreach (string strT in gcgongcheng)
                                {
                                    if (strTradeBoundName.Contains(strT))
                                    {
                                        bl_tt = true;
                                        break;
                                    }
                                }
                                if (bl_tt)
                                {
                                    strTradeBoundName = "（" + strTradeBoundName + "）";
                                }
                                else
                                {
                                    strTradeBoundName = "（" + strTradeBoundName + "）" + strTradeName1;
                                }
                            }
                            if (strback == "")
                                strback = strTradeName + strTradeBoundName + strLevel;
                            else
                                strback = strback + "；" + strTradeName + strTradeBoundName + strLevel;
                            // As in the survey branch, deleting the group moves the next pass on
                            // to the next trade type or level.
                            for (int i = rlevel.Length - 1; i >= 0; i--)
                                rlevel[i].Delete();

                        }
                        else
                        {
                            if (strTradeBoundName != "")
                            {
                                // For a single line, the bound name must equal a gcgongcheng entry
                                // exactly to drop the suffix word; the grouped branch tests with
                                // Contains instead.
                                List<string> list = new List<string>(gcgongcheng);
                                if (list.Contains(strTradeBoundName))
                                {
                                    strTradeBoundName = strTradeName + "（" + strTradeBoundName + "）" + strLevel;
                                }
                                else
                                    strTradeBoundName = strTradeName + "（" + strTradeBoundName + "）" + strTradeName1 + strLevel;
                            }
                            else
                                strTradeBoundName = strTradeName + strLevel;
                            if (strback == "")
                                strback = strTradeBoundName;
                            else
                                strback = strback + "；" + strTradeBoundName;
                            dtResult.Rows[0].Delete();
                        }
                        dtResult.AcceptChanges();
                    }
                    if (strback != "")
                        strback = strback + "。";
                }
                #endregion
            }
            else if (strCertTypeNum == "800")//建筑业
            {
                #region 建筑业
                // Construction lines are not grouped. Each adds a new line (\r\n) with the bound
                // name, trade name and level in that order, so the text starts with a line break.
                foreach (DataRow dr in dtResult.Rows)
                {
                    dr_Temp = dr;
                    strTradeName = dr_Temp["TRADETYPEName"].ToString();
                    strTradeBoundName = dr_Temp["TradeBoundName"].ToString();
                    strLevel = dr_Temp["TitleLevelName"].ToString();
                    strback = strback + "\r\n" + strTradeBoundName + strTradeName + strLevel;
                }
                #endregion
            }
            else if (strCertTypeNum == "500")
            {
                #region 监理
                // Supervision lines list only the trade name and level, each after \r\n.
                foreach (DataRow dr in dtResult.Rows)
                {
                    dr_Temp = dr;
                    strTradeName = dr_Temp["TRADETYPEName"].ToString();
                    strLevel = dr_Temp["TitleLevelName"].ToString();
                    strback = strback + "\r\n" + strTradeName + strLevel;
                }
                #endregion
            }
            if (dtResult != null)
                dtResult.Dispose();
            if (dtResult != null)
                dtResult.Dispose();
            // 800 and 500 texts start with \r\n and have no closing mark; 200 and 300 texts end
            // with "。" when anything was described, except in the 900 case.
            return strback;
        }
        /// <summary>
        /// Loads a saved report for display. It reads the report tables for strUpFileNum with
        /// dictionary names joined in, tbAptitudePeople, and the certificates ordered master first.
        /// It also reads the company's current certificates and trade lines, which are not tied to
        /// the report, with the same queries SaveDynamicCheckData uses. Returns null with strErrMsg
        /// set on failure.
        /// </summary>
        public DataSet ReadDynamicCheckShowDataSet(string strUpFileNum, out string strErrMsg)
        {
            strErrMsg = "";
            DataSet ds = null;

            BelralinCommand comm = null;
            BelralinDataAdapter da = null;

            string strSql1 = "select * from TBAPTITUDE where AptitudeNum={0}";
            string strSql2 = "select * from tbTradeComp         where AptitudeNum={0}";
            string strSql3 = "select * from tbUserOwner         where AptitudeNum={0}";
            // SpecialityNum is returned three more times, as SpecialityNum2, SpecialityNum3 and
            // SpecialityNum4, next to the original column; technical rows come back in SortNum
            // order.
            string strSql4 = "select tbAptitudeTech.*,tbAptitudeTech.SpecialityNum as SpecialityNum2,tbAptitudeTech.SpecialityNum as SpecialityNum3,tbAptitudeTech.SpecialityNum as SpecialityNum4,tbsexdic.sexname,tbTechTitleDic.TechTitleName from tbAptitudeTech  tbAptitudeTech "
                             + " left join tbsexdic       on tbsexdic.sexnum             = tbAptitudeTech.sex "
                             + " left join tbTechTitleDic on tbTechTitleDic.TechTitleNum = tbAptitudeTech.TechTitleNum "
                             + " where tbAptitudeTech.AptitudeNum={0} order by tbAptitudeTech.SortNum";
            // IsRetire 1 is shown as "是", and every other value, null included, as "否"; rows come
            // back in the SortNum order set during the save.
            string strSql5 = "select tbAptitudeRegPeople.*,tbRegEngineerTypeDic.RegEngineerTypeName,TBREGENGINEERSPECIALTYDIC.RegSpecialtyName, "
                             + " case tbAptitudeRegPeople.IsRetire "
                             + "   when 1 then '是' "
                             + "   else "
                             + "       '否' "
                             + "end as IsRetireName "
                             + " from tbAptitudeRegPeople tbAptitudeRegPeople "
                             + " left join tbRegEngineerTypeDic      on tbRegEngineerTypeDic.RegEngineerTypeNum   = tbAptitudeRegPeople.RegEngineerTypeNum "
                             + " left join TBREGENGINEERSPECIALTYDIC on TBREGENGINEERSPECIALTYDIC.RegSpecialtyNum = tbAptitudeRegPeople.RegSpecialtyNum "
                             + " where tbAptitudeRegPeople.AptitudeNum={0} order by tbAptitudeRegPeople.SortNum";
            string strSql6 = "select tbAptitudeProject.*,tbOpTypeDic.OpTypeName,tbDesignWorkPhaseDic.DWorkPhaseName "
                            + "from tbAptitudeProject  tbAptitudeProject "
                            + "left join tbOpTypeDic          on tbOpTypeDic.OpTypeNum              = tbAptitudeProject.OpTypeNum "
                            + "left join tbDesignWorkPhaseDic on tbDesignWorkPhaseDic.DWorkPhaseNum = tbAptitudeProject.DWorkPhaseNum where tbAptitudeProject.AptitudeNum={0} order by tbAptitudeProject.SortNum";
            // Basic info joins the principal unit, state and economic type names; a report without
            // a basic-info row gives an empty table.
            string strSql7 = "select tbAptitudeBasicInfo.*,tbPrincipalUnitDic.PrincipalUnitName,tbStateDic.StateName,tbAptitudeEconTypeDic.AptitudeEconTypeName from tbAptitudeBasicInfo tbAptitudeBasicInfo "
                            + " left join tbPrincipalUnitDic    on tbPrincipalUnitDic.PrincipalUnitNum       = tbAptitudeBasicInfo.PrincipalUnitNum "
                            + " left join tbStateDic            on tbStateDic.StateNum                       = tbAptitudeBasicInfo.StateNum "
                            + " left join tbAptitudeEconTypeDic on tbAptitudeEconTypeDic.AptitudeEconTypeNum = tbAptitudeBasicInfo.AptitudeEconTypeNum where tbAptitudeBasicInfo.AptitudeNum={0}";
            string strSql8 = "select * from tbAptitudePeople where AptitudeNum={0}";
            // Certificates are ordered by IsMaster descending and then SortNum, so the row saved
            // as master comes first.
            string strSql9 = "select tbAptitudeDynamicCheckCert.*,tbTradeTypeDic.TradeTypeName,tbCertTitleLevelDic.TitleLevelName,case tbAptitudeDynamicCheckCert.CertType "
                           + "   when 1 then '综合资质' "
                           + "   when 2 then '专项' "
                           + "   when 3 then '劳务类' "
                           + "   else "
                           + "           '' "
                           + " end as CertTypeName "
                           + "from tbAptitudeDynamicCheckCert "
                           + " left join tbTradeTypeDic "
                           + "     on tbAptitudeDynamicCheckCert.TradeTypeNum = tbTradeTypeDic.TradeTypeNum "
                           + "left join tbCertTitleLevelDic "
                           + " on tbAptitudeDynamicCheckCert.TitleLevelNum       = tbCertTitleLevelDic.TitleLevel "
                           + "where tbAptitudeDynamicCheckCert.AptitudeNum={0} order by IsMaster desc,SortNum asc";
            string strSql10 = "select * from tbAptitudeHnImg where AptitudeNum={0}";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                comm = m_UserInfo.CreateCommand();
                // Each query receives strUpFileNum through string.Format, and the same adapter
                // runs them all in turn.
                comm.CommandText = string.Format(strSql1, strUpFileNum);
                da = m_UserInfo.CreateDataAdapter(comm);
                ds = new DataSet();
                m_UserInfo.DataAdapterFill(da, ds, "TBAPTITUDE");

                //各种记录
                da.SelectCommand.CommandText = string.Format(strSql2, strUpFileNum);
                m_UserInfo.DataAdapterFill(da, ds, "tbTradeComp");
                da.SelectCommand.CommandText = string.Format(strSql3, strUpFileNum);
                m_UserInfo.DataAdapterFill(da, ds, "tbUserOwner");
                da.SelectCommand.CommandText = string.Format(strSql4, strUpFileNum);
                m_UserInfo.DataAdapterFill(da, ds, "tbAptitudeTech");
                da.SelectCommand.CommandText = string.Format(strSql5, strUpFileNum);
                m_UserInfo.DataAdapterFill(da, ds, "tbAptitudeRegPeople");
                da.SelectCommand.CommandText = string.Format(strSql6, strUpFileNum);
                m_UserInfo.DataAdapterFill(da, ds, "tbAptitudeProject");
                //基本信息
                da.SelectCommand.CommandText = string.Format(strSql7, strUpFileNum);
                m_UserInfo.DataAdapterFill(da, ds, "tbAptitudeBasicInfo");
                da.SelectCommand.CommandText = string.Format(strSql8, strUpFileNum);
                m_UserInfo.DataAdapterFill(da, ds, "tbAptitudePeople");
                da.SelectCommand.CommandText = string.Format(strSql9, strUpFileNum);
                m_UserInfo.DataAdapterFill(da, ds, "tbAptitudeDynamicCheckCert");

                //企业资质
                da.SelectCommand.CommandText = "select tbCorpCertInfo.*,tbCertTitleLevelDic.TitleLevelName from tbCorpCertInfo tbCorpCertInfo left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel = tbCorpCertInfo.TitleLevel where tbCorpCertInfo.CertTypeNum in('200','300','800','500') order by tbCorpCertInfo.CertTypeNum";
                m_UserInfo.DataAdapterFill(da, ds, "tbCorpCertInfo");

                da.SelectCommand.CommandText = "select tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName from tbCertListInfo tbCertListInfo"
                                               + " left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum           = tbCertListInfo.TradeTypeNum"
                                               + " left join tbTradeTypeBoundDic on (tbTradeTypeDic.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum and tbTradeTypeBoundDic.TradeBoundNum     = tbCertListInfo.TradeBoundNum)"
                                               + " left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel        = tbCertListInfo.TitleLevelNum where tbCertListInfo.certnum in(select certnum from tbCorpCertInfo where CertTypeNum in('200','300','500','800')) order by tbCertListInfo.CertNum,tbCertListInfo.IsPriTrade desc,tbCertTitleLevelDic.TitleLevel";
                m_UserInfo.DataAdapterFill(da, ds, "tbCertListInfo");

                da.SelectCommand.CommandText = string.Format(strSql10, strUpFileNum);
                m_UserInfo.DataAdapterFill(da, ds, "tbAptitudeHnImg");

                return ds;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (ds != null)
                    ds.Dispose();
                if (comm != null)
                    comm.Dispose();
                comm = null;
                ds = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }

        /// <summary>
        /// 动态核查更新报告基本信息
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="strCorpBirthDate"></param>
        /// <param name="strLegalManMobile"></param>
        /// <param name="strLegalManPhone"></param>
        /// <param name="strApAgentMan"></param>
        /// <param name="strApAgentManMobile"></param>
        /// <param name="strApAgentManPhone"></param>
        /// <param name="strBarCode"></param>
        /// <returns></returns>
        public int UpdateAptitudeBasicInfo(string strID, string strCorpBirthDate
                                        , string strLegalManMobile, string strLegalManPhone
                                        , string strApAgentMan, string strApAgentManMobile, string strApAgentManPhone,out string strBarCode)
        {
            // Updates the company founding date and the contact fields of report strID. Returns 1
            // on success, 0 on any failure, and -1 when the user declines to edit a report that
            // was already sent. Errors are shown in a MessageBox instead of being returned. When
            // SENDSUCCESSTIME is set, it also assigns a new barcode, returned through strBarCode,
            // and clears the sent time; otherwise strBarCode stays empty.
            strBarCode = "";
            string strErrMsg = "";
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                // The error is shown in a MessageBox with no owner window, and the caller receives
                // only 0.
                MessageBox.Show(null, strErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }
            BelralinTransaction tran = null;
            BelralinCommand comm = null;
            object objValue = null;
            try
            {
                comm = m_UserInfo.CreateCommand();
                // The sent-time check, the barcode reissue and the contact update share one
                // transaction.
                tran = m_UserInfo.BeginTransaction();
                comm.Transaction = tran;
                //是否已经上报成功
                comm.CommandText = string.Format("select SENDSUCCESSTIME from TBUPFILE where UPFILENUM ={0}", strID);
                objValue = comm.ExecuteScalar();
                // For a report already sent, the user must confirm. Any answer other than Yes
                // returns -1 before any write, and the finally block disposes the transaction
                // without committing it.
                if (objValue != null && objValue != DBNull.Value)
                {
                    if (MessageBox.Show(null, "该申报记录已上报，请保存后重新上报否则数据无效！是否保存修改？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                        return -1;
                    //重新生成条形码
                    //首先查询条码是否为空
                    string strNewBarCodeCity = "";
                    // The new barcode uses m_UserInfo.FullCorpCode rather than the tbCorpBasicInfo
                    // value read by SaveDynamicCheckData, followed by the current yyyyMM and "40".
                    strBarCode = m_UserInfo.FullCorpCode + DateTime.Now.ToString("yyyyMM") + "40";
                    comm.CommandText = string.Format("Select Max(BarCode) from tbAptitudeBasicInfo where BarCode like '{0}%'", strBarCode);
                    objValue = comm.ExecuteScalar();
                    if (objValue == null || objValue == DBNull.Value)
                        strNewBarCodeCity = "000001";
                    else
                    {
                        // Same sequence step as in SaveDynamicCheckData, written as one
                        // expression: a previous sequence 000057 gives 1000000 + 57 + 1 = 1000058,
                        // shortened to "000058". An empty-text maximum reaches Substring with a
                        // negative start, which throws, and the method returns 0.
                        strNewBarCodeCity = objValue.ToString().Substring(objValue.ToString().Length - 6);
                        strNewBarCodeCity = (1000000 + int.Parse(strNewBarCodeCity) + 1).ToString();
                        strNewBarCodeCity = strNewBarCodeCity.Substring(1);
                    }
                    strBarCode = strBarCode + strNewBarCodeCity;
                    // BarCode is formatted into the SQL as quoted text, and AptitudeNum is strID
                    // unquoted.
                    comm.CommandText = string.Format("Update tbAptitudeBasicInfo set BarCode='{1}' where AptitudeNum={0}", strID, strBarCode);
                    comm.ExecuteNonQuery();
                    // Clearing SENDSUCCESSTIME marks the report as not sent, so a later call skips
                    // this block.
                    comm.CommandText = string.Format("Update TBUPFILE set SENDSUCCESSTIME=null where UPFILENUM={0}", strID);
                    comm.ExecuteNonQuery();
                }
                // Null arguments are written as empty strings.
                comm.CommandText = string.Format("update tbAptitudeBasicInfo set CorpBirthDate=@CorpBirthDate,LegalManMobile=@LegalManMobile, LegalManPhone=@LegalManPhone,ApAgentMan=@ApAgentMan,ApAgentManMobile=@ApAgentManMobile,ApAgentManPhone=@ApAgentManPhone where AptitudeNum={0}",
                                                   strID);
                comm.Parameters.Add(m_UserInfo.CreateParamter("@CorpBirthDate", strCorpBirthDate ?? "", -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@LegalManMobile", strLegalManMobile ?? "", -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@LegalManPhone", strLegalManPhone ?? "", -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@ApAgentMan", strApAgentMan ?? "", -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@ApAgentManMobile", strApAgentManMobile ?? "", -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@ApAgentManPhone", strApAgentManPhone ?? "", -1));
                comm.ExecuteNonQuery();
                // The commit covers the barcode change and the contact update together.
                tran.Commit();
                return 1;
            }
            catch (Exception ex)
            {
                if (tran != null)
                    tran.Rollback();
                MessageBox.Show(null, ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }
            finally
            {
                if (tran != null)
                    tran.Dispose();
                if (comm != null)
                    comm.Dispose();
                m_UserInfo.CloseConnection();
                tran = null;
            }
        }

        /// <summary>
        /// 保存动态核查的报告中的人员信息
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="dt"></param>
        /// <param name="strBarCode"></param>
        /// <returns></returns>
        public int SaveAptitudePeople(string strID, DataTable dt,out string strBarCode)
        {
            // Replaces the tbAptitudePeople row of report strID with the first row of dt, mapping
            // each column of dt to the column of the same name. The return values, MessageBox
            // reporting and barcode reissue for an already-sent report work as in
            // UpdateAptitudeBasicInfo. Only dt.Rows[0] is written; a table without rows throws and
            // the method returns 0.
            strBarCode = "";
            string strErrMsg = "";
            string strSql = "";
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                MessageBox.Show(null, strErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }
            BelralinCommand comm = null;
            BelralinTransaction tran = null;
            object objValue = null;
            try
            {
                comm = m_UserInfo.CreateCommand();
                tran = m_UserInfo.BeginTransaction();
                comm.Transaction = tran;

                //是否已经上报成功
                comm.CommandText = string.Format("select SENDSUCCESSTIME from TBUPFILE where UPFILENUM ={0}", strID);
                objValue = comm.ExecuteScalar();
                // Already-sent handling is the same as in UpdateAptitudeBasicInfo: the user
                // confirms, the barcode is reissued into strBarCode and SENDSUCCESSTIME is
                // cleared, or the method returns -1.
                if (objValue != null && objValue != DBNull.Value)
                {
                    if (MessageBox.Show(null, "该申报记录已上报，请保存后重新上报否则数据无效！是否保存修改？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                        return -1;
                    //重新生成条形码
                    //首先查询条码是否为空
                    string strNewBarCodeCity = "";
                    strBarCode = m_UserInfo.FullCorpCode + DateTime.Now.ToString("yyyyMM") + "40";
                    comm.CommandText = string.Format("Select Max(BarCode) from tbAptitudeBasicInfo where BarCode like '{0}%'", strBarCode);
                    objValue = comm.ExecuteScalar();
                    if (objValue == null || objValue == DBNull.Value)
                        strNewBarCodeCity = "000001";
                    else
                    {
                        strNewBarCodeCity = objValue.ToString().Substring(objValue.ToString().Length - 6);
                        strNewBarCodeCity = (1000000 + int.Parse(strNewBarCodeCity) + 1).ToString();
                        strNewBarCodeCity = strNewBarCodeCity.Substring(1);
                    }
                    strBarCode = strBarCode + strNewBarCodeCity;
                    comm.CommandText = string.Format("Update tbAptitudeBasicInfo set BarCode='{1}' where AptitudeNum={0}", strID, strBarCode);
                    comm.ExecuteNonQuery();
                    comm.CommandText = string.Format("Update TBUPFILE set SENDSUCCESSTIME=null where UPFILENUM={0}", strID);
                    comm.ExecuteNonQuery();
                }

                // The old summary row is deleted first, so the insert below replaces it instead of
                // adding a second row.
                comm.CommandText = "delete from tbAptitudePeople where AptitudeNum=" + strID;
                comm.ExecuteNonQuery();

                strSql = "insert into tbAptitudePeople({0}) values({1})";
                string strCol = "";
                string strPra = "";
                // Builds the column and placeholder lists from dt's schema. Example: columns
                // AptitudeNum and TotalPeople give "insert into
                // tbAptitudePeople([APTITUDENUM],[TOTALPEOPLE])
                // values(@AptitudeNum,@TotalPeople)". A dt without columns leaves both strings
                // empty, Substring(1) throws, and the method returns 0.
                foreach (DataColumn dc in dt.Columns)
                {
                    strCol = strCol + ",[" + dc.ColumnName.ToUpper() + "]";
                    strPra = strPra + ",@" + dc.ColumnName;
                }
                strCol = strCol.Substring(1);
                strPra = strPra.Substring(1);
                strSql = string.Format(strSql, strCol, strPra);
                comm.CommandText = strSql;
                foreach (DataColumn dc in dt.Columns)
                {
                    // Parameter names are the upper-cased column names, while the placeholders
                    // above keep each column's own case.
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dt.Rows[0][dc.ColumnName], -1));
                }
                comm.ExecuteNonQuery();

                tran.Commit();
                return 1;
            }
            catch (Exception ex)
            {
                if (tran != null)
                    tran.Rollback();
                MessageBox.Show(null, ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }
            finally
            {
                if (tran != null)
                    tran.Dispose();
                if (comm != null)
                    comm.Dispose();
                m_UserInfo.CloseConnection();
                tran = null;
                comm = null;
            }
        }


        /// <summary>
        /// Loads a saved report for printing and adds print-only columns: a formatted declare date,
        /// city and area names, separate KC and SJ certificate code lists, check marks per
        /// certificate category, and a combined Geotech count. IsSend reports whether tbUpFile has
        /// a SENDSUCCESSTIME for the report. Returns null with strErrMsg set on failure; IsSend
        /// then keeps whatever value it had been set to before the failure.
        /// </summary>
        public DataSet ReadDynamicCheckShowDataSet_Print(string strUpFileNum,out bool IsSend, out string strErrMsg)
        {
            IsSend = false;
            DataSet ds = null;

            BelralinCommand comm = null;
            BelralinDataAdapter da = null;

            // declare_date starts as an empty text column and later holds the formatted
            // DeclareDate.
            string strSql1 = "select *,'' as declare_date from TBAPTITUDE where AptitudeNum={0}";
            string strSql2 = "select * from tbTradeComp         where AptitudeNum={0}";
            string strSql3 = "select * from tbUserOwner         where AptitudeNum={0}";
            string strSql4 = "select tbAptitudeTech.*,tbsexdic.sexname,tbTechTitleDic.TechTitleName from tbAptitudeTech  tbAptitudeTech "
                            			 + " left join tbsexdic       on tbsexdic.sexnum             = tbAptitudeTech.sex "
                                         + " left join tbTechTitleDic on tbTechTitleDic.TechTitleNum = tbAptitudeTech.TechTitleNum where tbAptitudeTech.AptitudeNum={0} order by tbAptitudeTech.SortNum";
            string strSql5 = "select tbAptitudeRegPeople.*,tbRegEngineerTypeDic.RegEngineerTypeName,TBREGENGINEERSPECIALTYDIC.RegSpecialtyName, "
                            + " case tbAptitudeRegPeople.IsRetire "
                            + "   when 1 then '是' "
                            + "   else "
                            + "       '否' "
                            + "end as IsRetireName "
                            + " from tbAptitudeRegPeople tbAptitudeRegPeople "
                            + " left join tbRegEngineerTypeDic      on tbRegEngineerTypeDic.RegEngineerTypeNum   = tbAptitudeRegPeople.RegEngineerTypeNum "
                            + " left join TBREGENGINEERSPECIALTYDIC on TBREGENGINEERSPECIALTYDIC.RegSpecialtyNum = tbAptitudeRegPeople.RegSpecialtyNum "
                            + " where tbAptitudeRegPeople.AptitudeNum={0} order by tbAptitudeRegPeople.SortNum";
            // corp_Intro, FirstBirth_Year and CorpBirth_Year are extra columns for the print
            // layout; corp_Intro is filled from the corpIntro bytes below.
            string strSql7 = "select tbAptitudeBasicInfo.*,'' as corp_Intro,FirstBirthYear as FirstBirth_Year,CorpBirthYear as CorpBirth_Year,tbPrincipalUnitDic.PrincipalUnitName,tbStateDic.StateName,tbAptitudeEconTypeDic.AptitudeEconTypeName from tbAptitudeBasicInfo tbAptitudeBasicInfo"
                            + " left join tbPrincipalUnitDic    on tbPrincipalUnitDic.PrincipalUnitNum       = tbAptitudeBasicInfo.PrincipalUnitNum "
                            + " left join tbStateDic            on tbStateDic.StateNum                       = tbAptitudeBasicInfo.StateNum "
                            + " left join tbAptitudeEconTypeDic on tbAptitudeEconTypeDic.AptitudeEconTypeNum = tbAptitudeBasicInfo.AptitudeEconTypeNum where tbAptitudeBasicInfo.AptitudeNum={0}";
            string strSql8 = "select * from tbAptitudePeople where AptitudeNum={0}";
            // where 1<>1 returns no rows, only a schema with a tradeName column; a single blank
            // row is added further down.
            string strSql10 = "select CertMark as tradeName from tbAptitudeBasicInfo as  CanShu where 1<>1";

             string strSqlDec = "select tbAptitudeDynamicCheckCert.*,tbTradeTypeDic.TradeTypeName,tbCertTitleLevelDic.TitleLevelName,case tbAptitudeDynamicCheckCert.CertType "
                           + "   when 1 then '综合资质' "
                           + "   when 2 then '专项' "
                           + "   when 3 then '劳务类' "
                           + "   else "
                           + "           '' "
                           + " end as CertTypeName "
                           + "from tbAptitudeDynamicCheckCert "
                           + " left join tbTradeTypeDic "
                           + "     on tbAptitudeDynamicCheckCert.TradeTypeNum = tbTradeTypeDic.TradeTypeNum "
                           + "left join tbCertTitleLevelDic "
                           + " on tbAptitudeDynamicCheckCert.TitleLevelNum       = tbCertTitleLevelDic.TitleLevel "
                           + "where tbAptitudeDynamicCheckCert.AptitudeNum={0} order by IsMaster desc, SortNum asc";
            // Company city and administrative area names. The loop below uses only the first row
            // and throws when there is none, provided the report has a basic-info row.
            string strCorpBasicInfo = "select tbCityDic.CityName,tbAdminAreaDic.CityName as AdminAreaName from tbCorpBasicInfo left join tbCityDic "
                                 + "   on tbCorpBasicInfo.CityNum       = tbCityDic.CityNum left join tbAdminAreaDic "
                                 + "   on tbCorpBasicInfo.AdminAreaNum       = tbAdminAreaDic.AdminAreaNum ";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                comm = m_UserInfo.CreateCommand();
                comm.CommandText = string.Format(strSql1, strUpFileNum);
                da = m_UserInfo.CreateDataAdapter(comm);
                ds = new DataSet();
                m_UserInfo.DataAdapterFill(da, ds, "TBAPTITUDE");

                //各种记录
                da.SelectCommand.CommandText = string.Format(strSql2, strUpFileNum);
                m_UserInfo.DataAdapterFill(da, ds, "tbTradeComp");
                da.SelectCommand.CommandText = string.Format(strSql3, strUpFileNum);
                m_UserInfo.DataAdapterFill(da, ds, "tbUserOwner");
                da.SelectCommand.CommandText = string.Format(strSql4, strUpFileNum);
                m_UserInfo.DataAdapterFill(da, ds, "tbAptitudeTech");
                da.SelectCommand.CommandText = string.Format(strSql5, strUpFileNum);
                m_UserInfo.DataAdapterFill(da, ds, "tbAptitudeRegPeople");
                //基本信息
                da.SelectCommand.CommandText = string.Format(strSql7, strUpFileNum);
                m_UserInfo.DataAdapterFill(da, ds, "tbAptitudeBasicInfo");
                da.SelectCommand.CommandText = string.Format(strSql8, strUpFileNum);
                m_UserInfo.DataAdapterFill(da, ds, "tbAptitudePeople");
                da.SelectCommand.CommandText = strCorpBasicInfo;
                m_UserInfo.DataAdapterFill(da, ds, "tbCorpBasicInfo");

                da.SelectCommand.CommandText = string.Format(strSqlDec, strUpFileNum);
                m_UserInfo.DataAdapterFill(da, ds, "tbAptitudeDynamicCheckCert");

                da.SelectCommand.CommandText = strSql10;
                m_UserInfo.DataAdapterFill(da, ds,"CanShu");
                //企业资质
                da.SelectCommand.CommandText = "select tbCorpCertInfo.*,tbCertTitleLevelDic.TitleLevelName from tbCorpCertInfo tbCorpCertInfo left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel = tbCorpCertInfo.TitleLevel where tbCorpCertInfo.CertTypeNum in('200','300','800','500') order by tbCorpCertInfo.CertTypeNum";
                m_UserInfo.DataAdapterFill(da, ds, "tbCorpCertInfo");

                da.SelectCommand.CommandText = "select tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName from tbCertListInfo tbCertListInfo"
                                               + " left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum           = tbCertListInfo.TradeTypeNum"
                                               + " left join tbTradeTypeBoundDic on (tbTradeTypeDic.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum and tbTradeTypeBoundDic.TradeBoundNum     = tbCertListInfo.TradeBoundNum)"
                                               + " left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel        = tbCertListInfo.TitleLevelNum where tbCertListInfo.certnum in(select certnum from tbCorpCertInfo where CertTypeNum in('200','300','500','800')) order by tbCertListInfo.CertNum,tbCertListInfo.IsPriTrade desc,tbCertTitleLevelDic.TitleLevel";
                m_UserInfo.DataAdapterFill(da, ds, "tbCertListInfo");

                da.SelectCommand.CommandText = string.Format("select SENDSUCCESSTIME from TBUPFILE where UPFILENUM ={0}", strUpFileNum);
                // ExecuteScalar runs on the adapter's select command directly; any non-null
                // SENDSUCCESSTIME sets IsSend.
                object  objValue = da.SelectCommand.ExecuteScalar();
                if (objValue != null && objValue != DBNull.Value)
                    IsSend = true;

                DataRow drNew = ds.Tables["CanShu"].NewRow();
                // The blank row gives CanShu exactly one row, with an empty tradeName.
                drNew["tradeName"] = "";
                ds.Tables["CanShu"].Rows.Add(drNew);


                foreach (DataRow dr1 in ds.Tables["TBAPTITUDE"].Rows)
                {
                    // DeclareDate is formatted as yyyy年MM月dd日; a null date leaves declare_date as
                    // the empty text from the query.
                    if (dr1["DeclareDate"] != DBNull.Value)
                        dr1["declare_date"] = ((DateTime)dr1["DeclareDate"]).ToString("yyyy年MM月dd日");
                }
                // Print-only columns are added after the fills and set row by row below.
                ds.Tables["tbAptitudeBasicInfo"].Columns.Add("CityName", typeof(string));
                ds.Tables["tbAptitudeBasicInfo"].Columns.Add("AdminAreaName", typeof(string));
                ds.Tables["tbAptitudeBasicInfo"].Columns.Add("SJCertNum", typeof(string));
                ds.Tables["tbAptitudeBasicInfo"].Columns.Add("KCCertNum", typeof(string));
                string strSJCertNum = "";
                string strKCCertNum = "";
                ds.Tables["tbAptitudeDynamicCheckCert"].Columns.Add("ZongHe", typeof(string));
                ds.Tables["tbAptitudeDynamicCheckCert"].Columns.Add("ZhuanXiang", typeof(string));
                ds.Tables["tbAptitudeDynamicCheckCert"].Columns.Add("LaoWu", typeof(string));
                // Certificates of trade types 951, 952, 953, 954, 1954, 1955 and 1956 go to
                // KCCertNum and all others to SJCertNum, each code once and followed by a comma.
                // The duplicate test is a substring Contains, so a code that occurs inside an
                // already listed code is skipped as well.
                foreach (DataRow drTemp in ds.Tables["tbAptitudeDynamicCheckCert"].Rows)
                {
                    string strTemp = drTemp["TradeTypeNum"].ToString();
                    if (strTemp == "951" || strTemp == "952" || strTemp == "953" || strTemp == "954" || strTemp == "1954" || strTemp == "1955" || strTemp == "1956")
                    {
                        if (!strKCCertNum.Contains(drTemp["CertCode"].ToString()))
                            strKCCertNum = strKCCertNum + drTemp["CertCode"].ToString() + ",";
                    }
                    else
                    {
                        if (!strSJCertNum.Contains(drTemp["CertCode"].ToString()))
                            strSJCertNum = strSJCertNum + drTemp["CertCode"].ToString() + ",";
                    }
                    // Category marks: 900 and 951 tick ZongHe, codes starting with "94" tick
                    // ZhuanXiang, 953 ticks LaoWu, and all others tick nothing. A TradeTypeNum
                    // shorter than two characters that is not 900 or 951 makes Substring throw,
                    // and the method returns null.
                    if (drTemp["TradeTypeNum"].ToString() == "900" || drTemp["TradeTypeNum"].ToString() == "951")
                    {
                        drTemp["ZongHe"] = "√";
                        drTemp["ZhuanXiang"] = "";
                        drTemp["LaoWu"] = "";
                    }
                    else if (drTemp["TradeTypeNum"].ToString().Substring(0, 2) == "94")
                    {
                        drTemp["ZongHe"] = "";
                        drTemp["ZhuanXiang"] = "√";
                        drTemp["LaoWu"] = "";
                    }
                    else if (drTemp["TradeTypeNum"].ToString() == "953")
                    {
                        drTemp["ZongHe"] = "";
                        drTemp["ZhuanXiang"] = "";
                        drTemp["LaoWu"] = "√";
                    }
                    else
                    {
                        drTemp["ZongHe"] = "";
                        drTemp["ZhuanXiang"] = "";
                        drTemp["LaoWu"] = "";
                    }
                }
                // Drops the trailing comma: "A,B," becomes "A,B".
                if (strSJCertNum != "")
                    strSJCertNum = strSJCertNum.Substring(0, strSJCertNum.Length - 1);
                if (strKCCertNum != "")
                    strKCCertNum = strKCCertNum.Substring(0, strKCCertNum.Length - 1);
                foreach (DataRow dr in ds.Tables["tbAptitudeBasicInfo"].Rows)
                {
                    // corpIntro is stored as bytes and decoded with Encoding.Default; a null value
                    // leaves corp_Intro as the empty text from the query.
                    if (dr["corpIntro"] != DBNull.Value)
                        dr["corp_Intro"] = System.Text.Encoding.Default.GetString((byte[])dr["corpIntro"]);
                    // Every basic-info row receives the first tbCorpBasicInfo row's city and area
                    // and the same two certificate lists.
                    dr["CityName"] = ds.Tables["tbCorpBasicInfo"].Rows[0]["CityName"];
                    dr["AdminAreaName"] = ds.Tables["tbCorpBasicInfo"].Rows[0]["AdminAreaName"];
                    dr["SJCertNum"] = strSJCertNum;
                    dr["KCCertNum"] = strKCCertNum;
                }
                ds.Tables["tbAptitudePeople"].Columns.Add("Geotech", typeof(int));
                // Geotech is the sum of GeotechUp60 and GeotechLess60, or whichever one is present
                // when the other is null, and stays null when both are. Example: 2 and 3 give 5.
                foreach (DataRow dr in ds.Tables["tbAptitudePeople"].Rows)
                {
                    if (dr["GeotechUp60"] != DBNull.Value && dr["GeotechLess60"] != DBNull.Value)
                    {
                        dr["Geotech"] = int.Parse(dr["GeotechUp60"].ToString()) + int.Parse(dr["GeotechLess60"].ToString());
                    }
                    else if (dr["GeotechUp60"] != DBNull.Value)
                    {
                        dr["Geotech"] = int.Parse(dr["GeotechUp60"].ToString());
                    }
                    else if (dr["GeotechLess60"] != DBNull.Value)
                    {
                        dr["Geotech"] = int.Parse(dr["GeotechLess60"].ToString());
                    }
                }
                // The returned set holds TBAPTITUDE, tbTradeComp, tbUserOwner, tbAptitudeTech,
                // tbAptitudeRegPeople, tbAptitudeBasicInfo, tbAptitudePeople, tbCorpBasicInfo,
                // tbAptitudeDynamicCheckCert, CanShu, tbCorpCertInfo and tbCertListInfo; project
                // rows are not loaded here.
                return ds;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (ds != null)
                    ds.Dispose();
                if (comm != null)
                    comm.Dispose();
                comm = null;
                ds = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }
	}
}
