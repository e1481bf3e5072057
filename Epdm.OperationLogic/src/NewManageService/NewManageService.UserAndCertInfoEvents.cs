/*
 * Client-side SOAP proxy calls for a remote management service, each offered as a blocking call
 * built on Invoke and as a non-blocking call built on InvokeAsync. The blocking form unpacks the
 * response array by position into its return value and out parameters. The non-blocking form
 * creates one SendOrPostCallback per operation on first use. That callback later wraps the
 * library's InvokeCompletedEventArgs into the operation's typed arguments and raises the matching
 * public event, so callers must subscribe before starting a call or the outcome is lost.
 */
namespace Epdm.OperationLogic.NewManageService {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class NewManageService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Each event is raised at most once per asynchronous call, from that operation's
        /// On...OperationCompleted handler, which runs through the synchronization context captured
        /// when the ...Async method was called; in a UI application subscribers therefore run on
        /// the thread that started the call.
        /// </summary>
        public event GetAddCertDictionaryDataSetCompletedEventHandler GetAddCertDictionaryDataSetCompleted;
        
        public event GetAddCertBasicInfoDataSetCompletedEventHandler GetAddCertBasicInfoDataSetCompleted;
        
        public event TestCorpValidCompletedEventHandler TestCorpValidCompleted;
        
        public event RequisitionCertCodeCompletedEventHandler RequisitionCertCodeCompleted;
        
        public event AppendCorpAndCertBasicInfoCompletedEventHandler AppendCorpAndCertBasicInfoCompleted;
        
        public event GetCertPrimaryKeyValueCompletedEventHandler GetCertPrimaryKeyValueCompleted;
        
        public event ModifyCorpAndCertBasicInfoCompletedEventHandler ModifyCorpAndCertBasicInfoCompleted;
        
        public event DeleteCertInfoCompletedEventHandler DeleteCertInfoCompleted;
        
        public event DeleteTempCertInfoCompletedEventHandler DeleteTempCertInfoCompleted;
        
        public event GetAddCertBasicInfoDataSet2CompletedEventHandler GetAddCertBasicInfoDataSet2Completed;
        
        public event GetCertTradeTypeBoundDetailsDataSetCompletedEventHandler GetCertTradeTypeBoundDetailsDataSetCompleted;
        
        public event UpdateCertTradeTypeBoundDetailCompletedEventHandler UpdateCertTradeTypeBoundDetailCompleted;
        
        public event LogoutCertificateInfoCompletedEventHandler LogoutCertificateInfoCompleted;
        
        public event CancelLogoutCertificateInfoCompletedEventHandler CancelLogoutCertificateInfoCompleted;
        
        public event IssueCertificateInfoCompletedEventHandler IssueCertificateInfoCompleted;
        
        public event CanceIssueCertificateInfoCompletedEventHandler CanceIssueCertificateInfoCompleted;
        
        public event GetCertBasicInfoCountCompletedEventHandler GetCertBasicInfoCountCompleted;
        
        public event ExchangeCertBasicInfoCompletedEventHandler ExchangeCertBasicInfoCompleted;
        
        public event ExchangeCertBasicInfo_CalsatiaCompletedEventHandler ExchangeCertBasicInfo_CalsatiaCompleted;
        
        public event GetCertModifyDataSetCompletedEventHandler GetCertModifyDataSetCompleted;
        
        public event ExtendCertUsefulLifeCompletedEventHandler ExtendCertUsefulLifeCompleted;
        
        public event ModifyExtendCertUsefulLifeCompletedEventHandler ModifyExtendCertUsefulLifeCompleted;
        
        public event DeleteExtendCertUsefulLifeCompletedEventHandler DeleteExtendCertUsefulLifeCompleted;
        
        public event ModifyCorpBasicInfoCompletedEventHandler ModifyCorpBasicInfoCompleted;
        
        public event DeleteModifyCorpBasicInfoCompletedEventHandler DeleteModifyCorpBasicInfoCompleted;
        
        public event GetSingleCorpBasicInfoCompletedEventHandler GetSingleCorpBasicInfoCompleted;
        
        public event CertCountTotalCompletedEventHandler CertCountTotalCompleted;
        
        public event CertCountTotalDetailsCompletedEventHandler CertCountTotalDetailsCompleted;
        
        public event CertProvideTotalCompletedEventHandler CertProvideTotalCompleted;
        
        /// <summary>
        /// Raised by OnCertProvinceAptitudeTotalOperationCompleted, whose arguments carry the
        /// results together with the error, cancelled flag and user state, so one handler sees
        /// success, failure and cancellation alike.
        /// </summary>
        public event CertProvinceAptitudeTotalCompletedEventHandler CertProvinceAptitudeTotalCompleted;
        
