/*
 * Pure dispinterface for stream-file pattern events: error, application change and pattern state
 * change. Calls arrive through IDispatch.Invoke, so each event is identified by its DispId, 1 to
 * 3, and not by declaration order.
 */
namespace Rendario.XT.ViewServer.gen
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	[ComImport, System.Runtime.InteropServices.TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("4159EF7E-F166-4BB7-91EB-D18EFF97EF39"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IPatternStreamFileExEvents
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		void OnError([In, MarshalAs(UnmanagedType.Error)] int Error);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		void OnApplicationChanged([In, MarshalAs(UnmanagedType.IDispatch)] object pApplication);

		/// <summary>
		/// The new state arrives as an enPatternState value.
		/// </summary>
		[DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
		void OnStateChanged([In] Rendario.XT.Instrument.gen.enPatternState State);
	}
}
