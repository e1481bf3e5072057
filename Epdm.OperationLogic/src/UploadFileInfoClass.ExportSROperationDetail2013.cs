/*
 * Builds a year-to-date contract and completed-work report in Excel. A hidden Excel instance opens
 * the template, and the method then runs twelve fixed sections, each made of a heading row, one
 * inserted sheet row per database record and a subtotal written back to the heading. New-contract
 * sections read tbBargain by signing date and bargain type codes. Completed-work sections read
 * tbOp by completion date and design work phase codes. Chosen subtotals are summed into row 5's
 * grand totals, the sheet is saved under a new name, and Excel is shut down on every path.
 */
using System;
using BelralinDataBaseProxy;
using System.Data;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Excel;
using Common;

namespace Epdm.OperationLogic
{
    /// <summary>
    /// 项目分部类
    /// </summary>
    public partial class UploadFileInfoClass
    {
        /// <summary>
        /// Fills the report template for the year of strStatDate, from January up to that date's
        /// month, and saves it as FileName. It returns false with strErrMsg set on any failure.
        /// Excel is always quit and released in the finally block, and KillProcess ends its process
        /// even on success. When isArmy is true, the title gets a prefix and only rows with
        /// ARMYINNEROP=1 feed the "completed" sections. The "new contract" sections read tbBargain
        /// and take no army filter.
        /// </summary>
        public bool ExportSROperationDetail_2013(string TemplateFileName, string FileName, string strStatDate, bool isArmy, out string strErrMsg)
        {
            // The out parameter is cleared first so that every path leaves it assigned, including
            // the early return after a failed connection. A successful run returns true with it
            // still empty.
            strErrMsg = string.Empty;
            // pExcel starts as null so that the catch and finally blocks can tell whether Excel
            // was ever started before they touch it.
            Excel.Application pExcel = null;
            // Stays 0 until the process id of the new Excel instance has been read. finally passes
            // whatever value it holds at that point to KillProcess.
            int iExcelPid = 0;
            // Missing.Value fills every optional COM argument of Workbooks.Open and Rows[...] that
            // the code leaves unset, so Excel uses its own defaults for them.
            object missing = System.Reflection.Missing.Value;

            // The database objects are declared outside the try so that finally can reach them
            // whether the method returns true, returns early or fails.
            BelralinCommand pCommand = null;
            BelralinDataAdapter pAdapter = null;
            DataSet pDataSet = null;
            // strSQL is rebuilt for every section. Each SQL text below replaces the previous one
            // before it is given to the adapter, so only the last assignment before a Fill counts.
            string strSQL = string.Empty;
            try
            {
                // Creating the application class starts a new Excel process. If this throws,
                // pExcel stays null and iExcelPid stays 0, and the catch only records the message
                // without touching any workbook.
                pExcel = new Excel.ApplicationClass();
                // The id is read right after start-up from this instance's window handle. This
                // lets the cleanup in finally target the Excel process started here rather than
                // any other Excel the user has open.
                iExcelPid = GetProcessId(pExcel.Hwnd);
                // Excel runs hidden, so nothing it shows can be answered by a user. This is why
                // every failure path marks the workbook as saved before Quit is reached.
                pExcel.Visible = false;

                // The template is only opened: the result is written under FileName by SaveAs, so
                // the template file on disk keeps its content. Worksheet 1 is activated right
                // after, because every later pExcel.Cells and ActiveSheet call works on whichever
                // sheet is active.
                pExcel.Workbooks.Open(TemplateFileName, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing);
                (pExcel.Worksheets[1] as Excel._Worksheet).Activate();

                //序号
                int i = 0;

                //本类合同额合计
                double curTotalCount1 = 0;
                //本类勘察设计费合计
                double curTotalCount2 = 0;
                //本类投资合计
                double curTotalCount3 = 0;
                //本类建筑面积合计
                double curTotalCount4 = 0;

                //合同额总计
                double curTotalCount5 = 0;
                //勘察设计费总计
                double curTotalCount6 = 0;
                //投资总计
                double curTotalCount7 = 0;
                //建筑面积总计
                double curTotalCount8 = 0;

                // Three reusable text holders for the cells of the current record. Each is set to
                // "0" or to the stored text just before it is written and parsed, so no value
                // carries over from one record to the next.
                string sValue1 = "";
                string sValue2 = "";
                string sValue3 = "";
                // DateTime.Parse throws on text it cannot read. The catch block turns that into
                // strErrMsg and a false return, and no sheet is saved. Only year and month shape
                // the queries. For example, "2013-09-15" reports January to September 2013.
                int year = DateTime.Parse(strStatDate).Year;
                // The month is the upper bound of every date filter and also appears in the row-2
                // title. With month 1, each query keeps only January records of the year.
                int month = DateTime.Parse(strStatDate).Month;
                int day = DateTime.Parse(strStatDate).Day;

                //sheet1第1行
                if (isArmy)
                    pExcel.Cells[1, 1] = "军队" + (pExcel.Cells[1, 1] as Excel.Range).Value2;
                //sheet1第2行
                pExcel.Cells[2, 1] = year.ToString() + "年1月－" + month.ToString() + "月";
                //sheet1第5行
                pExcel.Cells[5, 3] = "总计";

                //从第6行开始
                int m = 6;

                //用以标记统计行的行角标
                int[] iStatFlag = new int[12];

                // A failed connection returns here with the message InitConnection wrote. The
                // finally block still quits the Excel instance opened above.
                if (!m_UserInfo.InitConnection(out strErrMsg))
                {
                    (pExcel.ActiveWorkbook as Excel._Workbook).Saved = true;
                    // Nothing has been saved at this point. The title changes already made in
                    // memory are dropped when finally quits Excel, and strErrMsg keeps the text
                    // InitConnection gave it.
                    return false;
                }
                // One command, adapter and DataSet serve every section. Each Fill uses its own
                // table name ("tbBargain1", "tbOp", "tbOp2"…), so rows from one query never mix
                // into another section's loop. Reusing a name would let the next Fill add rows to
                // the table already read.
                pCommand = m_UserInfo.CreateCommand();
                // A single DataSet collects every section's table, so all twelve result sets stay
                // in memory until the method ends.
                pDataSet = new DataSet();
                // The adapter is created from pCommand. Each section then only replaces
                // pAdapter.SelectCommand.CommandText before filling, and no other command setting
                // changes between sections.
                pAdapter = m_UserInfo.CreateDataAdapter(pCommand);

                //工程勘察（勘察_工程勘察新签合同额合计)
                pExcel.Cells[m, 3] = "工程勘察新签合同额合计";
                // Each section first claims the current row m as its subtotal row and stores it in
                // iStatFlag. Data rows are then inserted below it, so the stored index stays
                // valid: inserting at m shifts only rows at or after m, never the heading above.
                // The sum is written back to that row only after the loop has finished.
                iStatFlag[0] = m;
                // m now points at the row under the heading. The insert that follows adds an empty
                // row there, and each data row then inserts its own row at m as well, so one empty
                // row keeps moving down ahead of the written rows and pushes the template's lower
                // rows before it.
                m++;
                ((pExcel.ActiveSheet as Excel._Worksheet).Rows[m, System.Reflection.Missing.Value] as Excel.Range).Insert(missing);

                // pDataRow holds the current record of whichever section loop is running. It is
                // reassigned at the top of every iteration and is never read between sections.
                DataRow pDataRow;
                // BargainTypeNum is compared as text against quoted codes. This section covers
                // codes 200, 210, 220, 230 and 240. The same list is repeated in the overseas
                // section, so a change here needs the same change there.
                strSQL = "select t1.BargainCode,t1.BargainTypeNum,t1.BargainName,t1.ProjectPlaceNum,t2.BargainTypeName,t1.PutonDate,t1.EDate,t1.BargainAmount,t1.DesignMoney,t1.Invest from tbBargain t1 left join tbBargainTypeDic t2 on t1.BargainTypeNum=t2.BargainTypeNum "
                            + "Where t1.BargainTypeNum is not null and t1.PutonDate is NOT NULL and (t1.BargainTypeNum='200' or t1.BargainTypeNum='210' or t1.BargainTypeNum='220' or t1.BargainTypeNum='230' or t1.BargainTypeNum='240') and Year(t1.PutonDate)=" + year + " and Month(t1.PutonDate)<=" + month + " order by t1.BARGAINCODE,t1.BargainName,t2.BargainTypeName";
                // SQLite has no Year() or Month() functions, so the SQLite branch compares
                // strftime text instead. strftime('%m') yields two digits, which is why the month
                // is padded with D2. For month 9 the test is '09' <= '12'-style text. Without
                // padding, '9' would sort after '10'.
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    // The server-side text built just above is always composed and then replaced
                    // here. The two variants hold the same code list and columns, so a change to
                    // one needs the same change to the other, or the two database types would
                    // report different contracts.
                    strSQL = "select t1.BargainCode,t1.BargainTypeNum,t1.BargainName,t1.ProjectPlaceNum,t2.BargainTypeName,t1.PutonDate,t1.EDate,t1.BargainAmount,t1.DesignMoney,t1.Invest from tbBargain t1 left join tbBargainTypeDic t2 on t1.BargainTypeNum=t2.BargainTypeNum "
                            + "Where t1.BargainTypeNum is not null and t1.PutonDate is NOT NULL and (t1.BargainTypeNum='200' or t1.BargainTypeNum='210' or t1.BargainTypeNum='220' or t1.BargainTypeNum='230' or t1.BargainTypeNum='240') and strftime('%Y',t1.PutonDate)='" + year
                            + "' and strftime('%m',t1.PutonDate)<='" + String.Format("{0:D2}", month) + "' order by t1.BARGAINCODE,t1.BargainName,t2.BargainTypeName";
                }
                //生成查看SQL字符串
                pAdapter.SelectCommand.CommandText = strSQL;
                // DataAdapterFill adds a "tbBargain1" table to pDataSet. The loop below reads it
                // by that same name.
                m_UserInfo.DataAdapterFill(pAdapter, pDataSet, "tbBargain1");

                // Every data row inserts a fresh sheet row at m before writing, which pushes the
                // template rows below further down. The row count of the sheet therefore grows by
                // one per record plus one per section heading.
                for (int j = 0; j < pDataSet.Tables["tbBargain1"].Rows.Count; j++)
                {
                    // Records are written in the ORDER BY of the query, by bargain code, then
                    // bargain name, then type name, so the sheet order follows the query and not
                    // the order of insertion into the database.
                    pDataRow = pDataSet.Tables["tbBargain1"].Rows[j];

                    //序号
                    i++;

                    ((pExcel.ActiveSheet as Excel._Worksheet).Rows[m, System.Reflection.Missing.Value] as Excel.Range).Insert(missing);
                    // i is the sequence number within the current section. It restarts at 0 after
                    // each subtotal.
                    pExcel.Cells[m, 1] = i.ToString();
                    // Column 2 gets the bargain code, and columns 3 and 4 get the name and type
                    // name. BargainTypeName comes through a left join, so a type code missing from
                    // tbBargainTypeDic yields DBNull, which ToString turns into an empty cell.
                    pExcel.Cells[m, 2] = pDataRow["BargainCode"].ToString();
                    pExcel.Cells[m, 3] = pDataRow["BargainName"].ToString();//合同名称
                    pExcel.Cells[m, 4] = pDataRow["BargainTypeName"].ToString();//合同类型
                    // DBNull is written as an empty cell rather than parsed, because
                    // DateTime.Parse would throw on the empty string DBNull gives.
                    if (!DBNull.Value.Equals(pDataRow["PutonDate"]))
                        pExcel.Cells[m, 5] = DateTime.Parse(pDataRow["PutonDate"].ToString()).ToString("yyyy-MM-dd");//签订日期
                    else
                        pExcel.Cells[m, 5] = "";//签订日期
                    // EDate is not filtered in the new-contract queries, so a contract that is
                    // still open shows an empty completion cell. A present date is turned to text
                    // with the current culture, parsed back and reformatted. For example, a stored
                    // 2013-03-05 14:20 shows as 2013-03-05, and the time is dropped.
                    if (!DBNull.Value.Equals(pDataRow["EDate"]))
                        pExcel.Cells[m, 6] = DateTime.Parse(pDataRow["EDate"].ToString()).ToString("yyyy-MM-dd");//完成日期
                    else
                        pExcel.Cells[m, 6] = "";//完成日期
                    // A null or blank amount is treated as 0. DBNull.ToString() is "", and without
                    // this substitution double.Parse would throw and the catch block would abort
                    // the whole export. A non-numeric text value still throws.
                    if (pDataRow["BargainAmount"].ToString().Trim() == "")
                        sValue1 = "0";
                    else
                        sValue1 = pDataRow["BargainAmount"].ToString();
                    // The value is written to the sheet as a string exactly as stored, while the
                    // running sum uses its parsed double.
                    pExcel.Cells[m, 7] = sValue1;//总金额/合同额/完成合同额
                    // double.Parse without a format provider follows the current culture, so
                    // stored text is read with that culture's decimal separator. The subtotal is
                    // later written with double.ToString, which is also culture-formatted.
                    // Example: amounts 120.5, blank and 30 give a subtotal of 150.5, with the
                    // blank counted as 0.
                    curTotalCount1 += double.Parse(sValue1);

                    //投资
                    if (pDataRow["Invest"].ToString().Trim() == "")
                        sValue1 = "0";
                    else
                        sValue1 = pDataRow["Invest"].ToString();
                    // Column 9 takes the contract's investment. Column 8, the design fee, stays
                    // empty on every survey row, in line with the missing fee subtotal on the
                    // heading.
                    pExcel.Cells[m, 9] = sValue1;
                    curTotalCount3 += double.Parse(sValue1);

                    // Advancing m after writing keeps the next insert directly under this record.
                    // Trace with two records: the heading is in row 6, data goes to rows 7 and 8,
                    // and m ends at 9, where the next heading is written.
                    m++;
                }

                // Survey new contracts contribute to the grand contract total (5) and the
                // investment total (7), but not to the design-fee column. curTotalCount2 is never
                // added for this section.
                pExcel.Cells[iStatFlag[0], 7] = curTotalCount1.ToString();
                // The subtotal goes back into the heading row saved in iStatFlag[0], which the
                // inserts below it have not moved. If the query returned no rows, the heading
                // shows 0 in both columns and the next heading follows right under it.
                pExcel.Cells[iStatFlag[0], 9] = curTotalCount3.ToString();
                curTotalCount5 += curTotalCount1;
                curTotalCount7 += curTotalCount3;

                // Reset before the next section so that its sequence numbers and subtotals start
                // from zero. The grand totals curTotalCount5 to 8 are never reset.
                i = 0;
                // curTotalCount4 is not listed here. Nothing in this section adds to it, so it is
                // still 0 when the next section starts.
                curTotalCount1 = curTotalCount2 = curTotalCount3 = 0;

                //工程勘察（勘察_工程勘察完成合同额合计)
                ((pExcel.ActiveSheet as Excel._Worksheet).Rows[m, System.Reflection.Missing.Value] as Excel.Range).Insert(missing);
                // Unlike the first heading, which reuses template row 6, each later heading gets a
                // freshly inserted row at m. This pushes the spare empty row and the template's
                // lower rows further down again.
                pExcel.Cells[m, 3] = "工程勘察完成合同额合计";
                // Completed-work sections read tbOp joined to its detail, bargain and phase
                // dictionary. They are filtered by completion date EDate rather than by signing
                // date.
                iStatFlag[1] = m;
                // m moves past the heading so that the records of this section are inserted
                // beneath it.
                m++;
                // The non-army query counts ARMYINNEROP NULL as non-army, so rows without the flag
                // appear only in the ordinary report. The army query requires ARMYINNEROP=1
                // exactly.
                if (!isArmy)
                {
                    // Only the integers year and month are joined into the text, so the statement
                    // differs between runs only in those two numbers. A record passes when EDate
                    // falls in the chosen year and its month is at most month, which is the same
                    // window the new-contract sections apply to PutonDate.
                    strSQL = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM "
                             + "Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='200' or t2.DWORKPHASENUM='210' or t2.DWORKPHASENUM='220' or t2.DWORKPHASENUM='230' or t2.DWORKPHASENUM='240') and Year(t1.EDate)=" + year + " and Month(t1.EDate)<=" + month + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        // The SQLite variants use left joins where the other variants use inner
                        // joins. Because the WHERE clause tests t2.DWORKPHASENUM against fixed
                        // codes, rows without a matching detail still drop out. A tbOp row with no
                        // matching tbBargain can stay in, and then shows an empty bargain name.
                        strSQL = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM "
                             + "Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='200' or t2.DWORKPHASENUM='210' or t2.DWORKPHASENUM='220' or t2.DWORKPHASENUM='230' or t2.DWORKPHASENUM='240') and strftime('%Y',t1.EDate)='" + year + "' and strftime('%m',t1.EDate)<='" + String.Format("{0:D2}", month) + "' order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    }
                }
                else
                {
                    // The army branch differs from the text above only in ARMYINNEROP=1. Joins,
                    // phase codes and the date window are the same, so any change to the code list
                    // belongs in all four texts of this section.
                    strSQL = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM "
                             + "Where t1.EDate is NOT NULL and ARMYINNEROP=1 and (t2.DWORKPHASENUM='200' or t2.DWORKPHASENUM='210' or t2.DWORKPHASENUM='220' or t2.DWORKPHASENUM='230' or t2.DWORKPHASENUM='240') and Year(t1.EDate)=" + year + " and Month(t1.EDate)<=" + month + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        strSQL = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM "
                             + "Where t1.EDate is NOT NULL and ARMYINNEROP=1 and (t2.DWORKPHASENUM='200' or t2.DWORKPHASENUM='210' or t2.DWORKPHASENUM='220' or t2.DWORKPHASENUM='230' or t2.DWORKPHASENUM='240') and strftime('%Y',t1.EDate)='" + year + "' and strftime('%m',t1.EDate)<='" + String.Format("{0:D2}", month) + "' order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    }
                }
                // The adapter now carries the completed-work query. The tbBargain1 table filled
                // earlier stays in pDataSet unchanged and is not read again.
                pAdapter.SelectCommand.CommandText = strSQL;
                // DataAdapterFill adds a "tbOp" table to the same DataSet.
                m_UserInfo.DataAdapterFill(pAdapter, pDataSet, "tbOp");

                // Records follow the ORDER BY of bargain code, operation name and phase name.
                for (int j = 0; j < pDataSet.Tables["tbOp"].Rows.Count; j++)
                {
                    pDataRow = pDataSet.Tables["tbOp"].Rows[j];

                    //序号
                    i++;

                    ((pExcel.ActiveSheet as Excel._Worksheet).Rows[m, System.Reflection.Missing.Value] as Excel.Range).Insert(missing);
                    pExcel.Cells[m, 1] = i.ToString();
                    pExcel.Cells[m, 2] = pDataRow["BARGAINCODE"].ToString();
                    // Column 3 receives OPNAME here, so in completed-work sections the name column
                    // lists operation names. Column 4 gets the phase name from the phase
                    // dictionary, which is empty when the left join finds no entry.
                    pExcel.Cells[m, 3] = pDataRow["OPNAME"].ToString();//合同名称
                    pExcel.Cells[m, 4] = pDataRow["DWORKPHASENAME"].ToString();//合同类型
                    // BDate is not constrained by the query, so a completed operation without a
                    // start date shows an empty column 5. A present date is reformatted the same
                    // way as in the new-contract loops.
                    if (!DBNull.Value.Equals(pDataRow["BDate"]))
                        pExcel.Cells[m, 5] = DateTime.Parse(pDataRow["BDate"].ToString()).ToString("yyyy-MM-dd");//签订日期
                    else
                        pExcel.Cells[m, 5] = "";//签订日期
                    // EDATE is parsed without a DBNull check because every completed-work query
                    // requires t1.EDate IS NOT NULL.
                    pExcel.Cells[m, 6] = DateTime.Parse(pDataRow["EDATE"].ToString()).ToString("yyyy-MM-dd");//完成日期
                    // This column is the completed contract amount. Blank is read as 0, as in the
                    // new-contract sections.
                    if (pDataRow["FinishBargainAmount"].ToString().Trim() == "")
                        sValue1 = "0";
                    else
                        sValue1 = pDataRow["FinishBargainAmount"].ToString();
                    // Only column 7 is filled for survey completions. The data rows, like their
                    // heading, leave columns 8 to 10 empty.
                    pExcel.Cells[m, 7] = sValue1;//总金额/合同额/完成合同额
                    curTotalCount1 += double.Parse(sValue1);

                    m++;
                }
                // Survey completed work only has a contract-amount subtotal. Columns 8 to 10 stay
                // empty on this heading row.
                pExcel.Cells[iStatFlag[1], 7] = curTotalCount1.ToString();
                // Added to grand total 5 alone. Row 5's column 7 therefore sums new-contract
                // amounts and completed amounts together.
                curTotalCount5 += curTotalCount1;
                i = 0;
                // This reset and the later ones also clear curTotalCount4, which only the
                // design-completed section and the two area sections add to.
                curTotalCount1 = curTotalCount2 = curTotalCount3 = curTotalCount4 = 0;

                //工程设计（勘察_工程设计新签合同额合计)
                ((pExcel.ActiveSheet as Excel._Worksheet).Rows[m, System.Reflection.Missing.Value] as Excel.Range).Insert(missing);
                // Heading for design new contracts, written into the row just inserted at m.
                pExcel.Cells[m, 3] = "工程设计新签合同额合计";
                iStatFlag[2] = m;
                m++;


                // The design code set is 100, 300, 301, 321, 329 and 700, plus the text ranges
                // ('350','360') exclusive and ['361','364'] inclusive. These are string
                // comparisons, so for example '3505' also falls between '350' and '360'. 700 also
                // appears in the general-contracting section, so those contracts are counted in
                // both subtotals and twice in the grand total.
                strSQL = "select t1.BargainCode,t1.BargainTypeNum,t1.BargainName,t1.ProjectPlaceNum,t2.BargainTypeName,t1.PutonDate,t1.EDate,t1.BargainAmount,t1.DesignMoney,t1.Invest from tbBargain t1 left join tbBargainTypeDic t2 on t1.BargainTypeNum=t2.BargainTypeNum "
                            + "Where t1.BargainTypeNum is not null and t1.PutonDate is NOT NULL and (t1.BargainTypeNum='100' or t1.BargainTypeNum='300' or t1.BargainTypeNum='301' or t1.BargainTypeNum='321' or t1.BargainTypeNum='329' or t1.BargainTypeNum='700' or (t1.BargainTypeNum>'350' and t1.BargainTypeNum<'360') or (t1.BargainTypeNum>='361' and t1.BargainTypeNum<='364')) and Year(t1.PutonDate)=" + year + " and Month(t1.PutonDate)<=" + month + " order by t1.BARGAINCODE,t1.BargainName,t2.BargainTypeName";
                // The SQLite text below repeats the same code set and ranges. Both texts must
                // match, or the two database types would list different contracts in this section.
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    strSQL = "select t1.BargainCode,t1.BargainTypeNum,t1.BargainName,t1.ProjectPlaceNum,t2.BargainTypeName,t1.PutonDate,t1.EDate,t1.BargainAmount,t1.DesignMoney,t1.Invest from tbBargain t1 left join tbBargainTypeDic t2 on t1.BargainTypeNum=t2.BargainTypeNum "
                            + "Where t1.BargainTypeNum is not null and t1.PutonDate is NOT NULL and (t1.BargainTypeNum='100' or t1.BargainTypeNum='300' or t1.BargainTypeNum='301' or t1.BargainTypeNum='321' or t1.BargainTypeNum='329' or t1.BargainTypeNum='700' or (t1.BargainTypeNum>'350' and t1.BargainTypeNum<'360') or (t1.BargainTypeNum>='361' and t1.BargainTypeNum<='364')) and strftime('%Y',t1.PutonDate)='" + year
                            + "' and strftime('%m',t1.PutonDate)<='" + String.Format("{0:D2}", month) + "' order by t1.BARGAINCODE,t1.BargainName,t2.BargainTypeName";
                }
                // Replaces the survey completed-work query with the design new-contract one.
                pAdapter.SelectCommand.CommandText = strSQL;
                // Filled under tbBargain2, a name no earlier Fill used, so the loop sees only
                // design contracts.
                m_UserInfo.DataAdapterFill(pAdapter, pDataSet, "tbBargain2");

