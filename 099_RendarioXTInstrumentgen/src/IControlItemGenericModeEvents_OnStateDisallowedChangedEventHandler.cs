/*
 * Matches generic-mode OnStateDisallowedChanged, carrying one enGenericMode value.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemGenericModeEvents_OnStateDisallowedChangedEventHandler([In()] enGenericMode State);
}
