/*
 * Dispatch-only COM event interface (InterfaceType 2) for the state-machine item, bound by DispId
 * through Invoke rather than by vtable position. Notifications carry enFegStateMachineState for
 * value, target and permission changes. Bool flags report controllable and abortable, and an
 * HRESULT reports errors. OnFinished is parameterless, and an int reports synchronization.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Rendario.XT.Instrument.gen
{
	[ComImport, TypeLibType(0x1000), Guid("43D817F5-71E2-4E49-B6A9-89D6B58DDF4C"), InterfaceType(2)]
	public interface IControlItemFegStateMachineEvents
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
		void OnValueChanged([In()] enFegStateMachineState State);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
		void OnTargetValueChanged([In()] enFegStateMachineState State);
		/// <summary>
		/// DispId 9 is the highest here, yet this method is declared third; only the number matters
		/// for dispatch.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
		void OnFinished();
		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		void OnControllableChanged([In()] bool Value);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
		void OnAbortableChanged([In()] bool Value);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
		void OnStateAllowedChanged([In()] enFegStateMachineState State);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
		void OnStateDisallowedChanged([In()] enFegStateMachineState State);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
		void OnError([In()][MarshalAs(UnmanagedType.Error)] int Error);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		void _OnSynchronizedChanged([In()] int Value);
	}
}
