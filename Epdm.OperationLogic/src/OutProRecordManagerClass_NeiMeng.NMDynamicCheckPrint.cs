/*
 * Loads, saves and re-orders one case's declaration data in the NM_ZZDTKH_* tables, and pulls case
 * status from a remote service. UpdateNMDynamicCheckSortNum and SaveNMDynamicCheck_CorpBasicInfo
 * each open the shared m_UserInfo connection, run all their statements in one transaction, and
 * commit or roll back. ReadNMDynamicCheckPrint fills a DataSet with seven tables for one case,
 * adds display columns, regroups the project rows by project type and returns the set.
 * GetNMZZDTKHCaseStatus copies CaseYear from the local basic-info table onto the caller's rows,
 * then matches those rows by CaseYear against the service reply. Each method closes the connection
 * in its finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace Epdm.OperationLogic
{
    /// <summary>
    /// 外省市出省评审类(内蒙)
    /// </summary>
    public partial class OutProRecordManagerClass_NeiMeng
    {
        /// <summary>
        /// Writes each row's SortNum back to the table named by table.TableName, keyed by
        /// strCaseNum plus that table's own row key. Returns false with strErrMsg set when the
        /// connection cannot be opened or any update throws.
        /// </summary>
        public bool UpdateNMDynamicCheckSortNum(string strCaseNum, DataTable table, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinTransaction trans = null; BelralinCommand cmd = null;

            // A failed connection returns here, before the try block, so the finally cleanup does
            // not run for it.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                trans = m_UserInfo.BeginTransaction();
                cmd.Transaction = trans;

                // Every row's update shares one transaction, so a failure on a later row also
                // undoes the earlier rows. An empty table commits no changes and returns true.
                foreach (DataRow dr in table.Rows)
                {
                    // Each branch adds its full parameter set again, so the previous row's
                    // parameters must be removed first or the names would repeat.
                    cmd.Parameters.Clear();
                    // The table name is matched case-insensitively. It is also formatted straight
                    // into the SQL text, while every value goes in as a parameter.
                    if (string.Compare(table.TableName, "NM_ZZDTKH_CorpCertInfo", true) == 0)
                    {
                        cmd.CommandText = string.Format("update {0} set SortNum=@SORTNUM where CaseNum=@CASENUM and CertNum=@CERTNUM", table.TableName);
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@SORTNUM", dr["SortNum"], -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@CASENUM", strCaseNum, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@CERTNUM", dr["CertNum"], -1));
                    }
                    else if (string.Compare(table.TableName, "NM_ZZDTKH_UserInfo", true) == 0)
                    {
                        // User rows are identified by UserNum and UserType together, not by
                        // UserNum alone.
                        cmd.CommandText = string.Format("update {0} set SortNum=@SORTNUM where CaseNum=@CASENUM and UserNum=@USERNUM and UserType=@USERTYPE", table.TableName);
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@SORTNUM", dr["SortNum"], -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@CASENUM", strCaseNum, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@USERNUM", dr["UserNum"], -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@USERTYPE", dr["UserType"], -1));
                    }
                    else if (string.Compare(table.TableName, "NM_ZZDTKH_RegUserInfo", true) == 0)
                    {
                        // RegEngineerTypeNum is passed as a string, so a DBNull value becomes an
                        // empty string rather than a null.
                        cmd.CommandText = string.Format("update {0} set SortNum=@SORTNUM where CaseNum=@CASENUM and UserNum=@USERNUM and RegEngineerTypeNum=@REGENGINEERTYPENUM", table.TableName);
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@SORTNUM", dr["SortNum"], -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@CASENUM", strCaseNum, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@USERNUM", dr["UserNum"], -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@REGENGINEERTYPENUM", dr["RegEngineerTypeNum"].ToString(), -1));
                    }
                    else if (string.Compare(table.TableName, "NM_ZZDTKH_Op", true) == 0)
                    {
                        // Project rows are keyed by OpNum plus ProjectType, so the same OpNum can
                        // carry a separate SortNum under each project type.
                        cmd.CommandText = string.Format("update {0} set SortNum=@SORTNUM where CaseNum=@CASENUM and OpNum=@OPNUM and ProjectType=@PROJECTTYPE", table.TableName);
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@SORTNUM", dr["SortNum"], -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@CASENUM", strCaseNum, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@OPNUM", dr["OpNum"], -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@PROJECTTYPE", dr["ProjectType"], -1));
                    }
                    else if (string.Compare(table.TableName, "NM_ZZDTKH_EquipInfo", true) == 0)
                    {
                        cmd.CommandText = string.Format("update {0} set SortNum=@SORTNUM where CaseNum=@CASENUM and EquipNum=@EQUIPNUM", table.TableName);
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@SORTNUM", dr["SortNum"], -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@CASENUM", strCaseNum, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@EQUIPNUM", dr["EquipNum"], -1));
                    }
                    cmd.ExecuteNonQuery();
                }

                trans.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // The rollback discards the updates of all rows processed so far in this call.
                if (trans != null) trans.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (trans != null) trans.Dispose(); if (cmd != null) cmd.Dispose(); m_UserInfo.CloseConnection();
                trans = null; cmd = null;
            }
        }
        /// <summary>
        /// Replaces the case's basic-info record with row 0 of dt and passes that row's BarCode
        /// out. Returns 1 on success, -1 when the user declines to overwrite a record that has been
        /// reported, and 0 on any failure after showing the error in a message box.
        /// </summary>
        public int SaveNMDynamicCheck_CorpBasicInfo(string strID,DataTable dt, out string strBarCode)
        {
            strBarCode = "";
            string strErrMsg = "";
            string strSQL = "";
            BelralinCommand cmd = null; BelralinTransaction trans = null;
            object obj = null;

            // A connection failure is shown to the user and returns 0 without entering the try
            // block.
            if (!m_UserInfo.InitConnection(out strErrMsg)) { MessageBox.Show(null, strErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information); return 0; }
            try
            {
                cmd = m_UserInfo.CreateCommand();
                trans = m_UserInfo.BeginTransaction();
                cmd.Transaction = trans;

                // A non-null SENDSUCCESSTIME marks a record that has already been reported. The
                // @UPFILENUM parameter added here is reused by the next two statements.
                cmd.CommandText = "select SENDSUCCESSTIME from TBUPFILE where UPFILENUM =@UPFILENUM";
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@UPFILENUM", strID, -1));
                obj = cmd.ExecuteScalar();
                if (obj != null && obj != DBNull.Value)
                {
                    // Choosing Yes clears the reported time inside the same transaction, so the
                    // clear is kept only if the insert below also commits.
                    if (MessageBox.Show(null, "该申报记录已上报，请保存后重新上报否则数据无效！是否保存修改？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        cmd.CommandText = "Update TBUPFILE set SENDSUCCESSTIME=null where UPFILENUM=@UPFILENUM";
                        cmd.ExecuteNonQuery();
                    }
                    else
                    {
                        // Declining returns -1 before any commit.
                        return -1;
                    }
                }


                // Only the first row of dt is saved. An empty dt throws here, and the catch turns
                // that into 0.
                strBarCode = dt.Rows[0]["BarCode"].ToString();
                // The delete still uses the @UPFILENUM parameter, which is why the parameters are
                // cleared only after it runs.
                cmd.CommandText = "delete from NM_ZZDTKH_CorpBasicInfo where CaseNum=@UPFILENUM";
                cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();

                strSQL = "insert into NM_ZZDTKH_CorpBasicInfo({0}) values({1})";
                string _parm = ""; string _value = "";
                // Builds the column and value lists from dt's columns. For example, columns
                // CaseNum and BarCode give "[CASENUM],[BARCODE]" and "@CaseNum,@BarCode".
                // Substring(1) then strips the leading comma.
                foreach (DataColumn dc in dt.Columns)
                {
                    _parm += ",[" + dc.ColumnName.ToUpper() + "]";
                    _value += ",@" + dc.ColumnName;
                }
                _parm = _parm.Substring(1);
                _value = _value.Substring(1);

                strSQL = string.Format(strSQL, _parm, _value);
                cmd.CommandText = strSQL;
                foreach (DataColumn dc in dt.Columns)
                {
                    // DeclareDate, FirstBirthYear and CorpBirthYear are passed with type argument
                    // 2. The CorpIntro/CorpFeature branch and the default branch both pass -1.
                    // Parameter names are uppercased.
                    if (dc.ColumnName.ToLower() == "declaredate" || dc.ColumnName.ToLower() == "firstbirthyear" || dc.ColumnName.ToLower() == "corpbirthyear")
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dt.Rows[0][dc.ColumnName], 2));
                    else if (dc.ColumnName.ToLower() == "corpintro" || dc.ColumnName.ToLower() == "corpfeature")
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dt.Rows[0][dc.ColumnName], -1));
                    else
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dt.Rows[0][dc.ColumnName], -1));
                }
                cmd.ExecuteNonQuery();

                // A single commit keeps the cleared reported time, the delete and the insert
                // together.
                trans.Commit();
                return 1;
            }
            catch (Exception ex)
            {
                if (trans != null) trans.Rollback();
                MessageBox.Show(null,ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }
            finally
            {
                if (trans != null) trans.Dispose(); if (cmd != null) cmd.Dispose(); m_UserInfo.CloseConnection();
                trans = null; cmd = null;
            }
        }
        /// <summary>
        /// Loads every table needed to print case strID into a DataSet, adds formatted date,
        /// numbering and project-type columns, and regroups the project rows by type. Returns null
        /// with strErrMsg set on any failure.
        /// </summary>
        public DataSet ReadNMDynamicCheckPrint(string strID,out string strErrMsg)
        {
            strErrMsg = ""; DataSet ds = null; BelralinCommand cmd = null; BelralinDataAdapter da = null;
            // Dictionary names come through left joins, so a row with an unmatched code is still
            // returned, with a null name.
            string strSQL1 = "Select A.*,B.StateName as CorpRegStateName,C.StateName,D.PrincipalUnitName,E.EconTypeName from NM_ZZDTKH_CorpBasicInfo A left join tbStateDic B on A.CorpRegStateNum=B.StateNum left join tbStateDic C on A.StateNum=C.StateNum left join tbPrincipalUnitDic D on A.PrincipalUnitNum=D.PrincipalUnitNum left join tbEconTypeDic E on A.EconTypeNum=E.EconTypeNum where A.CaseNum=@CASENUM";
            string strSQL2 = "Select * from NM_ZZDTKH_ForeignCorpInfo where CaseNum=@CASENUM";
            // Certificates, staff, registered staff and equipment are ordered by SortNum, the
            // value that UpdateNMDynamicCheckSortNum writes.
            string strSQL3 = @"select NM_ZZDTKH_CorpCertInfo.*,tbCertTypeDic.CertTypeName,tbCertTitleLevelDic.TitleLevelName from NM_ZZDTKH_CorpCertInfo NM_ZZDTKH_CorpCertInfo left join tbCertTypeDic       on tbCertTypeDic.CertTypeNum     = NM_ZZDTKH_CorpCertInfo.CertTypeNum left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel= NM_ZZDTKH_CorpCertInfo.TitleLevel where NM_ZZDTKH_CorpCertInfo.CaseNum=@CASENUM order by NM_ZZDTKH_CorpCertInfo.SortNum";
            string strSQL4 = "select t.*,tbsexdic.sexName,tbTechTitleDic.TechTitleName,tbEduLevelDic.EduLevelName from NM_ZZDTKH_UserInfo  t    left join tbsexdic       tbsexdic       on t.sex         = tbsexdic.sexNum   left join tbTechTitleDic tbTechTitleDic on t.TechTitleNum= tbTechTitleDic.TechTitleNum    left join tbEduLevelDic tbEduLevelDic on t.EduLevelNum= tbEduLevelDic.EduLevelNum    where t.CaseNum=@CASENUM order by t.SortNum";
            string strSQL5 = "select t.*,tbsexdic.sexName,tbTechTitleDic.TechTitleName,tbEduLevelDic.EduLevelName,tbRegEngineerTypeDic.RegEngineerTypeName from NM_ZZDTKH_RegUserInfo  t    left join tbsexdic       tbsexdic       on t.sex         = tbsexdic.sexNum   left join tbTechTitleDic tbTechTitleDic on t.TechTitleNum= tbTechTitleDic.TechTitleNum    left join tbEduLevelDic tbEduLevelDic on t.EduLevelNum= tbEduLevelDic.EduLevelNum    left join tbRegEngineerTypeDic tbRegEngineerTypeDic on t.RegEngineerTypeNum= tbRegEngineerTypeDic.RegEngineerTypeNum    where t.CaseNum=@CASENUM  order by t.SortNum";
            // Projects are ordered by ProjectType and then SortNum, so the grouping further down
            // keeps each type's rows in SortNum order.
            string strSQL6 = "select t1.*,t2.OpTypeName from NM_ZZDTKH_Op t1 left join tbOpTypeDic t2 on t1.OpTypeNum=t2.OpTypeNum where t1.CaseNum=@CASENUM order by t1.ProjectType,t1.SortNum";
            //设备信息
            string strSQL7 = "select t1.* from NM_ZZDTKH_EquipInfo t1 where t1.CaseNum=@CASENUM order by t1.SortNum";

            try
            {
                // The connection check sits inside the try block here, so the finally cleanup runs
                // even when the connection fails.
                if (!m_UserInfo.InitConnection(out strErrMsg)) return null;

                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strSQL1;
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@CASENUM", strID, -1));
                da = m_UserInfo.CreateDataAdapter(cmd);
                ds = new DataSet();
                m_UserInfo.DataAdapterFill(da, ds, "NM_ZZDTKH_CorpBasicInfo");

                // Every fill reuses the same adapter and its @CASENUM parameter, changing only the
                // command text. Each result lands in its own named table.
                da.SelectCommand.CommandText = strSQL2; m_UserInfo.DataAdapterFill(da, ds, "NM_ZZDTKH_ForeignCorpInfo");
                da.SelectCommand.CommandText = strSQL3; m_UserInfo.DataAdapterFill(da, ds, "NM_ZZDTKH_CorpCertInfo");
                da.SelectCommand.CommandText = strSQL4; m_UserInfo.DataAdapterFill(da, ds, "NM_ZZDTKH_UserInfo");
                da.SelectCommand.CommandText = strSQL5; m_UserInfo.DataAdapterFill(da, ds, "NM_ZZDTKH_RegUserInfo");
                da.SelectCommand.CommandText = strSQL6; m_UserInfo.DataAdapterFill(da, ds, "NM_ZZDTKH_Op");
                da.SelectCommand.CommandText = strSQL7; m_UserInfo.DataAdapterFill(da, ds, "NM_ZZDTKH_EquipInfo");

                // Display columns are added only when the query has not already returned a column
                // with that name.
                if (!ds.Tables["NM_ZZDTKH_CorpBasicInfo"].Columns.Contains("DeclareDate_DES"))
                    ds.Tables["NM_ZZDTKH_CorpBasicInfo"].Columns.Add("DeclareDate_DES", System.Type.GetType("System.String"));
                if (!ds.Tables["NM_ZZDTKH_CorpBasicInfo"].Columns.Contains("FirstBirthYear_DES"))
                    ds.Tables["NM_ZZDTKH_CorpBasicInfo"].Columns.Add("FirstBirthYear_DES", System.Type.GetType("System.String"));

                if (!ds.Tables["NM_ZZDTKH_CorpCertInfo"].Columns.Contains("AWARDDATE_DES"))
                    ds.Tables["NM_ZZDTKH_CorpCertInfo"].Columns.Add("AWARDDATE_DES", System.Type.GetType("System.String"));
                if (!ds.Tables["NM_ZZDTKH_CorpCertInfo"].Columns.Contains("CERTEFECTDATE_DES"))
                    ds.Tables["NM_ZZDTKH_CorpCertInfo"].Columns.Add("CERTEFECTDATE_DES", System.Type.GetType("System.String"));

                // Node is an integer column that receives the 1-based row numbers assigned below.
                if (!ds.Tables["NM_ZZDTKH_UserInfo"].Columns.Contains("Node"))
                    ds.Tables["NM_ZZDTKH_UserInfo"].Columns.Add("Node", System.Type.GetType("System.Int32"));
                if (!ds.Tables["NM_ZZDTKH_RegUserInfo"].Columns.Contains("Node"))
                    ds.Tables["NM_ZZDTKH_RegUserInfo"].Columns.Add("Node", System.Type.GetType("System.Int32"));

                if (!ds.Tables["NM_ZZDTKH_Op"].Columns.Contains("BDATE_DES"))
                    ds.Tables["NM_ZZDTKH_Op"].Columns.Add("BDATE_DES", System.Type.GetType("System.String"));
                if (!ds.Tables["NM_ZZDTKH_Op"].Columns.Contains("EDATE_DES"))
                    ds.Tables["NM_ZZDTKH_Op"].Columns.Add("EDATE_DES", System.Type.GetType("System.String"));
                if (!ds.Tables["NM_ZZDTKH_Op"].Columns.Contains("COMDATE_DES"))
                    ds.Tables["NM_ZZDTKH_Op"].Columns.Add("COMDATE_DES", System.Type.GetType("System.String"));
                if (!ds.Tables["NM_ZZDTKH_Op"].Columns.Contains("ProjectTypeName"))
                    ds.Tables["NM_ZZDTKH_Op"].Columns.Add("ProjectTypeName", System.Type.GetType("System.String"));//项目类型名称

                if (!ds.Tables["NM_ZZDTKH_EquipInfo"].Columns.Contains("Node"))
                    ds.Tables["NM_ZZDTKH_EquipInfo"].Columns.Add("Node", System.Type.GetType("System.Int32"));
                
                // DeclareDate is written through the Chinese-numeral year, month and day helpers.
                // FirstBirthYear uses plain numbers, so 2005-03-07 becomes "2005年3月7日". A null
                // date leaves its _DES column null.
                foreach (DataRow dr in ds.Tables["NM_ZZDTKH_CorpBasicInfo"].Rows)
                {
                    if (dr["DeclareDate"] != DBNull.Value)
                    {
                        DateTime varSignDate = (DateTime)dr["DeclareDate"];
                        dr["DeclareDate_DES"] = string.Format("{0}年{1}月{2}日", UserInfo.GetChineseYear(varSignDate.ToString("yyyy")), UserInfo.GetChineseMonth(varSignDate.ToString("MM")), UserInfo.GetChineseDay(varSignDate.ToString("dd")));
                    }
                    if (dr["FirstBirthYear"] != DBNull.Value)
                    {
                        DateTime varSignDate = (DateTime)dr["FirstBirthYear"];
                        dr["FirstBirthYear_DES"] = string.Format("{0}年{1}月{2}日", varSignDate.Year, varSignDate.Month, varSignDate.Day);
                    }
                }
                // Dates here are formatted as yyyy-MM-dd, so 2010-06-01 stays "2010-06-01". Null
                // dates leave the text column empty.
                foreach (DataRow dr in ds.Tables["NM_ZZDTKH_CorpCertInfo"].Rows)
                {
                    if (dr["AWARDDATE"] != DBNull.Value)
                        dr["AWARDDATE_DES"] = ((DateTime)dr["awarddate"]).ToString("yyyy-MM-dd");
                    if (dr["CertEffectDate"] != DBNull.Value)
                        dr["CERTEFECTDATE_DES"] = ((DateTime)dr["CertEffectDate"]).ToString("yyyy-MM-dd");
                }
                foreach (DataRow dr in ds.Tables["NM_ZZDTKH_Op"].Rows)
                {
                    if (dr["BDATE"] != DBNull.Value)
                        dr["BDATE_DES"] = ((DateTime)dr["BDATE"]).ToString("yyyy-MM-dd");
                    if (dr["EDATE"] != DBNull.Value)
                        dr["EDATE_DES"] = ((DateTime)dr["EDATE"]).ToString("yyyy-MM-dd");
                    if (dr["COMDATE"] != DBNull.Value)
                        dr["COMDATE_DES"] = ((DateTime)dr["comdate"]).ToString("yyyy-MM-dd");

                    //按项目类型分组
                    if (dr["ProjectType"].ToString() == "1")
                    {
                        // Only ProjectType 1 and 2 receive a type name. Rows with any other value
                        // keep a null ProjectTypeName and are left out of the grouped table built
                        // below.
                        dr["ProjectTypeName"] = "勘察";
                    }
                    else if (dr["ProjectType"].ToString() == "2")
                    {
                        dr["ProjectTypeName"] = "设计";
                        // For design rows, the OpTypeName pulled in by the join replaces
                        // TradeBoundNum.
                        dr["TradeBoundNum"] = dr["OpTypeName"];
                    }


                }

                // Rows are numbered 1..n in their SortNum order. For example, three staff rows get
                // Node values 1, 2 and 3.
                for (int i = 0; i < ds.Tables["NM_ZZDTKH_UserInfo"].Rows.Count; i++)
                {
                    ds.Tables["NM_ZZDTKH_UserInfo"].Rows[i]["Node"] = i + 1;
                }
                for (int i = 0; i < ds.Tables["NM_ZZDTKH_RegUserInfo"].Rows.Count; i++)
                {
                    ds.Tables["NM_ZZDTKH_RegUserInfo"].Rows[i]["Node"] = i + 1;
                }

                //设备信息
                for(int i=0;i< ds.Tables["NM_ZZDTKH_EquipInfo"].Rows.Count;i++)
                {
                    ds.Tables["NM_ZZDTKH_EquipInfo"].Rows[i]["Node"] = i + 1;
                }


                // DataColumnCollection.Contains ignores case, so "NOde" matches "Node". The column
                // added here has the default string type.
                if (!ds.Tables["NM_ZZDTKH_Op"].Columns.Contains("NOde"))
                    ds.Tables["NM_ZZDTKH_Op"].Columns.Add("Node");

                // TBOP2 copies the name and type of every project column, so ImportRow can move
                // whole rows into it.
                ds.Tables.Add(new DataTable("TBOP2"));

                foreach (DataColumn dc in ds.Tables["NM_ZZDTKH_Op"].Columns)
                    ds.Tables["TBOP2"].Columns.Add(dc.ColumnName, dc.DataType);

                // Collects the distinct non-empty type names in order of first appearance. Because
                // the rows are sorted by ProjectType, 勘察 (type 1) comes before 设计 (type 2).
                List<string> projectTypeList = new List<string>();
                foreach (DataRow dr in ds.Tables["NM_ZZDTKH_Op"].Rows)
                {
                    if (dr["ProjectTypeName"].ToString() == "")
                        continue;

                    if (!projectTypeList.Contains(dr["ProjectTypeName"].ToString()))
                        projectTypeList.Add(dr["ProjectTypeName"].ToString());

                }

                DataRow[] drs = null;
                int teNODE = 0, ProjectNum = 0;
                string teProjectType = "";
                // Each type gets a running group number and restarts Node at 1. For example, two
                // 勘察 rows and three 设计 rows get group numbers 1 and 2 and Node values 1–2 and 1–3.
                // Each name is prefixed with ChinaNumber of its group number and two spaces.
                foreach (string teType in projectTypeList)
                {
                    ProjectNum++;
                    // The filter quotes the type name. The names are the two fixed strings set
                    // above, so the rename inside the loop cannot make a row match a later group.
                    drs = ds.Tables["NM_ZZDTKH_Op"].Select(string.Format("ProjectTypeName='{0}'", teType));
                    teNODE = 0;
                    foreach (DataRow dr in drs)
                    {
                        teNODE++;
                        dr["ProjectTypeName"] = ChinaNumber(ProjectNum) + "  " + teType;

                        dr["NODE"] = teNODE;

                        // OpSize is trimmed and cut to its first 60 characters, then trimmed
                        // again. A 75-character value therefore keeps at most 60 characters with
                        // no trailing space.
                        if (dr["OpSize"].ToString().Trim().Length > 60)
                        {
                            dr["OpSize"] = dr["OpSize"].ToString().Trim().Substring(0, 60).Trim();

                        }
                        else
                        {
                            dr["OpSize"] = dr["OpSize"].ToString().Trim();
                        }
                      

                        // The table name lookup ignores case, so "tbop2" finds TBOP2. Rows are
                        // copied in grouped order, and rows with no type name are never copied.
                        ds.Tables["tbop2"].ImportRow(dr);

                    }
                }

                // The original project table is removed and TBOP2 takes its name, so callers find
                // the grouped rows under NM_ZZDTKH_Op.
                ds.Tables["NM_ZZDTKH_Op"].Dispose();
                ds.Tables.Remove("NM_ZZDTKH_Op");
                ds.Tables["tbop2"].TableName = "NM_ZZDTKH_Op";


                // The padding calls run after the rename, so the project call works on the grouped
                // table and also receives the group count.
                AppendBlankRow(ds.Tables["NM_ZZDTKH_Op"], ProjectNum,14);
                AppendBlankRow(ds.Tables["NM_ZZDTKH_CorpCertInfo"], 14);
                AppendBlankRow(ds.Tables["NM_ZZDTKH_UserInfo"], 14);
                AppendBlankRow(ds.Tables["NM_ZZDTKH_RegUserInfo"], 14);
                //添加设备信息空行
                AppendBlankRow(ds.Tables["NM_ZZDTKH_EquipInfo"], 20);
                return ds;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                // The adapter and connection are released on both the success and the failure
                // path.
                if (ds != null) ds.Dispose(); if (cmd != null) cmd.Dispose(); ds = null;
                cmd = null; m_UserInfo.CloseDbDataAdapter(da); m_UserInfo.CloseConnection(); da = null;
            }
        }

        /// <summary>
        /// Fills the status columns of the caller's rows from the remote service. dt needs
        /// UpFileNum, CaseYear and the eleven status columns. Returns false on a connection failure
        /// or a service result other than 1. Every exception is reported with the same fixed
        /// message.
        /// </summary>
        public bool GetNMZZDTKHCaseStatus(DataTable dt, out string strErrMsg)
        {
            strErrMsg = ""; string name = "svc_account"; string pw = Convert.ToBase64String(Encoding.Default.GetBytes("YOUR_SERVICE_PASSWORD"));
            Epdm.OperationLogic.EIReceiveService.EIReceiveService ws = null;
            BelralinCommand cmd = null;
            BelralinDataAdapter da = null;
            DataRow[] drs = null;
            try
            {
                if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
                cmd = m_UserInfo.CreateCommand();
                // Reads every case's CaseYear and CaseNum without a filter, then looks each caller
                // row up in memory.
                cmd.CommandText = "select CaseYear,CaseNum from NM_ZZDTKH_CorpBasicInfo";
                DataTable tableBasicInfo = new DataTable();

                da = m_UserInfo.CreateDataAdapter(cmd);
                m_UserInfo.DataAdapterFill(da, tableBasicInfo);


                foreach (DataRow dr in dt.Rows)
                {
                    // The filter puts UpFileNum in unquoted, so the value must parse as a
                    // DataTable expression literal. An empty value makes the filter invalid and
                    // throws, which ends in the catch. A row with no match keeps its current
                    // CaseYear.
                    drs = tableBasicInfo.Select("CaseNum=" + dr["UpFileNum"].ToString());
                    if (drs != null && drs.Length > 0)
                    {
                        dr["CaseYear"] = drs[0]["CaseYear"];
                    }
                }

                // The service client is obtained through m_UserInfo for the NeiMengServerIP
                // address.
                m_UserInfo.GetEIReceiveService(m_UserInfo.NeiMengServerIP, out ws);

                byte[] newDtByte = null; int ret;
                // The service result is returned for the company's FullCorpCode. Any result other
                // than 1 returns false, with strErrMsg taken from the service.
                ret = ws.GetNMZZDTKHCaseStatus(name, pw, m_UserInfo.FullCorpCode, out newDtByte, out strErrMsg);
                if (ret != 1) return false;

                DataSet dsNew = m_UserInfo.DecompressDataSet(newDtByte, out strErrMsg);
                foreach (DataRow dr in dt.Rows)
                {
                    // Caller rows are matched to the service's first table by CaseYear, and the
                    // first match wins. A row with no match keeps its existing status values.
                    drs = dsNew.Tables[0].Select("CaseYear=" + dr["CaseYear"].ToString());
                    if (drs != null && drs.Length > 0)
                    {
                        dr["ReceiveDate"] = drs[0]["ReceiveDate"];
                        dr["CityReportDate"] = drs[0]["CityReportDate"];
                        dr["CaseStatusName"] = drs[0]["CaseStatusName"];
                        dr["CityAcceptDate"] = drs[0]["CityAcceptDate"];
                        dr["CityAcceptAdvice"] = drs[0]["CityAcceptAdvice"];
                        dr["CityCensorDate"] = drs[0]["CityCensorDate"];
                        dr["CityCensorAdvice"] = drs[0]["CityCensorAdvice"];
                        dr["ProCensorDate"] = drs[0]["ProCensorDate"];
                        dr["ProCensorAdvice"] = drs[0]["ProCensorAdvice"];
                        dr["FinalCensorDate"] = drs[0]["FinalCensorDate"];
                        dr["FinalCensorAdvice"] = drs[0]["FinalCensorAdvice"];
                    }
                }
                return true;
            }
            catch (Exception)
            {
                strErrMsg = "无法连接到远程服务器(内蒙)！";
                return false;
            }
            finally
            {
                // The service client, command, connection and adapter are released whether the
                // call succeeded or not.
                if (ws != null) ws.Dispose();
                ws = null;
                if (cmd != null) cmd.Dispose();
                m_UserInfo.CloseConnection(); if (da != null) da.Dispose();
                da = null; cmd = null;
            }
        }

    }
}
