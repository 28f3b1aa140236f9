/*
 * Matches forced-start OnStateAllowedChanged, passing one enFegForcedStartType value;
 * COM-invisible.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemFegForcedStartTypeEvents_OnStateAllowedChangedEventHandler([In()] enFegForcedStartType State);
}
