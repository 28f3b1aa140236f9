// Enumeration of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    public enum RectangularScanType
    {
        SAL_RECTANGULAR_SPOT,
        SAL_RECTANGULAR_STREAM
    }
}
