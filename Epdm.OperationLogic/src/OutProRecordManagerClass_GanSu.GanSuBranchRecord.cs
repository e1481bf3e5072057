/*
 * Saves one branch-organization filing from a DataSet as a single tbUpfile upload record plus its
 * detail rows, and hands the record number back through strID. The method opens the connection
 * through m_UserInfo, reads the company code and builds a barcode numbered within the current
 * month, then starts a transaction. Inside it, the upload row is either created or refreshed and
 * moved to a new number, every detail table is cleared for the record, and the company, branch,
 * staff, project, equipment and scan rows are inserted again. One command object carries every
 * statement, so its parameters are reset before each one. On any exception the work is rolled
 * back, the caller's ID is put back and false is returned with the message.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Security.Principal;
using Microsoft.Win32;
using System.Net.Sockets;
using System.Data.OleDb;
using System.Windows;

namespace Epdm.OperationLogic
{
    public partial class OutProRecordManagerClass_GanSu
    {
                #region 兰州分支机构备案数据

        /// <summary>
        /// strID goes in as the upload number to resave, or as empty or "-1" for a new record. It
        /// comes back as the number the rows were saved under, or unchanged when the save fails. ds
        /// must hold the six tables that are read below by name. The return value reports success,
        /// and strErrMsg carries the reason when it is false.
        /// </summary>
        public bool SaveGanSuBranchRecordData(ref string strID,string strCaseYear,string strUpFileName,string strOwnerCity,DataSet ds,out string strErrMsg)
        {
            // Assigned first because an out parameter must be set on every path. A successful save
            // leaves it empty.
            strErrMsg = "";
            // The incoming ID is kept so the catch block can restore it after strID has been
            // overwritten by a new or renumbered value.
            string strOldID = strID;
            // These start as null so the finally block can tell which objects were actually
            // created and dispose only those.
            BelralinTransaction objTransaction=null;
            BelralinCommand objCommand=null;
            BelralinDataReader objReader=null;
            BelralinDataAdapter objAdapter = null;
            //新建或删除需要取出ID值
            Object obj = null;
            DataTable dt = null;
            // Holds the number computed either for a new upload record or for the renumbered
            // existing one.
            string strNewID="";
            // string.Format consumes the braces, and its result replaces this variable, so the
            // template can be formatted only once. It is used only on the new-record path.
            string strUpFileSql = "insert into tbUpfile(UpFileNum,UpFileTypeNum,UpFileName,CreateDate,UserNum,OwnerCity) values({0},{1},@UpFileName,'{2}',{3},@OwnerCity)";
            //甘肃省分支机构备案
            //项目工作业绩表
            string strProSql = "insert into GS_DQBranchProject(Row_GUID,projectNum,opName,ProlevelNum,comDate,OpSize,Bdate,Edate,MassResult,[Memo],TradeBoundNum,DworkPhaseNum,OpTypeNum,SortNum,ProvinceNum,CityNum,RecordNum)" +
                              " values(@Row_GUID,@projectNum,@opName,@ProlevelNum,@comDate,@OpSize,@Bdate,@Edate,@MassResult,@Memo,@TradeBoundNum,@DworkPhaseNum,@OpTypeNum,@SortNum,@ProvinceNum,@CityNum,@RecordNum)";
              //设备情况表
              string strSbSql = "insert into GS_DQBranchEquip(Row_GUID,EquipNum,EquipName,Spec,EquipCount,Perform,[Memo],SortNum,RecordNum)" +
                     " values(@Row_GUID,@EquipNum,@EquipName,@Spec,@EquipCount,@Perform,@Memo,@SortNum,@RecordNum)";
              //工程技术人员
              string strRyzkSql = "insert into GS_DQBranchTechPeople(Row_GUID,TechTitleNum,UserNum,UserName,Sex,Age,SpecialtyName,IDCard,RegEngineerType,WorkYear,SortNum,BirthDay,RecordNum)" +
                      " values (@Row_GUID,@TechTitleNum,@UserNum,@UserName,@Sex,@Age,@SpecialtyName,@IDCard,@RegEngineerType,@WorkYear,@SortNum,@BirthDay,@RecordNum)";
              //企业基本信息
              string strCorpSql = "INSERT INTO GS_DQCorpBasicInfo(Row_GUID,CaseYear,RecordNum,CorpName,LegalMan,LegalManDuty,LegalManTitle,TechMan,TechManDuty,TechManTitle,Address,PostCode,LinkPhone,LinkMan,LicenseNum,RegPrin,PrincipalUnitNum,CertTradeRange,TotalPeople,TechPeople,HTitle,MTitle,BTitle,TechBackbone,AArchitecture,BArchitecture,AStruct,BStruct,Geotech,SheBeiReg,DianQiReg,ElseRegPeople,BarCode,CorpCode,StateNum,OwnerCity,ReportDate,CityNum,CityName,localReceiveAdvice,localReceiveStatusName,localReceiveDate,localProCaseAdvice,localCaseDate,localCaseStatusName,IsBranch,GrantDate,LicenseExpiryDate,GrantSector,CertNum,GrantDateTwo,LicenseExpiryDateTwo,GrantSectorTwo,CertNumTwo,CertTradeRangeTwo,GrantDateThree,LicenseExpiryDateThree,GrantSectorThree,CertNumThree,CertTradeRangeThree,GrantDateFour,LicenseExpiryDateFour,GrantSectorFour,CertNumFour,CertTradeRangeFour) " +
                                    "values(@Row_GUID,@CaseYear,@RecordNum,@CorpName,@LegalMan,@LegalManDuty,@LegalManTitle,@TechMan,@TechManDuty,@TechManTitle,@Address,@PostCode,@LinkPhone,@LinkMan,@LicenseNum,@RegPrin,@PrincipalUnitNum,@CertTradeRange,@TotalPeople,@TechPeople,@HTitle,@MTitle,@BTitle,@TechBackbone,@AArchitecture,@BArchitecture,@AStruct,@BStruct,@Geotech,@SheBeiReg,@DianQiReg,@ElseRegPeople,@BarCode,@CorpCode,@StateNum,@OwnerCity,@ReportDate,@CityNum,@CityName,@localReceiveAdvice,@localReceiveStatusName,@localReceiveDate,@localProCaseAdvice,@localCaseDate,@localCaseStatusName,@IsBranch,@GrantDate,@LicenseExpiryDate,@GrantSector,@CertNum,@GrantDateTwo,@LicenseExpiryDateTwo,@GrantSectorTwo,@CertNumTwo,@CertTradeRangeTwo,@GrantDateThree,@LicenseExpiryDateThree,@GrantSectorThree,@CertNumThree,@CertTradeRangeThree,@GrantDateFour,@LicenseExpiryDateFour,@GrantSectorFour,@CertNumFour,@CertTradeRangeFour)";

              //分公司下属企业基本信息表
              string strBranchSql = "INSERT INTO GS_DQCorpBranchBasicInfo(Row_GUID,RecordNum,BranchOrganName,OrganMan,OrganManDuty,OrganManTitle,TechMan,TechManDuty,TechManTitle,Address,PostCode,LinkPhone,LinkMan,MobilePhone,RegAddr,CorpBirthDate,LicenseNum,RegPrin,PrincipalUnitNum,TradeRange,TotalPeople,TechPeople,HTitle,MTitle,BTitle,TechBackbone,AArchitecture,BArchitecture,AStruct,BStruct,Geotech,SheBeiReg,DianQiReg,ElseRegPeople,BuildArea,WorkPlaceProperties) values(@Row_GUID,@RecordNum,@BranchOrganName,@OrganMan,@OrganManDuty,@OrganManTitle,@TechMan,@TechManDuty,@TechManTitle,@Address,@PostCode,@LinkPhone,@LinkMan,@MobilePhone,@RegAddr,@CorpBirthDate,@LicenseNum,@RegPrin,@PrincipalUnitNum,@TradeRange,@TotalPeople,@TechPeople,@HTitle,@MTitle,@BTitle,@TechBackbone,@AArchitecture,@BArchitecture,@AStruct,@BStruct,@Geotech,@SheBeiReg,@DianQiReg,@ElseRegPeople,@BuildArea,@WorkPlaceProperties)";
              //工商营业执照上传附件
              string strScanSql = "insert into GS_DQBranchScan(Row_GUID,ScanTypeNum,ScanPic,RecordNum) values(@Row_GUID,@ScanTypeNum,@ScanPic,@RecordNum)";
              // These hold the company code read from tbCorpBasicInfo, the barcode being built,
              // and its six-digit sequence part.
              string strCorpCode = "";
              string strBarcode = "";
              string strSortNum = "";
              // Numeric form of the sequence. It stays 0 when the month has no barcode yet,
              // because the first-number branch never uses it.
              int i_SortNum = 0;

            // The connection must be open before CreateCommand is called. If opening fails, the
            // method returns here with InitConnection's message, and because this return comes
            // before the try block, the finally cleanup does not run.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return false;
            }

            try
            {
                // A single command is created here and reused for every query and insert that
                // follows. That is why CommandText is reassigned and parameters are cleared before
                // each new statement.
                objCommand = m_UserInfo.CreateCommand();

                //先取得企业代码
                objCommand.CommandText = "Select FullCorpCode from tbCorpBasicInfo";
                // ExecuteScalar returns the first column of the first row. The query has no filter
                // or ordering, so if tbCorpBasicInfo holds more than one row, the code used is
                // from whichever row the database returns first.
                obj = objCommand.ExecuteScalar();
                // tbCorpBasicInfo is expected to return a row here. If the query yields no value,
                // obj is null and ToString throws before the transaction starts.
                strCorpCode = obj.ToString();

                // The barcode prefix is the company code, then the current year and month, then
                // the fixed "30". With a company code of ABC in March 2024, the prefix is
                // "ABC20240330", and a six-digit sequence is appended after it.
                strBarcode = strCorpCode + DateTime.Now.ToString("yyyyMM") + "30";

                // The LIKE prefix limits the search to barcodes issued for this company in the
                // current month. The sequence therefore restarts at 000001 each month. MAX
                // compares these values as text, which orders correctly only while every sequence
                // keeps the same six-digit width.
                objCommand.CommandText = string.Format("Select Max(BarCode) from GS_DQCorpBasicInfo where BarCode like '{0}%'", strBarcode);
                // The result is the highest barcode text with this prefix, or null or DBNull when
                // nothing matches.
                obj = objCommand.ExecuteScalar();
                // When no barcode with this prefix exists yet, numbering starts at 000001.
                if (obj == null || obj == System.DBNull.Value || obj.ToString() == "")
                    strSortNum = "000001";
                else
                {
                    strSortNum = obj.ToString();
                    // The last six characters of the highest existing barcode with this prefix are
                    // the running sequence. This assumes every matching barcode ends in six
                    // digits; a shorter or non-numeric tail makes Substring or int.Parse throw,
                    // and the whole save fails.
                    strSortNum = strSortNum.Substring(strSortNum.Length - 6);
                    // int.Parse reads the six-character tail as a number; for example, "000041"
                    // gives 41.
                    i_SortNum = int.Parse(strSortNum);
                    i_SortNum++;
                    // Adding 1000000 and then dropping the first digit zero-pads the value to six
                    // places. For example, 41 becomes 1000042 after the increment, and
                    // Substring(1) gives "000042". Once the sequence passes 999999, the sum has
                    // seven digits after the leading 1, so the result grows to seven characters.
                    i_SortNum = 1000000 + i_SortNum;
                    strSortNum = i_SortNum.ToString().Substring(1);
                }

                // The finished barcode is the prefix followed by the six-digit sequence. For
                // example, prefix "XYZ20240130" and sequence "000007" give "XYZ20240130000007".
                strBarcode += strSortNum;
                // add starts as true, which means an existing upload record is being resaved. The
                // new-record branch below sets it to false.
                bool add = true;

                // The barcode lookup above runs before the transaction begins. Only the upload
                // record and the detail rows below commit or roll back together.
                objTransaction = m_UserInfo.BeginTransaction();
                // Binding the command to the transaction puts every statement issued through it
                // from here on into one unit that commits or rolls back together.
                objCommand.Transaction = objTransaction;

                // An empty ID or "-1" means no upload record exists yet. A new tbUpfile row is
                // created with the next number after the current maximum, or 1 if the table is
                // empty.
                if (strID == "" || strID == "-1")
                {
                    //获取最大值
                    objCommand.CommandText = "select max(upfileNum) from tbupfile";
                    // The maximum is read inside the transaction, just before the insert that uses
                    // the next number. With a current maximum of 12, the new record becomes 13.
                    obj = objCommand.ExecuteScalar();
                    // If the maximum is zero or less, numbering starts again at 1.
                    if (obj != null && obj != System.DBNull.Value && int.Parse(obj.ToString()) > 0)
                        strNewID = (int.Parse(obj.ToString()) + 1).ToString();
                    else
                        strNewID = "1";
                    // The composite format fills in the record number, the fixed upload type 30,
                    // the timestamp and the user ID. Only the file name and the owner city go in
                    // as parameters.
                    strUpFileSql =string.Format(strUpFileSql,strNewID,30,DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), m_UserInfo.UserID);
                    objCommand.CommandText = strUpFileSql;
                    // Parameters are cleared before the two named values are added, so nothing
                    // from the earlier barcode queries stays bound.
                    objCommand.Parameters.Clear();
                    // A null file name or city is stored as an empty string rather than NULL, both
                    // here and in the update for existing records.
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName ?? ""));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity ?? ""));
                    objCommand.ExecuteNonQuery();
                    // Cleared right after the insert so that its two parameters do not carry over
                    // into the delete statements.
                    objCommand.Parameters.Clear();
                    //记录为新增
                    strID = strNewID;
                    // add being false means the row was just inserted. This skips the renumbering
                    // block below, which only an existing record should go through.
                    add = false;
                }

                // Cleared again so that both the new-record path and the existing-record path
                // reach the deletes with an empty parameter list.
                objCommand.Parameters.Clear();
                // One @RecordNum parameter serves all six delete statements that follow. They
                // clear every detail table for this record, so the inserts below replace earlier
                // data instead of adding to it.
                objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID));

                // These deletes also run for a newly created number, where they remove any detail
                // rows already carrying it. On a resave they remove the old detail rows, which are
                // keyed by the number from before renumbering.
                objCommand.CommandText = "delete from GS_DQBranchTechPeople  where RecordNum=@RecordNum";
                objCommand.ExecuteNonQuery();

                objCommand.CommandText = "delete from GS_DQBranchEquip where RecordNum=@RecordNum";
                objCommand.ExecuteNonQuery();

                objCommand.CommandText = "delete from GS_DQBranchProject where RecordNum=@RecordNum";
                objCommand.ExecuteNonQuery();

                objCommand.CommandText = "delete from GS_DQCorpBasicInfo where RecordNum=@RecordNum";
                objCommand.ExecuteNonQuery();

                objCommand.CommandText = "delete from GS_DQCorpBranchBasicInfo where RecordNum=@RecordNum";
                objCommand.ExecuteNonQuery();

                objCommand.CommandText = "delete from GS_DQBranchScan where RecordNum=@RecordNum";
                objCommand.ExecuteNonQuery();

                // Parameters are cleared here so that the @RecordNum from the deletes is not
                // carried into the update, which uses its own parameters.
                objCommand.Parameters.Clear();

                if (add)
                {
                    // Resaving an existing record refreshes its date, user, file name and city. It
                    // also clears SENDSUCCESSTIME, so the record no longer shows a successful send
                    // time.
                    objCommand.CommandText = string.Format("update tbUpFile set CreateDate='{1}',UserNum={0},UpfileName=@UpfileName,SENDSUCCESSTIME=null,OwnerCity=@OwnerCity where UpFileNum=@UpFileNum", m_UserInfo.UserID, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));;
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@UpfileName", strUpFileName ?? ""));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity ?? ""));
                    // @UpFileNum is the record's current number. The update finds the row by it
                    // before the row is moved to a new number below.
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID));
                    objCommand.ExecuteNonQuery();
                    // Cleared before the maximum is read, so the next statement starts from an
                    // empty parameter list.
                    objCommand.Parameters.Clear();
                    //获取最大值
                    objCommand.CommandText = "select max(upfileNum) from tbupfile";
                    // The maximum includes this record itself. If record 5 is resaved while the
                    // highest number is 12, strNewID becomes 13. If record 12 is itself the
                    // highest, it also becomes 13.
                    obj = objCommand.ExecuteScalar();
                    if (obj != null && obj != System.DBNull.Value && int.Parse(obj.ToString()) > 0)
                        strNewID = (int.Parse(obj.ToString()) + 1).ToString();
                    else
                        strNewID = "1";
                    // Moves the existing tbUpfile row from its current number to strNewID. The
                    // deletes above used the old number, and every insert below uses the new one,
                    // so after commit the record and its details all sit under the new number.
                    objCommand.CommandText = string.Format("update  tbupfile set UpFileNum={0} where UpFileNum =@UpFileNum ", strNewID);
                    // The parameter still holds the number from before renumbering, because strID
                    // is replaced only after this update runs.
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID));
                    objCommand.ExecuteNonQuery();
                    objCommand.Parameters.Clear();
                    // The caller's ID is replaced by the renumbered value.
                    strID = strNewID;
                }

                #region 先取企业基本信息
                // Each row of the company table is inserted with the same generated barcode and a
                // fresh GUID.
                foreach (DataRow dr in ds.Tables["GS_DQCorpBasicInfo"].Rows)
                {
                    // Every insert starts from an empty parameter list and sets CommandText again,
                    // because the previous statement on the shared command was a different one.
                    objCommand.Parameters.Clear();
                    objCommand.CommandText = strCorpSql;
                    //企业基本信息
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", Guid.NewGuid().ToString("B")));
                    // If no case year is passed in, the current calendar year is used.
                    if (!string.IsNullOrEmpty(strCaseYear))
                        objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CaseYear", strCaseYear));
                    else
                        objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CaseYear", DateTime.Now.Year.ToString()));
                    // strID is the final number here: the new number for a created record, or the
                    // renumbered one for a resave.
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CorpName", dr["CorpName"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@LegalMan", dr["LegalMan"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@LegalManDuty", dr["LegalManDuty"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@LegalManTitle", dr["LegalManTitle"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TechMan", dr["TechMan"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TechManDuty", dr["TechManDuty"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TechManTitle", dr["TechManTitle"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Address", dr["Address"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@PostCode", dr["PostCode"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@LinkPhone", dr["LinkPhone"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@LinkMan", dr["LinkMan"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@LicenseNum", dr["LicenseNum"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RegPrin", dr["RegPrin"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@PrincipalUnitNum", dr["PrincipalUnitNum"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertTradeRange", dr["CertTradeRange"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TotalPeople", dr["TotalPeople"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TechPeople", dr["TechPeople"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@HTitle", dr["HTitle"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@MTitle", dr["MTitle"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@BTitle", dr["BTitle"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TechBackbone", dr["TechBackbone"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@AArchitecture", dr["AArchitecture"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@BArchitecture", dr["BArchitecture"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@AStruct", dr["AStruct"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@BStruct", dr["BStruct"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Geotech", dr["Geotech"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@SheBeiReg", dr["SheBeiReg"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@DianQiReg", dr["DianQiReg"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@ElseRegPeople", dr["ElseRegPeople"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CorpCode", dr["CorpCode"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@StateNum", dr["StateNum"]));
                    // The city comes from the method argument rather than from the row. It is
                    // passed here without the empty-string fallback used for tbUpfile.
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@ReportDate", dr["ReportDate"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CityNum", dr["CityNum"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CityName", dr["CityName"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strBarcode));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@localReceiveAdvice", dr["localReceiveAdvice"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@localReceiveStatusName", dr["localReceiveStatusName"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@localReceiveDate", dr["localReceiveDate"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@localProCaseAdvice", dr["localProCaseAdvice"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@localCaseDate", dr["localCaseDate"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@localCaseStatusName", dr["localCaseStatusName"]));
                    // Company rows saved through this method are always written with IsBranch set
                    // to 0.
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@IsBranch", "0"));
                    // A date whose text equals this default DateTime string is treated as not
                    // filled in and stored as NULL. Any other value is converted to a date-only
                    // "yyyy-MM-dd" string. The comparison depends on the culture's date format:
                    // under another format the default date text never matches, and the
                    // placeholder is saved as a real date.
                    if (dr["GrantDate"].ToString() != "0001/1/1 0:00:00")
                    {
                        // The column must hold something Convert.ToDateTime can read. DBNull has
                        // empty text, so it does not match the default-date string, reaches this
                        // conversion and throws, which rolls back the whole save.
                        string strGrantDate = Convert.ToDateTime(dr["GrantDate"]).ToString("yyyy-MM-dd");
                        objCommand.Parameters.Add(m_UserInfo.CreateParamter("@GrantDate", strGrantDate));
                    }
                    else
                    {
                        objCommand.Parameters.Add(m_UserInfo.CreateParamter("@GrantDate", DBNull.Value));
                    }
                    // Same default-date rule as GrantDate: the placeholder text becomes NULL, and
                    // any other value is stored as a date-only string.
                    if (dr["LicenseExpiryDate"].ToString() != "0001/1/1 0:00:00")
                    {
                        string strLicenseExpiryDate = Convert.ToDateTime(dr["LicenseExpiryDate"]).ToString("yyyy-MM-dd");
                        objCommand.Parameters.Add(m_UserInfo.CreateParamter("@LicenseExpiryDate", strLicenseExpiryDate));
                    }
                    else
                    {
                        objCommand.Parameters.Add(m_UserInfo.CreateParamter("@LicenseExpiryDate", DBNull.Value));
                    }
                    // Sector and certificate values are passed through unchanged. Only the date
                    // columns in this block are reformatted.
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@GrantSector", dr["GrantSector"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertNum", dr["CertNum"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertNumTwo", dr["CertNumTwo"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertNumThree", dr["CertNumThree"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertNumFour", dr["CertNumFour"]));
                    // The second, third and fourth certificate dates repeat the same default-date
                    // check, one column at a time.
                    if (dr["LicenseExpiryDateTwo"].ToString() != "0001/1/1 0:00:00")
                    {
                        string strLicenseExpiryDateTwo = Convert.ToDateTime(dr["LicenseExpiryDateTwo"]).ToString("yyyy-MM-dd");
                        objCommand.Parameters.Add(m_UserInfo.CreateParamter("@LicenseExpiryDateTwo", strLicenseExpiryDateTwo));
                    }
                    else
                    {
                        objCommand.Parameters.Add(m_UserInfo.CreateParamter("@LicenseExpiryDateTwo", DBNull.Value));
                    }
                    if (dr["GrantDateTwo"].ToString() != "0001/1/1 0:00:00")
                    {
                        string strGrantDateTwo = Convert.ToDateTime(dr["GrantDateTwo"]).ToString("yyyy-MM-dd");
                        objCommand.Parameters.Add(m_UserInfo.CreateParamter("@GrantDateTwo", strGrantDateTwo));
                    }
                    else
                    {
                        objCommand.Parameters.Add(m_UserInfo.CreateParamter("@GrantDateTwo", DBNull.Value));
                    }
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@GrantSectorTwo", dr["GrantSectorTwo"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertTradeRangeTwo", dr["CertTradeRangeTwo"]));
                    if (dr["LicenseExpiryDateThree"].ToString() != "0001/1/1 0:00:00")
                    {
                        string strLicenseExpiryDateThree = Convert.ToDateTime(dr["LicenseExpiryDateThree"]).ToString("yyyy-MM-dd");
                        objCommand.Parameters.Add(m_UserInfo.CreateParamter("@LicenseExpiryDateThree", strLicenseExpiryDateThree));
                    }
                    else
                    {
                        objCommand.Parameters.Add(m_UserInfo.CreateParamter("@LicenseExpiryDateThree", DBNull.Value));
                    }
                    if (dr["GrantDateThree"].ToString() != "0001/1/1 0:00:00")
                    {
                        string strGrantDateThree = Convert.ToDateTime(dr["GrantDateThree"]).ToString("yyyy-MM-dd");
                        objCommand.Parameters.Add(m_UserInfo.CreateParamter("@GrantDateThree", strGrantDateThree));
                    }
                    else
                    {
                        objCommand.Parameters.Add(m_UserInfo.CreateParamter("@GrantDateThree", DBNull.Value));
                    }
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@GrantSectorThree", dr["GrantSectorThree"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertTradeRangeThree", dr["CertTradeRangeThree"]));
                    if (dr["LicenseExpiryDateFour"].ToString() != "0001/1/1 0:00:00")
                    {
                        string strLicenseExpiryDateFour = Convert.ToDateTime(dr["LicenseExpiryDateFour"]).ToString("yyyy-MM-dd");
                        objCommand.Parameters.Add(m_UserInfo.CreateParamter("@LicenseExpiryDateFour", strLicenseExpiryDateFour));
                    }
                    else
                    {
                        objCommand.Parameters.Add(m_UserInfo.CreateParamter("@LicenseExpiryDateFour", DBNull.Value));
                    }
                    if (dr["GrantDateFour"].ToString() != "0001/1/1 0:00:00")
                    {
                        string strGrantDateFour = Convert.ToDateTime(dr["GrantDateFour"]).ToString("yyyy-MM-dd");
                        objCommand.Parameters.Add(m_UserInfo.CreateParamter("@GrantDateFour", strGrantDateFour));
                    }
                    else
                    {
                        objCommand.Parameters.Add(m_UserInfo.CreateParamter("@GrantDateFour", DBNull.Value));
                    }
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@GrantSectorFour", dr["GrantSectorFour"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertTradeRangeFour", dr["CertTradeRangeFour"]));
                    objCommand.ExecuteNonQuery();
                }

                #endregion

                #region 取分支机构基本信息
                // Branch rows take the record number and a new GUID. All other values come from
                // the dataset as they are.
                foreach (DataRow dr in ds.Tables["GS_DQCorpBranchBasicInfo"].Rows)
                {
                    // CommandText is set on every pass because the shared command last ran the
                    // company insert, or the previous branch row's insert.
                    objCommand.Parameters.Clear();
                    objCommand.CommandText = strBranchSql;
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", Guid.NewGuid().ToString("B")));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@BranchOrganName", dr["BranchOrganName"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@OrganMan", dr["OrganMan"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@OrganManDuty", dr["OrganManDuty"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@OrganManTitle", dr["OrganManTitle"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TechMan", dr["TechMan"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TechManDuty", dr["TechManDuty"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TechManTitle", dr["TechManTitle"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Address", dr["Address"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@PostCode", dr["PostCode"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@LinkMan", dr["LinkMan"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@LinkPhone", dr["LinkPhone"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@MobilePhone", dr["MobilePhone"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RegAddr", dr["RegAddr"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CorpBirthDate", dr["CorpBirthDate"],2));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@LicenseNum", dr["LicenseNum"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RegPrin", dr["RegPrin"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@PrincipalUnitNum", dr["PrincipalUnitNum"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TradeRange", dr["TradeRange"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TotalPeople", dr["TotalPeople"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TechPeople", dr["TechPeople"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@HTitle", dr["HTitle"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@MTitle", dr["MTitle"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@BTitle", dr["BTitle"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TechBackbone", dr["TechBackbone"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@AArchitecture", dr["AArchitecture"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@BArchitecture", dr["BArchitecture"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@AStruct", dr["AStruct"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@BStruct", dr["BStruct"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Geotech", dr["Geotech"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@SheBeiReg", dr["SheBeiReg"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@DianQiReg", dr["DianQiReg"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@ElseRegPeople", dr["ElseRegPeople"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@BuildArea", dr["BuildArea"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@WorkPlaceProperties", dr["WorkPlaceProperties"]));
                    objCommand.ExecuteNonQuery();
                }  
                #endregion

                #region 取工程技术人员数据
                // Technical staff are inserted in title-name, then specialty order. SortNum is
                // renumbered from 1 along that order, whatever it was before.
                DataView dv = new DataView(ds.Tables["GS_DQBranchTechPeople"]);
                // Both sort keys compare as text, so rows with the same title name are then
                // ordered by specialty name. The table must contain both columns, or setting Sort
                // throws.
                dv.Sort = "TechTitleName asc,SpecialtyName asc";
                // The counter starts at zero for this table alone, so the first staff row in sort
                // order is numbered 1.
                int sortNum = 0;
                // Iterating the view visits rows in sorted order, not in the order they are stored
                // in the table.
                foreach (DataRowView dr in dv)
                {
                    sortNum++;
                    // Writing SortNum through the view also changes the caller's dataset rows, not
                    // only the inserted values.
                    dr["SortNum"] = sortNum;
                    objCommand.Parameters.Clear();
                    objCommand.CommandText = strRyzkSql;
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", Guid.NewGuid().ToString("B")));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Sex", dr["Sex"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Age", dr["Age"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@BirthDay", dr["BirthDay"],2));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleNum", dr["TechTitleNum"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@SpecialtyName", dr["SpecialtyName"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["IDCard"]));
                    // SortNum is read back from the row that was just updated, so the stored value
                    // is the row's new position, not the value it arrived with.
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", dr["SortNum"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@WorkYear", dr["WorkYear"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerType", dr["RegEngineerType"]));
                    objCommand.ExecuteNonQuery();
                }
                // Only the view is released. The table it sorted belongs to the caller's dataset
                // and keeps the renumbered SortNum values.
                dv.Dispose();
                dv = null;
                #endregion
 
                #region 取项目业绩
                // Project and equipment rows get SortNum 1, 2, 3… in their table order, and any
                // incoming sort value is ignored.
                int i_ProjectNum = 0;
                // Each table is looked up by name. If ds lacks the table, the indexer returns null
                // and reading Rows throws, which rolls back everything written so far.
                foreach (DataRow dr in ds.Tables["GS_DQBranchProject"].Rows)
                {
                    i_ProjectNum++;
                    objCommand.Parameters.Clear();
                    objCommand.CommandText = strProSql;
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", Guid.NewGuid().ToString("B")));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@ProjectNum", dr["ProjectNum"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@OpName", dr["OpName"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@OpSize", dr["OpSize"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Bdate", dr["Bdate"],2));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Edate", dr["Edate"],2));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@ComDate", dr["ComDate"],2));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@MassResult", dr["MassResult"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Memo", dr["Memo"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", i_ProjectNum));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@DworkPhaseNum", dr["DWorkPhaseNum"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@OpTypeNum", dr["OpTypeNum"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundNum", dr["TradeBoundNum"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@ProlevelNum", dr["ProlevelNum"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@ProvinceNum", dr["ProvinceNum"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@CityNum", dr["CityNum"]));
                    objCommand.ExecuteNonQuery();
                }
                #endregion

                #region 取设备情况
                // The equipment counter is separate from the project counter, so each table is
                // numbered on its own.
                int i_equipNum = 0;
                foreach (DataRow dr in ds.Tables["GS_DQBranchEquip"].Rows)
                {
                    i_equipNum++;
                    objCommand.Parameters.Clear();
                    objCommand.CommandText = strSbSql;
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", Guid.NewGuid().ToString("B")));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@EquipNum", dr["EquipNum"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@EquipName", dr["EquipName"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Spec", dr["Spec"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@EquipCount", dr["EquipCount"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Perform", dr["Perform"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Memo", dr["Memo"]));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", i_equipNum));
                    objCommand.ExecuteNonQuery();
                }
                #endregion

                #region 取附件信息
                // Scan attachments are inserted with their type and picture taken from the dataset
                // row.
                foreach(DataRow dr in ds.Tables["GS_DQBranchScan"].Rows)
                {
                    objCommand.Parameters.Clear();
                    objCommand.CommandText = strScanSql;
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", Guid.NewGuid().ToString("B")));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@ScanTypeNum", dr["ScanTypeNum"]));
                    // The picture value is passed exactly as read from the row, whatever type the
                    // dataset holds.
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@ScanPic", dr["ScanPic"]));
                    objCommand.ExecuteNonQuery();
                }
                #endregion

                // Commit happens only after every table has been written. Any exception before
                // this point rolls back the upload record and all the detail rows together.
                objTransaction.Commit();

                // The finally block still runs after this return, so on success the transaction
                // and command are also disposed and the connection is closed.
                return true;
            }
            catch (Exception ex)
            {
                // The transaction is null only if the failure came before BeginTransaction. In
                // that case there is nothing to roll back.
                if (objTransaction != null)
                    objTransaction.Rollback();

                // Only the exception message reaches the caller, and the method returns false
                // instead of throwing.
                strID = strOldID;
                // By now strID holds the caller's original value again, so a failed save never
                // returns a number whose rows were rolled back. If Rollback itself throws, that
                // exception leaves the method instead of this false result.
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (objReader != null)
                {
                    // The reader is released only when one was created; Close runs before Dispose.
                    objReader.Close();
                    objReader.Dispose();
                }

                // By this point Commit or Rollback has already run, so disposing the transaction
                // only releases it.
                if (objTransaction != null)
                    objTransaction.Dispose();
                // The command is disposed after the transaction it was bound to.
                if (objCommand != null)
                    objCommand.Dispose();
                if (dt != null)
                    dt.Dispose();
                // The locals are set to null after disposal, so nothing later in the method can
                // reach the released objects.
                objCommand = null;
                objTransaction = null;
                objReader = null;
                // The connection is always closed here, whether the save succeeded or failed.
                m_UserInfo.CloseDbDataAdapter(objAdapter);
                m_UserInfo.CloseConnection();
            }
        }
        #endregion

    }
}
