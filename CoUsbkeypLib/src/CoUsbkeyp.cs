using System.Runtime.InteropServices;

namespace CoUsbkeypLib
{
    /// <summary>
    /// Coclass interface of the key's ActiveX control: its methods and its (empty) event interface.
    /// </summary>
    [ComImport, Guid("EC2D4AE5-42B0-4B0C-BE1A-0174BD70109B"), CoClass(typeof(CoUsbkeypClass))]
    public interface CoUsbkeyp : _DCoUsbkeyp, _DCoUsbkeypEvents_Event
    {
    }

    /// <summary>
    /// Outgoing (source) dispinterface of the control; the control raises no events.
    /// </summary>
    [ComImport, Guid("3ED374CB-77DB-4C40-993B-5C8187BD3AB4"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface _DCoUsbkeypEvents
    {
    }

    [ComVisible(false), ComEventInterface(typeof(_DCoUsbkeypEvents), typeof(_DCoUsbkeypEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DCoUsbkeypEvents_Event
    {
    }
}
