/*
 * Dual interface for a pattern shape read from a stream file. It inherits IPatternShapeEx, adds
 * the file name as a string parameter and redeclares Clone.
 */
namespace Rendario.XT.ViewServer.gen
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	[ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("46A9686C-DEE2-4876-A752-7A7F633A5FFC")]
	public interface IPatternStreamFileEx : IPatternShapeEx
	{
		/// <summary>
		/// The new keyword hides the inherited Clone; this one returns an IPatternShape and is
		/// dispatched under DispId 18.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(18)][return: MarshalAs(UnmanagedType.Interface)]
		new Rendario.XT.Instrument.gen.IPatternShape Clone();
		Rendario.XT.Common.gen.ParameterString FileName { get; }
	}
}
