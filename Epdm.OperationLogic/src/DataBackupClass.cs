/*
 * Reads and writes the records of a business database through one UserInfo object, which supplies
 * the connection, commands, adapters, parameters and the database kind (MSSQL, Access or SQLite).
 * Every public method follows the same cycle: open the connection with InitConnection, build a
 * command and adapter, run one or more queries or statements, then release the adapter and close
 * the connection in a finally block. Failures come back through an out error string rather than as
 * exceptions. Lookup tables are cached in the shared m_UserInfo.DidscDS and loaded only when
 * absent, while business rows come back in new DataSet or DataTable objects. The one
 * multi-statement write replaces the company rows inside a transaction and then copies the
 * province and company name back into UserInfo.
 */
using System;
using System.Data;

namespace Epdm.OperationLogic
{
    /// <summary>
    /// 数据备份类
    /// </summary>
    public class DataBackupClass
    {
        /// <summary>
        /// Every method uses this for connections, commands, adapters and parameters; it also owns
        /// the DidscDS lookup cache and receives ProvinceNum and CorpName after a successful
        /// company update.
        /// </summary>
        private UserInfo m_UserInfo = null;

        public DataBackupClass()
        {
            // The UserInfo object is obtained once per instance, so all later calls on this object
            // share whatever connection settings and cache it holds.
            m_UserInfo = UserInfo.CreateInstance();
        }

        /// <summary>
        /// 读取业务数据库所有数据
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool ReadDataBackupDiscDataSet(out string strErrMsg)
        {
            // Loads seventeen lookup tables into m_UserInfo.DidscDS and returns true, or false
            // with the exception message; only the flag is returned, so callers read the tables
            // from DidscDS afterwards.
            strErrMsg = "";
            BelralinCommand cmdSelect = null;
            BelralinDataAdapter daSelect = null;
            // Each name is both a switch key below and the DataTable name used in DidscDS, so a
            // name's spelling and casing must match its case label exactly, because the string
            // switch compares ordinally.
            string[] strDicTable = new string[] {"TBNEWCITYDIC","TBPRINCIPALUNITDIC","TBSTATEDIC", "TBCITYDIC", "TBADMINAREADIC", "TBECONTYPEDIC","tbCertTypeDic", "TBNATIONDIC", 
                "TBIDTYPEDIC","TBEDULEVELDIC", "TBSPECIALITYDIC", "tbTradeTypeDic", "TBPROJECTLEVEL", "TBDESIGNWORKPHASEDIC", "TBTEACHTYPEDIC",
                "tbCertTitleLevelDic", "tbFZSpecialtyDic"};

            // When the connection cannot be opened the method returns before the try block, so the
            // finally cleanup does not run on this path; strErrMsg then holds InitConnection's
            // message.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return false;
            }

