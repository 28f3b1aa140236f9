/*
 * Read-only COM interface that hands out parameter objects for a pattern shape: dose, gas
 * setpoint, exclusion zone, beam current and area calculation, plus position data for an image at
 * a given resolution. Each getter returns a COM interface pointer, which the runtime wraps in a
 * managed object. Because the interface is IUnknown-based, calls go through vtable slots in
 * declaration order, so reordering or inserting members misroutes every later call.
 */
namespace Rendario.XT.ViewServer.gen
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	/// <summary>
	/// The Guid is what the runtime passes to QueryInterface when a COM object is cast to this
	/// type, so it must match the native interface exactly.
	/// </summary>
	[ComImport, Guid("F1C743EC-3D72-4817-9F6C-C1508F5BB6A9"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), System.Runtime.InteropServices.TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	public interface IPatternShapeControlEx
	{
		/// <summary>
		/// IndexerName gives the two-argument indexer the member name ImageData, while C# callers
		/// still write obj[resolutionX, resolutionY].
		/// </summary>
		[IndexerName("ImageData")]
		[DispId(1)]
		Rendario.XT.Imaging.gen.PatternImagePositionData this[[In] int nImageResolutionX, [In] int nImageResolutionY]
		{
			[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(2)]
		Rendario.XT.Common.gen.ParameterFloat Dose
		{
			[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(3)]
		Rendario.XT.Common.gen.ParameterString GasSetpoint
		{
			[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(4)]
		Rendario.XT.Common.gen.ParameterBoolean ExclusionZone
		{
			[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(5)]
		Rendario.XT.Common.gen.ParameterFloat BeamCurrent
		{
			[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(6)]
		Rendario.XT.Instrument.gen.ParameterAreaCalculation AreaCalculation
		{
			[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
}
