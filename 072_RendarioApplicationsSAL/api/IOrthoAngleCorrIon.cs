// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL.Alignments
{
    /// <summary>Implemented by OrthoAngleCorrIon, OrthoAngleCorrIonExSolve.</summary>
    public interface IOrthoAngleCorrIon : IWritableTargetValue<double>
    {
    }
}
