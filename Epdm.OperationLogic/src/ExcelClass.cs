/*
 * Exports contracts with their execution items, work phases and fee records as an HTML table saved
 * under an .xls name, so Excel opens it as a spreadsheet. Excel loads the contract list. For each
 * contract it writes the contract cells and calls GetPro once per item; GetPro calls GetWork once
 * per detail row, and GetMon writes whatever fee records are left. Fee records have no loop of
 * their own: dtMon, MonCount and CurrentMoney are instance state shared by these methods, and each
 * row GetWork writes takes the next fee record and advances CurrentMoney. Excel reloads dtMon and
 * resets CurrentMoney per contract before any item is written, reports progress after each
 * contract, and finally saves and opens the file.
 */
using System;
using System.Text;
using System.Data;
using System.IO;

namespace Epdm.OperationLogic
{
    public class ExcelClass
    {
        /// <summary>
        /// Source of every query in the export; one instance serves all contracts.
        /// </summary>
        ComClass comInfor=new ComClass();
        /// <summary>
        /// Fee records of the contract being written; reloaded per contract in Excel and read by
        /// GetWork and GetMon through CurrentMoney.
        /// </summary>
        DataTable dtMon;
        /// <summary>
        /// 代表到第几条收费信息
        /// </summary>
        int CurrentMoney = 0;
        /// <summary>
        /// 收费条数
        /// </summary>
        int MonCount;

        /// <summary>
        /// Receives the zero-based index of the contract just written and the contract total, so
        /// the last call for 5 contracts is (4, 5).
        /// </summary>
        public delegate void ChangerBar(int current, int total);
        private ChangerBar lr;
        /// <summary>
        /// Handlers are kept in lr so Excel can invoke them directly; with no subscriber lr stays
        /// null and no progress is reported.
        /// </summary>
        public event ChangerBar Progress
        {
            add { lr += value; }
            remove { lr -= value; }
        }

