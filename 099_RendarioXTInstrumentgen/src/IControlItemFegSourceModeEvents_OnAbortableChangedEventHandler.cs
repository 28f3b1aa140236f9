/*
 * Delegate with the signature of source-mode OnAbortableChanged; hidden from COM.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemFegSourceModeEvents_OnAbortableChangedEventHandler([In()] bool Value);
}
