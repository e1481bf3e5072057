namespace Epdm.OperationLogic.BelralinService {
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
    [System.Web.Services.WebServiceBindingAttribute(Name="NameServerSoap", Namespace="http://tempuri.org/")]
    public partial class NameServer : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public NameServer() {
            this.Url = global::Epdm.OperationLogic.Properties.Settings.Default.Epdm_OperationLogic_BelralinService_NameServer;
        }
    }
}

namespace Epdm.OperationLogic.BelralinService {

    public partial class NameServer {

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/getConfigUrl", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string getConfigUrl(int code, string type, string key) {
            object[] results = this.Invoke("getConfigUrl", new object[] {
                        code,
                        type,
                        key});
            return ((string)(results[0]));
        }
    }
}
