/*
 * Queries corporate, staff and specialty tables through the shared m_UserInfo helper, which
 * supplies the connection, commands, adapters and fill calls, and shapes the rows for printing or
 * display. The print method fills five named tables, adds sequence numbers and formatted date
 * columns, merges the expansion specialties into the main specialty table and then regroups those
 * rows by specialty type. The staff reader runs one filtered query, with a SQLite dialect variant,
 * and then one registration query per returned user. The record reader loads three tables keyed by
 * a numeric record number, plus certificate rows, and caches a title-level dictionary in
 * m_UserInfo.DidscDS. Every method reports failure through strErrMsg and a null return.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Epdm.OperationLogic
{
    /// <summary>
    /// 内蒙自治区个性化逻辑类
    /// </summary>
    public partial class OutProRecordManagerClass_NeiMeng
    {

        #region 首次申报打印


        /// <summary>
        /// 首次申报打印-第1部分
        /// </summary>
        public DataSet ReadAnHuiFirstRecordDataSet_Print(out string strErrMsg)
        {
            // strErrMsg starts empty, so a caller can tell success by a non-null result with an
            // empty message.
            strErrMsg = "";
            DataTable dtblMainCorp = null;
            BelralinCommand commDidsc = null;
            BelralinDataAdapter adapDidsc = null;
            DataSet dsResult = null;


            //企业基本信息（包含企业法定代表人和企业技术负责人）
            string strSqlCorpInfoPrt = "Select B.CertCode,B.NoteBookIssueDate,B.BarCode,B.NoteBookNum,A.CorpName,A.OfficePhone,A.Address,A.Postalcode,B.BranchRecordAddr,B.BranchLinkPhone,A.LicenseNum,B.CertTradeRange,A.LegalMan,A.LegalManDuty,B.LegalManMobile,A.TechMan,A.TechManTechTitle,B.TechManMobile,B.DeclareDate from tbCorpBasicInfo A inner join NeiMeng_FirstCorpBasicInfo B on A.FullCorpCode=B.FullCorpCode";

            //执业人员
            string strSqlRegUserPrt = "select A.UserName,A.IDCard,D.SexName,(year(getdate())-year(A.birthday)) as Age,E.RegEngineerTypeName,C.RegCertNum,C.RegSealNum " ;
            // The inner join on tbRegThing keeps only users that have at least one registration
            // row, and NeiMengIsBackUp=1 restricts the list to staff flagged for this filing.
            strSqlRegUserPrt = strSqlRegUserPrt + "  from tbUserInfo A inner join tbRegThing C on A.UserNum=C.UserNum  left join tbSexDic D on A.Sex=D.SexNum left join tbRegEngineerTypeDic E on C.RegEngineerTypeNum=E.RegEngineerTypeNum  where (A.NeiMengIsBackUp=1) order by A.UserName";
            // SQLite has no year() or getdate(), so this branch extracts the birth year with
            // strftime and puts the current year into the {0} slot. Age is a plain year
            // difference: anyone born in the previous calendar year counts as 1, whatever their
            // birthday.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSqlRegUserPrt = "select A.UserName,A.IDCard,D.SexName,({0}-strftime('%Y',A.birthday)) as Age,E.RegEngineerTypeName,C.RegCertNum,C.RegSealNum " ;
                strSqlRegUserPrt = strSqlRegUserPrt + "  from tbUserInfo A inner join tbRegThing C on A.UserNum=C.UserNum  left join tbSexDic D on A.Sex=D.SexNum left join tbRegEngineerTypeDic E on C.RegEngineerTypeNum=E.RegEngineerTypeNum  where (A.NeiMengIsBackUp=1) order by A.UserName";
                strSqlRegUserPrt = string.Format(strSqlRegUserPrt, DateTime.Now.Year);
            }


            //非注册执业人员
            string strSqlTechUserPrt = "select A.UserName,A.IDCard,D.SexName,(year(getdate())-year(A.birthday)) as Age,E.TechTitleName,C.EduLevelName,A.LearnSpeciality,A.SpecialityName ";
            // The NOT IN subquery makes this list the complement of the registered-staff list
            // above. A flagged user appears in exactly one of the two tables.
            strSqlTechUserPrt = strSqlTechUserPrt + "  from tbUserInfo A left join tbEduLevelDic C on A.EduLevelNum=C.EduLevelNum  left join tbSexDic D on A.Sex=D.SexNum left join tbTechTitleDic E on A.TechTitleNum=E.TechTitleNum  where (A.NeiMengIsBackUp=1) and A.UserNum not in (select UserNum from tbRegThing) order by A.SpecialityName,A.TechTitleNum";
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSqlTechUserPrt = "select A.UserName,A.IDCard,D.SexName,({0}-strftime('%Y',A.birthday)) as Age,E.TechTitleName,C.EduLevelName,A.LearnSpeciality,A.SpecialityName " ;
                strSqlTechUserPrt = strSqlTechUserPrt + "  from tbUserInfo A left join tbEduLevelDic C on A.EduLevelNum=C.EduLevelNum  left join tbSexDic D on A.Sex=D.SexNum left join tbTechTitleDic E on A.TechTitleNum=E.TechTitleNum  where (A.NeiMengIsBackUp=1) and A.UserNum not in (select UserNum from tbRegThing) order by A.SpecialityName,A.TechTitleNum";
                // The current year is formatted in for the same reason as the registered-staff
                // query: SQLite lacks the SQL Server date functions.
                strSqlTechUserPrt = string.Format(strSqlTechUserPrt, DateTime.Now.Year);
            }


            //申报专业
            string strSqlOpPrt = "select t1.OpTypeNum,t1.TradeBoundNum,t1.OpName,t1.ProLevelName,t1.OpSize,t1.BDate,t1.EDate,t1.COMDATE,t2.OpTypeName,t3.PutonDate,t4.UserName as PriUserName from TBOP t1 left join tboptypedic t2 on (t1.optypenum=t2.optypenum) left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join tbUserInfo t4 on t1.PriUserNum=t4.UserNum " + "where t1.optypenum not in ('200','210','220') and (t1.NeiMengIsBackUp=1) order by t1.optypenum,t1.TradeBoundNum ";

            //扩项专业
            string strSqlOpPrt_KX = "select t1.OpTypeNum,t1.TradeBoundNum,t1.OpName,t1.ProLevelName,t1.OpSize,t1.BDate,t1.EDate,t1.COMDATE,t2.OpTypeName,t3.PutonDate,t4.UserName as PriUserName from TBOP t1 left join tboptypedic t2 on (t1.optypenum=t2.optypenum) left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join tbUserInfo t4 on t1.PriUserNum=t4.UserNum " + "where t1.optypenum in ('200','210','220') and (t1.NeiMengIsBackUp=1) order by t1.optypenum,t1.TradeBoundNum";

            try
            {
                // If the connection cannot be opened, InitConnection supplies the message and
                // nothing is queried.
                if (!m_UserInfo.InitConnection(out strErrMsg))
                    return null;
                commDidsc = m_UserInfo.CreateCommand();
                // One adapter is reused for all five queries. Only its SelectCommand text changes
                // before each fill, so each fill lands in its own named table of dsResult.
                adapDidsc = m_UserInfo.CreateDataAdapter(commDidsc);
                dsResult = new DataSet();

                //基本信息
                adapDidsc.SelectCommand.CommandText = strSqlCorpInfoPrt;
                m_UserInfo.DataAdapterFill(adapDidsc, dsResult, "AH_FirstCaseCorpBasicInfo");

                //执业人员
                adapDidsc.SelectCommand.CommandText = strSqlRegUserPrt;
                m_UserInfo.DataAdapterFill(adapDidsc, dsResult, "AH_FirstCaseRegUser");
                
                //非注册执业人员
                adapDidsc.SelectCommand.CommandText = strSqlTechUserPrt;
                m_UserInfo.DataAdapterFill(adapDidsc, dsResult, "AH_FirstCaseTechUser");

                //申报专业
                adapDidsc.SelectCommand.CommandText = strSqlOpPrt;
                m_UserInfo.DataAdapterFill(adapDidsc, dsResult, "AH_FirstCaseOp");

                //申报扩项专业
                adapDidsc.SelectCommand.CommandText = strSqlOpPrt_KX;
                // The two specialty queries differ only in whether OpTypeNum is inside or outside
                // the same three-code list, so both tables have identical column sets. The merge
                // below relies on this.
                m_UserInfo.DataAdapterFill(adapDidsc, dsResult, "AH_FirstCaseOp_KC");

                // These columns are added after the fill, so every cell starts as DBNull until the
                // loops below set it.
                dsResult.Tables["AH_FirstCaseRegUser"].Columns.Add("Node", typeof(int));
                dsResult.Tables["AH_FirstCaseTechUser"].Columns.Add("Node", typeof(int));

                // The *_desc columns hold the date fields as text, so a DBNull date stays an empty
                // cell instead of failing a conversion.
                dsResult.Tables["AH_FirstCaseOp"].Columns.Add("Node", typeof(int));
                dsResult.Tables["AH_FirstCaseOp"].Columns.Add("comdate_desc", typeof(string));
                dsResult.Tables["AH_FirstCaseOp"].Columns.Add("bdate_desc", typeof(string));
                dsResult.Tables["AH_FirstCaseOp"].Columns.Add("edate_desc", typeof(string));
                dsResult.Tables["AH_FirstCaseOp"].Columns.Add("PutonDate_desc", typeof(string));

                dsResult.Tables["AH_FirstCaseOp_KC"].Columns.Add("Node", typeof(int));
                dsResult.Tables["AH_FirstCaseOp_KC"].Columns.Add("comdate_desc", typeof(string));
                dsResult.Tables["AH_FirstCaseOp_KC"].Columns.Add("bdate_desc", typeof(string));
                dsResult.Tables["AH_FirstCaseOp_KC"].Columns.Add("edate_desc", typeof(string));
                dsResult.Tables["AH_FirstCaseOp_KC"].Columns.Add("PutonDate_desc", typeof(string));

                // The statement below reads Rows[0] directly. If the join returns no corporate
                // row, it throws, and the catch returns null with that exception's message.
                dsResult.Tables["AH_FirstCaseCorpBasicInfo"].Columns.Add("DeclareDate_Desc", typeof(string));
                if (dsResult.Tables["AH_FirstCaseCorpBasicInfo"].Rows[0]["DeclareDate"] != DBNull.Value)
                    dsResult.Tables["AH_FirstCaseCorpBasicInfo"].Rows[0]["DeclareDate_Desc"] = ((DateTime)dsResult.Tables["AH_FirstCaseCorpBasicInfo"].Rows[0]["DeclareDate"]).ToString("yyyy年MM月dd日");

                // Node is a 1-based sequence number: the first row gets 1, the second 2, and so
                // on, in the ORDER BY of the query.
                for (int i = 0; i < dsResult.Tables["AH_FirstCaseRegUser"].Rows.Count; i++)
                {
                    dsResult.Tables["AH_FirstCaseRegUser"].Rows[i]["Node"] = i + 1;
                }

                for (int i = 0; i < dsResult.Tables["AH_FirstCaseTechUser"].Rows.Count; i++)
                {
                    dsResult.Tables["AH_FirstCaseTechUser"].Rows[i]["Node"] = i + 1;
                }

                // Each date cell is checked for DBNull before the cast, because a null date would
                // make the DateTime cast throw.
                for (int i = 0; i < dsResult.Tables["AH_FirstCaseOp"].Rows.Count; i++)
                {
                    DataRow drOp = dsResult.Tables["AH_FirstCaseOp"].Rows[i];

                    drOp["Node"] = i + 1;

                    if (drOp["comdate"] != DBNull.Value)
                        drOp["comdate_desc"] = ((DateTime)drOp["comdate"]).ToString("yyyy-MM-dd");
                    if (drOp["bdate"] != DBNull.Value)
                        drOp["bdate_desc"] = ((DateTime)drOp["bdate"]).ToString("yyyy-MM-dd");
                    if (drOp["edate"] != DBNull.Value)
                        drOp["edate_desc"] = ((DateTime)drOp["edate"]).ToString("yyyy-MM-dd");
                    if (drOp["PutonDate"] != DBNull.Value)
                        drOp["PutonDate_desc"] = ((DateTime)drOp["PutonDate"]).ToString("yyyy-MM-dd");
                }

                // The expansion rows get the same numbering and date text here, so they carry
                // complete values when they are copied into the main table next.
                for (int i = 0; i < dsResult.Tables["AH_FirstCaseOp_KC"].Rows.Count; i++)
                {
                    DataRow drOp = dsResult.Tables["AH_FirstCaseOp_KC"].Rows[i];

                    drOp["Node"] = i + 1;

                    if (drOp["comdate"] != DBNull.Value)
                        drOp["comdate_desc"] = ((DateTime)drOp["comdate"]).ToString("yyyy-MM-dd");
                    if (drOp["bdate"] != DBNull.Value)
                        drOp["bdate_desc"] = ((DateTime)drOp["bdate"]).ToString("yyyy-MM-dd");
                    if (drOp["edate"] != DBNull.Value)
                        drOp["edate_desc"] = ((DateTime)drOp["edate"]).ToString("yyyy-MM-dd");
                    if (drOp["PutonDate"] != DBNull.Value)
                        drOp["PutonDate_desc"] = ((DateTime)drOp["PutonDate"]).ToString("yyyy-MM-dd");
                }

                // Each expansion row is copied column by column by name into a new row of the main
                // specialty table. The lookup works because both tables share their columns, and
                // the expansion rows end up after the regular ones.
                if (dsResult.Tables["AH_FirstCaseOp_KC"].Rows.Count > 0)
                {
                    foreach (DataRow drKc in dsResult.Tables["AH_FirstCaseOp_KC"].Rows)
                    {
                        DataRow drNewAdd = dsResult.Tables["AH_FirstCaseOp"].NewRow();
                        foreach (DataColumn dc in dsResult.Tables["AH_FirstCaseOp"].Columns)
                        {
                            drNewAdd[dc.ColumnName] = drKc[dc.ColumnName];
                        }
                        dsResult.Tables["AH_FirstCaseOp"].Rows.Add(drNewAdd);
                    }
                }


                // Both staff tables are passed to AppendBlankRow with 20 after numbering, so any
                // rows it adds get no Node value.
                AppendBlankRow(dsResult.Tables["AH_FirstCaseRegUser"], 20);
                AppendBlankRow(dsResult.Tables["AH_FirstCaseTechUser"], 20);


                //以下是临时代码，将专业按专业类别分组，以进行打印
                dsResult.Tables.Add(new DataTable("TBOP2"));
                foreach (DataColumn dc in dsResult.Tables["AH_FirstCaseOp"].Columns)
                {
                    dsResult.Tables["TBOP2"].Columns.Add(dc.ColumnName, dc.DataType);
                }

                //获取专业类别名称列表
                List<string> ltOpType = new List<string>();
                // Distinct non-empty type names are collected in first-seen order, which follows
                // the optypenum ordering of the query. A DBNull type yields "" from ToString and
                // is skipped here, so those rows are handled separately below.
                foreach (DataRow dr in dsResult.Tables["AH_FirstCaseOp"].Rows)
                {
                    if (dr["OPTYPENAME"].ToString() == "")
                        continue;
                    if (!ltOpType.Contains(dr["OPTYPENAME"].ToString()))
                        ltOpType.Add(dr["OPTYPENAME"].ToString());
                }

                DataRow[] drOps = null;
                int ij = 0;
                int o1 = 0;
                string strNoOp = "";
                // o1 counts groups and ij counts rows within the current group. For two groups
                // holding 3 and 2 rows, the Node values written become 1,2,3 then 1,2, and o1 ends
                // at 2.
                foreach (string strOpTypeName in ltOpType)
                {
                    o1++;
                    
                    // DataTable.Select matches the column name case-insensitively, so OPTYPENAME
                    // finds the OpTypeName column.
                    drOps = dsResult.Tables["AH_FirstCaseOp"].Select(string.Format("OPTYPENAME='{0}'", strOpTypeName));
                    ij = 0;
                    foreach (DataRow dr in drOps)
                    {
                        ij++;

                        // The group's position in the list is turned into a label by ChinaNumber,
                        // and two spaces then the type name follow it. Every row of the first
                        // group carries ChinaNumber(1).
                        dr["OpTypeName"] = ChinaNumber(o1) + "  " + strOpTypeName;//让专业类别名称前带上序号
                        dr["NODE"] = ij;

                        //截取专业备注信息的长度
                        if (dr["OpSize"].ToString().Trim().Length > 60)
                        {
                            // Long notes are cut to their first 60 characters and trimmed again,
                            // so a trimmed 75-character note keeps characters 1 to 60 minus any
                            // trailing spaces. Shorter notes are only trimmed.
                            dr["OpSize"] = dr["OpSize"].ToString().Trim().Substring(0, 60).Trim();
                        }
                        else
                        {
                            dr["OpSize"] = dr["OpSize"].ToString().Trim();
                        }

                        // The lowercase name still finds TBOP2, because table lookup in a DataSet
                        // falls back to a case-insensitive match. ImportRow copies the
                        // already-modified row values.
                        dsResult.Tables["tbop2"].ImportRow(dr);
                    }
                }

                // Rows with no type name are appended last under a blank heading. o1 is raised
                // once, and only if such rows exist, so the group count includes this unnamed
                // group.
                drOps = dsResult.Tables["AH_FirstCaseOp"].Select("OPTYPENAME is null or OPTYPENAME=''");
                ij = 0;
                if (drOps != null && drOps.Length > 0)
                    o1++;
                foreach (DataRow dr in drOps)
                {
                    ij++;

                    dr["OpTypeName"] = "";
                    dr["NODE"] = ij;
                    //截取专业备注信息的长度
                    if (dr["OpSize"].ToString().Trim().Length > 60)
                    {
                        dr["OpSize"] = dr["OpSize"].ToString().Trim().Substring(0, 60).Trim();
                    }
                    else
                    {
                        dr["OpSize"] = dr["OpSize"].ToString().Trim();
                    }

                    dsResult.Tables["tbop2"].ImportRow(dr);
                }

                // The original specialty table is removed and the regrouped copy takes over its
                // name, so consumers see AH_FirstCaseOp holding the rows in grouped order.
                dsResult.Tables["AH_FirstCaseOp"].Dispose();
                dsResult.Tables.Remove("AH_FirstCaseOp");
                dsResult.Tables["tbop2"].TableName = "AH_FirstCaseOp"; 

                //凑行数的问题
                AppendBlankRow(dsResult.Tables["AH_FirstCaseOp"], o1,14);

                return dsResult;
            }
            catch (Exception err)
            {
                // Any exception in the queries or row shaping is reported by message only, and the
                // method returns null.
                strErrMsg = err.Message;
                return null;
            }
            finally
            {
                if (dsResult != null) dsResult.Dispose();
                dsResult = null;
            }

        }

 


        #endregion

        #region 北京设备监理个性化逻辑


       

        /// <summary>
        /// 读取人员信息DataTable
        /// </summary>
        public DataTable ReadBeiJingAllUserInfoDataTable(out string strErrMsg)
        {
            strErrMsg = "";

            BelralinCommand commDsc = null;
            BelralinDataAdapter adapDsc = null;
            DataTable dtblResult = null;


            //这个语句既读取各专业的技术负责人，也读取监督专业的各类执业人员
            string strSqlUser = @" and  2>1 ";
            string strWhere = "";
            // Placeholder {1} is the current year. It is used both for age and for workyear, which
            // subtracts NOWSPECIALITYBDATE as a plain number.
            string strFilter = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({1}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE " ;
            string strFrom = "  from tbUserInfo tbUserInfo  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM ";

            string strOrderby = " order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";

            //techtitlenum在第三位代表技术领域，3表示特种设备领域
            //当前工作单位岗位类别为“技术”，且在单位的工作年限超过10年或者具有相应专业的注册资格的人员  
            string strTableWhere = @" where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')  and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substring(tbUserInfo.techtitlenum,3,3)='3')   or tbUserInfo.UserNum in (select UserNum from tbregthing where substring(REGENGINEERTYPENUM,3,3)='1')  or substring(tbUserInfo.TechtitleNum,3,3) in ('1','2')))))  and tbUserInfo.WorkThingNum<>'008' ";
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strFilter = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({1}-strftime('%Y',tbUserInfo.birthday))           as age,tbUserInfo.birthday, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE ";
                // The SQLite variant uses strftime for the birth year and substr to read a single
                // character at position 3. The filtering logic is otherwise the same as the SQL
                // Server text.
                strTableWhere = @" where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')  and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substr(tbUserInfo.techtitlenum,3,1)='3')   or tbUserInfo.UserNum in (select UserNum from tbregthing where substr(REGENGINEERTYPENUM,3,1)='1')  or substr(tbUserInfo.TechtitleNum,3,1) in ('1','2')))))  and tbUserInfo.WorkThingNum<>'008' ";
            }

            strSqlUser = strFilter + strFrom + strTableWhere + strWhere + strOrderby;
            // {0} becomes today's date as yyyy-MM-dd text, compared as a string against the
            // engagement dates, and {1} becomes the current year.
            strSqlUser = string.Format(strSqlUser, DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.Year);

            try
            {
                if (!m_UserInfo.InitConnection(out strErrMsg))
                    return null;
                commDsc = m_UserInfo.CreateCommand();
                dtblResult = new DataTable();
                adapDsc = m_UserInfo.CreateDataAdapter(commDsc);
                adapDsc.SelectCommand.CommandText = strSqlUser;
                m_UserInfo.DataAdapterFill(adapDsc, dtblResult);

                dtblResult.Columns.Add("RegCertNum", typeof(string));
                dtblResult.Columns.Add("RegSealNum", typeof(string));
                DataTable dtblReg;
                string strCert, strSeal;
                // One extra query runs per user row, reusing the same adapter with new command
                // text. Each query fills a fresh DataTable, so registrations from different users
                // never mix.
                for (int i = 0; i < dtblResult.Rows.Count; i++)
                {
                    dtblReg = new DataTable();
                    adapDsc.SelectCommand.CommandText = "select RegCertNum,RegSealNum from tbRegThing where UserNum=" + dtblResult.Rows[i]["UserNum"].ToString();
                    m_UserInfo.DataAdapterFill(adapDsc, dtblReg);

                    strCert = "";
                    strSeal = "";
                    if (dtblReg != null && dtblReg.Rows.Count > 0)
                    {
                        // A user's multiple registrations are joined with commas. Certificates C1
                        // and C2 build "C1,C2,", and the Substring drops the trailing comma to
                        // give "C1,C2". With no registrations, both strings stay empty.
                        foreach (DataRow dr in dtblReg.Rows)
                        {
                            strCert += dr["RegCertNum"].ToString() + ",";
                            strSeal += dr["RegSealNum"].ToString() + ",";
                        }

                        strCert = strCert.Substring(0, strCert.Length - 1);
                        strSeal = strSeal.Substring(0, strSeal.Length - 1);
                    }
                    dtblReg.Dispose();
                    dtblReg = null;

                    // Empty results are not written, so users without registrations keep DBNull in
                    // both columns rather than an empty string.
                    if (strCert.Trim() != "")
                        dtblResult.Rows[i]["RegCertNum"] = strCert;
                    if (strSeal.Trim() != "")
                        dtblResult.Rows[i]["RegSealNum"] = strSeal;
                }

                // IsSelected is added with no values, so every row starts at DBNull.
                dtblResult.Columns.Add("IsSelected", typeof(bool));

                return dtblResult;
            }
            catch (Exception err)
            {
                strErrMsg = err.Message;
                return null;
            }
            finally
            {
                // Besides the result table, cleanup releases the command, the adapter through
                // CloseDbDataAdapter, and the connection, whether the method succeeded or failed.
                if (dtblResult != null) dtblResult.Dispose();
                if (commDsc != null)
                    commDsc.Dispose();
                commDsc = null;
                dtblResult = null;
                m_UserInfo.CloseDbDataAdapter(adapDsc);
                m_UserInfo.CloseConnection();
                adapDsc = null;
            }
        }

        /// <summary>
        /// 读取申报记录DataSet
        /// </summary>
        /// <param name="strRecordNum">申报事项编号</param>
        public DataSet ReadBeiJingSingleRecordDataSet(string strRecordNum, out string strErrMsg)
        {
            strErrMsg = "";

            DataSet dtblResult = null;
            BelralinCommand commDidsc = null;
            BelralinDataAdapter adapDidsc = null;
            //企业基本信息
            string strSqlCorp = @"select A.*,B.EconTypeName,C.PrincipalUnitName from BJ_SingleCorpBasicInfo A left join tbEconTypeDic B on A.EconTypeNum=B.EconTypeNum left join tbPrincipalUnitDic C on A.PrincipalUnitNum=C.PrincipalUnitNum where A.RecordNum={0} ";
            //“内部从业人员情况”
            string strSqlPeople = @"select A.*,B.TechTitleName,C.SexName from BJ_SinglePeople A left join tbTechTitleDic B       on A.TechTitleNum        =B.TechTitleNum  left join tbSexDic C       on A.Sex        =C.SexNum where A.RecordNum={0} order by SortNum";
            //工程业绩
            string strSqlProject = "select * from BJ_SingleProjectInfo where RecordNum={0}";

            long lRecordNum;
            // Parsing the record number as a long before it is formatted into the three queries
            // means only a numeric value reaches the SQL text. A non-numeric input returns the
            // error message before any connection is opened.
            if (!long.TryParse(strRecordNum, out lRecordNum))
            {
                strErrMsg = "申报事项编号无效";
                return null;
            }

            strSqlCorp = string.Format(strSqlCorp, lRecordNum);
            strSqlPeople = string.Format(strSqlPeople, lRecordNum);
            strSqlProject = string.Format(strSqlProject, lRecordNum);

            // This check sits outside the try, so a failed connection returns before the finally
            // block and skips its cleanup calls.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                commDidsc = m_UserInfo.CreateCommand();
                commDidsc.CommandText = strSqlCorp;
                adapDidsc = m_UserInfo.CreateDataAdapter(commDidsc);
                dtblResult = new DataSet();
                m_UserInfo.DataAdapterFill(adapDidsc, dtblResult, "BJ_SingleCorpBasicInfo");


                //内部从业人员情况结果表
                adapDidsc.SelectCommand.CommandText = strSqlPeople;
                // People rows are ordered by SortNum, so the table keeps the stored display order
                // within the record.
                m_UserInfo.DataAdapterFill(adapDidsc, dtblResult, "BJ_SinglePeople");

                //工程业绩结果表
                adapDidsc.SelectCommand.CommandText = strSqlProject;
                m_UserInfo.DataAdapterFill(adapDidsc, dtblResult, "BJ_SingleProjectInfo");


                // Certificate rows are read for the whole database, not filtered by the record
                // number, and each is joined to its title-level name.
                adapDidsc.SelectCommand.CommandText = @"select tbCorpCertInfo.*,tbCertTitleLevelDic.TitleLevelName from tbCorpCertInfo tbCorpCertInfo left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel = tbCorpCertInfo.TitleLevel where tbCorpCertInfo.CertTypeNum<>'901' order by tbCorpCertInfo.CertTypeNum";//去除行政许可
                m_UserInfo.DataAdapterFill(adapDidsc, dtblResult, "tbCorpCertInfo");

                // The title-level dictionary goes into m_UserInfo.DidscDS rather than the result
                // set, and only when that table is not already present. The first call loads it,
                // and later calls reuse the cached copy.
                if (!m_UserInfo.DidscDS.Tables.Contains("tbCertTitleLevelDic"))
                {
                    adapDidsc.SelectCommand.CommandText = "SELECT * FROM tbCertTitleLevelDic order by TitleLevel";
                    m_UserInfo.DataAdapterFill(adapDidsc, m_UserInfo.DidscDS, "tbCertTitleLevelDic");
                }

                return dtblResult;
            }
            catch (Exception err)
            {
                strErrMsg = err.Message;
                return null;
            }
            finally
            {
                if (dtblResult != null) dtblResult.Dispose();
                if (commDidsc != null)
                    commDidsc.Dispose();
                commDidsc = null;
                dtblResult = null;
                m_UserInfo.CloseDbDataAdapter(adapDidsc);
                m_UserInfo.CloseConnection();
                adapDidsc = null;
            }
        }

        #endregion
    }
}
