/*
 * Declares managed views of COM interfaces and a record type so .NET code can drive a native
 * reference EDX acquisition through runtime callable wrappers. Element lines and available
 * segments cross the boundary as SAFEARRAYs of records, and accepted segment ids come back as an
 * int array.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
	/// <summary>
	/// Calls on an IUnknown-based interface go through the vtable, so these members must keep the
	/// native declaration order. Reordering or inserting one would call the wrong slot.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[Guid("EE4B2339-9391-47FF-9771-81ED758BE644")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IReferenceAcquisitionEDXParameters2
	{
		[DispId(1610678272)]
		ElementLine[] SupportedElementLines
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetElementLines([In] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD)] ElementLine[] elementLines);

		[DispId(1610678274)]
		bool QuickMeasurement
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		void AcceptAvailableSegments();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void ResetAcceptedSegments();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return:MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD)]
		ReferenceAcquisitionEDXAvailableSegment[] AvailableSegments();

		[DispId(1610678279)]
		int[] AcceptedSegments
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return:MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_INT)]
			get;
		}
	}

	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("0CBCABC8-0CAB-47A7-9238-81A3CC4F8DCF")]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	public interface IReferenceInformationEDX
	{
		[DispId(1610678272)]
		double ReferenceDatasetShapingTime
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}

	public enum NotAvailableCause
	{
		/// <summary>
		/// The members take implicit values 0 to 3 in declaration order.
		/// </summary>
		NotAvailableCause_OK,
		NotAvailableCause_HighDeadTime,
		NotAvailableCause_LowCounts,
		NotAvailableCause_SegmentDisabled
	}

	/// <summary>
	/// Sequential layout, 8-byte packing and the BSTR field let the marshaler map each VT_RECORD
	/// array element onto this struct.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 8)]
	[Guid("677236DD-F45F-45D0-9BF7-903F482B1A68")]
	public struct ReferenceAcquisitionEDXAvailableSegment
	{
		public int segmentId;

		public int notAvailableCauseID;

		[MarshalAs(UnmanagedType.BStr)]
		public string notAvailableReasonDescription;
	}
}
