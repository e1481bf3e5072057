/*
 * Maintains the GanSuIsBackUp flags on certificate, corporation, operator and user rows, and reads
 * and rewrites the single-row GS_FirstCorpBasicInfo first-filing record. Every database method
 * opens the shared connection through m_UserInfo.InitConnection, does its work, and closes it in
 * finally. Exceptions raised inside the try blocks are caught and handed back as text in
 * strErrMsg, and the bool methods also return false. The list-based flag methods turn a
 * comma-separated key list into named parameters through BuildInParameters. The first-filing pair
 * reads the record together with a computed certificate summary, and later writes it back with a
 * delete followed by one insert.
 */
using System;
using System.Data;

namespace Epdm.OperationLogic
{
	public partial class OutProRecordManagerClass_GanSu
	{
		/// <summary>
		/// Marks one certificate for backup by setting its flag to 1. Unlike
		/// UpdateDataBackupCertInfo, it leaves every other certificate's flag as it is. Errors come
		/// back only through strErrMsg, which stays empty on success.
		/// </summary>
		public void SetCorpCertSelected(string strCertNum,out string strErrMsg)
		{
			string sqlText="update tbCorpCertInfo set GanSuIsBackUp =1 where CertNum=@CERTNUM"; 
			ExecuteSingleParamUpdate(sqlText,"@CERTNUM",strCertNum,out strErrMsg);
		}

		/// <summary>
		/// Same as SetCorpCertSelected, but for the corporation row keyed by FullCorpCode.
		/// </summary>
		public void SetCorpSelected(string strFullCorpCode,out string strErrMsg)
		{
			string sqlText="update tbCorpBasicInfo set GanSuIsBackUp =1 where FullCorpCode=@FULLCORPCODE"; 
			ExecuteSingleParamUpdate(sqlText,"@FULLCORPCODE",strFullCorpCode,out strErrMsg);
		}

		/// <summary>
		/// Runs one parameterised UPDATE with a single string parameter on its own connection. If
		/// InitConnection fails, it returns at once with that call's message in strErrMsg and
		/// creates no command. Otherwise any exception from the command becomes strErrMsg, and the
		/// command and connection are released in finally whether or not it succeeded.
		/// </summary>
		private void ExecuteSingleParamUpdate(string sqlText,string strParamName,string strValue,out string strErrMsg)
		{
			strErrMsg="";
			BelralinCommand myCommand=null;
			if(!m_UserInfo.InitConnection(out strErrMsg))
				return;
			try
			{
				myCommand=m_UserInfo.CreateCommand();
				myCommand.CommandText=sqlText;
				myCommand.Parameters.Add(this.m_UserInfo.CreateParamter(strParamName,strValue,-1));
				myCommand.ExecuteNonQuery();
			}
			catch(Exception E)
			{
				strErrMsg=E.Message;
			}
			finally
			{
				if(myCommand!=null)
					myCommand.Dispose();
				myCommand=null;
				m_UserInfo.CloseConnection();
			}
		}

		private string BuildInParameters(BelralinCommand command,string strList,string strPrefix)
		{
			string[] items=strList.Split(',');
			string names="";
			for(int i=0;i<items.Length;i++)
			{
				string item=items[i].Trim();
				// The length check keeps a lone quote character from being read as both an opening
				// and a closing quote.
				if(item.Length>=2 && item.StartsWith("'") && item.EndsWith("'"))
					item=item.Substring(1,item.Length-2).Replace("''","'");
				if(item=="")
					continue;
				// Names come from the item's position in the split list, so they are unique within
				// one call.
				string name="@"+strPrefix+i.ToString();
				command.Parameters.Add(this.m_UserInfo.CreateParamter(name,item,-1));
				names=names+(names==""?"":",")+name;
			}
			return names;
		}

		/// <summary>
		/// Sets the backup flag to 1 for a single user number. Failures are reported only through
		/// strErrMsg.
		/// </summary>
		public void UpdataUserIsBackUp(string strUserID,out string strErrMsg )
		{
			strErrMsg="";
			BelralinCommand myCommand=null; 
			string updataTextMS="update TBUSERINFO set GanSuIsBackUp=1 where UserNum=@USERNUM";
			if(!m_UserInfo.InitConnection(out strErrMsg))
				return;
			try
			{
				myCommand=m_UserInfo.CreateCommand();
				if(m_UserInfo.DataType==DatabaseType.MSSQL)
					myCommand.CommandText=updataTextMS;
				else
					myCommand.CommandText=updataTextMS;
				myCommand.Parameters.Add(this.m_UserInfo.CreateParamter("@USERNUM",strUserID,-1));
				myCommand.ExecuteNonQuery();

			}
			catch(Exception E)
			{
				strErrMsg=E.Message;
				return;
			}
			finally
			{
				if(myCommand!=null)
					myCommand.Dispose();
				myCommand=null;
				m_UserInfo.CloseConnection();
			}
		}

