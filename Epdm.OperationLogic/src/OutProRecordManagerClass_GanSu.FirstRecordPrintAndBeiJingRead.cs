/*
 * Builds DataSets and DataTables for a GanSu first-filing printout and for Beijing person and
 * record forms, reading all of them through m_UserInfo. Each reader opens the connection with
 * InitConnection and makes one command and one adapter. It then runs several SELECTs through that
 * adapter by swapping SelectCommand.CommandText before each DataAdapterFill. When SQLite is the
 * backend, year arithmetic is rewritten with strftime and the current year injected as a literal.
 * The GanSu method reshapes its fetched rows in memory into numbered, grouped print tables. On
 * failure every method returns null and puts a message in strErrMsg.
 */
namespace Epdm.OperationLogic
{
    using System;
    using System.Data;
    using System.Collections.Generic;
    public partial class OutProRecordManagerClass_GanSu
    {
        /// <summary>
        /// Returns a DataSet with tables GS_FirstCaseCorpBasicInfo, GS_FirstCaseRegUser,
        /// GS_FirstCaseTechUser and GS_FirstCaseOp. The last is rebuilt so that rows are grouped by
        /// operation type name and numbered within each group. Rows from GS_FirstCaseOp_KC are
        /// merged into it, but the GS_FirstCaseOp_KC table itself also stays in the set.
        /// </summary>
        public System.Data.DataSet ReadGanSuFirstRecordDataSet_Print(out string strErrMsg)
        {
            strErrMsg = "";
            DataTable dtTb;
            BelralinCommand dbCommand = null;
            BelralinDataAdapter dbDataAdapter = null;
            DataSet dsRecord = null;
            // The inner join keeps only a company that also has a GS_FirstCorpBasicInfo row with
            // the same FullCorpCode; later code reads only the first returned row.
            string strCorpSql = "Select B.CertCode,B.NoteBookIssueDate,B.BarCode,B.NoteBookNum,A.CorpName,A.OfficePhone,A.Address,A.Postalcode,B.BranchRecordAddr,B.BranchLinkPhone,A.LicenseNum,B.CertTradeRange,A.LegalMan,A.LegalManDuty,B.LegalManMobile,A.TechMan,A.TechManTechTitle,B.TechManMobile,B.DeclareDate from tbCorpBasicInfo A inner join GS_FirstCorpBasicInfo B on A.FullCorpCode=B.FullCorpCode";
            // Age is the difference of calendar years only, so month and day are ignored. The
            // inner join on tbRegThing yields one row per registration, so a person with two
            // registrations is listed twice.
            string strPeopleSql = "select A.UserName,A.IDCard,D.SexName,(year(getdate())-year(A.birthday)) as Age,E.RegEngineerTypeName,C.RegCertNum,C.RegSealNum  from tbUserInfo A inner join tbRegThing C on A.UserNum=C.UserNum  left join tbSexDic D on A.Sex=D.SexNum left join tbRegEngineerTypeDic E on C.RegEngineerTypeNum=E.RegEngineerTypeNum  where (A.GanSuIsBackUp=1) order by A.UserName";
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // SQLite version of the same query: {0} is filled with the current year and
                // subtracted from the birth year extracted by strftime, which gives the same
                // year-only age.
                strPeopleSql = "select A.UserName,A.IDCard,D.SexName,({0}-strftime('%Y',A.birthday)) as Age,E.RegEngineerTypeName,C.RegCertNum,C.RegSealNum  from tbUserInfo A inner join tbRegThing C on A.UserNum=C.UserNum  left join tbSexDic D on A.Sex=D.SexNum left join tbRegEngineerTypeDic E on C.RegEngineerTypeNum=E.RegEngineerTypeNum  where (A.GanSuIsBackUp=1) order by A.UserName";
                strPeopleSql = string.Format(strPeopleSql, DateTime.Now.Year);
            }

