/*
 * Matches holder-presence OnError; the int is marshaled as an HRESULT.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemHolderPresenceStateEvents_OnErrorEventHandler([In()][MarshalAs(UnmanagedType.Error)] int Error);
}
