/*
 * Reads personnel records and their related detail and dictionary tables from a database,
 * reporting failures through an out strErrMsg instead of throwing. Every public method follows the
 * same path: it checks its input, opens a connection with m_UserInfo.InitConnection, builds a
 * command and adapter from m_UserInfo, fills a DataTable or DataSet, and then in finally disposes
 * the command, releases the adapter and closes the connection. SQL text is chosen by
 * m_UserInfo.DataType, with MSSQL and SQLite sharing one form and Access getting its own. Some
 * methods also cache lookup tables in m_UserInfo.DidscDS, skipping any table already there.
 */
using System;
using System.Data;



namespace Epdm.OperationLogic
{
    /// <summary>
    /// 人员数据公共方法类
    /// </summary>
    public partial class UserBasicInfoClass
    {
        /// <summary>
        /// Shared by every method in this class. It supplies the database type, the connection open
        /// and close calls, command and adapter creation, the fill helpers, the child-department
        /// settings (IsChildDeptManage, DepartType, OwnerDeptID) and the DidscDS dictionary cache.
        /// Each public method opens the connection through it and closes it again in its own
        /// finally block.
        /// </summary>
        private UserInfo m_UserInfo;
        
        /// <summary>
        /// 构造函数
        /// </summary>
        public UserBasicInfoClass()
        {
            // Obtained from UserInfo's static CreateInstance; every method below calls into this
            // instance, so it must be set before any of them run.
            m_UserInfo = UserInfo.CreateInstance();            
        }

        /// <summary>
        /// 判断是否为数字编号
        /// </summary>
        private static bool IsNumber(string strValue)
        {
            // Used to guard user and department numbers that are pasted unquoted into SQL text.
            long lValue;
            // long.TryParse with default settings accepts an optional sign and surrounding
            // whitespace, so "42", "-1" and " 7 " pass, while "1.5", "", null and values beyond
            // the long range return false.
            return long.TryParse(strValue, out lValue);
        }

        /// <summary>
        /// 判断是否为合法的字段名
        /// </summary>
        private static bool IsFieldName(string strName)
        {
            // Guards a column name that ReadUserInfo inserts directly into SQL as an identifier,
            // where it cannot be quoted as a value.
            if (string.IsNullOrEmpty(strName)) return false;
            foreach (char ch in strName)
            {
                // Only letters, digits and underscore are allowed, so "UserName" and "ID_Card2"
                // pass but "a b", "x;y" or "x'y" fail. char.IsLetterOrDigit is Unicode-aware, so
                // Chinese characters also count as letters.
                if (!char.IsLetterOrDigit(ch) && ch != '_') return false;
            }
            return true;
        }

