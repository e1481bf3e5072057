/*
 * Reads and maintains the department tree in tbDepart, where each row points to its parent through
 * PreDepartNum, keeps its place among siblings in SortNum and records its root in TopDepartNum.
 * Each database method opens the connection through the shared UserInfo object, runs its SQL and
 * closes the connection in its finally block, and reports failures through strErrMsg instead of
 * throwing. Save, delete and move run their writes in a transaction and, after commit, drop the
 * cached TBDEPART and TBUSERINFO tables from DidscDS. Saving also recomputes the root with
 * GetTopDepartID and, for a hidden department, walks its subtree with UpdateYinCangDeptUserInfo.
 * WriteSetupInfo stores the org-chart size and orientation in memory and in Epdm.xml.
 */
using System;
using System.IO;
using System.Xml;
using System.Data;
using System.Globalization;

namespace Epdm.OperationLogic
{
	public class DepartClass
	{
		/// <summary>
		/// Supplies the connection, commands, adapters, transactions, the caller's department scope
		/// and the DidscDS cache; every database method here goes through it.
		/// </summary>
		private UserInfo m_UserInfo;
		public DepartClass()
		{
			m_UserInfo=UserInfo.CreateInstance();
		}

		//转义SQL字符串中的单引号
		private static string SqlText(string strValue)
		{
			// A null name becomes an empty string, so the formatted SQL gets '' instead of
			// throwing.
			if(strValue==null)
				return "";
			// Doubles each quote so the name fits inside a quoted SQL literal, e.g. a'b becomes
			// a''b.
			return strValue.Replace("'","''");
		}

		//判断是否为有效的机构编号
		private static bool IsDepartNum(string strValue)
		{
			int nValue;
			// Accepts only text that parses as a 32-bit integer under invariant culture;
			// NumberStyles.Integer allows surrounding spaces and a sign, so "-1" passes while ""
			// and "12a" fail.
			return strValue!=null && int.TryParse(strValue,NumberStyles.Integer,CultureInfo.InvariantCulture,out nValue);
		}

