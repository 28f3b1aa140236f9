/*
 * Declares a COM interface with three read-write C2 lens settings: an alignment-mode flag, an
 * image distance and a scale.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IomOpticsAlignmentsRCW
{
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[Guid("3CA98D84-0B19-46EB-AE66-0EEB7CBCBDE4")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IC2LensAlignments2
	{
		/// <summary>
		/// As a COM interface member, bool marshals by default as VARIANT_BOOL, a 16-bit value in
		/// which true is -1.
		/// </summary>
		[DispId(1610678272)]
		bool AlignmentModeEnabled
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(1610678274)]
		double ImageDistance
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(1610678276)]
		double Scale
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
	}
}
