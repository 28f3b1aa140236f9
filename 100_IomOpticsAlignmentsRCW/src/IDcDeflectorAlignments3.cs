/*
 * Declares a COM interface of deflector alignment coordinates, namely tilt, shift, their pivot
 * points and a lower correction, each read and written as a CoordinateFloat COM object, plus a
 * read-only ShiftWobbler object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IomOpticsAlignmentsRCW
{
	[ComImport]
	[Guid("B0E733DF-22FC-4A89-AE13-65C08F80E9A4")]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDcDeflectorAlignments3
	{
		/// <summary>
		/// Each accessor is its own vtable slot in declaration order, so getter and setter pairs
		/// must stay together and members must not be reordered.
		/// </summary>
		[DispId(1610678272)]
		Rendario.Common.gen.CoordinateFloat Tilt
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
		Rendario.Common.gen.CoordinateFloat Shift
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.Interface)]
			[param: In]
			set;
		}

		[DispId(1610678276)]
		Rendario.Common.gen.CoordinateFloat TiltPivotPoint
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.Interface)]
			[param: In]
			set;
		}

		[DispId(1610678278)]
		Rendario.Common.gen.CoordinateFloat ShiftPivotPoint
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.Interface)]
			[param: In]
			set;
		}

		[DispId(1610678280)]
		Rendario.Common.gen.CoordinateFloat LowerCorrection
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
		/// Typed as IUnknown; callers cast it to the interface they need, which performs
		/// QueryInterface.
		/// </summary>
		[DispId(1610678282)]
		object ShiftWobbler
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IUnknown)]
			get;
		}
	}
}
