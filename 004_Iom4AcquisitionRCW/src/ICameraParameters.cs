using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace Iom4AcquisitionRCW
{

	/// <summary>
	/// The interface ICameraParameters.
	/// </summary>
	/// <unmanaged>ICameraParameters</unmanaged>
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[Guid("D7802166-B64B-4301-AC0E-8DBE7AB39388")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICameraParameters
	{
		
		/// <unmanaged>get_SupportedPixelBinningValues</unmanaged>
		[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)]
		[DispId(1610678272)]
		 Iom4AcquisitionRCW.Size2dInt[] SupportedPixelBinningValues {[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;}
		
		/// <unmanaged>get_PixelBinning</unmanaged>
		/// <unmanaged-short>PixelBinning</unmanaged-short>
		[DispId(1610678273)]
		 Iom4AcquisitionRCW.Size2dInt PixelBinning {[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In]set;}
		
		/// <unmanaged>get_SupportsFixedReadoutArea</unmanaged>
		[IndexerName("SupportsFixedReadoutArea")]
		[DispId(1610678275)]
		bool this [[In] int fixedArea] {[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;}
		
		/// <unmanaged>get_ReadoutArea</unmanaged>
		/// <unmanaged-short>ReadoutArea</unmanaged-short>
		[DispId(1610678276)]
		 int ReadoutArea {[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In]set;}
		
		/// <unmanaged>get_SupportsCorrectionMode</unmanaged>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		bool get_SupportsCorrectionMode([In] int mode);
		
		/// <unmanaged>get_CorrectionMode</unmanaged>
		/// <unmanaged-short>CorrectionMode</unmanaged-short>
		[DispId(1610678279)]
		 int CorrectionMode {[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In]set;}
	}
}
