/*
 * Dispatch-only COM event interface (InterfaceType 2) for holder presence. The event source calls
 * each method through Invoke by its DispId, so renumbering a DispId redirects notifications while
 * reordering declarations changes nothing. Events carry enTransferObjectPresence for value, target
 * and allowed or disallowed changes. Bool flags report controllability and abortability, an
 * HRESULT reports errors, and an int reports synchronization.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Rendario.XT.Instrument.gen
{
	[ComImport, TypeLibType(0x1000), Guid("4EA8C5B6-3C5B-4E54-8C2D-B8DB1E1A50C9"), InterfaceType(2)]
	public interface IControlItemHolderPresenceStateEvents
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
		void OnValueChanged([In()] enTransferObjectPresence State);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
		void OnTargetValueChanged([In()] enTransferObjectPresence State);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
		void OnFinished();
		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		void OnControllableChanged([In()] bool Value);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
		void OnAbortableChanged([In()] bool Value);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
		void OnStateAllowedChanged([In()] enTransferObjectPresence State);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
		void OnStateDisallowedChanged([In()] enTransferObjectPresence State);
		/// <summary>
		/// UnmanagedType.Error delivers the failure as a raw HRESULT int.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
		void OnError([In()][MarshalAs(UnmanagedType.Error)] int Error);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		void _OnSynchronizedChanged([In()] int Value);
	}
}
