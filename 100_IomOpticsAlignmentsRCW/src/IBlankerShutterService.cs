/*
 * Declares a read-only COM interface that returns blanker data as SAFEARRAYs: IUnknown objects,
 * two arrays of BlankerProperties records and client names as strings, plus a BSSInputSelection
 * value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IomOpticsAlignmentsRCW
{
	[ComImport]
	[Guid("AB9404A6-716B-408D-81DE-9C9E5CFBD6E3")]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IBlankerShutterService
	{
		/// <summary>
		/// Each element is an untyped COM object, so callers cast it to the interface they need.
		/// </summary>
		[DispId(1610678272)]
		object[] Blankers
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UNKNOWN)]
			get;
		}

		/// <summary>
		/// VT_RECORD elements are copied into BlankerProperties values, so that type's layout must
		/// match the native record.
		/// </summary>
		[DispId(1610678273)]
		BlankerProperties[] PreSpecBlankerProperties
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD)]
			get;
		}

		[DispId(1610678274)]
		BlankerProperties[] PostSpecBlankerProperties
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD)]
			get;
		}

		[DispId(1610678275)]
		string[] SafetyBlankClients
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
			get;
		}

		[DispId(1610678276)]
		BSSInputSelection SelectInputBlankerShutter
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
}
