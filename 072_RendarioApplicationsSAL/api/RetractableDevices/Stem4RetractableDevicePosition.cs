// Enumeration of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL.RetractableDevices
{
    public enum Stem4RetractableDevicePosition
    {
        Standard,
        InLens,
        SED
    }
}
