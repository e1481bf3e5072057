/*
 * Saves one case, held in a DataSet, into the database as a single transaction, giving it a bar
 * code and an upload-file number. It first derives the next bar code from the corporation code,
 * the current month and the highest bar code already stored. It then either inserts a new tbUpfile
 * row or, for an existing ID, updates that row and moves it to a fresh maximum-plus-one number.
 * Rows already stored under the case number are deleted from the seven case tables, and rows from
 * seven named dataset tables are inserted in a fixed order under the resulting number. Any
 * exception rolls the transaction back, restores the caller's ID and returns the message.
 */
using System;
using System.Data;

namespace Epdm.OperationLogic
{
    public partial class OutProRecordManagerClass
    {
        /// <summary>
        /// strID is both input and output: "" or "-1" asks for a new record, and any other value is
        /// treated as an existing tbUpfile number. On success strID holds the number the case was
        /// finally stored under, which is new in both cases. On failure it is reset to the value
        /// passed in and strErrMsg carries the exception text. The dataset must contain the tables
        /// tbXJCaseAptitude, tbXJCaseBasicInfo, tbXJCaseCertInfo, tbXJCaseBranchHead, tbXJCaseUser,
        /// tbXJCaseProject and tbXJCaseEquip. A missing table makes the indexer return null, and
        /// the resulting exception rolls everything back.
        /// </summary>
        public bool SaveXinJiangBranchRecordData(ref string strID,string strUpFileName,string strCaseYear,string strOwnerCity,DataSet ds, out string strErrMsg)
        {
            strErrMsg = "";

            // Kept so the catch block can hand the caller back its original ID after the ID has
            // been reassigned part-way through.
            string strOldID = strID;
            BelralinTransaction tran = null;
            BelralinCommand cmd = null;
            BelralinDataReader dr = null;
            BelralinDataAdapter da = null;
            object objvalue = null;
            DataTable dstemp = null;
            string id = "";
            // The template places only format arguments 0, 1, 3 and 4; the file name and city
            // reach the statement through the @UpFileName and @OwnerCity parameters instead.
            string sqlUpFile="insert into tbUpfile(UpFileNum,UpFileTypeNum,UpFileName,CreateDate,UserNum,OwnerCity) values({0},{1},@UpFileName,'{3}',{4},@OwnerCity)";
            string sqlCertInfo="INSERT INTO tbXJCaseCertInfo(AppCertNum,TradeTypeNum,TradeBoundNum,TitleLevelNum,CertNum,CertEffectDate,SortNum,CaseNum) values(@AppCertNum,@TradeTypeNum,@TradeBoundNum,@TitleLevelNum,@CertNum,@CertEffectDate,@SortNum,@CaseNum)";
            string sqlAptitude="INSERT INTO tbXJCaseAptitude(AppCertNum,TradeTypeNum,TradeBoundNum,TitleLevelNum,CaseNum) values(@AppCertNum,@TradeTypeNum,@TradeBoundNum,@TitleLevelNum,@CaseNum)";
            string sqlProject="insert into tbXJCaseProject(ProjectNum,ProjectType,OpName,ComDate,OpSize,EconDesignBDate,EconDesignEDate,MassResult,BuildCorpName,OpInvest,SGTCensorResult,SortNum,CityNum,CaseNum,StructType)  values(@ProjectNum,@ProjectType,@OpName,@ComDate,@OpSize,@EconDesignBDate,@EconDesignEDate,@MassResult,@BuildCorpName,@OpInvest,@SGTCensorResult,@SortNum,@CityNum,@CaseNum,@StructType)";
            string sqlEquip = "insert into tbXJCaseEquip(EquipNum,EquipName,Spec,EquipCount,Perform,[Memo],SortNum,CaseNum) values(@EquipNum,@EquipName,@Spec,@EquipCount,@Perform,@Memo,@SortNum,@CaseNum)";
            string strSQL="insert into tbXJCaseUser(TechTitleNum,CaseUserNum,UserName,Sex,Age,SpecialityNum,IDCard,SortNum,CaseNum,RegEngineerTypeNum) values (@TechTitleNum,@CaseUserNum,@UserName,@Sex,@Age,@SpecialityNum,@IDCard,@SortNum,@CaseNum,@RegEngineerTypeNum)";
            string sqlBasicInfo="INSERT INTO tbXJCaseBasicInfo(CaseNum,CaseYear,CorpName,Address,LinkPhone,Postalcode,LicenseNum,RegPrin,OwnerDepart,CorpProperty,LegalMan,LegalManDuty,LegalManTitleName,CorpCMan,CorpCManDuty,CorpCManTitleName,CertLevelCertNum,OwnerCity,XJAddress,XJLinkPhone,XJPostCode,LegalManProxy,LegalManProxyDuty,LegalManProxyTitleName,XJTechMan,XJTechManDuty,XJTechManTitleName,TechManTotle,TechManHighEngineer,TechManEngineer,TechManAssistEngineer,AArchitect,BArchitect,AStruct,BStruct,YanTuEngineer,BarCode,AptitudeContent,DeclareDate,StateNum,PrincipalUnitNum,LegalManPhone,CorpCManPhone,TechManElse,XJLicenseNum,XJDengJiHao,CorpBasicAlter,RegUserAlter,XJLinkMan,Equip1,Equip2,Equip3,Elec1,Elec2,Chemical,CorpCode,CityNum,CityName) VALUES(@CaseNum,@CaseYear,@CorpName,@Address,@LinkPhone,@Postalcode,@LicenseNum,@RegPrin,@OwnerDepart,@CorpProperty,@LegalMan,@LegalManDuty,@LegalManTitleName,@CorpCMan,@CorpCManDuty,@CorpCManTitleName,@CertLevelCertNum,@OwnerCity,@XJAddress,@XJLinkPhone,@XJPostCode,@LegalManProxy,@LegalManProxyDuty,@LegalManProxyTitleName,@XJTechMan,@XJTechManDuty,@XJTechManTitleName,@TechManTotle,@TechManHighEngineer,@TechManEngineer,@TechManAssistEngineer,@AArchitect,@BArchitect,@AStruct,@BStruct,@YanTuEngineer,@BarCode,@AptitudeContent,@DeclareDate,@StateNum,@PrincipalUnitNum,@LegalManPhone,@CorpCManPhone,@TechManElse,@XJLicenseNum,@XJDengJiHao,@CorpBasicAlter,@RegUserAlter,@XJLinkMan,@Equip1,@Equip2,@Equip3,@Elec1,@Elec2,@Chemical,@CorpCode,@CityNum,@CityName)";
            string sqlBranchUser= "INSERT INTO tbXJCaseBranchHead(UserNum,UserName,BirthDay,Age,Duty,IDCard,LinkPhone,TechTitleName,UserImage,UserType,CaseNum,LinkMobile,RegEngineerTypeName,SexName,NationName) values(@UserNum,@UserName,@BirthDay,@Age,@Duty,@IDCard,@LinkPhone,@TechTitleName,@UserImage,@UserType,@CaseNum,@LinkMobile,@RegEngineerTypeName,@SexName,@NationName)";
            string strCorpCode="";
            string strBarCode="";
            string strCode="";

            int i = 0;
            // This call sits outside the try, so a failure returns here with InitConnection's
            // message and the finally block, which closes the connection, does not run.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                
                // One command object is reused for every statement below, which is why each
                // statement first clears the parameters left by the previous one.
                cmd = m_UserInfo.CreateCommand();
               
                // These reads run before BeginTransaction and are not part of it. If the query
                // returns no row, objvalue is null and ToString throws; the catch then finds tran
                // still null and skips the rollback.
                cmd.CommandText = "Select FullCorpCode from tbCorpBasicInfo";
                objvalue = cmd.ExecuteScalar();
                strCorpCode = objvalue.ToString();
                // The prefix is the corporation code, the current year and month, and a fixed
                // suffix. The six-digit running number appended later therefore restarts each
                // month for a given corporation code.
                strBarCode = strCorpCode + System.DateTime.Now.ToString("yyyyMM")+"51";
                // Finds the largest bar code already issued with this prefix. Because all of them
                // share the prefix and end in six digits, the text maximum is also the numeric
                // maximum.
                cmd.CommandText=string.Format("Select Max(BarCode) from tbXJCaseBasicInfo where BarCode like '{0}%'",strBarCode);
                objvalue=cmd.ExecuteScalar();
                // No matching bar code this month starts the sequence at 000001.
                if ((objvalue == null) || (objvalue == DBNull.Value) || (objvalue.ToString() == ""))
                    strCode = "000001";
                else
                {
                    // Takes the last six digits, adds one, and zero-pads by adding 1000000 and
                    // dropping the leading digit. For example, "…000041" gives 41, then 42, then
                    // 1000042, then "000042".
                    strCode = objvalue.ToString();
                    strCode = strCode.Substring(strCode.Length - 6);
                    i = int.Parse(strCode);
                    i++;
                    i = 1000000 + i;
                    strCode = i.ToString().Substring(1);
                }
                strBarCode=strBarCode+strCode;
              
                // blnNew is true when an existing ID was passed in, and it selects the
                // update-and-renumber branch below. The new-record branch clears it, so the name
                // reads inverted relative to its use.
                bool blnNew = true;
                // Every write from here on runs inside this transaction, so the commit at the end
                // or the rollback in the catch applies to all of them together.
                tran = m_UserInfo.BeginTransaction();
                cmd.Transaction = tran;
                if ((strID == "") || (strID == "-1"))
                {
                    
                    // The next upload number is the current maximum plus one, or 1 when the table
                    // is empty or its maximum is not positive. For example, a maximum of 57 gives
                    // "58". A non-integer value makes int.Parse throw, which rolls back.
                    cmd.CommandText = "select max(upfileNum) from tbupfile";
                    objvalue = cmd.ExecuteScalar();
                    if ((objvalue != null) && (objvalue != DBNull.Value)&&( int.Parse(objvalue.ToString())>0))
                        id = (int.Parse(objvalue.ToString()) + 1).ToString();
                    else
                        id ="1";
                    // Fills in the new number, the fixed type value, the timestamp and the current
                    // user ID; the timestamp is written as a quoted literal.
                    sqlUpFile = string.Format(sqlUpFile,id,10,strUpFileName,System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),m_UserInfo.UserID,strOwnerCity);
              
                    cmd.CommandText = sqlUpFile;
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity, -1));
                    cmd.ExecuteNonQuery();
                    // From here on strID holds the new number, so the deletes and inserts below
                    // use it.
                    strID=id;
                    blnNew = false;
                }
                // A single @CaseNum parameter serves all seven deletes, which only change
                // CommandText. This clears any rows stored under strID before the fresh rows are
                // inserted, so a repeated save replaces the case rather than adding to it.
                cmd.Parameters.Clear();
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                cmd.CommandText = "delete from tbXJCaseAptitude where CaseNum=@CaseNum";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "delete from tbXJCaseUser  where CaseNum=@CaseNum";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "delete from tbXJCaseEquip where CaseNum=@CaseNum";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "delete from tbXJCaseProject where CaseNum=@CaseNum";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "delete from tbXJCaseBasicInfo where CaseNum=@CaseNum";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "delete from tbXJCaseBranchHead where CaseNum=@CaseNum";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "delete from tbXJCaseCertInfo where CaseNum=@CaseNum";
                cmd.ExecuteNonQuery();
                // The deletes above ran under the old number for an existing ID. The renumbering
                // below then moves the tbUpfile row, and all inserts afterwards use the new
                // number.
                cmd.Parameters.Clear();
                if (blnNew)
                {
                    // Format argument 0 (strID) is not placed in the text; the row is matched
                    // through @UpFileNum instead. Argument 1 is the user ID and argument 2 the
                    // timestamp. SENDSUCCESSTIME is reset to null on every re-save.
                    cmd.CommandText =string.Format( "update tbUpFile set CreateDate='{2}',UserNum={1},UpfileName=@UpFileName,SENDSUCCESSTIME=null,OwnerCity=@OwnerCity where UpFileNum=@UpFileNum",strID,m_UserInfo.UserID,System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")); 
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID, -1));
              
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                    // The row being renumbered is itself counted in this maximum, so the new
                    // number is always above the old one. For example, if ID 12 is saved while the
                    // maximum is 40, the row becomes 41.
                    cmd.CommandText = "select max(upfileNum) from tbupfile";
                    objvalue = cmd.ExecuteScalar();
                    if ((objvalue != null) && (objvalue != DBNull.Value) && (int.Parse(objvalue.ToString()) > 0))
                        id = (int.Parse(objvalue.ToString()) + 1).ToString();
                    else
                        id = "1";
                    // Moves the existing tbUpfile row to the new number. Child rows are not
                    // updated here; the deletes above already removed them under the old number.
                    cmd.CommandText = string.Format("update  tbupfile set UpFileNum={0} where UpFileNum =@UpFileNum ", id);
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID, -1));
                    
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                    // strID now carries the renumbered ID back to the caller and into every insert
                    // that follows.
                    strID = id;
             
                }
                // Accumulates a readable summary of all aptitude rows, which is stored in
                // tbXJCaseBasicInfo.AptitudeContent.
                string CorpIndexPresent = "";
                #region 单位资质 tbXJCaseAptitude
                foreach(DataRow dr1 in ds.Tables["tbXJCaseAptitude"].Rows)
                {
                    // Each entry is type, then bound in full-width brackets if one is present,
                    // then level, ending with a full-width semicolon. Example:
                    // "TypeA（BoundX）Level1；TypeB Level2；".
                    if (dr1["TradeBoundName"].ToString().Trim() != "")
                        CorpIndexPresent = CorpIndexPresent + dr1["TradeTypeName"] + "（" + dr1["TradeBoundName"].ToString() + "）" + dr1["TitleLevelName"].ToString() + "；";
                    else
                        CorpIndexPresent = CorpIndexPresent + dr1["TradeTypeName"] + dr1["TitleLevelName"].ToString() + "；";
                    cmd.Parameters.Clear();
                    // Each row's AppCertNum is the table-wide maximum plus one, queried again per
                    // row. Inside the transaction, each insert therefore sees the previous one and
                    // numbers run consecutively. The value is written back into the caller's
                    // DataRow, and a rollback does not undo that change.
                    cmd.CommandText = "select max(AppCertNum) from tbXJCaseAptitude";
                    objvalue = cmd.ExecuteScalar();
                    if ((objvalue != null) && (objvalue != DBNull.Value) && (int.Parse(objvalue.ToString()) > 0))
                        dr1["AppCertNum"] = int.Parse(objvalue.ToString()) + 1;
                    else
                        dr1["AppCertNum"] = 1;
                    cmd.CommandText = sqlAptitude;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AppCertNum", dr1["AppCertNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeTypeNum", dr1["TradeTypeNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundNum", dr1["TradeBoundNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevelNum", dr1["TitleLevelNum"], -1));
                    cmd.ExecuteNonQuery();
                }
                // Every entry ends with "；", so a non-empty summary always has that as its last
                // character. It is swapped for "。", turning the example above into
                // "TypeA（BoundX）Level1；TypeB Level2。".
                if (CorpIndexPresent.Trim() != "")
                {
                    CorpIndexPresent = CorpIndexPresent.Substring(0, CorpIndexPresent.Length - 1) + "。";
                }
                #endregion
                
                #region 基本情况 tbXJCaseBasicInfo
                // Each row of this table becomes one row for the case. All such rows share the
                // same bar code and aptitude summary computed above.
                foreach (DataRow dr1 in ds.Tables["tbXJCaseBasicInfo"].Rows)
                {
                    cmd.Parameters.Clear();
                    cmd.CommandText =  sqlBasicInfo;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                    // CaseYear and OwnerCity come from the method arguments rather than from the
                    // row; CaseNum, BarCode and AptitudeContent are computed in this method.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseYear", strCaseYear, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpName",dr1["CorpName"],-1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Address", dr1["Address"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LinkPhone", dr1["LinkPhone"], -1));

                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Postalcode", dr1["Postalcode"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LicenseNum", dr1["LicenseNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegPrin", dr1["RegPrin"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OwnerDepart", dr1["OwnerDepart"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpProperty", dr1["CorpProperty"], -1));

                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LegalMan", dr1["LegalMan"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LegalManDuty", dr1["LegalManDuty"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LegalManTitleName", dr1["LegalManTitleName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpCMan", dr1["CorpCMan"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpCManDuty", dr1["CorpCManDuty"], -1));

                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpCManTitleName", dr1["CorpCManTitleName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CertLevelCertNum", dr1["CertLevelCertNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity, -1));
                    
                    
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@XJAddress", dr1["XJAddress"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@XJLinkPhone", dr1["XJLinkPhone"], -1));

                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@XJPostCode", dr1["XJPostCode"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LegalManProxy", dr1["LegalManProxy"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LegalManProxyDuty", dr1["LegalManProxyDuty"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LegalManProxyTitleName", dr1["LegalManProxyTitleName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@XJTechMan", dr1["XJTechMan"], -1));

                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@XJTechManDuty", dr1["XJTechManDuty"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@XJTechManTitleName", dr1["XJTechManTitleName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechManTotle", dr1["TechManTotle"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechManHighEngineer", dr1["TechManHighEngineer"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechManEngineer", dr1["TechManEngineer"], -1));

                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechManAssistEngineer", dr1["TechManAssistEngineer"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AArchitect", dr1["AArchitect"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BArchitect", dr1["BArchitect"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AStruct", dr1["AStruct"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BStruct", dr1["BStruct"], -1));

                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@YanTuEngineer", dr1["YanTuEngineer"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strBarCode, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeContent", CorpIndexPresent, -1));
                    // DeclareDate, like BirthDay and the project dates below, is passed with 2 as
                    // CreateParamter's third argument, while most values use -1.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@DeclareDate",dr1["DeclareDate"] , 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@StateNum", dr1["StateNum"], -1));

                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PrincipalUnitNum", dr1["PrincipalUnitNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LegalManPhone", dr1["LegalManPhone"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpCManPhone", dr1["CorpCManPhone"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechManElse", dr1["TechManElse"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@XJLicenseNum", dr1["XJLicenseNum"], -1));

                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@XJDengJiHao", dr1["XJDengJiHao"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpBasicAlter", dr1["CorpBasicAlter"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegUserAlter", dr1["RegUserAlter"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@XJLinkMan", dr1["XJLinkMan"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Equip1", dr1["Equip1"], -1));

                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Equip2", dr1["Equip2"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Equip3", dr1["Equip3"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Elec1", dr1["Elec1"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Elec2", dr1["Elec2"], -1));

                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Chemical", dr1["Chemical"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpCode", dr1["CorpCode"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CityNum", dr1["CityNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CityName", dr1["CityName"], -1));
                    cmd.ExecuteNonQuery();
                }
                #endregion
                #region 资质资格证书 tbXJCaseCertInfo
                // AppCertNum is allocated the same way as for aptitudes, but from
                // tbXJCaseCertInfo's own maximum, and is also written back into the row. SortNum
                // is taken from the row as supplied.
                foreach(DataRow dr1 in ds.Tables["tbXJCaseCertInfo"].Rows)
                {
                    cmd.Parameters.Clear();
                    cmd.CommandText = "select max(AppCertNum) from tbXJCaseCertInfo";
                    objvalue = cmd.ExecuteScalar();
                    if ((objvalue != null) && (objvalue != DBNull.Value) && (int.Parse(objvalue.ToString()) > 0))
                        dr1["AppCertNum"] = int.Parse(objvalue.ToString()) + 1;
                    else
                        dr1["AppCertNum"] = 1;
                    cmd.CommandText =sqlCertInfo;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AppCertNum", dr1["AppCertNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeTypeNum",dr1["TradeTypeNum"] , -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundNum", dr1["TradeBoundNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevelNum", dr1["TitleLevelNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CertNum", dr1["CertNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CertEffectDate", dr1["CertEffectDate"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", dr1["SortNum"], -1));
                    cmd.ExecuteNonQuery();
                }
                #endregion

                #region 主要技术负责人 tbXJCaseBranchHead
                  // Rows are inserted as given, with UserNum taken from the row rather than
                  // allocated here. Only CaseNum is overridden.
                  foreach(DataRow drMajorUser in ds.Tables["tbXJCaseBranchHead"].Rows)
                  {
                    cmd.Parameters.Clear();
                    cmd.CommandText = sqlBranchUser;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", drMajorUser["UserNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", drMajorUser["UserName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BirthDay",drMajorUser["BirthDay"] , 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Age", drMajorUser["Age"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Duty", drMajorUser["Duty"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", drMajorUser["IDCard"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LinkPhone", drMajorUser["LinkPhone"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleName", drMajorUser["TechTitleName"], -1));

                    // UserImage is the only value passed with 1 as the third argument.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserImage", drMajorUser["UserImage"], 1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserType", drMajorUser["UserType"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LinkMobile", drMajorUser["LinkMobile"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeName", drMajorUser["RegEngineerTypeName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SexName", drMajorUser["SexName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@NationName", drMajorUser["NationName"], -1));
                    cmd.ExecuteNonQuery();
                  }
                #endregion
                #region 人员
                // Users are stored in the order given by this sort, and SortNum is renumbered 1..n
                // to match it regardless of the incoming values.
                DataView dv = new DataView(ds.Tables["tbXJCaseUser"]);
                dv.Sort = "SpecialityNum asc,TechTitleNum asc";
                int intSort = 0;
                foreach (DataRowView drUser in dv)
                {
                    
                    intSort ++ ;
                    // The assignment goes through the view into the underlying row, so the
                    // caller's dataset sees the new SortNum. Because SortNum is not a sort key,
                    // writing it does not reorder the view during the loop.
                    drUser["SortNum"] =intSort;
                    cmd.Parameters.Clear();
                    cmd.CommandText = strSQL;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseUserNum", drUser["CaseUserNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", drUser["UserName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Sex", drUser["Sex"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Age", drUser["Age"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum",drUser["RegEngineerTypeNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleNum", drUser["TechTitleNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SpecialityNum", drUser["SpecialityNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", drUser["IDCard"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", drUser["SortNum"], -1));
                    cmd.ExecuteNonQuery();
                }
                #endregion
                #region 工程业绩

                dv = new DataView(ds.Tables["tbXJCaseProject"]);
                // Descending order gives SortNum 1 to the project with the latest EconDesignBDate;
                // the value is written back into the row as for users.
                dv.Sort = "EconDesignBDate desc";
                intSort = 0;
                foreach (DataRowView drProject in dv)
                {
                    intSort ++;
                    drProject["SortNum"] = intSort;
                    cmd.Parameters.Clear();
                    cmd.CommandText = sqlProject;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ProjectNum", drProject["ProjectNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ProjectType", drProject["ProjectType"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpName", drProject["OpName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ComDate", drProject["ComDate"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpSize", drProject["OpSize"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EconDesignBDate", drProject["EconDesignBDate"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EconDesignEDate", drProject["EconDesignEDate"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@MassResult", drProject["MassResult"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", drProject["SortNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BuildCorpName", drProject["BuildCorpName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpInvest", drProject["OpInvest"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CityNum", drProject["CityNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SGTCensorResult", drProject["SGTCensorResult"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@StructType", drProject["StructType"], -1));
           
                    cmd.ExecuteNonQuery();
                }
                dv.Dispose();
                dv = null;
                #endregion
                #region 主要机械
                // Equipment keeps the table's own row order. Its SortNum comes from this counter
                // and, unlike users and projects, is not written back into the row.
                int tempSort = 0;
                foreach (DataRow dr1 in ds.Tables["tbXJCaseEquip"].Rows)
                {
                    tempSort++;
                    cmd.Parameters.Clear();
                    cmd.CommandText = sqlEquip;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EquipNum", dr1["EquipNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EquipName", dr1["EquipName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Spec", dr1["Spec"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EquipCount", dr1["EquipCount"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Perform", dr1["Perform"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Memo", dr1["Memo"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", tempSort, -1));
                    cmd.ExecuteNonQuery();
                }
                #endregion
                // Only reached when every statement has succeeded. The finally block still runs
                // after the return and closes the connection.
                tran.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // tran is null when the failure came from the bar-code queries, before the
                // transaction began, and then there is nothing to roll back.
                if (tran != null)
                    tran.Rollback();
                // The caller gets its original ID back even if strID was reassigned before the
                // failure. Values already written into dataset rows (AppCertNum, SortNum) stay
                // changed.
                strID = strOldID;
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // Runs on both success and failure once InitConnection has succeeded. It releases
                // the command and transaction, then closes the adapter and the connection.
                if (dr != null)
                {
                    dr.Close();
                    dr.Dispose();
                }
                if (tran != null)
                    tran.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                if (dstemp != null)
                    dstemp.Dispose();
                cmd = null;
                tran = null;
                dr = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
            }
        }
    }
}
