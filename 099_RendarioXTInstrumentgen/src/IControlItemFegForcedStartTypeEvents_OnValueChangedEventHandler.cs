/*
 * Matches forced-start OnValueChanged, passing the current enFegForcedStartType; COM-invisible.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemFegForcedStartTypeEvents_OnValueChangedEventHandler([In()] enFegForcedStartType State);
}
