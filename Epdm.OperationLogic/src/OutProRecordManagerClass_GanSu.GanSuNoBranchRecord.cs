/*
 * Saves one branch-free Gansu record from a DataSet as one upload entry, inside one database
 * transaction. First it builds a barcode from the corporation code, the current year and month,
 * the type code 30 and a six-digit sequence. Next it either inserts a new tbUpfile row or updates
 * and renumbers the existing one. Then it clears old detail rows and inserts one
 * GS_DQCorpBasicInfo row per basic-info row and one GS_DQBranchScan row per scan row. On success
 * the caller gets the final upload number through strID; on any exception the work is rolled back
 * and strID is put back to its incoming value.
 */
namespace Epdm.OperationLogic
{
    using System;
    using System.Data;
    using System.Runtime.CompilerServices;

    public partial class OutProRecordManagerClass_GanSu
    {
        /// <summary>
        /// Returns true only after commit; false comes with strErrMsg set, from either
        /// InitConnection or the caught exception. strID is read as the existing upload number
        /// unless it is empty or "-1", and on success it holds the number the record now has, which
        /// differs from the incoming one in both branches.
        /// </summary>
        public bool SaveGanSuNoBranchRecordData(ref string strID,string strCaseYear, string strUpFileName, string strOwnerCity, DataSet ds, out string strErrMsg)
        {
            strErrMsg = "";
            // Kept so the catch block can hand the caller back exactly the id it passed in, even
            // after the id was reassigned mid-transaction.
            string strOldID = strID;
            BelralinTransaction transaction = null;
            BelralinCommand command = null;
            BelralinDataReader reader = null;
            BelralinDataAdapter adapter = null;
            object obj2 = null;
            DataTable schemaTable = null;
            string str = "";
            // Placeholders {0}, {1}, {3} and {4} are filled by string.Format later; UpFileName and
            // OwnerCity stay as named parameters, so the unused format arguments {2} and {5} never
            // appear in the text.
            string str2 = "insert into tbUpfile(UpFileNum,UpFileTypeNum,UpFileName,CreateDate,UserNum,OwnerCity) values({0},{1},@UpFileName,'{3}',{4},@OwnerCity)";
            string str3 = "INSERT INTO GS_DQCorpBasicInfo(Row_GUID,CaseYear,RecordNum,CorpName,LegalMan,LegalManDuty,LegalManTitle,TechMan,TechManDuty,TechManTitle,Address,PostCode,LinkPhone,LinkMan,LicenseNum,RegPrin,PrincipalUnitNum,CertTradeRange,TotalPeople,TechPeople,HTitle,MTitle,BTitle,TechBackbone,AArchitecture,BArchitecture,AStruct,BStruct,Geotech,SheBeiReg,DianQiReg,ElseRegPeople,BarCode,CorpCode,StateNum,OwnerCity,ReportDate,CityNum,CityName,localReceiveAdvice,localReceiveStatusName,localReceiveDate,localProCaseAdvice,localCaseDate,localCaseStatusName,IsBranch,GrantDate,LicenseExpiryDate,GrantSector,CertNum,GrantDateTwo,LicenseExpiryDateTwo,GrantSectorTwo,CertNumTwo,CertTradeRangeTwo,GrantDateThree,LicenseExpiryDateThree,GrantSectorThree,CertNumThree,CertTradeRangeThree,GrantDateFour,LicenseExpiryDateFour,GrantSectorFour,CertNumFour,CertTradeRangeFour)  values(@Row_GUID,@CaseYear,@RecordNum,@CorpName,@LegalMan,@LegalManDuty,@LegalManTitle,@TechMan,@TechManDuty,@TechManTitle,@Address,@PostCode,@LinkPhone,@LinkMan,@LicenseNum,@RegPrin,@PrincipalUnitNum,@CertTradeRange,@TotalPeople,@TechPeople,@HTitle,@MTitle,@BTitle,@TechBackbone,@AArchitecture,@BArchitecture,@AStruct,@BStruct,@Geotech,@SheBeiReg,@DianQiReg,@ElseRegPeople,@BarCode,@CorpCode,@StateNum,@OwnerCity,@ReportDate,@CityNum,@CityName,@localReceiveAdvice,@localReceiveStatusName,@localReceiveDate,@localProCaseAdvice,@localCaseDate,@localCaseStatusName,@IsBranch,@GrantDate,@LicenseExpiryDate,@GrantSector,@CertNum,@GrantDateTwo,@LicenseExpiryDateTwo,@GrantSectorTwo,@CertNumTwo,@CertTradeRangeTwo,@GrantDateThree,@LicenseExpiryDateThree,@GrantSectorThree,@CertNumThree,@CertTradeRangeThree,@GrantDateFour,@LicenseExpiryDateFour,@GrantSectorFour,@CertNumFour,@CertTradeRangeFour)";
            string str4 = "insert into GS_DQBranchScan(Row_GUID,ScanTypeNum,ScanPic,RecordNum) values(@Row_GUID,@ScanTypeNum,@ScanPic,@RecordNum)";
            string str5 = "";
            string str6 = "";
            string str7 = "";
            int num = 0;
            // If the connection cannot be opened, the method returns here with InitConnection's
            // message, before the try block, so nothing runs in the finally block.
            if (!this.m_UserInfo.InitConnection(out strErrMsg))
            {
                return false;
            }
            try
            {
                //获取企业代码
                command = this.m_UserInfo.CreateCommand();                
                // ExecuteScalar returns the first column of the first row; if tbCorpBasicInfo is
                // empty, obj2 is null, the ToString call throws, and the catch block reports it
                // with no transaction to roll back.
                command.CommandText = "Select FullCorpCode from tbCorpBasicInfo";
                obj2 = command.ExecuteScalar();
                str5 = obj2.ToString();
                // The barcode prefix is the corporation code, then the year and month as yyyyMM,
                // then the fixed "30"; the six-digit sequence is appended below.
                str6 = str5 + System.DateTime.Now.ToString("yyyyMM") + "30";
                // Because every sequence is exactly six digits after the same prefix, the string
                // maximum returned by Max equals the numeric maximum, so the next number can be
                // read from its tail.
                command.CommandText = string.Format("Select Max(BarCode) from GS_DQCorpBasicInfo where BarCode like '{0}%'", str6);
                obj2 = command.ExecuteScalar();
                // No earlier barcode with this prefix this month means the sequence starts at
                // 000001.
                if ((obj2 == null) || (obj2 == DBNull.Value) || (obj2.ToString() == ""))
                {
                    str7 = "000001";
                }
                else
                {
                    str7 = obj2.ToString();
                    // Takes only the last six characters, the sequence part, regardless of how
                    // long the corporation code is.
                    str7 = str7.Substring(str7.Length - 6);
                    num = int.Parse(str7);
                    num++;
                    // Adding 1,000,000 and then dropping the leading digit zero-pads to six
                    // places: a last barcode ending 000041 gives 41, then 42, then 1000042, then
                    // "000042". A last sequence of 999999 gives 2000000 and so "000000".
                    num = 0xf4240 + num;
                    str7 = num.ToString().Substring(1);
                }
                // str6 now holds the full barcode; it is shared by every basic-info row inserted
                // below.
                str6 = str6 + str7;

                //保存事项=========================================
                bool flag = true;
                // The transaction starts only after the barcode is computed, so the two barcode
                // queries run outside it.
                transaction = this.m_UserInfo.BeginTransaction();
               
                 // Every later statement on this command runs inside the transaction, so the
                 // commit or rollback at the end covers the upload row, the deletes, the
                 // renumbering and all inserts.
                 command.Transaction = transaction;
                // An empty id or "-1" means no upload row exists yet, so one is created; flag is
                // cleared so the update-and-renumber branch below is skipped.
                if ((strID == "") || (strID == "-1"))
                {
                    command.CommandText = "select max(upfileNum) from tbupfile";
                    obj2 = command.ExecuteScalar();
                    // The next number is the current maximum plus one: a maximum of 17 gives "18";
                    // no rows, NULL or a maximum of 0 gives "1".
                    if ((obj2 != null) && ((obj2 != DBNull.Value) && (int.Parse(obj2.ToString()) > 0)))
                    {
                        str = (int.Parse(obj2.ToString()) + 1).ToString();
                    }
                    else
                    {
                        str = "1";
                    }
                    // Only the new number, the type code 30, the timestamp and the user id are
                    // formatted into the SQL text; the name and city are bound as parameters on
                    // the next lines.
                    str2 = string.Format(str2, new object[] { str, 30, strUpFileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), this.m_UserInfo.UserID, strOwnerCity });
                    command.CommandText = str2;
                    command.Parameters.Clear();
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@UpFileName", strUpFileName, -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity, -1));
                    command.ExecuteNonQuery();
                    // From here on strID is the new upload number, so the deletes and inserts
                    // below use it.
                    strID = str;
                    flag = false;
                }
                command.Parameters.Clear();
                // Existing basic-info and scan rows for this record are removed first, so
                // re-saving replaces them rather than duplicating them. These deletes use the old
                // id, before any renumbering.
                command.CommandText = "delete from GS_DQCorpBasicInfo where RecordNum=@RecordNum";
                // One @RecordNum parameter is shared by both delete statements, which is why the
                // list is not cleared between them.
                command.Parameters.Add(this.m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                command.ExecuteNonQuery();
                command.CommandText = "delete from GS_DQBranchScan where RecordNum=@RecordNum";
                command.ExecuteNonQuery();
                // Taken only when the caller passed an existing upload number: its tbUpFile row is
                // refreshed and then moved to a new, higher number.
                if (flag)
                {
                    command.Parameters.Clear();
                    // Only {1} (user id) and {2} (timestamp) appear in the format string; the
                    // name, city and upload number are passed as parameters, and SENDSUCCESSTIME
                    // is reset to null on each re-save.
                    command.CommandText = string.Format("update tbUpFile set CreateDate='{2}',UserNum={1},UpfileName=@UpFileName,SENDSUCCESSTIME=null,OwnerCity=@OwnerCity where UpFileNum=@UpFileNum", new object[] { strID, this.m_UserInfo.UserID, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), strUpFileName, strOwnerCity });
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@UpFileName", strUpFileName, -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity, -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@UpFileNum", strID, -1));
                    command.ExecuteNonQuery();
                    command.Parameters.Clear();
                    // The maximum is read again after the update. The existing row itself counts
                    // toward it, so the new number is always above the current one.
                    command.CommandText = "select max(upfileNum) from tbupfile";
                    obj2 = command.ExecuteScalar();
                    if ((obj2 != null) && ((obj2 != DBNull.Value) && (int.Parse(obj2.ToString()) > 0)))
                    {
                        str = (int.Parse(obj2.ToString()) + 1).ToString();
                    }
                    else
                    {
                        str = "1";
                    }
                    // Renumbers the existing upload row in place; strID then switches to the new
                    // number, so the detail rows inserted below are filed under it and the caller
                    // receives it through the ref parameter.
                    command.CommandText = string.Format("update  tbupfile set UpFileNum={0} where UpFileNum =@OldUpFileNum ", str);
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@OldUpFileNum", strID, -1));
                    command.ExecuteNonQuery();
                    strID = str;
                }
                // DataTableCollection returns null for a missing table name, so a DataSet without
                // GS_DQCorpBasicInfo throws here and the whole save rolls back. An empty table
                // inserts no basic-info rows but still commits.
                foreach (DataRow row in ds.Tables["GS_DQCorpBasicInfo"].Rows)
                {
                    #region GS_DQCorpBasicInfo[1]
                    // Parameters are cleared and rebuilt for every row because the same command
                    // object runs each statement in turn.
                    command.Parameters.Clear();
                    command.CommandText = str3;
                    // Each inserted row gets a fresh GUID in the braced "B" format, even when the
                    // same record is saved again.
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@Row_GUID", Guid.NewGuid().ToString("B"), -1));
                    // A missing or empty case year falls back to the current calendar year as a
                    // four-digit string.
                    if (!string.IsNullOrEmpty(strCaseYear))
                        command.Parameters.Add(this.m_UserInfo.CreateParamter("@CaseYear", strCaseYear, -1));
                    else
                        command.Parameters.Add(this.m_UserInfo.CreateParamter("@CaseYear", System.DateTime.Now.Year.ToString(), -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@CorpName", row["CorpName"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@LegalMan", row["LegalMan"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@LegalManDuty", row["LegalManDuty"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@LegalManTitle", row["LegalManTitle"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@TechMan", row["TechMan"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@TechManDuty", row["TechManDuty"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@TechManTitle", row["TechManTitle"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@Address", row["Address"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@PostCode", row["PostCode"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@LinkPhone", row["LinkPhone"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@LinkMan", row["LinkMan"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@LicenseNum", row["LicenseNum"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@RegPrin", row["RegPrin"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@PrincipalUnitNum", row["PrincipalUnitNum"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@CertTradeRange", row["CertTradeRange"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@TotalPeople", row["TotalPeople"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@TechPeople", row["TechPeople"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@HTitle", row["HTitle"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@MTitle", row["MTitle"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@BTitle", row["BTitle"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@TechBackbone", row["TechBackbone"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@AArchitecture", row["AArchitecture"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@BArchitecture", row["BArchitecture"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@AStruct", row["AStruct"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@BStruct", row["BStruct"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@Geotech", row["Geotech"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@SheBeiReg", row["SheBeiReg"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@DianQiReg", row["DianQiReg"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@ElseRegPeople", row["ElseRegPeople"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@CorpCode", row["CorpCode"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@StateNum", row["StateNum"], -1));
                    // OwnerCity and BarCode come from the method arguments and the computed
                    // barcode, not from the row, so every row of this save shares them.
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity, -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@ReportDate", row["ReportDate"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@CityNum", row["CityNum"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@CityName", row["CityName"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@BarCode", str6, -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@localReceiveAdvice", row["localReceiveAdvice"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@localReceiveStatusName", row["localReceiveStatusName"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@localReceiveDate", row["localReceiveDate"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@localProCaseAdvice", row["localProCaseAdvice"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@localCaseDate", row["localCaseDate"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@localCaseStatusName", row["localCaseStatusName"], -1));

                    // IsBranch is written as "1" for every row this method inserts, whatever the
                    // source row holds.
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@IsBranch", "1", -1));
                    // A date whose text equals the minimum-date form "0001/1/1 0:00:00" is stored
                    // as DBNull; any other value is converted and stored as a yyyy-MM-dd string.
                    // The same test repeats for each of the other grant and expiry dates below.
                    if (row["GrantDate"].ToString() != "0001/1/1 0:00:00")
                    {
                        string strDate = System.Convert.ToDateTime(row["GrantDate"]).ToString("yyyy-MM-dd");
                        command.Parameters.Add(this.m_UserInfo.CreateParamter("@GrantDate", strDate, -1));
                    }
                    else
                    {
                        command.Parameters.Add(this.m_UserInfo.CreateParamter("@GrantDate", DBNull.Value, -1));
                    }
                    if (row["LicenseExpiryDate"].ToString() != "0001/1/1 0:00:00")
                    {
                        string strDate = System.Convert.ToDateTime(row["LicenseExpiryDate"]).ToString("yyyy-MM-dd");
                        command.Parameters.Add(this.m_UserInfo.CreateParamter("@LicenseExpiryDate", strDate, -1));
                    }
                    else
                    {
                        command.Parameters.Add(this.m_UserInfo.CreateParamter("@LicenseExpiryDate", DBNull.Value, -1));
                    }
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@GrantSector", row["GrantSector"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@CertNum", row["CertNum"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@CertNumTwo", row["CertNumTwo"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@CertNumThree", row["CertNumThree"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@CertNumFour", row["CertNumFour"], -1));
                    // Second-certificate dates follow the same minimum-date-to-NULL rule as the
                    // first certificate.
                    if (row["LicenseExpiryDateTwo"].ToString() != "0001/1/1 0:00:00")
                    {
                        string strDate = System.Convert.ToDateTime(row["LicenseExpiryDateTwo"]).ToString("yyyy-MM-dd");
                        command.Parameters.Add(this.m_UserInfo.CreateParamter("@LicenseExpiryDateTwo", strDate, -1));
                    }
                    else
                    {
                        command.Parameters.Add(this.m_UserInfo.CreateParamter("@LicenseExpiryDateTwo", DBNull.Value, -1));
                    }
                    if (row["GrantDateTwo"].ToString() != "0001/1/1 0:00:00")
                    {
                        string strDate2 = System.Convert.ToDateTime(row["GrantDateTwo"]).ToString("yyyy-MM-dd");
                        command.Parameters.Add(this.m_UserInfo.CreateParamter("@GrantDateTwo", strDate2, -1));
                    }
                    else
                    {
                        command.Parameters.Add(this.m_UserInfo.CreateParamter("@GrantDateTwo", DBNull.Value, -1));
                    }
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@GrantSectorTwo", row["GrantSectorTwo"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@CertTradeRangeTwo", row["CertTradeRangeTwo"], -1));
                    // Third-certificate dates, same rule as above.
                    if (row["LicenseExpiryDateThree"].ToString() != "0001/1/1 0:00:00")
                    {
                        string strDate3 = System.Convert.ToDateTime(row["LicenseExpiryDateThree"]).ToString("yyyy-MM-dd");
                        command.Parameters.Add(this.m_UserInfo.CreateParamter("@LicenseExpiryDateThree", strDate3, -1));
                    }
                    else
                    {
                        command.Parameters.Add(this.m_UserInfo.CreateParamter("@LicenseExpiryDateThree", DBNull.Value, -1));
                    }
                    if (row["GrantDateThree"].ToString() != "0001/1/1 0:00:00")
                    {
                        string strDate3 = System.Convert.ToDateTime(row["GrantDateThree"]).ToString("yyyy-MM-dd");
                        command.Parameters.Add(this.m_UserInfo.CreateParamter("@GrantDateThree", strDate3, -1));
                    }
                    else
                    {
                        command.Parameters.Add(this.m_UserInfo.CreateParamter("@GrantDateThree", DBNull.Value, -1));
                    }
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@GrantSectorThree", row["GrantSectorThree"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@CertTradeRangeThree", row["CertTradeRangeThree"], -1));
                    // Fourth-certificate dates, same rule as above.
                    if (row["LicenseExpiryDateFour"].ToString() != "0001/1/1 0:00:00")
                    {
                        string strDate4 = System.Convert.ToDateTime(row["LicenseExpiryDateFour"]).ToString("yyyy-MM-dd");
                        command.Parameters.Add(this.m_UserInfo.CreateParamter("@LicenseExpiryDateFour", strDate4, -1));
                    }
                    else
                    {
                        command.Parameters.Add(this.m_UserInfo.CreateParamter("@LicenseExpiryDateFour", DBNull.Value, -1));
                    }
                    if (row["GrantDateFour"].ToString() != "0001/1/1 0:00:00")
                    {
                        string strDate4 = System.Convert.ToDateTime(row["GrantDateFour"]).ToString("yyyy-MM-dd");
                        command.Parameters.Add(this.m_UserInfo.CreateParamter("@GrantDateFour", strDate4, -1));
                    }
                    else
                    {
                        command.Parameters.Add(this.m_UserInfo.CreateParamter("@GrantDateFour", DBNull.Value, -1));
                    }
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@GrantSectorFour", row["GrantSectorFour"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@CertTradeRangeFour", row["CertTradeRangeFour"], -1));

                    // One insert per source row; a failure in any row throws and undoes every row
                    // inserted before it in this call.
                    command.ExecuteNonQuery();
                    #endregion
                }
                // Scan rows are inserted under the same final strID, each with its own GUID;
                // ScanPic is passed through from the row unchanged.
                foreach (DataRow row in ds.Tables["GS_DQBranchScan"].Rows)
                {
                    #region GS_DQBranchScan【2】
                    command.Parameters.Clear();
                    command.CommandText = str4;
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@Row_GUID", Guid.NewGuid().ToString("B"), -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@ScanTypeNum", row["ScanTypeNum"], -1));
                    command.Parameters.Add(this.m_UserInfo.CreateParamter("@ScanPic", row["ScanPic"], -1));
                    command.ExecuteNonQuery();
                    #endregion
                }
               
                // Commit happens only after every statement has succeeded, so the upload row, the
                // deletes and the inserts become visible together.
                transaction.Commit();

                return true;
            }
            catch (Exception exception)
            {
                // The transaction is null if the failure came from the barcode queries, which ran
                // before it began; otherwise everything since BeginTransaction is undone.
                if (transaction != null)
                {
                    transaction.Rollback();
                }
                // Restores the caller's id, because strID may already hold a new or renumbered
                // number that the rollback has removed from the database.
                strID = strOldID;
                strErrMsg = exception.Message;
                return false;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
                if (transaction != null)
                {
                    // Disposal runs on both the commit and the rollback paths.
                    transaction.Dispose();
                }
                if (command != null)
                {
                    command.Dispose();
                }
                if (schemaTable != null)
                {
                    schemaTable.Dispose();
                }
                command = null;
                transaction = null;
                reader = null;
                // The connection opened by InitConnection is closed on every path that entered the
                // try block, whether the save committed or failed.
                this.m_UserInfo.CloseDbDataAdapter(adapter);
                this.m_UserInfo.CloseConnection();
            }
        }
    }
}
