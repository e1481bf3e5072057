/*
 * Loads and saves the single-project and periodic filing records for a corporation, using the
 * connection, command, adapter and parameter factories on m_UserInfo. The two Read methods fill
 * one DataSet with several named tables that share one @RECORDNUM filter, then add string columns
 * with formatted dates. The three Save methods run one transaction: if TBUPFILE shows the record
 * was already reported, they ask the user, issue a new bar code and clear the sent time, then
 * delete the stored row and insert the first row of the given table. UpdateAnHuiDingQiSortNum
 * writes back reordered SortNum values. Every public method opens the connection first and closes
 * it in its finally block.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;

namespace Epdm.OperationLogic
{
    public partial class OutProRecordManagerClass_NeiMeng
    {
        /// <summary>
        /// Returns the print data for record strID, or null with the error text in strErrMsg if the
        /// connection cannot open or any query or row step throws.
        /// </summary>
        public DataSet ReadNeiMengSinglePrintDataSet(string strID, out string strErrMsg)
        {
            strErrMsg = "";
            DataSet dstable = null;
            BelralinCommand tmpCommand = null;
            BelralinDataAdapter tmpBelralinAdaper = null;
            // The inner join keeps only corporation rows that have a matching NM_SingleProject
            // row, so a record with no project yields an empty table and the Rows[0] read below
            // throws.
            string sqlCorpBasicInfo = "select A.*,C.* from NM_SingleCorpBasicInfo A inner join NM_SingleProject C on A.RecordNum=C.RecordNum  where A.RecordNum=@RECORDNUM ";
            // This query and the next differ only in the RegEngineertypeNum null test: people with
            // no registered engineer type go to one table, people with a type go to another.
            string sqlreggcs = "select A.*,B.TechTitleName,C.RegEngineerTypeName,D.SexName,A.SortNum as Node from NM_SingleTechPeople A left join tbTechTitleDic B       on A.TechTitleNum        =B.TechTitleNum  left join tbRegEngineerTypeDic C on A.RegEngineerTypeNum  =C.RegEngineerTypeNum left join tbSexDic D       on A.Sex        =D.SexNum  where A.RecordNum=@RECORDNUM and A.RegEngineertypeNum is null order by SortNum";
            string sqlzcgcs = "select A.*,B.TechTitleName,C.RegEngineerTypeName,D.SexName,A.SortNum as Node from NM_SingleTechPeople A left join tbTechTitleDic B       on A.TechTitleNum        =B.TechTitleNum  left join tbRegEngineerTypeDic C on A.RegEngineerTypeNum  =C.RegEngineerTypeNum left join tbSexDic D       on A.Sex        =D.SexNum  where A.RecordNum=@RECORDNUM and A.RegEngineertypeNum is not null order by SortNum";
            // Same pair of queries against the NM_SingleXCTechPeople table.
            string sqlregxcgcs = "select A.*,B.TechTitleName,C.RegEngineerTypeName,D.SexName,A.SortNum as Node from NM_SingleXCTechPeople A left join tbTechTitleDic B       on A.TechTitleNum        =B.TechTitleNum  left join tbRegEngineerTypeDic C on A.RegEngineerTypeNum  =C.RegEngineerTypeNum left join tbSexDic D       on A.Sex        =D.SexNum  where A.RecordNum=@RECORDNUM and A.RegEngineertypeNum is null order by SortNum";
            string sqlzcxcgcs = "select A.*,B.TechTitleName,C.RegEngineerTypeName,D.SexName,A.SortNum as Node from NM_SingleXCTechPeople A left join tbTechTitleDic B       on A.TechTitleNum        =B.TechTitleNum  left join tbRegEngineerTypeDic C on A.RegEngineerTypeNum  =C.RegEngineerTypeNum left join tbSexDic D       on A.Sex        =D.SexNum  where A.RecordNum=@RECORDNUM and A.RegEngineertypeNum is not null order by SortNum";
            // InitConnection must succeed before any command is created; on failure strErrMsg
            // holds its message and nothing else runs.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                tmpCommand = m_UserInfo.CreateCommand();
                tmpCommand.CommandText = sqlCorpBasicInfo;
                // This single parameter stays on the command for every query below, so each one is
                // filtered by the same record number.
                tmpCommand.Parameters.Add(m_UserInfo.CreateParamter("@RECORDNUM", strID, -1));
                tmpBelralinAdaper = m_UserInfo.CreateDataAdapter(tmpCommand);
                dstable = new DataSet();
                m_UserInfo.DataAdapterFill(tmpBelralinAdaper, dstable, "NM_SingleCorpBasicInfo");
                // Only the SQL text changes between fills; the adapter keeps the same command
                // object and therefore the @RECORDNUM parameter.
                tmpBelralinAdaper.SelectCommand.CommandText = sqlreggcs;
                // The null-type query fills NM_SingleTechPeople, and further down the not-null
                // query fills NM_SingleRegPeople, so table names follow the engineer-type split
                // and not the variable names.
                m_UserInfo.DataAdapterFill(tmpBelralinAdaper, dstable, "NM_SingleTechPeople");
                tmpBelralinAdaper.SelectCommand.CommandText = sqlregxcgcs;
                m_UserInfo.DataAdapterFill(tmpBelralinAdaper, dstable, "NM_SingleXCTechPeople");
                tmpBelralinAdaper.SelectCommand.CommandText = sqlzcgcs;
                m_UserInfo.DataAdapterFill(tmpBelralinAdaper, dstable, "NM_SingleRegPeople");
                tmpBelralinAdaper.SelectCommand.CommandText = sqlzcxcgcs;
                m_UserInfo.DataAdapterFill(tmpBelralinAdaper, dstable, "NM_SingleXCRegPeople");
                // Reads row 0 without a count check; an empty corporation table throws and the
                // method returns null through the catch. A blank or whitespace-only buildarea in
                // that first row is replaced by the fixed text "空".
                if (dstable.Tables["NM_SingleCorpBasicInfo"].Rows[0]["buildarea"].ToString().Trim() == "")
                {
                    dstable.Tables["NM_SingleCorpBasicInfo"].Rows[0]["buildarea"] = "空";
                }
                // StrReportDate is added only if the query did not already return such a column,
                // so a second call on the same columns never fails on a duplicate name.
                if (!dstable.Tables["NM_SingleCorpBasicInfo"].Columns.Contains("StrReportDate")) dstable.Tables["NM_SingleCorpBasicInfo"].Columns.Add("StrReportDate", typeof(string));
                foreach (DataRow dr in dstable.Tables["NM_SingleCorpBasicInfo"].Rows)
                {
                    if (dr["ReportDate"] != DBNull.Value)
                    {
                        DateTime egcsj = (DateTime)dr["ReportDate"];
                        // The year, month and day of ReportDate are passed as "yyyy", "MM" and
                        // "dd" strings to the UserInfo helpers and joined with 年, 月 and 日; a null
                        // ReportDate leaves StrReportDate empty.
                        string sshrq = string.Format("{0}年{1}月{2}日", UserInfo.GetChineseYear(egcsj.ToString("yyyy")), UserInfo.GetChineseMonth(egcsj.ToString("MM")), UserInfo.GetChineseDay(egcsj.ToString("dd")));
                        dr["StrReportDate"] = sshrq;
                    }
                }
                return dstable;
            }
            catch (Exception ex)
            {
                // Query and conversion errors are reported only through strErrMsg; no dialog is
                // shown here.
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                // Runs on success and failure alike; the adapter is handed to CloseDbDataAdapter
                // and the connection is closed after each call.
                if (dstable != null) dstable.Dispose();
                if (tmpCommand != null) tmpCommand.Dispose();
                tmpCommand = null;
                dstable = null;
                m_UserInfo.CloseDbDataAdapter(tmpBelralinAdaper);
                m_UserInfo.CloseConnection();
                tmpBelralinAdaper = null;
            }
        }
        /// <summary>
        /// Fills the periodic filing print tables for record strID; unlike the other reader,
        /// failures show a message box and return null while strErrMsg stays empty.
        /// </summary>
        public DataSet ReadAnHuiRegularfilingformPrint(string strID, out string strErrMsg)
        {
            strErrMsg = "";
            DataSet dstable = null;
            BelralinCommand tmpCommand = null;
            BelralinDataAdapter tmpBelralinAdaper = null;
            
            // Left joins keep the corporation row even when its economic type or principal unit
            // code has no dictionary entry.
            string sqlCorpBasicInfo = "select A.*,B.EconTypeName,C.PrincipalUnitName from NM_SingleCorpBasicInfo A  left join tbEconTypeDic B on A.EconTypeNum=B.EconTypeNum left join tbPrincipalUnitDic C on A.PrincipalUnitNum=C.PrincipalUnitNum where A.RecordNum=@RECORDNUM";
            //分公司。
            string sqlDQBranch = "select A.*,C.PrincipalUnitName from AH_DQCorpBranchBasicInfo A left join tbPrincipalUnitDic C on A.PrincipalUnitNum=C.PrincipalUnitNum where A.RecordNum=@RECORDNUM";
            // SortNum is aliased as Node in each list query so the Node column exists; the loops
            // further down overwrite it.
            string sqlreg = "select A.*,B.RegEngineerTypeName,A.SortNum as Node from NM_SingleRegPeople A left join tbRegEngineerTypeDic B on A.RegEngineerTypeNum =B.RegEngineerTypeNum where A.RecordNum=@RECORDNUM order by A.SortNum";
            string sqltech = "select A.*,B.SexName,C.TechTitleName,A.SortNum as Node from NM_SingleTechPeople A left join tbSexDic B  on A.Sex =B.SexNum left join tbTechTitleDic  C  on  A.TechTitleNum=C .TechTitleNum where A.RecordNum=@RECORDNUM order by A.SortNum";
            string sqlBranchEquip = "select *,SortNum as Node from AH_DQBranchEquip where RecordNum=@RECORDNUM order by SortNum";
            string sqlProject = "select *,SortNum as Node from NM_SingleProject where RecordNum=@RECORDNUM order by SortNum";
            
            // A connection failure returns null with strErrMsg set, without a dialog.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                tmpCommand = m_UserInfo.CreateCommand();
                tmpCommand.CommandText = sqlCorpBasicInfo;
                tmpCommand.Parameters.Add(m_UserInfo.CreateParamter("@RECORDNUM", strID, -1));
                tmpBelralinAdaper = m_UserInfo.CreateDataAdapter(tmpCommand);
                dstable = new DataSet();
                // Each fill adds its own named table, in this order: corporation, branch,
                // registered people, technical people, branch equipment, projects.
                m_UserInfo.DataAdapterFill(tmpBelralinAdaper, dstable, "NM_SingleCorpBasicInfo");
                tmpBelralinAdaper.SelectCommand.CommandText = sqlDQBranch;
                m_UserInfo.DataAdapterFill(tmpBelralinAdaper, dstable, "AH_DQCorpBranchBasicInfo");
                tmpBelralinAdaper.SelectCommand.CommandText = sqlreg;
                m_UserInfo.DataAdapterFill(tmpBelralinAdaper, dstable,"NM_SingleRegPeople");
                tmpBelralinAdaper.SelectCommand.CommandText = sqltech;
                m_UserInfo.DataAdapterFill(tmpBelralinAdaper, dstable,"NM_SingleTechPeople");
                tmpBelralinAdaper.SelectCommand.CommandText = sqlBranchEquip;
                m_UserInfo.DataAdapterFill(tmpBelralinAdaper, dstable, "AH_DQBranchEquip");
                tmpBelralinAdaper.SelectCommand.CommandText = sqlProject;
                m_UserInfo.DataAdapterFill(tmpBelralinAdaper, dstable, "NM_SingleProject");
                // String copies of dates are added as new string columns so the original DateTime
                // columns stay untouched.
                if (!dstable.Tables["NM_SingleCorpBasicInfo"].Columns.Contains("StrFirstBirthDate")) dstable.Tables["NM_SingleCorpBasicInfo"].Columns.Add("StrFirstBirthDate", typeof(string));
                if (!dstable.Tables["NM_SingleCorpBasicInfo"].Columns.Contains("StrCorpBirthDate")) dstable.Tables["NM_SingleCorpBasicInfo"].Columns.Add("StrCorpBirthDate", typeof(string));
                if (!dstable.Tables["NM_SingleCorpBasicInfo"].Columns.Contains("StrReportDate")) dstable.Tables["NM_SingleCorpBasicInfo"].Columns.Add("StrReportDate", typeof(string));
                if (!dstable.Tables["NM_SingleCorpBasicInfo"].Columns.Contains("StrCorpIntro")) dstable.Tables["NM_SingleCorpBasicInfo"].Columns.Add("StrCorpIntro", typeof(string));
                foreach (DataRow dr in dstable.Tables["NM_SingleCorpBasicInfo"].Rows)
                {
                    // Dates are formatted as yyyy-MM-dd; null values leave the string column
                    // empty. A non-DateTime value in the column throws an InvalidCastException.
                    if (dr["FirstBirthDate"]!=DBNull.Value )
                        dr["StrFirstBirthDate"]=((DateTime)dr["FirstBirthDate"]).ToString("yyyy-MM-dd");
                    if (dr["CorpBirthDate"]!=DBNull.Value )
                        dr["StrCorpBirthDate"]=((DateTime)dr["CorpBirthDate"]).ToString("yyyy-MM-dd");
                    if (dr["ReportDate"] != DBNull.Value)
                    {
                        DateTime egcsj = (DateTime)dr["ReportDate"];
                        string sshrq = string.Format("{0}年{1}月{2}日", UserInfo.GetChineseYear(egcsj.ToString("yyyy")), UserInfo.GetChineseMonth(egcsj.ToString("MM")), UserInfo.GetChineseDay(egcsj.ToString("dd")));
                        dr["StrReportDate"] = sshrq;
                    }
                    // CorpIntro is stored as bytes and decoded with Encoding.Default, the system's
                    // default code page, into StrCorpIntro.
                    if (dr["CorpIntro"] != DBNull.Value)
                        dr["StrCorpIntro"] = System.Text.Encoding.Default .GetString ((byte[])dr["CorpIntro"]);
                }
                // Branch rows get the same yyyy-MM-dd copy of CorpBirthDate; the loop does nothing
                // when the record has no branch rows.
                if (!dstable.Tables["AH_DQCorpBranchBasicInfo"].Columns.Contains("StrCorpBirthDate")) dstable.Tables["AH_DQCorpBranchBasicInfo"].Columns.Add("StrCorpBirthDate", typeof(string));
                foreach (DataRow dr in dstable.Tables["AH_DQCorpBranchBasicInfo"].Rows)
                {
                    if (dr["CorpBirthDate"] != DBNull.Value)
                        dr["StrCorpBirthDate"] = ((DateTime)dr["CorpBirthDate"]).ToString("yyyy-MM-dd");
                }

                // Node becomes the 1-based row position in SortNum order, so stored SortNum values
                // 2, 5 and 9 print as 1, 2 and 3.
                for (int i = 0; i < dstable.Tables["NM_SingleRegPeople"].Rows.Count; i++)
                {
                    dstable.Tables["NM_SingleRegPeople"].Rows[i]["Node"] = i + 1;
                }
                for (int i = 0; i < dstable.Tables["NM_SingleTechPeople"].Rows.Count; i++)
                {
                    dstable.Tables["NM_SingleTechPeople"].Rows[i]["Node"] = i + 1;
                }
                // The three project date columns are formatted the same way as the corporation
                // dates.
                if (!dstable.Tables["NM_SingleProject"].Columns.Contains("StrBDate")) dstable.Tables["NM_SingleProject"].Columns.Add("StrBDate", typeof(string));
                if (!dstable.Tables["NM_SingleProject"].Columns.Contains("StrEDate")) dstable.Tables["NM_SingleProject"].Columns.Add("StrEDate", typeof(string));
                if (!dstable.Tables["NM_SingleProject"].Columns.Contains("StrComDate")) dstable.Tables["NM_SingleProject"].Columns.Add("StrComDate", typeof(string));
                // Project rows are renumbered and their dates converted in one pass.
                for (int i = 0; i < dstable.Tables["NM_SingleProject"].Rows.Count; i++)
                {
                    dstable.Tables["NM_SingleProject"].Rows[i]["Node"] = i + 1;
                    if (dstable.Tables["NM_SingleProject"].Rows[i]["BDate"] != DBNull.Value)
                    {
                        dstable.Tables["NM_SingleProject"].Rows[i]["StrBDate"] = ((DateTime)dstable.Tables["NM_SingleProject"].Rows[i]["BDate"]).ToString("yyyy-MM-dd");
                    }
                    if (dstable.Tables["NM_SingleProject"].Rows[i]["EDate"] != DBNull.Value)
                    {
                        dstable.Tables["NM_SingleProject"].Rows[i]["StrEDate"] = ((DateTime)dstable.Tables["NM_SingleProject"].Rows[i]["EDate"]).ToString("yyyy-MM-dd");
                    }
                    if (dstable.Tables["NM_SingleProject"].Rows[i]["ComDate"] != DBNull.Value)
                    {
                        dstable.Tables["NM_SingleProject"].Rows[i]["StrComDate"] = ((DateTime)dstable.Tables["NM_SingleProject"].Rows[i]["ComDate"]).ToString("yyyy-MM-dd");
                    }
                }
                // Equipment rows are renumbered 1, 2, 3… like the people and project lists.
                for (int i = 0; i < dstable.Tables["AH_DQBranchEquip"].Rows.Count; i++)
                {
                    dstable.Tables["AH_DQBranchEquip"].Rows[i]["Node"] =i + 1;
                }
               
                return dstable;
            }
            catch (Exception ex )
            {
                // Shows the exception text to the user and returns null.
                MessageBox.Show(ex.Message);
                return null;
            }
            finally
            {
                if (dstable != null) dstable.Dispose();
                if (tmpCommand != null) tmpCommand.Dispose();
                tmpCommand = null;
                dstable = null;
                m_UserInfo.CloseDbDataAdapter(tmpBelralinAdaper);
                m_UserInfo.CloseConnection();
                tmpBelralinAdaper = null;
            }
        }
        /// <summary>
        /// Replaces the stored NM_SingleCorpBasicInfo row for strID with the first row of dt.
        /// Returns 1 on commit, 0 after a connection failure or a rolled-back error (a message is
        /// shown in both cases), and -1 if the user declines to overwrite an already reported
        /// record; strBarCode is non-empty only when a new bar code was issued.
        /// </summary>
        public int SaveDanXiang_NM_SingleCorpBasicInfo(string strID, DataTable dt, out string strBarCode)
        {
            strBarCode = "";
            string strErrMsg = "";
            string tmpSql = "";
            BelralinCommand tmpCommand = null;
            BelralinTransaction tmpTransaction = null;
            object objValue = null;

            // Without a connection the user sees the error and 0 is returned before any
            // transaction exists.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                MessageBox.Show((IWin32Window)null, strErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }
            try
            {
                tmpCommand = m_UserInfo.CreateCommand();
                // Every command below runs in this one transaction, so the bar code change, the
                // sent-time reset, the delete and the insert are committed or rolled back
                // together.
                tmpTransaction = m_UserInfo.BeginTransaction();
                tmpCommand.Transaction = tmpTransaction;
                tmpCommand.CommandText = "select SENDSUCCESSTIME from TBUPFILE where UPFILENUM =@RECORDNUM";
                tmpCommand.Parameters.Add(m_UserInfo.CreateParamter("@RECORDNUM", strID, -1));
                //已上报在确认重新生成快照编号
                objValue = tmpCommand.ExecuteScalar();
                // A non-null SENDSUCCESSTIME means the record was already reported; a missing
                // TBUPFILE row or a null value skips the bar code block.
                if (objValue != null && objValue != DBNull.Value)
                {
                    DialogResult dr = MessageBox.Show((IWin32Window)null, "该申报记录已上报，请保存后重新上报否则数据无效！是否保存修改？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Returning -1 leaves the transaction uncommitted; the finally block still
                    // disposes it and closes the connection.
                    if (dr == DialogResult.No) return -1;
                    string strIndex = "";
                    // The new bar code is FullCorpCode, the current year and month as yyyyMM, the
                    // fixed two characters "05", and a six-digit running index.
                    strBarCode = m_UserInfo.FullCorpCode + System.DateTime.Now.ToString("yyyyMM") + "05";
                    tmpCommand.CommandText = "Select Max(BarCode) from NM_SingleCorpBasicInfo where BarCode like @BARCODE";
                    tmpCommand.Parameters.Clear();
                    tmpCommand.Parameters.Add(m_UserInfo.CreateParamter("@BARCODE", strBarCode + "%", -1));
                    objValue = tmpCommand.ExecuteScalar();
                    // With no existing bar code under this prefix the index starts at 000001.
                    if (objValue == null || objValue == DBNull.Value)
                        strIndex = "000001";
                    else
                    {
                        strIndex = objValue.ToString().Substring(objValue.ToString().Length - 6);
                        // The last six characters of the highest existing bar code are read as a
                        // number and incremented, then 1000000 is added and the leading digit
                        // dropped to keep six digits: ending 000041 gives 1000042 and then
                        // "000042". An ending of 999999 gives 2000000 and thus "000000"; a
                        // non-numeric ending throws and rolls back.
                        strIndex = (1000000 + int.Parse(strIndex) + 1).ToString();
                        strIndex = strIndex.Substring(1);
                    }
                    strBarCode = strBarCode + strIndex ;
                    //更新快照编号
                    tmpCommand.CommandText = "Update NM_SingleCorpBasicInfo set BarCode=@BARCODE where RecordNum=@RECORDNUM";
                    tmpCommand.Parameters.Clear();
                    tmpCommand.Parameters.Add(m_UserInfo.CreateParamter("@BARCODE", strBarCode, -1));
                    tmpCommand.Parameters.Add(m_UserInfo.CreateParamter("@RECORDNUM", strID, -1));
                    tmpCommand.ExecuteNonQuery();
                    //标记为未上报
                    tmpCommand.CommandText = "Update TBUPFILE set SENDSUCCESSTIME=null where UPFILENUM=@RECORDNUM";
                    tmpCommand.Parameters.Clear();
                    tmpCommand.Parameters.Add(m_UserInfo.CreateParamter("@RECORDNUM", strID, -1));
                    tmpCommand.ExecuteNonQuery();
                }
                // The existing row is deleted and a new one inserted, so the row's content always
                // comes entirely from dt.
                tmpCommand.CommandText = "delete from NM_SingleCorpBasicInfo where RecordNum=@RECORDNUM";
                tmpCommand.Parameters.Clear();
                tmpCommand.Parameters.Add(m_UserInfo.CreateParamter("@RECORDNUM", strID, -1));
                tmpCommand.ExecuteNonQuery();
                tmpSql = "insert into NM_SingleCorpBasicInfo({0}) values({1})";
                string strField = "", strValue = "";
                // Builds the column list and the matching parameter list from dt's columns,
                // skipping econtypename, which the reader gets from a dictionary join rather than
                // from this table.
                foreach (DataColumn dc in dt.Columns)
                {
                    if (dc.ColumnName.ToLower() == "econtypename") continue;
                    strField += ",[" + dc.ColumnName.ToUpper() + "]";
                    strValue += ",@" + dc.ColumnName;
                }
                // Substring(1) drops the leading comma; if dt has no columns left after skipping,
                // this throws and the save returns 0.
                strField = strField.Substring(1);
                strValue = strValue.Substring(1);
                tmpSql = string.Format(tmpSql, strField, strValue);
                tmpCommand.CommandText = tmpSql;
                tmpCommand.Parameters.Clear();
                foreach (DataColumn dc in dt.Columns)
                {
                    if (dc.ColumnName.ToLower() == "econtypename") continue;
                    // Values come only from dt.Rows[0]; when a new bar code was issued it replaces
                    // dt's barcode value, otherwise the barcode column is saved as given.
                    tmpCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), (strBarCode != "" && dc.ColumnName.ToLower() == "barcode") ? (object)strBarCode : dt.Rows[0][dc.ColumnName], -1));
                }
                tmpCommand.ExecuteNonQuery();
                // Commit happens only after the insert succeeds.
                tmpTransaction.Commit();
                return 1;
            }
            catch (Exception ex)
            {
                // Any failure inside the try undoes all steps run so far in this transaction.
                if (tmpTransaction != null) tmpTransaction.Rollback();
                MessageBox.Show((IWin32Window)null, ex.Message , "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }
            finally
            {
                // Cleanup runs on every path, including the -1 return.
                if (tmpTransaction != null) tmpTransaction.Dispose();
                if (tmpCommand != null) tmpCommand.Dispose();
                m_UserInfo.CloseConnection();
                tmpTransaction = null;
                tmpCommand = null;
            }
        }
        /// <summary>
        /// Same save sequence and return values as SaveDanXiang_NM_SingleCorpBasicInfo, with the
        /// bar code suffix "10", principalunitname also skipped, and the two birth dates and
        /// corporation intro passed differently to CreateParamter.
        /// </summary>
        public int SaveDingQi_AH_CorpBasicInfo(string strID, DataTable dt, out string strBarCode)
        {
            strBarCode = "";
            string strErrMsg = "";
            string tmpSql = "";
            BelralinCommand tmpCommand = null;
            BelralinTransaction tmpTransaction = null;
            object objValue = null;

            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                MessageBox.Show((IWin32Window)null, strErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }
            try
            {
                tmpCommand = m_UserInfo.CreateCommand();
                tmpTransaction = m_UserInfo.BeginTransaction();
                tmpCommand.Transaction = tmpTransaction;
                tmpCommand.CommandText = "select SENDSUCCESSTIME from TBUPFILE where UPFILENUM =@RECORDNUM";
                tmpCommand.Parameters.Add(m_UserInfo.CreateParamter("@RECORDNUM", strID, -1));
                //已上报在确认重新生成快照编号
                objValue = tmpCommand.ExecuteScalar();
                if (objValue != null && objValue != DBNull.Value)
                {
                    DialogResult dr = MessageBox.Show((IWin32Window)null, "该申报记录已上报，请保存后重新上报否则数据无效！是否保存修改？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No) return -1;
                    string strIndex = "";
                    // Prefix here is FullCorpCode + yyyyMM + "10"; the index is taken from
                    // NM_SingleCorpBasicInfo bar codes with that prefix and incremented as in the
                    // single-project save.
                    strBarCode = m_UserInfo.FullCorpCode + System.DateTime.Now.ToString("yyyyMM") + "10";
                    tmpCommand.CommandText = "Select Max(BarCode) from NM_SingleCorpBasicInfo where BarCode like @BARCODE";
                    tmpCommand.Parameters.Clear();
                    tmpCommand.Parameters.Add(m_UserInfo.CreateParamter("@BARCODE", strBarCode + "%", -1));
                    objValue = tmpCommand.ExecuteScalar();
                    if (objValue == null || objValue == DBNull.Value)
                        strIndex = "000001";
                    else
                    {
                        strIndex = objValue.ToString().Substring(objValue.ToString().Length - 6);
                        strIndex = (1000000 + int.Parse(strIndex) + 1).ToString();
                        strIndex = strIndex.Substring(1);
                    }
                    strBarCode = strBarCode + strIndex;
                    //更新快照编号
                    tmpCommand.CommandText = "Update NM_SingleCorpBasicInfo set BarCode=@BARCODE where RecordNum=@RECORDNUM";
                    tmpCommand.Parameters.Clear();
                    tmpCommand.Parameters.Add(m_UserInfo.CreateParamter("@BARCODE", strBarCode, -1));
                    tmpCommand.Parameters.Add(m_UserInfo.CreateParamter("@RECORDNUM", strID, -1));
                    tmpCommand.ExecuteNonQuery();
                    //标记为未上报
                    tmpCommand.CommandText = "Update TBUPFILE set SENDSUCCESSTIME=null where UPFILENUM=@RECORDNUM";
                    tmpCommand.Parameters.Clear();
                    tmpCommand.Parameters.Add(m_UserInfo.CreateParamter("@RECORDNUM", strID, -1));
                    tmpCommand.ExecuteNonQuery();
                }
                tmpCommand.CommandText = "delete from NM_SingleCorpBasicInfo where RecordNum=@RECORDNUM";
                tmpCommand.Parameters.Clear();
                tmpCommand.Parameters.Add(m_UserInfo.CreateParamter("@RECORDNUM", strID, -1));
                tmpCommand.ExecuteNonQuery();
                tmpSql = "insert into NM_SingleCorpBasicInfo({0}) values({1})";
                string strField = "", strValue = "";
                foreach (DataColumn dc in dt.Columns)
                {
                    // Both dictionary name columns, econtypename and principalunitname, come from
                    // joins in the reader and are left out of the insert.
                    if (dc.ColumnName.ToLower() == "econtypename") continue;
                    //生产主管部门
                    if (dc.ColumnName.ToLower() == "principalunitname") continue;
                    strField += ",[" + dc.ColumnName.ToUpper() + "]";
                    strValue += ",@" + dc.ColumnName;
                }
                strField = strField.Substring(1);
                strValue = strValue.Substring(1);
                tmpSql = string.Format(tmpSql, strField, strValue);
                tmpCommand.CommandText = tmpSql;
                tmpCommand.Parameters.Clear();
                foreach (DataColumn dc in dt.Columns)
                {
                    if (dc.ColumnName.ToLower() == "econtypename"|| dc.ColumnName.ToLower() == "principalunitname") continue;
                    // The corporation intro is passed as is, with no bar code check;
                    // firstbirthdate and corpbirthdate are passed with 2 as the third argument to
                    // CreateParamter instead of -1; every other column gets -1 and the same bar
                    // code substitution as the single-project save.
                    if (dc.ColumnName.ToLower() == "corpintro")
                        tmpCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dt.Rows[0][dc.ColumnName], -1));
                    else if (dc.ColumnName.ToLower()=="firstbirthdate" ||dc.ColumnName.ToLower()=="corpbirthdate")
                        tmpCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dt.Rows[0][dc.ColumnName], 2));
                    else
                        tmpCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), (strBarCode != "" && dc.ColumnName.ToLower() == "barcode") ? (object)strBarCode : dt.Rows[0][dc.ColumnName], -1));
                }
                tmpCommand.ExecuteNonQuery();
                tmpTransaction.Commit();
                return 1;
            }
            catch (Exception ex)
            {
                if (tmpTransaction != null) tmpTransaction.Rollback();
                MessageBox.Show((IWin32Window)null, ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }
            finally
            {
                if (tmpTransaction != null) tmpTransaction.Dispose();
                if (tmpCommand != null) tmpCommand.Dispose();
                m_UserInfo.CloseConnection();
                tmpTransaction = null;
                tmpCommand = null;
            }
        }
        /// <summary>
        /// Replaces the AH_DQCorpBranchBasicInfo row for strID with the first row of dt, with the
        /// same reported-record prompt, transaction and 1/0/-1 return values as the other saves.
        /// </summary>
        public int SaveDingQi_AH_CorpBranchBasicInfo(string strID, DataTable dt, out string strBarCode)
        {
            strBarCode = "";
            string strErrMsg = "";
            string tmpSql = "";
            BelralinCommand tmpCommand = null;
            BelralinTransaction tmpTransaction = null;
            object objValue = null;

            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                MessageBox.Show((IWin32Window)null, strErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }
            try
            {
                tmpCommand = m_UserInfo.CreateCommand();
                tmpTransaction = m_UserInfo.BeginTransaction();
                tmpCommand.Transaction = tmpTransaction;
                tmpCommand.CommandText = "select SENDSUCCESSTIME from TBUPFILE where UPFILENUM =@RECORDNUM";
                tmpCommand.Parameters.Add(m_UserInfo.CreateParamter("@RECORDNUM", strID, -1));
                //已上报在确认重新生成快照编号
                objValue = tmpCommand.ExecuteScalar();
                if (objValue != null && objValue != DBNull.Value)
                {
                    DialogResult dr = MessageBox.Show((IWin32Window)null, "该申报记录已上报，请保存后重新上报否则数据无效！是否保存修改？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No) return -1;
                    string strIndex = "";
                    // The bar code is built from the "10" prefix and written to
                    // NM_SingleCorpBasicInfo, not to the branch table.
                    strBarCode = m_UserInfo.FullCorpCode + System.DateTime.Now.ToString("yyyyMM") + "10";
                    tmpCommand.CommandText = "Select Max(BarCode) from NM_SingleCorpBasicInfo where BarCode like @BARCODE";
                    tmpCommand.Parameters.Clear();
                    tmpCommand.Parameters.Add(m_UserInfo.CreateParamter("@BARCODE", strBarCode + "%", -1));
                    objValue = tmpCommand.ExecuteScalar();
                    if (objValue == null || objValue == DBNull.Value)
                        strIndex = "000001";
                    else
                    {
                        strIndex = objValue.ToString().Substring(objValue.ToString().Length - 6);
                        strIndex = (1000000 + int.Parse(strIndex) + 1).ToString();
                        strIndex = strIndex.Substring(1);
                    }
                    strBarCode = strBarCode + strIndex;
                    //更新快照编号
                    tmpCommand.CommandText = "Update NM_SingleCorpBasicInfo set BarCode=@BARCODE where RecordNum=@RECORDNUM";
                    tmpCommand.Parameters.Clear();
                    tmpCommand.Parameters.Add(m_UserInfo.CreateParamter("@BARCODE", strBarCode, -1));
                    tmpCommand.Parameters.Add(m_UserInfo.CreateParamter("@RECORDNUM", strID, -1));
                    tmpCommand.ExecuteNonQuery();
                    //标记为未上报
                    tmpCommand.CommandText = "Update TBUPFILE set SENDSUCCESSTIME=null where UPFILENUM=@RECORDNUM";
                    tmpCommand.Parameters.Clear();
                    tmpCommand.Parameters.Add(m_UserInfo.CreateParamter("@RECORDNUM", strID, -1));
                    tmpCommand.ExecuteNonQuery();
                }
                // Only the branch row is deleted and reinserted here; the corporation row is
                // touched only by the bar code update above.
                tmpCommand.CommandText = "delete from AH_DQCorpBranchBasicInfo where RecordNum=@RECORDNUM";
                tmpCommand.Parameters.Clear();
                tmpCommand.Parameters.Add(m_UserInfo.CreateParamter("@RECORDNUM", strID, -1));
                tmpCommand.ExecuteNonQuery();
                tmpSql = "insert into AH_DQCorpBranchBasicInfo({0}) values({1})";
                string strField = "", strValue = "";
                foreach (DataColumn dc in dt.Columns)
                {
                    // Column names are compared in upper case here, so PrincipalUnitName in any
                    // casing is skipped.
                    if (dc.ColumnName.ToUpper() == "PRINCIPALUNITNAME") continue;
                    strField += ",[" + dc.ColumnName.ToUpper() + "]";
                    strValue += ",@" + dc.ColumnName;
                }
                strField = strField.Substring(1);
                strValue = strValue.Substring(1);
                tmpSql = string.Format(tmpSql, strField, strValue);
                tmpCommand.CommandText = tmpSql;
                tmpCommand.Parameters.Clear();
                foreach (DataColumn dc in dt.Columns)
                {
                    if ( dc.ColumnName.ToUpper() == "PRINCIPALUNITNAME") continue;
                    // CORPBIRTHDATE is passed with 2 as the third argument; all other columns use
                    // -1 and take their values from dt.Rows[0] unchanged, with no bar code
                    // substitution.
                    if (dc.ColumnName.ToUpper() == "CORPBIRTHDATE")
                        tmpCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dt.Rows[0][dc.ColumnName], 2));
                    else
                        tmpCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dt.Rows[0][dc.ColumnName], -1));
                }
                // A single insert of dt's first row; further rows in dt are not saved.
                tmpCommand.ExecuteNonQuery();
                tmpTransaction.Commit();
                return 1;
            }
            catch (Exception ex)
            {
                if (tmpTransaction != null) tmpTransaction.Rollback();
                MessageBox.Show((IWin32Window)null, ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }
            finally
            {
                if (tmpTransaction != null) tmpTransaction.Dispose();
                if (tmpCommand != null) tmpCommand.Dispose();
                m_UserInfo.CloseConnection();
                tmpTransaction = null;
                tmpCommand = null;
            }
        }
        /// <summary>
        /// 更新安徽定期上报的排序
        /// </summary>
        /// <param name="strRecordNum">流水号</param>
        /// <param name="table">含RowGUid和排序号的表，表名即要更新的表</param>
        /// <param name="strErrMsg">错误信息</param>
        public bool UpdateAnHuiDingQiSortNum(string strRecordNum, DataTable table, out string strErrMsg)
        {
            // Returns true after committing every update, or false with the exception message
            // after rolling back all of them.
            strErrMsg = "";
            BelralinTransaction tmpTransaction = null;
            BelralinCommand tmpCommand = null;
            object objValue = null;
            // Each row of table must carry Row_GUID and SortNum columns; a missing column throws
            // and rolls back the whole batch.
            string strPkName = "Row_GUID";
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                tmpCommand = m_UserInfo.CreateCommand();
                tmpTransaction = m_UserInfo.BeginTransaction();
                tmpCommand.Transaction = tmpTransaction;
              

                // One UPDATE per row; an empty table commits nothing and still returns true.
                foreach (DataRow dr in table.Rows)
                {
                    // table.TableName is placed directly into the SQL text, so it must be the name
                    // of a database table that has SortNum, RecordNum and Row_GUID columns.
                    tmpCommand.CommandText =string.Format( "update {0} set SortNum=@SORTNUM where RecordNum=@RECORDNUM and {1}=@PKVALUE",
                           table.TableName, strPkName);
                    tmpCommand.Parameters.Clear();
                    tmpCommand.Parameters.Add(m_UserInfo.CreateParamter("@SORTNUM", dr["SortNum"], -1));
                    tmpCommand.Parameters.Add(m_UserInfo.CreateParamter("@RECORDNUM", strRecordNum, -1));
                    tmpCommand.Parameters.Add(m_UserInfo.CreateParamter("@PKVALUE", dr[strPkName].ToString(), -1));
                    tmpCommand.ExecuteNonQuery();
                }
                // All rows are updated in one transaction, so the new order is stored as a whole
                // or not at all.
                tmpTransaction.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // The first failing row stops the loop; earlier updates in this call are rolled
                // back.
                if (tmpTransaction != null) tmpTransaction.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (tmpTransaction != null) tmpTransaction.Dispose();
                if (tmpCommand != null) tmpCommand.Dispose();
                m_UserInfo.CloseConnection();
                tmpTransaction = null;
                tmpCommand = null;
            }
        }

        /// <summary>
        /// 检测生成规则。
        /// </summary>
        private bool CheckFullcorpcode(out string strErrMsg)
        {
            // Returns true only when the code computed from RegCode and CorpCode matches
            // FullCorpCode; otherwise strErrMsg holds the prompt text.
            strErrMsg = "";
            // CorpCode is passed as both the second and third arguments.
            string strCC = UserInfo.check(m_UserInfo.RegCode, m_UserInfo.CorpCode, m_UserInfo.CorpCode);
            // The length test runs before Substring, so a result shorter than 7 characters fails
            // without throwing; characters 1 to 6 must equal FullCorpCode exactly, so a
            // FullCorpCode of any other length never matches.
            if (strCC == "" || strCC.Length < 7 || strCC.Substring(1, 6) != m_UserInfo.FullCorpCode)
            {
                strErrMsg = "请确认企业组织机构代码、注册号、全国唯一编码输入正确！";
                return false;
            }
            else return true;
        }
    }
}
