/*
 * Saves, reorders and reads report records through the shared m_UserInfo connection helper. Each
 * method opens the connection first, does its work inside try, and closes the connection in
 * finally. The two write methods run every statement in one transaction, commit at the end, and
 * roll back on any exception. The two read methods fill a DataSet through a single adapter,
 * changing only its SelectCommand text between fills so the parameter added once is reused. The
 * Gansu reader adds print-ready columns, while the Xinjiang reader also caches lookup tables in
 * m_UserInfo.DidscDS.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Epdm.OperationLogic
{
    public partial class OutProRecordManagerClass
    {
        /// <summary>
        /// Replaces the corporation basic-info row for strID with the first row of dt and returns 1
        /// on commit. It returns 0 after showing a message when connecting fails or any statement
        /// throws, and -1 when the user declines to re-save an already reported record. strBarCode
        /// stays "" unless a new barcode was generated, and then it carries that barcode back to
        /// the caller.
        /// </summary>
        public int SaveGanSu_CorpBasicInfo(string strID, DataTable dt, out string strBarCode)
        {
            strBarCode = "";
            string sErr = "";
            string sLocalCmd = "";
            BelralinCommand command = null;
            BelralinTransaction dbtran = null;

            object CmdRet = null;

             // This check sits outside the try block, so on failure no command or transaction
             // exists, and the finally block with CloseConnection does not run.
             if (!m_UserInfo.InitConnection(out sErr))
             {
                 MessageBox.Show(null, sErr, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                 return 0;
             }

             try
             {
                 command = m_UserInfo.CreateCommand();
                 // Binding the command to the transaction makes the barcode update, the send-time
                 // reset, the delete and the insert succeed or roll back together.
                 dbtran = m_UserInfo.BeginTransaction();
                 command.Transaction = dbtran;
                 
                 command.CommandText = "select SENDSUCCESSTIME from TBUPFILE where UPFILENUM =@UPFILENUM";
                 command.Parameters.Add(m_UserInfo.CreateParamter("@UPFILENUM", strID, -1));
                 CmdRet = command.ExecuteScalar();
                 // A stored SENDSUCCESSTIME means this upload record was already sent. Only in
                 // that case is a fresh barcode built and the send time cleared, and the user must
                 // confirm first.
                 if (CmdRet != null && CmdRet != DBNull.Value)
                 {
                     // Returning -1 here happens inside try, so nothing is committed and the
                     // finally block still disposes the transaction and command and closes the
                     // connection.
                     if (MessageBox.Show(null, "该申报记录已上报，请保存后重新上报否则数据无效！是否保存修改？", "确认",
                         MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return -1;

                   
                    string barCode = "";
                   
                    // Builds the prefix from FullCorpCode, the current year and month as yyyyMM,
                    // and the literal "12". A six-digit running number is appended to it below.
                    strBarCode = m_UserInfo.FullCorpCode + DateTime.Now.ToString("yyyyMM") + "12";
                    command.CommandText = "Select Max(BarCode) from GS_RecCorpBasicInfo where BarCode like @BARCODE";
                    command.Parameters.Clear();
                    command.Parameters.Add(m_UserInfo.CreateParamter("@BARCODE", strBarCode + "%", -1));
                    // Takes the highest barcode already stored with this prefix. When none exists,
                    // numbering starts at 000001.
                    CmdRet = command.ExecuteScalar();
                    if (CmdRet == null || CmdRet == DBNull.Value)
                    {
                        barCode = "000001";
                    }
                    else
                    {
                        // Keeps zero padding by adding 1000000. For example, a stored suffix
                        // "000041" gives 1000000 + 41 + 1 = 1000042, and dropping the first
                        // character leaves "000042".
                        barCode = CmdRet.ToString().Substring(CmdRet.ToString().Length - 6);
                        barCode = (1000000 + int.Parse(barCode) + 1).ToString();
                        barCode = barCode.Substring(1);
                    }
                    // The finished barcode is the prefix followed by the six-digit suffix. It is
                    // both returned and written into the inserted row.
                    strBarCode = strBarCode + barCode;
                    // This update is applied to the existing row, which the delete below removes
                    // right after; the insert below writes the new barcode in place of the BarCode
                    // value of the incoming table.
                    command.CommandText = "Update GS_RecCorpBasicInfo set BarCode=@BARCODE where RecordNum=@RECORDNUM";
                    command.Parameters.Clear();
                    command.Parameters.Add(m_UserInfo.CreateParamter("@BARCODE", strBarCode, -1));
                    command.Parameters.Add(m_UserInfo.CreateParamter("@RECORDNUM", strID, -1));
                    command.ExecuteNonQuery();

                    // Clearing the send time marks the record as not yet sent. A later save
                    // therefore skips barcode generation until the record is sent again and the
                    // time is set.
                    command.CommandText = "Update TBUPFILE set SENDSUCCESSTIME=null where UPFILENUM=@UPFILENUM";
                    command.Parameters.Clear();
                    command.Parameters.Add(m_UserInfo.CreateParamter("@UPFILENUM", strID, -1));
                    command.ExecuteNonQuery();
                }
                
                 // Runs on both paths, so each save replaces the stored row as a whole with the
                 // row from dt instead of updating individual fields.
                 command.CommandText = "delete from GS_RecCorpBasicInfo where RecordNum=@RECORDNUM";
                 command.Parameters.Clear();
                 command.Parameters.Add(m_UserInfo.CreateParamter("@RECORDNUM", strID, -1));
                 command.ExecuteNonQuery();

                sLocalCmd = "insert into GS_RecCorpBasicInfo({0}) values({1})";
                string columns = "";
                string values = "";

               // Builds the column list and the matching placeholders in the same column order.
               // Column names are upper-cased and bracketed in the column list.
               foreach(DataColumn dc in dt.Columns)
               {
                   columns += ",[" + dc.ColumnName.ToUpper()+"]";
                   values += ",@" + dc.ColumnName;
               }

               // Drops the leading comma added by the loop. A dt with no columns leaves the
               // strings empty, so Substring throws, and the catch rolls back and returns 0.
               columns = columns.Substring(1);
               values = values.Substring(1);

               sLocalCmd = string.Format(sLocalCmd, columns, values);
               command.CommandText = sLocalCmd;
               command.Parameters.Clear();
               foreach(DataColumn dc in dt.Columns)
               {
                   // Only dt.Rows[0] is written, and any further rows are ignored. A column named
                   // "barcode", in any letter case, takes the generated barcode when there is one,
                   // and every other value is copied from the row as-is.
                   command.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), (strBarCode != "" && dc.ColumnName.ToLower() == "barcode") ? (object)strBarCode : dt.Rows[0][dc.ColumnName], -1));
               }

               command.ExecuteNonQuery();

                 dbtran.Commit();
                return 1;
             }
             catch (Exception e)
             {
                 // Undoes the barcode update, the send-time reset and the delete, so a failed
                 // insert leaves the previous row in place.
                 if (dbtran != null) dbtran.Rollback();

                 MessageBox.Show(null, e.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                 return 0;
             }
             finally
            {
             // Runs after commit, after the -1 return and after exceptions alike, so the
             // connection is closed on every path that got past InitConnection.
             if (dbtran != null) dbtran.Dispose();
             if (command != null) command.Dispose();
                 m_UserInfo.CloseConnection();
                dbtran = null;
                command = null;
             }
        }

        /// <summary>
        /// Writes each row's SortNum back to the table named by table.TableName, matching rows by
        /// RecordNum and Row_GUID. Every row of table must have SortNum and Row_GUID columns.
        /// Returns false with strErrMsg set when connecting or any update fails. An empty table
        /// commits nothing and returns true.
        /// </summary>
        public bool UpdateGanSuTechUserSortNum(string strRecordNum, DataTable table, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinTransaction dbtran = null;
            BelralinCommand command = null;

            // The same key name is used in the WHERE clause and to read the key value from each
            // DataRow, so it must match in both the database and the DataTable.
            string strKeyField = "Row_GUID";

            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;

            try
            {
                command = m_UserInfo.CreateCommand();
                dbtran = m_UserInfo.BeginTransaction();
                command.Transaction = dbtran;

                foreach (DataRow dr in table.Rows)
                {
                    // The RecordNum condition limits each update to rows of the given record, even
                    // if the same Row_GUID could appear elsewhere.
                    command.CommandText = string.Format("update {0} set SortNum=@SORTNUM where RecordNum=@RECORDNUM and {1}=@KEYVALUE", table.TableName, strKeyField);
                    command.Parameters.Clear();
                    command.Parameters.Add(m_UserInfo.CreateParamter("@SORTNUM", dr["SortNum"], -1));
                    command.Parameters.Add(m_UserInfo.CreateParamter("@RECORDNUM", strRecordNum, -1));
                    command.Parameters.Add(m_UserInfo.CreateParamter("@KEYVALUE", dr[strKeyField], -1));
                    command.ExecuteNonQuery();
                }

                dbtran.Commit();
                return true;
            }
            catch (Exception e)
            {
                // One failing row rolls back every update made earlier in the loop, so sort
                // numbers are never left half applied.
                if (dbtran != null) dbtran.Rollback();
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (dbtran != null) dbtran.Dispose();
                if (command != null) command.Dispose();
                m_UserInfo.CloseConnection();
                dbtran = null;
                command = null;
            }
        }

        /// <summary>
        /// Loads one Gansu record and its technical people for printing. Display-only columns are
        /// added and filled from the raw values. Returns null with strErrMsg set when connecting or
        /// loading fails.
        /// </summary>
        public DataSet ReadGanSuPrintDataSet(string strID, out string strErrMsg)
        {
            strErrMsg = "";
            DataSet ds = null;
            BelralinCommand cmd = null;
            BelralinDataAdapter adp = null;

            // The left joins keep the record even when a type or situation code has no dictionary
            // entry, in which case the joined name is null.
            string strCmd = @"select A.*,B.ProjectTypeName,C.ProjectSituationName from GS_RecCorpBasicInfo A left join GS_BuildProjectTypeDic B
       on A.BuildProjectType=B.ProjectTypeNum
 left join GS_TheProjectSituationDic C
       on A.TheProjectSituation=C.ProjectSituationNum
 where A.RecordNum=@RECORDNUM ";
            // SortNum is also exposed as Node and used for ordering, so the pairing loop below
            // works in sort order.
            string strCmd1 = "select A.*,B.TechTitleName,A.SortNum as Node from GS_RecTechPeople A left join tbTechTitleDic B\r\n" +
" on A.TechTitleNum        =B.TechTitleNum where A.RecordNum=@RECORDNUM order by SortNum";
            

            if (!m_UserInfo.InitConnection(out strErrMsg))return null;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strCmd;
                // Added once and reused by the second fill, because only CommandText changes
                // before it.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@RECORDNUM", strID, -1));
                adp = m_UserInfo.CreateDataAdapter(cmd);
                ds = new DataSet();
                m_UserInfo.DataAdapterFill(adp, ds, "GS_RecCorpBasicInfo");

                adp.SelectCommand.CommandText = strCmd1;
                m_UserInfo.DataAdapterFill(adp, ds, "GS_RecTechPeople");
                // The string columns are added after the fill because they have no database
                // column. The print layout reads formatted text and check marks from them.
                ds.Tables["GS_RecCorpBasicInfo"].Columns.Add("StrBargainSignDate", typeof(string));
                ds.Tables["GS_RecCorpBasicInfo"].Columns.Add("StrBranchRegAvailableDate", typeof(string));
                ds.Tables["GS_RecCorpBasicInfo"].Columns.Add("StrReportDate", typeof(string));
                ds.Tables["GS_RecCorpBasicInfo"].Columns.Add("IsSetBranch_1", typeof(string));
                ds.Tables["GS_RecCorpBasicInfo"].Columns.Add("IsSetBranch_0", typeof(string));
                ds.Tables["GS_RecCorpBasicInfo"].Columns.Add("IsBranchReg_1", typeof(string));
                ds.Tables["GS_RecCorpBasicInfo"].Columns.Add("IsBranchReg_0", typeof(string));
                ds.Tables["GS_RecCorpBasicInfo"].Columns.Add("BuildProjectType_1", typeof(string));
                ds.Tables["GS_RecCorpBasicInfo"].Columns.Add("BuildProjectType_2", typeof(string));
                ds.Tables["GS_RecCorpBasicInfo"].Columns.Add("BuildProjectType_3", typeof(string));

                ds.Tables["GS_RecCorpBasicInfo"].Columns.Add("TheProjectSituation_1", typeof(string));
                ds.Tables["GS_RecCorpBasicInfo"].Columns.Add("TheProjectSituation_2", typeof(string));
                ds.Tables["GS_RecCorpBasicInfo"].Columns.Add("TheProjectSituation_3", typeof(string));

                ds.Tables["GS_RecCorpBasicInfo"].Columns.Add("IsFormatBargain_1", typeof(string));
                ds.Tables["GS_RecCorpBasicInfo"].Columns.Add("IsFormatBargain_0", typeof(string));

                foreach (DataRow dr in ds.Tables["GS_RecCorpBasicInfo"].Rows)
                {
                    // Null dates leave the text columns empty. BargainSignDate is written with
                    // hyphens, and BranchRegAvailableDate with the Chinese year, month and day
                    // markers.
                    if (dr["BargainSignDate"] != DBNull.Value)
                        dr["StrBargainSignDate"] = ((DateTime)dr["BargainSignDate"]).ToString("yyyy-MM-dd");

                    if (dr["BranchRegAvailableDate"] != DBNull.Value)
                        dr["StrBranchRegAvailableDate"] = ((DateTime)dr["BranchRegAvailableDate"]).ToString("yyyy年MM月dd日");

                   

                    if (dr["ReportDate"] != DBNull.Value)
                    {
                        // Year, month and day are passed as digit strings to the UserInfo helpers,
                        // and their results are joined with the year, month and day markers.
                        DateTime dtReport = (DateTime)dr["ReportDate"];

                        string dtStrRepoet = string.Format("{0}年{1}月{2}日"
                            , UserInfo.GetChineseYear(dtReport.ToString("yyyy"))
                            , UserInfo.GetChineseMonth(dtReport.ToString("MM"))
                            , UserInfo.GetChineseDay(dtReport.ToString("dd")));
                        dr["StrReportDate"] = dtStrRepoet;
                    }

                    // Exactly one column of each _1/_0 pair gets "√". Any value other than "1",
                    // including DBNull, whose ToString is empty, marks the _0 column.
                    if (dr["IsSetBranch"].ToString() == "1")
                        dr["IsSetBranch_1"] = "√";
                    else
                        dr["IsSetBranch_0"] = "√";


                    if (dr["IsBranchReg"].ToString() == "1")
                        dr["IsBranchReg_1"] = "√";
                    else
                        dr["IsBranchReg_0"] = "√";

                    // Only the codes 1, 2 and 3 mark a column. A null or any other code leaves all
                    // three BuildProjectType columns empty.
                    if (dr["BuildProjectType"] != DBNull.Value)
                    {
                        if (dr["BuildProjectType"].ToString() == "1")
                            dr["BuildProjectType_1"] = "√";

                        else if (dr["BuildProjectType"].ToString() == "2")
                            dr["BuildProjectType_2"] = "√";

                        else if (dr["BuildProjectType"].ToString() == "3")
                            dr["BuildProjectType_3"] = "√";
                    }
                    // Same scheme as BuildProjectType: codes 1 to 3 each tick one column, and
                    // anything else ticks none.
                    if (dr["TheProjectSituation"] != DBNull.Value)
                    {
                        if (dr["TheProjectSituation"].ToString() == "1")
                            dr["TheProjectSituation_1"] = "√";

                        else if (dr["TheProjectSituation"].ToString() == "2")
                            dr["TheProjectSituation_2"] = "√";

                        else if (dr["TheProjectSituation"].ToString() == "3")
                            dr["TheProjectSituation_3"] = "√";
                    }

                    // Like IsSetBranch, any value but "1" marks the _0 column.
                    if (dr["IsFormatBargain"].ToString() == "1")
                        dr["IsFormatBargain_1"] = "√";
                    else
                        dr["IsFormatBargain_0"] = "√";
                }

                ds.Tables["GS_RecTechPeople"].Columns.Add("UserName2", typeof(string));
                ds.Tables["GS_RecTechPeople"].Columns.Add("SpecialtyName2", typeof(string));
                ds.Tables["GS_RecTechPeople"].Columns.Add("TitleQualification2", typeof(string));

                // Folds the people into two per printed row. Each even-indexed row copies the next
                // row's name, specialty and title into its *2 columns, and each odd-indexed row is
                // deleted. With five people, row 0 takes row 1, row 2 takes row 3, row 4 keeps
                // empty *2 columns, and three rows remain. Indexing stays valid during the loop
                // because Delete on a row in the Unchanged state only marks it.
                for (int ir = 0; ir < ds.Tables["GS_RecTechPeople"].Rows.Count; ir++)
                {
                    if (ir % 2 == 0)
                    {
                        if (ds.Tables["GS_RecTechPeople"].Rows.Count > ir + 1)
                        {
                            ds.Tables["GS_RecTechPeople"].Rows[ir]["UserName2"] = ds.Tables["GS_RecTechPeople"].Rows[ir + 1]["UserName"];
                            ds.Tables["GS_RecTechPeople"].Rows[ir]["SpecialtyName2"] = ds.Tables["GS_RecTechPeople"].Rows[ir + 1]["SpecialtyName"];
                            ds.Tables["GS_RecTechPeople"].Rows[ir]["TitleQualification2"] = ds.Tables["GS_RecTechPeople"].Rows[ir + 1]["TitleQualification"];
                        }
                    }
                    else
                    {
                        ds.Tables["GS_RecTechPeople"].Rows[ir].Delete();
                    }
                }
                // Removes the rows marked as deleted, so the table holds only the paired rows.
                ds.Tables["GS_RecTechPeople"].AcceptChanges();

                return ds;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (cmd != null) cmd.Dispose();
                cmd = null;
                ds= null;
                // Closes the adapter and the connection on every path after InitConnection
                // succeeded.
                m_UserInfo.CloseDbDataAdapter(adp);
                m_UserInfo.CloseConnection();
                adp = null;
            }
        }

        /// <summary>
        /// Loads one Xinjiang branch case by CaseNum into seven tables. It then makes sure the
        /// lookup tables used to show its codes exist in m_UserInfo.DidscDS. Returns null with
        /// strErrMsg set when connecting or any fill fails.
        /// </summary>
        public DataSet ReadXinJiangBranchRecordDataSet(string strRecordNum, out string strErrMsg)
        {
            strErrMsg = "";
            DataSet ds = null;
            BelralinCommand cmd = null;
            BelralinDataAdapter adp = null;

            string strCmd = "select A.*,B.StateName from tbXJCaseBasicInfo A left join tbStateDic B on A.StateNum=B.StateNum where A.CaseNum=@CASENUM";
            string strCmd1 = @"select tbXJCaseAptitude.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName
from tbXJCaseAptitude tbXJCaseAptitude
left join tbTradeTypeDic
      on tbXJCaseAptitude.TradeTypeNum=tbTradeTypeDic.TradeTypeNum
left join tbTradeTypeBoundDic
       on (tbXJCaseAptitude.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum
           and tbXJCaseAptitude.TradeBoundNum=tbTradeTypeBoundDic.TradeBoundNum)
left join tbCertTitleLevelDic
       on tbXJCaseAptitude.TitleLevelNum = tbCertTitleLevelDic.TitleLevel
 where tbXJCaseAptitude.CaseNum=@CASENUM";

            // The pieces are concatenated into one statement that adds sex, technical title and
            // registered engineer type names to each person row, ordered by SortNum.
            string strCmd2 = "select t.*,tbsexdic.sexName,tbTechTitleDic.TechTitleName,tbRegEngineerTypeDic.RegEngineerTypeName from tbXJCaseUser  t    left join tbsexdic       tbsexdic       on t.sex         = tbsexdic.sexNum   left join tbTechTitleDic tbTechTitleDic on t.TechTitleNum= tbTechTitleDic.TechTitleNum    left join tbRegEngineerTypeDic tbRegEngineerTypeDic on t." +
"RegEngi" +
"neerTypeNum= tbRegEngineerTypeDic.RegEngineerTypeNum     where " +
"CaseNum=@CASENUM order by SortNum";
            string strCmd3 = "select * from tbXJCaseBranchHead   where CaseNum=@CASENUM";
            string strCmd4 = "select A.*,B.CityName from tbXJCaseProject A left join tbCityDic B on A.CityNum=B.CityNum where A.CaseNum=@CASENUM order by A.SortNum";
            string strCmd5 = "select * from tbXJCaseEquip     where CaseNum=@CASENUM order by SortNum";
            string strCmd6 = @"select tbXJCaseCertInfo.*, tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName
from tbXJCaseCertInfo
 left join tbTradeTypeDic
      on tbXJCaseCertInfo.TradeTypeNum=tbTradeTypeDic.TradeTypeNum
left join tbTradeTypeBoundDic
       on (tbXJCaseCertInfo.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum
           and tbXJCaseCertInfo.TradeBoundNum=tbTradeTypeBoundDic.TradeBoundNum)
left join tbCertTitleLevelDic
       on tbXJCaseCertInfo.TitleLevelNum = tbCertTitleLevelDic.TitleLevel
 where tbXJCaseCertInfo.CaseNum=@CASENUM order by SortNum";

          
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strCmd;
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@CASENUM", strRecordNum, -1));
                adp = m_UserInfo.CreateDataAdapter(cmd);
                ds = new DataSet();
                // Each fill is given the table name that callers use to find the result in ds.
                m_UserInfo.DataAdapterFill(adp, ds, "tbXJCaseBasicInfo");
               
                adp.SelectCommand.CommandText = strCmd1;
                m_UserInfo.DataAdapterFill(adp, ds, "tbXJCaseAptitude");

                adp.SelectCommand.CommandText = strCmd2;
                m_UserInfo.DataAdapterFill(adp, ds, "tbXJCaseUser");

                adp.SelectCommand.CommandText = strCmd3;
                m_UserInfo.DataAdapterFill(adp, ds, "tbXJCaseBranchHead");

                adp.SelectCommand.CommandText = strCmd4;
                m_UserInfo.DataAdapterFill(adp, ds, "tbXJCaseProject");

                adp.SelectCommand.CommandText = strCmd5;
                m_UserInfo.DataAdapterFill(adp, ds, "tbXJCaseEquip");

                adp.SelectCommand.CommandText = strCmd6;
                m_UserInfo.DataAdapterFill(adp, ds, "tbXJCaseCertInfo");

                // The clear must come after the last case fill, which still needs @CASENUM,
                // because the dictionary queries below take no parameters.
                adp.SelectCommand.Parameters.Clear();

                // Each lookup table is loaded into m_UserInfo.DidscDS only when it is not there
                // yet. Later calls that find it already present skip the query, so these tables
                // are filled at most once through this path.
                if (!m_UserInfo.DidscDS.Tables.Contains("tbTradeTypeDic"))
                {
                    adp.SelectCommand.CommandText = "SELECT * FROM tbTradeTypeDic ORDER BY TradeTypeNum";
                    m_UserInfo.DataAdapterFill(adp, m_UserInfo.DidscDS, "tbTradeTypeDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbTradeTypeBoundDic"))
                {
                    adp.SelectCommand.CommandText = "SELECT * FROM tbTradeTypeBoundDic ORDER BY TRADETYPENUM";
                    m_UserInfo.DataAdapterFill(adp, m_UserInfo.DidscDS, "tbTradeTypeBoundDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbCertTitleLevelDic"))
                {
                    adp.SelectCommand.CommandText = "SELECT * FROM tbCertTitleLevelDic order by TitleLevel";
                    m_UserInfo.DataAdapterFill(adp, m_UserInfo.DidscDS, "tbCertTitleLevelDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbSexDic"))
                {
                    adp.SelectCommand.CommandText = "SELECT * FROM TBSEXDIC";
                    m_UserInfo.DataAdapterFill(adp, m_UserInfo.DidscDS, "tbSexDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbDutyDic"))
                {
                    adp.SelectCommand.CommandText = "SELECT * FROM TBDUTYDIC order by sortNum";
                    m_UserInfo.DataAdapterFill(adp, m_UserInfo.DidscDS, "tbDutyDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbTechTitleDic"))
                {
                    adp.SelectCommand.CommandText = "SELECT * FROM TBTECHTITLEDIC";
                    m_UserInfo.DataAdapterFill(adp, m_UserInfo.DidscDS, "tbTechTitleDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbRegEngineerTypeDic"))
                {
                    adp.SelectCommand.CommandText = "SELECT * FROM TBREGENGINEERTYPEDIC";
                    m_UserInfo.DataAdapterFill(adp, m_UserInfo.DidscDS, "tbRegEngineerTypeDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbNationDic"))
                {
                    adp.SelectCommand.CommandText = "SELECT * FROM TBNATIONDIC";
                    m_UserInfo.DataAdapterFill(adp, m_UserInfo.DidscDS, "tbNationDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbStateDic"))
                {
                    adp.SelectCommand.CommandText = "SELECT * FROM TBSTATEDIC ORDER BY xzqdm";
                    m_UserInfo.DataAdapterFill(adp, m_UserInfo.DidscDS, "tbStateDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbCityDic"))
                {
                    adp.SelectCommand.CommandText = "SELECT * FROM TBCITYDIC ORDER BY CITYNUM";
                    m_UserInfo.DataAdapterFill(adp, m_UserInfo.DidscDS, "tbCityDic");
                }

                // The returned set holds only the seven case tables, while the lookup tables are
                // reached through m_UserInfo.DidscDS.
                return ds;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (cmd != null) cmd.Dispose();
                cmd = null;
                ds = null;
                m_UserInfo.CloseDbDataAdapter(adp);
                m_UserInfo.CloseConnection();
                adp = null;
            }
        }
    }
}
