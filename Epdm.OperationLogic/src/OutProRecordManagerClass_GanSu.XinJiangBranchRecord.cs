/*
 * Saves one branch filing case and all of its child records from the DataSet in a single database
 * transaction, then reports success as a bool with any error text in strErrMsg. It first builds a
 * barcode from the company's FullCorpCode, the current year and month, the literal "51" and a
 * six-digit sequence one past the highest matching barcode. A new case (strID "" or "-1") gets a
 * fresh tbUpfile row. An existing case has its tbUpfile row refreshed and moved to a new, higher
 * number. Child rows filed under the incoming number are then deleted, and rows from the DataSet
 * tables are inserted under the resulting number, which reaches the caller through the ref strID.
 * On any exception the work is rolled back and strID is restored, and the finally block disposes
 * the command and transaction and closes the connection.
 */
using System;
using System.Data;

namespace Epdm.OperationLogic{
	/// <summary>
	/// OutProRecordManagerClass 的摘要说明。
	/// </summary>
	public partial class OutProRecordManagerClass_GanSu
	{
		#region 保存新疆省分公司备案数据操作
		/// <summary>
		/// 保存新疆省分公司备案数据
		/// </summary>
		/// <param name="strID">案件编号</param>
		/// <param name="strUpFileName">备案文件</param>
		/// <param name="strCaseYear">年份</param>
		/// <param name="strOwnerCity">分公司所在地</param>
		/// <param name="ds">数据集</param>
		/// <returns>成功：true，失败：false</returns>
		public bool SaveXinJiangBranchRecordData(ref string strID,string strUpFileName,string strCaseYear,string strOwnerCity,DataSet ds,out string strErrMsg)
		{
			// Cleared up front so a successful call hands back an empty message; only the
			// InitConnection failure and the catch block fill it.
			strErrMsg = "";
			BelralinTransaction objTransaction = null;
			BelralinCommand objCommand = null;
			BelralinDataReader objDataReader = null;
			BelralinDataAdapter objDataAdapter = null;

			object obj = null;
			DataTable dt = null;
			string strUpFileNum = "";
			// The tbUpfile row acts as the case header, and its UpFileNum is the value written as
			// CaseNum into every child table below.
			string strUpFileSql = "insert into tbUpfile(UpFileNum,UpFileTypeNum,UpFileName,CreateDate,UserNum,OwnerCity) values(@UpFileNum,@UpFileTypeNum,@UpFileName,@CreateDate,@UserNum,@OwnerCity)";
			
			// AppCertNum is not taken from the caller's row but computed per row as max+1 inside
			// the certificate loop.
			string strTbXJCaseCertInfo = "INSERT INTO tbXJCaseCertInfo(AppCertNum,TradeTypeNum,TradeBoundNum,TitleLevelNum,CertNum,CertEffectDate,SortNum,CaseNum) "+
				"values(@AppCertNum,@TradeTypeNum,@TradeBoundNum,@TitleLevelNum,@CertNum,@CertEffectDate,@SortNum,@CaseNum)";
			
			string strTbXJCaseAptitude = "INSERT INTO tbXJCaseAptitude(AppCertNum,TradeTypeNum,TradeBoundNum,TitleLevelNum,CaseNum) "+
				"values(@AppCertNum,@TradeTypeNum,@TradeBoundNum,@TitleLevelNum,@CaseNum)";
			
			// SortNum for projects comes from the date ordering applied in the project loop, not
			// from the caller's value.
			string strTbXJCaseProject = "insert into tbXJCaseProject(ProjectNum,ProjectType,OpName,ComDate,OpSize,EconDesignBDate,"+
				"EconDesignEDate,MassResult,BuildCorpName,OpInvest,SGTCensorResult,SortNum,CityNum,CaseNum,StructType) "+
				" values(@ProjectNum,@ProjectType,@OpName,@ComDate,@OpSize,@EconDesignBDate,"+
				"@EconDesignEDate,@MassResult,@BuildCorpName,@OpInvest,@SGTCensorResult,@SortNum,@CityNum,@CaseNum,@StructType)";
			
			string strTbXJCaseEquip = "insert into tbXJCaseEquip(EquipNum,EquipName,Spec,EquipCount,Perform,[Memo],SortNum,CaseNum) values(@EquipNum,@EquipName,@Spec,@EquipCount,@Perform,@Memo,@SortNum,@CaseNum)";
			
			string strTbXJCaseUser = "insert into tbXJCaseUser(TechTitleNum,CaseUserNum,UserName,Sex,Age,SpecialityNum,IDCard,SortNum,CaseNum,RegEngineerTypeNum) "+
				"values (@TechTitleNum,@CaseUserNum,@UserName,@Sex,@Age,@SpecialityNum,@IDCard,@SortNum,@CaseNum,@RegEngineerTypeNum)";
			
			// BarCode and AptitudeContent in this insert are computed by this method, and CaseYear
			// and OwnerCity come from the arguments; the other columns are copied from the DataSet
			// row.
			string strTbXJCaseBasicInfo = "INSERT INTO tbXJCaseBasicInfo("+
				"CaseNum,"+	
				"CaseYear,"+	
				"CorpName,"+	
				"Address,"+	
				"LinkPhone,"+	
				"Postalcode,"+	
				"LicenseNum,"+	
				"RegPrin,"+	
				"OwnerDepart,"+	
				"CorpProperty,"+	
				"LegalMan,"+	
				"LegalManDuty,"+	
				"LegalManTitleName,"+	
				"CorpCMan,"+	
				"CorpCManDuty,"+	
				"CorpCManTitleName,"+	
				"CertLevelCertNum,"+	
				"OwnerCity,"+	
				"XJAddress,"+	
				"XJLinkPhone,"+	
				"XJPostCode,"+	
				"LegalManProxy,"+	
				"LegalManProxyDuty,"+	
				"LegalManProxyTitleName,"+	
				"XJTechMan,"+	
				"XJTechManDuty,"+	
				"XJTechManTitleName,"+	
				"TechManTotle,"+	
				"TechManHighEngineer,"+	
				"TechManEngineer,"+	
				"TechManAssistEngineer,"+	
				"AArchitect,"+	
				"BArchitect,"+	
				"AStruct,"+	
				"BStruct,"+	
				"YanTuEngineer,"+	
				"BarCode,"+	
				"AptitudeContent,"+	
				"DeclareDate,"+	
				"StateNum,"+	
				"PrincipalUnitNum,"+	
				"LegalManPhone,"+	
				"CorpCManPhone,"+	
				"TechManElse,"+	
				"XJLicenseNum,"+	
				"XJDengJiHao,"+	
				"CorpBasicAlter,"+	
				"RegUserAlter,"+	
				"XJLinkMan,"+	
				"Equip1,"+	
				"Equip2,"+	
				"Equip3,"+	
				"Elec1,"+	
				"Elec2,"+	
				"Chemical,"+
				"CorpCode,"+
				"CityNum,"+
				"CityName"+
				") "+
				"VALUES("+
				"@CaseNum,"+	
				"@CaseYear,"+	
				"@CorpName,"+	
				"@Address,"+	
				"@LinkPhone,"+	
				"@Postalcode,"+	
				"@LicenseNum,"+	
				"@RegPrin,"+	
				"@OwnerDepart,"+	
				"@CorpProperty,"+	
				"@LegalMan,"+	
				"@LegalManDuty,"+	
				"@LegalManTitleName,"+	
				"@CorpCMan,"+	
				"@CorpCManDuty,"+	
				"@CorpCManTitleName,"+	
				"@CertLevelCertNum,"+	
				"@OwnerCity,"+	
				"@XJAddress,"+	
				"@XJLinkPhone,"+	
				"@XJPostCode,"+	
				"@LegalManProxy,"+	
				"@LegalManProxyDuty,"+	
				"@LegalManProxyTitleName,"+	
				"@XJTechMan,"+	
				"@XJTechManDuty,"+	
				"@XJTechManTitleName,"+	
				"@TechManTotle,"+	
				"@TechManHighEngineer,"+	
				"@TechManEngineer,"+	
				"@TechManAssistEngineer,"+	
				"@AArchitect,"+	
				"@BArchitect,"+	
				"@AStruct,"+	
				"@BStruct,"+	
				"@YanTuEngineer,"+	
				"@BarCode,"+	
				"@AptitudeContent,"+	
				"@DeclareDate,"+	
				"@StateNum,"+	
				"@PrincipalUnitNum,"+	
				"@LegalManPhone,"+	
				"@CorpCManPhone,"+	
				"@TechManElse,"+	
				"@XJLicenseNum,"+	
				"@XJDengJiHao,"+	
				"@CorpBasicAlter,"+	
				"@RegUserAlter,"+	
				"@XJLinkMan,"+	
				"@Equip1,"+	
				"@Equip2,"+	
				"@Equip3,"+	
				"@Elec1,"+	
				"@Elec2,"+	
				"@Chemical,"+
				"@CorpCode,"+
				"@CityNum,"+
				"@CityName)";
			
			// Branch head rows are copied as they are, except that CaseNum is replaced with the
			// case number.
			string	strTbXJCaseBranchHead = "INSERT INTO tbXJCaseBranchHead(UserNum,UserName,BirthDay,Age,Duty,IDCard,LinkPhone,"+	
				"TechTitleName,UserImage,UserType,CaseNum,LinkMobile,RegEngineerTypeName,SexName,NationName) "+	
				"values(@UserNum,@UserName,@BirthDay,@Age,@Duty,@IDCard,@LinkPhone,@TechTitleName,"+
				"@UserImage,@UserType,@CaseNum,@LinkMobile,@RegEngineerTypeName,@SexName,@NationName)";     
        
			string strCorpCode = "";      //企业代码
            // Holds the prefix (corp code + yyyyMM + "51") until the six-digit sequence is
            // appended just before the transaction starts.
            string strCode = "";          //备案条码
			string strSortNum = "";       //前面自动获取的编号

			int intSort = 0;
			// Kept so the catch block can give the caller back the number it passed in, after
			// strID has been overwritten by the new or renumbered case number.
			string strOldID = strID;    //调用方传入的案件编号

			// The connection is opened before the try block, so when this fails the method returns
			// InitConnection's message and the finally cleanup does not run.
			if (!m_UserInfo.InitConnection(out strErrMsg))
			{
				return false;
			}

			try
			{
				
				objCommand = m_UserInfo.CreateCommand();
                
				// The query has no filter, so ExecuteScalar returns the first column of the first
				// row; if it returns null, ToString throws and the catch block returns false.
				objCommand .CommandText	= "Select FullCorpCode from tbCorpBasicInfo";
				obj = objCommand.ExecuteScalar();
				strCorpCode = obj.ToString();
				strCode = strCorpCode + DateTime.Now.ToString("yyyyMM") + "51";
				
                // Both barcode queries run before BeginTransaction, so they are not part of the
                // later commit or rollback.
                objCommand.CommandText = "Select Max(BarCode) from tbXJCaseBasicInfo where BarCode like @BarCode";
				objCommand.Parameters.Add(m_UserInfo.CreateParamter("@BarCode",strCode + "%"));
				obj = objCommand.ExecuteScalar();
				objCommand.Parameters.Clear();
				// When no earlier barcode has this month's prefix, the sequence starts at 000001.
				if (obj == null || obj == System.DBNull.Value || obj.ToString() == "")
                {
					strSortNum = "000001";
                }
				else
				{
                    strSortNum = obj.ToString();
				    // Takes the last six characters of the highest barcode as the sequence. For
				    // example, "…000123" parses to 123 and is incremented to 124. Adding 1000000
				    // gives 1000124, and dropping the first character gives "000124", which keeps
				    // the leading zeros. A sequence of 999999 becomes 2000000 and yields "000000".
				    strSortNum = strSortNum.Substring(strSortNum.Length-6);
					intSort = int.Parse(strSortNum);
			    	intSort ++;
					intSort = 1000000+intSort;
	    			strSortNum = intSort.ToString().Substring(1);
			    }
                // strCode is now the complete barcode, which is stored on each basic info row
                // inserted below.
                strCode += strSortNum;

				//boolean型，判断是否是修改保存，修改：true 新增：false 
				bool bolModelSave = true;
				//开始事务
				objTransaction = m_UserInfo.BeginTransaction();
				// Every command from here on runs in this transaction, so the header row,
				// renumbering, deletes and inserts are committed together or rolled back together.
				objCommand.Transaction = objTransaction;

				//保存文件首页的数据  begin
				if(strID == "" || strID == "-1" )//如果是空，则表示 新增  
				{
					// New case: the next header number is the largest UpFileNum plus one. When the
					// table is empty (DBNull) or its maximum is not positive, the number is 1. For
					// example, a maximum of 41 gives 42.
					objCommand.CommandText = "select max(upfileNum) from tbupfile";
					obj = objCommand.ExecuteScalar();
					if(obj != null && obj != System.DBNull.Value && int.Parse(obj.ToString()) > 0)
					{
						strUpFileNum = (int.Parse(obj.ToString()) + 1).ToString();
					}
					else
					{
						strUpFileNum = "1";
					}

					objCommand.CommandText = strUpFileSql;
					objCommand.Parameters.Clear();
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum",int.Parse(strUpFileNum)));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@UpFileTypeNum",10));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName",strUpFileName));
					// CreateDate is passed as a "yyyy-MM-dd HH:mm:ss" formatted string, not as a
					// DateTime.
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CreateDate",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserNum",m_UserInfo.UserID));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity",strOwnerCity));
					objCommand.ExecuteNonQuery();
					objCommand.Parameters.Clear();
					// From here strID holds the new case number; because it is a ref parameter,
					// the caller sees it after a successful return.
					strID = strUpFileNum;

