using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{

	/// <summary>
	/// The interface IDeviceInformation2.
	/// </summary>
	/// <unmanaged>IDeviceInformation2</unmanaged>
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[Guid("EAB8C4FD-EB37-42E7-98D0-46777153DC0B")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDeviceInformation2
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
		
		/// <unmanaged>get_PhysicalDeviceId</unmanaged>
		/// <unmanaged-short>PhysicalDeviceId</unmanaged-short>
		[DispId(1610678274)]
		System.Guid PhysicalDeviceId {[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;}
	}
}
