namespace UploadOperationLogic.EiClient {
    using System.Data;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    
    
    /// <summary>
    /// EI 客户端服务代理；地址由登录窗体按地市配置设置（或 belralinConfig 的 EICLIENTURL）。
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="EiClientServiceSoap", Namespace="http://tempuri.org/")]
    public partial class EiClientService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public EiClientService() {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCorpBasicInfoForZhangQiuUploadToolLogin", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DataTable GetCorpBasicInfoForZhangQiuUploadToolLogin(string corpCode, string userName, string password, ref bool isValidated, ref string errMsg) {
            object[] results = this.Invoke("GetCorpBasicInfoForZhangQiuUploadToolLogin", new object[] {
                        corpCode,
                        userName,
                        password,
                        isValidated,
                        errMsg});
            isValidated = ((bool)(results[1]));
            errMsg = ((string)(results[2]));
            return ((DataTable)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCorpPersonPrjInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DataTable GetCorpPersonPrjInfo(string idNumber, string password, ref string errMsg) {
            object[] results = this.Invoke("GetCorpPersonPrjInfo", new object[] {
                        idNumber,
                        password,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((DataTable)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCorpBasicInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DataTable GetCorpBasicInfo(string corpCode, string userName, string password, ref string errMsg) {
            object[] results = this.Invoke("GetCorpBasicInfo", new object[] {
                        corpCode,
                        userName,
                        password,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((DataTable)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddCorpBasicInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool AddCorpBasicInfo(string lockNum, string xmlData, out string errMsg) {
            object[] results = this.Invoke("AddCorpBasicInfo", new object[] {
                        lockNum,
                        xmlData});
            errMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetTableDics", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DataSet GetTableDics(string lockNum, string[] tableNames, ref string errMsg) {
            object[] results = this.Invoke("GetTableDics", new object[] {
                        lockNum,
                        tableNames,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ExecuteStoredProceduresGetTable", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DataSet ExecuteStoredProceduresGetTable(string lockNum, string[] procedureNames, string[] xmlParams, ref string errMsg) {
            object[] results = this.Invoke("ExecuteStoredProceduresGetTable", new object[] {
                        lockNum,
                        procedureNames,
                        xmlParams,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCorpPersonnelInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DataTable GetCorpPersonnelInfo(string lockNum, string corpCode, string idNumber, ref string errMsg) {
            object[] results = this.Invoke("GetCorpPersonnelInfo", new object[] {
                        lockNum,
                        corpCode,
                        idNumber,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((DataTable)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteCorpPersonnelInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteCorpPersonnelInfo(string lockNum, string corpCode, string idNumber, ref string errMsg) {
            object[] results = this.Invoke("DeleteCorpPersonnelInfo", new object[] {
                        lockNum,
                        corpCode,
                        idNumber,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCorpCertificateFileInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DataTable GetCorpCertificateFileInfo(string lockNum, string corpCode, string fileGuid, ref string errMsg) {
            object[] results = this.Invoke("GetCorpCertificateFileInfo", new object[] {
                        lockNum,
                        corpCode,
                        fileGuid,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((DataTable)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddCorpCertificateFileInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool AddCorpCertificateFileInfo(string lockNum, string corpCode, string xmlData, byte[] fileData, ref string errMsg) {
            object[] results = this.Invoke("AddCorpCertificateFileInfo", new object[] {
                        lockNum,
                        corpCode,
                        xmlData,
                        fileData,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteCorpCertificateFile", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteCorpCertificateFile(string lockNum, string corpCode, string fileGuid, ref string errMsg) {
            object[] results = this.Invoke("DeleteCorpCertificateFile", new object[] {
                        lockNum,
                        corpCode,
                        fileGuid,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCensorPrjBaseInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DataTable GetCensorPrjBaseInfo(string lockNum, string prjGuid, string corpCode, ref string errMsg) {
            object[] results = this.Invoke("GetCensorPrjBaseInfo", new object[] {
                        lockNum,
                        prjGuid,
                        corpCode,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((DataTable)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateCensorPrjBaseInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateCensorPrjBaseInfo(string lockNum, string corpCode, string xmlData, ref string errMsg) {
            object[] results = this.Invoke("UpdateCensorPrjBaseInfo", new object[] {
                        lockNum,
                        corpCode,
                        xmlData,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddCensorSubPrjInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool AddCensorSubPrjInfo(string lockNum, string corpCode, string xmlData, ref string errMsg) {
            object[] results = this.Invoke("AddCensorSubPrjInfo", new object[] {
                        lockNum,
                        corpCode,
                        xmlData,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddCensorSubPrjRFInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool AddCensorSubPrjRFInfo(string lockNum, string corpCode, string xmlData, ref string errMsg) {
            object[] results = this.Invoke("AddCensorSubPrjRFInfo", new object[] {
                        lockNum,
                        corpCode,
                        xmlData,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddCensorXFRFFLInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool AddCensorXFRFFLInfo(string lockNum, string corpCode, string xmlData, int infoType, ref string errMsg) {
            object[] results = this.Invoke("AddCensorXFRFFLInfo", new object[] {
                        lockNum,
                        corpCode,
                        xmlData,
                        infoType,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCensorSubPrjRFInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DataTable GetCensorSubPrjRFInfo(string lockNum, string rfGuid, string corpCode, ref string errMsg) {
            object[] results = this.Invoke("GetCensorSubPrjRFInfo", new object[] {
                        lockNum,
                        rfGuid,
                        corpCode,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((DataTable)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteSubPrjRfInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteSubPrjRfInfo(string lockNum, string corpCode, string rfGuid, ref string errMsg) {
            object[] results = this.Invoke("DeleteSubPrjRfInfo", new object[] {
                        lockNum,
                        corpCode,
                        rfGuid,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCensorPrjState", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DataTable GetCensorPrjState(string lockNum, string corpCode, string prjGuid, ref string errMsg) {
            object[] results = this.Invoke("GetCensorPrjState", new object[] {
                        lockNum,
                        corpCode,
                        prjGuid,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((DataTable)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPrjConfirmingState", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DataTable GetPrjConfirmingState(string lockNum, string prjGuid, string censorStageName, ref string errMsg) {
            object[] results = this.Invoke("GetPrjConfirmingState", new object[] {
                        lockNum,
                        prjGuid,
                        censorStageName,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((DataTable)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UploadCensorProjectState", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UploadCensorProjectState(string lockNum, string corpCode, string prjGuid, string projectType, ref string errMsg) {
            object[] results = this.Invoke("UploadCensorProjectState", new object[] {
                        lockNum,
                        corpCode,
                        prjGuid,
                        projectType,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddUploadPrjStateNode", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool AddUploadPrjStateNode(string lockNum, string corpCode, string prjGuid, string censorStageName, string projectType, ref string errMsg) {
            object[] results = this.Invoke("AddUploadPrjStateNode", new object[] {
                        lockNum,
                        corpCode,
                        prjGuid,
                        censorStageName,
                        projectType,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ConfirmDrawings", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ConfirmDrawings(string lockNum, string xmlData, ref string errMsg) {
            object[] results = this.Invoke("ConfirmDrawings", new object[] {
                        lockNum,
                        xmlData,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPrjCensorIdea", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DataSet GetPrjCensorIdea(string lockNum, string corpCode, string prjGuid, string censorStageName, ref string errMsg) {
            object[] results = this.Invoke("GetPrjCensorIdea", new object[] {
                        lockNum,
                        corpCode,
                        prjGuid,
                        censorStageName,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPrjDepartmentsIdeas", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DataTable GetPrjDepartmentsIdeas(string lockNum, string corpCode, string prjGuid, string censorStageName, ref string errMsg) {
            object[] results = this.Invoke("GetPrjDepartmentsIdeas", new object[] {
                        lockNum,
                        corpCode,
                        prjGuid,
                        censorStageName,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((DataTable)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPrjTechnologyCensorInfoPrintDataSet", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DataSet GetPrjTechnologyCensorInfoPrintDataSet(string lockNum, string corpCode, string prjGuid, string censorStageName, ref string errMsg) {
            object[] results = this.Invoke("GetPrjTechnologyCensorInfoPrintDataSet", new object[] {
                        lockNum,
                        corpCode,
                        prjGuid,
                        censorStageName,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ReplyPrjCensorIdeas", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ReplyPrjCensorIdeas(string lockNum, string corpCode, string xmlData, ref string errMsg) {
            object[] results = this.Invoke("ReplyPrjCensorIdeas", new object[] {
                        lockNum,
                        corpCode,
                        xmlData,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ReplyPrjDepartmentIdeas", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ReplyPrjDepartmentIdeas(string lockNum, string corpCode, string xmlData, ref string errMsg) {
            object[] results = this.Invoke("ReplyPrjDepartmentIdeas", new object[] {
                        lockNum,
                        corpCode,
                        xmlData,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UploadDesignReplyState", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UploadDesignReplyState(string lockNum, string corpCode, string prjGuid, ref string errMsg) {
            object[] results = this.Invoke("UploadDesignReplyState", new object[] {
                        lockNum,
                        corpCode,
                        prjGuid,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddDesignReplyStateNode", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool AddDesignReplyStateNode(string lockNum, string corpCode, string prjGuid, ref string errMsg) {
            object[] results = this.Invoke("AddDesignReplyStateNode", new object[] {
                        lockNum,
                        corpCode,
                        prjGuid,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddDesignReplyCensorIdeaAffixInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool AddDesignReplyCensorIdeaAffixInfo(string lockNum, string xmlData, ref string errMsg) {
            object[] results = this.Invoke("AddDesignReplyCensorIdeaAffixInfo", new object[] {
                        lockNum,
                        xmlData,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
    }
}
