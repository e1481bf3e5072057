/*
 * Reads a USB key's serial number through three native calls in a fixed order: create a context,
 * open a device with it, then read a property into a byte buffer. Each call returns zero on
 * success. A non-zero status stops the sequence, puts the failing call's name and code in strMsg,
 * and returns an empty string.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace BELRALIN.Key
{
    public class EPass1000NDKey
    {
        /// <summary>
        /// The handle filled in by epas_CreateContext is the one passed to the other two calls.
        /// </summary>
        [DllImport("FT_ND_API.dll")]
        public static extern uint epas_CreateContext(out IntPtr hContextHandle, uint ulFlags, uint ulApiVersion);

        [DllImport("FT_ND_API.dll")]
        public static extern uint epas_OpenDevice(IntPtr hContextHandle, uint ulQueryType, IntPtr pQueryData);

        [DllImport("FT_ND_API.dll")]
        public static extern uint epas_GetProperty(IntPtr hContextHandle, uint ulFlags, IntPtr pRefData, byte[] pPropData, uint ulPropSize);
        
        /// <summary>
        /// 读取加密狗序列号：
        /// epas_GetProperty(m_usbCtx, 7, 0, _pPropData, 8)
        /// 调用前先将传递数据的缓冲区全部初始化为0，
        /// 再将返回的8个字节按倒序转换为十六进制字符串。
        /// </summary>
        public static string GetKeyNum(out string strMsg)
        {
            string keyNum = string.Empty;
            strMsg = "";

            try
            {
                IntPtr usbCtx = System.IntPtr.Zero;
                uint uiRet = 0;
                // The buffer has 32 bytes, but only the first 8 are requested and read.
                byte[] _pPropData = new byte[32];
                StringBuilder _strHKeyNum = new StringBuilder();
                uiRet = epas_CreateContext(out usbCtx, 0, 0x100);
                if (uiRet != 0)
                {
                    strMsg = "epas_CreateContext:" + uiRet;
                    return keyNum;
                }

                uiRet = epas_OpenDevice(usbCtx, 1, System.IntPtr.Zero);
                if (uiRet != 0)
                {
                    strMsg = "epas_OpenDevice:" + uiRet;
                    return keyNum;
                }

                for (uint i = 0; i < 32; i++)
                {
                    _pPropData[i] = 0;
                }

                uiRet = epas_GetProperty(usbCtx, 7, System.IntPtr.Zero, _pPropData, 8);
                if (uiRet != 0)
                {
                    strMsg = "epas_GetProperty:" + uiRet;
                    return keyNum;
                }

                // Index runs from 7 down to 0. If byte 7 is 0xAB and byte 0 is 0x12, the string
                // starts with "AB" and ends with "12".
                for (uint j = 8; j > 0; j--)
                {
                    uint uiInt;
                    uiInt = Convert.ToUInt32(_pPropData[j - 1]);
                    _strHKeyNum.Append(Convert.ToString(uiInt, 16).ToUpper());
                }

                return _strHKeyNum.ToString();
            }
            catch (Exception)
            {
                // Any exception, such as the native DLL failing to load, returns an empty string
                // and leaves strMsg empty.
                return keyNum;
            }
        }
    }
}
