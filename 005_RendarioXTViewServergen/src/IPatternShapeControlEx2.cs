/*
 * Two more read-only parameter objects for a pattern shape: deposition factor and gas needle
 * position. They sit in a separate interface with its own GUID, so casting a COM object that lacks
 * it throws InvalidCastException rather than returning null.
 */
namespace Rendario.XT.ViewServer.gen
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	[ComImport, Guid("CE4DC61E-EED8-43DA-AA32-40E9B276F6E0"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), System.Runtime.InteropServices.TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	public interface IPatternShapeControlEx2
	{
		[DispId(0x60010000)]
		Rendario.XT.Common.gen.ParameterFloat DepositionFactor
		{
			[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(0x60010001)]
		Rendario.XT.Common.gen.ParameterString GasNeedlePosition
		{
			[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
}
