// Stand-in for the COM library EPSNDSCLib (the ePass ND USB key's SDK): the key device is not
// here. It reports no device unless the environment variable EPASSND_KEY holds a key serial number.
using System;
using System.Runtime.InteropServices;

namespace EPSNDSCLib
{
    public class SCepsClass
    {
        private string m_openKey;

        public int OpenDevice(int flags, string query)
        {
            m_openKey = Environment.GetEnvironmentVariable("EPASSND_KEY");
            return string.IsNullOrEmpty(m_openKey) ? 0x10 : 0;
        }

        /// <summary>Property 7 is the serial number of the opened key.</summary>
        public object GetStrProperty(int property, int flags, object refData)
        {
            if (string.IsNullOrEmpty(m_openKey))
                throw new COMException("no ePass ND key opened");
            if (property != 7)
                throw new COMException("property not supported");
            return m_openKey;
        }

        public void CloseDevice()
        {
            m_openKey = null;
        }
    }
}
