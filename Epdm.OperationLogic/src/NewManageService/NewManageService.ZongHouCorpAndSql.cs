/*
 * Client proxy calls for certificate province and print totals, paged listing, editing, export,
 * import and deletion of ZongHouCorp records, free-form SQL execution and day-setup settings on a
 * remote management service. Every operation follows one pattern. A blocking method calls Invoke
 * and unpacks the response array by position, and a short async overload forwards a null
 * userState. The full async overload creates a per-operation SendOrPostCallback on first use and
 * calls InvokeAsync. An On...OperationCompleted handler then wraps the library's completion
 * arguments into the operation's typed event arguments. Totals and listings travel as
 * base64-encoded byte arrays that the caller must decode.
 */
namespace Epdm.OperationLogic.NewManageService {
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    public partial class NewManageService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public void CertProvinceAptitudeTotalAsync(string strUserID, string strLoginInfo, string strBeginTime, string strEndTime, string strCertTypeNum, string strProvinceNum, object userState) {
            // The callback is created once per proxy instance and then reused, so concurrent
            // CertProvinceAptitudeTotal calls share one delegate and are told apart only by
            // userState.
            if ((this.CertProvinceAptitudeTotalOperationCompleted == null)) {
                this.CertProvinceAptitudeTotalOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCertProvinceAptitudeTotalOperationCompleted);
            }
            // The six inputs must keep the order of the blocking method's parameters, because the
            // library maps array positions onto request elements by that parameter list.
            this.InvokeAsync("CertProvinceAptitudeTotal", new object[] {
                        strUserID,
                        strLoginInfo,
                        strBeginTime,
                        strEndTime,
                        strCertTypeNum,
                        strProvinceNum}, this.CertProvinceAptitudeTotalOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs through the synchronization context captured by the async call; with no subscriber,
        /// the totals and any error are discarded.
        /// </summary>
        private void OnCertProvinceAptitudeTotalOperationCompleted(object arg) {
            if ((this.CertProvinceAptitudeTotalCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CertProvinceAptitudeTotalCompleted(this, new CertProvinceAptitudeTotalCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/CertProvinceAptitudeTotal2", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] CertProvinceAptitudeTotal2(string strUserID, string strLoginInfo, string strBeginTime, string strEndTime, string strCertTypeNum, string strProvinceNum, string strCityNum, out string strErrMsg) {
            // Same request as CertProvinceAptitudeTotal plus a seventh element, strCityNum; out
            // parameters are not part of the request, so strErrMsg is never sent.
            object[] results = this.Invoke("CertProvinceAptitudeTotal2", new object[] {
                        strUserID,
                        strLoginInfo,
                        strBeginTime,
                        strEndTime,
                        strCertTypeNum,
                        strProvinceNum,
                        strCityNum});
            // The string at index 1 is the sole out value; the byte array at index 0 arrived as
            // base64 text and is already decoded to raw bytes, which the caller must interpret
            // itself.
            strErrMsg = ((string)(results[1]));
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void CertProvinceAptitudeTotal2Async(string strUserID, string strLoginInfo, string strBeginTime, string strEndTime, string strCertTypeNum, string strProvinceNum, string strCityNum) {
            // Forwards a null userState; several such calls can be pending at once, but their
            // completions cannot be matched to requests by state.
            this.CertProvinceAptitudeTotal2Async(strUserID, strLoginInfo, strBeginTime, strEndTime, strCertTypeNum, strProvinceNum, strCityNum, null);
        }
        
        /// <remarks/>
        public void CertProvinceAptitudeTotal2Async(string strUserID, string strLoginInfo, string strBeginTime, string strEndTime, string strCertTypeNum, string strProvinceNum, string strCityNum, object userState) {
            // Created only on first use, so a proxy that never calls this operation never
            // allocates the delegate.
            if ((this.CertProvinceAptitudeTotal2OperationCompleted == null)) {
                this.CertProvinceAptitudeTotal2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnCertProvinceAptitudeTotal2OperationCompleted);
            }
            // Only the seven inputs are sent; the byte array and error message reach the caller
            // through CertProvinceAptitudeTotal2Completed.
            this.InvokeAsync("CertProvinceAptitudeTotal2", new object[] {
                        strUserID,
                        strLoginInfo,
                        strBeginTime,
                        strEndTime,
                        strCertTypeNum,
                        strProvinceNum,
                        strCityNum}, this.CertProvinceAptitudeTotal2OperationCompleted, userState);
        }
        
        /// <summary>
        /// Testing the event for null prevents a NullReferenceException when the result arrives
        /// with no subscriber.
        /// </summary>
        private void OnCertProvinceAptitudeTotal2OperationCompleted(object arg) {
            if ((this.CertProvinceAptitudeTotal2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CertProvinceAptitudeTotal2Completed(this, new CertProvinceAptitudeTotal2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/CertPrintNumberProvinceTotal", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] CertPrintNumberProvinceTotal(string strUserID, string strLoginInfo, string strBeginTime, string strEndTime, string strCertTypeNumList, int nType, string strProvinceNum, out string strErrMsg) {
            // nType goes out as an integer element, unlike the string filters around it;
            // strCertTypeNumList is sent as one string, so its list format is set by the caller
            // and the server.
            object[] results = this.Invoke("CertPrintNumberProvinceTotal", new object[] {
                        strUserID,
                        strLoginInfo,
                        strBeginTime,
                        strEndTime,
                        strCertTypeNumList,
                        nType,
                        strProvinceNum});
            // A null entry at index 0 passes the byte[] cast as null, so callers should test the
            // array before reading it.
            strErrMsg = ((string)(results[1]));
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void CertPrintNumberProvinceTotalAsync(string strUserID, string strLoginInfo, string strBeginTime, string strEndTime, string strCertTypeNumList, int nType, string strProvinceNum) {
            // Null-userState overload; the seven inputs pass through unchanged, including the
            // integer nType.
            this.CertPrintNumberProvinceTotalAsync(strUserID, strLoginInfo, strBeginTime, strEndTime, strCertTypeNumList, nType, strProvinceNum, null);
        }
        
        /// <remarks/>
        public void CertPrintNumberProvinceTotalAsync(string strUserID, string strLoginInfo, string strBeginTime, string strEndTime, string strCertTypeNumList, int nType, string strProvinceNum, object userState) {
            // One callback per proxy instance, built on first use.
            if ((this.CertPrintNumberProvinceTotalOperationCompleted == null)) {
                this.CertPrintNumberProvinceTotalOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCertPrintNumberProvinceTotalOperationCompleted);
            }
            // nType keeps its sixth position here as in the blocking call, since the request is
            // built from the same parameter order.
            this.InvokeAsync("CertPrintNumberProvinceTotal", new object[] {
                        strUserID,
                        strLoginInfo,
                        strBeginTime,
                        strEndTime,
                        strCertTypeNumList,
                        nType,
                        strProvinceNum}, this.CertPrintNumberProvinceTotalOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the results, error, cancellation flag and user state into
        /// CertPrintNumberProvinceTotalCompletedEventArgs before raising the event.
        /// </summary>
        private void OnCertPrintNumberProvinceTotalOperationCompleted(object arg) {
            if ((this.CertPrintNumberProvinceTotalCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CertPrintNumberProvinceTotalCompleted(this, new CertPrintNumberProvinceTotalCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/CertPrintProvinceTotal", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] CertPrintProvinceTotal(string strUserID, string strLoginInfo, string strBeginTime, string strEndTime, string strCertTypeNumList, string strProvinceNum, out string strErrMsg) {
            // Like CertPrintNumberProvinceTotal without nType: six string inputs, decoded bytes
            // back at index 0 and the error message at index 1.
            object[] results = this.Invoke("CertPrintProvinceTotal", new object[] {
                        strUserID,
                        strLoginInfo,
                        strBeginTime,
                        strEndTime,
                        strCertTypeNumList,
                        strProvinceNum});
            // The server's error text is assigned as it arrives and never throws, so callers must
            // read it themselves.
            strErrMsg = ((string)(results[1]));
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void CertPrintProvinceTotalAsync(string strUserID, string strLoginInfo, string strBeginTime, string strEndTime, string strCertTypeNumList, string strProvinceNum) {
            // Sends a null userState, so concurrent calls of this overload cannot be told apart on
            // completion.
            this.CertPrintProvinceTotalAsync(strUserID, strLoginInfo, strBeginTime, strEndTime, strCertTypeNumList, strProvinceNum, null);
        }
        
        /// <remarks/>
        public void CertPrintProvinceTotalAsync(string strUserID, string strLoginInfo, string strBeginTime, string strEndTime, string strCertTypeNumList, string strProvinceNum, object userState) {
            if ((this.CertPrintProvinceTotalOperationCompleted == null)) {
                this.CertPrintProvinceTotalOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCertPrintProvinceTotalOperationCompleted);
            }
            // The completion event receives the whole results array, so a handler finds the bytes
            // and error message at the same positions 0 and 1 as the blocking method.
            this.InvokeAsync("CertPrintProvinceTotal", new object[] {
                        strUserID,
                        strLoginInfo,
                        strBeginTime,
                        strEndTime,
                        strCertTypeNumList,
                        strProvinceNum}, this.CertPrintProvinceTotalOperationCompleted, userState);
        }
        
        /// <summary>
        /// With no subscriber, the outcome, including a failure, is silently dropped.
        /// </summary>
        private void OnCertPrintProvinceTotalOperationCompleted(object arg) {
            if ((this.CertPrintProvinceTotalCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CertPrintProvinceTotalCompleted(this, new CertPrintProvinceTotalCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/GetZongHouCorpDataSet", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetZongHouCorpDataSet(string strUserID, string strLoginInfo, string strFilter, int nPageSize, ref int nPageIndex, ref int nRecordSetCount, ref int nPageCount, out string strErrMsg) {
            // The three ref counters are sent with their current values and then overwritten from
            // the response, so the caller's variables change even on a plain read; nPageSize is
            // sent but never written back.
            object[] results = this.Invoke("GetZongHouCorpDataSet", new object[] {
                        strUserID,
                        strLoginInfo,
                        strFilter,
                        nPageSize,
                        nPageIndex,
                        nRecordSetCount,
                        nPageCount});
            // Ref values follow the return in declaration order: for a response array {bytes, 2,
            // 57, 3, msg}, nPageIndex becomes 2, nRecordSetCount 57, nPageCount 3 and strErrMsg
            // msg.
            nPageIndex = ((int)(results[1]));
            nRecordSetCount = ((int)(results[2]));
            nPageCount = ((int)(results[3]));
            // The int unboxings above throw if any counter comes back null, before strErrMsg is
            // assigned.
            strErrMsg = ((string)(results[4]));
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void GetZongHouCorpDataSetAsync(string strUserID, string strLoginInfo, string strFilter, int nPageSize, int nPageIndex, int nRecordSetCount, int nPageCount) {
            // The async overloads take the counters by value, so the caller's variables are never
            // updated; the new counts appear only in the results passed to
            // GetZongHouCorpDataSetCompleted.
            this.GetZongHouCorpDataSetAsync(strUserID, strLoginInfo, strFilter, nPageSize, nPageIndex, nRecordSetCount, nPageCount, null);
        }
        
        /// <remarks/>
        public void GetZongHouCorpDataSetAsync(string strUserID, string strLoginInfo, string strFilter, int nPageSize, int nPageIndex, int nRecordSetCount, int nPageCount, object userState) {
            if ((this.GetZongHouCorpDataSetOperationCompleted == null)) {
                this.GetZongHouCorpDataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetZongHouCorpDataSetOperationCompleted);
            }
            // The counters are sent in the same positions as in the blocking call so that the
            // request elements line up.
            this.InvokeAsync("GetZongHouCorpDataSet", new object[] {
                        strUserID,
                        strLoginInfo,
                        strFilter,
                        nPageSize,
                        nPageIndex,
                        nRecordSetCount,
                        nPageCount}, this.GetZongHouCorpDataSetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes the results through unchanged: a handler finds the bytes at 0, the three counters
        /// at 1 to 3 and the error at 4.
        /// </summary>
        private void OnGetZongHouCorpDataSetOperationCompleted(object arg) {
            if ((this.GetZongHouCorpDataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetZongHouCorpDataSetCompleted(this, new GetZongHouCorpDataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/UpdateZongHouCorpBasicInfo", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateZongHouCorpBasicInfo(string strUserID, string strLoginInfo, ref string strCorpID, string strCorpName, string strCorpCode, ref int nSortNum, out string strErrMsg) {
            // strCorpID and nSortNum are ref, so their current values go to the server and are
            // replaced by what it returns; the caller ends up holding the server's ID and sort
            // number.
            object[] results = this.Invoke("UpdateZongHouCorpBasicInfo", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCorpID,
                        strCorpName,
                        strCorpCode,
                        nSortNum});
            // Mapping: results[1] to strCorpID, results[2] to nSortNum, results[3] to strErrMsg,
            // with the boolean at 0; a null at index 2 makes the int unboxing throw.
            strCorpID = ((string)(results[1]));
            nSortNum = ((int)(results[2]));
            strErrMsg = ((string)(results[3]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateZongHouCorpBasicInfoAsync(string strUserID, string strLoginInfo, string strCorpID, string strCorpName, string strCorpCode, int nSortNum) {
            // The ID and sort number are passed by value here, so nothing the server returns is
            // written back to the caller's variables.
            this.UpdateZongHouCorpBasicInfoAsync(strUserID, strLoginInfo, strCorpID, strCorpName, strCorpCode, nSortNum, null);
        }
        
        /// <remarks/>
        public void UpdateZongHouCorpBasicInfoAsync(string strUserID, string strLoginInfo, string strCorpID, string strCorpName, string strCorpCode, int nSortNum, object userState) {
            // One callback serves every asynchronous update on this instance, built on first use.
            if ((this.UpdateZongHouCorpBasicInfoOperationCompleted == null)) {
                this.UpdateZongHouCorpBasicInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateZongHouCorpBasicInfoOperationCompleted);
            }
            // Any ID or sort number the server returns reaches the caller only through
            // UpdateZongHouCorpBasicInfoCompleted.
            this.InvokeAsync("UpdateZongHouCorpBasicInfo", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCorpID,
                        strCorpName,
                        strCorpCode,
                        nSortNum}, this.UpdateZongHouCorpBasicInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises UpdateZongHouCorpBasicInfoCompleted only when it has subscribers; otherwise the
        /// returned ID is lost.
        /// </summary>
        private void OnUpdateZongHouCorpBasicInfoOperationCompleted(object arg) {
            if ((this.UpdateZongHouCorpBasicInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateZongHouCorpBasicInfoCompleted(this, new UpdateZongHouCorpBasicInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/ExportZongHouCorpDataSet", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] ExportZongHouCorpDataSet(string strUserID, string strLoginInfo, out string strErrMsg) {
            // Sends only the user ID and login information, with no filter or paging, and returns
            // the whole export as decoded bytes.
            object[] results = this.Invoke("ExportZongHouCorpDataSet", new object[] {
                        strUserID,
                        strLoginInfo});
            // Error text at index 1 and the export bytes at index 0, matching the other
            // byte-returning calls.
            strErrMsg = ((string)(results[1]));
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void ExportZongHouCorpDataSetAsync(string strUserID, string strLoginInfo) {
            // Null userState, so this export cannot be singled out when several are pending.
            this.ExportZongHouCorpDataSetAsync(strUserID, strLoginInfo, null);
        }
        
        /// <remarks/>
        public void ExportZongHouCorpDataSetAsync(string strUserID, string strLoginInfo, object userState) {
            // Callback created on first use and reused for every later export on this instance.
            if ((this.ExportZongHouCorpDataSetOperationCompleted == null)) {
                this.ExportZongHouCorpDataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExportZongHouCorpDataSetOperationCompleted);
            }
            // The export bytes come back only through ExportZongHouCorpDataSetCompleted.
            this.InvokeAsync("ExportZongHouCorpDataSet", new object[] {
                        strUserID,
                        strLoginInfo}, this.ExportZongHouCorpDataSetOperationCompleted, userState);
        }
        
        /// <summary>
        /// A completion with no subscriber discards the exported data.
        /// </summary>
        private void OnExportZongHouCorpDataSetOperationCompleted(object arg) {
            if ((this.ExportZongHouCorpDataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExportZongHouCorpDataSetCompleted(this, new ExportZongHouCorpDataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/ImportZongHouCorpBasicInfo", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ImportZongHouCorpBasicInfo(string strUserID, string strLoginInfo, System.Data.DataSet ds, out string strErrMsg) {
            // The DataSet is serialized into the request as XML, so request size grows with its
            // rows; ds is not ref, so any change the server makes to it never comes back.
            object[] results = this.Invoke("ImportZongHouCorpBasicInfo", new object[] {
                        strUserID,
                        strLoginInfo,
                        ds});
            // The outcome is only the boolean at 0 and the message at 1; rows are not echoed.
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void ImportZongHouCorpBasicInfoAsync(string strUserID, string strLoginInfo, System.Data.DataSet ds) {
            // Forwards a null userState with the same DataSet instance.
            this.ImportZongHouCorpBasicInfoAsync(strUserID, strLoginInfo, ds, null);
        }
        
        /// <remarks/>
        public void ImportZongHouCorpBasicInfoAsync(string strUserID, string strLoginInfo, System.Data.DataSet ds, object userState) {
            // Shared callback, created on the first asynchronous import.
            if ((this.ImportZongHouCorpBasicInfoOperationCompleted == null)) {
                this.ImportZongHouCorpBasicInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnImportZongHouCorpBasicInfoOperationCompleted);
            }
            // The DataSet is serialized as in the blocking call, and the outcome arrives through
            // ImportZongHouCorpBasicInfoCompleted.
            this.InvokeAsync("ImportZongHouCorpBasicInfo", new object[] {
                        strUserID,
                        strLoginInfo,
                        ds}, this.ImportZongHouCorpBasicInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the boolean and message results into ImportZongHouCorpBasicInfoCompletedEventArgs.
        /// </summary>
        private void OnImportZongHouCorpBasicInfoOperationCompleted(object arg) {
            if ((this.ImportZongHouCorpBasicInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ImportZongHouCorpBasicInfoCompleted(this, new ImportZongHouCorpBasicInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/DeleteZongHouCorpBasicInfo", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteZongHouCorpBasicInfo(string strUserID, string strLoginInfo, string strID, out string strErrMsg) {
            // Deletes by the single strID string; only a boolean and an error message come back.
            object[] results = this.Invoke("DeleteZongHouCorpBasicInfo", new object[] {
                        strUserID,
                        strLoginInfo,
                        strID});
            // No ref parameters, so strID is not echoed; index 1 is just the error text.
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteZongHouCorpBasicInfoAsync(string strUserID, string strLoginInfo, string strID) {
            // Null userState overload.
            this.DeleteZongHouCorpBasicInfoAsync(strUserID, strLoginInfo, strID, null);
        }
        
        /// <remarks/>
        public void DeleteZongHouCorpBasicInfoAsync(string strUserID, string strLoginInfo, string strID, object userState) {
            // Built once per proxy instance.
            if ((this.DeleteZongHouCorpBasicInfoOperationCompleted == null)) {
                this.DeleteZongHouCorpBasicInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteZongHouCorpBasicInfoOperationCompleted);
            }
            // The three inputs keep the blocking method's order so the request elements match.
            this.InvokeAsync("DeleteZongHouCorpBasicInfo", new object[] {
                        strUserID,
                        strLoginInfo,
                        strID}, this.DeleteZongHouCorpBasicInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Skipped when no handler is attached, which also hides any delete error.
        /// </summary>
        private void OnDeleteZongHouCorpBasicInfoOperationCompleted(object arg) {
            if ((this.DeleteZongHouCorpBasicInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteZongHouCorpBasicInfoCompleted(this, new DeleteZongHouCorpBasicInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/OpenSQL", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] OpenSQL(string strUserID, string strLoginInfo, string strSQL, out string strErrMsg) {
            // strSQL is sent as plain text and this method does nothing to it; the result set
            // comes back as bytes at index 0 that the caller must decode.
            object[] results = this.Invoke("OpenSQL", new object[] {
                        strUserID,
                        strLoginInfo,
                        strSQL});
            // An error the server reports in strErrMsg does not throw; only SOAP faults and
            // transport failures raise exceptions from Invoke.
            strErrMsg = ((string)(results[1]));
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void OpenSQLAsync(string strUserID, string strLoginInfo, string strSQL) {
            // Null userState, so concurrent queries cannot be matched to their completions by
            // state.
            this.OpenSQLAsync(strUserID, strLoginInfo, strSQL, null);
        }
        
        /// <remarks/>
        public void OpenSQLAsync(string strUserID, string strLoginInfo, string strSQL, object userState) {
            // The callback delegate is created on the first asynchronous query.
            if ((this.OpenSQLOperationCompleted == null)) {
                this.OpenSQLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnOpenSQLOperationCompleted);
            }
            // The SQL text goes out unchanged, exactly as in the blocking call.
            this.InvokeAsync("OpenSQL", new object[] {
                        strUserID,
                        strLoginInfo,
                        strSQL}, this.OpenSQLOperationCompleted, userState);
        }
        
        /// <summary>
        /// The query bytes reach the caller only if OpenSQLCompleted has a subscriber.
        /// </summary>
        private void OnOpenSQLOperationCompleted(object arg) {
            if ((this.OpenSQLCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.OpenSQLCompleted(this, new OpenSQLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/ExecSQL", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ExecSQL(string strUserID, string strLoginInfo, string strSQL, out string strErrMsg) {
            // Same request shape as OpenSQL, but the reply is only a boolean and an error message,
            // with no row data.
            object[] results = this.Invoke("ExecSQL", new object[] {
                        strUserID,
                        strLoginInfo,
                        strSQL});
            // The boolean is unboxed last; a null at index 0 throws after strErrMsg is already
            // set.
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void ExecSQLAsync(string strUserID, string strLoginInfo, string strSQL) {
            // Forwards a null userState.
            this.ExecSQLAsync(strUserID, strLoginInfo, strSQL, null);
        }
        
        /// <remarks/>
        public void ExecSQLAsync(string strUserID, string strLoginInfo, string strSQL, object userState) {
            // Created once and reused for all asynchronous statements on this instance.
            if ((this.ExecSQLOperationCompleted == null)) {
                this.ExecSQLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExecSQLOperationCompleted);
            }
            // The outcome comes back through ExecSQLCompleted.
            this.InvokeAsync("ExecSQL", new object[] {
                        strUserID,
                        strLoginInfo,
                        strSQL}, this.ExecSQLOperationCompleted, userState);
        }
        
        /// <summary>
        /// No subscriber means the success flag and message are dropped.
        /// </summary>
        private void OnExecSQLOperationCompleted(object arg) {
            if ((this.ExecSQLCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExecSQLCompleted(this, new ExecSQLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/ReadSingleExecSQL", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public object ReadSingleExecSQL(string strUserID, string strLoginInfo, string strSQL, out string strErrMsg) {
            // The return is typed object, so the XML serializer picks its runtime type from the
            // response element; callers must test the type, for example with is int or is string,
            // before casting.
            object[] results = this.Invoke("ReadSingleExecSQL", new object[] {
                        strUserID,
                        strLoginInfo,
                        strSQL});
            strErrMsg = ((string)(results[1]));
            // Casting to object never fails, so an unexpected or missing value surfaces only when
            // the caller converts it.
            return ((object)(results[0]));
        }
        
        /// <remarks/>
        public void ReadSingleExecSQLAsync(string strUserID, string strLoginInfo, string strSQL) {
            // Null userState overload.
            this.ReadSingleExecSQLAsync(strUserID, strLoginInfo, strSQL, null);
        }
        
        /// <remarks/>
        public void ReadSingleExecSQLAsync(string strUserID, string strLoginInfo, string strSQL, object userState) {
            // Built on the first asynchronous call and then reused.
            if ((this.ReadSingleExecSQLOperationCompleted == null)) {
                this.ReadSingleExecSQLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadSingleExecSQLOperationCompleted);
            }
            // The single value reaches the caller through ReadSingleExecSQLCompleted at results
            // index 0.
            this.InvokeAsync("ReadSingleExecSQL", new object[] {
                        strUserID,
                        strLoginInfo,
                        strSQL}, this.ReadSingleExecSQLOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes results through unchanged, so the value keeps whatever runtime type the
        /// serializer chose.
        /// </summary>
        private void OnReadSingleExecSQLOperationCompleted(object arg) {
            if ((this.ReadSingleExecSQLCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReadSingleExecSQLCompleted(this, new ReadSingleExecSQLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/GetDaySetupManageDataSet", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetDaySetupManageDataSet(string strUserID, string strLoginInfo, out string strErrMsg) {
            // Takes no filter or paging; the server's day-setup data arrives as decoded bytes at
            // index 0.
            object[] results = this.Invoke("GetDaySetupManageDataSet", new object[] {
                        strUserID,
                        strLoginInfo});
            // The error text is assigned before the bytes are returned and does not throw.
            strErrMsg = ((string)(results[1]));
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void GetDaySetupManageDataSetAsync(string strUserID, string strLoginInfo) {
            // Forwards a null userState.
            this.GetDaySetupManageDataSetAsync(strUserID, strLoginInfo, null);
        }
        
        /// <remarks/>
        public void GetDaySetupManageDataSetAsync(string strUserID, string strLoginInfo, object userState) {
            // One callback per proxy instance, built on first use.
            if ((this.GetDaySetupManageDataSetOperationCompleted == null)) {
                this.GetDaySetupManageDataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDaySetupManageDataSetOperationCompleted);
            }
            // The day-setup bytes come back only through GetDaySetupManageDataSetCompleted.
            this.InvokeAsync("GetDaySetupManageDataSet", new object[] {
                        strUserID,
                        strLoginInfo}, this.GetDaySetupManageDataSetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Without a subscriber, the data and any error are discarded.
        /// </summary>
        private void OnGetDaySetupManageDataSetOperationCompleted(object arg) {
            if ((this.GetDaySetupManageDataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDaySetupManageDataSetCompleted(this, new GetDaySetupManageDataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/UpdateDaySetupManageInfo", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateDaySetupManageInfo(string strUserID, string strLoginInfo, string strBeginDate, string strEndDate, string strShowInfo, out string strErrMsg) {
            // strBeginDate and strEndDate are sent as plain strings, so their format is not
            // checked here and must be what the server expects.
            object[] results = this.Invoke("UpdateDaySetupManageInfo", new object[] {
                        strUserID,
                        strLoginInfo,
                        strBeginDate,
                        strEndDate,
                        strShowInfo});
            // The boolean at index 0 and the message at index 1 are returned as they arrive;
            // nothing here throws on a false result, so callers must test it.
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateDaySetupManageInfoAsync(string strUserID, string strLoginInfo, string strBeginDate, string strEndDate, string strShowInfo) {
            // Null userState overload; the five inputs pass through unchanged.
            this.UpdateDaySetupManageInfoAsync(strUserID, strLoginInfo, strBeginDate, strEndDate, strShowInfo, null);
        }
        
        /// <remarks/>
        public void UpdateDaySetupManageInfoAsync(string strUserID, string strLoginInfo, string strBeginDate, string strEndDate, string strShowInfo, object userState) {
            // Created on the first asynchronous update and reused afterwards.
            if ((this.UpdateDaySetupManageInfoOperationCompleted == null)) {
                this.UpdateDaySetupManageInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateDaySetupManageInfoOperationCompleted);
            }
            // The five inputs keep the blocking method's order, and the result is delivered to the
            // handler that the callback created above points to.
            this.InvokeAsync("UpdateDaySetupManageInfo", new object[] {
                        strUserID,
                        strLoginInfo,
                        strBeginDate,
                        strEndDate,
                        strShowInfo}, this.UpdateDaySetupManageInfoOperationCompleted, userState);
        }
    }
}
