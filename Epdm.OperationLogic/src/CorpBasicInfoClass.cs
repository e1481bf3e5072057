/*
 * Reads and writes the company's own records (basic info, foreign partners, subordinate companies,
 * child companies) through the shared UserInfo connection helper. Every public method calls
 * InitConnection first, does its work, and calls CloseConnection in finally, returning false or
 * null and setting strErrMsg on failure. Dictionary tables are cached in UserInfo.DidscDS and are
 * only queried when a table of that name is not already there. The write methods build INSERT and
 * UPDATE statements from the columns of the DataTable they are given, using uppercase @COLUMN
 * parameter names. UpdateCorpBasicInfo also refreshes several cached fields on UserInfo once its
 * transaction commits.
 */
using System;
using System.Data;

namespace Epdm.OperationLogic
{
	public class CorpBasicInfoClass
	{
		/// <summary>
		/// Shared connection and session helper; every query in this class goes through it, and
		/// UpdateCorpBasicInfo writes cached company fields back into it.
		/// </summary>
		UserInfo m_UserInfo;
		public CorpBasicInfoClass()
		{
			m_UserInfo=UserInfo.CreateInstance();
		}

		public DataSet ReadCorpBasicInfoDataSet(out string strErrMsg)
		{
			strErrMsg="";

			DataSet ds=null;
			BelralinCommand cmd=null;
			BelralinDataAdapter da=null;

			// Each name here must match a case in the switch below, and it is also the table name
			// the rows are filled into in DidscDS.
			string[] arryDic=new string[]{"TBADMINSUBJECTIONDIC","TBPRINCIPALUNITDIC","TBSTATEDIC"
											 ,"TBCITYDIC","TBADMINAREADIC","TBECONTYPEDIC","TBNATIONALDIC",
											 "TBCORPMAINBUSINESSDIC","TBIDTYPEDIC"};
			string sql_tbCorpBasicInfo="select * from tbCorpBasicInfo";
			// HostPromtNatureName is a computed display column (法人 for '1', 自然人 for '2', empty
			// otherwise) with no counterpart in the table, which is why UpdateForeignCorpInfo
			// skips it when writing.
			string sql_tbForeignCorpInfo="select *,case HostPromtNature when '1' then '法人' when '2' then '自然人' else '' end as HostPromtNatureName from tbForeignCorpInfo";
			string sql_tbUnderCorpInfo="select * from tbUnderCorpInfo";

			if(!m_UserInfo.InitConnection(out strErrMsg))
				return null;

			try
			{
				cmd=m_UserInfo.CreateCommand();
				da=m_UserInfo.CreateDataAdapter(cmd);
                
				ds=new DataSet();
				//先加载字典
				foreach(string strDic in arryDic)
				{
					// A dictionary already loaded by an earlier call, for example by
					// ReadSoftDicInfo, is not queried again; the adapter is reused and only its
					// command text changes.
					if(!m_UserInfo.DidscDS.Tables.Contains(strDic))
					{
						switch(strDic)
						{
							case "TBADMINSUBJECTIONDIC":
								da.SelectCommand.CommandText="SELECT * FROM TBADMINSUBJECTIONDIC ORDER BY AdminSujectionCode";
								break;
							case "TBPRINCIPALUNITDIC":
								da.SelectCommand.CommandText="SELECT * FROM TBPRINCIPALUNITDIC ORDER BY PRINCIPALUNITNUM";
								break;
							case "TBSTATEDIC":
								da.SelectCommand.CommandText="SELECT * FROM TBSTATEDIC ORDER BY xzqdm";
								break;
							case "TBCITYDIC":
								da.SelectCommand.CommandText="SELECT * FROM TBCITYDIC ORDER BY CITYNUM";
								break;
							case "TBADMINAREADIC":
								da.SelectCommand.CommandText="SELECT * FROM TBADMINAREADIC";
								break;
							case "TBECONTYPEDIC":
								da.SelectCommand.CommandText="SELECT * FROM TBECONTYPEDIC ORDER BY PARENTECONNUM,ECONTYPENUM";
								break;
							case "TBNATIONALDIC":
								da.SelectCommand.CommandText="SELECT * FROM TBNATIONALDIC";
								break;
							case "TBCORPMAINBUSINESSDIC":
								da.SelectCommand.CommandText="SELECT * FROM tbCorpMainBusinessDic";
								break;
							case "TBIDTYPEDIC":
								da.SelectCommand.CommandText="SELECT * FROM TBIDTYPEDIC";
								break;
							default:
								break;

						}

						m_UserInfo.DataAdapterFill(da,m_UserInfo.DidscDS,strDic);

					}

				}

				// The company tables are filled into the local DataSet, not into DidscDS, so they
				// are re-read on every call.
				da.SelectCommand.CommandText=sql_tbCorpBasicInfo;
				m_UserInfo.DataAdapterFill(da,ds,"tbCorpBasicInfo");

				da.SelectCommand.CommandText=sql_tbForeignCorpInfo;
				m_UserInfo.DataAdapterFill(da,ds,"tbForeignCorpInfo");

				da.SelectCommand.CommandText=sql_tbUnderCorpInfo;
				m_UserInfo.DataAdapterFill(da,ds,"tbUnderCorpInfo");

				da.SelectCommand.CommandText="select * from GX_DeclareCorpImage";
				m_UserInfo.DataAdapterFill(da,ds,"GX_DeclareCorpImage");

				
				return ds;

			}
			catch(Exception ex)
			{
				strErrMsg=ex.Message;
				return null;
			}
			finally
			{
				if(ds!=null)
					ds.Dispose();
				m_UserInfo.CloseDbDataAdapter(da);
				da=null;
				ds=null;
				
				m_UserInfo.CloseConnection();

			}

		}

