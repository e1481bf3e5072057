/*
 * Loads report data for certificate-application printouts by running fixed SQL through the shared
 * connection helper in m_UserInfo and then reshaping the results in memory. Each public method
 * calls InitConnection, creates a command and data adapter, and fills one or more tables by
 * swapping the adapter's CommandText between fills. The statements have a SQL Server form and,
 * where date functions differ, a SQLite form chosen from m_UserInfo.DataType. On any exception a
 * method puts the exception message in strErrMsg and returns null. The last method also adds a
 * lookup table to the DidscDS dataset held on m_UserInfo, so later calls can find it there.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Data.Common;

namespace Epdm.OperationLogic
{
    public partial class OutProRecordManagerClass
    {
        #region 第一次证书申领页面数据读取

        /// <summary>
        /// Builds the printout dataset from company, person and project rows whose AnHuiIsBackUp
        /// flag is 1, numbers the rows, formats the dates as text, and groups the project rows
        /// under numbered type headings. Returns null with strErrMsg set if the connection cannot
        /// open or any step throws.
        /// </summary>
        public DataSet ReadAnHuiFirstRecordDataSet_Print(out string strErrMsg)
        {
            strErrMsg = "";
            DataTable dt = null;
            BelralinCommand belralinCmd = null;
            BelralinDataAdapter belralinDataAdapter = null;
            DataSet ds = null;
            {//安徽CA打印数据集
                // One company row is read from the base company table, joined on FullCorpCode; a
                // later step reads DeclareDate from the first row only.
                string strSQL_AH_FirstCaseCorp = "Select B.CertCode,B.NoteBookIssueDate,B.BarCode,B.NoteBookNum,A.CorpName,A.OfficePhone,A.Address,A.Postalcode,B.BranchRecordAddr,B.BranchLinkPhone,A.LicenseNum,B.CertTradeRange,A.LegalMan,A.LegalManDuty,B.LegalManMobile,A.TechMan,A.TechManTechTitle,B.TechManMobile,B.DeclareDate from tbCorpBasicInfo A inner join AH_FirstCorpBasicInfo B on A.FullCorpCode=B.FullCorpCode";
                // Age is a difference of calendar years only, so someone born 1990-12-31 shows as
                // 34 on any day in 2024.
                string strSQL_AH_FirstCaseRegUser = "select A.UserName,A.IDCard,D.SexName,(year(getdate())-year(A.birthday)) as Age,E.RegEngineerTypeName,C.RegCertNum,C.RegSealNum  from tbUserInfo A inner join tbRegThing C on A.UserNum=C.UserNum  left join tbSexDic D on A.Sex=D.SexNum left join tbRegEngineerTypeDic E on C.RegEngineerTypeNum=E.RegEngineerTypeNum  where (A.AnHuiIsBackUp=1) order by A.UserName";
                // SQLite has no year() or getdate(), so the current year is taken from the client
                // clock and placed into {0}.
                if (this.m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    strSQL_AH_FirstCaseRegUser = "select A.UserName,A.IDCard,D.SexName,({0}-strftime('%Y',A.birthday)) as Age,E.RegEngineerTypeName,C.RegCertNum,C.RegSealNum  from tbUserInfo A inner join tbRegThing C on A.UserNum=C.UserNum  left join tbSexDic D on A.Sex=D.SexNum left join tbRegEngineerTypeDic E on C.RegEngineerTypeNum=E.RegEngineerTypeNum  where (A.AnHuiIsBackUp=1) order by A.UserName";
                    strSQL_AH_FirstCaseRegUser = string.Format(strSQL_AH_FirstCaseRegUser, DateTime.Now.Year);
                }
                // Selects flagged people who have no registration row, so nobody appears in both
                // this table and the registered-people table.
                string strSQL_AH_FirstCaseTechUser = "select A.UserName,A.IDCard,D.SexName,(year(getdate())-year(A.birthday)) as Age,E.TechTitleName,C.EduLevelName,A.LearnSpeciality,A.SpecialityName  from tbUserInfo A left join tbEduLevelDic C on A.EduLevelNum=C.EduLevelNum  left join tbSexDic D on A.Sex=D.SexNum left join tbTechTitleDic E on A.TechTitleNum=E.TechTitleNum  where (A.AnHuiIsBackUp=1) and A.UserNum not in (select UserNum from tbRegThing) order by A.SpecialityName,A.TechTitleNum";
                if (this.m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    strSQL_AH_FirstCaseTechUser = "select A.UserName,A.IDCard,D.SexName,({0}-strftime('%Y',A.birthday)) as Age,E.TechTitleName,C.EduLevelName,A.LearnSpeciality,A.SpecialityName  from tbUserInfo A left join tbEduLevelDic C on A.EduLevelNum=C.EduLevelNum  left join tbSexDic D on A.Sex=D.SexNum left join tbTechTitleDic E on A.TechTitleNum=E.TechTitleNum  where (A.AnHuiIsBackUp=1) and A.UserNum not in (select UserNum from tbRegThing) order by A.SpecialityName,A.TechTitleNum";
                    strSQL_AH_FirstCaseTechUser = string.Format(strSQL_AH_FirstCaseTechUser, DateTime.Now.Year);
                }
                // The two project queries differ only in the type filter: this one excludes types
                // '200', '210' and '220', and the next one keeps only those.
                string strSQL_AH_FirstCaseOp_BQ = "select t1.OpTypeNum,t1.TradeBoundNum,t1.OpName,t1.ProLevelName,t1.OpSize,t1.BDate,t1.EDate,t1.COMDATE,t2.OpTypeName,t3.PutonDate,t4.UserName as PriUserName from TBOP t1 left join tboptypedic t2 on (t1.optypenum=t2.optypenum) left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join tbUserInfo t4 on t1.PriUserNum=t4.UserNum where t1.optypenum not in ('200','210','220') and (t1.AnHuiIsBackUp=1) order by t1.optypenum,t1.TradeBoundNum ";
                string strSQL_AH_FirstCaseOp_KC = "select t1.OpTypeNum,t1.TradeBoundNum,t1.OpName,t1.ProLevelName,t1.OpSize,t1.BDate,t1.EDate,t1.COMDATE,t2.OpTypeName,t3.PutonDate,t4.UserName as PriUserName from TBOP t1 left join tboptypedic t2 on (t1.optypenum=t2.optypenum) left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join tbUserInfo t4 on t1.PriUserNum=t4.UserNum where t1.optypenum in ('200','210','220') and (t1.AnHuiIsBackUp=1) order by t1.optypenum,t1.TradeBoundNum";
                try
                {
                    if (!this.m_UserInfo.InitConnection(out strErrMsg)) return null;
                    belralinCmd = this.m_UserInfo.CreateCommand();
                    belralinDataAdapter = this.m_UserInfo.CreateDataAdapter(belralinCmd);
                    ds = new DataSet();
                    // One adapter is reused for all five fills, so each CommandText must be set
                    // just before its own fill.
                    belralinDataAdapter.SelectCommand.CommandText = strSQL_AH_FirstCaseCorp;
                    this.m_UserInfo.DataAdapterFill(belralinDataAdapter, ds, "AH_FirstCaseCorpBasicInfo");
                    belralinDataAdapter.SelectCommand.CommandText = strSQL_AH_FirstCaseRegUser;
                    this.m_UserInfo.DataAdapterFill(belralinDataAdapter, ds, "AH_FirstCaseRegUser");
                    belralinDataAdapter.SelectCommand.CommandText = strSQL_AH_FirstCaseTechUser;
                    this.m_UserInfo.DataAdapterFill(belralinDataAdapter, ds, "AH_FirstCaseTechUser");
                    belralinDataAdapter.SelectCommand.CommandText = strSQL_AH_FirstCaseOp_BQ;
                    this.m_UserInfo.DataAdapterFill(belralinDataAdapter, ds, "AH_FirstCaseOp");
                    belralinDataAdapter.SelectCommand.CommandText = strSQL_AH_FirstCaseOp_KC;
                    this.m_UserInfo.DataAdapterFill(belralinDataAdapter, ds, "AH_FirstCaseOp_KC");
                    // Node and the *_desc columns are added after the fills, so they start as
                    // DBNull and are filled by the loops below.
                    ds.Tables["AH_FirstCaseRegUser"].Columns.Add("Node", typeof(int));
                    ds.Tables["AH_FirstCaseTechUser"].Columns.Add("Node", typeof(int));
                    ds.Tables["AH_FirstCaseOp"].Columns.Add("Node", typeof(int));
                    ds.Tables["AH_FirstCaseOp"].Columns.Add("comdate_desc", typeof(string));
                    ds.Tables["AH_FirstCaseOp"].Columns.Add("bdate_desc", typeof(string));
                    ds.Tables["AH_FirstCaseOp"].Columns.Add("edate_desc", typeof(string));
                    ds.Tables["AH_FirstCaseOp"].Columns.Add("PutonDate_desc", typeof(string));
                    // The KC table gets the same extra columns as AH_FirstCaseOp; the copy loop
                    // further down looks up every AH_FirstCaseOp column by name in KC rows and
                    // would throw if one were missing.
                    ds.Tables["AH_FirstCaseOp_KC"].Columns.Add("Node", typeof(int));
                    ds.Tables["AH_FirstCaseOp_KC"].Columns.Add("comdate_desc", typeof(string));
                    ds.Tables["AH_FirstCaseOp_KC"].Columns.Add("bdate_desc", typeof(string));
                    ds.Tables["AH_FirstCaseOp_KC"].Columns.Add("edate_desc", typeof(string));
                    ds.Tables["AH_FirstCaseOp_KC"].Columns.Add("PutonDate_desc", typeof(string));
                    ds.Tables["AH_FirstCaseCorpBasicInfo"].Columns.Add("DeclareDate_Desc", typeof(string));
                    // If the company query returns no rows, Rows[0] throws; the catch then returns
                    // null with the exception message.
                    if (ds.Tables["AH_FirstCaseCorpBasicInfo"].Rows[0]["DeclareDate"] != DBNull.Value)
                        ds.Tables["AH_FirstCaseCorpBasicInfo"].Rows[0]["DeclareDate_Desc"] = ((DateTime)ds.Tables["AH_FirstCaseCorpBasicInfo"].Rows[0]["DeclareDate"]).ToString("yyyy年MM月dd日");
                    DataRow dr;
                    // Node is a 1-based sequence number that follows the ORDER BY of each query.
                    for (int i = 0; i < ds.Tables["AH_FirstCaseRegUser"].Rows.Count; i++)
                    {
                        ds.Tables["AH_FirstCaseRegUser"].Rows[i]["Node"] = i + 1;
                    }
                    for (int i = 0; i < ds.Tables["AH_FirstCaseTechUser"].Rows.Count; i++)
                    {
                        ds.Tables["AH_FirstCaseTechUser"].Rows[i]["Node"] = i + 1;
                    }
                    // Each date that is not null gets a text copy in yyyy-MM-dd form; null dates
                    // leave the matching *_desc column as DBNull.
                    for (int i = 0; i < ds.Tables["AH_FirstCaseOp"].Rows.Count; i++)
                    {
                        dr = ds.Tables["AH_FirstCaseOp"].Rows[i];
                        dr["Node"] = i + 1;
                        if (dr["comdate"] != DBNull.Value)
                            dr["comdate_desc"] = ((DateTime)dr["comdate"]).ToString("yyyy-MM-dd");
                        if (dr["bdate"] != DBNull.Value)
                            dr["bdate_desc"] = ((DateTime)dr["bdate"]).ToString("yyyy-MM-dd");
                        if (dr["edate"] != DBNull.Value)
                            dr["edate_desc"] = ((DateTime)dr["edate"]).ToString("yyyy-MM-dd");
                        if (dr["PutonDate"] != DBNull.Value)
                            dr["PutonDate_desc"] = ((DateTime)dr["PutonDate"]).ToString("yyyy-MM-dd");
                    }
                    for (int i = 0; i < ds.Tables["AH_FirstCaseOp_KC"].Rows.Count; i++)
                    {
                        dr = ds.Tables["AH_FirstCaseOp_KC"].Rows[i];
                        dr["Node"] = i + 1;
                        if (dr["comdate"] != DBNull.Value)
                            dr["comdate_desc"] = ((DateTime)dr["comdate"]).ToString("yyyy-MM-dd");
                        if (dr["bdate"] != DBNull.Value)
                            dr["bdate_desc"] = ((DateTime)dr["bdate"]).ToString("yyyy-MM-dd");
                        if (dr["edate"] != DBNull.Value)
                            dr["edate_desc"] = ((DateTime)dr["edate"]).ToString("yyyy-MM-dd");
                        if (dr["PutonDate"] != DBNull.Value)
                            dr["PutonDate_desc"] = ((DateTime)dr["PutonDate"]).ToString("yyyy-MM-dd");
                    }
                    // KC rows are appended after the other project rows, with their values copied
                    // column by column into new rows of AH_FirstCaseOp.
                    if (ds.Tables["AH_FirstCaseOp_KC"].Rows.Count > 0)
                    {
                        foreach (DataRow dr1 in ds.Tables["AH_FirstCaseOp_KC"].Rows)
                        {
                            dr = dr1;
                            DataRow myDr = ds.Tables["AH_FirstCaseOp"].NewRow();
                            foreach (DataColumn dc in ds.Tables["AH_FirstCaseOp"].Columns)
                            {
                                myDr[dc.ColumnName] = dr[dc.ColumnName];
                            }
                            ds.Tables["AH_FirstCaseOp"].Rows.Add(myDr);
                        }
                    }
                    // The two people tables are passed to AppendBlankRow with 20; the project
                    // table gets its own call at the end, after regrouping.
                    AppendBlankRow(ds.Tables["AH_FirstCaseRegUser"], 20);
                    AppendBlankRow(ds.Tables["AH_FirstCaseTechUser"], 20);
                    // TBOP2 takes the schema of AH_FirstCaseOp column by column, so ImportRow can
                    // carry every value across, including the derived columns.
                    ds.Tables.Add(new DataTable("TBOP2"));
                    foreach (DataColumn dc in ds.Tables["AH_FirstCaseOp"].Columns)
                    {
                        ds.Tables["TBOP2"].Columns.Add(dc.ColumnName, dc.DataType);
                    }
                    // Collects distinct, non-empty type names in the order first met, which
                    // follows the ORDER BY on optypenum and the KC rows coming last. DBNull gives
                    // "" through ToString, so rows with no type name are skipped here and handled
                    // later.
                    List<string> opTypeNamelist = new List<string>();
                    foreach (DataRow drop in ds.Tables["AH_FirstCaseOp"].Rows)
                    {
                        dr = drop;
                        if (dr["OPTYPENAME"].ToString() == "")
                        {
                            continue;
                        }
                        if (!opTypeNamelist.Contains(dr["OPTYPENAME"].ToString()))
                            opTypeNamelist.Add(dr["OPTYPENAME"].ToString());
                    }
                    DataRow[] drs = null;
                    int mySubNode = 0;
                    int myRowIndex = 0;//行数
                    string OpName = "";
                    // myRowIndex counts the groups and is kept after the loop. With types A (3
                    // rows) and B (2 rows), the rows become ChinaNumber(1)+"  A" with nodes 1 to 3
                    // and ChinaNumber(2)+"  B" with nodes 1 to 2, and myRowIndex ends at 2.
                    foreach (string strOPTYPENAME in opTypeNamelist)
                    {
                        myRowIndex++;
                        // The type name is placed inside the filter expression in single quotes,
                        // and Select returns the matching rows in table order.
                        drs = ds.Tables["AH_FirstCaseOp"].Select(string.Format("OPTYPENAME='{0}'", strOPTYPENAME));
                        mySubNode = 0;
                        foreach (DataRow dr1 in drs)
                        {
                            dr = dr1;
                            mySubNode++;
                            // The heading text replaces OpTypeName inside each row, and NODE
                            // restarts at 1 for each group.
                            dr["OpTypeName"] = ChinaNumber(myRowIndex) + "  " + strOPTYPENAME;
                            dr["NODE"] = mySubNode;
                            // OpSize is trimmed, cut to its first 60 characters if it is longer,
                            // and trimmed again, so a 75-character value keeps 60 characters at
                            // most.
                            if (dr["OpSize"].ToString().Trim().Length > 60)
                            {
                                dr["OpSize"] = dr["OpSize"].ToString().Trim().Substring(0, 60).Trim(); ;
                            }
                            else
                            {
                                dr["OpSize"] = dr["OpSize"].ToString().Trim();
                            }
                            // The lookup uses "tbop2" while the table was created as "TBOP2"; a
                            // DataSet finds a table by name regardless of case when only one name
                            // matches.
                            ds.Tables["tbop2"].ImportRow(dr);
                        }
                    }

                    // Rows with a null or empty type go last as one extra group with an empty
                    // heading, and they add 1 to myRowIndex only if at least one such row exists.
                    drs = ds.Tables["AH_FirstCaseOp"].Select("OPTYPENAME is null or OPTYPENAME=''");
                    mySubNode = 0;
                    if (drs != null && drs.Length > 0)
                        myRowIndex++;
                    foreach (DataRow dr1 in drs)
                    {
                        dr = dr1;
                        mySubNode++;
                        dr["OpTypeName"] = "";
                        dr["NODE"] = mySubNode;
                        if (dr["OpSize"].ToString().Trim().Length > 60)
                        {
                            dr["OpSize"] = dr["OpSize"].ToString().Trim().Substring(0, 60).Trim();
                        }
                        else
                        {
                            dr["OpSize"] = dr["OpSize"].ToString().Trim();
                        }
                        ds.Tables["tbop2"].ImportRow(dr);
                    }

                    // The regrouped copy takes over the original table's name, so callers read the
                    // grouped rows as AH_FirstCaseOp.
                    ds.Tables["AH_FirstCaseOp"].Dispose();
                    ds.Tables.Remove("AH_FirstCaseOp");
                    ds.Tables["tbop2"].TableName = "AH_FirstCaseOp";
                    // Besides the table, AppendBlankRow gets the number of groups and 14 here.
                    AppendBlankRow(ds.Tables["AH_FirstCaseOp"], myRowIndex, 14);
                    return ds;
                }
                catch (Exception err)
                {
                    strErrMsg = err.Message;
                    return null;
                }
                finally
                {
                    // This finally block runs after the return value has been taken, both on
                    // success and on failure.
                    if (ds != null) ds.Dispose();
                    ds = null;
                }
            }
        }
        #endregion

        /// <summary>
        /// 读取全部人员信息表
        /// </summary>
        public DataTable ReadBeiJingAllUserInfoDataTable(out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand belralinCmd = null;
            BelralinDataAdapter belralinDataAdapter = null;
            DataTable dt = null;
            // Neither strWhereExport nor strSQL is used later in this method.
            string strWhereExport = " and  2>1 ";
            string strSQL = "";
            // {0} is today's date as yyyy-MM-dd and {1} is the current year. Rows are kept when
            // IsTechUser is 1, or when WorkThingNum is '001' to '003', the engagement period
            // covers today, and at least one title or registration condition holds. WorkThingNum
            // '008' is always excluded.
            string strSQL_AllUser = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName,tbUserInfo.IDTypeNum, ({1}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE  from tbUserInfo tbUserInfo  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM  where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')  and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substring(tbUserInfo.techtitlenum,3,3)='3')   or tbUserInfo.UserNum in (select UserNum from tbregthing where substring(REGENGINEERTYPENUM,3,3)='1')  or substring(tbUserInfo.TechtitleNum,3,3) in ('1','2')))))  and tbUserInfo.WorkThingNum<>'008'  order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            // The SQLite form swaps year() for strftime('%Y', ...) and substring for substr.
            if (this.m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSQL_AllUser = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName,tbUserInfo.IDTypeNum, ({1}-strftime('%Y',tbUserInfo.birthday))           as age,tbUserInfo.birthday, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE  from tbUserInfo tbUserInfo  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM  where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')  and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substr(tbUserInfo.techtitlenum,3,1)='3')   or tbUserInfo.UserNum in (select UserNum from tbregthing where substr(REGENGINEERTYPENUM,3,1)='1')  or substr(tbUserInfo.TechtitleNum,3,1) in ('1','2')))))  and tbUserInfo.WorkThingNum<>'008'  order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            }
            try
            {
                if (!this.m_UserInfo.InitConnection(out strErrMsg)) return null;
                belralinCmd = this.m_UserInfo.CreateCommand();
                dt = new DataTable();
                belralinDataAdapter = this.m_UserInfo.CreateDataAdapter(belralinCmd);
                // workyear subtracts NOWSPECIALITYBDATE directly from the year, so a stored 2012
                // gives 12 in 2024.
                belralinDataAdapter.SelectCommand.CommandText = string.Format(strSQL_AllUser, DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.Year);
                this.m_UserInfo.DataAdapterFill(belralinDataAdapter, dt);
                // These two columns are not in the query and are filled below from tbRegThing, one
                // query per user row.
                dt.Columns.Add("RegCertNum", typeof(string));
                dt.Columns.Add("RegSealNum", typeof(string));
                DataTable dtRegThing;
                string strRegCertNum, strRegSealNum;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    dtRegThing = new DataTable();
                    // UserNum is written into the SQL text as its string form, with no quotes.
                    belralinDataAdapter.SelectCommand.CommandText = "select RegCertNum,RegSealNum from tbRegThing where UserNum=" + dt.Rows[i]["UserNum"].ToString();
                    this.m_UserInfo.DataAdapterFill(belralinDataAdapter, dtRegThing);
                    strRegCertNum = "";
                    strRegSealNum = "";
                    // Values from several registration rows are joined with commas and the
                    // trailing comma is removed. Rows (C1,S1) and (C2,S2) give "C1,C2" and
                    // "S1,S2".
                    if (dtRegThing != null && dtRegThing.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dtRegThing.Rows)
                        {
                            strRegCertNum += dr["RegCertNum"].ToString() + ",";
                            strRegSealNum += dr["RegSealNum"].ToString() + ",";
                        }
                        strRegCertNum = strRegCertNum.Substring(0, strRegCertNum.Length - 1);
                        strRegSealNum = strRegSealNum.Substring(0, strRegSealNum.Length - 1);
                    }
                    dtRegThing.Dispose();
                    dtRegThing = null;
                    // A user with no registration rows, or whose joined value is blank after
                    // trimming, keeps DBNull in these columns.
                    if (strRegCertNum.Trim() != "") dt.Rows[i]["RegCertNum"] = strRegCertNum;
                    if (strRegSealNum.Trim() != "") dt.Rows[i]["RegSealNum"] = strRegSealNum;
                }
                // IsSelected is added with no value, so it is DBNull on every row when the table
                // is returned.
                dt.Columns.Add("IsSelected", typeof(bool));
                return dt;
            }
            catch (Exception err)
            {
                strErrMsg = err.Message;
                return null;
            }
            finally
            {
                // Besides disposing the table and command, this block releases the adapter and
                // closes the connection through m_UserInfo on every path out of the try.
                if (dt != null) dt.Dispose();
                if (belralinCmd != null) belralinCmd.Dispose();
                belralinCmd = null;
                dt = null;
                this.m_UserInfo.CloseDbDataAdapter(belralinDataAdapter);
                this.m_UserInfo.CloseConnection();
                belralinDataAdapter = null;
            }
        }

        /// <summary>
        /// 申领事项单例打印
        /// </summary>
        public DataSet ReadBeiJingSingleRecordDataSet(string strRecordNum, out string strErrMsg)
        {
            strErrMsg = "";
            DataSet ds = null;
            BelralinCommand belralinCmd = null;
            BelralinDataAdapter belralinDataAdapter = null;
            string strSQL_BJ_SingleCorpBasicInfo = "select A.*,B.EconTypeName,C.PrincipalUnitName from BJ_SingleCorpBasicInfo A left join tbEconTypeDic B on A.EconTypeNum=B.EconTypeNum left join tbPrincipalUnitDic C on A.PrincipalUnitNum=C.PrincipalUnitNum where A.RecordNum={0} ";
            string strSQL_BJ_SinglePeople = @"select A.*,B.TechTitleName,C.SexName from BJ_SinglePeople A left join tbTechTitleDic B       on A.TechTitleNum        =B.TechTitleNum  left join tbSexDic C       on A.Sex        =C.SexNum where A.RecordNum={0} order by SortNum";
            string strSQL_BJ_SingleProjectInfo = "select * from BJ_SingleProjectInfo where RecordNum={0}";
            long lRecordNum;
            // Only a string that parses as a long gets past this check; otherwise strErrMsg gets a
            // fixed message and the method returns null before any connection is opened.
            if (!long.TryParse(strRecordNum, out lRecordNum))
            {
                strErrMsg = "记录编号无效";
                return null;
            }
            // The string as given, not the parsed long, is inserted into the three templates, with
            // no quotes.
            strSQL_BJ_SingleCorpBasicInfo = string.Format(strSQL_BJ_SingleCorpBasicInfo, strRecordNum);
            strSQL_BJ_SinglePeople = string.Format(strSQL_BJ_SinglePeople, strRecordNum);
            strSQL_BJ_SingleProjectInfo = string.Format(strSQL_BJ_SingleProjectInfo, strRecordNum);
            // InitConnection is called before the try, so if it fails the method returns without
            // reaching the finally block.
            if (!this.m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                belralinCmd = this.m_UserInfo.CreateCommand();
                belralinCmd.CommandText = strSQL_BJ_SingleCorpBasicInfo;
                belralinDataAdapter = this.m_UserInfo.CreateDataAdapter(belralinCmd);
                ds = new DataSet();
                this.m_UserInfo.DataAdapterFill(belralinDataAdapter, ds, "BJ_SingleCorpBasicInfo");
                belralinDataAdapter.SelectCommand.CommandText = strSQL_BJ_SinglePeople;
                this.m_UserInfo.DataAdapterFill(belralinDataAdapter, ds, "BJ_SinglePeople");
                belralinDataAdapter.SelectCommand.CommandText = strSQL_BJ_SingleProjectInfo;
                this.m_UserInfo.DataAdapterFill(belralinDataAdapter, ds, "BJ_SingleProjectInfo");
                // Reads every certificate row except CertTypeNum '901', with the title level name
                // taken from the lookup table.
                belralinDataAdapter.SelectCommand.CommandText = "select tbCorpCertInfo.*,tbCertTitleLevelDic.TitleLevelName from tbCorpCertInfo tbCorpCertInfo left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel = tbCorpCertInfo.TitleLevel where tbCorpCertInfo.CertTypeNum<>'901' order by tbCorpCertInfo.CertTypeNum";
                this.m_UserInfo.DataAdapterFill(belralinDataAdapter, ds, "tbCorpCertInfo");
                // The lookup is loaded into the shared DidscDS only when that table is missing, so
                // it is queried at most once while the dataset keeps it, and it is not included in
                // the returned dataset.
                if (!this.m_UserInfo.DidscDS.Tables.Contains("tbCertTitleLevelDic"))
                {
                    belralinDataAdapter.SelectCommand.CommandText = "SELECT * FROM tbCertTitleLevelDic order by TitleLevel";
                    this.m_UserInfo.DataAdapterFill(belralinDataAdapter, this.m_UserInfo.DidscDS, "tbCertTitleLevelDic");
                }
                return ds;
            }
            catch (Exception err)
            {
                strErrMsg = err.Message;
                return null;
            }
            finally
            {
                // The same cleanup as in the user-info method runs here: dataset and command are
                // disposed, and the adapter and connection are closed through m_UserInfo.
                if (ds != null) ds.Dispose();
                if (belralinCmd != null) belralinCmd.Dispose();
                belralinCmd = null;
                ds = null;
                this.m_UserInfo.CloseDbDataAdapter(belralinDataAdapter);
                this.m_UserInfo.CloseConnection();
                belralinDataAdapter = null;
            }
        }
    }
}
