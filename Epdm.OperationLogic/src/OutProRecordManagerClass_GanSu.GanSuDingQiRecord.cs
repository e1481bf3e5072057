/*
 * Saves and reads Gansu filing data for a branch office through the shared m_UserInfo connection
 * helpers. Each method opens the connection first and closes it in its finally block. The save
 * path builds a bar code from the corporation's full code. It then creates or renumbers a tbUpfile
 * row inside a transaction, deletes every child row under that number and inserts fresh rows from
 * six DataSet tables. The read path loads two feedback tables for one record number into a new
 * DataSet.
 */
using System;
using System.Data;

namespace Epdm.OperationLogic
{
	/// <summary>
	/// 甘肃省定稿
	/// </summary>
	public partial class OutProRecordManagerClass_GanSu
	{
		/// <summary>
		/// Saves one periodic filing for a branch office in a single transaction. When strID is
		/// empty or "-1", a new upload record is created. Otherwise the existing upload record is
		/// refreshed and moved to a new number. On success strID holds the number that all rows
		/// were written under. On failure it returns false with the exception message in strErrMsg.
		/// strID is then set back to the value the caller passed in, as the transaction was rolled
		/// back.
		/// </summary>
		public bool SaveGanSuDingQiRecordData( ref string strID,string strCaseYear, string strUpFileName,string strOwnerCity, DataSet ds,out string strErrMsg)
		{
			strErrMsg = "";
			string strOldID = strID;
			BelralinTransaction DBTran = null;
			BelralinCommand DBCmd = null;
			BelralinDataReader objReader = null;
			BelralinDataAdapter objAdapter=null;
			object objResult =null;
			DataTable myTable=null;
			string strMaxUpFileNum = "";
			// Placeholders {0}..{3} are filled by string.Format on the new-record path (number,
			// type 30, timestamp, user ID), while the file name and city stay bound as parameters.
			string strInsertCommonSql = "insert into tbUpfile(UpFileNum,UpFileTypeNum,UpFileName,CreateDate,UserNum,OwnerCity) values({0},{1},@UpFileName,'{2}',{3},@OwnerCity)";
			string strInsertProjectSql = "insert into GS_DQBranchProject(Row_GUID,projectNum,opName,ProlevelNum,comDate,OpSize,Bdate,Edate,MassResult,[Memo],TradeBoundNum,DworkPhaseNum,OpTypeNum,SortNum,ProvinceNum,CityNum,RecordNum)  values(@Row_GUID,@projectNum,@opName,@ProlevelNum,@comDate,@OpSize,@Bdate,@Edate,@MassResult,@Memo,@TradeBoundNum,@DworkPhaseNum,@OpTypeNum,@SortNum,@ProvinceNum,@CityNum,@RecordNum)";
			string strInsertEquipSql = "insert into GS_DQBranchEquip(Row_GUID,EquipNum,EquipName,Spec,EquipCount,Perform,[Memo],SortNum,RecordNum) values(@Row_GUID,@EquipNum,@EquipName,@Spec,@EquipCount,@Perform,@Memo,@SortNum,@RecordNum)";
			string strInsertTechPeopleSql = "insert into GS_DQBranchTechPeople(Row_GUID,TechTitleNum,UserNum,UserName,Sex,Age,SpecialtyName,IDCard,RegEngineerType,WorkYear,SortNum,BirthDay,RecordNum) values (@Row_GUID,@TechTitleNum,@UserNum,@UserName,@Sex,@Age,@SpecialtyName,@IDCard,@RegEngineerType,@WorkYear,@SortNum,@BirthDay,@RecordNum)";
			string strInsertBasicInfoSql ="INSERT INTO GS_DQCorpBasicInfo(Row_GUID,CaseYear,RecordNum,CorpName,LegalMan,LegalManDuty,LegalManTitle,TechMan,TechManDuty,TechManTitle,Address,PostCode,LinkPhone,LinkMan,LicenseNum,RegPrin,PrincipalUnitNum,CertTradeRange,TotalPeople,TechPeople,HTitle,MTitle,BTitle,TechBackbone,AArchitecture,BArchitecture,AStruct,BStruct,Geotech,SheBeiReg,DianQiReg,ElseRegPeople,BarCode,CorpCode,StateNum,OwnerCity,ReportDate,CityNum,CityName,localReceiveAdvice,localReceiveStatusName,localReceiveDate,localProCaseAdvice,localCaseDate,localCaseStatusName,IsBranch)  values(@Row_GUID,@CaseYear,@RecordNum,@CorpName,@LegalMan,@LegalManDuty,@LegalManTitle,@TechMan,@TechManDuty,@TechManTitle,@Address,@PostCode,@LinkPhone,@LinkMan,@LicenseNum,@RegPrin,@PrincipalUnitNum,@CertTradeRange,@TotalPeople,@TechPeople,@HTitle,@MTitle,@BTitle,@TechBackbone,@AArchitecture,@BArchitecture,@AStruct,@BStruct,@Geotech,@SheBeiReg,@DianQiReg,@ElseRegPeople,@BarCode,@CorpCode,@StateNum,@OwnerCity,@ReportDate,@CityNum,@CityName,@localReceiveAdvice,@localReceiveStatusName,@localReceiveDate,@localProCaseAdvice,@localCaseDate,@localCaseStatusName,@IsBranch)";
			string strInsertBranchBasicInfoSql="INSERT INTO GS_DQCorpBranchBasicInfo(Row_GUID,RecordNum,BranchOrganName,OrganMan,OrganManDuty,OrganManTitle,TechMan,TechManDuty,TechManTitle,Address,PostCode,LinkPhone,LinkMan,MobilePhone,RegAddr,CorpBirthDate,LicenseNum,RegPrin,PrincipalUnitNum,TradeRange,TotalPeople,TechPeople,HTitle,MTitle,BTitle,TechBackbone,AArchitecture,BArchitecture,AStruct,BStruct,Geotech,SheBeiReg,DianQiReg,ElseRegPeople,BuildArea,WorkPlaceProperties) values(@Row_GUID,@RecordNum,@BranchOrganName,@OrganMan,@OrganManDuty,@OrganManTitle,@TechMan,@TechManDuty,@TechManTitle,@Address,@PostCode,@LinkPhone,@LinkMan,@MobilePhone,@RegAddr,@CorpBirthDate,@LicenseNum,@RegPrin,@PrincipalUnitNum,@TradeRange,@TotalPeople,@TechPeople,@HTitle,@MTitle,@BTitle,@TechBackbone,@AArchitecture,@BArchitecture,@AStruct,@BStruct,@Geotech,@SheBeiReg,@DianQiReg,@ElseRegPeople,@BuildArea,@WorkPlaceProperties)";
			string strInsertScanSql = "insert into GS_DQBranchScan(Row_GUID,ScanTypeNum,ScanPic,RecordNum) values(@Row_GUID,@ScanTypeNum,@ScanPic,@RecordNum)";

			string strCorpCode="",strOrganCode="",strOrganCodeTemp="";
			int intOrganNum=0;
		
			// If the connection cannot be opened, the method returns false with InitConnection's
			// message and strID is left as passed in.
			if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
			try
			{
				DBCmd=m_UserInfo.CreateCommand();
				// The first value of this query becomes the corporation code prefix of the bar
				// code, so the code assumes tbCorpBasicInfo holds the row for this corporation.
				DBCmd.CommandText="Select FullCorpCode from tbCorpBasicInfo";
				objResult=DBCmd.ExecuteScalar();

				strCorpCode =objResult.ToString();
				// Prefix is corporation code, current year and month, then the fixed "30". The
				// six-digit sequence appended below restarts for each new prefix, so the sequence
				// restarts every month.
				strOrganCode = strCorpCode +DateTime.Now.ToString("yyyyMM")+"30";

				// Finds the highest bar code already issued under this prefix; the LIKE pattern is
				// the prefix plus "%". This lookup runs before the transaction is started.
				DBCmd.CommandText="Select Max(BarCode) from GS_DQCorpBasicInfo where BarCode like @BarCode";
				DBCmd.Parameters.Clear();
				DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@BarCode",strOrganCode+"%"));
				objResult=DBCmd.ExecuteScalar();
				DBCmd.Parameters.Clear();

				// With no earlier bar code under this prefix, numbering starts at 000001.
				if (objResult==null ||objResult==DBNull.Value || objResult.ToString()=="") strOrganCodeTemp = "000001";
				else
				{
					strOrganCodeTemp = objResult.ToString();
					// Takes the last six characters as the running sequence. Adding 1000000 and
					// dropping the leading digit keeps six digits with zero padding. For example,
					// a max ending in 000123 gives 124, then 1000124, then "000124". At 999999 the
					// same steps give 2000000 and "000000".
					strOrganCodeTemp = strOrganCodeTemp.Substring(strOrganCodeTemp.Length-6);
					intOrganNum =int.Parse(strOrganCodeTemp);
					intOrganNum++;
					intOrganNum = 1000000+intOrganNum;
					strOrganCodeTemp = intOrganNum.ToString().Substring(1);
				}
				strOrganCode += strOrganCodeTemp;

				// isAdd stays true when the caller passed an existing record number. The
				// new-record branch below sets it to false, so the refresh-and-renumber block runs
				// only for existing records.
				bool isAdd = true;

				// Everything from here to the commit runs in one transaction on DBCmd, so a
				// failure in any delete, update or insert rolls back all of them.
				DBTran=m_UserInfo.BeginTransaction();
				DBCmd.Transaction = DBTran;

				if (strID=="" || strID=="-1")
				{
					// The next upload number is one more than the current maximum. When the table
					// is empty or its maximum is not positive, numbering starts at 1.
					DBCmd.CommandText = "select max(upfileNum) from tbupfile";
			        objResult=DBCmd.ExecuteScalar();

					if (objResult != null && objResult != DBNull.Value && int.Parse(objResult.ToString())>0)
						strMaxUpFileNum = (int.Parse(objResult.ToString())+1).ToString();
					else
						strMaxUpFileNum = "1";

					strInsertCommonSql = string.Format(strInsertCommonSql,strMaxUpFileNum,30,DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),m_UserInfo.UserID);
					
					DBCmd.CommandText = strInsertCommonSql;
					DBCmd.Parameters.Clear();
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName",strUpFileName));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity",strOwnerCity));
					DBCmd.ExecuteNonQuery();

