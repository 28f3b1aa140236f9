// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by CapProbeMovesEnabled.</summary>
    public interface ICapProbeMovesEnabled
    {
        bool IsAvailable { get; }
        bool ActualValue { get; set; }
    }
}
