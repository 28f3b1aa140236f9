/*
 * Builds six items for optics magnification correction in the constructor: four MagCorr values for
 * FX, FY, LX and LY, an add-record item and a save item. Each property then exposes one of them
 * read-only. Every item is created through SalLogger.Create, which receives the concrete type, the
 * interface and the constructor arguments as an object array. The FX item alone reports whether
 * the whole group is available.
 */
using System.Windows;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Alignments;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Instrument;
using Rendario.Applications.SAL.Limits;
using Rendario.Applications.SAL.OM;

namespace Rendario.Applications.SAL.Alignments
{
    internal class MagCorrAlignment : IMagCorrAlignment
    {
        /// <summary>
        /// These four items share the IMagCorr type and differ only by the object path the
        /// constructor gives them.
        /// </summary>
        IMagCorr magCorrFX;
        IMagCorr magCorrFY;
        IMagCorr magCorrLX;
        IMagCorr magCorrLY;
        IMagCorrAddRecord magCorrAddRecord;
        IMagCorrSave magCorrSave;

        /// <summary>
        /// Each item receives the same session and its own path under Instrument.Alignments.Optics.
        /// Nothing else in the class assigns the fields, so the properties always return the
        /// instances built here.
        /// </summary>
        public MagCorrAlignment(ISessionInformation sessionInfo)
        {
            //0, MagCorrFX, MagCorr, Instrument.Alignments.Optics.MagCorrFX, , , , 
            magCorrFX = SalLogger.Create<MagCorr, IMagCorr>(
                new object[] { sessionInfo, "Instrument.Alignments.Optics.MagCorrFX" });

            //1, MagCorrFY, MagCorr, Instrument.Alignments.Optics.MagCorrFY, , , , 
            magCorrFY = SalLogger.Create<MagCorr, IMagCorr>(
                new object[] { sessionInfo, "Instrument.Alignments.Optics.MagCorrFY" });

            //2, MagCorrLX, MagCorr, Instrument.Alignments.Optics.MagCorrLX, , , , 
            magCorrLX = SalLogger.Create<MagCorr, IMagCorr>(
                new object[] { sessionInfo, "Instrument.Alignments.Optics.MagCorrLX" });

            //3, MagCorrLY, MagCorr, Instrument.Alignments.Optics.MagCorrLY, , , , 
            magCorrLY = SalLogger.Create<MagCorr, IMagCorr>(
                new object[] { sessionInfo, "Instrument.Alignments.Optics.MagCorrLY" });

            //6, MagCorrAddRecord, MagCorrAddRecord, Instrument.Alignments.Optics.MagCorrAddRecord, , , , 
            magCorrAddRecord = SalLogger.Create<MagCorrAddRecord, IMagCorrAddRecord>(
                new object[] { sessionInfo, "Instrument.Alignments.Optics.MagCorrAddRecord" });

            //8, MagCorrSave, MagCorrSave, Instrument.Alignments.Optics.MagCorrSave, , , , 
            magCorrSave = SalLogger.Create<MagCorrSave, IMagCorrSave>(
                new object[] { sessionInfo, "Instrument.Alignments.Optics.MagCorrSave" });
        }

        public IMagCorr MagCorrFX
        { get { return magCorrFX; } }

        public IMagCorr MagCorrFY
        { get { return magCorrFY; } }

        public IMagCorr MagCorrLX
        { get { return magCorrLX; } }

        public IMagCorr MagCorrLY
        { get { return magCorrLY; } }

        public IMagCorrAddRecord MagCorrAddRecord
        { get { return magCorrAddRecord; } }

        public IMagCorrSave MagCorrSave
        { get { return magCorrSave; } }
        #region IIsAvailable Members

        public bool IsAvailable
        {
            // Only the FX item is checked, so the availability of the other five items does not
            // affect the result.
            get { return magCorrFX.IsAvailable; }
        }

        #endregion
    }
}
