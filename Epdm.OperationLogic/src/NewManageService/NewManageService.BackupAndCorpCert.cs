/*
 * Wraps remote SOAP operations on certificate numbers, corporate certificate data, corporate codes
 * and database backups as methods of a SoapHttpClientProtocol proxy. Most operations come as a
 * group of four members. A blocking method passes its arguments to Invoke and unpacks the reply
 * array into a return value and the strErrMsg out value. Two Async overloads make sure a
 * per-operation SendOrPostCallback field exists, then start InvokeAsync. A private handler turns
 * the InvokeCompletedEventArgs it receives into that operation's typed completed event. The
 * callback fields and completed events are the only state the members share, and a callback field
 * is always assigned before InvokeAsync reads it.
 */
namespace Epdm.OperationLogic.NewManageService {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    public partial class NewManageService : System.Web.Services.Protocols.SoapHttpClientProtocol {       
        /// <summary>
        /// Completion handler for the UpdateDaySetupManageInfo asynchronous call; InvokeAsync runs
        /// it once the call ends. If nothing is subscribed to UpdateDaySetupManageInfoCompleted,
        /// the result, error and user state are dropped without notice.
        /// </summary>
        private void OnUpdateDaySetupManageInfoOperationCompleted(object arg) {
            if ((this.UpdateDaySetupManageInfoCompleted != null)) {
                // The framework always hands this callback an InvokeCompletedEventArgs, so the
                // cast holds. Results has the same layout as the array returned by the blocking
                // Invoke: return value first, out parameters after it.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the handler this proxy as sender, together with the raw results, any
                // exception, the cancellation flag and the caller's userState. An async call
                // reports failures here instead of throwing.
                this.UpdateDaySetupManageInfoCompleted(this, new UpdateDaySetupManageInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/CreateShiGongOldCertNumber", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CreateShiGongOldCertNumber(string strUserID, string strLoginInfo, string strTradeID, string strSpecID, string strTitleLevelID, string strEconomicPropertyID, string strOldCertNumberPrefix, string strCertTypeNum, string strCorpCode, string strProvinceNum, out string strErrMsg) {
            // Invoke finds the proxy method whose name matches this string and reads its
            // SoapDocumentMethod attribute to build the request. The array is serialized by
            // position against that method's parameters, so its order must match the declared
            // order; strErrMsg is left out because out parameters only come back in the reply. If
            // the server returns a SOAP fault, Invoke throws and this method never assigns
            // strErrMsg.
            object[] results = this.Invoke("CreateShiGongOldCertNumber", new object[] {
                        strUserID,
                        strLoginInfo,
                        strTradeID,
                        strSpecID,
                        strTitleLevelID,
                        strEconomicPropertyID,
                        strOldCertNumberPrefix,
                        strCertTypeNum,
                        strCorpCode,
                        strProvinceNum});
            // Reply layout is return value then out parameters in declaration order. Here that
            // makes two entries: index 0 is the string result and index 1 is strErrMsg.
            strErrMsg = ((string)(results[1]));
            // The returned certificate number string is cast straight from the reply. It is not
            // checked or changed on the client side.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CreateShiGongOldCertNumberAsync(string strUserID, string strLoginInfo, string strTradeID, string strSpecID, string strTitleLevelID, string strEconomicPropertyID, string strOldCertNumberPrefix, string strCertTypeNum, string strCorpCode, string strProvinceNum) {
            // Convenience overload that passes a null userState. Completion then reaches
            // CreateShiGongOldCertNumberCompleted with UserState null, so callers running several
            // of these at once cannot tell the replies apart.
            this.CreateShiGongOldCertNumberAsync(strUserID, strLoginInfo, strTradeID, strSpecID, strTitleLevelID, strEconomicPropertyID, strOldCertNumberPrefix, strCertTypeNum, strCorpCode, strProvinceNum, null);
        }
        
        /// <remarks/>
        public void CreateShiGongOldCertNumberAsync(string strUserID, string strLoginInfo, string strTradeID, string strSpecID, string strTitleLevelID, string strEconomicPropertyID, string strOldCertNumberPrefix, string strCertTypeNum, string strCorpCode, string strProvinceNum, object userState) {
            // The callback delegate is built on the first async call and kept in the field, so
            // each later call reuses the same instance instead of allocating a new one.
            if ((this.CreateShiGongOldCertNumberOperationCompleted == null)) {
                this.CreateShiGongOldCertNumberOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateShiGongOldCertNumberOperationCompleted);
            }
            // Starts the call and returns at once. The callback field set above is what the
            // framework posts to when the call finishes; userState travels with the call and comes
            // back in the completed event arguments.
            this.InvokeAsync("CreateShiGongOldCertNumber", new object[] {
                        strUserID,
                        strLoginInfo,
                        strTradeID,
                        strSpecID,
                        strTitleLevelID,
                        strEconomicPropertyID,
                        strOldCertNumberPrefix,
                        strCertTypeNum,
                        strCorpCode,
                        strProvinceNum}, this.CreateShiGongOldCertNumberOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when an async CreateShiGongOldCertNumber call ends. With no subscriber the outcome
        /// is discarded, because nothing else reads invokeArgs.
        /// </summary>
        private void OnCreateShiGongOldCertNumberOperationCompleted(object arg) {
            if ((this.CreateShiGongOldCertNumberCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results[0] holds the certificate number and Results[1] the error message,
                // matching the blocking method's unpacking.
                this.CreateShiGongOldCertNumberCompleted(this, new CreateShiGongOldCertNumberCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/ReadCertInfoForProvinceNum", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] ReadCertInfoForProvinceNum(string strUserID, string strLoginInfo, string strProvinceNum, out string strErrMsg) {
            // Sends three strings. The return is declared base64Binary, so the byte array travels
            // as base64 text in the SOAP body and the XML serializer turns it back into bytes.
            object[] results = this.Invoke("ReadCertInfoForProvinceNum", new object[] {
                        strUserID,
                        strLoginInfo,
                        strProvinceNum});
            // strErrMsg is always read from index 1, directly after the single return value.
            strErrMsg = ((string)(results[1]));
            // The decoded byte array is handed to the caller as is; its content is not interpreted
            // here.
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void ReadCertInfoForProvinceNumAsync(string strUserID, string strLoginInfo, string strProvinceNum) {
            // Same as the four-argument overload with a null userState.
            this.ReadCertInfoForProvinceNumAsync(strUserID, strLoginInfo, strProvinceNum, null);
        }
        
        /// <remarks/>
        public void ReadCertInfoForProvinceNumAsync(string strUserID, string strLoginInfo, string strProvinceNum, object userState) {
            // Creates the completion delegate only once and reuses it for every later
            // ReadCertInfoForProvinceNum async call on this proxy instance.
            if ((this.ReadCertInfoForProvinceNumOperationCompleted == null)) {
                this.ReadCertInfoForProvinceNumOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadCertInfoForProvinceNumOperationCompleted);
            }
            // Argument order must match the blocking method's parameters: user ID, login info,
            // province number.
            this.InvokeAsync("ReadCertInfoForProvinceNum", new object[] {
                        strUserID,
                        strLoginInfo,
                        strProvinceNum}, this.ReadCertInfoForProvinceNumOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the async outcome of ReadCertInfoForProvinceNum to its typed event; Results[0]
        /// is the decoded byte array.
        /// </summary>
        private void OnReadCertInfoForProvinceNumOperationCompleted(object arg) {
            if ((this.ReadCertInfoForProvinceNumCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReadCertInfoForProvinceNumCompleted(this, new ReadCertInfoForProvinceNumCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/ReadAllCorpCertInfo", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] ReadAllCorpCertInfo(string strUserID, string strLoginInfo, out string strErrMsg) {
            // Only the two common credential strings are sent; the server decides the scope of
            // what is returned.
            object[] results = this.Invoke("ReadAllCorpCertInfo", new object[] {
                        strUserID,
                        strLoginInfo});
            strErrMsg = ((string)(results[1]));
            // Base64 in the reply is already decoded to bytes when Invoke returns.
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void ReadAllCorpCertInfoAsync(string strUserID, string strLoginInfo) {
            // Null userState overload of ReadAllCorpCertInfoAsync.
            this.ReadAllCorpCertInfoAsync(strUserID, strLoginInfo, null);
        }
        
        /// <remarks/>
        public void ReadAllCorpCertInfoAsync(string strUserID, string strLoginInfo, object userState) {
            // Lazily assigns the callback so that InvokeAsync below never receives a null
            // delegate.
            if ((this.ReadAllCorpCertInfoOperationCompleted == null)) {
                this.ReadAllCorpCertInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadAllCorpCertInfoOperationCompleted);
            }
            // Queues the two-argument request; completion is reported through
            // OnReadAllCorpCertInfoOperationCompleted.
            this.InvokeAsync("ReadAllCorpCertInfo", new object[] {
                        strUserID,
                        strLoginInfo}, this.ReadAllCorpCertInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the generic completion data into ReadAllCorpCertInfoCompleted; errors show up in
        /// invokeArgs.Error, not as exceptions.
        /// </summary>
        private void OnReadAllCorpCertInfoOperationCompleted(object arg) {
            if ((this.ReadAllCorpCertInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReadAllCorpCertInfoCompleted(this, new ReadAllCorpCertInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/GetPronvinceAp", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetPronvinceAp(string strUserID, string strLoginInfo, string strBeginTime, string strEndTime, string strStateNum, string strCertTypeNumList, string strCertTypeNameList, out string strErrMsg) {
            // Seven strings are passed through unchanged. The begin and end times and both list
            // arguments are plain text, so the client does not parse or check their format and the
            // server receives exactly what the caller supplied.
            object[] results = this.Invoke("GetPronvinceAp", new object[] {
                        strUserID,
                        strLoginInfo,
                        strBeginTime,
                        strEndTime,
                        strStateNum,
                        strCertTypeNumList,
                        strCertTypeNameList});
            // Index 1 is the server's error message, even when the call itself succeeded at the
            // SOAP level.
            strErrMsg = ((string)(results[1]));
            // The base64Binary return is handed back already decoded into a byte array.
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void GetPronvinceApAsync(string strUserID, string strLoginInfo, string strBeginTime, string strEndTime, string strStateNum, string strCertTypeNumList, string strCertTypeNameList) {
            // Forwards all seven values with a null userState.
            this.GetPronvinceApAsync(strUserID, strLoginInfo, strBeginTime, strEndTime, strStateNum, strCertTypeNumList, strCertTypeNameList, null);
        }
        
        /// <remarks/>
        public void GetPronvinceApAsync(string strUserID, string strLoginInfo, string strBeginTime, string strEndTime, string strStateNum, string strCertTypeNumList, string strCertTypeNameList, object userState) {
            // Delegate creation happens on first use and the result is kept in
            // GetPronvinceApOperationCompleted.
            if ((this.GetPronvinceApOperationCompleted == null)) {
                this.GetPronvinceApOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPronvinceApOperationCompleted);
            }
            // Argument order mirrors the blocking GetPronvinceAp method, which Invoke relies on to
            // map each value to its parameter.
            this.InvokeAsync("GetPronvinceAp", new object[] {
                        strUserID,
                        strLoginInfo,
                        strBeginTime,
                        strEndTime,
                        strStateNum,
                        strCertTypeNumList,
                        strCertTypeNameList}, this.GetPronvinceApOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetPronvinceApCompleted only when a subscriber exists; the cast is safe because
        /// InvokeAsync always passes InvokeCompletedEventArgs.
        /// </summary>
        private void OnGetPronvinceApOperationCompleted(object arg) {
            if ((this.GetPronvinceApCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPronvinceApCompleted(this, new GetPronvinceApCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/BackupDatabase", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool BackupDatabase(string strUserID, string strLoginInfo, out string strErrMsg) {
            // Sends only credentials. Success or failure is reported through the boolean result
            // and strErrMsg.
            object[] results = this.Invoke("BackupDatabase", new object[] {
                        strUserID,
                        strLoginInfo});
            // The error message comes from the second slot of the reply.
            strErrMsg = ((string)(results[1]));
            // Unboxes the boolean that the XML serializer read from the reply's result element.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void BackupDatabaseAsync(string strUserID, string strLoginInfo) {
            // Null userState shorthand for BackupDatabaseAsync.
            this.BackupDatabaseAsync(strUserID, strLoginInfo, null);
        }
        
        /// <remarks/>
        public void BackupDatabaseAsync(string strUserID, string strLoginInfo, object userState) {
            // Ensures the completion delegate exists before the call is queued.
            if ((this.BackupDatabaseOperationCompleted == null)) {
                this.BackupDatabaseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBackupDatabaseOperationCompleted);
            }
            // Returns before the server work completes; the boolean result and error message
            // arrive later through BackupDatabaseCompleted.
            this.InvokeAsync("BackupDatabase", new object[] {
                        strUserID,
                        strLoginInfo}, this.BackupDatabaseOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for BackupDatabase; Results carries the boolean at index 0 and the
        /// message at index 1.
        /// </summary>
        private void OnBackupDatabaseOperationCompleted(object arg) {
            if ((this.BackupDatabaseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BackupDatabaseCompleted(this, new BackupDatabaseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/ReadBackupDatabase", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] ReadBackupDatabase(string strUserID, string strLoginInfo, out string strErrMsg) {
            // Same two credential arguments as BackupDatabase, but the reply is a base64Binary
            // payload instead of a boolean.
            object[] results = this.Invoke("ReadBackupDatabase", new object[] {
                        strUserID,
                        strLoginInfo});
            strErrMsg = ((string)(results[1]));
            // Bytes are returned as the serializer decoded them; any further decoding is up to the
            // caller.
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void ReadBackupDatabaseAsync(string strUserID, string strLoginInfo) {
            // Overload without userState; it delegates with null.
            this.ReadBackupDatabaseAsync(strUserID, strLoginInfo, null);
        }
        
        /// <remarks/>
        public void ReadBackupDatabaseAsync(string strUserID, string strLoginInfo, object userState) {
            // One callback per proxy instance is created here and reused for later
            // ReadBackupDatabase calls.
            if ((this.ReadBackupDatabaseOperationCompleted == null)) {
                this.ReadBackupDatabaseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadBackupDatabaseOperationCompleted);
            }
            // Queues the request with the shared callback and the caller's state object.
            this.InvokeAsync("ReadBackupDatabase", new object[] {
                        strUserID,
                        strLoginInfo}, this.ReadBackupDatabaseOperationCompleted, userState);
        }
        
        /// <summary>
        /// Publishes ReadBackupDatabaseCompleted with the decoded bytes, error, cancellation flag
        /// and userState.
        /// </summary>
        private void OnReadBackupDatabaseOperationCompleted(object arg) {
            if ((this.ReadBackupDatabaseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReadBackupDatabaseCompleted(this, new ReadBackupDatabaseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/ReadBackupFileContent", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] ReadBackupFileContent(string strUserID, string strLoginInfo, string str, out string strErrMsg) {
            // The third argument goes as the element named after the parameter, str, so renaming
            // that parameter changes what the server receives.
            object[] results = this.Invoke("ReadBackupFileContent", new object[] {
                        strUserID,
                        strLoginInfo,
                        str});
            // strErrMsg is the second element of the reply array, as for every operation here.
            strErrMsg = ((string)(results[1]));
            // The requested content comes back as the decoded base64 byte array.
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void ReadBackupFileContentAsync(string strUserID, string strLoginInfo, string str) {
            // Passes str through and adds a null userState.
            this.ReadBackupFileContentAsync(strUserID, strLoginInfo, str, null);
        }
        
        /// <remarks/>
        public void ReadBackupFileContentAsync(string strUserID, string strLoginInfo, string str, object userState) {
            // Lazy creation of the completion delegate for ReadBackupFileContent.
            if ((this.ReadBackupFileContentOperationCompleted == null)) {
                this.ReadBackupFileContentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadBackupFileContentOperationCompleted);
            }
            // Sends the same three values in the same order as the blocking version.
            this.InvokeAsync("ReadBackupFileContent", new object[] {
                        strUserID,
                        strLoginInfo,
                        str}, this.ReadBackupFileContentOperationCompleted, userState);
        }
        
        /// <summary>
        /// Hands the async result to ReadBackupFileContentCompleted if any handler is attached.
        /// </summary>
        private void OnReadBackupFileContentOperationCompleted(object arg) {
            if ((this.ReadBackupFileContentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReadBackupFileContentCompleted(this, new ReadBackupFileContentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/ModifyCorpCode", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ModifyCorpCode(string strUserID, string strLoginInfo, string strOldCorpCode, string strCorpCode, out string strErrMsg) {
            // Sends the old and the new corporate code in that order; swapping them would reverse
            // the request the server receives, because values bind by position.
            object[] results = this.Invoke("ModifyCorpCode", new object[] {
                        strUserID,
                        strLoginInfo,
                        strOldCorpCode,
                        strCorpCode});
            // Reads the server's message from index 1 of the reply.
            strErrMsg = ((string)(results[1]));
            // The boolean at index 0 is the server's success flag for the change.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void ModifyCorpCodeAsync(string strUserID, string strLoginInfo, string strOldCorpCode, string strCorpCode) {
            // Null userState shorthand for ModifyCorpCodeAsync.
            this.ModifyCorpCodeAsync(strUserID, strLoginInfo, strOldCorpCode, strCorpCode, null);
        }
        
        /// <remarks/>
        public void ModifyCorpCodeAsync(string strUserID, string strLoginInfo, string strOldCorpCode, string strCorpCode, object userState) {
            // Creates the delegate once; later calls find the field set and skip this step.
            if ((this.ModifyCorpCodeOperationCompleted == null)) {
                this.ModifyCorpCodeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnModifyCorpCodeOperationCompleted);
            }
            // Argument order must stay old code, then new code, to match the blocking method.
            this.InvokeAsync("ModifyCorpCode", new object[] {
                        strUserID,
                        strLoginInfo,
                        strOldCorpCode,
                        strCorpCode}, this.ModifyCorpCodeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises ModifyCorpCodeCompleted with the boolean result and any transport error.
        /// </summary>
        private void OnModifyCorpCodeOperationCompleted(object arg) {
            if ((this.ModifyCorpCodeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ModifyCorpCodeCompleted(this, new ModifyCorpCodeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/ReadCorpCertID", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ReadCorpCertID(string strUserID, string strLoginInfo, string strCertTypeNum, string strProvinceNum, string strCorpName, bool IsForeignCorp, bool IsTeJi, string strCorpCode, int nDeptGrade, bool IsCreateCertID, out string strErrMsg) {
            // Mixes types: the two booleans and nDeptGrade are serialized as XML boolean and int
            // values, the rest as strings. Ten inputs and one out parameter make a two-element
            // reply array.
            object[] results = this.Invoke("ReadCorpCertID", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCertTypeNum,
                        strProvinceNum,
                        strCorpName,
                        IsForeignCorp,
                        IsTeJi,
                        strCorpCode,
                        nDeptGrade,
                        IsCreateCertID});
            // The error message is the single out value, so it sits at index 1.
            strErrMsg = ((string)(results[1]));
            // Returns the string result from the server unchanged.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ReadCorpCertIDAsync(string strUserID, string strLoginInfo, string strCertTypeNum, string strProvinceNum, string strCorpName, bool IsForeignCorp, bool IsTeJi, string strCorpCode, int nDeptGrade, bool IsCreateCertID) {
            // Forwards all ten arguments plus a null userState.
            this.ReadCorpCertIDAsync(strUserID, strLoginInfo, strCertTypeNum, strProvinceNum, strCorpName, IsForeignCorp, IsTeJi, strCorpCode, nDeptGrade, IsCreateCertID, null);
        }
        
        /// <remarks/>
        public void ReadCorpCertIDAsync(string strUserID, string strLoginInfo, string strCertTypeNum, string strProvinceNum, string strCorpName, bool IsForeignCorp, bool IsTeJi, string strCorpCode, int nDeptGrade, bool IsCreateCertID, object userState) {
            // Builds the ReadCorpCertID completion delegate on first use only.
            if ((this.ReadCorpCertIDOperationCompleted == null)) {
                this.ReadCorpCertIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadCorpCertIDOperationCompleted);
            }
            // Boolean and int values are boxed into the object array; their positions must match
            // the declared parameter order.
            this.InvokeAsync("ReadCorpCertID", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCertTypeNum,
                        strProvinceNum,
                        strCorpName,
                        IsForeignCorp,
                        IsTeJi,
                        strCorpCode,
                        nDeptGrade,
                        IsCreateCertID}, this.ReadCorpCertIDOperationCompleted, userState);
        }
        
        /// <summary>
        /// Publishes ReadCorpCertIDCompleted with the string result at Results[0].
        /// </summary>
        private void OnReadCorpCertIDOperationCompleted(object arg) {
            if ((this.ReadCorpCertIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReadCorpCertIDCompleted(this, new ReadCorpCertIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/SLBUpdateCorpCertDetails", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SLBUpdateCorpCertDetails(string strUserID, string strLoginInfo, string strCertTypeNum, string strCertID, int nDeptGrade, System.Data.DataSet ds, out string strErrMsg) {
            // The DataSet is sent inside the SOAP body as XML, so its schema and rows travel with
            // the request and its size grows with its row count.
            object[] results = this.Invoke("SLBUpdateCorpCertDetails", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCertTypeNum,
                        strCertID,
                        nDeptGrade,
                        ds});
            // Reads the server's explanatory message from the second reply slot.
            strErrMsg = ((string)(results[1]));
            // True or false as decided by the server for the update.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SLBUpdateCorpCertDetailsAsync(string strUserID, string strLoginInfo, string strCertTypeNum, string strCertID, int nDeptGrade, System.Data.DataSet ds) {
            // Null userState variant of SLBUpdateCorpCertDetailsAsync.
            this.SLBUpdateCorpCertDetailsAsync(strUserID, strLoginInfo, strCertTypeNum, strCertID, nDeptGrade, ds, null);
        }
        
        /// <remarks/>
        public void SLBUpdateCorpCertDetailsAsync(string strUserID, string strLoginInfo, string strCertTypeNum, string strCertID, int nDeptGrade, System.Data.DataSet ds, object userState) {
            // The callback field is filled lazily so the async call below always has a delegate.
            if ((this.SLBUpdateCorpCertDetailsOperationCompleted == null)) {
                this.SLBUpdateCorpCertDetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLBUpdateCorpCertDetailsOperationCompleted);
            }
            // Queues the request including the DataSet; the DataSet is serialized when the request
            // is sent, not at this point.
            this.InvokeAsync("SLBUpdateCorpCertDetails", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCertTypeNum,
                        strCertID,
                        nDeptGrade,
                        ds}, this.SLBUpdateCorpCertDetailsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises SLBUpdateCorpCertDetailsCompleted with the boolean outcome, error and user state.
        /// </summary>
        private void OnSLBUpdateCorpCertDetailsOperationCompleted(object arg) {
            if ((this.SLBUpdateCorpCertDetailsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SLBUpdateCorpCertDetailsCompleted(this, new SLBUpdateCorpCertDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/GetCertInfo", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetCertInfo(string strUserID, string strLoginInfo, string strCertNum, out string strErrMsg) {
            // Unlike the byte-array operations, the reply here is an XML-serialized DataSet,
            // rebuilt into a DataSet object on the client.
            object[] results = this.Invoke("GetCertInfo", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCertNum});
            // Index 1 again carries the error message.
            strErrMsg = ((string)(results[1]));
            // Casts the rebuilt DataSet from the first reply slot; the caller owns it afterward.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetCertInfoAsync(string strUserID, string strLoginInfo, string strCertNum) {
            // Delegates with a null userState.
            this.GetCertInfoAsync(strUserID, strLoginInfo, strCertNum, null);
        }
        
        /// <remarks/>
        public void GetCertInfoAsync(string strUserID, string strLoginInfo, string strCertNum, object userState) {
            // Creates the GetCertInfo completion delegate once per proxy instance.
            if ((this.GetCertInfoOperationCompleted == null)) {
                this.GetCertInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCertInfoOperationCompleted);
            }
            // Three-string request; completion flows to OnGetCertInfoOperationCompleted.
            this.InvokeAsync("GetCertInfo", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCertNum}, this.GetCertInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the rebuilt DataSet and status to GetCertInfoCompleted when subscribed.
        /// </summary>
        private void OnGetCertInfoOperationCompleted(object arg) {
            if ((this.GetCertInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCertInfoCompleted(this, new GetCertInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/ModifyFullCorpCode", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ModifyFullCorpCode(string strUserID, string strLoginInfo, string strCorpCode, string strFullCorpCode, out string strErrMsg) {
            // The corporate code comes before the full code; the server receives them in this
            // positional order.
            object[] results = this.Invoke("ModifyFullCorpCode", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCorpCode,
                        strFullCorpCode});
            strErrMsg = ((string)(results[1]));
            // Boolean success flag from the first reply slot.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void ModifyFullCorpCodeAsync(string strUserID, string strLoginInfo, string strCorpCode, string strFullCorpCode) {
            // Null userState shorthand for ModifyFullCorpCodeAsync.
            this.ModifyFullCorpCodeAsync(strUserID, strLoginInfo, strCorpCode, strFullCorpCode, null);
        }
        
        /// <remarks/>
        public void ModifyFullCorpCodeAsync(string strUserID, string strLoginInfo, string strCorpCode, string strFullCorpCode, object userState) {
            // Lazy, one-time creation of this operation's callback.
            if ((this.ModifyFullCorpCodeOperationCompleted == null)) {
                this.ModifyFullCorpCodeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnModifyFullCorpCodeOperationCompleted);
            }
            // Same argument order as the blocking ModifyFullCorpCode.
            this.InvokeAsync("ModifyFullCorpCode", new object[] {
                        strUserID,
                        strLoginInfo,
                        strCorpCode,
                        strFullCorpCode}, this.ModifyFullCorpCodeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises ModifyFullCorpCodeCompleted with the boolean result and any error.
        /// </summary>
        private void OnModifyFullCorpCodeOperationCompleted(object arg) {
            if ((this.ModifyFullCorpCodeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ModifyFullCorpCodeCompleted(this, new ModifyFullCorpCodeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.belralin.com.cn/GetCorpCertInfoDataSetNew", RequestNamespace="http://www.belralin.com.cn/", ResponseNamespace="http://www.belralin.com.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetCorpCertInfoDataSetNew(string strUserID, string strLoginInfo, string strFilter, out string strErrMsg) {
            // strFilter is sent as plain text; the client neither builds nor escapes it, so the
            // caller's string reaches the server exactly as given.
            object[] results = this.Invoke("GetCorpCertInfoDataSetNew", new object[] {
                        strUserID,
                        strLoginInfo,
                        strFilter});
            // The server's message is read from index 1 of the reply.
            strErrMsg = ((string)(results[1]));
            // The result set comes back as base64-decoded bytes rather than as a DataSet.
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void GetCorpCertInfoDataSetNewAsync(string strUserID, string strLoginInfo, string strFilter) {
            // Forwards the filter with a null userState.
            this.GetCorpCertInfoDataSetNewAsync(strUserID, strLoginInfo, strFilter, null);
        }
        
        /// <remarks/>
        public void GetCorpCertInfoDataSetNewAsync(string strUserID, string strLoginInfo, string strFilter, object userState) {
            // Creates the GetCorpCertInfoDataSetNew callback on first use.
            if ((this.GetCorpCertInfoDataSetNewOperationCompleted == null)) {
                this.GetCorpCertInfoDataSetNewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCorpCertInfoDataSetNewOperationCompleted);
            }
            // Queues the three-string request with the caller's state object.
            this.InvokeAsync("GetCorpCertInfoDataSetNew", new object[] {
                        strUserID,
                        strLoginInfo,
                        strFilter}, this.GetCorpCertInfoDataSetNewOperationCompleted, userState);
        }
        
        /// <summary>
        /// Last completion handler: it raises GetCorpCertInfoDataSetNewCompleted with the decoded
        /// bytes at Results[0] when a handler is attached.
        /// </summary>
        private void OnGetCorpCertInfoDataSetNewOperationCompleted(object arg) {
            if ((this.GetCorpCertInfoDataSetNewCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCorpCertInfoDataSetNewCompleted(this, new GetCorpCertInfoDataSetNewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
