using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Alignments;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Instrument;
using Rendario.Applications.SAL.Limits;
using System.Windows.Threading;

namespace Rendario.Applications.SAL.Alignments
{
	/// <summary>
	/// Groups the four ion-beam magnification calibration settings. Each one is bound to a fixed
	/// MagCal_* control item name under IonOptics.
	/// </summary>
	public class MagCalIonAlignment : IMagCalIonAlignment
    {
        IAlignAngleCorrIon alignAngleCorr;
        IOrthoAngleCorrIon orthoAngleCorr;
        IMlfCorrIon mlfCorr;
        IGainRangeIon gainRangeIon;

		/// <summary>
		/// Only the session is needed here, because all control item names are fixed. MlfCorr is
		/// the only pair, with X and Y parts.
		/// </summary>
		public MagCalIonAlignment(ISessionInformation sessionInfo)
        {
            //0, MagCal_AlignAngleCorr, AlignAngleCorrIon, Instrument.Alignments.IonOptics.MagCal_AlignAngleCorr, , , , 
            alignAngleCorr = SalLogger.Create<AlignAngleCorrIon, IAlignAngleCorrIon>(new object[] { sessionInfo, "Instrument.Alignments.IonOptics.MagCal_AlignAngleCorr" });

            //1, MagCal_OrthoAngleCorr, OrthoAngleCorrIon, Instrument.Alignments.IonOptics.MagCal_OrthoAngleCorr, , , , 
            orthoAngleCorr = SalLogger.Create<OrthoAngleCorrIon, IOrthoAngleCorrIon>(new object[] { sessionInfo, "Instrument.Alignments.IonOptics.MagCal_OrthoAngleCorr" });

            //2, MagCal_MlfCorr, MlfCorrIon, Instrument.Alignments.IonOptics.MagCal_MlfCorr, , X, Y, 
            mlfCorr = SalLogger.Create<MlfCorrIon, IMlfCorrIon>(new object[] { sessionInfo, "Instrument.Alignments.IonOptics.MagCal_MlfCorr", "X", "Y" });

            //3, MagCal_GainRange, GainRangeIon, Instrument.Alignments.IonOptics.MagCal_GainRange, , , , 
            gainRangeIon = SalLogger.Create<GainRangeIon, IGainRangeIon>(new object[] { sessionInfo, "Instrument.Alignments.IonOptics.MagCal_GainRange" });
        }
        #region IMagCalIonAlignment Members

        /// <summary>
        /// Represents the beam shift alignment angle
        /// </summary>
        public IAlignAngleCorrIon AlignAngleCorr
        {
            get { return alignAngleCorr; }
        }

        /// <summary>
        /// Represents the beam shift orthogonal angle
        /// </summary>
        public IOrthoAngleCorrIon OrthoAngleCorr
        {
            get { return orthoAngleCorr; }
        }

        /// <summary>
        /// Represents the beam shift x- and y- offset for the medium field lens
        /// </summary>
        public IMlfCorrIon MlfCorr
        {
            get { return mlfCorr; }
        }

        /// <summary>
        /// Represents the gain of the beam shift deflector
        /// </summary>
        public IGainRangeIon GainRange
        {
            get { return gainRangeIon; }
        }

        #endregion
    }
}
