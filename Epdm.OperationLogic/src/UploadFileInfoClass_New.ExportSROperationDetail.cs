/*
 * Fills an Excel template with a year-to-date report of completed contract amounts, one section
 * per group of design work phase codes, and saves it under a new file name. Each of the five
 * sections runs one query for operations finished in the year of the statistics date, up to and
 * including its month. The army flag decides whether those queries take ARMYINNEROP=1 or the other
 * operations. Rows are written under a heading row, and the totals flow up from rows to the
 * heading row and then into a grand total row 5. Excel is driven through COM interop and shut down
 * in finally, whatever the outcome.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using Excel;

namespace Epdm.OperationLogic
{
	public partial class UploadFileInfoClass_New
	{

		/// <summary>
		/// Writes the report into a copy of TemplateFileName saved as FileName and returns true. On
		/// any exception, or if the connection cannot be opened, it puts the message in strErrMsg,
		/// returns false and saves nothing. strStatDate must parse as a date, and only its year and
		/// month are used. The Excel process is released in finally on every path.
		/// </summary>
		public bool ExportSROperationDetail(string TemplateFileName,string FileName,string strStatDate,bool isArmy,out string strErrMsg)
		{        
            strErrMsg = string.Empty;
            Excel.Application xlsApp = null;
            // Stays 0 if Excel fails to start, and is then passed as is to KillProcess in finally.
            int iExcelPid = 0;
            // Passed for every optional COM parameter of Workbooks.Open and SaveAs so that Excel
            // uses its own defaults.
            object Nothing = System.Reflection.Missing.Value;
            BelralinCommand cmd = null;
            BelralinDataAdapter da = null;
            DataSet ds = null;
            string strSQL = string.Empty;
            try
            {
                //START TO EXCEL OUTPUT
                xlsApp = new Excel.Application();
                // The window handle is read right after start-up, before any step that can throw,
                // so finally can still target this Excel instance.
                iExcelPid = GetProcessId(xlsApp.Hwnd);
                xlsApp.Visible = false;
                // The template opens as the active workbook, and every later Cells, ActiveSheet
                // and ActiveWorkbook reference goes to it.
                xlsApp.Workbooks.Open(TemplateFileName, Nothing, Nothing, Nothing, Nothing, Nothing , Nothing, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing);
                (xlsApp.Worksheets[1] as Excel.Worksheet).Activate();
                // Gives the sequence number in column 1, restarting at 1 in each section.
                int intCNo=0;
                // b_mon totals one section and b_mon200 adds up all five. s_stz, s_ity and s_tez
                // total columns 7, 8 and 9 of the second section, and s_zhuan, s_mon and s_other
                // carry those totals into row 5.
                double b_mon200=0,b_mon=0,s_mon = 0, s_ity = 0, s_tez = 0, s_stz=0,s_zhuan=0,s_other=0;
                string strMon="",strTez="";
                // A date string that cannot be parsed throws here, so the method returns false
                // before any query runs.
                int iYear=System.DateTime.Parse(strStatDate).Year,iMonth=System.DateTime.Parse(strStatDate).Month,iDay=System.DateTime.Parse(strStatDate).Day;
				
                // Reads the template's title text from A1 and writes it back with a fixed prefix,
                // so the title in the template is kept.
                if(isArmy)
                    xlsApp.Cells[1,1]="军队"+(xlsApp.Cells[1,1] as Excel.Range).Text;
                // The heading shows January to the month of strStatDate, where the queries stop.
                xlsApp.Cells[2,1]=iYear.ToString()+"年1月－"+iMonth.ToString()+"月";

                //200
                xlsApp.Cells[5,3]="总计";
                // iRow always points at the next sheet row to fill. Row 6 is a template row for
                // the first section heading and is written over, not inserted.
                int iRow=6;
                xlsApp.Cells[iRow,3]="工程勘察完成合同额合计";
                // Holds the heading row of each of the five sections in order, so their totals and
                // the bold loop can find them after rows below have been inserted.
                int[] RowIndex=new int[5];RowIndex[0]=iRow;
                iRow++;

                (((xlsApp.ActiveSheet as Excel.Worksheet).Rows[iRow,System.Reflection.Missing.Value] as Excel.Range)).Insert(System.Reflection.Missing.Value);
                // Marking the workbook as saved before returning lets Quit in finally close it
                // without a save prompt. finally still runs on this early return.
                if (!m_UserInfo.InitConnection(out strErrMsg)) { ((Excel.Workbook)xlsApp.ActiveWorkbook).Saved = true; return false; }
                cmd = m_UserInfo.CreateCommand();
                ds = new DataSet();
                // One command and adapter serve all five sections. Only CommandText changes
                // between queries.
                da = m_UserInfo.CreateDataAdapter(cmd);
                // The army flag only swaps the ARMYINNEROP condition. The phase-code filter, the
                // date filter and the ordering stay the same in both branches.
                if (!isArmy)
                {
                    // The first section covers phase codes 200, 210, 220, 230 and 240. The date
                    // filter keeps operations whose end date falls in iYear with a month up to
                    // iMonth, using Year(), Month() and substring() in the default dialect.
                    strSQL = "select t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='200' or t2.DWORKPHASENUM='210' or t2.DWORKPHASENUM='220' or t2.DWORKPHASENUM='230' or t2.DWORKPHASENUM='240') and Year(t1.EDate)=" + iYear + " and Month(t1.EDate)<=" + iMonth + " order by t3.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    // The SQLite text compares strftime strings, so the month is zero-padded. For
                    // iMonth 9 the bound is '09', so '10' <= '09' is false, whereas an unpadded
                    // '9' would let '10' through. Its detail join is a left join, but the
                    // phase-code condition still drops operations that have no detail row.
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                        strSQL = "select t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='200' or t2.DWORKPHASENUM='210' or t2.DWORKPHASENUM='220' or t2.DWORKPHASENUM='230' or t2.DWORKPHASENUM='240') and strftime('%Y',t1.EDate)='" + iYear + "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", iMonth) + "' order by t3.BARGAINCODE,OPNAME,DWORKPHASENAME";
                }
                else
                {
                    strSQL = "select t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM Where t1.EDate is NOT NULL and ARMYINNEROP=1 and (t2.DWORKPHASENUM='200' or t2.DWORKPHASENUM='210' or t2.DWORKPHASENUM='220' or t2.DWORKPHASENUM='230' or t2.DWORKPHASENUM='240') and Year(t1.EDate)=" + iYear + " and Month(t1.EDate)<=" + iMonth + " order by t3.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                        strSQL = "select t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM Where t1.EDate is NOT NULL and ARMYINNEROP=1 and (t2.DWORKPHASENUM='200' or t2.DWORKPHASENUM='210' or t2.DWORKPHASENUM='220' or t2.DWORKPHASENUM='230' or t2.DWORKPHASENUM='240') and strftime('%Y',t1.EDate)='" + iYear + "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", iMonth) + "' order by t3.BARGAINCODE,OPNAME,DWORKPHASENAME";
                }
                da.SelectCommand.CommandText = strSQL;
                // Each section fills its own table name in the shared DataSet, so an earlier
                // result is not mixed into a later one.
                m_UserInfo.DataAdapterFill(da, ds, "tbOp");
                // With no rows, the section keeps only its heading, with a total of 0.
                for (int i = 0; i < ds.Tables["tbOp"].Rows.Count; i++)
                {
                    DataRow dr = ds.Tables["tbOp"].Rows[i];
                    intCNo++;

                    (((xlsApp.ActiveSheet as Excel.Worksheet).Rows[iRow,System.Reflection.Missing.Value] as Excel.Range)).Insert(System.Reflection.Missing.Value);
                    xlsApp.Cells[iRow,1]=intCNo.ToString();
                    xlsApp.Cells[iRow,2]=dr["BARGAINCODE"].ToString();
                    // When the operation name differs from the contract name, it is shown in
                    // full-width brackets after it, e.g. contract "A" and operation "B" give
                    // "A（B）". Otherwise only the contract name is shown.
                    if(dr["BARGAINNAME"].ToString()!=dr["OPNAME"].ToString())xlsApp.Cells[iRow,3]=dr["BARGAINNAME"].ToString()+"（"+dr["OPNAME"].ToString()+"）";
                    else xlsApp.Cells[iRow,3]=dr["BARGAINNAME"].ToString();
                    xlsApp.Cells[iRow,4]=dr["DWORKPHASENAME"].ToString();
                    // The end date is turned into text and parsed back, so column 5 always has the
                    // yyyy-MM-dd form whatever the stored type.
                    xlsApp.Cells[iRow,5]=System.DateTime.Parse(dr["EDATE"].ToString()).ToString("yyyy-MM-dd");
                    // A null or blank amount becomes "0" (DBNull gives an empty string). Any other
                    // value that double.Parse cannot read throws and fails the whole export.
                    if(dr["FinishBargainAmount"].ToString().Trim()=="")strMon="0";else strMon=dr["FinishBargainAmount"].ToString();
                    xlsApp.Cells[iRow,6]=strMon;b_mon+=double.Parse(strMon);
                    iRow++;
                }
                // The section total goes into column 6 of its heading row, which RowIndex still
                // finds after the inserts below it.
                xlsApp.Cells[RowIndex[0],6]=b_mon.ToString();
                b_mon200+=b_mon;
                // Resetting here keeps the next section's numbering and total from starting where
                // this one ended.
                intCNo=0;b_mon=0;

                (((xlsApp.ActiveSheet as Excel.Worksheet).Rows[iRow,System.Reflection.Missing.Value] as Excel.Range)).Insert(System.Reflection.Missing.Value);
                xlsApp.Cells[iRow,3]="工程设计完成合同额合计";
                RowIndex[1]=iRow;
                iRow++;
                if (!isArmy)
                {
                    // The second section covers codes 100, 300, 810, 820 and every code starting
                    // with 31 or 35. It also selects DWORKPHASENUM so the switch below can choose
                    // which columns to fill.
                    strSQL = "select t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='100' or t2.DWORKPHASENUM='300' or t2.DWORKPHASENUM='810' or t2.DWORKPHASENUM='820' or substring(t2.DWORKPHASENUM,1,2)='31' or substring(t2.DWORKPHASENUM,1,2)='35') and Year(t1.EDate)=" + iYear + " and Month(t1.EDate)<=" + iMonth + " order by t3.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                        strSQL = "select t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='100' or t2.DWORKPHASENUM='300' or t2.DWORKPHASENUM='810' or t2.DWORKPHASENUM='820' or substr(t2.DWORKPHASENUM,1,2)='31' or substr(t2.DWORKPHASENUM,1,2)='35') and strftime('%Y',t1.EDate)='" + iYear + "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", iMonth) + "' order by t3.BARGAINCODE,OPNAME,DWORKPHASENAME";
                }
                else
                {
                    strSQL = "select t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM Where t1.EDate is NOT NULL and ARMYINNEROP=1 and (t2.DWORKPHASENUM='100' or t2.DWORKPHASENUM='300' or t2.DWORKPHASENUM='810' or t2.DWORKPHASENUM='820' or substring(t2.DWORKPHASENUM,1,2)='31' or substring(t2.DWORKPHASENUM,1,2)='35') and Year(t1.EDate)=" + iYear + " and Month(t1.EDate)<=" + iMonth + " order by t3.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                        strSQL = "select t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM Where t1.EDate is NOT NULL and ARMYINNEROP=1 and (t2.DWORKPHASENUM='100' or t2.DWORKPHASENUM='300' or t2.DWORKPHASENUM='810' or t2.DWORKPHASENUM='820' or substr(t2.DWORKPHASENUM,1,2)='31' or substr(t2.DWORKPHASENUM,1,2)='35') and strftime('%Y',t1.EDate)='" + iYear + "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", iMonth) + "' order by t3.BARGAINCODE,OPNAME,DWORKPHASENAME";
                }
                da.SelectCommand.CommandText = strSQL;
                m_UserInfo.DataAdapterFill(da, ds, "tbOp2");
                for (int i = 0; i < ds.Tables["tbOp2"].Rows.Count; i++)
                {
                    DataRow dr = ds.Tables["tbOp2"].Rows[i];
                    intCNo++;

                    (((xlsApp.ActiveSheet as Excel.Worksheet).Rows[iRow,System.Reflection.Missing.Value] as Excel.Range)).Insert(System.Reflection.Missing.Value);
                    xlsApp.Cells[iRow,1]=intCNo.ToString();
                    xlsApp.Cells[iRow,2]=dr["BARGAINCODE"].ToString();
                    if(dr["BARGAINNAME"].ToString()!=dr["OPNAME"].ToString())xlsApp.Cells[iRow,3]=dr["BARGAINNAME"].ToString()+"（"+dr["OPNAME"].ToString()+"）";
                    else xlsApp.Cells[iRow,3]=dr["BARGAINNAME"].ToString();
                    xlsApp.Cells[iRow,4]=dr["DWORKPHASENAME"].ToString();
                    xlsApp.Cells[iRow,5]=System.DateTime.Parse(dr["EDATE"].ToString()).ToString("yyyy-MM-dd");
                    // A code that is not numeric throws here and fails the export. Codes the
                    // filter lets in but no case lists, such as 310 or 350, still get a numbered
                    // row, but no amount and no part in any total.
                    switch(int.Parse(dr["DWORKPHASENUM"].ToString()))
                    {
                        //财务合计
                        case 100:
                        case 300:
                        case 311:
                        case 314:
                        case 319:
                            // For 100, 300, 311, 314 and 319, only the completed contract amount
                            // is written and totalled.
                            if(dr["FinishBargainAmount"].ToString().Trim()=="")strMon="0";else strMon=dr["FinishBargainAmount"].ToString();
                            xlsApp.Cells[iRow,6]=strMon;b_mon+=double.Parse(strMon);
                            break;
                        case 312:
                        case 313:
                            if(dr["FinishBargainAmount"].ToString().Trim()=="")strMon="0";else strMon=dr["FinishBargainAmount"].ToString();
                            xlsApp.Cells[iRow,6]=strMon;b_mon+=double.Parse(strMon);
                            // For 312 and 313, the invest and build-area columns 8 and 9 are
                            // filled as well. The DataRow lookup falls back to a case-insensitive
                            // match, so "FINISHINVEST" finds the FinishInvest column.
                            if(dr["FINISHINVEST"].ToString().Trim()=="")strMon="0";else strMon=dr["FINISHINVEST"].ToString();
                            xlsApp.Cells[iRow,8]=strMon;s_ity+=double.Parse(strMon);
                            if(dr["BUILDAREA"].ToString().Trim()=="")strMon="0";else strMon=dr["BUILDAREA"].ToString();
                            xlsApp.Cells[iRow,9]=strMon;s_tez+=double.Parse(strMon);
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
                            // For 35x, 810 and 820, this section counts SpecDesignCharge, not the
                            // contract amount, in both column 6 and column 7. The fourth section
                            // counts the rest of the same row's contract amount, so an amount of
                            // 120 with a charge of 30 puts 30 here and 90 there.
                            if(dr["SpecDesignCharge"].ToString().Trim()=="")strMon="0";else strMon=dr["SpecDesignCharge"].ToString();
                            xlsApp.Cells[iRow,6]=strMon;b_mon+=double.Parse(strMon);
                            xlsApp.Cells[iRow,7]=strMon;s_stz+=double.Parse(strMon);
                            break;
                    }
                    iRow++;
                }
                // The heading row of this section alone gets totals in columns 7 to 9, because
                // only this section fills them.
                xlsApp.Cells[RowIndex[1],6]=b_mon.ToString();xlsApp.Cells[RowIndex[1],7]=s_stz.ToString();
                xlsApp.Cells[RowIndex[1],8]=s_ity.ToString();xlsApp.Cells[RowIndex[1],9]=s_tez.ToString();
                // s_stz, s_ity and s_tez are not reset, but nothing after this point adds to them,
                // so they feed row 5 exactly once.
                b_mon200+=b_mon;s_zhuan+=s_stz;s_mon+=s_ity;s_other+=s_tez;
                intCNo=0;b_mon=0;

                (((xlsApp.ActiveSheet as Excel.Worksheet).Rows[iRow,System.Reflection.Missing.Value] as Excel.Range)).Insert(System.Reflection.Missing.Value);
                xlsApp.Cells[iRow,3]="工程技术管理服务完成合同额合计";
                RowIndex[2]=iRow;
                iRow++;
                if (!isArmy)
                {
                    // The third section covers codes 710, 500, 900 and every code starting with 4,
                    // and writes only the completed contract amount.
                    strSQL = "select t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='710' or t2.DWORKPHASENUM='500' or t2.DWORKPHASENUM='900' or substring(t2.DWORKPHASENUM,1,1)='4') and Year(t1.EDate)=" + iYear + " and Month(t1.EDate)<=" + iMonth + " order by t3.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                        strSQL = "select t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (t2.DWORKPHASENUM='710' or t2.DWORKPHASENUM='500' or t2.DWORKPHASENUM='900' or substr(t2.DWORKPHASENUM,1,1)='4') and strftime('%Y',t1.EDate)='" + iYear + "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", iMonth) + "' order by t3.BARGAINCODE,OPNAME,DWORKPHASENAME";
                }
                else
                {
                    strSQL = "select t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM Where t1.EDate is NOT NULL and ARMYINNEROP=1 and (t2.DWORKPHASENUM='710' or t2.DWORKPHASENUM='500' or t2.DWORKPHASENUM='900' or substring(t2.DWORKPHASENUM,1,1)='4') and Year(t1.EDate)=" + iYear + " and Month(t1.EDate)<=" + iMonth + " order by t3.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                        strSQL = "select t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM Where t1.EDate is NOT NULL and ARMYINNEROP=1 and (t2.DWORKPHASENUM='710' or t2.DWORKPHASENUM='500' or t2.DWORKPHASENUM='900' or substr(t2.DWORKPHASENUM,1,1)='4') and strftime('%Y',t1.EDate)='" + iYear + "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", iMonth) + "' order by t3.BARGAINCODE,OPNAME,DWORKPHASENAME";
                }
                da.SelectCommand.CommandText = strSQL;
                m_UserInfo.DataAdapterFill(da, ds, "tbOp3");
                for (int i = 0; i < ds.Tables["tbOp3"].Rows.Count; i++)
                {
                    DataRow dr = ds.Tables["tbOp3"].Rows[i];
                    intCNo++;

                    (((xlsApp.ActiveSheet as Excel.Worksheet).Rows[iRow,System.Reflection.Missing.Value] as Excel.Range)).Insert(System.Reflection.Missing.Value);
                    xlsApp.Cells[iRow,1]=intCNo.ToString();
                    xlsApp.Cells[iRow,2]=dr["BARGAINCODE"].ToString();
                    if(dr["BARGAINNAME"].ToString()!=dr["OPNAME"].ToString())xlsApp.Cells[iRow,3]=dr["BARGAINNAME"].ToString()+"（"+dr["OPNAME"].ToString()+"）";
                    else xlsApp.Cells[iRow,3]=dr["BARGAINNAME"].ToString();
                    xlsApp.Cells[iRow,4]=dr["DWORKPHASENAME"].ToString();
                    xlsApp.Cells[iRow,5]=System.DateTime.Parse(dr["EDATE"].ToString()).ToString("yyyy-MM-dd");
                    if(dr["FinishBargainAmount"].ToString().Trim()=="")strMon="0";else strMon=dr["FinishBargainAmount"].ToString();
                    xlsApp.Cells[iRow,6]=strMon;b_mon+=double.Parse(strMon);
                    iRow++;
                }
                xlsApp.Cells[RowIndex[2],6]=b_mon.ToString();
                b_mon200+=b_mon;
                intCNo=0;b_mon=0;

                (((xlsApp.ActiveSheet as Excel.Worksheet).Rows[iRow,System.Reflection.Missing.Value] as Excel.Range)).Insert(System.Reflection.Missing.Value);
                xlsApp.Cells[iRow,3]="工程承包完成合同额合计";
                RowIndex[3]=iRow;
                iRow++;
                if (!isArmy)
                {
                    // The fourth section covers codes 250, 700, 720, every code starting with 8
                    // and every code starting with 35. So 35x, 810 and 820 rows appear here as
                    // well as in the second section.
                    strSQL = "select t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (substring(t2.DWORKPHASENUM,1,1)='8' or t2.DWORKPHASENUM='250' or t2.DWORKPHASENUM='700' or t2.DWORKPHASENUM='720' or substring(t2.DWORKPHASENUM,1,2)='35') and Year(t1.EDate)=" + iYear + " and Month(t1.EDate)<=" + iMonth + " order by t3.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                        strSQL = "select t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (substr(t2.DWORKPHASENUM,1,1)='8' or t2.DWORKPHASENUM='250' or t2.DWORKPHASENUM='700' or t2.DWORKPHASENUM='720' or substr(t2.DWORKPHASENUM,1,2)='35') and strftime('%Y',t1.EDate)='" + iYear + "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", iMonth) + "' order by t3.BARGAINCODE,OPNAME,DWORKPHASENAME";
                }
                else
                {
                    strSQL = "select t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM Where t1.EDate is NOT NULL and ARMYINNEROP=1 and (substring(t2.DWORKPHASENUM,1,1)='8' or t2.DWORKPHASENUM='250' or t2.DWORKPHASENUM='700' or t2.DWORKPHASENUM='720' or substring(t2.DWORKPHASENUM,1,2)='35') and Year(t1.EDate)=" + iYear + " and Month(t1.EDate)<=" + iMonth + " order by t3.BARGAINCODE,OPNAME,DWORKPHASENAME";
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                        strSQL = "select t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM Where t1.EDate is NOT NULL and ARMYINNEROP=1 and (substr(t2.DWORKPHASENUM,1,1)='8' or t2.DWORKPHASENUM='250' or t2.DWORKPHASENUM='700' or t2.DWORKPHASENUM='720' or substr(t2.DWORKPHASENUM,1,2)='35') and strftime('%Y',t1.EDate)='" + iYear + "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", iMonth) + "' order by t3.BARGAINCODE,OPNAME,DWORKPHASENAME";
                }
                da.SelectCommand.CommandText = strSQL;
                m_UserInfo.DataAdapterFill(da, ds, "tbOp4");
                for (int i = 0; i < ds.Tables["tbOp4"].Rows.Count; i++)
                {
                    DataRow dr = ds.Tables["tbOp4"].Rows[i];
                    intCNo++;

                    (((xlsApp.ActiveSheet as Excel.Worksheet).Rows[iRow,System.Reflection.Missing.Value] as Excel.Range)).Insert(System.Reflection.Missing.Value);
                    xlsApp.Cells[iRow,1]=intCNo.ToString();
                    xlsApp.Cells[iRow,2]=dr["BARGAINCODE"].ToString();
                    if(dr["BARGAINNAME"].ToString()!=dr["OPNAME"].ToString())xlsApp.Cells[iRow,3]=dr["BARGAINNAME"].ToString()+"（"+dr["OPNAME"].ToString()+"）";
                    else xlsApp.Cells[iRow,3]=dr["BARGAINNAME"].ToString();
                    xlsApp.Cells[iRow,4]=dr["DWORKPHASENAME"].ToString();
                    xlsApp.Cells[iRow,5]=System.DateTime.Parse(dr["EDATE"].ToString()).ToString("yyyy-MM-dd");
                    // 8xx codes other than 800, 810, 820 and 830, and 350, get a row but no
                    // amount.
                    switch(int.Parse(dr["DWORKPHASENUM"].ToString()))
                    {
                        //财务合计
                        case 250:
                        case 700:
                        case 720:
                        case 800:
                        case 830:
                            if(dr["FinishBargainAmount"].ToString().Trim()=="")strMon="0";else strMon=dr["FinishBargainAmount"].ToString();
                            xlsApp.Cells[iRow,6]=strMon;b_mon+=double.Parse(strMon);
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
                            if(dr["FinishBargainAmount"].ToString().Trim()=="")strMon="0";else strMon=dr["FinishBargainAmount"].ToString();
                            if(dr["SpecDesignCharge"].ToString().Trim()=="")strTez="0";else strTez=dr["SpecDesignCharge"].ToString();
                            // The special design charge counted in the second section is
                            // subtracted here, e.g. 120 − 30 = 90, so across both sections the
                            // grand total holds the row's full amount once. A blank charge counts
                            // as 0.
                            strMon=(double.Parse(strMon)-double.Parse(strTez)).ToString();
                            xlsApp.Cells[iRow,6]=strMon;b_mon+=double.Parse(strMon);
                            break;
                    }
                    iRow++;
                }
                xlsApp.Cells[RowIndex[3],6]=b_mon.ToString();
                b_mon200+=b_mon;
                intCNo=0;b_mon=0;

                (((xlsApp.ActiveSheet as Excel.Worksheet).Rows[iRow,System.Reflection.Missing.Value] as Excel.Range)).Insert(System.Reflection.Missing.Value);
                xlsApp.Cells[iRow,3]="境外工程完成合同额合计";
                RowIndex[4]=iRow;
                iRow++;
                if (!isArmy)
                {
                    // The fifth section covers codes starting with 6, and its order also includes
                    // the contract name.
                    strSQL = "select t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (substring(t2.DWORKPHASENUM,1,1)='6') and Year(t1.EDate)=" + iYear + " and Month(t1.EDate)<=" + iMonth + " order by t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME";
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                        strSQL = "select t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM Where t1.EDate is NOT NULL and (ARMYINNEROP is NULL or ARMYINNEROP<>1) and (substr(t2.DWORKPHASENUM,1,1)='6') and strftime('%Y',t1.EDate)='" + iYear + "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", iMonth) + "' order by t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME";
                }
                else
                {
                    strSQL = "select t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum inner join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM Where t1.EDate is NOT NULL and ARMYINNEROP=1 and (substring(t2.DWORKPHASENUM,1,1)='6') and Year(t1.EDate)=" + iYear + " and Month(t1.EDate)<=" + iMonth + " order by t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME";
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                        strSQL = "select t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum left join tbBargain t3 on t1.BargainNum=t3.BargainNum left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM Where t1.EDate is NOT NULL and ARMYINNEROP=1 and (substr(t2.DWORKPHASENUM,1,1)='6') and strftime('%Y',t1.EDate)='" + iYear + "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", iMonth) + "' order by t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME";
                }
                da.SelectCommand.CommandText = strSQL;
                m_UserInfo.DataAdapterFill(da, ds, "tbOp5");
                for (int i = 0; i < ds.Tables["tbOp5"].Rows.Count; i++)
                {
                    DataRow dr = ds.Tables["tbOp5"].Rows[i];
                    intCNo++;

                    (((xlsApp.ActiveSheet as Excel.Worksheet).Rows[iRow,System.Reflection.Missing.Value] as Excel.Range)).Insert(System.Reflection.Missing.Value);
                    xlsApp.Cells[iRow,1]=intCNo.ToString();
                    xlsApp.Cells[iRow,2]=dr["BARGAINCODE"].ToString();
                    if(dr["BARGAINNAME"].ToString()!=dr["OPNAME"].ToString())xlsApp.Cells[iRow,3]=dr["BARGAINNAME"].ToString()+"（"+dr["OPNAME"].ToString()+"）";
                    else xlsApp.Cells[iRow,3]=dr["BARGAINNAME"].ToString();
                    xlsApp.Cells[iRow,4]=dr["DWORKPHASENAME"].ToString();
                    xlsApp.Cells[iRow,5]=System.DateTime.Parse(dr["EDATE"].ToString()).ToString("yyyy-MM-dd");
                    if(dr["FinishBargainAmount"].ToString().Trim()=="")strMon="0";else strMon=dr["FinishBargainAmount"].ToString();
                    xlsApp.Cells[iRow,6]=strMon;b_mon+=double.Parse(strMon);
                    iRow++;
                }
                xlsApp.Cells[RowIndex[4],6]=b_mon.ToString();
                // b_mon is not reset after the last section because nothing reads it again.
                b_mon200+=b_mon;

                // Row 5 gets the grand totals: column 6 sums all five section totals, and columns
                // 7 to 9 repeat the second section's totals.
                xlsApp.Cells[5,6]=b_mon200.ToString();
                xlsApp.Cells[5,7]=s_zhuan.ToString();
                xlsApp.Cells[5,8]=s_mon.ToString();
                xlsApp.Cells[5,9]=s_other.ToString();

                // Indices 0 to 4 are the five section headings saved in RowIndex.
                for(int i=0;i<=4;i++)
                    (xlsApp.Cells[RowIndex[i],3] as Excel.Range).Font.Bold = true;
			    
				((Excel.Workbook)xlsApp.ActiveWorkbook).SaveAs(FileName, Nothing, null, null, false, false, Excel.XlSaveAsAccessMode.xlNoChange, null, null, null, null);
				// Returning here still runs finally, so Excel is shut down on success too.
				return true;
			}
			catch(Exception ex)
			{
                // Any failure in parsing, querying or the Excel calls ends here, and the file
                // under FileName is not written.
                strErrMsg = ex.Message;
				// Marking the workbook as saved keeps Quit in finally from waiting on a save
				// prompt in the hidden Excel.
				if (xlsApp != null && xlsApp.ActiveWorkbook != null)
					((Excel.Workbook)xlsApp.ActiveWorkbook).Saved =true;
                return false;
			}
			finally
			{
                // Only the command is disposed. The DataSet and adapter references are just
                // cleared.
                if (cmd != null)
                {
                    cmd.Dispose();
                    cmd = null;
                }
                ds = null;
                da = null;

				// Quit and ReleaseComObject are followed by a forced collection, so that remaining
				// interop references are finalized before KillProcess ends the EXCEL process
				// started here if it is left over.
				if(xlsApp != null)
				{
					// Quit runs before the COM reference is released, so Excel is asked to close
					// while the reference is still usable.
					xlsApp.Quit();
					if (System.Runtime.InteropServices.Marshal.IsComObject(xlsApp)) System.Runtime.InteropServices.Marshal.ReleaseComObject(xlsApp);
					xlsApp = null;
				}
				GC.Collect();
				GC.WaitForPendingFinalizers();
				KillProcess("EXCEL", iExcelPid);
			}
		}
	}
}
