#pragma warning disable 1591

namespace Epdm.OperationLogic.OutBJProveSearchService {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="BasicHttpBinding_IOutBJProveSearchService", Namespace="http://tempuri.org/")]
    public partial class OutBJProveSearchService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetAutomatism_OutBJProveOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public OutBJProveSearchService() {
            this.Url = global::Epdm.OperationLogic.Properties.Settings.Default.OperationLogic_OutBJProveSearchService_OutBJProveSearchService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        public event GetAutomatism_OutBJProveCompletedEventHandler GetAutomatism_OutBJProveCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IOutBJProveSearchService/GetAutomatism_OutBJProve", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OutBJResult GetAutomatism_OutBJProve([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string barCode, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string projectName, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string sn, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string psw, ref int CensorState, [System.Xml.Serialization.XmlIgnoreAttribute()] ref bool CensorStateSpecified) {
            object[] results = this.Invoke("GetAutomatism_OutBJProve", new object[] {
                        barCode,
                        projectName,
                        sn,
                        psw,
                        CensorState,
                        CensorStateSpecified});
            CensorState = ((int)(results[1]));
            CensorStateSpecified = ((bool)(results[2]));
            return ((OutBJResult)(results[0]));
        }
        
        /// <remarks/>
        public void GetAutomatism_OutBJProveAsync(string barCode, string projectName, string sn, string psw, int CensorState, bool CensorStateSpecified) {
            this.GetAutomatism_OutBJProveAsync(barCode, projectName, sn, psw, CensorState, CensorStateSpecified, null);
        }
        
        /// <remarks/>
        public void GetAutomatism_OutBJProveAsync(string barCode, string projectName, string sn, string psw, int CensorState, bool CensorStateSpecified, object userState) {
            if ((this.GetAutomatism_OutBJProveOperationCompleted == null)) {
                this.GetAutomatism_OutBJProveOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAutomatism_OutBJProveOperationCompleted);
            }
            this.InvokeAsync("GetAutomatism_OutBJProve", new object[] {
                        barCode,
                        projectName,
                        sn,
                        psw,
                        CensorState,
                        CensorStateSpecified}, this.GetAutomatism_OutBJProveOperationCompleted, userState);
        }
        
        private void OnGetAutomatism_OutBJProveOperationCompleted(object arg) {
            if ((this.GetAutomatism_OutBJProveCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAutomatism_OutBJProveCompleted(this, new GetAutomatism_OutBJProveCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5494")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/")]
    public partial class OutBJResult {
        
        private string acceptNumField;
        
        private System.DateTime censorDateField;
        
        private bool censorDateFieldSpecified;
        
        private string censorDetailField;
        
        private int censorResultField;
        
        private bool censorResultFieldSpecified;
        
        private string corpNameField;
        
        private System.DateTime dateFrmField;
        
        private bool dateFrmFieldSpecified;
        
        private System.DateTime dateToField;
        
        private bool dateToFieldSpecified;
        
        private int stateField;
        
        private bool stateFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AcceptNum {
            get {
                return this.acceptNumField;
            }
            set {
                this.acceptNumField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime CensorDate {
            get {
                return this.censorDateField;
            }
            set {
                this.censorDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CensorDateSpecified {
            get {
                return this.censorDateFieldSpecified;
            }
            set {
                this.censorDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CensorDetail {
            get {
                return this.censorDetailField;
            }
            set {
                this.censorDetailField = value;
            }
        }
        
        /// <remarks/>
        public int CensorResult {
            get {
                return this.censorResultField;
            }
            set {
                this.censorResultField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CensorResultSpecified {
            get {
                return this.censorResultFieldSpecified;
            }
            set {
                this.censorResultFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CorpName {
            get {
                return this.corpNameField;
            }
            set {
                this.corpNameField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime DateFrm {
            get {
                return this.dateFrmField;
            }
            set {
                this.dateFrmField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateFrmSpecified {
            get {
                return this.dateFrmFieldSpecified;
            }
            set {
                this.dateFrmFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime DateTo {
            get {
                return this.dateToField;
            }
            set {
                this.dateToField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateToSpecified {
            get {
                return this.dateToFieldSpecified;
            }
            set {
                this.dateToFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int State {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StateSpecified {
            get {
                return this.stateFieldSpecified;
            }
            set {
                this.stateFieldSpecified = value;
            }
        }
    }
}

#pragma warning restore 1591

namespace Epdm.OperationLogic.OutBJProveSearchService {

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void GetAutomatism_OutBJProveCompletedEventHandler(object sender, GetAutomatism_OutBJProveCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetAutomatism_OutBJProveCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal GetAutomatism_OutBJProveCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public OutBJResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((OutBJResult)(this.results[0]));
            }
        }

        /// <remarks/>
        public int CensorState {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[1]));
            }
        }

        /// <remarks/>
        public bool CensorStateSpecified {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[2]));
            }
        }
    }
}