                // Each record adds one row. The sequence number continues from 1 because i was
                // reset after the previous subtotal.
                for (int j = 0; j < pDataSet.Tables["tbBargain2"].Rows.Count; j++)
                {
                    pDataRow = pDataSet.Tables["tbBargain2"].Rows[j];

                    //序号
                    i++;

                    ((pExcel.ActiveSheet as Excel._Worksheet).Rows[m, System.Reflection.Missing.Value] as Excel.Range).Insert(missing);
                    pExcel.Cells[m, 1] = i.ToString();
                    pExcel.Cells[m, 2] = pDataRow["BargainCode"].ToString();
                    pExcel.Cells[m, 3] = pDataRow["BargainName"].ToString();//合同名称
                    // Columns 2 to 6 are filled the same way as in the survey new-contract loop.
                    // Only the fee column below differs.
                    pExcel.Cells[m, 4] = pDataRow["BargainTypeName"].ToString();//合同类型
                    if (!DBNull.Value.Equals(pDataRow["PutonDate"]))
                        pExcel.Cells[m, 5] = DateTime.Parse(pDataRow["PutonDate"].ToString()).ToString("yyyy-MM-dd");//签订日期
                    else
                        pExcel.Cells[m, 5] = "";//签订日期
                    if (!DBNull.Value.Equals(pDataRow["EDate"]))
                        pExcel.Cells[m, 6] = DateTime.Parse(pDataRow["EDate"].ToString()).ToString("yyyy-MM-dd");//完成日期
                    else
                        pExcel.Cells[m, 6] = "";//完成日期
                    if (pDataRow["BargainAmount"].ToString().Trim() == "")
                        sValue1 = "0";
                    else
                        sValue1 = pDataRow["BargainAmount"].ToString();
                    pExcel.Cells[m, 7] = sValue1;//总金额/合同额/完成合同额
                    // After the amount is summed, the design fee is written only for codes 700 and
                    // 361 to 364. For code 362 with DesignMoney 80, column 8 shows 80 and
                    // curTotalCount2 grows by 80. For code 300, column 8 stays empty and the fee
                    // subtotal does not change. The comparison is exact text, so a code stored
                    // with extra spaces would not match.
                    curTotalCount1 += double.Parse(sValue1);

                    //勘察设计费
                    if (pDataRow["BargainTypeNum"].ToString() == "700" || pDataRow["BargainTypeNum"].ToString() == "361" || pDataRow["BargainTypeNum"].ToString() == "362"
                       || pDataRow["BargainTypeNum"].ToString() == "363" || pDataRow["BargainTypeNum"].ToString() == "364")
                    {
                        // A blank DesignMoney is written as 0 and adds nothing, like the amount
                        // and investment columns.
                        if (pDataRow["DesignMoney"].ToString().Trim() == "")
                            sValue2 = "0";
                        else
                            sValue2 = pDataRow["DesignMoney"].ToString();
                        pExcel.Cells[m, 8] = sValue2;
                        curTotalCount2 += double.Parse(sValue2);
                    }

                    //投资
                    if (pDataRow["Invest"].ToString().Trim() == "")
                        sValue3 = "0";
                    else
                        sValue3 = pDataRow["Invest"].ToString();
                    // Investment goes to column 9 for every design contract, whether or not a fee
                    // was written for it.
                    pExcel.Cells[m, 9] = sValue3;
                    curTotalCount3 += double.Parse(sValue3);

                    m++;
                }
                // Design new contracts feed all three grand totals: contract (5), design fee (6)
                // and investment (7).
                pExcel.Cells[iStatFlag[2], 7] = curTotalCount1.ToString();
                // Column 8 of this heading holds the fee subtotal, which only the 700 and 361 to
                // 364 rows fed.
                pExcel.Cells[iStatFlag[2], 8] = curTotalCount2.ToString();
                pExcel.Cells[iStatFlag[2], 9] = curTotalCount3.ToString();
                curTotalCount5 += curTotalCount1;
                curTotalCount6 += curTotalCount2;
                curTotalCount7 += curTotalCount3;
                i = 0;
                // All four per-section sums are cleared, while curTotalCount5 to 7 keep what this
                // section added.
                curTotalCount1 = curTotalCount2 = curTotalCount3 = curTotalCount4 = 0;


