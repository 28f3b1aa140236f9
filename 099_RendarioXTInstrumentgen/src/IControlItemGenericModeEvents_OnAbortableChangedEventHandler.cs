/*
 * Delegate with the signature of generic-mode OnAbortableChanged; hidden from COM.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemGenericModeEvents_OnAbortableChangedEventHandler([In()] bool Value);
}
