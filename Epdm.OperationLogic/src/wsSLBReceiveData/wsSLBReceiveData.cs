namespace Epdm.OperationLogic.wsSLBReceiveData {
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
    [System.Web.Services.WebServiceBindingAttribute(Name="wsSLBReceiveDataSoap", Namespace="http://tempuri.org/")]
    public partial class wsSLBReceiveData : System.Web.Services.Protocols.SoapHttpClientProtocol {
    }
}

namespace Epdm.OperationLogic.wsSLBReceiveData {

    public partial class wsSLBReceiveData {

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetBarCode", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetBarCode(string strUserName, string strPassWord, int ProvID, out string strErrMsg) {
            object[] results = this.Invoke("GetBarCode", new object[] {
                        strUserName,
                        strPassWord,
                        ProvID});
            strErrMsg = ((string)(results[1]));
            return ((string)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetBarCodeVer", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetBarCodeVer(string strUserName, string strPassWord, int ProvID, out string strErrMsg, out int Version) {
            object[] results = this.Invoke("GetBarCodeVer", new object[] {
                        strUserName,
                        strPassWord,
                        ProvID});
            strErrMsg = ((string)(results[1]));
            Version = ((int)(results[2]));
            return ((string)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ReceiveCorpData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ReceiveCorpData(string strUserName, string strPassWord, string corpName, string corpCode, string barCode, string xml, out string strErrMsg) {
            object[] results = this.Invoke("ReceiveCorpData", new object[] {
                        strUserName,
                        strPassWord,
                        corpName,
                        corpCode,
                        barCode,
                        xml});
            strErrMsg = ((string)(results[1]));
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ReceiveCorpDataAndFileByComPress", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ReceiveCorpDataAndFileByComPress(string strUserName, string strPassWord, string corpName, string corpCode, string barCode, string xml, byte[] buf, out string strErrMsg) {
            object[] results = this.Invoke("ReceiveCorpDataAndFileByComPress", new object[] {
                        strUserName,
                        strPassWord,
                        corpName,
                        corpCode,
                        barCode,
                        xml,
                        buf});
            strErrMsg = ((string)(results[1]));
            return ((int)(results[0]));
        }
    }
}
