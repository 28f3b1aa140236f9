/*
 * Delegate matching OnStateChanged, so managed handlers receive the pattern's new enPatternState.
 */
namespace Rendario.XT.ViewServer.gen
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	[ComVisible(false)]
	public delegate void IPatternStreamFileExEvents_OnStateChangedEventHandler([In] Rendario.XT.Instrument.gen.enPatternState State);
}
