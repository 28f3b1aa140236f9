/*
 * Matches forced-start _OnSynchronizedChanged, whose synchronization value is an int.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemFegForcedStartTypeEvents__OnSynchronizedChangedEventHandler([In()] int Value);
}
