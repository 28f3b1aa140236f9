/*
 * Delegate with the signature of forced-start OnControllableChanged; hidden from COM.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemFegForcedStartTypeEvents_OnControllableChangedEventHandler([In()] bool Value);
}
