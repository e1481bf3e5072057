/*
 * Wraps the SOAP proxy for the case web service. It takes its endpoint from application settings
 * and keeps default (Windows) credentials in step with where that endpoint points. The
 * constructor, the `Url` setter and the `UseDefaultCredentials` setter share the
 * `useDefaultCredentialsSetExplicitly` flag. That flag separates credentials turned on
 * automatically for a local endpoint from credentials a caller chose.
 * `IsLocalFileSystemWebService` decides "local", and one completion event per service operation
 * lets callers observe asynchronous calls.
 */
namespace Epdm.OperationLogic.ZJCaseWebService {

    /// <remarks/>
    public partial class ZJCaseWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Builds the proxy against the configured endpoint. Default credentials are switched on
        /// automatically only when that endpoint is a localhost address on a port of 1024 or
        /// higher.
        /// </summary>
        public ZJCaseWebService() {
            // Assigning through this class's own `Url` property runs the credential check in its
            // setter. That check reads the current `base.Url` before the new value is stored, so
            // it can only change credentials if the base URL is already local.
            this.Url = global::Epdm.OperationLogic.Properties.Settings.Default.OperationLogic_ZJCaseWebService_ZJCaseWebService;
            // Uses the same localhost test that the `Url` setter uses, so both places agree on
            // when an endpoint counts as local.
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                // The order of these two lines matters. The `UseDefaultCredentials` setter on the
                // line above always sets the flag to true, so this line must follow it to mark the
                // credentials as automatic. Otherwise a later move to a remote URL would keep
                // sending default credentials.
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                // For a non-local endpoint, the current credential setting is treated as chosen. A
                // later `Url` change then leaves it alone.
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        /// <summary>
        /// Hides the base `Url` so every assignment passes through the credential rule below. Reads
        /// return the base value unchanged.
        /// </summary>
        public string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true)
                            && (this.useDefaultCredentialsSetExplicitly == false))
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    // Writes to `base` directly so the flag stays false. If the URL later returns
                    // to a local address, the credentials are still not re-enabled, because only
                    // the constructor turns them on automatically.
                    base.UseDefaultCredentials = false;
                }
                // The URL is stored after the check because the check needs the old value in
                // `base.Url` to compare against.
                base.Url = value;
            }
        }

        /// <summary>
        /// Hides the base property so any caller assignment is recorded as explicit. From then on
        /// the `Url` setter never overrides it.
        /// </summary>
        public bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                // Setting the flag here, even when the value is false, means a caller's choice
                // survives any later URL change.
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        /// <remarks/>
        public event ReadZJCensorPrjImageInfo_ManagerCompletedEventHandler ReadZJCensorPrjImageInfo_ManagerCompleted;

        /// <remarks/>
        public event SavePrjImageInfo_ManagerCompletedEventHandler SavePrjImageInfo_ManagerCompleted;

        /// <remarks/>
        public event DeletePrjImage_ManagerCompletedEventHandler DeletePrjImage_ManagerCompleted;

        /// <remarks/>
        public event DownloadCensorProjectInfoCompletedEventHandler DownloadCensorProjectInfoCompleted;

        /// <remarks/>
        public event UploadCensorShipBasicInfoCompletedEventHandler UploadCensorShipBasicInfoCompleted;

        /// <remarks/>
        public event UploadCensorShipUserInfoCompletedEventHandler UploadCensorShipUserInfoCompleted;

        /// <remarks/>
        public event GetCensorShipCaseStatusNumCompletedEventHandler GetCensorShipCaseStatusNumCompleted;

        /// <remarks/>
        public event GetCensorShipUserCaseStatusNumCompletedEventHandler GetCensorShipUserCaseStatusNumCompleted;

        /// <remarks/>
        public event GetProjectInfoCompletedEventHandler GetProjectInfoCompleted;

        /// <remarks/>
        public event GetUserProjectInfoCompletedEventHandler GetUserProjectInfoCompleted;

        /// <remarks/>
        public event GetProjecUsertInfoCompletedEventHandler GetProjecUsertInfoCompleted;

        /// <remarks/>
        public event SaveCapacityInfoCompletedEventHandler SaveCapacityInfoCompleted;

        /// <remarks/>
        public event GetZJCapacityMainListCompletedEventHandler GetZJCapacityMainListCompleted;

        /// <remarks/>
        public event GetZJCapacityPrjListCompletedEventHandler GetZJCapacityPrjListCompleted;

        /// <remarks/>
        public event GetZJCapacityShowDataSetCompletedEventHandler GetZJCapacityShowDataSetCompleted;

        /// <remarks/>
        public event CensorZJcapacityInfoDataCompletedEventHandler CensorZJcapacityInfoDataCompleted;

        /// <remarks/>
        public event ReportZJCapacityInfoDataCompletedEventHandler ReportZJCapacityInfoDataCompleted;

        /// <remarks/>
        public event DownZJCapacityInfoDataCompletedEventHandler DownZJCapacityInfoDataCompleted;

        /// <remarks/>
        public event GetZJCapacityDicDataSetCompletedEventHandler GetZJCapacityDicDataSetCompleted;

        /// <remarks/>
        public event GetZJCapacityInfoForJkCompletedEventHandler GetZJCapacityInfoForJkCompleted;

        /// <remarks/>
        public event GetZJUserNumIdCompletedEventHandler GetZJUserNumIdCompleted;

        /// <remarks/>
        public event ReadFirstRegInfoCompletedEventHandler ReadFirstRegInfoCompleted;

        /// <remarks/>
        public event ReadFirstTechInfoCompletedEventHandler ReadFirstTechInfoCompleted;

        /// <remarks/>
        public event UserDLHistoryCompletedEventHandler UserDLHistoryCompleted;

        /// <remarks/>
        public event getZJDLUserCompletedEventHandler getZJDLUserCompleted;

        /// <remarks/>
        public event DownCorpUserInfoAddDataDelCompletedEventHandler DownCorpUserInfoAddDataDelCompleted;

        /// <remarks/>
        public event SaveOutZJRegUserDelInfoCompletedEventHandler SaveOutZJRegUserDelInfoCompleted;

        /// <remarks/>
        public event GetZJUserInfoDelDataSetCompletedEventHandler GetZJUserInfoDelDataSetCompleted;

        /// <remarks/>
        public event CensorZJTechUserInfoDataDelCompletedEventHandler CensorZJTechUserInfoDataDelCompleted;

        /// <remarks/>
        public event DeleteZJUserDelInfoCompletedEventHandler DeleteZJUserDelInfoCompleted;

        /// <remarks/>
        public event ReadZJUserDelInfoDetails_NewCompletedEventHandler ReadZJUserDelInfoDetails_NewCompleted;

        /// <remarks/>
        public event GetZJCorpCaseDayDetailDelCompletedEventHandler GetZJCorpCaseDayDetailDelCompleted;

        /// <remarks/>
        public event GetZJCorpCaseDayDetailDel2CompletedEventHandler GetZJCorpCaseDayDetailDel2Completed;

        /// <remarks/>
        public event DelCaseDayCompletedEventHandler DelCaseDayCompleted;

        /// <remarks/>
        public event UpDownStatusCompletedEventHandler UpDownStatusCompleted;

        /// <remarks/>
        public event GetUserTestCompletedEventHandler GetUserTestCompleted;

        /// <remarks/>
        public event ReadUserIDCardCompletedEventHandler ReadUserIDCardCompleted;

        /// <remarks/>
        public event SaveUserIDCardInfoCompletedEventHandler SaveUserIDCardInfoCompleted;

        /// <remarks/>
        public event UpdateZjBigUserCompletedEventHandler UpdateZjBigUserCompleted;

        /// <remarks/>
        public event UpdateIDCardStatusCompletedEventHandler UpdateIDCardStatusCompleted;

        /// <remarks/>
        public event IsExistIDCardImageCompletedEventHandler IsExistIDCardImageCompleted;

        /// <remarks/>
        public event GetUserByNoIDCardImageCompletedEventHandler GetUserByNoIDCardImageCompleted;

        /// <remarks/>
        public event GetZJTransferPersonListFormCompletedEventHandler GetZJTransferPersonListFormCompleted;

        /// <remarks/>
        public event GetZJTransferPersonViewFormCompletedEventHandler GetZJTransferPersonViewFormCompleted;

        /// <remarks/>
        public event ZJTransferPersonSHDataCompletedEventHandler ZJTransferPersonSHDataCompleted;

        /// <remarks/>
        public event GetUserInfoByIdCardCompletedEventHandler GetUserInfoByIdCardCompleted;

        /// <remarks/>
        public event SaveLSUserInfoCompletedEventHandler SaveLSUserInfoCompleted;

        /// <remarks/>
        public event GetUserInfoByFullCorpCodeCompletedEventHandler GetUserInfoByFullCorpCodeCompleted;

        /// <remarks/>
        public event GetZJCapacityUserInfoCompletedEventHandler GetZJCapacityUserInfoCompleted;

        /// <remarks/>
        public event GetZJProUserListCompletedEventHandler GetZJProUserListCompleted;

        /// <remarks/>
        public event GetZJCapacityUserListCompletedEventHandler GetZJCapacityUserListCompleted;

        /// <remarks/>
        public event GetZJCapacityUserProListCompletedEventHandler GetZJCapacityUserProListCompleted;

        /// <remarks/>
        public event GetZjCapacityUserImgCompletedEventHandler GetZjCapacityUserImgCompleted;

        /// <remarks/>
        public event GetUserNowEngageEDateInfoCompletedEventHandler GetUserNowEngageEDateInfoCompleted;

        /// <remarks/>
        public event SaveCapacityInfo_NewCompletedEventHandler SaveCapacityInfo_NewCompleted;

        /// <remarks/>
        public event GetZjCapacityUserImg_NewCompletedEventHandler GetZjCapacityUserImg_NewCompleted;

        /// <remarks/>
        public event ReadOwnerUserInfoCompletedEventHandler ReadOwnerUserInfoCompleted;

        /// <remarks/>
        public event UpdateCorpCertInfoCompletedEventHandler UpdateCorpCertInfoCompleted;

        /// <remarks/>
        public event GetZjRegUserImgCompletedEventHandler GetZjRegUserImgCompleted;

        /// <remarks/>
        public event GetCensorAdviceByGuidCompletedEventHandler GetCensorAdviceByGuidCompleted;

        /// <remarks/>
        public event UpdatePrjYshStatusCompletedEventHandler UpdatePrjYshStatusCompleted;

        /// <remarks/>
        public event ReadZJUserLeaveScanDetailsCompletedEventHandler ReadZJUserLeaveScanDetailsCompleted;

        /// <remarks/>
        public event ReadZJScanImageInfoCompletedEventHandler ReadZJScanImageInfoCompleted;

        /// <remarks/>
        public event ReadZJScanImageInfo2CompletedEventHandler ReadZJScanImageInfo2Completed;

        /// <remarks/>
        public event CensorZJUserLeaveData_CaseDiaoliCompletedEventHandler CensorZJUserLeaveData_CaseDiaoliCompleted;

        /// <remarks/>
        public event GetZJTechUserInfoBasicInfoManageDataSet_DiaoLiCompletedEventHandler GetZJTechUserInfoBasicInfoManageDataSet_DiaoLiCompleted;

        /// <remarks/>
        public event SaveDesignEconUserInfoCompletedEventHandler SaveDesignEconUserInfoCompleted;

        /// <remarks/>
        public event GetZJTechUserInfoBasicInfoManageDataSet_Temp_DiaoLiCompletedEventHandler GetZJTechUserInfoBasicInfoManageDataSet_Temp_DiaoLiCompleted;
    }
}

namespace Epdm.OperationLogic.ZJCaseWebService {

    public partial class ZJCaseWebService {

        /// <summary>
        /// Treats an endpoint as local when its host is the literal name localhost, compared
        /// case-insensitively, and its port is 1024 or above. The result decides whether default
        /// credentials are turned on automatically.
        /// </summary>
        private bool IsLocalFileSystemWebService(string url) {
            // A null or empty URL counts as not local. This keeps the `System.Uri` constructor
            // below from being called on nothing.
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            // `System.Uri` throws a `UriFormatException` for a relative or malformed string, so
            // any non-empty URL passed here must be absolute.
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            // Any other host, or a localhost address on a port below 1024, is treated as remote.
            return false;
        }
    }
}