		/// <summary>
		/// Replaces the whole certificate backup selection inside one transaction: every flag is
		/// first cleared to 0, then only the listed certificate numbers are set to 1. An empty
		/// string therefore leaves no certificate selected. A failure in either step rolls both
		/// back, so the previous selection survives.
		/// </summary>
		public bool UpdateDataBackupCertInfo(string strCerIn,out string strErrMsg )
		{
			strErrMsg="";
			BelralinCommand myCommand=null;
			BelralinTransaction myTransaction=null;

			if(!m_UserInfo.InitConnection(out strErrMsg))
				return false;

			try
			{
				myCommand=m_UserInfo.CreateCommand();
				myTransaction=m_UserInfo.BeginTransaction();
				myCommand.Transaction=myTransaction;
			
				myCommand.CommandText="update TBCORPCERTINFO set GanSuIsBackUp=0";
				myCommand.ExecuteNonQuery();

				if(strCerIn!="")
				{
					// Clears any earlier parameters before BuildInParameters adds new ones, so the
					// command carries only the names used in the IN list.
					myCommand.Parameters.Clear();
					myCommand.CommandText=string.Format("update TBCORPCERTINFO set GanSuIsBackUp=1 where CERTNUM in ({0})",BuildInParameters(myCommand,strCerIn,"CERTNUM"));
					myCommand.ExecuteNonQuery();
				}

				myTransaction.Commit();
				return true;
			}
			catch(Exception E)
			{
				// myTransaction is still null only when CreateCommand or BeginTransaction failed,
				// and then there is nothing to roll back.
				if(myTransaction!=null)
					myTransaction.Rollback();
				strErrMsg=E.Message;
				return false;
			}
			finally
			{
				if(myTransaction!=null)
					myTransaction.Dispose();
				if(myCommand!=null)
					myCommand.Dispose();
				myCommand=null;
				myTransaction=null;
				m_UserInfo.CloseConnection();

			}	

		}


		/// <summary>
		/// Same clear-then-select pattern as UpdateDataBackupCertInfo, applied to operators in tbOp
		/// keyed by OpNum.
		/// </summary>
		public bool UpdateDataBackupOpInfo(string strOpList,out string strErrMsg)
		{  
			strErrMsg="";
			BelralinCommand myCommand=null;
			BelralinTransaction myTransaction=null;

			if(!m_UserInfo.InitConnection(out strErrMsg))
				return false;

			try
			{
				myCommand=m_UserInfo.CreateCommand();
				myTransaction=m_UserInfo.BeginTransaction();
				myCommand.Transaction=myTransaction;
			
				myCommand.CommandText="update tbOp set GanSuIsBackUp=0";
				myCommand.ExecuteNonQuery();

				if(strOpList!="")
				{
					myCommand.Parameters.Clear();
					myCommand.CommandText=string.Format("update tbOp set GanSuIsBackUp=1 where OpNum in ({0})",BuildInParameters(myCommand,strOpList,"OPNUM"));
					myCommand.ExecuteNonQuery();
				}

				myTransaction.Commit();
				return true;
			}
			catch(Exception E)
			{
				if(myTransaction!=null)
					myTransaction.Rollback();
				strErrMsg=E.Message;
				return false;
			}
			finally
			{   
				if(myTransaction!=null)
					myTransaction.Dispose();
				if(myCommand!=null)
					myCommand.Dispose();
				myCommand=null;
				myTransaction=null;
				m_UserInfo.CloseConnection();
			}
		}

		/// <summary>
		/// Same clear-then-select pattern for users in tbUserInfo keyed by UserNum. An empty list
		/// clears every user's flag.
		/// </summary>
		public bool UpdateDataBackupUserInfo(string strUserList,out string strErrMsg)
		{
			strErrMsg="";
			BelralinCommand myCommand=null;
			BelralinTransaction myTransaction=null;

			if(!m_UserInfo.InitConnection(out strErrMsg))
				return false;

			try
			{
				myCommand=m_UserInfo.CreateCommand();
				myTransaction=m_UserInfo.BeginTransaction();
				myCommand.Transaction=myTransaction;
			
				myCommand.CommandText="update tbUserInfo set GanSuIsBackUp=0";
				myCommand.ExecuteNonQuery();

				if(strUserList!="")
				{
					myCommand.Parameters.Clear();
					myCommand.CommandText=string.Format("update tbUserInfo set GanSuIsBackUp=1 where UserNUM in ({0})",BuildInParameters(myCommand,strUserList,"USERNUM"));
					myCommand.ExecuteNonQuery();
				}

				myTransaction.Commit();
				return true;
			}
			catch(Exception E)
			{
				if(myTransaction!=null)
					myTransaction.Rollback();
				strErrMsg=E.Message;
				return false;
			}
			finally
			{
				if(myTransaction!=null)
					myTransaction.Dispose();
				if(myCommand!=null)
					myCommand.Dispose();
				myCommand=null;
				myTransaction=null;
				m_UserInfo.CloseConnection();
			}
			
		}