		//3.1	获取所有机构信息
		public DataTable GetDepartDataTable(out string strErrMsg)
		{
			strErrMsg="";
			DataTable dtbTemp=null;
			BelralinDataAdapter dataAdapter=null;
			BelralinCommand SqlCom=null;
			string strSql="select * from tbDepart order by PreDepartNum,SortNum";
			// Narrows the list to one tree only when child-department management is on, the user's
			// department type is not "1", and an owner department other than "" or "-1" is set.
			if(m_UserInfo.IsChildDeptManage && m_UserInfo.DepartType!="1" && m_UserInfo.OwnerDeptID!="" && m_UserInfo.OwnerDeptID!="-1")
				strSql=string.Format("select * from tbDepart where TopDepartNum={0} order by PreDepartNum,SortNum",m_UserInfo.OwnerDeptID);
			// If the connection cannot be opened, InitConnection's message is already in strErrMsg
			// and null is returned.
			if(!m_UserInfo.InitConnection(out strErrMsg))
				return null;
			try
			{
				SqlCom=m_UserInfo.CreateCommand();
				dataAdapter=m_UserInfo.CreateDataAdapter(SqlCom);
				dataAdapter.SelectCommand.CommandText=strSql;
				dtbTemp=new DataTable();
				m_UserInfo.DataAdapterFill(dataAdapter,dtbTemp);
				return dtbTemp;
			}
			catch(Exception ex)
			{
				strErrMsg=ex.Message;
				return null;
			}
			finally
			{
				if(dtbTemp!=null)
					dtbTemp.Dispose();
				if(SqlCom!=null)
					SqlCom.Dispose();
				m_UserInfo.CloseDbDataAdapter(dataAdapter);
				dataAdapter=null;
				dtbTemp=null;
				SqlCom=null;
				m_UserInfo.CloseConnection();
			}
		}
		//3.2	获取总院编号
		public string GetZongYuanDepartNum(out string strErrMsg)
		{
			strErrMsg="";
			BelralinCommand SqlCom=null;
			object objResult=null;
			string strSql="select DepartNum from tbDepart where DepartType=1";
			if(!m_UserInfo.InitConnection(out strErrMsg))
				return null;
			try
			{
				SqlCom=m_UserInfo.CreateCommand();
				SqlCom.CommandText=strSql;
				
				// ExecuteScalar yields the first column of the first row, so if several rows had
				// DepartType=1 only one of them is returned.
				objResult=SqlCom.ExecuteScalar();
				if(objResult!=null && objResult!=DBNull.Value)
					return objResult.ToString();
				// No matching row gives ""; a failed connection gives null instead.
				return "";
			}
			catch(Exception ex)
			{
				strErrMsg=ex.Message;
				return "";
			}
			finally
			{
				if(SqlCom!=null)
					SqlCom.Dispose();
				SqlCom=null;
				m_UserInfo.CloseConnection();
			}
		}
		//3.3	保存机构(添加与修改)
		public bool SaveDepartInfo(ref string strID,string strText,string strParentID,int nDepartType,int IsVisible,out string strErrMsg)
		{
			strErrMsg="";
			// An empty strID means add and anything else means update; the parent must always be
			// numeric, so a top-level department passes "-1".
			if(!IsDepartNum(strParentID) || (strID!="" && !IsDepartNum(strID)))
			{
				strErrMsg="机构编号无效！";
				return false;
			}
			if(!m_UserInfo.InitConnection(out strErrMsg))
				return false;
			strErrMsg="";
			BelralinTransaction localTransaction=null;
			BelralinCommand cmmdSql=null;
			BelralinDataAdapter CmdAdapter=null;
			DataTable dtbTemp=null;
			object objTemp=null;
				
			// Looks for a sibling under the same parent with the same name.
			string strSqlIsHave=string.Format("select DepartNum from tbDepart where PreDepartNum={0} and DepartName='{1}'",strParentID,SqlText(strText));
			string strSqlUpdate="update tbDepart set DepartName='{1}',DepartType={2},IsVisible={3} where DepartNum={0}";
			strSqlUpdate=string.Format(strSqlUpdate,strID,SqlText(strText),nDepartType,IsVisible);
			int nSortNum=0;
			string sTopMesID="";
			try
			{
				cmmdSql=m_UserInfo.CreateCommand();
				cmmdSql.CommandText=strSqlIsHave;
				objTemp=cmmdSql.ExecuteScalar();
				// A match is allowed only when it is the record being edited; on an add strID is
				// "" and any match is rejected.
				if(objTemp!=null && objTemp!=DBNull.Value && objTemp.ToString()!=strID)
				{
					strErrMsg="当前待添加的机构名称跟同级机构的名称重复！";
					return false;
				}
				//启动事务
				localTransaction=m_UserInfo.BeginTransaction();
				// The duplicate check above ran before the transaction; from here every statement
				// on this command belongs to it.
				cmmdSql.Transaction=localTransaction;
				if(strID=="")
				{
					// The new number is the table maximum plus one, e.g. a maximum of 41 gives
					// "42", and an empty table gives "1"; strID is ref, so the caller receives it.
					cmmdSql.CommandText="select max(DepartNum) from tbDepart";
					objTemp=cmmdSql.ExecuteScalar();
					if(objTemp!=null && objTemp!=DBNull.Value)
						strID=(int.Parse(objTemp.ToString())+1).ToString();
					else
						strID="1";
					// The new department goes last among its siblings, e.g. siblings with SortNum
					// up to 3 give 4, and none gives 1.
					cmmdSql.CommandText=string.Format("select max(SortNum) from tbDepart where PreDepartNum={0}",strParentID);
					objTemp=cmmdSql.ExecuteScalar();
					if(objTemp!=null && objTemp!=DBNull.Value)
						nSortNum=int.Parse(objTemp.ToString());
					nSortNum++;
					cmmdSql.CommandText=string.Format("insert into tbDepart(DepartNum,DepartName,PreDepartNum,DepartType,SortNum,IsVisible) values({0},'{1}',{2},{3},{4},{5})",strID,SqlText(strText),strParentID,nDepartType,nSortNum,IsVisible);
				}
				else
				{
					cmmdSql.CommandText=strSqlUpdate;
				}
				cmmdSql.ExecuteNonQuery();
				// Only one department may have type 1, so every other row is set to -1.
				if(nDepartType==1)//总院部门
				{					
					//设置其他单位的类型
					cmmdSql.CommandText=string.Format("update tbDepart set DepartType={1} where DepartNum<>{0}",strID,-1);
					cmmdSql.ExecuteNonQuery();
				}				
				// Reloads the table inside the transaction so it includes the row just inserted or
				// updated; both the root lookup and the subtree walk read it.
				CmdAdapter=m_UserInfo.CreateDataAdapter(cmmdSql);
				CmdAdapter.SelectCommand.CommandText="select * from tbDepart order by PreDepartNum,SortNum";
				dtbTemp=new DataTable();
				m_UserInfo.DataAdapterFill(CmdAdapter,dtbTemp);
				
				// Recomputed on every save, since the parent decides the root.
				sTopMesID=GetTopDepartID(dtbTemp,strID);
				cmmdSql.CommandText=string.Format("update tbDepart set TopDepartNum={1} where DepartNum={0}",strID,sTopMesID);
				cmmdSql.ExecuteNonQuery();
				// A hidden department clears IsTechUser and ISSELECT for users in it and in every
				// department below it.
				if(IsVisible==0)
					UpdateYinCangDeptUserInfo(cmmdSql,dtbTemp,strID,true);
				localTransaction.Commit();
				// Cache entries are removed only after a successful commit, so a rolled-back save
				// leaves them in place.
				if(m_UserInfo.DidscDS.Tables.Contains("TBDEPART"))
				{
					m_UserInfo.DidscDS.Tables["TBDEPART"].Dispose();
					m_UserInfo.DidscDS.Tables.Remove("TBDEPART");
				}
				if(m_UserInfo.DidscDS.Tables.Contains("TBUSERINFO"))
				{
					m_UserInfo.DidscDS.Tables["TBUSERINFO"].Dispose();
					m_UserInfo.DidscDS.Tables.Remove("TBUSERINFO");
				}
				return true;
				
			}
			catch(Exception ex)
			{
				// Early returns happen before the transaction starts; only failures after
				// BeginTransaction have something to roll back.
				if(localTransaction!=null)
					localTransaction.Rollback();
				strErrMsg=ex.Message;
				return false;
			}
			finally
			{
				if(dtbTemp!=null)
					dtbTemp.Dispose();
				if(localTransaction!=null)
					localTransaction.Dispose();
				if(cmmdSql!=null)
					cmmdSql.Dispose();
				cmmdSql=null;
				localTransaction=null;
				m_UserInfo.CloseDbDataAdapter(CmdAdapter);
				m_UserInfo.CloseConnection();
			}
		}

