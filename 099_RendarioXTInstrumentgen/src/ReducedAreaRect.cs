/*
 * The Top, Left, Bottom, Right field order differs from the Left, Right, Top, Bottom arguments of
 * ReducedAreaSettingsClass.GetPosition, so copy values by name.
 */
#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.InteropServices;
    
    
    [StructLayoutAttribute(LayoutKind.Sequential, Pack=8)]
    public struct ReducedAreaRect
    {
        
        public double Top;
        
        public double Left;
        
        public double Bottom;
        
        public double Right;
    }
}
