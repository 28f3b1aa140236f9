// Enumeration of the microscope access layer that no part holds; its members are the ones its callers use:
// which compartment a vacuum compartment is.
namespace Rendario.Applications.SAL
{
    public enum VacuumCompartmentType
    {
        Champer,
        LoadLock
    }
}
