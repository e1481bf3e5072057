namespace Epdm.OperationLogic.NeiMengOutProRecordService {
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
    [System.Web.Services.WebServiceBindingAttribute(Name="NeiMengOutProRecordServiceSoap", Namespace="http://tempuri.org/")]
    public partial class NeiMengOutProRecordService : System.Web.Services.Protocols.SoapHttpClientProtocol {
    }
}

namespace Epdm.OperationLogic.NeiMengOutProRecordService {

    public partial class NeiMengOutProRecordService {

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteNMSingleProjectInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteNMSingleProjectInfo(string strRecordNum, out string strErrMsg) {
            object[] results = this.Invoke("DeleteNMSingleProjectInfo", new object[] {
                        strRecordNum});
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetNeiMengDanXiangAdvice", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public byte[] GetNeiMengDanXiangAdvice(string strwherelist, out string strErrMsg) {
            object[] results = this.Invoke("GetNeiMengDanXiangAdvice", new object[] {
                        strwherelist});
            strErrMsg = ((string)(results[1]));
            return ((byte[])(results[0]));
        }
    }
}
