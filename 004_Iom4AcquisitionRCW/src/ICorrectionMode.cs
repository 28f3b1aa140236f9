using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

   namespace Iom4AcquisitionRCW
   {

	   /// <summary>
	   /// The interface ICorrectionMode.
	   /// </summary>
	   /// <unmanaged>ICorrectionMode</unmanaged>
	   [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	   [Guid("DBB5A2F4-5FD4-45E1-BF06-56F907F19913")]
	   [ComImport]
	   [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	   public interface ICorrectionMode
	   {
		
		   /// <unmanaged>get_SupportsCorrectionMode</unmanaged>
		   [IndexerName("SupportsCorrectionMode")]
		   [DispId(1610678272)]
		   bool this [[In] int CorrectionMode] {[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;}
		
		   /// <unmanaged>get_CorrectionMode</unmanaged>
		   /// <unmanaged-short>CorrectionMode</unmanaged-short>
		   [DispId(1610678273)]
		   int CorrectionMode {[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In]set;}
	   }
   }
