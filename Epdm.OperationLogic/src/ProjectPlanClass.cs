/*
 * Reads and saves projects, the design work phases linked to each project, the sub-items under a
 * phase, and the per-person work entries, plus a few shared lookup tables. Each public method
 * works the same way. It builds its SQL text for the database type reported by m_UserInfo, opens
 * the connection through InitConnection, and runs commands and adapters that m_UserInfo creates.
 * Failures come back as null or false with the exception text in strErrMsg, and the finally block
 * closes the connection. Saves that span several statements share one transaction, and each new
 * key is the current maximum plus one. SaveProjectUserWorkDeedInfoForDataTable opens nothing
 * itself and runs on the caller's command and transaction.
 */
using System;
using System.Data;

namespace Epdm.OperationLogic
{
    public class ProjectPlanClass
    {
        /// <summary>
        /// Shared by every method. It reports the database type that picks the SQL dialect, opens
        /// and closes the connection, and creates commands, adapters, parameters and transactions.
        /// Every public method except SaveProjectUserWorkDeedInfoForDataTable opens the connection
        /// at its start and closes it in its finally block.
        /// </summary>
        private UserInfo m_UserInfo = null;

        public ProjectPlanClass()
        {
            // The instance comes from UserInfo.CreateInstance instead of a constructor, and all
            // later calls go through it.
            m_UserInfo = UserInfo.CreateInstance();
        }

        /// <summary>
        /// Returns one page of project rows. nRecordSetCount and nPageCount are always reset and
        /// then filled from a count query. nPageIndex comes back clamped to a page that exists.
        /// strFilter must be empty or start with " and ", because it is appended after WHERE (1=1).
        /// strOrder is an ORDER BY list and falls back to the newest OpNum first. On failure the
        /// result is null and strErrMsg holds the exception message.
        /// </summary>
        public DataTable ReadProjectInfoDataTable(string strFilter, string strOrder, int nPageSize, ref int nPageIndex, ref int nRecordSetCount, ref int nPageCount, out string strErrMsg)
        {
            strErrMsg = "";
            nRecordSetCount = 0;
            nPageCount = 0;

            BelralinCommand myComm = null;
            BelralinDataAdapter myAdapter = null;
            DataTable myDataTable = null;
            object myScalar = null;
            int nStartRecordNum;
            // The count query and the row query share the same joins and the same {0} filter slot,
            // so the page arithmetic counts exactly the rows the second query can return. (1=1)
            // lets every filter fragment begin with AND.
            string strCountSql = @"SELECT count(tbOp.OpNum)  FROM tbOp tbOp  left join tbPrjGroupDic     tbPrjGroupDic     on tbPrjGroupDic.ID               = tbOp.PrjGroupID  left join tbTradeTypeDic tbTradeTypeDic on tbTradeTypeDic.TradeTypeNum = tbOp.OpTypeNum  left join tbuserinfo        tbuserinfo1       on tbuserinfo1.UserNum            = tbOp.UserNum  left join tbuserinfo         tbuserinfo2      on tbuserinfo2.UserNum            = tbOp.PriUserNum  WHERE (1=1) {0}";
            string strSql      = @"SELECT tbOp.OpNum,tbOp.OPCODE, tbOp.OPName, tbOp.OpWorkNum, tbOp.BUILDADDRESS, tbOp.CrDate, tbOp.PROLEVELName, tbOp.TradeBoundNum, tbOp.DEPARTNAME, tbOp.JOBALWAYSTIME,tbTradeTypeDic.TradeTypeName,tbPrjGroupDic.Name as PrjGroupName,tbuserinfo1.UserName,tbuserinfo2.UserName as PriUserName  FROM tbOp tbOp  left join tbPrjGroupDic     tbPrjGroupDic     on tbPrjGroupDic.ID               = tbOp.PrjGroupID  left join tbTradeTypeDic tbTradeTypeDic on tbTradeTypeDic.TradeTypeNum = tbOp.OpTypeNum  left join tbuserinfo        tbuserinfo1       on tbuserinfo1.UserNum            = tbOp.UserNum  left join tbuserinfo         tbuserinfo2      on tbuserinfo2.UserNum            = tbOp.PriUserNum  WHERE (1=1) {0} order by {1}";

			// Access needs each additional join wrapped in its own parentheses. The text is the
			// same query in that nested form, and any later change to the joins must be made in
			// both variants.
			if (m_UserInfo.DataType == DatabaseType.Access)
			{
				strCountSql = @"SELECT count(tbOp.OpNum)  FROM ((((tbOp  left join tbPrjGroupDic     tbPrjGroupDic     on tbPrjGroupDic.ID               = tbOp.PrjGroupID)  left join tbTradeTypeDic tbTradeTypeDic on tbTradeTypeDic.TradeTypeNum = tbOp.OpTypeNum)  left join tbuserinfo        tbuserinfo1       on tbuserinfo1.UserNum            = tbOp.UserNum)  left join tbuserinfo        tbuserinfo2       on tbuserinfo2.UserNum            = tbOp.PriUserNum)  WHERE (1=1) {0}";
				strSql = @"SELECT tbOp.OpNum,tbOp.OPCODE, tbOp.OPName, tbOp.OpWorkNum, tbOp.BUILDADDRESS, tbOp.CrDate, tbOp.PROLEVELName, tbOp.TradeBoundNum, tbOp.DEPARTNAME, tbOp.JOBALWAYSTIME,tbTradeTypeDic.TradeTypeName,tbPrjGroupDic.Name as PrjGroupName,tbuserinfo1.UserName,tbuserinfo2.UserName as PriUserName  FROM ((((tbOp  left join tbPrjGroupDic     tbPrjGroupDic     on tbPrjGroupDic.ID               = tbOp.PrjGroupID)  left join tbTradeTypeDic tbTradeTypeDic on tbTradeTypeDic.TradeTypeNum = tbOp.OpTypeNum)  left join tbuserinfo        tbuserinfo1       on tbuserinfo1.UserNum            = tbOp.UserNum)  left join tbuserinfo        tbuserinfo2       on tbuserinfo2.UserNum            = tbOp.PriUserNum)  WHERE (1=1) {0} order by {1}";
			}

			// Only an exactly empty order string is replaced. Any other text is placed after ORDER
			// BY unchanged.
			if (strOrder == "")
				strOrder = "tbOp.OpNum desc";

			// The filter and order text are spliced into the SQL as they are, not passed as
			// parameters. Callers must therefore hand in finished SQL fragments.
			strCountSql  = string.Format(strCountSql,  strFilter);
			strSql       = string.Format(strSql,       strFilter, strOrder);

            // This call sits outside the try block. A connection failure returns null with the
            // message InitConnection produced, and the finally block below does not run.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;

            try
            {
                myComm = m_UserInfo.CreateCommand();
                myComm.CommandText = strCountSql;
                myScalar = myComm.ExecuteScalar();
                // The count scalar is converted through its string form, so any numeric type the
                // provider returns is accepted.
                nRecordSetCount = int.Parse(myScalar.ToString());

                // Integer division rounds down, and the check below adds a page for any remainder.
                // For example, 23 records at 10 per page give 23/10 = 2, and since 2*10 = 20 < 23
                // the count becomes 3. A page size of zero throws DivideByZeroException, which the
                // catch turns into a null result.
                nPageCount = nRecordSetCount / nPageSize;

                if (nPageCount * nPageSize < nRecordSetCount)
                    nPageCount = nPageCount + 1;

                // A requested page past the end is pulled back to the last page, and page 0 is
                // treated as page 1. With 23 records and size 10, asking for page 5 returns page 3
                // and writes 3 back to the caller.
                if (nPageIndex > nPageCount)
                    nPageIndex = nPageCount;
                else if (nPageIndex == 0)
                    nPageIndex = 1;

                // For page 3 at size 10 the first record is (3-1)*10 = 20. When the table is
                // empty, nPageCount is 0 and nPageIndex is clamped to 0, which gives -10. The
                // check below raises that start to 0.
                nStartRecordNum = (nPageIndex - 1) * nPageSize;

                if (nStartRecordNum < 0)
                    nStartRecordNum = 0;

                myDataTable = new DataTable();

                // The adapter is built on the same command that ran the count, so only its text
                // has to change before the page fill.
                myAdapter = m_UserInfo.CreateDataAdapter(myComm);

                myAdapter.SelectCommand.CommandText = strSql;

                // A negative nPageIndex passes the clamps unchanged, because it is neither above
                // nPageCount nor 0. It then makes the method fill every matching row instead of
                // one page. The start and size only reach DataAdapterFill in the paged branch.
                if (nPageIndex >= 0)
                    m_UserInfo.DataAdapterFill(myAdapter, myDataTable, nStartRecordNum, nPageSize);
                else
                    m_UserInfo.DataAdapterFill(myAdapter, myDataTable);

                return myDataTable;
            }
            catch (Exception exp)
            {
                // Any failure in counting or filling ends here. The ref counts keep whatever
                // values were set before the exception.
                strErrMsg = exp.Message;
                return null;
            }
            finally
            {
                if (myDataTable != null)
                    myDataTable.Dispose();

                if (myComm != null)
                    myComm.Dispose();

                myComm      = null;
                myDataTable = null;

                // The adapter and connection are released through m_UserInfo on both the success
                // path and the failure path.
                m_UserInfo.CloseDbDataAdapter(myAdapter);
                m_UserInfo.CloseConnection();

                myAdapter   = null;
                myScalar    = null;
            }
        }