					// From here strID is the freshly allocated number, and the delete statements
					// below run against it.
					strID = strMaxUpFileNum;
					isAdd = false;
				}

				// One @RecordNum parameter is shared by all six delete statements, so every child
				// table is cleared for the same number before any insert.
				DBCmd.Parameters.Clear();
				DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum",strID));

				DBCmd.CommandText="delete from GS_DQBranchTechPeople  where RecordNum=@RecordNum";
				DBCmd.ExecuteNonQuery();

				DBCmd.CommandText="delete from GS_DQBranchEquip where RecordNum=@RecordNum";
				DBCmd.ExecuteNonQuery();

				DBCmd.CommandText="delete from GS_DQBranchProject where RecordNum=@RecordNum";
				DBCmd.ExecuteNonQuery();
				
				DBCmd.CommandText="delete from GS_DQCorpBasicInfo where RecordNum=@RecordNum";
				DBCmd.ExecuteNonQuery();
				
				DBCmd.CommandText="delete from GS_DQCorpBranchBasicInfo where RecordNum=@RecordNum";
				DBCmd.ExecuteNonQuery();

				DBCmd.CommandText="delete from GS_DQBranchScan where RecordNum=@RecordNum";
				DBCmd.ExecuteNonQuery();

				DBCmd.Parameters.Clear();

