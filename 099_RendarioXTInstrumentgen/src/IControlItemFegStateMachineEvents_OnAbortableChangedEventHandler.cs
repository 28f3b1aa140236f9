/*
 * Delegate with the signature of state-machine OnAbortableChanged; hidden from COM.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemFegStateMachineEvents_OnAbortableChangedEventHandler([In()] bool Value);
}
