/*
 * Hidden COM interface that exposes the instrument-level IPatternShape behind this shape through
 * one read-only property.
 */
namespace Rendario.XT.ViewServer.gen
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	/// <summary>
	/// FHidden hides the interface from type-library browsers, and DefaultMember makes PatternShape
	/// the member that late-bound callers reach when they name no member.
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FHidden), Guid("160D82FB-F264-41BC-A943-FE6824574342")]
	[System.Reflection.DefaultMember("PatternShape")]
	public interface IPatternShapeInternalEx
	{
		/// <summary>
		/// DispId 0 marks PatternShape as the default value of the object when it is called through
		/// IDispatch.
		/// </summary>
		[DispId(0)]
		Rendario.XT.Instrument.gen.IPatternShape PatternShape
		{
			[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
}
