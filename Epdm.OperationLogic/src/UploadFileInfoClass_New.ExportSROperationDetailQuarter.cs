/*
 * Fills an Excel template with five sections of completed operation records and saves the result
 * under a new file name. Each section has a subtotal row, and the five subtotals add up to a grand
 * total. The method starts a hidden Excel instance, opens the template and writes the period
 * caption. Then, for each section in turn, it builds a query for the quarter or the year to date,
 * fills its own DataSet table and inserts one worksheet row per record below that section's
 * subtotal row. A shared row cursor, ordinal counter and running subtotal carry through the
 * sections in a fixed order. A failure returns false with the exception message, and the finally
 * block quits Excel and ends its process on every exit path.
 */
using System;
using System.Data;
using Excel;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Epdm.OperationLogic
{
    public partial class UploadFileInfoClass_New
    {
        #region 调度比较数据
        /// <summary>
        /// 导出勘察设计经营情况统计表
        /// </summary>
        /// <param name="TemplateFileName">模板文件名</param>
        /// <param name="FileName">导出文件</param>
        /// <param name="strStatDate">统计时间</param>
        /// <param name="iQType">统计类型（1按季度、2按年度）</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>是否导出成功</returns>
        public bool ExportSROperationDetail_Quarter(string TemplateFileName, string FileName, string strStatDate, int iQType, out string strErrMsg)
        {
            // The error text starts empty, so a successful run returns with nothing in it; the
            // connection step and the catch block can overwrite it.
            strErrMsg = string.Empty;
            // Declared outside the try, so the catch and finally blocks can still reach the Excel
            // instance after a failure anywhere in the body.
            Excel.Application ExcelOp = null;
            // Process id of the Excel instance started here. It stays 0 if startup fails, and the
            // finally block hands it to KillProcess so that only this instance is targeted.
            int iExcelPid = 0;
            // Passed for every optional parameter of Workbooks.Open so that Excel applies its own
            // defaults.
            object findMissing = System.Reflection.Missing.Value;

            // The command, adapter and DataSet are shared by all five sections. The command text
            // is replaced before each fill, and each fill goes into a table name of its own.
            BelralinCommand belralinCmd = null;
            BelralinDataAdapter belralinDa = null;
            DataSet ds = null;
            // Holds the query of the current section; each section assigns it anew, and the SQLite
            // variant overwrites the first assignment.
            String strSql = string.Empty;
   
            try
            {
                // The pid is read right after startup, before anything else can fail, so the
                // cleanup step knows which process belongs to this call.
                ExcelOp = new Excel.ApplicationClass();
                iExcelPid = GetProcessId(ExcelOp.Hwnd);
                // The instance runs hidden for the whole export; nothing is shown to the user.
                ExcelOp.Visible = false;
                // The template's first worksheet is activated. All later Rows access goes through
                // ActiveSheet and all Cells access through the application's active sheet, so this
                // activation must happen before any writing.
                ExcelOp.Workbooks.Open(TemplateFileName, findMissing, findMissing, findMissing, findMissing, findMissing, findMissing, findMissing,
                    findMissing, findMissing, findMissing, findMissing, findMissing);
                ((Excel._Worksheet)ExcelOp.Worksheets[1]).Activate();

                // The ordinal in column 1 and the section subtotal are reset after each section,
                // so numbering starts again at 1 in every section. The grand total only
                // accumulates.
                int iOrdinal = 0;
                //工程勘察完成合同额合计，工程设计完成合同额合计，工程技术管理服务完成合同额合计，工程承包完成合同额合计，境外工程完成合同额合计
                double dtotalCharge = 0;
                // Sum of the five section subtotals, written to column 6 of row 5 at the end.
                double dalltotalCharge = 0;
                // Amounts are kept as strings so that a blank database value can be written as "0"
                // and then parsed with double.Parse. A value that is neither blank nor a number
                // makes double.Parse throw, which ends the export through the catch block.
                string strbargainAmount = "", strspecAmount = "";
                //统计时间
                int iYear = System.DateTime.Parse(strStatDate).Year;
                // The statistic date is parsed once per component. An unparsable date throws
                // inside the try, so the method returns false with the parse message and Excel is
                // still shut down.
                int iMonth = System.DateTime.Parse(strStatDate).Month;
                int iDay = System.DateTime.Parse(strStatDate).Day;

                //取得合计行的行号
                int iRow = 6;
                // Worksheet row numbers of the five subtotal rows, filled in order 0 to 4. Each
                // section writes its subtotal back to its own entry once its rows are known, and
                // the final loop bolds these labels.
                int[] iRowCount = new int[5];

                // Writes the period caption to row 2, column 1. Quarterly mode names the three
                // months that end at the statistic month, so a date in September gives months 7 to
                // 9. Yearly mode always runs from month 1 to the statistic month.
                if (iQType == 1) //按季度填报
                    (ExcelOp.Cells as Excel.Range)[2,(object)1] = iYear.ToString() + "年" + (iMonth - 2).ToString() + "月－" + iMonth.ToString() + "月" ;
                else
                    (ExcelOp.Cells as Excel.Range)[2, (object)1] = iYear.ToString() + "年1月－" + iMonth + "月";

                ((Excel.Range)ExcelOp.Cells[5, 3]).Value2 = "总计";
                ((Excel.Range)ExcelOp.Cells[iRow, 3]).Value2 = "工程勘察完成合同额合计";

                // The first subtotal label goes into template row 6, directly under the total row
                // 5, and the data rows of this section start at row 7.
                iRowCount[0] = iRow;
                // One extra row is inserted at row 7 before the data loop. Every later insert
                // happens at or above it, so this blank row is pushed down ahead of all rows
                // written afterwards.
                ++iRow;
                ((Excel.Range)(((Excel._Worksheet)ExcelOp.ActiveSheet).Rows[iRow,System.Reflection.Missing.Value])).Insert(System.Reflection.Missing.Value);
                // 勘察工程项目
                // 连接数据库
                if (!m_UserInfo.InitConnection(out strErrMsg))
                {
                    ((Excel._Workbook)ExcelOp.ActiveWorkbook).Saved = true;
                    // The workbook is marked as saved so that Quit in the finally block does not
                    // stop at a save prompt. Returning here still runs that cleanup.
                    return false;
                }
                // The command and adapter come from the connection opened just above, so they can
                // only be created after InitConnection succeeds.
                belralinCmd = m_UserInfo.CreateCommand();
                ds = new DataSet();
                belralinDa = m_UserInfo.CreateDataAdapter(belralinCmd);
                // Quarterly mode matches completion dates in the statistic month or either of the
                // two months before it, within the same year. Yearly mode matches every month up
                // to and including the statistic month of that year.
                if (iQType == 1) //按季度填报
                {
                    // First section: records with a completion date, with ARMYINNEROP not equal to
                    // 1 (null counts as not 1) and with phase code 200, 210, 220, 230 or 240. Rows
                    // are ordered by contract code, operation name and phase name, so records of
                    // one contract sit together.
                    strSql = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM"
                        + " Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='200' or t2.DWORKPHASENUM='210' or t2.DWORKPHASENUM='220' or t2.DWORKPHASENUM='230' or t2.DWORKPHASENUM='240') and Year(t1.EDate)=" + iYear + " and (Month(t1.EDate)=" + iMonth.ToString() + " or Month(t1.EDate)=" + (iMonth - 1).ToString() + " or Month(t1.EDate)=" + (iMonth - 2).ToString() + ") order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    // The SQLite text compares strftime output instead of calling Year and Month,
                    // and it uses left joins. Because the WHERE clause tests t2's phase code, a
                    // record without a detail row still drops out.
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        // strftime('%m') yields a two-digit month, so each month is formatted with
                        // D2 to match it; for example, 3 becomes '03'.
                        strSql = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM"
                            + " Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='200' or t2.DWORKPHASENUM='210' or t2.DWORKPHASENUM='220' or t2.DWORKPHASENUM='230' or t2.DWORKPHASENUM='240') and strftime('%Y',t1.EDate)='" + iYear + "' and (strftime('%m',t1.EDate)='" + string.Format("{0:D2}", iMonth) + "' or strftime('%m',t1.EDate)='" + string.Format("{0:D2}", iMonth - 1) + "' or strftime('%m',t1.EDate)='" + string.Format("{0:D2}", iMonth - 2) + "') order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    }
                }
                else
                {
                    strSql = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM"
                        + " Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='200' or t2.DWORKPHASENUM='210' or t2.DWORKPHASENUM='220' or t2.DWORKPHASENUM='230' or t2.DWORKPHASENUM='240') and Year(t1.EDate)=" + iYear + " and Month(t1.EDate)<=" + iMonth.ToString() + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    // In yearly mode the SQLite month test is a string comparison. It orders
                    // correctly only because both sides have two digits: '03' <= '06' holds, but
                    // '3' <= '06' would not.
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        strSql = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM"
                            + " Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='200' or t2.DWORKPHASENUM='210' or t2.DWORKPHASENUM='220' or t2.DWORKPHASENUM='230' or t2.DWORKPHASENUM='240') and strftime('%Y',t1.EDate)='" + iYear + "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", iMonth) + "' order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    }            
                }
                // The same adapter serves every section; only its select text changes between
                // fills.
                belralinDa.SelectCommand.CommandText = strSql;
                // The table name "tbOp" belongs to this section alone, so the loop below reads
                // only these records.
                m_UserInfo.DataAdapterFill(belralinDa, ds, "tbOp");
                // A fresh row is inserted at the cursor before each record is written. Content
                // below it, including the rest of the template and the spare blank row, moves down
                // instead of being overwritten.
                for (int u = 0; u < ds.Tables["tbOp"].Rows.Count; u++)
                {
                    DataRow dr = ds.Tables["tbOp"].Rows[u];

                    // Numbering within the section starts at 1 for the first record.
                    ++iOrdinal;

                    ((Excel.Range)(((Excel._Worksheet)ExcelOp.ActiveSheet).Rows[iRow,System.Reflection.Missing.Value])).Insert(System.Reflection.Missing.Value);

                    ((Excel.Range)ExcelOp.Cells[iRow, 1]).Value2 = iOrdinal.ToString();
                    ((Excel.Range)ExcelOp.Cells[iRow, 2]).Value2 = dr["BARGAINCODE"].ToString();

                    // Column 3 shows the contract name, followed by the operation name in
                    // full-width parentheses only when the two differ. A null value reads as an
                    // empty string through ToString.
                    if (dr["BARGAINNAME"].ToString() != dr["OPNAME"].ToString())
                        ((Excel.Range)ExcelOp.Cells[iRow, 3]).Value2 = dr["BARGAINNAME"].ToString() + "（" + dr["OPNAME"].ToString() + "）";
                    else
                        ((Excel.Range)ExcelOp.Cells[iRow, 3]).Value2 = dr["BARGAINNAME"].ToString();

                    ((Excel.Range)ExcelOp.Cells[iRow, 4]).Value2 = dr["DWORKPHASENAME"].ToString();
                    ((Excel.Range)ExcelOp.Cells[iRow, 5]).Value2 = System.DateTime.Parse(dr["EDATE"].ToString()).ToString("yyyy-MM-dd");

                    // A blank or null amount counts as zero, both in the cell and in the subtotal.
                    if (dr["FinishBargainAmount"].ToString().Trim() == "")
                        strbargainAmount = "0";
                    else
                        strbargainAmount = dr["FinishBargainAmount"].ToString();

                    ((Excel.Range)ExcelOp.Cells[iRow, 6]).Value2 = strbargainAmount;
                    // Example: amounts 120.5, blank and 80 give a subtotal of 200.5.
                    dtotalCharge += double.Parse(strbargainAmount);

                    // The cursor advances one row per record, so after n records it points just
                    // below the last one.
                    iRow++;
                }
                ((Excel.Range)ExcelOp.Cells[iRowCount[0], 6]).Value2 = dtotalCharge.ToString();

                // The first subtotal is rolled into the grand total, and the ordinal and subtotal
                // are cleared so the next section starts from 1 and 0.
                dalltotalCharge += dtotalCharge;
                iOrdinal = 0;
                dtotalCharge = 0;

                ((Excel.Range)(((Excel._Worksheet)ExcelOp.ActiveSheet).Rows[iRow, System.Reflection.Missing.Value])).Insert(System.Reflection.Missing.Value);
                ((Excel.Range)ExcelOp.Cells[iRow, 3]).Value2 = "工程设计完成合同额合计";
                // The second subtotal row is inserted right after the last record of the first
                // section. Its row number is saved so the subtotal can be written back after the
                // loop has added rows beneath it.
                iRowCount[1] = iRow;
                // Data rows of this section begin directly under its subtotal row.
                ++iRow;
                if (iQType == 1) //按季度填报
                {
                    // This query also returns t2.DWORKPHASENUM, because the loop picks the amount
                    // column by that code. It matches 100, 300, 810, 820 and every code that
                    // starts with 31 or 35.
                    strSql = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM"
                        + " Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='100' or t2.DWORKPHASENUM='300' or t2.DWORKPHASENUM='810' or t2.DWORKPHASENUM='820' or substring(t2.DWORKPHASENUM,1,2)='31' or substring(t2.DWORKPHASENUM,1,2)='35') and Year(t1.EDate)=" + iYear + " and (Month(t1.EDate)=" + iMonth.ToString() + " or Month(t1.EDate)=" + (iMonth - 1).ToString() + " or Month(t1.EDate)=" + (iMonth - 2).ToString() + ") order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    // The SQLite dialect spells the substring function as substr; otherwise the
                    // filter is the same.
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        strSql = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM"
                            + " Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='100' or t2.DWORKPHASENUM='300' or t2.DWORKPHASENUM='810' or t2.DWORKPHASENUM='820' or substr(t2.DWORKPHASENUM,1,2)='31' or substr(t2.DWORKPHASENUM,1,2)='35') and strftime('%Y',t1.EDate)='" + iYear + "' and (strftime('%m',t1.EDate)='" + string.Format("{0:D2}", iMonth) + "' or strftime('%m',t1.EDate)='" + string.Format("{0:D2}", iMonth - 1) + "' or strftime('%m',t1.EDate)='" + string.Format("{0:D2}", iMonth - 2) + "') order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    }
                }
                else
                {
                    strSql = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM"
                        + " Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='100' or t2.DWORKPHASENUM='300' or t2.DWORKPHASENUM='810' or t2.DWORKPHASENUM='820' or substring(t2.DWORKPHASENUM,1,2)='31' or substring(t2.DWORKPHASENUM,1,2)='35') and Year(t1.EDate)=" + iYear + " and Month(t1.EDate)<=" + iMonth.ToString() + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        strSql = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM"
                            + " Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='100' or t2.DWORKPHASENUM='300' or t2.DWORKPHASENUM='810' or t2.DWORKPHASENUM='820' or substr(t2.DWORKPHASENUM,1,2)='31' or substr(t2.DWORKPHASENUM,1,2)='35') and strftime('%Y',t1.EDate)='" + iYear + "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", iMonth) + "' order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    }          
                }
                belralinDa.SelectCommand.CommandText = strSql;
                // The table "tbOp2" keeps these records apart from the first section's table in
                // the same DataSet.
                m_UserInfo.DataAdapterFill(belralinDa, ds, "tbOp2");
                for (int u = 0; u < ds.Tables["tbOp2"].Rows.Count; u++)
                {
                    DataRow dr = ds.Tables["tbOp2"].Rows[u];

                    // The ordinal counts every fetched record, including those whose code falls
                    // into the default case.
                    ++iOrdinal;

                    ((Excel.Range)(((Excel._Worksheet)ExcelOp.ActiveSheet).Rows[iRow, System.Reflection.Missing.Value])).Insert(System.Reflection.Missing.Value);

                    ((Excel.Range)ExcelOp.Cells[iRow, 1]).Value2 = iOrdinal.ToString();
                    ((Excel.Range)ExcelOp.Cells[iRow, 2]).Value2 = dr["BARGAINCODE"].ToString();

                    if (dr["BARGAINNAME"].ToString() != dr["OPNAME"].ToString())
                        ((Excel.Range)ExcelOp.Cells[iRow, 3]).Value2 = dr["BARGAINNAME"].ToString() + "（" + dr["OPNAME"].ToString() + "）";
                    else
                        ((Excel.Range)ExcelOp.Cells[iRow, 3]).Value2 = dr["BARGAINNAME"].ToString();

                    ((Excel.Range)ExcelOp.Cells[iRow, 4]).Value2 = dr["DWORKPHASENAME"].ToString();
                    ((Excel.Range)ExcelOp.Cells[iRow, 5]).Value2 = System.DateTime.Parse(dr["EDATE"].ToString()).ToString("yyyy-MM-dd");

                    // The phase code is parsed as an integer for the switch. A non-numeric code
                    // makes int.Parse throw, and the export fails through the catch block.
                    int iDw = int.Parse(dr["DWORKPHASENUM"].ToString());

                    // Design rows take different amount columns depending on the phase code. Codes
                    // 100, 300, 311–314 and 319 count the whole completed contract amount. Codes
                    // 351–359, 810 and 820 count only the special design charge.
                    switch (iDw)
                    {
                        case 100:
                        case 300:
                        case 311:
                        case 312:
                        case 313:
                        case 314:
                        case 319:
                            if (dr["FinishBargainAmount"].ToString().Trim() == "")
                                strbargainAmount = "0";
                            else
                                strbargainAmount = dr["FinishBargainAmount"].ToString();
                            ((Excel.Range)ExcelOp.Cells[iRow, 6]).Value2 = strbargainAmount;
                            dtotalCharge += double.Parse(strbargainAmount);
                            break;
                        case 351:
                        case 352:
                        case 353:
                        case 354:
                        case 355:
                        case 356:
                        case 357:
                        case 358:
                        case 359:
                        case 810:
                        case 820:
                            // For these codes only SpecDesignCharge enters this section; the
                            // contracting section later counts the rest of the contract amount for
                            // the same codes.
                            if (dr["SpecDesignCharge"].ToString().Trim() == "")
                                strspecAmount = "0";
                            else
                                strspecAmount = dr["SpecDesignCharge"].ToString();
                            ((Excel.Range)ExcelOp.Cells[iRow, 6]).Value2 = strspecAmount;
                            // Example: a record with contract amount 500 and special design charge
                            // 120 adds 120 here.
                            dtotalCharge += double.Parse(strspecAmount);
                            break;
                        // A code the query selects but no case lists, such as a 31x code other
                        // than 311–314 and 319, still gets a row with columns 1 to 5. Its column 6
                        // stays empty and it adds nothing to the subtotal.
                        default:
                            break;
                    }
             
                    // The cursor advances even when the default case wrote no amount, so every
                    // fetched record keeps a row of its own.
                    iRow++;
                }
                ((Excel.Range)ExcelOp.Cells[iRowCount[1], 6]).Value2 = dtotalCharge.ToString();
                

                // The second subtotal joins the grand total, and the ordinal and subtotal are
                // reset for the third section.
                dalltotalCharge += dtotalCharge;
                iOrdinal = 0;
                dtotalCharge = 0;

                ((Excel.Range)(((Excel._Worksheet)ExcelOp.ActiveSheet).Rows[iRow, System.Reflection.Missing.Value])).Insert(System.Reflection.Missing.Value);
                ((Excel.Range)ExcelOp.Cells[iRow, 3]).Value2 = "工程技术管理服务完成合同额合计";
                // The third subtotal row sits right after the last record of the second section.
                iRowCount[2] = iRow;
                ++iRow;

                if (iQType == 1) //按季度填报
                {
                    // The third section matches codes 710, 500, 900 and every code that starts
                    // with 4. It always counts the full contract amount, so it needs no phase code
                    // column.
                    strSql = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM"
                        + " Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='710' or t2.DWORKPHASENUM='500' or t2.DWORKPHASENUM='900' or substring(t2.DWORKPHASENUM,1,1)='4') and Year(t1.EDate)=" + iYear + " and (Month(t1.EDate)=" + iMonth.ToString() + " or Month(t1.EDate)=" + (iMonth - 1).ToString() + " or Month(t1.EDate)=" + (iMonth - 2).ToString() + ") order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        strSql = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM"
                            + " Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='710' or t2.DWORKPHASENUM='500' or t2.DWORKPHASENUM='900' or substr(t2.DWORKPHASENUM,1,1)='4') and strftime('%Y',t1.EDate)='" + iYear + "' and (strftime('%m',t1.EDate)='" + string.Format("{0:D2}", iMonth) + "' or strftime('%m',t1.EDate)='" + string.Format("{0:D2}", iMonth - 1) + "' or strftime('%m',t1.EDate)='" + string.Format("{0:D2}", iMonth - 2) + "') order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    }
                }
                else
                {
                    strSql = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM"
                        + " Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='710' or t2.DWORKPHASENUM='500' or t2.DWORKPHASENUM='900' or substring(t2.DWORKPHASENUM,1,1)='4') and Year(t1.EDate)=" + iYear + " and Month(t1.EDate)<=" + iMonth.ToString() + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        strSql = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM"
                            + " Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='710' or t2.DWORKPHASENUM='500' or t2.DWORKPHASENUM='900' or substr(t2.DWORKPHASENUM,1,1)='4') and strftime('%Y',t1.EDate)='" + iYear + "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", iMonth) + "' order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    }
                }
                belralinDa.SelectCommand.CommandText = strSql;
                // The table "tbOp3" holds only the third section's records.
                m_UserInfo.DataAdapterFill(belralinDa, ds, "tbOp3");
                for (int u = 0; u < ds.Tables["tbOp3"].Rows.Count; u++)
                {
                    DataRow dr = ds.Tables["tbOp3"].Rows[u];

                    // Numbering restarts at 1 here because of the reset above.
                    ++iOrdinal;

                    ((Excel.Range)(((Excel._Worksheet)ExcelOp.ActiveSheet).Rows[iRow, System.Reflection.Missing.Value])).Insert(System.Reflection.Missing.Value);

                    ((Excel.Range)ExcelOp.Cells[iRow, 1]).Value2 = iOrdinal.ToString();
                    ((Excel.Range)ExcelOp.Cells[iRow, 2]).Value2 = dr["BARGAINCODE"].ToString();

                    if (dr["BARGAINNAME"].ToString() != dr["OPNAME"].ToString())
                        ((Excel.Range)ExcelOp.Cells[iRow, 3]).Value2 = dr["BARGAINNAME"].ToString() + "（" + dr["OPNAME"].ToString() + "）";
                    else
                        ((Excel.Range)ExcelOp.Cells[iRow, 3]).Value2 = dr["BARGAINNAME"].ToString();

                    ((Excel.Range)ExcelOp.Cells[iRow, 4]).Value2 = dr["DWORKPHASENAME"].ToString();
                    ((Excel.Range)ExcelOp.Cells[iRow, 5]).Value2 = System.DateTime.Parse(dr["EDATE"].ToString()).ToString("yyyy-MM-dd");

                    if (dr["FinishBargainAmount"].ToString().Trim() == "")
                        strbargainAmount = "0";
                    else
                        strbargainAmount = dr["FinishBargainAmount"].ToString();

                    ((Excel.Range)ExcelOp.Cells[iRow, 6]).Value2 = strbargainAmount;
                    // Same blank-as-zero rule as the first section; the sum goes to the third
                    // subtotal row.
                    dtotalCharge += double.Parse(strbargainAmount);

                    iRow++;
                }
                ((Excel.Range)ExcelOp.Cells[iRowCount[2], 6]).Value2 = dtotalCharge.ToString();

                // The third subtotal joins the grand total before the reset.
                dalltotalCharge += dtotalCharge;
                iOrdinal = 0;
                dtotalCharge = 0;

                ((Excel.Range)(((Excel._Worksheet)ExcelOp.ActiveSheet).Rows[iRow, System.Reflection.Missing.Value])).Insert(System.Reflection.Missing.Value);
                ((Excel.Range)ExcelOp.Cells[iRow, 3]).Value2 = "工程承包完成合同额合计";
                // The fourth subtotal row directly follows the third section's records.
                iRowCount[3] = iRow;
                ++iRow;

                if (iQType == 1) //按季度填报
                {
                    // The fourth section matches every code that starts with 8, plus 250, 700, 720
                    // and codes that start with 35. Records with 35x, 810 or 820 therefore appear
                    // both here and in the second section.
                    strSql = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM"
                        + " Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (substring(t2.DWORKPHASENUM,1,1)='8' or t2.DWORKPHASENUM='250' or t2.DWORKPHASENUM='700' or t2.DWORKPHASENUM='720' or substring(t2.DWORKPHASENUM,1,2)='35') and Year(t1.EDate)=" + iYear + " and (Month(t1.EDate)=" + iMonth.ToString() + " or Month(t1.EDate)=" + (iMonth - 1).ToString() + " or Month(t1.EDate)=" + (iMonth - 2).ToString() + ") order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        strSql = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM"
                            + " Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (substr(t2.DWORKPHASENUM,1,1)='8' or t2.DWORKPHASENUM='250' or t2.DWORKPHASENUM='700' or t2.DWORKPHASENUM='720' or substr(t2.DWORKPHASENUM,1,2)='35') and strftime('%Y',t1.EDate)='" + iYear + "' and (strftime('%m',t1.EDate)='" + string.Format("{0:D2}", iMonth) + "' or strftime('%m',t1.EDate)='" + string.Format("{0:D2}", iMonth - 1) + "' or strftime('%m',t1.EDate)='" + string.Format("{0:D2}", iMonth - 2) + "') order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    }
                }
                else
                {
                    strSql = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM"
                        + " Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (substring(t2.DWORKPHASENUM,1,1)='8' or t2.DWORKPHASENUM='250' or t2.DWORKPHASENUM='700' or t2.DWORKPHASENUM='720' or substring(t2.DWORKPHASENUM,1,2)='35') and Year(t1.EDate)=" + iYear + " and Month(t1.EDate)<=" + iMonth.ToString() + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        strSql = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM"
                            + " Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (substr(t2.DWORKPHASENUM,1,1)='8' or t2.DWORKPHASENUM='250' or t2.DWORKPHASENUM='700' or t2.DWORKPHASENUM='720' or substr(t2.DWORKPHASENUM,1,2)='35') and strftime('%Y',t1.EDate)='" + iYear + "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", iMonth) + "' order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    }
                }
                belralinDa.SelectCommand.CommandText = strSql;
                // The table "tbOp4" holds only the fourth section's records.
                m_UserInfo.DataAdapterFill(belralinDa, ds, "tbOp4");
                for (int u = 0; u < ds.Tables["tbOp4"].Rows.Count; u++)
                {
                    DataRow dr = ds.Tables["tbOp4"].Rows[u];

                    ++iOrdinal;

                    ((Excel.Range)(((Excel._Worksheet)ExcelOp.ActiveSheet).Rows[iRow, System.Reflection.Missing.Value])).Insert(System.Reflection.Missing.Value);

                    ((Excel.Range)ExcelOp.Cells[iRow, 1]).Value2 = iOrdinal.ToString();
                    ((Excel.Range)ExcelOp.Cells[iRow, 2]).Value2 = dr["BARGAINCODE"].ToString();

                    if (dr["BARGAINNAME"].ToString() != dr["OPNAME"].ToString())
                        ((Excel.Range)ExcelOp.Cells[iRow, 3]).Value2 = dr["BARGAINNAME"].ToString() + "（" + dr["OPNAME"].ToString() + "）";
                    else
                        ((Excel.Range)ExcelOp.Cells[iRow, 3]).Value2 = dr["BARGAINNAME"].ToString();

                    ((Excel.Range)ExcelOp.Cells[iRow, 4]).Value2 = dr["DWORKPHASENAME"].ToString();
                    ((Excel.Range)ExcelOp.Cells[iRow, 5]).Value2 = System.DateTime.Parse(dr["EDATE"].ToString()).ToString("yyyy-MM-dd");
                    // The phase code decides the amount formula below; a non-numeric value throws
                    // and fails the export.
                    int iDw = int.Parse(dr["DWORKPHASENUM"].ToString());

                    // Only codes listed in a case produce an amount. Any other code that starts
                    // with 8 gets a row with an empty column 6.
                    switch (iDw)
                    {
                        case 250:
                        case 700:
                        case 720:
                        case 800:
                        case 830:
                            // Codes 250, 700, 720, 800 and 830 count their full contract amount,
                            // with blank read as zero.
                            if (dr["FinishBargainAmount"].ToString().Trim() == "")
                                strbargainAmount = "0";
                            else
                                strbargainAmount = dr["FinishBargainAmount"].ToString();
                            ((Excel.Range)ExcelOp.Cells[iRow, 6]).Value2 = strbargainAmount;
                            dtotalCharge += double.Parse(strbargainAmount);
                            break;
                        case 351:
                        case 352:
                        case 353:
                        case 354:
                        case 355:
                        case 356:
                        case 357:
                        case 358:
                        case 359:
                        case 810:
                        case 820:
                            // Both amounts default to zero when blank before the difference is
                            // taken.
                            if (dr["FinishBargainAmount"].ToString().Trim() == "")
                                strbargainAmount = "0";
                            else
                                strbargainAmount = dr["FinishBargainAmount"].ToString();
                            if (dr["SpecDesignCharge"].ToString().Trim() == "")
                                strspecAmount = "0";
                            else
                                strspecAmount = dr["SpecDesignCharge"].ToString();
                            ((Excel.Range)ExcelOp.Cells[iRow, 6]).Value2 = (double.Parse(strbargainAmount) - double.Parse(strspecAmount)).ToString();
                            // The contract amount minus the special design charge, so a record
                            // split across two sections adds up to its contract amount once: 500 −
                            // 120 = 380 here plus 120 in the second section. If the charge exceeds
                            // the amount, the negative result is written as it is.
                            dtotalCharge += double.Parse(strbargainAmount) - double.Parse(strspecAmount);
                            break;
                        default:
                            break;
                    }

                    // The cursor moves on for every record, whether or not a case matched.
                    iRow++;
                }
                ((Excel.Range)ExcelOp.Cells[iRowCount[3], 6]).Value2 = dtotalCharge.ToString();

                // The fourth subtotal joins the grand total before the last reset.
                dalltotalCharge += dtotalCharge;
                iOrdinal = 0;
                dtotalCharge = 0;

                ((Excel.Range)(((Excel._Worksheet)ExcelOp.ActiveSheet).Rows[iRow, System.Reflection.Missing.Value])).Insert(System.Reflection.Missing.Value);
                ((Excel.Range)ExcelOp.Cells[iRow, 3]).Value2 = "境外工程完成合同额合计";
                // The fifth and last subtotal row fills the final entry of iRowCount.
                iRowCount[4] = iRow;
                ++iRow;

                if (iQType == 1) //按季度填报
                {
                    // The fifth section matches every code that starts with 6 and always counts
                    // the full contract amount. It also orders by contract name after the contract
                    // code.
                    strSql = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM"
                        + " Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (substring(t2.DWORKPHASENUM,1,1)='6') and Year(t1.EDate)=" + iYear + " and (Month(t1.EDate)=" + iMonth.ToString() + " or Month(t1.EDate)=" + (iMonth - 1).ToString() + " or Month(t1.EDate)=" + (iMonth - 2).ToString() + ") order by t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME";
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        strSql = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM"
                            + " Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (substr(t2.DWORKPHASENUM,1,1)='6') and strftime('%Y',t1.EDate)='" + iYear + "' and (strftime('%m',t1.EDate)='" + string.Format("{0:D2}", iMonth) + "' or strftime('%m',t1.EDate)='" + string.Format("{0:D2}", iMonth - 1) + "' or strftime('%m',t1.EDate)='" + string.Format("{0:D2}", iMonth - 2) + "') order by t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME";
                    }
                }
                else
                {
                    strSql = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM"
                        + " Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (substring(t2.DWORKPHASENUM,1,1)='6') and Year(t1.EDate)=" + iYear + " and Month(t1.EDate)<=" + iMonth.ToString() + " order by t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME";
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        strSql = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM"
                            + " Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (substr(t2.DWORKPHASENUM,1,1)='6') and strftime('%Y',t1.EDate)='" + iYear + "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", iMonth) + "' order by t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME";
                    }           
                }
                belralinDa.SelectCommand.CommandText = strSql;
                // The table "tbOp5" holds only the fifth section's records.
                m_UserInfo.DataAdapterFill(belralinDa, ds, "tbOp5");
                for (int u = 0; u < ds.Tables["tbOp5"].Rows.Count; u++)
                {
                    DataRow dr = ds.Tables["tbOp5"].Rows[u];

                    ++iOrdinal;

                    ((Excel.Range)(((Excel._Worksheet)ExcelOp.ActiveSheet).Rows[iRow, System.Reflection.Missing.Value])).Insert(System.Reflection.Missing.Value);

                    ((Excel.Range)ExcelOp.Cells[iRow, 1]).Value2 = iOrdinal.ToString();
                    ((Excel.Range)ExcelOp.Cells[iRow, 2]).Value2 = dr["BARGAINCODE"].ToString();

                    if (dr["BARGAINNAME"].ToString() != dr["OPNAME"].ToString())
                        ((Excel.Range)ExcelOp.Cells[iRow, 3]).Value2 = dr["BARGAINNAME"].ToString() + "（" + dr["OPNAME"].ToString() + "）";
                    else
                        ((Excel.Range)ExcelOp.Cells[iRow, 3]).Value2 = dr["BARGAINNAME"].ToString();

                    ((Excel.Range)ExcelOp.Cells[iRow, 4]).Value2 = dr["DWORKPHASENAME"].ToString();
                    ((Excel.Range)ExcelOp.Cells[iRow, 5]).Value2 = System.DateTime.Parse(dr["EDATE"].ToString()).ToString("yyyy-MM-dd");

                    if (dr["FinishBargainAmount"].ToString().Trim() == "")
                        strbargainAmount = "0";
                    else
                        strbargainAmount = dr["FinishBargainAmount"].ToString();

                    ((Excel.Range)ExcelOp.Cells[iRow, 6]).Value2 = strbargainAmount;
                    // The sum goes to the fifth subtotal row after the loop.
                    dtotalCharge += double.Parse(strbargainAmount);

                    iRow++;
                }
                ((Excel.Range)ExcelOp.Cells[iRowCount[4], 6]).Value2 = dtotalCharge.ToString();

                // The grand total of all five subtotals goes into row 5, column 6, beside the
                // label written at the start.
                dalltotalCharge += dtotalCharge;
                ((Excel.Range)ExcelOp.Cells[5, 6]).Value2 = dalltotalCharge.ToString();

                // Indexes 0 to 4 are exactly the five subtotal rows recorded above.
                for (int i = 0; i <= 4; i++)
                    ((Excel.Range)ExcelOp.Cells[iRowCount[i], 3]).Font.Bold = true;


                ((Excel._Workbook)ExcelOp.ActiveWorkbook).SaveAs(FileName,//fileName 

                    System.Reflection.Missing.Value,//FileFormat
                    null, null, false, false,
                    XlSaveAsAccessMode.xlNoChange,//AccessMode
                    null, null, null, null);

                // Returning here still runs the finally block, so Excel is closed after the file
                // is saved.
                return true;
            }
            catch (Exception w)
            {
                // Only the message is kept and the exception is not rethrown, so callers learn of
                // a failure through the return value and strErrMsg.
                strErrMsg = w.Message;
                // The workbook check covers failures that happen before the template opened.
                // Marking the workbook saved keeps Quit from stopping at a save prompt.
                if (ExcelOp != null && ExcelOp.ActiveWorkbook != null)
                    ((Excel._Workbook)ExcelOp.ActiveWorkbook).Saved = true;

                return false;
            }
            finally
            {
                // This cleanup runs on every exit path, including the early return when the
                // connection fails.
                if (belralinCmd != null)
                {
                    belralinCmd.Dispose();
                    belralinCmd = null;
                }
                ds = null;
                belralinDa = null;

                // ExcelOp is null only if creating the instance failed, and then there is nothing
                // to quit.
                if (ExcelOp != null)
                {
                    // Quit closes the hidden instance, and the reference is then released so the
                    // COM object no longer holds Excel open.
                    ExcelOp.Quit();
                    if (Marshal.IsComObject(ExcelOp)) Marshal.ReleaseComObject(ExcelOp);
                    ExcelOp = null;
                }
                // Collecting and waiting for finalizers lets the wrappers of the intermediate
                // Range, Worksheet and Workbook objects created by the casts above be released
                // before the process step that follows.
                GC.Collect();
                GC.WaitForPendingFinalizers();

                // As a last step, the Excel process this method started is ended if it remains.
                // Other Excel processes are left alone.
                KillProcess("EXCEL", iExcelPid);
            }
        }
        #endregion
    }
}
