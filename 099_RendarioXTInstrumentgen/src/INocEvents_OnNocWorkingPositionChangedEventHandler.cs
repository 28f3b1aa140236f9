/*
 * Handler delegate matching OnNocWorkingPositionChanged, receiving a bool.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void INocEvents_OnNocWorkingPositionChangedEventHandler([In] bool WorkingPosition);
}
