// Enumeration of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL.SharedDataTypes
{
    public enum FluorescenceMicroscopeFilter
    {
        None,
        Unknown,
        Reflection,
        Fluorescence
    }
}
