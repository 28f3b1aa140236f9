// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by SinglePointMagnificationIsOn.</summary>
    public interface ISinglePointMagnificationIsOn
    {
        bool TargetValue { get; set; }
        bool IsAvailable { get; }
    }
}
