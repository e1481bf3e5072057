/*
 * Loads and saves the Anhui periodic and single-item filing records, all keyed by one record
 * number. The read method fills a DataSet with the head-office row, the branch row and four
 * ordered detail tables. It then adds string columns that hold formatted dates, decoded intro text
 * and 1-based row numbers. Each save method opens a connection and runs inside one transaction. If
 * the record was already uploaded, it asks the user, issues a fresh barcode and clears the upload
 * time, then deletes the stored row and inserts the first row of the supplied table. A separate
 * method rewrites SortNum values by Row_GUID, and a private helper compares a computed code
 * against FullCorpCode.
 */
using System;
using System.Text;
using System.Data;


namespace Epdm.OperationLogic
{
    public partial class OutProRecordManagerClass
    {
        /// <summary>
        /// 读取安徽住建通报表
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet ReadAnHuiRegularfilingformPrint(string strID, out string strErrMsg)
        {
            // On success the result holds six tables named after their source tables. It returns
            // null if the connection cannot be opened (with strErrMsg set) or if any query or
            // conversion throws.
            strErrMsg = "";
            DataSet ds = null;
            BelralinCommand cmd = null;
            BelralinDataAdapter da = null;
            // Left joins keep the head-office row even when its EconTypeNum or PrincipalUnitNum
            // has no dictionary entry; the joined name columns are then null.
            string strCorpSql = "select A.*,B.EconTypeName,C.PrincipalUnitName from AH_DQCorpBasicInfo A " +
                                " left join tbEconTypeDic B on A.EconTypeNum=B.EconTypeNum"+
                                " left join tbPrincipalUnitDic C on A.PrincipalUnitNum=C.PrincipalUnitNum"+
                                " where A.RecordNum=@RecordNum";

            string strBranchSql = "select A.*,C.PrincipalUnitName from AH_DQCorpBranchBasicInfo A"+
                                  " left join tbPrincipalUnitDic C on A.PrincipalUnitNum=C.PrincipalUnitNum"+
                                  " where A.RecordNum=@RecordNum";

            string strBranchRegpeopleSql = "select A.*,B.RegEngineerTypeName,A.SortNum as Node from AH_DQBranchRegPeople A"+
                                            " left join tbRegEngineerTypeDic B on A.RegEngineerTypeNum =B.RegEngineerTypeNum"+
                                            " where A.RecordNum=@RecordNum order by A.SortNum";

            string strBranchTechpeopleSql = "select A.*,B.SexName,C.TechTitleName,A.SortNum as Node from AH_DQBranchTechPeople A"+
                                            " left join tbSexDic B  on A.Sex =B.SexNum"+
                                            " left join tbTechTitleDic  C  on  A.TechTitleNum=C .TechTitleNum"+
                                            " where A.RecordNum=@RecordNum order by A.SortNum";

            string strBranchEquipSql = "select *,SortNum as Node from AH_DQBranchEquip where RecordNum=@RecordNum order by SortNum";

            string strBranchProjSql = "select *,SortNum as Node from AH_DQBranchProject where RecordNum=@RecordNum order by SortNum";

            // Nothing is queried when the connection fails; the caller gets null and the message
            // from InitConnection.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                // This single @RecordNum parameter serves all six queries, because between fills
                // only the command text of the adapter's select command is replaced.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                cmd.CommandText = strCorpSql;
                da = m_UserInfo.CreateDataAdapter(cmd);
                ds = new DataSet();
                // The table names passed here are the keys that the formatting section below uses
                // to find each table.
                m_UserInfo.DataAdapterFill(da, ds, "AH_DQCorpBasicInfo");
                da.SelectCommand.CommandText = strBranchSql;
                m_UserInfo.DataAdapterFill(da, ds, "AH_DQCorpBranchBasicInfo");
                da.SelectCommand.CommandText = strBranchRegpeopleSql;
                m_UserInfo.DataAdapterFill(da, ds, "AH_DQBranchRegPeople");
                da.SelectCommand.CommandText = strBranchTechpeopleSql;
                m_UserInfo.DataAdapterFill(da, ds, "AH_DQBranchTechPeople");
                da.SelectCommand.CommandText = strBranchEquipSql;
                m_UserInfo.DataAdapterFill(da, ds, "AH_DQBranchEquip");
                da.SelectCommand.CommandText = strBranchProjSql;
                m_UserInfo.DataAdapterFill(da, ds, "AH_DQBranchProject");

#region 验证表头数据
                //总公司
                if (!ds.Tables["AH_DQCorpBasicInfo"].Columns.Contains("StrFirstBirthDate"))
                    ds.Tables["AH_DQCorpBasicInfo"].Columns.Add("StrFirstBirthDate",typeof(string));
                if (!ds.Tables["AH_DQCorpBasicInfo"].Columns.Contains("StrCorpBirthDate"))
                    ds.Tables["AH_DQCorpBasicInfo"].Columns.Add("StrCorpBirthDate", typeof(string));
                if (!ds.Tables["AH_DQCorpBasicInfo"].Columns.Contains("StrReportDate"))
                    ds.Tables["AH_DQCorpBasicInfo"].Columns.Add("StrReportDate", typeof(string));
                if (!ds.Tables["AH_DQCorpBasicInfo"].Columns.Contains("StrCorpIntro"))
                    ds.Tables["AH_DQCorpBasicInfo"].Columns.Add("StrCorpIntro", typeof(string));
                // The Str* columns hold display strings for the report. They are added only when
                // the select did not already return them; a null source value leaves the matching
                // Str column null.
                foreach (DataRow row in ds.Tables["AH_DQCorpBasicInfo"].Rows)
                {
                     if (row["FirstBirthDate"] != DBNull.Value)
                        row["StrFirstBirthDate"] = ((DateTime)row["FirstBirthDate"]).ToString("yyyy-MM-dd");
                    if (row["CorpBirthDate"] != DBNull.Value)
                        row["StrCorpBirthDate"] = ((DateTime)row["CorpBirthDate"]).ToString("yyyy-MM-dd");
                    if (row["ReportDate"] != DBNull.Value)
                    {
                        // The report date is split into a four-digit year, two-digit month and
                        // two-digit day. Each part is passed to a UserInfo helper, and the results
                        // are joined with the 年/月/日 markers.
                        System.DateTime datetime = (System.DateTime)row["ReportDate"];
                        string strDate = string.Format("{0}年{1}月{2}日",
                                                                   UserInfo.GetChineseYear(datetime.ToString("yyyy")),
                                                                   UserInfo.GetChineseMonth(datetime.ToString("MM")),
                                                                   UserInfo.GetChineseDay(datetime.ToString("dd")));
                        row["StrReportDate"] = strDate;
                    }

                    // CorpIntro is stored as bytes and decoded with the system's default ANSI code
                    // page, so it must have been encoded the same way.
                    if(row["CorpIntro"]!=DBNull.Value)
                        row["StrCorpIntro"] = Encoding.Default.GetString((byte[])row["CorpIntro"]);
                }
                //分公司
                if (!ds.Tables["AH_DQCorpBranchBasicInfo"].Columns.Contains("StrCorpBirthDate"))
                    ds.Tables["AH_DQCorpBranchBasicInfo"].Columns.Add("StrCorpBirthDate", typeof(string));
                // The branch table only needs its establishment date formatted; every row is
                // handled, though the save path writes back only the first.
                foreach (DataRow row in ds.Tables["AH_DQCorpBranchBasicInfo"].Rows)
                {
                    if (row["CorpBirthDate"] != DBNull.Value)
                        row["StrCorpBirthDate"] = ((DateTime)row["CorpBirthDate"]).ToString("yyyy-MM-dd");
                }
                //执业资格
                for (int i = 0; i < ds.Tables["AH_DQBranchRegPeople"].Rows.Count; i++)
                {
                    // Node starts as a copy of SortNum and is renumbered here in query order, so
                    // SortNum values 3, 7, 10 become Node 1, 2, 3.
                    ds.Tables["AH_DQBranchRegPeople"].Rows[i]["Node"] = i + 1;
                }
                //专业技术
                for (int i = 0; i < ds.Tables["AH_DQBranchTechPeople"].Rows.Count; i++)
                {
                    ds.Tables["AH_DQBranchTechPeople"].Rows[i]["Node"] = i + 1;
                }
                //工程业绩
                if (!ds.Tables["AH_DQBranchProject"].Columns.Contains("StrBDate"))
                    ds.Tables["AH_DQBranchProject"].Columns.Add("StrBDate", typeof(string));
                if (!ds.Tables["AH_DQBranchProject"].Columns.Contains("StrEDate"))
                    ds.Tables["AH_DQBranchProject"].Columns.Add("StrEDate", typeof(string));
                if (!ds.Tables["AH_DQBranchProject"].Columns.Contains("StrComDate"))
                    ds.Tables["AH_DQBranchProject"].Columns.Add("StrComDate", typeof(string));
                
                // Project rows get the same 1-based Node renumbering, plus yyyy-MM-dd strings for
                // the begin, end and completion dates when they are not null.
                for (int i = 0; i < ds.Tables["AH_DQBranchProject"].Rows.Count; i++)
                {
                    ds.Tables["AH_DQBranchProject"].Rows[i]["Node"] = i + 1;

                    if(ds.Tables["AH_DQBranchProject"].Rows[i]["BDate"]!=DBNull.Value)
                    {
                        ds.Tables["AH_DQBranchProject"].Rows[i]["StrBDate"]=((DateTime)ds.Tables["AH_DQBranchProject"].Rows[i]["BDate"]).ToString("yyyy-MM-dd");
                    }
                    if(ds.Tables["AH_DQBranchProject"].Rows[i]["EDate"]!=DBNull.Value)
                    {
                        ds.Tables["AH_DQBranchProject"].Rows[i]["StrEDate"]=((DateTime)ds.Tables["AH_DQBranchProject"].Rows[i]["EDate"]).ToString("yyyy-MM-dd");
                    }
                    if(ds.Tables["AH_DQBranchProject"].Rows[i]["ComDate"]!=DBNull.Value)
                    {
                        ds.Tables["AH_DQBranchProject"].Rows[i]["StrComDate"]=((DateTime)ds.Tables["AH_DQBranchProject"].Rows[i]["ComDate"]).ToString("yyyy-MM-dd");
                    }
                }

                //工程机械----设备数量
                for (int i = 0; i < ds.Tables["AH_DQBranchEquip"].Rows.Count; i++)
                {
                    // Equipment rows need only the sequential Node number.
                    ds.Tables["AH_DQBranchEquip"].Rows[i]["Node"] = i + 1;
                }
#endregion

                // The finally block still runs after this return and closes the adapter and
                // connection.
                return ds;
            }
            catch (Exception ex)
            {
                // Errors are shown to the user in a message box instead of being returned through
                // strErrMsg, and the caller receives null.
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return null;
            }
            finally
            {
                if (ds != null)
                    ds.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                ds = null;
                // Adapter and connection are released on every path, including the early return
                // from the catch block.
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }

