/*
 * Declares a COM collection of IBeamCurrentCalibrationData entries, read through Count and the
 * uint indexer; the interface does not derive from IEnumerable, so foreach cannot use it directly.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IomOpticsAlignmentsRCW
{
	[Guid("19C34949-DAE2-461E-AC73-1CB53B73CE9B")]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FOleAutomation)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IBeamCurrentCalibrationDataCollection
	{
		[DispId(1610678272)]
		uint Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(1610678273)]
		IBeamCurrentCalibrationData this[[In] uint index]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Returns the native enumerator as a bare IUnknown, which callers must cast to an
		/// enumerator interface themselves.
		/// </summary>
		[DispId(1610678274)]
		object _NewEnum
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IUnknown)]
			get;
		}
	}
}
