/*
 * Parameterless handler type for OnUserMementoChanged subscriptions; ComVisible(false) hides it
 * from COM.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Gui.gen
{
	[ComVisible(false)]
	public delegate void IUserMementoEvents_OnUserMementoChangedEventHandler();
}