        /// <summary>
        /// Writes one header block, then per contract a first row holding the contract cells
        /// followed by item, work and fee cells, plus further rows from GetPro, GetWork and GetMon;
        /// the file is fileName plus ".xls" inside filePath.
        /// </summary>
        public void Excel(string filePath,string fileName)//导出
        {
            string err = "";
            // A null result here, or from any per-contract query below, ends the export at once
            // and no file is written, even for contracts already built.
            DataSet ds = comInfor.GetExcel(out err);
            if (ds == null)
                return;
            System.Text.StringBuilder strHtml = new System.Text.StringBuilder();
            strHtml.Append("<html>");
            strHtml.Append("<head>");
            // The charset declared here must match the GB2312 encoding SaveFile writes with, or
            // Excel would misread the Chinese text.
            strHtml.Append("<META http-equiv=\"Content-Type\" content=\"text/html; charset=gb2312\">");
            strHtml.Append("<style type='text/css'><!--");
            // The "@" number format makes Excel keep cell contents as text, so codes and dates are
            // not turned into numbers.
            strHtml.Append("td { border:1;  font-size: 9pt;color:#000000;align:left;align='left' style=\"mso-number-format:'\\@'\"}");
            strHtml.Append("--></style>");
            strHtml.Append("</Head><body TopMargin=0>");
            strHtml.Append("<table  width='100%' border='1' cellspacing='0' cellpadding='0' align='center'>");
            strHtml.Append("<tr height=30>");
            strHtml.Append(string.Format("   <td align='center'><FONT style='FONT-SIZE: 18pt; FONT-FAMILY: 宋体'><strong>{0}</strong></font><FONT style='FONT-SIZE: 13pt; FONT-FAMILY: 宋体'><strong>{1}</strong></font></td>", "设计项目收费情况台账", "单位：平米、万元"));
            strHtml.Append("</tr>");
            strHtml.Append("<tr><td align='left' style=\"mso-number-format:'\\@'\" colspan='8'>合同情况</td><td align='left' style=\"mso-number-format:'\\@'\" colspan='6'>项目完成情况</td>");
            strHtml.AppendLine("<tr><td align='left' style=\"mso-number-format:'\\@'\" >登记日期</td><td align='left' style=\"mso-number-format:'\\@'\" >合同编号</td><td>合同名称</td><td>项目名称</td><td>建筑面积</td><td>投资额</td><td>合同额</td><td>项目负责人</td>");
            strHtml.AppendLine("<td>阶段名称</td><td align='left' style=\"mso-number-format:'\\@'\" >开始日期</td align='left' style=\"mso-number-format:'\\@'\"><td align='left' style=\"mso-number-format:'\\@'\" >结束日期</td><td>建筑面积</td><td>投资额</td><td>完成合同金额</td>");
            strHtml.AppendLine("<td>收费日期</td><td>收费金额</td><td>累计收费</td><td>欠费金额</td>");
            strHtml.AppendLine("</tr>");
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {//合同
                DataRow dr = ds.Tables[0].Rows[i];
                int OpCount = 0;
                // The item count only feeds the rowspan of the contract cells; the item rows
                // themselves come from GetOpCode below.
                DataSet dsop = comInfor.GetAllOp(" and BARGAINNUM=" + dr["BargainNum"].ToString(), out err);
                if (dsop != null)
                {
                    OpCount = dsop.Tables[0].Rows.Count;
                }
                else
                {
                    return;
                }

                // Must be reset before any GetWork call of this contract, since GetWork pairs each
                // row with fee record CurrentMoney.
                CurrentMoney = 0;//初始为0

                dtMon = comInfor.ReadBargainMoneyInfoDetailData(dr["BargainNum"].ToString(), out err);
                if (dtMon != null)
                {
                    MonCount = dtMon.Rows.Count;
                }
                else{
                    return; 
                }
                // The contract cells span the larger of the two counts: 2 items and 3 fee records
                // give rowspan 3.
                int count = OpCount > MonCount ? OpCount : MonCount;
                strHtml.AppendLine("<tr>");
                strHtml.AppendLine(string.Format("<td  rowspan='{0}' >{1}</td>", count, dr["RegDate"].ToString()));
                strHtml.AppendLine(string.Format("<td  rowspan='{0}' >{1}</td>", count, dr["BargainCode"].ToString()));//合同编号
                strHtml.AppendLine(string.Format("<td  rowspan='{0}' >{1}</td>", count, dr["BargainName"].ToString()));//合同名称
                DataTable drop = comInfor.GetOpCode("and tbOp.BARGAINNUM=" + dr["BargainNum"].ToString(), out err); 
                if (!TestResult(drop, err))
                    return;
                // The first item goes into the row opened above, so it is passed isFirst true and
                // opens no new tr; later items open their own.
                if (drop.Rows.Count != 0)
                {
                    GetPro(true, drop.Rows[0], strHtml);
                    for (int j = 1; j < drop.Rows.Count; j++)
                    {//项目执行循环
                        GetPro(false, drop.Rows[j], strHtml);
                    }
                }
                else
                {//没有项目只有收费信息
                    // With no items the row still gets blank item and work cells, and GetWork puts
                    // the first fee record, if any, into it.
                    GetPro(true, null, strHtml);
                }
                // Fee records that found no work row are written as extra rows with blank item and
                // work cells.
                if (CurrentMoney < MonCount)//还有收费信息
                {
                    GetMon(strHtml);
                }
               
                // Reports progress after each contract to any subscribers.
                if (lr != null)
                    lr(i, ds.Tables[0].Rows.Count);
            }
            strHtml.AppendLine("</table>");
            strHtml.AppendLine("</body>");
            strHtml.AppendLine("</html>");
            SaveFile(filePath, fileName+".xls", strHtml.ToString());
        }
        /// <summary>
        /// 检测执行结果
        /// </summary>
        /// <param name="o">查询的结果</param>
        /// <param name="mes">错误信息</param>
        /// <returns></returns>
        private bool TestResult(object o, string mes)
        {
            // A non-null result, even an empty table, counts as success.
            if (o == null)
            {
                return false;
            }
            return true;
        }