		/// <summary>
		/// Applies incremental changes to user backup flags in a fixed order: added users are set
		/// to 1, removed users to 0, then modified users to 1. No transaction is used, so if a
		/// later update fails the earlier ones stay applied. Because of the order, a user in both
		/// the add and out lists ends at 0, while one in both the out and modify lists ends at 1. A
		/// null list throws at Trim inside try, and the method returns false with the message.
		/// </summary>
		public bool UpdateUserIsBackup(string strAddUserId,string strOutUserId,string strModifyUserId,out string strErrMsg)
		{
			strErrMsg="";
			BelralinCommand myCommand=null;

			if(!m_UserInfo.InitConnection(out strErrMsg))
				return false;

			try
			{
				myCommand=m_UserInfo.CreateCommand();

				if(strAddUserId.Trim()!="")
				{
					myCommand.Parameters.Clear();
					// Each list uses its own parameter prefix. The Clear just before it keeps
					// names from the previous list out of this statement.
					myCommand.CommandText=string.Format("update tbUserInfo set GanSuIsBackUp=1 where UserNum in ({0})",BuildInParameters(myCommand,strAddUserId,"ADDUSER"));
					myCommand.ExecuteNonQuery();
				}

				if(strOutUserId.Trim()!="")
				{
					myCommand.Parameters.Clear();
					myCommand.CommandText=string.Format("update tbUserInfo set GanSuIsBackUp=0 where UserNum in ({0})",BuildInParameters(myCommand,strOutUserId,"OUTUSER"));
					myCommand.ExecuteNonQuery();
				}

				if(strModifyUserId.Trim()!="")
				{
					myCommand.Parameters.Clear();
					myCommand.CommandText=string.Format("update tbUserInfo set GanSuIsBackUp=1 where UserNum in ({0})",BuildInParameters(myCommand,strModifyUserId,"MODUSER"));
					myCommand.ExecuteNonQuery();
				}

				return true;
			}
			catch(Exception E)
			{
				strErrMsg=E.Message;
				return false;
			}
			finally
			{
				if(myCommand!=null)
					myCommand.Dispose();
				m_UserInfo.CloseConnection();
			}
			
		}

		/// <summary>
		/// Marks a user as having left by setting WORKTHINGNUM to the fixed code '008' and clearing
		/// the backup flag. Both fields change in one statement, so they change together.
		/// </summary>
		public void UpdataUserLeave(string strUserID,out string strErrMsg )
		{
			strErrMsg="";
			BelralinCommand myCommand=null; 
			string updataTextMS="update TBUSERINFO set WORKTHINGNUM = '008',GanSuIsBackUp=0 where UserNum=@USERNUM";
			if(!m_UserInfo.InitConnection(out strErrMsg))
				return;
			try
			{
				myCommand=m_UserInfo.CreateCommand();
				if(m_UserInfo.DataType==DatabaseType.MSSQL)
					myCommand.CommandText=updataTextMS;
				else
					myCommand.CommandText=updataTextMS;
				myCommand.Parameters.Add(this.m_UserInfo.CreateParamter("@USERNUM",strUserID,-1));
				myCommand.ExecuteNonQuery();

			}
			catch(Exception E)
			{
				strErrMsg=E.Message;
				return;
			}
			finally
			{
				if(myCommand!=null)
					myCommand.Dispose();
				myCommand=null;
				m_UserInfo.CloseConnection();
			}
		}

