// Enumeration of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    public enum RCSScanMethod
    {
        Standard,
        Balanced,
        MultiScanPass,
        SpiralScan
    }
}
