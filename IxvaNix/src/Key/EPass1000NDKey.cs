/*
 * Reads an 8-byte identifier from a hardware key through the native FT_ND_API library and returns
 * it as uppercase hex. GetKeyNum creates a context, opens the device and reads a property, in that
 * order. A nonzero status at any step, or any exception, gives an empty string. The finally block
 * closes the device and deletes the context on every path.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace IxvaNix.Key
{
    public class EPass1000NDKey
    {
        /// <summary>
        /// The code treats a zero return from each native call as success.
        /// </summary>
        [DllImport("FT_ND_API.dll")]
        private static extern uint epas_CreateContext(out IntPtr hContextHandle, uint ulFlags, uint ulApiVersion);
        [DllImport("FT_ND_API.dll")]
        private static extern uint epas_OpenDevice(IntPtr hContextHandle, uint ulQueryType, IntPtr pQueryData);
        [DllImport("FT_ND_API.dll")]
        private static extern uint epas_GetProperty(IntPtr hContextHandle, uint ulFlags, IntPtr pRefData, byte[] pPropData, uint ulPropSize);
        [DllImport("FT_ND_API.dll")]
        private static extern uint epas_CloseDevice(IntPtr hContextHandle);
        [DllImport("FT_ND_API.dll")]
        private static extern uint epas_DeleteContext(IntPtr hContextHandle);

        public static string GetKeyNum(out string strMsg)
        {
            string strRes = string.Empty;
            strMsg = "";
            IntPtr hConText = IntPtr.Zero;

            try
            {
                UInt32 ulRes = 0;
                byte[] byBuffer = new byte[32];
                StringBuilder strBuffer = new StringBuilder();
                ulRes = epas_CreateContext(out hConText, 0, 256);
                if (ulRes != 0)
                {
                    return strRes;
                }
                ulRes = epas_OpenDevice(hConText, 1, IntPtr.Zero);
                if (ulRes != 0)
                {
                    return strRes;
                }

                for (UInt32 i = 0; i < 32; i++)
                {
                    byBuffer[i] = 0;
                }

                // Only 8 of the 32 buffer bytes are requested.
                ulRes = epas_GetProperty(hConText, 0x7, IntPtr.Zero, byBuffer, 8);
                if (ulRes != 0)
                {
                    return strRes;
                }

                
                // Bytes are emitted from index 7 down to 0, so [0]=0x12 and [7]=0xAB produce
                // "AB…12". Each byte is written with no zero padding, so 0x0A adds just "A".
                for (UInt32 i = 8; i>0   ; i--)
                {
                    strBuffer.Append(Convert.ToString(byBuffer[i-1], 16).ToUpper());
                }

                return strBuffer.ToString();
            }
            catch (Exception  )
            {
                return strRes;
            }
            finally
            {
                // This also runs after an early failure, when hConText may still be IntPtr.Zero;
                // the status codes are discarded.
                epas_CloseDevice(hConText);
                epas_DeleteContext(hConText);
            }
        }
    
    }
}
