/*
 * Builds statistics tables for report tree nodes. One method maps a node ID to a single SQL query
 * over staff and dictionary tables and fills a DataTable from it. The other runs two scalar
 * queries for each month of a given year and builds a twelve-row table of month names and two
 * totals. Both open the connection through the shared UserInfo object before querying and close it
 * in finally. A failure returns a null table, with the exception message in strErrMsg.
 */
using System;
using System.Security;
using System.Data;
using Epdm.OperationLogic;
namespace Epdm.OperationLogic
{
    /// <summary>
    /// 统计查询类
    /// </summary>
    public class StatisticsSelectClass
    {
        /// <summary>
        /// Supplies the database type, connection, commands, adapters and parameters for every
        /// query in this class.
        /// </summary>
        private UserInfo m_UserInfo;

        public StatisticsSelectClass()
        {
            m_UserInfo = UserInfo.CreateInstance();
        }
        /// <summary>
        /// 人力资源统计表格结果
        /// </summary>
        /// <param name="strNodesTagID"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataTable ReadStatisticsSelectDataTable(string strNodesTagID, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand cBelralinCommand = null;
            BelralinDataAdapter BelralinDataAdapter = null;
            DataTable table = null;
            string strCmdText = "";
            // Node 101 returns one age per user rather than grouped counts. The age is the current
            // year minus the birth year, so month and day are ignored. SQLite needs strftime to
            // extract the year, while the other databases use year().
            if (strNodesTagID == "101")
            {
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                    strCmdText = string.Format("select  ({0}-strftime('%Y',Birthday)) as age from tbUserInfo", DateTime.Now.Year);
                else
                    strCmdText = string.Format("select  ({0}-year(Birthday)) as age from tbUserInfo", DateTime.Now.Year);
            }

