using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
	
	/// <summary>
	/// The interface IEdxActiveCalibration.
	/// </summary>
	/// <unmanaged>IEdxActiveCalibration</unmanaged>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[Guid("3C088D10-4826-445F-8992-A7C428152146")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IEdxActiveCalibration
	{
		
		/// <unmanaged>get_ActiveSegmentCalibration</unmanaged>
		[IndexerName("ActiveSegmentCalibration")]
		[DispId(1610678272)]
		Iom4AcquisitionRCW.CalibratedGainOffset[] this [[In] int segmentId] {[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)] [param: In]set;}
		
		/// <unmanaged>ResetActiveSegmentCalibration</unmanaged>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void ResetActiveSegmentCalibration([In] int segmentId);
	}
}
