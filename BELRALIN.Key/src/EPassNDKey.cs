/*
 * Reads an EPassND key's serial number through the EPSNDSCLib library, returning an empty string
 * plus a message when the driver or key is unavailable.
 */
using System;
using EPSNDSCLib;

namespace BELRALIN.Key
{
    /// <summary>
    /// 飞天诚信EPASSND密钥操作类
    /// </summary>
    public class EPassNDKey
    {
        /// <summary>
        /// 获取锁的序列号
        /// </summary>
        public static String GetKeyNum(out string strMsg)
        {
            String keySN = String.Empty;
            strMsg = "";
            try
            {
                // Failure creating this object falls to the outer catch, which reports the driver
                // as missing.
                EPSNDSCLib.SCepsClass epClass = new EPSNDSCLib.SCepsClass();
                // Errors opening or reading the device report the key as not found.
                try
                {
                    epClass.OpenDevice(1, "");
                    object obj = epClass.GetStrProperty(7, 0, null);
                    epClass.CloseDevice();
                    keySN = obj.ToString();
                }
                catch (Exception)
                {
                    //未找到EPassND的身份锁
                    strMsg = "未找到EPassND的身份锁!";
                }
            }
            catch (Exception)
            {
                //未安装EPassND的锁驱动
                strMsg = "未安装EPassND的锁驱动!";
            }
            // Empty when either catch ran.
            return keySN;
        }
    }
}
