/*
 * Delegate with the signature of state-machine OnControllableChanged; hidden from COM.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemFegStateMachineEvents_OnControllableChangedEventHandler([In()] bool Value);
}
