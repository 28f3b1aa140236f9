/*
 * Repeats the members of IBeamDcDeflector2 under its own Guid and adds a read-write RawTilt;
 * Alignments again comes back as an untyped IUnknown object.
 */
namespace IomOpticsRCW
{
    using Rendario.Common.gen;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("A32CED90-A03A-4823-867D-FA429F1CD142"), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IBeamDcDeflector3 : IDcDeflector
    {
        [DispId(0x60010000), ComAliasName("IomOpticsRCW.enDeflector")]
        enDeflector Id { [return: ComAliasName("IomOpticsRCW.enDeflector")] get; }
        /// <summary>
        /// The returned object must be cast to a concrete alignments interface before use.
        /// </summary>
        [DispId(0x60030000)]
        object Alignments { [return: MarshalAs(UnmanagedType.IUnknown)] get; }
        [DispId(0x60030001)]
        CoordinateFloat Shift { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(0x60030003)]
        CoordinateFloat RawShift { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(0x60030005)]
        CoordinateFloat DarkFieldBeamTilt { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        /// <summary>
        /// RawTilt is declared last, after DarkFieldBeamTilt, so the earlier members keep the same
        /// vtable positions as in IBeamDcDeflector2.
        /// </summary>
        [DispId(0x60030007)]
        CoordinateFloat RawTilt { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
    }
}