					// Marks the call as an insert, so the edit branch that refreshes and renumbers
					// the header is skipped.
					bolModelSave = false;
					
				}
				
				//1--进行数据表删除操作
				objCommand.Parameters.Clear();
				// One @CaseNum parameter serves all seven deletes, since only CommandText changes
				// between them. The deletes use strID before any renumbering, so on an edit they
				// clear the rows filed under the caller's old number.
				objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum",strID));

				objCommand .CommandText	= "delete from tbXJCaseAptitude where CaseNum=@CaseNum";
				objCommand .ExecuteNonQuery();
				
				objCommand .CommandText	= "delete from tbXJCaseUser  where CaseNum=@CaseNum";
				objCommand .ExecuteNonQuery();

				objCommand .CommandText	= "delete from tbXJCaseEquip where CaseNum=@CaseNum";
				objCommand .ExecuteNonQuery();

				objCommand .CommandText	= "delete from tbXJCaseProject where CaseNum=@CaseNum";
				objCommand .ExecuteNonQuery();

				objCommand .CommandText	= "delete from tbXJCaseBasicInfo where CaseNum=@CaseNum";
				objCommand .ExecuteNonQuery();

				objCommand .CommandText	= "delete from tbXJCaseBranchHead where CaseNum=@CaseNum";
				objCommand .ExecuteNonQuery();

				objCommand .CommandText	= "delete from tbXJCaseCertInfo where CaseNum=@CaseNum";
				objCommand .ExecuteNonQuery();

				// Emptied so the edit branch below starts with its own parameter list rather than
				// the leftover @CaseNum.
				objCommand.Parameters.Clear();

				//1--当修改时，先修改上传文件tbupfile中的数据（createdate,userNum,upfileName）
				//1 启用新的案件编号
				if(bolModelSave)
				{
					// Edit: refreshes the header's date, user, file name and city, and resets
					// SENDSUCCESSTIME to null.
					objCommand.CommandText = "update tbUpFile set CreateDate=@CreateDate,UserNum=@UserNum,UpfileName=@UpFileName,SENDSUCCESSTIME=null,OwnerCity=@OwnerCity where UpFileNum=@UpFileNum";
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CreateDate",System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserNum",m_UserInfo.UserID));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName",strUpFileName));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity",strOwnerCity));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum",strID));
					objCommand.ExecuteNonQuery();
					objCommand.Parameters.Clear();
					
					// The maximum includes the case being edited, so the new number is higher than
					// every existing header. For example, editing case 5 when the maximum is 12
					// moves the header to 13, and all child rows are then inserted under 13.
					objCommand.CommandText = "select max(upfileNum) from tbupfile";
					obj = objCommand.ExecuteScalar();
					if(obj != null && obj != System.DBNull.Value && int.Parse(obj.ToString()) > 0)
					{
						strUpFileNum = (int.Parse(obj.ToString()) + 1).ToString();
					}
					else
					{
						strUpFileNum = "1";
					}

					//2 改动旧的案件编号
					objCommand.CommandText = "update  tbupfile set UpFileNum=@NewUpFileNum where UpFileNum =@OldUpFileNum ";
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@NewUpFileNum",int.Parse(strUpFileNum)));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@OldUpFileNum",strID));
					objCommand.ExecuteNonQuery();
					objCommand.Parameters.Clear();

					// All inserts below use this renumbered value as CaseNum, and the caller
					// receives it through strID.
					strID = strUpFileNum;
				}

				// Built up from the aptitude rows and written into each basic info row, so the
				// aptitude loop has to run before the basic info loop.
				string strAptitudeContent = "";
				//tbXJCaseAptitude   （保存tbXJCaseAptitude表数据）
				foreach(DataRow DR in ds.Tables["tbXJCaseAptitude"].Rows)
				{
					// A row with a blank trade bound gives "TradeTypeName TitleLevelName；" with no
					// space. Otherwise the bound is put in full-width parentheses: type "A", bound
					// "B", level "C" gives "A（B）C；".
					if(DR["TradeBoundName"].ToString().Trim() != "")
					{
						strAptitudeContent = strAptitudeContent + DR["TradeTypeName"] + "（" + DR["TradeBoundName"].ToString() + "）" + DR["TitleLevelName"].ToString() + "；";
					}
					else
					{
						strAptitudeContent = strAptitudeContent + DR["TradeTypeName"] + DR["TitleLevelName"].ToString() + "；";
					}
					
					//1--执行获取最大ID操作
					objCommand.Parameters.Clear();
					// Each row reads the current maximum after the previous row's insert in the
					// same transaction, so rows receive consecutive numbers. The number is also
					// written back into the caller's DataSet row.
					objCommand .CommandText = "select max(AppCertNum) from tbXJCaseAptitude";
					obj = objCommand.ExecuteScalar();
					if(obj != null && obj != System.DBNull.Value && int.Parse(obj.ToString()) > 0)
					{
						DR["AppCertNum"] = int.Parse(obj.ToString()) + 1;
					}
					else
					{
						DR["AppCertNum"] = 1;
					}
					//2--执行插入操作
					objCommand.CommandText = strTbXJCaseAptitude;
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@AppCertNum",DR["AppCertNum"]));
					// CaseNum always comes from strID, never from the DataSet row.
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum",strID));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TradeTypeNum",DR["TradeTypeNum"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundNum",DR["TradeBoundNum"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevelNum",DR["TitleLevelNum"]));
					objCommand.ExecuteNonQuery();
				}

				//合并前文备案资质内容补全一个“。”
				if(strAptitudeContent.Trim() != "")
				{
					// Swaps the final "；" for "。". For example, "A（B）C；DE；" becomes "A（B）C；DE。".
					// With no aptitude rows the string stays empty.
					strAptitudeContent = strAptitudeContent.Substring(0,strAptitudeContent.Length-1) + "。" ;
				}

				//tbXJCaseBasicInfo (保存tbXJCaseBasicInfo表数据)
				foreach(DataRow DR in ds.Tables["tbXJCaseBasicInfo"].Rows)
				{
					//1--执行插入操作
					objCommand.Parameters.Clear();
					// Each basic info row gets the same computed barcode and aptitude text.
					objCommand.CommandText = strTbXJCaseBasicInfo;					
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum",strID));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CaseYear",strCaseYear));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CorpName",DR["CorpName"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Address",DR["Address"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@LinkPhone",DR["LinkPhone"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Postalcode",DR["Postalcode"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@LicenseNum",DR["LicenseNum"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RegPrin",DR["RegPrin"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@OwnerDepart",DR["OwnerDepart"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CorpProperty",DR["CorpProperty"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@LegalMan",DR["LegalMan"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@LegalManDuty",DR["LegalManDuty"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@LegalManTitleName",DR["LegalManTitleName"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CorpCMan",DR["CorpCMan"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CorpCManDuty",DR["CorpCManDuty"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CorpCManTitleName",DR["CorpCManTitleName"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertLevelCertNum",DR["CertLevelCertNum"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity",strOwnerCity));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@XJAddress",DR["XJAddress"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@XJLinkPhone",DR["XJLinkPhone"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@XJPostCode",DR["XJPostCode"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@LegalManProxy",DR["LegalManProxy"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@LegalManProxyDuty",DR["LegalManProxyDuty"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@LegalManProxyTitleName",DR["LegalManProxyTitleName"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@XJTechMan",DR["XJTechMan"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@XJTechManDuty",DR["XJTechManDuty"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@XJTechManTitleName",DR["XJTechManTitleName"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TechManTotle",DR["TechManTotle"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TechManHighEngineer",DR["TechManHighEngineer"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TechManEngineer",DR["TechManEngineer"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TechManAssistEngineer",DR["TechManAssistEngineer"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@AArchitect",DR["AArchitect"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@BArchitect",DR["BArchitect"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@AStruct",DR["AStruct"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@BStruct",DR["BStruct"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@YanTuEngineer",DR["YanTuEngineer"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@BarCode",strCode));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeContent",strAptitudeContent));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@DeclareDate",DR["DeclareDate"],2));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@StateNum",DR["StateNum"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@PrincipalUnitNum",DR["PrincipalUnitNum"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@LegalManPhone",DR["LegalManPhone"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CorpCManPhone",DR["CorpCManPhone"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TechManElse",DR["TechManElse"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@XJLicenseNum",DR["XJLicenseNum"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@XJDengJiHao",DR["XJDengJiHao"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CorpBasicAlter",DR["CorpBasicAlter"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RegUserAlter",DR["RegUserAlter"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@XJLinkMan",DR["XJLinkMan"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Equip1",DR["Equip1"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Equip2",DR["Equip2"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Equip3",DR["Equip3"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Elec1",DR["Elec1"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Elec2",DR["Elec2"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Chemical",DR["Chemical"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CorpCode",DR["CorpCode"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CityNum",DR["CityNum"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CityName",DR["CityName"]));
					
					objCommand.ExecuteNonQuery();
				}

				//tbXJCaseCertInfo   （保存tbXJCaseCertInfo表数据）
				foreach(DataRow DR in ds.Tables["tbXJCaseCertInfo"].Rows)
				{
	
					//1--执行获取最大ID操作
					objCommand.Parameters.Clear();
					// Same max+1 numbering as the aptitude loop, but against the certificate
					// table's own AppCertNum. The result is likewise written back into the DataSet
					// row.
					objCommand .CommandText = "select max(AppCertNum) from tbXJCaseCertInfo";
					obj = objCommand.ExecuteScalar();
					if(obj != null && obj != System.DBNull.Value && int.Parse(obj.ToString()) > 0)
					{
						DR["AppCertNum"] = int.Parse(obj.ToString()) + 1;
					}
					else
					{
						DR["AppCertNum"] = 1;
					}
					//2--执行插入操作
					objCommand.CommandText = strTbXJCaseCertInfo;
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@AppCertNum",DR["AppCertNum"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum",strID));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TradeTypeNum",DR["TradeTypeNum"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundNum",DR["TradeBoundNum"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevelNum",DR["TitleLevelNum"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertNum",DR["CertNum"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertEffectDate",DR["CertEffectDate"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@SortNum",DR["SortNum"]));
					objCommand.ExecuteNonQuery();
				}
                
				//tbXJCaseBranchHead  （保存tbXJCaseBranchHead表数据）
				foreach(DataRow DR in ds.Tables["tbXJCaseBranchHead"].Rows)
				{
					// Parameters are cleared on each pass because the same command object is
					// reused for every insert.
					objCommand.Parameters.Clear();
					objCommand.CommandText = strTbXJCaseBranchHead;
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserNum",DR["UserNum"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserName",DR["UserName"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@BirthDay",DR["BirthDay"],2));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum",strID));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Age",DR["Age"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Duty",DR["Duty"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDCard",DR["IDCard"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@LinkPhone",DR["LinkPhone"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleName",DR["TechTitleName"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserImage",DR["UserImage"],1));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserType",DR["UserType"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@LinkMobile",DR["LinkMobile"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeName",DR["RegEngineerTypeName"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@SexName",DR["SexName"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@NationName",DR["NationName"]));
					objCommand.ExecuteNonQuery();
				}
				
				// User rows are numbered 1..n in SpecialityNum then TechTitleNum order, and the
				// number is written back into the DataSet. SortNum is not a sort key of the view,
				// so assigning it does not reorder the view during the loop.
				DataView DV = new DataView(ds.Tables["tbXJCaseUser"]);
				DV.Sort = "SpecialityNum asc,TechTitleNum asc";
				intSort = 0;
				foreach(DataRowView DRV in DV)
				{
					intSort ++;
					DRV["SortNum"] = intSort;
					objCommand.Parameters.Clear();
					objCommand.CommandText = strTbXJCaseUser;
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum",strID));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CaseUserNum",DRV["CaseUserNum"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserName",DRV["UserName"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Sex",DRV["Sex"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Age",DRV["Age"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum",DRV["RegEngineerTypeNum"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleNum",DRV["TechTitleNum"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@SpecialityNum",DRV["SpecialityNum"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDCard",DRV["IDCard"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@SortNum",DRV["SortNum"]));
					objCommand.ExecuteNonQuery();
				}

				DV = new DataView(ds.Tables["tbXJCaseProject"]);
				// Projects are numbered by EconDesignBDate, latest first, so the project with the
				// most recent start date gets SortNum 1. As with users, the assigned SortNum is
				// written back to the DataSet.
				DV.Sort = "EconDesignBDate desc";
				intSort = 0;
				foreach(DataRowView DRV in DV)
				{
					intSort ++;
					DRV["SortNum"] = intSort;
					objCommand.Parameters.Clear();
					objCommand.CommandText = strTbXJCaseProject;
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@ProjectNum",DRV["ProjectNum"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@ProjectType",DRV["ProjectType"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@OpName",DRV["OpName"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@ComDate",DRV["ComDate"],2));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@OpSize",DRV["OpSize"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@EconDesignBDate",DRV["EconDesignBDate"],2));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@EconDesignEDate",DRV["EconDesignEDate"],2));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@MassResult",DRV["MassResult"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@SortNum",DRV["SortNum"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum",strID));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@BuildCorpName",DRV["BuildCorpName"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@OpInvest",DRV["OpInvest"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CityNum",DRV["CityNum"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@SGTCensorResult",DRV["SGTCensorResult"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@StructType",DRV["StructType"]));
					objCommand.ExecuteNonQuery();
				}
				DV.Dispose();
				DV = null;
				//tbXJCaseEquip 设备表
				int intNum = 0;
				// Equipment keeps the table's row order. Its SortNum comes from the local counter
				// and is not written back to the DataSet.
				foreach(DataRow DR in ds.Tables["tbXJCaseEquip"].Rows)
				{
					intNum = intNum +1;
					objCommand.Parameters.Clear();
					objCommand.CommandText = strTbXJCaseEquip;					
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum",strID));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@EquipNum",DR["EquipNum"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@EquipName",DR["EquipName"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Spec",DR["Spec"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@EquipCount",DR["EquipCount"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Perform",DR["Perform"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Memo",DR["Memo"]));
					objCommand.Parameters.Add(m_UserInfo.CreateParamter("@SortNum",intNum));
					objCommand.ExecuteNonQuery();
				}
				// Commits only after every table has been written; a failure in any earlier step
				// goes to the catch block instead.
				objTransaction.Commit();
				return true;
			}
			catch (Exception e)
			{
				// Rollback undoes the header insert or renumbering, the deletes and the inserts.
				// The transaction is still null when the failure happened before BeginTransaction,
				// for example in the corp code or barcode query.
				if(objTransaction != null)objTransaction.Rollback();
				// Gives the caller back the number it passed in, so a failed save does not leave
				// it with a number that was rolled back.
				strID = strOldID;
				strErrMsg = e.Message;
				return false;
			}
			finally
			{
				if(objDataReader != null)
				{
					objDataReader.Close();
					objDataReader.Dispose();
				}
				// Runs on both success and failure paths once the try block has been entered; it
				// disposes the transaction and command and then closes the connection opened by
				// InitConnection.
				if(objTransaction != null) objTransaction.Dispose();
				if(objCommand != null) objCommand.Dispose();
				if(dt != null) dt.Dispose();

				objCommand = null;
				objTransaction = null;
				objDataReader = null;
				m_UserInfo.CloseDbDataAdapter(objDataAdapter);
				m_UserInfo.CloseConnection();
			}
		}
		#endregion
	}
}
