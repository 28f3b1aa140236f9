// Enumeration of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL.Vacuum
{
    public enum VacuumOnOffDeviceState
    {
        Undefined,
        StateUnknown,
        StateStandby,
        StateHighVacuum,
        StateTimeout
    }
}
