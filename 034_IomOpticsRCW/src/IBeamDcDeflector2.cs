/*
 * Has the same members as IBeamDcDeflector under its own Guid, except that Alignments returns a
 * plain object marshaled as IUnknown rather than a typed alignments interface.
 */
namespace IomOpticsRCW
{
    using Rendario.Common.gen;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("E1870002-07B0-420F-A321-82AB00E3306F"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IBeamDcDeflector2 : IDcDeflector
    {
        [DispId(0x60010000), ComAliasName("IomOpticsRCW.enDeflector")]
        enDeflector Id { [return: ComAliasName("IomOpticsRCW.enDeflector")] get; }
        /// <summary>
        /// Callers must cast the returned object to an alignments interface such as
        /// IBeamDcDeflectorAlignments2. The cast queries the COM object for that interface and
        /// throws if it is not supported.
        /// </summary>
        [DispId(0x60030000)]
        object Alignments { [return: MarshalAs(UnmanagedType.IUnknown)] get; }
        [DispId(0x60030001)]
        CoordinateFloat Shift { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(0x60030003)]
        CoordinateFloat RawShift { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(0x60030005)]
        CoordinateFloat DarkFieldBeamTilt { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
    }
}
