/*
 * Saves one annual check submission, held in a DataSet of seven tables, as a single case under one
 * database transaction. SaveBJApYearCheckData2 first builds a bar code from the corp code, the
 * current year-month and a six-digit running number. It then either inserts a new tbUpfile row
 * (when strID is empty or "-1") or refreshes the existing row and moves it to a new number. Next
 * it deletes the case's child rows and re-inserts the DataSet rows table by table, assigning
 * SortNum for several of them. Any exception rolls the work back, restores strID and reports the
 * message through strErrMsg.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Epdm.OperationLogic;
using System.IO.Compression;
using System.Net.Mail;
using System.Windows.Forms;
using Common;
namespace Epdm.OperationLogic
{
    public partial class OutProRecordManagerClass
    {


        

        #region 保存北京项目信息
        /// <summary>
        /// 保存北京项目信息
        /// </summary>
        public bool SaveBJApYearCheckData2(ref string strID, string strUpFileName, string strCaseYear,
             DataSet ds, out string strErrMsg)
        {
            // strErrMsg stays empty on success; on failure it carries either the InitConnection
            // message or the caught exception's message.
            strErrMsg = "";

            // The transaction and command are declared outside the try so that catch and finally
            // can roll back and dispose whatever was created before a failure.
            BelralinTransaction belralinTran = null;
            BelralinCommand belralinCmd = null;
            BelralinDataAdapter belralinAdapter = null;
            object countObj = null;
            string strNewUpFileNum = "";
            // Kept so the catch block can hand the caller's original case number back when a step
            // fails after strID has been replaced.
            string strOrigID = strID;

            // Mixes string.Format slots with a parameter: {0} takes the new UpFileNum, {1} the
            // UpFileTypeNum value 19, {3} the timestamp text and {4} the user id, while the file
            // name goes in through @UpFileName. Placeholder {2} does not appear, so the file name
            // passed as that argument is not formatted into the text.
            string strIns_tbUp = "insert into tbUpfile(UpFileNum,UpFileTypeNum,UpFileName,CreateDate,UserNum) values({0},{1},@UpFileName,'{3}',{4})";

            // The column list and the @-parameter list must stay in the same order and count. The
            // CorpBasicInfo loop supplies every parameter named here, with @CaseNum, @BarCode and
            // @CaseYear taken from this method rather than from the row.
            string strIns_BJ_RCSHZ_CorpBasicInfo = "INSERT INTO BJ_RCSHZ_CorpBasicInfo(CaseNum,CorpName,EconTypeNum," +
                "PrincipalUnitNum,CorpCode,StateNum,LegalManDuty,LegalMan,ChiefMan,ChiefEduLevel,ChiefTechTitle,ChiefLearnSpec,ChiefQualification,ChiefWorkYear," +
                     "RegPrin,Postalcode,Address,OfficePhone," +
                     "FirstBirthYear,CorpBirthYear,FaxNO,Homepage,LicenseNum,EMAIL," +
                     "CorpIntro,CorpFeature,OwnerCity,AdminAreaNum,AdminAreaName,CityNum,CorpRegStateNum,CorpRegAddress,CorpRegPostCode,LinkManMobile," +
                     "BarCode,CaseYear,DeclareDate) values(@CaseNum,@CorpName,@EconTypeNum," +
                     "@PrincipalUnitNum,@CorpCode,@StateNum,@LegalManDuty,@LegalMan,@ChiefMan,@ChiefEduLevel,@ChiefTechTitle,@ChiefLearnSpec,@ChiefQualification,@ChiefWorkYear," +
                     "@RegPrin,@Postalcode,@Address,@OfficePhone," +
                     "@FirstBirthYear,@CorpBirthYear,@FaxNO,@Homepage,@LicenseNum,@EMAIL," +
                     "@CorpIntro,@CorpFeature,@OwnerCity,@AdminAreaNum,@AdminAreaName,@CityNum,@CorpRegStateNum,@CorpRegAddress,@CorpRegPostCode,@LinkManMobile," +
                     "@BarCode,@CaseYear,@DeclareDate)";

            // One record per DataSet row of BJ_RCSHZ_ForeignCorpInfo, all filed under the current
            // case number.
            string strIns_BJ_RCSHZ_ForeignCorpInfo = "insert into BJ_RCSHZ_ForeignCorpInfo(CaseNum,ForeignInfoNum," +
                     "ForeignNational,ForeignRegPin,ForeignPinUnit) " +
                     "values(@CaseNum,@ForeignInfoNum," +
                     "@ForeignNational,@ForeignRegPin,@ForeignPinUnit)";

            // SortNum here is not read from the row; the insert loop numbers the certificates 1,
            // 2, 3 and so on in DataTable order.
            string strIns_BJ_RCSHZ_CorpCertInfo = "insert into BJ_RCSHZ_CorpCertInfo(CaseNum,CertNum,CertCode,CertTypeNum,TitleLevel,AwardDate,AwardDepart,CertEffectDate," +
                     "memo,IsTempLevel,CertTradeRange,CertStatusNum,CopyNumber,IsNewAp,SortNum) values(@CaseNum,@CertNum,@CertCode,@CertTypeNum,@TitleLevel,@AwardDate,@AwardDepart,@CertEffectDate," +
                     "@memo,@IsTempLevel,@CertTradeRange,@CertStatusNum,@CopyNumber,@IsNewAp,@SortNum)";

            // Rows go in as given, with only CaseNum replaced by the current case number and no
            // SortNum column at all.
            string strIns_BJ_RCSHZ_CertListInfo = "insert into BJ_RCSHZ_CertListInfo(CaseNum,CertListNum,CertNum,LeadArtNum,IsPriTrade,TradeBoundNum,TradeTypeNum,TradeName,IsTempLevel,AvailableDate,TitleLevel) " +
                     "values(@CaseNum,@CertListNum,@CertNum,@LeadArtNum,@IsPriTrade,@TradeBoundNum,@TradeTypeNum,@TradeName,@IsTempLevel,@AvailableDate,@TitleLevel)";

            // Same shape as strIns_RegUserInfo below, except that this one stores UserType while
            // the other stores RegEngineerTypeNum, RegCertNum and RegSealNum.
            string strIns_BJ_RCSHZ_UserInfo = "insert into BJ_RCSHZ_UserInfo(CaseNum,UserNum,IDCard,UserName,TechTitleNum,NationNum,Sex,EduLevelNum,BirthDay,FinishSchool,Degree,LearnSpeciality,SpecialityName,NOWSPECIALITYBDATE,NATIVEPLACE,SortNum,IDTypeNum,WorkThingNum,Picture,Qualification,UserType,Age,WorkYear) values " +
                 "(@CaseNum,@UserNum,@IDCard,@UserName,@TechTitleNum,@NationNum,@Sex,@EduLevelNum,@BirthDay,@FinishSchool,@Degree,@LearnSpeciality,@SpecialityName,@NOWSPECIALITYBDATE,@NATIVEPLACE,@SortNum,@IDTypeNum,@WorkThingNum,@Picture,@Qualification,@UserType,@Age,@WorkYear)";

            // SortNum is filled from the number the Op loop writes into each row after sorting,
            // not from what the caller supplied.
            string strIns_BJ_RCSHZ_Op = "insert into BJ_RCSHZ_Op(CaseNum,OpNum,OpCode,OpName,TradeBoundNum,BuildArea,ProLevelName" +
                 ",OpSize,Bdate,Edate,UserNum,BuildAddress,DworkPhaseNum,BargainCode,OpTypeNum,SortNum,SGTSerialNum,SGTRecordNum," +
                 "ArmyInnerOp,FinishInvest,ComDate,ProjectType,Memo)  values(@CaseNum,@OpNum,@OpCode,@OpName,@TradeBoundNum,@BuildArea,@ProLevelName" +
                 ",@OpSize,@Bdate,@Edate,@UserNum,@BuildAddress,@DworkPhaseNum,@BargainCode,@OpTypeNum,@SortNum,@SGTSerialNum,@SGTRecordNum," +
                 "@ArmyInnerOp,@FinishInvest,@ComDate,@ProjectType,@Memo)";

            // Filled from the RegUserInfo view sorted by RegEngineerTypeNum, with SortNum
            // renumbered in that order.
            string strIns_RegUserInfo = "insert into BJ_RCSHZ_RegUserInfo(CaseNum,UserNum,IDCard,UserName,TechTitleNum,NationNum,Sex,EduLevelNum,BirthDay,FinishSchool,Degree,LearnSpeciality,SpecialityName,NOWSPECIALITYBDATE,NATIVEPLACE,SortNum,IDTypeNum,WorkThingNum,Picture,Qualification,RegEngineerTypeNum,Age,WorkYear,RegCertNum,RegSealNum) values " +
                 "(@CaseNum,@UserNum,@IDCard,@UserName,@TechTitleNum,@NationNum,@Sex,@EduLevelNum,@BirthDay,@FinishSchool,@Degree,@LearnSpeciality,@SpecialityName,@NOWSPECIALITYBDATE,@NATIVEPLACE,@SortNum,@IDTypeNum,@WorkThingNum,@Picture,@Qualification,@RegEngineerTypeNum,@Age,@WorkYear,@RegCertNum,@RegSealNum)";


            // Built in two parts. The first is a prefix of corp code, year-month and the fixed
            // digits "23". The second is a six-digit running number found from the highest bar
            // code already stored with that prefix.
            string strBarCode = "";

         


            // If the connection cannot be opened, the method returns at once with InitConnection's
            // message. The try/finally below is never entered, so nothing is closed or disposed on
            // this path.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return false;
            }
            try
            {
                // This single command carries every statement in the method; only its text,
                // parameters and transaction change along the way.
                belralinCmd = m_UserInfo.CreateCommand();
                // Every bar code issued for this corp code in the same year-month shares this
                // prefix, so the running number restarts for each new month.
                strBarCode = m_UserInfo.FullCorpCode + DateTime.Now.ToString("yyyyMM") + "23";
                // The LIKE pattern is the prefix followed by %, and MAX compares the stored codes
                // as text. Because the codes this method builds end in a fixed six-digit number,
                // text order matches numeric order among them.
                belralinCmd.CommandText = "Select Max(BarCode) from BJ_RCSHZ_CorpBasicInfo where BarCode like @BarCode";
                belralinCmd.Parameters.Clear();
                belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strBarCode + "%", -1));
                // Runs before BeginTransaction, so this lookup is not part of the transaction that
                // later writes the code.
                countObj = belralinCmd.ExecuteScalar();
                belralinCmd.Parameters.Clear();
                string strFlowCode = "";
                int i;
                // When no code exists for this prefix (null, DBNull or empty text), the running
                // number starts at 000001.
                if (countObj == null || countObj == DBNull.Value || countObj.ToString() == "")
                {
                    strFlowCode = "000001";
                }
                else
                {
                    strFlowCode = countObj.ToString();
                    // Only the last six characters are the running number; the prefix ahead of
                    // them is discarded before parsing.
                    strFlowCode = strFlowCode.Substring(strFlowCode.Length - 6);
                    i = int.Parse(strFlowCode);
                    i++;
                    // Adding 1000000 and then dropping the first digit zero-pads to six places. A
                    // stored suffix 000041 parses to 41, becomes 42, then 1000042, and
                    // Substring(1) yields 000042.
                    i = 1000000 + i;
                    strFlowCode = i.ToString().Substring(1);
                }

                // strBarCode now holds the full code, which is written to every CorpBasicInfo row
                // inserted below.
                strBarCode += strFlowCode;
                // True means strID names an existing tbUpfile row to refresh and renumber; the
                // new-record branch sets it to false.
                bool bUpdate = true;


                #region 开启事务
                // Everything from here on commits or rolls back together: the upload record, the
                // deletes and all the inserts.
                belralinTran = m_UserInfo.BeginTransaction();
                // The command was created before the transaction, so it must be bound to it
                // explicitly before any further statement runs.
                belralinCmd.Transaction = belralinTran;
                #endregion



                // An empty or -1 case number means a new submission, so a tbUpfile row is created
                // first to supply the case number.
                if (strID == "" || strID == "-1")
                {
                    // The next number is MAX + 1, read inside the transaction. A NULL result or a
                    // maximum of 0 or less gives 1; for example, a maximum of 57 gives 58.
                    belralinCmd.CommandText = "select max(upfileNum) from tbupfile";
                    countObj = belralinCmd.ExecuteScalar();
                    if (countObj != null && countObj != DBNull.Value && int.Parse(countObj.ToString()) > 0)
                        strNewUpFileNum = (int.Parse(countObj.ToString()) + 1).ToString();
                    else
                        strNewUpFileNum = "1";

                    // The timestamp is formatted as yyyy-MM-dd HH:mm:ss and quoted into the SQL
                    // text, and the user id is placed in unquoted.
                    strIns_tbUp = string.Format(strIns_tbUp, strNewUpFileNum, 19,
                        strUpFileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), m_UserInfo.UserID);
                    //新增tbUpload记录
                    belralinCmd.CommandText = strIns_tbUp;
                    // Clearing first leaves only @UpFileName on this insert.
                    belralinCmd.Parameters.Clear();
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName, -1));
                    belralinCmd.ExecuteNonQuery();

                    // From here on, strID is the new case number, used by the deletes and by every
                    // insert that follows.
                    strID = strNewUpFileNum;

                    // Set to false so the refresh-and-renumber block below is skipped for a row
                    // that was created just now.
                    bUpdate = false;

                }


                // One @CaseNum parameter serves all seven deletes, since only CommandText changes
                // between them.
                belralinCmd.Parameters.Clear();
                belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));

                // Every child table is cleared for the case before the re-insert. A save therefore
                // replaces the stored rows with exactly what the DataSet holds, rather than adding
                // to them.
                belralinCmd.CommandText = "delete from BJ_RCSHZ_UserInfo where CaseNum=@CaseNum";
                belralinCmd.ExecuteNonQuery();

                belralinCmd.CommandText = "delete from BJ_RCSHZ_RegUserInfo where CaseNum=@CaseNum";
                belralinCmd.ExecuteNonQuery();

                belralinCmd.CommandText = "delete from BJ_RCSHZ_Op  where CaseNum=@CaseNum";
                belralinCmd.ExecuteNonQuery();

                belralinCmd.CommandText = "delete from BJ_RCSHZ_CorpCertInfo where CaseNum=@CaseNum";
                belralinCmd.ExecuteNonQuery();

                belralinCmd.CommandText = "delete from BJ_RCSHZ_CertListInfo where CaseNum=@CaseNum";
                belralinCmd.ExecuteNonQuery();

                belralinCmd.CommandText = "delete from BJ_RCSHZ_ForeignCorpInfo where CaseNum=@CaseNum";
                belralinCmd.ExecuteNonQuery();

                belralinCmd.CommandText = "delete from BJ_RCSHZ_CorpBasicInfo where CaseNum=@CaseNum";
                belralinCmd.ExecuteNonQuery();


                // Only for an existing case: its tbUpfile row is refreshed and then moved to a
                // fresh number. The deletes above have already run under the old number.
                if (bUpdate)
                {

                    // Clear drops the deletes' @CaseNum before it is added again alongside
                    // @UpFileName.
                    belralinCmd.Parameters.Clear();
                    // {0} is the user id and {1} the current timestamp; SENDSUCCESSTIME is reset
                    // to NULL on every resave.
                    belralinCmd.CommandText = string.Format("update tbUpFile set CreateDate='{1}',UserNum={0},UpfileName=@UpFileName,SENDSUCCESSTIME=null where UpFileNum=@CaseNum",
                        m_UserInfo.UserID, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName, -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));

                    // Updates the row while it still has its old number; the renumbering follows.
                    belralinCmd.ExecuteNonQuery();


                    belralinCmd.Parameters.Clear();
                    // Uses the same MAX + 1 rule as a new record, so a resaved case ends up with
                    // the highest UpFileNum. For example, case 12 with a table maximum of 57
                    // becomes 58.
                    belralinCmd.CommandText = "select max(upfileNum) from tbupfile";
                    countObj = belralinCmd.ExecuteScalar();
                    if (countObj != null && countObj != DBNull.Value && int.Parse(countObj.ToString()) > 0)
                        strNewUpFileNum = (int.Parse(countObj.ToString()) + 1).ToString();
                    else
                        strNewUpFileNum = "1";


                    // The parameters hold only the @CaseNum added next, because Clear ran before
                    // the MAX query. The old number in strID locates the row, and the new number
                    // is formatted into the text.
                    belralinCmd.CommandText = string.Format("update  tbupfile set UpFileNum={0} where UpFileNum =@CaseNum ",
                        strNewUpFileNum);
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));

                    belralinCmd.ExecuteNonQuery();

                    // strID is a ref parameter, so the caller receives the renumbered case. If a
                    // later step fails and the method returns false, strID is set back to the value
                    // the caller passed in.
                    strID = strNewUpFileNum;
                }



                // Reads the Rows collection directly, so the DataSet must contain a table with
                // this name; a missing table throws, and the catch rolls everything back. Each row
                // becomes one CorpBasicInfo record.
                foreach (DataRow dr in ds.Tables["BJ_RCSHZ_CorpBasicInfo"].Rows)
                {
                    belralinCmd.Parameters.Clear();
                    belralinCmd.CommandText = strIns_BJ_RCSHZ_CorpBasicInfo;

                    // CaseNum always comes from strID and never from the row, so any CaseNum value
                    // in the row is ignored.
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpName", dr["CorpName"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@EconTypeNum", dr["EconTypeNum"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@PrincipalUnitNum", dr["PrincipalUnitNum"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpCode", dr["CorpCode"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@StateNum", dr["StateNum"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@LegalManDuty", dr["LegalManDuty"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@LegalMan", dr["LegalMan"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@ChiefMan", dr["ChiefMan"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@ChiefEduLevel", dr["ChiefEduLevel"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@ChiefTechTitle", dr["ChiefTechTitle"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@ChiefLearnSpec", dr["ChiefLearnSpec"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@ChiefQualification", dr["ChiefQualification"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@ChiefWorkYear", dr["ChiefWorkYear"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@RegPrin", dr["RegPrin"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@Postalcode", dr["Postalcode"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@Address", dr["Address"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@OfficePhone", dr["OfficePhone"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@FirstBirthYear", dr["FirstBirthYear"], 2));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpBirthYear", dr["CorpBirthYear"], 2));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@FaxNO", dr["FaxNO"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@Homepage", dr["Homepage"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@LicenseNum", dr["LicenseNum"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@EMAIL", dr["EMAIL"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpIntro", dr["CorpIntro"], 1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpFeature", dr["CorpFeature"], 1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", dr["OwnerCity"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@AdminAreaNum", dr["AdminAreaNum"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@AdminAreaName", dr["AdminAreaName"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@CityNum", dr["CityNum"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpRegStateNum", dr["CorpRegStateNum"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpRegAddress", dr["CorpRegAddress"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpRegPostCode", dr["CorpRegPostCode"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@LinkManMobile", dr["LinkManMobile"], -1));
                    // Every row in this loop gets the same bar code computed above, together with
                    // the caseYear argument.
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strBarCode, -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseYear", strCaseYear, -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@DeclareDate", dr["DeclareDate"], 2));


                    belralinCmd.ExecuteNonQuery();
                }

                // Foreign-info rows are copied field for field, with only CaseNum replaced.
                foreach (DataRow dr in ds.Tables["BJ_RCSHZ_ForeignCorpInfo"].Rows)
                {
                    belralinCmd.Parameters.Clear();
                    belralinCmd.CommandText = strIns_BJ_RCSHZ_ForeignCorpInfo;

                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@ForeignInfoNum", dr["ForeignInfoNum"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@ForeignNational", dr["ForeignNational"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@ForeignRegPin", dr["ForeignRegPin"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@ForeignPinUnit", dr["ForeignPinUnit"], -1));

                    belralinCmd.ExecuteNonQuery();


                }
                // sortNum is reused by each later numbered table and reset to 0 before each of
                // those loops.
                int sortNum = 0;
                foreach (DataRow dr in ds.Tables["BJ_RCSHZ_CorpCertInfo"].Rows)
                {
                    // Incremented before use, so numbering starts at 1. Three certificate rows get
                    // SortNum values 1, 2 and 3 in table order.
                    sortNum++;
                    belralinCmd.Parameters.Clear();
                    belralinCmd.CommandText = strIns_BJ_RCSHZ_CorpCertInfo;

                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@CertNum", dr["CertNum"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@CertCode", dr["CertCode"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@CertTypeNum", dr["CertTypeNum"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevel", dr["TitleLevel"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@AwardDate", dr["AwardDate"], 2));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@AwardDepart", dr["AwardDepart"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@CertEffectDate", dr["CertEffectDate"], 2));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@memo", dr["memo"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@IsTempLevel", dr["IsTempLevel"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@CertTradeRange", dr["CertTradeRange"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@CertStatusNum", dr["CertStatusNum"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@CopyNumber", dr["CopyNumber"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@IsNewAp", dr["IsNewAp"], -1));
                    // The counter is stored here, not any SortNum value the row may carry.
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", sortNum, -1));

                    belralinCmd.ExecuteNonQuery();
                }

                // Certificate list rows are not numbered; each keeps the CertNum its DataSet row
                // already holds.
                foreach (DataRow dr in ds.Tables["BJ_RCSHZ_CertListInfo"].Rows)
                {
                    belralinCmd.Parameters.Clear();
                    belralinCmd.CommandText = strIns_BJ_RCSHZ_CertListInfo;

                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@CertListNum", dr["CertListNum"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@CertNum", dr["CertNum"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@LeadArtNum", dr["LeadArtNum"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@IsPriTrade", dr["IsPriTrade"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundNum", dr["TradeBoundNum"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeTypeNum", dr["TradeTypeNum"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeName", dr["TradeName"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@IsTempLevel", dr["IsTempLevel"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@AvailableDate", dr["AvailableDate"], 2));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevel", dr["TitleLevel"], -1));

                    belralinCmd.ExecuteNonQuery();
                }




                // A DataView sets the insert and numbering order without reordering the DataTable
                // itself. With its default row-state filter, it also leaves out rows marked
                // deleted.
                DataView dv = new DataView(ds.Tables["BJ_RCSHZ_UserInfo"]);
                dv.Sort = "SpecialityName asc,TechTitleNum asc";
                sortNum = 0;
                // Rows are sorted by SpecialityName, then TechTitleNum. Two rows with speciality A
                // and title numbers 3 and 1, plus one with speciality B, are numbered A/1 as 1,
                // A/3 as 2 and B as 3.
                foreach (DataRowView dr in dv)
                {
                    sortNum++;
                    // SortNum is written back into the caller's DataSet row and then read for the
                    // parameter. The view is not sorted on SortNum, so this write does not move
                    // rows during enumeration. The written values stay in the DataSet even if the
                    // save later fails.
                    dr["SortNum"] = sortNum;
                    belralinCmd.Parameters.Clear();
                    belralinCmd.CommandText = strIns_BJ_RCSHZ_UserInfo;

                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["IDCard"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleNum", dr["TechTitleNum"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@NationNum", dr["NationNum"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@Sex", dr["Sex"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@EduLevelNum", dr["EduLevelNum"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@BirthDay", dr["BirthDay"], 2));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@FinishSchool", dr["FinishSchool"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@Degree", dr["Degree"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@LearnSpeciality", dr["LearnSpeciality"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@SpecialityName", dr["SpecialityName"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@NOWSPECIALITYBDATE", dr["NOWSPECIALITYBDATE"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@NATIVEPLACE", dr["NATIVEPLACE"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", dr["SortNum"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@IDTypeNum", dr["IDTypeNum"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@WorkThingNum", dr["WorkThingNum"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@Picture", dr["Picture"], 1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@Qualification", dr["Qualification"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@UserType", dr["UserType"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@Age", dr["Age"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@WorkYear", dr["WorkYear"], -1));
                    belralinCmd.ExecuteNonQuery();
                }

                // Each view is disposed, and the variable is reused for the next table.
                dv.Dispose();
                dv = null;


                // Registered staff get their own numbering from 1, ordered only by
                // RegEngineerTypeNum.
                dv = new DataView(ds.Tables["BJ_RCSHZ_RegUserInfo"]);
                dv.Sort = "RegEngineerTypeNum asc";
                sortNum = 0;
                foreach (DataRowView dr in dv)
                {
                    sortNum++;
                    // As with the staff above, the number is stored in the row before it becomes
                    // the @SortNum parameter.
                    dr["SortNum"] = sortNum;
                    belralinCmd.Parameters.Clear();
                    belralinCmd.CommandText = strIns_RegUserInfo;

                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["IDCard"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleNum", dr["TechTitleNum"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@NationNum", dr["NationNum"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@Sex", dr["Sex"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@EduLevelNum", dr["EduLevelNum"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@BirthDay", dr["BirthDay"], 2));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@FinishSchool", dr["FinishSchool"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@Degree", dr["Degree"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@LearnSpeciality", dr["LearnSpeciality"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@SpecialityName", dr["SpecialityName"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@NOWSPECIALITYBDATE", dr["NOWSPECIALITYBDATE"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@NATIVEPLACE", dr["NATIVEPLACE"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", dr["SortNum"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@IDTypeNum", dr["IDTypeNum"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@WorkThingNum", dr["WorkThingNum"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@Picture", dr["Picture"], 1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@Qualification", dr["Qualification"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", dr["RegEngineerTypeNum"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@Age", dr["Age"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@WorkYear", dr["WorkYear"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@RegCertNum", dr["RegCertNum"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@RegSealNum", dr["RegSealNum"], -1));
                    belralinCmd.ExecuteNonQuery();
                }

                dv.Dispose();
                dv = null;




                // Projects are numbered by ProjectType, then optypenum, then TradeBoundNum. The
                // lowercase optypenum still resolves to the OpTypeNum column, because DataTable
                // column lookup falls back to a case-insensitive match.
                dv = new DataView(ds.Tables["BJ_RCSHZ_Op"]);
                dv.Sort = "ProjectType asc,optypenum asc,TradeBoundNum asc";
                sortNum = 0;
                foreach (DataRowView dr in dv)
                {
                    sortNum++;
                    // The counter goes into the DataSet row first, and the @SortNum parameter
                    // below reads it back from there.
                    dr["SortNum"] = sortNum;
                    belralinCmd.Parameters.Clear();
                    belralinCmd.CommandText = strIns_BJ_RCSHZ_Op;

                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", dr["OpNum"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@OpCode", dr["OpCode"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@OpName", dr["OpName"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundNum", dr["TradeBoundNum"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@BuildArea", dr["BuildArea"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@ProLevelName", dr["ProLevelName"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@OpSize", dr["OpSize"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@Bdate", dr["Bdate"], 2));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@Edate", dr["Edate"], 2));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@BuildAddress", dr["BuildAddress"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@DworkPhaseNum", dr["DWorkPhaseNum"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainCode", dr["BargainCode"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@OpTypeNum", dr["OpTypeNum"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", dr["SortNum"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@SGTSerialNum", dr["SGTSerialNum"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@SGTRecordNum", dr["SGTRecordNum"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@ArmyInnerOp", dr["ArmyInnerOp"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@FinishInvest", dr["FinishInvest"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@ComDate", dr["ComDate"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@ProjectType", dr["ProjectType"], -1));
                    belralinCmd.Parameters.Add(m_UserInfo.CreateParamter("@Memo", dr["Memo"], -1));
                    belralinCmd.ExecuteNonQuery();
                }

                // Commit happens only after all seven tables are written; returning true leaves
                // strID holding the final case number.
                belralinTran.Commit();

                return true;
            }
            catch (Exception E)
            {
                // A failure before BeginTransaction leaves belralinTran null, and there is nothing to
                // roll back.
                if (belralinTran != null)
                    belralinTran.Rollback();
                // Restores the caller's value, since strID may already hold a number that the
                // rollback has just undone.
                strID = strOrigID;
                // Only the exception message is passed back; the exception itself is not rethrown.
                strErrMsg = E.Message;
                return false;
            }
            finally
            {
                // Runs on success and on failure alike, after Commit or Rollback, releasing the
                // transaction and command before the connection is closed.
                if (belralinTran != null)
                    belralinTran.Dispose();
                if (belralinCmd != null)
                    belralinCmd.Dispose();
                belralinCmd = null;
                belralinTran = null;
                // belralinAdapter is never assigned in this method, so a null adapter is passed here.
                m_UserInfo.CloseDbDataAdapter(belralinAdapter);
                // Closes the connection opened by InitConnection; this finally block runs for
                // every outcome once the try has been entered.
                m_UserInfo.CloseConnection();
            }
        }
        #endregion



       
    }



    




}
