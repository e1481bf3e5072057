/*
 * Wraps a set of SOAP operations for print-number applications and certificate print data in typed
 * client methods, each built the same way. A blocking method hands the operation name and an
 * argument array to Invoke, then unpacks the returned object array: the return value is at index
 * 0, and out or ref values follow in declaration order. The Async pair queues the same call
 * through InvokeAsync, caching one SendOrPostCallback per operation in a field. That callback
 * wraps the framework's InvokeCompletedEventArgs in an operation-specific event args object and
 * raises the matching Completed event. Each call carries strUserID and strLoginInfo first.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

#pragma warning disable 1591

namespace Epdm.OperationLogic.NewManageService {
    public partial class NewManageService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Sends the eight values to the service without blocking; the outcome arrives only through
        /// AddCertCopyCountFormCompleted, so subscribe before calling. Concurrent outstanding calls
        /// on one client need distinct userState objects, which also tell the handler which call
        /// finished.
        /// </summary>
        public void AddCertCopyCountFormAsync(string strUserID, string strLoginInfo, string strCertTypeNum, string strCertNum, string strCertID, int nCounterparts, int nCertCopyCount, bool IsNewCert, object userState) {
            // Builds the completion delegate once and reuses it for every later call of this
            // operation, so repeated calls don't allocate a new delegate.
            if ((this.AddCertCopyCountFormOperationCompleted == null)) {
                this.AddCertCopyCountFormOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddCertCopyCountFormOperationCompleted);
            }
            // The argument order must match the service's parameter order, because the wrapped
            // literal request is built positionally from this array.
            this.InvokeAsync("AddCertCopyCountForm", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCertTypeNum,
                        strCertNum,
                        strCertID,
                        nCounterparts,
                        nCertCopyCount,
                        IsNewCert}, this.AddCertCopyCountFormOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when InvokeAsync finishes, posted through the SynchronizationContext captured at
        /// call time, so a UI caller's handler runs on its own thread.
        /// </summary>
        private void OnAddCertCopyCountFormOperationCompleted(object arg) {
            // With no subscriber the result, including any error, is dropped silently; nothing is
            // thrown here.
            if ((this.AddCertCopyCountFormCompleted != null)) {
                // Always an InvokeCompletedEventArgs here, because this method is only registered
                // as the callback for InvokeAsync.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes Results, Error, Cancelled and UserState on unchanged; a server fault or
                // transport failure appears in Error rather than as an exception.
                this.AddCertCopyCountFormCompleted(this, new AddCertCopyCountFormCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Marks a document/literal call with wrapped parameters: the first argument becomes the
        /// SOAPAction header, and the request and response elements sit in the given namespace. The
        /// base64Binary return attribute makes the byte array travel as base64 text in the XML.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/GetCertAndCorpPrintDetailsDataSet", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetCertAndCorpPrintDetailsDataSet(string strUserID, string strLoginInfo, string strCertTypeNum, string strCertNum, bool IsNewCert, out string strErrMsg) {
            // Blocks until the reply is parsed; a SOAP fault from the server or a transport
            // failure surfaces as an exception thrown from Invoke, and then strErrMsg is never
            // assigned.
            object[] results = this.Invoke("GetCertAndCorpPrintDetailsDataSet", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCertTypeNum,
                        strCertNum,
                        IsNewCert});
            // The only out value comes back at index 1, after the return value at index 0; a
            // two-entry reply array is expected.
            strErrMsg = ((string)(results[1]));
            // The buffer is passed through undecoded; turning the bytes into a data set is left to
            // the caller.
            return ((byte[])(results[0]));
        }
        
        /// <summary>
        /// Convenience overload that passes a null userState, so only one such call should be
        /// outstanding at a time.
        /// </summary>
        public void GetCertAndCorpPrintDetailsDataSetAsync(string strUserID, string strLoginInfo, string strCertTypeNum, string strCertNum, bool IsNewCert) {
            this.GetCertAndCorpPrintDetailsDataSetAsync(strUserID, strLoginInfo, strCertTypeNum, strCertNum, IsNewCert, null);
        }
        
        /// <summary>
        /// Same five request values as the blocking call; strErrMsg and the buffer are not returned
        /// here but reach GetCertAndCorpPrintDetailsDataSetCompleted through the event arguments.
        /// </summary>
        public void GetCertAndCorpPrintDetailsDataSetAsync(string strUserID, string strLoginInfo, string strCertTypeNum, string strCertNum, bool IsNewCert, object userState) {
            // Delegate built on first use and kept in the field for every later call of this
            // operation.
            if ((this.GetCertAndCorpPrintDetailsDataSetOperationCompleted == null)) {
                this.GetCertAndCorpPrintDetailsDataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCertAndCorpPrintDetailsDataSetOperationCompleted);
            }
            // No out parameter appears in the request, since out values only travel in the reply.
            this.InvokeAsync("GetCertAndCorpPrintDetailsDataSet", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCertTypeNum,
                        strCertNum,
                        IsNewCert}, this.GetCertAndCorpPrintDetailsDataSetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion bridge for GetCertAndCorpPrintDetailsDataSet; it raises the event only when a
        /// handler is attached.
        /// </summary>
        private void OnGetCertAndCorpPrintDetailsDataSetOperationCompleted(object arg) {
            if ((this.GetCertAndCorpPrintDetailsDataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw Results array is handed on, so its index layout matches the blocking
                // method: buffer at 0, message at 1.
                this.GetCertAndCorpPrintDetailsDataSetCompleted(this, new GetCertAndCorpPrintDetailsDataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Here the two out byte arrays carry the base64Binary element attribute themselves, since
        /// they are not return values.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/GetCorpAndCertFormManageDetails", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetCorpAndCertFormManageDetails(string strUserID, string strLoginInfo, string strCertTypeNum, string strCorpFormID, string strCertFormID, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] out byte[] CorpFormBuf, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] out byte[] CertFormBuf, out string strErrMsg) {
            // Sends two form identifiers together with the certificate type number; the reply
            // carries both form buffers in one round trip.
            object[] results = this.Invoke("GetCorpAndCertFormManageDetails", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCertTypeNum,
                        strCorpFormID,
                        strCertFormID});
            // Reply layout traced: [0] the bool result, [1] CorpFormBuf, [2] CertFormBuf, [3]
            // strErrMsg, so four entries are read from three out parameters plus the return value.
            CorpFormBuf = ((byte[])(results[1]));
            CertFormBuf = ((byte[])(results[2]));
            strErrMsg = ((string)(results[3]));
            // The bool is unboxed last, after all out values are assigned, so callers see the
            // buffers even when the result is false.
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Overload with a null userState that forwards to the full form.
        /// </summary>
        public void GetCorpAndCertFormManageDetailsAsync(string strUserID, string strLoginInfo, string strCertTypeNum, string strCorpFormID, string strCertFormID) {
            this.GetCorpAndCertFormManageDetailsAsync(strUserID, strLoginInfo, strCertTypeNum, strCorpFormID, strCertFormID, null);
        }
        
        /// <summary>
        /// Queues the five-value request; both buffers and the message are delivered only in
        /// GetCorpAndCertFormManageDetailsCompleted.
        /// </summary>
        public void GetCorpAndCertFormManageDetailsAsync(string strUserID, string strLoginInfo, string strCertTypeNum, string strCorpFormID, string strCertFormID, object userState) {
            // One cached callback per operation keeps handlers for different operations from
            // seeing each other's results.
            if ((this.GetCorpAndCertFormManageDetailsOperationCompleted == null)) {
                this.GetCorpAndCertFormManageDetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCorpAndCertFormManageDetailsOperationCompleted);
            }
            this.InvokeAsync("GetCorpAndCertFormManageDetails", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCertTypeNum,
                        strCorpFormID,
                        strCertFormID}, this.GetCorpAndCertFormManageDetailsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Unwraps the InvokeCompletedEventArgs and raises the operation's own Completed event if
        /// anyone listens.
        /// </summary>
        private void OnGetCorpAndCertFormManageDetailsOperationCompleted(object arg) {
            if ((this.GetCorpAndCertFormManageDetailsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCorpAndCertFormManageDetailsCompleted(this, new GetCorpAndCertFormManageDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Paged query: the base64Binary return holds one page of rows, and the ref counters carry
        /// paging state in both directions.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/GetCertPrintNumberApplyDataSet", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetCertPrintNumberApplyDataSet(string strUserID, string strLoginInfo, string strFilter, int nPageSize, ref int nPageIndex, ref int nRecordSetCount, ref int nPageCount, out string strErrMsg) {
            // Request order is filter, page size, then the three ref counters; nPageSize is
            // in-only and is not echoed back.
            object[] results = this.Invoke("GetCertPrintNumberApplyDataSet", new object[] {
                        strUserID,
                        strLoginInfo,
                        strFilter,
                        nPageSize,
                        nPageIndex,
                        nRecordSetCount,
                        nPageCount});
            // Because nPageSize is not returned, the indexes shift: with seven request values the
            // reply has five entries, [0] buffer, [1] page index, [2] record count, [3] page
            // count, [4] message.
            nPageIndex = ((int)(results[1]));
            nRecordSetCount = ((int)(results[2]));
            nPageCount = ((int)(results[3]));
            // The message is read last at index 4; any change in the service's out or ref order
            // would mis-assign these casts.
            strErrMsg = ((string)(results[4]));
            return ((byte[])(results[0]));
        }
        
        /// <summary>
        /// Async form takes the counters by value, since a ref parameter cannot outlive a queued
        /// call; the updated counters come back only in the event's Results.
        /// </summary>
        public void GetCertPrintNumberApplyDataSetAsync(string strUserID, string strLoginInfo, string strFilter, int nPageSize, int nPageIndex, int nRecordSetCount, int nPageCount) {
            this.GetCertPrintNumberApplyDataSetAsync(strUserID, strLoginInfo, strFilter, nPageSize, nPageIndex, nRecordSetCount, nPageCount, null);
        }
        
        /// <summary>
        /// Passes the same seven values as the blocking call, followed by the userState that
        /// identifies this request in the completion handler.
        /// </summary>
        public void GetCertPrintNumberApplyDataSetAsync(string strUserID, string strLoginInfo, string strFilter, int nPageSize, int nPageIndex, int nRecordSetCount, int nPageCount, object userState) {
            if ((this.GetCertPrintNumberApplyDataSetOperationCompleted == null)) {
                this.GetCertPrintNumberApplyDataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCertPrintNumberApplyDataSetOperationCompleted);
            }
            // The counters given here are sent as initial values, just as the ref parameters are
            // in the blocking form.
            this.InvokeAsync("GetCertPrintNumberApplyDataSet", new object[] {
                        strUserID,
                        strLoginInfo,
                        strFilter,
                        nPageSize,
                        nPageIndex,
                        nRecordSetCount,
                        nPageCount}, this.GetCertPrintNumberApplyDataSetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetCertPrintNumberApplyDataSetCompleted with the raw reply, whose layout is the
        /// five-entry array described for the blocking call.
        /// </summary>
        private void OnGetCertPrintNumberApplyDataSetOperationCompleted(object arg) {
            if ((this.GetCertPrintNumberApplyDataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCertPrintNumberApplyDataSetCompleted(this, new GetCertPrintNumberApplyDataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Auditing counterpart of the apply query, with the same paging contract: page size in,
        /// page index, record count and page count both ways, message out.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/GetCertPrintNumberAuditingDataSet", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetCertPrintNumberAuditingDataSet(string strUserID, string strLoginInfo, string strFilter, int nPageSize, ref int nPageIndex, ref int nRecordSetCount, ref int nPageCount, out string strErrMsg) {
            // Identical argument shape to GetCertPrintNumberApplyDataSet; only the operation name
            // and SOAPAction differ.
            object[] results = this.Invoke("GetCertPrintNumberAuditingDataSet", new object[] {
                        strUserID,
                        strLoginInfo,
                        strFilter,
                        nPageSize,
                        nPageIndex,
                        nRecordSetCount,
                        nPageCount});
            // Same five-entry reply layout: counters at indexes 1 to 3 and the message at 4, read
            // back into the caller's variables.
            nPageIndex = ((int)(results[1]));
            nRecordSetCount = ((int)(results[2]));
            nPageCount = ((int)(results[3]));
            strErrMsg = ((string)(results[4]));
            return ((byte[])(results[0]));
        }
        
        /// <summary>
        /// Null-userState overload that forwards all seven values unchanged.
        /// </summary>
        public void GetCertPrintNumberAuditingDataSetAsync(string strUserID, string strLoginInfo, string strFilter, int nPageSize, int nPageIndex, int nRecordSetCount, int nPageCount) {
            this.GetCertPrintNumberAuditingDataSetAsync(strUserID, strLoginInfo, strFilter, nPageSize, nPageIndex, nRecordSetCount, nPageCount, null);
        }
        
        /// <summary>
        /// Counters are passed by value; read the server's updated paging values from the
        /// completion event's results.
        /// </summary>
        public void GetCertPrintNumberAuditingDataSetAsync(string strUserID, string strLoginInfo, string strFilter, int nPageSize, int nPageIndex, int nRecordSetCount, int nPageCount, object userState) {
            if ((this.GetCertPrintNumberAuditingDataSetOperationCompleted == null)) {
                this.GetCertPrintNumberAuditingDataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCertPrintNumberAuditingDataSetOperationCompleted);
            }
            this.InvokeAsync("GetCertPrintNumberAuditingDataSet", new object[] {
                        strUserID,
                        strLoginInfo,
                        strFilter,
                        nPageSize,
                        nPageIndex,
                        nRecordSetCount,
                        nPageCount}, this.GetCertPrintNumberAuditingDataSetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Hands completion of the auditing query to GetCertPrintNumberAuditingDataSetCompleted
        /// when a handler is attached.
        /// </summary>
        private void OnGetCertPrintNumberAuditingDataSetOperationCompleted(object arg) {
            if ((this.GetCertPrintNumberAuditingDataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCertPrintNumberAuditingDataSetCompleted(this, new GetCertPrintNumberAuditingDataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns a single print number as a string; the bool parameter is forwarded to the server
        /// as IsCertPrintNumber and has no effect inside this client.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/GetCertPrintNumberMinValue", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetCertPrintNumberMinValue(string strUserID, string strLoginInfo, string strCertTypeIdentifier, bool IsCertPrintNumber, out string strErrMsg) {
            // Four request values; the reply is expected to hold the string result and one
            // message.
            object[] results = this.Invoke("GetCertPrintNumberMinValue", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCertTypeIdentifier,
                        IsCertPrintNumber});
            // A null string in the reply casts to null without error, so callers should check both
            // the result and strErrMsg.
            strErrMsg = ((string)(results[1]));
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Convenience overload with a null userState.
        /// </summary>
        public void GetCertPrintNumberMinValueAsync(string strUserID, string strLoginInfo, string strCertTypeIdentifier, bool IsCertPrintNumber) {
            this.GetCertPrintNumberMinValueAsync(strUserID, strLoginInfo, strCertTypeIdentifier, IsCertPrintNumber, null);
        }
        
        /// <summary>
        /// Queues the four-value request; the string result and message arrive in
        /// GetCertPrintNumberMinValueCompleted.
        /// </summary>
        public void GetCertPrintNumberMinValueAsync(string strUserID, string strLoginInfo, string strCertTypeIdentifier, bool IsCertPrintNumber, object userState) {
            if ((this.GetCertPrintNumberMinValueOperationCompleted == null)) {
                this.GetCertPrintNumberMinValueOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCertPrintNumberMinValueOperationCompleted);
            }
            this.InvokeAsync("GetCertPrintNumberMinValue", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCertTypeIdentifier,
                        IsCertPrintNumber}, this.GetCertPrintNumberMinValueOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the completed call's values in GetCertPrintNumberMinValueCompletedEventArgs and
        /// raises the event.
        /// </summary>
        private void OnGetCertPrintNumberMinValueOperationCompleted(object arg) {
            if ((this.GetCertPrintNumberMinValueCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCertPrintNumberMinValueCompleted(this, new GetCertPrintNumberMinValueCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// List variant of GetCertPrintNumberMinValue: nCount is sent to the server, which returns
        /// a string array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/GetCertPrintNumberMinValueList", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] GetCertPrintNumberMinValueList(string strUserID, string strLoginInfo, string strCertTypeIdentifier, bool IsCertPrintNumber, int nCount, out string strErrMsg) {
            // The count is the fifth request value; the client never checks the length of the
            // returned array against nCount.
            object[] results = this.Invoke("GetCertPrintNumberMinValueList", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCertTypeIdentifier,
                        IsCertPrintNumber,
                        nCount});
            // Same two-entry reply layout as the single-value call, with the array at index 0.
            strErrMsg = ((string)(results[1]));
            return ((string[])(results[0]));
        }
        
        /// <summary>
        /// Null-userState overload that forwards the five values.
        /// </summary>
        public void GetCertPrintNumberMinValueListAsync(string strUserID, string strLoginInfo, string strCertTypeIdentifier, bool IsCertPrintNumber, int nCount) {
            this.GetCertPrintNumberMinValueListAsync(strUserID, strLoginInfo, strCertTypeIdentifier, IsCertPrintNumber, nCount, null);
        }
        
        /// <summary>
        /// Non-blocking list request; the array and message come back through
        /// GetCertPrintNumberMinValueListCompleted.
        /// </summary>
        public void GetCertPrintNumberMinValueListAsync(string strUserID, string strLoginInfo, string strCertTypeIdentifier, bool IsCertPrintNumber, int nCount, object userState) {
            if ((this.GetCertPrintNumberMinValueListOperationCompleted == null)) {
                this.GetCertPrintNumberMinValueListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCertPrintNumberMinValueListOperationCompleted);
            }
            this.InvokeAsync("GetCertPrintNumberMinValueList", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCertTypeIdentifier,
                        IsCertPrintNumber,
                        nCount}, this.GetCertPrintNumberMinValueListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the list operation's Completed event with results, error, cancel flag and user
        /// state.
        /// </summary>
        private void OnGetCertPrintNumberMinValueListOperationCompleted(object arg) {
            if ((this.GetCertPrintNumberMinValueListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCertPrintNumberMinValueListCompleted(this, new GetCertPrintNumberMinValueListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Parameterless variant apart from the user and login values; the server decides which
        /// value to return.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/GetCertPrintNumberMinValue2", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetCertPrintNumberMinValue2(string strUserID, string strLoginInfo, out string strErrMsg) {
            // Only two request values are sent; the reply has the string at 0 and the message at
            // 1.
            object[] results = this.Invoke("GetCertPrintNumberMinValue2", new object[] {
                        strUserID,
                        strLoginInfo});
            strErrMsg = ((string)(results[1]));
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState to the full async overload.
        /// </summary>
        public void GetCertPrintNumberMinValue2Async(string strUserID, string strLoginInfo) {
            this.GetCertPrintNumberMinValue2Async(strUserID, strLoginInfo, null);
        }
        
        /// <summary>
        /// Queues the two-value request; the single result reaches
        /// GetCertPrintNumberMinValue2Completed.
        /// </summary>
        public void GetCertPrintNumberMinValue2Async(string strUserID, string strLoginInfo, object userState) {
            if ((this.GetCertPrintNumberMinValue2OperationCompleted == null)) {
                this.GetCertPrintNumberMinValue2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCertPrintNumberMinValue2OperationCompleted);
            }
            this.InvokeAsync("GetCertPrintNumberMinValue2", new object[] {
                        strUserID,
                        strLoginInfo}, this.GetCertPrintNumberMinValue2OperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes the completion on to GetCertPrintNumberMinValue2Completed if the event has
        /// subscribers.
        /// </summary>
        private void OnGetCertPrintNumberMinValue2OperationCompleted(object arg) {
            if ((this.GetCertPrintNumberMinValue2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCertPrintNumberMinValue2Completed(this, new GetCertPrintNumberMinValue2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a print number with the IsBlankOut flag and returns the server's bool verdict,
        /// with any explanation in strErrMsg.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/TestCertPrintNumberIsValid", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool TestCertPrintNumberIsValid(string strUserID, string strLoginInfo, string strCertPrintNumber, bool IsBlankOut, out string strErrMsg) {
            // The flag is forwarded unchanged; this client applies no local validation to the
            // number string before sending it.
            object[] results = this.Invoke("TestCertPrintNumberIsValid", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCertPrintNumber,
                        IsBlankOut});
            // Reply layout: the bool at 0, the message at 1; the message is assigned before the
            // bool is unboxed.
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Overload with a null userState.
        /// </summary>
        public void TestCertPrintNumberIsValidAsync(string strUserID, string strLoginInfo, string strCertPrintNumber, bool IsBlankOut) {
            this.TestCertPrintNumberIsValidAsync(strUserID, strLoginInfo, strCertPrintNumber, IsBlankOut, null);
        }
        
        /// <summary>
        /// Queues the validity check; the bool and message arrive in
        /// TestCertPrintNumberIsValidCompleted.
        /// </summary>
        public void TestCertPrintNumberIsValidAsync(string strUserID, string strLoginInfo, string strCertPrintNumber, bool IsBlankOut, object userState) {
            if ((this.TestCertPrintNumberIsValidOperationCompleted == null)) {
                this.TestCertPrintNumberIsValidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTestCertPrintNumberIsValidOperationCompleted);
            }
            this.InvokeAsync("TestCertPrintNumberIsValid", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCertPrintNumber,
                        IsBlankOut}, this.TestCertPrintNumberIsValidOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion bridge that raises TestCertPrintNumberIsValidCompleted with the wrapped
        /// results.
        /// </summary>
        private void OnTestCertPrintNumberIsValidOperationCompleted(object arg) {
            if ((this.TestCertPrintNumberIsValidCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TestCertPrintNumberIsValidCompleted(this, new TestCertPrintNumberIsValidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Export call takes no filter or paging values; the whole result comes back as one base64
        /// buffer.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/ExportCertPrintNumberApplyDataSet", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] ExportCertPrintNumberApplyDataSet(string strUserID, string strLoginInfo, out string strErrMsg) {
            // Only user and login values go out, so the server alone decides which rows the export
            // contains.
            object[] results = this.Invoke("ExportCertPrintNumberApplyDataSet", new object[] {
                        strUserID,
                        strLoginInfo});
            // Message at index 1 and buffer at index 0, as in the other single-out operations.
            strErrMsg = ((string)(results[1]));
            return ((byte[])(results[0]));
        }
        
        /// <summary>
        /// Null-userState overload for the export.
        /// </summary>
        public void ExportCertPrintNumberApplyDataSetAsync(string strUserID, string strLoginInfo) {
            this.ExportCertPrintNumberApplyDataSetAsync(strUserID, strLoginInfo, null);
        }
        
        /// <summary>
        /// Queues the export; a large buffer is delivered through
        /// ExportCertPrintNumberApplyDataSetCompleted without blocking the caller.
        /// </summary>
        public void ExportCertPrintNumberApplyDataSetAsync(string strUserID, string strLoginInfo, object userState) {
            if ((this.ExportCertPrintNumberApplyDataSetOperationCompleted == null)) {
                this.ExportCertPrintNumberApplyDataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExportCertPrintNumberApplyDataSetOperationCompleted);
            }
            this.InvokeAsync("ExportCertPrintNumberApplyDataSet", new object[] {
                        strUserID,
                        strLoginInfo}, this.ExportCertPrintNumberApplyDataSetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the export's Completed event with the reply and any error from the call.
        /// </summary>
        private void OnExportCertPrintNumberApplyDataSetOperationCompleted(object arg) {
            if ((this.ExportCertPrintNumberApplyDataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExportCertPrintNumberApplyDataSetCompleted(this, new ExportCertPrintNumberApplyDataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Submits a new application: nType and nApplyCount are sent as given, and the bool reply
        /// reports whether the server accepted it.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/AppendPrintNumberApply", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool AppendPrintNumberApply(string strUserID, string strLoginInfo, string strCertTypeID, int nType, int nApplyCount, out string strErrMsg) {
            // The certificate type id comes third, before the two integers, matching the service's
            // declared order.
            object[] results = this.Invoke("AppendPrintNumberApply", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCertTypeID,
                        nType,
                        nApplyCount});
            // strErrMsg is filled from index 1 even when the call succeeds, so it may hold text on
            // either outcome.
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Null-userState overload for submitting an application.
        /// </summary>
        public void AppendPrintNumberApplyAsync(string strUserID, string strLoginInfo, string strCertTypeID, int nType, int nApplyCount) {
            this.AppendPrintNumberApplyAsync(strUserID, strLoginInfo, strCertTypeID, nType, nApplyCount, null);
        }
        
        /// <summary>
        /// Queues the submission; success and message come back in AppendPrintNumberApplyCompleted.
        /// </summary>
        public void AppendPrintNumberApplyAsync(string strUserID, string strLoginInfo, string strCertTypeID, int nType, int nApplyCount, object userState) {
            if ((this.AppendPrintNumberApplyOperationCompleted == null)) {
                this.AppendPrintNumberApplyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAppendPrintNumberApplyOperationCompleted);
            }
            this.InvokeAsync("AppendPrintNumberApply", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCertTypeID,
                        nType,
                        nApplyCount}, this.AppendPrintNumberApplyOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises AppendPrintNumberApplyCompleted when the queued submission finishes.
        /// </summary>
        private void OnAppendPrintNumberApplyOperationCompleted(object arg) {
            if ((this.AppendPrintNumberApplyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AppendPrintNumberApplyCompleted(this, new AppendPrintNumberApplyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Removes the application identified by strID, returning the server's bool outcome and
        /// message.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/DeletePrintNumberApply", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeletePrintNumberApply(string strUserID, string strLoginInfo, string strID, out string strErrMsg) {
            // Three request values; only the record id identifies what is deleted.
            object[] results = this.Invoke("DeletePrintNumberApply", new object[] {
                        strUserID,
                        strLoginInfo,
                        strID});
            // Two-entry reply: the bool at 0 and the message at 1.
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Null-userState overload for the delete call.
        /// </summary>
        public void DeletePrintNumberApplyAsync(string strUserID, string strLoginInfo, string strID) {
            this.DeletePrintNumberApplyAsync(strUserID, strLoginInfo, strID, null);
        }
        
        /// <summary>
        /// Queues the delete; the outcome is delivered through DeletePrintNumberApplyCompleted.
        /// </summary>
        public void DeletePrintNumberApplyAsync(string strUserID, string strLoginInfo, string strID, object userState) {
            if ((this.DeletePrintNumberApplyOperationCompleted == null)) {
                this.DeletePrintNumberApplyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeletePrintNumberApplyOperationCompleted);
            }
            this.InvokeAsync("DeletePrintNumberApply", new object[] {
                        strUserID,
                        strLoginInfo,
                        strID}, this.DeletePrintNumberApplyOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises DeletePrintNumberApplyCompleted with the wrapped completion values when a handler
        /// is attached.
        /// </summary>
        private void OnDeletePrintNumberApplyOperationCompleted(object arg) {
            if ((this.DeletePrintNumberApplyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeletePrintNumberApplyCompleted(this, new DeletePrintNumberApplyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sets the audit status of the application strID; the type, count, department number,
        /// certificate type id and remark are sent alongside in one request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/UpdatePrintNumberApplyAuditingStatus", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdatePrintNumberApplyAuditingStatus(string strUserID, string strLoginInfo, string strID, int nType, int nApplyCount, int nAuditStatus, int nManageDepNum, string strCertTypeID, string strMark, out string strErrMsg) {
            // Nine request values in a fixed order; swapping two of the int arguments would still
            // compile and serialize, so their order must be checked against the service by hand.
            object[] results = this.Invoke("UpdatePrintNumberApplyAuditingStatus", new object[] {
                        strUserID,
                        strLoginInfo,
                        strID,
                        nType,
                        nApplyCount,
                        nAuditStatus,
                        nManageDepNum,
                        strCertTypeID,
                        strMark});
            // Despite the long request, the reply carries only the bool and the message.
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Null-userState overload that forwards all nine values.
        /// </summary>
        public void UpdatePrintNumberApplyAuditingStatusAsync(string strUserID, string strLoginInfo, string strID, int nType, int nApplyCount, int nAuditStatus, int nManageDepNum, string strCertTypeID, string strMark) {
            this.UpdatePrintNumberApplyAuditingStatusAsync(strUserID, strLoginInfo, strID, nType, nApplyCount, nAuditStatus, nManageDepNum, strCertTypeID, strMark, null);
        }
        
        /// <summary>
        /// Queues the status update with the same nine values; its completion callback is cached in
        /// UpdatePrintNumberApplyAuditingStatusOperationCompleted.
        /// </summary>
        public void UpdatePrintNumberApplyAuditingStatusAsync(string strUserID, string strLoginInfo, string strID, int nType, int nApplyCount, int nAuditStatus, int nManageDepNum, string strCertTypeID, string strMark, object userState) {
            // Lazily creates and keeps the callback on first use, as in the other async methods.
            if ((this.UpdatePrintNumberApplyAuditingStatusOperationCompleted == null)) {
                this.UpdatePrintNumberApplyAuditingStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdatePrintNumberApplyAuditingStatusOperationCompleted);
            }
            // The userState passed here comes back in the completion arguments, so a caller can
            // tell which application's update has finished.
            this.InvokeAsync("UpdatePrintNumberApplyAuditingStatus", new object[] {
                        strUserID,
                        strLoginInfo,
                        strID,
                        nType,
                        nApplyCount,
                        nAuditStatus,
                        nManageDepNum,
                        strCertTypeID,
                        strMark}, this.UpdatePrintNumberApplyAuditingStatusOperationCompleted, userState);
        }
    }
}
