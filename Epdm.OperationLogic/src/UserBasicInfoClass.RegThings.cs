/*
 * Moves user and registration data between the database reached through m_UserInfo and other
 * stores. The export path reads qualifying user rows, closes that connection, then writes the rows
 * into a Jet/Access file over OLE DB inside one transaction, turning source codes and text into
 * the file's codes on the way. The tbRegThing paths first read the table's columns, keep only the
 * columns the caller's DataTable also has, and build INSERT or UPDATE text whose parameters are
 * named "@" plus the upper-cased column name. Each public method opens the m_UserInfo connection
 * with InitConnection and closes it in its finally block. Each reports failure through strErrMsg
 * and a false return; the batch path also writes a result into every row's ErrMsg column.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using BelralinDataBaseProxy;
using System.Data.Odbc;   //使用Excel要增加的命名空间 
using System.Data.OleDb;

namespace Epdm.OperationLogic
{
	public partial class UserBasicInfoClass
	{
		/// <summary>
		/// 导出规划从业人员
		/// </summary>
		/// <param name="strFileName">目录文件名称</param>
		/// <param name="strErrMsg"></param>
		/// <returns></returns>
		public bool ExportDeclarePersonInfoUserDepartInfo(string strFileName, out string strErrMsg)
		{
			strErrMsg = "";
			// The source connection is opened here and closed in the first finally block, before
			// the export file is opened, so the two connections are never open at the same time.
			if (!m_UserInfo.InitConnection(out strErrMsg))
				return false;
			OleDbCommand comm = null;
			OleDbConnection myConn = null;
			OleDbTransaction trans = null;
			BelralinCommand comUserInfo = null;
			BelralinDataAdapter adpUserInfo = null;
			DataTable dtUserInfo = null;

			// The Jet 4.0 OLE DB provider opens strFileName as an Access database with an empty
			// database password. The file and its TBDECLAREPERSONINFO table must already exist,
			// because only inserts are run against it.
			string strConn = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Jet OLEDB:Database Password=", strFileName);
			// Only users whose WORKTHINGNUM is 001, 002 or 003 and who have a name, sex and ID
			// card are exported.
			string strUserInfoSql = "SELECT * FROM TBUSERINFO where WORKTHINGNUM in ('001','002','003') and USERNAME is not null and SEX is not null and IDCARD is not null";
			// OLE DB binds these placeholders by position, not by name. The AddWithValue calls
			// below must therefore follow this values list exactly, and a column that is added,
			// removed or moved must be changed in both places together.
			string strInsertSql = "insert into TBDECLAREPERSONINFO(PERSONNAME,SEXTYPENUM,BIRTHDAY,IDCARD,IDCARDTYPENUM,TITLELEVELNUM,SPECIALITYNUM,PLANNINGDURING,ISREGISTENGINEER,SCHOOLLEVELNUM,GRADUATESCHOOL,GRADUATEDATE,SCHOOLDEGREENUM,BEGINWORKDATE,NATIONALNUM,DESCRIPT) " +
				"values(@PERSONNAME,@SEXTYPENUM,@BIRTHDAY,@IDCARD,@IDCARDTYPENUM,@TITLELEVELNUM,@SPECIALITYNUM,@PLANNINGDURING,@ISREGISTENGINEER,@SCHOOLLEVELNUM,@GRADUATESCHOOL,@GRADUATEDATE,@SCHOOLDEGREENUM,@BEGINWORKDATE,@NATIONALNUM,@DESCRIPT)";
			try
			{
				comUserInfo = m_UserInfo.CreateCommand();
				comUserInfo.CommandText = strUserInfoSql;
				adpUserInfo = m_UserInfo.CreateDataAdapter(comUserInfo);
				dtUserInfo = new DataTable();
				// Any exception while reading returns false with the exception message. The
				// finally block still disposes the command and closes the adapter and connection.
				m_UserInfo.DataAdapterFill(adpUserInfo, dtUserInfo);
			}
			catch (Exception e)
			{
				strErrMsg = e.Message;
				return false;
			}
			finally
			{
				if (comUserInfo != null)
					comUserInfo.Dispose();
				comUserInfo = null;
				m_UserInfo.CloseDbDataAdapter(adpUserInfo);
				adpUserInfo = null;
				m_UserInfo.CloseConnection();
			}
			// dtUserInfo is set here, because a failed fill has already returned. The empty case
			// returns before the export try block, so that block's finally does not run; this is
			// why the table is disposed explicitly here.
			if (dtUserInfo.Rows.Count <= 0)
			{
				strErrMsg = "没有规划从业人员可供导出！";
				dtUserInfo.Dispose();
				return false;
			}
			try
			{
				#region 执行导出
				myConn = new OleDbConnection(strConn);
				myConn.Open();
				comm = new OleDbCommand(strInsertSql, myConn);
				// All inserts share one transaction. Either every row reaches the file, or the
				// catch rolls back all of them on the first failure.
				trans = myConn.BeginTransaction();
				comm.Transaction = trans;
				int nCount = 0;
				foreach (DataRow r in dtUserInfo.Rows)
				{
					nCount++;
					// Parameters are created only for the first row, and Size is set on the text
					// ones. Later rows only replace Value, so the collection keeps the same order
					// and sizes for every insert.
					if (comm.Parameters.Count <= 0)
					{
						comm.Parameters.AddWithValue("@PERSONNAME", r["USERNAME"]);
						comm.Parameters["@PERSONNAME"].Size = 30;
						// A sex value of "1" becomes 2, and any other value becomes 1.
						if (r["sex"].ToString() == "1")
							comm.Parameters.AddWithValue("@SEXTYPENUM", 2);
						else
							comm.Parameters.AddWithValue("@SEXTYPENUM", 1);
						// Dates are reduced to year and month text, which is why the size is 7.
						// For example, 1985-03-14 becomes "1985-03".
						if (r["BIRTHDAY"] != System.DBNull.Value)
							comm.Parameters.AddWithValue("@BIRTHDAY", ((DateTime)r["BIRTHDAY"]).ToString("yyyy-MM"));
						else
							comm.Parameters.AddWithValue("@BIRTHDAY", System.DBNull.Value);
						comm.Parameters["@BIRTHDAY"].Size = 7;
						comm.Parameters.AddWithValue("@IDCARD", r["IDCARD"]);
						comm.Parameters["@IDCARD"].Size = 40;
						// ID type "001" maps to 1, and every other value, including DBNull (whose
						// text is empty), maps to 9.
						if (r["IDTypeNum"].ToString() == "001")
							comm.Parameters.AddWithValue("@IDCARDTYPENUM", 1);
						else
							comm.Parameters.AddWithValue("@IDCARDTYPENUM", 9);
						// Title level, speciality and planning duration are always written as
						// null, and ISREGISTENGINEER is always 0.
						comm.Parameters.AddWithValue("@TITLELEVELNUM", System.DBNull.Value);
						comm.Parameters.AddWithValue("@SPECIALITYNUM", System.DBNull.Value);
						comm.Parameters.AddWithValue("@PLANNINGDURING", System.DBNull.Value);
						comm.Parameters.AddWithValue("@ISREGISTENGINEER", 0);
						// EDULEVELNUM codes are grouped into bands, and each band writes one code:
						// 24→24, 22–23→22, 20–21→21, 17–19→19, 14–16→15, 9–13→12, 1–8→6. For
						// example, "18" writes 19. Matching is on exact text, so "08" or a null
						// code falls through to DBNull.
						if (r["EDULEVELNUM"].ToString() == "24")
							comm.Parameters.AddWithValue("@SCHOOLLEVELNUM", 24);
						else if (r["EDULEVELNUM"].ToString() == "22" || r["EDULEVELNUM"].ToString() == "23")
							comm.Parameters.AddWithValue("@SCHOOLLEVELNUM", 22);
						else if (r["EDULEVELNUM"].ToString() == "20" || r["EDULEVELNUM"].ToString() == "21")
							comm.Parameters.AddWithValue("@SCHOOLLEVELNUM", 21);
						else if (r["EDULEVELNUM"].ToString() == "17" || r["EDULEVELNUM"].ToString() == "18" || r["EDULEVELNUM"].ToString() == "19")
							comm.Parameters.AddWithValue("@SCHOOLLEVELNUM", 19);
						else if (r["EDULEVELNUM"].ToString() == "14" || r["EDULEVELNUM"].ToString() == "15" || r["EDULEVELNUM"].ToString() == "16")
							comm.Parameters.AddWithValue("@SCHOOLLEVELNUM", 15);
						else if (r["EDULEVELNUM"].ToString() == "9" || r["EDULEVELNUM"].ToString() == "10" || r["EDULEVELNUM"].ToString() == "11" || r["EDULEVELNUM"].ToString() == "12" || r["EDULEVELNUM"].ToString() == "13")
							comm.Parameters.AddWithValue("@SCHOOLLEVELNUM", 12);
						else if (r["EDULEVELNUM"].ToString() == "1" || r["EDULEVELNUM"].ToString() == "2" || r["EDULEVELNUM"].ToString() == "3" || r["EDULEVELNUM"].ToString() == "4"
							|| r["EDULEVELNUM"].ToString() == "5" || r["EDULEVELNUM"].ToString() == "6" || r["EDULEVELNUM"].ToString() == "7" || r["EDULEVELNUM"].ToString() == "8")
							comm.Parameters.AddWithValue("@SCHOOLLEVELNUM", 6);
						else
							comm.Parameters.AddWithValue("@SCHOOLLEVELNUM", System.DBNull.Value);

						comm.Parameters.AddWithValue("@GRADUATESCHOOL", r["FINISHSCHOOL"]);
						comm.Parameters["@GRADUATESCHOOL"].Size = 25;
						if (r["GRADUATEDATE"] != System.DBNull.Value)
							comm.Parameters.AddWithValue("@GRADUATEDATE", ((DateTime)r["GRADUATEDATE"]).ToString("yyyy-MM"));
						else
							comm.Parameters.AddWithValue("@GRADUATEDATE", System.DBNull.Value);
						comm.Parameters["@GRADUATEDATE"].Size = 7;
						// Degree text must match one of the five names exactly and is written as 1
						// to 5. Any other text, including text with extra spaces, writes null.
						if (r["DEGREE"].ToString() == "无学位")
							comm.Parameters.AddWithValue("@SCHOOLDEGREENUM", 1);
						else if (r["DEGREE"].ToString() == "学士学位")
							comm.Parameters.AddWithValue("@SCHOOLDEGREENUM", 2);
						else if (r["DEGREE"].ToString() == "硕士学位")
							comm.Parameters.AddWithValue("@SCHOOLDEGREENUM", 3);
						else if (r["DEGREE"].ToString() == "博士学位")
							comm.Parameters.AddWithValue("@SCHOOLDEGREENUM", 4);
						else if (r["DEGREE"].ToString() == "博士后学位")
							comm.Parameters.AddWithValue("@SCHOOLDEGREENUM", 5);
						else
							comm.Parameters.AddWithValue("@SCHOOLDEGREENUM", System.DBNull.Value);
						// FIRSTWORKYEAR is passed as it stands, not reformatted like BIRTHDAY and
						// GRADUATEDATE.
						comm.Parameters.AddWithValue("@BEGINWORKDATE", r["FIRSTWORKYEAR"]);
						comm.Parameters["@BEGINWORKDATE"].Size = 7;
						comm.Parameters.AddWithValue("@NATIONALNUM", 142);
						comm.Parameters.AddWithValue("@DESCRIPT", r["SPECIALITYNAME"]);
						comm.Parameters["@DESCRIPT"].Size = 30;
					}
					else
					{
						// This branch repeats the first-row mappings but only sets Value. Any
						// change to a mapping above must be copied here, or later rows will be
						// exported differently from the first row.
						comm.Parameters["@PERSONNAME"].Value = r["USERNAME"];
						if (r["sex"].ToString() == "1")
							comm.Parameters["@SEXTYPENUM"].Value = 2;
						else
							comm.Parameters["@SEXTYPENUM"].Value = 1;
						if (r["BIRTHDAY"] != System.DBNull.Value)
							comm.Parameters["@BIRTHDAY"].Value = ((DateTime)r["BIRTHDAY"]).ToString("yyyy-MM");
						else
							comm.Parameters["@BIRTHDAY"].Value = System.DBNull.Value;
						comm.Parameters["@IDCARD"].Value = r["IDCARD"];
						if (r["IDTypeNum"].ToString() == "001")
							comm.Parameters["@IDCARDTYPENUM"].Value = 1;
						else
							comm.Parameters["@IDCARDTYPENUM"].Value = 9;
						comm.Parameters["@TITLELEVELNUM"].Value = System.DBNull.Value;
						comm.Parameters["@SPECIALITYNUM"].Value = System.DBNull.Value;
						comm.Parameters["@PLANNINGDURING"].Value = System.DBNull.Value;
						comm.Parameters["@ISREGISTENGINEER"].Value = 0;
						if (r["EDULEVELNUM"].ToString() == "24")
							comm.Parameters["@SCHOOLLEVELNUM"].Value = 24;
						else if (r["EDULEVELNUM"].ToString() == "22" || r["EDULEVELNUM"].ToString() == "23")
							comm.Parameters["@SCHOOLLEVELNUM"].Value = 22;
						else if (r["EDULEVELNUM"].ToString() == "20" || r["EDULEVELNUM"].ToString() == "21")
							comm.Parameters["@SCHOOLLEVELNUM"].Value = 21;
						else if (r["EDULEVELNUM"].ToString() == "17" || r["EDULEVELNUM"].ToString() == "18" || r["EDULEVELNUM"].ToString() == "19")
							comm.Parameters["@SCHOOLLEVELNUM"].Value = 19;
						else if (r["EDULEVELNUM"].ToString() == "14" || r["EDULEVELNUM"].ToString() == "15" || r["EDULEVELNUM"].ToString() == "16")
							comm.Parameters["@SCHOOLLEVELNUM"].Value = 15;
						else if (r["EDULEVELNUM"].ToString() == "9" || r["EDULEVELNUM"].ToString() == "10" || r["EDULEVELNUM"].ToString() == "11" || r["EDULEVELNUM"].ToString() == "12" || r["EDULEVELNUM"].ToString() == "13")
							comm.Parameters["@SCHOOLLEVELNUM"].Value = 12;
						else if (r["EDULEVELNUM"].ToString() == "1" || r["EDULEVELNUM"].ToString() == "2" || r["EDULEVELNUM"].ToString() == "3" || r["EDULEVELNUM"].ToString() == "4"
							|| r["EDULEVELNUM"].ToString() == "5" || r["EDULEVELNUM"].ToString() == "6" || r["EDULEVELNUM"].ToString() == "7" || r["EDULEVELNUM"].ToString() == "8")
							comm.Parameters["@SCHOOLLEVELNUM"].Value = 6;
						else
							comm.Parameters["@SCHOOLLEVELNUM"].Value = System.DBNull.Value;

						comm.Parameters["@GRADUATESCHOOL"].Value = r["FINISHSCHOOL"];
						if (r["GRADUATEDATE"] != System.DBNull.Value)
							comm.Parameters["@GRADUATEDATE"].Value = ((DateTime)r["GRADUATEDATE"]).ToString("yyyy-MM");
						else
							comm.Parameters["@GRADUATEDATE"].Value = System.DBNull.Value;

						if (r["DEGREE"].ToString() == "无学位")
							comm.Parameters["@SCHOOLDEGREENUM"].Value = 1;
						else if (r["DEGREE"].ToString() == "学士学位")
							comm.Parameters["@SCHOOLDEGREENUM"].Value = 2;
						else if (r["DEGREE"].ToString() == "硕士学位")
							comm.Parameters["@SCHOOLDEGREENUM"].Value = 3;
						else if (r["DEGREE"].ToString() == "博士学位")
							comm.Parameters["@SCHOOLDEGREENUM"].Value = 4;
						else if (r["DEGREE"].ToString() == "博士后学位")
							comm.Parameters["@SCHOOLDEGREENUM"].Value = 5;
						else
							comm.Parameters["@SCHOOLDEGREENUM"].Value = System.DBNull.Value;

						comm.Parameters["@BEGINWORKDATE"].Value = r["FIRSTWORKYEAR"];
						comm.Parameters["@NATIONALNUM"].Value = 142;
						comm.Parameters["@DESCRIPT"].Value = r["SPECIALITYNAME"];
					}

					// A failure on any row jumps to the catch while the transaction is still open.
					comm.ExecuteNonQuery();
				}
				trans.Commit();

				return true;
				#endregion
			}
			catch (Exception ex)
			{
				// trans is null when the file could not be opened or the transaction was never
				// begun, so in that case there is nothing to roll back.
				if (trans != null)
					trans.Rollback();
				strErrMsg = ex.Message;
				return false;
			}
			finally
			{
				// This cleanup runs on both success and failure of the export, and it is where the
				// user table is disposed.
				if (dtUserInfo != null)
					dtUserInfo.Dispose();
				if (comm != null)
					comm.Dispose();
				if (trans != null)
					trans.Dispose();
				if (myConn != null)
				{
					if (myConn.State == ConnectionState.Open)
						myConn.Close();
					myConn.Dispose();
				}
				dtUserInfo = null;
				comm = null;
				trans = null;
				trans = null;
				// ReleaseObjectPool lets the OLE DB provider release its pooled objects once the
				// last connection is released.
				OleDbConnection.ReleaseObjectPool();
			}
		}


		/// <summary>
		/// For every SourceDT column that dr's table also has, this adds a parameter named "@" plus
		/// the upper-cased column name with dr's value, then runs strSQL on the caller's command.
		/// strSQL must therefore use exactly those names. It passes 1 for byte[] columns and 2 for
		/// DateTime columns as the third CreateParamter argument. The connection and any
		/// transaction belong to the caller.
		/// </summary>
		private void InsertUserRegThing(BelralinCommand comm, DataRow dr, DataTable SourceDT, string strSQL)
		{
			// Clearing first drops the parameters left on the shared command by the caller's
			// previous statement.
			comm.Parameters.Clear();
			comm.CommandText = strSQL;
			foreach (DataColumn dc in SourceDT.Columns)
			{
				if (!dr.Table.Columns.Contains(dc.ColumnName))
				{ continue; }
				else if (dc.DataType == typeof(byte[]))
				{
					comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 1));
				}
				else if (dc.DataType == typeof(DateTime))
				{
					comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 2));
				}
				else
				{
					comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName]));
				}
			}
			comm.ExecuteNonQuery();
		}
		/// <summary>
		/// Modify方式保存行业人员注册信息
		/// </summary>
		/// <param name="dr"></param>
		/// <param name="strOldRegEngineerTypeNum"></param>
		/// <param name="strErrMsg"></param>
		/// <returns></returns>
		public bool SaveUserRegThing(DataRow dr, string strUserName, string strOldRegEngineerTypeNum, out string strErrMsg)
		{
			// Saves one tbRegThing row. A row whose RowState is Added is inserted; any other state
			// runs the update that finds the row by UserNum and strOldRegEngineerTypeNum. The
			// user's alert record is then refreshed or removed.
			strErrMsg = "";
			if (!m_UserInfo.InitConnection(out strErrMsg))
				return false;
			BelralinCommand comm = null;
			BelralinDataAdapter adp = null;
			object o = null;
			DataTable dt = null;
			string strInsertSQL = "INSERT INTO tbRegThing({0}) values({1})";
			// The SET list carries the new RegEngineerTypeNum, while the WHERE clause uses the old
			// one passed in, so an update can change a row's registration type.
			string strModifiySQL = "update tbRegThing set {0} where UserNum=@UserNum and RegEngineerTypeNum=@OldRegEngineerTypeNum";
			string strExistsRegEngineerTypeSQL = "select UserNum from tbRegThing where UserNum=@UserNum and RegEngineerTypeNum=@RegEngineerTypeNum";
			string strInsertColumnSQLPart1 = "";
			string strInsertColumnSQLPart2 = "";
			string strModifyColumnSQLPart = "";

			try
			{
				comm = m_UserInfo.CreateCommand();
				adp = m_UserInfo.CreateDataAdapter(comm);
				// One row is read only to learn tbRegThing's columns. SQLite has no TOP, so it
				// uses LIMIT instead.
				adp.SelectCommand.CommandText = "select top 1 * from tbRegThing";
				if (m_UserInfo.DataType == DatabaseType.SQLite)
					adp.SelectCommand.CommandText = "select * from tbRegThing limit 1";
				dt = new DataTable();
				m_UserInfo.DataAdapterFill(adp, dt);

				// Example: if tbRegThing and dr share UserNum, RegEngineerTypeNum and RegCertNum,
				// the insert lists become "USERNUM,REGENGINEERTYPENUM,REGCERTNUM" and
				// "@USERNUM,@REGENGINEERTYPENUM,@REGCERTNUM". The SET part becomes
				// "REGENGINEERTYPENUM=@REGENGINEERTYPENUM,REGCERTNUM=@REGCERTNUM", because UserNum
				// is left out. Columns that dr lacks are not written.
				foreach (DataColumn dc in dt.Columns)
				{
					if (!dr.Table.Columns.Contains(dc.ColumnName))
					{ continue; }
					strInsertColumnSQLPart1 += "," + dc.ColumnName.ToUpper();
					strInsertColumnSQLPart2 += ",@" + dc.ColumnName.ToUpper();
					// The comparison ignores case, so "USERNUM" is left out of the SET list as
					// well.
					if (string.Compare(dc.ColumnName, "UserNum", true) == 0)
					{
						continue;
					}
					//modify方式下
					strModifyColumnSQLPart += string.Format(",{0}=@{0}", dc.ColumnName.ToUpper());
				}
				//去第一个","
				strInsertColumnSQLPart1 = strInsertColumnSQLPart1.Substring(1);
				// If dr shares no column with tbRegThing, or shares only UserNum, one of these
				// strings is empty and Substring(1) throws. The catch turns that into false with
				// the exception message.
				strInsertColumnSQLPart2 = strInsertColumnSQLPart2.Substring(1);
				strModifyColumnSQLPart = strModifyColumnSQLPart.Substring(1);

				strInsertSQL = string.Format(strInsertSQL, strInsertColumnSQLPart1, strInsertColumnSQLPart2);
				strModifiySQL = string.Format(strModifiySQL, strModifyColumnSQLPart);
				// The duplicate check runs only for new rows; an update is not checked against the
				// user's other rows.
				if (dr.RowState == DataRowState.Added)
				{//添加时判断是否存在同一类别注册与级别
					comm.CommandText = strExistsRegEngineerTypeSQL;
					comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"]));
					comm.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", dr["RegEngineerTypeNum"]));
					o = comm.ExecuteScalar();
					// Cleared so the check's parameters are not sent with the insert or update.
					comm.Parameters.Clear();
					if (o != null && o != System.DBNull.Value)
					{
						strErrMsg = "当前注册类别与级别已经存在！";
						return false;
					}
				}
				if (dr.RowState == DataRowState.Added)
					comm.CommandText = strInsertSQL;
				else
					comm.CommandText = strModifiySQL;

				// This loop walks the same columns with the same skip rule as the lists built
				// above, so every placeholder gets a value. For Modified rows, UserNum is skipped
				// here and added at the end for the WHERE clause.
				foreach (DataColumn dc in dt.Columns)
				{
					if (!dr.Table.Columns.Contains(dc.ColumnName))
					{ continue; }
					//若是修改，UserNum不传参数        
					if (dr.RowState == DataRowState.Modified)
					{
						if (string.Compare(dc.ColumnName, "UserNum", true) == 0)
						{
							continue;
						}
					}

					if (dc.DataType == typeof(byte[]))
					{
						comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 1));
					}
					else if (dc.DataType == typeof(DateTime))
					{
						comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 2));
					}
					else
					{
						comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName]));
					}
				}
				if (dr.RowState == DataRowState.Modified)
				{
					comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"]));
					comm.Parameters.Add(m_UserInfo.CreateParamter("@OldRegEngineerTypeNum", strOldRegEngineerTypeNum));
				}
				// No transaction is used. The insert or update stays in place even if the lookup
				// or alert calls below throw and the method returns false.
				comm.ExecuteNonQuery();
				comm.Parameters.Clear();
				//判断是否更新提醒信息
				comm.CommandText = "select WORKTHINGNUM from tbUserInfo where UserNum=@UserNum";
				comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"]));
				o = comm.ExecuteScalar();
				comm.Parameters.Clear();
				// Alert info is kept only for users whose WORKTHINGNUM is 001 to 004 and whose row
				// has an AvailabilityDate; otherwise the alert for the old registration type is
				// removed. If the user is not in tbUserInfo, o is null and ToString throws into
				// the catch.
				if ((o.ToString() == "001" || o.ToString() == "002" || o.ToString() == "003" || o.ToString() == "004") && dr["AvailabilityDate"] != null && dr["AvailabilityDate"] != System.DBNull.Value)
					this.UpdateRegUserAlertInfo(comm, dr["UserNum"].ToString(), strUserName, strOldRegEngineerTypeNum, dr["RegEngineerTypeNum"].ToString(), dr["RegEngineerTypeName"].ToString(), (DateTime)(dr["AvailabilityDate"]));
				else
					this.DeleteRegUserAlertInfo(comm, dr["UserNum"].ToString(), strOldRegEngineerTypeNum);
				
				return true;
			}
			catch (Exception ex)
			{
				strErrMsg = ex.Message;
				return false;
			}
			finally
			{
				if (dt != null)
					dt.Dispose();
				if (comm != null)
					comm.Dispose();
				comm = null;
				dt = null;
				m_UserInfo.CloseDbDataAdapter(adp);
				// The adapter and connection are closed on every path, including the early return
				// for a duplicate type.
				m_UserInfo.CloseConnection();
			}
		}


		/// <summary>
		/// 批量添加用户注册信息
		/// </summary>
		/// <param name="dt">包含用户注册信息表</param>
		/// <param name="strForeignKey">外键（如UserNum值）</param>
		/// <param name="strErrMsg">异常错误信息</param>
		/// <returns></returns>
		public bool BatchSaveUserRegThingInfo(DataTable dt, string strForeignKey, out string strErrMsg)
		{
			#region 批量添加用户注册信息
			strErrMsg = "";
			// The required columns are checked before any connection is opened, so these failures
			// leave nothing to close.
			if (!dt.Columns.Contains("RegCertNum"))
			{
				strErrMsg = "注册证书号字段不存在";
				return false;
			}
			if (!dt.Columns.Contains("RegEngineerTypeName"))
			{
				strErrMsg = "注册类别与级别字段不存在";
				return false;
			}
			BelralinTransaction trans = null;
			BelralinDataAdapter adp = null;
			BelralinCommand comm = null;
			object o = null;
			string strInsertColumnSQLPart1 = "";
			string strInsertColumnSQLPart2 = "";
			DataTable dtRegStructure = null;
			DataRow[] drArry = null;
			string strInsertSQL = "insert into tbRegThing({0}{2}) values({1}{3})";
			//注册类别与级别-code
			string strRegEngineerTypeNum = "";
			//聘用方式-code
			string strGetTitleModeNum = "";
			//注册专业-code
			string strRegSpecialtyNum = "";
			//附属注册专业
			string strCopyRegSpecialtyNum = "";
			//--注册类别 end
			string strForeignInsertColumnItem = "";
			string strForeignInsertColumnValueItem = "";
			// For each code column that dt lacks, a column and placeholder pair is added after the
			// shared columns. Each pair starts with a comma because it follows the shared list.
			// The values come from strForeignKey or from the name lookups below.
			if (!dt.Columns.Contains("UserNum"))
			{
				strForeignInsertColumnItem += ",UserNum";
				strForeignInsertColumnValueItem += ",@UserNum";
			}
			if (!dt.Columns.Contains("RegEngineerTypeNum"))
			{
				strForeignInsertColumnItem += ",RegEngineerTypeNum";
				strForeignInsertColumnValueItem += ",@RegEngineerTypeNum";
			}
			if (!dt.Columns.Contains("GetTitleModeNum"))
			{
				strForeignInsertColumnItem += ",GetTitleModeNum";
				strForeignInsertColumnValueItem += ",@GetTitleModeNum";
			}
			if (!dt.Columns.Contains("RegSpecialtyNum"))
			{
				strForeignInsertColumnItem += ",RegSpecialtyNum";
				strForeignInsertColumnValueItem += ",@RegSpecialtyNum";
			}
			if (!dt.Columns.Contains("CopyRegSpecialtyNum"))
			{
				strForeignInsertColumnItem += ",CopyRegSpecialtyNum";
				strForeignInsertColumnValueItem += ",@CopyRegSpecialtyNum";
			}
			if (!m_UserInfo.InitConnection(out strErrMsg))
				return false;
			try
			{
				comm = m_UserInfo.CreateCommand();
				adp = m_UserInfo.CreateDataAdapter(comm);
				// Only the Columns of this result are used below.
				adp.SelectCommand.CommandText = "select * from tbRegThing where RegEngineerTypeNum<0";
				dtRegStructure = new DataTable();
				m_UserInfo.DataAdapterFill(adp, dtRegStructure);

				//注册类别与级别名称对应code值使用数据集
				if (!m_UserInfo.DidscDS.Tables.Contains("tbRegEngineerTypeDic"))
				{
					// The dictionary tables are loaded into the shared m_UserInfo.DidscDS only
					// when they are not already there. Later calls reuse the cached tables and do
					// not see dictionary changes made since they were loaded.
					adp.SelectCommand.CommandText = "SELECT * FROM TBREGENGINEERTYPEDIC";
					m_UserInfo.DataAdapterFill(adp, m_UserInfo.DidscDS, "tbRegEngineerTypeDic");
				}
				//聘用方式
				if (!m_UserInfo.DidscDS.Tables.Contains("tbGetTitleModeDic"))
				{
					adp.SelectCommand.CommandText = "SELECT * FROM TBGETTITLEMODEDIC";
					m_UserInfo.DataAdapterFill(adp, m_UserInfo.DidscDS, "tbGetTitleModeDic");
				}
				//注册专业
				if (!m_UserInfo.DidscDS.Tables.Contains("tbRegEngineerSpecialtyDic"))
				{
					adp.SelectCommand.CommandText = "SELECT * FROM TBREGENGINEERSPECIALTYDIC";
					m_UserInfo.DataAdapterFill(adp, m_UserInfo.DidscDS, "tbRegEngineerSpecialtyDic");
				}
				//--注册类别 end
				foreach (DataColumn dc in dtRegStructure.Columns)
				{
					if (!dt.Columns.Contains(dc.ColumnName))
					{ continue; }
					strInsertColumnSQLPart1 += "," + dc.ColumnName.ToUpper();
					strInsertColumnSQLPart2 += ",@" + dc.ColumnName.ToUpper();
				}
				//去第一个","
				strInsertColumnSQLPart1 = strInsertColumnSQLPart1.Substring(1);
				// Example: if dt shares only RegCertNum with tbRegThing and lacks all five code
				// columns, the statement becomes insert into
				// tbRegThing(REGCERTNUM,UserNum,RegEngineerTypeNum,GetTitleModeNum,RegSpecialtyNum,CopyRegSpecialtyNum)
				// values(@REGCERTNUM,@UserNum,@RegEngineerTypeNum,...). If dt shares no column,
				// Substring throws and the whole call returns false.
				strInsertColumnSQLPart2 = strInsertColumnSQLPart2.Substring(1);

				//构造添加到数据库SQL
				strInsertSQL = string.Format(strInsertSQL, strInsertColumnSQLPart1, strInsertColumnSQLPart2, strForeignInsertColumnItem, strForeignInsertColumnValueItem);

				// Each row's outcome is written into its ErrMsg column, so dt must have that
				// column; without it, the first blank-field row throws into the outer catch. The
				// method does not stop at a failed row.
				foreach (DataRow r in dt.Rows)
				{

					// A row with a blank certificate number or type name is skipped before any
					// database work.
					if (r["RegCertNum"].ToString().Trim() == "")
					{
						r["ErrMsg"] = "注册证书号不能为空！";
						continue;
					}
					if (r["RegEngineerTypeName"].ToString().Trim() == "")
					{
						r["ErrMsg"] = "注册类别与级别不能为空！";
						continue;
					}

					try
					{
						comm.Parameters.Clear();

						#region 通过名称转编码
						strRegEngineerTypeNum = "";
						if (dt.Columns.Contains("RegEngineerTypeName") && r["RegEngineerTypeName"].ToString().Trim() != "")
						{
							// The trimmed name is looked up in the cached dictionary. The first
							// match wins, and an unknown name leaves the code empty.
							drArry = m_UserInfo.DidscDS.Tables["tbRegEngineerTypeDic"].Select(string.Format("RegEngineerTypeName='{0}'", r["RegEngineerTypeName"].ToString().Trim()));
							if (drArry != null && drArry.Length > 0)
								strRegEngineerTypeNum = drArry[0]["RegEngineerTypeNum"].ToString();
						}

						//聘用方式
						strGetTitleModeNum = "";
						// Optional names are looked up only when dt has the column and the value
						// is not blank. A missing or unknown name leaves the code empty, which is
						// written as DBNull below.
						if (dt.Columns.Contains("GetTitleModeName") && r["GetTitleModeName"].ToString().Trim() != "")
						{
							drArry = m_UserInfo.DidscDS.Tables["tbGetTitleModeDic"].Select(string.Format("GetTitleModeName='{0}'", r["GetTitleModeName"].ToString().Trim()));
							if (drArry != null && drArry.Length > 0)
								strGetTitleModeNum = drArry[0]["GetTitleModeNum"].ToString();
						}

						//注册专业
						strRegSpecialtyNum = "";
						if (dt.Columns.Contains("RegSpecialtyName") && r["RegSpecialtyName"].ToString().Trim() != "")
						{
							drArry = m_UserInfo.DidscDS.Tables["tbRegEngineerSpecialtyDic"].Select(string.Format("RegSpecialtyName='{0}'", r["RegSpecialtyName"].ToString().Trim()));
							if (drArry != null && drArry.Length > 0)
								strRegSpecialtyNum = drArry[0]["RegSpecialtyNum"].ToString();
						}
						//附属注册专业
						strCopyRegSpecialtyNum = "";
						if (dt.Columns.Contains("CopyRegSpecialtyName") && r["CopyRegSpecialtyName"].ToString().Trim() != "")
						{
							// The attached specialty name is looked up in the same specialty
							// dictionary as the main specialty.
							drArry = m_UserInfo.DidscDS.Tables["tbRegEngineerSpecialtyDic"].Select(string.Format("RegSpecialtyName='{0}'", r["CopyRegSpecialtyName"].ToString().Trim()));
							if (drArry != null && drArry.Length > 0)
								strCopyRegSpecialtyNum = drArry[0]["RegSpecialtyNum"].ToString();
						}
						#endregion

						// Only the registration type is mandatory. An unknown type name is
						// reported on the row, and nothing is written for it.
						if (strRegEngineerTypeNum == "")
						{
							r["ErrMsg"] = string.Format("注册类别与级别：{0} 在系统中不存在！", r["RegEngineerTypeName"]);
							continue;
						}

						#region 判断注册类别与级别是否已存在
						// The duplicate check uses strForeignKey and the looked-up type code, and
						// it runs before this row's transaction starts.
						comm.CommandText = "select UserNum from tbRegThing where UserNum=@UserNum and RegEngineerTypeNum=@RegEngineerTypeNum";
						comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strForeignKey));
						comm.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", strRegEngineerTypeNum));
						o = comm.ExecuteScalar();
						comm.Parameters.Clear();
						if (o != null && o != System.DBNull.Value)
						{
							r["ErrMsg"] = string.Format("注册类别与级别：{0} 已经存在！", r["RegEngineerTypeName"]);
							continue;
						}
						#endregion

						// Each row gets its own transaction, so a failed row is rolled back alone
						// and rows committed earlier stay.
						trans = m_UserInfo.BeginTransaction();
						comm.Transaction = trans;
						comm.CommandText = strInsertSQL;
						// Code columns and UserNum that dt does contain still receive the
						// looked-up codes and strForeignKey, not dt's own values. Other shared
						// columns take the row's value, with 1 or 2 passed for byte[] and DateTime
						// columns as in the helper above.
						foreach (DataColumn dc in dtRegStructure.Columns)
						{
							if (!dt.Columns.Contains(dc.ColumnName))
							{ continue; }
                            if (string.Compare(dc.ColumnName, "RegEngineerTypeNum", true) == 0)
                            {
                                if (strRegEngineerTypeNum != "")
                                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", strRegEngineerTypeNum));
                                else
                                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", System.DBNull.Value));
                            }
                            else if (string.Compare(dc.ColumnName, "GetTitleModeNum", true) == 0)
                            {
                                if (strGetTitleModeNum != "")
                                    comm.Parameters.Add(m_UserInfo.CreateParamter("@GetTitleModeNum", strGetTitleModeNum));
                                else
                                    comm.Parameters.Add(m_UserInfo.CreateParamter("@GetTitleModeNum", System.DBNull.Value));
                            }
                            else if (string.Compare(dc.ColumnName, "RegSpecialtyNum", true) == 0)
                            {
                                if (strRegSpecialtyNum != "")
                                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RegSpecialtyNum", strRegSpecialtyNum));
                                else
                                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RegSpecialtyNum", System.DBNull.Value));
                            }
                            else if (string.Compare(dc.ColumnName, "CopyRegSpecialtyNum", true) == 0)
                            {
                                if (strCopyRegSpecialtyNum != "")
                                    comm.Parameters.Add(m_UserInfo.CreateParamter("@CopyRegSpecialtyNum", strCopyRegSpecialtyNum));
                                else
                                    comm.Parameters.Add(m_UserInfo.CreateParamter("@CopyRegSpecialtyNum", System.DBNull.Value));
                            }
							else if (string.Compare(dc.ColumnName, "UserNum", true) == 0)
							{
								comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum",strForeignKey));
							}
							else
							{
								if (dc.DataType == typeof(byte[]))
								{
									comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), r[dc.ColumnName], 1));
								}
								else if (dc.DataType == typeof(DateTime))
								{
									comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), r[dc.ColumnName], 2));
								}
								else
								{
									comm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), r[dc.ColumnName]));
								}
							}
							
						}
						//--注册类别 begin
						//注册类别与级别
						if (!dt.Columns.Contains("UserNum"))
						{
							// These parameters pair with the columns added to the insert text at
							// the start, in the same order.
							comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strForeignKey));
						}
						if (!dt.Columns.Contains("RegEngineerTypeNum"))
						{
							if (strRegEngineerTypeNum != "")
								comm.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", strRegEngineerTypeNum));
							else
								comm.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", System.DBNull.Value));
						}
						if (!dt.Columns.Contains("GetTitleModeNum"))
						{
							if (strGetTitleModeNum != "")
								comm.Parameters.Add(m_UserInfo.CreateParamter("@GetTitleModeNum", strGetTitleModeNum));
							else
								comm.Parameters.Add(m_UserInfo.CreateParamter("@GetTitleModeNum", System.DBNull.Value));
						}
						if (!dt.Columns.Contains("RegSpecialtyNum"))
						{
							if (strRegSpecialtyNum != "")
								comm.Parameters.Add(m_UserInfo.CreateParamter("@RegSpecialtyNum", strRegSpecialtyNum));
							else
								comm.Parameters.Add(m_UserInfo.CreateParamter("@RegSpecialtyNum", System.DBNull.Value));
						}
						if (!dt.Columns.Contains("CopyRegSpecialtyNum"))
						{
							if (strCopyRegSpecialtyNum != "")
								comm.Parameters.Add(m_UserInfo.CreateParamter("@CopyRegSpecialtyNum", strCopyRegSpecialtyNum));
							else
								comm.Parameters.Add(m_UserInfo.CreateParamter("@CopyRegSpecialtyNum", System.DBNull.Value));
						}

						comm.ExecuteNonQuery();
						// The success message is written only after the commit.
						trans.Commit();
						r["ErrMsg"] = "保存到数据库成功！";

					}
					catch (Exception ex)
					{
						// trans is null when the failure came before the transaction began, for
						// example during a lookup or the duplicate check. The loop then moves on
						// to the next row.
						if (trans != null)
							trans.Rollback();
						r["ErrMsg"] = "保存失败！" + ex.Message;
					}
					finally
					{
						if (trans != null)
							trans.Dispose();
						// Reset to null so the next row's catch never rolls back a transaction
						// already disposed here.
						trans = null;
					}
				}

				// true means the batch ran to the end, not that every row was saved; the per-row
				// results are in ErrMsg.
				return true;
			}
			catch (Exception ex)
			{
				strErrMsg = ex.Message;
				return false;
			}
			finally
			{
				if (dtRegStructure != null)
					dtRegStructure.Dispose();
				if (trans != null)
					trans.Dispose();
				if (comm != null)
					comm.Dispose();
				comm = null;
				trans = null;
				dtRegStructure = null;
				// The adapter is closed only if it was created, while the connection is closed on
				// every path.
				if (adp != null)
					m_UserInfo.CloseDbDataAdapter(adp);
				m_UserInfo.CloseConnection();
				adp = null;
			}
			#endregion
		}
	}
}
