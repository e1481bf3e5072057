namespace IxvaNix.FileService {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="FileServerSoap", Namespace="http://www.renrelix.cn")]
    public partial class FileServer : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback HelloWorldOperationCompleted;

        private System.Threading.SendOrPostCallback GetFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback getFileAbstractOperationCompleted;
		
        private System.Threading.SendOrPostCallback UploadFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteFileOperationCompleted;
        
        public FileServer() {
            this.Url = "http://localhost/testWS/FileServer.asmx";
        }

        public event HelloWorldCompletedEventHandler HelloWorldCompleted;

        public event GetFileCompletedEventHandler GetFileCompleted;

        public event getFileAbstractCompletedEventHandler getFileAbstractCompleted;
		
        public event UploadFileCompletedEventHandler UploadFileCompleted;
        
        public event DeleteFileCompletedEventHandler DeleteFileCompleted;

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.renrelix.cn/HelloWorld", RequestNamespace="http://www.renrelix.cn", ResponseNamespace="http://www.renrelix.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string HelloWorld() {
            object[] results = this.Invoke("HelloWorld", new object[0]);
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginHelloWorld(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HelloWorld", new object[0], callback, asyncState);
        }
        
        public string EndHelloWorld(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void HelloWorldAsync() {
            this.HelloWorldAsync(null);
        }
        
        public void HelloWorldAsync(object userState) {
            if ((this.HelloWorldOperationCompleted == null)) {
                this.HelloWorldOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHelloWorldOperationCompleted);
            }
            this.InvokeAsync("HelloWorld", new object[0], this.HelloWorldOperationCompleted, userState);
        }
        
        private void OnHelloWorldOperationCompleted(object arg) {
            if ((this.HelloWorldCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HelloWorldCompleted(this, new HelloWorldCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.renrelix.cn/GetFile", RequestNamespace="http://www.renrelix.cn", ResponseNamespace="http://www.renrelix.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetFile(string virtualPath, string fileName) {
            object[] results = this.Invoke("GetFile", new object[] {
                        virtualPath,
                        fileName});
            return ((byte[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetFile(string virtualPath, string fileName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFile", new object[] {
                        virtualPath,
                        fileName}, callback, asyncState);
        }
        
        public byte[] EndGetFile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((byte[])(results[0]));
        }
        
        public void GetFileAsync(string virtualPath, string fileName) {
            this.GetFileAsync(virtualPath, fileName, null);
        }
        
        public void GetFileAsync(string virtualPath, string fileName, object userState) {
            if ((this.GetFileOperationCompleted == null)) {
                this.GetFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFileOperationCompleted);
            }
            this.InvokeAsync("GetFile", new object[] {
                        virtualPath,
                        fileName}, this.GetFileOperationCompleted, userState);
        }
        
        private void OnGetFileOperationCompleted(object arg) {
            if ((this.GetFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFileCompleted(this, new GetFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.renrelix.cn/getFileAbstract", RequestNamespace="http://www.renrelix.cn", ResponseNamespace="http://www.renrelix.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string getFileAbstract(string virtualPath, string fileName) {
            object[] results = this.Invoke("getFileAbstract", new object[] {
                        virtualPath,
                        fileName});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BegingetFileAbstract(string virtualPath, string fileName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getFileAbstract", new object[] {
                        virtualPath,
                        fileName}, callback, asyncState);
        }
        
        public string EndgetFileAbstract(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void getFileAbstractAsync(string virtualPath, string fileName) {
            this.getFileAbstractAsync(virtualPath, fileName, null);
        }
        
        public void getFileAbstractAsync(string virtualPath, string fileName, object userState) {
            if ((this.getFileAbstractOperationCompleted == null)) {
                this.getFileAbstractOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetFileAbstractOperationCompleted);
            }
            this.InvokeAsync("getFileAbstract", new object[] {
                        virtualPath,
                        fileName}, this.getFileAbstractOperationCompleted, userState);
        }
        
        private void OngetFileAbstractOperationCompleted(object arg) {
            if ((this.getFileAbstractCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getFileAbstractCompleted(this, new getFileAbstractCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
		
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.renrelix.cn/UploadFile", RequestNamespace="http://www.renrelix.cn", ResponseNamespace="http://www.renrelix.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UploadFile(string virtualPath, string fileName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] fileContent) {
            object[] results = this.Invoke("UploadFile", new object[] {
                        virtualPath,
                        fileName,
                        fileContent});
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginUploadFile(string virtualPath, string fileName, byte[] fileContent, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UploadFile", new object[] {
                        virtualPath,
                        fileName,
                        fileContent}, callback, asyncState);
        }
        
        public bool EndUploadFile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        public void UploadFileAsync(string virtualPath, string fileName, byte[] fileContent) {
            this.UploadFileAsync(virtualPath, fileName, fileContent, null);
        }
        
        public void UploadFileAsync(string virtualPath, string fileName, byte[] fileContent, object userState) {
            if ((this.UploadFileOperationCompleted == null)) {
                this.UploadFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadFileOperationCompleted);
            }
            this.InvokeAsync("UploadFile", new object[] {
                        virtualPath,
                        fileName,
                        fileContent}, this.UploadFileOperationCompleted, userState);
        }
        
        private void OnUploadFileOperationCompleted(object arg) {
            if ((this.UploadFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadFileCompleted(this, new UploadFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.renrelix.cn/DeleteFile", RequestNamespace="http://www.renrelix.cn", ResponseNamespace="http://www.renrelix.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteFile(string virtualPath, string fileName) {
            object[] results = this.Invoke("DeleteFile", new object[] {
                        virtualPath,
                        fileName});
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginDeleteFile(string virtualPath, string fileName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteFile", new object[] {
                        virtualPath,
                        fileName}, callback, asyncState);
        }
        
        public bool EndDeleteFile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        public void DeleteFileAsync(string virtualPath, string fileName) {
            this.DeleteFileAsync(virtualPath, fileName, null);
        }
        
        public void DeleteFileAsync(string virtualPath, string fileName, object userState) {
            if ((this.DeleteFileOperationCompleted == null)) {
                this.DeleteFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteFileOperationCompleted);
            }
            this.InvokeAsync("DeleteFile", new object[] {
                        virtualPath,
                        fileName}, this.DeleteFileOperationCompleted, userState);
        }
        
        private void OnDeleteFileOperationCompleted(object arg) {
            if ((this.DeleteFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteFileCompleted(this, new DeleteFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }

}