		public DataSet ReadCorpBasicInfoDataSetForP2p(out string strErrMsg)
		{
			strErrMsg = "";

			DataSet ds = null;
			BelralinCommand cmd = null;
			BelralinDataAdapter da = null;

			// TOP 1 is SQL Server/Access syntax, and the SQLite branch below uses LIMIT 1 instead.
			// Either way at most one company row is read, and StateNum is renamed to ProvinceNum.
			string sql_tbCorpBasicInfo = "select top 1 FULLCORPCODE,CORPNAME,CORPCODE,CITYNUM,LEGALMAN,CORPBIRTHYEAR,POSTALCODE,ADDRESS,FAXNO,HOMEPAGE,EMAIL,CertTypeNum,TitleLevel,StateNum as ProvinceNum from tbCorpBasicInfo";

			if (m_UserInfo.DataType == DatabaseType.SQLite)
				sql_tbCorpBasicInfo = "select FULLCORPCODE,CORPNAME,CORPCODE,CITYNUM,LEGALMAN,CORPBIRTHYEAR,POSTALCODE,ADDRESS,FAXNO,HOMEPAGE,EMAIL,CertTypeNum,TitleLevel,StateNum as ProvinceNum from tbCorpBasicInfo limit 1";

			if (!m_UserInfo.InitConnection(out strErrMsg))
				return null;

			try
			{
				cmd = m_UserInfo.CreateCommand();
				da = m_UserInfo.CreateDataAdapter(cmd);

				ds = new DataSet();
				da.SelectCommand.CommandText = sql_tbCorpBasicInfo;
				m_UserInfo.DataAdapterFill(da, ds, "tbP2pCorpBasicInfo");

				da.SelectCommand.CommandText = "select * from tbCorpCertInfo";
				m_UserInfo.DataAdapterFill(da, ds, "tbCorpCertInfo");

				da.SelectCommand.CommandText = "select * from tbCertListInfo";
				m_UserInfo.DataAdapterFill(da, ds, "tbCertListInfo");

				string strTitleLevel ="";

				// Tables[0] is tbP2pCorpBasicInfo, because it was filled first. With no company
				// row, TitleLevel lookup is skipped and strTitleLevel stays empty.
				if (ds.Tables[0].Rows.Count > 0)
				{
					string strCertNum =ds.Tables[0].Rows[0]["CertTypeNum"].ToString();

					if (strCertNum != "")
					{
						// The CertTypeNum value is put into the filter text unquoted, and only the
						// first matching certificate row supplies TitleLevel.
						DataRow[] drs = ds.Tables["tbCorpCertInfo"].Select(string.Format("CertTypeNum={0}", strCertNum));

						if (drs != null && drs.Length > 0)
							strTitleLevel = drs[0]["TitleLevel"].ToString();

					}
				}

				// These columns are added after the fill, so they start as DBNull; only
				// CorpBasicInfoTypeID and, when found, TitleLevelNum are set below, and
				// CertClassNum stays empty.
				ds.Tables["tbP2pCorpBasicInfo"].Columns.Add("CorpBasicInfoTypeID", typeof(int));
				ds.Tables["tbP2pCorpBasicInfo"].Columns.Add("CertClassNum", typeof(string));
				ds.Tables["tbP2pCorpBasicInfo"].Columns.Add("TitleLevelNum", typeof(string));

				if (ds.Tables[0].Rows.Count > 0)
				{
					ds.Tables[0].Rows[0]["CorpBasicInfoTypeID"] = 101;

					if (strTitleLevel != "")
						ds.Tables[0].Rows[0]["TitleLevelNum"] = strTitleLevel;
				}

				if (ds.Tables["tbP2pCorpBasicInfo"].Rows.Count > 0)
				{
					foreach (DataColumn dc in ds.Tables["tbP2pCorpBasicInfo"].Columns)
					{
						// Each non-null DateTime value in the first row is written back as a
						// yyyy-MM-dd string.
						if ((dc.DataType == typeof(DateTime)) && (ds.Tables["tbP2pCorpBasicInfo"].Rows[0][dc.ColumnName] != System.DBNull.Value))
						{
							ds.Tables["tbP2pCorpBasicInfo"].Rows[0][dc.ColumnName] = ((DateTime)ds.Tables["tbP2pCorpBasicInfo"].Rows[0][dc.ColumnName]).ToString("yyyy-MM-dd");
						}
					}
				}

				// The certificate tables were only needed for the TitleLevel lookup; they are
				// removed so the returned set holds just tbP2pCorpBasicInfo.
				ds.Tables["tbCorpCertInfo"].Dispose();
				ds.Tables["tbCertListInfo"].Dispose();

				ds.Tables.Remove("tbCorpCertInfo");
				ds.Tables.Remove("tbCertListInfo");

				return ds;

			}
			catch (Exception ex)
			{
				strErrMsg = ex.Message;
				return null;
			}
			finally
			{
				if (ds != null)
					ds.Dispose();
				m_UserInfo.CloseDbDataAdapter(da);
				da = null;
				ds = null;

				m_UserInfo.CloseConnection();

			}

		}


