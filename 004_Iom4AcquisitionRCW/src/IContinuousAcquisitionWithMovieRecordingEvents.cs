using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{

	/// <summary>
	/// The interface IContinuousAcquisitionWithMovieRecordingEvents.
	/// </summary>
	/// <unmanaged>IContinuousAcquisitionWithMovieRecordingEvents</unmanaged>
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[Guid("D8F71256-DDF4-4F0F-B326-5759EFF0B723")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IContinuousAcquisitionWithMovieRecordingEvents
	{
		
		/// <unmanaged>RecordingStateChanged</unmanaged>
		/// <unmanaged-short>RecordingStateChanged</unmanaged-short>
		[PreserveSig()]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void RecordingStateChanged([In] Iom4AcquisitionRCW.RecordingState newState);
	}
	
	/// <summary>
	/// The delegate IContinuousAcquisitionWithMovieRecordingEvents_RecordingStateChangedEventHandler.
	/// </summary>
	[ComVisible(false)]
	public delegate void IContinuousAcquisitionWithMovieRecordingEvents_RecordingStateChangedEventHandler([In] Iom4AcquisitionRCW.RecordingState newState);
}
