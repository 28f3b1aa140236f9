/*
 * Declares a dual COM interface for polyline patterns that adds Clone to the members inherited
 * from IPatternShapeEx.
 */
namespace Rendario.XT.ViewServer.gen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("A00DDFF7-9EC0-440B-B676-1892EF2C547B"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IPatternPolyLineEx : IPatternShapeEx
    {
        /// <summary>
        /// Late-bound callers reach Clone through dispatch ID 0x12, and the copy comes back as a
        /// COM interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Rendario.XT.Instrument.gen.IPatternShape Clone();
    }
}
