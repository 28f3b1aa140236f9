/*
 * Parameterless delegate matching forced-start OnFinished; invisible to COM clients.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemFegForcedStartTypeEvents_OnFinishedEventHandler();
}
