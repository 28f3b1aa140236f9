/*
 * Declares a read-only COM view of one beam current calibration record, made of four doubles and a
 * timestamp string; each property read is a separate call into the native object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IomOpticsAlignmentsRCW
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FOleAutomation)]
	[Guid("2D5D9543-A539-434B-B66E-EA59C931F185")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IBeamCurrentCalibrationData
	{
		[DispId(1610678272)]
		double ReferenceBeamCurrent
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(1610678273)]
		double HighTension
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(1610678274)]
		double ExtractionVoltage
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(1610678275)]
		double C2ApertureDiameter
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(1610678276)]
		string Timestamp
		{
			// The value arrives as a BSTR, which the marshaller turns into a managed string and
			// frees; the text's format is set on the native side.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
	}
}
