/*
 * Imports attachment files uploaded through the comprehensive approval system into an aptitude
 * record, and fills in one manager record. OperateAttachFile reads two XML files from the
 * executable's folder: a dictionary that maps attachment type names to IDs, and a definition that
 * lists the required materials grouped by category for each industry, certificate type, grade and
 * apply type. For each category it inserts one requirement row per material. It then collects the
 * matching uploaded rows from dt into the clone dtImport, through the AptitudeAttachImport
 * helpers, and writes each collected row to tbAptitudeAttachFile. UpdateYTHCorpManTechMan copies a
 * person's profile and work history into YTH_AptitudeManager. Every statement runs on the caller's
 * shared command, whose parameters are cleared between statements.
 */
using System;
using System.Data;
using System.Xml;
using System.Windows.Forms;
using System.Runtime.Remoting;
using Common;

namespace Epdm.OperationLogic
{
	public partial class AptitudeManagerClass
	{
		/// <summary>
		/// 导入综合审批系统上传的专业类别
		/// </summary>
		/// <param name="strAptitudeNum"></param>
		/// <param name="strCertType"></param>
		/// <param name="strGrade"></param>
		private void OperateAttachFile(BelralinCommand comm,System.Data.DataSet ds,DataTable dt,string  strAptitudeNum,string strApKindNum,string strCertType,string strGrade,string  strApplyType,out string strErrMsg)
		{
			// strErrMsg is set only in the catch block, so it stays empty on success and on the
			// early returns taken when no matching XML node exists.
			strErrMsg="";
			// The columns match those of the uploaded attachment rows, which the final loop copies
			// field by field.
			string insertFileSQL= @" insert into tbAptitudeAttachFile (AptitudeNum,Guid,FileName,Extension,FileSize,FileSizeShow,CreateTime,Description,AttachTypeID,AttachIndex,
									AttachBigType,UserNum,UserName,IDCard,OpNum,AwardNum,RegEngineerTypeNum,EduLevelNum,LearnSpec,TechTitleNum,TitleSpec,OpName,
									AwardName,HeYanResult,HeYanAdvice,HeYanUser,HeYanDate,CensorResult,CensorAdvice,CensorUser,CensorDate) 
			                         values (@AptitudeNum,@Guid,@FileName,@Extension,@FileSize,@FileSizeShow,@CreateTime,@Description,@AttachTypeID,@AttachIndex,
									@AttachBigType,@UserNum,@UserName,@IDCard,@OpNum,@AwardNum,@RegEngineerTypeNum,@EduLevelNum,@LearnSpec,@TechTitleNum,@TitleSpec,@OpName,
									@AwardName,@HeYanResult,@HeYanAdvice,@HeYanUser,@HeYanDate,@CensorResult,@CensorAdvice,@CensorUser,@CensorDate) ";
			// One row is written for each material listed in the definition XML, whether or not
			// any file was uploaded for it.
			string insertAttachmentSQL =" insert into tbAptitudeAttachment (AptitudeNum,Required,AttachmentTypeID,Description,AttachCategory) values (@AptitudeNum,@Required,@AttachmentTypeID,@Description,@AttachCategory)";
			XmlDocument xmldoc=null;
			XmlNode xn=null;
			XmlNode xnforeach=null;
			DataSet dsattachTypeDict = null;
			DataTable dtImport = null;
			DataRow[] rws = null;
			DataRow[] dr = null;
			try
			{
				string strAttachCategory,atAgAttachTypeID,atAgAttachTypeName,strDescription,strAttachTypes;
	
				// Clone copies dt's columns but no rows, so ImportRow can later add the selected
				// rows with the same schema.
				dtImport = dt.Clone();
				dsattachTypeDict = new DataSet();
				// The code expects the inferred Tables[0] to hold dictionary headers (Name,
				// Dict_ID) and Tables[1] to hold entries (Dict_ID, Name, Value).
				dsattachTypeDict.ReadXml(System.Windows.Forms.Application.StartupPath+"\\AttachDict.xml");
				
				xmldoc = new XmlDocument();
				xmldoc.Load(System.Windows.Forms.Application.StartupPath+"\\AttachTypeDef.xml");
				// Only kind "005" reads the 工程勘察 node; every other kind reads 工程设计.
				if(strApKindNum=="005")//勘察
					xn = xmldoc.SelectSingleNode("/attachTypeDef/industry[@name='工程勘察']");
				else
					xn = xmldoc.SelectSingleNode("/attachTypeDef/industry[@name='工程设计']");

				// When the industry node is absent, nothing is inserted and no error message is
				// returned.
				if(xn == null)
					return;
				//根据格式找相应的节点
				foreach(XmlNode x1 in xn.ChildNodes)
				{
					// Element names are compared upper-cased, so certApplyItem matches in any
					// letter case.
					if(x1.Name.ToUpper()!="CERTAPPLYITEM" )
						continue;
					// certType and applyType must match exactly after trimming, but grade only has
					// to contain strGrade. A grade attribute listing several grades therefore
					// matches any one of them, and an empty strGrade matches every item. The first
					// matching item wins. A missing attribute throws, and the exception ends up in
					// the catch block.
					if( x1.Attributes.GetNamedItem("certType").InnerText.Trim() == strCertType
						&& x1.Attributes.GetNamedItem("grade").InnerText.Trim().Contains(strGrade)
						&& x1.Attributes.GetNamedItem("applyType").InnerText.Trim() == strApplyType)
					{
						xnforeach= x1;
						break;
					}
				}

				if(xnforeach==null)
					return;
				// Parameters left on the caller's command are removed before the first requirement
				// insert adds its own.
				comm.Parameters.Clear();

				//该节点下属性，获得所需的材料
				foreach(XmlNode x2 in xnforeach.ChildNodes)
				{
					// XML comments are skipped because they carry no attributes to read.
					if(x2.NodeType==XmlNodeType.Comment)
						continue;
					if(x2.Name.ToUpper()!="ATTACHCATEGORY")
						continue;
					strAttachCategory=x2.Attributes.GetNamedItem("value").InnerText.Trim();//区分大类
					// After this conversion the name compares equal to the half-width literals in
					// the category chains below. For example, a name ending in （主导专业） becomes one
					// ending in (主导专业).
					strAttachCategory=strAttachCategory.Replace("（","(").Replace("）",")");//将全角括号转为半角括号
					// This collects the resolved type IDs of this category as "id,id,". It is
					// later wrapped into an IN list for the DataTable filters.
					strAttachTypes="";//每个大类对应的材料类型
					//每个大类下属性
					foreach(XmlNode x3 in x2.ChildNodes)
					{
						if(x3.NodeType==XmlNodeType.Comment)
							continue;
						// Each material element must have typeName and description attributes. A
						// missing one throws and skips all remaining categories and the file
						// inserts, while rows already inserted stay.
						atAgAttachTypeName=x3.Attributes.GetNamedItem("typeName").InnerText.Trim();
						strDescription=x3.Attributes.GetNamedItem("description").InnerText.Trim();
						atAgAttachTypeID="";

						// The first Select finds the Dict_ID of the AttachType header. The second
						// finds the entry with that Dict_ID and the material's name. If the header
						// is missing, drs[0] throws.
						System.Data.DataRow[] drs = dsattachTypeDict.Tables[0].Select("Name='AttachType'");
						string attachtypeid = drs[0]["Dict_ID"].ToString();
						drs = dsattachTypeDict.Tables[1].Select("Dict_ID=" + attachtypeid + " and Name='" + atAgAttachTypeName + "'");
						// A material name missing from the dictionary still gets a requirement row
						// with a NULL type. Its ID is not added to strAttachTypes, so no files are
						// imported for it.
						if (drs != null && drs.Length > 0)
						{
							atAgAttachTypeID = drs[0]["Value"].ToString();
							strAttachTypes = strAttachTypes + atAgAttachTypeID + ",";
						}

						comm.CommandText=insertAttachmentSQL;
						comm.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum",strAptitudeNum));
						comm.Parameters.Add(m_UserInfo.CreateParamter("@Required","true"));
						if(atAgAttachTypeID!="")
							comm.Parameters.Add(m_UserInfo.CreateParamter("@AttachmentTypeID",atAgAttachTypeID));
						else
							comm.Parameters.Add(m_UserInfo.CreateParamter("@AttachmentTypeID",DBNull.Value));
						comm.Parameters.Add(m_UserInfo.CreateParamter("@Description",strDescription));

						// The normalized category name selects the stored category code; any name
						// not listed here is stored as "0".
						if(strAttachCategory=="企业基本情况")
							comm.Parameters.Add(m_UserInfo.CreateParamter("@AttachCategory","101"));
						else if(strAttachCategory=="企业吸收合并、整体改制资质变更")
							comm.Parameters.Add(m_UserInfo.CreateParamter("@AttachCategory","102"));
						else if(strAttachCategory=="企业改制、分立、合并或重组情况")
							comm.Parameters.Add(m_UserInfo.CreateParamter("@AttachCategory","103"));
						else if(strAttachCategory=="企业主要技术负责人")
							comm.Parameters.Add(m_UserInfo.CreateParamter("@AttachCategory","201"));
						else if(strAttachCategory=="从事工程勘察专业技术工人")
							comm.Parameters.Add(m_UserInfo.CreateParamter("@AttachCategory","203"));
						else if(strAttachCategory=="从事工程勘察注册人员")
							comm.Parameters.Add(m_UserInfo.CreateParamter("@AttachCategory","204"));
						else if(strAttachCategory=="从事工程设计非注册人员(主导专业)")
							comm.Parameters.Add(m_UserInfo.CreateParamter("@AttachCategory","205"));
						else if(strAttachCategory=="从事工程设计非注册人员(非主导专业)")
							comm.Parameters.Add(m_UserInfo.CreateParamter("@AttachCategory","206"));
						else if(strAttachCategory=="从事工程设计专业技术人员")
							comm.Parameters.Add(m_UserInfo.CreateParamter("@AttachCategory","207"));
						else if(strAttachCategory=="从事工程设计注册人员")
							comm.Parameters.Add(m_UserInfo.CreateParamter("@AttachCategory","208"));
						else if(strAttachCategory=="从事工程项目管理注册人员")
							comm.Parameters.Add(m_UserInfo.CreateParamter("@AttachCategory","209"));
						else if(strAttachCategory=="从事工程勘察非注册专业技术人员(主导专业)")
							comm.Parameters.Add(m_UserInfo.CreateParamter("@AttachCategory","210"));
						else if(strAttachCategory=="从事工程勘察非注册专业技术人员(非主导专业)")
							comm.Parameters.Add(m_UserInfo.CreateParamter("@AttachCategory","211"));
						else if(strAttachCategory=="企业业绩")
							comm.Parameters.Add(m_UserInfo.CreateParamter("@AttachCategory","301"));
						else if(strAttachCategory=="业务成果")
							comm.Parameters.Add(m_UserInfo.CreateParamter("@AttachCategory","401"));
						else
							comm.Parameters.Add(m_UserInfo.CreateParamter("@AttachCategory","0"));

						// Each material runs its own insert, and clearing afterwards lets the next
						// material add its parameters to an empty collection.
						comm.ExecuteNonQuery();
						comm.Parameters.Clear();
					}
					// The trailing comma is dropped, so "3,7," becomes "(3,7)". A category with no
					// resolved IDs skips the file import entirely.
					if(strAttachTypes!="")
						strAttachTypes="(" + strAttachTypes.Substring(0,strAttachTypes.Length-1)+ ")";
					else
						continue;
					// The three company-level categories copy rows from dt by AttachBigType alone.
					// They have no per-person filter and no Guid check.
					if (strAttachCategory == "企业基本情况")
					{
						rws = dt.Select("AttachBigType=1 and AttachTypeID in "+strAttachTypes);
						if(rws !=null && rws.Length>0)
						{
							foreach(DataRow d1 in rws)
								dtImport.ImportRow(d1);
						}
					}
					else if(strAttachCategory=="企业吸收合并、整体改制资质变更")
					{
						rws = dt.Select("AttachBigType=5 and AttachTypeID in "+strAttachTypes);
						if(rws !=null && rws.Length>0)
						{
							foreach(DataRow d1 in rws)
								dtImport.ImportRow(d1);
						}
					}
					else if(strAttachCategory=="企业改制、分立、合并或重组情况")
					{
						rws = dt.Select("AttachBigType=6 and AttachTypeID in "+strAttachTypes);
						if(rws !=null && rws.Length>0)
						{
							foreach(DataRow d1 in rws)
								dtImport.ImportRow(d1);
						}
					}
					else if(strAttachCategory=="企业主要技术负责人")
					{
						// The person categories import only those files whose UserNum belongs to
						// the people listed in this aptitude's own tables.
						this.AptitudeAttachImportUser( ds.Tables["tbUserOwner"],dt,dtImport,"11",strAttachTypes);//类型11：主要技术负责人 
					}
					else if (strAttachCategory == "从事工程勘察注册人员" || strAttachCategory == "从事工程设计注册人员")
					{
						// For kind "002", registered people with one of the three listed
						// RegEngineerTypeNum codes are left out here. The project-management
						// branch below selects exactly those codes. Other kinds use "2>1", which
						// is always true and so selects every registered person.
						if (strApKindNum == "002")
							AptitudeAttachImportUser2(ds.Tables["tbAptitudeRegPeople"], dt, dtImport, strAttachTypes, "REGENGINEERTYPENUM not in ('231','232','201')");
						else
							AptitudeAttachImportUser2(ds.Tables["tbAptitudeRegPeople"], dt, dtImport, strAttachTypes, "2>1");
					}
					else if(strAttachCategory=="从事工程勘察非注册专业技术人员(主导专业)")
					{
						// The 主导 and 非主导 survey categories both query KTechType 15. They differ
						// only in the attachment type IDs that come from their XML category.
						this.AptitudeAttachImportUser(ds.Tables["tbUserOwner"],dt,dtImport,"15",strAttachTypes);//类型15：非主导专业人员
					}
					else if(strAttachCategory=="从事工程勘察非注册专业技术人员(非主导专业)")
					{
						this.AptitudeAttachImportUser(ds.Tables["tbUserOwner"],dt,dtImport,"15",strAttachTypes);//类型15：非主导专业人员
					}
					else if(strAttachCategory=="从事工程勘察专业技术工人")
					{
						this.AptitudeAttachImportUser(ds.Tables["tbUserOwner"],dt,dtImport,"12",strAttachTypes);//类型12：专业技术人员
					}
					else if(strAttachCategory=="从事工程设计非注册人员(主导专业)")
					{
						this.AptitudeAttachImportUser(ds.Tables["tbUserOwner"],dt,dtImport,"13",strAttachTypes);//类型13：工程设计人员
					}
					else if(strAttachCategory=="从事工程设计非注册人员(非主导专业)")
					{
						this.AptitudeAttachImportUser(ds.Tables["tbUserOwner"],dt,dtImport,"14",strAttachTypes);//类型14：工程设计人员-其他
					}
					else if(strAttachCategory=="从事工程项目管理注册人员")
					{
						AptitudeAttachImportUser2(ds.Tables["tbAptitudeRegPeople"],dt,dtImport,strAttachTypes,"REGENGINEERTYPENUM in ('231','232','201')");
					}
					else if(strAttachCategory=="从事工程设计专业技术人员")
					{
						// Unlike the branches above, this one reads tbAptitudeTech and filters on
						// its TechType column.
						this.AptitudeAttachImportUser3(ds.Tables["tbAptitudeTech"],dt,dtImport,"12",strAttachTypes);//类型12：专业技术人员
					}
					else if(strAttachCategory=="企业业绩")
					{
						this.AptitudeAttachImportProject(ds.Tables["tbAptitudeProject"],dt,dtImport,strAttachTypes);
					}
					else if(strAttachCategory=="业务成果")
					{
						// Awards come from two tables. The Guid check in the helper stops the
						// second call from re-adding files that the first call already imported.
						this.AptitudeAttachImportAward(ds.Tables["tbAptitudeAward"],dt,dtImport,strAttachTypes);
						this.AptitudeAttachImportAward(ds.Tables["tbAptitudeAward2"],dt,dtImport,strAttachTypes);
					}
					
				}

				// Each collected file is inserted under the target aptitude number; every other
				// column is copied from the uploaded row.
				foreach(DataRow r in dtImport.Rows)
				{
					comm.Parameters.Clear();
					comm.CommandText=insertFileSQL;
					comm.Parameters.Add(this.m_UserInfo.CreateParamter("@AptitudeNum",strAptitudeNum));
					comm.Parameters.Add(this.m_UserInfo.CreateParamter("@Guid",r["Guid"]));
					comm.Parameters.Add(this.m_UserInfo.CreateParamter("@FileName",r["FileName"]));
					comm.Parameters.Add(this.m_UserInfo.CreateParamter("@Extension",r["Extension"]));
					comm.Parameters.Add(this.m_UserInfo.CreateParamter("@FileSize",r["FileSize"]));
					comm.Parameters.Add(this.m_UserInfo.CreateParamter("@FileSizeShow",r["FileSizeShow"]));
					// The extra argument 2 is passed only for the date-valued columns: CreateTime,
					// HeYanDate and CensorDate.
					comm.Parameters.Add(this.m_UserInfo.CreateParamter("@CreateTime",r["CreateTime"],2));
					comm.Parameters.Add(this.m_UserInfo.CreateParamter("@Description",r["Description"]));
					comm.Parameters.Add(this.m_UserInfo.CreateParamter("@AttachTypeID",r["AttachTypeID"]));
					comm.Parameters.Add(this.m_UserInfo.CreateParamter("@AttachIndex",r["AttachIndex"]));
					comm.Parameters.Add(this.m_UserInfo.CreateParamter("@AttachBigType",r["AttachBigType"]));
					comm.Parameters.Add(this.m_UserInfo.CreateParamter("@UserNum",r["UserNum"]));
					comm.Parameters.Add(this.m_UserInfo.CreateParamter("@UserName",r["UserName"]));
					comm.Parameters.Add(this.m_UserInfo.CreateParamter("@IDCard",r["IDCard"]));
					comm.Parameters.Add(this.m_UserInfo.CreateParamter("@OpNum",r["OpNum"]));
					comm.Parameters.Add(this.m_UserInfo.CreateParamter("@AwardNum",r["AwardNum"]));
					comm.Parameters.Add(this.m_UserInfo.CreateParamter("@RegEngineerTypeNum",r["RegEngineerTypeNum"]));
					comm.Parameters.Add(this.m_UserInfo.CreateParamter("@EduLevelNum",r["EduLevelNum"]));
					comm.Parameters.Add(this.m_UserInfo.CreateParamter("@LearnSpec",r["LearnSpec"]));
					comm.Parameters.Add(this.m_UserInfo.CreateParamter("@TechTitleNum",r["TechTitleNum"]));
					comm.Parameters.Add(this.m_UserInfo.CreateParamter("@TitleSpec",r["TitleSpec"]));
					comm.Parameters.Add(this.m_UserInfo.CreateParamter("@OpName",r["OpName"]));
					comm.Parameters.Add(this.m_UserInfo.CreateParamter("@AwardName",r["AwardName"]));
					comm.Parameters.Add(this.m_UserInfo.CreateParamter("@HeYanResult",r["HeYanResult"]));
					comm.Parameters.Add(this.m_UserInfo.CreateParamter("@HeYanAdvice",r["HeYanAdvice"]));
					comm.Parameters.Add(this.m_UserInfo.CreateParamter("@HeYanUser",r["HeYanUser"]));
					comm.Parameters.Add(this.m_UserInfo.CreateParamter("@HeYanDate",r["HeYanDate"],2));
					comm.Parameters.Add(this.m_UserInfo.CreateParamter("@CensorResult",r["CensorResult"]));
					comm.Parameters.Add(this.m_UserInfo.CreateParamter("@CensorAdvice",r["CensorAdvice"]));
					comm.Parameters.Add(this.m_UserInfo.CreateParamter("@CensorUser",r["CensorUser"]));
					comm.Parameters.Add(this.m_UserInfo.CreateParamter("@CensorDate",r["CensorDate"],2));

					comm.ExecuteNonQuery();
				}
				// The command is left without parameters for the caller's next statement.
				comm.Parameters.Clear();
			}
			catch(Exception e)
			{
				// Only the message is returned to the caller. Statements that already ran are not
				// undone here; any transaction belongs to whoever owns comm.
				string ex=e.Message;
				strErrMsg=ex;
			}
			finally
			{
				xmldoc = null;
				xn=null;
				xnforeach=null;
			}
			
		}

