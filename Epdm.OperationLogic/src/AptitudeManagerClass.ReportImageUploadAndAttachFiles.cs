/*
 * Data-access routines for report signature details, image-server client setup, upload status
 * flags and attachment file data, all working through the connection and factories held by
 * m_UserInfo. The database methods follow one pattern: call InitConnection, create a command or
 * adapter from m_UserInfo, run parameterized SQL, then use a finally block that disposes what was
 * created and calls CloseConnection. Failures come back as a false, null or empty return, with the
 * exception text in strErrMsg. UpdateReportDetail and SaveFileInfo run their delete-then-insert
 * steps inside one transaction, while the status updates are single statements. The read methods
 * reuse one adapter and one parameter, changing CommandText to fill several named tables into a
 * DataSet, so callers depend on those table names. AttachReadUserInfo also loads dictionary tables
 * into the shared m_UserInfo.DidscDS cache, which outlives the call.
 */
using System;
using System.Data;
using System.Net;

namespace Epdm.OperationLogic
{
	/// <summary>
	/// 资质申报业务逻辑类
	/// </summary>
	public partial class AptitudeManagerClass
	{
		//用途：将审查签名明细保存

		#region  保存审查签名明细
		/// <summary>
		/// 保存审查签名明细
		/// </summary>
		/// <param name="dt">审查签名明细</param>
		/// <param name="strReportNum">审查报告编号</param>
		/// <param name="strErrMsg">错误信息</param>
		/// <returns>布尔值</returns>
		public bool UpdateReportDetail(DataTable dt,string strReportNum,out string strErrMsg)
		{
			// Starts empty so that a successful run hands back an empty message; the catch block
			// overwrites it on failure.
			strErrMsg="";
			BelralinTransaction dbTransaction=null;
			BelralinCommand dbCommand=null;
			string strSql="insert into tbReportDetail(ID,ReportNum,ImageSignNum,Name,UserNum,UserName,IdCard,ReportImageID) values(@ID,@ReportNum,@ImageSignNum,@Name,@UserNum,@UserName,@IdCard,@ReportImageID)";
			// When the connection cannot be opened, the method returns false before any command or
			// transaction exists, and the message set by InitConnection is passed out unchanged.
			if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
			int intID=-1;
			try
			{
				dbCommand=m_UserInfo.CreateCommand();
				// The transaction is attached to the one command reused for every statement below,
				// so the delete, the max-ID read and all inserts commit or roll back together.
				dbTransaction=m_UserInfo.BeginTransaction();
				dbCommand.Transaction=dbTransaction;

				// All existing detail rows for strReportNum are removed first, so the call
				// replaces the report's whole signature set rather than appending to it. An empty
				// dt therefore leaves the report with no detail rows once the transaction commits.
				dbCommand.CommandText="delete from tbReportDetail where ReportNum=@ReportNum";
				dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ReportNum",strReportNum,-1));
				dbCommand.ExecuteNonQuery();
				// Cleared because the max-ID query takes no parameters, and each insert below adds
				// its own full set.
				dbCommand.Parameters.Clear();
		
				// IDs are generated here rather than by the database: the current maximum plus
				// one, read inside the same transaction. For example, if max(id) is 41 and dt has
				// three rows, they get 42, 43 and 44; an empty table yields DBNull and numbering
				// starts at 1.
				dbCommand.CommandText="select max(id) from tbReportDetail";
				object obj=dbCommand.ExecuteScalar();
				if(obj==null || obj==DBNull.Value) intID=1;
				else intID=int.Parse(obj.ToString())+1;
				foreach(DataRow row in dt.Rows)
				{
					// The assigned ID is written back into the caller's DataTable, so after the
					// call dt shows the IDs that were stored. dt must have an ID column and every
					// column read below.
					row["ID"]=intID;
					dbCommand.CommandText=strSql;
					dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ID",intID,-1));
					// The inserted ReportNum comes from each row's own value, while the delete
					// above used the strReportNum argument.
					dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ReportNum",row["ReportNum"],-1));
					dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ImageSignNum",row["ImageSignNum"],-1));
					dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@Name",row["Name"],-1));
					dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserNum",row["UserNum"],-1));
					dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserName",row["UserName"],-1));
					dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IdCard",row["IdCard"],-1));
					dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ReportImageID",row["ReportImageID"],-1));
					dbCommand.ExecuteNonQuery();
					// Cleared after every row so that the next insert starts with exactly its
					// eight parameters and not the previous row's values.
					dbCommand.Parameters.Clear();
					// Incremented per row so that IDs stay consecutive and do not collide within
					// this batch.
					intID+=1;
				}
				// Commit is reached only after every row has been inserted; an exception on any
				// row goes to the catch block instead.
				dbTransaction.Commit();
				return true;
			}
			catch(Exception er)
			{
				// dbTransaction is still null if CreateCommand or BeginTransaction threw, so the
				// rollback only runs once a transaction exists; it also undoes the delete.
				if(dbTransaction!=null) dbTransaction.Rollback();
				strErrMsg=er.Message;
				return false;
			}
			finally
			{
				// Runs on both the success and failure paths, releasing the transaction and
				// command before closing the shared connection.
				if(dbTransaction!=null) dbTransaction.Dispose();
				if(dbCommand!=null) dbCommand.Dispose();
				dbCommand=null;
				dbTransaction=null;
				m_UserInfo.CloseConnection();
			}
		}

		#endregion


		//用途：获取图片外网服务地址