        /// <summary>
        /// Same paging contract as ReadProjectInfoDataTable, applied to bargain rows joined with
        /// the client, the link man, the project place and the bargain type. The page arithmetic,
        /// the clamping of nPageIndex and the negative-index full fill behave identically. The ref
        /// values are reset before the count query runs.
        /// </summary>
        public DataTable ReadBargainInfoDataTable(string strFilter, string strOrder, int nPageSize, ref int nPageIndex, ref int nRecordSetCount, ref int nPageCount, out string strErrMsg)
        {
            strErrMsg = "";
            nRecordSetCount = 0;
            nPageCount = 0;

            BelralinCommand myComm = null;
            BelralinDataAdapter myAdapter = null;
            DataTable myDataTable = null;
            object myScalar = null;
            int nStartRecordNum;
            // Every join is a left join, so a bargain with a missing client, contact, place or
            // type still counts and still appears, with nulls in the joined name columns.
            string strCountSql = @"SELECT count(tbBargain.BargainNum)  FROM tbBargain tbBargain  left join tbClientManage    tbClientManage    on tbClientManage.ID                 = tbBargain.KeHuID  left join tbLinkManManage   tbLinkManManage   on tbLinkManManage.ID                = tbBargain.LinkManID  left join tbProjectPlaceDic tbProjectPlaceDic on tbProjectPlaceDic.ProjectPlaceNum = tbBargain.ProjectPlaceNum  left join tbBargainTypeDic  tbBargainTypeDic  on tbBargainTypeDic.BargainTypeNum   = tbBargain.BargainTypeNum  WHERE (1=1) {0}";
            string strSql = @"SELECT tbBargain.BargainNum,tbBargain.PROJECTPLACENUM,tbBargain.BARGAINCODE, tbBargain.BARGAINNAME, tbBargain.ProjectName, tbBargain.BARGAINAMOUNT, tbBargain.PUTONDATE, tbBargain.REGDATE,tbBargain.KeHuID,tbClientManage.Name as KehuName,tbLinkManManage.Name as LinkManName,tbLinkManManage.Phone as LinkManPhone,tbProjectPlaceDic.ProjectPlaceName,tbBargainTypeDic.BargainTypeName  FROM tbBargain tbBargain  left join tbClientManage    tbClientManage    on tbClientManage.ID                 = tbBargain.KeHuID  left join tbLinkManManage   tbLinkManManage   on tbLinkManManage.ID                = tbBargain.LinkManID  left join tbProjectPlaceDic tbProjectPlaceDic on tbProjectPlaceDic.ProjectPlaceNum = tbBargain.ProjectPlaceNum  left join tbBargainTypeDic  tbBargainTypeDic  on tbBargainTypeDic.BargainTypeNum   = tbBargain.BargainTypeNum  WHERE (1=1) {0} order by {1}";

			if (m_UserInfo.DataType == DatabaseType.Access)
			{
				// Access nesting of the same four joins. The count and row variants must keep the
				// same join list.
				strCountSql = @"SELECT count(tbBargain.BargainNum)  FROM ((((tbBargain  left join tbClientManage    tbClientManage    on tbClientManage.ID                 = tbBargain.KeHuID)  left join tbLinkManManage   tbLinkManManage   on tbLinkManManage.ID                = tbBargain.LinkManID)  left join tbProjectPlaceDic tbProjectPlaceDic on tbProjectPlaceDic.ProjectPlaceNum = tbBargain.ProjectPlaceNum)  left join tbBargainTypeDic  tbBargainTypeDic  on tbBargainTypeDic.BargainTypeNum   = tbBargain.BargainTypeNum)  WHERE (1=1) {0}";
				strSql = @"SELECT tbBargain.BargainNum,tbBargain.PROJECTPLACENUM,tbBargain.BARGAINCODE, tbBargain.BARGAINNAME, tbBargain.ProjectName, tbBargain.BARGAINAMOUNT, tbBargain.PUTONDATE, tbBargain.REGDATE,tbBargain.KeHuID,tbClientManage.Name as KehuName,tbLinkManManage.Name as LinkManName,tbLinkManManage.Phone as LinkManPhone,tbProjectPlaceDic.ProjectPlaceName,tbBargainTypeDic.BargainTypeName  FROM ((((tbBargain  left join tbClientManage    tbClientManage    on tbClientManage.ID                 = tbBargain.KeHuID)  left join tbLinkManManage   tbLinkManManage   on tbLinkManManage.ID                = tbBargain.LinkManID)  left join tbProjectPlaceDic tbProjectPlaceDic on tbProjectPlaceDic.ProjectPlaceNum = tbBargain.ProjectPlaceNum)  left join tbBargainTypeDic  tbBargainTypeDic  on tbBargainTypeDic.BargainTypeNum   = tbBargain.BargainTypeNum)  WHERE (1=1) {0} order by {1}";
			}

			// Without an explicit order, bargains come back newest PutonDate first.
			if (strOrder == "")
				strOrder = "tbBargain.PutonDate desc";

			strCountSql = string.Format(strCountSql, strFilter);
			strSql = string.Format(strSql, strFilter, strOrder);

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;

            try
            {
                myComm = m_UserInfo.CreateCommand();
                myComm.CommandText = strCountSql;
                myScalar = myComm.ExecuteScalar();
                // The count feeds the same page arithmetic as the project reader. For example, 5
                // bargains at 10 per page give 5/10 = 0, and 0 < 5 adds one page, so nPageCount is
                // 1.
                nRecordSetCount = int.Parse(myScalar.ToString());

                nPageCount = nRecordSetCount / nPageSize;

                if (nPageCount * nPageSize < nRecordSetCount)
                    nPageCount = nPageCount + 1;

                if (nPageIndex > nPageCount)
                    nPageIndex = nPageCount;
                else if (nPageIndex == 0)
                    nPageIndex = 1;

                nStartRecordNum = (nPageIndex - 1) * nPageSize;

                if (nStartRecordNum < 0)
                    nStartRecordNum = 0;

                myDataTable = new DataTable();

                myAdapter = m_UserInfo.CreateDataAdapter(myComm);

                myAdapter.SelectCommand.CommandText = strSql;

                // A negative nPageIndex again bypasses paging and loads every bargain that matches
                // the filter.
                if (nPageIndex >= 0)
                    m_UserInfo.DataAdapterFill(myAdapter, myDataTable, nStartRecordNum, nPageSize);
                else
                    m_UserInfo.DataAdapterFill(myAdapter, myDataTable);

                return myDataTable;
            }
            catch (Exception exp)
            {
                strErrMsg = exp.Message;
                return null;
            }
            finally
            {
                if (myDataTable != null)
                    myDataTable.Dispose();

                if (myComm != null)
                    myComm.Dispose();

                myComm = null;
                myDataTable = null;

                m_UserInfo.CloseDbDataAdapter(myAdapter);
                m_UserInfo.CloseConnection();

                myAdapter = null;
                myScalar = null;
            }
        }

        /// <summary>
        /// Loads one project by OpNum, together with its bargain, client, user names, group name
        /// and trade type. It also fills IDlist and Textlist with the number and name of every
        /// design work phase linked to the project. The two lists are parallel: entry i of IDlist
        /// is the number whose name is entry i of Textlist.
        /// </summary>
        public DataTable ReadProjectInfoDetailData(string strID, out System.Collections.Generic.List<string> IDlist, out System.Collections.Generic.List<string> Textlist, out string strErrMsg)
        {
            strErrMsg = "";

            DataTable myDataTable = null;
            BelralinCommand myComm = null;
            BelralinDataAdapter myAdapter = null;
            BelralinDataReader myDataReader = null;
            DataTable myTable = null;

            // The row query selects tbop.* plus display columns from the joins. SaveProjectInfo
            // later skips those display columns by name when it writes the row back.
            string strSql = @"SELECT tbop.*,tbBargain.BargainName,tbBargain.BargainCode,tbBargain.ProjectPlaceNum,tbBargain.KeHuID,tbClientManage.Name as KeHuName,tbuserinfo1.UserName,tbuserinfo2.UserName as PriUserName,tbPrjGroupDic.Name as PrjGroupName,tbTradeTypeDic.TradeTypeName FROM tbOp tbOp left join tbBargain          tbBargain         on tbBargain.BargainNum           = tbop.BargainNum  left join tbClientManage    tbClientManage    on tbClientManage.ID              = tbBargain.KeHuID  left join tbuserinfo        tbuserinfo1       on tbuserinfo1.UserNum            = tbOp.UserNum  left join tbuserinfo        tbuserinfo2       on tbuserinfo2.UserNum            = tbOp.PriUserNum  left join tbPrjGroupDic     tbPrjGroupDic     on tbPrjGroupDic.ID               = tbOp.PrjGroupID  left join tbTradeTypeDic tbTradeTypeDic on tbTradeTypeDic.TradeTypeNum = tbOp.OpTypeNum where tbop.OpNum={0}";
            string strSql1 = @"select * from tbDesignWorkPhaseDic where DWorkPhaseNum in(select DWorkPhaseNum from tbOpInfoDetail where OpNum=@OpNum)";
            // The output lists are created before the connection is opened. A failed call
            // therefore still hands back empty lists, never unassigned ones.
            IDlist = new System.Collections.Generic.List<string>();
            Textlist = new System.Collections.Generic.List<string>();


			if (m_UserInfo.DataType == DatabaseType.Access)
			{
				strSql = @"SELECT tbop.*,tbBargain.BargainName,tbBargain.BargainCode,tbBargain.ProjectPlaceNum,tbBargain.KeHuID,tbClientManage.Name as KeHuName,tbuserinfo1.UserName,tbuserinfo2.UserName as PriUserName,tbPrjGroupDic.Name as PrjGroupName,tbTradeTypeDic.TradeTypeName FROM (((((tbOp left join tbBargain          tbBargain         on tbBargain.BargainNum           = tbop.BargainNum)  left join tbClientManage    tbClientManage    on tbClientManage.ID              = tbBargain.KeHuID)  left join tbuserinfo        tbuserinfo1       on tbuserinfo1.UserNum            = tbOp.UserNum)  left join tbuserinfo        tbuserinfo2       on tbuserinfo2.UserNum            = tbOp.PriUserNum)  left join tbPrjGroupDic     tbPrjGroupDic     on tbPrjGroupDic.ID               = tbOp.PrjGroupID)  left join tbTradeTypeDic tbTradeTypeDic on tbTradeTypeDic.TradeTypeNum = tbOp.OpTypeNum) where tbop.OpNum={0}";
			}

			// The {0} slot becomes the parameter name @OpNum, so the main query can use the
			// parameter the phase query binds below.
			strSql = string.Format(strSql, "@OpNum");

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;

            try
            {
                myComm = m_UserInfo.CreateCommand();
                // The phase query runs first. It selects dictionary rows whose DWorkPhaseNum
                // appears in tbOpInfoDetail for this project.
                myComm.CommandText = strSql1;
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", strID, -1));

                myAdapter = m_UserInfo.CreateDataAdapter(myComm);

                myTable = new DataTable();
                m_UserInfo.DataAdapterFill(myAdapter, myTable);
                // Each phase row adds its number and name at the same position in the two lists,
                // so the order of the lists follows the order the phase rows are returned.
                foreach (DataRow row in myTable.Rows)
                {
                    IDlist.Add(row["DWorkPhaseNum"].ToString());
                    Textlist.Add(row["DWorkPhaseName"].ToString());
                }
                myTable.Dispose();
                myTable = null;

                // Only the command text changes. The @OpNum parameter added for the phase query
                // stays attached and now binds the project query.
                myAdapter.SelectCommand.CommandText = strSql;

                myDataTable = new DataTable();
                m_UserInfo.DataAdapterFill(myAdapter, myDataTable);

                return myDataTable;
            }
            catch (Exception exp)
            {
                strErrMsg = exp.Message;
                return null;
            }
            finally
            {
                if (myDataReader != null)
                {
                    myDataReader.Close();
                    myDataReader.Dispose();
                }
                if (myDataTable != null)
                    myDataTable.Dispose();

                if (myComm != null)
                    myComm.Dispose();

                myComm = null;
                myDataReader = null;
                myDataTable = null;

                m_UserInfo.CloseDbDataAdapter(myAdapter);
                m_UserInfo.CloseConnection();

                myAdapter = null;
            }
        }

