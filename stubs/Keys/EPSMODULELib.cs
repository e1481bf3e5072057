// Stand-in for the COM library EPSMODULELib (the ePass1000 USB key's SDK): the key device is not
// here. It reports no device unless the environment variable EPASS1000_KEY holds a key serial
// number (hex, up to 16 digits): its low 32 bits are serial part 0, its high 32 bits part 1.
using System;
using System.Runtime.InteropServices;

namespace EPSMODULELib
{
    public class ePassClass
    {
        /// <summary>0 when a key is plugged in, else an error code.</summary>
        public int OpenDevice(int flags)
        {
            return EpsCtxClass.Serial() == null ? 0x10 : 0;
        }
    }

    public class EpsCtxClass
    {
        internal static ulong? Serial()
        {
            string key = Environment.GetEnvironmentVariable("EPASS1000_KEY");
            ulong serial;
            if (string.IsNullOrEmpty(key) || !ulong.TryParse(key, System.Globalization.NumberStyles.HexNumber, null, out serial))
                return null;
            return serial;
        }

        public int get_SerialNumber(int index)
        {
            ulong? serial = Serial();
            if (serial == null)
                throw new COMException("no ePass1000 key");
            return (int)(uint)(serial.Value >> (32 * index));
        }
    }
}
