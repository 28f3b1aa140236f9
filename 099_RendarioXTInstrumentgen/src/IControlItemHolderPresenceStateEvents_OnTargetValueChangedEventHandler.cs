/*
 * Matches holder-presence OnTargetValueChanged, carrying the new enTransferObjectPresence target;
 * COM-invisible.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemHolderPresenceStateEvents_OnTargetValueChangedEventHandler([In()] enTransferObjectPresence State);
}
