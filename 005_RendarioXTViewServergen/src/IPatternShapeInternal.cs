/*
 * Control interface for a pattern shape's membership in lists and its mill lifecycle, covering
 * attaching to and detaching from lists, sequence number, scan field size per beam type, loop
 * count, beam type and its access, mill preparation and cleanup, and exclusion. It is
 * IUnknown-based, so members are bound by vtable position, and declaration order must stay as it
 * is.
 */
namespace Rendario.XT.ViewServer.gen
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), System.Runtime.InteropServices.TypeLibType(TypeLibTypeFlags.FOleAutomation), Guid("B6CE7B72-237A-4D38-AF18-A0B59FAF55DC")]
	public interface IPatternShapeInternal
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void DetachFromImagingPatternList();

		/// <summary>
		/// The scan field size is set separately for each beam type given in enBeamType.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetScanFieldSize([In] Rendario.XT.Instrument.gen.enDBBeamType enBeamType, [In] double value);

		/// <summary>
		/// Takes the list's internal interface, not its public one, so only objects that implement
		/// IPatternListInternal can be passed.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AttachToParentList([In, MarshalAs(UnmanagedType.Interface)] IPatternListInternal List);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void DetachFromParentList();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetSequenceDirect([In] int SequenceNumber);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void PrepareForMill();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void PrepareForParallelMill();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void CleanupAfterMill();

		/// <summary>
		/// Returns void, so a failed check can only reach the caller as an exception raised from a
		/// failing HRESULT, since PreserveSig is not set.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void IsValid();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetLoopCount(int LoopCount);

		/// <summary>
		/// The count is written back through the ref argument instead of being returned, so the
		/// caller's variable receives the value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetLoopCount(ref int LoopCount);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetDefaultBeamType([In] Rendario.XT.Instrument.gen.enDBBeamType BeamType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetBeamTypeAccess([In] Rendario.XT.Common.gen.enAccessType AccessType);

		/// <summary>
		/// The bool is the method's return value and is not passed through an out argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsExcluded();
	}
}
