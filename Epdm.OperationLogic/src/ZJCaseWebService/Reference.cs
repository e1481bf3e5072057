namespace Epdm.OperationLogic.ZJCaseWebService {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void FreezePersonCompletedEventHandler(object sender, FreezePersonCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadBargainKcwyjzImageInfoCompletedEventHandler(object sender, ReadBargainKcwyjzImageInfoCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZjCaseCorpUserWorkAchDataSetCompletedEventHandler(object sender, GetZjCaseCorpUserWorkAchDataSetCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZjCaseCorpUserProjectDetailsDataSetCompletedEventHandler(object sender, GetZjCaseCorpUserProjectDetailsDataSetCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZjCaseCorpUserInfoBasicDetailsDataSetCompletedEventHandler(object sender, GetZjCaseCorpUserInfoBasicDetailsDataSetCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZjCaseUserInfoBasicInfoManageDataSetCompletedEventHandler(object sender, GetZjCaseUserInfoBasicInfoManageDataSetCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZjCaseProjectUserDetailsDataSetCompletedEventHandler(object sender, GetZjCaseProjectUserDetailsDataSetCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZjCaseCorpBasicInfoManageDataSetCompletedEventHandler(object sender, GetZjCaseCorpBasicInfoManageDataSetCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZjCaseWyjzPeopleManageDataSet_NewCompletedEventHandler(object sender, GetZjCaseWyjzPeopleManageDataSet_NewCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZJTgsyPeopleManageDataSet_NewCompletedEventHandler(object sender, GetZJTgsyPeopleManageDataSet_NewCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZjCaseXczyPeopleManageDataSet_NewCompletedEventHandler(object sender, GetZjCaseXczyPeopleManageDataSet_NewCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZjCaseBargainUserDetailsDataSet2CompletedEventHandler(object sender, GetZjCaseBargainUserDetailsDataSet2CompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZJTechUserInfoBasicInfoManageDataSet_Temp_DiaoLiCompletedEventHandler(object sender, GetZJTechUserInfoBasicInfoManageDataSet_Temp_DiaoLiCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZJTechUserInfoBasicInfoManageDataSet_TempCompletedEventHandler(object sender, GetZJTechUserInfoBasicInfoManageDataSet_TempCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZJTechUserInfoBasicInfoManageDataSet_DiaoLiCompletedEventHandler(object sender, GetZJTechUserInfoBasicInfoManageDataSet_DiaoLiCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZjCaseBargainUserDetailsDataSetCompletedEventHandler(object sender, GetZjCaseBargainUserDetailsDataSetCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZJCorpCaseDayDetailCompletedEventHandler(object sender, GetZJCorpCaseDayDetailCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZJCorpCaseDayDetail2CompletedEventHandler(object sender, GetZJCorpCaseDayDetail2CompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void PrjGoBackCompletedEventHandler(object sender, PrjGoBackCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZJCorpCaseDayDetailDel2CompletedEventHandler(object sender, GetZJCorpCaseDayDetailDel2CompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZJCorpCaseDayDetailDelCompletedEventHandler(object sender, GetZJCorpCaseDayDetailDelCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void DownCorpPrjInfoData2CompletedEventHandler(object sender, DownCorpPrjInfoData2CompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetCensorShipUserCaseStatusNumCompletedEventHandler(object sender, GetCensorShipUserCaseStatusNumCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetCensorShipCaseStatusNumCompletedEventHandler(object sender, GetCensorShipCaseStatusNumCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetOutZJCorpCaseStatusCompletedEventHandler(object sender, GetOutZJCorpCaseStatusCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZJCorpBasicInfoManageDataSet_TempCompletedEventHandler(object sender, GetZJCorpBasicInfoManageDataSet_TempCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZJCorpBasicInfoManageDataSet_AlterCompletedEventHandler(object sender, GetZJCorpBasicInfoManageDataSet_AlterCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void DeleteZJUserInfoCompletedEventHandler(object sender, DeleteZJUserInfoCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZJNotDeclareCorpManageDataSetCompletedEventHandler(object sender, GetZJNotDeclareCorpManageDataSetCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetUserNowEngageEDateInfoCompletedEventHandler(object sender, GetUserNowEngageEDateInfoCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadBargainPrjInfoCompletedEventHandler(object sender, ReadBargainPrjInfoCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetProjecUsertInfoCompletedEventHandler(object sender, GetProjecUsertInfoCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetProjectInfoCompletedEventHandler(object sender, GetProjectInfoCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetProjectInfoByUserCompletedEventHandler(object sender, GetProjectInfoByUserCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void DownCorpPrjInfoDataCompletedEventHandler(object sender, DownCorpPrjInfoDataCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetCensorAdviceByGuidCompletedEventHandler(object sender, GetCensorAdviceByGuidCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetUserByNoIDCardImageCompletedEventHandler(object sender, GetUserByNoIDCardImageCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void IsExistIDCardImageCompletedEventHandler(object sender, IsExistIDCardImageCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZjRegUserImgCompletedEventHandler(object sender, GetZjRegUserImgCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReadBGInfoCompletedEventHandler(object sender, ReadBGInfoCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZjCaseWyjzBGInfoManageDataSetCompletedEventHandler(object sender, GetZjCaseWyjzBGInfoManageDataSetCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetUserManageCompletedEventHandler(object sender, GetUserManageCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void DownOutZJCorpUserDataCompletedEventHandler(object sender, DownOutZJCorpUserDataCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetOutZJCheckUserDataSetCompletedEventHandler(object sender, GetOutZJCheckUserDataSetCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetOutZJCorpDynamicRegulationInfoCompletedEventHandler(object sender, GetOutZJCorpDynamicRegulationInfoCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetOutZJUserDynamicRegulationInfoCompletedEventHandler(object sender, GetOutZJUserDynamicRegulationInfoCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetOutZJRegPeopleDataSetCompletedEventHandler(object sender, GetOutZJRegPeopleDataSetCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetOutZJCorpFirstPassInfoCompletedEventHandler(object sender, GetOutZJCorpFirstPassInfoCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetOutZJIntoCityRegInfoCompletedEventHandler(object sender, GetOutZJIntoCityRegInfoCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetOutZJRenewCorpBasicInfoCompletedEventHandler(object sender, GetOutZJRenewCorpBasicInfoCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetOutZJRenewCheckUserDataSetCompletedEventHandler(object sender, GetOutZJRenewCheckUserDataSetCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetOutZJRenewRegPeopleDataSetCompletedEventHandler(object sender, GetOutZJRenewRegPeopleDataSetCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetOutZJUserInfoCompletedEventHandler(object sender, GetOutZJUserInfoCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetOutZJCorpCaseInfoCompletedEventHandler(object sender, GetOutZJCorpCaseInfoCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void HelpCheckOutZJCorpBasicInfoDataCompletedEventHandler(object sender, HelpCheckOutZJCorpBasicInfoDataCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZJUserGoodCreditInfoManageDataSetCompletedEventHandler(object sender, GetZJUserGoodCreditInfoManageDataSetCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZJUserBadCreditInfoManageDataSetCompletedEventHandler(object sender, GetZJUserBadCreditInfoManageDataSetCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZJCorpGoodCreditInfoManageDataSetCompletedEventHandler(object sender, GetZJCorpGoodCreditInfoManageDataSetCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZJCorpBadCreditInfoManageDataSetCompletedEventHandler(object sender, GetZJCorpBadCreditInfoManageDataSetCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZJUserLeaveCompletedEventHandler(object sender, GetZJUserLeaveCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZjCaseBargainPrjInfoManageDataSetCompletedEventHandler(object sender, GetZjCaseBargainPrjInfoManageDataSetCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZjCaseBargainPrjInfoCheckDetailsDataSetCompletedEventHandler(object sender, GetZjCaseBargainPrjInfoCheckDetailsDataSetCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetBargainPrjInfoByCorpNameCompletedEventHandler(object sender, GetBargainPrjInfoByCorpNameCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZJTransferPersonListFormCompletedEventHandler(object sender, GetZJTransferPersonListFormCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZJCaseDictionaryDataSetCompletedEventHandler(object sender, GetZJCaseDictionaryDataSetCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GettbOpTypeDicDataSetCompletedEventHandler(object sender, GettbOpTypeDicDataSetCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZJUserInfoBasicInfoManageDataSetCompletedEventHandler(object sender, GetZJUserInfoBasicInfoManageDataSetCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZJUserLeaveInfoManageDataSetCompletedEventHandler(object sender, GetZJUserLeaveInfoManageDataSetCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZJTransferPersonViewFormCompletedEventHandler(object sender, GetZJTransferPersonViewFormCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZjCaseWyjzDataSetCompletedEventHandler(object sender, GetZjCaseWyjzDataSetCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZJTgsyPeopleManageDataSetCompletedEventHandler(object sender, GetZJTgsyPeopleManageDataSetCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZjCaseWyjzPeopleManageDataSetCompletedEventHandler(object sender, GetZjCaseWyjzPeopleManageDataSetCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZjCaseXczyPeopleManageDataSetCompletedEventHandler(object sender, GetZjCaseXczyPeopleManageDataSetCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZjCasetbBargainPrjInfoCheckManageDataSetCompletedEventHandler(object sender, GetZjCasetbBargainPrjInfoCheckManageDataSetCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZJNotDeclareRegUserManageDataSetCompletedEventHandler(object sender, GetZJNotDeclareRegUserManageDataSetCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void IsZJCorpBasicInfoCensorPassCompletedEventHandler(object sender, IsZJCorpBasicInfoCensorPassCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void IsUploadZJCorpBasicInfoCompletedEventHandler(object sender, IsUploadZJCorpBasicInfoCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void IsAllowUploadZJCorpBasicInfoCompletedEventHandler(object sender, IsAllowUploadZJCorpBasicInfoCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void IsUploadOutZJCorpBasicInfoCompletedEventHandler(object sender, IsUploadOutZJCorpBasicInfoCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void IsAllowUploadOutZJCorpBasicInfoCompletedEventHandler(object sender, IsAllowUploadOutZJCorpBasicInfoCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZJCaseCorpManageDataSetCompletedEventHandler(object sender, GetZJCaseCorpManageDataSetCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZJCaseCorpBasicInfoCompletedEventHandler(object sender, GetZJCaseCorpBasicInfoCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZJCaseWyjzUserInfoCompletedEventHandler(object sender, GetZJCaseWyjzUserInfoCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZJProUserListCompletedEventHandler(object sender, GetZJProUserListCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZJUserInfoDelDataSetCompletedEventHandler(object sender, GetZJUserInfoDelDataSetCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZJCapacityUserListCompletedEventHandler(object sender, GetZJCapacityUserListCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZJCapacityUserInfoCompletedEventHandler(object sender, GetZJCapacityUserInfoCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void IsExistCorpPunishInfoCompletedEventHandler(object sender, IsExistCorpPunishInfoCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void DownloadCensorProjectInfoCompletedEventHandler(object sender, DownloadCensorProjectInfoCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetUserProjectInfoCompletedEventHandler(object sender, GetUserProjectInfoCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetOuyZJCaseCorpManageDataSetCompletedEventHandler(object sender, GetOuyZJCaseCorpManageDataSetCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetUserTestCompletedEventHandler(object sender, GetUserTestCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GenerateOutZJCaseCertCompletedEventHandler(object sender, GenerateOutZJCaseCertCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZJUserNumIdCompletedEventHandler(object sender, GetZJUserNumIdCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetOutZJCertPrintDetailsDataSetCompletedEventHandler(object sender, GetOutZJCertPrintDetailsDataSetCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZJ_OutCaseCertPrintDataSetCompletedEventHandler(object sender, GetZJ_OutCaseCertPrintDataSetCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZjCapacityUserImg_NewCompletedEventHandler(object sender, GetZjCapacityUserImg_NewCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZjCapacityUserImgCompletedEventHandler(object sender, GetZjCapacityUserImgCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZJCapacityInfoForJkCompletedEventHandler(object sender, GetZJCapacityInfoForJkCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void IsAllowEIPrintInCityDataCompletedEventHandler(object sender, IsAllowEIPrintInCityDataCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void IsAllowEIPrintRenewDataCompletedEventHandler(object sender, IsAllowEIPrintRenewDataCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void IsAllowEIUploadIntoCityDataCompletedEventHandler(object sender, IsAllowEIUploadIntoCityDataCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void IsAllowEIUploadRenewDataCompletedEventHandler(object sender, IsAllowEIUploadRenewDataCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void IsAllowEIPrintBarCodeCompletedEventHandler(object sender, IsAllowEIPrintBarCodeCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void IsAllowOutZJCorpModifyDataCompletedEventHandler(object sender, IsAllowOutZJCorpModifyDataCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void DownCorpUserInfoDataCompletedEventHandler(object sender, DownCorpUserInfoDataCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void DownCorpUserInfoAddDataCompletedEventHandler(object sender, DownCorpUserInfoAddDataCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void DownCorpUserInfoAddDataDelCompletedEventHandler(object sender, DownCorpUserInfoAddDataDelCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void DownCorpUserInfoAlterDataCompletedEventHandler(object sender, DownCorpUserInfoAlterDataCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void IsAllowDeleteOrEditBargainCompletedEventHandler(object sender, IsAllowDeleteOrEditBargainCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void DownCorpCaseInfoDataCompletedEventHandler(object sender, DownCorpCaseInfoDataCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void DownCorpCaseUserInfoDataCompletedEventHandler(object sender, DownCorpCaseUserInfoDataCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void DownZJCapacityInfoDataCompletedEventHandler(object sender, DownZJCapacityInfoDataCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetCheckUserResultCompletedEventHandler(object sender, GetCheckUserResultCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetUserInfoByFullCorpCodeCompletedEventHandler(object sender, GetUserInfoByFullCorpCodeCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetUserInfoByIdCardCompletedEventHandler(object sender, GetUserInfoByIdCardCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZJCapacityDicDataSetCompletedEventHandler(object sender, GetZJCapacityDicDataSetCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZJCapacityMainListCompletedEventHandler(object sender, GetZJCapacityMainListCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZJCapacityPrjListCompletedEventHandler(object sender, GetZJCapacityPrjListCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZJCapacityShowDataSetCompletedEventHandler(object sender, GetZJCapacityShowDataSetCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZJCapacityUserProListCompletedEventHandler(object sender, GetZJCapacityUserProListCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZjCaseProjectBasicInfoManageDataSetCompletedEventHandler(object sender, GetZjCaseProjectBasicInfoManageDataSetCompletedEventArgs e);
}
