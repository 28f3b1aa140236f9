/*
 * Declares a COM store of field-of-view calibrations keyed by acceleration voltage, a mode object
 * and a nominal value: Insert adds a calibrated value, Delete and GetItem take the same three
 * keys, and GetCollection returns the IFieldOfView entries for one voltage and mode.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using IomOpticsSharedRCW;

namespace IomOpticsAlignmentsRCW
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[Guid("99D37CAE-3EC2-478B-9886-A6465782A490")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICustomScanFieldOfViewCalibrations
	{
		/// <summary>
		/// mode is passed as a bare IUnknown, so any COM object compiles here; the native side
		/// decides which objects it accepts.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Insert([In] double accelerationVoltage, [In][MarshalAs(UnmanagedType.IUnknown)] object mode, [In] double nominal, [In] double calibrated);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Delete([In] double accelerationVoltage, [In][MarshalAs(UnmanagedType.IUnknown)] object mode, [In] double nominal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UNKNOWN)]
		IFieldOfView[] GetCollection([In] double accelerationVoltage, [In][MarshalAs(UnmanagedType.IUnknown)] object mode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IFieldOfView GetItem([In] double accelerationVoltage, [In][MarshalAs(UnmanagedType.IUnknown)] object mode, [In] double nominal);
	}
}