		/// <summary>
		/// 得到甘肃备案数据的首次申报用Dataset
		/// </summary>
		/// <param name="strErrMsg">错误信息</param>
		public DataSet ReadGSFirstCorpBasicInfoDataSet(out string strErrMsg)
		{
			// Loads the first-filing record and adds CertTradeRange_AutoCal, a text summary of the
			// corporation's certificates built from the certificate tables. Certificates of type
			// 901 are excluded by both certificate queries. If the record table is empty, a new
			// row is created with the current FullCorpCode so the summary has a row to go into.
			// Returns null and fills strErrMsg on any exception.
			strErrMsg="";
			DataSet ds=null;
			DataSet dsTemp=null;
			BelralinCommand myCommand=null;
			BelralinDataAdapter myAdapter=null;
			string[] tablescode={"GS_CORPAPKINDDIC"};  //需要读全部数据的字典表 

			string corpsql="select * from GS_FirstCorpBasicInfo"; 
			if(!m_UserInfo.InitConnection(out strErrMsg))
				return null;
			try
			{
				myCommand=m_UserInfo.CreateCommand();
				myAdapter=m_UserInfo.CreateDataAdapter(myCommand);
				ds=new DataSet();

				string tablename;
				string retTableName;

				foreach(string t in tablescode)
				{
					tablename=t;
					// Dictionary tables are cached in the shared m_UserInfo.DidscDS and queried
					// only when that cache lacks them, so repeated calls skip the query.
					if(!m_UserInfo.DidscDS.Tables.Contains (tablename))
					{
						retTableName=tablename;
						switch(retTableName)
						{
							case "GS_CORPAPKINDDIC":
								myAdapter.SelectCommand.CommandText="SELECT * FROM GS_CorpApKindDic order BY CorpApKindNum";
								break;
							default:
								break;
						}

						this.m_UserInfo.DataAdapterFill(myAdapter,m_UserInfo.DidscDS,tablename);
					}
				}
				
				myAdapter.SelectCommand.CommandText=corpsql;
				m_UserInfo.DataAdapterFill(myAdapter,ds,"GS_FirstCorpBasicInfo");

				// The computed column exists only in this DataSet. UpdateGS_FirstCorpBasicInfo
				// writes back only the columns that also exist in the database table.
				ds.Tables["GS_FirstCorpBasicInfo"].Columns.Add("CertTradeRange_AutoCal",typeof(string));
				dsTemp=new DataSet();

				// Both certificate queries fill a scratch DataSet that is disposed in finally. The
				// list rows carry trade, bound and level names joined in, and this table is what
				// ReadCertPrintDescriptionForShow receives.
				myAdapter.SelectCommand.CommandText="select tbCorpCertInfo.*,tbCertTitleLevelDic.TitleLevelName from tbCorpCertInfo tbCorpCertInfo left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel = tbCorpCertInfo.TitleLevel where tbCorpCertInfo.CertTypeNum<>'901' order by tbCorpCertInfo.CertTypeNum"; 
				m_UserInfo.DataAdapterFill(myAdapter,dsTemp,"tbCorpCertInfo");
				myAdapter.SelectCommand.CommandText="select tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName from tbCertListInfo tbCertListInfo left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum           = tbCertListInfo.TradeTypeNum left join tbTradeTypeBoundDic on (tbTradeTypeDic.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum and tbTradeTypeBoundDic.TradeBoundNum = tbCertListInfo.TradeBoundNum) left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel        = tbCertListInfo.TitleLevelNum where tbCertListInfo.certnum in (select certnum from tbCorpCertInfo where CertTypeNum<>'901') order by tbCertListInfo.CertNum,tbCertListInfo.IsPriTrade desc,tbCertTitleLevelDic.TitleLevel";
				m_UserInfo.DataAdapterFill(myAdapter,dsTemp,"tbCertListInfo");

				string sSql="";
				// Collects the certificate numbers whose list rows fall in this trade type set.
				// Type-300 certificates among them go under the special design heading, and the
				// other type-300 certificates go under general design. A certificate with several
				// matching rows is added more than once, which the IN filter tolerates.
				DataRow [] rows=dsTemp.Tables["tbCertListInfo"].Select("TradeTypeNum in ('351','352','353','354','355','356','359','941','942','943','944','945','946','947','948','949')");
				if(rows!=null && rows.Length>0)
				{
					for(int i=0;i<rows.Length;i++)
					{
						sSql=sSql+rows[i]["CertNum"].ToString()+",";
					}
				}
				// Drops the trailing comma and wraps the numbers in brackets for DataTable.Select,
				// so "12,15," becomes "(12,15)". The numbers are inserted without quotes.
				if(sSql.Trim()!="")
					sSql="("+sSql.Substring(0,sSql.Length-1)+")";

				string sCertSurveyingEngineer="";
				string sCertDesigningEngineer="";
				
				string strLevel;
				
				// The summary has four headed sections joined by CRLF: type 200, type 300 outside
				// the trade set, type 300 inside it, and all other types. Each heading is emitted
				// even when no certificate falls under it. Within a section, every certificate
				// contributes its bracketed CertCode, its printed description and, if set, its
				// expiry date as yyyy-MM-dd.
				sCertSurveyingEngineer="工程勘察：";
				DataRow []rowsCert=dsTemp.Tables["tbCorpCertInfo"].Select("CertTypeNum='200'");
				foreach(DataRow row in rowsCert)
				{
					strLevel="（"+row["CertCode"].ToString()+"）"+ReadCertPrintDescriptionForShow(row["CertTypeNum"].ToString(),row["CertNum"].ToString(),dsTemp.Tables["tbCertListInfo"]);
					if(row["CertEffectDate"]!=DBNull.Value)
						strLevel=strLevel+"（有效期至"+((DateTime)row["CertEffectDate"]).ToString("yyyy-MM-dd")+"）";
					sCertSurveyingEngineer=sCertSurveyingEngineer+strLevel;
				}
				// sCertSurveyingEngineer is reused as the buffer for the current section and reset
				// to the next heading below. sCertDesigningEngineer accumulates all sections.
				sCertDesigningEngineer=sCertDesigningEngineer+sCertSurveyingEngineer+"\r\n";

				strLevel="";
				sCertSurveyingEngineer="工程设计：";

                // When the trade set is empty, the filter leaves out the NOT IN clause entirely,
                // so no empty list ever reaches Select.
                if (sSql.Trim() != "")
                    rowsCert = dsTemp.Tables["tbCorpCertInfo"].Select("CertTypeNum='300' and CertNum not in " + sSql);
                else
                    rowsCert = dsTemp.Tables["tbCorpCertInfo"].Select("CertTypeNum='300'");

				foreach(DataRow row in rowsCert)
				{
					strLevel="（"+row["CertCode"].ToString()+"）"+ReadCertPrintDescriptionForShow(row["CertTypeNum"].ToString(),row["CertNum"].ToString(),dsTemp.Tables["tbCertListInfo"]);
					if(row["CertEffectDate"]!=DBNull.Value)
						strLevel=strLevel+"（有效期至"+((DateTime)row["CertEffectDate"]).ToString("yyyy-MM-dd")+"）";
					sCertSurveyingEngineer=sCertSurveyingEngineer+strLevel;
				}
				sCertDesigningEngineer=sCertDesigningEngineer+sCertSurveyingEngineer+"\r\n";

				strLevel="";
				sCertSurveyingEngineer="专项工程设计：";

				// This section gets certificates only when the trade set is non-empty; otherwise
				// just its heading is appended.
				if(sSql.Trim()!="")
				{
					rowsCert=dsTemp.Tables["tbCorpCertInfo"].Select("CertTypeNum='300' and CertNum in "+sSql);

					foreach(DataRow row in rowsCert)
					{
						strLevel="（"+row["CertCode"].ToString()+"）"+ReadCertPrintDescriptionForShow(row["CertTypeNum"].ToString(),row["CertNum"].ToString(),dsTemp.Tables["tbCertListInfo"]);
						if(row["CertEffectDate"]!=DBNull.Value)
							strLevel=strLevel+"（有效期至"+((DateTime)row["CertEffectDate"]).ToString("yyyy-MM-dd")+"）";
						sCertSurveyingEngineer=sCertSurveyingEngineer+strLevel;
					}
				}
				sCertDesigningEngineer=sCertDesigningEngineer+sCertSurveyingEngineer+"\r\n";	
				strLevel="";

				sCertSurveyingEngineer="其他：";
				// Every type other than 200 and 300 lands here. Type 901 never does, because the
				// query already excluded it.
				rowsCert=dsTemp.Tables["tbCorpCertInfo"].Select("CertTypeNum<>'200' and CertTypeNum<>'300'");
				foreach(DataRow row in rowsCert)
				{
					strLevel="（"+row["CertCode"].ToString()+"）"+ReadCertPrintDescriptionForShow(row["CertTypeNum"].ToString(),row["CertNum"].ToString(),dsTemp.Tables["tbCertListInfo"]);
					if(row["CertEffectDate"]!=DBNull.Value)
						strLevel=strLevel+"（有效期至"+((DateTime)row["CertEffectDate"]).ToString("yyyy-MM-dd")+"）";
					sCertSurveyingEngineer=sCertSurveyingEngineer+strLevel;
				}
				sCertDesigningEngineer=sCertDesigningEngineer+sCertSurveyingEngineer+"\r\n";	
				
				DataRow row_new;
				
				if(ds.Tables["GS_FirstCorpBasicInfo"].Rows.Count==0)
				{
					row_new=ds.Tables["GS_FirstCorpBasicInfo"].NewRow();
					row_new["FullCorpCode"]=m_UserInfo.FullCorpCode;
					ds.Tables["GS_FirstCorpBasicInfo"].Rows.Add(row_new);
				}
				// Only row 0 receives the summary; any further rows are left untouched.
				ds.Tables["GS_FirstCorpBasicInfo"].Rows[0].BeginEdit();
				ds.Tables["GS_FirstCorpBasicInfo"].Rows[0]["CertTradeRange_AutoCal"]=sCertDesigningEngineer;
				ds.Tables["GS_FirstCorpBasicInfo"].Rows[0].EndEdit();
				return ds;
			}
			catch(Exception E)
			{
				strErrMsg=E.Message;
				return null;
			}
			finally
			{
				if(dsTemp!=null)
					dsTemp.Dispose();
				dsTemp=null;

				if(ds!=null)
					ds.Dispose();
				m_UserInfo.CloseDbDataAdapter(myAdapter);
				myAdapter=null;
				ds=null;

				m_UserInfo.CloseConnection();
			}
		
		}