		/// <summary>
		/// 导入企业主要技术负责人
		/// </summary>
		/// <param name="dtUserOwner"></param>
		/// <param name="BasicAttach"></param>
		/// <param name="dtImported"></param>
		/// <param name="strKTechType"></param>
		/// <param name="strAttachTypes"></param>
		private void AptitudeAttachImportUser(DataTable dtUserOwner,DataTable BasicAttach,DataTable dtImported,string strKTechType,string strAttachTypes)
		{
			// The method collects the TechNum of each owner with the given KTechType into an IN
			// list. It then selects uploaded rows with AttachBigType 2, a listed type and a listed
			// UserNum, and adds each row whose Guid is not yet in dtImported. Exceptions are
			// swallowed, so the caller goes on with the other categories.
			try
			{
				DataRow[] rwUser=null;
				DataRow[] drImport=null;
				DataRow[] drUserOwner=null;
				string strUsers="";
				
				//获取用户编号
				drUserOwner = dtUserOwner.Select("KTechType="+strKTechType);
				if(drUserOwner!=null && drUserOwner.Length>0)
				{
					foreach(DataRow ddd in drUserOwner)
					{
						// Numbers are joined unquoted; for example 12 and 15 give "12,15,", which
						// the filter then reads as numbers.
						strUsers = strUsers + ddd["TechNum"].ToString() + ",";
					}
				}

				// If no owner has this type, nothing is imported.
				if(strUsers=="")
					return;
				strUsers = "(" + strUsers.Substring(0,strUsers.Length-1)+ ")";

				rwUser = BasicAttach.Select("AttachBigType=2 and AttachTypeID in "+strAttachTypes + " and UserNum in "+strUsers);//2--基本信息中主要技术负责人的附件
				if(rwUser !=null && rwUser.Length>0)
				{
					foreach(DataRow d1 in rwUser)
					{
						// The Guid lookup stops a file from being added twice when several
						// categories select the same upload.
						drImport = dtImported.Select("Guid='"+d1["Guid"].ToString()+"'");
						if(drImport!=null && drImport.Length>0)
						{
							continue;
						}
						dtImported.ImportRow(d1);
					}
				}
			}
			catch(Exception ex)
			{
			}
		}