        #region 将生成的字符串存入EXCEL
        /// <summary>
        /// 存入EXCEL
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="fileName"></param>
        /// <param name="templet"></param>
        private static  void SaveFile(string filePath, string fileName, string templet)
        {
            // CreateDirectory also makes any missing parent folders.
            if (!Directory.Exists(filePath))
                Directory.CreateDirectory(filePath);
            try
            {
           
            // The false argument overwrites an existing file of the same name rather than
            // appending to it.
            using (StreamWriter sw = new StreamWriter(Path.Combine(filePath, fileName), false, Encoding.GetEncoding("GB2312")))
            {
                sw.Write(templet);
                sw.Close();
            }

            // Opens the saved file with the program associated with .xls. Failures in writing or
            // opening are passed on to the caller.
            System.Diagnostics.Process.Start(Path.Combine(filePath, fileName));
            }
            catch (Exception ce)
            {
                throw;
            }
        }
        #endregion

        #region 收费
        /// <summary>
        /// 输出剩余的收费信息
        /// </summary>
        /// <param name="strHtml"></param>
        private void GetMon(StringBuilder strHtml)
        {
            // Writes one row per remaining fee record, from CurrentMoney up to MonCount - 1,
            // leaving CurrentMoney equal to MonCount.
            while (CurrentMoney < MonCount)
            {
                strHtml.AppendLine("<tr>");
                AddOp(null, 0, strHtml);
                AddWork(null, strHtml);
                AddMoney(dtMon.Rows[CurrentMoney], strHtml);
                strHtml.AppendLine("</tr>");
                CurrentMoney++;
            }
        }
        /// <summary>
        /// 添加收费信息
        /// </summary>
        /// <param name="dr">收款详细信息</param>
        private void AddMoney(DataRow dr, StringBuilder strHtml)
        {
            // Writes four cells either way, blank for null, so the fee columns keep their width
            // whether or not a record exists.
            if (dr == null)
            {
                strHtml.AppendLine(string.Format("<td>{0}</td>", "&nbsp;"));
                strHtml.AppendLine(string.Format("<td>{0}</td>", "&nbsp;"));
                strHtml.AppendLine(string.Format("<td>{0}</td>", "&nbsp;"));
                strHtml.AppendLine(string.Format("<td>{0}</td>", "&nbsp;"));
            }
            else
            {
                strHtml.AppendLine(string.Format("<td>{0}</td>", dr["GetTime"].ToString()));
                strHtml.AppendLine(string.Format("<td>{0}</td>", dr["GetMoney"].ToString()));
                strHtml.AppendLine(string.Format("<td>{0}</td>", dr["BargainNum"].ToString()));
                strHtml.AppendLine(string.Format("<td>{0}</td>", dr["BargainNum"].ToString()));
            }
        }
        #endregion

        #region 项目信息
        /// <summary>
        /// 添加项目信息
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="sb"></param>
        private void AddWork(DataRow dr,  StringBuilder sb)
        {
            // Six cells either way, blank for null, so the fee cells written after them stay in
            // the same columns.
            if (dr == null)
            {
                sb.AppendLine(string.Format("<td>{0}</td>", "&nbsp;"));
                sb.AppendLine(string.Format("<td>{0}</td>", "&nbsp;"));
                sb.AppendLine(string.Format("<td>{0}</td>", "&nbsp;"));
                sb.AppendLine(string.Format("<td>{0}</td>", "&nbsp;"));
                sb.AppendLine(string.Format("<td>{0}</td>", "&nbsp;"));
                sb.AppendLine(string.Format("<td>{0}</td>", "&nbsp;"));
            }
            else
            {
                sb.AppendLine(string.Format("<td>{0}</td>", dr["DWorkPhaseName"].ToString()));
                sb.AppendLine(string.Format("<td>{0}</td>", dr["DWorkPhaseName"].ToString()));
                sb.AppendLine(string.Format("<td>{0}</td>", dr["DWorkPhaseName"].ToString()));
                sb.AppendLine(string.Format("<td>{0}</td>", dr["DWorkPhaseName"].ToString()));
                sb.AppendLine(string.Format("<td>{0}</td>", dr["FinishInvest"].ToString()));
                sb.AppendLine(string.Format("<td>{0}</td>", dr["FinishBargainAmount"].ToString()));
            }
        }