		/// <summary>
		/// 是否存在删除的经营范围
		/// </summary>
		/// <param name="strErrMsg">错误信息</param>
		public bool IsExistDeleteTradeCert(out string strErrMsg)
		{
			// Counts list rows of non-901 certificates whose trade type is in the given set. It
			// returns true when any exist, with a fixed message in strErrMsg telling the user
			// which module to use to correct the scope. Both a clean result and a failure return
			// false, so callers tell them apart by whether strErrMsg is empty.
			strErrMsg="";
			BelralinCommand myCommand=null;
	
			try
			{
				if(!m_UserInfo.InitConnection(out strErrMsg))
					return false;
			
				myCommand=m_UserInfo.CreateCommand();
				myCommand.CommandText="select count(*) from tbCorpCertInfo tbCorpCertInfo inner join tbCertListInfo on tbCorpCertInfo.CertNum = tbCertListInfo.CertNum where tbCorpCertInfo.CertTypeNum<>'901' and tbCertListInfo.TradeTypeNum in ('330','334','359','800','934','949')"; 
				object obj=myCommand.ExecuteScalar();

				// Parsing the scalar's text accepts whatever numeric type the provider returns for
				// count(*).
				if(int.Parse(obj.ToString())>0)
				{
					strErrMsg="系统存在已删除的证书行业(建筑工程设计事务所（综合）、建筑施工（综合）、其他工程设计事务所、其他专项设计)，请到“资质证书”模块修改证书范围！"; 
					return true;
				}
				else
					return false;
			}
			catch(Exception E)
			{
				strErrMsg=E.Message;
				return false;
			}
			finally
			{
				if(myCommand!=null)
					myCommand.Dispose();
				myCommand=null;
				m_UserInfo.CloseConnection();
			}
		}


