/*
 * Builds a turnover statistics workbook for one quarter or for the year to date. It opens an Excel
 * template in a hidden Excel instance, runs five grouped queries, writes one sheet row per
 * returned record and saves the result to a new file. A single row cursor, RowIndex, moves down
 * the sheet. For each group the code inserts a header row, records its index, inserts and fills
 * the data rows, then writes the group subtotal back into the header row. After the fifth group,
 * the sum of the subtotals goes into row 5 and the header labels are made bold. Any exception
 * becomes strErrMsg and a false return, and every path ends by quitting Excel and ending its
 * process.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Web;
using Excel;
using System.Net.Mail;
using System.Net.Mime;


namespace Epdm.OperationLogic
{
    public partial class UploadFileInfoClass
    {
        /// <summary>
        /// 按季度导出勘察设计企业营业额统计表
        /// </summary>
        /// <param name="TemplateFileName">模版文件全路径</param>
        /// <param name="FileName">导出Excel文件存放全路径</param>
        /// <param name="strStatDate">统计当前季度最后1个月时间，格式yyyy-MM</param>
        /// <param name="iQType">统计类别</param>
        /// iQType=1，按季度导出；iQType=2，年初累计导出
        public bool ExportSROperationDetail_Quarter(string TemplateFileName, string FileName, string strStatDate, int iQType,
            out string strErrMsg)
        {
            // Set before anything can fail, so the out value is defined on every return path. It
            // stays empty when the export succeeds.
            strErrMsg = string.Empty;
            // Stays null until the instance is created. The catch and finally blocks test it to
            // decide whether there is a workbook to mark and a process to quit.
            Excel.Application excelApp = null;
            // Stays 0 when the Excel constructor or the window-handle lookup throws, and that 0 is
            // the value handed to KillProcess in finally.
            int iExcelPid = 0;
            // oMissing is passed for every optional parameter of Workbooks.Open, so Excel applies
            // its own default for each one.
            object oMissing = System.Reflection.Missing.Value;
            // The command, adapter and DataSet are declared outside the try block so that finally
            // can reach them.
            BelralinCommand cmd = null;
            BelralinDataAdapter da = null;
            DataSet ds = null;
            string strSql = string.Empty;

            try
            {
                // Every call starts its own Excel instance, and nothing here reuses an instance
                // that is already running.
                excelApp = new Excel.Application();
                // The process id is read from the window handle of the new instance straight after
                // start. A failure later in the export can then still be cleaned up against this
                // exact process.
                iExcelPid = GetProcessId(excelApp.Hwnd);
                // The instance stays hidden for the whole export, so no dialog or window of it is
                // shown.
                excelApp.Visible = false;
                // The template is only opened. Results reach disk through SaveAs to FileName at
                // the end, so the template file is not rewritten unless FileName names the same
                // path.
                excelApp.Workbooks.Open(TemplateFileName, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing,
                    oMissing, oMissing, oMissing, oMissing, oMissing);
                (excelApp.Worksheets[1] as Excel._Worksheet).Activate();
                // Running sequence number for column 1. It is reset to 0 before each later group.
                int iCountNum = 0;
                // dAmount is the subtotal of the current group and is reset for each group. dTotal
                // adds up the five subtotals.
                double dAmount = 0.0;
                double dTotal = 0.0;
                // Holds the amount as text. A blank field becomes "0" so that Double.Parse
                // succeeds and the row adds nothing to the subtotal.
                string strAmount = "";
                // Used only by the contracting group, where it holds the SpecDesignCharge that is
                // taken off FinishBargainAmount.
                string strAmount2 = "";
                // strStatDate must parse with DateTime.Parse, or the catch block returns the parse
                // message. The day it yields is not used by the queries.
                int iCurrYear = DateTime.Parse(strStatDate).Year;
                // The month sets both the title in row 2 and the month filter in every query
                // below.
                int iCurrMonth = DateTime.Parse(strStatDate).Month;
                int iCurrDay = DateTime.Parse(strStatDate).Day;
                // Row cursor that always points at the next row to insert and fill. It only ever
                // grows, one step per header row and one per data row.
                int RowIndex;
                // Slots 0 to 4 hold the header row of each group so that subtotals and bold text
                // can be written after the data rows push everything down.
                int[] arlRowTotal = new int[5] { 0, 0, 0, 0, 0 };
                //统计月份段
                if (iQType == 1)
                {
                    // Quarter mode treats strStatDate as the last month of the quarter. Month 6
                    // gives the title "4月－6月" and the query months 4, 5 and 6.
                    excelApp.Cells[2, 1] = iCurrYear + "年" + (iCurrMonth - 2) + "月－" + iCurrMonth + "月";
                }
                else
                {
                    // Year-to-date mode always starts from January of the same year.
                    excelApp.Cells[2, 1] = iCurrYear + "年1月－" + iCurrMonth + "月";
                }
                //设置合计
                excelApp.Cells[5, 3] = "总计";
                // The fixed template rows end at row 5, where the grand total goes. The first
                // group header is placed at row 6.
                RowIndex = 6;
                // Every group header is labelled in column 3, and its subtotal later goes into
                // column 6 of the same row.
                excelApp.Cells[RowIndex, 3] = "工程勘察完成合同额合计";
                // The header row is recorded before any data rows are inserted beneath it, so its
                // index stays valid as the sheet grows.
                arlRowTotal[0] = RowIndex;
                // Inserting at RowIndex pushes the template's rows below down, so whatever follows
                // the table stays under the data. Each group and each data row inserts its own row
                // before writing, so the template needs no fixed number of blank rows.
                RowIndex = RowIndex + 1;
                ((excelApp.ActiveSheet as Excel.Worksheet).Rows[RowIndex,
                            Type.Missing] as Excel.Range).Insert(Type.Missing);
                //**********************开始填写统计数据*************************
                //
                //***************工程勘察完成合同额合计*********************
                if (!m_UserInfo.InitConnection(out strErrMsg))
                {
                    (excelApp.ActiveWorkbook as Excel.Workbook).Saved = true;
                    // Returns with the message set by InitConnection. The finally block still
                    // runs, so the hidden Excel instance is closed on this path too.
                    return false;
                }
                // One command, one DataSet and one adapter serve all five groups. Only the SQL
                // text changes between queries.
                cmd = m_UserInfo.CreateCommand();
                ds = new DataSet();
                da = m_UserInfo.CreateDataAdapter(cmd);
                // Only 1 selects quarter mode. Any other value of iQType takes the year-to-date
                // branch.
                if (iQType == 1)
                {
                    // Survey covers phase codes 200 to 240 only. Rows with ARMYINNEROP set to 1
                    // and rows with no EDate are always left out. Rows come out ordered by
                    // contract code, then operation, then phase name, which sets the sequence
                    // numbers in column 1.
                    strSql = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='200' or t2.DWORKPHASENUM='210' or t2.DWORKPHASENUM='220' or t2.DWORKPHASENUM='230' or t2.DWORKPHASENUM='240') and Year(t1.EDate)=" + iCurrYear +
                        " and (Month(t1.EDate)=" + iCurrMonth.ToString() + " or Month(t1.EDate)=" + (iCurrMonth - 1).ToString() + " or Month(t1.EDate)=" + (iCurrMonth - 2).ToString() +
                        ") order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    // SQLite has no Year or Month function, so the SQLite text compares strftime
                    // strings instead. Months are padded with D2 because strftime('%m') returns
                    // "04" and not "4". The SQLite queries use left joins, but the filter on
                    // t2.DWORKPHASENUM still drops rows with no detail row.
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        strSql = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='200' or t2.DWORKPHASENUM='210' or t2.DWORKPHASENUM='220' or t2.DWORKPHASENUM='230' or t2.DWORKPHASENUM='240') and strftime('%Y',t1.EDate)='" + iCurrYear +
                            "' and (strftime('%m',t1.EDate)='" + string.Format("{0:D2}", iCurrMonth) + "' or strftime('%m',t1.EDate)='" + string.Format("{0:D2}", (iCurrMonth - 1)) + "' or strftime('%m',t1.EDate)='" + string.Format("{0:D2}", (iCurrMonth - 2)) +
                            "') order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    }
                }
                else
                {
                    // Year-to-date keeps every month up to and including the statistics month of
                    // the same year.
                    strSql = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='200' or t2.DWORKPHASENUM='210' or t2.DWORKPHASENUM='220' or t2.DWORKPHASENUM='230' or t2.DWORKPHASENUM='240') and Year(t1.EDate)=" + iCurrYear +
                        " and Month(t1.EDate)<=" + iCurrMonth.ToString() + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    // The SQLite branch replaces the text built just above it, so the final query
                    // depends on m_UserInfo.DataType.
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        // The month comparison here is between strings. It matches the numeric
                        // order only because both sides are two-digit values.
                        strSql = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='200' or t2.DWORKPHASENUM='210' or t2.DWORKPHASENUM='220' or t2.DWORKPHASENUM='230' or t2.DWORKPHASENUM='240') and strftime('%Y',t1.EDate)='" + iCurrYear +
                            "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", iCurrMonth) + "' order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    }
                }
                // The text assigned here is what the Fill below runs. Each group sets it again
                // before its own Fill.
                da.SelectCommand.CommandText = strSql;
                // Each group fills its own table name in the same DataSet, so earlier results are
                // not mixed into later loops.
                m_UserInfo.DataAdapterFill(da, ds, "tbOp");
                // An empty result inserts no data rows. The header row then gets a subtotal of 0
                // and the next group starts on the following row.
                for (var i = 0; i <= ds.Tables["tbOp"].Rows.Count - 1; i++)
                {
                    // Each row of the table becomes exactly one sheet row, so a contract that has
                    // several phases in range appears once per phase.
                    DataRow dr = ds.Tables["tbOp"].Rows[i];
                    // Sequence numbers restart at 1 in every group.
                    iCountNum++;
                    ((excelApp.ActiveSheet as Excel.Worksheet).Rows[RowIndex,
                            Type.Missing] as Excel.Range).Insert(Type.Missing);
                    // Column layout for every group: 1 sequence, 2 contract code, 3 contract and
                    // operation name, 4 phase name, 5 end date, 6 amount.
                    excelApp.Cells[RowIndex, 1] = iCountNum.ToString();
                    // A null database value turns into an empty string through ToString, so a null
                    // code leaves the cell blank.
                    excelApp.Cells[RowIndex, 2] = dr["BARGAINCODE"].ToString();
                    // When the operation name differs from the contract name, it is shown in
                    // full-width brackets after the contract name. Otherwise the name is shown
                    // once.
                    if (dr["BARGAINNAME"].ToString() != dr["OPNAME"].ToString())
                    {
                        // For example, contract "A" with operation "B" is written as "A（B）". When
                        // both names are null, both turn into empty text, the names count as equal
                        // and the cell stays empty.
                        excelApp.Cells[RowIndex, 3] = dr["BARGAINNAME"].ToString() + "（" + dr["OPNAME"].ToString() + "）";
                    }
                    else
                    {
                        // Reached when the operation name equals the contract name, so the name is
                        // not repeated.
                        excelApp.Cells[RowIndex, 3] = dr["BARGAINNAME"].ToString();
                    }
                    // The phase dictionary is left-joined, so a phase code that has no dictionary
                    // entry still lists the row, with a blank phase name.
                    excelApp.Cells[RowIndex, 4] = dr["DWORKPHASENAME"].ToString();
                    // EDate is read back through its string form and must parse with
                    // DateTime.Parse. Only the date part is shown.
                    excelApp.Cells[RowIndex, 5] = DateTime.Parse(dr["EDATE"].ToString()).ToString("yyyy-MM-dd");
                    //完成合同额
                    if (dr["FinishBargainAmount"].ToString().Trim() == "")
                        strAmount = "0";
                    else
                        strAmount = dr["FinishBargainAmount"].ToString();
                    // The same text that is written to the cell is parsed for the subtotal, so
                    // each row's cell and its share of the subtotal agree.
                    excelApp.Cells[RowIndex, 6] = strAmount;
                    // A non-numeric amount makes Double.Parse throw. The catch block then fails
                    // the whole export, and nothing is saved.
                    dAmount = dAmount + Double.Parse(strAmount);
                    // The cursor moves on only after the row has been filled, so the next insert
                    // lands directly below it.
                    RowIndex = RowIndex + 1;
                }
                // The subtotal goes back into the group's header row, which was recorded in
                // arlRowTotal before its data rows were inserted. Rows are only ever inserted
                // below that header, so its index stays valid.
                excelApp.Cells[arlRowTotal[0], 6] = dAmount.ToString();
                // The survey subtotal joins the grand total here. Each group adds its own subtotal
                // once, right after writing it.
                dTotal = dTotal + dAmount;
                //***************工程设计完成合同额合计*********************
                iCountNum = 0;
                // Resetting the subtotal here keeps survey amounts out of the design subtotal.
                dAmount = 0.0;
                ((excelApp.ActiveSheet as Excel.Worksheet).Rows[RowIndex,
                            Type.Missing] as Excel.Range).Insert(Type.Missing);
                // The design header goes directly below the last survey row, or directly below the
                // survey header when survey had no rows.
                excelApp.Cells[RowIndex, 3] = "工程设计完成合同额合计";
                // Slot 1 is the design header. It receives the design subtotal and bold text
                // later.
                arlRowTotal[1] = RowIndex;
                // Data rows for design start one row below the header.
                RowIndex = RowIndex + 1;
                // The design queries also select t2.DWORKPHASENUM, which the switch below needs to
                // choose which amount column to count.
                if (iQType == 1)
                {
                    // Design covers codes 100, 300, 810, 820 and every code starting with 31 or
                    // 35. Codes 35x, 810 and 820 also match the contracting query.
                    strSql = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='100' or t2.DWORKPHASENUM='300' or t2.DWORKPHASENUM='810' or t2.DWORKPHASENUM='820' or substring(t2.DWORKPHASENUM,1,2)='31' or substring(t2.DWORKPHASENUM,1,2)='35') and Year(t1.EDate)=" + iCurrYear +
                        " and (Month(t1.EDate)=" + iCurrMonth.ToString() + " or Month(t1.EDate)=" + (iCurrMonth - 1).ToString() + " or Month(t1.EDate)=" + (iCurrMonth - 2).ToString() +
                        ") order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    // substr is SQLite's form of the substring call used in the other query, and
                    // both take the first two characters of the phase code.
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        strSql = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='100' or t2.DWORKPHASENUM='300' or t2.DWORKPHASENUM='810' or t2.DWORKPHASENUM='820' or substr(t2.DWORKPHASENUM,1,2)='31' or substr(t2.DWORKPHASENUM,1,2)='35') and strftime('%Y',t1.EDate)='" + iCurrYear +
                            "' and (strftime('%m',t1.EDate)='" + string.Format("{0:D2}", iCurrMonth) + "' or strftime('%m',t1.EDate)='" + string.Format("{0:D2}", (iCurrMonth - 1)) + "' or strftime('%m',t1.EDate)='" + string.Format("{0:D2}", (iCurrMonth - 2)) +
                            "') order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    }
                }
                else
                {
                    strSql = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='100' or t2.DWORKPHASENUM='300' or t2.DWORKPHASENUM='810' or t2.DWORKPHASENUM='820' or substring(t2.DWORKPHASENUM,1,2)='31' or substring(t2.DWORKPHASENUM,1,2)='35') and Year(t1.EDate)=" + iCurrYear +
                        " and Month(t1.EDate)<=" + iCurrMonth.ToString() + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    // Same rule as the other year-to-date queries: every month of the same year up
                    // to the statistics month, compared as two-digit strings.
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        strSql = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='100' or t2.DWORKPHASENUM='300' or t2.DWORKPHASENUM='810' or t2.DWORKPHASENUM='820' or substr(t2.DWORKPHASENUM,1,2)='31' or substr(t2.DWORKPHASENUM,1,2)='35') and strftime('%Y',t1.EDate)='" + iCurrYear +
                            "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", iCurrMonth) + "' order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    }
                }
                // The command text is replaced with the design query before this Fill.
                da.SelectCommand.CommandText = strSql;
                // The results go into their own table "tbOp2", so the survey rows in "tbOp" are
                // not reread.
                m_UserInfo.DataAdapterFill(da, ds, "tbOp2");
                // Rows come back ordered by contract code, operation and phase name. That order
                // sets the design sequence numbers.
                for (var i = 0; i <= ds.Tables["tbOp2"].Rows.Count - 1; i++)
                {
                    // The same row-filling steps as the survey loop follow, except for how the
                    // amount is chosen.
                    DataRow dr = ds.Tables["tbOp2"].Rows[i];
                    // Counts from 1 again, because iCountNum was reset before this group.
                    iCountNum++;
                    ((excelApp.ActiveSheet as Excel.Worksheet).Rows[RowIndex,
                            Type.Missing] as Excel.Range).Insert(Type.Missing);
                    // Every row the query returns gets a sequence number, whether or not the
                    // switch below writes an amount for it.
                    excelApp.Cells[RowIndex, 1] = iCountNum.ToString();
                    excelApp.Cells[RowIndex, 2] = dr["BARGAINCODE"].ToString();
                    if (dr["BARGAINNAME"].ToString() != dr["OPNAME"].ToString())
                    {
                        excelApp.Cells[RowIndex, 3] = dr["BARGAINNAME"].ToString() + "（" + dr["OPNAME"].ToString() + "）";
                    }
                    else
                    {
                        excelApp.Cells[RowIndex, 3] = dr["BARGAINNAME"].ToString();
                    }
                    excelApp.Cells[RowIndex, 4] = dr["DWORKPHASENAME"].ToString();
                    // Same date handling as in the survey loop: the value must parse, and only the
                    // date part is written.
                    excelApp.Cells[RowIndex, 5] = DateTime.Parse(dr["EDATE"].ToString()).ToString("yyyy-MM-dd");
                    //完成合同额
                    switch (int.Parse(dr["DWORKPHASENUM"].ToString()))
                    {
                        // int.Parse needs a numeric phase code and throws otherwise. These codes
                        // count the full FinishBargainAmount. A code the query matches but no case
                        // lists, such as a 31 code other than 311 to 314 and 319, gets a row with
                        // an empty column 6 and adds nothing.
                        case 100:
                        case 300:
                        case 311:
                        case 312:
                        case 313:
                        case 314:
                        case 319:
                            if (dr["FinishBargainAmount"].ToString().Trim() == "")
                                strAmount = "0";
                            else
                                strAmount = dr["FinishBargainAmount"].ToString();
                            // Written as the parsed source text, with a blank value shown as 0.
                            excelApp.Cells[RowIndex, 6] = strAmount;//完成合同额
                            // The amount is added only for codes listed in the cases, so the
                            // subtotal covers exactly the rows that show an amount.
                            dAmount = dAmount + Double.Parse(strAmount);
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
                            // Codes 35x, 810 and 820 are also selected by the contracting query.
                            // Here only their SpecDesignCharge is counted; the rest of
                            // FinishBargainAmount is reported under contracting.
                            if (dr["SpecDesignCharge"].ToString().Trim() == "")
                                strAmount = "0";
                            else
                                strAmount = dr["SpecDesignCharge"].ToString();
                            // The cell shows only the SpecDesignCharge, which is the design share
                            // of the split.
                            excelApp.Cells[RowIndex, 6] = strAmount;//特定工程完成合同额
                            // Only the design share joins the design subtotal. The rest of the
                            // amount is counted under contracting.
                            dAmount = dAmount + Double.Parse(strAmount);
                            break;
                    }
                    // The cursor advances for every row, including rows that no case matched.
                    RowIndex = RowIndex + 1;
                }
                // Written back to the design header row recorded in slot 1.
                excelApp.Cells[arlRowTotal[1], 6] = dAmount.ToString();
                // The design subtotal joins the grand total.
                dTotal = dTotal + dAmount;
                //***************工程技术管理服务完成合同额合计*********************
                iCountNum = 0;
                // The subtotal is reset before the technical services group.
                dAmount = 0.0;
                ((excelApp.ActiveSheet as Excel.Worksheet).Rows[RowIndex,
                            Type.Missing] as Excel.Range).Insert(Type.Missing);
                // The header goes on the row the cursor currently points at. The insert above has
                // already pushed the old content down.
                excelApp.Cells[RowIndex, 3] = "工程技术管理服务完成合同额合计";
                // Slot 2 is the technical services header.
                arlRowTotal[2] = RowIndex;
                // Data rows for technical services start one row below the header.
                RowIndex = RowIndex + 1;
                // No phase code is needed in this group's results, because every row is counted
                // the same way.
                if (iQType == 1)
                {
                    // Technical services covers codes 500, 710, 900 and every code starting with
                    // 4. Every listed row counts its FinishBargainAmount in full.
                    strSql = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='710' or t2.DWORKPHASENUM='500' or t2.DWORKPHASENUM='900' or substring(t2.DWORKPHASENUM,1,1)='4') and Year(t1.EDate)=" + iCurrYear +
                        " and (Month(t1.EDate)=" + iCurrMonth.ToString() + " or Month(t1.EDate)=" + (iCurrMonth - 1).ToString() + " or Month(t1.EDate)=" + (iCurrMonth - 2).ToString() +
                        ") order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    // The SQLite query uses substr for the first character of the phase code, and
                    // strftime strings for the date filter.
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        strSql = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='710' or t2.DWORKPHASENUM='500' or t2.DWORKPHASENUM='900' or substr(t2.DWORKPHASENUM,1,1)='4') and strftime('%Y',t1.EDate)='" + iCurrYear +
                            "' and (strftime('%m',t1.EDate)='" + string.Format("{0:D2}", iCurrMonth) + "' or strftime('%m',t1.EDate)='" + string.Format("{0:D2}", (iCurrMonth - 1)) + "' or strftime('%m',t1.EDate)='" + string.Format("{0:D2}", (iCurrMonth - 2)) +
                            "') order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    }
                }
                else
                {
                    strSql = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='710' or t2.DWORKPHASENUM='500' or t2.DWORKPHASENUM='900' or substring(t2.DWORKPHASENUM,1,1)='4') and Year(t1.EDate)=" + iCurrYear +
                        " and Month(t1.EDate)<=" + iCurrMonth.ToString() + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    // The year-to-date SQLite form of the technical services query.
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        strSql = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='710' or t2.DWORKPHASENUM='500' or t2.DWORKPHASENUM='900' or substr(t2.DWORKPHASENUM,1,1)='4') and strftime('%Y',t1.EDate)='" + iCurrYear +
                            "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", iCurrMonth) + "' order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    }
                }
                // The command text is replaced with the technical services query before this Fill.
                da.SelectCommand.CommandText = strSql;
                // The results are kept in their own table "tbOp3".
                m_UserInfo.DataAdapterFill(da, ds, "tbOp3");
                // Loops over every technical services row, with the same cell layout as the survey
                // loop.
                for (var i = 0; i <= ds.Tables["tbOp3"].Rows.Count - 1; i++)
                {
                    // Works on the current row of "tbOp3".
                    DataRow dr = ds.Tables["tbOp3"].Rows[i];
                    // Sequence numbers count from 1 within this group.
                    iCountNum++;
                    ((excelApp.ActiveSheet as Excel.Worksheet).Rows[RowIndex,
                            Type.Missing] as Excel.Range).Insert(Type.Missing);
                    excelApp.Cells[RowIndex, 1] = iCountNum.ToString();
                    excelApp.Cells[RowIndex, 2] = dr["BARGAINCODE"].ToString();
                    if (dr["BARGAINNAME"].ToString() != dr["OPNAME"].ToString())
                    {
                        excelApp.Cells[RowIndex, 3] = dr["BARGAINNAME"].ToString() + "（" + dr["OPNAME"].ToString() + "）";
                    }
                    else
                    {
                        excelApp.Cells[RowIndex, 3] = dr["BARGAINNAME"].ToString();
                    }
                    excelApp.Cells[RowIndex, 4] = dr["DWORKPHASENAME"].ToString();
                    // Same date handling as the other loops.
                    excelApp.Cells[RowIndex, 5] = DateTime.Parse(dr["EDATE"].ToString()).ToString("yyyy-MM-dd");
                    //完成合同额
                    if (dr["FinishBargainAmount"].ToString().Trim() == "")
                        strAmount = "0";
                    else
                        strAmount = dr["FinishBargainAmount"].ToString();
                    // The full FinishBargainAmount is written for every row in this group, with a
                    // blank value shown as 0.
                    excelApp.Cells[RowIndex, 6] = strAmount;
                    // Every technical services row adds to the subtotal.
                    dAmount = dAmount + Double.Parse(strAmount);
                    RowIndex = RowIndex + 1;
                }
                // Written back to the header row stored in slot 2.
                excelApp.Cells[arlRowTotal[2], 6] = dAmount.ToString();
                // The technical services subtotal joins the grand total.
                dTotal = dTotal + dAmount;
                //***************工程承包完成合同额合计*********************
                iCountNum = 0;
                // The subtotal is reset before the contracting group.
                dAmount = 0.0;
                ((excelApp.ActiveSheet as Excel.Worksheet).Rows[RowIndex,
                            Type.Missing] as Excel.Range).Insert(Type.Missing);
                // The contracting header goes directly below the last technical services row.
                excelApp.Cells[RowIndex, 3] = "工程承包完成合同额合计";
                // Slot 3 is the contracting header.
                arlRowTotal[3] = RowIndex;
                // Data rows for contracting start one row below the header.
                RowIndex = RowIndex + 1;
                // The contracting queries select t2.DWORKPHASENUM so that the switch below can
                // split the shared codes.
                if (iQType == 1)
                {
                    // Contracting covers every code starting with 8, plus 250, 700, 720 and codes
                    // starting with 35. It overlaps the design group on 35x, 810 and 820.
                    strSql = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (substring(t2.DWORKPHASENUM,1,1)='8' or t2.DWORKPHASENUM='250' or t2.DWORKPHASENUM='700' or t2.DWORKPHASENUM='720' or substring(t2.DWORKPHASENUM,1,2)='35') and Year(t1.EDate)=" + iCurrYear +
                        " and (Month(t1.EDate)=" + iCurrMonth.ToString() + " or Month(t1.EDate)=" + (iCurrMonth - 1).ToString() + " or Month(t1.EDate)=" + (iCurrMonth - 2).ToString() +
                        ") order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    // The SQLite quarter form of the contracting query, using substr and strftime.
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        strSql = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (substr(t2.DWORKPHASENUM,1,1)='8' or t2.DWORKPHASENUM='250' or t2.DWORKPHASENUM='700' or t2.DWORKPHASENUM='720' or substr(t2.DWORKPHASENUM,1,2)='35') and strftime('%Y',t1.EDate)='" + iCurrYear +
                            "' and (strftime('%m',t1.EDate)='" + string.Format("{0:D2}", iCurrMonth) + "' or strftime('%m',t1.EDate)='" + string.Format("{0:D2}", (iCurrMonth - 1)) + "' or strftime('%m',t1.EDate)='" + string.Format("{0:D2}", (iCurrMonth - 2)) +
                            "') order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    }
                }
                else
                {
                    // The year-to-date contracting query for other database types.
                    strSql = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (substring(t2.DWORKPHASENUM,1,1)='8' or t2.DWORKPHASENUM='250' or t2.DWORKPHASENUM='700' or t2.DWORKPHASENUM='720' or substring(t2.DWORKPHASENUM,1,2)='35') and Year(t1.EDate)=" + iCurrYear +
                        " and Month(t1.EDate)<=" + iCurrMonth.ToString() + " order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    // The year-to-date SQLite form of the contracting query.
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        strSql = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (substr(t2.DWORKPHASENUM,1,1)='8' or t2.DWORKPHASENUM='250' or t2.DWORKPHASENUM='700' or t2.DWORKPHASENUM='720' or substr(t2.DWORKPHASENUM,1,2)='35') and strftime('%Y',t1.EDate)='" + iCurrYear +
                            "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", iCurrMonth) + "' order by t1.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    }
                }
                // The command text is replaced with the contracting query before this Fill.
                da.SelectCommand.CommandText = strSql;
                // The results are kept in their own table "tbOp4".
                m_UserInfo.DataAdapterFill(da, ds, "tbOp4");
                // Loops over every contracting row. Each row gets a sequence number and an
                // inserted sheet row.
                for (var i = 0; i <= ds.Tables["tbOp4"].Rows.Count - 1; i++)
                {
                    // Works on the current row of "tbOp4".
                    DataRow dr = ds.Tables["tbOp4"].Rows[i];
                    // Sequence numbers count from 1 within this group.
                    iCountNum++;
                    ((excelApp.ActiveSheet as Excel.Worksheet).Rows[RowIndex,
                            Type.Missing] as Excel.Range).Insert(Type.Missing);
                    excelApp.Cells[RowIndex, 1] = iCountNum.ToString();
                    excelApp.Cells[RowIndex, 2] = dr["BARGAINCODE"].ToString();
                    if (dr["BARGAINNAME"].ToString() != dr["OPNAME"].ToString())
                    {
                        excelApp.Cells[RowIndex, 3] = dr["BARGAINNAME"].ToString() + "（" + dr["OPNAME"].ToString() + "）";
                    }
                    else
                    {
                        excelApp.Cells[RowIndex, 3] = dr["BARGAINNAME"].ToString();
                    }
                    excelApp.Cells[RowIndex, 4] = dr["DWORKPHASENAME"].ToString();
                    // Same date handling as the other loops.
                    excelApp.Cells[RowIndex, 5] = DateTime.Parse(dr["EDATE"].ToString()).ToString("yyyy-MM-dd");
                    //完成合同额
                    switch (int.Parse(dr["DWORKPHASENUM"].ToString()))
                    {
                        // These codes count their full FinishBargainAmount. An 8 code that no case
                        // lists, such as 840, still gets a row but no amount and no share of the
                        // subtotal.
                        case 250:
                        case 700:
                        case 720:
                        case 800:
                        case 830:
                            if (dr["FinishBargainAmount"].ToString().Trim() == "")
                                strAmount = "0";
                            else
                                strAmount = dr["FinishBargainAmount"].ToString();
                            excelApp.Cells[RowIndex, 6] = strAmount;//完成合同额
                            dAmount = dAmount + Double.Parse(strAmount);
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
                            // Blank amounts become "0" before the subtraction, so a row with
                            // neither field set contributes 0.
                            if (dr["FinishBargainAmount"].ToString().Trim() == "")
                                strAmount = "0";
                            else
                                strAmount = dr["FinishBargainAmount"].ToString();
                            if (dr["SpecDesignCharge"].ToString().Trim() == "")
                                strAmount2 = "0";
                            else
                                strAmount2 = dr["SpecDesignCharge"].ToString();
                            // Code 35x, 810 and 820 rows appear in both the design and the
                            // contracting groups, and their amount is split between them. Design
                            // counts SpecDesignCharge and contracting counts FinishBargainAmount
                            // minus SpecDesignCharge. With 100 and 30, design gets 30 and
                            // contracting gets 70, so the grand total still adds 100 once. A blank
                            // field counts as 0 on either side. If either group's formula changes,
                            // the other must change too or the total drifts.
                            strAmount = (Double.Parse(strAmount) - Double.Parse(strAmount2)).ToString();
                            // The cell shows the contracting share, which is the result of the
                            // subtraction and not the raw field.
                            excelApp.Cells[RowIndex, 6] = strAmount;//完成合同额
                            // Only the contracting share joins the subtotal, which keeps the
                            // shared amount from being counted twice in dTotal.
                            dAmount = dAmount + Double.Parse(strAmount);
                            break;
                    }
                    // The cursor advances for every row, including rows that no case matched.
                    RowIndex = RowIndex + 1;
                }
                // Written back to the header row stored in slot 3.
                excelApp.Cells[arlRowTotal[3], 6] = dAmount.ToString();
                // The contracting subtotal joins the grand total.
                dTotal = dTotal + dAmount;
                //***************境外工程完成合同额合计*********************
                iCountNum = 0;
                // The subtotal is reset before the overseas group.
                dAmount = 0.0;
                ((excelApp.ActiveSheet as Excel.Worksheet).Rows[RowIndex,
                            Type.Missing] as Excel.Range).Insert(Type.Missing);
                // The overseas header goes directly below the last contracting row.
                excelApp.Cells[RowIndex, 3] = "境外工程完成合同额合计";
                // Slot 4 is the last group header, which fills the array.
                arlRowTotal[4] = RowIndex;
                // Data rows for overseas start one row below the header.
                RowIndex = RowIndex + 1;
                // The quarter and year-to-date forms differ only in the month filter, as in the
                // other groups.
                if (iQType == 1)
                {
                    // Overseas covers every code starting with 6. This group also orders by
                    // contract name after contract code.
                    strSql = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (substring(t2.DWORKPHASENUM,1,1)='6') and Year(t1.EDate)=" + iCurrYear +
                        " and (Month(t1.EDate)=" + iCurrMonth.ToString() + " or Month(t1.EDate)=" + (iCurrMonth - 1).ToString() + " or Month(t1.EDate)=" + (iCurrMonth - 2).ToString() +
                        ") order by t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME";
                    // The SQLite quarter form of the overseas query, using substr and strftime.
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        strSql = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (substr(t2.DWORKPHASENUM,1,1)='6') and strftime('%Y',t1.EDate)='" + iCurrYear +
                            "' and (strftime('%m',t1.EDate)='" + string.Format("{0:D2}", iCurrMonth) + "' or strftime('%m',t1.EDate)='" + string.Format("{0:D2}", (iCurrMonth - 1)) + "' or strftime('%m',t1.EDate)='" + string.Format("{0:D2}", (iCurrMonth - 2)) +
                            "') order by t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME";
                    }
                }
                else
                {
                    // The year-to-date overseas query for other database types.
                    strSql = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (substring(t2.DWORKPHASENUM,1,1)='6') and Year(t1.EDate)=" + iCurrYear +
                        " and Month(t1.EDate)<=" + iCurrMonth.ToString() + " order by t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME";
                    // The year-to-date SQLite form of the overseas query.
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                    {
                        strSql = "select t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (substr(t2.DWORKPHASENUM,1,1)='6') and strftime('%Y',t1.EDate)='" + iCurrYear +
                            "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", iCurrMonth) + "' order by t1.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME";
                    }
                }
                // The command text is replaced with the overseas query before this Fill.
                da.SelectCommand.CommandText = strSql;
                // The results are kept in their own table "tbOp5".
                m_UserInfo.DataAdapterFill(da, ds, "tbOp5");
                // Loops over every overseas row, with the same layout and amount rule as the
                // survey loop.
                for (var i = 0; i <= ds.Tables["tbOp5"].Rows.Count - 1; i++)
                {
                    DataRow dr = ds.Tables["tbOp5"].Rows[i];
                    iCountNum++;
                    ((excelApp.ActiveSheet as Excel.Worksheet).Rows[RowIndex,
                            Type.Missing] as Excel.Range).Insert(Type.Missing);
                    excelApp.Cells[RowIndex, 1] = iCountNum.ToString();
                    excelApp.Cells[RowIndex, 2] = dr["BARGAINCODE"].ToString();
                    if (dr["BARGAINNAME"].ToString() != dr["OPNAME"].ToString())
                    {
                        excelApp.Cells[RowIndex, 3] = dr["BARGAINNAME"].ToString() + "（" + dr["OPNAME"].ToString() + "）";
                    }
                    else
                    {
                        excelApp.Cells[RowIndex, 3] = dr["BARGAINNAME"].ToString();
                    }
                    excelApp.Cells[RowIndex, 4] = dr["DWORKPHASENAME"].ToString();
                    excelApp.Cells[RowIndex, 5] = DateTime.Parse(dr["EDATE"].ToString()).ToString("yyyy-MM-dd");
                    //完成合同额
                    if (dr["FinishBargainAmount"].ToString().Trim() == "")
                        strAmount = "0";
                    else
                        strAmount = dr["FinishBargainAmount"].ToString();
                    // The full FinishBargainAmount is written for every row in this group, with a
                    // blank value shown as 0.
                    excelApp.Cells[RowIndex, 6] = strAmount;
                    // Every overseas row adds to the subtotal.
                    dAmount = dAmount + Double.Parse(strAmount);
                    RowIndex = RowIndex + 1;
                }
                // Written back to the header row stored in slot 4.
                excelApp.Cells[arlRowTotal[4], 6] = dAmount.ToString();
                // The last addition to the grand total, which now holds all five subtotals.
                dTotal = dTotal + dAmount;
                // Row 5 holds the sum of the five group subtotals. This must run after all five
                // groups, because dTotal is only complete here.
                excelApp.Cells[5, 6] = dTotal.ToString();
                // arlRowTotal holds exactly the five group header rows, in the order survey,
                // design, technical services, contracting, overseas.
                for (var i = 0; i <= 4; i++)
                    (excelApp.Cells[arlRowTotal[i], 3] as Excel.Range).Font.Bold = true;
                (excelApp.ActiveWorkbook as Excel.Workbook).SaveAs(FileName,
                Type.Missing, null, null, false,
                false, Excel.XlSaveAsAccessMode.xlNoChange,
                null, null, null, null);
                // Reached only after SaveAs succeeds. The finally block still closes Excel before
                // the caller sees true.
                return true;
            }
            catch (Exception ex)
            {
                // Covers every failure inside the try block: Excel start, template open, SQL,
                // number or date parsing, and SaveAs. Only the message text is kept.
                strErrMsg = ex.Message;
                // Marking the workbook as saved stops Quit in the finally block from showing a
                // save prompt on the hidden instance after a failure.
                if (excelApp != null && excelApp.ActiveWorkbook != null)
                    (excelApp.ActiveWorkbook as Excel.Workbook).Saved = true;
                // On failure no output file is written by this method.
                return false;
            }
            finally
            {
                // Only the command is disposed here. The adapter and DataSet are just dropped.
                if (cmd != null)
                {
                    // The command is disposed only when it was created, so a failure before
                    // CreateCommand skips this step.
                    cmd.Dispose();
                    cmd = null;
                }
                // Dropping the references here lets the collection below reclaim the DataSet and
                // adapter.
                ds = null;
                // The adapter is dropped without a Dispose call.
                da = null;
                // Skipped when Excel failed to start. The process cleanup below still runs with
                // whatever iExcelPid holds.
                if (excelApp != null)
                {
                    // Quit runs before the COM reference is released, so the instance can close
                    // while the reference is still valid.
                    excelApp.Quit();
                    // The release step runs only for a real COM object, and the field is then
                    // cleared so no later code touches the released proxy.
                    if (Marshal.IsComObject(excelApp)) Marshal.ReleaseComObject(excelApp);
                    // Cleared so the collection below can reclaim the wrapper.
                    excelApp = null;
                }
                // The COM wrappers still held by Excel range and cell calls are released only when
                // finalizers run. Collecting and waiting lets the Excel process exit before
                // KillProcess runs.
                GC.Collect();
                // Waits until the finalizers have released the remaining COM wrappers before the
                // process is ended.
                GC.WaitForPendingFinalizers();
                // This ends only the Excel process started here, so other open Excel windows on
                // the machine are left alone.
                KillProcess("EXCEL", iExcelPid);
            }
        }
    }

}
