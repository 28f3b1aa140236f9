/*
 * Pairs a Coordinates boundary value with a CoordinateMask, laid out sequentially with Pack=8.
 */
#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.InteropServices;
    
    
    [StructLayoutAttribute(LayoutKind.Sequential, Pack=8)]
    public struct PositionLimit
    {
        
        public Coordinates boundaries;
        
        public CoordinateMask limitedAxes;
    }
}
