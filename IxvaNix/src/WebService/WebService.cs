/*
 * Hands out the three shared SOAP proxies used for uploading, each pointed at its configured
 * address at the moment it is read. Each proxy is created once and shared by all callers. Every
 * getter rewrites Url from AppInfo before returning the proxy, so a changed address takes effect
 * on the next read.
 */
namespace IxvaNix
{
    /// <summary>
    /// 上报工具使用的服务，地址取自配置（AppInfo.InitAppConfig：DATAURL、EIURL、FILEURL）
    /// </summary>
    static class WebService
    {
        private static readonly global::WebService.wsReportService reportService = new global::WebService.wsReportService();
        private static readonly global::WebService.wsEiServer eiServer = new global::WebService.wsEiServer();
        private static readonly FileService.FileServer fileServer = new FileService.FileServer();

        public static global::WebService.wsReportService wsReportService
        {
            get
            {
                reportService.Url = AppInfo.strUrlDataServer;
                return reportService;
            }
        }

        public static global::WebService.wsEiServer wsEiServer
        {
            get
            {
                eiServer.Url = AppInfo.strEiService;
                return eiServer;
            }
        }

        public static FileService.FileServer wsFileServer
        {
            get
            {
                fileServer.Url = AppInfo.strUrlFileServer;
                return fileServer;
            }
        }
    }
}
