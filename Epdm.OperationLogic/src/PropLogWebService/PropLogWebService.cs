namespace Epdm.OperationLogic.PropLogWebService {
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
    [System.Web.Services.WebServiceBindingAttribute(Name="PropLogWebServiceSoap", Namespace="http://tempuri.org/")]
    public partial class PropLogWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
    }
}

namespace Epdm.OperationLogic.PropLogWebService {

    public partial class PropLogWebService {

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertPropUseLogInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsertPropUseLogInfo(string userName, string password, byte[] arrbytes, out string strErrMsg) {
            object[] results = this.Invoke("InsertPropUseLogInfo", new object[] {
                        userName,
                        password,
                        arrbytes});
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
    }
}
