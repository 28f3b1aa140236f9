/*
 * Read-only alignment values for an AC deflector, extending IAcDeflectorAlignments with two
 * CoordinateFloat points and three doubles: rotation correction, angle and sensitivity ratio.
 */
namespace IomOpticsRCW
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// This is an IUnknown-based interface, so each member is called through the vtable slot given
    /// by its declaration order; reordering or inserting members breaks every later call.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FOleAutomation), Guid("ABB26D09-7499-4365-BD99-57B58DB8F8CF"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBeamAcDeflectorAlignments : IAcDeflectorAlignments
    {
        [DispId(0x60010000)]
        Rendario.Common.gen.CoordinateFloat ShiftPivotPoint { [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x60010001)]
        Rendario.Common.gen.CoordinateFloat LowerCorrection { [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x60020000)]
        double ScanRotationCorrection { get; }
        [DispId(0x60020001)]
        double UpperAngleXY { get; }
        [DispId(0x60020002)]
        double UpperSensitivityRatioXY { get; }
    }
}
