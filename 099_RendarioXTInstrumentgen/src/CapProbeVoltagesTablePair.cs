/*
 * A Z coordinate and a voltage stored as two sequential doubles with 8-byte packing, giving native
 * code a 16-byte pair.
 */
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen {
    [StructLayoutAttribute(LayoutKind.Sequential, Pack=8)]
    [GuidAttribute("9EA3E686-6F6D-4082-8118-0EAD51ED3316")]
    public struct CapProbeVoltagesTablePair {
        
        public double ZCoordinate;
        
        public double Voltage;
    }
}