		#region  获取图片外网服务地址
		/// <summary>
		/// 获取图片外网服务地址
		/// </summary>
		/// <param name="tempManageService">图片外网服务地址</param>
		public void GetBelralinImageService(out BelralinImageService.ManageService  tempManageService)
		{
			//获取建筑业服务信息
			string strErrMsg="";
			// blnIsChange is true only when the stored image server address is blank after
			// trimming, and it is passed on to GetImageServerUrl.
			bool blnIsChange=false;
			if (m_UserInfo.ImageServerIP.Trim() == "")
				blnIsChange = true;
			// The error message from this call is not passed on. ImageServerIP is read only after
			// it returns, so whatever value it leaves in m_UserInfo becomes the service Url.
			GetImageServerUrl(blnIsChange, out strErrMsg);
			tempManageService = new BelralinImageService.ManageService();
			tempManageService.Url = m_UserInfo.ImageServerIP;
			// The timeout comes from a shared constant, so every ManageService built here uses the
			// same limit.
			tempManageService.Timeout = Common.Services.CommonValues.WEBSERVICE_TIMEOUT;
			// A proxy is set only when ProxyUrl is non-empty, and the true argument makes the
			// proxy bypass local addresses. Credentials are attached only when a proxy user name
			// is also present; otherwise the proxy is used without them.
			if (m_UserInfo.ProxyUrl != "")
			{
				tempManageService.Proxy = new WebProxy(m_UserInfo.ProxyUrl, true);
				if (m_UserInfo.ProxyUserName != "")
					tempManageService.Proxy.Credentials = new NetworkCredential(m_UserInfo.ProxyUserName, m_UserInfo.ProxyUserPwd);
			}
		}
		#endregion

		//用途：读取信息化卡资质上的图号、UserNum、UserName、IDCard等信息

		#region  读取信息化卡资质上的图号、UserNum、UserName、IDCard等信息
		/// <summary>
		/// 读取信息化卡资质上的图号、UserNum、UserName、IDCard等信息
		/// </summary>
		/// <param name="strReportNum">报告编号</param>
		/// <param name="strErrMsg">错误信息</param>
		/// <returns>信息集</returns>
		public DataSet ReadReportImageForUploadDataSet(string strReportNum,out string strErrMsg)
		{
			strErrMsg="";
			BelralinCommand dbCommand=null;
			BelralinDataAdapter dbDataAdapter=null;
			DataSet myDataSet=null;
			// Returns null rather than an empty DataSet when the connection fails, so callers must
			// test for null and read strErrMsg.
			if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
			try
			{
				dbCommand=m_UserInfo.CreateCommand();
				dbDataAdapter=m_UserInfo.CreateDataAdapter(dbCommand);
				myDataSet=new DataSet();
				// The single @ReportNum parameter is added once and stays on the SelectCommand for
				// all three queries below, which only change CommandText.
				dbDataAdapter.SelectCommand.Parameters.Add(m_UserInfo.CreateParamter("@ReportNum",strReportNum,-1));

				// Here the report number is matched against the ID column of tbReportManage, while
				// the next two queries match it against ReportNum.
				dbDataAdapter.SelectCommand.CommandText="select * from tbReportManage where ID=@ReportNum";
				m_UserInfo.DataAdapterFill2(dbDataAdapter,myDataSet, "tbReportManage");

				dbDataAdapter.SelectCommand.CommandText="select * from tbReportDetail where ReportNum=@ReportNum";
				m_UserInfo.DataAdapterFill2(dbDataAdapter,myDataSet, "tbReportDetail");

				// The inner join keeps only image detail rows referenced by this report's detail
				// rows. Without DISTINCT, an image row shared by several detail rows is returned
				// once per matching detail row.
				dbDataAdapter.SelectCommand.CommandText="select A.* from tbReportImageDetail A inner join tbReportDetail B on A.ReportImageID=B.ReportImageID where B.ReportNum=@ReportNum";
				m_UserInfo.DataAdapterFill2(dbDataAdapter,myDataSet, "tbReportImageDetail");

				return myDataSet;
			}
			catch(Exception er)
			{
				// Any failure in the three fills discards partial results and returns null with
				// the exception text.
				strErrMsg=er.Message;
				return null;
			}
			finally
			{
				if(myDataSet!=null) myDataSet.Dispose();
				if (dbCommand!=null)
					dbCommand.Dispose();
				dbCommand=null;
				// The adapter is released through m_UserInfo before the connection is closed.
				m_UserInfo.CloseDbDataAdapter(dbDataAdapter);
				dbDataAdapter=null;
				myDataSet=null;
				m_UserInfo.CloseConnection();
			}
		}
		#endregion

		//用途：修改上传图号服务器图片文件的上传状态

