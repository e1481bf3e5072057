namespace Epdm.OperationLogic.AptitudeAttachManageService
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Threading;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [WebServiceBindingAttribute(Name = "AptitudeAttachManageServiceSoap", Namespace = "http://tempuri.org/")]
    public class AptitudeAttachManageService : SoapHttpClientProtocol
    {
        private SendOrPostCallback JudgeAptitudeAttachIsUploadOperationCompleted;

        private SendOrPostCallback UpLoadOneAptitudeAttachOperationCompleted;

        private SendOrPostCallback UpLoadAptitudeAttachmentOperationCompleted;

        private SendOrPostCallback GetAttachCensorStatusOperationCompleted;

        private SendOrPostCallback GetAttachCensorStatus2OperationCompleted;

        private SendOrPostCallback ReadAptitudeAttachDataSetOperationCompleted;

        private SendOrPostCallback ReadAptitudeAttachDetailsOperationCompleted;

        private SendOrPostCallback CheckAttachInfoOperationCompleted;

        private SendOrPostCallback CensorAttachInfoOperationCompleted;

        private SendOrPostCallback SaveIDCardAttachFileOperationCompleted;

        private SendOrPostCallback DownloadSKUserImageOperationCompleted;

        private SendOrPostCallback DownloadSKUserImage_TestOperationCompleted;

        private SendOrPostCallback DownloadSKCorpImageOperationCompleted;

        private bool useDefaultCredentialsSetExplicitly;

        public AptitudeAttachManageService()
        {
            this.Url = global::Epdm.OperationLogic.Properties.Settings.Default.OperationLogic_AptitudeAttachManageService_AptitudeAttachManageService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true))
            {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else
            {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public new string Url
        {
            get
            {
                return base.Url;
            }
            set
            {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true)
                            && (this.useDefaultCredentialsSetExplicitly == false))
                            && (this.IsLocalFileSystemWebService(value) == false)))
                {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }

        public new bool UseDefaultCredentials
        {
            get
            {
                return base.UseDefaultCredentials;
            }
            set
            {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public event JudgeAptitudeAttachIsUploadCompletedEventHandler JudgeAptitudeAttachIsUploadCompleted;

        public event UpLoadOneAptitudeAttachCompletedEventHandler UpLoadOneAptitudeAttachCompleted;

        public event UpLoadAptitudeAttachmentCompletedEventHandler UpLoadAptitudeAttachmentCompleted;

        public event GetAttachCensorStatusCompletedEventHandler GetAttachCensorStatusCompleted;

        public event GetAttachCensorStatus2CompletedEventHandler GetAttachCensorStatus2Completed;

        public event ReadAptitudeAttachDataSetCompletedEventHandler ReadAptitudeAttachDataSetCompleted;

        public event ReadAptitudeAttachDetailsCompletedEventHandler ReadAptitudeAttachDetailsCompleted;

        public event CheckAttachInfoCompletedEventHandler CheckAttachInfoCompleted;

        public event CensorAttachInfoCompletedEventHandler CensorAttachInfoCompleted;

        public event SaveIDCardAttachFileCompletedEventHandler SaveIDCardAttachFileCompleted;

        public event DownloadSKUserImageCompletedEventHandler DownloadSKUserImageCompleted;

        public event DownloadSKUserImage_TestCompletedEventHandler DownloadSKUserImage_TestCompleted;

        public event DownloadSKCorpImageCompletedEventHandler DownloadSKCorpImageCompleted;

        [SoapDocumentMethodAttribute("http://tempuri.org/JudgeAptitudeAttachIsUpload", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool JudgeAptitudeAttachIsUpload(string strUserID, string strPwd, string strFullCorpCode, string strAptitudeNum, string strGuid, out string strErrMsg)
        {
            object[] results = this.Invoke("JudgeAptitudeAttachIsUpload", new object[] {
                        strUserID,
                        strPwd,
                        strFullCorpCode,
                        strAptitudeNum,
                        strGuid});
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        public void JudgeAptitudeAttachIsUploadAsync(string strUserID, string strPwd, string strFullCorpCode, string strAptitudeNum, string strGuid)
        {
            this.JudgeAptitudeAttachIsUploadAsync(strUserID, strPwd, strFullCorpCode, strAptitudeNum, strGuid, null);
        }

        public void JudgeAptitudeAttachIsUploadAsync(string strUserID, string strPwd, string strFullCorpCode, string strAptitudeNum, string strGuid, object userState)
        {
            if ((this.JudgeAptitudeAttachIsUploadOperationCompleted == null))
            {
                this.JudgeAptitudeAttachIsUploadOperationCompleted = new SendOrPostCallback(this.OnJudgeAptitudeAttachIsUploadOperationCompleted);
            }
            this.InvokeAsync("JudgeAptitudeAttachIsUpload", new object[] {
                        strUserID,
                        strPwd,
                        strFullCorpCode,
                        strAptitudeNum,
                        strGuid}, this.JudgeAptitudeAttachIsUploadOperationCompleted, userState);
        }

        private void OnJudgeAptitudeAttachIsUploadOperationCompleted(object arg)
        {
            if ((this.JudgeAptitudeAttachIsUploadCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.JudgeAptitudeAttachIsUploadCompleted(this, new JudgeAptitudeAttachIsUploadCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/UpLoadOneAptitudeAttach", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool UpLoadOneAptitudeAttach(string strUserID, string strPwd, string strFullCorpCode, string strAptitudeNum, string strGuid, [XmlElementAttribute(DataType = "base64Binary")] byte[] btData, [XmlElementAttribute(DataType = "base64Binary")] byte[] btAttachFile, out string strErrMsg)
        {
            object[] results = this.Invoke("UpLoadOneAptitudeAttach", new object[] {
                        strUserID,
                        strPwd,
                        strFullCorpCode,
                        strAptitudeNum,
                        strGuid,
                        btData,
                        btAttachFile});
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        public void UpLoadOneAptitudeAttachAsync(string strUserID, string strPwd, string strFullCorpCode, string strAptitudeNum, string strGuid, byte[] btData, byte[] btAttachFile)
        {
            this.UpLoadOneAptitudeAttachAsync(strUserID, strPwd, strFullCorpCode, strAptitudeNum, strGuid, btData, btAttachFile, null);
        }

        public void UpLoadOneAptitudeAttachAsync(string strUserID, string strPwd, string strFullCorpCode, string strAptitudeNum, string strGuid, byte[] btData, byte[] btAttachFile, object userState)
        {
            if ((this.UpLoadOneAptitudeAttachOperationCompleted == null))
            {
                this.UpLoadOneAptitudeAttachOperationCompleted = new SendOrPostCallback(this.OnUpLoadOneAptitudeAttachOperationCompleted);
            }
            this.InvokeAsync("UpLoadOneAptitudeAttach", new object[] {
                        strUserID,
                        strPwd,
                        strFullCorpCode,
                        strAptitudeNum,
                        strGuid,
                        btData,
                        btAttachFile}, this.UpLoadOneAptitudeAttachOperationCompleted, userState);
        }

        private void OnUpLoadOneAptitudeAttachOperationCompleted(object arg)
        {
            if ((this.UpLoadOneAptitudeAttachCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.UpLoadOneAptitudeAttachCompleted(this, new UpLoadOneAptitudeAttachCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/UpLoadAptitudeAttachment", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool UpLoadAptitudeAttachment(string strUserID, string strPwd, string strFullCorpCode, string strAptitudeNum, [XmlElementAttribute(DataType = "base64Binary")] byte[] btData, out string strErrMsg)
        {
            object[] results = this.Invoke("UpLoadAptitudeAttachment", new object[] {
                        strUserID,
                        strPwd,
                        strFullCorpCode,
                        strAptitudeNum,
                        btData});
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        public void UpLoadAptitudeAttachmentAsync(string strUserID, string strPwd, string strFullCorpCode, string strAptitudeNum, byte[] btData)
        {
            this.UpLoadAptitudeAttachmentAsync(strUserID, strPwd, strFullCorpCode, strAptitudeNum, btData, null);
        }

        public void UpLoadAptitudeAttachmentAsync(string strUserID, string strPwd, string strFullCorpCode, string strAptitudeNum, byte[] btData, object userState)
        {
            if ((this.UpLoadAptitudeAttachmentOperationCompleted == null))
            {
                this.UpLoadAptitudeAttachmentOperationCompleted = new SendOrPostCallback(this.OnUpLoadAptitudeAttachmentOperationCompleted);
            }
            this.InvokeAsync("UpLoadAptitudeAttachment", new object[] {
                        strUserID,
                        strPwd,
                        strFullCorpCode,
                        strAptitudeNum,
                        btData}, this.UpLoadAptitudeAttachmentOperationCompleted, userState);
        }

        private void OnUpLoadAptitudeAttachmentOperationCompleted(object arg)
        {
            if ((this.UpLoadAptitudeAttachmentCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.UpLoadAptitudeAttachmentCompleted(this, new UpLoadAptitudeAttachmentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/GetAttachCensorStatus", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElementAttribute(DataType = "base64Binary")]
        public byte[] GetAttachCensorStatus(string strUserID, string strPwd, string strAptitudeNum, string strFullCorpCode, out string strErrMsg)
        {
            object[] results = this.Invoke("GetAttachCensorStatus", new object[] {
                        strUserID,
                        strPwd,
                        strAptitudeNum,
                        strFullCorpCode});
            strErrMsg = ((string)(results[1]));
            return ((byte[])(results[0]));
        }

        public void GetAttachCensorStatusAsync(string strUserID, string strPwd, string strAptitudeNum, string strFullCorpCode)
        {
            this.GetAttachCensorStatusAsync(strUserID, strPwd, strAptitudeNum, strFullCorpCode, null);
        }

        public void GetAttachCensorStatusAsync(string strUserID, string strPwd, string strAptitudeNum, string strFullCorpCode, object userState)
        {
            if ((this.GetAttachCensorStatusOperationCompleted == null))
            {
                this.GetAttachCensorStatusOperationCompleted = new SendOrPostCallback(this.OnGetAttachCensorStatusOperationCompleted);
            }
            this.InvokeAsync("GetAttachCensorStatus", new object[] {
                        strUserID,
                        strPwd,
                        strAptitudeNum,
                        strFullCorpCode}, this.GetAttachCensorStatusOperationCompleted, userState);
        }

        private void OnGetAttachCensorStatusOperationCompleted(object arg)
        {
            if ((this.GetAttachCensorStatusCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.GetAttachCensorStatusCompleted(this, new GetAttachCensorStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/GetAttachCensorStatus2", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElementAttribute(DataType = "base64Binary")]
        public byte[] GetAttachCensorStatus2(string strUserID, string strPwd, string strFullCorpCode, out string strErrMsg)
        {
            object[] results = this.Invoke("GetAttachCensorStatus2", new object[] {
                        strUserID,
                        strPwd,
                        strFullCorpCode});
            strErrMsg = ((string)(results[1]));
            return ((byte[])(results[0]));
        }

        public void GetAttachCensorStatus2Async(string strUserID, string strPwd, string strFullCorpCode)
        {
            this.GetAttachCensorStatus2Async(strUserID, strPwd, strFullCorpCode, null);
        }

        public void GetAttachCensorStatus2Async(string strUserID, string strPwd, string strFullCorpCode, object userState)
        {
            if ((this.GetAttachCensorStatus2OperationCompleted == null))
            {
                this.GetAttachCensorStatus2OperationCompleted = new SendOrPostCallback(this.OnGetAttachCensorStatus2OperationCompleted);
            }
            this.InvokeAsync("GetAttachCensorStatus2", new object[] {
                        strUserID,
                        strPwd,
                        strFullCorpCode}, this.GetAttachCensorStatus2OperationCompleted, userState);
        }

        private void OnGetAttachCensorStatus2OperationCompleted(object arg)
        {
            if ((this.GetAttachCensorStatus2Completed != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.GetAttachCensorStatus2Completed(this, new GetAttachCensorStatus2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/ReadAptitudeAttachDataSet", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElementAttribute(DataType = "base64Binary")]
        public byte[] ReadAptitudeAttachDataSet(string strUserID, string strPwd, string strAptitudeKindNum, string strAptitudeNum, out string strErrMsg)
        {
            object[] results = this.Invoke("ReadAptitudeAttachDataSet", new object[] {
                        strUserID,
                        strPwd,
                        strAptitudeKindNum,
                        strAptitudeNum});
            strErrMsg = ((string)(results[1]));
            return ((byte[])(results[0]));
        }

        public void ReadAptitudeAttachDataSetAsync(string strUserID, string strPwd, string strAptitudeKindNum, string strAptitudeNum)
        {
            this.ReadAptitudeAttachDataSetAsync(strUserID, strPwd, strAptitudeKindNum, strAptitudeNum, null);
        }

        public void ReadAptitudeAttachDataSetAsync(string strUserID, string strPwd, string strAptitudeKindNum, string strAptitudeNum, object userState)
        {
            if ((this.ReadAptitudeAttachDataSetOperationCompleted == null))
            {
                this.ReadAptitudeAttachDataSetOperationCompleted = new SendOrPostCallback(this.OnReadAptitudeAttachDataSetOperationCompleted);
            }
            this.InvokeAsync("ReadAptitudeAttachDataSet", new object[] {
                        strUserID,
                        strPwd,
                        strAptitudeKindNum,
                        strAptitudeNum}, this.ReadAptitudeAttachDataSetOperationCompleted, userState);
        }

        private void OnReadAptitudeAttachDataSetOperationCompleted(object arg)
        {
            if ((this.ReadAptitudeAttachDataSetCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.ReadAptitudeAttachDataSetCompleted(this, new ReadAptitudeAttachDataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/ReadAptitudeAttachDetails", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElementAttribute(DataType = "base64Binary")]
        public byte[] ReadAptitudeAttachDetails(string strUserID, string strPwd, string strAttachPath, string strGuid, out string strErrMsg)
        {
            object[] results = this.Invoke("ReadAptitudeAttachDetails", new object[] {
                        strUserID,
                        strPwd,
                        strAttachPath,
                        strGuid});
            strErrMsg = ((string)(results[1]));
            return ((byte[])(results[0]));
        }

        public void ReadAptitudeAttachDetailsAsync(string strUserID, string strPwd, string strAttachPath, string strGuid)
        {
            this.ReadAptitudeAttachDetailsAsync(strUserID, strPwd, strAttachPath, strGuid, null);
        }

        public void ReadAptitudeAttachDetailsAsync(string strUserID, string strPwd, string strAttachPath, string strGuid, object userState)
        {
            if ((this.ReadAptitudeAttachDetailsOperationCompleted == null))
            {
                this.ReadAptitudeAttachDetailsOperationCompleted = new SendOrPostCallback(this.OnReadAptitudeAttachDetailsOperationCompleted);
            }
            this.InvokeAsync("ReadAptitudeAttachDetails", new object[] {
                        strUserID,
                        strPwd,
                        strAttachPath,
                        strGuid}, this.ReadAptitudeAttachDetailsOperationCompleted, userState);
        }

        private void OnReadAptitudeAttachDetailsOperationCompleted(object arg)
        {
            if ((this.ReadAptitudeAttachDetailsCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.ReadAptitudeAttachDetailsCompleted(this, new ReadAptitudeAttachDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/CheckAttachInfo", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool CheckAttachInfo(string strUserID, string strPwd, string strAptitudeNum, string strGuid, string strCheckResult, string strCheckAdvice, string strCheckUser, string strCheckDate, out string strErrMsg)
        {
            object[] results = this.Invoke("CheckAttachInfo", new object[] {
                        strUserID,
                        strPwd,
                        strAptitudeNum,
                        strGuid,
                        strCheckResult,
                        strCheckAdvice,
                        strCheckUser,
                        strCheckDate});
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        public void CheckAttachInfoAsync(string strUserID, string strPwd, string strAptitudeNum, string strGuid, string strCheckResult, string strCheckAdvice, string strCheckUser, string strCheckDate)
        {
            this.CheckAttachInfoAsync(strUserID, strPwd, strAptitudeNum, strGuid, strCheckResult, strCheckAdvice, strCheckUser, strCheckDate, null);
        }

        public void CheckAttachInfoAsync(string strUserID, string strPwd, string strAptitudeNum, string strGuid, string strCheckResult, string strCheckAdvice, string strCheckUser, string strCheckDate, object userState)
        {
            if ((this.CheckAttachInfoOperationCompleted == null))
            {
                this.CheckAttachInfoOperationCompleted = new SendOrPostCallback(this.OnCheckAttachInfoOperationCompleted);
            }
            this.InvokeAsync("CheckAttachInfo", new object[] {
                        strUserID,
                        strPwd,
                        strAptitudeNum,
                        strGuid,
                        strCheckResult,
                        strCheckAdvice,
                        strCheckUser,
                        strCheckDate}, this.CheckAttachInfoOperationCompleted, userState);
        }

        private void OnCheckAttachInfoOperationCompleted(object arg)
        {
            if ((this.CheckAttachInfoCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.CheckAttachInfoCompleted(this, new CheckAttachInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/CensorAttachInfo", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool CensorAttachInfo(string strUserID, string strPwd, string strAptitudeNum, string strGuid, string strCensorResult, string strCensorAdvice, string strCensorUser, string strCensorDate, out string strErrMsg)
        {
            object[] results = this.Invoke("CensorAttachInfo", new object[] {
                        strUserID,
                        strPwd,
                        strAptitudeNum,
                        strGuid,
                        strCensorResult,
                        strCensorAdvice,
                        strCensorUser,
                        strCensorDate});
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        public void CensorAttachInfoAsync(string strUserID, string strPwd, string strAptitudeNum, string strGuid, string strCensorResult, string strCensorAdvice, string strCensorUser, string strCensorDate)
        {
            this.CensorAttachInfoAsync(strUserID, strPwd, strAptitudeNum, strGuid, strCensorResult, strCensorAdvice, strCensorUser, strCensorDate, null);
        }

        public void CensorAttachInfoAsync(string strUserID, string strPwd, string strAptitudeNum, string strGuid, string strCensorResult, string strCensorAdvice, string strCensorUser, string strCensorDate, object userState)
        {
            if ((this.CensorAttachInfoOperationCompleted == null))
            {
                this.CensorAttachInfoOperationCompleted = new SendOrPostCallback(this.OnCensorAttachInfoOperationCompleted);
            }
            this.InvokeAsync("CensorAttachInfo", new object[] {
                        strUserID,
                        strPwd,
                        strAptitudeNum,
                        strGuid,
                        strCensorResult,
                        strCensorAdvice,
                        strCensorUser,
                        strCensorDate}, this.CensorAttachInfoOperationCompleted, userState);
        }

        private void OnCensorAttachInfoOperationCompleted(object arg)
        {
            if ((this.CensorAttachInfoCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.CensorAttachInfoCompleted(this, new CensorAttachInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/SaveIDCardAttachFile", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool SaveIDCardAttachFile(string strUserID, string strPwd, DataTable dt, [XmlElementAttribute(DataType = "base64Binary")] byte[] buf, out string strErrMsg)
        {
            object[] results = this.Invoke("SaveIDCardAttachFile", new object[] {
                        strUserID,
                        strPwd,
                        dt,
                        buf});
            strErrMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        public void SaveIDCardAttachFileAsync(string strUserID, string strPwd, DataTable dt, byte[] buf)
        {
            this.SaveIDCardAttachFileAsync(strUserID, strPwd, dt, buf, null);
        }

        public void SaveIDCardAttachFileAsync(string strUserID, string strPwd, DataTable dt, byte[] buf, object userState)
        {
            if ((this.SaveIDCardAttachFileOperationCompleted == null))
            {
                this.SaveIDCardAttachFileOperationCompleted = new SendOrPostCallback(this.OnSaveIDCardAttachFileOperationCompleted);
            }
            this.InvokeAsync("SaveIDCardAttachFile", new object[] {
                        strUserID,
                        strPwd,
                        dt,
                        buf}, this.SaveIDCardAttachFileOperationCompleted, userState);
        }

        private void OnSaveIDCardAttachFileOperationCompleted(object arg)
        {
            if ((this.SaveIDCardAttachFileCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.SaveIDCardAttachFileCompleted(this, new SaveIDCardAttachFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/DownloadSKUserImage", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElementAttribute(DataType = "base64Binary")]
        public byte[] DownloadSKUserImage(string strUserID, string strPwd, string strFullCorpCode, string strUserName, string strIDCard, string strServerUserNum, string isRegUser, string TechTypeNum, out string strErrMsg)
        {
            object[] results = this.Invoke("DownloadSKUserImage", new object[] {
                        strUserID,
                        strPwd,
                        strFullCorpCode,
                        strUserName,
                        strIDCard,
                        strServerUserNum,
                        isRegUser,
                        TechTypeNum});
            strErrMsg = ((string)(results[1]));
            return ((byte[])(results[0]));
        }

        public void DownloadSKUserImageAsync(string strUserID, string strPwd, string strFullCorpCode, string strUserName, string strIDCard, string strServerUserNum, string isRegUser, string TechTypeNum)
        {
            this.DownloadSKUserImageAsync(strUserID, strPwd, strFullCorpCode, strUserName, strIDCard, strServerUserNum, isRegUser, TechTypeNum, null);
        }

        public void DownloadSKUserImageAsync(string strUserID, string strPwd, string strFullCorpCode, string strUserName, string strIDCard, string strServerUserNum, string isRegUser, string TechTypeNum, object userState)
        {
            if ((this.DownloadSKUserImageOperationCompleted == null))
            {
                this.DownloadSKUserImageOperationCompleted = new SendOrPostCallback(this.OnDownloadSKUserImageOperationCompleted);
            }
            this.InvokeAsync("DownloadSKUserImage", new object[] {
                        strUserID,
                        strPwd,
                        strFullCorpCode,
                        strUserName,
                        strIDCard,
                        strServerUserNum,
                        isRegUser,
                        TechTypeNum}, this.DownloadSKUserImageOperationCompleted, userState);
        }

        private void OnDownloadSKUserImageOperationCompleted(object arg)
        {
            if ((this.DownloadSKUserImageCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.DownloadSKUserImageCompleted(this, new DownloadSKUserImageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/DownloadSKUserImage_Test", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElementAttribute(DataType = "base64Binary")]
        public byte[] DownloadSKUserImage_Test(string strUserID, string strPwd, string strFullCorpCode, string strUserName, string strIDCard, string strServerUserNum, string isRegUser, out string strErrMsg)
        {
            object[] results = this.Invoke("DownloadSKUserImage_Test", new object[] {
                        strUserID,
                        strPwd,
                        strFullCorpCode,
                        strUserName,
                        strIDCard,
                        strServerUserNum,
                        isRegUser});
            strErrMsg = ((string)(results[1]));
            return ((byte[])(results[0]));
        }

        public void DownloadSKUserImage_TestAsync(string strUserID, string strPwd, string strFullCorpCode, string strUserName, string strIDCard, string strServerUserNum, string isRegUser)
        {
            this.DownloadSKUserImage_TestAsync(strUserID, strPwd, strFullCorpCode, strUserName, strIDCard, strServerUserNum, isRegUser, null);
        }

        public void DownloadSKUserImage_TestAsync(string strUserID, string strPwd, string strFullCorpCode, string strUserName, string strIDCard, string strServerUserNum, string isRegUser, object userState)
        {
            if ((this.DownloadSKUserImage_TestOperationCompleted == null))
            {
                this.DownloadSKUserImage_TestOperationCompleted = new SendOrPostCallback(this.OnDownloadSKUserImage_TestOperationCompleted);
            }
            this.InvokeAsync("DownloadSKUserImage_Test", new object[] {
                        strUserID,
                        strPwd,
                        strFullCorpCode,
                        strUserName,
                        strIDCard,
                        strServerUserNum,
                        isRegUser}, this.DownloadSKUserImage_TestOperationCompleted, userState);
        }

        private void OnDownloadSKUserImage_TestOperationCompleted(object arg)
        {
            if ((this.DownloadSKUserImage_TestCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.DownloadSKUserImage_TestCompleted(this, new DownloadSKUserImage_TestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/DownloadSKCorpImage", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElementAttribute(DataType = "base64Binary")]
        public byte[] DownloadSKCorpImage(string strUserID, string strPwd, string strFullCorpCode, out string strErrMsg)
        {
            object[] results = this.Invoke("DownloadSKCorpImage", new object[] {
                        strUserID,
                        strPwd,
                        strFullCorpCode});
            strErrMsg = ((string)(results[1]));
            return ((byte[])(results[0]));
        }

        public void DownloadSKCorpImageAsync(string strUserID, string strPwd, string strFullCorpCode)
        {
            this.DownloadSKCorpImageAsync(strUserID, strPwd, strFullCorpCode, null);
        }

        public void DownloadSKCorpImageAsync(string strUserID, string strPwd, string strFullCorpCode, object userState)
        {
            if ((this.DownloadSKCorpImageOperationCompleted == null))
            {
                this.DownloadSKCorpImageOperationCompleted = new SendOrPostCallback(this.OnDownloadSKCorpImageOperationCompleted);
            }
            this.InvokeAsync("DownloadSKCorpImage", new object[] {
                        strUserID,
                        strPwd,
                        strFullCorpCode}, this.DownloadSKCorpImageOperationCompleted, userState);
        }

        private void OnDownloadSKCorpImageOperationCompleted(object arg)
        {
            if ((this.DownloadSKCorpImageCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.DownloadSKCorpImageCompleted(this, new DownloadSKCorpImageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        public new void CancelAsync(object userState)
        {
            base.CancelAsync(userState);
        }

        private bool IsLocalFileSystemWebService(string url)
        {
            if (((url == null)
                        || (url == string.Empty)))
            {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024)
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0)))
            {
                return true;
            }
            return false;
        }
    }
}
