// Enumeration of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    public enum CircularScanType
    {
        SAL_CIRCULAR_SPOT,
        SAL_CIRCULAR_STREAM
    }
}