		private void UpdateYinCangDeptUserInfo(BelralinCommand comm,DataTable tempdt,string strID,bool IsFirst)
		{
			// Only the outermost call updates the starting department itself.
			if(IsFirst)
			{
				comm.CommandText=string.Format("update tbUserInfo set IsTechUser=0,ISSELECT=0 where DepartNum={0}",
					strID);
				comm.ExecuteNonQuery();
			}
			// Finds the direct children in the in-memory table, then recurses depth-first into
			// each.
			DataRow []drArr=tempdt.Select("PreDepartNum="+strID);
			foreach(DataRow dr in drArr)
			{
				comm.CommandText=string.Format("update tbUserInfo set IsTechUser=0,ISSELECT=0 where DepartNum={0}",
					dr["DepartNum"]);
				comm.ExecuteNonQuery();
				// Passes false because this child's users were just updated by the statement
				// above.
				UpdateYinCangDeptUserInfo(comm,tempdt,dr["DepartNum"].ToString(),false);
			}
		}

		//取当前节点的父节点编号，就是最最顶上的节点，若当前编号就是顶上节点，则返回当前编号
		private string GetTopDepartID(DataTable tempdt,string strID)
		{
			DataRow []drArr=tempdt.Select("DepartNum="+strID);
			// Climbs parent links until the parent is blank or "-1" or the row is missing, e.g. 7
			// with parent 3, and 3 with parent -1, returns "3".
			if(drArr==null || drArr.Length<=0 || drArr[0]["PreDepartNum"].ToString()=="" || drArr[0]["PreDepartNum"].ToString()=="-1")
				return strID;
			return GetTopDepartID(tempdt,drArr[0]["PreDepartNum"].ToString());
		}

