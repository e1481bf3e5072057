/*
 * Event sink object for the control's event interface, holding an int cookie that starts at zero.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CoUsbkeypLib
{
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DCoUsbkeypEvents_SinkHelper : _DCoUsbkeypEvents
    {
        public int m_dwCookie;

        internal _DCoUsbkeypEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }
}
