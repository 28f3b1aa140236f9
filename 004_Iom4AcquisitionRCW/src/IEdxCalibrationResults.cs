using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
	
	/// <summary>
	/// The interface IEdxCalibrationResults.
	/// </summary>
	/// <unmanaged>IEdxCalibrationResults</unmanaged>
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[Guid("3C45EE67-8703-4CBB-BFBA-763E2F6832B1")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IEdxCalibrationResults
	{
		
		/// <unmanaged>GetPositionError</unmanaged>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)]
		Iom4AcquisitionRCW.PositionError[] GetPositionError([In] int segmentId);
		
		/// <unmanaged>GetCalibrationData</unmanaged>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)]
		Iom4AcquisitionRCW.CalibratedGainOffset[] GetCalibrationData([In] int segmentId);
	}
}
