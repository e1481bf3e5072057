// Proxy of the web service named below (generated style; written here, as the service description is not
// in the repository). Its Url is set by IxvaNix.WebService from the configuration.
namespace WebService {
    using System.Data;
    using System.Web.Services;
    using System.Web.Services.Protocols;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="wsEiServerSoap", Namespace="http://tempuri.org/")]
    public partial class wsEiServer : System.Web.Services.Protocols.SoapHttpClientProtocol {

        public wsEiServer() {
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCensorPrjPersonInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DataTable GetCensorPrjPersonInfo(string key, string prjGuid, string designCode, ref string errMsg) {
            // Invoke finds the SOAP action from the attribute on the method it is named after, so
            // this string must stay equal to the method name. The array must follow the parameter
            // order, and it includes errMsg because that parameter is ref.
            object[] results = this.Invoke("GetCensorPrjPersonInfo", new object[] {
                        key,
                        prjGuid,
                        designCode,
                        errMsg});
            // Invoke puts the return value at index 0 and the returned errMsg at index 1.
            // Transport errors and SOAP faults are thrown by Invoke before these lines run.
            errMsg = ((string)(results[1]));
            return ((DataTable)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCensorSubPrjInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DataTable GetCensorSubPrjInfo(string key, string prjGuid, string designCode, ref string errMsg) {
            // Has the same request shape as GetCensorPrjPersonInfo and differs only in the
            // operation called.
            object[] results = this.Invoke("GetCensorSubPrjInfo", new object[] {
                        key,
                        prjGuid,
                        designCode,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((DataTable)(results[0]));
        }
    }
}