		/// <summary>
		/// This method works like AptitudeAttachImportUser, except that people are chosen by the
		/// caller's filter on the registered-people table and their RegNum is matched against
		/// UserNum.
		/// </summary>
		private void AptitudeAttachImportUser2(DataTable dtRegUser,DataTable BasicAttach,DataTable dtImported,string  strAttachTypes,string  strFilter)
		{
			try
			{
				DataRow[] rwUser=null;
				DataRow[] drImport=null;
				DataRow[] drRegUser=null;
				string strUsers="";
				
				//获取用户编号
				drRegUser = dtRegUser.Select(strFilter);
				if(drRegUser!=null && drRegUser.Length>0)
				{
					foreach(DataRow ddd in drRegUser)
					{
						strUsers = strUsers + ddd["RegNum"].ToString() + ",";
					}
				}

				if(strUsers=="")
					return;
				strUsers = "(" + strUsers.Substring(0,strUsers.Length-1)+ ")";

				rwUser = BasicAttach.Select("AttachBigType=2 and AttachTypeID in "+strAttachTypes + " and UserNum in "+strUsers);
				if(rwUser !=null && rwUser.Length>0)
				{
					foreach(DataRow d1 in rwUser)
					{
						drImport = dtImported.Select("Guid='"+d1["Guid"].ToString()+"'");
						if(drImport!=null && drImport.Length>0)
						{
							continue;
						}
						dtImported.ImportRow(d1);
					}
				}
			}
			catch(Exception ex)
			{
			}
		}
		
