/*
 * Two doubles, x then y, laid out in declaration order with 8-byte packing, so native code sees a
 * plain 16-byte struct.
 */
#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen {
    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8)]
    [System.Runtime.InteropServices.GuidAttribute("DD54ED9E-2923-4EA0-9FFD-E803AA9BDA85")]
    public struct BulkHolder2DPoint {
        
        public double x;
        
        public double y;
    }
}
