namespace Epdm.OperationLogic.EIReceiveService {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="EIReceiveServiceSoap", Namespace="http://tempuri.org/")]
    public partial class EIReceiveService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetZJCorpRegUserInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetZJCorpRegUserInfo(string strUserName, string strPassWord, string strCorpName, string strCorpCode, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] out byte[] strOutData, out string strErrMsg) {
            object[] results = this.Invoke("GetZJCorpRegUserInfo", new object[] {
                        strUserName,
                        strPassWord,
                        strCorpName,
                        strCorpCode});
            strOutData = ((byte[])(results[1]));
            strErrMsg = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetZJCorpRegUserInfoAsync(string strUserName, string strPassWord, string strCorpName, string strCorpCode) {
            this.GetZJCorpRegUserInfoAsync(strUserName, strPassWord, strCorpName, strCorpCode, null);
        }
        
        /// <remarks/>
        public void GetZJCorpRegUserInfoAsync(string strUserName, string strPassWord, string strCorpName, string strCorpCode, object userState) {
            if ((this.GetZJCorpRegUserInfoOperationCompleted == null)) {
                this.GetZJCorpRegUserInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetZJCorpRegUserInfoOperationCompleted);
            }
            this.InvokeAsync("GetZJCorpRegUserInfo", new object[] {
                        strUserName,
                        strPassWord,
                        strCorpName,
                        strCorpCode}, this.GetZJCorpRegUserInfoOperationCompleted, userState);
        }
        
        private void OnGetZJCorpRegUserInfoOperationCompleted(object arg) {
            if ((this.GetZJCorpRegUserInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetZJCorpRegUserInfoCompleted(this, new GetZJCorpRegUserInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetHNCorpRegUserInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetHNCorpRegUserInfo(string strUserName, string strPassWord, string strCorpName, string strCorpCode, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] out byte[] strOutData, out string strErrMsg) {
            object[] results = this.Invoke("GetHNCorpRegUserInfo", new object[] {
                        strUserName,
                        strPassWord,
                        strCorpName,
                        strCorpCode});
            strOutData = ((byte[])(results[1]));
            strErrMsg = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetHNCorpRegUserInfoAsync(string strUserName, string strPassWord, string strCorpName, string strCorpCode) {
            this.GetHNCorpRegUserInfoAsync(strUserName, strPassWord, strCorpName, strCorpCode, null);
        }
        
        /// <remarks/>
        public void GetHNCorpRegUserInfoAsync(string strUserName, string strPassWord, string strCorpName, string strCorpCode, object userState) {
            if ((this.GetHNCorpRegUserInfoOperationCompleted == null)) {
                this.GetHNCorpRegUserInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetHNCorpRegUserInfoOperationCompleted);
            }
            this.InvokeAsync("GetHNCorpRegUserInfo", new object[] {
                        strUserName,
                        strPassWord,
                        strCorpName,
                        strCorpCode}, this.GetHNCorpRegUserInfoOperationCompleted, userState);
        }
        
        private void OnGetHNCorpRegUserInfoOperationCompleted(object arg) {
            if ((this.GetHNCorpRegUserInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetHNCorpRegUserInfoCompleted(this, new GetHNCorpRegUserInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSKCorpRegUserInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetSKCorpRegUserInfo(string strUserName, string strPassWord, string strCorpName, string strCorpCode, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] out byte[] strOutData, out string strErrMsg) {
            object[] results = this.Invoke("GetSKCorpRegUserInfo", new object[] {
                        strUserName,
                        strPassWord,
                        strCorpName,
                        strCorpCode});
            strOutData = ((byte[])(results[1]));
            strErrMsg = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetSKCorpRegUserInfoAsync(string strUserName, string strPassWord, string strCorpName, string strCorpCode) {
            this.GetSKCorpRegUserInfoAsync(strUserName, strPassWord, strCorpName, strCorpCode, null);
        }
        
        /// <remarks/>
        public void GetSKCorpRegUserInfoAsync(string strUserName, string strPassWord, string strCorpName, string strCorpCode, object userState) {
            if ((this.GetSKCorpRegUserInfoOperationCompleted == null)) {
                this.GetSKCorpRegUserInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSKCorpRegUserInfoOperationCompleted);
            }
            this.InvokeAsync("GetSKCorpRegUserInfo", new object[] {
                        strUserName,
                        strPassWord,
                        strCorpName,
                        strCorpCode}, this.GetSKCorpRegUserInfoOperationCompleted, userState);
        }
        
        private void OnGetSKCorpRegUserInfoOperationCompleted(object arg) {
            if ((this.GetSKCorpRegUserInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSKCorpRegUserInfoCompleted(this, new GetSKCorpRegUserInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetStatReportTakeBackInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetStatReportTakeBackInfo(string strUserName, string strPassWord, string strFullCorpCode, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] out byte[] strOutData, out string strErrMsg) {
            object[] results = this.Invoke("GetStatReportTakeBackInfo", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode});
            strOutData = ((byte[])(results[1]));
            strErrMsg = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetStatReportTakeBackInfoAsync(string strUserName, string strPassWord, string strFullCorpCode) {
            this.GetStatReportTakeBackInfoAsync(strUserName, strPassWord, strFullCorpCode, null);
        }
        
        /// <remarks/>
        public void GetStatReportTakeBackInfoAsync(string strUserName, string strPassWord, string strFullCorpCode, object userState) {
            if ((this.GetStatReportTakeBackInfoOperationCompleted == null)) {
                this.GetStatReportTakeBackInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetStatReportTakeBackInfoOperationCompleted);
            }
            this.InvokeAsync("GetStatReportTakeBackInfo", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode}, this.GetStatReportTakeBackInfoOperationCompleted, userState);
        }
        
        private void OnGetStatReportTakeBackInfoOperationCompleted(object arg) {
            if ((this.GetStatReportTakeBackInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetStatReportTakeBackInfoCompleted(this, new GetStatReportTakeBackInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IsAllowDeclareBJApYearCheck", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int IsAllowDeclareBJApYearCheck(string strFullCorpCode, string strYear, out string strErrMsg) {
            object[] results = this.Invoke("IsAllowDeclareBJApYearCheck", new object[] {
                        strFullCorpCode,
                        strYear});
            strErrMsg = ((string)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void IsAllowDeclareBJApYearCheckAsync(string strFullCorpCode, string strYear) {
            this.IsAllowDeclareBJApYearCheckAsync(strFullCorpCode, strYear, null);
        }
        
        /// <remarks/>
        public void IsAllowDeclareBJApYearCheckAsync(string strFullCorpCode, string strYear, object userState) {
            if ((this.IsAllowDeclareBJApYearCheckOperationCompleted == null)) {
                this.IsAllowDeclareBJApYearCheckOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsAllowDeclareBJApYearCheckOperationCompleted);
            }
            this.InvokeAsync("IsAllowDeclareBJApYearCheck", new object[] {
                        strFullCorpCode,
                        strYear}, this.IsAllowDeclareBJApYearCheckOperationCompleted, userState);
        }
        
        private void OnIsAllowDeclareBJApYearCheckOperationCompleted(object arg) {
            if ((this.IsAllowDeclareBJApYearCheckCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IsAllowDeclareBJApYearCheckCompleted(this, new IsAllowDeclareBJApYearCheckCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetNMZZDTKHCaseStatus", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetNMZZDTKHCaseStatus(string strUserName, string strPassWord, string strFullCorpCode, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] out byte[] strOutData, out string strErrMsg) {
            object[] results = this.Invoke("GetNMZZDTKHCaseStatus", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode});
            strOutData = ((byte[])(results[1]));
            strErrMsg = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetNMZZDTKHCaseStatusAsync(string strUserName, string strPassWord, string strFullCorpCode) {
            this.GetNMZZDTKHCaseStatusAsync(strUserName, strPassWord, strFullCorpCode, null);
        }
        
        /// <remarks/>
        public void GetNMZZDTKHCaseStatusAsync(string strUserName, string strPassWord, string strFullCorpCode, object userState) {
            if ((this.GetNMZZDTKHCaseStatusOperationCompleted == null)) {
                this.GetNMZZDTKHCaseStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNMZZDTKHCaseStatusOperationCompleted);
            }
            this.InvokeAsync("GetNMZZDTKHCaseStatus", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode}, this.GetNMZZDTKHCaseStatusOperationCompleted, userState);
        }
        
        private void OnGetNMZZDTKHCaseStatusOperationCompleted(object arg) {
            if ((this.GetNMZZDTKHCaseStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetNMZZDTKHCaseStatusCompleted(this, new GetNMZZDTKHCaseStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCorpCaseUserAndRegUserAndCertInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetCorpCaseUserAndRegUserAndCertInfo(string strUserName, string strPassWord, string strFullCorpCode, string strCorpName, string strCorpCode, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] out byte[] strOutData, out string strErrMsg) {
            object[] results = this.Invoke("GetCorpCaseUserAndRegUserAndCertInfo", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode,
                        strCorpName,
                        strCorpCode});
            strOutData = ((byte[])(results[1]));
            strErrMsg = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetCorpCaseUserAndRegUserAndCertInfoAsync(string strUserName, string strPassWord, string strFullCorpCode, string strCorpName, string strCorpCode) {
            this.GetCorpCaseUserAndRegUserAndCertInfoAsync(strUserName, strPassWord, strFullCorpCode, strCorpName, strCorpCode, null);
        }
        
        /// <remarks/>
        public void GetCorpCaseUserAndRegUserAndCertInfoAsync(string strUserName, string strPassWord, string strFullCorpCode, string strCorpName, string strCorpCode, object userState) {
            if ((this.GetCorpCaseUserAndRegUserAndCertInfoOperationCompleted == null)) {
                this.GetCorpCaseUserAndRegUserAndCertInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCorpCaseUserAndRegUserAndCertInfoOperationCompleted);
            }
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
                this.GetCorpCaseUserAndRegUserAndCertInfoCompleted(this, new GetCorpCaseUserAndRegUserAndCertInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCorpCertInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetCorpCertInfo(string strUserName, string strPassWord, string strFullCorpCode, string strCorpName, string strCorpCode, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] out byte[] strOutData, out string strErrMsg) {
            object[] results = this.Invoke("GetCorpCertInfo", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode,
                        strCorpName,
                        strCorpCode});
            strOutData = ((byte[])(results[1]));
            strErrMsg = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetCorpCertInfoAsync(string strUserName, string strPassWord, string strFullCorpCode, string strCorpName, string strCorpCode) {
            this.GetCorpCertInfoAsync(strUserName, strPassWord, strFullCorpCode, strCorpName, strCorpCode, null);
        }
        
        /// <remarks/>
        public void GetCorpCertInfoAsync(string strUserName, string strPassWord, string strFullCorpCode, string strCorpName, string strCorpCode, object userState) {
            if ((this.GetCorpCertInfoOperationCompleted == null)) {
                this.GetCorpCertInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCorpCertInfoOperationCompleted);
            }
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
                this.GetCorpCertInfoCompleted(this, new GetCorpCertInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DownCorpCaseUserInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int DownCorpCaseUserInfo(string strUserName, string strPassWord, string strPersonName, string strIDCard, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] out byte[] strOutData, out string strErrMsg) {
            object[] results = this.Invoke("DownCorpCaseUserInfo", new object[] {
                        strUserName,
                        strPassWord,
                        strPersonName,
                        strIDCard});
            strOutData = ((byte[])(results[1]));
            strErrMsg = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void DownCorpCaseUserInfoAsync(string strUserName, string strPassWord, string strPersonName, string strIDCard) {
            this.DownCorpCaseUserInfoAsync(strUserName, strPassWord, strPersonName, strIDCard, null);
        }
        
        /// <remarks/>
        public void DownCorpCaseUserInfoAsync(string strUserName, string strPassWord, string strPersonName, string strIDCard, object userState) {
            if ((this.DownCorpCaseUserInfoOperationCompleted == null)) {
                this.DownCorpCaseUserInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDownCorpCaseUserInfoOperationCompleted);
            }
            this.InvokeAsync("DownCorpCaseUserInfo", new object[] {
                        strUserName,
                        strPassWord,
                        strPersonName,
                        strIDCard}, this.DownCorpCaseUserInfoOperationCompleted, userState);
        }
        
        private void OnDownCorpCaseUserInfoOperationCompleted(object arg) {
            if ((this.DownCorpCaseUserInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DownCorpCaseUserInfoCompleted(this, new DownCorpCaseUserInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/JudgeUserIsExistInCase", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool JudgeUserIsExistInCase(string strUserName, string strPassWord, string strPersonName, string strIDCard, out string strErrMsg) {
            object[] results = this.Invoke("JudgeUserIsExistInCase", new object[] {
                        strUserName,
                        strPassWord,
                        strPersonName,
                        strIDCard});
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void JudgeUserIsExistInCaseAsync(string strUserName, string strPassWord, string strPersonName, string strIDCard) {
            this.JudgeUserIsExistInCaseAsync(strUserName, strPassWord, strPersonName, strIDCard, null);
        }
        
        /// <remarks/>
        public void JudgeUserIsExistInCaseAsync(string strUserName, string strPassWord, string strPersonName, string strIDCard, object userState) {
            if ((this.JudgeUserIsExistInCaseOperationCompleted == null)) {
                this.JudgeUserIsExistInCaseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnJudgeUserIsExistInCaseOperationCompleted);
            }
            this.InvokeAsync("JudgeUserIsExistInCase", new object[] {
                        strUserName,
                        strPassWord,
                        strPersonName,
                        strIDCard}, this.JudgeUserIsExistInCaseOperationCompleted, userState);
        }
        
        private void OnJudgeUserIsExistInCaseOperationCompleted(object arg) {
            if ((this.JudgeUserIsExistInCaseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.JudgeUserIsExistInCaseCompleted(this, new JudgeUserIsExistInCaseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/JudgeUserIsInZJCase", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int JudgeUserIsInZJCase(string strUserName, string strPassWord, string strFullCorpCode, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] buf, out string strErrMsg) {
            object[] results = this.Invoke("JudgeUserIsInZJCase", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode,
                        buf});
            strErrMsg = ((string)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void JudgeUserIsInZJCaseAsync(string strUserName, string strPassWord, string strFullCorpCode, byte[] buf) {
            this.JudgeUserIsInZJCaseAsync(strUserName, strPassWord, strFullCorpCode, buf, null);
        }
        
        /// <remarks/>
        public void JudgeUserIsInZJCaseAsync(string strUserName, string strPassWord, string strFullCorpCode, byte[] buf, object userState) {
            if ((this.JudgeUserIsInZJCaseOperationCompleted == null)) {
                this.JudgeUserIsInZJCaseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnJudgeUserIsInZJCaseOperationCompleted);
            }
            this.InvokeAsync("JudgeUserIsInZJCase", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode,
                        buf}, this.JudgeUserIsInZJCaseOperationCompleted, userState);
        }
        
        private void OnJudgeUserIsInZJCaseOperationCompleted(object arg) {
            if ((this.JudgeUserIsInZJCaseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.JudgeUserIsInZJCaseCompleted(this, new JudgeUserIsInZJCaseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/JudgeUserIsInGXCase", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int JudgeUserIsInGXCase(string strUserName, string strPassWord, string strFullCorpCode, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] buf, out string strErrMsg) {
            object[] results = this.Invoke("JudgeUserIsInGXCase", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode,
                        buf});
            strErrMsg = ((string)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void JudgeUserIsInGXCaseAsync(string strUserName, string strPassWord, string strFullCorpCode, byte[] buf) {
            this.JudgeUserIsInGXCaseAsync(strUserName, strPassWord, strFullCorpCode, buf, null);
        }
        
        /// <remarks/>
        public void JudgeUserIsInGXCaseAsync(string strUserName, string strPassWord, string strFullCorpCode, byte[] buf, object userState) {
            if ((this.JudgeUserIsInGXCaseOperationCompleted == null)) {
                this.JudgeUserIsInGXCaseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnJudgeUserIsInGXCaseOperationCompleted);
            }
            this.InvokeAsync("JudgeUserIsInGXCase", new object[] {
                        strUserName,
                        strPassWord,
                        strFullCorpCode,
                        buf}, this.JudgeUserIsInGXCaseOperationCompleted, userState);
        }
        
        private void OnJudgeUserIsInGXCaseOperationCompleted(object arg) {
            if ((this.JudgeUserIsInGXCaseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.JudgeUserIsInGXCaseCompleted(this, new JudgeUserIsInGXCaseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UploadUserIDCardInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int UploadUserIDCardInfo(string strUserName, string strPassWord, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] buf, out string strErrMsg) {
            object[] results = this.Invoke("UploadUserIDCardInfo", new object[] {
                        strUserName,
                        strPassWord,
                        buf});
            strErrMsg = ((string)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void UploadUserIDCardInfoAsync(string strUserName, string strPassWord, byte[] buf) {
            this.UploadUserIDCardInfoAsync(strUserName, strPassWord, buf, null);
        }
        
        /// <remarks/>
        public void UploadUserIDCardInfoAsync(string strUserName, string strPassWord, byte[] buf, object userState) {
            if ((this.UploadUserIDCardInfoOperationCompleted == null)) {
                this.UploadUserIDCardInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadUserIDCardInfoOperationCompleted);
            }
            this.InvokeAsync("UploadUserIDCardInfo", new object[] {
                        strUserName,
                        strPassWord,
                        buf}, this.UploadUserIDCardInfoOperationCompleted, userState);
        }
        
        private void OnUploadUserIDCardInfoOperationCompleted(object arg) {
            if ((this.UploadUserIDCardInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadUserIDCardInfoCompleted(this, new UploadUserIDCardInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UploadOutHNData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int UploadOutHNData(string strUserName, string strPassWord, string FullCorpCode, System.Data.DataSet ds, out string strErrMsg) {
            object[] results = this.Invoke("UploadOutHNData", new object[] {
                        strUserName,
                        strPassWord,
                        FullCorpCode,
                        ds});
            strErrMsg = ((string)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void UploadOutHNDataAsync(string strUserName, string strPassWord, string FullCorpCode, System.Data.DataSet ds) {
            this.UploadOutHNDataAsync(strUserName, strPassWord, FullCorpCode, ds, null);
        }
        
        /// <remarks/>
        public void UploadOutHNDataAsync(string strUserName, string strPassWord, string FullCorpCode, System.Data.DataSet ds, object userState) {
            if ((this.UploadOutHNDataOperationCompleted == null)) {
                this.UploadOutHNDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadOutHNDataOperationCompleted);
            }
            this.InvokeAsync("UploadOutHNData", new object[] {
                        strUserName,
                        strPassWord,
                        FullCorpCode,
                        ds}, this.UploadOutHNDataOperationCompleted, userState);
        }
    }
}
