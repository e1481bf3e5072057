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

namespace Epdm.OperationLogic.SigPicService {

    public partial class SigPicService {

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddDeclareImage", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool AddDeclareImage(string strSQL, out string strErrMsg) {
            object[] results = this.Invoke("AddDeclareImage", new object[] {
                        strSQL});
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/BGConfirm", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool BGConfirm(string DeclareInfoNum, out string strErrMsg) {
            object[] results = this.Invoke("BGConfirm", new object[] {
                        DeclareInfoNum});
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckPersonIsExistSigPic_BeiAn", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public byte[] CheckPersonIsExistSigPic_BeiAn(byte[] buf, out string strErrMsg) {
            object[] results = this.Invoke("CheckPersonIsExistSigPic_BeiAn", new object[] {
                        buf});
            strErrMsg = ((string)(results[1]));
            return ((byte[])(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ClearIsBuZheng", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ClearIsBuZheng(string DeclareInfoNum, out string strErrMsg) {
            object[] results = this.Invoke("ClearIsBuZheng", new object[] {
                        DeclareInfoNum});
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteDeclareImage", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteDeclareImage(string rowGuid, string DeclareInfoNum, string FileID, string strCurImgIndex, out string strErrMsg) {
            object[] results = this.Invoke("DeleteDeclareImage", new object[] {
                        rowGuid,
                        DeclareInfoNum,
                        FileID,
                        strCurImgIndex});
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/FirstDeclareCheck_New", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool FirstDeclareCheck_New(string strSpecialtyTypeNum, string strPersonName, string strPersonCard, string strCorpName, out string strErrMsg) {
            object[] results = this.Invoke("FirstDeclareCheck_New", new object[] {
                        strSpecialtyTypeNum,
                        strPersonName,
                        strPersonCard,
                        strCorpName});
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetBGConfirmDataSet", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public byte[] GetBGConfirmDataSet(string strCorpName, out string strErrMsg) {
            object[] results = this.Invoke("GetBGConfirmDataSet", new object[] {
                        strCorpName});
            strErrMsg = ((string)(results[1]));
            return ((byte[])(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetBuZhengDataSet", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public byte[] GetBuZhengDataSet(string strCorpName, string strCorpCode, string strFilter, out string strErrMsg) {
            object[] results = this.Invoke("GetBuZhengDataSet", new object[] {
                        strCorpName,
                        strCorpCode,
                        strFilter});
            strErrMsg = ((string)(results[1]));
            return ((byte[])(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetBuZhengImageDataSet", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public byte[] GetBuZhengImageDataSet(string DeclareInfoNum, out string strErrMsg) {
            object[] results = this.Invoke("GetBuZhengImageDataSet", new object[] {
                        DeclareInfoNum});
            strErrMsg = ((string)(results[1]));
            return ((byte[])(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetBuZhengOpinionDataSet", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public byte[] GetBuZhengOpinionDataSet(string DeclareInfoNum, string FileID, out string strErrMsg) {
            object[] results = this.Invoke("GetBuZhengOpinionDataSet", new object[] {
                        DeclareInfoNum,
                        FileID});
            strErrMsg = ((string)(results[1]));
            return ((byte[])(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetDictionaryDataSet", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public byte[] GetDictionaryDataSet(string[] dic, out string strErrMsg) {
            object[] results = this.Invoke("GetDictionaryDataSet", new object[] {
                        dic});
            strErrMsg = ((string)(results[1]));
            return ((byte[])(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetFileOpinionDataSet", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public byte[] GetFileOpinionDataSet(string DeclareInfoNum, out string strErrMsg) {
            object[] results = this.Invoke("GetFileOpinionDataSet", new object[] {
                        DeclareInfoNum});
            strErrMsg = ((string)(results[1]));
            return ((byte[])(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetFrmSigPicQueryDataSet", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public byte[] GetFrmSigPicQueryDataSet(string strFilter, string strOrder, int nPageSize, ref int nPageIndex, ref int nRecordSetCount, ref int nPageCount, out string strErrMsg) {
            object[] results = this.Invoke("GetFrmSigPicQueryDataSet", new object[] {
                        strFilter,
                        strOrder,
                        nPageSize,
                        nPageIndex,
                        nRecordSetCount,
                        nPageCount});
            nPageIndex = ((int)(results[1]));
            nRecordSetCount = ((int)(results[2]));
            nPageCount = ((int)(results[3]));
            strErrMsg = ((string)(results[4]));
            return ((byte[])(results[0]));
        }

        /// <remarks/>
        public void GetFrmSigPicQueryDataSetAsync(string strFilter, string strOrder, int nPageSize, int nPageIndex, int nRecordSetCount, int nPageCount) {
            this.GetFrmSigPicQueryDataSetAsync(strFilter, strOrder, nPageSize, nPageIndex, nRecordSetCount, nPageCount, null);
        }

        /// <remarks/>
        public void GetFrmSigPicQueryDataSetAsync(string strFilter, string strOrder, int nPageSize, int nPageIndex, int nRecordSetCount, int nPageCount, object userState) {
            if ((this.GetFrmSigPicQueryDataSetOperationCompleted == null)) {
                this.GetFrmSigPicQueryDataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFrmSigPicQueryDataSetOperationCompleted);
            }
            this.InvokeAsync("GetFrmSigPicQueryDataSet", new object[] {
                        strFilter,
                        strOrder,
                        nPageSize,
                        nPageIndex,
                        nRecordSetCount,
                        nPageCount}, this.GetFrmSigPicQueryDataSetOperationCompleted, userState);
        }

        private void OnGetFrmSigPicQueryDataSetOperationCompleted(object arg) {
            if ((this.GetFrmSigPicQueryDataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFrmSigPicQueryDataSetCompleted(this, new GetFrmSigPicQueryDataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPeronRegInfo_WBServer", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public byte[] GetPeronRegInfo_WBServer(string strSpecialtyTypeNum, string strPersonName, string strPersonCard, out string strErrMsg) {
            object[] results = this.Invoke("GetPeronRegInfo_WBServer", new object[] {
                        strSpecialtyTypeNum,
                        strPersonName,
                        strPersonCard});
            strErrMsg = ((string)(results[1]));
            return ((byte[])(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetRegPeopleQueryDataSet", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public byte[] GetRegPeopleQueryDataSet(string strDefaultFilter1, string strDefaultFilter2, string strFilter, string strOrder, int nPageSize, ref int nPageIndex, ref int nRecordSetCount, ref int nPageCount, out string strErrMsg) {
            object[] results = this.Invoke("GetRegPeopleQueryDataSet", new object[] {
                        strDefaultFilter1,
                        strDefaultFilter2,
                        strFilter,
                        strOrder,
                        nPageSize,
                        nPageIndex,
                        nRecordSetCount,
                        nPageCount});
            nPageIndex = ((int)(results[1]));
            nRecordSetCount = ((int)(results[2]));
            nPageCount = ((int)(results[3]));
            strErrMsg = ((string)(results[4]));
            return ((byte[])(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetRepayPhotoSignatureDataSet", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public byte[] GetRepayPhotoSignatureDataSet(string strFilter, string strOrder, int nPageSize, ref int nPageIndex, ref int nRecordSetCount, ref int nPageCount, out string strErrMsg) {
            object[] results = this.Invoke("GetRepayPhotoSignatureDataSet", new object[] {
                        strFilter,
                        strOrder,
                        nPageSize,
                        nPageIndex,
                        nRecordSetCount,
                        nPageCount});
            nPageIndex = ((int)(results[1]));
            nRecordSetCount = ((int)(results[2]));
            nPageCount = ((int)(results[3]));
            strErrMsg = ((string)(results[4]));
            return ((byte[])(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ReplaceDeclareImage", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ReplaceDeclareImage(string rowGuid, string newRowGuid, string fileImageURL, out string strErrMsg) {
            object[] results = this.Invoke("ReplaceDeclareImage", new object[] {
                        rowGuid,
                        newRowGuid,
                        fileImageURL});
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ReportDeclareImage", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ReportDeclareImage(string DeclareInfoNum, out string strErrMsg) {
            object[] results = this.Invoke("ReportDeclareImage", new object[] {
                        DeclareInfoNum});
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SendPersonDeclareBuBaoInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SendPersonDeclareBuBaoInfo(byte[] buf, out string strErrMsg) {
            object[] results = this.Invoke("SendPersonDeclareBuBaoInfo", new object[] {
                        buf});
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateIsBuZheng", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateIsBuZheng(string strSQL, out string strErrMsg) {
            object[] results = this.Invoke("UpdateIsBuZheng", new object[] {
                        strSQL});
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
    }
}

namespace Epdm.OperationLogic.SigPicService {

    public partial class SigPicService {

        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
