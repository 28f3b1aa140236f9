using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
	
	/// <summary>
	/// The interface ICameraViewSettings.
	/// </summary>
	/// <unmanaged>ICameraViewSettings</unmanaged>
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[Guid("ABAD318E-88BF-49DF-B80B-A87CA0B02EE0")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICameraViewSettings
	{
		
		/// <unmanaged>SupportedBinningValues</unmanaged>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_INT)]
		int[] SupportedBinningValues();
		
		/// <unmanaged>get_PixelBinning</unmanaged>
		/// <unmanaged-short>PixelBinning</unmanaged-short>
		[DispId(1610678273)]
		 int PixelBinning {[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In]set;}
		
		/// <unmanaged>get_ImageSkipping</unmanaged>
		/// <unmanaged-short>ImageSkipping</unmanaged-short>
		[DispId(1610678275)]
		int ImageSkipping {[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;}
	}
}
