/*
 * Dispatch-only callback interface for subscribers; OnUserMementoChanged (DispId 1) has no
 * arguments, so a handler must read the memento itself to see what changed.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Gui.gen
{
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[ComImport]
	[Guid("5A835232-45FA-4B66-854C-725DD91A1F15")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IUserMementoEvents
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnUserMementoChanged();
	}
}
