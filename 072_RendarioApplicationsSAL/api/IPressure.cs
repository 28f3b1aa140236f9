// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by VacuumPressure.</summary>
    public interface IPressure
    {
        bool IsAvailable { get; }
        Rendario.Common.Quantities.Pressure ActualValue { get; }
    }
}