		/// <summary>
		/// 更新甘肃备案数据的首次申报用Dataset
		/// </summary>
		/// <param name="ds">首次申报用ds</param>
		/// <param name="strErrMsg">错误信息</param>
		public bool UpdateGS_FirstCorpBasicInfo(DataSet ds,out string strErrMsg )
		{
			// Writes row 0 of the given table back as the only row of GS_FirstCorpBasicInfo. A
			// BarCode is generated first if it is blank; then, inside one transaction, all rows
			// are deleted and a single INSERT is issued. Only columns present in both the DataSet
			// and the database table are written, so extra columns such as CertTradeRange_AutoCal
			// are skipped. Because the delete and insert share the transaction, a failed insert
			// rolls back the delete too.
			strErrMsg="";
			BelralinCommand myCommand=null;
			BelralinTransaction myTransaction=null;

			BelralinDataAdapter myAdapter=null;
			DataSet ds_columns=null;

			// Only this query's result columns are used. ds_columns decides which DataSet columns
			// take part in the INSERT.
			string firstSql="select * from GS_FirstCorpBasicInfo where FullCorpCode=''";
			string newSql="INSERT INTO GS_FirstCorpBasicInfo({0}) values({1})";
			string columns="";
			string values="";

			if(!m_UserInfo.InitConnection(out strErrMsg))
				return false;
			try
			{
				myCommand=m_UserInfo.CreateCommand();


				myCommand.CommandText=firstSql;
				myAdapter=m_UserInfo.CreateDataAdapter(myCommand);
				ds_columns=new DataSet();
				m_UserInfo.DataAdapterFill(myAdapter,ds_columns);
				ds_columns.Tables[0].TableName="GS_FirstCorpBasicInfo";

				// Row 0 must exist. With an empty table the indexer throws, and the method returns
				// false with that message.
				if(ds.Tables["GS_FirstCorpBasicInfo"].Rows[0]["BarCode"].ToString().Trim()=="")
				{
					string firStr;
					string lastStr;
					string newStr;
					int tempID;
					object val;
    
					firStr="";
					lastStr="";
					newStr="";
					tempID=0;
					myCommand.CommandText="Select FullCorpCode from tbCorpBasicInfo";
					val=myCommand.ExecuteScalar();
					firStr=val.ToString();
					// The barcode prefix is the corporation code from the first row of
					// tbCorpBasicInfo, today's date as yyyyMMdd, and the literal "15". A
					// four-digit sequence follows it.
					lastStr=firStr+DateTime.Now.ToString("yyyyMMdd")+"15";

					myCommand.CommandText="Select Max(BarCode) from GS_FirstCorpBasicInfo where BarCode like @BARCODE";
					myCommand.Parameters.Add(this.m_UserInfo.CreateParamter("@BARCODE",lastStr+"%",-1));


					val=myCommand.ExecuteScalar();
					// Cleared right after the scalar query, so @BARCODE does not stay on the
					// command that later runs the INSERT.
					myCommand.Parameters.Clear();
					// With no earlier barcode for this prefix, numbering starts at 0001.
					if(val==null || val==DBNull.Value || val.ToString()=="")
						newStr="0001";
					else
					{
						newStr=val.ToString();
						// Takes the last four characters of the highest existing barcode as the
						// sequence, increments it, and zero-pads through 10000+n. Example: a
						// barcode ending in 0042 gives 43, then 10043, then "0043". After 9999
						// this yields 20000 and therefore "0000".
						newStr=newStr.Substring(newStr.Length-4);
						tempID=int.Parse(newStr);
						tempID=tempID+1;
						tempID=10000+tempID;
						newStr=tempID.ToString().Substring(1);
					}
					lastStr=lastStr+newStr;

					ds.Tables["GS_FirstCorpBasicInfo"].Rows[0]["BarCode"]=lastStr;
				}

				foreach(DataColumn col in ds.Tables["GS_FirstCorpBasicInfo"].Columns)
				{
					if(!ds_columns.Tables["GS_FirstCorpBasicInfo"].Columns.Contains(col.ColumnName))
						continue;

					// Names are uppercased to match the parameter names built in the second loop.
					// That loop uses the same column filter, so column names and values stay
					// aligned.
					columns=columns+","+col.ColumnName.ToUpper();
					values=values+",@"+col.ColumnName.ToUpper();
				}
				// Both strings start with a comma, so removing the first character leaves a plain
				// list. If no column matched, Substring(1) on an empty string throws and the
				// method returns false.
				columns=columns.Substring(1);
				values=values.Substring(1);
				newSql=string.Format(newSql,columns,values);

				
				// The transaction starts only after the barcode lookup and the SQL building, so
				// those reads run outside it.
				myTransaction=m_UserInfo.BeginTransaction();
				myCommand.Transaction=myTransaction;


				myCommand.CommandText="delete from GS_FirstCorpBasicInfo";
				myCommand.ExecuteNonQuery();

				myCommand.CommandText=newSql;
				foreach(DataColumn col in ds.Tables["GS_FirstCorpBasicInfo"].Columns)
				{
					if(!ds_columns.Tables["GS_FirstCorpBasicInfo"].Columns.Contains(col.ColumnName))
						continue;

					// Byte array and DateTime columns pass their own type argument to
					// CreateParamter; all other columns pass -1.
					if (col.DataType==typeof(System.Byte[]))
						myCommand.Parameters.Add(this.m_UserInfo.CreateParamter("@"+col.ColumnName.ToUpper(),ds.Tables["GS_FirstCorpBasicInfo"].Rows[0][col.ColumnName],1));
					else if (col.DataType==typeof(System.DateTime))
						myCommand.Parameters.Add(this.m_UserInfo.CreateParamter("@"+col.ColumnName.ToUpper(),ds.Tables["GS_FirstCorpBasicInfo"].Rows[0][col.ColumnName],2));
					else
						myCommand.Parameters.Add(this.m_UserInfo.CreateParamter("@"+col.ColumnName.ToUpper(),ds.Tables["GS_FirstCorpBasicInfo"].Rows[0][col.ColumnName],-1));
				}
				myCommand.ExecuteNonQuery();
				myTransaction.Commit();

				return true;
			}
			catch(Exception E)
			{
				if(myTransaction!=null)
					myTransaction.Rollback();
				strErrMsg=E.Message;
				return false;
			}
			finally
			{	
				if(ds_columns!=null)
					ds_columns.Dispose();
				if(myCommand!=null)
					myCommand.Dispose();
				if(myTransaction!=null)
					myTransaction.Dispose();

				m_UserInfo.CloseDbDataAdapter(myAdapter);
				myTransaction=null;
				myCommand=null;
				ds_columns=null;
				m_UserInfo.CloseConnection();
			}
			
		}


