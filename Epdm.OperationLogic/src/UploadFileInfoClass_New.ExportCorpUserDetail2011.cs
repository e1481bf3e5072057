/*
 * Fills an Excel template with a per-department headcount report for one statistics date. A single
 * query returns everyone employed on that date, with one row per registration record, ordered by
 * department, name and user number. The loop walks those rows and writes each department as a
 * subtotal row followed by one row per person, keeping running counters for the open department.
 * When the department changes, and once more after the loop, the counters are written into that
 * department's subtotal row and added to grand totals, which go into row 5. The workbook is then
 * saved as FileName, and Excel is closed in the finally block.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using Common;
using Excel;

namespace Epdm.OperationLogic
{
    /// <summary>
    /// UploadFileInfo tbUploadFileInfo 的摘要说明
    /// </summary>
    public partial class UploadFileInfoClass_New
    {
        //专业技术人才情况
        public bool ExportCorpUserDetail2011(string TemplateFileName, string FileName, string strStatDate, out string strErrMsg)
        {
            // strErrMsg must be set before any return. It stays empty on success and otherwise
            // holds InitConnection's message or the exception text.
            strErrMsg = string.Empty;
            Excel.Application m_xlApplication = null;
            // Stays 0 if Excel fails to start before the process id is read, and that 0 is what
            // reaches KillProcess in the finally block.
            int iExcelPid = 0;
            // Missing.Value fills every optional COM argument below, so Excel uses its defaults
            // for them.
            object m_objOpt = System.Reflection.Missing.Value;
            BelralinCommand objCommand = null;
            BelralinDataAdapter objDataAdapter = null;
            DataSet objDataSet = null;

            try
            {
                m_xlApplication = new Excel.ApplicationClass();
                // The process id is read from the window handle right after start-up, so the
                // finally block has it even when a later step throws.
                iExcelPid = GetProcessId(m_xlApplication.Hwnd);

                //Excel程序不可见            
                m_xlApplication.Visible = false;
                //打开模板文件 
                m_xlApplication.Workbooks.Open(TemplateFileName, m_objOpt, m_objOpt, 
                    m_objOpt, m_objOpt, m_objOpt,
                    m_objOpt, m_objOpt, m_objOpt,
                    m_objOpt, m_objOpt, m_objOpt, m_objOpt);

  
                (m_xlApplication.Worksheets[1] as Excel._Worksheet).Activate();  

                // strDepartName and strUserNum hold the last department and user seen. Because
                // they start as empty strings, the first data row always opens a new department
                // group.
                string strDepartName="";
                string strUserName = "";
                string strUserNum = "";
                // Sheet row of the open department's subtotal row. A value of 0 means no group is
                // open yet, so the first department change writes nothing back.
                int intPreRow = 0;
                // Per-department counters. intUserCount counts people and intTotalSum counts
                // people with a title code. The next two lines count title levels, and the rest
                // count registration types, which intTotal sums. They go to subtotal columns 3 and
                // 5 to 23.
                int intSHigh = 0;
                int intMidMid = 0;
                int intMidStr = 0;
                int intCareerDEnd = 0;
                int intJunior = 0;
                int intCareerMid = 0;
                int intCareerStr = 0;
                int intCareerEnd = 0;
                int intOther5 = 0;
                int intOther1 = 0;
                int intOther2 = 0;
                int intCareerOther = 0;
                int intCareerOther2 = 0;
                int intOther = 0;
                int intOther3 = 0;
                int intOther4 = 0;
                int intOther6 = 0;
                int intTotalSum = 0;
                int intTotal = 0;
                int intUserCount = 0;

                // Grand totals. Each department's counters are added here when its group closes,
                // and the results fill row 5.
                int intAllSHigh = 0;
                int intAllMidMid = 0;
                int intAllMidStr = 0;
                int intAllCareerDEnd = 0;
                int intAllJunior = 0;
                int intAllCareerMid = 0;
                int intAllCareerStr = 0;
                int intAllCareerEnd = 0;
                int intAllOther5 = 0;
                int intAllOther1 = 0;
                int intAllOther2 = 0;
                int intAllCareerOther = 0;
                int intAllCareerOther2 = 0;
                int intAllOener = 0;
                int intAllOther3 = 0;
                int intAllOther4 = 0;
                int intAllOther6 = 0;
                int intAllTotalSum = 0;
                int intAllTatol = 0;
                int intAllUserCount = 0;
                
                //打 标头
                m_xlApplication.Cells[2, 1] = "制表日期:" + DateTime.Today.ToString("yyyy-MM-dd");

                // Row 5 is the grand-total row. Its label is written now, and its numbers are
                // written only after every department has been added up.
                m_xlApplication.Cells[5, 2] = "总计";

                //调用程序 从数据库读数据
                if (!m_UserInfo.InitConnection(out strErrMsg))
                {
                    (m_xlApplication.ActiveWorkbook as Excel._Workbook).Saved = true;
                    // strErrMsg was set by InitConnection. Marking the workbook as saved lets Quit
                    // in the finally block close it without a save prompt, discarding the cells
                    // written so far.
                    return false;
                }

                objCommand = m_UserInfo.CreateCommand();
                objDataSet = new DataSet();
                objDataAdapter = m_UserInfo.CreateDataAdapter(objCommand);

                // The date is spliced into the SQL text as a literal, so single quotes are
                // doubled. A null date stays null and concatenates as an empty string.
                string strSqlStatDate = strStatDate == null ? null : strStatDate.Replace("'", "''");

                // The left join to tbRegThing yields one row per registration for a person, or one
                // row with null registration columns if there are none. Ordering by department,
                // then name, then UserNum keeps all rows of one person together, which the
                // user-change test in the loop depends on.
                objDataAdapter.SelectCommand.CommandText = @"select DepartName,UserName,t1.UserNum,workthingname,NowEngageEDate,NOWENGAGEDATE,TechTitleNum,RegEngineerTypeNum,AvailabilityDate from tbuserinfo t1 " +
                    " inner join tbdepart t2 on t1.DepartNum=t2.DepartNum left join tbWorkThingDic t3 on t1.workthingnum=t3.workthingnum left join tbRegThing t4 on t1.UserNum=t4.UserNum where " +
                    "t1.WORKTHINGNUM in ('001','002','003') " +
                    /// 入职日期不为空
                    " and (NowEngageDate is not null ) " +
                    /// 入职日期 小于等于 统计月份末
                    " and NowEngageDate<='" + strSqlStatDate + "'" +
                 /// 离职日期为空
                    " and ((NowEngageEDate is null ) " +
                    " or (NowEngageEDate>='" + strSqlStatDate + "')) " +
                    
                    " order by DepartName,username,t1.UserNum";
                
                m_UserInfo.DataAdapterFill(objDataAdapter, objDataSet, "tbUserInfo");

                // Next sheet row to write. Output starts at row 6, directly below the grand-total
                // row.
                int intFirstRow = 6;
                for (int i = 0; i < objDataSet.Tables["tbUserInfo"].Rows.Count; i++)
                {
                    // A blank sheet row is inserted at intFirstRow on every pass, pushing existing
                    // content below it downwards.
                    DataRow objRow = objDataSet.Tables["tbUserInfo"].Rows[i];
                    ((m_xlApplication.ActiveSheet as Excel._Worksheet).Rows[intFirstRow, m_objOpt] as Excel.Range).Insert(m_objOpt);

                    // Example: the first two data rows are department A, user U, with two
                    // registrations. Pass i=0 inserts row 6 and writes A and 小计 there. It sets
                    // intPreRow to 6, undoes i, and moves to row 7. The repeated pass i=0 writes U
                    // on row 7. Pass i=1 sees U again, steps back to row 7 and adds the second
                    // registration there.
                    if (strDepartName != objRow["DepartName"].ToString())
                    {                        
                        strDepartName = objRow["DepartName"].ToString();
                        
                        m_xlApplication.Cells[intFirstRow, 1] = strDepartName;
                        //打小计头
                        m_xlApplication.Cells[intFirstRow, 2] = "小计";

                        //写前面的统计值

                        if (intPreRow > 0)
                        {

                            // Writes the closing department's counters into its subtotal row
                            // before intPreRow moves on. Column 4 stays empty on subtotal rows,
                            // and column 3 holds the head count rather than a job name.
                            m_xlApplication.Cells[intPreRow, 3] = intUserCount;
                            m_xlApplication.Cells[intPreRow, 5] = intTotalSum;
                            m_xlApplication.Cells[intPreRow, 6] = intSHigh;
                            m_xlApplication.Cells[intPreRow, 7] = intMidMid;
                            m_xlApplication.Cells[intPreRow, 8] = intMidStr;
                            m_xlApplication.Cells[intPreRow, 9] = intTotal;

                            m_xlApplication.Cells[intPreRow, 10] = intCareerDEnd;

                            m_xlApplication.Cells[intPreRow, 11] = intJunior;

                            m_xlApplication.Cells[intPreRow, 12] = intCareerMid;
                            m_xlApplication.Cells[intPreRow, 13] = intCareerStr;
                            m_xlApplication.Cells[intPreRow, 14] = intCareerEnd;
                            m_xlApplication.Cells[intPreRow, 15] = intOther3;
                            m_xlApplication.Cells[intPreRow, 16] = intOther4;
                            m_xlApplication.Cells[intPreRow, 17] = intOther6;
                            m_xlApplication.Cells[intPreRow, 18] = intOther5;
                            m_xlApplication.Cells[intPreRow, 19] = intOther1;
                            m_xlApplication.Cells[intPreRow, 20] = intOther2;
                            m_xlApplication.Cells[intPreRow, 21] = intCareerOther;
                            m_xlApplication.Cells[intPreRow, 22] = intCareerOther2;
                            m_xlApplication.Cells[intPreRow, 23] = intOther;
                        }
                        // The row just labelled becomes the subtotal row that the next flush
                        // fills.
                        intPreRow = intFirstRow;
                        // Adds the closing department into the grand totals. On the first
                        // department change all counters are still zero, so this adds nothing.
                        intAllSHigh += intSHigh;
                        intAllMidMid += intMidMid;
                        intAllMidStr += intMidStr;
                        intAllCareerDEnd += intCareerDEnd;
                        intAllJunior += intJunior;
                        intAllCareerMid += intCareerMid;
                        intAllCareerStr += intCareerStr;
                        intAllCareerEnd += intCareerEnd;
                        intAllOther5 += intOther5;
                        intAllOther1 += intOther1;
                        intAllOther2 += intOther2;
                        intAllCareerOther += intCareerOther;
                        intAllCareerOther2 += intCareerOther2;
                        intAllOener += intOther;
                        intAllOther3 += intOther3;
                        intAllOther4 += intOther4;
                        intAllOther6 += intOther6;
                        intAllTotalSum += intTotalSum;
                        intAllTatol += intTotal;
                        intAllUserCount += intUserCount;

                        // Clears the counters so the new department starts from zero.
                        intSHigh = 0;
                        intMidMid = 0;
                        intMidStr = 0;
                        intCareerDEnd = 0;
                        intJunior = 0;
                        intCareerMid = 0;
                        intCareerStr = 0;
                        intCareerEnd = 0;
                        intOther5 = 0;
                        intOther1 = 0;
                        intOther2 = 0;
                        intCareerOther = 0;
                        intCareerOther2 = 0;
                        intOther = 0;
                        intOther3 = 0;
                        intOther4 = 0;
                        intOther6 = 0;
                        intTotalSum = 0;
                        intTotal = 0;
                        intUserCount = 0;
                        // With the loop's i++, the same data row is read again. On that pass the
                        // department matches, so it is written as a person on the next sheet row.
                        i--;

                    }
                    else
                    {

                        // A new UserNum starts a person row. A repeated UserNum is another
                        // registration of the person just written, so the unnumbered else
                        // decrements intFirstRow and the registration is written onto that
                        // person's row. The increment at the end of the pass restores it.
                        if (strUserNum != objRow["UserNum"].ToString())
                        {
                            
                            //统计单位内总人数                                                 //在职          
                            strUserNum = objRow["UserNum"].ToString();
                            strUserName = objRow["UserName"].ToString();

                            m_xlApplication.Cells[intFirstRow, 2] = strUserName;

                            m_xlApplication.Cells[intFirstRow, 3] = objRow["workthingname"].ToString();

                            // The person is counted in intUserCount if the end date is empty or
                            // not before the statistics date. Column 4 gets 1 only for an empty
                            // end date or an engagement of at least 365 days. Example: start
                            // 2011-03-01 and end 2011-12-31 give 305 days, so the person is
                            // counted but column 4 stays blank.
                            if (objRow["NowEngageEDate"].ToString().Trim() == "")
                            {
                                intUserCount ++;
                                m_xlApplication.Cells[intFirstRow, 4] = "1";
                            }
                            else if (DateTime.Parse(objRow["NOWENGAGEEDATE"].ToString()) >= DateTime.Parse(strStatDate))
                            {
                                // The WHERE clause excludes a null NOWENGAGEDATE, so this parse
                                // has a value to work on. DateTime.Parse uses the current culture,
                                // and so does the parse of strStatDate.
                                TimeSpan ts =DateTime.Parse(objRow["NOWENGAGEEDATE"].ToString())- DateTime.Parse(objRow["NOWENGAGEDATE"].ToString());

                                if (ts.Days >= 365)
                                {
                                    intUserCount ++;
                                    m_xlApplication.Cells[intFirstRow, 4] = "1";
                                }
                                else
                                {
                                    intUserCount ++;
                                }
                                
                            }
                            //统计总人数
                            if (objRow["TechTitleNum"].ToString().Trim() != ""&&(objRow["NowEngageDate"].ToString().Trim() != "")
                                && (DateTime.Parse(objRow["NowEngageDate"].ToString()) <= DateTime.Parse(strStatDate))
                                &&(objRow["NowEngageEDate"].ToString().Trim() == "" || DateTime.Parse(objRow["NowEngageEDate"].ToString()) >= DateTime.Parse(strStatDate)))
                            {
                                // The date tests repeat the query's filter, so a non-empty
                                // TechTitleNum is what brings a person in here. A code whose third
                                // character is not 1 to 5 is counted in intTotalSum only.
                                intTotalSum ++;
                                // The third character of the code picks the column. For example, a
                                // third character of 4 marks column 8 and counts in intMidStr. A
                                // code shorter than three characters makes Substring throw, which
                                // ends the export through the catch block.
                                string strTechTitle = objRow["TechTitleNum"].ToString().Substring(2, 1);
                                if (strTechTitle == "1" || strTechTitle == "2")
                                {
                                    m_xlApplication.Cells[intFirstRow, 6] = "1";
                                   intSHigh ++;
                                }
                                else if (strTechTitle == "3")
                                {
                                    m_xlApplication.Cells[intFirstRow, 7] = "1";
                                    intMidMid ++;
                                }
                                else if (strTechTitle == "4" || strTechTitle == "5")
                                {
                                    m_xlApplication.Cells[intFirstRow, 8] = "1";
                                    intMidStr ++;
                                }
                            }
                        }
                        else { intFirstRow --; }
                        //统计执业人员
                         if (objRow["RegEngineerTypeNum"].ToString().Trim() != "" && (objRow["NowEngageDate"].ToString().Trim() != "")
                            && (DateTime.Parse(objRow["NowEngageDate"].ToString()) <= DateTime.Parse(strStatDate))
                            && (objRow["NowEngageEDate"]==System.DBNull.Value||( objRow["NowEngageEDate"] != System.DBNull.Value && DateTime.Parse(objRow["NowEngageEDate"].ToString()) >= DateTime.Parse(strStatDate)))
                            && !((objRow["AvailabilityDate"] != System.DBNull.Value)&&(objRow["AvailabilityDate"]==System.DBNull.Value||DateTime.Parse(objRow["AvailabilityDate"].ToString()) < DateTime.Parse(strStatDate))))
                        {                           
                            // This runs for every data row of a person, so each registration row
                            // is counted once. The guard requires a non-empty type code and the
                            // same employment window. AvailabilityDate must be null or not before
                            // the statistics date. A non-numeric code makes int.Parse throw into
                            // the catch block.
                            switch (int.Parse(objRow["RegEngineerTypeNum"].ToString()))
                            {                                
                                //建造师
                                case 11:
                                    // Single-type columns are set to 1 rather than increased,
                                    // while their counter grows for each matching registration.
                                    m_xlApplication.Cells[intFirstRow, 10] = "1";
                                    intCareerDEnd++;
                                    break;
                                //监理人员
                                case 12:
                                    m_xlApplication.Cells[intFirstRow, 11] = "1";
                                    intJunior++;
                                    break;
                                //勘察
                                case 21:
                                    m_xlApplication.Cells[intFirstRow, 12] = "1";
                                    intCareerMid++;
                                    break;
                                //设计
                                case 22:
                                    m_xlApplication.Cells[intFirstRow, 13] = "1";
                                    intCareerStr++;
                                    break;
                                //规划
                                case 30:
                                    m_xlApplication.Cells[intFirstRow, 14] = "1";
                                    intCareerEnd++;
                                    break;
                                case 61:
                                    m_xlApplication.Cells[intFirstRow, 17] = "1";
                                    intOther6++;
                                    break;
                                case 201:
                                    m_xlApplication.Cells[intFirstRow, 19] = "1";
                                    intOther1++;
                                    break;
                                case 211:
                                    m_xlApplication.Cells[intFirstRow, 20] = "1";
                                    intOther2++;
                                    break;
                                // Codes 522 to 524 share column 15, and 520 and 521 share column
                                // 16, so the cell is read back and incremented. An empty cell
                                // becomes 1, and a second matching registration of the same person
                                // turns it into 2.
                                case 522:
                                case 523:
                                case 524:
                                    if ((m_xlApplication.Cells[intFirstRow, 15] as Excel.Range).Value == null || (m_xlApplication.Cells[intFirstRow, 15] as Excel.Range).Value.ToString().Trim()=="")
                                        m_xlApplication.Cells[intFirstRow, 15] = "1";
                                    else
                                        m_xlApplication.Cells[intFirstRow, 15] = (int.Parse((m_xlApplication.Cells[intFirstRow, 15] as Excel.Range).Value.ToString())+1).ToString();
                                    intOther3 ++;
                                    break;
                                case 520:
                                case 521:
                                    if ((m_xlApplication.Cells[intFirstRow, 16] as Excel.Range).Value == null||(m_xlApplication.Cells[intFirstRow, 16] as Excel.Range).Value.ToString().Trim()=="")
                                        m_xlApplication.Cells[intFirstRow, 16] = "1";
                                    else
                                        m_xlApplication.Cells[intFirstRow, 16] = (int.Parse((m_xlApplication.Cells[intFirstRow, 16] as Excel.Range).Value.ToString()) + 1).ToString();
                                    intOther4++;
                                    break;
                                case 221:
                                    m_xlApplication.Cells[intFirstRow, 18] = "1";
                                    intOther5++;
                                    break;
                                case 231:
                                    m_xlApplication.Cells[intFirstRow, 21] = "1";
                                    intCareerOther++;
                                    break;
                                case 232:
                                    m_xlApplication.Cells[intFirstRow, 22] = "1";
                                    intCareerOther2 ++;
                                    break;
                                default:
                                    // Any other code counts in column 23 with the same
                                    // read-and-increment. Code 600 is left out of every column and
                                    // counter, including intTotal.
                                    if (objRow["RegEngineerTypeNum"].ToString().Trim() != "600")
                                    {
                                        if ((m_xlApplication.Cells[intFirstRow, 23] as Excel.Range).Value == null || (m_xlApplication.Cells[intFirstRow, 23] as Excel.Range).Value.ToString().Trim()=="")
                                            m_xlApplication.Cells[intFirstRow, 23] = "1";
                                        else
                                            m_xlApplication.Cells[intFirstRow, 23] = (int.Parse((m_xlApplication.Cells[intFirstRow, 23] as Excel.Range).Value.ToString()) + 1).ToString();
                                        intOther ++;
                                    }
                                    break;
                            }
                            // Recomputed after each counted registration from all fourteen
                            // registration counters. Since those counters change only in this
                            // block, intTotal always matches their sum when it is written to
                            // column 9.
                            intTotal = intCareerDEnd + intJunior + intCareerMid + intCareerStr + intCareerEnd + intOther1 + intOther2 + intOther3 + intOther4 + intOther5 + intOther + intCareerOther + intCareerOther2 + intOther6;
                        }
                        // The start and end dates are rewritten on each data row of the person.
                        // Repeated rows write the same values, and a null end date leaves column
                        // 25 empty.
                        m_xlApplication.Cells[intFirstRow, 24] = DateTime.Parse(objRow["NOWENGAGEDATE"].ToString()).ToString("yyyy-MM-dd");

                        if (objRow["NOWENGAGEEDATE"] != System.DBNull.Value)
                            m_xlApplication.Cells[intFirstRow, 25] = DateTime.Parse(objRow["NOWENGAGEEDATE"].ToString()).ToString("yyyy-MM-dd");
                        else
                            m_xlApplication.Cells[intFirstRow, 25] = "";
                    }
                    // For a repeated registration row, this cancels the earlier decrement, so the
                    // next person lands directly below.
                    intFirstRow=intFirstRow+1;
                }
                // Writes the last department, which the loop never closes. If the query returned
                // no rows, intPreRow is still 0, this is skipped, and row 5 receives zeros.
                if (intPreRow> 0)
                {
                    m_xlApplication.Cells[intPreRow, 3] = intUserCount;
                    m_xlApplication.Cells[intPreRow, 5] = intTotalSum;
                    m_xlApplication.Cells[intPreRow, 6] = intSHigh;
                    m_xlApplication.Cells[intPreRow, 7] = intMidMid;
                    m_xlApplication.Cells[intPreRow, 8] = intMidStr;
                    m_xlApplication.Cells[intPreRow, 9] = intTotal;

                    m_xlApplication.Cells[intPreRow, 10] = intCareerDEnd;

                    m_xlApplication.Cells[intPreRow, 11] = intJunior;

                    m_xlApplication.Cells[intPreRow, 12] = intCareerMid;
                    m_xlApplication.Cells[intPreRow, 13] = intCareerStr;
                    m_xlApplication.Cells[intPreRow, 14] = intCareerEnd;
                    m_xlApplication.Cells[intPreRow, 15] = intOther3;
                    m_xlApplication.Cells[intPreRow, 16] = intOther4;
                    m_xlApplication.Cells[intPreRow, 17] = intOther6;
                    m_xlApplication.Cells[intPreRow, 18] = intOther5;
                    m_xlApplication.Cells[intPreRow, 19] = intOther1;
                    m_xlApplication.Cells[intPreRow, 20] = intOther2;
                    m_xlApplication.Cells[intPreRow, 21] = intCareerOther;
                    m_xlApplication.Cells[intPreRow, 22] = intCareerOther2;
                    m_xlApplication.Cells[intPreRow, 23] = intOther;

                }
                
                // Adds the last department into the grand totals, matching what each department
                // change does inside the loop.
                intAllSHigh += intSHigh;
                intAllMidMid += intMidMid;
                intAllMidStr += intMidStr;
                intAllCareerDEnd += intCareerDEnd;
                intAllJunior += intJunior;
                intAllCareerMid += intCareerMid;
                intAllCareerStr += intCareerStr;
                intAllCareerEnd += intCareerEnd;
                intAllOther5 += intOther5;
                intAllOther1 += intOther1;
                intAllOther2 += intOther2;
                intAllCareerOther += intCareerOther;
                intAllCareerOther2 += intCareerOther2;
                intAllOener += intOther;
                intAllOther3 += intOther3;
                intAllOther4 += intOther4;
                intAllOther6 += intOther6;
                intAllTotalSum += intTotalSum;
                intAllTatol += intTotal;
                intAllUserCount += intUserCount;
                
                // Row 5 gets the sum of all departments in the same columns as the subtotal rows.
                m_xlApplication.Cells[5, 3] = intAllUserCount;
                m_xlApplication.Cells[5, 5] = intAllTotalSum;
                m_xlApplication.Cells[5, 6] = intAllSHigh;
                m_xlApplication.Cells[5, 7] = intAllMidMid;
                m_xlApplication.Cells[5, 8] = intAllMidStr;
                m_xlApplication.Cells[5, 9] = intAllTatol;

                m_xlApplication.Cells[5, 10] = intAllCareerDEnd;
                
                m_xlApplication.Cells[5, 11] = intAllJunior;

                m_xlApplication.Cells[5, 12] = intAllCareerMid;
                m_xlApplication.Cells[5, 13] = intAllCareerStr;
                m_xlApplication.Cells[5, 14] = intAllCareerEnd;
                m_xlApplication.Cells[5, 15] = intAllOther3;
                m_xlApplication.Cells[5, 16] = intAllOther4;
                m_xlApplication.Cells[5, 17] = intAllOther6;
                m_xlApplication.Cells[5, 18] = intAllOther5;
                m_xlApplication.Cells[5, 19] = intAllOther1;
                m_xlApplication.Cells[5, 20] = intAllOther2;
                m_xlApplication.Cells[5, 21] = intAllCareerOther;
                m_xlApplication.Cells[5, 22] = intAllCareerOther2;
                m_xlApplication.Cells[5, 23] = intAllOener;


                (m_xlApplication.ActiveWorkbook as Excel._Workbook).SaveAs(FileName, m_objOpt,
                    null, null, false, false, Excel.XlSaveAsAccessMode.xlNoChange,
                    null, null, null, null);

                // Reached only if SaveAs completed. A failed save throws into the catch block
                // instead.
                return true;    
            }
            catch (Exception obException)
            {
                strErrMsg = obException.Message;
                // Excel or its workbook may not exist if the failure came early, hence the null
                // checks. Marking the workbook saved keeps Quit from prompting.
                if (m_xlApplication != null && m_xlApplication.ActiveWorkbook != null)
                    (m_xlApplication.ActiveWorkbook as Excel._Workbook).Saved = true;
              
                return false;
            }
            finally
            {
                // Only the command is disposed. The data set and adapter just have their
                // references dropped.
                if (objCommand != null)
                {
                    objCommand.Dispose();
                    objCommand = null;
                }               
                objDataSet = null;
                objDataAdapter = null;

                if (m_xlApplication != null)
                {
                    // Quit closes Excel, and ReleaseComObject drops this wrapper's reference to
                    // the application.
                    m_xlApplication.Quit();
                    if (System.Runtime.InteropServices.Marshal.IsComObject(m_xlApplication)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_xlApplication);
                    m_xlApplication = null;
                }

                // The forced collection and finalizer wait release the remaining COM wrappers
                // created by the Cells, Range and Worksheet calls before the process is ended.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                // This runs on success, on error and on the early return. KillProcess ends only
                // the Excel process started here.
                KillProcess("EXCEL", iExcelPid);
            }
        }   
    }
}