        /// <summary>
        /// 保存单项备案申报信息
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="dt"></param>
        /// <param name="strBarCode"></param>
        /// <returns></returns>
        public int SaveDanXiang_AH_SingleCorpBasicInfo(string strID, DataTable dt, out string strBarCode)
        {
            // Returns 1 on commit, 0 on a connection failure or any exception, and -1 when the
            // user declines to overwrite an uploaded record. strBarCode is non-empty only when a
            // new barcode was issued.
            strBarCode = "";
            string strErrMsg = "";
            string strSql = "";
            BelralinCommand cmd=null;
            BelralinTransaction tra=null;
            object sObj = null;

            // A connection failure is reported by message box here, unlike the read method, which
            // hands the text back to its caller.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                System.Windows.Forms.MessageBox.Show(null, strErrMsg, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return 0;
            }
            try
            {
                cmd = m_UserInfo.CreateCommand();
                // Every statement below runs in this one transaction, so the barcode update, the
                // upload-time reset, the delete and the insert commit together or not at all.
                tra = m_UserInfo.BeginTransaction();
                cmd.Transaction = tra;
                // @RecordID matches both TBUPFILE.UPFILENUM and the record's RecordNum in the
                // statements that follow.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordID", strID, -1));

#region 验证内容且获得条码
                cmd.CommandText = "select SENDSUCCESSTIME from TBUPFILE where UPFILENUM =@RecordID";
                // A non-null SENDSUCCESSTIME marks the record as already uploaded; only then is a
                // new barcode issued.
                sObj = cmd.ExecuteScalar();
                if (sObj != null && sObj != DBNull.Value)
                {
                    // Declining leaves the method with -1 before any commit, and strBarCode keeps
                    // the prefix already assigned.
                    if (System.Windows.Forms.MessageBox.Show(null, "该申报记录已上报，请保存后重新上报否则数据无效！是否保存修改？", "确认", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                        return -1;

                    string rowno = "";
                    // The prefix is the full corp code, the current year and month, and "11" for
                    // single-item filings; a six-digit sequence is appended below.
                    strBarCode = m_UserInfo.FullCorpCode + System.DateTime.Now.ToString("yyyyMM") + "11";
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BarCodePrefix", strBarCode + "%", -1));
                    cmd.CommandText = "Select Max(BarCode) from AH_SingleCorpBasicInfo where BarCode like @BarCodePrefix";
                    // Max over a string column works as a sequence lookup only because every code
                    // with this prefix ends in exactly six digits.
                    sObj = cmd.ExecuteScalar();
                    if (sObj == null || sObj == DBNull.Value)
                        rowno = "000001";
                    else
                    {
                        // The last six characters are parsed and incremented; adding 1000000 and
                        // dropping the first digit keeps leading zeros, so "000123" becomes
                        // 1000124, then "000124".
                        rowno = sObj.ToString().Substring(sObj.ToString().Length - 6);
                        rowno = (1000000 + int.Parse(rowno) + 1).ToString();
                        rowno = rowno.Substring(1);
                    }
                    // With FullCorpCode X and June 2024, a first filing gets X20240611000001.
                    strBarCode = strBarCode + rowno;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strBarCode, -1));
                    cmd.CommandText = "Update AH_SingleCorpBasicInfo set BarCode=@BarCode where RecordNum=@RecordID";
                    // The stored row gets the new code at once, but the delete below removes that
                    // row; the insert carries the code forward through the barcode parameter
                    // override.
                    cmd.ExecuteNonQuery();
                    // Clearing the upload time means the next save will not issue another barcode
                    // unless the record is uploaded again.
                    cmd.CommandText = "Update TBUPFILE set SENDSUCCESSTIME=null where UPFILENUM=@RecordID";
                    cmd.ExecuteNonQuery();
                }

#endregion
                //总公司
                cmd.CommandText = "delete from AH_SingleCorpBasicInfo where RecordNum=@RecordID";
                // The save is a delete-then-insert, so any stored column missing from dt is lost.
                cmd.ExecuteNonQuery();
                // Clearing drops @RecordID, @BarCodePrefix and @BarCode, so the insert carries
                // only column parameters.
                cmd.Parameters.Clear();
                strSql = "insert into AH_SingleCorpBasicInfo({0}) values({1})";
                string strfield = "", strvalue = "";
                // Column names are copied from dt, so dt's columns must match
                // AH_SingleCorpBasicInfo; EconTypeName is skipped because it comes from the
                // read-side dictionary join, not from the table.
                foreach (DataColumn column in dt.Columns)
                {
                    if (column.ColumnName.ToLower() == "econtypename")
                        continue;
                    strfield += ",[" + column.ColumnName.ToUpper() + "]";
                    strvalue += ",@" + column.ColumnName;
                }
                // Each name was added with a leading comma; this strips the first one. If dt has
                // no insertable columns, Substring throws and the transaction is rolled back.
                strfield = strfield.Substring(1);
                strvalue = strvalue.Substring(1);
                strSql = string.Format(strSql, strfield, strvalue);
                cmd.CommandText = strSql;

                foreach (DataColumn column in dt.Columns)
                {
                    if (column.ColumnName.ToLower() == "econtypename")
                        continue;
                    // Only the first row of dt is inserted; an empty dt throws here and rolls
                    // back. When a barcode was just issued, it replaces whatever BarCode value dt
                    // holds.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@"+column.ColumnName.ToUpper(), (strBarCode != "" && column.ColumnName.ToLower() == "barcode") ? (object)strBarCode : dt.Rows[0][column.ColumnName], -1));
                    
                }

                cmd.ExecuteNonQuery();
                // Commit happens only after the insert succeeds; a failure in any step drops into
                // the catch and rolls back all of them.
                tra.Commit();
                return 1;
            }
            catch (Exception ex)
            {
                // After rollback, the exception text is shown to the user and 0 is returned; the
                // finally block still releases the transaction, command and connection.
                if (tra != null)
                    tra.Rollback();
                System.Windows.Forms.MessageBox.Show(null, ex.Message, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return 0;
            }
            finally
            {
                // Cleanup runs on every exit, including the -1 return after the user declines.
                if (tra != null)
                    tra.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                m_UserInfo.CloseConnection();
                tra = null;
                cmd = null;
            }
        }
        /// <summary>
        /// 保存定期备案申报信息
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="dt"></param>
        /// <param name="strBarCode"></param>
        /// <returns></returns>
        public int SaveDingQi_AH_CorpBasicInfo(string strID, DataTable dt, out string strBarCode)
        {
            // Same return codes and transaction flow as the single-item save, but writes
            // AH_DQCorpBasicInfo and uses the periodic barcode type.
            strBarCode = "";
            string strErrMsg = "";
            string strSql = "";
            BelralinCommand cmd = null;
            BelralinTransaction tra = null;
            object sObj = null;
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                System.Windows.Forms.MessageBox.Show(null, strErrMsg, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return 0;
            }
            try
            {
                cmd = m_UserInfo.CreateCommand();
                tra = m_UserInfo.BeginTransaction();
                cmd.Transaction = tra;
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordID", strID, -1));
                // The uploaded-record check and barcode reissue match the single-item save step
                // for step.
                cmd.CommandText = "select SENDSUCCESSTIME from TBUPFILE where UPFILENUM =@RecordID";
                sObj = cmd.ExecuteScalar();
                if (sObj != null && sObj != DBNull.Value)
                {
                    if (System.Windows.Forms.MessageBox.Show(null, "该申报记录已上报，请保存后重新上报否则数据无效！是否保存修改？", "确认",
                        System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                        return -1;
                    string rowno = "";
                    // Periodic filings use "10" after the year and month, which keeps their
                    // sequence separate from single-item codes ending in "11".
                    strBarCode = m_UserInfo.FullCorpCode + System.DateTime.Now.ToString("yyyyMM") + "10";
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BarCodePrefix", strBarCode + "%", -1));
                    cmd.CommandText = "Select Max(BarCode) from AH_DQCorpBasicInfo where BarCode like @BarCodePrefix";
                    sObj = cmd.ExecuteScalar();
                    if (sObj == null || sObj == DBNull.Value)
                        rowno = "000001";
                    else
                    {
                        // Same six-digit increment: a current maximum ending in 000041 gives a new
                        // suffix of 000042.
                        rowno = sObj.ToString().Substring(sObj.ToString().Length - 6);
                        rowno = (1000000 + int.Parse(rowno) + 1).ToString();
                        rowno = rowno.Substring(1);
                    }
                    strBarCode = strBarCode + rowno;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strBarCode, -1));
                    cmd.CommandText = "Update AH_DQCorpBasicInfo set BarCode=@BarCode where RecordNum=@RecordID";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "Update TBUPFILE set SENDSUCCESSTIME=null where UPFILENUM=@RecordID";
                    cmd.ExecuteNonQuery();                    
                }

                //总公司
                cmd.CommandText = "delete from AH_DQCorpBasicInfo where RecordNum=@RecordID";
                // The delete and insert replace the whole head-office row for this record.
                cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                strSql = "insert into AH_DQCorpBasicInfo({0}) values({1})";
                string strfield = "",strvalue="";
                foreach (DataColumn column in dt.Columns)
                {
                    // EconTypeName and PrincipalUnitName are the two dictionary names the read
                    // query joins in; they are not columns of AH_DQCorpBasicInfo.
                    if (column.ColumnName.ToLower() == "econtypename" || column.ColumnName.ToLower()=="principalunitname")
                        continue;
                    strfield += ",[" + column.ColumnName.ToUpper() + "]";
                    strvalue += ",@" + column.ColumnName;
                }
                
                strfield = strfield.Substring(1);
                strvalue = strvalue.Substring(1);
                strSql = string.Format(strSql, strfield, strvalue);
                cmd.CommandText = strSql;

                foreach (DataColumn column in dt.Columns)
                {
                    if (column.ColumnName.ToLower() == "econtypename" || column.ColumnName.ToLower() == "principalunitname")
                        continue;
                    // CorpIntro is passed with type flag 1 and the two establishment dates with
                    // flag 2, so CreateParamter can bind them differently from the default -1 used
                    // elsewhere.
                    if(column.ColumnName.ToLower()=="corpintro")
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + column.ColumnName.ToUpper(), dt.Rows[0][column.ColumnName], 1));
                    else if(column.ColumnName.ToLower()=="firstbirthdate" || column.ColumnName.ToLower()=="corpbirthdate")
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + column.ColumnName.ToUpper(), dt.Rows[0][column.ColumnName], 2));
                    else
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + column.ColumnName.ToUpper(), (strBarCode != "" && column.ColumnName.ToLower() == "barcode") ? (object)strBarCode : dt.Rows[0][column.ColumnName], -1));
                        
                    
                }
                // As in the single-item save, only dt.Rows[0] is written, with the new barcode
                // taking precedence over dt's BarCode.
                cmd.ExecuteNonQuery();

                // The reset upload time, the new barcode and the replaced row all become visible
                // together here.
                tra.Commit();
                return 1;
            }
            catch (Exception ex)
            {
                if (tra != null)
                    tra.Rollback();
                System.Windows.Forms.MessageBox.Show(null, ex.Message, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return 0;
            }
            finally
            {
                if (tra != null)
                    tra.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                m_UserInfo.CloseConnection();
                tra = null;
                cmd = null;
            }
        }

        /// <summary>
        /// 保存定期备案分公司信息
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="dt"></param>
        /// <param name="strBarCode"></param>
        /// <returns></returns>
        public int SaveDingQi_AH_CorpBranchBasicInfo(string strID, DataTable dt, out string strBarCode)
        {
            // Same return codes and flow; the upload check and barcode still target the
            // head-office table, while the delete and insert target the branch table.
            strBarCode = "";
            string strErrMsg = "";
            string strSql = "";
            BelralinCommand cmd = null;
            BelralinTransaction tra = null;
            object sObj = null;
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                System.Windows.Forms.MessageBox.Show(null, strErrMsg, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return 0;
            }
            try
            {
                cmd = m_UserInfo.CreateCommand();
                tra = m_UserInfo.BeginTransaction();
                cmd.Transaction = tra;
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordID", strID, -1));
                cmd.CommandText = "select SENDSUCCESSTIME from TBUPFILE where UPFILENUM =@RecordID";
                sObj = cmd.ExecuteScalar();
                if (sObj != null && sObj != DBNull.Value)
                {
                    if (System.Windows.Forms.MessageBox.Show(null, "该申报记录已上报，请保存后重新上报否则数据无效！是否保存修改？", "确认",
                        System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                        return -1;
                    string rowno = "";
                    // The barcode is built on the periodic "10" prefix and is sequenced against
                    // AH_DQCorpBasicInfo, not the branch table.
                    strBarCode = m_UserInfo.FullCorpCode + System.DateTime.Now.ToString("yyyyMM") + "10";
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BarCodePrefix", strBarCode + "%", -1));
                    cmd.CommandText = "Select Max(BarCode) from AH_DQCorpBasicInfo where BarCode like @BarCodePrefix";
                    sObj = cmd.ExecuteScalar();
                    if (sObj == null || sObj == DBNull.Value)
                        rowno = "000001";
                    else
                    {
                        rowno = sObj.ToString().Substring(sObj.ToString().Length - 6);
                        rowno = (1000000 + int.Parse(rowno) + 1).ToString();
                        rowno = rowno.Substring(1);
                    }
                    strBarCode = strBarCode + rowno;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strBarCode, -1));
                    // The new barcode is written to the head-office row, and strBarCode is
                    // returned to the caller; the branch insert below does not substitute it into
                    // any column.
                    cmd.CommandText = "Update AH_DQCorpBasicInfo set BarCode=@BarCode where RecordNum=@RecordID";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "Update TBUPFILE set SENDSUCCESSTIME=null where UPFILENUM=@RecordID";
                    cmd.ExecuteNonQuery();
                }

                //分公司
                cmd.CommandText = "delete from AH_DQCorpBranchBasicInfo where RecordNum=@RecordID";
                // The branch row for this record is replaced by the first row of dt.
                cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                strSql = "insert into AH_DQCorpBranchBasicInfo({0}) values({1})";
                string strfield = "", strvalue = "";
                foreach (DataColumn column in dt.Columns)
                {
                    // PrincipalUnitName comes from the branch read query's dictionary join, so it
                    // is left out of the insert.
                    if (column.ColumnName.ToUpper() == "PRINCIPALUNITNAME")
                        continue;
                    strfield += ",[" + column.ColumnName.ToUpper() + "]";
                    strvalue += ",@" + column.ColumnName;
                }

                strfield = strfield.Substring(1);
                strvalue = strvalue.Substring(1);
                strSql = string.Format(strSql, strfield, strvalue);
                cmd.CommandText = strSql;

                foreach (DataColumn column in dt.Columns)
                {
                    if (column.ColumnName.ToUpper() == "PRINCIPALUNITNAME")
                        continue;
                    // CorpBirthDate is bound with flag 2, as in the head-office save; every other
                    // column uses -1.
                    if (column.ColumnName.ToUpper() == "CORPBIRTHDATE")
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + column.ColumnName.ToUpper(), dt.Rows[0][column.ColumnName], 2));
                    else
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + column.ColumnName.ToUpper(), dt.Rows[0][column.ColumnName], -1));
                }
                // A failure here rolls back the barcode update and upload-time reset made earlier
                // in the same transaction.
                cmd.ExecuteNonQuery();

                tra.Commit();
                return 1;
            }
            catch (Exception ex)
            {
                if (tra != null)
                    tra.Rollback();
                System.Windows.Forms.MessageBox.Show(null, ex.Message, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return 0;
            }
            finally
            {
                if (tra != null)
                    tra.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                m_UserInfo.CloseConnection();
                tra = null;
                cmd = null;
            }
        }

        /// <summary>
        /// 安徽定期备案修改排列次序
        /// </summary>
        /// <param name="strRecordNum"></param>
        /// <param name="table"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool UpdateAnHuiDingQiSortNum(string strRecordNum, DataTable table,out string strErrMsg)
        {
            // Returns true after every row's SortNum is written, or false with the error text;
            // nothing is committed if any row fails.
            strErrMsg = "";
            BelralinTransaction tra = null;
            BelralinCommand cmd = null;
            object obj = null;
            // Rows are matched by Row_GUID, so the table must carry that column as its key.
            string strkey = "Row_GUID";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                tra = m_UserInfo.BeginTransaction();
                cmd.Transaction = tra;

                // table.TableName is used directly as the target table, so the DataTable must be
                // named after a database table holding RecordNum, SortNum and Row_GUID.
                foreach (DataRow row in table.Rows)
                {
                    // Parameters are rebuilt for each row so that each update binds only that
                    // row's values.
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", row["SortNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strRecordNum, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@KeyValue", Convert.ToString(row[strkey]), -1));
                    // The update is limited to the given record, so a Row_GUID from another record
                    // changes nothing.
                    cmd.CommandText = string.Format("update {0} set SortNum=@SortNum where RecordNum=@RecordNum and {1}=@KeyValue",
                        table.TableName, strkey);
                    cmd.ExecuteNonQuery();
                }

                // A single commit covers every row; an empty table commits without changes and
                // returns true.
                tra.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Errors roll back every row's update and are returned as text rather than shown
                // in a message box.
                if (tra != null)
                    tra.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (tra != null)
                    tra.Dispose();
                if (cmd != null)
                    cmd.Dispose();

                m_UserInfo.CloseConnection();
                tra = null;
                cmd = null;
            }
        }

        /*检查企业注册号，与组织机构代码，全国编码的正确性。*/
        private bool CheckFullcorpcode(out string strErrMsg)
        {
            strErrMsg = "";
            // RegCode and CorpCode go to UserInfo.check; the returned string is then compared with
            // FullCorpCode.
            string i = UserInfo.check(m_UserInfo.RegCode, m_UserInfo.CorpCode, m_UserInfo.CorpCode);
            // The length test protects Substring(1, 6), which takes six characters starting at the
            // second, so a match needs a six-character FullCorpCode.
            if (i == "" || i.Length < 7 || i.Substring(1, 6) != m_UserInfo.FullCorpCode)
            {
                strErrMsg = "请确认企业组织机构代码、注册号、全国唯一编码输入正确！";
                return false;
            }
            return true;
        }
    }
}