        /// <summary>
        /// 添加项目执行信息
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="OpCount"></param>
        private void AddOp(DataRow dr,int OpCount, StringBuilder strHtml)
        {
            // Five cells either way; with a row the cells span OpCount rows, so the item's
            // following detail rows leave these columns out.
            if (dr == null)
            {
                strHtml.AppendLine(string.Format("<td>{0}</td>", "&nbsp;"));
                strHtml.AppendLine(string.Format("<td>{0}</td>", "&nbsp;"));
                strHtml.AppendLine(string.Format("<td>{0}</td>", "&nbsp;"));
                strHtml.AppendLine(string.Format("<td>{0}</td>", "&nbsp;"));
                strHtml.AppendLine(string.Format("<td>{0}</td>", "&nbsp;"));
            }
            else
            {
                strHtml.AppendLine(string.Format("<td rowspan='{0}' >{1}</td>", OpCount, dr["OpName"].ToString()));
                strHtml.AppendLine(string.Format("<td rowspan='{0}' >{1}</td>", OpCount, dr["OpName"].ToString()));
                strHtml.AppendLine(string.Format("<td rowspan='{0}' >{1}</td>", OpCount, dr["OpName"].ToString()));
                strHtml.AppendLine(string.Format("<td rowspan='{0}' >{1}</td>", OpCount, dr["OpName"].ToString()));
                strHtml.AppendLine(string.Format("<td rowspan='{0}' >{1}</td>", OpCount, dr["OpName"].ToString()));
            }
        }

        /// <summary>
        /// 项目执行信息
        /// </summary>
        /// <param name="dr"></param>
        private void GetPro(bool isFirst, DataRow dr, StringBuilder strHtml)
        {
            StringBuilder sb = new StringBuilder();
            string err = "";
            // A non-first item starts its own tr; the first shares the row opened in Excel.
            if (!isFirst)
            {
                strHtml.AppendLine("<tr>");
            }
            if (dr == null)
            {
                AddOp(null, 0, strHtml);
                GetWork(isFirst, null, strHtml);
            }
            else
            {
                // Loads the item's detail rows; single quotes in OpCode and OpName are doubled so
                // a value containing one stays inside its SQL literal.
                DataTable dt = comInfor.GetDetails(string.Format(" and tbOp.BARGAINNUM={0} and tbOp.OpCode='{1}' and tbOp.OpName='{2}'", dr["BargainNum"].ToString(), dr["OpCode"].ToString().Replace("'", "''"), dr["OpName"].ToString().Replace("'", "''")), out err);//执行项目
                // The item cells span one row per detail row, matching the GetWork calls below.
                AddOp(dr, dt.Rows.Count, strHtml);
                // An item without details still gets one row with blank work cells and the next
                // fee record.
                if (dt.Rows.Count == 0)
                {
                    GetWork(true, null,strHtml);  
                }
                else
                {
                    strHtml.AppendLine(sb.ToString());
                    GetWork(true, dt.Rows[0],strHtml);
                    for (int i = 1; i < dt.Rows.Count; i++)
                    {
                        GetWork(false, dt.Rows[i], strHtml);
                    }
                }
            }
        }
        private void GetWork(bool isFirst, DataRow dr, StringBuilder sbHtml)
        {
            StringBuilder sb = new StringBuilder();
            // Only the first detail row continues the row already open; later ones begin a new tr.
            // Each call closes its row.
            if (!isFirst)
            {
                sb.AppendLine("<tr>");
            }
            AddWork(dr, sb);
            // Takes the next unused fee record if any, otherwise writes blank fee cells. Example:
            // 2 detail rows and 3 fee records fill fees 0 and 1 here and leave fee 2 for GetMon.
            if (CurrentMoney < MonCount)
            {
                AddMoney(dtMon.Rows[CurrentMoney], sb);
                CurrentMoney++;
            }
            else
            {
                AddMoney(null, sb);
            }
            sb.AppendLine("</tr>");
            sbHtml.AppendLine(sb.ToString());
            
        }
        #endregion



    }
}
