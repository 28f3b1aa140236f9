/*
 * Delegate matching OnUpdatePatterningBeamCurrent, receiving the number of the affected list.
 */
namespace Rendario.XT.ViewServer.gen
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[ComVisible(false)]
	public delegate void IPatterningSettingsExEvents_OnUpdatePatterningBeamCurrentEventHandler([In] int listNr);
}
