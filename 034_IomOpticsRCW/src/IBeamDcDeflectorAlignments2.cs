/*
 * Second alignment interface for a DC deflector. It repeats the read-write CoordinateFloat
 * properties of IBeamDcDeflectorAlignments, but extends IDcDeflectorAlignments2 and adds a
 * read-only ShiftWobbler returned as an untyped IUnknown object.
 */
namespace IomOpticsRCW
{
    using Rendario.Common.gen;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Its own Guid means a cast to this type queries the COM object separately from
    /// IBeamDcDeflectorAlignments, and it succeeds only if the object implements this interface.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FOleAutomation), Guid("729203F7-EC26-4681-8D9B-5F4EB2290E3A"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBeamDcDeflectorAlignments2 : IDcDeflectorAlignments2
    {
        [DispId(0x60010000)]
        CoordinateFloat Tilt { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(0x60010002)]
        CoordinateFloat Shift { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(0x60010004)]
        CoordinateFloat TiltPivotPoint { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(0x60010006)]
        CoordinateFloat ShiftPivotPoint { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(0x60010008)]
        CoordinateFloat LowerCorrection { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        /// <summary>
        /// ShiftWobbler is declared between LowerCorrection and PerpendicularCorrection, so the two
        /// later properties sit in different vtable slots than in IBeamDcDeflectorAlignments, and
        /// neither interface can stand in for the other. Callers cast the returned object to the
        /// interface they need.
        /// </summary>
        [DispId(0x6001000A)]
        object ShiftWobbler { [return: MarshalAs(UnmanagedType.IUnknown)] get; }
        [DispId(0x60020000)]
        CoordinateFloat PerpendicularCorrection { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(0x60020002)]
        CoordinateFloat DarkFieldBeamTiltCalibration { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
    }
}
