/*
 * Two geometry kinds, numbered 0 and 1.
 */
#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen
{
    public enum RestricitonGeometryType
    {
        
        HyperCube = 0,
        
        HyperCylinder = 1,
    }
}