            else if (strNodesTagID == "102")
                strCmdText = "select tbTechTitledic.TechTitleName,count(tbUserInfo.TechTitleNum) as sumCount from tbTechTitledic tbTechTitledic left join tbUserInfo on (tbTechTitledic.TechTitleNum = tbUserInfo.TechTitleNum) group by tbUserInfo.TechTitleNum ,tbTechTitledic.TechTitleName order by tbTechTitledic.TechTitleName desc";
            else if (strNodesTagID == "103")
                strCmdText = "select DEGREE from tbUserInfo";
            else if (strNodesTagID == "104")
                strCmdText = "select tbSpecialityDic.specialityName,count(tbUserInfo.specialityName) as sumCount from tbSpecialityDic tbSpecialityDic left join tbUserInfo on (tbSpecialityDic.specialityName = tbUserInfo.specialityName) group by tbUserInfo.specialityName ,tbSpecialityDic.specialityName order by tbSpecialityDic.specialityName desc";
            else if (strNodesTagID == "105")
                strCmdText = "select TBEDULEVELDIC.EduLeveLName,count(tbUserInfo.EduLeveLNum) as sumCount from TBEDULEVELDIC TBEDULEVELDIC left join tbUserInfo on (TBEDULEVELDIC.EduLeveLNum = tbUserInfo.EduLeveLNum) group by tbUserInfo.EduLeveLNum ,TBEDULEVELDIC.EduLeveLName order by TBEDULEVELDIC.EduLeveLName desc";
            else if (strNodesTagID == "106")
                strCmdText = "select tbNationdic.NationName,count(tbUserInfo.NationNum) as sumCount from tbNationdic tbNationdic left join tbUserInfo on (tbNationdic.NationNum = tbUserInfo.NationNum) group by tbUserInfo.NationNum ,tbNationdic.NationName order by tbNationdic.NationName desc";
            else if (strNodesTagID == "107")
                strCmdText = "select tbClandic.ClanName,count(tbUserInfo.ClanNum) as sumCount from tbClandic tbClandic left join tbUserInfo on (tbClandic.ClanNum = tbUserInfo.ClanNum) group by tbUserInfo.ClanNum ,tbClandic.ClanName order by tbClandic.ClanName desc";
            else if (strNodesTagID == "108")
                strCmdText = "select tbRegEngineerTypedic.RegEngineertypeName,count(tbRegthing.RegEngineerTypeNum) as sumCount from tbRegEngineerTypedic tbRegEngineerTypedic left join tbRegthing on (tbRegEngineerTypedic.RegEngineerTypeNum = tbRegthing.RegEngineerTypeNum) group by tbRegthing.RegEngineerTypeNum ,tbRegEngineerTypedic.RegEngineertypeName order by tbRegEngineerTypedic.RegEngineertypeName desc";
            // For Access, every % in the chosen command text becomes *. An ID that matches no
            // branch leaves the command text empty, and it still goes to the adapter.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                strCmdText = strCmdText.Replace('%', '*');
            }
            // This check comes before the try block. On failure strErrMsg already holds the reason
            // from InitConnection, null is returned, and the finally cleanup does not run.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                table = new DataTable();
                // The command is created from the open connection, and the adapter wraps it to
                // fill the table with the whole result set in one call.
                cBelralinCommand = m_UserInfo.CreateCommand();
                cBelralinCommand.CommandText = strCmdText;
                BelralinDataAdapter = m_UserInfo.CreateDataAdapter(cBelralinCommand);
                m_UserInfo.DataAdapterFill(BelralinDataAdapter, table);
                return table;
            }
            catch (Exception ex)
            {
                // The caller can tell a failed query from an empty result only by the null return
                // and this message.
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                // Runs after success and after failure, so the connection and adapter are closed
                // on both paths.
                if (table != null)
                    table.Dispose();
                if (cBelralinCommand != null)
                    cBelralinCommand.Dispose();
                cBelralinCommand = null;
                table = null;
                m_UserInfo.CloseDbDataAdapter(BelralinDataAdapter);
                m_UserInfo.CloseConnection();
                BelralinDataAdapter = null;
            }
        }

        /// <summary>
        /// Produces one row per month of the given year, and year must parse as a year number once
        /// combined with a month. Node 201 sums build area and node 202 sums finished investment,
        /// each filtered by two different phase numbers for s1 and s2. Node 003 sums contract
        /// amounts and received money. Any other ID leaves both queries empty.
        /// </summary>
        public DataTable ReadStatisticsSelectProjectDataTable(string year,string strNodesTagID, out string strErrMsg)
        {
            // Row labels for January through December, indexed by the loop counter.
            string[] month = { "一月", "二月", "三月", "四月", "五月", "六月", "七月", "八月", "九月", "十月", "十一月", "十二月" };

            // Hold the two scalar results for the current month and are overwritten on each pass.
            string byDayValue = "";
            string byDesignValue = "";
            strErrMsg = "";
            BelralinCommand cBelralinCommand = null;
            BelralinDataAdapter BelralinDataAdapter = null;
            DataTable table = null;
            string strCmdText1 = "";
            string strCmdText2 = "";
            if (strNodesTagID == "201")
            {
                strCmdText1 = "select sum(a.buildarea) as s1 from tbop a join tbopinfodetail b on(a.opnum=b.opnum) where a.edate>=@date and a.edate <@endDate and b.dworkphasenum=312";
                strCmdText2 = "select sum(a.buildarea) as s2 from tbop a join tbopinfodetail b on(a.opnum=b.opnum) where a.edate>=@date and a.edate <@endDate and b.dworkphasenum=313";
            }
            else if (strNodesTagID == "202")
            {
                strCmdText1 = "select sum(b.finishinvest) as s1 from tbop a join tbopinfodetail b on(a.opnum=b.opnum) where a.edate>=@date and a.edate<@endDate and b.dworkphasenum=312";
                strCmdText2 = "select sum(b.finishinvest) as s2 from tbop a join tbopinfodetail b on(a.opnum=b.opnum) where a.edate>=@date and a.edate<@endDate and b.dworkphasenum=313";
            }
            else if (strNodesTagID == "003")
            {
                strCmdText1 = "select sum(BargainAmount) as s from tbBargain where putondate>=@date and putondate<@endDate";
                // The received-money total is divided by 10000 and floored, so a sum of 123456
                // becomes 12. For node 003, s2 is therefore in units of ten thousand while s1 is
                // unscaled.
                strCmdText2 = "select floor(sum(b.GetMoney)/10000) as s from tbBargainMoney b  where b.GetTime>=@date and b.GetTime<@endDate";
            }
            // Only the first query gets the % to * replacement.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                strCmdText1 = strCmdText1.Replace('%', '*');
            }
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                
                table = new DataTable();
                // All three columns are strings, so the totals are stored as their text form.
                table.Columns.Add("month", typeof(string));
                table.Columns.Add("s1",typeof(string));
                table.Columns.Add("s2",typeof(string));
                cBelralinCommand = m_UserInfo.CreateCommand();
                for (int i = 0; i < 12; i++)
                {
                    // For year Y and i = 2, date is "Y-3-1" and endDate is "Y-04-01". The
                    // half-open range (>= date, < endDate) covers exactly that month. For i = 11
                    // the end date rolls into January of the next year.
                    string date = year + "-" + (i + 1).ToString() + "-1";
                    DateTime dtDate = DateTime.Parse(date);
                    dtDate=dtDate.AddMonths(1);
                    string endDate = dtDate.ToString("yyyy-MM-dd");
                    // Clearing the parameters lets one command object be reused with fresh @date
                    // and @endDate values for both queries in all twelve months.
                    cBelralinCommand.Parameters.Clear();
                    cBelralinCommand.CommandText = strCmdText1;
                    cBelralinCommand.Parameters.Add(m_UserInfo.CreateParamter("@date", date, 2));
                    cBelralinCommand.Parameters.Add(m_UserInfo.CreateParamter("@endDate", endDate, 2));
                    byDayValue = cBelralinCommand.ExecuteScalar().ToString();
                    cBelralinCommand.Parameters.Clear();
                    cBelralinCommand.CommandText = strCmdText2;
                    cBelralinCommand.Parameters.Add(m_UserInfo.CreateParamter("@date", date, 2));
                    cBelralinCommand.Parameters.Add(m_UserInfo.CreateParamter("@endDate", endDate, 2));
                    byDesignValue = cBelralinCommand.ExecuteScalar().ToString();
                    // When no rows match, SUM gives NULL, ExecuteScalar returns DBNull and its
                    // ToString is empty, so these lines store "0" instead.
                    byDayValue = byDayValue == "" ? "0" : byDayValue;
                    byDesignValue = byDesignValue == "" ? "0" : byDesignValue;
                    table.Rows.Add(month[i],byDayValue,byDesignValue);
                }
                return table;
            }
            catch (Exception ex)
            {
                // Any failure in any month drops the whole table, not just that month.
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (table != null)
                    table.Dispose();
                if (cBelralinCommand != null)
                    cBelralinCommand.Dispose();
                cBelralinCommand = null;
                table = null;
                // The connection opened before the loop is closed here after success or failure.
                m_UserInfo.CloseDbDataAdapter(BelralinDataAdapter);
                m_UserInfo.CloseConnection();
                BelralinDataAdapter = null;
            }
        }
    }
}
