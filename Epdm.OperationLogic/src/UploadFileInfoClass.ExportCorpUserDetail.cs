/*
 * Builds an Excel headcount report of staff engaged on a given statistics date, starting from a
 * template workbook. A hidden Excel instance opens the template, and one query returns staff rows
 * joined to their department, work type and registrations. The rows are written out in query order
 * while per-department and overall counters grow. A subtotal row is inserted ahead of each
 * department's people and is filled in when the next department starts or the loop ends; the
 * overall totals go into row 5. The workbook is saved under the output name, and the finally block
 * quits Excel, releases it and kills its process on success and failure alike.
 */
using System;
using System.Runtime.InteropServices;
using System.Data;
namespace Epdm.OperationLogic
{
    using Excel = Microsoft.Office.Interop.Excel;
    /// <summary>
    /// 登录人员操作的功能类
    /// </summary>
    public partial class UploadFileInfoClass
    {
        #region 导出设计单位人员详细表
        /// <summary>
        /// 导出设计单位人员详细表
        /// </summary>
        public bool ExportCorpUserDetail(string TemplateFileName, string FileName, string strStatDate, out string strErrMsg)
        {
            strErrMsg = string.Empty;

            Excel.Application xlApp = null;
            // Process id of the Excel instance started here, taken right after creation so the
            // finally block can name that process; it stays 0 if creation throws first.
            int iExcelPid = 0;

            // Passed for every optional COM parameter so Excel uses its defaults.
            object missing = System.Reflection.Missing.Value;

            BelralinCommand objCommand = null;
            BelralinDataAdapter sda = null;
            DataSet ds = null;

            try
            {
                xlApp = new Excel.ApplicationClass();
                // Resolved from the new instance's window handle by GetProcessId.
                iExcelPid = GetProcessId(xlApp.Hwnd);
                xlApp.Visible = false;


                // The template supplies the fixed layout; the code only writes the header in row 2
                // and the totals in row 5, and inserts data from row 6 down. The first worksheet
                // is activated next so that xlApp.Cells and ActiveSheet both refer to it.
                xlApp.Workbooks.Open(TemplateFileName, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing);

                (xlApp.Worksheets[1] as Excel.Worksheet).Activate();

                // Keys of the previous data row; change detection works because the query sorts by
                // DepartName, then username, then UserNum, so equal keys are adjacent.
                string strDepartName = "";
                string strUserName = "";
                string strUserNum = "";

                // Row number of the current department's subtotal row; 0 means no department has
                // started yet.
                int iCorpUserCount1 = 0;
                // Per-department counters, reset at each department change. Columns:
                // iCorpUserCount to 3, iUserCount15 to 5, iUserCount1/2/3 to 6/7/8, iUserCount16
                // to 9, iUserCount4 to 8 to 10 to 14, iUserCount11 to 15, iUserCount9 to 16,
                // iUserCount10 to 17, iUserCount12/13/14 to 18/19/20.
                int iUserCount1 = 0;
                int iUserCount2 = 0;
                int iUserCount3 = 0;
                int iUserCount4 = 0;
                int iUserCount5 = 0;
                int iUserCount6 = 0;
                int iUserCount7 = 0;
                int iUserCount8 = 0;
                int iUserCount11 = 0;
                int iUserCount9 = 0;
                int iUserCount10 = 0;
                int iUserCount12 = 0;
                int iUserCount13 = 0;
                int iUserCount14 = 0;
                int iUserCount15 = 0;
                int iUserCount16 = 0;
                int iCorpUserCount = 0;
                

                // Grand totals, each fed from one department counter; for example iCorpUserCount2
                // collects iUserCount1 for column 6 and iCorpUserCount18 collects iCorpUserCount
                // for column 3.
                int iCorpUserCount2 = 0;
                int iCorpUserCount3 = 0;
                int iCorpUserCount4 = 0;
                int iCorpUserCount5 = 0;
                int iCorpUserCount6 = 0;
                int iCorpUserCount7 = 0;
                int iCorpUserCount8 = 0;
                int iCorpUserCount9 = 0;
                int iCorpUserCount10 = 0;
                int iCorpUserCount11 = 0;
                int iCorpUserCount12 = 0;
                int iCorpUserCount13 = 0;
                int iCorpUserCount14 = 0;
                int iCorpUserCount15 = 0;
                int iCorpUserCount16 = 0;
                int iCorpUserCount17 = 0;
                int iCorpUserCount18 = 0;

                // The header carries today's date, not strStatDate.
                xlApp.Cells[2, 1] = "制表日期:"+DateTime.Today.ToString("yyyy-MM-dd");
                xlApp.Cells[5, 2] = "总计";

                // The workbook is marked saved so the Quit in the finally block closes it without
                // a save prompt; the finally block still runs after this return.
                if (!m_UserInfo.InitConnection(out strErrMsg)) { xlApp.ActiveWorkbook.Saved = true; return false; }

                objCommand = m_UserInfo.CreateCommand(); ;

                ds = new DataSet();
                sda = m_UserInfo.CreateDataAdapter(objCommand);

                // Doubling single quotes keeps the date inside the SQL string literal; null
                // becomes an empty string.
                string strSqlStatDate = (strStatDate ?? "").Replace("'", "''");

                // Selects staff with work type 001, 002 or 003 whose engagement began on or before
                // the statistics date and has no end or ends on or after it. The left join to
                // tbRegThing yields one row per registration, so a person with two registrations
                // comes back as two adjacent rows and a person with none as one row with null
                // registration fields.
                sda.SelectCommand.CommandText = "select DepartName,UserName,t1.UserNum,workthingname,NowEngageEDate,NOWENGAGEDATE,TechTitleNum,RegEngineerTypeNum,AvailabilityDate "
                                        + "from tbuserinfo t1 " 
                                        + " inner join tbdepart t2 on t1.DepartNum=t2.DepartNum "
                                        + " left join tbWorkThingDic t3 on t1.workthingnum=t3.workthingnum "
                                        + " left join tbRegThing t4 on t1.UserNum=t4.UserNum "
                                        + " where  t1.WORKTHINGNUM in ('001','002','003') "
                                        + " and (NowEngageDate is not null ) and NowEngageDate<='" + strSqlStatDate + "'"
                                        + " and ((NowEngageEDate is null ) or (NowEngageEDate>='" + strSqlStatDate + "')) "
                                        + " order by DepartName,username,t1.UserNum";

                m_UserInfo.DataAdapterFill(sda, ds, "tbUserInfo");

                // First row below the template header and the row-5 totals.
                int iRow = 6;

                // A department change decrements i, so the first record of each department passes
                // through the loop twice: once to emit the subtotal row and once as a person.
                for (int i = 0; i < ds.Tables["tbUserInfo"].Rows.Count; i++)
                {
                    // Each pass inserts a fresh row at iRow, pushing everything below it down, so
                    // template content under the data area stays beneath the inserted rows.
                    DataRow row = ds.Tables["tbUserInfo"].Rows[i];

                    //插入一行
                    ((xlApp.ActiveSheet as Excel.Worksheet).Rows[iRow, missing] as Excel.Range).Insert(missing);


                    // The first record always takes this branch because strDepartName starts
                    // empty, unless its DepartName is itself empty.
                    if (strDepartName != row["DepartName"].ToString())
                    {
                        strDepartName = row["DepartName"].ToString();
                        xlApp.Cells[iRow, 1] = strDepartName;
                        xlApp.Cells[iRow, 2] = "小计";
                        // Writes the previous department's counters into its own subtotal row.
                        // Example: department A has its subtotal at row 6 and people at rows 7 and
                        // 8; B's first record inserts row 9 as B's subtotal, and A's totals are
                        // written to row 6.
                        if (iCorpUserCount1 > 0)
                        {
                            xlApp.Cells[iCorpUserCount1, 3] = iCorpUserCount;
                            xlApp.Cells[iCorpUserCount1, 5] = iUserCount15;
                            xlApp.Cells[iCorpUserCount1, 6] = iUserCount1;
                            xlApp.Cells[iCorpUserCount1, 7] = iUserCount2;
                            xlApp.Cells[iCorpUserCount1, 8] = iUserCount3;
                            xlApp.Cells[iCorpUserCount1, 9] = iUserCount16;
                            xlApp.Cells[iCorpUserCount1, 10] = iUserCount4;
                            xlApp.Cells[iCorpUserCount1, 11] = iUserCount5;
                            xlApp.Cells[iCorpUserCount1, 12] = iUserCount6;
                            xlApp.Cells[iCorpUserCount1, 13] = iUserCount7;
                            xlApp.Cells[iCorpUserCount1, 14] = iUserCount8;
                            xlApp.Cells[iCorpUserCount1, 15] = iUserCount11;
                            xlApp.Cells[iCorpUserCount1, 16] = iUserCount9;
                            xlApp.Cells[iCorpUserCount1, 17] = iUserCount10;
                            xlApp.Cells[iCorpUserCount1, 18] = iUserCount12;
                            xlApp.Cells[iCorpUserCount1, 19] = iUserCount13;
                            xlApp.Cells[iCorpUserCount1, 20] = iUserCount14;
                        }
                        // The grand totals absorb the previous department's counters before the
                        // reset below; swapping these steps would lose them.
                        iCorpUserCount1 = iRow;
                        iCorpUserCount2 += iUserCount1;
                        iCorpUserCount3 += iUserCount2;
                        iCorpUserCount4 += iUserCount3;
                        iCorpUserCount5 += iUserCount4;
                        iCorpUserCount6 += iUserCount5;
                        iCorpUserCount7 += iUserCount6;
                        iCorpUserCount8 += iUserCount7;
                        iCorpUserCount9 += iUserCount8;
                        iCorpUserCount10 += iUserCount11;
                        iCorpUserCount11 += iUserCount9;
                        iCorpUserCount12 += iUserCount10;
                        iCorpUserCount13 += iUserCount12;
                        iCorpUserCount14 += iUserCount13;
                        iCorpUserCount15 += iUserCount14;
                        iCorpUserCount16 += iUserCount15;
                        iCorpUserCount17 += iUserCount16;
                        iCorpUserCount18 += iCorpUserCount;

                        iUserCount1 = 0;
                        iUserCount2 = 0;
                        iUserCount3 = 0;
                        iUserCount4 = 0;
                        iUserCount5 = 0;
                        iUserCount6 = 0;
                        iUserCount7 = 0;
                        iUserCount8 = 0;
                        iUserCount11 = 0;
                        iUserCount9 = 0;
                        iUserCount10 = 0;
                        iUserCount12 = 0;
                        iUserCount13 = 0;
                        iUserCount14 = 0;
                        iUserCount15 = 0;
                        iUserCount16 = 0;
                        iCorpUserCount = 0;

                        // Brings the same data row back on the next pass so it is written as a
                        // person in the row after the subtotal; the iRow++ at the loop end still
                        // runs.
                        i--;
                    }
                    else
                    {

                        // Person columns are written only on the first row of each UserNum; later
                        // rows for the same person only add registration marks.
                        if (strUserNum != row["UserNum"].ToString())
                        {

                            strUserNum = row["UserNum"].ToString();
                            strUserName = row["UserName"].ToString();

                            xlApp.Cells[iRow, 2] = strUserName;
                            xlApp.Cells[iRow, 3] = row["workthingname"].ToString();

                            // Each person reaching these branches is counted in column 3's
                            // counter. Column 4 gets "1" when there is no end date or the
                            // engagement spans at least 365 days; a 200-day engagement is counted
                            // but leaves column 4 empty.
                            if (row["NowEngageEDate"].ToString().Trim() == "")
                            {
                                iCorpUserCount++;
                                xlApp.Cells[iRow, 4] = "1";
                            }
                            else
                            {
                                // An end date before the statistics date adds nothing.
                                // DateTime.Parse throws on unparsable text or a null strStatDate,
                                // and the catch turns that into a false return.
                                if (DateTime.Parse(row["NOWENGAGEEDATE"].ToString()) >= DateTime.Parse(strStatDate))
                                {
                                    TimeSpan tsTime = DateTime.Parse(row["NOWENGAGEEDATE"].ToString()) - DateTime.Parse(row["NOWENGAGEDATE"].ToString());
                                    if (tsTime.Days >= 365)
                                    {
                                        iCorpUserCount++;
                                        xlApp.Cells[iRow, 4] = "1";
                                    }
                                    else
                                    {
                                        iCorpUserCount++;
                                    }
                                }
                            }

                            // Counts each person with a technical title who is engaged on the
                            // statistics date in column 5, whatever the grade.
                            if (row["TechTitleNum"].ToString().Trim() != ""
                                && row["NowEngageDate"].ToString().Trim() != ""
                                && DateTime.Parse(row["NowEngageDate"].ToString()) <= DateTime.Parse(strStatDate)
                                && (row["NowEngageEDate"].ToString().Trim() == "" || DateTime.Parse(row["NowEngageEDate"].ToString()) >= DateTime.Parse(strStatDate)))
                            {
                                iUserCount15++;
                                // The third character picks the grade column: 1 or 2 gives column
                                // 6, 3 gives column 7, 4 or 5 gives column 8, and any other value
                                // only counts in column 5. A code shorter than three characters
                                // makes Substring throw, and the export fails through the catch.
                                string strKeyCode = row["TechTitleNum"].ToString().Substring(2, 1);
                                if (strKeyCode == "1" || strKeyCode == "2")
                                {
                                    xlApp.Cells[iRow, 6] = "1";
                                    iUserCount1++;
                                }
                                else if (strKeyCode == "3")
                                {
                                    xlApp.Cells[iRow, 7] = "1";
                                    iUserCount2++;
                                }
                                else if (strKeyCode == "4" || strKeyCode == "5")
                                {
                                    xlApp.Cells[iRow, 8] = "1";
                                    iUserCount3++;
                                }
                            }
                        }
                        else
                        {
                            // For a repeated person, the registration and date cells below land on
                            // the row already written for them, and the iRow++ at the loop end
                            // restores iRow.
                            iRow--;
                        }


                        // Checked for every row, including repeated rows of one person, so each
                        // registration row counts once. A registration counts only when its
                        // availability date is null or not before the statistics date.
                        if (row["RegEngineerTypeNum"].ToString().Trim() != ""
                            && row["NowEngageDate"].ToString().Trim() != ""
                            && DateTime.Parse(row["NowEngageDate"].ToString()) <= DateTime.Parse(strStatDate)
                            && (row["NowEngageEDate"] == DBNull.Value || (row["NowEngageEDate"] != DBNull.Value && DateTime.Parse(row["NowEngageEDate"].ToString()) >= DateTime.Parse(strStatDate)))
                            && (row["AvailabilityDate"] == DBNull.Value || (row["AvailabilityDate"] != DBNull.Value && DateTime.Parse(row["AvailabilityDate"].ToString()) >= DateTime.Parse(strStatDate))))
                        {
                            // A non-numeric code makes int.Parse throw, and the export fails
                            // through the catch.
                            switch (int.Parse(row["RegEngineerTypeNum"].ToString()))
                            {
                                case 11:
                                    xlApp.Cells[iRow, 10] = "1";
                                    iUserCount4++;
                                    break;
                                case 12:
                                    xlApp.Cells[iRow, 11] = "1";
                                    iUserCount5++;
                                    break;
                                case 21:
                                    xlApp.Cells[iRow, 12] = "1";
                                    iUserCount6++;
                                    break;
                                case 22:
                                    xlApp.Cells[iRow, 13] = "1";
                                    iUserCount7++;
                                    break;
                                case 30:
                                    xlApp.Cells[iRow, 14] = "1";
                                    iUserCount8++;
                                    break;
                                case 201:
                                    xlApp.Cells[iRow, 16] = "1";
                                    iUserCount9++;
                                    break;
                                case 211:
                                    xlApp.Cells[iRow, 17] = "1";
                                    iUserCount10++;
                                    break;
                                case 221:
                                    xlApp.Cells[iRow, 15] = "1";
                                    iUserCount11++;
                                    break;
                                case 231:
                                    xlApp.Cells[iRow, 18] = "1";
                                    iUserCount12++;
                                    break;
                                case 232:
                                    xlApp.Cells[iRow, 19] = "1";
                                    iUserCount13++;
                                    break;
                                default:
                                    // Code 600 is skipped. Other unlisted codes are tallied in
                                    // column 20 as a running number per person, so two such
                                    // registrations leave "2" in that cell.
                                    if (row["RegEngineerTypeNum"].ToString().Trim() != "600")
                                    {
                                        if ((xlApp.Cells[iRow, 20] as Excel.Range).Value == null || (xlApp.Cells[iRow, 20] as Excel.Range).Value.ToString().Trim() == "")
                                            xlApp.Cells[iRow, 20] = "1";
                                        else
                                            xlApp.Cells[iRow, 20] = (int.Parse((xlApp.Cells[iRow, 20] as Excel.Range).Value.ToString()) + 1).ToString();
                                        iUserCount14++;
                                    }
                                    break;
                            }


                            // Column 9's counter is rebuilt as the sum of all registration
                            // counters each time a registration qualifies, so it matches their
                            // total; a department with no qualifying registrations keeps 0.
                            iUserCount16 = iUserCount4 + iUserCount5 + iUserCount6 + iUserCount7
                                + iUserCount8 + iUserCount11 + iUserCount9 + iUserCount10
                                + iUserCount12 + iUserCount13+iUserCount14;

                        }

                        // Start and end dates go in columns 21 and 22 and are rewritten on each
                        // row of the same person. The query's filter keeps NOWENGAGEDATE non-null.
                        xlApp.Cells[iRow, 21] = DateTime.Parse(row["NOWENGAGEDATE"].ToString()).ToString("yyyy-MM-dd");

                        if (row["NOWENGAGEEDATE"] != DBNull.Value)
                            xlApp.Cells[iRow, 22] = DateTime.Parse(row["NOWENGAGEEDATE"].ToString()).ToString("yyyy-MM-dd");
                        else
                            xlApp.Cells[iRow, 22] = "";
                    }

                    // Advances to the next insertion row after a subtotal, a new person, or a
                    // repeated row whose decrement this undoes.
                    iRow++;

                }

                // The last department has no following department to trigger its subtotal, so it
                // is flushed here; 0 means the query returned no rows.
                if (iCorpUserCount1 > 0)
                {
                    xlApp.Cells[iCorpUserCount1, 3] = iCorpUserCount;
                    xlApp.Cells[iCorpUserCount1, 5] = iUserCount15;
                    xlApp.Cells[iCorpUserCount1, 6] = iUserCount1;
                    xlApp.Cells[iCorpUserCount1, 7] = iUserCount2;
                    xlApp.Cells[iCorpUserCount1, 8] = iUserCount3;
                    xlApp.Cells[iCorpUserCount1, 9] = iUserCount16;
                    xlApp.Cells[iCorpUserCount1, 10] = iUserCount4;
                    xlApp.Cells[iCorpUserCount1, 11] = iUserCount5;
                    xlApp.Cells[iCorpUserCount1, 12] = iUserCount6;
                    xlApp.Cells[iCorpUserCount1, 13] = iUserCount7;
                    xlApp.Cells[iCorpUserCount1, 14] = iUserCount8;
                    xlApp.Cells[iCorpUserCount1, 15] = iUserCount11;
                    xlApp.Cells[iCorpUserCount1, 16] = iUserCount9;
                    xlApp.Cells[iCorpUserCount1, 17] = iUserCount10;
                    xlApp.Cells[iCorpUserCount1, 18] = iUserCount12;
                    xlApp.Cells[iCorpUserCount1, 19] = iUserCount13;
                    xlApp.Cells[iCorpUserCount1, 20] = iUserCount14;
                }

                // Adds the last department to the grand totals; with no rows every total stays 0,
                // and row 5 shows zeros.
                iCorpUserCount2 += iUserCount1;
                iCorpUserCount3 += iUserCount2;
                iCorpUserCount4 += iUserCount3;
                iCorpUserCount5 += iUserCount4;
                iCorpUserCount6 += iUserCount5;
                iCorpUserCount7 += iUserCount6;
                iCorpUserCount8 += iUserCount7;
                iCorpUserCount9 += iUserCount8;
                iCorpUserCount10 += iUserCount11;
                iCorpUserCount11 += iUserCount9;
                iCorpUserCount12 += iUserCount10;
                iCorpUserCount13 += iUserCount12;
                iCorpUserCount14 += iUserCount13;
                iCorpUserCount15 += iUserCount14;
                iCorpUserCount16 += iUserCount15;
                iCorpUserCount17 += iUserCount16;
                iCorpUserCount18 += iCorpUserCount;

                // Row 5 is the template's "总计" row written near the start.
                xlApp.Cells[5, 3] = iCorpUserCount18;
                xlApp.Cells[5, 5] = iCorpUserCount16;
                xlApp.Cells[5, 6] = iCorpUserCount2;
                xlApp.Cells[5, 7] = iCorpUserCount3;
                xlApp.Cells[5, 8] = iCorpUserCount4;
                xlApp.Cells[5, 9] = iCorpUserCount17;
                xlApp.Cells[5, 10] = iCorpUserCount5;
                xlApp.Cells[5, 11] = iCorpUserCount6;
                xlApp.Cells[5, 12] = iCorpUserCount7;
                xlApp.Cells[5, 13] = iCorpUserCount8;
                xlApp.Cells[5, 14] = iCorpUserCount9;
                xlApp.Cells[5, 15] = iCorpUserCount10;
                xlApp.Cells[5, 16] = iCorpUserCount11;
                xlApp.Cells[5, 17] = iCorpUserCount12;
                xlApp.Cells[5, 18] = iCorpUserCount13;
                xlApp.Cells[5, 19] = iCorpUserCount14;
                xlApp.Cells[5, 20] = iCorpUserCount15;

                (xlApp.ActiveWorkbook as Excel.Workbook).SaveAs(FileName, System.Reflection.Missing.Value, null, null, false, false, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, null, null, null, null);
                // Reached only after SaveAs has written the workbook under FileName; a save
                // failure goes to the catch instead.
                return true;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                // Marking the workbook saved discards it unsaved, so the Quit in the finally block
                // does not raise a save prompt in the hidden instance.
                if (xlApp != null && xlApp.ActiveWorkbook != null)
                    xlApp.ActiveWorkbook.Saved = true;
                return false;
            }
            finally
            {
                // The command is disposed here; the DataSet and adapter references are only
                // dropped.
                if (objCommand != null)
                {
                    objCommand.Dispose();
                    objCommand = null;
                }

                ds = null;
                sda = null;
                if (xlApp != null)
                {
                    // Quit closes the instance, and ReleaseComObject drops this code's reference
                    // to the Application object.
                    xlApp.Quit();
                    if (Marshal.IsComObject(xlApp)) Marshal.ReleaseComObject(xlApp);
                    xlApp = null;
                }

                // Forces collection and finalization so COM wrappers created along the way, such
                // as Range objects from Cells, release their references before the process is
                // killed.
                GC.Collect();
                GC.WaitForPendingFinalizers();

                // Passes the process id captured at start, so the Excel process started by this
                // export is the one named; it is still 0 if creation failed.
                KillProcess("EXCEL", iExcelPid);
            }
        }
        #endregion
    }
}
