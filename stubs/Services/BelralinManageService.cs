// Stand-in for the lock (USB key) and module-licence web service (BelralinManageService.asmx), outside the
// repository; proxies: EPDMSGT/src/EILockService/Reference.cs (GetLockOutNum) and Epdm.OperationLogic's
// BelralinManageService proxy (SearchUserModel, SearchUserModelDetail).
// GetLockOutNum looks the key number up in the table lockinfo of services.db (services.sql).
// The module licence (SearchUserModel, SearchUserModelDetail) always refuses: no licence is granted here.
using System.Data;
using System.Web.Services;

namespace Stubs.Services
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class BelralinManageService : WebService
    {
        /// <summary>The account bound to a key number: UserName, UserPwd (MD5), FullCorpCode, CorpName; no row for an unknown key.</summary>
        [WebMethod]
        public DataTable GetLockOutNum(string key, string lockNum, ref string strMsg)
        {
            DataTable table = Store.Query("services", "LockInfo", "SELECT UserName, UserPwd, FullCorpCode, CorpName FROM lockinfo WHERE LockNum = @p0", lockNum);
            if (table.Rows.Count == 0) strMsg = "不存在该锁信息！";
            return table;
        }

        [WebMethod]
        public bool SearchUserModel(string strFullCorpCode, string strModelNum, out string strAvailabilityDate, out string strErrMsg)
        {
            strAvailabilityDate = "";
            strErrMsg = "该单位未获得此模块的使用授权！";
            return false;
        }

        [WebMethod]
        public string SearchUserModelDetail(string strFullCorpCode, out string strErrMsg)
        {
            strErrMsg = "该单位未获得任何模块的使用授权！";
            return "";
        }
    }
}