                //工程设计（勘察_工程设计完成合同额合计)
                ((pExcel.ActiveSheet as Excel._Worksheet).Rows[m, System.Reflection.Missing.Value] as Excel.Range).Insert(missing);
                // Heading for completed design work, written into the newly inserted row.
                pExcel.Cells[m, 3] = "工程设计完成合同额合计";
                iStatFlag[3] = m;
                // m moves below the heading so that the completed design rows go beneath it.
                m++;

                // Every branch of this section selects t2.DWORKPHASENUM, which the loop reads to
                // decide the fee column. Dropping it from a select list would make the row indexer
                // throw, and the catch would end the export.
                if (!isArmy)
                {
                    // Phase codes here are 100, 300 and 700 plus any code starting with 31, 35 or
                    // 36. The prefix test uses substring on the server and substr on SQLite,
                    // because SQLite has no substring function. Codes 312 and 313, used by the two
                    // sections below, also start with 31, so those rows are listed here as well.
                    strSQL = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM "
                            + "Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='100' or t2.DWORKPHASENUM='300' or t2.DWORKPHASENUM='700' or substring(t2.DWORKPHASENUM,1,2)='31' or substring(t2.DWORKPHASENUM,1,2)='35' or substring(t2.DWORKPHASENUM,1,2)='36') and Year(t1.EDate)=" + year + " and Month(t1.EDate)<=" + month + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        strSQL = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM "
                            + "Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='100' or t2.DWORKPHASENUM='300' or t2.DWORKPHASENUM='700' or substr(t2.DWORKPHASENUM,1,2)='31' or substr(t2.DWORKPHASENUM,1,2)='35' or substr(t2.DWORKPHASENUM,1,2)='36') and strftime('%Y',t1.EDate)='" + year + "' and strftime('%m',t1.EDate)<='" + String.Format("{0:D2}", month) + "' order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    }
                }
                else
                {
                    // Army variant: same phase codes and prefixes, limited to ARMYINNEROP=1.
                    strSQL = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM "
                            + "Where t1.EDate is NOT NULL and ARMYINNEROP=1 and (t2.DWORKPHASENUM='100' or t2.DWORKPHASENUM='300' or t2.DWORKPHASENUM='700' or substring(t2.DWORKPHASENUM,1,2)='31' or substring(t2.DWORKPHASENUM,1,2)='35' or substring(t2.DWORKPHASENUM,1,2)='36') and Year(t1.EDate)=" + year + " and Month(t1.EDate)<=" + month + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        strSQL = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM "
                            + "Where t1.EDate is NOT NULL and ARMYINNEROP=1 and (t2.DWORKPHASENUM='100' or t2.DWORKPHASENUM='300' or t2.DWORKPHASENUM='700' or substr(t2.DWORKPHASENUM,1,2)='31' or substr(t2.DWORKPHASENUM,1,2)='35' or substr(t2.DWORKPHASENUM,1,2)='36') and strftime('%Y',t1.EDate)='" + year + "' and strftime('%m',t1.EDate)<='" + String.Format("{0:D2}", month) + "' order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    }
                }
                // Replaces the design new-contract query with the completed design query for this
                // run's database type.
                pAdapter.SelectCommand.CommandText = strSQL;
                // tbOp2 holds the completed design rows that the loop below reads.
                m_UserInfo.DataAdapterFill(pAdapter, pDataSet, "tbOp2");

