// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by BeamDecelerationEnabled.</summary>
    public interface IBeamDecelerationEnabled
    {
        bool TargetValue { get; set; }
    }
}
