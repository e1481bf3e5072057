/*
 * Reads an 8-byte property from the first hardware key the native API opens and returns it as an
 * uppercase hex string. GetKeyNum makes the native calls in a fixed order: create a context, open
 * a device, read the property, then close the device and delete the context. Any nonzero return
 * stops the sequence with an empty result and puts the failing call's name and code in strMsg.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Epdm.OperationLogic
{
    /// <summary>
    /// The context handle that epas_CreateContext fills is passed by value to every later call, and
    /// each call is treated as failed when it returns anything but zero.
    /// </summary>
    public class EPass1000NDKey
	{
		//Api list 
		[DllImport("FT_ND_API.dll")]
		public static extern UInt32	epas_CreateContext(out IntPtr hContextHandle, UInt32 ulFlags, UInt32 ulApiVersion);
		[DllImport("FT_ND_API.dll")]
		public static extern UInt32	epas_OpenDevice(IntPtr hContextHandle, UInt32 ulQueryType, IntPtr pQueryData);
		[DllImport("FT_ND_API.dll")]
		public static extern UInt32 epas_GetProperty(IntPtr hContextHandle, UInt32 ulFlags, IntPtr pRefData, Byte[] pPropData, UInt32 ulPropSize);
		[DllImport("FT_ND_API.dll")]
		public static extern UInt32		epas_CloseDevice(IntPtr hContextHandle);
		[DllImport("FT_ND_API.dll")]
		public static extern UInt32		epas_DeleteContext(IntPtr hContextHandle);

		//GetKeyNum
		public static string GetKeyNum(out string strMsg)
		{
			string strKeyNum = "";
			strMsg = "";
			try
			{
				IntPtr hContext = IntPtr.Zero;

				UInt32 ret = 0;  
				Byte[] TypeData = new Byte[32];
				StringBuilder strTypeData = new StringBuilder(""); 

				ret = epas_CreateContext(out hContext,0,0x100); 
				if (ret!=0)
				{
					strMsg = "epas_CreateContext:" + ret.ToString();
					return strKeyNum;
				}

				ret = epas_OpenDevice(hContext,1,System.IntPtr.Zero);
				if (ret!=0)
				{
					strMsg = "epas_OpenDevice:" + ret.ToString();
					return strKeyNum;
				}

				// Zero TypeData
				UInt32 i = 0;
				for (i = 0; i < 32; i++)
				{
					TypeData[i]= 0;
				}

				// get type 
				ret = epas_GetProperty(hContext,0x07,System.IntPtr.Zero,TypeData,8);
				if (ret != 0)
				{
					strMsg = "epas_GetProperty:" + ret.ToString();
					return strKeyNum;
				}

				// Walks the bytes from index 7 down to 0 and writes each one without zero padding.
				// For example, bytes 7 = 0x0A and 6 = 0x3C start the result as "A3C", so the
				// string is 8 to 16 characters long.
				for (i=8;i!=0;i--)
				{
					strTypeData.Append(Convert.ToString(TypeData[i-1],16).ToUpper());
				}
				
				epas_CloseDevice(hContext);
				epas_DeleteContext(hContext);

				return strTypeData.ToString();
			}
			catch (Exception )
			{
				// On an exception strMsg keeps its empty value and the result is empty.
				return strKeyNum;
			}
		}
	}
}
