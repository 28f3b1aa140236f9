/*
 * Parameterless delegate matching source-mode OnFinished; invisible to COM.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemFegSourceModeEvents_OnFinishedEventHandler();
}
