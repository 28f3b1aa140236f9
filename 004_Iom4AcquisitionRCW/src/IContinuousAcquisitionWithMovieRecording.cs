using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
	
	/// <summary>
	/// The interface IContinuousAcquisitionWithMovieRecording.
	/// </summary>
	/// <unmanaged>IContinuousAcquisitionWithMovieRecording</unmanaged>
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[Guid("FEB7CDFA-60AF-4FE5-90D2-F41C318E0CCA")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IContinuousAcquisitionWithMovieRecording
	{
		
		/// <unmanaged>get_RecordingState</unmanaged>
		/// <unmanaged-short>RecordingState</unmanaged-short>
		[DispId(1610678272)]
		Iom4AcquisitionRCW.RecordingState RecordingState {[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;}
		
		/// <unmanaged>GetAvailableRecordingLength</unmanaged>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int GetAvailableRecordingLength();
		
		/// <unmanaged>get_SupportsRecordingSettings</unmanaged>
		[IndexerName("SupportsRecordingSettings")]
		[DispId(1610678274)]
		bool this [[In] ref Guid iid] {[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;}
		
		/// <unmanaged>CreateRecordingSettings</unmanaged>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		object CreateRecordingSettings([In] ref Guid iid);
	}
}
