/*
 * Gathers one declaration record's data from several tables into a DataSet for printing, and saves
 * edited rows back by deleting and reinserting them inside a transaction. Each public method opens
 * the shared connection through m_UserInfo, runs its SQL through the private SetCommand helper,
 * and closes the connection in finally. The save methods first read TBUPFILE.SENDSUCCESSTIME for
 * the record. When it is set, they ask the user to confirm, give the record a new bar code and
 * clear that time. Save methods return 1 on success, 0 on failure and -1 when the user declines;
 * the read and sort methods signal failure with null or false.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace Epdm.OperationLogic
{
    public partial class OutProRecordManagerClass_GanSu
    {

        /// <summary>
        /// 读取甘肃电厂申报器申报登记信息
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet ReadGanSuRegularfilingformPrint(string strID, out string strErrMsg)
        {
            // Only a connection failure fills strErrMsg; an exception later is shown in a message
            // box and the method returns null with strErrMsg still empty.
            strErrMsg = "";
            DataSet Ds = null;
            BelralinCommand com = null;
            BelralinDataAdapter da = null;

            // Each query below filters on the same @RecordNum, so one parameter serves all six
            // fills; the PrincipalUnitName join adds a column that the save methods later drop
            // before inserting.
            string sql_DqCorp = @"select A.*,C.PrincipalUnitName from GS_DQCorpBasicInfo A  left join tbPrincipalUnitDic C on A.PrincipalUnitNum=C.PrincipalUnitNum where A.RecordNum=@RecordNum";
            //分公司基本信息
            string sql_DqCorpBranch = @"select A.*,C.PrincipalUnitName from GS_DQCorpBranchBasicInfo A left join tbPrincipalUnitDic C on A.PrincipalUnitNum=C.PrincipalUnitNum where A.RecordNum=@RecordNum";

            //厂级人员信息
            string sql_DqCtroyTech = @"select A.*,B.SexName,C.TechTitleName,A.SortNum as Node from GS_DQBranchTechPeople A left join tbSexDic B  on A.Sex =B.SexNum left join tbTechTitleDic  C  on  A.TechTitleNum=C .TechTitleNum where A.RecordNum=@RecordNum order by A.SortNum";
            //设备信息
            string sql_DqCorpBranchDeviceInfo = @"select *,SortNum as Node from GS_DQBranchEquip where RecordNum=@RecordNum order by SortNum";
            //项目信息
            string sql_DqCorpBranchProjectInfo = @"select *,SortNum as Node from GS_DQBranchProject where RecordNum=@RecordNum order by SortNum";

            // Gives the upload row whose SENDSUCCESSTIME drives the report and stamp dates below;
            // the record number is matched against UpFileNum.
            string sql_TB = @"select * from TBUPFILE where UpFileNum=@RecordNum ";


            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return null;
            }
            try
            {
                com = m_UserInfo.CreateCommand();
                // Sets @RecordNum once; the later fills swap only CommandText on the adapter's
                // select command, so they reuse this parameter.
                SetCommand(com, sql_DqCorp, "@RecordNum", strID);
                da = m_UserInfo.CreateDataAdapter(com);
                Ds = new DataSet();

                m_UserInfo.DataAdapterFill(da, Ds, "GS_DQCorpBasicInfo");

                // Each fill goes into its own named table, and the code below looks tables up by
                // these exact names.
                da.SelectCommand.CommandText = sql_DqCorpBranch;
                m_UserInfo.DataAdapterFill(da, Ds, "GS_DQCorpBranchBasicInfo");

                da.SelectCommand.CommandText = sql_DqCtroyTech;
                m_UserInfo.DataAdapterFill(da, Ds, "GS_DQBranchTechPeople");

                da.SelectCommand.CommandText = sql_DqCorpBranchDeviceInfo;
                m_UserInfo.DataAdapterFill(da, Ds, "GS_DQBranchEquip");

                da.SelectCommand.CommandText = sql_DqCorpBranchProjectInfo;
                m_UserInfo.DataAdapterFill(da, Ds, "GS_DQBranchProject");

                da.SelectCommand.CommandText = sql_TB;
                m_UserInfo.DataAdapterFill(da, Ds, "TBUPFILE");

                //有效日期
                if (!Ds.Tables["GS_DQCorpBasicInfo"].Columns.Contains("StrReportDate"))
                    Ds.Tables["GS_DQCorpBasicInfo"].Columns.Add("StrReportDate", typeof(string));
                // Computed string columns are added only if missing, so formatting still works if
                // a query already returned a column with that name.
                if (!Ds.Tables["GS_DQCorpBasicInfo"].Columns.Contains("StrStampEffectBDate"))
                    Ds.Tables["GS_DQCorpBasicInfo"].Columns.Add("StrStampEffectBDate", typeof(string));
                if (!Ds.Tables["GS_DQCorpBasicInfo"].Columns.Contains("StrStampEffectEDate"))
                    Ds.Tables["GS_DQCorpBasicInfo"].Columns.Add("StrStampEffectEDate", typeof(string));
                foreach (DataRow row in Ds.Tables["GS_DQCorpBasicInfo"].Rows)
                {
                    // Reads the first TBUPFILE row for every basic-info row; if that table is
                    // empty while basic-info rows exist, the index throws, the catch shows the
                    // message and the method returns null.
                    if (Ds.Tables["TBUPFILE"].Rows[0]["SENDSUCCESSTIME"] != DBNull.Value)
                    {
                        DateTime sendSuccessTime = (DateTime)Ds.Tables["TBUPFILE"].Rows[0]["SENDSUCCESSTIME"];
                        // The report date is built from the year, month and day text passed
                        // through the UserInfo Chinese-numeral helpers, joined with the 年, 月 and 日
                        // characters.
                        string sendSuccessTimeString = string.Format("{0}年{1}月{2}日", UserInfo.GetChineseYear(sendSuccessTime.ToString("yyyy")), UserInfo.GetChineseMonth(sendSuccessTime.ToString("MM")), UserInfo.GetChineseDay(sendSuccessTime.ToString("dd")));
                        row["StrReportDate"] = sendSuccessTimeString;
                        // The stamp validity start uses the plain digits of the send date, for
                        // example year N, month 03, day 05 gives N年03月05日.
                        string sendSuccessTimeBString = string.Format("{0}年{1}月{2}日", sendSuccessTime.ToString("yyyy"), sendSuccessTime.ToString("MM"), sendSuccessTime.ToString("dd"));
                        // The validity end adds one to the year and keeps the month and day text,
                        // so the same example gives (N+1)年03月05日; the day is not checked against
                        // the new year's calendar.
                        string sendSuccessTimeEString = string.Format("{0}年{1}月{2}日", int.Parse(sendSuccessTime.ToString("yyyy")) + 1, sendSuccessTime.ToString("MM"), sendSuccessTime.ToString("dd"));
                        row["StrStampEffectBDate"] = sendSuccessTimeBString;
                        row["StrStampEffectEDate"] = sendSuccessTimeEString;
                    }

                }

                //成立日期
                if (!Ds.Tables["GS_DQCorpBranchBasicInfo"].Columns.Contains("StrCorpBirthDate"))
                    Ds.Tables["GS_DQCorpBranchBasicInfo"].Columns.Add("StrCorpBirthDate", typeof(string));
                // Null CorpBirthDate values leave StrCorpBirthDate null; others are formatted as
                // yyyy-MM-dd.
                foreach (DataRow row in Ds.Tables["GS_DQCorpBranchBasicInfo"].Rows)
                {
                    if (row["CorpBirthDate"] != DBNull.Value)
                        row["StrCorpBirthDate"] = ((DateTime)row["CorpBirthDate"]).ToString("yyyy-MM-dd");
                }
                // Node starts as SortNum from the query and is overwritten with 1-based positions;
                // since rows come back ordered by SortNum, gaps such as 2, 5, 9 print as 1, 2, 3.
                for (int i = 0; i < Ds.Tables["GS_DQBranchTechPeople"].Rows.Count; i++)
                {
                    Ds.Tables["GS_DQBranchTechPeople"].Rows[i]["Node"] = i + 1;
                }

                //项目
                if (!Ds.Tables["GS_DQBranchProject"].Columns.Contains("StrBDate"))
                    Ds.Tables["GS_DQBranchProject"].Columns.Add("StrBDate", typeof(string));

                if (!Ds.Tables["GS_DQBranchProject"].Columns.Contains("StrEDate"))
                    Ds.Tables["GS_DQBranchProject"].Columns.Add("StrEDate", typeof(string));

                if (!Ds.Tables["GS_DQBranchProject"].Columns.Contains("StrComDate"))
                    Ds.Tables["GS_DQBranchProject"].Columns.Add("StrComDate", typeof(string));

                // Besides renumbering Node, each project date that is not null is copied into its
                // string column as yyyy-MM-dd; null dates leave the string column null.
                for (int i = 0; i < Ds.Tables["GS_DQBranchProject"].Rows.Count; i++)
                {
                    Ds.Tables["GS_DQBranchProject"].Rows[i]["Node"] = i + 1;
                    if (Ds.Tables["GS_DQBranchProject"].Rows[i]["BDate"] != DBNull.Value)
                    {
                        Ds.Tables["GS_DQBranchProject"].Rows[i]["StrBDate"] = ((DateTime)Ds.Tables["GS_DQBranchProject"].Rows[i]["BDate"]).ToString("yyyy-MM-dd");
                    }

                    if (Ds.Tables["GS_DQBranchProject"].Rows[i]["EDate"] != DBNull.Value)
                    {
                        Ds.Tables["GS_DQBranchProject"].Rows[i]["StrEDate"] = ((DateTime)Ds.Tables["GS_DQBranchProject"].Rows[i]["EDate"]).ToString("yyyy-MM-dd");
                    }

                    if (Ds.Tables["GS_DQBranchProject"].Rows[i]["ComDate"] != DBNull.Value)
                    {
                        Ds.Tables["GS_DQBranchProject"].Rows[i]["StrComDate"] = ((DateTime)Ds.Tables["GS_DQBranchProject"].Rows[i]["ComDate"]).ToString("yyyy-MM-dd");
                    }

                }

                // Equipment rows are renumbered the same way as the staff and project rows.
                for (int i = 0; i < Ds.Tables["GS_DQBranchEquip"].Rows.Count; i++)
                {
                    Ds.Tables["GS_DQBranchEquip"].Rows[i]["Node"] = i + 1;
                }

                return Ds;

            }
            catch (Exception ex)
            {
                // The error is shown to the user here, not returned through strErrMsg.
                MessageBox.Show(ex.Message);
                return null;
            }
            finally
            {
                // Cleanup runs on every path, including after the successful return above, and
                // also releases the adapter and closes the shared connection.
                if (Ds != null)
                    Ds.Dispose();

                if (com != null)
                    com.Dispose();

                com = null;
                Ds = null;

                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }

        /// <summary>
        /// 单项质量证明数据
        /// </summary>
        public int SaveDanXiang_GS_SingleCorpBasicInfo(string strID, DataTable dt, out string strBarCode)
        {
            // strBarCode stays empty unless a new bar code is issued, and callers can tell the two
            // cases apart by that.
            strBarCode = "";
            string strErrMsg = "";
            string sqlstring = "";
            BelralinCommand cmd = null;
            BelralinTransaction ts = null;
            object result = null;

            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                System.Windows.Forms.MessageBox.Show(null, strErrMsg, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return 0;
            }

            try
            {
                cmd = m_UserInfo.CreateCommand();
                ts = m_UserInfo.BeginTransaction();
                cmd.Transaction = ts;

                // The check runs inside the transaction, so the bar code and time changes below
                // commit or roll back together with the insert.
                SetCommand(cmd, "select SENDSUCCESSTIME from TBUPFILE where UPFILENUM =@ID", "@ID", strID);
                result = cmd.ExecuteScalar();
                // A non-null SENDSUCCESSTIME marks a record that was already sent; only then is a
                // new bar code issued.
                if (result != null && result != DBNull.Value)
                {
                    // Declining returns -1 straight away; nothing has been written yet, and the
                    // transaction is disposed in finally without a commit.
                    if (System.Windows.Forms.MessageBox.Show(null, "该申报记录已上报，请保存后重新上报否则数据无效！是否保存修改？", "确认", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes) return -1;
                    string strxh = "";
                    // Bar code layout: FullCorpCode, then the current year and month as yyyyMM,
                    // then the kind code 27, then a six-digit sequence.
                    strBarCode = m_UserInfo.FullCorpCode + System.DateTime.Now.ToString("yyyyMM") + "27";
                    // The LIKE prefix limits MAX to this company, this month and this kind code,
                    // so the sequence restarts at 000001 each month.
                    SetCommand(cmd, "Select Max(BarCode) from GS_SingleCorpBasicInfo where BarCode like @BarCode", "@BarCode", strBarCode + "%");
                    result = cmd.ExecuteScalar();
                    if (result == null || result == DBNull.Value) strxh = "000001";
                    else
                    {
                        // The last six characters of the highest bar code are the sequence;
                        // int.Parse throws if they are not digits, and the save then rolls back.
                        strxh = result.ToString().Substring(result.ToString().Length - 6);
                        // Adding 1000000 and dropping the first digit zero-pads to six places:
                        // 000041 becomes 1000042, then 000042; 999999 gives 2000000 and so wraps
                        // to 000000.
                        strxh = (1000000 + int.Parse(strxh) + 1).ToString();
                        strxh = strxh.Substring(1);
                    }
                    strBarCode += strxh;
                    // This writes the bar code to the current row, but the delete below removes
                    // that row, so the same update is run again after the insert.
                    SetCommand(cmd, "Update GS_SingleCorpBasicInfo set BarCode=@BarCode where RecordNum=@ID", "@BarCode", strBarCode, "@ID", strID);
                    cmd.ExecuteNonQuery();
                    // Clearing the send time means a later save of this record finds it unset and
                    // does not issue another bar code.
                    SetCommand(cmd, "Update TBUPFILE set SENDSUCCESSTIME=null where UPFILENUM=@ID", "@ID", strID);
                    cmd.ExecuteNonQuery();
                }


                // Saving replaces the record's row: it is deleted, then rebuilt from the first row
                // of dt, which must have at least one row or the save rolls back.
                SetCommand(cmd, "delete from GS_SingleCorpBasicInfo where RecordNum=@ID", "@ID", strID);
                cmd.ExecuteNonQuery();

                sqlstring = "insert into GS_SingleCorpBasicInfo({0}) values({1})";
                string strzd = "";
                string strcs = "";

                // The column list and the parameter list are built in the same column order;
                // EconTypeName is skipped because it is not stored in this table.
                foreach (DataColumn dc in dt.Columns)
                {
                    if (dc.ColumnName.ToLower() == "econtypename")
                        continue;
                    strzd += ",[" + dc.ColumnName.ToUpper() + "]";
                    strcs += ",@" + dc.ColumnName;
                }
                // Substring(1) removes the leading comma; if every column were skipped the empty
                // string would throw here.
                strzd = strzd.Substring(1);
                strcs = strcs.Substring(1);
                sqlstring = string.Format(sqlstring, strzd, strcs);

                SetCommand(cmd, sqlstring);
                foreach (DataColumn dc in dt.Columns)
                {
                    if (dc.ColumnName.ToLower() == "econtypename")
                        continue;

                    // Only row 0 of dt is saved; all values use type code -1, the same code
                    // SetCommand uses.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dt.Rows[0][dc.ColumnName], -1));
                }
                cmd.ExecuteNonQuery();
                // Puts back the new bar code that the delete removed together with the old row.
                if (strBarCode != "")
                {
                    SetCommand(cmd, "Update GS_SingleCorpBasicInfo set BarCode=@BarCode where RecordNum=@ID", "@BarCode", strBarCode, "@ID", strID);
                    cmd.ExecuteNonQuery();
                }
                // The commit covers the bar code, the send-time reset, the delete and the insert;
                // any exception before it rolls them all back.
                ts.Commit();
                return 1;
            }
            catch (Exception ex)
            {
                // Rollback runs only if BeginTransaction succeeded; a failure in CreateCommand
                // leaves ts null.
                if (ts != null)
                    ts.Rollback();
                System.Windows.Forms.MessageBox.Show(null, ex.Message, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return 0;
            }
            finally
            {
                if (ts != null)
                    ts.Dispose();

                if (cmd != null)
                    cmd.Dispose();

                m_UserInfo.CloseConnection();
                ts = null;
                cmd = null;
            }
        }

        /// <summary>
        /// 保存定期上报登记单甘肃电厂(厂级)
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public int SaveDingQi_GS_CorpBasicInfo(string strID, DataTable dt, out string strBarCode)
        {
            strBarCode = "";
            string strErrMsg = "";
            string sqlstring = "";
            BelralinCommand cmd = null;
            BelralinTransaction ts = null;
            object result = null;

            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                System.Windows.Forms.MessageBox.Show(null, strErrMsg, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return 0;
            }

            try
            {
                cmd = m_UserInfo.CreateCommand();
                ts = m_UserInfo.BeginTransaction();
                cmd.Transaction = ts;

                // Works like the single-item save, but for the company-level table and with kind
                // code 10 in the bar code.
                SetCommand(cmd, "select SENDSUCCESSTIME from TBUPFILE where UPFILENUM =@ID", "@ID", strID);
                result = cmd.ExecuteScalar();
                if (result != null && result != DBNull.Value)
                {
                    if (System.Windows.Forms.MessageBox.Show(null, "该申报记录已上报，请保存后重新上报否则数据无效！是否保存修改？", "确认", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes) return -1;
                    string strxh = "";
                    // Same bar code layout as the single-item save, with 10 in place of 27,
                    // numbered within GS_DQCorpBasicInfo.
                    strBarCode = m_UserInfo.FullCorpCode + System.DateTime.Now.ToString("yyyyMM") + "10";
                    SetCommand(cmd, "Select Max(BarCode) from GS_DQCorpBasicInfo where BarCode like @BarCode", "@BarCode", strBarCode + "%");
                    result = cmd.ExecuteScalar();
                    if (result == null || result == DBNull.Value) strxh = "000001";
                    else
                    {
                        strxh = result.ToString().Substring(result.ToString().Length - 6);
                        strxh = (1000000 + int.Parse(strxh) + 1).ToString();
                        strxh = strxh.Substring(1);
                    }
                    strBarCode += strxh;
                    SetCommand(cmd, "Update GS_DQCorpBasicInfo set BarCode=@BarCode where RecordNum=@ID", "@BarCode", strBarCode, "@ID", strID);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "Update TBUPFILE set SENDSUCCESSTIME=null where UPFILENUM=@ID", "@ID", strID);
                    cmd.ExecuteNonQuery();
                }

                SetCommand(cmd, "delete from GS_DQCorpBasicInfo where RecordNum=@ID", "@ID", strID);
                cmd.ExecuteNonQuery();

                sqlstring = "insert into GS_DQCorpBasicInfo({0}) values({1})";
                string strzd = "";
                string strcs = "";

                foreach (DataColumn dc in dt.Columns)
                {

                    // EconTypeName and PrincipalUnitName are skipped; PrincipalUnitName comes from
                    // the dictionary join in the read query and is not a column of the target
                    // table.
                    if (dc.ColumnName.ToLower() == "econtypename")
                        continue;
                    if (dc.ColumnName.ToLower() == "principalunitname")
                        continue;
                    strzd += ",[" + dc.ColumnName.ToUpper() + "]";
                    strcs += ",@" + dc.ColumnName;
                }
                strzd = strzd.Substring(1);
                strcs = strcs.Substring(1);
                sqlstring = string.Format(sqlstring, strzd, strcs);

                SetCommand(cmd, sqlstring);
                foreach (DataColumn dc in dt.Columns)
                {
                    if (dc.ColumnName.ToLower() == "econtypename")
                        continue;
                    if (dc.ColumnName.ToLower() == "principalunitname")
                        continue;
                    // CorpIntro is given type code 1 and the two birth-date columns type code 2,
                    // while all other columns use -1.
                    if (dc.ColumnName.ToLower() == "corpintro")
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dt.Rows[0][dc.ColumnName], 1));
                    else if (dc.ColumnName.ToLower() == "firstbirthdate" || dc.ColumnName.ToLower() == "corpbirthdate")
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dt.Rows[0][dc.ColumnName], 2));
                    else
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dt.Rows[0][dc.ColumnName], -1));
                }
                cmd.ExecuteNonQuery();
                // The bar code update has to follow the insert, because the delete above removed
                // the row the first update wrote to.
                if (strBarCode != "")
                {
                    SetCommand(cmd, "Update GS_DQCorpBasicInfo set BarCode=@BarCode where RecordNum=@ID", "@BarCode", strBarCode, "@ID", strID);
                    cmd.ExecuteNonQuery();
                }

                ts.Commit();
                return 1;
            }
            catch (Exception ex)
            {
                if (ts != null)
                    ts.Rollback();
                System.Windows.Forms.MessageBox.Show(null, ex.Message, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return 0;
            }
            finally
            {
                if (ts != null)
                    ts.Dispose();

                if (cmd != null)
                    cmd.Dispose();

                m_UserInfo.CloseConnection();
                ts = null;
                cmd = null;
            }
        }

        /// <summary>
        /// 保存定期上报登记单甘肃电厂(分公司)
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public int SaveDingQi_GS_CorpBranchBasicInfo(string strID, DataTable dt, out string strBarCode)
        {
            strBarCode = "";
            string strErrMsg = "";
            string sqlstring = "";
            BelralinCommand cmd = null;
            BelralinTransaction ts = null;
            object result = null;

            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                System.Windows.Forms.MessageBox.Show(null, strErrMsg, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return 0;
            }

            try
            {
                cmd = m_UserInfo.CreateCommand();
                ts = m_UserInfo.BeginTransaction();
                cmd.Transaction = ts;

                // The send-time check and bar code step match the company-level save, including
                // kind code 10.
                SetCommand(cmd, "select SENDSUCCESSTIME from TBUPFILE where UPFILENUM =@ID", "@ID", strID);
                result = cmd.ExecuteScalar();
                if (result != null && result != DBNull.Value)
                {
                    if (System.Windows.Forms.MessageBox.Show(null, "该申报记录已上报，请保存后重新上报否则数据无效！是否保存修改？", "确认", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes) return -1;
                    string strxh = "";
                    // The bar code is numbered and stored in GS_DQCorpBasicInfo, the company-level
                    // table, not in the branch table this method rebuilds.
                    strBarCode = m_UserInfo.FullCorpCode + System.DateTime.Now.ToString("yyyyMM") + "10";
                    SetCommand(cmd, "Select Max(BarCode) from GS_DQCorpBasicInfo where BarCode like @BarCode", "@BarCode", strBarCode + "%");
                    result = cmd.ExecuteScalar();
                    if (result == null || result == DBNull.Value) strxh = "000001";
                    else
                    {
                        strxh = result.ToString().Substring(result.ToString().Length - 6);
                        strxh = (1000000 + int.Parse(strxh) + 1).ToString();
                        strxh = strxh.Substring(1);
                    }
                    strBarCode += strxh;
                    // The delete and insert below touch only the branch table, so this update on
                    // the company-level row is kept and no second update follows the insert.
                    SetCommand(cmd, "Update GS_DQCorpBasicInfo set BarCode=@BarCode where RecordNum=@ID", "@BarCode", strBarCode, "@ID", strID);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "Update TBUPFILE set SENDSUCCESSTIME=null where UPFILENUM=@ID", "@ID", strID);
                    cmd.ExecuteNonQuery();
                }

                // The branch row is replaced from the first row of dt, as in the other save
                // methods.
                SetCommand(cmd, "delete from GS_DQCorpBranchBasicInfo where RecordNum=@ID", "@ID", strID);
                cmd.ExecuteNonQuery();

                sqlstring = "insert into GS_DQCorpBranchBasicInfo({0}) values({1})";
                string strzd = "";
                string strcs = "";

                foreach (DataColumn dc in dt.Columns)
                {
                    // Only PrincipalUnitName is dropped here; the comparison is done on upper
                    // case, so any casing of the name matches.
                    if (dc.ColumnName.ToUpper() == "PRINCIPALUNITNAME")
                        continue;

                    strzd += ",[" + dc.ColumnName.ToUpper() + "]";
                    strcs += ",@" + dc.ColumnName;
                }
                strzd = strzd.Substring(1);
                strcs = strcs.Substring(1);
                sqlstring = string.Format(sqlstring, strzd, strcs);

                SetCommand(cmd, sqlstring);
                foreach (DataColumn dc in dt.Columns)
                {
                    if (dc.ColumnName.ToUpper() == "PRINCIPALUNITNAME")
                        continue;

                    // CorpBirthDate gets type code 2, matching the company-level save; every other
                    // column uses -1.
                    if (dc.ColumnName.ToUpper() == "CORPBIRTHDATE")
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dt.Rows[0][dc.ColumnName], 2));
                    else
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dt.Rows[0][dc.ColumnName], -1));
                }
                // The branch save has no post-insert bar code step, so strBarCode is only filled
                // when a new company-level bar code was issued.
                cmd.ExecuteNonQuery();

                ts.Commit();
                return 1;
            }
            catch (Exception ex)
            {
                if (ts != null)
                    ts.Rollback();
                System.Windows.Forms.MessageBox.Show(null, ex.Message, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return 0;
            }
            finally
            {
                if (ts != null)
                    ts.Dispose();

                if (cmd != null)
                    cmd.Dispose();

                m_UserInfo.CloseConnection();
                ts = null;
                cmd = null;
            }
        }

        /// <summary>
        /// 保存甘肃电厂申报器定期上报排序
        /// </summary>
        /// <param name="strRecordNum"></param>
        /// <param name="table"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool UpdateGanSuDingQiSortNum(string strRecordNum, DataTable table, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinTransaction tran = null;
            BelralinCommand com = null;
            // Rows are matched by this GUID column together with the record number, so each row in
            // table must carry Row_GUID and SortNum.
            string strFlag = "Row_GUID";
            


            // A connection failure returns false with the message from InitConnection; errors are
            // reported through strErrMsg, not a message box.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;

            try
            {
                com = m_UserInfo.CreateCommand();

                tran = m_UserInfo.BeginTransaction();
                com.Transaction = tran;
                // All updates share one transaction, so a failure on any row rolls back the rows
                // already renumbered.
                foreach (DataRow row in table.Rows)
                {
                    // The database table is taken from table.TableName, so the caller must name
                    // the DataTable after the table to update, for example one of the GS_DQBranch
                    // tables the read query sorts by SortNum.
                    SetCommand(com, string.Format(@"update {0} set SortNum=@SortNum where RecordNum=@RecordNum and {1}=@Flag",
                         table.TableName, strFlag), "@SortNum", row["SortNum"], "@RecordNum", strRecordNum, "@Flag", row[strFlag]);
                    com.ExecuteNonQuery();
                }

                tran.Commit();

                return true;
            }
            catch (Exception ex)
            {
                if (tran != null)
                    tran.Rollback();
                // The exception text is handed back to the caller through strErrMsg.
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (tran != null)
                    tran.Dispose();

                if (com != null)
                    com.Dispose();

                m_UserInfo.CloseConnection();

                tran = null;
                com = null;
            }
        }

        /// <summary>
        /// 检查全国唯一编码是否正确
        /// </summary>
        /// <returns></returns>
        private bool CheckFullcorpcode(out string strErrMsg)
        {
            strErrMsg = "";

            // The registration code and the company code are passed, the company code twice, and
            // the returned string is checked against FullCorpCode.
            string strReturn = UserInfo.check(m_UserInfo.RegCode, m_UserInfo.CorpCode, m_UserInfo.CorpCode);
            // The check needs at least seven characters and compares characters 1 to 6; for a
            // result of X123456 it compares 123456, so a FullCorpCode of any other length never
            // matches.
            if (strReturn == "" || strReturn.Length < 7 || strReturn.Substring(1, 6) != m_UserInfo.FullCorpCode)
            {
                strErrMsg = "请确认企业组织机构代码、注册号、全国唯一编码输入正确！";
                return false;
            }

            return true;
        }

        /// <summary>
        /// 设置命令文本并按名称、值成对添加参数
        /// </summary>
        private void SetCommand(BelralinCommand cmd, string sql, params object[] nameValuePairs)
        {
            // The command is reused across statements, so the old parameters are cleared before
            // the new pairs are added.
            cmd.CommandText = sql;
            cmd.Parameters.Clear();
            // Arguments come as name, value, name, value; an odd last element has no value and is
            // ignored, and every parameter gets type code -1.
            for (int i = 0; i + 1 < nameValuePairs.Length; i += 2)
                cmd.Parameters.Add(m_UserInfo.CreateParamter((string)nameValuePairs[i], nameValuePairs[i + 1], -1));
        }
    }
}
