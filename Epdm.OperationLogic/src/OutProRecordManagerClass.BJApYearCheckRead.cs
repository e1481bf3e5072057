/*
 * Reads year-check case data and an operation list from the local database through the shared
 * m_UserInfo connection helper, and asks a remote service about a corporation by name. The two
 * DataSet readers validate a case number and format seven CaseNum-filtered queries against
 * parallel table families (BJ_ZZJDJC_ and BJ_RCSHZ_). They then open the connection, fill one
 * named table per query with a single reused adapter, and close the adapter and connection in
 * finally. The operation reader fills one DataTable and switches to Access join syntax when the
 * database type is Access. Failures come back as a null or false result with a message in
 * strErrMsg.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Epdm.OperationLogic;  

namespace Epdm.OperationLogic
{    
    public partial class OutProRecordManagerClass
    {
        #region 北京年检
        /// <summary>
        /// Returns a DataSet of seven tables from the BJ_ZZJDJC_ family for one case. Each table is
        /// named after its source table, so callers look it up by that name. Returns null with a
        /// message on an unparsable case number, a connection failure or any query error.
        /// </summary>
        public DataSet ReadBJApYearCheckDataSet(string strCaseNum, out string strErrMsg)
        {
            // Out parameters must be assigned before every return path, so they are set first.
            strErrMsg = "";
            DataSet dsInfo = null;
            BelralinCommand objCommand = null;
            BelralinDataAdapter objAdapter = null;
            string strSql = "";

            long lCaseNum;
            // Rejects null, empty, non-numeric or out-of-range text before any SQL is built; "12a"
            // or a 20-digit number fails here. The original string, not lCaseNum, is what gets
            // substituted into the queries below.
            if (!long.TryParse(strCaseNum, out lCaseNum))
            {
                strErrMsg = "案卷编号无效！";
                return null;
            }

            strSql = @"Select * from BJ_ZZJDJC_CorpBasicInfo where CaseNum={0}";
            // The corp-cert query that follows adds TradeName through a scalar subquery on
            // tbCertListInfo with IsPriTrade=1, so TradeName is null when the cert has no
            // primary-trade row.
            string strSql2 = @"Select * from BJ_ZZJDJC_ForeignCorpInfo where CaseNum={0}";

            //读取企业资质
            string strSql3 = @"select BJ_ZZJDJC_CorpCertInfo.*,tbCertTypeDic.CertTypeName,tbCertTitleLevelDic.TitleLevelName, 
(select TradeName from tbCertListInfo where CertNum=BJ_ZZJDJC_CorpCertInfo.CertNum and IsPriTrade=1) as TradeName 
from BJ_ZZJDJC_CorpCertInfo BJ_ZZJDJC_CorpCertInfo
left join tbCertTypeDic       on tbCertTypeDic.CertTypeNum     = BJ_ZZJDJC_CorpCertInfo.CertTypeNum
left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel= BJ_ZZJDJC_CorpCertInfo.TitleLevel
where BJ_ZZJDJC_CorpCertInfo.CaseNum={0} order by BJ_ZZJDJC_CorpCertInfo.SortNum";

            // tbTradeTypeBoundDic is matched on both TradeBoundNum and TradeTypeNum, so a bound
            // number resolves only within its own trade type. Left joins keep rows whose codes
            // have no dictionary entry, leaving those name columns null.
            string strSql4 = @"select BJ_ZZJDJC_CertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName from BJ_ZZJDJC_CertListInfo BJ_ZZJDJC_CertListInfo
left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum          = BJ_ZZJDJC_CertListInfo.TradeTypeNum
left join tbTradeTypeBoundDic on (tbTradeTypeBoundDic.TradeBoundNum   = BJ_ZZJDJC_CertListInfo.TradeBoundNum
                               and tbTradeTypeBoundDic.TradeTypeNum=BJ_ZZJDJC_CertListInfo.TradeTypeNum)
left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel       = BJ_ZZJDJC_CertListInfo.TitleLevel
where BJ_ZZJDJC_CertListInfo.CaseNum={0}";

            // Staff rows with dictionary names for sex, tech title, work, nation and education
            // added, ordered by SortNum.
            string strSql5 = @"select t.*,tbsexdic.sexName,tbTechTitleDic.TechTitleName,tbEduLevelDic.EduLevelName,tbNationDic.NationName,tbWorkThingDic.WorkThingName from BJ_ZZJDJC_UserInfo  t
    left join tbsexdic       tbsexdic       on t.sex         = tbsexdic.sexNum
    left join tbTechTitleDic tbTechTitleDic on t.TechTitleNum= tbTechTitleDic.TechTitleNum
    left join tbWorkThingDic tbWorkThingDic on t.WorkThingNum= tbWorkThingDic.WorkThingNum
    left join tbNationDic tbNationDic on t.NationNum= tbNationDic.NationNum
    left join tbEduLevelDic tbEduLevelDic on t.EduLevelNum= tbEduLevelDic.EduLevelNum
    where t.CaseNum={0} order by SortNum";

            //读取工程信息
            string strSql6 = @"select t1.*,t2.OpTypeName,t3.DWorkPhaseName from BJ_ZZJDJC_Op t1
left join tbOpTypeDic t2 on t1.OpTypeNum=t2.OpTypeNum
left join tbDesignWorkPhaseDic t3 on t1.DWorkPhaseNum=t3.DWorkPhaseNum
where t1.CaseNum={0} order by t1.SortNum";

            // Same shape as the staff query, plus the registered-engineer type name from
            // tbRegEngineerTypeDic.
            string strSql7 = @"select t.*,tbsexdic.sexName,tbTechTitleDic.TechTitleName,tbEduLevelDic.EduLevelName,tbNationDic.NationName,tbWorkThingDic.WorkThingName,tbRegEngineerTypeDic.RegEngineerTypeName from BJ_ZZJDJC_RegUserInfo  t
    left join tbsexdic       tbsexdic       on t.sex         = tbsexdic.sexNum
    left join tbTechTitleDic tbTechTitleDic on t.TechTitleNum= tbTechTitleDic.TechTitleNum
    left join tbWorkThingDic tbWorkThingDic on t.WorkThingNum= tbWorkThingDic.WorkThingNum
    left join tbNationDic tbNationDic on t.NationNum= tbNationDic.NationNum
    left join tbEduLevelDic tbEduLevelDic on t.EduLevelNum= tbEduLevelDic.EduLevelNum
    left join tbRegEngineerTypeDic tbRegEngineerTypeDic on t.RegEngineerTypeNum= tbRegEngineerTypeDic.RegEngineerTypeNum
    where t.CaseNum={0} order by SortNum";

            // Each template's {0} placeholder becomes the case number; strSql6 and strSql7 are
            // formatted the same way just below.
            strSql = string.Format(strSql, strCaseNum);
            strSql2 = string.Format(strSql2, strCaseNum);
            strSql3 = string.Format(strSql3, strCaseNum);
            strSql4 = string.Format(strSql4, strCaseNum);
            strSql5 = string.Format(strSql5, strCaseNum);

            strSql6 = string.Format(strSql6, strCaseNum);

            //注册工程师
            strSql7 = string.Format(strSql7, strCaseNum);

            // The connection is opened before the try, so on failure the helper's message is
            // returned with null and the finally block, which closes the connection, is not
            // reached.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return null;
            }
            try
            {
                // Only the adapter's select text changes between fills, so the seven queries run
                // one after another on the same connection. Each fill adds its own named table,
                // and this order fixes the order of dsInfo.Tables.
                objCommand = m_UserInfo.CreateCommand();
                objCommand.CommandText = strSql;
                objAdapter = m_UserInfo.CreateDataAdapter(objCommand);
                dsInfo = new DataSet();
                m_UserInfo.DataAdapterFill(objAdapter, dsInfo, "BJ_ZZJDJC_CorpBasicInfo");

                objAdapter.SelectCommand.CommandText = strSql2;
                m_UserInfo.DataAdapterFill(objAdapter, dsInfo, "BJ_ZZJDJC_ForeignCorpInfo");

                objAdapter.SelectCommand.CommandText = strSql3;
                m_UserInfo.DataAdapterFill(objAdapter, dsInfo, "BJ_ZZJDJC_CorpCertInfo");

                objAdapter.SelectCommand.CommandText = strSql4;
                m_UserInfo.DataAdapterFill(objAdapter, dsInfo, "BJ_ZZJDJC_CertListInfo");

                objAdapter.SelectCommand.CommandText = strSql5;
                m_UserInfo.DataAdapterFill(objAdapter, dsInfo, "BJ_ZZJDJC_UserInfo");

                objAdapter.SelectCommand.CommandText = strSql6;
                m_UserInfo.DataAdapterFill(objAdapter, dsInfo, "BJ_ZZJDJC_Op");

                objAdapter.SelectCommand.CommandText = strSql7;
                m_UserInfo.DataAdapterFill(objAdapter, dsInfo, "BJ_ZZJDJC_RegUserInfo");

                return dsInfo;
            }
            catch (Exception ex)
            {
                // A failure in any fill drops the tables filled so far; the caller gets null and
                // only the exception message.
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                // Runs on both the success and the failure path, after the return value has
                // already been chosen.
                if (dsInfo != null) dsInfo.Dispose();
                if (objCommand != null) objCommand.Dispose();

                objCommand = null;
                dsInfo = null;

                // The helper closes the adapter and the connection; this happens on every path
                // that got past InitConnection.
                m_UserInfo.CloseDbDataAdapter(objAdapter);
                m_UserInfo.CloseConnection();
                objAdapter = null;
            }
        }

        /// <summary>
        /// 同时上报的企业是否注册或主营。
        /// </summary>
        /// <param name="CorpName"></param>
        /// <param name="strErroRepeat"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool ReadCorpJGErr(string CorpName, out string strErroRepeat, out string strErrMsg)
        {
            // Both out strings start empty so the caller never sees an unassigned value.
            strErrMsg = "";
            strErroRepeat = "";

            Epdm.OperationLogic.EIReceiveService.EIReceiveService objEIReceiveService = null;
            try
            {
                // The proxy is obtained for the address held in m_UserInfo.BeiJingServerIP. If it
                // comes back null, the next call throws and lands in the catch below.
                m_UserInfo.GetEIReceiveService(m_UserInfo.BeiJingServerIP, out objEIReceiveService);
                // The method returns true whenever the service reports success, whatever
                // strErroRepeat holds; the outcome of the check is read from strErroRepeat.
                bool b = objEIReceiveService.GetBJCorpJGErr(CorpName, out strErroRepeat, out strErrMsg);
                // A false result is turned into an exception so that every failure goes through
                // the one catch.
                if (b == false)
                    throw new Exception(strErrMsg);
                return true;
            }
            catch
            {
                // The catch replaces strErrMsg with a fixed connection message, so the service's
                // own text from the call above is not passed on. strErroRepeat keeps whatever the
                // service set before failing.
                strErrMsg = "无法连接到远程服务器！";
                return false;
            }
            finally
            {
                // The proxy is disposed on every path, including when the service call fails.
                if (objEIReceiveService != null) objEIReceiveService.Dispose();
                objEIReceiveService = null;
            }
        }

        /// <summary>
        /// Mirrors ReadBJApYearCheckDataSet for the BJ_RCSHZ_ tables, with the same queries, order
        /// and cleanup. Its tables carry the BJ_RCSHZ_ prefix, so callers indexing by name must use
        /// that prefix, and a change to one method's queries usually needs the same change in the
        /// other.
        /// </summary>
        public DataSet ReadBJApYearCheckDataSet2(string strCaseNum, out string strErrMsg)
        {
            strErrMsg = "";
            DataSet dsInfo = null;
            BelralinCommand objCommand = null;
            BelralinDataAdapter objAdapter = null;
            string strSql = "";

            long lCaseNum;
            // Same case-number check as the first reader: null, empty or unparsable text returns
            // null before any connection is made.
            if (!long.TryParse(strCaseNum, out lCaseNum))
            {
                strErrMsg = "案卷编号无效！";
                return null;
            }

            // Basic and foreign corp info, selected whole for the case.
            strSql = @"Select * from BJ_RCSHZ_CorpBasicInfo where CaseNum={0}";
            string strSql2 = @"Select * from BJ_RCSHZ_ForeignCorpInfo where CaseNum={0}";

            //读取企业资质
            string strSql3 = @"select BJ_RCSHZ_CorpCertInfo.*,tbCertTypeDic.CertTypeName,tbCertTitleLevelDic.TitleLevelName, 
(select TradeName from tbCertListInfo where CertNum=BJ_RCSHZ_CorpCertInfo.CertNum and IsPriTrade=1) as TradeName 
from BJ_RCSHZ_CorpCertInfo BJ_RCSHZ_CorpCertInfo
left join tbCertTypeDic       on tbCertTypeDic.CertTypeNum     = BJ_RCSHZ_CorpCertInfo.CertTypeNum
left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel= BJ_RCSHZ_CorpCertInfo.TitleLevel
where BJ_RCSHZ_CorpCertInfo.CaseNum={0} order by BJ_RCSHZ_CorpCertInfo.SortNum";

            string strSql4 = @"select BJ_RCSHZ_CertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName from BJ_RCSHZ_CertListInfo BJ_RCSHZ_CertListInfo
left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum          = BJ_RCSHZ_CertListInfo.TradeTypeNum
left join tbTradeTypeBoundDic on (tbTradeTypeBoundDic.TradeBoundNum   = BJ_RCSHZ_CertListInfo.TradeBoundNum
                               and tbTradeTypeBoundDic.TradeTypeNum=BJ_RCSHZ_CertListInfo.TradeTypeNum)
left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel       = BJ_RCSHZ_CertListInfo.TitleLevel
where BJ_RCSHZ_CertListInfo.CaseNum={0}";

            string strSql5 = @"select t.*,tbsexdic.sexName,tbTechTitleDic.TechTitleName,tbEduLevelDic.EduLevelName,tbNationDic.NationName,tbWorkThingDic.WorkThingName from BJ_RCSHZ_UserInfo  t
    left join tbsexdic       tbsexdic       on t.sex         = tbsexdic.sexNum
    left join tbTechTitleDic tbTechTitleDic on t.TechTitleNum= tbTechTitleDic.TechTitleNum
    left join tbWorkThingDic tbWorkThingDic on t.WorkThingNum= tbWorkThingDic.WorkThingNum
    left join tbNationDic tbNationDic on t.NationNum= tbNationDic.NationNum
    left join tbEduLevelDic tbEduLevelDic on t.EduLevelNum= tbEduLevelDic.EduLevelNum
    where t.CaseNum={0} order by SortNum";

            //读取工程信息
            string strSql6 = @"select t1.*,t2.OpTypeName,t3.DWorkPhaseName from BJ_RCSHZ_Op t1
left join tbOpTypeDic t2 on t1.OpTypeNum=t2.OpTypeNum
left join tbDesignWorkPhaseDic t3 on t1.DWorkPhaseNum=t3.DWorkPhaseNum
where t1.CaseNum={0} order by t1.SortNum";

            string strSql7 = @"select t.*,tbsexdic.sexName,tbTechTitleDic.TechTitleName,tbEduLevelDic.EduLevelName,tbNationDic.NationName,tbWorkThingDic.WorkThingName,tbRegEngineerTypeDic.RegEngineerTypeName from BJ_RCSHZ_RegUserInfo  t
    left join tbsexdic       tbsexdic       on t.sex         = tbsexdic.sexNum
    left join tbTechTitleDic tbTechTitleDic on t.TechTitleNum= tbTechTitleDic.TechTitleNum
    left join tbWorkThingDic tbWorkThingDic on t.WorkThingNum= tbWorkThingDic.WorkThingNum
    left join tbNationDic tbNationDic on t.NationNum= tbNationDic.NationNum
    left join tbEduLevelDic tbEduLevelDic on t.EduLevelNum= tbEduLevelDic.EduLevelNum
    left join tbRegEngineerTypeDic tbRegEngineerTypeDic on t.RegEngineerTypeNum= tbRegEngineerTypeDic.RegEngineerTypeNum
    where t.CaseNum={0} order by SortNum";

            // The validated string is formatted into all seven templates before the connection
            // opens.
            strSql = string.Format(strSql, strCaseNum);
            strSql2 = string.Format(strSql2, strCaseNum);
            strSql3 = string.Format(strSql3, strCaseNum);
            strSql4 = string.Format(strSql4, strCaseNum);
            strSql5 = string.Format(strSql5, strCaseNum);

            strSql6 = string.Format(strSql6, strCaseNum);

            //注册工程师
            strSql7 = string.Format(strSql7, strCaseNum);

            // On connection failure, null is returned with the helper's message and nothing needs
            // closing.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return null;
            }
            try
            {
                // One adapter and command serve all seven fills, each into a BJ_RCSHZ_-named
                // table.
                objCommand = m_UserInfo.CreateCommand();
                objCommand.CommandText = strSql;
                objAdapter = m_UserInfo.CreateDataAdapter(objCommand);
                dsInfo = new DataSet();
                m_UserInfo.DataAdapterFill(objAdapter, dsInfo, "BJ_RCSHZ_CorpBasicInfo");

                objAdapter.SelectCommand.CommandText = strSql2;
                m_UserInfo.DataAdapterFill(objAdapter, dsInfo, "BJ_RCSHZ_ForeignCorpInfo");

                objAdapter.SelectCommand.CommandText = strSql3;
                m_UserInfo.DataAdapterFill(objAdapter, dsInfo, "BJ_RCSHZ_CorpCertInfo");

                objAdapter.SelectCommand.CommandText = strSql4;
                m_UserInfo.DataAdapterFill(objAdapter, dsInfo, "BJ_RCSHZ_CertListInfo");

                objAdapter.SelectCommand.CommandText = strSql5;
                m_UserInfo.DataAdapterFill(objAdapter, dsInfo, "BJ_RCSHZ_UserInfo");

                objAdapter.SelectCommand.CommandText = strSql6;
                m_UserInfo.DataAdapterFill(objAdapter, dsInfo, "BJ_RCSHZ_Op");

                objAdapter.SelectCommand.CommandText = strSql7;
                m_UserInfo.DataAdapterFill(objAdapter, dsInfo, "BJ_RCSHZ_RegUserInfo");

                return dsInfo;
            }
            catch (Exception ex)
            {
                // Any fill error discards all tables and returns only the exception message.
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                // Cleanup runs on success and failure alike, after the return value is chosen.
                if (dsInfo != null) dsInfo.Dispose();
                if (objCommand != null) objCommand.Dispose();

                objCommand = null;
                dsInfo = null;

                // Adapter and connection are released through the helper on every path past
                // InitConnection.
                m_UserInfo.CloseDbDataAdapter(objAdapter);
                m_UserInfo.CloseConnection();
                objAdapter = null;
            }
        }

        /// <summary>
        /// Returns every tbOp row, newest CrDate first, with type, detail, design-phase and bargain
        /// names joined in, plus an IsSelected column. The query has no case filter, so the size of
        /// the result grows with tbOp.
        /// </summary>
        public DataTable ReadBJApYearCheckAllOpInfoDataTable(out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand objCommand = null;
            BelralinDataAdapter objAdapter = null;
            DataTable dtInfo = null;
            // sResult is an alias for JOBALWAYSTIME. BEDate is the same constant literal on every
            // row, not a stored column.
            string strSql = @" select tbOp.optypenum,tbOp.OpNum,tbOp.OpCode,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName,tbOp.OpSize,tbOp.JOBALWAYSTIME as sResult,
tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM,
tbOp.BuildArea,tbOp.BuildAddress,tbOp.UserNum,tbOp.SGTSerialNum,tbOp.SGTRecordNum,tbOpInfoDetail.FinishInvest,
TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM,TBBARGAIN.BargainName,
tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName,'95-99' as BEDate
 From tbOp tbOp
 left join tbOpTypeDic          tbOpTypeDic          on tbOp.OpTypeNum               = tbOpTypeDic.OpTypeNum
 left join tbOpInfoDetail       tbOpInfoDetail       on tbOp.Opnum                   = tbOpInfoDetail.opnum
 left join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM
 left join TBBARGAIN            TBBARGAIN            on tbOp.BARGAINCODE             = TBBARGAIN.BARGAINCODE
 order by tbOp.CrDate desc";
            // Access needs multiple joins nested in parentheses. The four opening parentheses
            // before tbOp each close after one join, and the column list and order match the
            // default query.
            if (m_UserInfo.DataType == DatabaseType.Access) {
                strSql = @" select tbOp.optypenum,tbOp.OpNum,tbOp.OpCode,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName,tbOp.OpSize,tbOp.JOBALWAYSTIME as sResult,
tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM,
tbOp.BuildArea,tbOp.BuildAddress,tbOp.UserNum,tbOp.SGTSerialNum,tbOp.SGTRecordNum,tbOpInfoDetail.FinishInvest,
TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM,TBBARGAIN.BargainName,
tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName,'95-99' as BEDate
 From ((((tbOp" +
 @"
 left join tbOpTypeDic          tbOpTypeDic          on tbOp.OpTypeNum               = tbOpTypeDic.OpTypeNum)
 left join tbOpInfoDetail       tbOpInfoDetail       on tbOp.Opnum                   = tbOpInfoDetail.opnum)
 left join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM)
 left join TBBARGAIN            TBBARGAIN            on tbOp.BARGAINCODE             = TBBARGAIN.BARGAINCODE)
 order by tbOp.CrDate desc";
            }
            
            // Connection failure returns null before the try, so the finally block does not run.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return null;
            }
            try
            {
                objCommand = m_UserInfo.CreateCommand();
                // Filled through the helper's DataTable overload, which takes no table name.
                dtInfo = new DataTable();
                
                objAdapter = m_UserInfo.CreateDataAdapter(objCommand);
                objAdapter.SelectCommand.CommandText = strSql;
                m_UserInfo.DataAdapterFill(objAdapter, dtInfo);
                
                // Added after the fill, so it is not part of the query. Existing rows hold DBNull
                // rather than false until the caller sets them.
                dtInfo.Columns.Add("IsSelected", typeof(System.Boolean));

                return dtInfo;
            }
            catch (Exception ex)
            {
                // Any fill error yields null and only the exception message.
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                // Cleanup runs after the return value is chosen, on both paths.
                if (dtInfo != null) dtInfo.Dispose();
                if (objCommand != null) objCommand.Dispose();

                objCommand = null;
                dtInfo = null;

                // The adapter and connection are closed through the helper on every path past
                // InitConnection.
                m_UserInfo.CloseDbDataAdapter(objAdapter);
                m_UserInfo.CloseConnection();
                objAdapter = null;
            }
        }
        #endregion

    }
}
