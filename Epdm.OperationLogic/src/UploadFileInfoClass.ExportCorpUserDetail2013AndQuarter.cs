/*
 * Fills an Excel template with staff statistics read from the database and saves it under a new
 * name, in two variants: a detailed per-person sheet with title, age and registration-type
 * tallies, and a quarterly sheet with a head count only. Both methods start a hidden Excel,
 * activate the template's first sheet and query people in work categories '001' to '003' whose
 * engagement covers the stat date. They then walk the rows ordered by department, inserting one
 * sheet row per output line from row 6 down. A department change writes a subtotal header row
 * whose counts are filled in only when the next department starts or the loop ends; grand totals
 * go to row 5, and finally always quits Excel and calls KillProcess with the recorded process id.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Common;
using Excel;
using BelralinDataBaseProxy;
using System.Data;
using System.Reflection;

namespace Epdm.OperationLogic
{
    public partial class UploadFileInfoClass
    {
        /// <summary>
        /// 输出单位人员明细统计表
        /// </summary>
        /// <returns></returns>
        public bool ExportCorpUserDetail2013(string TemplateFileName, string FileName
            , string strStatDate, out string strErrMsg)
        {
            // Cleared first so a successful export returns an empty message; the early connection
            // failure and the catch overwrite it.
            strErrMsg = string.Empty;
            Excel.Application excelApp = null;
            // Process id of the Excel instance started here, looked up from its window handle; it
            // stays 0 if startup fails before that line, and it is handed to KillProcess in
            // finally.
            int iExcelPid = 0;
            // Passed wherever an optional COM argument of the interop calls is left at its
            // default.
            object missing = Missing.Value;
            BelralinCommand cmd = null;
            BelralinDataAdapter adapter = null;
            System.Data.DataSet oDataSet = null;

            try
            {
                // Excel runs hidden and the template is opened directly; the filled workbook
                // reaches FileName only through the SaveAs at the end.
                excelApp = new Excel.ApplicationClass();
                iExcelPid = GetProcessId(excelApp.Hwnd);
                excelApp.Visible = false;
                excelApp.Workbooks.Open(TemplateFileName, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing);
                (excelApp.Worksheets[1] as Excel.Worksheet).Activate();
                // The previous row's department and user, used to detect group breaks in the
                // sorted result; blank department names are relabelled below, so the first data
                // row always opens a subtotal row.
                string strLastDepartName = "";
                string strLastUserName = "";
                string strLastUserNum = "";
                // Sheet row of the open department's subtotal line; 0 means no department has been
                // opened yet, which guards the subtotal writes.
                int rowLastDepart = 0;
                // Counters ending in LastDepart hold the open department's tallies and are folded
                // into the matching All totals each time a department closes; the type counters
                // map one to one onto sheet columns 11 to 24 in the subtotal block.
                int seniorLastDepart = 0;
                int middleLastDepart = 0;
                int juniorLastDepart = 0;
                int type11LastDepart = 0;
                int type12LastDepart = 0;
                int type21LastDepart = 0;
                int type22LastDepart = 0;
                int type30LastDepart = 0;
                int type221LastDepart = 0;
                int type201LastDepart = 0;
                int type211LastDepart = 0;
                int type231LastDepart = 0;
                int type232LastDepart = 0;
                int otherTypeLastDepart = 0;
                int type522LastDepart = 0;
                int type520LastDepart = 0;
                int type61LastDepart = 0;
                int titledLastDepart = 0;
                int regTotalLastDepart = 0;
                int totalLastDepart = 0;
                // Grand totals over all departments, written into row 5 after the loop in the same
                // column order as the subtotal rows.
                int seniorAll = 0;
                int middleAll = 0;
                int juniorAll = 0;
                int type11All = 0;
                int type12All = 0;
                int type21All = 0;
                int type22All = 0;
                int type30All = 0;
                int type221All = 0;
                int type201All = 0;
                int type211All = 0;
                int type231All = 0;
                int type232All = 0;
                int otherTypeAll = 0;
                int type522All = 0;
                int type520All = 0;
                int type61All = 0;
                int titledAll = 0;
                int regTotalAll = 0;
                int totalAll = 0;
                int techTitleAll = 0;
                int techTitleLastDepart = 0;
                int underSixtyAll = 0;
                int underSixtyLastDepart = 0;
                (excelApp.Cells[2, 1] as Excel.Range).set_Value(missing, "制表日期:" + DateTime.Today.ToString("yyyy-MM-dd"));
                (excelApp.Cells[5, 2] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, "总计");

                // On a failed connection the workbook is marked saved, so the Quit in finally
                // closes it without a save prompt, and the message set by InitConnection is
                // returned.
                if (!m_UserInfo.InitConnection(out strErrMsg))
                {
                    ((Excel.Workbook)excelApp.ActiveWorkbook).Saved = true;
                    return false;
                }
                oDataSet = new DataSet();
                cmd = m_UserInfo.CreateCommand();
                adapter = m_UserInfo.CreateDataAdapter(cmd);
                // The stat date is embedded as an SQL string literal, so single quotes are
                // doubled; null becomes an empty string here, but the DateTime.Parse calls on
                // strStatDate below throw for null or unparseable text and end the export in the
                // catch.
                string strSqlDate = (strStatDate ?? "").Replace("'", "''");
                // Left joins keep people without a department, work category name or registration
                // record; a person with several matching tbRegThing rows appears once per match,
                // and the ordering by department, name and UserNum keeps those rows adjacent.
                adapter.SelectCommand.CommandText = "select DepartName,UserName,t1.UserNum,workthingname,NowEngageEDate,NOWENGAGEDATE,TechTitleNum,RegEngineerTypeNum,AvailabilityDate,Birthday from tbuserinfo t1  left join tbdepart t2 on t1.DepartNum=t2.DepartNum left join tbWorkThingDic t3 on t1.workthingnum=t3.workthingnum left join tbRegThing t4 on t1.UserNum=t4.UserNum where  t1.WORKTHINGNUM in ('001','002','003')  and (NowEngageDate is not null ) and NowEngageDate<='" + strSqlDate
                    + "' and ((NowEngageEDate is null ) or (NowEngageEDate>='" + strSqlDate + "')) order by DepartName,username,t1.UserNum";
                m_UserInfo.DataAdapterFill(adapter, oDataSet, "tbUserInfo");
                foreach (System.Data.DataRow dr in oDataSet.Tables[0].Rows)
                {
                    // Blank department names get a fixed label, so those people get their own
                    // subtotal header instead of a blank one.
                    if (dr["DepartName"].ToString().Trim() == "")
                        dr["DepartName"] = "无部门人员";
                }
                // Next sheet row to write; data starts at row 6, below the header and the row-5
                // grand-total line.
                int i = 6;
                // j and i advance independently: j-- on a department break replays the same data
                // row, and i-- on a repeated UserNum reuses the person's sheet row.
                for (int j = 0; j < oDataSet.Tables["tbUserInfo"].Rows.Count; j++)
                {
                    System.Data.DataRow oRow = oDataSet.Tables["tbUserInfo"].Rows[j];
                    ((excelApp.ActiveSheet as Excel.Worksheet).Rows[i, missing] as Excel.Range).Insert(missing);

                    // Department break: this pass writes only the header, writes the previous
                    // department's counts into that department's header row, then replays the data
                    // row. For rows A1, A2, B1: row 6 is A's header, rows 7 and 8 hold A1 and A2,
                    // row 9 is B's header (A's counts go back to row 6 during this pass), and row
                    // 10 holds B1.
                    if (strLastDepartName != oRow["DepartName"].ToString())
                    {
                        // Column 1 gets the department name and column 2 the subtotal label; the
                        // counts for this header are written later through rowLastDepart.
                        strLastDepartName = oRow["DepartName"].ToString();
                        (excelApp.Cells[i, 1] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, strLastDepartName);
                        (excelApp.Cells[i, 2] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, "小计");
                        if (rowLastDepart > 0)
                        {
                            (excelApp.Cells[rowLastDepart, 3] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, totalLastDepart);
                            (excelApp.Cells[rowLastDepart, 4] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, techTitleLastDepart);
                            (excelApp.Cells[rowLastDepart, 5] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, underSixtyLastDepart);
                            (excelApp.Cells[rowLastDepart, 6] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, titledLastDepart);
                            (excelApp.Cells[rowLastDepart, 7] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, seniorLastDepart);
                            (excelApp.Cells[rowLastDepart, 8] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, middleLastDepart);
                            (excelApp.Cells[rowLastDepart, 9] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, juniorLastDepart);
                            (excelApp.Cells[rowLastDepart, 10] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, regTotalLastDepart);
                            (excelApp.Cells[rowLastDepart, 11] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, type11LastDepart);
                            (excelApp.Cells[rowLastDepart, 12] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, type12LastDepart);
                            (excelApp.Cells[rowLastDepart, 13] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, type21LastDepart);
                            (excelApp.Cells[rowLastDepart, 14] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, type22LastDepart);
                            (excelApp.Cells[rowLastDepart, 15] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, type30LastDepart);
                            (excelApp.Cells[rowLastDepart, 16] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, type522LastDepart);
                            (excelApp.Cells[rowLastDepart, 17] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, type520LastDepart);
                            (excelApp.Cells[rowLastDepart, 18] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, type61LastDepart);
                            (excelApp.Cells[rowLastDepart, 19] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, type221LastDepart);
                            (excelApp.Cells[rowLastDepart, 20] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, type201LastDepart);
                            (excelApp.Cells[rowLastDepart, 21] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, type211LastDepart);
                            (excelApp.Cells[rowLastDepart, 22] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, type231LastDepart);
                            (excelApp.Cells[rowLastDepart, 23] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, type232LastDepart);
                            (excelApp.Cells[rowLastDepart, 24] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, otherTypeLastDepart);
                        }
                        // The new header row becomes the target for this department's counts; the
                        // old counts are added to the grand totals before the reset, which adds
                        // zeros on the first break.
                        rowLastDepart = i;
                        seniorAll += seniorLastDepart;
                        middleAll += middleLastDepart;
                        juniorAll += juniorLastDepart;
                        type11All += type11LastDepart;
                        type12All += type12LastDepart;
                        type21All += type21LastDepart;
                        type22All += type22LastDepart;
                        type30All += type30LastDepart;
                        type221All += type221LastDepart;
                        type201All += type201LastDepart;
                        type211All += type211LastDepart;
                        type231All += type231LastDepart;
                        type232All += type232LastDepart;
                        otherTypeAll += otherTypeLastDepart;
                        type522All += type522LastDepart;
                        type520All += type520LastDepart;
                        type61All += type61LastDepart;
                        titledAll += titledLastDepart;
                        regTotalAll += regTotalLastDepart;
                        totalAll += totalLastDepart;
                        techTitleAll += techTitleLastDepart;
                        underSixtyAll += underSixtyLastDepart;
                        seniorLastDepart = 0;
                        middleLastDepart = 0;
                        juniorLastDepart = 0;
                        type11LastDepart = 0;
                        type12LastDepart = 0;
                        type21LastDepart = 0;
                        type22LastDepart = 0;
                        type30LastDepart = 0;
                        type221LastDepart = 0;
                        type201LastDepart = 0;
                        type211LastDepart = 0;
                        type231LastDepart = 0;
                        type232LastDepart = 0;
                        otherTypeLastDepart = 0;
                        type522LastDepart = 0;
                        type520LastDepart = 0;
                        type61LastDepart = 0;
                        titledLastDepart = 0;
                        regTotalLastDepart = 0;
                        totalLastDepart = 0;
                        techTitleLastDepart = 0;
                        underSixtyLastDepart = 0;
                        // Replays this data row; on the next pass the department names match, so
                        // it goes to the person branch at the next sheet row.
                        j--;
                    }
                    else
                    {
                        // Only the first row of each UserNum writes the name, work category and
                        // title columns and counts the person; later rows with the same UserNum
                        // add only registration tallies.
                        if (strLastUserNum != oRow["UserNum"].ToString())
                        {
                            strLastUserNum = oRow["UserNum"].ToString();
                            strLastUserName = oRow["UserName"].ToString();
                            (excelApp.Cells[i, 2] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, strLastUserName);
                            (excelApp.Cells[i, 3] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, oRow["workthingname"].ToString());
                            //职称
                            if (!string.IsNullOrEmpty(oRow["TechTitleNum"].ToString()))
                            {
                                (excelApp.Cells[i, 4] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, "1");
                                // Anyone with a title number counts in column 4; the under-sixty
                                // check runs only for titled people.
                                techTitleLastDepart++;
                                DateTime birthday;
                                // Counts the person when the parsed birthday plus sixty years is
                                // at or after the current moment, measured against the clock and
                                // not the stat date; a blank or unparseable birthday is simply not
                                // counted.
                                if (!string.IsNullOrEmpty(oRow["Birthday"].ToString().Trim()) && DateTime.TryParse(oRow["Birthday"].ToString().Trim(), out  birthday) && birthday.AddYears(60) >= DateTime.Now)
                                {
                                    (excelApp.Cells[i, 5] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, "1");
                                    underSixtyLastDepart++;
                                }
                            }
                            // A blank end date counts the person in the department total;
                            // otherwise the person counts when the end date is on or after the
                            // stat date, which the query already requires.
                            if (oRow["NowEngageEDate"].ToString().Trim() == "")
                            {
                                totalLastDepart++;
                            }
                            else if (DateTime.Parse(oRow["NOWENGAGEEDATE"].ToString()) >= DateTime.Parse(strStatDate))
                            {
                                TimeSpan sp = DateTime.Parse(oRow["NOWENGAGEEDATE"].ToString()) - DateTime.Parse(oRow["NOWENGAGEDATE"].ToString());
                                if (sp.Days < 365)
                                {
                                    totalLastDepart++;
                                }
                                else
                                    totalLastDepart++;
                            }
                            // Title levels repeat the query's engagement-date conditions in code;
                            // a person passing them counts as titled and, by the third character
                            // of TechTitleNum, as senior for '1' or '2', middle for '3' or junior
                            // for '4' or '5'. Any other character counts only as titled.
                            if (oRow["TechTitleNum"].ToString().Trim() != "" //职称不为空
                                  && oRow["NowEngageDate"].ToString().Trim() != ""//登记日期不为空
                                  && DateTime.Parse(oRow["NowEngageDate"].ToString()) <= DateTime.Parse(strStatDate) //登记日期
                                  && (oRow["NowEngageEDate"].ToString().Trim() == "" || DateTime.Parse(oRow["NowEngageEDate"].ToString()) >= DateTime.Parse(strStatDate))
                                )
                            {
                                titledLastDepart++;
                                // Substring(2, 1) throws for a title number shorter than three
                                // characters, which ends the whole export in the catch.
                                string strZC = oRow["TechTitleNum"].ToString().Substring(2, 1);
                                if (strZC == "1" || strZC == "2")
                                {
                                    (excelApp.Cells[i, 7] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, "1");
                                    seniorLastDepart++;
                                }
                                else if (strZC == "3")
                                {
                                    (excelApp.Cells[i, 8] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, "1");
                                    middleLastDepart++;
                                }
                                else if (strZC == "4" || strZC == "5")
                                {
                                    (excelApp.Cells[i, 9] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, "1");
                                    juniorLastDepart++;
                                }
                            }
                        }
                        else
                        {
                            // Repeated UserNum: steps back so this row's registration tallies land
                            // on the person's existing sheet row; the i++ at the end of the pass
                            // restores i.
                            i--;
                        }
                        //分专业统计

                        if (oRow["RegEngineerTypeNum"].ToString().Trim() != ""
                                  && oRow["NowEngageDate"].ToString().Trim() != ""//登记日期不为空
                                  && DateTime.Parse(oRow["NowEngageDate"].ToString()) <= DateTime.Parse(strStatDate) //登记日期
                                  && (oRow["NowEngageEDate"] == DBNull.Value || (oRow["NowEngageEDate"] != DBNull.Value && DateTime.Parse(oRow["NowEngageEDate"].ToString()) >= DateTime.Parse(strStatDate)))
                                  && (oRow["AvailabilityDate"] == DBNull.Value || (oRow["AvailabilityDate"] != DBNull.Value && DateTime.Parse(oRow["AvailabilityDate"].ToString()) >= DateTime.Parse(strStatDate)))//正常有效期
                                )
                        {
                            // Registration counts need a type number, an engagement window
                            // covering the stat date and an AvailabilityDate that is null or on or
                            // after it; int.Parse throws for a non-numeric type number, ending the
                            // export in the catch.
                            switch (int.Parse(oRow["RegEngineerTypeNum"].ToString()))
                            {
                                // Single-code types write 1 into their own column, so a repeat of
                                // the same code for one person leaves the cell at 1 while the
                                // department counter still rises.
                                case 11:
                                    (excelApp.Cells[i, 11] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, "1");
                                    type11LastDepart++;
                                    break;
                                case 12:
                                    (excelApp.Cells[i, 12] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, "1");
                                    type12LastDepart++;
                                    break;
                                case 21:
                                    (excelApp.Cells[i, 13] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, "1");
                                    type21LastDepart++;
                                    break;
                                case 22:
                                    (excelApp.Cells[i, 14] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, "1");
                                    type22LastDepart++;
                                    break;
                                case 30:
                                    (excelApp.Cells[i, 15] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, "1");
                                    type30LastDepart++;
                                    break;
                                case 61:
                                    (excelApp.Cells[i, 18] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, "1");
                                    type61LastDepart++;
                                    break;
                                case 201:
                                    (excelApp.Cells[i, 20] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, "1");
                                    type201LastDepart++;
                                    break;
                                case 211:
                                    (excelApp.Cells[i, 21] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, "1");
                                    type211LastDepart++;
                                    break;
                                // Codes 522 to 524 share column 16, so the cell is read back and
                                // incremented: a person with 522 and 524 shows 2 there, and the
                                // department counter rises once per row.
                                case 522:
                                case 523:
                                case 524:
                                    if ((excelApp.Cells[i, 16] as Excel.Range).Value == null || (excelApp.Cells[i, 16] as Excel.Range).Value.ToString().Trim() == "")
                                        (excelApp.Cells[i, 16] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, "1");
                                    else
                                        (excelApp.Cells[i, 16] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, (int.Parse((excelApp.Cells[i, 16] as Excel.Range).Value.ToString()) + 1).ToString());
                                    type522LastDepart++;
                                    break;
                                // Codes 520 and 521 share column 17 with the same
                                // read-and-increment.
                                case 520:
                                case 521:
                                    if ((excelApp.Cells[i, 17] as Excel.Range).Value == null || (excelApp.Cells[i, 17] as Excel.Range).Value.ToString().Trim() == "")
                                        (excelApp.Cells[i, 17] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, "1");
                                    else
                                        (excelApp.Cells[i, 17] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, (int.Parse((excelApp.Cells[i, 17] as Excel.Range).Value.ToString()) + 1).ToString());
                                    type520LastDepart++;
                                    break;
                                case 221:
                                    (excelApp.Cells[i, 19] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, "1");
                                    type221LastDepart++;
                                    break;
                                case 231:
                                    (excelApp.Cells[i, 22] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, "1");
                                    type231LastDepart++;
                                    break;
                                case 232:
                                    (excelApp.Cells[i, 23] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, "1");
                                    type232LastDepart++;
                                    break;
                                // Any code not listed goes to column 24 with the same
                                // read-and-increment, except 600, which is counted in no column
                                // and so stays out of the registration total.
                                default:
                                    if (oRow["RegEngineerTypeNum"].ToString().Trim() != "600")
                                    {
                                        if ((excelApp.Cells[i, 24] as Excel.Range).Value == null || (excelApp.Cells[i, 24] as Excel.Range).Value.ToString().Trim() == "")
                                            (excelApp.Cells[i, 24] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, "1");
                                        else
                                            (excelApp.Cells[i, 24] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, (int.Parse((excelApp.Cells[i, 24] as Excel.Range).Value.ToString()) + 1).ToString());
                                        otherTypeLastDepart++;
                                    }
                                    break;
                            }
                            // Recomputed as the sum of all fourteen type counters after each
                            // counted row, so it always matches the sum of the values written to
                            // columns 11 to 24.
                            regTotalLastDepart = type11LastDepart + type12LastDepart + type21LastDepart + type22LastDepart + type30LastDepart + type221LastDepart
                                + type201LastDepart + type211LastDepart + type231LastDepart + type232LastDepart + otherTypeLastDepart + type522LastDepart
                                + type520LastDepart + type61LastDepart;
                        }
                        (excelApp.Cells[i, 25] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, DateTime.Parse(oRow["NOWENGAGEDATE"].ToString()).ToString("yyyy-MM-dd"));
                        // Engagement start and end dates are written for every data row; repeated
                        // UserNum rows rewrite the same cells. Parsing NOWENGAGEDATE relies on the
                        // query's not-null filter.
                        if (oRow["NOWENGAGEEDATE"] != DBNull.Value)
                            (excelApp.Cells[i, 26] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, DateTime.Parse(oRow["NOWENGAGEEDATE"].ToString()).ToString("yyyy-MM-dd"));
                        else
                            (excelApp.Cells[i, 26] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, "");
                    }
                    // Advances after header and person passes alike, so each department break uses
                    // one sheet row.
                    i++;
                }
                // The last department's subtotal is written here because the loop writes a
                // department's counts only when the next one starts; with no data rows
                // rowLastDepart stays 0 and row 5 gets all zeros.
                if (rowLastDepart > 0)
                {
                    (excelApp.Cells[rowLastDepart, 3] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, totalLastDepart);
                    (excelApp.Cells[rowLastDepart, 4] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, techTitleLastDepart);
                    (excelApp.Cells[rowLastDepart, 5] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, underSixtyLastDepart);
                    (excelApp.Cells[rowLastDepart, 6] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, titledLastDepart);
                    (excelApp.Cells[rowLastDepart, 7] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, seniorLastDepart);
                    (excelApp.Cells[rowLastDepart, 8] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, middleLastDepart);
                    (excelApp.Cells[rowLastDepart, 9] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, juniorLastDepart);
                    (excelApp.Cells[rowLastDepart, 10] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, regTotalLastDepart);
                    (excelApp.Cells[rowLastDepart, 11] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, type11LastDepart);
                    (excelApp.Cells[rowLastDepart, 12] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, type12LastDepart);
                    (excelApp.Cells[rowLastDepart, 13] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, type21LastDepart);
                    (excelApp.Cells[rowLastDepart, 14] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, type22LastDepart);
                    (excelApp.Cells[rowLastDepart, 15] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, type30LastDepart);
                    (excelApp.Cells[rowLastDepart, 16] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, type522LastDepart);
                    (excelApp.Cells[rowLastDepart, 17] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, type520LastDepart);
                    (excelApp.Cells[rowLastDepart, 18] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, type61LastDepart);
                    (excelApp.Cells[rowLastDepart, 19] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, type221LastDepart);
                    (excelApp.Cells[rowLastDepart, 20] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, type201LastDepart);
                    (excelApp.Cells[rowLastDepart, 21] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, type211LastDepart);
                    (excelApp.Cells[rowLastDepart, 22] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, type231LastDepart);
                    (excelApp.Cells[rowLastDepart, 23] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, type232LastDepart);
                    (excelApp.Cells[rowLastDepart, 24] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, otherTypeLastDepart);
                }
                // The last department is folded into the grand totals before row 5 is filled.
                seniorAll += seniorLastDepart;
                middleAll += middleLastDepart;
                juniorAll += juniorLastDepart;
                type11All += type11LastDepart;
                type12All += type12LastDepart;
                type21All += type21LastDepart;
                type22All += type22LastDepart;
                type30All += type30LastDepart;
                type221All += type221LastDepart;
                type201All += type201LastDepart;
                type211All += type211LastDepart;
                type231All += type231LastDepart;
                type232All += type232LastDepart;
                otherTypeAll += otherTypeLastDepart;
                type522All += type522LastDepart;
                type520All += type520LastDepart;
                type61All += type61LastDepart;
                titledAll += titledLastDepart;
                regTotalAll += regTotalLastDepart;
                totalAll += totalLastDepart;
                techTitleAll += techTitleLastDepart;
                underSixtyAll += underSixtyLastDepart;
                (excelApp.Cells[5, 3] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, totalAll);
                (excelApp.Cells[5, 4] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, techTitleAll);
                (excelApp.Cells[5, 5] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, underSixtyAll);
                (excelApp.Cells[5, 6] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, titledAll);
                (excelApp.Cells[5, 7] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, seniorAll);
                (excelApp.Cells[5, 8] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, middleAll);
                (excelApp.Cells[5, 9] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, juniorAll);
                (excelApp.Cells[5, 10] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, regTotalAll);
                (excelApp.Cells[5, 11] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, type11All);
                (excelApp.Cells[5, 12] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, type12All);
                (excelApp.Cells[5, 13] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, type21All);
                (excelApp.Cells[5, 14] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, type22All);
                (excelApp.Cells[5, 15] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, type30All);
                (excelApp.Cells[5, 16] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, type522All);
                (excelApp.Cells[5, 17] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, type520All);
                (excelApp.Cells[5, 18] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, type61All);
                (excelApp.Cells[5, 19] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, type221All);
                (excelApp.Cells[5, 20] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, type201All);
                (excelApp.Cells[5, 21] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, type211All);
                (excelApp.Cells[5, 22] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, type231All);
                (excelApp.Cells[5, 23] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, type232All);
                (excelApp.Cells[5, 24] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, otherTypeAll);
                ((Excel.Workbook)excelApp.ActiveWorkbook).SaveAs(FileName, missing
           , null, null, false, false, Excel.XlSaveAsAccessMode.xlNoChange, null, null, null, null);
                // Reached only after SaveAs succeeds; the Quit in finally then closes Excel.
                return true;
            }
            catch (Exception ex)
            {
                // The exception message is returned instead of rethrown; marking the workbook
                // saved keeps Quit from prompting, so the partly filled sheet is not saved.
                strErrMsg = ex.Message;
                if (excelApp != null && excelApp.ActiveWorkbook != null)
                    ((Excel.Workbook)excelApp.ActiveWorkbook).Saved = true;
                return false;
            }
            finally
            {
                // Cleanup runs on every return path, including the early connection failure and
                // the catch.
                if (cmd != null)
                {
                    cmd.Dispose();
                    cmd = null;
                }
                oDataSet = null;
                adapter = null;
                // Quit and the COM release happen before KillProcess, so the process is normally
                // already ending when its id is used.
                if (excelApp != null)
                {
                    excelApp.Quit();
                    if (Marshal.IsComObject(excelApp)) Marshal.ReleaseComObject(excelApp);
                    excelApp = null;
                }
                //这儿作用是回收耗费的内存
                GC.Collect();
                // Collecting and then waiting for finalizers lets the runtime release the COM
                // wrappers of the many Range objects fetched through Cells, which were never
                // released one by one.
                GC.WaitForPendingFinalizers();
                // Only the Excel process this method started is killed.
                KillProcess("EXCEL", iExcelPid);
            }

        }

        /// <summary>
        /// 输出单位人员季度统计表
        /// </summary>
        /// <returns></returns>
        public bool ExportCorpUserDetail_Quarter(string TemplateFileName, string FileName, string strStatDate,  out string strErrMsg)
        {
            // Same Excel lifecycle, error handling and cleanup as the detailed export; only one
            // head count per department is kept.
            strErrMsg = string.Empty;
            Excel.Application excelApp = null;
            int iExcelPid = 0;
            object missing = Missing.Value;
            BelralinCommand cmd = null;
            BelralinDataAdapter adapter = null;
            System.Data.DataSet oDataSet = null;

            try
            {
                excelApp = new Excel.ApplicationClass();
                iExcelPid = GetProcessId(excelApp.Hwnd);
                excelApp.Visible = false;
                excelApp.Workbooks.Open(TemplateFileName, missing, missing,
                        missing, missing, missing, missing,
                        missing, missing, missing, missing,
                        missing, missing);
                (excelApp.Worksheets[1] as Excel.Worksheet).Activate();
                // Holds only the name being written; rows are not collapsed by UserNum here, so
                // each result row gives one sheet row.
                string strLastDepartName = "";
                string strLastUserName = "";
                int rowLastDepart = 0;
                // DepartQuantity counts the open department and AllByDepartQuantity the
                // departments already closed; the two are merged after the loop for row 5.
                int DepartQuantity = 0;
                int AllByDepartQuantity = 0;
                (excelApp.Cells[2, 1] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, "制表日期:" + DateTime.Today.ToString("yyyy-MM-dd"));
                (excelApp.Cells[5, 2] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, "总计");

                if (!m_UserInfo.InitConnection(out strErrMsg))
                {
                    ((Excel.Workbook)excelApp.ActiveWorkbook).Saved = true;
                    return false;
                }
                oDataSet = new DataSet();
                cmd = m_UserInfo.CreateCommand();
                adapter = m_UserInfo.CreateDataAdapter(cmd);
                string strSqlDate = (strStatDate ?? "").Replace("'", "''");
                // The inner join drops people whose DepartNum has no tbdepart row, so there is no
                // blank-department group, and with no join on tbRegThing rows are not repeated per
                // registration.
                adapter.SelectCommand.CommandText = "select UserNum,DepartName,UserName,workthingname,NowEngageEDate,NOWENGAGEDATE from tbuserinfo t1  inner join tbdepart t2 on t1.DepartNum=t2.DepartNum left join tbWorkThingDic t3 on t1.workthingnum=t3.workthingnum where  t1.WORKTHINGNUM in ('001','002','003')  and (NowEngageDate is not null ) and NowEngageDate<='" + strSqlDate
                    + "' and ((NowEngageEDate is null ) or (NowEngageEDate>='" + strSqlDate + "')) order by DepartName,username";
                m_UserInfo.DataAdapterFill(adapter, oDataSet, "tbUserInfo");
                int i = 6;
                for (int j = 0; j < oDataSet.Tables["tbUserInfo"].Rows.Count; j++)
                {
                    System.Data.DataRow oRow = oDataSet.Tables["tbUserInfo"].Rows[j];
                    ((excelApp.ActiveSheet as Excel.Worksheet).Rows[i, missing] as Excel.Range).Insert(missing);

                    // Same break-and-replay scheme as the detailed export: the header pass writes
                    // the previous department's count into its header row, column 3.
                    if (strLastDepartName != oRow["DepartName"].ToString())
                    {
                        strLastDepartName = oRow["DepartName"].ToString();
                        (excelApp.Cells[i, 1] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, strLastDepartName);
                        (excelApp.Cells[i, 2] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, "小计");
                        if (rowLastDepart > 0)
                        {
                            (excelApp.Cells[rowLastDepart, 3] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, DepartQuantity);
                        }
                        rowLastDepart = i;
                        AllByDepartQuantity += DepartQuantity;
                        DepartQuantity = 0;
                        // Replays this data row so it is written as a person line under the new
                        // header.
                        j--;
                    }
                    else
                    {
                        strLastUserName = oRow["UserName"].ToString();
                        (excelApp.Cells[i, 2] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, strLastUserName);
                        (excelApp.Cells[i, 3] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, oRow["workthingname"].ToString());
                        // The count repeats the query's end-date condition; a row listed here
                        // whose end date parses earlier than the stat date would appear on the
                        // sheet but not be counted.
                        if (oRow["NowEngageEDate"] == DBNull.Value || (oRow["NowEngageEDate"] != DBNull.Value && DateTime.Parse(oRow["NowEngageEDate"].ToString()) >= DateTime.Parse(strStatDate)))
                        {
                            DepartQuantity++;
                        }
                        (excelApp.Cells[i, 4] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, DateTime.Parse(oRow["NOWENGAGEDATE"].ToString()).ToString("yyyy-MM-dd"));
                        if (oRow["NOWENGAGEEDATE"] != DBNull.Value)
                            (excelApp.Cells[i, 5] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, DateTime.Parse(oRow["NOWENGAGEEDATE"].ToString()).ToString("yyyy-MM-dd"));
                        else
                            (excelApp.Cells[i, 5] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, "");
                    }
                    i++;
                }
                // Writes the last department's count, since the loop writes a count only at the
                // next break.
                if (rowLastDepart > 0)
                {
                    (excelApp.Cells[rowLastDepart, 3] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, DepartQuantity);
                }
                // The grand total goes to row 5, column 3; it is 0 when the query returns no rows.
                AllByDepartQuantity += DepartQuantity;
                (excelApp.Cells[5, 3] as Excel.Range).set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, AllByDepartQuantity);
                ((Excel.Workbook)excelApp.ActiveWorkbook).SaveAs(FileName, missing
           , null, null, false, false, Excel.XlSaveAsAccessMode.xlNoChange, null, null, null, null);
                return true;
            }
            catch (Exception ex)
            {
                // The message is returned and the workbook marked saved, so Quit closes it without
                // writing a partial result.
                strErrMsg = ex.Message;
                if (excelApp != null && excelApp.ActiveWorkbook != null)
                    ((Excel.Workbook)excelApp.ActiveWorkbook).Saved = true;
                return false;
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                    cmd = null;
                }
                oDataSet = null;
                adapter = null;
                if (excelApp != null)
                {
                    excelApp.Quit();
                    if (Marshal.IsComObject(excelApp)) Marshal.ReleaseComObject(excelApp);
                    excelApp = null;
                }
                //这儿作用是回收耗费的内存
                GC.Collect();
                // As in the detailed export, waiting for finalizers releases the Range wrappers
                // fetched through Cells before KillProcess runs.
                GC.WaitForPendingFinalizers();
                // This runs after Quit and the COM release, and forcibly ends the Excel process
                // this method started if it still runs.
                KillProcess("EXCEL", iExcelPid);
            }

        }
    }
}
