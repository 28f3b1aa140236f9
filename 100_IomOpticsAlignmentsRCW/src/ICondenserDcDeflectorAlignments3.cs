/*
 * Declares a COM interface with read-write TiltOffset and ShiftOffset coordinates and a read-only
 * DcDeflectorAlignments object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IomOpticsAlignmentsRCW
{
	[Guid("ED230D44-6428-47D8-A072-60D6DA5764FF")]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICondenserDcDeflectorAlignments3
	{
		/// <summary>
		/// Values cross the boundary as COM objects; to change the offset, assign a CoordinateFloat
		/// object through the setter.
		/// </summary>
		[DispId(1610678272)]
		Rendario.Common.gen.CoordinateFloat TiltOffset
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.Interface)]
			[param: In]
			set;
		}

		[DispId(1610678274)]
		Rendario.Common.gen.CoordinateFloat ShiftOffset
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.Interface)]
			[param: In]
			set;
		}

		/// <summary>
		/// Returned as IUnknown; casting it to the wanted interface performs QueryInterface and
		/// throws InvalidCastException if that interface is unsupported.
		/// </summary>
		[DispId(1610678276)]
		object DcDeflectorAlignments
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IUnknown)]
			get;
		}
	}
}
