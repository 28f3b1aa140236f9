using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{

	/// <summary>
	/// The interface IDoseFractionation.
	/// </summary>
	/// <unmanaged>IDoseFractionation</unmanaged>
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[Guid("746F1D07-82B9-4211-BC5E-45ECA5B3B6CD")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDoseFractionation
	{
		
		/// <unmanaged>get_SupportsFractionType</unmanaged>
		[IndexerName("SupportsFractionType")]
		[DispId(1610678272)]
		bool this [[In] in Guid iid] {[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;}
		
		/// <unmanaged>CreateFractionType</unmanaged>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		object CreateFractionType([In] ref Guid iid);
		
		/// <unmanaged>get_Fraction</unmanaged>
		/// <unmanaged-short>Fraction</unmanaged-short>
		[return: MarshalAs(UnmanagedType.IUnknown)]
		[DispId(1610678274)]
		object Fraction {[return: MarshalAs(UnmanagedType.IUnknown)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;}
	}
}
