namespace UploadOperationLogic.FileService {
    using System.Data;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    
    
    /// <summary>
    /// 文件服务代理（方案图纸、审查图纸、附件）；地址取自 belralinConfig 中当前地市的 PLANFILEURL、PLTFILEURL、AFFIXFILEURL。
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="UploadFileServiceSoap", Namespace="http://tempuri.org/")]
    public partial class UploadFileService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public UploadFileService() {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UploadFile", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UploadFile(string virtualPath, string fileName, byte[] fileContent) {
            object[] results = this.Invoke("UploadFile", new object[] {
                        virtualPath,
                        fileName,
                        fileContent});
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetFile", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetFile(string virtualPath, string fileName) {
            object[] results = this.Invoke("GetFile", new object[] {
                        virtualPath,
                        fileName});
            return ((byte[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetWrongPltInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DataTable GetWrongPltInfo(string prjGuid, string censorStageName, ref string errMsg) {
            object[] results = this.Invoke("GetWrongPltInfo", new object[] {
                        prjGuid,
                        censorStageName,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((DataTable)(results[0]));
        }
    }
}
