namespace Epdm.OperationLogic.ZJCaseWebService {
    
    
    /// <remarks/>
    public partial class ZJCaseWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event TBPrjBLInfoCompletedEventHandler TBPrjBLInfoCompleted;
        
        /// <remarks/>
        public event CensorZJCensorPrjInfoData_SCCompletedEventHandler CensorZJCensorPrjInfoData_SCCompleted;
        
        /// <remarks/>
        public event CensorZJBargainInfoDataCompletedEventHandler CensorZJBargainInfoDataCompleted;

        /// <remarks/>
        public event CensorZJWyjzBGInfoDataCompletedEventHandler CensorZJWyjzBGInfoDataCompleted;

        /// <remarks/>
        public event DataSetWyjzCompletedEventHandler DataSetWyjzCompleted;

        /// <remarks/>
        public event WyjzDataSetCompletedEventHandler WyjzDataSetCompleted;

        /// <remarks/>
        public event CensorZJWyjzYRInfoDataCompletedEventHandler CensorZJWyjzYRInfoDataCompleted;
        
        /// <remarks/>
        public event CensorZJCensorPrjInfoData2CompletedEventHandler CensorZJCensorPrjInfoData2Completed;
        
        /// <remarks/>
        public event CensorZJCreditInfoDataCompletedEventHandler CensorZJCreditInfoDataCompleted;
        
        /// <remarks/>
        public event CityReportZJCreditInfoDataCompletedEventHandler CityReportZJCreditInfoDataCompleted;
        
        /// <remarks/>
        public event ReportZJCensorPrjInfoDataCompletedEventHandler ReportZJCensorPrjInfoDataCompleted;
        
        /// <remarks/>
        public event PrjGoBackCompletedEventHandler PrjGoBackCompleted;
        
        /// <remarks/>
        public event ReportZJBargainInfoDataCompletedEventHandler ReportZJBargainInfoDataCompleted;
        
        /// <remarks/>
        public event BargainGoBackCompletedEventHandler BargainGoBackCompleted;
        
        /// <remarks/>
        public event UserGoBackCompletedEventHandler UserGoBackCompleted;
        
        /// <remarks/>
        public event CorpGoBackCompletedEventHandler CorpGoBackCompleted;
        
        /// <remarks/>
        public event ReadZJCorpDicInfoCompletedEventHandler ReadZJCorpDicInfoCompleted;
        
        /// <remarks/>
        public event ReadZJCreditDicInfoCompletedEventHandler ReadZJCreditDicInfoCompleted;
        
        /// <remarks/>
        public event ReadZJCorpInfoDetailsCompletedEventHandler ReadZJCorpInfoDetailsCompleted;
        
        /// <remarks/>
        public event ReadZJCorpInfoDetails_AlterCompletedEventHandler ReadZJCorpInfoDetails_AlterCompleted;
        
        /// <remarks/>
        public event GetOutZJRegPeopleDataSetCompletedEventHandler GetOutZJRegPeopleDataSetCompleted;
        
        /// <remarks/>
        public event UpdateOutZJUserIsMarkCompletedEventHandler UpdateOutZJUserIsMarkCompleted;
        
        /// <remarks/>
        public event ReadOutZJCorpInfoDetailsCompletedEventHandler ReadOutZJCorpInfoDetailsCompleted;
        
        /// <remarks/>
        public event ReadOutZJCorpCertCodeCompletedEventHandler ReadOutZJCorpCertCodeCompleted;
        
        /// <remarks/>
        public event ReadZJCreditDetailsCompletedEventHandler ReadZJCreditDetailsCompleted;
        
        /// <remarks/>
        public event ReadZJCaseCorpInfoDetailsCompletedEventHandler ReadZJCaseCorpInfoDetailsCompleted;
        
        /// <remarks/>
        public event ReadZJUserDicInfoCompletedEventHandler ReadZJUserDicInfoCompleted;
        
        /// <remarks/>
        public event ReadZJUserInfoDetailsCompletedEventHandler ReadZJUserInfoDetailsCompleted;
        
        /// <remarks/>
        public event ReadZJUserInfoDetails_NewCompletedEventHandler ReadZJUserInfoDetails_NewCompleted;
        
        /// <remarks/>
        public event ReadZJUserAlterInfoDetailsCompletedEventHandler ReadZJUserAlterInfoDetailsCompleted;
        
        /// <remarks/>
        public event ReadZJUserImageInfoCompletedEventHandler ReadZJUserImageInfoCompleted;
        
        /// <remarks/>
        public event ReadZJUserImageInfoAlterCompletedEventHandler ReadZJUserImageInfoAlterCompleted;
        
        /// <remarks/>
        public event ReadZJCorpImageInfoCompletedEventHandler ReadZJCorpImageInfoCompleted;
        
        /// <remarks/>
        public event ReadZJCorpImageInfo_AlterCompletedEventHandler ReadZJCorpImageInfo_AlterCompleted;
        
        /// <remarks/>
        public event CheckUserRepeatCompletedEventHandler CheckUserRepeatCompleted;
        
        /// <remarks/>
        public event GetZJCaseDictionaryDataSetCompletedEventHandler GetZJCaseDictionaryDataSetCompleted;
        
