/*
 * Groups six magnification-correction objects for the ion optics, each created once in the
 * constructor through SalLogger.Create from its own fixed object-model path and exposed as a
 * get-only property.
 */
using Rendario.Applications.SAL.Infrastructure;
using System.Windows;

namespace Rendario.Applications.SAL.Alignments
{
    class MagCorrIonAlignment : IMagCorrIonAlignment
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
        /// Availability is taken from MagCorrFX alone, and the other five objects are not
        /// consulted. The cast throws InvalidCastException if the object returned by
        /// SalLogger.Create does not implement IIsAvailable.
        /// </summary>
        public bool IsAvailable => ((IIsAvailable)MagCorrFX).IsAvailable;
    }
}
