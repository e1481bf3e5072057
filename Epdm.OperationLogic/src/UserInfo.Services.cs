using System;
using System.Data;
using System.Net;
using System.Text.RegularExpressions;
using System.Web.Services.Protocols;

namespace Epdm.OperationLogic
{
    /// <summary>
    /// 服务代理：the web-service proxies of the session, their addresses taken from the service
    /// addresses read at login (tbFtp) and the HTTP proxy of ProxyServer.xml.
    /// </summary>
    public partial class UserInfo
    {
        private T SetProxy<T>(T service) where T : SoapHttpClientProtocol
        {
            if (ProxyUrl != "")
            {
                service.Proxy = new WebProxy(ProxyUrl, true);
                if (ProxyUserName != "")
                    service.Proxy.Credentials = new NetworkCredential(ProxyUserName, ProxyUserPwd);
            }
            return service;
        }

        /// <summary>
        /// The address of a service that stands beside another one (same folder, other .asmx).
        /// </summary>
        private static string SiblingUrl(string strUrl, string strAsmx)
        {
            if (string.IsNullOrEmpty(strUrl)) return strUrl;
            int n = strUrl.LastIndexOf('/');
            return strUrl.Substring(0, n + 1) + strAsmx;
        }

        /// <summary>
        /// The signature service of a registered-personnel name server: NewModuleService_New
        /// beside its PublicServices folder, or beside the name server itself.
        /// </summary>
        private static string SigPicUrl(string strNameServerUrl)
        {
            if (string.IsNullOrEmpty(strNameServerUrl)) return strNameServerUrl;
            Match m = Regex.Match(strNameServerUrl, "PublicServices/NameServer\\.asmx$", RegexOptions.IgnoreCase);
            if (m.Success) return strNameServerUrl.Substring(0, m.Index) + "NewModuleService_New/SigPicService.asmx";
            return SiblingUrl(strNameServerUrl, "SigPicService.asmx");
        }

        public void GetEIReceiveService(string strUrl, out EIReceiveService.EIReceiveService service)
        {
            service = SetProxy(new EIReceiveService.EIReceiveService());
            service.Url = strUrl;
        }

        public SigPicService.SigPicService GetSigPicService()
        {
            SigPicService.SigPicService service = SetProxy(new SigPicService.SigPicService());
            service.Url = SigPicUrl(ZCRY_NameServerUrl);
            return service;
        }

        public SigPicService.SigPicService GetSigPicService_Center()
        {
            SigPicService.SigPicService service = SetProxy(new SigPicService.SigPicService());
            service.Url = SigPicUrl(ZCRY_NameServerUrl_Center);
            return service;
        }

        public void GetSigPicService2(out SigPicService.SigPicService service)
        {
            service = GetSigPicService();
        }

        public GanSuOutProRecordService.GanSuOutProRecordService GetGanSuOutProRecordService()
        {
            GanSuOutProRecordService.GanSuOutProRecordService service = SetProxy(new GanSuOutProRecordService.GanSuOutProRecordService());
            service.Url = SiblingUrl(GanSuServerIP, "GanSuOutProRecordService.asmx");
            return service;
        }

        public NeiMengOutProRecordService.NeiMengOutProRecordService GetNeiMengOutProRecordService()
        {
            NeiMengOutProRecordService.NeiMengOutProRecordService service = SetProxy(new NeiMengOutProRecordService.NeiMengOutProRecordService());
            service.Url = SiblingUrl(NeiMengServerIP, "NeiMengOutProRecordService.asmx");
            return service;
        }

        public void GetNewManageService(out NewManageService.NewManageService service)
        {
            service = SetProxy(new NewManageService.NewManageService());
        }

        public void GetGXDynamicCheckService(string strProvinceNum, out DynamicCheckService.DynamicCheckService service)
        {
            service = SetProxy(new DynamicCheckService.DynamicCheckService());
            service.Url = SiblingUrl(ServerIP, "DynamicCheckService.asmx");
        }

        /// <summary>
        /// 人员查重服务地址：the filing library (KCSJCCService) and the registration library (CCServer)
        /// beside the qualification receiving service.
        /// </summary>
        public void GetRYCCServiceUrl(out string strConnectionIP, out string strRYCC, out string strErrMsg)
        {
            strErrMsg = "";
            strConnectionIP = SiblingUrl(ServerIP, "KCSJCCService.asmx");
            strRYCC = SiblingUrl(ServerIP, "CCServer.asmx");
        }

        /// <summary>
        /// 服务器地址：keeps the address of a server in ServerUrlDT (ID, Name, Url).
        /// </summary>
        public bool UpdateServerServiceUrl(string strID, string strName, string strUrl, string strParentID, string strMemo1, string strMemo2, out string strErrMsg)
        {
            strErrMsg = "";
            DataRow[] rows = ServerUrlDT.Select("ID=" + int.Parse(strID));
            DataRow row = rows.Length > 0 ? rows[0] : ServerUrlDT.Rows.Add(int.Parse(strID));
            row["Name"] = strName;
            row["Url"] = strUrl;
            return true;
        }

        /// <summary>
        /// 读身份锁编号 (the key's ActiveX control on Form1).
        /// </summary>
        public string ReadKeyValue(out string strErrMsg)
        {
            using (Form1 form = new Form1())
                return form.ReadKeyValue(out strErrMsg);
        }
    }
}
