/*
 * Groups six IMagCorr members behind a single availability check.
 */
namespace Rendario.Applications.SAL.Alignments
{
    using Rendario.Applications.SAL;

    internal interface IMagCorrIonAlignment : IIsAvailable
    {
        IMagCorr MagCorrFX { get; }

        IMagCorr MagCorrFY { get; }

        IMagCorr MagCorrLX { get; }

        IMagCorr MagCorrLY { get; }

        IMagCorr OrthoAngle { get; }

        IMagCorr AlignAngle { get; }
    }
}
