// Enumeration of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL.Imaging
{
    public enum FilterType
    {
        DCFI,
        FR_AVERAGE,
        FR_INTEGRATE,
        Hough,
        None,
        NoneFast,
        Off
    }
}
