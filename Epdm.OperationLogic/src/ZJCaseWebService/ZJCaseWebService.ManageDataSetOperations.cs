/*
 * Exposes a set of remote SOAP operations as local methods. Each synchronous method packs its
 * inputs into an object array, passes it to the inherited Invoke, and unpacks the returned array
 * into its return value and its ref and out parameters. Each operation also has an event-based
 * asynchronous pair: the short overload forwards to the overload that takes userState, which
 * creates and caches a SendOrPostCallback and starts InvokeAsync; the matching private completion
 * handler then wraps the result in a typed event args object and raises the public Completed
 * event. Every operation returns a byte array carried as base64 in the XML, plus an error message
 * string. The paged list operations share one contract: page size is only sent, while page index,
 * record count and page count are sent and then overwritten with the service's values.
 */
using System.Diagnostics;
using System.Xml.Serialization;
using System.Web.Services;
using System.ComponentModel;
using System.Web.Services.Protocols;
namespace Epdm.OperationLogic.ZJCaseWebService
{
    public partial class ZJCaseWebService : System.Web.Services.Protocols.SoapHttpClientProtocol
    {

        /// <summary>
        /// The attribute fixes the SOAP action URI, the namespace and the literal, wrapped message
        /// shape. Wrapped style puts the parameters as child elements inside one element named
        /// after the operation. The request and response element names must therefore match the
        /// service exactly, or the call fails at runtime. The return attribute makes the byte array
        /// travel as base64Binary text.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetZjCaseUserInfoBasicInfoManageDataSet", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")]
        public byte[] GetZjCaseUserInfoBasicInfoManageDataSet(string strStateNum, string strFilter, string strOrder, int nPageSize, ref int nPageIndex, ref int nRecordSetCount, ref int nPageCount, out string strErrMsg)
        {
            // The array order must follow the parameter order in the signature, because parameters
            // are matched by position. strErrMsg is not in the array: out parameters are never
            // sent and only come back in the response. The three paging values are ref parameters,
            // so they go into the request and also come back in it.
            object[] results = this.Invoke("GetZjCaseUserInfoBasicInfoManageDataSet", new object[] {
                        strStateNum,
                        strFilter,
                        strOrder,
                        nPageSize,
                        nPageIndex,
                        nRecordSetCount,
                        nPageCount});
            // The results array holds the return value at index 0, followed by every ref and out
            // parameter in declaration order: nPageIndex is 1, nRecordSetCount is 2, nPageCount is
            // 3 and strErrMsg is 4. For example, a caller that passes nPageIndex = 3 ends up
            // holding whatever index the service returned, which need not be 3.
            nPageIndex = ((int)(results[1]));
            // The caller's incoming nRecordSetCount is replaced here by the value from the
            // response, so any value it held before the call is lost.
            nRecordSetCount = ((int)(results[2]));
            nPageCount = ((int)(results[3]));
            // The error text comes back as an out value next to the payload. The caller must read
            // it, since the return value alone does not show whether the service reported a
            // problem.
            strErrMsg = ((string)(results[4]));
            // Index 0 is the serialized payload. The cast unboxes it as-is, so whatever the
            // response held at that position is handed back without further checks.
            return ((byte[])(results[0]));
        }

        /// <summary>
        /// Convenience overload with no userState. Because null is passed on, callbacks cannot tell
        /// this call apart from other calls to the same operation.
        /// </summary>
        public void GetZjCaseUserInfoBasicInfoManageDataSetAsync(string strStateNum, string strFilter, string strOrder, int nPageSize, int nPageIndex, int nRecordSetCount, int nPageCount)
        {
            this.GetZjCaseUserInfoBasicInfoManageDataSetAsync(strStateNum, strFilter, strOrder, nPageSize, nPageIndex, nRecordSetCount, nPageCount, null);
        }

        /// <summary>
        /// The paging values are plain ints here rather than ref, because an asynchronous call
        /// cannot write back into the caller's variables. The values returned by the service are
        /// reachable only through the Completed event arguments. userState is handed back unchanged
        /// with the result so that the subscriber can match the result to its request.
        /// </summary>
        public void GetZjCaseUserInfoBasicInfoManageDataSetAsync(string strStateNum, string strFilter, string strOrder, int nPageSize, int nPageIndex, int nRecordSetCount, int nPageCount, object userState)
        {
            // The delegate is created on the first asynchronous call and kept in a field, so later
            // calls reuse one instance instead of allocating a new one each time.
            if ((this.GetZjCaseUserInfoBasicInfoManageDataSetOperationCompleted == null))
            {
                this.GetZjCaseUserInfoBasicInfoManageDataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetZjCaseUserInfoBasicInfoManageDataSetOperationCompleted);
            }
            // Unlike Invoke, this returns at once. The base class queues the request and later
            // posts the cached callback, with an InvokeCompletedEventArgs, to the synchronization
            // context captured when the call started. In a UI application that is normally the UI
            // thread.
            this.InvokeAsync("GetZjCaseUserInfoBasicInfoManageDataSet", new object[] {
                        strStateNum,
                        strFilter,
                        strOrder,
                        nPageSize,
                        nPageIndex,
                        nRecordSetCount,
                        nPageCount}, this.GetZjCaseUserInfoBasicInfoManageDataSetOperationCompleted, userState);
        }

