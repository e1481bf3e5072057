/*
 * Saves one Anhui pilot survey-company filing inside a single database transaction, either as a
 * new record or as a replacement for an existing one. It first builds a company code from the
 * first FullCorpCode, the current year and month, "10" and a six-digit serial. It then creates or
 * renumbers the tbUpfile header row and deletes every detail row held under the old number.
 * Finally it reinserts the company, branch, registered-staff, technical-staff, project and
 * equipment rows from the DataSet under the final number. The ref strID returns that final number
 * to the caller, or its original value if anything fails. m_UserInfo opens the connection before
 * any query and the finally block closes it; every statement runs on one shared command whose
 * parameters are cleared between steps.
 */
using System;
using System.Data;
namespace Epdm.OperationLogic
{
    public partial class OutProRecordManagerClass
    {
        /// <summary>
        /// 保存安徽试点地勘企业备案业务数据2005.07.13
        /// </summary>
        /// <param name="strID">
        /// -1和“”为新增，否则为修改。
        /// </param>
        /// <param name="strUpFileName"></param>
        /// <param name="strCaseYear"></param>
        /// <param name="strOwnerCity"></param>
        /// <param name="ds"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool SaveAnHuiDingQiRecordData(ref string strID, string strUpFileName, string strCaseYear,
            string strOwnerCity, DataSet ds, out string strErrMsg)
        {
            // The out parameter is assigned here and then overwritten by InitConnection, so on
            // success it holds whatever InitConnection left. On any failure inside the try it
            // holds the exception message.
            strErrMsg = "";
            // Snapshot of the caller's ID. strID is replaced by a new or renumbered value part-way
            // through, and the catch needs the original to hand back.
            string strOldID = strID;
            // These are declared before the try so that the catch and finally blocks can reach
            // them. Each starts as null, and finally disposes only those that are not null.
            BelralinTransaction objTran = null;
            BelralinCommand objCommand = null;
            BelralinDataReader objReader = null;
            BelralinDataAdapter objApt = null;

            // A single object variable holds every scalar result in turn: the company code, the
            // highest existing code for this month, and the highest tbupfile number.
            object oBarCode;
            DataTable dtTemp = null;
            string strTemp = "";
            // The brace placeholders are filled by string.Format on the new-record path only. The
            // edit path never uses this statement and updates the existing tbUpFile row with its
            // own statement.
            string strSql1 = @"insert into tbUpfile(UpFileNum,UpFileTypeNum,UpFileName,CreateDate,UserNum,OwnerCity) values({0},{1},@UpFileName,'{2}',{3},@OwnerCity)";
            // Every @ name in this project insert is filled in the AH_DQBranchProject loop.
            // SortNum is not read from the row there; it comes from a loop counter.
            string strSql2 = @"insert into AH_DQBranchProject("
                + "Row_GUID,projectNum,opName,ProlevelNum,comDate,OpSize,Bdate,Edate,MassResult,[Memo],TradeBoundNum,DworkPhaseNum,OpTypeNum,SortNum,ProvinceNum,CityNum,RecordNum) "
                + " values(@Row_GUID,@projectNum,@opName,@ProlevelNum,@comDate,@OpSize,@Bdate,@Edate,@MassResult,@Memo,@TradeBoundNum,@DworkPhaseNum,@OpTypeNum,@SortNum,@ProvinceNum,@CityNum,@RecordNum)";
            // Equipment insert. As with projects, SortNum comes from a counter that follows the
            // order of the rows in the DataSet table.
            string strSql3 = @"insert into AH_DQBranchEquip(Row_GUID,EquipNum,EquipName,Spec,EquipCount,Perform,[Memo],SortNum,RecordNum) "
            + " values(@Row_GUID,@EquipNum,@EquipName,@Spec,@EquipCount,@Perform,@Memo,@SortNum,@RecordNum)";
            // Technical-staff insert. Its SortNum is the position of the row in a view sorted by
            // title name and then specialty name, not the row order.
            string strSql4 = @"insert into AH_DQBranchTechPeople(Row_GUID,TechTitleNum,UserNum,UserName,Sex,Age,SpecialtyName,IDCard,SortNum,BirthDay,RecordNum) "
            + " values (@Row_GUID,@TechTitleNum,@UserNum,@UserName,@Sex,@Age,@SpecialtyName,@IDCard,@SortNum,@BirthDay,@RecordNum)";
            // Registered-staff insert. Its SortNum is taken from the third character of
            // RegEngineerTypeNum, not from a counter.
            string strSql5 = @"insert into AH_DQBranchRegPeople(Row_GUID,UserNum,UserName,Age,RegEngineerTypeNum,RegSealNum,IDCard,SortNum,Birthday,RegCertNum,RecordNum) "
            + " values(@Row_GUID,@UserNum,@UserName,@Age,@RegEngineerTypeNum,@RegSealNum,@IDCard,@SortNum,@Birthday,@RegCertNum,@RecordNum)";

            //地勘安徽专用？ 	
            string strSql6 = @"INSERT INTO AH_DQCorpBasicInfo(Row_GUID,RecordNum,CorpName,LegalMan,LegalManDuty,LegalManTitle,TechMan,TechManDuty,TechManTitle,Address,PostCode,LinkPhone,UpManageDepart,FirstBirthDate,CorpBirthDate,EconTypeNum,LicenseNum,RegPrin,PrincipalUnitNum,CertTradeRange,TotalPeople,RetirePeople,TechPeople,RetireTechPeople,HTitle,MTitle,BTitle,TechBackbone,AArchitecture,RetireAArchitecture,BArchitecture,RetireBArchitecture,AStruct,RetireAStruct,BStruct,RetireBStruct,Geotech,RetireGeotech,ElseRegPeople,RetireElseRegPeople,CorpIntro,BarCode,CorpCode,StateNum,OwnerCity,ReportDate,CityNum,CityName,CorpApKindNum,CaseYear) "
                + " values(@Row_GUID,@RecordNum,@CorpName,@LegalMan,@LegalManDuty,@LegalManTitle,@TechMan,@TechManDuty,@TechManTitle,@Address,@PostCode,@LinkPhone,@UpManageDepart,@FirstBirthDate,@CorpBirthDate,@EconTypeNum,@LicenseNum,@RegPrin,@PrincipalUnitNum,@CertTradeRange,@TotalPeople,@RetirePeople,@TechPeople,@RetireTechPeople,@HTitle,@MTitle,@BTitle,@TechBackbone,@AArchitecture,@RetireAArchitecture,@BArchitecture,@RetireBArchitecture,@AStruct,@RetireAStruct,@BStruct,@RetireBStruct,@Geotech,@RetireGeotech,@ElseRegPeople,@RetireElseRegPeople,@CorpIntro,@BarCode,@CorpCode,@StateNum,@OwnerCity,@ReportDate,@CityNum,@CityName,@CorpApKindNum,@CaseYear)";
            // Branch insert. Unlike the company insert above it, this statement has no BarCode,
            // OwnerCity or CaseYear column, so branch rows are linked to the filing only through
            // RecordNum.
            string strSql7 = @"INSERT INTO AH_DQCorpBranchBasicInfo(Row_GUID,RecordNum,BranchOrganName,OrganMan,OrganManDuty,OrganManTitle,TechMan,TechManDuty,TechManTitle,Address,PostCode,LinkPhone,RegAddr,CorpBirthDate,LicenseNum,RegPrin,PrincipalUnitNum,TradeRange,TotalPeople,RetirePeople,TechPeople,RetireTechPeople,HTitle,MTitle,BTitle,TechBackbone,AArchitecture,RetireAArchitecture,BArchitecture,RetireBArchitecture,AStruct,RetireAStruct,BStruct,RetireBStruct,Geotech,RetireGeotech,ElseRegPeople,RetireElseRegPeople,BuildArea,WorkPlaceProperties) "
                + " values(@Row_GUID,@RecordNum,@BranchOrganName,@OrganMan,@OrganManDuty,@OrganManTitle,@TechMan,@TechManDuty,@TechManTitle,@Address,@PostCode,@LinkPhone,@RegAddr,@CorpBirthDate,@LicenseNum,@RegPrin,@PrincipalUnitNum,@TradeRange,@TotalPeople,@RetirePeople,@TechPeople,@RetireTechPeople,@HTitle,@MTitle,@BTitle,@TechBackbone,@AArchitecture,@RetireAArchitecture,@BArchitecture,@RetireBArchitecture,@AStruct,@RetireAStruct,@BStruct,@RetireBStruct,@Geotech,@RetireGeotech,@ElseRegPeople,@RetireElseRegPeople,@BuildArea,@WorkPlaceProperties)";

            //条码生成规则：企业代码+年月+10+流水号
            string strProvCode = "";
            // strToday is reused three times: first it holds the year and month, then the full
            // prefix, and finally the complete code stored in BarCode.
            string strToday = "";
            // Holds the six-digit serial as text, either "000001" or the next value after the
            // current highest.
            string strNew = "";
            // Numeric form of the serial, used only for the increment and the zero-padding trick
            // below.
            int intNew = 0;

            //打开数据库连接
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                // This return happens before the try, so neither catch nor finally runs here. No
                // transaction exists yet, and InitConnection has already put its own message in
                // strErrMsg.
                return false;
            }

