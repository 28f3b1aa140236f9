/*
 * Handler delegate matching OnStateChanged, receiving an enOmniProbeState.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IOmniProbeEvents_OnStateChangedEventHandler([In] enOmniProbeState enProbeState);
}
