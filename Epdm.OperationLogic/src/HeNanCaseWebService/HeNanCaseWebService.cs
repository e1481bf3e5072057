namespace Epdm.OperationLogic.HeNanCaseWebService {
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
    [System.Web.Services.WebServiceBindingAttribute(Name="HeNanCaseWebServiceSoap", Namespace="http://tempuri.org/")]
    public partial class HeNanCaseWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
    }
}

namespace Epdm.OperationLogic.HeNanCaseWebService {

    public partial class HeNanCaseWebService {

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveHNSingleData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SaveHNSingleData(string strFullCorpCode, string strPwd, string strOpName, byte[] buf, out string strRegNumber, out string strErrMsg) {
            object[] results = this.Invoke("SaveHNSingleData", new object[] {
                        strFullCorpCode,
                        strPwd,
                        strOpName,
                        buf});
            strRegNumber = ((string)(results[1]));
            strErrMsg = ((string)(results[2]));
            return ((bool)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveTechUserInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SaveTechUserInfo(string strFullCorpCode, string strPwd, string strCorpName, string strCorpCode, string strUserName, string strIDCard, byte[] buf, out string strErrMsg) {
            object[] results = this.Invoke("SaveTechUserInfo", new object[] {
                        strFullCorpCode,
                        strPwd,
                        strCorpName,
                        strCorpCode,
                        strUserName,
                        strIDCard,
                        buf});
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
    }
}
