/*
 * Saves one yearly check submission into the database inside a single transaction, reading seven
 * tables from a DataSet. A header row in tbUpFile is keyed by a numeric UpFileNum, and that number
 * is also the CaseNum of every detail row written here. A new submission takes the next free
 * number. For an existing submission, all of its detail rows are deleted, its header is refreshed
 * and then moved to the next free number, and every detail table is written again from the
 * DataSet. On success the final number goes back through the ref parameter; on any exception the
 * work is rolled back and the caller's number is restored.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BelralinDataBaseProxy;

namespace Epdm.OperationLogic
{
    public partial class OutProRecordManagerClass
    {

        /// <summary>
        /// Returns true once everything is committed, and strID then holds the UpFileNum the rows
        /// were stored under. An strID of "" or "-1" creates a new submission; any other value is
        /// taken as an existing UpFileNum to overwrite. Each table named below must exist in ds
        /// with the columns read from it. If one is missing, the lookup throws inside the try, the
        /// whole save is rolled back, and the exception message is returned in strErrMsg. A table
        /// with no rows is accepted and leaves that section empty after the deletes.
        /// </summary>
        public bool SaveBJApYearCheckData(ref string strID, string strUpFileName, string strCaseYear, DataSet ds, out string strErrMsg)
        {
            // Set first so every exit path has assigned it; InitConnection below may overwrite it
            // with its own message.
            strErrMsg = "";
            // Kept so the catch block can give the caller back the number it passed in, even
            // though strID is reassigned during the save.
            string strOldID = strID;
            BelralinTransaction objTransaction = null;
            BelralinCommand objCmd = null;
            BelralinDataAdapter objAdapter = null;
            object objMaxID = null;
            string strMAXID = "";

            // Header insert template. string.Format fills {0}, {1}, {3} and {4}. Index {2} is not
            // in the text; the file name goes in through the @UpFileName parameter instead.
            // CreateDate is written as a quoted string.
            string strInsertUpFile = @"insert into tbUpfile(UpFileNum
,UpFileTypeNum
,UpFileName
,CreateDate
,UserNum) values({0},{1},@UpFileName,'{3}',{4})";
            // Each column has a matching parameter. Values come from each row of the
            // BJ_ZZJDJC_CorpBasicInfo table, except CaseNum, BarCode and CaseYear, which this
            // method supplies.
            string strInsertCorpBasicInfo = @"INSERT INTO BJ_ZZJDJC_CorpBasicInfo(
CaseNum
,CorpName
,EconTypeNum
,PrincipalUnitNum
,CorpCode
,StateNum
,LegalManDuty
,LegalMan
,ChiefMan
,ChiefEduLevel
,ChiefTechTitle
,ChiefLearnSpec
,ChiefQualification
,ChiefWorkYear
,RegPrin
,Postalcode
,Address
,OfficePhone
,FirstBirthYear
,CorpBirthYear
,FaxNO
,Homepage
,LicenseNum
,EMAIL
,CorpIntro
,CorpFeature
,OwnerCity
,AdminAreaNum
,AdminAreaName
,CityNum
,CorpRegStateNum
,CorpRegAddress
,CorpRegPostCode
,LinkManMobile
,BarCode
,CaseYear
,DeclareDate
,ValidCode
,QueryNumber
,SheBaoCode
,SheBaoNumber
,ValidCode2
,QueryNumber2
,ValidCode3
,QueryNumber3
,ValidCode4
,QueryNumber4
,ValidCode5
,QueryNumber5
,CreditCode
) 
values(
@CaseNum
,@CorpName
,@EconTypeNum
,@PrincipalUnitNum
,@CorpCode
,@StateNum
,@LegalManDuty
,@LegalMan
,@ChiefMan
,@ChiefEduLevel
,@ChiefTechTitle
,@ChiefLearnSpec
,@ChiefQualification
,@ChiefWorkYear
,@RegPrin
,@Postalcode
,@Address
,@OfficePhone
,@FirstBirthYear
,@CorpBirthYear
,@FaxNO
,@Homepage
,@LicenseNum
,@EMAIL
,@CorpIntro
,@CorpFeature
,@OwnerCity
,@AdminAreaNum
,@AdminAreaName
,@CityNum
,@CorpRegStateNum
,@CorpRegAddress
,@CorpRegPostCode
,@LinkManMobile
,@BarCode
,@CaseYear
,@DeclareDate
,@ValidCode
,@QueryNumber
,@SheBaoCode
,@SheBaoNumber
,@ValidCode2
,@QueryNumber2
,@ValidCode3
,@QueryNumber3
,@ValidCode4
,@QueryNumber4
,@ValidCode5
,@QueryNumber5
,@CreditCode
)";

            // This and the detail templates that follow all take @CaseNum, which binds every row
            // to the header number chosen further down.
            string strInsertForeignCorpInfo = @"insert into BJ_ZZJDJC_ForeignCorpInfo(
CaseNum
,ForeignInfoNum
,ForeignNational
,ForeignRegPin
,ForeignPinUnit
) values(
@CaseNum
,@ForeignInfoNum
,@ForeignNational
,@ForeignRegPin
,@ForeignPinUnit
)";

            // In this template the SortNum value is not read from the row; the method numbers the
            // rows itself.
            string strInsertCorpCertInfo = @"insert into BJ_ZZJDJC_CorpCertInfo(
CaseNum
,CertNum
,CertCode
,CertTypeNum
,TitleLevel
,AwardDate
,AwardDepart
,CertEffectDate
,memo
,IsTempLevel
,CertTradeRange
,CertStatusNum
,CopyNumber
,IsNewAp
,SortNum
) values(
@CaseNum
,@CertNum
,@CertCode
,@CertTypeNum
,@TitleLevel
,@AwardDate
,@AwardDepart
,@CertEffectDate
,@memo
,@IsTempLevel
,@CertTradeRange
,@CertStatusNum
,@CopyNumber
,@IsNewAp
,@SortNum
)";
            string strInsertCertListInfo = @"insert into BJ_ZZJDJC_CertListInfo(
CaseNum
,CertListNum
,CertNum
,LeadArtNum
,IsPriTrade
,TradeBoundNum
,TradeTypeNum
,TradeName
,IsTempLevel
,AvailableDate
,TitleLevel
) values(
@CaseNum
,@CertListNum
,@CertNum
,@LeadArtNum
,@IsPriTrade
,@TradeBoundNum
,@TradeTypeNum
,@TradeName
,@IsTempLevel
,@AvailableDate
,@TitleLevel
)";
            // Staff template; its SortNum is assigned after the rows are sorted through a
            // DataView.
            string strInsertUserInfo = @"insert into BJ_ZZJDJC_UserInfo(
CaseNum
,UserNum
,IDCard
,UserName
,TechTitleNum
,NationNum
,Sex
,EduLevelNum
,BirthDay
,FinishSchool
,Degree
,LearnSpeciality
,SpecialityName
,NOWSPECIALITYBDATE
,NATIVEPLACE
,SortNum
,IDTypeNum
,WorkThingNum
,Picture
,Qualification
,UserType
,Age
,WorkYear
) values (
@CaseNum
,@UserNum
,@IDCard
,@UserName
,@TechTitleNum
,@NationNum
,@Sex
,@EduLevelNum
,@BirthDay
,@FinishSchool
,@Degree
,@LearnSpeciality
,@SpecialityName
,@NOWSPECIALITYBDATE
,@NATIVEPLACE
,@SortNum
,@IDTypeNum
,@WorkThingNum
,@Picture
,@Qualification
,@UserType
,@Age
,@WorkYear
)";
            // Project template; as with staff, SortNum comes from the sorted order rather than
            // from the row.
            string strInsertOp = @"insert into BJ_ZZJDJC_Op(
CaseNum
,OpNum
,OpCode
,OpName
,TradeBoundNum
,BuildArea
,ProLevelName
,OpSize
,Bdate
,Edate
,UserNum
,BuildAddress
,DworkPhaseNum
,BargainCode
,OpTypeNum
,SortNum
,SGTSerialNum
,SGTRecordNum
,ArmyInnerOp
,FinishInvest
,ComDate
,ProjectType
,Memo
) 
values(
@CaseNum
,@OpNum
,@OpCode
,@OpName
,@TradeBoundNum
,@BuildArea
,@ProLevelName
,@OpSize
,@Bdate
,@Edate
,@UserNum
,@BuildAddress
,@DworkPhaseNum
,@BargainCode
,@OpTypeNum
,@SortNum
,@SGTSerialNum
,@SGTRecordNum
,@ArmyInnerOp
,@FinishInvest
,@ComDate
,@ProjectType
,@Memo)";
            // Same columns as the UserInfo template, except that UserType is replaced by
            // RegEngineerTypeNum and RegCertNum and RegSealNum are added at the end.
            string strInsertRegUserInfo = @"insert into BJ_ZZJDJC_RegUserInfo(
CaseNum
,UserNum
,IDCard
,UserName
,TechTitleNum
,NationNum
,Sex
,EduLevelNum
,BirthDay
,FinishSchool
,Degree
,LearnSpeciality
,SpecialityName
,NOWSPECIALITYBDATE
,NATIVEPLACE
,SortNum
,IDTypeNum
,WorkThingNum
,Picture
,Qualification
,RegEngineerTypeNum
,Age
,WorkYear
,RegCertNum
,RegSealNum
) values (
@CaseNum
,@UserNum
,@IDCard
,@UserName
,@TechTitleNum
,@NationNum
,@Sex
,@EduLevelNum
,@BirthDay
,@FinishSchool
,@Degree
,@LearnSpeciality
,@SpecialityName
,@NOWSPECIALITYBDATE
,@NATIVEPLACE
,@SortNum
,@IDTypeNum
,@WorkThingNum
,@Picture
,@Qualification
,@RegEngineerTypeNum
,@Age
,@WorkYear
,@RegCertNum
,@RegSealNum)";

            string strBarCode = "";//跟据主索引生成条形码
            // If the connection cannot be opened, the method returns before the try. strErrMsg
            // then carries InitConnection's message, strID is untouched, and the finally block
            // does not run.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                objCmd = m_UserInfo.CreateCommand();
                // The bar code is a plain concatenation of the user's FullCorpCode, the
                // strCaseYear argument and a fixed suffix. It is identical for every basic-info
                // row written in this call.
                strBarCode = m_UserInfo.FullCorpCode + strCaseYear + "0122000001";

                // True means strID names an existing header. It is cleared when a new header is
                // inserted, so the refresh-and-renumber step below runs only for existing
                // submissions.
                bool bUpdate = true;


                // Every statement below runs through objCmd on this transaction. The header insert
                // or renumbering, the deletes and the inserts therefore commit or roll back
                // together.
                objTransaction = m_UserInfo.BeginTransaction();
                objCmd.Transaction = objTransaction;

                #region 写入tbUpFile
                // New-submission branch, taken for either an empty string or "-1".
                if (strID == "" || strID == "-1")
                {
                    objCmd.CommandText = "select max(upfileNum) from tbupfile";//取最大流水号

                    // The maximum is read inside the same transaction that then inserts the header
                    // with that maximum plus one.
                    objMaxID = objCmd.ExecuteScalar();

                    // Example: a maximum of 41 gives "42". An empty table returns DBNull, and a
                    // maximum of 0 or less also gives "1". A value that is not an integer makes
                    // int.Parse throw, and the catch rolls the save back.
                    if (objMaxID != null && objMaxID != DBNull.Value && int.Parse(objMaxID.ToString()) > 0)
                        strMAXID = (int.Parse(objMaxID.ToString()) + 1).ToString();
                    else
                        strMAXID = "1";

                    // Fills the number, the fixed type 18, the current time as yyyy-MM-dd
                    // HH:mm:ss, and the current UserID into the template. The file name argument
                    // in position 2 is not referenced by it.
                    strInsertUpFile = string.Format(strInsertUpFile, strMAXID, 18, strUpFileName, System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), m_UserInfo.UserID);

                    objCmd.CommandText = strInsertUpFile;
                    objCmd.Parameters.Clear();
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName));
                    objCmd.ExecuteNonQuery();
                    // Cleared so the @UpFileName parameter is not carried into the delete
                    // commands.
                    objCmd.Parameters.Clear();

                    // From here on strID is the new number. If a later step fails, the catch puts
                    // back the caller's value.
                    strID = strMAXID;

                    // The header just inserted is already current, so the refresh and renumbering
                    // below are skipped.
                    bUpdate = false;
                }
                #endregion

                #region 删除旧数据
                //删除旧数据
                objCmd.Parameters.Clear();
                // One @CaseNum parameter serves all seven deletes; only CommandText changes
                // between them. For an existing submission this removes every detail row under its
                // current number before renumbering. For a new one it removes any rows already
                // keyed to the number just taken.
                objCmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID));
                objCmd.CommandText = "delete from BJ_ZZJDJC_UserInfo where CaseNum=@CaseNum";
                objCmd.ExecuteNonQuery();
                objCmd.CommandText = "delete from BJ_ZZJDJC_RegUserInfo where CaseNum=@CaseNum";
                objCmd.ExecuteNonQuery();
                objCmd.CommandText = "delete from BJ_ZZJDJC_Op  where CaseNum=@CaseNum";
                objCmd.ExecuteNonQuery();
                objCmd.CommandText = "delete from BJ_ZZJDJC_CorpCertInfo where CaseNum=@CaseNum";
                objCmd.ExecuteNonQuery();
                objCmd.CommandText = "delete from BJ_ZZJDJC_CertListInfo where CaseNum=@CaseNum";
                objCmd.ExecuteNonQuery();
                objCmd.CommandText = "delete from BJ_ZZJDJC_ForeignCorpInfo where CaseNum=@CaseNum";
                objCmd.ExecuteNonQuery();
                objCmd.CommandText = "delete from BJ_ZZJDJC_CorpBasicInfo where CaseNum=@CaseNum";
                objCmd.ExecuteNonQuery();
                // Cleared so the @CaseNum bound to the old number cannot reach the header update
                // below.
                objCmd.Parameters.Clear();
                #endregion

                // Existing-submission branch: refresh the header, then move it to a new number.
                if (bUpdate)
                {
                    // Sets CreateDate to now and UserNum to the current user, replaces the file
                    // name, and clears SENDSUCCESSTIME. Only {1} and {2} appear in the text; the
                    // number and the name are bound as parameters.
                    objCmd.CommandText = string.Format(@"update tbUpFile set CreateDate='{2}',UserNum={1},UpfileName=@UpFileName,SENDSUCCESSTIME=null where UpFileNum=@UpFileNum"
                            , strID, m_UserInfo.UserID, System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), strUpFileName);
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID));
                    objCmd.ExecuteNonQuery();
                    objCmd.Parameters.Clear();

                    // The header still has its old number when this maximum is read, so the
                    // maximum includes it.
                    objCmd.CommandText = "select max(upfileNum) from tbupfile";//取最大流水号

                    objMaxID = objCmd.ExecuteScalar();

                    // Example: strID "7" with a maximum of 12 moves the header to 13. If strID is
                    // already the maximum, say 12, it still moves to 13. Each save of an existing
                    // submission therefore ends with a number higher than any that existed before.
                    if (objMaxID != null && objMaxID != DBNull.Value && int.Parse(objMaxID.ToString()) > 0)
                        strMAXID = (int.Parse(objMaxID.ToString()) + 1).ToString();
                    else
                        strMAXID = "1";

                    // Only {1}, the new number, is used in the text; the old number is bound
                    // through @UpFileNum.
                    objCmd.CommandText = string.Format("update  tbupfile set UpFileNum={1} where UpFileNum =@UpFileNum ", strID, strMAXID);
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID));
                    objCmd.ExecuteNonQuery();
                    objCmd.Parameters.Clear();

                    // The deletes above used the old number, while the inserts below use this new
                    // one. After the save, none of the seven detail tables keeps rows under the
                    // old number.
                    strID = strMAXID;
                }

                #region 基本信息
                // One insert per basic-info row. The shared command's parameters are cleared and
                // rebuilt for every row so that no value from a previous row or section stays
                // attached.
                foreach (DataRow dr in ds.Tables["BJ_ZZJDJC_CorpBasicInfo"].Rows)
                {
                    objCmd.Parameters.Clear();
                    objCmd.CommandText = strInsertCorpBasicInfo;
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpName", dr["CorpName"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@EconTypeNum", dr["EconTypeNum"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@PrincipalUnitNum", dr["PrincipalUnitNum"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpCode", dr["CorpCode"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@StateNum", dr["StateNum"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@LegalManDuty", dr["LegalManDuty"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@LegalMan", dr["LegalMan"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@ChiefMan", dr["ChiefMan"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@ChiefEduLevel", dr["ChiefEduLevel"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@ChiefTechTitle", dr["ChiefTechTitle"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@ChiefLearnSpec", dr["ChiefLearnSpec"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@ChiefQualification", dr["ChiefQualification"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@ChiefWorkYear", dr["ChiefWorkYear"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@RegPrin", dr["RegPrin"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@Postalcode", dr["Postalcode"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@Address", dr["Address"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@OfficePhone", dr["OfficePhone"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@FirstBirthYear", dr["FirstBirthYear"], 2));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpBirthYear", dr["CorpBirthYear"], 2));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@FaxNO", dr["FaxNO"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@Homepage", dr["Homepage"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@LicenseNum", dr["LicenseNum"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@EMAIL", dr["EMAIL"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpIntro", dr["CorpIntro"], 1));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpFeature", dr["CorpFeature"], 1));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", dr["OwnerCity"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@AdminAreaNum", dr["AdminAreaNum"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@AdminAreaName", dr["AdminAreaName"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@CityNum", dr["CityNum"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpRegStateNum", dr["CorpRegStateNum"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpRegAddress", dr["CorpRegAddress"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpRegPostCode", dr["CorpRegPostCode"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@LinkManMobile", dr["LinkManMobile"]));
                    // BarCode and CaseYear come from this method, so any values held in the row's
                    // own columns with those names are ignored.
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strBarCode));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseYear", strCaseYear));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@DeclareDate", dr["DeclareDate"], 2));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@ValidCode", dr["ValidCode"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@QueryNumber", dr["QueryNumber"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@SheBaoCode", dr["SheBaoCode"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@SheBaoNumber", dr["SheBaoNumber"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@ValidCode2", dr["ValidCode2"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@QueryNumber2", dr["QueryNumber2"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@ValidCode3", dr["ValidCode3"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@QueryNumber3", dr["QueryNumber3"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@ValidCode4", dr["ValidCode4"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@QueryNumber4", dr["QueryNumber4"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@ValidCode5", dr["ValidCode5"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@QueryNumber5", dr["QueryNumber5"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@CreditCode", dr["CreditCode"]));

                    objCmd.ExecuteNonQuery();

                }
                #endregion

                #region 外资企业信息
                // Zero or more rows, each copied column for column under the current number.
                foreach (DataRow dr in ds.Tables["BJ_ZZJDJC_ForeignCorpInfo"].Rows)
                {
                    objCmd.Parameters.Clear();
                    objCmd.CommandText = strInsertForeignCorpInfo;
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@ForeignInfoNum", dr["ForeignInfoNum"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@ForeignNational", dr["ForeignNational"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@ForeignRegPin", dr["ForeignRegPin"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@ForeignPinUnit", dr["ForeignPinUnit"]));

                    objCmd.ExecuteNonQuery();

                }
                #endregion

                #region 取证信息
                // intN is a running count starting at 1. It is reset before each later section
                // that numbers its rows.
                int intN = 0;
                foreach (DataRow dr in ds.Tables["BJ_ZZJDJC_CorpCertInfo"].Rows)
                {
                  
                    intN++;
                    objCmd.Parameters.Clear();
                    objCmd.CommandText = strInsertCorpCertInfo;
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@CertNum", dr["CertNum"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@CertCode", dr["CertCode"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@CertTypeNum", dr["CertTypeNum"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevel", dr["TitleLevel"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@AwardDate", dr["AwardDate"], 2));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@AwardDepart", dr["AwardDepart"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@CertEffectDate", dr["CertEffectDate"], 2));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@memo", dr["memo"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@IsTempLevel", dr["IsTempLevel"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@CertTradeRange", dr["CertTradeRange"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@CertStatusNum", dr["CertStatusNum"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@CopyNumber", dr["CopyNumber"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@IsNewAp", dr["IsNewAp"]));
                    // The stored SortNum follows the DataTable's row order, so three certificate
                    // rows are stored as 1, 2 and 3 whatever their own SortNum column holds.
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", intN));
                    objCmd.ExecuteNonQuery();
                }
                #endregion

                #region 资信标签号
                // Certificate list rows are copied as they are, in table order, with no numbering
                // added.
                foreach (DataRow dr in ds.Tables["BJ_ZZJDJC_CertListInfo"].Rows)
                {
                    objCmd.Parameters.Clear();
                    objCmd.CommandText = strInsertCertListInfo;
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@CertListNum", dr["CertListNum"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@CertNum", dr["CertNum"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@LeadArtNum", dr["LeadArtNum"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@IsPriTrade", dr["IsPriTrade"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundNum", dr["TradeBoundNum"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeTypeNum", dr["TradeTypeNum"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeName", dr["TradeName"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@IsTempLevel", dr["IsTempLevel"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@AvailableDate", dr["AvailableDate"], 2));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevel", dr["TitleLevel"]));

                    objCmd.ExecuteNonQuery();
                }
                #endregion

                #region 非工程人员信息
                // Rows are visited in the view's order: SpecialityName ascending, then
                // TechTitleNum ascending. Example: rows (B,3), (A,5), (A,2) are visited as (A,2),
                // (A,5), (B,3) and numbered 1, 2, 3.
                DataView dv = new DataView(ds.Tables["BJ_ZZJDJC_UserInfo"]);
                dv.Sort = "SpecialityName asc,TechTitleNum asc";
                //按专业类别和职称排序
                intN = 0;
                foreach (DataRowView drv in dv)
                {
                    DataRowView dr = drv;
                    
                    intN++;
                    // The number is written into the caller's DataSet row and then read back from
                    // it as the parameter value. After the call, the dataset therefore shows the
                    // numbers that were stored. SortNum is not a sort key of this view, so the
                    // assignment does not reorder the rows being iterated.
                    dr["SortNum"] = intN;
                    objCmd.Parameters.Clear();
                    objCmd.CommandText = strInsertUserInfo;
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["IDCard"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleNum", dr["TechTitleNum"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@NationNum", dr["NationNum"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@Sex", dr["Sex"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@EduLevelNum", dr["EduLevelNum"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@BirthDay", dr["BirthDay"], 2));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@FinishSchool", dr["FinishSchool"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@Degree", dr["Degree"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@LearnSpeciality", dr["LearnSpeciality"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@SpecialityName", dr["SpecialityName"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@NOWSPECIALITYBDATE", dr["NOWSPECIALITYBDATE"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@NATIVEPLACE", dr["NATIVEPLACE"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", dr["SortNum"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@IDTypeNum", dr["IDTypeNum"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@WorkThingNum", dr["WorkThingNum"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@Picture", dr["Picture"], 1));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@Qualification", dr["Qualification"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@UserType", dr["UserType"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@Age", dr["Age"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@WorkYear", dr["WorkYear"]));

                    objCmd.ExecuteNonQuery();
                }
                // The view is disposed before the same variable takes the next section's view.
                dv.Dispose();
                dv = null;
                #endregion

                #region 工程人员信息
                // Registered staff are ordered by RegEngineerTypeNum alone, so staff of the same
                // type receive consecutive numbers.
                dv = new DataView(ds.Tables["BJ_ZZJDJC_RegUserInfo"]);
                dv.Sort = "RegEngineerTypeNum asc";
                //按申报的证件排序
                intN = 0;
                foreach (DataRowView drv in dv)
                {
                    DataRowView dr = drv;
                    
                    intN++;
                    // As in the previous section, the number is written back into the caller's
                    // row; it is then sent from that row.
                    dr["SortNum"] = intN;
                    objCmd.Parameters.Clear();
                    objCmd.CommandText = strInsertRegUserInfo;
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["IDCard"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleNum", dr["TechTitleNum"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@NationNum", dr["NationNum"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@Sex", dr["Sex"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@EduLevelNum", dr["EduLevelNum"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@BirthDay", dr["BirthDay"], 2));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@FinishSchool", dr["FinishSchool"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@Degree", dr["Degree"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@LearnSpeciality", dr["LearnSpeciality"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@SpecialityName", dr["SpecialityName"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@NOWSPECIALITYBDATE", dr["NOWSPECIALITYBDATE"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@NATIVEPLACE", dr["NATIVEPLACE"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", dr["SortNum"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@IDTypeNum", dr["IDTypeNum"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@WorkThingNum", dr["WorkThingNum"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@Picture", dr["Picture"], 1));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@Qualification", dr["Qualification"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", dr["RegEngineerTypeNum"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@Age", dr["Age"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@WorkYear", dr["WorkYear"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@RegCertNum", dr["RegCertNum"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@RegSealNum", dr["RegSealNum"]));

                    objCmd.ExecuteNonQuery();
                }
                dv.Dispose();
                dv = null;
                #endregion

                #region 业绩信息
                dv = new DataView(ds.Tables["BJ_ZZJDJC_Op"]);
                // Projects are numbered in ProjectType order, then by OpTypeNum, then by
                // TradeBoundNum.
                dv.Sort = "ProjectType asc,optypenum asc,TradeBoundNum asc";
                //按项目类型业务类型专业类别排序
                intN = 0;
                foreach (DataRowView drv in dv)
                {
                    DataRowView dr = drv;
                    
                    intN++;
                    // SortNum is not among the sort keys, so writing it into the row leaves the
                    // iteration order unchanged.
                    dr["SortNum"] = intN;
                    objCmd.Parameters.Clear();
                    objCmd.CommandText = strInsertOp;

                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", dr["OpNum"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@OpCode", dr["OpCode"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@OpName", dr["OpName"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundNum", dr["TradeBoundNum"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@BuildArea", dr["BuildArea"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@ProLevelName", dr["ProLevelName"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@OpSize", dr["OpSize"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@Bdate", dr["Bdate"], 2));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@Edate", dr["Edate"], 2));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@BuildAddress", dr["BuildAddress"]));
                    // The parameter @DworkPhaseNum is filled from the row column DWorkPhaseNum.
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@DworkPhaseNum", dr["DWorkPhaseNum"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainCode", dr["BargainCode"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@OpTypeNum", dr["OpTypeNum"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", dr["SortNum"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@SGTSerialNum", dr["SGTSerialNum"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@SGTRecordNum", dr["SGTRecordNum"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@ArmyInnerOp", dr["ArmyInnerOp"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@FinishInvest", dr["FinishInvest"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@ComDate", dr["ComDate"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@ProjectType", dr["ProjectType"]));
                    objCmd.Parameters.Add(m_UserInfo.CreateParamter("@Memo", dr["Memo"]));

                    objCmd.ExecuteNonQuery();

                }
                #endregion

                // Committed only after every section has been written. The header change and all
                // detail rows become visible together, or not at all if an exception occurs first.
                objTransaction.Commit();
                // The finally block runs before this value reaches the caller, so the connection
                // is closed on success as well.
                return true;

            }
            catch (Exception ex)
            {
                // The transaction is still null if the exception came from CreateCommand or
                // BeginTransaction; otherwise the header insert or renumbering is undone along
                // with the detail rows.
                if (objTransaction != null)
                    objTransaction.Rollback();

                // Only the message is kept for the caller. strID is set back to the value the
                // caller passed in, as the number it may already hold was rolled back.
                strID = strOldID;
                // Only the exception text reaches the caller, through the out parameter.
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // Cleanup runs on both success and failure once the try has been entered. The
                // transaction and command are disposed before the connection is closed.
                if (objTransaction !=null)objTransaction.Dispose();
                if (objCmd != null)
                    objCmd.Dispose();
                objCmd = null;
                objTransaction = null;
                m_UserInfo.CloseDbDataAdapter(objAdapter);
                // Closes the connection that InitConnection opened at the start of the method.
                m_UserInfo.CloseConnection();
            }
        }


    }
}
