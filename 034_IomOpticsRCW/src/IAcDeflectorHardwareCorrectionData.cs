/*
 * Declares a COM vtable interface with one indexer that reads and writes a double correction value
 * for each enAcDeflector member; in .NET metadata the indexer is named CorrectionValue.
 */
namespace IomOpticsRCW
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FOleAutomation), Guid("DFC17DB2-51A7-493A-9164-30611A75061D"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAcDeflectorHardwareCorrectionData
    {
        [IndexerName("CorrectionValue"), DispId(0x60010000)]
        double this[[In, ComAliasName("IomOpticsRCW.enAcDeflector")] enAcDeflector acDeflector] { get; [param: In] set; }
    }
}
