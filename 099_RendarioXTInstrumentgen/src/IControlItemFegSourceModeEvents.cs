/*
 * Dispatch-only COM event interface (InterfaceType 2) for the source-mode item. Incoming calls are
 * matched by DispId through Invoke, so declaration order does not matter, but each DispId must
 * stay unique and unchanged. Events report enFegSourceMode value and target changes, completion,
 * controllable and abortable flags, state permission changes, HRESULT errors and synchronization.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Rendario.XT.Instrument.gen
{
	[ComImport, TypeLibType(0x1000), InterfaceType(2), Guid("560F0784-184E-4C4F-B413-E45D9D7D3A95")]
	public interface IControlItemFegSourceModeEvents
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
		void OnValueChanged([In()] enFegSourceMode State);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
		void OnTargetValueChanged([In()] enFegSourceMode State);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
		void OnFinished();
		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		void OnControllableChanged([In()] bool Value);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
		void OnAbortableChanged([In()] bool Value);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
		void OnStateAllowedChanged([In()] enFegSourceMode State);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
		void OnStateDisallowedChanged([In()] enFegSourceMode State);
		/// <summary>
		/// Error arrives as a raw HRESULT int because of UnmanagedType.Error.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
		void OnError([In()][MarshalAs(UnmanagedType.Error)] int Error);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		void _OnSynchronizedChanged([In()] int Value);
	}
}
