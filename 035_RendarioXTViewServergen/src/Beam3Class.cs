/*
 * Wraps a COM class, found by its Guid, whose methods have no managed body; the runtime forwards
 * each call to the unmanaged object, and IBeam3Events supplies its events.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.ViewServer.gen
{
	[Guid("B859E3BC-C753-4A18-8F2C-F97917A3F580"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces(typeof(IBeam3Events))]
	[ComImport]
	public class Beam3Class : IBeam3, Beam3, IBeam3Events_Event
	{
		// Methods
		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		public virtual extern void EnterLegacyMode(int ProcessId);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
		public virtual extern void ExitLegacyMode(int ProcessId);
		/// <summary>
		/// Returns the COM interface pointer wrapped for managed use.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern VirtualImageDataSource GetVirtualImageDataSource();
	}
}