            // Everything from here on is covered by the catch, including int.Parse failures on
            // scalar results and missing DataSet tables or columns, so every such failure returns
            // false.
            try
            {
                // One command serves the whole method. Once the transaction is attached to it
                // below, every later statement on it becomes part of that transaction.
                objCommand = m_UserInfo.CreateCommand();

                //条码生成规则：企业代码+年月+10+流水号
                objCommand.CommandText = "Select FullCorpCode from tbCorpBasicInfo";
                oBarCode = objCommand.ExecuteScalar();
                // The first FullCorpCode returned is used as the prefix; if the table has no row,
                // ExecuteScalar gives null, this line throws, and the method returns false with
                // that message.
                strProvCode = oBarCode.ToString();

                //到哪年就用哪年，不用2006的数据了
                strToday = DateTime.Now.ToString("yyyyMM");
                // The code prefix is the company code, then the current year and month, then the
                // fixed "10"; the six-digit serial is appended below. It is built from the current
                // month, so each month starts again at 000001.
                strToday = strProvCode + strToday + "10";

                // The serial is read before the transaction starts, so this lookup does not run
                // under the transaction.
                objCommand.CommandText = string.Format("Select Max(BarCode) from AH_DQCorpBasicInfo where BarCode like '{0}%'", strToday);
                // MAX on this text column picks the right code only because every code under one
                // prefix has the same fixed-width six-digit tail, so text order and numeric order
                // agree.
                oBarCode = objCommand.ExecuteScalar();

                // No code yet for this prefix and month, so the serial starts at 000001.
                if ((oBarCode == null) || (oBarCode == DBNull.Value) || (oBarCode.ToString() == ""))
                {
                    strNew = "000001";
                }
                else
                {
                    strNew = oBarCode.ToString();
                    // The serial is the last six characters of the highest existing code for this
                    // prefix and month, so the code layout must keep the serial at the very end.
                    strNew = strNew.Substring(strNew.Length - 6);
                    // int.Parse throws if the last six characters are not all digits. That lands
                    // in the catch, and the save fails before any transaction has started.
                    intNew = int.Parse(strNew);
                    intNew = intNew + 1;
                    // Adding 1000000 and dropping the first digit pads the serial to six digits: a
                    // highest serial of 000041 gives 42, then 1000042, then "000042". A highest
                    // serial of 999999 gives 2000000 and so "000000".
                    intNew = 1000000 + intNew;
                    strNew = intNew.ToString().Substring(1);
                }

                // Layout of the finished code: prefix P, then yyyyMM, then "10", then the serial.
                // If the highest existing code ends in 000041, the result is P + yyyyMM + "10" +
                // "000042".
                strToday = strToday + strNew;

                // bAdd stays true only for an existing record. The new-record branch sets it to
                // false, so the update-and-renumber block below runs only for edits.
                bool bAdd = true;



                //开始处理
                objTran = m_UserInfo.BeginTransaction();
                // Statements run before this line, the company-code and serial lookups, were
                // outside the transaction. Every statement from here on commits or rolls back
                // together.
                objCommand.Transaction = objTran;

                // An ID of "" or "-1" means a new record; any other value is taken as the number
                // of an existing tbUpfile record to be edited.
                if (strID == "" || strID == "-1")
                {
                    //获取新的upfileNum
                    objCommand.CommandText = "select max(upfileNum) from tbupfile";
                    // For a new record, the next header number is read inside the transaction. The
                    // existing comment below gives the rule that turns it into the new number.
                    oBarCode = objCommand.ExecuteScalar();
                    // A highest number of zero or less, or an empty table, makes the new number 1;
                    // otherwise it is the highest plus one.
                    if (oBarCode != null && oBarCode != DBNull.Value && int.Parse(oBarCode.ToString()) > 0)
                        strTemp = (int.Parse(oBarCode.ToString()) + 1).ToString();
                    else
                        strTemp = "1";

                    // Placeholders are the new number, the record type, the current time and the
                    // user; the file name and city go in as parameters.
                    strSql1 = string.Format(strSql1, strTemp, 20, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), m_UserInfo.UserID);

                    objCommand.CommandText = strSql1;
                    // Parameters are cleared so that only the two named values for this insert are
                    // attached. The numeric placeholders were already formatted into the SQL text.
                    objCommand.Parameters.Clear();
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName, -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity, -1));
                    // Creates the header row. From this point the rest of the method works with
                    // the new number instead of the caller's value.
                    objCommand.ExecuteNonQuery();

                    // strID is passed by ref, so the caller sees the new number. If a later step
                    // fails and everything is rolled back, strID is set back to the value passed in.
                    strID = strTemp;

                    //修改和新录入分开程序，新录入就不运行下面的修改代码。并直接生效
                    bAdd = false;
                }


                //先删除原来的相关数据
                objCommand.Parameters.Clear();
                // The deletes must run before the renumbering below, because they match rows by
                // the old number still held in strID. For a new record they clear any rows already
                // stored under the new number.
                objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                // All six detail tables are linked to the filing only by RecordNum. Deleting by
                // the current number means a save always replaces the detail rows rather than
                // merging with them, even if the DataSet holds fewer rows than before.
                objCommand.CommandText = "delete from AH_DQBranchRegPeople where RecordNum=@RecordNum";
                objCommand.ExecuteNonQuery();
                objCommand.CommandText = "delete from AH_DQBranchTechPeople  where RecordNum=@RecordNum";
                objCommand.ExecuteNonQuery();
                objCommand.CommandText = "delete from AH_DQBranchEquip where RecordNum=@RecordNum";
                objCommand.ExecuteNonQuery();
                objCommand.CommandText = "delete from AH_DQBranchProject where RecordNum=@RecordNum";
                objCommand.ExecuteNonQuery();

                //地勘安徽专用
                objCommand.CommandText = "delete from AH_DQCorpBasicInfo where RecordNum=@RecordNum";
                objCommand.ExecuteNonQuery();

                objCommand.CommandText = "delete from AH_DQCorpBranchBasicInfo where RecordNum=@RecordNum";
                objCommand.ExecuteNonQuery();
                // The update below adds its own parameters, so the shared RecordNum parameter is
                // removed first to avoid duplicates.
                objCommand.Parameters.Clear();


                // Reached only when the caller passed an existing number, that is, anything other
                // than "" or "-1".
                if (bAdd)
                {
                    // An edit refreshes the date, user, file name and city, and clears
                    // SENDSUCCESSTIME.
                    objCommand.CommandText = string.Format("update tbUpFile set CreateDate='{1}',UserNum={0},UpfileName=@UpFileName,SENDSUCCESSTIME=null,OwnerCity=@OwnerCity where UpFileNum=@RecordNum",
                    m_UserInfo.UserID, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName, -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity, -1));
                    // At this point @RecordNum is still the caller's old number, so the update
                    // hits the existing header row before that row is renumbered.
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                    objCommand.ExecuteNonQuery();
                    // Cleared so that the maximum query below runs without leftover parameters.
                    objCommand.Parameters.Clear();

                    //获取新的
                    objCommand.CommandText = "select max(upfileNum) from tbupfile";
                    // The maximum includes the row being edited. If it is number 7 and the highest
                    // is 12, it moves to 13; if it is itself the highest, 12, it moves to 13 as
                    // well.
                    oBarCode = objCommand.ExecuteScalar();
                    if (oBarCode != null && oBarCode != DBNull.Value && int.Parse(oBarCode.ToString()) > 0)
                        strTemp = (int.Parse(oBarCode.ToString()) + 1).ToString();
                    else
                        strTemp = "1";
                    // The edited record is moved to the next free number, highest plus one, so
                    // every save of an existing record gives it a new number.
                    objCommand.CommandText = string.Format("update  tbupfile set UpFileNum={0} where UpFileNum =@RecordNum ", strTemp);
                    // The new number is formatted into the SQL text, while the old number is
                    // matched through the parameter.
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                    // After this no header row carries the old number. Its detail rows were
                    // already deleted, so every insert below uses the new strID.
                    objCommand.ExecuteNonQuery();
                    //修改为现在的
                    strID = strTemp;
                }


                //地勘安徽专用
                foreach (DataRow r in ds.Tables["AH_DQCorpBasicInfo"].Rows)
                {
                    // If ds has no table with this name, ds.Tables returns null and the foreach
                    // throws, failing the whole save. Parameters are rebuilt from scratch for
                    // every row.
                    objCommand.Parameters.Clear();
                    objCommand.CommandText = strSql6;
                    // Each row gets a new GUID in braces format, so saving the same data twice
                    // never reuses a Row_GUID.
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", System.Guid.NewGuid().ToString("B"), -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                    // The DataRow indexer throws if the table has no column of this name, so the
                    // DataSet must carry every column read here.
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CorpName", r["CorpName"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@LegalMan", r["LegalMan"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@LegalManDuty", r["LegalManDuty"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@LegalManTitle", r["LegalManTitle"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TechMan", r["TechMan"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TechManDuty", r["TechManDuty"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TechManTitle", r["TechManTitle"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Address", r["Address"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@PostCode", r["PostCode"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@LinkPhone", r["LinkPhone"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@UpManageDepart", r["UpManageDepart"], -1));
                    // In this loop and the ones after it, the date fields are passed to
                    // CreateParamter with 2 instead of -1.
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@FirstBirthDate", r["FirstBirthDate"], 2));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CorpBirthDate", r["CorpBirthDate"], 2));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@EconTypeNum", r["EconTypeNum"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@LicenseNum", r["LicenseNum"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RegPrin", r["RegPrin"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@PrincipalUnitNum", r["PrincipalUnitNum"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertTradeRange", r["CertTradeRange"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TotalPeople", r["TotalPeople"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RetirePeople", r["RetirePeople"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TechPeople", r["TechPeople"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RetireTechPeople", r["RetireTechPeople"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@HTitle", r["HTitle"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@MTitle", r["MTitle"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@BTitle", r["BTitle"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TechBackbone", r["TechBackbone"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@AArchitecture", r["AArchitecture"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RetireAArchitecture", r["RetireAArchitecture"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@BArchitecture", r["BArchitecture"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RetireBArchitecture", r["RetireBArchitecture"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@AStruct", r["AStruct"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RetireAStruct", r["RetireAStruct"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@BStruct", r["BStruct"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RetireBStruct", r["RetireBStruct"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Geotech", r["Geotech"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RetireGeotech", r["RetireGeotech"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@ElseRegPeople", r["ElseRegPeople"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RetireElseRegPeople", r["RetireElseRegPeople"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CorpIntro", r["CorpIntro"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CorpCode", r["CorpCode"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@StateNum", r["StateNum"], -1));
                    // OwnerCity, BarCode and CaseYear are taken from the method's own values, not
                    // from the DataSet row.
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity, -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@ReportDate", r["ReportDate"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CityNum", r["CityNum"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CityName", r["CityName"], -1));
                    // Every company row of this save gets the same generated code.
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strToday, -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CorpApKindNum", r["CorpApKindNum"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CaseYear", strCaseYear, -1));
                    // One insert per company row. An empty table inserts no company row, yet the
                    // header and the other tables still commit.
                    objCommand.ExecuteNonQuery();
                }

                //补充分支机构基本信息
                foreach (DataRow r in ds.Tables["AH_DQCorpBranchBasicInfo"].Rows)
                {
                    // Branch rows follow the same pattern as company rows: a fresh GUID, the
                    // current strID, and every other value copied from the row.
                    objCommand.Parameters.Clear();
                    objCommand.CommandText = strSql7;
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", System.Guid.NewGuid().ToString("B"), -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@BranchOrganName", r["BranchOrganName"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@OrganMan", r["OrganMan"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@OrganManDuty", r["OrganManDuty"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@OrganManTitle", r["OrganManTitle"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TechMan", r["TechMan"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TechManDuty", r["TechManDuty"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TechManTitle", r["TechManTitle"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Address", r["Address"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@PostCode", r["PostCode"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@LinkPhone", r["LinkPhone"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RegAddr", r["RegAddr"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CorpBirthDate", r["CorpBirthDate"], 2));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@LicenseNum", r["LicenseNum"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RegPrin", r["RegPrin"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@PrincipalUnitNum", r["PrincipalUnitNum"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TradeRange", r["TradeRange"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TotalPeople", r["TotalPeople"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RetirePeople", r["RetirePeople"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TechPeople", r["TechPeople"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RetireTechPeople", r["RetireTechPeople"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@HTitle", r["HTitle"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@MTitle", r["MTitle"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@BTitle", r["BTitle"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TechBackbone", r["TechBackbone"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@AArchitecture", r["AArchitecture"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RetireAArchitecture", r["RetireAArchitecture"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@BArchitecture", r["BArchitecture"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RetireBArchitecture", r["RetireBArchitecture"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@AStruct", r["AStruct"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RetireAStruct", r["RetireAStruct"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@BStruct", r["BStruct"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RetireBStruct", r["RetireBStruct"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Geotech", r["Geotech"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RetireGeotech", r["RetireGeotech"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@ElseRegPeople", r["ElseRegPeople"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RetireElseRegPeople", r["RetireElseRegPeople"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@BuildArea", r["BuildArea"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@WorkPlaceProperties", r["WorkPlaceProperties"], -1));
                    // An empty branch table simply inserts nothing for this filing.
                    objCommand.ExecuteNonQuery();
                }

                //地勘注册人员。
                foreach (DataRow r in ds.Tables["AH_DQBranchRegPeople"].Rows)
                {
                    // Registered staff are inserted in the order their rows appear in the table.
                    objCommand.Parameters.Clear();
                    objCommand.CommandText = strSql5;
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", System.Guid.NewGuid().ToString("B"), -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", r["UserNum"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserName", r["UserName"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Age", r["Age"], -1));
                    // The row column is Birthday, with a lower-case d, while the technical-staff
                    // loop reads BirthDay. Each must match its own DataSet table.
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Birthday", r["Birthday"], 2));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", r["RegEngineerTypeNum"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RegSealNum", r["RegSealNum"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", r["IDCard"], -1));
                    // SortNum is the third character of the engineer type number; a value shorter
                    // than three characters throws here and the whole save is rolled back.
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", r["RegEngineerTypeNum"].ToString().Substring(2, 1), -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RegCertNum", r["RegCertNum"], -1));

                    // Each registered person becomes one row under the current record number.
                    objCommand.ExecuteNonQuery();
                }

                //技术人员
                DataView dv = new DataView(ds.Tables["AH_DQBranchTechPeople"]);
                // Setting Sort throws if the table lacks TechTitleName or SpecialtyName.
                // TechTitleName is used only for ordering and is never inserted.
                dv.Sort = "TechTitleName asc,SpecialtyName asc";
                // One counter is shared by the technical-staff, project and equipment loops, and
                // it is reset to zero before each loop.
                int interTemp = 0;
                foreach (DataRowView r in dv)
                {
                    // Numbers follow the sorted view. For rows titled B/x, A/y and A/x, the order
                    // is A/x = 1, A/y = 2, B/x = 3.
                    interTemp++;
                    // The number is written back into the caller's DataSet row as well as into the
                    // database.
                    r["SortNum"] = interTemp;
                    objCommand.Parameters.Clear();
                    objCommand.CommandText = strSql4;
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", System.Guid.NewGuid().ToString("B"), -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", r["UserNum"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserName", r["UserName"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Sex", r["Sex"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Age", r["Age"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@BirthDay", r["BirthDay"], 2));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleNum", r["TechTitleNum"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@SpecialtyName", r["SpecialtyName"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", r["IDCard"], -1));
                    // This reads back the value just written into the row, so it matches
                    // interTemp.
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", r["SortNum"], -1));
                    objCommand.ExecuteNonQuery();
                }
                // Disposing the view leaves the underlying table and its new SortNum values
                // untouched.
                dv.Dispose();
                dv = null;

                //工程业绩
                interTemp = 0;
                // Each project row gets a fresh GUID, the current record number, and its position
                // as SortNum.
                foreach (DataRow r in ds.Tables["AH_DQBranchProject"].Rows)
                {
                    // Projects and equipment are numbered from 1 in the order their rows appear in
                    // the table.
                    interTemp++;

                    objCommand.Parameters.Clear();
                    objCommand.CommandText = strSql2;
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", System.Guid.NewGuid().ToString("B"), -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@ProjectNum", r["ProjectNum"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@OpName", r["OpName"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@OpSize", r["OpSize"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Bdate", r["Bdate"], 2));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Edate", r["Edate"], 2));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@ComDate", r["ComDate"], 2));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@MassResult", r["MassResult"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Memo", r["Memo"], -1));
                    // The counter value is used here, so any SortNum already present in the row is
                    // ignored.
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", interTemp, -1));
                    // The row column is read as DWorkPhaseNum and bound to the placeholder named
                    // DworkPhaseNum in the insert.
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@DworkPhaseNum", r["DWorkPhaseNum"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@OpTypeNum", r["OpTypeNum"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundNum", r["TradeBoundNum"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@ProlevelNum", r["ProlevelNum"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@ProvinceNum", r["ProvinceNum"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CityNum", r["CityNum"], -1));
                    objCommand.ExecuteNonQuery();
                }

                //装备
                interTemp = 0;
                // Equipment rows follow the same pattern as projects, with their own counter
                // starting again at 1.
                foreach (DataRow r in ds.Tables["AH_DQBranchEquip"].Rows)
                {
                    interTemp++;

                    objCommand.Parameters.Clear();
                    objCommand.CommandText = strSql3;
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", System.Guid.NewGuid().ToString("B"), -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@EquipNum", r["EquipNum"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@EquipName", r["EquipName"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Spec", r["Spec"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@EquipCount", r["EquipCount"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Perform", r["Perform"], -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Memo", r["Memo"], -1));
                    // The counter value is used here, not any SortNum held in the row.
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", interTemp, -1));
                    objCommand.ExecuteNonQuery();
                }
                // All deletes, the renumbering and the inserts take effect together only here.
                objTran.Commit();

                // Returning from inside the try still runs the finally block, so the command and
                // transaction are disposed and the connection is closed after the commit.
                return true;
            }
            catch (Exception ex)
            {
                // Any failure undoes every change made inside the transaction and reports only the
                // exception message.
                if (objTran != null) objTran.Rollback();
                // The ref parameter returns to the caller's original value, whether the failure
                // came before or after a new or renumbered number was assigned.
                strID = strOldID;
                // Only the exception message reaches the caller; the exception itself is not
                // rethrown.
                strErrMsg = ex.Message;

                // False is returned for every failure inside the try, whichever step threw.
                return false;
            }
            finally
            {
                if (objReader != null)
                {
                    objReader.Close();
                    objReader.Dispose();
                }
                // The transaction is disposed on every path, after either the commit or the
                // rollback.
                if (objTran != null)
                    objTran.Dispose();
                // The shared command is disposed last among the objects created inside the try.
                if (objCommand != null)
                    objCommand.Dispose();
                if (dtTemp != null)
                    dtTemp.Dispose();

                // The locals are set to null after disposal, and the connection is then released
                // through m_UserInfo.
                objCommand = null;
                objTran = null;
                objReader = null;

                m_UserInfo.CloseDbDataAdapter(objApt);
                // The connection is closed on every path, including success and failure.
                m_UserInfo.CloseConnection();
            }
        }
    }
}
