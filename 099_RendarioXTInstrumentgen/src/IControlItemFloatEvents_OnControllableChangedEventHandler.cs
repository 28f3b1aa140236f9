/*
 * Delegate taking a bool Controllable flag; excluded from COM type export.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemFloatEvents_OnControllableChangedEventHandler([In()] bool Controllable);
}
