/*
 * Delegate with the signature of holder-presence OnAbortableChanged; hidden from COM.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemHolderPresenceStateEvents_OnAbortableChangedEventHandler([In()] bool Value);
}
