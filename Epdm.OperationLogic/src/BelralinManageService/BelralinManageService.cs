namespace Epdm.OperationLogic.BelralinManageService {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="BelralinManageServiceSoap", Namespace="http://tempuri.org/")]
    public partial class BelralinManageService : System.Web.Services.Protocols.SoapHttpClientProtocol {
    }
}

namespace Epdm.OperationLogic.BelralinManageService {

    public partial class BelralinManageService {

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SearchUserModel", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SearchUserModel(string strFullCorpCode, string strModelNum, out string strAvailabilityDate, out string strErrMsg) {
            object[] results = this.Invoke("SearchUserModel", new object[] {
                        strFullCorpCode,
                        strModelNum});
            strAvailabilityDate = ((string)(results[1]));
            strErrMsg = ((string)(results[2]));
            return ((bool)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SearchUserModelDetail", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SearchUserModelDetail(string strFullCorpCode, out string strErrMsg) {
            object[] results = this.Invoke("SearchUserModelDetail", new object[] {
                        strFullCorpCode});
            strErrMsg = ((string)(results[1]));
            return ((string)(results[0]));
        }
    }
}
