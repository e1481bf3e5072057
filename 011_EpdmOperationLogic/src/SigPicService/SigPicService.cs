#pragma warning disable 1591

namespace Epdm.OperationLogic.SigPicService {
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SigPicServiceSoap", Namespace="http://tempuri.org/")]
    public partial class SigPicService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback HelloOperationCompleted;
        
        private System.Threading.SendOrPostCallback ValidityUserOperationCompleted;
        
        private AuthenticationHeader authenticationHeaderValueField;
        
        private System.Threading.SendOrPostCallback ModifyUserPasswordOperationCompleted;
        
        private System.Threading.SendOrPostCallback UserExitLoginOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserDefaultDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback OpenSQLOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExecSQLOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReadSingleExecSQLOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveData2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDictionaryDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDataPackageDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback DownLoadDataPackageDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRepayPhotoSignatureDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback FrmSigPicList_BtnQROperationCompleted;
        
        private System.Threading.SendOrPostCallback FrmSigPicList_BtnQRAndReportOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetReportPackageDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertReportPackageDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback FrmSigPicList_BtnDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback FrmSigPicList_IsPublishOperationCompleted;
        
        private System.Threading.SendOrPostCallback FrmSigPicList_PublishOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFrmSigPicQueryDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRegInfoEffectRemindDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRegPeopleQueryDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDicManageDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReUpdateDictionaryInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckPersonIsExistSigPicOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSecondRegInfoDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSecondRegInfoFromDLSOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetBatchInfoDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetBatchInfoDetailDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetBatchInfoDetailDataSet_CenterOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveBatchInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveBatchInfoDetailOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteBatchInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteBatchInfoDetailOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDeclareInfoDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDeclareInfoDataSet_CenterOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetBatchALLRegDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPersonDLSOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetChargeInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveChargeInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateChargeInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteChargeInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateExaminationOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveLogOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateContinueEduOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetIdiomOperationCompleted;
        
        private System.Threading.SendOrPostCallback IdiomOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSMSOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSMSTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddSMSOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckRegPersonOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckPersonIsExistSigPic_BeiAnOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUpdateCaseRegUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUpdateCaseRegUser_ByPersonOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRegUserChangeInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPersonDeclareBuBaoInfoDataListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPersonDeclareBaoMingInfoViewOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendPersonDeclareBuBaoInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveCheckInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback AppendFirstDeclareInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAppendFirstDeclareInfoDicDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback frmStampPublishLogDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetBuZhengDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetBuZhengImageDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFileOpinionDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetBuZhengOpinionDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddDeclareImageOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteDeclareImageOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReplaceDeclareImageOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateIsBuZhengOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReportDeclareImageOperationCompleted;
        
        private System.Threading.SendOrPostCallback ClearIsBuZhengOperationCompleted;
        
        private System.Threading.SendOrPostCallback FirstDeclareCheck_NewOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPeronRegInfo_WBServerOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetBGConfirmDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback BGConfirmOperationCompleted;
        
        private System.Threading.SendOrPostCallback AuthenticateOperationCompleted;
        
