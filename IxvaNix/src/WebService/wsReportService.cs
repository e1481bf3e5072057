// Proxy of the web service named below (generated style; written here, as the service description is not
// in the repository). Its Url is set by IxvaNix.WebService from the configuration.
namespace WebService {
    using System.Data;
    using System.Web.Services;
    using System.Web.Services.Protocols;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="wsReportServiceSoap", Namespace="http://tempuri.org/")]
    public partial class wsReportService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        public wsReportService() {
        }

        /// <summary>
        /// As in every method here, the string given to Invoke must equal the C# method name,
        /// because Invoke reads this method's SoapDocumentMethod attribute to choose the action and
        /// the wrapper element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSpecDic", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DataSet GetSpecDic(ref string errMsg) {
            // errMsg is the only parameter and is ref, so it is the only value sent.
            object[] results = this.Invoke("GetSpecDic", new object[] {
                        errMsg});
            // Index 0 holds the returned DataSet and index 1 holds the errMsg sent back by the
            // service, which overwrites the caller's value.
            errMsg = ((string)(results[1]));
            return ((DataSet)(results[0]));
        }

        /// <summary>
        /// errMsg is out here, so unlike the ref errMsg of the other operations, it is not part of
        /// the request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPrjInfoByKey", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DataSet GetPrjInfoByKey(string designCode, string keyWord, out string errMsg) {
            // Only designCode and keyWord go into the request, in the order the operation declares
            // them.
            object[] results = this.Invoke("GetPrjInfoByKey", new object[] {
                        designCode,
                        keyWord});
            // The response still carries errMsg after the return value, so it is read from index 1
            // just as for a ref parameter.
            errMsg = ((string)(results[1]));
            return ((DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPrjState", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DataSet GetPrjState(string prjID, string censorPhaseID, string designCode, out string errMsg) {
            object[] results = this.Invoke("GetPrjState", new object[] {
                        prjID,
                        censorPhaseID,
                        designCode});
            errMsg = ((string)(results[1]));
            return ((DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPrjSpecCatalog", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DataSet GetPrjSpecCatalog(string prjID, string censorPhaseID, string designCode, ref string errMsg) {
            // The Get operations from here on send prjID, censorPhaseID, designCode and the
            // caller's current errMsg. They read the DataSet at index 0 and errMsg at index 1.
            object[] results = this.Invoke("GetPrjSpecCatalog", new object[] {
                        prjID,
                        censorPhaseID,
                        designCode,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPrjDrawing", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DataSet GetPrjDrawing(string prjID, string censorPhaseID, string designCode, ref string errMsg) {
            // Has the same four-value request as GetPrjSpecCatalog, aimed at the GetPrjDrawing
            // operation.
            object[] results = this.Invoke("GetPrjDrawing", new object[] {
                        prjID,
                        censorPhaseID,
                        designCode,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetMaterialInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DataSet GetMaterialInfo(string prjID, string censorPhaseID, string designCode, ref string errMsg) {
            // Has the same four-value request again, aimed at GetMaterialInfo.
            object[] results = this.Invoke("GetMaterialInfo", new object[] {
                        prjID,
                        censorPhaseID,
                        designCode,
                        errMsg});
            errMsg = ((string)(results[1]));
            return ((DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/OperSpecInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void OperSpecInfo(string prjID, string censorPhaseID, string designCode, DataTable dtblData, ref string errMsg) {
            object[] results = this.Invoke("OperSpecInfo", new object[] {
                        prjID,
                        censorPhaseID,
                        designCode,
                        dtblData,
                        errMsg});
            // A void operation has no return value, so the returned errMsg is at index 0 rather
            // than index 1. Reading index 1 here, as the Get methods do, would throw
            // IndexOutOfRangeException.
            errMsg = ((string)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/OperSubPrjInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void OperSubPrjInfo(string prjID, string censorPhaseID, string designCode, DataTable dtblData, ref string errMsg) {
            object[] results = this.Invoke("OperSubPrjInfo", new object[] {
                        prjID,
                        censorPhaseID,
                        designCode,
                        dtblData,
                        errMsg});
            // Like OperSpecInfo, errMsg is the only value that comes back.
            errMsg = ((string)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/OperDrawingInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void OperDrawingInfo(string prjID, string censorPhaseID, string designCode, DataTable dtblData, ref string errMsg) {
            object[] results = this.Invoke("OperDrawingInfo", new object[] {
                        prjID,
                        censorPhaseID,
                        designCode,
                        dtblData,
                        errMsg});
            // Here too, errMsg is the only value returned, at index 0.
            errMsg = ((string)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/OperOtherDataInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void OperOtherDataInfo(string prjID, string censorPhaseID, string designCode, DataTable dtblData, ref string errMsg) {
            object[] results = this.Invoke("OperOtherDataInfo", new object[] {
                        prjID,
                        censorPhaseID,
                        designCode,
                        dtblData,
                        errMsg});
            // This operation also returns only errMsg, at index 0.
            errMsg = ((string)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SetUpFileState", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetUpFileState(string prjID, string censorPhaseID, string designCode, ref string errMsg) {
            object[] results = this.Invoke("SetUpFileState", new object[] {
                        prjID,
                        censorPhaseID,
                        designCode,
                        errMsg});
            // As in the Oper operations, errMsg comes back alone at index 0.
            errMsg = ((string)(results[0]));
        }
    }
}
