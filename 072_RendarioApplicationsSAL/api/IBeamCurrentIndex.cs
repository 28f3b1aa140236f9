// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by BeamCurrentIndex.</summary>
    public interface IBeamCurrentIndex
    {
        Limits<int> LogicalLimits { get; }
        bool IsAvailable { get; }
        int ActualValue { get; }
        int TargetValue { get; set; }
    }
}
