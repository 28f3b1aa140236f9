/*
 * Delegate matching OnUsedIonBeamCurrentTypeChanged, receiving the new enUsedBeamCurrentType
 * value.
 */
namespace Rendario.XT.ViewServer.gen
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	[ComVisible(false)]
	public delegate void IPatterningSettingsExEvents_OnUsedIonBeamCurrentTypeChangedEventHandler([In] enUsedBeamCurrentType usedBeamCurrent);
}
