/*
 * Declares COM calls that get and set a reference beam current and remove one calibration entry.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IomOpticsAlignmentsRCW
{
	[Guid("4C50F8AC-59F6-4665-8F94-BA1B13E33043")]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FOleAutomation)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IBeamCurrentCalibrations
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		double GetReferenceBeamCurrent();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetReferenceBeamCurrent([In] double val);

		/// <summary>
		/// Takes the same IBeamCurrentCalibrationData type that
		/// IBeamCurrentCalibrationDataCollection's indexer returns, so an entry read from that
		/// collection type-checks here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveCalibration([MarshalAs(UnmanagedType.Interface), In] IBeamCurrentCalibrationData pVal);
	}
}
