/*
 * Fills an Excel template with per-department counts of staff whose current engagement covers the
 * statistics date, then saves the result under a new file name. ExportCorpUserDetail2011 opens the
 * template in a hidden Excel instance and queries users joined with their department, work type
 * and registrations. It walks the rows in department and user order, inserting a subtotal row for
 * each department and one row for each user. A department's counters go into its subtotal row when
 * the next department starts, and once more after the loop. They are then added into grand totals
 * written to row 5. Failures return false with the exception message, and the finally block quits
 * Excel and ends the process it started.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Security.Cryptography;

namespace Epdm.OperationLogic
{
    using Excel = Microsoft.Office.Interop.Excel ;
    public partial class UploadFileInfoClass
    {
        /// <summary>
        /// 导出2011人员统计
        /// </summary>
        /// <returns></returns>
        public bool ExportCorpUserDetail2011(string TemplateFileName,string FileName,string strStatDate,out string strErrMsg)
        {
            // Empty on success; the failure paths overwrite it with the connection error or the
            // exception message.
            strErrMsg = string.Empty;

            // Declared outside the try so the finally block can release them whether or not the
            // work succeeded.
            Excel.Application excelApp = null;
            // Stays 0 if Excel never started; otherwise it holds the process id that KillProcess
            // receives in the finally block.
            int iExcelPid = 0;
            // Passed for every optional COM parameter of Workbooks.Open and SaveAs that is not
            // set.
            object missing = System.Reflection.Missing.Value;
            BelralinCommand objCommand = null; 
            BelralinDataAdapter adapter = null;
            DataSet objDataset = null;

            try
            {
                excelApp = new Excel.ApplicationClass();
                // Read right after start-up so the id belongs to the instance created here.
                iExcelPid = GetProcessId(excelApp.Hwnd);
                excelApp.Visible = false;
                // The opened template becomes the active workbook; every later excelApp.Cells
                // write goes to its active sheet, which is the first worksheet activated next.
                excelApp.Workbooks.Open( TemplateFileName, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing);//打开excel模板文件 

                ((excelApp.Worksheets)[1] as Excel.Worksheet).Activate(); 
                // strDep and strUserNum hold the last department and user number seen; since the
                // query sorts by both, a change in either marks a new group.
                string strDep = "";
                string strUser = "";
                string strUserNum = "";
                // Sheet row of the current department's subtotal row; 0 means no department has
                // started yet.
                int intUserRow_L = 0;
                
                // Per-department counters, cleared at every department change; each belongs to one
                // subtotal column.
                int intUserCount_gc = 0;
                int intUserCount_zg = 0;
                int intUserCount_lz = 0;
                int intUserCount_gj = 0;

                int intUserCount_ghjs = 0;
                int intUserCount_ghzs = 0;
                int intUserCount_ghjg = 0;
                int intUserCount_ghgj = 0;

                int intUserCount_jzs = 0;
                int intUserCount_syss = 0;
                int intUserCount_qtzz = 0;

                int intUserCount_gcf = 0;
                int intUserCount_yc = 0;
                int intUserCount_cktj = 0;

                int intUserCount_gcf_Sx = 0;
                int intUserCount_gcf_Fh = 0;
                int intUserCount_gcf_Gh = 0;
                int intUserCount_gcf_Jz = 0;
                int intUserCount_gcf_Jg = 0;
                int intUserCount_gcf_Jz_Q = 0;
                // intUserCount_gcf_NY and the yc_, clk_ and cktj_ counters below are grand totals.
                // Each receives exactly one department counter at every department change and
                // after the loop, and goes to row 5 in the same column as that counter's subtotal.
                int intUserCount_gcf_NY = 0;

                int intUserCount_yc_Jz = 0;
                int intUserCount_yc_Syy = 0;
                int intUserCount_yc_ZYCF = 0;
                int intUserCount_yc_HK = 0;
                int intUserCount_yc_HX = 0;
                int intUserCount_yc_ZXHX = 0;
                int intUserCount_yc_JCCL = 0;
                int intUserCount_yc_GBFS = 0;
                int intUserCount_yc_ZXGCF = 0;
                int intUserCount_yc_SYHS = 0;

                int intUserCount_clk_ZZDD = 0;
                int intUserCount_clk_ZHSX = 0;
                int intUserCount_clk_ZJZ = 0;
                int intUserCount_clk_ZDLZZ = 0;

                int intUserCount_cktj_Jb = 0;
                int intUserCount_cktj_Gz = 0;
                int intUserCount_cktj_Zc = 0;
                int intUserCount_cktj_Fb = 0;
                int intUserCount_cktj_yb = 0;

                // The header shows today's date, not strStatDate.
                excelApp.Cells[2, 1] = "制表日期:" + DateTime.Today.ToString("yyyy-MM-dd");
                // Row 5 is the grand-total row; data rows start below it at row 6.
                excelApp.Cells[5, 2] = "总计";
                // On failure Saved is set so that Quit in the finally block closes without a save
                // prompt; strErrMsg comes from InitConnection.
                if ( !m_UserInfo.InitConnection(out strErrMsg))
                {
                    (excelApp.ActiveWorkbook as Excel.Workbook).Saved = true;
                    return false ;
                }

                objCommand = m_UserInfo.CreateCommand() ;
                objDataset = new DataSet();

                adapter = m_UserInfo.CreateDataAdapter(objCommand); 
                BelralinCommand objSelCommand = adapter.SelectCommand; 

                // Single quotes are doubled so that a quote inside the date text cannot end the
                // SQL string literal; a null date becomes an empty literal.
                string strSqlStatDate = (strStatDate ?? string.Empty).Replace("'", "''");
                // The left join to tbRegThing gives a user one row per registration, or one row
                // with null registration columns. Only work-thing numbers 001 to 003 are kept,
                // with an engagement started by the date and not ended before it. The ordering
                // keeps each department's and each user's rows next to each other.
                objSelCommand.CommandText = "select DepartName,UserName,t1.UserNum,workthingname,NowEngageEDate,NOWENGAGEDATE,TechTitleNum,RegEngineerTypeNum,AvailabilityDate from tbuserinfo t1  inner join tbdepart t2 on t1.DepartNum=t2.DepartNum left join tbWorkThingDic t3 on t1.workthingnum=t3.workthingnum left join tbRegThing t4 on t1.UserNum=t4.UserNum where  t1.WORKTHINGNUM in ('001','002','003')  and (NowEngageDate is not null ) and NowEngageDate<='"+strSqlStatDate
                    +"' and ((NowEngageEDate is null ) or (NowEngageEDate>='" + strSqlStatDate + "')) order by DepartName,username,t1.UserNum";
                // Rows land in the DataSet table named tbUserInfo, which the loop reads from.
                m_UserInfo.DataAdapterFill(adapter, objDataset, "tbUserInfo"); 

                // Next sheet row to fill; each insert pushes the template rows below it downward.
                int intUserRow = 6;
                // Rows.Count is re-read on every pass; the i-- in the department branch lets a
                // subtotal row use up a pass without using up a data row.
                for (int i = 0; i < objDataset.Tables["tbUserInfo"].Rows.Count; i++)
                {
                    DataRow dr = objDataset.Tables["tbUserInfo"].Rows[i];

                    ((excelApp.ActiveSheet as Excel.Worksheet).Rows[intUserRow, missing] as Excel.Range).Insert(missing); //intUserRow位置插入 

                    // Example: rows (A,u1), (A,u2), (B,u3) give sheet rows 6 A subtotal, 7 u1, 8
                    // u2, 9 B subtotal, 10 u3; A's counts are written into row 6 only when B is
                    // reached.
                    if (strDep != dr["DepartName"].ToString() )
                    {
                        strDep = dr["DepartName"].ToString();
                        excelApp.Cells[intUserRow, 1] = strDep;
                        excelApp.Cells[intUserRow, 2] = "小计";

                        // Skipped for the first department, which has no earlier subtotal row to
                        // complete.
                        if (intUserRow_L > 0)
                        {
                            excelApp.Cells[intUserRow_L, 3] = intUserCount_yc;
                            excelApp.Cells[intUserRow_L, 5] = intUserCount_gcf;
                            excelApp.Cells[intUserRow_L, 6] = intUserCount_zg;

                            excelApp.Cells[intUserRow_L, 7] = intUserCount_lz;
                            excelApp.Cells[intUserRow_L, 8] = intUserCount_gj;
                            excelApp.Cells[intUserRow_L, 9] = intUserCount_gc;
                            excelApp.Cells[intUserRow_L, 10] = intUserCount_cktj;
                            excelApp.Cells[intUserRow_L, 11] = intUserCount_ghjs;
                            excelApp.Cells[intUserRow_L, 12] = intUserCount_ghzs;
                            excelApp.Cells[intUserRow_L, 13] = intUserCount_ghjg;
                            excelApp.Cells[intUserRow_L, 14] = intUserCount_ghgj;

                            excelApp.Cells[intUserRow_L, 15] = intUserCount_gcf_Sx;
                            excelApp.Cells[intUserRow_L, 16] = intUserCount_gcf_Fh;
                            excelApp.Cells[intUserRow_L, 17] = intUserCount_jzs;
                            excelApp.Cells[intUserRow_L, 18] = intUserCount_gcf_Jz;
                            excelApp.Cells[intUserRow_L, 19] = intUserCount_syss;
                            excelApp.Cells[intUserRow_L, 20] = intUserCount_qtzz;

                            excelApp.Cells[intUserRow_L, 21] = intUserCount_gcf_Jg;
                            excelApp.Cells[intUserRow_L, 22] = intUserCount_gcf_Jz_Q;
                            excelApp.Cells[intUserRow_L, 23] = intUserCount_gcf_Gh;
                        } 

                        // Counts for the department that starts now will be written to this row
                        // later.
                        intUserRow_L = intUserRow;

                        // The finished department's counters are added into the grand totals
                        // before they are cleared; on the first department they are all zero, so
                        // nothing changes.
                        intUserCount_yc_GBFS += intUserCount_zg;
                        intUserCount_yc_ZXGCF += intUserCount_lz;
                        intUserCount_yc_ZXHX += intUserCount_gj;
                        intUserCount_gcf_NY += intUserCount_cktj;
                        intUserCount_cktj_Gz += intUserCount_ghjs;
                        intUserCount_cktj_Zc += intUserCount_ghzs;

                        intUserCount_yc_Jz += intUserCount_ghjg;
                        intUserCount_yc_Syy += intUserCount_ghgj;
                        intUserCount_clk_ZJZ += intUserCount_gcf_Jz;
                        intUserCount_clk_ZDLZZ += intUserCount_syss;
                        intUserCount_cktj_Jb += intUserCount_qtzz;
                        intUserCount_yc_ZYCF += intUserCount_gcf_Jg;
                        intUserCount_yc_HK += intUserCount_gcf_Jz_Q;
                        intUserCount_yc_HX += intUserCount_gcf_Gh;
                        intUserCount_cktj_Fb += intUserCount_gcf_Sx;
                        intUserCount_clk_ZZDD += intUserCount_gcf_Fh;

                        intUserCount_clk_ZHSX += intUserCount_jzs;
                        intUserCount_yc_JCCL += intUserCount_gcf;
                        intUserCount_cktj_yb += intUserCount_gc;
                        intUserCount_yc_SYHS += intUserCount_yc;

                        // All department counters are cleared; column 4 marks have no counter and
                        // are not summed.
                        intUserCount_gcf = 0;
                        intUserCount_zg = 0;
                        intUserCount_lz = 0;
                        intUserCount_gj = 0;
                        intUserCount_cktj = 0;
                        intUserCount_ghjs = 0;
                        intUserCount_ghzs = 0;
                        intUserCount_ghjg = 0;
                        intUserCount_ghgj = 0;
                        intUserCount_jzs = 0;
                        intUserCount_syss = 0;
                        intUserCount_qtzz = 0;
                        intUserCount_gc = 0;
                        intUserCount_yc = 0;
                        intUserCount_gcf_Sx = 0;
                        intUserCount_gcf_Fh = 0;
                        intUserCount_gcf_Gh = 0;
                        intUserCount_gcf_Jz = 0;
                        intUserCount_gcf_Jg = 0;
                        intUserCount_gcf_Jz_Q = 0;

                        // Makes the next pass take the same data row again, now as a user row on
                        // the following sheet row, because intUserRow is incremented below.
                        i--;
                    }
                    else
                    {
                        // A different UserNum starts a new person; the same UserNum means another
                        // registration row for the person already written.
                        if( strUserNum !=dr["UserNum"].ToString())
                        {
                            strUserNum = dr["UserNum"].ToString();
                            strUser = dr["UserName"].ToString();
                            excelApp.Cells[intUserRow, 2] = strUser;
                            excelApp.Cells[intUserRow, 3] = (dr["workthingname"].ToString());
                            // An open-ended engagement is counted and marked with 1 in column 4.
                            if (dr["NowEngageEDate"].ToString().Trim() == "")
                            {
                                intUserCount_yc++;
                                excelApp.Cells[intUserRow, 4] = "1";
                            }
                            else
                            {
                                // A dated engagement ending on or after the statistics date is
                                // counted either way, but column 4 is marked only when it spans
                                // 365 days or more; 364 days is counted but left unmarked.
                                if (DateTime.Parse(dr["NOWENGAGEEDATE"].ToString()) >= DateTime.Parse(strStatDate))
                                {
                                    TimeSpan ts = DateTime.Parse(dr["NOWENGAGEEDATE"].ToString()) - DateTime.Parse(dr["NOWENGAGEDATE"].ToString());
                                    if (ts.Days >= 365)
                                    {
                                        intUserCount_yc++;
                                        excelApp.Cells[intUserRow, 4] = "1";
                                    }
                                    else
                                        intUserCount_yc++;
                                }
                            }
                            // Title counts need a TechTitleNum and an engagement covering the
                            // statistics date; intUserCount_gcf counts every such person, whatever
                            // the title digit.
                            if (dr["TechTitleNum"].ToString().Trim() != "" && dr["NowEngageDate"].ToString().Trim() != "" && DateTime.Parse(dr["NowEngageDate"].ToString()) <= DateTime.Parse(strStatDate) && (dr["NowEngageEDate"].ToString().Trim() == "" || (DateTime.Parse(dr["NowEngageEDate"].ToString()) >= DateTime.Parse(strStatDate))))
                            {
                                intUserCount_gcf++;

                                // The third character picks the column: 1 or 2 goes to column 6, 3
                                // to column 7, 4 or 5 to column 8, and any other only to
                                // intUserCount_gcf. A value shorter than three characters throws,
                                // which the catch turns into a false result.
                                string strTitle = dr["TechTitleNum"].ToString().Substring(2, 1);
                                if (strTitle == "1" || strTitle == "2")
                                {
                                    excelApp.Cells[intUserRow, 6] = "1";
                                    intUserCount_zg++;
                                }
                                else if (strTitle == "3")
                                { 
                                    excelApp.Cells[intUserRow, 7] = "1";
                                    intUserCount_lz++;
                                }
                                else if (strTitle == "4" || strTitle == "5")
                                {
                                    excelApp.Cells[intUserRow, 8] = "1";
                                    intUserCount_gj++;
                                }
                            }
                        }
                        else
                            intUserRow--;

                        // For a repeat row, intUserRow was lowered, so these marks land on that
                        // user's existing row and the increment at the end of the loop brings it
                        // back. A registration counts only when its type is set, the engagement
                        // covers the date, and AvailabilityDate is null or not before the date.
                        if (dr["RegEngineerTypeNum"].ToString().Trim() != "" && dr["NowEngageDate"].ToString().Trim() != "" && DateTime.Parse(dr["NowEngageDate"].ToString()) <= DateTime.Parse(strStatDate) &&
                            (dr["NowEngageEDate"] == System.DBNull.Value || ((dr["NowEngageEDate"] != System.DBNull.Value ) && (DateTime.Parse(dr["NowEngageEDate"].ToString()) >= DateTime.Parse(strStatDate)))) &&
                            (dr["AvailabilityDate"] == System.DBNull.Value || (dr["AvailabilityDate"] != System.DBNull.Value && (DateTime.Parse(dr["AvailabilityDate"].ToString()) >= DateTime.Parse(strStatDate)))))
                        {
                            // A non-numeric type code throws FormatException, which the catch
                            // turns into a false result.
                            switch (int.Parse(dr["RegEngineerTypeNum"].ToString()))
                            {
                                case 11:
                                    excelApp.Cells[intUserRow, 10] = "1";
                                    intUserCount_cktj++;
                                    break;
                                case 12:
                                    excelApp.Cells[intUserRow, 11] = "1";
                                    intUserCount_ghjs++;
                                    break;
                                case 21:
                                    excelApp.Cells[intUserRow, 12] = "1";
                                    intUserCount_ghzs++;
                                    break;
                                case 22:
                                    excelApp.Cells[intUserRow, 13] = "1";
                                    intUserCount_ghjg++;
                                    break;
                                case 30:
                                    excelApp.Cells[intUserRow, 14] = "1";
                                    intUserCount_ghgj++;
                                    break;
                                case 61:
                                    excelApp.Cells[intUserRow, 17] = "1";
                                    intUserCount_jzs++;
                                    break;
                                case 201:
                                    excelApp.Cells[intUserRow, 19] = "1";
                                    intUserCount_syss++;
                                    break;
                                case 211:
                                    excelApp.Cells[intUserRow, 20] = "1";
                                    intUserCount_qtzz++;
                                    break;
                                // These three codes share column 15 and accumulate per user: the
                                // cell's current value is read and raised by one, so two such
                                // registrations show 2.
                                case 522:
                                case 523:
                                case 524:
                                    if ((excelApp.Cells[intUserRow, 15] as Excel.Range).Value == null || (excelApp.Cells[intUserRow, 15] as Excel.Range).Value.ToString().Trim() == "")
                                        excelApp.Cells[intUserRow, 15] = "1";
                                    else
                                        excelApp.Cells[intUserRow, 15] = (int.Parse((excelApp.Cells[intUserRow, 15] as Excel.Range).Value.ToString()) + 1).ToString();
                                    intUserCount_gcf_Sx++;
                                    break;
                                // Same accumulation as above, in column 16.
                                case 520:
                                case 521:
                                    if ((excelApp.Cells[intUserRow, 16] as Excel.Range).Value == null || (excelApp.Cells[intUserRow, 16] as Excel.Range).Value.ToString().Trim() == "")
                                        excelApp.Cells[intUserRow, 16] = "1";
                                    else
                                        excelApp.Cells[intUserRow, 16] = (int.Parse((excelApp.Cells[intUserRow, 16] as Excel.Range).Value.ToString()) + 1).ToString();
                                    intUserCount_gcf_Fh++;
                                    break;
                                case 221:
                                    excelApp.Cells[intUserRow, 18] = "1";
                                    intUserCount_gcf_Jz++;
                                    break;
                                case 231:
                                    excelApp.Cells[intUserRow, 21] = "1";
                                    intUserCount_gcf_Jg++;
                                    break;
                                case 232:
                                    excelApp.Cells[intUserRow, 22] = "1";
                                    intUserCount_gcf_Jz_Q++;
                                    break;
                                // Code 600 is ignored; any other unlisted code accumulates in
                                // column 23 and the intUserCount_gcf_Gh counter.
                                default:
                                    if (dr["RegEngineerTypeNum"].ToString().Trim() != "600")
                                    {
                                        if ((excelApp.Cells[intUserRow, 23] as Excel.Range).Value == null || (excelApp.Cells[intUserRow, 23] as Excel.Range).Value.ToString().Trim() == "")
                                            excelApp.Cells[intUserRow, 23] = "1";
                                        else
                                            excelApp.Cells[intUserRow, 23] = (int.Parse((excelApp.Cells[intUserRow, 23] as Excel.Range).Value.ToString()) + 1).ToString();
                                        intUserCount_gcf_Gh++;
                                    }
                                    break;
                            }
                            // Recomputed after each counted registration as the sum of the
                            // fourteen registration counters, so it holds the department's counted
                            // registrations, not its people.
                            intUserCount_gc = intUserCount_cktj + intUserCount_ghjs + intUserCount_ghzs + intUserCount_ghjg + intUserCount_ghgj + intUserCount_gcf_Gh + intUserCount_jzs + intUserCount_syss + intUserCount_qtzz + intUserCount_gcf_Sx + intUserCount_gcf_Fh + intUserCount_gcf_Jz + intUserCount_gcf_Jg + intUserCount_gcf_Jz_Q;
                        }
                        // Engagement dates are written for every data row; a repeat row for the
                        // same user writes the same values again.
                        excelApp.Cells[intUserRow, 24] = (DateTime.Parse(dr["NOWENGAGEDATE"].ToString()).ToString("yyyy-MM-dd"));
                        if (dr["NOWENGAGEEDATE"] != System.DBNull.Value)
                            excelApp.Cells[intUserRow, 25] = (DateTime.Parse(dr["NOWENGAGEEDATE"].ToString()).ToString("yyyy-MM-dd"));
                        else
                            excelApp.Cells[intUserRow, 25] = ("");
                    }

                    intUserRow++;
                }

                // The last department has no following department to trigger its subtotal, so it
                // is written here; with no data rows this is skipped and row 5 receives zeros.
                if (intUserRow_L > 0)
                {
                    excelApp.Cells[intUserRow_L, 3] = intUserCount_yc;
                    excelApp.Cells[intUserRow_L, 5] = intUserCount_gcf;
                    excelApp.Cells[intUserRow_L, 6] = intUserCount_zg;

                    excelApp.Cells[intUserRow_L, 7] = intUserCount_lz;
                    excelApp.Cells[intUserRow_L, 8] = intUserCount_gj;
                    excelApp.Cells[intUserRow_L, 9] = intUserCount_gc;
                    excelApp.Cells[intUserRow_L, 10] = intUserCount_cktj;
                    excelApp.Cells[intUserRow_L, 11] = intUserCount_ghjs;
                    excelApp.Cells[intUserRow_L, 12] = intUserCount_ghzs;
                    excelApp.Cells[intUserRow_L, 13] = intUserCount_ghjg;
                    excelApp.Cells[intUserRow_L, 14] = intUserCount_ghgj;

                    excelApp.Cells[intUserRow_L, 15] = intUserCount_gcf_Sx;
                    excelApp.Cells[intUserRow_L, 16] = intUserCount_gcf_Fh;
                    excelApp.Cells[intUserRow_L, 17] = intUserCount_jzs;
                    excelApp.Cells[intUserRow_L, 18] = intUserCount_gcf_Jz;
                    excelApp.Cells[intUserRow_L, 19] = intUserCount_syss;
                    excelApp.Cells[intUserRow_L, 20] = intUserCount_qtzz;

                    excelApp.Cells[intUserRow_L, 21] = intUserCount_gcf_Jg;
                    excelApp.Cells[intUserRow_L, 22] = intUserCount_gcf_Jz_Q;
                    excelApp.Cells[intUserRow_L, 23] = intUserCount_gcf_Gh;
                } 

                // Adds the last department into the grand totals, since the loop only does this
                // when a department changes.
                intUserCount_yc_GBFS += intUserCount_zg;
                intUserCount_yc_ZXGCF += intUserCount_lz;
                intUserCount_yc_ZXHX += intUserCount_gj;
                intUserCount_gcf_NY += intUserCount_cktj;
                intUserCount_cktj_Gz += intUserCount_ghjs;
                intUserCount_cktj_Zc += intUserCount_ghzs;

                intUserCount_yc_Jz += intUserCount_ghjg;
                intUserCount_yc_Syy += intUserCount_ghgj;
                intUserCount_clk_ZJZ += intUserCount_gcf_Jz;
                intUserCount_clk_ZDLZZ += intUserCount_syss;
                intUserCount_cktj_Jb += intUserCount_qtzz;
                intUserCount_yc_ZYCF += intUserCount_gcf_Jg;
                intUserCount_yc_HK += intUserCount_gcf_Jz_Q;
                intUserCount_yc_HX += intUserCount_gcf_Gh;
                intUserCount_cktj_Fb += intUserCount_gcf_Sx;
                intUserCount_clk_ZZDD += intUserCount_gcf_Fh;

                intUserCount_clk_ZHSX += intUserCount_jzs;
                intUserCount_yc_JCCL += intUserCount_gcf;
                intUserCount_cktj_yb += intUserCount_gc;
                intUserCount_yc_SYHS += intUserCount_yc;

                // Each row 5 column receives the grand total that pairs with the subtotal written
                // to the same column of each department row.
                excelApp.Cells[5, 3] = intUserCount_yc_SYHS;
                excelApp.Cells[5, 5] = intUserCount_yc_JCCL;
                excelApp.Cells[5, 6] = intUserCount_yc_GBFS;

                excelApp.Cells[5, 7] = intUserCount_yc_ZXGCF;
                excelApp.Cells[5, 8] = intUserCount_yc_ZXHX;
                excelApp.Cells[5, 9] = intUserCount_cktj_yb;
                excelApp.Cells[5, 10] = intUserCount_gcf_NY;
                excelApp.Cells[5, 11] = intUserCount_cktj_Gz;
                excelApp.Cells[5, 12] = intUserCount_cktj_Zc;
                excelApp.Cells[5, 13] = intUserCount_yc_Jz;
                excelApp.Cells[5, 14] = intUserCount_yc_Syy;

                excelApp.Cells[5, 15] = intUserCount_cktj_Fb;
                excelApp.Cells[5, 16] = intUserCount_clk_ZZDD;
                excelApp.Cells[5, 17] = intUserCount_clk_ZHSX;
                excelApp.Cells[5, 18] = intUserCount_clk_ZJZ;
                excelApp.Cells[5, 19] = intUserCount_clk_ZDLZZ;
                excelApp.Cells[5, 20] = intUserCount_cktj_Jb;

                excelApp.Cells[5, 21] = intUserCount_yc_ZYCF;
                excelApp.Cells[5, 22] = intUserCount_yc_HK;
                excelApp.Cells[5, 23] = intUserCount_yc_HX;

                (excelApp.ActiveWorkbook as Excel.Workbook).SaveAs(FileName, System.Reflection.Missing.Value, null, null, false, false, Excel.XlSaveAsAccessMode.xlNoChange, null, null, null, null);//另存为 
                // The workbook has been saved under FileName; the finally block still runs and
                // quits Excel.
                return true;
            }
            catch (System.Exception excp)
            {
                // Marking the workbook as saved lets Quit close it without a save prompt; the
                // checks cover a failure before Excel or the workbook existed.
                strErrMsg = excp.Message;
                if (excelApp != null && excelApp.ActiveWorkbook != null)
                    (excelApp.ActiveWorkbook as Excel.Workbook).Saved = true;
                return false;
            }
            finally
            {
                // Runs after every return above, including the connection-failure return and the
                // catch.
                if (objCommand != null)
                {
                    objCommand.Dispose();
                    objCommand = null;
                }
                objDataset = null;
                adapter = null;
                // Quit, release and the forced garbage collection run in this order so the COM
                // references are freed before a leftover Excel process is ended.
                if (excelApp != null)
                {
                    excelApp.Quit();
                    if (System.Runtime.InteropServices.Marshal.IsComObject(excelApp)) System.Runtime.InteropServices.Marshal.ReleaseComObject(excelApp);
                    excelApp = null;
                }

                GC.Collect();
                GC.WaitForPendingFinalizers();
                // Ends the Excel process started here if it still runs; other Excel instances on the
                // machine are left alone.
                KillProcess("EXCEL", iExcelPid); 
            } 
        }
    }
}
