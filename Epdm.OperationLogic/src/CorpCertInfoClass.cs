/*
 * Reads and saves enterprise certificates through a UserInfo object. Each certificate is a
 * tbCorpCertInfo master row with tbCertListInfo detail rows, and UserInfo supplies the connection,
 * commands, adapters, parameters, database type and the shared dictionary DataSet DidscDS. Every
 * public method opens the connection with InitConnection, works on one command, closes everything
 * in finally, and reports failure as false or null with the reason in strErrMsg. Dictionary tables
 * are filled into DidscDS only when absent, so later callers reuse them. Saves run in a
 * transaction, take new keys as the current max plus one, and keep expiry alerts in
 * tbSysAlertManage in step through UpdateCertAlertInfo and DeleteCertAlertInfo on the caller's
 * command. DownloadCorpCertInfo finds the certificate service address, fetches a compressed
 * DataSet and hands it to SaveDownloadCorpCertInfo, which replaces every certificate of one type.
 */
using System;
using System.Data;
using System.Windows.Forms;
namespace Epdm.OperationLogic
{
	/// <summary>
	/// 企业证书信息的操作类
	/// </summary>
	public class CorpCertInfoClass
	{
		#region 成员变量
		/// <summary>
		/// The UserInfo object taken in the constructor; every method reaches the database and the
		/// DidscDS cache only through it, and each method that opens the connection closes it
		/// before returning.
		/// </summary>
		UserInfo m_UserInfo=null;
		#endregion
		#region 成员函数和方法
        /// <summary>
        /// 构造函数
        /// </summary>
		public CorpCertInfoClass()
		{
            m_UserInfo = UserInfo.CreateInstance();
		}
		/// <summary>
		/// 通过 读取企业证书的字典表
        /// 包含证书分类字典表、证书等级字典表、行业类型字典表、行业类型代码表
		/// </summary>
		/// <param name="strErrMsg">返回的出错信息</param>
		/// <returns>成功返回true，不成功返回false</returns>
		public bool ReadCorpCertInfoDiscDataSet(out string strErrMsg)
		{
			strErrMsg="";
            BelralinCommand comm = null;
            BelralinDataAdapter adapter = null;
            // Each name is queried only if DidscDS lacks a table of that name, so a repeated call
            // issues no query for tables already cached.
            string[] dicTables = { "tbCertTypeDic", "tbCertTitleLevelDic", "tbTradeTypeDic", "tbTradeTypeBoundDic" };
            string dicTableName;
            // Opened before the try, so when InitConnection fails the method returns at once with
            // its message and the finally block is not run.
            if(! m_UserInfo.InitConnection(out strErrMsg)) 
                return false;
            try
            {
                // One command and one adapter serve all tables; only the select text changes
                // between fills.
                comm = m_UserInfo.CreateCommand();
                adapter = m_UserInfo.CreateDataAdapter(comm);
                foreach (string dicTable in dicTables)
                {
                    dicTableName = dicTable;
                    if (!m_UserInfo.DidscDS.Tables.Contains(dicTableName))
                    {
                        // A name added to dicTables needs its own case here, because the fill
                        // below runs whatever text the select command currently holds.
                        switch (dicTableName)
                        {
                            case "tbCertTypeDic":
                                adapter.SelectCommand.CommandText = "SELECT * FROM tbCertTypeDic";
                                break;
                            case "tbCertTitleLevelDic":
                                adapter.SelectCommand.CommandText = "SELECT * FROM tbCertTitleLevelDic order by TitleLevel";
                                break;
                            case "tbTradeTypeDic":
                                adapter.SelectCommand.CommandText = "SELECT * FROM tbTradeTypeDic ORDER BY TradeTypeNum";
								break;
							case "tbTradeTypeBoundDic":
								adapter.SelectCommand.CommandText = "SELECT * FROM tbTradeTypeBoundDic ORDER BY TRADETYPENUM";
								break;
                        }
                        // Fills into DidscDS under the dictionary name, which is what makes the
                        // Contains check skip it next time.
                        m_UserInfo.DataAdapterFill(adapter, m_UserInfo.DidscDS, dicTableName);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Tables filled before the failing one stay in DidscDS, so a later call loads only
                // the rest.
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // Runs on success and failure alike; the adapter is released through UserInfo
                // before the connection is closed.
                if (comm != null) comm.Dispose();
                comm = null;
                m_UserInfo.CloseDbDataAdapter(adapter);
                adapter = null;
                m_UserInfo.CloseConnection();
            }
        }
		
        /// <summary>
        /// 通过 读取企业证书的字典表
        /// 包含行业类型字典表、行业类型代码表
        /// </summary>
        /// <param name="strErrMsg">返回的出错信息</param>
        /// <returns>成功返回true，不成功返回false</returns>
        public bool ReadCorpCertTradeTypeAndTradeTypeBoundDiscDataSet(out string strErrMsg)
		{
			strErrMsg="";
			BelralinCommand comm=null;
			BelralinDataAdapter adapter=null;
			// A subset of the list read by ReadCorpCertInfoDiscDataSet; both methods fill the same
			// DidscDS tables, so whichever runs first saves the other its queries.
			string []dicTables={"tbTradeTypeDic","tbTradeTypeBoundDic"};
			string dicTableName;
			if(!m_UserInfo.InitConnection(out strErrMsg)) return false;
			try
			{
				comm=m_UserInfo.CreateCommand();
				adapter=m_UserInfo.CreateDataAdapter(comm);
				foreach(string dicTable in dicTables)
				{
					dicTableName=dicTable;
					// Same cache rule as above: a table already in DidscDS is not reloaded, even
					// if its rows have changed in the database.
					if(!m_UserInfo.DidscDS.Tables.Contains(dicTableName))
					{
						switch(dicTableName)
						{
							case "tbTradeTypeDic":
								adapter.SelectCommand.CommandText="SELECT * FROM tbTradeTypeDic ORDER BY TradeTypeNum";
								break;
							case "tbTradeTypeBoundDic":
								adapter.SelectCommand.CommandText="SELECT * FROM tbTradeTypeBoundDic ORDER BY TRADETYPENUM";
								break;
						}
						m_UserInfo.DataAdapterFill(adapter,m_UserInfo.DidscDS,dicTableName);
					}
				}
				return true;
			}
			catch(Exception ex)
			{
				strErrMsg=ex.Message;
				return false;
			}
			finally
			{
				if(comm!=null) comm.Dispose();
				comm=null;
                m_UserInfo.CloseDbDataAdapter(adapter);
				adapter=null;
                m_UserInfo.CloseConnection();
			}
		}
		/// <summary>
        /// 通过 读取企业自有证书的基本信息表
		/// </summary>
		/// <param name="strErrMsg">返回的错误信息</param>
		/// <returns>成功返回tbCorpCertInfo的DataTable，不成功返回null</returns>
		public DataTable ReadCorpCertInfoDataSet(string strFilter,out string strErrMsg)
		{
			strErrMsg="";
			DataTable dt=null;
            BelralinCommand comm = null;
            BelralinDataAdapter adapter = null;
            // strFilter lands at {0} right after "where (1=1)", so it must be empty or start with
            // " and ". For example " and tbCorpCertInfo.CertCode='A1'" yields "where (1=1)  and
            // tbCorpCertInfo.CertCode='A1' order by ...". Both dictionaries are left-joined, so
            // certificates with no matching type or level still appear with null names.
            string strSelSQL = @"select tbCorpCertInfo.*,tbCertTypeDic.CertTypeName,tbCertTitleLevelDic.TitleLevelName
from tbCorpCertInfo tbCorpCertInfo
left join tbCertTypeDic       on tbCertTypeDic.CertTypeNum     = tbCorpCertInfo.CertTypeNum
left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel= tbCorpCertInfo.TitleLevel
where (1=1) {0} order by tbCorpCertInfo.CertTypeNum";
            // The same query with each join wrapped in parentheses, the nested form Access needs
            // for more than one join.
            string strAccessSelSQL = @"select tbCorpCertInfo.*,tbCertTypeDic.CertTypeName,tbCertTitleLevelDic.TitleLevelName
from ((tbCorpCertInfo 
 left join tbCertTypeDic       on tbCertTypeDic.CertTypeNum     = tbCorpCertInfo.CertTypeNum)
 left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel= tbCorpCertInfo.TitleLevel) 
where (1=1) {0} order by tbCorpCertInfo.CertTypeNum";
			// Both texts are formatted up front; only the one chosen below is used.
			strSelSQL=string.Format(strSelSQL,strFilter);
            strAccessSelSQL = string.Format(strAccessSelSQL, strFilter);
			if(!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                comm = m_UserInfo.CreateCommand();
                // Only DatabaseType.MSSQL gets the plain join text; every other type, SQLite
                // included, runs the parenthesised text.
                if (m_UserInfo.DataType == DatabaseType.MSSQL)
                    comm.CommandText = strSelSQL;
                else
                    comm.CommandText = strAccessSelSQL;
                adapter = m_UserInfo.CreateDataAdapter(comm);
                dt = new DataTable();
                // Fills a new DataTable rather than a DidscDS table, so each call returns fresh
                // rows and leaves the cache untouched.
                m_UserInfo.DataAdapterFill(adapter, dt);
                return dt;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (dt != null) dt.Dispose();
                if (comm != null) comm.Dispose();
                comm = null;
                dt = null;
                m_UserInfo.CloseDbDataAdapter(adapter);
                m_UserInfo.CloseConnection();
                adapter = null;
            }
		}

        /// <summary>
        /// 判断是否存在已经注销的业务
        /// </summary>
        /// <param name="strCertNum">证书序列号</param>
        /// <param name="strErrMsg">返回的错误信息</param>
        /// <returns>如果存在，返回true，不存在返回false</returns>
        public bool IsExistDeleteTrade(string strCertNum, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand comm = null;
            // Counts detail rows of the certificate whose TradeTypeNum is one of the listed codes;
            // any count above zero means true.
            string strSQL = "select count(*) from tbCertListInfo where CertNum=@CertNum and TradeTypeNum in ('330','334','359','800','934','949')";
            try
            {
                // Unlike the other methods, the connection is opened inside the try, so a failed
                // InitConnection still reaches the finally and its CloseConnection call.
                if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
                comm = m_UserInfo.CreateCommand();
                comm.CommandText = strSQL;
                comm.Parameters.Add(m_UserInfo.CreateParamter("@CertNum", strCertNum, -1));
                // count(*) yields one value, converted through its text. Any query or parse error
                // is caught below, so false alone does not tell "none found" from "failed", and
                // callers must look at strErrMsg.
                object nCount = comm.ExecuteScalar();
                if (int.Parse(nCount.ToString()) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception exp)
            {
                strErrMsg = exp.Message;
                return false;
            }
            finally
            {
                if (comm != null) comm.Dispose();
                comm = null;
                m_UserInfo.CloseConnection();
            }
        }
		/// <summary>
		/// 通过 读取企业证书基本信息的字表
		/// </summary>
		/// <param name="strErrMsg">返回的出错信息</param>
		/// <returns>成功返回企业证书基本信息的子表DataTable，不成功返回null</returns>
		public DataTable ReadCorpCertListInfoDataSet(string strCertNum,out string strErrMsg)
		{
			strErrMsg="";
			DataTable dt=null;
			BelralinCommand comm=null;
			BelralinDataAdapter adapter=null;
			// The trade bound is matched on both TradeBoundNum and TradeTypeNum, so a bound row
			// joins only under its own trade type. TradeTypeBoundChildMark is returned again as
			// TradeBoundChildName, the column SaveCorpCertInfo reads back. Rows with IsPriTrade
			// set sort first.
			string strSQL=@"select tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,TradeTypeBoundChildMark as TradeBoundChildName,tbCertTitleLevelDic.TitleLevelName
from tbCertListInfo tbCertListInfo
left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum          = tbCertListInfo.TradeTypeNum
left join tbTradeTypeBoundDic on (tbTradeTypeBoundDic.TradeBoundNum   = tbCertListInfo.TradeBoundNum and tbTradeTypeBoundDic.TradeTypeNum=tbCertListInfo.TradeTypeNum)
left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel       = tbCertListInfo.TitleLevelNum
where tbCertListInfo.CertNum=@CertNum order by tbCertListInfo.IsPriTrade desc";
			// The Access text nests its joins and leaves out the TradeBoundChildName alias, so
			// there the row carries only tbCertListInfo's own TradeTypeBoundChildMark column.
			if(m_UserInfo.DataType==DatabaseType.Access)
			{
				strSQL=@"select tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName
from (((tbCertListInfo 
left join tbTradeTypeDic on tbTradeTypeDic.TradeTypeNum               = tbCertListInfo.TradeTypeNum)
left join tbTradeTypeBoundDic on (tbTradeTypeBoundDic.TradeBoundNum   = tbCertListInfo.TradeBoundNum and tbTradeTypeBoundDic.TradeTypeNum=tbCertListInfo.TradeTypeNum))
left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel       = tbCertListInfo.TitleLevelNum)
where tbCertListInfo.CertNum=@CertNum order by tbCertListInfo.IsPriTrade desc";
			}
			if(!m_UserInfo.InitConnection(out strErrMsg)) return null;
			try
			{
				comm=m_UserInfo.CreateCommand();
				comm.CommandText=strSQL;
				comm.Parameters.Add(m_UserInfo.CreateParamter("@CertNum",strCertNum,-1));
				adapter=m_UserInfo.CreateDataAdapter(comm);
				dt=new DataTable();
				m_UserInfo.DataAdapterFill(adapter,dt);
                // The child-bound table is also cached in DidscDS, loaded only when it is not
                // already there.
                if (!m_UserInfo.DidscDS.Tables.Contains("tbTradeTypeBoundChildManage"))
                {
                // Cleared so the parameterless lookup query carries no leftover @CertNum.
                adapter.SelectCommand.Parameters.Clear();
                adapter.SelectCommand.CommandText="SELECT * FROM tbTradeTypeBoundChildManage ORDER BY ID";
					m_UserInfo.DataAdapterFill(adapter,m_UserInfo.DidscDS,"tbTradeTypeBoundChildManage");
				}
				return dt;
			}
			catch(Exception ex)
			{
				strErrMsg=ex.Message;
				return null;
			}
			finally
			{
				if(dt!=null) dt.Dispose();
				if(comm!=null) comm.Dispose();
				comm=null;
				dt=null;
				m_UserInfo.CloseDbDataAdapter(adapter);
				m_UserInfo.CloseConnection();
				adapter=null;
			}
		}
		/// <summary>
		/// 通过对输入的数据，经过业务逻辑判断后，再存到数据库中
		/// </summary>
		/// <param name="dr">企业证书信息主表的一条记录的数据</param>
		/// <param name="dt">企业证书信息主表对应的明细表的数据</param>
		/// <param name="strErrMsg">返回的出错信息</param>
		/// <returns>成功返回true，失败返回false</returns>
		public bool SaveCorpCertInfo(DataRow dr,DataTable dt,out string strErrMsg)
		{
			strErrMsg="";
			BelralinTransaction trans=null;
			BelralinCommand comm=null;
			object o=null;
			bool bAppend=false;
			// Kept so that a failed insert can put back the caller's original CertNum after a new
			// key was written into dr.
			object oOldNum=dr["CertNum"];
			string strInsertListSQL="insert into tbCertListInfo(CertListNum,CertNum,IsPriTrade,TradeTypeNum,TradeBoundNum,TitleLevelNum,ApproveDate,TradeTypeBoundChildMark) values(@CertListNum,@CertNum,@IsPriTrade,@TradeTypeNum,@TradeBoundNum,@TitleLevelNum,@ApproveDate,@TradeTypeBoundChildMark)";
			// UserID is formatted into the text rather than passed as a parameter. Only the insert
			// records the owner; updates leave UserNum as it was.
			string strInsertSQL=string.Format("insert into tbCorpCertInfo(CertNum,CertTypeNum,CertCode,TitleLevel,AwardDate,AwardDepart,CertEffectDate,CertTradeRange,[memo],IsNewAp,UserNum) values(@CertNum,@CertTypeNum,@CertCode,@TitleLevel,@AwardDate,@AwardDepart,@CertEffectDate,@CertTradeRange,@memo,@IsNewAp,{0})",m_UserInfo.UserID);
			string strUpdateSQL="update tbCorpCertInfo set CertTypeNum=@CertTypeNum,CertCode=@CertCode,TitleLevel=@TitleLevel,AwardDate=@AwardDate,AwardDepart=@AwardDepart,CertEffectDate=@CertEffectDate,CertTradeRange=@CertTradeRange,[memo]=@memo,IsNewAp=@IsNewAp where CertNum=@CertNum";
			if(!m_UserInfo.InitConnection(out strErrMsg)) return false;
			try
			{
				comm=m_UserInfo.CreateCommand();
				// Duplicate check runs before the transaction: another certificate with the same
				// CertTypeNum and CertCode blocks the save. The found CertNum is compared with
				// dr's own, so editing certificate 5 without changing its code finds 5 and passes,
				// while a new row (CertNum empty) that finds 5 is rejected.
				comm.CommandText="select CertNum from tbCorpCertInfo where CertTypeNum=@CertTypeNum and CertCode=@CertCode";
				comm.Parameters.Add(m_UserInfo.CreateParamter("@CertTypeNum",dr["CertTypeNum"],-1));
				comm.Parameters.Add(m_UserInfo.CreateParamter("@CertCode",dr["CertCode"],-1));
				o=comm.ExecuteScalar();
				// Cleared because the same command is reused for every later statement with its
				// own parameter set.
				comm.Parameters.Clear();
				if(o!=null && o!=DBNull.Value && o.ToString()!=dr["CertNum"].ToString())
				{
					strErrMsg=string.Format("当前证书分类下的证书编号：{0} 已经存在！",dr["CertCode"].ToString());
					return false;
				}
				// From here every write, including the alert change, commits or rolls back as one
				// unit.
				trans=m_UserInfo.BeginTransaction();
				comm.Transaction=trans;
				// An empty or "-1" CertNum marks a new certificate; anything else is treated as an
				// update of that number.
				if(dr["CertNum"].ToString()=="" || dr["CertNum"].ToString()=="-1")
				{
					bAppend=true;
					// The new key is the largest existing CertNum plus one, read inside the
					// transaction: a max of 7 gives 8, and an empty table (null max) or a max of 0
					// gives 1. The value is written into dr, so the caller sees the assigned key.
					comm.CommandText="select max(CertNum) from tbCorpCertInfo";
					o=comm.ExecuteScalar();
					if(o!=null && o!=DBNull.Value && int.Parse(o.ToString())>0)
						dr["CertNum"]=int.Parse(o.ToString())+1;
					else
						dr["CertNum"]=1;
				}
				//插入或更新主表的数据
				if(bAppend) comm.CommandText=strInsertSQL;
				else comm.CommandText=strUpdateSQL;
				// @CertNum goes first for the insert and last for the update, matching where the
				// placeholder sits in each statement. This keeps the parameter order equal to the
				// placeholder order for providers that bind by position.
				if(bAppend) comm.Parameters.Add(m_UserInfo.CreateParamter("@CertNum",dr["CertNum"],-1));
				comm.Parameters.Add(m_UserInfo.CreateParamter("@CertTypeNum",dr["CertTypeNum"],-1));
				comm.Parameters.Add(m_UserInfo.CreateParamter("@CertCode",dr["CertCode"],-1));
				comm.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevel",dr["TitleLevel"],-1));
				comm.Parameters.Add(m_UserInfo.CreateParamter("@AwardDate",dr["AwardDate"],2));
				comm.Parameters.Add(m_UserInfo.CreateParamter("@AwardDepart",dr["AwardDepart"],-1));
				comm.Parameters.Add(m_UserInfo.CreateParamter("@CertEffectDate",dr["CertEffectDate"],2));
				comm.Parameters.Add(m_UserInfo.CreateParamter("@CertTradeRange",dr["CertTradeRange"],-1));
				comm.Parameters.Add(m_UserInfo.CreateParamter("@memo",dr["memo"],-1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@IsNewAp", dr["IsNewAp"], -1));
				if(! bAppend) comm.Parameters.Add(m_UserInfo.CreateParamter("@CertNum",dr["CertNum"],-1));
				comm.ExecuteNonQuery();
				comm.Parameters.Clear();
				//处理主要行业类型，设置只能存在一个主要行业，即改变原来设置的主要行业类型
				DataRow[] drs=dt.Select("IsPriTrade=1");
				if(drs!=null && drs.Length>=1)
				{
					comm.CommandText=" update tbCertListInfo set IsPriTrade=0";
					comm.ExecuteNonQuery();
				}
				// All existing detail rows of this certificate are deleted and then every row of
				// dt is inserted again, so dt must hold the complete detail list, not only changed
				// rows. The two texts differ only in "from", which Access and SQLite require.
				if(m_UserInfo.DataType==DatabaseType.MSSQL)
					comm.CommandText="delete tbCertListInfo where CertNum="+dr["CertNum"].ToString();
				else if(m_UserInfo.DataType==DatabaseType.Access || m_UserInfo.DataType==DatabaseType.SQLite)
					comm.CommandText="delete from tbCertListInfo where CertNum="+dr["CertNum"].ToString();
				comm.ExecuteNonQuery();
				//保存一条条的企业证书信息子表的记录
				foreach(DataRow dr1 in dt.Rows)
				{
					// Each detail key is again max plus one, read after the previous insert in the
					// same transaction: three rows with a current max of 10 get 11, 12 and 13. The
					// key is written back into the dt row.
					comm.Parameters.Clear();
					comm.CommandText="select max(CertListNum) from tbCertListInfo";
					o=comm.ExecuteScalar();
					if(o!=null && o!=DBNull.Value && int.Parse(o.ToString())>0)
						dr1["CertListNum"]=int.Parse(o.ToString())+1;
					else
						dr1["CertListNum"]=1;
					comm.CommandText=strInsertListSQL;
					comm.Parameters.Add(m_UserInfo.CreateParamter("@CertListNum",dr1["CertListNum"],-1));
					comm.Parameters.Add(m_UserInfo.CreateParamter("@CertNum",dr["CertNum"],-1));
					comm.Parameters.Add(m_UserInfo.CreateParamter("@IsPriTrade",dr1["IsPriTrade"],-1));
					comm.Parameters.Add(m_UserInfo.CreateParamter("@TradeTypeNum",dr1["TradeTypeNum"],-1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundNum", dr1["TradeBoundNum"], -1));
					comm.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevelNum",dr1["TitleLevelNum"],-1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ApproveDate",dr1["ApproveDate"],2));
					// The detail's child-bound mark comes from the TradeBoundChildName column, the
					// alias produced by ReadCorpCertListInfoDataSet.
					comm.Parameters.Add(m_UserInfo.CreateParamter("@TradeTypeBoundChildMark",dr1["TradeBoundChildName"],-1));
					comm.ExecuteNonQuery();
				}
                //更新证书到期通知函，当不存在证书到期日的数据时，删除已经存在的对应业务预警表中的记录
                if (dr["CertEffectDate"] != null && dr["CertEffectDate"] != DBNull.Value)
                    UpdateCertAlertInfo(comm, dr["CertNum"].ToString(), dr["CertCode"].ToString(), (DateTime)dr["CertEffectDate"]);
                else
                    DeleteCertAlertInfo(comm, dr["CertNum"].ToString());
                // The alert update or delete above ran on the same command and so inside this
                // transaction; the commit makes master, details and alert final together.
                trans.Commit();
				return true;
			}
			catch(Exception ex)
			{
				// Rollback undoes every database write; dt rows keep the CertListNum values
				// assigned during the attempt.
				if(trans!=null) trans.Rollback();
				// Only a new certificate gets its CertNum restored; an update never changed it.
				if(bAppend) dr["CertNum"]=oOldNum;
				strErrMsg=ex.Message;
				return false;
			}
			finally
			{
				if(trans!=null) trans.Dispose();
				if(comm!=null) comm.Dispose();
				comm=null;
				trans=null;
				m_UserInfo.CloseConnection();
			}
		}
		
        /// <summary>
        /// 通过对批量输入的数据，经过业务逻辑判断后，再保存到数据库中
        /// </summary>
        /// <param name="dt">证书信息批量的主表记录</param>
        /// <param name="strErrMsg">返回的出错信息</param>
        /// <returns>成功返回true，失败返回false</returns>
		public bool BatchSaveCorpCertInfo(DataTable dt,string strForeignKey,out string strErrMsg)
		{
			strErrMsg="";
			// Rows must also have ErrMsg and CertNum columns, which are written for every row but
			// not checked here.
			if(!dt.Columns.Contains("CertCode"))
			{
				strErrMsg="证书编号字段不存在";
				return false;
			}
			if(!dt.Columns.Contains("CertTypeName"))
			{
				strErrMsg="证书分类字段不存在";
				return false;
			}
			if(!dt.Columns.Contains("TitleLevelName"))
			{
				strErrMsg="证书等级字段不存在";
				return false;
			}
			if(!dt.Columns.Contains("AwardDepart"))
			{
				strErrMsg="发证部门字段不存在";
				return false;
			}
			BelralinTransaction trans=null;
			BelralinDataAdapter adapter=null;
			BelralinCommand comm=null;
			object o=null;
			string strFields="";
			string strParams="";
			string strInsField="";
			string strInsParam="";
			string strCertTypeNum="";
			string strTitleLevel="";
			DataTable schemaTable=null;
			DataRow[] drs=null;
			// {0} and {1} receive the columns shared by dt and the table, and {2} and {3} the
			// extra CertTypeNum and TitleLevel pair added below when dt lacks them.
			string strInsertSQL="insert into tbCorpCertInfo({0}{2}) values({1}{3})";
			// When dt carries no number columns, the numbers are resolved per row from
			// CertTypeName and TitleLevelName and appended as extra insert fields.
			if(!dt.Columns.Contains("CertTypeNum"))
			{
				strInsField+=",CertTypeNum";
				strInsParam+=",@CertTypeNum";
			}
			if(!dt.Columns.Contains("TitleLevel"))
			{
				strInsField+=",TitleLevel";
				strInsParam+=",@TitleLevel";
			}
			if(!m_UserInfo.InitConnection(out strErrMsg)) return false;
			try
			{
				comm=m_UserInfo.CreateCommand();
				adapter=m_UserInfo.CreateDataAdapter(comm);
				// Only the resulting columns are used, as the list of fields tbCorpCertInfo has.
				adapter.SelectCommand.CommandText="select * from tbCorpCertInfo where RegEngineerTypeNum<0";
				schemaTable=new DataTable();
				m_UserInfo.DataAdapterFill(adapter,schemaTable);
				// Both dictionaries must be in DidscDS because names in dt are translated to
				// numbers through them.
				if(!m_UserInfo.DidscDS.Tables.Contains("tbCertTypeDic"))
				{
					adapter.SelectCommand.CommandText="SELECT * FROM tbCertTypeDic";
					m_UserInfo.DataAdapterFill(adapter,m_UserInfo.DidscDS,"tbCertTypeDic");
				}
				if(!m_UserInfo.DidscDS.Tables.Contains("tbCertTitleLevelDic"))
				{
					adapter.SelectCommand.CommandText="SELECT * FROM tbCertTitleLevelDic order by TitleLevel";
					m_UserInfo.DataAdapterFill(adapter,m_UserInfo.DidscDS,"tbCertTitleLevelDic");
				}
				// A field is inserted only when dt has a column of that name. Names are
				// upper-cased for both field and parameter, and Memo is bracketed, so columns
				// CertCode, AwardDepart and memo give "CERTCODE,AWARDDEPART,[MEMO]" and
				// "@CERTCODE,@AWARDDEPART,@MEMO".
				foreach(DataColumn dc in schemaTable.Columns)
				{
					if(!dt.Columns.Contains(dc.ColumnName)) continue;
					if(string.Compare(dc.ColumnName,"Memo",true)==0)
						strFields=strFields+",["+dc.ColumnName.ToUpper()+"]";
					else
						strFields=strFields+","+dc.ColumnName.ToUpper();
					strParams=strParams+",@"+dc.ColumnName.ToUpper();
				}
				// Drops the leading comma. If no column is shared the string is empty, Substring
				// throws, and the outer catch returns false before any row is saved.
				strFields=strFields.Substring(1);
				strParams=strParams.Substring(1);
				strInsertSQL=string.Format(strInsertSQL,strFields,strParams,strInsField,strInsParam);
				// Each row is handled on its own: a rejected or failed row gets its reason in
				// ErrMsg and the loop moves on, so the method returns true even when some rows
				// were not saved.
				foreach(DataRow dr in dt.Rows)
				{
					if(dr["CertCode"].ToString().Trim()=="")
					{
						dr["ErrMsg"]="证书编号不能为空！";
						continue;
					}
					if(dr["CertTypeName"].ToString().Trim()=="")
					{
						dr["ErrMsg"]="证书分类不能为空！";
						continue;
					}
					if(dr["TitleLevelName"].ToString().Trim()=="")
					{
						dr["ErrMsg"]="证书等级不能为空！";
						continue;
					}
					if(dr["AwardDepart"].ToString().Trim()=="")
					{
						dr["ErrMsg"]="发证部门不能为空！";
						continue;
					}
					try
					{
						comm.Parameters.Clear();
						strCertTypeNum="";
						if(dt.Columns.Contains("CertTypeName") && dr["CertTypeName"].ToString().Trim()!="")
						{
							// The name is placed in quotes in a DataTable.Select expression and
							// the first match's number is used. An unknown name leaves
							// strCertTypeNum empty, which later becomes DBNull. A name containing
							// a quote makes the expression invalid, sending the row to the catch
							// below.
							drs=m_UserInfo.DidscDS.Tables["tbCertTypeDic"].Select(string.Format("CertTypeName='{0}'",dr["CertTypeName"].ToString().Trim()));
							if(drs!=null && drs.Length>0)
								strCertTypeNum=drs[0]["CertTypeNum"].ToString();
						}
						strTitleLevel="";
						if(dt.Columns.Contains("TitleLevelName") && dr["TitleLevelName"].ToString().Trim()!="")
						{
							drs=m_UserInfo.DidscDS.Tables["tbCertTitleLevelDic"].Select(string.Format("TitleLevelName='{0}'",dr["TitleLevelName"].ToString().Trim()));
							if(drs!=null && drs.Length>0)
								strTitleLevel=drs[0]["TitleLevel"].ToString();
						}
						// Unlike SaveCorpCertInfo, any existing certificate with the same type and
						// code rejects the row, since every batch row is new.
						comm.CommandText="select CertNum from tbCorpCertInfo where CertTypeNum=@CertTypeNum and CertCode=@CertCode";
						comm.Parameters.Add(m_UserInfo.CreateParamter("@CertTypeNum",strCertTypeNum,-1));
						comm.Parameters.Add(m_UserInfo.CreateParamter("@CertCode",dr["CertCode"],-1));
						o=comm.ExecuteScalar();
						comm.Parameters.Clear();
						if(o!=null && o!=DBNull.Value)
						{
							dr["ErrMsg"]=string.Format("当前证书分类下的证书编号：{0} 已经存在！",dr["CertCode"].ToString());
							continue;
						}
						// A transaction per row, so one failed row does not undo rows already
						// committed.
						trans=m_UserInfo.BeginTransaction();
						comm.Transaction=trans;
						// Same max plus one rule as SaveCorpCertInfo; the key is written into the
						// row's CertNum.
						comm.CommandText="select max(CertNum) from tbCorpCertInfo";
						o=comm.ExecuteScalar();
						if(o!=null && o!=DBNull.Value && int.Parse(o.ToString())>0)
							dr["CertNum"]=int.Parse(o.ToString())+1;
						else
							dr["CertNum"]=1;
						
						comm.CommandText=strInsertSQL;
						// Parameters are added in schema column order, the same order used to
						// build the field list, with the extra pair last, so positions match the
						// placeholders.
						foreach(DataColumn dc in schemaTable.Columns)
						{
                            if (!dt.Columns.Contains(dc.ColumnName)) 
                            {
                                continue;
                            }
							// When dt does have a CertTypeNum or TitleLevel column, its value is
							// still replaced by the number resolved from the name, or by DBNull
							// when none was found.
							if(string.Compare(dc.ColumnName,"CertTypeNum",true)==0)
							{
								if(strCertTypeNum!="") comm.Parameters.Add(m_UserInfo.CreateParamter("@CertTypeNum",strCertTypeNum,-1));
								else comm.Parameters.Add(m_UserInfo.CreateParamter("@CertTypeNum",DBNull.Value,-1));
							}
							else if(string.Compare(dc.ColumnName,"TitleLevel",true)==0)
							{
								if(strTitleLevel!="") comm.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevel",strTitleLevel,-1));
								else comm.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevel",DBNull.Value,-1));
							}
							else
							{
								if(dc.DataType==typeof(byte[]))
								{
									comm.Parameters.Add(m_UserInfo.CreateParamter("@"+dc.ColumnName.ToUpper(),dr[dc.ColumnName],1));
								}
								else if(dc.DataType==typeof(DateTime))
								{
									comm.Parameters.Add(m_UserInfo.CreateParamter("@"+dc.ColumnName.ToUpper(),dr[dc.ColumnName],2));
								}
								else
								{
									comm.Parameters.Add(m_UserInfo.CreateParamter("@"+dc.ColumnName.ToUpper(),dr[dc.ColumnName],-1));
								}
							}
						}
						if(!dt.Columns.Contains("CertTypeNum"))
						{
							if(strCertTypeNum!="") comm.Parameters.Add(m_UserInfo.CreateParamter("@CertTypeNum",strCertTypeNum,-1));
							else comm.Parameters.Add(m_UserInfo.CreateParamter("@CertTypeNum",DBNull.Value,-1));
						}
						if(!dt.Columns.Contains("TitleLevel"))
						{
							if(strTitleLevel!="") comm.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevel",strTitleLevel,-1));
							else comm.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevel",DBNull.Value,-1));
						}
						comm.ExecuteNonQuery();
						comm.Parameters.Clear();
						// The owner is set by a second statement inside the same row transaction,
						// since the built insert has no UserNum placeholder.
						comm.CommandText=string.Format("update tbCorpCertInfo set UserNum={1} where CertNum={0}",dr["CertNum"],m_UserInfo.UserID);
						comm.ExecuteNonQuery();
						trans.Commit();
						dr["ErrMsg"]="保存到数据库成功！";
					}
					catch(Exception ex)
					{
						// The row's failure is recorded and the loop continues with the next row.
						if(trans!=null) trans.Rollback();
						dr["ErrMsg"]="保存失败！"+ex.Message;
					}
					finally
					{
						// Disposed and cleared per row so the next row starts without a
						// transaction.
						if(trans!=null) trans.Dispose();
						trans=null;
					}
				}
				// True means the batch ran; per-row results are in ErrMsg.
				return true;
			}
			catch(Exception ex)
			{
				strErrMsg=ex.Message;
				return false;
			}
			finally
			{
				if(schemaTable!=null) schemaTable.Dispose();
				if(trans!=null) trans.Dispose();
				if(comm!=null) comm.Dispose();
				comm=null;
				trans=null;
				schemaTable=null;
				if(adapter!=null) m_UserInfo.CloseDbDataAdapter(adapter);
				m_UserInfo.CloseConnection();
				adapter=null;
			}
		}
		/// <summary>
		/// 通过删除企业证书信息
		/// </summary>
		/// <param name="strID">要删除的企业证书的记录记录编号</param>
		/// <param name="strErrMsg">返回的出错信息</param>
		/// <returns>成功返回true，失败返回false</returns>
		public bool DeleteCorpCertInfo(string strID,out string strErrMsg)
		{
			strErrMsg="";
            BelralinCommand comm = null;
			BelralinTransaction trans=null;
			// The MSSQL form omits "from"; Access and SQLite get the "from" form below.
			string strDelMstSQL="delete tbCorpCertInfo where CertNum=@CertNum";
            string strDelListSQL = "delete tbCertListInfo where CertNum=@CertNum";
			if(m_UserInfo.DataType==DatabaseType.Access || m_UserInfo.DataType==DatabaseType.SQLite)
			{
				strDelMstSQL="delete from tbCorpCertInfo where CertNum=@CertNum";
                strDelListSQL = "delete from tbCertListInfo where CertNum=@CertNum";
			}
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                comm = m_UserInfo.CreateCommand();
                trans = m_UserInfo.BeginTransaction();
                comm.Transaction = trans;
                // One @CertNum parameter serves both deletes; DeleteCertAlertInfo clears it and
                // adds its own.
                comm.Parameters.Add(m_UserInfo.CreateParamter("@CertNum", strID, -1));
                // Master row and detail rows are removed in the same transaction, followed by the
                // certificate's expiry alert.
                comm.CommandText = strDelMstSQL;
                comm.ExecuteNonQuery();
                comm.CommandText = strDelListSQL;
                comm.ExecuteNonQuery();
                DeleteCertAlertInfo(comm, strID);
                trans.Commit();
                return true;
            }
            catch (Exception ex)
            {
                if (trans != null) trans.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
			finally
			{
				if(trans!=null) trans.Dispose();
				if(comm!=null) comm.Dispose();
				comm=null;
				trans=null;
                m_UserInfo.CloseConnection();
			}
		}
        /// <summary>
        /// 从服务端下载企业证书信息
        /// </summary>
        /// <param name="strErrMsg">返回的出错信息</param>
        /// <returns>成功返回true，否则返回false</returns>
        public bool DownloadCorpCertInfo(out string strErrMsg)
        {
            strErrMsg = "";
            // The download is keyed by the enterprise code, so nothing is fetched until it is
            // filled in.
            if (m_UserInfo.CorpCode == "")
            {
                strErrMsg = "请先填写企业基本信息！";
                return false;
            }
            //从服务地址表中读取证书服务器地址
            string strURL = "";
            string strWhere = "";
            // The service address is cached as the ServerUrlDT row with ID 101; the name server is
            // asked only when that row is missing.
            DataRow[] dr = m_UserInfo.ServerUrlDT.Select("ID=101");
            if (dr == null || dr.Length <= 0)
            {
                //从名称服务器获取证书服务器的Webservice服务地址
                BelralinService.NameServer nameServer = new BelralinService.NameServer();
                // Proxy and optional credentials come from UserInfo; an empty ProxyUrl means a
                // direct connection.
                if (m_UserInfo.ProxyUrl != "")
                {
                    nameServer.Proxy = new System.Net.WebProxy(m_UserInfo.ProxyUrl, true);
                    if (m_UserInfo.ProxyUserName != "")
                        nameServer.Proxy.Credentials = new System.Net.NetworkCredential(m_UserInfo.ProxyUserName, m_UserInfo.ProxyUserPwd);
                }
                try
                {
                    strWhere = "";
                    strURL = nameServer.getConfigUrl(2502, "0", strWhere);
                    // A trailing slash is appended to a non-empty address.
                    if (strURL != "" && !strURL.EndsWith("/")) strURL += "/";
                }
                catch (Exception)
                {
                    strErrMsg = "读取证书服务器地址失败，请稍候再试！";
                    return false;
                }
                finally
                {
                    nameServer.Dispose();
                    nameServer = null;
                }
                // A found address is saved through UpdateServerServiceUrl and copied into the
                // in-memory ServerUrlDT row if one exists, so later calls take the cached path.
                if (strURL != null && strURL != "")
                {
                    bool bResult = m_UserInfo.UpdateServerServiceUrl("101", "证书服务器", strURL, "-1", "", "", out strErrMsg);
                    if (!bResult) return false;
                    if (m_UserInfo.ServerUrlDT != null)
                    {
                        dr = m_UserInfo.ServerUrlDT.Select("ID=101");
                        if (dr != null && dr.Length > 0) dr[0]["Url"] = strURL;
                    }
                }
            }
            else
            {
                strURL = dr[0]["Url"].ToString();
            }
            // Reached by both the cached and the name-server paths; an empty address ends the
            // download.
            if (strURL == null || strURL == "")
            {
                strErrMsg = "读取证书服务器地址不存在！";
                return false;
            }
            DataSet downloadDataSet = null;
            byte[] agrParamDataSet = null;
            CertificateService.PublicService yswsDllPublicService = new Epdm.OperationLogic.CertificateService.PublicService();
            // Points the service proxy at the resolved address.
            yswsDllPublicService.Url = strURL;
            if (m_UserInfo.ProxyUrl != "")
            {
                yswsDllPublicService.Proxy = new System.Net.WebProxy(m_UserInfo.ProxyUrl, true);
                if (m_UserInfo.ProxyUserName != "")
                    yswsDllPublicService.Proxy.Credentials = new System.Net.NetworkCredential(m_UserInfo.ProxyUserName, m_UserInfo.ProxyUserPwd);
            }
            try
            {
                //从服务器获取企业证书信息的压缩数据
                agrParamDataSet = yswsDllPublicService.GetCorpCertificateInfoDataSet(m_UserInfo.CorpCode,
                    UserInfo.MD5Encrypt(m_UserInfo.CorpCode),"2",out strErrMsg);
                // A null reply ends with whatever message the service returned in strErrMsg.
                if (agrParamDataSet == null) return false;
                // The reply is a compressed DataSet that UserInfo unpacks; a failure again leaves
                // its message in strErrMsg.
                downloadDataSet = m_UserInfo.DecompressDataSet(agrParamDataSet, out strErrMsg);
                if (downloadDataSet == null) return false;
            }
            catch (Exception)
            {
                // Any exception from the call or the unpacking is reported with the same fixed
                // message.
                strErrMsg = "读取证书服务器地址失败，请稍候再试！";
                return false;
            }
            finally
            {
                yswsDllPublicService.Dispose();
                yswsDllPublicService = null;
            }
            // Saved under the fixed type number "200", so every local certificate of that type is
            // replaced by the download.
            return SaveDownloadCorpCertInfo(downloadDataSet, "200", out strErrMsg);
        }
        /// <summary>
		/// 通过将下载到的数据保存到本地数据库中
		/// </summary>
		/// <param name="ds">下载的DataSet</param>
        /// <param name="strCertTypeNum">证书分类编号</param>
		/// <param name="strErrMsg">返回的出错信息</param>
		/// <returns>成功返回true，失败返回false</returns>
		public bool SaveDownloadCorpCertInfo(DataSet ds,string strCertTypeNum,out string strErrMsg)
		{
			// Replaces every certificate of strCertTypeNum in one transaction: details and masters
			// of that type are deleted, then each downloaded certificate is inserted with new
			// keys. If anything fails, the rollback restores the deleted rows.
			strErrMsg="";
			BelralinTransaction trans=null;
			BelralinCommand comm=null;
			DataRow[] drs = null;
			object o=null;
			int nNewID=0;
			int nListID=0;
			string strLevelNum="";
			string strInsertSQL=string.Format("insert into tbCorpCertInfo(CertNum,CertTypeNum,CertCode,TitleLevel,AwardDate,AwardDepart,CertEffectDate,CertTradeRange,[memo],UserNum) values(@CertNum,@CertTypeNum,@CertCode,@TitleLevel,@AwardDate,@AwardDepart,@CertEffectDate,@CertTradeRange,@memo,{0})",m_UserInfo.UserID);
			string strInsertListSQL="insert into tbCertListInfo(CertNum,CertListNum,IsPriTrade,TradeTypeNum,TradeBoundNum,TitleLevelNum) values(@CertNum,@CertListNum,@IsPriTrade,@TradeTypeNum,@TradeBoundNum,@TitleLevelNum)";
			if(!m_UserInfo.InitConnection(out strErrMsg)) return false;
			try
			{
				comm=m_UserInfo.CreateCommand();
				trans=m_UserInfo.BeginTransaction();
				comm.Transaction=trans;
				if(m_UserInfo.DataType==DatabaseType.MSSQL)
				{
					// Details are deleted first, because their subquery finds the certificates
					// through master rows that the next statement removes.
					comm.CommandText="delete tbCertListInfo where CertNum in(select CertNum from tbCorpCertInfo where CertTypeNum=@CertTypeNum)";
				}
				else if(m_UserInfo.DataType==DatabaseType.Access || m_UserInfo.DataType==DatabaseType.SQLite)
				{
					comm.CommandText="delete from tbCertListInfo where CertNum in(select CertNum from tbCorpCertInfo where CertTypeNum=@CertTypeNum)";
				}
				comm.Parameters.Add(m_UserInfo.CreateParamter("@CertTypeNum",strCertTypeNum,-1));
				comm.ExecuteNonQuery();
				if(m_UserInfo.DataType==DatabaseType.MSSQL)
				{
					comm.CommandText="delete      tbCorpCertInfo where CertTypeNum=@CertTypeNum";
				}
				else if(m_UserInfo.DataType==DatabaseType.Access || m_UserInfo.DataType==DatabaseType.SQLite)
				{
                    comm.CommandText = "delete from tbCorpCertInfo where CertTypeNum=@CertTypeNum";
				}
				comm.ExecuteNonQuery();
				// tbCertificateInfo serves as both master and detail source: each row is a
				// certificate, and the rows whose CertNum equals its ID are its detail rows.
				foreach(DataRow drMst in ds.Tables["tbCertificateInfo"].Rows)
				{
					comm.Parameters.Clear();
					// Sorted by TitleLevelNum ascending, the first matching row gives the master's
					// TitleLevel: matches with levels 2, 1 and 3 give TitleLevel "1" and three
					// detail rows. No match gives a DBNull level and no details.
					drs = ds.Tables["tbCertificateInfo"].Select("CertNum="+ drMst["ID"].ToString(),"TitleLevelNum asc");
					if (drs != null && drs.Length>0) strLevelNum = drs[0]["TitleLevelNum"].ToString();
					else strLevelNum = "";
					// The master key is max plus one, read in the transaction after the deletes,
					// so earlier inserts of this loop are counted.
					comm.CommandText="select max(CertNum) from tbCorpCertInfo";
					o=comm.ExecuteScalar();
					if(o!=null && o!=DBNull.Value && int.Parse(o.ToString())>0)
						nNewID=int.Parse(o.ToString())+1;
					else
						nNewID=1;
					//插入主表的数据
					comm.CommandText=strInsertSQL;
					// The downloaded ID is not kept; the local certificate gets nNewID, and its
					// details are linked by it.
					comm.Parameters.Add(m_UserInfo.CreateParamter("@CertNum",nNewID,-1));
					comm.Parameters.Add(m_UserInfo.CreateParamter("@CertTypeNum",strCertTypeNum,-1));
					comm.Parameters.Add(m_UserInfo.CreateParamter("@CertCode",drMst["CertID"],-1));
					if(strLevelNum!="") comm.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevel",strLevelNum,-1));
					else comm.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevel",DBNull.Value,-1));
					comm.Parameters.Add(m_UserInfo.CreateParamter("@AwardDate",drMst["OrganDate"],-1));
					comm.Parameters.Add(m_UserInfo.CreateParamter("@AwardDepart",drMst["OrganName"],-1));
					comm.Parameters.Add(m_UserInfo.CreateParamter("@CertEffectDate",drMst["EndDate"],-1));
					comm.Parameters.Add(m_UserInfo.CreateParamter("@CertTradeRange",drMst["AptitudeBoundPrint"],-1));
					comm.Parameters.Add(m_UserInfo.CreateParamter("@memo",drMst["Mark"],-1));
					comm.ExecuteNonQuery();
					comm.CommandText=strInsertListSQL;
					foreach(DataRow dr in drs)
					{
						comm.Parameters.Clear();
						// Detail keys follow the same max plus one rule, one query per row.
						comm.CommandText="select max(CertListNum) from tbCertListInfo";
						o=comm.ExecuteScalar();
						if (o!=null && o!=DBNull.Value && int.Parse(o.ToString())>0)
							nListID = int.Parse(o.ToString()) + 1;
						else
							nListID = 1;
						comm.CommandText=strInsertListSQL;
						comm.Parameters.Add(m_UserInfo.CreateParamter("@CertNum",nNewID,-1));
						comm.Parameters.Add(m_UserInfo.CreateParamter("@CertListNum",nListID,-1));
						// IsMaster from the download becomes IsPriTrade locally.
						comm.Parameters.Add(m_UserInfo.CreateParamter("@IsPriTrade",dr["IsMaster"],-1));
						comm.Parameters.Add(m_UserInfo.CreateParamter("@TradeTypeNum",dr["TradeTypeNum"],-1));
						comm.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundNum",dr["TradeBoundNum"],-1));
						comm.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevelNum",dr["TitleLevelNum"],-1));
						comm.ExecuteNonQuery();
					}
				}
                // The deletes and all inserts become final together here.
                trans.Commit();
                return true;
			}
			catch(Exception ex)
			{
				if(trans!=null) trans.Rollback();
				strErrMsg=ex.Message;
				return false;
			}
			finally
			{
				if(trans!=null) trans.Dispose();
				if(comm!=null) comm.Dispose();
				comm=null;
				trans=null;
				m_UserInfo.CloseConnection();
			}
		}
        /// <summary>
        /// 通过更新证书到期通知函提醒数据
        /// </summary>
        /// <param name="comm">前置的Command</param>
        /// <param name="strCertNum">对应的业务主键</param>
        /// <param name="strCertCode">证书编号</param>
        /// <param name="dtCertEffectDate">证书有效期</param>
        public void UpdateCertAlertInfo(BelralinCommand comm, string strCertNum, string strCertCode, DateTime dtCertEffectDate)
        {
            // Runs on the caller's command, so it takes part in whatever transaction that command
            // carries; its parameters are cleared first. DidscDS must already hold a
            // tbSysAlertManage table.
            object o = null;
            string strNewID = "";
            string strAlertContent = "";
            int nBeforeDay = 0;
            comm.Parameters.Clear();
            // strCertNum is formatted into the text, so it must be a plain number. Any existing
            // alert of type 104 for this certificate is removed before a new one may be added, so
            // at most one remains.
            comm.CommandText = string.Format("delete from tbSysAlertManage where AlertType=104 and OutKey={0}", strCertNum);
            comm.ExecuteNonQuery();
            // The cached copy is kept in step: the first matching row is deleted, and
            // AcceptChanges removes it from the table for good.
            DataRow[] dr = m_UserInfo.DidscDS.Tables["tbSysAlertManage"].Select(string.Format("AlertType=104 and OutKey={0}", strCertNum));
            if (dr != null && dr.Length > 0) dr[0].Delete();
            m_UserInfo.DidscDS.Tables["tbSysAlertManage"].AcceptChanges();
            // Only a certificate expiring today or later gets a new alert; an expired one is left
            // with none.
            if (dtCertEffectDate.Date >= DateTime.Now.Date)
            {
                // The lead time comes from the settings row with ID 104 and SysAlert set to 1;
                // without such a row no alert is written.
                comm.CommandText = "select BeforeDay from tbSetupDataManage where ID=104 and SysAlert=1";
                o = comm.ExecuteScalar();
                if (o != null && o != DBNull.Value)
                {
                    nBeforeDay = int.Parse(o.ToString());
                    // The new alert ID is max plus one, or 1 when the table is empty.
                    comm.CommandText = "select max(id) from tbSysAlertManage";
                    o = comm.ExecuteScalar();
                    if (o != null && o != DBNull.Value)
                        strNewID =(int.Parse(o.ToString()) + 1).ToString();
                    else
                        strNewID = "1";
                    strAlertContent = string.Format("资质证书：{0} \r\n到期日期为：{1}！", strCertCode, dtCertEffectDate.ToString("yyyy-MM-dd"));
                    // The alert runs from BeforeDay days before expiry up to the expiry date: with
                    // BeforeDay 30, BeginDate is 30 days before CertEffectDate and EndDate is
                    // CertEffectDate itself. Only the content is a parameter; the dates go in as
                    // yyyy-MM-dd text.
                    comm.CommandText = string.Format("insert into tbSysAlertManage(ID,Title,AlertContent,AlertType,BeginDate,EndDate,OutKey,OutKey2,isend) values({0},'资质证书到期提醒',@AlertContent,104,'{1}','{2}',{3},'',0)",
                        strNewID, dtCertEffectDate.AddDays(-nBeforeDay).ToString("yyyy-MM-dd"), dtCertEffectDate.ToString("yyyy-MM-dd"), strCertNum);
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@AlertContent", strAlertContent, -1));
                    comm.ExecuteNonQuery();
                    // Mirrors the inserted row into the cache; AcceptChanges marks it unchanged so
                    // it is not treated as a pending insert.
                    DataRow newDr = m_UserInfo.DidscDS.Tables["tbSysAlertManage"].NewRow();
                    newDr["ID"] = strNewID;
                    newDr["Title"] = "资质证书到期提醒";
                    newDr["AlertContent"] = strAlertContent;
                    newDr["AlertType"] = 104;
                    newDr["BeginDate"] = dtCertEffectDate.AddDays(-nBeforeDay);
                    newDr["EndDate"] = dtCertEffectDate;
                    newDr["OutKey"] = strCertNum;
                    m_UserInfo.DidscDS.Tables["tbSysAlertManage"].Rows.Add(newDr);
                    m_UserInfo.DidscDS.Tables["tbSysAlertManage"].AcceptChanges();
                }
            }
        }
        /// <summary>
        /// 通过删除证书对应的到期通知函提醒数据
        /// </summary>
        /// <param name="comm">前置的Command</param>
        /// <param name="strCertNum">对应的业务主键</param>
        public void DeleteCertAlertInfo(BelralinCommand comm, string strCertNum)
        {
            // Clears any parameters the caller left on the shared command, so the caller must add
            // its own again before reusing it.
            comm.Parameters.Clear();
            comm.CommandText = "delete from tbSysAlertManage where AlertType=104 and OutKey=@OutKey";
            comm.Parameters.Add(m_UserInfo.CreateParamter("@OutKey", strCertNum, -1));
            comm.ExecuteNonQuery();
            // The cache filter is built by concatenation, so strCertNum must be numeric text; only
            // the first matching cached row is removed.
            DataRow[] drs = m_UserInfo.DidscDS.Tables["tbSysAlertManage"].Select("AlertType=104 and OutKey=" + strCertNum);
            if (drs != null && drs.Length > 0) drs[0].Delete();
            m_UserInfo.DidscDS.Tables["tbSysAlertManage"].AcceptChanges();
        }
		#endregion
	}
}