		#region  修改上传图号服务器图片文件的上传状态
		/// <summary>
		/// 修改上传图号服务器图片文件的上传状态
		/// </summary>
		/// <param name="strUpFileNum">图号</param>
		/// <param name="strErrMsg">错误信息</param>
		/// <returns>布尔值</returns>
		public bool UpdateReportImageUploadStatus( string strUpFileNum,out string strErrMsg)
		{
			strErrMsg="";
			BelralinCommand dbCommand=null;
			if(!m_UserInfo.InitConnection(out strErrMsg)) return false;
			try
			{
				dbCommand=m_UserInfo.CreateCommand();
				// The timestamp is the local clock formatted as "yyyy-MM-dd HH:mm:ss" and embedded
				// as a literal, while the file number still goes through a parameter. Every
				// tbUpFile row with that UpFileNum is flagged. Because the affected-row count is
				// not checked, the method returns true even when nothing matched.
				dbCommand.CommandText=string.Format("update tbUpFile  set IsSendImage=1,SendImageDate='{0}' where UpFileNum=@UpFileNum",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
				dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum",strUpFileNum,-1));
				dbCommand.ExecuteNonQuery();
				return true;
			}
			catch(Exception er)
			{
				strErrMsg=er.Message;
				return false;
			}
			finally
			{
				if(dbCommand!=null) dbCommand.Dispose();
				dbCommand=null;
				m_UserInfo.CloseConnection();
			}
		}
		#endregion


		//用途：读取信息化卡资质申报日志关键字guid的值

		#region  读取信息化卡资质申报日志关键字guid的值
		/// <summary>
		/// 读取信息化卡资质申报日志关键字guid的值
		/// </summary>
		/// <param name="strUpFileNum">upFileNum</param>
		/// <param name="strAptitudeKindNum">证书类型编码</param>
		/// <param name="strErrMsg">错误信息</param>
		/// <returns>guid值</returns>
		public string ReadReportImageUploadKey(string strUpFileNum,string strAptitudeKindNum,out string strErrMsg)
		{
			strErrMsg="";
			BelralinCommand dbCommand=null;
			if(!m_UserInfo.InitConnection(out strErrMsg)) return "";
			try
			{
				dbCommand=m_UserInfo.CreateCommand();
				// Kind number "004" reads the key from YTH_AptitudeBasicInfo; any other kind
				// number reads it from tbAptitudeBasicInfo.
				if(strAptitudeKindNum=="004")
					dbCommand.CommandText="select Row_GUID from YTH_AptitudeBasicInfo where AptitudeNum=@AptitudeNum";
				else
					dbCommand.CommandText="select Row_GUID from tbAptitudeBasicInfo where AptitudeNum=@AptitudeNum";
				// The argument named strUpFileNum is matched against the AptitudeNum column.
				dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum",strUpFileNum,-1));
				object obj=dbCommand.ExecuteScalar();
				// No row, a NULL Row_GUID and an error all produce an empty string, so callers can
				// tell an error apart only by a non-empty strErrMsg.
				if(obj!=null && obj!=DBNull.Value) return obj.ToString();
				return "";
			}
			catch(Exception er)
			{
				strErrMsg=er.Message;
				return "";
			}
			finally
			{
				if(dbCommand!=null) dbCommand.Dispose();
				dbCommand=null;
				m_UserInfo.CloseConnection();
			}
		}
		#endregion

		//用途:读取内蒙资源库资质附件文件信息

		#region 读取内蒙资质附件文件信息
		/// <summary>
		/// 读取内蒙资质附件文件信息
		/// </summary>
		/// <param name="strUpFileNum">资质记录编号</param>
		/// <param name="strNewRecordNum">文件编号(重新生成)RecordNum</param>
		/// <param name="strErrMsg">错误信息</param>
		/// <returns>附件文件信息(tbNeiMengImageInfo)</returns>
		public DataSet ReadAttachFileInfo_NeiMeng(string strUpFileNum,string strNewRecordNum, out string strErrMsg)
		{
			strErrMsg="";
			BelralinCommand dbCommand=null;
			BelralinDataAdapter dbDataAdapter=null;
			DataSet dtAttachFile=null;
			if(!m_UserInfo.InitConnection(out strErrMsg)) return null;
			try
			{
				dtAttachFile=new DataSet();
				dbCommand=m_UserInfo.CreateCommand();
				dbDataAdapter=m_UserInfo.CreateDataAdapter(dbCommand);

				// SELECT * over the left join returns the columns of both tables. Files whose
				// ImageType has no dictionary entry are still returned, with the dictionary
				// columns left null.
				dbDataAdapter.SelectCommand.CommandText=@"select * from tbNeiMengImageInfo
                                                               left join tbNeiMengFileTypeDic on tbNeiMengImageInfo.ImageType=tbNeiMengFileTypeDic.FileTypeNum 
                                                               where RecordNum=@RecordNum";
				dbDataAdapter.SelectCommand.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum",strUpFileNum,-1));
				// The result table is named tbCaseNeiMengImageInfo rather than after the queried
				// table, and callers must look it up by that name.
				m_UserInfo.DataAdapterFill(dbDataAdapter,dtAttachFile, "tbCaseNeiMengImageInfo");
				// RecordNum is dropped and re-added instead of being overwritten, so the column
				// becomes a string whatever its source type was, and it moves to the end of the
				// column order.
				dtAttachFile.Tables["tbCaseNeiMengImageInfo"].Columns.Remove("RecordNum");
				dtAttachFile.Tables["tbCaseNeiMengImageInfo"].Columns.Add("RecordNum",Type.GetType("System.String"));
				// Every returned row is relabelled with strNewRecordNum, so the data read under
				// strUpFileNum can be saved again under the new record number. With no matching
				// files, the loop does nothing and an empty table is returned.
				foreach(DataRow dr in dtAttachFile.Tables["tbCaseNeiMengImageInfo"].Rows) dr["RecordNum"]=strNewRecordNum;
				return dtAttachFile;
			}
			catch(Exception er)
			{
				strErrMsg=er.Message;
				return null;
			}
			finally
			{
				if(dtAttachFile!=null) dtAttachFile.Dispose();
				if (dbCommand!=null)
					dbCommand.Dispose();
				dbCommand=null;
				m_UserInfo.CloseDbDataAdapter(dbDataAdapter);
				dbDataAdapter=null;
				dtAttachFile=null;
				m_UserInfo.CloseConnection();
			}
		}
		#endregion

		//用途:读取内蒙资质附件文件(文件信息)

		#region 读取内蒙资质附件文件(文件信息)
		/// <summary>
		/// 读取内蒙资质附件文件(文件信息)
		/// </summary>
		/// <param name="strUpFileNum">资质记录编号</param>
		/// <param name="strErrMsg">错误信息</param>
		/// <returns>附件文件信息(tbNeiMengImageInfo,NM_SingleTechPeople,NM_SingleXCTechPeople,NM_SingleProject)</returns>
		public DataSet ReadAttachFileDataSet_NeiMeng(string strUpFileNum, out string strErrMsg)
		{
			strErrMsg="";
			BelralinCommand dbCommand=null;
			BelralinDataAdapter dbDataAdapter=null;
			DataSet dtAttachFile=null;
			if(!m_UserInfo.InitConnection(out strErrMsg)) return null;
			try
			{
				dtAttachFile=new DataSet();
				dbCommand=m_UserInfo.CreateCommand();
				dbDataAdapter=m_UserInfo.CreateDataAdapter(dbCommand);
				// One @RecordNum parameter serves all six fills below.
				dbDataAdapter.SelectCommand.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum",strUpFileNum,-1));

				// People from NM_SingleTechPeople are split into two tables by whether
				// RegEngineertypeNum is set: non-null rows go to NM_SingleRegPeople and null rows
				// go to NM_SingleTechPeople. Each row lands in exactly one table, ordered by
				// SortNum.
				dbDataAdapter.SelectCommand.CommandText="select * from NM_SingleTechPeople where RegEngineertypeNum is not null and RecordNum=@RecordNum order by SortNum";
				m_UserInfo.DataAdapterFill(dbDataAdapter,dtAttachFile, "NM_SingleRegPeople");
				dbDataAdapter.SelectCommand.CommandText="select * from NM_SingleTechPeople where RegEngineertypeNum is null and RecordNum=@RecordNum order by SortNum";
				m_UserInfo.DataAdapterFill(dbDataAdapter,dtAttachFile, "NM_SingleTechPeople");

				// The same null/non-null split is applied to NM_SingleXCTechPeople, filling
				// NM_SingleXCRegPeople and NM_SingleXCTechPeople.
				dbDataAdapter.SelectCommand.CommandText="select * from NM_SingleXCTechPeople where RegEngineertypeNum is not null and RecordNum=@RecordNum order by SortNum";
				m_UserInfo.DataAdapterFill(dbDataAdapter,dtAttachFile, "NM_SingleXCRegPeople");
				dbDataAdapter.SelectCommand.CommandText="select * from NM_SingleXCTechPeople where RegEngineertypeNum is null and RecordNum=@RecordNum order by SortNum";
				m_UserInfo.DataAdapterFill(dbDataAdapter,dtAttachFile, "NM_SingleXCTechPeople");

				dbDataAdapter.SelectCommand.CommandText="select * from NM_SingleProject where RecordNum=@RecordNum";
				m_UserInfo.DataAdapterFill(dbDataAdapter,dtAttachFile, "NM_SingleProject");

				// Besides all joined columns, the dictionary's FileTypeName is repeated under the
				// alias ImageTypeName, so that name is available on each image row; unmatched
				// types leave it null.
				dbDataAdapter.SelectCommand.CommandText=@"select *,tbNeiMengFileTypeDic.FileTypeName 'ImageTypeName' 
                                                               from tbNeiMengImageInfo
                                                               left join tbNeiMengFileTypeDic on tbNeiMengImageInfo.ImageType=tbNeiMengFileTypeDic.FileTypeNum 
                                                               where RecordNum=@RecordNum";
				m_UserInfo.DataAdapterFill(dbDataAdapter,dtAttachFile, "tbNeiMengImageInfo");
				return dtAttachFile;
			}
			catch(Exception er)
			{
				strErrMsg=er.Message;
				return null;
			}
			finally
			{
				if(dtAttachFile!=null) dtAttachFile.Dispose();
				if (dbCommand!=null)
					dbCommand.Dispose();
				dbCommand=null;
				m_UserInfo.CloseDbDataAdapter(dbDataAdapter);
				dbDataAdapter=null;
				dtAttachFile=null;
				m_UserInfo.CloseConnection();
			}
		}
		#endregion


		//用途:保存资质附件文件(图片或者证书人员表、证书项目表)

		#region 保存资质附件文件(图片或者证书人员表、证书项目表)
		/// <summary>
		/// 保存资质附件文件(图片或者证书人员表、证书项目表)
		/// </summary>
		/// <param name="dr">文件数据行</param>
		/// <param name="strErrMsg">错误信息</param>
		/// <returns>布尔值</returns>
		public bool SaveFileInfo(DataRow dr, out string strErrMsg)
		{
			//获取数据
			BelralinCommand dbCommand=null;
			BelralinTransaction dbTransaction=null;
			// strErrMsg is not cleared beforehand, because the out argument of InitConnection
			// assigns it on both outcomes.
			if(!m_UserInfo.InitConnection(out strErrMsg)) return false;
			try
			{
				dbCommand=m_UserInfo.CreateCommand();
				dbTransaction=m_UserInfo.BeginTransaction();
				dbCommand.Transaction=dbTransaction;

				// strUser is spliced into the SQL text, but it only ever holds a fixed clause with
				// a placeholder, and the value itself goes through a parameter.
				string strUser = "";
				// Rows are matched by UserNum when it is set, and otherwise by OpGuid. When both
				// are empty, no extra filter is added, and the match covers every row of the
				// same record with the same AttachBigType and ImageType.
				if (dr["UserNum"].ToString().Length > 0)
				{
					strUser = " AND UserNum=@UserNum";
					dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"].ToString(), -1));
				}
				else if (dr["OpGuid"].ToString().Length > 0)
				{
					strUser = " AND OpGuid=@OpGuid";
					dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@OpGuid", dr["OpGuid"].ToString(), -1));
				}

				// The count uses the same record, type and user filter as the delete below, but
				// without ImgIndex.
				dbCommand.CommandText=string.Format("SELECT COUNT(*) FROM tbNeiMengImageInfo WHERE RecordNum=@RecordNum AND AttachBigType=@AttachBigType AND ImageType=@ImageType {0}",
					strUser);
				dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@AttachBigType", dr["AttachBigType"], -1));
				dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ImageType", dr["ImageType"], -1));
				dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", dr["RecordNum"], -1));
				int intCount=Convert.ToInt32(dbCommand.ExecuteScalar());
				// The delete runs only when some row matches, and it narrows further by ImgIndex.
				// For example, with stored rows at ImgIndex 1 and 2, saving a row with ImgIndex 2
				// replaces only index 2, leaving 1 in place; with ImgIndex 3 nothing is deleted,
				// and the table ends with three rows.
				if(intCount>0)
				{
					dbCommand.CommandText=string.Format("DELETE FROM tbNeiMengImageInfo WHERE RecordNum=@RecordNum AND AttachBigType=@AttachBigType AND ImageType=@ImageType AND ImgIndex=@ImgIndex {0}",
						strUser);
					dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ImgIndex", dr["ImgIndex"], -1));
					dbCommand.ExecuteNonQuery();
				}
				// Clears the filter parameters so that the insert starts from an empty list and
				// re-adds UserNum and OpGuid along with its other thirteen values.
				dbCommand.Parameters.Clear();
				// string.Format has no arguments here and returns the SQL text unchanged.
				dbCommand.CommandText=string.Format(@"INSERT INTO tbNeiMengImageInfo(ImageNum,RecordNum,FileName,Extension,UserNum,UserName,IDCard,OpGuid,OpName,AttachBigType,ImageType,ImageContent,ImgIndex,FileSize,CreateDate)
                                                                               VALUES(@ImageNum,@RecordNum,@FileName,@Extension,@UserNum,@UserName,@IDCard,@OpGuid,@OpName,@AttachBigType,@ImageType,@ImageContent,@ImgIndex,@FileSize,@CreateDate)");
				dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ImageNum", dr["ImageNum"], -1));
				dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", dr["RecordNum"], -1));
				dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@FileName", dr["FileName"], -1));
				dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@Extension", dr["Extension"], -1));
				dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"], -1));
				dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"], -1));
				dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["IDCard"], -1));
				dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@OpGuid", dr["OpGuid"], -1));
				dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@OpName", dr["OpName"], -1));
				dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@AttachBigType", dr["AttachBigType"], -1));
				dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ImageType", dr["ImageType"], -1));
				dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ImageContent", dr["ImageContent"], 1));
				dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ImgIndex", dr["ImgIndex"], -1));
				dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@FileSize", dr["FileSize"], -1));
				dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@CreateDate", dr["CreateDate"], 2));
				dbCommand.ExecuteNonQuery();
				// The delete and the insert are committed together, so an existing file is never
				// removed without its replacement being stored.
				dbTransaction.Commit();
				return true;
			}
			catch(Exception er)
			{
				// The exception text is returned and the method reports false; in that case the
				// commit above has not run.
				strErrMsg=er.Message;
				return false;
			}
			finally
			{
				if(dbCommand!=null) dbCommand.Dispose();
				if(dbTransaction!=null) dbTransaction.Dispose();
				m_UserInfo.CloseConnection();
				dbTransaction=null;
				dbCommand=null;
			}
		}
		#endregion

