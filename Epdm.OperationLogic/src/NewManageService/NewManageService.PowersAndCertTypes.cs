/*
 * Wraps a SOAP web service as a client proxy. Each remote operation gets a blocking method that
 * calls Invoke, two Async overloads that call InvokeAsync, and a private handler that turns the
 * base class's InvokeCompletedEventArgs into a typed argument and raises the matching Completed
 * event. Every request starts with strUserID and strLoginInfo, and every synchronous reply is read
 * as the result first and strErrMsg second. The Get operations return bytes decoded from
 * base64Binary, while the Save, Update, Delete and Test operations return a bool. The
 * per-operation callback fields are filled on first asynchronous use and then shared by all later
 * calls on the same proxy instance.
 */
#pragma warning disable 1591

namespace Epdm.OperationLogic.NewManageService {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class NewManageService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.certservice.example/GetManageCertTypePowerInfoByUserID", RequestNamespace="http://www.certservice.example/", ResponseNamespace="http://www.certservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetManageCertTypePowerInfoByUserID(string strUserID, string strLoginInfo, string strStaffID, out string strErrMsg) {
            // Invoke finds this method by the name string to read its SoapDocumentMethod
            // attribute, so the string must equal the C# method name exactly. The call blocks
            // until the reply arrives or Timeout elapses, and on the Windows Forms UI thread the
            // form stops repainting meanwhile. A SOAP fault from the service is thrown as a
            // SoapException and a transport failure as a WebException; in both cases the method
            // exits by throwing, so strErrMsg is never assigned.
            object[] results = this.Invoke("GetManageCertTypePowerInfoByUserID", new object[] {
                        strUserID,
                        strLoginInfo,
                        strStaffID});
            // The reply comes back as the return value first, then each out parameter in
            // declaration order, so index 0 is the result and index 1 is strErrMsg.
            strErrMsg = ((string)(results[1]));
            // The base64Binary element is decoded by the serializer, so the caller gets raw bytes,
            // not base64 text. What the bytes hold is up to the service.
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void GetManageCertTypePowerInfoByUserIDAsync(string strUserID, string strLoginInfo, string strStaffID) {
            // With a null userState the call has no key, so CancelAsync cannot single it out, but
            // several such calls may run at once.
            this.GetManageCertTypePowerInfoByUserIDAsync(strUserID, strLoginInfo, strStaffID, null);
        }
        
