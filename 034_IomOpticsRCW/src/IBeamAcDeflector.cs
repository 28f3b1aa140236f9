/*
 * Extends IAcDeflector with two read-only members: an enDeflector identifier and an Alignments
 * accessor that returns the typed IBeamAcDeflectorAlignments interface.
 */
namespace IomOpticsRCW
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("94D0913B-208C-4015-82AC-9460B7A118E8"), TypeLibType(TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBeamAcDeflector : IAcDeflector
    {
        [DispId(0x60010000), ComAliasName("IomOpticsRCW.enDeflector")]
        enDeflector Id { [return: ComAliasName("IomOpticsRCW.enDeflector")] get; }
        /// <summary>
        /// The result is marshaled as an interface pointer, so callers get the alignments wrapper
        /// directly, without a cast.
        /// </summary>
        [DispId(0x60030000)]
        IBeamAcDeflectorAlignments Alignments { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