		public bool UpdateCorpBasicInfo(DataSet ds,out string strErrMsg)
		{
			strErrMsg="";

            BelralinCommand cmd=null;
			BelralinTransaction tsn=null;
			BelralinDataAdapter da=null;
            
			DataSet dsTemp=null;
			// Used only for its column list: columns in the incoming table that this query does
			// not return are left out of the INSERT.
			string sql1="SELECT * FROM  tbCorpBasicInfo WHERE FullCorpCode=''";
			string sql2="INSERT INTO tbCorpBasicInfo({0}) VALUES({1})";

			string strRows="";
			string strParamters="";

			if(!m_UserInfo.InitConnection(out strErrMsg))
				return false;

			try
			{
				cmd=m_UserInfo.CreateCommand();
				cmd.CommandText=sql1;
				da=m_UserInfo.CreateDataAdapter(cmd);
				dsTemp=new DataSet();
				m_UserInfo.DataAdapterFill(da,dsTemp);
				dsTemp.Tables[0].TableName="tbCorpBasicInfo";
				
				foreach(DataColumn dc in ds.Tables["tbCorpBasicInfo"].Columns)
				{
					if(!dsTemp.Tables["tbCorpBasicInfo"].Columns.Contains(dc.ColumnName))
						continue;

					// Column and parameter lists are built with a leading comma that Substring(1)
					// strips; for columns FullCorpCode and CorpName this gives
					// "FULLCORPCODE,CORPNAME" and "@FULLCORPCODE,@CORPNAME". If no column matches,
					// Substring(1) on an empty string throws and the method returns false through
					// the catch.
					strRows=strRows+","+dc.ColumnName.ToUpper();
					strParamters=strParamters+",@"+dc.ColumnName.ToUpper();
				}
				
				strRows=strRows.Substring(1);
				strParamters=strParamters.Substring(1);


				sql2=string.Format(sql2,strRows,strParamters);

				// The delete, the insert and the province lookup all run on the same transaction,
				// so a failure in any of them rolls back the delete as well.
				tsn=m_UserInfo.BeginTransaction();
				cmd.Transaction=tsn;
				// Access and SQLite need DELETE FROM; the other branch uses the shorter DELETE
				// form.
				if(m_UserInfo.DataType==DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
					cmd.CommandText="delete from tbCorpBasicInfo";
				else
					cmd.CommandText="delete tbCorpBasicInfo";

				cmd.ExecuteNonQuery();
                
				cmd.CommandText=sql2;
				// Only Rows[0] of the incoming table is written; the table is treated as holding
				// one company row. The numeric last argument of CreateParamter is 1 for byte[]
				// columns, 2 for DateTime columns and -1 for everything else, the same convention
				// used in the other write methods.
				foreach(DataColumn dc in ds.Tables["tbCorpBasicInfo"].Columns)
				{
					if(!dsTemp.Tables["tbCorpBasicInfo"].Columns.Contains(dc.ColumnName))
						continue;

					if(dc.DataType==typeof(byte[]))
					{
						cmd.Parameters.Add(m_UserInfo.CreateParamter("@"+dc.ColumnName.ToUpper(),ds.Tables["tbCorpBasicInfo"].Rows[0][dc.ColumnName],1));
					}
					else if(dc.DataType==typeof(DateTime))
					{
						cmd.Parameters.Add(m_UserInfo.CreateParamter("@"+dc.ColumnName.ToUpper(),ds.Tables["tbCorpBasicInfo"].Rows[0][dc.ColumnName],2));
					}
					else
					{
						cmd.Parameters.Add(m_UserInfo.CreateParamter("@"+dc.ColumnName.ToUpper(),ds.Tables["tbCorpBasicInfo"].Rows[0][dc.ColumnName],-1));
					}
					
				}
				cmd.ExecuteNonQuery();

				cmd.CommandText="select PROVINCENUM from TBPROVINCEDIC " +
					" where STATENUM = @STATENUM";
				cmd.Parameters.Clear();
				cmd.Parameters.Add(m_UserInfo.CreateParamter("@STATENUM",ds.Tables["tbCorpBasicInfo"].Rows[0]["STATENUM"].ToString(),-1));
				BelralinDataReader dr=cmd.ExecuteReader();
				// Only the first matching PROVINCENUM is used; if none matches, ZCRY_ManageDeptNum
				// keeps its earlier value.
				while(dr.Read())
				{
					m_UserInfo.ZCRY_ManageDeptNum=dr["PROVINCENUM"].ToString();
					break;
				}

				// The reader is closed before Commit, so the connection is free when the
				// transaction completes.
				dr.Close();
				dr.Dispose();
				dr=null;
				
				tsn.Commit();

				
				// The cached UserInfo fields are updated only after a successful commit, so a
				// rolled-back save leaves them as they were.
				m_UserInfo.ProvinceNum=ds.Tables["tbCorpBasicInfo"].Rows[0]["STATENUM"].ToString();

				m_UserInfo.CorpName=ds.Tables["tbCorpBasicInfo"].Rows[0]["CORPNAME"].ToString();
				m_UserInfo.CityNum=ds.Tables["tbCorpBasicInfo"].Rows[0]["CityNum"].ToString();
				m_UserInfo.OwnerCity=ds.Tables["tbCorpBasicInfo"].Rows[0]["OwnerCity"].ToString();
				m_UserInfo.AdminSubjectionNum=ds.Tables["tbCorpBasicInfo"].Rows[0]["AdminSubjectionNum"].ToString();

				if(m_UserInfo.ZCRY_ManageDeptNum=="44" && m_UserInfo.CityNum == "19002")//增城市对应白云分局处理
				{
					m_UserInfo.ZCRY_ManageDeptNum="47";
				}
				
				return true;

			}
			catch(Exception ex)
			{
				if(tsn!=null)
					tsn.Rollback();

				strErrMsg= ex.Message;
				return false;
			}
			finally
			{
				if(dsTemp!=null)
					dsTemp.Dispose();
				if(cmd!=null)
					cmd.Dispose();
				if(tsn!=null)
					tsn.Dispose();
				m_UserInfo.CloseDbDataAdapter(da);
				tsn=null;
				cmd=null;
				dsTemp=null;
				m_UserInfo.CloseConnection();

			}

		}


		public bool UpdateChildCorpInfo(DataSet ds,out string strErrMsg)
		{
			strErrMsg="";

            BelralinCommand cmd=null;

			// Every existing child row is removed, and the table is then rebuilt from
			// ds.Tables[0]. The delete and inserts do not use a transaction.
			string sql1="DELETE tbChildCorpManage";
			string sql2="INSERT INTO tbChildCorpManage(FullCorpCode,CorpName) values(@FULLCORPCODE,@CORPNAME)";

			if(m_UserInfo.DataType==DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
				sql1="DELETE from tbChildCorpManage";

			if(!m_UserInfo.InitConnection(out strErrMsg))
				return false;

			
			try
			{
				
				cmd=m_UserInfo.CreateCommand();
				cmd.CommandText=sql1;

				cmd.ExecuteNonQuery();
                
				cmd.CommandText=sql2;
				
				foreach(DataRow dr in ds.Tables[0].Rows)
				{
					cmd.CommandText=sql2;
					cmd.Parameters.Clear();
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@FULLCORPCODE",dr["FullCorpCode"].ToString(),-1));
					// The stored CorpName comes from the source row's CenSorShipName column, not
					// from a CorpName column.
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@CORPNAME",dr["CenSorShipName"].ToString(),-1));
					cmd.ExecuteNonQuery();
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
				if(cmd!=null)
					cmd.Dispose();
				cmd=null;
				m_UserInfo.CloseConnection();
			
			}

		}
		/// <summary>
		/// 更新下级企业表
		/// </summary>
		public bool UpdateUnderCorpInfoInfo(DataRow dr,bool IsAdd,out string strErrMsg)
		{
			strErrMsg="";

            BelralinCommand cmd=null;

			string sql1="INSERT INTO tbUnderCorpInfo({0}) values({1})";
			string sql2="update tbUnderCorpInfo set  {0} where CorpNum=@CorpNum";

			string strRows="";
			string strParamters="";
			string strUpdates="";

			if(!m_UserInfo.InitConnection(out strErrMsg))
				return false;

			// CORPNUM goes into the INSERT lists but not the SET list, since it is the row key.
			// For columns CorpNum and CorpName, strUpdates becomes "CORPNAME=@CORPNAME". This runs
			// before the try, so an exception here is not turned into strErrMsg.
			foreach(DataColumn dc in dr.Table.Columns)
			{
				strRows=strRows+","+dc.ColumnName.ToUpper();
				strParamters=strParamters+",@"+dc.ColumnName.ToUpper();
				if(string.Compare(dc.ColumnName,"CORPNUM",true)==0)
					continue;
				strUpdates=strUpdates+string.Format(",{0}=@{0}",dc.ColumnName.ToUpper());
			}
				
			strRows=strRows.Substring(1);
			strParamters=strParamters.Substring(1);
			strUpdates=strUpdates.Substring(1);

			sql1=string.Format(sql1,strRows,strParamters);
			sql2=string.Format(sql2,strUpdates);

			try
			{
				
				cmd=m_UserInfo.CreateCommand();
				if(IsAdd)
					cmd.CommandText=sql1;
				else
					cmd.CommandText=sql2;

				foreach(DataColumn dc in dr.Table.Columns)
				{
					// When updating, the key parameter is skipped here and added last, so every
					// SET parameter comes before the WHERE parameter.
					if((!IsAdd)&& (string.Compare(dc.ColumnName,"CORPNUM",true)==0))
						continue;
					if(dc.DataType==typeof(byte[]))
					{
						cmd.Parameters.Add(m_UserInfo.CreateParamter("@"+dc.ColumnName.ToUpper(),dr[dc.ColumnName],1));
					}
					else if(dc.DataType==typeof(DateTime))
					{
						cmd.Parameters.Add(m_UserInfo.CreateParamter("@"+dc.ColumnName.ToUpper(),dr[dc.ColumnName],2));
					}
					else
					{
						cmd.Parameters.Add(m_UserInfo.CreateParamter("@"+dc.ColumnName.ToUpper(),dr[dc.ColumnName],-1));
					}
				}
				
				if(!IsAdd)
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@CORPNUM",dr["CORPNUM"],-1));

				cmd.ExecuteNonQuery();

				return true;

			}
			catch(Exception ex)
			{
				
				strErrMsg=ex.Message;
				return false;
			}
			finally
			{
				if(cmd!=null)
					cmd.Dispose();
				cmd=null;
				m_UserInfo.CloseConnection();
			
			}


		}

		public bool UpdateForeignCorpInfo(DataRow dr,bool IsAdd,out string strErrMsg)
		{
			strErrMsg="";

			BelralinCommand cmd=null;

			string sql1="INSERT INTO tbForeignCorpInfo({0}) values({1})";
			string sql2="update tbForeignCorpInfo set  {0} where FOREIGNINFONUM=@FOREIGNINFONUM";

			string strRows="";
			string strParamters="";
			string strUpdates="";

			if(!m_UserInfo.InitConnection(out strErrMsg))
				return false;

			foreach(DataColumn dc in dr.Table.Columns)
			{
				// HostPromtNatureName is the display column added by the select in
				// ReadCorpBasicInfoDataSet and has no column in the table.
				if(dc.ColumnName.ToUpper()=="HOSTPROMTNATURENAME")
					continue;
				strRows=strRows+","+dc.ColumnName.ToUpper();
				strParamters=strParamters+",@"+dc.ColumnName.ToUpper();
				// FOREIGNINFONUM is included in the SET list as well, and its single parameter
				// from the loop below also serves the WHERE clause, so the row must carry that
				// column.
				strUpdates=strUpdates+string.Format(",{0}=@{0}",dc.ColumnName.ToUpper());
			}
				
			strRows=strRows.Substring(1);
			strParamters=strParamters.Substring(1);
			strUpdates=strUpdates.Substring(1);

			sql1=string.Format(sql1,strRows,strParamters);
			sql2=string.Format(sql2,strUpdates);

			try
			{
				
				cmd=m_UserInfo.CreateCommand();
				if(IsAdd)
					cmd.CommandText=sql1;
				else
					cmd.CommandText=sql2;

				foreach(DataColumn dc in dr.Table.Columns)
				{
					if(dc.ColumnName.ToUpper()=="HOSTPROMTNATURENAME")
						continue;
					if(dc.DataType==typeof(byte[]))
					{
						cmd.Parameters.Add(m_UserInfo.CreateParamter("@"+dc.ColumnName.ToUpper(),dr[dc.ColumnName],1));
					}
					else if(dc.DataType==typeof(DateTime))
					{
						cmd.Parameters.Add(m_UserInfo.CreateParamter("@"+dc.ColumnName.ToUpper(),dr[dc.ColumnName],2));
					}
					else
					{
						cmd.Parameters.Add(m_UserInfo.CreateParamter("@"+dc.ColumnName.ToUpper(),dr[dc.ColumnName],-1));
					}
				}
				cmd.ExecuteNonQuery();

				return true;

			}
			catch(Exception ex)
			{
				
				strErrMsg=ex.Message;
				return false;
			}
			finally
			{
				if(cmd!=null)
					cmd.Dispose();
				cmd=null;
				m_UserInfo.CloseConnection();
			
			}


		}
		
		public bool DeleteForeignCorpInfo(string strID,out string strErrMsg)
		{
			strErrMsg="";

			BelralinCommand cmd=null;

			string sql1="delete tbForeignCorpInfo where FOREIGNINFONUM=@FOREIGNINFONUM";

			if(m_UserInfo.DataType==DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
				sql1="delete from tbForeignCorpInfo where FOREIGNINFONUM=@FOREIGNINFONUM";

			if(!m_UserInfo.InitConnection(out strErrMsg))
				return false;

			try
			{
				
				cmd=m_UserInfo.CreateCommand();
				cmd.CommandText=sql1;
				cmd.Parameters.Add(m_UserInfo.CreateParamter("@FOREIGNINFONUM",strID,-1));

				cmd.ExecuteNonQuery();

				return true;

			}
			catch(Exception ex)
			{
				
				strErrMsg=ex.Message;
				return false;
			}
			finally
			{
				if(cmd!=null)
					cmd.Dispose();
				cmd=null;
				m_UserInfo.CloseConnection();
			
			}

		}

		public bool SelectForeignCorpInfo(out string strErrMsg)
		{
			strErrMsg="";

			BelralinCommand cmd=null;

			string sql1="select CompanyMainBusiness from tbCorpBasicInfo";

			if(!m_UserInfo.InitConnection(out strErrMsg))
				return false;

			try
			{
				
				cmd=m_UserInfo.CreateCommand();
				cmd.CommandText=sql1;

				// ExecuteScalar reads only the first row's CompanyMainBusiness. The result is true
				// only when that value is present and not blank after trimming. An error also
				// returns false, so strErrMsg is what tells the two apart.
				object obj=cmd.ExecuteScalar();
				if((obj!=null)&&(obj!=System.DBNull.Value)&&(obj.ToString().Trim()!=""))
				{
					return true;
				}
				return false;

			}
			catch(Exception ex)
			{
				
				strErrMsg=ex.Message;
				return false;
			}
			finally
			{
				if(cmd!=null)
					cmd.Dispose();
				cmd=null;
				m_UserInfo.CloseConnection();
			
			}

		}
		


		public bool DeleteUnderCorpInfoInfo(string strID,out string strErrMsg)
		{
			strErrMsg="";

			BelralinCommand cmd=null;

			string sql1="delete tbUnderCorpInfo where CorpNum=@CORPNUM";

			if(m_UserInfo.DataType==DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
				sql1="delete from tbUnderCorpInfo where CorpNum=@CORPNUM";

			if(!m_UserInfo.InitConnection(out strErrMsg))
				return false;

			try
			{
				
				cmd=m_UserInfo.CreateCommand();
				cmd.CommandText=sql1;
				cmd.Parameters.Add(m_UserInfo.CreateParamter("@CORPNUM",strID,-1));

				cmd.ExecuteNonQuery();

				return true;

			}
			catch(Exception ex)
			{
				
				strErrMsg=ex.Message;
				return false;
			}
			finally
			{
				if(cmd!=null)
					cmd.Dispose();
				cmd=null;
				m_UserInfo.CloseConnection();
			
			}

		}

		/// <summary>
		/// Loads the same dictionary tables into DidscDS as ReadCorpBasicInfoDataSet, without
		/// reading any company tables.
		/// </summary>
		public bool ReadSoftDicInfo(out string strErrMsg)
		{
			strErrMsg="";

			DataSet ds=null;
			BelralinCommand cmd=null;
			BelralinDataAdapter da=null;

			string[] arryDic=new string[]{"TBADMINSUBJECTIONDIC","TBPRINCIPALUNITDIC","TBSTATEDIC"
											 ,"TBCITYDIC","TBADMINAREADIC","TBECONTYPEDIC","TBNATIONALDIC",
											 "TBCORPMAINBUSINESSDIC","TBIDTYPEDIC"};

			if(!m_UserInfo.InitConnection(out strErrMsg))
				return false;

			try
			{
				cmd=m_UserInfo.CreateCommand();
				da=m_UserInfo.CreateDataAdapter(cmd);
                
				ds=new DataSet();
				//先加载字典
				foreach(string strDic in arryDic)
				{
					if(!m_UserInfo.DidscDS.Tables.Contains(strDic))
					{
						switch(strDic)
						{
							case "TBADMINSUBJECTIONDIC":
								da.SelectCommand.CommandText="SELECT * FROM TBADMINSUBJECTIONDIC ORDER BY AdminSujectionCode";
								break;
							case "TBPRINCIPALUNITDIC":
								da.SelectCommand.CommandText="SELECT * FROM TBPRINCIPALUNITDIC ORDER BY PRINCIPALUNITNUM";
								break;
							case "TBSTATEDIC":
								da.SelectCommand.CommandText="SELECT * FROM TBSTATEDIC ORDER BY xzqdm";
								break;
							case "TBCITYDIC":
								da.SelectCommand.CommandText="SELECT * FROM TBCITYDIC ORDER BY CITYNUM";
								break;
							case "TBADMINAREADIC":
								da.SelectCommand.CommandText="SELECT * FROM TBADMINAREADIC";
								break;
							case "TBECONTYPEDIC":
								da.SelectCommand.CommandText="SELECT * FROM TBECONTYPEDIC ORDER BY PARENTECONNUM,ECONTYPENUM";
								break;
							case "TBNATIONALDIC":
								da.SelectCommand.CommandText="SELECT * FROM TBNATIONALDIC";
								break;
							case "TBCORPMAINBUSINESSDIC":
								da.SelectCommand.CommandText="SELECT * FROM tbCorpMainBusinessDic";
								break;
							case "TBIDTYPEDIC":
								da.SelectCommand.CommandText="SELECT * FROM TBIDTYPEDIC";
								break;
							default:
								break;

						}

						m_UserInfo.DataAdapterFill(da,m_UserInfo.DidscDS,strDic);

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
				if(ds!=null)
					ds.Dispose();
				m_UserInfo.CloseDbDataAdapter(da);
				da=null;
				ds=null;
				
				m_UserInfo.CloseConnection();

			}


        }
        
	}
}