            // The NOT IN on tbRegThing makes this list disjoint from the registered list above, so
            // each person marked GanSuIsBackUp lands in exactly one of the two people tables.
            string strTechPeopleSql = "select A.UserName,A.IDCard,D.SexName,(year(getdate())-year(A.birthday)) as Age,E.TechTitleName,C.EduLevelName,A.LearnSpeciality,A.SpecialityName  from tbUserInfo A left join tbEduLevelDic C on A.EduLevelNum=C.EduLevelNum  left join tbSexDic D on A.Sex=D.SexNum left join tbTechTitleDic E on A.TechTitleNum=E.TechTitleNum  where (A.GanSuIsBackUp=1) and A.UserNum not in (select UserNum from tbRegThing) order by A.SpecialityName,A.TechTitleNum";
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strTechPeopleSql = "select A.UserName,A.IDCard,D.SexName,({0}-strftime('%Y',A.birthday)) as Age,E.TechTitleName,C.EduLevelName,A.LearnSpeciality,A.SpecialityName  from tbUserInfo A left join tbEduLevelDic C on A.EduLevelNum=C.EduLevelNum  left join tbSexDic D on A.Sex=D.SexNum left join tbTechTitleDic E on A.TechTitleNum=E.TechTitleNum  where (A.GanSuIsBackUp=1) and A.UserNum not in (select UserNum from tbRegThing) order by A.SpecialityName,A.TechTitleNum";
                strTechPeopleSql = string.Format(strTechPeopleSql, DateTime.Now.Year);
            }


            // Operations are split on the optypenum list: this query takes every other type, and
            // the _KC query takes those three. Both select identical columns, which the later copy
            // by column name depends on.
            string strTbOpSql = "select t1.OpTypeNum,t1.TradeBoundNum,t1.OpName,t1.ProLevelName,t1.OpSize,t1.BDate,t1.EDate,t1.COMDATE,t2.OpTypeName,t3.PutonDate,t4.UserName as PriUserName from TBOP t1 left join tboptypedic t2 on (t1.optypenum=t2.optypenum) left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join tbUserInfo t4 on t1.PriUserNum=t4.UserNum where t1.optypenum not in ('200','210','220') and (t1.GanSuIsBackUp=1) order by t1.optypenum,t1.TradeBoundNum ";
            string strTbOpSql_KC = "select t1.OpTypeNum,t1.TradeBoundNum,t1.OpName,t1.ProLevelName,t1.OpSize,t1.BDate,t1.EDate,t1.COMDATE,t2.OpTypeName,t3.PutonDate,t4.UserName as PriUserName from TBOP t1 left join tboptypedic t2 on (t1.optypenum=t2.optypenum) left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join tbUserInfo t4 on t1.PriUserNum=t4.UserNum where t1.optypenum in ('200','210','220') and (t1.GanSuIsBackUp=1) order by t1.optypenum,t1.TradeBoundNum";

