/*
 * Wraps calls to the EIReceiveService web service proxy. Each static method reads the web-service
 * user name and password from ConfigInfo.Config, creates a new proxy, calls the operation of the
 * same name and hands the outcome back to the caller. Most methods return an ArrayList: element 0
 * is the integer result code and element 1 is the service's error message. Only when that code is
 * zero or greater is the returned byte array converted by DataConvertFormat.ByteToDataSet and
 * added as element 2. IsAllowDeclareBJApYearCheck instead returns the code itself and passes the
 * message through its out parameter. No state is kept between calls.
 */
using Epdm.OperationLogic.EIReceiveService;
using System.Collections;
using System.Xml.Serialization;
using Common;
using System.Web.Services.Protocols;
using System.Data;
using System.Security.Cryptography;

namespace Epdm.OperationLogic
{
    public class EIReceiveServiceLogic
    {
        /// <summary>
        /// Callers must read element 0 before touching element 2: a negative code gives a
        /// two-element list, so alist[2] would throw ArgumentOutOfRangeException.
        /// </summary>
        public static ArrayList GetZJCorpRegUserInfo(string strCorpCode)
        {
            ArrayList alist = new ArrayList();
            string strUserName = ConfigInfo.Config.WSUserName;
            string strPassWord = ConfigInfo.Config.WSUserPassWord;
            // The company name is sent empty, so the lookup depends on strCorpCode alone.
            string strCorpName = string.Empty;
            string strOutErrMsg = string.Empty;
            byte[] strOutData;
            int nResult;
            EIReceiveService.EIReceiveService service = new EIReceiveService.EIReceiveService();
            // Credentials, company name and company code are sent in that order; the data and
            // message come back through the out parameters.
            nResult = service.GetZJCorpRegUserInfo(strUserName, strPassWord, strCorpName, strCorpCode, out strOutData, out strOutErrMsg);
            alist.Add(nResult);
            alist.Add(strOutErrMsg);
            // Zero counts as success: for example, nResult 0 still converts strOutData and yields
            // three elements, while -1 yields two.
            if (nResult >= 0)
            {
                DataSet ds = DataConvertFormat.ByteToDataSet(strOutData);
                alist.Add(ds);
            }
            return alist;
        }

        #region 已上报数据
        /// <summary>
        /// 获取管理系统统计制度撤证上报表接口
        /// </summary>
        public static ArrayList GetStatReportTakeBackInfo(string strFullCorpCode)
        {
            ArrayList alist = new ArrayList();
            string strUserName = ConfigInfo.Config.WSUserName;
            string strPassWord = ConfigInfo.Config.WSUserPassWord;
            string strOutErrMsg = string.Empty;
            byte[] strOutData;
            int nResult;
            EIReceiveService.EIReceiveService service = new EIReceiveService.EIReceiveService();
            // The company is identified here only by strFullCorpCode; the list has the same layout
            // as in GetZJCorpRegUserInfo.
            nResult = service.GetStatReportTakeBackInfo(strUserName, strPassWord, strFullCorpCode, out strOutData, out strOutErrMsg);
            alist.Add(nResult);
            alist.Add(strOutErrMsg);
            if (nResult >= 0)
            {
                // This conversion runs only for a code of zero or greater, so a failed call never
                // decodes the byte array.
                DataSet ds = DataConvertFormat.ByteToDataSet(strOutData);
                alist.Add(ds);
            }
            return alist;
        }

        /// <summary>
        /// 网络数据接口是否允许南宁市市企保单位年度年检申报
        /// </summary>
        public static int IsAllowDeclareBJApYearCheck(string strFullCorpCode, string strYear, out string strOutErrMsg)
        {
            int result;
            string strUserName = ConfigInfo.Config.WSUserName;
            string strPassWord = ConfigInfo.Config.WSUserPassWord;
            EIReceiveService.EIReceiveService service = new EIReceiveService.EIReceiveService();
            // Only the full company code and the year are forwarded, and the service's code and
            // message are returned unchanged.
            result = service.IsAllowDeclareBJApYearCheck(strFullCorpCode, strYear, out strOutErrMsg);
            return result;
        }

        /// <summary>
        /// （网址18）获取下拉列表“难保残保金核订案件状态”数据表
        /// </summary>
        public static ArrayList GetNMZZDTKHCaseStatus(string strFullCorpCode)
        {
            ArrayList alist = new ArrayList();
            string strUserName = ConfigInfo.Config.WSUserName;
            string strPassWord = ConfigInfo.Config.WSUserPassWord;
            string strOutErrMsg = string.Empty;
            byte[] strOutData;
            int nResult;
            EIReceiveService.EIReceiveService service = new EIReceiveService.EIReceiveService();
            // The list follows the same layout: code, message, and then the DataSet only on a
            // non-negative code.
            nResult = service.GetNMZZDTKHCaseStatus(strUserName, strPassWord, strFullCorpCode, out strOutData, out strOutErrMsg);
            alist.Add(nResult);
            alist.Add(strOutErrMsg);
            if (nResult >= 0)
            {
                DataSet ds = DataConvertFormat.ByteToDataSet(strOutData);
                alist.Add(ds);
            }
            return alist;
        }

        /// <summary>
        /// 获取核订操作人员（法人代表）与申报人员信息接口
        /// </summary>
        public static ArrayList GetCorpCaseUserAndRegUserAndCertInfo(string strFullCorpCode, string strCorpName, string strCorpCode)
        {
            ArrayList alist = new ArrayList();
            string strUserName = ConfigInfo.Config.WSUserName;
            string strPassWord = ConfigInfo.Config.WSUserPassWord;
            string strOutErrMsg = string.Empty;
            byte[] strOutData;
            int nResult;
            EIReceiveService.EIReceiveService service = new EIReceiveService.EIReceiveService();
            // The full company code, company name and company code are all forwarded as given,
            // with no checks here.
            nResult = service.GetCorpCaseUserAndRegUserAndCertInfo(strUserName, strPassWord, strFullCorpCode, strCorpName, strCorpCode, out strOutData, out strOutErrMsg);
            alist.Add(nResult);
            alist.Add(strOutErrMsg);
            // As elsewhere, a negative code leaves the list at two elements, so callers must not
            // index element 2 without checking.
            if (nResult >= 0)
            {
                DataSet ds = DataConvertFormat.ByteToDataSet(strOutData);
                alist.Add(ds);
            }
            return alist;
        }

        /// <summary>
        /// 获取某个单位核订操作人员（法人代表）与申报人员证明单位证明可被某个单位调用
        /// </summary>
        public static ArrayList GetCorpCertInfo(string strFullCorpCode, string strCorpName, string strCorpCode)
        {
            ArrayList alist = new ArrayList();
            string strUserName = ConfigInfo.Config.WSUserName;
            string strPassWord = ConfigInfo.Config.WSUserPassWord;
            string strOutErrMsg = string.Empty;
            byte[] strOutData;
            int nResult;
            EIReceiveService.EIReceiveService service = new EIReceiveService.EIReceiveService();
            // This takes the same arguments and returns the same list layout as
            // GetCorpCaseUserAndRegUserAndCertInfo; only the service operation differs.
            nResult = service.GetCorpCertInfo(strUserName, strPassWord, strFullCorpCode, strCorpName, strCorpCode, out strOutData, out strOutErrMsg);
            alist.Add(nResult);
            alist.Add(strOutErrMsg);
            if (nResult >= 0)
            {
                DataSet ds = DataConvertFormat.ByteToDataSet(strOutData);
                alist.Add(ds);
            }
            return alist;
        }

        #endregion
    }
}
