// Enumeration of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    public enum VacuumState
    {
        Closed,
        HighVacuum,
        LowVacuum,
        Open,
        Pumping,
        StandBy,
        Unknown,
        Venting
    }
}
