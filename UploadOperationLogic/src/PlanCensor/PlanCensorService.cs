namespace UploadOperationLogic.PlanCensor {
    using System.Data;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    
    
    /// <summary>
    /// 方案审查服务代理；地址取自 belralinConfig 中当前地市的 PLANCENSORURL。
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="PlanCensorServiceSoap", Namespace="http://tempuri.org/")]
    public partial class PlanCensorService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public PlanCensorService() {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPlanCensorPrjInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DataSet GetPlanCensorPrjInfo(string lockNum, string corpCode, int prjState, ref string errMsg) {
            object[] results = this.Invoke("GetPlanCensorPrjInfo", new object[] {
                        lockNum,
                        corpCode,
                        prjState,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPlanCensorPrjCatalogInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DataSet GetPlanCensorPrjCatalogInfo(string lockNum, string corpCode, string prjGuid, ref string errMsg) {
            object[] results = this.Invoke("GetPlanCensorPrjCatalogInfo", new object[] {
                        lockNum,
                        corpCode,
                        prjGuid,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddPlanCensorSubPrjInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool AddPlanCensorSubPrjInfo(string lockNum, string corpCode, string prjGuid, string subPrjGuid, string subPrjName, ref string errMsg) {
            object[] results = this.Invoke("AddPlanCensorSubPrjInfo", new object[] {
                        lockNum,
                        corpCode,
                        prjGuid,
                        subPrjGuid,
                        subPrjName,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DelPlanCensorSubPrjInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DelPlanCensorSubPrjInfo(string lockNum, string corpCode, string subPrjGuid, ref string errMsg) {
            object[] results = this.Invoke("DelPlanCensorSubPrjInfo", new object[] {
                        lockNum,
                        corpCode,
                        subPrjGuid,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddPlanCensorFilePrjInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool AddPlanCensorFilePrjInfo(string lockNum, string corpCode, string prjGuid, string subPrjGuid, string specGuid, string fileGuid, string drawName, string drawNum, string fileExtension, int censorStage, ref string errMsg) {
            object[] results = this.Invoke("AddPlanCensorFilePrjInfo", new object[] {
                        lockNum,
                        corpCode,
                        prjGuid,
                        subPrjGuid,
                        specGuid,
                        fileGuid,
                        drawName,
                        drawNum,
                        fileExtension,
                        censorStage,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DelPlanCenorFilePrjInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DelPlanCenorFilePrjInfo(string lockNum, string corpCode, string[] fileGuids, ref string errMsg) {
            object[] results = this.Invoke("DelPlanCenorFilePrjInfo", new object[] {
                        lockNum,
                        corpCode,
                        fileGuids,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddPlanCensorSpecPrjInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool AddPlanCensorSpecPrjInfo(string lockNum, string corpCode, string prjGuid, string subPrjGuid, string specGuid, string specName, ref string errMsg) {
            object[] results = this.Invoke("AddPlanCensorSpecPrjInfo", new object[] {
                        lockNum,
                        corpCode,
                        prjGuid,
                        subPrjGuid,
                        specGuid,
                        specName,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DelPlanCensorSpecInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DelPlanCensorSpecInfo(string lockNum, string corpCode, string specGuid, ref string errMsg) {
            object[] results = this.Invoke("DelPlanCensorSpecInfo", new object[] {
                        lockNum,
                        corpCode,
                        specGuid,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
    }
}
