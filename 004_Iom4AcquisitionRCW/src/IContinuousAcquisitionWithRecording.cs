using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{

	/// <summary>
	/// The interface IContinuousAcquisitionWithRecording.
	/// </summary>
	/// <unmanaged>IContinuousAcquisitionWithRecording</unmanaged>
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[Guid("02187BDD-CE1E-44D8-B9C9-261060ADCFA1")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IContinuousAcquisitionWithRecording
	{
		
		/// <unmanaged>GetAvailableRecordingLength</unmanaged>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int GetAvailableRecordingLength();
	}
}
