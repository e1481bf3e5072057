namespace Epdm.OperationLogic.AptitudeGSGGService {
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
    [System.Web.Services.WebServiceBindingAttribute(Name="AptitudeGSGGServiceSoap", Namespace="http://tempuri.org/")]
    public partial class AptitudeGSGGService : System.Web.Services.Protocols.SoapHttpClientProtocol {
    }
}

namespace Epdm.OperationLogic.AptitudeGSGGService {

    public partial class AptitudeGSGGService {

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetGongShiResult", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public byte[] GetGongShiResult(string strFullCorpCode, out string strErrMsg) {
            object[] results = this.Invoke("GetGongShiResult", new object[] {
                        strFullCorpCode});
            strErrMsg = ((string)(results[1]));
            return ((byte[])(results[0]));
        }
    }
}
