/*
 * Reads and writes project copy rows (TBOPCOPY/tbOpCopy), their phase rows (tbOpInfoDetailCopy),
 * contracts, custom project rows (read from tbCustomProject, written to tbAptitudeProject) and the
 * lookup dictionaries behind them. Every database step goes through one UserInfo helper, which
 * supplies the connection, commands, adapters, parameters, transactions and the DidscDS cache of
 * dictionary tables. Each public method opens the connection, runs its statements, closes the
 * connection in a finally block, and reports failure through strErrMsg while returning false or
 * null. SQL text changes with m_UserInfo.DataType: Access gets parenthesised joins, and SQLite
 * gets SubStr and limit. Write methods build their column lists from the DataRow or DataTable they
 * receive, skip joined display columns, and bind values as parameters named after the upper-cased
 * column names.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Epdm.OperationLogic
{
    public class ProjectCopyInfoClass
    {
        /// <summary>
        /// Shared by every method of this class. Each method calls InitConnection before
        /// CreateCommand and returns early with the helper's message when that call fails. DidscDS
        /// on this object caches dictionary tables, so later lookups can read them without querying
        /// again.
        /// </summary>
        private UserInfo m_UserInfo = null;

        public ProjectCopyInfoClass()
        {
            // Only the helper is obtained here. No connection is opened until a method calls
            // InitConnection, and each method closes it again before returning.
            m_UserInfo = UserInfo.CreateInstance();
        }

        // 转义SQL字符串常量中的单引号
        private static string SqlText(object value)
        {
            // Doubles every single quote so the value can sit inside '...' literals, both in SQL
            // text and in DataTable.Select filter expressions. For example, a'b becomes a''b. A
            // null gives an empty string. DBNull.Value also ends up empty because its ToString is
            // empty, so a missing value is compared against ''.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        // 读字典数据
        public bool ReadProjectInfoDiscDataSet(out string strErrMsg)
        {
            // Fills each dictionary table into m_UserInfo.DidscDS only if that table is not
            // already there, then returns true. On a second call the tables are already cached, so
            // no queries run and rows added to the database later are not seen. If a query throws,
            // the tables filled so far stay cached and false is returned with the exception
            // message.
            strErrMsg = "";
            BelralinCommand dCommand = null;
            BelralinDataAdapter dDataAdapter = null;
            // Each entry is both the DataSet table name and a switch key below. A new name needs a
            // matching case; without one, the reused adapter would run whatever command text it
            // held from the previous iteration. The array order is the order in which tables are
            // loaded.
            string[] arrTable = { "TBSTATEDIC",  //省份/州
                                  "TBCITYDIC",   //地市
                                  "TBPRJGROUPDIC",   //项目所属专业
                                  "TBPROJECTLEVEL",//工程等级
                                  "tbOpTypeDic",   //建设项目类型
                                  "tbTradeTypeBoundDic",   //行业字典
                                  "TBDEPART",      //部门
                                  "TBUSERINFO",    //人员
                                  "TBDESIGNWORKPHASEDIC"   //设计阶段
                                };

            // The connection is opened before the try. If opening fails, the method returns false
            // with InitConnection's message and the finally block does not run. Once the
            // connection is open, the finally always closes it.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                dCommand = m_UserInfo.CreateCommand();
                // One adapter serves all tables. Only its SelectCommand text changes on each pass
                // of the loop.
                dDataAdapter = m_UserInfo.CreateDataAdapter(dCommand);
                foreach (string strTable in arrTable)
                {
                    // This check is the cache test. DataTableCollection name lookups ignore case
                    // when a single table matches. Because of that, the batch import's checks for
                    // tbStateDic and tbCityDic find tables loaded here under upper-case names, and
                    // the reverse also holds.
                    if (!m_UserInfo.DidscDS.Tables.Contains(strTable))
                    {
                        //读表记录
                        switch (strTable)
                        {
                            case "TBSTATEDIC":       // 读省份字典
                                // Dictionaries with an ORDER BY come back sorted by their number
                                // column. Those without one come back in whatever order the
                                // database returns.
                                dDataAdapter.SelectCommand.CommandText = "SELECT * FROM TBSTATEDIC ORDER BY xzqdm";
                                break;
                            case "TBCITYDIC":      // 读地市字典
                                dDataAdapter.SelectCommand.CommandText = "SELECT * FROM TBCITYDIC ORDER BY CITYNUM";
                                break;
                            case "TBPRJGROUPDIC":      // 读项目所属专业字典
                                dDataAdapter.SelectCommand.CommandText = "SELECT * FROM TBPRJGROUPDIC";
                                break;
                            case "TBPROJECTLEVEL":      // 读工程等级字典
                                dDataAdapter.SelectCommand.CommandText = "SELECT * FROM TBPROJECTLEVEL";
                                break;
                            case "tbOpTypeDic":      // 读建设项目类型
                                dDataAdapter.SelectCommand.CommandText = "SELECT * FROM tbOpTypeDic ORDER BY OpTypeNum";
                                break;
                            case "tbTradeTypeBoundDic":      // 读取行业字典
                                dDataAdapter.SelectCommand.CommandText = "SELECT * FROM tbTradeTypeBoundDic ORDER BY TRADETYPENUM";
                                break;
                            case "TBDEPART":      // 读部门
                                dDataAdapter.SelectCommand.CommandText = "SELECT * FROM TBDEPART ORDER BY PREDEPARTNUM,SORTNUM";
                                break;
                            case "TBUSERINFO":      // 读人员
                                dDataAdapter.SelectCommand.CommandText = "SELECT * FROM TBUSERINFO ORDER BY DEPARTNUM,USERNUM";
                                break;

                            case "TBDESIGNWORKPHASEDIC":      // 读设计阶段字典
                                dDataAdapter.SelectCommand.CommandText = "SELECT * FROM TBDESIGNWORKPHASEDIC order by DWorkPhaseNum";
                                break;
                        }
                        // The table name passed here is the name the Contains check looks for on
                        // later calls, which is what lets a table be loaded once and then reused.
                        this.m_UserInfo.DataAdapterFill(dDataAdapter, this.m_UserInfo.DidscDS, strTable);
                    }
                }

                return true;
            }
            catch (Exception exp)
            {
                strErrMsg = exp.Message;
                return false;
            }
            finally
            {
                // Cleanup runs after success and failure alike. The command is disposed, the
                // adapter is released through the helper, and the connection is closed last.
                if (dCommand != null) dCommand.Dispose(); dCommand = null;
                this.m_UserInfo.CloseDbDataAdapter(dDataAdapter); dDataAdapter = null;
                this.m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 读列表信息(某些专业还需要进行数据过滤，DoubleClickProject)
        /// </summary>
        /// <param name="strFilter"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataTable ReadProjectInfoDataTable(string strFilter, out string strErrMsg)
        {
            // Returns one row per project copy, joined with user names, contract, type, group,
            // state and city names, with the newest CrDate first. On failure it returns null and
            // fills strErrMsg.
            strErrMsg = "";
            BelralinCommand dCommand = null;
            BelralinDataAdapter dDataAdapter = null;
            DataTable dDataTable = null;
            // OpSize is returned three ways: whole, as OpSize1 (characters 1 to 60) and as OpSize2
            // (characters 61 onward, up to 3000). BatchSaveProjectInfo rebuilds OpSize from these
            // two halves. DISTINCT collapses rows repeated by the joins. {0} follows WHERE (1=1),
            // so strFilter must be empty or begin with a connector such as " and ...".
            string strSql = @" SELECT distinct TBOPCOPY.BARGAINNUM,  TBOPCOPY.OPCODE, TBOPCOPY.OPNAME, TBOPCOPY.OPTYPENUM, TBOPCOPY.OPSIZE,SubString(TBOPCOPY.OPSIZE,1,60) as OpSize1,SubString(TBOPCOPY.OPSIZE,61,3000) as OpSize2,TBOPCOPY.SETDOC, TBOPCOPY.OPWORKNUM, TBOPCOPY.OPMEMO, TBOPCOPY.USERNUM,TBOPCOPY.TradeBoundNum, TBOPCOPY.COMDATE, TBOPCOPY.CRDATE, TBOPCOPY.MEMO,TBOPCOPY.PRIUSERNUM, TBBARGAIN.BARGAINNAME, TBOPCOPY.PROLEVELNAME, TBOPTYPEDIC.OPTYPENAME, TBUSERINFO1.USERNAME, TBUSERINFO2.USERNAME PRIUSERNAME, TBOPCOPY.ISCHILDOP,TBOPCOPY.DEPARTNAME,TBOPCOPY.ARMYINNEROP,TBOPCOPY.PrjGroupID, TBOPCOPY.ProvinceNum, TBOPCOPY.CityNum, tbStateDic.StateName,tbCityDic.CityName, TBOPCOPY.ISSELECT,TBOPCOPY.IsBackUp,TBOPCOPY.JOBALWAYSTIME,TBOPCOPY.BUILDADDRESS,TBOPCOPY.BARGAINCODE,TBBARGAIN.PROJECTPLACENUM,tbPrjGroupDic.Name as PrjGroupName"
                              + " FROM TBOPCOPY TBOPCOPY "
                              + " LEFT JOIN TBUSERINFO    TBUSERINFO1   ON  TBOPCOPY.USERNUM     = TBUSERINFO1.USERNUM "
                              + " LEFT JOIN TBUSERINFO    TBUSERINFO2   ON  TBOPCOPY.PRIUSERNUM  = TBUSERINFO2.USERNUM "
                              + " LEFT JOIN TBBARGAIN     TBBARGAIN     ON  TBOPCOPY.BARGAINNUM  = TBBARGAIN.BARGAINNUM "
                              + " LEFT JOIN TBOPTYPEDIC   TBOPTYPEDIC   ON  TBOPCOPY.OPTYPENUM   = TBOPTYPEDIC.OPTYPENUM "
                              + " left join tbPrjGroupDic tbPrjGroupDic on  tbPrjGroupDic.ID = TBOPCOPY.PrjGroupID "
                              + " left join tbStateDic tbStateDic on  TBOPCOPY.ProvinceNum = tbStateDic.StateNum "
                              + " left join tbCityDic tbCityDic on  TBOPCOPY.CityNum = tbCityDic.CityNum "
                              + " WHERE (1=1) {0} order by TBOPCOPY.CrDate desc";
            // The SQLite text differs only in using SubStr instead of SubString, so any column
            // change must be made to both copies. All other DataType values, Access included, use
            // the first text.
            if (this.m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSql = @" SELECT distinct TBOPCOPY.BARGAINNUM,  TBOPCOPY.OPCODE, TBOPCOPY.OPNAME, TBOPCOPY.OPTYPENUM, TBOPCOPY.OPSIZE,SubStr(TBOPCOPY.OPSIZE,1,60) as OpSize1,SubStr(TBOPCOPY.OPSIZE,61,3000) as OpSize2,TBOPCOPY.SETDOC, TBOPCOPY.OPWORKNUM, TBOPCOPY.OPMEMO, TBOPCOPY.USERNUM,TBOPCOPY.TradeBoundNum, TBOPCOPY.COMDATE, TBOPCOPY.CRDATE, TBOPCOPY.MEMO,TBOPCOPY.PRIUSERNUM, TBBARGAIN.BARGAINNAME, TBOPCOPY.PROLEVELNAME, TBOPTYPEDIC.OPTYPENAME, TBUSERINFO1.USERNAME, TBUSERINFO2.USERNAME PRIUSERNAME, TBOPCOPY.ISCHILDOP,TBOPCOPY.DEPARTNAME,TBOPCOPY.ARMYINNEROP,TBOPCOPY.PrjGroupID, TBOPCOPY.ProvinceNum, TBOPCOPY.CityNum, tbStateDic.StateName,tbCityDic.CityName, TBOPCOPY.ISSELECT,TBOPCOPY.IsBackUp,TBOPCOPY.JOBALWAYSTIME,TBOPCOPY.BUILDADDRESS,TBOPCOPY.BARGAINCODE,TBBARGAIN.PROJECTPLACENUM,tbPrjGroupDic.Name as PrjGroupName"
                            + " FROM TBOPCOPY TBOPCOPY "
                            + " LEFT JOIN TBUSERINFO    TBUSERINFO1   ON  TBOPCOPY.USERNUM     = TBUSERINFO1.USERNUM "
                            + " LEFT JOIN TBUSERINFO    TBUSERINFO2   ON  TBOPCOPY.PRIUSERNUM  = TBUSERINFO2.USERNUM "
                            + " LEFT JOIN TBBARGAIN     TBBARGAIN     ON  TBOPCOPY.BARGAINNUM  = TBBARGAIN.BARGAINNUM "
                            + " LEFT JOIN TBOPTYPEDIC   TBOPTYPEDIC   ON  TBOPCOPY.OPTYPENUM   = TBOPTYPEDIC.OPTYPENUM "
                            + " left join tbPrjGroupDic tbPrjGroupDic on  tbPrjGroupDic.ID = TBOPCOPY.PrjGroupID "
                            + " left join tbStateDic tbStateDic on  TBOPCOPY.ProvinceNum = tbStateDic.StateNum "
                            + " left join tbCityDic tbCityDic on  TBOPCOPY.CityNum = tbCityDic.CityNum "
                            + " WHERE (1=1) {0} order by TBOPCOPY.CrDate desc";
            }
            // strFilter is inserted exactly as given, with no quote doubling. The caller therefore
            // builds and escapes its own conditions before passing them in.
            strSql = string.Format(strSql, strFilter);
            if (!this.m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                dCommand = this.m_UserInfo.CreateCommand();
                dDataTable = new DataTable();
                dDataAdapter = this.m_UserInfo.CreateDataAdapter(dCommand);
                dDataAdapter.SelectCommand.CommandText = strSql;
                // The table starts empty, and its columns come from the query's select list,
                // aliases included (for example PRIUSERNAME and PrjGroupName).
                this.m_UserInfo.DataAdapterFill(dDataAdapter, dDataTable);
                return dDataTable;
            }
            catch (Exception exp)
            {
                strErrMsg = exp.Message;
                return null;
            }
            finally
            {
                if (dDataTable != null) dDataTable.Dispose(); dDataTable = null;
                if (dCommand != null) dCommand.Dispose(); dCommand = null;
                dCommand = null; dDataTable = null;
                this.m_UserInfo.CloseDbDataAdapter(dDataAdapter);
                this.m_UserInfo.CloseConnection();
                dDataAdapter = null;
            }
        }

        // 读取客户设定的属性
        public DataTable ReadCustomProjectInfoDataTable(out string strErrMsg)
        {
            // Returns every tbCustomProject row with its type name and design phase name, newest
            // comDate first. It has a single SQL text for all database types.
            strErrMsg = "";
            BelralinCommand dCommand = null;
            BelralinDataAdapter dDataAdapter = null;
            DataTable dDataTable = null;
            // DEPARTNAME and BargainName are constant empty columns, so the result carries those
            // names. SaveCustomProjectInfo skips both of them, along with OpTypeName and
            // DworkPhaseName, when it writes a row back.
            string strSql = @" SELECT tbCustomProject.*,TBOPTYPEDIC.OPTYPENAME,TBDESIGNWORKPHASEDIC.DWorkPhaseName,'' as DEPARTNAME,'' as BargainName"
                                + " FROM tbCustomProject tbCustomProject "
                                + " LEFT JOIN TBOPTYPEDIC           ON  TBOPTYPEDIC.OPTYPENUM              = tbCustomProject.OPTYPENUM "
                                + " left join TBDESIGNWORKPHASEDIC  on  TBDESIGNWORKPHASEDIC.DWorkPhaseNum = tbCustomProject.DWorkPhaseNum "
                                + " order by tbCustomProject.comDate desc";
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                dCommand = this.m_UserInfo.CreateCommand();
                dDataTable = new DataTable();
                dDataAdapter = this.m_UserInfo.CreateDataAdapter(dCommand);
                dDataAdapter.SelectCommand.CommandText = strSql;
                this.m_UserInfo.DataAdapterFill(dDataAdapter, dDataTable);
                return dDataTable;
            }
            catch (Exception exp)
            {
                strErrMsg = exp.Message;
                return null;
            }
            finally
            {
                if (dDataTable != null) dDataTable.Dispose(); dDataTable = null;
                if (dCommand != null) dCommand.Dispose(); dCommand = null;
                dCommand = null; dDataTable = null;
                this.m_UserInfo.CloseDbDataAdapter(dDataAdapter);
                this.m_UserInfo.CloseConnection();
                dDataAdapter = null;
            }
        }

        /// <summary>
        /// 读项目详细列表信息
        /// </summary>
        /// <param name="strOpCode"></param>
        /// <param name="strOpName"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataTable ReadProjectDetailDataTable(string strOpCode, string strOpName, out string strErrMsg)
        {
            // A project is identified by its OpCode and OpName pair rather than by OpNum. An empty
            // strOpCode matches rows whose OpCode is null or empty, so projects without a code can
            // still be found by name.
            strErrMsg = "";
            BelralinCommand dCommand = null;
            BelralinDataAdapter dDataAdapter = null;
            DataTable dDataTable = null;
            string strFilter = "";
            // Here {0} is the whole WHERE condition, not an addition after (1=1) as in the list
            // query.
            string strSql = @"SELECT DISTINCT TBOPCOPY.UserNum, TBOPCOPY.OpCode, TBOPCOPY.TradeBoundNum, TBOPCOPY.OpName, TBOPCOPY.OpTypeNum, TBOPCOPY.OpSize, TBOPCOPY.Status, TBOPCOPY.SetDoc,TBOPCOPY.OpWorkNum, TBOPCOPY.ComDate, TBOPCOPY.OpMemo, TBOPCOPY.CrDate, TBOPCOPY.Memo, TBOPCOPY.JobAlwaysTime, TBOPCOPY.PriUserNum,  TBOPCOPY.ProLevelName, TBOPCOPY.IsChildOp, TBOPCOPY.DepartName, TBOPCOPY.ArmyInnerOp, TBOPCOPY.IsBackup, TBOPCOPY.ChargeManPhone, TBOPCOPY.BuildAddress, TBOPCOPY.IsSelect, TBOPCOPY.BARGAINCODE, TBOPCOPY.PrjGroupID, TBOPCOPY.ProvinceNum, TBOPCOPY.CityNum, tbOpTypeDic.OpTypeName,tbPrjGroupDic.Name as PrjGroupName,tbuserinfo1.UserName,tbuserinfo2.UserName as PriUserName,tbBargain.ProjectPlaceNum,tbBargain.BargainName"
                         + " FROM TBOPCOPY TBOPCOPY "
                         + " left join tbBargain         tbBargain         on tbBargain.BargainNum           = TBOPCOPY.BargainNum"
                         + " left join tbPrjGroupDic     tbPrjGroupDic     on tbPrjGroupDic.ID               = TBOPCOPY.PrjGroupID"
                         + " left join tbOpTypeDic tbOpTypeDic on tbOpTypeDic.OpTypeNum = TBOPCOPY.OpTypeNum "
                         + " left join tbuserinfo        tbuserinfo1       on tbuserinfo1.UserNum            = TBOPCOPY.UserNum "
                         + " left join tbuserinfo         tbuserinfo2      on tbuserinfo2.UserNum            = TBOPCOPY.PriUserNum"
                         + " WHERE {0}";
            // Access requires each extra join to be wrapped in parentheses, hence the opening
            // "(((((". The column list is identical to the text above, so edits must be made to
            // both.
            if (this.m_UserInfo.DataType == DatabaseType.Access)
            {
                strSql = @"SELECT DISTINCT TBOPCOPY.UserNum, TBOPCOPY.OpCode, TBOPCOPY.TradeBoundNum, TBOPCOPY.OpName, TBOPCOPY.OpTypeNum, TBOPCOPY.OpSize, TBOPCOPY.Status, TBOPCOPY.SetDoc, TBOPCOPY.OpWorkNum, TBOPCOPY.ComDate, TBOPCOPY.OpMemo, TBOPCOPY.CrDate, TBOPCOPY.Memo, TBOPCOPY.JobAlwaysTime, TBOPCOPY.PriUserNum,  TBOPCOPY.ProLevelName, TBOPCOPY.IsChildOp, TBOPCOPY.DepartName, TBOPCOPY.ArmyInnerOp, TBOPCOPY.IsBackup, TBOPCOPY.ChargeManPhone, TBOPCOPY.BuildAddress, TBOPCOPY.IsSelect, TBOPCOPY.BARGAINCODE, TBOPCOPY.PrjGroupID, TBOPCOPY.ProvinceNum, TBOPCOPY.CityNum, tbOpTypeDic.OpTypeName,tbPrjGroupDic.Name as PrjGroupName,tbuserinfo1.UserName,tbuserinfo2.UserName as PriUserName,tbBargain.ProjectPlaceNum,tbBargain.BargainName"
                             + " FROM (((((TBOPCOPY "
                             + " left join tbBargain         tbBargain         on tbBargain.BargainNum           = TBOPCOPY.BargainNum)"
                             + " left join tbPrjGroupDic     tbPrjGroupDic     on tbPrjGroupDic.ID               = TBOPCOPY.PrjGroupID)"
                             + " left join tbOpTypeDic tbOpTypeDic on tbOpTypeDic.OpTypeNum = TBOPCOPY.OpTypeNum) "
                             + " left join tbuserinfo        tbuserinfo1       on tbuserinfo1.UserNum            = TBOPCOPY.UserNum) "
                             + " left join tbuserinfo        tbuserinfo2       on tbuserinfo2.UserNum            = TBOPCOPY.PriUserNum)"
                             + " WHERE {0}";
            }
            // Worked example: code P01 and name a'b give TBOPCOPY.OpCode='P01' and
            // TBOPCOPY.OpName='a''b'. With an empty code, only the name is compared, together with
            // the null-or-empty code test.
            if (strOpCode == "")
                strFilter = string.Format("(TBOPCOPY.OpCode is null or TBOPCOPY.OpCode='') and TBOPCOPY.OpName='{0}'", SqlText(strOpName));
            else
                strFilter = string.Format("TBOPCOPY.OpCode='{0}' and TBOPCOPY.OpName='{1}'", SqlText(strOpCode), SqlText(strOpName));
            // The filter is formatted in after the dialect is chosen, so both SQL texts share the
            // same condition.
            strSql = string.Format(strSql, strFilter);
            if (!this.m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                dCommand = this.m_UserInfo.CreateCommand();
                dDataTable = new DataTable();
                dDataAdapter = this.m_UserInfo.CreateDataAdapter(dCommand);
                dDataAdapter.SelectCommand.CommandText = strSql;
                this.m_UserInfo.DataAdapterFill(dDataAdapter, dDataTable);
                return dDataTable;
            }
            catch (Exception exp)
            {
                strErrMsg = exp.Message;
                return null;
            }
            finally
            {
                if (dDataTable != null) dDataTable.Dispose(); dDataTable = null;
                if (dCommand != null) dCommand.Dispose(); dCommand = null;
                dCommand = null; dDataTable = null;
                this.m_UserInfo.CloseDbDataAdapter(dDataAdapter);
                this.m_UserInfo.CloseConnection();
                dDataAdapter = null;
            }
        }

        /// <summary>
        /// 读合同信息
        /// </summary>
        /// <param name="strFilter"></param>
        /// <param name="strOrder"></param>
        /// <param name="nPageSize"></param>
        /// <param name="nPageIndex">小于0:读取所有记录</param>
        /// <param name="nRecordSetCount"></param>
        /// <param name="nPageCount"></param>
        /// <returns></returns>
        public DataTable ReadBargainInfoDataTable(string strFilter, string strOrder, int nPageSize, ref int nPageIndex, ref int nRecordSetCount, ref int nPageCount, out string strErrMsg)
        {
            // Runs two statements over the same joins: a COUNT for the total, then the row query.
            // The row query fills only one page unless nPageIndex is negative. Both counters are
            // reset first, so a failure leaves the caller with 0 records and 0 pages.
            strErrMsg = "";
            nRecordSetCount = 0;
            nPageCount = 0;
            BelralinCommand dCommand = null;
            BelralinDataAdapter dDataAdapter = null;
            DataTable dDataTable = null;
            object objTemp = null;
            int nFirst = 0;
            // The count uses the same joins and filter as the page query, so the total matches the
            // rows that paging slices.
            string strSql = "SELECT count(tbBargain.BargainNum)"
                                + " FROM tbBargain tbBargain "
                                + " left join tbClientManage    tbClientManage    on tbClientManage.ID                 = tbBargain.KeHuID"
                                + " left join tbLinkManManage   tbLinkManManage   on tbLinkManManage.ID                = tbBargain.LinkManID"
                                + " left join tbProjectPlaceDic tbProjectPlaceDic on tbProjectPlaceDic.ProjectPlaceNum = tbBargain.ProjectPlaceNum"
                                + " left join tbBargainTypeDic  tbBargainTypeDic  on tbBargainTypeDic.BargainTypeNum   = tbBargain.BargainTypeNum"
                                + " WHERE (1=1) {0}";
            // {1} takes the ORDER BY text. Paging by position depends on that order, and an empty
            // strOrder falls back to the newest PutonDate first.
            string strSqlPage = "SELECT tbBargain.BargainNum,tbBargain.PROJECTPLACENUM,tbBargain.BARGAINCODE, tbBargain.BARGAINNAME, tbBargain.ProjectName, tbBargain.BARGAINAMOUNT, tbBargain.PUTONDATE, tbBargain.REGDATE,tbBargain.KeHuID,tbClientManage.Name as KehuName,tbLinkManManage.Name as LinkManName,tbLinkManManage.Phone as LinkManPhone,tbProjectPlaceDic.ProjectPlaceName,tbBargainTypeDic.BargainTypeName"
                            + " FROM tbBargain tbBargain "
                            + " left join tbClientManage    tbClientManage    on tbClientManage.ID                 = tbBargain.KeHuID"
                            + " left join tbLinkManManage   tbLinkManManage   on tbLinkManManage.ID                = tbBargain.LinkManID"
                            + " left join tbProjectPlaceDic tbProjectPlaceDic on tbProjectPlaceDic.ProjectPlaceNum = tbBargain.ProjectPlaceNum"
                            + " left join tbBargainTypeDic  tbBargainTypeDic  on tbBargainTypeDic.BargainTypeNum   = tbBargain.BargainTypeNum"
                            + " WHERE (1=1) {0} order by {1}";

            // The Access texts nest the four joins in parentheses. The counted and selected
            // columns are otherwise the same as above.
            if (this.m_UserInfo.DataType == DatabaseType.Access)
            {
                strSql = "SELECT count(tbBargain.BargainNum)"
                             + " FROM ((((tbBargain "
                             + " left join tbClientManage    tbClientManage    on tbClientManage.ID                 = tbBargain.KeHuID)"
                             + " left join tbLinkManManage   tbLinkManManage   on tbLinkManManage.ID                = tbBargain.LinkManID)"
                             + " left join tbProjectPlaceDic tbProjectPlaceDic on tbProjectPlaceDic.ProjectPlaceNum = tbBargain.ProjectPlaceNum)"
                             + " left join tbBargainTypeDic  tbBargainTypeDic  on tbBargainTypeDic.BargainTypeNum   = tbBargain.BargainTypeNum)"
                             + " WHERE (1=1) {0}";
                strSqlPage = "SELECT tbBargain.BargainNum,tbBargain.PROJECTPLACENUM,tbBargain.BARGAINCODE, tbBargain.BARGAINNAME, tbBargain.ProjectName, tbBargain.BARGAINAMOUNT, tbBargain.PUTONDATE, tbBargain.REGDATE,tbBargain.KeHuID,tbClientManage.Name as KehuName,tbLinkManManage.Name as LinkManName,tbLinkManManage.Phone as LinkManPhone,tbProjectPlaceDic.ProjectPlaceName,tbBargainTypeDic.BargainTypeName"
                                + " FROM ((((tbBargain "
                                + " left join tbClientManage    tbClientManage    on tbClientManage.ID                 = tbBargain.KeHuID)"
                                + " left join tbLinkManManage   tbLinkManManage   on tbLinkManManage.ID                = tbBargain.LinkManID)"
                                + " left join tbProjectPlaceDic tbProjectPlaceDic on tbProjectPlaceDic.ProjectPlaceNum = tbBargain.ProjectPlaceNum)"
                                + " left join tbBargainTypeDic  tbBargainTypeDic  on tbBargainTypeDic.BargainTypeNum   = tbBargain.BargainTypeNum)"
                                + " WHERE (1=1) {0} order by {1}";
            }

            if (strOrder == "") strOrder = "tbBargain.PutonDate desc";
            strSql = string.Format(strSql, strFilter);
            // strFilter is placed after (1=1) in both statements, so it must be empty or start
            // with " and ...". It is inserted exactly as given.
            strSqlPage = string.Format(strSqlPage, strFilter, strOrder);

            if (!this.m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                dCommand = this.m_UserInfo.CreateCommand();
                dCommand.CommandText = strSql;
                // ExecuteScalar returns the single count value, which is parsed from its text.
                objTemp = dCommand.ExecuteScalar();
                nRecordSetCount = int.Parse(objTemp.ToString());

                //页数
                nPageCount = nRecordSetCount / nPageSize;
                // Integer division rounds down, so a remainder adds one page. For example, 45
                // records with nPageSize 20 give 45/20 = 2, and since 2*20 = 40 < 45 the result is
                // 3 pages. An nPageSize of 0 throws in the division, and the catch turns that into
                // a null result.
                if (nPageCount * nPageSize < nRecordSetCount)
                    nPageCount = nPageCount + 1;


                //对当前页进行调整
                if (nPageIndex > nPageCount)
                    nPageIndex = nPageCount;
                else if (nPageIndex == 0)
                    nPageIndex = 1;


                // Before this point nPageIndex was clamped: a value past the last page becomes
                // nPageCount, 0 becomes 1, and negatives stay as they are. With 3 pages and index
                // 5, the index becomes 3 and nFirst = (3-1)*20 = 40. With 0 records the page count
                // is 0, so index 1 is clamped to 0 and returned to the caller as 0.
                nFirst = (nPageIndex - 1) * nPageSize;
                // A negative start comes either from index 0 on an empty result or from a negative
                // index. For example, index 0 with size 20 gives -20, which is raised to row 0.
                if (nFirst < 0)
                    nFirst = 0;

                //重新读数据（分页）
                dDataTable = new DataTable();
                dDataAdapter = this.m_UserInfo.CreateDataAdapter(dCommand);
                // The adapter is built on the command that ran the count and now gets the page
                // query. A negative nPageIndex skips paging and fills every matching row.
                // Otherwise DataAdapterFill receives nFirst as the start row and nPageSize as the
                // row count.
                dDataAdapter.SelectCommand.CommandText = strSqlPage;
                //如果当前记录是采用分页
                if (nPageIndex >= 0)
                    this.m_UserInfo.DataAdapterFill(dDataAdapter, dDataTable, nFirst, nPageSize);
                else
                    this.m_UserInfo.DataAdapterFill(dDataAdapter, dDataTable);

                return dDataTable;
            }
            catch (Exception exp)
            {
                strErrMsg = exp.Message;
                return null;
            }
            finally
            {
                if (dDataTable != null) dDataTable.Dispose(); dDataTable = null;
                if (dCommand != null) dCommand.Dispose(); dCommand = null;
                dCommand = null; dDataTable = null; objTemp = null;
                this.m_UserInfo.CloseDbDataAdapter(dDataAdapter);
                this.m_UserInfo.CloseConnection();
                dDataAdapter = null;
            }
        }

        // 读项目基本信息
        public DataTable ReadProjectInfoDetailData(string strID, out string strErrMsg)
        {
            // Returns the TBOPCOPY row whose OpNum equals strID, with contract, client, user,
            // group and type names joined in. The client comes through the contract's KeHuID.
            strErrMsg = "";
            DataTable m_dDataTable = null;
            BelralinCommand m_dCommand = null;
            BelralinDataAdapter m_dDataAdapter = null;
            BelralinDataReader m_dDataReader = null;
            string strSql = @"SELECT TBOPCOPY.*,tbBargain.BargainName,tbBargain.ProjectPlaceNum,tbBargain.KeHuID,tbClientManage.Name as KeHuName,tbuserinfo1.UserName,tbuserinfo2.UserName as PriUserName,tbPrjGroupDic.Name as PrjGroupName,tbOpTypeDic.opTypeName FROM TBOPCOPY TBOPCOPY "
                            + " left join tbBargain          tbBargain         on tbBargain.BargainNum           = TBOPCOPY.BargainNum"
                            + " left join tbClientManage    tbClientManage    on tbClientManage.ID              = tbBargain.KeHuID"
                            + " left join tbuserinfo        tbuserinfo1       on tbuserinfo1.UserNum            = TBOPCOPY.UserNum "
                            + " left join tbuserinfo        tbuserinfo2       on tbuserinfo2.UserNum            = TBOPCOPY.PriUserNum"
                            + " left join tbPrjGroupDic     tbPrjGroupDic     on tbPrjGroupDic.ID               = TBOPCOPY.PrjGroupID"
                            + " left join tbOpTypeDic tbOpTypeDic on tbOpTypeDic.opTypeNum = TBOPCOPY.OpTypeNum"
                            + " where TBOPCOPY.OpNum={0}";

            // The Access text nests the joins in parentheses and otherwise selects the same
            // columns.
            if (this.m_UserInfo.DataType == DatabaseType.Access)
            {
                strSql = "SELECT TBOPCOPY.*,tbBargain.BargainName,tbBargain.ProjectPlaceNum,tbBargain.KeHuID,tbClientManage.Name as KeHuName,tbuserinfo1.UserName,tbuserinfo2.UserName as PriUserName,tbPrjGroupDic.Name as PrjGroupName,tbOpTypeDic.opTypeName FROM (((((TBOPCOPY "
                            + " left join tbBargain          tbBargain         on tbBargain.BargainNum          = TBOPCOPY.BargainNum)"
                            + " left join tbClientManage    tbClientManage    on tbClientManage.ID              = tbBargain.KeHuID)"
                            + " left join tbuserinfo        tbuserinfo1       on tbuserinfo1.UserNum            = TBOPCOPY.UserNum) "
                            + " left join tbuserinfo        tbuserinfo2       on tbuserinfo2.UserNum            = TBOPCOPY.PriUserNum)"
                            + " left join tbPrjGroupDic     tbPrjGroupDic     on tbPrjGroupDic.ID               = TBOPCOPY.PrjGroupID)"
                            + " left join tbOpTypeDic tbOpTypeDic on tbOpTypeDic.OpTypeNum = TBOPCOPY.OpTypeNum)"
                            + " where TBOPCOPY.OpNum={0}";
            }
            long nID;
            // strID must parse as a long, and the parsed number, not the raw text, is formatted
            // into the SQL. For example, 12 gives OpNum=12. Text such as abc, or an empty string,
            // returns null with the invalid-number message before any connection is opened.
            if (!long.TryParse(strID, out nID))
            {
                strErrMsg = "项目编号无效！";
                return null;
            }
            strSql = string.Format(strSql, nID);

            if (!this.m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                m_dCommand = m_UserInfo.CreateCommand();
                m_dCommand.CommandText = strSql;
                m_dDataAdapter = m_UserInfo.CreateDataAdapter(m_dCommand);
                m_dDataTable = new DataTable();
                this.m_UserInfo.DataAdapterFill(m_dDataAdapter, m_dDataTable);
                return m_dDataTable;
            }
            catch (Exception exp)
            {
                strErrMsg = exp.Message;
                return null;
            }
            finally
            {
                if (m_dDataReader != null)
                {
                    m_dDataReader.Close();
                    m_dDataReader.Dispose();
                }
                if (m_dDataTable != null) m_dDataTable.Dispose();
                if (m_dCommand != null) m_dCommand.Dispose(); m_dCommand = null;
                m_dCommand = null;
                m_dDataReader = null;
                m_dDataTable = null;
                this.m_UserInfo.CloseDbDataAdapter(m_dDataAdapter);
                this.m_UserInfo.CloseConnection();
                m_dDataAdapter = null;
            }
        }

        /// <summary>
        /// 读项目阶段信息
        /// </summary>
        /// <returns></returns>
        public DataTable ReadOpInfoDetailData(string strOpCode, string strOpName, out string strErrMsg)
        {
            // Returns the phase rows of the project with the given code and name. Each row carries
            // its project copy's Bdate, edate, BUILDAREA and percent.
            strErrMsg = "";
            DataTable m_dDataTable = null;
            BelralinCommand m_dCommand = null;
            BelralinDataAdapter m_dDataAdapter = null;
            string strFilter = "";
            // The subquery takes every OpNum with that code and name. Because
            // UpdateProjectOpInfoDetail and the batch phase import create extra copy rows when
            // phases are added, the phases of all copies are returned together. The brackets quote
            // percent as a column name.
            string strSql = @"select tbOpInfoDetailCopy.*,tbDesignWorkPhaseDic.DWorkPhaseName,TBOPCOPY.Bdate,TBOPCOPY.edate,TBOPCOPY.BUILDAREA,TBOPCOPY.[percent] from tbOpInfoDetailCopy left join tbDesignWorkPhaseDic on tbDesignWorkPhaseDic.DWorkPhaseNum=tbOpInfoDetailCopy.DWorkPhaseNum left join TBOPCOPY             on TBOPCOPY.OpNum                        =tbOpInfoDetailCopy.OpNum where tbOpInfoDetailCopy.OpNum in(select OpNum from TBOPCOPY where {0})";

            if (this.m_UserInfo.DataType == DatabaseType.Access)
            {
                strSql = "select tbOpInfoDetailCopy.*,tbDesignWorkPhaseDic.DWorkPhaseName,TBOPCOPY.Bdate,TBOPCOPY.edate,TBOPCOPY.BUILDAREA,TBOPCOPY.[percent] from ((tbOpInfoDetailCopy left join tbDesignWorkPhaseDic on tbDesignWorkPhaseDic.DWorkPhaseNum=tbOpInfoDetailCopy.DWorkPhaseNum) left join TBOPCOPY             on TBOPCOPY.OpNum                        =tbOpInfoDetailCopy.OpNum) where tbOpInfoDetailCopy.OpNum in(select OpNum from TBOPCOPY where {0})";
            }

            // Uses the same empty-code rule as ReadProjectDetailDataTable. The column names are
            // unqualified because they are only used inside the TBOPCOPY subquery.
            if (strOpCode != "")
                strFilter = string.Format("OpCode='{0}' and OpName='{1}'", SqlText(strOpCode), SqlText(strOpName));
            else
                strFilter = string.Format("(OpCode is null or OpCode='') and OpName='{0}'", SqlText(strOpName));

            if (!this.m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                m_dCommand = m_UserInfo.CreateCommand();
                m_dCommand.CommandText = string.Format(strSql, strFilter);
                m_dDataAdapter = m_UserInfo.CreateDataAdapter(m_dCommand);
                m_dDataTable = new DataTable();
                this.m_UserInfo.DataAdapterFill(m_dDataAdapter, m_dDataTable);
                return m_dDataTable;
            }
            catch (Exception exp)
            {
                strErrMsg = exp.Message;
                return null;
            }
            finally
            {
                if (m_dDataTable != null) m_dDataTable.Dispose();
                if (m_dCommand != null) m_dCommand.Dispose(); m_dCommand = null;
                m_dCommand = null;
                m_dDataTable = null;
                this.m_UserInfo.CloseDbDataAdapter(m_dDataAdapter);
                this.m_UserInfo.CloseConnection();
                m_dDataAdapter = null;
            }
        }

        /// <summary>
        /// 保存项目信息
        /// </summary>
        /// <param name="dr">DataRow数据</param>
        /// <param name="strOldOpCode">修改之前的项目编号，为""时表示新增记录</param>
        /// <param name="strOldOpName">修改之前的项目名称</param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool SaveProjectInfo(DataRow dr, string strOldOpCode, string strOldOpName, out string strErrMsg)
        {
            // Inserts a new project copy, or updates the rows that match the old code and name, in
            // three stages. First it builds the SQL from dr's columns, then it runs duplicate
            // checks and resolves the project group, and finally it writes inside a transaction.
            // strOldOpCode of "" or "-1" means insert.
            strErrMsg = "";
            BelralinTransaction m_dTransaction = null;
            BelralinCommand m_dCommand = null;
            object objTemp = null;
            string strSql = "";
            string strColumList = "";
            string strParamist = "";
            bool bFlag = false;
            int nOpNum = -1;

            // The skipped columns are joined display values from the read queries: contract,
            // place, client, user, group, type, state and city names, and the OpSize halves. Also
            // skipped are percent, BDate and EDate, which the phase methods write. OpNum is left
            // out of the list because the insert supplies @OpNum itself.
            if (strOldOpCode == "" || strOldOpCode == "-1")
            {
                strSql = "insert into tbOpCopy(OpNum,{0}) values(@OpNum,{1})";
                foreach (DataColumn dDataColumn in dr.Table.Columns)
                {
                    //中文名称
                    if (String.Compare(dDataColumn.ColumnName, "BargainName", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "ProjectPlaceNum", true) == 0)
                        continue;
                    if (String.Compare(dDataColumn.ColumnName, "KeHuID", true) == 0)
                        continue;
                    if (String.Compare(dDataColumn.ColumnName, "KeHuName", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "UserName", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "PriUserName", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "PrjGroupName", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "OpTypeName", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "percent", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "BDate", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "EDate", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "ProjectPlaceNum", true) == 0)
                        continue;
                    if (String.Compare(dDataColumn.ColumnName, "OpSize1", true) == 0)
                        continue;
                    if (String.Compare(dDataColumn.ColumnName, "OpSize2", true) == 0)
                        continue;
                    if (String.Compare(dDataColumn.ColumnName, "StateName", true) == 0)
                        continue;
                    if (String.Compare(dDataColumn.ColumnName, "CityName", true) == 0)
                        continue;
                    if (String.Compare(dDataColumn.ColumnName, "OpNum", true) == 0)
                        continue;
                    // Memo is bracketed to quote it as an identifier. Every column name is
                    // upper-cased both in the list and as the parameter name, so the two match.
                    // Worked example: columns OpCode, OpName and Memo give insert into
                    // tbOpCopy(OpNum,OPCODE,OPNAME,[MEMO]) values(@OpNum,@OPCODE,@OPNAME,@MEMO).
                    if (String.Compare(dDataColumn.ColumnName, "Memo", true) == 0)
                        strColumList += ",[" + dDataColumn.ColumnName.ToUpper() + "]";
                    else
                        strColumList += "," + dDataColumn.ColumnName.ToUpper();
                    strParamist += ",@" + dDataColumn.ColumnName.ToUpper();
                }
                // Substring(1) drops the leading comma. If every column had been skipped, the
                // empty list would make Substring throw outside any try, and the exception would
                // reach the caller before a connection is opened.
                strColumList = strColumList.Substring(1);
                strParamist = strParamist.Substring(1);
                strSql = string.Format(strSql, strColumList, strParamist);
            }
            else
            {
                // The update is keyed on the old code and name, so renaming works: SET carries the
                // new values while WHERE finds the rows by their old values. Every copy row
                // sharing that pair is updated, including the copies created for other phases.
                strSql = "UPDATE TBOPCOPY SET {0} WHERE OPCode=@OldOpCode and OpName=@OldOpName";
                foreach (DataColumn dDataColumn in dr.Table.Columns)
                {
                    //中文名称
                    if (String.Compare(dDataColumn.ColumnName, "BargainName", true) == 0)
                        continue;
                    if (String.Compare(dDataColumn.ColumnName, "ProjectPlaceNum", true) == 0)
                        continue;
                    if (String.Compare(dDataColumn.ColumnName, "KeHuID", true) == 0)
                        continue;
                    if (String.Compare(dDataColumn.ColumnName, "KeHuName", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "UserName", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "PriUserName", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "PrjGroupName", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "OpTypeName", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "percent", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "BDate", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "EDate", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "ProjectPlaceNum", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "OpSize1", true) == 0)
                        continue;
                    if (String.Compare(dDataColumn.ColumnName, "OpSize2", true) == 0)
                        continue;
                    if (String.Compare(dDataColumn.ColumnName, "StateName", true) == 0)
                        continue;
                    if (String.Compare(dDataColumn.ColumnName, "CityName", true) == 0)
                        continue;
                    if (String.Compare(dDataColumn.ColumnName, "OpNum", true) == 0)
                        continue;

                    // Worked example: columns OpName and Memo produce OPNAME=@OPNAME,[MEMO]=@MEMO.
                    // The parameters with these names are added later by the loop that uses the
                    // same skip list.
                    if (String.Compare(dDataColumn.ColumnName, "Memo", true) == 0)
                        strColumList += string.Format(",[{0}]=@{0}", dDataColumn.ColumnName.ToUpper());
                    else
                        strColumList += string.Format(",{0}=@{0}", dDataColumn.ColumnName.ToUpper());
                }

                strColumList = strColumList.Substring(1);
                strSql = string.Format(strSql, strColumList);
            }

            //打开连接
            if (!this.m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                m_dCommand = this.m_UserInfo.CreateCommand();
                //检查项目编号是否已经存在
                if ((strOldOpCode == "" || strOldOpCode == "-1"))
                {
                    // For inserts, code and name are each checked for uniqueness on their own. A
                    // match on either one rejects the save with a message before anything is
                    // written.
                    m_dCommand.CommandText = string.Format("select OpNum from TBOPCOPY where OpCode='{0}'", SqlText(dr["OpCode"]));
                    objTemp = m_dCommand.ExecuteScalar();
                    if (objTemp != null && objTemp != DBNull.Value)
                    {
                        strErrMsg = "此项目编号已经存在，请重新输入！";
                        return false;
                    }

                    //检查项目名称是否已经存在
                    m_dCommand.CommandText = string.Format("select OpNum from TBOPCOPY where OpName='{0}'", SqlText(dr["OpName"]));
                    objTemp = m_dCommand.ExecuteScalar();
                    if (objTemp != null && objTemp != DBNull.Value)
                    {
                        strErrMsg = "此项目名称已经存在，请重新输入！";
                        return false;
                    }
                }
                else
                {
                    // For edits, the clash check runs only when both the code and the name have
                    // changed. It then looks for an existing row with the new pair, so changing
                    // only one of them skips the check. An empty new code matches rows whose
                    // OpCode is null or empty.
                    if (dr["OpCode"].ToString() != strOldOpCode && dr["OpName"].ToString() != strOldOpName)
                    {
                        if (dr["OpCode"].ToString() == "")
                            m_dCommand.CommandText = string.Format("select OpNum from TBOPCOPY where (OpCode is null or OpCode='') and OpName='{0}'", SqlText(dr["OpName"]));
                        else
                            m_dCommand.CommandText = string.Format("select OpNum from TBOPCOPY where  OpCode='{0}' and OpName='{1}'", SqlText(dr["OpCode"]), SqlText(dr["OpName"]));
                        objTemp = m_dCommand.ExecuteScalar();
                        if (objTemp != null && objTemp != DBNull.Value)
                        {
                            strErrMsg = "此项目名称已经存在，请重新输入！";
                            return false;
                        }
                    }
                }

                //获取项目专业编号，如果为空则保存
                if (dr["PrjGroupName"].ToString() != "" && dr["PrjGroupID"].ToString() == "")
                {
                    // A group name without an ID is resolved by name. An unknown name is added to
                    // tbPrjGroupDic with max(id)+1, for example 7 gives 8, or 1 when max returns
                    // DBNull on an empty table. The ID is then written back into dr. These
                    // statements run before BeginTransaction, so the rollback below does not cover
                    // them.
                    m_dCommand.CommandText = string.Format("select ID from tbPrjGroupDic where Name='{0}'", SqlText(dr["PrjGroupName"]));
                    objTemp = m_dCommand.ExecuteScalar();
                    if (objTemp != null && objTemp != DBNull.Value && objTemp.ToString() != "")
                    {
                        dr["PrjGroupID"] = objTemp;
                    }
                    else
                    {

                        //得到ID
                        int num = 0;
                        m_dCommand.CommandText = string.Format("select max(id) from tbPrjGroupDic");
                        objTemp = m_dCommand.ExecuteScalar();
                        if (objTemp != null && objTemp != DBNull.Value)
                        {
                            num = int.Parse(objTemp.ToString()) + 1;
                        }
                        else
                        {
                            num = 1;
                        }
                        string strSqlInfo = string.Format("insert into tbPrjGroupDic(id,Name) values({0},'{1}')", num, SqlText(dr["PrjGroupName"]));
                        m_dCommand.CommandText = strSqlInfo;
                        m_dCommand.ExecuteNonQuery();
                        dr["PrjGroupID"] = num;
                    }

                }

                // The transaction starts only after every check has passed. The command is bound
                // to it so that each following statement joins it.
                m_dTransaction = this.m_UserInfo.BeginTransaction();
                m_dCommand.Transaction = m_dTransaction;
                //事务开始
                if ((strOldOpCode == "" || strOldOpCode == "-1"))
                {
                    bFlag = true;
                    //得到ID
                    m_dCommand.CommandText = "select max(OpNum) from tbOpCopy";
                    objTemp = m_dCommand.ExecuteScalar();
                    // The new OpNum is max+1, read inside the transaction. An empty table (DBNull)
                    // or a maximum that is not positive gives 1. For example, a maximum of 41
                    // gives 42.
                    if (objTemp != null && objTemp != DBNull.Value && int.Parse(objTemp.ToString()) > 0)
                    {
                        nOpNum = int.Parse(objTemp.ToString()) + 1;
                    }
                    else
                    {
                        nOpNum = 1;
                    }
                }
                m_dCommand.CommandText = strSql;
                // @OpNum is bound only for inserts, matching the @OpNum placeholder in the insert
                // text.
                if (bFlag) m_dCommand.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", nOpNum, -1));
                // Parameters follow the same skip list as the SQL text, so each placeholder gets a
                // value. The helper's third argument is 1 for byte-array columns, 2 for DateTime
                // columns and -1 for everything else.
                foreach (DataColumn dDataColumn in dr.Table.Columns)
                {
                    //中文名称
                    if (String.Compare(dDataColumn.ColumnName, "BargainName", true) == 0)
                        continue;
                    if (String.Compare(dDataColumn.ColumnName, "ProjectPlaceNum", true) == 0)
                        continue;
                    if (String.Compare(dDataColumn.ColumnName, "KeHuID", true) == 0)
                        continue;
                    if (String.Compare(dDataColumn.ColumnName, "KeHuName", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "UserName", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "PriUserName", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "PrjGroupName", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "OpTypeName", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "percent", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "BDate", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "EDate", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "ProjectPlaceNum", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "OpSize1", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "OpSize2", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "StateName", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "CityName", true) == 0)
                        continue;

                    if (bFlag && String.Compare(dDataColumn.ColumnName, "OpNum", true) == 0)
                        continue;

                    if (dDataColumn.DataType == typeof(Byte[]))
                    {
                        m_dCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dDataColumn.ColumnName.ToUpper(), dr[dDataColumn.ColumnName], 1));
                    }
                    else if (dDataColumn.DataType == typeof(DateTime))
                    {
                        m_dCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dDataColumn.ColumnName.ToUpper(), dr[dDataColumn.ColumnName], 2));
                    }
                    else
                    {
                        m_dCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dDataColumn.ColumnName.ToUpper(), dr[dDataColumn.ColumnName], -1));
                    }
                }
                // For updates, the WHERE parameters carry the code and name from before the edit,
                // not the new values in dr.
                if (!bFlag)
                {
                    m_dCommand.Parameters.Add(m_UserInfo.CreateParamter("@OldOpCode", strOldOpCode, -1));
                    m_dCommand.Parameters.Add(m_UserInfo.CreateParamter("@OldOpName", strOldOpName, -1));
                }
                m_dCommand.ExecuteNonQuery();
                // The commit follows the single insert or update. Any exception after
                // BeginTransaction rolls back and returns the message with false.
                m_dTransaction.Commit();
                return true;
            }
            catch (Exception exp)
            {
                if (m_dTransaction != null)
                    m_dTransaction.Rollback();
                strErrMsg = exp.Message;
                return false;
            }
            finally
            {
                if (m_dTransaction != null) m_dTransaction.Dispose();
                if (m_dCommand != null) m_dCommand.Dispose(); m_dCommand = null;
                m_dCommand = null; m_dTransaction = null;
                this.m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 保存客户自定义字段
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="strID"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool SaveCustomProjectInfo(DataRow dr, ref string strID, out string strErrMsg)
        {
            // Inserts or updates one row of tbAptitudeProject from dr. strID "" means insert. On
            // success, strID receives the row's ProjectNum, so the caller learns the new key.
            strErrMsg = "";
            BelralinTransaction m_dTransaction = null;
            BelralinCommand m_dCommand = null;
            object objTemp = null;
            string strSql = "";
            string strColumList = "";
            string strParamist = "";
            bool bFlag = false;
            int nOpNum = -1;

            if (strID == "")
            {
                // The insert lists every column of dr except the four joined display names.
                // ProjectNum is included, and its value is assigned in the transaction before
                // parameters are bound.
                strSql = "insert into tbAptitudeProject({0}) values({1})";
                foreach (DataColumn dDataColumn in dr.Table.Columns)
                {
                    //中文名称
                    if (String.Compare(dDataColumn.ColumnName, "DworkPhaseName", true) == 0)
                        continue;
                    if (String.Compare(dDataColumn.ColumnName, "OpTypeName", true) == 0)
                        continue;
                    if (String.Compare(dDataColumn.ColumnName, "BargainName", true) == 0)
                        continue;
                    if (String.Compare(dDataColumn.ColumnName, "DEPARTNAME", true) == 0)
                        continue;
                    if (String.Compare(dDataColumn.ColumnName, "Memo", true) == 0)
                        strColumList += ",[" + dDataColumn.ColumnName.ToUpper() + "]";
                    else
                        strColumList += "," + dDataColumn.ColumnName.ToUpper();
                    strParamist += ",@" + dDataColumn.ColumnName.ToUpper();
                }
                strColumList = strColumList.Substring(1);
                strParamist = strParamist.Substring(1);
                strSql = string.Format(strSql, strColumList, strParamist);
            }
            else
            {
                // The update is keyed on AptitudeNum and ProjectNum. They are excluded from SET,
                // but the parameter loop still binds them, so WHERE receives dr's current values.
                strSql = "UPDATE tbAptitudeProject SET {0} WHERE AptitudeNum=@AptitudeNum and ProjectNum=@ProjectNum";
                foreach (DataColumn dDataColumn in dr.Table.Columns)
                {
                    //中文名称
                    if (String.Compare(dDataColumn.ColumnName, "DworkPhaseName", true) == 0)
                        continue;
                    if (String.Compare(dDataColumn.ColumnName, "OpTypeName", true) == 0)
                        continue;
                    if (String.Compare(dDataColumn.ColumnName, "BargainName", true) == 0)
                        continue;
                    if (String.Compare(dDataColumn.ColumnName, "DEPARTNAME", true) == 0)
                        continue;
                    if (String.Compare(dDataColumn.ColumnName, "ProjectNum", true) == 0)
                        continue;
                    if (String.Compare(dDataColumn.ColumnName, "AptitudeNum", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "Memo", true) == 0)
                        strColumList += string.Format(",[{0}]=@{0}", dDataColumn.ColumnName.ToUpper());
                    else
                        strColumList += string.Format(",{0}=@{0}", dDataColumn.ColumnName.ToUpper());
                }

                strColumList = strColumList.Substring(1);
                strSql = string.Format(strSql, strColumList);
            }

            //打开连接
            if (!this.m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                m_dCommand = this.m_UserInfo.CreateCommand();

                // Unlike SaveProjectInfo, this method has no checks before the transaction, and
                // the key is chosen inside it.
                m_dTransaction = this.m_UserInfo.BeginTransaction();
                m_dCommand.Transaction = m_dTransaction;
                //事务开始
                if ((strID == ""))
                {
                    bFlag = true;
                    //得到ID
                    m_dCommand.CommandText = "select min(ProjectNum) from tbAptitudeProject";
                    objTemp = m_dCommand.ExecuteScalar();
                    if (objTemp != null && objTemp != DBNull.Value && int.Parse(objTemp.ToString()) < 0)
                    {
                        dr["ProjectNum"] = int.Parse(objTemp.ToString()) - 1;
                    }
                    else
                    {
                        dr["ProjectNum"] = -1;
                    }
                }
                m_dCommand.CommandText = strSql;
                // The same four display columns are skipped here as in the SQL text. The third
                // helper argument follows the byte-array, DateTime or other rule used throughout.
                foreach (DataColumn dDataColumn in dr.Table.Columns)
                {
                    //中文名称
                    if (String.Compare(dDataColumn.ColumnName, "DworkPhaseName", true) == 0)
                        continue;
                    if (String.Compare(dDataColumn.ColumnName, "OpTypeName", true) == 0)
                        continue;
                    if (String.Compare(dDataColumn.ColumnName, "BargainName", true) == 0)
                        continue;
                    if (String.Compare(dDataColumn.ColumnName, "DEPARTNAME", true) == 0)
                        continue;

                    if (dDataColumn.DataType == typeof(Byte[]))
                    {
                        m_dCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dDataColumn.ColumnName.ToUpper(), dr[dDataColumn.ColumnName], 1));
                    }
                    else if (dDataColumn.DataType == typeof(DateTime))
                    {
                        m_dCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dDataColumn.ColumnName.ToUpper(), dr[dDataColumn.ColumnName], 2));
                    }
                    else
                    {
                        m_dCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dDataColumn.ColumnName.ToUpper(), dr[dDataColumn.ColumnName], -1));
                    }
                }
                m_dCommand.ExecuteNonQuery();
                m_dTransaction.Commit();
                // strID is set only after the commit, so a failed insert leaves the caller's empty
                // string in place.
                strID = dr["ProjectNum"].ToString();
                return true;
            }
            catch (Exception exp)
            {
                if (m_dTransaction != null)
                    m_dTransaction.Rollback();
                strErrMsg = exp.Message;
                return false;
            }
            finally
            {
                if (m_dTransaction != null) m_dTransaction.Dispose();
                if (m_dCommand != null) m_dCommand.Dispose(); m_dCommand = null;
                m_dTransaction = null;
                this.m_UserInfo.CloseConnection();
            }
        }

        //删除客户设定的属性
        public bool DeleteCustomProjectInfo(string strID, out string strErrMsg)
        {
            // Deletes the tbAptitudeProject rows with the given ProjectNum, using one statement
            // and no transaction. strID must parse as a long, for example -4; otherwise the method
            // returns false with the invalid-number message before connecting.
            strErrMsg = "";
            BelralinCommand m_dCommand = null;
            long nID;
            if (!long.TryParse(strID, out nID))
            {
                strErrMsg = "项目编号无效！";
                return false;
            }
            string strSql = string.Format("delete from tbAptitudeProject where ProjectNum={0}", nID);

            //打开连接
            if (!this.m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                m_dCommand = this.m_UserInfo.CreateCommand();
                m_dCommand.CommandText = strSql;
                m_dCommand.ExecuteNonQuery();
                return true;
            }
            catch (Exception exp)
            {
                strErrMsg = exp.Message;
                return false;
            }
            finally
            {
                if (m_dCommand != null) m_dCommand.Dispose(); m_dCommand = null;
                m_dCommand = null;
                this.m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 修改项目阶段信息
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="strOpCode"></param>
        /// <param name="strOpName"></param>
        /// <param name="strOldDWorkPhaseNum"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool UpdateProjectOpInfoDetail(DataRow dr, string strOpCode, string strOpName, string strOldDWorkPhaseNum, out string strErrMsg)
        {
            // Saves one phase row (dr) of the project named by strOpCode and strOpName, then
            // copies the phase's BDate, EDate and BUILDAREA onto the project copy row.
            // strOldDWorkPhaseNum of "" or "-1" means a new phase. Otherwise the row holding that
            // phase is updated, and its phase number may change.
            strErrMsg = "";
            BelralinTransaction m_dTransaction = null;
            BelralinCommand m_dCommand = null;
            BelralinDataAdapter m_dDataAdapter = null;
            DataTable m_dDataTable = null;
            object objTemp = null;
            string strSql = "";
            string strSqlCop = "";
            string strColumList = "";
            string strParamist = "";

            // The phase name, dates, build area and percent are not written to tbOpInfoDetailCopy.
            // The dates and build area are written to TBOPCOPY at the end of the transaction
            // instead.
            if (strOldDWorkPhaseNum != "" && strOldDWorkPhaseNum != "-1")
            {
                // The update finds the old row by @oldopnum and the old phase number. A changed
                // phase number is therefore applied by updating the key column in place, not by
                // deleting and inserting.
                strSql = "UPDATE tbOpInfoDetailCopy SET {0} WHERE opnum=@oldopnum and DWorkPhaseNum=@OldDWorkPhaseNum";
                foreach (DataColumn dDataColumn in dr.Table.Columns)
                {
                    //中文名称
                    if (String.Compare(dDataColumn.ColumnName, "DWorkPhaseName", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "Bdate", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "edate", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "percent", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "BUILDAREA", true) == 0)
                        continue;

                    strColumList += string.Format(",{0}=@{0}", dDataColumn.ColumnName.ToUpper());
                }

                strColumList = strColumList.Substring(1);
                strSql = string.Format(strSql, strColumList);
            }
            else
            {
                // Worked example: columns OpNum, DWorkPhaseNum and Scale give insert into
                // tbOpInfoDetailCopy(OPNUM,DWORKPHASENUM,SCALE)
                // values(@OPNUM,@DWORKPHASENUM,@SCALE).
                strSql = "insert into tbOpInfoDetailCopy({0}) values({1})";
                foreach (DataColumn dDataColumn in dr.Table.Columns)
                {
                    //中文名称
                    if (String.Compare(dDataColumn.ColumnName, "DWorkPhaseName", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "Bdate", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "edate", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "percent", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "BUILDAREA", true) == 0)
                        continue;

                    strColumList += string.Format(",{0}", dDataColumn.ColumnName.ToUpper());
                    strParamist += string.Format(",@{0}", dDataColumn.ColumnName.ToUpper());
                }
                strColumList = strColumList.Substring(1);
                strParamist = strParamist.Substring(1);
                strSql = string.Format(strSql, strColumList, strParamist);
            }

            //打开连接
            if (!this.m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                m_dCommand = this.m_UserInfo.CreateCommand();
                //检查阶段是否已经存在
                if (dr["DWorkPhaseNum"].ToString() != strOldDWorkPhaseNum)
                {
                    if (strOpCode != "")
                        m_dCommand.CommandText = string.Format("select opnum from tbOpInfoDetailCopy where opnum in(select OpNum from TBOPCOPY where Opcode='{0}' and OpName='{1}') and DWorkPhaseNum='{2}'", SqlText(strOpCode), SqlText(strOpName), SqlText(dr["DWorkPhaseNum"]));
                    else
                        m_dCommand.CommandText = string.Format("select opnum from tbOpInfoDetailCopy where opnum in(select OpNum from TBOPCOPY where (Opcode is null or OpCode='') and OpName='{0}') and DWorkPhaseNum='{1}'", SqlText(strOpName), SqlText(dr["DWorkPhaseNum"]));
                    objTemp = m_dCommand.ExecuteScalar();
                    if (objTemp != null && objTemp != DBNull.Value && dr["DWorkPhaseNum"].ToString() != "313")
                    {
                        strErrMsg = "当前项目下当前选择的阶段已经存在！";
                        return false;
                    }
                }


                //读项目信息
                m_dDataAdapter = this.m_UserInfo.CreateDataAdapter(m_dCommand);
                // Chooses the project copy row that is cloned or updated below. SQLite takes the
                // first match with limit 1, and other databases use top 1.
                if (this.m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    if (strOpCode != "")
                        m_dDataAdapter.SelectCommand.CommandText = string.Format("select * from TBOPCOPY where opnum in(select OpNum from TBOPCOPY where Opcode='{0}' and OpName='{1}') limit 1", SqlText(strOpCode), SqlText(strOpName));
                    else
                        m_dDataAdapter.SelectCommand.CommandText = string.Format("select * from TBOPCOPY where opnum in(select OpNum from TBOPCOPY where (Opcode is null or OpCode='') and OpName='{0}') limit 1", SqlText(strOpName));
                }
                else
                {
                    if (strOpCode != "")
                        m_dDataAdapter.SelectCommand.CommandText = string.Format("select top 1 * from TBOPCOPY where opnum in(select OpNum from TBOPCOPY where Opcode='{0}' and OpName='{1}')", SqlText(strOpCode), SqlText(strOpName));
                    else
                        m_dDataAdapter.SelectCommand.CommandText = string.Format("select top 1 * from TBOPCOPY where opnum in(select OpNum from TBOPCOPY where (Opcode is null or OpCode='') and OpName='{0}')", SqlText(strOpName));
                }

                // When an existing phase keeps its number, the copy row that owns that phase is
                // used instead. This way the dates go to the right copy when a project has
                // several.
                if (dr["DWorkPhaseNum"].ToString() == strOldDWorkPhaseNum && strOldDWorkPhaseNum != "" && strOldDWorkPhaseNum != "-1")
                {
                    if (strOpCode != "")
                        m_dDataAdapter.SelectCommand.CommandText = string.Format("select * from TBOPCOPY where Opcode='{0}' and OpName='{1}' and opnum in(select opnum from tbOpInfoDetailCopy where DWorkPhaseNum='{2}')", SqlText(strOpCode), SqlText(strOpName), SqlText(strOldDWorkPhaseNum));
                    else
                        m_dDataAdapter.SelectCommand.CommandText = string.Format("select * from TBOPCOPY where (Opcode is null or Opcode='') and OpName='{0}' and opnum in(select opnum from tbOpInfoDetailCopy where DWorkPhaseNum='{1}')", SqlText(strOpName), SqlText(strOldDWorkPhaseNum));
                }

                m_dDataTable = new DataTable();
                this.m_UserInfo.DataAdapterFill(m_dDataAdapter, m_dDataTable);
                // Rows[0] throws if no project matches the code and name, and the catch reports it
                // before any transaction exists. The phase's dates and area are copied onto the
                // loaded row, percent is cleared, and dr takes that row's OpNum.
                m_dDataTable.Rows[0]["BDate"] = dr["BDate"];
                m_dDataTable.Rows[0]["EDate"] = dr["EDate"];
                m_dDataTable.Rows[0]["BUILDAREA"] = dr["BUILDAREA"];
                m_dDataTable.Rows[0]["percent"] = DBNull.Value;
                dr["OpNum"] = m_dDataTable.Rows[0]["OpNum"];
                if (strOpCode != "")
                    m_dCommand.CommandText = string.Format("select opnum from tbOpInfoDetailCopy where opnum in(select OpNum from TBOPCOPY where Opcode='{0}' and OpName='{1}')", SqlText(strOpCode), SqlText(strOpName));
                else
                    m_dCommand.CommandText = string.Format("select opnum from tbOpInfoDetailCopy where opnum in(select OpNum from TBOPCOPY where (Opcode is null or Opcode='') and OpName='{0}')", SqlText(strOpName));
                // This scalar only answers whether the project already has any phase rows. It is
                // tested against null and DBNull just below.
                objTemp = m_dCommand.ExecuteScalar();
                m_dTransaction = this.m_UserInfo.BeginTransaction();
                m_dCommand.Transaction = m_dTransaction;
                // A new phase for a project that already has phases gets its own copy of the
                // project row. The loaded row, carrying the new dates, cleared percent and OpNum =
                // max+1, is inserted into tbOpCopy, and dr points at it. For example, a maximum of
                // 41 gives a copy with OpNum 42. A project's first phase reuses the existing row.
                if ((strOldDWorkPhaseNum == "" || strOldDWorkPhaseNum == "-1") && (objTemp != null && objTemp != DBNull.Value))
                {
                    m_dCommand.CommandText = "select max(OpNum) from tbOpCopy";
                    objTemp = m_dCommand.ExecuteScalar();
                    if (objTemp != null && objTemp != DBNull.Value && int.Parse(objTemp.ToString()) > 0)
                        dr["OpNum"] = int.Parse(objTemp.ToString()) + 1;
                    else
                        dr["OpNum"] = 1;
                    m_dDataTable.Rows[0]["OpNum"] = dr["OpNum"];
                    strSqlCop = "insert into tbOpCopy({0}) values({1})";
                    strColumList = "";
                    strParamist = "";
                    foreach (DataColumn dDataColumn in m_dDataTable.Columns)
                    {
                        // Memo and percent are bracketed as identifiers. Parameters are bound in
                        // the same pass, so every column of the loaded row is copied, OpNum
                        // included.
                        if (String.Compare(dDataColumn.ColumnName, "Memo", true) == 0)
                            strColumList += ",[" + dDataColumn.ColumnName.ToUpper() + "]";
                        else if (String.Compare(dDataColumn.ColumnName, "percent", true) == 0)
                            strColumList += ",[" + dDataColumn.ColumnName.ToUpper() + "]";
                        else
                            strColumList += "," + dDataColumn.ColumnName.ToUpper();
                        strParamist += ",@" + dDataColumn.ColumnName.ToUpper();

                        if (dDataColumn.DataType == typeof(Byte[]))
                        {
                            m_dCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dDataColumn.ColumnName.ToUpper(), m_dDataTable.Rows[0][dDataColumn.ColumnName], 1));
                        }
                        else if (dDataColumn.DataType == typeof(DateTime))
                        {
                            m_dCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dDataColumn.ColumnName.ToUpper(), m_dDataTable.Rows[0][dDataColumn.ColumnName], 2));
                        }
                        else
                        {
                            m_dCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dDataColumn.ColumnName.ToUpper(), m_dDataTable.Rows[0][dDataColumn.ColumnName], -1));
                        }
                    }
                    strColumList = strColumList.Substring(1);
                    strParamist = strParamist.Substring(1);
                    m_dCommand.CommandText = string.Format(strSqlCop, strColumList, strParamist);
                    m_dCommand.ExecuteNonQuery();
                }

                //保存阶段信息
                m_dCommand.Parameters.Clear();
                m_dCommand.CommandText = strSql;
                foreach (DataColumn dDataColumn in dr.Table.Columns)
                {
                    //中文名称
                    if (String.Compare(dDataColumn.ColumnName, "DWorkPhaseName", true) == 0)
                        continue;
                    if (String.Compare(dDataColumn.ColumnName, "Bdate", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "edate", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "percent", true) == 0)
                        continue;

                    if (String.Compare(dDataColumn.ColumnName, "BUILDAREA", true) == 0)
                        continue;

                    if (dDataColumn.DataType == typeof(Byte[]))
                    {
                        m_dCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dDataColumn.ColumnName.ToUpper(), dr[dDataColumn.ColumnName], 1));
                    }
                    else if (dDataColumn.DataType == typeof(DateTime))
                    {
                        m_dCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dDataColumn.ColumnName.ToUpper(), dr[dDataColumn.ColumnName], 2));
                    }
                    else
                    {
                        m_dCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dDataColumn.ColumnName.ToUpper(), dr[dDataColumn.ColumnName], -1));
                    }
                }
                if (strOldDWorkPhaseNum != "" && strOldDWorkPhaseNum != "-1")
                {
                    // @oldopnum takes dr's OpNum, which was just set from the copy row that owns
                    // the old phase.
                    m_dCommand.Parameters.Add(m_UserInfo.CreateParamter("@oldopnum", dr["OpNum"], -1));
                    m_dCommand.Parameters.Add(m_UserInfo.CreateParamter("@OldDWorkPhaseNum", strOldDWorkPhaseNum, -1));
                }
                m_dCommand.ExecuteNonQuery();

                m_dCommand.Parameters.Clear();
                //日期传非常规格式，sql2005报错
                m_dCommand.CommandText = string.Format("update TBOPCOPY set Bdate='{0}',edate='{1}',BUILDAREA=@BUILDAREA where OpNum={2}", ((DateTime)dr["BDate"]).ToString("yyyy-MM-dd"), ((DateTime)dr["EDate"]).ToString("yyyy-MM-dd"), dr["opnum"]);
                m_dCommand.Parameters.Add(m_UserInfo.CreateParamter("@BUILDAREA", dr["BUILDAREA"], -1));
                m_dCommand.ExecuteNonQuery();

                // One commit covers the optional copy insert, the phase write and the project date
                // update.
                m_dTransaction.Commit();

                return true;
            }
            catch (Exception exp)
            {
                if (m_dTransaction != null)
                    m_dTransaction.Rollback();
                strErrMsg = exp.Message;
                return false;
            }
            finally
            {
                if (m_dTransaction != null) m_dTransaction.Dispose();
                if (m_dCommand != null) m_dCommand.Dispose(); m_dCommand = null;
                if (m_dDataTable != null) m_dDataTable.Dispose();
                m_dCommand = null; m_dTransaction = null; m_dDataTable = null;
                this.m_UserInfo.CloseDbDataAdapter(m_dDataAdapter);
                this.m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 删除项目
        /// </summary>
        /// <param name="strID">项目编号</param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool DeleteProjectInfo(string strID, out string strErrMsg)
        {
            // Deletes every copy row with the given code, and their phase rows, in one
            // transaction. strID is the project code (OpCode), not OpNum.
            strErrMsg = "";
            BelralinCommand m_dCommand = null;
            BelralinTransaction m_dTransaction = null;
            // SQL Server accepts delete T where ..., while the Access and SQLite texts below use
            // delete from.
            string strSql = string.Format("delete TBOPCOPY          where OpCode='{0}'", SqlText(strID));
            string strSql1 = string.Format("delete tbOpInfoDetailCopy where OpNum in(select opnum from TBOPCOPY  where OpCode='{0}')", SqlText(strID));

            if (this.m_UserInfo.DataType == DatabaseType.Access || this.m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSql = string.Format("delete from TBOPCOPY           where OpCode='{0}'", SqlText(strID));
                strSql1 = string.Format("delete from tbOpInfoDetailCopy where OpNum in(select opnum from TBOPCOPY where OpCode='{0}')", SqlText(strID));
            }
            //打开连接
            if (!this.m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                m_dCommand = this.m_UserInfo.CreateCommand();
                m_dTransaction = this.m_UserInfo.BeginTransaction();
                m_dCommand.Transaction = m_dTransaction;
                // Phase rows are deleted first because their subquery finds OpNums through
                // TBOPCOPY. If the project rows went first, no phase row would match.
                m_dCommand.CommandText = strSql1;
                m_dCommand.ExecuteNonQuery();
                m_dCommand.CommandText = strSql;
                m_dCommand.ExecuteNonQuery();
                m_dTransaction.Commit();
                return true;
            }
            catch (Exception exp)
            {
                if (m_dTransaction != null) m_dTransaction.Rollback();
                strErrMsg = exp.Message;
                return false;
            }
            finally
            {
                if (m_dTransaction != null) m_dTransaction.Dispose();
                if (m_dCommand != null) m_dCommand.Dispose(); m_dCommand = null;
                m_dCommand = null;
                m_dTransaction = null;
                this.m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 删除项目阶段
        /// </summary>
        /// <param name="strOpCode"></param>
        /// <param name="strOpName"></param>
        /// <param name="strDWorkPhaseNum"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool DeletetOpInfoDetail(string strOpCode, string strOpName, string strDWorkPhaseNum, out string strErrMsg)
        {
            // Deletes one phase from every copy row of the project with the given code and name,
            // inside a transaction.
            strErrMsg = "";
            BelralinCommand m_dCommand = null;
            BelralinTransaction m_dTransaction = null;
            string strSql = string.Format("delete tbOpInfoDetailCopy where OpNum in(select opnum from TBOPCOPY where OpCode='{0}' and OpName='{1}') and DWorkPhaseNum='{2}'", SqlText(strOpCode), SqlText(strOpName), SqlText(strDWorkPhaseNum));
            string strSql1 = string.Format("delete tbOpItemManage where OpNum in(select opnum from TBOPCOPY where OpCode='{0}' and OpName='{1}') and DWorkPhaseNum='{2}'", SqlText(strOpCode), SqlText(strOpName), SqlText(strDWorkPhaseNum));

            if (this.m_UserInfo.DataType == DatabaseType.Access || this.m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSql = string.Format("delete from tbOpInfoDetailCopy where OpNum in(select opnum from TBOPCOPY where OpCode='{0}' and OpName='{1}') and DWorkPhaseNum='{2}'", SqlText(strOpCode), SqlText(strOpName), SqlText(strDWorkPhaseNum));
                strSql1 = string.Format("delete from tbOpItemManage where OpNum in(select opnum from TBOPCOPY where OpCode='{0}' and OpName='{1}') and DWorkPhaseNum='{2}'", SqlText(strOpCode), SqlText(strOpName), SqlText(strDWorkPhaseNum));
            }

            // An empty code replaces the texts built above with the null-or-empty OpCode match.
            // The Access/SQLite choice of delete from is repeated inside this branch.
            if (strOpCode == "")
            {
                strSql = string.Format("delete tbOpInfoDetailCopy where OpNum in(select opnum from TBOPCOPY where (OpCode is null or OpCode='') and OpName='{0}') and DWorkPhaseNum='{1}'", SqlText(strOpName), SqlText(strDWorkPhaseNum));
                strSql1 = string.Format("delete tbOpItemManage where OpNum in(select opnum from TBOPCOPY where (OpCode is null or OpCode='') and OpName='{0}') and DWorkPhaseNum='{1}'", SqlText(strOpName), SqlText(strDWorkPhaseNum));

                if (this.m_UserInfo.DataType == DatabaseType.Access || this.m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    strSql = string.Format("delete from tbOpInfoDetailCopy where OpNum in(select opnum from TBOPCOPY where (OpCode is null or OpCode='') and OpName='{0}') and DWorkPhaseNum='{1}'", SqlText(strOpName), SqlText(strDWorkPhaseNum));
                    strSql1 = string.Format("delete from tbOpItemManage where OpNum in(select opnum from TBOPCOPY where (OpCode is null or OpCode='') and OpName='{0}') and DWorkPhaseNum='{1}'", SqlText(strOpName), SqlText(strDWorkPhaseNum));
                }
            }
            //打开连接
            if (!this.m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                m_dCommand = this.m_UserInfo.CreateCommand();
                m_dTransaction = this.m_UserInfo.BeginTransaction();
                m_dCommand.Transaction = m_dTransaction;
                // A single delete runs in the transaction. If it fails, it rolls back and the
                // method returns false with the message.
                m_dCommand.CommandText = strSql;
                m_dCommand.ExecuteNonQuery();
                m_dTransaction.Commit();
                return true;
            }
            catch (Exception exp)
            {
                if (m_dTransaction != null) m_dTransaction.Rollback();
                strErrMsg = exp.Message;
                return false;
            }
            finally
            {
                if (m_dTransaction != null) m_dTransaction.Dispose();
                if (m_dCommand != null) m_dCommand.Dispose(); m_dCommand = null;
                m_dCommand = null;
                m_dTransaction = null;
                this.m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 读资质文件生成数据
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataTable ReadTFM4AptitudeCreate_New3DataTable(out string strErrMsg)
        {
            // Returns every project copy together with each of its phase rows. Because of the left
            // join, a project with no phases still appears once, with empty phase columns.
            // JOBALWAYSTIME is renamed sResult, and BEDate is a constant text column with the same
            // value on every row.
            strErrMsg = "";
            BelralinCommand dCommand = null;
            BelralinDataAdapter dDataAdapter = null;
            DataTable dDataTable = null;
            string strSql = @" SELECT TBOPCOPY.optypenum,TBOPCOPY.OpNum,TBOPCOPY.OpName,TBOPCOPY.ArmyInnerOp,TBOPCOPY.ProLevelName,TBOPCOPY.OpSize,TBOPCOPY.JOBALWAYSTIME as sResult, TBOPCOPY.ComDate,TBOPCOPY.DepartName,TBOPCOPY.BDate,TBOPCOPY.EDate,TBOPCOPY.memo,TBOPCOPY.TRADEBOUNDNUM, TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetailCopy.DWORKPHASENUM,TBBARGAIN.BargainName,TBOPCOPY.BARGAINCODE,tbOpTypeDic.OpTypeName,'95-99' as BEDate "
                               +" From TBOPCOPY TBOPCOPY "
                               +" left join tbOpTypeDic          tbOpTypeDic          on TBOPCOPY.OpTypeNum               = tbOpTypeDic.OpTypeNum "
                               +" left join tbOpInfoDetailCopy   tbOpInfoDetailCopy   on TBOPCOPY.Opnum                   = tbOpInfoDetailCopy.opnum"
                               +" left join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetailCopy.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM"
                               +" left join TBBARGAIN            TBBARGAIN            on TBOPCOPY.BARGAINNUM              = TBBARGAIN.BARGAINNUM "
                               +" order by TBOPCOPY.CrDate desc";
            // The Access text nests the four joins in parentheses. The select list is the same as
            // above.
            if (this.m_UserInfo.DataType == DatabaseType.Access)
            {
                strSql = @" SELECT TBOPCOPY.optypenum,TBOPCOPY.OpNum,TBOPCOPY.OpName,TBOPCOPY.ArmyInnerOp,TBOPCOPY.ProLevelName,TBOPCOPY.OpSize,TBOPCOPY.JOBALWAYSTIME as sResult, TBOPCOPY.ComDate,TBOPCOPY.DepartName,TBOPCOPY.BDate,TBOPCOPY.EDate,TBOPCOPY.memo,TBOPCOPY.TRADEBOUNDNUM, TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetailCopy.DWORKPHASENUM,TBBARGAIN.BargainName,TBOPCOPY.BARGAINCODE,tbOpTypeDic.OpTypeName,'95-99' as BEDate "
                           +" From ((((TBOPCOPY "
                           +" left join tbOpTypeDic          tbOpTypeDic          on TBOPCOPY.OpTypeNum               = tbOpTypeDic.OpTypeNum)"
                           +" left join tbOpInfoDetailCopy   tbOpInfoDetailCopy   on TBOPCOPY.Opnum                   = tbOpInfoDetailCopy.opnum)"
                           +" left join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetailCopy.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM)"
                           +" left join TBBARGAIN            TBBARGAIN            on TBOPCOPY.BARGAINNUM              = TBBARGAIN.BARGAINNUM) "
                           +" order by TBOPCOPY.CrDate desc";
            }

            //打开连接
            if (!this.m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                dCommand = this.m_UserInfo.CreateCommand();
                dDataTable = new DataTable();
                dDataAdapter = this.m_UserInfo.CreateDataAdapter(dCommand);
                dDataAdapter.SelectCommand.CommandText = strSql;
                this.m_UserInfo.DataAdapterFill(dDataAdapter, dDataTable);
                return dDataTable;
            }
            catch (Exception exp)
            {
                strErrMsg = exp.Message;
                return null;
            }
            finally
            {
                if (dDataTable != null) dDataTable.Dispose(); dDataTable = null;
                if (dCommand != null) dCommand.Dispose(); dCommand = null;
                dCommand = null; dDataTable = null;
                this.m_UserInfo.CloseDbDataAdapter(dDataAdapter);
                this.m_UserInfo.CloseConnection();
                dDataAdapter = null;
            }
        }

        /// <summary>
        /// 读取选中的记录
        /// </summary>
        /// <param name="strFilter"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataTable ReadSelectProjectTable(string strFilter, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand dCommand = null;
            BelralinDataAdapter dDataAdapter = null;
            DataTable dDataTable = null;
            // Returns one row per phase of each matching project. The inner join on
            // tbOpInfoDetailCopy drops projects that have no phase rows. strFilter follows (1=1)
            // and is inserted exactly as given. Rows are sorted by opcode.
            string strSql = @" SELECT TBOPCOPY.OpNum,TBOPCOPY.BARGAINNUM,  TBOPCOPY.OPCODE, TBOPCOPY.OPNAME, TBOPCOPY.OPTYPENUM, TBOPCOPY.OPSIZE,TBOPCOPY.SETDOC, TBOPCOPY.OPWORKNUM, TBOPCOPY.OPMEMO, TBOPCOPY.USERNUM,TBOPCOPY.TradeBoundNum, TBOPCOPY.COMDATE, TBOPCOPY.CRDATE, TBOPCOPY.MEMO,TBOPCOPY.PRIUSERNUM, TBBARGAIN.BARGAINNAME, TBOPCOPY.PROLEVELNAME, TBOPTYPEDIC.OPTYPENAME, TBUSERINFO1.USERNAME, TBUSERINFO2.USERNAME PRIUSERNAME,tbOpInfoDetailCopy.DWorkPhaseNum, TBOPCOPY.ISCHILDOP,TBOPCOPY.DEPARTNAME,TBOPCOPY.ARMYINNEROP,TBOPCOPY.PrjGroupID, TBOPCOPY.ProvinceNum, TBOPCOPY.CityNum, tbDesignWorkPhaseDic.DWorkPhaseName,TBOPCOPY.IsBackUp,TBOPCOPY.JOBALWAYSTIME,TBOPCOPY.BUILDADDRESS,TBOPCOPY.BARGAINCODE,TBBARGAIN.PROJECTPLACENUM,tbPrjGroupDic.Name as PrjGroupName"
                            + " FROM TBOPCOPY TBOPCOPY "
                            + " LEFT JOIN TBUSERINFO    TBUSERINFO1                   ON  TBOPCOPY.USERNUM                      = TBUSERINFO1.USERNUM "
                            + " LEFT JOIN TBUSERINFO    TBUSERINFO2                   ON  TBOPCOPY.PRIUSERNUM                   = TBUSERINFO2.USERNUM "
                            + " LEFT JOIN TBBARGAIN     TBBARGAIN                     ON  TBOPCOPY.BARGAINNUM                   = TBBARGAIN.BARGAINNUM "
                            + " LEFT JOIN TBOPTYPEDIC   TBOPTYPEDIC                   ON  TBOPCOPY.OPTYPENUM                    = TBOPTYPEDIC.OPTYPENUM "
                            + " left join tbPrjGroupDic tbPrjGroupDic                 on  tbPrjGroupDic.ID                      = TBOPCOPY.PrjGroupID "
                            + " INNER JOIN tbOpInfoDetailCopy   tbOpInfoDetailCopy   ON  tbOpInfoDetailCopy.opnum              = TBOPCOPY.opnum"
                            + " LEFT JOIN tbDesignWorkPhaseDic  tbDesignWorkPhaseDic ON  tbDesignWorkPhaseDic.DWorkPhaseNum=tbOpInfoDetailCopy.DWorkPhaseNum "
                            + " where (1=1) {0} order by opcode";
            strSql = string.Format(strSql, strFilter);
            if (!this.m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                dCommand = this.m_UserInfo.CreateCommand();
                dDataTable = new DataTable();
                dDataAdapter = this.m_UserInfo.CreateDataAdapter(dCommand);
                dDataAdapter.SelectCommand.CommandText = strSql;
                this.m_UserInfo.DataAdapterFill(dDataAdapter, dDataTable);
                return dDataTable;
            }
            catch (Exception exp)
            {
                strErrMsg = exp.Message;
                return null;
            }
            finally
            {
                if (dDataTable != null) dDataTable.Dispose(); dDataTable = null;
                if (dCommand != null) dCommand.Dispose(); dCommand = null;
                dCommand = null; dDataTable = null;
                this.m_UserInfo.CloseDbDataAdapter(dDataAdapter);
                this.m_UserInfo.CloseConnection();
                dDataAdapter = null;
            }
        }

        /// <summary>
        /// 批量保存项目信息
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="strForeignKey"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool BatchSaveProjectInfo(DataTable dt, string strForeignKey, out string strErrMsg)
        {
            // Imports project rows from dt. Each row is validated, matched by code and name, and
            // then either updates that copy or inserts a new one, in its own transaction. Per-row
            // results go into the row's ErrMsg, and the method returns true even when rows fail;
            // it returns false only for missing columns or errors outside the row loop.
            strErrMsg = "";
            // Four columns are checked up front. The validation loop below also reads ErrMsg,
            // StateName, CityName, BuildAddress, ProLevelName, PriUserName and OpTypeName outside
            // the per-row try, so if one is missing the import ends with false.
            if (!dt.Columns.Contains("OpCode"))
            {
                strErrMsg = "项目编号字段不存在";
                return false;
            }
            if (!dt.Columns.Contains("OpName"))
            {
                strErrMsg = "项目名称字段不存在";
                return false;
            }

            if (!dt.Columns.Contains("BargainCode"))
            {
                strErrMsg = "所属合同编号字段不存在";
                return false;
            }

            if (!dt.Columns.Contains("OpTypeNum"))
            {
                strErrMsg = "项目所属行业字段不存在";
                return false;
            }

            BelralinTransaction m_dTransaction = null;
            BelralinDataAdapter m_dDataAdapter = null;
            BelralinCommand m_dCommand = null;
            object objTemp = null;
            string strSql = "";
            string strColumList = "";
            string strColumList2 = "";
            string strParamist = "";
            string strColumList3 = "";
            string strColumList4 = "";
            DataTable dDataTable = null;
            DataRow[] rowParents = null;
            // {2} and {3} receive ,OpNum and ,@OpNum when dt has no OpNum column, so every insert
            // sets the key. The update is keyed on @OpNum.
            strSql = @"insert into tbOpCopy({0}{2}) values({1}{3})";
            string strSqlExist = @"update TBOPCOPY set {0} where OpNum=@OpNum";
            if (!dt.Columns.Contains("OpNum"))
            {
                strColumList3 = ",OpNum";
                strColumList4 = ",@OpNum";
            }

            //打开连接
            if (!this.m_UserInfo.InitConnection(out strErrMsg)) return false;
            string strSql1 = "";
            string strSql2 = "";
            string strSql3 = "";
            // nid holds either a new group id or the OpNum of the row being written. It is
            // assigned again before each use.
            int nid = 1;
            bool bFlag = false;
            string strOpNum = "";
            string strTempID = "";
            try
            {
                m_dCommand = this.m_UserInfo.CreateCommand();
                m_dDataAdapter = this.m_UserInfo.CreateDataAdapter(m_dCommand);
                // The query is used only for its TBOPCOPY column schema. Columns present in both
                // this schema and dt decide what gets written.
                m_dDataAdapter.SelectCommand.CommandText = "select * from TBOPCOPY where OpNum<0";
                dDataTable = new DataTable();
                this.m_UserInfo.DataAdapterFill(m_dDataAdapter, dDataTable);

                //读字典
                if (!this.m_UserInfo.DidscDS.Tables.Contains("tbOpTypeDic")) // 读建设项目类型
                {
                    m_dDataAdapter.SelectCommand.CommandText = "SELECT * FROM tbOpTypeDic ORDER BY OpTypeNum";
                    this.m_UserInfo.DataAdapterFill(m_dDataAdapter, this.m_UserInfo.DidscDS, "tbOpTypeDic");
                }
                if (!this.m_UserInfo.DidscDS.Tables.Contains("tbStateDic")) // 读省份字典
                {
                    m_dDataAdapter.SelectCommand.CommandText = "SELECT * FROM TBSTATEDIC ORDER BY xzqdm";
                    this.m_UserInfo.DataAdapterFill(m_dDataAdapter, this.m_UserInfo.DidscDS, "tbStateDic");
                }
                if (!this.m_UserInfo.DidscDS.Tables.Contains("tbCityDic")) // 读地市字典
                {
                    m_dDataAdapter.SelectCommand.CommandText = "SELECT * FROM TBCITYDIC ORDER BY CITYNUM";
                    this.m_UserInfo.DataAdapterFill(m_dDataAdapter, this.m_UserInfo.DidscDS, "tbCityDic");
                }

                //将要导入的数据集与原始数据集列进行组合
                foreach (DataColumn dDataColumn in dDataTable.Columns)
                {
                    //不在导入表集合项的，跳过
                    if (!dt.Columns.Contains(dDataColumn.ColumnName)) continue;
                    // Worked example: schema columns OpNum, OpCode and Memo, all present in dt,
                    // give insert columns OPNUM,OPCODE,[MEMO] and SET list
                    // OPCODE=@OPCODE,[MEMO]=@MEMO. OpNum stays out of SET because it is the WHERE
                    // key.
                    if (String.Compare(dDataColumn.ColumnName, "Memo", true) == 0)
                        strColumList += ",[" + dDataColumn.ColumnName.ToUpper() + "]";
                    else
                        strColumList += "," + dDataColumn.ColumnName.ToUpper();
                    strParamist += ",@" + dDataColumn.ColumnName.ToUpper();

                    // 传过来的参数包含OpNum不进行更新
                    if (String.Compare(dDataColumn.ColumnName, "OpNum", true) == 0)
                    {
                        continue;
                    }
                    if (String.Compare(dDataColumn.ColumnName, "Memo", true) == 0)
                        strColumList2 += string.Format(",[{0}]=@{0}", dDataColumn.ColumnName.ToUpper());
                    else
                        strColumList2 += string.Format(",{0}=@{0}", dDataColumn.ColumnName.ToUpper());
                }

                // If dt shares no column with the schema, Substring throws on the empty list and
                // the import ends with false. The same happens when OpNum is the only shared
                // column, because SET would be empty.
                strColumList = strColumList.Substring(1);
                strParamist = strParamist.Substring(1);
                strColumList2 = strColumList2.Substring(1);

                strSql = string.Format(strSql, strColumList, strParamist, strColumList3, strColumList4);
                strSqlExist = string.Format(strSqlExist, strColumList2);

                foreach (DataRow drow in dt.Rows)
                {
                    // Each required-value check writes a message into ErrMsg and skips the row
                    // without touching the database.
                    if (drow["BargainCode"].ToString().Trim() == "")
                    {
                        drow["ErrMsg"] = "所属合同编号不能为空！";
                        continue;
                    }
                    if (drow["StateName"].ToString().Trim() == "")
                    {
                        drow["ErrMsg"] = "项目所属省市不能为空！";
                        continue;
                    }
                    if (drow["CityName"].ToString().Trim() == "")
                    {
                        drow["ErrMsg"] = "项目所属城市不能为空！";
                        continue;
                    }
                    if (drow["OpCode"].ToString().Trim() == "")
                    {
                        drow["ErrMsg"] = "项目编号不能为空！";
                        continue;
                    }
                    if (drow["OpName"].ToString().Trim() == "")
                    {
                        drow["ErrMsg"] = "项目名称不能为空！";
                        continue;
                    }
                    if (drow["BuildAddress"].ToString().Trim() == "")
                    {
                        drow["ErrMsg"] = "建设地点不能为空！";
                        continue;
                    }
                    if (drow["ProLevelName"].ToString().Trim() == "")
                    {
                        drow["ErrMsg"] = "工程等级不能为空！";
                        continue;
                    }
                    if (drow["PriUserName"].ToString().Trim() == "")
                    {
                        drow["ErrMsg"] = "项目负责人不能为空！";
                        continue;
                    }
                    if (drow["OpTypeName"].ToString().Trim() == "")
                    {
                        drow["ErrMsg"] = "项目所属行业不能为空！";
                        continue;
                    }
                    bFlag = false;
                    try
                    {
                        // 0:存在
                        m_dCommand.Parameters.Clear();


                        //行业
                        strSql1 = "";
                        if (dt.Columns.Contains("OpTypeName") && drow["OpTypeName"].ToString().Trim() != "")
                        {
                            // Names are mapped to codes with DataTable.Select on the cached
                            // dictionaries, with quotes doubled for the filter. The first match
                            // wins. An unknown name leaves the code empty, and it is later bound
                            // as DBNull.
                            rowParents = this.m_UserInfo.DidscDS.Tables["tbOpTypeDic"].Select(
                                    string.Format("OpTypeName='{0}'", SqlText(drow["OpTypeName"].ToString().Trim()))
                                    );
                            if (rowParents != null && rowParents.Length > 0)
                                strSql1 = rowParents[0]["OpTypeNum"].ToString();
                        }

                        //省份
                        strSql2 = "";
                        if (dt.Columns.Contains("StateName") && drow["StateName"].ToString().Trim() != "")
                        {
                            rowParents = this.m_UserInfo.DidscDS.Tables["tbStateDic"].Select(
                                    string.Format("StateName='{0}'", SqlText(drow["StateName"].ToString().Trim()))
                                    );
                            if (rowParents != null && rowParents.Length > 0)
                                strSql2 = rowParents[0]["StateNum"].ToString();
                        }
                        //城市
                        strSql3 = "";
                        if (dt.Columns.Contains("CityName") && drow["CityName"].ToString().Trim() != "")
                        {
                            rowParents = this.m_UserInfo.DidscDS.Tables["tbCityDic"].Select(
                                    string.Format("CityName='{0}'", SqlText(drow["CityName"].ToString().Trim()))
                                    );
                            if (rowParents != null && rowParents.Length > 0)
                                strSql3 = rowParents[0]["CityNum"].ToString();
                        }
                        // An existing copy with the same trimmed code and name is updated: bFlag
                        // becomes true and its OpNum goes into strOpNum. Otherwise a new row is
                        // inserted. If several copies share the pair, the scalar returns the first
                        // row found.
                        m_dCommand.CommandText = string.Format("select OpNum from TBOPCOPY where OpCode='{0}' and OpName='{1}'", SqlText(drow["OpCode"].ToString().Trim()), SqlText(drow["OpName"].ToString().Trim()));
                        objTemp = m_dCommand.ExecuteScalar();
                        if (objTemp != null && objTemp != DBNull.Value)
                        {
                            strOpNum = objTemp.ToString();
                            bFlag = true;
                        }

                        #region 新增或者更新基本信息
                        // Each row gets its own transaction, so a failing row does not undo rows
                        // already committed.
                        m_dTransaction = this.m_UserInfo.BeginTransaction();
                        m_dCommand.Transaction = m_dTransaction;

                        //导入重复项目合并时也需更改专业名称
                        //获取项目专业编号
                        if (dt.Columns.Contains("PrjGroupName") && drow["PrjGroupName"].ToString().Trim() != "")
                        {
                            // This is the same group resolution as in SaveProjectInfo, including
                            // max(id)+1 or 1 for an empty table, but here it runs inside the row's
                            // transaction.
                            m_dCommand.CommandText = string.Format("select ID from tbPrjGroupDic where Name='{0}'", SqlText(drow["PrjGroupName"].ToString().Trim()));
                            objTemp = m_dCommand.ExecuteScalar();
                            if (objTemp != null && objTemp != DBNull.Value && objTemp.ToString() != "")
                            {
                                drow["PrjGroupID"] = objTemp;
                            }
                            else
                            {
                                //得到ID
                                nid = 0;
                                m_dCommand.CommandText = string.Format("select max(id) from tbPrjGroupDic");
                                objTemp = m_dCommand.ExecuteScalar();
                                if (objTemp != null && objTemp != DBNull.Value)
                                {
                                    nid = int.Parse(objTemp.ToString()) + 1;
                                }
                                else
                                {
                                    nid = 1;
                                }
                                string strSqlInfo = string.Format("insert into tbPrjGroupDic(id,Name) values({0},'{1}')", nid, SqlText(drow["PrjGroupName"].ToString().Trim()));
                                m_dCommand.CommandText = strSqlInfo;
                                m_dCommand.ExecuteNonQuery();
                                drow["PrjGroupID"] = nid;
                            }
                        }

                        //重复的项目也需要更新技术负责人(合同)、项目负责人
                        if (dt.Columns.Contains("UserName") && drow["UserName"].ToString().Trim() != "")
                        {
                            // An unknown UserName clears UserNum to DBNull rather than rejecting
                            // the row.
                            m_dCommand.CommandText = string.Format("select UserNum from tbUserInfo where UserName='{0}'", SqlText(drow["UserName"].ToString().Trim()));
                            objTemp = m_dCommand.ExecuteScalar();
                            if (objTemp != null && objTemp != DBNull.Value && objTemp.ToString() != "")
                            {
                                drow["UserNum"] = objTemp;
                            }
                            else
                            {
                                //合同中，项目负责人员工为找到匹配，则将此项替换为null
                                drow["UserNum"] = DBNull.Value;
                            }
                        }
                        //重复的项目也需要更新技术负责人(合同)、项目负责人
                        if (dt.Columns.Contains("PriUserName") && drow["PriUserName"].ToString().Trim() != "")
                        {
                            // An unknown PriUserName rejects the row. ErrMsg is set and continue
                            // leaves without a commit, and the finally still disposes the
                            // transaction.
                            m_dCommand.CommandText = string.Format("select UserNum from tbUserInfo where UserName='{0}'", SqlText(drow["PriUserName"].ToString().Trim()));
                            objTemp = m_dCommand.ExecuteScalar();
                            if (objTemp != null && objTemp != DBNull.Value && objTemp.ToString() != "")
                            {
                                drow["PriUserNum"] = objTemp;
                            }
                            else
                            {
                                drow["ErrMsg"] = "项目负责人在系统中不存在！";
                                continue;
                            }
                        }
                        //重复的项目也需要更新合同编号，合同找不到时设置为空
                        if (dt.Columns.Contains("BargainCode") && drow["BargainCode"].ToString().Trim() != "")
                        {
                            // The contract code resolves to BargainNum, or to DBNull when no
                            // contract has that code.
                            m_dCommand.CommandText = string.Format("select BargainNum from tbBargain where BargainCode='{0}'", SqlText(drow["BargainCode"].ToString().Trim()));
                            objTemp = m_dCommand.ExecuteScalar();
                            if (objTemp != null && objTemp != DBNull.Value && objTemp.ToString() != "")
                            {
                                drow["BargainNum"] = objTemp;
                            }
                            else
                            {
                                drow["BargainNum"] = DBNull.Value;
                            }
                        }

                        if (bFlag)
                        {
                            // For updates, nid is the existing OpNum. For inserts, it is
                            // max(OpNum)+1 read inside the transaction, or 1 for an empty table or
                            // a maximum that is not positive.
                            nid = int.Parse(strOpNum);
                            m_dCommand.CommandText = strSqlExist;
                        }
                        else
                        {
                            m_dCommand.CommandText = "select max(OpNum) from tbOpCopy";
                            objTemp = m_dCommand.ExecuteScalar();
                            if (objTemp != null && objTemp != DBNull.Value && int.Parse(objTemp.ToString()) > 0)
                                nid = int.Parse(objTemp.ToString()) + 1;
                            else
                                nid = 1;
                            m_dCommand.CommandText = strSql;
                        }

                        foreach (DataColumn dDataColumn in dDataTable.Columns)
                        {
                            // Parameters follow the schema columns. Columns absent from dt are
                            // skipped, except OpNum, which is always bound to nid because both the
                            // insert and the update's WHERE use @OpNum. OpTypeNum, and ProvinceNum
                            // and CityNum when dt has them, take the dictionary codes rather than
                            // dt's values.
                            if (String.Compare(dDataColumn.ColumnName, "OpNum", true) != 0
                              && !dt.Columns.Contains(dDataColumn.ColumnName))
                            {
                            }
                            else if (String.Compare(dDataColumn.ColumnName, "OpTypeNum", true) == 0)
                                if (strSql1 != "")
                                    m_dCommand.Parameters.Add(this.m_UserInfo.CreateParamter("@OpTypeNum", strSql1, -1));
                                else
                                    m_dCommand.Parameters.Add(this.m_UserInfo.CreateParamter("@OpTypeNum", DBNull.Value, -1));
                            else if (String.Compare(dDataColumn.ColumnName, "ProvinceNum", true) == 0)
                                if (strSql2 != "")
                                    m_dCommand.Parameters.Add(this.m_UserInfo.CreateParamter("@ProvinceNum", strSql2, -1));
                                else
                                    m_dCommand.Parameters.Add(this.m_UserInfo.CreateParamter("@ProvinceNum", DBNull.Value, -1));
                            else if (String.Compare(dDataColumn.ColumnName, "CityNum", true) == 0)
                                if (strSql3 != "")
                                    m_dCommand.Parameters.Add(this.m_UserInfo.CreateParamter("@CityNum", strSql3, -1));
                                else
                                    m_dCommand.Parameters.Add(this.m_UserInfo.CreateParamter("@CityNum", DBNull.Value, -1));
                            else if (String.Compare(dDataColumn.ColumnName, "OpNum", true) == 0)
                                m_dCommand.Parameters.Add(this.m_UserInfo.CreateParamter("@OpNum", nid, -1));
                            else if (String.Compare(dDataColumn.ColumnName, "OpSize", true) == 0)
                            {
                                // OpSize is rebuilt to match the read query's 60-character split:
                                // OpSize1 is padded with spaces to 60 characters before OpSize2 is
                                // appended. For example, OpSize1 abc runs i from 4 to 60, adding
                                // 57 spaces, so OpSize2 starts at character 61. An empty OpSize2
                                // leaves OpSize1 unpadded.
                                strTempID = drow["OpSize1"].ToString().Trim();
                                if (drow["OpSize2"].ToString().Trim() != "")
                                {
                                    for (int i = strTempID.Length + 1; i <= 60; i++)
                                    {
                                        strTempID += " ";
                                    }
                                    strTempID += drow["OpSize2"].ToString().Trim();
                                }

                                m_dCommand.Parameters.Add(this.m_UserInfo.CreateParamter("@OpSize", strTempID, -1));
                            }
                            else
                            {
                                if (dDataColumn.DataType == typeof(Byte[]))
                                {
                                    m_dCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dDataColumn.ColumnName.ToUpper(), drow[dDataColumn.ColumnName], 1));
                                }
                                else if (dDataColumn.DataType == typeof(DateTime))
                                {
                                    m_dCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dDataColumn.ColumnName.ToUpper(), drow[dDataColumn.ColumnName], 2));
                                }
                                else
                                {
                                    m_dCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dDataColumn.ColumnName.ToUpper(), drow[dDataColumn.ColumnName], -1));
                                }
                            }
                        }

                        // The success message tells an update from an insert. On failure, the
                        // catch rolls back this row only and records the message, making the same
                        // distinction.
                        m_dCommand.ExecuteNonQuery();
                        m_dTransaction.Commit();
                        if (bFlag)
                            drow["ErrMsg"] = "更新项目数据成功！";
                        else
                            drow["ErrMsg"] = "新增项目数据成功！";
                        #endregion
                    }
                    catch (Exception exp)
                    {
                        if (m_dTransaction != null)
                            m_dTransaction.Rollback();
                        if (bFlag)
                            drow["ErrMsg"] = "更新项目数据失败：" + exp.Message;
                        else
                            drow["ErrMsg"] = "新增项目数据失败：" + exp.Message;
                    }
                    finally
                    {
                        if (m_dTransaction != null) m_dTransaction.Dispose();
                        m_dTransaction = null;
                    }
                }
                // Reached after every row has been handled, whatever each row's outcome.
                return true;
            }
            catch (Exception exp)
            {
                strErrMsg = exp.Message;
                return false;
            }
            finally
            {
                if (dDataTable != null) dDataTable.Dispose();
                if (m_dTransaction != null) m_dTransaction.Dispose();
                if (m_dCommand != null) m_dCommand.Dispose(); m_dCommand = null;
                m_dCommand = null; m_dTransaction = null; dDataTable = null;
                // The adapter is released only if it was created, and then the connection is
                // closed.
                if (m_dDataAdapter != null) this.m_UserInfo.CloseDbDataAdapter(m_dDataAdapter);
                this.m_UserInfo.CloseConnection();
                m_dDataAdapter = null;
            }
        }

        /// <summary>
        /// 读项目阶段详细列表信息
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataTable ReadOpDetailInfo(out string strErrMsg)
        {
            strErrMsg = "";
            DataTable dDataTable = null;
            BelralinCommand dCommand = null;
            BelralinDataAdapter dDataAdapter = null;
            // Returns every phase row with its project's name, code, dates, area and percent,
            // sorted by OpName. The inner join omits projects without phases, and the B.* columns
            // follow the project columns.
            string strSql = @"select A.OpName,A.OpCode,A.BDate,A.EDate,A.BuildArea,A.[Percent], B.*,C.DWorkPhaseName from TBOPCOPY A inner join tbOpInfoDetailCopy B on A.OpNum=B.OpNum left join tbDesignWorkPhaseDic C on B.DWorkPhaseNum=C.DWorkPhaseNum order by A.OpName";
            if (!this.m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                dCommand = this.m_UserInfo.CreateCommand();
                dDataAdapter = this.m_UserInfo.CreateDataAdapter(dCommand);
                dDataAdapter.SelectCommand.CommandText = strSql;
                dDataTable = new DataTable();
                this.m_UserInfo.DataAdapterFill(dDataAdapter, dDataTable);
                return dDataTable;
            }
            catch (Exception exp)
            {
                strErrMsg = exp.Message;
                return null;
            }
            finally
            {
                if (dDataTable != null) dDataTable.Dispose();
                if (dCommand != null) dCommand.Dispose();
                dDataTable = null; dCommand = null;
                this.m_UserInfo.CloseDbDataAdapter(dDataAdapter);
                dDataAdapter = null;
                this.m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 批量保存项目阶段信息
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="strForeignKey"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool BatchSaveProjectDetailInfo(DataTable dt, string strForeignKey, out string strErrMsg)
        {
            // Imports phase rows from dt. Each row is matched to an existing project by code and
            // name, then inserts or updates its phase and copies dates and area onto the project
            // copy, in one transaction per row. Results go into ErrMsg, and true is returned even
            // when rows fail.
            strErrMsg = "";
            if (!dt.Columns.Contains("OpCode"))
            {
                strErrMsg = "项目编号字段不存在";
                return false;
            }
            if (!dt.Columns.Contains("OpName"))
            {
                strErrMsg = "项目名称字段不存在";
                return false;
            }
            BelralinTransaction m_dTransaction = null;
            BelralinDataAdapter m_dDataAdapter = null;
            BelralinCommand m_dCommand = null;
            object objTemp = null;
            string strSql = "";
            string strColumList = "";
            string strColumList2 = "";
            string strParamist = "";
            string strColumList3 = "";
            string strColumList4 = "";
            DataTable dDataTable = null;
            DataRow[] rowParents = null;
            // The update matches on both OpNum and DWorkPhaseNum. strColumList3 and strColumList4
            // stay empty here, so {2} and {3} add nothing to the insert.
            strSql = @"insert into tbOpInfoDetailCopy({0}{2}) values({1}{3})";
            string strSqlExist = @"update tbOpInfoDetailCopy set {0} where OpNum=@OpNum and DWorkPhaseNum=@DWorkPhaseNum";

            //打开连接
            if (!this.m_UserInfo.InitConnection(out strErrMsg)) return false;
            string strSql1 = "";
            string strSql2 = "";
            bool bFlag = false;

            string strSqlCop = "";
            string strTemp = "";
            string strOpCodeTmp = "";
            string strErrMsgTmp = "";
            try
            {
                m_dCommand = this.m_UserInfo.CreateCommand();
                m_dDataAdapter = this.m_UserInfo.CreateDataAdapter(m_dCommand);
                // The condition 1>2 matches no rows, so only the tbOpInfoDetailCopy schema is
                // loaded.
                m_dDataAdapter.SelectCommand.CommandText = "select * from tbOpInfoDetailCopy where 1>2";
                dDataTable = new DataTable();
                this.m_UserInfo.DataAdapterFill(m_dDataAdapter, dDataTable);

                //读阶段
                if (!this.m_UserInfo.DidscDS.Tables.Contains("tbDesignWorkPhaseDic")) // 读设计阶段字典
                {
                    // The phase dictionary is cached in DidscDS under the name checked above and
                    // is reused by later imports.
                    m_dDataAdapter.SelectCommand.CommandText = "SELECT * FROM TBDESIGNWORKPHASEDIC order by DWorkPhaseNum";
                    this.m_UserInfo.DataAdapterFill(m_dDataAdapter, this.m_UserInfo.DidscDS, "tbDesignWorkPhaseDic");
                }


                //将要导入的数据集与原始数据集列进行组合
                foreach (DataColumn dDataColumn in dDataTable.Columns)
                {
                    // 如果传过来的DataTable没有这个列，则忽略，不进行组合
                    if (!dt.Columns.Contains(dDataColumn.ColumnName))
                    {
                    }
                    else
                    {
                        // OpNum and DWorkPhaseNum go into the insert lists but not into SET, since
                        // they are the update's keys. Columns missing from dt are left out of all
                        // three lists.
                        strColumList += "," + dDataColumn.ColumnName.ToUpper();
                        strParamist += ",@" + dDataColumn.ColumnName.ToUpper();
                        // 传过来的参数包含OpNum和DWorkPhaseNum不进行更新
                        if (String.Compare(dDataColumn.ColumnName, "OpNum", true) == 0
                           || String.Compare(dDataColumn.ColumnName, "DWorkPhaseNum", true) == 0)
                        {
                            continue;
                        }
                        strColumList2 += string.Format(",{0}=@{0}", dDataColumn.ColumnName.ToUpper());
                    }
                }
                strColumList = strColumList.Substring(1);
                strParamist = strParamist.Substring(1);
                strColumList2 = strColumList2.Substring(1);
                strSql = string.Format(strSql, strColumList, strParamist, strColumList3, strColumList4);
                strSqlExist = string.Format(strSqlExist, strColumList2);

                foreach (DataRow drow in dt.Rows)
                {
                    // ErrMsg, DWorkPhaseName, BDate, EDate and FinishBargainAmount are read here,
                    // outside the per-row try. If one of them is missing from dt, the import ends
                    // with false.
                    if (drow["OpCode"].ToString().Trim() == "")
                    {
                        drow["ErrMsg"] = "项目编号不能为空！";
                        continue;
                    }
                    if (drow["OpName"].ToString().Trim() == "")
                    {
                        drow["ErrMsg"] = "项目名称不能为空！";
                        continue;
                    }
                    if (drow["DWorkPhaseName"].ToString().Trim() == "")
                    {
                        drow["ErrMsg"] = "项目阶段不能为空！";
                        continue;
                    }

                    if (drow["BDate"].ToString().Trim() == "")
                    {
                        drow["ErrMsg"] = "开始日期不能为空！";
                        continue;
                    }
                    if (drow["EDate"].ToString().Trim() == "")
                    {
                        drow["ErrMsg"] = "结束日期不能为空！";
                        continue;
                    }
                    if (drow["FinishBargainAmount"].ToString().Trim() == "")
                    {
                        drow["ErrMsg"] = "完成合同额不能为空！";
                        continue;
                    }
                    try
                    {
                        // strOpCodeTmp and strErrMsgTmp hold the trimmed code and name used by
                        // every lookup for this row. bFlag and strSql1, the phase code, are reset
                        // so nothing carries over from the previous row.
                        strOpCodeTmp = drow["OpCode"].ToString().Trim();
                        strErrMsgTmp = drow["OpName"].ToString().Trim();
                        bFlag = false;
                        strSql1 = "";

                        // 0:存在
                        m_dCommand.Parameters.Clear();

                        //阶段专业
                        strSql2 = "";
                        if (dt.Columns.Contains("DWorkPhaseName") && drow["DWorkPhaseName"].ToString().Trim() != "")
                        {
                            // The phase name resolves to its number through the cached dictionary.
                            // An unknown name leaves strSql1 empty, which is bound as DBNull and
                            // looked up as ''.
                            rowParents = this.m_UserInfo.DidscDS.Tables["tbDesignWorkPhaseDic"].Select(
                                    string.Format("DWorkPhaseName='{0}'", SqlText(drow["DWorkPhaseName"].ToString().Trim()))
                                    );
                            if (rowParents != null && rowParents.Length > 0)
                                strSql1 = rowParents[0]["DWorkPhaseNum"].ToString();

                        }
                        //判断项目信息是否存在，不存在直接跳过
                        m_dCommand.CommandText = string.Format("select OpNum from TBOPCOPY where OpName='{0}' and OpCode='{1}'", SqlText(strErrMsgTmp), SqlText(strOpCodeTmp));
                        // Phases are imported only for projects that already exist with this name
                        // and code. Other rows are reported in ErrMsg and skipped.
                        objTemp = m_dCommand.ExecuteScalar();
                        if (objTemp == null || objTemp == DBNull.Value)
                        {
                            //项目信息不存在
                            drow["ErrMsg"] = string.Format("项目：{0} 不存在，未能导入其阶段信息！", strErrMsgTmp);
                            continue;
                        }

                        //判断列表是否存在，存在覆盖
                        m_dCommand.CommandText = string.Format("select opnum from tbOpInfoDetailCopy where opnum in (select OpNum from TBOPCOPY where Opcode='{0}' and OpName='{1}') and DWorkPhaseNum='{2}'", SqlText(strOpCodeTmp), SqlText(strErrMsgTmp), SqlText(strSql1));
                        objTemp = m_dCommand.ExecuteScalar();
                        // An existing row for this phase turns the import into an update of that
                        // row, and strSql2 keeps its OpNum.
                        if (objTemp != null && objTemp != DBNull.Value)
                        {
                            strSql2 = objTemp.ToString();
                            bFlag = true;
                        }
                        //读项目信息
                        if (this.m_UserInfo.DataType == DatabaseType.SQLite)
                        {
                            m_dDataAdapter.SelectCommand.CommandText = string.Format("select * from TBOPCOPY where Opcode='{0}' and OpName='{1}' limit 1", SqlText(strOpCodeTmp), SqlText(strErrMsgTmp));
                        }
                        else
                        {
                            m_dDataAdapter.SelectCommand.CommandText = string.Format("select top 1 * from TBOPCOPY where Opcode='{0}' and OpName='{1}'", SqlText(strOpCodeTmp), SqlText(strErrMsgTmp));
                        }

                        // For an update, the copy row that owns the phase is loaded by its OpNum.
                        // Otherwise, the first copy with the code and name is loaded.
                        if (strSql2.Trim() != "" && bFlag)
                        {
                            m_dDataAdapter.SelectCommand.CommandText = string.Format("select * from TBOPCOPY where OpNum=" + strSql2);
                        }

                        DataTable dTemp = new DataTable();
                        this.m_UserInfo.DataAdapterFill(m_dDataAdapter, dTemp);
                        // Rows[0] exists because the project was found above. The imported dates
                        // and area are copied onto it, percent is cleared, and drow takes its
                        // OpNum.
                        dTemp.Rows[0]["BDate"] = drow["BDate"];
                        dTemp.Rows[0]["EDate"] = drow["EDate"];
                        dTemp.Rows[0]["BUILDAREA"] = drow["BUILDAREA"];
                        dTemp.Rows[0]["percent"] = DBNull.Value;
                        drow["OpNum"] = dTemp.Rows[0]["OpNum"];

                        m_dCommand.CommandText = string.Format("select opnum from tbOpInfoDetailCopy where opnum in (select OpNum from TBOPCOPY where Opcode='{0}' and OpName='{1}')", SqlText(strOpCodeTmp), SqlText(strErrMsgTmp));
                        objTemp = m_dCommand.ExecuteScalar();

                        #region 新增或者更新基本信息
                        m_dTransaction = this.m_UserInfo.BeginTransaction();
                        m_dCommand.Transaction = m_dTransaction;
                        // This follows the same cloning rule as UpdateProjectOpInfoDetail. A new
                        // phase for a project that already has phase rows gets a new copy row with
                        // OpNum max+1 and the new dates; the project's first phase reuses its row.
                        if (!bFlag && objTemp != null && objTemp != DBNull.Value)
                        {
                            m_dCommand.CommandText = "select max(OpNum) from tbOpCopy";
                            objTemp = m_dCommand.ExecuteScalar();
                            if (objTemp != null && objTemp != DBNull.Value && int.Parse(objTemp.ToString()) > 0)
                                drow["OpNum"] = int.Parse(objTemp.ToString()) + 1;
                            else
                                drow["OpNum"] = 1;

                            dTemp.Rows[0]["OpNum"] = drow["OpNum"];
                            strSqlCop = "insert into tbOpCopy({0}) values({1})";
                            strTemp = "";
                            // strColumList is reused for the clone's parameter list. The phase
                            // statements were formatted before the row loop, so they are not
                            // affected.
                            strColumList = "";
                            foreach (DataColumn dDataColumn in dTemp.Columns)
                            {
                                if (String.Compare(dDataColumn.ColumnName, "Memo", true) == 0)
                                    strTemp += ",[" + dDataColumn.ColumnName.ToUpper() + "]";
                                else if (String.Compare(dDataColumn.ColumnName, "percent", true) == 0)
                                    strTemp += ",[" + dDataColumn.ColumnName.ToUpper() + "]";
                                else
                                    strTemp += "," + dDataColumn.ColumnName.ToUpper();
                                strColumList += ",@" + dDataColumn.ColumnName.ToUpper();

                                if (dDataColumn.DataType == typeof(Byte[]))
                                {
                                    m_dCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dDataColumn.ColumnName.ToUpper(), dTemp.Rows[0][dDataColumn.ColumnName], 1));
                                }
                                else if (dDataColumn.DataType == typeof(DateTime))
                                {
                                    m_dCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dDataColumn.ColumnName.ToUpper(), dTemp.Rows[0][dDataColumn.ColumnName], 2));
                                }
                                else
                                {
                                    m_dCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dDataColumn.ColumnName.ToUpper(), dTemp.Rows[0][dDataColumn.ColumnName], -1));
                                }
                            }

                            strTemp = strTemp.Substring(1);
                            strColumList = strColumList.Substring(1);
                            m_dCommand.CommandText = string.Format(strSqlCop, strTemp, strColumList);
                            m_dCommand.ExecuteNonQuery();
                        }

                        //保存阶段信息
                        m_dCommand.Parameters.Clear();

                        if (bFlag)
                            m_dCommand.CommandText = strSqlExist;
                        else
                            m_dCommand.CommandText = strSql;
                        // OpNum is bound to drow's OpNum, whether existing, reused or newly
                        // cloned. DWorkPhaseNum is bound to the looked-up code; other shared
                        // columns take drow's values.
                        foreach (DataColumn dDataColumn in dDataTable.Columns)
                        {
                            // 如果传过来的DataTable没有这个列，则忽略，不进行插入或更新
                            if (!dt.Columns.Contains(dDataColumn.ColumnName))
                            {
                            }
                            else if (String.Compare(dDataColumn.ColumnName, "DWorkPhaseNum", true) == 0)
                                if (strSql1 != "")
                                    m_dCommand.Parameters.Add(m_UserInfo.CreateParamter("@DWorkPhaseNum", strSql1, -1));
                                else
                                    m_dCommand.Parameters.Add(m_UserInfo.CreateParamter("@DWorkPhaseNum", DBNull.Value, -1));
                            else if (String.Compare(dDataColumn.ColumnName, "OpNum", true) == 0)
                                m_dCommand.Parameters.Add(this.m_UserInfo.CreateParamter("@OpNum", drow["OpNum"], -1));
                            else
                            {
                                if (dDataColumn.DataType == typeof(Byte[]))
                                {
                                    m_dCommand.Parameters.Add(this.m_UserInfo.CreateParamter("@" + dDataColumn.ColumnName.ToUpper(), drow[dDataColumn.ColumnName], 1));
                                }
                                else if (dDataColumn.DataType == typeof(DateTime))
                                {
                                    m_dCommand.Parameters.Add(this.m_UserInfo.CreateParamter("@" + dDataColumn.ColumnName.ToUpper(), drow[dDataColumn.ColumnName], 2));
                                }
                                else
                                {
                                    m_dCommand.Parameters.Add(this.m_UserInfo.CreateParamter("@" + dDataColumn.ColumnName.ToUpper(), drow[dDataColumn.ColumnName], -1));
                                }
                            }
                        }
                        m_dCommand.ExecuteNonQuery();

                        m_dCommand.Parameters.Clear();
                        // A DBNull BuildArea writes null directly instead of binding a parameter.
                        // BDate and EDate are cast to DateTime, so they must hold DateTime values;
                        // anything else throws and the row rolls back.
                        if (drow["BuildArea"] != DBNull.Value)
                        {
                            m_dCommand.CommandText = string.Format("update TBOPCOPY set Bdate='{0}',edate='{1}',BuildArea=@BUILDAREA where OpNum={2}", ((DateTime)drow["BDate"]).ToString("yyyy-MM-dd"), ((DateTime)drow["EDate"]).ToString("yyyy-MM-dd"), drow["opnum"]);
                            m_dCommand.Parameters.Add(this.m_UserInfo.CreateParamter("@BUILDAREA", drow["BuildArea"], -1));
                        }
                        else
                        {
                            m_dCommand.CommandText = string.Format("update TBOPCOPY set Bdate='{0}',edate='{1}',BuildArea=null where OpNum={2}", ((DateTime)drow["BDate"]).ToString("yyyy-MM-dd"), ((DateTime)drow["EDate"]).ToString("yyyy-MM-dd"), drow["opnum"]);
                        }

                        m_dCommand.ExecuteNonQuery();

                        strTemp = "";
                        // For phase numbers 210, 220 and 230, imported values are moved between
                        // columns of the phase rows. For 210, Scale moves into WorkScale; for 230,
                        // WATER moves into WorkScale; in both cases the source is cleared. When
                        // FinishReportCount was left empty, the matching report column
                        // (SCALEREPORTS, TERRAREPORTS or WATERREPORTS) moves into it. The
                        // statement is keyed on OpNum alone.
                        if (strSql1 == "210")
                        {
                            strTemp = "Update tbOpInfoDetailCopy set WorkScale=Scale,Scale=null";
                            if (drow["SCALEREPORTS"] != DBNull.Value && drow["FinishReportCount"] == DBNull.Value)
                                //完成张数 没填
                                strTemp += ",FinishReportCount=SCALEREPORTS,SCALEREPORTS=null";


                            strTemp += " where OpNum=" + drow["OpNum"].ToString();
                        }
                        else if (strSql1 == "220")
                        {
                            if (drow["TERRAREPORTS"] != DBNull.Value && drow["FinishReportCount"] == DBNull.Value)
                            {
                                strTemp = "update tbOpInfoDetailCopy set FinishReportCount=TERRAREPORTS,TERRAREPORTS=null";

                                strTemp += " where OpNum=" + drow["OpNum"].ToString();
                            }
                        }
                        else if (strSql1 == "230")
                        {
                            strTemp = "Update tbOpInfoDetailCopy set WorkScale=WATER,WATER=null";
                            if (drow["WATERREPORTS"] != DBNull.Value && drow["FinishReportCount"] == DBNull.Value)
                                //完成张数 没填
                                strTemp += ",FinishReportCount=WATERREPORTS,WATERREPORTS=null";
                            strTemp += " where OpNum=" + drow["OpNum"].ToString();
                        }

                        // strTemp stays empty for other phases, and for 220 when no report column
                        // needs moving, so no extra statement runs.
                        if (strTemp.Trim() != "")
                        {
                            m_dCommand.CommandText = strTemp;
                            m_dCommand.ExecuteNonQuery();
                        }

                        // One commit covers the clone, the phase write, the project update and the
                        // column moves for this row.
                        m_dTransaction.Commit();

                        if (bFlag)
                            drow["ErrMsg"] = "更新项目阶段信息成功！";
                        else
                            drow["ErrMsg"] = "新增项目阶段信息成功！";
                        #endregion
                    }
                    catch (Exception exp)
                    {
                        if (m_dTransaction != null)
                            m_dTransaction.Rollback();
                        if (bFlag)
                            drow["ErrMsg"] = "更新项目阶段信息失败：" + exp.Message;
                        else
                            drow["ErrMsg"] = "新增项目阶段信息失败：" + exp.Message;
                    }
                    finally
                    {
                        if (m_dTransaction != null) m_dTransaction.Dispose();
                        m_dTransaction = null;
                    }
                }
                // Reached after every row has been handled. Per-row success or failure is only
                // visible in each row's ErrMsg.
                return true;
            }
            catch (Exception exp)
            {
                strErrMsg = exp.Message;
                return false;
            }
            finally
            {
                if (dDataTable != null) dDataTable.Dispose();
                if (m_dTransaction != null) m_dTransaction.Dispose();
                if (m_dCommand != null) m_dCommand.Dispose(); m_dCommand = null;
                m_dCommand = null; m_dTransaction = null; dDataTable = null;
                if (m_dDataAdapter != null) this.m_UserInfo.CloseDbDataAdapter(m_dDataAdapter);
                this.m_UserInfo.CloseConnection();
                m_dDataAdapter = null;
            }
        }
    }
}
