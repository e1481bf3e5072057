/*
 * Saves one dynamic-review DataSet into the database under a single case number, and checks
 * whether any review is already stored for a given year. The save opens a connection through
 * m_UserInfo, creates or renumbers the upload record in tbUpFile, deletes the case's child rows,
 * and inserts rows from eight named DataSet tables. All of this runs in one transaction, which
 * commits only at the end. Both methods open their own connection and close it in their finally
 * block, so neither relies on a connection left open by another call.
 */
using System;
using System.Data;


namespace Epdm.OperationLogic
{
    /// <summary>
    /// The data-access logic for one region's dynamic review. All database work goes through
    /// m_UserInfo, which supplies the connection, the commands and the parameters.
    /// </summary>
    public partial class OutProRecordManagerClass_NeiMeng
    {
        #region 内蒙动态核查数据入库
        /// <summary>
        /// 保存动态核查数据
        /// </summary>
        /// <param name="strID">动态核查ID，新增为-1</param>
        /// <param name="strUpFileName">动态核查名称</param>
        /// <param name="strCaseYear">动态核查年份(采集年)</param>
        /// <param name="strOwnerCity">动态核查主管盟市(空为省级)</param>
        /// <param name="ds">动态核查XML数据集</param>
        /// <param name="strErrMsg">异常描述</param>
        /// <returns>执行成功与否</returns>
        public bool SaveNMDynamicCheckData(ref string strID, string strUpFileName,string strCaseYear,string strOwnerCity, DataSet ds,out string strErrMsg)
        {
            // Cleared first so the out parameter has a value even when InitConnection succeeds and
            // nothing fails.
            strErrMsg = "";
            // These three are declared outside the try so the finally block can dispose or close
            // them whatever path the method takes.
            BelralinTransaction belralinTransaction = null;
            BelralinCommand cmdDB = null;
            BelralinDataAdapter myAdapter = null;
            object oCaseNum = null;
            string strCaseNum = "";
            // Only the new-record path fills this template. {0} is the case number, {1} the upload
            // type, {2} the creation time and {3} the user id. The edit path builds its own update
            // statement and never uses this text.
            string strSQLAppend = "insert into tbUpfile(UpFileNum,UpFileTypeNum,UpFileName,CreateDate,UserNum,OwnerCity) values({0},{1},@UpFileName,'{2}',{3},@OwnerCity)";
            // The column list and the @name list must stay the same length and in the same order.
            // Each @name is bound once per DataSet row in the first insert loop below.
            string strSql1 = "INSERT INTO NM_ZZDTKH_CorpBasicInfo(CaseNum,CorpName,EconTypeNum,PrincipalUnitNum,CorpCode,StateNum,LegalManDuty,LegalMan,ChiefMan,ChiefEduLevel,ChiefTechTitle,ChiefLearnSpec,ChiefQualification,ChiefWorkYear,RegPrin,Postalcode,Address,OfficePhone,FirstBirthYear,CorpBirthYear,FaxNO,Homepage,LicenseNum,EMAIL,CorpIntro,CorpFeature,OwnerCity,AdminAreaNum,AdminAreaName,CityNum,CorpRegStateNum,CorpRegAddress,CorpRegPostCode,LinkManMobile,BarCode,CaseYear,DeclareDate) values(@CaseNum,@CorpName,@EconTypeNum,@PrincipalUnitNum,@CorpCode,@StateNum,@LegalManDuty,@LegalMan,@ChiefMan,@ChiefEduLevel,@ChiefTechTitle,@ChiefLearnSpec,@ChiefQualification,@ChiefWorkYear,@RegPrin,@Postalcode,@Address,@OfficePhone,@FirstBirthYear,@CorpBirthYear,@FaxNO,@Homepage,@LicenseNum,@EMAIL,@CorpIntro,@CorpFeature,@OwnerCity,@AdminAreaNum,@AdminAreaName,@CityNum,@CorpRegStateNum,@CorpRegAddress,@CorpRegPostCode,@LinkManMobile,@BarCode,@CaseYear,@DeclareDate)";
            string strSql2 = "insert into NM_ZZDTKH_ForeignCorpInfo(CaseNum,ForeignInfoNum,ForeignNational,ForeignRegPin,ForeignPinUnit) values(@CaseNum,@ForeignInfoNum,@ForeignNational,@ForeignRegPin,@ForeignPinUnit)";
            // SortNum in this statement is not read from the DataSet row. It is filled from a
            // running counter in the certificate loop.
            string strSql3 = "insert into NM_ZZDTKH_CorpCertInfo(CaseNum,CertNum,CertCode,CertTypeNum,TitleLevel,AwardDate,AwardDepart,CertEffectDate,memo,IsTempLevel,CertTradeRange,CertStatusNum,CopyNumber,IsNewAp,SortNum) values(@CaseNum,@CertNum,@CertCode,@CertTypeNum,@TitleLevel,@AwardDate,@AwardDepart,@CertEffectDate,@memo,@IsTempLevel,@CertTradeRange,@CertStatusNum,@CopyNumber,@IsNewAp,@SortNum)";
            string strSql4 = "insert into NM_ZZDTKH_CertListInfo(CaseNum,CertListNum,CertNum,LeadArtNum,IsPriTrade,TradeBoundNum,TradeTypeNum,TradeName,IsTempLevel,AvailableDate,TitleLevel) values(@CaseNum,@CertListNum,@CertNum,@LeadArtNum,@IsPriTrade,@TradeBoundNum,@TradeTypeNum,@TradeName,@IsTempLevel,@AvailableDate,@TitleLevel)";
            string strSql5 = "insert into NM_ZZDTKH_UserInfo(CaseNum,UserNum,IDCard,UserName,TechTitleNum,NationNum,Sex,EduLevelNum,BirthDay,FinishSchool,Degree,LearnSpeciality,SpecialityName,NOWSPECIALITYBDATE,NATIVEPLACE,SortNum,IDTypeNum,WorkThingNum,Qualification,UserType,Age,WorkYear) values (@CaseNum,@UserNum,@IDCard,@UserName,@TechTitleNum,@NationNum,@Sex,@EduLevelNum,@BirthDay,@FinishSchool,@Degree,@LearnSpeciality,@SpecialityName,@NOWSPECIALITYBDATE,@NATIVEPLACE,@SortNum,@IDTypeNum,@WorkThingNum,@Qualification,@UserType,@Age,@WorkYear)";
            string strSql6 = "insert into NM_ZZDTKH_Op(CaseNum,OpNum,OpCode,OpName,TradeBoundNum,BuildArea,ProLevelName,OpSize,Bdate,Edate,UserNum,BuildAddress,DworkPhaseNum,BargainCode,OpTypeNum,SortNum,SGTSerialNum,SGTRecordNum,ArmyInnerOp,FinishInvest,ComDate,ProjectType,Memo) "
                + " values(@CaseNum,@OpNum,@OpCode,@OpName,@TradeBoundNum,@BuildArea,@ProLevelName,@OpSize,@Bdate,@Edate,@UserNum,@BuildAddress,@DworkPhaseNum,@BargainCode,@OpTypeNum,@SortNum,@SGTSerialNum,@SGTRecordNum,@ArmyInnerOp,@FinishInvest,@ComDate,@ProjectType,@Memo)";
            string strSql7 = "insert into NM_ZZDTKH_RegUserInfo(CaseNum,UserNum,IDCard,UserName,TechTitleNum,NationNum,Sex,EduLevelNum,BirthDay,FinishSchool,Degree,LearnSpeciality,SpecialityName,NOWSPECIALITYBDATE,NATIVEPLACE,SortNum,IDTypeNum,WorkThingNum,Qualification,RegEngineerTypeNum,Age,WorkYear,RegCertNum,RegSealNum) values (@CaseNum,@UserNum,@IDCard,@UserName,@TechTitleNum,@NationNum,@Sex,@EduLevelNum,@BirthDay,@FinishSchool,@Degree,@LearnSpeciality,@SpecialityName,@NOWSPECIALITYBDATE,@NATIVEPLACE,@SortNum,@IDTypeNum,@WorkThingNum,@Qualification,@RegEngineerTypeNum,@Age,@WorkYear,@RegCertNum,@RegSealNum)";
            string strSql8 = "insert into NM_ZZDTKH_EquipInfo(CaseNum,EquipNum,EquipName,Spec,EquipCount,Perform,Memo,SortNum) values(@CaseNum,@EquipNum,@EquipName,@Spec,@EquipCount,@Perform,@Memo,@SortNum)";
            string strBarCode = "";
            // Kept so the catch block can hand the caller back exactly what was passed in, even
            // after strID has been replaced by a new or renumbered case number.
            string strOldID = strID;
            // If the connection fails, strErrMsg is already set by InitConnection and the method
            // returns false without touching the data.
            if (m_UserInfo.InitConnection(out strErrMsg))
            {
                try
                {
                    // One command object is reused for every statement in the save. Only
                    // CommandText and the parameter list change between statements, so the
                    // parameters must be cleared before each new statement's set is added.
                    cmdDB = m_UserInfo.CreateCommand();
                    // The bar code is the full corp code, then the year, then the first 8
                    // characters of CorpCode, then "01". For example, full code "X", year "2015"
                    // and corp code "12345678AB" give "X20151234567801". A CorpCode shorter than 8
                    // characters makes Substring throw. The catch then returns false with that
                    // message, and no transaction has been opened yet.
                    strBarCode = m_UserInfo.FullCorpCode + strCaseYear + m_UserInfo.CorpCode.Substring(0, 8) + "01";
                    // The flag starts as true and stays true unless the new-record branch runs. It
                    // then decides whether the update-and-renumber block runs after the deletes.
                    bool bIsEdit = true;
                    belralinTransaction = m_UserInfo.BeginTransaction();
                    // Binding the command here puts every statement below, including the max
                    // lookups, into this transaction.
                    cmdDB.Transaction = belralinTransaction;
                    // Only "" and "-1" mean a new review. Any other string is taken as an existing
                    // UpFileNum and goes through the edit path.
                    if (strID == "" || strID == "-1")
                    {
                        // A new case number is one above the current maximum UpFileNum. It is "1"
                        // when the table is empty or the maximum is not positive. The number is
                        // read and used inside the same transaction, which puts the read and the
                        // insert into one unit of work.
                        cmdDB.CommandText = "select max(upfileNum) from tbupfile";
                        // On an empty table this returns DBNull, which the next test sends to "1".
                        // If the maximum is 12, the new case becomes "13".
                        oCaseNum = cmdDB.ExecuteScalar();
                        // int.Parse throws on a non-integer maximum. The catch then rolls back and
                        // reports the message.
                        if (oCaseNum != null && oCaseNum != DBNull.Value && int.Parse(oCaseNum.ToString()) > 0)
                            strCaseNum = (int.Parse(oCaseNum.ToString()) + 1).ToString();
                        else
                            strCaseNum = "1";
                        // The number, the type 22, the timestamp and the user id are formatted
                        // into the SQL text. The file name and owner city go in as parameters
                        // because they come from user input.
                        strSQLAppend = string.Format(strSQLAppend, strCaseNum, 22, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), m_UserInfo.UserID);
                        cmdDB.CommandText = strSQLAppend;
                        cmdDB.Parameters.Clear();
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName, -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity, -1));
                        // The upload row now exists under strCaseNum. The deletes that follow then
                        // run against a number that has no child rows yet.
                        cmdDB.ExecuteNonQuery();
                        // From here on strID holds the new case number. Because it is a ref
                        // parameter, the caller gets it back when the save commits; a failed
                        // save restores the value the caller passed in.
                        strID = strCaseNum;
                        // Turning the flag off skips the update-and-renumber block, because a
                        // brand-new row already has the highest number.
                        bIsEdit = false;
                    }
                    // @CaseNum is added once and shared by all eight deletes. Only CommandText
                    // changes between them, so the same parameter is reused.
                    cmdDB.Parameters.Clear();
                    cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                    // Every child table is cleared for this case before anything is inserted, so
                    // saving is a full replace, not a merge. For a new case these deletes find no
                    // rows. They run under the old strID, before the edit branch below renumbers
                    // the record.
                    cmdDB.CommandText = "delete from NM_ZZDTKH_UserInfo where CaseNum=@CaseNum";
                    cmdDB.ExecuteNonQuery();
                    cmdDB.CommandText = "delete from NM_ZZDTKH_RegUserInfo where CaseNum=@CaseNum";
                    cmdDB.ExecuteNonQuery();
                    cmdDB.CommandText = "delete from NM_ZZDTKH_Op  where CaseNum=@CaseNum";
                    cmdDB.ExecuteNonQuery();
                    cmdDB.CommandText = "delete from NM_ZZDTKH_CorpCertInfo where CaseNum=@CaseNum";
                    cmdDB.ExecuteNonQuery();
                    cmdDB.CommandText = "delete from NM_ZZDTKH_CertListInfo where CaseNum=@CaseNum";
                    cmdDB.ExecuteNonQuery();
                    cmdDB.CommandText = "delete from NM_ZZDTKH_ForeignCorpInfo where CaseNum=@CaseNum";
                    cmdDB.ExecuteNonQuery();
                    cmdDB.CommandText = "delete from NM_ZZDTKH_EquipInfo where CaseNum=@CaseNum";
                    cmdDB.ExecuteNonQuery();
                    // These eight deletes cover the same eight tables the insert loops write. A
                    // table added to the inserts needs a matching delete here, or an edit would
                    // keep its earlier rows alongside the new ones.
                    cmdDB.CommandText = "delete from NM_ZZDTKH_CorpBasicInfo where CaseNum=@CaseNum";
                    cmdDB.ExecuteNonQuery();
                    // Clearing here keeps the delete's @CaseNum from staying in the list ahead of
                    // the update's own parameters.
                    cmdDB.Parameters.Clear();
                    if (bIsEdit)
                    {
                        // An edit refreshes the date, the user, the name and the owner city, and
                        // clears SENDSUCCESSTIME. This marks the review as not yet sent after any
                        // change.
                        cmdDB.CommandText = string.Format("update tbUpFile set CreateDate='{1}',UserNum={0},UpfileName=@UpFileName,SENDSUCCESSTIME=null,OwnerCity=@OwnerCity where UpFileNum=@CaseNum"
                            , m_UserInfo.UserID, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName, -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity, -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                        cmdDB.ExecuteNonQuery();
                        // The update's parameters are cleared before the max query, which takes no
                        // parameters.
                        cmdDB.Parameters.Clear();
                        // The maximum now includes this record's own number. If the record being
                        // edited is already the highest, for example 12, it still moves to 13.
                        cmdDB.CommandText = "select max(upfileNum) from tbupfile";
                        oCaseNum = cmdDB.ExecuteScalar();
                        // Same rule as the new-record path: one above a positive maximum,
                        // otherwise "1".
                        if (oCaseNum != null && oCaseNum != DBNull.Value && int.Parse(oCaseNum.ToString()) > 0)
                            strCaseNum = (int.Parse(oCaseNum.ToString()) + 1).ToString();
                        else
                            strCaseNum = "1";
                        // On an edit the upload record is moved to a fresh number, one above the
                        // current maximum, so an edited review always ends up with the highest
                        // UpFileNum, the same as a new one. For example, editing case 5 while the
                        // maximum is 12 gives it number 13, and strID becomes "13" for every row
                        // inserted below. Child rows of the old number were already deleted above,
                        // so nothing is left pointing at it.
                        cmdDB.CommandText = string.Format("update  tbupfile set UpFileNum={0} where UpFileNum =@CaseNum ", strCaseNum);
                        // strID still holds the old number here, so this WHERE clause finds the
                        // record that was just updated. strID changes only after this statement
                        // has run.
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                        cmdDB.ExecuteNonQuery();
                        cmdDB.Parameters.Clear();
                        // Every insert below now uses the new number. If a later step fails, the
                        // catch restores the value held in strOldID, not this one.
                        strID = strCaseNum;
                    }

                    // 企业数据所有信息
                    foreach (DataRow drCorp in ds.Tables["NM_ZZDTKH_CorpBasicInfo"].Rows)
                    {
                        // Each source table is looked up by name. A table missing from the DataSet
                        // gives null, and reading Rows then throws. A column missing from a row
                        // throws on the indexer. Either way the catch rolls back the whole save.
                        cmdDB.Parameters.Clear();
                        cmdDB.CommandText = strSql1;
                        // The case number comes from strID, not from the row. Rows loaded from
                        // another case are therefore stored under this case.
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@CorpName", drCorp["CorpName"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@EconTypeNum", drCorp["EconTypeNum"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@PrincipalUnitNum", drCorp["PrincipalUnitNum"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@CorpCode", drCorp["CorpCode"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@StateNum", drCorp["StateNum"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@LegalManDuty", drCorp["LegalManDuty"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@LegalMan", drCorp["LegalMan"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@ChiefMan", drCorp["ChiefMan"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@ChiefEduLevel", drCorp["ChiefEduLevel"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@ChiefTechTitle", drCorp["ChiefTechTitle"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@ChiefLearnSpec", drCorp["ChiefLearnSpec"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@ChiefQualification", drCorp["ChiefQualification"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@ChiefWorkYear", drCorp["ChiefWorkYear"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@RegPrin", drCorp["RegPrin"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@Postalcode", drCorp["Postalcode"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@Address", drCorp["Address"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@OfficePhone", drCorp["OfficePhone"], -1));
                        // The third argument is 2 for these year fields and for the date fields
                        // further down, 1 for the two long text fields, and -1 for everything
                        // else. A new field should take the value its neighbours of the same kind
                        // use.
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@FirstBirthYear", drCorp["FirstBirthYear"], 2));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@CorpBirthYear", drCorp["CorpBirthYear"], 2));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@FaxNO", drCorp["FaxNO"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@Homepage", drCorp["Homepage"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@LicenseNum", drCorp["LicenseNum"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@EMAIL", drCorp["EMAIL"], -1));
                        // These two text fields are the only ones passed with 1 in this statement.
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@CorpIntro", drCorp["CorpIntro"], 1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@CorpFeature", drCorp["CorpFeature"], 1));
                        // The owner city and case year come from the arguments, not from the row,
                        // so every basic-info row of this case carries the same values.
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity, -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@AdminAreaNum", drCorp["AdminAreaNum"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@AdminAreaName", drCorp["AdminAreaName"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@CityNum", drCorp["CityNum"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@CorpRegStateNum", drCorp["CorpRegStateNum"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@CorpRegAddress", drCorp["CorpRegAddress"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@CorpRegPostCode", drCorp["CorpRegPostCode"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@LinkManMobile", drCorp["LinkManMobile"], -1));
                        // The bar code is computed once, before the transaction starts, so every
                        // basic-info row of the save gets the same value.
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strBarCode, -1));
                        // CaseYear is what IsExistNMDynamicCheckData matches on.
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@CaseYear",strCaseYear, -1));
                        // Unlike CaseYear, the declare date comes from the row, so rows in one
                        // save can carry different declare dates.
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@DeclareDate", drCorp["DeclareDate"], 2));
                        cmdDB.ExecuteNonQuery();
                    }
                    //外资企业
                    foreach (DataRow drCorp in ds.Tables["NM_ZZDTKH_ForeignCorpInfo"].Rows)
                    {
                        cmdDB.Parameters.Clear();
                        cmdDB.CommandText = strSql2;
                        // Foreign-investment rows keep the ForeignInfoNum from the DataSet. Only
                        // the case number is replaced.
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@ForeignInfoNum", drCorp["ForeignInfoNum"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@ForeignNational", drCorp["ForeignNational"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@ForeignRegPin", drCorp["ForeignRegPin"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@ForeignPinUnit", drCorp["ForeignPinUnit"], -1));
                        cmdDB.ExecuteNonQuery();
                    }
                    //企业资质证书
                    int nIndex = 0;
                    foreach (DataRow drCertCorp in ds.Tables["NM_ZZDTKH_CorpCertInfo"].Rows)
                    {
                        // The counter is incremented before it is used, so the first row gets 1,
                        // not 0.
                        nIndex++;
                        cmdDB.Parameters.Clear();
                        cmdDB.CommandText = strSql3;
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@CertNum", drCertCorp["CertNum"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@CertCode", drCertCorp["CertCode"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@CertTypeNum", drCertCorp["CertTypeNum"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevel", drCertCorp["TitleLevel"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@AwardDate", drCertCorp["AwardDate"], 2));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@AwardDepart", drCertCorp["AwardDepart"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@CertEffectDate", drCertCorp["CertEffectDate"], 2));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@memo", drCertCorp["memo"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@IsTempLevel", drCertCorp["IsTempLevel"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@CertTradeRange", drCertCorp["CertTradeRange"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@CertStatusNum", drCertCorp["CertStatusNum"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@CopyNumber", drCertCorp["CopyNumber"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@IsNewAp", drCertCorp["IsNewAp"], -1));
                        // The counter goes only to the database. Unlike the staff loops, the
                        // caller's certificate rows keep whatever SortNum they had.
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", nIndex, -1));
                        cmdDB.ExecuteNonQuery();
                    }
                    //证书关联表
                    foreach (DataRow drCertList in ds.Tables["NM_ZZDTKH_CertListInfo"].Rows)
                    {
                        cmdDB.Parameters.Clear();
                        cmdDB.CommandText = strSql4;
                        // CertNum is copied from the row without change. Each cert-list row
                        // therefore still points at the same CertNum as the certificate row it was
                        // loaded with.
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@CertListNum", drCertList["CertListNum"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@CertNum", drCertList["CertNum"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@LeadArtNum", drCertList["LeadArtNum"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@IsPriTrade", drCertList["IsPriTrade"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundNum", drCertList["TradeBoundNum"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@TradeTypeNum", drCertList["TradeTypeNum"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@TradeName", drCertList["TradeName"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@IsTempLevel", drCertList["IsTempLevel"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@AvailableDate", drCertList["AvailableDate"], 2));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevel", drCertList["TitleLevel"], -1));
                        cmdDB.ExecuteNonQuery();
                    }
                    //企业人员表 按工种和技术职称重新计算序号
                    DataView dv = new DataView(ds.Tables["NM_ZZDTKH_UserInfo"]);
                    // Staff SortNum is recomputed from 1 in the order of speciality name, then
                    // technical title. The value is also written back into the caller's DataSet
                    // rows, so the caller sees the new numbering after the call.
                    dv.Sort = "SpecialityName asc,TechTitleNum asc";
                    // The counter is reset because it still holds the certificate count from the
                    // loop above.
                    nIndex = 0;
                    foreach (DataRowView drCorpUser in dv)
                    {
                        nIndex++;
                        // Writing through the DataRowView changes the underlying DataRow and marks
                        // an unchanged row as modified. SortNum is not one of the sort columns, so
                        // the write does not reorder the view while it is being enumerated.
                        drCorpUser["SortNum"] = nIndex;
                        cmdDB.Parameters.Clear();
                        cmdDB.CommandText = strSql5;
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", drCorpUser["UserNum"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", drCorpUser["IDCard"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@UserName", drCorpUser["UserName"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleNum", drCorpUser["TechTitleNum"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@NationNum", drCorpUser["NationNum"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@Sex", drCorpUser["Sex"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@EduLevelNum", drCorpUser["EduLevelNum"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@BirthDay", drCorpUser["BirthDay"], 2));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@FinishSchool", drCorpUser["FinishSchool"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@Degree", drCorpUser["Degree"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@LearnSpeciality", drCorpUser["LearnSpeciality"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@SpecialityName", drCorpUser["SpecialityName"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@NOWSPECIALITYBDATE", drCorpUser["NOWSPECIALITYBDATE"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@NATIVEPLACE", drCorpUser["NATIVEPLACE"], -1));
                        // This reads back the number just assigned above, not the value the row
                        // held before.
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", drCorpUser["SortNum"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@IDTypeNum", drCorpUser["IDTypeNum"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@WorkThingNum", drCorpUser["WorkThingNum"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@Qualification", drCorpUser["Qualification"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@UserType", drCorpUser["UserType"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@Age", drCorpUser["Age"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@WorkYear", drCorpUser["WorkYear"], -1));
                        cmdDB.ExecuteNonQuery();
                    }
                    // The view is disposed before the same variable is reused for the
                    // registered-engineer view.
                    dv.Dispose();
                    dv = null;
                    //注册人员表  按注册类别重新计算序号
                    dv = new DataView(ds.Tables["NM_ZZDTKH_RegUserInfo"]);
                    // Registered engineers are renumbered from 1 by engineer type. This is written
                    // back into the caller's rows too.
                    dv.Sort = "RegEngineerTypeNum asc";
                    // Restarts the numbering for registered engineers, separately from the staff
                    // numbering.
                    nIndex = 0;
                    foreach (DataRowView drRegUser in dv)
                    {
                        nIndex++;
                        // Rows with the same RegEngineerTypeNum follow each other in the view, so
                        // an engineer type's rows get consecutive numbers. For example, two rows
                        // of one type and one of a higher type get 1, 2 and 3.
                        drRegUser["SortNum"] = nIndex;
                        cmdDB.Parameters.Clear();
                        cmdDB.CommandText = strSql7;
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", drRegUser["UserNum"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", drRegUser["IDCard"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@UserName", drRegUser["UserName"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleNum", drRegUser["TechTitleNum"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@NationNum", drRegUser["NationNum"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@Sex", drRegUser["Sex"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@EduLevelNum", drRegUser["EduLevelNum"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@BirthDay", drRegUser["BirthDay"], 2));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@FinishSchool", drRegUser["FinishSchool"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@Degree", drRegUser["Degree"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@LearnSpeciality", drRegUser["LearnSpeciality"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@SpecialityName", drRegUser["SpecialityName"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@NOWSPECIALITYBDATE", drRegUser["NOWSPECIALITYBDATE"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@NATIVEPLACE", drRegUser["NATIVEPLACE"], -1));
                        // As in the staff loop, this is the number just written into the row.
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", drRegUser["SortNum"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@IDTypeNum", drRegUser["IDTypeNum"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@WorkThingNum", drRegUser["WorkThingNum"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@Qualification", drRegUser["Qualification"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", drRegUser["RegEngineerTypeNum"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@Age", drRegUser["Age"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@WorkYear", drRegUser["WorkYear"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@RegCertNum", drRegUser["RegCertNum"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@RegSealNum", drRegUser["RegSealNum"], -1));
                        cmdDB.ExecuteNonQuery();
                    }
                    dv.Dispose();
                    dv = null;
                    //企业业绩信息表
                    dv = new DataView(ds.Tables["NM_ZZDTKH_Op"]);
                    // Projects are renumbered from 1 by project type, then op type, then trade
                    // bound. This is written back into the caller's rows too.
                    dv.Sort = "ProjectType asc,optypenum asc,TradeBoundNum asc";
                    // Restarts the numbering for projects. The sort string writes "optypenum" in
                    // lower case. This still resolves because DataTable column lookup ignores case
                    // when only one column matches.
                    nIndex = 0;
                    foreach (DataRowView drOp in dv)
                    {
                        nIndex++;
                        // None of the three sort columns is SortNum, so this write leaves the
                        // view's order unchanged during the loop.
                        drOp["SortNum"] = nIndex;
                        cmdDB.Parameters.Clear();
                        cmdDB.CommandText = strSql6;
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                        // OpNum comes from the row as is. Only SortNum and CaseNum are set by this
                        // method.
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", drOp["OpNum"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@OpCode", drOp["OpCode"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@OpName", drOp["OpName"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundNum", drOp["TradeBoundNum"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@BuildArea", drOp["BuildArea"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@ProLevelName", drOp["ProLevelName"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@OpSize", drOp["OpSize"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@Bdate", drOp["Bdate"], 2));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@Edate", drOp["Edate"], 2));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", drOp["UserNum"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@BuildAddress", drOp["BuildAddress"], -1));
                        // The source column is DWorkPhaseNum, in a different case from the
                        // parameter name.
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@DworkPhaseNum", drOp["DWorkPhaseNum"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@BargainCode", drOp["BargainCode"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@OpTypeNum", drOp["OpTypeNum"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", drOp["SortNum"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@SGTSerialNum", drOp["SGTSerialNum"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@SGTRecordNum", drOp["SGTRecordNum"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@ArmyInnerOp", drOp["ArmyInnerOp"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@FinishInvest", drOp["FinishInvest"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@ComDate", drOp["ComDate"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@ProjectType", drOp["ProjectType"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@Memo", drOp["Memo"], -1));
                        cmdDB.ExecuteNonQuery();
                    }
                    //企业设备表
                    nIndex = 0;
                    foreach (DataRow drEquip in ds.Tables["NM_ZZDTKH_EquipInfo"].Rows)
                    {
                        nIndex++;
                        cmdDB.Parameters.Clear();
                        cmdDB.CommandText = strSql8;
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@EquipNum", drEquip["EquipNum"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@EquipName", drEquip["EquipName"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@Spec", drEquip["Spec"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@EquipCount", drEquip["EquipCount"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@Perform", drEquip["Perform"], -1));
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@Memo", drEquip["Memo"], -1));
                        // The running counter replaces any SortNum the equipment row may carry.
                        cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", nIndex, -1));
                        cmdDB.ExecuteNonQuery();
                    }
                    // The commit comes only after every table has been written. Any exception
                    // before this point rolls the whole save back, including a new upload record.
                    belralinTransaction.Commit();
                    // Returning from inside the try still runs the finally block, so the
                    // transaction, the command and the connection are all released after a
                    // successful commit.
                    return true;
                }
                catch (Exception ex)
                {
                    // The rollback is guarded because an exception can come before
                    // BeginTransaction, for example from the bar code.
                    if (belralinTransaction != null)
                        belralinTransaction.Rollback();
                    // The restore covers both cases: a new number given on the insert path, and a
                    // renumbering on the edit path.
                    strID = strOldID;
                    // Only the exception's message reaches the caller. The exception itself is not
                    // rethrown.
                    strErrMsg = ex.Message;
                    return false;
                }
                finally
                {
                    // The transaction is disposed on every path: after a commit, after a rollback,
                    // or when it was never begun.
                    if (belralinTransaction != null)
                        belralinTransaction.Dispose();
                    if (cmdDB != null)
                        cmdDB.Dispose();
                    // Both references are cleared after disposal. They are method locals, so this
                    // has no effect outside this call.
                    cmdDB = null;
                    belralinTransaction = null;
                    // myAdapter is never assigned in this method, so this call gets null.
                    m_UserInfo.CloseDbDataAdapter(myAdapter);
                    // The connection is closed on every path. Each call opens its own connection
                    // through InitConnection.
                    m_UserInfo.CloseConnection();
                }
             }
            else//数据库连接失败
                return false;
        }
        /// <summary>
        /// 检查内蒙动态核查数据是否已存在
        /// </summary>
        /// <param name="strCaseYear">年份</param>
        /// <param name="strErrMsg">异常信息</param>
        /// <returns>已存在</returns>
        public bool IsExistNMDynamicCheckData(string strCaseYear, out string strErrMsg)
        {
            // Cleared first so the out parameter has a value on every return path.
            strErrMsg = "";
            BelralinCommand cmdDB = null;
            // The count spans every stored case, so any saved review with this year makes the
            // method return true, whatever its owner city or case number.
            string strSql = "select count(*) from NM_ZZDTKH_CorpBasicInfo where CaseYear=@CaseYear";
            try
            {
                // A failed connection returns false, with the message left by InitConnection. The
                // finally block still closes the connection.
                if (!m_UserInfo.InitConnection(out strErrMsg))
                    return false;
                // The command is not bound to a transaction. The count sees only data already
                // committed.
                cmdDB = m_UserInfo.CreateCommand();
                cmdDB.CommandText = strSql;
                cmdDB.Parameters.Add(m_UserInfo.CreateParamter("@CaseYear", strCaseYear, -1));
                // count(*) returns a single number, 0 when no row matches. A zero result falls
                // through to false.
                object o = cmdDB.ExecuteScalar();
                // A null scalar throws here and is caught, which gives false with a message.
                if (int.Parse(o.ToString()) > 0)
                    return true;
                // Reached when the count is zero. This means no basic-info row carries the given
                // CaseYear.
                return false;
            }
            catch (Exception ex)
            {
                // An error also returns false, the same value as "not found". A caller that needs
                // to tell the two apart must check strErrMsg, which is non-empty only when
                // something failed.
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // The command is disposed only if it was created. It stays null when
                // InitConnection fails before CreateCommand is reached.
                if (cmdDB != null)
                    cmdDB.Dispose();
                cmdDB = null;
                // This runs even when InitConnection returned false, so CloseConnection is called
                // on every path, including a failed open.
                m_UserInfo.CloseConnection();
            }
        }
        #endregion
    }
}
