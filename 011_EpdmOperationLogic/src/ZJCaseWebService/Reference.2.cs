namespace Epdm.OperationLogic.ZJCaseWebService {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadCensorPrjInfo001CompletedEventHandler(object sender, ReadCensorPrjInfo001CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadCensorPrjInfo002CompletedEventHandler(object sender, ReadCensorPrjInfo002CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadCensorPrjInfo003CompletedEventHandler(object sender, ReadCensorPrjInfo003CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadFirstRegInfoCompletedEventHandler(object sender, ReadFirstRegInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadFirstTechInfoCompletedEventHandler(object sender, ReadFirstTechInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadOutZJCorpCertCodeCompletedEventHandler(object sender, ReadOutZJCorpCertCodeCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadOutZJCorpInfoDetailsCompletedEventHandler(object sender, ReadOutZJCorpInfoDetailsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadOutZJRagulationDetailsCompletedEventHandler(object sender, ReadOutZJRagulationDetailsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadOutZJRenewCorpCertCodeCompletedEventHandler(object sender, ReadOutZJRenewCorpCertCodeCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadOutZJRenewCorpInfoDetailsCompletedEventHandler(object sender, ReadOutZJRenewCorpInfoDetailsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadOwnerUserInfoCompletedEventHandler(object sender, ReadOwnerUserInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadPrjDesignEconUserInfoByServerPrjNumCompletedEventHandler(object sender, ReadPrjDesignEconUserInfoByServerPrjNumCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadProjectUserIsCapacityUserCompletedEventHandler(object sender, ReadProjectUserIsCapacityUserCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadUploadBargainImageInfoCompletedEventHandler(object sender, ReadUploadBargainImageInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadUploadBargainInfoCompletedEventHandler(object sender, ReadUploadBargainInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadUploadBargainInfo_OutZJCompletedEventHandler(object sender, ReadUploadBargainInfo_OutZJCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadUserIDCardCompletedEventHandler(object sender, ReadUserIDCardCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadWyjzInfoCompletedEventHandler(object sender, ReadWyjzInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadZJBargainImageInfoCompletedEventHandler(object sender, ReadZJBargainImageInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadZJCaseCorpInfoDetailsCompletedEventHandler(object sender, ReadZJCaseCorpInfoDetailsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadZJCensorPrjImageInfo_ManagerCompletedEventHandler(object sender, ReadZJCensorPrjImageInfo_ManagerCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadZJCorpDicInfoCompletedEventHandler(object sender, ReadZJCorpDicInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadZJCorpImageInfoCompletedEventHandler(object sender, ReadZJCorpImageInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadZJCorpImageInfo_AlterCompletedEventHandler(object sender, ReadZJCorpImageInfo_AlterCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadZJCorpInfoDetailsCompletedEventHandler(object sender, ReadZJCorpInfoDetailsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadZJCorpInfoDetails_AlterCompletedEventHandler(object sender, ReadZJCorpInfoDetails_AlterCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadZJCreditDetailsCompletedEventHandler(object sender, ReadZJCreditDetailsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadZJCreditDicInfoCompletedEventHandler(object sender, ReadZJCreditDicInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadZJPrjImageInfoCompletedEventHandler(object sender, ReadZJPrjImageInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadZJScanImageInfo2CompletedEventHandler(object sender, ReadZJScanImageInfo2CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadZJScanImageInfoCompletedEventHandler(object sender, ReadZJScanImageInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadZJUserAlterInfoDetailsCompletedEventHandler(object sender, ReadZJUserAlterInfoDetailsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadZJUserDelInfoDetails_NewCompletedEventHandler(object sender, ReadZJUserDelInfoDetails_NewCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadZJUserDicInfoCompletedEventHandler(object sender, ReadZJUserDicInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadZJUserImageInfoAlterCompletedEventHandler(object sender, ReadZJUserImageInfoAlterCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadZJUserImageInfoCompletedEventHandler(object sender, ReadZJUserImageInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadZJUserInfoDetailsCompletedEventHandler(object sender, ReadZJUserInfoDetailsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadZJUserInfoDetails_NewCompletedEventHandler(object sender, ReadZJUserInfoDetails_NewCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadZJUserLeaveDetailsCompletedEventHandler(object sender, ReadZJUserLeaveDetailsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadZJUserLeaveScanDetailsCompletedEventHandler(object sender, ReadZJUserLeaveScanDetailsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void RelieveFreezePersonCompletedEventHandler(object sender, RelieveFreezePersonCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReplaceCreitImageCompletedEventHandler(object sender, ReplaceCreitImageCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReportZJBargainInfoDataCompletedEventHandler(object sender, ReportZJBargainInfoDataCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReportZJCapacityInfoDataCompletedEventHandler(object sender, ReportZJCapacityInfoDataCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReportZJCensorPrjInfoDataCompletedEventHandler(object sender, ReportZJCensorPrjInfoDataCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void SaveBargainEconPeopleInfoCompletedEventHandler(object sender, SaveBargainEconPeopleInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void SaveBargainPrjInfoCompletedEventHandler(object sender, SaveBargainPrjInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void SaveCapacityInfoCompletedEventHandler(object sender, SaveCapacityInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void SaveCapacityInfo_NewCompletedEventHandler(object sender, SaveCapacityInfo_NewCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void SaveCensorPrjInfoCompletedEventHandler(object sender, SaveCensorPrjInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void SaveCensorPrjInfo_SGTCompletedEventHandler(object sender, SaveCensorPrjInfo_SGTCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void SaveCensorPrjInfo_UserCompletedEventHandler(object sender, SaveCensorPrjInfo_UserCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void SaveDesignEconUserInfoCompletedEventHandler(object sender, SaveDesignEconUserInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void SaveLSUserInfoCompletedEventHandler(object sender, SaveLSUserInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void SaveOutZJCheckPersonResultCompletedEventHandler(object sender, SaveOutZJCheckPersonResultCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void SaveOutZJInCityRecordInfoCompletedEventHandler(object sender, SaveOutZJInCityRecordInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void SaveOutZJRegUserDelInfoCompletedEventHandler(object sender, SaveOutZJRegUserDelInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void SaveOutZJRegUserInfoCompletedEventHandler(object sender, SaveOutZJRegUserInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void SaveOutZJRenewRecordInfoCompletedEventHandler(object sender, SaveOutZJRenewRecordInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void SaveOutZJTechUserInfoCompletedEventHandler(object sender, SaveOutZJTechUserInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void SavePrjImageInfoCompletedEventHandler(object sender, SavePrjImageInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void SavePrjImageInfo_ManagerCompletedEventHandler(object sender, SavePrjImageInfo_ManagerCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void SaveUserIDCardInfoCompletedEventHandler(object sender, SaveUserIDCardInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void SaveWyjzBGInfoCompletedEventHandler(object sender, SaveWyjzBGInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void SaveWyjzYRInfoCompletedEventHandler(object sender, SaveWyjzYRInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void SaveZJCorpBadCreditInfoCompletedEventHandler(object sender, SaveZJCorpBadCreditInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void SaveZJCorpBasicAlterInfoCompletedEventHandler(object sender, SaveZJCorpBasicAlterInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void SaveZJCorpBasicInfoCompletedEventHandler(object sender, SaveZJCorpBasicInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void SaveZJCorpGoodCreditInfoCompletedEventHandler(object sender, SaveZJCorpGoodCreditInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void SaveZJRegUserInfoCompletedEventHandler(object sender, SaveZJRegUserInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void SaveZJTechUserInfoCompletedEventHandler(object sender, SaveZJTechUserInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void SaveZJUserAlterInfoCompletedEventHandler(object sender, SaveZJUserAlterInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void SaveZJUserBadCreditInfoCompletedEventHandler(object sender, SaveZJUserBadCreditInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void SaveZJUserGoodCreditInfoCompletedEventHandler(object sender, SaveZJUserGoodCreditInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void SelectChangUserInfoStateCompletedEventHandler(object sender, SelectChangUserInfoStateCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void SelectCreditImgCompletedEventHandler(object sender, SelectCreditImgCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void SendOutZJCorpCompletedEventHandler(object sender, SendOutZJCorpCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void TBPrjBLInfoCompletedEventHandler(object sender, TBPrjBLInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void UpDownStatusCompletedEventHandler(object sender, UpDownStatusCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void UpdateBargainPrjInfoCheckCompletedEventHandler(object sender, UpdateBargainPrjInfoCheckCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void UpdateCorpCertInfoCompletedEventHandler(object sender, UpdateCorpCertInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void UpdateCorpUserRelation_CenterCompletedEventHandler(object sender, UpdateCorpUserRelation_CenterCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void UpdateIDCardStatusCompletedEventHandler(object sender, UpdateIDCardStatusCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void UpdateOutZJCorpDynamicRegulationInfoCompletedEventHandler(object sender, UpdateOutZJCorpDynamicRegulationInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void UpdateOutZJPrintCertInfoCompletedEventHandler(object sender, UpdateOutZJPrintCertInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void UpdateOutZJPrintStatusCompletedEventHandler(object sender, UpdateOutZJPrintStatusCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void UpdateOutZJUserDynamicRegulationInfoCompletedEventHandler(object sender, UpdateOutZJUserDynamicRegulationInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void UpdateOutZJUserIsMarkCompletedEventHandler(object sender, UpdateOutZJUserIsMarkCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void UpdatePrjYshStatusCompletedEventHandler(object sender, UpdatePrjYshStatusCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void UpdateTgsyPeopleCompletedEventHandler(object sender, UpdateTgsyPeopleCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void UpdateUserCheckResultInfoCompletedEventHandler(object sender, UpdateUserCheckResultInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void UpdateWyjzPeopleCompletedEventHandler(object sender, UpdateWyjzPeopleCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void UpdateXczyPeopleCompletedEventHandler(object sender, UpdateXczyPeopleCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void UpdateZJCorpInfo2CompletedEventHandler(object sender, UpdateZJCorpInfo2CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void UpdateZJCorpInfoCompletedEventHandler(object sender, UpdateZJCorpInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void UpdateZJCorpLegalManInfoCompletedEventHandler(object sender, UpdateZJCorpLegalManInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void UpdateZJCreditInfoCompletedEventHandler(object sender, UpdateZJCreditInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void UpdateZJTechManInfoCompletedEventHandler(object sender, UpdateZJTechManInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void UpdateZjBigUserCompletedEventHandler(object sender, UpdateZjBigUserCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void UploadCaseCorpBasicAndUserInfoCompletedEventHandler(object sender, UploadCaseCorpBasicAndUserInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void UploadCensorShipBasicInfoCompletedEventHandler(object sender, UploadCensorShipBasicInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void UploadCensorShipUserInfoCompletedEventHandler(object sender, UploadCensorShipUserInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void UserDLHistoryCompletedEventHandler(object sender, UserDLHistoryCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void UserGoBackCompletedEventHandler(object sender, UserGoBackCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void UserLeaveGoBackCompletedEventHandler(object sender, UserLeaveGoBackCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void WyjzDataSetCompletedEventHandler(object sender, WyjzDataSetCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void YanXuOutZJCertInfoCompletedEventHandler(object sender, YanXuOutZJCertInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ZJTransferPersonSHDataCompletedEventHandler(object sender, ZJTransferPersonSHDataCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ZJUserLeaveCompletedEventHandler(object sender, ZJUserLeaveCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ZJUserLeave_CenterCompletedEventHandler(object sender, ZJUserLeave_CenterCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ZJ_ReadCensorPrjInfoCompletedEventHandler(object sender, ZJ_ReadCensorPrjInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void getZJDLUserCompletedEventHandler(object sender, getZJDLUserCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void getwyzjYRinfoCompletedEventHandler(object sender, getwyzjYRinfoCompletedEventArgs e);

}