		/// <summary>
		/// This method works like AptitudeAttachImportUser, except that people come from the given
		/// technician table by its TechType column.
		/// </summary>
		private void AptitudeAttachImportUser3(DataTable dtTechUser,DataTable BasicAttach,DataTable dtImported,string strKTechType,string strAttachTypes)
		{
			try
			{
				DataRow[] rwUser=null;
				DataRow[] drImport=null;
				DataRow[] drTechUser=null;
				string strUsers="";
				
				//获取用户编号
				drTechUser = dtTechUser.Select("TechType="+strKTechType);
				if(drTechUser!=null && drTechUser.Length>0)
				{
					foreach(DataRow ddd in drTechUser)
					{
						strUsers = strUsers + ddd["TechNum"].ToString() + ",";
					}
				}

				if(strUsers=="")
					return;
				strUsers = "(" + strUsers.Substring(0,strUsers.Length-1)+ ")";

				rwUser = BasicAttach.Select("AttachBigType=2 and AttachTypeID in "+strAttachTypes + " and UserNum in "+strUsers);
				if(rwUser !=null && rwUser.Length>0)
				{
					foreach(DataRow d1 in rwUser)
					{
						drImport = dtImported.Select("Guid='"+d1["Guid"].ToString()+"'");
						if(drImport!=null && drImport.Length>0)
						{
							continue;
						}
						dtImported.ImportRow(d1);
					}
				}
			}
			catch(Exception ex)
			{
			}
		}
		
