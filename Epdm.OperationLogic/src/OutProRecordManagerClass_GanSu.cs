/*
 * Reads GS_ record data and company staff and certificate data into DataSets for callers. Three
 * methods take a record number and fill a fixed set of named tables for it.
 * ReadCorpUserInfoDataSet picks staff rows and the company row, then builds a certificate summary
 * text into that row. Each method opens a connection on m_UserInfo, creates one command and
 * adapter, and changes SelectCommand.CommandText before each DataAdapterFill call. Exceptions
 * raised inside the try block come back as a null result with the message in strErrMsg. Lookup
 * tables are added to m_UserInfo.DidscDS only when that table is missing, so later calls reuse
 * them.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Epdm.OperationLogic;


namespace Epdm.OperationLogic
{
    public partial class OutProRecordManagerClass_GanSu
    {
        /// <summary>
        /// Every query in this class goes through this object: connection, command and adapter
        /// creation, fills, the DataType dialect switch, CorpName and the DidscDS lookup cache.
        /// </summary>
        UserInfo m_UserInfo = null;
        #region "******内部变量******"
        private string m_ProxyServer = "";//代理服务站
        private Form m_MainForm = null;
        private System.Data.SqlClient.SqlConnection conn = null;
        private string StrConn = "server=UID=db_user;Password=db_password;DataBase=QEIDB;Server=localhost";
        private System.Data.DataSet didscds = null;
        private int m_nTimeOut = 60000;
        private DataTable tempServerUrlDT = null;
        
        private string strServerIP = "http://operation.example/app/NewModuleService/SigPicService.asmx";
        private string strProvinceID = "";
        private string strProxyUrl = "";//要请求的路径

        private string strRegSigPicIP = "http://operation.example/app/";
        private string strNoRegSigPicIP = "http://203.0.113.10/JSBWeb_new/";
        
        #endregion

        /// <summary>
        /// Gets the UserInfo from UserInfo.CreateInstance before any read method runs, because each
        /// method calls m_UserInfo without a null check.
        /// </summary>
        public OutProRecordManagerClass_GanSu()
        {
            m_UserInfo = UserInfo.CreateInstance();
        }

        //读入甘肃定期检查记录DataSet
        public DataSet ReadGanSuDingQiRecordDataSet(string strRecordNum, out string strErrMsg)
        {
            // The out parameter is cleared first, so a successful call returns an empty message.
            // Every failure path below overwrites it.
            strErrMsg = "";
            long lRecordNum;
            // The record number is concatenated straight into the SQL, so only text that parses as
            // a long gets that far. For example "123" passes and "12a" returns null with the
            // message. The default Integer style also accepts surrounding spaces and a sign, so "
            // -5" passes and is pasted as typed.
            if (!long.TryParse(strRecordNum, out lRecordNum))
            {
                strErrMsg = "记录编号无效";
                return null;
            }
            DataSet CurrDataSet = null;
            BelralinCommand cmdTemp = null;
            BelralinDataAdapter dapTemp = null;
            // With strRecordNum "123" this ends in "where A.RecordNum=123". Every query in this
            // method filters by the same number, so all six tables describe one record.
            string strSQL_GS_DQCorpBasicInfo = "Select A.*,C.PrincipalUnitName from GS_DQCorpBasicInfo A  left join tbPrincipalUnitDic C on A.PrincipalUnitNum=C.PrincipalUnitNum where A.RecordNum="
                + strRecordNum;
            string strSQL_GS_DQCorpBranchBasicInfo = "Select A.*,C.PrincipalUnitName from GS_DQCorpBranchBasicInfo A left join tbPrincipalUnitDic C on A.PrincipalUnitNum=C.PrincipalUnitNum where A.RecordNum="
            + strRecordNum;
            // Sex and title names are joined in by left join, so people whose codes have no
            // dictionary match still appear, with null names. SortNum keeps the rows in their
            // saved order.
            string strSql_GS_DQBranchTechPeople = "select t.*,tbsexdic.sexName,tbTechTitleDic.TechTitleName from GS_DQBranchTechPeople  t   "
                + " left join tbsexdic       tbsexdic       on t.sex         = tbsexdic.sexNum"
                + " left join tbTechTitleDic tbTechTitleDic on t.TechTitleNum= tbTechTitleDic.TechTitleNum    "
                + " where RecordNum=" + strRecordNum + " order by SortNum";
            string strSql_GS_DQBranchProject = "select * from GS_DQBranchProject   where RecordNum=" + strRecordNum + " order by SortNum";
            string strSql_GS_DQBranchEquip = "select * from GS_DQBranchEquip     where RecordNum=" + strRecordNum + " order by SortNum";
            string strSql_GS_DQBranchScan = "select * from GS_DQBranchScan     where RecordNum=" + strRecordNum;

            // If the connection cannot be opened, InitConnection supplies strErrMsg. The return
            // happens before the try block, so the finally cleanup does not run for this path.
            if (m_UserInfo.InitConnection(out strErrMsg) == false)
                return null;

            try
            {
                // The command gets the first query. The adapter is built on it, and its
                // SelectCommand is retargeted for each later table.
                cmdTemp = m_UserInfo.CreateCommand();
                cmdTemp.CommandText = strSQL_GS_DQCorpBasicInfo;
                dapTemp = m_UserInfo.CreateDataAdapter(cmdTemp);
                CurrDataSet = new DataSet();
                m_UserInfo.DataAdapterFill(dapTemp, CurrDataSet, "GS_DQCorpBasicInfo");

                // Each fill adds a table under the given name. Changing CommandText before each
                // call is what makes one adapter load six different tables.
                dapTemp.SelectCommand.CommandText = strSQL_GS_DQCorpBranchBasicInfo;
                m_UserInfo.DataAdapterFill(dapTemp, CurrDataSet, "GS_DQCorpBranchBasicInfo");


                dapTemp.SelectCommand.CommandText = strSql_GS_DQBranchTechPeople;
                m_UserInfo.DataAdapterFill(dapTemp, CurrDataSet, "GS_DQBranchTechPeople");

                dapTemp.SelectCommand.CommandText = strSql_GS_DQBranchProject;
                m_UserInfo.DataAdapterFill(dapTemp, CurrDataSet, "GS_DQBranchProject");

                dapTemp.SelectCommand.CommandText = strSql_GS_DQBranchEquip;
                m_UserInfo.DataAdapterFill(dapTemp, CurrDataSet, "GS_DQBranchEquip");

                dapTemp.SelectCommand.CommandText = strSql_GS_DQBranchScan;
                m_UserInfo.DataAdapterFill(dapTemp, CurrDataSet, "GS_DQBranchScan");
                
                // The finally block still runs after this return. Setting the local variables to
                // null there does not change the reference already being returned.
                return CurrDataSet;
            }
            catch (Exception exError)
            {
                // Any failure in a fill discards the partly filled DataSet and returns null. The
                // caller sees only the exception message.
                strErrMsg = exError.Message;
                return null;
            }
            finally
            {
                // Runs on every exit from the try block, success or failure: it disposes the
                // command and has m_UserInfo close the adapter and the connection.
                if (CurrDataSet != null)
                    CurrDataSet.Dispose();
                if (cmdTemp != null)
                    cmdTemp.Dispose();
                cmdTemp = null;
                CurrDataSet = null;
                m_UserInfo.CloseDbDataAdapter(dapTemp);
                m_UserInfo.CloseConnection();
                dapTemp = null;
            }
        }

        //读入甘肃首次登记记录DataSet
        public DataSet ReadGanSuRegisterRecordDataSet(string strRecordNum, string strAptitudeKindNum, out string strErrMsg)
        {
            // The same pattern as ReadGanSuDingQiRecordDataSet: clear the message, then reject a
            // record number that is not a long before any SQL is built.
            strErrMsg = "";
            long lRecordNum;
            // This guard keeps non-numeric text out of the concatenated WHERE clauses below.
            if (!long.TryParse(strRecordNum, out lRecordNum))
            {
                strErrMsg = "记录编号无效";
                return null;
            }
            DataSet CurrDataSet = null;
            BelralinCommand cmdTemp = null;
            BelralinDataAdapter dapTemp = null;
            // The first six queries match the periodic-check reader text for text and fill the
            // same table names. Callers therefore get the same layout, plus one extra table.
            string strSQL_GS_DQCorpBasicInfo = "Select A.*,C.PrincipalUnitName from GS_DQCorpBasicInfo A  left join tbPrincipalUnitDic C on A.PrincipalUnitNum=C.PrincipalUnitNum where A.RecordNum="
                + strRecordNum;
            string strSQL_GS_DQCorpBranchBasicInfo = "Select A.*,C.PrincipalUnitName from GS_DQCorpBranchBasicInfo A left join tbPrincipalUnitDic C on A.PrincipalUnitNum=C.PrincipalUnitNum where A.RecordNum="
            + strRecordNum;
            string strSql_GS_DQBranchTechPeople = "select t.*,tbsexdic.sexName,tbTechTitleDic.TechTitleName from GS_DQBranchTechPeople  t   "
                + " left join tbsexdic       tbsexdic       on t.sex         = tbsexdic.sexNum"
                + " left join tbTechTitleDic tbTechTitleDic on t.TechTitleNum= tbTechTitleDic.TechTitleNum    "
                + " where RecordNum=" + strRecordNum + " order by SortNum";
            string strSql_GS_DQBranchProject = "select * from GS_DQBranchProject   where RecordNum=" + strRecordNum + " order by SortNum";
            string strSql_GS_DQBranchEquip = "select * from GS_DQBranchEquip     where RecordNum=" + strRecordNum + " order by SortNum";
            string strSql_GS_DQBranchScan = "select * from GS_DQBranchScan     where RecordNum=" + strRecordNum;


            // This certificate query has no record filter: "(1=1)" leaves the WHERE clause open.
            // The fill returns every tbCorpCertInfo row, with type and level names joined in.
            string strSql_tbCorpCertInfo = "select tbCorpCertInfo.*,tbCertTypeDic.CertTypeName,tbCertTitleLevelDic.TitleLevelName"
                + " from tbCorpCertInfo tbCorpCertInfo "
                + " left join tbCertTypeDic       on tbCertTypeDic.CertTypeNum     = tbCorpCertInfo.CertTypeNum"
                + " left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel= tbCorpCertInfo.TitleLevel "
                + " where (1=1) ";
            // Ordering by CertTypeNum groups the certificates of each type together in the
            // returned table.
            strSql_tbCorpCertInfo += "  order by tbCorpCertInfo.CertTypeNum ";

            // This must succeed before CreateCommand below. On failure, null is returned with
            // InitConnection's message.
            if (m_UserInfo.InitConnection(out strErrMsg) == false)
                return null;

            try
            {
                cmdTemp = m_UserInfo.CreateCommand();
                cmdTemp.CommandText = strSQL_GS_DQCorpBasicInfo;
                dapTemp = m_UserInfo.CreateDataAdapter(cmdTemp);
                CurrDataSet = new DataSet();
                m_UserInfo.DataAdapterFill(dapTemp, CurrDataSet, "GS_DQCorpBasicInfo");

                dapTemp.SelectCommand.CommandText = strSQL_GS_DQCorpBranchBasicInfo;
                m_UserInfo.DataAdapterFill(dapTemp, CurrDataSet, "GS_DQCorpBranchBasicInfo");


                dapTemp.SelectCommand.CommandText = strSql_GS_DQBranchTechPeople;
                m_UserInfo.DataAdapterFill(dapTemp, CurrDataSet, "GS_DQBranchTechPeople");

                dapTemp.SelectCommand.CommandText = strSql_GS_DQBranchProject;
                m_UserInfo.DataAdapterFill(dapTemp, CurrDataSet, "GS_DQBranchProject");

                dapTemp.SelectCommand.CommandText = strSql_GS_DQBranchEquip;
                m_UserInfo.DataAdapterFill(dapTemp, CurrDataSet, "GS_DQBranchEquip");

                dapTemp.SelectCommand.CommandText = strSql_GS_DQBranchScan;
                m_UserInfo.DataAdapterFill(dapTemp, CurrDataSet, "GS_DQBranchScan");

                
                
                // The seventh fill adds the unfiltered certificate list as "tbCorpCertInfo" after
                // the record tables.
                dapTemp.SelectCommand.CommandText = strSql_tbCorpCertInfo;
                m_UserInfo.DataAdapterFill(dapTemp, CurrDataSet, "tbCorpCertInfo");

                return CurrDataSet;
            }
            catch (Exception exError)
            {
                strErrMsg = exError.Message;
                return null;
            }
            finally
            {
                // The cleanup is the same as in the other readers: the command is disposed, the
                // adapter and connection are closed on every exit from the try block.
                if (CurrDataSet != null)
                    CurrDataSet.Dispose();
                if (cmdTemp != null)
                    cmdTemp.Dispose();
                cmdTemp = null;
                CurrDataSet = null;
                m_UserInfo.CloseDbDataAdapter(dapTemp);
                m_UserInfo.CloseConnection();
                dapTemp = null;
            }
        }

        //读入甘肃单项记录DataSet
        public DataSet ReadGanSuDanXiangRecordDataSet(string strRecordNum, out string strErrMsg)
        {
            // The same record-number check is made first. The validated text is later placed into
            // the {0} slots by string.Format.
            strErrMsg = "";
            long lRecordNum;
            if (!long.TryParse(strRecordNum, out lRecordNum))
            {
                strErrMsg = "记录编号无效";
                return null;
            }
            DataSet CurrDataSet = null;
            BelralinCommand cmdTemp = null;
            BelralinDataAdapter dapTemp = null;

            // {0} is filled with the record number below, so this reads one basic-info row set for
            // that record.
            string strSQL_GS_SingleCorpBasicInfo = "select A.* from GS_SingleCorpBasicInfo A where A.RecordNum={0} ";
            // {1} receives the current year, so workyear is that year minus NOWSPECIALITYBDATE. A
            // start year ten years back gives workyear 10.
            string strSql_GS_SingleTechPeople = "select   ({1}-a.NOWSPECIALITYBDATE) as workyear, A.*,B.TechTitleName,C.SexName from GS_SingleTechPeople A left join tbTechTitleDic B "
                + "      on A.TechTitleNum        =B.TechTitleNum  left join tbSexDic C "
                + "      on A.Sex        =C.SexNum where A.RecordNum={0} order by SortNum";
            string strSql_GS_SingleBranchProject = "select A.*,S.PrjPhasename from GS_SingleBranchProject A  left join GS_PrjPhaseDic S on A.prjphasenum=S.prjphasenum where A.RecordNum={0} ";
            // This query is built by concatenation rather than a {0} template, so it is left out
            // of the string.Format calls below.
            string strSql_GS_SingleBranchScan = "select * from GS_SingleBranchScan    where RecordNum=" + strRecordNum;

            // Reads the technical and certificate fields of GS_DQCorpBasicInfo rows that match the
            // current company name and the fixed localCaseStatusName value. The name arrives
            // through {0}.
            string strSql_GS_QualityMan = "select a.TechMan,a.TechManTitle,a.CertNum,a.CertNumTwo,a.CertNumThree,a.CertNumFour,\r\n"
                + "a.CertTradeRange,a.CertTradeRangeTwo,a.CertTradeRangeThree,a.CertTradeRangeFour,a.BarCode from GS_DQCorpBasicInfo a " +
                " where a.corpName='{0}' and a.localCaseStatusName='省市准予登记'";

            // The record number fills the {0} placeholders of the three templates. The second call
            // also passes DateTime.Now.Year for {1}.
            strSQL_GS_SingleCorpBasicInfo = string.Format(strSQL_GS_SingleCorpBasicInfo, strRecordNum);
            strSql_GS_SingleTechPeople = string.Format(strSql_GS_SingleTechPeople, strRecordNum,DateTime.Now.Year);
            strSql_GS_SingleBranchProject = string.Format(strSql_GS_SingleBranchProject, strRecordNum);

            // Concatenating with "" turns a null CorpName into an empty string. Doubling
            // apostrophes keeps the SQL literal closed: "A'B" becomes 'A''B'.
            strSql_GS_QualityMan = string.Format(strSql_GS_QualityMan, ("" + m_UserInfo.CorpName).Replace("'", "''"));
             
            // The connection is opened only after all SQL text is ready, so a string.Format
            // failure cannot leave a connection open.
            if (m_UserInfo.InitConnection(out strErrMsg) == false)
                return null;

            try
            {
                cmdTemp = m_UserInfo.CreateCommand();
                cmdTemp.CommandText = strSQL_GS_SingleCorpBasicInfo;
                dapTemp = m_UserInfo.CreateDataAdapter(cmdTemp);
                CurrDataSet = new DataSet();
                m_UserInfo.DataAdapterFill(dapTemp, CurrDataSet, "GS_SingleCorpBasicInfo");

                dapTemp.SelectCommand.CommandText = strSql_GS_SingleTechPeople;
                m_UserInfo.DataAdapterFill(dapTemp, CurrDataSet, "GS_SingleTechPeople");

                dapTemp.SelectCommand.CommandText = strSql_GS_SingleBranchProject;
                m_UserInfo.DataAdapterFill(dapTemp, CurrDataSet, "GS_SingleBranchProject");

                dapTemp.SelectCommand.CommandText = strSql_GS_SingleBranchScan;
                m_UserInfo.DataAdapterFill(dapTemp, CurrDataSet, "GS_SingleBranchScan");

                // This result is stored under the table name "GS_DQCorpBasicInfo", although it
                // holds only the selected technical and certificate columns of matching company
                // rows.
                dapTemp.SelectCommand.CommandText = strSql_GS_QualityMan;
                m_UserInfo.DataAdapterFill(dapTemp, CurrDataSet, "GS_DQCorpBasicInfo");

                // The phase dictionary goes into the DidscDS cache on m_UserInfo, not into the
                // returned DataSet. It is queried only on the first call that finds it missing.
                if (m_UserInfo.DidscDS.Tables.Contains("GS_PrjPhaseDic") == false)
                {
                    dapTemp.SelectCommand.CommandText = "SELECT * FROM GS_PrjPhaseDic order BY PrjPhaseNum";
                    m_UserInfo.DataAdapterFill(dapTemp, m_UserInfo.DidscDS, "GS_PrjPhaseDic");
                }

                

                // Four record tables and the company-name table come back. The phase names are
                // found through m_UserInfo.DidscDS.
                return CurrDataSet;
            }
            catch (Exception exError)
            {
                strErrMsg = exError.Message;
                return null;
            }
            finally
            {
                // The cleanup is the same as in the other readers, and it also runs when the
                // dictionary fill above throws.
                if (CurrDataSet != null)
                    CurrDataSet.Dispose();
                if (cmdTemp != null)
                    cmdTemp.Dispose();
                cmdTemp = null;
                CurrDataSet = null;
                m_UserInfo.CloseDbDataAdapter(dapTemp);
                m_UserInfo.CloseConnection();
                dapTemp = null;
            }
        }


        public DataSet ReadCorpUserInfoDataSet(out string strErrMsg)
        {
            // Takes no record number. Every filter comes from the current date and year and from
            // database content.
            strErrMsg = "";
            BelralinCommand cmdTemp = null;
            BelralinDataAdapter dapTemp = null;
            DataSet CurrDataSet = null;

            // The default dialect. {0} is today as yyyy-MM-dd, compared with AvailabilityDate. {1}
            // is the current year, used for age, workyear and a rule of ten or more years since
            // NOWSPECIALITYBDATE. substring(x,3,3) takes up to three characters from the third on,
            // so "XX3" matches '3' and "XX31" does not.
            string strSql_GS_UserInfo = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,"
                + "tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, "
                + "({1}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday, "
                + "({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.NOWSPECIALITYBDATE,"
                + "tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE "

                + " from tbUserInfo tbUserInfo "
                + " left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum "
                + " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum "
                + " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum "
                + " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum "
                + " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM "
                + " where (tbUserInfo.isbackup is not null  or tbUserInfo.UserNum in (select UserNum from tbregthing where AvailabilityDate  is NULL or  AvailabilityDate >='{0}') ) and nowSpecialitybdate is not null and tbuserinfo.TechTitleNum is not null "
                + " and {1}-tbUserInfo.NOWSPECIALITYBDATE>=10 "
                + " and(( substring(tbUserInfo.techtitlenum,3,3)='3') "
                + "or tbUserInfo.UserNum in (select UserNum from tbregthing) "
                + "or substring(tbUserInfo.TechtitleNum,3,3) in ('1','2'))"
                + " order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            // The SQLite text differs only in its functions: strftime('%Y', ...) gives the birth
            // year and substr replaces substring. The filters and columns are the same.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSql_GS_UserInfo = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,"
                + "tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, "
                + "({1}-strftime('%Y',tbUserInfo.birthday))           as age,tbUserInfo.birthday, "
                + "({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.NOWSPECIALITYBDATE,"
                + "tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE "

                + " from tbUserInfo tbUserInfo "
                + " left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum "
                + " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum "
                + " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum "
                + " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum "
                + " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM "
                + " where (tbUserInfo.isbackup is not null  or tbUserInfo.UserNum in (select UserNum from tbregthing where AvailabilityDate  is NULL or  AvailabilityDate >='{0}') ) and nowSpecialitybdate is not null and tbuserinfo.TechTitleNum is not null "
                + " and {1}-tbUserInfo.NOWSPECIALITYBDATE>=10 "
                + " and(( substr(tbUserInfo.techtitlenum,3,3)='3') "
                + "or tbUserInfo.UserNum in (select UserNum from tbregthing) "
                + "or substr(tbUserInfo.TechtitleNum,3,3) in ('1','2'))"
                + " order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            }

            // The Access text nests every left join in parentheses and uses mid. Its tbregthing
            // subquery in the title condition also requires mid(REGENGINEERTYPENUM,3,3)='1', which
            // the other two dialects do not check.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                strSql_GS_UserInfo = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,"
                + "tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, "
                + "({1}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday, "
                + "({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.NOWSPECIALITYBDATE,"
                + "tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE "

                + " from (((((tbUserInfo "
                + " left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum)"
                + " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum )"
                + " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum)"
                + " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum)"
                + " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM )"
                + " where (tbUserInfo.isbackup is not null  or tbUserInfo.UserNum in (select UserNum from tbregthing where AvailabilityDate  is NULL or  AvailabilityDate >='{0}') ) and nowSpecialitybdate is not null and tbuserinfo.TechTitleNum is not null "
                + " and {1}-tbUserInfo.NOWSPECIALITYBDATE>=10 "
                + " and( (mid(tbUserInfo.techtitlenum,3,3)='3') "
                + "or tbUserInfo.UserNum in (select UserNum from tbregthing where mid(REGENGINEERTYPENUM,3,3)='1') "
                + "or mid(tbUserInfo.TechtitleNum,3,3) in ('1','2'))"
                + " order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            }
            

            // Reads the company row with some columns renamed (PostCode, LinkMan, LinkPhone) and
            // the economy type name joined in. A CertTradeRange column is added to it further
            // down.
            string strSql_tbCorpBasicInfo = "select A.CorpName,A.Address,A.EconTypeNum,A.Postalcode as PostCode,A.LegalMan, A.OfficePhone,A.MISSYSMANAGER as LinkMan,A.MISSYSMANAGERPHONE as LinkPhone,A.CorpCode,A.StateNum,A.CityNum,A.OwnerCity, B.EconTypeName from tbCorpBasicInfo A "
                + "left join tbEconTypeDic B on A.EconTypeNum=B.EconTypeNum ";
            System.Data.DataRow [] rowsTemp;
            DataSet CertDataSet;

            // Unlike the record readers, the dialect choice above depends on m_UserInfo.DataType,
            // so it is read before the connection is opened.
            if (m_UserInfo.InitConnection(out strErrMsg) == false)
                return null;

            try
            {
                cmdTemp = m_UserInfo.CreateCommand();
                CurrDataSet = new DataSet();
                dapTemp = m_UserInfo.CreateDataAdapter(cmdTemp);

                // Formatting happens here, after the dialect choice, so each of the three
                // templates gets the same date and year values.
                dapTemp.SelectCommand.CommandText = string.Format(strSql_GS_UserInfo, DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.Year);
                m_UserInfo.DataAdapterFill(dapTemp, CurrDataSet, "tbUserInfo1");
                // IsSelected is added empty (DBNull) for the caller to set. EngineerRegType is
                // filled for each staff row just below.
                CurrDataSet.Tables["tbUserInfo1"].Columns.Add("IsSelected", typeof(bool));
                CurrDataSet.Tables["tbUserInfo1"].Columns.Add("EngineerRegType", typeof(string));
                // GetUserRegEngineerType runs once per staff row while this method's connection is
                // still open. An exception from it ends the whole read with null.
                foreach (DataRow row1 in CurrDataSet.Tables["tbUserInfo1"].Rows)
                {
                    row1["EngineerRegType"] = GetUserRegEngineerType(row1["UserNum"].ToString());
                }

                // The same adapter is reused for the company row after the staff loop has
                // finished.
                dapTemp.SelectCommand.CommandText = strSql_tbCorpBasicInfo;
                m_UserInfo.DataAdapterFill(dapTemp, CurrDataSet, "tbCorpBasicInfo");
                CurrDataSet.Tables["tbCorpBasicInfo"].Columns.Add("CertTradeRange", typeof(string));

                // The certificate tables go into a separate DataSet that serves only as input for
                // the summary text. They are not part of the returned data.
                CertDataSet = new DataSet();
                dapTemp.SelectCommand.CommandText = "select tbCorpCertInfo.*,tbCertTitleLevelDic.TitleLevelName"
                  + " from tbCorpCertInfo tbCorpCertInfo "
                  + " left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel = tbCorpCertInfo.TitleLevel "
               + " where tbCorpCertInfo.CertTypeNum<>'901' order by tbCorpCertInfo.CertTypeNum";
                m_UserInfo.DataAdapterFill(dapTemp, CertDataSet, "tbCorpCertInfo");
                // Loads the list entries of every certificate whose type is not '901'. They are
                // ordered by certificate, primary trade first, then level, and
                // ReadCertPrintDescriptionForShow reads from this table.
                dapTemp.SelectCommand.CommandText = "select tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName"
                + " from tbCertListInfo tbCertListInfo "
                + " left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum           = tbCertListInfo.TradeTypeNum"
                + " left join tbTradeTypeBoundDic on (tbTradeTypeDic.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum and tbTradeTypeBoundDic.TradeBoundNum = tbCertListInfo.TradeBoundNum)"
                + " left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel        = tbCertListInfo.TitleLevelNum"
                + " where tbCertListInfo.certnum in (select certnum from tbCorpCertInfo where CertTypeNum<>'901')"
                + " order by tbCertListInfo.CertNum,tbCertListInfo.IsPriTrade desc,tbCertTitleLevelDic.TitleLevel";
                m_UserInfo.DataAdapterFill(dapTemp, CertDataSet, "tbCertListInfo");

                string sqlCert = "";
                // Collects CertNum values of list entries whose TradeTypeNum is in the fixed list.
                // A certificate with several matching entries appears more than once, which IN
                // tolerates.
                rowsTemp = CertDataSet.Tables["tbCertListInfo"].Select("TradeTypeNum in ('351','352','353','354','355','356','359','941','942','943','944','945','946','947','948','949')");
                if (rowsTemp != null && rowsTemp.Length >0)
                {
                    for (int iRow = 0; iRow < rowsTemp.Length; iRow++)
                    {
                        sqlCert += rowsTemp[iRow]["CertNum"].ToString() + ",";
                    }
                }
                // Drops the trailing comma and wraps the list for a DataTable.Select IN clause:
                // "5,5,7," becomes "(5,5,7)". When nothing matched, sqlCert stays empty and the
                // branches below avoid using it.
                if (sqlCert.Trim()!="")
                    sqlCert = "(" + sqlCert.Substring(0, sqlCert.Length - 1) + ")";
                string strCertTemp = "";
                string strRecord = "";
                string strCertName = "";
                strCertTemp = "工程勘察：";
                // The first section takes CertTypeNum '200' rows. Each certificate adds
                // "（CertCode）" and its printed description, appended with no separator.
                System.Data.DataRow[] rowCorpCert = CertDataSet.Tables["tbCorpCertInfo"].Select("CertTypeNum='200'");
                foreach (System.Data.DataRow row in rowCorpCert)
                {
                    strCertName = "（" + row["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(row["CertTypeNum"].ToString(), row["CertNum"].ToString(), CertDataSet.Tables["tbCertListInfo"]);
                   
                 
                    
                    // The expiry suffix is added only when CertEffectDate is not DBNull. The cast
                    // needs a DateTime column, and any other type throws and ends the read with
                    // null.
                    if (row["CertEffectDate"] != System.DBNull.Value)
                        strCertName += ("（有效期至" + ((DateTime)(row["CertEffectDate"])).ToString("yyyy-MM-dd") + "）");

                    strCertTemp = strCertTemp + strCertName;
                }
                // Each section ends with a blank line, and its heading is written even when it has
                // no certificates.
                strRecord = strRecord + strCertTemp + "\r\n\r\n";
                
                
                
                strCertName = "";
                strCertTemp = "工程设计：";
                // The second section takes type '300' certificates that have none of the listed
                // trade types. With no listed trades, it takes every '300' certificate.
                if (sqlCert.Trim() != "")
                    rowCorpCert = CertDataSet.Tables["tbCorpCertInfo"].Select("CertTypeNum='300' and CertNum not in " + sqlCert);
                else
                    rowCorpCert = CertDataSet.Tables["tbCorpCertInfo"].Select("CertTypeNum='300'");
                foreach (System.Data.DataRow row in rowCorpCert)
                {
                    strCertName = "（" + row["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(row["CertTypeNum"].ToString(), row["CertNum"].ToString(), CertDataSet.Tables["tbCertListInfo"]);



                    if (row["CertEffectDate"] != System.DBNull.Value)
                        strCertName += ("（有效期至" + ((DateTime)(row["CertEffectDate"])).ToString("yyyy-MM-dd") + "）");

                    strCertTemp = strCertTemp + strCertName;
                }
                strRecord = strRecord + strCertTemp + "\r\n\r\n";

                strCertName = "";
                strCertTemp = "专项工程设计：";
                // The third section takes type '300' certificates that have a listed trade type.
                // With an empty sqlCert, only its heading is written.
                if (sqlCert.Trim() != "")
                {
                    rowCorpCert = CertDataSet.Tables["tbCorpCertInfo"].Select("CertTypeNum='300' and CertNum in " + sqlCert);
                    foreach (System.Data.DataRow row in rowCorpCert)
                    {
                        strCertName = "（" + row["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(row["CertTypeNum"].ToString(), row["CertNum"].ToString(), CertDataSet.Tables["tbCertListInfo"]);



                        if (row["CertEffectDate"] != System.DBNull.Value)
                            strCertName += ("（有效期至" + ((DateTime)(row["CertEffectDate"])).ToString("yyyy-MM-dd") + "）");

                        strCertTemp = strCertTemp + strCertName;
                    }
                }
                strRecord = strRecord + strCertTemp + "\r\n\r\n";

                strCertName = "";
                strCertTemp = "其他：";
                // Everything that is neither '200' nor '300' goes into the last section. '901'
                // rows never get here, because the certificate query left them out.
                rowCorpCert = CertDataSet.Tables["tbCorpCertInfo"].Select("CertTypeNum<>'200' and CertTypeNum<>'300'");
                foreach (System.Data.DataRow row in rowCorpCert)
                {
                    strCertName = "（" + row["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(row["CertTypeNum"].ToString(), row["CertNum"].ToString(), CertDataSet.Tables["tbCertListInfo"]);



                    if (row["CertEffectDate"] != System.DBNull.Value)
                        strCertName += ("（有效期至" + ((DateTime)(row["CertEffectDate"])).ToString("yyyy-MM-dd") + "）");

                    strCertTemp = strCertTemp + strCertName;
                }
                strRecord = strRecord + strCertTemp + "\r\n\r\n";
                // The text goes into the first company row only. If tbCorpBasicInfo returned no
                // rows, Rows[0] throws and the method returns null with that message.
                CurrDataSet.Tables["tbCorpBasicInfo"].Rows[0].BeginEdit();
                CurrDataSet.Tables["tbCorpBasicInfo"].Rows[0]["CertTradeRange"] = strRecord;
                CurrDataSet.Tables["tbCorpBasicInfo"].Rows[0].EndEdit();

                // Speciality, sex and title dictionaries are added to the DidscDS cache only when
                // missing. They are not returned in the DataSet.
                if (m_UserInfo.DidscDS.Tables.Contains("tbSpecialityDic") == false)
                {
                    dapTemp.SelectCommand.CommandText = "SELECT * FROM TBSPECIALITYDIC ORDER BY SPECIALITYNAME";
                    m_UserInfo.DataAdapterFill(dapTemp, m_UserInfo.DidscDS, "tbSpecialityDic");
                }
                if (m_UserInfo.DidscDS.Tables.Contains("tbSexDic") == false)
                {
                    dapTemp.SelectCommand.CommandText = "SELECT * FROM TBSEXDIC";
                    m_UserInfo.DataAdapterFill(dapTemp, m_UserInfo.DidscDS, "tbSexDic");
                }
                if (m_UserInfo.DidscDS.Tables.Contains("tbTechTitleDic") == false)
                {
                    dapTemp.SelectCommand.CommandText = "SELECT * FROM TBTECHTITLEDIC";
                    m_UserInfo.DataAdapterFill(dapTemp, m_UserInfo.DidscDS, "tbTechTitleDic");
                }

                return CurrDataSet;
            }
            catch (Exception exError)
            {
                strErrMsg = exError.Message;
                return null;
            }
            finally
            {
                // The cleanup is the same as in the readers above: the command is disposed, the
                // adapter and connection are closed on every exit from the try block.
                if (CurrDataSet != null)
                    CurrDataSet.Dispose();
                if (cmdTemp != null)
                    cmdTemp.Dispose();
                cmdTemp = null;
                CurrDataSet = null;
                m_UserInfo.CloseDbDataAdapter(dapTemp);
                m_UserInfo.CloseConnection();
                dapTemp = null;
            }
        }

    }

}