                // One sheet row is inserted and filled per completed design record, in ORDER BY
                // order.
                for (int j = 0; j < pDataSet.Tables["tbOp2"].Rows.Count; j++)
                {
                    pDataRow = pDataSet.Tables["tbOp2"].Rows[j];

                    //序号
                    i++;

                    ((pExcel.ActiveSheet as Excel._Worksheet).Rows[m, System.Reflection.Missing.Value] as Excel.Range).Insert(missing);
                    pExcel.Cells[m, 1] = i.ToString();
                    pExcel.Cells[m, 2] = pDataRow["BARGAINCODE"].ToString();
                    // DataRow lookups by column name fall back to a case-insensitive match. This
                    // is why OpName, BDate and FINISHINVEST find the columns selected as OPNAME,
                    // BDATE and FinishInvest.
                    pExcel.Cells[m, 3] = pDataRow["OpName"].ToString();//合同名称
                    pExcel.Cells[m, 4] = pDataRow["DWORKPHASENAME"].ToString();//合同类型
                    if (!DBNull.Value.Equals(pDataRow["BDate"]))
                        pExcel.Cells[m, 5] = DateTime.Parse(pDataRow["BDate"].ToString()).ToString("yyyy-MM-dd");//签订日期
                    else
                        pExcel.Cells[m, 5] = "";//签订日期
                    pExcel.Cells[m, 6] = DateTime.Parse(pDataRow["EDATE"].ToString()).ToString("yyyy-MM-dd");//完成日期
                    // A blank completed amount counts as 0, as in every loop of this method.
                    if (pDataRow["FinishBargainAmount"].ToString().Trim() == "")
                        sValue1 = "0";
                    else
                        sValue1 = pDataRow["FinishBargainAmount"].ToString();
                    pExcel.Cells[m, 7] = sValue1;//总金额/合同额/完成合同额
                    curTotalCount1 += double.Parse(sValue1);

                    //勘察设计费
                    if (pDataRow["DWORKPHASENUM"].ToString() == "700" || pDataRow["DWORKPHASENUM"].ToString() == "361" || pDataRow["DWORKPHASENUM"].ToString() == "362"
                        || pDataRow["DWORKPHASENUM"].ToString() == "363" || pDataRow["DWORKPHASENUM"].ToString() == "364")
                    {
                        // sValue1 is reused here for the fee after the amount has already been
                        // written and summed. The order of these steps matters.
                        if (pDataRow["SpecDesignCharge"].ToString().Trim() == "")
                            sValue1 = "0";
                        else
                            sValue1 = pDataRow["SpecDesignCharge"].ToString();
                        // The fee here comes from the operation's SpecDesignCharge, not from the
                        // contract's DesignMoney used in the new-contract loops. As there, only
                        // phases 700 and 361 to 364 write it.
                        pExcel.Cells[m, 8] = sValue1;
                        curTotalCount2 += double.Parse(sValue1);
                    }

                    //投资
                    if (pDataRow["FINISHINVEST"].ToString().Trim() == "")
                        sValue2 = "0";
                    else
                        sValue2 = pDataRow["FINISHINVEST"].ToString();
                    // Column 9 here holds FINISHINVEST, the completed investment, rather than the
                    // contract's Invest.
                    pExcel.Cells[m, 9] = sValue2;
                    curTotalCount3 += double.Parse(sValue2);

                    //建筑面积
                    if (pDataRow["BUILDAREA"].ToString().Trim() == "")
                        sValue3 = "0";
                    else
                        sValue3 = pDataRow["BUILDAREA"].ToString();
                    // Building area is written to column 10 and summed into curTotalCount4. This
                    // loop and the two area loops below are the only ones that fill column 10.
                    pExcel.Cells[m, 10] = sValue3;
                    curTotalCount4 += double.Parse(sValue3);
                    m++;
                }
                // This is the only section that fills all four subtotal columns and adds to all
                // four grand totals, including building area (8).
                pExcel.Cells[iStatFlag[3], 7] = curTotalCount1.ToString();
                pExcel.Cells[iStatFlag[3], 8] = curTotalCount2.ToString();
                pExcel.Cells[iStatFlag[3], 9] = curTotalCount3.ToString();
                pExcel.Cells[iStatFlag[3], 10] = curTotalCount4.ToString();
                curTotalCount5 += curTotalCount1;
                curTotalCount6 += curTotalCount2;
                curTotalCount7 += curTotalCount3;
                // Row 5's column 10 therefore reflects only this section's area, because the two
                // area sections below leave curTotalCount8 as it is.
                curTotalCount8 += curTotalCount4;
                i = 0;
                curTotalCount1 = curTotalCount2 = curTotalCount3 = curTotalCount4 = 0;

                //初步设计完成投资额、建筑面积
                ((pExcel.ActiveSheet as Excel._Worksheet).Rows[m, System.Reflection.Missing.Value] as Excel.Range).Insert(missing);
                // Preliminary-design investment and area. This subtotal is shown on the sheet but
                // is never added to curTotalCount5 to 8, so it does not change the grand totals in
                // row 5. Its rows are already inside the 31-prefix design section above.
                pExcel.Cells[m, 3] = "初步设计完成投资额、建筑面积";
                // The heading row index is kept so that the amount, investment and area subtotals
                // can be written back after the loop.
                iStatFlag[4] = m;
                m++;

                // Only phase 312 qualifies, and it is compared exactly, without the prefix test
                // used in the completed design section.
                if (!isArmy)
                {
                    strSQL = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM "
                            + "Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='312') and Year(t1.EDate)=" + year + " and Month(t1.EDate)<=" + month + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        strSQL = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM "
                            + "Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='312') and strftime('%Y',t1.EDate)='" + year + "' and strftime('%m',t1.EDate)<='" + String.Format("{0:D2}", month) + "' order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    }
                }
                else
                {
                    // Army variant of the 312 query, with the same joins and date window and
                    // ARMYINNEROP=1.
                    strSQL = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM "
                            + "Where t1.EDate is NOT NULL and ARMYINNEROP=1 and (t2.DWORKPHASENUM='312') and Year(t1.EDate)=" + year + " and Month(t1.EDate)<=" + month + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        strSQL = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM "
                            + "Where t1.EDate is NOT NULL and ARMYINNEROP=1 and (t2.DWORKPHASENUM='312') and strftime('%Y',t1.EDate)='" + year + "' and strftime('%m',t1.EDate)<='" + String.Format("{0:D2}", month) + "' order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    }
                }
                pAdapter.SelectCommand.CommandText = strSQL;
                // tbOp3 receives the 312 rows for the loop below.
                m_UserInfo.DataAdapterFill(pAdapter, pDataSet, "tbOp3");

