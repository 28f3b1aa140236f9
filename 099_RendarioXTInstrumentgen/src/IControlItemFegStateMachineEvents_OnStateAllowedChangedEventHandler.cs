/*
 * Matches state-machine OnStateAllowedChanged, carrying one enFegStateMachineState value.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemFegStateMachineEvents_OnStateAllowedChangedEventHandler([In()] enFegStateMachineState State);
}
