/*
 * Builds the four magnification-calibration alignment objects for the ion optics, each through
 * SalLogger.Create with an implementation type, the interface it is exposed as and a fixed
 * object-model path. The properties hand out those instances unchanged.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Alignments
{
    public class MagCalIonAlignment : IMagCalIonAlignment
    {
        private IAlignAngleCorrIon alignAngleCorr;
        private IGainRangeIon gainRangeIon;
        private IMlfCorrIon mlfCorr;
        private IOrthoAngleCorrIon orthoAngleCorr;

        public MagCalIonAlignment(ISessionInformation sessionInfo)
        {
            alignAngleCorr =
                SalLogger.Create<AlignAngleCorrIon, IAlignAngleCorrIon>(sessionInfo,
                    "Instrument.Alignments.IonOptics.MagCal_AlignAngleCorr");
            orthoAngleCorr =
                SalLogger.Create<OrthoAngleCorrIon, IOrthoAngleCorrIon>(sessionInfo,
                    "Instrument.Alignments.IonOptics.MagCal_OrthoAngleCorr");
            // Unlike the other three creations, this one also passes the two arguments "X" and
            // "Y".
            mlfCorr =
                SalLogger.Create<MlfCorrIon, IMlfCorrIon>(sessionInfo,
                    "Instrument.Alignments.IonOptics.MagCal_MlfCorr", "X", "Y");
            gainRangeIon =
                SalLogger.Create<GainRangeIon, IGainRangeIon>(sessionInfo,
                    "Instrument.Alignments.IonOptics.MagCal_GainRange");
        }

        public IAlignAngleCorrIon AlignAngleCorr => alignAngleCorr;

        public IOrthoAngleCorrIon OrthoAngleCorr => orthoAngleCorr;

        public IMlfCorrIon MlfCorr => mlfCorr;

        public IGainRangeIon GainRange => gainRangeIon;
    }
}
