/*
 * Matches forced-start OnStateDisallowedChanged, passing one enFegForcedStartType value; not
 * COM-visible.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemFegForcedStartTypeEvents_OnStateDisallowedChangedEventHandler([In()] enFegForcedStartType State);
}
