/*
 * Delegate with the signature of source-mode OnControllableChanged; hidden from COM.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemFegSourceModeEvents_OnControllableChangedEventHandler([In()] bool Value);
}