        private System.Threading.SendOrPostCallback AuthenticateLoginOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public SigPicService() {
            this.Url = global::Epdm.OperationLogic.Properties.Settings.Default.OperationLogic_SigPicService_SigPicService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public event HelloCompletedEventHandler HelloCompleted;
        
        public event ValidityUserCompletedEventHandler ValidityUserCompleted;
        
        public AuthenticationHeader AuthenticationHeaderValue {
            get {
                return this.authenticationHeaderValueField;
            }
            set {
                this.authenticationHeaderValueField = value;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if (((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event ModifyUserPasswordCompletedEventHandler ModifyUserPasswordCompleted;
        
        public event UserExitLoginCompletedEventHandler UserExitLoginCompleted;
        
        public event GetUserDefaultDataSetCompletedEventHandler GetUserDefaultDataSetCompleted;
        
        public event OpenSQLCompletedEventHandler OpenSQLCompleted;
        
        public event ExecSQLCompletedEventHandler ExecSQLCompleted;
        
        public event ReadSingleExecSQLCompletedEventHandler ReadSingleExecSQLCompleted;
        
        public event SaveDataCompletedEventHandler SaveDataCompleted;
        
        public event SaveData2CompletedEventHandler SaveData2Completed;
        
        public event GetDictionaryDataSetCompletedEventHandler GetDictionaryDataSetCompleted;
        
        public event GetDataPackageDataSetCompletedEventHandler GetDataPackageDataSetCompleted;
        
        public event DownLoadDataPackageDataCompletedEventHandler DownLoadDataPackageDataCompleted;
        
        public event GetRepayPhotoSignatureDataSetCompletedEventHandler GetRepayPhotoSignatureDataSetCompleted;
        
        public event FrmSigPicList_BtnQRCompletedEventHandler FrmSigPicList_BtnQRCompleted;
        
        public event FrmSigPicList_BtnQRAndReportCompletedEventHandler FrmSigPicList_BtnQRAndReportCompleted;
        
        public event GetReportPackageDataCompletedEventHandler GetReportPackageDataCompleted;
        
        public event InsertReportPackageDataCompletedEventHandler InsertReportPackageDataCompleted;
        
        public event FrmSigPicList_BtnDeleteCompletedEventHandler FrmSigPicList_BtnDeleteCompleted;
        
        public event FrmSigPicList_IsPublishCompletedEventHandler FrmSigPicList_IsPublishCompleted;
        
        public event FrmSigPicList_PublishCompletedEventHandler FrmSigPicList_PublishCompleted;
        
        public event GetFrmSigPicQueryDataSetCompletedEventHandler GetFrmSigPicQueryDataSetCompleted;
        
        public event GetRegInfoEffectRemindDataSetCompletedEventHandler GetRegInfoEffectRemindDataSetCompleted;
        
        public event GetRegPeopleQueryDataSetCompletedEventHandler GetRegPeopleQueryDataSetCompleted;
        
        public event GetDicManageDataSetCompletedEventHandler GetDicManageDataSetCompleted;
        
        public event ReUpdateDictionaryInfoCompletedEventHandler ReUpdateDictionaryInfoCompleted;
        
        public event CheckPersonIsExistSigPicCompletedEventHandler CheckPersonIsExistSigPicCompleted;
        
        public event GetSecondRegInfoDataSetCompletedEventHandler GetSecondRegInfoDataSetCompleted;
        
        public event GetSecondRegInfoFromDLSCompletedEventHandler GetSecondRegInfoFromDLSCompleted;
        
        public event GetBatchInfoDataSetCompletedEventHandler GetBatchInfoDataSetCompleted;
        
        public event GetBatchInfoDetailDataSetCompletedEventHandler GetBatchInfoDetailDataSetCompleted;
        
        public event GetBatchInfoDetailDataSet_CenterCompletedEventHandler GetBatchInfoDetailDataSet_CenterCompleted;
        
        public event SaveBatchInfoCompletedEventHandler SaveBatchInfoCompleted;
        
        public event SaveBatchInfoDetailCompletedEventHandler SaveBatchInfoDetailCompleted;
        
        public event DeleteBatchInfoCompletedEventHandler DeleteBatchInfoCompleted;
        
        public event DeleteBatchInfoDetailCompletedEventHandler DeleteBatchInfoDetailCompleted;
        
        public event GetDeclareInfoDataSetCompletedEventHandler GetDeclareInfoDataSetCompleted;
        
        public event GetDeclareInfoDataSet_CenterCompletedEventHandler GetDeclareInfoDataSet_CenterCompleted;
        
        public event GetBatchALLRegDataSetCompletedEventHandler GetBatchALLRegDataSetCompleted;
        
        public event GetPersonDLSCompletedEventHandler GetPersonDLSCompleted;
        
        public event GetChargeInfoCompletedEventHandler GetChargeInfoCompleted;
    }
}

#pragma warning restore 1591
