/*
 * Groups two sample names, marshalled as BSTRs, and a ConvertPositionParameters value into one
 * struct with sequential, 8-byte-packed layout.
 */
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen {
    [StructLayoutAttribute(LayoutKind.Sequential, Pack=8)]
    public struct BulkStageConvertPositionParameters {
        
        [MarshalAsAttribute(UnmanagedType.BStr)]
        public string fromSample;
        
        [MarshalAsAttribute(UnmanagedType.BStr)]
        public string ToSample;
        
        /// <summary>
        /// ConvertPositionToCoordinates on BulkStageNavigationClass takes these same three inputs
        /// as separate arguments.
        /// </summary>
        public ConvertPositionParameters GenericParameters;
    }
}
