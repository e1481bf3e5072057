/*
 * Builds a year-to-date Excel report from a template workbook and saves it under a new name.
 * Twelve sections run in a fixed order, and each one writes a bold heading row and fills a table
 * by querying either contracts (tbBargain, filtered on PutonDate) or finished operations (tbOp
 * with its details, filtered on EDate). Each result row becomes one inserted worksheet row, and
 * the section subtotal is then written back onto the heading row. The row cursor j only moves
 * down, so the heading rows kept in task stay valid. The sumfin grand totals are written to row 5
 * at the end, and isArmy changes only the ARMYINNEROP filter of the operation queries and the
 * title. The finally block always quits Excel, releases the COM object and passes the captured
 * process id to KillProcess.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using Excel;
namespace Epdm.OperationLogic
{
    public partial class UploadFileInfoClass_New
    {
        #region 导出勘察设计从业单位按旬填报月度经营情况总表-2013
        /// <summary>
        /// 导出勘察设计从业单位按旬填报月度经营情况总表-2013
        /// </summary>
        public bool ExportSROperationDetail_2013(string TemplateFileName, string FileName, string strStatDate, bool isArmy, out string strErrMsg)
        {
            // Output: strErrMsg is empty on success and holds the message on failure. The return
            // value tells which of the two happened.
            strErrMsg = string.Empty;
            // xlApp is declared outside the try block so the catch block can mark the workbook
            // saved and the finally block can quit it. It stays null if the constructor throws,
            // and both blocks test for that.
            Excel.Application xlApp = null;
            // wSheet is used only to activate worksheet 1. All later writes go through xlApp.Cells
            // and xlApp.ActiveSheet, which refer to that sheet as long as no other sheet is
            // activated.
            Excel.Worksheet wSheet = null;
            // Missing.Value is what the interop layer passes for an omitted optional argument, so
            // each of the twelve optional parameters of Open takes Excel's own default.
            object missing = System.Reflection.Missing.Value;
            // The command, adapter and DataSet come from m_UserInfo only after the connection
            // opens. They are declared here as null so the finally block can dispose or drop
            // whatever was created before a failure.
            BelralinCommand xCmd = null;
            BelralinDataAdapter AdpView1 = null;
            DataSet GetDataSet = null;
            // Each section overwrites strSqlString, first with the generic text and then, for
            // SQLite, with the strftime variant, before copying it into CommandText.
            string strSqlString = string.Empty;
            // excelPid stays 0 when creating the Application fails, and 0 is then the value
            // KillProcess receives.
            int excelPid = 0;
            //戳生成Excel
            try
            {
                // Starting the Application needs Excel registered for COM on the machine that runs
                // this code. If it is not, the constructor throws, the catch block records the
                // message and the method returns false.
                xlApp = new Excel.Application();
                // The instance has no visible window, so nothing in this method can wait on a
                // user.
                xlApp.Visible = false;
                // The process id is taken right after start and before the template opens. If Open
                // or any later step throws, the finally block can still hand this instance's id to
                // KillProcess.
                excelPid = GetProcessId(xlApp.Hwnd);
                // The template is opened, and the result is written through SaveAs under FileName.
                // The template file itself is never saved over.
                xlApp.Workbooks.Open(TemplateFileName, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing);
                // Everything after this writes to the active sheet through xlApp.Cells. Worksheet
                // 1 must therefore be the active sheet for the rest of the export.
                wSheet = (Excel.Worksheet)xlApp.Worksheets[1];
                wSheet.Activate();

                //设置第一行"satrtyear"年度，统计时间的年度、月份
                int i = 0, j = 0;              //i是记录数，j是行号
                // rowNo is the running number written to column 1 of each detail row. It counts
                // records within one section only and goes back to 0 before the next section
                // starts.
                int rowNo = 0;
                // Each per-section sum belongs to one column: sum2 to column 7, sum3 to column 8,
                // sum7 to column 9 and sum8 to column 10. They are doubles built from parsed cell
                // text and are written back with ToString onto the section's heading row.
                double sum2 = 0, sum3 = 0, sum7 = 0, sum8 = 0;
                // The sumfin values add up section subtotals column by column and end up in row 5.
                // Only sections that explicitly add to them after their loop count toward those
                // grand totals.
                double sumfin2 = 0, sumfin3 = 0, sumfin7 = 0, sumfin8 = 0;
                // These hold a value's text after a blank has been replaced by "0", so the same
                // string is written to the cell and parsed for the sum. strtest1 is reused for
                // several columns in one row. That works because each use is written out and
                // summed before the next assignment.
                string strtest1, strtest2, strtest3;
                // strStatDate must be text that DateTime.Parse accepts. Otherwise the
                // FormatException is caught and the method returns false.
                int startyear = DateTime.Parse(strStatDate).Year;
                // Each call parses strStatDate again and gives the same date. For example,
                // "2013-03-15" gives startyear 2013 and startmonth 3, so every query below selects
                // records dated from January 1 through the end of March 2013.
                int startmonth = DateTime.Parse(strStatDate).Month;
                int startday = DateTime.Parse(strStatDate).Day;
                // The army prefix is added to whatever title the template already holds in A1.
                // Running the export again on a saved output would add the prefix a second time.
                if (isArmy)
                    xlApp.Cells[1, 1] = "军队" + ((Excel.Range)xlApp.Cells[1, 1]).Value2;
                // The period label reads January to the chosen month, where the queries stop.
                xlApp.Cells[2, 1] = startyear.ToString() + "年1月－" + startmonth.ToString() + "月";
                // Row 5 is the grand-total row. Column 3 gets the label here, and columns 7 to 10
                // get the sumfin values only after all twelve sections have run.
                xlApp.Cells[5, 3] = "总计";
                // j is the sheet row where the next heading or detail line goes. It starts at 6,
                // the first heading row, grows by one for each written row and never moves back.
                j = 6;
                // task stores the row of each section's heading, with indexes 0 to 11 in section
                // order. Subtotals can then be written there after the detail rows are inserted
                // below, and the headings can be made bold at the end.
                int[] task = new int[12];
                // On a connection failure InitConnection supplies the message. The method returns
                // false, and the finally block still closes Excel.
                if (!m_UserInfo.InitConnection(out strErrMsg))
                {
                    ((Excel.Workbook)xlApp.ActiveWorkbook).Saved = true;
                    return false;
                }
                // One command and one adapter serve all twelve queries. Each section replaces only
                // SelectCommand.CommandText before filling.
                xCmd = m_UserInfo.CreateCommand();
                // All result tables stay in this one DataSet under separate names, so every
                // section's rows remain in memory until the method ends.
                GetDataSet = new DataSet();
                // The adapter is built on xCmd, and each section sets the text of
                // AdpView1.SelectCommand before DataAdapterFill runs that query.
                AdpView1 = m_UserInfo.CreateDataAdapter(xCmd);

                #region 工程勘察新签合同额合计
                // The first heading goes into template row 6 as it stands, without an insert.
                // Every later section inserts a fresh row for its heading first.
                xlApp.Cells[j, 3] = "工程勘察新签合同额合计";
                // task[0] is 6 here, because j has not moved yet.
                task[0] = j;
                j = j + 1;
                ((Excel.Range)((Excel.Worksheet)xlApp.ActiveSheet).Rows[j, System.Reflection.Missing.Value]).Insert(System.Reflection.Missing.Value);
                // The year and month are appended to the SQL text as plain integers. Year() and
                // Month() keep PutonDate within startyear and months 1 through startmonth. Rows
                // with a null type code or a null PutonDate are excluded before that test, and
                // only type codes 200, 210, 220, 230 and 240 are taken.
                strSqlString = "select t1.BargainCode,t1.BargainTypeNum,t1.BargainName,t1.ProjectPlaceNum,t2.BargainTypeName,t1.PutonDate,t1.EDate,t1.BargainAmount,t1.DesignMoney,t1.Invest "
                        + "from tbBargain t1 left join tbBargainTypeDic t2 on t1.BargainTypeNum=t2.BargainTypeNum "
                        + "Where t1.BargainTypeNum is not null and t1.PutonDate is NOT NULL and (t1.BargainTypeNum='200' or t1.BargainTypeNum='210' or t1.BargainTypeNum='220' "
                        + "or t1.BargainTypeNum='230' or t1.BargainTypeNum='240') "
                        + "and Year(t1.PutonDate)=" + startyear + " and Month(t1.PutonDate)<=" + startmonth 
                        + " order by t1.BARGAINCODE,t1.BargainName,t2.BargainTypeName";
                // SQLite has no Year() or Month(), so this branch replaces the whole statement
                // with one that uses strftime. The columns, type codes and ORDER BY are the same,
                // and a change to one text has to be made in the other too.
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    // strftime returns text, so both sides are compared as strings, and the month
                    // is padded with D2 to keep that comparison in numeric order. For startmonth
                    // 3, "02" <= "03" is true and "11" <= "03" is false. An unpadded "3" would let
                    // "11" through, because '1' sorts before '3'. A date stored in a form strftime
                    // cannot read gives NULL, and the row drops out.
                    strSqlString = "select t1.BargainCode,t1.BargainTypeNum,t1.BargainName,t1.ProjectPlaceNum,t2.BargainTypeName,t1.PutonDate,t1.EDate,t1.BargainAmount,t1.DesignMoney,t1.Invest "
                        + "from tbBargain t1 left join tbBargainTypeDic t2 on t1.BargainTypeNum=t2.BargainTypeNum "
                        + "Where t1.BargainTypeNum is not null and t1.PutonDate is NOT NULL and (t1.BargainTypeNum='200' or t1.BargainTypeNum='210' or t1.BargainTypeNum='220' "
                        + "or t1.BargainTypeNum='230' or t1.BargainTypeNum='240') "
                        + "and strftime('%Y',t1.PutonDate)='" + startyear + "' and strftime('%m',t1.PutonDate)<='" + string.Format("{0:D2}", startmonth) + "'"
                        + " order by t1.BARGAINCODE,t1.BargainName,t2.BargainTypeName";
                }
                // This assignment comes after the SQLite override, so the adapter runs the variant
                // for the connected database. The fill then creates tbBargain1 inside GetDataSet.
                AdpView1.SelectCommand.CommandText = strSqlString;
                // Each section fills a table with a different name. DataAdapter.Fill appends rows
                // to an existing table, so reusing a name would mix one section's rows into the
                // next.
                m_UserInfo.DataAdapterFill(AdpView1, GetDataSet, "tbBargain1");
                // Rows arrive in the ORDER BY sequence, contract code first. The number in column
                // 1 restarts at 1 in every section.
                for (i = 0; i < GetDataSet.Tables["tbBargain1"].Rows.Count; i++)
                {
                    // Rows are read by index from the filled table, and the loop only reads them.
                    // The row count is taken again on every pass.
                    DataRow dr = GetDataSet.Tables["tbBargain1"].Rows[i];
                    //插入行
                    rowNo = rowNo + 1;
                    ((Excel.Range)((Excel.Worksheet)xlApp.ActiveSheet).Rows[j, System.Reflection.Missing.Value]).Insert(System.Reflection.Missing.Value);
                    xlApp.Cells[j, 1] = rowNo.ToString();
                    // For contract rows, columns 2 to 4 take the contract code, the contract name
                    // and the type name from the dictionary join. Because the join is a left join,
                    // a type code without a dictionary entry gives DBNull, and its ToString writes
                    // an empty cell.
                    xlApp.Cells[j, 2] = dr["BargainCode"].ToString();
                    xlApp.Cells[j, 3] = dr["BargainName"].ToString();
                    xlApp.Cells[j, 4] = dr["BargainTypeName"].ToString();
                    // The query requires PutonDate, so this branch always parses here. The value
                    // goes through ToString and then DateTime.Parse, both under the current
                    // culture, and is written as yyyy-MM-dd text such as 2013-03-05.
                    if (dr["PutonDate"] != DBNull.Value)
                        xlApp.Cells[j, 5] = DateTime.Parse(dr["PutonDate"].ToString()).ToString("yyyy-MM-dd");
                    else
                        xlApp.Cells[j, 5] = "";
                    // The contract queries do not filter EDate, so it can be DBNull. Column 6 then
                    // gets an empty string instead of a date.
                    if (dr["EDate"] != DBNull.Value)
                        xlApp.Cells[j, 6] = DateTime.Parse(dr["EDate"].ToString()).ToString("yyyy-MM-dd");
                    else
                        xlApp.Cells[j, 6] = "";
                    // Blank or NULL amounts are replaced by "0", so double.Parse does not fail on
                    // them. A non-numeric value would still throw, and the catch block would
                    // report it and return false.
                    if (dr["BargainAmount"].ToString().Trim() == "")
                        strtest1 = "0";
                    else
                        strtest1 = dr["BargainAmount"].ToString();
                    // The value is written to the cell as a string, while the subtotal is summed
                    // as a double. The cell shows the database text unchanged, for example "12.50"
                    // stays "12.50".
                    xlApp.Cells[j, 7] = strtest1;
                    // double.Parse uses the current culture, the same culture ToString used to
                    // produce the text. For example, amounts "12.50" and "7.5" bring sum2 to 20,
                    // which is later written to the heading as "20".
                    sum2 = sum2 + double.Parse(strtest1);
                    // Invest follows the same blank-to-"0" rule and feeds column 9 and sum7.
                    // Column 8 is never written in this section.
                    if (dr["Invest"].ToString().Trim() == "")
                        strtest3 = "0";
                    else
                        strtest3 = dr["Invest"].ToString();
                    xlApp.Cells[j, 9] = strtest3;
                    sum7 = sum7 + double.Parse(strtest3);
                    // After this step j points at the next free row, which is where the next
                    // insert in this loop or the next section's heading insert happens.
                    j = j + 1;
                }
                // The subtotal goes on the section's heading row, in the same columns as the
                // detail values. Here those are column 7 for the amount and column 9 for
                // investment. An empty result writes "0".
                xlApp.Cells[task[0], 7] = sum2.ToString();
                xlApp.Cells[task[0], 9] = sum7.ToString();
                // Only the amount and investment subtotals of the task[0] section reach the grand
                // totals. sumfin3 and sumfin8 are not touched here.
                sumfin2 = sumfin2 + sum2;
                sumfin7 = sumfin7 + sum7;
                #endregion
                #region 工程勘察完成合同额合计
                // Counters and subtotals are reset for each section. Only the sumfin totals carry
                // over from section to section.
                i = 0;
                rowNo = 0;
                sum2 = 0; sum3 = 0; sum7 = 0; sum8 = 0;
                ((Excel.Range)((Excel.Worksheet)xlApp.ActiveSheet).Rows[j, System.Reflection.Missing.Value]).Insert(System.Reflection.Missing.Value);
                // The heading row was just inserted at j. It lies below the previous section's
                // last detail row, with the blank row from the first insert now right under it.
                xlApp.Cells[j, 3] = "工程勘察完成合同额合计";
                // Rows are always inserted at j, and j only grows, so no insert happens above a
                // row already stored in task. That is why the stored heading rows stay valid until
                // the subtotals are written after each loop.
                task[1] = j;
                j = j + 1;
                // Only the operation queries depend on isArmy. The contract queries in the other
                // sections send the same text in both modes.
                if (!isArmy)
                {
                    // Non-army mode keeps operations whose ARMYINNEROP is NULL or anything other
                    // than 1. Army mode keeps only ARMYINNEROP=1. The two modes never share a row.
                    strSqlString = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME," +
                    "DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest," +
                    "BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join " +
                    "tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on " +
                    "t2.DWORKPHASENUM=t4.DWORKPHASENUM " +
                    " Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='200' or t2.DWORKPHASENUM='210' or t2.DWORKPHASENUM='220' " +
                    "or t2.DWORKPHASENUM='230' or t2.DWORKPHASENUM='240') and Year(t1.EDate)=" + startyear +
                    " and Month(t1.EDate)<=" + startmonth
                    + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    // The SQLite text uses left joins where the other text uses inner joins. The
                    // WHERE clause tests t2.DWORKPHASENUM, so an operation without a detail row
                    // still drops out. An operation whose BargainNum matches no contract, however,
                    // is listed only under SQLite.
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        // strftime('%m',t1.EDate) is compared with the D2-padded month for the
                        // same reason as in the contract queries. A year of 2013 is compared as
                        // the text '2013'.
                        strSqlString = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME," +
                        "DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest," +
                        "BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join " +
                        "tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on " +
                        "t2.DWORKPHASENUM=t4.DWORKPHASENUM " +
                        " Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='200' or t2.DWORKPHASENUM='210' or t2.DWORKPHASENUM='220' " +
                        "or t2.DWORKPHASENUM='230' or t2.DWORKPHASENUM='240') and strftime('%Y',t1.EDate)='" + startyear + "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", startmonth) + "'"
                        + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    }
                }
                else
                {
                    // The army variant differs only in the ARMYINNEROP filter. The phase codes and
                    // date range are the same as the non-army query, and should be kept in step
                    // with it.
                    strSqlString = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME," +
                    "DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest," +
                    "BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join " +
                    "tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on " +
                    "t2.DWORKPHASENUM=t4.DWORKPHASENUM " +
                    " Where t1.EDate is NOT NULL and ARMYINNEROP=1 and (t2.DWORKPHASENUM='200' or t2.DWORKPHASENUM='210' or t2.DWORKPHASENUM='220' " +
                    "or t2.DWORKPHASENUM='230' or t2.DWORKPHASENUM='240') and Year(t1.EDate)=" + startyear +
                    " and Month(t1.EDate)<=" + startmonth
                    + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        strSqlString = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME," +
                        "DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest," +
                        "BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join " +
                        "tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on " +
                        "t2.DWORKPHASENUM=t4.DWORKPHASENUM " +
                        " Where t1.EDate is NOT NULL and ARMYINNEROP=1 and (t2.DWORKPHASENUM='200' or t2.DWORKPHASENUM='210' or t2.DWORKPHASENUM='220' " +
                        "or t2.DWORKPHASENUM='230' or t2.DWORKPHASENUM='240') and strftime('%Y',t1.EDate)='" + startyear + "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", startmonth) + "'"
                        + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    }
                }
                AdpView1.SelectCommand.CommandText = strSqlString;
                // tbOp is the first operation table. Later operation sections fill tbOp2 to tbOp7,
                // so no two sections share a table.
                m_UserInfo.DataAdapterFill(AdpView1, GetDataSet, "tbOp");
                // The completed sections write the operation name into column 3 and the work phase
                // into column 4. The new-contract sections write the contract name and type there
                // instead.
                for (i = 0; i < GetDataSet.Tables["tbOp"].Rows.Count; i++)
                {
                    DataRow dr = GetDataSet.Tables["tbOp"].Rows[i];
                    //插入行
                    rowNo = rowNo + 1;
                    ((Excel.Range)((Excel.Worksheet)xlApp.ActiveSheet).Rows[j, System.Reflection.Missing.Value]).Insert(System.Reflection.Missing.Value);
                    xlApp.Cells[j, 1] = rowNo.ToString();
                    // In operation sections BARGAINCODE comes from t1, the operation row, not from
                    // the joined contract.
                    xlApp.Cells[j, 2] = dr["BARGAINCODE"].ToString();
                    xlApp.Cells[j, 3] = dr["OPNAME"].ToString();
                    // DWORKPHASENAME comes from a left join. A detail code missing from the
                    // dictionary leaves column 4 empty rather than dropping the row.
                    xlApp.Cells[j, 4] = dr["DWORKPHASENAME"].ToString();
                    // BDate can be NULL for an operation. In that case column 5 is written empty
                    // rather than parsed.
                    if (dr["BDate"] != DBNull.Value)
                        xlApp.Cells[j, 5] = DateTime.Parse(dr["BDate"].ToString()).ToString("yyyy-MM-dd");
                    else
                        xlApp.Cells[j, 5] = "";
                    // EDATE is parsed without a DBNull check. Every query for this table filters
                    // on t1.EDate IS NOT NULL, so the value is present. It still has to be text
                    // that DateTime.Parse accepts under the current culture.
                    xlApp.Cells[j, 6] = DateTime.Parse(dr["EDATE"].ToString()).ToString("yyyy-MM-dd");
                    // Only FinishBargainAmount goes to the sheet in this section, so columns 8 to
                    // 10 of its detail rows and of its heading stay empty.
                    if (dr["FinishBargainAmount"].ToString().Trim() == "")
                        strtest1 = "0";
                    else
                        strtest1 = dr["FinishBargainAmount"].ToString();
                    xlApp.Cells[j, 7] = strtest1;
                    sum2 = sum2 + double.Parse(strtest1);
                    j = j + 1;
                }
                xlApp.Cells[task[1], 7] = sum2.ToString();
                // Completed amounts go into the same sumfin2 as new-contract amounts, so row 5
                // column 7 combines both kinds.
                sumfin2 = sumfin2 + sum2;
                #endregion
                #region 工程设计新签合同额合计
                i = 0;
                rowNo = 0;
                sum2 = 0; sum3 = 0; sum7 = 0; sum8 = 0;
                ((Excel.Range)((Excel.Worksheet)xlApp.ActiveSheet).Rows[j, System.Reflection.Missing.Value]).Insert(System.Reflection.Missing.Value);
                xlApp.Cells[j, 3] = "工程设计新签合同额合计";
                task[2] = j;
                j = j + 1;
                // Type codes are compared as text. Among three-digit codes, >'350' and <'360'
                // takes '351' through '359' and leaves out '350' and '360'. The second range takes
                // '361' to '364' inclusive. Only codes in this list can reach the column 8 rule in
                // the loop below.
                strSqlString = "select t1.BargainCode,t1.BargainTypeNum,t1.BargainName,t1.ProjectPlaceNum,t2.BargainTypeName,t1.PutonDate,t1.EDate,t1.BargainAmount,t1.DesignMoney,t1.Invest "
                        + "from tbBargain t1 left join tbBargainTypeDic t2 on t1.BargainTypeNum=t2.BargainTypeNum "
                        + "Where t1.BargainTypeNum is not null and t1.PutonDate is NOT NULL and "
                        + "(t1.BargainTypeNum='100' or t1.BargainTypeNum='300' or t1.BargainTypeNum='301' or t1.BargainTypeNum='321' "
                        + "or t1.BargainTypeNum='329' or t1.BargainTypeNum='700' or (t1.BargainTypeNum>'350' and t1.BargainTypeNum<'360') "
                        + "or (t1.BargainTypeNum>='361' and t1.BargainTypeNum<='364')) "
                        + "and Year(t1.PutonDate)=" + startyear + " and Month(t1.PutonDate)<=" + startmonth
                        + " order by t1.BARGAINCODE,t1.BargainName,t2.BargainTypeName";
                // The SQLite text keeps the same code list and ranges, and only the date test
                // changes to strftime.
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    strSqlString = "select t1.BargainCode,t1.BargainTypeNum,t1.BargainName,t1.ProjectPlaceNum,t2.BargainTypeName,t1.PutonDate,t1.EDate,t1.BargainAmount,t1.DesignMoney,t1.Invest "
                        + "from tbBargain t1 left join tbBargainTypeDic t2 on t1.BargainTypeNum=t2.BargainTypeNum "
                        + "Where t1.BargainTypeNum is not null and t1.PutonDate is NOT NULL and "
                        + "(t1.BargainTypeNum='100' or t1.BargainTypeNum='300' or t1.BargainTypeNum='301' or t1.BargainTypeNum='321' "
                        + "or t1.BargainTypeNum='329' or t1.BargainTypeNum='700' or (t1.BargainTypeNum>'350' and t1.BargainTypeNum<'360') "
                        + "or (t1.BargainTypeNum>='361' and t1.BargainTypeNum<='364')) "
                        + "and strftime('%Y',t1.PutonDate)='" + startyear + "' and strftime('%m',t1.PutonDate)<='" + string.Format("{0:D2}", startmonth) + "'"
                        + " order by t1.BARGAINCODE,t1.BargainName,t2.BargainTypeName";
                }
                AdpView1.SelectCommand.CommandText = strSqlString;
                // tbBargain2 holds the contracts of the task[2] section.
                m_UserInfo.DataAdapterFill(AdpView1, GetDataSet, "tbBargain2");
                for (i = 0; i < GetDataSet.Tables["tbBargain2"].Rows.Count; i++)
                {
                    DataRow dr = GetDataSet.Tables["tbBargain2"].Rows[i];
                    //插入行
                    rowNo = rowNo + 1;
                    ((Excel.Range)((Excel.Worksheet)xlApp.ActiveSheet).Rows[j, System.Reflection.Missing.Value]).Insert(System.Reflection.Missing.Value);
                    xlApp.Cells[j, 1] = rowNo.ToString();
                    xlApp.Cells[j, 2] = dr["BargainCode"].ToString();
                    xlApp.Cells[j, 3] = dr["BargainName"].ToString();
                    xlApp.Cells[j, 4] = dr["BargainTypeName"].ToString();
                    if (dr["PutonDate"] != DBNull.Value)
                        xlApp.Cells[j, 5] = DateTime.Parse(dr["PutonDate"].ToString()).ToString("yyyy-MM-dd");
                    else
                        xlApp.Cells[j, 5] = "";
                    // As in the first section, a contract without EDate gets an empty column 6
                    // rather than a parse.
                    if (dr["EDate"] != DBNull.Value)
                        xlApp.Cells[j, 6] = DateTime.Parse(dr["EDate"].ToString()).ToString("yyyy-MM-dd");
                    else
                        xlApp.Cells[j, 6] = "";
                    if (dr["BargainAmount"].ToString().Trim() == "")
                        strtest1 = "0";
                    else
                        strtest1 = dr["BargainAmount"].ToString();
                    xlApp.Cells[j, 7] = strtest1;
                    // sum2 here includes every listed contract, whether or not its column 8 is
                    // filled.
                    sum2 = sum2 + double.Parse(strtest1);
                    // Only codes 700 and 361 to 364 fill column 8 and add to sum3. Every other row
                    // leaves column 8 blank. This list has to match the code ranges in the query
                    // above, or the design-fee subtotal will differ from the rows shown.
                    if (dr["BargainTypeNum"].ToString() == "700" || dr["BargainTypeNum"].ToString() == "361" || dr["BargainTypeNum"].ToString() == "362" || dr["BargainTypeNum"].ToString() == "363" || dr["BargainTypeNum"].ToString() == "364")
                    {
                        // DesignMoney is read only for the five codes in the condition above. A
                        // blank value writes "0" to column 8, so those rows always show a number
                        // there while other rows show nothing.
                        if (dr["DesignMoney"].ToString().Trim() == "")
                            strtest2 = "0";
                        else
                            strtest2 = dr["DesignMoney"].ToString();
                        xlApp.Cells[j, 8] = strtest2;
                        sum3 = sum3 + double.Parse(strtest2);
                    }
                    // Investment is written for every row of this section, including those with an
                    // empty column 8.
                    if (dr["Invest"].ToString().Trim() == "")
                        strtest3 = "0";
                    else
                        strtest3 = dr["Invest"].ToString();
                    xlApp.Cells[j, 9] = strtest3;
                    sum7 = sum7 + double.Parse(strtest3);
                    j = j + 1;
                }
                // For example, two contracts, one of type 700 with DesignMoney 30 and one of type
                // 100 with none, give a column 8 subtotal of 30. Column 7 still adds both amounts.
                xlApp.Cells[task[2], 7] = sum2.ToString();
                xlApp.Cells[task[2], 8] = sum3.ToString();
                xlApp.Cells[task[2], 9] = sum7.ToString();
                // The task[2] section feeds all three of sumfin2, sumfin3 and sumfin7.
                sumfin2 = sumfin2 + sum2;
                sumfin3 = sumfin3 + sum3;
                sumfin7 = sumfin7 + sum7;
                #endregion
                #region 工程设计完成合同额合计
                i = 0;
                rowNo = 0;
                sum2 = 0; sum3 = 0; sum7 = 0; sum8 = 0;
                ((Excel.Range)((Excel.Worksheet)xlApp.ActiveSheet).Rows[j, System.Reflection.Missing.Value]).Insert(System.Reflection.Missing.Value);
                xlApp.Cells[j, 3] = "工程设计完成合同额合计";
                // task[3] is this heading's row. Everything below it until the next heading is
                // this section's detail.
                task[3] = j;
                j = j + 1;
                if (!isArmy)
                {
                    // This query also selects t2.DWORKPHASENUM, because the loop tests it for the
                    // column 8 rule. The substring tests take every code that starts with 31, 35
                    // or 36, so codes 312 and 313 are listed here and again in the two sections
                    // that follow.
                    strSqlString = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest," +
                    "BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join " +
                    "tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on " +
                    "t2.DWORKPHASENUM=t4.DWORKPHASENUM " +
                    " Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='100' or t2.DWORKPHASENUM='300' or t2.DWORKPHASENUM='700' " +
                    "or substring(t2.DWORKPHASENUM,1,2)='31' or substring(t2.DWORKPHASENUM,1,2)='35' or substring(t2.DWORKPHASENUM,1,2)='36') and Year(t1.EDate)=" + startyear +
                    " and Month(t1.EDate)<=" + startmonth
                    + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    // SQLite spells the function substr, and the dates go through strftime. The
                    // code list is the same as in the text above.
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        strSqlString = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest," +
                        "BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join " +
                        "tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on " +
                        "t2.DWORKPHASENUM=t4.DWORKPHASENUM " +
                        " Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='100' or t2.DWORKPHASENUM='300' or t2.DWORKPHASENUM='700' " +
                        "or substr(t2.DWORKPHASENUM,1,2)='31' or substr(t2.DWORKPHASENUM,1,2)='35' or substr(t2.DWORKPHASENUM,1,2)='36') and strftime('%Y',t1.EDate)='" + startyear + "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", startmonth) + "'"
                        + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    }
                }
                else
                {
                    // The army text keeps the same exact codes and prefix tests, with
                    // ARMYINNEROP=1 in place of the NULL-or-not-1 test.
                    strSqlString = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest," +
                    "BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join " +
                    "tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on " +
                    "t2.DWORKPHASENUM=t4.DWORKPHASENUM " +
                    " Where t1.EDate is NOT NULL and ARMYINNEROP=1 and (t2.DWORKPHASENUM='100' or t2.DWORKPHASENUM='300' or t2.DWORKPHASENUM='700' " +
                    "or substring(t2.DWORKPHASENUM,1,2)='31' or substring(t2.DWORKPHASENUM,1,2)='35' or substring(t2.DWORKPHASENUM,1,2)='36') and Year(t1.EDate)=" + startyear +
                    " and Month(t1.EDate)<=" + startmonth
                    + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        strSqlString = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest," +
                        "BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join " +
                        "tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on " +
                        "t2.DWORKPHASENUM=t4.DWORKPHASENUM " +
                        " Where t1.EDate is NOT NULL and ARMYINNEROP=1 and (t2.DWORKPHASENUM='100' or t2.DWORKPHASENUM='300' or t2.DWORKPHASENUM='700' " +
                        "or substr(t2.DWORKPHASENUM,1,2)='31' or substr(t2.DWORKPHASENUM,1,2)='35' or substr(t2.DWORKPHASENUM,1,2)='36') and strftime('%Y',t1.EDate)='" + startyear + "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", startmonth) + "'"
                        + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    }
                }
                AdpView1.SelectCommand.CommandText = strSqlString;
                // tbOp2 holds the rows of the task[3] section.
                m_UserInfo.DataAdapterFill(AdpView1, GetDataSet, "tbOp2");
                for (i = 0; i < GetDataSet.Tables["tbOp2"].Rows.Count; i++)
                {
                    DataRow dr = GetDataSet.Tables["tbOp2"].Rows[i];
                    //插入行
                    rowNo = rowNo + 1;
                    ((Excel.Range)((Excel.Worksheet)xlApp.ActiveSheet).Rows[j, System.Reflection.Missing.Value]).Insert(System.Reflection.Missing.Value);
                    xlApp.Cells[j, 1] = rowNo.ToString();
                    xlApp.Cells[j, 2] = dr["BARGAINCODE"].ToString();
                    // A DataRow lookup by column name falls back to a case-insensitive match, so
                    // "OpName" finds the OPNAME column of the result.
                    xlApp.Cells[j, 3] = dr["OpName"].ToString();
                    xlApp.Cells[j, 4] = dr["DWORKPHASENAME"].ToString();
                    // BDate is checked for DBNull in every operation section, and a missing start
                    // date leaves column 5 blank.
                    if (dr["BDate"] != DBNull.Value)
                        xlApp.Cells[j, 5] = DateTime.Parse(dr["BDate"].ToString()).ToString("yyyy-MM-dd");
                    else
                        xlApp.Cells[j, 5] = "";
                    xlApp.Cells[j, 6] = DateTime.Parse(dr["EDATE"].ToString()).ToString("yyyy-MM-dd");
                    if (dr["FinishBargainAmount"].ToString().Trim() == "")
                        strtest1 = "0";
                    else
                        strtest1 = dr["FinishBargainAmount"].ToString();
                    xlApp.Cells[j, 7] = strtest1;
                    sum2 = sum2 + double.Parse(strtest1);
                    // This is the same 700 and 361 to 364 rule applied to the completed side,
                    // keyed on DWORKPHASENUM. Column 8 takes SpecDesignCharge here, and
                    // DesignMoney in the new-contract sections.
                    if (dr["DWORKPHASENUM"].ToString() == "700" || dr["DWORKPHASENUM"].ToString() == "361" || dr["DWORKPHASENUM"].ToString() == "362" || dr["DWORKPHASENUM"].ToString() == "363" || dr["DWORKPHASENUM"].ToString() == "364")
                    {
                        // This reuses strtest1, which already went into column 7 and sum2 above.
                        // Overwriting it does not change either of them.
                        if (dr["SpecDesignCharge"].ToString().Trim() == "")
                            strtest1 = "0";
                        else
                            strtest1 = dr["SpecDesignCharge"].ToString();
                        xlApp.Cells[j, 8] = strtest1;
                        sum3 = sum3 + double.Parse(strtest1);
                    }
                    // In the completed sections column 9 comes from FINISHINVEST, not from the
                    // contract's Invest.
                    if (dr["FINISHINVEST"].ToString().Trim() == "")
                        strtest1 = "0";
                    else
                        strtest1 = dr["FINISHINVEST"].ToString();
                    xlApp.Cells[j, 9] = strtest1;
                    sum7 = sum7 + double.Parse(strtest1);
                    // BUILDAREA is the only value written to column 10, here and in the two
                    // sections that follow. A blank area counts as 0.
                    if (dr["BUILDAREA"].ToString().Trim() == "")
                        strtest1 = "0";
                    else
                        strtest1 = dr["BUILDAREA"].ToString();
                    xlApp.Cells[j, 10] = strtest1;
                    // sum8 covers the area of every row listed here, including the 312 and 313
                    // rows that the next two sections list again.
                    sum8 = sum8 + double.Parse(strtest1);
                    j = j + 1;
                }
                // Four subtotals go on this heading, one for each of columns 7 to 10.
                xlApp.Cells[task[3], 7] = sum2.ToString();
                xlApp.Cells[task[3], 8] = sum3.ToString();
                xlApp.Cells[task[3], 9] = sum7.ToString();
                xlApp.Cells[task[3], 10] = sum8.ToString();
                // This is the only section whose building area reaches sumfin8. Row 5 column 10
                // therefore equals this section's column-10 subtotal.
                sumfin2 = sumfin2 + sum2;
                // Design fees from completed operations join the design money from new contracts
                // in sumfin3.
                sumfin3 = sumfin3 + sum3;
                sumfin7 = sumfin7 + sum7; sumfin8 = sumfin8 + sum8;
                #endregion
                #region 初步设计完成投资额、建筑面积
                i = 0;
                rowNo = 0;
                sum2 = 0; sum3 = 0; sum7 = 0; sum8 = 0;
                ((Excel.Range)((Excel.Worksheet)xlApp.ActiveSheet).Rows[j, System.Reflection.Missing.Value]).Insert(System.Reflection.Missing.Value);
                xlApp.Cells[j, 3] = "初步设计完成投资额、建筑面积";
                task[4] = j;
                j = j + 1;
                if (!isArmy)
                {
                    // Only detail code '312' is selected. The same rows already appeared in the
                    // task[3] section through its '31' prefix.
                    strSqlString = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest," +
                    "BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join " +
                    "tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on " +
                    "t2.DWORKPHASENUM=t4.DWORKPHASENUM " +
                    " Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='312') and Year(t1.EDate)=" + startyear +
                    " and Month(t1.EDate)<=" + startmonth
                    + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    // The SQLite variant differs only in its joins and in using strftime for the
                    // date test.
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        strSqlString = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest," +
                        "BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join " +
                        "tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on " +
                        "t2.DWORKPHASENUM=t4.DWORKPHASENUM " +
                        " Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='312') and strftime('%Y',t1.EDate)='" + startyear + "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", startmonth) + "'"
                        + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    }
                }
                else
                {
                    strSqlString = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest," +
                    "BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join " +
                    "tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on " +
                    "t2.DWORKPHASENUM=t4.DWORKPHASENUM " +
                    " Where t1.EDate is NOT NULL and ARMYINNEROP=1 and (t2.DWORKPHASENUM='312') and Year(t1.EDate)=" + startyear +
                    " and Month(t1.EDate)<=" + startmonth
                    + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        strSqlString = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest," +
                        "BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join " +
                        "tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on " +
                        "t2.DWORKPHASENUM=t4.DWORKPHASENUM " +
                        " Where t1.EDate is NOT NULL and ARMYINNEROP=1 and (t2.DWORKPHASENUM='312') and strftime('%Y',t1.EDate)='" + startyear + "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", startmonth) + "'"
                        + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    }
                }
                AdpView1.SelectCommand.CommandText = strSqlString;
                // tbOp3 holds only '312' rows.
                m_UserInfo.DataAdapterFill(AdpView1, GetDataSet, "tbOp3");
                // This section fills columns 7, 9 and 10 only. Column 8 stays empty because no
                // design-fee rule applies here.
                for (i = 0; i < GetDataSet.Tables["tbOp3"].Rows.Count; i++)
                {
                    // Each row again takes a fresh inserted sheet row at j, below the heading
                    // stored in task[4].
                    DataRow dr = GetDataSet.Tables["tbOp3"].Rows[i];
                    //插入行
                    rowNo = rowNo + 1;
                    ((Excel.Range)((Excel.Worksheet)xlApp.ActiveSheet).Rows[j, System.Reflection.Missing.Value]).Insert(System.Reflection.Missing.Value);
                    xlApp.Cells[j, 1] = rowNo.ToString();
                    xlApp.Cells[j, 2] = dr["BARGAINCODE"].ToString();
                    xlApp.Cells[j, 3] = dr["OpName"].ToString();
                    xlApp.Cells[j, 4] = dr["DWORKPHASENAME"].ToString();
                    if (dr["BDate"] != DBNull.Value)
                        xlApp.Cells[j, 5] = DateTime.Parse(dr["BDate"].ToString()).ToString("yyyy-MM-dd");
                    else
                        xlApp.Cells[j, 5] = "";
                    // EDATE is present here because the query requires t1.EDate.
                    xlApp.Cells[j, 6] = DateTime.Parse(dr["EDATE"].ToString()).ToString("yyyy-MM-dd");
                    if (dr["FinishBargainAmount"].ToString().Trim() == "")
                        strtest1 = "0";
                    else
                        strtest1 = dr["FinishBargainAmount"].ToString();
                    xlApp.Cells[j, 7] = strtest1;
                    // sum2 collects completed amounts for the task[4] heading alone.
                    sum2 = sum2 + double.Parse(strtest1);
                    if (dr["FINISHINVEST"].ToString().Trim() == "")
                        strtest1 = "0";
                    else
                        strtest1 = dr["FINISHINVEST"].ToString();
                    // FINISHINVEST and BUILDAREA go to columns 9 and 10. Their subtotals become
                    // this heading's values for those columns.
                    xlApp.Cells[j, 9] = strtest1;
                    sum7 = sum7 + double.Parse(strtest1);
                    if (dr["BUILDAREA"].ToString().Trim() == "")
                        strtest1 = "0";
                    else
                        strtest1 = dr["BUILDAREA"].ToString();
                    xlApp.Cells[j, 10] = strtest1;
                    sum8 = sum8 + double.Parse(strtest1);
                    j = j + 1;
                }
                // The subtotals of this section and the next are written only on their heading
                // rows. They are never added to sumfin2, sumfin7 or sumfin8, so the grand totals
                // in row 5 leave them out.
                xlApp.Cells[task[4], 7] = sum2.ToString();
                xlApp.Cells[task[4], 9] = sum7.ToString();
                xlApp.Cells[task[4], 10] = sum8.ToString();
                #endregion
                #region 施工图设计完成投资额、建筑面积
                i = 0;
                rowNo = 0;
                sum2 = 0; sum3 = 0; sum7 = 0; sum8 = 0;
                ((Excel.Range)((Excel.Worksheet)xlApp.ActiveSheet).Rows[j, System.Reflection.Missing.Value]).Insert(System.Reflection.Missing.Value);
                xlApp.Cells[j, 3] = "施工图设计完成投资额、建筑面积";
                task[5] = j;
                j = j + 1;
                if (!isArmy)
                {
                    // Only detail code '313' is selected. Like 312, these rows were also listed in
                    // the task[3] section through the '31' prefix.
                    strSqlString = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest," +
                    "BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join " +
                    "tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on " +
                    "t2.DWORKPHASENUM=t4.DWORKPHASENUM " +
                    " Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='313') and Year(t1.EDate)=" + startyear +
                    " and Month(t1.EDate)<=" + startmonth
                    + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        strSqlString = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest," +
                        "BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join " +
                        "tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on " +
                        "t2.DWORKPHASENUM=t4.DWORKPHASENUM " +
                        " Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='313') and strftime('%Y',t1.EDate)='" + startyear + "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", startmonth) + "'"
                        + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    }
                }
                else
                {
                    // The army text takes the same single code with ARMYINNEROP=1.
                    strSqlString = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest," +
                    "BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join " +
                    "tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on " +
                    "t2.DWORKPHASENUM=t4.DWORKPHASENUM " +
                    " Where t1.EDate is NOT NULL and ARMYINNEROP=1 and (t2.DWORKPHASENUM='313') and Year(t1.EDate)=" + startyear +
                    " and Month(t1.EDate)<=" + startmonth
                    + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        strSqlString = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest," +
                        "BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join " +
                        "tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on " +
                        "t2.DWORKPHASENUM=t4.DWORKPHASENUM " +
                        " Where t1.EDate is NOT NULL and ARMYINNEROP=1 and (t2.DWORKPHASENUM='313') and strftime('%Y',t1.EDate)='" + startyear + "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", startmonth) + "'"
                        + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    }
                }
                AdpView1.SelectCommand.CommandText = strSqlString;
                // tbOp4 holds only '313' rows.
                m_UserInfo.DataAdapterFill(AdpView1, GetDataSet, "tbOp4");
                for (i = 0; i < GetDataSet.Tables["tbOp4"].Rows.Count; i++)
                {
                    DataRow dr = GetDataSet.Tables["tbOp4"].Rows[i];
                    //插入行
                    rowNo = rowNo + 1;
                    ((Excel.Range)((Excel.Worksheet)xlApp.ActiveSheet).Rows[j, System.Reflection.Missing.Value]).Insert(System.Reflection.Missing.Value);
                    xlApp.Cells[j, 1] = rowNo.ToString();
                    xlApp.Cells[j, 2] = dr["BARGAINCODE"].ToString();
                    xlApp.Cells[j, 3] = dr["OpName"].ToString();
                    xlApp.Cells[j, 4] = dr["DWORKPHASENAME"].ToString();
                    if (dr["BDate"] != DBNull.Value)
                        xlApp.Cells[j, 5] = DateTime.Parse(dr["BDate"].ToString()).ToString("yyyy-MM-dd");
                    else
                        xlApp.Cells[j, 5] = "";
                    xlApp.Cells[j, 6] = DateTime.Parse(dr["EDATE"].ToString()).ToString("yyyy-MM-dd");
                    if (dr["FinishBargainAmount"].ToString().Trim() == "")
                        strtest1 = "0";
                    else
                        strtest1 = dr["FinishBargainAmount"].ToString();
                    xlApp.Cells[j, 7] = strtest1;
                    // The completed amount is summed for the heading even though the section
                    // heading text names investment and area.
                    sum2 = sum2 + double.Parse(strtest1);
                    if (dr["FINISHINVEST"].ToString().Trim() == "")
                        strtest1 = "0";
                    else
                        strtest1 = dr["FINISHINVEST"].ToString();
                    xlApp.Cells[j, 9] = strtest1;
                    sum7 = sum7 + double.Parse(strtest1);
                    if (dr["BUILDAREA"].ToString().Trim() == "")
                        strtest1 = "0";
                    else
                        strtest1 = dr["BUILDAREA"].ToString();
                    xlApp.Cells[j, 10] = strtest1;
                    sum8 = sum8 + double.Parse(strtest1);
                    j = j + 1;
                }

                // As in the 312 section, these subtotals stay on the heading and never reach row
                // 5.
                xlApp.Cells[task[5], 7] = sum2.ToString();
                xlApp.Cells[task[5], 9] = sum7.ToString();
                xlApp.Cells[task[5], 10] = sum8.ToString();
                #endregion
                #region 工程技术管理服务新签合同额合计
                i = 0;
                rowNo = 0;
                sum2 = 0; sum3 = 0; sum7 = 0; sum8 = 0;
                ((Excel.Range)((Excel.Worksheet)xlApp.ActiveSheet).Rows[j, System.Reflection.Missing.Value]).Insert(System.Reflection.Missing.Value);
                xlApp.Cells[j, 3] = "工程技术管理服务新签合同额合计";
                task[6] = j;
                j = j + 1;
                // Seven exact codes are listed, with no ranges. Column 8 stays empty in this
                // section, because its loop has no design-fee rule.
                strSqlString = "select t1.BargainCode,t1.BargainTypeNum,t1.BargainName,t1.ProjectPlaceNum,t2.BargainTypeName,t1.PutonDate,t1.EDate,t1.BargainAmount,t1.DesignMoney,t1.Invest "
                        + "from tbBargain t1 left join tbBargainTypeDic t2 on t1.BargainTypeNum=t2.BargainTypeNum "
                        + "Where t1.BargainTypeNum is not null and t1.PutonDate is NOT NULL and "
                        + "(t1.BargainTypeNum='400' or t1.BargainTypeNum='401' or t1.BargainTypeNum='500' or t1.BargainTypeNum='710' or t1.BargainTypeNum='900' or t1.BargainTypeNum='410' or t1.BargainTypeNum='420') "
                        + "and Year(t1.PutonDate)=" + startyear + " and Month(t1.PutonDate)<=" + startmonth
                        + " order by t1.BARGAINCODE,t1.BargainName,t2.BargainTypeName";
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    strSqlString = "select t1.BargainCode,t1.BargainTypeNum,t1.BargainName,t1.ProjectPlaceNum,t2.BargainTypeName,t1.PutonDate,t1.EDate,t1.BargainAmount,t1.DesignMoney,t1.Invest "
                        + "from tbBargain t1 left join tbBargainTypeDic t2 on t1.BargainTypeNum=t2.BargainTypeNum "
                        + "Where t1.BargainTypeNum is not null and t1.PutonDate is NOT NULL and "
                        + "(t1.BargainTypeNum='400' or t1.BargainTypeNum='401' or t1.BargainTypeNum='500' or t1.BargainTypeNum='710' or t1.BargainTypeNum='900' or t1.BargainTypeNum='410' or t1.BargainTypeNum='420') "
                        + "and strftime('%Y',t1.PutonDate)='" + startyear + "' and strftime('%m',t1.PutonDate)<='" + string.Format("{0:D2}", startmonth) + "'"
                        + " order by t1.BARGAINCODE,t1.BargainName,t2.BargainTypeName";
                }
                AdpView1.SelectCommand.CommandText = strSqlString;
                // tbBargain3 holds the contracts of the task[6] section.
                m_UserInfo.DataAdapterFill(AdpView1, GetDataSet, "tbBargain3");
                for (i = 0; i < GetDataSet.Tables["tbBargain3"].Rows.Count; i++)
                {
                    DataRow dr = GetDataSet.Tables["tbBargain3"].Rows[i];
                    //插入行
                    rowNo = rowNo + 1;
                    ((Excel.Range)((Excel.Worksheet)xlApp.ActiveSheet).Rows[j, System.Reflection.Missing.Value]).Insert(System.Reflection.Missing.Value);
                    xlApp.Cells[j, 1] = rowNo.ToString();
                    xlApp.Cells[j, 2] = dr["BargainCode"].ToString();
                    xlApp.Cells[j, 3] = dr["BargainName"].ToString();
                    // The type name comes from the dictionary join, as in the other contract
                    // sections.
                    xlApp.Cells[j, 4] = dr["BargainTypeName"].ToString();
                    if (dr["PutonDate"] != DBNull.Value)
                        xlApp.Cells[j, 5] = DateTime.Parse(dr["PutonDate"].ToString()).ToString("yyyy-MM-dd");
                    else
                        xlApp.Cells[j, 5] = "";
                    if (dr["EDate"] != DBNull.Value)
                        xlApp.Cells[j, 6] = DateTime.Parse(dr["EDate"].ToString()).ToString("yyyy-MM-dd");
                    else
                        xlApp.Cells[j, 6] = "";
                    if (dr["BargainAmount"].ToString().Trim() == "")
                        strtest1 = "0";
                    else
                        strtest1 = dr["BargainAmount"].ToString();
                    xlApp.Cells[j, 7] = strtest1;
                    sum2 = sum2 + double.Parse(strtest1);
                    // Investment for these contracts goes to column 9 and into sum7.
                    if (dr["Invest"].ToString().Trim() == "")
                        strtest3 = "0";
                    else
                        strtest3 = dr["Invest"].ToString();
                    xlApp.Cells[j, 9] = strtest3;
                    sum7 = sum7 + double.Parse(strtest3);
                    j = j + 1;
                }
                xlApp.Cells[task[6], 7] = sum2.ToString();
                xlApp.Cells[task[6], 9] = sum7.ToString();
                // This section adds to sumfin2 and sumfin7 in the same way as the task[0] section.
                sumfin2 = sumfin2 + sum2;
                sumfin7 = sumfin7 + sum7;
                #endregion
                #region 工程技术管理服务完成合同额合计
                i = 0;
                rowNo = 0;
                sum2 = 0; sum3 = 0; sum7 = 0; sum8 = 0;
                ((Excel.Range)((Excel.Worksheet)xlApp.ActiveSheet).Rows[j, System.Reflection.Missing.Value]).Insert(System.Reflection.Missing.Value);
                xlApp.Cells[j, 3] = "工程技术管理服务完成合同额合计";
                task[7] = j;
                j = j + 1;
                if (!isArmy)
                {

                    // substring(...,1,1)='4' takes every detail code whose first character is 4,
                    // together with the three exact codes 710, 500 and 900.
                    strSqlString = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME," +
                    "DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest," +
                    "BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join " +
                    "tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on " +
                    "t2.DWORKPHASENUM=t4.DWORKPHASENUM " +
                    " Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='710' or t2.DWORKPHASENUM='500' or t2.DWORKPHASENUM='900' " +
                    "or substring(t2.DWORKPHASENUM,1,1)='4') and Year(t1.EDate)=" + startyear +
                    " and Month(t1.EDate)<=" + startmonth
                    + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {

                        // substr is the SQLite name of the same prefix test, and the date test
                        // uses strftime with the padded month.
                        strSqlString = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME," +
                        "DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest," +
                        "BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join " +
                        "tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on " +
                        "t2.DWORKPHASENUM=t4.DWORKPHASENUM " +
                        " Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='710' or t2.DWORKPHASENUM='500' or t2.DWORKPHASENUM='900' " +
                        "or substr(t2.DWORKPHASENUM,1,1)='4') and strftime('%Y',t1.EDate)='" + startyear + "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", startmonth) + "'"
                        + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    }
                }
                else
                {
                    strSqlString = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME," +
                    "DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest," +
                    "BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join " +
                    "tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on " +
                    "t2.DWORKPHASENUM=t4.DWORKPHASENUM " +
                    " Where t1.EDate is NOT NULL and ARMYINNEROP=1 and (t2.DWORKPHASENUM='710' or t2.DWORKPHASENUM='500' or t2.DWORKPHASENUM='900' " +
                    "or substring(t2.DWORKPHASENUM,1,1)='4') and Year(t1.EDate)=" + startyear +
                    " and Month(t1.EDate)<=" + startmonth
                    + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {

                        strSqlString = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME," +
                        "DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest," +
                        "BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join " +
                        "tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on " +
                        "t2.DWORKPHASENUM=t4.DWORKPHASENUM " +
                        " Where t1.EDate is NOT NULL and ARMYINNEROP=1 and (t2.DWORKPHASENUM='710' or t2.DWORKPHASENUM='500' or t2.DWORKPHASENUM='900' " +
                        "or substr(t2.DWORKPHASENUM,1,1)='4') and strftime('%Y',t1.EDate)='" + startyear + "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", startmonth) + "'"
                        + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    }
                }
                AdpView1.SelectCommand.CommandText = strSqlString;
                // tbOp5 holds the rows of the task[7] section.
                m_UserInfo.DataAdapterFill(AdpView1, GetDataSet, "tbOp5");
                for (i = 0; i < GetDataSet.Tables["tbOp5"].Rows.Count; i++)
                {
                    DataRow dr = GetDataSet.Tables["tbOp5"].Rows[i];
                    //插入行
                    rowNo = rowNo + 1;
                    ((Excel.Range)((Excel.Worksheet)xlApp.ActiveSheet).Rows[j, System.Reflection.Missing.Value]).Insert(System.Reflection.Missing.Value);
                    xlApp.Cells[j, 1] = rowNo.ToString();
                    xlApp.Cells[j, 2] = dr["BARGAINCODE"].ToString();
                    xlApp.Cells[j, 3] = dr["OpName"].ToString();
                    xlApp.Cells[j, 4] = dr["DWORKPHASENAME"].ToString();
                    if (dr["BDate"] != DBNull.Value)
                        xlApp.Cells[j, 5] = DateTime.Parse(dr["BDate"].ToString()).ToString("yyyy-MM-dd");
                    else
                        xlApp.Cells[j, 5] = "";
                    xlApp.Cells[j, 6] = DateTime.Parse(dr["EDATE"].ToString()).ToString("yyyy-MM-dd");
                    if (dr["FinishBargainAmount"].ToString().Trim() == "")
                        strtest1 = "0";
                    else
                        strtest1 = dr["FinishBargainAmount"].ToString();
                    // Only column 7 is filled. The heading gets just the completed-amount
                    // subtotal.
                    xlApp.Cells[j, 7] = strtest1;
                    sum2 = sum2 + double.Parse(strtest1);
                    j = j + 1;
                }
                xlApp.Cells[task[7], 7] = sum2.ToString();
                sumfin2 = sumfin2 + sum2;
                #endregion
                #region 工程总承包新签合同额合计
                /// <summary>
                /// 工程总承包新签合同额合计
                /// </summary>
                i = 0;
                rowNo = 0;
                sum2 = 0; sum3 = 0; sum7 = 0; sum8 = 0;
                ((Excel.Range)((Excel.Worksheet)xlApp.ActiveSheet).Rows[j, System.Reflection.Missing.Value]).Insert(System.Reflection.Missing.Value);
                xlApp.Cells[j, 3] = "工程总承包新签合同额合计";
                task[8] = j;
                j = j + 1;
                // Only type 700 is selected. Type 700 is also in the task[2] code list, so these
                // contracts are listed there as well, and their amount and investment reach
                // sumfin2 and sumfin7 from both sections.
                strSqlString = "select t1.BargainCode,t1.BargainTypeNum,t1.BargainName,t1.ProjectPlaceNum,t2.BargainTypeName,t1.PutonDate,t1.EDate,t1.BargainAmount,t1.DesignMoney,t1.Invest "
                        + "from tbBargain t1 left join tbBargainTypeDic t2 on t1.BargainTypeNum=t2.BargainTypeNum "
                        + "Where t1.BargainTypeNum is not null and t1.PutonDate is NOT NULL and "
                        + "(t1.BargainTypeNum='700') "
                        + "and Year(t1.PutonDate)=" + startyear + " and Month(t1.PutonDate)<=" + startmonth
                        + " order by t1.BARGAINCODE,t1.BargainName,t2.BargainTypeName";
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    strSqlString = "select t1.BargainCode,t1.BargainTypeNum,t1.BargainName,t1.ProjectPlaceNum,t2.BargainTypeName,t1.PutonDate,t1.EDate,t1.BargainAmount,t1.DesignMoney,t1.Invest "
                        + "from tbBargain t1 left join tbBargainTypeDic t2 on t1.BargainTypeNum=t2.BargainTypeNum "
                        + "Where t1.BargainTypeNum is not null and t1.PutonDate is NOT NULL and "
                        + "(t1.BargainTypeNum='700') "
                        + "and strftime('%Y',t1.PutonDate)='" + startyear + "' and strftime('%m',t1.PutonDate)<='" + string.Format("{0:D2}", startmonth) + "'"
                        + " order by t1.BARGAINCODE,t1.BargainName,t2.BargainTypeName";
                }
                AdpView1.SelectCommand.CommandText = strSqlString;
                // tbBargain4 holds only type 700 contracts.
                m_UserInfo.DataAdapterFill(AdpView1, GetDataSet, "tbBargain4");
                for (i = 0; i < GetDataSet.Tables["tbBargain4"].Rows.Count; i++)
                {
                    DataRow dr = GetDataSet.Tables["tbBargain4"].Rows[i];
                    //插入行
                    rowNo = rowNo + 1;
                    ((Excel.Range)((Excel.Worksheet)xlApp.ActiveSheet).Rows[j, System.Reflection.Missing.Value]).Insert(System.Reflection.Missing.Value);
                    xlApp.Cells[j, 1] = rowNo.ToString();
                    xlApp.Cells[j, 2] = dr["BargainCode"].ToString();
                    xlApp.Cells[j, 3] = dr["BargainName"].ToString();
                    xlApp.Cells[j, 4] = dr["BargainTypeName"].ToString();
                    if (dr["PutonDate"] != DBNull.Value)
                        xlApp.Cells[j, 5] = DateTime.Parse(dr["PutonDate"].ToString()).ToString("yyyy-MM-dd");
                    else
                        xlApp.Cells[j, 5] = "";
                    if (dr["EDate"] != DBNull.Value)
                        xlApp.Cells[j, 6] = DateTime.Parse(dr["EDate"].ToString()).ToString("yyyy-MM-dd");
                    else
                        xlApp.Cells[j, 6] = "";
                    if (dr["BargainAmount"].ToString().Trim() == "")
                        strtest1 = "0";
                    else
                        strtest1 = dr["BargainAmount"].ToString();
                    xlApp.Cells[j, 7] = strtest1;
                    sum2 = sum2 + double.Parse(strtest1);
                    // Column 8 is not written here, although the same type 700 rows get design
                    // money in the task[2] section.
                    if (dr["Invest"].ToString().Trim() == "")
                        strtest3 = "0";
                    else
                        strtest3 = dr["Invest"].ToString();
                    xlApp.Cells[j, 9] = strtest3;
                    sum7 = sum7 + double.Parse(strtest3);
                    j = j + 1;
                }
                xlApp.Cells[task[8], 7] = sum2.ToString();
                xlApp.Cells[task[8], 9] = sum7.ToString();
                sumfin2 = sumfin2 + sum2;
                sumfin7 = sumfin7 + sum7;
                #endregion
                #region 工程总承包完成合同额合计
                i = 0;
                rowNo = 0;
                sum2 = 0; sum3 = 0; sum7 = 0; sum8 = 0;
                ((Excel.Range)((Excel.Worksheet)xlApp.ActiveSheet).Rows[j, System.Reflection.Missing.Value]).Insert(System.Reflection.Missing.Value);
                xlApp.Cells[j, 3] = "工程总承包完成合同额合计";
                task[9] = j;
                j = j + 1;
                if (!isArmy)
                {

                    // Codes 700 and 670 are selected. Rows with 700 were also taken by the task[3]
                    // section. Rows with 670 match the '6' prefix of the task[11] section, so
                    // these operations appear under those headings too.
                    strSqlString = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM," +
                   "DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest," +
                   "BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join " +
                   "tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on " +
                   "t2.DWORKPHASENUM=t4.DWORKPHASENUM " +
                   " Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='700' or t2.DWORKPHASENUM='670') and Year(t1.EDate)=" + startyear +
                   " and Month(t1.EDate)<=" + startmonth
                   + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {

                        // The SQLite text keeps the same two codes and switches to left joins and
                        // strftime.
                        strSqlString = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM," +
                        "DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest," +
                        "BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join " +
                        "tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on " +
                        "t2.DWORKPHASENUM=t4.DWORKPHASENUM " +
                        " Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='700' or t2.DWORKPHASENUM='670') and strftime('%Y',t1.EDate)='" + startyear + "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", startmonth) + "'"
                        + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    }
                }
                else
                {
                    strSqlString = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM," +
                   "DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest," +
                   "BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join " +
                   "tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on " +
                   "t2.DWORKPHASENUM=t4.DWORKPHASENUM " +
                   " Where t1.EDate is NOT NULL and ARMYINNEROP=1 and (t2.DWORKPHASENUM='700' or t2.DWORKPHASENUM='670') and Year(t1.EDate)=" + startyear +
                   " and Month(t1.EDate)<=" + startmonth
                   + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {

                        strSqlString = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM," +
                        "DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest," +
                        "BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join " +
                        "tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on " +
                        "t2.DWORKPHASENUM=t4.DWORKPHASENUM " +
                        " Where t1.EDate is NOT NULL and ARMYINNEROP=1 and (t2.DWORKPHASENUM='700' or t2.DWORKPHASENUM='670') and strftime('%Y',t1.EDate)='" + startyear + "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", startmonth) + "'"
                        + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    }
                }
                AdpView1.SelectCommand.CommandText = strSqlString;
                // tbOp6 holds the rows of the task[9] section.
                m_UserInfo.DataAdapterFill(AdpView1, GetDataSet, "tbOp6");

                for (i = 0; i < GetDataSet.Tables["tbOp6"].Rows.Count; i++)
                {
                    DataRow dr = GetDataSet.Tables["tbOp6"].Rows[i];
                    //插入行
                    rowNo = rowNo + 1;
                    ((Excel.Range)((Excel.Worksheet)xlApp.ActiveSheet).Rows[j, System.Reflection.Missing.Value]).Insert(System.Reflection.Missing.Value);
                    xlApp.Cells[j, 1] = rowNo.ToString();
                    xlApp.Cells[j, 2] = dr["BARGAINCODE"].ToString();
                    xlApp.Cells[j, 3] = dr["OpName"].ToString();
                    xlApp.Cells[j, 4] = dr["DWORKPHASENAME"].ToString();
                    if (dr["BDate"] != DBNull.Value)
                        xlApp.Cells[j, 5] = DateTime.Parse(dr["BDate"].ToString()).ToString("yyyy-MM-dd");
                    else
                        xlApp.Cells[j, 5] = "";
                    // The end date is always written, and the start date only when present.
                    xlApp.Cells[j, 6] = DateTime.Parse(dr["EDATE"].ToString()).ToString("yyyy-MM-dd");
                    if (dr["FinishBargainAmount"].ToString().Trim() == "")
                        strtest1 = "0";
                    else
                        strtest1 = dr["FinishBargainAmount"].ToString();
                    xlApp.Cells[j, 7] = strtest1;
                    sum2 = sum2 + double.Parse(strtest1);
                    j = j + 1;
                }
                xlApp.Cells[task[9], 7] = sum2.ToString();
                sumfin2 = sumfin2 + sum2;
                #endregion
                #region 境外工程新签合同额合计
                /// <summary>
                /// 境外工程新签合同额合计
                /// </summary>
                i = 0;
                rowNo = 0;
                sum2 = 0; sum3 = 0; sum7 = 0; sum8 = 0;
                ((Excel.Range)((Excel.Worksheet)xlApp.ActiveSheet).Rows[j, System.Reflection.Missing.Value]).Insert(System.Reflection.Missing.Value);
                xlApp.Cells[j, 3] = "境外工程新签合同额合计";
                task[10] = j;
                j = j + 1;
                // This is the only query that filters on ProjectPlaceNum. Rows with '100' are left
                // out, and rows with a NULL ProjectPlaceNum drop out too, because a comparison
                // with NULL is not true. The type list combines the task[0] codes, the task[2]
                // codes with the wider range >'350' and <'365' that also takes '360', and 700, so
                // matching contracts already appeared in those sections.
                strSqlString = "select t1.BargainCode,t1.BargainTypeNum,t1.BargainName,t1.ProjectPlaceNum,t2.BargainTypeName,t1.PutonDate,t1.EDate,t1.BargainAmount,t1.DesignMoney,t1.Invest "
                        + "from tbBargain t1 left join tbBargainTypeDic t2 on t1.BargainTypeNum=t2.BargainTypeNum "
                        + "Where t1.BargainTypeNum is not null and t1.PutonDate is NOT NULL and "
                        + "ProjectPlaceNum<>'100' and (t1.BargainTypeNum='200' or t1.BargainTypeNum='210' or t1.BargainTypeNum='220' "
                        + "or t1.BargainTypeNum='230' or t1.BargainTypeNum='240' or t1.BargainTypeNum='100' or t1.BargainTypeNum='300' "
                        + "or t1.BargainTypeNum='301' or t1.BargainTypeNum='321' or t1.BargainTypeNum='329' or (t1.BargainTypeNum>'350' "
                        + "and t1.BargainTypeNum<'365') or t1.BargainTypeNum='700') "
                        + "and Year(t1.PutonDate)=" + startyear + " and Month(t1.PutonDate)<=" + startmonth
                        + " order by t1.BARGAINCODE,t1.BargainName,t2.BargainTypeName";
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    // The SQLite version keeps the ProjectPlaceNum test and the type list
                    // unchanged.
                    strSqlString = "select t1.BargainCode,t1.BargainTypeNum,t1.BargainName,t1.ProjectPlaceNum,t2.BargainTypeName,t1.PutonDate,t1.EDate,t1.BargainAmount,t1.DesignMoney,t1.Invest "
                        + "from tbBargain t1 left join tbBargainTypeDic t2 on t1.BargainTypeNum=t2.BargainTypeNum "
                        + "Where t1.BargainTypeNum is not null and t1.PutonDate is NOT NULL and "
                        + "ProjectPlaceNum<>'100' and (t1.BargainTypeNum='200' or t1.BargainTypeNum='210' or t1.BargainTypeNum='220' "
                        + "or t1.BargainTypeNum='230' or t1.BargainTypeNum='240' or t1.BargainTypeNum='100' or t1.BargainTypeNum='300' "
                        + "or t1.BargainTypeNum='301' or t1.BargainTypeNum='321' or t1.BargainTypeNum='329' or (t1.BargainTypeNum>'350' "
                        + "and t1.BargainTypeNum<'365') or t1.BargainTypeNum='700') "
                        + "and strftime('%Y',t1.PutonDate)='" + startyear + "' and strftime('%m',t1.PutonDate)<='" + string.Format("{0:D2}", startmonth) + "'"
                        + " order by t1.BARGAINCODE,t1.BargainName,t2.BargainTypeName";
                }
                AdpView1.SelectCommand.CommandText = strSqlString;
                // tbBargain5 holds the contracts of the task[10] section.
                m_UserInfo.DataAdapterFill(AdpView1, GetDataSet, "tbBargain5");
                for (i = 0; i < GetDataSet.Tables["tbBargain5"].Rows.Count; i++)
                {
                    DataRow dr = GetDataSet.Tables["tbBargain5"].Rows[i];
                    //插入行
                    rowNo = rowNo + 1;
                    ((Excel.Range)((Excel.Worksheet)xlApp.ActiveSheet).Rows[j, System.Reflection.Missing.Value]).Insert(System.Reflection.Missing.Value);
                    xlApp.Cells[j, 1] = rowNo.ToString();
                    xlApp.Cells[j, 2] = dr["BargainCode"].ToString();
                    xlApp.Cells[j, 3] = dr["BargainName"].ToString();
                    xlApp.Cells[j, 4] = dr["BargainTypeName"].ToString();
                    if (dr["PutonDate"] != DBNull.Value)
                        xlApp.Cells[j, 5] = DateTime.Parse(dr["PutonDate"].ToString()).ToString("yyyy-MM-dd");
                    else
                        xlApp.Cells[j, 5] = "";
                    if (dr["EDate"] != DBNull.Value)
                        xlApp.Cells[j, 6] = DateTime.Parse(dr["EDate"].ToString()).ToString("yyyy-MM-dd");
                    else
                        xlApp.Cells[j, 6] = "";
                    if (dr["BargainAmount"].ToString().Trim() == "")
                        strtest1 = "0";
                    else
                        strtest1 = dr["BargainAmount"].ToString();
                    xlApp.Cells[j, 7] = strtest1;
                    sum2 = sum2 + double.Parse(strtest1);
                    // The design-money rule is the same as in the task[2] section, keyed on the
                    // contract type.
                    if (dr["BargainTypeNum"].ToString() == "700" || dr["BargainTypeNum"].ToString() == "361" || dr["BargainTypeNum"].ToString() == "362" || dr["BargainTypeNum"].ToString() == "363" || dr["BargainTypeNum"].ToString() == "364")
                    {
                        if (dr["DesignMoney"].ToString().Trim() == "")
                            strtest2 = "0";
                        else
                            strtest2 = dr["DesignMoney"].ToString();
                        xlApp.Cells[j, 8] = strtest2;
                        sum3 = sum3 + double.Parse(strtest2);
                    }
                    if (dr["Invest"].ToString().Trim() == "")
                        strtest3 = "0";
                    else
                        strtest3 = dr["Invest"].ToString();
                    xlApp.Cells[j, 9] = strtest3;
                    sum7 = sum7 + double.Parse(strtest3);
                    j = j + 1;
                }
                xlApp.Cells[task[10], 7] = sum2.ToString();
                xlApp.Cells[task[10], 8] = sum3.ToString();
                xlApp.Cells[task[10], 9] = sum7.ToString();
                // This section adds to sumfin2, sumfin3 and sumfin7, on top of what the same
                // contracts contributed in earlier sections.
                sumfin2 = sumfin2 + sum2;
                sumfin3 = sumfin3 + sum3;
                sumfin7 = sumfin7 + sum7;
                #endregion
                #region 境外工程完成合同额合计
                i = 0;
                rowNo = 0;
                sum2 = 0; sum3 = 0; sum7 = 0; sum8 = 0;
                ((Excel.Range)((Excel.Worksheet)xlApp.ActiveSheet).Rows[j, System.Reflection.Missing.Value]).Insert(System.Reflection.Missing.Value);
                xlApp.Cells[j, 3] = "境外工程完成合同额合计";
                task[11] = j;
                j = j + 1;
                if (!isArmy)
                {

                    // The prefix '6' takes every detail code starting with 6, which includes 670
                    // from the task[9] section. Unlike the other operation queries, this one also
                    // sorts by contract name after the code.
                    strSqlString = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM " +
                    " Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (substring(t2.DWORKPHASENUM,1,1)='6') and Year(t1.EDate)=" + startyear +
                    " and Month(t1.EDate)<=" + startmonth
                    + " order by t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME";
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {

                        // The SQLite text uses left joins and substr, with the same prefix and
                        // ordering.
                        strSqlString = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM " +
                        " Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (substr(t2.DWORKPHASENUM,1,1)='6') and strftime('%Y',t1.EDate)='" + startyear + "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", startmonth) + "'"
                        + " order by t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME";
                    }
                }
                else
                {
                    strSqlString = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM " +
                    " Where t1.EDate is NOT NULL and ARMYINNEROP=1 and (substring(t2.DWORKPHASENUM,1,1)='6') and Year(t1.EDate)=" + startyear +
                    " and Month(t1.EDate)<=" + startmonth
                    + " order by t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME";
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {

                        strSqlString = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.BDATE,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM " +
                        " Where t1.EDate is NOT NULL and ARMYINNEROP=1 and (substr(t2.DWORKPHASENUM,1,1)='6') and strftime('%Y',t1.EDate)='" + startyear + "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", startmonth) + "'"
                        + " order by t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME";
                    }
                }
                AdpView1.SelectCommand.CommandText = strSqlString;
                // tbOp7 is the last table filled, and no later section reads any of the tables.
                m_UserInfo.DataAdapterFill(AdpView1, GetDataSet, "tbOp7");
                for (i = 0; i < GetDataSet.Tables["tbOp7"].Rows.Count; i++)
                {
                    DataRow dr = GetDataSet.Tables["tbOp7"].Rows[i];
                    //插入行
                    rowNo = rowNo + 1;
                    ((Excel.Range)((Excel.Worksheet)xlApp.ActiveSheet).Rows[j, System.Reflection.Missing.Value]).Insert(System.Reflection.Missing.Value);
                    xlApp.Cells[j, 1] = rowNo.ToString();
                    xlApp.Cells[j, 2] = dr["BARGAINCODE"].ToString();
                    xlApp.Cells[j, 3] = dr["OpName"].ToString();
                    xlApp.Cells[j, 4] = dr["DWORKPHASENAME"].ToString();
                    if (dr["BDate"] != DBNull.Value)
                        xlApp.Cells[j, 5] = DateTime.Parse(dr["BDate"].ToString()).ToString("yyyy-MM-dd");
                    else
                        xlApp.Cells[j, 5] = "";
                    xlApp.Cells[j, 6] = DateTime.Parse(dr["EDATE"].ToString()).ToString("yyyy-MM-dd");
                    // As in every completed section, a blank completed amount is written and
                    // summed as "0".
                    if (dr["FinishBargainAmount"].ToString().Trim() == "")
                        strtest1 = "0";
                    else
                        strtest1 = dr["FinishBargainAmount"].ToString();
                    xlApp.Cells[j, 7] = strtest1;
                    sum2 = sum2 + double.Parse(strtest1);
                    j = j + 1;
                }
                xlApp.Cells[task[11], 7] = sum2.ToString();
                // After this addition sumfin2 holds the column 7 subtotals of ten sections, every
                // section except task[4] and task[5].
                sumfin2 = sumfin2 + sum2;
                // Row 5 holds the grand totals. sumfin2 includes the new and completed sections
                // except the two sections keyed on 312 and 313. sumfin3 comes from three sections
                // and sumfin7 from five. These numbers are computed in code rather than by Excel
                // formulas, so editing detail cells later does not update them.
                xlApp.Cells[5, 7] = sumfin2.ToString();
                // The column 8 total comes from the task[2], task[3] and task[10] sections.
                xlApp.Cells[5, 8] = sumfin3.ToString();
                // The column 9 total adds the investment subtotals of the task[0], task[2],
                // task[3], task[6], task[8] and task[10] sections.
                xlApp.Cells[5, 9] = sumfin7.ToString();
                xlApp.Cells[5, 10] = sumfin8.ToString();

                // task holds exactly twelve heading rows, indexes 0 to 11, one per section. All of
                // them are still correct here because every insert happened below them. Enlarging
                // this loop, or adding a section without growing task, would go out of range.
                for (i = 0; i <= 11; i++)
                {
                    ((Excel.Range)xlApp.Cells[task[i], 3]).Font.Bold = true;
                }
                #endregion

                ((Excel.Workbook)xlApp.ActiveWorkbook).SaveAs(FileName, System.Reflection.Missing.Value, null, null, false, false, Excel.XlSaveAsAccessMode.xlNoChange, null, null, null, null);
                // Returning from inside try still runs the finally block, so Excel is shut down on
                // success as well.
                return true;
            }
            catch (System.Exception err)
            {
                // Only err.Message is passed out. The exception type and stack are not kept.
                strErrMsg = err.Message;
                // Marking the workbook as saved stops Quit in the finally block from stopping at a
                // save prompt. With Visible false, such a prompt could not be answered.
                if (xlApp != null && xlApp.ActiveWorkbook != null)
                    ((Excel.Workbook)xlApp.ActiveWorkbook).Saved = true;
                // Any failure before SaveAs means this call saves no output under FileName.
                return false;
            }
            finally
            {
                // xCmd is disposed here. The adapter and the DataSet are only dropped by setting
                // their references to null.
                if (xCmd != null)
                {
                    xCmd.Dispose();
                    xCmd = null;
                }
                GetDataSet = null;
                AdpView1 = null;
                // xlApp is null only when the constructor failed. On every other path Quit runs,
                // including after a failed Open.
                if (xlApp != null)
                {
                    // Quit has to come before ReleaseComObject, because the call needs the
                    // reference that is released next.
                    xlApp.Quit();
                    // ReleaseComObject runs only when xlApp really is a COM wrapper. The reference
                    // is then set to null so the collection below can reclaim it.
                    if (Marshal.IsComObject(xlApp)) Marshal.ReleaseComObject(xlApp);
                    xlApp = null;
                }
                // Collecting and waiting for finalizers releases the Runtime Callable Wrappers
                // still held for Range, Worksheet and Workbook objects that were never released
                // explicitly.
                GC.Collect();
                // This call blocks until the finalizers queued by the collection above have run,
                // so those wrappers are released before KillProcess is called.
                GC.WaitForPendingFinalizers();
                // This runs after every return path. It ends only the process of the instance
                // started in this method.
                KillProcess("EXCEL", excelPid);
            }
        }
        #endregion
    }
}
