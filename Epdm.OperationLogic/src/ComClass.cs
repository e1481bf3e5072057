/*
 * Reads and updates contract, project, personnel and dictionary rows through one UserInfo object,
 * which supplies the connection, commands and data adapters. Most reads go through ExcuteSql and
 * all writes through ExcuteNoQ. Each public method pairs InitConnection with CloseConnection, so
 * no call leaves work open for the next. Several queries have a second text chosen by
 * m_UserInfo.DataType: Access needs every extra join nested in parentheses, and SQLite uses substr
 * and strftime. Errors are never thrown to the caller: they are caught, the message goes into
 * strErrMsg, and the result is null, false or 0.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace Epdm.OperationLogic
{
    public class ComClass
    {
        /// <summary>
        /// Shared by every method. It supplies the connection and the command and adapter objects,
        /// and its DataType and FullCorpCode values choose which SQL text a method runs.
        /// </summary>
        private UserInfo m_UserInfo = null;

        public ComClass()
        {
            // Each ComClass gets its UserInfo once, here, and keeps it for its whole life. Every
            // later query runs against whatever connection settings this object holds.
            m_UserInfo = UserInfo.CreateInstance();
        }

        /// <summary>
        /// Returns the tbBargainMoney rows of one contract, highest BargainMoneyNum first. On
        /// failure it returns null, and strErrMsg holds the reason.
        /// </summary>
        public DataTable ReadBargainMoneyInfoDetailData(string strID, out string strErrMsg)
        {
            strErrMsg = "";
             string strSql = @"SELECT * from tbBargainMoney where BargainNum=@BargainNum order by BargainMoneyNum desc";
             // ExcuteSql opens the connection again and closes it in its finally. This early check
             // only makes a connection failure return null with its message before the query is
             // run.
             if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            // The parameter is passed in an IDataParameter array so that ExcuteSql can add it to
            // whatever command CreateCommand returns.
            DataSet resultDs = ExcuteSql(strSql, new IDataParameter[] { new SqlParameter("@BargainNum", strID) }, out strErrMsg);
            if (resultDs != null)
            {
                // The single SELECT fills exactly one table, the one ExcuteSql names "table", so
                // index 0 is always that result.
                return resultDs.Tables[0];
            }
            else
                return null;
        }

        // 查询字典
        public DataTable GetDic(out string strErrMsg)
        {
            // Reads the contract-type dictionary in BargainTypeNum order. The query has no
            // parameters, so it passes null and ExcuteSql skips binding. ExcuteSql also sets
            // strErrMsg as its first step, which satisfies this method's out parameter.
            DataSet resultDs = ExcuteSql(@"SELECT * FROM TBBARGAINTYPEDIC  order by BargainTypeNum", null, out strErrMsg);
            if (resultDs != null)
            {
                return resultDs.Tables[0];
            }
            else
                return null;
        }

        /// <summary>
        /// Shared read path: open the connection, build a command, attach the parameters, wrap the
        /// command in an adapter, fill a new DataSet and return it. The finally block runs on
        /// success and failure alike. It disposes the command, passes the adapter to
        /// CloseDbDataAdapter and ends with CloseConnection.
        /// </summary>
        public DataSet ExcuteSql(string sql, IDataParameter[] par, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand cmd = null;
            BelralinDataAdapter da = null;
            DataSet ds = null;
            // This return comes before the try, so the finally cleanup does not run for it.
            // Nothing has been created yet at this point.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                // A null array means no parameters. The filter-based readers pass null because
                // their conditions are already written into the SQL text.
                if (par != null)
                {
                    foreach (IDataParameter p in par)
                    {
                        // Parameters are attached to cmd before cmd is handed to
                        // CreateDataAdapter. The SQL text is then set on the adapter's
                        // SelectCommand.
                        cmd.Parameters.Add(p);
                    }
                }
                da = m_UserInfo.CreateDataAdapter(cmd);
                da.SelectCommand.CommandText = sql;
                ds = new DataSet();
                // The filled table is named "table". Callers that want a DataTable take Tables[0].
                m_UserInfo.DataAdapterFill(da, ds, "table");
                return ds;
            }
            catch (Exception e)
            {
                // Any exception, from binding, filling or the database, ends up here. Callers can
                // tell failure apart only by the null result and this message.
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (cmd != null) cmd.Dispose();
                cmd = null;
                m_UserInfo.CloseDbDataAdapter(da);
                da = null;
                ds = null;
                m_UserInfo.CloseConnection();
            }
        }


        /// <summary>
        /// Tells whether any tbBargain row uses the given contract type. ExecuteScalar returns the
        /// first column of the first row, or null when no row matches. So one matching contract
        /// with a non-null BargainNum is enough to return true: with two contracts of that type,
        /// the first row's BargainNum makes it true.
        /// </summary>
        public bool HasChild(string strBargainTypeNum,out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand cmd = null;
            string sql = "select BargainNum from tbBargain where BargainTypeNum=@BargainTypeNum";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = sql;
                cmd.Parameters.Add(new SqlParameter("@BargainTypeNum", strBargainTypeNum));
                Object obj = cmd.ExecuteScalar();
                if (obj != null && obj != DBNull.Value)
                    return true;
                return false;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                // A failure also returns false, the same as "no children". Callers must check
                // strErrMsg to tell a database error from a type that is not in use.
                return false;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                cmd = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// Runs an UPDATE or other non-query and returns the number of rows it changed. It returns
        /// 0 both on failure and when no row matched, so only strErrMsg tells the two apart. It
        /// accepts only SqlParameter, unlike ExcuteSql.
        /// </summary>
        private int ExcuteNoQ(string sql, SqlParameter[] par, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand cmd = null;
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return 0;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = sql;
                if (par != null)
                {
                    foreach (SqlParameter p in par)
                    {
                        cmd.Parameters.Add(p);
                    }
                }
                return cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return 0;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                cmd = null;
                m_UserInfo.CloseConnection();
            }
        }


        public DataSet ReadPOpItemManage(string strOpNum, string strDWorkPhaseNum, out string strErrMsg)
        {
            // Returns the DataSet itself rather than a table. The rows are those of tbOpItemManage
            // that match both OpNum and DWorkPhaseNum.
            strErrMsg = "";
            string strSql = @"select tbOpItemManage.*  from tbOpItemManage  where tbOpItemManage.OpNum=@OpNum and tbOpItemManage.DWorkPhaseNum=@DWorkPhaseNum";
            return ExcuteSql(strSql, new IDataParameter[] { new SqlParameter("@OpNum", strOpNum), new SqlParameter("@DWorkPhaseNum", strDWorkPhaseNum) }, out strErrMsg);
        }

        public DataTable ReadBargainInfoDataTable(string strFilter, out string strErrMsg)
        {
            // Lists contracts with client name, contact person and phone, project place name and
            // contract type name. Because every join is a left join, a contract with no matching
            // client or dictionary row still appears, with those columns null. The rows are
            // ordered by contract type, then by contract name.
            strErrMsg = "";
            string strSql =
                @"SELECT tbBargain.BargainNum,tbBargain.PROJECTPLACENUM,tbBargain.Lister,tbBargain.DepartMan,tbBargain.DepartPhone,tbBargain.FileName,tbBargain.GetTax,tbBargain.BARGAINCODE, 
                 tbBargain.BARGAINNAME,
                 tbBargain.ProjectName,
                 tbBargain.BARGAINAMOUNT,
                 tbBargain.PUTONDATE,
                 tbBargain.REGDATE,
                 tbBargain.KeHuID,
                 tbClient.ClientName as KeHuName,
                 tbClient.LinkMan as LinkManName,
                 tbClient.PhoneNO as LinkManPhone,
                 tbProjectPlaceDic.ProjectPlaceName,
                 tbBargainTypeDic.BargainTypeName
                 FROM tbBargain tbBargain
                 left join tbClient          tbClient          on tbClient.ClientNum                = tbBargain.KeHuID
                 left join tbProjectPlaceDic tbProjectPlaceDic on tbProjectPlaceDic.ProjectPlaceNum = tbBargain.ProjectPlaceNum
                 left join tbBargainTypeDic  tbBargainTypeDic  on tbBargainTypeDic.BargainTypeNum   = tbBargain.BargainTypeNum
                 WHERE (1=1) {0} order by tbBargain.BargainTypeNum,tbBargain.BargainName asc";

            // Access requires each extra join to be nested in parentheses. This text also leaves
            // out tbBargain.FileName, so under Access the result has no FileName column.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                strSql =
                @"SELECT tbBargain.BargainNum,tbBargain.PROJECTPLACENUM,tbBargain.Lister,tbBargain.DepartMan,tbBargain.DepartPhone,tbBargain.GetTax,tbBargain.BARGAINCODE, 
                 tbBargain.BARGAINNAME,
                 tbBargain.ProjectName,
                 tbBargain.BARGAINAMOUNT,
                 tbBargain.PUTONDATE,
                 tbBargain.REGDATE,
                 tbBargain.KeHuID,
                 tbClient.ClientName as KeHuName,
                 tbClient.LinkMan as LinkManName,
                 tbClient.PhoneNO as LinkManPhone,
                 tbProjectPlaceDic.ProjectPlaceName,
                 tbBargainTypeDic.BargainTypeName
                 FROM (((tbBargain
                 left join tbClient          tbClient          on tbClient.ClientNum                = tbBargain.KeHuID)
                 left join tbProjectPlaceDic tbProjectPlaceDic on tbProjectPlaceDic.ProjectPlaceNum = tbBargain.ProjectPlaceNum)
                 left join tbBargainTypeDic  tbBargainTypeDic  on tbBargainTypeDic.BargainTypeNum   = tbBargain.BargainTypeNum)
                 WHERE (1=1) {0} order by  tbBargain.BargainTypeNum,tbBargain.BargainName asc";
            }

            // strFilter goes straight into the slot after "WHERE (1=1)", so it must be empty or
            // start with "and". For example, " and tbBargain.BargainTypeNum='01'" produces "WHERE
            // (1=1)  and tbBargain.BargainTypeNum='01' order by ...".
            strSql = string.Format(strSql, strFilter);
            DataSet resultDs = ExcuteSql(strSql, null, out strErrMsg);
            if (resultDs != null)
            {
                return resultDs.Tables[0];
            }
            else
                return null;
        }

        //承接工程工程信息列表查询
        public DataTable ReadProjectInfoDataTable(string strFilter, out string strErrMsg)
        {
            // Lists projects from tbOp with contract, project group, trade type, project type, the
            // two user names (UserNum and PriUserNum) and the design phase from tbOpInfoDetail. A
            // project with several detail phases appears once per phase, and DISTINCT removes only
            // rows that are fully identical. Ordering by isselect desc puts the rows that
            // SetOpSelected marked with 1 ahead of the rest.
            strErrMsg = "";
            string strSql =
                @"SELECT  distinct tbOp.OpNum, tbOp.OpCode, tbOp.TradeBoundNum,tbOp.BuildArea, tbOp.OpName, tbOp.OpTypeNum, tbOp.OpSize,
tbDesignWorkPhaseDic.DWorkPhaseName,tbOpInfoDetail.DWorkPhaseNum, tbOp.Status, tbOp.SetDoc,
tbOp.OpWorkNum, tbOp.ComDate, tbOp.OpMemo, tbOp.CrDate, tbOp.Memo,tbOp.BDate,tbOp.EDate,tbOpTypeDic.OpTypeName, 
tbOp.JobAlwaysTime, tbOp.PriUserNum, 
tbOp.ProLevelName, tbOp.IsChildOp, tbOp.DepartName, tbOp.ArmyInnerOp, tbOp.IsBackup, tbOp.ChargeManPhone, tbOp.BuildAddress,
tbOp.IsSelect, tbOp.BARGAINCODE, tbOp.PrjGroupID, tbOp.ProvinceNum, tbOp.CityNum, tbTradeTypeDic.TradeTypeName,tbPrjGroupDic.Name as PrjGroupName,tbuserinfo1.UserName,tbuserinfo2.UserName as PriUserName,tbBargain.ProjectPlaceNum,tbBargain.BargainName
FROM tbOp tbOp 
left join tbBargain         tbBargain         on tbBargain.BargainNum          = tbOp.BARGAINNUM
left join tbPrjGroupDic     tbPrjGroupDic     on tbPrjGroupDic.ID               = tbOp.PrjGroupID
left join tbTradeTypeDic tbTradeTypeDic on tbTradeTypeDic.TradeTypeNum = tbOp.OpTypeNum 
left join tbOpTypeDic tbOpTypeDic on tbOpTypeDic.OpTypeNum = tbOp.OpTypeNum 
left join tbuserinfo        tbuserinfo1       on tbuserinfo1.UserNum            = tbOp.UserNum 
left join tbOpInfoDetail    tbOpInfoDetail    on tbOpInfoDetail.OpNuM           = tbOp.OpNum 
left join tbDesignWorkPhaseDic tbDesignWorkPhaseDic on tbDesignWorkPhaseDic.DWorkPhaseNum = tbOpInfoDetail.DWorkPhaseNum
 left join tbuserinfo         tbuserinfo2      on tbuserinfo2.UserNum            = tbOp.PriUserNum 
 WHERE (1=1) {0} order by tbOp.isselect desc";

            // The Access text has a different shape. It has no DISTINCT and no detail or phase
            // join. It joins tbBargain on BargainCode rather than BargainNum, and it drops
            // BuildArea, BDate, EDate, DWorkPhaseNum, DWorkPhaseName and OpTypeName. Each project
            // therefore yields one row, and callers must not expect those columns.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                strSql =
               @"SELECT     tbOp.OpNum, tbOp.OpCode, tbOp.TradeBoundNum, tbOp.OpName, tbOp.OpTypeNum, tbOp.OpSize, tbOp.Status, tbOp.SetDoc, 
tbOp.OpWorkNum, tbOp.ComDate, tbOp.OpMemo, tbOp.CrDate, tbOp.Memo, tbOp.JobAlwaysTime, tbOp.PriUserNum, 
tbOp.ProLevelName, tbOp.IsChildOp, tbOp.DepartName, tbOp.ArmyInnerOp, tbOp.IsBackup, tbOp.ChargeManPhone, tbOp.BuildAddress,
tbOp.IsSelect, tbOp.BARGAINCODE, tbOp.PrjGroupID, tbOp.ProvinceNum, tbOp.CityNum, tbTradeTypeDic.TradeTypeName,tbPrjGroupDic.Name as PrjGroupName,tbuserinfo1.UserName,tbuserinfo2.UserName as PriUserName,tbBargain.ProjectPlaceNum,tbBargain.BargainName
FROM (((((tbOp 
left join tbBargain         tbBargain         on tbBargain.BargainCode          = tbOp.BargainCode)
left join tbPrjGroupDic     tbPrjGroupDic     on tbPrjGroupDic.ID               = tbOp.PrjGroupID)
left join tbTradeTypeDic tbTradeTypeDic on tbTradeTypeDic.TradeTypeNum = tbOp.OpTypeNum) 
left join tbuserinfo        tbuserinfo1       on tbuserinfo1.UserNum            = tbOp.UserNum)
left join tbuserinfo        tbuserinfo2       on tbuserinfo2.UserNum            = tbOp.PriUserNum) 
 WHERE (1=1) {0} order by tbOp.isselect desc";
            }
            // The filter follows "WHERE (1=1)" as in the contract list, so a non-empty filter must
            // begin with "and".
            strSql = string.Format(strSql, strFilter);

            //执行查询
            DataTable resultDt = null;
            // Fills a DataTable directly through the DataAdapterFill overload that takes a table,
            // instead of going through ExcuteSql, so no DataSet is involved.
            BelralinDataAdapter da = null;
            BelralinCommand cmd = null;
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                da = m_UserInfo.CreateDataAdapter(cmd);
                resultDt = new DataTable();
                da.SelectCommand.CommandText = strSql;
                m_UserInfo.DataAdapterFill(da, resultDt);
                return resultDt;
            }
            catch (Exception e)
            {
                // On error the method returns null with the message. The finally block below still
                // closes the adapter and the connection.
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (resultDt != null) resultDt.Dispose();
                m_UserInfo.CloseDbDataAdapter(da);
                da = null;
                resultDt = null;
                m_UserInfo.CloseConnection();
            }
        }

        //承接工程工程信息列表查询
        public DataTable ReadProjectInfoDataTable2(string strFilter, out string strErrMsg)
        {
            // Same list as ReadProjectInfoDataTable, read from TBOPCOPY and tbOpInfoDetailCopy
            // instead of tbOp and tbOpInfoDetail. The dictionary, user and contract joins use the
            // same tables. The isselect ordering reflects SetOpSelected2.
            strErrMsg = "";
            string strSql =
                @"SELECT  distinct TBOPCOPY.OpNum, TBOPCOPY.OpCode, TBOPCOPY.TradeBoundNum,TBOPCOPY.BuildArea, TBOPCOPY.OpName, TBOPCOPY.OpTypeNum, TBOPCOPY.OpSize,
tbDesignWorkPhaseDic.DWorkPhaseName,tbOpInfoDetailCopy.DWorkPhaseNum, TBOPCOPY.Status, TBOPCOPY.SetDoc,
TBOPCOPY.OpWorkNum, TBOPCOPY.ComDate, TBOPCOPY.OpMemo, TBOPCOPY.CrDate, TBOPCOPY.Memo,TBOPCOPY.BDate,TBOPCOPY.EDate,tbOpTypeDic.OpTypeName, 
TBOPCOPY.JobAlwaysTime, TBOPCOPY.PriUserNum, 
TBOPCOPY.ProLevelName, TBOPCOPY.IsChildOp, TBOPCOPY.DepartName, TBOPCOPY.ArmyInnerOp, TBOPCOPY.IsBackup, TBOPCOPY.ChargeManPhone, TBOPCOPY.BuildAddress,
TBOPCOPY.IsSelect, TBOPCOPY.BARGAINCODE, TBOPCOPY.PrjGroupID, TBOPCOPY.ProvinceNum, TBOPCOPY.CityNum, tbTradeTypeDic.TradeTypeName,tbPrjGroupDic.Name as PrjGroupName,tbuserinfo1.UserName,tbuserinfo2.UserName as PriUserName,tbBargain.ProjectPlaceNum,tbBargain.BargainName
FROM TBOPCOPY TBOPCOPY 
left join tbBargain         tbBargain         on tbBargain.BargainNum          = TBOPCOPY.BARGAINNUM
left join tbPrjGroupDic     tbPrjGroupDic     on tbPrjGroupDic.ID               = TBOPCOPY.PrjGroupID
left join tbTradeTypeDic tbTradeTypeDic on tbTradeTypeDic.TradeTypeNum = TBOPCOPY.OpTypeNum 
left join tbOpTypeDic tbOpTypeDic on tbOpTypeDic.OpTypeNum = TBOPCOPY.OpTypeNum 
left join tbuserinfo        tbuserinfo1       on tbuserinfo1.UserNum            = TBOPCOPY.UserNum 
left join tbOpInfoDetailCopy    tbOpInfoDetailCopy    on tbOpInfoDetailCopy.OpNuM           = TBOPCOPY.OpNum 
left join tbDesignWorkPhaseDic tbDesignWorkPhaseDic on tbDesignWorkPhaseDic.DWorkPhaseNum = tbOpInfoDetailCopy.DWorkPhaseNum
 left join tbuserinfo         tbuserinfo2      on tbuserinfo2.UserNum            = TBOPCOPY.PriUserNum 
 WHERE (1=1) {0} order by TBOPCOPY.isselect desc";

            // Same Access differences as the tbOp version: parenthesized joins, contract joined on
            // BargainCode, no phase columns and no DISTINCT.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                strSql =
               @"SELECT     TBOPCOPY.OpNum, TBOPCOPY.OpCode, TBOPCOPY.TradeBoundNum, TBOPCOPY.OpName, TBOPCOPY.OpTypeNum, TBOPCOPY.OpSize, TBOPCOPY.Status, TBOPCOPY.SetDoc, 
TBOPCOPY.OpWorkNum, TBOPCOPY.ComDate, TBOPCOPY.OpMemo, TBOPCOPY.CrDate, TBOPCOPY.Memo, TBOPCOPY.JobAlwaysTime, TBOPCOPY.PriUserNum, 
TBOPCOPY.ProLevelName, TBOPCOPY.IsChildOp, TBOPCOPY.DepartName, TBOPCOPY.ArmyInnerOp, TBOPCOPY.IsBackup, TBOPCOPY.ChargeManPhone, TBOPCOPY.BuildAddress,
TBOPCOPY.IsSelect, TBOPCOPY.BARGAINCODE, TBOPCOPY.PrjGroupID, TBOPCOPY.ProvinceNum, TBOPCOPY.CityNum, tbTradeTypeDic.TradeTypeName,tbPrjGroupDic.Name as PrjGroupName,tbuserinfo1.UserName,tbuserinfo2.UserName as PriUserName,tbBargain.ProjectPlaceNum,tbBargain.BargainName
FROM (((((TBOPCOPY 
left join tbBargain         tbBargain         on tbBargain.BargainCode          = TBOPCOPY.BargainCode)
left join tbPrjGroupDic     tbPrjGroupDic     on tbPrjGroupDic.ID               = TBOPCOPY.PrjGroupID)
left join tbTradeTypeDic tbTradeTypeDic on tbTradeTypeDic.TradeTypeNum = TBOPCOPY.OpTypeNum) 
left join tbuserinfo        tbuserinfo1       on tbuserinfo1.UserNum            = TBOPCOPY.UserNum)
left join tbuserinfo        tbuserinfo2       on tbuserinfo2.UserNum            = TBOPCOPY.PriUserNum) 
 WHERE (1=1) {0} order by TBOPCOPY.isselect desc";
            }
            // The filter must reference the TBOPCOPY alias, not tbOp, because that is the table
            // named in the FROM clause.
            strSql = string.Format(strSql, strFilter);

            //执行查询
            DataTable resultDt = null;
            BelralinDataAdapter da = null;
            BelralinCommand cmd = null;
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                da = m_UserInfo.CreateDataAdapter(cmd);
                resultDt = new DataTable();
                da.SelectCommand.CommandText = strSql;
                m_UserInfo.DataAdapterFill(da, resultDt);
                return resultDt;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (resultDt != null) resultDt.Dispose();
                m_UserInfo.CloseDbDataAdapter(da);
                da = null;
                resultDt = null;
                m_UserInfo.CloseConnection();
            }
        }

        

        public DataSet ReadProjectDWorkPhaseUserWorkDeedDataTable(string strOpNum, string strDWorkPhaseNum, out string strErrMsg)
        {
            strErrMsg = "";
            // Returns the work records of one project and phase, with user name and phase name.
            // The item name comes from a correlated subquery on tbOpItemManage.id = ItemNum, which
            // yields null when no item matches. Rows are ordered by ItemNum.
            string strSql =
@"select tbWorkDeed.DeedNum,tbWorkDeed.UserNum,tbWorkDeed.OpNum,tbWorkDeed.DWorkPhaseNum,tbWorkDeed.ItemNum,tbWorkDeed.RegDate,tbWorkDeed.EDate,
tbWorkDeed.TakeonPart,tbWorkDeed.SpecialtyName,tbWorkDeed.FinishThing,tbWorkDeed.AwardThing,tbWorkDeed.Authenticator,tbWorkDeed.LinkPhone,tbUserInfo.UserName,
tbDesignWorkPhaseDic.DWorkPhaseName, (select itemname from tbOpItemManage where id=tbWorkDeed.ItemNum) as itemname
FROM tbWorkDeed tbWorkDeed
left join tbUserInfo           on tbUserInfo.UserNum        = tbWorkDeed.UserNum
left join tbDesignWorkPhaseDic on tbDesignWorkPhaseDic.DWorkPhaseNum = tbWorkDeed.DWorkPhaseNum 
WHERE tbWorkDeed.OpNum={0} and tbWorkDeed.DWorkPhaseNum={1}
order by tbWorkDeed.ItemNum";

            // Only the join nesting differs for Access. The columns and the correlated subquery
            // are unchanged.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                strSql =
@"select tbWorkDeed.DeedNum,tbWorkDeed.UserNum,tbWorkDeed.OpNum,tbWorkDeed.DWorkPhaseNum,tbWorkDeed.ItemNum,tbWorkDeed.RegDate,tbWorkDeed.EDate,
tbWorkDeed.TakeonPart,tbWorkDeed.SpecialtyName,tbWorkDeed.FinishThing,tbWorkDeed.AwardThing,tbWorkDeed.Authenticator,tbWorkDeed.LinkPhone,tbUserInfo.UserName,
tbDesignWorkPhaseDic.DWorkPhaseName, (select itemname from tbOpItemManage where id=tbWorkDeed.ItemNum) as itemname
FROM ((tbWorkDeed
left join tbUserInfo           on tbUserInfo.UserNum        = tbWorkDeed.UserNum)
left join tbDesignWorkPhaseDic on tbDesignWorkPhaseDic.DWorkPhaseNum = tbWorkDeed.DWorkPhaseNum )
WHERE tbWorkDeed.OpNum={0} and tbWorkDeed.DWorkPhaseNum={1}
order by tbWorkDeed.ItemNum";
            }
            // The placeholders are filled with parameter names, not values. The text becomes
            // "WHERE tbWorkDeed.OpNum=@OpNum and tbWorkDeed.DWorkPhaseNum=@DWorkPhaseNum", and the
            // real values still travel as the parameters passed below.
            strSql = string.Format(strSql, "@OpNum", "@DWorkPhaseNum");
            // As in ReadBargainMoneyInfoDetailData, this only lets a connection failure return
            // early. ExcuteSql initialises and closes the connection itself.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                    return null;
            return ExcuteSql(strSql, new IDataParameter[] { new SqlParameter("@OpNum", strOpNum), new SqlParameter("@DWorkPhaseNum", strDWorkPhaseNum) }, out strErrMsg);
        }
        //工程编号和工程名称来查询工程机构信息数据
        public DataTable ReadOpInfoDetailData(string strOpCode,string strOpName, out string strErrMsg)
        {
            // Returns the tbOpInfoDetail rows of every project whose OpCode and OpName both match,
            // with the phase name and the project's Bdate, edate, BUILDAREA and percent. percent
            // is bracketed because it is a reserved word in SQL Server and Access.
            strErrMsg = "";
            string strSql =
                @"select tbOpInfoDetail.*,tbDesignWorkPhaseDic.DWorkPhaseName,tbop.Bdate,tbop.edate,tbop.BUILDAREA,tbop.[percent] from tbOpInfoDetail left join tbDesignWorkPhaseDic on tbDesignWorkPhaseDic.DWorkPhaseNum=tbOpInfoDetail.DWorkPhaseNum left join tbop                 on tbop.OpNum                        =tbOpInfoDetail.OpNum where tbOpInfoDetail.OpNum in(select OpNum from tbOp where OpCode=@OpCode and OpName=@OpName)";
            // A null code or name becomes an empty string, so the parameter always has a value.
            // The query then matches only projects whose stored value is empty.
            IDataParameter[] pars = new IDataParameter[] {
                new SqlParameter("@OpCode", strOpCode ?? ""),
                new SqlParameter("@OpName", strOpName ?? "") };

            // Under Access only OpCode is checked and the parameter array is rebuilt with a single
            // entry, so strOpName is ignored. With code "A1" and name "B", SQL Server returns
            // details of projects with both values, while Access returns those of every project
            // coded "A1".
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                strSql =
                    @"select tbOpInfoDetail.*,tbDesignWorkPhaseDic.DWorkPhaseName,tbop.Bdate,tbop.edate,tbop.BUILDAREA,tbop.[percent] from ((tbOpInfoDetail left join tbDesignWorkPhaseDic on tbDesignWorkPhaseDic.DWorkPhaseNum=tbOpInfoDetail.DWorkPhaseNum) left join tbop                 on tbop.OpNum                        =tbOpInfoDetail.OpNum) where tbOpInfoDetail.OpNum in(select OpNum from tbOp where OpCode=@OpCode)";
                pars = new IDataParameter[] { new SqlParameter("@OpCode", strOpCode ?? "") };
            }

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            DataSet resultDs = ExcuteSql(strSql, pars, out strErrMsg);
            if (resultDs != null)
            {
                // Every column of tbOpInfoDetail comes first, through tbOpInfoDetail.*, followed
                // by the five joined columns.
                return resultDs.Tables[0];
            }
            else
                return null;
        }

        //根据工程编号更改选中状态
        public void SetOpSelected(string strOpCode, out string strErrMsg)
        {
            // Marks every tbOp row with this OpCode as selected, which moves it to the top of
            // ReadProjectInfoDataTable. The changed-row count is discarded, so a code that matches
            // nothing goes unreported. Only strErrMsg signals a database error.
            string strSql = @"update tbOp set IsSelect =1 where OpCode=@OpCode";
            ExcuteNoQ(strSql, new SqlParameter[] { new SqlParameter("@OpCode", strOpCode) }, out strErrMsg);
        }

        public void SetOpSelected2(string strOpCode, out string strErrMsg)
        {
            // Same as SetOpSelected, but for the copy table that ReadProjectInfoDataTable2 lists.
            string strSql = @"update tbOpCopy set IsSelect =1 where OpCode=@OpCode";
            ExcuteNoQ(strSql, new SqlParameter[] { new SqlParameter("@OpCode", strOpCode) }, out strErrMsg);
        }

        public void SetUserSelected(string strUserNum, out string strErrMsg)
        {
            // Sets the flag that ReadAptitudeUserInfoDataSet and ReadAllAptitudeUserInfoDataSet
            // return as their first column.
            string strSql = @"update tbUserInfo set IsSelect =1 where UserNum=@UserNum";
            SqlParameter[] pars = new SqlParameter[] { new SqlParameter("@UserNum", strUserNum) };
            ExcuteNoQ(strSql, pars, out strErrMsg);
        }
        public void SetCorpCertSelected(string strCertNum, out string strErrMsg)
        {
            // Marks one certificate row by CertNum. As with the other setters, zero matched rows
            // is not reported.
            string strSql = @"update tbCorpCertInfo set IsSelect =1 where CertNum=@CertNum";
            ExcuteNoQ(strSql, new SqlParameter[] { new SqlParameter("@CertNum", strCertNum) }, out strErrMsg);
        }

        public void SetCorpSelected(string strFullCorpCode, out string strErrMsg)
        {
            // Unlike the other setters, this one sets IsBackUp rather than IsSelect on the
            // matching corporation row.
            string strSql = @"update tbCorpBasicInfo set IsBackUp =1 where FullCorpCode=@FullCorpCode";
            ExcuteNoQ(strSql, new SqlParameter[] { new SqlParameter("@FullCorpCode", strFullCorpCode) }, out strErrMsg);
        }


        /// <summary>
        /// 按资质要求来读取人员数据
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet ReadAptitudeUserInfoDataSet(out string strErrMsg)
        {
            // Selects the users who qualify. A user is included if IsTechUser=1, or if both of
            // these hold: WorkThingNum is one of three listed codes and the current engagement
            // covers today; and one of three further conditions holds. Those are: at least 10
            // years since NOWSPECIALITYBDATE with the title substring equal to '3'; a tbregthing
            // entry whose type substring is '1'; or a title substring in ('1','2'). Everyone must
            // also have a birthday that makes them at most 60 by year, and a WorkThingNum outside
            // the three excluded codes.
            strErrMsg = "";
            BelralinCommand cmd = null;
            BelralinDataAdapter da = null;
            DataSet resultDs = null;
            //未指定专如还显示该专业,已指定专业则只显示指定的：FZSpecialtyName
            string strSQL =
                @"select tbUserInfo.IsSelect,tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.SEX,tbUserInfo.NATIONNUM,tbUserInfo.BIRTHDAY,tbUserInfo.NOWSPECIALITYBDATE,tbUserInfo.NATIVEPLACE,tbUserInfo.IDTYPENUM,tbUserInfo.IDCARD,tbUserInfo.FINISHSCHOOL,tbUserInfo.EDULEVELNUM,tbUserInfo.DEGREE,tbUserInfo.LEARNSPECIALITY,tbUserInfo.SPECIALITYNAME,TBWORKTHINGDIC.WORKTHINGNAME,tbUserInfo.HPhone,tbFZSpecialtyDic1.SpecialtyName as FZSpecialtyName1,tbFZSpecialtyDic2.SpecialtyName as FZSpecialtyName2,tbFZSpecialtyDic3.SpecialtyName as FZSpecialtyName3
from tbUserInfo tbUserInfo
left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum = tbTechTitleDic.TechTitleNum left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum      = tbDutyDic.DutyNum
left join TBWORKTHINGDIC TBWORKTHINGDIC on tbUserInfo.WORKTHINGNUM = TBWORKTHINGDIC.WORKTHINGNUM left join tbdepart       tbdepart       on tbUserInfo.departnum    = tbdepart.departnum  
left join  tbFZSpecialtyDic       tbFZSpecialtyDic1       on tbUserInfo.FZSpecialty1       = tbFZSpecialtyDic1.SpecialtyNum left join  tbFZSpecialtyDic       tbFZSpecialtyDic2       on tbUserInfo.FZSpecialty2       = tbFZSpecialtyDic2.SpecialtyNum left join  tbFZSpecialtyDic       tbFZSpecialtyDic3       on tbUserInfo.FZSpecialty3       = tbFZSpecialtyDic3.SpecialtyNum 
where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' AND
(tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')) and ((({1}-tbUserInfo.NOWSPECIALITYBDATE>=10) and substring(tbUserInfo.techtitlenum,3,3)='3') or (tbUserInfo.UserNum in (select UserNum from tbregthing where substring(REGENGINEERTYPENUM,3,3)='1')) or substring(tbUserInfo.TechtitleNum,3,3) in ('1','2')))) and (tbUserInfo.birthday is not null and ({1}-year(tbUserInfo.birthday))<=60) and tbUserInfo.WorkThingNum not in ('006','007','008')";

            // The SQLite text is the same filter with substr in place of substring, and
            // strftime('%Y', birthday) in place of year(birthday).
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSQL =
                @"select tbUserInfo.IsSelect,tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.SEX,tbUserInfo.NATIONNUM,tbUserInfo.BIRTHDAY,tbUserInfo.NOWSPECIALITYBDATE,tbUserInfo.NATIVEPLACE,tbUserInfo.IDTYPENUM,tbUserInfo.IDCARD,tbUserInfo.FINISHSCHOOL,tbUserInfo.EDULEVELNUM,tbUserInfo.DEGREE,tbUserInfo.LEARNSPECIALITY,tbUserInfo.SPECIALITYNAME,TBWORKTHINGDIC.WORKTHINGNAME,tbUserInfo.HPhone,tbFZSpecialtyDic1.SpecialtyName as FZSpecialtyName1,tbFZSpecialtyDic2.SpecialtyName as FZSpecialtyName2,tbFZSpecialtyDic3.SpecialtyName as FZSpecialtyName3 
from tbUserInfo tbUserInfo 
left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum = tbTechTitleDic.TechTitleNum left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum      = tbDutyDic.DutyNum
left join TBWORKTHINGDIC TBWORKTHINGDIC on tbUserInfo.WORKTHINGNUM = TBWORKTHINGDIC.WORKTHINGNUM left join tbdepart       tbdepart       on tbUserInfo.departnum    = tbdepart.departnum  
left join  tbFZSpecialtyDic       tbFZSpecialtyDic1       on tbUserInfo.FZSpecialty1       = tbFZSpecialtyDic1.SpecialtyNum left join  tbFZSpecialtyDic       tbFZSpecialtyDic2       on tbUserInfo.FZSpecialty2       = tbFZSpecialtyDic2.SpecialtyNum left join  tbFZSpecialtyDic       tbFZSpecialtyDic3       on tbUserInfo.FZSpecialty3       = tbFZSpecialtyDic3.SpecialtyNum 
where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' AND
(tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')) and ((({1}-tbUserInfo.NOWSPECIALITYBDATE>=10) and substr(tbUserInfo.techtitlenum,3,3)='3') or (tbUserInfo.UserNum in (select UserNum from tbregthing where substr(REGENGINEERTYPENUM,3,3)='1')) or substr(tbUserInfo.TechtitleNum,3,3) in ('1','2')))) and (tbUserInfo.birthday is not null and ({1}-strftime('%Y',tbUserInfo.birthday))<=60) and tbUserInfo.WorkThingNum not in ('006','007','008')";
            }


            // {0} is today as a quoted yyyy-MM-dd string, compared with the engagement start and
            // end dates. {1} is the current year as a bare number, subtracted from
            // NOWSPECIALITYBDATE and from the birth year. With current year Y, a person born in
            // year Y-61 gives 61, which is over 60, so that person is excluded.
            strSQL = string.Format(strSQL, (DateTime.Now).ToString("yyyy-MM-dd"), DateTime.Now.Year);
            // For these two FullCorpCode prefixes the text is replaced after formatting, so the
            // replacement needs no placeholders. It is used whatever the DataType. It drops the
            // date, age and title tests. It keeps every user outside the three excluded
            // WorkThingNum codes who has no tbRegThing entry of the listed types. Its column order
            // also differs, and it has no HPhone column.
            if (m_UserInfo.FullCorpCode.Substring(0,2) == "05" || m_UserInfo.FullCorpCode.Substring(0, 2) == "16")
            {//这两个单位的注册师资格认定方法与别的单位不同，单独特殊处理
                strSQL =
                @"select tbUserInfo.IsSelect,tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.SEX,tbUserInfo.NATIONNUM,tbUserInfo.BIRTHDAY,tbUserInfo.NATIVEPLACE,tbUserInfo.IDTYPENUM,tbUserInfo.IDCARD,tbUserInfo.FINISHSCHOOL,tbUserInfo.EDULEVELNUM,tbUserInfo.DEGREE,tbUserInfo.LEARNSPECIALITY,tbUserInfo.SPECIALITYNAME,tbUserInfo.NOWSPECIALITYBDATE,TBWORKTHINGDIC.WORKTHINGNAME,tbFZSpecialtyDic1.SpecialtyName as FZSpecialtyName1,tbFZSpecialtyDic2.SpecialtyName as FZSpecialtyName2,tbFZSpecialtyDic3.SpecialtyName as FZSpecialtyName3 
from tbUserInfo tbUserInfo left join TBWORKTHINGDIC TBWORKTHINGDIC on tbUserInfo.WORKTHINGNUM = TBWORKTHINGDIC.WORKTHINGNUM 
left join  tbFZSpecialtyDic       tbFZSpecialtyDic1       on tbUserInfo.FZSpecialty1       = tbFZSpecialtyDic1.SpecialtyNum left join  tbFZSpecialtyDic       tbFZSpecialtyDic2       on tbUserInfo.FZSpecialty2       = tbFZSpecialtyDic2.SpecialtyNum left join  tbFZSpecialtyDic       tbFZSpecialtyDic3       on tbUserInfo.FZSpecialty3       = tbFZSpecialtyDic3.SpecialtyNum
 where tbUserInfo.WorkThingNum not in ('006','007','008') and tbUserInfo.UserNum not in (select UserNum from tbRegThing where RegEngineerTypeNum in ('011','021','012','022','030','061','520','521','522','523','524'))";
            }
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                cmd=m_UserInfo.CreateCommand();
                resultDs = new DataSet();
                da = m_UserInfo.CreateDataAdapter(cmd);
                da.SelectCommand.CommandText = strSQL;
                // The table is named "tbUserInfo1". The unfiltered reader below uses the same
                // name, so callers can read either result the same way.
                m_UserInfo.DataAdapterFill(da, resultDs, "tbUserInfo1");
                return resultDs;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (resultDs != null) resultDs.Dispose();
                if (cmd != null) cmd.Dispose();
                cmd = null;
                resultDs = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }


        

        /// <summary>
        /// 获取全院所有人员信息
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet ReadAllAptitudeUserInfoDataSet(out string strErrMsg)
        {
            // Returns every tbUserInfo row, with no WHERE clause at all, so the excluded work
            // codes are included too. The columns match the special-case query of
            // ReadAptitudeUserInfoDataSet, including the three specialty names taken from one
            // dictionary under three aliases.
            strErrMsg = "";
            BelralinCommand cmd = null;
            BelralinDataAdapter da = null;
            DataSet resultDs = null;
            string strSQL =
                @"select tbUserInfo.IsSelect,tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.SEX,tbUserInfo.NATIONNUM,tbUserInfo.BIRTHDAY,tbUserInfo.NATIVEPLACE,tbUserInfo.IDTYPENUM,tbUserInfo.IDCARD,tbUserInfo.FINISHSCHOOL,tbUserInfo.EDULEVELNUM,tbUserInfo.DEGREE,tbUserInfo.LEARNSPECIALITY,tbUserInfo.SPECIALITYNAME,tbUserInfo.NOWSPECIALITYBDATE,TBWORKTHINGDIC.WORKTHINGNAME,tbFZSpecialtyDic1.SpecialtyName as FZSpecialtyName1,tbFZSpecialtyDic2.SpecialtyName as FZSpecialtyName2,tbFZSpecialtyDic3.SpecialtyName as FZSpecialtyName3 
from tbUserInfo tbUserInfo left join TBWORKTHINGDIC TBWORKTHINGDIC on tbUserInfo.WORKTHINGNUM = TBWORKTHINGDIC.WORKTHINGNUM 
left join  tbFZSpecialtyDic       tbFZSpecialtyDic1       on tbUserInfo.FZSpecialty1       = tbFZSpecialtyDic1.SpecialtyNum left join  tbFZSpecialtyDic       tbFZSpecialtyDic2       on tbUserInfo.FZSpecialty2       = tbFZSpecialtyDic2.SpecialtyNum left join  tbFZSpecialtyDic       tbFZSpecialtyDic3       on tbUserInfo.FZSpecialty3       = tbFZSpecialtyDic3.SpecialtyNum ";

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                resultDs = new DataSet();
                da = m_UserInfo.CreateDataAdapter(cmd);
                da.SelectCommand.CommandText = strSQL;
                // The fill writes into table "tbUserInfo1", so callers reading
                // Tables["tbUserInfo1"] see the same shape as from ReadAptitudeUserInfoDataSet.
                m_UserInfo.DataAdapterFill(da, resultDs, "tbUserInfo1");
                return resultDs;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (resultDs != null) resultDs.Dispose();
                if (cmd != null) cmd.Dispose();
                cmd = null;
                resultDs = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }


        //导出EXCEL列
        public DataSet GetExcel(out string strErrMsg)
        {
            // Returns every column and row of tbBargain, unsorted, as a DataSet whose only table
            // is "table".
            string strSql = @"select * from tbBargain ";

            return ExcuteSql(strSql, null, out strErrMsg);

        }



        public DataSet GetAllOp(string Filter, out string strErrMsg)
        {
            // Filter follows "where 1=1", so an empty filter returns every project and a non-empty
            // one must begin with "and".
            string strSql = @"select * from tbOp where 1=1 {0} ";

            strSql = string.Format(strSql, Filter);

            return ExcuteSql(strSql, null, out strErrMsg);

        }

        //取到工程转供图工程编号
        public DataTable GetOpCode(string Filter, out string strErrMsg)
        {
            // Grouping on all three selected columns gives one row per distinct (OpCode,
            // BargainNum, OpName) combination. Two tbOp rows that share these values but differ
            // elsewhere come back as a single row.
            string strSql = @"select  OpCode,BargainNum,OpName from tbOp where 1=1 {0} Group by OpCode,BargainNum,OpName";

            strSql = string.Format(strSql, Filter);

            DataSet resultDs = ExcuteSql(strSql, null, out strErrMsg);

            if (resultDs == null)
            {
                return null;
            }
            else
                return resultDs.Tables[0];
        }

        //取到签发转出图的详细出图记录
        public DataTable GetDetails(string Filter, out string strErrMsg)
        {
            // Starts from tbOp and left joins the details, so a project with no detail rows still
            // yields one row, with every tbDetail column null. Only detail columns and the phase
            // name are returned, yet Filter may test tbOp columns through the tbOp alias.
            string strSql = @" select tbDetail.*,tbDesignWorkPhaseDic.DWorkPhaseName 
 from tbOp tbOp
 left join tbOpInfoDetail  tbDetail on tbDetail.OpNum=tbOp.OpNum left join tbDesignWorkPhaseDic on tbDetail.DWorkPhaseNum=tbDesignWorkPhaseDic.DWorkPhaseNum
where 1=1 {0}";

            strSql = string.Format(strSql, Filter);

            // Returns null on failure. Otherwise it returns the first table of the result, which
            // holds one row per project and detail pair that passes the filter.
            DataSet resultDs = ExcuteSql(strSql, null, out strErrMsg);

            if (resultDs == null)
            {
                return null;
            }
            else
                return resultDs.Tables[0];
        }
    }
}