            //获取业务库上的所有内容
            try
            {
                // One command and one adapter serve every table; only the SelectCommand text
                // changes between fills.
                cmdSelect = m_UserInfo.CreateCommand();
                daSelect = m_UserInfo.CreateDataAdapter(cmdSelect);

                //先获取字典库信息
                foreach (string strTableName in strDicTable)
                {
                    // Tables already in DidscDS are skipped, so each lookup table is fetched at
                    // most once for the life of that data set, and a second call after a full load
                    // sends no queries and does not refresh the rows.
                    if (!m_UserInfo.DidscDS.Tables.Contains(strTableName))
                    {
                        // The switch has no default, so a name added to the array without a
                        // matching case keeps the previous iteration's query text and that table
                        // would be filled with the previous table's rows.
                        switch (strTableName)
                        {
                            case "TBNEWCITYDIC":
                                // City rows are sorted by citynum so lists bound to this table
                                // come out in code order.
                                daSelect.SelectCommand.CommandText = "SELECT * FROM tbNewCityDic order by citynum";
                                break;
                            case "TBPRINCIPALUNITDIC":
                                daSelect.SelectCommand.CommandText = "SELECT * FROM TBPRINCIPALUNITDIC ORDER BY PRINCIPALUNITNUM";
                                break;
                            case "TBSTATEDIC":
                                daSelect.SelectCommand.CommandText = "SELECT * FROM TBSTATEDIC ORDER BY xzqdm";
                                break;
                            case "TBCITYDIC":
                                daSelect.SelectCommand.CommandText = "SELECT * FROM TBCITYDIC ORDER BY CITYNUM";
                                break;
                            case "TBADMINAREADIC":
                                // No ORDER BY here, so row order is whatever the database returns.
                                daSelect.SelectCommand.CommandText = "SELECT * FROM TBADMINAREADIC";
                                break;
                            case "TBECONTYPEDIC":
                                // Sorting by parent number first keeps each group of economic
                                // types together under its parent value, ordered by their own
                                // number within the group.
                                daSelect.SelectCommand.CommandText = "SELECT * FROM TBECONTYPEDIC ORDER BY PARENTECONNUM,ECONTYPENUM";
                                break;
                            case "tbCertTypeDic":
                                daSelect.SelectCommand.CommandText = "SELECT * FROM tbCertTypeDic";
                                break;

                            case "TBNATIONDIC":
                                daSelect.SelectCommand.CommandText = "SELECT * FROM TBNATIONDIC";
                                break;
                            case "TBIDTYPEDIC":
                                daSelect.SelectCommand.CommandText = "SELECT * FROM TBIDTYPEDIC";
                                break;
                            case "TBEDULEVELDIC":
                                // This lookup is sorted descending, unlike the others, so the
                                // highest EDULEVELNUM comes first in any bound list.
                                daSelect.SelectCommand.CommandText = "SELECT * FROM TBEDULEVELDIC ORDER BY EDULEVELNUM DESC";
                                break;
                            case "TBSPECIALITYDIC":
                                daSelect.SelectCommand.CommandText = "SELECT * FROM TBSPECIALITYDIC ORDER BY SPECIALITYNAME";
                                break;
                            case "tbTradeTypeDic":
                                daSelect.SelectCommand.CommandText = "SELECT * FROM tbTradeTypeDic ORDER BY TradeTypeNum";
                                break;
                            case "TBPROJECTLEVEL":
                                daSelect.SelectCommand.CommandText = "SELECT * FROM TBPROJECTLEVEL";
                                break;
                            case "TBDESIGNWORKPHASEDIC":
                                daSelect.SelectCommand.CommandText = "SELECT * FROM TBDESIGNWORKPHASEDIC order by DWorkPhaseNum";
                                break;
                            case "TBTEACHTYPEDIC":
                                daSelect.SelectCommand.CommandText = "SELECT * FROM TBTEACHTYPEDIC";
                                break;

                            case "tbCertTitleLevelDic":
                                daSelect.SelectCommand.CommandText = "SELECT * FROM tbCertTitleLevelDic order by TitleLevel";
                                break;
                            case "tbFZSpecialtyDic":
                                daSelect.SelectCommand.CommandText = "SELECT * FROM tbFZSpecialtyDic order by SpecialtyNum";
                                break;
                        }

                        // DataAdapterFill stores the rows in DidscDS under strTableName, the same
                        // name the Contains check looks for on later calls.
                        m_UserInfo.DataAdapterFill(daSelect, m_UserInfo.DidscDS, strTableName);
                    }
                }

                // Reached only after every table was either found in the cache or loaded.
                return true;
            }
            catch (System.Exception e)
            {
                // A failure part way through keeps the tables already loaded in DidscDS; a retry
                // skips them and loads only the remaining ones.
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (cmdSelect != null) cmdSelect.Dispose();
                cmdSelect = null;

                m_UserInfo.CloseDbDataAdapter(daSelect);
                daSelect = null;

                // The connection is closed last, after the command and adapter that used it have
                // been released.
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 读取企业、证书、人员及项目的备案数据
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet ReadCorpCaseInfoDataSet(out string strErrMsg)
        {
            // Builds one DataSet with the company's basic row, its foreign-investment rows, and
            // the certificate, staff and project rows whose IsBackUp is not null, plus a computed
            // IsRegUser column; it also tops up DidscDS with seven lookup tables first. Returns
            // null with the message on failure.
            strErrMsg = "";
            DataSet ds = null;
            BelralinCommand cmdSelect = null;
            BelralinDataAdapter daSelect = null;

            // This list differs from the one in ReadDataBackupDiscDataSet; names shared by both,
            // such as TBSTATEDIC, are not reloaded when that method ran first, because both check
            // the same DidscDS.
            string[] strDicTable = new string[] {"TBADMINSUBJECTIONDIC","TBPRINCIPALUNITDIC",
                "TBSTATEDIC", "TBCITYDIC", "TBADMINAREADIC", "TBECONTYPEDIC","TBNATIONALDIC"};

            // Only one company row is wanted: TOP 1 is used for every database type except SQLite,
            // which needs LIMIT 1 instead.
            string strCorpBasicInfo = "select top 1 * from tbCorpBasicInfo";
            if (m_UserInfo.DataType == DatabaseType.SQLite)
                strCorpBasicInfo = "select * from tbCorpBasicInfo limit 1";
            string strCorpForeignInfo = "select * from tbForeignCorpInfo";
            // The scalar subquery takes TradeName from the certificate's list row flagged
            // IsPriTrade=1, so at most one such row may exist per CertNum or the database rejects
            // the query; the CASE turns IsBackUp codes 1 to 6 into status labels and any other
            // value into an empty label.
            string strCorpCertInfo = @"select tbCorpCertInfo.*,tbCertTypeDic.CertTypeName,tbCertTitleLevelDic.TitleLevelName,
	                                        (select TradeName from tbCertListInfo where CertNum=tbCorpCertInfo.CertNum and IsPriTrade=1) as TradeName, 
	                                case tbCorpCertInfo.IsbackUp
		                            when 1 then '未备案'
		                            when 2 then '地市准予备案'
		                            when 3 then '企业已修改'
		                            when 4 then '地市不予备案'
		                            when 5 then '省市准予备案'
                                    when 6 then '省市不予备案'
		                            else
		                            ''
	                                end as BackUpName
from tbCorpCertInfo tbCorpCertInfo left join tbCertTypeDic on tbCertTypeDic.CertTypeNum=tbCorpCertInfo.CertTypeNum
left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel=tbCorpCertInfo.TitleLevel
where tbCorpCertInfo.IsBackUp is not null
order by tbCorpCertInfo.CertTypeNum";
            // RegUserNum is non-null exactly when a tbRegThing row shares the user's number;
            // several such rows produce identical output rows, which DISTINCT collapses into one.
            string strUserInfo = @"select distinct tbUserInfo.IsBackUp
,tbUserInfo.UserNum
,tbUserInfo.UserName
,tbUserInfo.SEX
,tbUserInfo.NATIONNUM
,tbUserInfo.BIRTHDAY
,tbUserInfo.NOWSPECIALITYBDATE
,tbUserInfo.NATIVEPLACE
,tbUserInfo.IDTYPENUM
,tbUserInfo.IDCARD
,tbUserInfo.FINISHSCHOOL
,tbUserInfo.EDULEVELNUM
,tbUserInfo.DEGREE
,tbUserInfo.LEARNSPECIALITY
,tbUserInfo.SPECIALITYNAME
,TBWORKTHINGDIC.WORKTHINGNAME
,tbdepart.departname
,tbSexDic.sexname
,tbRegThing.UserNum as RegUserNum
, case tbUserInfo.IsbackUp
                            when 1 then '未备案'
                            when 2 then '地市准予备案'
                            when 3 then '企业已修改'
                            when 4 then '地市不予备案'
                            when 5 then '省市准予备案'
                            when 6 then '省市不予备案'
                            else
                            ''
                            end as BackUpName
from tbUserInfo tbUserInfo left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum=tbTechTitleDic.TechTitleNum
left join tbDutyDic tbDutyDic on tbUserInfo.DutyNum=tbDutyDic.DutyNum
left join TBWORKTHINGDIC TBWORKTHINGDIC on tbUserInfo.WORKTHINGNUM=TBWORKTHINGDIC.WORKTHINGNUM
left join tbdepart tbdepart on tbUserInfo.departnum=tbdepart.departnum  
left join tbSexDic tbSexDic on tbUserInfo.sex=tbSexDic.sexnum  
left join tbRegThing tbRegThing on tbUserInfo.UserNum=tbRegThing.UserNum
where tbUserInfo.IsBackUp is not null";
            // tbuserinfo is joined twice: alias 1 by tbOp.UserNum supplies UserName and alias 2 by
            // PriUserNum supplies PriUserName. Because tbOpInfoDetail is joined, a project with
            // two detail rows in different phases appears twice with different DWorkPhaseName
            // values; DISTINCT removes only rows that are identical in every column.
            string strOp = @"SELECT  distinct tbOp.OpNum, tbOp.OpCode, tbOp.TradeBoundNum,tbOp.BuildArea, tbOp.OpName, tbOp.OpTypeNum, 
tbOp.OpSize,tbDesignWorkPhaseDic.DWorkPhaseName,tbDesignWorkPhaseDic.DWorkPhaseNum, tbOp.Status, tbOp.SetDoc,tbOp.OpWorkNum, 
tbOp.ComDate, tbOp.OpMemo, tbOp.CrDate, tbOp.Memo,tbOp.BDate,tbOp.EDate,tbOpTypeDic.OpTypeName, tbOp.JobAlwaysTime, tbOp.PriUserNum, 
tbOp.ProLevelName
, tbOp.IsChildOp, tbOp.DepartName, tbOp.ArmyInnerOp, tbOp.IsBackup, tbOp.ChargeManPhone, tbOp.BuildAddress, tbOp.IsSelect, 
tbOp.BARGAINCODE, tbOp.PrjGroupID, tbOp.ProvinceNum, tbOp.CityNum, tbNewTradeTypeDic.TradeTypeName,tbPrjGroupDic.Name as PrjGroupName,tbuserinfo1.UserName,tbuserinfo2.UserName as PriUserName,tbBargain.ProjectPlaceNum,tbBargain.BargainName, 
case tbop.IsbackUp
	when 1 then '未备案'
	when 2 then '地市准予备案'
	when 3 then '企业已修改'
	when 4 then '地市不予备案'
	when 5 then '省市准予备案'
	when 6 then '省市不予备案'
	else
	''
	end as BackUpName
 FROM 
tbOp tbOp  
left join tbBargain tbBargain on tbBargain.BargainNum=tbOp.BARGAINNUM 
left join tbPrjGroupDic tbPrjGroupDic on tbPrjGroupDic.ID=tbOp.PrjGroupID 
left join tbNewTradeTypeDic tbNewTradeTypeDic on tbNewTradeTypeDic.TradeTypeNum=tbOp.OpTypeNum 
left join tbOpTypeDic tbOpTypeDic on tbOpTypeDic.OpTypeNum=tbOp.OpTypeNum
left join tbuserinfo tbuserinfo1 on tbuserinfo1.UserNum=tbOp.UserNum
left join tbOpInfoDetail tbOpInfoDetail on tbOpInfoDetail.OpNuM=tbOp.OpNum 
left join tbDesignWorkPhaseDic tbDesignWorkPhaseDic on tbDesignWorkPhaseDic.DWorkPhaseNum=tbOpInfoDetail.DWorkPhaseNum 
left join tbuserinfo tbuserinfo2 on tbuserinfo2.UserNum=tbOp.PriUserNum
WHERE tbOp.IsBackUp is not null";


            // Same early exit as the other methods: no cleanup runs because nothing was opened.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return null;
            }

            //获取业务库上的所有内容
            try
            {
                cmdSelect = m_UserInfo.CreateCommand();
                daSelect = m_UserInfo.CreateDataAdapter(cmdSelect);

                ds = new DataSet();

                //先获取字典库信息
                foreach (string strTableName in strDicTable)
                {
                    // Fills go into the shared DidscDS, not into the returned ds, so callers look
                    // the lookups up there.
                    if (!m_UserInfo.DidscDS.Tables.Contains(strTableName))
                    {
                        switch (strTableName)
                        {
                            
                            case "TBADMINSUBJECTIONDIC":
                                daSelect.SelectCommand.CommandText = "SELECT * FROM TBADMINSUBJECTIONDIC ORDER BY AdminSujectionCode";
                                break;

                            case "TBPRINCIPALUNITDIC":
                                daSelect.SelectCommand.CommandText = "SELECT * FROM TBPRINCIPALUNITDIC ORDER BY PRINCIPALUNITNUM";
                                break;
                            case "TBSTATEDIC":
                                daSelect.SelectCommand.CommandText = "SELECT * FROM TBSTATEDIC ORDER BY xzqdm";
                                break;
                            case "TBCITYDIC":
                                daSelect.SelectCommand.CommandText = "SELECT * FROM TBCITYDIC ORDER BY CITYNUM";
                                break;
                            case "TBADMINAREADIC":
                                daSelect.SelectCommand.CommandText = "SELECT * FROM TBADMINAREADIC";
                                break;
                            case "TBECONTYPEDIC":
                                daSelect.SelectCommand.CommandText = "SELECT * FROM TBECONTYPEDIC ORDER BY PARENTECONNUM,ECONTYPENUM";
                                break;

                            // TBNATIONALDIC is a separate table from the TBNATIONDIC loaded by
                            // ReadDataBackupDiscDataSet; both can sit in DidscDS side by side.
                            case "TBNATIONALDIC":
                                daSelect.SelectCommand.CommandText = "SELECT * FROM TBNATIONALDIC";
                                break;

                        }

                        m_UserInfo.DataAdapterFill(daSelect, m_UserInfo.DidscDS, strTableName);
                    }
                }

                //读取其他表信息
                daSelect.SelectCommand.CommandText = strCorpBasicInfo;
                // These fills go into the local ds, so unlike the lookups they are queried fresh
                // on every call.
                m_UserInfo.DataAdapterFill(daSelect, ds, "tbCorpBasicInfo");

                daSelect.SelectCommand.CommandText = strCorpForeignInfo;
                m_UserInfo.DataAdapterFill(daSelect, ds, "tbForeignCorpInfo");

                daSelect.SelectCommand.CommandText = strCorpCertInfo;
                // Certificate rows keep their CertTypeNum order from the query.
                m_UserInfo.DataAdapterFill(daSelect, ds, "tbCorpCertInfo");

                //读取人员信息
                daSelect.SelectCommand.CommandText = strUserInfo;
                // The same adapter runs each query in turn; only the command text changes before
                // each fill.
                m_UserInfo.DataAdapterFill(daSelect, ds, "tbUserInfo");
                daSelect.SelectCommand.CommandText = strOp;
                // Project rows are stored under the table name "tbop", which callers must use to
                // find them.
                m_UserInfo.DataAdapterFill(daSelect, ds, "tbop");

                //增加人员信息中的是否注册人员列
                ds.Tables["tbUserInfo"].Columns.Add("IsRegUser", typeof(string));
                // The new column starts as DBNull in every row, so the loop fills each one: "是"
                // when the tbRegThing join returned a RegUserNum, "否" otherwise. A user with a
                // matching tbRegThing row therefore gets "是", and one without gets "否".
                for (int i = 0; i < ds.Tables["tbUserInfo"].Rows.Count; i++)
                {
                    if (ds.Tables["tbUserInfo"].Rows[i]["RegUserNum"] != System.DBNull.Value)
                        ds.Tables["tbUserInfo"].Rows[i]["IsRegUser"] = "是";
                    else
                        ds.Tables["tbUserInfo"].Rows[i]["IsRegUser"] = "否";
                }

                // The returned set holds five tables: tbCorpBasicInfo, tbForeignCorpInfo,
                // tbCorpCertInfo, tbUserInfo and tbop.
                return ds;
            }
            catch (System.Exception e)
            {
                // Lookup tables loaded into DidscDS before the failure stay there.
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (ds != null) ds.Dispose();

                m_UserInfo.CloseDbDataAdapter(daSelect);
                daSelect = null;
                ds = null;

                // Cleanup runs on both the success and failure paths once the connection has been
                // opened.
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 读取企业基本信息及外资信息
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet ReadCorpBasicInfoDataSet(out string strErrMsg)
        {
            // Reads only the two company tables, with no lookups and no filtering; the table names
            // match the ones UpdateCorpBasicInfo reads, so a set from here can be edited and
            // passed back to it.
            strErrMsg = "";
            DataSet ds = null;
            BelralinCommand cmdSelect = null;
            BelralinDataAdapter daSelect = null;

            // TOP 1 is used for every type except SQLite, which uses LIMIT 1.
            string strCorpBasicInfo = "select top 1 * from tbCorpBasicInfo";
            if (m_UserInfo.DataType == DatabaseType.SQLite)
                strCorpBasicInfo = "select * from tbCorpBasicInfo limit 1";
            string strCorpForeignInfo = "select * from tbForeignCorpInfo";


            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return null;
            }

            //获取业务库上的所有内容
            try
            {
                cmdSelect = m_UserInfo.CreateCommand();
                daSelect = m_UserInfo.CreateDataAdapter(cmdSelect);

                ds = new DataSet();


                //读取其他表信息
                daSelect.SelectCommand.CommandText = strCorpBasicInfo;
                // With no stored company this table has zero rows; UpdateCorpBasicInfo reads
                // Rows[0], so a row must be added before the set is passed back.
                m_UserInfo.DataAdapterFill(daSelect, ds, "tbCorpBasicInfo");

                daSelect.SelectCommand.CommandText = strCorpForeignInfo;
                m_UserInfo.DataAdapterFill(daSelect, ds, "tbForeignCorpInfo");

                return ds;
            }
            catch (System.Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (ds != null) ds.Dispose();

                m_UserInfo.CloseDbDataAdapter(daSelect);
                daSelect = null;
                ds = null;

                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 读取证书专业信息
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataTable ReadCorpCertListInfoDataSet(string strCertNum, out string strErrMsg)
        {
            // Returns the certificate's list rows, each with TradeBoundName from the bound
            // dictionary, or null with the message on failure.
            strErrMsg = "";
            DataTable dt = null;
            BelralinCommand cmdSelect = null;
            BelralinDataAdapter daSelect = null;

            string strCorpCertListInfo = @"select tbCertListInfo.*,tbTradeTypeBoundDic.TradeBoundName from tbCertListInfo 
tbCertListInfo left join tbTradeTypeBoundDic on tbTradeTypeBoundDic.TradeBoundNum=tbCertListInfo.TradeBoundNum
                                                        where tbCertListInfo.CertNum=@CERTNUM";
            // The Access text differs only by dropping the alias that repeats the table name after
            // FROM; the certificate number is always bound as a parameter, never inserted into the
            // text.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                strCorpCertListInfo = @"select tbCertListInfo.*,tbTradeTypeBoundDic.TradeBoundName from tbCertListInfo 
left join tbTradeTypeBoundDic on tbTradeTypeBoundDic.TradeBoundNum=tbCertListInfo.TradeBoundNum
                                                        where tbCertListInfo.CertNum=@CERTNUM";
            }


            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return null;
            }

            //获取业务库上的所有内容
            try
            {
                cmdSelect = m_UserInfo.CreateCommand();
                cmdSelect.CommandText = strCorpCertListInfo;
                // The third argument -1 is the same one used elsewhere for values that are neither
                // binary nor DateTime.
                cmdSelect.Parameters.Add(m_UserInfo.CreateParamter("@CERTNUM", strCertNum, -1));
                daSelect = m_UserInfo.CreateDataAdapter(cmdSelect);
                dt = new DataTable();
                // A certificate number with no list rows yields an empty table, not null.
                m_UserInfo.DataAdapterFill(daSelect, dt);

                return dt;
            }
            catch (System.Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (dt != null) dt.Dispose();
                if (cmdSelect != null) cmdSelect.Dispose();

                cmdSelect = null;
                dt = null;

                m_UserInfo.CloseDbDataAdapter(daSelect);
                m_UserInfo.CloseConnection();
                daSelect = null;
            }
        }

        /// <summary>
        /// 读取企业证书表信息
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataTable ReadCorpCertInfoDataSet(string strStateNum, string strFilter, out string strErrMsg)
        {
            // strFilter is inserted verbatim after the fixed certificate-type condition, so it
            // must be empty or a complete clause that starts with a connective. For example, " and
            // tbCorpCertInfo.IsSelect=1" gives "where (tbCorpCertInfo.CERTTYPENUM in
            // (200,300,801))  and tbCorpCertInfo.IsSelect=1 order by ...".
            strErrMsg = "";
            DataTable dt = null;
            BelralinCommand cmdSelect = null;
            BelralinDataAdapter daSelect = null;

            string strCorpCertInfo = "";
            string strCorpCertInfoAccess = "";
            // This MSSQL text orders rows with higher Isselect first, then by certificate type.
            strCorpCertInfo = @"select tbCorpCertInfo.*,tbCertTypeDic.CertTypeName,tbCertTitleLevelDic.TitleLevelName, 
            (select TradeName from tbCertListInfo where CertNum=tbCorpCertInfo.CertNum and IsPriTrade=1) as TradeName
from tbCorpCertInfo tbCorpCertInfo left join tbCertTypeDic on tbCertTypeDic.CertTypeNum=tbCorpCertInfo.CertTypeNum
left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel=tbCorpCertInfo.TitleLevel
where (tbCorpCertInfo.CERTTYPENUM in (200,300,801)) {0} order by tbCorpCertInfo.Isselect desc,tbCorpCertInfo.CertTypeNum";
            // This text nests the joins in parentheses, as Access requires when a query has more
            // than one join, and orders by certificate type only, so no Isselect ordering applies
            // here.
            strCorpCertInfoAccess = @"select tbCorpCertInfo.*,tbCertTypeDic.CertTypeName,tbCertTitleLevelDic.TitleLevelName, 
            (select TradeName from tbCertListInfo where IsPriTrade=1 and CertNum=tbCorpCertInfo.CertNum) as TradeName
from ((tbCorpCertInfo left join tbCertTypeDic on tbCertTypeDic.CertTypeNum=tbCorpCertInfo.CertTypeNum)
left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel=tbCorpCertInfo.TitleLevel)
where (tbCorpCertInfo.CERTTYPENUM in(200,300,801)) {0} order by tbCorpCertInfo.CertTypeNum";
            // Both templates are formatted up front, but only one is run.
            strCorpCertInfo = string.Format(strCorpCertInfo, strFilter);
            strCorpCertInfoAccess = string.Format(strCorpCertInfoAccess, strFilter);


            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return null;
            }

            //获取业务库上的所有内容
            try
            {
                cmdSelect = m_UserInfo.CreateCommand();
                // Only MSSQL gets the first text; Access and SQLite both run the parenthesized
                // one.
                if (m_UserInfo.DataType == DatabaseType.MSSQL)
                    cmdSelect.CommandText = strCorpCertInfo;
                else
                    cmdSelect.CommandText = strCorpCertInfoAccess;
                daSelect = m_UserInfo.CreateDataAdapter(cmdSelect);
                dt = new DataTable();
                m_UserInfo.DataAdapterFill(daSelect, dt);

                // No matching certificates gives an empty table.
                return dt;
            }
            catch (System.Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (dt != null) dt.Dispose();
                if (cmdSelect != null) cmdSelect.Dispose();

                cmdSelect = null;
                dt = null;

                m_UserInfo.CloseDbDataAdapter(daSelect);
                m_UserInfo.CloseConnection();
                daSelect = null;
            }
        }

