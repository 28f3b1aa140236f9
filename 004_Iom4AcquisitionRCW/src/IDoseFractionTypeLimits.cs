using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
	
	/// <summary>
	/// The interface IDoseFractionTypeLimits.
	/// </summary>
	/// <unmanaged>IDoseFractionTypeLimits</unmanaged>
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[Guid("4BA51AD9-7FE8-46DA-9782-936EBB3985D4")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDoseFractionTypeLimits
	{
		
		/// <unmanaged>get_MaximumNumberOfFractions</unmanaged>
		/// <unmanaged-short>MaximumNumberOfFractions</unmanaged-short>
		[DispId(1610678272)]
		int MaximumNumberOfFractions {[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;}
		
		/// <unmanaged>get_FractionIncrementSize</unmanaged>
		/// <unmanaged-short>FractionIncrementSize</unmanaged-short>
		[DispId(1610678273)]
		int FractionIncrementSize {[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;}
		
		/// <unmanaged>get_NumberOfFrames</unmanaged>
		/// <unmanaged-short>NumberOfFrames</unmanaged-short>
		[DispId(1610678274)]
		int NumberOfFrames {[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;}
	}
}
