// Enumeration of the microscope access layer that no part holds; its members are the ones its callers use:
// the vacuum state of one compartment (chamber or load lock), as the compartment wrappers and their simulators report it.
namespace Rendario.Applications.SAL
{
    public enum VacuumCompartmentState
    {
        Vented,
        Pumping,
        VacuumState,
        Ventilating,
        Error
    }
}