        /// <summary>
        /// 更新首页公司信息
        /// </summary>
        /// <param name="ds">企业基本信息及外资信息数据集</param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool UpdateCorpBasicInfo(DataSet ds, out string strErrMsg)
        {
            // Replaces the stored company with row 0 of the caller's tbCorpBasicInfo and rewrites
            // the foreign-investment rows in one transaction. On failure it rolls back and returns
            // false with the message. The caller's set must contain tbCorpBasicInfo with at least
            // one row, and tbForeignCorpInfo when the foreign flag is "1".
            strErrMsg = "";
            BelralinCommand cmdSelectPreparedForm = null;
            BelralinTransaction ts = null;
            BelralinDataAdapter da = null;
            DataSet dsNew = null;

            // This select is filled only to learn the database table's columns; those columns
            // decide which of the caller's columns go into the INSERT.
            string strSqlSelect = "select * from tbCorpBasicInfo where FullCorpCode=''";
            string strSqlUnderCorpInfo = "select * from tbUnderCorpInfo where CorpNum<0";
            string strSqlInsert = "INSERT INTO tbCorpBasicInfo({0}) values({1})";
            string strForeignSqlInsert = "INSERT INTO tbForeignCorpInfo(FOREIGNNATIONAL,FOREIGNPINUNIT,FOREIGNREGPIN,FOREIGNINFONUM) values(@FOREIGNNATIONAL,@FOREIGNPINUNIT,@FOREIGNREGPIN,@FOREIGNINFONUM)";

            string strValueNames = "";
            string strValueValues = "";

            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return false;
            }


