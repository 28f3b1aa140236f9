using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Alignments
{
    /// <summary>
    /// Gathers the four ion MagCal alignment items, all under "Instrument.Alignments.IonOptics".
    /// </summary>
    public class MagCalIonAlignment : IMagCalIonAlignment
    {
        private IAlignAngleCorrIon alignAngleCorr;
        private IOrthoAngleCorrIon orthoAngleCorr;
        private IMlfCorrIon mlfCorr;
        private IGainRangeIon gainRangeIon;

        public MagCalIonAlignment(ISessionInformation sessionInfo)
        {
            alignAngleCorr = SalLogger.Create<AlignAngleCorrIon, IAlignAngleCorrIon>(sessionInfo, "Instrument.Alignments.IonOptics.MagCal_AlignAngleCorr");
            orthoAngleCorr = SalLogger.Create<OrthoAngleCorrIon, IOrthoAngleCorrIon>(sessionInfo, "Instrument.Alignments.IonOptics.MagCal_OrthoAngleCorr");
            // The MLF correction item is given explicit "X" and "Y" component names.
            mlfCorr = SalLogger.Create<MlfCorrIon, IMlfCorrIon>(sessionInfo, "Instrument.Alignments.IonOptics.MagCal_MlfCorr", "X", "Y");
            gainRangeIon = SalLogger.Create<GainRangeIon, IGainRangeIon>(sessionInfo, "Instrument.Alignments.IonOptics.MagCal_GainRange");
        }

        /// <summary>
        /// Gets the align angle correction values for an optical column
        /// </summary>
        public IAlignAngleCorrIon AlignAngleCorr
        {
            get { return alignAngleCorr; }
        }

        /// <summary>
        /// Gets the ortho angle correction values for an optical column
        /// </summary>
        public IOrthoAngleCorrIon OrthoAngleCorr
        {
            get { return orthoAngleCorr; }
        }

        /// <summary>
        /// Gets the MLF correction values for an optical column
        /// </summary>
        public IMlfCorrIon MlfCorr
        {
            get { return mlfCorr; }
        }

        /// <summary>
        /// Get the range of the coils used in the MLF
        /// </summary>
        public IGainRangeIon GainRange
        {
            get { return gainRangeIon; }
        }
    }

}
