/*
 * COM interop wrapper for a USB key control, with every call marshalled by the runtime to the
 * native object. CoUsbkeypClass maps its extern methods onto the dispatch interface _DCoUsbkeyp
 * through matching DispIds 1 to 4, passing strings as BSTRs. The event provider takes the runtime
 * wrapper of such an object as an IConnectionPointContainer. Init then uses that container to
 * locate the event connection point and creates an empty list for sink helpers.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace CoUsbkeypLib
{
    internal sealed partial class _DCoUsbkeypEvents_EventProvider : _DCoUsbkeypEvents_Event, IDisposable
    {
        /// <summary>
        /// Set only by the constructor, and Init needs it to be set.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Stays null until Init stores the result of FindConnectionPoint.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint point = null;
            // Identifies the outgoing event interface, given here as the 16 raw bytes of the Guid.
            Guid iID = new Guid(new byte[] { 0xcb, 0x74, 0xd3, 0x3e, 0xdb, 0x77, 0x40, 0x4c, 0x99, 0x3b, 0x5c, 0x81, 0x87, 0xbd, 0x3a, 180 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iID, out point);
            this.m_ConnectionPoint = point;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// The cast throws InvalidCastException if the object does not expose
        /// IConnectionPointContainer.
        /// </summary>
        public _DCoUsbkeypEvents_EventProvider(object RCWObject)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer) RCWObject;
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// ComImport with this GUID makes new CoUsbkeypClass() create the registered COM object, and
    /// ComSourceInterfaces names its event interface.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl), Guid("6CCA430A-E76B-4AE8-B50B-31B66CCCFBCC"), ComSourceInterfaces("CoUsbkeypLib._DCoUsbkeypEvents\0\0"), ClassInterface(ClassInterfaceType.None), ComImport]
    public class CoUsbkeypClass : _DCoUsbkeyp, CoUsbkeyp, _DCoUsbkeypEvents_Event
    {
        /// <summary>
        /// With PreserveSig, the int comes back as the native result instead of an HRESULT that
        /// could be turned into an exception.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int IsReleaseByBELRALIN();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetSerail();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ReadData([MarshalAs(UnmanagedType.BStr)] string sopin, [MarshalAs(UnmanagedType.BStr)] string seckey);
        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int WriteData([MarshalAs(UnmanagedType.BStr)] string sopin, [MarshalAs(UnmanagedType.BStr)] string seckey, [MarshalAs(UnmanagedType.BStr)] string pIn);
    }

    /// <summary>
    /// Calls go through IDispatch::Invoke by DispId, so these numbers must match CoUsbkeypClass and
    /// the control.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("EC2D4AE5-42B0-4B0C-BE1A-0174BD70109B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DCoUsbkeyp
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        int IsReleaseByBELRALIN();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSerail();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadData([MarshalAs(UnmanagedType.BStr)] string sopin, [MarshalAs(UnmanagedType.BStr)] string seckey);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(4)]
        int WriteData([MarshalAs(UnmanagedType.BStr)] string sopin, [MarshalAs(UnmanagedType.BStr)] string seckey, [MarshalAs(UnmanagedType.BStr)] string pIn);
    }
}
