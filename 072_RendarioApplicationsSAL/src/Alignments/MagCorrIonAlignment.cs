/*
 * Creates six items through SalLogger.Create, each bound to a fixed object-model path under
 * Instrument.Alignments.IonOptics, and exposes them as get-only properties. All six have the type
 * MagCorr and differ only in their paths.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Alignments
{
    internal class MagCorrIonAlignment : IMagCorrIonAlignment
    {
        public MagCorrIonAlignment(ISessionInformation sessionInfo)
        {
            MagCorrFX = SalLogger.Create<MagCorr, IMagCorr>(sessionInfo, "Instrument.Alignments.IonOptics.MdOCTU_Rotator_mfx");
            MagCorrFY = SalLogger.Create<MagCorr, IMagCorr>(sessionInfo, "Instrument.Alignments.IonOptics.MdOCTU_Rotator_mfy");
            MagCorrLX = SalLogger.Create<MagCorr, IMagCorr>(sessionInfo, "Instrument.Alignments.IonOptics.MdOCTU_Rotator_mlx");
            MagCorrLY = SalLogger.Create<MagCorr, IMagCorr>(sessionInfo, "Instrument.Alignments.IonOptics.MdOCTU_Rotator_mly");
            OrthoAngle = SalLogger.Create<MagCorr, IMagCorr>(sessionInfo, "Instrument.Alignments.IonOptics.MdOrthoAngle");
            AlignAngle = SalLogger.Create<MagCorr, IMagCorr>(sessionInfo, "Instrument.Alignments.IonOptics.MdAlignAngle");
        }

        public IMagCorr MagCorrFX { get; }
        public IMagCorr MagCorrFY { get; }
        public IMagCorr MagCorrLX { get; }
        public IMagCorr MagCorrLY { get; }
        public IMagCorr OrthoAngle { get; }
        public IMagCorr AlignAngle { get; }
        /// <summary>
        /// Only MagCorrFX is checked, so the group counts as available whenever that one item is,
        /// whatever the state of the other five.
        /// </summary>
        public bool IsAvailable => MagCorrFX.IsAvailable;
    }
}
