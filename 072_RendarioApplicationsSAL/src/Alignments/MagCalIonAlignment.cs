/*
 * Creates four ion MagCal items through SalLogger.Create. Each item sits at a fixed object-model
 * path under Instrument.Alignments.IonOptics, so the constructor needs only the session and no
 * object name. The fields are assigned once in the constructor, and each property returns its
 * field unchanged. Because the paths are absolute, a change to the object-model layout must be
 * made to these strings.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Alignments
{
    public class MagCalIonAlignment : IMagCalIonAlignment
    {
        #region Constructor

        public MagCalIonAlignment(ISessionInformation sessionInfo)
        {
            alignAngleCorr = SalLogger.Create<AlignAngleCorrIon, Alignments.IAlignAngleCorrIon>(sessionInfo, "Instrument.Alignments.IonOptics.MagCal_AlignAngleCorr");
            orthoAngleCorr = SalLogger.Create<OrthoAngleCorrIon, Alignments.IOrthoAngleCorrIon>(sessionInfo, "Instrument.Alignments.IonOptics.MagCal_OrthoAngleCorr");
            // MlfCorr is the only item created with two extra arguments, "X" and "Y", which are
            // passed on to SalLogger.Create.
            mlfCorr = SalLogger.Create<MlfCorrIon, Alignments.IMlfCorrIon>(sessionInfo, "Instrument.Alignments.IonOptics.MagCal_MlfCorr", "X", "Y");
            gainRangeIon = SalLogger.Create<GainRangeIon, Alignments.IGainRangeIon>(sessionInfo, "Instrument.Alignments.IonOptics.MagCal_GainRange");
        }

        #endregion

        #region Implementation of IMagCalIonAlignment

        private IAlignAngleCorrIon alignAngleCorr;
        private IOrthoAngleCorrIon orthoAngleCorr;
        private IMlfCorrIon mlfCorr;
        private IGainRangeIon gainRangeIon;


        public IAlignAngleCorrIon AlignAngleCorr
        {
            get
            {
                return alignAngleCorr;
            }
        }

        public IOrthoAngleCorrIon OrthoAngleCorr
        {
            get 
            {
                return orthoAngleCorr;
            }
        }

        public IMlfCorrIon MlfCorr
        {
            get 
            {
                return mlfCorr;
            }
        }

        /// <summary>
        /// This property is named GainRange, while its field and item type use the GainRangeIon
        /// name.
        /// </summary>
        public IGainRangeIon GainRange
        {
            get 
            {
                return gainRangeIon;
            }
        }

        #endregion
    }
}
