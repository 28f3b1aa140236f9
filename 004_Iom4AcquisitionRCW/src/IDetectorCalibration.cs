using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
	/// <summary>
	/// The interface IDetectorCalibration.
	/// </summary>
	/// <unmanaged>IDetectorCalibration</unmanaged>
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[Guid("FF7910AD-8E2F-4EFE-9DAA-64DDA0C3AAEF")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDetectorCalibration
	{

		/// <unmanaged>Calibrations</unmanaged>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UNKNOWN)]
		object[] Calibrations();
	}
}
