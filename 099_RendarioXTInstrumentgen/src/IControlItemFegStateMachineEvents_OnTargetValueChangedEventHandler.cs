/*
 * Matches state-machine OnTargetValueChanged, carrying the new enFegStateMachineState target.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemFegStateMachineEvents_OnTargetValueChangedEventHandler([In()] enFegStateMachineState State);
}
