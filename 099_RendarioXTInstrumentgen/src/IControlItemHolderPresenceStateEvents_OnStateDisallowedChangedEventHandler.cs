/*
 * Matches holder-presence OnStateDisallowedChanged, carrying one enTransferObjectPresence value;
 * COM-invisible.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemHolderPresenceStateEvents_OnStateDisallowedChangedEventHandler([In()] enTransferObjectPresence State);
}
