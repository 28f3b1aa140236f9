/*
 * Delegate with the signature of holder-presence OnControllableChanged; hidden from COM.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemHolderPresenceStateEvents_OnControllableChangedEventHandler([In()] bool Value);
}