		/// <summary>
		/// 导入企业业绩
		/// </summary>
		/// <param name="dtProject"></param>
		/// <param name="BasicAttach"></param>
		/// <param name="dtImported"></param>
		private void AptitudeAttachImportProject(DataTable dtProject,DataTable BasicAttach,DataTable dtImported,string  strAttachTypes)
		{
			// The method builds an unquoted list of ProjectNum and a quoted list of OpName from
			// every project row, with no filtering. It then selects uploaded rows with
			// AttachBigType 3 whose OpNum and OpName each appear in those lists.
			try
			{
				DataRow[] rwUser=null;
				DataRow[] drImport=null;
				string strUsers="";
				string strUsers2="";
				
				foreach(DataRow ddd in dtProject.Rows)
				{
					strUsers = strUsers + ddd["ProjectNum"].ToString() + ",";
					strUsers2 = strUsers2 + "'" + ddd["OpName"].ToString() + "',";
				}

				// An empty project table leaves strUsers empty, and the method returns before
				// building a filter.
				if(strUsers=="")
					return;
				strUsers = "(" + strUsers.Substring(0,strUsers.Length-1)+ ")";
				// Names are quoted because the filter compares them as strings; for example,
				// "'A','B'," becomes "('A','B')".
				strUsers2 = "(" + strUsers2.Substring(0,strUsers2.Length-1)+ ")";

				rwUser = BasicAttach.Select("AttachBigType=3 and AttachTypeID in "+strAttachTypes + " and OpNum in "+strUsers + " and OpName in "+strUsers2);//3--基本信息中企业业绩的附件
				if(rwUser !=null && rwUser.Length>0)
				{
					foreach(DataRow d1 in rwUser)
					{
						drImport = dtImported.Select("Guid='"+d1["Guid"].ToString()+"'");
						if(drImport!=null && drImport.Length>0)
						{
							continue;
						}
						dtImported.ImportRow(d1);
					}
				}
			}
			catch(Exception ex)
			{
			}
		}
		/// <summary>
		/// 导入业务成果
		/// </summary>
		/// <param name="dtAward"></param>
		/// <param name="BasicAttach"></param>
		/// <param name="dtImported"></param>
		private void AptitudeAttachImportAward(DataTable dtAward,DataTable BasicAttach,DataTable dtImported,string  strAttachTypes)
		{
			// This method mirrors AptitudeAttachImportProject for awards. AwardNum and ProjectName
			// from each award row are matched against the uploaded AwardNum and AwardName, with
			// AttachBigType 4.
			try
			{
				DataRow[] rwUser=null;
				DataRow[] drImport=null;
				string strUsers="";
				string strUsers2="";
				
				foreach(DataRow ddd in dtAward.Rows)
				{
					strUsers = strUsers + ddd["AwardNum"].ToString() + ",";
					strUsers2 = strUsers2+"'"+ ddd["ProjectName"].ToString() + "',";
				}

				if(strUsers=="")
					return;
				strUsers = "(" + strUsers.Substring(0,strUsers.Length-1)+ ")";
				strUsers2 = "(" + strUsers2.Substring(0,strUsers2.Length-1)+ ")";

				rwUser = BasicAttach.Select("AttachBigType=4 and AttachTypeID in "+strAttachTypes + " and AwardNum in "+strUsers + " and AwardName in "+strUsers2);
				if(rwUser !=null && rwUser.Length>0)
				{
					foreach(DataRow d1 in rwUser)
					{
						drImport = dtImported.Select("Guid='"+d1["Guid"].ToString()+"'");
						if(drImport!=null && drImport.Length>0)
						{
							continue;
						}
						dtImported.ImportRow(d1);
					}
				}
			}
			catch(Exception ex)
			{
			}
		}