		//3.4	删除机构
		public bool DeleteDepartInfo(string strID,out string strErrMsg)
		{
			strErrMsg="";
			if(!IsDepartNum(strID))
			{
				strErrMsg="机构编号无效！";
				return false;
			}
			if(!m_UserInfo.InitConnection(out strErrMsg))
				return false;
			
			BelralinTransaction localTransaction=null;
			BelralinDataAdapter CmdAdapter=null;
			BelralinCommand cmmdSql=null;
			object objTemp=null;
			
			// The sibling list includes the department being deleted; the loop below skips it.
			string strSqlOrderDepart=string.Format("select DepartNum from tbDepart where PreDepartNum in(select PreDepartNum from tbDepart where DepartNum={0}) order by SortNum",strID);
			string strSqlHaveChild=string.Format("select count(DepartNum) from tbDepart where PreDepartNum={0}",strID);
			string strSqlDelete=string.Format("delete tbDepart where DepartNum={0}",strID);
			DataTable dtbTemp=null;
			try
			{
				dtbTemp=new DataTable();
				//取同级机构
				cmmdSql=m_UserInfo.CreateCommand();
				cmmdSql.CommandText=strSqlOrderDepart;
				CmdAdapter=m_UserInfo.CreateDataAdapter(cmmdSql);
				m_UserInfo.DataAdapterFill(CmdAdapter,dtbTemp);
				
				int nDepartOrder=1;
				string strUpdateSql="";
				// Renumbers the remaining siblings from 1 with no gap, e.g. A=1, B=2, C=3 with B
				// deleted gives A=1, C=2; the statements are only built here and run after the
				// delete.
				foreach(DataRow dr in dtbTemp.Rows)//dr["DepartNum"]!strID
				{
					if(dr["DepartNum"].ToString()!=strID)
					{
						strUpdateSql+=string.Format("update tbDepart set SortNum={1} where DepartNum={0};",dr["DepartNum"],nDepartOrder);
						nDepartOrder++;
					}
				}
				CmdAdapter.SelectCommand.CommandText=strSqlHaveChild;
				//判断有无子机构
				objTemp=CmdAdapter.SelectCommand.ExecuteScalar();
				// Refuses to delete while any row names this department as its parent.
				if(objTemp!=null && objTemp!=DBNull.Value && int.Parse(objTemp.ToString())>0)
				{
					strErrMsg="当前待删除的机构下面还存在有子机构，请先删除所有子机构后再删除当前机构！";
					return false;
				}

				//判断有无人员，有则不能删除
				CmdAdapter.SelectCommand.CommandText=string.Format("select USERNUM from tbUserInfo where DepartNum={0}",
					strID);
				objTemp=CmdAdapter.SelectCommand.ExecuteScalar();
				// Any user row in the department blocks the delete.
				if(objTemp!=null && objTemp!=DBNull.Value)
				{
					strErrMsg="当前机构下面还存在人员信息，不能被删除！";
					return false;
				}
				//启动事务
				localTransaction=m_UserInfo.BeginTransaction();
				// The transaction starts only after both checks pass; Access and SQLite get the
				// "delete from" form, other databases get "delete tbDepart".
				CmdAdapter.SelectCommand.Transaction=localTransaction;
				//删除部门信息
				if (m_UserInfo.DataType==DatabaseType.Access || m_UserInfo.DataType==DatabaseType.SQLite)
					CmdAdapter.SelectCommand.CommandText="delete from tbDepart where DepartNum="+strID;
				else
					CmdAdapter.SelectCommand.CommandText=strSqlDelete;
				CmdAdapter.SelectCommand.ExecuteNonQuery();
				// No remaining siblings leaves the batch empty and skips renumbering; Access runs
				// each statement on its own, while other types run the joined batch in one call.
				if(strUpdateSql!="")
				{
					if (m_UserInfo.DataType==DatabaseType.Access)
					{
						nDepartOrder=1;
						foreach(DataRow dr in dtbTemp.Rows)//dr["DepartNum"]!strID
						{
							if(dr["DepartNum"].ToString()!=strID)
							{
								CmdAdapter.SelectCommand.CommandText=string.Format("update tbDepart set SortNum={1} where DepartNum={0};",dr["DepartNum"],nDepartOrder);
								CmdAdapter.SelectCommand.ExecuteNonQuery();
								nDepartOrder++;
							}
						}
					}
					else
					{
						CmdAdapter.SelectCommand.CommandText=strUpdateSql;
						CmdAdapter.SelectCommand.ExecuteNonQuery();
					}
				}
				localTransaction.Commit();
				if(m_UserInfo.DidscDS.Tables.Contains("TBDEPART"))
				{
					m_UserInfo.DidscDS.Tables["TBDEPART"].Dispose();
					m_UserInfo.DidscDS.Tables.Remove("TBDEPART");
				}
				if(m_UserInfo.DidscDS.Tables.Contains("TBUSERINFO"))
				{
					m_UserInfo.DidscDS.Tables["TBUSERINFO"].Dispose();
					m_UserInfo.DidscDS.Tables.Remove("TBUSERINFO");
				}
				return true;
				
			}
			catch(Exception ex)
			{
				if(localTransaction!=null)
					localTransaction.Rollback();
				strErrMsg=ex.Message;
				return false;
			}
			finally
			{
				if(dtbTemp!=null)
					dtbTemp.Dispose();
				if(cmmdSql!=null)
					cmmdSql.Dispose();
				m_UserInfo.CloseDbDataAdapter(CmdAdapter);
				if(localTransaction!=null)
					localTransaction.Dispose();
				dtbTemp=null;
				CmdAdapter=null;
				localTransaction=null;
				cmmdSql=null;
				m_UserInfo.CloseConnection();
			}
		}
		
