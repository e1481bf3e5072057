// Stand-in for the upload tool's file server (FileServer.asmx, SOAP namespace http://www.renrelix.cn), outside
// the repository; proxy: IxvaNix/src/FileService/FileServer.cs. It stores and serves files as the file web
// service UploadFileService does, under <dataFolder>/files/<virtualPath>/, and deletes them.
using System.IO;
using System.Web.Services;

namespace Stubs.Services
{
    [WebService(Namespace = "http://www.renrelix.cn")]
    public class RenrelixFileServer : UploadFileService
    {
        [WebMethod]
        public bool DeleteFile(string virtualPath, string fileName)
        {
            string file = Store.FilePath(virtualPath, fileName);
            if (!File.Exists(file)) return false;
            File.Delete(file);
            return true;
        }
    }
}
