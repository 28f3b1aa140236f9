/*
 * Holds six double axis values, a coordinate-system tag and an int axis mask; used for
 * coincidence, for limits and as the stage entry of PosUserAlignment.
 */
#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.InteropServices;
    
    
    [StructLayoutAttribute(LayoutKind.Sequential, Pack=8)]
    [GuidAttribute("2BAA6037-5445-4419-A459-F1E8DBDC2A12")]
    public struct Position
    {
        public double x;
        
        public double y;
        
        public double z;
        
        public double t;
        
        public double r;
        
        public double b;
        
        public enCoordinateSystemType enSystem;
        
        /// <summary>
        /// An int bit mask, the same type HomeAxes takes as its AxesMask.
        /// </summary>
        public int AxesMask;
    }
}
