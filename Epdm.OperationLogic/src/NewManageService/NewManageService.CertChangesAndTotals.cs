/*
 * Client-side SOAP calls to a remote service for certificate records, certificate validity
 * extensions, corporation details and certificate totals. Each remote operation has a blocking
 * method and Async overloads. The blocking method calls Invoke, waits for the reply, and unpacks
 * the returned object array into its return value and out or ref parameters by position. The Async
 * overloads call InvokeAsync with a per-operation SendOrPostCallback that is cached in a field on
 * first use. That callback leads to a private On...OperationCompleted handler, which raises the
 * matching public Completed event with typed event args. The callback fields and the events all
 * live on the shared proxy instance, so every caller of that instance shares them.
 */
namespace Epdm.OperationLogic.NewManageService
{
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;


    public partial class NewManageService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Completion handler for ExchangeCertBasicInfo async calls. The base class passes the
        /// InvokeCompletedEventArgs boxed as object. When nothing is subscribed to
        /// ExchangeCertBasicInfoCompleted, the result, the error and the cancellation flag are
        /// dropped without any notice.
        /// </summary>
        private void OnExchangeCertBasicInfoOperationCompleted(object arg) {
            if ((this.ExchangeCertBasicInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is passed on as the raw object array, and Error and Cancelled are
                // forwarded rather than thrown here. A subscriber must therefore check Error and
                // Cancelled before reading any result values.
                this.ExchangeCertBasicInfoCompleted(this, new ExchangeCertBasicInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same completion pattern for the Calsatia variant. It is reached only through the
        /// callback that ExchangeCertBasicInfo_CalsatiaAsync stores.
        /// </summary>
        private void OnExchangeCertBasicInfo_CalsatiaOperationCompleted(object arg) {
            if ((this.ExchangeCertBasicInfo_CalsatiaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExchangeCertBasicInfo_CalsatiaCompleted(this, new ExchangeCertBasicInfo_CalsatiaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The first argument becomes the SOAPAction header. Literal use with the Wrapped style
        /// means the request body is one element named after the operation, with one child per
        /// argument in the order of the object array passed to Invoke. The reply is unwrapped back
        /// into a positional array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.certservice.example/ExchangeCertBasicInfo_Calsatia", RequestNamespace="http://www.certservice.example/", ResponseNamespace="http://www.certservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ExchangeCertBasicInfo_Calsatia(string strUserID, string strLoginInfo, string strID, string strCertID, string strCertTypeNum, string strCorpBasicInfoXml, string strCertBasicInfoXml, out string strErrMsg) {
            // Invoke blocks until the response arrives, and a SOAP fault comes out as an
            // exception, so neither the out parameter nor the return value is set on that path.
            // The array order here must match the parameter order the server expects.
            object[] results = this.Invoke("ExchangeCertBasicInfo_Calsatia", new object[] {
                        strUserID,
                        strLoginInfo,
                        strID,
                        strCertID,
                        strCertTypeNum,
                        strCorpBasicInfoXml,
                        strCertBasicInfoXml});
            // Index 0 of the result array is always the return value, and out parameters follow in
            // declaration order. strErrMsg is therefore read from index 1.
            strErrMsg = ((string)(results[1]));
            // Unboxing to bool throws if the returned element is null. With results {false, "x"},
            // the method returns false and strErrMsg is "x".
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState. Completion handlers then see a null UserState and cannot
        /// tell overlapping calls on this proxy apart.
        /// </summary>
        public void ExchangeCertBasicInfo_CalsatiaAsync(string strUserID, string strLoginInfo, string strID, string strCertID, string strCertTypeNum, string strCorpBasicInfoXml, string strCertBasicInfoXml) {
            this.ExchangeCertBasicInfo_CalsatiaAsync(strUserID, strLoginInfo, strID, strCertID, strCertTypeNum, strCorpBasicInfoXml, strCertBasicInfoXml, null);
        }
        
        public void ExchangeCertBasicInfo_CalsatiaAsync(string strUserID, string strLoginInfo, string strID, string strCertID, string strCertTypeNum, string strCorpBasicInfoXml, string strCertBasicInfoXml, object userState) {
            // The delegate is created only once and kept in a field, so later calls reuse the same
            // callback instead of allocating a new one.
            if ((this.ExchangeCertBasicInfo_CalsatiaOperationCompleted == null)) {
                this.ExchangeCertBasicInfo_CalsatiaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExchangeCertBasicInfo_CalsatiaOperationCompleted);
            }
            // InvokeAsync returns at once. The bool result and strErrMsg reach the caller only
            // through ExchangeCertBasicInfo_CalsatiaCompleted, because this overload has no out
            // parameter.
            this.InvokeAsync("ExchangeCertBasicInfo_Calsatia", new object[] {
                        strUserID,
                        strLoginInfo,
                        strID,
                        strCertID,
                        strCertTypeNum,
                        strCorpBasicInfoXml,
                        strCertBasicInfoXml}, this.ExchangeCertBasicInfo_CalsatiaOperationCompleted, userState);
        }

        /// <summary>
        /// Raises GetCertModifyDataSetCompleted when a GetCertModifyDataSet async call finishes.
        /// The byte array result stays inside the raw Results array until the typed event args read
        /// it.
        /// </summary>
        private void OnGetCertModifyDataSetOperationCompleted(object arg) {
            if ((this.GetCertModifyDataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCertModifyDataSetCompleted(this, new GetCertModifyDataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The return attribute below marks the response element as base64Binary. The serializer
        /// decodes that element's text into the byte array this method returns.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.certservice.example/GetCertModifyDataSet", RequestNamespace="http://www.certservice.example/", ResponseNamespace="http://www.certservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetCertModifyDataSet(string strUserID, string strLoginInfo, string strID, out string strErrMsg) {
            // Three inputs go out, and the reply carries the byte array at index 0 and the error
            // text at index 1.
            object[] results = this.Invoke("GetCertModifyDataSet", new object[] {
                        strUserID,
                        strLoginInfo,
                        strID});
            strErrMsg = ((string)(results[1]));
            // The cast accepts a null element, so a reply with no data element gives the caller
            // null rather than an exception.
            return ((byte[])(results[0]));
        }
        
        public void GetCertModifyDataSetAsync(string strUserID, string strLoginInfo, string strID) {
            this.GetCertModifyDataSetAsync(strUserID, strLoginInfo, strID, null);
        }
        
        /// <summary>
        /// Same lazy callback setup as the other Async overloads. The base64 payload is decoded
        /// before GetCertModifyDataSetCompleted fires.
        /// </summary>
        public void GetCertModifyDataSetAsync(string strUserID, string strLoginInfo, string strID, object userState) {
            if ((this.GetCertModifyDataSetOperationCompleted == null)) {
                this.GetCertModifyDataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCertModifyDataSetOperationCompleted);
            }
            this.InvokeAsync("GetCertModifyDataSet", new object[] {
                        strUserID,
                        strLoginInfo,
                        strID}, this.GetCertModifyDataSetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for ExtendCertUsefulLife async calls. It does nothing when no handler
        /// is attached.
        /// </summary>
        private void OnExtendCertUsefulLifeOperationCompleted(object arg) {
            if ((this.ExtendCertUsefulLifeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExtendCertUsefulLifeCompleted(this, new ExtendCertUsefulLifeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// strDate travels as plain text inside the request. No parsing, formatting or range check
        /// happens on this side, so the caller must supply whatever form the service accepts.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.certservice.example/ExtendCertUsefulLife", RequestNamespace="http://www.certservice.example/", ResponseNamespace="http://www.certservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ExtendCertUsefulLife(string strUserID, string strLoginInfo, string strCertNum, string strCertID, string strDate, out string strErrMsg) {
            // The argument order strUserID, strLoginInfo, strCertNum, strCertID, strDate must
            // match the parameter order of this method. The wrapped request serializes them
            // positionally.
            object[] results = this.Invoke("ExtendCertUsefulLife", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCertNum,
                        strCertID,
                        strDate});
            strErrMsg = ((string)(results[1]));
            // The bool at index 0 carries the outcome, and any detail comes only through
            // strErrMsg.
            return ((bool)(results[0]));
        }
        
        public void ExtendCertUsefulLifeAsync(string strUserID, string strLoginInfo, string strCertNum, string strCertID, string strDate) {
            this.ExtendCertUsefulLifeAsync(strUserID, strLoginInfo, strCertNum, strCertID, strDate, null);
        }
        
        /// <summary>
        /// Sends the same five values as the blocking call, and the outcome arrives through
        /// ExtendCertUsefulLifeCompleted. userState is handed back unchanged in the event args.
        /// </summary>
        public void ExtendCertUsefulLifeAsync(string strUserID, string strLoginInfo, string strCertNum, string strCertID, string strDate, object userState) {
            if ((this.ExtendCertUsefulLifeOperationCompleted == null)) {
                this.ExtendCertUsefulLifeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExtendCertUsefulLifeOperationCompleted);
            }
            this.InvokeAsync("ExtendCertUsefulLife", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCertNum,
                        strCertID,
                        strDate}, this.ExtendCertUsefulLifeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for ModifyExtendCertUsefulLife async calls.
        /// </summary>
        private void OnModifyExtendCertUsefulLifeOperationCompleted(object arg) {
            if ((this.ModifyExtendCertUsefulLifeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ModifyExtendCertUsefulLifeCompleted(this, new ModifyExtendCertUsefulLifeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Unlike ExtendCertUsefulLife, this call also sends strID, placed before strCertNum.
        /// Moving it in the array would shift every later argument into the wrong request element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.certservice.example/ModifyExtendCertUsefulLife", RequestNamespace="http://www.certservice.example/", ResponseNamespace="http://www.certservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ModifyExtendCertUsefulLife(string strUserID, string strLoginInfo, string strID, string strCertNum, string strCertID, string strDate, out string strErrMsg) {
            object[] results = this.Invoke("ModifyExtendCertUsefulLife", new object[] {
                        strUserID,
                        strLoginInfo,
                        strID,
                        strCertNum,
                        strCertID,
                        strDate});
            strErrMsg = ((string)(results[1]));
            // As in the other bool operations, index 0 is the result and index 1 is the error
            // text.
            return ((bool)(results[0]));
        }
        
        public void ModifyExtendCertUsefulLifeAsync(string strUserID, string strLoginInfo, string strID, string strCertNum, string strCertID, string strDate) {
            this.ModifyExtendCertUsefulLifeAsync(strUserID, strLoginInfo, strID, strCertNum, strCertID, strDate, null);
        }
        
        /// <summary>
        /// The callback field is filled on first use and shared by every later
        /// ModifyExtendCertUsefulLifeAsync call on this instance.
        /// </summary>
        public void ModifyExtendCertUsefulLifeAsync(string strUserID, string strLoginInfo, string strID, string strCertNum, string strCertID, string strDate, object userState) {
            if ((this.ModifyExtendCertUsefulLifeOperationCompleted == null)) {
                this.ModifyExtendCertUsefulLifeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnModifyExtendCertUsefulLifeOperationCompleted);
            }
            this.InvokeAsync("ModifyExtendCertUsefulLife", new object[] {
                        strUserID,
                        strLoginInfo,
                        strID,
                        strCertNum,
                        strCertID,
                        strDate}, this.ModifyExtendCertUsefulLifeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for DeleteExtendCertUsefulLife async calls. The two output strings
        /// stay in Results for the typed event args to read.
        /// </summary>
        private void OnDeleteExtendCertUsefulLifeOperationCompleted(object arg) {
            if ((this.DeleteExtendCertUsefulLifeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteExtendCertUsefulLifeCompleted(this, new DeleteExtendCertUsefulLifeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// This call has two out parameters, so the reply array holds three elements: the bool,
        /// strOldEndDate and strErrMsg.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.certservice.example/DeleteExtendCertUsefulLife", RequestNamespace="http://www.certservice.example/", ResponseNamespace="http://www.certservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteExtendCertUsefulLife(string strUserID, string strLoginInfo, string strID, string strCertNum, string strCertID, string strDate, out string strOldEndDate, out string strErrMsg) {
            object[] results = this.Invoke("DeleteExtendCertUsefulLife", new object[] {
                        strUserID,
                        strLoginInfo,
                        strID,
                        strCertNum,
                        strCertID,
                        strDate});
            // The out values follow declaration order. For results {true, "a", "b"}, the method
            // returns true, strOldEndDate is "a" and strErrMsg is "b". Reordering the out
            // parameters would swap these values.
            strOldEndDate = ((string)(results[1]));
            strErrMsg = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        public void DeleteExtendCertUsefulLifeAsync(string strUserID, string strLoginInfo, string strID, string strCertNum, string strCertID, string strDate) {
            this.DeleteExtendCertUsefulLifeAsync(strUserID, strLoginInfo, strID, strCertNum, strCertID, strDate, null);
        }
        
        /// <summary>
        /// Starts the delete without blocking. strOldEndDate is available only from
        /// DeleteExtendCertUsefulLifeCompleted.
        /// </summary>
        public void DeleteExtendCertUsefulLifeAsync(string strUserID, string strLoginInfo, string strID, string strCertNum, string strCertID, string strDate, object userState) {
            if ((this.DeleteExtendCertUsefulLifeOperationCompleted == null)) {
                this.DeleteExtendCertUsefulLifeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteExtendCertUsefulLifeOperationCompleted);
            }
            this.InvokeAsync("DeleteExtendCertUsefulLife", new object[] {
                        strUserID,
                        strLoginInfo,
                        strID,
                        strCertNum,
                        strCertID,
                        strDate}, this.DeleteExtendCertUsefulLifeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for ModifyCorpBasicInfo async calls.
        /// </summary>
        private void OnModifyCorpBasicInfoOperationCompleted(object arg) {
            if ((this.ModifyCorpBasicInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ModifyCorpBasicInfoCompleted(this, new ModifyCorpBasicInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Corporation details are sent as the string strCorpBasicInfoXml, and it is serialized as
        /// text, not as a parsed XML node. Markup inside it is escaped in the request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.certservice.example/ModifyCorpBasicInfo", RequestNamespace="http://www.certservice.example/", ResponseNamespace="http://www.certservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ModifyCorpBasicInfo(string strUserID, string strLoginInfo, string strCorpID, string strCorpName, string strCorpBasicInfoXml, out string strErrMsg) {
            // Five inputs in declaration order. Only the bool result and the error text come back.
            object[] results = this.Invoke("ModifyCorpBasicInfo", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCorpID,
                        strCorpName,
                        strCorpBasicInfoXml});
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void ModifyCorpBasicInfoAsync(string strUserID, string strLoginInfo, string strCorpID, string strCorpName, string strCorpBasicInfoXml) {
            this.ModifyCorpBasicInfoAsync(strUserID, strLoginInfo, strCorpID, strCorpName, strCorpBasicInfoXml, null);
        }
        
        /// <summary>
        /// Async form of ModifyCorpBasicInfo. The outcome is reported through
        /// ModifyCorpBasicInfoCompleted.
        /// </summary>
        public void ModifyCorpBasicInfoAsync(string strUserID, string strLoginInfo, string strCorpID, string strCorpName, string strCorpBasicInfoXml, object userState) {
            if ((this.ModifyCorpBasicInfoOperationCompleted == null)) {
                this.ModifyCorpBasicInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnModifyCorpBasicInfoOperationCompleted);
            }
            this.InvokeAsync("ModifyCorpBasicInfo", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCorpID,
                        strCorpName,
                        strCorpBasicInfoXml}, this.ModifyCorpBasicInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for DeleteModifyCorpBasicInfo async calls.
        /// </summary>
        private void OnDeleteModifyCorpBasicInfoOperationCompleted(object arg) {
            if ((this.DeleteModifyCorpBasicInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteModifyCorpBasicInfoCompleted(this, new DeleteModifyCorpBasicInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns the earlier corporation name in strOldCorpName alongside the bool result. The
        /// reply array therefore has three elements.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.certservice.example/DeleteModifyCorpBasicInfo", RequestNamespace="http://www.certservice.example/", ResponseNamespace="http://www.certservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteModifyCorpBasicInfo(string strUserID, string strLoginInfo, string strID, string strCorpID, string strCorpName, out string strOldCorpName, out string strErrMsg) {
            object[] results = this.Invoke("DeleteModifyCorpBasicInfo", new object[] {
                        strUserID,
                        strLoginInfo,
                        strID,
                        strCorpID,
                        strCorpName});
            // Index 1 holds strOldCorpName and index 2 holds strErrMsg, matching the order of the
            // out parameters.
            strOldCorpName = ((string)(results[1]));
            strErrMsg = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        public void DeleteModifyCorpBasicInfoAsync(string strUserID, string strLoginInfo, string strID, string strCorpID, string strCorpName) {
            this.DeleteModifyCorpBasicInfoAsync(strUserID, strLoginInfo, strID, strCorpID, strCorpName, null);
        }
        
        /// <summary>
        /// The async form gives no direct access to strOldCorpName. Subscribers to
        /// DeleteModifyCorpBasicInfoCompleted get it from the event args.
        /// </summary>
        public void DeleteModifyCorpBasicInfoAsync(string strUserID, string strLoginInfo, string strID, string strCorpID, string strCorpName, object userState) {
            if ((this.DeleteModifyCorpBasicInfoOperationCompleted == null)) {
                this.DeleteModifyCorpBasicInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteModifyCorpBasicInfoOperationCompleted);
            }
            this.InvokeAsync("DeleteModifyCorpBasicInfo", new object[] {
                        strUserID,
                        strLoginInfo,
                        strID,
                        strCorpID,
                        strCorpName}, this.DeleteModifyCorpBasicInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for GetSingleCorpBasicInfo async calls.
        /// </summary>
        private void OnGetSingleCorpBasicInfoOperationCompleted(object arg) {
            if ((this.GetSingleCorpBasicInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSingleCorpBasicInfoCompleted(this, new GetSingleCorpBasicInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns one corporation's data as base64-decoded bytes. The byte layout is not
        /// interpreted here.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.certservice.example/GetSingleCorpBasicInfo", RequestNamespace="http://www.certservice.example/", ResponseNamespace="http://www.certservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetSingleCorpBasicInfo(string strUserID, string strLoginInfo, string strCorpID, out string strErrMsg) {
            object[] results = this.Invoke("GetSingleCorpBasicInfo", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCorpID});
            strErrMsg = ((string)(results[1]));
            // A null data element passes through as null, so callers should check the array before
            // using it.
            return ((byte[])(results[0]));
        }
        
        public void GetSingleCorpBasicInfoAsync(string strUserID, string strLoginInfo, string strCorpID) {
            this.GetSingleCorpBasicInfoAsync(strUserID, strLoginInfo, strCorpID, null);
        }
        
        /// <summary>
        /// Caches the callback on first use, then sends strCorpID. The decoded bytes arrive through
        /// GetSingleCorpBasicInfoCompleted.
        /// </summary>
        public void GetSingleCorpBasicInfoAsync(string strUserID, string strLoginInfo, string strCorpID, object userState) {
            if ((this.GetSingleCorpBasicInfoOperationCompleted == null)) {
                this.GetSingleCorpBasicInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSingleCorpBasicInfoOperationCompleted);
            }
            this.InvokeAsync("GetSingleCorpBasicInfo", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCorpID}, this.GetSingleCorpBasicInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for CertCountTotal async calls. All eleven counts and the error text
        /// stay in the raw Results array for the typed event args.
        /// </summary>
        private void OnCertCountTotalOperationCompleted(object arg) {
            if ((this.CertCountTotalCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CertCountTotalCompleted(this, new CertCountTotalCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The widest reply in this set. Besides the base64 byte array, eleven integer totals and
        /// an error string come back as out parameters, so the response array has thirteen
        /// elements.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.certservice.example/CertCountTotal", RequestNamespace="http://www.certservice.example/", ResponseNamespace="http://www.certservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] CertCountTotal(string strUserID, string strLoginInfo, string strBeginTime, string strEndTime, string strCertTypeNum, string strManageType, string strProvinceNum, string strCityNum, bool IsReturnAll, int nTotalType, out int nTotalCount, out int nTotalNotPrint, out int nTotalPrint, out int nTotalChange, out int nTotalLogOut, out int nTotalModifying, out int nTotalModifyed, out int nTotalNotIsIssue, out int nTotalIsIssue, out int nTotalWithin, out int nTotalOuter, out string strErrMsg) {
            // Ten inputs are sent in order, including the bool IsReturnAll and the int nTotalType.
            // Their meaning is decided by the server and is not checked here.
            object[] results = this.Invoke("CertCountTotal", new object[] {
                        strUserID,
                        strLoginInfo,
                        strBeginTime,
                        strEndTime,
                        strCertTypeNum,
                        strManageType,
                        strProvinceNum,
                        strCityNum,
                        IsReturnAll,
                        nTotalType});
            // Index map: 1 nTotalCount, 2 nTotalNotPrint, 3 nTotalPrint, 4 nTotalChange, 5
            // nTotalLogOut, 6 nTotalModifying, 7 nTotalModifyed, 8 nTotalNotIsIssue, 9
            // nTotalIsIssue, 10 nTotalWithin, 11 nTotalOuter, 12 strErrMsg. Each int cast unboxes
            // and throws if its element is null.
            nTotalCount = ((int)(results[1]));
            nTotalNotPrint = ((int)(results[2]));
            nTotalPrint = ((int)(results[3]));
            nTotalChange = ((int)(results[4]));
            nTotalLogOut = ((int)(results[5]));
            nTotalModifying = ((int)(results[6]));
            nTotalModifyed = ((int)(results[7]));
            nTotalNotIsIssue = ((int)(results[8]));
            nTotalIsIssue = ((int)(results[9]));
            nTotalWithin = ((int)(results[10]));
            nTotalOuter = ((int)(results[11]));
            strErrMsg = ((string)(results[12]));
            // The byte array at index 0 is read last. Any exception from an earlier cast leaves
            // the method before this line.
            return ((byte[])(results[0]));
        }
        
        /// <summary>
        /// The async entry point takes only the ten inputs, and the eleven totals are delivered
        /// through CertCountTotalCompleted.
        /// </summary>
        public void CertCountTotalAsync(string strUserID, string strLoginInfo, string strBeginTime, string strEndTime, string strCertTypeNum, string strManageType, string strProvinceNum, string strCityNum, bool IsReturnAll, int nTotalType) {
            this.CertCountTotalAsync(strUserID, strLoginInfo, strBeginTime, strEndTime, strCertTypeNum, strManageType, strProvinceNum, strCityNum, IsReturnAll, nTotalType, null);
        }
        
        /// <summary>
        /// One cached callback serves every CertCountTotalAsync call on this instance. userState is
        /// the only way to match a completion to its request.
        /// </summary>
        public void CertCountTotalAsync(string strUserID, string strLoginInfo, string strBeginTime, string strEndTime, string strCertTypeNum, string strManageType, string strProvinceNum, string strCityNum, bool IsReturnAll, int nTotalType, object userState) {
            if ((this.CertCountTotalOperationCompleted == null)) {
                this.CertCountTotalOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCertCountTotalOperationCompleted);
            }
            this.InvokeAsync("CertCountTotal", new object[] {
                        strUserID,
                        strLoginInfo,
                        strBeginTime,
                        strEndTime,
                        strCertTypeNum,
                        strManageType,
                        strProvinceNum,
                        strCityNum,
                        IsReturnAll,
                        nTotalType}, this.CertCountTotalOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for CertCountTotalDetails async calls. The updated paging values are
        /// carried in Results with the data bytes.
        /// </summary>
        private void OnCertCountTotalDetailsOperationCompleted(object arg) {
            if ((this.CertCountTotalDetailsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CertCountTotalDetailsCompleted(this, new CertCountTotalDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// nPageIndex and nPageCount are ref parameters. Their current values are sent in the
        /// request, and the values in the reply replace them, so the caller's variables change
        /// after the call.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.certservice.example/CertCountTotalDetails", RequestNamespace="http://www.certservice.example/", ResponseNamespace="http://www.certservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] CertCountTotalDetails(string strUserID, string strLoginInfo, string strBeginTime, string strEndTime, string strCertTypeNum, string strProvinceNum, string strCityNum, int nTotalType, int nPageSize, ref int nPageIndex, int nRecordSetCount, ref int nPageCount, out string strErrMsg) {
            // Twelve values are sent. The ref values go in by their current value at the same
            // positions as in the method signature.
            object[] results = this.Invoke("CertCountTotalDetails", new object[] {
                        strUserID,
                        strLoginInfo,
                        strBeginTime,
                        strEndTime,
                        strCertTypeNum,
                        strProvinceNum,
                        strCityNum,
                        nTotalType,
                        nPageSize,
                        nPageIndex,
                        nRecordSetCount,
                        nPageCount});
            // The reply has four elements: data at 0, nPageIndex at 1, nPageCount at 2 and
            // strErrMsg at 3. If the caller passes nPageIndex 5 and the reply holds 3, the
            // caller's variable becomes 3.
            nPageIndex = ((int)(results[1]));
            nPageCount = ((int)(results[2]));
            strErrMsg = ((string)(results[3]));
            return ((byte[])(results[0]));
        }
        
        /// <summary>
        /// In the async forms the paging values are passed by value. Any paging values returned by
        /// the server reach the caller only through CertCountTotalDetailsCompleted.
        /// </summary>
        public void CertCountTotalDetailsAsync(string strUserID, string strLoginInfo, string strBeginTime, string strEndTime, string strCertTypeNum, string strProvinceNum, string strCityNum, int nTotalType, int nPageSize, int nPageIndex, int nRecordSetCount, int nPageCount) {
            this.CertCountTotalDetailsAsync(strUserID, strLoginInfo, strBeginTime, strEndTime, strCertTypeNum, strProvinceNum, strCityNum, nTotalType, nPageSize, nPageIndex, nRecordSetCount, nPageCount, null);
        }
        
        /// <summary>
        /// The request array matches the blocking call exactly, so both paths send the same
        /// elements in the same order.
        /// </summary>
        public void CertCountTotalDetailsAsync(string strUserID, string strLoginInfo, string strBeginTime, string strEndTime, string strCertTypeNum, string strProvinceNum, string strCityNum, int nTotalType, int nPageSize, int nPageIndex, int nRecordSetCount, int nPageCount, object userState) {
            if ((this.CertCountTotalDetailsOperationCompleted == null)) {
                this.CertCountTotalDetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCertCountTotalDetailsOperationCompleted);
            }
            this.InvokeAsync("CertCountTotalDetails", new object[] {
                        strUserID,
                        strLoginInfo,
                        strBeginTime,
                        strEndTime,
                        strCertTypeNum,
                        strProvinceNum,
                        strCityNum,
                        nTotalType,
                        nPageSize,
                        nPageIndex,
                        nRecordSetCount,
                        nPageCount}, this.CertCountTotalDetailsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for CertProvideTotal async calls.
        /// </summary>
        private void OnCertProvideTotalOperationCompleted(object arg) {
            if ((this.CertProvideTotalCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CertProvideTotalCompleted(this, new CertProvideTotalCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// strCertTypeNumList and strCertTypeNameList are each sent as one string. Any separator or
        /// pairing between them is up to the caller and the server and is not checked here.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.certservice.example/CertProvideTotal", RequestNamespace="http://www.certservice.example/", ResponseNamespace="http://www.certservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] CertProvideTotal(string strUserID, string strLoginInfo, string strBeginTime, string strEndTime, string strCertTypeNumList, string strCertTypeNameList, string strProvinceNum, out string strErrMsg) {
            // Seven inputs are sent, and the reply holds the data bytes at 0 and the error text at
            // 1.
            object[] results = this.Invoke("CertProvideTotal", new object[] {
                        strUserID,
                        strLoginInfo,
                        strBeginTime,
                        strEndTime,
                        strCertTypeNumList,
                        strCertTypeNameList,
                        strProvinceNum});
            strErrMsg = ((string)(results[1]));
            return ((byte[])(results[0]));
        }
        
        public void CertProvideTotalAsync(string strUserID, string strLoginInfo, string strBeginTime, string strEndTime, string strCertTypeNumList, string strCertTypeNameList, string strProvinceNum) {
            this.CertProvideTotalAsync(strUserID, strLoginInfo, strBeginTime, strEndTime, strCertTypeNumList, strCertTypeNameList, strProvinceNum, null);
        }
        
        /// <summary>
        /// Async form of CertProvideTotal. It caches its callback on first use and reports through
        /// CertProvideTotalCompleted.
        /// </summary>
        public void CertProvideTotalAsync(string strUserID, string strLoginInfo, string strBeginTime, string strEndTime, string strCertTypeNumList, string strCertTypeNameList, string strProvinceNum, object userState) {
            if ((this.CertProvideTotalOperationCompleted == null)) {
                this.CertProvideTotalOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCertProvideTotalOperationCompleted);
            }
            this.InvokeAsync("CertProvideTotal", new object[] {
                        strUserID,
                        strLoginInfo,
                        strBeginTime,
                        strEndTime,
                        strCertTypeNumList,
                        strCertTypeNameList,
                        strProvinceNum}, this.CertProvideTotalOperationCompleted, userState);
        }
        
        /// <summary>
        /// Returns base64-decoded bytes for one certificate type and province over a time range
        /// given as strings. The strings are sent without any parsing.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.certservice.example/CertProvinceAptitudeTotal", RequestNamespace="http://www.certservice.example/", ResponseNamespace="http://www.certservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] CertProvinceAptitudeTotal(string strUserID, string strLoginInfo, string strBeginTime, string strEndTime, string strCertTypeNum, string strProvinceNum, out string strErrMsg) {
            // Six inputs in declaration order. The reply holds the data at index 0 and strErrMsg
            // at index 1.
            object[] results = this.Invoke("CertProvinceAptitudeTotal", new object[] {
                        strUserID,
                        strLoginInfo,
                        strBeginTime,
                        strEndTime,
                        strCertTypeNum,
                        strProvinceNum});
            strErrMsg = ((string)(results[1]));
            return ((byte[])(results[0]));
        }
        
        public void CertProvinceAptitudeTotalAsync(string strUserID, string strLoginInfo, string strBeginTime, string strEndTime, string strCertTypeNum, string strProvinceNum) {
            // Forwards to the userState overload with null, so completion handlers see no user
            // state for calls made this way.
            this.CertProvinceAptitudeTotalAsync(strUserID, strLoginInfo, strBeginTime, strEndTime, strCertTypeNum, strProvinceNum, null);
        }
    }
}
