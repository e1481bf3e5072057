/*
 * Reads, saves, bulk-imports and deletes award records in tbPriseInfo, and loads the award-type
 * and trade-type dictionaries. Every method borrows the connection, command and adapter factories
 * of the UserInfo from CreateInstance: it calls InitConnection first, returns at once if that
 * fails, and closes the connection in a finally block. Failures come back as a null or false
 * return with the message in the out string, except that the batch import reports each row's
 * outcome in that row's ErrMsg column. The display-only columns BargainName and PriseTypeName,
 * produced by the read query's joins, are left out of every write.
 */
using System;
using System.Data;

namespace Epdm.OperationLogic
{
	public class PriseInfoClass
	{
		/// <summary>
		/// The UserInfo whose connection, command factory, dictionary cache DidscDS, DataType and
		/// UserID every method here uses.
		/// </summary>
		UserInfo m_UserInfo = null;

		/// <summary>
		/// 构造函数
		/// </summary>
		public PriseInfoClass()
		{
			m_UserInfo = UserInfo.CreateInstance();
		}

		/// <summary>
		/// 读取获奖的类型字典
		/// </summary>
		/// <param name="strErrMsg">输出错误信息</param>
		/// <returns>返回数据集</returns>
		public DataSet ReadPriseInfoDiscDataSet(out string strErrMsg)
		{
			strErrMsg = "";
			BelralinCommand cmd = null;
			BelralinDataAdapter dt = null;
			DataSet ds = null;
			string[] str1 = { "TBPRISETYPEDIC", "tbTradeTypeDic" };
			string str;
			if (m_UserInfo.InitConnection(out strErrMsg) == false) return null;

			try
			{
				cmd = m_UserInfo.CreateCommand();
				dt = m_UserInfo.CreateDataAdapter(cmd);
				ds = new DataSet();
				// Each dictionary is queried only when DidscDS has no table by that name, so
				// repeated calls reuse the cached rows. The fill goes into DidscDS under the same
				// name, not into ds.
				foreach (string strTemp in str1)
				{
					str = strTemp;
					if (m_UserInfo.DidscDS.Tables.Contains(str) == false)
					{
						switch (strTemp)
						{
							case "TBPRISETYPEDIC":
								dt.SelectCommand.CommandText = "SELECT * FROM TBPRISETYPEDIC";
								break;
							case "tbTradeTypeDic":
								dt.SelectCommand.CommandText = "SELECT * FROM tbTradeTypeDic ORDER BY TradeTypeNum";
								break;
							default:
								break;
						}
						m_UserInfo.DataAdapterFill(dt, m_UserInfo.DidscDS, str);
					}
				}
				return ds;
			}
			catch (Exception err)
			{
				strErrMsg = err.Message;
				return null;
			}
			finally
			{
				if (ds != null) ds.Dispose();
				if (cmd != null) cmd.Dispose();
				cmd = null;
				m_UserInfo.CloseDbDataAdapter(dt);
				dt = null;
				ds = null;
				m_UserInfo.CloseConnection();
			}
		}


