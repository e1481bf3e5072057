/*
 * Reads and writes project records (tbOp), their phase rows (tbOpInfoDetail), contract lists,
 * custom project rows and lookup dictionaries through a UserInfo object that supplies the
 * connection, commands, adapters, transactions, the DataType switch and the shared DidscDS
 * dictionary cache. Most public methods follow the same cycle: build SQL text, with a separate
 * variant when DataType is SQLite or Access; call InitConnection; run the commands inside try;
 * report failure through strErrMsg; and call CloseConnection in finally. Values placed directly
 * into SQL text pass through SqlText, while row data is bound as parameters made by
 * CreateParamter. A project can own several tbOp rows that share OpCode and OpName, one for each
 * phase, and each has its own OpNum taken as max(OpNum)+1. The phase methods clone such rows when
 * a phase is added and remove them when it is deleted.
 */
using System;
using System.Collections.Generic;
using System.Data;
namespace Epdm.OperationLogic
{
    /// <summary>
    /// Holds no data of its own except m_UserInfo. Each method opens and closes its own connection,
    /// so the methods do not depend on being called in a set order. Several of them read or refill
    /// dictionary tables kept in m_UserInfo.DidscDS, and those tables outlive the call.
    /// </summary>
    public class ProjectInfoClass
    {
        #region Grobal Variants
        /// <summary>
        /// Set in the constructor and used by every method except GetProjectUserInfo, which
        /// declares a local instance of the same name. It provides InitConnection and
        /// CloseConnection, the CreateCommand, CreateDataAdapter and CreateParamter factories,
        /// BeginTransaction, the DataType switch and the DidscDS cache.
        /// </summary>
        private UserInfo m_UserInfo = null;
        #endregion

        /// <summary>
        /// The constructor only obtains the UserInfo instance. No connection is opened until a
        /// method calls InitConnection.
        /// </summary>
        public ProjectInfoClass()
        {
            m_UserInfo = UserInfo.CreateInstance();
        }

        /// <summary>
        /// Doubles every single quote so the text can sit between quotes in SQL built with
        /// string.Format. For example, a'b becomes a''b, which the database reads back as a'b. Any
        /// object is turned into text with ToString first, so a DBNull column value becomes an
        /// empty string. A null reference returns null, which string.Format then renders as
        /// nothing, giving '' inside the quotes.
        /// </summary>
        private static string SqlText(object value)
        {
            if (value == null) return null;
            return value.ToString().Replace("'", "''");
        }
        #region Common
        /// <summary>
        /// Loads the lookup tables into the shared m_UserInfo.DidscDS. A table already cached is
        /// kept and not queried again, so repeated calls only fetch what is not cached yet. Returns
        /// true when the loop finishes. Returns false with strErrMsg set when the connection fails
        /// or any fill throws; tables filled before the failure stay in the cache.
        /// </summary>
        public bool ReadProjectInfoDiscDataSet(out string strErrMsg)
        {
            #region Variants
            strErrMsg = "";
            BelralinCommand myCommand = null;
            BelralinDataAdapter myDbDataAdapter = null;
            // Each name here serves as the DidscDS table name and as a switch label below. If a
            // name is added here without a matching case, the fill runs whatever CommandText the
            // previous table left on the adapter and stores that result under the new name.
            string[] strTableNameArr = { "TBSTATEDIC", "TBCITYDIC", "TBPRJGROUPDIC", 
             "TBPROJECTLEVEL", "tbOpTypeDic", "tbTradeTypeBoundDic","TBDEPART",
             "TBUSERINFO","TBDESIGNWORKPHASEDIC","tbBuildSizeDicNew"};
            #endregion
            // When InitConnection fails the method returns before the try, so the finally block
            // and its CloseConnection do not run on this path. strErrMsg then holds
            // InitConnection's own message.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                #region Variants Initial
                // The command and the adapter built on it are reused for every table in the loop;
                // only the SelectCommand text changes between fills.
                myCommand = m_UserInfo.CreateCommand();
                myDbDataAdapter = m_UserInfo.CreateDataAdapter(myCommand);
                // TBPRJGROUPDIC is dropped on every call, so it is re-read each time. The save
                // methods can insert rows into tbPrjGroupDic, and SaveOpAndDetailInfo refreshes
                // this same cached table after such an insert.
                if (m_UserInfo.DidscDS.Tables.Contains("TBPRJGROUPDIC"))
                    m_UserInfo.DidscDS.Tables.Remove("TBPRJGROUPDIC");
                #endregion
                foreach (string strTable in strTableNameArr)
                {
                    // Tables already cached are skipped. The test is by name only, so apart from
                    // TBPRJGROUPDIC a cached copy is never refreshed by this method, even if the
                    // database has changed.
                    if (!m_UserInfo.DidscDS.Tables.Contains(strTable))
                    {
                        // Picks the SELECT for this table. Most queries order by the table's
                        // number column, so the cached rows keep a fixed order; TBPRJGROUPDIC and
                        // TBPROJECTLEVEL have no ORDER BY and keep whatever order the database
                        // returns.
                        switch (strTable)
                        {
                            case "TBSTATEDIC":
                                // Provinces are ordered by xzqdm rather than by their number
                                // column; BatchSaveProjectInfo loads the same table with the same
                                // ordering when it is not cached.
                                myDbDataAdapter.SelectCommand.CommandText = "SELECT * FROM TBSTATEDIC ORDER BY xzqdm";
                                break;
                            case "TBCITYDIC":
                                myDbDataAdapter.SelectCommand.CommandText = "SELECT * FROM TBCITYDIC ORDER BY CITYNUM";
                                break;
                            case "TBPRJGROUPDIC":
                                myDbDataAdapter.SelectCommand.CommandText = "SELECT * FROM TBPRJGROUPDIC";
                                break;
                            case "TBPROJECTLEVEL":
                                myDbDataAdapter.SelectCommand.CommandText = "SELECT * FROM TBPROJECTLEVEL";
                                break;
                            case "tbOpTypeDic":
                                myDbDataAdapter.SelectCommand.CommandText = "SELECT * FROM tbOpTypeDic ORDER BY OpTypeNum";
                                break;
                            case "tbTradeTypeBoundDic":
                                myDbDataAdapter.SelectCommand.CommandText = "SELECT * FROM tbTradeTypeBoundDic ORDER BY TRADETYPENUM";
                                break;
                            case "TBDEPART":
                                // Departments are sorted by parent department first and then by
                                // SORTNUM, so the children of each parent come out together in
                                // their set order.
                                myDbDataAdapter.SelectCommand.CommandText = "SELECT * FROM TBDEPART ORDER BY PREDEPARTNUM,SORTNUM";
                                break;
                            case "TBUSERINFO":
                                // Users come out grouped by department, then by user number.
                                myDbDataAdapter.SelectCommand.CommandText = "SELECT * FROM TBUSERINFO ORDER BY DEPARTNUM,USERNUM";
                                break;
                            case "TBDESIGNWORKPHASEDIC":
                                myDbDataAdapter.SelectCommand.CommandText = "SELECT * FROM TBDESIGNWORKPHASEDIC order by DWorkPhaseNum";
                                break;
                            case "tbBuildSizeDicNew":
                                // Only the distinct combinations of trade type and trade bound
                                // number and name are kept. The cached tbBuildSizeDicNew therefore
                                // has one row per TradeTypeNum and TradeBoundNum pair, not the
                                // table's full rows.
                                myDbDataAdapter.SelectCommand.CommandText =
                                           "select distinct TradeTypeNum,TradeBoundNum,TradeTypeName,TradeBoundName from tbBuildSizeDicNew order by TradeTypeNum,TradeBoundNum";
                                break;

                        }
                        // Fills DidscDS under the array name, and later code finds the table by
                        // that name. If the fill throws, the loop stops and the catch reports the
                        // message.
                        m_UserInfo.DataAdapterFill(myDbDataAdapter, m_UserInfo.DidscDS, strTable);
                    }
                }
            }
            catch (Exception ex)
            {
                // The first failure ends the whole load. The caller gets false, and strErrMsg
                // carries the exception text in place of the empty string set at the start.
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                //提前对数据库操作的对象进行Dispose;
                if (myCommand != null)
                    myCommand.Dispose();
                myCommand = null;
                // Adapter and connection are released through m_UserInfo whether the load
                // succeeded or failed, because this runs in finally.
                m_UserInfo.CloseDbDataAdapter(myDbDataAdapter);
                myDbDataAdapter = null;
                m_UserInfo.CloseConnection();//关闭数据库连接
            }
            // Reached only when every missing table was filled without an exception.
            return true;
        }
        #endregion
        /// <summary>
        /// Returns the distinct project rows matching strFilter, newest CrDate first. User,
        /// contract, type, group, province and city names are added by LEFT JOIN, so a project with
        /// an unmatched lookup still appears, with nulls in those columns. strFilter is inserted as
        /// raw SQL after WHERE (1=1), so it must be empty or begin with AND, for example " AND
        /// TBOP.OPTYPENUM='3'". On failure the method returns null and sets strErrMsg.
        /// </summary>
        public DataTable ReadProjectInfoDataTable(string strFilter, out string strErrMsg)
        {
            #region Variants
            strErrMsg = "";
            BelralinCommand myCommand = null;
            BelralinDataAdapter myDbDataAdapter = null;
            System.Data.DataTable myDataTable = null;
            // OPSIZE is split at character 60. OpSize1 holds characters 1 to 60 and OpSize2 holds
            // characters 61 onward, up to 3000 more. BatchSaveProjectInfo reverses this split when
            // it rebuilds OpSize from the two halves.
            string strSql = " SELECT distinct TBOP.SGTSerialNum,TBOP.SGTRecordNum,TBOP.BARGAINNUM,  TBOP.OPCODE, TBOP.OPNAME, TBOP.OPTYPENUM, TBOP.OPSIZE,SubString(TBOP.OPSIZE,1,60) as OpSize1,SubString(TBOP.OPSIZE,61,3000) as OpSize2,TBOP.SETDOC, TBOP.OPWORKNUM, TBOP.OPMEMO, TBOP.USERNUM,TBOP.TradeBoundNum, TBOP.COMDATE, TBOP.CRDATE, TBOP.MEMO,TBOP.PRIUSERNUM, TBBARGAIN.BARGAINNAME, TBOP.PROLEVELNAME, TBOPTYPEDIC.OPTYPENAME, TBUSERINFO1.USERNAME, TBUSERINFO2.USERNAME PRIUSERNAME, TBOP.ISCHILDOP,TBOP.DEPARTNAME,TBOP.ARMYINNEROP,tbOp.PrjGroupID, tbOp.ProvinceNum, tbOp.CityNum, tbStateDic.StateName,tbCityDic.CityName, tbOp.ISSELECT,TBOP.IsBackUp,TBOP.JOBALWAYSTIME,TBOP.BUILDADDRESS,TBOP.BARGAINCODE,TBBARGAIN.PROJECTPLACENUM,tbPrjGroupDic.Name as PrjGroupName FROM TBOP TBOP LEFT JOIN TBUSERINFO    TBUSERINFO1   ON  TBOP.USERNUM     = TBUSERINFO1.USERNUM LEFT JOIN TBUSERINFO    TBUSERINFO2   ON  TBOP.PRIUSERNUM  = TBUSERINFO2.USERNUM LEFT JOIN TBBARGAIN     TBBARGAIN     ON  TBOP.BARGAINNUM  = TBBARGAIN.BARGAINNUM LEFT JOIN TBOPTYPEDIC   TBOPTYPEDIC   ON  TBOP.OPTYPENUM   = TBOPTYPEDIC.OPTYPENUM left join tbPrjGroupDic tbPrjGroupDic on  tbPrjGroupDic.ID = tbOp.PrjGroupID left join tbStateDic tbStateDic on  tbOp.ProvinceNum = tbStateDic.StateNum left join tbCityDic tbCityDic on  tbOp.CityNum = tbCityDic.CityNum  WHERE (1=1) {0} order by tbOp.CrDate desc";
            // SQLite names the substring function SubStr, so that engine gets a copy of the query
            // differing only in those two calls. Every other DataType runs the SubString form.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSql = " SELECT distinct TBOP.SGTSerialNum,TBOP.SGTRecordNum,TBOP.BARGAINNUM,  TBOP.OPCODE, TBOP.OPNAME, TBOP.OPTYPENUM, TBOP.OPSIZE,SubStr(TBOP.OPSIZE,1,60) as OpSize1,SubStr(TBOP.OPSIZE,61,3000) as OpSize2,TBOP.SETDOC, TBOP.OPWORKNUM, TBOP.OPMEMO, TBOP.USERNUM,TBOP.TradeBoundNum, TBOP.COMDATE, TBOP.CRDATE, TBOP.MEMO,TBOP.PRIUSERNUM, TBBARGAIN.BARGAINNAME, TBOP.PROLEVELNAME, TBOPTYPEDIC.OPTYPENAME, TBUSERINFO1.USERNAME, TBUSERINFO2.USERNAME PRIUSERNAME, TBOP.ISCHILDOP,TBOP.DEPARTNAME,TBOP.ARMYINNEROP,tbOp.PrjGroupID, tbOp.ProvinceNum, tbOp.CityNum, tbStateDic.StateName,tbCityDic.CityName, tbOp.ISSELECT,TBOP.IsBackUp,TBOP.JOBALWAYSTIME,TBOP.BUILDADDRESS,TBOP.BARGAINCODE,TBBARGAIN.PROJECTPLACENUM,tbPrjGroupDic.Name as PrjGroupName FROM TBOP TBOP LEFT JOIN TBUSERINFO    TBUSERINFO1   ON  TBOP.USERNUM     = TBUSERINFO1.USERNUM LEFT JOIN TBUSERINFO    TBUSERINFO2   ON  TBOP.PRIUSERNUM  = TBUSERINFO2.USERNUM LEFT JOIN TBBARGAIN     TBBARGAIN     ON  TBOP.BARGAINNUM  = TBBARGAIN.BARGAINNUM LEFT JOIN TBOPTYPEDIC   TBOPTYPEDIC   ON  TBOP.OPTYPENUM   = TBOPTYPEDIC.OPTYPENUM left join tbPrjGroupDic tbPrjGroupDic on  tbPrjGroupDic.ID = tbOp.PrjGroupID left join tbStateDic tbStateDic on  tbOp.ProvinceNum = tbStateDic.StateNum left join tbCityDic tbCityDic on  tbOp.CityNum = tbCityDic.CityNum  WHERE (1=1) {0} order by tbOp.CrDate desc";
            }
            // The {0} slot receives strFilter unchanged. An empty filter leaves just WHERE (1=1),
            // which returns every project.
            strSql = string.Format(strSql, strFilter);
            #endregion
            // A failed connection returns null before the try, and strErrMsg then holds
            // InitConnection's message.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {

