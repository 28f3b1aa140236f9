/*
 * Declares a COM interface of beam deflector settings: two CoordinateFloat properties and a
 * TransformationMatrix2D, each read and written as a COM object, plus a read-only
 * DcDeflectorAlignments object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IomOpticsAlignmentsRCW
{
	[Guid("B0E733DF-22FC-4A89-AE13-65C08F80E9A3")]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IBeamDcDeflectorAlignments3
	{
		/// <summary>
		/// The getter and the setter each take their own vtable slot in declaration order, so
		/// reordering or removing a member shifts every later slot.
		/// </summary>
		[DispId(1610678272)]
		Rendario.Common.gen.CoordinateFloat PerpendicularCorrection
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
		Rendario.Common.gen.CoordinateFloat DarkFieldBeamTiltCalibration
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
		Rendario.Common.gen.TransformationMatrix2D BeamShiftDependentCondenserStigmationMatrix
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
		/// Typed only as IUnknown; casting it to a ComImport interface performs QueryInterface and
		/// throws InvalidCastException if the object lacks that interface.
		/// </summary>
		[DispId(1610678278)]
		object DcDeflectorAlignments
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IUnknown)]
			get;
		}
	}
}
