/*
 * Matches source-mode OnStateAllowedChanged, carrying one enFegSourceMode value.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemFegSourceModeEvents_OnStateAllowedChangedEventHandler([In()] enFegSourceMode State);
}