		/// <summary>
		/// 更新GS_FirstCorpBasicInfo的证书编号
		/// </summary>
		/// <param name="strCertCode">证书编号</param>
		/// <param name="strErrMsg">错误信息</param>
		public bool UpdateGS_FirstCorpBasicCertCode(string strCertCode,out string strErrMsg)
		{
			// Sets CertCode on every row of GS_FirstCorpBasicInfo, since the update has no filter.
			// A null code is stored as an empty string.
			strErrMsg="";
			BelralinCommand myCommand=null;
			string upSql="update GS_FirstCorpBasicInfo set CertCode=@CERTCODE";
	
			try
			{

				if(!m_UserInfo.InitConnection(out strErrMsg))
					return false;
			
				myCommand=m_UserInfo.CreateCommand();
				
				myCommand.CommandText=upSql;
				myCommand.Parameters.Add(this.m_UserInfo.CreateParamter("@CERTCODE",strCertCode==null?"":strCertCode,-1));

				myCommand.ExecuteNonQuery();
				return true;
			}
			catch(Exception E)
			{
				strErrMsg=E.Message;
				return false;
			}
			finally
			{
				if(myCommand!=null)
					myCommand.Dispose();
				myCommand=null;
				m_UserInfo.CloseConnection();
			}
		}

