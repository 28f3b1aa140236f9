/*
 * Declares the dispatch-only callback interface that subscribers implement. OnConfigurationChanged
 * (DispId 1) carries no arguments, so a handler must query the configurator itself.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Gui.gen
{
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[Guid("8D51FFCA-1900-425B-B0CF-72D61A03106D")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IConfiguratorEvents
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnConfigurationChanged();
	}
}
