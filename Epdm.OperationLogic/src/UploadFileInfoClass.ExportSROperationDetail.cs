/*
 * Builds a year-to-date Excel report of completed contract amounts by filling a template workbook
 * through Excel automation and saving it under a new name. ExportSROperationDetail opens the
 * template and runs five queries in a fixed order, one per report section. Each section gets a
 * labelled subtotal row followed by one inserted row per record. The row cursor only moves down,
 * so the subtotal rows recorded earlier keep their positions until their sums are written. Each
 * query has an army and a non-army form, each in a SQLite and a non-SQLite dialect. On every path
 * the finally block quits Excel, releases the COM object and ends the Excel process by the id
 * captured at start.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Runtime.InteropServices;


using Excel;

namespace Epdm.OperationLogic
{
	public partial class UploadFileInfoClass
	{
		#region 导出统计-勘察设计完成情况
		/// <summary>
		/// Returns true once the filled workbook is saved to FileName; on any failure it returns
		/// false with the reason in strErrMsg. strStatDate must parse as a date, because its year
		/// and month bound every query: 2023-05-20 selects records ending January through May 2023.
		/// isArmy chooses records flagged ARMYINNEROP=1 instead of the rest, and it also prefixes
		/// the sheet title.
		/// </summary>
		public bool ExportSROperationDetail(string TemplateFileName, string FileName, string strStatDate, bool isArmy,out string strErrMsg)
		{
			// Cleared first so that a successful run hands back an empty message; the out
			// parameter must be assigned on every path.
			strErrMsg = string.Empty;

			// Declared outside the try so the finally block can quit and release Excel even when a
			// step in between throws.
			Excel.Application oXL = null;
			// Stays 0 until Excel has started; the finally block passes whatever value it then
			// holds to KillProcess.
			int iExcelPid = 0;
			// Passed for each optional argument of the COM Open call so that Excel applies its own
			// defaults.
			object oMissiong = System.Reflection.Missing.Value;

			// Command, adapter and data set are shared by all five queries; only the command text
			// changes between them.
			BelralinCommand oCommand = null;
			BelralinDataAdapter oDataAdapter = null;
			DataSet oDataSet = null;
			string strSql = string.Empty;
			try
			{
				//Start Excel and get Application object.
				oXL = new Excel.Application();
				// The process id is read right after Excel starts, before any step that can fail,
				// so the cleanup can target this instance by id.
				iExcelPid = GetProcessId(oXL.Hwnd);
				// Excel runs hidden, and nothing in this method shows it to the user.
				oXL.Visible = false;

				// Edits are made to the opened template and written out only by SaveAs under
				// FileName at the end, so this method does not write back to the template file.
				Excel.Workbook theWorkbook = oXL.Workbooks.Open(TemplateFileName, oMissiong, oMissiong, oMissiong, 
					oMissiong, oMissiong, oMissiong, oMissiong,
					oMissiong, oMissiong, oMissiong, oMissiong, oMissiong);
				// Sheet 1 is activated because all later writes go through oXL.Cells and
				// oXL.ActiveSheet, which address whichever sheet is active.
				Excel._Worksheet objSheet = (Excel._Worksheet)theWorkbook.Worksheets[1]; 
				objSheet.Activate(); 

				// Numbers the records within a section; it is reset after each section so
				// numbering starts again at 1.
				int iCount = 0;
				// Grand total for column 6: each of the five section subtotals is added to it
				// once, after that section's loop.
				double dbldRealHoarding = 0;
				double dbldFinishBargainAmount1 = 0;	//工程勘察完成合同额
				double dbldFinishBargainAmount2 = 0;	//工程设计完成合同额
				double dbldSpecDesignCharge = 0;		//工程设计完成合同额“专项设计费”
				double dblFINISHINVEST = 0;				//工程设计完成合同额“工程完成投资额”
				double dblBUILDAREA = 0;				//工程设计完成合同额“建筑面积”
				// These three totals only ever receive the design section's figures, since no
				// other section fills columns 7 to 9.
				double dblTotalSpecDesignCharge = 0;	//总计“专项设计费”
				double dblTotalFINISHINVEST = 0;		//总计“工程完成投资额”
				double dblTotalBUILDAREA = 0;			//总计“建筑面积”

				// strData holds the current cell text, and strDeta holds a second value read in
				// the contracting section; both are reused across rows.
				string strData = string.Empty;
				string strDeta = string.Empty;

				// An unparsable statement date throws here and reaches the catch, so the method
				// returns false before any data is read. Only the year and month shape the report.
				int iCurYear = DateTime.Parse(strStatDate).Year;
				int iCurMonth = DateTime.Parse(strStatDate).Month;
				int iCurDay = DateTime.Parse(strStatDate).Day;

				if (isArmy)
				{
					// Reads the template's existing title from cell A1 and puts the army prefix in
					// front of it, so the template text must already be there.
					oXL.Cells[1, 1] = "军队" + ((Excel.Range)oXL.Cells[1, 1]).Value2;
				}

				// The period label reads January to the statement month, where the queries stop.
				oXL.Cells[2, 1] = iCurYear.ToString()+"年1月－"+iCurMonth.ToString()+"月";

				// Row 5 is the grand-total row; its columns 6 to 9 are filled only after all five
				// sections are done.
				oXL.Cells[5,3] = "总计";
				// iRow is the next free row and only grows. Every row insert happens at iRow,
				// which is below all rows recorded in iSumRow, so those recorded rows never shift.
				int iRow = 6;
				
				oXL.Cells[iRow, 3] = "工程勘察完成合同额合计";
				// Holds the subtotal row of each of the five sections in report order: survey,
				// design, technical management service, contracting and overseas.
				int[] iSumRow = new int[5];
				iSumRow[0] = iRow;
				iRow++;

				//插入一行
				((oXL.ActiveSheet as Excel._Worksheet).Rows[iRow, System.Reflection.Missing.Value] as Excel.Range).Insert(System.Reflection.Missing.Value);

				// On a failed connection the workbook is marked saved so that Quit in the finally
				// block closes Excel without a save prompt; strErrMsg already carries the
				// connection's message.
				if (!m_UserInfo.InitConnection(out strErrMsg))
				{
					oXL.ActiveWorkbook.Saved = true;
					return false;
				}
			
				// One command and one adapter serve all queries; each section only swaps the
				// command text before filling its own table.
				oCommand = m_UserInfo.CreateCommand();
				oDataSet = new System.Data.DataSet();
				oDataAdapter = m_UserInfo.CreateDataAdapter(oCommand);

				//查询符合条件的合同完成情况
				if (!isArmy)
				{
					// Survey section: records with phase codes 200, 210, 220, 230 or 240 whose end
					// date falls in the statement year, up to and including the statement month.
					strSql = "select t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 " +
						" inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum" +
						" inner join tbBargain t3 on t1.BargainNum=t3.BargainNum" +
						" left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM" +
						" Where t1.EDate is NOT NULL " +
						" and (ARMYINNEROP is NULL or ARMYINNEROP<>1) " +
						" and (t2.DWORKPHASENUM='200' or t2.DWORKPHASENUM='210' or t2.DWORKPHASENUM='220' or t2.DWORKPHASENUM='230' or t2.DWORKPHASENUM='240') " +
						" and Year(t1.EDate)=" + iCurYear.ToString() + " and Month(t1.EDate)<=" + iCurMonth.ToString() +
						" order by t3.BARGAINCODE,OPNAME,DWORKPHASENAME";
					// The SQLite dialect replaces Year() and Month() with strftime, which yields
					// text, so the month is zero-padded to make text comparison work. For May the
					// bound is '05': '03' <= '05' holds, while '11' <= '05' does not. This variant
					// also uses left joins where the other uses inner joins.
					if (m_UserInfo.DataType == DatabaseType.SQLite)
					{
						strSql = "select t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 " +
							" left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum" +
							" left join tbBargain t3 on t1.BargainNum=t3.BargainNum" +
							" left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM" +
							" Where t1.EDate is NOT NULL " +
							" and (ARMYINNEROP is NULL or ARMYINNEROP<>1) " +
							" and (t2.DWORKPHASENUM='200' or t2.DWORKPHASENUM='210' or t2.DWORKPHASENUM='220' or t2.DWORKPHASENUM='230' or t2.DWORKPHASENUM='240') " +
							" and strftime('%Y',t1.EDate)='" + iCurYear.ToString() + "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", iCurMonth) +"'" +
							" order by t3.BARGAINCODE,OPNAME,DWORKPHASENAME";
					}

				}
				else
				{
					// Army variant: the same as the non-army query except that it keeps only rows
					// with ARMYINNEROP=1, where the other keeps rows whose flag is null or
					// anything but 1.
					strSql = "select t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 " +
						" inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum" +
						" inner join tbBargain t3 on t1.BargainNum=t3.BargainNum" +
						" left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM" +
						" Where t1.EDate is NOT NULL " +
						" and ARMYINNEROP=1 " +
						" and (t2.DWORKPHASENUM='200' or t2.DWORKPHASENUM='210' or t2.DWORKPHASENUM='220' or t2.DWORKPHASENUM='230' or t2.DWORKPHASENUM='240') " +
						" and Year(t1.EDate)=" + iCurYear.ToString() + " and Month(t1.EDate)<=" + iCurMonth.ToString() +
						" order by t3.BARGAINCODE,OPNAME,DWORKPHASENAME";
					if (m_UserInfo.DataType == DatabaseType.SQLite)
					{
						strSql = "select t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 " +
							" left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum" +
							" left join tbBargain t3 on t1.BargainNum=t3.BargainNum" +
							" left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM" +
							" Where t1.EDate is NOT NULL " +
							" and ARMYINNEROP=1 " +
							" and (t2.DWORKPHASENUM='200' or t2.DWORKPHASENUM='210' or t2.DWORKPHASENUM='220' or t2.DWORKPHASENUM='230' or t2.DWORKPHASENUM='240') " +
							" and strftime('%Y',t1.EDate)='" + iCurYear.ToString() + "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", iCurMonth) +"'" +
							" order by t3.BARGAINCODE,OPNAME,DWORKPHASENAME";
					}
				}

				// The rows are stored as table tbOp; later queries fill tbOp2 to tbOp5 in the same
				// data set, so each section reads only its own results.
				oDataAdapter.SelectCommand.CommandText = strSql;
				m_UserInfo.DataAdapterFill(oDataAdapter, oDataSet, "tbOp");

				//勘察设计完成情况表数据赋值
				for (int i = 0; i < oDataSet.Tables["tbOp"].Rows.Count; i++)
				{
					// Each record first gets a fresh row inserted at iRow, which pushes the
					// template rows below it down, and is then written into that row.
					DataRow oRow = oDataSet.Tables["tbOp"].Rows[i];
					iCount++;
			
					//勘察设计完成情况每一行数据写入Excel表中
					((oXL.ActiveSheet as Excel._Worksheet).Rows[iRow, System.Reflection.Missing.Value] as Excel.Range).Insert(System.Reflection.Missing.Value);
					// Columns written per record: 1 running number, 2 contract code, 3 contract
					// name, 4 phase name, 5 end date and 6 amount. The design section also fills
					// columns 7 to 9.
					oXL.Cells[iRow, 1] = iCount.ToString();
					oXL.Cells[iRow, 2] = oRow["BARGAINCODE"].ToString();
					// When the operation name differs from the contract name, it is appended in
					// full-width parentheses: contract A with operation B gives 'A（B）'. Equal
					// names are written once.
					if (oRow["BARGAINNAME"].ToString() != oRow["OPNAME"].ToString())
					{
						oXL.Cells[iRow, 3] = oRow["BARGAINNAME"].ToString() + "（" + oRow["OPNAME"].ToString() + "）";
					}
					else
					{
						oXL.Cells[iRow, 3] = oRow["BARGAINNAME"].ToString(); ;
					}
					oXL.Cells[iRow, 4] = oRow["DWORKPHASENAME"].ToString();
					// The end date is rewritten as yyyy-MM-dd. The query excludes null end dates,
					// so this parse fails only on text that DateTime cannot read.
					oXL.Cells[iRow, 5] = DateTime.Parse(oRow["EDATE"].ToString()).ToString("yyyy-MM-dd");
					// A null amount comes back from ToString as an empty string and is counted as
					// 0. Any other text must parse as a double, or the catch ends the export with
					// false.
					if (oRow["FinishBargainAmount"].ToString().Trim() == "")
						strData = "0";
					else
						strData = oRow["FinishBargainAmount"].ToString();
					oXL.Cells[iRow, 6] = strData;
					dbldFinishBargainAmount1 += double.Parse(strData);

					iRow++;
				}
				// The survey subtotal goes into the label row recorded before the loop, which
				// stays in place because all later inserts are made below it.
				oXL.Cells[iSumRow[0], 6] = dbldFinishBargainAmount1.ToString();
				dbldRealHoarding += dbldFinishBargainAmount1;

				//勘察设计完成情况合计部分数据写入Excel
				iCount = 0;
				// Counters restart so the next section numbers its records from 1 and sums only
				// its own amounts.
				dbldFinishBargainAmount1 = 0;
				//插入一行
				((oXL.ActiveSheet as Excel._Worksheet).Rows[iRow, System.Reflection.Missing.Value] as Excel.Range).Insert(System.Reflection.Missing.Value);

				oXL.Cells[iRow, 3] = "工程设计完成合同额合计";
				iSumRow[1] = iRow;
				iRow++;

				//查询符合条件的合同完成情况
				if (!isArmy)
				{
					// Design section: phase codes 100, 300, 810, 820 and any code starting with 31
					// or 35. This query also selects t2.DWORKPHASENUM, which the switch below
					// reads.
					strSql = "select t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 " +
						" inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum" +
						" inner join tbBargain t3 on t1.BargainNum=t3.BargainNum" +
						" left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM" +
						" Where t1.EDate is NOT NULL " +
						" and (ARMYINNEROP is NULL or ARMYINNEROP<>1) " +
						" and (t2.DWORKPHASENUM='100' or t2.DWORKPHASENUM='300' or t2.DWORKPHASENUM='810' or t2.DWORKPHASENUM='820' or substring(t2.DWORKPHASENUM,1,2)='31' or substring(t2.DWORKPHASENUM,1,2)='35') " +
						" and Year(t1.EDate)=" + iCurYear.ToString() + " and Month(t1.EDate)<=" + iCurMonth.ToString() +
						" order by t3.BARGAINCODE,OPNAME,DWORKPHASENAME";
					if (m_UserInfo.DataType == DatabaseType.SQLite)
					{
						// Apart from the date test and the joins, the SQLite form differs only in
						// spelling substring as substr.
						strSql = "select t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 " +
							" left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum" +
							" left join tbBargain t3 on t1.BargainNum=t3.BargainNum" +
							" left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM" +
							" Where t1.EDate is NOT NULL " +
							" and (ARMYINNEROP is NULL or ARMYINNEROP<>1) " +
							" and (t2.DWORKPHASENUM='100' or t2.DWORKPHASENUM='300' or t2.DWORKPHASENUM='810' or t2.DWORKPHASENUM='820' or substr(t2.DWORKPHASENUM,1,2)='31' or substr(t2.DWORKPHASENUM,1,2)='35') " +
							" and strftime('%Y',t1.EDate)='" + iCurYear.ToString() + "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", iCurMonth) +"'" +
							" order by t3.BARGAINCODE,OPNAME,DWORKPHASENAME";
					}

				}
				else
				{
					strSql = "select t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 " +
						" inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum" +
						" inner join tbBargain t3 on t1.BargainNum=t3.BargainNum" +
						" left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM" +
						" Where t1.EDate is NOT NULL " +
						" and ARMYINNEROP=1 " +
						" and (t2.DWORKPHASENUM='100' or t2.DWORKPHASENUM='300' or t2.DWORKPHASENUM='810' or t2.DWORKPHASENUM='820' or substring(t2.DWORKPHASENUM,1,2)='31' or substring(t2.DWORKPHASENUM,1,2)='35') " +
						" and Year(t1.EDate)=" + iCurYear.ToString() + " and Month(t1.EDate)<=" + iCurMonth.ToString() +
						" order by t3.BARGAINCODE,OPNAME,DWORKPHASENAME";
					if (m_UserInfo.DataType == DatabaseType.SQLite)
					{
						strSql = "select t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 " +
							" left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum" +
							" left join tbBargain t3 on t1.BargainNum=t3.BargainNum" +
							" left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM" +
							" Where t1.EDate is NOT NULL " +
							" and ARMYINNEROP=1 " +
							" and (t2.DWORKPHASENUM='100' or t2.DWORKPHASENUM='300' or t2.DWORKPHASENUM='810' or t2.DWORKPHASENUM='820' or substr(t2.DWORKPHASENUM,1,2)='31' or substr(t2.DWORKPHASENUM,1,2)='35') " +
							" and strftime('%Y',t1.EDate)='" + iCurYear.ToString() + "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", iCurMonth) +"'" +
							" order by t3.BARGAINCODE,OPNAME,DWORKPHASENAME";
					}
				}

				oDataAdapter.SelectCommand.CommandText = strSql;
				// Stored as tbOp2, so the survey rows in tbOp are not read again.
				m_UserInfo.DataAdapterFill(oDataAdapter, oDataSet, "tbOp2");

				for (int i = 0; i < oDataSet.Tables["tbOp2"].Rows.Count; i++)
				{
					DataRow oRow = oDataSet.Tables["tbOp2"].Rows[i];
					iCount++;
			
					//勘察设计完成情况每一行数据写入Excel表中
					((oXL.ActiveSheet as Excel._Worksheet).Rows[iRow, System.Reflection.Missing.Value] as Excel.Range).Insert(System.Reflection.Missing.Value);
					oXL.Cells[iRow, 1] = iCount.ToString();
					oXL.Cells[iRow, 2] = oRow["BARGAINCODE"].ToString();
					if (oRow["BARGAINNAME"].ToString() != oRow["OPNAME"].ToString())
					{
						oXL.Cells[iRow, 3] = oRow["BARGAINNAME"].ToString() + "（" + oRow["OPNAME"].ToString() + "）";
					}
					else
					{
						oXL.Cells[iRow, 3] = oRow["BARGAINNAME"].ToString();
					}
					oXL.Cells[iRow, 4] = oRow["DWORKPHASENAME"].ToString();
					oXL.Cells[iRow, 5] = DateTime.Parse(oRow["EDATE"].ToString()).ToString("yyyy-MM-dd");

					// The phase code decides which columns a record fills. A code that the query
					// matches but the switch does not list, such as a 31 or 35 prefix code outside
					// these cases, still gets a row but no amount, and it adds nothing to the
					// sums.
					switch (int.Parse(oRow["DWORKPHASENUM"].ToString()))
					{
					case 100:
					case 300:
					case 311:
					case 314:
					case 319:
						if (oRow["FinishBargainAmount"].ToString().Trim() == "")
							strData = "0";
						else
							strData = oRow["FinishBargainAmount"].ToString();
						oXL.Cells[iRow, 6] = strData;
						dbldFinishBargainAmount2 += double.Parse(strData);
						break;
					// Codes 312 and 313 also fill completed investment in column 8 and building
					// area in column 9, each with its own running sum and the same blank-as-zero
					// rule.
					case 312:
					case 313:
						if (oRow["FinishBargainAmount"].ToString().Trim() == "")
							strData = "0";
						else
							strData = oRow["FinishBargainAmount"].ToString();
						oXL.Cells[iRow, 6] = strData;
						dbldFinishBargainAmount2 += double.Parse(strData);

						if (oRow["FINISHINVEST"].ToString().Trim() == "")
							strData = "0";
						else
							strData = oRow["FINISHINVEST"].ToString();
						oXL.Cells[iRow, 8] = strData;
						dblFINISHINVEST += double.Parse(strData);

						if (oRow["BUILDAREA"].ToString().Trim() == "")
							strData = "0";
						else
							strData = oRow["BUILDAREA"].ToString();
						oXL.Cells[iRow, 9] = strData;
						dblBUILDAREA += double.Parse(strData);
						break;
					// For codes 351 to 359, 810 and 820 this section counts only the special
					// design charge, writing it to both column 6 and column 7. The contracting
					// section lists the same records again with the charge subtracted, so the two
					// sections split one amount: with amount 100 and charge 30, design adds 30 and
					// contracting adds 70.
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
						if (oRow["SpecDesignCharge"].ToString().Trim() == "")
							strData = "0";
						else
							strData = oRow["SpecDesignCharge"].ToString();
						oXL.Cells[iRow, 6] = strData;
						dbldFinishBargainAmount2 += double.Parse(strData);

						oXL.Cells[iRow, 7] = strData;
						dbldSpecDesignCharge += double.Parse(strData);
						break;
					// Any other code leaves columns 6 to 9 empty for that row.
					default:
						break;
					}

					iRow++;
				}
				// The design subtotal row is the only one that gets figures in columns 7 to 9, and
				// the same sums feed the grand totals directly.
				oXL.Cells[iSumRow[1], 6] = dbldFinishBargainAmount2.ToString();
				oXL.Cells[iSumRow[1], 7] = dbldSpecDesignCharge.ToString();
				oXL.Cells[iSumRow[1], 8] = dblFINISHINVEST.ToString();
				oXL.Cells[iSumRow[1], 9] = dblBUILDAREA.ToString();
				dbldRealHoarding += dbldFinishBargainAmount2;
				dblTotalSpecDesignCharge += dbldSpecDesignCharge;
				dblTotalFINISHINVEST += dblFINISHINVEST;
				dblTotalBUILDAREA += dblBUILDAREA;

				//工程技术管理服务完成合同额合计部分数据写入Excel
				iCount = 0;
				dbldFinishBargainAmount2 = 0;
				//插入一行
				((oXL.ActiveSheet as Excel._Worksheet).Rows[iRow, System.Reflection.Missing.Value] as Excel.Range).Insert(System.Reflection.Missing.Value);

				oXL.Cells[iRow, 3] = "工程技术管理服务完成合同额合计";
				iSumRow[2] = iRow;
				iRow++;

				//查询符合条件的合同完成情况
				if (!isArmy)
				{
					// Technical management service section: phase codes 710, 500, 900 and any code
					// starting with 4. Amounts are taken as they are, with no per-code switch.
					strSql = "select t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 " +
						" inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum" +
						" inner join tbBargain t3 on t1.BargainNum=t3.BargainNum" +
						" left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM" +
						" Where t1.EDate is NOT NULL " +
						" and (ARMYINNEROP is NULL or ARMYINNEROP<>1) " +
						" and (t2.DWORKPHASENUM='710' or t2.DWORKPHASENUM='500' or t2.DWORKPHASENUM='900' or substring(t2.DWORKPHASENUM,1,1)='4') " +
						" and Year(t1.EDate)=" + iCurYear.ToString() + " and Month(t1.EDate)<=" + iCurMonth.ToString() +
						" order by t3.BARGAINCODE,OPNAME,DWORKPHASENAME";
					if (m_UserInfo.DataType == DatabaseType.SQLite)
					{
						strSql = "select t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 " +
							" left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum" +
							" left join tbBargain t3 on t1.BargainNum=t3.BargainNum" +
							" left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM" +
							" Where t1.EDate is NOT NULL " +
							" and (ARMYINNEROP is NULL or ARMYINNEROP<>1) " +
							" and (t2.DWORKPHASENUM='710' or t2.DWORKPHASENUM='500' or t2.DWORKPHASENUM='900' or substr(t2.DWORKPHASENUM,1,1)='4') " +
							" and strftime('%Y',t1.EDate)='" + iCurYear.ToString() + "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", iCurMonth) +"'" +
							" order by t3.BARGAINCODE,OPNAME,DWORKPHASENAME";
					}

				}
				else
				{
					strSql = "select t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 " +
						" inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum" +
						" inner join tbBargain t3 on t1.BargainNum=t3.BargainNum" +
						" left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM" +
						" Where t1.EDate is NOT NULL " +
						" and ARMYINNEROP=1 " +
						" and (t2.DWORKPHASENUM='710' or t2.DWORKPHASENUM='500' or t2.DWORKPHASENUM='900' or substring(t2.DWORKPHASENUM,1,1)='4') " +
						" and Year(t1.EDate)=" + iCurYear.ToString() + " and Month(t1.EDate)<=" + iCurMonth.ToString() +
						" order by t3.BARGAINCODE,OPNAME,DWORKPHASENAME";
					if (m_UserInfo.DataType == DatabaseType.SQLite)
					{
						strSql = "select t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 " +
							" left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum" +
							" left join tbBargain t3 on t1.BargainNum=t3.BargainNum" +
							" left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM" +
							" Where t1.EDate is NOT NULL " +
							" and ARMYINNEROP=1 " +
							" and (t2.DWORKPHASENUM='710' or t2.DWORKPHASENUM='500' or t2.DWORKPHASENUM='900' or substr(t2.DWORKPHASENUM,1,1)='4') " +
							" and strftime('%Y',t1.EDate)='" + iCurYear.ToString() + "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", iCurMonth) +"'" +
							" order by t3.BARGAINCODE,OPNAME,DWORKPHASENAME";
					}
				}

				oDataAdapter.SelectCommand.CommandText = strSql;
				m_UserInfo.DataAdapterFill(oDataAdapter, oDataSet, "tbOp3");

				//勘察设计完成情况表数据赋值
				for (int i = 0; i < oDataSet.Tables["tbOp3"].Rows.Count; i++)
				{
					DataRow oRow = oDataSet.Tables["tbOp3"].Rows[i];
					iCount++;
			
					//勘察设计完成情况每一行数据写入Excel表中
					((oXL.ActiveSheet as Excel._Worksheet).Rows[iRow, System.Reflection.Missing.Value] as Excel.Range).Insert(System.Reflection.Missing.Value);
					oXL.Cells[iRow, 1] = iCount.ToString();
					oXL.Cells[iRow, 2] = oRow["BARGAINCODE"].ToString();
					if (oRow["BARGAINNAME"].ToString() != oRow["OPNAME"].ToString())
					{
						oXL.Cells[iRow, 3] = oRow["BARGAINNAME"].ToString() + "（" + oRow["OPNAME"].ToString() + "）";
					}
					else
					{
						oXL.Cells[iRow, 3] = oRow["BARGAINNAME"].ToString();
					}
					oXL.Cells[iRow, 4] = oRow["DWORKPHASENAME"].ToString();
					oXL.Cells[iRow, 5] = DateTime.Parse(oRow["EDATE"].ToString()).ToString("yyyy-MM-dd");
					if (oRow["FinishBargainAmount"].ToString().Trim() == "")
						strData = "0";
					else
						strData = oRow["FinishBargainAmount"].ToString();
					oXL.Cells[iRow, 6] = strData;
					dbldFinishBargainAmount2 += double.Parse(strData);

					iRow++;
				}
				// The service subtotal is written to its label row and then added to the grand
				// total.
				oXL.Cells[iSumRow[2], 6] = dbldFinishBargainAmount2.ToString();
				dbldRealHoarding += dbldFinishBargainAmount2;


				//工程承包完成合同额合计部分数据写入Excel
				iCount = 0;
				dbldFinishBargainAmount2 = 0;
				//插入一行
				((oXL.ActiveSheet as Excel._Worksheet).Rows[iRow, System.Reflection.Missing.Value] as Excel.Range).Insert(System.Reflection.Missing.Value);

				oXL.Cells[iRow, 3] = "工程承包完成合同额合计";
				iSumRow[3] = iRow;
				iRow++;

				//查询符合条件的合同完成情况
				if (!isArmy)
				{
					// Contracting section: any code starting with 8, plus 250, 700, 720 and codes
					// starting with 35. DWORKPHASENUM is selected again for the switch below.
					strSql = "select t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 " +
						" inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum" +
						" inner join tbBargain t3 on t1.BargainNum=t3.BargainNum" +
						" left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM" +
						" Where t1.EDate is NOT NULL " +
						" and (ARMYINNEROP is NULL or ARMYINNEROP<>1) " +
						" and (substring(t2.DWORKPHASENUM,1,1)='8' or t2.DWORKPHASENUM='250' or t2.DWORKPHASENUM='700' or t2.DWORKPHASENUM='720' or substring(t2.DWORKPHASENUM,1,2)='35') " +
						" and Year(t1.EDate)=" + iCurYear.ToString() + " and Month(t1.EDate)<=" + iCurMonth.ToString() +
						" order by t3.BARGAINCODE,OPNAME,DWORKPHASENAME";
					if (m_UserInfo.DataType == DatabaseType.SQLite)
					{
						strSql = "select t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 " +
							" left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum" +
							" left join tbBargain t3 on t1.BargainNum=t3.BargainNum" +
							" left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM" +
							" Where t1.EDate is NOT NULL " +
							" and (ARMYINNEROP is NULL or ARMYINNEROP<>1) " +
							" and (substr(t2.DWORKPHASENUM,1,1)='8' or t2.DWORKPHASENUM='250' or t2.DWORKPHASENUM='700' or t2.DWORKPHASENUM='720' or substr(t2.DWORKPHASENUM,1,2)='35') " +
							" and strftime('%Y',t1.EDate)='" + iCurYear.ToString() + "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", iCurMonth) +"'" +
							" order by t3.BARGAINCODE,OPNAME,DWORKPHASENAME";
					}

				}
				else
				{
					strSql = "select t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 " +
						" inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum" +
						" inner join tbBargain t3 on t1.BargainNum=t3.BargainNum" +
						" left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM" +
						" Where t1.EDate is NOT NULL " +
						" and ARMYINNEROP=1 " +
						" and (substring(t2.DWORKPHASENUM,1,1)='8' or t2.DWORKPHASENUM='250' or t2.DWORKPHASENUM='700' or t2.DWORKPHASENUM='720' or substring(t2.DWORKPHASENUM,1,2)='35') " +
						" and Year(t1.EDate)=" + iCurYear.ToString() + " and Month(t1.EDate)<=" + iCurMonth.ToString() +
						" order by t3.BARGAINCODE,OPNAME,DWORKPHASENAME";
					if (m_UserInfo.DataType == DatabaseType.SQLite)
					{
						strSql = "select t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,t2.DWORKPHASENUM,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 " +
							" left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum" +
							" left join tbBargain t3 on t1.BargainNum=t3.BargainNum" +
							" left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM" +
							" Where t1.EDate is NOT NULL " +
							" and ARMYINNEROP=1 " +
							" and (substr(t2.DWORKPHASENUM,1,1)='8' or t2.DWORKPHASENUM='250' or t2.DWORKPHASENUM='700' or t2.DWORKPHASENUM='720' or substr(t2.DWORKPHASENUM,1,2)='35') " +
							" and strftime('%Y',t1.EDate)='" + iCurYear.ToString() + "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", iCurMonth) +"'" +
							" order by t3.BARGAINCODE,OPNAME,DWORKPHASENAME";
					}
				}
				oDataAdapter.SelectCommand.CommandText = strSql;
				m_UserInfo.DataAdapterFill(oDataAdapter, oDataSet, "tbOp4");

				for (int i = 0; i < oDataSet.Tables["tbOp4"].Rows.Count; i++)
				{
					DataRow oRow = oDataSet.Tables["tbOp4"].Rows[i];
					iCount++;
			
					//勘察设计完成情况每一行数据写入Excel表中
					((oXL.ActiveSheet as Excel._Worksheet).Rows[iRow, System.Reflection.Missing.Value] as Excel.Range).Insert(System.Reflection.Missing.Value);
					oXL.Cells[iRow, 1] = iCount.ToString();
					oXL.Cells[iRow, 2] = oRow["BARGAINCODE"].ToString();
					if (oRow["BARGAINNAME"].ToString() != oRow["OPNAME"].ToString())
					{
						oXL.Cells[iRow, 3] = oRow["BARGAINNAME"].ToString() + "（" + oRow["OPNAME"].ToString() + "）";
					}
					else
					{
						oXL.Cells[iRow, 3] = oRow["BARGAINNAME"].ToString();
					}
					oXL.Cells[iRow, 4] = oRow["DWORKPHASENAME"].ToString();
					oXL.Cells[iRow, 5] = DateTime.Parse(oRow["EDATE"].ToString()).ToString("yyyy-MM-dd");

					switch (int.Parse(oRow["DWORKPHASENUM"].ToString()))
					{
					// Codes 250, 700, 720, 800 and 830 add their full completed amount.
					case 250:
					case 700:
					case 720:
					case 800:
					case 830:
						if (oRow["FinishBargainAmount"].ToString().Trim() == "")
							strData = "0";
						else
							strData = oRow["FinishBargainAmount"].ToString();
						oXL.Cells[iRow, 6] = strData;
						dbldFinishBargainAmount2 += double.Parse(strData);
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
						if (oRow["FinishBargainAmount"].ToString().Trim() == "")
							strData = "0";
						else
							strData = oRow["FinishBargainAmount"].ToString();
						if (oRow["SpecDesignCharge"].ToString().Trim() == "")
							strDeta = "0";
						else
							strDeta = oRow["SpecDesignCharge"].ToString();
						// Column 6 gets the amount minus the special design charge, with blanks
						// counting as 0, so 100 and 30 give 70. A charge larger than the amount
						// yields a negative figure, which is summed as it is.
						strData = (double.Parse(strData) - double.Parse(strDeta)).ToString();
						oXL.Cells[iRow, 6] = strData;
						dbldFinishBargainAmount2 += double.Parse(strData);
						break;
					// Other codes that the query matches, such as 8-prefixed codes not listed
					// above, get a row without an amount.
					default:
						break;
					}

					iRow++;
				}
				oXL.Cells[iSumRow[3], 6] = dbldFinishBargainAmount2.ToString();
				dbldRealHoarding += dbldFinishBargainAmount2;


				//境外工程完成合同额合计部分数据写入Excel
				iCount = 0;
				dbldFinishBargainAmount2 = 0;
				//插入一行
				((oXL.ActiveSheet as Excel._Worksheet).Rows[iRow, System.Reflection.Missing.Value] as Excel.Range).Insert(System.Reflection.Missing.Value);

				oXL.Cells[iRow, 3] = "境外工程完成合同额合计";
				iSumRow[4] = iRow;
				iRow++;

				//查询符合条件的合同完成情况
				if (!isArmy)
				{
					// Overseas section: any phase code starting with 6. Unlike the other sections,
					// it also orders by contract name after contract code.
					strSql = "select t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 " +
						" inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum" +
						" inner join tbBargain t3 on t1.BargainNum=t3.BargainNum" +
						" left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM" +
						" Where t1.EDate is NOT NULL " +
						" and (ARMYINNEROP is NULL or ARMYINNEROP<>1) " +
						" and (substring(t2.DWORKPHASENUM,1,1)='6') " +
						" and Year(t1.EDate)=" + iCurYear.ToString() + " and Month(t1.EDate)<=" + iCurMonth.ToString() +
						" order by t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME";
					if (m_UserInfo.DataType == DatabaseType.SQLite)
					{
						strSql = "select t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 " +
							" left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum" +
							" left join tbBargain t3 on t1.BargainNum=t3.BargainNum" +
							" left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM" +
							" Where t1.EDate is NOT NULL " +
							" and (ARMYINNEROP is NULL or ARMYINNEROP<>1) " +
							" and (substr(t2.DWORKPHASENUM,1,1)='6') " +
							" and strftime('%Y',t1.EDate)='" + iCurYear.ToString() + "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", iCurMonth) +"'" +
							" order by t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME";
					}

				}
				else
				{
					strSql = "select t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 " +
						" inner join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum" +
						" inner join tbBargain t3 on t1.BargainNum=t3.BargainNum" +
						" left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM" +
						" Where t1.EDate is NOT NULL " +
						" and ARMYINNEROP=1 " +
						" and (substring(t2.DWORKPHASENUM,1,1)='6') " +
						" and Year(t1.EDate)=" + iCurYear.ToString() + " and Month(t1.EDate)<=" + iCurMonth.ToString() +
						" order by t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME";
					if (m_UserInfo.DataType == DatabaseType.SQLite)
					{
						strSql = "select t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME,t1.EDATE,FinishBargainAmount,SpecDesignCharge,FinishInvest,BUILDAREA from tbOp t1 " +
							" left join tbOpInfoDetail t2 on t1.OpNum=t2.OpNum" +
							" left join tbBargain t3 on t1.BargainNum=t3.BargainNum" +
							" left join TBDESIGNWORKPHASEDIC t4 on t2.DWORKPHASENUM=t4.DWORKPHASENUM" +
							" Where t1.EDate is NOT NULL " +
							" and ARMYINNEROP=1 " +
							" and (substr(t2.DWORKPHASENUM,1,1)='6') " +
							" and strftime('%Y',t1.EDate)='" + iCurYear.ToString() + "' and strftime('%m',t1.EDate)<='" + string.Format("{0:D2}", iCurMonth) +"'" +
							" order by t3.BARGAINCODE,t3.BARGAINNAME,OPNAME,DWORKPHASENAME";
					}
				}

				oDataAdapter.SelectCommand.CommandText = strSql;
				m_UserInfo.DataAdapterFill(oDataAdapter, oDataSet, "tbOp5");

				//勘察设计完成情况表数据赋值
				for (int i = 0; i < oDataSet.Tables["tbOp5"].Rows.Count; i++)
				{
					DataRow oRow = oDataSet.Tables["tbOp5"].Rows[i];
					iCount++;
			
					//勘察设计完成情况每一行数据写入Excel表中
					((oXL.ActiveSheet as Excel._Worksheet).Rows[iRow, System.Reflection.Missing.Value] as Excel.Range).Insert(System.Reflection.Missing.Value);
					oXL.Cells[iRow, 1] = iCount.ToString();
					oXL.Cells[iRow, 2] = oRow["BARGAINCODE"].ToString();
					if (oRow["BARGAINNAME"].ToString() != oRow["OPNAME"].ToString())
					{
						oXL.Cells[iRow, 3] = oRow["BARGAINNAME"].ToString() + "（" + oRow["OPNAME"].ToString() + "）";
					}
					else
					{
						oXL.Cells[iRow, 3] = oRow["BARGAINNAME"].ToString();
					}
					oXL.Cells[iRow, 4] = oRow["DWORKPHASENAME"].ToString();
					oXL.Cells[iRow, 5] = DateTime.Parse(oRow["EDATE"].ToString()).ToString("yyyy-MM-dd");
					if (oRow["FinishBargainAmount"].ToString().Trim() == "")
						strData = "0";
					else
						strData = oRow["FinishBargainAmount"].ToString();
					oXL.Cells[iRow, 6] = strData;
					dbldFinishBargainAmount2 += double.Parse(strData);

					iRow++;
				}
				// The overseas subtotal completes the five additions to the grand total.
				oXL.Cells[iSumRow[4], 6] = dbldFinishBargainAmount2.ToString();
				dbldRealHoarding += dbldFinishBargainAmount2;

				// The grand totals go into row 5: column 6 sums all five subtotals, and columns 7
				// to 9 carry the design section's sums.
				oXL.Cells[5, 6] = dbldRealHoarding.ToString();
				oXL.Cells[5, 7] = dblTotalSpecDesignCharge.ToString();
				oXL.Cells[5, 8] = dblTotalFINISHINVEST.ToString();
				oXL.Cells[5, 9] = dblTotalBUILDAREA.ToString();

				// Bolds the label cells of the five subtotal rows; the bound of 4 matches the five
				// slots of iSumRow.
				for (int i = 0; i <= 4; i++)
				{
					((Excel.Range)oXL.Cells[iSumRow[i], 3]).Font.Bold = true;
				}

				//SaveAs Excel file
				theWorkbook.SaveAs(FileName, System.Reflection.Missing.Value, null, null, false, false, Excel.XlSaveAsAccessMode.xlNoChange, null, null, null, null);

				// Reaching this line means the file was saved; the finally block still runs before
				// true is returned.
				return true;
			}
			catch (Exception ex)
			{
				// Any exception from Excel, the database, or number and date parsing ends up here,
				// and its message is passed back to the caller.
				strErrMsg = ex.Message;
				// Marks the workbook saved so that Quit in the finally block does not stop on a
				// save prompt for the half-filled sheet. The null checks cover a failure before
				// Excel or the workbook existed.
				if (oXL != null && oXL.ActiveWorkbook != null)
				{
					oXL.ActiveWorkbook.Saved = true;
				}
				return false;
			}
			finally
			{
				// Cleanup runs on every path, including the early return after a failed connection
				// and the normal return.
				if (oCommand != null)
				{
					oCommand.Dispose();
					oCommand = null;
				}
				// The data set and the adapter are only dropped as references here; the command is
				// the only one of the three that is disposed.
				oDataSet = null;
				oDataAdapter = null;
				if (oXL != null)
				{
					// Quit closes Excel, and releasing the COM wrapper drops this method's
					// reference to the application object.
					oXL.Quit();
					if (Marshal.IsComObject(oXL)) Marshal.ReleaseComObject(oXL);
					oXL = null;
				}
				// Collecting and waiting for finalizers lets the runtime release COM wrappers
				// still held by the workbook, sheet and range objects, which this method never
				// releases one by one.
				GC.Collect();
				GC.WaitForPendingFinalizers();
				// The Excel process started here is ended if it still runs afterwards.
				KillProcess("EXCEL", iExcelPid);
			}
		}
		#endregion
	}
}
