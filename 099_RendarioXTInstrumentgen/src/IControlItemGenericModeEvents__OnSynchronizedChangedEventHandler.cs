/*
 * Matches generic-mode _OnSynchronizedChanged; synchronization is passed as an int.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemGenericModeEvents__OnSynchronizedChangedEventHandler([In()] int Value);
}
