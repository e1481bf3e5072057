// Stand-in for the upload tool's EI server (wsEiServer.asmx), outside the repository; proxy:
// IxvaNix/src/WebService/wsEiServer.cs. People come from the table eiperson of report.db (per design
// unit), sub-projects from eisubprj (per project GUID); seed in report.sql.
using System.Data;
using System.Web.Services;

namespace Stubs.Services
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class EiServer : WebService
    {
        [WebMethod]
        public DataTable GetCensorPrjPersonInfo(string key, string prjGuid, string designCode, ref string errMsg)
        {
            return ReportService.Fill("Person", "SELECT UserName, IDCard, PrjDuty FROM eiperson WHERE DesignCode = @p0", designCode);
        }

        [WebMethod]
        public DataTable GetCensorSubPrjInfo(string key, string prjGuid, string designCode, ref string errMsg)
        {
            return ReportService.Fill("SubPrj", "SELECT SubPrjName, wandaorowid FROM eisubprj WHERE PrjGuid = @p0", prjGuid);
        }
    }
}