        /// <remarks/>
        public void GetManageCertTypePowerInfoByUserIDAsync(string strUserID, string strLoginInfo, string strStaffID, object userState) {
            // Each operation keeps its own callback field, so the first asynchronous call of one
            // operation does not create the callbacks of the others; only this operation's field
            // is checked and filled here.
            if ((this.GetManageCertTypePowerInfoByUserIDOperationCompleted == null)) {
                // The callback is created on the first asynchronous call and reused by every later
                // one. InvokeAsync posts it through the SynchronizationContext captured when the
                // call starts, so a call started from the UI thread completes back on the UI
                // thread.
                this.GetManageCertTypePowerInfoByUserIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetManageCertTypePowerInfoByUserIDOperationCompleted);
            }
            // userState is the key CancelAsync uses. A non-null state that equals one still
            // pending makes InvokeAsync throw, so concurrent calls need distinct states.
            this.InvokeAsync("GetManageCertTypePowerInfoByUserID", new object[] {
                        strUserID,
                        strLoginInfo,
                        strStaffID}, this.GetManageCertTypePowerInfoByUserIDOperationCompleted, userState);
        }
        
        /// <summary>
        /// This runs on the context captured when the call started, never on the thread that
        /// received the reply.
        /// </summary>
        private void OnGetManageCertTypePowerInfoByUserIDOperationCompleted(object arg) {
            // If no handler is attached to ml when the reply arrives, the result and any error are
            // dropped without notice, so the handler must be attached before the call can finish.
            if ((this.GetManageCertTypePowerInfoByUserIDCompleted != null)) {
                // The base class supplies this argument. Its Results array has the same layout as
                // the synchronous call: the return value, then strErrMsg.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error and Cancelled are handed on rather than thrown here, so a failed or
                // cancelled call still reaches the handler as a completion.
                this.GetManageCertTypePowerInfoByUserIDCompleted(this, new GetManageCertTypePowerInfoByUserIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.certservice.example/SaveManageCertTypePowerInfo", RequestNamespace="http://www.certservice.example/", ResponseNamespace="http://www.certservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SaveManageCertTypePowerInfo(string strUserID, string strLoginInfo, string strManageID, string strPowerList, out string strErrMsg) {
            // strPowerList goes as one string element after strManageID. Its format is decided by
            // the service.
            object[] results = this.Invoke("SaveManageCertTypePowerInfo", new object[] {
                        strUserID,
                        strLoginInfo,
                        strManageID,
                        strPowerList});
            // strErrMsg is assigned before results[0] is unboxed, and because it is an out
            // parameter the caller's variable is already set even if that unboxing throws.
            // Unboxing a null entry to bool throws NullReferenceException, while a null string
            // entry simply gives null.
            strErrMsg = ((string)(results[1]));
            // The bool result and strErrMsg are read independently, so callers should check both.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SaveManageCertTypePowerInfoAsync(string strUserID, string strLoginInfo, string strManageID, string strPowerList) {
            // Passes null as userState and the four inputs unchanged, so this save cannot be told
            // apart from other null-state saves when it completes.
            this.SaveManageCertTypePowerInfoAsync(strUserID, strLoginInfo, strManageID, strPowerList, null);
        }
        
        /// <remarks/>
        public void SaveManageCertTypePowerInfoAsync(string strUserID, string strLoginInfo, string strManageID, string strPowerList, object userState) {
            // The callback is kept in a field so every later save on this proxy reuses one
            // delegate instead of creating a new one for each call.
            if ((this.SaveManageCertTypePowerInfoOperationCompleted == null)) {
                this.SaveManageCertTypePowerInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSaveManageCertTypePowerInfoOperationCompleted);
            }
            // InvokeAsync returns without waiting for the reply. The bool result and strErrMsg
            // arrive only through SaveManageCertTypePowerInfoCompleted, by way of the handler
            // below.
            this.InvokeAsync("SaveManageCertTypePowerInfo", new object[] {
                        strUserID,
                        strLoginInfo,
                        strManageID,
                        strPowerList}, this.SaveManageCertTypePowerInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs once for each finished save call, whether it succeeded, faulted or was cancelled,
        /// and forwards the outcome unchanged to any attached handler.
        /// </summary>
        private void OnSaveManageCertTypePowerInfoOperationCompleted(object arg) {
            // With no subscriber, the base class's arguments are discarded here, including any
            // SoapException or WebException captured in Error.
            if ((this.SaveManageCertTypePowerInfoCompleted != null)) {
                // InvokeAsync hands its callback an InvokeCompletedEventArgs, so this cast matches
                // what the handler receives.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // On success, Results keeps the synchronous layout, with the bool at index 0 and
                // strErrMsg at index 1. A handler should check Error and Cancelled before reading
                // the result.
                this.SaveManageCertTypePowerInfoCompleted(this, new SaveManageCertTypePowerInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.certservice.example/GetManageUserInfo", RequestNamespace="http://www.certservice.example/", ResponseNamespace="http://www.certservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetManageUserInfo(string strUserID, string strLoginInfo, string strManageID, out string strErrMsg) {
            // strManageID follows the user and login values. The byte result is decoded from
            // base64 by the serializer.
            object[] results = this.Invoke("GetManageUserInfo", new object[] {
                        strUserID,
                        strLoginInfo,
                        strManageID});
            // The message is copied out before the result is cast. If the reply held something
            // other than a byte array, the caller's strErrMsg would already be set when the
            // InvalidCastException is thrown.
            strErrMsg = ((string)(results[1]));
            // The byte[] cast accepts null, so callers should allow for a null array as well as an
            // empty one.
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void GetManageUserInfoAsync(string strUserID, string strLoginInfo, string strManageID) {
            // Same forwarding as the other short overloads: the inputs are passed unchanged and
            // userState is null.
            this.GetManageUserInfoAsync(strUserID, strLoginInfo, strManageID, null);
        }
        
        /// <remarks/>
        public void GetManageUserInfoAsync(string strUserID, string strLoginInfo, string strManageID, object userState) {
            if ((this.GetManageUserInfoOperationCompleted == null)) {
                // The stored delegate is bound to this instance, so the completion event is raised
                // on the same proxy that started the call.
                this.GetManageUserInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetManageUserInfoOperationCompleted);
            }
            // strManageID travels as the third element, matching the synchronous
            // GetManageUserInfo. The reply is handled by OnGetManageUserInfoOperationCompleted.
            this.InvokeAsync("GetManageUserInfo", new object[] {
                        strUserID,
                        strLoginInfo,
                        strManageID}, this.GetManageUserInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetManageUserInfoCompleted with the decoded bytes at Results index 0 and
        /// strErrMsg at index 1, or with Error set when the call failed.
        /// </summary>
        private void OnGetManageUserInfoOperationCompleted(object arg) {
            if ((this.GetManageUserInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // UserState is passed back so that one handler serving several pending calls can
                // tell which request this reply belongs to.
                this.GetManageUserInfoCompleted(this, new GetManageUserInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.certservice.example/GetUserPowerInfo", RequestNamespace="http://www.certservice.example/", ResponseNamespace="http://www.certservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetUserPowerInfo(string strUserID, string strLoginInfo, string strStaffID, out string strErrMsg) {
            // strStaffID is the third element. The reply is base64-decoded bytes, like the other
            // data calls.
            object[] results = this.Invoke("GetUserPowerInfo", new object[] {
                        strUserID,
                        strLoginInfo,
                        strStaffID});
            // Neither value is inspected here. Whether an empty array or a non-empty message means
            // failure is left to the caller.
            strErrMsg = ((string)(results[1]));
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void GetUserPowerInfoAsync(string strUserID, string strLoginInfo, string strStaffID) {
            // Forwards the three inputs with a null userState.
            this.GetUserPowerInfoAsync(strUserID, strLoginInfo, strStaffID, null);
        }
        
        /// <remarks/>
        public void GetUserPowerInfoAsync(string strUserID, string strLoginInfo, string strStaffID, object userState) {
            // A second GetUserPowerInfoAsync call finds this field already set and reuses the
            // delegate.
            if ((this.GetUserPowerInfoOperationCompleted == null)) {
                this.GetUserPowerInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUserPowerInfoOperationCompleted);
            }
            // strStaffID goes third, as in GetUserPowerInfo. InvokeAsync looks up the method by
            // this name to serialize the array, so a mistyped string fails at run time rather than
            // at compile time.
            this.InvokeAsync("GetUserPowerInfo", new object[] {
                        strUserID,
                        strLoginInfo,
                        strStaffID}, this.GetUserPowerInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards Results, Error, Cancelled and UserState as they are. Nothing is unpacked or
        /// checked here, so all interpretation happens in the subscribed handler.
        /// </summary>
        private void OnGetUserPowerInfoOperationCompleted(object arg) {
            if ((this.GetUserPowerInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The sender is this proxy, so one handler attached to several proxies can tell
                // them apart.
                this.GetUserPowerInfoCompleted(this, new GetUserPowerInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.certservice.example/SaveUserPowerInfo", RequestNamespace="http://www.certservice.example/", ResponseNamespace="http://www.certservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SaveUserPowerInfo(string strUserID, string strLoginInfo, string strStaffID, string strPowerList, string strCertTypeList, out string strErrMsg) {
            // strPowerList and strCertTypeList each go as a single string element. Whatever list
            // format they carry is decided by the service, not here.
            object[] results = this.Invoke("SaveUserPowerInfo", new object[] {
                        strUserID,
                        strLoginInfo,
                        strStaffID,
                        strPowerList,
                        strCertTypeList});
            // strErrMsg comes from the same reply as the bool, so both describe the single request
            // that carried the power list and the cert-type list together.
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SaveUserPowerInfoAsync(string strUserID, string strLoginInfo, string strStaffID, string strPowerList, string strCertTypeList) {
            // Forwards all five inputs in order, with a null userState.
            this.SaveUserPowerInfoAsync(strUserID, strLoginInfo, strStaffID, strPowerList, strCertTypeList, null);
        }
        
        /// <remarks/>
        public void SaveUserPowerInfoAsync(string strUserID, string strLoginInfo, string strStaffID, string strPowerList, string strCertTypeList, object userState) {
            if ((this.SaveUserPowerInfoOperationCompleted == null)) {
                // The same delegate serves every SaveUserPowerInfoAsync call on this proxy; only
                // userState separates their completions.
                this.SaveUserPowerInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSaveUserPowerInfoOperationCompleted);
            }
            // Both list strings are placed after strStaffID, in the order the synchronous
            // SaveUserPowerInfo uses.
            this.InvokeAsync("SaveUserPowerInfo", new object[] {
                        strUserID,
                        strLoginInfo,
                        strStaffID,
                        strPowerList,
                        strCertTypeList}, this.SaveUserPowerInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the generic completion into SaveUserPowerInfoCompletedEventArgs. A cancelled call
        /// arrives here with Cancelled set rather than being skipped.
        /// </summary>
        private void OnSaveUserPowerInfoOperationCompleted(object arg) {
            if ((this.SaveUserPowerInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SaveUserPowerInfoCompleted(this, new SaveUserPowerInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.certservice.example/GetSelectUserInfoDataSet", RequestNamespace="http://www.certservice.example/", ResponseNamespace="http://www.certservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetSelectUserInfoDataSet(string strUserID, string strLoginInfo, string strManageID, string strManageType, out string strErrMsg) {
            // strManageType is sent as a string after strManageID, in signature order.
            object[] results = this.Invoke("GetSelectUserInfoDataSet", new object[] {
                        strUserID,
                        strLoginInfo,
                        strManageID,
                        strManageType});
            // strErrMsg for this query is read from the same position as in every other
            // synchronous call in this class.
            strErrMsg = ((string)(results[1]));
            // The byte array is returned as the serializer decoded it, with no parsing here.
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void GetSelectUserInfoDataSetAsync(string strUserID, string strLoginInfo, string strManageID, string strManageType) {
            // Forwards the four inputs, strManageType last, with a null userState.
            this.GetSelectUserInfoDataSetAsync(strUserID, strLoginInfo, strManageID, strManageType, null);
        }
        
        /// <remarks/>
        public void GetSelectUserInfoDataSetAsync(string strUserID, string strLoginInfo, string strManageID, string strManageType, object userState) {
            if ((this.GetSelectUserInfoDataSetOperationCompleted == null)) {
                this.GetSelectUserInfoDataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSelectUserInfoDataSetOperationCompleted);
            }
            // strManageType follows strManageID in the request, as in GetSelectUserInfoDataSet.
            this.InvokeAsync("GetSelectUserInfoDataSet", new object[] {
                        strUserID,
                        strLoginInfo,
                        strManageID,
                        strManageType}, this.GetSelectUserInfoDataSetOperationCompleted, userState);
        }
        
        private void OnGetSelectUserInfoDataSetOperationCompleted(object arg) {
            if ((this.GetSelectUserInfoDataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results index 0 holds the decoded byte array, so a handler reads the data from
                // there once Error is null and Cancelled is false.
                this.GetSelectUserInfoDataSetCompleted(this, new GetSelectUserInfoDataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.certservice.example/GetCertTypeDataSet", RequestNamespace="http://www.certservice.example/", ResponseNamespace="http://www.certservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetCertTypeDataSet(string strUserID, string strLoginInfo, out string strErrMsg) {
            // Only the user and login values are sent, so the reply depends on nothing else from
            // the caller.
            object[] results = this.Invoke("GetCertTypeDataSet", new object[] {
                        strUserID,
                        strLoginInfo});
            // strErrMsg sits at index 1 even though this request has only two inputs, because the
            // index counts outputs, not inputs: the result is 0 and strErrMsg is 1.
            strErrMsg = ((string)(results[1]));
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void GetCertTypeDataSetAsync(string strUserID, string strLoginInfo) {
            // Forwards both values with no userState.
            this.GetCertTypeDataSetAsync(strUserID, strLoginInfo, null);
        }
        
        /// <remarks/>
        public void GetCertTypeDataSetAsync(string strUserID, string strLoginInfo, object userState) {
            if ((this.GetCertTypeDataSetOperationCompleted == null)) {
                this.GetCertTypeDataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCertTypeDataSetOperationCompleted);
            }
            // Only two elements are sent, matching GetCertTypeDataSet. Completion goes to
            // OnGetCertTypeDataSetOperationCompleted.
            this.InvokeAsync("GetCertTypeDataSet", new object[] {
                        strUserID,
                        strLoginInfo}, this.GetCertTypeDataSetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the context captured when the call began. Without a GetCertTypeDataSetCompleted
        /// subscriber, the reply is lost.
        /// </summary>
        private void OnGetCertTypeDataSetOperationCompleted(object arg) {
            if ((this.GetCertTypeDataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCertTypeDataSetCompleted(this, new GetCertTypeDataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.certservice.example/UpdateCertType", RequestNamespace="http://www.certservice.example/", ResponseNamespace="http://www.certservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateCertType(string strUserID, string strLoginInfo, string strOldID, string strID, string strName, string strTradeUserName, string strTradeUserPwd, string strIdentifier, bool IsNewCert, bool IsUpdate, out string strErrMsg) {
            // strOldID goes before strID, and IsNewCert and IsUpdate are sent as xs:boolean
            // values. All ten inputs must stay in signature order, since Invoke maps them by
            // position.
            object[] results = this.Invoke("UpdateCertType", new object[] {
                        strUserID,
                        strLoginInfo,
                        strOldID,
                        strID,
                        strName,
                        strTradeUserName,
                        strTradeUserPwd,
                        strIdentifier,
                        IsNewCert,
                        IsUpdate});
            // With ten inputs the reply still has just two outputs, so the positions stay the
            // same: the bool at index 0 and strErrMsg at index 1.
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateCertTypeAsync(string strUserID, string strLoginInfo, string strOldID, string strID, string strName, string strTradeUserName, string strTradeUserPwd, string strIdentifier, bool IsNewCert, bool IsUpdate) {
            // Passes all ten inputs in the same order plus a null userState. IsNewCert and
            // IsUpdate stay bool values through the forward.
            this.UpdateCertTypeAsync(strUserID, strLoginInfo, strOldID, strID, strName, strTradeUserName, strTradeUserPwd, strIdentifier, IsNewCert, IsUpdate, null);
        }
        
        /// <remarks/>
        public void UpdateCertTypeAsync(string strUserID, string strLoginInfo, string strOldID, string strID, string strName, string strTradeUserName, string strTradeUserPwd, string strIdentifier, bool IsNewCert, bool IsUpdate, object userState) {
            // The callback is created once per proxy, as in the other operations, and then reused
            // by every UpdateCertTypeAsync call.
            if ((this.UpdateCertTypeOperationCompleted == null)) {
                this.UpdateCertTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateCertTypeOperationCompleted);
            }
            // This array must match the one in the synchronous UpdateCertType, because both are
            // serialized against the same signature.
            this.InvokeAsync("UpdateCertType", new object[] {
                        strUserID,
                        strLoginInfo,
                        strOldID,
                        strID,
                        strName,
                        strTradeUserName,
                        strTradeUserPwd,
                        strIdentifier,
                        IsNewCert,
                        IsUpdate}, this.UpdateCertTypeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises UpdateCertTypeCompleted. On success, Results has the bool at index 0 and
        /// strErrMsg at index 1, matching UpdateCertType.
        /// </summary>
        private void OnUpdateCertTypeOperationCompleted(object arg) {
            if ((this.UpdateCertTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateCertTypeCompleted(this, new UpdateCertTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.certservice.example/DeleteCertType", RequestNamespace="http://www.certservice.example/", ResponseNamespace="http://www.certservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteCertType(string strUserID, string strLoginInfo, string strID, out string strErrMsg) {
            // Only strID identifies what is removed. The bool result and strErrMsg report the
            // outcome.
            object[] results = this.Invoke("DeleteCertType", new object[] {
                        strUserID,
                        strLoginInfo,
                        strID});
            // A delete reports its outcome through the bool and strErrMsg. A SoapException or
            // WebException thrown by Invoke leaves neither of them set.
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteCertTypeAsync(string strUserID, string strLoginInfo, string strID) {
            // Forwards the three inputs with a null userState.
            this.DeleteCertTypeAsync(strUserID, strLoginInfo, strID, null);
        }
        
        /// <remarks/>
        public void DeleteCertTypeAsync(string strUserID, string strLoginInfo, string strID, object userState) {
            if ((this.DeleteCertTypeOperationCompleted == null)) {
                this.DeleteCertTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteCertTypeOperationCompleted);
            }
            // strID is the third element; the asynchronous path sends the same three values as
            // DeleteCertType.
            this.InvokeAsync("DeleteCertType", new object[] {
                        strUserID,
                        strLoginInfo,
                        strID}, this.DeleteCertTypeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes Error through untouched, so a failed delete is seen only by checking Error in the
        /// handler.
        /// </summary>
        private void OnDeleteCertTypeOperationCompleted(object arg) {
            if ((this.DeleteCertTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteCertTypeCompleted(this, new DeleteCertTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.certservice.example/GetCorpBasicInfoFieldDataSet", RequestNamespace="http://www.certservice.example/", ResponseNamespace="http://www.certservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetCorpBasicInfoFieldDataSet(string strUserID, string strLoginInfo, string strCertTypeNum, out string strErrMsg) {
            // strCertTypeNum is sent as a string, so any leading zeros or other formatting pass
            // through unchanged.
            object[] results = this.Invoke("GetCorpBasicInfoFieldDataSet", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCertTypeNum});
            // The decoded bytes and strErrMsg come back at the same positions as for the other Get
            // calls.
            strErrMsg = ((string)(results[1]));
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void GetCorpBasicInfoFieldDataSetAsync(string strUserID, string strLoginInfo, string strCertTypeNum) {
            // Forwards the three inputs with a null userState.
            this.GetCorpBasicInfoFieldDataSetAsync(strUserID, strLoginInfo, strCertTypeNum, null);
        }
        
        /// <remarks/>
        public void GetCorpBasicInfoFieldDataSetAsync(string strUserID, string strLoginInfo, string strCertTypeNum, object userState) {
            if ((this.GetCorpBasicInfoFieldDataSetOperationCompleted == null)) {
                this.GetCorpBasicInfoFieldDataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCorpBasicInfoFieldDataSetOperationCompleted);
            }
            // strCertTypeNum is sent as text here too, unchanged from the caller's string.
            this.InvokeAsync("GetCorpBasicInfoFieldDataSet", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCertTypeNum}, this.GetCorpBasicInfoFieldDataSetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the completion for GetCorpBasicInfoFieldDataSetCompleted. The same handler serves
        /// every pending call, and userState tells them apart.
        /// </summary>
        private void OnGetCorpBasicInfoFieldDataSetOperationCompleted(object arg) {
            if ((this.GetCorpBasicInfoFieldDataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCorpBasicInfoFieldDataSetCompleted(this, new GetCorpBasicInfoFieldDataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.certservice.example/UpdateCorpBasicInfoField", RequestNamespace="http://www.certservice.example/", ResponseNamespace="http://www.certservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateCorpBasicInfoField(string strUserID, string strLoginInfo, string strCertTypeNum, string strOldFieldName, string strFieldName, string strShowName, int nDataType, int IsNotNull, int IsLookupField, int IsSystemlexical, string strIdentifier, string strLookupTableName, string strLookupKeyName, string strLookupShowName, int nLenght, int IsVisible, string strOrderNumber, bool IsUpdate, int IsExport, out string strErrMsg) {
            // Invoke serializes this array by position against the parameter list of
            // UpdateCorpBasicInfoField, so all nineteen values must stay in signature order. In
            // the wrapped literal style each parameter name becomes the XML element name the
            // service binds on, so nLenght, IsSystemlexical and the others must keep their exact
            // spelling.
            object[] results = this.Invoke("UpdateCorpBasicInfoField", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCertTypeNum,
                        strOldFieldName,
                        strFieldName,
                        strShowName,
                        nDataType,
                        IsNotNull,
                        IsLookupField,
                        IsSystemlexical,
                        strIdentifier,
                        strLookupTableName,
                        strLookupKeyName,
                        strLookupShowName,
                        nLenght,
                        IsVisible,
                        strOrderNumber,
                        IsUpdate,
                        IsExport});
            // The int flags and nLenght are sent as xs:int exactly as passed. This method checks
            // no range, so any limits are enforced only by the service.
            strErrMsg = ((string)(results[1]));
            // A false result and a thrown exception are different outcomes: false comes from a
            // reply the service sent, while an exception comes from a SOAP fault or a transport
            // failure.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateCorpBasicInfoFieldAsync(string strUserID, string strLoginInfo, string strCertTypeNum, string strOldFieldName, string strFieldName, string strShowName, int nDataType, int IsNotNull, int IsLookupField, int IsSystemlexical, string strIdentifier, string strLookupTableName, string strLookupKeyName, string strLookupShowName, int nLenght, int IsVisible, string strOrderNumber, bool IsUpdate, int IsExport) {
            // Forwards all nineteen inputs with a null userState. Swapping two ints here, such as
            // nLenght and IsVisible, would still compile but would send each value under the
            // other's name.
            this.UpdateCorpBasicInfoFieldAsync(strUserID, strLoginInfo, strCertTypeNum, strOldFieldName, strFieldName, strShowName, nDataType, IsNotNull, IsLookupField, IsSystemlexical, strIdentifier, strLookupTableName, strLookupKeyName, strLookupShowName, nLenght, IsVisible, strOrderNumber, IsUpdate, IsExport, null);
        }
        
        /// <remarks/>
        public void UpdateCorpBasicInfoFieldAsync(string strUserID, string strLoginInfo, string strCertTypeNum, string strOldFieldName, string strFieldName, string strShowName, int nDataType, int IsNotNull, int IsLookupField, int IsSystemlexical, string strIdentifier, string strLookupTableName, string strLookupKeyName, string strLookupShowName, int nLenght, int IsVisible, string strOrderNumber, bool IsUpdate, int IsExport, object userState) {
            // Same callback setup as the rest of the class: the delegate is created on the first
            // asynchronous field update and reused afterwards.
            if ((this.UpdateCorpBasicInfoFieldOperationCompleted == null)) {
                this.UpdateCorpBasicInfoFieldOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateCorpBasicInfoFieldOperationCompleted);
            }
            // Keep this order identical to the synchronous call. A value moved here is sent under
            // another element name without any compile error.
            this.InvokeAsync("UpdateCorpBasicInfoField", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCertTypeNum,
                        strOldFieldName,
                        strFieldName,
                        strShowName,
                        nDataType,
                        IsNotNull,
                        IsLookupField,
                        IsSystemlexical,
                        strIdentifier,
                        strLookupTableName,
                        strLookupKeyName,
                        strLookupShowName,
                        nLenght,
                        IsVisible,
                        strOrderNumber,
                        IsUpdate,
                        IsExport}, this.UpdateCorpBasicInfoFieldOperationCompleted, userState);
        }
        
        /// <summary>
        /// Hands the outcome of the field update to UpdateCorpBasicInfoFieldCompleted, with the
        /// bool and strErrMsg in Results when the call succeeded.
        /// </summary>
        private void OnUpdateCorpBasicInfoFieldOperationCompleted(object arg) {
            if ((this.UpdateCorpBasicInfoFieldCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateCorpBasicInfoFieldCompleted(this, new UpdateCorpBasicInfoFieldCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.certservice.example/DeleteCorpBasicInfoField", RequestNamespace="http://www.certservice.example/", ResponseNamespace="http://www.certservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteCorpBasicInfoField(string strUserID, string strLoginInfo, string strCertTypeNum, string strID, out string strErrMsg) {
            // strCertTypeNum precedes strID. Both are plain strings in signature order.
            object[] results = this.Invoke("DeleteCorpBasicInfoField", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCertTypeNum,
                        strID});
            // The message is read before the bool, as in every synchronous call here.
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteCorpBasicInfoFieldAsync(string strUserID, string strLoginInfo, string strCertTypeNum, string strID) {
            // Forwards the four inputs with a null userState.
            this.DeleteCorpBasicInfoFieldAsync(strUserID, strLoginInfo, strCertTypeNum, strID, null);
        }
        
        /// <remarks/>
        public void DeleteCorpBasicInfoFieldAsync(string strUserID, string strLoginInfo, string strCertTypeNum, string strID, object userState) {
            if ((this.DeleteCorpBasicInfoFieldOperationCompleted == null)) {
                this.DeleteCorpBasicInfoFieldOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteCorpBasicInfoFieldOperationCompleted);
            }
            // strCertTypeNum and strID keep the order of DeleteCorpBasicInfoField.
            this.InvokeAsync("DeleteCorpBasicInfoField", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCertTypeNum,
                        strID}, this.DeleteCorpBasicInfoFieldOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises DeleteCorpBasicInfoFieldCompleted only when something is attached; otherwise the
        /// completion ends here.
        /// </summary>
        private void OnDeleteCorpBasicInfoFieldOperationCompleted(object arg) {
            if ((this.DeleteCorpBasicInfoFieldCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteCorpBasicInfoFieldCompleted(this, new DeleteCorpBasicInfoFieldCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.certservice.example/TestCorpBasicInfoFieldIsEdit", RequestNamespace = "http://www.certservice.example/", ResponseNamespace = "http://www.certservice.example/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool TestCorpBasicInfoFieldIsEdit(string strUserID, string strLoginInfo, bool IsCorp, string strID, out string strErrMsg)
        {
            // IsCorp is sent as xs:boolean before strID. Swapping them in the array would misbind
            // both on the wire.
            object[] results = this.Invoke("TestCorpBasicInfoFieldIsEdit", new object[] {
                        strUserID,
                        strLoginInfo,
                        IsCorp,
                        strID});
            // strErrMsg comes from index 1 and the bool from index 0, the same layout as the Save,
            // Update and Delete calls.
            strErrMsg = ((string)(results[1]));
            // The bool is the service's answer for the given IsCorp and strID; this method adds no
            // logic of its own.
            return ((bool)(results[0]));
        }

        /// <remarks/>
        public void TestCorpBasicInfoFieldIsEditAsync(string strUserID, string strLoginInfo, bool IsCorp, string strID)
        {
            // Forwards with a null userState, so this call can run alongside others but carries no
            // key of its own.
            this.TestCorpBasicInfoFieldIsEditAsync(strUserID, strLoginInfo, IsCorp, strID, null);
        }

        /// <remarks/>
        public void TestCorpBasicInfoFieldIsEditAsync(string strUserID, string strLoginInfo, bool IsCorp, string strID, object userState)
        {
            // The completion of this call is reported through
            // OnTestCorpBasicInfoFieldIsEditOperationCompleted, which the delegate below is bound
            // to.
            if ((this.TestCorpBasicInfoFieldIsEditOperationCompleted == null))
            {
                // The callback is created once and reused, like the others in this class.
                this.TestCorpBasicInfoFieldIsEditOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTestCorpBasicInfoFieldIsEditOperationCompleted);
            }
            // The order here must match the synchronous TestCorpBasicInfoFieldIsEdit call.
            this.InvokeAsync("TestCorpBasicInfoFieldIsEdit", new object[] {
                        strUserID,
                        strLoginInfo,
                        IsCorp,
                        strID}, this.TestCorpBasicInfoFieldIsEditOperationCompleted, userState);
        }

    }
}

#pragma warning restore 1591
