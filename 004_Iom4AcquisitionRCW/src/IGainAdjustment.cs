/*
 * Declares a COM interface for gain arrays keyed by a high-tension value. The Gains indexer reads
 * or writes the doubles for one high tension, ResetGains takes the same key, and GainStates lists
 * gainStateKeyValuePair records.
 */
namespace Iom4AcquisitionRCW
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FOleAutomation), Guid("AE41D823-B87E-4C9E-A20E-1F86D30DEFA1"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGainAdjustment
    {
        /// <summary>
        /// Arrays cross as SAFEARRAYs of VT_R8, so a read returns a copy, and edits take effect
        /// only when the array is assigned back.
        /// </summary>
        [IndexerName("Gains")]
        [DispId(0x60020000)]
        double[] this[[In] double HighTension] { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResetGains([In] double HighTension);
        [DispId(0x60020003)]
        gainStateKeyValuePair[] GainStates { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)] get; }
    }
}
