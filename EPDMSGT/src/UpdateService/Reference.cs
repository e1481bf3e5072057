namespace EPDMSGT.UpdateService {
    using System.Data;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    
    
    /// <summary>
    /// 升级及城市配置服务代理；地址取自 App.config 的 UpGradeServiceUrl。
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="UpGradeServiceSoap", Namespace="http://tempuri.org/")]
    public partial class UpGradeService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public UpGradeService() {
            string url = System.Configuration.ConfigurationManager.AppSettings["UpGradeServiceUrl"];
            if (url != null) {
                this.Url = url;
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetUpGradeVersionInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetUpGradeVersionInfo(string softName, ref string strMsg) {
            object[] results = this.Invoke("GetUpGradeVersionInfo", new object[] {
                        softName,
                        strMsg});
            strMsg = ((string)(results[1]));
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAllUpGradeFile", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] GetAllUpGradeFile(string softName, ref string strMsg) {
            object[] results = this.Invoke("GetAllUpGradeFile", new object[] {
                        softName,
                        strMsg});
            strMsg = ((string)(results[1]));
            return ((string[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCityConfigInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DataTable GetCityConfigInfo(string cityNum, ref string strMsg) {
            object[] results = this.Invoke("GetCityConfigInfo", new object[] {
                        cityNum,
                        strMsg});
            strMsg = ((string)(results[1]));
            return ((DataTable)(results[0]));
        }
    }
}
