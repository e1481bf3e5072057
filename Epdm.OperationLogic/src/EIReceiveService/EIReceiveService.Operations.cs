/*
 * Calls the EIReceiveService SOAP operations over HTTP through SoapHttpClientProtocol. Each
 * synchronous method passes its in-parameters, in declaration order, to Invoke under the method's
 * own name, then unpacks the returned object array: the return value at index 0, followed by each
 * out parameter in order. Each Async pair starts the same request with InvokeAsync, creating its
 * SendOrPostCallback once and reusing it afterwards. When a call ends, the matching On...Completed
 * method wraps the base class's results and error in typed event args and raises the matching
 * event, or drops them if nobody subscribed. Byte arrays and DataSets cross the wire unchanged,
 * and packing or unpacking them is left to callers.
 */
namespace Epdm.OperationLogic.EIReceiveService {
    /// <remarks/>
    public partial class EIReceiveService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetZJCorpRegUserInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetZJCorpRegUserInfo(string strUserName, string strPassWord, string strCorpName, string strCorpCode, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] out byte[] strOutData, out string strErrMsg) {
            // Invoke finds the operation's SOAP metadata by this name, so the string must equal
            // the method name. The array holds only the four in-parameters, in their declared
            // order, and out parameters are never sent.
            object[] results = this.Invoke("GetZJCorpRegUserInfo", new object[] {
                        strUserName,
                        strPassWord,
                        strCorpName,
                        strCorpCode});
            // Results come back as the return value first and then the out parameters in
            // declaration order, so index 1 is strOutData and index 2 is strErrMsg. Swapping the
            // two out parameters in the signature would shift these indexes.
            strOutData = ((byte[])(results[1]));
            // If the reply carries no message element the slot holds null, and casting null to
            // string gives null instead of throwing.
            strErrMsg = ((string)(results[2]));
            // The serializer has already turned index 0 into an int from the declared return type,
            // so the unboxing matches. A SOAP fault never reaches this line because Invoke raises
            // it as an exception.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetZJCorpRegUserInfoAsync(string strUserName, string strPassWord, string strCorpName, string strCorpCode) {
            // A null userState starts an anonymous call, so the completed event carries a null
            // UserState and a caller running several of these at once cannot tell the replies
            // apart.
            this.GetZJCorpRegUserInfoAsync(strUserName, strPassWord, strCorpName, strCorpCode, null);
        }
        
        /// <remarks/>
        public void GetZJCorpRegUserInfoAsync(string strUserName, string strPassWord, string strCorpName, string strCorpCode, object userState) {
            // The callback delegate is created on the first asynchronous call and kept in
            // GetZJCorpRegUserInfoOperationCompleted; later calls reuse it instead of allocating a
            // new one.
            if ((this.GetZJCorpRegUserInfoOperationCompleted == null)) {
                this.GetZJCorpRegUserInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetZJCorpRegUserInfoOperationCompleted);
            }
            // InvokeAsync returns at once and the reply arrives later through the callback. The
            // base class posts that callback to the synchronization context current when the call
            // started, so a UI caller gets its event on the UI thread.
            this.InvokeAsync("GetZJCorpRegUserInfo", new object[] {
                        strUserName,
                        strPassWord,
                        strCorpName,
                        strCorpCode}, this.GetZJCorpRegUserInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the posted callback fires; arg is the InvokeCompletedEventArgs the base class
        /// built for this call.
        /// </summary>
        private void OnGetZJCorpRegUserInfoOperationCompleted(object arg) {
            // With no subscriber the outcome, including any error, is dropped without a trace, so
            // the event must have a handler before the call completes.
            if ((this.GetZJCorpRegUserInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results keeps the layout of the synchronous call, the return value and then the
                // out parameters. Error is set when the request failed and Cancelled when it was
                // cancelled, and both pass through unchanged.
                this.GetZJCorpRegUserInfoCompleted(this, new GetZJCorpRegUserInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetHNCorpRegUserInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetHNCorpRegUserInfo(string strUserName, string strPassWord, string strCorpName, string strCorpCode, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] out byte[] strOutData, out string strErrMsg) {
            // Same call shape as GetZJCorpRegUserInfo under another operation name. The binding is
            // document-literal and wrapped, so each string goes out as an element named after its
            // parameter, and renaming a parameter changes what the service receives.
            object[] results = this.Invoke("GetHNCorpRegUserInfo", new object[] {
                        strUserName,
                        strPassWord,
                        strCorpName,
                        strCorpCode});
            // The serializer decodes the base64 payload at index 1 back into a byte array; the
            // slot stays null when the service sends no payload.
            strOutData = ((byte[])(results[1]));
            strErrMsg = ((string)(results[2]));
            // Index 0 holds the int the service returns, and this method passes it on without
            // interpreting it.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetHNCorpRegUserInfoAsync(string strUserName, string strPassWord, string strCorpName, string strCorpCode) {
            // Forwards to the five-argument overload with a null state object.
            this.GetHNCorpRegUserInfoAsync(strUserName, strPassWord, strCorpName, strCorpCode, null);
        }
        
        /// <remarks/>
        public void GetHNCorpRegUserInfoAsync(string strUserName, string strPassWord, string strCorpName, string strCorpCode, object userState) {
            // Only the first asynchronous call creates the callback, which points at
            // OnGetHNCorpRegUserInfoOperationCompleted.
            if ((this.GetHNCorpRegUserInfoOperationCompleted == null)) {
                this.GetHNCorpRegUserInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetHNCorpRegUserInfoOperationCompleted);
            }
            // userState comes back unchanged as the completed event's UserState, which is how a
            // caller matches a reply to its request.
            this.InvokeAsync("GetHNCorpRegUserInfo", new object[] {
                        strUserName,
                        strPassWord,
                        strCorpName,
                        strCorpCode}, this.GetHNCorpRegUserInfoOperationCompleted, userState);
        }
        
        private void OnGetHNCorpRegUserInfoOperationCompleted(object arg) {
            if ((this.GetHNCorpRegUserInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // GetHNCorpRegUserInfoCompletedEventArgs receives the raw results array, and
                // reading typed values out of it is that class's job.
                this.GetHNCorpRegUserInfoCompleted(this, new GetHNCorpRegUserInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSKCorpRegUserInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetSKCorpRegUserInfo(string strUserName, string strPassWord, string strCorpName, string strCorpCode, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] out byte[] strOutData, out string strErrMsg) {
            // Sends the user name, password, company name and company code in that order. Invoke
            // blocks this thread until the HTTP reply arrives or the protocol's timeout ends the
            // call with an exception.
            object[] results = this.Invoke("GetSKCorpRegUserInfo", new object[] {
                        strUserName,
                        strPassWord,
                        strCorpName,
                        strCorpCode});
            // strOutData and strErrMsg are assigned only after Invoke returns. If Invoke throws,
            // the method exits by exception and the caller never gets these out values.
            strOutData = ((byte[])(results[1]));
            strErrMsg = ((string)(results[2]));
            // The int status is handed back unchanged; index 0 always holds the return value,
            // however many out parameters follow.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetSKCorpRegUserInfoAsync(string strUserName, string strPassWord, string strCorpName, string strCorpCode) {
            // Convenience overload, the same as passing a null userState.
            this.GetSKCorpRegUserInfoAsync(strUserName, strPassWord, strCorpName, strCorpCode, null);
        }
        
        /// <remarks/>
        public void GetSKCorpRegUserInfoAsync(string strUserName, string strPassWord, string strCorpName, string strCorpCode, object userState) {
            // The SK callback is created once here and reused by every later asynchronous call on
            // this proxy instance.
            if ((this.GetSKCorpRegUserInfoOperationCompleted == null)) {
                this.GetSKCorpRegUserInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSKCorpRegUserInfoOperationCompleted);
            }
            // Transport failures and SOAP faults are not thrown from here; they reach the caller
            // as Error in the completed event.
            this.InvokeAsync("GetSKCorpRegUserInfo", new object[] {
                        strUserName,
                        strPassWord,
                        strCorpName,
                        strCorpCode}, this.GetSKCorpRegUserInfoOperationCompleted, userState);
        }
        
        private void OnGetSKCorpRegUserInfoOperationCompleted(object arg) {
            // Building the event args is skipped when nobody listens, since no one would read
            // them.
            if ((this.GetSKCorpRegUserInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The event is raised with this proxy as sender, so one handler can serve several
                // proxy instances by checking the sender.
                this.GetSKCorpRegUserInfoCompleted(this, new GetSKCorpRegUserInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetStatReportTakeBackInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetStatReportTakeBackInfo(string strUserName, string strPassWord, string strFullCorpCode, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] out byte[] strOutData, out string strErrMsg) {
            // Only three in-parameters: the user name, password and full company code. The array
            // must keep this order so the serializer maps each value to its element.
            object[] results = this.Invoke("GetStatReportTakeBackInfo", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode});
            // Index 1 is strOutData and index 2 strErrMsg, as in the four-input operations,
            // because the layout depends on the out parameters and not on how many values went in.
            strOutData = ((byte[])(results[1]));
            strErrMsg = ((string)(results[2]));
            // The int result comes from the service and is returned unexamined; its meaning is the
            // service's.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetStatReportTakeBackInfoAsync(string strUserName, string strPassWord, string strFullCorpCode) {
            // Forwards with a null userState, so the completed event cannot tell concurrent calls
            // apart.
            this.GetStatReportTakeBackInfoAsync(strUserName, strPassWord, strFullCorpCode, null);
        }
        
        /// <remarks/>
        public void GetStatReportTakeBackInfoAsync(string strUserName, string strPassWord, string strFullCorpCode, object userState) {
            // The callback that routes the reply to OnGetStatReportTakeBackInfoOperationCompleted
            // is created on first use.
            if ((this.GetStatReportTakeBackInfoOperationCompleted == null)) {
                this.GetStatReportTakeBackInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetStatReportTakeBackInfoOperationCompleted);
            }
            // The same three values the synchronous call sends are queued here; the out values
            // arrive later inside the completed event's results.
            this.InvokeAsync("GetStatReportTakeBackInfo", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode}, this.GetStatReportTakeBackInfoOperationCompleted, userState);
        }
        
        private void OnGetStatReportTakeBackInfoOperationCompleted(object arg) {
            if ((this.GetStatReportTakeBackInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed event args is built on the captured synchronization context, just
                // before the event handlers run.
                this.GetStatReportTakeBackInfoCompleted(this, new GetStatReportTakeBackInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IsAllowDeclareBJApYearCheck", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int IsAllowDeclareBJApYearCheck(string strFullCorpCode, string strYear, out string strErrMsg) {
            // The only inputs are the full company code and the year; no user name or password is
            // sent for this operation.
            object[] results = this.Invoke("IsAllowDeclareBJApYearCheck", new object[] {
                        strFullCorpCode,
                        strYear});
            // With a single out parameter, strErrMsg sits at index 1 right after the int result,
            // and there is no byte payload.
            strErrMsg = ((string)(results[1]));
            // The int is returned as the service sent it, and nothing here maps it to an allowed
            // or refused state.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void IsAllowDeclareBJApYearCheckAsync(string strFullCorpCode, string strYear) {
            // Forwards with a null userState.
            this.IsAllowDeclareBJApYearCheckAsync(strFullCorpCode, strYear, null);
        }
        
        /// <remarks/>
        public void IsAllowDeclareBJApYearCheckAsync(string strFullCorpCode, string strYear, object userState) {
            // The callback is created on the first asynchronous request and kept for all later
            // ones.
            if ((this.IsAllowDeclareBJApYearCheckOperationCompleted == null)) {
                this.IsAllowDeclareBJApYearCheckOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsAllowDeclareBJApYearCheckOperationCompleted);
            }
            // strYear goes out as text, so its format is whatever the service accepts; nothing
            // checks it here.
            this.InvokeAsync("IsAllowDeclareBJApYearCheck", new object[] {
                        strFullCorpCode,
                        strYear}, this.IsAllowDeclareBJApYearCheckOperationCompleted, userState);
        }
        
        private void OnIsAllowDeclareBJApYearCheckOperationCompleted(object arg) {
            if ((this.IsAllowDeclareBJApYearCheckCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error and Cancelled are passed on as received, and a handler should check them
                // before reading the result.
                this.IsAllowDeclareBJApYearCheckCompleted(this, new IsAllowDeclareBJApYearCheckCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetNMZZDTKHCaseStatus", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetNMZZDTKHCaseStatus(string strUserName, string strPassWord, string strFullCorpCode, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] out byte[] strOutData, out string strErrMsg) {
            // Three inputs: credentials plus the full company code. The byte payload returns
            // through strOutData.
            object[] results = this.Invoke("GetNMZZDTKHCaseStatus", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode});
            // The payload at index 1 is raw bytes; turning it into tables is left to the caller.
            strOutData = ((byte[])(results[1]));
            strErrMsg = ((string)(results[2]));
            // The status at index 0 is returned as is.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetNMZZDTKHCaseStatusAsync(string strUserName, string strPassWord, string strFullCorpCode) {
            // Passes a null state object to the full overload.
            this.GetNMZZDTKHCaseStatusAsync(strUserName, strPassWord, strFullCorpCode, null);
        }
        
        /// <remarks/>
        public void GetNMZZDTKHCaseStatusAsync(string strUserName, string strPassWord, string strFullCorpCode, object userState) {
            // First use creates the SendOrPostCallback for this operation, and later calls reuse
            // it.
            if ((this.GetNMZZDTKHCaseStatusOperationCompleted == null)) {
                this.GetNMZZDTKHCaseStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNMZZDTKHCaseStatusOperationCompleted);
            }
            // The request is queued and the method returns before any network reply.
            this.InvokeAsync("GetNMZZDTKHCaseStatus", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode}, this.GetNMZZDTKHCaseStatusOperationCompleted, userState);
        }
        
        private void OnGetNMZZDTKHCaseStatusOperationCompleted(object arg) {
            if ((this.GetNMZZDTKHCaseStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The results array keeps the synchronous layout: return value, then payload, then
                // message.
                this.GetNMZZDTKHCaseStatusCompleted(this, new GetNMZZDTKHCaseStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCorpCaseUserAndRegUserAndCertInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetCorpCaseUserAndRegUserAndCertInfo(string strUserName, string strPassWord, string strFullCorpCode, string strCorpName, string strCorpCode, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] out byte[] strOutData, out string strErrMsg) {
            // Five inputs, with the full company code before the company name and code.
            // GetCorpRegUserInfo sends the company code before the name, so argument lists cannot
            // be copied between these operations unchanged.
            object[] results = this.Invoke("GetCorpCaseUserAndRegUserAndCertInfo", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode,
                        strCorpName,
                        strCorpCode});
            // strOutData comes from index 1, directly after the return value at index 0.
            strOutData = ((byte[])(results[1]));
            strErrMsg = ((string)(results[2]));
            // Returns the service's int result without interpreting it.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetCorpCaseUserAndRegUserAndCertInfoAsync(string strUserName, string strPassWord, string strFullCorpCode, string strCorpName, string strCorpCode) {
            // Forwards with a null userState.
            this.GetCorpCaseUserAndRegUserAndCertInfoAsync(strUserName, strPassWord, strFullCorpCode, strCorpName, strCorpCode, null);
        }
        
        /// <remarks/>
        public void GetCorpCaseUserAndRegUserAndCertInfoAsync(string strUserName, string strPassWord, string strFullCorpCode, string strCorpName, string strCorpCode, object userState) {
            // The delegate is created once per proxy instance, on the first asynchronous call.
            if ((this.GetCorpCaseUserAndRegUserAndCertInfoOperationCompleted == null)) {
                this.GetCorpCaseUserAndRegUserAndCertInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCorpCaseUserAndRegUserAndCertInfoOperationCompleted);
            }
            // The five values must keep the order the synchronous method declares, or the
            // serializer writes them under the wrong element names.
            this.InvokeAsync("GetCorpCaseUserAndRegUserAndCertInfo", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode,
                        strCorpName,
                        strCorpCode}, this.GetCorpCaseUserAndRegUserAndCertInfoOperationCompleted, userState);
        }
        
        private void OnGetCorpCaseUserAndRegUserAndCertInfoOperationCompleted(object arg) {
            if ((this.GetCorpCaseUserAndRegUserAndCertInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The outcome reaches subscribers of GetCorpCaseUserAndRegUserAndCertInfoCompleted
                // only; without one it is dropped.
                this.GetCorpCaseUserAndRegUserAndCertInfoCompleted(this, new GetCorpCaseUserAndRegUserAndCertInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCorpCertInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetCorpCertInfo(string strUserName, string strPassWord, string strFullCorpCode, string strCorpName, string strCorpCode, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] out byte[] strOutData, out string strErrMsg) {
            // Takes the same five inputs in the same order as
            // GetCorpCaseUserAndRegUserAndCertInfo, so both can be fed from one set of values.
            object[] results = this.Invoke("GetCorpCertInfo", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode,
                        strCorpName,
                        strCorpCode});
            // The certificate payload at index 1 is returned as raw bytes.
            strOutData = ((byte[])(results[1]));
            strErrMsg = ((string)(results[2]));
            // The status comes from index 0, ahead of both out parameters.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetCorpCertInfoAsync(string strUserName, string strPassWord, string strFullCorpCode, string strCorpName, string strCorpCode) {
            // Forwards with a null state object.
            this.GetCorpCertInfoAsync(strUserName, strPassWord, strFullCorpCode, strCorpName, strCorpCode, null);
        }
        
        /// <remarks/>
        public void GetCorpCertInfoAsync(string strUserName, string strPassWord, string strFullCorpCode, string strCorpName, string strCorpCode, object userState) {
            // The callback is made once and stored for later calls.
            if ((this.GetCorpCertInfoOperationCompleted == null)) {
                this.GetCorpCertInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCorpCertInfoOperationCompleted);
            }
            // Errors from this request surface in the completed event's Error, not as exceptions
            // here.
            this.InvokeAsync("GetCorpCertInfo", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode,
                        strCorpName,
                        strCorpCode}, this.GetCorpCertInfoOperationCompleted, userState);
        }
        
        private void OnGetCorpCertInfoOperationCompleted(object arg) {
            if ((this.GetCorpCertInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Sender is this proxy, and the results array is handed over intact.
                this.GetCorpCertInfoCompleted(this, new GetCorpCertInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DownCorpCaseUserInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int DownCorpCaseUserInfo(string strUserName, string strPassWord, string strPersonName, string strIDCard, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] out byte[] strOutData, out string strErrMsg) {
            // Looks up by person name and ID card number instead of by company code, and still
            // returns a payload and a message.
            object[] results = this.Invoke("DownCorpCaseUserInfo", new object[] {
                        strUserName,
                        strPassWord,
                        strPersonName,
                        strIDCard});
            // Index 1 is the person payload; it is null when the service sends none.
            strOutData = ((byte[])(results[1]));
            strErrMsg = ((string)(results[2]));
            // Returns the int status at index 0.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void DownCorpCaseUserInfoAsync(string strUserName, string strPassWord, string strPersonName, string strIDCard) {
            // Passes a null userState to the full overload.
            this.DownCorpCaseUserInfoAsync(strUserName, strPassWord, strPersonName, strIDCard, null);
        }
        
        /// <remarks/>
        public void DownCorpCaseUserInfoAsync(string strUserName, string strPassWord, string strPersonName, string strIDCard, object userState) {
            // The completion callback is created lazily, on the first asynchronous call.
            if ((this.DownCorpCaseUserInfoOperationCompleted == null)) {
                this.DownCorpCaseUserInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDownCorpCaseUserInfoOperationCompleted);
            }
            // Person name and ID card are queued in the same order the synchronous call uses.
            this.InvokeAsync("DownCorpCaseUserInfo", new object[] {
                        strUserName,
                        strPassWord,
                        strPersonName,
                        strIDCard}, this.DownCorpCaseUserInfoOperationCompleted, userState);
        }
        
        private void OnDownCorpCaseUserInfoOperationCompleted(object arg) {
            if ((this.DownCorpCaseUserInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The event args get the results, the error, the cancel flag and the caller's
                // state, in that order.
                this.DownCorpCaseUserInfoCompleted(this, new DownCorpCaseUserInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/JudgeUserIsExistInCase", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool JudgeUserIsExistInCase(string strUserName, string strPassWord, string strPersonName, string strIDCard, out string strErrMsg) {
            // Same inputs as DownCorpCaseUserInfo, but the answer is a bool instead of a payload.
            object[] results = this.Invoke("JudgeUserIsExistInCase", new object[] {
                        strUserName,
                        strPassWord,
                        strPersonName,
                        strIDCard});
            // With one out parameter, the message is at index 1.
            strErrMsg = ((string)(results[1]));
            // Index 0 is unboxed to bool; a false result and a message both have to be checked,
            // since this method returns them without relating them.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void JudgeUserIsExistInCaseAsync(string strUserName, string strPassWord, string strPersonName, string strIDCard) {
            // Forwards with a null userState.
            this.JudgeUserIsExistInCaseAsync(strUserName, strPassWord, strPersonName, strIDCard, null);
        }
        
        /// <remarks/>
        public void JudgeUserIsExistInCaseAsync(string strUserName, string strPassWord, string strPersonName, string strIDCard, object userState) {
            // The delegate is created on first use.
            if ((this.JudgeUserIsExistInCaseOperationCompleted == null)) {
                this.JudgeUserIsExistInCaseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnJudgeUserIsExistInCaseOperationCompleted);
            }
            // The request goes out in the background, and the bool answer arrives in the completed
            // event.
            this.InvokeAsync("JudgeUserIsExistInCase", new object[] {
                        strUserName,
                        strPassWord,
                        strPersonName,
                        strIDCard}, this.JudgeUserIsExistInCaseOperationCompleted, userState);
        }
        
        private void OnJudgeUserIsExistInCaseOperationCompleted(object arg) {
            if ((this.JudgeUserIsExistInCaseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises JudgeUserIsExistInCaseCompleted with the raw results, so the bool is at
                // index 0 there too.
                this.JudgeUserIsExistInCaseCompleted(this, new JudgeUserIsExistInCaseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/JudgeUserIsInZJCase", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int JudgeUserIsInZJCase(string strUserName, string strPassWord, string strFullCorpCode, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] buf, out string strErrMsg) {
            // buf travels as base64 text in the SOAP body, so 300 bytes become 400 characters on
            // the wire.
            object[] results = this.Invoke("JudgeUserIsInZJCase", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode,
                        buf});
            // Only one out parameter, so the message is at index 1.
            strErrMsg = ((string)(results[1]));
            // Returns the int the service gives at index 0.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void JudgeUserIsInZJCaseAsync(string strUserName, string strPassWord, string strFullCorpCode, byte[] buf) {
            // Forwards with a null state object.
            this.JudgeUserIsInZJCaseAsync(strUserName, strPassWord, strFullCorpCode, buf, null);
        }
        
        /// <remarks/>
        public void JudgeUserIsInZJCaseAsync(string strUserName, string strPassWord, string strFullCorpCode, byte[] buf, object userState) {
            // The callback is made on the first asynchronous call and reused afterwards.
            if ((this.JudgeUserIsInZJCaseOperationCompleted == null)) {
                this.JudgeUserIsInZJCaseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnJudgeUserIsInZJCaseOperationCompleted);
            }
            // buf is passed by reference into the queued call together with the three strings.
            this.InvokeAsync("JudgeUserIsInZJCase", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode,
                        buf}, this.JudgeUserIsInZJCaseOperationCompleted, userState);
        }
        
        private void OnJudgeUserIsInZJCaseOperationCompleted(object arg) {
            if ((this.JudgeUserIsInZJCaseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args for JudgeUserIsInZJCaseCompleted wrap the same results array the
                // synchronous form unpacks.
                this.JudgeUserIsInZJCaseCompleted(this, new JudgeUserIsInZJCaseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/JudgeUserIsInGXCase", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int JudgeUserIsInGXCase(string strUserName, string strPassWord, string strFullCorpCode, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] buf, out string strErrMsg) {
            // Same inputs and result shape as JudgeUserIsInZJCase; only the operation name
            // differs.
            object[] results = this.Invoke("JudgeUserIsInGXCase", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode,
                        buf});
            // The message sits at index 1, since no payload comes back.
            strErrMsg = ((string)(results[1]));
            // The int result at index 0 is passed through.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void JudgeUserIsInGXCaseAsync(string strUserName, string strPassWord, string strFullCorpCode, byte[] buf) {
            // Passes a null userState to the full overload.
            this.JudgeUserIsInGXCaseAsync(strUserName, strPassWord, strFullCorpCode, buf, null);
        }
        
        /// <remarks/>
        public void JudgeUserIsInGXCaseAsync(string strUserName, string strPassWord, string strFullCorpCode, byte[] buf, object userState) {
            // The delegate is created once.
            if ((this.JudgeUserIsInGXCaseOperationCompleted == null)) {
                this.JudgeUserIsInGXCaseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnJudgeUserIsInGXCaseOperationCompleted);
            }
            // The request is queued, and the reply later reaches
            // OnJudgeUserIsInGXCaseOperationCompleted.
            this.InvokeAsync("JudgeUserIsInGXCase", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode,
                        buf}, this.JudgeUserIsInGXCaseOperationCompleted, userState);
        }
        
        private void OnJudgeUserIsInGXCaseOperationCompleted(object arg) {
            if ((this.JudgeUserIsInGXCaseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands the result, error and cancel state to JudgeUserIsInGXCaseCompleted
                // subscribers.
                this.JudgeUserIsInGXCaseCompleted(this, new JudgeUserIsInGXCaseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UploadUserIDCardInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int UploadUserIDCardInfo(string strUserName, string strPassWord, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] buf, out string strErrMsg) {
            // No company code is sent, only the credentials and buf.
            object[] results = this.Invoke("UploadUserIDCardInfo", new object[] {
                        strUserName,
                        strPassWord,
                        buf});
            // The message is at index 1.
            strErrMsg = ((string)(results[1]));
            // The int at index 0 is the service's answer to the upload.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void UploadUserIDCardInfoAsync(string strUserName, string strPassWord, byte[] buf) {
            // Forwards with a null userState.
            this.UploadUserIDCardInfoAsync(strUserName, strPassWord, buf, null);
        }
        
        /// <remarks/>
        public void UploadUserIDCardInfoAsync(string strUserName, string strPassWord, byte[] buf, object userState) {
            // The callback is created on first use.
            if ((this.UploadUserIDCardInfoOperationCompleted == null)) {
                this.UploadUserIDCardInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadUserIDCardInfoOperationCompleted);
            }
            // The three values are queued in declared order.
            this.InvokeAsync("UploadUserIDCardInfo", new object[] {
                        strUserName,
                        strPassWord,
                        buf}, this.UploadUserIDCardInfoOperationCompleted, userState);
        }
        
        private void OnUploadUserIDCardInfoOperationCompleted(object arg) {
            if ((this.UploadUserIDCardInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises UploadUserIDCardInfoCompleted when it has subscribers.
                this.UploadUserIDCardInfoCompleted(this, new UploadUserIDCardInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UploadOutHNData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int UploadOutHNData(string strUserName, string strPassWord, string FullCorpCode, System.Data.DataSet ds, out string strErrMsg) {
            // The DataSet goes out as XML written by its own serializer, schema included, not in
            // the compressed byte format that Belralin produces. The parameter is named
            // FullCorpCode without the str prefix, and that name is the element the service
            // receives.
            object[] results = this.Invoke("UploadOutHNData", new object[] {
                        strUserName,
                        strPassWord,
                        FullCorpCode,
                        ds});
            // Only the message comes back as an out value, at index 1.
            strErrMsg = ((string)(results[1]));
            // Returns the int from index 0.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void UploadOutHNDataAsync(string strUserName, string strPassWord, string FullCorpCode, System.Data.DataSet ds) {
            // Forwards with a null state object.
            this.UploadOutHNDataAsync(strUserName, strPassWord, FullCorpCode, ds, null);
        }
        
        /// <remarks/>
        public void UploadOutHNDataAsync(string strUserName, string strPassWord, string FullCorpCode, System.Data.DataSet ds, object userState) {
            // The callback is created on the first asynchronous upload.
            if ((this.UploadOutHNDataOperationCompleted == null)) {
                this.UploadOutHNDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadOutHNDataOperationCompleted);
            }
            // Its completion handler, OnUploadOutHNDataOperationCompleted, is defined further down
            // in this class.
            this.InvokeAsync("UploadOutHNData", new object[] {
                        strUserName,
                        strPassWord,
                        FullCorpCode,
                        ds}, this.UploadOutHNDataOperationCompleted, userState);
        }
    }
}

namespace Epdm.OperationLogic.EIReceiveService {

    public partial class EIReceiveService {

        /// <remarks/>
        public event GetSKCorpRegUserInfoCompletedEventHandler GetSKCorpRegUserInfoCompleted;

        /// <remarks/>
        public event GetHNCorpRegUserInfoCompletedEventHandler GetHNCorpRegUserInfoCompleted;

        /// <remarks/>
        public event GetZJCorpRegUserInfoCompletedEventHandler GetZJCorpRegUserInfoCompleted;

        /// <remarks/>
        public event GetCorpCaseUserAndRegUserInfoFromGxCompletedEventHandler GetCorpCaseUserAndRegUserInfoFromGxCompleted;

        /// <remarks/>
        public event GetCorpCaseUserAndRegUserInfoCompletedEventHandler GetCorpCaseUserAndRegUserInfoCompleted;

        /// <remarks/>
        public event GetBJCorpCaseUserAndRegUserInfoCompletedEventHandler GetBJCorpCaseUserAndRegUserInfoCompleted;

        /// <remarks/>
        public event UploadOutHNDataCompletedEventHandler UploadOutHNDataCompleted;

        /// <remarks/>
        public event UploadUserIDCardInfoCompletedEventHandler UploadUserIDCardInfoCompleted;

        /// <remarks/>
        public event JudgeUserIsInGXCaseCompletedEventHandler JudgeUserIsInGXCaseCompleted;

        /// <remarks/>
        public event JudgeUserIsInZJCaseCompletedEventHandler JudgeUserIsInZJCaseCompleted;

        /// <remarks/>
        public event JudgeUserIsExistInCaseCompletedEventHandler JudgeUserIsExistInCaseCompleted;

        /// <remarks/>
        public event DownCorpCaseUserInfoCompletedEventHandler DownCorpCaseUserInfoCompleted;

        /// <remarks/>
        public event GetCorpCertInfoCompletedEventHandler GetCorpCertInfoCompleted;

        /// <remarks/>
        public event GetCorpCaseUserAndRegUserAndCertInfoCompletedEventHandler GetCorpCaseUserAndRegUserAndCertInfoCompleted;

        /// <remarks/>
        public event GetNMZZDTKHCaseStatusCompletedEventHandler GetNMZZDTKHCaseStatusCompleted;

        /// <remarks/>
        public event IsAllowDeclareBJApYearCheckCompletedEventHandler IsAllowDeclareBJApYearCheckCompleted;

        /// <remarks/>
        public event GetStatReportTakeBackInfoCompletedEventHandler GetStatReportTakeBackInfoCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AreaCity", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet AreaCity(string num, out string strErrMsg) {
            // Sends only num and no credentials. The DataSet comes back already deserialized, with
            // its tables and schema, instead of as bytes.
            object[] results = this.Invoke("AreaCity", new object[] {
                        num});
            // The message is at index 1.
            strErrMsg = ((string)(results[1]));
            // When the service returns no DataSet, the cast gives null, so callers must check
            // before use.
            return ((System.Data.DataSet)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckPersonIsExistSigPic", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public byte[] CheckPersonIsExistSigPic(string strUserName, string strPassWord, byte[] buf, out string strErrMsg) {
            // Here buf goes in and a byte array comes back as the return value at index 0, not
            // through an out parameter as in the Get...Info operations.
            object[] results = this.Invoke("CheckPersonIsExistSigPic", new object[] {
                        strUserName,
                        strPassWord,
                        buf});
            // The message follows the returned bytes at index 1.
            strErrMsg = ((string)(results[1]));
            // The bytes at index 0 are returned unchanged.
            return ((byte[])(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Cityname", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet Cityname(string num, out string strErrMsg) {
            // Same shape as AreaCity: one string in, a DataSet and a message out.
            object[] results = this.Invoke("Cityname", new object[] {
                        num});
            // The message is at index 1.
            strErrMsg = ((string)(results[1]));
            // A null DataSet at index 0 is passed on as null.
            return ((System.Data.DataSet)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DelNianBaoTuiHuiStatus", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DelNianBaoTuiHuiStatus(string strUserName, string strPassWord, string strFullCorpCode, string strYear, out string strErrMsg) {
            // The year goes out as text here, and a bool comes back.
            object[] results = this.Invoke("DelNianBaoTuiHuiStatus", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode,
                        strYear});
            // The message is at index 1.
            strErrMsg = ((string)(results[1]));
            // Index 0 is unboxed to bool.
            return ((bool)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DownCorpBasicInfoData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int DownCorpBasicInfoData(string strUserName, string strPassWord, string strCorpCode, out byte[] strOutData, out string strErrMsg) {
            // Unlike the earlier payload operations, strOutData has no base64Binary attribute.
            // Byte arrays serialize as base64 by default, so the wire form is the same.
            object[] results = this.Invoke("DownCorpBasicInfoData", new object[] {
                        strUserName,
                        strPassWord,
                        strCorpCode});
            // The payload is at index 1 and the message at index 2.
            strOutData = ((byte[])(results[1]));
            strErrMsg = ((string)(results[2]));
            // Returns the int status from index 0.
            return ((int)(results[0]));
        }

        /// <remarks/>
        public void DownCorpUserInfoDataAsync(string strUserName, string strPassWord, string strCorpCode) {
            // Forwards with a null userState.
            this.DownCorpUserInfoDataAsync(strUserName, strPassWord, strCorpCode, null);
        }

        /// <remarks/>
        public void DownCorpUserInfoDataAsync(string strUserName, string strPassWord, string strCorpCode, object userState) {
            // The delegate is created on first use.
            if ((this.DownCorpUserInfoDataOperationCompleted == null)) {
                this.DownCorpUserInfoDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDownCorpUserInfoDataOperationCompleted);
            }
            // InvokeAsync finds DownCorpUserInfoData by name through the metadata of the
            // synchronous method of that name further down, so renaming or removing that method
            // breaks this call.
            this.InvokeAsync("DownCorpUserInfoData", new object[] {
                        strUserName,
                        strPassWord,
                        strCorpCode}, this.DownCorpUserInfoDataOperationCompleted, userState);
        }

        private void OnDownCorpUserInfoDataOperationCompleted(object arg) {
            if ((this.DownCorpUserInfoDataCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The member raised here is DownCorpUserInfoDataCompletedHandler, not a
                // ...Completed event from the list above, so subscribers must attach to that name.
                this.DownCorpUserInfoDataCompletedHandler(this, new DownCorpUserInfoDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public void GetBJCorpCaseUserAndRegUserInfoAsync(string strUserName, string strPassWord, string strFullCorpCode, string strCorpName, string strCorpCode) {
            // Forwards with a null state object.
            this.GetBJCorpCaseUserAndRegUserInfoAsync(strUserName, strPassWord, strFullCorpCode, strCorpName, strCorpCode, null);
        }

        /// <remarks/>
        public void GetBJCorpCaseUserAndRegUserInfoAsync(string strUserName, string strPassWord, string strFullCorpCode, string strCorpName, string strCorpCode, object userState) {
            // The callback is created once.
            if ((this.GetBJCorpCaseUserAndRegUserInfoOperationCompleted == null)) {
                this.GetBJCorpCaseUserAndRegUserInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetBJCorpCaseUserAndRegUserInfoOperationCompleted);
            }
            // The synchronous GetBJCorpCaseUserAndRegUserInfo further down supplies the metadata
            // InvokeAsync looks up by this name.
            this.InvokeAsync("GetBJCorpCaseUserAndRegUserInfo", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode,
                        strCorpName,
                        strCorpCode}, this.GetBJCorpCaseUserAndRegUserInfoOperationCompleted, userState);
        }

        private void OnGetBJCorpCaseUserAndRegUserInfoOperationCompleted(object arg) {
            if ((this.GetBJCorpCaseUserAndRegUserInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // In the event's results, index 1 is the payload and index 2 the message, as in
                // the synchronous form.
                this.GetBJCorpCaseUserAndRegUserInfoCompleted(this, new GetBJCorpCaseUserAndRegUserInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetBJZZJDJCCaseStatus", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetBJZZJDJCCaseStatus(string strUserName, string strPassWord, string strFullCorpCode, out byte[] strOutData, out string strErrMsg) {
            // Three inputs; the payload and message come back as out values.
            object[] results = this.Invoke("GetBJZZJDJCCaseStatus", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode});
            // Payload at index 1, message at index 2.
            strOutData = ((byte[])(results[1]));
            strErrMsg = ((string)(results[2]));
            // The int status at index 0 is returned as is.
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetBuChongState", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetBuChongState(string strUserName, string strPassWord, int reportNum, out string strErrMsg) {
            // reportNum is an int written as an XML integer. The reply is a DataTable,
            // deserialized together with its schema.
            object[] results = this.Invoke("GetBuChongState", new object[] {
                        strUserName,
                        strPassWord,
                        reportNum});
            // The message is at index 1.
            strErrMsg = ((string)(results[1]));
            // Index 0 is cast to DataTable and is null if the service sends none.
            return ((System.Data.DataTable)(results[0]));
        }

        /// <remarks/>
        public void GetCorpCaseUserAndRegUserInfoAsync(string strUserName, string strPassWord, string strFullCorpCode, string strCorpName, string strCorpCode) {
            // Forwards with a null userState.
            this.GetCorpCaseUserAndRegUserInfoAsync(strUserName, strPassWord, strFullCorpCode, strCorpName, strCorpCode, null);
        }

        /// <remarks/>
        public void GetCorpCaseUserAndRegUserInfoAsync(string strUserName, string strPassWord, string strFullCorpCode, string strCorpName, string strCorpCode, object userState) {
            // The callback is made on first use.
            if ((this.GetCorpCaseUserAndRegUserInfoOperationCompleted == null)) {
                this.GetCorpCaseUserAndRegUserInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCorpCaseUserAndRegUserInfoOperationCompleted);
            }
            // The five inputs keep the order of the synchronous GetCorpCaseUserAndRegUserInfo
            // further down, whose metadata this call uses.
            this.InvokeAsync("GetCorpCaseUserAndRegUserInfo", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode,
                        strCorpName,
                        strCorpCode}, this.GetCorpCaseUserAndRegUserInfoOperationCompleted, userState);
        }

        private void OnGetCorpCaseUserAndRegUserInfoOperationCompleted(object arg) {
            if ((this.GetCorpCaseUserAndRegUserInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises GetCorpCaseUserAndRegUserInfoCompleted with the raw results.
                this.GetCorpCaseUserAndRegUserInfoCompleted(this, new GetCorpCaseUserAndRegUserInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public void GetCorpCaseUserAndRegUserInfoFromGxAsync(string strUserName, string strPassWord, string strFullCorpCode, string strCorpName, string strCorpCode) {
            // Forwards with a null state object.
            this.GetCorpCaseUserAndRegUserInfoFromGxAsync(strUserName, strPassWord, strFullCorpCode, strCorpName, strCorpCode, null);
        }

        /// <remarks/>
        public void GetCorpCaseUserAndRegUserInfoFromGxAsync(string strUserName, string strPassWord, string strFullCorpCode, string strCorpName, string strCorpCode, object userState) {
            // The delegate is created once.
            if ((this.GetCorpCaseUserAndRegUserInfoFromGxOperationCompleted == null)) {
                this.GetCorpCaseUserAndRegUserInfoFromGxOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCorpCaseUserAndRegUserInfoFromGxOperationCompleted);
            }
            // Uses the metadata of the synchronous GetCorpCaseUserAndRegUserInfoFromGx, which has
            // the same five inputs.
            this.InvokeAsync("GetCorpCaseUserAndRegUserInfoFromGx", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode,
                        strCorpName,
                        strCorpCode}, this.GetCorpCaseUserAndRegUserInfoFromGxOperationCompleted, userState);
        }

        private void OnGetCorpCaseUserAndRegUserInfoFromGxOperationCompleted(object arg) {
            if ((this.GetCorpCaseUserAndRegUserInfoFromGxCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Without subscribers the reply and any error are dropped.
                this.GetCorpCaseUserAndRegUserInfoFromGxCompleted(this, new GetCorpCaseUserAndRegUserInfoFromGxCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public void GetCorpUserAndCertInfoAsync(string strUserName, string strPassWord, string strFullCorpCode) {
            // Forwards with a null userState.
            this.GetCorpUserAndCertInfoAsync(strUserName, strPassWord, strFullCorpCode, null);
        }

        /// <remarks/>
        public void GetCorpUserAndCertInfoAsync(string strUserName, string strPassWord, string strFullCorpCode, object userState) {
            // The callback is created on first use.
            if ((this.GetCorpUserAndCertInfoOperationCompleted == null)) {
                this.GetCorpUserAndCertInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCorpUserAndCertInfoOperationCompleted);
            }
            // Only three inputs here, the credentials and the full company code.
            this.InvokeAsync("GetCorpUserAndCertInfo", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode}, this.GetCorpUserAndCertInfoOperationCompleted, userState);
        }

        private void OnGetCorpUserAndCertInfoOperationCompleted(object arg) {
            if ((this.GetCorpUserAndCertInfoCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises GetCorpUserAndCertInfoCompletedHandler, a name unlike the ...Completed
                // events above, so subscribers must use this one.
                this.GetCorpUserAndCertInfoCompletedHandler(this, new GetCorpUserAndCertInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCorpUserCaseStatus", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetCorpUserCaseStatus(string strUserName, string strPassWord, string strFullCorpCode, out byte[] strOutData, out string strErrMsg) {
            // Three inputs, with a payload and message out.
            object[] results = this.Invoke("GetCorpUserCaseStatus", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode});
            // Payload at index 1, message at index 2.
            strOutData = ((byte[])(results[1]));
            strErrMsg = ((string)(results[2]));
            // Returns the int from index 0.
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetDortaVikCorpUserCaseInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetDortaVikCorpUserCaseInfo(string strUserName, string strPassWord, string strFullCorpCode, out byte[] strOutData, out string strErrMsg) {
            // Same parameters and layout as GetCorpUserCaseStatus under its own operation name.
            object[] results = this.Invoke("GetDortaVikCorpUserCaseInfo", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode});
            // Payload at index 1, message at index 2.
            strOutData = ((byte[])(results[1]));
            strErrMsg = ((string)(results[2]));
            // Returns the int at index 0.
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetEiRecord", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetEiRecord(string strAccepNum, out string strErrMsg) {
            // One string in, no credentials, and a deserialized DataSet back.
            object[] results = this.Invoke("GetEiRecord", new object[] {
                        strAccepNum});
            // The message is at index 1.
            strErrMsg = ((string)(results[1]));
            // A missing DataSet comes through as null.
            return ((System.Data.DataSet)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetFinanceYear", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetFinanceYear(string strUserName, string strPassWord, string strYear, out string strErrMsg) {
            // The year is sent as a string together with the credentials.
            object[] results = this.Invoke("GetFinanceYear", new object[] {
                        strUserName,
                        strPassWord,
                        strYear});
            // The message is at index 1.
            strErrMsg = ((string)(results[1]));
            // The DataSet at index 0 may be null.
            return ((System.Data.DataSet)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetNianBaoStatus", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetNianBaoStatus(string strUserName, string strPassWord, string strFullCorpCode, string strCorpName, string strCorpCode, string strDate, string strType, out string strErrMsg) {
            // Seven strings, the longest list among the bool operations. strDate and strType come
            // last and go out as text with no checks here.
            object[] results = this.Invoke("GetNianBaoStatus", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode,
                        strCorpName,
                        strCorpCode,
                        strDate,
                        strType});
            // The message is at index 1.
            strErrMsg = ((string)(results[1]));
            // Index 0 is unboxed to bool.
            return ((bool)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetStatReportDeclareDate", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetStatReportDeclareDate(string strUserName, string strPassWord, string strFullCorpCode, string strYear, out byte[] strOutData, out string strErrMsg) {
            object[] results = this.Invoke("GetStatReportDeclareDate", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode,
                        strYear});
            strOutData = ((byte[])(results[1]));
            strErrMsg = ((string)(results[2]));
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IsSendXinJiangSingleProject", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int IsSendXinJiangSingleProject(string strUserName, string strPassWord, string strFullCorpCode, int iCaseNumberAndFlowTurn, out string strErrMsg) {
            object[] results = this.Invoke("IsSendXinJiangSingleProject", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode,
                        iCaseNumberAndFlowTurn});
            strErrMsg = ((string)(results[1]));
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/JudgeBJZZJDJCIsReport", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool JudgeBJZZJDJCIsReport(out string strErrMsg) {
            object[] results = this.Invoke("JudgeBJZZJDJCIsReport", new object[] {});
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/OutCorpHNInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet OutCorpHNInfo(string strBarCode, string strProjectName, string strCorpCode, string strCorpName, out string strErrMsg) {
            object[] results = this.Invoke("OutCorpHNInfo", new object[] {
                        strBarCode,
                        strProjectName,
                        strCorpCode,
                        strCorpName});
            strErrMsg = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PersonChangeApply", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int PersonChangeApply(string strUserName, string strPassWord, string strPersonNum, string strNewPersonName, string strNewIDTypeNum, string strNewIDCard, string strFullCorpCode, string strOpName, out string strErrMsg) {
            // Eight inputs. strPersonNum is third here but last in PersonInApply, so the two
            // operations cannot share one argument array.
            object[] results = this.Invoke("PersonChangeApply", new object[] {
                        strUserName,
                        strPassWord,
                        strPersonNum,
                        strNewPersonName,
                        strNewIDTypeNum,
                        strNewIDCard,
                        strFullCorpCode,
                        strOpName});
            // The message is at index 1.
            strErrMsg = ((string)(results[1]));
            // Returns the int result at index 0.
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PersonChangeApply_DortaVik", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int PersonChangeApply_DortaVik(string strUserName, string strPassWord, string strPersonNum, string strNewPersonName, string strNewIDTypeNum, string strNewIDCard, string strFullCorpCode, string strOpName, out string strErrMsg) {
            // Same parameters and order as PersonChangeApply; only the operation name and SOAP
            // action differ.
            object[] results = this.Invoke("PersonChangeApply_DortaVik", new object[] {
                        strUserName,
                        strPassWord,
                        strPersonNum,
                        strNewPersonName,
                        strNewIDTypeNum,
                        strNewIDCard,
                        strFullCorpCode,
                        strOpName});
            // The message is at index 1.
            strErrMsg = ((string)(results[1]));
            // The int at index 0 is passed through.
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PersonInApply", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int PersonInApply(string strUserName, string strPassWord, string strPersonName, string strIDTypeNum, string strIDCard, string strFullCorpCode, string strOpName, string strPersonNum, out string strErrMsg) {
            // Eight inputs with strPersonNum last, after strOpName.
            object[] results = this.Invoke("PersonInApply", new object[] {
                        strUserName,
                        strPassWord,
                        strPersonName,
                        strIDTypeNum,
                        strIDCard,
                        strFullCorpCode,
                        strOpName,
                        strPersonNum});
            // The message is at index 1.
            strErrMsg = ((string)(results[1]));
            // Returns the int at index 0.
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PersonInApply_DortaVik", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int PersonInApply_DortaVik(string strUserName, string strPassWord, string strPersonName, string strIDTypeNum, string strIDCard, string strFullCorpCode, string strOpName, string strPersonNum, out string strErrMsg) {
            // Mirrors PersonInApply parameter for parameter under its own operation name.
            object[] results = this.Invoke("PersonInApply_DortaVik", new object[] {
                        strUserName,
                        strPassWord,
                        strPersonName,
                        strIDTypeNum,
                        strIDCard,
                        strFullCorpCode,
                        strOpName,
                        strPersonNum});
            // The message is at index 1.
            strErrMsg = ((string)(results[1]));
            // The int at index 0 is returned.
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PersonOutApply", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int PersonOutApply(string strUserName, string strPassWord, string strPersonName, string strIDTypeNum, string strIDCard, string strFullCorpCode, string strOpName, out string strErrMsg) {
            // Seven inputs and no strPersonNum, unlike PersonInApply.
            object[] results = this.Invoke("PersonOutApply", new object[] {
                        strUserName,
                        strPassWord,
                        strPersonName,
                        strIDTypeNum,
                        strIDCard,
                        strFullCorpCode,
                        strOpName});
            // The message is at index 1.
            strErrMsg = ((string)(results[1]));
            // Returns the int at index 0.
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PersonOutApply_DortaVik", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int PersonOutApply_DortaVik(string strUserName, string strPassWord, string strPersonName, string strIDTypeNum, string strIDCard, string strFullCorpCode, string strOpName, out string strErrMsg) {
            // Same seven inputs as PersonOutApply.
            object[] results = this.Invoke("PersonOutApply_DortaVik", new object[] {
                        strUserName,
                        strPassWord,
                        strPersonName,
                        strIDTypeNum,
                        strIDCard,
                        strFullCorpCode,
                        strOpName});
            // The message is at index 1.
            strErrMsg = ((string)(results[1]));
            // Returns the int at index 0.
            return ((int)(results[0]));
        }

        /// <remarks/>
        public void ReceiveEIDataAsync(string strSender, string strAuthCode, string strFileName, string strDate, byte[] buf) {
            // Forwards with a null userState.
            this.ReceiveEIDataAsync(strSender, strAuthCode, strFileName, strDate, buf, null);
        }

        /// <remarks/>
        public void ReceiveEIDataAsync(string strSender, string strAuthCode, string strFileName, string strDate, byte[] buf, object userState) {
            // The callback is created on first use.
            if ((this.ReceiveEIDataOperationCompleted == null)) {
                this.ReceiveEIDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReceiveEIDataOperationCompleted);
            }
            // No user name or password: the first two inputs are strSender and strAuthCode,
            // followed by the file name, date and bytes.
            this.InvokeAsync("ReceiveEIData", new object[] {
                        strSender,
                        strAuthCode,
                        strFileName,
                        strDate,
                        buf}, this.ReceiveEIDataOperationCompleted, userState);
        }

        private void OnReceiveEIDataOperationCompleted(object arg) {
            if ((this.ReceiveEIDataCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises ReceiveEIDataCompletedHandler, not a ...Completed event from the list
                // above.
                this.ReceiveEIDataCompletedHandler(this, new ReceiveEIDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public void UpLoadSLBDataAsync(string strUserName, string strPassWord, string strFullCorpCode, string strBarCode, string strXml) {
            // Forwards with a null state object.
            this.UpLoadSLBDataAsync(strUserName, strPassWord, strFullCorpCode, strBarCode, strXml, null);
        }

        /// <remarks/>
        public void UpLoadSLBDataAsync(string strUserName, string strPassWord, string strFullCorpCode, string strBarCode, string strXml, object userState) {
            // The delegate is created once.
            if ((this.UpLoadSLBDataOperationCompleted == null)) {
                this.UpLoadSLBDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpLoadSLBDataOperationCompleted);
            }
            // strXml is sent as an ordinary string element, so the serializer escapes its markup
            // and the service receives it as text, not as nested XML.
            this.InvokeAsync("UpLoadSLBData", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode,
                        strBarCode,
                        strXml}, this.UpLoadSLBDataOperationCompleted, userState);
        }

        private void OnUpLoadSLBDataOperationCompleted(object arg) {
            if ((this.UpLoadSLBDataCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises UpLoadSLBDataCompletedHandler when it is set.
                this.UpLoadSLBDataCompletedHandler(this, new UpLoadSLBDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/isProceedDataBackUp_AnHui", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int isProceedDataBackUp_AnHui(string strUserName, string strPassWord, out string strErrMsg) {
            // Credentials only; the int result and a message come back.
            object[] results = this.Invoke("isProceedDataBackUp_AnHui", new object[] {
                        strUserName,
                        strPassWord});
            // The message is at index 1.
            strErrMsg = ((string)(results[1]));
            // Returns the int at index 0.
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/isProceedElseCase", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int isProceedElseCase(string strUserName, string strPassWord, string strFullCorpCode, out string strErrMsg) {
            // Credentials plus the full company code.
            object[] results = this.Invoke("isProceedElseCase", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode});
            // The message is at index 1.
            strErrMsg = ((string)(results[1]));
            // Returns the int at index 0.
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/isProceedElseCase_DortaVik", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int isProceedElseCase_DortaVik(string strUserName, string strPassWord, string strFullCorpCode, out string strErrMsg) {
            // Same inputs as isProceedElseCase under its own operation name.
            object[] results = this.Invoke("isProceedElseCase_DortaVik", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode});
            // The message is at index 1.
            strErrMsg = ((string)(results[1]));
            // Returns the int at index 0.
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/isProceedFirstCase", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int isProceedFirstCase(string strUserName, string strPassWord, string strFullCorpCode, out string strErrMsg) {
            // Same three inputs as isProceedElseCase.
            object[] results = this.Invoke("isProceedFirstCase", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode});
            // The message is at index 1.
            strErrMsg = ((string)(results[1]));
            // Returns the int at index 0.
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/isProceedFirstCase_DortaVik", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int isProceedFirstCase_DortaVik(string strUserName, string strPassWord, string strFullCorpCode, out string strErrMsg) {
            // Same inputs as isProceedFirstCase.
            object[] results = this.Invoke("isProceedFirstCase_DortaVik", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode});
            // The message is at index 1.
            strErrMsg = ((string)(results[1]));
            // Returns the int at index 0.
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/BeginCorpClientUpload", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string BeginCorpClientUpload() {
            // No inputs and no out parameter, so the results array holds only the string, and a
            // failure can only show up as an exception from Invoke.
            object[] results = this.Invoke("BeginCorpClientUpload", new object[] {});
            return ((string)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CorpClientUpload", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CorpClientUpload(string strSessionID, byte[] buf, out string strErrMsg) {
            // strSessionID is written before buf, matching the declared order.
            object[] results = this.Invoke("CorpClientUpload", new object[] {
                        strSessionID,
                        buf});
            // The message is at index 1.
            strErrMsg = ((string)(results[1]));
            // Index 0 is unboxed to bool.
            return ((bool)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/EndCorpClientUpload", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool EndCorpClientUpload(string strSessionID, out string strErrMsg) {
            // Only strSessionID is sent.
            object[] results = this.Invoke("EndCorpClientUpload", new object[] {
                        strSessionID});
            // The message is at index 1.
            strErrMsg = ((string)(results[1]));
            // Returns the bool at index 0.
            return ((bool)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAnHuiNoteBookInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetAnHuiNoteBookInfo(string strUserName, string strPassWord, string strFullCorpCode, out byte[] strOutData, out string strErrMsg) {
            // Three inputs, with a payload and message out.
            object[] results = this.Invoke("GetAnHuiNoteBookInfo", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode});
            // Payload at index 1, message at index 2.
            strOutData = ((byte[])(results[1]));
            strErrMsg = ((string)(results[2]));
            // Returns the int at index 0.
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetBJCorpJGErr", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetBJCorpJGErr(string strCorpName, out string strErroRepeat, out string strErrMsg) {
            // Only the company name is sent, and no credentials.
            object[] results = this.Invoke("GetBJCorpJGErr", new object[] {
                        strCorpName});
            // Two out parameters in declaration order: index 1 is strErroRepeat and index 2
            // strErrMsg. The name strErroRepeat, spelled as it stands, is also the element read
            // from the reply.
            strErroRepeat = ((string)(results[1]));
            strErrMsg = ((string)(results[2]));
            // The bool result is at index 0.
            return ((bool)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCorpRegUserInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetCorpRegUserInfo(string strUserName, string strPassWord, string strCorpCode, string strCorpName, out byte[] strOutData, out string strErrMsg) {
            // The company code goes before the company name here.
            object[] results = this.Invoke("GetCorpRegUserInfo", new object[] {
                        strUserName,
                        strPassWord,
                        strCorpCode,
                        strCorpName});
            // Payload at index 1, message at index 2.
            strOutData = ((byte[])(results[1]));
            strErrMsg = ((string)(results[2]));
            // Returns the int at index 0.
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetNianBaoAllStatusInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetNianBaoAllStatusInfo(string strUserName, string strPassWord, string strCorpName, out string strErrMsg) {
            // Credentials and company name in, a DataSet out.
            object[] results = this.Invoke("GetNianBaoAllStatusInfo", new object[] {
                        strUserName,
                        strPassWord,
                        strCorpName});
            // The message is at index 1.
            strErrMsg = ((string)(results[1]));
            // The DataSet at index 0 may be null.
            return ((System.Data.DataSet)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetNianBaoIsTuihui", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetNianBaoIsTuihui(string strUserName, string strPassWord, string strCorpCode, string strCorpName, int year, out string strErrMsg) {
            // year goes out as an int, while GetFinanceYear and DelNianBaoTuiHuiStatus send the
            // year as text.
            object[] results = this.Invoke("GetNianBaoIsTuihui", new object[] {
                        strUserName,
                        strPassWord,
                        strCorpCode,
                        strCorpName,
                        year});
            // The message is at index 1.
            strErrMsg = ((string)(results[1]));
            // Index 0 is unboxed to bool.
            return ((bool)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/JudgeUserIsReport", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int JudgeUserIsReport(string strUserName, string strPassWord, string strCorpName, string strFullCorpCode, byte[] buf, out string strErrMsg) {
            // Five inputs, with the company name ahead of the full company code and buf last.
            object[] results = this.Invoke("JudgeUserIsReport", new object[] {
                        strUserName,
                        strPassWord,
                        strCorpName,
                        strFullCorpCode,
                        buf});
            // The message is at index 1.
            strErrMsg = ((string)(results[1]));
            // Returns the int at index 0.
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/JudgeUserIsReport_NeiMeng", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int JudgeUserIsReport_NeiMeng(string strUserName, string strPassWord, string strCorpName, string strFullCorpCode, byte[] buf, out string strErrMsg) {
            // Same five inputs as JudgeUserIsReport.
            object[] results = this.Invoke("JudgeUserIsReport_NeiMeng", new object[] {
                        strUserName,
                        strPassWord,
                        strCorpName,
                        strFullCorpCode,
                        buf});
            // The message is at index 1.
            strErrMsg = ((string)(results[1]));
            // Returns the int at index 0.
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/JudgeUserIsReport_ZheJiang", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int JudgeUserIsReport_ZheJiang(string strUserName, string strPassWord, string strCorpName, string strFullCorpCode, byte[] buf, out string strErrMsg) {
            // Same five inputs as JudgeUserIsReport.
            object[] results = this.Invoke("JudgeUserIsReport_ZheJiang", new object[] {
                        strUserName,
                        strPassWord,
                        strCorpName,
                        strFullCorpCode,
                        buf});
            // The message is at index 1.
            strErrMsg = ((string)(results[1]));
            // Returns the int at index 0.
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UploadOutBJData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int UploadOutBJData(string strUserName, string strPassWord, string strFullCorpCode, string strXml, out string strErrMsg) {
            // Sends strXml as text, where UploadOutHNData sends a DataSet.
            object[] results = this.Invoke("UploadOutBJData", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode,
                        strXml});
            // The message is at index 1.
            strErrMsg = ((string)(results[1]));
            // Returns the int at index 0.
            return ((int)(results[0]));
        }
    }
}

namespace Epdm.OperationLogic.EIReceiveService {

    public partial class EIReceiveService {

        /// <summary>
        /// Null or empty input returns false before any parsing. Any other string must be an
        /// absolute URI, or new Uri throws.
        /// </summary>
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            // True only when the host name is localhost, compared without regard to case, and the
            // port is 1024 or above. Port 8080 on localhost gives true, but with no port the
            // scheme default applies, 80 for http, which gives false. A numeric loopback address
            // also gives false, since only the name is compared.
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Handler created by UploadOutHNDataAsync on its first call.
        /// </summary>
        private void OnUploadOutHNDataOperationCompleted(object arg) {
            if ((this.UploadOutHNDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises UploadOutHNDataCompleted with the int result and message still in the
                // results array.
                this.UploadOutHNDataCompleted(this, new UploadOutHNDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}

namespace Epdm.OperationLogic.EIReceiveService {

    public partial class EIReceiveService {

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DownCorpUserInfoData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int DownCorpUserInfoData(string strUserName, string strPassWord, string strCorpCode, out byte[] strOutData, out string strErrMsg) {
            // Synchronous form whose metadata DownCorpUserInfoDataAsync relies on; its layout
            // matches DownCorpBasicInfoData.
            object[] results = this.Invoke("DownCorpUserInfoData", new object[] {
                        strUserName,
                        strPassWord,
                        strCorpCode});
            // Payload at index 1, message at index 2.
            strOutData = ((byte[])(results[1]));
            strErrMsg = ((string)(results[2]));
            // Returns the int at index 0.
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetBJCorpCaseUserAndRegUserInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetBJCorpCaseUserAndRegUserInfo(string strUserName, string strPassWord, string strFullCorpCode, string strCorpName, string strCorpCode, out byte[] strOutData, out string strErrMsg) {
            // Supplies the metadata that GetBJCorpCaseUserAndRegUserInfoAsync looks up by this
            // name.
            object[] results = this.Invoke("GetBJCorpCaseUserAndRegUserInfo", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode,
                        strCorpName,
                        strCorpCode});
            // Payload at index 1, message at index 2.
            strOutData = ((byte[])(results[1]));
            strErrMsg = ((string)(results[2]));
            // Returns the int at index 0.
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCorpCaseUserAndRegUserInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetCorpCaseUserAndRegUserInfo(string strUserName, string strPassWord, string strFullCorpCode, string strCorpName, string strCorpCode, out byte[] strOutData, out string strErrMsg) {
            // Supplies the metadata for GetCorpCaseUserAndRegUserInfoAsync.
            object[] results = this.Invoke("GetCorpCaseUserAndRegUserInfo", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode,
                        strCorpName,
                        strCorpCode});
            // Payload at index 1, message at index 2.
            strOutData = ((byte[])(results[1]));
            strErrMsg = ((string)(results[2]));
            // Returns the int at index 0.
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCorpCaseUserAndRegUserInfoFromGx", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetCorpCaseUserAndRegUserInfoFromGx(string strUserName, string strPassWord, string strFullCorpCode, string strCorpName, string strCorpCode, out byte[] strOutData, out string strErrMsg) {
            // Supplies the metadata for GetCorpCaseUserAndRegUserInfoFromGxAsync.
            object[] results = this.Invoke("GetCorpCaseUserAndRegUserInfoFromGx", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode,
                        strCorpName,
                        strCorpCode});
            // Payload at index 1, message at index 2.
            strOutData = ((byte[])(results[1]));
            strErrMsg = ((string)(results[2]));
            // Returns the int at index 0.
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCorpUserAndCertInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetCorpUserAndCertInfo(string strUserName, string strPassWord, string strFullCorpCode, out byte[] strOutData, out string strErrMsg) {
            // Supplies the metadata for GetCorpUserAndCertInfoAsync.
            object[] results = this.Invoke("GetCorpUserAndCertInfo", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode});
            // Payload at index 1, message at index 2.
            strOutData = ((byte[])(results[1]));
            strErrMsg = ((string)(results[2]));
            // Returns the int at index 0.
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ReceiveEIData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ReceiveEIData(string strSender, string strAuthCode, string strFileName, string strDate, byte[] buf, out string strErrMsg) {
            // Supplies the metadata for ReceiveEIDataAsync; the five inputs go out in this order.
            object[] results = this.Invoke("ReceiveEIData", new object[] {
                        strSender,
                        strAuthCode,
                        strFileName,
                        strDate,
                        buf});
            // The message is at index 1.
            strErrMsg = ((string)(results[1]));
            // Returns the int at index 0.
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpLoadSLBData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int UpLoadSLBData(string strUserName, string strPassWord, string strFullCorpCode, string strBarCode, string strXml, out string strErrMsg) {
            // Supplies the metadata for UpLoadSLBDataAsync.
            object[] results = this.Invoke("UpLoadSLBData", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode,
                        strBarCode,
                        strXml});
            // The message is at index 1.
            strErrMsg = ((string)(results[1]));
            // Returns the int at index 0.
            return ((int)(results[0]));
        }
    }
}
