/*
 * Creates six MagCorr items through SalLogger.Create and exposes them through get-only
 * auto-properties, so they cannot be replaced after construction. FX, FY, LX and LY use the same
 * Instrument.Alignments.Optics paths as the optics magnification correction group, while
 * OrthoAngle and AlignAngle use IonOptics paths. Availability comes from the FX item only.
 */
using System.Windows;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Alignments;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Instrument;
using Rendario.Applications.SAL.Limits;
using Rendario.Applications.SAL.Drift;
using Rendario.Applications.SAL.OM;

namespace Rendario.Applications.SAL.Alignments
{
    internal class MagCorrIonAlignment : IMagCorrIonAlignment
    {
        /// <summary>
        /// A get-only auto-property can be assigned only in the constructor, which is why all six
        /// are set here.
        /// </summary>
        public MagCorrIonAlignment(ISessionInformation sessionInfo)
        {
            //0, MagCorrFX, MagCorr, Instrument.Alignments.Optics.MagCorrFX, , , ,
            MagCorrFX = SalLogger.Create<MagCorr, IMagCorr>(
                new object[] { sessionInfo, "Instrument.Alignments.Optics.MagCorrFX" });

            //1, MagCorrFY, MagCorr, Instrument.Alignments.Optics.MagCorrFY, , , ,
            MagCorrFY = SalLogger.Create<MagCorr, IMagCorr>(
                new object[] { sessionInfo, "Instrument.Alignments.Optics.MagCorrFY" });

            //2, MagCorrLX, MagCorr, Instrument.Alignments.Optics.MagCorrLX, , , ,
            MagCorrLX = SalLogger.Create<MagCorr, IMagCorr>(
                new object[] { sessionInfo, "Instrument.Alignments.Optics.MagCorrLX" });

            //3, MagCorrLY, MagCorr, Instrument.Alignments.Optics.MagCorrLY, , , ,
            MagCorrLY = SalLogger.Create<MagCorr, IMagCorr>(
                new object[] { sessionInfo, "Instrument.Alignments.Optics.MagCorrLY" });

            //4, MagCorrMdOrtho, MagCorr, Instrument.Alignments.IonOptics.MdOrthoAngle, , , ,
            OrthoAngle = SalLogger.Create<MagCorr, IMagCorr>(
                new object[] { sessionInfo, "Instrument.Alignments.IonOptics.MdOrthoAngle" });

            //5, MagCorrMdAlign, MagCorr, Instrument.Alignments.IonOptics.MdAlignAngle, , , ,
            AlignAngle = SalLogger.Create<MagCorr, IMagCorr>(
                new object[] { sessionInfo, "Instrument.Alignments.IonOptics.MdAlignAngle" });

        }

        public IMagCorr MagCorrFX { get; }

        public IMagCorr MagCorrFY { get; }

        public IMagCorr MagCorrLX { get; }

        public IMagCorr MagCorrLY { get; }

        /// <summary>
        /// Bound to the MdOrthoAngle path; AlignAngle below is bound to MdAlignAngle.
        /// </summary>
        public IMagCorr OrthoAngle { get; }

        public IMagCorr AlignAngle { get; }

        /// <summary>
        /// Reports the FX item's availability alone, so an unavailable OrthoAngle or AlignAngle
        /// item does not change this value.
        /// </summary>
        public bool IsAvailable => MagCorrFX.IsAvailable;
    }
}
