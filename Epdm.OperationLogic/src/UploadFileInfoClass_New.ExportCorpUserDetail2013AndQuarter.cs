/*
 * Fills an Excel template with staff counts for a statistics date, driving a hidden Excel
 * instance. ExportCorpUserDetail2013 writes one row per person, with title and certificate flags,
 * department subtotals and a grand total. ExportCorpUserDetail_Quarter writes a lighter person
 * list that only carries headcounts. Both methods query staff engaged on strStatDate through
 * m_UserInfo and walk the rows in department order, inserting a sheet row on each pass. They write
 * a department's subtotal when the next department starts and once more after the loop, then fill
 * row 5 with totals and save to FileName. The finally block quits and releases Excel and calls
 * KillProcess with the id read at start-up.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Excel;
using System.Reflection;
using BelralinDataBaseProxy;

namespace Epdm.OperationLogic
{
    public partial class UploadFileInfoClass_New
    {
        #region 工程技术人员带年龄汇总表Excel
        /// <summary>
        /// 工程技术人员统计表2013年版Excel
        /// </summary>
        /// <param name="TemplateFileName"></param>
        /// <param name="FileName"></param>
        /// <param name="strStatDate">统计日期</param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool ExportCorpUserDetail2013(string TemplateFileName, string FileName, string strStatDate, out string strErrMsg)
        {
            // Person-row columns: 2 name, 3 work type, 4 has title, 5 under 60, 7–9 title grade
            // band, 11–24 certificate kinds, 25–26 engagement start and end. Subtotal and total
            // rows reuse columns 3–24 for counts, and columns 6 and 10 are filled only there.
            // Returns true after SaveAs; returns false with strErrMsg set when the connection
            // fails or anything throws.
            strErrMsg = string.Empty;
            Excel.Application xlApp = null;
            // Kept so the finally block can pass this Excel instance's id to KillProcess; stays 0
            // if Excel fails to start.
            int iExcelPid = 0;
            object missing = System.Reflection.Missing.Value;
            BelralinCommand objCmd = null;
            BelralinDataAdapter objDataAdapter = null;
            DataSet objDS = null;
            try
            {
                xlApp = new Excel.ApplicationClass();
                // Read straight after start-up, before the template is opened, so the id is known
                // even when the template open throws.
                iExcelPid = GetProcessId(xlApp.Hwnd);
                xlApp.Visible = false;
                // xlApp.Cells addresses the active sheet, which is why the first worksheet is
                // activated right after the template opens.
                xlApp.Workbooks.Open(TemplateFileName, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing);
                (xlApp.Worksheets[1] as Excel._Worksheet).Activate();
                string curDepartName = "";
                string curUserName = "";
                string curUserNum = "";
                // 0 means no department has been seen yet, so the first department change has no
                // earlier subtotal row to flush.
                int subTotalRowIndex = 0;//小计行
                //部门小计
                int Engineer_ZJEx = 0;//在职人数
                int GJSJTSRENUMEx = 0;//有职称人数
                int GGGCRYNUMEx = 0;//有职称且未满60周岁人数
                int Engineer_SJEx = 0;//职称在聘人数
                int FMJSZGNumEx = 0;//职称编号第三位为1或2
                int Engineer_CJEx = 0;//职称编号第三位为3
                int Engineer_CYEx = 0;//职称编号第三位为4或5
                // Equals the sum of the fourteen certificate counters below. It is recomputed
                // after each counted certificate rather than incremented on its own.
                int GYJSRY_TYZCEx = 0;//证书合计
                int ZS_JZYZEx = 0;
                int ZS_SYYSEx = 0;
                int ZS_MZYZEx = 0;
                int ZS_YZAPSJEx = 0;
                int ZS_PZYSEx = 0;
                int BIANZONGEx = 0;
                int WANGLUOEx = 0;
                int LIANHEEx = 0;
                int SHEBEIEx = 0;
                int HEJIEx = 0;
                int TIESTREx = 0;
                int DIANCHIEx = 0;
                int TEXIEx = 0;
                int ZHUCEEx = 0;
                //总计
                int TotalEngineerNumEx = 0;
                // Each grand total receives the department counters when a department closes, both
                // at a department change and after the loop, and ends up in row 5.
                int TotalGJSJTSRENUMEx = 0;
                int TotalGGGCRYNUMEx = 0;
                int TotalEngineer_SJEx = 0;
                int TotalFMJSZGNumEx = 0;
                int TotalEngineer_CJEx = 0;
                int TotalEngineer_CYEx = 0;
                int TotalGYJSRY_TYZCEx = 0;
                int TotalZS_JZYZEx = 0;
                int TotalZS_SYYSEx = 0;
                int TotalZS_MZYZEx = 0;
                int TotalZS_YZAPSJEx = 0;
                int TotalZS_PZYSEx = 0;
                int TotalBIANZONGEx = 0;
                int TotalWANGLUOEx = 0;
                int TotalLIANHEEx = 0;
                int TotalSHEBEIEx = 0;
                int TotalHEJIEx = 0;
                int TotalTIESTREx = 0;
                int TotalDIANCHIEx = 0;
                int TotalTEXIEx = 0;
                int TotalZHUCEEx = 0;

                // Row 2 shows today's date, not the statistics date; strStatDate only drives the
                // query filter and the date checks.
                xlApp.Cells[2, 1] = "制表日期:" + DateTime.Today.ToString("yyyy-MM-dd");//制表日期
                // Row 5 is the grand-total row, and department blocks are inserted from row 6
                // downward beneath it.
                xlApp.Cells[5, 2] = "总计";

                // On failure the workbook is marked saved so that Quit in finally closes it
                // without a save prompt; finally still releases Excel and kills the process.
                if (!m_UserInfo.InitConnection(out strErrMsg))
                {
                    (xlApp.ActiveWorkbook as Excel._Workbook).Saved = true;
                    return false;
                }
                objCmd = m_UserInfo.CreateCommand();
                objDS = new DataSet();
                objDataAdapter = m_UserInfo.CreateDataAdapter(objCmd);
                // Quotes are doubled because the date is spliced into SQL string literals. The
                // unescaped strStatDate is what DateTime.Parse receives later, so it must also be
                // text that .NET can parse as a date.
                string statDate = strStatDate == null ? null : strStatDate.Replace("'", "''");
                // The left join on tbRegThing yields one row per certificate, so a person with
                // three certificates arrives as three consecutive rows and a person with none as
                // one row with null certificate fields. The filter keeps work types 001, 002 and
                // 003 whose engagement started by the statistics date and has not ended before it.
                // The left join on tbdepart keeps people without a department.
                objDataAdapter.SelectCommand.CommandText = "select DepartName,UserName,t1.UserNum,workthingname,NowEngageEDate,NOWENGAGEDATE,TechTitleNum,RegEngineerTypeNum,AvailabilityDate,Birthday " +
                                                            "from tbuserinfo t1  left join tbdepart t2 on t1.DepartNum=t2.DepartNum left join tbWorkThingDic t3 on t1.workthingnum=t3.workthingnum " +
                                                            "left join tbRegThing t4 on t1.UserNum=t4.UserNum " +
                                                            "where  t1.WORKTHINGNUM in ('001','002','003')  and (NowEngageDate is not null ) and NowEngageDate<='" + statDate + "' and ((NowEngageEDate is null ) or (NowEngageEDate>='" + statDate + "')) order by DepartName,username,t1.UserNum";//NowEngageEDate为空是为在职人员
                // objDS is new, so Tables[0] used below is this same table.
                m_UserInfo.DataAdapterFill(objDataAdapter, objDS, "tbUserInfo");
                //部门为空的人员归入“无部门人员”
                foreach (DataRow dr in objDS.Tables[0].Rows)
                {
                    // The relabelling happens after the SQL ordering and the table is not
                    // re-sorted. These rows therefore stay where the database placed empty or null
                    // department names, and they form a single block only if they were adjacent
                    // there.
                    if (dr["DepartName"].ToString().Trim() == "") dr["DepartName"] = "无部门人员";
                }

                int curRow = 6;
                for (int i = 0; i < objDS.Tables["tbUserInfo"].Rows.Count; i++)
                {
                    // Every pass inserts a blank row at curRow, pushing whatever sits at or below
                    // it down, so the report grows without overwriting content under row 5.
                    DataRow objRow = objDS.Tables["tbUserInfo"].Rows[i];
                    ((xlApp.ActiveSheet as Excel._Worksheet).Rows[curRow, missing] as Excel.Range).Insert(missing);

                    // A department change spends a whole pass on a subtotal row. It writes the
                    // heading and flushes the previous department's counters, and i-- makes the
                    // same data row be read again as a person on the next pass, once curDepartName
                    // matches.
                    if (curDepartName != objRow["DepartName"].ToString())     //检测部门行
                    {
                        curDepartName = objRow["DepartName"].ToString();
                        // Column 1 only ever holds department names, and only on subtotal rows.
                        xlApp.Cells[curRow, 1] = curDepartName;     //部门名称
                        xlApp.Cells[curRow, 2] = "小计";
                        // Example with departments A then B: A's subtotal is written back to A's
                        // heading row when B's first data row arrives. B's subtotal waits for the
                        // next change or for the flush after the loop.
                        if (subTotalRowIndex > 0)                    //处理上一部门的小计行
                        {
                            xlApp.Cells[subTotalRowIndex, 3] = Engineer_ZJEx;
                            xlApp.Cells[subTotalRowIndex, 4] = GJSJTSRENUMEx;
                            xlApp.Cells[subTotalRowIndex, 5] = GGGCRYNUMEx;
                            xlApp.Cells[subTotalRowIndex, 6] = Engineer_SJEx;
                            xlApp.Cells[subTotalRowIndex, 7] = FMJSZGNumEx;
                            xlApp.Cells[subTotalRowIndex, 8] = Engineer_CJEx;
                            xlApp.Cells[subTotalRowIndex, 9] = Engineer_CYEx;
                            xlApp.Cells[subTotalRowIndex, 10] = GYJSRY_TYZCEx;
                            xlApp.Cells[subTotalRowIndex, 11] = ZS_JZYZEx;
                            xlApp.Cells[subTotalRowIndex, 12] = ZS_SYYSEx;
                            xlApp.Cells[subTotalRowIndex, 13] = ZS_MZYZEx;
                            xlApp.Cells[subTotalRowIndex, 14] = ZS_YZAPSJEx;
                            xlApp.Cells[subTotalRowIndex, 15] = ZS_PZYSEx;
                            xlApp.Cells[subTotalRowIndex, 16] = BIANZONGEx;
                            xlApp.Cells[subTotalRowIndex, 17] = WANGLUOEx;
                            xlApp.Cells[subTotalRowIndex, 18] = LIANHEEx;
                            xlApp.Cells[subTotalRowIndex, 19] = SHEBEIEx;
                            xlApp.Cells[subTotalRowIndex, 20] = HEJIEx;
                            xlApp.Cells[subTotalRowIndex, 21] = TIESTREx;
                            xlApp.Cells[subTotalRowIndex, 22] = DIANCHIEx;
                            xlApp.Cells[subTotalRowIndex, 23] = TEXIEx;
                            xlApp.Cells[subTotalRowIndex, 24] = ZHUCEEx;
                        }
                        // Totals are added before the counters reset. On the first department the
                        // counters are still 0, so nothing is counted twice.
                        subTotalRowIndex = curRow; //遇到“部门”,更新小计行
                        TotalFMJSZGNumEx += FMJSZGNumEx;
                        TotalEngineer_CJEx += Engineer_CJEx;
                        TotalEngineer_CYEx += Engineer_CYEx;
                        TotalZS_JZYZEx += ZS_JZYZEx;
                        TotalZS_SYYSEx += ZS_SYYSEx;
                        TotalZS_MZYZEx += ZS_MZYZEx;
                        TotalZS_YZAPSJEx += ZS_YZAPSJEx;
                        TotalZS_PZYSEx += ZS_PZYSEx;
                        TotalSHEBEIEx += SHEBEIEx;
                        TotalHEJIEx += HEJIEx;
                        TotalTIESTREx += TIESTREx;
                        TotalDIANCHIEx += DIANCHIEx;
                        TotalTEXIEx += TEXIEx;
                        TotalZHUCEEx += ZHUCEEx;
                        TotalBIANZONGEx += BIANZONGEx;
                        TotalWANGLUOEx += WANGLUOEx;
                        TotalLIANHEEx += LIANHEEx;
                        TotalEngineer_SJEx += Engineer_SJEx;
                        TotalGYJSRY_TYZCEx += GYJSRY_TYZCEx;
                        TotalEngineerNumEx += Engineer_ZJEx;
                        TotalGJSJTSRENUMEx += GJSJTSRENUMEx;
                        TotalGGGCRYNUMEx += GGGCRYNUMEx;
                        FMJSZGNumEx = 0;
                        Engineer_CJEx = 0;
                        Engineer_CYEx = 0;
                        ZS_JZYZEx = 0;
                        ZS_SYYSEx = 0;
                        ZS_MZYZEx = 0;
                        ZS_YZAPSJEx = 0;
                        ZS_PZYSEx = 0;
                        SHEBEIEx = 0;
                        HEJIEx = 0;
                        TIESTREx = 0;
                        DIANCHIEx = 0;
                        TEXIEx = 0;
                        ZHUCEEx = 0;
                        BIANZONGEx = 0;
                        WANGLUOEx = 0;
                        LIANHEEx = 0;
                        Engineer_SJEx = 0;
                        GYJSRY_TYZCEx = 0;
                        Engineer_ZJEx = 0;
                        GJSJTSRENUMEx = 0;
                        GGGCRYNUMEx = 0;
                        // Undoes the loop's increment so this data row is processed again as a
                        // person. curRow++ at the bottom still moves the sheet past the subtotal
                        // row.
                        i--;
                    }
                    else
                    {
                        // A new UserNum starts a person row. Any further row with the same UserNum
                        // only carries another certificate, so curRow-- makes its marks land on
                        // that person's existing row. curUserNum is not cleared at a department
                        // change, so the comparison also runs against the previous department's
                        // last person.
                        if (curUserNum != objRow["UserNum"].ToString())//同一部门出现新人员时
                        {
                            curUserNum = objRow["UserNum"].ToString();
                            curUserName = objRow["UserName"].ToString();
                            xlApp.Cells[curRow, 2] = curUserName;     //人员姓名
                            // On person rows column 3 holds the work type name; on subtotal rows
                            // the same column holds the headcount.
                            xlApp.Cells[curRow, 3] = objRow["workthingname"].ToString();//工作类别
                            // A null TechTitleNum converts to an empty string, so null and empty
                            // both mean no title. Flags are written as the text "1".
                            if (!System.String.IsNullOrEmpty(objRow["TechTitleNum"].ToString()))//有职称
                            {
                                xlApp.Cells[curRow, 4] = "1";
                                GJSJTSRENUMEx++;
                                //未满60周岁
                                DateTime TestTime;
                                // Age is measured against the current time, not the statistics
                                // date. Someone turning 60 next month has Birthday plus 60 years
                                // still after now and is counted as under 60. An empty or
                                // unparsable birthday leaves column 5 blank and uncounted.
                                if (!System.String.IsNullOrEmpty(objRow["Birthday"].ToString().Trim()) && DateTime.TryParse(objRow["Birthday"].ToString().Trim(), out TestTime))
                                {
                                    if (TestTime.AddYears(60) >= DateTime.Now)
                                    {
                                        xlApp.Cells[curRow, 5] = "1";
                                        GGGCRYNUMEx++;
                                    }


                                }

                            }

                            // Both branches of the 365-day check below increment, so the
                            // engagement length has no effect. Each new person whose end date is
                            // empty, or not before the statistics date, adds one to the headcount.
                            if (objRow["NowEngageEDate"].ToString().Trim() == "")
                            {
                                Engineer_ZJEx++;//当前总人数
                            }
                            else
                            {
                                //聘用结束日期不早于统计日期
                                if (DateTime.Parse(objRow["NOWENGAGEEDATE"].ToString()) >= DateTime.Parse(strStatDate))
                                {
                                    TimeSpan Days = (DateTime.Parse(objRow["NOWENGAGEEDATE"].ToString()) - DateTime.Parse(objRow["NOWENGAGEDATE"].ToString()));
                                    if (Days.Days < 365)
                                    {
                                        Engineer_ZJEx++;
                                    }
                                    else
                                        Engineer_ZJEx++;
                                }

                            }

                            //统计日期在聘且有职称的人员
                            if (objRow["TechTitleNum"].ToString().Trim() != ""
                                && objRow["NowEngageDate"].ToString().Trim() != ""
                                && DateTime.Parse(objRow["NowEngageDate"].ToString()) <= DateTime.Parse(strStatDate)
                                && (objRow["NowEngageEDate"].ToString().Trim() == ""
                                    || DateTime.Parse(objRow["NowEngageEDate"].ToString()) >= DateTime.Parse(strStatDate)))
                            {
                                // Column 6 gets no per-person mark; this counter only reaches the
                                // subtotal and total rows.
                                Engineer_SJEx++;

                                // Takes the third character: "AB3" gives "3" and marks column 8. A
                                // title number shorter than three characters throws, and the catch
                                // turns that into a failed export. Any other third character
                                // counts toward column 6 but toward none of columns 7–9.
                                string num = objRow["TechTitleNum"].ToString().Substring(2, 1);//职称编号第三位
                                if (num == "1" || num == "2")
                                {
                                    xlApp.Cells[curRow, 7] = "1";
                                    FMJSZGNumEx++;
                                }
                                else if (num == "3")
                                {
                                    xlApp.Cells[curRow, 8] = "1";
                                    Engineer_CJEx++;
                                }
                                else if (num == "4" || num == "5")
                                {
                                    xlApp.Cells[curRow, 9] = "1";
                                    Engineer_CYEx++;
                                }
                            }

                        }
                        else
                            curRow--;
                        //证书判断
                        if (objRow["RegEngineerTypeNum"].ToString().Trim() != ""
                            && objRow["NowEngageDate"].ToString().Trim() != "" && DateTime.Parse(objRow["NowEngageDate"].ToString()) <= DateTime.Parse(strStatDate)//入职时间不能为空，并且不晚于统计日期
                            && (objRow["NowEngageEDate"] == DBNull.Value || (objRow["NowEngageEDate"] != DBNull.Value && DateTime.Parse(objRow["NowEngageEDate"].ToString()) >= DateTime.Parse(strStatDate)))
                            && (objRow["AvailabilityDate"] == DBNull.Value || (objRow["AvailabilityDate"] != DBNull.Value && DateTime.Parse(objRow["AvailabilityDate"].ToString()) >= DateTime.Parse(strStatDate))))//证书在有效期内
                        {
                            // Reached only for a certificate with a type number, held by someone
                            // engaged on the statistics date, and not expired before it; a null
                            // AvailabilityDate counts as valid. Int32.Parse drops leading zeros,
                            // so "011" and "11" both become 11, and C# has no octal literals, so
                            // case 011 is also 11. A non-numeric type fails the whole export.
                            int Num = Int32.Parse(objRow["RegEngineerTypeNum"].ToString());
                            switch (Num)
                            {
                                case 011:
                                    xlApp.Cells[curRow, 11] = "1";
                                    ZS_JZYZEx++;
                                    break;
                                case 012:
                                    xlApp.Cells[curRow, 12] = "1";
                                    ZS_SYYSEx++;
                                    break;
                                case 021:
                                    xlApp.Cells[curRow, 13] = "1";
                                    ZS_MZYZEx++;
                                    break;
                                case 022:
                                    xlApp.Cells[curRow, 14] = "1";
                                    ZS_YZAPSJEx++;
                                    break;
                                case 030:
                                    xlApp.Cells[curRow, 15] = "1";
                                    ZS_PZYSEx++;
                                    break;
                                case 061:
                                    xlApp.Cells[curRow, 18] = "1";
                                    LIANHEEx++;
                                    break;
                                case 201:
                                    xlApp.Cells[curRow, 20] = "1";
                                    HEJIEx++;
                                    break;
                                case 211:
                                    xlApp.Cells[curRow, 21] = "1";
                                    TIESTREx++;
                                    break;
                                case 522:
                                case 523:
                                case 524:
                                    // Types 522–524 share column 16 and types 520–521 share column
                                    // 17, as does the catch-all column 24, so the cell is read
                                    // back and incremented. A person holding 522 and 524 ends with
                                    // "2" in column 16, whereas single-kind columns are simply set
                                    // to "1".
                                    if ((xlApp.Cells[curRow, 16] as Excel.Range).Value == null || (xlApp.Cells[curRow, 16] as Excel.Range).Value.ToString().Trim() == "")
                                        xlApp.Cells[curRow, 16] = "1";
                                    else
                                        xlApp.Cells[curRow, 16] = (int.Parse((xlApp.Cells[curRow, 16] as Excel.Range).Value.ToString()) + 1).ToString();
                                    BIANZONGEx++;
                                    break;
                                case 520:
                                case 521:
                                    if ((xlApp.Cells[curRow, 17] as Excel.Range).Value == null || (xlApp.Cells[curRow, 17] as Excel.Range).Value.ToString().Trim() == "")
                                        xlApp.Cells[curRow, 17] = "1";
                                    else
                                        xlApp.Cells[curRow, 17] = (int.Parse((xlApp.Cells[curRow, 17] as Excel.Range).Value.ToString()) + 1).ToString();
                                    WANGLUOEx++;
                                    break;
                                case 221:
                                    xlApp.Cells[curRow, 19] = "1";
                                    SHEBEIEx++;
                                    break;
                                case 231:
                                    xlApp.Cells[curRow, 22] = "1";
                                    DIANCHIEx++;
                                    break;
                                case 232:
                                    xlApp.Cells[curRow, 23] = "1";
                                    TEXIEx++;
                                    break;
                                default:
                                    // The exclusion compares the trimmed text, not the parsed
                                    // number. "600" is skipped, but "0600" parses to 600, lands in
                                    // this default branch and is counted in column 24.
                                    if (objRow["RegEngineerTypeNum"].ToString().Trim() != "600")
                                    {
                                        if ((xlApp.Cells[curRow, 24] as Excel.Range).Value == null || (xlApp.Cells[curRow, 24] as Excel.Range).Value.ToString().Trim() == "")
                                            xlApp.Cells[curRow, 24] = "1";
                                        else
                                            xlApp.Cells[curRow, 24] = (int.Parse((xlApp.Cells[curRow, 24] as Excel.Range).Value.ToString()) + 1).ToString();
                                        ZHUCEEx++;
                                    }
                                    break;
                            }
                            // Recomputed after every counted certificate so that the column-10
                            // subtotal equals the sum of columns 11–24 for the department.
                            GYJSRY_TYZCEx = ZS_JZYZEx + ZS_SYYSEx + ZS_MZYZEx + ZS_YZAPSJEx + ZS_PZYSEx + SHEBEIEx + HEJIEx + TIESTREx + DIANCHIEx + TEXIEx + ZHUCEEx + BIANZONGEx + WANGLUOEx + LIANHEEx;
                        }
                        // Rewritten on every row of a person, including certificate-only rows,
                        // which land on the same sheet row. NOWENGAGEDATE is non-null because of
                        // the query filter.
                        xlApp.Cells[curRow, 25] = DateTime.Parse(objRow["NOWENGAGEDATE"].ToString()).ToString("yyyy-MM-dd");
                        if (objRow["NOWENGAGEEDATE"] != DBNull.Value)
                            xlApp.Cells[curRow, 26] = DateTime.Parse(objRow["NOWENGAGEEDATE"].ToString()).ToString("yyyy-MM-dd");
                        else
                            xlApp.Cells[curRow, 26] = "";




                    }
                    // After a continuation row curRow returns to where it was, so the row inserted
                    // on that pass stays blank and later inserts push it further down.
                    curRow++;
                }
                // Flushes the last department, which has no following department change to trigger
                // its subtotal. It is skipped when the query returned no rows.
                if (subTotalRowIndex > 0)   //最后处理一次小计
                {
                    xlApp.Cells[subTotalRowIndex, 3] = Engineer_ZJEx;
                    xlApp.Cells[subTotalRowIndex, 4] = GJSJTSRENUMEx;
                    xlApp.Cells[subTotalRowIndex, 5] = GGGCRYNUMEx;
                    xlApp.Cells[subTotalRowIndex, 6] = Engineer_SJEx;
                    xlApp.Cells[subTotalRowIndex, 7] = FMJSZGNumEx;
                    xlApp.Cells[subTotalRowIndex, 8] = Engineer_CJEx;
                    xlApp.Cells[subTotalRowIndex, 9] = Engineer_CYEx;
                    xlApp.Cells[subTotalRowIndex, 10] = GYJSRY_TYZCEx;
                    xlApp.Cells[subTotalRowIndex, 11] = ZS_JZYZEx;
                    xlApp.Cells[subTotalRowIndex, 12] = ZS_SYYSEx;
                    xlApp.Cells[subTotalRowIndex, 13] = ZS_MZYZEx;
                    xlApp.Cells[subTotalRowIndex, 14] = ZS_YZAPSJEx;
                    xlApp.Cells[subTotalRowIndex, 15] = ZS_PZYSEx;
                    xlApp.Cells[subTotalRowIndex, 16] = BIANZONGEx;
                    xlApp.Cells[subTotalRowIndex, 17] = WANGLUOEx;
                    xlApp.Cells[subTotalRowIndex, 18] = LIANHEEx;
                    xlApp.Cells[subTotalRowIndex, 19] = SHEBEIEx;
                    xlApp.Cells[subTotalRowIndex, 20] = HEJIEx;
                    xlApp.Cells[subTotalRowIndex, 21] = TIESTREx;
                    xlApp.Cells[subTotalRowIndex, 22] = DIANCHIEx;
                    xlApp.Cells[subTotalRowIndex, 23] = TEXIEx;
                    xlApp.Cells[subTotalRowIndex, 24] = ZHUCEEx;
                }
                // Totals pick up the last department here. With no rows every counter is still 0,
                // so row 5 shows zeros.
                TotalFMJSZGNumEx += FMJSZGNumEx;
                TotalEngineer_CJEx += Engineer_CJEx;
                TotalEngineer_CYEx += Engineer_CYEx;
                TotalZS_JZYZEx += ZS_JZYZEx;
                TotalZS_SYYSEx += ZS_SYYSEx;
                TotalZS_MZYZEx += ZS_MZYZEx;
                TotalZS_YZAPSJEx += ZS_YZAPSJEx;
                TotalZS_PZYSEx += ZS_PZYSEx;
                TotalSHEBEIEx += SHEBEIEx;
                TotalHEJIEx += HEJIEx;
                TotalTIESTREx += TIESTREx;
                TotalDIANCHIEx += DIANCHIEx;
                TotalTEXIEx += TEXIEx;
                TotalZHUCEEx += ZHUCEEx;
                TotalBIANZONGEx += BIANZONGEx;
                TotalWANGLUOEx += WANGLUOEx;
                TotalLIANHEEx += LIANHEEx;
                TotalEngineer_SJEx += Engineer_SJEx;
                TotalGYJSRY_TYZCEx += GYJSRY_TYZCEx;
                TotalEngineerNumEx += Engineer_ZJEx;
                TotalGJSJTSRENUMEx += GJSJTSRENUMEx;
                TotalGGGCRYNUMEx += GGGCRYNUMEx;
                //总计行
                xlApp.Cells[5, 3] = TotalEngineerNumEx;
                xlApp.Cells[5, 4] = TotalGJSJTSRENUMEx;
                xlApp.Cells[5, 5] = TotalGGGCRYNUMEx;
                xlApp.Cells[5, 6] = TotalEngineer_SJEx;
                xlApp.Cells[5, 7] = TotalFMJSZGNumEx;
                xlApp.Cells[5, 8] = TotalEngineer_CJEx;
                xlApp.Cells[5, 9] = TotalEngineer_CYEx;
                xlApp.Cells[5, 10] = TotalGYJSRY_TYZCEx;
                xlApp.Cells[5, 11] = TotalZS_JZYZEx;
                xlApp.Cells[5, 12] = TotalZS_SYYSEx;
                xlApp.Cells[5, 13] = TotalZS_MZYZEx;
                xlApp.Cells[5, 14] = TotalZS_YZAPSJEx;
                xlApp.Cells[5, 15] = TotalZS_PZYSEx;
                xlApp.Cells[5, 16] = TotalBIANZONGEx;
                xlApp.Cells[5, 17] = TotalWANGLUOEx;
                xlApp.Cells[5, 18] = TotalLIANHEEx;
                xlApp.Cells[5, 19] = TotalSHEBEIEx;
                xlApp.Cells[5, 20] = TotalHEJIEx;
                xlApp.Cells[5, 21] = TotalTIESTREx;
                xlApp.Cells[5, 22] = TotalDIANCHIEx;
                xlApp.Cells[5, 23] = TotalTEXIEx;
                xlApp.Cells[5, 24] = TotalZHUCEEx;
                (xlApp.ActiveWorkbook as Excel._Workbook).SaveAs(FileName, System.Reflection.Missing.Value, null, null, false, false, Excel.XlSaveAsAccessMode.xlNoChange, null, null, null, null);

                return true;
            }
            catch (Exception ex)
            {
                // Any parse, COM or database error ends here. Marking the workbook saved lets Quit
                // close it without a prompt.
                strErrMsg = ex.Message;
                if (xlApp != null && xlApp.ActiveWorkbook != null)
                    (xlApp.ActiveWorkbook as Excel._Workbook).Saved = true;
                return false;
            }
            finally
            {
                // Cleanup order: dispose the command, quit Excel and release its COM object, force
                // a collection and finalizers, then call KillProcess. KillProcess runs even if
                // Excel never started, in which case the id is 0.
                if (objCmd != null)
                {
                    objCmd.Dispose();
                    objCmd = null;
                }
                objDS = null;
                objDataAdapter = null;
                if (xlApp != null)
                {
                    xlApp.Quit();
                    if (System.Runtime.InteropServices.Marshal.IsComObject(xlApp)) System.Runtime.InteropServices.Marshal.ReleaseComObject(xlApp);
                    xlApp = null;
                }
                GC.Collect();
                GC.WaitForPendingFinalizers();
                KillProcess("EXCEL", iExcelPid);//删除EXCEL进程
            }
        }
        #endregion

        #region 季度报表
        /// <summary>
        /// 导出打印
        /// </summary>
        /// <param name="FileName"></param>
        public bool ExportCorpUserDetail_Quarter(string TemplateFileName, string FileName, string strStatDate, out string strErrMsg)
        {
            // Follows the same flow as ExportCorpUserDetail2013 but only counts heads. Columns 2–5
            // hold name, work type and engagement dates, column 3 of each subtotal row holds the
            // department count, and cell (5,3) holds the total.
            strErrMsg = string.Empty;
            Excel.Application xlApp = null;
            int iExcelPid = 0;
            object missing = System.Reflection.Missing.Value;
            BelralinCommand objCmd = null;
            BelralinDataAdapter objDataAdapter = null;
            DataSet objDS = null;
            try
            {

                xlApp = new Excel.ApplicationClass();
                iExcelPid = GetProcessId(xlApp.Hwnd);
                xlApp.Visible = false;
                xlApp.Workbooks.Open(TemplateFileName, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing);
                (xlApp.Worksheets[1] as Excel._Worksheet).Activate();
                string curDepartName = "";
                string curUserName = "";
                int subTotalRowIndex = 0;//小计行
                int DepartEngineerNum = 0;
                int TotalEngineerNum = 0;
                xlApp.Cells[2, 1] = "制表日期:" + DateTime.Today.ToString("yyyy-MM-dd");//制表日期
                xlApp.Cells[5, 2] = "总计";
                if (!m_UserInfo.InitConnection(out strErrMsg))
                {
                    (xlApp.ActiveWorkbook as Excel._Workbook).Saved = true;
                    return false;
                }
                objCmd = m_UserInfo.CreateCommand();
                objDS = new DataSet();
                objDataAdapter = m_UserInfo.CreateDataAdapter(objCmd);
                string statDate = strStatDate == null ? null : strStatDate.Replace("'", "''");
                // The inner join on tbdepart drops people without a matching department. There is
                // no certificate join and no UserNum check, so each returned row becomes its own
                // person row.
                objDataAdapter.SelectCommand.CommandText = "select UserNum,DepartName,UserName,workthingname,NowEngageEDate,NOWENGAGEDATE from tbuserinfo t1 "
                                            + " inner join tbdepart t2 on t1.DepartNum=t2.DepartNum left join tbWorkThingDic t3 on t1.workthingnum=t3.workthingnum"
                                            + " where  t1.WORKTHINGNUM in ('001','002','003') "
                                            + " and (NowEngageDate is not null ) and NowEngageDate<='" + statDate + "' and ((NowEngageEDate is null ) or (NowEngageEDate>='" + statDate + "')) order by DepartName,username";
                //NowEngageEDate为空是为在职人员
                m_UserInfo.DataAdapterFill(objDataAdapter, objDS, "tbUserInfo");

                // Row 5 holds the total and departments start at row 6, as in the yearly report.
                int curRow = 6;
                for (int i = 0; i < objDS.Tables["tbUserInfo"].Rows.Count; i++)
                {
                    DataRow objRow = objDS.Tables["tbUserInfo"].Rows[i];
                    ((xlApp.ActiveSheet as Excel._Worksheet).Rows[curRow, missing] as Excel.Range).Insert(missing);

                    // Same subtotal scheme as the yearly report: write the heading, flush the
                    // previous count into column 3, then i-- to reread the row as a person.
                    if (curDepartName != objRow["DepartName"].ToString())     //检测部门行
                    {
                        curDepartName = objRow["DepartName"].ToString();
                        xlApp.Cells[curRow, 1] = curDepartName;     //部门名称
                        xlApp.Cells[curRow, 2] = "小计";
                        if (subTotalRowIndex > 0)                    //处理上一部门的小计行
                        {
                            xlApp.Cells[subTotalRowIndex, 3] = DepartEngineerNum;
                        }
                        subTotalRowIndex = curRow; //遇到“部门”,更新小计行
                        TotalEngineerNum += DepartEngineerNum;
                        DepartEngineerNum = 0;
                        i--;
                    }
                    else
                    {
                        curUserName = objRow["UserName"].ToString();
                        xlApp.Cells[curRow, 2] = curUserName;     //人员姓名
                        xlApp.Cells[curRow, 3] = objRow["workthingname"].ToString();//工作类别

                        // Repeats the query's end-date test in .NET; a row that fails it is listed
                        // but not counted. Throws when NowEngageEDate or strStatDate cannot be
                        // parsed.
                        if (objRow["NowEngageEDate"] == DBNull.Value || (objRow["NowEngageEDate"] != DBNull.Value && DateTime.Parse(objRow["NowEngageEDate"].ToString()) >= DateTime.Parse(strStatDate)))
                        {
                            DepartEngineerNum++;
                        }
                        xlApp.Cells[curRow, 4] = DateTime.Parse(objRow["NOWENGAGEDATE"].ToString()).ToString("yyyy-MM-dd");
                        if (objRow["NOWENGAGEEDATE"] != DBNull.Value)
                            xlApp.Cells[curRow, 5] = DateTime.Parse(objRow["NOWENGAGEEDATE"].ToString()).ToString("yyyy-MM-dd");
                        else
                            xlApp.Cells[curRow, 5] = "";

                    }
                    curRow++;
                }
                // Writes the last department's subtotal, which no later department change flushes.
                // With no rows the total stays 0.
                if (subTotalRowIndex > 0)   //最后处理一次小计
                {
                    xlApp.Cells[subTotalRowIndex, 3] = DepartEngineerNum;
                }
                TotalEngineerNum += DepartEngineerNum;
                xlApp.Cells[5, 3] = TotalEngineerNum;

                (xlApp.ActiveWorkbook as Excel._Workbook).SaveAs(FileName, System.Reflection.Missing.Value, null, null, false, false, Excel.XlSaveAsAccessMode.xlNoChange, null, null, null, null);

                return true;
            }
            catch (Exception ex)
            {
                // Marking the workbook saved lets Quit in finally close it without a save prompt.
                strErrMsg = ex.Message;
                if (xlApp != null && xlApp.ActiveWorkbook != null)
                    (xlApp.ActiveWorkbook as Excel._Workbook).Saved = true;
                return false;
            }
            finally
            {
                // Same cleanup as the yearly report: dispose the command, quit and release Excel,
                // collect, then call KillProcess with the id read at start-up.
                if (objCmd != null)
                {
                    objCmd.Dispose();
                    objCmd = null;
                }
                objDS = null;
                objDataAdapter = null;
                if (xlApp != null)
                {
                    xlApp.Quit();
                    if (System.Runtime.InteropServices.Marshal.IsComObject(xlApp)) System.Runtime.InteropServices.Marshal.ReleaseComObject(xlApp);
                    xlApp = null;
                }
                GC.Collect();
                GC.WaitForPendingFinalizers();
                KillProcess("EXCEL", iExcelPid);//删除EXCEL进程
            }
        }
        #endregion
    }
}
