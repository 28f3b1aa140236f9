// Enumeration of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL.Vacuum
{
    public enum VacuumTurboPumpState
    {
        Undefined,
        StateUnknown,
        StateOff,
        StateStarting,
        StateRunning
    }
}