                myCommand = m_UserInfo.CreateCommand();
                myDataTable = new DataTable();
                // The adapter is created on myCommand, and the query is set through the adapter's
                // SelectCommand before the fill.
                myDbDataAdapter = m_UserInfo.CreateDataAdapter(myCommand);
                myDbDataAdapter.SelectCommand.CommandText = strSql;
                m_UserInfo.DataAdapterFill(myDbDataAdapter, myDataTable);
                return myDataTable;
            }
            catch (System.Exception ex)
            {
                // Any database or SQL error, including a malformed strFilter, returns null, so
                // callers must test for null and read strErrMsg.
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                //提前对数据库操作的对象进行Dispose;
                if (myDataTable != null)
                    myDataTable.Dispose();
                if (myCommand != null)
                    myCommand.Dispose();
                myCommand = null;
                myDataTable = null;
                m_UserInfo.CloseDbDataAdapter(myDbDataAdapter);
                // The connection is closed after the adapter is released, on success and on
                // failure.
                m_UserInfo.CloseConnection();
                myDbDataAdapter = null;
            }
        }
        /// <summary>
        /// Same filter rule, joins and ordering as ReadProjectInfoDataTable. This version also
        /// returns OpNum, the KcSj company columns, the builder contact columns, ZJBSerialNumber
        /// and IsForeign. BARGAINNAME is taken from tbOp itself instead of the joined tbBargain
        /// row.
        /// </summary>
        public DataTable ReadProjectInfoNewDataTable(string strFilter, out string strErrMsg)
        {
            #region Variants
            strErrMsg = "";
            BelralinCommand myCommand = null;
            BelralinDataAdapter myDbDataAdapter = null;
            System.Data.DataTable myDataTable = null;
            // BARGAINNAME comes from TBOP here, so it shows what was stored with the project even
            // when BARGAINNUM matches no tbBargain row. PROJECTPLACENUM still comes from the join
            // and is null in that case.
            string strSql = " SELECT distinct  tbOP.OpNum, tbOP.KcSjCompany,tbOP.KcSjCompanyCertLevel,tbOP.BuilderContactPerson,tbOP.BuilderMobilePhone,tbOp.ZJBSerialNumber,tbOP.BuilderPhone, TBOP.SGTSerialNum,TBOP.SGTRecordNum,TBOP.BARGAINNUM,  TBOP.OPCODE, TBOP.OPNAME, TBOP.OPTYPENUM, TBOP.OPSIZE,SubString(TBOP.OPSIZE,1,60) as OpSize1,SubString(TBOP.OPSIZE,61,3000) as OpSize2,TBOP.SETDOC, TBOP.OPWORKNUM, TBOP.OPMEMO, TBOP.USERNUM,TBOP.TradeBoundNum, TBOP.COMDATE, TBOP.CRDATE, TBOP.MEMO,TBOP.PRIUSERNUM, TBOP.BARGAINNAME, TBOP.PROLEVELNAME, TBOPTYPEDIC.OPTYPENAME, TBUSERINFO1.USERNAME, TBUSERINFO2.USERNAME PRIUSERNAME, TBOP.ISCHILDOP,TBOP.DEPARTNAME,TBOP.ARMYINNEROP,tbOp.PrjGroupID, tbOp.ProvinceNum, tbOp.CityNum, tbStateDic.StateName,tbCityDic.CityName, tbOp.ISSELECT,TBOP.IsBackUp,TBOP.JOBALWAYSTIME,TBOP.BUILDADDRESS,TBOP.BARGAINCODE,TBBARGAIN.PROJECTPLACENUM,tbPrjGroupDic.Name as PrjGroupName,tbOp.IsForeign FROM TBOP TBOP LEFT JOIN TBUSERINFO    TBUSERINFO1   ON  TBOP.USERNUM     = TBUSERINFO1.USERNUM LEFT JOIN TBUSERINFO    TBUSERINFO2   ON  TBOP.PRIUSERNUM  = TBUSERINFO2.USERNUM LEFT JOIN TBBARGAIN     TBBARGAIN     ON  TBOP.BARGAINNUM  = TBBARGAIN.BARGAINNUM LEFT JOIN TBOPTYPEDIC   TBOPTYPEDIC   ON  TBOP.OPTYPENUM   = TBOPTYPEDIC.OPTYPENUM left join tbPrjGroupDic tbPrjGroupDic on  tbPrjGroupDic.ID = tbOp.PrjGroupID left join tbStateDic tbStateDic on  tbOp.ProvinceNum = tbStateDic.StateNum left join tbCityDic tbCityDic on  tbOp.CityNum = tbCityDic.CityNum  WHERE (1=1) {0} order by tbOp.CrDate desc";
            // Only the SubStr spelling differs for SQLite; the column list and the joins are the
            // same.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSql = " SELECT distinct tbOP.OpNum, tbOP.KcSjCompany,tbOP.KcSjCompanyCertLevel,tbOP.BuilderContactPerson,tbOP.BuilderMobilePhone,tbOp.ZJBSerialNumber,tbOP.BuilderPhone, TBOP.SGTSerialNum,TBOP.SGTRecordNum,TBOP.BARGAINNUM,  TBOP.OPCODE, TBOP.OPNAME, TBOP.OPTYPENUM, TBOP.OPSIZE,SubStr(TBOP.OPSIZE,1,60) as OpSize1,SubStr(TBOP.OPSIZE,61,3000) as OpSize2,TBOP.SETDOC, TBOP.OPWORKNUM, TBOP.OPMEMO, TBOP.USERNUM,TBOP.TradeBoundNum, TBOP.COMDATE, TBOP.CRDATE, TBOP.MEMO,TBOP.PRIUSERNUM, TBOP.BARGAINNAME, TBOP.PROLEVELNAME, TBOPTYPEDIC.OPTYPENAME, TBUSERINFO1.USERNAME, TBUSERINFO2.USERNAME PRIUSERNAME, TBOP.ISCHILDOP,TBOP.DEPARTNAME,TBOP.ARMYINNEROP,tbOp.PrjGroupID, tbOp.ProvinceNum, tbOp.CityNum, tbStateDic.StateName,tbCityDic.CityName, tbOp.ISSELECT,TBOP.IsBackUp,TBOP.JOBALWAYSTIME,TBOP.BUILDADDRESS,TBOP.BARGAINCODE,TBBARGAIN.PROJECTPLACENUM,tbPrjGroupDic.Name as PrjGroupName,tbOp.IsForeign FROM TBOP TBOP LEFT JOIN TBUSERINFO    TBUSERINFO1   ON  TBOP.USERNUM     = TBUSERINFO1.USERNUM LEFT JOIN TBUSERINFO    TBUSERINFO2   ON  TBOP.PRIUSERNUM  = TBUSERINFO2.USERNUM LEFT JOIN TBBARGAIN     TBBARGAIN     ON  TBOP.BARGAINNUM  = TBBARGAIN.BARGAINNUM LEFT JOIN TBOPTYPEDIC   TBOPTYPEDIC   ON  TBOP.OPTYPENUM   = TBOPTYPEDIC.OPTYPENUM left join tbPrjGroupDic tbPrjGroupDic on  tbPrjGroupDic.ID = tbOp.PrjGroupID left join tbStateDic tbStateDic on  tbOp.ProvinceNum = tbStateDic.StateNum left join tbCityDic tbCityDic on  tbOp.CityNum = tbCityDic.CityNum  WHERE (1=1) {0} order by tbOp.CrDate desc";
            }
            // strFilter goes into {0} exactly as in ReadProjectInfoDataTable, so the same
            // leading-AND rule applies.
            strSql = string.Format(strSql, strFilter);
            #endregion
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {

                myCommand = m_UserInfo.CreateCommand();
                myDataTable = new DataTable();
                myDbDataAdapter = m_UserInfo.CreateDataAdapter(myCommand);
                myDbDataAdapter.SelectCommand.CommandText = strSql;
                m_UserInfo.DataAdapterFill(myDbDataAdapter, myDataTable);
                return myDataTable;
            }
            catch (System.Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                //提前对数据库操作的对象进行Dispose;
                if (myDataTable != null)
                    myDataTable.Dispose();
                if (myCommand != null)
                    myCommand.Dispose();
                myCommand = null;
                myDataTable = null;
                m_UserInfo.CloseDbDataAdapter(myDbDataAdapter);
                m_UserInfo.CloseConnection();
                myDbDataAdapter = null;
            }
        }

        /// <summary>
        /// Lists every tbCustomProject row, newest comDate first, with the project type name and
        /// the design phase name joined in. DEPARTNAME and BargainName are constant empty strings:
        /// they exist as columns but never hold data. The method takes no filter and returns null
        /// on failure.
        /// </summary>
        public DataTable ReadCustomProjectInfoDataTable(out string strErrMsg)
        {
            #region Variants
            strErrMsg = "";
            BelralinCommand myCommand = null;
            BelralinDataAdapter myDbDataAdapter = null;
            System.Data.DataTable myDataTable = null;
            // No DataType variant exists for this query, so the same text runs on every engine.
            string strSql = " SELECT tbCustomProject.*,TBOPTYPEDIC.OPTYPENAME,TBDESIGNWORKPHASEDIC.DWorkPhaseName,'' as DEPARTNAME,'' as BargainName FROM tbCustomProject tbCustomProject LEFT JOIN TBOPTYPEDIC           ON  TBOPTYPEDIC.OPTYPENUM              = tbCustomProject.OPTYPENUM left join TBDESIGNWORKPHASEDIC  on  TBDESIGNWORKPHASEDIC.DWorkPhaseNum = tbCustomProject.DWorkPhaseNum  order by tbCustomProject.comDate desc";
            #endregion
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                myCommand = m_UserInfo.CreateCommand();
                myDataTable = new DataTable();
                myDbDataAdapter = m_UserInfo.CreateDataAdapter(myCommand);
                myDbDataAdapter.SelectCommand.CommandText = strSql;
                m_UserInfo.DataAdapterFill(myDbDataAdapter, myDataTable);
                return myDataTable;
            }
            catch (System.Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                //提前对数据库操作的对象进行Dispose;
                if (myDataTable != null)
                    myDataTable.Dispose();
                if (myCommand != null)
                    myCommand.Dispose();
                myCommand = null;
                myDataTable = null;
                m_UserInfo.CloseDbDataAdapter(myDbDataAdapter);
                m_UserInfo.CloseConnection();
                myDbDataAdapter = null;
            }
        }
        /// <summary>
        /// Returns the tbOp rows of one project, found by code and name, with type, group, user and
        /// contract names joined in. An empty strOpCode matches rows whose OpCode is null or empty.
        /// For example, ('', Hall) builds (tbOp.OpCode is null or tbOp.OpCode='') and
        /// tbop.OpName='Hall', so a project without a code is found by its name alone.
        /// </summary>
        public DataTable ReadProjectDetailDataTable(string strOpCode, string strOpName, out string strErrMsg)
        {
            #region Variants
            strErrMsg = "";
            BelralinCommand myCommand = null;
            BelralinDataAdapter myDbDataAdapter = null;
            System.Data.DataTable myDataTable = null;
            string strFilter = "";
            // WHERE has no 1=1 prefix here; the built filter supplies the whole condition.
            string strSql = "SELECT DISTINCT tbOp.UserNum, tbOp.OpCode, tbOp.TradeBoundNum, tbOp.OpName, tbOp.OpTypeNum, tbOp.OpSize, tbOp.Status, tbOp.SetDoc,tbOp.OpWorkNum, tbOp.ComDate, tbOp.OpMemo, tbOp.CrDate, tbOp.Memo, tbOp.JobAlwaysTime, tbOp.PriUserNum,  tbOp.ProLevelName, tbOp.IsChildOp, tbOp.DepartName, tbOp.ArmyInnerOp, tbOp.IsBackup, tbOp.ChargeManPhone, tbOp.BuildAddress, tbOp.IsSelect, tbOp.BARGAINCODE, tbOp.PrjGroupID, tbOp.ProvinceNum, tbOp.CityNum, tbOpTypeDic.OpTypeName,tbPrjGroupDic.Name as PrjGroupName,tbuserinfo1.UserName,tbuserinfo2.UserName as PriUserName,tbBargain.ProjectPlaceNum,tbBargain.BargainName  FROM tbOp tbOp  left join tbBargain         tbBargain         on tbBargain.BargainNum           = tbOp.BargainNum  left join tbPrjGroupDic     tbPrjGroupDic     on tbPrjGroupDic.ID               = tbOp.PrjGroupID  left join tbOpTypeDic tbOpTypeDic on tbOpTypeDic.OpTypeNum = tbOp.OpTypeNum  left join tbuserinfo        tbuserinfo1       on tbuserinfo1.UserNum            = tbOp.UserNum  left join tbuserinfo         tbuserinfo2      on tbuserinfo2.UserNum            = tbOp.PriUserNum  WHERE {0}";
            // Access needs each LEFT JOIN step wrapped in nested parentheses, so that engine gets
            // the bracketed FROM clause. The selected columns are the same as in the default text.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                strSql = "SELECT DISTINCT tbOp.UserNum, tbOp.OpCode, tbOp.TradeBoundNum, tbOp.OpName, tbOp.OpTypeNum, tbOp.OpSize, tbOp.Status, tbOp.SetDoc, tbOp.OpWorkNum, tbOp.ComDate, tbOp.OpMemo, tbOp.CrDate, tbOp.Memo, tbOp.JobAlwaysTime, tbOp.PriUserNum,  tbOp.ProLevelName, tbOp.IsChildOp, tbOp.DepartName, tbOp.ArmyInnerOp, tbOp.IsBackup, tbOp.ChargeManPhone, tbOp.BuildAddress, tbOp.IsSelect, tbOp.BARGAINCODE, tbOp.PrjGroupID, tbOp.ProvinceNum, tbOp.CityNum, tbOpTypeDic.OpTypeName,tbPrjGroupDic.Name as PrjGroupName,tbuserinfo1.UserName,tbuserinfo2.UserName as PriUserName,tbBargain.ProjectPlaceNum,tbBargain.BargainName  FROM (((((tbOp  left join tbBargain         tbBargain         on tbBargain.BargainNum           = tbOp.BargainNum)  left join tbPrjGroupDic     tbPrjGroupDic     on tbPrjGroupDic.ID               = tbOp.PrjGroupID)  left join tbOpTypeDic tbOpTypeDic on tbOpTypeDic.OpTypeNum = tbOp.OpTypeNum)  left join tbuserinfo        tbuserinfo1       on tbuserinfo1.UserNum            = tbOp.UserNum)  left join tbuserinfo        tbuserinfo2       on tbuserinfo2.UserNum            = tbOp.PriUserNum)  WHERE {0}";
            }
            // The test compares with "", so a null strOpCode takes the else branch. SqlText(null)
            // is then rendered as nothing, giving tbOp.OpCode='', which matches empty codes but
            // not null ones.
            if (strOpCode == "")
                strFilter = string.Format("(tbOp.OpCode is null or tbOp.OpCode='') and tbop.OpName='{0}'", SqlText(strOpName));
            else strFilter = string.Format("tbOp.OpCode='{0}' and tbop.OpName='{1}'", SqlText(strOpCode), SqlText(strOpName));
            // The finished condition replaces {0}; both code and name were quote-doubled by
            // SqlText before being wrapped in quotes.
            strSql = string.Format(strSql, strFilter);
            #endregion
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                myCommand = m_UserInfo.CreateCommand();
                myDataTable = new DataTable();
                myDbDataAdapter = m_UserInfo.CreateDataAdapter(myCommand);
                myDbDataAdapter.SelectCommand.CommandText = strSql;
                m_UserInfo.DataAdapterFill(myDbDataAdapter, myDataTable);
                return myDataTable;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                //提前对数据库操作的对象进行Dispose;
                if (myDataTable != null)
                    myDataTable.Dispose();
                if (myCommand != null)
                    myCommand.Dispose();
                myCommand = null;
                myDataTable = null;
                m_UserInfo.CloseDbDataAdapter(myDbDataAdapter);
                m_UserInfo.CloseConnection();
                myDbDataAdapter = null;
            }
        }
        /// <summary>
        /// Returns one page of contracts (tbBargain) with client, contact, place and contract type
        /// names. Through the ref parameters it reports the total row count, the page count and the
        /// page index actually used. strFilter is raw SQL appended after WHERE (1=1). strOrder is
        /// raw ORDER BY text and defaults to newest PutonDate first. On failure it returns null.
        /// </summary>
        public DataTable ReadBargainInfoDataTable(string strFilter, string strOrder, int nPageSize,
            ref int nPageIndex, ref int nRecordSetCount, ref int nPageCount, out string strErrMsg)
        {
            #region Variants
            strErrMsg = "";
            // The totals are reset first, so any failure before the count leaves them at zero.
            // nPageIndex keeps the caller's value in that case.
            nRecordSetCount = 0;
            nPageCount = 0;
            BelralinCommand myCommand = null;
            BelralinDataAdapter myDbDataAdapter = null;
            System.Data.DataTable myDataTable = null;
            object obj = null;
            int nStartIndex = 0;
            // The count query repeats all the joins of the page query. A strFilter that refers to
            // a joined table, such as tbClientManage.Name, is therefore valid in both queries, and
            // the total matches the rows that can be listed.
            string strCountSql = "SELECT count(tbBargain.BargainNum)  FROM tbBargain tbBargain  left join tbClientManage    tbClientManage    on tbClientManage.ID                 = tbBargain.KeHuID  left join tbLinkManManage   tbLinkManManage   on tbLinkManManage.ID                = tbBargain.LinkManID  left join tbProjectPlaceDic tbProjectPlaceDic on tbProjectPlaceDic.ProjectPlaceNum = tbBargain.ProjectPlaceNum  left join tbBargainTypeDic  tbBargainTypeDic  on tbBargainTypeDic.BargainTypeNum   = tbBargain.BargainTypeNum  WHERE (1=1) {0}";
            // {0} takes the filter and {1} the ordering; the count query has no {1} because
            // ordering does not change a count.
            string strSql = "SELECT tbBargain.BargainNum,tbBargain.PROJECTPLACENUM,tbBargain.BARGAINCODE, tbBargain.BARGAINNAME, tbBargain.ProjectName, tbBargain.BARGAINAMOUNT, tbBargain.PUTONDATE, tbBargain.REGDATE,tbBargain.KeHuID,tbClientManage.Name as KehuName,tbLinkManManage.Name as LinkManName,tbLinkManManage.Phone as LinkManPhone,tbProjectPlaceDic.ProjectPlaceName,tbBargainTypeDic.BargainTypeName  FROM tbBargain tbBargain  left join tbClientManage    tbClientManage    on tbClientManage.ID                 = tbBargain.KeHuID  left join tbLinkManManage   tbLinkManManage   on tbLinkManManage.ID                = tbBargain.LinkManID  left join tbProjectPlaceDic tbProjectPlaceDic on tbProjectPlaceDic.ProjectPlaceNum = tbBargain.ProjectPlaceNum  left join tbBargainTypeDic  tbBargainTypeDic  on tbBargainTypeDic.BargainTypeNum   = tbBargain.BargainTypeNum  WHERE (1=1) {0} order by {1}";
            // The Access versions differ only in the nested parentheses around the join chain.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                strCountSql = "SELECT count(tbBargain.BargainNum)  FROM ((((tbBargain  left join tbClientManage    tbClientManage    on tbClientManage.ID                 = tbBargain.KeHuID)  left join tbLinkManManage   tbLinkManManage   on tbLinkManManage.ID                = tbBargain.LinkManID)  left join tbProjectPlaceDic tbProjectPlaceDic on tbProjectPlaceDic.ProjectPlaceNum = tbBargain.ProjectPlaceNum)  left join tbBargainTypeDic  tbBargainTypeDic  on tbBargainTypeDic.BargainTypeNum   = tbBargain.BargainTypeNum)  WHERE (1=1) {0}";
                strSql = "SELECT tbBargain.BargainNum,tbBargain.PROJECTPLACENUM,tbBargain.BARGAINCODE, tbBargain.BARGAINNAME, tbBargain.ProjectName, tbBargain.BARGAINAMOUNT, tbBargain.PUTONDATE, tbBargain.REGDATE,tbBargain.KeHuID,tbClientManage.Name as KehuName,tbLinkManManage.Name as LinkManName,tbLinkManManage.Phone as LinkManPhone,tbProjectPlaceDic.ProjectPlaceName,tbBargainTypeDic.BargainTypeName  FROM ((((tbBargain  left join tbClientManage    tbClientManage    on tbClientManage.ID                 = tbBargain.KeHuID)  left join tbLinkManManage   tbLinkManManage   on tbLinkManManage.ID                = tbBargain.LinkManID)  left join tbProjectPlaceDic tbProjectPlaceDic on tbProjectPlaceDic.ProjectPlaceNum = tbBargain.ProjectPlaceNum)  left join tbBargainTypeDic  tbBargainTypeDic  on tbBargainTypeDic.BargainTypeNum   = tbBargain.BargainTypeNum)  WHERE (1=1) {0} order by {1}";

            }
            // An empty ordering falls back to newest contracts first by PutonDate.
            if (strOrder == "") strOrder = "tbBargain.PutonDate desc";
            // The count text takes only the filter.
            strCountSql = string.Format(strCountSql, strFilter);
            // strOrder is placed after ORDER BY as raw text, for example "tbBargain.RegDate desc"
            // or "tbBargain.BargainCode".
            strSql = string.Format(strSql, strFilter, strOrder);
            #endregion
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                myCommand = m_UserInfo.CreateCommand();
                myCommand.CommandText = strCountSql;
                // The count runs on the same command object that is later given to the adapter.
                obj = myCommand.ExecuteScalar();
                // The total is parsed from the scalar's text, so it must render as a whole number.
                nRecordSetCount = int.Parse(obj.ToString());
                // This is ceiling division. For example, 45 rows at 20 per page gives 45/20 = 2,
                // and because 2*20 = 40 is less than 45, the page count becomes 3. A zero
                // nPageSize throws DivideByZeroException here, and the catch turns that into a
                // null result.
                nPageCount = nRecordSetCount / nPageSize;
                if (nPageCount * nPageSize < nRecordSetCount)
                    nPageCount = nPageCount + 1;
                // The requested page is clamped. With 3 pages, index 5 becomes 3 and index 0
                // becomes 1. With no matching rows nPageCount is 0, so index 1 is lowered to 0.
                // Negative indexes are left unchanged and select the unpaged fill below.
                if (nPageIndex > nPageCount)
                    nPageIndex = nPageCount;
                else if (nPageIndex == 0) nPageIndex = 1;
                // This is the zero-based offset of the page's first row. For example, page 3 of
                // size 20 starts at (3-1)*20 = 40. A page index of 0 (no rows) or a negative index
                // gives a negative offset, which the next step raises to 0.
                nStartIndex = (nPageIndex - 1) * nPageSize;
                if (nStartIndex < 0) nStartIndex = 0;
                myDataTable = new DataTable();
                // The adapter is built on the command that ran the count, and its SelectCommand
                // text is switched to the page query.
                myDbDataAdapter = m_UserInfo.CreateDataAdapter(myCommand);
                myDbDataAdapter.SelectCommand.CommandText = strSql;
                // A negative page index fills every matching row. Otherwise the start offset and
                // the page size are passed to the paged overload of DataAdapterFill.
                if (nPageIndex < 0)
                    m_UserInfo.DataAdapterFill(myDbDataAdapter, myDataTable);
                else m_UserInfo.DataAdapterFill(myDbDataAdapter, myDataTable, nStartIndex, nPageSize);
                return myDataTable;
            }
            catch (Exception ex)
            {
                // Parse, division and fill errors all end here. The ref totals keep whatever
                // values had been set before the failure.
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                //提前对数据库操作的对象进行Dispose;
                if (myDataTable != null)
                    myDataTable.Dispose();
                if (myCommand != null)
                    myCommand.Dispose();
                myCommand = null;
                myDataTable = null;
                m_UserInfo.CloseDbDataAdapter(myDbDataAdapter);
                m_UserInfo.CloseConnection();
                myDbDataAdapter = null;
                obj = null;
            }
        }
        public DataTable ReadProjectInfoDetailData(string strID, out string strErrMsg)
        {
            #region Variants
            strErrMsg = "";
            DataTable myDataTable = null;
            BelralinCommand myCommand = null;
            BelralinDataAdapter myDataAdapter = null;
            BelralinDataReader DataReader = null;
            // The client is reached through the contract (tbBargain.KeHuID), so a project with no
            // matching contract also has null KeHuID and KeHuName.
            string strCommand = "SELECT tbop.*,tbBargain.BargainName,tbBargain.ProjectPlaceNum,tbBargain.KeHuID,tbClientManage.Name as KeHuName,tbuserinfo1.UserName,tbuserinfo2.UserName as PriUserName,tbPrjGroupDic.Name as PrjGroupName,tbOpTypeDic.opTypeName FROM tbOp tbOp left join tbBargain          tbBargain         on tbBargain.BargainNum           = tbop.BargainNum  left join tbClientManage    tbClientManage    on tbClientManage.ID              = tbBargain.KeHuID  left join tbuserinfo        tbuserinfo1       on tbuserinfo1.UserNum            = tbOp.UserNum  left join tbuserinfo        tbuserinfo2       on tbuserinfo2.UserNum            = tbOp.PriUserNum  left join tbPrjGroupDic     tbPrjGroupDic     on tbPrjGroupDic.ID               = tbOp.PrjGroupID  left join tbOpTypeDic tbOpTypeDic on tbOpTypeDic.opTypeNum = tbOp.OpTypeNum where tbop.OpNum=@OpNum";
            // Access gets the same joins, wrapped in the nested parentheses that engine needs.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                strCommand = "SELECT tbop.*,tbBargain.BargainName,tbBargain.ProjectPlaceNum,tbBargain.KeHuID,tbClientManage.Name as KeHuName,tbuserinfo1.UserName,tbuserinfo2.UserName as PriUserName,tbPrjGroupDic.Name as PrjGroupName,tbOpTypeDic.opTypeName FROM (((((tbOp left join tbBargain          tbBargain         on tbBargain.BargainNum          = tbop.BargainNum)  left join tbClientManage    tbClientManage    on tbClientManage.ID              = tbBargain.KeHuID)  left join tbuserinfo        tbuserinfo1       on tbuserinfo1.UserNum            = tbOp.UserNum)  left join tbuserinfo        tbuserinfo2       on tbuserinfo2.UserNum            = tbOp.PriUserNum)  left join tbPrjGroupDic     tbPrjGroupDic     on tbPrjGroupDic.ID               = tbOp.PrjGroupID)  left join tbOpTypeDic tbOpTypeDic on tbOpTypeDic.OpTypeNum = tbOp.OpTypeNum) where tbop.OpNum=@OpNum";
            }
            #endregion
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                myCommand = m_UserInfo.CreateCommand();
                myCommand.CommandText = strCommand;
                // The id goes in as the string the caller passed. The third argument, -1, is the
                // value the write methods also pass for columns that are neither byte[] nor
                // DateTime.
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", strID, -1));
                myDataAdapter = m_UserInfo.CreateDataAdapter(myCommand);
                myDataTable = new System.Data.DataTable();
                m_UserInfo.DataAdapterFill(myDataAdapter, myDataTable);
                return myDataTable;
            }
            catch (System.Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (DataReader != null)
                {
                    DataReader.Close();
                    DataReader.Dispose();
                }
                if (myDataTable != null)
                    myDataTable.Dispose();
                if (myCommand != null)
                    myCommand.Dispose();
                myCommand = null;
                DataReader = null;
                myDataTable = null;
                m_UserInfo.CloseDbDataAdapter(myDataAdapter);
                m_UserInfo.CloseConnection();
                myDataAdapter = null;
            }
        }

        /// <summary>
        /// 读取项目阶段信息
        /// </summary>
        /// <param name="strOpCode"></param>
        /// <param name="strOpName"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataTable ReadOpInfoDetailData(string strOpCode, string strOpName, out string strErrMsg)
        {
            #region Variants
            // Returns every phase row of the named project, with the phase name and the Bdate,
            // edate, BUILDAREA and percent of the tbOp row that owns it. A project can own several
            // tbOp rows under one code and name, and the IN subquery collects all of their OpNums,
            // so phases stored on different tbOp rows all appear.
            strErrMsg = "";
            DataTable myDataTable = null;
            BelralinCommand myCommand = null;
            BelralinDataAdapter myDataAdapter = null;
            string strFilter = "";
            // percent is written as [percent] so the keyword is read as a column name. The
            // generated SQL elsewhere in this class brackets it the same way.
            string strCommand = "select tbOpInfoDetail.*,tbDesignWorkPhaseDic.DWorkPhaseName,tbop.Bdate,tbop.edate,tbop.BUILDAREA,tbop.[percent] from tbOpInfoDetail left join tbDesignWorkPhaseDic on tbDesignWorkPhaseDic.DWorkPhaseNum=tbOpInfoDetail.DWorkPhaseNum left join tbop                 on tbop.OpNum                        =tbOpInfoDetail.OpNum where tbOpInfoDetail.OpNum in(select OpNum from tbOp where {0})";

            // Access gets the same query with its joins wrapped in parentheses.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                strCommand = "select tbOpInfoDetail.*,tbDesignWorkPhaseDic.DWorkPhaseName,tbop.Bdate,tbop.edate,tbop.BUILDAREA,tbop.[percent] from ((tbOpInfoDetail left join tbDesignWorkPhaseDic on tbDesignWorkPhaseDic.DWorkPhaseNum=tbOpInfoDetail.DWorkPhaseNum) left join tbop                 on tbop.OpNum                        =tbOpInfoDetail.OpNum) where tbOpInfoDetail.OpNum in(select OpNum from tbOp where {0})";
            }
            // A null strOpCode counts as non-empty here. SqlText(null) then renders as nothing,
            // giving OpCode='', which matches empty codes but not null ones.
            if (strOpCode != "")
                strFilter = string.Format("OpCode='{0}' and OpName='{1}'", SqlText(strOpCode), SqlText(strOpName));
            else strFilter = string.Format("(OpCode is null or OpCode='') and OpName='{0}'", SqlText(strOpName));
            #endregion
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                myCommand = m_UserInfo.CreateCommand();
                // The filter is placed into the subquery only when the command is built, inside
                // the try.
                myCommand.CommandText = string.Format(strCommand, strFilter);
                myDataAdapter = m_UserInfo.CreateDataAdapter(myCommand);
                myDataTable = new System.Data.DataTable();
                m_UserInfo.DataAdapterFill(myDataAdapter, myDataTable);
                return myDataTable;
            }
            catch (System.Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (myDataTable != null)
                    myDataTable.Dispose();
                if (myCommand != null)
                    myCommand.Dispose();
                myCommand = null;
                myDataTable = null;
                m_UserInfo.CloseDbDataAdapter(myDataAdapter);
                m_UserInfo.CloseConnection();
                myDataAdapter = null;
            }
        }
        /// <summary>
        /// Inserts or updates one tbOp row from dr. strOldOpCode "" or "-1" means insert: the
        /// method rejects a code or a name already used in tbOp, takes OpNum as max+1 and inserts.
        /// Otherwise it updates every row whose OpCode and OpName equal the old pair, which covers
        /// all phase rows of that project. Joined display columns and the phase fields are left
        /// out, so each row keeps its own phase dates. Returns false with a message on a duplicate
        /// or an error.
        /// </summary>
        public bool SaveProjectInfo(DataRow dr, string strOldOpCode, string strOldOpName, out string strErrMsg)
        {
            #region Variants
            strErrMsg = "";
            BelralinTransaction myTrans = null;
            BelralinCommand myCommand = null;
            object objResult = null;
            string strOpSql = "";
            string strColumnName = "";
            string strParamName = "";
            bool blAddData = false;
            // Stays -1 unless the insert path allocates a key inside the transaction.
            int nOpNum = -1;
            // The insert branch builds the column list and the @-parameter list in one pass, so
            // position n in each refers to the same column. For example, columns OpCode, OpName
            // and Memo give OPCODE,OPNAME,[MEMO] and @OPCODE,@OPNAME,@MEMO.
            if (strOldOpCode == "" || strOldOpCode == "-1")
            {
                strOpSql = "insert into tbOp(OpNum,{0}) values(@OpNum,{1})";
                // The skip list drops the joined display names (contract, client, users, group,
                // type, state, city), the OpSize1 and OpSize2 halves, the phase fields percent,
                // BDate and EDate, and OpNum, which is supplied separately as @OpNum. The
                // parameter loop further down repeats this list, and the two must stay in step, or
                // the statement names a parameter that is never bound.
                foreach (DataColumn dc in dr.Table.Columns)
                {
                    if (string.Compare(dc.ColumnName, "BargainName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "ProjectPlaceNum", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "KeHuID", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "KeHuName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "UserName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "PriUserName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "PrjGroupName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "OpTypeName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "percent", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "BDate", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "EDate", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "ProjectPlaceNum", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "OpSize1", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "OpSize2", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "StateName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "CityName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "OpNum", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "Memo", true) == 0)
                        strColumnName = strColumnName + ",[" + dc.ColumnName.ToUpper() + "]";
                    else strColumnName = strColumnName + "," + dc.ColumnName.ToUpper();
                    // A parameter name is appended for every column that got past the skips, Memo
                    // included; the name is unbracketed even when the column is bracketed.
                    strParamName = strParamName + ",@" + dc.ColumnName.ToUpper();
                }
                // Substring(1) removes the leading comma that the first entry added. If no column
                // survives the skips, the list is empty and Substring(1) throws before the try, so
                // the exception reaches the caller.
                strColumnName = strColumnName.Substring(1);
                strParamName = strParamName.Substring(1);
                strOpSql = string.Format(strOpSql, strColumnName, strParamName);
            }
            else
            {
                // The update matches on the old code and name, so renaming a project rewrites
                // every tbOp row that carried the old pair. The WHERE values @OldOpCode and
                // @OldOpName are bound after the column parameters. An old pair that matches no
                // row updates nothing.
                strOpSql = "UPDATE tbOp SET {0} WHERE OPCode=@OldOpCode and OpName=@OldOpName";
                // Builds COL=@COL pairs, for example OPNAME=@OPNAME,[MEMO]=@MEMO, using the same
                // skip list as the insert branch.
                foreach (DataColumn dc in dr.Table.Columns)
                {
                    if (string.Compare(dc.ColumnName, "BargainName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "ProjectPlaceNum", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "KeHuID", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "KeHuName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "UserName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "PriUserName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "PrjGroupName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "OpTypeName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "percent", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "BDate", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "EDate", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "ProjectPlaceNum", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "OpSize1", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "OpSize2", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "StateName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "CityName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "OpNum", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "Memo", true) == 0)
                        strColumnName += string.Format(",[{0}]=@{0}", dc.ColumnName.ToUpper());
                    else strColumnName += string.Format(",{0}=@{0}", dc.ColumnName.ToUpper());
                }
                strColumnName = strColumnName.Substring(1);
                // The SET list replaces {0}; the WHERE clause already names its two parameters.
                strOpSql = string.Format(strOpSql, strColumnName);
            }
            #endregion
            // Everything above only builds text, so no connection is needed until this point.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                myCommand = m_UserInfo.CreateCommand();

                #region Judge Data Is Repeat?
                // In insert mode the two duplicate checks are separate. Any existing row with the
                // same code fails, and then any row with the same name fails, even when the other
                // field differs. Both checks run before the transaction starts.
                if (strOldOpCode == "" || strOldOpCode == "-1")
                {
                    // A DBNull OpCode becomes '' through SqlText, so the check then finds any
                    // project with an empty code.
                    myCommand.CommandText = string.Format("select OpNum from tbOp where OpCode='{0}'", SqlText(dr["OpCode"]));
                    objResult = myCommand.ExecuteScalar();
                    if (objResult != null && objResult != System.DBNull.Value)
                    {
                        strErrMsg = "此项目编号已经存在，请重新输入！";
                        return false;
                    }
                    myCommand.CommandText = string.Format("select OpNum from tbOp where OpName='{0}'", SqlText(dr["OpName"]));
                    objResult = myCommand.ExecuteScalar();
                    if (objResult != null && objResult != System.DBNull.Value)
                    {
                        strErrMsg = "此项目名称已经存在，请重新输入！";
                        return false;
                    }
                }
                else
                {
                    // On update, the pair is checked only when both code and name changed;
                    // changing just one of them skips the check. The query then looks for an
                    // existing row with the new pair. For example, renaming (A1, Hall) to (A2,
                    // Annex) fails when a row with A2 and Annex already exists.
                    if (dr["OpCode"].ToString() != strOldOpCode && dr["OpName"].ToString() != strOldOpName)
                    {
                        // A new empty code matches rows whose code is null or empty, the same rule
                        // the read queries use.
                        if (dr["OpCode"].ToString() == "")
                            myCommand.CommandText = string.Format("select OpNum from tbOp where (OpCode is null or OpCode='') and OpName='{0}'", SqlText(dr["OpName"]));
                        else myCommand.CommandText = string.Format("select OpNum from tbOp where  OpCode='{0}' and OpName='{1}'", SqlText(dr["OpCode"]), SqlText(dr["OpName"]));
                        objResult = myCommand.ExecuteScalar();
                        if (objResult != null && objResult != System.DBNull.Value)
                        {
                            strErrMsg = "此项目名称已经存在，请重新输入！";
                            return false;
                        }
                    } 
                }
                #endregion
                //判断是否有新增项目组，自动完成添加
                if (dr["PrjGroupName"].ToString() != "" && dr["PrjGroupID"].ToString() == "")
                {
                    // Runs only when a group name is typed but no group id is set. An existing
                    // group with exactly that name gives its ID to dr. Otherwise a new group row
                    // is inserted and its id written back. This happens on the connection before
                    // BeginTransaction is called below.
                    myCommand.CommandText = string.Format("select ID from tbPrjGroupDic where Name='{0}'", SqlText(dr["PrjGroupName"]));
                    objResult = myCommand.ExecuteScalar();
                    if (objResult != null && objResult != System.DBNull.Value && objResult.ToString() != "")
                        dr["PrjGroupID"] = objResult;
                    else
                    {
                        int a = 0;
                        // The new group id is max(id)+1; for example, max 7 gives 8. An empty
                        // table returns DBNull, which gives 1.
                        myCommand.CommandText = "select max(id) from tbPrjGroupDic";
                        objResult = myCommand.ExecuteScalar();
                        if (objResult != null && objResult != System.DBNull.Value)
                            a = int.Parse(objResult.ToString()) + 1;
                        else a = 1;
                        #region 插入项目组
                        // The id is written as a bare number and the name as a quote-doubled
                        // literal.
                        myCommand.CommandText = string.Format("insert into tbPrjGroupDic(id,Name) values({0},'{1}')", a, SqlText(dr["PrjGroupName"]));
                        myCommand.ExecuteNonQuery();
                        #endregion
                        // Writing the id back into dr means the caller's row now carries it, and
                        // the parameter loop below binds it as @PRJGROUPID.
                        dr["PrjGroupID"] = a;
                    }
                }
                // The transaction covers key allocation and the tbOp write. The duplicate checks
                // and any group insert above ran before it began.
                myTrans = m_UserInfo.BeginTransaction();
                myCommand.Transaction = myTrans;
                //如果是插入数据，要生成新的主键
                if (strOldOpCode == "" || strOldOpCode == "-1")
                {
                    blAddData = true;
                    // The key is read inside the transaction as max(OpNum)+1; for example, max 41
                    // gives 42. An empty table, a DBNull result or a maximum of 0 or less gives 1.
                    myCommand.CommandText = "select max(OpNum) from tbOp";
                    objResult = myCommand.ExecuteScalar();
                    if (objResult != null && objResult != System.DBNull.Value
                        && int.Parse(objResult.ToString()) > 0)
                        nOpNum = int.Parse(objResult.ToString()) + 1;
                    else nOpNum = 1;
                }
                // Parameters are added in the table's column order, with @OpNum first when
                // inserting. Their names match the placeholders built above because both use the
                // upper-cased column name.
                myCommand.CommandText = strOpSql;
                if (blAddData)
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", nOpNum, -1));
                // The skip chain must mirror the SQL-building loops. OpNum is skipped only when
                // inserting, because the insert binds @OpNum separately.
                foreach (DataColumn dc in dr.Table.Columns)
                {
                    if (string.Compare(dc.ColumnName, "BargainName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "ProjectPlaceNum", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "KeHuID", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "KeHuName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "UserName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "PriUserName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "PrjGroupName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "OpTypeName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "percent", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "BDate", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "EDate", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "ProjectPlaceNum", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "OpSize1", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "OpSize2", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "StateName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "CityName", true) == 0)
                        continue;
                    else if (blAddData && string.Compare(dc.ColumnName, "OpNum", true) == 0)
                        continue;
                    // The third CreateParamter argument follows the column type: 1 for byte[]
                    // columns, 2 for DateTime columns and -1 for all others. Every write in this
                    // class uses this pattern.
                    if (dc.DataType == typeof(byte[]))
                     {
                         myCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                             dr[dc.ColumnName], 1));
                     }
                    else if (dc.DataType == typeof(DateTime))
                    {
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                            dr[dc.ColumnName], 2));
                    }
                    else
                    {
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                            dr[dc.ColumnName], -1));
                    }
                }
                // The WHERE values are bound last. They come from the method arguments, not from
                // dr, so dr can already carry the new code and name.
                if (!blAddData)
                {
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@OldOpCode", strOldOpCode, -1));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@OldOpName", strOldOpName, -1));
                }
                // A single ExecuteNonQuery runs the insert or the update. Its affected-row count
                // is not examined, so an update that matched nothing still commits and returns
                // true.
                myCommand.ExecuteNonQuery();
                myTrans.Commit();
                return true;
            }
            catch (System.Exception ex)
            {
                // Rollback runs only once the transaction exists. Errors before BeginTransaction,
                // such as a failing duplicate query or group insert, simply return false.
                if (myTrans != null)
                    myTrans.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (myTrans != null)
                    myTrans.Dispose();
                if (myCommand != null)
                    myCommand.Dispose();
                myCommand = null;
                myTrans = null;
                // The connection closes after the transaction and the command are disposed.
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 成功注册项目信息保存中保存文件管理信息
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="strOldOpCode"></param>
        /// <param name="strOldOpName"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool SaveProjectInfoNew_UpFileManager(DataRow dr, string strOldOpCode, string strOldOpName, out string strErrMsg)
        {
            #region Variants
            // Same insert and update flow as SaveProjectInfo, with extra skips and one rename that
            // match the columns ReadTFM4AptitudeCreate_New3DataTable returns. ISSELECTED,
            // DworkPhaseName, DWORKPHASENUM, ProvinceName, BargainName, DEPARTNAME, BEDate and
            // JOBALWAYSTIME1 are left out, and the SRESULT column is written to tbOp's
            // JOBALWAYSTIME. OpSize1 and OpSize2 are still skipped, so a plain OpSize column is
            // written when present.
            strErrMsg = "";
            BelralinTransaction myTrans = null;
            BelralinCommand myCommand = null;
            object objResult = null;
            string strOpSql = "";
            string strColumnName = "";
            string strParamName = "";
            bool blAddData = false;
            int nOpNum = -1;
            // "" or "-1" again selects insert mode, both here and in the later checks.
            if (strOldOpCode == "" || strOldOpCode == "-1")
            {
                strOpSql = "insert into tbOp(OpNum,{0}) values(@OpNum,{1})";
                foreach (DataColumn dc in dr.Table.Columns)
                {


                    // ISSELECTED is matched by upper-casing the name; the string.Compare calls
                    // with true are also case-insensitive, so both forms ignore case.
                    if (dc.ColumnName.ToString().ToUpper() == "ISSELECTED")
                        continue;


                    else if (string.Compare(dc.ColumnName, "ProjectPlaceNum", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "KeHuID", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "KeHuName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "UserName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "PriUserName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "PrjGroupName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "OpTypeName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "percent", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "BDate", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "EDate", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "ProjectPlaceNum", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "OpSize1", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "OpSize2", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "StateName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "CityName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "DworkPhaseName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "DWORKPHASENUM", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "ProvinceName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "BargainName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "DEPARTNAME", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "BEDate", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "JOBALWAYSTIME1", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "OpNum", true) == 0)
                        continue;

                    else if (string.Compare(dc.ColumnName, "Memo", true) == 0)
                        strColumnName = strColumnName + ",[" + dc.ColumnName.ToUpper() + "]";
                    else
                    {
                        // SRESULT is written to the JOBALWAYSTIME column. For example, a column
                        // list ending in SRESULT gives ...,JOBALWAYSTIME, matching the sResult
                        // alias that ReadTFM4AptitudeCreate_New3DataTable gives to JOBALWAYSTIME.
                        strColumnName = strColumnName + "," +
                        (string.Compare(dc.ColumnName, "SRESULT", true) == 0 ? "JOBALWAYSTIME" : dc.ColumnName.ToUpper());
                    }
                    // The parameter name follows the same SRESULT rename, so both lists stay
                    // aligned at the same position.
                    strParamName = strParamName + "," +
                        (string.Compare(dc.ColumnName, "SRESULT", true) == 0 ? "@JOBALWAYSTIME" : ("@" + dc.ColumnName.ToUpper()));
                }
                strColumnName = strColumnName.Substring(1);
                strParamName = strParamName.Substring(1);
                strOpSql = string.Format(strOpSql, strColumnName, strParamName);
            }
            else
            {
                // The update branch uses the insert branch's skips plus OpTypeName1, and it
                // matches the rows by the old code and name.
                strOpSql = "UPDATE tbOp SET {0} WHERE OPCode=@OldOpCode and OpName=@OldOpName";
                foreach (DataColumn dc in dr.Table.Columns)
                {
                    if (dc.ColumnName.ToString().ToUpper() == "ISSELECTED")
                        continue;

                    else if (string.Compare(dc.ColumnName, "ProjectPlaceNum", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "KeHuID", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "KeHuName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "UserName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "PriUserName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "PrjGroupName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "OpTypeName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "percent", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "BDate", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "EDate", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "ProjectPlaceNum", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "OpSize1", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "OpSize2", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "StateName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "CityName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "OpNum", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "DworkPhaseName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "DWORKPHASENUM", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "ProvinceName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "BargainName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "DEPARTNAME", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "BEDate", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "JOBALWAYSTIME1", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "OpTypeName1", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "Memo", true) == 0)
                        strColumnName += string.Format(",[{0}]=@{0}", dc.ColumnName.ToUpper());
                    else
                     {
                         // SRESULT becomes JOBALWAYSTIME=@JOBALWAYSTIME; every other column
                         // becomes COL=@COL.
                         strColumnName += (string.Compare(dc.ColumnName, "SRESULT", true) == 0 ? ",JOBALWAYSTIME=@JOBALWAYSTIME" : string.Format(",{0}=@{0}", dc.ColumnName.ToUpper()));
                     }
                }
                strColumnName = strColumnName.Substring(1);
                strOpSql = string.Format(strOpSql, strColumnName);
            }
            #endregion
            // Text building is finished; from here the flow matches SaveProjectInfo.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                myCommand = m_UserInfo.CreateCommand();

                #region Judge Data Is Repeat?
                // These duplicate checks are the same as in SaveProjectInfo: separate code and
                // name checks when inserting, and a pair check on update only when both fields
                // changed.
                if (strOldOpCode == "" || strOldOpCode == "-1")
                {
                    myCommand.CommandText = string.Format("select OpNum from tbOp where OpCode='{0}'", SqlText(dr["OpCode"]));
                    objResult = myCommand.ExecuteScalar();
                    if (objResult != null && objResult != System.DBNull.Value)
                    {
                        strErrMsg = "此项目编号已经存在，请重新输入！";
                        return false;
                    }
                    myCommand.CommandText = string.Format("select OpNum from tbOp where OpName='{0}'", SqlText(dr["OpName"]));
                    objResult = myCommand.ExecuteScalar();
                    if (objResult != null && objResult != System.DBNull.Value)
                    {
                        strErrMsg = "此项目名称已经存在，请重新输入！";
                        return false;
                    }
                }
                else
                {
                    if (dr["OpCode"].ToString() != strOldOpCode && dr["OpName"].ToString() != strOldOpName)
                    {
                        if (dr["OpCode"].ToString() == "")
                            myCommand.CommandText = string.Format("select OpNum from tbOp where (OpCode is null or OpCode='') and OpName='{0}'", SqlText(dr["OpName"]));
                        else myCommand.CommandText = string.Format("select OpNum from tbOp where  OpCode='{0}' and OpName='{1}'", SqlText(dr["OpCode"]), SqlText(dr["OpName"]));
                        objResult = myCommand.ExecuteScalar();
                        if (objResult != null && objResult != System.DBNull.Value)
                        {
                            strErrMsg = "此项目名称已经存在，请重新输入！";
                            return false;
                        }
                    }
                }
                #endregion
                //判断是否有新增项目组，自动完成添加
                if (dr["PrjGroupName"].ToString() != "" && dr["PrjGroupID"].ToString() == "")
                {
                    // Missing project groups are created as in SaveProjectInfo, before the
                    // transaction begins.
                    myCommand.CommandText = string.Format("select ID from tbPrjGroupDic where Name='{0}'", SqlText(dr["PrjGroupName"]));
                    objResult = myCommand.ExecuteScalar();
                    if (objResult != null && objResult != System.DBNull.Value && objResult.ToString() != "")
                        dr["PrjGroupID"] = objResult;
                    else
                    {
                        // The new group id is max(id)+1, or 1 when the table is empty.
                        int a = 0;
                        myCommand.CommandText = "select max(id) from tbPrjGroupDic";
                        objResult = myCommand.ExecuteScalar();
                        if (objResult != null && objResult != System.DBNull.Value)
                            a = int.Parse(objResult.ToString()) + 1;
                        else a = 1;
                        #region 插入项目组
                        myCommand.CommandText = string.Format("insert into tbPrjGroupDic(id,Name) values({0},'{1}')", a, SqlText(dr["PrjGroupName"]));
                        myCommand.ExecuteNonQuery();
                        #endregion
                        dr["PrjGroupID"] = a;
                    }
                }
                // Only key allocation and the tbOp write run under the transaction.
                myTrans = m_UserInfo.BeginTransaction();
                myCommand.Transaction = myTrans;
                //如果是插入数据，要生成新的主键
                if (strOldOpCode == "" || strOldOpCode == "-1")
                {
                    blAddData = true;
                    // In insert mode OpNum is max(OpNum)+1 read inside the transaction, falling
                    // back to 1.
                    myCommand.CommandText = "select max(OpNum) from tbOp";
                    objResult = myCommand.ExecuteScalar();
                    if (objResult != null && objResult != System.DBNull.Value
                        && int.Parse(objResult.ToString()) > 0)
                        nOpNum = int.Parse(objResult.ToString()) + 1;
                    else nOpNum = 1;
                }
                myCommand.CommandText = strOpSql;
                if (blAddData)
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", nOpNum, -1));
                // This skip chain mirrors the SQL-building loops, so each placeholder built above
                // receives a value.
                foreach (DataColumn dc in dr.Table.Columns)
                {
                    if (dc.ColumnName.ToString().ToUpper() == "ISSELECTED")
                        continue;

                    else if (string.Compare(dc.ColumnName, "ProjectPlaceNum", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "KeHuID", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "KeHuName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "UserName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "PriUserName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "PrjGroupName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "OpTypeName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "percent", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "BDate", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "EDate", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "ProjectPlaceNum", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "OpSize1", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "OpSize2", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "StateName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "CityName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "DworkPhaseName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "DWORKPHASENUM", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "ProvinceName", true) == 0)
                        continue;  
                    else if (string.Compare(dc.ColumnName, "BargainName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "DEPARTNAME", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "BEDate", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "JOBALWAYSTIME1", true) == 0)
                        continue;
                    else if (blAddData && string.Compare(dc.ColumnName, "OpNum", true) == 0)
                        continue;
                    
                    // The type test comes before the SRESULT test, so the rename below applies
                    // only to an SRESULT column that is neither byte[] nor DateTime.
                    if (dc.DataType == typeof(byte[]))
                    {
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                            dr[dc.ColumnName], 1));
                    }
                    else if (dc.DataType == typeof(DateTime))
                    {
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                            dr[dc.ColumnName], 2));
                    }
                    else
                    {
                        // SRESULT's value is bound under @JOBALWAYSTIME to match the renamed
                        // placeholder.
                        if (string.Compare(dc.ColumnName, "SRESULT", true) == 0)
                        {
                            myCommand.Parameters.Add(m_UserInfo.CreateParamter("@JOBALWAYSTIME", dr["SRESULT"], -1));
                        }
                        else
                        {
                            myCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], -1));
                        }
                    }
                }
                // The old code and name bind the WHERE clause in update mode.
                if (!blAddData)
                {
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@OldOpCode", strOldOpCode, -1));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@OldOpName", strOldOpName, -1));
                }
                // One statement, then commit; the affected-row count is not examined.
                myCommand.ExecuteNonQuery();
                myTrans.Commit();
                return true;
            }
            catch (System.Exception ex)
            {
                if (myTrans != null)
                    myTrans.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (myTrans != null)
                    myTrans.Dispose();
                if (myCommand != null)
                    myCommand.Dispose();
                myCommand = null;
                myTrans = null;
                m_UserInfo.CloseConnection();
            }
        }



        /// <summary>
        /// Same flow as SaveProjectInfo except that BargainName is not skipped, so a BargainName
        /// column in dr is written to tbOp's BARGAINNAME. ReadProjectInfoNewDataTable reads that
        /// column back from tbOp. All other skips, duplicate checks, group creation and key
        /// allocation match SaveProjectInfo.
        /// </summary>
        public bool SaveProjectInfoNew(DataRow dr, string strOldOpCode, string strOldOpName, out string strErrMsg)
        {
            #region Variants
            strErrMsg = "";
            BelralinTransaction myTrans = null;
            BelralinCommand myCommand = null;
            object objResult = null;
            string strOpSql = "";
            string strColumnName = "";
            string strParamName = "";
            bool blAddData = false;
            int nOpNum = -1;
            // "" or "-1" selects insert mode here and in every later branch.
            if (strOldOpCode == "" || strOldOpCode == "-1")
            {
                strOpSql = "insert into tbOp(OpNum,{0}) values(@OpNum,{1})";
                foreach (DataColumn dc in dr.Table.Columns)
                {
                    // Unlike SaveProjectInfo, this list does not start with BargainName, so that
                    // column reaches the SQL.
                    if (string.Compare(dc.ColumnName, "ProjectPlaceNum", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "KeHuID", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "KeHuName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "UserName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "PriUserName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "PrjGroupName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "OpTypeName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "percent", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "BDate", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "EDate", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "ProjectPlaceNum", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "OpSize1", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "OpSize2", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "StateName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "CityName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "OpNum", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "Memo", true) == 0)
                        strColumnName = strColumnName + ",[" + dc.ColumnName.ToUpper() + "]";
                    else strColumnName = strColumnName + "," + dc.ColumnName.ToUpper();
                    // Every surviving column, BargainName included, gets a parameter name in list
                    // order.
                    strParamName = strParamName + ",@" + dc.ColumnName.ToUpper();
                }
                // Substring(1) removes the leading commas; an empty list would throw before the
                // try.
                strColumnName = strColumnName.Substring(1);
                strParamName = strParamName.Substring(1);
                strOpSql = string.Format(strOpSql, strColumnName, strParamName);
            }
            else
            {
                // The update is keyed by the old code and name, so all tbOp rows of the project
                // receive the same values, BargainName included.
                strOpSql = "UPDATE tbOp SET {0} WHERE OPCode=@OldOpCode and OpName=@OldOpName";
                foreach (DataColumn dc in dr.Table.Columns)
                {
                    if (string.Compare(dc.ColumnName, "ProjectPlaceNum", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "KeHuID", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "KeHuName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "UserName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "PriUserName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "PrjGroupName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "OpTypeName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "percent", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "BDate", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "EDate", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "ProjectPlaceNum", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "OpSize1", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "OpSize2", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "StateName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "CityName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "OpNum", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "Memo", true) == 0)
                        strColumnName += string.Format(",[{0}]=@{0}", dc.ColumnName.ToUpper());
                    else strColumnName += string.Format(",{0}=@{0}", dc.ColumnName.ToUpper());
                }
                strColumnName = strColumnName.Substring(1);
                strOpSql = string.Format(strOpSql, strColumnName);
            }
            #endregion
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                myCommand = m_UserInfo.CreateCommand();
                #region Judge Data Is Repeat?
                // Insert mode rejects an existing code and an existing name separately.
                if (strOldOpCode == "" || strOldOpCode == "-1")
                {
                    myCommand.CommandText = string.Format("select OpNum from tbOp where OpCode='{0}'", SqlText(dr["OpCode"]));
                    objResult = myCommand.ExecuteScalar();
                    if (objResult != null && objResult != System.DBNull.Value)
                    {
                        strErrMsg = "此项目编号已经存在，请重新输入！";
                        return false;
                    }
                    myCommand.CommandText = string.Format("select OpNum from tbOp where OpName='{0}'", SqlText(dr["OpName"]));
                    objResult = myCommand.ExecuteScalar();
                    if (objResult != null && objResult != System.DBNull.Value)
                    {
                        strErrMsg = "此项目名称已经存在，请重新输入！";
                        return false;
                    }
                }
                else
                {
                    // Update mode checks the new pair only when both code and name differ from the
                    // old ones.
                    if (dr["OpCode"].ToString() != strOldOpCode && dr["OpName"].ToString() != strOldOpName)
                    {
                        if (dr["OpCode"].ToString() == "")
                            myCommand.CommandText = string.Format("select OpNum from tbOp where (OpCode is null or OpCode='') and OpName='{0}'", SqlText(dr["OpName"]));
                        else myCommand.CommandText = string.Format("select OpNum from tbOp where  OpCode='{0}' and OpName='{1}'", SqlText(dr["OpCode"]), SqlText(dr["OpName"]));
                        objResult = myCommand.ExecuteScalar();
                        if (objResult != null && objResult != System.DBNull.Value)
                        {
                            strErrMsg = "此项目名称已经存在，请重新输入！";
                            return false;
                        }
                    }
                }
                #endregion
                //判断是否有新增项目组，自动完成添加
                if (dr["PrjGroupName"].ToString() != "" && dr["PrjGroupID"].ToString() == "")
                {
                    // Group lookup and creation run before the transaction, as in the other save
                    // methods.
                    myCommand.CommandText = string.Format("select ID from tbPrjGroupDic where Name='{0}'", SqlText(dr["PrjGroupName"]));
                    objResult = myCommand.ExecuteScalar();
                    if (objResult != null && objResult != System.DBNull.Value && objResult.ToString() != "")
                        dr["PrjGroupID"] = objResult;
                    else
                    {
                        int a = 0;
                        myCommand.CommandText = "select max(id) from tbPrjGroupDic";
                        objResult = myCommand.ExecuteScalar();
                        if (objResult != null && objResult != System.DBNull.Value)
                            a = int.Parse(objResult.ToString()) + 1;
                        else a = 1;
                        #region 插入项目组
                        myCommand.CommandText = string.Format("insert into tbPrjGroupDic(id,Name) values({0},'{1}')", a, SqlText(dr["PrjGroupName"]));
                        myCommand.ExecuteNonQuery();
                        #endregion
                        dr["PrjGroupID"] = a;
                    }
                }
                // The transaction covers the key read and the tbOp write.
                myTrans = m_UserInfo.BeginTransaction();
                myCommand.Transaction = myTrans;
                //如果是插入数据，要生成新的主键
                if (strOldOpCode == "" || strOldOpCode == "-1")
                {
                    blAddData = true;
                    // The key follows the max+1 rule, falling back to 1.
                    myCommand.CommandText = "select max(OpNum) from tbOp";
                    objResult = myCommand.ExecuteScalar();
                    if (objResult != null && objResult != System.DBNull.Value
                        && int.Parse(objResult.ToString()) > 0)
                        nOpNum = int.Parse(objResult.ToString()) + 1;
                    else nOpNum = 1;
                }
                myCommand.CommandText = strOpSql;
                if (blAddData)
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", nOpNum, -1));
                // The parameter skips mirror the lists above, with OpNum skipped only when
                // inserting.
                foreach (DataColumn dc in dr.Table.Columns)
                {
                    if (string.Compare(dc.ColumnName, "ProjectPlaceNum", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "KeHuID", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "KeHuName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "UserName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "PriUserName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "PrjGroupName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "OpTypeName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "percent", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "BDate", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "EDate", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "ProjectPlaceNum", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "OpSize1", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "OpSize2", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "StateName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "CityName", true) == 0)
                        continue;
                    else if (blAddData && string.Compare(dc.ColumnName, "OpNum", true) == 0)
                        continue;
                    if (dc.DataType == typeof(byte[]))
                    {
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                            dr[dc.ColumnName], 1));
                    }
                    else if (dc.DataType == typeof(DateTime))
                    {
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                            dr[dc.ColumnName], 2));
                    }
                    else
                    {
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                            dr[dc.ColumnName], -1));
                    }
                }
                if (!blAddData)
                {
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@OldOpCode", strOldOpCode, -1));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@OldOpName", strOldOpName, -1));
                }
                // Insert or update in one statement, then commit.
                myCommand.ExecuteNonQuery();
                myTrans.Commit();
                return true;
            }
            catch (System.Exception ex)
            {
                if (myTrans != null)
                    myTrans.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (myTrans != null)
                    myTrans.Dispose();
                if (myCommand != null)
                    myCommand.Dispose();
                myCommand = null;
                myTrans = null;
                m_UserInfo.CloseConnection();
            }
        }
        /// <summary>
        /// Inserts or updates one tbAptitudeProject row from dr. An empty strID means insert:
        /// ProjectNum is set to a new negative number and returned through strID after the commit.
        /// Any other strID means update of the row matching dr's AptitudeNum and ProjectNum.
        /// Returns false with strErrMsg on error.
        /// </summary>
        public bool SaveCustomProjectInfo(DataRow dr, ref string strID, out string strErrMsg)
        {
            #region Variants
            strErrMsg = "";
            BelralinTransaction myTrans = null;
            BelralinCommand myCommand = null;
            object objResult = null;
            string strOpSql = "";
            string strColumnName = "";
            string strParamName = "";
            bool blAddData = false;
            // The insert columns are every dr column except the display names DworkPhaseName,
            // OpTypeName, ProvinceName, BargainName and DEPARTNAME. ProjectNum stays in the list
            // and receives the number allocated below.
            if (strID == "")
            {
                strOpSql = "insert into tbAptitudeProject({0}) values({1})";
                foreach (DataColumn dc in dr.Table.Columns)
                {
                    if (string.Compare(dc.ColumnName, "DworkPhaseName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "OpTypeName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "ProvinceName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "BargainName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "DEPARTNAME", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "Memo", true) == 0)
                        strColumnName = strColumnName + ",[" + dc.ColumnName.ToUpper() + "]";
                    else strColumnName = strColumnName + "," + dc.ColumnName.ToUpper();
                    strParamName = strParamName + ",@" + dc.ColumnName.ToUpper();
                }
                strColumnName = strColumnName.Substring(1);
                strParamName = strParamName.Substring(1);
                strOpSql = string.Format(strOpSql, strColumnName, strParamName);
            }
            else
            {
                // The update matches on AptitudeNum and ProjectNum, which are left out of SET.
                // Their parameters are still bound by the loop below, which does not skip them,
                // and those supply the WHERE values.
                strOpSql = "UPDATE tbAptitudeProject SET {0} WHERE AptitudeNum=@AptitudeNum and ProjectNum=@ProjectNum";
                foreach (DataColumn dc in dr.Table.Columns)
                {
                    if (string.Compare(dc.ColumnName, "DworkPhaseName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "OpTypeName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "ProjectNum", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "AptitudeNum", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "ProvinceName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "BargainName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "DEPARTNAME", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "Memo", true) == 0)
                        strColumnName += string.Format(",[{0}]=@{0}", dc.ColumnName.ToUpper());
                    else strColumnName += string.Format(",{0}=@{0}", dc.ColumnName.ToUpper());
                }
                strColumnName = strColumnName.Substring(1);
                strOpSql = string.Format(strOpSql, strColumnName);
            }
            #endregion                               
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                myCommand = m_UserInfo.CreateCommand();
                // Unlike the tbOp saves, the transaction starts before any query, so key
                // allocation and the write share it.
                myTrans = m_UserInfo.BeginTransaction();
                myCommand.Transaction = myTrans;
                //如果是插入数据，要生成新的主键
                if (strID == "")
                {
                    blAddData = true;
                    // Custom project keys count downward. For example, min(ProjectNum) -3 gives
                    // -4. An empty table, DBNull or a minimum of 0 or more gives -1. The value is
                    // written into dr before parameters are bound, so the insert picks it up.
                    myCommand.CommandText = "select min(ProjectNum) from tbAptitudeProject";
                    objResult = myCommand.ExecuteScalar();
                    if (objResult != null && objResult != System.DBNull.Value
                        && int.Parse(objResult.ToString()) < 0)
                        dr["ProjectNum"] = int.Parse(objResult.ToString()) - 1;
                    else dr["ProjectNum"] = -1;
                }
                myCommand.CommandText = strOpSql;
                // Binds every column except the display names, so ProjectNum and AptitudeNum are
                // always present as parameters.
                foreach (DataColumn dc in dr.Table.Columns)
                {
                    if (string.Compare(dc.ColumnName, "DworkPhaseName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "OpTypeName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "BargainName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "DEPARTNAME", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "ProvinceName", true) == 0)
                        continue;
                    // Same type-to-argument mapping as elsewhere: 1 for byte[], 2 for DateTime, -1
                    // otherwise.
                    if (dc.DataType == typeof(byte[]))
                    {
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                            dr[dc.ColumnName], 1));
                    }
                    else if (dc.DataType == typeof(DateTime))
                    {
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                            dr[dc.ColumnName], 2));
                    }
                    else
                    {
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                            dr[dc.ColumnName], -1));
                    }
                }
                myCommand.ExecuteNonQuery();
                myTrans.Commit();
                // strID receives the key only after the commit. On update it is rewritten with
                // dr's existing ProjectNum.
                strID = dr["ProjectNum"].ToString();
                return true;
            }
            catch (System.Exception ex)
            {
                // Rollback undoes the key allocation and the write together; strID keeps its input
                // value.
                if (myTrans != null)
                    myTrans.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (myTrans != null)
                    myTrans.Dispose();
                if (myCommand != null)
                    myCommand.Dispose();
                myCommand = null;
                myTrans = null;
                m_UserInfo.CloseConnection();
            }
        }
        /// <summary>
        /// Deletes the tbAptitudeProject row whose ProjectNum equals strID, bound as a parameter.
        /// No transaction is used, and a strID that matches no row still returns true.
        /// </summary>
        public bool DeleteCustomProjectInfo(string strID, out string strErrMsg)
        {
            #region Variants
            strErrMsg = "";
            BelralinCommand myCommand = null;
            string strSql = "delete from tbAptitudeProject where ProjectNum=@ProjectNum";
            #endregion                               
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                myCommand = m_UserInfo.CreateCommand();
                myCommand.CommandText = strSql;
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@ProjectNum", strID, -1));
                myCommand.ExecuteNonQuery();
                return true;
            }
            catch (System.Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (myCommand != null)
                    myCommand.Dispose();
                myCommand = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 更新项目阶段信息
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="strOpCode"></param>
        /// <param name="strOpName"></param>
        /// <param name="strOldDWorkPhaseNum"></param>
        /// <param name="strBDate"></param>
        /// <param name="strEDate"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool UpdateProjectOpInfoDetail(DataRow dr, string strOpCode, string strOpName, string strOldDWorkPhaseNum, string strBDate, string strEDate, out string strErrMsg)
        {
            #region Variants
            // Saves one phase row (tbOpInfoDetail) of the project named by strOpCode and
            // strOpName, and copies the phase's BDate, EDate and BUILDAREA onto the tbOp row that
            // owns it. A non-empty old phase number other than "-1" means the phase is updated;
            // otherwise a new phase is inserted. Each tbOp row carries one set of dates, so a new
            // phase for a project that already has phases gets its own tbOp row, cloned under a
            // fresh OpNum. strBDate and strEDate locate the owning row.
            strErrMsg = "";
            BelralinTransaction myTrans = null;
            BelralinCommand myCommand = null;
            BelralinDataAdapter myDbDataAdapter = null;
            System.Data.DataTable myDataTable = null;
            object objResult = null;
            string strOpDetailSql = "";
            string strColumnName = "";
            string strParamName = "";
            // Code, name and old phase are quote-doubled once here because they go into SQL
            // literals below. The raw strOldDWorkPhaseNum is still used for comparisons and as a
            // parameter.
            strOpCode = SqlText(strOpCode);
            strOpName = SqlText(strOpName);
            string strOldPhaseText = SqlText(strOldDWorkPhaseNum);
            if (strOldDWorkPhaseNum != "" && strOldDWorkPhaseNum != "-1")
            {
                // The update is keyed by @oldopnum and @OldDWorkPhaseNum, which are bound near the
                // end from dr["OpNum"] and the raw old phase number.
                strOpDetailSql = "UPDATE tbOpInfoDetail SET {0} WHERE opnum=@oldopnum and DWorkPhaseNum=@OldDWorkPhaseNum";
                foreach (DataColumn dc in dr.Table.Columns)
                {
                    // BDate, EDate, percent and BUILDAREA are tbOp columns, and DWorkPhaseName is
                    // a display name, so none of them is written to tbOpInfoDetail. The parameter
                    // loop skips the same five names.
                    if (string.Compare(dc.ColumnName, "DWorkPhaseName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "Bdate", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "edate", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "percent", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "BUILDAREA", true) == 0)
                        continue;
                    // For example, columns OpNum, DWorkPhaseNum and Scale give
                    // OPNUM=@OPNUM,DWORKPHASENUM=@DWORKPHASENUM,SCALE=@SCALE. OpNum is in SET, so
                    // an update writes back the same OpNum it matched.
                    strColumnName += string.Format(",{0}=@{0}", dc.ColumnName.ToUpper());
                }
                strColumnName = strColumnName.Substring(1);
                strOpDetailSql = string.Format(strOpDetailSql, strColumnName);
            }
            else
            {
                // In insert mode every non-skipped dr column is inserted, OpNum included, and dr's
                // OpNum is set below before binding.
                strOpDetailSql = "insert into tbOpInfoDetail({0}) values({1})";
                foreach (DataColumn dc in dr.Table.Columns)
                {
                    if (string.Compare(dc.ColumnName, "DWorkPhaseName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "Bdate", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "edate", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "percent", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "BUILDAREA", true) == 0)
                        continue;
                    strColumnName += string.Format(",{0}", dc.ColumnName.ToUpper());
                    strParamName += string.Format(",@{0}", dc.ColumnName.ToUpper());
                }
                strColumnName = strColumnName.Substring(1);
                strParamName = strParamName.Substring(1);
                strOpDetailSql = string.Format(strOpDetailSql, strColumnName, strParamName);
            }
            #endregion                        
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                myCommand = m_UserInfo.CreateCommand();

                myDbDataAdapter = m_UserInfo.CreateDataAdapter(myCommand);
                // The default template is the first tbOp row of the project, using limit 1 on
                // SQLite and top 1 elsewhere. It is used when inserting a phase and when the phase
                // number itself is changed.
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    if (strOpCode != "") myDbDataAdapter.SelectCommand.CommandText =
                        string.Format("select * from tbop where opnum in(select OpNum from tbop where Opcode='{0}' and OpName='{1}') limit 1",
                        strOpCode, strOpName);
                    else myDbDataAdapter.SelectCommand.CommandText =
                        string.Format("select * from tbop where opnum in(select OpNum from tbop where (Opcode is null or OpCode='') and OpName='{0}') limit 1",
                        strOpName);
                }
                else
                {
                    if (strOpCode != "") myDbDataAdapter.SelectCommand.CommandText =
                        string.Format("select top 1 * from tbop where opnum in(select OpNum from tbop where Opcode='{0}' and OpName='{1}')",
                        strOpCode, strOpName);
                    else myDbDataAdapter.SelectCommand.CommandText =
                        string.Format("select top 1 * from tbop where opnum in(select OpNum from tbop where (Opcode is null or OpCode='') and OpName='{0}')",
                        strOpName);
                }
                // When the phase number is unchanged, the template is narrowed to the tbOp row
                // that owns this phase and whose dates match strBDate and strEDate at day
                // precision. An empty date string matches a null date. Both strings are parsed
                // with DateTime.Parse and rendered as yyyy-MM-dd, so text that does not parse
                // throws and the method returns false.
                if (dr["DWorkPhaseNum"].ToString() == strOldDWorkPhaseNum && strOldDWorkPhaseNum != "" && strOldDWorkPhaseNum != "-1")
                {
                    if (strOpCode != "")
                    {
                        if (m_UserInfo.DataType == DatabaseType.SQLite)
                        {
                            // There are four cases: both dates given, only BDate, only EDate, or
                            // neither. SQLite compares date(column); other engines compare
                            // convert(varchar(10),column,120), whose first ten characters are
                            // yyyy-mm-dd.
                            if (strBDate.Trim() != "" && strEDate.Trim() != "")
                                myDbDataAdapter.SelectCommand.CommandText =
                                     string.Format("select * from tbop where Opcode='{0}' and OpName='{1}' and opnum in(select opnum from tbOpInfoDetail where DWorkPhaseNum='{2}') and date(BDate)='{3}' and date(EDate)='{4}'",
                                     strOpCode, strOpName, strOldPhaseText, DateTime.Parse(strBDate).ToString("yyyy-MM-dd"), DateTime.Parse(strEDate).ToString("yyyy-MM-dd"));
                            else if (strBDate.Trim() != "") myDbDataAdapter.SelectCommand.CommandText =
                                string.Format("select * from tbop where Opcode='{0}' and OpName='{1}' and opnum in(select opnum from tbOpInfoDetail where DWorkPhaseNum='{2}') and date(BDate)='{3}' and EDate is null",
                                strOpCode, strOpName, strOldPhaseText, DateTime.Parse(strBDate).ToString("yyyy-MM-dd"));
                            else if (strEDate.Trim() != "") myDbDataAdapter.SelectCommand.CommandText =
                                string.Format("select * from tbop where Opcode='{0}' and OpName='{1}' and opnum in(select opnum from tbOpInfoDetail where DWorkPhaseNum='{2}') and date(EDate)='{3}' and BDate is null",
                                strOpCode, strOpName, strOldPhaseText, DateTime.Parse(strEDate).ToString("yyyy-MM-dd"));
                            else myDbDataAdapter.SelectCommand.CommandText = string.Format("select * from tbop where Opcode='{0}' and OpName='{1}' and opnum in(select opnum from tbOpInfoDetail where DWorkPhaseNum='{2}') and BDate is null and EDate is null",
                                     strOpCode, strOpName, strOldPhaseText);
                        }
                        else
                        {
                            // These are the same four cases for the non-SQLite engines, using the
                            // convert style-120 day text.
                            if (strBDate.Trim() != "" && strEDate.Trim() != "")
                                myDbDataAdapter.SelectCommand.CommandText =
                                      string.Format("select * from tbop where Opcode='{0}' and OpName='{1}' and opnum in(select opnum from tbOpInfoDetail where DWorkPhaseNum='{2}') and convert(varchar(10),BDate,120)='{3}' and convert(varchar(10),EDate,120)='{4}'",
                                      strOpCode, strOpName, strOldPhaseText, DateTime.Parse(strBDate).ToString("yyyy-MM-dd"), DateTime.Parse(strEDate).ToString("yyyy-MM-dd"));
                            else if (strBDate.Trim() != "") myDbDataAdapter.SelectCommand.CommandText =
                                string.Format("select * from tbop where Opcode='{0}' and OpName='{1}' and opnum in(select opnum from tbOpInfoDetail where DWorkPhaseNum='{2}') and convert(varchar(10),BDate,120)='{3}' and EDate is null",
                                strOpCode, strOpName, strOldPhaseText, DateTime.Parse(strBDate).ToString("yyyy-MM-dd"));
                            else if (strEDate.Trim() != "") myDbDataAdapter.SelectCommand.CommandText =
                                string.Format("select * from tbop where Opcode='{0}' and OpName='{1}' and opnum in(select opnum from tbOpInfoDetail where DWorkPhaseNum='{2}') and convert(varchar(10),EDate,120)='{3}' and BDate is null",
                                strOpCode, strOpName, strOldPhaseText, DateTime.Parse(strEDate).ToString("yyyy-MM-dd"));
                            else myDbDataAdapter.SelectCommand.CommandText = string.Format("select * from tbop where Opcode='{0}' and OpName='{1}' and opnum in(select opnum from tbOpInfoDetail where DWorkPhaseNum='{2}') and BDate is null and EDate is null",
                                     strOpCode, strOpName, strOldPhaseText);
                        }
                    }
                    else
                    {
                        // A project without a code uses the same four date cases, with OpCode null
                        // or empty in place of the code test.
                        if (m_UserInfo.DataType == DatabaseType.SQLite)
                        {
                            if (strBDate.Trim() != "" && strEDate.Trim() != "")
                                myDbDataAdapter.SelectCommand.CommandText =
                                      string.Format("select * from tbop where (Opcode is null or Opcode='') and OpName='{0}' and opnum in(select opnum from tbOpInfoDetail where DWorkPhaseNum='{1}') and date(BDate)='{2}' and date(EDate)='{3}'",
                                      strOpName, strOldPhaseText, DateTime.Parse(strBDate).ToString("yyyy-MM-dd"), DateTime.Parse(strEDate).ToString("yyyy-MM-dd"));
                            else if (strBDate.Trim() != "") myDbDataAdapter.SelectCommand.CommandText =
                                string.Format("select * from tbop where (Opcode is null or Opcode='') and OpName='{0}' and opnum in(select opnum from tbOpInfoDetail where DWorkPhaseNum='{1}') and date(BDate)='{2}' and EDate is null",
                                strOpName, strOldPhaseText, DateTime.Parse(strBDate).ToString("yyyy-MM-dd"));
                            else if (strEDate.Trim() != "") myDbDataAdapter.SelectCommand.CommandText =
                                string.Format("select * from tbop where (Opcode is null or Opcode='') and OpName='{0}' and opnum in(select opnum from tbOpInfoDetail where DWorkPhaseNum='{1}') and date(EDate)='{2}' and BDate is null",
                                strOpName, strOldPhaseText, DateTime.Parse(strEDate).ToString("yyyy-MM-dd"));
                            else myDbDataAdapter.SelectCommand.CommandText = string.Format("select * from tbop where (Opcode is null or Opcode='') and OpName='{0}' and opnum in(select opnum from tbOpInfoDetail where DWorkPhaseNum='{1}') and BDate is null and EDate is null",
                                     strOpName, strOldPhaseText);
                        }
                        else
                        {
                            if (strBDate.Trim() != "" && strEDate.Trim() != "")
                                myDbDataAdapter.SelectCommand.CommandText =
                                        string.Format("select * from tbop where (Opcode is null or Opcode='') and OpName='{0}' and opnum in(select opnum from tbOpInfoDetail where DWorkPhaseNum='{1}') and convert(varchar(10),BDate,120)='{2}' and convert(varchar(10),EDate,120)='{3}'",
                                        strOpName, strOldPhaseText, DateTime.Parse(strBDate).ToString("yyyy-MM-dd"), DateTime.Parse(strEDate).ToString("yyyy-MM-dd"));
                            else if (strBDate.Trim() != "") myDbDataAdapter.SelectCommand.CommandText =
                                string.Format("select * from tbop where (Opcode is null or Opcode='') and OpName='{0}' and opnum in(select opnum from tbOpInfoDetail where DWorkPhaseNum='{1}') and convert(varchar(10),BDate,120)='{2}' and EDate is null",
                                strOpName, strOldPhaseText, DateTime.Parse(strBDate).ToString("yyyy-MM-dd"));
                            else if (strEDate.Trim() != "") myDbDataAdapter.SelectCommand.CommandText =
                                string.Format("select * from tbop where (Opcode is null or Opcode='') and OpName='{0}' and opnum in(select opnum from tbOpInfoDetail where DWorkPhaseNum='{1}') and convert(varchar(10),EDate,120)='{2}' and BDate is null",
                                strOpName, strOldPhaseText, DateTime.Parse(strEDate).ToString("yyyy-MM-dd"));
                            else myDbDataAdapter.SelectCommand.CommandText = string.Format("select * from tbop where (Opcode is null or Opcode='') and OpName='{0}' and opnum in(select opnum from tbOpInfoDetail where DWorkPhaseNum='{1}') and BDate is null and EDate is null",
                                     strOpName, strOldPhaseText);
                        }
                    }
                }
                // The template is filled only after the SELECT text has been fully chosen.
                myDataTable = new System.Data.DataTable();
                // When no tbOp row matches, the table is empty, Rows[0] throws on the next step,
                // and the method returns false with nothing written. Every later step depends on
                // this row.
                m_UserInfo.DataAdapterFill(myDbDataAdapter, myDataTable);
                // The template takes the new phase's dates and area and a null percent. These
                // values end up in the cloned tbOp row if one is inserted below.
                myDataTable.Rows[0]["BDate"] = dr["BDate"];
                myDataTable.Rows[0]["EDate"] = dr["EDate"];
                myDataTable.Rows[0]["BUILDAREA"] = dr["BUILDAREA"];
                myDataTable.Rows[0]["percent"] = System.DBNull.Value;
                // dr takes the template's OpNum, so an update targets the owning row and an insert
                // attaches the phase to it, unless a new row is cloned next.
                dr["OpNum"] = myDataTable.Rows[0]["OpNum"];
                // Checks whether the project already has any phase row; the answer decides whether
                // a new phase needs its own tbOp row.
                if (strOpCode != "")
                    myCommand.CommandText = string.Format("select opnum from tbOpInfoDetail where opnum in(select OpNum from tbop where Opcode='{0}' and OpName='{1}')",
                        strOpCode, strOpName);
                else myCommand.CommandText = string.Format("select opnum from tbOpInfoDetail where opnum in(select OpNum from tbop where (Opcode is null or OpCode='') and OpName='{0}')",
                        strOpName);
                objResult = myCommand.ExecuteScalar();
                // The check above ran before the transaction; every write from here on is inside
                // it.
                myTrans = m_UserInfo.BeginTransaction();
                myCommand.Transaction = myTrans;
                //如果是插入数据，要生成新的主键
                if ((strOldDWorkPhaseNum == "" || strOldDWorkPhaseNum == "-1") && objResult != null && objResult != System.DBNull.Value)
                {
                    // Only a new phase for a project that already has phases clones the template.
                    // The new OpNum is max+1 (for example, 57 gives 58; none, DBNull or a maximum
                    // of 0 or less gives 1) and is set on both dr and the template. A project with
                    // no phase rows reuses its existing tbOp row.
                    myCommand.CommandText = "select max(OpNum) from tbOp";
                    objResult = myCommand.ExecuteScalar();
                    if (objResult != null && objResult != System.DBNull.Value && int.Parse(objResult.ToString()) > 0)
                        dr["OpNum"] = int.Parse(objResult.ToString()) + 1;
                    else dr["OpNum"] = 1;
                    myDataTable.Rows[0]["OpNum"] = dr["OpNum"];
                    string strProjectSql = "insert into tbOp({0}) values({1})";
                    string strColumnNameTemp = "";
                    string strParamNameTemp = "";
                    // Every column of the fetched tbOp row is copied, with Memo and percent
                    // bracketed. Each parameter is added as its column is listed, so names and
                    // values stay in the same order.
                    foreach (DataColumn dc in myDataTable.Columns)
                    {
                        if (string.Compare(dc.ColumnName, "Memo", true) == 0)
                            strColumnNameTemp = strColumnNameTemp + ",[" + dc.ColumnName.ToUpper() + "]";
                        else if (string.Compare(dc.ColumnName, "percent", true) == 0)
                            strColumnNameTemp = strColumnNameTemp + ",[" + dc.ColumnName.ToUpper() + "]";
                        else strColumnNameTemp = strColumnNameTemp + "," + dc.ColumnName.ToUpper();
                        strParamNameTemp = strParamNameTemp + ",@" + dc.ColumnName.ToUpper();
                        if (dc.DataType == typeof(byte[]))
                        {
                            myCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), myDataTable.Rows[0][dc.ColumnName], 1));
                        }
                        else if (dc.DataType == typeof(DateTime))
                        {
                            myCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), myDataTable.Rows[0][dc.ColumnName], 2));
                        }
                        else
                        {
                            myCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), myDataTable.Rows[0][dc.ColumnName], -1));
                        }
                    }
                    strColumnNameTemp = strColumnNameTemp.Substring(1);
                    strParamNameTemp = strParamNameTemp.Substring(1);
                    // The clone statement is built only after the loop, once both lists are
                    // complete.
                    myCommand.CommandText = string.Format(strProjectSql, strColumnNameTemp, strParamNameTemp);
                    myCommand.ExecuteNonQuery();
                }
                // Clears the clone's parameters so they are not sent with the phase statement,
                // which reuses names such as @OPNUM.
                myCommand.Parameters.Clear();
                myCommand.CommandText = strOpDetailSql;
                // Binds dr's phase columns with the same five skips used when the SQL text was
                // built.
                foreach (DataColumn dc in dr.Table.Columns)
                {
                    if (string.Compare(dc.ColumnName, "DWorkPhaseName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "Bdate", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "edate", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "percent", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "BUILDAREA", true) == 0)
                        continue;
                    if (dc.DataType == typeof(byte[]))
                    {
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                            dr[dc.ColumnName], 1));
                    }
                    else if (dc.DataType == typeof(DateTime))
                    {
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                            dr[dc.ColumnName], 2));
                    }
                    else
                    {
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                            dr[dc.ColumnName], -1));
                    }
                }
                // In update mode the WHERE pair is bound last: @oldopnum from dr, which now holds
                // the template's OpNum, and the raw old phase number.
                if (strOldDWorkPhaseNum != "" && strOldDWorkPhaseNum != "-1")
                {
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@oldopnum", dr["OpNum"], -1));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@OldDWorkPhaseNum", strOldDWorkPhaseNum, -1));
                }
                myCommand.ExecuteNonQuery();
                // Cleared again before the tbOp date update so only @BUILDAREA is bound.
                myCommand.Parameters.Clear();
                // Stamps the phase dates onto the owning tbOp row as yyyy-MM-dd literals. dr's
                // BDate and EDate must hold DateTime values; a DBNull makes the cast throw and the
                // whole transaction roll back.
                myCommand.CommandText = string.Format("update tbOp set Bdate='{0}',edate='{1}',BUILDAREA=@BUILDAREA where OpNum={2}",
                    ((DateTime)dr["BDate"]).ToString("yyyy-MM-dd"), ((DateTime)dr["EDate"]).ToString("yyyy-MM-dd"), dr["opnum"]);
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@BUILDAREA", dr["BUILDAREA"], -1));
                myCommand.ExecuteNonQuery();
                // The commit covers the optional tbOp clone, the phase write and the date stamp
                // together.
                myTrans.Commit();
                return true;
            }
            catch (System.Exception ex)
            {
                if (myTrans != null)
                    myTrans.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (myTrans != null)
                    myTrans.Dispose();
                if (myCommand != null)
                    myCommand.Dispose();
                if (myDataTable != null)
                    myDataTable.Dispose();
                myCommand = null;
                myTrans = null;
                myDataTable = null;
                m_UserInfo.CloseDbDataAdapter(myDbDataAdapter);
                m_UserInfo.CloseConnection();
            }
        }
        /// <summary>
        /// Deletes, in one transaction, every tbOp row whose OpCode equals strID, along with their
        /// phase rows and tbWorkDeed rows. Matching is by OpCode alone, so rows carrying that code
        /// under any name are removed. Returns false with the message and rolls back on error.
        /// </summary>
        public bool DeleteProjectInfo(string strID, out string strErrMsg)
        {
            #region 变量区
            strErrMsg = "";
            BelralinCommand myCommand = null;
            BelralinTransaction myTrans = null;
            // strID is quote-doubled into each literal; this tbOp delete is the statement run
            // last.
            string strSql = string.Format("delete from tbOp           where OpCode='{0}'", SqlText(strID));
            // The child deletes find their OpNums through tbOp by code, so they must run while
            // those tbOp rows still exist.
            string strSql1 = string.Format("delete from tbOpInfoDetail where OpNum in (select opnum from tbOp where OpCode='{0}')", SqlText(strID));
            string strSql2 = string.Format("delete from tbWorkDeed where OpNum in (select opnum from tbOp where OpCode='{0}')", SqlText(strID));
            #endregion
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {

                myCommand = m_UserInfo.CreateCommand();
                myTrans = m_UserInfo.BeginTransaction();
                myCommand.Transaction = myTrans;
                // Child rows go first because their subqueries look up OpNums in tbOp. Deleting
                // tbOp first would leave those subqueries empty and the child rows in place.
                myCommand.CommandText = strSql1;
                myCommand.ExecuteNonQuery();
                myCommand.CommandText = strSql2;
                myCommand.ExecuteNonQuery();
                myCommand.CommandText = strSql;
                myCommand.ExecuteNonQuery();
                // All three deletes commit together or, on error, roll back together.
                myTrans.Commit();
                return true;
            }
            catch (System.Exception ex)
            {
                if (myTrans != null)
                    myTrans.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (myTrans != null)
                    myTrans.Dispose();
                if (myCommand != null)
                    myCommand.Dispose();
                myCommand = null;
                myTrans = null;
                m_UserInfo.CloseConnection();
            }
        }
        
        /// <summary>
        /// 删除项目阶段信息
        /// </summary>
        /// <param name="strOpCode"></param>
        /// <param name="strOpName"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool DeletetOpInfoDetail(string strOpCode, string strOpName, string strDWorkPhaseNum, string strBDate, string strEDate, out string strErrMsg)
        {
            #region 变量区
            // Deletes one phase of a project, identified by code, name, phase number and the
            // owning tbOp row's dates, together with its tbOpItemManage rows. If the project still
            // has two or more tbOp rows afterwards, it removes those left without any phase, and
            // finally it clears tbWorkDeed rows whose OpNum has no phase row anywhere. strBDate
            // and strEDate are compared as text with yyyy-mm-dd renderings, so they must already
            // be in that form; an empty one matches a null date.
            strErrMsg = "";
            strOpCode = SqlText(strOpCode);
            strOpName = SqlText(strOpName);
            strDWorkPhaseNum = SqlText(strDWorkPhaseNum);
            strBDate = SqlText(strBDate);
            strEDate = SqlText(strEDate);
            BelralinCommand myCommand = null;
            BelralinTransaction myTrans = null;
            string strSql = "";
            string strSql1 = "";
            string strSql3 = "";
            string strSql4 = "";
            string strSql2 = "";
            // n receives the project's tbOp row count after the phase is deleted.
            int n;
            // The first set of statements assumes a non-empty code. The strOpCode == "" block
            // below rebuilds strSql, strSql3, strSql4 and strSql2 for projects without a code.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // The four date cases are both dates, BDate only, EDate only, and neither; SQLite
                // compares date(column) with the given text.
                if (strBDate.Trim() != "" && strEDate.Trim() != "")
                    strSql = string.Format("delete from tbOpInfoDetail where OpNum in (select opnum from tbOp where OpCode='{0}' and OpName='{1}' and date(BDate)='{2}' and date(EDate)='{3}') and DWorkPhaseNum='{4}'", strOpCode, strOpName, strBDate, strEDate, strDWorkPhaseNum);
                else if (strBDate.Trim() != "") strSql = string.Format("delete from tbOpInfoDetail where OpNum in (select opnum from tbOp where OpCode='{0}' and OpName='{1}' and date(BDate)='{2}' and EDate is null) and DWorkPhaseNum='{3}'", strOpCode, strOpName, strBDate, strDWorkPhaseNum);
                else if (strEDate.Trim() != "") strSql = string.Format("delete from tbOpInfoDetail where OpNum in (select opnum from tbOp where OpCode='{0}' and OpName='{1}' and date(EDate)='{2}' and BDate is null) and DWorkPhaseNum='{3}'", strOpCode, strOpName, strEDate, strDWorkPhaseNum);
                else strSql = string.Format("delete from tbOpInfoDetail where OpNum in (select opnum from tbOp where OpCode='{0}' and OpName='{1}' and EDate is null and BDate is null) and DWorkPhaseNum='{2}'", strOpCode, strOpName, strDWorkPhaseNum);

                // strSql3 targets tbOpItemManage with the same row and phase conditions as strSql,
                // so both remove data of the same phase.
                if (strBDate.Trim() != "" && strEDate.Trim() != "")
                    strSql3 = string.Format("delete from tbOpItemManage where OpNum in (select opnum from tbOp where OpCode='{0}' and OpName='{1}' and date(BDate)='{2}' and date(EDate)='{3}') and DWorkPhaseNum='{4}'", strOpCode, strOpName, strBDate, strEDate, strDWorkPhaseNum);
                else if (strBDate.Trim() != "") strSql3 = string.Format("delete from tbOpItemManage where OpNum in (select opnum from tbOp where OpCode='{0}' and OpName='{1}' and date(BDate)='{2}' and EDate is null) and DWorkPhaseNum='{3}'", strOpCode, strOpName, strBDate, strDWorkPhaseNum);
                else if (strEDate.Trim() != "") strSql3 = string.Format("delete from tbOpItemManage where OpNum in (select opnum from tbOp where OpCode='{0}' and OpName='{1}' and date(EDate)='{2}' and BDate is null) and DWorkPhaseNum='{3}'", strOpCode, strOpName, strEDate, strDWorkPhaseNum);
                else strSql3 = string.Format("delete from tbOpItemManage where OpNum in (select opnum from tbOp where OpCode='{0}' and OpName='{1}' and EDate is null and BDate is null) and DWorkPhaseNum='{2}'", strOpCode, strOpName, strDWorkPhaseNum);

            }
            else
            {
                // The non-SQLite engines compare the ten-character style-120 text of each date
                // column.
                if (strBDate.Trim() != "" && strEDate.Trim() != "")
                    strSql = string.Format("delete from tbOpInfoDetail where OpNum in (select opnum from tbOp where OpCode='{0}' and OpName='{1}' and convert(varchar(10),BDate,120)='{2}' and convert(varchar(10),EDate,120)='{3}') and DWorkPhaseNum='{4}'", strOpCode, strOpName, strBDate, strEDate, strDWorkPhaseNum);
                else if (strBDate.Trim() != "") strSql = string.Format("delete from tbOpInfoDetail where OpNum in (select opnum from tbOp where OpCode='{0}' and OpName='{1}' and convert(varchar(10),BDate,120)='{2}' and EDate is null) and DWorkPhaseNum='{3}'", strOpCode, strOpName, strBDate, strDWorkPhaseNum);
                else if (strEDate.Trim() != "") strSql = string.Format("delete from tbOpInfoDetail where OpNum in (select opnum from tbOp where OpCode='{0}' and OpName='{1}' and convert(varchar(10),EDate,120)='{2}' and BDate is null) and DWorkPhaseNum='{3}'", strOpCode, strOpName, strEDate, strDWorkPhaseNum);
                else strSql = string.Format("delete from tbOpInfoDetail where OpNum in (select opnum from tbOp where OpCode='{0}' and OpName='{1}' and EDate is null and BDate is null) and DWorkPhaseNum='{2}'", strOpCode, strOpName, strDWorkPhaseNum);

                if (strBDate.Trim() != "" && strEDate.Trim() != "")
                    strSql3 = string.Format("delete from tbOpItemManage where OpNum in (select opnum from tbOp where OpCode='{0}' and OpName='{1}' and convert(varchar(10),BDate,120)='{2}' and convert(varchar(10),EDate,120)='{3}') and DWorkPhaseNum='{4}'", strOpCode, strOpName, strBDate, strEDate, strDWorkPhaseNum);
                else if (strBDate.Trim() != "") strSql3 = string.Format("delete from tbOpItemManage where OpNum in (select opnum from tbOp where OpCode='{0}' and OpName='{1}' and convert(varchar(10),BDate,120)='{2}' and EDate is null) and DWorkPhaseNum='{3}'", strOpCode, strOpName, strBDate, strDWorkPhaseNum);
                else if (strEDate.Trim() != "") strSql3 = string.Format("delete from tbOpItemManage where OpNum in (select opnum from tbOp where OpCode='{0}' and OpName='{1}' and convert(varchar(10),EDate,120)='{2}' and BDate is null) and DWorkPhaseNum='{3}'", strOpCode, strOpName, strEDate, strDWorkPhaseNum);
                else strSql3 = string.Format("delete from tbOpItemManage where OpNum in (select opnum from tbOp where OpCode='{0}' and OpName='{1}' and EDate is null and BDate is null) and DWorkPhaseNum='{2}'", strOpCode, strOpName, strDWorkPhaseNum);
            }
            // strSql4 counts the project's tbOp rows. The count is taken after the phase is
            // removed and decides whether strSql2 runs.
            strSql4 = string.Format("select count(*) from tbOp where OpCode='{0}' and OpName='{1}'", strOpCode, strOpName);
            // strSql2 removes the project's tbOp rows that no longer own any phase row.
            strSql2 = string.Format("delete from tbOp where OpCode='{0}' and OpName='{1}' and OpNum not in (select OpNum from tbOpInfoDetail)", strOpCode, strOpName);
            // strSql1 is not limited to this project: it deletes every tbWorkDeed row whose OpNum
            // has no tbOpInfoDetail row.
            strSql1 = "delete from tbWorkDeed where OpNum not in (select OpNum from tbOpInfoDetail)";
            // For an empty code, the {0} slot after (OpCode is null or OpCode='') receives
            // strOpCode, which is empty here, so it adds nothing to the condition.
            if (strOpCode == "")
            {
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    if (strBDate.Trim() != "" && strEDate.Trim() != "")
                        strSql = string.Format("delete from tbOpInfoDetail where OpNum in (select opnum from tbOp where (OpCode is null or OpCode=''){0} and OpName='{1}' and date(BDate)='{2}' and date(EDate)='{3}') and DWorkPhaseNum='{4}'", strOpCode, strOpName, strBDate, strEDate, strDWorkPhaseNum);
                    else if (strBDate.Trim() != "") strSql = string.Format("delete from tbOpInfoDetail where OpNum in (select opnum from tbOp where (OpCode is null or OpCode=''){0} and OpName='{1}' and date(BDate)='{2}' and EDate is null) and DWorkPhaseNum='{3}'", strOpCode, strOpName, strBDate, strDWorkPhaseNum);
                    else if (strEDate.Trim() != "") strSql = string.Format("delete from tbOpInfoDetail where OpNum in (select opnum from tbOp where (OpCode is null or OpCode=''){0} and OpName='{1}' and date(EDate)='{2}' and BDate is null) and DWorkPhaseNum='{3}'", strOpCode, strOpName, strEDate, strDWorkPhaseNum);
                    else strSql = string.Format("delete from tbOpInfoDetail where OpNum in (select opnum from tbOp where (OpCode is null or OpCode=''){0} and OpName='{1}' and EDate is null and BDate is null) and DWorkPhaseNum='{2}'", strOpCode, strOpName, strDWorkPhaseNum);

                    if (strBDate.Trim() != "" && strEDate.Trim() != "")
                        strSql3 = string.Format("delete from tbOpItemManage where OpNum in (select opnum from tbOp where (OpCode is null or OpCode=''){0} and OpName='{1}' and date(BDate)='{2}' and date(EDate)='{3}') and DWorkPhaseNum='{4}'", strOpCode, strOpName, strBDate, strEDate, strDWorkPhaseNum);
                    else if (strBDate.Trim() != "") strSql3 = string.Format("delete from tbOpItemManage where OpNum in (select opnum from tbOp where (OpCode is null or OpCode=''){0} and OpName='{1}' and date(BDate)='{2}' and EDate is null) and DWorkPhaseNum='{3}'", strOpCode, strOpName, strBDate, strDWorkPhaseNum);
                    else if (strEDate.Trim() != "") strSql3 = string.Format("delete from tbOpItemManage where OpNum in (select opnum from tbOp where (OpCode is null or OpCode=''){0} and OpName='{1}' and date(EDate)='{2}' and BDate is null) and DWorkPhaseNum='{3}'", strOpCode, strOpName, strEDate, strDWorkPhaseNum);
                    else strSql3 = string.Format("delete from tbOpItemManage where OpNum in (select opnum from tbOp where (OpCode is null or OpCode=''){0} and OpName='{1}' and EDate is null and BDate is null) and DWorkPhaseNum='{2}'", strOpCode, strOpName, strDWorkPhaseNum);
                }
                else
                {
                    if (strBDate.Trim() != "" && strEDate.Trim() != "")
                        strSql = string.Format("delete from tbOpInfoDetail where OpNum in (select opnum from tbOp where (OpCode is null or OpCode=''){0} and OpName='{1}' and convert(varchar(10),BDate,120)='{2}' and convert(varchar(10),EDate,120)='{3}') and DWorkPhaseNum='{4}'", strOpCode, strOpName, strBDate, strEDate, strDWorkPhaseNum);
                    else if (strBDate.Trim() != "") strSql = string.Format("delete from tbOpInfoDetail where OpNum in (select opnum from tbOp where (OpCode is null or OpCode=''){0} and OpName='{1}' and convert(varchar(10),BDate,120)='{2}' and EDate is null) and DWorkPhaseNum='{3}'", strOpCode, strOpName, strBDate, strDWorkPhaseNum);
                    else if (strEDate.Trim() != "") strSql = string.Format("delete from tbOpInfoDetail where OpNum in (select opnum from tbOp where (OpCode is null or OpCode=''){0} and OpName='{1}' and convert(varchar(10),EDate,120)='{2}' and BDate is null) and DWorkPhaseNum='{3}'", strOpCode, strOpName, strEDate, strDWorkPhaseNum);
                    else strSql = string.Format("delete from tbOpInfoDetail where OpNum in (select opnum from tbOp where (OpCode is null or OpCode=''){0} and OpName='{1}' and EDate is null and BDate is null) and DWorkPhaseNum='{2}'", strOpCode, strOpName, strDWorkPhaseNum);

                    if (strBDate.Trim() != "" && strEDate.Trim() != "")
                        strSql3 = string.Format("delete from tbOpItemManage where OpNum in (select opnum from tbOp where (OpCode is null or OpCode=''){0} and OpName='{1}' and convert(varchar(10),BDate,120)='{2}' and convert(varchar(10),EDate,120)='{3}') and DWorkPhaseNum='{4}'", strOpCode, strOpName, strBDate, strEDate, strDWorkPhaseNum);
                    else if (strBDate.Trim() != "") strSql3 = string.Format("delete from tbOpItemManage where OpNum in (select opnum from tbOp where (OpCode is null or OpCode=''){0} and OpName='{1}' and convert(varchar(10),BDate,120)='{2}' and EDate is null) and DWorkPhaseNum='{3}'", strOpCode, strOpName, strBDate, strDWorkPhaseNum);
                    else if (strEDate.Trim() != "") strSql3 = string.Format("delete from tbOpItemManage where OpNum in (select opnum from tbOp where (OpCode is null or OpCode=''){0} and OpName='{1}' and convert(varchar(10),EDate,120)='{2}' and BDate is null) and DWorkPhaseNum='{3}'", strOpCode, strOpName, strEDate, strDWorkPhaseNum);
                    else strSql3 = string.Format("delete from tbOpItemManage where OpNum in (select opnum from tbOp where (OpCode is null or OpCode=''){0} and OpName='{1}' and EDate is null and BDate is null) and DWorkPhaseNum='{2}'", strOpCode, strOpName, strDWorkPhaseNum);
                }
                // The count and the orphan delete for code-less projects match null or empty
                // codes.
                strSql4 = string.Format("select count(*) from tbOp where (OpCode is null or OpCode='') and OpName='{0}'", strOpName);
                strSql2 = string.Format("delete from tbOp where (OpCode is null or OpCode='') and OpName='{0}' and OpNum not in (select OpNum from tbOpInfoDetail)", strOpName);
            }
            #endregion
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                myCommand = m_UserInfo.CreateCommand();
                myTrans = m_UserInfo.BeginTransaction();
                myCommand.Transaction = myTrans;
                // Item rows go first, then the phase row, both inside the same transaction.
                myCommand.CommandText = strSql3;
                myCommand.ExecuteNonQuery();
                myCommand.CommandText = strSql;
                myCommand.ExecuteNonQuery();
                myCommand.CommandText = strSql4;
                // The row count is parsed from the scalar's text.
                n = int.Parse(myCommand.ExecuteScalar().ToString());
                // Orphan tbOp rows are removed only when the project has at least two rows, so a
                // project whose single row just lost its last phase keeps that row. For example,
                // with three rows, one per phase, deleting one phase leaves a count of 3 and the
                // row without a phase is deleted; with one row the count is 1 and it stays.
                if (n >= 2)
                {
                    myCommand.CommandText = strSql2;
                    myCommand.ExecuteNonQuery();
                }
                // The tbWorkDeed cleanup runs on every call, after the phase and any orphan tbOp
                // rows are gone.
                myCommand.CommandText = strSql1;
                myCommand.ExecuteNonQuery();
                myTrans.Commit();
                return true;
            }
            catch (Exception ex)
            {
                if (myTrans != null)
                    myTrans.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (myTrans != null)
                    myTrans.Dispose();
                if (myCommand != null)
                    myCommand.Dispose();
                myCommand = null;
                myTrans = null;
                m_UserInfo.CloseConnection();
            }
        }
        /// <summary>
        /// Returns every tbOp row joined to each of its phase rows, or once with null phase columns
        /// when it has none, newest CrDate first. JOBALWAYSTIME is renamed sResult and a constant
        /// BEDate column is added. SaveProjectInfoNew_UpFileManager skips or renames these extra
        /// columns when writing rows back.
        /// </summary>
        public DataTable ReadTFM4AptitudeCreate_New3DataTable(out string strErrMsg)
        {
            #region Variants
            strErrMsg = "";
            BelralinCommand myCommand = null;
            BelralinDataAdapter myDbDataAdapter = null;
            System.Data.DataTable myDataTable = null;
            // '95-99' is a literal placed into every row as BEDate; it is not read from any table.
            string strSql = @" select tbOp.optypenum,tbOp.OpNum,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName,tbOp.OpSize,tbOp.JOBALWAYSTIME as sResult, tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM, TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM,TBBARGAIN.BargainName,tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName,'95-99' as BEDate  From tbOp tbOp  left join tbOpTypeDic          tbOpTypeDic          on tbOp.OpTypeNum               = tbOpTypeDic.OpTypeNum  left join tbOpInfoDetail       tbOpInfoDetail       on tbOp.Opnum                   = tbOpInfoDetail.opnum  left join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM  left join TBBARGAIN            TBBARGAIN            on tbOp.BARGAINNUM              = TBBARGAIN.BARGAINNUM  order by tbOp.CrDate desc";
            // Access gets the same joins inside nested parentheses.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                strSql = @" select tbOp.optypenum,tbOp.OpNum,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName,tbOp.OpSize,tbOp.JOBALWAYSTIME as sResult, tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM, TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM,TBBARGAIN.BargainName,tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName,'95-99' as BEDate  From ((((tbOp   left join tbOpTypeDic          tbOpTypeDic          on tbOp.OpTypeNum               = tbOpTypeDic.OpTypeNum)  left join tbOpInfoDetail       tbOpInfoDetail       on tbOp.Opnum                   = tbOpInfoDetail.opnum)  left join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM)  left join TBBARGAIN            TBBARGAIN            on tbOp.BARGAINNUM              = TBBARGAIN.BARGAINNUM)  order by tbOp.CrDate desc";
            }
            #endregion
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                myCommand = m_UserInfo.CreateCommand();
                myDataTable = new DataTable();
                myDbDataAdapter = m_UserInfo.CreateDataAdapter(myCommand);
                myDbDataAdapter.SelectCommand.CommandText = strSql;
                m_UserInfo.DataAdapterFill(myDbDataAdapter, myDataTable);
                return myDataTable;
            }
            catch (System.Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                //提前对数据库操作的对象进行Dispose;
                if (myDataTable != null)
                    myDataTable.Dispose();
                if (myCommand != null)
                    myCommand.Dispose();
                myCommand = null;
                myDataTable = null;
                m_UserInfo.CloseDbDataAdapter(myDbDataAdapter);
                m_UserInfo.CloseConnection();
                myDbDataAdapter = null;
            }
        }
        /// <summary>
        /// 读取指定项目名称的项目阶段信息
        /// </summary>
        /// <param name="strFilter">搜索关键词</param>
        /// <param name="strErrMsg">异常信息</param>
        /// <returns></returns>
        public DataTable ReadSelectProjectTable(string strFilter, out string strErrMsg)
        {
            #region Variants
            // Returns one row per phase of each project. The INNER JOIN to tbopinfodetail leaves
            // out projects with no phase rows and repeats a project once for each phase. Phase,
            // province, city and other names are joined in, and rows are ordered by opcode.
            // strFilter is raw SQL after where (1=1) and must be empty or begin with AND.
            strErrMsg = "";
            BelralinCommand myCommand = null;
            BelralinDataAdapter myDbDataAdapter = null;
            System.Data.DataTable myDataTable = null;
            // StateName is returned under the alias ProvinceName, a name that
            // SaveProjectInfoNew_UpFileManager and SaveCustomProjectInfo skip when saving.
            string strSql = @" SELECT TBOP.OpNum,TBOP.BARGAINNUM,  TBOP.OPCODE, TBOP.OPNAME, TBOP.OPTYPENUM, TBOP.OPSIZE,TBOP.BDate,TBOP.Edate, TBOP.SETDOC, TBOP.OPWORKNUM, TBOP.OPMEMO, TBOP.USERNUM,TBOP.TradeBoundNum, TBOP.COMDATE, TBOP.CRDATE, TBOP.MEMO,TBOP.PRIUSERNUM, TBBARGAIN.BARGAINNAME, TBOP.PROLEVELNAME, TBOPTYPEDIC.OPTYPENAME, TBUSERINFO1.USERNAME, TBUSERINFO2.USERNAME PRIUSERNAME,tbopinfodetail.DWorkPhaseNum,TBOP.ISCHILDOP,TBOP.DEPARTNAME,TBOP.ARMYINNEROP,tbOp.PrjGroupID, tbOp.ProvinceNum, tbOp.CityNum, tbDesignWorkPhaseDic.DWorkPhaseName,tbStateDic.StateName as ProvinceName,TBOP.IsBackUp,TBOP.JOBALWAYSTIME,TBOP.BUILDADDRESS,TBOP.BARGAINCODE,TBBARGAIN.PROJECTPLACENUM,tbPrjGroupDic.Name as PrjGroupName,tbCityDic.CityName FROM TBOP TBOP LEFT JOIN TBUSERINFO    TBUSERINFO1                   ON  TBOP.USERNUM                      = TBUSERINFO1.USERNUM LEFT JOIN TBUSERINFO    TBUSERINFO2                   ON  TBOP.PRIUSERNUM                   = TBUSERINFO2.USERNUM LEFT JOIN TBBARGAIN     TBBARGAIN                     ON  TBOP.BARGAINNUM                   = TBBARGAIN.BARGAINNUM LEFT JOIN TBOPTYPEDIC   TBOPTYPEDIC                   ON  TBOP.OPTYPENUM                    = TBOPTYPEDIC.OPTYPENUM left join tbPrjGroupDic tbPrjGroupDic                 on  tbPrjGroupDic.ID                  = tbOp.PrjGroupID left join tbStateDic tbStateDic                       on  tbStateDic.StateNum               = tbOp.ProvinceNum left join tbCityDic tbCityDic                       on  tbCityDic.CityNum               = tbOp.CityNum  INNER JOIN tbopinfodetail       tbopinfodetail       ON  tbopinfodetail.opnum              = tbop.opnum  LEFT JOIN tbDesignWorkPhaseDic  tbDesignWorkPhaseDic ON  tbDesignWorkPhaseDic.DWorkPhaseNum=tbopinfodetail.DWorkPhaseNum  where (1=1)  {0} order by opcode";
            // The same text runs on every DataType; only {0} changes.
            strSql = string.Format(strSql, strFilter);
            #endregion
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                myCommand = m_UserInfo.CreateCommand();
                myDataTable = new DataTable();
                myDbDataAdapter = m_UserInfo.CreateDataAdapter(myCommand);
                myDbDataAdapter.SelectCommand.CommandText = strSql;
                m_UserInfo.DataAdapterFill(myDbDataAdapter, myDataTable);
                return myDataTable;
            }
            catch (System.Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                //提前对数据库操作的对象进行Dispose;
                if (myDataTable != null)
                    myDataTable.Dispose();
                if (myCommand != null)
                    myCommand.Dispose();
                myCommand = null;
                myDataTable = null;
                m_UserInfo.CloseDbDataAdapter(myDbDataAdapter);
                m_UserInfo.CloseConnection();
                myDbDataAdapter = null;
            }
        }
        /// <summary>
        /// 读取指定项目名称的项目阶段信息
        /// </summary>
        /// <param name="strFilter">搜索关键词</param>
        /// <param name="strErrMsg">异常信息</param>
        /// <returns></returns>
        public DataTable ReadSelectProjectTable(string strFilter, string strProvinceNum, out string strErrMsg)
        {
            #region Variants
            // Same query with an extra tbOp.ProvinceNum condition. A non-empty strProvinceNum is
            // first looked up in tbProvinceDic, and the StateNum found is compared with
            // tbOp.ProvinceNum. An empty strProvinceNum leaves that value empty, so only rows
            // whose ProvinceNum is '' match.
            strErrMsg = "";
            BelralinCommand myCommand = null;
            BelralinDataAdapter myDbDataAdapter = null;
            System.Data.DataTable myDataTable = null;
            // {1} is the state number looked up below and {0} is the caller's filter. The text is
            // formatted inside the try, after the lookup.
            string strSql = @" SELECT TBOP.OpNum,TBOP.BARGAINNUM,  TBOP.OPCODE, TBOP.OPNAME, TBOP.OPTYPENUM, TBOP.OPSIZE,TBOP.BDate,TBOP.Edate, TBOP.SETDOC, TBOP.OPWORKNUM, TBOP.OPMEMO, TBOP.USERNUM,TBOP.TradeBoundNum, TBOP.COMDATE, TBOP.CRDATE, TBOP.MEMO,TBOP.PRIUSERNUM, TBBARGAIN.BARGAINNAME, TBOP.PROLEVELNAME, TBOPTYPEDIC.OPTYPENAME, TBUSERINFO1.USERNAME, TBUSERINFO2.USERNAME PRIUSERNAME,tbopinfodetail.DWorkPhaseNum,TBOP.ISCHILDOP,TBOP.DEPARTNAME,TBOP.ARMYINNEROP,tbOp.PrjGroupID, tbOp.ProvinceNum, tbOp.CityNum, tbDesignWorkPhaseDic.DWorkPhaseName,tbStateDic.StateName as ProvinceName,TBOP.IsBackUp,TBOP.JOBALWAYSTIME,TBOP.BUILDADDRESS,TBOP.BARGAINCODE,TBBARGAIN.PROJECTPLACENUM,tbPrjGroupDic.Name as PrjGroupName,tbCityDic.CityName FROM TBOP TBOP LEFT JOIN TBUSERINFO    TBUSERINFO1                   ON  TBOP.USERNUM                      = TBUSERINFO1.USERNUM LEFT JOIN TBUSERINFO    TBUSERINFO2                   ON  TBOP.PRIUSERNUM                   = TBUSERINFO2.USERNUM LEFT JOIN TBBARGAIN     TBBARGAIN                     ON  TBOP.BARGAINNUM                   = TBBARGAIN.BARGAINNUM LEFT JOIN TBOPTYPEDIC   TBOPTYPEDIC                   ON  TBOP.OPTYPENUM                    = TBOPTYPEDIC.OPTYPENUM left join tbPrjGroupDic tbPrjGroupDic                 on  tbPrjGroupDic.ID                  = tbOp.PrjGroupID left join tbStateDic tbStateDic                       on  tbStateDic.StateNum               = tbOp.ProvinceNum left join tbCityDic tbCityDic                       on  tbCityDic.CityNum               = tbOp.CityNum  INNER JOIN tbopinfodetail       tbopinfodetail       ON  tbopinfodetail.opnum              = tbop.opnum  LEFT JOIN tbDesignWorkPhaseDic  tbDesignWorkPhaseDic ON  tbDesignWorkPhaseDic.DWorkPhaseNum=tbopinfodetail.DWorkPhaseNum  where (1=1) AND tbOp.ProvinceNum='{1}' {0}  order by opcode";
            #endregion
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                myCommand = m_UserInfo.CreateCommand();
                string strState = "";
                // Length is read directly, so a null strProvinceNum throws here and the method
                // returns null with the message.
                if (strProvinceNum.Length > 0)
                {
                    myCommand.CommandText = string.Format("SELECT StateNum FROM tbProvinceDic WHERE ProvinceNum='{0}'", SqlText(strProvinceNum));
                    // The scalar's text becomes the value compared with tbOp.ProvinceNum.
                    strState = myCommand.ExecuteScalar().ToString();
                }
                myDataTable = new DataTable();
                // Only the looked-up state number is quote-doubled; the filter is inserted as
                // given.
                strSql = string.Format(strSql, strFilter, SqlText(strState));
                myDbDataAdapter = m_UserInfo.CreateDataAdapter(myCommand);
                myDbDataAdapter.SelectCommand.CommandText = strSql;
                m_UserInfo.DataAdapterFill(myDbDataAdapter, myDataTable);
                return myDataTable;
            }
            catch (System.Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                //提前对数据库操作的对象进行Dispose;
                if (myDataTable != null)
                    myDataTable.Dispose();
                if (myCommand != null)
                    myCommand.Dispose();
                myCommand = null;
                myDataTable = null;
                m_UserInfo.CloseDbDataAdapter(myDbDataAdapter);
                m_UserInfo.CloseConnection();
                myDbDataAdapter = null;
            }
        }
        /// <summary>
        /// Returns one tbOp row per OpName: the subquery keeps, for each name, the row with the
        /// highest OpNum. For example, rows 5 and 9 both named Hall yield only row 9. There is no
        /// phase join, so projects without phases are included. strFilter follows the subquery
        /// condition as raw SQL and must be empty or begin with AND.
        /// </summary>
        public DataTable ReadSelectProjectTable1(string strFilter, out string strErrMsg)
        {
            #region Variants
            strErrMsg = "";
            BelralinCommand myCommand = null;
            BelralinDataAdapter myDbDataAdapter = null;
            DataTable myDataTable = null;
            string strSql = @"SELECT TBOP.OpNum,TBOP.BARGAINNUM,  TBOP.OPCODE, TBOP.OPNAME, TBOP.OPTYPENUM, TBOP.OPSIZE,TBOP.BDate,TBOP.Edate, TBOP.SETDOC, TBOP.OPWORKNUM, TBOP.OPMEMO, TBOP.USERNUM,TBOP.TradeBoundNum, TBOP.COMDATE, TBOP.CRDATE, TBOP.MEMO,TBOP.PRIUSERNUM, TBBARGAIN.BARGAINNAME, TBOP.PROLEVELNAME, TBOPTYPEDIC.OPTYPENAME, TBUSERINFO1.USERNAME, TBUSERINFO2.USERNAME PRIUSERNAME,TBOP.ISCHILDOP,TBOP.DEPARTNAME,TBOP.ARMYINNEROP,tbOp.PrjGroupID, tbOp.ProvinceNum, tbOp.CityNum, tbStateDic.StateName as ProvinceName,TBOP.IsBackUp,TBOP.JOBALWAYSTIME,TBOP.BUILDADDRESS,TBOP.BARGAINCODE,TBBARGAIN.PROJECTPLACENUM,tbPrjGroupDic.Name as PrjGroupName,tbCityDic.CityName FROM TBOP TBOP LEFT JOIN TBUSERINFO    TBUSERINFO1                   ON  TBOP.USERNUM                      = TBUSERINFO1.USERNUM LEFT JOIN TBUSERINFO    TBUSERINFO2                   ON  TBOP.PRIUSERNUM                   = TBUSERINFO2.USERNUM LEFT JOIN TBBARGAIN     TBBARGAIN                     ON  TBOP.BARGAINNUM                   = TBBARGAIN.BARGAINNUM LEFT JOIN TBOPTYPEDIC   TBOPTYPEDIC                   ON  TBOP.OPTYPENUM                    = TBOPTYPEDIC.OPTYPENUM left join tbPrjGroupDic tbPrjGroupDic                 on  tbPrjGroupDic.ID                  = tbOp.PrjGroupID left join tbStateDic tbStateDic                       on  tbStateDic.StateNum               = tbOp.ProvinceNum left join tbCityDic tbCityDic                       on  tbCityDic.CityNum               = tbOp.CityNum  where (tbop.opnum in (select max(tbop.opnum) from tbop group by opName)) {0} order by opcode";
            strSql = string.Format(strSql, strFilter);
            #endregion
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                myCommand = m_UserInfo.CreateCommand();
                myDataTable = new DataTable();
                myDbDataAdapter = m_UserInfo.CreateDataAdapter(myCommand);
                myDbDataAdapter.SelectCommand.CommandText = strSql;
                m_UserInfo.DataAdapterFill(myDbDataAdapter, myDataTable);
                return myDataTable;
            }
            catch (System.Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                //提前对数据库操作的对象进行Dispose;
                if (myDataTable != null)
                    myDataTable.Dispose();
                if (myCommand != null)
                    myCommand.Dispose();
                myCommand = null;
                myDataTable = null;
                m_UserInfo.CloseDbDataAdapter(myDbDataAdapter);
                m_UserInfo.CloseConnection();
                myDbDataAdapter = null;
            }
        }

        #region 批量项目录入或编辑
        /// <summary>
        /// Imports or updates many projects from dt, with one transaction per row, and writes each
        /// row's outcome into its ErrMsg column. Missing OpCode, OpName, BargainCode or OpTypeNum
        /// columns fail the whole call. Type, state and city names are resolved through the cached
        /// dictionaries; users, group and contract are resolved by query. Each row updates the
        /// project with the same code and name, or inserts a new one. Returns true once the loop
        /// completes, even when some rows failed.
        /// </summary>
        public bool BatchSaveProjectInfo(DataTable dt, string strForeignKey, out string strErrMsg)
        {
            strErrMsg = "";
            //查看表结构是否正确
            if (!dt.Columns.Contains("OpCode"))
            {
                // These column checks run before InitConnection. The row loop also reads ErrMsg,
                // StateName, CityName, BuildAddress, ProLevelName, PriUserName and OpTypeName by
                // name before its inner try, so a missing one throws to the outer catch and the
                // whole call returns false.
                strErrMsg = "项目编号字段不存在";
                return false;
            }
            else if (!dt.Columns.Contains("OpName"))
            {
                strErrMsg = "项目名称字段不存在";
                return false;
            }
            else if (!dt.Columns.Contains("BargainCode"))
            {
                strErrMsg = "所属合同编号字段不存在";
                return false;
            }
            else if (!dt.Columns.Contains("OpTypeNum"))
            {
                strErrMsg = "项目所属行业字段不存在";
                return false;
            }
            BelralinTransaction myTrans = null;
            BelralinDataAdapter myDataAdapter = null;
            BelralinCommand myCommand = null;
            object objResult = null;
            string strInsertSql = "";
            string strColumns = "";
            string strParams = "";
            string strSetColumns = "";
            string strColumns1 = "";
            string strParams1 = "";
            string strOpTypeNum = "";
            string strProvinceNum = "";
            string strCityNum = "";
            DataTable myDataTable = null;
            DataRow[] arrDr = null;
            // {0} and {1} take the columns shared by tbOp and dt, in tbOp's column order. {2} and
            // {3} add OpNum when dt lacks that column, so the insert always supplies one. For
            // example, dt with OpCode, OpName and OpTypeNum gives insert into
            // tbOp(OPCODE,OPNAME,OPTYPENUM,OpNum) values(@OPCODE,@OPNAME,@OPTYPENUM,@OpNum).
            strInsertSql = "insert into tbOp({0}{2}) values({1}{3})";
            // The update is keyed by @OpNum, the existing project's number found by code and name.
            string strUpdateSql = "update tbOp set {0} where OpNum=@OpNum";
            if (!dt.Columns.Contains("OpNum"))
            {
                strColumns1 += ",OpNum";
                strParams1 += ",@OpNum";
            }
            // The connection opens only after the column checks pass.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            bool blExist = false;
            string strOpNum = "";
            // Holds the OpNum bound for the current row, either the existing one or a newly
            // allocated one.
            int nOpNum = 1;
            try
            {
                myCommand = m_UserInfo.CreateCommand();
                myDataAdapter = m_UserInfo.CreateDataAdapter(myCommand);
                //获得数据结构
                myDataAdapter.SelectCommand.CommandText = "select * from tbOp where OpNum<0";
                // This fill is used only for tbOp's column list and types, which drive both the
                // SQL text and parameter binding.
                myDataTable = new System.Data.DataTable();
                m_UserInfo.DataAdapterFill(myDataAdapter, myDataTable);
                #region 构造参考数据字典
                // Dictionaries are loaded into the shared DidscDS only when absent, so tables
                // cached earlier are reused without re-querying.
                if (!m_UserInfo.DidscDS.Tables.Contains("tbOpTypeDic"))
                {
                    myDataAdapter.SelectCommand.CommandText = "SELECT * FROM tbOpTypeDic ORDER BY OpTypeNum";
                    m_UserInfo.DataAdapterFill(myDataAdapter, m_UserInfo.DidscDS, "tbOpTypeDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbStateDic"))
                {
                    myDataAdapter.SelectCommand.CommandText = "SELECT * FROM TBSTATEDIC ORDER BY xzqdm";
                    m_UserInfo.DataAdapterFill(myDataAdapter, m_UserInfo.DidscDS, "tbStateDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbCityDic"))
                {
                    myDataAdapter.SelectCommand.CommandText = "SELECT * FROM TBCITYDIC ORDER BY CITYNUM";
                    m_UserInfo.DataAdapterFill(myDataAdapter, m_UserInfo.DidscDS, "tbCityDic");
                }

                #endregion
                // Only tbOp columns also present in dt take part. Memo is bracketed, and OpNum
                // goes into the insert lists but not into SET, because it is the update key.
                foreach (DataColumn dc in myDataTable.Columns)
                {
                    if (!dt.Columns.Contains(dc.ColumnName)) continue;
                    if (string.Compare(dc.ColumnName, "Memo", true) == 0)
                        strColumns = strColumns + ",[" + dc.ColumnName.ToUpper() + "]";
                    else strColumns = strColumns + "," + dc.ColumnName.ToUpper();
                    strParams = strParams + ",@" + dc.ColumnName.ToUpper();
                    if (string.Compare(dc.ColumnName, "OpNum", true) == 0) continue;
                    if (string.Compare(dc.ColumnName, "Memo", true) == 0)
                        strSetColumns += string.Format(",[{0}]=@{0}", dc.ColumnName.ToUpper());
                    else
                        strSetColumns += string.Format(",{0}=@{0}", dc.ColumnName.ToUpper());
                }
                // The leading commas are removed once the lists are complete.
                strColumns = strColumns.Substring(1);
                strParams = strParams.Substring(1);
                strSetColumns = strSetColumns.Substring(1);
                // Both statement texts are fixed before the row loop and reused for every row.
                strInsertSql = string.Format(strInsertSql, strColumns, strParams, strColumns1, strParams1);
                strUpdateSql = string.Format(strUpdateSql, strSetColumns);
                // A row that fails a required-field check gets a message in ErrMsg and is skipped
                // before any query runs. Checking stops at the first empty field in the order
                // listed.
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr["BargainCode"].ToString().Trim() == "")
                    {
                        dr["ErrMsg"] = "所属合同编号不能为空！";
                        continue;
                    }
                    else if (dr["StateName"].ToString().Trim() == "")
                    {
                        dr["ErrMsg"] = "项目所属省市不能为空！";
                        continue;
                    }
                    else if (dr["CityName"].ToString().Trim() == "")
                    {
                        dr["ErrMsg"] = "项目所属城市不能为空！";
                        continue;
                    }
                    else if (dr["OpCode"].ToString().Trim() == "")
                    {
                        dr["ErrMsg"] = "项目编号不能为空！";
                        continue;
                    }
                    else if (dr["OpName"].ToString().Trim() == "")
                    {
                        dr["ErrMsg"] = "项目名称不能为空！";
                        continue;
                    }
                    else if (dr["BuildAddress"].ToString().Trim() == "")
                    {
                        dr["ErrMsg"] = "建设地点不能为空！";
                        continue;
                    }
                    else if (dr["ProLevelName"].ToString().Trim() == "")
                    {
                        dr["ErrMsg"] = "工程等级不能为空！";
                        continue;
                    }
                    else if (dr["PriUserName"].ToString().Trim() == "")
                    {
                        dr["ErrMsg"] = "项目负责人不能为空！";
                        continue;
                    }
                    else if (dr["OpTypeName"].ToString().Trim() == "")
                    {
                        dr["ErrMsg"] = "项目所属行业不能为空！";
                        continue;
                    }
                    blExist = false;
                    try
                    {
                        // Parameters from the previous row are cleared first, because the command
                        // object is shared by all rows.
                        myCommand.Parameters.Clear();
                        #region 检测行业编号
                        strOpTypeNum = "";
                        if (dt.Columns.Contains("OpTypeName") && dr["OpTypeName"].ToString().Trim() != "")
                        {
                            // DataTable.Select takes a filter expression, so the name is
                            // quote-doubled for it too. The first matching dictionary row wins,
                            // and an unknown name leaves strOpTypeNum empty, which is later bound
                            // as DBNull.
                            arrDr = m_UserInfo.DidscDS.Tables["tbOpTypeDic"].Select(string.Format(
                                "OpTypeName='{0}'", SqlText(dr["OpTypeName"].ToString().Trim())));
                            if (arrDr != null && arrDr.Length > 0)
                                strOpTypeNum = arrDr[0]["OpTypeNum"].ToString();
                        }
                        #endregion
                        #region 检测省市编号
                        strProvinceNum = "";
                        if (dt.Columns.Contains("StateName") && dr["StateName"].ToString().Trim() != "")
                        {
                            // Province names are matched against the cached state dictionary's
                            // StateName, giving StateNum or an empty string.
                            arrDr = m_UserInfo.DidscDS.Tables["tbStateDic"].Select(string.Format(
                                "StateName='{0}'", SqlText(dr["StateName"].ToString().Trim())));
                            if (arrDr != null && arrDr.Length > 0)
                                strProvinceNum = arrDr[0]["StateNum"].ToString();
                        }
                        #endregion
                        #region 检测城市编号
                        strCityNum = "";
                        if (dt.Columns.Contains("CityName") && dr["CityName"].ToString().Trim() != "")
                        {
                            // City names are resolved the same way from the cached city
                            // dictionary.
                            arrDr = m_UserInfo.DidscDS.Tables["tbCityDic"].Select(string.Format(
                                "CityName='{0}'", SqlText(dr["CityName"].ToString().Trim())));
                            if (arrDr != null && arrDr.Length > 0)
                                strCityNum = arrDr[0]["CityNum"].ToString();
                        }
                        #endregion
                        #region 检测是否重复
                        // An existing project with the same trimmed code and name switches this
                        // row to update mode and supplies its OpNum.
                        myCommand.CommandText = string.Format("select OpNum from tbOp where OpCode='{0}' and OpName='{1}'", SqlText(dr["OpCode"].ToString().Trim()), SqlText(dr["OpName"].ToString().Trim()));
                        objResult = myCommand.ExecuteScalar();
                        if (objResult != null && objResult != System.DBNull.Value)
                        {
                            strOpNum = objResult.ToString();
                            blExist = true;
                        }
                        #endregion

                        // Each row gets its own transaction; the duplicate check above ran outside
                        // it.
                        myTrans = m_UserInfo.BeginTransaction();
                        myCommand.Transaction = myTrans;
                        #region 如果有项目组就检查是否存在项目组，如果不存在则添加
                        // Group lookup and creation happen inside this row's transaction, unlike
                        // in the single-row save methods. A new group gets max(id)+1, or 1.
                        if (dt.Columns.Contains("PrjGroupName") && dr["PrjGroupName"].ToString().Trim() != "")
                        {
                            myCommand.CommandText = string.Format("select ID from tbPrjGroupDic where Name='{0}'", SqlText(dr["PrjGroupName"].ToString().Trim()));
                            objResult = myCommand.ExecuteScalar();
                            if (objResult != null && objResult != System.DBNull.Value && objResult.ToString() != "")
                                dr["PrjGroupID"] = objResult;
                            else
                            {
                                int a = 0;
                                myCommand.CommandText = "select max(id) from tbPrjGroupDic";
                                objResult = myCommand.ExecuteScalar();
                                if (objResult != null && objResult != System.DBNull.Value)
                                    a = int.Parse(objResult.ToString()) + 1;
                                else a = 1;
                                #region 插入项目组
                                myCommand.CommandText = string.Format("insert into tbPrjGroupDic(id,Name) values({0},'{1}')", a, SqlText(dr["PrjGroupName"].ToString().Trim()));
                                myCommand.ExecuteNonQuery();
                                #endregion
                                dr["PrjGroupID"] = a;
                            }
                        }
                        #endregion
                        #region 获取用户UserNum
                        // An unknown user name sets UserNum to DBNull instead of failing the row.
                        if (dt.Columns.Contains("UserName") && dr["UserName"].ToString().Trim() != "")
                        {
                            myCommand.CommandText = string.Format("select UserNum from tbUserInfo where UserName='{0}'", SqlText(dr["UserName"].ToString().Trim()));
                            objResult = myCommand.ExecuteScalar();
                            if (objResult != null && objResult != System.DBNull.Value && objResult.ToString() != "")
                                dr["UserNum"] = objResult;
                            else
                            {
                                dr["UserNum"] = System.DBNull.Value;
                            }
                        }
                        #endregion
                        #region 获取负责人PriUserNum
                        // An unknown responsible user fails the row. ErrMsg is set and continue
                        // leaves through the finally block, which disposes the transaction with no
                        // Commit call, so this row's tbOp statement is never run.
                        if (dt.Columns.Contains("PriUserName") && dr["PriUserName"].ToString().Trim() != "")
                        {
                            myCommand.CommandText = string.Format("select UserNum from tbUserInfo where UserName='{0}'", SqlText(dr["PriUserName"].ToString().Trim()));
                            objResult = myCommand.ExecuteScalar();
                            if (objResult != null && objResult != System.DBNull.Value && objResult.ToString() != "")
                                dr["PriUserNum"] = objResult;
                            else
                            {
                                dr["ErrMsg"] = "项目负责人在系统中不存在！";
                                continue;
                            }
                        }
                        #endregion
                        #region 获取合同编号
                        // An unknown contract code leaves BargainNum as DBNull, and the row is
                        // still saved.
                        if (dt.Columns.Contains("BargainCode") && dr["BargainCode"].ToString().Trim() != "")
                        {
                            myCommand.CommandText = string.Format("select BargainNum from tbBargain where BargainCode='{0}'", SqlText(dr["BargainCode"].ToString().Trim()));
                            objResult = myCommand.ExecuteScalar();
                            if (objResult != null && objResult != System.DBNull.Value && objResult.ToString() != "")
                                dr["BargainNum"] = objResult;
                            else
                            {
                                dr["BargainNum"] = System.DBNull.Value;
                            }
                        }
                        #endregion
                        // An update reuses the existing OpNum. An insert takes max(OpNum)+1 inside
                        // the transaction; for example, 120 gives 121, or 1 for an empty table.
                        if (blExist)
                        {
                            nOpNum = int.Parse(strOpNum);
                            myCommand.CommandText = strUpdateSql;
                        }
                        else
                        {
                            myCommand.CommandText = "select max(OpNum) from tbOp";
                            objResult = myCommand.ExecuteScalar();
                            if (objResult != null && objResult != System.DBNull.Value
                                && int.Parse(objResult.ToString()) > 0)
                                nOpNum = int.Parse(objResult.ToString()) + 1;
                            else nOpNum = 1;
                            myCommand.CommandText = strInsertSql;
                        }
                        // Parameters follow tbOp's schema. OpNum is bound even when dt lacks it,
                        // so both the insert's @OpNum and the update's WHERE receive nOpNum.
                        foreach (DataColumn dc in myDataTable.Columns)
                        {
                            if (string.Compare(dc.ColumnName, "OpNum", true) != 0 && !dt.Columns.Contains(dc.ColumnName)) continue;
                            // Type, province and city numbers come from the dictionary lookups,
                            // not from dt's own number columns, and become DBNull when the name
                            // was not found.
                            if (string.Compare(dc.ColumnName, "OpTypeNum", true) == 0)
                            {
                                #region  参数替换
                                if (strOpTypeNum != "")
                                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@OpTypeNum", strOpTypeNum, -1));
                                else
                                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@OpTypeNum", System.DBNull.Value, -1));
                                #endregion
                                continue;
                            }
                            if (string.Compare(dc.ColumnName, "ProvinceNum", true) == 0)
                            {
                                #region  参数替换
                                if (strProvinceNum != "")
                                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@ProvinceNum", strProvinceNum, -1));
                                else
                                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@ProvinceNum", System.DBNull.Value, -1));
                                #endregion
                                continue;
                            }
                            if (string.Compare(dc.ColumnName, "CityNum", true) == 0)
                            {
                                #region  参数替换
                                if (strCityNum != "")
                                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CityNum", strCityNum, -1));
                                else
                                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CityNum", System.DBNull.Value, -1));
                                #endregion
                                continue;
                            }
                            if (string.Compare(dc.ColumnName, "OpNum", true) == 0)
                            {
                                #region  参数替换
                                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", nOpNum, -1));
                                #endregion
                                continue;
                            }
                            // OpSize is rebuilt from the two halves that the read queries split it
                            // into. OpSize1 is trimmed and, when OpSize2 is non-empty, padded with
                            // spaces to 60 characters before OpSize2 is appended, so OpSize2
                            // starts at character 61. For example, OpSize1 ABC gains 57 spaces as
                            // i runs from 4 to 60. An OpSize1 of 60 characters or more gets no
                            // padding.
                            if (string.Compare(dc.ColumnName, "OpSize", true) == 0)
                            {
                                #region  参数替换
                                string strOpSize = dr["OpSize1"].ToString().Trim();
                                if (dr["OpSize2"].ToString().Trim() != "")
                                {
                                    for (int i = strOpSize.Length + 1; i <= 60; i++)
                                    {
                                        strOpSize += " ";
                                    }
                                    strOpSize += dr["OpSize2"].ToString().Trim();
                                }
                                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@OpSize", strOpSize, -1));
                                #endregion
                                continue;
                            }
                            // Columns that are not special are bound from dt with the usual type
                            // mapping.
                            if (dc.DataType == typeof(byte[]))
                            {
                                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                                    dr[dc.ColumnName], 1));
                            }
                            else if (dc.DataType == typeof(DateTime))
                            {
                                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                                    dr[dc.ColumnName], 2));
                            }
                            else
                            {
                                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                                    dr[dc.ColumnName], -1));
                            }

                        }
                        // One statement per row. On success, ErrMsg records whether the row was
                        // updated or inserted.
                        myCommand.ExecuteNonQuery();
                        myTrans.Commit();
                        if (blExist) dr["ErrMsg"] = "更新项目数据成功！";
                        else dr["ErrMsg"] = "新增项目数据成功！";
                    }
                    catch (Exception ex)
                    {
                        // A failure rolls back this row only and records the exception in ErrMsg;
                        // the loop continues with the next row.
                        if (myTrans != null)
                            myTrans.Rollback();
                        if (blExist) dr["ErrMsg"] = "更新项目数据失败：" + ex.Message;
                        else dr["ErrMsg"] = "新增项目数据失败：" + ex.Message;
                    }
                    finally
                    {
                        if (myTrans != null)
                            myTrans.Dispose();
                        // myTrans is set to null after each row, so the outer finally does not
                        // dispose the same transaction a second time.
                        myTrans = null;
                    }

                }
                // true means the loop ran to the end, not that every row was saved; callers read
                // each row's ErrMsg.
                return true;
            }
            catch (System.Exception ex)
            {
                // Only failures outside the per-row try arrive here, such as the schema fill, the
                // dictionary loads or a row that lacks a checked column.
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (myDataTable != null)
                    myDataTable.Dispose();
                if (myTrans != null)
                    myTrans.Dispose();
                if (myCommand != null)
                    myCommand.Dispose();
                myCommand = null;
                myTrans = null;
                myDataTable = null;
                if (myDataAdapter != null)
                    m_UserInfo.CloseDbDataAdapter(myDataAdapter);
                m_UserInfo.CloseConnection();
                myDataAdapter = null;
            }
        }
        #endregion
        /// <summary>
        /// 读取项目阶段信息
        /// </summary>
        /// <param name="strErrMsg">异常信息</param>
        /// <returns></returns>
        public DataTable ReadOpDetailInfo(out string strErrMsg)
        {
            #region Variants
            // Returns every phase row with its project's name, code, dates, area and percent and
            // the phase name, ordered by project name. The inner join leaves out tbOp rows that
            // have no phases. The same text runs on every engine.
            strErrMsg = "";
            DataTable myDataTable = null;
            BelralinCommand myCommand = null;
            BelralinDataAdapter myDataAdapter = null;
            string strCommand = @"select A.OpName,A.OpCode,A.BDate,A.EDate,A.BuildArea,A.[Percent], B.*,C.DWorkPhaseName from tbOp A inner join tbOpInfoDetail B on A.OpNum=B.OpNum left join tbDesignWorkPhaseDic C on B.DWorkPhaseNum=C.DWorkPhaseNum order by A.OpName";
            #endregion
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                myCommand = m_UserInfo.CreateCommand();
                myDataAdapter = m_UserInfo.CreateDataAdapter(myCommand);
                myDataAdapter.SelectCommand.CommandText = strCommand;
                myDataTable = new DataTable();
                m_UserInfo.DataAdapterFill(myDataAdapter, myDataTable);
                return myDataTable;
            }
            catch (System.Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                //提前对数据库操作的对象进行Dispose;
                if (myDataTable != null)
                    myDataTable.Dispose();
                if (myCommand != null)
                    myCommand.Dispose();
                myCommand = null;
                myDataTable = null;
                m_UserInfo.CloseDbDataAdapter(myDataAdapter);
                myDataAdapter = null;
                m_UserInfo.CloseConnection();
            }
        }
        #region 批量项目阶段信息录入或编辑
        /// <summary>
        /// Imports phase rows from dt, with one transaction per row, and writes each row's outcome
        /// into ErrMsg. Each row must name an existing project by code and name, and its phase name
        /// is resolved through the cached design phase dictionary. An existing phase with the same
        /// number is updated; otherwise a phase is inserted, and a new tbOp row is cloned when the
        /// project already has phases, as in UpdateProjectOpInfoDetail. Dates and area are then
        /// copied onto the owning tbOp row.
        /// </summary>
        public bool BatchSaveProjectDetailInfo(DataTable dt, string strForeignKey, out string strErrMsg)
        {
            strErrMsg = "";
            //查看表结构是否正确
            if (!dt.Columns.Contains("OpCode"))
            {
                // Only OpCode and OpName are checked up front; other required columns are read by
                // name inside the row loop.
                strErrMsg = "项目编号字段不存在";
                return false;
            }
            else if (!dt.Columns.Contains("OpName"))
            {
                strErrMsg = "项目名称字段不存在";
                return false;
            }
            BelralinTransaction myTrans = null;
            BelralinDataAdapter myDataAdapter = null;
            BelralinCommand myCommand = null;
            object objResult = null;
            string strInsertSql = "";
            string strColumns = "";
            string strParams = "";
            string strSetColumns = "";
            string strColumns1 = "";
            string strParams1 = "";
            string strDWorkPhaseNum = "";
            DataTable myDataTable = null;
            DataTable myOpTable = null;
            DataRow[] arrDr = null;
            // {2} and {3} receive strColumns1 and strParams1, which stay empty here, so the insert
            // lists hold only the shared columns.
            strInsertSql = "insert into tbOpInfoDetail({0}{2}) values({1}{3})";
            // The update is keyed by the phase's OpNum and DWorkPhaseNum, both bound from the row
            // below.
            string strUpdateSql = "update tbOpInfoDetail set {0} where OpNum=@OpNum and DWorkPhaseNum=@DWorkPhaseNum";
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            string strOpCode = "";
            string strOpName = "";
            bool blExist = false;
            string strOpNum = "";
            try
            {
                myCommand = m_UserInfo.CreateCommand();
                myDataAdapter = m_UserInfo.CreateDataAdapter(myCommand);
                //获得数据结构
                myDataAdapter.SelectCommand.CommandText = "select * from tbOpInfoDetail where 1>2";
                // The fill uses a condition that is never true, so only tbOpInfoDetail's column
                // list and types come back.
                myDataTable = new System.Data.DataTable();
                m_UserInfo.DataAdapterFill(myDataAdapter, myDataTable);
                #region 构造参考数据字典
                // The design phase dictionary is loaded only if it is not already cached.
                if (!m_UserInfo.DidscDS.Tables.Contains("tbDesignWorkPhaseDic"))
                {
                    myDataAdapter.SelectCommand.CommandText = "SELECT * FROM TBDESIGNWORKPHASEDIC order by DWorkPhaseNum";
                    m_UserInfo.DataAdapterFill(myDataAdapter, m_UserInfo.DidscDS, "tbDesignWorkPhaseDic");
                }
                #endregion
                // OpNum and DWorkPhaseNum are insert columns but not SET columns, because they
                // form the update key.
                foreach (DataColumn dc in myDataTable.Columns)
                {
                    if (!dt.Columns.Contains(dc.ColumnName)) continue;
                    strColumns = strColumns + "," + dc.ColumnName.ToUpper();
                    strParams = strParams + ",@" + dc.ColumnName.ToUpper();
                    if (string.Compare(dc.ColumnName, "OpNum", true) == 0 || string.Compare(dc.ColumnName, "DWorkPhaseNum", true) == 0) continue;
                    strSetColumns += string.Format(",{0}=@{0}", dc.ColumnName.ToUpper());
                }
                strColumns = strColumns.Substring(1);
                strParams = strParams.Substring(1);
                strSetColumns = strSetColumns.Substring(1);
                strInsertSql = string.Format(strInsertSql, strColumns, strParams, strColumns1, strParams1);
                strUpdateSql = string.Format(strUpdateSql, strSetColumns);
                // The required-field checks read DWorkPhaseName, BDate, EDate and
                // FinishBargainAmount by name outside the inner try, so dt must have those columns
                // or the outer catch ends the whole call.
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr["OpCode"].ToString().Trim() == "")
                    {
                        dr["ErrMsg"] = "项目编号不能为空！";
                        continue;
                    }
                    else if (dr["OpName"].ToString().Trim() == "")
                    {
                        dr["ErrMsg"] = "项目名称不能为空！";
                        continue;
                    }
                    else if (dr["DWorkPhaseName"].ToString().Trim() == "")
                    {
                        dr["ErrMsg"] = "项目阶段不能为空！";
                        continue;
                    }
                    else if (dr["BDate"].ToString().Trim() == "")
                    {
                        dr["ErrMsg"] = "开始日期不能为空！";
                        continue;
                    }
                    else if (dr["EDate"].ToString().Trim() == "")
                    {
                        dr["ErrMsg"] = "结束日期不能为空！";
                        continue;
                    }
                    else if (dr["FinishBargainAmount"].ToString().Trim() == "")
                    {
                        dr["ErrMsg"] = "完成合同额不能为空！";
                        continue;
                    }
                    try
                    {
                        strOpCode = dr["OpCode"].ToString().Trim();
                        strOpName = dr["OpName"].ToString().Trim();
                        blExist = false;
                        strOpNum = "";
                        myCommand.Parameters.Clear();
                        // A project that cannot be found is reported and skipped before any
                        // transaction is opened.
                        myCommand.CommandText = string.Format("select OpNum from tbOp where OpName='{0}' and OpCode='{1}'",
                            SqlText(strOpName), SqlText(strOpCode));
                        objResult = myCommand.ExecuteScalar();
                        if (objResult == null || objResult == System.DBNull.Value)
                        {
                            dr["ErrMsg"] = string.Format("项目：{0} 不存在，未能导入其阶段信息！", strOpName);
                            continue;
                        }
                        #region 检测项目阶段编号
                        strDWorkPhaseNum = "";
                        // An unknown phase name leaves strDWorkPhaseNum empty. The duplicate check
                        // then compares against '', and the phase is bound as DBNull.
                        if (dt.Columns.Contains("DWorkPhaseName") && dr["DWorkPhaseName"].ToString().Trim() != "")
                        {
                            arrDr = m_UserInfo.DidscDS.Tables["tbDesignWorkPhaseDic"].Select(string.Format(
                                "DWorkPhaseName='{0}'", SqlText(dr["DWorkPhaseName"].ToString().Trim())));
                            if (arrDr != null && arrDr.Length > 0)
                                strDWorkPhaseNum = arrDr[0]["DWorkPhaseNum"].ToString();
                        }
                        #endregion
                        //检测是否重复
                        myCommand.CommandText = string.Format("select opnum from tbOpInfoDetail where opnum in (select OpNum from tbop where Opcode='{0}' and OpName='{1}') and DWorkPhaseNum='{2}'", SqlText(strOpCode), SqlText(strOpName), SqlText(strDWorkPhaseNum));
                        // A phase with this number already on any of the project's tbOp rows puts
                        // the row in update mode with that OpNum.
                        objResult = myCommand.ExecuteScalar();
                        if (objResult != null && objResult != System.DBNull.Value)
                        {
                            strOpNum = objResult.ToString();
                            blExist = true;
                        }
                        // The template tbOp row is, by default, the first row of the project.
                        if (m_UserInfo.DataType == DatabaseType.SQLite)
                            myDataAdapter.SelectCommand.CommandText = string.Format("select * from tbop where Opcode='{0}' and OpName='{1}' limit 1",
                                SqlText(strOpCode), SqlText(strOpName));
                        else myDataAdapter.SelectCommand.CommandText = string.Format("select top 1 * from tbop where Opcode='{0}' and OpName='{1}'",
                               SqlText(strOpCode), SqlText(strOpName));
                        // In update mode the template becomes the exact tbOp row that owns the
                        // matched phase.
                        if (strOpNum.Trim() != "" && blExist == true)
                        {
                            // string.Format with no placeholders returns the text unchanged;
                            // strOpNum came from the database scalar.
                            myDataAdapter.SelectCommand.CommandText = string.Format("select * from tbop where OpNum=" + strOpNum, "");
                        }
                        myOpTable = new DataTable();
                        m_UserInfo.DataAdapterFill(myDataAdapter, myOpTable);
                        // Rows[0] is present because the project was found above. The template
                        // takes the row's new dates and area and a null percent.
                        myOpTable.Rows[0]["BDate"] = dr["BDate"];
                        myOpTable.Rows[0]["EDate"] = dr["EDate"];
                        myOpTable.Rows[0]["BUILDAREA"] = dr["BUILDAREA"];
                        myOpTable.Rows[0]["percent"] = System.DBNull.Value;
                        // dr takes the template's OpNum; it is replaced below only when a new tbOp
                        // row is cloned.
                        dr["OpNum"] = myOpTable.Rows[0]["OpNum"];
                        //查看是否存在父项目
                        myCommand.CommandText = string.Format("select opnum from tbOpInfoDetail where opnum in (select OpNum from tbop where Opcode='{0}' and OpName='{1}')", SqlText(strOpCode), SqlText(strOpName));
                        // Whether the project has any phase rows is checked before the transaction
                        // starts.
                        objResult = myCommand.ExecuteScalar();
                        myTrans = m_UserInfo.BeginTransaction();
                        myCommand.Transaction = myTrans;
                        // A new phase for a project that already has phases gets a cloned tbOp row
                        // with OpNum max+1, so each tbOp row carries one phase's dates. A project
                        // receiving its first phase reuses its existing row.
                        if (!blExist && objResult != null && objResult != System.DBNull.Value)
                        {
                            myCommand.CommandText = "select max(OpNum) from tbOp";
                            objResult = myCommand.ExecuteScalar();
                            if (objResult != null && objResult != System.DBNull.Value && int.Parse(objResult.ToString()) > 0)
                                dr["OpNum"] = int.Parse(objResult.ToString()) + 1;
                            else dr["OpNum"] = 1;
                            myOpTable.Rows[0]["OpNum"] = dr["OpNum"];
                            string strInsertSql1 = "insert into tbOp({0}) values({1})";
                            string strColumns2 = "";
                            string strParams2 = "";
                            // Every template column is copied into the clone, with Memo and
                            // percent bracketed and parameters added in list order.
                            foreach (DataColumn dc in myOpTable.Columns)
                            {
                                if (string.Compare(dc.ColumnName, "Memo", true) == 0)
                                    strColumns2 = strColumns2 + ",[" + dc.ColumnName.ToUpper() + "]";
                                else if (string.Compare(dc.ColumnName, "percent", true) == 0)
                                    strColumns2 = strColumns2 + ",[" + dc.ColumnName.ToUpper() + "]";
                                else strColumns2 = strColumns2 + "," + dc.ColumnName.ToUpper();
                                strParams2 = strParams2 + ",@" + dc.ColumnName.ToUpper();
                                if (dc.DataType == typeof(byte[]))
                                {
                                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), myOpTable.Rows[0][dc.ColumnName], 1));
                                }
                                else if (dc.DataType == typeof(DateTime))
                                {
                                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), myOpTable.Rows[0][dc.ColumnName], 2));
                                }
                                else
                                {
                                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), myOpTable.Rows[0][dc.ColumnName], -1));
                                }
                            }
                            strColumns2 = strColumns2.Substring(1);
                            strParams2 = strParams2.Substring(1);
                            myCommand.CommandText = string.Format(strInsertSql1, strColumns2, strParams2);
                            myCommand.ExecuteNonQuery();
                        }

                        // The clone's parameters are cleared before the phase statement is bound,
                        // because that statement reuses names such as @OPNUM.
                        myCommand.Parameters.Clear();
                        if (blExist)
                            myCommand.CommandText = strUpdateSql;
                        else myCommand.CommandText = strInsertSql;
                        // DWorkPhaseNum is bound from the dictionary lookup and OpNum from dr,
                        // which covers both the insert values and the update's WHERE.
                        foreach (DataColumn dc in myDataTable.Columns)
                        {
                            if (!dt.Columns.Contains(dc.ColumnName)) continue;
                            if (string.Compare(dc.ColumnName, "DWorkPhaseNum", true) == 0)
                            {
                                #region  参数替换
                                if (strDWorkPhaseNum != "")
                                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@DWorkPhaseNum", strDWorkPhaseNum, -1));
                                else
                                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@DWorkPhaseNum", System.DBNull.Value, -1));
                                #endregion
                                continue;
                            }
                            if (string.Compare(dc.ColumnName, "OpNum", true) == 0)
                            {
                                #region  参数替换
                                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", dr["OpNum"], -1));
                                #endregion
                                continue;
                            }
                            if (dc.DataType == typeof(byte[]))
                            {
                                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                                    dr[dc.ColumnName], 1));
                            }
                            else if (dc.DataType == typeof(DateTime))
                            {
                                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                                    dr[dc.ColumnName], 2));
                            }
                            else
                            {
                                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                                    dr[dc.ColumnName], -1));
                            }
                        }
                        myCommand.ExecuteNonQuery();
                        myCommand.Parameters.Clear();
                        // BuildArea is written into the SQL as text, or null when DBNull, and the
                        // dates as yyyy-MM-dd. dr's BDate and EDate must hold DateTime values, or
                        // the cast throws and the row rolls back.
                        if (dr["BuildArea"] != System.DBNull.Value)
                        {
                            myCommand.CommandText = string.Format("update tbOp set Bdate='{0}',edate='{1}',BuildArea={2} where OpNum={3}",
                                ((DateTime)dr["BDate"]).ToString("yyyy-MM-dd"), ((DateTime)dr["EDate"]).ToString("yyyy-MM-dd"), dr["BuildArea"], dr["opnum"]);
                        }
                        else
                        {
                            myCommand.CommandText = string.Format("update tbOp set Bdate='{0}',edate='{1}',BuildArea=null where OpNum={2}",
                                ((DateTime)dr["BDate"]).ToString("yyyy-MM-dd"), ((DateTime)dr["EDate"]).ToString("yyyy-MM-dd"), dr["opnum"]);
                        }
                        myCommand.ExecuteNonQuery();
                        #region 2019-05-07更换阶段字段，需要处理相关字段
                        string sSql = "";
                        // Phase-specific column moves run on the phase rows of this OpNum. For
                        // phase number "210", WorkScale takes Scale's value and Scale is cleared.
                        // When the incoming row has SCALEREPORTS but no FinishReportCount, that
                        // value moves as well. These reads need dt to have the named columns
                        // whenever the phase matches.
                        if (strDWorkPhaseNum == "210")
                        {
                            sSql = "Update tbOpInfoDetail set WorkScale=Scale,Scale=null";
                            if (dr["SCALEREPORTS"] != System.DBNull.Value && dr["FinishReportCount"] == System.DBNull.Value) sSql += ",FinishReportCount=SCALEREPORTS,SCALEREPORTS=null";
                            sSql = sSql + " where OpNum=" + dr["OpNum"].ToString();
                        }
                        else if (strDWorkPhaseNum == "220")
                        {
                            // For "220" only the report count moves, from TERRAREPORTS, when the
                            // incoming row has it and FinishReportCount is DBNull.
                            if (dr["TERRAREPORTS"] != System.DBNull.Value && dr["FinishReportCount"] == System.DBNull.Value)
                            {
                                sSql = "update tbOpInfoDetail set FinishReportCount=TERRAREPORTS,TERRAREPORTS=null";
                                sSql = sSql + " where OpNum=" + dr["OpNum"].ToString();
                            }
                        }
                        else if (strDWorkPhaseNum == "230")
                        {
                            // For "230", WorkScale takes WATER's value and WATER is cleared.
                            // WATERREPORTS moves to FinishReportCount when present and
                            // FinishReportCount is DBNull.
                            sSql = "Update tbOpInfoDetail set WorkScale=WATER,WATER=null";
                            if (dr["WATERREPORTS"] != System.DBNull.Value && dr["FinishReportCount"] == System.DBNull.Value) sSql += ",FinishReportCount=WATERREPORTS,WATERREPORTS=null";
                            sSql = sSql + " where OpNum=" + dr["OpNum"].ToString();
                        }
                        // Other phase numbers leave sSql empty and skip this statement.
                        if (sSql.Trim() != "")
                        {
                            myCommand.CommandText = sSql;
                            myCommand.ExecuteNonQuery();
                        }

                        #endregion

                        // The commit covers the clone, the phase write, the date stamp and any
                        // column move for this row.
                        myTrans.Commit();
                        if (blExist) dr["ErrMsg"] = "更新项目阶段信息成功！";
                        else dr["ErrMsg"] = "新增项目阶段信息成功！";
                    }
                    catch (Exception ex)
                    {
                        // Only this row is rolled back; earlier rows stay committed.
                        if (myTrans != null)
                            myTrans.Rollback();
                        if (blExist) dr["ErrMsg"] = "更新项目阶段信息失败：" + ex.Message;
                        else dr["ErrMsg"] = "新增项目阶段信息失败：" + ex.Message;
                    }
                    finally
                    {
                        if (myTrans != null)
                            myTrans.Dispose();
                        myTrans = null;
                    }
                }
                // true means the loop ran to the end; per-row results are in ErrMsg.
                return true;
            }
            catch (System.Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (myDataTable != null)
                    myDataTable.Dispose();
                if (myTrans != null)
                    myTrans.Dispose();
                if (myCommand != null)
                    myCommand.Dispose();
                myCommand = null;
                myTrans = null;
                myDataTable = null;
                if (myDataAdapter != null)
                    m_UserInfo.CloseDbDataAdapter(myDataAdapter);
                m_UserInfo.CloseConnection();
                myDataAdapter = null;
            }
        }
        #endregion
        /// <summary>
        /// 保存项目信息，包含项目明细及其附件信息，不包含计划明细
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="dr"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool SaveOpAndDetailInfo(DataSet ds, DataRow dr, out string strErrMsg)
        {
            #region Variants
            // Creates a new project from dr together with its phase rows and work deed rows from
            // ds, all in one transaction after the duplicate checks. Each phase row gets its own
            // tbOp row carrying that phase's BDate, EDate and BuildArea, and deed rows are pointed
            // at the new OpNums. A project without phases gets a single tbOp row with null dates.
            // ds must contain tables named tbOpInfoDetail and tbWorkDeed.
            strErrMsg = "";
            BelralinTransaction myTrans = null;
            BelralinCommand myCommand = null;
            BelralinDataAdapter myDbDataAdapter = null;
            System.Data.DataSet NewDS = null;
            object objResult = null;
            string strOpSql = "";
            string strColumnName = "";
            string strParamName = "";
            int nOpNum = -1;
            // Three SELECTs in one command text, used only for the three tables' schemas. The fill
            // returns them as Tables[0] to [2], which are renamed below so they can be found by
            // the names ds uses.
            string strSql = "select * from tbOp where OpNum=-1;select * from tbOpInfoDetail where OpNum=-1;select * from tbWorkDeed where DeedNum=-1;";

            #endregion
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                myCommand = m_UserInfo.CreateCommand();
                NewDS = new System.Data.DataSet();
                myDbDataAdapter = m_UserInfo.CreateDataAdapter(myCommand);
                myDbDataAdapter.SelectCommand.CommandText = strSql;
                m_UserInfo.DataAdapterFill(myDbDataAdapter, NewDS);
                NewDS.Tables[0].TableName = "tbOp";
                NewDS.Tables[1].TableName = "tbOpInfoDetail";
                NewDS.Tables[2].TableName = "tbWorkDeed";
                strColumnName = "";
                strParamName = "";
                // The column list comes from tbOp columns also present in dr. BDate, EDate and
                // BuildArea are placed first in the insert and are bound from each phase row, not
                // from dr.
                foreach (DataColumn dc in NewDS.Tables["tbOp"].Columns)
                {
                    if (!dr.Table.Columns.Contains(dc.ColumnName)) continue;
                    strColumnName = strColumnName + "," + dc.ColumnName.ToUpper();
                    strParamName = strParamName + ",@" + dc.ColumnName.ToUpper();
                }
                strColumnName = strColumnName.Substring(1);
                strParamName = strParamName.Substring(1);
                strOpSql = string.Format("insert into tbOp(BDate,EDate,BuildArea,{0}) values(@BDate,@EDate,@BuildArea,{1})",
                    strColumnName, strParamName);
                //Judge Data Is Repeat?
                myCommand.CommandText = string.Format("select OpNum from tbOp where OpCode='{0}'", SqlText(dr["OpCode"]));
                // Code and name are each checked for uniqueness before anything is written, as in
                // SaveProjectInfo's insert path.
                objResult = myCommand.ExecuteScalar();
                if (objResult != null && objResult != System.DBNull.Value)
                {
                    strErrMsg = "此项目编号已经存在，请重新输入！";
                    return false;
                }
                myCommand.CommandText = string.Format("select OpNum from tbOp where OpName='{0}'", SqlText(dr["OpName"]));
                objResult = myCommand.ExecuteScalar();
                if (objResult != null && objResult != System.DBNull.Value)
                {
                    strErrMsg = "此项目名称已经存在，请重新输入！";
                    return false;
                }
                //判断是否有新增项目组，自动完成添加
                if (dr["PrjGroupName"].ToString() != "" && dr["PrjGroupID"].ToString() == "")
                {
                    myCommand.CommandText = string.Format("select ID from tbPrjGroupDic where Name='{0}'", SqlText(dr["PrjGroupName"]));
                    objResult = myCommand.ExecuteScalar();
                    if (objResult != null && objResult != System.DBNull.Value && objResult.ToString() != "")
                        dr["PrjGroupID"] = objResult;
                    else
                    {
                        // A new group id is max(id)+1, or 1 for an empty table.
                        int a = 0;
                        myCommand.CommandText = "select max(id) from tbPrjGroupDic";
                        objResult = myCommand.ExecuteScalar();
                        if (objResult != null && objResult != System.DBNull.Value)
                            a = int.Parse(objResult.ToString()) + 1;
                        else a = 1;
                        #region 插入项目组
                        myCommand.CommandText = string.Format("insert into tbPrjGroupDic(id,Name) values({0},'{1}')", a, SqlText(dr["PrjGroupName"]));
                        myCommand.ExecuteNonQuery();
                        #endregion
                        dr["PrjGroupID"] = a;
                        #region 刷新项目组字典
                        // After a new group is inserted, the cached TBPRJGROUPDIC is disposed,
                        // removed and re-read with the same adapter, so the dictionary includes
                        // the new group.
                        if (m_UserInfo.DidscDS.Tables.Contains("TBPRJGROUPDIC"))
                        {
                            m_UserInfo.DidscDS.Tables["TBPRJGROUPDIC"].Dispose();
                            m_UserInfo.DidscDS.Tables.Remove("TBPRJGROUPDIC");
                        }
                        myDbDataAdapter.SelectCommand.CommandText = "SELECT * FROM TBPRJGROUPDIC";
                        m_UserInfo.DataAdapterFill(myDbDataAdapter, m_UserInfo.DidscDS, "TBPRJGROUPDIC");
                        #endregion
                    }
                }
                // The transaction covers every tbOp, phase and deed insert below.
                myTrans = m_UserInfo.BeginTransaction();
                myCommand.Transaction = myTrans;
                //如果是插入数据，要生成新的主键
                if (ds.Tables["tbOpInfoDetail"].Rows.Count > 0)
                {
                    // One tbOp row is made per phase row. Each iteration takes max(OpNum)+1, which
                    // sees the row inserted by the previous iteration. For example, with max 41
                    // and phase rows holding temporary OpNums 1 and 2, the phases get 42 and 43,
                    // and deed rows that held 1 and 2 are changed to 42 and 43.
                    for (int i = 0; i < ds.Tables["tbOpInfoDetail"].Rows.Count; i++)
                    {
                        myCommand.CommandText = "select max(OpNum) from tbOp";
                        objResult = myCommand.ExecuteScalar();
                        if (objResult != null && objResult != System.DBNull.Value
                            && int.Parse(objResult.ToString()) > 0)
                            nOpNum = int.Parse(objResult.ToString()) + 1;
                        else nOpNum = 1;
                        // strSql is reused to remember the phase row's OpNum before it is
                        // replaced, so matching deed rows can be re-pointed.
                        strSql = ds.Tables["tbOpInfoDetail"].Rows[i]["OpNum"].ToString();
                        ds.Tables["tbOpInfoDetail"].Rows[i]["OpNum"] = nOpNum;
                        foreach (DataRow dr1 in ds.Tables["tbWorkDeed"].Rows)
                        {
                            // The match compares text, so a deed's OpNum must render exactly like
                            // the phase row's.
                            if (dr1["OpNum"].ToString() == strSql)
                                dr1["OpNum"] = nOpNum;
                        }
                        myCommand.CommandText = strOpSql;
                        myCommand.Parameters.Clear();
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", nOpNum, -1));
                        // The phase row's dates and area go onto this tbOp row. The remaining
                        // columns come from dr, so every tbOp row of the project shares its
                        // non-phase fields.
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@BDate", ds.Tables["tbOpInfoDetail"].Rows[i]["BDate"], 2));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@EDate", ds.Tables["tbOpInfoDetail"].Rows[i]["EDate"], 2));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@BuildArea", ds.Tables["tbOpInfoDetail"].Rows[i]["BuildArea"], -1));
                        foreach (DataColumn dc in NewDS.Tables["tbOp"].Columns)
                        {
                            if (!dr.Table.Columns.Contains(dc.ColumnName)) continue;
                            if (dc.ColumnName.ToLower() == "opnum") continue;
                            if (dc.ColumnName.ToLower() == "bdate") continue;
                            if (dc.ColumnName.ToLower() == "edate") continue;
                            if (dc.ColumnName.ToLower() == "buildarea") continue;
                            if (dc.DataType == typeof(byte[]))
                            {
                                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                                    dr[dc.ColumnName], 1));
                            }
                            else if (dc.DataType == typeof(DateTime))
                            {
                                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                                    dr[dc.ColumnName], 2));
                            }
                            else
                            {
                                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                                    dr[dc.ColumnName], -1));
                            }
                        }
                        myCommand.ExecuteNonQuery();
                    }
                }
                else
                {
                    // Without phase rows, a single tbOp row is inserted with DBNull dates and
                    // area.
                    myCommand.CommandText = "select max(OpNum) from tbOp";
                    objResult = myCommand.ExecuteScalar();
                    if (objResult != null && objResult != System.DBNull.Value
                        && int.Parse(objResult.ToString()) > 0)
                        nOpNum = int.Parse(objResult.ToString()) + 1;
                    else nOpNum = 1;
                    myCommand.CommandText = strOpSql;
                    myCommand.Parameters.Clear();
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", nOpNum, -1));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@BDate", System.DBNull.Value, 2));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@EDate", System.DBNull.Value, 2));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@BuildArea", System.DBNull.Value, -1));
                    foreach (DataColumn dc in NewDS.Tables["tbOp"].Columns)
                    {
                        if (!dr.Table.Columns.Contains(dc.ColumnName)) continue;
                        if (dc.ColumnName.ToLower() == "opnum") continue;
                        if (dc.ColumnName.ToLower() == "bdate") continue;
                        if (dc.ColumnName.ToLower() == "edate") continue;
                        if (dc.ColumnName.ToLower() == "buildarea") continue;
                        if (dc.DataType == typeof(byte[]))
                        {
                            myCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                                dr[dc.ColumnName], 1));
                        }
                        else if (dc.DataType == typeof(DateTime))
                        {
                            myCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                                dr[dc.ColumnName], 2));
                        }
                        else
                        {
                            myCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                                dr[dc.ColumnName], -1));
                        }
                    }
                    myCommand.ExecuteNonQuery();
                }
                string strDetailSql = "";
                string strFilter = "";
                int nDeedNum = -1;
                // Then every row of ds's tbOpInfoDetail and tbWorkDeed tables is inserted, using
                // only columns present in both the ds table and the database schema. Other ds
                // tables are ignored.
                if (ds != null && ds.Tables.Count > 0)
                {
                    myCommand.Parameters.Clear();
                    foreach (DataTable dt in ds.Tables)
                    {
                        // Empty tables are skipped. strFilter names each table's key column and is
                        // used only to store each deed's new DeedNum.
                        if (!(dt.Rows.Count > 0)) continue;
                        if (string.Compare(dt.TableName, "tbOpInfoDetail", true) == 0)
                            strFilter = "OpNum";
                        else if (string.Compare(dt.TableName, "tbWorkDeed", true) == 0)
                            strFilter = "DeedNum";
                        else continue;

                        strColumnName = "";
                        strParamName = "";
                        foreach (DataColumn dc in NewDS.Tables[dt.TableName].Columns)
                        {
                            if (!dt.Columns.Contains(dc.ColumnName)) continue;
                            strColumnName = strColumnName + "," + dc.ColumnName.ToUpper();
                            strParamName = strParamName + ",@" + dc.ColumnName.ToUpper();
                        }
                        strColumnName = strColumnName.Substring(1);
                        strParamName = strParamName.Substring(1);
                        // The table name from ds goes straight into the insert text, so it must
                        // match the database table name.
                        strDetailSql = string.Format("insert into {0}({1}) values({2})", dt.TableName,
                            strColumnName, strParamName);
                        foreach (DataRow dr1 in dt.Rows)
                        {
                            myCommand.Parameters.Clear();
                            // Each deed gets DeedNum as max+1, and each new value sees the
                            // previous insert. Phase rows keep the OpNum assigned above.
                            if (dt.TableName.ToUpper() == "TBWORKDEED")
                            {
                                #region 得到deednum
                                myCommand.CommandText = "select max(DeedNum) from tbWorkDeed";
                                objResult = myCommand.ExecuteScalar();
                                if (objResult != null && objResult != System.DBNull.Value
                                    && int.Parse(objResult.ToString()) > 0)
                                    nDeedNum = int.Parse(objResult.ToString()) + 1;
                                else nDeedNum = 1;
                                dr1[strFilter] = nDeedNum;
                                #endregion
                            }
                            foreach (DataColumn dc in NewDS.Tables[dt.TableName].Columns)
                            {
                                if (!dt.Columns.Contains(dc.ColumnName)) continue;
                                if (dc.DataType == typeof(byte[]))
                                {
                                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                                        dr1[dc.ColumnName], 1));
                                }
                                else if (dc.DataType == typeof(DateTime))
                                {
                                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                                        dr1[dc.ColumnName], 2));
                                }
                                else
                                {
                                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),
                                        dr1[dc.ColumnName], -1));
                                }
                            }
                            myCommand.CommandText = strDetailSql;
                            myCommand.ExecuteNonQuery();
                        }
                    }
                }
                // One commit makes the project, its phases and its deeds visible together.
                myTrans.Commit();
                return true;
            }
            catch (System.Exception ex)
            {
                // Any error undoes every insert made after BeginTransaction; a group created
                // before it is not part of this rollback.
                if (myTrans != null)
                    myTrans.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (myTrans != null)
                    myTrans.Dispose();
                if (myCommand != null)
                    myCommand.Dispose();
                if (NewDS != null)
                    NewDS.Dispose();
                NewDS = null;
                if (myDbDataAdapter != null)
                    myDbDataAdapter.Dispose();
                myDbDataAdapter = null;
                myCommand = null;
                myTrans = null;
                m_UserInfo.CloseConnection();
            }
        }
        /// <summary>
        /// 读取指定项目名称的项目信息
        /// </summary>
        /// <param name="strProjectName">搜索项目名称</param>
        /// <param name="strErrMsg">异常信息</param>
        /// <returns></returns>
        public DataTable ReadProjectInfo(string strProjectName, out string strErrMsg)
        {
            #region Variants
            // Returns projects whose name contains strProjectName, or all projects when it is
            // empty. Type, state and city names and the first 60 characters of OpSize (as OpSize1)
            // are included, newest first.
            strErrMsg = "";
            BelralinCommand myCommand = null;
            BelralinDataAdapter myDbDataAdapter = null;
            System.Data.DataTable myDataTable = null;
            // The name is quote-doubled and wrapped in % for LIKE; for example, Hall gives AND
            // OPNAME LIKE '%Hall%'.
            string strFilter = strProjectName == "" ? "" : string.Format(" AND OPNAME LIKE '%{0}%'", SqlText(strProjectName));
            string strSql = @" SELECT distinct TBOP.OPNUM,TBOP.OPCode,TBOP.OPNAME,TBOP.OpWorkNum,TBOP.ProvinceNum,TBOP.CityNum,TBOP.OpTypeNum,SubStr(TBOP.OPSIZE,1,60) as OpSize1,TBOP.TradeBoundNum,TBOP.PROLEVELNAME,
                                                TBOPTYPEDIC.OPTYPENAME,tbStateDic.StateName,tbCityDic.CityName
                                FROM TBOP TBOP
                                LEFT JOIN TBOPTYPEDIC TBOPTYPEDIC ON  TBOP.OPTYPENUM   = TBOPTYPEDIC.OPTYPENUM 
                                LEFT JOIN tbStateDic  tbStateDic  ON  TBOP.ProvinceNum = tbStateDic.StateNum
                                LEFT JOIN tbCityDic   tbCityDic   ON  TBOP.CityNum = tbCityDic.CityNum 
                                WHERE 1=1 {0} 
                                ORDER BY TBOP.CrDate DESC";
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSql = @" SELECT distinct TBOP.OPNUM,TBOP.OPCode,TBOP.OPNAME,TBOP.OpWorkNum,TBOP.ProvinceNum,TBOP.CityNum,TBOP.OpTypeNum,SubStr(TBOP.OPSIZE,1,60) as OpSize1,TBOP.TradeBoundNum,TBOP.PROLEVELNAME,
                                             TBOPTYPEDIC.OPTYPENAME,tbStateDic.StateName,tbCityDic.CityName
                             FROM TBOP TBOP
                             LEFT JOIN TBOPTYPEDIC TBOPTYPEDIC ON  TBOP.OPTYPENUM   = TBOPTYPEDIC.OPTYPENUM 
                             LEFT JOIN tbStateDic  tbStateDic  ON  TBOP.ProvinceNum = tbStateDic.StateNum
                             LEFT JOIN tbCityDic   tbCityDic   ON  TBOP.CityNum = tbCityDic.CityNum 
                             WHERE 1=1 {0} 
                             ORDER BY TBOP.CrDate DESC";
            }
            // The built filter is inserted after WHERE 1=1.
            strSql = string.Format(strSql, strFilter);
            #endregion
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                myCommand = m_UserInfo.CreateCommand();
                myDataTable = new DataTable();
                myDbDataAdapter = m_UserInfo.CreateDataAdapter(myCommand);
                myDbDataAdapter.SelectCommand.CommandText = strSql;
                m_UserInfo.DataAdapterFill(myDbDataAdapter, myDataTable);
                return myDataTable;
            }
            catch (System.Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                //提前对数据库操作的对象进行Dispose;
                if (myDataTable != null)
                    myDataTable.Dispose();
                if (myCommand != null)
                    myCommand.Dispose();
                myCommand = null;
                myDataTable = null;
                m_UserInfo.CloseDbDataAdapter(myDbDataAdapter);
                m_UserInfo.CloseConnection();
                myDbDataAdapter = null;
            }
        }
        #region 根据项目编号获取项目人员信息
        /// <summary>
        /// 根据项目编号获取项目人员信息
        /// </summary>
        /// <param name="strFilter">搜索关键词如：OpName='汉城大厦' AND OpCode='GGG0999'</param>
        /// <param name="strErrMsg">异常信息</param>
        /// <returns></returns>
        public DataTable GetProjectUserInfo(string strFilter, out string strErrMsg)
        {
            #region Variants
            // Returns users with their title, sex and ID type names, plus one registration's
            // engineer type, type name and seal number from tbRegThing. strFilter is appended
            // straight after WHERE 1=1 with no space, so it must begin with a space and AND, and
            // its columns must refer to tbUserInfo or the joined tables. Unlike the other readers,
            // a failure sets strErrMsg and then throws a new Exception carrying only the message.
            strErrMsg = "";
            BelralinCommand myCommand = null;
            BelralinDataAdapter myDbDataAdapter = null;
            System.Data.DataTable myDataTable = null;
            // The subqueries pick a single tbRegThing row per user with TOP 1; the SQLite copy
            // uses LIMIT 1 instead.
            string strSql = @"SELECT tbUserInfo.UserName,tbUserInfo.IDCard,tbUserInfo.SpecialityName,tbUserInfo.Birthday,tbUserInfo.NowEngageDate,tbUserInfo.NowEngageEDate,
                                          TBTechTitleDic.TechTitleName,tbSexDic.SexName,tbIDTypeDic.IDTypeName, tbUserInfo.TechTitleNum,tbUserInfo.Sex,tbUserInfo.IDTypeNum,
                                          (SELECT top 1 RegEngineerTypeNum  FROM tbRegThing WHERE UserNum=tbUserInfo.UserNum) AS RegEngineerTypeNum,
                                          (SELECT RegEngineerTypeName FROM tbRegEngineerTypeDic WHERE RegEngineerTypeNum in(SELECT top 1 RegEngineerTypeNum FROM tbRegThing WHERE UserNum=tbUserInfo.UserNum)) AS RegEngineerTypeName,
                                          (SELECT top 1 RegSealNum          FROM tbRegThing WHERE UserNum=tbuserinfo.UserNum) AS RegSealNum
                                          FROM tbUserInfo 
                                          LEFT JOIN TBTechTitleDic    ON tbTechTitleDic.TechTitleNum = tbUserInfo.TechTitleNum
                                          LEFT JOIN tbSexDic tbSexDic ON tbSexDic.SexNum             = tbUserInfo.Sex
                                          LEFT JOIN TBIDTypeDic       ON tbIDTypeDic.IDTYPEnum       = tbUserInfo.IDTypeNum
                                          WHERE 1=1" + strFilter;
            // This local UserInfo hides the field for the rest of the method, so DataType, the
            // connection and the close in finally all use this instance.
            UserInfo m_UserInfo = UserInfo.CreateInstance();
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSql = @"SELECT tbUserInfo.UserName,tbUserInfo.IDCard,tbUserInfo.SpecialityName,tbUserInfo.Birthday,tbUserInfo.NowEngageDate,tbUserInfo.NowEngageEDate,
                                          TBTechTitleDic.TechTitleName,tbSexDic.SexName,tbIDTypeDic.IDTypeName, tbUserInfo.TechTitleNum,tbUserInfo.Sex,tbUserInfo.IDTypeNum,
                                          (SELECT RegEngineerTypeNum  FROM tbRegThing WHERE UserNum=tbUserInfo.UserNum limit 1) AS RegEngineerTypeNum,
                                          (SELECT RegEngineerTypeName FROM tbRegEngineerTypeDic WHERE RegEngineerTypeNum in(select RegEngineerTypeNum FROM tbRegThing WHERE UserNum=tbUserInfo.UserNum limit 1)) AS RegEngineerTypeName,
                                          (SELECT RegSealNum          FROM tbRegThing WHERE UserNum=tbUserInfo.UserNum limit 1) as RegSealNum
                                          FROM tbUserInfo 
                                          LEFT JOIN TBTechTitleDic    ON tbTechTitleDic.TechTitleNum = tbUserInfo.TechTitleNum
                                          LEFT JOIN tbSexDic tbSexDic ON tbSexDic.SexNum             = tbUserInfo.Sex
                                          LEFT JOIN tbIDTypeDic       ON tbIDTypeDic.IDTypeNum       = tbUserInfo.IDTypeNum
                                          WHERE 1=1" + strFilter;
            }
            #endregion
            try
            {
                // InitConnection is inside the try here, so a failed open returns null and the
                // finally block still calls CloseConnection.
                if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
                myCommand = m_UserInfo.CreateCommand();
                myDataTable = new DataTable();
                myDbDataAdapter = m_UserInfo.CreateDataAdapter(myCommand);
                myDbDataAdapter.SelectCommand.CommandText = strSql;
                m_UserInfo.DataAdapterFill(myDbDataAdapter, myDataTable);
                return myDataTable;
            }
            catch (System.Exception ex)
            {
                strErrMsg = ex.Message;
                // Callers get an exception here rather than null, and the new exception does not
                // keep the original type or stack trace.
                throw new System.Exception(ex.Message);
            }
            finally
            {
                //提前对数据库操作的对象进行Dispose;
                if (myDataTable != null)
                    myDataTable.Dispose();
                if (myCommand != null)
                    myCommand.Dispose();
                myCommand = null;
                myDataTable = null;
                m_UserInfo.CloseDbDataAdapter(myDbDataAdapter);
                m_UserInfo.CloseConnection();
                myDbDataAdapter = null;
            }
        }
        #endregion
    }
}
