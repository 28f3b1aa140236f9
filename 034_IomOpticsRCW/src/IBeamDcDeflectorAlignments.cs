/*
 * Read-write alignment set for a DC deflector that extends IDcDeflectorAlignments with seven
 * CoordinateFloat properties: tilt, shift, their two pivot points, lower and perpendicular
 * corrections, and a dark-field beam tilt calibration. Each getter returns an interface pointer
 * and each setter takes one.
 */
namespace IomOpticsRCW
{
    using Rendario.Common.gen;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Calls go through the vtable slot given by declaration order, not by DispId, so member order
    /// here must match the COM definition exactly.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation), Guid("FAB8DA54-F266-451C-B970-B0AD3C3FE30B")]
    public interface IBeamDcDeflectorAlignments : IDcDeflectorAlignments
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
        [DispId(0x60020000)]
        CoordinateFloat PerpendicularCorrection { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(0x60020002)]
        CoordinateFloat DarkFieldBeamTiltCalibration { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
    }
}