		//3.5	移动机构(上移、下移)
		public bool MoveDepartInfo(string strID1,string strID2,out string strErrMsg)
		{
			strErrMsg="";
			if(!IsDepartNum(strID1) || !IsDepartNum(strID2))
			{
				strErrMsg="机构编号无效！";
				return false;
			}
			if(!m_UserInfo.InitConnection(out strErrMsg))
				return false;
			
			BelralinTransaction localTransaction=null;
			BelralinCommand cmmdSql=null;
			
			object objTemp=null;
			// A T-SQL batch that reads both sort numbers into variables and swaps them in one
			// round trip; the two departments are not checked to share a parent.
			string strSql="declare @xIndex1 int \r\ndeclare @xIndex2 int \r\nselect @xIndex1=SortNum from tbDepart where DepartNum='{0}'\r\n"+
				" select @xIndex2=SortNum from tbDepart where DepartNum='{1}'\r\n"+
				"update tbDepart set SortNum=@xIndex2 where DepartNum='{0}' \r\n"+
				"update tbDepart set SortNum=@xIndex1 where DepartNum='{1}' \r\n";
			strSql=string.Format(strSql,strID1,strID2);
			int temp1=0;
			int temp2=0;
			try
			{
				cmmdSql=m_UserInfo.CreateCommand();
				//启动事务
				localTransaction=m_UserInfo.BeginTransaction();
				cmmdSql.Transaction=localTransaction;
				// Access and SQLite read and write each value separately; if either department is
				// missing, ExecuteScalar returns null, ToString throws, and the catch rolls back
				// and returns false.
				if (m_UserInfo.DataType==DatabaseType.Access || m_UserInfo.DataType==DatabaseType.SQLite)
				{
					cmmdSql.CommandText="select SortNum from tbDepart where DepartNum="+strID1;
					objTemp=cmmdSql.ExecuteScalar();
					temp1=int.Parse(objTemp.ToString());
					cmmdSql.CommandText="select SortNum from tbDepart where DepartNum="+strID2;
					objTemp=cmmdSql.ExecuteScalar();
					temp2=int.Parse(objTemp.ToString());
					cmmdSql.CommandText=string.Format("update tbDepart set SortNum={1} where DepartNum={0}",strID1,temp2);
					cmmdSql.ExecuteNonQuery();
					cmmdSql.CommandText=string.Format("update tbDepart set SortNum={1} where DepartNum={0}",strID2,temp1);
					cmmdSql.ExecuteNonQuery();
				}
				else
				{
					cmmdSql.CommandText=strSql;
					cmmdSql.ExecuteNonQuery();
				}
				// Swaps SortNum, e.g. 2 and 5 become 5 and 2, so moving up or down depends on the
				// caller passing the neighbouring sibling.
				localTransaction.Commit();
				if(m_UserInfo.DidscDS.Tables.Contains("TBDEPART"))
				{
					m_UserInfo.DidscDS.Tables["TBDEPART"].Dispose();
					m_UserInfo.DidscDS.Tables.Remove("TBDEPART");
				}
				if(m_UserInfo.DidscDS.Tables.Contains("TBUSERINFO"))
				{
					m_UserInfo.DidscDS.Tables["TBUSERINFO"].Dispose();
					m_UserInfo.DidscDS.Tables.Remove("TBUSERINFO");
				}
				return true;
				
			}
			catch(Exception ex)
			{
				if(localTransaction!=null)
					localTransaction.Rollback();
				strErrMsg=ex.Message;
				return false;
			}
			finally
			{
				if(cmmdSql!=null)
					cmmdSql.Dispose();
				if(localTransaction!=null)
					localTransaction.Dispose();
				cmmdSql=null;
				localTransaction=null;
				m_UserInfo.CloseConnection();
			}
		}