        /// <summary>
        /// Returns every tbOpInfoDetail row for one project, each with the phase name looked up
        /// from tbDesignWorkPhaseDic. The left join keeps a detail row even when its phase number
        /// has no dictionary entry.
        /// </summary>
        public DataTable ReadOpInfoDetailData(string strID, out string strErrMsg)
        {
            strErrMsg = "";

            DataTable myDataTable = null;
            BelralinCommand myComm = null;
            BelralinDataAdapter myAdapter = null;

            string strSql = @"select tbOpInfoDetail.*,tbDesignWorkPhaseDic.DWorkPhaseName from tbOpInfoDetail left join tbDesignWorkPhaseDic on tbDesignWorkPhaseDic.DWorkPhaseNum=tbOpInfoDetail.DWorkPhaseNum where tbOpInfoDetail.OpNum=@OpNum";


            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;

            try
            {
                myComm = m_UserInfo.CreateCommand();
                myComm.CommandText = strSql;
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", strID, -1));

                myAdapter = m_UserInfo.CreateDataAdapter(myComm);

                myDataTable = new DataTable();
                m_UserInfo.DataAdapterFill(myAdapter, myDataTable);

                return myDataTable;
            }
            catch (Exception exp)
            {
                strErrMsg = exp.Message;
                return null;
            }
            finally
            {
                if (myDataTable != null)
                    myDataTable.Dispose();

                if (myComm != null)
                    myComm.Dispose();

                myComm = null;
                myDataTable = null;

                m_UserInfo.CloseDbDataAdapter(myAdapter);
                m_UserInfo.CloseConnection();

                myAdapter = null;
            }
        }
        /// <summary>
        /// Reads the picture column for one user and returns its bytes. Returns null when no user
        /// matches, when the column holds DBNull, or when the query fails; only the failure case
        /// also sets strErrMsg.
        /// </summary>
        public byte[] GetUserImage(string strUserID, out string strErrMsg)
        {
            strErrMsg = "";

            BelralinCommand myComm = null;
            object myScalar = null;
            string strSql = "select picture from tbuserinfo where UserNum=@UserNum";

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;

            try
            {
                myComm = m_UserInfo.CreateCommand();
                myComm.CommandText = strSql;
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strUserID, -1));
                myScalar = myComm.ExecuteScalar();
                // ExecuteScalar yields null when no row matches and DBNull.Value when the row
                // exists but the picture is empty. Both cases map to null before the byte[] cast.
                if (myScalar == null || myScalar == System.DBNull.Value) return null;
                return (byte[])myScalar;
            }
            catch (Exception exp)
            {
                strErrMsg = exp.Message;
                return null;
            }
            finally
            {
                if (myComm != null)
                    myComm.Dispose();

                myComm = null;

                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// Inserts or updates one tbOp row from dr and then makes the project's tbOpInfoDetail rows
        /// match strDWorkPhaseNumList, a comma-separated list of phase numbers. The row's OpNum
        /// decides between insert and update. On insert, OpNum is assigned inside the transaction
        /// and written back into dr, and it is cleared again if the save fails. Returns false with
        /// a message on a duplicate code and name or on any database error.
        /// </summary>
        public bool SaveProjectInfo(DataRow dr, string strDWorkPhaseNumList, out string strErrMsg)
        {
            strErrMsg = "";

            BelralinTransaction myTran = null;
            BelralinCommand myComm = null;
            object myScalar = null;
            string strSql = "";
            string strOpNum = "";
            string strFields = "";
            string strValues = "";
            bool bIsInsert = false;

			// An OpNum of DBNull or "-1" marks a new project. The transaction block below repeats
			// the same test through ToString, where DBNull gives "".
			if (dr["OpNum"] == System.DBNull.Value || dr["OpNum"].ToString() == "-1")
			{
				strSql = "insert into tbOp({0}) values({1})";
				foreach (DataColumn dc in dr.Table.Columns)
				{
					// These names are display columns that ReadProjectInfoDetailData adds through
					// its joins, not tbOp columns. They are left out of the INSERT column list,
					// and the parameter loop further down must skip the same names.
					if (string.Compare(dc.ColumnName, "BargainName", true) == 0)
						continue;

					if (string.Compare(dc.ColumnName, "BargainCode", true) == 0)
						continue;

					if (string.Compare(dc.ColumnName, "ProjectPlaceNum", true) == 0)
						continue;

					if (string.Compare(dc.ColumnName, "KeHuID", true) == 0)
						continue;

					if (string.Compare(dc.ColumnName, "KeHuName", true) == 0)
						continue;

					if (string.Compare(dc.ColumnName, "UserName", true) == 0)
						continue;

					if (string.Compare(dc.ColumnName, "PriUserName", true) == 0)
						continue;

					if (string.Compare(dc.ColumnName, "PrjGroupName", true) == 0)
						continue;

					if (string.Compare(dc.ColumnName, "TradeTypeName", true) == 0)
						continue;

					// Memo is bracket-quoted so the engine reads it as a column name. Other names
					// are used bare.
					if (string.Compare(dc.ColumnName, "Memo", true) == 0)
						strFields += ",[" + dc.ColumnName.ToUpper() + "]";
					else
						strFields += "," + dc.ColumnName.ToUpper();

					// Column and parameter names are upper-cased here. The parameter loop
					// upper-cases them the same way, so each @NAME in the text has a parameter
					// with the same spelling.
					strValues += ",@" + dc.ColumnName.ToUpper();
				}

				// Substring(1) removes the leading comma that the loop puts before every entry. A
				// row with no writable column leaves an empty string, and Substring throws before
				// the try block, so the exception reaches the caller.
				strFields = strFields.Substring(1);
				strValues = strValues.Substring(1);

				strSql = string.Format(strSql,strFields, strValues);
			}
			else
			{
				// In the update branch, OpNum is also skipped in the SET list, because it only
				// appears in the WHERE clause as @OpNum.
				strSql = "UPDATE tbOp SET {0} WHERE OPNum=@OpNum";

				foreach (DataColumn dc in dr.Table.Columns)
				{
					if (string.Compare(dc.ColumnName, "BargainName", true) == 0)
						continue;

					if (string.Compare(dc.ColumnName, "BargainCode", true) == 0)
						continue;

					if (string.Compare(dc.ColumnName, "ProjectPlaceNum", true) == 0)
						continue;

					if (string.Compare(dc.ColumnName, "KeHuID", true) == 0)
						continue;

					if (string.Compare(dc.ColumnName, "KeHuName", true) == 0)
						continue;

					if (string.Compare(dc.ColumnName, "UserName", true) == 0)
						continue;

					if (string.Compare(dc.ColumnName, "PriUserName", true) == 0)
						continue;

					if (string.Compare(dc.ColumnName, "PrjGroupName", true) == 0)
						continue;

					if (string.Compare(dc.ColumnName, "TradeTypeName", true) == 0)
						continue;

					if (string.Compare(dc.ColumnName, "OpNum", true) == 0)
						continue;

					if (string.Compare(dc.ColumnName, "Memo", true) == 0)
						strFields += string.Format(",[{0}]=@{0}", dc.ColumnName.ToUpper());
					else
						strFields += string.Format(",{0}=@{0}", dc.ColumnName.ToUpper());
				}

				strFields = strFields.Substring(1);

				strSql = string.Format(strSql,strFields);
			}

			// The column lists above are built before any connection exists. A connection failure
			// therefore returns false without touching the database.
			if (!m_UserInfo.InitConnection(out strErrMsg))
				return false;
			
			try
			{
				myComm = m_UserInfo.CreateCommand();
				// A project counts as a duplicate when another row has the same OpCode and OpName.
				// The parameters are cleared right after, so the command can be reused.
				myComm.CommandText = "select OpNum from tbOp where OpCode=@OpCode and OpName=@OpName";
				myComm.Parameters.Add(m_UserInfo.CreateParamter("@OpCode", dr["OpCode"].ToString(), -1));
				myComm.Parameters.Add(m_UserInfo.CreateParamter("@OpName", dr["OpName"].ToString(), -1));
				myScalar = myComm.ExecuteScalar();
				myComm.Parameters.Clear();

				// A match with the row's own OpNum is the record being edited and is allowed. For
				// a new row the OpNum text is "" or "-1", so any match is rejected with a message
				// that the project already exists.
				if (myScalar != null && myScalar != System.DBNull.Value && myScalar.ToString() != dr["OpNum"].ToString())
				{
					strErrMsg = "此项目已经存在，请重新输入！";
					return false;
				}


                // When the row carries a group name but no group ID, the name is resolved to an
                // ID. An existing group with that name is reused. Otherwise a new group is
                // created, and its ID is written back into PrjGroupID so the save below stores it.
                if (dr["PrjGroupName"].ToString() != "" && dr["PrjGroupID"].ToString() == "")
                {
                    myComm.CommandText = "select ID from tbPrjGroupDic where Name=@Name";
                    myComm.Parameters.Add(m_UserInfo.CreateParamter("@Name", dr["PrjGroupName"].ToString(), -1));
                    myScalar = myComm.ExecuteScalar();
                    myComm.Parameters.Clear();
                    if (myScalar != null && myScalar != System.DBNull.Value && myScalar.ToString() != "")
                        dr["PrjGroupID"] = myScalar;
                    else
                    {
                        int nNew = 0;
                        // The new group ID is the largest existing ID plus one, or 1 for an empty
                        // table. For example, a maximum of 7 gives 8. This lookup and insert run
                        // before BeginTransaction, so they are not part of the rollback below.
                        myComm.CommandText = string.Format("select max(id) from tbPrjGroupDic");
                        myScalar = myComm.ExecuteScalar();
                        if (myScalar != null && myScalar != System.DBNull.Value)
                            nNew = int.Parse(myScalar.ToString()) + 1;
                        else
                            nNew = 1;
                        myComm.CommandText = string.Format("insert into tbPrjGroupDic(id,Name) values({0},@Name)", nNew);
                        myComm.Parameters.Add(m_UserInfo.CreateParamter("@Name", dr["PrjGroupName"].ToString(), -1));
                        myComm.ExecuteNonQuery();
                        myComm.Parameters.Clear();
                        dr["PrjGroupID"] = nNew;
                    }
                }

				// From here on every statement on myComm runs in one transaction: the new key, the
				// tbOp write and the phase synchronisation.
				myTran = m_UserInfo.BeginTransaction();
				myComm.Transaction = myTran;
				
				// A new project takes the largest OpNum plus one. A missing or non-positive
				// maximum gives 1. The value is written into dr so the insert parameters and the
				// phase rows both use it.
				if(dr["OpNum"].ToString()  == "" || dr["OpNum"].ToString() == "-1")
				{
					bIsInsert=true;
					myComm.CommandText = "select max(OpNum) from tbOp";
					myScalar   = myComm.ExecuteScalar();
					if(myScalar != null && myScalar != System.DBNull.Value && int.Parse(myScalar.ToString()) > 0)
						dr["OpNum"] = int.Parse(myScalar.ToString()) + 1;
					else
						dr["OpNum"] = 1;
				}
				
				myComm.CommandText = strSql;
				
				// This loop must skip exactly the columns the SQL-building loop skipped. Otherwise
				// a parameter would have no matching @NAME in the text, or a @NAME would have no
				// value. OpNum is kept on insert because the INSERT column list includes it.
				foreach (DataColumn dc in dr.Table.Columns)
				{
                    if (string.Compare(dc.ColumnName, "BargainName", true) == 0)
                        continue;

                    if (string.Compare(dc.ColumnName, "BargainCode", true) == 0)
                        continue;

                    if (string.Compare(dc.ColumnName, "ProjectPlaceNum", true) == 0)
                        continue;

                    if (string.Compare(dc.ColumnName, "KeHuID", true) == 0)
                        continue;

                    if (string.Compare(dc.ColumnName, "KeHuName", true) == 0)
                        continue;

                    if (string.Compare(dc.ColumnName, "UserName", true) == 0)
                        continue;

                    if (string.Compare(dc.ColumnName, "PriUserName", true) == 0)
                        continue;

                    if (string.Compare(dc.ColumnName, "PrjGroupName", true) == 0)
                        continue;

                    if (string.Compare(dc.ColumnName, "TradeTypeName", true) == 0)
                        continue;

					if (!bIsInsert)
					{
						if (string.Compare(dc.ColumnName, "OpNum", true) == 0) continue;
					}

					// The third CreateParamter argument is chosen from the column type: 1 for
					// byte[] columns, 2 for DateTime columns and -1 for all others. The same
					// mapping is used for every write in this class.
					if (dc.DataType ==typeof(byte[]))
					{
						myComm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(),dr[dc.ColumnName],1));
					}
					else if (dc.DataType ==typeof(DateTime))
					{
                        myComm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 2));
					}
					else
					{
                        myComm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], -1));
					}
				}

				// For an update, @OpNum is added after all SET parameters, matching its place at
				// the end of the statement text, which matters if the provider binds by position.
				if(!bIsInsert)
                    myComm.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", dr["OpNum"], -1));

				myComm.ExecuteNonQuery();

                // The OpNum is read back after the write so that new and existing projects supply
                // the key for the phase rows the same way.
                strOpNum = dr["OpNum"].ToString();

                myComm.Parameters.Clear();
				string strDWorkPhaseNums = "";
				// Splitting on commas keeps empty pieces. For example, "3,,5" gives three items,
				// and the blank middle one is skipped in both loops below.
				string[] items = strDWorkPhaseNumList.Split(new char[] { ',' });
				myComm.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", strOpNum, -1));
				for (int i = 0; i < items.Length; i++)
				{
					if (items[i].Trim() == "")
						continue;

					// Parameter names use the item's index i, so skipped blanks leave gaps. For
					// "3,,5" the list becomes @DWorkPhaseNum0,@DWorkPhaseNum2.
					strDWorkPhaseNums += ",@DWorkPhaseNum" + i;
					myComm.Parameters.Add(m_UserInfo.CreateParamter("@DWorkPhaseNum" + i, items[i].Trim(), -1));
				}
				// With no phase numbers at all the list becomes -1. The delete then removes every
				// phase row of the project whose number is not -1.
				strDWorkPhaseNums = strDWorkPhaseNums != "" ? strDWorkPhaseNums.Substring(1) : "-1";
				myComm.CommandText = string.Format("delete tbOpInfoDetail where OpNum=@OpNum and DWorkPhaseNum not in({0})", strDWorkPhaseNums);
				// Access and SQLite get the DELETE FROM form of the same statement, instead of the
				// shorter DELETE form used for the other types.
				if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
					myComm.CommandText = string.Format("delete from tbOpInfoDetail where OpNum=@OpNum and DWorkPhaseNum not in({0})", strDWorkPhaseNums);

				myComm.ExecuteNonQuery();
				// The first delete keeps the phases that are still listed. This loop adds each
				// listed phase that has no row yet, so repeating a save with the same list writes
				// nothing new.
				if (items != null && items.Length > 0)
				{
					foreach (string item in items)
					{
						if (item.Trim() == "")
							continue;

						myComm.Parameters.Clear();
						myComm.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", strOpNum, -1));
						myComm.Parameters.Add(m_UserInfo.CreateParamter("@DWorkPhaseNum", item.Trim(), -1));
						myComm.CommandText = "select OpNum from tbOpInfoDetail where OpNum=@OpNum and DWorkPhaseNum=@DWorkPhaseNum";
						myScalar = myComm.ExecuteScalar();
						// A listed number that already has a row is left alone. A number repeated
						// in the list is therefore inserted once, because the second lookup finds
						// the row the first pass added.
						if (myScalar == null || myScalar.ToString() == "")
						{
							myComm.CommandText = "insert into tbOpInfoDetail(OpNum,DWorkPhaseNum) values(@OpNum,@DWorkPhaseNum)";
							myComm.ExecuteNonQuery();
						}
					}
				}

                myTran.Commit();

                return true;
            }
            catch (Exception exp)
            {
                // Rollback undoes the tbOp write and the phase changes. It does not undo the group
                // created before the transaction began.
                if (myTran != null)
                    myTran.Rollback();

                strErrMsg = exp.Message;

				// A failed insert clears the OpNum it assigned, so the same row is treated as new
				// again on the next save.
				if(bIsInsert) dr["opnum"]=System.DBNull.Value;

                return false;
            }
            finally
            {
                if (myTran != null)
                    myTran.Dispose();

                if (myComm != null)
                    myComm.Dispose();

                myComm = null;
                myTran = null;

                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// Deletes one project and all of its tbOpInfoDetail rows in one transaction. Either both
        /// deletes commit, or a failure rolls both back and returns false.
        /// </summary>
        public bool DeleteProjectInfo(string strID, out string strErrMsg)
        {
            strErrMsg = "";

            BelralinCommand myComm = null;
            BelralinTransaction myTran = null;
            string strSql = "delete tbOp           where OpNum=@OpNum";
            string strSql1 = "delete tbOpInfoDetail where OpNum=@OpNum";
            // Access and SQLite get the DELETE FROM form of both statements.
            if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSql = "delete from tbOp           where OpNum=@OpNum";
                strSql1 = "delete from tbOpInfoDetail where OpNum=@OpNum";
            }

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;

            try
            {
                myComm = m_UserInfo.CreateCommand();
                // The single @OpNum parameter is added once and binds both delete statements,
                // which only swap the command text.
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", strID, -1));
                myTran = m_UserInfo.BeginTransaction();
                myComm.Transaction = myTran;

                myComm.CommandText = strSql;
                myComm.ExecuteNonQuery();
                myComm.CommandText = strSql1;
                myComm.ExecuteNonQuery();

                myTran.Commit();

                return true;
            }
            catch (Exception exp)
            {
                if (myTran != null)
                    myTran.Rollback();

                strErrMsg = exp.Message;
                return false;
            }
            finally
            {
                if (myTran != null)
                    myTran.Dispose();

                if (myComm != null)
                    myComm.Dispose();

                myComm = null;
                myTran = null;

                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// Loads the trade type, speciality, department, user and title level tables into the
        /// shared m_UserInfo.DidscDS, each under its own name. A table already in the data set is
        /// not loaded again. Nothing is returned except success or failure, and callers read the
        /// tables from DidscDS.
        /// </summary>
        public bool ReadProjectPlanInfoDiscDataSet(out string strErrMsg)
        {
            strErrMsg = "";

            BelralinCommand myComm = null;
            BelralinDataAdapter myAdapter = null;
            string[] strTableNames = new string[] { "tbTradeTypeDic", "TBSPECIALITYDIC", "TBDEPART", "TBUSERINFO" ,"tbCertTitleLevelDic"};
            string strTableName;

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;

            try
            {
                myComm = m_UserInfo.CreateCommand();
                myAdapter = m_UserInfo.CreateDataAdapter(myComm);

                foreach (string strName in strTableNames)
                {
                    strTableName = strName;

                    // Contains makes this a load-once cache. Rows changed in the database after
                    // the first load are not picked up by later calls.
                    if (!m_UserInfo.DidscDS.Tables.Contains(strTableName))
                    {
                        switch (strTableName)
                        {
                            case "tbTradeTypeDic":
                                myAdapter.SelectCommand.CommandText = "SELECT * FROM tbTradeTypeDic ORDER BY TradeTypeNum";
                                break;
                            case "TBSPECIALITYDIC":
                                myAdapter.SelectCommand.CommandText = "SELECT * FROM TBSPECIALITYDIC ORDER BY SPECIALITYNAME";
                                break;
                            case "TBDEPART":
                                myAdapter.SelectCommand.CommandText = "SELECT * FROM TBDEPART ORDER BY PREDEPARTNUM,SORTNUM";
                                break;
                            case "TBUSERINFO":
                                myAdapter.SelectCommand.CommandText = "SELECT * FROM TBUSERINFO ORDER BY DEPARTNUM,USERNUM";
                                break;
                            case "tbCertTitleLevelDic":
                                myAdapter.SelectCommand.CommandText = "SELECT * FROM tbCertTitleLevelDic order by TitleLevel";
                                break;
                        }

                        // Each table is filled under its own name. Because the loop only visits
                        // the names in strTableNames, every visit has a matching case that sets
                        // the command text before the fill.
                        m_UserInfo.DataAdapterFill(myAdapter, m_UserInfo.DidscDS, strTableName);
                    }
                }

                return true;
            }
            catch (Exception exp)
            {
                strErrMsg = exp.Message;
                return false;
            }
            finally
            {
                if (myComm != null)
                    myComm.Dispose();

                myComm = null;

                m_UserInfo.CloseDbDataAdapter(myAdapter);
                myAdapter = null;

                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// Builds the monthly plan view for one year and month. The data set holds a tbop table of
        /// distinct project codes and names, and a tbOpInfoDetail table of each project's phases
        /// with the project dates and percent. Only projects that have at least one phase row and a
        /// non-null code are included. strFilter is appended after the date condition and so must
        /// start with " and " or be empty.
        /// </summary>
        public DataSet ReadProjectPlanInfoData(string strYear, string strMonth, string strFilter, out string strErrMsg)
        {
            strErrMsg = "";

            DataSet myDS = null;
            BelralinCommand myComm = null;
            BelralinDataAdapter myAdapter = null;
            string strFilter1 = "";
            // strDate is the first day of the requested month and strDate1 the first day of the
            // current month. Their comparison picks which date condition applies.
            string strDate = strYear + "-" + strMonth + "-01";
            string strDate1 = DateTime.Now.ToString("yyyy-MM-01");
            // The {0} slot takes the date condition and the {1} slot the caller's filter, in both
            // queries, so the two tables cover the same projects.
            string strSql = @"SELECT DISTINCT Opcode,OpName from tbOP where tbop.opcode is not null and tbop.opnum in(select opnum from tbOpInfoDetail) and {0} {1}";
            string strSql1 = @"select tbOpInfoDetail.opnum,tbop.opcode,tbop.opname,tbop.bdate,tbop.edate,tbop.[percent],tbOpInfoDetail.DWorkPhaseNum,tbDesignWorkPhaseDic.DWorkPhaseName from tbOpInfoDetail tbOpInfoDetail inner join tbop on tbop.opnum=tbOpInfoDetail.opnum left  join tbDesignWorkPhaseDic on tbDesignWorkPhaseDic.DWorkPhaseNum = tbOpInfoDetail.DWorkPhaseNum where {0} {1}";


			if (m_UserInfo.DataType == DatabaseType.Access)
			{
				strSql1 = @"select tbOpInfoDetail.opnum,tbop.opcode,tbop.opname,tbop.bdate,tbop.edate,tbop.[percent],tbOpInfoDetail.DWorkPhaseNum,tbDesignWorkPhaseDic.DWorkPhaseName from ((tbOpInfoDetail left join tbop on tbop.opnum=tbOpInfoDetail.opnum) left join tbDesignWorkPhaseDic on tbDesignWorkPhaseDic.DWorkPhaseNum = tbOpInfoDetail.DWorkPhaseNum) where {0} {1}";
			}

            // The DateTime.Parse calls run before the try block. A year or month that cannot be
            // parsed throws to the caller instead of filling strErrMsg.
            if (DateTime.Parse(strDate).Date >= DateTime.Parse(strDate1))
            {
                // For the current month or a later one, projects with no dates at all are included
                // as well. A project with only a bdate matches when it began on or before the
                // month. One with only an edate matches when it ends on or after the month. One
                // with both matches when the month lies between them, endpoints included.
                strFilter1 = "((tbop.bdate is null and tbop.edate is null) or (tbop.bdate is not null and tbop.Edate is     null and year(tbop.bdate)*100 + month(tbop.bdate)<={0}) or (tbop.bdate is     null and tbop.Edate is not null and year(tbop.edate)*100 + month(tbop.edate)>={0}) or (tbop.bdate is not null and tbop.edate is not null and year(tbop.bdate)*100 + month(tbop.bdate)<={0} and year(tbop.edate)*100 + month(tbop.edate)>={0}))";
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    // SQLite has no year() or month() functions, so strftime extracts the parts as
                    // text, which SQLite converts to numbers in the arithmetic.
                    strFilter1 = "((tbop.bdate is null and tbop.edate is null) or (tbop.bdate is not null and tbop.Edate is     null and strftime('%Y',tbop.bdate)*100 + strftime('%m',tbop.bdate)<={0}) or (tbop.bdate is     null and tbop.Edate is not null and strftime('%Y',tbop.edate)*100 + strftime('%m',tbop.edate)>={0}) or (tbop.bdate is not null and tbop.edate is not null and strftime('%Y',tbop.bdate)*100 + strftime('%m',tbop.bdate)<={0} and strftime('%Y',tbop.edate)*100 + strftime('%m',tbop.edate)>={0}))";
                }
                // The month number is the year text followed by the month text, compared with
                // year*100+month. It matches only when strMonth has two digits, so a month written
                // without a leading zero yields a number one digit short.
                strFilter1 = string.Format(strFilter1, strYear + strMonth);
            }
            else
            {
                // For a month before the current one the same three cases apply, but projects
                // without any dates are left out.
                strFilter1 = "((tbop.bdate is not null and tbop.Edate is     null  and year(tbop.bdate)*100 + month(tbop.bdate)<={0}) or (tbop.bdate is     null and tbop.Edate is not null and year(tbop.edate)*100 + month(tbop.edate)>={0}) or (tbop.bdate is not null and tbop.edate is not null and year(tbop.bdate)*100 + month(tbop.bdate)<={0} and year(tbop.edate)*100 + month(tbop.edate)>={0}))";
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    strFilter1 = "((tbop.bdate is not null and tbop.Edate is     null   and strftime('%Y',tbop.bdate)*100 + strftime('%m',tbop.bdate)<={0}) or (tbop.bdate is     null and tbop.Edate is not null and strftime('%Y',tbop.edate)*100 + strftime('%m',tbop.edate)>={0}) or (tbop.bdate is not null and tbop.edate is not null and strftime('%Y',tbop.bdate)*100 + strftime('%m',tbop.bdate)<={0} and strftime('%Y',tbop.edate)*100 + strftime('%m',tbop.edate)>={0}))";
                }
                strFilter1 = string.Format(strFilter1, strYear + strMonth);
            }

            // Both queries get the same date condition and caller filter, so every project in the
            // tbop table has its phases in the tbOpInfoDetail table.
            strSql = string.Format(strSql, strFilter1, strFilter);
            strSql1 = string.Format(strSql1, strFilter1, strFilter);

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;

            try
            {
                myDS = new DataSet();
                myComm = m_UserInfo.CreateCommand();
                myComm.CommandText = strSql;
                myAdapter = m_UserInfo.CreateDataAdapter(myComm);
                // Both fills run on one adapter. Only the select text changes between the tbop
                // fill and the tbOpInfoDetail fill, and each result goes into its own named table.
                m_UserInfo.DataAdapterFill(myAdapter, myDS, "tbop");

                myAdapter.SelectCommand.CommandText = strSql1;
                m_UserInfo.DataAdapterFill(myAdapter, myDS, "tbOpInfoDetail");

                return myDS;
            }
            catch (Exception exp)
            {
                strErrMsg = exp.Message;
                return null;
            }
            finally
            {
                if (myDS != null)
                    myDS.Dispose();

                if (myComm != null)
                    myComm.Dispose();

                myComm = null;
                myDS = null;

                m_UserInfo.CloseDbDataAdapter(myAdapter);
                myAdapter = null;

                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// Builds the progress view for one year and month, in the same two-table shape as
        /// ReadProjectPlanInfoData. It only includes projects whose phases already have items in
        /// tbOpItemManage. strFilter must again be empty or start with " and ".
        /// </summary>
        public DataSet ReadProjectJinDuInfoData(string strYear, string strMonth, string strFilter, out string strErrMsg)
        {
            strErrMsg = "";

            DataSet myDS = null;
            BelralinCommand myComm = null;
            BelralinDataAdapter myAdapter = null;
            // A project matches when its bdate falls in the requested month, or when it started
            // earlier and its edate is in that month or later. AND binds tighter than OR, so the
            // edate test reads as (same year and month at or after) or (a later year). Rows with a
            // null bdate never match. int.Parse runs before the try, so a non-numeric year or
            // month throws to the caller.
            string strFilter1 = string.Format(@"((year(tbop.bdate)={0} and month(tbop.bdate)={1}) or  ((year(tbop.bdate)<{0} or (year(tbop.bdate)={0} and month(tbop.bdate)<{1})) and (year(tbop.edate)={0} and month(tbop.edate)>={1} or year(tbop.edate)>{0})))", int.Parse(strYear), int.Parse(strMonth));
            // The nested IN keeps only projects with a phase row whose project also has items in
            // tbOpItemManage.
            string strSql = @"SELECT DISTINCT Opcode,OpName from tbOP where tbop.opcode is not null and tbop.opnum in(select opnum from tbOpInfoDetail where opnum in(select opnum from tbOpItemManage)) and {0} {1}";
            string strSql1 = @"select tbOpInfoDetail.opnum,tbop.opcode,tbop.opname,tbop.bdate,tbop.edate,tbop.[percent],tbOpInfoDetail.DWorkPhaseNum,tbDesignWorkPhaseDic.DWorkPhaseName from tbOpInfoDetail tbOpInfoDetail left join tbop on tbop.opnum = tbOpInfoDetail.opnum left join tbDesignWorkPhaseDic on tbDesignWorkPhaseDic.DWorkPhaseNum = tbOpInfoDetail.DWorkPhaseNum where {0} {1}";

			if (m_UserInfo.DataType == DatabaseType.Access)
			{
				strSql1 = @"select tbOpInfoDetail.opnum,tbop.opcode,tbop.opname,tbop.bdate,tbop.edate,tbop.[percent],tbOpInfoDetail.DWorkPhaseNum,tbDesignWorkPhaseDic.DWorkPhaseName from ((tbOpInfoDetail left join tbop on tbop.opnum = tbOpInfoDetail.opnum) left join tbDesignWorkPhaseDic on tbDesignWorkPhaseDic.DWorkPhaseNum = tbOpInfoDetail.DWorkPhaseNum) where {0} {1}";
			}

            strSql = string.Format(strSql, strFilter1, strFilter);
            strSql1 = string.Format(strSql1, strFilter1, strFilter);

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;

            try
            {
                myDS = new DataSet();
                myComm = m_UserInfo.CreateCommand();
                myComm.CommandText = strSql;
                myAdapter = m_UserInfo.CreateDataAdapter(myComm);
                m_UserInfo.DataAdapterFill(myAdapter, myDS, "tbop");

                myAdapter.SelectCommand.CommandText = strSql1;
                m_UserInfo.DataAdapterFill(myAdapter, myDS, "tbOpInfoDetail");

                return myDS;
            }
            catch (Exception exp)
            {
                strErrMsg = exp.Message;
                return null;
            }
            finally
            {
                if (myDS != null)
                    myDS.Dispose();

                if (myComm != null)
                    myComm.Dispose();

                myComm = null;
                myDS = null;

                m_UserInfo.CloseDbDataAdapter(myAdapter);
                myAdapter = null;

                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// Returns the tbOpItemManage rows for one project and phase. A string column "a" is added,
        /// holding each row's BeginDate and EndDate as two yyyy-MM-dd values joined by "|".
        /// </summary>
        public DataTable ReadProjectPlanItemData(string strOpNum, string strDWorkPhaseNum, out string strErrMsg)
        {
            strErrMsg = "";

            DataTable myDataTable = null;
            BelralinCommand myComm = null;
            BelralinDataAdapter myAdapter = null;
            string strSql = "select * from tbOpItemManage where OpNum=@OpNum and DWorkPhaseNum=@DWorkPhaseNum";

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;

            try
            {
                myDataTable = new DataTable();
                myComm = m_UserInfo.CreateCommand();
                myComm.CommandText = strSql;
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", strOpNum, -1));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@DWorkPhaseNum", strDWorkPhaseNum, -1));
                myAdapter = m_UserInfo.CreateDataAdapter(myComm);
                m_UserInfo.DataAdapterFill(myAdapter, myDataTable);

                // Column "a" is added after the fill, so it is not part of the database row. Its
                // text is built from the two date columns.
                myDataTable.Columns.Add("a", typeof(string));
                foreach (DataRow row in myDataTable.Rows)
                {
                    // The DateTime casts throw when either date is DBNull. The catch then returns
                    // null for the whole call.
                    row["a"] = ((DateTime)row["BeginDate"]).ToString("yyyy-MM-dd") + "|" + ((DateTime)row["EndDate"]).ToString("yyyy-MM-dd");
                }

                return myDataTable;
            }
            catch (Exception exp)
            {
                strErrMsg = exp.Message;
                return null;
            }
            finally
            {
                if (myDataTable != null)
                    myDataTable.Dispose();

                if (myComm != null)
                    myComm.Dispose();

                myComm = null;
                myDataTable = null;

                m_UserInfo.CloseDbDataAdapter(myAdapter);
                myAdapter = null;

                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// Returns the work entries of one project phase, with the user name, and the item name
        /// taken from a sub-select. It includes entries tied to the given item and entries with no
        /// item at all.
        /// </summary>
        public DataTable ReadProjectPlanItemUserData(string strOpNum, string strDWorkPhaseNum, string strItemNum, out string strErrMsg)
        {
            strErrMsg = "";

            DataTable myDataTable = null;
            BelralinCommand myComm = null;
            BelralinDataAdapter myAdapter = null;
            // The sub-select returns the one item name for the entry's ItemNum, and null when the
            // entry has no item.
            string strSql = @"select tbWorkDeed.DeedNum,tbWorkDeed.UserNum,tbWorkDeed.OpNum,tbWorkDeed.DWorkPhaseNum,tbWorkDeed.ItemNum,tbWorkDeed.RegDate,tbWorkDeed.EDate,tbWorkDeed.TakeonPart,tbWorkDeed.SpecialtyName,tbWorkDeed.FinishThing,tbWorkDeed.AwardThing,tbWorkDeed.Authenticator,tbWorkDeed.LinkPhone,tbUserInfo.UserName, (select itemname from tbOpItemManage where id=tbWorkDeed.ItemNum) as itemname from tbWorkDeed tbWorkDeed left join tbUserInfo on tbUserInfo.UserNum = tbWorkDeed.UserNum where tbWorkDeed.OpNum={0} and DWorkPhaseNum={1} and (ItemNum is null or ItemNum={2})";
            // The three format slots become parameter names, so the filter values are bound as
            // parameters rather than pasted into the text.
            strSql = string.Format(strSql, "@OpNum", "@DWorkPhaseNum", "@ItemNum");

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;

            try
            {
                myDataTable = new DataTable();
                myComm = m_UserInfo.CreateCommand();
                myComm.CommandText = strSql;
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", strOpNum, -1));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@DWorkPhaseNum", strDWorkPhaseNum, -1));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@ItemNum", strItemNum, -1));
                myAdapter = m_UserInfo.CreateDataAdapter(myComm);
                m_UserInfo.DataAdapterFill(myAdapter, myDataTable);

                return myDataTable;
            }
            catch (Exception exp)
            {
                strErrMsg = exp.Message;
                return null;
            }
            finally
            {
                if (myDataTable != null)
                    myDataTable.Dispose();

                if (myComm != null)
                    myComm.Dispose();

                myComm = null;
                myDataTable = null;

                m_UserInfo.CloseDbDataAdapter(myAdapter);
                myAdapter = null;

                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// Loads everything needed to edit one phase sub-item into four named tables. tbop holds
        /// the project header, and tbOpInfoDetail holds the phase row plus the project's bdate,
        /// edate, percent and buildarea. tbOpItemManage holds the item, and tbWorkDeed holds the
        /// entries for that item or for no item. UpdateProjectPlanItemDetails takes this data set
        /// back.
        /// </summary>
        public DataSet ReadProjectPlanInfoDetailData(string strOpNum, string strDWorkPhaseNum, string strID, out string strErrMsg)
        {
            strErrMsg = "";

            DataSet myDS = null;
            BelralinCommand myComm = null;
            BelralinDataAdapter myAdapter = null;
            string strSql = "SELECT tbop.OpCode,tbop.OpName,tbop.OpSize,tbTradeTypeDic.TradeTypeName FROM tbOp tbOp  left join tbTradeTypeDic tbTradeTypeDic on tbTradeTypeDic.TradeTypeNum = tbOp.OpTypeNum where tbop.OpNum=@OpNum";
            string strSql1 = @"select tbOpInfoDetail.*,tbop.bdate,tbop.edate,tbop.[percent],tbop.buildarea from tbOpInfoDetail left join tbop on tbop.opnum=tbOpInfoDetail.opnum where tbOpInfoDetail.opnum=@OpNum and tbOpInfoDetail.DWorkPhaseNum=@DWorkPhaseNum";
            string strSql2 = "select * from tbOpItemManage where ID=@ID";
            string strSql3 = @"select tbWorkDeed.DeedNum,tbWorkDeed.UserNum,tbWorkDeed.OpNum,tbWorkDeed.DWorkPhaseNum,tbWorkDeed.ItemNum,tbWorkDeed.RegDate,tbWorkDeed.EDate,tbWorkDeed.TakeonPart,tbWorkDeed.corpname,tbWorkDeed.level,tbWorkDeed.SpecialtyName,tbWorkDeed.FinishThing,tbWorkDeed.AwardThing,tbWorkDeed.Authenticator,tbWorkDeed.LinkPhone,tbUserInfo.UserName, (select itemname from tbOpItemManage where id=tbWorkDeed.ItemNum) as itemname from tbWorkDeed tbWorkDeed left join tbUserInfo on tbUserInfo.UserNum = tbWorkDeed.UserNum where tbWorkDeed.OpNum=@OpNum and DWorkPhaseNum=@DWorkPhaseNum and (ItemNum is null or ItemNum=@ItemNum)";


            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;

            try
            {
                myDS = new DataSet();
                myComm = m_UserInfo.CreateCommand();
                myComm.CommandText = strSql;
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", strOpNum, -1));
                myAdapter = m_UserInfo.CreateDataAdapter(myComm);
                m_UserInfo.DataAdapterFill(myAdapter, myDS, "tbop");

                // The @OpNum parameter from the header query stays on the command, and only
                // @DWorkPhaseNum is added for the phase query.
                myAdapter.SelectCommand.CommandText = strSql1;
                myAdapter.SelectCommand.Parameters.Add(m_UserInfo.CreateParamter("@DWorkPhaseNum", strDWorkPhaseNum, -1));
                m_UserInfo.DataAdapterFill(myAdapter, myDS, "tbOpInfoDetail");

                myAdapter.SelectCommand.CommandText = strSql2;
                // The item query needs only @ID, so the earlier parameters are removed first. The
                // entry query then rebinds all three, with strID serving as the item number.
                myAdapter.SelectCommand.Parameters.Clear();
                myAdapter.SelectCommand.Parameters.Add(m_UserInfo.CreateParamter("@ID", strID, -1));
                m_UserInfo.DataAdapterFill(myAdapter, myDS, "tbOpItemManage");

                myAdapter.SelectCommand.CommandText = strSql3;
                myAdapter.SelectCommand.Parameters.Clear();
                myAdapter.SelectCommand.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", strOpNum, -1));
                myAdapter.SelectCommand.Parameters.Add(m_UserInfo.CreateParamter("@DWorkPhaseNum", strDWorkPhaseNum, -1));
                myAdapter.SelectCommand.Parameters.Add(m_UserInfo.CreateParamter("@ItemNum", strID, -1));
                m_UserInfo.DataAdapterFill(myAdapter, myDS, "tbWorkDeed");
                // AcceptChanges marks every loaded row as unchanged, so later edits are the only
                // pending changes in the data set.
                myDS.AcceptChanges();

                return myDS;
            }
            catch (Exception exp)
            {
                strErrMsg = exp.Message;
                return null;
            }
            finally
            {
                if (myDS != null)
                    myDS.Dispose();

                if (myComm != null)
                    myComm.Dispose();

                myComm = null;
                myDS = null;

                m_UserInfo.CloseDbDataAdapter(myAdapter);
                myAdapter = null;

                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// Saves an edited phase and its sub-item from a data set shaped like the one
        /// ReadProjectPlanInfoDetailData returns. It uses row 0 of tbOpInfoDetail and of
        /// tbOpItemManage. First it checks that the other items of the phase stay inside the phase
        /// dates. In one transaction it then writes the dates and percent to tbop, the phase row to
        /// tbOpInfoDetail, and the item to tbOpItemManage. For a new item it also inserts the rows
        /// of tbWorkDeed.
        /// </summary>
        public bool UpdateProjectPlanItemDetails(DataSet ds, out string strErrMsg)
        {
            strErrMsg = "";

            BelralinTransaction myTran = null;
            BelralinCommand myComm = null;
            object myScalar = null;
            string strSql = "";
            string strItemSql = "";
            string strItemNum;
            string strFields = "";
            string strValues = "";
            bool bIsInsert = false;

            // The phase row is identified by opnum and DWorkPhaseNum, so those two columns are
            // keys only and never appear in the SET list.
            strSql = "UPDATE tbOpInfoDetail SET {0} WHERE opnum=@opnum and DWorkPhaseNum=@DWorkPhaseNum";
            foreach (DataColumn dc in ds.Tables["tbOpInfoDetail"].Columns)
            {
                if (string.Compare(dc.ColumnName, "OpNum", true) == 0)
                    continue;

                if (string.Compare(dc.ColumnName, "DWorkPhaseNum", true) == 0)
                    continue;

                // percent, bdate, edate and BuildArea come from the joined tbop columns. They are
                // written to tbop by a separate statement, not to tbOpInfoDetail.
                if (string.Compare(dc.ColumnName, "percent", true) == 0)
                    continue;

				if (string.Compare(dc.ColumnName, "bdate", true) == 0)
					continue;

				if (string.Compare(dc.ColumnName, "edate", true) == 0)
					continue;

				if (string.Compare(dc.ColumnName, "BuildArea", true) == 0)   //面积
					continue;

                strFields += string.Format(",{0}=@{0}", dc.ColumnName.ToUpper());
            }

            strFields = strFields.Substring(1);
            strSql = string.Format(strSql, strFields);

            strFields = "";
            // Only the first item row decides between insert and update. An ID of DBNull or "-1"
            // marks a new item.
            if (ds.Tables["tbOpItemManage"].Rows[0]["ID"] == System.DBNull.Value || ds.Tables["tbOpItemManage"].Rows[0]["ID"].ToString() == "-1")
            {
                strItemSql = "insert into tbOpItemManage({0}) values({1})";
                foreach (DataColumn dc in ds.Tables["tbOpItemManage"].Columns)
                {
                    // percent is bracket-quoted as a column name in both the insert and the update
                    // list, like elsewhere in this class.
                    if (string.Compare(dc.ColumnName, "percent", true) == 0)
                        strFields += ",[" + dc.ColumnName.ToUpper() + "]";
                    else
                        strFields += "," + dc.ColumnName.ToUpper();

                    strValues += ",@" + dc.ColumnName.ToUpper();
                }

                strFields = strFields.Substring(1);
                strValues = strValues.Substring(1);

                strItemSql = string.Format(strItemSql, strFields, strValues);
            }
            else
            {
                strItemSql = "UPDATE tbOpItemManage SET {0} WHERE ID=@ID";
                foreach (DataColumn dc in ds.Tables["tbOpItemManage"].Columns)
                {
                    if (string.Compare(dc.ColumnName, "ID", true) == 0)
                        continue;

                    if (string.Compare(dc.ColumnName, "percent", true) == 0)
                        strFields += string.Format(",[{0}]=@{0}", dc.ColumnName.ToUpper());
                    else
                        strFields += string.Format(",{0}=@{0}", dc.ColumnName.ToUpper());
                }

                strFields = strFields.Substring(1);

                strItemSql = string.Format(strItemSql, strFields);
            }

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;

            try
            {
                myComm = m_UserInfo.CreateCommand();
                // The earliest start among the phase's other items, excluding the item being
                // edited, must not fall before the phase's new bdate.
                myComm.CommandText = "select min(BeginDate) from tbOpItemManage where OpNum=@OpNum and DWorkPhaseNum=@DWorkPhaseNum and ID<>@ID";
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", ds.Tables["tbOpItemManage"].Rows[0]["OpNum"], -1));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@DWorkPhaseNum", ds.Tables["tbOpItemManage"].Rows[0]["DWorkPhaseNum"], -1));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@ID", ds.Tables["tbOpItemManage"].Rows[0]["ID"], -1));
                myScalar = myComm.ExecuteScalar();
                // The dates are compared as dates only. For example, another item starting one day
                // before the new bdate rejects the save with a message, before any transaction
                // starts.
                if (myScalar != null && myScalar != System.DBNull.Value && DateTime.Parse(myScalar.ToString()).Date < ((DateTime)ds.Tables["tbOpInfoDetail"].Rows[0]["bdate"]).Date)
                {
                    strErrMsg = "当前阶段下面存在一个子项开始时间早于当前新的阶段开始时间，请重新调整阶段开始时间！";
                    return false;
                }
                // The same parameters are reused for the mirror check: the latest end among the
                // other items must not fall after the phase's new edate.
                myComm.CommandText = "select max(EndDate) from tbOpItemManage where OpNum=@OpNum and DWorkPhaseNum=@DWorkPhaseNum and ID<>@ID";
                myScalar = myComm.ExecuteScalar();
                if (myScalar != null && myScalar != System.DBNull.Value && DateTime.Parse(myScalar.ToString()).Date > ((DateTime)ds.Tables["tbOpInfoDetail"].Rows[0]["edate"]).Date)
                {
                    strErrMsg = "当前阶段下面存在一个子项结束时间大于当前新的阶段结束时间，请重新调整阶段结束时间！";
                    return false;
                }

                // The transaction begins only after both checks pass, so a rejected save writes
                // nothing.
                myTran = m_UserInfo.BeginTransaction();
                myComm.Transaction = myTran;

                // A missing percent is stored as 0, both in the row and in the tbop update below.
                if (ds.Tables["tbOpInfoDetail"].Rows[0]["percent"] == System.DBNull.Value)
                    ds.Tables["tbOpInfoDetail"].Rows[0]["percent"] = 0;

                myComm.Parameters.Clear();
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@percent", ds.Tables["tbOpInfoDetail"].Rows[0]["percent"], -1));

                // BuildArea is written only when the row has a value, so a null area leaves the
                // existing tbop value untouched.
                if (ds.Tables["tbOpInfoDetail"].Rows[0]["BuildArea"] == System.DBNull.Value)
                {
                    // bdate and edate go into the text as quoted yyyy-MM-dd literals, while
                    // percent, BuildArea and opnum are parameters added in the order they appear
                    // in the statement.
                    myComm.CommandText = string.Format("update tbop set bdate='{0}',edate='{1}',[percent]=@percent where opnum=@opnum", ((DateTime)ds.Tables["tbOpInfoDetail"].Rows[0]["bdate"]).ToString("yyyy-MM-dd"), ((DateTime)ds.Tables["tbOpInfoDetail"].Rows[0]["edate"]).ToString("yyyy-MM-dd"));
                }
                else
                {
                    myComm.CommandText = string.Format("update tbop set bdate='{0}',edate='{1}',[percent]=@percent,BuildArea=@BuildArea where opnum=@opnum", ((DateTime)ds.Tables["tbOpInfoDetail"].Rows[0]["bdate"]).ToString("yyyy-MM-dd"), ((DateTime)ds.Tables["tbOpInfoDetail"].Rows[0]["edate"]).ToString("yyyy-MM-dd"));
                    myComm.Parameters.Add(m_UserInfo.CreateParamter("@BuildArea", ds.Tables["tbOpInfoDetail"].Rows[0]["BuildArea"], -1));
                }

                myComm.Parameters.Add(m_UserInfo.CreateParamter("@opnum", ds.Tables["tbOpInfoDetail"].Rows[0]["opnum"], -1));
                myComm.ExecuteNonQuery();
                myComm.Parameters.Clear();

                myComm.CommandText = strSql;

                // This loop binds the phase row's columns for the SET list, using the same
                // upper-case names and the same type-to-code mapping as the other writes in this
                // class.
                foreach (DataColumn dc in ds.Tables["tbOpInfoDetail"].Columns)
                {
                    if (string.Compare(dc.ColumnName, "OpNum", true) == 0)
                        continue;

                    if (string.Compare(dc.ColumnName, "DWorkPhaseNum", true) == 0)
                        continue;

                    if (string.Compare(dc.ColumnName, "percent", true) == 0)
                        continue;

					if (string.Compare(dc.ColumnName, "bdate", true) == 0)
						continue;

					if (string.Compare(dc.ColumnName, "edate", true) == 0)
						continue;


                    if (dc.DataType == typeof(byte[]))
                    {
                        myComm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), ds.Tables["tbOpInfoDetail"].Rows[0][dc.ColumnName], 1));
                    }
                    else if (dc.DataType == typeof(DateTime))
                    {
                        myComm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), ds.Tables["tbOpInfoDetail"].Rows[0][dc.ColumnName], 2));
                    }
                    else
                    {
                        myComm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), ds.Tables["tbOpInfoDetail"].Rows[0][dc.ColumnName], -1));
                    }
                }

                // The two key parameters are added last because they belong to the WHERE clause at
                // the end of the statement.
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@opnum", ds.Tables["tbOpInfoDetail"].Rows[0]["opnum"], -1));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@DWorkPhaseNum", ds.Tables["tbOpInfoDetail"].Rows[0]["DWorkPhaseNum"], -1));
                myComm.ExecuteNonQuery();

                myComm.Parameters.Clear();

                // A new item takes the largest ID plus one, or 1 when the table is empty. The ID
                // is written into the row so the insert and the work entries use it.
                if (ds.Tables["tbOpItemManage"].Rows[0]["ID"].ToString() == "" || ds.Tables["tbOpItemManage"].Rows[0]["ID"].ToString() == "-1")
                {
                    bIsInsert = true;
                    myComm.CommandText = "select max(ID) from tbOpItemManage";
                    myScalar = myComm.ExecuteScalar();
                    if (myScalar != null && myScalar != System.DBNull.Value && int.Parse(myScalar.ToString()) > 0)
                        ds.Tables["tbOpItemManage"].Rows[0]["ID"] = int.Parse(myScalar.ToString()) + 1;
                    else
                        ds.Tables["tbOpItemManage"].Rows[0]["ID"] = 1;
                }

                myComm.CommandText = strItemSql;

                foreach (DataColumn dc in ds.Tables["tbOpItemManage"].Columns)
                {
                    // On update the ID column is left out of the SET parameters and bound once as
                    // @ID after the loop.
                    if (!bIsInsert && string.Compare(dc.ColumnName, "ID", true) == 0)
                        continue;

                    if (dc.DataType == typeof(byte[]))
                    {
                        myComm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), ds.Tables["tbOpItemManage"].Rows[0][dc.ColumnName], 1));
                    }
                    else if (dc.DataType == typeof(DateTime))
                    {
                        myComm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), ds.Tables["tbOpItemManage"].Rows[0][dc.ColumnName], 2));
                    }
                    else
                    {
                        myComm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), ds.Tables["tbOpItemManage"].Rows[0][dc.ColumnName], -1));
                    }
                }

                if (!bIsInsert)
                    myComm.Parameters.Add(m_UserInfo.CreateParamter("@ID", ds.Tables["tbOpItemManage"].Rows[0]["ID"], -1));

                myComm.ExecuteNonQuery();

                strItemNum = ds.Tables["tbOpItemManage"].Rows[0]["ID"].ToString(); ;

                // Work entries are copied only for a newly inserted item. They run on the same
                // command, so they share this transaction and roll back with it on any error.
                if (bIsInsert)
                    SaveProjectUserWorkDeedInfoForDataTable(myComm, ds.Tables["tbWorkDeed"], strItemNum);
                myTran.Commit();

                return true;
            }
            catch (Exception exp)
            {
                if (myTran != null)
                    myTran.Rollback();

                strErrMsg = exp.Message;
                return false;
            }
            finally
            {
                if (myTran != null)
                    myTran.Dispose();

                if (myComm != null)
                    myComm.Dispose();

                myComm = null;
                myTran = null;

                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// Deletes one sub-item and all work entries tied to it in one transaction. It refuses when
        /// the item already shows progress.
        /// </summary>
        public bool DeleteProjectPlanItemInfo(string strID, out string strErrMsg)
        {
            strErrMsg = "";

            BelralinTransaction myTran = null;
            BelralinCommand myComm = null;
            string strSql = "delete tbOpItemManage where ID=@ID";
            string strSql1 = "delete tbWorkDeed where ItemNum=@ID";
            if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSql = "delete from tbOpItemManage where ID=@ID";
                strSql1 = "delete from tbWorkDeed     where ItemNum=@ID";
            }

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;

            try
            {
                myComm = m_UserInfo.CreateCommand();
                // A percent above zero means progress has been recorded, and the method returns
                // false with a message instead of deleting. int.Parse expects the stored value to
                // be a whole number.
                myComm.CommandText = "select [percent] from tbOpItemManage where id=@ID";
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@ID", strID, -1));
                object myScalar = myComm.ExecuteScalar();
                if (myScalar != null && myScalar != System.DBNull.Value && int.Parse(myScalar.ToString()) > 0)
                {
                    strErrMsg = "当前项目阶段子项已经开始了生成进度，不能被删除！";
                    return false;
                }
                // The @ID parameter bound for the progress check also binds both deletes, which
                // only change the command text.
                myTran = m_UserInfo.BeginTransaction();
                myComm.Transaction = myTran;

                myComm.CommandText = strSql;
                myComm.ExecuteNonQuery();
                myComm.CommandText = strSql1;
                myComm.ExecuteNonQuery();

                myTran.Commit();

                return true;
            }
            catch (Exception exp)
            {
                if (myTran != null)
                    myTran.Rollback();

                strErrMsg = exp.Message;
                return false;
            }
            finally
            {
                if (myTran != null)
                    myTran.Dispose();

                if (myComm != null)
                    myComm.Dispose();

                myComm = null;
                myTran = null;

                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// Inserts every row of dt into tbWorkDeed under item strItemNum, on the caller's command
        /// and within whatever transaction it carries. There is no catch here, so any failure goes
        /// to the caller, whose catch rolls the transaction back. Each row is updated in place with
        /// the item number and the DeedNum it receives.
        /// </summary>
        public void SaveProjectUserWorkDeedInfoForDataTable(BelralinCommand comm, DataTable dt, string strItemNum)
        {
            object myScalar = null;
            string strSql = @"insert into tbWorkDeed(UserNum,OpNum,DWorkPhaseNum,ItemNum,RegDate,EDate,TakeonPart,SpecialtyName,FinishThing,AwardThing,Authenticator,LinkPhone,DeedNum) values(@UserNum,@OpNum,@DWorkPhaseNum,@ItemNum,@RegDate,@EDate,@TakeonPart,@SpecialtyName,@FinishThing,@AwardThing,@Authenticator,@LinkPhone,@DeedNum)";

            foreach (DataRow dr in dt.Rows)
            {
                // Parameters are cleared at the top of each pass, because the previous row's
                // insert left its full set on the shared command.
                comm.Parameters.Clear();
                dr.BeginEdit();
                dr["ItemNum"] = strItemNum;
                // The maximum is read again for every row, so each one sees the insert before it.
                // For example, a maximum of 7 gives the first row 8 and the next row 9.
                comm.CommandText = "select max(DeedNum) from tbWorkDeed";
                myScalar = comm.ExecuteScalar();
                if (myScalar != null && myScalar != System.DBNull.Value && int.Parse(myScalar.ToString()) > 0)
                    dr["DeedNum"] = int.Parse(myScalar.ToString()) + 1;
                else
                    dr["DeedNum"] = 1;
                dr.EndEdit();
                comm.CommandText = strSql;
                comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"], -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", dr["OpNum"], -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@DWorkPhaseNum", dr["DWorkPhaseNum"], -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@ItemNum", dr["ItemNum"], -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@RegDate", dr["RegDate"], 2));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@EDate", dr["EDate"], 2));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@TakeonPart", dr["TakeonPart"], -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@SpecialtyName", dr["SpecialtyName"], -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@FinishThing", dr["FinishThing"], -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@AwardThing", dr["AwardThing"], -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@Authenticator", dr["Authenticator"], -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@LinkPhone", dr["LinkPhone"], -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@DeedNum", dr["DeedNum"], -1));
                // The column list here has no corpname or level, so the values those columns
                // receive for these rows come from the database, not from dt.
                comm.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Inserts or updates one work entry for a user on a project, phase and item. It refuses
        /// when the same user already has a different entry for that combination. A new entry gets
        /// DeedNum as the maximum plus one, written into dr and cleared again if the save fails.
        /// </summary>
        public bool SaveProjectUserWorkDeedInfo(DataRow dr, out string strErrMsg)
        {
            strErrMsg = "";

            BelralinTransaction myTran = null;
            BelralinCommand myComm = null;
            object myScalar = null;
            bool bIsInsert = false;
            string strInsert = @"insert into tbWorkDeed(UserNum,OpNum,DWorkPhaseNum,ItemNum,RegDate,EDate,TakeonPart,SpecialtyName,FinishThing,AwardThing,Authenticator,LinkPhone,DeedNum,corpname,level) values(@UserNum,@OpNum,@DWorkPhaseNum,@ItemNum,@RegDate,@EDate,@TakeonPart,@SpecialtyName,@FinishThing,@AwardThing,@Authenticator,@LinkPhone,@DeedNum,@corpname,@level)";
            string strUpdate = @"update tbWorkDeed set UserNum=@UserNum,OpNum=@OpNum,DWorkPhaseNum=@DWorkPhaseNum,ItemNum=@ItemNum,RegDate=@RegDate,EDate=@EDate,TakeonPart=@TakeonPart,SpecialtyName=@SpecialtyName,FinishThing=@FinishThing,AwardThing=@AwardThing,Authenticator=@Authenticator,LinkPhone=@LinkPhone,corpname=@corpname,level=@level  where DeedNum=@DeedNum";


            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;

            try
            {
                myComm = m_UserInfo.CreateCommand();
                // The duplicate check matches on project, phase, item and user. It runs before the
                // transaction, and its parameters are cleared before the save reuses the command.
                myComm.CommandText = "select DeedNum from tbWorkDeed where Opnum=@OpNum and DWorkPhaseNum=@DWorkPhaseNum and ItemNum=@ItemNum and UserNum=@UserNum";
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", dr["OpNum"], -1));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@DWorkPhaseNum", dr["DWorkPhaseNum"], -1));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@ItemNum", dr["ItemNum"], -1));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"], -1));
                myScalar = myComm.ExecuteScalar();
                myComm.Parameters.Clear();
                // A match with the row's own DeedNum is the entry being edited. A new row, whose
                // DeedNum is "" or "-1", rejects any match.
                if (myScalar != null && myScalar != System.DBNull.Value && myScalar.ToString() != dr["DeedNum"].ToString())
                {
                    strErrMsg = "此人员已经存在，请重新输入！";
                    return false;
                }

                myTran = m_UserInfo.BeginTransaction();
                myComm.Transaction = myTran;

                // A new entry takes the largest DeedNum in tbWorkDeed plus one, or 1 for an empty
                // table, inside the transaction.
                if (dr["DeedNum"].ToString() == "" || dr["DeedNum"].ToString() == "-1")
                {
                    bIsInsert = true;
                    myComm.CommandText = "select max(DeedNum) from tbWorkDeed";
                    myScalar = myComm.ExecuteScalar();
                    if (myScalar != null && myScalar != System.DBNull.Value && int.Parse(myScalar.ToString()) > 0)
                        dr["DeedNum"] = int.Parse(myScalar.ToString()) + 1;
                    else
                        dr["DeedNum"] = 1;
                }

                // Both statements use the same fifteen parameter names. The insert list and the
                // update SET list cover the same columns, with DeedNum used as the key in the
                // update's WHERE.
                if (bIsInsert)
                    myComm.CommandText = strInsert;
                else
                    myComm.CommandText = strUpdate;
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"], -1));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", dr["OpNum"], -1));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@DWorkPhaseNum", dr["DWorkPhaseNum"], -1));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@ItemNum", dr["ItemNum"], -1));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@RegDate", dr["RegDate"], 2));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@EDate", dr["EDate"], 2));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@TakeonPart", dr["TakeonPart"], -1));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@SpecialtyName", dr["SpecialtyName"], -1));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@FinishThing", dr["FinishThing"], -1));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@AwardThing", dr["AwardThing"], -1));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@Authenticator", dr["Authenticator"], -1));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@LinkPhone", dr["LinkPhone"], -1));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@DeedNum", dr["DeedNum"], -1));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@corpname", dr["corpname"], -1));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@level", dr["level"], -1));
                myComm.ExecuteNonQuery();

                myTran.Commit();

                return true;
            }
            catch (Exception exp)
            {
                if (myTran != null)
                    myTran.Rollback();

                strErrMsg = exp.Message;

                // Clearing the assigned DeedNum lets the same row be saved again as a new entry.
                if (bIsInsert)
                    dr["DeedNum"] = System.DBNull.Value;

                return false;
            }
            finally
            {
                if (myTran != null)
                    myTran.Dispose();

                if (myComm != null)
                    myComm.Dispose();

                myComm = null;
                myTran = null;

                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// Deletes one work entry by DeedNum, in a single statement with no transaction. Access and
        /// SQLite get the DELETE FROM form.
        /// </summary>
        public bool DeleteUserWorkDeedInfo(string strID, out string strErrMsg)
        {
            strErrMsg = "";

            BelralinCommand myComm = null;
            string strSql = "delete tbWorkDeed where DeedNum=@DeedNum";
            if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                strSql = "delete from tbWorkDeed where DeedNum=@DeedNum";

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;

            try
            {
                myComm = m_UserInfo.CreateCommand();
                myComm.CommandText = strSql;
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@DeedNum", strID, -1));
                myComm.ExecuteNonQuery();
                return true;
            }
            catch (Exception exp)
            {
                strErrMsg = exp.Message;
                return false;
            }
            finally
            {
                if (myComm != null)
                    myComm.Dispose();

                myComm = null;

                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// Like SaveProjectUserWorkDeedInfo, but it also stores the person's name, ID type and ID
        /// card and the project name, size and phase. The entry is written from dr as an insert or
        /// an update with the same DeedNum handling.
        /// </summary>
        public bool SaveProjectWorkDeedInfo(DataRow dr, out string strErrMsg)
        {
            strErrMsg = "";

            BelralinTransaction myTran = null;
            BelralinCommand myComm = null;
            object myScalar = null;
            bool bIsInsert = false;
			string strInsert = @"insert into tbWorkDeed(UserNum,UserName,IDTypeNum,IDCard,OpNum,DWorkPhaseNum,ItemNum,RegDate,EDate,TakeonPart,SpecialtyName,FinishThing,AwardThing,Authenticator,LinkPhone,ProjectName,ProjectSize,WorkPhase,DeedNum,corpname,level) values(@UserNum,@UserName,@IDTypeNum,@IDCard,@OpNum,@DWorkPhaseNum,@ItemNum,@RegDate,@EDate,@TakeonPart,@SpecialtyName,@FinishThing,@AwardThing,@Authenticator,@LinkPhone,@ProjectName,@ProjectSize,@WorkPhase,@DeedNum,@corpname,@level)";
            string strUpdate = @"update tbWorkDeed set UserNum=@UserNum,UserName=@UserName,IDTypeNum=@IDTypeNum,IDCard=@IDCard,OpNum=@OpNum,DWorkPhaseNum=@DWorkPhaseNum,ItemNum=@ItemNum,RegDate=@RegDate,EDate=@EDate,TakeonPart=@TakeonPart,SpecialtyName=@SpecialtyName,FinishThing=@FinishThing,AwardThing=@AwardThing,Authenticator=@Authenticator,LinkPhone=@LinkPhone,ProjectName=@ProjectName,ProjectSize=@ProjectSize,WorkPhase=@WorkPhase,corpname=@corpname,level=@level  where DeedNum=@DeedNum";


            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;

            try
            {
                myComm = m_UserInfo.CreateCommand();
                // The duplicate check runs only when the row has a user number. Entries without
                // one, empty or "-1", are saved without it.
                if (dr["UserNum"].ToString() != "" && dr["UserNum"].ToString() != "-1")
                {
                    // This check ignores ItemNum, so one user may hold a single entry per project
                    // and phase, whatever item it belongs to.
                    myComm.CommandText = "select DeedNum from tbWorkDeed where Opnum=@OpNum and DWorkPhaseNum=@DWorkPhaseNum  and UserNum=@UserNum";
                    myComm.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", dr["OpNum"], -1));
                    myComm.Parameters.Add(m_UserInfo.CreateParamter("@DWorkPhaseNum", dr["DWorkPhaseNum"], -1));
                    myComm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"], -1));
                    myScalar = myComm.ExecuteScalar();
                    myComm.Parameters.Clear();
                    if (myScalar != null && myScalar != System.DBNull.Value && myScalar.ToString() != dr["DeedNum"].ToString())
                    {
                        strErrMsg = "此人员已经存在，请重新输入！";
                        return false;
                    }
                }

                myTran = m_UserInfo.BeginTransaction();
                myComm.Transaction = myTran;

                // New entries take the largest DeedNum plus one inside the transaction, the same
                // way as the other work-entry saves.
                if (dr["DeedNum"].ToString() == "" || dr["DeedNum"].ToString() == "-1")
                {
                    bIsInsert = true;
                    myComm.CommandText = "select max(DeedNum) from tbWorkDeed";
                    myScalar = myComm.ExecuteScalar();
                    if (myScalar != null && myScalar != System.DBNull.Value && int.Parse(myScalar.ToString()) > 0)
                        dr["DeedNum"] = int.Parse(myScalar.ToString()) + 1;
                    else
                        dr["DeedNum"] = 1;
                }

                if (bIsInsert)
                    myComm.CommandText = strInsert;
                else
                    myComm.CommandText = strUpdate;
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"], -1));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"], -1));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@IDTypeNum", dr["IDTypeNum"], -1));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["IDCard"], -1));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", dr["OpNum"], -1));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@DWorkPhaseNum", dr["DWorkPhaseNum"], -1));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@ItemNum", dr["ItemNum"], -1));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@RegDate", dr["RegDate"], 2));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@EDate", dr["EDate"], 2));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@TakeonPart", dr["TakeonPart"], -1));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@SpecialtyName", dr["SpecialtyName"], -1));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@FinishThing", dr["FinishThing"], -1));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@AwardThing", dr["AwardThing"], -1));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@Authenticator", dr["Authenticator"], -1));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@LinkPhone", dr["LinkPhone"], -1));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@ProjectName", dr["ProjectName"], -1));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@ProjectSize", dr["ProjectSize"], -1));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@WorkPhase", dr["WorkPhase"], -1));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@corpname", dr["corpname"], -1));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@level", dr["level"], -1));
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@DeedNum", dr["DeedNum"], -1));
                myComm.ExecuteNonQuery();

                myTran.Commit();

                return true;
            }
            catch (Exception exp)
            {
                if (myTran != null)
                    myTran.Rollback();

                strErrMsg = exp.Message;

                if (bIsInsert)
                    dr["DeedNum"] = System.DBNull.Value;

                return false;
            }
            finally
            {
                if (myTran != null)
                    myTran.Dispose();

                if (myComm != null)
                    myComm.Dispose();

                myComm = null;
                myTran = null;

                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// Copies one tbWorkDeed entry, selected by strID as its DeedNum, into tbWorkAch under a
        /// new number. It uses a single INSERT ... SELECT with no transaction.
        /// </summary>
        public bool SaveUserWorkAchInfo(string strID, out string strErrMsg)
        {
            strErrMsg = "";

            BelralinCommand myComm = null;
            object myScalar = null;
            string strNewValue = "-1";
            // The {0} slot receives the new tbWorkAch number as a literal, and the {1} slot the
            // @DeedNum parameter that selects the source entry.
            string strSql = @"insert into tbWorkAch(DeedNum,UserNum,EDate,ProjectName,ProjectSize,WorkPhase,RegDate,TakeonPart,FinishThing,AwardThing,SpecialtyName,OpNum,DWorkPhaseNum,Authenticator,LinkPhone,corpname,Level) select                {0},UserNum,EDate,ProjectName,ProjectSize,WorkPhase,RegDate,TakeonPart,FinishThing,AwardThing,SpecialtyName,OpNum,DWorkPhaseNum,Authenticator,LinkPhone,corpname,Level from tbWorkDeed where DeedNum={1}";


            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;

            try
            {
                myComm = m_UserInfo.CreateCommand();

                // The new number is the largest DeedNum in tbWorkAch plus one, or 1 when the table
                // is empty. For example, a maximum of 12 gives 13.
                myComm.CommandText = "select max(DeedNum) from tbWorkAch";
                myScalar = myComm.ExecuteScalar();
                if (myScalar != null && myScalar != System.DBNull.Value && int.Parse(myScalar.ToString()) > 0)
                    strNewValue = (int.Parse(myScalar.ToString()) + 1).ToString();
                else
                    strNewValue = "1";
                // strNewValue is always produced by integer arithmetic in the lines above, so only
                // a number is placed into the statement text.
                myComm.CommandText = string.Format(strSql, strNewValue, "@DeedNum");
                myComm.Parameters.Add(m_UserInfo.CreateParamter("@DeedNum", strID, -1));

                // When no tbWorkDeed row has the given DeedNum, the statement inserts nothing and
                // the method still returns true.
                myComm.ExecuteNonQuery();

                return true;
            }
            catch (Exception exp)
            {
                strErrMsg = exp.Message;
                return false;
            }
            finally
            {
                if (myComm != null)
                    myComm.Dispose();

                myComm = null;

                m_UserInfo.CloseConnection();
            }
        }

    }
}
