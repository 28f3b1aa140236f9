using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{

	/// <summary>
	/// The interface IDeviceIdentification.
	/// </summary>
	/// <unmanaged>IDeviceIdentification</unmanaged>
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[Guid("E59E3C3A-F1D2-43FF-95FA-F02F2D8954C2")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDeviceIdentification
	{
		
		/// <unmanaged>get_Name</unmanaged>
		/// <unmanaged-short>Name</unmanaged-short>
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(1610678272)]
		string Name {[return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;}
	}
}
