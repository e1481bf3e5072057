/*
 * Reads an ePass1000 device's serial number through EPSMODULELib and returns it as a hex string,
 * reporting failures in strMsg instead of throwing.
 */
using System;
using EPSMODULELib;

namespace BELRALIN.Key
{
    public class EPass1000Key
    {
        /// <summary>
        /// 获取当前密钥编号
        /// </summary>
        /// <param name="strMsg">错误信息</param>
        public static string GetKeyNum(out string strMsg)
        {
            // Key stays empty on every failure path.
            string Key = string.Empty;
            strMsg = "";

            // This outer catch handles failure to create the library objects, which is reported as
            // a missing driver.
            try
            {
                ePassClass ePass = new ePassClass();
                EpsCtxClass ctx = new EpsCtxClass();

                try
                {
                    int nErrorCode = ePass.OpenDevice(1);
                    if (nErrorCode != 0)
                    {
                        strMsg = "未插入EPass1000的锁设备!";
                        return Key;
                    }

                    // Index 1 comes first, then index 0, each as unpadded lowercase hex, so 0x1A
                    // and 0x0B give "1ab".
                    Key = ctx.get_SerialNumber(1).ToString("x") + ctx.get_SerialNumber(0).ToString("x");
                    return Key;
                }
                catch (Exception)
                {
                    strMsg = "未插入EPass1000的锁设备!";
                    return Key;
                }
            }
            catch (Exception)
            {
                strMsg = "未找到EPassND的锁驱动!";
                return Key;
            }
        }
    }
}
