/*
 * Delegate taking a bool Abortable flag; ComVisible(false) excludes it from COM export.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemFloatEvents_OnAbortableChangedEventHandler([In()] bool Abortable);
}
