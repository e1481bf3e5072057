// Stand-in for the upload tool's file server (FileServer.asmx, SOAP namespace http://www.renrelix.cn), outside
// the repository; proxy: 002_IxvaNix/src/FileService/FileServer.cs. Files live under
// <dataFolder>/files/<virtualPath>/ and are served back byte for byte.
using System.IO;
using System.Web.Services;

namespace Stubs.Services
{
    [WebService(Namespace = "http://www.renrelix.cn")]
    public class RenrelixFileServer : WebService
    {
        [WebMethod]
        public bool UploadFile(string virtualPath, string fileName, byte[] fileContent)
        {
            if (string.IsNullOrEmpty(fileName) || fileContent == null) return false;
            File.WriteAllBytes(Store.FilePath(virtualPath ?? "", fileName), fileContent);
            return true;
        }

        /// <summary>The stored file; null when there is none.</summary>
        [WebMethod]
        public byte[] GetFile(string virtualPath, string fileName)
        {
            string file = Store.FilePath(virtualPath ?? "", fileName);
            return File.Exists(file) ? File.ReadAllBytes(file) : null;
        }

        [WebMethod]
        public bool DeleteFile(string virtualPath, string fileName)
        {
            string file = Store.FilePath(virtualPath ?? "", fileName);
            if (!File.Exists(file)) return false;
            File.Delete(file);
            return true;
        }
    }
}