                // Rows are written under the heading in the query's order. The sequence number
                // restarts with this section.
                for (int j = 0; j < pDataSet.Tables["tbOp3"].Rows.Count; j++)
                {
                    pDataRow = pDataSet.Tables["tbOp3"].Rows[j];

                    //序号
                    i++;

                    ((pExcel.ActiveSheet as Excel._Worksheet).Rows[m, System.Reflection.Missing.Value] as Excel.Range).Insert(missing);
                    pExcel.Cells[m, 1] = i.ToString();
                    pExcel.Cells[m, 2] = pDataRow["BARGAINCODE"].ToString();
                    pExcel.Cells[m, 3] = pDataRow["OpName"].ToString();//合同名称
                    // Column 4 shows the phase name from TBDESIGNWORKPHASEDIC. When the dictionary
                    // holds an entry for 312, every row of this section carries that same label.
                    pExcel.Cells[m, 4] = pDataRow["DWORKPHASENAME"].ToString();//合同类型
                    if (!DBNull.Value.Equals(pDataRow["BDate"]))
                        pExcel.Cells[m, 5] = DateTime.Parse(pDataRow["BDate"].ToString()).ToString("yyyy-MM-dd");//签订日期
                    else
                        pExcel.Cells[m, 5] = "";//签订日期
                    pExcel.Cells[m, 6] = DateTime.Parse(pDataRow["EDATE"].ToString()).ToString("yyyy-MM-dd");//完成日期
                    if (pDataRow["FinishBargainAmount"].ToString().Trim() == "")
                        sValue1 = "0";
                    else
                        sValue1 = pDataRow["FinishBargainAmount"].ToString();
                    pExcel.Cells[m, 7] = sValue1;//总金额/合同额/完成合同额
                    // The completed amount is shown per row and in this heading, but it is not
                    // passed on to curTotalCount5.
                    curTotalCount1 += double.Parse(sValue1);

                    //初步设计完成投资额
                    if (pDataRow["FINISHINVEST"].ToString().Trim() == "")
                        sValue2 = "0";
                    else
                        sValue2 = pDataRow["FINISHINVEST"].ToString();
                    // Completed investment for phase 312 goes to column 9 and into curTotalCount3.
                    pExcel.Cells[m, 9] = sValue2;
                    curTotalCount3 += double.Parse(sValue2);

                    //建筑面积
                    if (pDataRow["BUILDAREA"].ToString().Trim() == "")
                        sValue3 = "0";
                    else
                        sValue3 = pDataRow["BUILDAREA"].ToString();
                    // Building area for phase 312 goes to column 10 and into curTotalCount4.
                    pExcel.Cells[m, 10] = sValue3;
                    curTotalCount4 += double.Parse(sValue3);
                    m++;
                }
                // No column-8 subtotal is written for this section, because the loop never fills
                // design fee.
                pExcel.Cells[iStatFlag[4], 7] = curTotalCount1.ToString();
                pExcel.Cells[iStatFlag[4], 9] = curTotalCount3.ToString();
                pExcel.Cells[iStatFlag[4], 10] = curTotalCount4.ToString();
                // The grand totals are not touched here, matching the rule that this section is
                // for display only.
                i = 0;
                // This reset is needed because the section added to curTotalCount1, 3 and 4
                // without handing them on. Otherwise they would inflate the next section's
                // subtotals.
                curTotalCount1 = curTotalCount2 = curTotalCount3 = curTotalCount4 = 0;

                //施工图设计完成投资额、建筑面积
                ((pExcel.ActiveSheet as Excel._Worksheet).Rows[m, System.Reflection.Missing.Value] as Excel.Range).Insert(missing);
                // Construction-drawing investment and area. Like the preliminary-design section,
                // it is left out of the grand totals. The army variant again adds code 100.
                pExcel.Cells[m, 3] = "施工图设计完成投资额、建筑面积";
                // Heading row for phase 313, kept for the subtotal writes after the loop.
                iStatFlag[5] = m;
                m++;

                // Only phase 313 qualifies in every branch. The army branch differs only by
                // ARMYINNEROP=1.
                if (!isArmy)
                {
                    strSQL = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM "
                            + "Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='313') and Year(t1.EDate)=" + year + " and Month(t1.EDate)<=" + month + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        strSQL = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM "
                            + "Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='313') and strftime('%Y',t1.EDate)='" + year + "' and strftime('%m',t1.EDate)<='" + String.Format("{0:D2}", month) + "' order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    }
                }
                else
                {
                    strSQL = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM "
                            + "Where t1.EDate is NOT NULL and ARMYINNEROP=1 and (t2.DWORKPHASENUM='313') and Year(t1.EDate)=" + year + " and Month(t1.EDate)<=" + month + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        strSQL = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM "
                            + "Where t1.EDate is NOT NULL and ARMYINNEROP=1 and (t2.DWORKPHASENUM='313') and strftime('%Y',t1.EDate)='" + year + "' and strftime('%m',t1.EDate)<='" + String.Format("{0:D2}", month) + "' order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    }
                }
                //生成查看SQL字符串
                pAdapter.SelectCommand.CommandText = strSQL;
                // tbOp4 receives the 313 rows for the loop below.
                m_UserInfo.DataAdapterFill(pAdapter, pDataSet, "tbOp4");

                // Each 313 record fills columns 1 to 7, 9 and 10. Column 8 stays empty.
                for (int j = 0; j < pDataSet.Tables["tbOp4"].Rows.Count; j++)
                {
                    pDataRow = pDataSet.Tables["tbOp4"].Rows[j];

                    //序号
                    i++;

                    ((pExcel.ActiveSheet as Excel._Worksheet).Rows[m, System.Reflection.Missing.Value] as Excel.Range).Insert(missing);
                    pExcel.Cells[m, 1] = i.ToString();
                    pExcel.Cells[m, 2] = pDataRow["BARGAINCODE"].ToString();
                    pExcel.Cells[m, 3] = pDataRow["OpName"].ToString();//合同名称
                    pExcel.Cells[m, 4] = pDataRow["DWORKPHASENAME"].ToString();//合同类型
                    if (!DBNull.Value.Equals(pDataRow["BDate"]))
                        pExcel.Cells[m, 5] = DateTime.Parse(pDataRow["BDate"].ToString()).ToString("yyyy-MM-dd");//签订日期
                    else
                        pExcel.Cells[m, 5] = "";//签订日期
                    pExcel.Cells[m, 6] = DateTime.Parse(pDataRow["EDATE"].ToString()).ToString("yyyy-MM-dd");//完成日期
                    if (pDataRow["FinishBargainAmount"].ToString().Trim() == "")
                        sValue1 = "0";
                    else
                        sValue1 = pDataRow["FinishBargainAmount"].ToString();
                    // Column 7 shows each completed amount, summed into curTotalCount1 for this
                    // heading only.
                    pExcel.Cells[m, 7] = sValue1;//总金额/合同额/完成合同额
                    curTotalCount1 += double.Parse(sValue1);


                    //施工图设计完成投资额
                    if (pDataRow["FINISHINVEST"].ToString().Trim() == "")
                        sValue2 = "0";
                    else
                        sValue2 = pDataRow["FINISHINVEST"].ToString();
                    pExcel.Cells[m, 9] = sValue2;
                    curTotalCount3 += double.Parse(sValue2);

                    //建筑面积
                    if (pDataRow["BUILDAREA"].ToString().Trim() == "")
                        sValue3 = "0";
                    else
                        sValue3 = pDataRow["BUILDAREA"].ToString();
                    // Area goes to column 10. Together with column 9 it is the purpose of this
                    // section.
                    pExcel.Cells[m, 10] = sValue3;
                    curTotalCount4 += double.Parse(sValue3);
                    m++;
                }
                // Subtotals are shown only. curTotalCount5 to 8 are left unchanged.
                pExcel.Cells[iStatFlag[5], 7] = curTotalCount1.ToString();
                pExcel.Cells[iStatFlag[5], 9] = curTotalCount3.ToString();
                // The area subtotal ends up only on this heading. It never reaches row 5.
                pExcel.Cells[iStatFlag[5], 10] = curTotalCount4.ToString();
                i = 0;
                curTotalCount1 = curTotalCount2 = curTotalCount3 = curTotalCount4 = 0;

                //工程技术管理服务新签合同额合计
                ((pExcel.ActiveSheet as Excel._Worksheet).Rows[m, System.Reflection.Missing.Value] as Excel.Range).Insert(missing);
                // Heading for technical service new contracts.
                pExcel.Cells[m, 3] = "工程技术管理服务新签合同额合计";
                iStatFlag[6] = m;
                m++;

                // The technical-service code set is 400, 401, 410, 420, 500, 710 and 900.
                strSQL = "select t1.BargainCode,t1.BargainTypeNum,t1.BargainName,t1.ProjectPlaceNum,t2.BargainTypeName,t1.PutonDate,t1.EDate,t1.BargainAmount,t1.DesignMoney,t1.Invest from tbBargain t1 left join tbBargainTypeDic t2 on t1.BargainTypeNum=t2.BargainTypeNum "
                            + "Where t1.BargainTypeNum is not null and t1.PutonDate is NOT NULL and (t1.BargainTypeNum='400' or t1.BargainTypeNum='401' or t1.BargainTypeNum='500' or t1.BargainTypeNum='710' or t1.BargainTypeNum='900' or t1.BargainTypeNum='410' or t1.BargainTypeNum='420') and Year(t1.PutonDate)=" + year + " and Month(t1.PutonDate)<=" + month + " order by t1.BARGAINCODE,t1.BargainName,t2.BargainTypeName";
                // The SQLite text lists the same seven codes with the strftime date window.
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    strSQL = "select t1.BargainCode,t1.BargainTypeNum,t1.BargainName,t1.ProjectPlaceNum,t2.BargainTypeName,t1.PutonDate,t1.EDate,t1.BargainAmount,t1.DesignMoney,t1.Invest from tbBargain t1 left join tbBargainTypeDic t2 on t1.BargainTypeNum=t2.BargainTypeNum "
                            + "Where t1.BargainTypeNum is not null and t1.PutonDate is NOT NULL and (t1.BargainTypeNum='400' or t1.BargainTypeNum='401' or t1.BargainTypeNum='500' or t1.BargainTypeNum='710' or t1.BargainTypeNum='900' or t1.BargainTypeNum='410' or t1.BargainTypeNum='420') and strftime('%Y',t1.PutonDate)='" + year
                            + "' and strftime('%m',t1.PutonDate)<='" + String.Format("{0:D2}", month) + "' order by t1.BARGAINCODE,t1.BargainName,t2.BargainTypeName";
                }
                pAdapter.SelectCommand.CommandText = strSQL;
                // tbBargain3 receives technical service contracts for the loop below.
                m_UserInfo.DataAdapterFill(pAdapter, pDataSet, "tbBargain3");

