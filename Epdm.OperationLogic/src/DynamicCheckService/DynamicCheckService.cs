namespace Epdm.OperationLogic.DynamicCheckService {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8670")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="DynamicCheckServiceSoap", Namespace="http://tempuri.org/")]
    public partial class DynamicCheckService : System.Web.Services.Protocols.SoapHttpClientProtocol {
    }
}

namespace Epdm.OperationLogic.DynamicCheckService {

    public partial class DynamicCheckService {

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetDynamicCheckCensorInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public byte[] GetDynamicCheckCensorInfo(string strBarCode, out string strErrMsg) {
            object[] results = this.Invoke("GetDynamicCheckCensorInfo", new object[] {
                        strBarCode});
            strErrMsg = ((string)(results[1]));
            return ((byte[])(results[0]));
        }
    }
}
