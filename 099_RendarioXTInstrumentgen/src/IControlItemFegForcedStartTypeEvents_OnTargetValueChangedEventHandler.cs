/*
 * Matches forced-start OnTargetValueChanged, passing the new enFegForcedStartType; COM-invisible.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemFegForcedStartTypeEvents_OnTargetValueChangedEventHandler([In()] enFegForcedStartType State);
}
