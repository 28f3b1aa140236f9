/*
 * Handler delegate matching AvailableRestrictionsChanged, receiving the restriction names.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void INavigationRestrictionsEvents_AvailableRestrictionsChangedEventHandler(string[] restrictionNames);
}