            try
            {
                // If the connection cannot be opened, null is returned with InitConnection's
                // message.
                if (!m_UserInfo.InitConnection(out strErrMsg))
                    return null;

                dbCommand = m_UserInfo.CreateCommand();
                dbDataAdapter = m_UserInfo.CreateDataAdapter(dbCommand);

                dsRecord = new DataSet();

                // One adapter is reused; each fill runs whatever CommandText is set just before it
                // and creates a table under the given name.
                dbDataAdapter.SelectCommand.CommandText = strCorpSql;
                m_UserInfo.DataAdapterFill(dbDataAdapter, dsRecord, "GS_FirstCaseCorpBasicInfo");

                dbDataAdapter.SelectCommand.CommandText = strPeopleSql;
                m_UserInfo.DataAdapterFill(dbDataAdapter, dsRecord, "GS_FirstCaseRegUser");


                dbDataAdapter.SelectCommand.CommandText = strTechPeopleSql;
                m_UserInfo.DataAdapterFill(dbDataAdapter, dsRecord, "GS_FirstCaseTechUser");


                dbDataAdapter.SelectCommand.CommandText = strTbOpSql;
                m_UserInfo.DataAdapterFill(dbDataAdapter, dsRecord, "GS_FirstCaseOp");

                dbDataAdapter.SelectCommand.CommandText = strTbOpSql_KC;
                m_UserInfo.DataAdapterFill(dbDataAdapter, dsRecord, "GS_FirstCaseOp_KC");



                // Display columns are added after filling. GS_FirstCaseOp and GS_FirstCaseOp_KC
                // must receive exactly the same extra columns, because the merge below reads every
                // GS_FirstCaseOp column from the _KC rows.
                dsRecord.Tables["GS_FirstCaseRegUser"].Columns.Add("Node", typeof(int));
                dsRecord.Tables["GS_FirstCaseTechUser"].Columns.Add("Node", typeof(int));
                dsRecord.Tables["GS_FirstCaseOp"].Columns.Add("Node", typeof(int));
                dsRecord.Tables["GS_FirstCaseOp"].Columns.Add("comdate_desc", typeof(string));
                dsRecord.Tables["GS_FirstCaseOp"].Columns.Add("bdate_desc", typeof(string));
                dsRecord.Tables["GS_FirstCaseOp"].Columns.Add("edate_desc", typeof(string));
                dsRecord.Tables["GS_FirstCaseOp"].Columns.Add("PutonDate_desc", typeof(string));
                dsRecord.Tables["GS_FirstCaseOp_KC"].Columns.Add("Node", typeof(int));
                dsRecord.Tables["GS_FirstCaseOp_KC"].Columns.Add("comdate_desc", typeof(string));
                dsRecord.Tables["GS_FirstCaseOp_KC"].Columns.Add("bdate_desc", typeof(string));
                dsRecord.Tables["GS_FirstCaseOp_KC"].Columns.Add("edate_desc", typeof(string));
                dsRecord.Tables["GS_FirstCaseOp_KC"].Columns.Add("PutonDate_desc", typeof(string));
                // If the corporate query returned no row, Rows[0] throws and the catch returns
                // null with that exception's message.
                dsRecord.Tables["GS_FirstCaseCorpBasicInfo"].Columns.Add("DeclareDate_Desc", typeof(string));
                if (dsRecord.Tables["GS_FirstCaseCorpBasicInfo"].Rows[0]["DeclareDate"] != DBNull.Value)
                    dsRecord.Tables["GS_FirstCaseCorpBasicInfo"].Rows[0]["DeclareDate_Desc"] = ((DateTime)dsRecord.Tables["GS_FirstCaseCorpBasicInfo"].Rows[0]["DeclareDate"]).ToString("yyyy年MM月dd日");
                DataRow row;
                // Node is a 1-based running index in query order, so the first person gets 1 and
                // the tenth gets 10.
                for (int i = 0; i < dsRecord.Tables["GS_FirstCaseRegUser"].Rows.Count; i++)
                {
                    dsRecord.Tables["GS_FirstCaseRegUser"].Rows[i]["Node"] = i + 1;
                }
                for (int i = 0; i < dsRecord.Tables["GS_FirstCaseTechUser"].Rows.Count; i++)
                {
                    dsRecord.Tables["GS_FirstCaseTechUser"].Rows[i]["Node"] = i + 1;
                }
                // DataRow lookups ignore case when names are unique, so "comdate" and "bdate"
                // resolve to the COMDATE and BDate columns. Null dates leave their _desc text as
                // DBNull.
                for (int i = 0; i < dsRecord.Tables["GS_FirstCaseOp"].Rows.Count; i++)
                {
                    row = dsRecord.Tables["GS_FirstCaseOp"].Rows[i];
                    row["Node"] = i + 1;
                    if (row["comdate"] != DBNull.Value) row["comdate_desc"] = ((DateTime)row["comdate"]).ToString("yyyy-MM-dd");
                    if (row["bdate"] != DBNull.Value) row["bdate_desc"] = ((DateTime)row["bdate"]).ToString("yyyy-MM-dd");
                    if (row["edate"] != DBNull.Value) row["edate_desc"] = ((DateTime)row["edate"]).ToString("yyyy-MM-dd");
                    if (row["PutonDate"] != DBNull.Value) row["PutonDate_desc"] = ((DateTime)row["PutonDate"]).ToString("yyyy-MM-dd");

                }
                for (int i = 0; i < dsRecord.Tables["GS_FirstCaseOp_KC"].Rows.Count; i++)
                {
                    row = dsRecord.Tables["GS_FirstCaseOp_KC"].Rows[i];
                    row["Node"] = i + 1;
                    if (row["comdate"] != DBNull.Value) row["comdate_desc"] = ((DateTime)row["comdate"]).ToString("yyyy-MM-dd");
                    if (row["bdate"] != DBNull.Value) row["bdate_desc"] = ((DateTime)row["bdate"]).ToString("yyyy-MM-dd");
                    if (row["edate"] != DBNull.Value) row["edate_desc"] = ((DateTime)row["edate"]).ToString("yyyy-MM-dd");
                    if (row["PutonDate"] != DBNull.Value) row["PutonDate_desc"] = ((DateTime)row["PutonDate"]).ToString("yyyy-MM-dd");

                }

                // Each _KC row is appended to GS_FirstCaseOp, after the other types. Its Node from
                // the _KC loop is kept for now and is overwritten during grouping.
                if (dsRecord.Tables["GS_FirstCaseOp_KC"].Rows.Count > 0)
                {
                    foreach (DataRow rowkc in dsRecord.Tables["GS_FirstCaseOp_KC"].Rows)
                    {
                        row = dsRecord.Tables["GS_FirstCaseOp"].NewRow();
                        foreach (DataColumn dc in dsRecord.Tables["GS_FirstCaseOp"].Columns)
                        {
                            // The copy goes by name, so a column present in GS_FirstCaseOp but
                            // missing from _KC would throw here.
                            row[dc.ColumnName] = rowkc[dc.ColumnName];
                        }
                        dsRecord.Tables["GS_FirstCaseOp"].Rows.Add(row);
                    }
                }

                // Called only after numbering, so any rows AppendBlankRow adds carry no Node from
                // the loops above.
                AppendBlankRow(dsRecord.Tables["GS_FirstCaseRegUser"],20);
                AppendBlankRow(dsRecord.Tables["GS_FirstCaseTechUser"],20);



                // TBOP2 receives the same column names and types but no rows. Rows are imported
                // into it group by group, and it later replaces GS_FirstCaseOp.
                dsRecord.Tables.Add(new DataTable("TBOP2"));
                // 在创建一个新的表返回
                foreach (DataColumn dc in dsRecord.Tables["GS_FirstCaseOp"].Columns)
                {
                    dsRecord.Tables["TBOP2"].Columns.Add(dc.ColumnName, dc.DataType);
                }

                // Collects distinct non-empty type names in first-seen row order, which follows
                // optypenum order with the _KC types last. That list fixes the order of the
                // groups.
                List<string> typelist = new List<string>();
                foreach (DataRow dr in dsRecord.Tables["GS_FirstCaseOp"].Rows)
                {
                    // A null type name gives DBNull, whose ToString is "". Such rows are skipped
                    // here and handled by the separate group further down.
                    if (dr["OPTYPENAME"].ToString() == "")
                        continue;
                    if (!typelist.Contains(dr["OPTYPENAME"].ToString())) typelist.Add(dr["OPTYPENAME"].ToString());
                }



                int hangshu = 0;
                DataRow[] opTypeSelected = null;
                int ptintxhdw = 0;
                int colCount = 0;
                string sNums = "";
                // ptintxhdw counts groups from 1 and is passed to ChinaNumber to build the group's
                // label prefix.
                foreach (string s in typelist)
                {
                    ptintxhdw++;
                    // Single quotes are doubled for the DataTable filter expression, so a name a'b
                    // is matched as 'a''b' instead of breaking the filter.
                    opTypeSelected = dsRecord.Tables["GS_FirstCaseOp"].Select(string.Format("OPTYPENAME='{0}'", s.Replace("'", "''")));

                    hangshu = 0;
                    foreach (DataRow row1 in opTypeSelected)
                    {
                        row = row1;
                        hangshu++;
                        // The type name is overwritten in place with the label prefix and two
                        // spaces. Because of this, this table must not be searched by the plain
                        // type name again after this point.
                        row["OpTypeName"] = ChinaNumber(ptintxhdw) + "  " + s;//类别序号
                        // Node restarts at 1 for each type group and replaces the running index
                        // given earlier. For example, three rows of the second type become 1, 2
                        // and 3.
                        row["NODE"] = hangshu;
                        // OpSize is trimmed and cut to at most 60 characters, then trimmed again.
                        // A 75-character value keeps its first 60 characters, minus any spaces at
                        // the end.
                        if (row["OpSize"].ToString().Trim().Length > 60)
                        {
                             row["OpSize"] = row["OpSize"].ToString().Trim().Substring(0, 60).Trim();
                        }
                        else
                        {
                            row["OpSize"] = row["OpSize"].ToString().Trim();
                        }

                        // ImportRow copies the edited row's values into TBOP2. The name "tbop2"
                        // finds TBOP2 because table lookup ignores case when only one table
                        // matches.
                        dsRecord.Tables["tbop2"].ImportRow(row);
                    }
                }

                // Rows with no type name form one last, unlabeled group. It counts toward
                // ptintxhdw only if it has rows, so ptintxhdw ends as the number of groups
                // printed.
                opTypeSelected = dsRecord.Tables["GS_FirstCaseOp"].Select("OPTYPENAME is null or OPTYPENAME=''");
                hangshu = 0;
                if (opTypeSelected != null && opTypeSelected.Length > 0) ptintxhdw++;
                foreach (DataRow row1 in opTypeSelected)
                {
                    row = row1;
                    hangshu++;
                    // No label prefix is used for this group; its type name is set to an empty
                    // string.
                    row["OpTypeName"] = "";//类别序号
                    row["NODE"] = hangshu;
                    if (row["OpSize"].ToString().Trim().Length > 60)
                    {
                        row["OpSize"] = row["OpSize"].ToString().Trim().Substring(0, 60).Trim();
                    }
                    else
                    {
                        row["OpSize"] = row["OpSize"].ToString().Trim();
                    }

                    dsRecord.Tables["tbop2"].ImportRow(row);
                }

                // The source table is dropped and TBOP2 is renamed to take its place, so callers
                // see the grouped rows under the name GS_FirstCaseOp.
                dsRecord.Tables["GS_FirstCaseOp"].Dispose();
                dsRecord.Tables.Remove("GS_FirstCaseOp");
                dsRecord.Tables["tbop2"].TableName = "GS_FirstCaseOp";
                // AppendBlankRow receives the group count and 14, after all groups have been
                // imported.
                AppendBlankRow(dsRecord.Tables["GS_FirstCaseOp"],ptintxhdw,14);
                return dsRecord;
            }
            catch (Exception ex)
            {
                // Any failure while filling or reshaping the tables, including a missing table or
                // column, ends here with null and the exception text.
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (dsRecord != null) dsRecord.Dispose();
                dsRecord = null;
            }
        }


        /// <summary>
        /// 获取北京所有可申请人员姓名
        /// </summary>
        /// <returns></returns>
        public DataTable ReadBeiJingAllUserInfoDataTable(out string strErrMsg)
        {
            // Returns one row per person who meets the Beijing criteria. Each row has registration
            // numbers joined with commas and an IsSelected column added for the caller.
            strErrMsg = "";
            BelralinCommand dbCommand = null;
            BelralinDataAdapter dbDataAdapter = null;
            DataTable dtRetDt = null;
            // This condition holds for every row, so splicing it into the engagement clause leaves
            // the filter unchanged.
            string strParamString = " and  2>1 ";

            string strTechTableSql = "";
            string strPeopleSql = "";
            // The two branches build the same statement; the SQLite one extracts the birth year
            // with strftime and uses substr in place of substring. Placeholders: {0} is today as
            // yyyy-MM-dd and {1} is the current year, both filled in just before the query runs.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strTechTableSql = "";
                strTechTableSql += "\r\n  select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,";
                strTechTableSql += "\r\n         tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3,";
                strTechTableSql += "\r\n         tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,";
                strTechTableSql += "\r\n         tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,";
                strTechTableSql += "\r\n         tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname,";
                strTechTableSql += "\r\n         tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName,";
                strTechTableSql += "\r\n         ({1}-strftime('%Y',tbUserInfo.birthday))           as age,tbUserInfo.birthday,";
                // NOWSPECIALITYBDATE is subtracted straight from the year number, so it is used as
                // a year value. For example, it must be at least 10 below the current year to pass
                // the ten-year test in the filter.
                strTechTableSql += "\r\n         ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,";
                strTechTableSql += "\r\n         tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE";
                strTechTableSql += "\r\n  from tbUserInfo tbUserInfo";
                strTechTableSql += "\r\n  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum";
                strTechTableSql += "\r\n  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum";
                strTechTableSql += "\r\n  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum";
                strTechTableSql += "\r\n  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum";
                strTechTableSql += "\r\n  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM";
                strPeopleSql = "";
                // A person qualifies if IsTechUser=1. Otherwise they need a WorkThingNum in the
                // listed codes, an engagement that started on or before today and has no end date
                // or ends today or later, and at least one of three alternatives. The alternatives
                // are the ten-year test with a given title digit, a registration of the given
                // type, or a title digit of 1 or 2.
                strPeopleSql += "\r\n  where (tbUserInfo.IsTechUser=1";
                strPeopleSql += "\r\n  or ";
                strPeopleSql += "\r\n  ((tbUserInfo.WorkThingNum in ('001','002','003')";
                strPeopleSql += "\r\n  and tbUserInfo.NowEngageDate is NOT NULL";
                strPeopleSql += "\r\n  and tbUserInfo.NowEngageDate<='{0}'";
                strPeopleSql += "\r\n  and  (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') " + strParamString;
                strPeopleSql += "\r\n  and ";
                strPeopleSql += "\r\n  (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substr(tbUserInfo.techtitlenum,3,1)='3') "; //职务工资等级满足一次
                strPeopleSql += "\r\n  or ";
                strPeopleSql += "\r\n  tbUserInfo.UserNum in (select UserNum from tbregthing where substr(REGENGINEERTYPENUM,3,1)='1')"; //有注册证书人员
                strPeopleSql += "\r\n  or ";
                strPeopleSql += "\r\n  substr(tbUserInfo.TechtitleNum,3,1) in ('1','2'))))) "; //有高级技术职称人员
                // The parentheses close before this line, so the '008' exclusion applies to
                // IsTechUser people as well as to the engagement branch.
                strPeopleSql += "\r\n  and tbUserInfo.WorkThingNum<>'008' "; //非退休人员
                strPeopleSql += "\r\n  order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME";
            }
            else
            {
                strTechTableSql = "";
                strTechTableSql += "\r\n  select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,";
                strTechTableSql += "\r\n         tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3,";
                strTechTableSql += "\r\n         tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,";
                strTechTableSql += "\r\n         tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,";
                strTechTableSql += "\r\n         tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname,";
                strTechTableSql += "\r\n         tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName,";
                strTechTableSql += "\r\n         ({1}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday,";
                strTechTableSql += "\r\n         ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,";
                strTechTableSql += "\r\n         tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE";
                strTechTableSql += "\r\n  from tbUserInfo tbUserInfo";
                strTechTableSql += "\r\n  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum";
                strTechTableSql += "\r\n  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum";
                strTechTableSql += "\r\n  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum";
                strTechTableSql += "\r\n  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum";
                strTechTableSql += "\r\n  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM";
                strPeopleSql = "";
                strPeopleSql += "\r\n  where (tbUserInfo.IsTechUser=1";
                strPeopleSql += "\r\n  or ";
                strPeopleSql += "\r\n  ((tbUserInfo.WorkThingNum in ('001','002','003')";
                strPeopleSql += "\r\n  and tbUserInfo.NowEngageDate is NOT NULL";
                strPeopleSql += "\r\n  and tbUserInfo.NowEngageDate<='{0}'";
                strPeopleSql += "\r\n  and  (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') " + strParamString;
                strPeopleSql += "\r\n  and ";
                strPeopleSql += "\r\n  (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substring(tbUserInfo.techtitlenum,3,3)='3') "; //职务工资等级满足一次
                strPeopleSql += "\r\n  or ";
                strPeopleSql += "\r\n  tbUserInfo.UserNum in (select UserNum from tbregthing where substring(REGENGINEERTYPENUM,3,3)='1')"; //有注册证书人员
                strPeopleSql += "\r\n  or ";
                strPeopleSql += "\r\n  substring(tbUserInfo.TechtitleNum,3,3) in ('1','2'))))) "; //有高级技术职称人员
                strPeopleSql += "\r\n  and tbUserInfo.WorkThingNum<>'008' "; //非退休人员
                strPeopleSql += "\r\n  order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME";
            }

            try
            {
                if (!m_UserInfo.InitConnection(out strErrMsg))
                    return null;

                dbCommand = m_UserInfo.CreateCommand();
                dtRetDt = new DataTable();
                dbDataAdapter = m_UserInfo.CreateDataAdapter(dbCommand);
                // The two fragments are joined and formatted once, so any literal brace added to
                // either SQL string would make String.Format throw.
                dbDataAdapter.SelectCommand.CommandText = String.Format(strTechTableSql + strPeopleSql, DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.Year);
                m_UserInfo.DataAdapterFill(dbDataAdapter, dtRetDt);


                // Added after filling, so these columns start as DBNull and are filled only for
                // people who have registrations.
                dtRetDt.Columns.Add("RegCertNum", typeof(string));
                dtRetDt.Columns.Add("RegSealNum", typeof(string));

                DataTable dt; string st1, st2;
                // Runs one extra query per returned person, reusing the same adapter with a fresh
                // DataTable each time.
                for (int i = 0; i < dtRetDt.Rows.Count; i++)
                {
                    dt = new DataTable();
                    // UserNum is pasted into the SQL as written, so the query works only when the
                    // value is a valid unquoted literal.
                    dbDataAdapter.SelectCommand.CommandText = "select RegCertNum,RegSealNum from tbRegThing where UserNum=" + dtRetDt.Rows[i]["UserNum"].ToString();
                    m_UserInfo.DataAdapterFill(dbDataAdapter, dt);
                    st1 = "";
                    st2 = "";
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        foreach (DataRow row in dt.Rows)
                        {
                            // Every value gets a comma after it, and the final comma is removed
                            // below. Two registrations with certificates X1 and X2 give "X1,X2".
                            st1 += row["RegCertNum"].ToString() + ",";
                            st2 += row["RegSealNum"].ToString() + ",";
                        }
                        // This runs only when rows exist, so the string holds at least one comma
                        // and removing the last character cannot fail.
                        st1 = st1.Substring(0, st1.Length - 1);
                        st2 = st2.Substring(0, st2.Length - 1);
                    }
                    dt.Dispose();
                    dt = null;
                    // An all-blank result stays DBNull. A single registration with an empty
                    // certificate number gives "" after removing the comma, so nothing is written.
                    if (st1.Trim() != "") dtRetDt.Rows[i]["RegCertNum"] = st1;
                    if (st2.Trim() != "") dtRetDt.Rows[i]["RegSealNum"] = st2;
                }
                // IsSelected is added last and starts as DBNull in every row; it is not filled
                // from the database.
                dtRetDt.Columns.Add("IsSelected", typeof(bool));
                return dtRetDt;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (dtRetDt != null) dtRetDt.Dispose();
                if (dbCommand != null) dbCommand.Dispose();
                dbCommand = null;
                dtRetDt = null;
                // The adapter is released and the connection is closed on every path out of the
                // try block, whether it returns normally or through the catch.
                m_UserInfo.CloseDbDataAdapter(dbDataAdapter);
                m_UserInfo.CloseConnection();
                dbDataAdapter = null;
            }
        }

        /// <summary>
        /// 读取北京单位申报单条单位申报信息
        /// </summary>
        /// <param name="strRecordNum"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet ReadBeiJingSingleRecordDataSet(string strRecordNum, out string strErrMsg)
        {
            // Loads one Beijing record: company details, people, projects, and certificate rows,
            // each into a named table of the returned DataSet.
            strErrMsg = "";
            long lRecordNum;
            // The number must parse as a long. It is then formatted into the SQL as a bare
            // integer, so no text from the caller reaches the queries.
            if (!long.TryParse(strRecordNum, out lRecordNum))
            {
                strErrMsg = "记录编号无效";
                return null;
            }
            DataSet dsRecord = null;
            BelralinCommand dbCommand = null;
            BelralinDataAdapter dbDataAdapter = null;
            // Each query selects by RecordNum; the people query also orders by SortNum to keep the
            // form's row order.
            string strCorpSql = "select A.*,B.EconTypeName,C.PrincipalUnitName from BJ_SingleCorpBasicInfo A left join tbEconTypeDic B on A.EconTypeNum=B.EconTypeNum left join tbPrincipalUnitDic C on A.PrincipalUnitNum=C.PrincipalUnitNum where A.RecordNum={0} ";
            string strPeopleSql = "select A.*,B.TechTitleName,C.SexName from BJ_SinglePeople A left join tbTechTitleDic B       on A.TechTitleNum        =B.TechTitleNum  left join tbSexDic C       on A.Sex        =C.SexNum where A.RecordNum={0} order by SortNum";
            string strProjSql = "select * from BJ_SingleProjectInfo where RecordNum={0}";
            strCorpSql = String.Format(strCorpSql, lRecordNum);
            strPeopleSql = String.Format(strPeopleSql, lRecordNum);
            strProjSql = String.Format(strProjSql, lRecordNum);
            // The connection is opened outside the try block, so a failure here returns null
            // before any command exists.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            else
            {
                try
                {
                    dbCommand = m_UserInfo.CreateCommand(); dbCommand.CommandText = strCorpSql;
                    dbDataAdapter = m_UserInfo.CreateDataAdapter(dbCommand);
                    dsRecord = new DataSet();
                    m_UserInfo.DataAdapterFill(dbDataAdapter, dsRecord, "BJ_SingleCorpBasicInfo");
                    dbDataAdapter.SelectCommand.CommandText = strPeopleSql;
                    m_UserInfo.DataAdapterFill(dbDataAdapter, dsRecord, "BJ_SinglePeople");
                    dbDataAdapter.SelectCommand.CommandText = strProjSql;
                    m_UserInfo.DataAdapterFill(dbDataAdapter, dsRecord, "BJ_SingleProjectInfo");


                    // This query is not filtered by RecordNum. It loads every tbCorpCertInfo row
                    // except CertTypeNum '901', with the title-level name joined in.
                    dbDataAdapter.SelectCommand.CommandText = "select tbCorpCertInfo.*,tbCertTitleLevelDic.TitleLevelName from tbCorpCertInfo tbCorpCertInfo left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel = tbCorpCertInfo.TitleLevel where tbCorpCertInfo.CertTypeNum<>'901' order by tbCorpCertInfo.CertTypeNum";
                    m_UserInfo.DataAdapterFill(dbDataAdapter, dsRecord, "tbCorpCertInfo");
                    // The title-level dictionary is filled into the shared m_UserInfo.DidscDS only
                    // if that table is not already there. It is loaded once and reused by later
                    // calls on the same m_UserInfo.
                    if (!m_UserInfo.DidscDS.Tables.Contains("tbCertTitleLevelDic"))
                    {
                        dbDataAdapter.SelectCommand.CommandText = "SELECT * FROM tbCertTitleLevelDic order by TitleLevel";
                        m_UserInfo.DataAdapterFill(dbDataAdapter, m_UserInfo.DidscDS, "tbCertTitleLevelDic");
                    }
                    return dsRecord;
                }
                catch (Exception objException)
                {
                    strErrMsg = objException.Message;
                    return null;
                }
                finally
                {
                    if (dsRecord != null) dsRecord.Dispose();
                    if (dbCommand != null) dbCommand.Dispose();
                    dbCommand = null;
                    dsRecord = null;

                    m_UserInfo.CloseDbDataAdapter(dbDataAdapter);
                    m_UserInfo.CloseConnection();
                    dbDataAdapter = null;
                }

            }
        }
    }
}
