/*
 * Handler delegate matching JoggingStateChanged, receiving a JoggingState.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void INavigationEvents_JoggingStateChangedEventHandler(JoggingState State);
}
