/*
 * Delegate with the signature of generic-mode OnControllableChanged; hidden from COM.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemGenericModeEvents_OnControllableChangedEventHandler([In()] bool Value);
}
