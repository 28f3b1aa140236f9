/*
 * Matches state-machine OnStateDisallowedChanged, carrying one enFegStateMachineState value.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemFegStateMachineEvents_OnStateDisallowedChangedEventHandler([In()] enFegStateMachineState State);
}
