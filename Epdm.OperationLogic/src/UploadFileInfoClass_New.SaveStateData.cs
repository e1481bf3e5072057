/*
 * Writes statistical-report data held in a DataSet back to database tables, and reads employee and
 * department data out for export. SaveNewStateData runs on a command the caller supplies. It
 * inserts rows in the Added state and updates rows in the Modified state, building the column and
 * parameter lists from each DataTable's own columns and giving new rows a RecNum one above the
 * table's current maximum. SaveStateData opens its own connection and transaction, updates every
 * row of the report tables by key, and commits only if every statement succeeds.
 * ExportCorpUserDetailDataSet fills a new DataSet with two tables, filtered by a statistics date,
 * and each method that opens a connection through m_UserInfo closes it again in its finally block.
 */
using System;
using System.Data;

using BelralinDataBaseProxy;

namespace Epdm.OperationLogic
{
    public partial class UploadFileInfoClass_New
    {
        /// <summary>
        /// Ѿ״̬ݱ
        /// </summary>
        public void SaveNewStateData(BelralinCommand comm, DataSet ds, int iUpFileType)
        {
            #region Ϣ
            // Writes the pending changes of the report tables through comm, which must already be
            // open and carry any transaction the caller wants; this method opens, commits and
            // closes nothing, and every exception reaches the caller. The three strings below are
            // rebuilt for each table in turn: the column list, the matching @-parameter list, and
            // the SET list for updates.
            string sBasicInfo = "";
            string sBasicInfoData = "";
            string sBasicInfoUpdate = "";
            object objCount = null;
            // Ends up holding the ReportNum of the last tbSRBasicInfo row visited, whatever that
            // row's state; it stays empty when that table has no rows, and the tbSRUnderCorpInfo
            // delete near the end uses it.
            string sPrepNum = "";//ŵĴ,tbSRPeopleܲ
            #endregion

            #region Ϣ
            DataRow dr;
            DataColumn dc;
            #endregion

            #region 24.1Ա

            // tbStatReport is optional in ds and this step is skipped without it; every later
            // table is read through ds.Tables[name] with no such check, so those tables must be
            // present.
            if (ds.Tables.Contains("tbStatReport"))
            {
                foreach (DataRow row in ds.Tables["tbStatReport"].Rows)
                {
                    // Only Added and Modified rows reach the database here; Unchanged and Deleted
                    // rows are passed over, so a report row deleted in the DataSet is not removed
                    // from the table.
                    if (row.RowState == DataRowState.Added)
                    {
                        comm.Parameters.Clear();
                        // StatDate is written into the SQL text as a quoted yyyy-MM-dd string,
                        // which drops any time of day, while ReportNum is bound as a parameter;
                        // the cast throws if StatDate holds DBNull.
                        comm.CommandText = string.Format("insert into tbStatReport(ReportNum,StatDate) values(@ReportNum,'{0}')", ((DateTime)row["StatDate"]).ToString("yyyy-MM-dd"));
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@ReportNum", row["ReportNum"]));
                        comm.ExecuteNonQuery();
                    }
                    else if (row.RowState == DataRowState.Modified)
                    {
                        // Same split as the insert: the date goes inline and ReportNum, the row
                        // key, is the only parameter.
                        comm.Parameters.Clear();
                        comm.CommandText = string.Format("update tbStatReport set StatDate='{0}' where ReportNum=@ReportNum", ((DateTime)row["StatDate"]).ToString("yyyy-MM-dd"));
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@ReportNum", row["ReportNum"]));
                        comm.ExecuteNonQuery();
                    }
                }
            }
            #endregion
            #region Ϣ

            // Builds comma-prefixed lists from the table's columns. For columns RecNum, ReportNum
            // and Name this yields ",RecNum,ReportNum,Name", ",@RecNum,@ReportNum,@Name" and
            // ",ReportNum=@ReportNum,Name=@Name", because RecNum is left out of the SET list only.
            foreach (DataColumn dc1 in ds.Tables["tbSRBasicInfo"].Columns)
            {
                sBasicInfo += "," + dc1.ColumnName;
                sBasicInfoData += ",@" + dc1.ColumnName;
                if (string.Compare(dc1.ColumnName, "RecNum", true) == 0) continue;
                sBasicInfoUpdate += string.Format(",{0}=@{0}", dc1.ColumnName);
            }
            // Strips the leading comma; the check keeps Substring(1) from throwing when the table
            // has no columns and the strings are still empty.
            if (sBasicInfo != "") sBasicInfo = sBasicInfo.Substring(1);
            if (sBasicInfoData != "") sBasicInfoData = sBasicInfoData.Substring(1);
            if (sBasicInfoUpdate != "") sBasicInfoUpdate = sBasicInfoUpdate.Substring(1);

            // Each tbSRBasicInfo row is saved on its own statement, and Parameters is cleared
            // first because the same command is reused row after row.
            foreach (DataRow row in ds.Tables["tbSRBasicInfo"].Rows)
            {
                dr = row;
                // Read before the state check, so every row updates sPrepNum, Unchanged ones
                // included; a row in the Deleted state throws here, since its current values
                // cannot be read.
                sPrepNum = dr["ReportNum"].ToString();

                comm.Parameters.Clear();

                #region
                // Added rows are inserted with every column, ReportNum included; Modified rows are
                // updated and matched by ReportNum.
                if (dr.RowState == DataRowState.Added)
                {
                    comm.CommandText = string.Format("insert into tbSRBasicInfo({0}) values({1})", sBasicInfo, sBasicInfoData);
                }
                else if (dr.RowState == DataRowState.Modified)
                {
                    // The SET list still holds ReportNum=@ReportNum, since only RecNum was left
                    // out of it, so the key is written back with its own value.
                    comm.CommandText = string.Format(@"update tbSRBasicInfo    set {0} where ReportNum=@ReportNum", sBasicInfoUpdate);
                }
                #endregion
                #region 
                // Rows in any other state add no parameters and run nothing; the CommandText left
                // from an earlier row is not executed.
                if (dr.RowState == DataRowState.Added || dr.RowState == DataRowState.Modified)
                {
                    foreach (DataColumn dcn in ds.Tables["tbSRBasicInfo"].Columns)
                    {
                        dc = dcn;
                        // For Modified rows ReportNum is skipped in the column loop and added once
                        // after it, so the name @ReportNum appears only once whatever position
                        // that column has.
                        if ((dr.RowState == DataRowState.Modified) && string.Compare(dc.ColumnName, "ReportNum", true) == 0) continue;
                        // DateTime columns go through the CreateParamter overload with the extra
                        // argument 2; every other column uses the two-argument form.
                        if (dc.DataType == typeof(System.DateTime))
                            comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName, dr[dc.ColumnName], 2));
                        else
                            comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName, dr[dc.ColumnName]));
                    }
                    if (dr.RowState == DataRowState.Modified)
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@ReportNum", dr["ReportNum"]));
                    comm.ExecuteNonQuery();
                }
                #endregion
            }
            #endregion
            // Upload type 6 writes only tbSRChongQingMonth after the basic info; any other value
            // writes tbSRPeople, tbSROperation, tbSRFinance and tbSRUnderCorpInfo instead, so ds
            // must hold the tables of the branch taken.
            if (iUpFileType == 6) //ϰﱨ±
            {
                #region ҵ±ʽ
                // The lists are reset because the loop below appends to whatever they already
                // hold.
                sBasicInfo = "";
                sBasicInfoData = "";
                sBasicInfoUpdate = "";
                foreach (DataColumn dc1 in ds.Tables["tbSRChongQingMonth"].Columns)
                {
                    sBasicInfo += "," + dc1.ColumnName;
                    sBasicInfoData += ",@" + dc1.ColumnName;
                    if (string.Compare(dc1.ColumnName, "RecNum", true) == 0) continue;
                    sBasicInfoUpdate += string.Format(",{0}=@{0}", dc1.ColumnName);
                }
                if (sBasicInfo != "") sBasicInfo = sBasicInfo.Substring(1);
                if (sBasicInfoData != "") sBasicInfoData = sBasicInfoData.Substring(1);
                if (sBasicInfoUpdate != "") sBasicInfoUpdate = sBasicInfoUpdate.Substring(1);
                // Rows here are keyed by RecNum instead of ReportNum, so RecNum is the column left
                // out of the SET list and matched in the WHERE clause.
                foreach (DataRow row in ds.Tables["tbSRChongQingMonth"].Rows)
                {
                    dr = row;
                    comm.Parameters.Clear();
                    if (dr.RowState == DataRowState.Added)
                    {
                        //õǰԱţΪʱţв,ֱ1
                        comm.CommandText = "select max(RecNum) from tbSRChongQingMonth";
                        objCount = comm.ExecuteScalar();
                        // A new RecNum is one above the table's maximum: with a maximum of 7 the
                        // row gets 8, and a NULL maximum from an empty table, or one of 0 or less,
                        // gives 1. Since each insert runs before the next row reads the maximum,
                        // two added rows after a maximum of 7 get 8 and 9. The value is stored in
                        // the DataRow itself, so the @RecNum parameter and the caller's DataSet
                        // both carry it.
                        if (objCount != null && objCount != DBNull.Value && int.Parse(objCount.ToString()) > 0) dr["RecNum"] = int.Parse(objCount.ToString()) + 1;
                        else dr["RecNum"] = 1;
                        comm.CommandText = string.Format("insert into tbSRChongQingMonth({0}) values({1})", sBasicInfo, sBasicInfoData);
                    }
                    else if (dr.RowState == DataRowState.Modified)
                    {
                        // Modified rows keep their existing RecNum, which is bound last as the
                        // WHERE value.
                        comm.CommandText = string.Format(@"update tbSRChongQingMonth    set {0} where RecNum=@RecNum", sBasicInfoUpdate);
                    }
                    if (dr.RowState == DataRowState.Added || dr.RowState == DataRowState.Modified)
                    {
                        foreach (DataColumn dcn in ds.Tables["tbSRChongQingMonth"].Columns)
                        {
                            dc = dcn;
                            // RecNum is skipped in the loop for Modified rows and added once after
                            // it; Added rows bind it in column order, with the value just
                            // assigned.
                            if ((dr.RowState == DataRowState.Modified) && string.Compare(dc.ColumnName, "RecNum", true) == 0) continue;
                            if (dc.DataType == typeof(System.DateTime))
                                comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName, dr[dc.ColumnName], 2));
                            else
                                comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName, dr[dc.ColumnName]));
                        }
                        if (dr.RowState == DataRowState.Modified)
                            comm.Parameters.Add(m_UserInfo.CreateParamter("@RecNum", dr["RecNum"]));
                        comm.ExecuteNonQuery();
                    }
                }
                #endregion
            }
            else
            {
                #region Ա:tbSRPeople
                // tbSRPeople, tbSROperation and tbSRFinance follow the same pattern as
                // tbSRChongQingMonth: a fresh RecNum and an insert for Added rows, an update by
                // RecNum for Modified rows.
                sBasicInfo = "";
                sBasicInfoData = "";
                sBasicInfoUpdate = "";
                foreach (DataColumn dc1 in ds.Tables["tbSRPeople"].Columns)
                {
                    sBasicInfo += "," + dc1.ColumnName;
                    sBasicInfoData += ",@" + dc1.ColumnName;
                    if (string.Compare(dc1.ColumnName, "RecNum", true) == 0) continue;
                    sBasicInfoUpdate += string.Format(",{0}=@{0}", dc1.ColumnName);
                }
                if (sBasicInfo != "") sBasicInfo = sBasicInfo.Substring(1);
                if (sBasicInfoData != "") sBasicInfoData = sBasicInfoData.Substring(1);
                if (sBasicInfoUpdate != "") sBasicInfoUpdate = sBasicInfoUpdate.Substring(1);
                foreach (DataRow row in ds.Tables["tbSRPeople"].Rows)
                {
                    dr = row;
                    comm.Parameters.Clear();
                    #region
                    if (dr.RowState == DataRowState.Added)
                    {
                        //õǰԱţΪʱţв,ֱ1
                        comm.CommandText = "select max(RecNum) from tbSRPeople";
                        objCount = comm.ExecuteScalar();
                        // Same RecNum rule as above: the current maximum plus one, or 1 when the
                        // table is empty or its maximum is not positive.
                        if (objCount != null && objCount != DBNull.Value && int.Parse(objCount.ToString()) > 0) dr["RecNum"] = int.Parse(objCount.ToString()) + 1;
                        else dr["RecNum"] = 1;
                        comm.CommandText = string.Format("insert into tbSRPeople({0}) values({1})", sBasicInfo, sBasicInfoData);
                    }
                    else if (dr.RowState == DataRowState.Modified)
                    {
                        comm.CommandText = string.Format(@"update tbSRPeople    set {0} where RecNum=@RecNum", sBasicInfoUpdate);
                    }
                    #endregion
                    #region 
                    if (dr.RowState == DataRowState.Added || dr.RowState == DataRowState.Modified)
                    {
                        foreach (DataColumn dcn in ds.Tables["tbSRPeople"].Columns)
                        {
                            dc = dcn;
                            // The RecNum skip applies only to updates; an insert binds every
                            // column, RecNum included.
                            if ((dr.RowState == DataRowState.Modified) && string.Compare(dc.ColumnName, "RecNum", true) == 0) continue;
                            if (dc.DataType == typeof(System.DateTime))
                                comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName, dr[dc.ColumnName], 2));
                            else
                                comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName, dr[dc.ColumnName]));
                        }
                        if (dr.RowState == DataRowState.Modified)
                            comm.Parameters.Add(m_UserInfo.CreateParamter("@RecNum", dr["RecNum"]));
                        comm.ExecuteNonQuery();
                    }
                    #endregion
                }
                #endregion

                #region ҵ:tbSROperation
                sBasicInfo = "";
                sBasicInfoData = "";
                sBasicInfoUpdate = "";
                // The three lists are rebuilt from tbSROperation's columns, since each table can
                // have a different column set.
                foreach (DataColumn dc1 in ds.Tables["tbSROperation"].Columns)
                {
                    sBasicInfo += "," + dc1.ColumnName;
                    sBasicInfoData += ",@" + dc1.ColumnName;
                    if (string.Compare(dc1.ColumnName, "RecNum", true) == 0) continue;
                    sBasicInfoUpdate += string.Format(",{0}=@{0}", dc1.ColumnName);
                }
                if (sBasicInfo != "") sBasicInfo = sBasicInfo.Substring(1);
                if (sBasicInfoData != "") sBasicInfoData = sBasicInfoData.Substring(1);
                if (sBasicInfoUpdate != "") sBasicInfoUpdate = sBasicInfoUpdate.Substring(1);
                foreach (DataRow row in ds.Tables["tbSROperation"].Rows)
                {
                    dr = row;
                    comm.Parameters.Clear();
                    if (dr.RowState == DataRowState.Added)
                    {
                        //õǰԱţΪʱţв,ֱ1
                        comm.CommandText = "select max(RecNum) from tbSROperation";
                        objCount = comm.ExecuteScalar();
                        // RecNum again comes from this table's own maximum, so the numbering of
                        // each table is independent of the others.
                        if (objCount != null && objCount != DBNull.Value && int.Parse(objCount.ToString()) > 0) dr["RecNum"] = int.Parse(objCount.ToString()) + 1;
                        else dr["RecNum"] = 1;
                        comm.CommandText = string.Format("insert into tbSROperation({0}) values({1})", sBasicInfo, sBasicInfoData);
                    }
                    else if (dr.RowState == DataRowState.Modified)
                    {
                        comm.CommandText = string.Format(@"update tbSROperation    set {0} where RecNum=@RecNum", sBasicInfoUpdate);
                    }
                    if (dr.RowState == DataRowState.Added || dr.RowState == DataRowState.Modified)
                    {
                        foreach (DataColumn dcn in ds.Tables["tbSROperation"].Columns)
                        {
                            dc = dcn;
                            if ((dr.RowState == DataRowState.Modified) && string.Compare(dc.ColumnName, "RecNum", true) == 0) continue;
                            if (dc.DataType == typeof(System.DateTime))
                                comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName, dr[dc.ColumnName], 2));
                            else
                                comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName, dr[dc.ColumnName]));
                        }
                        if (dr.RowState == DataRowState.Modified)
                            comm.Parameters.Add(m_UserInfo.CreateParamter("@RecNum", dr["RecNum"]));
                        comm.ExecuteNonQuery();
                    }
                }
                #endregion

                #region :tbSRFinance
                sBasicInfo = "";
                sBasicInfoData = "";
                sBasicInfoUpdate = "";
                // The lists are rebuilt once more, this time for tbSRFinance.
                foreach (DataColumn dc1 in ds.Tables["tbSRFinance"].Columns)
                {
                    sBasicInfo += "," + dc1.ColumnName;
                    sBasicInfoData += ",@" + dc1.ColumnName;
                    if (string.Compare(dc1.ColumnName, "RecNum", true) == 0) continue;
                    sBasicInfoUpdate += string.Format(",{0}=@{0}", dc1.ColumnName);
                }
                if (sBasicInfo != "") sBasicInfo = sBasicInfo.Substring(1);
                if (sBasicInfoData != "") sBasicInfoData = sBasicInfoData.Substring(1);
                if (sBasicInfoUpdate != "") sBasicInfoUpdate = sBasicInfoUpdate.Substring(1);
                foreach (DataRow row in ds.Tables["tbSRFinance"].Rows)
                {
                    dr = row;
                    comm.Parameters.Clear();
                    if (dr.RowState == DataRowState.Added)
                    {
                        //õǰԱţΪʱţв,ֱ1
                        comm.CommandText = "select max(RecNum) from tbSRFinance";
                        objCount = comm.ExecuteScalar();
                        // Same maximum-plus-one RecNum rule, applied to tbSRFinance.
                        if (objCount != null && objCount != DBNull.Value && int.Parse(objCount.ToString()) > 0) dr["RecNum"] = int.Parse(objCount.ToString()) + 1;
                        else dr["RecNum"] = 1;
                        comm.CommandText = string.Format("insert into tbSRFinance({0}) values({1})", sBasicInfo, sBasicInfoData);
                    }
                    else if (dr.RowState == DataRowState.Modified)
                    {
                        comm.CommandText = string.Format(@"update tbSRFinance    set {0} where RecNum=@RecNum", sBasicInfoUpdate);
                    }
                    if (dr.RowState == DataRowState.Added || dr.RowState == DataRowState.Modified)
                    {
                        foreach (DataColumn dcn in ds.Tables["tbSRFinance"].Columns)
                        {
                            dc = dcn;
                            if ((dr.RowState == DataRowState.Modified) && string.Compare(dc.ColumnName, "RecNum", true) == 0) continue;
                            if (dc.DataType == typeof(System.DateTime))
                                comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName, dr[dc.ColumnName], 2));
                            else
                                comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName, dr[dc.ColumnName]));
                        }
                        if (dr.RowState == DataRowState.Modified)
                            comm.Parameters.Add(m_UserInfo.CreateParamter("@RecNum", dr["RecNum"]));
                        comm.ExecuteNonQuery();
                    }
                }
                #endregion

                #region ֱϽҵ:tbSRUnderCorpInfo ֻʹʹ
                // Every stored tbSRUnderCorpInfo row for the report is deleted first and the
                // DataTable's rows are then inserted again, so the table ends up matching ds
                // whatever the row states are. The report number used is sPrepNum, taken from the
                // last tbSRBasicInfo row, and it is the empty string when that table had no rows.
                comm.Parameters.Clear();
                comm.CommandText = "Delete from tbSRUnderCorpInfo where ReportNum=@ReportNum";
                comm.Parameters.Add(m_UserInfo.CreateParamter("@ReportNum", sPrepNum));
                comm.ExecuteNonQuery();
                sBasicInfo = "";
                sBasicInfoData = "";
                sBasicInfoUpdate = "";
                // The SET list is built here as in the other tables, but only inserts follow, so
                // it is not used.
                foreach (DataColumn dc1 in ds.Tables["tbSRUnderCorpInfo"].Columns)
                {
                    sBasicInfo += "," + dc1.ColumnName;
                    sBasicInfoData += ",@" + dc1.ColumnName;
                    if (string.Compare(dc1.ColumnName, "RecNum", true) == 0) continue;
                    sBasicInfoUpdate += string.Format(",{0}=@{0}", dc1.ColumnName);
                }
                if (sBasicInfo != "") sBasicInfo = sBasicInfo.Substring(1);
                if (sBasicInfoData != "") sBasicInfoData = sBasicInfoData.Substring(1);
                if (sBasicInfoUpdate != "") sBasicInfoUpdate = sBasicInfoUpdate.Substring(1);
                foreach (DataRow row in ds.Tables["tbSRUnderCorpInfo"].Rows)
                {
                    // Every row that is not Deleted is inserted, Unchanged ones included, since
                    // the old rows were just removed; RecNum is copied from the row as it stands
                    // and is not recomputed.
                    if (row.RowState == DataRowState.Deleted) continue;
                    dr = row;
                    comm.Parameters.Clear();
                    comm.CommandText = string.Format("insert into tbSRUnderCorpInfo({0}) values({1})", sBasicInfo, sBasicInfoData);
                    foreach (DataColumn dcn in ds.Tables["tbSRUnderCorpInfo"].Columns)
                    {
                        dc = dcn;
                        if (dc.DataType == typeof(System.DateTime))
                            comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName, dr[dc.ColumnName], 2));
                        else
                            comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName, dr[dc.ColumnName]));
                    }
                    comm.ExecuteNonQuery();
                }
                #endregion
            }
        }

        /// <summary>
        /// Ѿ״̬ ビ׼
        /// </summary>
        public bool SaveStateData(DataSet ds, out string strErrMsg)
        {
            // Updates the report tables for rows that already exist in the database, inside one
            // transaction; nothing is inserted or deleted and RowState is not looked at. Returns
            // true after the commit; any exception inside the try rolls back, puts its message in
            // strErrMsg and returns false.
            strErrMsg = "";

            #region ݿ
            BelralinTransaction trans = null;
            BelralinCommand comm = null;
            string sParamter = "";
            #endregion

            #region Ϣ
            // The basic-info update names its columns explicitly and takes them only from the
            // first tbSRBasicInfo row; other rows of that table are ignored, and an empty table
            // makes Rows[0] throw, which leads to the rollback.
            string sBasicInfoSql = @"update tbSRBasicInfo set Lister=@Lister,Telephone=@Telephone,ReportDate=@ReportDate,
            CorporateDirector=@CorporateDirector,PreparerPhone=@PreparerPhone,CompanyMainBusiness=@CompanyMainBusiness,
StatisticsPerson=@StatisticsPerson,StatisticsPhone=@StatisticsPhone,PreparerEmail=@PreparerEmail,setUpTime=@setUpTime,
ListerEmail=@ListerEmail,EconTypeNum=@EconTypeNum,TradeTypeNum=@TradeTypeNum,AdminSubjectionNum=@AdminSubjectionNum,LegalMan=@LegalMan,PhoneNo=@PhoneNo,PostalCode=@PostalCode,PartOrganCount=@PartOrganCount,HomePage=@HomePage,
TitleLevel=@TitleLevel,OutCompanyArea=@OutCompanyArea,CertCode=@CertCode,UpCorpName=@UpCorpName ,StateNum=@StateNum ,CityNum=@CityNum,OwnerCity=@OwnerCity,AdminAreaNum=@AdminAreaNum,Address=@Address,CertTypeNum=@CertTypeNum where ReportNum=@ReportNum";
            #endregion

            #region Ա:tbSRPeople
            // Templates with a {0} slot, filled below with the SET list built from the matching
            // DataTable's columns.
            string sPeopleSql = "update tbSRPeople    set {0} where RecNum=@RecNum";
            #endregion

            #region ҵ
            string sOperSql = "update tbSROperation set {0} where RecNum=@RecNum";
            #endregion

            #region
            string sFinanSql = "update tbSRFinance   set {0} where RecNum=@RecNum";
            #endregion

            #region ϰﱨ±
            string sChongQingSql = "update tbSRChongQingMonth   set {0} where RecNum=@RecNum";
            #endregion

            #region UPDATE䴦
            // These loops run before the connection is opened, so a DataSet lacking tbSRPeople,
            // tbSROperation, tbSRFinance or tbSRChongQingMonth fails with an exception thrown to
            // the caller instead of a false return with a message.
            DataColumn dc;
            int i;
            foreach (DataColumn dcn in ds.Tables["tbSRPeople"].Columns)
            {
                dc = dcn;
                if (string.Compare(dc.ColumnName, "RecNum", true) == 0) continue;
                // Only RecNum is left out, since it is the WHERE key; for columns RecNum, Name and
                // Age the list becomes Name=@Name,Age=@Age.
                sParamter += string.Format(",{0}=@{0}", dc.ColumnName);
            }
            if (sParamter != "") sParamter = sParamter.Substring(1);
            sPeopleSql = string.Format(sPeopleSql, sParamter);
            // Reset between tables because each loop appends to sParamter.
            sParamter = "";

            foreach (DataColumn dcn in ds.Tables["tbSROperation"].Columns)
            {
                dc = dcn;
                if (string.Compare(dc.ColumnName, "RecNum", true) == 0) continue;
                sParamter += string.Format(",{0}=@{0}", dc.ColumnName);
            }
            if (sParamter != "") sParamter = sParamter.Substring(1);
            sOperSql = string.Format(sOperSql, sParamter);
            sParamter = "";

            foreach (DataColumn dcn in ds.Tables["tbSRFinance"].Columns)
            {
                dc = dcn;
                if (string.Compare(dc.ColumnName, "RecNum", true) == 0) continue;
                sParamter += string.Format(",{0}=@{0}", dc.ColumnName);
            }
            if (sParamter != "") sParamter = sParamter.Substring(1);
            sFinanSql = string.Format(sFinanSql, sParamter);
            sParamter = "";

            foreach (DataColumn dcn in ds.Tables["tbSRChongQingMonth"].Columns)
            {
                dc = dcn;
                if (string.Compare(dc.ColumnName, "RecNum", true) == 0) continue;
                sParamter += string.Format(",{0}=@{0}", dc.ColumnName);
            }
            if (sParamter != "") sParamter = sParamter.Substring(1);
            sChongQingSql = string.Format(sChongQingSql, sParamter);
            #endregion

            // If the connection cannot be opened, InitConnection's message is returned and no
            // transaction is started.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                comm = m_UserInfo.CreateCommand();
                // Every statement below runs on this one command bound to the transaction, so the
                // final commit or rollback covers all of them.
                trans = m_UserInfo.BeginTransaction();
                comm.Transaction = trans;

                #region Ϣ
                // The command is new, so no Parameters.Clear is needed before this first set;
                // ReportDate and setUpTime use the same three-argument CreateParamter form used
                // for DateTime columns elsewhere.
                comm.CommandText = sBasicInfoSql;
                comm.Parameters.Add(m_UserInfo.CreateParamter("@CorporateDirector", ds.Tables["tbSRBasicInfo"].Rows[0]["CorporateDirector"]));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@Lister", ds.Tables["tbSRBasicInfo"].Rows[0]["Lister"]));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@Telephone", ds.Tables["tbSRBasicInfo"].Rows[0]["Telephone"]));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@PreparerPhone", ds.Tables["tbSRBasicInfo"].Rows[0]["PreparerPhone"]));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@ReportDate", ds.Tables["tbSRBasicInfo"].Rows[0]["ReportDate"], 2));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@CompanyMainBusiness", ds.Tables["tbSRBasicInfo"].Rows[0]["CompanyMainBusiness"]));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@ReportNum", ds.Tables["tbSRBasicInfo"].Rows[0]["ReportNum"]));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@StatisticsPerson", ds.Tables["tbSRBasicInfo"].Rows[0]["StatisticsPerson"]));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@StatisticsPhone", ds.Tables["tbSRBasicInfo"].Rows[0]["StatisticsPhone"]));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@PreparerEmail", ds.Tables["tbSRBasicInfo"].Rows[0]["PreparerEmail"]));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@ListerEmail", ds.Tables["tbSRBasicInfo"].Rows[0]["ListerEmail"]));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@EconTypeNum", ds.Tables["tbSRBasicInfo"].Rows[0]["EconTypeNum"]));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@TradeTypeNum", ds.Tables["tbSRBasicInfo"].Rows[0]["TradeTypeNum"]));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@AdminSubjectionNum", ds.Tables["tbSRBasicInfo"].Rows[0]["AdminSubjectionNum"]));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevel", ds.Tables["tbSRBasicInfo"].Rows[0]["TitleLevel"]));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@OutCompanyArea", ds.Tables["tbSRBasicInfo"].Rows[0]["OutCompanyArea"]));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@CertCode", ds.Tables["tbSRBasicInfo"].Rows[0]["CertCode"]));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@UpCorpName", ds.Tables["tbSRBasicInfo"].Rows[0]["UpCorpName"]));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@StateNum", ds.Tables["tbSRBasicInfo"].Rows[0]["StateNum"]));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@CityNum", ds.Tables["tbSRBasicInfo"].Rows[0]["CityNum"]));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@AdminAreaNum", ds.Tables["tbSRBasicInfo"].Rows[0]["AdminAreaNum"]));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", ds.Tables["tbSRBasicInfo"].Rows[0]["OwnerCity"]));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@Address", ds.Tables["tbSRBasicInfo"].Rows[0]["Address"]));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@LegalMan", ds.Tables["tbSRBasicInfo"].Rows[0]["LegalMan"]));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@PhoneNo", ds.Tables["tbSRBasicInfo"].Rows[0]["PhoneNo"]));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@PostalCode", ds.Tables["tbSRBasicInfo"].Rows[0]["PostalCode"]));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@PartOrganCount", ds.Tables["tbSRBasicInfo"].Rows[0]["PartOrganCount"]));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@HomePage", ds.Tables["tbSRBasicInfo"].Rows[0]["HomePage"]));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@setUpTime", ds.Tables["tbSRBasicInfo"].Rows[0]["setUpTime"], 2));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@CertTypeNum", ds.Tables["tbSRBasicInfo"].Rows[0]["CertTypeNum"]));

                comm.ExecuteNonQuery();
                #endregion
                #region Ա:tbSRPeople
                // Every row is updated whatever its RowState, matched by RecNum; a row with no
                // match in the database changes nothing and raises no error, since an update that
                // touches no rows does not throw.
                for (i = 0; i < ds.Tables["tbSRPeople"].Rows.Count; i++)
                {
                    comm.Parameters.Clear();
                    comm.CommandText = sPeopleSql;
                    foreach (DataColumn dcn in ds.Tables["tbSRPeople"].Columns)
                    {
                        dc = dcn;
                        if (string.Compare(dc.ColumnName, "RecNum", true) == 0) continue;

                        if (dc.DataType == typeof(System.DateTime))
                            comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName, ds.Tables["tbSRPeople"].Rows[i][dc.ColumnName], 2));
                        else
                            comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName, ds.Tables["tbSRPeople"].Rows[i][dc.ColumnName]));
                    }
                    // @RecNum is added after the SET parameters, matching its place at the end of
                    // the SQL text.
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RecNum", ds.Tables["tbSRPeople"].Rows[i]["RecNum"]));
                    comm.ExecuteNonQuery();
                }
                #endregion

                #region ҵ:tbSROperation
                // Same per-row update pattern as tbSRPeople, with Parameters cleared for each row
                // because the command is shared.
                for (i = 0; i < ds.Tables["tbSROperation"].Rows.Count; i++)
                {
                    comm.Parameters.Clear();
                    comm.CommandText = sOperSql;
                    foreach (DataColumn dcn in ds.Tables["tbSROperation"].Columns)
                    {
                        dc = dcn;
                        if (string.Compare(dc.ColumnName, "RecNum", true) == 0) continue;

                        if (dc.DataType == typeof(System.DateTime))
                            comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName, ds.Tables["tbSROperation"].Rows[i][dc.ColumnName], 2));
                        else
                            comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName, ds.Tables["tbSROperation"].Rows[i][dc.ColumnName]));
                    }
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RecNum", ds.Tables["tbSROperation"].Rows[i]["RecNum"]));
                    comm.ExecuteNonQuery();
                }
                #endregion
                #region :tbSRFinance
                // Finance rows are updated the same way, keyed by RecNum.
                for (i = 0; i < ds.Tables["tbSRFinance"].Rows.Count; i++)
                {
                    comm.Parameters.Clear();
                    comm.CommandText = sFinanSql;
                    foreach (DataColumn dcn in ds.Tables["tbSRFinance"].Columns)
                    {
                        dc = dcn;
                        if (string.Compare(dc.ColumnName, "RecNum", true) == 0) continue;
                        if (dc.DataType == typeof(System.DateTime))
                            comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName, ds.Tables["tbSRFinance"].Rows[i][dc.ColumnName], 2));
                        else
                            comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName, ds.Tables["tbSRFinance"].Rows[i][dc.ColumnName]));
                    }
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RecNum", ds.Tables["tbSRFinance"].Rows[i]["RecNum"]));
                    comm.ExecuteNonQuery();
                }
                #endregion

                #region ϰﱨ±:tbSRChongQingMonth
                // tbSRChongQingMonth is updated here for every call, whereas SaveNewStateData
                // writes it only for upload type 6.
                for (i = 0; i < ds.Tables["tbSRChongQingMonth"].Rows.Count; i++)
                {
                    comm.Parameters.Clear();
                    comm.CommandText = sChongQingSql;
                    foreach (DataColumn dcn in ds.Tables["tbSRChongQingMonth"].Columns)
                    {
                        dc = dcn;
                        if (string.Compare(dc.ColumnName, "RecNum", true) == 0) continue;
                        if (dc.DataType == typeof(System.DateTime))
                            comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName, ds.Tables["tbSRChongQingMonth"].Rows[i][dc.ColumnName], 2));
                        else
                            comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName, ds.Tables["tbSRChongQingMonth"].Rows[i][dc.ColumnName]));
                    }
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RecNum", ds.Tables["tbSRChongQingMonth"].Rows[i]["RecNum"]));
                    comm.ExecuteNonQuery();
                }
                #endregion
                // The commit comes only after all five groups of updates, so an exception in any
                // later group also undoes the basic-info update.
                trans.Commit();
                return true;
            }
            catch (Exception exp)
            {
                // trans is null only if the exception came from CreateCommand or BeginTransaction,
                // before any statement ran.
                if (trans != null) trans.Rollback();
                strErrMsg = exp.Message;
                return false;
            }
            finally
            {
                // The transaction and command are disposed and the connection closed on every
                // exit, including the return after the commit.
                if (trans != null) trans.Dispose();
                if (comm != null) comm.Dispose();
                comm = null;
                trans = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// Returns a new DataSet holding tbUserInfo and tbdepart, or null with strErrMsg set when
        /// the connection or a query fails. strStateDate is the statistics date, bound as a
        /// parameter in three places.
        /// </summary>
        public DataSet ExportCorpUserDetailDataSet(string strStateDate, out string strErrMsg)
        {
            strErrMsg = "";

            #region ݼ
            DataSet eds = null;
            BelralinCommand comm = null;
            BelralinDataAdapter da = null;
            #endregion

            #region  ִҵԱSQL
            // Selects employees whose current engagement started on or before the date and has not
            // ended before it, limited to WorkThingNum 001, 002 or 003. The left join keeps
            // employees with no tbRegThing row still valid at that date, giving a NULL
            // RegEngineerTypeNum, and repeats an employee once for each valid row.
            string sgetUserInfoDataSql = @"Select tbRegThing.RegEngineerTypeNum,tbUserInfo.NowEngageDate,tbUserInfo.NowEngageEDate,tbUserInfo.TechTitleNum, (select TechTitleLevel from tbTechTitleDic where TechTitleNum=tbUserInfo.TechTitleNum) as TechTitleLevel " +
                                          "From tbUserInfo tbUserInfo left join tbRegThing on (tbRegThing.UserNum=tbUserInfo.UserNum and (AvailabilityDate  is NULL or  AvailabilityDate >=@StatDate1)) " +
                                          "Where tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<=@StatDate2 " +
                                          "AND (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>=@StatDate3) and tbUserInfo.WorkThingNum in ('001','002','003')";
            #endregion
            #region SQL
            // Departments come out ordered by PreDepartNum and then SortNum, so rows sharing a
            // PreDepartNum are grouped together in their sort order.
            string sDepartSql = "select * from tbdepart order by PreDepartNum,SortNum";
            #endregion

            // A date passed already quoted for inline SQL, such as "'2011-12-31'", is bound as 2011-12-31.
            string strStatDateValue = strStateDate == null ? null : strStateDate.Trim().Trim('\'');
            // A failed connection returns null before any DataSet is created.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                comm = m_UserInfo.CreateCommand();
                comm.CommandText = sgetUserInfoDataSql;
                // Each placeholder in the SQL has its own name, so the same value is bound three
                // times, each with the extra argument -1.
                comm.Parameters.Add(m_UserInfo.CreateParamter("@StatDate1", strStatDateValue, -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@StatDate2", strStatDateValue, -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@StatDate3", strStatDateValue, -1));
                da = m_UserInfo.CreateDataAdapter(comm);
                eds = new DataSet();
                // The first fill runs the date query and is given the table name tbUserInfo.
                m_UserInfo.DataAdapterFill(da, eds, "tbUserInfo");
                // The date parameters are removed before the adapter's select text is switched to
                // the department query, which takes no parameters.
                comm.Parameters.Clear();
                da.SelectCommand.CommandText = sDepartSql;
                m_UserInfo.DataAdapterFill(da, eds, "tbdepart");
                return eds;
            }
            catch (Exception exp)
            {
                // Any failure in either query or fill ends here with null and the exception
                // message.
                strErrMsg = exp.Message;
                return null;
            }
            finally
            {
                if (eds != null) eds.Dispose();
                if (comm != null) comm.Dispose();
                comm = null;
                eds = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }
    }
}
