/*
 * Matches holder-presence OnValueChanged, carrying the current enTransferObjectPresence value.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemHolderPresenceStateEvents_OnValueChangedEventHandler([In()] enTransferObjectPresence State);
}