		/// <summary>
		/// 更新YTH_AptitudeManager中法定代表人的内容
		/// </summary>
		/// <param name="comm"></param>
		/// <param name="strAptitudeNum"></param>
		private void UpdateYTHCorpManTechMan(BelralinCommand comm,string strAptitudeNum,string strCorpMan,string strUserType)
		{
			// The method looks up the person by UserName and builds a text work history from the
			// person's records. It then takes the next ApManagerNum as max plus one and inserts
			// the row. No exception is caught, so failures reach the caller.
			BelralinDataReader reader=null;
			BelralinDataAdapter adp = null;
			string insertStr = @" Insert Into YTH_AptitudeManager(ApManagerNum,AptitudeNum,UserName,Sex,BirthDay,Duty,TechTitleName,EduLevelName,GraduateInfo,Telephone,UserNum,Mobile,WorkHistory,UserType) 
							       values(@ApManagerNum,@AptitudeNum,@UserName,@Sex,@BirthDay,@Duty,@TechTitleName,@EduLevelName,@GraduateInfo,@Telephone,@UserNum,@Mobile,@WorkHistory,@UserType)";
			// The fields default to empty strings, so an unknown name still produces a row that
			// holds only the name, the aptitude number and the type.
			string sex="",birthday="",duty="",techtitlename="",edulevelname="",gradluateinfo="",usernum="",mobile="",telephone="",aptitudemanagenum="";
			string workhistory = "";
			object val =null;
			comm.Parameters.Clear();
			comm.CommandText =@"Select A.UserNum,B.SexName,A.BirthDay,C.DutyName,D.TechTitleName,E.EduLevelName,A.GRADUATEDATE,A.FINISHSCHOOL,A.LEARNSPECIALITY,A.OFFICEPHONE,A.HPHONE 
								From tbUserInfo A Left Join tbSexDic B on A.Sex=B.SexNum Left join tbDutyDic C on A.DUTYNUM=C.DUTYNUM Left Join tbTechTitleDic D on A.TechTitleNum=D.TechTitleNum
								Left join tbEduLevelDic E on A.EDULEVELNUM=E.EDULEVELNUM where A.UserName=@UserName";
			comm.Parameters.Add(m_UserInfo.CreateParamter("@UserName",strCorpMan));
			reader = comm.ExecuteReader();
			// Only the first matching user is read, because of the break; when several users share
			// a name, the rest are ignored.
			while(reader.Read())
			{
				sex = reader["SexName"].ToString();
				// Dates are stored as yyyy-MM-dd text, and a NULL date becomes an empty string.
				birthday = reader["BirthDay"] != DBNull.Value ? ((DateTime)reader["BirthDay"]).ToString("yyyy-MM-dd") : "";
				duty = reader["DutyName"].ToString();
				techtitlename = reader["TechTitleName"].ToString();
				edulevelname = reader["EduLevelName"].ToString();
				// The three parts are joined with "/". For example, a graduation date, a school
				// and a speciality give "2001-07-01/school/speciality", and a NULL date gives
				// "/school/speciality".
				gradluateinfo = (reader["GRADUATEDATE"] != DBNull.Value ? ((DateTime)reader["GRADUATEDATE"]).ToString("yyyy-MM-dd") : "") + "/" + reader["FINISHSCHOOL"].ToString() + "/" + reader["LEARNSPECIALITY"].ToString();
				usernum = reader["UserNum"].ToString();
				mobile = reader["HPHONE"].ToString();
				telephone = reader["OFFICEPHONE"].ToString();
				break;
			}
			// The reader is closed before the same command is reused for the work-history query.
			reader.Close();
			reader.Dispose();
			reader=null;
			// The @UserName parameter added for the first query is still attached and serves this
			// query too; parameters are cleared only afterwards.
			comm.CommandText = @"Select F.BDATE,F.EDATE,F.CORPNAME,F.STATIONNAME,F.DUTYNAME From tbUserInfo A Inner Join tbWorkHistory F on A.UserNum=F.UserNum where A.UserName=@UserName";
			adp = this.m_UserInfo.CreateDataAdapter(comm);
			DataTable dt = new DataTable();
			this.m_UserInfo.DataAdapterFill(adp, dt);
			foreach (DataRow row in dt.Rows)
			{
				// Each line has the form "begin至end    corp    station    duty" followed by CRLF.
				// A missing date is replaced by spaces so the later fields stay roughly aligned.
				if (row["BDATE"] != DBNull.Value)
					workhistory = workhistory + ((DateTime)row["BDATE"]).ToString("yyyy-MM-dd") + "至";
				else
					workhistory += "          至";
				if (row["EDATE"] != DBNull.Value)
					workhistory += ((DateTime)row["EDATE"]).ToString("yyyy-MM-dd");
				else
					workhistory += "              ";
				workhistory = workhistory + "    " + row["CORPNAME"].ToString() + "    " + row["STATIONNAME"].ToString() + "    " + row["DUTYNAME"].ToString() + "\r\n";
			}
			dt.Dispose();
			dt = null;
			this.m_UserInfo.CloseDbDataAdapter(adp);
			adp = null;
			comm.Parameters.Clear();
			// The new key is the current maximum plus one. An empty table, a NULL result or a
			// non-positive maximum gives "1", and a non-integer value makes int.Parse throw.
			comm.CommandText = "select max(ApManagerNum) from YTH_AptitudeManager";
			val = comm.ExecuteScalar();
			if(val != null && val != DBNull.Value && int.Parse(val.ToString())>0)
				aptitudemanagenum = (int.Parse(val.ToString())+1).ToString();
			else
				aptitudemanagenum = "1";
			comm.CommandText =insertStr;

			comm.Parameters.Add(m_UserInfo.CreateParamter("@ApManagerNum",aptitudemanagenum));
			comm.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum",strAptitudeNum));
			comm.Parameters.Add(m_UserInfo.CreateParamter("@UserName",strCorpMan));
			comm.Parameters.Add(m_UserInfo.CreateParamter("@sex",sex));
			// The argument 2 is passed for the birthday, the only date column in this insert; an
			// empty birthday is passed as an empty string.
			comm.Parameters.Add(m_UserInfo.CreateParamter("@BirthDay",birthday,2));
			comm.Parameters.Add(m_UserInfo.CreateParamter("@Duty",duty));
			comm.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleName",techtitlename));
			comm.Parameters.Add(m_UserInfo.CreateParamter("@EduLevelName",edulevelname));
			comm.Parameters.Add(m_UserInfo.CreateParamter("@GraduateInfo",gradluateinfo));
			comm.Parameters.Add(m_UserInfo.CreateParamter("@Telephone",telephone));
			comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum",usernum));
			comm.Parameters.Add(m_UserInfo.CreateParamter("@Mobile",mobile));
			comm.Parameters.Add(m_UserInfo.CreateParamter("@WorkHistory",workhistory));
			comm.Parameters.Add(m_UserInfo.CreateParamter("@UserType",strUserType));
			
			// The parameters are left on the command after this insert, so the next statement on
			// comm must clear them first.
			comm.ExecuteNonQuery();
		}
	}
}
