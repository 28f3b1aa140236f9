/*
 * Parameterless delegate matching state-machine OnFinished; invisible to COM.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemFegStateMachineEvents_OnFinishedEventHandler();
}
