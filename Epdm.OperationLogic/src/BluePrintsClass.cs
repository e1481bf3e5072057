/*
 * Keeps drawing groups, drawing records, their attachments, their draw and audit user assignments
 * and their borrowing history in the database reached through one shared UserInfo. Every method
 * follows the same cycle: open the connection with InitConnection, run read-only checks on a
 * command built by CreateCommand and CreateParamter, then do all writes inside a
 * BelralinTransaction, and in finally dispose everything and close the connection. Failures never
 * throw out of the data methods; they return null, false or -1 and put the message in strErrMsg.
 * For DatabaseType.Access, attachment bytes go through a separate OleDb connection on
 * ImageConntionString and are written or deleted only after the main transaction commits. Groups
 * form a tree through ParentID, and SortNum orders siblings.
 */
using System;
using System.Data;

namespace Epdm.OperationLogic
{
    /// <summary>
    ///图纸管理
    ///</summary> 
    public class BluePrintsClass
    {
        #region 构造函数
        /// <summary>
        ///无参构造函数
        /// </summary>
        public BluePrintsClass()
        {
            // Every method uses this UserInfo for the connection, command and parameter factories
            // and the DataType checks that pick SQL variants.
            m_UserInfo = UserInfo.CreateInstance();
        }
        #endregion

        #region 变量

        private UserInfo m_UserInfo = null;
        #endregion

        #region 加载图纸分组数据
        /// <summary>
        /// 加载图纸分组数据
        /// </summary>
        /// <param name="strErrMsg">错误信息</param>
        public DataTable GetBluePrintsGroupManageDataSet(out string strErrMsg)
        {
            strErrMsg = "";
            BelralinDataAdapter odbAdapter = null;
            BelralinCommand odbCommand = null;
            DataTable itemDataTable = null;
            string strSQL;
            // Ordering by ParentID then SortNum returns the children of each parent together,
            // already in display order.
            strSQL = "select * from tbBluePrintsGroupDic order by ParentID,SortNum";
            // If the connection cannot be opened, InitConnection's message is passed out and null
            // is returned before any query runs.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                odbCommand = m_UserInfo.CreateCommand();
                odbCommand.CommandText = strSQL;
                itemDataTable = new DataTable();
                odbAdapter = m_UserInfo.CreateDataAdapter(odbCommand);
                m_UserInfo.DataAdapterFill(odbAdapter, itemDataTable);
                return itemDataTable;
            }
            catch (System.Exception e)
            {
                // Any exception becomes a null result with its message, so callers test for null
                // instead of catching.
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                // This block runs on every path, including the successful return, and the
                // connection is closed at the end of every call.
                if (itemDataTable != null) itemDataTable.Dispose();
                if (odbCommand != null) odbCommand.Dispose();
                m_UserInfo.CloseDbDataAdapter(odbAdapter);
                m_UserInfo.CloseConnection();
                odbAdapter = null;
                itemDataTable = null;
                odbCommand = null;
            }
        }
        #endregion

        #region 保存图纸分组信息
        /// <summary>
        ///保存图纸分组信息
        /// </summary>
        /// <param name="strID">主键标识</param>
        /// <param name="strName">名称</param>
        /// <param name="strParentID">父分组ID</param>
        /// <param name="strErrMsg">错误信息</param>
        public bool UpdateBluePrintsGroupInfo(ref string strID, string strName, string strParentID, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinTransaction odbTrans = null;
            BelralinCommand odbCommand = null;
            object objValue = null;
            string strSortNum = "";
            // An empty strID means a new group. blAdd records this before strID is overwritten
            // with the generated ID, and later decides whether @ID is bound.
            bool blAdd = strID == "";
            // Only {0} and {2} appear in this template: ID and SortNum are written in as literals,
            // while Name and ParentID travel as parameters.
            string strSqlInsert = "insert into tbBluePrintsGroupDic(ID,Name,SortNum,ParentID) values({0},@Name,{2},@ParentID);";
            // An update only renames the group. The where clause also requires the given parent,
            // so the group cannot be moved here, and a wrong parent updates no row.
            if (strID != "") strSqlInsert = "update tbBluePrintsGroupDic set Name=@Name where ParentID=@ParentID and id=@ID";
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {

                odbCommand = m_UserInfo.CreateCommand();
                // A group name must be unique among its siblings. For example, adding "A" under
                // parent 3 while group 7 there is already called "A" returns "7", which differs
                // from "", so the call fails. Renaming group 7 to its own name passes, because "7"
                // equals strID.
                odbCommand.CommandText = "select ID from tbBluePrintsGroupDic where ParentID=@ParentID and name=@Name";
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ParentID", strParentID, -1));
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@Name", strName, -1));
                objValue = odbCommand.ExecuteScalar();
                // Parameters are cleared after each statement, because the command object is
                // reused and the next statement binds its own set.
                odbCommand.Parameters.Clear();
                if (objValue != null && objValue != DBNull.Value && objValue.ToString() != strID)
                {
                    strErrMsg = "分组名称在已经存在！";
                    return false;
                }
                // The transaction starts only after validation, so an early return never leaves
                // one open. Enlisting the command puts the max queries and the write in the same
                // transaction.
                odbTrans = m_UserInfo.BeginTransaction();
                odbCommand.Transaction = odbTrans;
                if (strID == "")
                {
                    //获得最大的ID
                    odbCommand.CommandText = "select max(id) from tbBluePrintsGroupDic";
                    objValue = odbCommand.ExecuteScalar();
                    if (objValue == null || objValue == DBNull.Value) strID = "1";
                    else strID = (int.Parse(objValue.ToString()) + 1).ToString();
                    // The new group goes last among its siblings. A highest sibling SortNum of 4
                    // gives 5, and a first child gets 1.
                    odbCommand.CommandText = "select max(sortnum) from tbBluePrintsGroupDic where ParentID=@ParentID";
                    odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ParentID", strParentID, -1));
                    objValue = odbCommand.ExecuteScalar();
                    odbCommand.Parameters.Clear();
                    if (objValue == null || objValue == DBNull.Value) strSortNum = "1";
                    else strSortNum = (int.Parse(objValue.ToString()) + 1).ToString();
                    // Only the ID and sort number are written into the text; the name and parent
                    // are passed as extra arguments that the template does not reference.
                    strSqlInsert = string.Format(strSqlInsert, strID, strName, strSortNum, strParentID);
                }
                odbCommand.CommandText = strSqlInsert;
                // Name and ParentID are bound for both insert and update. @ID is bound only for an
                // update, because the insert already carries the ID as a literal.
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@Name", strName, -1));
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ParentID", strParentID, -1));
                if (!blAdd) odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ID", strID, -1));
                odbCommand.ExecuteNonQuery();
                // After a successful add, strID, which is passed by ref, holds the generated ID
                // for the caller.
                odbTrans.Commit();
                return true;
            }
            catch (System.Exception e)
            {
                // A transaction exists only if the duplicate check passed; failures before that
                // point need no rollback.
                if (odbTrans != null) odbTrans.Rollback();
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                // Disposing the wrapper closes its transaction key on BelralinDataBase. This runs
                // after the commit or rollback.
                if (odbTrans != null) odbTrans.Dispose();
                if (odbCommand != null) odbCommand.Dispose();
                m_UserInfo.CloseConnection();
                odbCommand = null;
                odbTrans = null;
            }
        }
        #endregion

