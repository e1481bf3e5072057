/*
 * Saves, copies and deletes work-achievement rows in YTH_tbAptitudeWorkAch and tbWorkAch, reads
 * user and registration data joined with their dictionary tables, and batch-imports user rows into
 * tbUserInfo. Each method opens the connection through m_UserInfo.InitConnection, builds its
 * commands and adapters from m_UserInfo, and once the connection is open, closes it in its finally
 * block. The write methods build their column lists at run time from a schema query on the target
 * table and keep only columns that the caller's row or table also has. New keys come from reading
 * the current maximum and adding one. Failures come back as false or null with strErrMsg set,
 * except in the batch import, which also records an outcome in each row's ErrMsg column.
 */
using System;
using System.Data;

namespace Epdm.OperationLogic
{
	public partial class UserBasicInfoClass
	{
		/// <summary>
		/// A row whose RowState is Added is inserted under a newly assigned AptitudeWorkAchID,
		/// which is written back into dr. Any other state runs the update, matched on UserNum,
		/// AptitudeWorkAchID and AptitudeNum. A Modified row then also runs the tbWorkAch update.
		/// The method returns false with strErrMsg set if the connection fails to open or any step
		/// throws.
		/// </summary>
		public bool YTHSaveAptitudeWorkAch(DataRow dr,out string strErrMsg)
		{
			strErrMsg = "";
			if(!m_UserInfo.InitConnection(out strErrMsg))
				return false;

			BelralinCommand dbCmd = null;
			BelralinDataAdapter dbAdapter = null;
			object objMaxNum = null;
			DataTable dt = null;
			//1:插入语句，参数：table name,column list,value list
			string strInsertSql = @"INSERT INTO YTH_tbAptitudeWorkAch({0}) values({1})";

			//3:修改语句，参数：userNum
            string strUpdateSql = @"update YTH_tbAptitudeWorkAch set {0} where UserNum=@UserNum and AptitudeWorkAchID=@AptitudeWorkAchID and AptitudeNum=@AptitudeNum";

			// This runs on dbCmd after the YTH update, with the parameters that update left on the
			// command, so every @name used here must be among the parameters already added.
			string strUpdateWorkAch = @"update tbWorkAch set UserNum=@UserNum,OpNum=@OpNum,DWorkPhaseNum=@DWorkPhaseNum,RegDate=@RegDate,EDate=@EDate,TakeonPart=@TakeonPart,SpecialtyName=@SpecialtyName,FinishThing=@FinishThing,AwardThing=@AwardThing,Authenticator=@Authenticator,LinkPhone=@LinkPhone,ProjectName=@ProjectName,ProjectSize=@ProjectSize,WorkPhase=@WorkPhase,corpname=@corpname,level=@level  where DeedNum=@DeedNum";

			string strColArray = "";
			string strValArray = "";
			string strUpdates = "";
			try
			{
				dbCmd = m_UserInfo.CreateCommand();
				dbAdapter = m_UserInfo.CreateDataAdapter(dbCmd);

				// Only the column schema of dt is used. TOP 1 keeps the read to at most one row,
				// and SQLite has no TOP, so it uses LIMIT instead.
				dbAdapter.SelectCommand.CommandText = "select top 1 * from YTH_tbAptitudeWorkAch   ";
				if(m_UserInfo.DataType == DatabaseType.SQLite)
					dbAdapter.SelectCommand.CommandText = "select * from YTH_tbAptitudeWorkAch limit 1";
				dt = new DataTable();
				m_UserInfo.DataAdapterFill(dbAdapter, dt);

				// One pass builds three lists with upper-cased names. For example, if dr has
				// UserNum, AptitudeWorkAchID and ProjectName, the column list becomes
				// ",USERNUM,APTITUDEWORKACHID,PROJECTNAME", the value list
				// ",@USERNUM,@APTITUDEWORKACHID,@PROJECTNAME", and the SET list
				// ",PROJECTNAME=@PROJECTNAME". The three key columns stay out of the SET list.
				foreach(DataColumn dc in dt.Columns)
				{
					//前台model存储的数据多于数据库的情况下,以数据库的字段为准，忽略多余字段
					if(!dr.Table.Columns.Contains(dc.ColumnName)) continue;
					strColArray += "," + dc.ColumnName.ToUpper();
					strValArray += ",@" + dc.ColumnName.ToUpper();
					if(string.Compare(dc.ColumnName,"UserNum",true) == 0 
						||string.Compare(dc.ColumnName,"AptitudeWorkAchID",true) == 0
						||string.Compare(dc.ColumnName,"AptitudeNum",true) == 0
						)
					{
						continue;
					}
					strUpdates += string.Format(",{0}=@{0}",dc.ColumnName.ToUpper());
				}
				// Substring(1) strips the leading comma. If no column matched, or only key columns
				// matched, a list is empty and Substring throws, so the method returns false
				// through the catch block.
				strColArray = strColArray.Substring(1);
				strValArray = strValArray.Substring(1);
				strUpdates = strUpdates.Substring(1);
				
				strInsertSql = string.Format(strInsertSql, strColArray, strValArray);
				strUpdateSql = string.Format(strUpdateSql, strUpdates);
				
				// Only Added rows take the insert path. Modified, Unchanged and any other state
				// use the update statement.
				if(dr.RowState == DataRowState.Added)
				{
					// The new ID is the current maximum plus one. A maximum of 41 gives 42, and an
					// empty table returns DBNull, which gives 1.
					dbCmd.CommandText = "select max(AptitudeWorkAchID) from YTH_tbAptitudeWorkAch";
					objMaxNum = dbCmd.ExecuteScalar();
					if(objMaxNum != null && objMaxNum != DBNull.Value)
						dr["AptitudeWorkAchID"] = int.Parse(objMaxNum.ToString())+1;
					else
						dr["AptitudeWorkAchID"] = 1;
					dbCmd.CommandText = strInsertSql;
				}
				else
				{
					dbCmd.CommandText = strUpdateSql;
				}
				foreach(DataColumn dc in dt.Columns)
				{
					//前台model存储的数据多于数据库的情况下,以数据库的字段为准，忽略多余字段
					if(!dr.Table.Columns.Contains(dc.ColumnName)) continue;
					// For updates, UserNum and AptitudeWorkAchID are skipped here and added once
					// after the loop. AptitudeNum stays in the loop because the WHERE clause needs
					// its parameter, even though it is not in the SET list.
					if(dr.RowState == DataRowState.Modified)
					{
						if(string.Compare(dc.ColumnName,"UserNum",true) == 0 
							||string.Compare(dc.ColumnName,"AptitudeWorkAchID",true) == 0
							)
						{
							continue;
						}
					}
					
					
					// The third argument of CreateParamter is chosen by column type: 1 for byte
					// arrays, 2 for DateTime, and -1 for everything else.
					if(dc.DataType == typeof(Byte[]))
					{
						dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 1));	
					}
					else if(dc.DataType == typeof(System.DateTime))
					{
						dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 2));
					}
					else
					{
						dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], -1));
					}
				}

				if(dr.RowState == DataRowState.Modified)
				{
					//只有修改数据时才传userNum进去，新增数据时UserNum已经为0了
					dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"],-1));
					// These names are spelled exactly as in the WHERE clause of strUpdateSql.
					dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeWorkAchID", dr["AptitudeWorkAchID"],-1));
				}
				
					dbCmd.ExecuteNonQuery();

					// The row has not been accepted yet, so its RowState is still Modified at this
					// point and picks the follow-up tbWorkAch update.
					if(dr.RowState == DataRowState.Modified)
					{
						dbCmd.CommandText = strUpdateWorkAch;
						dbCmd.ExecuteNonQuery();
					}
				return true;
			}
			catch(Exception ex)
			{
				strErrMsg = ex.Message;
				return false;
			}
			finally
			{
				// This runs on success and on failure. It disposes the schema table and the
				// command, releases the adapter through m_UserInfo, and closes the connection.
				if(dt != null) dt.Dispose();
				if(dbCmd != null) dbCmd.Dispose();
				dbCmd = null;
				dt = null;
				m_UserInfo.CloseDbDataAdapter(dbAdapter);
				m_UserInfo.CloseConnection();
			}
		}

		public bool YTHSaveAptitudeUserWorkAchInfo(string strID,out string strErrMsg)
		{
			strErrMsg = "";
			BelralinCommand dbCmd = null;
			object objMaxNum = null;
			string strNum = "-1";
			string strSql = "insert into tbWorkAch(DeedNum,UserNum,EDate,ProjectName,ProjectSize,WorkPhase,RegDate"
				+ ",TakeonPart,FinishThing,AwardThing,SpecialtyName,OpNum,DWorkPhaseNum,Authenticator,LinkPhone,corpname,level) "
				+ "select           {0},UserNum,EDate,ProjectName,ProjectSize,WorkPhase,RegDate,TakeonPart,FinishThing,"
				+ "AwardThing,SpecialtyName,OpNum,DWorkPhaseNum,Authenticator,LinkPhone,corpname,level  from  YTH_tbAptitudeWorkAch where AptitudeWorkAchID=@AptitudeWorkAchID";

			if (!m_UserInfo.InitConnection(out strErrMsg))
				return false;

			try
			{
				dbCmd = m_UserInfo.CreateCommand();
				dbCmd.CommandText = "select max(DeedNum) from tbWorkAch";
				objMaxNum = dbCmd.ExecuteScalar();
				// The new DeedNum is max+1 only when the maximum is positive. A maximum of 7 gives
				// "8", while 0, a negative value, null or DBNull gives "1".
				if (objMaxNum != null && objMaxNum != DBNull.Value && int.Parse(objMaxNum.ToString())>0)
					strNum = (int.Parse(objMaxNum.ToString()) + 1).ToString();
				else
					strNum = "1";
				// DeedNum goes into the SQL text as a numeric literal, while the source row is
				// selected through the parameter.
				dbCmd.CommandText = string.Format(strSql,strNum);
				dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeWorkAchID", strID, -1));
				dbCmd.ExecuteNonQuery();

				// The @AptitudeWorkAchID parameter added for the insert stays on dbCmd and binds
				// this update too.
				strSql= "update  YTH_tbAptitudeWorkAch  set  DeedNum={0} where AptitudeWorkAchID=@AptitudeWorkAchID";
				dbCmd.CommandText = string.Format(strSql,strNum);
				dbCmd.ExecuteNonQuery();
				
				return true;
			}
			catch (Exception ex)
			{
				strErrMsg = ex.Message;
				return false;
			}
			finally
			{

				if (dbCmd != null) dbCmd.Dispose();
				dbCmd = null;
				
				m_UserInfo.CloseConnection();
			}
		}

		/// <summary>
		/// The delete runs inside its own transaction. It is committed after the statement and
		/// rolled back if anything throws, and the result is reported through the return value and
		/// strErrMsg.
		/// </summary>
		public bool YTHDeleteAptitudeWorkAch(string strAptitudeWorkAchID, out string strErrMsg)
		{
			strErrMsg = "";
			if(!m_UserInfo.InitConnection(out strErrMsg))
				return false;

			BelralinCommand dbCmd = null;
			BelralinTransaction dbTrans = null;
			string sql = "delete YTH_tbAptitudeWorkAch where AptitudeWorkAchID=@AptitudeWorkAchID ";
			// Access and SQLite get the form with FROM; other database types use the shorter
			// DELETE form.
			if(m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                sql = "delete from YTH_tbAptitudeWorkAch where    AptitudeWorkAchID=@AptitudeWorkAchID ";

			try
			{
				dbCmd = m_UserInfo.CreateCommand();
				dbTrans = m_UserInfo.BeginTransaction();
				dbCmd.Transaction = dbTrans;
				
				dbCmd.CommandText = sql;
				dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeWorkAchID", strAptitudeWorkAchID, -1));
				dbCmd.ExecuteNonQuery();
				
				dbTrans.Commit();

				return true;
			}
			catch (Exception ex)
			{
				// dbTrans is still null if BeginTransaction itself threw, so there is nothing to
				// roll back.
				if (dbTrans != null) dbTrans.Rollback();
				strErrMsg = ex.Message;
				return false;
			}
			finally
			{
				if (dbTrans != null) dbTrans.Dispose();
				if (dbCmd != null) dbCmd.Dispose();
				dbCmd = null;
				dbTrans = null;
				m_UserInfo.CloseConnection();
			}
		}
		
		/// <summary>
		/// Returns every tbUserInfo row plus display names from nine lookup tables. Left joins keep
		/// users whose codes have no match, with the name column left null. Sex joins to SexNum,
		/// and each other code joins to the column of the same name. Returns null with strErrMsg
		/// set on failure.
		/// </summary>
		public DataTable ReadUserInfo2(out string strErrMsg)
		{
			strErrMsg = "";
			DataTable dt = null;
			BelralinCommand dbCmd = null;
			BelralinDataAdapter dbAdapter = null;
			string strSql = @"select A.*,B.SexName,C.NationName,D.IDTypeName,E.DepartName,F.EduLevelName"
					+",G.ClanName,H.TechTitleName,I.WorkThingName,Z.DutyName from tbUserInfo A"
					+" left join tbSexDic B on A.Sex=B.SexNum left join tbNationDic C on A.NationNum=C.NationNum"
					+" left join tbIDTypeDic D on A.IDTypeNum=D.IDTypeNum left join tbDepart E on A.DepartNum=E.DepartNum"
					+" left join tbEduLevelDic F on A.EduLevelNum=F.EduLevelNum left join tbClanDic G on A.ClanNum=G.ClanNum"
					+" left join tbTechTitleDic H on A.TechTitleNum=H.TechTitleNum left join tbWorkThingDic I on A.WorkThingNum=I.WorkThingNum"
					+" left join tbDutyDic Z on A.DutyNum=Z.DutyNum ";
				
			if(!m_UserInfo.InitConnection(out strErrMsg))
				return null;
				
			try
			{
								
				dbCmd = m_UserInfo.CreateCommand();
				dbAdapter = m_UserInfo.CreateDataAdapter(dbCmd);
                dbAdapter.SelectCommand.CommandText = strSql;
				dt = new DataTable();
				m_UserInfo.DataAdapterFill(dbAdapter, dt);
  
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
				if (dbCmd != null) dbCmd.Dispose();
				dt = null;
				dbCmd = null;
				m_UserInfo.CloseDbDataAdapter(dbAdapter);
				dbAdapter = null;
				m_UserInfo.CloseConnection();
			}
		}
		/// <summary>
		/// Same joined query as ReadUserInfo2, limited to users with ISSELECT = 1.
		/// </summary>
		public DataTable ReadUserInfo_BeiAn(out string strErrMsg)
		{
			strErrMsg = "";
			DataTable dt = null;
			BelralinCommand dbCmd = null;
			BelralinDataAdapter dbAdapter = null;
			string strSql = @"select A.*,B.SexName,C.NationName,D.IDTypeName,E.DepartName,F.EduLevelName"
					+ ",G.ClanName,H.TechTitleName,I.WorkThingName,Z.DutyName from tbUserInfo A"
					+" left join tbSexDic B on A.Sex=B.SexNum left join tbNationDic C on A.NationNum=C.NationNum"
					+" left join tbIDTypeDic D on A.IDTypeNum=D.IDTypeNum left join tbDepart E on A.DepartNum=E.DepartNum"
					+" left join tbEduLevelDic F on A.EduLevelNum=F.EduLevelNum left join tbClanDic G on A.ClanNum=G.ClanNum"
					+" left join tbTechTitleDic H on A.TechTitleNum=H.TechTitleNum left join tbWorkThingDic I on A.WorkThingNum=I.WorkThingNum"
					+" left join tbDutyDic Z on A.DutyNum=Z.DutyNum where a.ISSELECT=1";
				
			if(!m_UserInfo.InitConnection(out strErrMsg))
				return null;
				
			try
			{
								
				dbCmd = m_UserInfo.CreateCommand();
				dbAdapter = m_UserInfo.CreateDataAdapter(dbCmd);
                dbAdapter.SelectCommand.CommandText = strSql;
				dt = new DataTable();
				m_UserInfo.DataAdapterFill(dbAdapter, dt);
  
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
				if (dbCmd != null) dbCmd.Dispose();
				dt = null;
				dbCmd = null;
				m_UserInfo.CloseDbDataAdapter(dbAdapter);
				dbAdapter = null;
				m_UserInfo.CloseConnection();
			}
		}

		/// <summary>
		/// Imports each row of dt into tbUserInfo. For every row it checks the required fields,
		/// finds an existing user by UserName and IDCard, maps display names to codes, creates a
		/// missing department, and then inserts or updates. dt must have ErrMsg and each required
		/// column, because they are indexed directly. A missing one throws outside the per-row try,
		/// which ends the whole batch with false. Returning true means the loop finished; per-row
		/// results are in ErrMsg.
		/// </summary>
		public bool BatchSaveUserInfo(DataTable dt,string strForeignKey,out string strErrMsg)
		{
			strErrMsg = "";
			BelralinTransaction trans = null; 
			BelralinDataAdapter dbAdapter = null;
			BelralinCommand dbCmd = null;
			object objNum = null;
			string strInsertSql = "";
			string strUpdateSql = "";
			string strColArray = "";
			string strValArray = "";
			string strUpdates = "";
			string strAddOns = "";
			string strAddVals = "";
			DataTable dtStruct = null;
			System.Data.DataRow[] drAry = null;
			//1:插入语句，参数：table name,column list,value list
			string strInsertSql1 = @"insert into tbUserInfo({0}{2}) values({1}{3})";

			//3:修改语句，参数：userNum
            string strUpdateSql1 = @"update tbUserInfo set {0} where UserNum=@UserNum";
			
			if(!m_UserInfo.InitConnection(out strErrMsg))
				return false;

			string strSexNum = "";
			string strNationNum = "";
			string strIDTypeNum = "";
			string strDepartNum = "";
			string strEduLevelNum = "";
			string strClanNum = "";
			string strTechTitleNum = "";
			string strWorkThingNum = "";
			string strDutyNum = "";
			bool bExists = false;
			string strUserNum = "";
			try
			{
				
				dbCmd = m_UserInfo.CreateCommand();
				dbAdapter = m_UserInfo.CreateDataAdapter(dbCmd);
				// The condition 1>2 matches no rows, so dtStruct gets only the tbUserInfo columns.
				dbAdapter.SelectCommand.CommandText = "select * from tbUserInfo where 1>2";
				dtStruct = new DataTable();
				m_UserInfo.DataAdapterFill(dbAdapter,dtStruct);

				// Dictionary tables are loaded into m_UserInfo.DidscDS only when absent, and a
				// cached table is reused as it is. Departments inserted further down are not added
				// to the cached tbDepart.
				if(!m_UserInfo.DidscDS.Tables.Contains("tbSexDic"))
				{
					dbAdapter.SelectCommand.CommandText = "SELECT * FROM TBSEXDIC";
					m_UserInfo.DataAdapterFill(dbAdapter, m_UserInfo.DidscDS,"tbSexDic");
				}
				if(!m_UserInfo.DidscDS.Tables.Contains("tbNationDic"))
				{
					dbAdapter.SelectCommand.CommandText = "SELECT * FROM TBNATIONDIC";
					m_UserInfo.DataAdapterFill(dbAdapter, m_UserInfo.DidscDS,"tbNationDic");
				}
				if(!m_UserInfo.DidscDS.Tables.Contains("tbIDTypeDic"))
				{
					dbAdapter.SelectCommand.CommandText = "SELECT * FROM TBIDTYPEDIC";
					m_UserInfo.DataAdapterFill(dbAdapter, m_UserInfo.DidscDS,"tbIDTypeDic");
				}
				if(!m_UserInfo.DidscDS.Tables.Contains("tbDepart"))
				{
					dbAdapter.SelectCommand.CommandText = "SELECT * FROM TBDEPART ORDER BY PREDEPARTNUM,SORTNUM";
					m_UserInfo.DataAdapterFill(dbAdapter, m_UserInfo.DidscDS,"tbDepart");
				}
				if(!m_UserInfo.DidscDS.Tables.Contains("tbEduLevelDic"))
				{
					dbAdapter.SelectCommand.CommandText = "SELECT * FROM TBEDULEVELDIC ORDER BY EDULEVELNUM DESC";
					m_UserInfo.DataAdapterFill(dbAdapter, m_UserInfo.DidscDS,"tbEduLevelDic");
				}
				if(!m_UserInfo.DidscDS.Tables.Contains("tbClanDic"))
				{
					dbAdapter.SelectCommand.CommandText = "SELECT * FROM TBCLANDIC";
					m_UserInfo.DataAdapterFill(dbAdapter, m_UserInfo.DidscDS,"tbClanDic");
				}
				if(!m_UserInfo.DidscDS.Tables.Contains("tbTechTitleDic"))
				{
					dbAdapter.SelectCommand.CommandText = "SELECT * FROM TBTECHTITLEDIC";
					m_UserInfo.DataAdapterFill(dbAdapter,m_UserInfo.DidscDS,"tbTechTitleDic");
				}
				if(!m_UserInfo.DidscDS.Tables.Contains("tbWorkThingDic"))
				{
					dbAdapter.SelectCommand.CommandText = "SELECT * FROM TBWORKTHINGDIC";
					m_UserInfo.DataAdapterFill(dbAdapter, m_UserInfo.DidscDS,"tbWorkThingDic");
				}
				if(!m_UserInfo.DidscDS.Tables.Contains("tbDutyDic"))
				{
					dbAdapter.SelectCommand.CommandText = "SELECT * FROM TBDUTYDIC order by sortNum";
					m_UserInfo.DataAdapterFill(dbAdapter, m_UserInfo.DidscDS,"tbDutyDic");
				}

			

				// Same list building as in YTHSaveAptitudeWorkAch, but only UserNum is kept out of
				// the SET list, and Memo is bracketed in both the insert and update lists.
				foreach(DataColumn dc in dtStruct.Columns)
				{
					if(!dt.Columns.Contains(dc.ColumnName)) continue;

					if(string.Compare(dc.ColumnName,"Memo",true)==0)  //memo 是db2的保留关键字
						strColArray += ",[" + dc.ColumnName.ToUpper()+"]";
					else 
						strColArray += "," + dc.ColumnName.ToUpper();

					strValArray += ",@" + dc.ColumnName.ToUpper();
					if(string.Compare(dc.ColumnName,"UserNum",true) == 0)
					{
						continue;
					}
					if(string.Compare(dc.ColumnName,"Memo",true)==0)  //memo 是db2的保留关键字
						strUpdates += string.Format(",[{0}]=@{0}",dc.ColumnName.ToUpper());
					else 
						strUpdates += string.Format(",{0}=@{0}",dc.ColumnName.ToUpper());
				}
				strColArray = strColArray.Substring(1);
				strValArray = strValArray.Substring(1);
				strUpdates = strUpdates.Substring(1);
				
				strInsertSql = string.Format(strInsertSql1,strColArray,strValArray
					,strAddOns,strAddVals);
				strUpdateSql = string.Format(strUpdateSql1,strUpdates);

				foreach(DataRow dr in dt.Rows)
				{
					//检查必填项是否为空，有些为空数据库不报错，但显示就没意义了	2008-2-26
					#region 必填项非空判断
					if(dr["UserName"].ToString().Trim() == "")
					{
						// Checks run in this order and stop at the first blank field. The row
						// keeps only that message and is never written.
						dr["ErrMsg"] = "姓名不能为空！";
						continue;
					}
					if(dr["SexName"].ToString().Trim() == "")
					{
						dr["ErrMsg"] = "性别不能为空！";
						continue;
					}
					if(dr["IDTypeName"].ToString().Trim() == "")
					{
						dr["ErrMsg"] = "证件类型不能为空！";
						continue;
					}
					if(dr["IDCard"].ToString().Trim() == "")
					{
						dr["ErrMsg"] = "证件号码不能为空！";
						continue;
					}
					if(dr["Birthday"].ToString().Trim() == "")
					{
						dr["ErrMsg"] = "出生日期不能为空！";
						continue;
					}
					if(dr["DepartName"].ToString().Trim() == "")
					{
						dr["ErrMsg"] = "部门不能为空！";
						continue;
					}
					if(dr["SpecialityName"].ToString().Trim() == "")
					{
						dr["ErrMsg"] = "从事专业1不能为空！";
						continue;
					}
					if(dr["WorkThingName"].ToString().Trim() == "")
					{
						dr["ErrMsg"] = "从业状况不能为空！";
						continue;
					}
					
					if(dr["NowEngageDate"].ToString().Trim() == "")
					{
						dr["ErrMsg"] = "聘用开始日期不能为空！";
						continue;
					}
					#endregion
					//判断是否存在
					try
					{
						// bExists, strUserNum and the code strings are shared across iterations,
						// so each one is reset or overwritten here for every row.
						bExists = false;
						dbCmd.Parameters.Clear();
						// The match uses the trimmed UserName and IDCard. If several users match,
						// ExecuteScalar returns the UserNum of the first row.
						dbCmd.CommandText = "select UserNum from tbUserInfo where UserName=@UserName and IDCard=@IDCard";
						dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"].ToString().Trim(), -1));
						dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["IDCard"].ToString().Trim(), -1));
						objNum = dbCmd.ExecuteScalar();
						dbCmd.Parameters.Clear();
						if (objNum != null && objNum!=DBNull.Value)
						{
							strUserNum=objNum.ToString();
							bExists = true;							
						}

						#region 取代码值
						// Each lookup filters the cached dictionary by display name and takes the
						// code of the first match. With no match the code stays "", and the
						// parameter below is then bound to DBNull.
						strSexNum = "";
						if(dt.Columns.Contains("SexName") && dr["SexName"].ToString().Trim()!="")
						{
							drAry = m_UserInfo.DidscDS.Tables["tbSexDic"].Select(string.Format("SexName='{0}'",dr["SexName"].ToString().Trim()));
							if (drAry != null && drAry.Length>0) 
								strSexNum = drAry[0]["SexNum"].ToString();
						}

						strNationNum = "";
						if(dt.Columns.Contains("NationName") && dr["NationName"].ToString().Trim()!="")
						{
							drAry = m_UserInfo.DidscDS.Tables["tbNationDic"].Select(string.Format("NationName='{0}'",dr["NationName"].ToString().Trim()));
							if (drAry != null && drAry.Length>0) 
								strNationNum = drAry[0]["NationNum"].ToString();
						}

						strIDTypeNum = "";
						if(dt.Columns.Contains("IDTypeName") && dr["IDTypeName"].ToString().Trim()!="")
						{
							drAry = m_UserInfo.DidscDS.Tables["tbIdTypeDic"].Select(string.Format("IDTypeName='{0}'",dr["IDTypeName"].ToString().Trim()));
							if (drAry != null && drAry.Length>0) 
								strIDTypeNum = drAry[0]["IDTypeNum"].ToString();
						}
						
						strDepartNum = "";
						if(dt.Columns.Contains("DepartName") && dr["DepartName"].ToString().Trim()!="")
						{
							drAry = m_UserInfo.DidscDS.Tables["tbDepart"].Select(string.Format("DepartName='{0}'",dr["DepartName"].ToString().Trim()));
							if (drAry != null && drAry.Length>0) 
								strDepartNum = drAry[0]["DepartNum"].ToString();
						}

						strEduLevelNum = "";
						if(dt.Columns.Contains("EduLevelName") && dr["EduLevelName"].ToString().Trim()!="")
						{
							drAry = m_UserInfo.DidscDS.Tables["tbEduLevelDic"].Select(string.Format("EduLevelName='{0}'",dr["EduLevelName"].ToString().Trim()));
							if (drAry != null && drAry.Length>0) 
								strEduLevelNum = drAry[0]["EduLevelNum"].ToString();
						}

						strClanNum = "";
						if(dt.Columns.Contains("ClanName") && dr["ClanName"].ToString().Trim()!="")
						{
							drAry = m_UserInfo.DidscDS.Tables["tbClanDic"].Select(string.Format("ClanName='{0}'",dr["ClanName"].ToString().Trim()));
							if (drAry != null && drAry.Length>0) 
								strClanNum = drAry[0]["ClanNum"].ToString();
						}

						strTechTitleNum = "";
						if(dt.Columns.Contains("TechTitleName") && dr["TechTitleName"].ToString().Trim()!="")
						{
							drAry = m_UserInfo.DidscDS.Tables["tbTechTitleDic"].Select(string.Format("TechTitleName='{0}'",dr["TechTitleName"].ToString().Trim()));
							if (drAry != null && drAry.Length>0) 
								strTechTitleNum = drAry[0]["TechTitleNum"].ToString();
						}

						strWorkThingNum = "";
						if(dt.Columns.Contains("WorkThingName") && dr["WorkThingName"].ToString().Trim()!="")
						{
							drAry = m_UserInfo.DidscDS.Tables["tbWorkThingDic"].Select(string.Format("WorkThingName='{0}'",dr["WorkThingName"].ToString().Trim()));
							if (drAry != null && drAry.Length>0) 
								strWorkThingNum = drAry[0]["WorkThingNum"].ToString();
						}

						strDutyNum = "";
						if(dt.Columns.Contains("DutyName") && dr["DutyName"].ToString().Trim()!="")
						{
							drAry = m_UserInfo.DidscDS.Tables["tbDutyDic"].Select(string.Format("DutyName='{0}'",dr["DutyName"].ToString().Trim()));
							if (drAry != null && drAry.Length>0) 
								strDutyNum= drAry[0]["DutyNum"].ToString();
						}
						#endregion

						// The transaction starts after the lookups, so each row commits or rolls
						// back on its own. Rows committed earlier stay in place when a later row
						// fails.
						trans = m_UserInfo.BeginTransaction();
						dbCmd.Transaction = trans;
						if(dt.Columns.Contains("DepartName") && dr["DepartName"].ToString().Trim()!="")
						{

							//自动生成机构
							if(strDepartNum == "")
							{
								int nMaxNum = 0;
								int nSortNum = 0;
								dbCmd.CommandText = "select DepartNum from tbDepart where DepartName=@DepartName";
								dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@DepartName", dr["DepartName"], -1));
								objNum = dbCmd.ExecuteScalar();
								// Parameters are cleared after each helper statement so the user
								// statement starts with an empty parameter list.
								dbCmd.Parameters.Clear();
								if (objNum == null || objNum==DBNull.Value)	
								{
									dbCmd.CommandText = "select max(DepartNum) from tbDepart";
									objNum = dbCmd.ExecuteScalar();
									if(objNum != null && objNum!=DBNull.Value)
										nMaxNum = int.Parse(objNum.ToString())+1;
									else
										nMaxNum = 1;

									//增加自动生成部门时，排序号不能管，只能增加到最后
									dbCmd.CommandText = string.Format("select max(SortNum) from tbDepart");	
									objNum = dbCmd.ExecuteScalar();
									if(objNum != null && objNum!=DBNull.Value)
										nSortNum = int.Parse(objNum.ToString());
									else
										nSortNum = 0;

									nSortNum++;
									dbCmd.CommandText = string.Format("insert into tbDepart(DepartNum,DepartName,PreDepartNum,SortNum) values({0},@DepartName,{1},{2})"
										,nMaxNum,"-1",nSortNum);
									dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@DepartName", dr["DepartName"], -1));
									dbCmd.ExecuteNonQuery();
									dbCmd.Parameters.Clear();
									strDepartNum = nMaxNum.ToString();
								}
								else
								{
									strDepartNum=objNum.ToString();
								}
							}
						}
						//增加的自动创建机构
						if(bExists)
						{
							// The existing key is written into the row so the column loop binds it
							// as the UserNum that the update's WHERE clause matches.
							dr["UserNum"]=strUserNum;
							dbCmd.CommandText = strUpdateSql;
						}
						else
						{
							// A new user gets the maximum UserNum plus one, or 1 when the maximum
							// is 0, negative or absent.
							dbCmd.CommandText = "select max(UserNum) from tbUserInfo";
							objNum = dbCmd.ExecuteScalar();
							if (objNum != null && objNum!=DBNull.Value && int.Parse(objNum.ToString())>0)
								dr["UserNum"] = (int.Parse(objNum.ToString())+1);
							else
								dr["UserNum"] = 1;
							dbCmd.CommandText = strInsertSql;
						}
						
						// The nine code columns are bound to the looked-up codes, or to DBNull,
						// instead of the row's own values. All other columns are bound from the
						// row, with the type code chosen by column type.
						foreach(DataColumn dc in dtStruct.Columns)
						{
							if(!dt.Columns.Contains(dc.ColumnName)) continue;

							//注意ID值是否为0或者''
							if(string.Compare(dc.ColumnName,"Sex",true)==0)
							{
								if(strSexNum!="")
									dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@Sex",strSexNum,-1));
								else
									dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@Sex",DBNull.Value,-1));
							}
							else if(string.Compare(dc.ColumnName,"NationNum",true)==0)
							{
								if(strNationNum!="")
									dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@NationNum",strNationNum,-1));
								else
									dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@NationNum",DBNull.Value,-1));
							}
							else if(string.Compare(dc.ColumnName,"IDTypeNum",true)==0)
							{
								if(strIDTypeNum!="")
									dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@IDTypeNum",strIDTypeNum,-1));
								else
									dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@IDTypeNum",DBNull.Value,-1));
							}
							else if(string.Compare(dc.ColumnName,"DepartNum",true)==0)
							{
								if(strDepartNum!="")
									dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@DepartNum",strDepartNum,-1));
								else
									dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@DepartNum",DBNull.Value,-1));
							}
							else if(string.Compare(dc.ColumnName,"EduLevelNum",true)==0)
							{
								if(strEduLevelNum!="")
									dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@EduLevelNum",strEduLevelNum,-1));
								else
									dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@EduLevelNum",DBNull.Value,-1));
							}
							else if(string.Compare(dc.ColumnName,"ClanNum",true)==0)
							{
								if(strClanNum!="")
									dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@ClanNum",strClanNum,-1));
								else
									dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@ClanNum",DBNull.Value,-1));
							}
							else if(string.Compare(dc.ColumnName,"TechTitleNum",true)==0)
							{
								if(strTechTitleNum!="")
									dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleNum",strTechTitleNum,-1));
								else
									dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleNum",DBNull.Value,-1));
							}
							else if(string.Compare(dc.ColumnName,"WorkThingNum",true)==0)
							{
								if(strWorkThingNum!="")
									dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@WorkThingNum",strWorkThingNum,-1));
								else
									dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@WorkThingNum",DBNull.Value,-1));
							}
							else if(string.Compare(dc.ColumnName,"DutyNum",true)==0)
							{
								if(strDutyNum!="")
									dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@DutyNum",strDutyNum,-1));
								else
									dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@DutyNum",DBNull.Value,-1));
							}
							else			
							{
								if(dc.DataType == typeof(Byte[]))
								{
									dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 1));	
								}
								else if(dc.DataType == typeof(DateTime))
								{
									dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 2));
								}
								else
								{
									dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], -1));
								}
							}
						}
						dbCmd.ExecuteNonQuery();
						trans.Commit();
						// On success, ErrMsg records whether the row was updated or added.
						if(bExists)
							dr["ErrMsg"] = "更新人员数据成功！";
						else
							dr["ErrMsg"] = "新增人员数据成功！";
					}
					catch(Exception ex)
					{
						// trans is null when the failure came before BeginTransaction, such as in
						// the existence query. In that case bExists is still false and the message
						// reports an insert failure.
						if (trans != null) trans.Rollback();
						if(bExists)
							dr["ErrMsg"] = "更新人员数据失败："+ex.Message;
						else
							dr["ErrMsg"] = "新增人员数据失败："+ex.Message;
					}
					finally
					{
						// Disposing and clearing trans for every row stops the next row's catch
						// block, and the outer finally block, from touching a finished
						// transaction.
						if (trans != null) trans.Dispose();
						trans = null;
					}
				}
				return true;
			}
			catch(Exception ex)
			{
				strErrMsg = ex.Message;
				return false;
			}
			finally
			{
				if (dtStruct != null) dtStruct.Dispose();
				if (trans != null) trans.Dispose();
				if (dbCmd != null) dbCmd.Dispose();
				dbCmd = null;
				trans = null;
				dtStruct = null;
				if (dbAdapter != null)m_UserInfo.CloseDbDataAdapter(dbAdapter);
				m_UserInfo.CloseConnection();
				dbAdapter = null;
			}
		}


		/// <summary>
		/// Returns one row per tbRegThing record, with the owner's UserName and IDCard. The inner
		/// join leaves out users without registrations. The specialty dictionary is joined twice,
		/// as E for RegSpecialtyNum and as F for CopyRegSpecialtyNum, and F's name is aliased
		/// CopyRegSpecialtyName.
		/// </summary>
		public DataTable ReadUserRegInfo(out string strErrMsg)
		{
			strErrMsg = "";
			DataTable dt = null;
			BelralinCommand dbCmd = null;
			BelralinDataAdapter dbAdapter = null;
			string strSql = @"select A.UserName,A.IDCard,B.*,C.RegEngineerTypeName,D.GetTitleModeName,"
				+" E.RegSpecialtyName,F.RegSpecialtyName as CopyRegSpecialtyName "
				+" from tbUserInfo A inner join tbRegThing B on A.UserNum=B.UserNum left join"
				+" tbRegEngineerTypeDic C on B.RegEngineerTypeNum=C.RegEngineerTypeNum left join"
				+" tbGetTitleModeDic D on B.GetTitleModeNum=D.GetTitleModeNum left join"
				+" tbRegEngineerSpecialtyDic E on B.RegSpecialtyNum=E.RegSpecialtyNum left join"
				+" tbRegEngineerSpecialtyDic F on B.CopyRegSpecialtyNum=F.RegSpecialtyNum";
				
			if(!m_UserInfo.InitConnection(out strErrMsg))
				return null;
				
			try
			{
								
				dbCmd = m_UserInfo.CreateCommand();
				dbAdapter = m_UserInfo.CreateDataAdapter(dbCmd);
                dbAdapter.SelectCommand.CommandText = strSql;
				dt = new DataTable();
				m_UserInfo.DataAdapterFill(dbAdapter, dt);
  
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
				if (dbCmd != null) dbCmd.Dispose();
				dt = null;
				dbCmd = null;
				m_UserInfo.CloseDbDataAdapter(dbAdapter);
				dbAdapter = null;
				m_UserInfo.CloseConnection();
			}
		}
	}
}
