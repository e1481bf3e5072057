namespace UploadOperationLogic
{
    /// <summary>
    /// 客户端全局信息
    /// </summary>
    public class TuShenClient
    {
        /// <summary>
        /// 当前登录用户
        /// </summary>
        public static UserInfo g_UserInfo = new UserInfo();
    }
}
