/*
 * Holds a minimum and a maximum Position, each carrying its own coordinate system and axis mask.
 */
#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.InteropServices;
    
    
    [StructLayoutAttribute(LayoutKind.Sequential, Pack=8)]
    [GuidAttribute("F9E09DDF-E64C-4153-9DF1-6CAEEA536E48")]
    public struct PositionLimits
    {
        public Position minPositionLimit;
        public Position maxPositionLimit;
    }
}
