// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by TiltCorrectionIsOn.</summary>
    public interface ITiltCorrectionIsOn
    {
        bool IsAvailable { get; }
        bool ActualValue { get; }
    }
}
