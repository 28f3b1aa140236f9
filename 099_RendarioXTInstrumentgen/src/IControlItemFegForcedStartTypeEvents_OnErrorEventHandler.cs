/*
 * Matches forced-start OnError; the int is marshaled as an HRESULT.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemFegForcedStartTypeEvents_OnErrorEventHandler([In()][MarshalAs(UnmanagedType.Error)] int Error);
}
