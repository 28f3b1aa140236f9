/*
 * Dispatch-only COM event interface (InterfaceType 2) for the generic-mode item. The event source
 * reaches each method through Invoke by its DispId, so DispIds must stay fixed while declaration
 * order is free. It reports enGenericMode value, target and permission changes, completion,
 * controllable and abortable flags, HRESULT errors and int synchronization.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Rendario.XT.Instrument.gen
{
	[ComImport, TypeLibType(0x1000), Guid("A262EB62-31ED-4BA1-A7C1-7FBF9972697F"), InterfaceType(2)]
	public interface IControlItemGenericModeEvents
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
		void OnValueChanged([In()] enGenericMode State);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
		void OnTargetValueChanged([In()] enGenericMode State);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
		void OnFinished();
		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		void OnControllableChanged([In()] bool Value);
		/// <summary>
		/// Abortable and controllable flags use DispIds 3 and 2, both bool.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
		void OnAbortableChanged([In()] bool Value);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
		void OnStateAllowedChanged([In()] enGenericMode State);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
		void OnStateDisallowedChanged([In()] enGenericMode State);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
		void OnError([In()][MarshalAs(UnmanagedType.Error)] int Error);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		void _OnSynchronizedChanged([In()] int Value);
	}
}
