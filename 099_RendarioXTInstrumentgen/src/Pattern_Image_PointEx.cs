/*
 * Six-byte point record holding two signed-byte flags followed by 16-bit X and Y; Pack=2 places nX
 * at offset 2 and nY at offset 4.
 */
#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.InteropServices;
    
    
    [StructLayoutAttribute(LayoutKind.Sequential, Pack=2)]
    public struct Pattern_Image_PointEx
    {
        
        public sbyte bIsBeamBlank;
        
        public sbyte bIsRasterGate;
        
        public short nX;
        
        public short nY;
    }
}
