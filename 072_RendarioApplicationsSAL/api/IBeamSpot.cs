// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by BeamSpot.</summary>
    public interface IBeamSpot
    {
        double TargetValue { get; set; }
    }
}
