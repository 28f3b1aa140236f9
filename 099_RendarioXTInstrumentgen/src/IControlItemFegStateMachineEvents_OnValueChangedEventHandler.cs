/*
 * Matches state-machine OnValueChanged, carrying the current enFegStateMachineState value.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemFegStateMachineEvents_OnValueChangedEventHandler([In()] enFegStateMachineState State);
}
