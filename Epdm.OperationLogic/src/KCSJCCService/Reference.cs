namespace Epdm.OperationLogic.KCSJCCService {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="KCSJCCServiceSoap", Namespace="http://tempuri.org/")]
    public partial class KCSJCCService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback CheckCaseUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckCaseUser_NewOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckCaseUserBlurredOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckRegUserOperationCompleted;

		private System.Threading.SendOrPostCallback GetRegPersonDataSetOperationCompleted;

		private bool useDefaultCredentialsSetExplicitly;

        /// <remarks/>
        public KCSJCCService() {
            this.Url = global::Epdm.OperationLogic.Properties.Settings.Default.OperationLogic_KCSJCCService_KCSJCCService;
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
        public event CheckCaseUserCompletedEventHandler CheckCaseUserCompleted;
        
        /// <remarks/>
        public event CheckCaseUser_NewCompletedEventHandler CheckCaseUser_NewCompleted;
        
        /// <remarks/>
        public event CheckCaseUserBlurredCompletedEventHandler CheckCaseUserBlurredCompleted;
        
        /// <remarks/>
        public event CheckRegUserCompletedEventHandler CheckRegUserCompleted;

		/// <remarks/>
		public event GetRegPersonDataSetCompletedEventHandler GetRegPersonDataSetCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckCaseUser", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CheckCaseUser(int iType, string CorpName, ref CCPackage[] ccTechManPkg, ref CCPackage[] ccRegPkg, out int intNotRegUserStatus, out int intRegUserStatus, out string strErrMsg) {
            object[] results = this.Invoke("CheckCaseUser", new object[] {
                        iType,
                        CorpName,
                        ccTechManPkg,
                        ccRegPkg});
            ccTechManPkg = ((CCPackage[])(results[1]));
            ccRegPkg = ((CCPackage[])(results[2]));
            intNotRegUserStatus = ((int)(results[3]));
            intRegUserStatus = ((int)(results[4]));
            strErrMsg = ((string)(results[5]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void CheckCaseUserAsync(int iType, string CorpName, CCPackage[] ccTechManPkg, CCPackage[] ccRegPkg) {
            this.CheckCaseUserAsync(iType, CorpName, ccTechManPkg, ccRegPkg, null);
        }
        
        /// <remarks/>
        public void CheckCaseUserAsync(int iType, string CorpName, CCPackage[] ccTechManPkg, CCPackage[] ccRegPkg, object userState) {
            if ((this.CheckCaseUserOperationCompleted == null)) {
                this.CheckCaseUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckCaseUserOperationCompleted);
            }
            this.InvokeAsync("CheckCaseUser", new object[] {
                        iType,
                        CorpName,
                        ccTechManPkg,
                        ccRegPkg}, this.CheckCaseUserOperationCompleted, userState);
        }
        
        private void OnCheckCaseUserOperationCompleted(object arg) {
            if ((this.CheckCaseUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckCaseUserCompleted(this, new CheckCaseUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckCaseUser_New", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CheckCaseUser_New(int iType, string CorpName, ref CCPackage[] ccTechManPkg, ref CCPackage[] ccRegPkg, out int intNotRegUserStatus, out int intRegUserStatus, out string strErrMsg) {
            object[] results = this.Invoke("CheckCaseUser_New", new object[] {
                        iType,
                        CorpName,
                        ccTechManPkg,
                        ccRegPkg});
            ccTechManPkg = ((CCPackage[])(results[1]));
            ccRegPkg = ((CCPackage[])(results[2]));
            intNotRegUserStatus = ((int)(results[3]));
            intRegUserStatus = ((int)(results[4]));
            strErrMsg = ((string)(results[5]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void CheckCaseUser_NewAsync(int iType, string CorpName, CCPackage[] ccTechManPkg, CCPackage[] ccRegPkg) {
            this.CheckCaseUser_NewAsync(iType, CorpName, ccTechManPkg, ccRegPkg, null);
        }
        
        /// <remarks/>
        public void CheckCaseUser_NewAsync(int iType, string CorpName, CCPackage[] ccTechManPkg, CCPackage[] ccRegPkg, object userState) {
            if ((this.CheckCaseUser_NewOperationCompleted == null)) {
                this.CheckCaseUser_NewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckCaseUser_NewOperationCompleted);
            }
            this.InvokeAsync("CheckCaseUser_New", new object[] {
                        iType,
                        CorpName,
                        ccTechManPkg,
                        ccRegPkg}, this.CheckCaseUser_NewOperationCompleted, userState);
        }
        
        private void OnCheckCaseUser_NewOperationCompleted(object arg) {
            if ((this.CheckCaseUser_NewCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckCaseUser_NewCompleted(this, new CheckCaseUser_NewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckCaseUserBlurred", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CheckCaseUserBlurred(int iType, string CorpName, ref CCPackage[] ccUserPkg, ref CCPackage[] ccOutUserPkg, out string strErrMsg) {
            object[] results = this.Invoke("CheckCaseUserBlurred", new object[] {
                        iType,
                        CorpName,
                        ccUserPkg,
                        ccOutUserPkg});
            ccUserPkg = ((CCPackage[])(results[1]));
            ccOutUserPkg = ((CCPackage[])(results[2]));
            strErrMsg = ((string)(results[3]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void CheckCaseUserBlurredAsync(int iType, string CorpName, CCPackage[] ccUserPkg, CCPackage[] ccOutUserPkg) {
            this.CheckCaseUserBlurredAsync(iType, CorpName, ccUserPkg, ccOutUserPkg, null);
        }
        
        /// <remarks/>
        public void CheckCaseUserBlurredAsync(int iType, string CorpName, CCPackage[] ccUserPkg, CCPackage[] ccOutUserPkg, object userState) {
            if ((this.CheckCaseUserBlurredOperationCompleted == null)) {
                this.CheckCaseUserBlurredOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckCaseUserBlurredOperationCompleted);
            }
            this.InvokeAsync("CheckCaseUserBlurred", new object[] {
                        iType,
                        CorpName,
                        ccUserPkg,
                        ccOutUserPkg}, this.CheckCaseUserBlurredOperationCompleted, userState);
        }
        
        private void OnCheckCaseUserBlurredOperationCompleted(object arg) {
            if ((this.CheckCaseUserBlurredCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckCaseUserBlurredCompleted(this, new CheckCaseUserBlurredCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckRegUser", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CheckRegUser(string CorpName, ref CCPackage[] ccTechManPkg, ref CCPackage[] ccRegPkg, out int intNotRegUserStatus, out int intRegUserStatus, out string strErrMsg) {
            object[] results = this.Invoke("CheckRegUser", new object[] {
                        CorpName,
                        ccTechManPkg,
                        ccRegPkg});
            ccTechManPkg = ((CCPackage[])(results[1]));
            ccRegPkg = ((CCPackage[])(results[2]));
            intNotRegUserStatus = ((int)(results[3]));
            intRegUserStatus = ((int)(results[4]));
            strErrMsg = ((string)(results[5]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void CheckRegUserAsync(string CorpName, CCPackage[] ccTechManPkg, CCPackage[] ccRegPkg) {
            this.CheckRegUserAsync(CorpName, ccTechManPkg, ccRegPkg, null);
        }
        
        /// <remarks/>
        public void CheckRegUserAsync(string CorpName, CCPackage[] ccTechManPkg, CCPackage[] ccRegPkg, object userState) {
            if ((this.CheckRegUserOperationCompleted == null)) {
                this.CheckRegUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckRegUserOperationCompleted);
            }
            this.InvokeAsync("CheckRegUser", new object[] {
                        CorpName,
                        ccTechManPkg,
                        ccRegPkg}, this.CheckRegUserOperationCompleted, userState);
        }
        
        private void OnCheckRegUserOperationCompleted(object arg) {
            if ((this.CheckRegUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckRegUserCompleted(this, new CheckRegUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetRegPersonDataSet", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public System.Data.DataSet GetRegPersonDataSet(string strPersonType, string strPersonName, string strPersonCardID, out string strErrMsg) {
			object[] results = this.Invoke("GetRegPersonDataSet", new object[] {
						strPersonType,
						strPersonName,
						strPersonCardID});
			strErrMsg = ((string)(results[1]));
			return ((System.Data.DataSet)(results[0]));
		}
		
		/// <remarks/>
		public void GetRegPersonDataSetAsync(string strPersonType, string strPersonName, string strPersonCardID) {
			this.GetRegPersonDataSetAsync(strPersonType, strPersonName, strPersonCardID, null);
		}
		
		/// <remarks/>
		public void GetRegPersonDataSetAsync(string strPersonType, string strPersonName, string strPersonCardID, object userState) {
			if ((this.GetRegPersonDataSetOperationCompleted == null)) {
				this.GetRegPersonDataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRegPersonDataSetOperationCompleted);
			}
			this.InvokeAsync("GetRegPersonDataSet", new object[] {
						strPersonType,
						strPersonName,
						strPersonCardID}, this.GetRegPersonDataSetOperationCompleted, userState);
		}
		
		private void OnGetRegPersonDataSetOperationCompleted(object arg) {
			if ((this.GetRegPersonDataSetCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.GetRegPersonDataSetCompleted(this, new GetRegPersonDataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class CCPackage {
        
        private string personGUIDField;
        
        private string userNameField;
        
        private string iDCardField;
        
        private string stampNumField;
        
        private string isCaseUserField;
        
        private string kCSJResultField;
        
        private string regResultField;
        
        private string corpNameField;
        
        /// <remarks/>
        public string PersonGUID {
            get {
                return this.personGUIDField;
            }
            set {
                this.personGUIDField = value;
            }
        }
        
        /// <remarks/>
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        /// <remarks/>
        public string IDCard {
            get {
                return this.iDCardField;
            }
            set {
                this.iDCardField = value;
            }
        }
        
        /// <remarks/>
        public string StampNum {
            get {
                return this.stampNumField;
            }
            set {
                this.stampNumField = value;
            }
        }
        
        /// <remarks/>
        public string IsCaseUser {
            get {
                return this.isCaseUserField;
            }
            set {
                this.isCaseUserField = value;
            }
        }
        
        /// <remarks/>
        public string KCSJResult {
            get {
                return this.kCSJResultField;
            }
            set {
                this.kCSJResultField = value;
            }
        }
        
        /// <remarks/>
        public string RegResult {
            get {
                return this.regResultField;
            }
            set {
                this.regResultField = value;
            }
        }
        
        /// <remarks/>
        public string CorpName {
            get {
                return this.corpNameField;
            }
            set {
                this.corpNameField = value;
            }
        }
    }
}

namespace Epdm.OperationLogic.KCSJCCService {

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void CheckCaseUserCompletedEventHandler(object sender, CheckCaseUserCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void CheckCaseUserBlurredCompletedEventHandler(object sender, CheckCaseUserBlurredCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void CheckCaseUser_NewCompletedEventHandler(object sender, CheckCaseUser_NewCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void CheckRegUserCompletedEventHandler(object sender, CheckRegUserCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void GetRegPersonDataSetCompletedEventHandler(object sender, GetRegPersonDataSetCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CheckCaseUserBlurredCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal CheckCaseUserBlurredCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }

        /// <remarks/>
        public CCPackage ccUserPkg {
            get {
                this.RaiseExceptionIfNecessary();
                return ((CCPackage)(this.results[1]));
            }
        }

        /// <remarks/>
        public CCPackage ccOutUserPkg {
            get {
                this.RaiseExceptionIfNecessary();
                return ((CCPackage)(this.results[2]));
            }
        }

        /// <remarks/>
        public string strErrMsg {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[3]));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CheckCaseUser_NewCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal CheckCaseUser_NewCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }

        /// <remarks/>
        public CCPackage ccTechManPkg {
            get {
                this.RaiseExceptionIfNecessary();
                return ((CCPackage)(this.results[1]));
            }
        }

        /// <remarks/>
        public CCPackage ccRegPkg {
            get {
                this.RaiseExceptionIfNecessary();
                return ((CCPackage)(this.results[2]));
            }
        }

        /// <remarks/>
        public int intNotRegUserStatus {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[3]));
            }
        }

        /// <remarks/>
        public int intRegUserStatus {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[4]));
            }
        }

        /// <remarks/>
        public string strErrMsg {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[5]));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CheckRegUserCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal CheckRegUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }

        /// <remarks/>
        public CCPackage ccTechManPkg {
            get {
                this.RaiseExceptionIfNecessary();
                return ((CCPackage)(this.results[1]));
            }
        }

        /// <remarks/>
        public CCPackage ccRegPkg {
            get {
                this.RaiseExceptionIfNecessary();
                return ((CCPackage)(this.results[2]));
            }
        }

        /// <remarks/>
        public int intNotRegUserStatus {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[3]));
            }
        }

        /// <remarks/>
        public int intRegUserStatus {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[4]));
            }
        }

        /// <remarks/>
        public string strErrMsg {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[5]));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetRegPersonDataSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal GetRegPersonDataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }

        /// <remarks/>
        public string strErrMsg {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
}
