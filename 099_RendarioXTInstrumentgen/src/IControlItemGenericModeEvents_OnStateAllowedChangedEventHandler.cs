/*
 * Matches generic-mode OnStateAllowedChanged, carrying one enGenericMode value.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemGenericModeEvents_OnStateAllowedChangedEventHandler([In()] enGenericMode State);
}
