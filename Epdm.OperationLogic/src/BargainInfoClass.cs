/*
 * Reads and writes contract records (tbBargain) together with their attachment, received payments
 * (tbBargainMoney), fee reminders (tbBargainRemind) and the sidebar field settings. Each method
 * opens the connection held by the UserInfo instance, builds its SQL text (switching it for Access
 * or SQLite where their syntax differs), runs it, and reports failure through strErrMsg with a
 * false or null result. Each method closes its command and connection in finally. New keys are the
 * current maximum plus one. The batch methods check the required columns, build their insert
 * statements from the live table's columns, and save each row in its own transaction, writing the
 * outcome into that row's ErrMsg column.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Epdm.OperationLogic
{
    /// <summary>
    /// 合同信息
    /// </summary>
    public class BargainInfoClass
    {
        /// <summary>
        /// Context obtained from UserInfo.CreateInstance. It supplies the database type, the
        /// connection, commands, adapters and parameters, the current user's ID and the DidscDS
        /// dictionary cache that the methods below read and fill.
        /// </summary>
        UserInfo m_UserInfo = null;
        /// <summary>
        /// 构造函数
        /// </summary>
        public BargainInfoClass()
        {
            // The methods below open and close connections only through this instance.
            m_UserInfo = UserInfo.CreateInstance();
        }
        /// <summary>
        /// 读取合同基础字典信息
        /// </summary>
        public DataTable ReadBargainInfoDiscDataSet(out string strErrMsg)
        {
            // Returns the sidebar field settings and, as a side effect, makes sure the contract
            // type and project source dictionaries are present in the shared DidscDS cache.
            strErrMsg = "";
            BelralinCommand cmd = null;
            BelralinDataAdapter dBAdapter = null;
            DataTable dt = null;
            // The two dictionary tables loaded into DidscDS below when they are not already there.
            string[] lstTable = { "TBBARGAINTYPEDIC", "TBPROJECTPLACEDIC" };

            // If the connection cannot be opened, InitConnection's message is passed back through
            // strErrMsg and no table is returned.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                dBAdapter = m_UserInfo.CreateDataAdapter(cmd);

                // The returned table holds the settings written by
                // UpdateBargainCustomFieldShowInfo; the dictionary loads that follow do not change
                // it.
                cmd.CommandText = "select * from tbBargainCustomFieldShow";
                dt = new DataTable();
                m_UserInfo.DataAdapterFill(dBAdapter, dt);

                foreach (string strDicTable in lstTable)
                {
                    // A dictionary is loaded only when DidscDS lacks it. A table already in the
                    // cache is not re-read by this method, so dictionary edits made after the
                    // first load are not picked up here.
                    if (!m_UserInfo.DidscDS.Tables.Contains(strDicTable))
                    {
                        #region 加载当前状态数据到DS
                        switch (strDicTable)
                        {
                            // The same adapter is re-pointed at each dictionary query in turn, so
                            // no second command or adapter is opened. Contract types come back
                            // sorted by their number.
                            case "TBBARGAINTYPEDIC": dBAdapter.SelectCommand.CommandText = "SELECT * FROM TBBARGAINTYPEDIC  order by BargainTypeNum"; break;
                            case "TBPROJECTPLACEDIC": dBAdapter.SelectCommand.CommandText = "SELECT * FROM TBPROJECTPLACEDIC"; break;
                        }
                        // Fills the named table inside the shared DataSet, so BatchSaveBargainInfo
                        // can match names to numbers later without another query.
                        m_UserInfo.DataAdapterFill(dBAdapter, m_UserInfo.DidscDS, strDicTable);
                        #endregion
                    }
                }
                return dt;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                // This cleanup runs on success, on failure and on the early return alike; the
                // connection is closed last.
                if (dt != null)
                    dt.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                m_UserInfo.CloseDbDataAdapter(dBAdapter);
                dBAdapter = null;
                dt = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 读取合同信息
        /// </summary>
        public DataTable ReadBargainInfoDataTable(string strFilter, out string strErrMsg)
        {
            // Lists contracts with their client, project source and type names. The newest signing
            // date comes first.
            strErrMsg = "";
            BelralinCommand cmd = null;
            BelralinDataAdapter dBAdapter = null;
            DataTable dt = null;
            // The caller's strFilter replaces {0} after WHERE (1=1), so it must be empty or begin
            // with a conjunction, for example " and tbBargain.BargainCode='A1'". It is inserted
            // into the text as written, not bound as a parameter.
            string strSql = @"SELECT tbBargain.BargainNum,tbBargain.PROJECTPLACENUM,tbBargain.Lister,tbBargain.DepartMan,tbBargain.DepartPhone,tbBargain.FileName,tbBargain.GetTax,tbBargain.BARGAINCODE, tbBargain.BARGAINNAME, tbBargain.ProjectName, tbBargain.BARGAINAMOUNT, tbBargain.PUTONDATE, tbBargain.REGDATE,tbBargain.KeHuID,tbBargain.BuildDepart, tbBargain.OwnerMan,tbBargain.OwnerPhone,tbProjectPlaceDic.ProjectPlaceName,tbBargainTypeDic.BargainTypeName,tbBargain.OwnerName,tbBargain.INVEST, tbBargain.PROJECTPLACE, tbBargain.BUILDSIZE, tbBargain.AINVEST,tbBargain.ABARGAINAMOUNT, tbBargain.EDATE, tbBargain.Memo,tbBargain.DesignMoney,tbBargain.BargainType  FROM tbBargain tbBargain  left join tbClient          tbClient          on tbClient.ClientNum                = tbBargain.KeHuID  left join tbProjectPlaceDic tbProjectPlaceDic on tbProjectPlaceDic.ProjectPlaceNum = tbBargain.ProjectPlaceNum  left join tbBargainTypeDic  tbBargainTypeDic  on tbBargainTypeDic.BargainTypeNum   = tbBargain.BargainTypeNum  WHERE (1=1) {0} order by tbBargain.PutonDate desc";
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                // Access needs nested parentheses to chain more than one join, so this form wraps
                // them. It also drops the tbClient join and the FileName, BuildDepart, DesignMoney
                // and BargainType columns that the default query returns.
                strSql = @"SELECT tbBargain.BargainNum,tbBargain.PROJECTPLACENUM,tbBargain.Lister,tbBargain.DepartMan,tbBargain.DepartPhone,tbBargain.GetTax,tbBargain.BARGAINCODE, tbBargain.BARGAINNAME, tbBargain.ProjectName, tbBargain.BARGAINAMOUNT, tbBargain.PUTONDATE, tbBargain.REGDATE,tbBargain.KeHuID,tbBargain.OwnerName,tbBargain.OwnerMan,tbBargain.OwnerPhone,tbProjectPlaceDic.ProjectPlaceName,tbBargainTypeDic.BargainTypeName,tbBargain.INVEST, tbBargain.PROJECTPLACE, tbBargain.BUILDSIZE, tbBargain.AINVEST,tbBargain.ABARGAINAMOUNT, tbBargain.EDATE, tbBargain.Memo  FROM ((tbBargain  left join tbProjectPlaceDic tbProjectPlaceDic on tbProjectPlaceDic.ProjectPlaceNum = tbBargain.ProjectPlaceNum)  left join tbBargainTypeDic  tbBargainTypeDic  on tbBargainTypeDic.BargainTypeNum   = tbBargain.BargainTypeNum)  WHERE (1=1) {0} order by  tbBargain.PutonDate desc";
            }
            strSql = string.Format(strSql,strFilter);
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                dt = new DataTable();
                dBAdapter = m_UserInfo.CreateDataAdapter(cmd);
                dBAdapter.SelectCommand.CommandText = strSql;
                m_UserInfo.DataAdapterFill(dBAdapter, dt);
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
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                dt = null;
                m_UserInfo.CloseDbDataAdapter(dBAdapter);
                m_UserInfo.CloseConnection();
                dBAdapter = null;
            }
        }

        /// <summary>
        /// 读取合同详细信息
        /// </summary>
        public DataTable ReadBargainInfoDetailData(string strID, out string strErrMsg)
        {
            // Reads one contract by its number: every tbBargain column plus the project source and
            // contract type names. A number that matches nothing gives an empty table, not an
            // error.
            strErrMsg = "";
            DataTable dt = null;
            BelralinCommand cmd = null;
            BelralinDataAdapter dBAdapter = null;
            string strSql = "SELECT tbBargain.*,tbProjectPlaceDic.ProjectPlaceName,tbBargainTypeDic.BargainTypeName FROM tbBargain tbBargain  left join tbProjectPlaceDic tbProjectPlaceDic on tbProjectPlaceDic.ProjectPlaceNum = tbBargain.ProjectPlaceNum  left join tbBargainTypeDic  tbBargainTypeDic  on tbBargainTypeDic.BargainTypeNum   = tbBargain.BargainTypeNum where tbBargain.BargainNum=@BargainNum";
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                // Access form of the same query, with the two joins nested in parentheses.
                strSql = "SELECT tbBargain.*,tbProjectPlaceDic.ProjectPlaceName,tbBargainTypeDic.BargainTypeName FROM ((tbBargain  left join tbProjectPlaceDic tbProjectPlaceDic on tbProjectPlaceDic.ProjectPlaceNum = tbBargain.ProjectPlaceNum)  left join tbBargainTypeDic  tbBargainTypeDic  on tbBargainTypeDic.BargainTypeNum   = tbBargain.BargainTypeNum)  where tbBargain.BargainNum=@BargainNum";
            }

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strSql;
                // The key is bound as a parameter. The last argument to CreateParamter is -1 for
                // plain values; elsewhere this class passes 1 for byte[] content and 2 for dates.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainNum", strID, -1));
                dBAdapter = m_UserInfo.CreateDataAdapter(cmd);
                dt = new DataTable();
                m_UserInfo.DataAdapterFill(dBAdapter, dt);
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
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                dt = null;
                m_UserInfo.CloseDbDataAdapter(dBAdapter);
                m_UserInfo.CloseConnection();
                dBAdapter = null;
            }
        }

        /// <summary>
        /// 保存合同信息
        /// </summary>
        public bool SaveBargainInfo(DataRow dr, out string strErrMsg)
        {
            // Inserts a new contract or updates an existing one from dr. It first checks that no
            // other contract uses the same code or name. When an owner name is given without a
            // client, it creates that client. The row is changed in place: it receives its new
            // BargainNum and possibly a KeHuID. The contract write, the UserNum stamp and the tbop
            // code sync run in one transaction.
            strErrMsg = "";
            BelralinTransaction transaction = null;
            BelralinCommand cmd = null;
            object obj = null;
            string strSql = "";
            string strFieldSql = "";
            string strValueSql = "";
            // Starts at 1, so an empty tbClient table gives the first client number 1.
            int iClientNum = 1;
            bool bIsAdd = false;

            // A null or -1 BargainNum marks a new contract. The SQL is built from dr's own
            // columns, so dr's table must match tbBargain's columns apart from the three display
            // columns skipped below.
            if (dr["BargainNum"] == DBNull.Value || dr["BargainNum"].ToString() == "-1")
            {
                strSql = "insert into tbBargain({0}) values({1})";
                foreach (DataColumn dc in dr.Table.Columns)
                {
                    // ProjectPlaceName and BargainTypeName come from dictionary joins in the read
                    // queries, and FileName is written only by UpdateBargainAffixInfo, so none of
                    // the three is saved here. Names are compared without regard to case.
                    if (string.Compare(dc.ColumnName, "ProjectPlaceName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "BargainTypeName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "FileName", true) == 0)
                        continue;
                    else
                    {
                        // Memo alone is written in brackets, quoting it as an identifier. All
                        // column names are upper-cased, and the parameter names follow the same
                        // form.
                        if (string.Compare(dc.ColumnName, "Memo", true) == 0)
                            strFieldSql += ",[" + dc.ColumnName.ToUpper() + "]";
                        else
                            strFieldSql += "," + dc.ColumnName.ToUpper();
                        strValueSql += ",@" + dc.ColumnName.ToUpper();
                    }
                }
                // Drops the leading comma. For example, columns BargainNum, BargainCode and Memo
                // give "BARGAINNUM,BARGAINCODE,[MEMO]" and "@BARGAINNUM,@BARGAINCODE,@MEMO". If no
                // column remains, Substring(1) on an empty string throws here, before any
                // connection is opened, and the exception reaches the caller.
                strFieldSql = strFieldSql.Substring(1);
                strValueSql = strValueSql.Substring(1);
                strSql = string.Format(strSql, strFieldSql, strValueSql);
            }
            else
            {
                // For an existing contract, BargainNum is the key in the WHERE clause, so it is
                // left out of the SET list built below.
                strSql = "UPDATE tbBargain SET {0} WHERE BargainNum=@BargainNum";
                foreach (DataColumn dc in dr.Table.Columns)
                {
                    if (string.Compare(dc.ColumnName, "ProjectPlaceName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "BargainTypeName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "FileName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "BargainNum", true) == 0)
                        continue;
                    else
                    {
                        if (string.Compare(dc.ColumnName, "Memo", true) == 0)
                            strFieldSql += string.Format(",[{0}]=@{0}", dc.ColumnName.ToUpper());
                        else
                            strFieldSql += string.Format(",{0}=@{0}", dc.ColumnName.ToUpper());
                    }
                }
                strFieldSql = strFieldSql.Substring(1);
                strSql = string.Format(strSql, strFieldSql);
            }

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                // Another contract with the same code blocks the save. A match on the row's own
                // BargainNum is allowed, so editing a contract without changing its code passes.
                // For a new row, BargainNum is empty or -1, so any match is a conflict.
                cmd.CommandText = "select BargainNum from tbBargain where BargainCode=@BargainCode";
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainCode", dr["BargainCode"].ToString(), -1));
                obj = cmd.ExecuteScalar();
                // Parameters are cleared after each statement because one command object is reused
                // for every query in this method.
                cmd.Parameters.Clear();
                if (obj != null && obj != DBNull.Value && obj.ToString() != dr["BargainNum"].ToString())
                {
                    strErrMsg = "合同编号已经存在，请重新输入！";
                    return false;
                }

                // The same rule applies to the contract name: only the row's own contract may
                // already carry it.
                cmd.CommandText = "select BargainNum from tbBargain where BargainName=@BargainName";
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainName", dr["BargainName"].ToString(), -1));
                obj = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                if (obj != null && obj != DBNull.Value && obj.ToString() != dr["BargainNum"].ToString())
                {
                    strErrMsg = "合同名称已经存在，请重新输入！";
                    return false;
                }

                // Runs only when an owner name is typed and no client is linked. If no tbClient
                // row has that name, a client is created from the owner name, contact person and
                // phone and linked through KeHuID. This step runs before the transaction below
                // begins.
                if (dr["OwnerName"].ToString() != "" && dr["KeHuID"].ToString() == "")
                {
                    cmd.CommandText = "select ClientNum from tbClient where ClientName=@ClientName";
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ClientName", dr["OwnerName"].ToString(), -1));
                    obj = cmd.ExecuteScalar();
                    cmd.Parameters.Clear();
                    if (obj == null || obj == DBNull.Value)
                    {
                        // A new client number is the current maximum plus one: a maximum of 41
                        // gives 42, and an empty table leaves the default 1.
                        cmd.CommandText = "select max(ClientNum) from tbClient";
                        obj = cmd.ExecuteScalar();
                        if (obj != null && obj != DBNull.Value)
                            iClientNum = int.Parse(obj.ToString()) + 1;
                        else
                            iClientNum = 1;
                        // The client number and the current user ID are formatted into the SQL
                        // text; the name, contact and phone are bound as parameters.
                        cmd.CommandText = string.Format("insert into tbClient(ClientNum,ClientName,LinkMan,PhoneNO,UserNum) values({0},@ClientName,@LinkMan,@PhoneNO,{1})", iClientNum, m_UserInfo.UserID);
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@ClientName", dr["OwnerName"].ToString(), -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@LinkMan", dr["OwnerMan"].ToString(), -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@PhoneNO", dr["OwnerPhone"].ToString(), -1));
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                        // Written back into dr so that the KeHuID parameter, built from the row's
                        // values below, carries the new client.
                        dr["KeHuID"] = iClientNum;
                    }
                }

                // From here on, key assignment, the contract write, the UserNum stamp and the tbop
                // update share one transaction, and the catch rolls them back together.
                transaction = m_UserInfo.BeginTransaction();
                cmd.Transaction = transaction;
                // DBNull.ToString() gives an empty string, so this test picks out the same new
                // rows as the test that chose the insert SQL.
                if (dr["BargainNum"].ToString() == "" || dr["BargainNum"].ToString() == "-1")
                {
                    bIsAdd = true;
                    // With a max(BargainNum) of 120 the new contract gets 121; with no rows, or a
                    // maximum of 0 or below, it gets 1. The number is stored in dr before the
                    // insert binds it.
                    cmd.CommandText = "select max(BargainNum) from tbBargain";
                    obj = cmd.ExecuteScalar();
                    if (obj != null && obj != DBNull.Value && int.Parse(obj.ToString()) > 0)
                        dr["BargainNum"] = int.Parse(obj.ToString()) + 1;
                    else
                        dr["BargainNum"] = 1;
                }

                cmd.CommandText = strSql;
                // Applies the same skips as the loop that built the SQL, so the parameters follow
                // the order of their placeholders, which providers that bind by position depend
                // on. The type argument is 1 for byte[] columns, 2 for DateTime and -1 otherwise.
                foreach (DataColumn dc in dr.Table.Columns)
                {
                    if (string.Compare(dc.ColumnName, "ProjectPlaceName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "BargainTypeName", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "FileName", true) == 0)
                        continue;
                    else if (!bIsAdd && string.Compare(dc.ColumnName, "BargainNum", true) == 0)
                        continue;
                    else if (dc.DataType == typeof(byte[]))
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 1));
                    else if (dc.DataType == typeof(DateTime))
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 2));
                    else
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], -1));
                }
                // The key parameter goes last, matching the WHERE clause at the end of the update
                // statement.
                if (!bIsAdd)
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainNum", dr["BargainNum"], -1));

                cmd.ExecuteNonQuery();
                if (bIsAdd)
                {
                    cmd.Parameters.Clear();
                    // New contracts are stamped with the saving user's UserNum. The print summary
                    // uses UserNum to limit contracts by department.
                    cmd.CommandText = string.Format("update tbBargain set UserNum={1} where BargainNum={0}", dr["BargainNum"], m_UserInfo.UserID);
                    cmd.ExecuteNonQuery();
                }

                cmd.Parameters.Clear();

                //bargainCode和合同项目必须一致
                cmd.CommandText = "update tbop set BargainCode=@BargainCode where BargainNum=@BargainNum";
                // Copies the contract's code into the tbop rows linked to it, in the same
                // transaction, so a changed code reaches them too. The two parameters are bound in
                // the order the statement uses them.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainCode", dr["BargainCode"].ToString(), -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainNum", dr["BargainNum"], -1));
                cmd.ExecuteNonQuery();

                transaction.Commit();
               
                return true;
            }
            catch (Exception ex)
            {
                // A newly assigned BargainNum is reset to DBNull, so dr goes back to its new-row
                // state and a retry inserts again. A KeHuID set above remains in the row.
                if (transaction != null)
                    transaction.Rollback();
                strErrMsg = ex.Message;
                if (bIsAdd)
                    dr["BargainNum"] = DBNull.Value;
                return false;
            }
            finally
            {
                // The transaction is disposed after its commit or rollback; the connection is
                // closed on every path.
                if (transaction != null)
                    transaction.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                transaction = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 批量保存合同信息
        /// </summary>
        public bool BatchSaveBargainInfo(DataTable dt, string strForeignKey, out string strErrMsg)
        {
            // Imports contracts from dt row by row. A row whose code and name both match an
            // existing contract updates that contract; any other row is inserted with a new
            // number. Dictionary names are turned into numbers from the cached dictionaries. A new
            // client is created for an owner name not yet in tbClient. Each row's outcome goes
            // into its ErrMsg column, and strForeignKey is not used.
            strErrMsg = "";
            // Only these four columns are checked up front. The loop also reads ErrMsg,
            // BargainTypeName and PutonDate; if one is missing, the exception escapes the per-row
            // handling and the outer catch ends the import with false.
            if (!dt.Columns.Contains("BargainCode"))
            {
                strErrMsg = "合同编号字段不存在";
                return false;
            }
            else if (!dt.Columns.Contains("BargainName"))
            {
                strErrMsg = "合同名称字段不存在";
                return false;
            }
            else if (!dt.Columns.Contains("ProjectPlaceName"))
            {
                strErrMsg = "工程来源字段不存在";
                return false;
            }
            else if (!dt.Columns.Contains("OwnerName"))
            {
                strErrMsg = "客户名称字段不存在";
                return false;
            }

            BelralinTransaction transaction = null;
            BelralinDataAdapter dBAdapter = null;
            BelralinCommand cmd = null;
            object obj = null;
            string strFieldSql = "";
            string strValueSql = "";
            string strUpdateSql = "";
            string strAddFieldSql = "";
            string strAddValueSql = "";
            DataTable dtSchema = null;
            DataRow[] rows = null;

            // {0} and {1} receive the columns shared by dt and tbBargain; {2} and {3} add the link
            // columns that dt lacks but the method fills from lookups.
            string strInsertSql = "insert into tbBargain({0}{2}) values({1}{3})";
            string strUpdateSql2 = "update tbBargain set {0} where BargainNum=@BargainNum";

            string strBargainTypeNum = "";
            string strProjectPlaceNum = "";
            string strClientNum = "";

            // When dt has no BargainTypeNum, KeHuID or ProjectPlaceNum column, that column is
            // added to the insert only. The update statement sets only columns dt has, so an
            // update leaves these links as they were.
            if (!dt.Columns.Contains("BargainTypeNum"))
            {
                strAddFieldSql += ",BargainTypeNum";
                strAddValueSql += ",@BargainTypeNum";
            }
            if (!dt.Columns.Contains("KeHuID"))
            {
                strAddFieldSql += ",KeHuID";
                strAddValueSql += ",@KeHuID";
            }
            if (!dt.Columns.Contains("ProjectPlaceNum"))
            {
                strAddFieldSql += ",ProjectPlaceNum";
                strAddValueSql += ",@ProjectPlaceNum";
            }

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            string strCurBargainNum = "";
            bool bIsAdd = false;
            try
            {
                DataColumn dc;

                cmd = m_UserInfo.CreateCommand();
                dBAdapter = m_UserInfo.CreateDataAdapter(cmd);
                // This class numbers contracts from 1, so the negative key matches no row. The
                // fill therefore returns only tbBargain's columns and their types, which drive the
                // SQL and the parameter types below.
                dBAdapter.SelectCommand.CommandText = "select * from tbBargain where BargainNum<0";
                dtSchema = new DataTable();
                m_UserInfo.DataAdapterFill(dBAdapter, dtSchema);
                // Loads the type and place dictionaries into DidscDS when missing, the same cache
                // that ReadBargainInfoDiscDataSet fills, so the row loop can resolve names without
                // extra queries.
                if (!m_UserInfo.DidscDS.Tables.Contains("TBBARGAINTYPEDIC"))
                {
                    dBAdapter.SelectCommand.CommandText = "SELECT * FROM TBBARGAINTYPEDIC  order by BargainTypeNum";
                    m_UserInfo.DataAdapterFill(dBAdapter, m_UserInfo.DidscDS, "TBBARGAINTYPEDIC");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbProjectPlaceDic"))
                {
                    dBAdapter.SelectCommand.CommandText = "SELECT * FROM TBPROJECTPLACEDIC";
                    m_UserInfo.DataAdapterFill(dBAdapter, m_UserInfo.DidscDS, "tbProjectPlaceDic");
                }
                // Walks tbBargain's columns in table order and keeps only those dt also has.
                // BargainNum goes into the insert lists but not into the SET list, because it is
                // the update key.
                foreach (object o in dtSchema.Columns)
                {
                    dc = (DataColumn)o;
                    if (!dt.Columns.Contains(dc.ColumnName))
                        continue;
                    if (string.Compare(dc.ColumnName, "Memo", true) == 0)
                        strFieldSql += string.Format(",[{0}]", dc.ColumnName.ToUpper());
                    else
                        strFieldSql +="," + dc.ColumnName.ToUpper();
                    strValueSql += ",@" + dc.ColumnName.ToUpper();
                    if (string.Compare(dc.ColumnName, "BargainNum", true) == 0)
                        continue;
                    else if (string.Compare(dc.ColumnName, "Memo", true) == 0)
                        strUpdateSql += string.Format(",[{0}]=@{0}", dc.ColumnName.ToUpper());
                    else
                        strUpdateSql += string.Format(",{0}=@{0}", dc.ColumnName.ToUpper());
                }
                // If dt shares no column with tbBargain, or shares only BargainNum, one of these
                // Substring(1) calls meets an empty string and throws, ending the import with
                // false.
                strFieldSql = strFieldSql.Substring(1);
                strValueSql = strValueSql.Substring(1);
                strUpdateSql = strUpdateSql.Substring(1);

                // For example, if dt has BargainCode, BargainName and Memo but none of the link
                // columns, and tbBargain lists them in that order, the insert reads insert into
                // tbBargain(BARGAINCODE,BARGAINNAME,[MEMO],BargainTypeNum,KeHuID,ProjectPlaceNum)
                // values(@BARGAINCODE,@BARGAINNAME,@MEMO,@BargainTypeNum,@KeHuID,@ProjectPlaceNum).
                strInsertSql = string.Format(strInsertSql, strFieldSql, strValueSql, strAddFieldSql, strAddValueSql);
                strUpdateSql2 = string.Format(strUpdateSql2, strUpdateSql);

                foreach (DataRow dr in dt.Rows)
                {
                    // A row missing a required value gets a message and is skipped without
                    // touching the database. Values count as empty after trimming.
                    if (dr["BargainCode"].ToString().Trim() == "")
                    {
                        dr["ErrMsg"] = "合同编号不能为空！";
                        continue;
                    }
                    if (dr["BargainName"].ToString().Trim() == "")
                    {
                        dr["ErrMsg"] = "合同名称不能为空！";
                        continue;
                    }
                    if (dr["BargainTypeName"].ToString().Trim() == "")
                    {
                        dr["ErrMsg"] = "合同分类不能为空！";
                        continue;
                    }

                    if (dr["ProjectPlaceName"].ToString().Trim() == "")
                    {
                        dr["ErrMsg"] = "工程来源不能为空！";
                        continue;
                    }

                    if (dr["PutonDate"].ToString().Trim() == "")
                    {
                        dr["ErrMsg"] = "合同签订日期不能为空！";
                        continue;
                    }

                    // Reset for each row. It becomes true when an existing contract matches, which
                    // selects the update statement and the update messages.
                    bIsAdd = false;
                    try
                    {										
                        cmd.Parameters.Clear();
                        strBargainTypeNum = "";
                        if (dt.Columns.Contains("BargainTypeName") && dr["BargainTypeName"].ToString().Trim() != "")
                        {
                            // The trimmed name is matched against the cached dictionary and the
                            // first hit gives the number. When nothing matches, the number stays
                            // empty and the link is written as DBNull.
                            rows = m_UserInfo.DidscDS.Tables["TBBARGAINTYPEDIC"].Select(string.Format("BargainTypeName='{0}'", dr["BargainTypeName"].ToString().Trim()));
                            if (rows != null && rows.Length > 0)
                                strBargainTypeNum = rows[0]["BargainTypeNum"].ToString();
                        }

                        strProjectPlaceNum = "";
                        if (dt.Columns.Contains("ProjectPlaceName") && dr["ProjectPlaceName"].ToString().Trim() != "")
                        {
                            rows = m_UserInfo.DidscDS.Tables["tbProjectPlaceDic"].Select(string.Format("ProjectPlaceName='{0}'", dr["ProjectPlaceName"].ToString().Trim()));
                            if (rows != null && rows.Length > 0)
                                strProjectPlaceNum = rows[0]["ProjectPlaceNum"].ToString();
                        }

                        //根据合同编号和合同名称查询数据库中是否有该合同，没有就新增，有就更新
                        cmd.CommandText = "select BargainNum from tbBargain where BargainCode=@BargainCode and BargainName=@BargainName";
                        // An existing contract must match both the code and the name. A row
                        // matching only one of them goes down the insert path.
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainCode", dr["BargainCode"].ToString().Trim(), -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainName", dr["BargainName"].ToString().Trim(), -1));
                        obj = cmd.ExecuteScalar();
                        cmd.Parameters.Clear();
                        if (obj != null && obj != DBNull.Value)
                        {
                            strCurBargainNum = obj.ToString();
                            bIsAdd = true;
                        }

                        // This transaction covers the row's client insert, key assignment,
                        // contract write and UserNum stamp. Rows saved earlier stay committed if
                        // this one fails.
                        transaction = m_UserInfo.BeginTransaction();
                        cmd.Transaction = transaction;

                        strClientNum = "";
                        if (dt.Columns.Contains("OwnerName") && dr["OwnerName"].ToString().Trim() != "")
                        {
                            int iClientNum = 1;
                            // OwnerMan and OwnerPhone are optional columns. When they are absent,
                            // a new client gets empty contact fields.
                            string strOwnerMan = dt.Columns.Contains("OwnerMan") ? dr["OwnerMan"].ToString() : "";
                            string strOwnerPhone = dt.Columns.Contains("OwnerPhone") ? dr["OwnerPhone"].ToString() : "";
                            cmd.CommandText = "select ClientNum from tbClient where ClientName=@ClientName";
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@ClientName", dr["OwnerName"].ToString(), -1));
                            obj = cmd.ExecuteScalar();
                            cmd.Parameters.Clear();
                            // A client is created only when no tbClient row has this owner name,
                            // and only then is strClientNum set. It becomes the KeHuID value bound
                            // below; otherwise KeHuID is bound as DBNull.
                            if (obj == null || obj == DBNull.Value)
                            {
                                // Client numbering follows SaveBargainInfo: the maximum plus one,
                                // or 1 for an empty table.
                                cmd.CommandText = "select max(ClientNum) from tbClient";
                                obj = cmd.ExecuteScalar();
                                if (obj != null && obj != DBNull.Value)
                                    iClientNum = int.Parse(obj.ToString()) + 1;
                                else
                                    iClientNum = 1;
                                cmd.CommandText = string.Format("insert into tbClient(ClientNum,ClientName,LinkMan,PhoneNO,UserNum) values({0},@ClientName,@LinkMan,@PhoneNO,{1})", iClientNum, m_UserInfo.UserID);
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ClientName", dr["OwnerName"].ToString(), -1));
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@LinkMan", strOwnerMan, -1));
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@PhoneNO", strOwnerPhone, -1));
                                cmd.ExecuteNonQuery();
                                cmd.Parameters.Clear();
                                strClientNum = iClientNum.ToString();
                            }

                        }

                        // On the update path, dr takes the existing key, so the key parameter and
                        // the UserNum stamp target that contract. Otherwise the new key is the
                        // maximum plus one, so 57 gives 58.
                        if (bIsAdd)
                        {
                            dr["BargainNum"] = strCurBargainNum;
                            cmd.CommandText = strUpdateSql2;
                        }
                        else
                        {
                            cmd.CommandText = "select max(BargainNum) from tbBargain";
                            obj = cmd.ExecuteScalar();
                            if (obj != null && obj != DBNull.Value && int.Parse(obj.ToString()) > 0)
                                dr["BargainNum"] = int.Parse(obj.ToString()) + 1;
                            else
                                dr["BargainNum"] = 1;
                            cmd.CommandText = strInsertSql;
                        }

                        // Parameters are added in the schema column order used to build both
                        // statements. The three link columns take the looked-up values or DBNull
                        // instead of the row's own values.
                        foreach (object o in dtSchema.Columns)
                        {
                            dc = (DataColumn)o;
                            if (!dt.Columns.Contains(dc.ColumnName))
                                continue;
                            else if (string.Compare(dc.ColumnName, "BargainTypeNum", true) == 0)
                            {
                                if (strBargainTypeNum != "")
                                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainTypeNum", strBargainTypeNum, -1));
                                else
                                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainTypeNum", DBNull.Value, -1));
                            }
                            else if (string.Compare(dc.ColumnName, "KeHuID", true) == 0)
                            {
                                if (strClientNum != "")
                                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@KeHuID", strClientNum, -1));
                                else
                                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@KeHuID", DBNull.Value, -1));
                            }
                            else if (string.Compare(dc.ColumnName, "ProjectPlaceNum", true) == 0)
                            {
                                if (strProjectPlaceNum != "")
                                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ProjectPlaceNum", strProjectPlaceNum, -1));
                                else
                                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ProjectPlaceNum", DBNull.Value, -1));
                            }
                            else if (dc.DataType == typeof(byte[]))
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 1));
                            else if (dc.DataType == typeof(DateTime))
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 2));
                            else
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], -1));
                        }

                        // Link columns that dt lacks are appended after the loop, in the order the
                        // insert's extra columns use. On the update path they are bound but not
                        // referenced by the statement.
                        if (!dt.Columns.Contains("BargainTypeNum"))
                        {
                            if (strBargainTypeNum != "")
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainTypeNum", strBargainTypeNum, -1));
                            else
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainTypeNum", DBNull.Value, -1));
                        }
                        if (!dt.Columns.Contains("KeHuID"))
                        {
                            if (strClientNum != "")
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@KeHuID", strClientNum, -1));
                            else
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@KeHuID", DBNull.Value, -1));
                        }
                        if (!dt.Columns.Contains("ProjectPlaceNum"))
                        {
                            if (strProjectPlaceNum != "")
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ProjectPlaceNum", strProjectPlaceNum, -1));
                            else
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ProjectPlaceNum", DBNull.Value, -1));
                        }
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();

                        // The current user's number is written on both paths, so an updated
                        // contract is restamped with the importing user.
                        cmd.CommandText = string.Format("update tbBargain set UserNum={1} where BargainNum={0}", dr["BargainNum"], m_UserInfo.UserID);
                        cmd.ExecuteNonQuery();

                        transaction.Commit();
                        if (bIsAdd)
                            dr["ErrMsg"] = "更新合同数据成功！";
                        else
                            dr["ErrMsg"] = "新增合同数据成功！";
                    }
                    catch (Exception ex)
                    {
                        // A failed row is rolled back and its error recorded, and the loop carries
                        // on with the next row.
                        if (transaction != null)
                            transaction.Rollback();
                        if (bIsAdd)
                            dr["ErrMsg"] = "更新合同数据失败：" + ex.Message;
                        else
                            dr["ErrMsg"] = "新增合同数据失败：" + ex.Message;
                    }
                    finally
                    {
                        if (transaction != null)
                            transaction.Dispose();
                        transaction = null;
                    }
                }
                // True only means the import ran to the end; each row's result must be read from
                // its ErrMsg column.
                return true;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (dtSchema != null)
                    dtSchema.Dispose();
                if (transaction != null)
                    transaction.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                transaction = null;
                dtSchema = null;
                if (dBAdapter != null)
                    m_UserInfo.CloseDbDataAdapter(dBAdapter);
                m_UserInfo.CloseConnection();
                dBAdapter = null;
            }
        }

        /// <summary>
        /// 删除合同信息
        /// </summary>
        public bool DeleteBargainInfo(string strID, out string strErrMsg)
        {
            // Deletes a contract together with its payments and attachment in one transaction, and
            // refuses while any tbop row still refers to the contract.
            strErrMsg = "";
            BelralinCommand cmd = null;
            BelralinTransaction transaction = null;
            // SQL Server accepts delete without from; the Access and SQLite branch below adds it.
            string strSql1 = "delete tbBargain      where BargainNum=@BargainNum";
            string strSql2 = "delete tbBargainMoney where BargainNum=@BargainNum";
            string strSql3 = "delete tbBargainAffix      where BargainNum=@BargainNum";
            if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSql1 = "delete from tbBargain      where BargainNum=@BargainNum";
                strSql2 = "delete from tbBargainMoney where BargainNum=@BargainNum";
                strSql3 = "delete from tbBargainAffix      where BargainNum=@BargainNum";
            }

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                cmd = m_UserInfo.CreateCommand();

                cmd.CommandText = "select opNum from tbop where BargainNum=@BargainNum";
                // This one parameter stays on the command and serves all three deletes below,
                // since the parameters are never cleared in this method.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainNum", strID, -1));
                object objID = cmd.ExecuteScalar();
                // Any tbop row referencing the contract stops the method before the transaction
                // starts, so nothing is deleted.
                if (objID != null && objID != DBNull.Value)
                {
                    strErrMsg = "当前合同下面已经挂了相应的项目，不能被删除！";
                    return false;
                }

                transaction = m_UserInfo.BeginTransaction();
                cmd.Transaction = transaction;

                // The contract row goes first, then its payments and its attachment, and all three
                // commit or roll back together. A strID with no rows still commits and returns
                // true.
                cmd.CommandText = strSql1;
                cmd.ExecuteNonQuery();
                cmd.CommandText = strSql2;
                cmd.ExecuteNonQuery();
                cmd.CommandText = strSql3;
                cmd.ExecuteNonQuery();

                transaction.Commit();
                return true;
            }
            catch (Exception ex)
            {
                if (transaction != null)
                    transaction.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (transaction != null)
                    transaction.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                transaction = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 更新合同附件信息
        /// </summary>
        public bool UpdateBargainAffixInfo(string strID, string strFileName, byte[] buf, out string strErrMsg)
        {
            // Keeps one attachment per contract: it updates the tbBargainAffix row for strID if
            // one exists and inserts one otherwise. It then copies the file name into
            // tbBargain.FileName, the column SaveBargainInfo leaves out. Both writes share one
            // transaction.
            strErrMsg = "";
            BelralinCommand cmd = null;
            BelralinTransaction transaction = null;

            string strIsExistSql = "select BargainNum from tbBargainAffix where BargainNum=@BargainNum";
            string strUpdateSql = "update tbBargainAffix set FileName=@FileName,Content=@Content where BargainNum=@BargainNum";
            string strInsertSql = "insert into tbBargainAffix(FileName,Content,BargainNum) values(@FileName,@Content,@BargainNum)";
            string strUpdateSql2 = "update tbBargain set FileName=@FileName where BargainNum=@BargainNum";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {                
                //更新合同附件信息
                cmd = m_UserInfo.CreateCommand();
                transaction = m_UserInfo.BeginTransaction();
                cmd.Transaction = transaction;

                cmd.CommandText = strIsExistSql;
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainNum", strID, -1));
                object obj = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                // The existence check picks the statement. Both statements use the same three
                // parameter names, bound in the order FileName, Content, BargainNum.
                if (obj != null && obj != DBNull.Value)
                    cmd.CommandText = strUpdateSql;
                else
                    cmd.CommandText = strInsertSql;
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@FileName", strFileName, -1));
                // The content is bound with type argument 1, the value this class uses for byte[]
                // columns.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@Content", buf, 1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainNum", strID, -1));
                cmd.ExecuteNonQuery();

                //更新合同数据的附件名称
                cmd.Parameters.Clear();
                cmd.CommandText = strUpdateSql2;
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@FileName", strFileName, -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainNum", strID, -1));
                cmd.ExecuteNonQuery();

                transaction.Commit();
                return true;
            }
            catch (Exception ex)
            {
                if (transaction != null)
                    transaction.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (transaction != null)
                    transaction.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                transaction = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 下载合同附件信息
        /// </summary>
        public byte[] DownloadBargainAffixInfo(string strID,out string strErrMsg)
        {
            // Returns the stored attachment bytes. A missing row and a null Content both give null
            // with the message that the attachment is empty. The value is cast to byte[], so a
            // Content value of another type throws and is reported through strErrMsg.
            strErrMsg = "";
            BelralinCommand cmd = null;            
            string strContentSql = "select Content from tbBargainAffix where BargainNum=@BargainNum";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strContentSql;
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainNum", strID, -1));

                object obj = cmd.ExecuteScalar();
                if (obj == null || obj == DBNull.Value)
                {
                    strErrMsg = "合同附件为空！";
                    return null;
                }

                return (byte[])obj;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 删除合同附件信息
        /// </summary>
        public bool DeleteBargainAffixInfo(string strID, out string strErrMsg)
        {
            // Removes the attachment and clears tbBargain.FileName in one transaction; the single
            // @BargainNum parameter serves both statements.
            strErrMsg = "";
            BelralinCommand cmd = null;
            BelralinTransaction transaction = null;
            string strSql1 = "delete tbBargainAffix where BargainNum=@BargainNum";
            if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                strSql1 = "delete from tbBargainAffix where BargainNum=@BargainNum";
            // FileName is set to an empty string, not NULL.
            string strSql2 = "update tbBargain set FileName='' where BargainNum=@BargainNum";

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                transaction = m_UserInfo.BeginTransaction();
                cmd.Transaction = transaction;

                cmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainNum", strID, -1));
                cmd.CommandText = strSql1;
                cmd.ExecuteNonQuery();

                cmd.CommandText = strSql2;
                cmd.ExecuteNonQuery();

                transaction.Commit();
                return true;
            }
            catch (Exception ex)
            {
                if (transaction != null)
                    transaction.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (transaction != null)
                    transaction.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                transaction = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 更新合同侧边栏显示信息
        /// </summary>
        public bool UpdateBargainCustomFieldShowInfo(DataTable dt, out string strErrMsg)
        {
            // Saves the sidebar display settings kept in tbBargainCustomFieldShow. An empty dt
            // deletes every row. Otherwise only the first row's field1 to field6 are written: as
            // an insert when the table has no row yet, or as an update of all rows.
            strErrMsg = "";
            BelralinCommand cmd = null;
            string strSql = "";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                cmd = m_UserInfo.CreateCommand();

                // Zero rows means clearing the settings. SQL Server accepts delete without from;
                // Access and SQLite need it.
                if (dt.Rows.Count <= 0)
                {
                    cmd.CommandText = "delete tbBargainCustomFieldShow";
                    if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                        cmd.CommandText = "delete from tbBargainCustomFieldShow";
                    cmd.ExecuteNonQuery();
                }
                else
                {
                    // The ID read only tells whether any row exists. The update has no WHERE
                    // clause, so it rewrites every row.
                    cmd.CommandText = "select ID from tbBargainCustomFieldShow";
                    object obj = cmd.ExecuteScalar();
                    if (obj == null || obj == DBNull.Value)
                        strSql = "insert into tbBargainCustomFieldShow(field1,field2,field3,field4,field5,field6) values(@field1,@field2,@field3,@field4,@field5,@field6)";
                    else
                        strSql = "update      tbBargainCustomFieldShow set field1=@field1,field2=@field2,field3=@field3,field4=@field4,field5=@field5,field6=@field6";

                    cmd.CommandText = strSql;
                    // dt must have columns field1 to field6. Their values are written as strings,
                    // so a null becomes an empty string.
                    for (int i = 1; i <= 6; i++)
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@field" + i, dt.Rows[0]["field" + i].ToString(), -1));
                    cmd.ExecuteNonQuery();
                }

                return true;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 读取合同到款信息
        /// </summary>
        public DataTable ReadBargainMoneyInfoDataTable(string strFilter, out string strErrMsg)
        {
            // Lists contracts with money received (YiShouMoney), amount outstanding (NotMoney) and
            // a percentage, filtered by strFilter as in ReadBargainInfoDataTable. The sums come
            // from correlated subqueries over tbBargainMoney, and the percentage is then
            // recomputed in C#.
            strErrMsg = "";
            BelralinCommand cmd = null;
            BelralinDataAdapter dBAdapter = null;
            DataTable dt = null;
            // The three dialects mainly differ in the null-to-zero function: isnull for SQL
            // Server, iif(isnull()) for Access, ifnull for SQLite. Access also needs the
            // parenthesized joins and omits FileName and GetTax. The received sum is divided by
            // the decimal literal 10000.0000, and NotMoney is the contract amount minus that
            // result.
            string strSql = "SELECT tbBargain.BargainNum,tbBargain.PROJECTPLACENUM,tbBargain.Lister,tbBargain.DepartMan,tbBargain.DepartPhone,tbBargain.FileName,tbBargain.GetTax,tbBargain.BARGAINCODE, tbBargain.BARGAINNAME, tbBargain.ProjectName, tbBargain.BARGAINAMOUNT, tbBargain.PUTONDATE, tbBargain.REGDATE,tbBargain.KeHuID,tbBargain.OwnerName,tbBargain.OwnerMan,tbBargain.OwnerPhone,tbProjectPlaceDic.ProjectPlaceName,tbBargainTypeDic.BargainTypeName, (select sum(isnull(GetMoney,0))/10000.0000                                 from tbBargainMoney where BargainNum=tbBargain.BargainNum) as YiShouMoney,(select tbBargain.BARGAINAMOUNT - sum(isnull(GetMoney,0))/10000.0000       from tbBargainMoney where BargainNum=tbBargain.BargainNum) as NotMoney,(select (sum(isnull(GetMoney,0))/(10000*1.01))*100 from tbBargainMoney where BargainNum=tbBargain.BargainNum) as percentage  FROM tbBargain tbBargain  left join tbProjectPlaceDic tbProjectPlaceDic on tbProjectPlaceDic.ProjectPlaceNum = tbBargain.ProjectPlaceNum  left join tbBargainTypeDic  tbBargainTypeDic  on tbBargainTypeDic.BargainTypeNum   = tbBargain.BargainTypeNum  WHERE (1=1) {0} order by tbBargain.PutonDate desc";
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                strSql = "SELECT tbBargain.BargainNum,tbBargain.PROJECTPLACENUM,tbBargain.Lister,tbBargain.DepartMan,tbBargain.DepartPhone,tbBargain.BARGAINCODE, tbBargain.BARGAINNAME, tbBargain.ProjectName, tbBargain.BARGAINAMOUNT, tbBargain.PUTONDATE, tbBargain.REGDATE,tbBargain.KeHuID,tbBargain.OwnerName,tbBargain.OwnerMan,tbBargain.OwnerPhone,tbProjectPlaceDic.ProjectPlaceName,tbBargainTypeDic.BargainTypeName,(select sum(iif(isnull(GetMoney),0,GetMoney))/10000.0000                           from tbBargainMoney where BargainNum=tbBargain.BargainNum) as YiShouMoney,(select tbBargain.BARGAINAMOUNT - sum(iif(isnull(GetMoney),0,GetMoney))/10000.0000 from tbBargainMoney where BargainNum=tbBargain.BargainNum) as NotMoney,(select (sum(iif(isnull(GetMoney),0,GetMoney))/(10000*1.01))*100 from tbBargainMoney where BargainNum=tbBargain.BargainNum) as percentage  FROM ((tbBargain  left join tbProjectPlaceDic tbProjectPlaceDic on tbProjectPlaceDic.ProjectPlaceNum = tbBargain.ProjectPlaceNum)  left join tbBargainTypeDic  tbBargainTypeDic  on tbBargainTypeDic.BargainTypeNum   = tbBargain.BargainTypeNum)  WHERE (1=1) {0} order by tbBargain.PutonDate desc";
            }
            else if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSql = "SELECT tbBargain.BargainNum,tbBargain.PROJECTPLACENUM,tbBargain.Lister,tbBargain.DepartMan,tbBargain.DepartPhone,tbBargain.FileName,tbBargain.GetTax,tbBargain.BARGAINCODE, tbBargain.BARGAINNAME, tbBargain.ProjectName, tbBargain.BARGAINAMOUNT, tbBargain.PUTONDATE, tbBargain.REGDATE,tbBargain.KeHuID,tbBargain.OwnerName,tbBargain.OwnerMan,tbBargain.OwnerPhone,tbProjectPlaceDic.ProjectPlaceName,tbBargainTypeDic.BargainTypeName, (select sum(ifnull(GetMoney,0))/10000.0000                                 from tbBargainMoney where BargainNum=tbBargain.BargainNum) as YiShouMoney,(select tbBargain.BARGAINAMOUNT - sum(ifnull(GetMoney,0))/10000.0000       from tbBargainMoney where BargainNum=tbBargain.BargainNum) as NotMoney,(select (sum(ifnull(GetMoney,0))/(10000*1.01))*100 from tbBargainMoney where BargainNum=tbBargain.BargainNum) as percentage  FROM tbBargain tbBargain  left join tbProjectPlaceDic tbProjectPlaceDic on tbProjectPlaceDic.ProjectPlaceNum = tbBargain.ProjectPlaceNum  left join tbBargainTypeDic  tbBargainTypeDic  on tbBargainTypeDic.BargainTypeNum   = tbBargain.BargainTypeNum  WHERE (1=1) {0} order by tbBargain.PutonDate desc";
            }
            strSql = string.Format(strSql, strFilter);
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                dt = new DataTable();
                dBAdapter = m_UserInfo.CreateDataAdapter(cmd);
                dBAdapter.SelectCommand.CommandText = strSql;
                m_UserInfo.DataAdapterFill(dBAdapter, dt);

                //转化百分比成小数点后2位
                double dYiShouMoney = 0;
                double dAmount = 0;
                // The percentage from SQL is replaced for each row by received divided by contract
                // amount, times 100, rounded to two places. For example, a YiShouMoney of 25 and a
                // BARGAINAMOUNT of 80 give 31.25. A null or zero amount or received value gives 0.
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr["BARGAINAMOUNT"] == DBNull.Value || double.Parse(dr["BARGAINAMOUNT"].ToString()) == 0 || dr["YiShouMoney"] == DBNull.Value || double.Parse(dr["YiShouMoney"].ToString()) == 0)
                        dr["percentage"] = 0;
                    else
                    {
                        // Errors in this division and assignment set the row's percentage to 0. A
                        // value that fails to parse in the test above throws there instead, and
                        // the whole read returns null.
                        try
                        {
                            dYiShouMoney = double.Parse(dr["YiShouMoney"].ToString());
                            dAmount = double.Parse(dr["BARGAINAMOUNT"].ToString());
                            dYiShouMoney = dYiShouMoney * 100 / dAmount;
                            dYiShouMoney = Math.Round(dYiShouMoney,2);
                            dr["percentage"] = dYiShouMoney;
                        }
                        catch (Exception)
                        {
                            dr["percentage"] = 0;
                        }
                    }
                }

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
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                dt = null;
                m_UserInfo.CloseDbDataAdapter(dBAdapter);
                m_UserInfo.CloseConnection();
                dBAdapter = null;
            }
        }

        /// <summary>
        /// 读取合同到款详细信息
        /// </summary>
        public DataTable ReadBargainMoneyInfoDetailData(string strID, out string strErrMsg)
        {
            // Returns every payment row of one contract, highest payment number first.
            strErrMsg = "";
            DataTable dt = null;
            BelralinCommand cmd = null;
            BelralinDataAdapter dBAdapter = null;
            string strSql = "SELECT * from tbBargainMoney where BargainNum=@BargainNum order by BargainMoneyNum desc";

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strSql;
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainNum", strID, -1));
                dBAdapter = m_UserInfo.CreateDataAdapter(cmd);
                dt = new DataTable();
                m_UserInfo.DataAdapterFill(dBAdapter, dt);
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
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                dt = null;
                m_UserInfo.CloseDbDataAdapter(dBAdapter);
                m_UserInfo.CloseConnection();
                dBAdapter = null;
            }
        }

        /// <summary>
        /// 保存合同到款信息
        /// </summary>
        public bool SaveBargainMoneyInfo(DataRow dr, out string strErrMsg)
        {
            // Inserts or updates one payment row from dr, without a transaction. An empty or -1
            // BargainMoneyNum means a new payment, numbered as the table's maximum plus one; any
            // other value updates that payment.
            strErrMsg = "";
            BelralinCommand cmd = null;
            object obj = null;
            bool bIsAdd = false;
            string strSql1 = "insert into tbBargainMoney(BargainNum,GetorName,Sender,SendType,GetTime,GetMoney,BargainMoneyNum) values(@BargainNum,@GetorName,@Sender,@SendType,@GetTime,@GetMoney,@BargainMoneyNum)";        
            string strSql2 = "update tbBargainMoney set BargainNum=@BargainNum,GetorName=@GetorName,Sender=@Sender,SendType=@SendType,GetTime=@GetTime,GetMoney=@GetMoney where BargainMoneyNum=@BargainMoneyNum";

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                cmd = m_UserInfo.CreateCommand();

                cmd.CommandText = "select BargainAmount from tbBargain where BargainNum=@BargainNum";
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainNum", dr["BargainNum"], -1));
                obj = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                double dBargainAmount = 0;
                if (obj != null && obj != DBNull.Value)
                    dBargainAmount = double.Parse(obj.ToString());

                // For example, with a max(BargainMoneyNum) of 9 the new payment gets 10. The
                // number is written into dr, so the caller sees it after success.
                if (dr["BargainMoneyNum"].ToString() == "" || dr["BargainMoneyNum"].ToString() == "-1")
                {
                    bIsAdd = true;
                    cmd.CommandText = "select max(BargainMoneyNum) from tbBargainMoney";
                    obj = cmd.ExecuteScalar();
                    if (obj != null && obj != DBNull.Value && int.Parse(obj.ToString()) > 0)
                        dr["BargainMoneyNum"] = int.Parse(obj.ToString()) + 1;
                    else
                        dr["BargainMoneyNum"] = 1;
                    cmd.CommandText = strSql1;
                }
                else
                {
                    cmd.CommandText = strSql2;
                }
                // Both statements use these seven parameter names. GetTime is bound with type
                // argument 2 as a date, and the others with -1.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainNum", dr["BargainNum"], -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@GetorName", dr["GetorName"], -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@Sender", dr["Sender"], -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@SendType", dr["SendType"], -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@GetTime", dr["GetTime"], 2));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@GetMoney", dr["GetMoney"], -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainMoneyNum", dr["BargainMoneyNum"], -1));
                cmd.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                // A failed insert resets the number to DBNull, so dr is back in its new-row state.
                if (bIsAdd)
                    dr["BargainMoneyNum"] = DBNull.Value;
                return false;
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 批量保存合同到款信息
        /// </summary>
        public bool BatchSaveBargainMoneyInfo(DataTable dt, string strForeignKey, out string strErrMsg)
        {
            // Imports payments. Each row is tied to a contract found by BargainCode or, failing
            // that, by BargainName, and is inserted as a new tbBargainMoney row; existing payments
            // are never updated. Results go into each row's ErrMsg column, and strForeignKey is
            // not used.
            strErrMsg = "";

            // At least one of the contract code and name columns must exist, together with
            // GetMoney and GetorName.
            if (!dt.Columns.Contains("BargainCode") && !dt.Columns.Contains("BargainName"))
            {
                strErrMsg = "合同编号和合同名称字段两者必须存在一个";
                return false;
            }
            else if (!dt.Columns.Contains("GetMoney"))
            {
                strErrMsg = "到款金额字段不存在";
                return false;
            }
            else if (!dt.Columns.Contains("GetorName"))
            {
                strErrMsg = "经办人字段不存在";
                return false;
            }

            BelralinTransaction transaction = null;
            BelralinDataAdapter dBAdapter = null;
            BelralinCommand cmd = null;
            object obj = null;            
            string strFieldSql = "";
            string strValueSql = "";
            string strAddFieldSql = "";
            string strAddValueSql = "";
            DataTable dtSchema = null;
            string strInsertSql = "insert into tbBargainMoney({0}{2}) values({1}{3})";

            // If dt has no BargainNum column, the resolved contract number is added to the insert
            // as an extra column.
            if (!dt.Columns.Contains("BargainNum"))
            {
                strAddFieldSql += ",BargainNum";
                strAddValueSql += ",@BargainNum";
            }

            string strBargainNum = "";

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                DataColumn dc;

                cmd = m_UserInfo.CreateCommand();
                dBAdapter = m_UserInfo.CreateDataAdapter(cmd);
                // This class numbers payments from 1, so the negative key returns no rows, only
                // the column list.
                dBAdapter.SelectCommand.CommandText = "select * from tbBargainMoney where BargainMoneyNum<0";
                dtSchema = new DataTable();
                m_UserInfo.DataAdapterFill(dBAdapter, dtSchema);               
                // The insert columns are the tbBargainMoney columns that dt also has, in table
                // order. If none match, Substring(1) below throws and the import returns false.
                foreach (object o in dtSchema.Columns)
                {
                    dc = (DataColumn)o;
                    if (!dt.Columns.Contains(dc.ColumnName))
                        continue;
                    strFieldSql += "," + dc.ColumnName.ToUpper();
                    strValueSql += ",@" + dc.ColumnName.ToUpper();
                }
                strFieldSql = strFieldSql.Substring(1);
                strValueSql = strValueSql.Substring(1);             

                strInsertSql = string.Format(strInsertSql, strFieldSql, strValueSql, strAddFieldSql, strAddValueSql);

                foreach (DataRow dr in dt.Rows)
                {
                    // A column that exists but is blank in this row causes the row to be skipped.
                    // When the code column is absent, the name alone must identify the contract.
                    if (dt.Columns.Contains("BargainCode") && dr["BargainCode"].ToString().Trim() == "")
                    {
                        dr["ErrMsg"] = "合同编号不能为空！";
                        continue;
                    }

                    if (dt.Columns.Contains("BargainName") && dr["BargainName"].ToString().Trim() == "")
                    {
                        dr["ErrMsg"] = "合同名称不能为空！";
                        continue;
                    }

                    if (dr["GetMoney"].ToString().Trim() == "")
                    {
                        dr["ErrMsg"] = "到款金额不能为空！";
                        continue;
                    }
                    if (dr["GetorName"].ToString().Trim() == "")
                    {
                        dr["ErrMsg"] = "经办人不能为空！";
                        continue;
                    }

                    try
                    {
                        cmd.Parameters.Clear();
                        strBargainNum = "";
                        // The code takes precedence, and the name is looked up only when no
                        // contract matched by code. For example, a row with an unknown code and a
                        // known name still resolves through the name.
                        if (dt.Columns.Contains("BargainCode") && dr["BargainCode"].ToString().Trim() != "")
                        {//根据合同编号查询数据库中是否有该合同
                            cmd.CommandText = "select BargainNum from tbBargain where BargainCode=@BargainCode";
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainCode", dr["BargainCode"].ToString().Trim(), -1));
                            obj = cmd.ExecuteScalar();
                            cmd.Parameters.Clear();
                            if (obj != null && obj != DBNull.Value)
                                strBargainNum = obj.ToString();
                        }

                        if (strBargainNum == "" && dt.Columns.Contains("BargainName") && dr["BargainName"].ToString().Trim() != "")
                        {//根据合同名称查询数据库中是否有该合同
                            cmd.CommandText = "select BargainNum from tbBargain where BargainName=@BargainName";
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainName", dr["BargainName"].ToString().Trim(), -1));
                            obj = cmd.ExecuteScalar();
                            cmd.Parameters.Clear();
                            if (obj != null && obj != DBNull.Value)
                                strBargainNum = obj.ToString();
                        }

                        // An unresolved row gets a not-found message naming the code if one is
                        // given, else the name, and is skipped. The continue still runs the
                        // finally below, where transaction is still null.
                        if (strBargainNum == "")
                        {
                            if (dt.Columns.Contains("BargainCode") && dr["BargainCode"].ToString().Trim() != "")
                                dr["ErrMsg"] = string.Format("合同编号：{0} 在系统中不存在！", dr["BargainCode"].ToString().Trim());
                            else if (dt.Columns.Contains("BargainName") && dr["BargainName"].ToString().Trim() != "")
                                dr["ErrMsg"] = string.Format("合同名称：{0} 在系统中不存在！", dr["BargainName"].ToString().Trim());
                            continue;
                        }
			            
                        transaction = m_UserInfo.BeginTransaction();
                        cmd.Transaction = transaction;

                        // The payment number is the maximum plus one, read inside this row's
                        // transaction. It is stored in the row's BargainMoneyNum column, so dt
                        // needs that column, which then carries the number into the insert through
                        // the loop below.
                        cmd.CommandText = "select max(BargainMoneyNum) from tbBargainMoney";
                        obj = cmd.ExecuteScalar();
                        if (obj != null && obj != DBNull.Value && int.Parse(obj.ToString()) > 0)
                            dr["BargainMoneyNum"] = int.Parse(obj.ToString()) + 1;
                        else
                            dr["BargainMoneyNum"] = 1;
                        cmd.CommandText = strInsertSql;

                        foreach (object o in dtSchema.Columns)
                        {
                            dc = (DataColumn)o;
                            if (!dt.Columns.Contains(dc.ColumnName))
                                continue;
                            else if (string.Compare(dc.ColumnName, "BargainNum", true) == 0)
                            {
                                // The row's own BargainNum value is not used; the resolved
                                // contract number is bound instead.
                                if (strBargainNum != "")
                                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainNum", strBargainNum, -1));
                                else
                                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainNum", DBNull.Value, -1));
                            }
                            else if (dc.DataType == typeof(byte[]))
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 1));
                            else if (dc.DataType == typeof(DateTime))
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 2));
                            else
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], -1));
                        }
                        if (!dt.Columns.Contains("BargainNum"))
                        {
                            if (strBargainNum != "")
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainNum", strBargainNum, -1));
                            else
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainNum", DBNull.Value, -1));
                         }
                        // Each row commits on its own, so a failure later in the table does not
                        // undo rows already saved.
                        cmd.ExecuteNonQuery();
                        transaction.Commit();
                        dr["ErrMsg"] = "保存到数据库成功！";
                    }
                    catch (Exception ex)
                    {
                        if (transaction != null)
                            transaction.Rollback();
                        dr["ErrMsg"] = "保存失败！" + ex.Message;
                    }
                    finally
                    {
                        if (transaction != null)
                            transaction.Dispose();
                        transaction = null;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (dtSchema != null)
                    dtSchema.Dispose();
                if (transaction != null)
                    transaction.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                transaction = null;
                dtSchema = null;
                if (dBAdapter != null)
                    m_UserInfo.CloseDbDataAdapter(dBAdapter);
                m_UserInfo.CloseConnection();
                dBAdapter = null;
            }
        }

        /// <summary>
        /// 删除合同到款信息
        /// </summary>
        public bool DeleteBargainMoneyInfo(string strID, out string strErrMsg)
        {
            // Deletes one payment by its number, without a transaction. A number that matches
            // nothing still returns true.
            strErrMsg = "";
            BelralinCommand cmd = null;            
            string strSql1 = "delete tbBargainMoney where BargainMoneyNum=@BargainMoneyNum";

            if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                strSql1 = "delete from tbBargainMoney where BargainMoneyNum=@BargainMoneyNum";

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strSql1;
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainMoneyNum", strID, -1));
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {                
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 读取合同收费提醒详细信息
        /// </summary>
        public DataTable ReadBargainRemindInfoDetailData(string strID, out string strErrMsg)
        {
            // Returns one contract's fee reminders in ID order, with a frequencyname column added
            // for display.
            strErrMsg = "";
            DataTable dt = null;
            BelralinCommand cmd = null;
            BelralinDataAdapter dBAdapter = null;
            string strSql = "SELECT * from tbBargainRemind where BargainNum=@BargainNum order by ID asc";

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strSql;
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainNum", strID, -1));
                dBAdapter = m_UserInfo.CreateDataAdapter(cmd);
                dt = new DataTable();
                m_UserInfo.DataAdapterFill(dBAdapter, dt);
                dt.Columns.Add("frequencyname", typeof(string));
                foreach (DataRow dr in dt.Rows)
                {
                    // The frequency codes 1, 7 and 30 map to the daily, weekly and monthly labels;
                    // any other value leaves frequencyname null. BatchSaveBargainRemindInfo turns
                    // these labels back into the codes.
                    if (dr["frequency"].ToString() == "1")
                        dr["frequencyname"] = "每天提醒一次";
                    else if (dr["frequency"].ToString() == "7")
                        dr["frequencyname"] = "每周提醒一次";
                    else if (dr["frequency"].ToString() == "30")
                        dr["frequencyname"] = "每月提醒一次";
                }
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
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                dt = null;
                m_UserInfo.CloseDbDataAdapter(dBAdapter);
                m_UserInfo.CloseConnection();
                dBAdapter = null;
            }
        }

        /// <summary>
        /// 保存合同收费提醒信息
        /// </summary>
        public bool SaveBargainRemindInfo(DataRow dr, out string strErrMsg)
        {
            // Inserts or updates one fee reminder. An existing reminder that already has a
            // LastRemindDate is refused, so only reminders that have not yet fired can be changed.
            strErrMsg = "";
            BelralinTransaction transaction = null;
            BelralinCommand cmd = null;
            object obj = null;
            bool bIsAdd = false;
            string strSql1 = "insert into tbBargainRemind(BargainNum,AfterDate,Money,BeforeRemind,frequency,Mark,ID) values(@BargainNum,@AfterDate,@Money,@BeforeRemind,@frequency,@Mark,@ID)";        
            string strSql2 = "update tbBargainRemind set BargainNum=@BargainNum,AfterDate=@AfterDate,Money=@Money,BeforeRemind=@BeforeRemind,frequency=@frequency,Mark=@Mark where ID=@ID";

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                // The fired check runs only for an existing ID, before the transaction begins. An
                // ID with no row reads null here and goes on to the update, which then changes
                // nothing.
                if (dr["ID"].ToString() != "" && dr["ID"].ToString() != "-1")
                {
                    cmd.CommandText = "select LastRemindDate from tbBargainRemind where ID=@ID";
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ID", dr["ID"], -1));
                    obj = cmd.ExecuteScalar();
                    cmd.Parameters.Clear();
                    if (obj != null && obj != DBNull.Value)
                    {
                        strErrMsg = "当前合同收费提醒已经发生，不能再进行修改操作！";
                        return false;
                    }
                }

                transaction = m_UserInfo.BeginTransaction();
                cmd.Transaction = transaction;

                // New reminders take max(ID) plus one: 14 gives 15, and an empty table gives 1.
                // The ID is written into dr and reset to DBNull if the save fails.
                if (dr["ID"].ToString() == "" || dr["ID"].ToString() == "-1")
                {
                    bIsAdd = true;
                    cmd.CommandText = "select max(ID) from tbBargainRemind";
                    obj = cmd.ExecuteScalar();
                    if (obj != null && obj != DBNull.Value && int.Parse(obj.ToString()) > 0)
                        dr["ID"] = int.Parse(obj.ToString()) + 1;
                    else
                        dr["ID"] = 1;
                    cmd.CommandText = strSql1;
                }
                else
                {
                    cmd.CommandText = strSql2;
                }
                // The insert and the update share these parameter names, with @ID last to match
                // the update's WHERE clause.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainNum", dr["BargainNum"], -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@AfterDate", dr["AfterDate"], -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@Money", dr["Money"], -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@BeforeRemind", dr["BeforeRemind"], -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@frequency", dr["frequency"], -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@Mark", dr["Mark"], -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ID", dr["ID"], -1));
                cmd.ExecuteNonQuery();

                transaction.Commit();
                return true;
            }
            catch (Exception ex)
            {
                if (transaction != null)
                    transaction.Rollback();
                strErrMsg = ex.Message;
                if (bIsAdd)
                    dr["ID"] = DBNull.Value;
                return false;
            }
            finally
            {
                if (transaction != null)
                    transaction.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                transaction = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 批量保存合同收费提醒信息
        /// </summary>
        public bool BatchSaveBargainRemindInfo(DataTable dt, string strForeignKey, out string strErrMsg)
        {
            // Imports fee reminders for one contract. Each row is inserted under the contract
            // number passed in strForeignKey, whatever BargainNum the row holds, and its frequency
            // label is turned into a code. Results go into each row's ErrMsg column.
            strErrMsg = "";
            // Requires the AfterDay, Money, BeforeRemind and frequencyName columns. The frequency
            // code saved to the table is derived from the frequencyName label.
            if (!dt.Columns.Contains("AfterDay"))
            {
                strErrMsg = "合同签订后多少天字段不存在";
                return false;
            }
            else if (!dt.Columns.Contains("Money"))
            {
                strErrMsg = "收费金额字段不存在";
                return false;
            }
            else if (!dt.Columns.Contains("BeforeRemind"))
            {
                strErrMsg = "提前多少天开始提醒字段不存在";
                return false;
            }
            else if (!dt.Columns.Contains("frequencyName"))
            {
                strErrMsg = "提醒频率字段不存在";
                return false;
            }

            BelralinTransaction transaction = null;
            BelralinDataAdapter dBAdapter = null;
            BelralinCommand cmd = null;
            object obj = null;
            string strFieldSql = "";
            string strValueSql = "";
            string strAddFieldSql = "";
            string strAddValueSql = "";
            DataTable dtSchema = null;
            string strInsertSql = "insert into tbBargainRemind({0}{2}) values({1}{3})";
            string strFrqValue = "";

            // BargainNum and frequency are added to the insert when dt lacks them, since their
            // values come from strForeignKey and from the label.
            if (!dt.Columns.Contains("BargainNum"))
            {
                strAddFieldSql += ",BargainNum";
                strAddValueSql += ",@BargainNum";
            }

            if (!dt.Columns.Contains("frequency"))
            {
                strAddFieldSql += ",frequency";
                strAddValueSql += ",@frequency";
            }

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                DataColumn dc;

                cmd = m_UserInfo.CreateCommand();
                dBAdapter = m_UserInfo.CreateDataAdapter(cmd);
                // This class numbers reminders from 1, so the negative ID returns no rows, only
                // tbBargainRemind's columns.
                dBAdapter.SelectCommand.CommandText = "select * from tbBargainRemind where ID<0";
                dtSchema = new DataTable();
                m_UserInfo.DataAdapterFill(dBAdapter, dtSchema);
                // The insert columns are the tbBargainRemind columns that dt also has, in table
                // order. A dt column with no table column of the same name is not saved.
                foreach (object o in dtSchema.Columns)
                {
                    dc = (DataColumn)o;
                    if (!dt.Columns.Contains(dc.ColumnName))
                        continue;                     
                    strFieldSql += "," + dc.ColumnName.ToUpper();
                    strValueSql += ",@" + dc.ColumnName.ToUpper();
                }
                strFieldSql = strFieldSql.Substring(1);
                strValueSql = strValueSql.Substring(1);
                 
                strInsertSql = string.Format(strInsertSql, strFieldSql, strValueSql, strAddFieldSql, strAddValueSql);

                foreach (DataRow dr in dt.Rows)
                {
                    if (dr["AfterDay"].ToString().Trim() == "")
                    {
                        dr["ErrMsg"] = "合同签订后多少天不能为空！";
                        continue;
                    }

                    if (dr["Money"].ToString().Trim() == "")
                    {
                        dr["ErrMsg"] = "收费金额不能为空！";
                        continue;
                    }

                    if (dr["BeforeRemind"].ToString().Trim() == "")
                    {
                        dr["ErrMsg"] = "提前多少天开始提醒不能为空！";
                        continue;
                    }

                    if (dr["frequencyName"].ToString().Trim() == "")
                    {
                        dr["ErrMsg"] = "提醒频率不能为空！";
                        continue;
                    }
                    else
                    {
                        // The label is matched by character, tested in this order: 天 gives 1, 周
                        // gives 7, 月 gives 30. So 每周提醒一次 gives 7.
                        if (dr["frequencyName"].ToString().Trim().IndexOf("天") >= 0)
                            strFrqValue = "1";
                        else if (dr["frequencyName"].ToString().Trim().IndexOf("周") >= 0)
                            strFrqValue = "7";
                        else if (dr["frequencyName"].ToString().Trim().IndexOf("月") >= 0)
                            strFrqValue = "30";
                    }

                    try
                    {
                        cmd.Parameters.Clear();
                        transaction = m_UserInfo.BeginTransaction();
                        cmd.Transaction = transaction;

                        // The ID is the maximum plus one, read inside this row's transaction, and
                        // is stored in the row's ID column.
                        cmd.CommandText = "select max(ID) from tbBargainRemind";
                        obj = cmd.ExecuteScalar();
                        if (obj != null && obj != DBNull.Value && int.Parse(obj.ToString()) > 0)
                            dr["ID"] = int.Parse(obj.ToString()) + 1;
                        else
                            dr["ID"] = 1;
                        cmd.CommandText = strInsertSql;                        
                        
                        foreach (object o in dtSchema.Columns)
                        {
                            dc = (DataColumn)o;
                            if (!dt.Columns.Contains(dc.ColumnName))
                                continue;
                            else if (string.Compare(dc.ColumnName, "BargainNum", true) == 0)
                            {
                                // BargainNum always comes from strForeignKey and frequency from
                                // the label, even when dt has columns of those names.
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainNum", strForeignKey, -1));
                            }
                            else if (string.Compare(dc.ColumnName, "frequency", true) == 0)
                            {
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@frequency", strFrqValue, -1));
                            }
                            else if (dc.DataType == typeof(byte[]))
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 1));
                            else if (dc.DataType == typeof(DateTime))
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 2));
                            else
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], -1));
                        }
                        if (!dt.Columns.Contains("BargainNum"))
                        {
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainNum", strForeignKey, -1));
                        }
                        if (!dt.Columns.Contains("frequency"))
                        {
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@frequency", strFrqValue, -1));
                        }
                        cmd.ExecuteNonQuery();
                        // Each row commits on its own; a failed row is rolled back and noted in
                        // its ErrMsg column, and the loop moves on.
                        transaction.Commit();
                        dr["ErrMsg"] = "保存到数据库成功！";
                    }
                    catch (Exception ex)
                    {
                        if (transaction != null)
                            transaction.Rollback();
                        dr["ErrMsg"] = "保存失败！" + ex.Message;
                    }
                    finally
                    {
                        if (transaction != null)
                            transaction.Dispose();
                        transaction = null;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (dtSchema != null)
                    dtSchema.Dispose();
                if (transaction != null)
                    transaction.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                transaction = null;
                dtSchema = null;
                if (dBAdapter != null)
                    m_UserInfo.CloseDbDataAdapter(dBAdapter);
                m_UserInfo.CloseConnection();
                dBAdapter = null;
            }
        }

        /// <summary>
        /// 删除合同收费提醒信息
        /// </summary>
        public bool DeleteBargainRemindInfo(string strID, out string strErrMsg)
        {
            // Deletes one reminder unless it has already fired, that is, unless LastRemindDate is
            // set. The @ID parameter from the check is reused by the delete. An unknown ID passes
            // the check, deletes nothing and still returns true.
            strErrMsg = "";
            BelralinCommand cmd = null;
            string strSql1 = "delete tbBargainRemind where ID=@ID";

            if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                strSql1 = "delete from tbBargainRemind where ID=@ID";

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = "select LastRemindDate from tbBargainRemind where ID=@ID";
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ID", strID, -1));
                object objLastRemindDate = cmd.ExecuteScalar();
                if (objLastRemindDate != null && objLastRemindDate != DBNull.Value)
                {
                    strErrMsg = "当前合同收费提醒已经发生过，不能被删除！";
                    return false;
                }

                cmd.CommandText = strSql1;
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 读取合同到款信息（用于打印）
        /// </summary>
        public DataTable ReadBargainMoneyInfoForPrintDataTable(out string strErrMsg)
        {
            // Builds the payment summary for printing: contracts with money received, amount
            // outstanding and percentage, limited by department when the current user manages
            // sub-departments. Unlike ReadBargainMoneyInfoDataTable, it takes no filter from the
            // caller and computes NotMoney and the percentage in C#.
            strErrMsg = "";
            BelralinCommand cmd = null;
            BelralinDataAdapter dBAdapter = null;
            DataTable dt = null;
            // The three forms differ only in the null-to-zero function for SQL Server, SQLite and
            // Access. With a single join, the Access form needs no parentheses.
            string strSql = @"SELECT tbBargain.BargainNum,tbBargain.BARGAINCODE, tbBargain.BARGAINNAME,tbBargain.BARGAINAMOUNT,tbBargain.PUTONDATE,tbBargainTypeDic.BargainTypeName,(select sum(isnull(GetMoney,0))/10000.0000                                 from tbBargainMoney where BargainNum=tbBargain.BargainNum) as YiShouMoney  FROM tbBargain tbBargain  left join tbBargainTypeDic  tbBargainTypeDic  on tbBargainTypeDic.BargainTypeNum   = tbBargain.BargainTypeNum  where (1=1) {0}  order by PUTONDATE desc";
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSql = @"SELECT tbBargain.BargainNum,tbBargain.BARGAINCODE, tbBargain.BARGAINNAME,tbBargain.BARGAINAMOUNT,tbBargain.PUTONDATE,tbBargainTypeDic.BargainTypeName,(select sum(ifnull(GetMoney,0))/10000.0000                                 from tbBargainMoney where BargainNum=tbBargain.BargainNum) as YiShouMoney  FROM tbBargain tbBargain  left join tbBargainTypeDic  tbBargainTypeDic  on tbBargainTypeDic.BargainTypeNum   = tbBargain.BargainTypeNum  where (1=1) {0}  order by PUTONDATE desc";
            }
            else if (m_UserInfo.DataType == DatabaseType.Access)
            {
                strSql = @"SELECT tbBargain.BargainNum,tbBargain.BARGAINCODE, tbBargain.BARGAINNAME,tbBargain.BARGAINAMOUNT,tbBargain.PUTONDATE,tbBargainTypeDic.BargainTypeName,(select sum(iif(isnull(GetMoney),0,GetMoney))/10000.0000                                 from tbBargainMoney where BargainNum=tbBargain.BargainNum) as YiShouMoney  FROM tbBargain tbBargain  left join tbBargainTypeDic  tbBargainTypeDic  on tbBargainTypeDic.BargainTypeNum   = tbBargain.BargainTypeNum  where (1=1) {0}  order by PUTONDATE desc";
            }

            //只看本部门的，还要考虑是否有下级部门
            string chilDeptStr = @" and tbBargain.UserNum in(select UserNum from tbUserInfo where DepartNum in(select DepartNum from tbDepart where TopDepartNum={0}))";
            string strFilter = "";
            // The filter applies only when IsChildDeptManage is set, DepartType is not "1", and
            // OwnerDeptID is neither empty nor -1. It then keeps contracts whose UserNum belongs
            // to a user in a department whose TopDepartNum is OwnerDeptID. Otherwise {0} becomes
            // an empty string and every contract is listed.
            if (m_UserInfo.IsChildDeptManage && m_UserInfo.DepartType != "1" && m_UserInfo.OwnerDeptID != "" && m_UserInfo.OwnerDeptID != "-1")
                strFilter = string.Format(chilDeptStr, m_UserInfo.OwnerDeptID);
            strSql = string.Format(strSql, strFilter);

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strSql;
                dt = new DataTable();
                dBAdapter = m_UserInfo.CreateDataAdapter(cmd);
                m_UserInfo.DataAdapterFill(dBAdapter, dt);

                // NotMoney and percentage are added here as double columns, since this query
                // returns neither.
                dt.Columns.Add("NotMoney", typeof(double));
                dt.Columns.Add("percentage", typeof(double));
                double dPercentage = 0;

                foreach (DataRow dr in dt.Rows)
                {
                    // Nulls are replaced by 0 in the returned row before the arithmetic. For
                    // example, an amount of 100 and a received value of 40 give NotMoney 60 and
                    // percentage 40. An amount of 0 gives percentage 0, and NotMoney becomes the
                    // negative of the received value.
                    if (dr["BARGAINAMOUNT"] == DBNull.Value)
                        dr["BARGAINAMOUNT"] = 0;
                    if (dr["YiShouMoney"] == DBNull.Value)
                        dr["YiShouMoney"] = 0;
                    dr["NotMoney"] = double.Parse(dr["BARGAINAMOUNT"].ToString()) - double.Parse(dr["YiShouMoney"].ToString());

                    if (double.Parse(dr["BARGAINAMOUNT"].ToString()) == 0)
                        dr["percentage"] =0;
                    else
                    {
                        dPercentage = double.Parse(dr["YiShouMoney"].ToString()) * 100 / double.Parse(dr["BARGAINAMOUNT"].ToString());
                        dPercentage = Math.Round(dPercentage, 2);
                        dr["percentage"] = dPercentage;
                    }
                }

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
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                dt = null;
                m_UserInfo.CloseDbDataAdapter(dBAdapter);
                m_UserInfo.CloseConnection();
                dBAdapter = null;
            }
        }
    }
}
