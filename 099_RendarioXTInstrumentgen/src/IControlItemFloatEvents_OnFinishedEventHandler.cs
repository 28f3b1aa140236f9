/*
 * Parameterless completion delegate for the float item; invisible to COM.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemFloatEvents_OnFinishedEventHandler();
}