        /// <remarks/>
        public event GetZjCaseCorpBasicInfoManageDataSetCompletedEventHandler GetZjCaseCorpBasicInfoManageDataSetCompleted;
        
        /// <remarks/>
        public event GetZJCorpBasicInfoManageDataSet_TempCompletedEventHandler GetZJCorpBasicInfoManageDataSet_TempCompleted;
        
        /// <remarks/>
        public event GetZjCaseUserInfoBasicInfoManageDataSetCompletedEventHandler GetZjCaseUserInfoBasicInfoManageDataSetCompleted;
        
        /// <remarks/>
        public event GetZJTechUserInfoBasicInfoManageDataSet_TempCompletedEventHandler GetZJTechUserInfoBasicInfoManageDataSet_TempCompleted;
        
        /// <remarks/>
        public event GetZJUserInfoBasicInfoManageDataSetCompletedEventHandler GetZJUserInfoBasicInfoManageDataSetCompleted;
        
        /// <remarks/>
        public event GetZjCaseCorpUserInfoBasicDetailsDataSetCompletedEventHandler GetZjCaseCorpUserInfoBasicDetailsDataSetCompleted;
        
        /// <remarks/>
        public event GetZjCaseCorpUserProjectDetailsDataSetCompletedEventHandler GetZjCaseCorpUserProjectDetailsDataSetCompleted;
        
        /// <remarks/>
        public event GetZjCaseCorpUserWorkAchDataSetCompletedEventHandler GetZjCaseCorpUserWorkAchDataSetCompleted;
        
        /// <remarks/>
        public event ReadWyjzInfoCompletedEventHandler ReadWyjzInfoCompleted;
        
        /// <remarks/>
        public event GetZjCaseProjectBasicInfoManageDataSetCompletedEventHandler GetZjCaseProjectBasicInfoManageDataSetCompleted;
        
        /// <remarks/>
        public event GetZjCaseProjectUserDetailsDataSetCompletedEventHandler GetZjCaseProjectUserDetailsDataSetCompleted;
        
        /// <remarks/>
        public event GetZjCaseBargainPrjInfoManageDataSetCompletedEventHandler GetZjCaseBargainPrjInfoManageDataSetCompleted;
        
        /// <remarks/>
        public event GetZJCaseWyjzUserInfoCompletedEventHandler GetZJCaseWyjzUserInfoCompleted;
        
        /// <remarks/>
        public event GetZjCaseWyjzDataSetCompletedEventHandler GetZjCaseWyjzDataSetCompleted;
        
        /// <remarks/>
        public event GetZjCaseWyjzBGInfoManageDataSetCompletedEventHandler GetZjCaseWyjzBGInfoManageDataSetCompleted;
        
        /// <remarks/>
        public event GetZjCaseBargainUserDetailsDataSetCompletedEventHandler GetZjCaseBargainUserDetailsDataSetCompleted;
        
        /// <remarks/>
        public event SaveCensorPrjInfoCompletedEventHandler SaveCensorPrjInfoCompleted;
        
        /// <remarks/>
        public event SaveCensorPrjInfo_UserCompletedEventHandler SaveCensorPrjInfo_UserCompleted;
        
        /// <remarks/>
        public event SaveCensorPrjInfo_SGTCompletedEventHandler SaveCensorPrjInfo_SGTCompleted;
        
        /// <remarks/>
        public event SavePrjImageInfoCompletedEventHandler SavePrjImageInfoCompleted;
        
        /// <remarks/>
        public event SaveZJCorpGoodCreditInfoCompletedEventHandler SaveZJCorpGoodCreditInfoCompleted;
        
        /// <remarks/>
        public event SaveZJCorpBadCreditInfoCompletedEventHandler SaveZJCorpBadCreditInfoCompleted;
        
        /// <remarks/>
        public event SaveZJUserGoodCreditInfoCompletedEventHandler SaveZJUserGoodCreditInfoCompleted;
        
        /// <remarks/>
        public event SaveZJUserBadCreditInfoCompletedEventHandler SaveZJUserBadCreditInfoCompleted;
        
        /// <remarks/>
        public event SaveBargainPrjInfoCompletedEventHandler SaveBargainPrjInfoCompleted;
        
        /// <remarks/>
        public event GettbOpTypeDicDataSetCompletedEventHandler GettbOpTypeDicDataSetCompleted;
        
        /// <remarks/>
        public event ReadBargainPrjInfoCompletedEventHandler ReadBargainPrjInfoCompleted;
        
        /// <remarks/>
        public event ReadBGInfoCompletedEventHandler ReadBGInfoCompleted;
        
        /// <remarks/>
        public event ReadBargainKcwyjzImageInfoCompletedEventHandler ReadBargainKcwyjzImageInfoCompleted;
        
        /// <remarks/>
        public event ReadCensorPrjInfo001CompletedEventHandler ReadCensorPrjInfo001Completed;
        
        /// <remarks/>
        public event ReadCensorPrjInfo002CompletedEventHandler ReadCensorPrjInfo002Completed;
        
        /// <remarks/>
        public event ReadCensorPrjInfo003CompletedEventHandler ReadCensorPrjInfo003Completed;
    }
}
