/*
 * Client-side SOAP calls that manage certificate information fields, report and form templates,
 * and certificate print data. Each operation has a blocking call and an event-based asynchronous
 * pair. A blocking method puts its arguments, in declared order, into an object array and passes
 * it with the operation name to Invoke; the reply array holds the return value at index 0 and any
 * ref or out values after it. An asynchronous method creates one SendOrPostCallback per operation
 * on first use, keeps it in a field and hands it to InvokeAsync; when the call finishes, the
 * matching On...Completed method repackages the InvokeCompletedEventArgs and raises that
 * operation's Completed event.
 */
namespace Epdm.OperationLogic.NewManageService {
    public partial class NewManageService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Runs when an asynchronous TestCorpBasicInfoFieldIsEdit call finishes. If nothing is
        /// subscribed to TestCorpBasicInfoFieldIsEditCompleted, the outcome is dropped, including
        /// any Error. Otherwise the untyped arg is cast and its Results, Error, Cancelled and
        /// UserState are copied into typed event args, so handlers can read the reply without
        /// indexing the raw array.
        /// </summary>
        private void OnTestCorpBasicInfoFieldIsEditOperationCompleted(object arg) {
            if ((this.TestCorpBasicInfoFieldIsEditCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TestCorpBasicInfoFieldIsEditCompleted(this, new TestCorpBasicInfoFieldIsEditCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The SOAP action and the request and response namespaces must match the service contract.
        /// Literal use with Wrapped style sends the parameters as child elements of one element
        /// named after the operation. InvokeAsync finds this attribute through the method name, so
        /// the asynchronous overloads below depend on it as well.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.records-center.example/GetCertificateInfoFieldDataSet", RequestNamespace="http://www.records-center.example/", ResponseNamespace="http://www.records-center.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetCertificateInfoFieldDataSet(string strUserID, string strLoginInfo, string strCertTypeNum, out string strErrMsg) {
            // Invoke blocks until the reply arrives and throws on a SOAP fault or transport
            // failure, so in that case the caller never receives strErrMsg. The three strings must
            // stay in this order, because the serializer matches array slots to the method's
            // parameters by position.
            object[] results = this.Invoke("GetCertificateInfoFieldDataSet", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCertTypeNum});
            // Out values follow the return value in the reply array, so the only out parameter
            // sits at index 1.
            strErrMsg = ((string)(results[1]));
            // The return element is declared base64Binary, so the serializer has already turned
            // the base64 text into raw bytes. What those bytes hold is left to the caller.
            return ((byte[])(results[0]));
        }

        /// <summary>
        /// Forwards with a null user state. Callers that run several of these requests at once
        /// should use the overload that takes userState, so each completion can be told apart.
        /// </summary>
        public void GetCertificateInfoFieldDataSetAsync(string strUserID, string strLoginInfo, string strCertTypeNum) {
            this.GetCertificateInfoFieldDataSetAsync(strUserID, strLoginInfo, strCertTypeNum, null);
        }

        /// <summary>
        /// Returns before the reply arrives; the result is delivered only through the
        /// GetCertificateInfoFieldDataSetCompleted event.
        /// </summary>
        public void GetCertificateInfoFieldDataSetAsync(string strUserID, string strLoginInfo, string strCertTypeNum, object userState) {
            // The delegate is built on first use and then kept in the field, so later calls reuse
            // one delegate instead of allocating a new one each time.
            if ((this.GetCertificateInfoFieldDataSetOperationCompleted == null)) {
                this.GetCertificateInfoFieldDataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCertificateInfoFieldDataSetOperationCompleted);
            }
            // InvokeAsync posts the completion through the synchronization context captured when
            // the call starts, so in a UI application the event is raised on the thread that began
            // the request.
            this.InvokeAsync("GetCertificateInfoFieldDataSet", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCertTypeNum}, this.GetCertificateInfoFieldDataSetOperationCompleted, userState);
        }