		/// <summary>
		/// Returns the Chinese numeral for 1 to 99, and an empty string for anything else. For 11
		/// to 99 it builds tens digit + 十 + units digit and drops a leading 一. For example, 11
		/// gives 一十一 then 十一, 20 gives 二十 because ChinaDigit(0) is empty, and 35 gives 三十五.
		/// </summary>
		private string ChinaNumber(int nIndex)
		{
			if (nIndex == 1)
				return "一";
			else if (nIndex == 2)
				return "二";
			else if (nIndex == 3)
				return "三";
			else if (nIndex == 4)
				return "四";
			else if (nIndex == 5)
				return "五";
			else if (nIndex == 6)
				return "六";
			else if (nIndex == 7)
				return "七";
			else if (nIndex == 8)
				return "八";
			else if (nIndex == 9)
				return "九";
			else if (nIndex == 10)
				return "十";
			else if (nIndex > 10 && nIndex < 100)
			{
				string str="";
				str = ChinaDigit(int.Parse(nIndex.ToString()[0].ToString())) + "十" + ChinaDigit(int.Parse(nIndex.ToString()[1].ToString()));
				if (str[0].ToString() == "一")
					str = str.Substring(1);
				return str;
			}
			else
				return "";
		}
			/// <summary>
			/// Maps a single digit from 1 to 9 to its numeral. Zero and any other value return an
			/// empty string, which lets ChinaNumber leave out a zero units digit.
			/// </summary>
			private string ChinaDigit(int nIndex)
			{
				if (nIndex == 1)
					return "一";
				else if (nIndex == 2)
					return "二";
				else if (nIndex == 3)
					return "三";
				else if (nIndex == 4)
					return "四";
				else if (nIndex == 5)
					return "五";
				else if (nIndex == 6)
					return "六";
				else if (nIndex == 7)
					return "七";
				else if (nIndex == 8)
					return "八";
				else if (nIndex == 9)
					return "九";
				else
					return "";
			}

		/// <summary>
		/// 备案数据报告，追加空白行
		/// </summary>
		private void AppendBlankRow(DataTable tempdt, int nCount, int nSize)
		{
			// Pads tempdt with blank rows based on its own row count plus nCount, rows counted
			// from outside the table. When that total is not zero, nSize must be nonzero, since
			// the modulo would throw DivideByZeroException.
			DataRow newrow = null;
			//总行数等于0，追加恰好填满一页的行
			if ((tempdt.Rows.Count+nCount) == 0)
			{
				for (int i = 1; i <= nSize; i++)
				{
					newrow = tempdt.NewRow();
					tempdt.Rows.Add(newrow);
				}
			}
			else
			{
				//数据行不是nSize整数倍，追加不足nSize行
				if ((tempdt.Rows.Count+nCount) % nSize != 0)
				{
					for (int i = 1; i <= ((tempdt.Rows.Count+nCount) % nSize); i++)
					{
						newrow = tempdt.NewRow();
						tempdt.Rows.Add(newrow);
					}
				}
			}
		}
		/// <summary>
		/// 备案数据报告，追加空白行
		/// </summary>
		private void AppendBlankRow(DataTable tempdt, int nSize)
		{
			// Same padding as the other overload, with nCount taken as zero.
			DataRow newrow = null;
			//总行数等于0，追加恰好填满一页的行
			if (tempdt.Rows.Count == 0)
			{
				for (int i = 1; i <= nSize; i++)
				{
					newrow = tempdt.NewRow();
					tempdt.Rows.Add(newrow);
				}
			}
			else
			{
				//数据行不是nSize整数倍，追加不足nSize行
				if (tempdt.Rows.Count % nSize != 0)
				{
					for (int i = 1; i <= (tempdt.Rows.Count % nSize); i++)
					{
						newrow = tempdt.NewRow();
						tempdt.Rows.Add(newrow);
					}
				}
			}
		}

	}
}
