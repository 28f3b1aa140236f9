// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by VacuumPressures.</summary>
    public interface IVacuumPressure
    {
        IPressure ESourcePressure { get; }
        IPressure EColumnPressure { get; }
        IPressure IColumnPressure { get; }
    }
}
