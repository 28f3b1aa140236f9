// Enumeration of the microscope access layer that no part holds; its members are the ones its callers use.
// It stands in the namespace of the vacuum classes, as they name the object model's coclass of the same name through a using.
namespace Rendario.Applications.SAL.Vacuum
{
    public enum VacuumMode
    {
        Idle,
        Standby,
        PrepareForVacuum,
        PrepareForAir
    }
}
