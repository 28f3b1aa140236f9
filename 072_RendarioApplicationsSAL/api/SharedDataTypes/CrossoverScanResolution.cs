// Enumeration of the microscope access layer that no part holds; no caller names a value of it (the
// crossover settings only hold one), so it has none.
namespace Rendario.Applications.SAL.SharedDataTypes
{
    public enum CrossoverScanResolution
    {
    }
}
