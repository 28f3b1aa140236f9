/*
 * Parameterless handler type passed to add/remove_OnConfigurationChanged; ComVisible(false) keeps
 * it out of COM.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Gui.gen
{
	[ComVisible(false)]
	public delegate void IConfiguratorEvents_OnConfigurationChangedEventHandler();
}
