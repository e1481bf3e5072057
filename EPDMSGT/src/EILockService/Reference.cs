namespace EPDMSGT.EILockService {
    using System.Data;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    
    
    /// <summary>
    /// 锁信息服务代理：按锁号查询所绑定单位的账号。
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="BelralinManageServiceSoap", Namespace="http://tempuri.org/")]
    public partial class BelralinManageService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetLockOutNum", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DataTable GetLockOutNum(string key, string lockNum, ref string strMsg) {
            object[] results = this.Invoke("GetLockOutNum", new object[] {
                        key,
                        lockNum,
                        strMsg});
            strMsg = ((string)(results[1]));
            return ((DataTable)(results[0]));
        }
    }
}
