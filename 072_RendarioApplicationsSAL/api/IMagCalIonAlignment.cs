// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using Rendario.Applications.SAL.Alignments;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by MagCalIonAlignment.</summary>
    public interface IMagCalIonAlignment
    {
        IMlfCorrIon MlfCorr { get; }
        IOrthoAngleCorrIon OrthoAngleCorr { get; }
        IAlignAngleCorrIon AlignAngleCorr { get; }
    }
}
