using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Alignments;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Alignments
{
    /// <summary>
    /// Magnification correction alignments.
    /// </summary>
    class MagCorrAlignment : IMagCorrAlignment, IIsAvailable
    {
        /// <summary>
        /// Every field is assigned once in the constructor and only read after that.
        /// </summary>
        IMagCorr magCorrFX;
        IMagCorr magCorrFY;
        IMagCorr magCorrLX;
        IMagCorr magCorrLY;
        IMagCorrAddRecord magCorrAddRecord;
        IMagCorrSave magCorrSave;

        /// <summary>
        /// Initializes a new instance of the <see cref="MagCorrAlignment"/> class.
        /// </summary>
        /// <param name="sessionInfo">The session info.</param>
        public MagCorrAlignment(ISessionInformation sessionInfo)
        {
            // First lens and last lens corrections are swapped
            magCorrFX = SalLogger.Create<MagCorr, IMagCorr>(sessionInfo, "Instrument.Alignments.Optics.MagCorrLX");
            // Every F field is bound to the L path and every L field to the F path, so MagCorrFX
            // reads the MagCorrLX node. The exchange is deliberate; renaming either side undoes
            // it.
            magCorrFY = SalLogger.Create<MagCorr, IMagCorr>(sessionInfo, "Instrument.Alignments.Optics.MagCorrLY");
            magCorrLX = SalLogger.Create<MagCorr, IMagCorr>(sessionInfo, "Instrument.Alignments.Optics.MagCorrFX");
            magCorrLY = SalLogger.Create<MagCorr, IMagCorr>(sessionInfo, "Instrument.Alignments.Optics.MagCorrFY");
            // The add-record and save objects are not swapped; they use their own nodes.
            magCorrAddRecord = SalLogger.Create<MagCorrAddRecord, IMagCorrAddRecord>(sessionInfo, "Instrument.Alignments.Optics.MagCorrAddRecord");
            magCorrSave = SalLogger.Create<MagCorrSave, IMagCorrSave>(sessionInfo, "Instrument.Alignments.Optics.MagCorrSave");
        }

        #region IMagCorrAlignment Members

        /// <summary>
        /// Gets the magnitude and angle of First lens first astigmatism correction
        /// </summary>
        public IMagCorr MagCorrFX
        {
            get
            {
                return magCorrFX;
            }
        }

        /// <summary>
        /// Gets the magnitude and angle of First lens Second astigmatism correction
        /// </summary>
        public IMagCorr MagCorrFY
        {
            get
            {
                return magCorrFY;
            }
        }

        /// <summary>
        /// Gets the magnitude and angle of Last Lens first astigmatism correction
        /// </summary>
        public IMagCorr MagCorrLX
        {
            get
            {
                return magCorrLX;
            }
        }

        /// <summary>
        /// Gets the magnitude and angle of Last Lens Second astigmatism correction
        /// </summary>
        public IMagCorr MagCorrLY
        {
            get
            {
                return magCorrLY;
            }
        }

        /// <summary>
        /// Gets the magnification correction record adding interface
        /// </summary>
        public IMagCorrAddRecord MagCorrAddRecord
        {
            get
            {
                return magCorrAddRecord;
            }
        }

        /// <summary>
        /// Gets the magnification correction save interface
        /// </summary>
        public IMagCorrSave MagCorrSave
        {
            get
            {
                return magCorrSave;
            }
        }

        #endregion

        public bool IsAvailable 
        {
            get
            {
                // Availability of the whole group is taken from magCorrFX alone, so the other
                // corrections are assumed to be available along with it; the cast fails if that
                // object does not implement IIsAvailable.
                return ((IIsAvailable)magCorrFX).IsAvailable;
            }
        }
    }
}
