/*
 * Extends IDcDeflector with an identifier, a typed alignments accessor and three read-write
 * CoordinateFloat values: Shift, RawShift and DarkFieldBeamTilt. Each setter passes the caller's
 * CoordinateFloat to the COM side as an interface pointer, and each getter returns one the same
 * way.
 */
namespace IomOpticsRCW
{
    using Rendario.Common.gen;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Casting a COM object to this type issues QueryInterface with this Guid; if the object does
    /// not implement the interface, the cast throws InvalidCastException.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FOleAutomation), Guid("1B73E34D-9BE4-4FDC-895B-02387688F6AA"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBeamDcDeflector : IDcDeflector
    {
        [DispId(0x60010000), ComAliasName("IomOpticsRCW.enDeflector")]
        enDeflector Id { [return: ComAliasName("IomOpticsRCW.enDeflector")] get; }
        [DispId(0x60030000)]
        IBeamDcDeflectorAlignments Alignments { [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x60030001)]
        CoordinateFloat Shift { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(0x60030003)]
        CoordinateFloat RawShift { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(0x60030005)]
        CoordinateFloat DarkFieldBeamTilt { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
    }
}