		//写机构配置信息
		public void WriteSetupInfo(int nWidth,int nHeight, bool IsRotated)
		{
			XmlDocument xmlDocument=null;
			string xmlFile=m_UserInfo.ApplicationPath + @"\Epdm.xml" ;
			xmlDocument=new XmlDocument();//xml文档类构造
			// The in-memory settings change before any file check, so they apply even when the
			// file is missing or the write fails.
			UserInfo.CreateInstance().NodeWidth=nWidth;
			UserInfo.CreateInstance().NodeHeight=nHeight;
			UserInfo.CreateInstance().Rotated=IsRotated;
			try
			{
				
				// A missing Epdm.xml is not created; only an existing file is updated.
				if (!File.Exists(xmlFile))
					return;
				xmlDocument.Load(xmlFile);
				// Creates the OrgChart element under the root when absent, then overwrites its
				// three attributes.
				if(xmlDocument.DocumentElement["OrgChart"]==null)
					xmlDocument.DocumentElement.AppendChild(xmlDocument.CreateElement("OrgChart"));
				xmlDocument.DocumentElement["OrgChart"].SetAttribute("Width",nWidth.ToString());
				xmlDocument.DocumentElement["OrgChart"].SetAttribute("Height",nHeight.ToString());
				if(IsRotated)
					xmlDocument.DocumentElement["OrgChart"].SetAttribute("Rotated","1");
				else
					xmlDocument.DocumentElement["OrgChart"].SetAttribute("Rotated","0");
				if(File.Exists(xmlFile))
				{
					// Clearing read-only replaces all file attributes with Archive alone.
					if((File.GetAttributes(xmlFile)&FileAttributes.ReadOnly)==
						FileAttributes.ReadOnly)
					{
						//去掉文件的Readonly属性
						FileInfo xmlFileInfo=new FileInfo(xmlFile);
						xmlFileInfo.Attributes=FileAttributes.Archive;
						xmlFileInfo=null;
					}
				}
				// Any exception from loading or saving is swallowed, so the caller gets no signal
				// of failure.
				xmlDocument.Save(xmlFile);
			}
			catch(Exception )
			{
			}
		}

	}
}
