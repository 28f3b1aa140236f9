/*
 * Matches holder-presence OnStateAllowedChanged, carrying one enTransferObjectPresence value;
 * COM-invisible.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemHolderPresenceStateEvents_OnStateAllowedChangedEventHandler([In()] enTransferObjectPresence State);
}
