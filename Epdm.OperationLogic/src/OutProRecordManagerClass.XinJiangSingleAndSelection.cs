/*
 * Loads, prepares and saves the records behind a Xinjiang single-project declaration, and reads
 * certificate, project and staff lists for the Anhui selection screens. Each public method opens
 * the shared connection through m_UserInfo.InitConnection and calls CloseConnection in its finally
 * block, so no connection stays open between calls. ReadXinJiangSinglePrintDataSet fills four
 * tables for one CaseNum and adds display-only columns. The two Save methods share one guarded
 * sequence inside a transaction: if the record was already sent, the user is asked to confirm, a
 * new BarCode is issued and the sent time is cleared, and only then are the changes written. The
 * list readers splice a caller-supplied filter into fixed SQL, and SetUserSelected sets the
 * AnHuiIsBackUp flag that those readers return.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Epdm.OperationLogic
{
    /// <summary>
    /// 往来文件登记管理公共类
    /// </summary>
    public partial class OutProRecordManagerClass
    {
        /// <summary>
        /// 读取新疆申报记录
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="strErrMsg"></param>
        public DataSet ReadXinJiangSinglePrintDataSet(string strID, out string strErrMsg)
        {
            strErrMsg = "";

            DataSet tempDataSet = null;
            BelralinCommand cmd = null;
            BelralinDataAdapter cmdAdapter = null;

            // The left join keeps the basic-info row even when PrincipalUnitNum has no match in
            // the dictionary, in which case PrincipalUnitName is DBNull.
            string strSql1 = @"select A.*,B.PrincipalUnitName from tbXJCaseSingleBasicInfo A left join tbPrincipalUnitDic B 
       on A.PrincipalUnitNum =B.PrincipalUnitNum where A.CaseNum=@CaseNum ";

            string strSql2 = @"select A.*,B.WayName as UndertakeWayName from tbXJCaseSingleProject A left join tbXJCaseUndertakeWayDic B 
       on A.UndertakeWay =B.WayNum where A.CaseNum=@CaseNum ";

            // SortNum is read a second time as Node, and TitleRegType starts as an empty string;
            // the loops further down overwrite both for display.
            string strSql3 = @"select A.*,B.TechTitleName,C.RegEngineerTypeName,A.SortNum as Node,'' as TitleRegType,D.SexName from tbXJCaseSingleTechPeople A left join tbTechTitleDic B
       on A.TechTitleNum        =B.TechTitleNum  left join tbRegEngineerTypeDic C
       on A.RegEngineerTypeNum        =C.RegEngineerTypeNum  left join tbSexDic D
       on A.Sex        =D.SexNum where A.CaseNum=@CaseNum order by SortNum";

            string strSql4 = @"select *,SortNum as Node from tbXJCaseSingleHead where CaseNum=@CaseNum order by SortNum";

            // If the connection cannot be opened, strErrMsg carries the reason and null is
            // returned before any command exists.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;

            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strSql1;
                // The single @CaseNum parameter stays attached to the command, so all four queries
                // below reuse it while only CommandText changes.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                cmdAdapter = m_UserInfo.CreateDataAdapter(cmd);
                tempDataSet = new DataSet();

                // Each fill goes into its own named table, and the later steps look tables up by
                // these exact names.
                m_UserInfo.DataAdapterFill(cmdAdapter, tempDataSet, "tbXJCaseSingleBasicInfo");

                cmdAdapter.SelectCommand.CommandText = strSql2;
                m_UserInfo.DataAdapterFill(cmdAdapter, tempDataSet, "tbXJCaseSingleProject");

                cmdAdapter.SelectCommand.CommandText = strSql3;
                m_UserInfo.DataAdapterFill(cmdAdapter, tempDataSet, "tbXJCaseSingleTechPeople");

                cmdAdapter.SelectCommand.CommandText = strSql4;
                m_UserInfo.DataAdapterFill(cmdAdapter, tempDataSet, "tbXJCaseSingleHead");

                // These columns are added only when the query did not already return them, so a
                // schema that has them does not make Add throw.
                if (!tempDataSet.Tables["tbXJCaseSingleBasicInfo"].Columns.Contains("StrDeclareDate"))
                    tempDataSet.Tables["tbXJCaseSingleBasicInfo"].Columns.Add("StrDeclareDate", typeof(System.String));
                if (!tempDataSet.Tables["tbXJCaseSingleBasicInfo"].Columns.Contains("LegalManDutyTitle"))
                    tempDataSet.Tables["tbXJCaseSingleBasicInfo"].Columns.Add("LegalManDutyTitle", typeof(System.String));
                if (!tempDataSet.Tables["tbXJCaseSingleBasicInfo"].Columns.Contains("TechManDutyTitle"))
                    tempDataSet.Tables["tbXJCaseSingleBasicInfo"].Columns.Add("TechManDutyTitle", typeof(System.String));

                foreach (DataRow row in tempDataSet.Tables["tbXJCaseSingleBasicInfo"].Rows)
                {
                    // A null DeclareDate leaves StrDeclareDate as DBNull. Otherwise the four-digit
                    // year and the two-digit month and day strings go separately through the
                    // UserInfo helpers and are joined with the year, month and day characters.
                    if (row["DeclareDate"] != System.DBNull.Value)
                    {
                        DateTime dt = (DateTime)row["DeclareDate"];
                        string s = string.Format("{0}年{1}月{2}日", UserInfo.GetChineseYear(dt.ToString("yyyy")), UserInfo.GetChineseMonth(dt.ToString("MM")), UserInfo.GetChineseDay(dt.ToString("dd")));
                        row["StrDeclareDate"] = s;
                    }

                    // DBNull.ToString() gives an empty string, so a null counts as blank. Trim is
                    // used only for the test, and the untrimmed text is written. For example, a
                    // duty of "A" with a title of "B" gives "A/B", either one alone gives that
                    // value, and neither leaves the column DBNull.
                    if (row["LegalManDuty"].ToString().Trim() != "" && row["LegalManTitleName"].ToString().Trim() != "")
                    {
                        row["LegalManDutyTitle"] = row["LegalManDuty"].ToString() + "/" + row["LegalManTitleName"].ToString();
                    }
                    else if (row["LegalManDuty"].ToString().Trim() != "")
                    {
                        row["LegalManDutyTitle"] = row["LegalManDuty"].ToString();
                    }
                    else if (row["LegalManTitleName"].ToString().Trim() != "")
                    {
                        row["LegalManDutyTitle"] = row["LegalManTitleName"].ToString();
                    }

                    if (row["TechManDuty"].ToString().Trim() != "" && row["TechManTitleName"].ToString().Trim() != "")
                    {
                        row["TechManDutyTitle"] = row["TechManDuty"].ToString() + "/" + row["TechManTitleName"].ToString();
                    }
                    else if (row["TechManDuty"].ToString().Trim() != "")
                    {
                        row["TechManDutyTitle"] = row["TechManDuty"].ToString();
                    }
                    else if (row["TechManTitleName"].ToString().Trim() != "")
                    {
                        row["TechManDutyTitle"] = row["TechManTitleName"].ToString();
                    }

                }

                // These columns are added with no Contains check, so the project query must not
                // already return any of them; otherwise Add throws, and the catch block returns
                // null with the error text.
                tempDataSet.Tables["tbXJCaseSingleProject"].Columns.Add("UndertakeWay_1", typeof(System.String));
                tempDataSet.Tables["tbXJCaseSingleProject"].Columns.Add("UndertakeWay_2", typeof(System.String));
                tempDataSet.Tables["tbXJCaseSingleProject"].Columns.Add("UndertakeWay_3", typeof(System.String));
                tempDataSet.Tables["tbXJCaseSingleProject"].Columns.Add("StrEconDesignDate", typeof(System.String));
                tempDataSet.Tables["tbXJCaseSingleProject"].Columns.Add("OpHeadDutyTitle", typeof(System.String));
                foreach (DataRow row in tempDataSet.Tables["tbXJCaseSingleProject"].Rows)
                {
                    // Unlike DeclareDate, this date uses a plain numeric pattern with the year,
                    // month and day characters inserted, not the UserInfo helpers.
                    if (row["EconDesignDate"] != System.DBNull.Value)
                        row["StrEconDesignDate"] = ((DateTime)row["EconDesignDate"]).ToString("yyyy年MM月dd日");
                    // The stored value is compared as text. For example, "2" puts a check mark
                    // only in UndertakeWay_2 and leaves the other two DBNull, and any value other
                    // than 1, 2 or 3 marks none of them.
                    if (row["UndertakeWay"] != System.DBNull.Value)
                    {
                        if (row["UndertakeWay"].ToString() == "1") row["UndertakeWay_1"] = "√";
                        else if (row["UndertakeWay"].ToString() == "2") row["UndertakeWay_2"] = "√";
                        else if (row["UndertakeWay"].ToString() == "3") row["UndertakeWay_3"] = "√";
                    }

                    // The same blank-aware duty/title joining used for the legal and technical
                    // persons above is applied here to the OpHead fields.
                    if (row["OpHeadDuty"].ToString().Trim() != "" && row["OpHeadTitle"].ToString().Trim() != "")
                    {
                        row["OpHeadDutyTitle"] = row["OpHeadDuty"].ToString() + "/" + row["OpHeadTitle"].ToString();
                    }
                    else if (row["OpHeadDuty"].ToString().Trim() != "")
                    {
                        row["OpHeadDutyTitle"] = row["OpHeadDuty"].ToString();
                    }
                    else if (row["OpHeadTitle"].ToString().Trim() != "")
                    {
                        row["OpHeadDutyTitle"] =  row["OpHeadTitle"].ToString();
                    }
                }

                // Node is renumbered by row position, so stored SortNum values 3, 7 and 10 print
                // as 1, 2 and 3. The query's order by SortNum keeps that sequence.
                for (int i = 0; i < tempDataSet.Tables["tbXJCaseSingleTechPeople"].Rows.Count; i++)
                {
                    tempDataSet.Tables["tbXJCaseSingleTechPeople"].Rows[i]["Node"] = i + 1;
                    // When the registration type is blank, only the tech title is shown. When it
                    // is present but the title is blank, the result starts with the slash, for
                    // example "/X".
                    if (tempDataSet.Tables["tbXJCaseSingleTechPeople"].Rows[i]["RegEngineerTypeName"].ToString().Trim() != "")
                    {
                        tempDataSet.Tables["tbXJCaseSingleTechPeople"].Rows[i]["TitleRegType"] =
                            tempDataSet.Tables["tbXJCaseSingleTechPeople"].Rows[i]["TechTitleName"].ToString()
                            + "/" + tempDataSet.Tables["tbXJCaseSingleTechPeople"].Rows[i]["RegEngineerTypeName"].ToString();
                    }
                    else
                    {
                        tempDataSet.Tables["tbXJCaseSingleTechPeople"].Rows[i]["TitleRegType"] =
                            tempDataSet.Tables["tbXJCaseSingleTechPeople"].Rows[i]["TechTitleName"].ToString();
                    }
                }

                // Head rows get the same gap-free 1..n numbering as the technical staff.
                for (int i = 0; i < tempDataSet.Tables["tbXJCaseSingleHead"].Rows.Count; i++)
                {
                    tempDataSet.Tables["tbXJCaseSingleHead"].Rows[i]["Node"] = i + 1;
                }

                return tempDataSet;

            }
            catch (Exception ex)
            {
                // Any exception during the fills or the column work turns into a null result, with
                // the message passed back in strErrMsg.
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (tempDataSet != null) tempDataSet.Dispose();
                if (cmd != null) cmd.Dispose();
                cmd = null; tempDataSet = null;
                m_UserInfo.CloseDbDataAdapter(cmdAdapter);
                // The adapter is closed before the connection, and both happen on the success path
                // and the error path alike.
                m_UserInfo.CloseConnection();
                cmdAdapter = null;
            }
        }

        /// <summary>
        /// 保存单个项目申报记录新疆的
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="dt"></param>
        /// <param name="strBarCode"></param>
        public int SaveDanXiang_XinJiang_Project(string strID, DataTable dt, out string strBarCode)
        {
            // Results are 1 when saved, 0 when the connection or a statement failed (an error box
            // is shown), and -1 when the user declines to change an already-sent record.
            // strBarCode is non-empty only when a new code was issued.
            strBarCode = "";
            string strErrMsg = "";
            string strSQL = "";

            BelralinCommand cmd = null;
            BelralinTransaction tra = null;
            object obj = null;

            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                MessageBox.Show(null, strErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return 0;
            }

            try
            {
                cmd = m_UserInfo.CreateCommand();
                // Every statement below, including the lookup of the sent time, runs in this one
                // transaction, so a failure anywhere rolls back the barcode change and the data
                // change together.
                tra = m_UserInfo.BeginTransaction();

                cmd.Transaction = tra;
                cmd.CommandText = "select SENDSUCCESSTIME from TBUPFILE where UPFILENUM =@UpFileNum";
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID, -1));
                obj = cmd.ExecuteScalar();
                // Parameters are cleared after each statement because the same command object is
                // reused and would otherwise carry parameters from the earlier statement.
                cmd.Parameters.Clear();
                // A non-null SENDSUCCESSTIME marks the record as already sent. Only in that case
                // is the user prompted and a new barcode generated.
                if (obj != null && obj != System.DBNull.Value)
                {
                    // Choosing No returns -1 before anything has been written, and the finally
                    // block disposes the transaction without committing it.
                    if (System.Windows.Forms.MessageBox.Show(null, "该申报记录已上报，请保存后重新上报否则数据无效！是否保存修改？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return -1;

                    string temp = "";
                    // The prefix is the corporation code, then the current year and month, then
                    // the literal "52". The serial found next is appended to give the full code.
                    strBarCode = m_UserInfo.FullCorpCode + DateTime.Now.ToString("yyyyMM") + "52";
                    // Max works on the text, so the highest code with this prefix ends in the
                    // largest six-digit serial, because every serial is zero-padded to six
                    // characters.
                    cmd.CommandText = string.Format("Select Max(BarCode) from tbXJCaseSingleBasicInfo where BarCode like '{0}%'",strBarCode);
                    obj = cmd.ExecuteScalar();
                    if (obj == null || obj == System.DBNull.Value)  temp = "000001";
                    else
                    {
                        // For example, a highest code ending "000041" gives 1000000 + 41 + 1 =
                        // 1000042, and dropping the leading "1" gives "000042". A serial of
                        // "999999" gives 2000000 and becomes "000000". If the last six characters
                        // are not digits, int.Parse throws and the whole save is rolled back.
                        temp = obj.ToString().Substring(obj.ToString().Length - 6);
                        temp = (1000000 + int.Parse(temp) + 1).ToString();
                        temp = temp.Substring(1);
                    }
                 
                    strBarCode =  strBarCode + temp;

                    // The new code is written to the basic-info row even though this method saves
                    // the project table, so both save methods keep the barcode on
                    // tbXJCaseSingleBasicInfo.
                    cmd.CommandText = "Update tbXJCaseSingleBasicInfo set BarCode=@BarCode where CaseNum=@CaseNum";
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strBarCode, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();

                    //将TBUPFILE表的SENDSUCCESSTIME设置为NULL
                    cmd.CommandText = "Update TBUPFILE set SENDSUCCESSTIME=null where UPFILENUM=@UpFileNum";
                    // Clearing the sent time inside the same transaction means that the record
                    // shows as unsent only if the rest of the save commits.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID, -1));
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                }

                // The project rows for the case are replaced by delete followed by insert, so any
                // rows already stored for this CaseNum are removed even though only one row is
                // inserted.
                cmd.CommandText = "delete from tbXJCaseSingleProject where CaseNum=@CaseNum";
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();

                //插入新数据
                strSQL = "insert into tbXJCaseSingleProject({0}) values({1})";

                string fields = "";
                string values = "";

                // UNDERTAKEWAYNAME is skipped because it is the dictionary name that the read
                // query joins in, not a column of tbXJCaseSingleProject. Every other column of dt
                // must exist in that table.
                foreach (DataColumn col in dt.Columns)
                {
                    if (col.ColumnName.ToUpper() == "UNDERTAKEWAYNAME")
                    {
                        continue;
                    }
                    // Column names are upper-cased and bracketed in the field list. Each value
                    // placeholder is @ plus the column name as written, and the two lists stay
                    // aligned because both loops skip the same column.
                    fields = fields + "," + "[" + col.ColumnName.ToUpper()  + "]";
                    values = values + "," + "@" + col.ColumnName;
                }

                // Substring(1) removes the leading comma. If dt has no columns other than
                // UNDERTAKEWAYNAME, the strings are empty, this throws, and the save rolls back.
                fields = fields.Substring(1);
                values = values.Substring(1);
                strSQL = string.Format(strSQL, fields, values);

                cmd.CommandText = strSQL;
                foreach (DataColumn col in dt.Columns)
                {
                    if (col.ColumnName.ToUpper() == "UNDERTAKEWAYNAME")
                    {
                        continue;
                    }
                    // Only dt.Rows[0] is inserted; a table with no rows throws here and the save
                    // rolls back. Cell values go in as they are, so DBNull values are passed
                    // through unchanged.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + col.ColumnName.ToUpper(), dt.Rows[0][col.ColumnName], -1));
                }

                cmd.ExecuteNonQuery();

                // The commit happens only after the delete and the insert have both succeeded.
                tra.Commit();

                return 1;
            }
            catch (Exception ex)
            {
                // The rollback undoes the barcode update, the cleared sent time and the delete
                // together, then the error is shown and 0 is returned.
                if (tra != null)
                    tra.Rollback();

                MessageBox.Show(null, ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return 0;
            }
            finally
            {
                if (tra != null)
                    tra.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                // The connection is closed on every path, including the -1 return.
                m_UserInfo.CloseConnection();
                tra = null; cmd = null;
            }

        }

        /// <summary>
        /// 保存单个项目申报记录新疆的
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="dt"></param>
        /// <param name="strBarCode"></param>
        public int SaveDanXiang_XinJiang_BasicInfo(string strID, DataTable dt, out string strBarCode)
        {
            // This method uses the same return codes and the same already-sent handling as
            // SaveDanXiang_XinJiang_Project, but it updates only three fields of the existing
            // basic-info row.
            strBarCode = "";
            string strErrMsg = "";

            BelralinCommand cmd = null;
            BelralinTransaction tra = null;
            object obj = null;

            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                MessageBox.Show(null, strErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return 0;
            }

            try
            {
                cmd = m_UserInfo.CreateCommand();
                tra = m_UserInfo.BeginTransaction();

                cmd.Transaction = tra;
                cmd.CommandText = "select SENDSUCCESSTIME from TBUPFILE where UPFILENUM =@UpFileNum";
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID, -1));
                obj = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                if (obj != null && obj != System.DBNull.Value)
                {
                    if (System.Windows.Forms.MessageBox.Show(null, "该申报记录已上报，请保存后重新上报否则数据无效！是否保存修改？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return -1;

                    string temp = "";
                    strBarCode = m_UserInfo.FullCorpCode + DateTime.Now.ToString("yyyyMM") + "52";
                    cmd.CommandText = string.Format("Select Max(BarCode) from tbXJCaseSingleBasicInfo where BarCode like '{0}%'", strBarCode);
                    obj = cmd.ExecuteScalar();
                    if (obj == null || obj == System.DBNull.Value) temp = "000001";
                    else
                    {
                        temp = obj.ToString().Substring(obj.ToString().Length - 6);
                        temp = (1000000 + int.Parse(temp) + 1).ToString();
                        temp = temp.Substring(1);
                    }

                    strBarCode = strBarCode + temp;

                    cmd.CommandText = "Update tbXJCaseSingleBasicInfo set BarCode=@BarCode where CaseNum=@CaseNum";
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strBarCode, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();


                    //将TBUPFILE表的SENDSUCCESSTIME设置为NULL
                    cmd.CommandText = "Update TBUPFILE set SENDSUCCESSTIME=null where UPFILENUM=@UpFileNum";
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID, -1));
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                }

                // No row is inserted here. If no basic-info row exists for CaseNum, the update
                // changes nothing and the method still returns 1.
                cmd.CommandText = "update tbXJCaseSingleBasicInfo set AptitudeContent=@AptitudeContent,CertNum=@CertNum,TechManPhone=@TechManPhone where CaseNum=@CaseNum";
                // ToString turns DBNull into an empty string, so these three fields are stored as
                // empty text, never as null. Only row 0 of dt is read.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeContent", dt.Rows[0]["AptitudeContent"].ToString(), -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@CertNum", dt.Rows[0]["CertNum"].ToString(), -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechManPhone", dt.Rows[0]["TechManPhone"].ToString(), -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                cmd.ExecuteNonQuery();

                tra.Commit();

                return 1;
            }
            catch (Exception ex)
            {
                if (tra != null)
                    tra.Rollback();

                MessageBox.Show(null, ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return 0;
            }
            finally
            {
                if (tra != null)
                    tra.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                m_UserInfo.CloseConnection();
                tra = null; cmd = null;
            }

        }
        /// <summary>
        /// 读取详情
        /// </summary>
        /// <param name="strFilter"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataTable ReadCorpCertInfoDataSet(string strFilter, out string strErrMsg)
        {
            strErrMsg = "";

            DataTable tempDataTable = null;
            BelralinCommand cmd = null;
            BelralinDataAdapter cmdAdapter = null;

            string strSql = "";
            // The caller's filter is placed after the fixed certificate-type condition, so it must
            // be empty or begin with a connector such as "and". Rows are ordered with the highest
            // AnHuiIsBackUp values first, then by certificate type.
            strSql = @"select tbCorpCertInfo.*,tbCertTypeDic.CertTypeName,tbCertTitleLevelDic.TitleLevelName,
                      (select TradeName from tbCertListInfo where CertNum=tbCorpCertInfo.CertNum and IsPriTrade=1) as TradeName
                      from tbCorpCertInfo tbCorpCertInfo
                      left join tbCertTypeDic       on tbCertTypeDic.CertTypeNum     = tbCorpCertInfo.CertTypeNum
                      left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel= tbCorpCertInfo.TitleLevel 
                      where (tbCorpCertInfo.CERTTYPENUM in (200,300,801)) {0} order by tbCorpCertInfo.AnHuiIsBackUp desc,tbCorpCertInfo.CertTypeNum";

            strSql = string.Format(strSql, strFilter);
            // The SQL is built before the connection is opened, so a failed connection returns
            // null with the error text.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;

            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strSql;
                cmdAdapter = m_UserInfo.CreateDataAdapter(cmd);
                tempDataTable = new DataTable();
                m_UserInfo.DataAdapterFill(cmdAdapter, tempDataTable);

                return tempDataTable;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (tempDataTable != null) tempDataTable.Dispose();
                if (cmd != null) cmd.Dispose();
                cmd = null; tempDataTable = null;
                m_UserInfo.CloseDbDataAdapter(cmdAdapter);
                m_UserInfo.CloseConnection();
                cmdAdapter = null;
            }
        }

        /// <summary>
        /// 安徽包含技术人员的从业基本情况--初始化转入备忘录记录
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet ReadAnHuiFirstRecordUserInfoDataSet(out string strErrMsg)
        {
            strErrMsg = "";

            BelralinCommand cmd = null;
            BelralinDataAdapter cmdAdapter = null;
            DataSet tempDataSet = null;

            // Today's date fills {0} and the current year fills {1}. A user is listed if
            // IsTechUser=1, or if all of these hold: a WorkThingNum from the first code list, an
            // engagement period that covers today, and one of three title or registration
            // conditions. In every case the user must also have a birthday, be at most 60 by year
            // difference, and not have a WorkThingNum in the second code list.
            string strSql = "select  tbUserInfo.AnHuiIsBackUp,tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.SEX,tbUserInfo.NATIONNUM,tbUserInfo.BIRTHDAY,tbUserInfo.NOWSPECIALITYBDATE,tbUserInfo.NATIVEPLACE,tbUserInfo.IDTYPENUM,tbUserInfo.IDCARD,tbUserInfo.FINISHSCHOOL,tbUserInfo.EDULEVELNUM,tbUserInfo.DEGREE,tbUserInfo.LEARNSPECIALITY,tbUserInfo.SPECIALITYNAME,TBWORKTHINGDIC.WORKTHINGNAME from tbUserInfo tbUserInfo left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum = tbTechTitleDic.TechTitleNum left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum      = tbDutyDic.DutyNum left join TBWORKTHINGDIC TBWORKTHINGDIC on tbUserInfo.WORKTHINGNUM = TBWORKTHINGDIC.WORKTHINGNUM left join tbdepart       tbdepart       on tbUserInfo.departnum    = tbdepart.departnum   where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' AND (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')) and ((({1}-tbUserInfo.NOWSPECIALITYBDATE>=10) and substring(tbUserInfo.techtitlenum,3,3)='3') or (tbUserInfo.UserNum in (select UserNum from tbregthing where substring(REGENGINEERTYPENUM,3,3)='1')) or substring(tbUserInfo.TechtitleNum,3,3) in ('1','2')))) and (tbUserInfo.birthday is not null and ({1}-year(tbUserInfo.birthday))<=60) and tbUserInfo.WorkThingNum not in ('006','007','008')";
            // The SQLite text is the same query with substr in place of substring and
            // strftime('%Y') in place of year(), because SQLite does not have those two functions.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSql = "select  tbUserInfo.AnHuiIsBackUp,tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.SEX,tbUserInfo.NATIONNUM,tbUserInfo.BIRTHDAY,tbUserInfo.NOWSPECIALITYBDATE,tbUserInfo.NATIVEPLACE,tbUserInfo.IDTYPENUM,tbUserInfo.IDCARD,tbUserInfo.FINISHSCHOOL,tbUserInfo.EDULEVELNUM,tbUserInfo.DEGREE,tbUserInfo.LEARNSPECIALITY,tbUserInfo.SPECIALITYNAME,TBWORKTHINGDIC.WORKTHINGNAME from tbUserInfo tbUserInfo left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum = tbTechTitleDic.TechTitleNum left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum      = tbDutyDic.DutyNum left join TBWORKTHINGDIC TBWORKTHINGDIC on tbUserInfo.WORKTHINGNUM = TBWORKTHINGDIC.WORKTHINGNUM left join tbdepart       tbdepart       on tbUserInfo.departnum    = tbdepart.departnum   where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' AND (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')) and ((({1}-tbUserInfo.NOWSPECIALITYBDATE>=10) and substr(tbUserInfo.techtitlenum,3,3)='3') or (tbUserInfo.UserNum in (select UserNum from tbregthing where substr(REGENGINEERTYPENUM,3,3)='1')) or substr(tbUserInfo.TechtitleNum,3,3) in ('1','2')))) and (tbUserInfo.birthday is not null and ({1}-strftime('%Y',tbUserInfo.birthday))<=60) and tbUserInfo.WorkThingNum not in ('006','007','008')";
            }


            // With the current year in {1}, a birth year 60 before it gives exactly 60 and passes,
            // and one year earlier gives 61 and is excluded. NOWSPECIALITYBDATE is subtracted from
            // the same year number in the ten-or-more test.
            strSql = string.Format(strSql, System.DateTime.Now.ToString("yyyy-MM-dd"), System.DateTime.Now.Year);

            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;

            try
            {
                cmd = m_UserInfo.CreateCommand();
                tempDataSet = new DataSet();
                cmdAdapter = m_UserInfo.CreateDataAdapter(cmd);
                cmdAdapter.SelectCommand.CommandText = strSql;
                // The table is named tbUserInfo1, the same name ReadAllUserInfoDataSet uses.
                m_UserInfo.DataAdapterFill(cmdAdapter, tempDataSet, "tbUserInfo1");

                return tempDataSet;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (tempDataSet != null) tempDataSet.Dispose();
                if (cmd != null) cmd.Dispose();
                cmd = null; tempDataSet = null;
                m_UserInfo.CloseDbDataAdapter(cmdAdapter);
                m_UserInfo.CloseConnection();
                cmdAdapter = null;
            }
        }

        /// <summary>
        /// 安徽包含技术人员的从业基本情况--明细行
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataTable ReadProjectInfoDataTable(string strFilter,out string strErrMsg)
        {
            strErrMsg = "";

            // The inner join on tbOpInfoDetail drops projects that have no detail rows. Distinct
            // then leaves one row per project and design phase, so a project with several phases
            // appears several times.
            string strSql = @"SELECT  distinct tbOp.OpNum, tbOp.OpCode, tbOp.TradeBoundNum,tbOp.BuildArea, tbOp.OpName, tbOp.OpTypeNum, tbOp.OpSize,tbDesignWorkPhaseDic.DWorkPhaseName,tbOpInfoDetail.DWorkPhaseNum, tbOp.Status, tbOp.SetDoc,tbOp.OpWorkNum, tbOp.ComDate, tbOp.OpMemo, tbOp.CrDate, tbOp.Memo,tbOp.BDate,tbOp.EDate,tbOpTypeDic.OpTypeName, tbOp.JobAlwaysTime, tbOp.PriUserNum,  tbOp.ProLevelName, tbOp.IsChildOp, tbOp.DepartName, tbOp.ArmyInnerOp, tbOp.IsBackup, tbOp.ChargeManPhone, tbOp.BuildAddress, tbOp.AnHuiIsBackUp, tbOp.BARGAINCODE, tbOp.PrjGroupID, tbOp.ProvinceNum, tbOp.CityNum, tbTradeTypeDic.TradeTypeName,tbPrjGroupDic.Name as PrjGroupName,tbuserinfo1.UserName,tbuserinfo2.UserName as PriUserName,tbBargain.ProjectPlaceNum,tbBargain.BargainName  
FROM tbOp tbOp
left join tbBargain         tbBargain         on tbBargain.BargainNum          = tbOp.BARGAINNUM
left join tbPrjGroupDic     tbPrjGroupDic     on tbPrjGroupDic.ID               = tbOp.PrjGroupID
left join tbTradeTypeDic tbTradeTypeDic on tbTradeTypeDic.TradeTypeNum = tbOp.OpTypeNum
left join tbOpTypeDic tbOpTypeDic on tbOpTypeDic.OpTypeNum = tbOp.OpTypeNum
left join tbuserinfo        tbuserinfo1       on tbuserinfo1.UserNum            = tbOp.UserNum
inner join tbOpInfoDetail    tbOpInfoDetail    on tbOpInfoDetail.OpNuM           = tbOp.OpNum
left join tbDesignWorkPhaseDic tbDesignWorkPhaseDic on tbDesignWorkPhaseDic.DWorkPhaseNum = tbOpInfoDetail.DWorkPhaseNum
left join tbuserinfo         tbuserinfo2      on tbuserinfo2.UserNum            = tbOp.PriUserNum
WHERE (1=1) {0} order by tbOp.AnHuiIsBackUp desc";

            // The Access text nests each join in parentheses, as Access requires. It also joins
            // tbBargain on BargainCode instead of BargainNum and omits the detail, phase and type
            // dictionaries, distinct, BuildArea, BDate and EDate, so callers must not rely on
            // those columns when DataType is Access.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                strSql = @"SELECT     tbOp.OpNum, tbOp.OpCode, tbOp.TradeBoundNum, tbOp.OpName, tbOp.OpTypeNum, tbOp.OpSize, tbOp.Status, tbOp.SetDoc, tbOp.OpWorkNum, tbOp.ComDate, tbOp.OpMemo, tbOp.CrDate, tbOp.Memo, tbOp.JobAlwaysTime, tbOp.PriUserNum,  tbOp.ProLevelName, tbOp.IsChildOp, tbOp.DepartName, tbOp.ArmyInnerOp, tbOp.IsBackup, tbOp.ChargeManPhone, tbOp.BuildAddress, tbOp.AnHuiIsBackUp, tbOp.BARGAINCODE, tbOp.PrjGroupID, tbOp.ProvinceNum, tbOp.CityNum, tbTradeTypeDic.TradeTypeName,tbPrjGroupDic.Name as PrjGroupName,tbuserinfo1.UserName,tbuserinfo2.UserName as PriUserName,tbBargain.ProjectPlaceNum,tbBargain.BargainName 
FROM (((((tbOp
 left join tbBargain         tbBargain         on tbBargain.BargainCode          = tbOp.BargainCode)
 left join tbPrjGroupDic     tbPrjGroupDic     on tbPrjGroupDic.ID               = tbOp.PrjGroupID)
 left join tbTradeTypeDic tbTradeTypeDic on tbTradeTypeDic.TradeTypeNum = tbOp.OpTypeNum)
 left join tbuserinfo        tbuserinfo1       on tbuserinfo1.UserNum            = tbOp.UserNum)
 left join tbuserinfo        tbuserinfo2       on tbuserinfo2.UserNum            = tbOp.PriUserNum)
WHERE (1=1) {0} order by tbOp.AnHuiIsBackUp desc";

            }


            // strFilter follows "WHERE (1=1)", so it must be empty or start with a connector such
            // as "and".
            strSql = string.Format(strSql, strFilter);

            DataTable tempDataTable = null;
            BelralinDataAdapter cmdAdapter = null;
            BelralinCommand cmd = null;

            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;

            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmdAdapter =  m_UserInfo.CreateDataAdapter(cmd);

                tempDataTable = new DataTable();

                cmdAdapter.SelectCommand.CommandText = strSql;

                m_UserInfo.DataAdapterFill(cmdAdapter, tempDataTable);

                return tempDataTable;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (tempDataTable != null) tempDataTable.Dispose();

                m_UserInfo.CloseDbDataAdapter(cmdAdapter);
                cmdAdapter = null; tempDataTable = null;

                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 安徽包含技术人员的从业基本情况--明细行
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet ReadAllUserInfoDataSet(out string strErrMsg)
        {
            strErrMsg = "";

            BelralinCommand cmd = null;
            BelralinDataAdapter cmdAdapter = null;
            DataSet tempDataSet = null;

            // Unlike ReadAnHuiFirstRecordUserInfoDataSet, this query applies no filter and returns
            // every user. It has the same column set and the same table name, with
            // NOWSPECIALITYBDATE in a different position.
            string strSql = "select tbUserInfo.AnHuiIsBackUp,tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.SEX,tbUserInfo.NATIONNUM,tbUserInfo.BIRTHDAY,tbUserInfo.NATIVEPLACE,tbUserInfo.IDTYPENUM,tbUserInfo.IDCARD,tbUserInfo.FINISHSCHOOL,tbUserInfo.EDULEVELNUM,tbUserInfo.DEGREE,tbUserInfo.LEARNSPECIALITY,tbUserInfo.SPECIALITYNAME,tbUserInfo.NOWSPECIALITYBDATE,TBWORKTHINGDIC.WORKTHINGNAME from tbUserInfo tbUserInfo left join TBWORKTHINGDIC TBWORKTHINGDIC on tbUserInfo.WORKTHINGNUM = TBWORKTHINGDIC.WORKTHINGNUM";

            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;

            try
            {
                cmd = m_UserInfo.CreateCommand();
                tempDataSet = new DataSet();
                cmdAdapter = m_UserInfo.CreateDataAdapter(cmd);
                cmdAdapter.SelectCommand.CommandText = strSql;
                m_UserInfo.DataAdapterFill(cmdAdapter, tempDataSet, "tbUserInfo1");

                return tempDataSet;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (tempDataSet != null) tempDataSet.Dispose();
                if (cmd != null) cmd.Dispose();
                cmd = null; tempDataSet = null;
                m_UserInfo.CloseDbDataAdapter(cmdAdapter);
                m_UserInfo.CloseConnection();
                cmdAdapter = null;
            }
        }

        /// <summary>
        /// The method returns the affected-row count, or 0 when the connection or the statement
        /// fails. Because a statement that matches no rows also returns 0, callers must check
        /// strErrMsg to tell the two cases apart.
        /// </summary>
        private int ExcuteNoQ(string sql, System.Data.SqlClient.SqlParameter[] par, out string strErrMsg)
        {
            strErrMsg = "";

            BelralinCommand cmd = null;

            if (!m_UserInfo.InitConnection(out strErrMsg)) return 0;

            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = sql;
                // A null array runs the SQL with no parameters. Otherwise each supplied parameter
                // is attached in order.
                if (par != null)
                {
                    foreach (System.Data.SqlClient.SqlParameter p in par)
                    {
                        cmd.Parameters.Add(p);
                    }
                }
                return cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return 0;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                cmd = null;

                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// This sets AnHuiIsBackUp to 1 for one user, the flag that both user-list reads return.
        /// Setting it on a user who already has it changes nothing further.
        /// </summary>
        public void SetUserSelected(string strUserNum,out string strErrMsg)
        {
            string sql = "update tbUserInfo set AnHuiIsBackUp =1 where UserNum=@UserNum";

            System.Data.SqlClient.SqlParameter[] par ={
             new System.Data.SqlClient.SqlParameter("@UserNum",strUserNum)                                             
            };

            // The affected-row count is discarded, so an unknown UserNum passes silently with an
            // empty strErrMsg, and only a failure reports text.
            ExcuteNoQ(sql, par, out strErrMsg);
        }
    }
}
