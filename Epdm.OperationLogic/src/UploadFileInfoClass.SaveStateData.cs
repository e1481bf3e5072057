/*
 * Writes statistical-report data held in a DataSet back to the database and reads user and
 * department data for export, all through the m_UserInfo connection helper. SaveNewStateData runs
 * on a command the caller supplies. For each table it builds INSERT and UPDATE text from the
 * DataTable's own column list and picks the statement from each row's RowState. SaveStateData
 * opens its own connection and transaction, updates every existing row by its key, and resets the
 * send fields of the matching tbupfile record before committing. ExportCorpUserDetailDataSet fills
 * one DataSet with two result sets: users engaged as of a date, and the department list.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Epdm.OperationLogic
{
    public partial class UploadFileInfoClass
    {

        #region 保存状态上报
        /// <summary>
        /// 保存上报文件状态表
        /// </summary>
        /// <param name="ds">要保存上报文件状态的数据集。数据集包含所有程序自动生成的上报文件状态表</param>
        public void SaveNewStateData(BelralinCommand comm, DataSet ds, int iUpFileType)
        {
            // Opens no connection or transaction of its own, so comm must already be usable and
            // any exception goes straight to the caller. The three strings are rebuilt for each
            // table from that table's columns, so the DataSet's schema decides which database
            // columns are written. AcceptChanges is never called here, so every row keeps its
            // RowState after the method returns.
            string strInsertColumn = "";
            string strInsertValue = "";
            string strUpdateValue = "";
            // Holds the scalar returned by each max(RecNum) query.
            Object oTemp = null;
            // Set from every tbSRBasicInfo row in turn, so after that loop it holds the ReportNum
            // of the last row, or stays empty if the table has no rows; the tbSRUnderCorpInfo
            // delete further down keys on it.
            string strReportNum="";

            // tbStatReport is the only table checked for presence. The others are read by name
            // directly, and DataTableCollection returns null for an unknown name, so a missing one
            // fails at its Columns or Rows access.
            if (ds.Tables.Contains("tbStatReport"))
            {//本统计月份的信息统计表
                foreach (DataRow row in ds.Tables["tbStatReport"].Rows)
                {
                    // Only Added and Modified rows are written; Unchanged and Deleted rows are
                    // skipped, so nothing is removed from tbStatReport here.
                    if (row.RowState == DataRowState.Added)
                    {
                        // Cleared first because comm may still hold parameters from whatever last
                        // ran on it.
                        comm.Parameters.Clear();
                        comm.CommandText = "insert into tbStatReport(ReportNum,StatDate) values(@ReportNum,@StatDate)";
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@ReportNum", row["ReportNum"], -1));
                        // StatDate is cast to DateTime and sent as yyyy-MM-dd text; a DBNull value
                        // would fail the cast.
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@StatDate", ((DateTime)row["StatDate"]).ToString("yyyy-MM-dd"), -1));
                        comm.ExecuteNonQuery();
                    }
                    else if (row.RowState == DataRowState.Modified)
                    {
                        comm.Parameters.Clear();
                        // The row is located by its current ReportNum value, and only StatDate is
                        // changed.
                        comm.CommandText = "update tbStatReport set StatDate=@StatDate where ReportNum=@ReportNum";
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@StatDate", ((DateTime)row["StatDate"]).ToString("yyyy-MM-dd"), -1));
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@ReportNum", row["ReportNum"], -1));
                        comm.ExecuteNonQuery();
                    }
                }
            }

            //统计表基本信息
            foreach (DataColumn column in ds.Tables["tbSRBasicInfo"].Columns)
            {
                // For columns RecNum, ReportNum, Name the loop yields ",RecNum,ReportNum,Name",
                // ",@RecNum,@ReportNum,@Name" and ",ReportNum=@ReportNum,Name=@Name". The
                // Substring(1) calls below drop the leading comma. RecNum is matched
                // case-insensitively and is kept out of the SET list only.
                strInsertColumn += "," + column.ColumnName;
                strInsertValue += ",@" + column.ColumnName;
                if (string.Compare(column.ColumnName, "RecNum", true) == 0)
                {
                }
                else
                    strUpdateValue += string.Format(",{0}=@{0}", column.ColumnName);
            }

            // Each guard covers a table with no columns, where Substring(1) on an empty string
            // would throw.
            if (strInsertColumn != "")
                strInsertColumn = strInsertColumn.Substring(1);
            if (strInsertValue != "")
                strInsertValue = strInsertValue.Substring(1);
            if (strUpdateValue != "")
                strUpdateValue = strUpdateValue.Substring(1);

            foreach (DataRow row in ds.Tables["tbSRBasicInfo"].Rows)
            {
                // Read before the RowState test, so Unchanged rows also move strReportNum forward.
                strReportNum = row["ReportNum"].ToString();
                // Cleared for every row because each statement reuses the same command object.
                comm.Parameters.Clear();
                if (row.RowState == DataRowState.Added)
                {                   
                        comm.CommandText = string.Format("insert into tbSRBasicInfo({0}) values({1})", strInsertColumn, strInsertValue);
                }
                else if (row.RowState == DataRowState.Modified)
                {                    
                        // Rows are matched on ReportNum. The SET list still contains
                        // ReportNum=@ReportNum, which the parameter appended after the column loop
                        // fills with that same value.
                        comm.CommandText = string.Format("update tbSRBasicInfo    set {0} where ReportNum=@ReportNum", strUpdateValue);
                }
                // A row in any other state leaves the command text as set for an earlier row, but
                // this test keeps such a row from being executed.
                if (row.RowState == DataRowState.Added || row.RowState == DataRowState.Modified)
                {
                    foreach (DataColumn column in ds.Tables["tbSRBasicInfo"].Columns)
                    {
                        // For Modified rows ReportNum is skipped here and added once after the
                        // loop, so it is not bound twice. For Added rows it is bound in column
                        // order like any other column.
                        if (row.RowState == DataRowState.Modified && string.Compare(column.ColumnName, "ReportNum", true) == 0)
                        {
                        }
                        else
                        {
                            // DateTime columns go as BelralinDbType.DateTime and every other column
                            // type as VarChar. Numeric values therefore reach the database as
                            // strings.
                            if (column.DataType == typeof(DateTime))
                                comm.Parameters.Add(m_UserInfo.CreateParamter("@" + column.ColumnName, row[column.ColumnName], 2));
                            else
                                comm.Parameters.Add(m_UserInfo.CreateParamter("@" + column.ColumnName, row[column.ColumnName], -1));
                        }
                    }
                    if (row.RowState == DataRowState.Modified)
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@ReportNum", row["ReportNum"], -1));
                    comm.ExecuteNonQuery();
                }
            }

            // When iUpFileType is 6, only tbSRChongQingMonth is written after the basic info. Any
            // other value writes tbSRPeople, tbSROperation, tbSRFinance and tbSRUnderCorpInfo
            // instead, so the DataSet must carry the tables of whichever branch is taken.
            if (iUpFileType == 6)
            {

                // Reset so the tbSRBasicInfo column lists do not carry over into this table's
                // statements.
                strInsertColumn = "";
                strInsertValue = "";
                strUpdateValue = "";
                //统计表_重庆_月报
                foreach (DataColumn column in ds.Tables["tbSRChongQingMonth"].Columns)
                {
                    strInsertColumn += "," + column.ColumnName;
                    strInsertValue += ",@" + column.ColumnName;
                    if (string.Compare(column.ColumnName, "RecNum", true) == 0)
                    {
                    }
                    else
                        strUpdateValue += string.Format(",{0}=@{0}", column.ColumnName);
                }

                if (strInsertColumn != "")
                    strInsertColumn = strInsertColumn.Substring(1);
                if (strInsertValue != "")
                    strInsertValue = strInsertValue.Substring(1);
                if (strUpdateValue != "")
                    strUpdateValue = strUpdateValue.Substring(1);

                foreach (DataRow row in ds.Tables["tbSRChongQingMonth"].Rows)
                {
                    comm.Parameters.Clear();
                    if (row.RowState == DataRowState.Added)
                    {
                        // New rows get RecNum one past the largest value in the table: a maximum
                        // of 7 gives 8, and DBNull, null or a maximum of 0 or less gives 1. The
                        // number is written into the DataRow itself, so the column loop below
                        // binds it and the caller's DataSet keeps it. The query runs on comm, so
                        // it counts rows inserted earlier through that command, including earlier
                        // rows of this loop.
                        comm.CommandText = "select max(RecNum) from tbSRChongQingMonth";
                        oTemp = comm.ExecuteScalar();
                        if (oTemp != null && oTemp != DBNull.Value && int.Parse(oTemp.ToString()) > 0)
                            row["RecNum"] = int.Parse(oTemp.ToString()) + 1;
                        else
                            row["RecNum"] = 1;

                        // The insert text is set only after the scalar query has finished with the
                        // command.
                        comm.CommandText = string.Format("insert into tbSRChongQingMonth({0}) values({1})", strInsertColumn, strInsertValue);
                    }
                    else if (row.RowState == DataRowState.Modified)
                    {
                        // Existing rows are matched on RecNum, which is left out of the SET list
                        // and bound after the column loop.
                        comm.CommandText = string.Format("update tbSRChongQingMonth    set {0} where RecNum=@RecNum", strUpdateValue);
                    }
                    if (row.RowState == DataRowState.Added || row.RowState == DataRowState.Modified)
                    {
                        foreach (DataColumn column in ds.Tables["tbSRChongQingMonth"].Columns)
                        {
                            // Skipping RecNum for Modified rows keeps it from being bound both
                            // here and after the loop.
                            if (row.RowState == DataRowState.Modified && string.Compare(column.ColumnName, "RecNum", true) == 0)
                            {
                            }
                            else
                            {
                                if (column.DataType == typeof(DateTime))
                                    comm.Parameters.Add(m_UserInfo.CreateParamter("@" + column.ColumnName, row[column.ColumnName], 2));
                                else
                                    comm.Parameters.Add(m_UserInfo.CreateParamter("@" + column.ColumnName, row[column.ColumnName], -1));
                            }
                        }
                        // Appended last so RecNum reaches the WHERE clause while staying out of
                        // the SET list.
                        if (row.RowState == DataRowState.Modified)
                            comm.Parameters.Add(m_UserInfo.CreateParamter("@RecNum", row["RecNum"], -1));
                        comm.ExecuteNonQuery();
                    }
                }
            }
            else 
            {

                // Reset so the tbSRBasicInfo column lists do not leak into the tbSRPeople
                // statements.
                strInsertColumn = "";
                strInsertValue = "";
                strUpdateValue = "";
                #region 统计表人员信息明细表
                //统计表人员信息明细表
                foreach (DataColumn column in ds.Tables["tbSRPeople"].Columns)
                {
                    strInsertColumn += "," + column.ColumnName;
                    strInsertValue += ",@" + column.ColumnName;
                    if (string.Compare(column.ColumnName, "RecNum", true) == 0)
                    {
                    }
                    else
                        strUpdateValue += string.Format(",{0}=@{0}", column.ColumnName);
                }

                if (strInsertColumn != "")
                    strInsertColumn = strInsertColumn.Substring(1);
                if (strInsertValue != "")
                    strInsertValue = strInsertValue.Substring(1);
                if (strUpdateValue != "")
                    strUpdateValue = strUpdateValue.Substring(1);

                foreach (DataRow row in ds.Tables["tbSRPeople"].Rows)
                {
                    comm.Parameters.Clear();
                    if (row.RowState == DataRowState.Added)
                    {
                        // Numbering works as for tbSRChongQingMonth: the largest RecNum plus one,
                        // or 1 when the table gives no positive maximum. Each table counts its own
                        // numbers separately.
                        comm.CommandText = "select max(RecNum) from tbSRPeople";
                        oTemp = comm.ExecuteScalar();
                        if (oTemp != null && oTemp != DBNull.Value && int.Parse(oTemp.ToString()) > 0)
                            row["RecNum"] = int.Parse(oTemp.ToString()) + 1;
                        else
                            row["RecNum"] = 1;

                        comm.CommandText = string.Format("insert into tbSRPeople({0}) values({1})", strInsertColumn, strInsertValue);
                    }
                    else if (row.RowState == DataRowState.Modified)
                    {
                        comm.CommandText = string.Format("update tbSRPeople    set {0} where RecNum=@RecNum", strUpdateValue);
                    }
                    if (row.RowState == DataRowState.Added || row.RowState == DataRowState.Modified)
                    {
                        foreach (DataColumn column in ds.Tables["tbSRPeople"].Columns)
                        {
                            if (row.RowState == DataRowState.Modified && string.Compare(column.ColumnName, "RecNum", true) == 0)
                            {
                            }
                            else
                            {
                                if (column.DataType == typeof(DateTime))
                                    comm.Parameters.Add(m_UserInfo.CreateParamter("@" + column.ColumnName, row[column.ColumnName], 2));
                                else
                                    comm.Parameters.Add(m_UserInfo.CreateParamter("@" + column.ColumnName, row[column.ColumnName], -1));
                            }
                        }
                        if (row.RowState == DataRowState.Modified)
                            comm.Parameters.Add(m_UserInfo.CreateParamter("@RecNum", row["RecNum"], -1));
                        comm.ExecuteNonQuery();
                    }
                }
                #endregion

                // Each detail table repeats the same build-then-write pattern with its own column
                // list; only the table name differs.
                strInsertColumn = "";
                strInsertValue = "";
                strUpdateValue = "";
                #region 统计表生产经营活动信息表
                //统计表生产经营活动信息表
                foreach (DataColumn column in ds.Tables["tbSROperation"].Columns)
                {
                    strInsertColumn += "," + column.ColumnName;
                    strInsertValue += ",@" + column.ColumnName;
                    if (string.Compare(column.ColumnName, "RecNum", true) == 0)
                    {
                    }
                    else
                        strUpdateValue += string.Format(",{0}=@{0}", column.ColumnName);
                }
                if (strInsertColumn != "")
                    strInsertColumn = strInsertColumn.Substring(1);
                if (strInsertValue != "")
                    strInsertValue = strInsertValue.Substring(1);
                if (strUpdateValue != "")
                    strUpdateValue = strUpdateValue.Substring(1);
                foreach (DataRow row in ds.Tables["tbSROperation"].Rows)
                {
                    comm.Parameters.Clear();
                    if (row.RowState == DataRowState.Added)
                    {
                        // Same numbering rule, read from tbSROperation's own maximum.
                        comm.CommandText = "select max(RecNum) from tbSROperation";
                        oTemp = comm.ExecuteScalar();
                        if (oTemp != null && oTemp != DBNull.Value && int.Parse(oTemp.ToString()) > 0)
                            row["RecNum"] = int.Parse(oTemp.ToString()) + 1;
                        else
                            row["RecNum"] = 1;

                        comm.CommandText = string.Format("insert into tbSROperation({0}) values({1})", strInsertColumn, strInsertValue);
                    }
                    else if (row.RowState == DataRowState.Modified)
                    {
                        comm.CommandText = string.Format("update tbSROperation    set {0} where RecNum=@RecNum", strUpdateValue);
                    }
                    if (row.RowState == DataRowState.Added || row.RowState == DataRowState.Modified)
                    {
                        foreach (DataColumn column in ds.Tables["tbSROperation"].Columns)
                        {
                            if (row.RowState == DataRowState.Modified && string.Compare(column.ColumnName, "RecNum", true) == 0)
                            {
                            }
                            else
                            {
                                if (column.DataType == typeof(DateTime))
                                    comm.Parameters.Add(m_UserInfo.CreateParamter("@" + column.ColumnName, row[column.ColumnName], 2));
                                else
                                    comm.Parameters.Add(m_UserInfo.CreateParamter("@" + column.ColumnName, row[column.ColumnName], -1));
                            }
                        }
                        if (row.RowState == DataRowState.Modified)
                            comm.Parameters.Add(m_UserInfo.CreateParamter("@RecNum", row["RecNum"], -1));
                        comm.ExecuteNonQuery();
                    }
                }
                #endregion

                strInsertColumn = "";
                strInsertValue = "";
                strUpdateValue = "";
                #region 统计表财务状况表
                // tbSRFinance follows the same pattern as the two tables above, with RecNum
                // numbered from its own maximum.
                foreach (DataColumn column in ds.Tables["tbSRFinance"].Columns)
                {
                    strInsertColumn += "," + column.ColumnName;
                    strInsertValue += ",@" + column.ColumnName;
                    if (string.Compare(column.ColumnName, "RecNum", true) == 0)
                    {
                    }
                    else
                        strUpdateValue += string.Format(",{0}=@{0}", column.ColumnName);
                }
                if (strInsertColumn != "")
                    strInsertColumn = strInsertColumn.Substring(1);
                if (strInsertValue != "")
                    strInsertValue = strInsertValue.Substring(1);
                if (strUpdateValue != "")
                    strUpdateValue = strUpdateValue.Substring(1);

                foreach (DataRow row in ds.Tables["tbSRFinance"].Rows)
                {
                    comm.Parameters.Clear();
                    if (row.RowState == DataRowState.Added)
                    {
                        comm.CommandText = "select max(RecNum) from tbSRFinance";
                        oTemp = comm.ExecuteScalar();
                        if (oTemp != null && oTemp != DBNull.Value && int.Parse(oTemp.ToString()) > 0)
                            row["RecNum"] = int.Parse(oTemp.ToString()) + 1;
                        else
                            row["RecNum"] = 1;

                        comm.CommandText = string.Format("insert into tbSRFinance({0}) values({1})", strInsertColumn, strInsertValue);
                    }
                    else if (row.RowState == DataRowState.Modified)
                    {
                        comm.CommandText = string.Format("update tbSRFinance    set {0} where RecNum=@RecNum", strUpdateValue);
                    }
                    if (row.RowState == DataRowState.Added || row.RowState == DataRowState.Modified)
                    {
                        foreach (DataColumn column in ds.Tables["tbSRFinance"].Columns)
                        {
                            if (row.RowState == DataRowState.Modified && string.Compare(column.ColumnName, "RecNum", true) == 0)
                            {
                            }
                            else
                            {
                                if (column.DataType == typeof(DateTime))
                                    comm.Parameters.Add(m_UserInfo.CreateParamter("@" + column.ColumnName, row[column.ColumnName], 2));
                                else
                                    comm.Parameters.Add(m_UserInfo.CreateParamter("@" + column.ColumnName, row[column.ColumnName], -1));
                            }
                        }
                        if (row.RowState == DataRowState.Modified)
                            comm.Parameters.Add(m_UserInfo.CreateParamter("@RecNum", row["RecNum"], -1));
                        comm.ExecuteNonQuery();
                    }
                }
                #endregion            

                // Every subsidiary-unit row for the report is removed first, and then all rows in
                // the DataTable except deleted ones are inserted again. The table is therefore
                // fully replaced for that ReportNum rather than merged.
                comm.Parameters.Clear();
                comm.CommandText = "Delete from tbSRUnderCorpInfo where ReportNum=@ReportNum";
                // Bound to strReportNum, the ReportNum of the last tbSRBasicInfo row read earlier.
                comm.Parameters.Add(m_UserInfo.CreateParamter("@ReportNum", strReportNum, -1));
                comm.ExecuteNonQuery();
                #region 规模以上企业单位明细表
                //规模以上企业单位明细表
                strInsertColumn = "";
                strInsertValue = "";
                strUpdateValue = "";
                // Every surviving row is inserted with the RecNum and other values it already
                // holds; no new RecNum is computed for this table.
                foreach (DataColumn column in ds.Tables["tbSRUnderCorpInfo"].Columns)
                {
                    strInsertColumn += "," + column.ColumnName;
                    strInsertValue += ",@" + column.ColumnName;
                    if (string.Compare(column.ColumnName, "RecNum", true) == 0)
                    {
                    }
                    else
                        strUpdateValue += string.Format(",{0}=@{0}", column.ColumnName);
                }
                if (strInsertColumn != "")
                    strInsertColumn = strInsertColumn.Substring(1);
                if (strInsertValue != "")
                    strInsertValue = strInsertValue.Substring(1);
                if (strUpdateValue != "")
                    strUpdateValue = strUpdateValue.Substring(1);

                foreach (DataRow row in ds.Tables["tbSRUnderCorpInfo"].Rows)
                {
                    // Deleted rows must be skipped before any value is read, because indexing a
                    // Deleted DataRow's current version throws. Rows in every other state,
                    // Unchanged included, are inserted.
                    if (row.RowState == DataRowState.Deleted)
                        continue;
                    comm.Parameters.Clear();

                    // The text is the same for every row; only the bound parameter values differ.
                    comm.CommandText = string.Format("insert into tbSRUnderCorpInfo({0}) values({1})", strInsertColumn, strInsertValue);

                    foreach (DataColumn column in ds.Tables["tbSRUnderCorpInfo"].Columns)
                    {
                        if (column.DataType == typeof(DateTime))
                            comm.Parameters.Add(m_UserInfo.CreateParamter("@" + column.ColumnName, row[column.ColumnName], 2));
                        else
                            comm.Parameters.Add(m_UserInfo.CreateParamter("@" + column.ColumnName, row[column.ColumnName], -1));
                    }

                    comm.ExecuteNonQuery();
                }
                #endregion
            }
        }
        /// <summary>
        /// 保存上报文件状态表
        /// </summary>
        /// <param name="ds">要保存上报文件状态的数据集。数据集包含所有程序自动生成的上报文件状态表</param>
        public bool SaveStateData(DataSet ds, out string strErrMsg)
        {
            // Unlike SaveNewStateData, this method owns the connection, command and transaction.
            // Once inside the try block it reports failure through the return value and strErrMsg
            // rather than by throwing. It issues only updates keyed on existing keys, so the rows
            // must already exist in the database.
            strErrMsg = "";
            BelralinTransaction myTrans = null;
            BelralinCommand comm = null;

            // Reused as the SET-list builder for each of the four detail tables.
            string strRecinfo = "";
            //统计表基本信息
            string sSRBasicInfoSql = "update tbSRBasicInfo set Lister=@Lister,Telephone=@Telephone,ReportDate=@ReportDate,CorporateDirector=@CorporateDirector,PreparerPhone=@PreparerPhone,CompanyMainBusiness=@CompanyMainBusiness where ReportNum=@ReportNum";
            string sSRPeopleSql = "update tbSRPeople    set {0} where RecNum=@RecNum";
            string sSROpearationSql = "update tbSROperation set {0} where RecNum=@RecNum";
            string sSRFinanceSql = "update tbSRFinance   set {0} where RecNum=@RecNum";
            string sSRChongQingMonth = "update tbSRChongQingMonth   set {0} where RecNum=@RecNum";
            // Clears the send time and send type of the tbupfile record whose upfilenum equals the
            // report number; it runs last inside the same transaction.
            string sUpdateSendSuccessTimeSql = "update tbupfile   set  sendSuccessTime =null ,SendType=null where upfilenum=@ReportNum";

            //统计表人员信息明细表
            foreach (DataColumn column in ds.Tables["tbSRPeople"].Columns)
            {
                if (string.Compare(column.ColumnName, "RecNum", true) == 0)
                { }
                else
                    strRecinfo += string.Format(",{0}=@{0}", column.ColumnName);
            }
            if (strRecinfo != "")
                strRecinfo = strRecinfo.Substring(1);
            // Fills the {0} placeholder with the list; for example, columns RecNum, Name, Age give
            // "update tbSRPeople    set Name=@Name,Age=@Age where RecNum=@RecNum".
            sSRPeopleSql = string.Format(sSRPeopleSql, strRecinfo);
            //统计表生产经营活动信息表

            strRecinfo = "";
            foreach (DataColumn column in ds.Tables["tbSROperation"].Columns)
            {
                if (string.Compare(column.ColumnName, "RecNum", true) == 0)
                { }
                else
                    strRecinfo += string.Format(",{0}=@{0}", column.ColumnName);
            }
            if (strRecinfo != "")
                strRecinfo = strRecinfo.Substring(1);
            sSROpearationSql = string.Format(sSROpearationSql, strRecinfo);

            strRecinfo = "";
            foreach (DataColumn column in ds.Tables["tbSRFinance"].Columns)
            {
                if (string.Compare(column.ColumnName, "RecNum", true) == 0)
                { }
                else
                    strRecinfo += string.Format(",{0}=@{0}", column.ColumnName);
            }
            if (strRecinfo != "")
                strRecinfo = strRecinfo.Substring(1);
            sSRFinanceSql = string.Format(sSRFinanceSql, strRecinfo);

            strRecinfo = "";
            foreach (DataColumn column in ds.Tables["tbSRChongQingMonth"].Columns)
            {
                if (string.Compare(column.ColumnName, "RecNum", true) == 0)
                { }
                else
                    strRecinfo += string.Format(",{0}=@{0}", column.ColumnName);
            }
            if (strRecinfo != "")
                strRecinfo = strRecinfo.Substring(1);
            sSRChongQingMonth = string.Format(sSRChongQingMonth, strRecinfo);

            // A failed connection returns false with the helper's message, before any command or
            // transaction exists.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                comm = m_UserInfo.CreateCommand();
                myTrans = m_UserInfo.BeginTransaction();
                // Every statement below runs on this one command and transaction, so all the
                // updates and the tbupfile reset are committed together or not at all.
                comm.Transaction = myTrans;

                //统计表基本信息           
                comm.CommandText = sSRBasicInfoSql;
                // Rows[0] throws if tbSRBasicInfo is empty; since that happens inside the try, it
                // rolls back and returns false. ReportDate is the only value here bound with 2,
                // matching how DateTime columns are bound elsewhere.
                comm.Parameters.Add(m_UserInfo.CreateParamter("@CorporateDirector", ds.Tables["tbSRBasicInfo"].Rows[0]["CorporateDirector"], -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@Lister", ds.Tables["tbSRBasicInfo"].Rows[0]["Lister"], -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@Telephone", ds.Tables["tbSRBasicInfo"].Rows[0]["Telephone"], -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@PreparerPhone", ds.Tables["tbSRBasicInfo"].Rows[0]["PreparerPhone"], -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@ReportDate", ds.Tables["tbSRBasicInfo"].Rows[0]["ReportDate"], 2));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@CompanyMainBusiness", ds.Tables["tbSRBasicInfo"].Rows[0]["CompanyMainBusiness"], -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@ReportNum", ds.Tables["tbSRBasicInfo"].Rows[0]["ReportNum"], -1));
                comm.ExecuteNonQuery();
                //统计表人员信息明细表
                for (int i = 0; i < ds.Tables["tbSRPeople"].Rows.Count; i++)
                {
                    comm.Parameters.Clear();

                    comm.CommandText = sSRPeopleSql;

                    foreach (DataColumn column in ds.Tables["tbSRPeople"].Columns)
                    {
                        if (string.Compare(column.ColumnName, "RecNum", true) == 0)
                        {
                        }
                        else if (column.DataType == typeof(DateTime))
                            comm.Parameters.Add(m_UserInfo.CreateParamter("@" + column.ColumnName, ds.Tables["tbSRPeople"].Rows[i][column.ColumnName], 2));
                        else
                            comm.Parameters.Add(m_UserInfo.CreateParamter("@" + column.ColumnName, ds.Tables["tbSRPeople"].Rows[i][column.ColumnName], -1));
                    }
                    // RecNum is bound after the SET columns and is used only in the WHERE clause.
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RecNum", ds.Tables["tbSRPeople"].Rows[i]["RecNum"], -1));
                    comm.ExecuteNonQuery();
                }

                //统计表生产经营活动信息表
                for (int i = 0; i < ds.Tables["tbSROperation"].Rows.Count; i++)
                {
                    comm.Parameters.Clear();

                    comm.CommandText = sSROpearationSql;
                    foreach (DataColumn column in ds.Tables["tbSROperation"].Columns)
                    {
                        if (string.Compare(column.ColumnName, "RecNum", true) == 0)
                        {
                        }
                        else if (column.DataType == typeof(DateTime))
                            comm.Parameters.Add(m_UserInfo.CreateParamter("@" + column.ColumnName, ds.Tables["tbSROperation"].Rows[i][column.ColumnName], 2));
                        else
                            comm.Parameters.Add(m_UserInfo.CreateParamter("@" + column.ColumnName, ds.Tables["tbSROperation"].Rows[i][column.ColumnName], -1));
                    }
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RecNum", ds.Tables["tbSROperation"].Rows[i]["RecNum"], -1));
                    comm.ExecuteNonQuery();
                }

                //统计表财务状况表
                for (int i = 0; i < ds.Tables["tbSRFinance"].Rows.Count; i++)
                {
                    comm.Parameters.Clear();
                    comm.CommandText = sSRFinanceSql;
                    foreach (DataColumn column in ds.Tables["tbSRFinance"].Columns)
                    {
                        if (string.Compare(column.ColumnName, "RecNum", true) == 0)
                        {
                        }
                        else if (column.DataType == typeof(DateTime))
                            comm.Parameters.Add(m_UserInfo.CreateParamter("@" + column.ColumnName, ds.Tables["tbSRFinance"].Rows[i][column.ColumnName], 2));
                        else
                            comm.Parameters.Add(m_UserInfo.CreateParamter("@" + column.ColumnName, ds.Tables["tbSRFinance"].Rows[i][column.ColumnName], -1));
                    }
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RecNum", ds.Tables["tbSRFinance"].Rows[i]["RecNum"], -1));
                    comm.ExecuteNonQuery();
                }

                //统计表_重庆_月报
                for (int i = 0; i < ds.Tables["tbSRChongQingMonth"].Rows.Count; i++)
                {
                    comm.Parameters.Clear();
                    comm.CommandText = sSRChongQingMonth;
                    foreach (DataColumn column in ds.Tables["tbSRChongQingMonth"].Columns)
                    {
                        if (string.Compare(column.ColumnName, "RecNum", true) == 0)
                        {
                        }
                        else if (column.DataType == typeof(DateTime))
                            comm.Parameters.Add(m_UserInfo.CreateParamter("@" + column.ColumnName, ds.Tables["tbSRChongQingMonth"].Rows[i][column.ColumnName], 2));
                        else
                            comm.Parameters.Add(m_UserInfo.CreateParamter("@" + column.ColumnName, ds.Tables["tbSRChongQingMonth"].Rows[i][column.ColumnName], -1));
                    }
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RecNum", ds.Tables["tbSRChongQingMonth"].Rows[i]["RecNum"], -1));
                    comm.ExecuteNonQuery();
                }



                comm.Parameters.Clear();
                comm.CommandText = sUpdateSendSuccessTimeSql;
                // Uses the first basic-info row's ReportNum, the same key used by the basic-info
                // update.
                comm.Parameters.Add(m_UserInfo.CreateParamter("@ReportNum", ds.Tables["tbSRBasicInfo"].Rows[0]["ReportNum"], -1));
                comm.ExecuteNonQuery();

                // Commit comes only after every statement has succeeded; a failure anywhere before
                // it jumps to the catch block.
                myTrans.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // myTrans can still be null if CreateCommand or BeginTransaction threw, so the
                // rollback is guarded.
                if (myTrans != null)
                    myTrans.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // Runs on success and failure alike, releasing the transaction and command and
                // closing the connection opened by InitConnection.
                if (myTrans != null)
                    myTrans.Dispose();
                if (comm != null)
                    comm.Dispose();
                comm = null;
                myTrans = null;
                m_UserInfo.CloseConnection();
            }
        }
        #endregion

        #region 导出FXCorpUserDetail
        /// <summary>
        /// 导出经营单位人员明细
        /// </summary>
        /// <param name="strStateDate">统计日期</param>
        /// <returns>人员及部门数据集</returns>
        public DataSet ExportCorpUserDetailDataSet(string strStateDate, out string strErrMsg)
        {
            // Reads two result sets into one new DataSet over a connection opened and closed
            // within the call. On failure it returns null and puts the exception message in
            // strErrMsg.
            strErrMsg = "";
            DataSet rsList = null;
            BelralinCommand comm = null;
            BelralinDataAdapter adap = null;

            // Selects users engaged on the statistics date: NowEngageDate is set and not after it,
            // NowEngageEDate is empty or not before it, and WorkThingNum is one of three codes.
            // The left join adds registrations still valid on that date, so a user with two valid
            // registrations yields two rows and one with none yields a single row with a null
            // RegEngineerTypeNum. TechTitleLevel is looked up from tbTechTitleDic for each row.
            string query = @"Select tbRegThing.RegEngineerTypeNum,tbUserInfo.NowEngageDate,tbUserInfo.NowEngageEDate,tbUserInfo.TechTitleNum, (select TechTitleLevel from tbTechTitleDic where TechTitleNum=tbUserInfo.TechTitleNum) as TechTitleLevel From tbUserInfo tbUserInfo left join tbRegThing on (tbRegThing.UserNum=tbUserInfo.UserNum and (AvailabilityDate  is NULL or  AvailabilityDate >=@StatDate1)) Where tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<=@StatDate2 AND (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>=@StatDate3) and tbUserInfo.WorkThingNum in ('001','002','003')";
            string sDepartSql = "select * from tbdepart order by PreDepartNum,SortNum";
            // Whitespace is trimmed first, then any leading and trailing single quotes, so an
            // input written as a quoted literal such as "'X'" is bound as "X"; null stays null.
            string strStatDateValue = strStateDate == null ? null : strStateDate.Trim().Trim('\'');

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                comm = m_UserInfo.CreateCommand();
                comm.CommandText = query;
                // The same value is bound under three names, one for each placeholder in the
                // query, all with -1.
                comm.Parameters.Add(m_UserInfo.CreateParamter("@StatDate1", strStatDateValue, -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@StatDate2", strStatDateValue, -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@StatDate3", strStatDateValue, -1));
                adap = m_UserInfo.CreateDataAdapter(comm);


                rsList = new DataSet();
                // The first result set becomes the DataSet table named tbUserInfo.
                m_UserInfo.DataAdapterFill(adap, rsList, "tbUserInfo");

                // The adapter is then reused. comm's parameters are cleared because the department
                // query takes none, and its result fills a second table, tbdepart, ordered by
                // PreDepartNum then SortNum.
                comm.Parameters.Clear();
                adap.SelectCommand.CommandText = sDepartSql;
                m_UserInfo.DataAdapterFill(adap, rsList, "tbdepart");

                return rsList;

            }
            catch (Exception exc)
            {
                strErrMsg = exc.Message;
                return null;
            }
            finally
            {
                if (rsList != null)
                    rsList.Dispose();
                if (comm != null)
                    comm.Dispose();
                comm = null;
                rsList = null;
                // On every path the adapter is released through the helper and the connection is
                // closed.
                m_UserInfo.CloseDbDataAdapter(adap);
                m_UserInfo.CloseConnection();
                adap = null;
            }

        }
        #endregion
    }
}
