/*
 * Name and Type strings marshalled as BSTRs in sequential, 8-byte-packed layout.
 * CoColorSemManagerClass.GetAvailableEngines returns arrays of these.
 */
using System;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen {
    [StructLayoutAttribute(LayoutKind.Sequential, Pack=8)]
    [GuidAttribute("F6780BAD-026F-4F31-B2DE-C6D2A9580FEA")]
    public struct ColorSemEngineInfo {
        
        [MarshalAsAttribute(UnmanagedType.BStr)]
        public string Name;
        
        [MarshalAsAttribute(UnmanagedType.BStr)]
        public string Type;
    }
}