		//用途:保存附件文件在【外网转换库】上传状态

		#region 保存附件文件在【外网转换库】上传状态
		/// <summary>
		/// 保存附件文件在【外网转换库】上传状态
		/// </summary>
		/// <param name="strUpFileNum">资质记录编号</param>
		/// <param name="strErrMsg">错误信息</param>
		/// <returns>布尔值</returns>
		public bool SaveFileUploadStatus(string strUpFileNum, out string strErrMsg)
		{
			strErrMsg="";
			BelralinCommand dbCommand=null;
			if(!m_UserInfo.InitConnection(out strErrMsg)) return false;
			try
			{
				dbCommand=m_UserInfo.CreateCommand();
				// Every tbNeiMengImageInfo row of the record is flagged, not a single file, with
				// the local time embedded in "yyyy-MM-dd HH:mm:ss" form. The method returns true
				// even when no rows match.
				dbCommand.CommandText=string.Format("update tbNeiMengImageInfo set IsUpload=1,UploadDate='{0}' where RecordNum=@RecordNum",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
				dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum",strUpFileNum,-1));
				dbCommand.ExecuteNonQuery();
				return true;
			}
			catch(Exception er)
			{
				strErrMsg=er.Message;
				return false;
			}
			finally
			{
				if(dbCommand!=null) dbCommand.Dispose();
				dbCommand=null;
				m_UserInfo.CloseConnection();
			}
		}
		#endregion


		//用途:读取附件文件类型字典

		#region 读取附件文件类型字典
		/// <summary>
		/// 读取附件文件类型字典
		/// </summary>
		/// <param name="strErrMsg">错误信息</param>
		/// <returns>附件文件类型字典</returns>
		public DataSet ReadAttachFileTypeDic(out string strErrMsg)
		{
			strErrMsg="";
			BelralinCommand dbCommand=null;
			BelralinDataAdapter dbDataAdapter=null;
			DataSet dsDic=null;
			if(!m_UserInfo.InitConnection(out strErrMsg)) return null;
			try
			{
				dsDic=new DataSet();
				dbCommand=m_UserInfo.CreateCommand();
				dbDataAdapter=m_UserInfo.CreateDataAdapter(dbCommand);

				// DISTINCT over typeNum and typeName gives one row per type group, stored as
				// tbNeiMengFileTypeDic_Left and ordered by the type number.
				dbDataAdapter.SelectCommand.CommandText="select distinct typeNum,typeName from tbNeiMengFileTypeDic order by TypeNum";
				m_UserInfo.DataAdapterFill(dbDataAdapter,dsDic, "tbNeiMengFileTypeDic_Left");

                // This fill holds the full dictionary rows except FileTypeNum 3 and 17.
                // string.Format with no arguments leaves the text as written.
                dbDataAdapter.SelectCommand.CommandText = string.Format("select * from tbNeiMengFileTypeDic where FileTypeNum not in (3,17) order by TypeNum");
				m_UserInfo.DataAdapterFill(dbDataAdapter,dsDic, "tbNeiMengFileTypeDic");
				return dsDic;
			}
			catch(Exception er)
			{
				strErrMsg=er.Message;
				return null;
			}
			finally
			{
				if(dsDic!=null) dsDic.Dispose();
				if (dbCommand!=null)
					dbCommand.Dispose();
				dbCommand=null;
				m_UserInfo.CloseDbDataAdapter(dbDataAdapter);
				dbDataAdapter=null;
				dsDic=null;
				m_UserInfo.CloseConnection();
			}
		}
		#endregion

		//用途：读取证书附加信息函数集

		#region  读取证书附加信息函数集
		/// <summary>
		/// 读取证书附加信息函数集
		/// </summary>
		/// <param name="strAptitudeKindNum">证书类型</param>
		/// <param name="strAptitudeNum">资质编号</param>
		/// <param name="strErrMsg">错误信息</param>
		/// <returns>证书附加信息函数集</returns>
		public DataSet ReadAttachFileDataSet(string strAptitudeKindNum,string strAptitudeNum,out string strErrMsg)
		{
			strErrMsg="";
			BelralinCommand dbCommand=null;
			BelralinDataAdapter dbDataAdapter=null;
			DataSet myDataSet=null;
			if(!m_UserInfo.InitConnection(out strErrMsg)) return null;
			try
			{
				dbCommand=m_UserInfo.CreateCommand();
				dbDataAdapter=m_UserInfo.CreateDataAdapter(dbCommand);
				myDataSet=new DataSet();
				// The @AptitudeNum parameter is added once and reused by every fill below,
				// whichever branch runs.
				dbDataAdapter.SelectCommand.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum",strAptitudeNum,-1));

				// These four tables are filled for every kind number, including "004".
				dbDataAdapter.SelectCommand.CommandText="select * from tbAptitudeAttachFile where AptitudeNum=@AptitudeNum";
				m_UserInfo.DataAdapterFill(dbDataAdapter,myDataSet, "tbAptitudeAttachFile");

				// The left joins keep application rows that have no title-level or type dictionary
				// entry, leaving TitleLevelName and ATypeName null. Rows come back ordered by
				// AppCertNum.
				dbDataAdapter.SelectCommand.CommandText=@"select A.ATypeNum,A.Trade,A.TradeBoundNum,A.AppLevel,B.TitleLevelName,C.ATypeName from tbAptitude A 
					left join tbCertTitleLevelDic B on A.AppLevel=B.TitleLevel left join tbAptitudeType C on A.ATypeNum=C.ATypeNum where A.AptitudeNum=@AptitudeNum order by AppCertNum";
				m_UserInfo.DataAdapterFill(dbDataAdapter,myDataSet, "tbAptitude");

				// DISTINCT collapses repeated project number and name pairs to one row each;
				// awards are handled the same way below.
				dbDataAdapter.SelectCommand.CommandText="select distinct ProjectNum,OpName from tbAptitudeProject where AptitudeNum=@AptitudeNum";
				m_UserInfo.DataAdapterFill(dbDataAdapter,myDataSet, "tbAptitudeProject");

				dbDataAdapter.SelectCommand.CommandText="select distinct AwardNum,ProjectName from tbAptitudeAward where AptitudeNum=@AptitudeNum";
				m_UserInfo.DataAdapterFill(dbDataAdapter,myDataSet, "tbAptitudeAward");

				//资质人员：取所有的
				if(strAptitudeKindNum!="004")
				{
					// For kind "004" none of the people tables are filled, so that DataSet holds
					// only the four tables above. Other kinds apart from "002" get a single
					// tbUserInfo_KCSJReg table with every registered person.
					if (strAptitudeKindNum != "002")
					{
						dbDataAdapter.SelectCommand.CommandText = @"select distinct B.RegNum as UserNum,B.UserName,B.IDCard,C.IdTypeNum as IDCardType from tbAptitudeBasicInfo A 
					inner join tbAptitudeRegPeople B on A.AptitudeNum=B.AptitudeNum left join tbUserInfo C on B.RegNum=C.UserNum 
					where A.AptitudeNum=@AptitudeNum order by B.UserName";
						m_UserInfo.DataAdapterFill(dbDataAdapter, myDataSet, "tbUserInfo_KCSJReg");
					}
					else
					{
						// Both "002" paths fill the same three tables. The non-SQLite query also
						// selects B.SortNum, because engines such as SQL Server reject SELECT
						// DISTINCT ordered by a column outside its select list, while SQLite
						// allows it. The tech-user table therefore gains a SortNum column off
						// SQLite.
						if (m_UserInfo.DataType == DatabaseType.SQLite)
						{
							dbDataAdapter.SelectCommand.CommandText = @"select distinct B.TechNum as UserNum,B.UserName,B.IDCard,C.IdTypeNum as IDCardType from tbAptitudeBasicInfo A 
					inner join tbAptitudeTech B on A.AptitudeNum=B.AptitudeNum left join tbUserInfo C on B.TechNum=C.UserNum 
					where A.AptitudeNum=@AptitudeNum and B.TechType=12 order by B.SortNum";
							m_UserInfo.DataAdapterFill(dbDataAdapter, myDataSet, "tbUserInfo_SheJiZongHeTechUser");
							// Registered people are split by REGENGINEERTYPENUM: codes outside the
							// three listed values go to tbUserInfo_KCSJReg and those inside go to
							// tbUserInfo_XMGLReg. A row with a null code appears in neither,
							// because both IN and NOT IN evaluate to unknown for null.
							dbDataAdapter.SelectCommand.CommandText = @"select distinct B.RegNum as UserNum,B.UserName,B.IDCard,C.IdTypeNum as IDCardType from tbAptitudeBasicInfo A 
					inner join tbAptitudeRegPeople B on A.AptitudeNum=B.AptitudeNum left join tbUserInfo C on B.RegNum=C.UserNum 
                    where A.AptitudeNum=@AptitudeNum and B.REGENGINEERTYPENUM not in ('231','232','201') order by B.UserName";
							m_UserInfo.DataAdapterFill(dbDataAdapter, myDataSet, "tbUserInfo_KCSJReg");
							dbDataAdapter.SelectCommand.CommandText = @"select distinct B.RegNum as UserNum,B.UserName,B.IDCard,C.IdTypeNum as IDCardType from tbAptitudeBasicInfo A 
					inner join tbAptitudeRegPeople B on A.AptitudeNum=B.AptitudeNum left join tbUserInfo C on B.RegNum=C.UserNum 
                    where A.AptitudeNum=@AptitudeNum and B.REGENGINEERTYPENUM in ('231','232','201') order by B.UserName";
							m_UserInfo.DataAdapterFill(dbDataAdapter, myDataSet, "tbUserInfo_XMGLReg");
						}
						else
						{
							dbDataAdapter.SelectCommand.CommandText = @"select distinct B.TechNum as UserNum,B.UserName,B.IDCard,C.IdTypeNum as IDCardType,B.SortNum from tbAptitudeBasicInfo A 
					inner join tbAptitudeTech B on A.AptitudeNum=B.AptitudeNum left join tbUserInfo C on B.TechNum=C.UserNum 
					where A.AptitudeNum=@AptitudeNum and B.TechType=12 order by B.SortNum";
							m_UserInfo.DataAdapterFill(dbDataAdapter, myDataSet, "tbUserInfo_SheJiZongHeTechUser");
							dbDataAdapter.SelectCommand.CommandText = @"select distinct B.RegNum as UserNum,B.UserName,B.IDCard,C.IdTypeNum as IDCardType from tbAptitudeBasicInfo A 
					inner join tbAptitudeRegPeople B on A.AptitudeNum=B.AptitudeNum left join tbUserInfo C on B.RegNum=C.UserNum 
                    where A.AptitudeNum=@AptitudeNum and B.REGENGINEERTYPENUM not in ('231','232','201') order by B.UserName";
							m_UserInfo.DataAdapterFill(dbDataAdapter, myDataSet, "tbUserInfo_KCSJReg");
							dbDataAdapter.SelectCommand.CommandText = @"select distinct B.RegNum as UserNum,B.UserName,B.IDCard,C.IdTypeNum as IDCardType from tbAptitudeBasicInfo A 
					inner join tbAptitudeRegPeople B on A.AptitudeNum=B.AptitudeNum left join tbUserInfo C on B.RegNum=C.UserNum 
                    where A.AptitudeNum=@AptitudeNum and B.REGENGINEERTYPENUM in ('231','232','201') order by B.UserName";
							m_UserInfo.DataAdapterFill(dbDataAdapter, myDataSet, "tbUserInfo_XMGLReg");
						}
					}
					// Kind "005" fills three tables, by KTechType 12 and by KTechType 15 split on
					// NodeName. Other kinds fill two tables, by KTechType 13 and 14. The inner
					// joins to tbUserOwner and tbTradeComp keep only technicians that have
					// matching owner and trade rows.
					if(strAptitudeKindNum=="005")
					{
						//检察勘察资质调整原来人员分类
						dbDataAdapter.SelectCommand.CommandText=@"select distinct B.TechNum as UserNum,B.UserName,B.IDCard,C.IdTypeNum as IDCardType from tbAptitudeBasicInfo A 
					inner join tbAptitudeTech B on A.AptitudeNum=B.AptitudeNum inner join tbUserOwner D on (B.AptitudeNum=D.AptitudeNum and B.TechNum=D.TechNum)
					inner join tbTradeComp E on (D.AptitudeNum=E.AptitudeNum and D.TradeCompNum=E.TradeCompNum)
					left join tbUserInfo C on B.TechNum=C.UserNum 
					where A.AptitudeNum=@AptitudeNum and D.KTechType=12 order by B.UserName";
						m_UserInfo.DataAdapterFill(dbDataAdapter,myDataSet, "tbUserInfo_KanChaTechWorker");
						dbDataAdapter.SelectCommand.CommandText=@"select distinct B.TechNum as UserNum,B.UserName,B.IDCard,C.IdTypeNum as IDCardType from tbAptitudeBasicInfo A 
					inner join tbAptitudeTech B on A.AptitudeNum=B.AptitudeNum inner join tbUserOwner D on (B.AptitudeNum=D.AptitudeNum and B.TechNum=D.TechNum)
					inner join tbTradeComp E on (D.AptitudeNum=E.AptitudeNum and D.TradeCompNum=E.TradeCompNum)
					left join tbUserInfo C on B.TechNum=C.UserNum 
					where A.AptitudeNum=@AptitudeNum and D.KTechType=15 and E.NodeName='主导专业' order by B.UserName";
						// NodeName must equal the literal text exactly; a trade row with any other
						// node name is left out of both KTechType 15 tables.
						m_UserInfo.DataAdapterFill(dbDataAdapter,myDataSet, "tbUserInfo_KCNotReg_ZhuDao");
						dbDataAdapter.SelectCommand.CommandText=@"select distinct B.TechNum as UserNum,B.UserName,B.IDCard,C.IdTypeNum as IDCardType from tbAptitudeBasicInfo A 
					inner join tbAptitudeTech B on A.AptitudeNum=B.AptitudeNum inner join tbUserOwner D on (B.AptitudeNum=D.AptitudeNum and B.TechNum=D.TechNum)
					inner join tbTradeComp E on (D.AptitudeNum=E.AptitudeNum and D.TradeCompNum=E.TradeCompNum)
					left join tbUserInfo C on B.TechNum=C.UserNum 
					where A.AptitudeNum=@AptitudeNum and D.KTechType=15 and E.NodeName='非主导专业' order by B.UserName";
						m_UserInfo.DataAdapterFill(dbDataAdapter,myDataSet, "tbUserInfo_KCNotReg_FeiZhuDao");
					}
					else
					{ 
						//设计师分主导和非主导
						dbDataAdapter.SelectCommand.CommandText=@"select distinct B.TechNum as UserNum,B.UserName,B.IDCard,C.IdTypeNum as IDCardType from tbAptitudeBasicInfo A 
					inner join tbAptitudeTech B on A.AptitudeNum=B.AptitudeNum inner join tbUserOwner D on (B.AptitudeNum=D.AptitudeNum and B.TechNum=D.TechNum)
					inner join tbTradeComp E on (D.AptitudeNum=E.AptitudeNum and D.TradeCompNum=E.TradeCompNum)
					left join tbUserInfo C on B.TechNum=C.UserNum 
					where A.AptitudeNum=@AptitudeNum and D.KTechType=13 order by B.UserName";
						m_UserInfo.DataAdapterFill(dbDataAdapter,myDataSet, "tbUserInfo_NotReg_ZhuDao");
						dbDataAdapter.SelectCommand.CommandText=@"select distinct B.TechNum as UserNum,B.UserName,B.IDCard,C.IdTypeNum as IDCardType from tbAptitudeBasicInfo A 
					inner join tbAptitudeTech B on A.AptitudeNum=B.AptitudeNum inner join tbUserOwner D on (B.AptitudeNum=D.AptitudeNum and B.TechNum=D.TechNum)
					inner join tbTradeComp E on (D.AptitudeNum=E.AptitudeNum and D.TradeCompNum=E.TradeCompNum)
					left join tbUserInfo C on B.TechNum=C.UserNum 
					where A.AptitudeNum=@AptitudeNum and D.KTechType=14 order by B.UserName";
						m_UserInfo.DataAdapterFill(dbDataAdapter,myDataSet, "tbUserInfo_NotReg_FeiZhuDao");
					}
					// tbUserInfo_TechMan, with KTechType 11, is filled for every kind except
					// "004". The left join to tbUserInfo leaves IDCardType null when a technician
					// has no user record.
					dbDataAdapter.SelectCommand.CommandText=@"select distinct B.TechNum as UserNum,B.UserName,B.IDCard,C.IdTypeNum as IDCardType from tbAptitudeBasicInfo A 
					inner join tbAptitudeTech B on A.AptitudeNum=B.AptitudeNum inner join tbUserOwner D on (B.AptitudeNum=D.AptitudeNum and B.TechNum=D.TechNum)
					inner join tbTradeComp E on (D.AptitudeNum=E.AptitudeNum and D.TradeCompNum=E.TradeCompNum)
					left join tbUserInfo C on B.TechNum=C.UserNum 
					where A.AptitudeNum=@AptitudeNum and D.KTechType=11 order by B.UserName";
					m_UserInfo.DataAdapterFill(dbDataAdapter,myDataSet, "tbUserInfo_TechMan");
				}
				return myDataSet;
			}
			catch(Exception er)
			{
				strErrMsg=er.Message;
				return null;
			}
			finally
			{
				if(myDataSet!=null) myDataSet.Dispose();
				if (dbCommand!=null)
					dbCommand.Dispose();
				dbCommand=null;
				m_UserInfo.CloseDbDataAdapter(dbDataAdapter);
				dbDataAdapter=null;
				myDataSet=null;
				m_UserInfo.CloseConnection();
			}
		}
		/// <summary>
		/// 附加信息读取用户信息
		/// </summary>
		/// <param name="strUserNum">人员编号</param>
		/// <param name="strErrMsg">错误信息</param>
		/// <returns>用户信息</returns>
		public DataTable AttachReadUserInfo(string strUserNum,out string strErrMsg)
		{
			strErrMsg="";
			DataTable dtUser=null;
			BelralinCommand dbCommand=null;
			BelralinDataAdapter dbDataAdapter=null;
			// Each name serves both as the dictionary table queried below and as the table key
			// inside the shared DidscDS cache.
			string[] arrTables ={ "TBEDULEVELDIC", "TBREGENGINEERTYPEDIC", "TBSPECIALITYDIC", "TBTECHTITLEDIC" };
			//将相关字典数据缓存--人员基本信息
			string strSql="select EduLevelNum,TechTitleNum,LearnSpeciality from tbUserInfo where UserNum=@UserNum";
			if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
			try
			{
				dbCommand=m_UserInfo.CreateCommand();
				dbDataAdapter=m_UserInfo.CreateDataAdapter(dbCommand);
				dbDataAdapter.SelectCommand.CommandText=strSql;
				dbDataAdapter.SelectCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserNum",strUserNum,-1));
				dtUser=new DataTable();
				m_UserInfo.DataAdapterFill(dbDataAdapter,dtUser);
				// Cleared because the dictionary queries take no parameters.
				dbDataAdapter.SelectCommand.Parameters.Clear();
				foreach(string strTable in arrTables)
				{
					// A dictionary is loaded only when DidscDS does not already hold it. After the
					// first successful call, later calls run only the user query, and a cached
					// dictionary is not refreshed by this method.
					if ( ! m_UserInfo.DidscDS.Tables.Contains(strTable) )
					{
						//调整缓存字典为系统一般最新的
						switch (strTable)
						{
							case "TBEDULEVELDIC":
								dbDataAdapter.SelectCommand.CommandText = "SELECT * FROM TBEDULEVELDIC ORDER BY EDULEVELNUM DESC";
								break;
							case "TBREGENGINEERTYPEDIC":
								dbDataAdapter.SelectCommand.CommandText = "SELECT * FROM TBREGENGINEERTYPEDIC";
								break;
							case "TBSPECIALITYDIC":
								dbDataAdapter.SelectCommand.CommandText = "SELECT * FROM TBSPECIALITYDIC ORDER BY SPECIALITYNAME";//专业按名称字典排序
								break;
							case "TBTECHTITLEDIC":
								dbDataAdapter.SelectCommand.CommandText = "SELECT * FROM TBTECHTITLEDIC";
								break;
						}
						// The dictionaries are filled straight into m_UserInfo.DidscDS under their
						// own names, so they persist on the shared object after the connection
						// closes.
						m_UserInfo.DataAdapterFill(dbDataAdapter,m_UserInfo.DidscDS, strTable);
					}
				}
				// The returned table holds only the codes; the dictionary rows are not returned
				// and remain available in DidscDS.
				return dtUser;
			}
			catch(Exception er)
			{
				// If a dictionary fill fails, the method returns null even though the user query
				// may already have succeeded.
				strErrMsg=er.Message;
				return null;
			}
			finally
			{
				if(dtUser!=null) dtUser.Dispose();
				if (dbCommand!=null)
					dbCommand.Dispose();
				dtUser=null;
				dbCommand=null;
				m_UserInfo.CloseDbDataAdapter(dbDataAdapter);
				dbDataAdapter=null;
				m_UserInfo.CloseConnection();
			}
		}
		#endregion
	}
}
