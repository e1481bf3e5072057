#pragma warning disable 1591

namespace Epdm.OperationLogic.CreditAlterService {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CreditAlterServiceSoap", Namespace="http://tempuri.org/")]
    public class CreditAlterService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback ChangCorpCode_BelralinOperationCompleted;
        
        private System.Threading.SendOrPostCallback ChangCorpCode_P2POperationCompleted;

        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public CreditAlterService() {
            this.Url = global::Epdm.OperationLogic.Properties.Settings.Default.OperationLogic_CreditAlterService_CreditAlterService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event ChangCorpCode_BelralinCompletedEventHandler ChangCorpCode_BelralinCompleted;
        
        /// <remarks/>
        public event ChangCorpCode_P2PCompletedEventHandler ChangCorpCode_P2PCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ChangCorpCode_Belralin", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ChangCorpCode_Belralin(string strFullCorpCode, string strCorpCode, string strCreditCode, string strCorpName, out string strErrMsg) {
            object[] results = this.Invoke("ChangCorpCode_Belralin", new object[] {
                        strFullCorpCode,
                        strCorpCode,
                        strCreditCode,
                        strCorpName});
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void ChangCorpCode_BelralinAsync(string strFullCorpCode, string strCorpCode, string strCreditCode, string strCorpName) {
            this.ChangCorpCode_BelralinAsync(strFullCorpCode, strCorpCode, strCreditCode, strCorpName, null);
        }
        
        /// <remarks/>
        public void ChangCorpCode_BelralinAsync(string strFullCorpCode, string strCorpCode, string strCreditCode, string strCorpName, object userState) {
            if ((this.ChangCorpCode_BelralinOperationCompleted == null)) {
                this.ChangCorpCode_BelralinOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChangCorpCode_BelralinOperationCompleted);
            }
            this.InvokeAsync("ChangCorpCode_Belralin", new object[] {
                        strFullCorpCode,
                        strCorpCode,
                        strCreditCode,
                        strCorpName}, this.ChangCorpCode_BelralinOperationCompleted, userState);
        }
        
        private void OnChangCorpCode_BelralinOperationCompleted(object arg) {
            if ((this.ChangCorpCode_BelralinCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ChangCorpCode_BelralinCompleted(this, new ChangCorpCode_BelralinCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ChangCorpCode_P2P", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ChangCorpCode_P2P(string strFullCorpCode, string strCorpCode, string strCreditCode, string strCorpName, out int IsRegisterSuccess, out string RegisterErrMsg, out int IsCorpBasicSuccess, out string CorpBasicMsg) {
            object[] results = this.Invoke("ChangCorpCode_P2P", new object[] {
                        strFullCorpCode,
                        strCorpCode,
                        strCreditCode,
                        strCorpName});
            IsRegisterSuccess = ((int)(results[1]));
            RegisterErrMsg = ((string)(results[2]));
            IsCorpBasicSuccess = ((int)(results[3]));
            CorpBasicMsg = ((string)(results[4]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void ChangCorpCode_P2PAsync(string strFullCorpCode, string strCorpCode, string strCreditCode, string strCorpName) {
            this.ChangCorpCode_P2PAsync(strFullCorpCode, strCorpCode, strCreditCode, strCorpName, null);
        }
        
        /// <remarks/>
        public void ChangCorpCode_P2PAsync(string strFullCorpCode, string strCorpCode, string strCreditCode, string strCorpName, object userState) {
            if ((this.ChangCorpCode_P2POperationCompleted == null)) {
                this.ChangCorpCode_P2POperationCompleted = new System.Threading.SendOrPostCallback(this.OnChangCorpCode_P2POperationCompleted);
            }
            this.InvokeAsync("ChangCorpCode_P2P", new object[] {
                        strFullCorpCode,
                        strCorpCode,
                        strCreditCode,
                        strCorpName}, this.ChangCorpCode_P2POperationCompleted, userState);
        }
        
        private void OnChangCorpCode_P2POperationCompleted(object arg) {
            if ((this.ChangCorpCode_P2PCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ChangCorpCode_P2PCompleted(this, new ChangCorpCode_P2PCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}

#pragma warning restore 1591