		/// <summary>
		/// 读取获奖明细的内容
		/// </summary>
		/// <param name="strFilter">过递器</param>
		/// <param name="strErrMsg">输出错误信息</param>
		/// <returns>返回数据集</returns>
		public DataTable ReadPriseInfoDataSet(string strFilter, out string strErrMsg)
		{
			strErrMsg = "";
			DataTable dt = null;
			BelralinCommand cmd = null;
			BelralinDataAdapter adapter = null;
			// strFilter is spliced in after "where (1=1)", so it must be empty or start with a
			// connector, for example " and tbPriseInfo.PriseTypeNum=3". The ordering puts the
			// newest PriseDate first, then the highest number.
			string strSearch = @"select tbPriseInfo.*,tbBargain.BargainName,tbPriseTypedic.PriseTypeName from tbPriseInfo tbPriseInfo left join tbBargain      on tbBargain.BargainNum        = tbPriseInfo.BargainNum left join tbPriseTypedic on tbPriseTypedic.PriseTypeNum = tbPriseInfo.PriseTypeNum where (1=1) {0} order by tbPriseInfo.PriseDate desc,tbPriseInfo.PriseInfoNum desc";
			// Same query with each join wrapped in parentheses; every database type other than
			// MSSQL gets this form.
			string strSearch1 = "select tbPriseInfo.*,tbBargain.BargainName,tbPriseTypedic.PriseTypeName from ((tbPriseInfo left join tbBargain      on tbBargain.BargainNum        = tbPriseInfo.BargainNum) left join tbPriseTypedic on tbPriseTypedic.PriseTypeNum = tbPriseInfo.PriseTypeNum) where (1=1) {0} order by tbPriseInfo.PriseDate desc,tbPriseInfo.PriseInfoNum desc";

			strSearch = string.Format(strSearch, strFilter);
			strSearch1 = string.Format(strSearch1, strFilter);
			// 初始化数据库连接
			if (m_UserInfo.InitConnection(out strErrMsg) == false) return null;

			try
			{
				cmd = m_UserInfo.CreateCommand();
				if (m_UserInfo.DataType == DatabaseType.MSSQL)
					cmd.CommandText = strSearch;
				else
					cmd.CommandText = strSearch1;

				adapter = m_UserInfo.CreateDataAdapter(cmd);
				dt = new DataTable();
				m_UserInfo.DataAdapterFill(adapter, dt);
				return dt;

			}
			catch (Exception err)
			{
				strErrMsg = err.Message;
				return null;
			}
			finally
			{
				if (dt != null) dt.Dispose();
				if (cmd != null) cmd.Dispose();
				cmd = null;
				dt = null;
				m_UserInfo.CloseDbDataAdapter(adapter);
				m_UserInfo.CloseConnection();
				adapter = null;
			}
		}




