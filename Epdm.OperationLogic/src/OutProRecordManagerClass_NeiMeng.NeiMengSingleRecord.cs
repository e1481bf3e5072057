/*
 * Saves one record from a DataSet into the database as a single transaction, returning true or
 * false and passing any exception message back in strErrMsg. It first builds a bar code from the
 * company code, the current year and month, a fixed "10" and a six-digit serial. It then either
 * inserts a new tbUpfile row under the next free number or, for an existing strID, updates that
 * row and moves it to the next free number. Next it deletes every row keyed by the record number
 * from seven tables and reinserts the rows of six DataSet tables under the final number. One
 * command object carries every statement, and strID is passed by ref so the caller gets back the
 * final number, or its original value on failure.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Epdm.OperationLogic
{
    public partial class OutProRecordManagerClass_NeiMeng
    {
        /// <summary>
        /// 保存单个数据
        /// </summary>
        public bool SaveANeiMeng_SingleRecordData(ref string strID, string strUpFileName, string strOwnerCity, DataSet ds, out string strErrMsg)
        {
            // An out parameter must be assigned on every path, so this is set first; a failure
            // inside the try block overwrites it with the exception message.
            strErrMsg = "";
            // Kept null until BeginTransaction runs, so the catch and finally blocks can tell
            // whether a transaction exists; failures in the bar-code queries happen before that
            // point and skip the rollback.
            BelralinTransaction tran = null;
            BelralinCommand cmd = null;
            BelralinDataReader dr = null;
            BelralinDataAdapter da = null;
            object objValue = null;
            DataTable dtList = null;

            string strUpFileNum = "";
            string strFormatSql = "insert into tbUpfile(UpFileNum,UpFileTypeNum,UpFileName,CreateDate,UserNum,OwnerCity) values({0},{1},@UpFileName,'{3}',{4},@OwnerCity)";

            // Insert templates for the child tables, one per DataSet table read below; each runs
            // once per DataRow with a fresh Row_GUID and RecordNum set to the final strID.
            string strINR_TunnelFormatSql = "insert into NM_SingleProject(Row_GUID,projectNum,opName,ProlevelNum,comDate,OpSize,Bdate,Edate,MassResult,[Memo],TradeBoundNum,DworkPhaseNum,OpTypeNum,SortNum,ProvinceNum,CityNum,RecordNum)  values(@Row_GUID,@projectNum,@opName,@ProlevelNum,@comDate,@OpSize,@Bdate,@Edate,@MassResult,@Memo,@TradeBoundNum,@DworkPhaseNum,@OpTypeNum,@SortNum,@ProvinceNum,@CityNum,@RecordNum)";
            string strSDR_CorpEquipFormatSql = "insert into AH_DQBranchEquip(Row_GUID,EquipNum,EquipName,Spec,EquipCount,Perform,[Memo],SortNum,RecordNum) values(@Row_GUID,@EquipNum,@EquipName,@Spec,@EquipCount,@Perform,@Memo,@SortNum,@RecordNum)";
            string strSDR_TechPFormatSql = @"insert into NM_SingleTechPeople(Row_GUID,TechTitleNum,UserNum,UserName,Sex,Age,SpecialtyName,IDCard,SortNum,BirthDay,RecordNum) values (@Row_GUID,@TechTitleNum,@UserNum,@UserName,@Sex,@Age,@SpecialtyName,@IDCard,@SortNum,@BirthDay,@RecordNum)";
            string strSDR_ExpertPFormatSql = @"insert into NM_SingleRegPeople(Row_GUID,UserNum,UserName,Age,RegEngineerTypeNum,RegSealNum,IDCard,SortNum,Birthday,RegCertNum,RecordNum) values(@Row_GUID,@UserNum,@UserName,@Age,@RegEngineerTypeNum,@RegSealNum,@IDCard,@SortNum,@Birthday,@RegCertNum,@RecordNum)";
            string strSDR_CorpFormatSql = "INSERT INTO NM_SingleCorpBasicInfo(Row_GUID,RecordNum,CorpName,LegalMan,LegalManDuty,LegalManTitle,TechMan,TechManDuty,TechManTitle,Address,PostCode,LinkPhone,UpManageDepart,FirstBirthDate,CorpBirthDate,EconTypeNum,LicenseNum,RegPrin,PrincipalUnitNum,CertTradeRange,TotalPeople,RetirePeople,TechPeople,RetireTechPeople,HTitle,MTitle,BTitle,TechBackbone,AArchitecture,RetireAArchitecture,BArchitecture,RetireBArchitecture,AStruct,RetireAStruct,BStruct,RetireBStruct,Geotech,RetireGeotech,ElseRegPeople,RetireElseRegPeople,CorpIntro,BarCode,CorpCode,StateNum,OwnerCity,ReportDate,CityNum,CityName,CorpApKindNum)  values(@Row_GUID,@RecordNum,@CorpName,@LegalMan,@LegalManDuty,@LegalManTitle,@TechMan,@TechManDuty,@TechManTitle,@Address,@PostCode,@LinkPhone,@UpManageDepart,@FirstBirthDate,@CorpBirthDate,@EconTypeNum,@LicenseNum,@RegPrin,@PrincipalUnitNum,@CertTradeRange,@TotalPeople,@RetirePeople,@TechPeople,@RetireTechPeople,@HTitle,@MTitle,@BTitle,@TechBackbone,@AArchitecture,@RetireAArchitecture,@BArchitecture,@RetireBArchitecture,@AStruct,@RetireAStruct,@BStruct,@RetireBStruct,@Geotech,@RetireGeotech,@ElseRegPeople,@RetireElseRegPeople,@CorpIntro,@BarCode,@CorpCode,@StateNum,@OwnerCity,@ReportDate,@CityNum,@CityName,@CorpApKindNum)";
            string strCHR_SDBranchFormatSql = "INSERT INTO AH_DQCorpBranchBasicInfo(Row_GUID,RecordNum,BranchOrganName,OrganMan,OrganManDuty,OrganManTitle,TechMan,TechManDuty,TechManTitle,Address,PostCode,LinkPhone,RegAddr,CorpBirthDate,LicenseNum,RegPrin,PrincipalUnitNum,TradeRange,TotalPeople,RetirePeople,TechPeople,RetireTechPeople,HTitle,MTitle,BTitle,TechBackbone,AArchitecture,RetireAArchitecture,BArchitecture,RetireBArchitecture,AStruct,RetireAStruct,BStruct,RetireBStruct,Geotech,RetireGeotech,ElseRegPeople,RetireElseRegPeople,BuildArea,WorkPlaceProperties) values(@Row_GUID,@RecordNum,@BranchOrganName,@OrganMan,@OrganManDuty,@OrganManTitle,@TechMan,@TechManDuty,@TechManTitle,@Address,@PostCode,@LinkPhone,@RegAddr,@CorpBirthDate,@LicenseNum,@RegPrin,@PrincipalUnitNum,@TradeRange,@TotalPeople,@RetirePeople,@TechPeople,@RetireTechPeople,@HTitle,@MTitle,@BTitle,@TechBackbone,@AArchitecture,@RetireAArchitecture,@BArchitecture,@RetireBArchitecture,@AStruct,@RetireAStruct,@BStruct,@RetireBStruct,@Geotech,@RetireGeotech,@ElseRegPeople,@RetireElseRegPeople,@BuildArea,@WorkPlaceProperties)";

            string strFullCorpCode = "";
            string strYear = "";
            string strYearCode = "";
            string strLSH = "";
            int iLSH = 0;
            string strOldID = strID;

            // On failure this returns before the try block is entered, so the finally block and
            // its CloseConnection call do not run on this path.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {


                //读取企业编码（全码）
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = "Select FullCorpCode from tbCorpBasicInfo";
                // ExecuteScalar returns the first column of the first row; if tbCorpBasicInfo is
                // empty the result is null, so ToString throws and the catch block returns false
                // with no transaction to roll back.
                objValue = cmd.ExecuteScalar();
                strFullCorpCode = objValue.ToString();
                //读取编码
                strYear = DateTime.Now.ToString("yyyyMM");
                // Bar-code prefix: the full company code, then the year and month as six digits,
                // then the literal "10"; the six-digit serial is appended once it is known.
                strYearCode = strFullCorpCode + strYear + "10";
                // MAX is taken over strings, so it picks the highest serial only while all codes
                // under the prefix have the same length; this query runs before BeginTransaction,
                // outside the transaction.
                cmd.CommandText = "Select Max(BarCode) from NM_SingleCorpBasicInfo where BarCode like @BarCodePrefix";
                cmd.Parameters.Clear();
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@BarCodePrefix", strYearCode + "%"));
                objValue = cmd.ExecuteScalar();
                // When no earlier code exists for this prefix (null, DBNull or empty), the serial
                // starts at 000001.
                if (objValue == null || objValue == DBNull.Value || objValue.ToString() == "")
                    strLSH = "000001";
                else
                {
                    // Takes the last six characters as the previous serial; Substring throws on a
                    // value shorter than six characters and int.Parse throws on a non-digit tail,
                    // and either one lands in the catch block.
                    strLSH = objValue.ToString();
                    strLSH = strLSH.Substring(strLSH.Length - 6);
                    iLSH = int.Parse(strLSH);
                    iLSH++;
                    // Adding 1000000 and dropping the first digit zero-pads the serial to six
                    // digits: a stored tail of 000041 gives 42, then 1000042, then 000042. At
                    // 999999 the sum is 2000000 and the result wraps to 000000.
                    iLSH = 1000000 + iLSH;
                    strLSH = iLSH.ToString().Substring(1);
                }
                // strYearCode now holds the full bar code, which is written to each
                // NM_SingleCorpBasicInfo row inserted below.
                strYearCode += strLSH;

                // Stays true when the caller passed an existing record number; that case runs the
                // update-and-renumber block after the deletes.
                bool bAdd = true;

                // Assigning cmd.Transaction makes every later statement on the shared command part
                // of one unit that commits or rolls back together.
                tran = m_UserInfo.BeginTransaction();
                cmd.Transaction = tran;

                // An empty string or "-1" marks a record not yet saved, so a new tbUpfile row is
                // created for it.
                if (strID == "" || strID == "-1")
                {

                    //取新的UpfileNum
                    cmd.CommandText = "select max(upfileNum) from tbupfile";
                    // The next number is the current maximum plus one, so a maximum of 57 gives
                    // 58; an empty table, DBNull or a maximum of zero or less gives 1.
                    objValue = cmd.ExecuteScalar();
                    if (objValue != null && objValue != DBNull.Value && int.Parse(objValue.ToString()) > 0)
                        strUpFileNum = (int.Parse(objValue.ToString()) + 1).ToString();
                    else
                        strUpFileNum = "1";
                    //插入UpFile数据表记录
                    @strFormatSql = string.Format(strFormatSql, strUpFileNum, 20, strUpFileName,
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), m_UserInfo.UserID, strOwnerCity);
                    // The Format call above fills {0} with the new number, {1} with the literal 20
                    // for UpFileTypeNum, {3} with the current time and {4} with the user ID;
                    // UpFileName and OwnerCity reach the row only through the two parameters bound
                    // next.
                    cmd.CommandText = @strFormatSql;
                    // Clearing drops @BarCodePrefix from the bar-code query, so only the
                    // parameters this insert names are attached.
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity));
                    cmd.ExecuteNonQuery();
                    // strID changes through ref as soon as the insert runs. If a later step fails
                    // and the work is rolled back, the caller gets its original ID back.
                    strID = strUpFileNum;

                    // The fresh number is already in tbUpfile, so the update-and-renumber block
                    // below is skipped.
                    bAdd = false;
                }



                //清除掉相关的表项
                cmd.Parameters.Clear();
                // One @RecordNum binding serves all seven deletes. For a new record nothing
                // matches; for an existing one the old child rows are removed, so the inserts
                // below replace them rather than add to them. NM_SingleBasicInfo is cleared here
                // but not refilled by this method.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID));
                cmd.CommandText = "delete from NM_SingleRegPeople where RecordNum=@RecordNum";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "delete from NM_SingleTechPeople  where RecordNum=@RecordNum";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "delete from AH_DQBranchEquip where RecordNum=@RecordNum";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "delete from NM_SingleProject where RecordNum=@RecordNum";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "delete from AH_DQCorpBranchBasicInfo where RecordNum=@RecordNum";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "delete from NM_SingleCorpBasicInfo where RecordNum=@RecordNum";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "delete from NM_SingleBasicInfo where RecordNum=@RecordNum";
                cmd.ExecuteNonQuery();
                //update
                if (bAdd)
                {
                    // The parameters are not cleared after the deletes, so @RecordNum is still
                    // bound to the old strID and this targets the existing row. Of the Format
                    // arguments only {1} (user ID) and {2} (timestamp) appear in the text, and
                    // SENDSUCCESSTIME is reset to null.
                    cmd.CommandText = string.Format("update tbUpFile set CreateDate='{2}',UserNum={1},UpfileName=@UpFileName,SENDSUCCESSTIME=null,OwnerCity=@OwnerCity where UpFileNum=@RecordNum", strID,
                            m_UserInfo.UserID, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), strUpFileName, strOwnerCity);
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity));
                    cmd.ExecuteNonQuery();

                    // The existing record is moved to a fresh number, the maximum plus one as in
                    // the new-record path; editing record 12 while the maximum is 57 renumbers it
                    // to 58.
                    cmd.CommandText = "select max(upfileNum) from tbupfile";
                    objValue = cmd.ExecuteScalar();
                    if (objValue != null && objValue != DBNull.Value && int.Parse(objValue.ToString()) > 0)
                        strUpFileNum = (int.Parse(objValue.ToString()) + 1).ToString();
                    else
                        strUpFileNum = "1";
                    // Format places the new number at {1}, while the WHERE clause again uses the
                    // still-bound @RecordNum holding the old ID. Child rows for the old number
                    // were deleted above, so none of the seven cleared tables keeps rows under it.
                    cmd.CommandText = string.Format("update  tbupfile set UpFileNum={1} where UpFileNum =@RecordNum ", strID, strUpFileNum);
                    cmd.ExecuteNonQuery();

                    // From here on strID is the new number, and every insert below keys its rows
                    // by it.
                    strID = strUpFileNum;
                }


                //save the data to the basic table.
                foreach (DataRow dRow in ds.Tables["NM_SingleCorpBasicInfo"].Rows)
                {

                    // Each row gets its own insert with a new braces-format GUID; the record
                    // number, OwnerCity and BarCode come from this method rather than from the
                    // row.
                    cmd.Parameters.Clear();
                    cmd.CommandText = strSDR_CorpFormatSql;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", Guid.NewGuid().ToString("B")));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpName", dRow["CorpName"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LegalMan", dRow["LegalMan"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LegalManDuty", dRow["LegalManDuty"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LegalManTitle", dRow["LegalManTitle"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechMan", dRow["TechMan"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechManDuty", dRow["TechManDuty"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechManTitle", dRow["TechManTitle"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Address", dRow["Address"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PostCode", dRow["PostCode"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LinkPhone", dRow["LinkPhone"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpManageDepart", dRow["UpManageDepart"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@FirstBirthDate", dRow["FirstBirthDate"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpBirthDate", dRow["CorpBirthDate"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EconTypeNum", dRow["EconTypeNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LicenseNum", dRow["LicenseNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegPrin", dRow["RegPrin"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PrincipalUnitNum", dRow["PrincipalUnitNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CertTradeRange", dRow["CertTradeRange"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TotalPeople", dRow["TotalPeople"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RetirePeople", dRow["RetirePeople"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechPeople", dRow["TechPeople"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RetireTechPeople", dRow["RetireTechPeople"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@HTitle", dRow["HTitle"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@MTitle", dRow["MTitle"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BTitle", dRow["BTitle"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechBackbone", dRow["TechBackbone"]));

                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AArchitecture", dRow["AArchitecture"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RetireAArchitecture", dRow["RetireAArchitecture"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BArchitecture", dRow["BArchitecture"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RetireBArchitecture", dRow["RetireBArchitecture"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AStruct", dRow["AStruct"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RetireAStruct", dRow["RetireAStruct"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BStruct", dRow["BStruct"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RetireBStruct", dRow["RetireBStruct"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Geotech", dRow["Geotech"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RetireGeotech", dRow["RetireGeotech"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ElseRegPeople", dRow["ElseRegPeople"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RetireElseRegPeople", dRow["RetireElseRegPeople"]));


                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpIntro", dRow["CorpIntro"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpCode", dRow["CorpCode"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@StateNum", dRow["StateNum"]));
                    // OwnerCity is taken from the method argument, not from the row.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ReportDate", dRow["ReportDate"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CityNum", dRow["CityNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CityName", dRow["CityName"]));
                    // All corporate rows inserted in one save share the single bar code built
                    // before the transaction began.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strYearCode));

                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpApKindNum", dRow["CorpApKindNum"]));


                    cmd.ExecuteNonQuery();
                }
                // ds.Tables returns null for a missing table name, so a DataSet without one of the
                // six tables read here throws at its loop and the whole save rolls back; an empty
                // table simply inserts nothing.
                foreach (DataRow dRow in ds.Tables["AH_DQCorpBranchBasicInfo"].Rows)
                {
                    cmd.Parameters.Clear();
                    cmd.CommandText = strCHR_SDBranchFormatSql;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", Guid.NewGuid().ToString("B")));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BranchOrganName", dRow["BranchOrganName"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OrganMan", dRow["OrganMan"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OrganManDuty", dRow["OrganManDuty"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OrganManTitle", dRow["OrganManTitle"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechMan", dRow["TechMan"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechManDuty", dRow["TechManDuty"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechManTitle", dRow["TechManTitle"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Address", dRow["Address"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PostCode", dRow["PostCode"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LinkPhone", dRow["LinkPhone"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegAddr", dRow["RegAddr"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpBirthDate", dRow["CorpBirthDate"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LicenseNum", dRow["LicenseNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegPrin", dRow["RegPrin"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PrincipalUnitNum", dRow["PrincipalUnitNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeRange", dRow["TradeRange"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TotalPeople", dRow["TotalPeople"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RetirePeople", dRow["RetirePeople"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechPeople", dRow["TechPeople"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RetireTechPeople", dRow["RetireTechPeople"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@HTitle", dRow["HTitle"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@MTitle", dRow["MTitle"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BTitle", dRow["BTitle"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechBackbone", dRow["TechBackbone"]));

                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AArchitecture", dRow["AArchitecture"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RetireAArchitecture", dRow["RetireAArchitecture"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BArchitecture", dRow["BArchitecture"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RetireBArchitecture", dRow["RetireBArchitecture"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AStruct", dRow["AStruct"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RetireAStruct", dRow["RetireAStruct"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BStruct", dRow["BStruct"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RetireBStruct", dRow["RetireBStruct"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Geotech", dRow["Geotech"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RetireGeotech", dRow["RetireGeotech"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ElseRegPeople", dRow["ElseRegPeople"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RetireElseRegPeople", dRow["RetireElseRegPeople"]));

                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BuildArea", dRow["BuildArea"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@WorkPlaceProperties", dRow["WorkPlaceProperties"]));


                    cmd.ExecuteNonQuery();
                }

                foreach (DataRow dRow in ds.Tables["NM_SingleRegPeople"].Rows)
                {
                    // Registered-people rows are inserted in the DataSet's row order, each with
                    // its own GUID and the shared record number.
                    cmd.Parameters.Clear();
                    cmd.CommandText = strSDR_ExpertPFormatSql;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", Guid.NewGuid().ToString("B")));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dRow["UserNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dRow["UserName"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Age", dRow["Age"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Birthday", dRow["Birthday"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", dRow["RegEngineerTypeNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegSealNum", dRow["RegSealNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dRow["IDCard"]));
                    // SortNum is the third character of RegEngineerTypeNum, so a code whose third
                    // character is 3 gives "3". A code shorter than three characters makes
                    // Substring throw, and so does DBNull, which becomes an empty string; either
                    // way the save rolls back.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", dRow["RegEngineerTypeNum"].ToString().Substring(2, 1)));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegCertNum", dRow["RegCertNum"]));

                    cmd.ExecuteNonQuery();
                }

                // The view sorts by TechTitleName, then SpecialtyName, and so sets the order in
                // which SortNum values are handed out; TechTitleName is used only for this
                // ordering and is not inserted.
                DataView dvTechP = new DataView(ds.Tables["NM_SingleTechPeople"]);
                dvTechP.Sort = "TechTitleName asc,SpecialtyName asc";
                // Running count that gives SortNum 1, 2, 3 and so on in view order.
                int i = 0;
                foreach (DataRowView dRow in dvTechP)
                {
                    i++;
                    // Writing through the DataRowView changes the caller's DataSet as well.
                    // SortNum is not a sort key, so the view keeps its order while the loop writes
                    // it.
                    dRow["SortNum"] = i;
                    cmd.Parameters.Clear();
                    cmd.CommandText = strSDR_TechPFormatSql;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", Guid.NewGuid().ToString("B")));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dRow["UserNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dRow["UserName"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Sex", dRow["Sex"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Age", dRow["Age"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BirthDay", dRow["BirthDay"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleNum", dRow["TechTitleNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SpecialtyName", dRow["SpecialtyName"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dRow["IDCard"]));
                    // Binds the value just written, so the stored SortNum matches the row's
                    // position in the sorted view.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", dRow["SortNum"]));
                    cmd.ExecuteNonQuery();

                }
                // The view is released as soon as the tech-people inserts are done; the later
                // loops read the DataSet tables directly.
                dvTechP.Dispose();
                dvTechP = null;
                // Projects, and after them equipment, get SortNum from their table's row order
                // starting at 1; any SortNum value in the row itself is not read.
                int iProSortNum = 0;
                foreach (DataRow dRow in ds.Tables["NM_SingleProject"].Rows)
                {
                    iProSortNum++;
                    cmd.Parameters.Clear();
                    cmd.CommandText = strINR_TunnelFormatSql;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", Guid.NewGuid().ToString("B")));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ProjectNum", dRow["ProjectNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpName", dRow["OpName"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpSize", dRow["OpSize"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Bdate", dRow["Bdate"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Edate", dRow["Edate"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ComDate", dRow["ComDate"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@MassResult", dRow["MassResult"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Memo", dRow["Memo"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", iProSortNum));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@DworkPhaseNum", dRow["DWorkPhaseNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpTypeNum", dRow["OpTypeNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundNum", dRow["TradeBoundNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ProlevelNum", dRow["ProlevelNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ProvinceNum", dRow["ProvinceNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CityNum", dRow["CityNum"]));
                    cmd.ExecuteNonQuery();
                }

                // Reset so equipment numbering starts again at 1, however many project rows came
                // before.
                iProSortNum = 0;
                foreach (DataRow dRow in ds.Tables["AH_DQBranchEquip"].Rows)
                {
                    iProSortNum++;
                    cmd.Parameters.Clear();
                    cmd.CommandText = strSDR_CorpEquipFormatSql;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", Guid.NewGuid().ToString("B")));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EquipNum", dRow["EquipNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EquipName", dRow["EquipName"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Spec", dRow["Spec"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EquipCount", dRow["EquipCount"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Perform", dRow["Perform"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Memo", dRow["Memo"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", iProSortNum));
                    cmd.ExecuteNonQuery();
                }


                // Commit is reached only after the tbUpfile change, all deletes and all inserts
                // succeed; an exception anywhere earlier in the try block skips it.
                tran.Commit();
                return true;
            }
            catch (Exception err)
            {
                strID = strOldID;
                // Rolling back also undoes the tbUpfile insert or renumber and the deletes, along
                // with any inserts already run.
                if (tran != null)
                    tran.Rollback();
                // Only the exception message is passed back; the exception itself is not rethrown.
                strErrMsg = err.Message;
                return false;
            }
            finally
            {
                // The finally block runs after both the true and the false returns inside the try
                // block, releasing the transaction and command and then calling CloseConnection to
                // pair with InitConnection at the top.
                if (dr != null)
                {
                    dr.Close();
                    dr.Dispose();
                }
                // The null check covers failures before BeginTransaction; otherwise the
                // transaction is disposed after its commit or rollback.
                if (tran != null)
                    tran.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                if (dtList != null)
                    dtList.Dispose();
                cmd = null;
                tran = null;
                dr = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();

            }
        }
    }
}