        /// <summary>
        /// Bridges the untyped base-class completion to the typed public event. It runs once per
        /// finished asynchronous call, including calls that fail or are cancelled.
        /// </summary>
        private void OnGetZjCaseUserInfoBasicInfoManageDataSetOperationCompleted(object arg)
        {
            // If nobody has subscribed by the time the call completes, the result, error or
            // cancellation is simply discarded, and nothing signals this. Subscribe before calling
            // the Async method.
            if ((this.GetZjCaseUserInfoBasicInfoManageDataSetCompleted != null))
            {
                // The cast relies on the base class always passing an InvokeCompletedEventArgs to
                // this callback, which InvokeAsync does.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw results array is passed through unchanged, so the typed args presumably
                // read the same positions as the synchronous method: 0 for the payload, then the
                // ref and out values. The Error and Cancelled flags are forwarded as received.
                this.GetZjCaseUserInfoBasicInfoManageDataSetCompleted(this, new GetZjCaseUserInfoBasicInfoManageDataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Same wrapped, literal base64 contract as the other paged list calls, but with no state
        /// number. The request therefore has six elements, not seven.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetZJTechUserInfoBasicInfoManageDataSet_Temp", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")]
        public byte[] GetZJTechUserInfoBasicInfoManageDataSet_Temp(string strFilter, string strOrder, int nPageSize, ref int nPageIndex, ref int nRecordSetCount, ref int nPageCount, out string strErrMsg)
        {
            // Order is strFilter, strOrder, nPageSize, then the three ref paging values. Positions
            // must stay aligned with the signature if parameters are ever reordered.
            object[] results = this.Invoke("GetZJTechUserInfoBasicInfoManageDataSet_Temp", new object[] {
                        strFilter,
                        strOrder,
                        nPageSize,
                        nPageIndex,
                        nRecordSetCount,
                        nPageCount});
            // With no strStateNum in the signature, the ref and out positions in the results are
            // the same as in the seven-parameter variant. Index 1 is still nPageIndex, because
            // only ref and out values come back.
            nPageIndex = ((int)(results[1]));
            nRecordSetCount = ((int)(results[2]));
            nPageCount = ((int)(results[3]));
            // strErrMsg sits after the three ref values at index 4, since out parameters are
            // numbered in declaration order along with the ref parameters.
            strErrMsg = ((string)(results[4]));
            return ((byte[])(results[0]));
        }

        /// <summary>
        /// Forwards with a null userState. Completed subscribers then see null as the state for
        /// every call made this way.
        /// </summary>
        public void GetZJTechUserInfoBasicInfoManageDataSet_TempAsync(string strFilter, string strOrder, int nPageSize, int nPageIndex, int nRecordSetCount, int nPageCount)
        {
            this.GetZJTechUserInfoBasicInfoManageDataSet_TempAsync(strFilter, strOrder, nPageSize, nPageIndex, nRecordSetCount, nPageCount, null);
        }

        /// <summary>
        /// Paging values are passed by value here. Updated counts arrive only through the Completed
        /// event, not in the arguments.
        /// </summary>
        public void GetZJTechUserInfoBasicInfoManageDataSet_TempAsync(string strFilter, string strOrder, int nPageSize, int nPageIndex, int nRecordSetCount, int nPageCount, object userState)
        {
            // Lazily cached callback, separate from every other operation's callback field. Each
            // operation therefore completes through its own handler and event.
            if ((this.GetZJTechUserInfoBasicInfoManageDataSet_TempOperationCompleted == null))
            {
                this.GetZJTechUserInfoBasicInfoManageDataSet_TempOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetZJTechUserInfoBasicInfoManageDataSet_TempOperationCompleted);
            }
            // Starts the call without blocking. The cached callback is posted back with the
            // outcome when the response or an error arrives.
            this.InvokeAsync("GetZJTechUserInfoBasicInfoManageDataSet_Temp", new object[] {
                        strFilter,
                        strOrder,
                        nPageSize,
                        nPageIndex,
                        nRecordSetCount,
                        nPageCount}, this.GetZJTechUserInfoBasicInfoManageDataSet_TempOperationCompleted, userState);
        }

        /// <summary>
        /// Converts the base-class completion into this operation's own event args type, which
        /// keeps completions of different operations apart.
        /// </summary>
        private void OnGetZJTechUserInfoBasicInfoManageDataSet_TempOperationCompleted(object arg)
        {
            // Skips raising the event when it has no handlers, so an unobserved failure goes
            // unnoticed.
            if ((this.GetZJTechUserInfoBasicInfoManageDataSet_TempCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The results, error, cancelled flag and user state are handed over as received.
                // Interpreting them is left to the event args class.
                this.GetZJTechUserInfoBasicInfoManageDataSet_TempCompleted(this, new GetZJTechUserInfoBasicInfoManageDataSet_TempCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Paged list operation with the same six-parameter shape as the one above. Only the action
        /// URI and operation name differ, and both must match the service exactly.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetZJUserInfoBasicInfoManageDataSet", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")]
        public byte[] GetZJUserInfoBasicInfoManageDataSet(string strFilter, string strOrder, int nPageSize, ref int nPageIndex, ref int nRecordSetCount, ref int nPageCount, out string strErrMsg)
        {
            // The operation name passed to Invoke must match the method carrying this attribute,
            // because the base class looks up the SOAP metadata by that name.
            object[] results = this.Invoke("GetZJUserInfoBasicInfoManageDataSet", new object[] {
                        strFilter,
                        strOrder,
                        nPageSize,
                        nPageIndex,
                        nRecordSetCount,
                        nPageCount});
            // The values come back in the order nPageIndex, nRecordSetCount, nPageCount,
            // strErrMsg, at indexes 1 to 4. All three caller variables are overwritten even if the
            // service leaves them unchanged.
            nPageIndex = ((int)(results[1]));
            nRecordSetCount = ((int)(results[2]));
            nPageCount = ((int)(results[3]));
            strErrMsg = ((string)(results[4]));
            // Payload at index 0. The caller deserializes these bytes into whatever structure the
            // service encoded.
            return ((byte[])(results[0]));
        }

        /// <summary>
        /// Shorthand that supplies a null userState to the full overload.
        /// </summary>
        public void GetZJUserInfoBasicInfoManageDataSetAsync(string strFilter, string strOrder, int nPageSize, int nPageIndex, int nRecordSetCount, int nPageCount)
        {
            this.GetZJUserInfoBasicInfoManageDataSetAsync(strFilter, strOrder, nPageSize, nPageIndex, nRecordSetCount, nPageCount, null);
        }

        /// <summary>
        /// The three paging values are sent as a snapshot at call time. Changing the caller's
        /// variables afterwards has no effect on this request.
        /// </summary>
        public void GetZJUserInfoBasicInfoManageDataSetAsync(string strFilter, string strOrder, int nPageSize, int nPageIndex, int nRecordSetCount, int nPageCount, object userState)
        {
            // The callback is created once per proxy instance and shared by every asynchronous
            // call to this operation.
            if ((this.GetZJUserInfoBasicInfoManageDataSetOperationCompleted == null))
            {
                this.GetZJUserInfoBasicInfoManageDataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetZJUserInfoBasicInfoManageDataSetOperationCompleted);
            }
            // The request array matches the synchronous variant element for element, so both paths
            // send the same message.
            this.InvokeAsync("GetZJUserInfoBasicInfoManageDataSet", new object[] {
                        strFilter,
                        strOrder,
                        nPageSize,
                        nPageIndex,
                        nRecordSetCount,
                        nPageCount}, this.GetZJUserInfoBasicInfoManageDataSetOperationCompleted, userState);
        }

        /// <summary>
        /// Raises this operation's Completed event with the outcome of one asynchronous call.
        /// </summary>
        private void OnGetZJUserInfoBasicInfoManageDataSetOperationCompleted(object arg)
        {
            // A missing subscriber means the completed result is dropped silently.
            if ((this.GetZJUserInfoBasicInfoManageDataSetCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // A failure is reported through the Error property instead of being thrown, so
                // subscribers must check it before using the results.
                this.GetZJUserInfoBasicInfoManageDataSetCompleted(this, new GetZJUserInfoBasicInfoManageDataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// A single-record lookup with no paging. The response carries only the payload and the
        /// error message.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetZjCaseCorpUserInfoBasicDetailsDataSet", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")]
        public byte[] GetZjCaseCorpUserInfoBasicDetailsDataSet(string strCorpID, string strCorpName, string strFullCorpCode, out string strErrMsg)
        {
            // Three inputs are sent in declaration order. The out strErrMsg is not part of the
            // request.
            object[] results = this.Invoke("GetZjCaseCorpUserInfoBasicDetailsDataSet", new object[] {
                        strCorpID,
                        strCorpName,
                        strFullCorpCode});
            // With no ref parameters, the error message is the first value after the return value,
            // so it sits at index 1 instead of 4.
            strErrMsg = ((string)(results[1]));
            // Raw payload at index 0, returned as received.
            return ((byte[])(results[0]));
        }

        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void GetZjCaseCorpUserInfoBasicDetailsDataSetAsync(string strCorpID, string strCorpName, string strFullCorpCode)
        {
            this.GetZjCaseCorpUserInfoBasicDetailsDataSetAsync(strCorpID, strCorpName, strFullCorpCode, null);
        }

        /// <summary>
        /// Starts the lookup without blocking. The outcome arrives through this operation's
        /// Completed event.
        /// </summary>
        public void GetZjCaseCorpUserInfoBasicDetailsDataSetAsync(string strCorpID, string strCorpName, string strFullCorpCode, object userState)
        {
            // Creates this operation's completion callback on first use and reuses it afterwards.
            if ((this.GetZjCaseCorpUserInfoBasicDetailsDataSetOperationCompleted == null))
            {
                this.GetZjCaseCorpUserInfoBasicDetailsDataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetZjCaseCorpUserInfoBasicDetailsDataSetOperationCompleted);
            }
            // Uses the same three-element request as the synchronous method above.
            this.InvokeAsync("GetZjCaseCorpUserInfoBasicDetailsDataSet", new object[] {
                        strCorpID,
                        strCorpName,
                        strFullCorpCode}, this.GetZjCaseCorpUserInfoBasicDetailsDataSetOperationCompleted, userState);
        }

        /// <summary>
        /// Wraps the base-class completion in this operation's typed args and raises its event.
        /// </summary>
        private void OnGetZjCaseCorpUserInfoBasicDetailsDataSetOperationCompleted(object arg)
        {
            // Without a subscriber, the completion, including any error, goes unobserved.
            if ((this.GetZjCaseCorpUserInfoBasicDetailsDataSetCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, error, cancellation and user state are passed to the typed args object
                // exactly as received.
                this.GetZjCaseCorpUserInfoBasicDetailsDataSetCompleted(this, new GetZjCaseCorpUserInfoBasicDetailsDataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// A lookup keyed by four strings with no paging. Two of them carry card values sent side
        /// by side, and the service decides how to match them.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetZjCaseCorpUserProjectDetailsDataSet", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")]
        public byte[] GetZjCaseCorpUserProjectDetailsDataSet(string strUserName, string strIDTypeNum, string strIDCard, string strIDCard2, out string strErrMsg)
        {
            // The four inputs are sent in declaration order. An empty or null string still takes
            // its position in the array.
            object[] results = this.Invoke("GetZjCaseCorpUserProjectDetailsDataSet", new object[] {
                        strUserName,
                        strIDTypeNum,
                        strIDCard,
                        strIDCard2});
            // Only one out parameter exists, so the error message is at index 1.
            strErrMsg = ((string)(results[1]));
            // Returns the payload at index 0.
            return ((byte[])(results[0]));
        }

        /// <summary>
        /// Null userState shorthand.
        /// </summary>
        public void GetZjCaseCorpUserProjectDetailsDataSetAsync(string strUserName, string strIDTypeNum, string strIDCard, string strIDCard2)
        {
            this.GetZjCaseCorpUserProjectDetailsDataSetAsync(strUserName, strIDTypeNum, strIDCard, strIDCard2, null);
        }

        /// <summary>
        /// Non-blocking form of the lookup. Results are delivered only through the Completed event.
        /// </summary>
        public void GetZjCaseCorpUserProjectDetailsDataSetAsync(string strUserName, string strIDTypeNum, string strIDCard, string strIDCard2, object userState)
        {
            // The callback is allocated once and then cached for later calls.
            if ((this.GetZjCaseCorpUserProjectDetailsDataSetOperationCompleted == null))
            {
                this.GetZjCaseCorpUserProjectDetailsDataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetZjCaseCorpUserProjectDetailsDataSetOperationCompleted);
            }
            // The request has the same four elements as the synchronous method.
            this.InvokeAsync("GetZjCaseCorpUserProjectDetailsDataSet", new object[] {
                        strUserName,
                        strIDTypeNum,
                        strIDCard,
                        strIDCard2}, this.GetZjCaseCorpUserProjectDetailsDataSetOperationCompleted, userState);
        }

        /// <summary>
        /// Relays the completed call to subscribers of this operation's event.
        /// </summary>
        private void OnGetZjCaseCorpUserProjectDetailsDataSetOperationCompleted(object arg)
        {
            // Skips raising the event when no handler is attached.
            if ((this.GetZjCaseCorpUserProjectDetailsDataSetCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // A failed call still raises the event, with Error set.
                this.GetZjCaseCorpUserProjectDetailsDataSetCompleted(this, new GetZjCaseCorpUserProjectDetailsDataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// A single-key lookup. The response is the payload plus an error message.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetZjCaseCorpUserWorkAchDataSet", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")]
        public byte[] GetZjCaseCorpUserWorkAchDataSet(string strServerUserNum, out string strErrMsg)
        {
            // The only input is the single key. The out error message is not sent.
            object[] results = this.Invoke("GetZjCaseCorpUserWorkAchDataSet", new object[] {
                        strServerUserNum});
            // The error message is at index 1, directly after the payload.
            strErrMsg = ((string)(results[1]));
            // Returns the serialized payload as received.
            return ((byte[])(results[0]));
        }

        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void GetZjCaseCorpUserWorkAchDataSetAsync(string strServerUserNum)
        {
            this.GetZjCaseCorpUserWorkAchDataSetAsync(strServerUserNum, null);
        }

        /// <summary>
        /// Non-blocking variant. The outcome arrives through this operation's Completed event.
        /// </summary>
        public void GetZjCaseCorpUserWorkAchDataSetAsync(string strServerUserNum, object userState)
        {
            // Creates the completion callback on the first call and then reuses it.
            if ((this.GetZjCaseCorpUserWorkAchDataSetOperationCompleted == null))
            {
                this.GetZjCaseCorpUserWorkAchDataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetZjCaseCorpUserWorkAchDataSetOperationCompleted);
            }
            // Sends the same single-element request as the synchronous method.
            this.InvokeAsync("GetZjCaseCorpUserWorkAchDataSet", new object[] {
                        strServerUserNum}, this.GetZjCaseCorpUserWorkAchDataSetOperationCompleted, userState);
        }

        /// <summary>
        /// Turns the base-class completion into this operation's typed event.
        /// </summary>
        private void OnGetZjCaseCorpUserWorkAchDataSetOperationCompleted(object arg)
        {
            // If the event has no handler, the result is discarded.
            if ((this.GetZjCaseCorpUserWorkAchDataSetCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error and cancellation are passed on without being inspected.
                this.GetZjCaseCorpUserWorkAchDataSetCompleted(this, new GetZjCaseCorpUserWorkAchDataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Takes one identifier and returns a payload plus an error message. The same wrapped,
        /// literal, base64 conventions apply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ReadWyjzInfo", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")]
        public byte[] ReadWyjzInfo(string idcard, out string strErrMsg)
        {
            // Sends the idcard value as the only request element.
            object[] results = this.Invoke("ReadWyjzInfo", new object[] {
                        idcard});
            // The out error message comes back at index 1.
            strErrMsg = ((string)(results[1]));
            // The payload at index 0 is returned without being examined.
            return ((byte[])(results[0]));
        }

        /// <summary>
        /// Null userState shorthand.
        /// </summary>
        public void ReadWyjzInfoAsync(string idcard)
        {
            this.ReadWyjzInfoAsync(idcard, null);
        }

        /// <summary>
        /// Non-blocking form. The idcard value is captured into the request array when the call
        /// starts.
        /// </summary>
        public void ReadWyjzInfoAsync(string idcard, object userState)
        {
            // The callback is created once and then cached.
            if ((this.ReadWyjzInfoOperationCompleted == null))
            {
                this.ReadWyjzInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadWyjzInfoOperationCompleted);
            }
            // Single-element request, the same as the synchronous call.
            this.InvokeAsync("ReadWyjzInfo", new object[] {
                        idcard}, this.ReadWyjzInfoOperationCompleted, userState);
        }

        /// <summary>
        /// Raises ReadWyjzInfoCompleted for each finished asynchronous call.
        /// </summary>
        private void OnReadWyjzInfoOperationCompleted(object arg)
        {
            // Without a handler, the outcome is silently dropped.
            if ((this.ReadWyjzInfoCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw results are passed on. Failures show up in Error rather than as an
                // exception.
                this.ReadWyjzInfoCompleted(this, new ReadWyjzInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Paged list operation that takes a state number first, as in the other seven-parameter
        /// variants.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetZjCaseProjectBasicInfoManageDataSet", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")]
        public byte[] GetZjCaseProjectBasicInfoManageDataSet(string strStateNum, string strFilter, string strOrder, int nPageSize, ref int nPageIndex, ref int nRecordSetCount, ref int nPageCount, out string strErrMsg)
        {
            // strStateNum leads the request, followed by the filter, the order, the page size and
            // the three ref paging values.
            object[] results = this.Invoke("GetZjCaseProjectBasicInfoManageDataSet", new object[] {
                        strStateNum,
                        strFilter,
                        strOrder,
                        nPageSize,
                        nPageIndex,
                        nRecordSetCount,
                        nPageCount});
            // The ref values come back at indexes 1 to 3 in declaration order. strStateNum is
            // input only, so it takes no slot in the results.
            nPageIndex = ((int)(results[1]));
            nRecordSetCount = ((int)(results[2]));
            nPageCount = ((int)(results[3]));
            // The error message follows the paging values at index 4.
            strErrMsg = ((string)(results[4]));
            // Returns the payload at index 0.
            return ((byte[])(results[0]));
        }

        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void GetZjCaseProjectBasicInfoManageDataSetAsync(string strStateNum, string strFilter, string strOrder, int nPageSize, int nPageIndex, int nRecordSetCount, int nPageCount)
        {
            this.GetZjCaseProjectBasicInfoManageDataSetAsync(strStateNum, strFilter, strOrder, nPageSize, nPageIndex, nRecordSetCount, nPageCount, null);
        }

        /// <summary>
        /// Paging values are sent by value. The service's updated counts are visible only through
        /// the Completed event.
        /// </summary>
        public void GetZjCaseProjectBasicInfoManageDataSetAsync(string strStateNum, string strFilter, string strOrder, int nPageSize, int nPageIndex, int nRecordSetCount, int nPageCount, object userState)
        {
            // Lazily created, cached callback for this operation.
            if ((this.GetZjCaseProjectBasicInfoManageDataSetOperationCompleted == null))
            {
                this.GetZjCaseProjectBasicInfoManageDataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetZjCaseProjectBasicInfoManageDataSetOperationCompleted);
            }
            // Seven-element request, matching the synchronous method's order.
            this.InvokeAsync("GetZjCaseProjectBasicInfoManageDataSet", new object[] {
                        strStateNum,
                        strFilter,
                        strOrder,
                        nPageSize,
                        nPageIndex,
                        nRecordSetCount,
                        nPageCount}, this.GetZjCaseProjectBasicInfoManageDataSetOperationCompleted, userState);
        }

        /// <summary>
        /// Adapts the base-class completion to this operation's event.
        /// </summary>
        private void OnGetZjCaseProjectBasicInfoManageDataSetOperationCompleted(object arg)
        {
            // No subscriber means no notification and a lost result.
            if ((this.GetZjCaseProjectBasicInfoManageDataSetCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands over the results, error, cancelled flag and user state unchanged.
                this.GetZjCaseProjectBasicInfoManageDataSetCompleted(this, new GetZjCaseProjectBasicInfoManageDataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// A single-key lookup without paging.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetZjCaseProjectUserDetailsDataSet", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")]
        public byte[] GetZjCaseProjectUserDetailsDataSet(string strServerPrjNum, out string strErrMsg)
        {
            // The single input is the only request element.
            object[] results = this.Invoke("GetZjCaseProjectUserDetailsDataSet", new object[] {
                        strServerPrjNum});
            // The error message is at index 1, because no ref parameters come before it.
            strErrMsg = ((string)(results[1]));
            // Returns the payload at index 0.
            return ((byte[])(results[0]));
        }

        /// <summary>
        /// Null userState shorthand.
        /// </summary>
        public void GetZjCaseProjectUserDetailsDataSetAsync(string strServerPrjNum)
        {
            this.GetZjCaseProjectUserDetailsDataSetAsync(strServerPrjNum, null);
        }

        /// <summary>
        /// Non-blocking variant that reports only through its Completed event.
        /// </summary>
        public void GetZjCaseProjectUserDetailsDataSetAsync(string strServerPrjNum, object userState)
        {
            // Creates the callback on first use, then reuses it.
            if ((this.GetZjCaseProjectUserDetailsDataSetOperationCompleted == null))
            {
                this.GetZjCaseProjectUserDetailsDataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetZjCaseProjectUserDetailsDataSetOperationCompleted);
            }
            // The request matches the synchronous call.
            this.InvokeAsync("GetZjCaseProjectUserDetailsDataSet", new object[] {
                        strServerPrjNum}, this.GetZjCaseProjectUserDetailsDataSetOperationCompleted, userState);
        }

        /// <summary>
        /// Raises this operation's typed Completed event.
        /// </summary>
        private void OnGetZjCaseProjectUserDetailsDataSetOperationCompleted(object arg)
        {
            // Skipped when nobody listens.
            if ((this.GetZjCaseProjectUserDetailsDataSetCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Errors arrive in the Error property rather than being thrown.
                this.GetZjCaseProjectUserDetailsDataSetCompleted(this, new GetZjCaseProjectUserDetailsDataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Paged list operation with a state number, using the same seven-parameter contract.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetZjCaseBargainPrjInfoManageDataSet", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")]
        public byte[] GetZjCaseBargainPrjInfoManageDataSet(string strStateNum, string strFilter, string strOrder, int nPageSize, ref int nPageIndex, ref int nRecordSetCount, ref int nPageCount, out string strErrMsg)
        {
            // strStateNum first, then the filter, the order, the page size and the three ref
            // paging values, in signature order.
            object[] results = this.Invoke("GetZjCaseBargainPrjInfoManageDataSet", new object[] {
                        strStateNum,
                        strFilter,
                        strOrder,
                        nPageSize,
                        nPageIndex,
                        nRecordSetCount,
                        nPageCount});
            // The service's paging values overwrite the caller's at indexes 1 to 3.
            nPageIndex = ((int)(results[1]));
            nRecordSetCount = ((int)(results[2]));
            nPageCount = ((int)(results[3]));
            // The error message is at index 4.
            strErrMsg = ((string)(results[4]));
            // Returns the payload at index 0.
            return ((byte[])(results[0]));
        }

        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void GetZjCaseBargainPrjInfoManageDataSetAsync(string strStateNum, string strFilter, string strOrder, int nPageSize, int nPageIndex, int nRecordSetCount, int nPageCount)
        {
            this.GetZjCaseBargainPrjInfoManageDataSetAsync(strStateNum, strFilter, strOrder, nPageSize, nPageIndex, nRecordSetCount, nPageCount, null);
        }

        /// <summary>
        /// Non-blocking variant. Paging values are sent by value.
        /// </summary>
        public void GetZjCaseBargainPrjInfoManageDataSetAsync(string strStateNum, string strFilter, string strOrder, int nPageSize, int nPageIndex, int nRecordSetCount, int nPageCount, object userState)
        {
            // Creates the cached callback on first use.
            if ((this.GetZjCaseBargainPrjInfoManageDataSetOperationCompleted == null))
            {
                this.GetZjCaseBargainPrjInfoManageDataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetZjCaseBargainPrjInfoManageDataSetOperationCompleted);
            }
            // Same seven-element request as the synchronous call.
            this.InvokeAsync("GetZjCaseBargainPrjInfoManageDataSet", new object[] {
                        strStateNum,
                        strFilter,
                        strOrder,
                        nPageSize,
                        nPageIndex,
                        nRecordSetCount,
                        nPageCount}, this.GetZjCaseBargainPrjInfoManageDataSetOperationCompleted, userState);
        }

        /// <summary>
        /// Converts the completion into this operation's typed event.
        /// </summary>
        private void OnGetZjCaseBargainPrjInfoManageDataSetOperationCompleted(object arg)
        {
            // The completion is dropped when the event has no handlers.
            if ((this.GetZjCaseBargainPrjInfoManageDataSetCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the outcome through unchanged.
                this.GetZjCaseBargainPrjInfoManageDataSetCompleted(this, new GetZjCaseBargainPrjInfoManageDataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Paged list operation without a state number, like the other six-parameter variants.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetZJCaseWyjzUserInfo", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")]
        public byte[] GetZJCaseWyjzUserInfo(string strFilter, string strOrder, int nPageSize, ref int nPageIndex, ref int nRecordSetCount, ref int nPageCount, out string strErrMsg)
        {
            // The request holds strFilter, strOrder, nPageSize and the three ref paging values.
            object[] results = this.Invoke("GetZJCaseWyjzUserInfo", new object[] {
                        strFilter,
                        strOrder,
                        nPageSize,
                        nPageIndex,
                        nRecordSetCount,
                        nPageCount});
            // The paging values are overwritten from indexes 1 to 3.
            nPageIndex = ((int)(results[1]));
            nRecordSetCount = ((int)(results[2]));
            nPageCount = ((int)(results[3]));
            // The error message comes back at index 4.
            strErrMsg = ((string)(results[4]));
            // Returns the payload at index 0.
            return ((byte[])(results[0]));
        }

        /// <summary>
        /// Null userState shorthand.
        /// </summary>
        public void GetZJCaseWyjzUserInfoAsync(string strFilter, string strOrder, int nPageSize, int nPageIndex, int nRecordSetCount, int nPageCount)
        {
            this.GetZJCaseWyjzUserInfoAsync(strFilter, strOrder, nPageSize, nPageIndex, nRecordSetCount, nPageCount, null);
        }

        /// <summary>
        /// Non-blocking form. The service's updated paging values reach the caller only through the
        /// event args.
        /// </summary>
        public void GetZJCaseWyjzUserInfoAsync(string strFilter, string strOrder, int nPageSize, int nPageIndex, int nRecordSetCount, int nPageCount, object userState)
        {
            // Creates the cached callback on first use.
            if ((this.GetZJCaseWyjzUserInfoOperationCompleted == null))
            {
                this.GetZJCaseWyjzUserInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetZJCaseWyjzUserInfoOperationCompleted);
            }
            // The request matches the synchronous call element for element.
            this.InvokeAsync("GetZJCaseWyjzUserInfo", new object[] {
                        strFilter,
                        strOrder,
                        nPageSize,
                        nPageIndex,
                        nRecordSetCount,
                        nPageCount}, this.GetZJCaseWyjzUserInfoOperationCompleted, userState);
        }

        /// <summary>
        /// Raises GetZJCaseWyjzUserInfoCompleted once per finished call.
        /// </summary>
        private void OnGetZJCaseWyjzUserInfoOperationCompleted(object arg)
        {
            // Without a subscriber, the outcome is lost.
            if ((this.GetZJCaseWyjzUserInfoCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The outcome is forwarded without inspection.
                this.GetZJCaseWyjzUserInfoCompleted(this, new GetZJCaseWyjzUserInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Takes no inputs. The request is an empty wrapper element, and the response still carries
        /// a payload and an error message.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetZjCaseWyjzDataSet", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")]
        public byte[] GetZjCaseWyjzDataSet(out string strErrMsg)
        {
            // An empty array is passed because the operation has no input parameters. A null array
            // would not describe an empty parameter list.
            object[] results = this.Invoke("GetZjCaseWyjzDataSet", new object[0]);
            // The out error message is at index 1.
            strErrMsg = ((string)(results[1]));
            // Returns the payload at index 0.
            return ((byte[])(results[0]));
        }

        /// <summary>
        /// Parameterless form that forwards a null userState.
        /// </summary>
        public void GetZjCaseWyjzDataSetAsync()
        {
            this.GetZjCaseWyjzDataSetAsync(null);
        }

        /// <summary>
        /// Non-blocking variant. userState is the only argument that flows through to the
        /// completion.
        /// </summary>
        public void GetZjCaseWyjzDataSetAsync(object userState)
        {
            // Creates the cached callback on first use.
            if ((this.GetZjCaseWyjzDataSetOperationCompleted == null))
            {
                this.GetZjCaseWyjzDataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetZjCaseWyjzDataSetOperationCompleted);
            }
            // The request array is empty, just as in the synchronous call.
            this.InvokeAsync("GetZjCaseWyjzDataSet", new object[0], this.GetZjCaseWyjzDataSetOperationCompleted, userState);
        }

        /// <summary>
        /// Raises GetZjCaseWyjzDataSetCompleted for each finished call.
        /// </summary>
        private void OnGetZjCaseWyjzDataSetOperationCompleted(object arg)
        {
            // The completion is dropped when no handler is attached.
            if ((this.GetZjCaseWyjzDataSetCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, error, cancellation and user state are passed on unchanged.
                this.GetZjCaseWyjzDataSetCompleted(this, new GetZjCaseWyjzDataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }

}

namespace Epdm.OperationLogic.ZJCaseWebService {

    public partial class ZJCaseWebService {

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetZjRegUserImg", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public byte[] GetZjRegUserImg(string strPersonName, string strIDCard, string strIDCard2, out string strErrMsg) {
            // This method has no explicit return attribute, but XmlSerializer maps a byte array to
            // base64Binary by default, so the payload is encoded the same way as in the other
            // operations. It has no asynchronous pair, so callers can only use the blocking form.
            // Three inputs are sent in declaration order, and the out error message is not sent.
            object[] results = this.Invoke("GetZjRegUserImg", new object[] {
                        strPersonName,
                        strIDCard,
                        strIDCard2});
            // With one out parameter, the error message is at index 1.
            strErrMsg = ((string)(results[1]));
            // Returns the payload at index 0 as received.
            return ((byte[])(results[0]));
        }
    }
}