            try
            {
                cmdSelectPreparedForm = m_UserInfo.CreateCommand();
                cmdSelectPreparedForm.CommandText = strSqlSelect;
                da = m_UserInfo.CreateDataAdapter(cmdSelectPreparedForm);
                dsNew = new DataSet();
                m_UserInfo.DataAdapterFill(da, dsNew);

                dsNew.Tables[0].TableName = "tbCorpBasicInfo";

                da.SelectCommand.CommandText = strSqlUnderCorpInfo;
                m_UserInfo.DataAdapterFill(da, dsNew, "tbUnderCorpInfo");

                // Only columns found in both the caller's table and the database table are
                // written, in the caller's column order. Caller columns CORPNAME, STATENUM and
                // TEMPNOTE against a database with CORPNAME and STATENUM give ",CORPNAME,STATENUM"
                // and ",@CORPNAME,@STATENUM".
                foreach (DataColumn dc in ds.Tables["tbCorpBasicInfo"].Columns)
                {
                    if (!dsNew.Tables["tbCorpBasicInfo"].Columns.Contains(dc.ColumnName))
                        continue;
                    strValueNames += "," + dc.ColumnName.ToUpper();
                    strValueValues += ",@" + dc.ColumnName.ToUpper();
                }
                // Substring(1) drops the leading comma. When no columns are shared the strings are
                // empty and Substring throws; the catch then returns false before any transaction
                // exists, so nothing is changed.
                strValueNames = strValueNames.Substring(1);
                strValueValues = strValueValues.Substring(1);


                // The example above becomes "INSERT INTO tbCorpBasicInfo(CORPNAME,STATENUM)
                // values(@CORPNAME,@STATENUM)".
                strSqlInsert = string.Format(strSqlInsert, strValueNames, strValueValues);

                // The transaction starts only after the schema reads, and the command is enlisted
                // in it, so the deletes and inserts commit or roll back together.
                ts = m_UserInfo.BeginTransaction();
                cmdSelectPreparedForm.Transaction = ts;
                // Access and SQLite need DELETE FROM; the other branch uses the FROM-less form
                // that SQL Server accepts.
                if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                    cmdSelectPreparedForm.CommandText = "delete from tbCorpBasicInfo";
                else
                    cmdSelectPreparedForm.CommandText = "delete tbCorpBasicInfo";
                // Every existing company row is removed, so after commit the table holds only the
                // single row inserted next.
                cmdSelectPreparedForm.ExecuteNonQuery();

                cmdSelectPreparedForm.CommandText = strSqlInsert;

                // Parameters are added with the same filter and in the same order as the names
                // were built, so each lines up with its placeholder even where parameters are
                // matched by position.
                foreach (DataColumn dc in ds.Tables["tbCorpBasicInfo"].Columns)
                {
                    if (!dsNew.Tables["tbCorpBasicInfo"].Columns.Contains(dc.ColumnName))
                        continue;

                    // Binary columns get type argument 1, DateTime columns 2, and all others -1;
                    // only row 0 of the caller's table is read, and any further rows are ignored.
                    if (dc.DataType == typeof(byte[]))
                    {
                        cmdSelectPreparedForm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                            ds.Tables["tbCorpBasicInfo"].Rows[0][dc.ColumnName], 1));
                        continue;
                    }
                    else if (dc.DataType == typeof(DateTime))
                    {
                        cmdSelectPreparedForm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                            ds.Tables["tbCorpBasicInfo"].Rows[0][dc.ColumnName], 2));
                        continue;
                    }
                    cmdSelectPreparedForm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                        ds.Tables["tbCorpBasicInfo"].Rows[0][dc.ColumnName], -1));
                }

                cmdSelectPreparedForm.ExecuteNonQuery();

                // The command is reused, so the company parameters must be cleared or they would
                // go out with the following delete.
                cmdSelectPreparedForm.Parameters.Clear();

                if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                    cmdSelectPreparedForm.CommandText = "delete from tbForeignCorpInfo";
                else
                    cmdSelectPreparedForm.CommandText = "delete tbForeignCorpInfo";
                // Foreign rows are always deleted, even when the company is not flagged, so
                // clearing the flag removes them.
                cmdSelectPreparedForm.ExecuteNonQuery();

                // The flag is compared as text: only a value that renders as "1" reinserts rows,
                // and DBNull renders as "" and skips them.
                if (ds.Tables["tbCorpBasicInfo"].Rows[0]["ISCHINAFOREIGNCORP"].ToString() == "1")
                {
                    int i = 0;
                    // Rows whose FOREIGNNATIONAL or FOREIGNPINUNIT is empty, DBNull included, are
                    // skipped and not counted, so FOREIGNINFONUM numbers only kept rows. Rows A
                    // complete, B missing FOREIGNPINUNIT and C complete insert A as 1 and C as 2.
                    foreach (DataRow dr in ds.Tables["tbForeignCorpInfo"].Rows)
                    {
                        if (dr["FOREIGNNATIONAL"].ToString() == "" || dr["FOREIGNPINUNIT"].ToString() == "")
                            continue;
                        i++;
                        cmdSelectPreparedForm.CommandText = strForeignSqlInsert;
                        // Clearing before each row keeps exactly four parameters on the command.
                        cmdSelectPreparedForm.Parameters.Clear();
                        cmdSelectPreparedForm.Parameters.Add(m_UserInfo.CreateParamter("@FOREIGNNATIONAL", dr["FOREIGNNATIONAL"], -1));
                        cmdSelectPreparedForm.Parameters.Add(m_UserInfo.CreateParamter("@FOREIGNPINUNIT", dr["FOREIGNPINUNIT"], -1));
                        cmdSelectPreparedForm.Parameters.Add(m_UserInfo.CreateParamter("@FOREIGNREGPIN", dr["FOREIGNREGPIN"], -1));
                        cmdSelectPreparedForm.Parameters.Add(m_UserInfo.CreateParamter("@FOREIGNINFONUM", i, -1));
                        cmdSelectPreparedForm.ExecuteNonQuery();
                    }
                    cmdSelectPreparedForm.Parameters.Clear();
                }

                // Nothing is written permanently until this commit; every statement above runs
                // inside the transaction.
                ts.Commit();

                // UserInfo is updated only after the commit, so a save that fails earlier leaves
                // the cached province and company name unchanged.
                m_UserInfo.ProvinceNum = ds.Tables["tbCorpBasicInfo"].Rows[0]["STATENUM"].ToString();
                m_UserInfo.CorpName = ds.Tables["tbCorpBasicInfo"].Rows[0]["CORPNAME"].ToString();

                return true;
            }
            catch (System.Exception e)
            {
                // A null transaction means the failure came before BeginTransaction, when nothing
                // had been written yet.
                if (ts != null)
                    ts.Rollback();
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (dsNew != null) dsNew.Dispose();
                if (cmdSelectPreparedForm != null) cmdSelectPreparedForm.Dispose();
                if (ts != null) ts.Dispose();

                m_UserInfo.CloseDbDataAdapter(da);

                ts = null;
                cmdSelectPreparedForm = null;
                dsNew = null;

                // The connection is closed only after the transaction and command have been
                // disposed.
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 获取人员信息表DataTable
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataTable GetUsersDateTable(out string strErrMsg)
        {
            // Returns every tbuserinfo row, whatever its IsBackUp value, with display names from
            // eleven lookups; the left joins keep users whose codes have no match, and those names
            // come back null.
            strErrMsg = "";
            DataTable dtResult = null;
            BelralinCommand cmdSelect = null;
            BelralinDataAdapter das = null;
            // The query is built by concatenation, and each fragment ends with a space so adjacent
            // clauses stay separate.
            string strSQL = "select t2.*,t3.workthingname,t4.techlevelname,t5.techtitlename,";
            strSQL += "t6.dutyname,t7.clanname,t8.nationname,t9.edulevelname,tbSexDic.sexname,";
            strSQL += "t10.workstationname,t11.departname,t12.IDTYPEname from tbuserinfo t2 ";
            strSQL += "left join tbworkthingdic t3 on(t2.workthingnum=t3.workthingnum) ";
            strSQL += "left join TBTECHLEVELDIC t4 on(t2.techlevelnum=t4.techlevelnum) ";
            strSQL += "left join TBTECHTITLEDIC t5 on(t2.techtitlenum=t5.techtitlenum) ";
            strSQL += "left join TBDUTYDIC t6 on(t2.dutynum=t6.dutynum) ";
            strSQL += "left join tbSexDic tbSexDic on(tbSexDic.sexnum=t2.sex) ";
            strSQL += "left join TBCLANDIC t7 on(t2.clannum=t7.clannum) ";
            strSQL += "left join TBNATIONDIC t8 on(t8.nationnum=t2.nationnum) ";
            strSQL += "left join TBEDULEVELDIC t9 on(t2.edulevelnum=t9.edulevelnum) ";
            strSQL += "left join TBWORKSTATIONDIC t10 on(t2.workstationnum=t10.workstationnum) ";
            strSQL += "left join tbdepart t11 on(t2.departnum=t11.departnum) ";
            strSQL += "left join TBIDTYPEDIC t12 on (t2.IDTYPEnum=t12.IDTYPEnum)";
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return null;
            }

            //获取业务库上的所有内容
            try
            {
                cmdSelect = m_UserInfo.CreateCommand();
                cmdSelect.CommandText = strSQL;
                das = m_UserInfo.CreateDataAdapter(cmdSelect);
                dtResult = new DataTable();
                // With no users the result is an empty table rather than null.
                m_UserInfo.DataAdapterFill(das, dtResult);
                return dtResult;
            }
            catch (System.Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (dtResult != null) dtResult.Dispose();
                if (cmdSelect != null) cmdSelect.Dispose();

                cmdSelect = null;
                dtResult = null;

                m_UserInfo.CloseDbDataAdapter(das);
                m_UserInfo.CloseConnection();
                das = null;
            }
        }

        /// <summary>
        /// 更新业务数据库人员信息
        /// </summary>
        /// <param name="strUserID"></param>
        /// <param name="strErrMsg"></param>
        public void UpdataUserLeave(string strUserID, out string strErrMsg)
        {
            // Sets WORKTHINGNUM to '008' and IsSelect to 0 for one user. Nothing is returned, so
            // an empty strErrMsg is the only sign of success, and a user number that matches no
            // row also leaves it empty.
            strErrMsg = "";

            BelralinCommand cmdSelect = null;

            string strSqlSelect = "update TBUSERINFO set WORKTHINGNUM = '008',IsSelect=0 where UserNum=@USERNUM";
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return;
            }
            //获取业务库上的所有内容
            try
            {
                cmdSelect = m_UserInfo.CreateCommand();
                // Both branches assign the same text, so the statement is identical for every
                // database type.
                if (m_UserInfo.DataType == DatabaseType.MSSQL)
                    cmdSelect.CommandText = strSqlSelect;
                else
                    cmdSelect.CommandText = strSqlSelect;
                cmdSelect.Parameters.Add(m_UserInfo.CreateParamter("@USERNUM", strUserID, -1));
                // The affected row count is discarded.
                cmdSelect.ExecuteNonQuery();
                return;
            }
            catch (System.Exception e)
            {
                strErrMsg = e.Message;
                return;
            }
            finally
            {
                if (cmdSelect != null) cmdSelect.Dispose();

                cmdSelect = null;

                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 更新业务数据库人员信息
        /// </summary>
        /// <param name="strUserID"></param>
        /// <param name="strErrMsg"></param>
        public void UpdataUserIsSelect(string strUserID, out string strErrMsg)
        {
            // Sets IsSelect to 1 for one user, using the same pattern and the same silent success
            // when no row matches.
            strErrMsg = "";

            BelralinCommand cmdSelect = null;

            string strSqlSelect = "update TBUSERINFO set IsSelect=1 where UserNum=@USERNUM";
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return;
            }
            //获取业务库上的所有内容
            try
            {
                cmdSelect = m_UserInfo.CreateCommand();
                if (m_UserInfo.DataType == DatabaseType.MSSQL)
                    cmdSelect.CommandText = strSqlSelect;
                else
                    cmdSelect.CommandText = strSqlSelect;
                cmdSelect.Parameters.Add(m_UserInfo.CreateParamter("@USERNUM", strUserID, -1));
                // As above, the affected row count is not checked.
                cmdSelect.ExecuteNonQuery();
                return;
            }
            catch (System.Exception e)
            {
                strErrMsg = e.Message;
                return;
            }
            finally
            {
                if (cmdSelect != null) cmdSelect.Dispose();

                cmdSelect = null;

                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 获取证件类型名称
        /// </summary>
        /// <param name="strTypeNum"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public string GetIDTypeName(string strTypeNum, out string strErrMsg)
        {
            // Looks up the display name for an ID type number. It returns "" when the connection
            // fails and null on any query error, including when no row matches, because Rows[0]
            // then throws and strErrMsg receives that message.
            strErrMsg = "";
            DataTable dt = null;
            BelralinCommand cmdSelect = null;
            BelralinDataAdapter daSelect = null;

            string strCorpCertListInfo = "select * from TBIDTYPEDIC where IDTypeNum=@IDTYPENUM";


            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return "";
            }

            //获取业务库上的所有内容
            try
            {

                cmdSelect = m_UserInfo.CreateCommand();
                if (m_UserInfo.DataType == DatabaseType.MSSQL)
                    cmdSelect.CommandText = strCorpCertListInfo;
                else
                    cmdSelect.CommandText = strCorpCertListInfo;
                // A null type number is bound as an empty string rather than as a null value.
                cmdSelect.Parameters.Add(m_UserInfo.CreateParamter("@IDTYPENUM", strTypeNum ?? "", -1));
                daSelect = m_UserInfo.CreateDataAdapter(cmdSelect);
                dt = new DataTable();
                m_UserInfo.DataAdapterFill(daSelect, dt);
                // Only the first matching row is read; any further matches are ignored.
                return dt.Rows[0]["IDTypeName"].ToString();
            }
            catch (System.Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (dt != null) dt.Dispose();
                if (cmdSelect != null) cmdSelect.Dispose();

                cmdSelect = null;
                dt = null;

                m_UserInfo.CloseDbDataAdapter(daSelect);
                m_UserInfo.CloseConnection();
                daSelect = null;
            }
        }
    }
}
