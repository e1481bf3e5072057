/*
 * Holds a UserInfo instance from UserInfo.CreateInstance and declares no other members.
 */
using System.Web.Services.Protocols;

namespace Epdm.OperationLogic
{
    public class StaffTFMClass
    {

        private UserInfo m_UserInfo = null;
        public StaffTFMClass()
        {
            m_UserInfo = UserInfo.CreateInstance();
            
        }
        
    }
}
