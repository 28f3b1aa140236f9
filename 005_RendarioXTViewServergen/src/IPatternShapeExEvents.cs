/*
 * Event callbacks for a pattern shape: one reports an error code and one reports a change of
 * application object. With no InterfaceType attribute the interface is treated as dual.
 */
namespace Rendario.XT.ViewServer.gen
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	[ComImport, Guid("8BB5A3E8-0F91-465E-93B3-5B1FDE99994B"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FOleAutomation)]
	public interface IPatternShapeExEvents
	{
		/// <summary>
		/// MarshalAs Error carries the int as an HRESULT-style error code rather than a plain
		/// integer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnError([In, MarshalAs(UnmanagedType.Error)] int Error);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnApplicationChanged([In, MarshalAs(UnmanagedType.IDispatch)] object pApplication);
	}
}