        /// <summary>
        /// Results keeps the same layout the blocking method reads: the byte array at index 0 and
        /// the message at index 1.
        /// </summary>
        private void OnGetCertificateInfoFieldDataSetOperationCompleted(object arg) {
            if ((this.GetCertificateInfoFieldDataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCertificateInfoFieldDataSetCompleted(this, new GetCertificateInfoFieldDataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Same binding style as the other operations: the action URI ends with the operation name,
        /// and the arguments travel as wrapped literal elements. No return attribute is needed,
        /// because a bool is sent as a plain XML boolean.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.records-center.example/UpdateCertificateInfoField", RequestNamespace="http://www.records-center.example/", ResponseNamespace="http://www.records-center.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateCertificateInfoField(string strUserID, string strLoginInfo, string strCertTypeNum, string strOldFieldName, string strFieldName, string strShowName, int nDataType, int IsNotNull, int IsLookupField, int IsSystemlexical, string strIdentifier, string strLookupTableName, string strLookupKeyName, string strLookupShowName, int nLenght, int IsVisible, string strOrderNumber, bool IsUpdate, int IsExport, out string strErrMsg) {
            // Nineteen arguments are sent, and their order must match the signature exactly.
            // Swapping two int flags such as IsNotNull and IsVisible would still compile, but each
            // value would go out under the other's element name.
            object[] results = this.Invoke("UpdateCertificateInfoField", new object[] {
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
            // strErrMsg is the only out parameter, so it stays at index 1 however many inputs come
            // before it.
            strErrMsg = ((string)(results[1]));
            // If index 0 held null, this unboxing would throw instead of giving false.
            return ((bool)(results[0]));
        }

        /// <summary>
        /// Forwards all nineteen values unchanged, with a null user state.
        /// </summary>
        public void UpdateCertificateInfoFieldAsync(string strUserID, string strLoginInfo, string strCertTypeNum, string strOldFieldName, string strFieldName, string strShowName, int nDataType, int IsNotNull, int IsLookupField, int IsSystemlexical, string strIdentifier, string strLookupTableName, string strLookupKeyName, string strLookupShowName, int nLenght, int IsVisible, string strOrderNumber, bool IsUpdate, int IsExport) {
            this.UpdateCertificateInfoFieldAsync(strUserID, strLoginInfo, strCertTypeNum, strOldFieldName, strFieldName, strShowName, nDataType, IsNotNull, IsLookupField, IsSystemlexical, strIdentifier, strLookupTableName, strLookupKeyName, strLookupShowName, nLenght, IsVisible, strOrderNumber, IsUpdate, IsExport, null);
        }

        /// <summary>
        /// Takes the blocking call's inputs but has no strErrMsg parameter. That value reaches
        /// handlers only through the Results array of the completion event.
        /// </summary>
        public void UpdateCertificateInfoFieldAsync(string strUserID, string strLoginInfo, string strCertTypeNum, string strOldFieldName, string strFieldName, string strShowName, int nDataType, int IsNotNull, int IsLookupField, int IsSystemlexical, string strIdentifier, string strLookupTableName, string strLookupKeyName, string strLookupShowName, int nLenght, int IsVisible, string strOrderNumber, bool IsUpdate, int IsExport, object userState) {
            // The callback is created once per operation, so UpdateCertificateInfoFieldCompleted
            // always gets its own routing delegate.
            if ((this.UpdateCertificateInfoFieldOperationCompleted == null)) {
                this.UpdateCertificateInfoFieldOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateCertificateInfoFieldOperationCompleted);
            }
            // The array must mirror the blocking call element for element, because InvokeAsync
            // serializes it against the parameter list of the attributed
            // UpdateCertificateInfoField method.
            this.InvokeAsync("UpdateCertificateInfoField", new object[] {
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
                        IsExport}, this.UpdateCertificateInfoFieldOperationCompleted, userState);
        }

        /// <summary>
        /// A failed or cancelled call also arrives here, with Error or Cancelled set, so handlers
        /// should check those before reading the result.
        /// </summary>
        private void OnUpdateCertificateInfoFieldOperationCompleted(object arg) {
            if ((this.UpdateCertificateInfoFieldCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateCertificateInfoFieldCompleted(this, new UpdateCertificateInfoFieldCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Binding for DeleteCertificateInfoField. Like the update above, it returns a bool and
        /// passes text back through one out parameter.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.records-center.example/DeleteCertificateInfoField", RequestNamespace="http://www.records-center.example/", ResponseNamespace="http://www.records-center.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteCertificateInfoField(string strUserID, string strLoginInfo, string strCertTypeNum, string strID, out string strErrMsg) {
            // Four strings are sent in signature order. If Invoke throws on a fault, neither the
            // bool nor strErrMsg reaches the caller.
            object[] results = this.Invoke("DeleteCertificateInfoField", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCertTypeNum,
                        strID});
            // Message at index 1 and result at index 0, the same layout as the other operations
            // that have one out parameter.
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        /// <summary>
        /// Forwards with a null user state.
        /// </summary>
        public void DeleteCertificateInfoFieldAsync(string strUserID, string strLoginInfo, string strCertTypeNum, string strID) {
            this.DeleteCertificateInfoFieldAsync(strUserID, strLoginInfo, strCertTypeNum, strID, null);
        }

        /// <summary>
        /// Returns at once; the outcome arrives through DeleteCertificateInfoFieldCompleted.
        /// </summary>
        public void DeleteCertificateInfoFieldAsync(string strUserID, string strLoginInfo, string strCertTypeNum, string strID, object userState) {
            if ((this.DeleteCertificateInfoFieldOperationCompleted == null)) {
                this.DeleteCertificateInfoFieldOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteCertificateInfoFieldOperationCompleted);
            }
            // The stored delegate routes the reply to
            // OnDeleteCertificateInfoFieldOperationCompleted.
            this.InvokeAsync("DeleteCertificateInfoField", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCertTypeNum,
                        strID}, this.DeleteCertificateInfoFieldOperationCompleted, userState);
        }

        /// <summary>
        /// Raises DeleteCertificateInfoFieldCompleted with the unwrapped results, or does nothing
        /// when no handler is attached.
        /// </summary>
        private void OnDeleteCertificateInfoFieldOperationCompleted(object arg) {
            if ((this.DeleteCertificateInfoFieldCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteCertificateInfoFieldCompleted(this, new DeleteCertificateInfoFieldCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The return element is declared base64Binary, so the bytes arrive as base64 text and are
        /// decoded before Invoke returns.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.records-center.example/GetCorpBasicAndCertificateFieldDataSet", RequestNamespace="http://www.records-center.example/", ResponseNamespace="http://www.records-center.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetCorpBasicAndCertificateFieldDataSet(string strUserID, string strLoginInfo, string strCertTypeNum, out string strErrMsg) {
            // Sends the same three strings, in the same order, as GetCertificateInfoFieldDataSet,
            // but under a different operation name.
            object[] results = this.Invoke("GetCorpBasicAndCertificateFieldDataSet", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCertTypeNum});
            // Single out value at index 1.
            strErrMsg = ((string)(results[1]));
            // Byte array from index 0. The cast to byte[] passes a null entry through as null.
            return ((byte[])(results[0]));
        }

        /// <summary>
        /// Forwards with a null user state.
        /// </summary>
        public void GetCorpBasicAndCertificateFieldDataSetAsync(string strUserID, string strLoginInfo, string strCertTypeNum) {
            this.GetCorpBasicAndCertificateFieldDataSetAsync(strUserID, strLoginInfo, strCertTypeNum, null);
        }

        /// <summary>
        /// Returns without waiting; the bytes come back through
        /// GetCorpBasicAndCertificateFieldDataSetCompleted.
        /// </summary>
        public void GetCorpBasicAndCertificateFieldDataSetAsync(string strUserID, string strLoginInfo, string strCertTypeNum, object userState) {
            // Delegate created once and then reused by every later asynchronous call of this
            // operation.
            if ((this.GetCorpBasicAndCertificateFieldDataSetOperationCompleted == null)) {
                this.GetCorpBasicAndCertificateFieldDataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCorpBasicAndCertificateFieldDataSetOperationCompleted);
            }
            // Argument order matches the blocking overload, because both are serialized against
            // the same attributed method.
            this.InvokeAsync("GetCorpBasicAndCertificateFieldDataSet", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCertTypeNum}, this.GetCorpBasicAndCertificateFieldDataSetOperationCompleted, userState);
        }

        /// <summary>
        /// Copies the completion data into the typed event args before raising the event.
        /// </summary>
        private void OnGetCorpBasicAndCertificateFieldDataSetOperationCompleted(object arg) {
            if ((this.GetCorpBasicAndCertificateFieldDataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCorpBasicAndCertificateFieldDataSetCompleted(this, new GetCorpBasicAndCertificateFieldDataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// buf has its own base64Binary attribute, so the byte array is written into the request as
        /// base64 text. Every 3 bytes become 4 characters, so a 3,000-byte buffer goes out as 4,000
        /// characters plus the XML around it.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.records-center.example/UpdateReportAndFormManage", RequestNamespace="http://www.records-center.example/", ResponseNamespace="http://www.records-center.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateReportAndFormManage(string strUserID, string strLoginInfo, string strID, string strName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] buf, int IsReport, string strCertTypeNum, bool IsNewCert, out string strErrMsg) {
            // buf is the fifth value, between strName and IsReport. The int IsReport and the bool
            // IsNewCert are separate elements and must keep their positions.
            object[] results = this.Invoke("UpdateReportAndFormManage", new object[] {
                        strUserID,
                        strLoginInfo,
                        strID,
                        strName,
                        buf,
                        IsReport,
                        strCertTypeNum,
                        IsNewCert});
            // The one out parameter is at index 1.
            strErrMsg = ((string)(results[1]));
            // If index 0 held null, unboxing to bool would throw.
            return ((bool)(results[0]));
        }

        /// <summary>
        /// Forwards with a null user state.
        /// </summary>
        public void UpdateReportAndFormManageAsync(string strUserID, string strLoginInfo, string strID, string strName, byte[] buf, int IsReport, string strCertTypeNum, bool IsNewCert) {
            this.UpdateReportAndFormManageAsync(strUserID, strLoginInfo, strID, strName, buf, IsReport, strCertTypeNum, IsNewCert, null);
        }

        /// <summary>
        /// Takes the same eight inputs as the blocking call, including the byte buffer, and returns
        /// before the upload finishes.
        /// </summary>
        public void UpdateReportAndFormManageAsync(string strUserID, string strLoginInfo, string strID, string strName, byte[] buf, int IsReport, string strCertTypeNum, bool IsNewCert, object userState) {
            // Delegate created on first use only.
            if ((this.UpdateReportAndFormManageOperationCompleted == null)) {
                this.UpdateReportAndFormManageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateReportAndFormManageOperationCompleted);
            }
            // Eight slots, in the same order as the blocking call.
            this.InvokeAsync("UpdateReportAndFormManage", new object[] {
                        strUserID,
                        strLoginInfo,
                        strID,
                        strName,
                        buf,
                        IsReport,
                        strCertTypeNum,
                        IsNewCert}, this.UpdateReportAndFormManageOperationCompleted, userState);
        }

        /// <summary>
        /// Completion routing for UpdateReportAndFormManage; Error and Cancelled are copied through
        /// unchanged.
        /// </summary>
        private void OnUpdateReportAndFormManageOperationCompleted(object arg) {
            if ((this.UpdateReportAndFormManageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateReportAndFormManageCompleted(this, new UpdateReportAndFormManageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The return is declared base64Binary, so the byte array comes back as base64 text decoded
        /// by the serializer.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.records-center.example/GetReportAndFormManageDetails", RequestNamespace="http://www.records-center.example/", ResponseNamespace="http://www.records-center.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetReportAndFormManageDetails(string strUserID, string strLoginInfo, string strID, int IsReport, string strCertTypeNum, bool IsNewCert, out string strErrMsg) {
            // Sends the identifying values without a buffer; the byte array comes back as the
            // return value.
            object[] results = this.Invoke("GetReportAndFormManageDetails", new object[] {
                        strUserID,
                        strLoginInfo,
                        strID,
                        IsReport,
                        strCertTypeNum,
                        IsNewCert});
            // Message at index 1.
            strErrMsg = ((string)(results[1]));
            // Bytes at index 0.
            return ((byte[])(results[0]));
        }

        /// <summary>
        /// Forwards with a null user state.
        /// </summary>
        public void GetReportAndFormManageDetailsAsync(string strUserID, string strLoginInfo, string strID, int IsReport, string strCertTypeNum, bool IsNewCert) {
            this.GetReportAndFormManageDetailsAsync(strUserID, strLoginInfo, strID, IsReport, strCertTypeNum, IsNewCert, null);
        }

        /// <summary>
        /// Starts the request and returns; results arrive via
        /// GetReportAndFormManageDetailsCompleted.
        /// </summary>
        public void GetReportAndFormManageDetailsAsync(string strUserID, string strLoginInfo, string strID, int IsReport, string strCertTypeNum, bool IsNewCert, object userState) {
            // Delegate built once and then kept.
            if ((this.GetReportAndFormManageDetailsOperationCompleted == null)) {
                this.GetReportAndFormManageDetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetReportAndFormManageDetailsOperationCompleted);
            }
            // Six values, in blocking-call order.
            this.InvokeAsync("GetReportAndFormManageDetails", new object[] {
                        strUserID,
                        strLoginInfo,
                        strID,
                        IsReport,
                        strCertTypeNum,
                        IsNewCert}, this.GetReportAndFormManageDetailsOperationCompleted, userState);
        }

        /// <summary>
        /// Raises the typed completion event when someone is subscribed.
        /// </summary>
        private void OnGetReportAndFormManageDetailsOperationCompleted(object arg) {
            if ((this.GetReportAndFormManageDetailsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetReportAndFormManageDetailsCompleted(this, new GetReportAndFormManageDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// This operation sends neither strUserID nor strLoginInfo. Its string return needs no
        /// encoding attribute, unlike the byte-array operations.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.records-center.example/GetReportAndFormManageDetailsVer", RequestNamespace="http://www.records-center.example/", ResponseNamespace="http://www.records-center.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetReportAndFormManageDetailsVer(string strID, int IsReport, string strCertTypeNum, bool IsNewCert, out string strErrMsg) {
            // Only four values go out, in signature order.
            object[] results = this.Invoke("GetReportAndFormManageDetailsVer", new object[] {
                        strID,
                        IsReport,
                        strCertTypeNum,
                        IsNewCert});
            // Message at index 1, as in the other single-out operations.
            strErrMsg = ((string)(results[1]));
            // Casting to string turns a null entry into a null result rather than an exception.
            return ((string)(results[0]));
        }

        /// <summary>
        /// Forwards with a null user state.
        /// </summary>
        public void GetReportAndFormManageDetailsVerAsync(string strID, int IsReport, string strCertTypeNum, bool IsNewCert) {
            this.GetReportAndFormManageDetailsVerAsync(strID, IsReport, strCertTypeNum, IsNewCert, null);
        }

        /// <summary>
        /// Returns at once; the string comes back through
        /// GetReportAndFormManageDetailsVerCompleted.
        /// </summary>
        public void GetReportAndFormManageDetailsVerAsync(string strID, int IsReport, string strCertTypeNum, bool IsNewCert, object userState) {
            // Delegate created on first use only.
            if ((this.GetReportAndFormManageDetailsVerOperationCompleted == null)) {
                this.GetReportAndFormManageDetailsVerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetReportAndFormManageDetailsVerOperationCompleted);
            }
            // Four values, matching the blocking call's order.
            this.InvokeAsync("GetReportAndFormManageDetailsVer", new object[] {
                        strID,
                        IsReport,
                        strCertTypeNum,
                        IsNewCert}, this.GetReportAndFormManageDetailsVerOperationCompleted, userState);
        }

        /// <summary>
        /// Wraps the completion data and raises the event if a handler is attached.
        /// </summary>
        private void OnGetReportAndFormManageDetailsVerOperationCompleted(object arg) {
            if ((this.GetReportAndFormManageDetailsVerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetReportAndFormManageDetailsVerCompleted(this, new GetReportAndFormManageDetailsVerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The return element is declared base64Binary, so the serializer decodes it to bytes.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.records-center.example/GetCertPrintDictInfoDataSet", RequestNamespace="http://www.records-center.example/", ResponseNamespace="http://www.records-center.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetCertPrintDictInfoDataSet(string strUserID, string strLoginInfo, out string strErrMsg) {
            // Only the user ID and login info are sent; this operation has no filter or type
            // number.
            object[] results = this.Invoke("GetCertPrintDictInfoDataSet", new object[] {
                        strUserID,
                        strLoginInfo});
            // Message at index 1.
            strErrMsg = ((string)(results[1]));
            // Bytes at index 0.
            return ((byte[])(results[0]));
        }

        /// <summary>
        /// Forwards with a null user state.
        /// </summary>
        public void GetCertPrintDictInfoDataSetAsync(string strUserID, string strLoginInfo) {
            this.GetCertPrintDictInfoDataSetAsync(strUserID, strLoginInfo, null);
        }

        /// <summary>
        /// Returns before the reply; the result is delivered via
        /// GetCertPrintDictInfoDataSetCompleted.
        /// </summary>
        public void GetCertPrintDictInfoDataSetAsync(string strUserID, string strLoginInfo, object userState) {
            // Callback created once and reused.
            if ((this.GetCertPrintDictInfoDataSetOperationCompleted == null)) {
                this.GetCertPrintDictInfoDataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCertPrintDictInfoDataSetOperationCompleted);
            }
            // Two-element argument array, as in the blocking call.
            this.InvokeAsync("GetCertPrintDictInfoDataSet", new object[] {
                        strUserID,
                        strLoginInfo}, this.GetCertPrintDictInfoDataSetOperationCompleted, userState);
        }

        /// <summary>
        /// Raises the typed completion event, or drops the result when no handler exists.
        /// </summary>
        private void OnGetCertPrintDictInfoDataSetOperationCompleted(object arg) {
            if ((this.GetCertPrintDictInfoDataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCertPrintDictInfoDataSetCompleted(this, new GetCertPrintDictInfoDataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Same binding as the rest. The return is base64Binary, and the three ref ints make this
        /// the only operation here whose reply carries more than two values.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.records-center.example/GetCertPrintDataSet", RequestNamespace="http://www.records-center.example/", ResponseNamespace="http://www.records-center.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetCertPrintDataSet(string strUserID, string strLoginInfo, string strFilter, int nPageSize, ref int nPageIndex, ref int nRecordSetCount, ref int nPageCount, out string strErrMsg) {
            // nPageIndex, nRecordSetCount and nPageCount are ref parameters, so their current
            // values are sent as inputs next to strFilter and nPageSize, and the reply overwrites
            // them below.
            object[] results = this.Invoke("GetCertPrintDataSet", new object[] {
                        strUserID,
                        strLoginInfo,
                        strFilter,
                        nPageSize,
                        nPageIndex,
                        nRecordSetCount,
                        nPageCount});
            // Ref and out values follow the return value in declared order. The three ref ints
            // therefore sit at indexes 1 to 3, and any change to the parameter order shifts every
            // index here.
            nPageIndex = ((int)(results[1]));
            // The caller's variable is replaced with whatever the service returned, not with the
            // value passed in.
            nRecordSetCount = ((int)(results[2]));
            nPageCount = ((int)(results[3]));
            // strErrMsg is last in the signature, so it moves to index 4 here instead of the usual
            // 1.
            strErrMsg = ((string)(results[4]));
            // The page data is the return value at index 0.
            return ((byte[])(results[0]));
        }

        /// <summary>
        /// The asynchronous overloads take the paging values by value, so the caller's variables
        /// are never updated. The returned values stay in the Results array handed to the
        /// completion event.
        /// </summary>
        public void GetCertPrintDataSetAsync(string strUserID, string strLoginInfo, string strFilter, int nPageSize, int nPageIndex, int nRecordSetCount, int nPageCount) {
            this.GetCertPrintDataSetAsync(strUserID, strLoginInfo, strFilter, nPageSize, nPageIndex, nRecordSetCount, nPageCount, null);
        }

        /// <summary>
        /// Returns at once; results arrive through GetCertPrintDataSetCompleted.
        /// </summary>
        public void GetCertPrintDataSetAsync(string strUserID, string strLoginInfo, string strFilter, int nPageSize, int nPageIndex, int nRecordSetCount, int nPageCount, object userState) {
            // Delegate created on first use only.
            if ((this.GetCertPrintDataSetOperationCompleted == null)) {
                this.GetCertPrintDataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCertPrintDataSetOperationCompleted);
            }
            // Seven slots, in the same order as the blocking call, with the paging values sent as
            // inputs.
            this.InvokeAsync("GetCertPrintDataSet", new object[] {
                        strUserID,
                        strLoginInfo,
                        strFilter,
                        nPageSize,
                        nPageIndex,
                        nRecordSetCount,
                        nPageCount}, this.GetCertPrintDataSetOperationCompleted, userState);
        }

        /// <summary>
        /// Results here carries the same five entries as the blocking reply: byte array, the three
        /// paging ints, then the message.
        /// </summary>
        private void OnGetCertPrintDataSetOperationCompleted(object arg) {
            if ((this.GetCertPrintDataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCertPrintDataSetCompleted(this, new GetCertPrintDataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The return is base64Binary, so the bytes are decoded by the serializer.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.records-center.example/GetCertCopyPrintDataSet", RequestNamespace="http://www.records-center.example/", ResponseNamespace="http://www.records-center.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetCertCopyPrintDataSet(string strUserID, string strLoginInfo, string strCertNum, out string strErrMsg) {
            // Identifies the record by strCertNum alone. No type number is sent, unlike
            // GetCertModifyPrintDataSet below.
            object[] results = this.Invoke("GetCertCopyPrintDataSet", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCertNum});
            // Message at index 1.
            strErrMsg = ((string)(results[1]));
            // Bytes at index 0.
            return ((byte[])(results[0]));
        }

        /// <summary>
        /// Forwards with a null user state.
        /// </summary>
        public void GetCertCopyPrintDataSetAsync(string strUserID, string strLoginInfo, string strCertNum) {
            this.GetCertCopyPrintDataSetAsync(strUserID, strLoginInfo, strCertNum, null);
        }

        /// <summary>
        /// Returns before the reply; the data comes back via GetCertCopyPrintDataSetCompleted.
        /// </summary>
        public void GetCertCopyPrintDataSetAsync(string strUserID, string strLoginInfo, string strCertNum, object userState) {
            // Delegate built once and kept in the field.
            if ((this.GetCertCopyPrintDataSetOperationCompleted == null)) {
                this.GetCertCopyPrintDataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCertCopyPrintDataSetOperationCompleted);
            }
            // Three strings, in blocking-call order.
            this.InvokeAsync("GetCertCopyPrintDataSet", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCertNum}, this.GetCertCopyPrintDataSetOperationCompleted, userState);
        }

        /// <summary>
        /// Copies the completion data into typed event args and raises the event.
        /// </summary>
        private void OnGetCertCopyPrintDataSetOperationCompleted(object arg) {
            if ((this.GetCertCopyPrintDataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCertCopyPrintDataSetCompleted(this, new GetCertCopyPrintDataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The return is base64Binary, decoded to bytes before the caller sees it.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.records-center.example/GetCertModifyPrintDataSet", RequestNamespace="http://www.records-center.example/", ResponseNamespace="http://www.records-center.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetCertModifyPrintDataSet(string strUserID, string strLoginInfo, string strCertTypeNum, string strCertNum, string strCertModifyID, bool IsExtendDate, out string strErrMsg) {
            // Six values are sent, ending with the bool IsExtendDate, which is serialized as an
            // XML boolean element.
            object[] results = this.Invoke("GetCertModifyPrintDataSet", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCertTypeNum,
                        strCertNum,
                        strCertModifyID,
                        IsExtendDate});
            // Message at index 1.
            strErrMsg = ((string)(results[1]));
            // Bytes at index 0.
            return ((byte[])(results[0]));
        }

        /// <summary>
        /// Forwards with a null user state.
        /// </summary>
        public void GetCertModifyPrintDataSetAsync(string strUserID, string strLoginInfo, string strCertTypeNum, string strCertNum, string strCertModifyID, bool IsExtendDate) {
            this.GetCertModifyPrintDataSetAsync(strUserID, strLoginInfo, strCertTypeNum, strCertNum, strCertModifyID, IsExtendDate, null);
        }

        /// <summary>
        /// Returns at once; the outcome arrives through GetCertModifyPrintDataSetCompleted.
        /// </summary>
        public void GetCertModifyPrintDataSetAsync(string strUserID, string strLoginInfo, string strCertTypeNum, string strCertNum, string strCertModifyID, bool IsExtendDate, object userState) {
            // Callback created on first use only.
            if ((this.GetCertModifyPrintDataSetOperationCompleted == null)) {
                this.GetCertModifyPrintDataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCertModifyPrintDataSetOperationCompleted);
            }
            // Six values, in the same order as the blocking overload.
            this.InvokeAsync("GetCertModifyPrintDataSet", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCertTypeNum,
                        strCertNum,
                        strCertModifyID,
                        IsExtendDate}, this.GetCertModifyPrintDataSetOperationCompleted, userState);
        }

        /// <summary>
        /// Raises the typed completion event when a handler is attached.
        /// </summary>
        private void OnGetCertModifyPrintDataSetOperationCompleted(object arg) {
            if ((this.GetCertModifyPrintDataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCertModifyPrintDataSetCompleted(this, new GetCertModifyPrintDataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Binding for AddCertCopyCountForm, which returns a bool and one out message.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.records-center.example/AddCertCopyCountForm", RequestNamespace="http://www.records-center.example/", ResponseNamespace="http://www.records-center.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool AddCertCopyCountForm(string strUserID, string strLoginInfo, string strCertTypeNum, string strCertNum, string strCertID, int nCounterparts, int nCertCopyCount, bool IsNewCert, out string strErrMsg) {
            // nCounterparts and nCertCopyCount are passed exactly as given. This proxy does no
            // range checks, so zero or negative counts reach the service unchanged.
            object[] results = this.Invoke("AddCertCopyCountForm", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCertTypeNum,
                        strCertNum,
                        strCertID,
                        nCounterparts,
                        nCertCopyCount,
                        IsNewCert});
            // Message at index 1.
            strErrMsg = ((string)(results[1]));
            // If index 0 held null, unboxing to bool would throw rather than give false.
            return ((bool)(results[0]));
        }

        /// <summary>
        /// Forwards with a null user state. The bool result comes back through the asynchronous
        /// completion path, not as a return value.
        /// </summary>
        public void AddCertCopyCountFormAsync(string strUserID, string strLoginInfo, string strCertTypeNum, string strCertNum, string strCertID, int nCounterparts, int nCertCopyCount, bool IsNewCert) {
            this.AddCertCopyCountFormAsync(strUserID, strLoginInfo, strCertTypeNum, strCertNum, strCertID, nCounterparts, nCertCopyCount, IsNewCert, null);
        }
    }
}
