/*
 * Wraps a COM ActiveX control so Windows Forms can host it. AttachInterfaces stores the control's
 * interface in ocx, and the public methods forward calls to it. CreateSink connects an event sink
 * to the control's event interface, and DetachSink disconnects it through the saved cookie.
 */
using Interop = CoUsbkeypLib;
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Security.Permissions;


namespace AxCoUsbkeypLib
{
    [System.Windows.Forms.AxHost.ClsidAttribute("{6cca430a-e76b-4ae8-b50b-31b66cccfbcc}")]
    [System.ComponentModel.DesignTimeVisible(true)]
    public class AxCoUsbkeyp : System.Windows.Forms.AxHost
    {
		/// <summary>
		/// Null until AttachInterfaces succeeds, and each wrapper method checks it before
		/// forwarding.
		/// </summary>
		private CoUsbkeypLib._DCoUsbkeyp ocx;
		private AxCoUsbkeypEventMulticaster eventMulticaster;
		private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        public AxCoUsbkeyp() : 
                base("6cca430a-e76b-4ae8-b50b-31b66cccfbcc")
        {
        }
        
		/// <summary>
		/// Throws InvalidActiveXStateException when no control is attached, and otherwise returns
		/// the control's integer result unchanged.
		/// </summary>
		public virtual int IsReleaseByBELRALIN()
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsReleaseByBELRALIN", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int retVal = this.ocx.IsReleaseByBELRALIN();
			return retVal;
		}
		
		public virtual string GetSerail()
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetSerail", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string retVal =  this.ocx.@GetSerail();
			return retVal;
		}
		
		/// <summary>
		/// Passes both strings straight to the control and returns its string result, with no
		/// checks on the arguments here.
		/// </summary>
		public virtual string ReadData(string sopin, string seckey)
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string retVal =  this.ocx.@ReadData(sopin, seckey);
			return retVal;
		}
		
		public virtual int WriteData(string sopin, string seckey, string pIn)
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("WriteData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int retVal = this.ocx.WriteData(sopin, seckey, pIn);
			return retVal;
		}
		
		protected override void CreateSink()
		{
			try
			{
				eventMulticaster = new AxCoUsbkeypEventMulticaster(this);
				// The cookie is kept so that DetachSink can disconnect. If connecting throws, the
				// exception is discarded and cookie stays null, so DetachSink's call on it throws
				// and is caught there.
				cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, eventMulticaster, typeof(Interop._DCoUsbkeypEvents));
			}
			catch (System.Exception )
			{
			}
		}
		
		protected override void DetachSink()
		{
			try
			{
				cookie.Disconnect();
			}
			catch (System.Exception )
			{
			}
		}
		
		protected override void AttachInterfaces()
		{
			try
			{
				// If the cast fails, the exception is discarded and ocx stays null, so later
				// method calls throw InvalidActiveXStateException.
				this.ocx = ((Interop._DCoUsbkeyp)(this.GetOcx()));
			}
			catch (System.Exception )
			{
			}
		}
    }
    
	
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class AxCoUsbkeypEventMulticaster : Interop._DCoUsbkeypEvents
	{
		
		/// <summary>
		/// Holds the hosting control, which CreateSink passes in.
		/// </summary>
		private AxCoUsbkeyp parent;
		
		public AxCoUsbkeypEventMulticaster(AxCoUsbkeyp parent)
		{
			this.parent = parent;
		}
	}
}
