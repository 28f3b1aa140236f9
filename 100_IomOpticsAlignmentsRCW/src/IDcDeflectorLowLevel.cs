/*
 * Declares a COM interface that reads and writes lower and upper raw output values as
 * CoordinateFloat objects, with each accessor calling straight into the native object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IomOpticsAlignmentsRCW
{
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[Guid("C115BF9E-D267-4EC5-85A4-FA69C8D964FA")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComImport]
	public interface IDcDeflectorLowLevel
	{
		[DispId(1610678272)]
		Rendario.Common.gen.CoordinateFloat RawOutputValueLower
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			// The [In] on the setter parameter marshals the object one way, into the native call.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.Interface)]
			[param: In]
			set;
		}

		[DispId(1610678274)]
		Rendario.Common.gen.CoordinateFloat RawOutputValueUpper
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.Interface)]
			[param: In]
			set;
		}
	}
}
