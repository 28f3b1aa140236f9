/*
 * Dispatch-only COM event interface (InterfaceType 2) for the forced-start item. The source calls
 * Invoke with each member's DispId, so DispIds, not declaration order, bind notifications to
 * methods. It reports value and target changes, completion, controllable and abortable flags,
 * allowed or disallowed states, HRESULT errors and synchronization.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Rendario.XT.Instrument.gen
{
	[ComImport, TypeLibType(0x1000), Guid("8C6AC86E-D956-433E-937D-85AA857A2339"), InterfaceType(2)]
	public interface IControlItemFegForcedStartTypeEvents
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
		void OnValueChanged([In()] enFegForcedStartType State);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
		void OnTargetValueChanged([In()] enFegForcedStartType State);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
		void OnFinished();
		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		void OnControllableChanged([In()] bool Value);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
		void OnAbortableChanged([In()] bool Value);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
		void OnStateAllowedChanged([In()] enFegForcedStartType State);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
		void OnStateDisallowedChanged([In()] enFegForcedStartType State);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
		void OnError([In()][MarshalAs(UnmanagedType.Error)] int Error);
		/// <summary>
		/// DispId 1 sits last in declaration order; changing the number would route synchronization
		/// calls to another method.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		void _OnSynchronizedChanged([In()] int Value);
	}
}