        /// <summary>
        /// 读取人员信息
        /// </summary>
        /// <param name="strErrMsg">错误信息</params>
        /// <returns></returns>
        public DataTable ReadUserInfo(string orderName,out string strErrMsg)
        {
            // Returns the users whose value in column orderName is shared by at least two users,
            // together with their names and department names. On failure it returns null with
            // strErrMsg set.
            strErrMsg = "";
            // The check runs before any connection is opened, so a bad name costs no database
            // round trip.
            if (!IsFieldName(orderName))
            {
                strErrMsg = "排序字段无效";
                return null;
            }
            DataTable dtTable = null;
            BelralinCommand dbCommand = null;
            BelralinDataAdapter dbAdapter = null;
            string strSql="";
            // MSSQL and SQLite use the same text; Access gets a separate string that drops the
            // parentheses around the join.
            if (m_UserInfo.DataType == DatabaseType.MSSQL ||
                 m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // The subquery groups tbUserInfo by the column and keeps values with count >= 2.
                // Sorting by the same column puts duplicates next to each other. For example, with
                // orderName "IDCard" and three users sharing one IDCard and one user with a unique
                // value, the three rows come back adjacent and the fourth is left out. The left
                // join keeps users whose departNum has no match in tbdepart, with DepartName null.
                strSql =string.Format("select tbUserInfo.UserName,tbdepart.DepartName,tbUserInfo.{0} from (tbUserInfo left join tbdepart on tbdepart.departNum=tbUserInfo.departNum)where {0} in (select {0} from tbUserInfo group by {0} having count({0}) >=2) order by {0}",orderName);
                  
            }
            else if(m_UserInfo.DataType == DatabaseType.Access)
            {
                strSql = string.Format("select tbUserInfo.UserName,tbdepart.DepartName,tbUserInfo.{0} from tbUserInfo left join tbdepart on tbdepart.departNum=tbUserInfo.departNum where {0} in (select {0} from tbUserInfo group by {0} having count({0}) >=2) order by {0}", orderName);
 
            }
            // This sits outside the try, so when it fails the method returns with the message
            // InitConnection wrote, and finally does not run. That is correct here, because no
            // connection, command or adapter exists yet.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;

            try
            {
                //获取准备Sql语句
                dbCommand = m_UserInfo.CreateCommand();
                // The adapter wraps the command created just above, so the SQL is set through
                // SelectCommand rather than on dbCommand directly.
                dbAdapter = m_UserInfo.CreateDataAdapter(dbCommand);
                dbAdapter.SelectCommand.CommandText = strSql;

                dtTable = new DataTable();
                // The fill goes through m_UserInfo instead of calling the adapter directly,
                // keeping database-specific handling in one place.
                m_UserInfo.DataAdapterFill(dbAdapter, dtTable);
                return dtTable;
            }
            catch (Exception ex)
            {
                // Any exception from command creation or fill ends up here as a null result and
                // its message, so callers must test for null rather than catch.
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (dtTable != null) dtTable.Dispose();
                if (dbCommand != null) dbCommand.Dispose();
                dtTable = null;
                dbCommand = null;

                // This runs on both the success and the exception path: the adapter goes back to
                // m_UserInfo to be released, then the connection opened by InitConnection is
                // closed.
                m_UserInfo.CloseDbDataAdapter(dbAdapter);
                dbAdapter = null;

                m_UserInfo.CloseConnection();
            }
        }
        /// <summary>
        /// 读取人员信息
        /// </summary>
        /// <param name="strErrMsg">错误信息</params>
        /// <returns></returns>
        public DataTable ReadUserInfo(out string strErrMsg)
        {
            // Returns all users joined to their department name and, in the same call, loads any
            // missing dictionary tables into m_UserInfo.DidscDS. Callers read those dictionaries
            // from there rather than from the return value.
            strErrMsg = "";
            DataTable dtTable = null;
            BelralinCommand dbCommand = null;
            BelralinDataAdapter dbAdapter = null;
            string strSql = "select tbUserInfo.*,TBDEPART.DEPARTNaMe from tbUserInfo left join TBDEPART on TBDEPART.DEPARTNUM=tbUserInfo.DEPARTNUM";
            // The restriction applies only when all four conditions hold: child-department
            // management is on, DepartType is not "1", and OwnerDeptID is neither empty nor "-1".
            // With OwnerDeptID "12", only users whose DepartNum is -1 or belongs to a department
            // with TopDepartNum 12 are returned. OwnerDeptID is inserted unquoted.
            if(m_UserInfo.IsChildDeptManage  && m_UserInfo.DepartType != "1" && m_UserInfo.OwnerDeptID!="" && m_UserInfo.OwnerDeptID!="-1")
            strSql+=string.Format("  where (tbUserInfo.DepartNum=-1 or tbUserInfo.DepartNum in(select DepartNum from tbDepart where TopDepartNum={0}))",m_UserInfo.OwnerDeptID);
            // Each name here must have a matching case in the switch below. Otherwise the adapter
            // reruns whatever CommandText it last held and stores that result under the new name.
            string[] strAllTable = {
                                   "TBDEPART",
                                   "TBSEXDIC",
                                   "TBNATIONALDIC",
                                   "TBEDULEVELDIC",    
                                   "TBIDTYPEDIC",
                                   "TBNATIONDIC",
                                   "TBCLANDIC",
                                   "TBDUTYDIC",
                                   "TBREGENGINEERTYPEDIC",
                                   "TBGETTITLEMODEDIC",
                                   "TBREGENGINEERSPECIALTYDIC",
                                   "TBTEACHTYPEDIC",
                                   "TBSPECIALITYDIC",             //注册执业资格类别
                                   "TBWORKSTATIONDIC",            //执业岗位类别
                                   "TBTECHTITLEDIC",				      //技术职称
                                   "TBWORKTHINGDIC",				      //技术专长类别
                                   "TBCERTTITLELEVELDIC"            //证书级别
                                   };

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;

            try
            {
                //获取准备Sql语句
                dbCommand = m_UserInfo.CreateCommand();
                dbAdapter = m_UserInfo.CreateDataAdapter(dbCommand);
                dbAdapter.SelectCommand.CommandText = strSql;

                dtTable = new DataTable();
                m_UserInfo.DataAdapterFill(dbAdapter, dtTable);

                // A dictionary already present in DidscDS is not queried again, so repeated calls
                // load each one only once for the lifetime of that DataSet.
                foreach (string strAllTable1 in strAllTable)
                {
                    if (!m_UserInfo.DidscDS.Tables.Contains(strAllTable1))
                    {

                        // One adapter is reused for every dictionary by swapping its CommandText.
                        // Most queries fetch the table as stored; the ones with ORDER BY fix the
                        // display order for departments, education levels, duties, specialities
                        // and certificate levels.
                        switch (strAllTable1)
                        {
                            case "TBDEPART":
                                // Departments are ordered by parent number, then by sort number
                                // within each parent, so siblings come back grouped and in their
                                // set order.
                                dbAdapter.SelectCommand.CommandText =
                                   "SELECT * FROM TBDEPART ORDER BY PREDEPARTNUM,SORTNUM";
                                break;
                            case "TBSEXDIC":
                                dbAdapter.SelectCommand.CommandText =
                                    "SELECT * FROM TBSEXDIC";
                                break;
                            case "TBNATIONALDIC":
                                dbAdapter.SelectCommand.CommandText =
                                    "SELECT * FROM TBNATIONALDIC";
                                break;
                            case "TBEDULEVELDIC":
                                dbAdapter.SelectCommand.CommandText =
                                    "SELECT * FROM TBEDULEVELDIC ORDER BY EDULEVELNUM DESC";
                                break;
                            case "TBIDTYPEDIC":
                                dbAdapter.SelectCommand.CommandText =
                                    "SELECT * FROM TBIDTYPEDIC";
                                break;
                            case "TBNATIONDIC":
                                dbAdapter.SelectCommand.CommandText =
                                    "SELECT * FROM TBNATIONDIC";
                                break;
                            case "TBCLANDIC":
                                dbAdapter.SelectCommand.CommandText =
                                    "SELECT * FROM TBCLANDIC";
                                break;
                            case "TBDUTYDIC":
                                dbAdapter.SelectCommand.CommandText = "SELECT * FROM TBDUTYDIC order by sortNum";
                                break;
                            case "TBREGENGINEERTYPEDIC":
                                dbAdapter.SelectCommand.CommandText = "SELECT * FROM TBREGENGINEERTYPEDIC";
                                break;
                            case "TBGETTITLEMODEDIC":
                                dbAdapter.SelectCommand.CommandText = "SELECT * FROM TBGETTITLEMODEDIC";
                                break;
                            case "TBREGENGINEERSPECIALTYDIC":
                                dbAdapter.SelectCommand.CommandText = "SELECT * FROM TBREGENGINEERSPECIALTYDIC";
                                break;
                            case "TBTEACHTYPEDIC":
                                dbAdapter.SelectCommand.CommandText = "SELECT * FROM TBTEACHTYPEDIC";
                                break;
                            case "TBSPECIALITYDIC":
                                dbAdapter.SelectCommand.CommandText = "SELECT * FROM TBSPECIALITYDIC ORDER BY SPECIALITYNAME";
                                break;
                            case "TBWORKSTATIONDIC":
                                dbAdapter.SelectCommand.CommandText = "SELECT * FROM tbWorkStationDic";
                                break;
                            case "TBTECHTITLEDIC":
                                dbAdapter.SelectCommand.CommandText = "SELECT * FROM TBTECHTITLEDIC";
                                break;
                            case "TBWORKTHINGDIC":
                                dbAdapter.SelectCommand.CommandText = "SELECT * FROM TBWORKTHINGDIC";
                                break;
                            case "TBCERTTITLELEVELDIC":
                                dbAdapter.SelectCommand.CommandText = "SELECT * FROM tbCertTitleLevelDic order by TitleLevel";
                                break;
                        }
                        // The table is stored under the uppercase name from strAllTable, which is
                        // the same name the Contains check above looks for on the next call.
                        m_UserInfo.DataAdapterFill(dbAdapter, m_UserInfo.DidscDS, strAllTable1);
                    }
                }
                // The user table is filled before the dictionary loop, so a failing dictionary
                // query still discards the whole result and returns null.
                return dtTable;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (dtTable != null) dtTable.Dispose();
                if (dbCommand != null) dbCommand.Dispose();
                dtTable = null;
                dbCommand = null;

                m_UserInfo.CloseDbDataAdapter(dbAdapter);
                dbAdapter = null;

                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 读取人员详细信息
        /// </summary>
        /// <param name="strUserNum">人员编号</param>
        /// <param name="strErrMsg">错误信息</params>
        /// <returns></returns>
        public DataSet ReadUserInfoDetails(string strUserNum, out string strErrMsg)
        {
            // Returns one user's registrations, education and training, work history, engineering
            // achievements, certificates and basic record as named tables of a DataSet, with a
            // 1-based UserRegNum added to each registration row.
            strErrMsg = "";
            DataSet dsDetails = null;
            BelralinCommand dbCommand = null;
            BelralinDataAdapter dbAdapter = null;
            // A batch of six semicolon-separated selects, each filtered by UserNum={0}. It is used
            // only by the MSSQL and SQLite branch, where the result sets come back in this order.
            // The table renaming below depends on that order, so statements must not be reordered
            // without changing the indexes.
            string strSql =
                //注册
                "select tbRegThing.*,tbRegEngineerSpecialtyDic.RegSpecialtyName,tbRegEngineerSpecialtyDic2.RegSpecialtyName as CopyRegSpecialtyName,tbGetTitleModeDic.GetTitleModeName,tbRegEngineerTypeDic.RegEngineerTypeName" +
                                                    "  from tbRegThing tbRegThing" +
                                                           " left join tbRegEngineerSpecialtyDic tbRegEngineerSpecialtyDic" +
                                                    " on tbRegEngineerSpecialtyDic.RegSpecialtyNum" +
                                                    " = tbRegThing.RegSpecialtyNum " +
                                                    " left join tbRegEngineerSpecialtyDic tbRegEngineerSpecialtyDic2" +
                                                    " on tbRegEngineerSpecialtyDic2.RegSpecialtyNum" +
                                                    " = tbRegThing.CopyRegSpecialtyNum" +
                                                    " left join tbGetTitleModeDic" +
                                                    " tbGetTitleModeDic " +
                                                    " on tbGetTitleModeDic.GetTitleModeNum " +
                                                    " = tbRegThing.GetTitleModeNum" +
                                                    " left join tbRegEngineerTypeDic" +
                                                    " tbRegEngineerTypeDic" +
                                                    " on tbRegEngineerTypeDic.RegEngineerTypeNum" +
                                                    " = tbRegThing.RegEngineerTypeNum" +
                                                    " where tbRegThing.UserNum={0};" +
                                                    "select tbUserTeachThing.*,tbTeachTypeDic.TechTypeName" +
                                                    " from tbUserTeachThing tbUserTeachThing" +
                                                    " left join tbTeachTypeDic" +
                                                    " tbTeachTypeDic" +
                                                    " on tbTeachTypeDic.TechTypeNum" +
                                                    " = tbUserTeachThing.TeachTypeNum" +
                                                    " where tbUserTeachThing.UserNum={0};" +//教育培训经历
                                                    "select * from tbWorkHistory where UserNum={0};" +//工作经历
                                                    "select * from tbWorkAch     where UserNum={0};" +//工程业绩
                                                    "select * from tbUserIDCardInfo    where UserNum={0};" +//人员证书信息
                                                    "select * from tbUserInfo    where UserNum={0}";//人员基本信息
            // strUserNum is pasted unquoted into every statement, so a non-numeric value is
            // rejected here before a connection is opened.
            if (!IsNumber(strUserNum))
            {
                strErrMsg = "人员编号无效";
                return null;
            }
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;

            try
            {
                //获取准备Sql语句
                dbCommand = m_UserInfo.CreateCommand();
                dbAdapter = m_UserInfo.CreateDataAdapter(dbCommand);

                dsDetails = new DataSet();

                // MSSQL and SQLite run the whole batch in one fill; Access runs one statement per
                // fill.
                if (m_UserInfo.DataType == DatabaseType.MSSQL ||
                    m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    dbAdapter.SelectCommand.CommandText = string.Format(strSql, strUserNum);
                    m_UserInfo.DataAdapterFill(dbAdapter, dsDetails);

                    // The batch fill produces tables with default names, so each is renamed by
                    // position to the name that the shared code after the branches and the callers
                    // look up.
                    dsDetails.Tables[0].TableName = "tbRegThing";
                    dsDetails.Tables[1].TableName = "tbUserTeachThing";
                    dsDetails.Tables[2].TableName = "tbWorkHistory";
                    dsDetails.Tables[3].TableName = "tbWorkAch";
                    dsDetails.Tables[4].TableName = "tbUserIDCardInfo";//人员证书信息
                    dsDetails.Tables[5].TableName = "tbUserInfo";//人员基本信息
                }
                else if (m_UserInfo.DataType == DatabaseType.Access)
                {
                    // Access needs each additional join nested in parentheses, hence the four
                    // opening brackets before tbRegThing. The result is filled straight into a
                    // table named "tbRegThing", so no renaming is needed in this branch.
                    dbAdapter.SelectCommand.CommandText =
                    //注册
                                @"select tbRegThing.*,tbRegEngineerSpecialtyDic.RegSpecialtyName,tbRegEngineerSpecialtyDic2.RegSpecialtyName as CopyRegSpecialtyName,tbGetTitleModeDic.GetTitleModeName,tbRegEngineerTypeDic.RegEngineerTypeName
                          from ((((tbRegThing
                               LEFT OUTER JOIN tbRegEngineerSpecialtyDic tbRegEngineerSpecialtyDic " +
                               "on tbRegEngineerSpecialtyDic.RegSpecialtyNum " +
                               " = tbRegThing.RegSpecialtyNum" +
                               ") left OUTER join tbRegEngineerSpecialtyDic tbRegEngineerSpecialtyDic2" +
                               " on tbRegEngineerSpecialtyDic2.RegSpecialtyNum" +
                               " = tbRegThing.CopyRegSpecialtyNum" +
                               ") LEFT OUTER JOIN tbGetTitleModeDic " +
                               "tbGetTitleModeDic " +
                               "on tbGetTitleModeDic.GetTitleModeNum " +
                               "= tbRegThing.GetTitleModeNum" +
                               ") LEFT OUTER JOIN tbRegEngineerTypeDic tbRegEngineerTypeDic" +
                               " on tbRegEngineerTypeDic.RegEngineerTypeNum" +
                               " = tbRegThing.RegEngineerTypeNum" +
                               ") where tbRegThing.UserNum=" + strUserNum;

                    // Each Access fill targets a table name that matches the renamed tables of the
                    // other branch, so the UserRegNum step below works the same for either
                    // database.
                    m_UserInfo.DataAdapterFill(dbAdapter, dsDetails, "tbRegThing");

                    dbAdapter.SelectCommand.CommandText =
                        @"select tbUserTeachThing.*,tbTeachTypeDic.TechTypeName" +
                        " from tbUserTeachThing LEFT OUTER JOIN tbTeachTypeDic on " +
                        "tbTeachTypeDic.TechTypeNum " +
                        " = tbUserTeachThing.TeachTypeNum " +
                        " where tbUserTeachThing.UserNum=" + strUserNum;//教育培训经历

                    m_UserInfo.DataAdapterFill(dbAdapter, dsDetails, "tbUserTeachThing");

                    dbAdapter.SelectCommand.CommandText = "select * from tbWorkHistory where UserNum=" + strUserNum;//工作经历

                    m_UserInfo.DataAdapterFill(dbAdapter, dsDetails, "tbWorkHistory");

                    dbAdapter.SelectCommand.CommandText = "select * from tbWorkAch     where UserNum=" + strUserNum;//工程业绩

                    m_UserInfo.DataAdapterFill(dbAdapter, dsDetails, "tbWorkAch");

                    dbAdapter.SelectCommand.CommandText = "select * from tbUserIDCardInfo     where UserNum=" + strUserNum;//人员证书信息

                    m_UserInfo.DataAdapterFill(dbAdapter, dsDetails, "tbUserIDCardInfo");

                    dbAdapter.SelectCommand.CommandText = "select * from tbUserInfo     where UserNum=" + strUserNum;//人员基本信息

                    m_UserInfo.DataAdapterFill(dbAdapter, dsDetails, "tbUserInfo");

                }

                // UserRegNum is added only when the query did not already return it. Its values
                // are then overwritten with row positions: three registration rows get 1, 2 and 3
                // in the order returned. An empty table simply gets the column with no rows.
                if(!dsDetails.Tables["tbRegThing"].Columns.Contains("UserRegNum")) dsDetails.Tables["tbRegThing"].Columns.Add("UserRegNum", typeof(int));
                for (int i = 0; ((i) <= (dsDetails.Tables["tbRegThing"].Rows.Count - 1)); i++)
                    dsDetails.Tables["tbRegThing"].Rows[i]["UserRegNum"] = i + 1;
                // Without this, the UserRegNum assignments would leave every row in the Modified
                // state, and a later update through an adapter would treat them as pending
                // changes.
                dsDetails.AcceptChanges();
                return dsDetails;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (dsDetails != null) dsDetails.Dispose();
                if (dbCommand != null) dbCommand.Dispose();
                dsDetails = null;
                dbCommand = null;

                m_UserInfo.CloseDbDataAdapter(dbAdapter);
                dbAdapter = null;

                m_UserInfo.CloseConnection();
            }
        }
        /// <summary>
        /// 读取人员证书信息
        /// </summary>
        /// <param name="strUserNum">人员编号</param>
        /// <param name="strErrMsg">错误信息</params>
        /// <returns></returns>
        public DataSet ReadUserIdCardList(string strUserNum, out string strErrMsg)
        {
            // Returns the certificate rows of one user as a DataSet with a single table named
            // "tbUserIDCardInfo". No dictionaries are loaded.
            strErrMsg = "";
            DataSet dsDetails = null;
            BelralinCommand dbCommand = null;
            BelralinDataAdapter dbAdapter = null;
            // Unlike the numeric-only methods, the number is quoted as a string literal with any
            // apostrophe doubled, so O'1 becomes 'O''1'. A null strUserNum formats as an empty
            // string, giving UserNum=''.
            string strSql = string.Format("select * from tbUserIDCardInfo where UserNum='{0}'", strUserNum == null ? null : strUserNum.Replace("'", "''"));
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;

            try
            {
                //获取准备Sql语句
                dbCommand = m_UserInfo.CreateCommand();
                dbAdapter = m_UserInfo.CreateDataAdapter(dbCommand);

                dsDetails = new DataSet();

                dbAdapter.SelectCommand.CommandText = strSql;
                m_UserInfo.DataAdapterFill(dbAdapter, dsDetails);
                // The single result set is renamed so callers can find it by the same name
                // ReadUserInfoDetails uses.
                dsDetails.Tables[0].TableName = "tbUserIDCardInfo";

                return dsDetails;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (dsDetails != null) dsDetails.Dispose();
                if (dbCommand != null) dbCommand.Dispose();
                dsDetails = null;
                dbCommand = null;

                m_UserInfo.CloseDbDataAdapter(dbAdapter);
                dbAdapter = null;

                m_UserInfo.CloseConnection();
            }
        }
        public DataSet ReadUserIDCard(out string strErrMsg)
        {
            // Returns tbUserIDCardInfo rows with a negative UserNum and makes sure the nation
            // dictionary is cached in DidscDS.
            strErrMsg = "";
            DataSet dsDetails = null;
            BelralinCommand dbCommand = null;
            BelralinDataAdapter dbAdapter = null;
            // Only rows whose UserNum is below zero qualify, so the result carries the full
            // tbUserIDCardInfo column layout with just those rows.
            string strSql =
                "select * from tbUserIDCardInfo    where UserNum<0;";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;

            try
            {
                //获取准备Sql语句
                dbCommand = m_UserInfo.CreateCommand();
                dbAdapter = m_UserInfo.CreateDataAdapter(dbCommand);

                dsDetails = new DataSet();

                dbAdapter.SelectCommand.CommandText = strSql;//人员证书信息
                m_UserInfo.DataAdapterFill(dbAdapter, dsDetails);
                dsDetails.Tables[0].TableName = "tbUserIDCardInfo";

                // This checks and stores the nation table under "tbNationDic", while ReadUserInfo
                // caches it under "TBNATIONDIC". Keep the name consistent with whatever code reads
                // it from DidscDS.
                if (!m_UserInfo.DidscDS.Tables.Contains("tbNationDic"))
                {
                    dbAdapter.SelectCommand.CommandText = "SELECT * FROM TBNATIONDIC";
                    m_UserInfo.DataAdapterFill(dbAdapter, m_UserInfo.DidscDS, "tbNationDic");
                }
                return dsDetails;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (dsDetails != null) dsDetails.Dispose();
                if (dbCommand != null) dbCommand.Dispose();
                dsDetails = null;
                dbCommand = null;

                m_UserInfo.CloseDbDataAdapter(dbAdapter);
                dbAdapter = null;

                m_UserInfo.CloseConnection();
            }
        }
       /// <summary>
        /// 用于增加子院系统中仅子院可以添加和修改人员时，添加时验证是否符合添加人员的单位。
       /// </summary>
       /// <param name="strErrMsg"></param>
       /// <returns></returns>
        public bool TestDepartIsZongYuan(string strDepartNum, out string strErrMsg)
        {
            // Returns true at once when child-department management is off, without touching the
            // database. Otherwise it returns true only when the top-level department of
            // strDepartNum has DepartType "1". A false with an empty strErrMsg means "not
            // allowed"; a false with a message means the check itself failed.
            strErrMsg = "";
            if (!m_UserInfo.IsChildDeptManage)
                return true;
            // The department number is pasted unquoted into the query, so it must parse as a whole
            // number before any connection is opened.
            if (!IsNumber(strDepartNum))
            {
                strErrMsg = "单位编号无效";
                return false;
            }
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;

            BelralinTransaction dbTrans = null;
            BelralinCommand dbCommand = null;
            // The inner select finds the TopDepartNum of the given department, and the outer
            // select reads that top department's DepartType. For example, if department 25 has
            // TopDepartNum 3 and department 3 has DepartType 1, the result is "1".
            string strSql = string.Format("select DepartType from tbDepart where DepartNum in(select TopDepartNum from tbDepart where DepartNum={0})",strDepartNum);
            try
            {
                //获取准备Sql语句
                dbCommand = m_UserInfo.CreateCommand();
                dbCommand.CommandText = strSql;
                // ExecuteScalar returns the first column of the first row, or null when no row
                // matches, such as when the department number does not exist.
                object objRes = dbCommand.ExecuteScalar();
                // Null, DBNull and any value other than "1" all give false. Comparing through
                // ToString lets a numeric or a text column both match.
                if (objRes != null && objRes != DBNull.Value && objRes.ToString()=="1")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
                dbCommand = null;

                m_UserInfo.CloseConnection();
            }
        }
        /// <summary>
        /// 读取注册师数据备份表的人员详细信息
        /// </summary>
        /// <param name="strUserNum">人员编号</param>
        /// <param name="strErrMsg">错误信息</params>
        /// <returns></returns>
        public DataSet ReadUserInfoDetails_DataBackup(string strUserNum, out string strErrMsg)
        {
            // Same shape as ReadUserInfoDetails with three differences: there is no certificate
            // table, education rows are limited to TeachTypeNum '002', and the result has five
            // tables instead of six.
            strErrMsg = "";
            DataSet dsDetails = null;
            BelralinCommand dbCommand = null;
            BelralinDataAdapter dbAdapter = null;
            // The second statement adds TeachTypeNum='002' to the UserNum filter. The batch order
            // here maps to table indexes 0 to 4 below.
            string strSql =
                //注册
                "select tbRegThing.*,tbRegEngineerSpecialtyDic.RegSpecialtyName,tbRegEngineerSpecialtyDic2.RegSpecialtyName as CopyRegSpecialtyName,tbGetTitleModeDic.GetTitleModeName,tbRegEngineerTypeDic.RegEngineerTypeName" +
                                                    "  from tbRegThing tbRegThing" +
                                                           " left join tbRegEngineerSpecialtyDic tbRegEngineerSpecialtyDic" +
                                                    " on tbRegEngineerSpecialtyDic.RegSpecialtyNum" +
                                                    " = tbRegThing.RegSpecialtyNum " +
                                                    " left join tbRegEngineerSpecialtyDic tbRegEngineerSpecialtyDic2" +
                                                    " on tbRegEngineerSpecialtyDic2.RegSpecialtyNum" +
                                                    " = tbRegThing.CopyRegSpecialtyNum" +
                                                    " left join tbGetTitleModeDic" +
                                                    " tbGetTitleModeDic " +
                                                    " on tbGetTitleModeDic.GetTitleModeNum " +
                                                    " = tbRegThing.GetTitleModeNum" +
                                                    " left join tbRegEngineerTypeDic" +
                                                    " tbRegEngineerTypeDic" +
                                                    " on tbRegEngineerTypeDic.RegEngineerTypeNum" +
                                                    " = tbRegThing.RegEngineerTypeNum" +
                                                    " where tbRegThing.UserNum={0};" +
                                                    "select tbUserTeachThing.*,tbTeachTypeDic.TechTypeName" +
                                                    " from tbUserTeachThing tbUserTeachThing" +
                                                    " left join tbTeachTypeDic" +
                                                    " tbTeachTypeDic" +
                                                    " on tbTeachTypeDic.TechTypeNum" +
                                                    " = tbUserTeachThing.TeachTypeNum" +
                                                    " where tbUserTeachThing.UserNum={0} and TeachTypeNum='002';" +//职业资格证书
                                                    "select * from tbWorkHistory where UserNum={0};" +//工作经历
                                                    "select * from tbWorkAch     where UserNum={0};" +//工程业绩
                                                    "select * from tbUserInfo    where UserNum={0}";//人员基本信息
            // As in ReadUserInfoDetails, the number is spliced unquoted, so only values that parse
            // as a long get through.
            if (!IsNumber(strUserNum))
            {
                strErrMsg = "人员编号无效";
                return null;
            }
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;

            try
            {
                //获取准备Sql语句
                dbCommand = m_UserInfo.CreateCommand();
                dbAdapter = m_UserInfo.CreateDataAdapter(dbCommand);

                dsDetails = new DataSet();

                // MSSQL and SQLite run the five-statement batch in one fill; Access runs one
                // statement per fill into named tables.
                if (m_UserInfo.DataType == DatabaseType.MSSQL ||
                    m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    dbAdapter.SelectCommand.CommandText = string.Format(strSql, strUserNum);
                    m_UserInfo.DataAdapterFill(dbAdapter, dsDetails);

                    // Only five tables are renamed. Index 4 here is tbUserInfo, not the
                    // certificate table used at index 4 in ReadUserInfoDetails.
                    dsDetails.Tables[0].TableName = "tbRegThing";
                    dsDetails.Tables[1].TableName = "tbUserTeachThing";
                    dsDetails.Tables[2].TableName = "tbWorkHistory";
                    dsDetails.Tables[3].TableName = "tbWorkAch";
                    dsDetails.Tables[4].TableName = "tbUserInfo";//人员基本信息
                }
                else if (m_UserInfo.DataType == DatabaseType.Access)
                {
                    // This uses the same parenthesised Access join as ReadUserInfoDetails, filling
                    // "tbRegThing" directly.
                    dbAdapter.SelectCommand.CommandText =
                    //注册
                                @"select tbRegThing.*,tbRegEngineerSpecialtyDic.RegSpecialtyName,tbRegEngineerSpecialtyDic2.RegSpecialtyName as CopyRegSpecialtyName,tbGetTitleModeDic.GetTitleModeName,tbRegEngineerTypeDic.RegEngineerTypeName
                          from ((((tbRegThing
                               LEFT OUTER JOIN tbRegEngineerSpecialtyDic tbRegEngineerSpecialtyDic " +
                               "on tbRegEngineerSpecialtyDic.RegSpecialtyNum " +
                               " = tbRegThing.RegSpecialtyNum" +
                               ") left OUTER join tbRegEngineerSpecialtyDic tbRegEngineerSpecialtyDic2" +
                               " on tbRegEngineerSpecialtyDic2.RegSpecialtyNum" +
                               " = tbRegThing.CopyRegSpecialtyNum" +
                               ") LEFT OUTER JOIN tbGetTitleModeDic " +
                               "tbGetTitleModeDic " +
                               "on tbGetTitleModeDic.GetTitleModeNum " +
                               "= tbRegThing.GetTitleModeNum" +
                               ") LEFT OUTER JOIN tbRegEngineerTypeDic tbRegEngineerTypeDic" +
                               " on tbRegEngineerTypeDic.RegEngineerTypeNum" +
                               " = tbRegThing.RegEngineerTypeNum" +
                               ") where tbRegThing.UserNum=" + strUserNum;

                    m_UserInfo.DataAdapterFill(dbAdapter, dsDetails, "tbRegThing");

                    // The Access text applies the same '002' filter as the batch, with the
                    // condition order swapped, which does not change the result.
                    dbAdapter.SelectCommand.CommandText =
                        @"select tbUserTeachThing.*,tbTeachTypeDic.TechTypeName" +
                        " from tbUserTeachThing LEFT OUTER JOIN tbTeachTypeDic on " +
                        "tbTeachTypeDic.TechTypeNum " +
                        " = tbUserTeachThing.TeachTypeNum " +
                        " where TeachTypeNum='002' and tbUserTeachThing.UserNum=" + strUserNum;//职业资格证书

                    m_UserInfo.DataAdapterFill(dbAdapter, dsDetails, "tbUserTeachThing");

                    dbAdapter.SelectCommand.CommandText = "select * from tbWorkHistory where UserNum=" + strUserNum;//工作经历

                    m_UserInfo.DataAdapterFill(dbAdapter, dsDetails, "tbWorkHistory");

                    dbAdapter.SelectCommand.CommandText = "select * from tbWorkAch     where UserNum=" + strUserNum;//工程业绩

                    m_UserInfo.DataAdapterFill(dbAdapter, dsDetails, "tbWorkAch");

                    dbAdapter.SelectCommand.CommandText = "select * from tbUserInfo     where UserNum=" + strUserNum;//人员基本信息

                    m_UserInfo.DataAdapterFill(dbAdapter, dsDetails, "tbUserInfo");

                }

                // The column is added without a Contains check, so this query must not already
                // return a UserRegNum column. Columns.Add would throw on a duplicate name, and the
                // method would return null with that message.
                dsDetails.Tables["tbRegThing"].Columns.Add("UserRegNum",typeof(int));
                for (int i = 0; ((i) <= (dsDetails.Tables["tbRegThing"].Rows.Count - 1)); i++)
                    dsDetails.Tables["tbRegThing"].Rows[i]["UserRegNum"] = i+1;
                // This clears the Modified state left by the numbering loop, as in
                // ReadUserInfoDetails, so the returned rows all read as Unchanged.
                dsDetails.AcceptChanges();
                return dsDetails;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (dsDetails != null) dsDetails.Dispose();
                if (dbCommand != null) dbCommand.Dispose();
                dsDetails = null;
                dbCommand = null;

                m_UserInfo.CloseDbDataAdapter(dbAdapter);
                dbAdapter = null;

                m_UserInfo.CloseConnection();
            }
        }
    }
}
