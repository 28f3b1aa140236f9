/*
 * Matches source-mode OnStateDisallowedChanged, carrying one enFegSourceMode value.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemFegSourceModeEvents_OnStateDisallowedChangedEventHandler([In()] enFegSourceMode State);
}