                for (int j = 0; j < pDataSet.Tables["tbBargain3"].Rows.Count; j++)
                {
                    pDataRow = pDataSet.Tables["tbBargain3"].Rows[j];

                    //序号
                    i++;

                    ((pExcel.ActiveSheet as Excel._Worksheet).Rows[m, System.Reflection.Missing.Value] as Excel.Range).Insert(missing);
                    pExcel.Cells[m, 1] = i.ToString();
                    pExcel.Cells[m, 2] = pDataRow["BargainCode"].ToString();
                    pExcel.Cells[m, 3] = pDataRow["BargainName"].ToString();//合同名称
                    pExcel.Cells[m, 4] = pDataRow["BargainTypeName"].ToString();//合同类型
                    if (!DBNull.Value.Equals(pDataRow["PutonDate"]))
                        pExcel.Cells[m, 5] = DateTime.Parse(pDataRow["PutonDate"].ToString()).ToString("yyyy-MM-dd");//签订日期
                    else
                        pExcel.Cells[m, 5] = "";//签订日期
                    // An open contract leaves column 6 empty, as in the other new-contract loops.
                    if (!DBNull.Value.Equals(pDataRow["EDate"]))
                        pExcel.Cells[m, 6] = DateTime.Parse(pDataRow["EDate"].ToString()).ToString("yyyy-MM-dd");//完成日期
                    else
                        pExcel.Cells[m, 6] = "";//完成日期
                    if (pDataRow["BargainAmount"].ToString().Trim() == "")
                        sValue1 = "0";
                    else
                        sValue1 = pDataRow["BargainAmount"].ToString();
                    pExcel.Cells[m, 7] = sValue1;//总金额/合同额/完成合同额
                    curTotalCount1 += double.Parse(sValue1);

                    if (pDataRow["Invest"].ToString().Trim() == "")
                        sValue2 = "0";
                    else
                        sValue2 = pDataRow["Invest"].ToString();
                    // Column 9 holds Invest. Column 8 stays empty because no fee is written for
                    // technical service contracts.
                    pExcel.Cells[m, 9] = sValue2;
                    curTotalCount3 += double.Parse(sValue2);

                    m++;
                }
                // Subtotals go to columns 7 and 9 only. Column 8 of this freshly inserted heading
                // row stays empty.
                pExcel.Cells[iStatFlag[6], 7] = curTotalCount1.ToString();
                pExcel.Cells[iStatFlag[6], 9] = curTotalCount3.ToString();
                // Technical-service new contracts add to the contract and investment grand totals,
                // but not to the design fee.
                curTotalCount5 += curTotalCount1;
                curTotalCount7 += curTotalCount3;
                i = 0;
                curTotalCount1 = curTotalCount2 = curTotalCount3 = curTotalCount4 = 0;

                //工程技术管理服务完成合同额合计
                ((pExcel.ActiveSheet as Excel._Worksheet).Rows[m, System.Reflection.Missing.Value] as Excel.Range).Insert(missing);
                // Heading for completed technical service work.
                pExcel.Cells[m, 3] = "工程技术管理服务完成合同额合计";
                iStatFlag[7] = m;
                m++;

                // For example, phase codes '41' and '4001' both pass the first-character test,
                // while '540' does not.
                if (!isArmy)
                {
                    // Completed technical services match 500, 710, 900 and any phase code whose
                    // first character is '4'.
                    strSQL = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM "
                            + "Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='710' or t2.DWORKPHASENUM='500' or t2.DWORKPHASENUM='900' or substring(t2.DWORKPHASENUM,1,1)='4') and Year(t1.EDate)=" + year + " and Month(t1.EDate)<=" + month + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        strSQL = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM "
                            + "Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='710' or t2.DWORKPHASENUM='500' or t2.DWORKPHASENUM='900' or substr(t2.DWORKPHASENUM,1,1)='4') and strftime('%Y',t1.EDate)='" + year + "' and strftime('%m',t1.EDate)<='" + String.Format("{0:D2}", month) + "' order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    }
                }
                else
                {
                    // Army variant with the same phase codes, limited to ARMYINNEROP=1.
                    strSQL = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM "
                            + "Where t1.EDate is NOT NULL and ARMYINNEROP=1 and (t2.DWORKPHASENUM='710' or t2.DWORKPHASENUM='500' or t2.DWORKPHASENUM='900' or substring(t2.DWORKPHASENUM,1,1)='4') and Year(t1.EDate)=" + year + " and Month(t1.EDate)<=" + month + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        strSQL = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM "
                            + "Where t1.EDate is NOT NULL and ARMYINNEROP=1 and (t2.DWORKPHASENUM='710' or t2.DWORKPHASENUM='500' or t2.DWORKPHASENUM='900' or substr(t2.DWORKPHASENUM,1,1)='4') and strftime('%Y',t1.EDate)='" + year + "' and strftime('%m',t1.EDate)<='" + String.Format("{0:D2}", month) + "' order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    }
                }
                pAdapter.SelectCommand.CommandText = strSQL;
                // tbOp5 holds completed technical service rows.
                m_UserInfo.DataAdapterFill(pAdapter, pDataSet, "tbOp5");

                // Only columns 1 to 7 are filled in this loop.
                for (int j = 0; j < pDataSet.Tables["tbOp5"].Rows.Count; j++)
                {
                    pDataRow = pDataSet.Tables["tbOp5"].Rows[j];

                    //序号
                    i++;

                    ((pExcel.ActiveSheet as Excel._Worksheet).Rows[m, System.Reflection.Missing.Value] as Excel.Range).Insert(missing);
                    pExcel.Cells[m, 1] = i.ToString();
                    pExcel.Cells[m, 2] = pDataRow["BARGAINCODE"].ToString();
                    pExcel.Cells[m, 3] = pDataRow["OpName"].ToString();//合同名称
                    pExcel.Cells[m, 4] = pDataRow["DWORKPHASENAME"].ToString();//合同类型
                    if (!DBNull.Value.Equals(pDataRow["BDate"]))
                        pExcel.Cells[m, 5] = DateTime.Parse(pDataRow["BDate"].ToString()).ToString("yyyy-MM-dd");//签订日期
                    else
                        pExcel.Cells[m, 5] = "";//签订日期
                    pExcel.Cells[m, 6] = DateTime.Parse(pDataRow["EDATE"].ToString()).ToString("yyyy-MM-dd");//完成日期
                    if (pDataRow["FinishBargainAmount"].ToString().Trim() == "")
                        sValue1 = "0";
                    else
                        sValue1 = pDataRow["FinishBargainAmount"].ToString();
                    // The completed amount is the only figure written and summed for these rows.
                    pExcel.Cells[m, 7] = sValue1;//总金额/合同额/完成合同额
                    curTotalCount1 += double.Parse(sValue1);


                    m++;
                }
                // Only the completed-amount subtotal is written for this section.
                pExcel.Cells[iStatFlag[7], 7] = curTotalCount1.ToString();
                curTotalCount5 += curTotalCount1;
                i = 0;
                curTotalCount1 = curTotalCount2 = curTotalCount3 = curTotalCount4 = 0;

                //工程总承包新签合同额合计
                ((pExcel.ActiveSheet as Excel._Worksheet).Rows[m, System.Reflection.Missing.Value] as Excel.Range).Insert(missing);
                // Heading for general contracting new contracts.
                pExcel.Cells[m, 3] = "工程总承包新签合同额合计";
                iStatFlag[8] = m;
                m++;

