// Enumeration of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    public enum RetractableDeviceType
    {
        BeamShutter,
        Compustage,
        Stem4,
        BSE,
        SICD,
        STEM3,
        CLD,
        Unknown
    }
}
