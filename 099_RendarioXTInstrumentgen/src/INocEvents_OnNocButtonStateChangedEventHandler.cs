/*
 * Handler delegate matching OnNocButtonStateChanged, receiving a bool.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void INocEvents_OnNocButtonStateChangedEventHandler([In] bool State);
}
