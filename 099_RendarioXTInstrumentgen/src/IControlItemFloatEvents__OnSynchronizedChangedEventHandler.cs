/*
 * Synchronization arrives as a bool here, unlike the int-based mode-item delegates.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemFloatEvents__OnSynchronizedChangedEventHandler([In()] bool Synchronized);
}
