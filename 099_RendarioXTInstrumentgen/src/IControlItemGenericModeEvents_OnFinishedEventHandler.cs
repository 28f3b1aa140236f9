/*
 * Parameterless delegate matching generic-mode OnFinished; invisible to COM.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemGenericModeEvents_OnFinishedEventHandler();
}
