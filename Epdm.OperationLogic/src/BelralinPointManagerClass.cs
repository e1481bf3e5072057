/*
 * Calls the remote management web service for the current user and passes UserInfo.FullCorpCode
 * with every request. Each method builds its own proxy with a one-minute timeout and the
 * configured URL. Any exception becomes a message in strErrMsg rather than being thrown. The proxy
 * is disposed in finally whether the call succeeds or not.
 */
using System;
using System.Windows.Forms;

namespace Epdm.OperationLogic
{
	public class BelralinPointManagerClass
	{
		private UserInfo m_UserInfo=null;

		public BelralinPointManagerClass()
		{
			m_UserInfo=UserInfo.CreateInstance();
		}

        public bool SearchUserModel(string strModelNum,out string strAvailabilityDate,out string strErrMsg)
        {
            strErrMsg="";


            Epdm.OperationLogic.BelralinManageService.BelralinManageService belralinManage = new BelralinManageService.BelralinManageService();
            // Timeout is in milliseconds, so 60000 allows one minute for each call.
            belralinManage.Timeout = 60000;

            belralinManage.Url = Properties.Settings.Default.BelralinManageService_Url;

            
            try
            {
				bool blnResult=belralinManage.SearchUserModel(m_UserInfo.FullCorpCode,strModelNum,out strAvailabilityDate,out strErrMsg);

                if(blnResult)
                {
                    return true;
                }
                else
                {
                    // When the service returns false with no message, a fixed identity-check
                    // failure text is used, so callers on this path always get a non-empty reason.
                    if((strErrMsg==null)||(strErrMsg==""))
                        strErrMsg="身份验证失败，非法的身份锁！";
                    return false;
                }


            }
            catch(Exception ex)
            {
                strErrMsg=ex.Message;
                // The out date has to be assigned on this path too, because the service call may
                // throw before it sets the value.
                strAvailabilityDate="";
                return false;
            }
            finally
            {
                belralinManage.Dispose();
                belralinManage=null;
            }

        }

        public string SearchUserModelDetail(out string strErrMsg)
        {
            strErrMsg = "";

            Epdm.OperationLogic.BelralinManageService.BelralinManageService belralinManage = new BelralinManageService.BelralinManageService();
            belralinManage.Timeout = 60000;

            belralinManage.Url = Properties.Settings.Default.BelralinManageService_Url;


            try
            {
                return belralinManage.SearchUserModelDetail(m_UserInfo.FullCorpCode,out strErrMsg);

            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                // Failure returns an empty string, so callers must check strErrMsg to tell a
                // failed call from an empty reply.
                return "";
            }
            finally
            {
                belralinManage.Dispose();
                belralinManage = null;
            }
        }


    }
}
