// Stand-in for the service-address name server (outside the repository); proxy:
// Epdm.OperationLogic/src/BelralinService/NameServer.cs. getConfigUrl answers from its own table
// (epdm.sql, table nameserver): the addresses of the stand-ins on this host.
using System.Data;
using System.Web.Services;
using Stubs.Services;

namespace Stubs.EpdmServices
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class NameServer : WebService
    {
        /// <summary>The address for a code and key (an exact key first, else the code's '*' row); "" when the code is unknown.</summary>
        [WebMethod]
        public string getConfigUrl(int code, string type, string key)
        {
            DataTable rows = Store.Query(Epdm.Db, "url", "SELECT url FROM nameserver WHERE code = @p0 AND type = @p1 AND (key = @p2 OR key = '*') ORDER BY key = '*'", code, type, key);
            return rows.Rows.Count == 0 ? "" : Epdm.BaseUrl + (string)rows.Rows[0][0];
        }
    }
}
