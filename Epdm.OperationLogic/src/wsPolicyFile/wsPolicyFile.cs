/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Web.Services.WebServiceBindingAttribute(Name="wsPolicyFileSoap", Namespace="http://tempuri.org/")]
public partial class wsPolicyFile : System.Web.Services.Protocols.SoapHttpClientProtocol {

    /// <remarks/>
    public wsPolicyFile() {
        this.Url = global::Epdm.OperationLogic.Properties.Settings.Default.Epdm_OperationLogic_wsPolicyFile_wsPolicyFile;
    }
}

public partial class wsPolicyFile {

    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPolicyFileData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public int GetPolicyFileData(string strName, string strPassword, string strFileType, out byte[] newFileByte, out string strErrMsg) {
        object[] results = this.Invoke("GetPolicyFileData", new object[] {
                    strName,
                    strPassword,
                    strFileType});
        newFileByte = ((byte[])(results[1]));
        strErrMsg = ((string)(results[2]));
        return ((int)(results[0]));
    }

    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetNoticeFileCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public int GetNoticeFileCount(string strName, string strPassword, out string strErrMsg) {
        object[] results = this.Invoke("GetNoticeFileCount", new object[] {
                    strName,
                    strPassword});
        strErrMsg = ((string)(results[1]));
        return ((int)(results[0]));
    }
}