		/// <summary>
		/// 保存获奖信息
		/// </summary>
		/// <param name="dr">数据行</param>
		/// <param name="strErrMsg">输出的错误信息</param>
		/// <returns>返回标记</returns>
		public bool SavePriseInfo(DataRow dr, out string strErrMsg)
		{
			strErrMsg = "";
			BelralinTransaction tran = null;
			BelralinCommand cmd = null;
			object oResult = null;
			string strsql = "";
			string strsql1 = "";
			string strsql2 = "";
			bool isNew = false;
			object oOldNum = dr["PriseInfoNum"];
			//新插入一条记录
			if (dr["PriseInfoNum"].ToString() == "" || dr["PriseInfoNum"].ToString() == "-1")
			{
				strsql = @"insert into tbPriseInfo({0}) values({1})";
				foreach (DataColumn dc in dr.Table.Columns)
				{
					if (string.Compare(dc.ColumnName, "BargainName", true) == 0) continue;
					if (string.Compare(dc.ColumnName, "PriseTypeName", true) == 0) continue;
					// Column names are uppercased for both the list and the parameter names, so
					// columns PriseInfoNum and ProjectName give "PRISEINFONUM,PROJECTNAME" and
					// "@PRISEINFONUM,@PROJECTNAME". Substring(1) drops the leading comma, and it
					// throws to the caller, before any connection opens, when no column remains.
					strsql1 += "," + dc.ColumnName.ToUpper();
					strsql2 += ",@" + dc.ColumnName.ToUpper();
				}
				strsql1 = strsql1.Substring(1);
				strsql2 = strsql2.Substring(1);
				strsql = string.Format(strsql, strsql1, strsql2);
			}
			else
			{
				strsql = @"UPDATE tbPriseInfo SET {0} WHERE PriseInfoNum=@PriseInfoNum";
				foreach (DataColumn dc in dr.Table.Columns)
				{
					if (string.Compare(dc.ColumnName, "BargainName", true) == 0) continue;
					if (string.Compare(dc.ColumnName, "PriseTypeName", true) == 0) continue;
					if (string.Compare(dc.ColumnName, "PriseInfoNum", true) == 0) continue;
					// The key is skipped in SET and bound once, as @PriseInfoNum, for the WHERE
					// clause.
					strsql1 += string.Format(",{0}=@{0}", dc.ColumnName.ToUpper());
				}
				strsql1 = strsql1.Substring(1);
				strsql = string.Format(strsql, strsql1);
			}

			// 初始化数据库连接
			if (m_UserInfo.InitConnection(out strErrMsg) == false) return false;

			try
			{
				cmd = m_UserInfo.CreateCommand();
				// This duplicate check runs before any change: another row with the same
				// ProjectName, AwardDepart and PriseTypeNum rejects the save. A new row's number
				// is "" or "-1", so any match counts, while an update that matches only itself
				// passes. The early return still runs the finally block and closes the connection.
				cmd.CommandText = "select PriseInfoNum from tbPriseInfo where ProjectName=@PROJECTNAME and AwardDepart=@AWARDDEPART and PriseTypeNum=@PRISETYPENUM";
				cmd.Parameters.Add(m_UserInfo.CreateParamter("@PROJECTNAME", dr["ProjectName"].ToString(), -1));
				cmd.Parameters.Add(m_UserInfo.CreateParamter("@AWARDDEPART", dr["AwardDepart"].ToString(), -1));
				cmd.Parameters.Add(m_UserInfo.CreateParamter("@PRISETYPENUM", dr["PriseTypeNum"].ToString(), -1));
				oResult = cmd.ExecuteScalar();
				cmd.Parameters.Clear();
				if (oResult != null && oResult != DBNull.Value)
				{
					if (oResult.ToString() != dr["PriseInfoNum"].ToString())
					{
						strErrMsg = "当前获奖记录已经存在！";
						return false;
					}
				}
				// The number lookup, the write and the UserNum update share this transaction, so a
				// failure in any of them rolls all of them back.
				tran = m_UserInfo.BeginTransaction();
				cmd.Transaction = tran;
				//新插入一条记录
				if (dr["PriseInfoNum"].ToString() == "" || dr["PriseInfoNum"].ToString() == "-1")
				{
					isNew = true;
					cmd.CommandText = "select max(PriseInfoNum) from tbPriseInfo";
					oResult = cmd.ExecuteScalar();
					// The new number is the current maximum plus one, so 41 gives 42; an empty
					// table, NULL or a maximum of zero or less starts at 1. The number is written
					// into the caller's row so the insert binds it.
					if (oResult != null && oResult != DBNull.Value && int.Parse(oResult.ToString()) > 0)
						dr["PriseInfoNum"] = (int.Parse(oResult.ToString()) + 1);
					else
						dr["PriseInfoNum"] = 1;
				}

				cmd.CommandText = strsql;

				foreach (DataColumn dc in dr.Table.Columns)
				{
					if (string.Compare(dc.ColumnName, "BargainName", true) == 0) continue;
					if (string.Compare(dc.ColumnName, "PriseTypeName", true) == 0) continue;
					if (isNew == false && string.Compare(dc.ColumnName, "PriseInfoNum", true) == 0) continue;
					// byte[] and DateTime columns pass their own kind code to CreateParamter;
					// every other column passes -1.
					if (dc.DataType == typeof(byte[]))
					{
						cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 1));
					}
					else if (dc.DataType == typeof(DateTime))
					{
						cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 2));
					}
					else
					{
						cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], -1));
					}
				}
				if (isNew == false) cmd.Parameters.Add(m_UserInfo.CreateParamter("@PriseInfoNum", dr["PriseInfoNum"], -1));

				cmd.ExecuteNonQuery();

				//新插入一条记录
				if (isNew == true)
				{
					cmd.Parameters.Clear();
					// UserNum is stamped with the current UserID only for new rows, in a separate
					// statement inside the same transaction.
					cmd.CommandText = string.Format("update tbPriseInfo set UserNum={1} where PriseInfoNum={0}", dr["PriseInfoNum"], m_UserInfo.UserID);
					cmd.ExecuteNonQuery();
				}
				tran.Commit();
				return true;
			}
			catch (Exception err)
			{
				if (tran != null) tran.Rollback();
				// Puts the caller's row back to its old key value, so a retry still takes the
				// insert path.
				if (isNew == true) dr["PriseInfoNum"] = oOldNum;
				strErrMsg = err.Message;
				return false;
			}
			finally
			{
				if (tran != null) tran.Dispose();
				if (cmd != null) cmd.Dispose();
				cmd = null;
				tran = null;
				m_UserInfo.CloseConnection();
			}

		}


		/// <summary>
		/// Imports every row of dt as a new award record. dt must carry ProjectName and
		/// AwardDepart, which are checked here, plus PriseInfoNum and ErrMsg, which each row is
		/// written to. Rows are saved one by one, each in its own transaction. The result is true
		/// whenever the loop finishes, even if rows failed, so callers read ErrMsg row by row.
		/// </summary>
		public bool BatchSavePriseInfo(DataTable dt, string strForeignKey, out string strErrMsg)
		{
			strErrMsg = "";

			if (dt.Columns.Contains("ProjectName") == false)
			{
				strErrMsg = "获奖项目字段不存在";
				return false;
			}

			if (dt.Columns.Contains("AwardDepart") == false)
			{
				strErrMsg = "颁奖单位字段不存在";
				return false;
			}


			BelralinTransaction tran = null;
			BelralinDataAdapter adapter = null;
			BelralinCommand cmd = null;
			object oResult = null;
			string strFieldName = "";
			string strParaName = "";
			string strAdditionFieldName = "";
			string strAdditionParName = "";
			DataTable dt1 = null;
			DataRow[] drs = null;
			string strSql = @"insert into tbPriseInfo({0}{2}) values({1}{3})";
			string strBargainNum = "";
			// When dt lacks PriseTypeNum or BargainNum, those columns are appended to the insert
			// as {2} and {3} and filled from the type name and the bargain name.
			if (dt.Columns.Contains("PriseTypeNum") == false)
			{
				strAdditionFieldName += ",PriseTypeNum";
				strAdditionParName += ",@PriseTypeNum";
			}

			if (dt.Columns.Contains("BargainNum") == false)
			{
				strAdditionFieldName += ",BargainNum";
				strAdditionParName += ",@BargainNum";
			}

			// 初始化数据库连接
			if (m_UserInfo.InitConnection(out strErrMsg) == false) return false;

			try
			{
				cmd = m_UserInfo.CreateCommand();
				adapter = m_UserInfo.CreateDataAdapter(cmd);
				// PriseInfoNum<0 returns no rows, only the tbPriseInfo schema, whose columns
				// decide which dt columns are inserted.
				adapter.SelectCommand.CommandText = string.Format("select * from tbPriseInfo where PriseInfoNum<0");
				dt1 = new DataTable();
				m_UserInfo.DataAdapterFill(adapter, dt1);
				if (m_UserInfo.DidscDS.Tables.Contains("tbPriseTypeDic") == false)
				{
					adapter.SelectCommand.CommandText = string.Format("SELECT * FROM TBPRISETYPEDIC");
					m_UserInfo.DataAdapterFill(adapter, m_UserInfo.DidscDS, "tbPriseTypeDic");
				}

				// Example: schema columns PRISEINFONUM, PROJECTNAME, AWARDDEPART, PRISETYPENUM,
				// BARGAINNUM and dt columns PriseInfoNum, ProjectName, AwardDepart, PriseTypeName,
				// BargainName, ErrMsg give insert into
				// tbPriseInfo(PRISEINFONUM,PROJECTNAME,AWARDDEPART,PriseTypeNum,BargainNum)
				// values(@PRISEINFONUM,@PROJECTNAME,@AWARDDEPART,@PriseTypeNum,@BargainNum).
				foreach (DataColumn dc in dt1.Columns)
				{
					if (dt.Columns.Contains(dc.ColumnName) == false) continue;
					strFieldName += "," + dc.ColumnName.ToUpper();
					strParaName += ",@" + dc.ColumnName.ToUpper();
				}
				strFieldName = strFieldName.Substring(1);
				strParaName = strParaName.Substring(1);
				strSql = string.Format(strSql, strFieldName, strParaName, strAdditionFieldName, strAdditionParName);

				foreach (DataRow dr in dt.Rows)
				{
					// Rows with a blank project or awarding body are marked and skipped without
					// touching the database.
					if (dr["ProjectName"].ToString().Trim() == "")
					{
						dr["ErrMsg"] = "获奖项目不能为空！";
						continue;
					}
					if (dr["AwardDepart"].ToString().Trim() == "")
					{
						dr["ErrMsg"] = "颁奖单位不能为空！";
						continue;
					}
					try
					{

						cmd.Parameters.Clear();
						// A fresh transaction per row means a failure rolls back only this row,
						// records the message in ErrMsg, and lets the loop move on.
						tran = m_UserInfo.BeginTransaction();
						cmd.Transaction = tran;

						cmd.CommandText = "select max(PriseInfoNum) from tbPriseInfo";
						oResult = cmd.ExecuteScalar();
						if (oResult != null && oResult != System.DBNull.Value && int.Parse(oResult.ToString()) > 0)
							dr["PriseInfoNum"] = int.Parse(oResult.ToString()) + 1;
						else
							dr["PriseInfoNum"] = 1;

						// When dt has its own PriseTypeNum, that value is replaced by the number
						// found for PriseTypeName in the cached dictionary, taking the first
						// match. A blank or unknown name stores DBNull.
						if (dt.Columns.Contains("PriseTypeNum"))
						{
							if (dt.Columns.Contains("PriseTypeName") && dr["PriseTypeName"].ToString().Trim() != "")
							{
								drs = m_UserInfo.DidscDS.Tables["tbPriseTypeDic"].Select(string.Format("PriseTypeName='{0}'", dr["PriseTypeName"].ToString().Trim()));
								if (drs != null && drs.Length > 0)
									dr["PriseTypeNum"] = drs[0]["PriseTypeNum"];
								else
									dr["PriseTypeNum"] = System.DBNull.Value;
							}
							else
								dr["PriseTypeNum"] = System.DBNull.Value;

						}
						strBargainNum = "";
						// The bargain number comes from tbBargain by exact name; a blank or
						// unknown name leaves strBargainNum empty, which binds DBNull below.
						if (dt.Columns.Contains("BargainName") && dr["BargainName"].ToString().Trim() != "")
						{

							cmd.CommandText = "select BargainNum from tbBargain where BargainName=@BARGAINNAME";
							cmd.Parameters.Add(m_UserInfo.CreateParamter("@BARGAINNAME", dr["BargainName"].ToString().Trim(), -1));
							oResult = cmd.ExecuteScalar();
							cmd.Parameters.Clear();
							if (oResult != null && oResult != System.DBNull.Value)
								strBargainNum = oResult.ToString();
						}


						cmd.CommandText = strSql;
						foreach (DataColumn dc in dt1.Columns)
						{
							if (dt.Columns.Contains(dc.ColumnName) == false) continue;
							//新标段
							if (string.Compare(dc.ColumnName, "BargainNum", true) == 0)
							{
								if (strBargainNum != "")
									cmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainNum", strBargainNum, -1));
								else
									cmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainNum", System.DBNull.Value, -1));
								continue;
							}

							if (dc.DataType == typeof(byte[]))
							{
								cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 1));
							}
							else if (dc.DataType == typeof(DateTime))
							{
								cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 2));
							}
							else
							{
								cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], -1));
							}
						}
						// Parameters for the appended columns, resolved the same way as above.
						if (dt.Columns.Contains("PriseTypeNum") == false)
						{
							if (dt.Columns.Contains("PriseTypeName") && dr["PriseTypeName"].ToString().Trim() != "")
							{
								drs = m_UserInfo.DidscDS.Tables["tbPriseTypeDic"].Select(string.Format("PriseTypeName='{0}'", dr["PriseTypeName"].ToString().Trim()));
								if (drs != null && drs.Length > 0)
									cmd.Parameters.Add(m_UserInfo.CreateParamter("@PriseTypeNum", drs[0]["PriseTypeNum"], -1));
								else
									cmd.Parameters.Add(m_UserInfo.CreateParamter("@PriseTypeNum", System.DBNull.Value, -1));
							}
							else
								cmd.Parameters.Add(m_UserInfo.CreateParamter("@PriseTypeNum", System.DBNull.Value, -1));
						}

						//新标段
						if (dt.Columns.Contains("BargainNum") == false)
						{
							if (strBargainNum != "")
								cmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainNum", strBargainNum, -1));
							else
								cmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainNum", System.DBNull.Value, -1));

						}
						cmd.ExecuteNonQuery();
						cmd.Parameters.Clear();
						// As in the single save, UserNum is stamped with the current UserID in the
						// same transaction as the insert.
						cmd.CommandText = string.Format("update tbPriseInfo set UserNum={1} where PriseInfoNum={0}", dr["PriseInfoNum"], m_UserInfo.UserID);
						cmd.ExecuteNonQuery();
						tran.Commit();
						dr["ErrMsg"] = "保存到数据库成功！";
					}
					catch (Exception err)
					{
						if (tran != null) tran.Rollback();
						dr["ErrMsg"] = "保存失败！" + err.Message;

					}
					finally
					{
						if (tran != null) tran.Dispose();
						tran = null;
					}

				}
				return true;
			}
			catch (Exception err)
			{
				strErrMsg = err.Message;
				return false;
			}
			finally
			{
				if (dt1 != null) dt1.Dispose();
				if (tran != null) tran.Dispose();
				if (cmd != null) cmd.Dispose();
				cmd = null;
				tran = null;
				dt1 = null;
				if (adapter != null) m_UserInfo.CloseDbDataAdapter(adapter);
				m_UserInfo.CloseConnection();
				adapter = null;
			}
		}

		/// <summary>
		/// 删除获奖信息
		/// </summary>
		/// <param name="strID">要删除的iD</param>
		/// <param name="strErrMsg">输出的错误信息</param>
		/// <returns>返回标记</returns>
		public bool DeletePriseInfo(string strID, out string strErrMsg)
		{
			strErrMsg = "";
			BelralinCommand cmd = null;
			string strSql = "delete tbPriseInfo where PriseInfoNum=@PriseInfoNum";
			// Access and SQLite need the DELETE FROM form, while others accept "delete
			// tbPriseInfo". The affected row count is not read, so an unknown ID still returns
			// true.
			if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
				strSql = "delete from tbPriseInfo where PriseInfoNum=@PriseInfoNum";


			// 初始化数据库连接
			if (m_UserInfo.InitConnection(out strErrMsg) == false) return false;

			try
			{
				cmd = m_UserInfo.CreateCommand();
				cmd.CommandText = strSql;
				cmd.Parameters.Add(m_UserInfo.CreateParamter("@PriseInfoNum", strID, -1));
				cmd.ExecuteNonQuery();
				return true;
			}
			catch (Exception err)
			{
				strErrMsg = err.Message;
				return false;
			}
			finally
			{
				if (cmd != null) cmd.Dispose();
				cmd = null;
				m_UserInfo.CloseConnection();
			}
		}
	}
}
