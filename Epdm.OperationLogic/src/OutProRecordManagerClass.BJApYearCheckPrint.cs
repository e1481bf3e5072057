/*
 * Builds print-ready DataSets for one case and pulls case status from a remote service. Each print
 * reader runs six queries through a single adapter, changing SelectCommand.CommandText between
 * fills so each result lands in its own named table of one DataSet. It then adds display columns,
 * formats dates, numbers rows, regroups the operations table by project type and passes the tables
 * to AppendBlankRow. ReadBJApYearCheckPrint reads the BJ_ZZJDJC tables and ReadBJApYearCheckPrint2
 * reads the BJ_RCSHZ tables with the same steps. GetBJZZJDJCCaseStatus loads local case rows,
 * fetches a compressed status DataSet from EIReceiveService and copies status fields onto local
 * rows with a matching CaseYear. All three return null on failure, leave the reason in strErrMsg
 * and call CloseConnection in finally.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Epdm.OperationLogic.EIReceiveService;
namespace Epdm.OperationLogic
{
    public partial class OutProRecordManagerClass
    {
        #region （外地进京备案审核）打印

        /// <summary>
        /// 外地进京备案审核打印
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet ReadBJApYearCheckPrint(string strID, out string strErrMsg)
        {
            // Collects six result sets for one BJ_ZZJDJC case and prepares them for printing. It
            // returns null with strErrMsg set when strID is not a number, when the connection
            // fails or when any later step throws. Each query text has a single {0} placeholder,
            // which is filled with the parsed case number before any query runs.
            strErrMsg = "";
            DataSet ds = null;
            BelralinCommand db_comm = null;
            BelralinDataAdapter DbDataAdapter = null;
            string strSql;
            string strSql2;
            string strSql3;
            string strSql4;
            string strSql5;
            string strSql6;
            // Holds the distinct project-type names in first-seen order. A name's position in this
            // list later becomes its group number b.
            List<string> lsType = new List<string>();

            // Reads the base company row with dictionary names joined in. The left joins keep the
            // row when a code has no dictionary entry, and the joined name is then null. The
            // CorpCode output column takes CreditCode when its length is positive. Otherwise it
            // takes the stored CorpCode, which includes a null CreditCode, because length of null
            // is not greater than zero.
            strSql = "Select A.CaseNum,A.CorpName,A.EconTypeNum,A.PrincipalUnitNum,A.StateNum,A.LegalManDuty,A.LegalMan,"
                  + "A.ChiefMan,A.ChiefEduLevel,A.ChiefTechTitle,A.ChiefLearnSpec,A.ChiefQualification,A.ChiefWorkYear,A.RegPrin,"
                  + "A.Postalcode,A.Address,A.OfficePhone,A.FirstBirthYear,A.CorpBirthYear,A.FaxNO,A.Homepage,A.LicenseNum,A.EMAIL,"
                  + "A.CorpIntro,A.CorpFeature,A.OwnerCity,A.AdminAreaNum,A.AdminAreaName,A.CityNum,A.CorpRegStateNum,A.CorpRegAddress,"
                  + "A.CorpRegPostCode,A.LinkManMobile,A.SORTEDFIELD,A.SORTEDFIELD2,A.SORTEDFIELD3,A.BarCode,A.DeclareDate,A.CaseYear,A.ValidCode,A.QueryNumber,A.SheBaoCode,A.SheBaoNumber,A.ValidCode2,A.QueryNumber2,A.ValidCode3,A.QueryNumber3,A.ValidCode4,A.QueryNumber4,A.ValidCode5,A.QueryNumber5,B.StateName as CorpRegStateName,C.StateName,D.PrincipalUnitName,E.EconTypeName, case when  length(CreditCode)>0 then CreditCode else CorpCode end 'CorpCode'  from BJ_ZZJDJC_CorpBasicInfo A "
                  + " left join tbStateDic B on A.CorpRegStateNum=B.StateNum "
                  + " left join tbStateDic C on A.StateNum=C.StateNum "
                  + " left join tbPrincipalUnitDic D on A.PrincipalUnitNum=D.PrincipalUnitNum "
                  + " left join tbEconTypeDic E on A.EconTypeNum=E.EconTypeNum "
                  + "where A.CaseNum={0}";

            // Foreign company details are read as stored. No joins, added columns or formatting
            // are applied to this table later.
            strSql2 = "Select * from BJ_ZZJDJC_ForeignCorpInfo where CaseNum={0}";

            // Certificates are ordered by SortNum, with certificate type and title-level names
            // joined in, so the printed order follows SortNum.
            strSql3 = "select BJ_ZZJDJC_CorpCertInfo.*,"
                                  + "tbCertTypeDic.CertTypeName,"
                                  + "tbCertTitleLevelDic.TitleLevelName "
                                  + "from BJ_ZZJDJC_CorpCertInfo BJ_ZZJDJC_CorpCertInfo "
                                  + "left join tbCertTypeDic       on tbCertTypeDic.CertTypeNum     = BJ_ZZJDJC_CorpCertInfo.CertTypeNum "
                                  + "left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel= BJ_ZZJDJC_CorpCertInfo.TitleLevel "
                                  + "where BJ_ZZJDJC_CorpCertInfo.CaseNum={0} order by BJ_ZZJDJC_CorpCertInfo.SortNum";

            // Staff rows carry sex, technical title and education names and are ordered by
            // SortNum. The Node numbering further down follows this order.
            strSql4 = "select t.*,tbsexdic.sexName,tbTechTitleDic.TechTitleName,tbEduLevelDic.EduLevelName from BJ_ZZJDJC_UserInfo  t "
                   + "   left join tbsexdic       tbsexdic       on t.sex         = tbsexdic.sexNum "
                       + "  left join tbTechTitleDic tbTechTitleDic on t.TechTitleNum= tbTechTitleDic.TechTitleNum "
                        + " left join tbEduLevelDic tbEduLevelDic on t.EduLevelNum= tbEduLevelDic.EduLevelNum "
                   + "   where t.CaseNum={0} order by t.SortNum";

            // Registered engineers get the same joins as staff plus the engineer type name, and
            // are also ordered by SortNum.
            strSql5 = "select t.*,tbsexdic.sexName,tbTechTitleDic.TechTitleName,tbEduLevelDic.EduLevelName,tbRegEngineerTypeDic.RegEngineerTypeName from BJ_ZZJDJC_RegUserInfo  t "
                   + "   left join tbsexdic       tbsexdic       on t.sex         = tbsexdic.sexNum "
                       + "  left join tbTechTitleDic tbTechTitleDic on t.TechTitleNum= tbTechTitleDic.TechTitleNum  "
                       + "   left join tbEduLevelDic tbEduLevelDic on t.EduLevelNum= tbEduLevelDic.EduLevelNum  "
                       + "   left join tbRegEngineerTypeDic tbRegEngineerTypeDic on t.RegEngineerTypeNum= tbRegEngineerTypeDic.RegEngineerTypeNum  "
                   + "   where t.CaseNum={0}  order by t.SortNum";

            // Operations are ordered by ProjectType first. This keeps rows of one type together
            // and puts types in ascending code order, which fixes the group order built from these
            // rows below.
            strSql6 = "select t1.*,t2.OpTypeName from BJ_ZZJDJC_Op t1 left join tbOpTypeDic t2 on t1.OpTypeNum=t2.OpTypeNum where t1.CaseNum={0} order by t1.ProjectType,t1.SortNum";

            long nCaseNum;
            // Only the parsed long is written into the SQL text, never strID itself. For example,
            // " 123 " parses to 123, while "12a" or an empty string stops here before any
            // connection is opened.
            if (!long.TryParse(strID, out nCaseNum))
            {
                strErrMsg = "无效的案件编号！";
                return null;
            }

            strSql = string.Format(strSql, nCaseNum);
            strSql2 = string.Format(strSql2, nCaseNum);
            strSql3 = string.Format(strSql3, nCaseNum);
            strSql4 = string.Format(strSql4, nCaseNum);
            strSql5 = string.Format(strSql5, nCaseNum);
            strSql6 = string.Format(strSql6, nCaseNum);
            try
            {
                // A false return leaves the connection's own message in strErrMsg. The finally
                // block still runs CloseConnection.
                if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
                db_comm = m_UserInfo.CreateCommand();
                db_comm.CommandText = strSql;
                // One adapter serves all six queries. Each Fill runs whatever CommandText is
                // current, so the text must be swapped before each fill, and the table name passed
                // to each fill decides where the rows land.
                DbDataAdapter = m_UserInfo.CreateDataAdapter(db_comm);
                ds = new DataSet();
                m_UserInfo.DataAdapterFill(DbDataAdapter, ds, "BJ_ZZJDJC_CorpBasicInfo");
                DbDataAdapter.SelectCommand.CommandText = strSql2;
                m_UserInfo.DataAdapterFill(DbDataAdapter, ds, "BJ_ZZJDJC_ForeignCorpInfo");
                DbDataAdapter.SelectCommand.CommandText = strSql3;
                m_UserInfo.DataAdapterFill(DbDataAdapter, ds, "BJ_ZZJDJC_CorpCertInfo");

                DbDataAdapter.SelectCommand.CommandText = strSql4;
                m_UserInfo.DataAdapterFill(DbDataAdapter, ds, "BJ_ZZJDJC_UserInfo");
                DbDataAdapter.SelectCommand.CommandText = strSql5;
                m_UserInfo.DataAdapterFill(DbDataAdapter, ds, "BJ_ZZJDJC_RegUserInfo");
                DbDataAdapter.SelectCommand.CommandText = strSql6;
                m_UserInfo.DataAdapterFill(DbDataAdapter, ds, "BJ_ZZJDJC_Op");

                // Each column is added only when missing, because adding a name that already
                // exists throws. The _DES columns hold display text so that the typed date columns
                // keep their original values.
                if (!ds.Tables["BJ_ZZJDJC_CorpBasicInfo"].Columns.Contains("DeclareDate_DES"))
                    ds.Tables["BJ_ZZJDJC_CorpBasicInfo"].Columns.Add("DeclareDate_DES", typeof(string));
                if (!ds.Tables["BJ_ZZJDJC_CorpBasicInfo"].Columns.Contains("FirstBirthYear_DES"))
                    ds.Tables["BJ_ZZJDJC_CorpBasicInfo"].Columns.Add("FirstBirthYear_DES", typeof(string));

                if (!ds.Tables["BJ_ZZJDJC_CorpCertInfo"].Columns.Contains("AWARDDATE_DES"))
                    ds.Tables["BJ_ZZJDJC_CorpCertInfo"].Columns.Add("AWARDDATE_DES", typeof(string));
                if (!ds.Tables["BJ_ZZJDJC_CorpCertInfo"].Columns.Contains("CERTEFECTDATE_DES"))
                    ds.Tables["BJ_ZZJDJC_CorpCertInfo"].Columns.Add("CERTEFECTDATE_DES", typeof(string));

                // Node holds a 1-based row position for printing and is typed Int32 in both
                // personnel tables.
                if (!ds.Tables["BJ_ZZJDJC_UserInfo"].Columns.Contains("Node"))
                    ds.Tables["BJ_ZZJDJC_UserInfo"].Columns.Add("Node", typeof(System.Int32));
                if (!ds.Tables["BJ_ZZJDJC_RegUserInfo"].Columns.Contains("Node"))
                    ds.Tables["BJ_ZZJDJC_RegUserInfo"].Columns.Add("Node", typeof(System.Int32));

                // Three date display columns and ProjectTypeName are added to the operations
                // table. They are copied into the regrouped table later, so they must exist before
                // that copy.
                if (!ds.Tables["BJ_ZZJDJC_Op"].Columns.Contains("BDATE_DES"))
                    ds.Tables["BJ_ZZJDJC_Op"].Columns.Add("BDATE_DES", typeof(string));
                if (!ds.Tables["BJ_ZZJDJC_Op"].Columns.Contains("EDATE_DES"))
                    ds.Tables["BJ_ZZJDJC_Op"].Columns.Add("EDATE_DES", typeof(string));
                if (!ds.Tables["BJ_ZZJDJC_Op"].Columns.Contains("COMDATE_DES"))
                    ds.Tables["BJ_ZZJDJC_Op"].Columns.Add("COMDATE_DES", typeof(string));
                if (!ds.Tables["BJ_ZZJDJC_Op"].Columns.Contains("ProjectTypeName"))
                    ds.Tables["BJ_ZZJDJC_Op"].Columns.Add("ProjectTypeName", typeof(string));


                // DeclareDate is spelled out with the Chinese-digit helpers, which receive
                // zero-padded parts: 2003-05-07 passes "2003", "05" and "07". FirstBirthYear uses
                // plain integers instead, giving "2003年5月7日". A null date leaves its display
                // column null, and a value that is not a DateTime makes the cast throw, so the
                // whole method returns null through the catch.
                foreach (DataRow dw in ds.Tables["BJ_ZZJDJC_CorpBasicInfo"].Rows)
                {
                    if (dw["DeclareDate"] != System.DBNull.Value)
                    {
                        DateTime dt = (DateTime)dw["DeclareDate"];
                        dw["DeclareDate_DES"] = string.Format("{0}年{1}月{2}日", UserInfo.GetChineseYear(dt.ToString("yyyy")), UserInfo.GetChineseMonth(dt.ToString("MM")), UserInfo.GetChineseDay(dt.ToString("dd")));
                    }
                    if (dw["FirstBirthYear"] != System.DBNull.Value)
                    {
                        DateTime dt = (DateTime)dw["FirstBirthYear"];
                        dw["FirstBirthYear_DES"] = string.Format("{0}年{1}月{2}日", dt.Year, dt.Month, dt.Day);
                    }
                }

                // Certificate award and effect dates become yyyy-MM-dd text. Lookups spelled
                // "AWARDDATE" and "awarddate" reach the same column, because DataRow name lookup
                // falls back to a case-insensitive match.
                foreach (DataRow dw in ds.Tables["BJ_ZZJDJC_CorpCertInfo"].Rows)
                {
                    if (dw["AWARDDATE"] != System.DBNull.Value)
                        dw["AWARDDATE_DES"] = ((DateTime)dw["awarddate"]).ToString("yyyy-MM-dd");
                    if (dw["CertEffectDate"] != System.DBNull.Value)
                        dw["CERTEFECTDATE_DES"] = ((DateTime)dw["CertEffectDate"]).ToString("yyyy-MM-dd");
                }

                // Start, end and completion dates become yyyy-MM-dd text. A null date leaves its
                // display column null, which prints as empty.
                foreach (DataRow dw in ds.Tables["BJ_ZZJDJC_Op"].Rows)
                {
                    if (dw["BDATE"] != System.DBNull.Value)
                        dw["BDATE_DES"] = ((DateTime)dw["BDATE"]).ToString("yyyy-MM-dd");
                    if (dw["EDATE"] != System.DBNull.Value)
                        dw["EDATE_DES"] = ((DateTime)dw["EDATE"]).ToString("yyyy-MM-dd");
                    if (dw["COMDATE"] != System.DBNull.Value)
                        dw["COMDATE_DES"] = ((DateTime)dw["comdate"]).ToString("yyyy-MM-dd");

                    // ProjectType codes 1 to 4 get a display name. Codes 2, 3 and 4 also overwrite
                    // TradeBoundNum with the joined OpTypeName, while code 1 keeps its stored
                    // TradeBoundNum. Any other code, or a null code, leaves ProjectTypeName null,
                    // and those rows are left out of the regrouped table below.
                    if (dw["ProjectType"].ToString() == "1")
                    {
                        dw["ProjectTypeName"] = "勘察";

                    }
                    else if (dw["ProjectType"].ToString() == "2")
                    {
                        dw["ProjectTypeName"] = "设计";

                        dw["TradeBoundNum"] = dw["OpTypeName"];
                    }
                    else if (dw["ProjectType"].ToString() == "3")
                    {
                        dw["ProjectTypeName"] = "设计施工一体化";
                        dw["TradeBoundNum"] = dw["OpTypeName"];

                    }
                    else if (dw["ProjectType"].ToString() == "4")
                    {
                        dw["ProjectTypeName"] = "规划";
                        dw["TradeBoundNum"] = dw["OpTypeName"];
                    }
                }

                // Staff rows are numbered 1, 2, 3 in SortNum order. An empty table gets no
                // numbers.
                for (int i = 0; i < ds.Tables["BJ_ZZJDJC_UserInfo"].Rows.Count; i++)
                {
                    ds.Tables["BJ_ZZJDJC_UserInfo"].Rows[i]["Node"] = i + 1;

                }
                // Registered engineers are numbered the same way, independently of the staff
                // numbering, so both lists start at 1.
                for (int i = 0; i < ds.Tables["BJ_ZZJDJC_RegUserInfo"].Rows.Count; i++)
                {
                    ds.Tables["BJ_ZZJDJC_RegUserInfo"].Rows[i]["Node"] = i + 1;

                }
                // The name check is case-insensitive, so "NOde" finds an existing Node column.
                // When the column is added here without a type it is a string column, and the
                // group counters stored in it later become text such as "1".
                if (!ds.Tables["BJ_ZZJDJC_Op"].Columns.Contains("NOde"))
                    ds.Tables["BJ_ZZJDJC_Op"].Columns.Add("Node");
                // TBOP2 receives the same column names and types as the operations table,
                // including the display columns added above, so that ImportRow can carry every
                // value across by column name.
                ds.Tables.Add(new DataTable("TBOP2"));
                foreach (DataColumn dal in ds.Tables["BJ_ZZJDJC_Op"].Columns)
                    ds.Tables["TBOP2"].Columns.Add(dal.ColumnName, dal.DataType);
                // A null ProjectTypeName converts to "" and is skipped, so only codes 1 to 4 form
                // groups. Because of the ProjectType ordering, rows of types 1, 1, 2 give the list
                // ["勘察", "设计"].
                foreach (DataRow dw in ds.Tables["BJ_ZZJDJC_Op"].Rows)
                {
                    if (dw["ProjectTypeName"].ToString() == "") continue;
                    if (!lsType.Contains(dw["ProjectTypeName"].ToString()))
                        lsType.Add(dw["ProjectTypeName"].ToString());
                }
                DataRow[] rows = null;
                int a = 0;
                int b = 0;
                // b counts groups from 1, and a restarts at 1 in each group. In the example above,
                // the two 勘察 rows get ChinaNumber(1), two spaces and 勘察, with Node 1 and 2. The 设计
                // row gets ChinaNumber(2) with its name and Node 1, and b ends at 2.
                foreach (string str in lsType)
                {
                    b++;
                    // The filter matches only the unprefixed name. Rows rewritten in an earlier
                    // group therefore never match a later filter, and each row is imported at most
                    // once.
                    rows = ds.Tables["BJ_ZZJDJC_Op"].Select(string.Format("ProjectTypeName='{0}'", str));
                    a = 0;
                    foreach (DataRow dw in rows)
                    {
                        a++;
                        dw["ProjectTypeName"] = ChinaNumber(b) + "  " + str;
                        dw["NODE"] = a;
                        // OpSize is trimmed, cut to its first 60 characters when longer, then
                        // trimmed again. A 75-character value therefore ends up with at most 60
                        // characters, and a null OpSize becomes "".
                        if (dw["OpSize"].ToString().Trim().Length > 60)
                        {
                            dw["OpSize"] = dw["OpSize"].ToString().Trim().Substring(0, 60).Trim();
                        }
                        else
                        {
                            dw["OpSize"] = dw["OpSize"].ToString().Trim();
                        }
                        // ImportRow copies each row with its current values into TBOP2. Rows are
                        // appended group by group, so the new table holds only grouped rows in
                        // group order.
                        ds.Tables["tbop2"].ImportRow(dw);
                    }
                }
                // The old table is removed before the rename because a DataSet rejects two tables
                // with the same name. The rename keeps the table name that callers read by.
                ds.Tables["BJ_ZZJDJC_Op"].Dispose();
                ds.Tables.Remove("BJ_ZZJDJC_Op");
                ds.Tables["tbop2"].TableName = "BJ_ZZJDJC_Op";
                // The operations table is passed the group count b along with 14, and the other
                // three listed tables get 14 alone. The base company and foreign company tables
                // are not passed to AppendBlankRow.
                AppendBlankRow(ds.Tables["BJ_ZZJDJC_Op"], b, 14);
                AppendBlankRow(ds.Tables["BJ_ZZJDJC_CorpCertInfo"], 14);
                AppendBlankRow(ds.Tables["BJ_ZZJDJC_UserInfo"], 14);
                AppendBlankRow(ds.Tables["BJ_ZZJDJC_RegUserInfo"], 14);

                return ds;
            }
            catch (Exception ex)
            {
                // Any exception's message goes to strErrMsg, and the caller gets null instead of a
                // partial DataSet.
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (ds != null) ds.Dispose();
                // On every exit path the command is disposed, the adapter goes to
                // CloseDbDataAdapter and the connection is closed, including the early return
                // after a failed InitConnection.
                if (db_comm != null) db_comm.Dispose();
                db_comm = null;
                ds = null;
                m_UserInfo.CloseDbDataAdapter(DbDataAdapter);
                m_UserInfo.CloseConnection();
                DbDataAdapter = null;
            }
        }



        /// <summary>
        /// 外地进京备案审核打印
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet ReadBJApYearCheckPrint2(string strID, out string strErrMsg)
        {
            // Follows the same steps as ReadBJApYearCheckPrint but over the BJ_RCSHZ tables, and
            // the returned tables carry BJ_RCSHZ names. The base company query returns every
            // column of its table and has no CreditCode fallback for CorpCode.
            strErrMsg = "";
            DataSet ds = null;
            BelralinCommand db_comm = null;
            BelralinDataAdapter DbDataAdapter = null;
            string strSql;
            string strSql2;
            string strSql3;
            string strSql4;
            string strSql5;
            string strSql6;
            List<string> lsType = new List<string>();

            // A.* brings in all stored columns. Any column already named DeclareDate_DES or
            // FirstBirthYear_DES is reused by the Contains checks below rather than added again.
            strSql = "Select A.*,B.StateName as CorpRegStateName,C.StateName,D.PrincipalUnitName,E.EconTypeName from BJ_RCSHZ_CorpBasicInfo A "
                  + " left join tbStateDic B on A.CorpRegStateNum=B.StateNum "
                  + " left join tbStateDic C on A.StateNum=C.StateNum "
                  + " left join tbPrincipalUnitDic D on A.PrincipalUnitNum=D.PrincipalUnitNum "
                  + " left join tbEconTypeDic E on A.EconTypeNum=E.EconTypeNum "
                  + "where A.CaseNum={0}";

            strSql2 = "Select * from BJ_RCSHZ_ForeignCorpInfo where CaseNum={0}";

            strSql3 = "select BJ_RCSHZ_CorpCertInfo.*,"
                                  + "tbCertTypeDic.CertTypeName,"
                                  + "tbCertTitleLevelDic.TitleLevelName "
                                  + "from BJ_RCSHZ_CorpCertInfo BJ_RCSHZ_CorpCertInfo "
                                  + "left join tbCertTypeDic       on tbCertTypeDic.CertTypeNum     = BJ_RCSHZ_CorpCertInfo.CertTypeNum "
                                  + "left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel= BJ_RCSHZ_CorpCertInfo.TitleLevel "
                                  + "where BJ_RCSHZ_CorpCertInfo.CaseNum={0} order by BJ_RCSHZ_CorpCertInfo.SortNum";

            strSql4 = "select t.*,tbsexdic.sexName,tbTechTitleDic.TechTitleName,tbEduLevelDic.EduLevelName from BJ_RCSHZ_UserInfo  t "
                   + "   left join tbsexdic       tbsexdic       on t.sex         = tbsexdic.sexNum "
                       + "  left join tbTechTitleDic tbTechTitleDic on t.TechTitleNum= tbTechTitleDic.TechTitleNum "
                        + " left join tbEduLevelDic tbEduLevelDic on t.EduLevelNum= tbEduLevelDic.EduLevelNum "
                   + "   where t.CaseNum={0} order by t.SortNum";

            strSql5 = "select t.*,tbsexdic.sexName,tbTechTitleDic.TechTitleName,tbEduLevelDic.EduLevelName,tbRegEngineerTypeDic.RegEngineerTypeName from BJ_RCSHZ_RegUserInfo  t "
                   + "   left join tbsexdic       tbsexdic       on t.sex         = tbsexdic.sexNum "
                       + "  left join tbTechTitleDic tbTechTitleDic on t.TechTitleNum= tbTechTitleDic.TechTitleNum  "
                       + "   left join tbEduLevelDic tbEduLevelDic on t.EduLevelNum= tbEduLevelDic.EduLevelNum  "
                       + "   left join tbRegEngineerTypeDic tbRegEngineerTypeDic on t.RegEngineerTypeNum= tbRegEngineerTypeDic.RegEngineerTypeNum  "
                   + "   where t.CaseNum={0}  order by t.SortNum";

            // The ordering by ProjectType, then SortNum, decides group order and row order in the
            // printed operations table, just as in the first reader.
            strSql6 = "select t1.*,t2.OpTypeName from BJ_RCSHZ_Op t1 left join tbOpTypeDic t2 on t1.OpTypeNum=t2.OpTypeNum where t1.CaseNum={0} order by t1.ProjectType,t1.SortNum";

            long nCaseNum;
            // A strID that does not parse stops here with an error message, before any query text
            // is formatted or any connection is opened.
            if (!long.TryParse(strID, out nCaseNum))
            {
                strErrMsg = "无效的案件编号！";
                return null;
            }

            strSql = string.Format(strSql, nCaseNum);
            strSql2 = string.Format(strSql2, nCaseNum);
            strSql3 = string.Format(strSql3, nCaseNum);
            strSql4 = string.Format(strSql4, nCaseNum);
            strSql5 = string.Format(strSql5, nCaseNum);
            strSql6 = string.Format(strSql6, nCaseNum);
            try
            {
                if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
                db_comm = m_UserInfo.CreateCommand();
                db_comm.CommandText = strSql;
                // All six fills share this adapter, and each fill's CommandText is set just before
                // it runs.
                DbDataAdapter = m_UserInfo.CreateDataAdapter(db_comm);
                ds = new DataSet();
                m_UserInfo.DataAdapterFill(DbDataAdapter, ds, "BJ_RCSHZ_CorpBasicInfo");
                DbDataAdapter.SelectCommand.CommandText = strSql2;
                m_UserInfo.DataAdapterFill(DbDataAdapter, ds, "BJ_RCSHZ_ForeignCorpInfo");
                DbDataAdapter.SelectCommand.CommandText = strSql3;
                m_UserInfo.DataAdapterFill(DbDataAdapter, ds, "BJ_RCSHZ_CorpCertInfo");

                DbDataAdapter.SelectCommand.CommandText = strSql4;
                m_UserInfo.DataAdapterFill(DbDataAdapter, ds, "BJ_RCSHZ_UserInfo");
                DbDataAdapter.SelectCommand.CommandText = strSql5;
                m_UserInfo.DataAdapterFill(DbDataAdapter, ds, "BJ_RCSHZ_RegUserInfo");
                DbDataAdapter.SelectCommand.CommandText = strSql6;
                m_UserInfo.DataAdapterFill(DbDataAdapter, ds, "BJ_RCSHZ_Op");

                if (!ds.Tables["BJ_RCSHZ_CorpBasicInfo"].Columns.Contains("DeclareDate_DES"))
                    ds.Tables["BJ_RCSHZ_CorpBasicInfo"].Columns.Add("DeclareDate_DES", typeof(string));
                if (!ds.Tables["BJ_RCSHZ_CorpBasicInfo"].Columns.Contains("FirstBirthYear_DES"))
                    ds.Tables["BJ_RCSHZ_CorpBasicInfo"].Columns.Add("FirstBirthYear_DES", typeof(string));

                if (!ds.Tables["BJ_RCSHZ_CorpCertInfo"].Columns.Contains("AWARDDATE_DES"))
                    ds.Tables["BJ_RCSHZ_CorpCertInfo"].Columns.Add("AWARDDATE_DES", typeof(string));
                if (!ds.Tables["BJ_RCSHZ_CorpCertInfo"].Columns.Contains("CERTEFECTDATE_DES"))
                    ds.Tables["BJ_RCSHZ_CorpCertInfo"].Columns.Add("CERTEFECTDATE_DES", typeof(string));

                if (!ds.Tables["BJ_RCSHZ_UserInfo"].Columns.Contains("Node"))
                    ds.Tables["BJ_RCSHZ_UserInfo"].Columns.Add("Node", typeof(System.Int32));
                if (!ds.Tables["BJ_RCSHZ_RegUserInfo"].Columns.Contains("Node"))
                    ds.Tables["BJ_RCSHZ_RegUserInfo"].Columns.Add("Node", typeof(System.Int32));

                if (!ds.Tables["BJ_RCSHZ_Op"].Columns.Contains("BDATE_DES"))
                    ds.Tables["BJ_RCSHZ_Op"].Columns.Add("BDATE_DES", typeof(string));
                if (!ds.Tables["BJ_RCSHZ_Op"].Columns.Contains("EDATE_DES"))
                    ds.Tables["BJ_RCSHZ_Op"].Columns.Add("EDATE_DES", typeof(string));
                if (!ds.Tables["BJ_RCSHZ_Op"].Columns.Contains("COMDATE_DES"))
                    ds.Tables["BJ_RCSHZ_Op"].Columns.Add("COMDATE_DES", typeof(string));
                if (!ds.Tables["BJ_RCSHZ_Op"].Columns.Contains("ProjectTypeName"))
                    ds.Tables["BJ_RCSHZ_Op"].Columns.Add("ProjectTypeName", typeof(string));


                foreach (DataRow dw in ds.Tables["BJ_RCSHZ_CorpBasicInfo"].Rows)
                {
                    if (dw["DeclareDate"] != System.DBNull.Value)
                    {
                        DateTime dt = (DateTime)dw["DeclareDate"];
                        dw["DeclareDate_DES"] = string.Format("{0}年{1}月{2}日", UserInfo.GetChineseYear(dt.ToString("yyyy")), UserInfo.GetChineseMonth(dt.ToString("MM")), UserInfo.GetChineseDay(dt.ToString("dd")));
                    }
                    if (dw["FirstBirthYear"] != System.DBNull.Value)
                    {
                        DateTime dt = (DateTime)dw["FirstBirthYear"];
                        dw["FirstBirthYear_DES"] = string.Format("{0}年{1}月{2}日", dt.Year, dt.Month, dt.Day);
                    }
                }

                foreach (DataRow dw in ds.Tables["BJ_RCSHZ_CorpCertInfo"].Rows)
                {
                    if (dw["AWARDDATE"] != System.DBNull.Value)
                        dw["AWARDDATE_DES"] = ((DateTime)dw["awarddate"]).ToString("yyyy-MM-dd");
                    if (dw["CertEffectDate"] != System.DBNull.Value)
                        dw["CERTEFECTDATE_DES"] = ((DateTime)dw["CertEffectDate"]).ToString("yyyy-MM-dd");
                }

                foreach (DataRow dw in ds.Tables["BJ_RCSHZ_Op"].Rows)
                {
                    if (dw["BDATE"] != System.DBNull.Value)
                        dw["BDATE_DES"] = ((DateTime)dw["BDATE"]).ToString("yyyy-MM-dd");
                    if (dw["EDATE"] != System.DBNull.Value)
                        dw["EDATE_DES"] = ((DateTime)dw["EDATE"]).ToString("yyyy-MM-dd");
                    if (dw["COMDATE"] != System.DBNull.Value)
                        dw["COMDATE_DES"] = ((DateTime)dw["comdate"]).ToString("yyyy-MM-dd");

                    // Codes 1 to 4 get a display name, and codes 2 to 4 also replace TradeBoundNum
                    // with OpTypeName. Other codes leave the name null, and those rows are dropped
                    // during regrouping.
                    if (dw["ProjectType"].ToString() == "1")
                    {
                        dw["ProjectTypeName"] = "勘察";

                    }
                    else if (dw["ProjectType"].ToString() == "2")
                    {
                        dw["ProjectTypeName"] = "设计";

                        dw["TradeBoundNum"] = dw["OpTypeName"];
                    }
                    else if (dw["ProjectType"].ToString() == "3")
                    {
                        dw["ProjectTypeName"] = "设计施工一体化";
                        dw["TradeBoundNum"] = dw["OpTypeName"];

                    }
                    else if (dw["ProjectType"].ToString() == "4")
                    {
                        dw["ProjectTypeName"] = "规划";
                        dw["TradeBoundNum"] = dw["OpTypeName"];
                    }
                }

                for (int i = 0; i < ds.Tables["BJ_RCSHZ_UserInfo"].Rows.Count; i++)
                {
                    ds.Tables["BJ_RCSHZ_UserInfo"].Rows[i]["Node"] = i + 1;

                }
                for (int i = 0; i < ds.Tables["BJ_RCSHZ_RegUserInfo"].Rows.Count; i++)
                {
                    ds.Tables["BJ_RCSHZ_RegUserInfo"].Rows[i]["Node"] = i + 1;

                }
                // Node is added untyped, so it holds text. The case-insensitive check finds any
                // existing Node column regardless of case.
                if (!ds.Tables["BJ_RCSHZ_Op"].Columns.Contains("NOde"))
                    ds.Tables["BJ_RCSHZ_Op"].Columns.Add("Node");
                ds.Tables.Add(new DataTable("TBOP2"));
                foreach (DataColumn dal in ds.Tables["BJ_RCSHZ_Op"].Columns)
                    ds.Tables["TBOP2"].Columns.Add(dal.ColumnName, dal.DataType);
                foreach (DataRow dw in ds.Tables["BJ_RCSHZ_Op"].Rows)
                {
                    if (dw["ProjectTypeName"].ToString() == "") continue;
                    if (!lsType.Contains(dw["ProjectTypeName"].ToString()))
                        lsType.Add(dw["ProjectTypeName"].ToString());
                }
                DataRow[] rows = null;
                int a = 0;
                int b = 0;
                // Each distinct type name becomes a numbered group through ChinaNumber(b), and
                // rows inside it are numbered from 1 in SortNum order.
                foreach (string str in lsType)
                {
                    b++;
                    rows = ds.Tables["BJ_RCSHZ_Op"].Select(string.Format("ProjectTypeName='{0}'", str));
                    a = 0;
                    foreach (DataRow dw in rows)
                    {
                        a++;
                        dw["ProjectTypeName"] = ChinaNumber(b) + "  " + str;
                        dw["NODE"] = a;
                        if (dw["OpSize"].ToString().Trim().Length > 60)
                        {
                            dw["OpSize"] = dw["OpSize"].ToString().Trim().Substring(0, 60).Trim();
                        }
                        else
                        {
                            dw["OpSize"] = dw["OpSize"].ToString().Trim();
                        }
                        ds.Tables["tbop2"].ImportRow(dw);
                    }
                }
                // The original operations table is removed first so that the renamed TBOP2 can
                // take its name without a duplicate-name error.
                ds.Tables["BJ_RCSHZ_Op"].Dispose();
                ds.Tables.Remove("BJ_RCSHZ_Op");
                ds.Tables["tbop2"].TableName = "BJ_RCSHZ_Op";
                // As in the first reader, only the operations table is passed the group count. The
                // three list tables are passed 14.
                AppendBlankRow(ds.Tables["BJ_RCSHZ_Op"], b, 14);
                AppendBlankRow(ds.Tables["BJ_RCSHZ_CorpCertInfo"], 14);
                AppendBlankRow(ds.Tables["BJ_RCSHZ_UserInfo"], 14);
                AppendBlankRow(ds.Tables["BJ_RCSHZ_RegUserInfo"], 14);

                return ds;
            }
            catch (Exception ex)
            {
                // The exception message is returned in strErrMsg with a null result.
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (db_comm != null) db_comm.Dispose();
                db_comm = null;
                ds = null;
                m_UserInfo.CloseDbDataAdapter(DbDataAdapter);
                m_UserInfo.CloseConnection();
                DbDataAdapter = null;
            }
        }

        #endregion

        #region 北京

        /// <summary>
        /// 北京资质申请状态
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataTable GetBJZZJDJCCaseStatus(out string strErrMsg)
        {
            // Returns every local BJ_ZZJDJC case row, enriched with status details from the
            // Beijing service. Rows are matched to the service's rows on CaseYear. It returns null
            // when the connection fails, the service returns a code other than 1, or any step
            // throws.
            strErrMsg = "";
            string strUserName = "<SERVICE_USER>";
            // The value sent is the Base64 text of the password's bytes in the system default
            // encoding, not the plain password.
            string strPasswd = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes("<SERVICE_PASSWORD>"));


            EIReceiveService.EIReceiveService pBodyObj = null;
            BelralinCommand db_comm = null;
            BelralinDataAdapter DbDataAdapter = null;
            try
            {
                if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
                db_comm = m_UserInfo.CreateCommand();

                // CaseStatusName starts as an empty string, so a row with no remote match shows a
                // blank status rather than null.
                db_comm.CommandText = "select CaseYear,CaseNum,'' as CaseStatusName from BJ_ZZJDJC_CorpBasicInfo";
                DataTable DBLocalTable = new DataTable();
                DbDataAdapter = m_UserInfo.CreateDataAdapter(db_comm);
                m_UserInfo.DataAdapterFill(DbDataAdapter, DBLocalTable);

                // The service proxy comes back through the out parameter and is disposed in
                // finally.
                m_UserInfo.GetEIReceiveService(m_UserInfo.BeiJingServerIP, out pBodyObj);
                byte[] binBody = null;


                int nRet = pBodyObj.GetBJZZJDJCCaseStatus(strUserName, strPasswd, m_UserInfo.FullCorpCode, out binBody, out strErrMsg);
                // Any return code other than 1 yields null and leaves whatever message the service
                // placed in strErrMsg. The finally block still closes the connection.
                if (nRet != 1) return null;

                DataSet CaseDataSet = m_UserInfo.DecompressDataSet(binBody, out strErrMsg);
                // The status columns are added after the fill, so every row starts with null dates
                // and advice until a remote match fills them.
                DBLocalTable.Columns.Add("ProAcceptDate", typeof(DateTime));
                DBLocalTable.Columns.Add("ProAcceptAdvice", typeof(string));
                DBLocalTable.Columns.Add("CaseDate", typeof(DateTime));
                DBLocalTable.Columns.Add("ProCaseAdvice", typeof(string));
                DBLocalTable.Columns.Add("FinalCensorDate", typeof(DateTime));
                DBLocalTable.Columns.Add("FinalCensorAdvice", typeof(string));
                foreach (DataRow dw in DBLocalTable.Rows)
                {
                    // Only the first table of the decompressed DataSet is searched. CaseYear is
                    // placed into the filter text without quotes. A local row with no match keeps
                    // its blank status, and when several remote rows share a CaseYear only the
                    // first one Select returns is copied. Local cases that share a CaseYear all
                    // receive the same values.
                    DataRow[] dr = CaseDataSet.Tables[0].Select("CaseYear=" + dw["CaseYear"].ToString());
                    if (dr != null && dr.Length > 0)
                    {
                        dw["CaseStatusName"] = dr[0]["CaseStatusName"];
                        dw["ProAcceptDate"] = dr[0]["ProAcceptDate"];
                        dw["ProAcceptAdvice"] = dr[0]["ProAcceptAdvice"];
                        dw["CaseDate"] = dr[0]["CaseDate"];
                        dw["ProCaseAdvice"] = dr[0]["ProCaseAdvice"];
                        dw["FinalCensorDate"] = dr[0]["FinalCensorDate"];
                        dw["FinalCensorAdvice"] = dr[0]["FinalCensorAdvice"];
                    }
                }

                return DBLocalTable;



            }
            catch (Exception)
            {
                // Every exception, including local database, filter or decompression failures, is
                // reported with this same message about the remote server, and the original
                // exception text is not kept.
                strErrMsg = "无法连接到远程服务器(北京)！";
                return null;
            }
            finally
            {
                // The proxy is disposed before the command is disposed and the connection closed.
                // A null proxy, as after an early return, is skipped.
                if (pBodyObj != null) pBodyObj.Dispose();
                pBodyObj = null;
                if (db_comm != null) db_comm.Dispose();
                m_UserInfo.CloseConnection();
                db_comm = null;
            }

        }

        #endregion
    }
}
