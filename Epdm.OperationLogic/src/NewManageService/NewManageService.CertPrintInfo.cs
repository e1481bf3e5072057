/*
 * Wraps each remote operation in three pieces: a blocking method that sends its arguments through
 * Invoke and unpacks the reply array, a pair of Async methods that queue the same request through
 * InvokeAsync, and a private handler that turns the framework's InvokeCompletedEventArgs into a
 * per-operation args object and raises the matching Completed event. The short Async overload only
 * forwards with a null user state. The completion delegate is built on the first Async call of an
 * operation and kept in a field for reuse. Every reply array has the return value at index 0, then
 * the out and ref values in parameter order.
 */
namespace Epdm.OperationLogic.NewManageService {
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Data;
    
    
    /// <remarks/>
    public partial class NewManageService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Completion callback for the UpdatePrintNumberApplyAuditingStatus operation; its single
        /// object parameter matches SendOrPostCallback, so the framework's results arrive boxed and
        /// are cast back before being raised.
        /// </summary>
        private void OnUpdatePrintNumberApplyAuditingStatusOperationCompleted(object arg) {
            // With no subscriber the reply is dropped here, and nothing else in the class keeps
            // it, so handlers must be attached before the call completes.
            if ((this.UpdatePrintNumberApplyAuditingStatusCompleted != null)) {
                // Only InvokeCompletedEventArgs is posted to this callback by InvokeAsync; any
                // other object would make this cast throw InvalidCastException.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error and Cancelled are forwarded instead of thrown, so a failed or cancelled
                // call still raises the event and the subscriber must check them before reading
                // results.
                this.UpdatePrintNumberApplyAuditingStatusCompleted(this, new UpdatePrintNumberApplyAuditingStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/UpdatePrintNumberApplyAuditingStatus1", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdatePrintNumberApplyAuditingStatus1(string strUserID, string strLoginInfo, string strID, int nType, int nApplyCount, int nAuditStatus, int nManageDepNum, string strCertTypeID, string strMark, out string strErrMsg) {
            // Invoke blocks until the reply arrives and maps this array to the method's parameters
            // by position, so the order must match the signature; strErrMsg is out-only and is not
            // sent. A SOAP fault surfaces as a SoapException and a transport failure as a
            // WebException, both thrown from here before any out value is assigned.
            object[] results = this.Invoke("UpdatePrintNumberApplyAuditingStatus1", new object[] {
                        strUserID,
                        strLoginInfo,
                        strID,
                        nType,
                        nApplyCount,
                        nAuditStatus,
                        nManageDepNum,
                        strCertTypeID,
                        strMark});
            // The only out value sits at index 1, right after the return value; for example a
            // reply of {false, "denied"} yields false with strErrMsg set to "denied".
            strErrMsg = ((string)(results[1]));
            // Unboxes the operation's result; the caller decides success from this bool and reads
            // strErrMsg for the reason when it is false.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UpdatePrintNumberApplyAuditingStatus1Async(string strUserID, string strLoginInfo, string strID, int nType, int nApplyCount, int nAuditStatus, int nManageDepNum, string strCertTypeID, string strMark) {
            // Forwards with a null user state, so every completion raised for calls made through
            // this overload carries null as UserState and cannot be told apart by it.
            this.UpdatePrintNumberApplyAuditingStatus1Async(strUserID, strLoginInfo, strID, nType, nApplyCount, nAuditStatus, nManageDepNum, strCertTypeID, strMark, null);
        }
        
        /// <remarks/>
        public void UpdatePrintNumberApplyAuditingStatus1Async(string strUserID, string strLoginInfo, string strID, int nType, int nApplyCount, int nAuditStatus, int nManageDepNum, string strCertTypeID, string strMark, object userState) {
            // The callback field is null until the first Async call of this operation; creating it
            // once means every later call shares one delegate and one completion path.
            if ((this.UpdatePrintNumberApplyAuditingStatus1OperationCompleted == null)) {
                this.UpdatePrintNumberApplyAuditingStatus1OperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdatePrintNumberApplyAuditingStatus1OperationCompleted);
            }
            // InvokeAsync returns without waiting; the callback is posted through the
            // synchronization context captured now, which in a UI application means the Completed
            // event runs on the calling UI thread. Failures do not throw here and only show up as
            // Error in the event.
            this.InvokeAsync("UpdatePrintNumberApplyAuditingStatus1", new object[] {
                        strUserID,
                        strLoginInfo,
                        strID,
                        nType,
                        nApplyCount,
                        nAuditStatus,
                        nManageDepNum,
                        strCertTypeID,
                        strMark}, this.UpdatePrintNumberApplyAuditingStatus1OperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when a queued UpdatePrintNumberApplyAuditingStatus1 request finishes, on the
        /// context that issued it, and raises only UpdatePrintNumberApplyAuditingStatus1Completed.
        /// </summary>
        private void OnUpdatePrintNumberApplyAuditingStatus1OperationCompleted(object arg) {
            // Skipping on null keeps an unobserved completion from throwing
            // NullReferenceException.
            if ((this.UpdatePrintNumberApplyAuditingStatus1Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdatePrintNumberApplyAuditingStatus1Completed(this, new UpdatePrintNumberApplyAuditingStatus1CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/UpdateCertPrintInfo", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateCertPrintInfo(string strUserID, string strLoginInfo, string strID, string strPrintNumber, string strCopyNumber, string strCertID, string strMark, out string strErrMsg) {
            // Seven values are sent in this order; strPrintNumber and strCopyNumber are passed as
            // strings, so any numeric meaning is left to the server.
            object[] results = this.Invoke("UpdateCertPrintInfo", new object[] {
                        strUserID,
                        strLoginInfo,
                        strID,
                        strPrintNumber,
                        strCopyNumber,
                        strCertID,
                        strMark});
            // Index 1 carries the error message and index 0 the success flag, the same layout as
            // every bool operation in this class.
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateCertPrintInfoAsync(string strUserID, string strLoginInfo, string strID, string strPrintNumber, string strCopyNumber, string strCertID, string strMark) {
            // Null user state again; the eight-argument overload is needed when several
            // UpdateCertPrintInfo calls run at once and their completions must be matched.
            this.UpdateCertPrintInfoAsync(strUserID, strLoginInfo, strID, strPrintNumber, strCopyNumber, strCertID, strMark, null);
        }
        
        /// <remarks/>
        public void UpdateCertPrintInfoAsync(string strUserID, string strLoginInfo, string strID, string strPrintNumber, string strCopyNumber, string strCertID, string strMark, object userState) {
            // Lazily built callback; replacing the field later would change the target for every
            // subsequent UpdateCertPrintInfoAsync call on this instance.
            if ((this.UpdateCertPrintInfoOperationCompleted == null)) {
                this.UpdateCertPrintInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateCertPrintInfoOperationCompleted);
            }
            // The same arguments as the blocking call, in the same order, plus the shared callback
            // and the caller's state object.
            this.InvokeAsync("UpdateCertPrintInfo", new object[] {
                        strUserID,
                        strLoginInfo,
                        strID,
                        strPrintNumber,
                        strCopyNumber,
                        strCertID,
                        strMark}, this.UpdateCertPrintInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises UpdateCertPrintInfoCompleted with the results array whose index 0 holds the bool
        /// returned by the operation.
        /// </summary>
        private void OnUpdateCertPrintInfoOperationCompleted(object arg) {
            if ((this.UpdateCertPrintInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateCertPrintInfoCompleted(this, new UpdateCertPrintInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/UpdateCertCopyPrintInfo", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateCertCopyPrintInfo(string strUserID, string strLoginInfo, System.Data.DataSet ds, string strID, string strMark, out string strErrMsg) {
            // The DataSet travels inside the SOAP body as one argument alongside the identifiers;
            // its schema and rows are serialized as XML by the framework, so a large DataSet makes
            // a large request.
            object[] results = this.Invoke("UpdateCertCopyPrintInfo", new object[] {
                        strUserID,
                        strLoginInfo,
                        ds,
                        strID,
                        strMark});
            // The server's message lands in strErrMsg even when the call returns true, so callers
            // should not treat a non-null message alone as failure.
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateCertCopyPrintInfoAsync(string strUserID, string strLoginInfo, System.Data.DataSet ds, string strID, string strMark) {
            // Forwards with a null user state to the overload that does the work.
            this.UpdateCertCopyPrintInfoAsync(strUserID, strLoginInfo, ds, strID, strMark, null);
        }
        
        /// <remarks/>
        public void UpdateCertCopyPrintInfoAsync(string strUserID, string strLoginInfo, System.Data.DataSet ds, string strID, string strMark, object userState) {
            // Built once per client instance; the null check is what keeps repeated Async calls
            // from allocating a new delegate each time.
            if ((this.UpdateCertCopyPrintInfoOperationCompleted == null)) {
                this.UpdateCertCopyPrintInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateCertCopyPrintInfoOperationCompleted);
            }
            // The DataSet is handed to the framework here and serialized when the request is sent,
            // so it should not be changed while the call is pending.
            this.InvokeAsync("UpdateCertCopyPrintInfo", new object[] {
                        strUserID,
                        strLoginInfo,
                        ds,
                        strID,
                        strMark}, this.UpdateCertCopyPrintInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion for UpdateCertCopyPrintInfo; the Results array, including the bool at index
        /// 0, reaches subscribers unchanged.
        /// </summary>
        private void OnUpdateCertCopyPrintInfoOperationCompleted(object arg) {
            if ((this.UpdateCertCopyPrintInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateCertCopyPrintInfoCompleted(this, new UpdateCertCopyPrintInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/UpdateCertModifyPrintInfo", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateCertModifyPrintInfo(string strUserID, string strLoginInfo, string strID, System.Data.DataSet ds, bool IsExtendDate, out string strErrMsg) {
            // IsExtendDate is sent as a boolean element next to the DataSet; the server alone
            // decides what it changes.
            object[] results = this.Invoke("UpdateCertModifyPrintInfo", new object[] {
                        strUserID,
                        strLoginInfo,
                        strID,
                        ds,
                        IsExtendDate});
            // Out message from index 1; nothing here checks it against the returned flag.
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateCertModifyPrintInfoAsync(string strUserID, string strLoginInfo, string strID, System.Data.DataSet ds, bool IsExtendDate) {
            // Short form: the user state becomes null.
            this.UpdateCertModifyPrintInfoAsync(strUserID, strLoginInfo, strID, ds, IsExtendDate, null);
        }
        
        /// <remarks/>
        public void UpdateCertModifyPrintInfoAsync(string strUserID, string strLoginInfo, string strID, System.Data.DataSet ds, bool IsExtendDate, object userState) {
            // Same lazy-callback rule as the other operations; all UpdateCertModifyPrintInfoAsync
            // calls share this delegate.
            if ((this.UpdateCertModifyPrintInfoOperationCompleted == null)) {
                this.UpdateCertModifyPrintInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateCertModifyPrintInfoOperationCompleted);
            }
            // Argument order matches the blocking method, with the DataSet fourth and the flag
            // fifth.
            this.InvokeAsync("UpdateCertModifyPrintInfo", new object[] {
                        strUserID,
                        strLoginInfo,
                        strID,
                        ds,
                        IsExtendDate}, this.UpdateCertModifyPrintInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises UpdateCertModifyPrintInfoCompleted, or does nothing when no handler is attached.
        /// </summary>
        private void OnUpdateCertModifyPrintInfoOperationCompleted(object arg) {
            if ((this.UpdateCertModifyPrintInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateCertModifyPrintInfoCompleted(this, new UpdateCertModifyPrintInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/AppendCertModifyPrintInfo", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool AppendCertModifyPrintInfo(string strUserID, string strLoginInfo, string strID, string strCopyNumber, string strCertID, string strPrintUserID, string strPrintDate, bool IsExtendDate, out string strErrMsg) {
            // Eight values are sent; strPrintDate is a string, so its format is whatever the
            // caller provides and is not checked here.
            object[] results = this.Invoke("AppendCertModifyPrintInfo", new object[] {
                        strUserID,
                        strLoginInfo,
                        strID,
                        strCopyNumber,
                        strCertID,
                        strPrintUserID,
                        strPrintDate,
                        IsExtendDate});
            // Index 1 holds the message, index 0 the result, as in the other bool operations.
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void AppendCertModifyPrintInfoAsync(string strUserID, string strLoginInfo, string strID, string strCopyNumber, string strCertID, string strPrintUserID, string strPrintDate, bool IsExtendDate) {
            // Forwards with null state; use the longer overload to tell concurrent appends apart.
            this.AppendCertModifyPrintInfoAsync(strUserID, strLoginInfo, strID, strCopyNumber, strCertID, strPrintUserID, strPrintDate, IsExtendDate, null);
        }
        
        /// <remarks/>
        public void AppendCertModifyPrintInfoAsync(string strUserID, string strLoginInfo, string strID, string strCopyNumber, string strCertID, string strPrintUserID, string strPrintDate, bool IsExtendDate, object userState) {
            // First call creates the callback that routes every later completion of this
            // operation.
            if ((this.AppendCertModifyPrintInfoOperationCompleted == null)) {
                this.AppendCertModifyPrintInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAppendCertModifyPrintInfoOperationCompleted);
            }
            // Queues the append and returns at once; the result arrives only through
            // AppendCertModifyPrintInfoCompleted.
            this.InvokeAsync("AppendCertModifyPrintInfo", new object[] {
                        strUserID,
                        strLoginInfo,
                        strID,
                        strCopyNumber,
                        strCertID,
                        strPrintUserID,
                        strPrintDate,
                        IsExtendDate}, this.AppendCertModifyPrintInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for AppendCertModifyPrintInfo; it forwards error and cancellation
        /// without throwing.
        /// </summary>
        private void OnAppendCertModifyPrintInfoOperationCompleted(object arg) {
            if ((this.AppendCertModifyPrintInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AppendCertModifyPrintInfoCompleted(this, new AppendCertModifyPrintInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/BlankOutCertPrintInfo", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool BlankOutCertPrintInfo(string strUserID, string strLoginInfo, string strID, string strCopyNumber, string strCertID, string strPrintNumber, out string strErrMsg) {
            // BlankOut, Instead and Lose print-info calls send the same six parameters in the same
            // order and differ only in the operation name, so a swapped name targets another
            // server action with identical arguments.
            object[] results = this.Invoke("BlankOutCertPrintInfo", new object[] {
                        strUserID,
                        strLoginInfo,
                        strID,
                        strCopyNumber,
                        strCertID,
                        strPrintNumber});
            // Message at index 1, flag at index 0.
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void BlankOutCertPrintInfoAsync(string strUserID, string strLoginInfo, string strID, string strCopyNumber, string strCertID, string strPrintNumber) {
            // Null user state for the short overload.
            this.BlankOutCertPrintInfoAsync(strUserID, strLoginInfo, strID, strCopyNumber, strCertID, strPrintNumber, null);
        }
        
        /// <remarks/>
        public void BlankOutCertPrintInfoAsync(string strUserID, string strLoginInfo, string strID, string strCopyNumber, string strCertID, string strPrintNumber, object userState) {
            // Lazily created callback shared by all BlankOutCertPrintInfoAsync calls.
            if ((this.BlankOutCertPrintInfoOperationCompleted == null)) {
                this.BlankOutCertPrintInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBlankOutCertPrintInfoOperationCompleted);
            }
            // Same six arguments as the blocking call, plus the callback and caller state.
            this.InvokeAsync("BlankOutCertPrintInfo", new object[] {
                        strUserID,
                        strLoginInfo,
                        strID,
                        strCopyNumber,
                        strCertID,
                        strPrintNumber}, this.BlankOutCertPrintInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises BlankOutCertPrintInfoCompleted for each queued call that finishes.
        /// </summary>
        private void OnBlankOutCertPrintInfoOperationCompleted(object arg) {
            if ((this.BlankOutCertPrintInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BlankOutCertPrintInfoCompleted(this, new BlankOutCertPrintInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/InsteadCertPrintInfo", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsteadCertPrintInfo(string strUserID, string strLoginInfo, string strID, string strCopyNumber, string strCertID, string strPrintNumber, out string strErrMsg) {
            // Same parameter list as BlankOutCertPrintInfo; only the operation name sent to Invoke
            // differs.
            object[] results = this.Invoke("InsteadCertPrintInfo", new object[] {
                        strUserID,
                        strLoginInfo,
                        strID,
                        strCopyNumber,
                        strCertID,
                        strPrintNumber});
            // The out message comes from index 1 of the reply.
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void InsteadCertPrintInfoAsync(string strUserID, string strLoginInfo, string strID, string strCopyNumber, string strCertID, string strPrintNumber) {
            // Forwards with a null user state.
            this.InsteadCertPrintInfoAsync(strUserID, strLoginInfo, strID, strCopyNumber, strCertID, strPrintNumber, null);
        }
        
        /// <remarks/>
        public void InsteadCertPrintInfoAsync(string strUserID, string strLoginInfo, string strID, string strCopyNumber, string strCertID, string strPrintNumber, object userState) {
            // Builds the callback once; later calls reuse it.
            if ((this.InsteadCertPrintInfoOperationCompleted == null)) {
                this.InsteadCertPrintInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsteadCertPrintInfoOperationCompleted);
            }
            // Queues the request and returns immediately; errors appear only in the Completed
            // event.
            this.InvokeAsync("InsteadCertPrintInfo", new object[] {
                        strUserID,
                        strLoginInfo,
                        strID,
                        strCopyNumber,
                        strCertID,
                        strPrintNumber}, this.InsteadCertPrintInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises InsteadCertPrintInfoCompleted with the forwarded results, error, cancelled flag
        /// and user state.
        /// </summary>
        private void OnInsteadCertPrintInfoOperationCompleted(object arg) {
            if ((this.InsteadCertPrintInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsteadCertPrintInfoCompleted(this, new InsteadCertPrintInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/LoseCertPrintInfo", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool LoseCertPrintInfo(string strUserID, string strLoginInfo, string strID, string strCopyNumber, string strCertID, string strPrintNumber, out string strErrMsg) {
            // Third operation with the BlankOut parameter list; the name string is what selects
            // this action.
            object[] results = this.Invoke("LoseCertPrintInfo", new object[] {
                        strUserID,
                        strLoginInfo,
                        strID,
                        strCopyNumber,
                        strCertID,
                        strPrintNumber});
            // Index 1 is the message and index 0 the bool, the same layout as its two siblings.
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void LoseCertPrintInfoAsync(string strUserID, string strLoginInfo, string strID, string strCopyNumber, string strCertID, string strPrintNumber) {
            // Null user state for the short overload.
            this.LoseCertPrintInfoAsync(strUserID, strLoginInfo, strID, strCopyNumber, strCertID, strPrintNumber, null);
        }
        
        /// <remarks/>
        public void LoseCertPrintInfoAsync(string strUserID, string strLoginInfo, string strID, string strCopyNumber, string strCertID, string strPrintNumber, object userState) {
            // The lazily created callback for this operation.
            if ((this.LoseCertPrintInfoOperationCompleted == null)) {
                this.LoseCertPrintInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLoseCertPrintInfoOperationCompleted);
            }
            // Arguments are sent in the same order as the blocking method.
            this.InvokeAsync("LoseCertPrintInfo", new object[] {
                        strUserID,
                        strLoginInfo,
                        strID,
                        strCopyNumber,
                        strCertID,
                        strPrintNumber}, this.LoseCertPrintInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises LoseCertPrintInfoCompleted when any queued call of this operation finishes.
        /// </summary>
        private void OnLoseCertPrintInfoOperationCompleted(object arg) {
            if ((this.LoseCertPrintInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LoseCertPrintInfoCompleted(this, new LoseCertPrintInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/GetManageUserInfoDataSet", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetManageUserInfoDataSet(string strUserID, string strLoginInfo, out string strErrMsg) {
            // The return is declared base64Binary, so the bytes travel as base64 text in the XML
            // reply and are decoded back into a byte array before reaching this array.
            object[] results = this.Invoke("GetManageUserInfoDataSet", new object[] {
                        strUserID,
                        strLoginInfo});
            // strErrMsg is read from index 1; the byte array at index 0 is returned as is, and
            // what it encodes is not interpreted here.
            strErrMsg = ((string)(results[1]));
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void GetManageUserInfoDataSetAsync(string strUserID, string strLoginInfo) {
            // Forwards with a null user state.
            this.GetManageUserInfoDataSetAsync(strUserID, strLoginInfo, null);
        }
        
        /// <remarks/>
        public void GetManageUserInfoDataSetAsync(string strUserID, string strLoginInfo, object userState) {
            // Builds the completion callback on first use.
            if ((this.GetManageUserInfoDataSetOperationCompleted == null)) {
                this.GetManageUserInfoDataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetManageUserInfoDataSetOperationCompleted);
            }
            // Only the two identity arguments are sent; the result comes back through
            // GetManageUserInfoDataSetCompleted.
            this.InvokeAsync("GetManageUserInfoDataSet", new object[] {
                        strUserID,
                        strLoginInfo}, this.GetManageUserInfoDataSetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetManageUserInfoDataSetCompleted; subscribers find the byte array in the
        /// forwarded results.
        /// </summary>
        private void OnGetManageUserInfoDataSetOperationCompleted(object arg) {
            if ((this.GetManageUserInfoDataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetManageUserInfoDataSetCompleted(this, new GetManageUserInfoDataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/AppendCertPrintInfo", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool AppendCertPrintInfo(string strUserID, string strLoginInfo, string strID, string strPrintUserID, string strPrintNumber, string strDateTime, string strCopyNumber, string strCertID, out string strErrMsg) {
            // Argument order differs from the other print-info calls: strPrintUserID,
            // strPrintNumber and strDateTime come before strCopyNumber and strCertID, so
            // reordering here would send values in the wrong slots.
            object[] results = this.Invoke("AppendCertPrintInfo", new object[] {
                        strUserID,
                        strLoginInfo,
                        strID,
                        strPrintUserID,
                        strPrintNumber,
                        strDateTime,
                        strCopyNumber,
                        strCertID});
            // Message from index 1, success flag from index 0.
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void AppendCertPrintInfoAsync(string strUserID, string strLoginInfo, string strID, string strPrintUserID, string strPrintNumber, string strDateTime, string strCopyNumber, string strCertID) {
            // Forwards with a null user state.
            this.AppendCertPrintInfoAsync(strUserID, strLoginInfo, strID, strPrintUserID, strPrintNumber, strDateTime, strCopyNumber, strCertID, null);
        }
        
        /// <remarks/>
        public void AppendCertPrintInfoAsync(string strUserID, string strLoginInfo, string strID, string strPrintUserID, string strPrintNumber, string strDateTime, string strCopyNumber, string strCertID, object userState) {
            // Lazily creates the shared callback.
            if ((this.AppendCertPrintInfoOperationCompleted == null)) {
                this.AppendCertPrintInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAppendCertPrintInfoOperationCompleted);
            }
            // Same argument order as the blocking AppendCertPrintInfo.
            this.InvokeAsync("AppendCertPrintInfo", new object[] {
                        strUserID,
                        strLoginInfo,
                        strID,
                        strPrintUserID,
                        strPrintNumber,
                        strDateTime,
                        strCopyNumber,
                        strCertID}, this.AppendCertPrintInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises AppendCertPrintInfoCompleted, forwarding the reply without inspecting it.
        /// </summary>
        private void OnAppendCertPrintInfoOperationCompleted(object arg) {
            if ((this.AppendCertPrintInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AppendCertPrintInfoCompleted(this, new AppendCertPrintInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/GetBlankOutCertPrintNumberDataSet", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetBlankOutCertPrintNumberDataSet(string strUserID, string strLoginInfo, string strFilter, int nPageSize, ref int nPageIndex, ref int nRecordSetCount, ref int nPageCount, out string strErrMsg) {
            // The three paging values are sent as inputs and come back as outputs; nPageSize goes
            // one way only.
            object[] results = this.Invoke("GetBlankOutCertPrintNumberDataSet", new object[] {
                        strUserID,
                        strLoginInfo,
                        strFilter,
                        nPageSize,
                        nPageIndex,
                        nRecordSetCount,
                        nPageCount});
            // The ref values are overwritten in reply order: a reply of {bytes, 2, 45, 3, "msg"}
            // sets nPageIndex to 2, nRecordSetCount to 45 and nPageCount to 3 whatever the caller
            // passed.
            nPageIndex = ((int)(results[1]));
            nRecordSetCount = ((int)(results[2]));
            nPageCount = ((int)(results[3]));
            // The message follows the three paging values at index 4.
            strErrMsg = ((string)(results[4]));
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void GetBlankOutCertPrintNumberDataSetAsync(string strUserID, string strLoginInfo, string strFilter, int nPageSize, int nPageIndex, int nRecordSetCount, int nPageCount) {
            // The Async form takes the paging values by value, so the server's updated values
            // never reach the caller's variables and can be read only from the Completed event's
            // results.
            this.GetBlankOutCertPrintNumberDataSetAsync(strUserID, strLoginInfo, strFilter, nPageSize, nPageIndex, nRecordSetCount, nPageCount, null);
        }
        
        /// <remarks/>
        public void GetBlankOutCertPrintNumberDataSetAsync(string strUserID, string strLoginInfo, string strFilter, int nPageSize, int nPageIndex, int nRecordSetCount, int nPageCount, object userState) {
            // Builds the callback for this operation once.
            if ((this.GetBlankOutCertPrintNumberDataSetOperationCompleted == null)) {
                this.GetBlankOutCertPrintNumberDataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetBlankOutCertPrintNumberDataSetOperationCompleted);
            }
            // Sends the caller's paging values as they are; nothing here range-checks nPageSize or
            // nPageIndex.
            this.InvokeAsync("GetBlankOutCertPrintNumberDataSet", new object[] {
                        strUserID,
                        strLoginInfo,
                        strFilter,
                        nPageSize,
                        nPageIndex,
                        nRecordSetCount,
                        nPageCount}, this.GetBlankOutCertPrintNumberDataSetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetBlankOutCertPrintNumberDataSetCompleted with the full results array, paging
        /// values included.
        /// </summary>
        private void OnGetBlankOutCertPrintNumberDataSetOperationCompleted(object arg) {
            if ((this.GetBlankOutCertPrintNumberDataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetBlankOutCertPrintNumberDataSetCompleted(this, new GetBlankOutCertPrintNumberDataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/GetZHCertPrintNumberDataSet", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetZHCertPrintNumberDataSet(string strUserID, string strLoginInfo, string strFilter, int nPageSize, ref int nPageIndex, ref int nRecordSetCount, ref int nPageCount, out string strErrMsg) {
            // Same paging contract as GetBlankOutCertPrintNumberDataSet, under a different
            // operation name.
            object[] results = this.Invoke("GetZHCertPrintNumberDataSet", new object[] {
                        strUserID,
                        strLoginInfo,
                        strFilter,
                        nPageSize,
                        nPageIndex,
                        nRecordSetCount,
                        nPageCount});
            // nPageIndex takes results[1], so a page number the server adjusted replaces the one
            // the caller asked for.
            nPageIndex = ((int)(results[1]));
            // Total record count from index 2.
            nRecordSetCount = ((int)(results[2]));
            // Page count from index 3.
            nPageCount = ((int)(results[3]));
            // Error message from index 4, after all ref values.
            strErrMsg = ((string)(results[4]));
            // Returns the byte array at index 0 without decoding it.
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void GetZHCertPrintNumberDataSetAsync(string strUserID, string strLoginInfo, string strFilter, int nPageSize, int nPageIndex, int nRecordSetCount, int nPageCount) {
            // Forwards with a null user state; paging values are passed by value.
            this.GetZHCertPrintNumberDataSetAsync(strUserID, strLoginInfo, strFilter, nPageSize, nPageIndex, nRecordSetCount, nPageCount, null);
        }
        
        /// <remarks/>
        public void GetZHCertPrintNumberDataSetAsync(string strUserID, string strLoginInfo, string strFilter, int nPageSize, int nPageIndex, int nRecordSetCount, int nPageCount, object userState) {
            // Creates the shared callback on the first Async call of this operation.
            if ((this.GetZHCertPrintNumberDataSetOperationCompleted == null)) {
                this.GetZHCertPrintNumberDataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetZHCertPrintNumberDataSetOperationCompleted);
            }
            // Queues the paged query and returns; the callback passed here runs when the request
            // completes, on the captured synchronization context.
            this.InvokeAsync("GetZHCertPrintNumberDataSet", new object[] {
                        strUserID,
                        strLoginInfo,
                        strFilter,
                        nPageSize,
                        nPageIndex,
                        nRecordSetCount,
                        nPageCount}, this.GetZHCertPrintNumberDataSetOperationCompleted, userState);
        }
    }
}
