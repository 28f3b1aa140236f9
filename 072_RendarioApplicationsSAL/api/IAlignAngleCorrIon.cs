// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL.Alignments
{
    /// <summary>Implemented by AlignAngleCorrIon, AlignAngleCorrIonExSolve.</summary>
    public interface IAlignAngleCorrIon : IWritableTargetValue<double>
    {
    }
}