				// Existing record: the upload row is refreshed with the current user, timestamp,
				// name and city, and its send-success time is cleared. It is then moved to a new
				// number. In the format string, {0} is the user ID and {1} is the timestamp.
				if (isAdd)
				{
					DBCmd.CommandText = string.Format("update tbUpFile set CreateDate='{1}',UserNum={0},UpfileName=@UpFileName,SENDSUCCESSTIME=null,OwnerCity=@OwnerCity where UpFileNum=@UpFileNum",m_UserInfo.UserID,DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName",strUpFileName));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity",strOwnerCity));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum",strID));
					DBCmd.ExecuteNonQuery();
					DBCmd.Parameters.Clear();

					// The new number is read inside the same transaction after the refresh. For
					// example, with record 12 and a table maximum of 40, row 12 becomes 41.
					DBCmd.CommandText = "select max(upfileNum) from tbupfile";
			        objResult=DBCmd.ExecuteScalar();

                    if (objResult != null && objResult != DBNull.Value && int.Parse(objResult.ToString()) > 0)
                        strMaxUpFileNum = (int.Parse(objResult.ToString()) + 1).ToString();
                    else
                        strMaxUpFileNum = "1";

					// Parameters were cleared just above, so only @UpFileNum (the old number) is
					// bound. The WHERE clause matches the old row, and strID then takes the new
					// number that every following insert uses.
					DBCmd.CommandText = string.Format("update  tbupfile set UpFileNum={0} where UpFileNum =@UpFileNum ",strMaxUpFileNum);
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum",strID));
					DBCmd.ExecuteNonQuery();
					strID = strMaxUpFileNum;
				}
				// Each corporation row gets a new braced GUID and the method's CaseYear, record
				// number and OwnerCity. It also gets the bar code built above and IsBranch "1".
				// Any BarCode value carried in the DataSet row is not read.
				foreach  (DataRow objRow in ds.Tables["GS_DQCorpBasicInfo"].Rows)
				{
							DBCmd.Parameters.Clear();
							DBCmd.CommandText = strInsertBasicInfoSql;

							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID",System.Guid.NewGuid().ToString("B")));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseYear",strCaseYear));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum",strID));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpName",objRow["CorpName"]));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@LegalMan",objRow["LegalMan"]));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@LegalManDuty",objRow["LegalManDuty"]));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@LegalManTitle",objRow["LegalManTitle"]));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@TechMan",objRow["TechMan"]));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@TechManDuty",objRow["TechManDuty"]));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@TechManTitle",objRow["TechManTitle"]));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@Address",objRow["Address"]));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@PostCode",objRow["PostCode"]));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@LinkPhone",objRow["LinkPhone"]));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@LinkMan",objRow["LinkMan"]));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@LicenseNum",objRow["LicenseNum"]));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@RegPrin",objRow["RegPrin"]));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@PrincipalUnitNum",objRow["PrincipalUnitNum"]));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@CertTradeRange",objRow["CertTradeRange"]));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@TotalPeople",objRow["TotalPeople"]));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@TechPeople",objRow["TechPeople"]));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@HTitle",objRow["HTitle"]));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@MTitle",objRow["MTitle"]));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@BTitle",objRow["BTitle"]));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@TechBackbone",objRow["TechBackbone"]));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@AArchitecture",objRow["AArchitecture"]));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@BArchitecture",objRow["BArchitecture"]));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@AStruct",objRow["AStruct"]));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@BStruct",objRow["BStruct"]));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@Geotech",objRow["Geotech"]));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@SheBeiReg",objRow["SheBeiReg"]));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@DianQiReg",objRow["DianQiReg"]));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@ElseRegPeople",objRow["ElseRegPeople"]));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpCode",objRow["CorpCode"]));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@StateNum",objRow["StateNum"]));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity",strOwnerCity));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@ReportDate",objRow["ReportDate"]));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@CityNum",objRow["CityNum"]));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@CityName",objRow["CityName"]));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@BarCode",strOrganCode));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@localReceiveAdvice",objRow["localReceiveAdvice"]));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@localReceiveStatusName",objRow["localReceiveStatusName"]));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@localReceiveDate",objRow["localReceiveDate"]));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@localProCaseAdvice",objRow["localProCaseAdvice"]));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@localCaseDate",objRow["localCaseDate"]));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@localCaseStatusName",objRow["localCaseStatusName"]));
							DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@IsBranch","1"));
							DBCmd.ExecuteNonQuery();
				}
                // Branch rows are written under the same record number; CorpBirthDate is passed to
                // CreateParamter with the extra argument 2, as the other date columns below are.
                foreach (DataRow objRow in ds.Tables["GS_DQCorpBranchBasicInfo"].Rows)
                {
                    DBCmd.Parameters.Clear();
                    DBCmd.CommandText = strInsertBranchBasicInfoSql;

                    DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", System.Guid.NewGuid().ToString("B")));
                    DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID));
                    DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@BranchOrganName", objRow["BranchOrganName"]));
                    DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@OrganMan", objRow["OrganMan"]));
                    DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@OrganManDuty", objRow["OrganManDuty"]));
                    DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@OrganManTitle", objRow["OrganManTitle"]));
                    DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@TechMan", objRow["TechMan"]));
                    DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@TechManDuty", objRow["TechManDuty"]));
                    DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@TechManTitle", objRow["TechManTitle"]));
                    DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@Address", objRow["Address"]));
                    DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@PostCode", objRow["PostCode"]));
                    DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@LinkMan", objRow["LinkMan"]));
                    DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@LinkPhone", objRow["LinkPhone"]));
                    DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@MobilePhone", objRow["MobilePhone"]));
                    DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@RegAddr", objRow["RegAddr"]));
                    DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpBirthDate", objRow["CorpBirthDate"],2));
                    DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@LicenseNum", objRow["LicenseNum"]));
                    DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@RegPrin", objRow["RegPrin"]));
                    DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@PrincipalUnitNum", objRow["PrincipalUnitNum"]));
                    DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeRange", objRow["TradeRange"]));
                    DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@TotalPeople", objRow["TotalPeople"]));
                    DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@TechPeople", objRow["TechPeople"]));
                    DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@HTitle", objRow["HTitle"]));
                    DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@MTitle", objRow["MTitle"]));
                    DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@BTitle", objRow["BTitle"]));
                    DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@TechBackbone", objRow["TechBackbone"]));
                    DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@AArchitecture", objRow["AArchitecture"]));
                    DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@BArchitecture", objRow["BArchitecture"]));
                    DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@AStruct", objRow["AStruct"]));
                    DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@BStruct", objRow["BStruct"]));
                    DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@Geotech", objRow["Geotech"]));
                    DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@SheBeiReg", objRow["SheBeiReg"]));
                    DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@DianQiReg", objRow["DianQiReg"]));
                    DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@ElseRegPeople", objRow["ElseRegPeople"]));
                    DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@BuildArea", objRow["BuildArea"]));
                    DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@WorkPlaceProperties", objRow["WorkPlaceProperties"]));
                    DBCmd.ExecuteNonQuery();
                }
				
				// Technical staff are inserted in order of TechTitleName, then SpecialtyName, so
				// the DataSet's staff table must have both columns for the sort to work. SortNum
				// is numbered 1..n in that order.
				DataView dv = new DataView(ds.Tables["GS_DQBranchTechPeople"]);
				dv.Sort = "TechTitleName asc,SpecialtyName asc";
				int i= 0;
				foreach  (DataRowView objRow in dv)
				{
					i++;
					// The sort number is written back into the caller's DataSet row before it is
					// read again as the @SortNum parameter.
					objRow["SortNum"]=i;
					DBCmd.Parameters.Clear();
					DBCmd.CommandText = strInsertTechPeopleSql;
					
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID",System.Guid.NewGuid().ToString("B")));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum",strID ));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum",objRow["UserNum"]));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName",objRow["UserName"]));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@Sex",objRow["Sex"]));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@Age",objRow["Age"]));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@BirthDay",objRow["BirthDay"],2));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleNum",objRow["TechTitleNum"]));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@SpecialtyName",objRow["SpecialtyName"]));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard",objRow["IDCard"]));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum",objRow["SortNum"]));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@WorkYear",objRow["WorkYear"]));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerType",objRow["RegEngineerType"]));
					DBCmd.ExecuteNonQuery();
				}
				// The view exists only to order the rows. Disposing it leaves the underlying table
				// and its updated SortNum values in place.
				dv.Dispose();
				dv=null;

				// Projects keep the DataTable's row order, and j numbers them 1..n as SortNum
				// rather than taking any sort value from the row.
				int j = 0;
				foreach (DataRow objRow in ds.Tables["GS_DQBranchProject"].Rows) 
				{
					j++;
					DBCmd.Parameters.Clear();
					DBCmd.CommandText = strInsertProjectSql;

					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID",System.Guid.NewGuid().ToString("B")));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum",strID ));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@ProjectNum",objRow["ProjectNum"]));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@OpName",objRow["OpName"]));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@OpSize",objRow["OpSize"]));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@Bdate",objRow["Bdate"],2));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@Edate",objRow["Edate"],2));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@ComDate",objRow["ComDate"],2));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@MassResult",objRow["MassResult"]));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@Memo",objRow["Memo"]));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum",j));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@DworkPhaseNum",objRow["DWorkPhaseNum"]));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@OpTypeNum",objRow["OpTypeNum"]));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundNum",objRow["TradeBoundNum"]));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@ProlevelNum",objRow["ProlevelNum"]));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@ProvinceNum",objRow["ProvinceNum"]));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@CityNum",objRow["CityNum"]));
					DBCmd.ExecuteNonQuery();
				}
				// The counter is reset so equipment rows get their own SortNum sequence starting
				// at 1.
				j = 0;
				foreach (DataRow objRow in ds.Tables["GS_DQBranchEquip"].Rows)
				{
					j++;
					DBCmd.Parameters.Clear();
					DBCmd.CommandText = strInsertEquipSql;

					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID",System.Guid.NewGuid().ToString("B")));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum",strID ));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@EquipNum",objRow["EquipNum"]));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@EquipName",objRow["EquipName"]));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@Spec",objRow["Spec"]));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@EquipCount",objRow["EquipCount"]));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@Perform",objRow["Perform"]));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@Memo",objRow["Memo"]));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum",j));
					DBCmd.ExecuteNonQuery();
				}

				// Scan rows carry only their type and picture data; no sort number is assigned for
				// this table.
				foreach (DataRow objRow in ds.Tables["GS_DQBranchScan"].Rows) 
				{
					DBCmd.Parameters.Clear();
					DBCmd.CommandText = strInsertScanSql;

					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID",System.Guid.NewGuid().ToString("B")));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum",strID ));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@ScanTypeNum",objRow["ScanTypeNum"]));
					DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@ScanPic",objRow["ScanPic"]));
					
					DBCmd.ExecuteNonQuery();
				}

				// Commit makes the deletes, the upload row change and all inserts visible
				// together; strID now holds the number they were written under.
				DBTran.Commit();
				return true;

			}
			catch (Exception objException)
			{
				// DBTran is still null when the failure happens before the transaction starts (the
				// corporation code or bar code queries), so nothing is rolled back then.
				if (DBTran != null) DBTran.Rollback();
				// The number is restored because the rollback undid any new or renumbered upload
				// row, so the caller's earlier value is again the only valid one.
				strID = strOldID;
				strErrMsg = objException.Message;
				return false;
			}
			finally
			{
				// The finally block runs on both success and failure. It releases the transaction
				// and command and closes the connection that InitConnection opened.
				if (objReader != null) { objReader.Close(); objReader.Dispose();}
				if (DBTran != null) DBTran.Dispose();
				if (DBCmd != null) DBCmd.Dispose();
				if (myTable != null) myTable.Dispose();

				DBCmd = null;
				DBTran = null;
				objReader =null;
				m_UserInfo.CloseDbDataAdapter(objAdapter);	
				m_UserInfo.CloseConnection();
			}
		}
		/// <summary>
		/// Loads the feedback for one record number into a new DataSet with two tables.
		/// GS_SingleCorpFeedBackInfo is ordered by RegisterDate, newest first, and
		/// GS_SingleCorpFeedBackTechPeople is unordered. On a connection failure or any exception
		/// it returns null with the message in strErrMsg.
		/// </summary>
		public DataSet ReadGanSuDanXiangFeedBackDataSet(string strRecordNum,out string strErrMsg)
		{
			strErrMsg="";
			DataSet ds=null;
			BelralinCommand DBCmd = null;
			BelralinDataAdapter objAdapter=null;
			string strCommonSql ="select A.* from GS_SingleCorpFeedBackInfo A where  A.RecordNum=@RecordNum order by A.RegisterDate desc";
			string strTechPeopleSql = "Select P.* from GS_SingleCorpFeedBackTechPeople P where P.RecordNum=@RecordNum";

			if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
			try
			{
				DBCmd=m_UserInfo.CreateCommand();
				DBCmd.CommandText=strCommonSql;
				// The @RecordNum parameter is added once and stays on the command, so both queries
				// below filter on the same record number.
				DBCmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum",strRecordNum));
				objAdapter=m_UserInfo.CreateDataAdapter(DBCmd);
				ds = new DataSet();
				m_UserInfo.DataAdapterFill(objAdapter,ds,"GS_SingleCorpFeedBackInfo");

				// The same adapter is reused by swapping only the select text. The second fill
				// therefore reuses the bound parameter and adds a second table to the DataSet.
				objAdapter.SelectCommand.CommandText = strTechPeopleSql;
				m_UserInfo.DataAdapterFill(objAdapter,ds,"GS_SingleCorpFeedBackTechPeople");
				return ds;
			}
			catch(System.Exception objException)
			{
				strErrMsg=objException.Message;
				return null;
			}
			finally
			{
				if (ds != null) ds.Dispose();
				if (DBCmd != null) DBCmd.Dispose();
				DBCmd = null;
				ds  = null;
				// The adapter and connection are closed here for both the success and the failure
				// path, after the return value has already been decided.
				m_UserInfo.CloseDbDataAdapter(objAdapter);
				m_UserInfo.CloseConnection();
				objAdapter=null;
			}
		}
	}

}
