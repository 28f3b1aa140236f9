/*
 * Delegate with the signature of forced-start OnAbortableChanged; hidden from COM.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemFegForcedStartTypeEvents_OnAbortableChangedEventHandler([In()] bool Value);
}