        public event CertProvinceAptitudeTotal2CompletedEventHandler CertProvinceAptitudeTotal2Completed;
        
        public event CertPrintNumberProvinceTotalCompletedEventHandler CertPrintNumberProvinceTotalCompleted;
        
        public event CertPrintProvinceTotalCompletedEventHandler CertPrintProvinceTotalCompleted;
        
        /// <summary>
        /// Raised for GetZongHouCorpDataSetAsync; that call takes the paging counters by value, so
        /// the updated page index, record count and page count reach the caller only through the
        /// results in this event's arguments.
        /// </summary>
        public event GetZongHouCorpDataSetCompletedEventHandler GetZongHouCorpDataSetCompleted;
        
        public event UpdateZongHouCorpBasicInfoCompletedEventHandler UpdateZongHouCorpBasicInfoCompleted;
        
        public event ExportZongHouCorpDataSetCompletedEventHandler ExportZongHouCorpDataSetCompleted;
        
        public event ImportZongHouCorpBasicInfoCompletedEventHandler ImportZongHouCorpBasicInfoCompleted;
        
        public event DeleteZongHouCorpBasicInfoCompletedEventHandler DeleteZongHouCorpBasicInfoCompleted;
        
        /// <summary>
        /// Raised for OpenSQLAsync with the same results array the blocking OpenSQL unpacks: the
        /// byte array at index 0 and the error message at index 1.
        /// </summary>
        public event OpenSQLCompletedEventHandler OpenSQLCompleted;
        
        public event ExecSQLCompletedEventHandler ExecSQLCompleted;
        
        public event ReadSingleExecSQLCompletedEventHandler ReadSingleExecSQLCompleted;
        
        public event GetDaySetupManageDataSetCompletedEventHandler GetDaySetupManageDataSetCompleted;
        
        public event UpdateDaySetupManageInfoCompletedEventHandler UpdateDaySetupManageInfoCompleted;
        
        public event CreateShiGongOldCertNumberCompletedEventHandler CreateShiGongOldCertNumberCompleted;
        
        public event ReadCertInfoForProvinceNumCompletedEventHandler ReadCertInfoForProvinceNumCompleted;
        
        public event ReadAllCorpCertInfoCompletedEventHandler ReadAllCorpCertInfoCompleted;
        
        public event GetPronvinceApCompletedEventHandler GetPronvinceApCompleted;
        
        public event BackupDatabaseCompletedEventHandler BackupDatabaseCompleted;
        
        public event ReadBackupDatabaseCompletedEventHandler ReadBackupDatabaseCompleted;
        
        public event ReadBackupFileContentCompletedEventHandler ReadBackupFileContentCompleted;
        
        public event ModifyCorpCodeCompletedEventHandler ModifyCorpCodeCompleted;
        
        public event ReadCorpCertIDCompletedEventHandler ReadCorpCertIDCompleted;
        
        public event SLBUpdateCorpCertDetailsCompletedEventHandler SLBUpdateCorpCertDetailsCompleted;
        
        public event GetCertInfoCompletedEventHandler GetCertInfoCompleted;
        
        public event ModifyFullCorpCodeCompletedEventHandler ModifyFullCorpCodeCompleted;
        
        public event GetCorpCertInfoDataSetNewCompletedEventHandler GetCorpCertInfoDataSetNewCompleted;
        
        public event ModifyCorpBasicInfo_NewCompletedEventHandler ModifyCorpBasicInfo_NewCompleted;
        
        public event ModifyCertBasicInfo_NewCompletedEventHandler ModifyCertBasicInfo_NewCompleted;
        
        public event ReadCorpBasicInfoCompletedEventHandler ReadCorpBasicInfoCompleted;
        
        public event GetCertBasicInfoDataSetCompletedEventHandler GetCertBasicInfoDataSetCompleted;
        
