using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{

	/// <summary>
	/// The interface IDeviceInformation.
	/// </summary>
	/// <unmanaged>IDeviceInformation</unmanaged>
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[Guid("D53630C9-3690-4D4D-AEEC-E031890EA4D8")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDeviceInformation
	{
		
		/// <unmanaged>get_CommercialName</unmanaged>
		/// <unmanaged-short>CommercialName</unmanaged-short>
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(1610678272)]
		string CommercialName {[return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;}
		
		/// <unmanaged>get_Location</unmanaged>
		/// <unmanaged-short>Location</unmanaged-short>
		[DispId(1610678273)]
		int Location {[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;}
	}
}
