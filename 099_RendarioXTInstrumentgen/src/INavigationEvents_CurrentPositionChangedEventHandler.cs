/*
 * Handler delegate with the same parameters as CurrentPositionChanged, hidden from COM by
 * ComVisible(false).
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void INavigationEvents_CurrentPositionChangedEventHandler(NavigationViewType __MIDL__INavigationEvents0000, CoordinateSystemType __MIDL__INavigationEvents0001);
}
