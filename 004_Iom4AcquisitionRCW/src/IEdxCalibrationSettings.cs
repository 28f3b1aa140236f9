using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
	
	/// <summary>
	/// The interface IEdxCalibrationSettings.
	/// </summary>
	/// <unmanaged>IEdxCalibrationSettings</unmanaged>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("24DF32D6-4D70-4A1D-A65A-87CB9CD9ECBC")]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	public interface IEdxCalibrationSettings
	{
		
		/// <unmanaged>get_SupportedElementLines</unmanaged>
		[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)]
		[DispId(1610678272)]
		Iom4AcquisitionRCW.ElementLine[] SupportedElementLines {[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;}
		
		/// <unmanaged>SetElementLines</unmanaged>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetElementLines([In] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)] Iom4AcquisitionRCW.ElementLine[] energies);
		
		/// <unmanaged>SetShapingTimes</unmanaged>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetShapingTimes([In] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] double[] shapingTimes);
		
		/// <unmanaged>SetSegmentIds</unmanaged>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetSegmentIds([In] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_INT)] int[] segmentIds);
	}
}
