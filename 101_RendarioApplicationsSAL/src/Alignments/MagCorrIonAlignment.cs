/*
 * Binds six magnification-correction objects for the ion optics, each a MagCorr created through
 * SalLogger.Create on its own fixed object-model path. The instances are built once in the
 * constructor and exposed read-only.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Alignments
{
    internal class MagCorrIonAlignment : IMagCorrIonAlignment
    {
        public MagCorrIonAlignment(ISessionInformation sessionInfo)
        {
            MagCorrFX = SalLogger.Create<MagCorr, IMagCorr>(sessionInfo,
                "Instrument.Alignments.IonOptics.MdOCTU_Rotator_mfx");
            MagCorrFY = SalLogger.Create<MagCorr, IMagCorr>(sessionInfo,
                "Instrument.Alignments.IonOptics.MdOCTU_Rotator_mfy");
            MagCorrLX = SalLogger.Create<MagCorr, IMagCorr>(sessionInfo,
                "Instrument.Alignments.IonOptics.MdOCTU_Rotator_mlx");
            MagCorrLY = SalLogger.Create<MagCorr, IMagCorr>(sessionInfo,
                "Instrument.Alignments.IonOptics.MdOCTU_Rotator_mly");
            OrthoAngle = SalLogger.Create<MagCorr, IMagCorr>(sessionInfo,
                "Instrument.Alignments.IonOptics.MdOrthoAngle");
            AlignAngle = SalLogger.Create<MagCorr, IMagCorr>(sessionInfo,
                "Instrument.Alignments.IonOptics.MdAlignAngle");
        }

        public IMagCorr MagCorrFX { get; }

        public IMagCorr MagCorrFY { get; }

        public IMagCorr MagCorrLX { get; }

        public IMagCorr MagCorrLY { get; }

        public IMagCorr OrthoAngle { get; }

        public IMagCorr AlignAngle { get; }

        /// <summary>
        /// Availability is read from MagCorrFX alone; the other five objects are not checked, so
        /// this can be true while one of them is unavailable.
        /// </summary>
        public bool IsAvailable => MagCorrFX.IsAvailable;
    }
}