        #region 修改图纸分组顺序
        /// <summary>
        ///修改分组顺序
        /// </summary>
        /// <param name="strID1">ID1</param>
        /// <param name="strID2">ID2</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>修改是否正确</returns>
        public bool UpdateBluePrintsGroupIndex(string strID1, string strID2, string strName1, string strName2, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinTransaction odbTrans = null;
            BelralinCommand odbCommand = null;
            object objValue = null;
            string strTemp = "";
            string strTemp1 = "";
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                odbCommand = m_UserInfo.CreateCommand();
                // Both sort numbers are read before any transaction starts. A missing row or null
                // SortNum aborts, and the matching name is used only to build the message.
                odbCommand.CommandText = "select sortnum from tbBluePrintsGroupDic where ID=@ID";
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ID", strID1, -1));
                objValue = odbCommand.ExecuteScalar();
                odbCommand.Parameters.Clear();
                if (objValue == null || objValue == DBNull.Value)
                {
                    strErrMsg = "分组：" + strName1 + " 不存在存在！";
                    return false;
                }
                strTemp = objValue.ToString();
                odbCommand.CommandText = "select sortnum from tbBluePrintsGroupDic where ID=@ID";
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ID", strID2, -1));
                objValue = odbCommand.ExecuteScalar();
                odbCommand.Parameters.Clear();
                if (objValue == null || objValue == DBNull.Value)
                {
                    strErrMsg = "分组：" + strName2 + " 不存在存在！";
                    return false;
                }
                strTemp1 = objValue.ToString();
                // The two values are swapped: ID1 receives ID2's old SortNum and ID2 receives
                // ID1's. For example, 2 and 5 become 5 and 2. Both updates commit together, so a
                // half-swapped state is never saved.
                odbTrans = m_UserInfo.BeginTransaction();
                odbCommand.Transaction = odbTrans;
                // The sort number is the text read back from the database, placed into the
                // statement as a literal. Only the ID is a parameter.
                odbCommand.CommandText = string.Format("update tbBluePrintsGroupDic set SortNum={0} where ID=@ID", strTemp1);
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ID", strID1, -1));
                odbCommand.ExecuteNonQuery();
                odbCommand.Parameters.Clear();
                odbCommand.CommandText = string.Format("update tbBluePrintsGroupDic set SortNum={0} where ID=@ID", strTemp);
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ID", strID2, -1));
                odbCommand.ExecuteNonQuery();
                odbCommand.Parameters.Clear();
                odbTrans.Commit();
                return true;
            }
            catch (System.Exception e)
            {
                if (odbTrans != null) odbTrans.Rollback();
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (odbTrans != null) odbTrans.Dispose();
                if (odbCommand != null) odbCommand.Dispose();
                m_UserInfo.CloseConnection();
                odbCommand = null;
                odbTrans = null;
            }
        }
        #endregion

        #region 删除图纸分组
        /// <summary>
        ///删除分组
        /// </summary>
        /// <param name="strID">主键标识</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>删除成功返回true,失败返回False</returns>
        public bool DeleteBluePrintsGroupInfo(string strID, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinTransaction odbTrans = null;
            BelralinCommand odbCommand = null;
            BelralinDataAdapter odbAdapter = null;
            object objValue = null;
            DataRow[] drs = null;
            DataTable itemDataTable = null;
            // The short "delete table" form is the default. Access and SQLite get the "delete
            // from" form instead.
            string strSqlDelete = "delete tbBluePrintsGroupDic where ID=@ID";
            if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite) strSqlDelete = "delete from tbBluePrintsGroupDic where ID=@ID";
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false; 
            try
            {
                odbCommand = m_UserInfo.CreateCommand();
                // Loads every sibling of the target, including the target itself, ordered by
                // sortnum, so the survivors can be renumbered after the delete.
                odbCommand.CommandText = "select Id,sortnum from tbBluePrintsGroupDic where ParentID in(select ParentID from tbBluePrintsGroupDic where ID=@ID) order by sortnum";
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ID", strID, -1));
                odbAdapter = m_UserInfo.CreateDataAdapter(odbCommand);
                itemDataTable = new DataTable();
                m_UserInfo.DataAdapterFill(odbAdapter, itemDataTable);
                // The target row is removed from the in-memory table only. AcceptChanges makes
                // that removal final, so Rows no longer includes it when renumbering. The filter
                // concatenates strID, so it must be a numeric literal.
                drs = itemDataTable.Select("ID=" + strID);
                if (drs != null && drs.Length > 0) drs[0].Delete();
                itemDataTable.AcceptChanges();
                // The survivors are renumbered 1..n in their current order. For example, sort
                // numbers 1,2,4,5 with the target at 2 leave 1,4,5, which become 1,2,3.
                for (int i = 0; i < itemDataTable.Rows.Count; i++) itemDataTable.Rows[i]["sortnum"] = i + 1;
                // The checks reuse the adapter's select command and its @ID parameter. If any tbop
                // row still points at the group, deletion is refused.
                odbAdapter.SelectCommand.CommandText = "select opnum from tbop where BluePrintsGroupID=@ID";
                objValue = odbAdapter.SelectCommand.ExecuteScalar();
                if (objValue != null && objValue != DBNull.Value)
                {
                    strErrMsg = "当前分组已经在系统中使用，不能被删除！";
                    return false;
                }
                // A group with any child group is refused, so a subtree must be deleted from the
                // leaves upward.
                odbAdapter.SelectCommand.CommandText = "select ID from tbBluePrintsGroupDic where ParentID=@ID";
                objValue = odbAdapter.SelectCommand.ExecuteScalar();
                if (objValue != null && objValue != DBNull.Value)
                {
                    strErrMsg = "当前分组下面还存在有子分组，请先删除所有子分组，才能删除当前分组节点！";
                    return false;
                }
                // The delete and the renumbering run in one transaction, so the siblings' order
                // changes only if the row is actually removed.
                odbTrans = m_UserInfo.BeginTransaction();
                odbAdapter.SelectCommand.Transaction = odbTrans;
                odbAdapter.SelectCommand.CommandText = strSqlDelete;
                odbAdapter.SelectCommand.ExecuteNonQuery();
                // Parameters are cleared because the update statements below carry ID and SortNum
                // as literals.
                odbAdapter.SelectCommand.Parameters.Clear();
                // If strID matches no row, the sibling table is empty, the delete affects nothing
                // and the call still returns true.
                foreach (DataRow dr in itemDataTable.Rows)
                {
                    odbAdapter.SelectCommand.CommandText = string.Format("update tbBluePrintsGroupDic set SortNum={1} where ID={0}", dr["ID"], dr["sortnum"]);
                    odbAdapter.SelectCommand.ExecuteNonQuery();
                }
                odbTrans.Commit();
                return true;
            }
            catch (System.Exception e)
            {
                if (odbTrans != null) odbTrans.Rollback();
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (odbTrans != null) odbTrans.Dispose();
                if (odbCommand != null) odbCommand.Dispose();
                if (itemDataTable != null) itemDataTable.Dispose();
                m_UserInfo.CloseDbDataAdapter(odbAdapter);
                m_UserInfo.CloseConnection();
                odbAdapter = null;
                itemDataTable = null;
                odbTrans = null;
                odbCommand = null;
            }
        }
        #endregion

        #region 修改阶段的图纸分组信息
        /// <summary>
        /// 修改阶段的图纸分组信息
        /// </summary>
        /// <param name="strOpNum">阶段编号</param>
        /// <param name="strBluePrintsGroupID">图纸分组ID</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>修改成功返回True，修改失败返回False</returns>
        public bool UpdateOpBluePrintsGroupInfo(string strOpNum, string strBluePrintsGroupID, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinTransaction odbTrans = null;
            BelralinCommand odbCommand = null;
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                odbCommand = m_UserInfo.CreateCommand();
                odbTrans = m_UserInfo.BeginTransaction();
                odbCommand.Transaction = odbTrans;
                // The subquery moves every tbop row that shares an OpCode with the given OpNum,
                // not only that one row. For example, if OpNum A and B both have OpCode X, both
                // get the new group.
                odbCommand.CommandText = "update tbop set BluePrintsGroupID=@BluePrintsGroupID where OpCode in(select OpCode from tbop where opnum=@OpNum)";
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@BluePrintsGroupID", strBluePrintsGroupID, -1));
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", strOpNum, -1));
                odbCommand.ExecuteNonQuery();
                odbTrans.Commit();
                return true;
            }
            catch (System.Exception e)
            {
                if (odbTrans != null) odbTrans.Rollback();
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (odbTrans != null) odbTrans.Dispose();
                if (odbCommand != null) odbCommand.Dispose();
                m_UserInfo.CloseConnection();
                odbCommand = null;
                odbTrans = null;
            }
        }
        #endregion

        #region 加载所有项目和阶段信息
        /// <summary>
        /// 加载所有项目和阶段信息
        /// </summary>
        /// <param name="strErrMsg">错误信息</param>
        public DataSet ReadAllProjectInfoDataTable(out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand odbCommand = null;
            BelralinDataAdapter odbAdapter = null;
            DataSet itemDataSet = null;
            // These dictionary tables are cached in m_UserInfo.DidscDS. Each one is loaded only if
            // DidscDS does not already contain it.
            string[] arrDataSetName ={ "tbCertTypeDic", "tbTradeTypeDic", "tbTradeTypeBoundDic", "TBDEPART", "TBUSERINFO" };
            string strSqlTbProjectInfo = "SELECT OpNum,OpName,OpTypeNum,TradeBoundNum,BluePrintsGroupID from tbop order by OpTypeNum,TradeBoundNum";
            string strSqlOpInfoDetail = "select tbOpInfoDetail.opnum,tbOpInfoDetail.DWorkPhaseNum,tbDesignWorkPhaseDic.DWorkPhaseName from tbOpInfoDetail tbOpInfoDetail left join tbDesignWorkPhaseDic on tbDesignWorkPhaseDic.DWorkPhaseNum = tbOpInfoDetail.DWorkPhaseNum order by tbOpInfoDetail.opnum,tbOpInfoDetail.DWorkPhaseNum";
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                odbCommand = m_UserInfo.CreateCommand();
                odbCommand.CommandText = strSqlTbProjectInfo;
                itemDataSet = new DataSet();
                odbAdapter = m_UserInfo.CreateDataAdapter(odbCommand);
                // The returned DataSet holds three tables: tbop, tbOpInfoDetail and
                // tbBluePrintsGroupDic. The left join in tbOpInfoDetail leaves DWorkPhaseName null
                // for phases missing from the dictionary.
                m_UserInfo.DataAdapterFill(odbAdapter, itemDataSet, "tbop");
                odbAdapter.SelectCommand.CommandText = strSqlOpInfoDetail;
                m_UserInfo.DataAdapterFill(odbAdapter, itemDataSet, "tbOpInfoDetail");
                odbAdapter.SelectCommand.CommandText = "select * from tbBluePrintsGroupDic order by ParentID,SortNum";
                m_UserInfo.DataAdapterFill(odbAdapter, itemDataSet, "tbBluePrintsGroupDic");
                // The dictionary tables go into the shared DidscDS, not into the returned set.
                // After the first successful load, later calls skip them, so a table must be
                // removed from DidscDS before it can be read again.
                foreach (string strDataSetName in arrDataSetName)
                {
                    if (!m_UserInfo.DidscDS.Tables.Contains(strDataSetName))
                    {
                        // Each name selects its query, and the fill below uses the same name as
                        // the table name in DidscDS.
                        switch (strDataSetName)
                        {
                            case "tbCertTypeDic":
                                odbAdapter.SelectCommand.CommandText = "SELECT * FROM tbCertTypeDic";
                                break;
                            case "tbTradeTypeDic":
                                odbAdapter.SelectCommand.CommandText = "SELECT * FROM tbTradeTypeDic ORDER BY TradeTypeNum";
                                break;
                            case "tbTradeTypeBoundDic":
                                odbAdapter.SelectCommand.CommandText = "SELECT * FROM tbTradeTypeBoundDic ORDER BY TRADETYPENUM";
                                break;
                            case "TBDEPART":
                                odbAdapter.SelectCommand.CommandText = "SELECT * FROM TBDEPART ORDER BY PREDEPARTNUM,SORTNUM";
                                break;
                            case "TBUSERINFO":
                                odbAdapter.SelectCommand.CommandText = "SELECT * FROM TBUSERINFO ORDER BY DEPARTNUM,USERNUM";
                                break;
                        }
                        m_UserInfo.DataAdapterFill(odbAdapter, m_UserInfo.DidscDS, strDataSetName);
                    }
                }

                return itemDataSet;
            }
            catch (System.Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                // The DataSet is disposed here even on the successful return path, after it has
                // been handed to the return statement.
                if (itemDataSet != null) itemDataSet.Dispose();
                if (odbCommand != null) odbCommand.Dispose();
                odbCommand = null;
                itemDataSet = null;
                m_UserInfo.CloseDbDataAdapter(odbAdapter);
                m_UserInfo.CloseConnection();
                odbAdapter = null;
            }
        }
        #endregion

        #region 加载图纸管理信息表
        /// <summary>
        /// 加载图纸管理信息表
        /// </summary>
        /// <param name="strBluePrintsGroupID">图纸分组ID</param>
        /// <param name="strOpNum">阶段</param>
        /// <param name="strDWorkPhaseNum">设计阶段</param>
        /// <param name="strErrMsg">错误信息</param>
        public DataTable ReadBluePrintsManageDataTable(string strBluePrintsGroupID, string strOpNum, string strDWorkPhaseNum, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand odbCommand = null;
            BelralinDataAdapter odbAdapter = null;
            DataTable itemDataTable = null;
            DataTable itemDataTableUser = null;
            string strWhere = "";
            string strSqlBluePrints = "SELECT tbBluePrintsManage.*,tbOp.OPName, tbDesignWorkPhaseDic.DWorkPhaseName  FROM tbBluePrintsManage tbBluePrintsManage  left join tbop                 tbop                 on tbop.opnum                         = tbBluePrintsManage.opnum  left join tbDesignWorkPhaseDic tbDesignWorkPhaseDic on tbDesignWorkPhaseDic.DWorkPhaseNum = tbBluePrintsManage.DWorkPhaseNum  WHERE {0} order by tbBluePrintsManage.id asc";
            string strSqlBluePrintsUser = "select tbBluePrintsUserManage.*,tbUserInfo.UserName from tbBluePrintsUserManage tbBluePrintsUserManage left join tbUserInfo on tbUserInfo.UserNum=tbBluePrintsUserManage.UserNum where tbBluePrintsUserManage.BluePrintID in(select ID from tbBluePrintsManage tbBluePrintsManage where {0})";
            // Access needs each chained left join wrapped in parentheses, so the same query gets
            // different text for that database.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                strSqlBluePrints = "SELECT tbBluePrintsManage.*,tbOp.OPName, tbDesignWorkPhaseDic.DWorkPhaseName  FROM ((tbBluePrintsManage  left join tbop                 tbop                 on tbop.opnum                         = tbBluePrintsManage.opnum)  left join tbDesignWorkPhaseDic tbDesignWorkPhaseDic on tbDesignWorkPhaseDic.DWorkPhaseNum = tbBluePrintsManage.DWorkPhaseNum)  WHERE {0} order by tbBluePrintsManage.id asc";
            }
            // The filter depends on which arguments are non-null. (g, null, null) filters by
            // group. (g, "P1", null) filters by operation P1. (g, "P1", "D2") filters by operation
            // and design phase. strBluePrintsGroupID is used only when both of the others are
            // null.
            if (strDWorkPhaseNum != null) strWhere = "tbBluePrintsManage.opnum=@OpNum and tbBluePrintsManage.DWorkPhaseNum=@DWorkPhaseNum";
            else
            {
                if (strOpNum == null) strWhere = "tbBluePrintsManage.opnum in(select opnum from tbOp where BluePrintsGroupID=@BluePrintsGroupID)";
                else strWhere = "tbBluePrintsManage.opnum=@OpNum";
            }
            strSqlBluePrints = string.Format(strSqlBluePrints, strWhere);
            // The user query reuses the same where clause inside its subselect, so both tables
            // cover the same drawings and use the same parameter names.
            strSqlBluePrintsUser = string.Format(strSqlBluePrintsUser, strWhere);
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                odbCommand = m_UserInfo.CreateCommand();
                odbCommand.CommandText = strSqlBluePrints;
                // Parameters are bound once. The second fill reuses the adapter's command with its
                // text changed, so the user query sees the same values.
                if (strDWorkPhaseNum != null)
                {
                    odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", strOpNum, -1));
                    odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@DWorkPhaseNum", strDWorkPhaseNum, -1));
                }
                else if (strOpNum == null) odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@BluePrintsGroupID", strBluePrintsGroupID, -1));
                else odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", strOpNum, -1));
                itemDataTable = new DataTable();
                odbAdapter = m_UserInfo.CreateDataAdapter(odbCommand);
                m_UserInfo.DataAdapterFill(odbAdapter, itemDataTable);
                itemDataTableUser = new DataTable();
                odbAdapter.SelectCommand.CommandText = strSqlBluePrintsUser;
                m_UserInfo.DataAdapterFill(odbAdapter, itemDataTableUser);
                // These five columns are computed here and not read from the database. They start
                // as null for every row.
                itemDataTable.Columns.Add("DrawUserName", typeof(string));
                itemDataTable.Columns.Add("DrawUserID", typeof(string));
                itemDataTable.Columns.Add("AuditUserName", typeof(string));
                itemDataTable.Columns.Add("AuditUserID", typeof(string));
                itemDataTable.Columns.Add("BorrowName", typeof(string));
                DataRow[] arrDataRows = null;
                string strDrawUserName = "";
                string strDrawUserID = "";
                DataRow itemDataRow;
                foreach (DataRow dr in itemDataTable.Rows)
                {
                    // Null or false in IsBorrow both produce the second label, so only an explicit
                    // true gives the first.
                    if (dr["IsBorrow"] != DBNull.Value && (bool)dr["IsBorrow"]) dr["BorrowName"] = "借阅";
                    else dr["BorrowName"] = "归档";
                    // Type 0 rows are draw users and Type 1 rows are audit users, the same codes
                    // SaveBluePrintsInfo writes. Each value is prefixed with a comma and
                    // Substring(1) drops the first one. For example, users 3 and 5 give DrawUserID
                    // "3,5".
                    arrDataRows = itemDataTableUser.Select("Type=0 and BluePrintID=" + dr["ID"].ToString());
                    if (arrDataRows != null && arrDataRows.Length > 0)
                    {
                        foreach (DataRow item in arrDataRows)
                        {
                            itemDataRow = item;
                            strDrawUserName = strDrawUserName + "," + itemDataRow["UserName"].ToString();
                            strDrawUserID = strDrawUserID + "," + itemDataRow["UserNum"].ToString();
                        }
                        if (strDrawUserName != "") dr["DrawUserName"] = strDrawUserName.Substring(1);
                        if (strDrawUserID != "") dr["DrawUserID"] = strDrawUserID.Substring(1);
                    }
                    // The accumulators are reset after each user type, because the same two
                    // variables collect audit users next and then the next row's users.
                    strDrawUserName = "";
                    strDrawUserID = "";
                    arrDataRows = itemDataTableUser.Select("Type=1 and BluePrintID=" + dr["ID"].ToString());
                    if (arrDataRows != null && arrDataRows.Length > 0)
                    {
                        foreach (DataRow item in arrDataRows)
                        {
                            itemDataRow = item;
                            strDrawUserName = strDrawUserName + "," + itemDataRow["UserName"].ToString();
                            strDrawUserID = strDrawUserID + "," + itemDataRow["UserNum"].ToString();
                        }
                        if (strDrawUserName != "") dr["AuditUserName"] = strDrawUserName.Substring(1);
                        if (strDrawUserID != "") dr["AuditUserID"] = strDrawUserID.Substring(1);
                    }
                    strDrawUserName = "";
                    strDrawUserID = "";
                }
                return itemDataTable;
            }
            catch (System.Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (itemDataTable != null) itemDataTable.Dispose();
                if (itemDataTableUser != null) itemDataTableUser.Dispose();
                if (odbCommand != null) odbCommand.Dispose();
                odbCommand = null;
                itemDataTable = null;
                itemDataTableUser = null;
                m_UserInfo.CloseDbDataAdapter(odbAdapter);
                m_UserInfo.CloseConnection();
                odbAdapter = null;
            }
        }
        #endregion

        #region 读图纸借阅信息表
        /// <summary>
        /// 读图纸借阅信息表
        /// </summary>
        /// <param name="strBluePrintsID">图纸ID</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>返回图纸借阅信息表，读取失败,返回空</returns>
        public DataTable ReadBluePrintsBorrowManageDataTable(string strBluePrintsID, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand odbCommand = null;
            BelralinDataAdapter odbAdapter = null;
            DataTable itemDataTable = null;
            // tbUserInfo is joined twice. Alias 1 supplies the borrower's name as BorrowUserName,
            // and alias 2 supplies the name for UserNum as UserName. The newest StartDate comes
            // first.
            string strSqlSelect = "select tbBluePrintsBorrowManage.*,tbUserInfo1.UserName as BorrowUserName,tbUserInfo2.UserName from tbBluePrintsBorrowManage tbBluePrintsBorrowManage left join tbUserInfo tbUserInfo1  on tbUserInfo1.UserNum  = tbBluePrintsBorrowManage.BorrowUserNum left join tbUserInfo tbUserInfo2  on tbUserInfo2.UserNum  = tbBluePrintsBorrowManage.UserNum where tbBluePrintsBorrowManage.BluePrintsID={0} order by tbBluePrintsBorrowManage.StartDate desc";
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                strSqlSelect = "select tbBluePrintsBorrowManage.*,tbUserInfo1.UserName as BorrowUserName,tbUserInfo2.UserName from ((tbBluePrintsBorrowManage  left join tbUserInfo tbUserInfo1  on tbUserInfo1.UserNum  = tbBluePrintsBorrowManage.BorrowUserNum) left join tbUserInfo tbUserInfo2  on tbUserInfo2.UserNum  = tbBluePrintsBorrowManage.UserNum) where tbBluePrintsBorrowManage.BluePrintsID={0} order by tbBluePrintsBorrowManage.StartDate desc";
            }
            // The placeholder is filled with the parameter name, not the value, so the ID is still
            // passed as @BluePrintsID.
            strSqlSelect = string.Format(strSqlSelect, "@BluePrintsID");
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                odbCommand = m_UserInfo.CreateCommand();
                odbCommand.CommandText = strSqlSelect;
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@BluePrintsID", strBluePrintsID, -1));
                itemDataTable = new DataTable();
                odbAdapter = m_UserInfo.CreateDataAdapter(odbCommand);
                m_UserInfo.DataAdapterFill(odbAdapter, itemDataTable);
                return itemDataTable;
            }
            catch (System.Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (itemDataTable != null) itemDataTable.Dispose();
                if (odbCommand != null) odbCommand.Dispose();
                odbCommand = null;
                itemDataTable = null;
                m_UserInfo.CloseDbDataAdapter(odbAdapter);
                m_UserInfo.CloseConnection();
                odbAdapter = null;
            }
        }
        #endregion

        #region 读取图纸附件信息
        /// <summary>
        /// 读取图纸附件信息
        /// </summary>
        /// <param name="strID">图纸ID</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>读取成功返回图纸附件信息，读取失败返回空</returns>
        public byte[] ReadBluePrintsFileContentForAccess(string strID, out string strErrMsg)
        {
            strErrMsg = "";
            byte[] buf = null;
            System.Data.OleDb.OleDbCommand odbCommand = null;
            System.Data.OleDb.OleDbConnection odbConn = null;
            object objValue = null;
            string strSql = "select Content from tbBluePrintsImage where BluePrintsID=@BluePrintsID";
            try
            {
                // This opens its own OleDb connection on ImageConntionString, independent of the
                // UserInfo connection, because Access attachments are kept through that connection
                // string.
                odbConn = new System.Data.OleDb.OleDbConnection(m_UserInfo.ImageConntionString);
                odbConn.Open();
                odbCommand = new System.Data.OleDb.OleDbCommand(strSql, odbConn);
                // OleDb binds parameters by position, so the single parameter matches the single
                // placeholder whatever its name.
                odbCommand.Parameters.AddWithValue("@BluePrintsID", strID);
                objValue = odbCommand.ExecuteScalar();
                // A missing row or null Content gives a null buffer with an empty strErrMsg, which
                // callers read as no attachment rather than as an error.
                if (objValue != null && objValue != DBNull.Value) buf = (byte[])objValue;
                return buf;
            }
            catch (System.Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (odbCommand != null) odbCommand.Dispose();
                // The private connection is closed and disposed on every path, including after an
                // exception.
                if (odbConn != null)
                {
                    odbConn.Close();
                    odbConn.Dispose();
                }
                odbCommand = null;
                odbConn = null;
            }
        }

        public byte[] ReadBluePrintsFileContent(string strID, out string strErrMsg)
        {
            strErrMsg = "";
            // Access reads go to the separate OleDb image store. Every other type reads
            // tbBluePrintsImage through the shared UserInfo connection.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                return ReadBluePrintsFileContentForAccess(strID, out strErrMsg);
            }
            byte[] buf = null;
            BelralinCommand odbCommand = null;
            object objValue = null;
            string strSql = "select Content from tbBluePrintsImage where BluePrintsID=@BluePrintsID";
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                odbCommand = m_UserInfo.CreateCommand();
                odbCommand.CommandText = strSql;
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@BluePrintsID", strID, -1));
                objValue = odbCommand.ExecuteScalar();
                // The stored value is cast directly to byte[]. Null or DBNull leaves buf null,
                // meaning no attachment.
                if (objValue != null && objValue != DBNull.Value) buf = (byte[])objValue;
                return buf;
            }
            catch (System.Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (odbCommand != null) odbCommand.Dispose();
                odbCommand = null;
                m_UserInfo.CloseConnection();
            }
        }
        #endregion

        #region  保存图纸附件信息
        /// <summary>
        ///保存图纸附件信息
        /// </summary>
        /// <param name="strID">图纸ID</param>
        /// <param name="strFileName">文件名</param>
        /// <param name="buf">文件二进制数组</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>保存成功返回True,保存失败返回False</returns>
        public bool SaveBluePrintsInfoForAccess(string strID, string strFileName, byte[] buf, out string strErrMsg)
        {
            strErrMsg = "";
            // Delegates to BelralinDataBase with the image connection string. strErrMsg goes by
            // ref so the callee can fill in its message.
            return m_UserInfo.MyBelralinDataBase.SaveBluePrintsInfoForAccess(m_UserInfo.ImageConntionString, strID, strFileName, buf, ref strErrMsg);
        }
        #endregion

        #region 保存图纸信息
        /// <summary>
        /// 保存图纸信息
        /// </summary>
        /// <param name="dr">图纸信息对应的数据行</param>
        /// <param name="buf">附件二进制数组</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>保存成功返回True，保存失败返回False</returns>
        public bool SaveBluePrintsInfo(DataRow dr, byte[] buf, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinTransaction odbTrans = null;
            BelralinCommand odbCommand = null;
            object objValue = null;
            bool blAdd = false;
            // A new drawing always starts with IsBorrow 0, and the update statement never touches
            // IsBorrow. [mark] is bracketed in both statements.
            string strSQLInsert = "insert into tbBluePrintsManage(BluePrintName,PlotNO,CreateDate,OpNum,DWorkPhaseNum,FileName,[mark],id,IsBorrow) values(@BluePrintName,@PlotNO,@CreateDate,@OpNum,@DWorkPhaseNum,@FileName,@mark,@id,0)";
            string strSQLUpdate = "update tbBluePrintsManage set BluePrintName=@BluePrintName,PlotNO=@PlotNO,CreateDate=@CreateDate,OpNum=@OpNum,DWorkPhaseNum=@DWorkPhaseNum,FileName=@FileName,[mark]=@mark where id=@id";
            // This image insert is used only for MSSQL and SQLite; Access attachments are saved
            // after the commit.
            string strSqlImageInsert = "insert into tbBluePrintsImage(BluePrintsID,[Content]) values(@BluePrintsID,@Content)";
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                odbCommand = m_UserInfo.CreateCommand();
                // Within one OpNum and DWorkPhaseNum, both the name and the plot number must be
                // unique. A match on the row's own ID is allowed, so an edit without a rename
                // passes. A new row's DBNull ID converts to "", so any match rejects it.
                odbCommand.CommandText = "select ID from tbBluePrintsManage where OpNum=@OpNum and DWorkPhaseNum=@DWorkPhaseNum and BluePrintName=@BluePrintName";
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", dr["OpNum"], -1));
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@DWorkPhaseNum", dr["DWorkPhaseNum"], -1));
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@BluePrintName", dr["BluePrintName"], -1));
                objValue = odbCommand.ExecuteScalar();
                odbCommand.Parameters.Clear();
                if (objValue != null && objValue != DBNull.Value && objValue.ToString() != dr["ID"].ToString())
                {
                    strErrMsg = string.Format("当前项目阶段下的图纸名称：{0} 已经存在！", dr["BluePrintName"].ToString());
                    return false;
                }
                odbCommand.CommandText = "select ID from tbBluePrintsManage where OpNum=@OpNum and DWorkPhaseNum=@DWorkPhaseNum and PlotNO=@PlotNO";
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", dr["OpNum"], -1));
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@DWorkPhaseNum", dr["DWorkPhaseNum"], -1));
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@PlotNO", dr["PlotNO"], -1));
                objValue = odbCommand.ExecuteScalar();
                odbCommand.Parameters.Clear();
                if (objValue != null && objValue != DBNull.Value && objValue.ToString() != dr["ID"].ToString())
                {
                    strErrMsg = string.Format("当前项目阶段下的图号：{0} 已经存在！", dr["PlotNO"].ToString());
                    return false;
                }
                // An existing drawing that is currently borrowed cannot be edited. A new row has a
                // DBNull ID and skips this check.
                if (dr["ID"] != DBNull.Value)
                {
                    odbCommand.CommandText = "select IsBorrow from tbBluePrintsManage where id=@id";
                    odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@id", dr["ID"], -1));
                    objValue = odbCommand.ExecuteScalar();
                    odbCommand.Parameters.Clear();
                    if (objValue != null && objValue != DBNull.Value && (bool)objValue)
                    {
                        strErrMsg = "当前图纸正处于借阅状态，不能被修改！";
                        return false;
                    }
                }
                odbTrans = m_UserInfo.BeginTransaction();
                odbCommand.Transaction = odbTrans;
                // The new ID is max(ID)+1. Null, zero or a negative maximum gives 1, and a maximum
                // of 41 gives 42. The ID is written into the caller's row so the later statements
                // and the caller see it.
                if (dr["ID"].ToString() == "")
                {
                    blAdd = true;
                    //获得最大的ID值
                    odbCommand.CommandText = "select max(ID) from tbBluePrintsManage";
                    objValue = odbCommand.ExecuteScalar();
                    if (objValue != null && objValue != DBNull.Value && int.Parse(objValue.ToString()) > 0) dr["ID"] = int.Parse(objValue.ToString()) + 1;
                    else dr["ID"] = 1;
                }
                if (blAdd) odbCommand.CommandText = strSQLInsert;
                else odbCommand.CommandText = strSQLUpdate;
                // The insert and the update use exactly these eight parameters, so one binding
                // block serves both.
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@BluePrintName", dr["BluePrintName"], -1));
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@PlotNO", dr["PlotNO"], -1));
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@CreateDate", dr["CreateDate"], 2));
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", dr["OpNum"], -1));
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@DWorkPhaseNum", dr["DWorkPhaseNum"], -1));
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@FileName", dr["FileName"], -1));
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@mark", dr["mark"], -1));
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@id", dr["id"], -1));
                odbCommand.ExecuteNonQuery();
                odbCommand.Parameters.Clear();
                // The user assignments are replaced: the old rows are removed here and the rows
                // below re-create them from DrawUserID and AuditUserID. The delete runs only for
                // MSSQL, Access and SQLite.
                if (m_UserInfo.DataType == DatabaseType.MSSQL) odbCommand.CommandText = "delete      tbBluePrintsUserManage where BluePrintID=@BluePrintID";
                else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite) odbCommand.CommandText = "delete from tbBluePrintsUserManage where BluePrintID=@BluePrintID";
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@BluePrintID", dr["ID"], -1));
                if (m_UserInfo.DataType == DatabaseType.MSSQL || m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite) odbCommand.ExecuteNonQuery();
                odbCommand.Parameters.Clear();
                // DrawUserID is a comma-separated list of user numbers, and empty pieces are
                // skipped. For example, "3,,5" inserts users 3 and 5 with Type 0, and "" inserts
                // nothing.
                string strTemp = dr["DrawUserID"].ToString();
                string[] arrTemp = strTemp.Split(',');
                foreach (string str in arrTemp)
                {
                    if (str == "") continue;
                    odbCommand.CommandText = "insert into tbBluePrintsUserManage(BluePrintID,UserNum,[Type]) values(@BluePrintID,@UserNum,0)";
                    odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@BluePrintID", dr["ID"], -1));
                    odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", str, -1));
                    odbCommand.ExecuteNonQuery();
                    odbCommand.Parameters.Clear();
                }
                // Audit users are stored the same way but with Type 1, which
                // ReadBluePrintsManageDataTable reads back as AuditUserName and AuditUserID.
                strTemp = dr["AuditUserID"].ToString();
                arrTemp = strTemp.Split(',');
                foreach (string str in arrTemp)
                {
                    if (str == "") continue;
                    odbCommand.CommandText = "insert into tbBluePrintsUserManage(BluePrintID,UserNum,[Type]) values(@BluePrintID,@UserNum,1)";
                    odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@BluePrintID", dr["ID"], -1));
                    odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", str, -1));
                    odbCommand.ExecuteNonQuery();
                    odbCommand.Parameters.Clear();
                }
                odbCommand.Parameters.Clear();
                // For MSSQL and SQLite the attachment is replaced inside the same transaction,
                // first the delete and then the insert, so it commits or rolls back with the
                // record.
                if (m_UserInfo.DataType == DatabaseType.MSSQL || m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    odbCommand.CommandText = "delete tbBluePrintsImage where BluePrintsID=@BluePrintsID";
                    if (m_UserInfo.DataType == DatabaseType.SQLite) odbCommand.CommandText = "delete from tbBluePrintsImage where BluePrintsID=@BluePrintsID";
                    odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@BluePrintsID", dr["ID"], -1));
                    odbCommand.ExecuteNonQuery();
                    odbCommand.Parameters.Clear();
                    odbCommand.CommandText = strSqlImageInsert;
                    odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@BluePrintsID", dr["ID"], -1));
                    odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@Content", buf, 1));
                    odbCommand.ExecuteNonQuery();
                }
                // There is no return here. A successful save falls through the finally block to
                // the Access attachment step below.
                odbTrans.Commit();
            }
            catch (System.Exception e)
            {
                if (odbTrans != null) odbTrans.Rollback();
                strErrMsg = e.Message;
                // A failed add resets the row's ID to DBNull so the next attempt is treated as an
                // insert again.
                if (blAdd) dr["ID"] = DBNull.Value;
                return false;
            }
            finally
            {
                if (odbTrans != null) odbTrans.Dispose();
                if (odbCommand != null) odbCommand.Dispose();
                odbCommand = null;
                odbTrans = null;
                m_UserInfo.CloseConnection();
            }
            // For Access the attachment is saved after the record commits, through the separate
            // store. If that fails, the record stays and the method still returns true with
            // strErrMsg set, so callers should check the message even on success.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                bool bl = SaveBluePrintsInfoForAccess(dr["ID"].ToString(), dr["FileName"].ToString(), buf, out strErrMsg);
                if (!bl) strErrMsg = "数据保存成功，但在保存图纸附件时失败！";
            }
            return true;
        }
        #endregion

        #region 删除图纸附件信息
        /// <summary>
        /// 删除图纸附件信息
        /// </summary>
        /// <param name="strID">图纸ID</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>删除成功返回True,删除失败返回False</returns>
        public bool DeleteBluePrintsInfoForAccess(string strID, out string strErrMsg)
        {
            strErrMsg = "";
            System.Data.OleDb.OleDbCommand odbCommand = null;
            System.Data.OleDb.OleDbConnection odbConn = null;
            string strSql = "delete from tbBluePrintsImage where BluePrintsID=@BluePrintsID";
            try
            {
                //删除图片附件
                odbConn = new System.Data.OleDb.OleDbConnection(m_UserInfo.ImageConntionString);
                odbConn.Open();
                odbCommand = new System.Data.OleDb.OleDbCommand(strSql, odbConn);
                odbCommand.Parameters.AddWithValue("@BluePrintsID", strID);
                odbCommand.ExecuteNonQuery();
                return true;
            }
            catch (System.Exception e)
            {
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (odbCommand != null) odbCommand.Dispose();
                if (odbConn != null)
                {
                    odbConn.Close();
                    odbConn.Dispose();
                }
                odbCommand = null;
                odbConn = null;
            }
        }
        #endregion

        #region 删除图纸附件
        /// <summary>
        ///删除图纸附件
        ///</summary>
        /// <param name="strID">图纸ID</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>删除成功返回True,删除失败返回False</returns>
        public bool DeleteBluePrintsInfo(string strID, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinTransaction odbTrans = null;
            BelralinCommand odbCommand = null;
            object objValue = null;
            // The short "delete table" form serves MSSQL. Access and SQLite get the "delete from"
            // form.
            string strSqlDelete = "delete tbBluePrintsManage where id=@id";
            string strSqlDelete1 = "delete tbBluePrintsImage where BluePrintsID=@id";
            if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSqlDelete = "delete from tbBluePrintsManage where id=@id";
                strSqlDelete1 = "delete from tbBluePrintsImage where BluePrintsID=@id";
            }
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                odbCommand = m_UserInfo.CreateCommand();
                // A drawing is refused if it is borrowed now or if it has any borrow history. The
                // second query reuses the @id parameter already bound on the command.
                odbCommand.CommandText = "select IsBorrow from tbBluePrintsManage where id=@id";
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@id", strID, -1));
                objValue = odbCommand.ExecuteScalar();
                if (objValue != null && objValue != DBNull.Value && (bool)objValue)
                {
                    strErrMsg = "当前图纸正处于借阅状态，不能被删除！";
                    return false;
                }
                odbCommand.CommandText = "select BluePrintsID from tbBluePrintsBorrowManage where BluePrintsID=@id";
                objValue = odbCommand.ExecuteScalar();
                if (objValue != null && objValue != DBNull.Value)
                {
                    strErrMsg = "当前图纸曾经被借阅过，不能被删除！";
                    return false;
                }
                odbTrans = m_UserInfo.BeginTransaction();
                odbCommand.Transaction = odbTrans;
                // The record is deleted first. For MSSQL and SQLite the attachment is deleted in
                // the same transaction.
                odbCommand.CommandText = strSqlDelete;//删除图纸记录
                odbCommand.ExecuteNonQuery();
                if (m_UserInfo.DataType == DatabaseType.MSSQL || m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    odbCommand.CommandText = strSqlDelete1;//删除图纸附件
                    odbCommand.ExecuteNonQuery();
                }
                odbTrans.Commit();
            }
            catch (System.Exception e)
            {
                if (odbTrans != null) odbTrans.Rollback();
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (odbTrans != null) odbTrans.Dispose();
                if (odbCommand != null) odbCommand.Dispose();
                odbCommand = null;
                odbTrans = null;
                m_UserInfo.CloseConnection();
            }
            // For Access the attachment is deleted only after the record delete commits. If that
            // fails, the method still returns true with strErrMsg set.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                bool bl = DeleteBluePrintsInfoForAccess(strID, out strErrMsg);
                if (!bl) strErrMsg = "图纸信息删除成功，但在删除图纸附件时失败！";
            }
            return true;
        }
        #endregion

        #region 保存图纸借阅信息
        /// <summary>
        ///保存图纸借阅信息
        /// </summary>
        /// <param name="dr">图纸信息对应的数据行</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>保存成功返回True，保存失败返回False</returns>
        public bool SaveBluePrintsBorrowInfo(DataRow dr, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinTransaction odbTrans = null;
            BelralinCommand odbCommand = null;
            object objValue = null;
            bool blAdd = false;
            string strSQLInsert = "insert into tbBluePrintsBorrowManage(BluePrintsID,BorrowUserNum,StartDate,UserNum,[mark],id) values(@BluePrintsID,@BorrowUserNum,@StartDate,@UserNum,@mark,@id)";
            string strSQLUpdate = "update tbBluePrintsBorrowManage set BluePrintsID=@BluePrintsID,BorrowUserNum=@BorrowUserNum,StartDate=@StartDate,UserNum=@UserNum,[mark]=@mark,EndDate=@EndDate where id=@id";
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                odbCommand = m_UserInfo.CreateCommand();
                // An open borrow is a record with a null EndDate. If an open borrow on this
                // drawing belongs to a different borrower, the save is refused. For example, an
                // open borrow by user 7 rejects a save for user 9 and allows one for user 7.
                odbCommand.CommandText = "select BorrowUserNum from tbBluePrintsBorrowManage where BluePrintsID=@BluePrintsID and EndDate is null";
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@BluePrintsID", dr["BluePrintsID"], -1));
                objValue = odbCommand.ExecuteScalar();
                odbCommand.Parameters.Clear();
                if (objValue != null && objValue != DBNull.Value && objValue.ToString() != dr["BorrowUserNum"].ToString())
                {
                    strErrMsg = "当前图纸已经被其他人员借阅，还未归档！";
                    return false;
                }
                // A borrower may hold only one open borrow of a drawing. A match on the record
                // being edited passes.
                odbCommand.CommandText = "select ID from tbBluePrintsBorrowManage where BluePrintsID=@BluePrintsID and BorrowUserNum=@BorrowUserNum and EndDate is null";
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@BluePrintsID", dr["BluePrintsID"], -1));
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@BorrowUserNum", dr["BorrowUserNum"], -1));
                objValue = odbCommand.ExecuteScalar();
                odbCommand.Parameters.Clear();
                if (objValue != null && objValue != DBNull.Value && objValue.ToString() != dr["ID"].ToString())
                {
                    strErrMsg = "当前借阅人员已经借阅了当前选择的图纸！";
                    return false;
                }
                odbTrans = m_UserInfo.BeginTransaction();
                odbCommand.Transaction = odbTrans;
                if (dr["ID"].ToString() == "")
                {
                    blAdd = true;
                    // New borrow IDs follow the same max+1 rule as drawings: null or a
                    // non-positive maximum gives 1.
                    odbCommand.CommandText = "select max(ID) from tbBluePrintsBorrowManage";
                    objValue = odbCommand.ExecuteScalar();
                    if (objValue != null && objValue != DBNull.Value && int.Parse(objValue.ToString()) > 0) dr["ID"] = int.Parse(objValue.ToString()) + 1;
                    else dr["ID"] = 1;
                }
                if (blAdd) odbCommand.CommandText = strSQLInsert;
                else odbCommand.CommandText = strSQLUpdate;
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@BluePrintsID", dr["BluePrintsID"], -1));
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@BorrowUserNum", dr["BorrowUserNum"], -1));
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@StartDate", dr["StartDate"], 2));
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"], -1));
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@mark", dr["mark"], -1));
                // EndDate is bound only for an update. An insert leaves it null, so every new
                // record starts as an open borrow.
                if (!blAdd) odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@EndDate", dr["EndDate"], 2));
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@id", dr["id"], -1));
                odbCommand.ExecuteNonQuery();
                odbCommand.Parameters.Clear();
                // After the write, IsBorrow is recalculated from whether any open borrow remains,
                // so an update that sets EndDate clears the flag. The @BluePrintsID parameter
                // stays bound for the update that follows.
                odbCommand.CommandText = "select id from tbBluePrintsBorrowManage where EndDate is null and BluePrintsID=@BluePrintsID";
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@BluePrintsID", dr["BluePrintsID"], -1));
                objValue = odbCommand.ExecuteScalar();
                if (objValue == null || objValue == DBNull.Value) odbCommand.CommandText = "update tbBluePrintsManage set IsBorrow=0 where id=@BluePrintsID";
                else odbCommand.CommandText = "update tbBluePrintsManage set IsBorrow=1 where id=@BluePrintsID";
                odbCommand.ExecuteNonQuery();
                odbTrans.Commit();
                return true;
            }
            catch (System.Exception e)
            {
                if (odbTrans != null) odbTrans.Rollback();
                strErrMsg = e.Message;
                // A failed add resets the row's ID to DBNull so a retry inserts again.
                if (blAdd) dr["ID"] = DBNull.Value;
                return false;
            }
            finally
            {
                if (odbTrans != null) odbTrans.Dispose();
                if (odbCommand != null) odbCommand.Dispose();
                odbCommand = null;
                odbTrans = null;
                m_UserInfo.CloseConnection();
            }
        }
        #endregion

        #region 图纸归档
        /// <summary>
        ///图纸归档
        /// </summary>
        /// <param name="strBluePrintsID">图纸ID</param>
        /// <param name="strID">借阅记录ID</param>
        /// <param name="strEndDate">归档时间</param>
        /// <param name="strMark">归档备注</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>归档成功返回True,归档失败返回False</returns>
        public bool RestituteBluePrintsBorrowInfo(string strBluePrintsID, string strID, string strEndDate, string strMark, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinTransaction odbTrans = null;
            BelralinCommand odbCommand = null;
            // Returning a drawing closes one borrow record by setting its EndDate and Mark.
            string strSqlUpdate = "update tbBluePrintsBorrowManage set EndDate=@EndDate,[Mark]=@Mark where id=@id";
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                odbCommand = m_UserInfo.CreateCommand();
                odbTrans = m_UserInfo.BeginTransaction();
                odbCommand.Transaction = odbTrans;
                odbCommand.CommandText = strSqlUpdate;
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@EndDate", strEndDate, 2));
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@Mark", strMark, -1));
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@id", strID, -1));
                odbCommand.ExecuteNonQuery();
                odbCommand.Parameters.Clear();
                // The flag is set to 0 directly, without counting the other open borrows as
                // SaveBluePrintsBorrowInfo and DeleteBluePrintsBorrowInfo do.
                odbCommand.CommandText = "update tbBluePrintsManage set IsBorrow=0 where id=@BluePrintsID";
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@BluePrintsID", strBluePrintsID, -1));
                odbCommand.ExecuteNonQuery();
                odbTrans.Commit();
                return true;
            }
            catch (System.Exception e)
            {
                if (odbTrans != null) odbTrans.Rollback();
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (odbTrans != null) odbTrans.Dispose();
                if (odbCommand != null) odbCommand.Dispose();
                odbCommand = null;
                odbTrans = null;
                m_UserInfo.CloseConnection();
            }
        }
        #endregion

        #region 删除借阅记录信息
        /// <summary>
        ///删除借阅记录信息
        /// </summary>
        /// <param name="strBluePrintsID">图纸ID</param>
        /// <param name="strID">借阅记录ID</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>删除成功返回True,删除失败返回False</returns>

        public bool DeleteBluePrintsBorrowInfo(string strBluePrintsID, string strID, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinTransaction odbTrans = null;
            BelralinCommand odbCommand = null;
            object objValue = null;
            string strSqlDelete = "delete tbBluePrintsBorrowManage where id=@id";
            if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite) strSqlDelete = "delete from tbBluePrintsBorrowManage where id=@id";
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                odbCommand = m_UserInfo.CreateCommand();
                odbTrans = m_UserInfo.BeginTransaction();
                odbCommand.Transaction = odbTrans;
                // The delete and the IsBorrow recount share one transaction. Removing the only
                // open record sets IsBorrow to 0, while removing a closed record leaves 1 if an
                // open one remains.
                odbCommand.CommandText = strSqlDelete;
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@id", strID, -1));
                odbCommand.ExecuteNonQuery();
                odbCommand.Parameters.Clear();
                odbCommand.CommandText = "select id from tbBluePrintsBorrowManage where EndDate is null and BluePrintsID=@BluePrintsID";
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@BluePrintsID", strBluePrintsID, -1));
                objValue = odbCommand.ExecuteScalar();
                if (objValue == null || objValue == DBNull.Value) odbCommand.CommandText = "update tbBluePrintsManage set IsBorrow=0 where id=@BluePrintsID";
                else odbCommand.CommandText = "update tbBluePrintsManage set IsBorrow=1 where id=@BluePrintsID";
                odbCommand.ExecuteNonQuery();
                odbTrans.Commit();
                return true;
            }
            catch (System.Exception e)
            {
                if (odbTrans != null) odbTrans.Rollback();
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (odbTrans != null) odbTrans.Dispose();
                if (odbCommand != null) odbCommand.Dispose();
                odbCommand = null;
                odbTrans = null;
                m_UserInfo.CloseConnection();
            }
        }
        #endregion

        #region 检查图纸是否正处于借阅
        /// <summary>
        ///检查图纸是否正处于借阅
        /// </summary>
        /// <param name="strID">图纸ID</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>是返回1，不是返回0,检查时时错误返回-1</returns>
        public int testBluePrintsIsBorrowStatus(string strID, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand odbCommand = null;
            object objValue = null;
            // The result comes from the borrow records, not from the IsBorrow flag: 1 if any
            // record has a null EndDate, 0 if none does, and -1 on a connection or query failure
            // with the message set.
            string strSqlSelect = "select id from tbBluePrintsBorrowManage where EndDate is null and BluePrintsID=@BluePrintsID";
            if (!m_UserInfo.InitConnection(out strErrMsg)) return -1;
            try
            {
                odbCommand = m_UserInfo.CreateCommand();
                odbCommand.CommandText = strSqlSelect;
                odbCommand.Parameters.Add(m_UserInfo.CreateParamter("@BluePrintsID", strID, -1));
                objValue = odbCommand.ExecuteScalar();
                if (objValue == null || objValue == DBNull.Value) return 0;
                return 1;
            }
            catch (System.Exception e)
            {
                strErrMsg = e.Message;
                return -1;
            }
            finally
            {
                if (odbCommand != null) odbCommand.Dispose();
                odbCommand = null;
                m_UserInfo.CloseConnection();
            }
        }
        #endregion

        #region 显示图纸
        /// <summary>
        /// 显示图纸
        /// </summary>
        /// <param name="strBluePrintsID">图纸ID</param>
        /// <param name="strFileName">文件名</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>显示成功返回True，显示失败返回False</returns>
        public bool ShowAutoImage(string strBluePrintsID, string strFileName, out string strErrMsg)
        {
            strErrMsg = "";
            // A null buffer with a message means the read failed, so the method returns false. A
            // null buffer with an empty message means there is no attachment, so it returns true
            // without writing a file.
            byte[] buf = ReadBluePrintsFileContent(strBluePrintsID, out strErrMsg);
            if (buf == null && strErrMsg != "") return false;
            else if (buf == null) return true;
            // The temporary file goes into the application's per-user data folder under
            // strFileName, which is used exactly as given.
            string strTempFilePath = System.Windows.Forms.Application.UserAppDataPath;
            try
            {
                // Errors while deleting the old file are ignored. If the file cannot be replaced,
                // the write below fails and reports the temporary-file message.
                if (System.IO.File.Exists(strTempFilePath + "\\" + strFileName)) System.IO.File.Delete(strTempFilePath + "\\" + strFileName);
            }
            catch (System.Exception) { }
            System.IO.FileStream myFileStream = null;
            try
            {
                // FileMode.Create makes a new file or truncates an existing one, so stale bytes
                // never remain.
                myFileStream = new System.IO.FileStream(strTempFilePath + "\\" + strFileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                myFileStream.Write(buf, 0, buf.Length);
                myFileStream.Flush();
            }
            catch (System.Exception)
            {
                strErrMsg = "生成图纸临时文件失败！";
                return false;
            }
            finally
            {
                if (myFileStream != null)
                {
                    myFileStream.Close();
                    myFileStream.Dispose();
                    myFileStream = null;
                }
                buf = null;
            }
            System.IO.FileInfo myFileInfo = null;
            try
            {
                myFileInfo = new System.IO.FileInfo(strTempFilePath + "\\" + strFileName);
                // Assigning Hidden replaces all other attributes. This block has no catch, so a
                // failure here is the one path where the method throws instead of returning false.
                myFileInfo.Attributes = System.IO.FileAttributes.Hidden;
            }
            finally
            {
                myFileInfo = null;
            }
            // The method only writes the hidden copy to disk; nothing here opens or displays it.
            return true;
        }

        #endregion
    }
}
