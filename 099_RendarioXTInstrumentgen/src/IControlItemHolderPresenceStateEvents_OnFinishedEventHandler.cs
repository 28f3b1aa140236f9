/*
 * Parameterless delegate matching holder-presence OnFinished; invisible to COM.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemHolderPresenceStateEvents_OnFinishedEventHandler();
}
