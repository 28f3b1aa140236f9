/*
 * Fixed-layout alignment record filled by PositioningClass.GetUserAlignment, holding a point
 * count, two three-entry ImagePos arrays, six coefficients and a stage Position.
 */
#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.InteropServices;
    
    
    [StructLayoutAttribute(LayoutKind.Sequential, Pack=8)]
    public struct PosUserAlignment
    {
        
        public int nPoints;
        
        /// <summary>
        /// Marshaled inline as exactly three elements; a managed array of another length cannot be
        /// marshaled to native.
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst=3, ArraySubType=(UnmanagedType)80)]
        public ImagePos[] aSpecimen;
        
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst=3, ArraySubType=(UnmanagedType)80)]
        public ImagePos[] aUserUnit;
        
        public double dX0;
        
        public double dXX;
        
        public double dXY;
        
        public double dY0;
        
        public double dYX;
        
        public double dYY;
        
        public Position sStage;
    }
}