        /// <summary>
        /// Blocking login check: sends only the three input strings and fills thirteen out values
        /// plus the boolean return from one fourteen-element results array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/ValidityUser", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ValidityUser(string strName, string strPwd, string strSerail, out string strUserID, out string strUserShowName, out string strRowID, out string strManageDepartID, out string strManageDepartName, out string strLoginTime, out string strManageDepartType, out string strStateNum, out string strStateIdentifier, out string strCityNum, out bool IsAdmin, out System.Data.DataSet PowerValue, out string strErrMsg) {
            // Invoke blocks until the response arrives; a SOAP fault surfaces as a SoapException
            // and a transport failure as a WebException, and in either case none of the
            // assignments below run.
            object[] results = this.Invoke("ValidityUser", new object[] {
                        strName,
                        strPwd,
                        strSerail});
            // The array holds the return value at index 0 and then the out parameters in
            // declaration order, so strUserID is results[1] and strErrMsg is results[13]; these
            // fixed indexes must change together with any change to the out parameter list.
            strUserID = ((string)(results[1]));
            strUserShowName = ((string)(results[2]));
            strRowID = ((string)(results[3]));
            strManageDepartID = ((string)(results[4]));
            strManageDepartName = ((string)(results[5]));
            strLoginTime = ((string)(results[6]));
            strManageDepartType = ((string)(results[7]));
            strStateNum = ((string)(results[8]));
            strStateIdentifier = ((string)(results[9]));
            strCityNum = ((string)(results[10]));
            // Unboxing to bool throws if index 11 holds null or anything other than a boolean,
            // whereas the string casts above let a null through.
            IsAdmin = ((bool)(results[11]));
            // PowerValue is a whole DataSet deserialized from the response XML; its tables and
            // columns are whatever the server sent, and nothing here checks them.
            PowerValue = ((System.Data.DataSet)(results[12]));
            strErrMsg = ((string)(results[13]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState, which leaves the completion handler nothing to tell concurrent
        /// ValidityUser calls apart by.
        /// </summary>
        public void ValidityUserAsync(string strName, string strPwd, string strSerail) {
            this.ValidityUserAsync(strName, strPwd, strSerail, null);
        }
        
        /// <summary>
        /// A non-null userState must not match one still pending on this proxy instance, because
        /// the library keys pending asynchronous calls by it.
        /// </summary>
        public void ValidityUserAsync(string strName, string strPwd, string strSerail, object userState) {
            if ((this.ValidityUserOperationCompleted == null)) {
                this.ValidityUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidityUserOperationCompleted);
            }
            // InvokeAsync returns at once with no out values; the user ID, rights DataSet and
            // error message reach the caller only inside the results array handed to
            // ValidityUserCompleted.
            this.InvokeAsync("ValidityUser", new object[] {
                        strName,
                        strPwd,
                        strSerail}, this.ValidityUserOperationCompleted, userState);
        }
        
        /// <summary>
        /// If nothing is subscribed to ValidityUserCompleted when this runs, the results and any
        /// error are silently dropped.
        /// </summary>
        private void OnValidityUserOperationCompleted(object arg) {
            if ((this.ValidityUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw results array is passed on unchanged, so the event arguments see the
                // same layout as the blocking method: return at 0, strErrMsg at 13.
                this.ValidityUserCompleted(this, new ValidityUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Blocking password change: the four inputs become request elements, and the single out
        /// value comes back after the boolean return.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/ModifyUserPassword", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ModifyUserPassword(string strUserID, string strLoginInfo, string strOldPwd, string strNewPwd, out string strErrMsg) {
            object[] results = this.Invoke("ModifyUserPassword", new object[] {
                        strUserID,
                        strLoginInfo,
                        strOldPwd,
                        strNewPwd});
            // Index 1 is the only out value; with no ref parameters, nothing that was sent is
            // echoed back.
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void ModifyUserPasswordAsync(string strUserID, string strLoginInfo, string strOldPwd, string strNewPwd) {
            this.ModifyUserPasswordAsync(strUserID, strLoginInfo, strOldPwd, strNewPwd, null);
        }
        
        /// <summary>
        /// Reuses the ModifyUserPasswordOperationCompleted callback created on the first call, so
        /// every later asynchronous password change on this instance goes through the same
        /// delegate.
        /// </summary>
        public void ModifyUserPasswordAsync(string strUserID, string strLoginInfo, string strOldPwd, string strNewPwd, object userState) {
            if ((this.ModifyUserPasswordOperationCompleted == null)) {
                this.ModifyUserPasswordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnModifyUserPasswordOperationCompleted);
            }
            this.InvokeAsync("ModifyUserPassword", new object[] {
                        strUserID,
                        strLoginInfo,
                        strOldPwd,
                        strNewPwd}, this.ModifyUserPasswordOperationCompleted, userState);
        }
        
        /// <summary>
        /// The null test on the event keeps a completion with no listener from throwing a
        /// NullReferenceException.
        /// </summary>
        private void OnModifyUserPasswordOperationCompleted(object arg) {
            if ((this.ModifyUserPasswordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ModifyUserPasswordCompleted(this, new ModifyUserPasswordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
