/*
 * Fills a copy of an Excel template with one row per person and per-department counts for staff
 * engaged on a statistics date, working through a hidden Excel instance, and saves the result
 * under a new name. The query returns rows sorted by department, name and user number, so a single
 * pass can write a subtotal row at the head of each department with that department's people
 * beneath it. Per-department counters go to their subtotal row when the next department starts or
 * the loop ends, and are then folded into grand totals written to row 5. The finally block quits
 * Excel, releases the COM object and kills the process by the id captured at start, after success
 * as well as failure.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Excel;
namespace Epdm.OperationLogic
{
    /// <summary>
    /// 上传文件操作
    /// </summary>
    public partial class UploadFileInfoClass_New
    {
        #region 导出人力资源部人员记录
        /// <summary>
        /// Returns true once the filled workbook is saved to FileName. It returns false on a failed
        /// connection, with strErrMsg set by InitConnection, or on any exception, with strErrMsg
        /// holding its message. strStatDate must be readable by DateTime.Parse, because it is
        /// parsed many times below and a failure there throws into the catch.
        /// </summary>
        public bool ExportCorpUserDetail(string TemplateFileName, string FileName, string strStatDate, out string strErrMsg)
        {
            // Cleared first so that a successful export hands back an empty message.
            strErrMsg = string.Empty;
            //操作Execl对象 
            Excel.Application m_xlApp = null;
            // Missing.Value fills the optional COM parameters of Workbooks.Open, Rows and Insert,
            // so Excel applies its defaults.
            object m_objOpt = System.Reflection.Missing.Value;
            // Stays 0 if starting Excel throws. Otherwise it is set right after start, so the
            // finally block can target this exact process.
            int xlPid = 0;
            // Declared outside the try so that finally can dispose the command even when the query
            // or the sheet work fails.
            BelralinCommand cmd = null;
            BelralinDataAdapter da = null;
            DataSet ds = null;
            try
            {
                // Each export starts its own Excel process, kept hidden because nothing here
                // interacts with its window.
                m_xlApp = new Excel.ApplicationClass();
                m_xlApp.Visible = false;
                // The window handle is resolved to a process id before any step that can fail, so
                // every later error path still has the id for cleanup.
                xlPid = GetProcessId(m_xlApp.Hwnd);
                // All edits go to this in-memory workbook and reach disk only through SaveAs to
                // FileName, so the template file itself is not rewritten.
                m_xlApp.Workbooks.Open(TemplateFileName, m_objOpt, m_objOpt, m_objOpt, m_objOpt, m_objOpt, m_objOpt, m_objOpt, m_objOpt, m_objOpt, m_objOpt, m_objOpt, m_objOpt);

                (m_xlApp.Worksheets[1] as Excel.Worksheet).Activate();
                // Change-detection keys. strDepart starts empty, so the first data row always
                // triggers a department header. strUserNum tells a new person apart from a
                // repeated join row for the same person.
                string strDepart = "";
                string strUser = "";
                string strUserNum = "";
                // Sheet row of the current department's subtotal. 0 means no department has
                // started yet, which stops the first header from writing counts anywhere.
                int rowSubTotal1 = 0;
                // The Sub1 counters hold the current department's counts, each written to one
                // subtotal column. They are reset to zero at every department change.
                int Sub1JSJ = 0;
                int Sub1Total = 0;
                int Sub1RenXiao = 0;
                int Sub1FuGao = 0;
                int Sub1ZhongGao = 0;
                int Sub1YuanGao = 0;
                int Sub1ZhongJi = 0;
                int Sub1ChuJi = 0;
                int Sub1BeiAn = 0;
                int Sub1NongCan = 0;
                int Sub1WeiJing = 0;
                int Sub1LingShi = 0;
                int Sub1QiTa = 0;
                int Sub1ZhuGe = 0;
                int Sub1ZhuAn = 0;
                int Sub1Price = 0;
                int Sub1ZhuCeQiTa = 0;
                // The SubTotal1 counters add up each finished department's Sub1 values and end up
                // in the grand total row 5.
                int SubTotal1JSJ = 0;
                int SubTotal1Total = 0;
                int SubTotal1RenXiao = 0;
                int SubTotal1FuGao = 0;
                int SubTotal1ZhongGao = 0;
                int SubTotal1YuanGao = 0;
                int SubTotal1ZhongJi = 0;
                int SubTotal1ChuJi = 0;
                int SubTotal1BeiAn = 0;
                int SubTotal1NongCan = 0;
                int SubTotal1WeiJing = 0;
                int SubTotal1LingShi = 0;
                int SubTotal1QiTa = 0;
                int SubTotal1ZhuGe = 0;
                int SubTotal1ZhuAn = 0;
                int SubTotal1Price = 0;
                int SubTotal1ZhuCeQiTa = 0;
                (m_xlApp.Cells[2, 1] as Excel.Range).Value2 = "制表日期:" + System.DateTime.Today.ToString("yyyy-MM-dd");
                (m_xlApp.Cells[5, 2] as Excel.Range).Value2 = "总计";

                // If the connection fails, the date and total label are already written, so the
                // workbook is marked saved before returning. Otherwise Quit in finally would raise
                // a save prompt in the hidden instance.
                if (!m_UserInfo.InitConnection(out strErrMsg))
                {
                    (m_xlApp.ActiveWorkbook as Excel._Workbook).Saved = true;
                    return false;
                }
                // The command and adapter come from m_UserInfo, so the query runs on the
                // connection it has just opened.
                cmd = m_UserInfo.CreateCommand();
                ds = new DataSet();
                da = m_UserInfo.CreateDataAdapter(cmd);

                // Doubling single quotes keeps the date inside the SQL string literals it is
                // spliced into. A null date becomes an empty string.
                string strSqlStatDate = (strStatDate ?? string.Empty).Replace("'", "''");
                // A row qualifies when the work-thing number is 001, 002 or 003 and the engagement
                // covers the statistics date: it started on or before that date and has no end
                // date or ends on or after it. The left join to tbRegThing gives one row per
                // registration. The ordering keeps each department's rows and each person's rows
                // together, which the loop's change detection depends on.
                da.SelectCommand.CommandText = @"select DepartName,UserName,t1.UserNum,workthingname,NowEngageEDate,NOWENGAGEDATE,TechTitleNum,RegEngineerTypeNum,AvailabilityDate from tbuserinfo t1
 inner join tbdepart t2 on t1.DepartNum=t2.DepartNum
 left join tbWorkThingDic t3 on t1.workthingnum=t3.workthingnum
 left join tbRegThing t4 on t1.UserNum=t4.UserNum
 where  t1.WORKTHINGNUM in ('001','002','003') 
 and (NowEngageDate is not null ) and NowEngageDate<='" + strSqlStatDate +
 @"' and ((NowEngageEDate is null ) or (NowEngageEDate>='" + strSqlStatDate + @"'))
 order by DepartName,username,t1.UserNum";
                // The result goes into a table named tbUserInfo, the name the loop reads back.
                m_UserInfo.DataAdapterFill(da, ds, "tbUserInfo");
                // Data rows start at sheet row 6, below the grand total in row 5.
                int i, rowindex = 6;

                // Every pass inserts a fresh sheet row at rowindex, pushing the template content
                // below it down. The index is stepped back at each department change, so the loop
                // runs once per data row plus once per department.
                for (i = 0; i < ds.Tables["tbUserInfo"].Rows.Count; i++)
                {
                    DataRow dr = ds.Tables["tbUserInfo"].Rows[i];
                    ((m_xlApp.ActiveSheet as Excel.Worksheet).Rows[rowindex, m_objOpt] as Excel.Range).Insert(m_objOpt);
                    // A change is detected only against the previous row. This finds every
                    // department once because the query sorts by DepartName.
                    if (strDepart != dr["DepartName"].ToString())
                    {
                        strDepart = dr["DepartName"].ToString();
                        (m_xlApp.Cells[rowindex, 1] as Excel.Range).Value2 = strDepart;
                        (m_xlApp.Cells[rowindex, 2] as Excel.Range).Value2 = "小计";
                        // Skipped for the first department. Later, the previous department's
                        // counts go to its own header row before the counters reset. Column 3 of a
                        // subtotal row gets the count of people, while person rows use column 3
                        // for the work-thing name and column 4 for the per-person mark.
                        if (rowSubTotal1 > 0)
                        {
                            (m_xlApp.Cells[rowSubTotal1, 3] as Excel.Range).Value2 = Sub1JSJ;
                            (m_xlApp.Cells[rowSubTotal1, 5] as Excel.Range).Value2 = Sub1RenXiao;
                            (m_xlApp.Cells[rowSubTotal1, 6] as Excel.Range).Value2 = Sub1FuGao;
                            (m_xlApp.Cells[rowSubTotal1, 7] as Excel.Range).Value2 = Sub1ZhongGao;
                            (m_xlApp.Cells[rowSubTotal1, 8] as Excel.Range).Value2 = Sub1YuanGao;
                            (m_xlApp.Cells[rowSubTotal1, 9] as Excel.Range).Value2 = Sub1Total;
                            (m_xlApp.Cells[rowSubTotal1, 10] as Excel.Range).Value2 = Sub1ZhongJi;
                            (m_xlApp.Cells[rowSubTotal1, 11] as Excel.Range).Value2 = Sub1ChuJi;
                            (m_xlApp.Cells[rowSubTotal1, 12] as Excel.Range).Value2 = Sub1BeiAn;
                            (m_xlApp.Cells[rowSubTotal1, 13] as Excel.Range).Value2 = Sub1NongCan;
                            (m_xlApp.Cells[rowSubTotal1, 14] as Excel.Range).Value2 = Sub1WeiJing;
                            (m_xlApp.Cells[rowSubTotal1, 15] as Excel.Range).Value2 = Sub1Price;
                            (m_xlApp.Cells[rowSubTotal1, 16] as Excel.Range).Value2 = Sub1ZhuGe;
                            (m_xlApp.Cells[rowSubTotal1, 17] as Excel.Range).Value2 = Sub1ZhuAn;
                            (m_xlApp.Cells[rowSubTotal1, 18] as Excel.Range).Value2 = Sub1LingShi;
                            (m_xlApp.Cells[rowSubTotal1, 19] as Excel.Range).Value2 = Sub1QiTa;
                            (m_xlApp.Cells[rowSubTotal1, 20] as Excel.Range).Value2 = Sub1ZhuCeQiTa;
                        }
                        // The header row just written becomes the target for this department's
                        // counts.
                        rowSubTotal1 = rowindex;//要重新进入行
                        // Folding before the reset makes each department's counts enter the grand
                        // totals exactly once. The last department is folded after the loop.
                        SubTotal1JSJ = SubTotal1JSJ + Sub1JSJ;
                        SubTotal1Total = SubTotal1Total + Sub1Total;
                        SubTotal1RenXiao = SubTotal1RenXiao + Sub1RenXiao;
                        SubTotal1FuGao = SubTotal1FuGao + Sub1FuGao;
                        SubTotal1ZhongGao = SubTotal1ZhongGao + Sub1ZhongGao;
                        SubTotal1YuanGao = SubTotal1YuanGao + Sub1YuanGao;
                        SubTotal1ZhongJi = SubTotal1ZhongJi + Sub1ZhongJi;
                        SubTotal1ChuJi = SubTotal1ChuJi + Sub1ChuJi;
                        SubTotal1BeiAn = SubTotal1BeiAn + Sub1BeiAn;
                        SubTotal1NongCan = SubTotal1NongCan + Sub1NongCan;
                        SubTotal1WeiJing = SubTotal1WeiJing + Sub1WeiJing;
                        SubTotal1LingShi = SubTotal1LingShi + Sub1LingShi;
                        SubTotal1QiTa = SubTotal1QiTa + Sub1QiTa;
                        SubTotal1ZhuGe = SubTotal1ZhuGe + Sub1ZhuGe;
                        SubTotal1ZhuAn = SubTotal1ZhuAn + Sub1ZhuAn;
                        SubTotal1Price = SubTotal1Price + Sub1Price;
                        SubTotal1ZhuCeQiTa = SubTotal1ZhuCeQiTa + Sub1ZhuCeQiTa;

                        // Reset so the new department starts from zero.
                        Sub1JSJ = 0;
                        Sub1Total = 0;
                        Sub1RenXiao = 0;
                        Sub1FuGao = 0;
                        Sub1ZhongGao = 0;
                        Sub1YuanGao = 0;
                        Sub1ZhongJi = 0;
                        Sub1ChuJi = 0;
                        Sub1BeiAn = 0;
                        Sub1NongCan = 0;
                        Sub1WeiJing = 0;
                        Sub1LingShi = 0;
                        Sub1QiTa = 0;
                        Sub1ZhuGe = 0;
                        Sub1ZhuAn = 0;
                        Sub1Price = 0;
                        Sub1ZhuCeQiTa = 0;


                        // This pass wrote only the header and did not handle the data row.
                        // Decrementing i makes the next pass handle the same row as a person, one
                        // sheet row lower. Example: the first department at i=0 gets its header on
                        // row 6, then i=0 again writes the first person on row 7.
                        i--;
                    }
                    else
                    {
                        // A new person gets name and work-thing name in columns 2 and 3 and is
                        // counted in the fields below only once.
                        if (strUserNum != dr["UserNum"].ToString())
                        {
                            strUserNum = dr["UserNum"].ToString();
                            strUser = dr["UserName"].ToString();
                            (m_xlApp.Cells[rowindex, 2] as Excel.Range).Value2 = strUser;
                            (m_xlApp.Cells[rowindex, 3] as Excel.Range).Value2 = dr["workthingname"].ToString();
                            // A person with no end date is counted and marked in column 4. With an
                            // end date on or after the statistics date, the person is counted
                            // either way, but gets the column 4 mark only when the term spans at
                            // least 365 days.
                            if (dr["NowEngageEDate"].ToString().Trim() == "")
                            {
                                Sub1JSJ = Sub1JSJ + 1;
                                (m_xlApp.Cells[rowindex, 4] as Excel.Range).Value2 = "1";
                            }
                            else
                            {
                                // An end date before the statistics date leaves the person out of
                                // this count entirely.
                                if (System.DateTime.Parse(dr["NOWENGAGEEDATE"].ToString()) >= System.DateTime.Parse(strStatDate))
                                {
                                    // Example: a start of 2020-01-01 and an end of 2020-12-31 give
                                    // 365 days, so the person is counted and marked. An end of
                                    // 2020-06-30 gives 181 days, so the person is counted only.
                                    TimeSpan ts = System.DateTime.Parse(dr["NOWENGAGEEDATE"].ToString()) - System.DateTime.Parse(dr["NOWENGAGEDATE"].ToString());
                                    if (ts.Days >= 365)
                                    {
                                        Sub1JSJ = Sub1JSJ + 1;
                                        (m_xlApp.Cells[rowindex, 4] as Excel.Range).Value2 = "1";
                                    }
                                    else
                                    {
                                        Sub1JSJ = Sub1JSJ + 1;
                                    }

                                }

                            }

                            // Before counting the person in column 5, the engagement-date filter
                            // is repeated here in memory, using DateTime.Parse.
                            if (dr["TechTitleNum"].ToString().Trim() != "")
                            {
                                if (dr["NowEngageDate"].ToString().Trim() != "" && System.DateTime.Parse(dr["NowEngageDate"].ToString()) <= System.DateTime.Parse(strStatDate))
                                {
                                    if ((dr["NowEngageEDate"].ToString().Trim() == "" || System.DateTime.Parse(dr["NowEngageEDate"].ToString()) >= System.DateTime.Parse(strStatDate)))
                                    {
                                        Sub1RenXiao = Sub1RenXiao + 1;
                                        // The third character of the title number picks the
                                        // column: 1 or 2 goes to column 6, 3 to column 7, and 4 or
                                        // 5 to column 8. Any other character is counted only in
                                        // column 5. A title number shorter than three characters
                                        // makes Substring throw, which ends the export through the
                                        // catch.
                                        string strSub1TitleNum = dr["TechTitleNum"].ToString().Substring(2, 1);
                                        if (strSub1TitleNum == "1" || strSub1TitleNum == "2")
                                        {
                                            (m_xlApp.Cells[rowindex, 6] as Excel.Range).Value2 = "1";
                                            Sub1FuGao = Sub1FuGao + 1;
                                        }
                                        else if (strSub1TitleNum == "3")
                                        {
                                            (m_xlApp.Cells[rowindex, 7] as Excel.Range).Value2 = "1";
                                            Sub1ZhongGao = Sub1ZhongGao + 1;
                                        }
                                        else if (strSub1TitleNum == "4" || strSub1TitleNum == "5")
                                        {
                                            (m_xlApp.Cells[rowindex, 8] as Excel.Range).Value2 = "1";
                                            Sub1YuanGao = Sub1YuanGao + 1;
                                        }
                                    }
                                }

                            }
                        }
                        else
                        {
                            // A repeated user number comes from the left join to tbRegThing,
                            // one row per registration. Stepping back one row makes the increment
                            // at the end of the loop cancel out. The registration columns are then
                            // added to the same person's row, and the one inserted blank row stays
                            // below it.
                            rowindex = rowindex - 1;
                        }

                        // Runs for every row of a person, not just the first, so each registration
                        // row adds its own mark to the same sheet row. It counts only when a
                        // registration type is present, the engagement covers the statistics date,
                        // and AvailabilityDate is null or not before that date.
                        if (dr["RegEngineerTypeNum"].ToString().Trim() != "" && dr["NowEngageDate"].ToString().Trim() != "" && System.DateTime.Parse(dr["NowEngageDate"].ToString()) <= System.DateTime.Parse(strStatDate) && (dr["NowEngageEDate"] == System.DBNull.Value || (dr["NowEngageEDate"] != System.DBNull.Value && System.DateTime.Parse(dr["NowEngageEDate"].ToString()) >= System.DateTime.Parse(strStatDate))) && (dr["AvailabilityDate"] == System.DBNull.Value || (dr["AvailabilityDate"] != System.DBNull.Value && System.DateTime.Parse(dr["AvailabilityDate"].ToString()) >= System.DateTime.Parse(strStatDate))))
                        {
                            #region 注册师

                            // int.Parse needs a numeric type code. A non-numeric code throws into
                            // the catch.
                            int RegType = int.Parse(dr["RegEngineerTypeNum"].ToString());
                            switch (RegType)
                            {
                                // Each known code puts a 1 in its own column and bumps its
                                // department counter. The column order is not the code order: 221
                                // goes to column 15, 201 to 16, 211 to 17, 231 to 18 and 232 to
                                // 19.
                                case 11:
                                    (m_xlApp.Cells[rowindex, 10] as Excel.Range).Value2 = "1";
                                    Sub1ZhongJi = Sub1ZhongJi + 1;
                                    break;
                                case 12:
                                    (m_xlApp.Cells[rowindex, 11] as Excel.Range).Value2 = "1";
                                    Sub1ChuJi = Sub1ChuJi + 1;
                                    break;
                                case 21:
                                    (m_xlApp.Cells[rowindex, 12] as Excel.Range).Value2 = "1";
                                    Sub1BeiAn = Sub1BeiAn + 1;
                                    break;
                                case 22:
                                    (m_xlApp.Cells[rowindex, 13] as Excel.Range).Value2 = "1";
                                    Sub1NongCan = Sub1NongCan + 1;
                                    break;
                                case 30:
                                    (m_xlApp.Cells[rowindex, 14] as Excel.Range).Value2 = "1";
                                    Sub1WeiJing = Sub1WeiJing + 1;
                                    break;
                                case 201:
                                    (m_xlApp.Cells[rowindex, 16] as Excel.Range).Value2 = "1";
                                    Sub1ZhuGe = Sub1ZhuGe + 1;
                                    break;
                                case 211:
                                    (m_xlApp.Cells[rowindex, 17] as Excel.Range).Value2 = "1";
                                    Sub1ZhuAn = Sub1ZhuAn + 1;
                                    break;
                                case 221:
                                    (m_xlApp.Cells[rowindex, 15] as Excel.Range).Value2 = "1";
                                    Sub1Price = Sub1Price + 1;
                                    break;
                                case 231:
                                    (m_xlApp.Cells[rowindex, 18] as Excel.Range).Value2 = "1";
                                    Sub1LingShi = Sub1LingShi + 1;
                                    break;
                                case 232:
                                    (m_xlApp.Cells[rowindex, 19] as Excel.Range).Value2 = "1";
                                    Sub1QiTa = Sub1QiTa + 1;
                                    break;
                                // Any other code except 600 counts as another registration in
                                // column 20, and code 600 is left out of every count. Unlike the
                                // fixed columns, this cell is incremented from its current value,
                                // because one person can hold several such registrations on the
                                // same sheet row: the first gives 1, the second 2.
                                default://其他
                                    if (dr["RegEngineerTypeNum"].ToString().Trim() != "600")
                                    {
                                        if ((m_xlApp.Cells[rowindex, 20] as Excel.Range).Value == null || (m_xlApp.Cells[rowindex, 20] as Excel.Range).Value.ToString().Trim() == "")
                                        {
                                            (m_xlApp.Cells[rowindex, 20] as Excel.Range).Value2 = "1";
                                        }
                                        else
                                        {
                                            (m_xlApp.Cells[rowindex, 20] as Excel.Range).Value2 = (int.Parse((m_xlApp.Cells[rowindex, 20] as Excel.Range).Value.ToString()) + 1).ToString();
                                        }
                                        Sub1ZhuCeQiTa = Sub1ZhuCeQiTa + 1;
                                    }
                                    break;

                            }
                            // Recomputed as the sum of the eleven registration counters, so it
                            // leaves out the counts in columns 3 and 5 to 8. The result is written
                            // to column 9.
                            Sub1Total = Sub1LingShi + Sub1ZhuGe + Sub1ZhuAn + Sub1Price + Sub1WeiJing + Sub1ZhuCeQiTa + Sub1ZhongJi + Sub1ChuJi + Sub1BeiAn + Sub1NongCan + Sub1QiTa;
                            #endregion
                        }

                        (m_xlApp.Cells[rowindex, 21] as Excel.Range).Value2 = System.DateTime.Parse(dr["NOWENGAGEDATE"].ToString()).ToString("yyyy-MM-dd");
                        // The start date always goes to column 21, since the query only returns
                        // rows that have one. The end date goes to column 22, or a blank when it
                        // is null.
                        if (dr["NOWENGAGEEDATE"] != System.DBNull.Value)
                        {
                            (m_xlApp.Cells[rowindex, 22] as Excel.Range).Value2 = System.DateTime.Parse(dr["NOWENGAGEEDATE"].ToString()).ToString("yyyy-MM-dd");
                        }
                        else
                        {
                            (m_xlApp.Cells[rowindex, 22] as Excel.Range).Value2 = "";
                        }
                    }

                    // Advances once per pass, header passes included. The repeated-user branch has
                    // already undone this step in advance.
                    rowindex = rowindex + 1;
                }
                // The last department never sees a following change, so its counts are written
                // here. With no data rows, rowSubTotal1 stays 0 and nothing is written.
                if (rowSubTotal1 > 0)
                {
                    (m_xlApp.Cells[rowSubTotal1, 3] as Excel.Range).Value2 = Sub1JSJ;
                    (m_xlApp.Cells[rowSubTotal1, 5] as Excel.Range).Value2 = Sub1RenXiao;
                    (m_xlApp.Cells[rowSubTotal1, 6] as Excel.Range).Value2 = Sub1FuGao;
                    (m_xlApp.Cells[rowSubTotal1, 7] as Excel.Range).Value2 = Sub1ZhongGao;
                    (m_xlApp.Cells[rowSubTotal1, 8] as Excel.Range).Value2 = Sub1YuanGao;
                    (m_xlApp.Cells[rowSubTotal1, 9] as Excel.Range).Value2 = Sub1Total;
                    (m_xlApp.Cells[rowSubTotal1, 10] as Excel.Range).Value2 = Sub1ZhongJi;
                    (m_xlApp.Cells[rowSubTotal1, 11] as Excel.Range).Value2 = Sub1ChuJi;
                    (m_xlApp.Cells[rowSubTotal1, 12] as Excel.Range).Value2 = Sub1BeiAn;
                    (m_xlApp.Cells[rowSubTotal1, 13] as Excel.Range).Value2 = Sub1NongCan;
                    (m_xlApp.Cells[rowSubTotal1, 14] as Excel.Range).Value2 = Sub1WeiJing;
                    (m_xlApp.Cells[rowSubTotal1, 15] as Excel.Range).Value2 = Sub1Price;
                    (m_xlApp.Cells[rowSubTotal1, 16] as Excel.Range).Value2 = Sub1ZhuGe;
                    (m_xlApp.Cells[rowSubTotal1, 17] as Excel.Range).Value2 = Sub1ZhuAn;
                    (m_xlApp.Cells[rowSubTotal1, 18] as Excel.Range).Value2 = Sub1LingShi;
                    (m_xlApp.Cells[rowSubTotal1, 19] as Excel.Range).Value2 = Sub1QiTa;
                    (m_xlApp.Cells[rowSubTotal1, 20] as Excel.Range).Value2 = Sub1ZhuCeQiTa;
                }
                // Folding in the last department completes the grand totals written to row 5.
                SubTotal1JSJ = SubTotal1JSJ + Sub1JSJ;
                SubTotal1Total = SubTotal1Total + Sub1Total;
                SubTotal1RenXiao = SubTotal1RenXiao + Sub1RenXiao;
                SubTotal1FuGao = SubTotal1FuGao + Sub1FuGao;
                SubTotal1ZhongGao = SubTotal1ZhongGao + Sub1ZhongGao;
                SubTotal1YuanGao = SubTotal1YuanGao + Sub1YuanGao;
                SubTotal1ZhongJi = SubTotal1ZhongJi + Sub1ZhongJi;
                SubTotal1ChuJi = SubTotal1ChuJi + Sub1ChuJi;
                SubTotal1BeiAn = SubTotal1BeiAn + Sub1BeiAn;
                SubTotal1NongCan = SubTotal1NongCan + Sub1NongCan;
                SubTotal1WeiJing = SubTotal1WeiJing + Sub1WeiJing;
                SubTotal1LingShi = SubTotal1LingShi + Sub1LingShi;
                SubTotal1QiTa = SubTotal1QiTa + Sub1QiTa;
                SubTotal1ZhuGe = SubTotal1ZhuGe + Sub1ZhuGe;
                SubTotal1ZhuAn = SubTotal1ZhuAn + Sub1ZhuAn;
                SubTotal1Price = SubTotal1Price + Sub1Price;
                SubTotal1ZhuCeQiTa = SubTotal1ZhuCeQiTa + Sub1ZhuCeQiTa;

                (m_xlApp.Cells[5, 3] as Excel.Range).Value2 = SubTotal1JSJ;
                (m_xlApp.Cells[5, 5] as Excel.Range).Value2 = SubTotal1RenXiao;
                (m_xlApp.Cells[5, 6] as Excel.Range).Value2 = SubTotal1FuGao;
                (m_xlApp.Cells[5, 7] as Excel.Range).Value2 = SubTotal1ZhongGao;
                (m_xlApp.Cells[5, 8] as Excel.Range).Value2 = SubTotal1YuanGao;
                (m_xlApp.Cells[5, 9] as Excel.Range).Value2 = SubTotal1Total;
                (m_xlApp.Cells[5, 10] as Excel.Range).Value2 = SubTotal1ZhongJi;
                (m_xlApp.Cells[5, 11] as Excel.Range).Value2 = SubTotal1ChuJi;
                (m_xlApp.Cells[5, 12] as Excel.Range).Value2 = SubTotal1BeiAn;
                (m_xlApp.Cells[5, 13] as Excel.Range).Value2 = SubTotal1NongCan;
                (m_xlApp.Cells[5, 14] as Excel.Range).Value2 = SubTotal1WeiJing;
                (m_xlApp.Cells[5, 15] as Excel.Range).Value2 = SubTotal1Price;
                (m_xlApp.Cells[5, 16] as Excel.Range).Value2 = SubTotal1ZhuGe;
                (m_xlApp.Cells[5, 17] as Excel.Range).Value2 = SubTotal1ZhuAn;
                (m_xlApp.Cells[5, 18] as Excel.Range).Value2 = SubTotal1LingShi;
                (m_xlApp.Cells[5, 19] as Excel.Range).Value2 = SubTotal1QiTa;
                (m_xlApp.Cells[5, 20] as Excel.Range).Value2 = SubTotal1ZhuCeQiTa;

                (m_xlApp.ActiveWorkbook as Excel._Workbook).SaveAs(FileName, System.Reflection.Missing.Value, null, null, false, false, Excel.XlSaveAsAccessMode.xlNoChange, null, null, null, null);
                // Returning from inside the try still runs the finally block, so Excel is shut
                // down after the save.
                return true;
            }
            catch (System.Exception ex)
            {
                // The exception message is passed back. If a workbook is open, it is marked saved
                // so that Quit below closes without a prompt.
                strErrMsg = ex.Message;
                if (m_xlApp != null && m_xlApp.ActiveWorkbook != null)
                {
                    (m_xlApp.ActiveWorkbook as Excel._Workbook).Saved = true;
                }
                return false;
            }
            finally
            {
                // The command is disposed first. Then Excel is quit and its COM reference
                // released, and collection and finalizers run before the process is killed.
                if (cmd != null)
                {
                    cmd.Dispose();
                    cmd = null;
                }
                ds = null;
                da = null;
                if (m_xlApp != null)
                {
                    m_xlApp.Quit();
                    // Releasing the runtime callable wrapper drops this client's reference to the
                    // Excel application object.
                    if (System.Runtime.InteropServices.Marshal.IsComObject(m_xlApp)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_xlApp);
                    m_xlApp = null;
                }
                // Collecting and waiting for finalizers lets COM wrappers still held for the
                // cells, sheets and workbooks touched above release their Excel references before
                // the kill.
                GC.Collect();
                System.GC.WaitForPendingFinalizers();
                // This runs even after a successful export and only targets the process that
                // hosted this hidden instance.
                KillProcess("EXCEL", xlPid);
            }
        }
        #endregion

    }
}
