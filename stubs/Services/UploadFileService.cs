// Stand-in for the file web service (UploadFileService.asmx) behind baseForm.m_planFIleService, m_pltServer and
// m_affixFileServiceDownload and UploadOperationLogic's SignDownFile, outside the repository; proxy:
// UploadOperationLogic/src/FileService/UploadFileService.cs. Files live under <dataFolder>/files/<virtualPath>/
// and are served back byte for byte; the seed folder files/ here holds the reviewers' problem drawings
// (WrongPltDir), listed by GetWrongPltInfo from the records of kind wrongplt in services.sql.
using System.Data;
using System.IO;
using System.Web.Services;

namespace Stubs.Services
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class UploadFileService : WebService
    {
        [WebMethod]
        public bool UploadFile(string virtualPath, string fileName, byte[] fileContent)
        {
            if (string.IsNullOrEmpty(fileName) || fileContent == null) return false;
            File.WriteAllBytes(Store.FilePath(virtualPath, fileName), fileContent);
            return true;
        }

        /// <summary>The stored file; null when there is none.</summary>
        [WebMethod]
        public byte[] GetFile(string virtualPath, string fileName)
        {
            string file = Store.FilePath(virtualPath, fileName);
            return File.Exists(file) ? File.ReadAllBytes(file) : null;
        }

        /// <summary>The problem drawings of a project in a review stage: SubPrjName, pltname, pltnum, rowguid (file WrongPltDir/&lt;rowguid&gt;.pdf).</summary>
        [WebMethod]
        public DataTable GetWrongPltInfo(string prjGuid, string censorStageName, ref string errMsg)
        {
            DataTable t = Store.Get("WrongPltInfo", "wrongplt", "parent = @p1 AND attrs LIKE @p2", prjGuid ?? "", "%CensorStageName=\"" + (censorStageName ?? "").Replace("\"", "") + "\"%");
            Store.Columns(t, "SubPrjName", "pltname", "pltnum", "rowguid");
            if (t.Rows.Count == 0) errMsg = "该阶段没有问题图纸！";
            return t;
        }
    }
}