                // General contracting takes only code 700. The same contracts are already counted
                // in the design new-contract section above.
                strSQL = "select t1.BargainCode,t1.BargainTypeNum,t1.BargainName,t1.ProjectPlaceNum,t2.BargainTypeName,t1.PutonDate,t1.EDate,t1.BargainAmount,t1.DesignMoney,t1.Invest from tbBargain t1 left join tbBargainTypeDic t2 on t1.BargainTypeNum=t2.BargainTypeNum "
                            + "Where t1.BargainTypeNum is not null and t1.PutonDate is NOT NULL and (t1.BargainTypeNum='700') and Year(t1.PutonDate)=" + year + " and Month(t1.PutonDate)<=" + month + " order by t1.BARGAINCODE,t1.BargainName,t2.BargainTypeName";
                // The SQLite text also selects code 700 only.
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    strSQL = "select t1.BargainCode,t1.BargainTypeNum,t1.BargainName,t1.ProjectPlaceNum,t2.BargainTypeName,t1.PutonDate,t1.EDate,t1.BargainAmount,t1.DesignMoney,t1.Invest from tbBargain t1 left join tbBargainTypeDic t2 on t1.BargainTypeNum=t2.BargainTypeNum "
                            + "Where t1.BargainTypeNum is not null and t1.PutonDate is NOT NULL and (t1.BargainTypeNum='700') and strftime('%Y',t1.PutonDate)='" + year + "' and strftime('%m',t1.PutonDate)<='" + String.Format("{0:D2}", month) + "' order by t1.BARGAINCODE,t1.BargainName,t2.BargainTypeName";
                }
                pAdapter.SelectCommand.CommandText = strSQL;
                // tbBargain4 receives the 700 contracts.
                m_UserInfo.DataAdapterFill(pAdapter, pDataSet, "tbBargain4");

                // Each 700 contract gets one row with amount and investment.
                for (int j = 0; j < pDataSet.Tables["tbBargain4"].Rows.Count; j++)
                {
                    pDataRow = pDataSet.Tables["tbBargain4"].Rows[j];

                    //序号
                    i++;

                    ((pExcel.ActiveSheet as Excel._Worksheet).Rows[m, System.Reflection.Missing.Value] as Excel.Range).Insert(missing);
                    pExcel.Cells[m, 1] = i.ToString();
                    pExcel.Cells[m, 2] = pDataRow["BargainCode"].ToString();
                    pExcel.Cells[m, 3] = pDataRow["BargainName"].ToString();//合同名称
                    pExcel.Cells[m, 4] = pDataRow["BargainTypeName"].ToString();//合同类型
                    if (!DBNull.Value.Equals(pDataRow["PutonDate"]))
                        pExcel.Cells[m, 5] = DateTime.Parse(pDataRow["PutonDate"].ToString()).ToString("yyyy-MM-dd");//签订日期
                    else
                        pExcel.Cells[m, 5] = "";//签订日期
                    if (!DBNull.Value.Equals(pDataRow["EDate"]))
                        pExcel.Cells[m, 6] = DateTime.Parse(pDataRow["EDate"].ToString()).ToString("yyyy-MM-dd");//完成日期
                    else
                        pExcel.Cells[m, 6] = "";//完成日期
                    if (pDataRow["BargainAmount"].ToString().Trim() == "")
                        sValue1 = "0";
                    else
                        sValue1 = pDataRow["BargainAmount"].ToString();
                    pExcel.Cells[m, 7] = sValue1;//总金额/合同额/完成合同额
                    curTotalCount1 += double.Parse(sValue1);

                    if (pDataRow["Invest"].ToString().Trim() == "")
                        sValue2 = "0";
                    else
                        sValue2 = pDataRow["Invest"].ToString();
                    // Investment is written and summed, but DesignMoney is not, although the
                    // design section writes a fee for the same 700 contracts.
                    pExcel.Cells[m, 9] = sValue2;
                    curTotalCount3 += double.Parse(sValue2);

                    m++;
                }
                // With no 700 contracts in the window, both subtotals show 0.
                pExcel.Cells[iStatFlag[8], 7] = curTotalCount1.ToString();
                pExcel.Cells[iStatFlag[8], 9] = curTotalCount3.ToString();
                curTotalCount5 += curTotalCount1;
                curTotalCount7 += curTotalCount3;
                i = 0;
                curTotalCount1 = curTotalCount2 = curTotalCount3 = curTotalCount4 = 0;

                //工程总承包完成合同额合计
                ((pExcel.ActiveSheet as Excel._Worksheet).Rows[m, System.Reflection.Missing.Value] as Excel.Range).Insert(missing);
                // Heading for completed general contracting work.
                pExcel.Cells[m, 3] = "工程总承包完成合同额合计";
                iStatFlag[9] = m;
                m++;

                if (!isArmy)
                {
                    // Completed general contracting matches phase 700 or 670. Phase 670 also
                    // starts with '6', so those rows appear again in the overseas completed
                    // section.
                    strSQL = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM "
                            + "Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='700' or t2.DWORKPHASENUM='670') and Year(t1.EDate)=" + year + " and Month(t1.EDate)<=" + month + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        strSQL = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM "
                            + "Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='700' or t2.DWORKPHASENUM='670') and strftime('%Y',t1.EDate)='" + year + "' and strftime('%m',t1.EDate)<='" + String.Format("{0:D2}", month) + "' order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    }
                }
                else
                {
                    // Army variant with phases 700 and 670, limited to ARMYINNEROP=1.
                    strSQL = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM "
                            + "Where t1.EDate is NOT NULL and ARMYINNEROP=1 and (t2.DWORKPHASENUM='700' or t2.DWORKPHASENUM='670') and Year(t1.EDate)=" + year + " and Month(t1.EDate)<=" + month + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        strSQL = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM "
                            + "Where t1.EDate is NOT NULL and ARMYINNEROP=1 and (t2.DWORKPHASENUM='700' or t2.DWORKPHASENUM='670') and strftime('%Y',t1.EDate)='" + year + "' and strftime('%m',t1.EDate)<='" + String.Format("{0:D2}", month) + "' order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    }
                }
                pAdapter.SelectCommand.CommandText = strSQL;
                // tbOp6 receives the 700 and 670 completions.
                m_UserInfo.DataAdapterFill(pAdapter, pDataSet, "tbOp6");

                // One row per completion, ordered by bargain code, operation name and phase name.
                for (int j = 0; j < pDataSet.Tables["tbOp6"].Rows.Count; j++)
                {
                    pDataRow = pDataSet.Tables["tbOp6"].Rows[j];

                    //序号
                    i++;

                    ((pExcel.ActiveSheet as Excel._Worksheet).Rows[m, System.Reflection.Missing.Value] as Excel.Range).Insert(missing);
                    pExcel.Cells[m, 1] = i.ToString();
                    pExcel.Cells[m, 2] = pDataRow["BARGAINCODE"].ToString();
                    pExcel.Cells[m, 3] = pDataRow["OpName"].ToString();//合同名称
                    pExcel.Cells[m, 4] = pDataRow["DWORKPHASENAME"].ToString();//合同类型
                    if (!DBNull.Value.Equals(pDataRow["BDate"]))
                        pExcel.Cells[m, 5] = DateTime.Parse(pDataRow["BDate"].ToString()).ToString("yyyy-MM-dd");//签订日期
                    else
                        pExcel.Cells[m, 5] = "";//签订日期
                    pExcel.Cells[m, 6] = DateTime.Parse(pDataRow["EDATE"].ToString()).ToString("yyyy-MM-dd");//完成日期
                    if (pDataRow["FinishBargainAmount"].ToString().Trim() == "")
                        sValue1 = "0";
                    else
                        sValue1 = pDataRow["FinishBargainAmount"].ToString();
                    pExcel.Cells[m, 7] = sValue1;//总金额/合同额/完成合同额
                    // Only the completed amount is written. Columns 8 to 10 stay empty on these
                    // rows.
                    curTotalCount1 += double.Parse(sValue1);
                    m++;
                }
                // Contract-amount subtotal only, which is added to grand total 5.
                pExcel.Cells[iStatFlag[9], 7] = curTotalCount1.ToString();
                curTotalCount5 += curTotalCount1;
                i = 0;
                curTotalCount1 = curTotalCount2 = curTotalCount3 = curTotalCount4 = 0;

                //境外工程新签合同额合计
                ((pExcel.ActiveSheet as Excel._Worksheet).Rows[m, System.Reflection.Missing.Value] as Excel.Range).Insert(missing);
                // Heading for overseas new contracts.
                pExcel.Cells[m, 3] = "境外工程新签合同额合计";
                iStatFlag[10] = m;
                m++;

                // Overseas means ProjectPlaceNum <> '100'. A NULL ProjectPlaceNum fails that test
                // and is left out. This set joins the survey and design codes, with the text range
                // ('350','365') and 700. Every row here is therefore also counted in an earlier
                // section, and again in the grand totals.
                strSQL = "select t1.BargainCode,t1.BargainTypeNum,t1.BargainName,t1.ProjectPlaceNum,t2.BargainTypeName,t1.PutonDate,t1.EDate,t1.BargainAmount,t1.DesignMoney,t1.Invest from tbBargain t1 left join tbBargainTypeDic t2 on t1.BargainTypeNum=t2.BargainTypeNum "
                            + "Where t1.BargainTypeNum is not null and t1.PutonDate is NOT NULL and ProjectPlaceNum<>'100' and (t1.BargainTypeNum='200' or t1.BargainTypeNum='210' or t1.BargainTypeNum='220' or t1.BargainTypeNum='230' or t1.BargainTypeNum='240' or t1.BargainTypeNum='100' or t1.BargainTypeNum='300' or t1.BargainTypeNum='301' or t1.BargainTypeNum='321' or t1.BargainTypeNum='329' or (t1.BargainTypeNum>'350' and t1.BargainTypeNum<'365') or t1.BargainTypeNum='700') and Year(t1.PutonDate)=" + year + " and Month(t1.PutonDate)<=" + month + " order by t1.BARGAINCODE,t1.BargainName,t2.BargainTypeName";
                // The SQLite text keeps the same ProjectPlaceNum test and code list.
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    strSQL = "select t1.BargainCode,t1.BargainTypeNum,t1.BargainName,t1.ProjectPlaceNum,t2.BargainTypeName,t1.PutonDate,t1.EDate,t1.BargainAmount,t1.DesignMoney,t1.Invest from tbBargain t1 left join tbBargainTypeDic t2 on t1.BargainTypeNum=t2.BargainTypeNum "
                            + "Where t1.BargainTypeNum is not null and t1.PutonDate is NOT NULL and ProjectPlaceNum<>'100' and (t1.BargainTypeNum='200' or t1.BargainTypeNum='210' or t1.BargainTypeNum='220' or t1.BargainTypeNum='230' or t1.BargainTypeNum='240' or t1.BargainTypeNum='100' or t1.BargainTypeNum='300' or t1.BargainTypeNum='301' or t1.BargainTypeNum='321' or t1.BargainTypeNum='329' or (t1.BargainTypeNum>'350' and t1.BargainTypeNum<'365') or t1.BargainTypeNum='700') and strftime('%Y',t1.PutonDate)='" + year
                            + "' and strftime('%m',t1.PutonDate)<='" + String.Format("{0:D2}", month) + "' order by t1.BARGAINCODE,t1.BargainName,t2.BargainTypeName";
                }
                pAdapter.SelectCommand.CommandText = strSQL;
                // tbBargain5 receives overseas contracts for the loop below.
                m_UserInfo.DataAdapterFill(pAdapter, pDataSet, "tbBargain5");

                // Each overseas contract gets amount, an optional fee and investment.
                for (int j = 0; j < pDataSet.Tables["tbBargain5"].Rows.Count; j++)
                {
                    pDataRow = pDataSet.Tables["tbBargain5"].Rows[j];

                    //序号
                    i++;

                    ((pExcel.ActiveSheet as Excel._Worksheet).Rows[m, System.Reflection.Missing.Value] as Excel.Range).Insert(missing);
                    pExcel.Cells[m, 1] = i.ToString();
                    pExcel.Cells[m, 2] = pDataRow["BargainCode"].ToString();
                    pExcel.Cells[m, 3] = pDataRow["BargainName"].ToString();//合同名称
                    pExcel.Cells[m, 4] = pDataRow["BargainTypeName"].ToString();//合同类型
                    if (!DBNull.Value.Equals(pDataRow["PutonDate"]))
                        pExcel.Cells[m, 5] = DateTime.Parse(pDataRow["PutonDate"].ToString()).ToString("yyyy-MM-dd");//签订日期
                    else
                        pExcel.Cells[m, 5] = "";//签订日期
                    if (!DBNull.Value.Equals(pDataRow["EDate"]))
                        pExcel.Cells[m, 6] = DateTime.Parse(pDataRow["EDate"].ToString()).ToString("yyyy-MM-dd");//完成日期
                    else
                        pExcel.Cells[m, 6] = "";//完成日期
                    if (pDataRow["BargainAmount"].ToString().Trim() == "")
                        sValue1 = "0";
                    else
                        sValue1 = pDataRow["BargainAmount"].ToString();
                    pExcel.Cells[m, 7] = sValue1;//总金额/合同额/完成合同额
                    // The amount is summed before the fee check, as in the design loop.
                    curTotalCount1 += double.Parse(sValue1);

                    //勘察设计费
                    if (pDataRow["BargainTypeNum"].ToString() == "700" || pDataRow["BargainTypeNum"].ToString() == "361" || pDataRow["BargainTypeNum"].ToString() == "362"
                           || pDataRow["BargainTypeNum"].ToString() == "363" || pDataRow["BargainTypeNum"].ToString() == "364")
                    {
                        // The fee rule is the same as in the design section: only 700 and 361 to
                        // 364 write DesignMoney. A code such as 355 falls inside the range but
                        // gets no fee.
                        if (pDataRow["DesignMoney"].ToString().Trim() == "")
                            sValue2 = "0";
                        else
                            sValue2 = pDataRow["DesignMoney"].ToString();
                        pExcel.Cells[m, 8] = sValue2;
                        curTotalCount2 += double.Parse(sValue2);
                    }

                    if (pDataRow["Invest"].ToString().Trim() == "")
                        sValue3 = "0";
                    else
                        sValue3 = pDataRow["Invest"].ToString();
                    // Investment goes to column 9 for every overseas contract.
                    pExcel.Cells[m, 9] = sValue3;
                    curTotalCount3 += double.Parse(sValue3);
                    m++;
                }
                // The overseas new-contract subtotal feeds the contract, fee and investment grand
                // totals.
                pExcel.Cells[iStatFlag[10], 7] = curTotalCount1.ToString();
                pExcel.Cells[iStatFlag[10], 8] = curTotalCount2.ToString();
                pExcel.Cells[iStatFlag[10], 9] = curTotalCount3.ToString();
                curTotalCount5 += curTotalCount1;
                curTotalCount6 += curTotalCount2;
                curTotalCount7 += curTotalCount3;
                i = 0;
                curTotalCount1 = curTotalCount2 = curTotalCount3 = curTotalCount4 = 0;

                //境外工程完成合同额合计
                ((pExcel.ActiveSheet as Excel._Worksheet).Rows[m, System.Reflection.Missing.Value] as Excel.Range).Insert(missing);
                // Heading for completed overseas work, the twelfth and last section.
                pExcel.Cells[m, 3] = "境外工程完成合同额合计";
                iStatFlag[11] = m;
                m++;


                // These select lists leave out t2.DWORKPHASENUM, which this loop does not read.
                if (!isArmy)
                {
                    // Completed overseas work is any phase code starting with '6'. This is
                    // selected by phase, not by ProjectPlaceNum. Ordering here also includes the
                    // bargain name.
                    strSQL = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM "
                            + "Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (substring(t2.DWORKPHASENUM,1,1)='6') and Year(t1.EDate)=" + year + " and Month(t1.EDate)<=" + month + " order by t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME";
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        strSQL = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM "
                            + "Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (substr(t2.DWORKPHASENUM,1,1)='6') and strftime('%Y',t1.EDate)='" + year + "' and strftime('%m',t1.EDate)<='" + String.Format("{0:D2}", month) + "' order by t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME";
                    }
                }
                else
                {
                    // Army variant of the '6' prefix query, limited to ARMYINNEROP=1.
                    strSQL = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM "
                            + "Where t1.EDate is NOT NULL and ARMYINNEROP=1 and (substring(t2.DWORKPHASENUM,1,1)='6') and Year(t1.EDate)=" + year + " and Month(t1.EDate)<=" + month + " order by t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME";
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        strSQL = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM "
                            + "Where t1.EDate is NOT NULL and ARMYINNEROP=1 and (substr(t2.DWORKPHASENUM,1,1)='6') and strftime('%Y',t1.EDate)='" + year + "' and strftime('%m',t1.EDate)<='" + String.Format("{0:D2}", month) + "' order by t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME";
                    }
                }
                pAdapter.SelectCommand.CommandText = strSQL;
                // tbOp7 receives the overseas completions.
                m_UserInfo.DataAdapterFill(pAdapter, pDataSet, "tbOp7");

                // One row per completion, ordered by bargain code, bargain name, operation name
                // and phase name.
                for (int j = 0; j < pDataSet.Tables["tbOp7"].Rows.Count; j++)
                {
                    pDataRow = pDataSet.Tables["tbOp7"].Rows[j];

                    //序号
                    i++;

                    ((pExcel.ActiveSheet as Excel._Worksheet).Rows[m, System.Reflection.Missing.Value] as Excel.Range).Insert(missing);
                    pExcel.Cells[m, 1] = i.ToString();
                    pExcel.Cells[m, 2] = pDataRow["BARGAINCODE"].ToString();
                    pExcel.Cells[m, 3] = pDataRow["OpName"].ToString();//合同名称
                    pExcel.Cells[m, 4] = pDataRow["DWORKPHASENAME"].ToString();//合同类型
                    if (!DBNull.Value.Equals(pDataRow["BDate"]))
                        pExcel.Cells[m, 5] = DateTime.Parse(pDataRow["BDate"].ToString()).ToString("yyyy-MM-dd");//签订日期
                    else
                        pExcel.Cells[m, 5] = "";//签订日期
                    pExcel.Cells[m, 6] = DateTime.Parse(pDataRow["EDATE"].ToString()).ToString("yyyy-MM-dd");//完成日期
                    if (pDataRow["FinishBargainAmount"].ToString().Trim() == "")
                        sValue1 = "0";
                    else
                        sValue1 = pDataRow["FinishBargainAmount"].ToString();
                    // Only the completed amount is written for these rows.
                    pExcel.Cells[m, 7] = sValue1;//总金额/合同额/完成合同额
                    curTotalCount1 += double.Parse(sValue1);
                    m++;
                }
                // This is the last section. curTotalCount1 is not reset because nothing after it
                // reads the value.
                pExcel.Cells[iStatFlag[11], 7] = curTotalCount1.ToString();
                // Grand total 5 is complete after this line and is written to row 5 just below.
                curTotalCount5 += curTotalCount1;

                //合同额总计

                pExcel.Cells[5, 7] = curTotalCount5.ToString();

                //设计合计

                pExcel.Cells[5, 8] = curTotalCount6.ToString();

                //投资合计
                pExcel.Cells[5, 9] = curTotalCount7.ToString();
                // Row 5 is the grand-total row labelled at the start. It holds the sum of the
                // per-section totals that were added in, not of every subtotal row on the sheet.
                pExcel.Cells[5, 10] = curTotalCount8.ToString();

                // The loop bolds the 12 heading rows recorded in iStatFlag[0..11]. Adding or
                // removing a section requires changing both the array size and this bound.
                for (int j = 0; j <= 11; j++)
                {
                    ((pExcel.Cells[iStatFlag[j], 3]) as Excel.Range).Font.Bold = true;
                }

                (pExcel.ActiveWorkbook as Excel._Workbook).SaveAs(FileName, missing, null, null, false, false, Excel.XlSaveAsAccessMode.xlNoChange, null, null, null, null);
                // The return happens after SaveAs. Excel is still closed by the finally block, so
                // the workbook is not left open for the user.
                return true;
            }
            catch (Exception ex)
            {
                // Only the exception message is kept. The row reached and the SQL that failed are
                // not reported.
                strErrMsg = ex.Message;
                // Marking the workbook as saved stops Quit from raising a save prompt on the
                // hidden instance. Without it, Excel could wait for input that nobody can see.
                if (pExcel != null && pExcel.ActiveWorkbook != null)
                    (pExcel.ActiveWorkbook as Excel._Workbook).Saved = true;

                // The finally block runs before this value reaches the caller, so Excel has
                // already been shut down when false is returned.
                return false;
            }
            finally
            {
                // The command is disposed, while the adapter and the DataSet are only dropped,
                // with nothing called on them.
                if (pCommand != null)
                {
                    // The command exists only after the connection opened, so it is still null
                    // when InitConnection failed, and this step is then skipped.
                    pCommand.Dispose();
                    pCommand = null;
                }

                pDataSet = null;
                pAdapter = null;


                // Quit and then ReleaseComObject drop this code's reference to the Excel
                // application. Range and Worksheet objects fetched along the way are not released
                // one by one.
                if (pExcel != null)
                {
                    // Quit closes the workbook. On failure paths the Saved flag keeps it from
                    // prompting, and on success the workbook has just been saved under FileName.
                    pExcel.Quit();
                    // IsComObject guards ReleaseComObject, which throws for an object that is not
                    // a COM wrapper.
                    if (Marshal.IsComObject(pExcel)) Marshal.ReleaseComObject(pExcel);
                    pExcel = null;
                }

                // The collect and finalizer wait release any leftover COM wrappers before the
                // process sweep. KillProcess follows as a last step; it ends only the Excel process
                // this method started.
                GC.Collect();
                // WaitForPendingFinalizers blocks until the finalizers queued by the collection
                // have run, so wrappers for ranges and sheets are freed before the process is
                // ended.
                GC.WaitForPendingFinalizers();
                // This runs on every path, success included. If Excel failed to start, iExcelPid
                // is still 0 here.
                KillProcess("EXCEL", iExcelPid);
            }
        }

    }
}
