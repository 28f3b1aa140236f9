/*
 * Collects the ion-beam alignment objects of one session, creating each once in the constructor
 * through SalLogger.Create with a fixed object-model path and then handing it out through
 * read-only properties. The BDA and BAA aperture mechanisms work differently: their properties and
 * the move and position methods call SalLogger.Create again on every use, resolving the FIB path
 * for BDA and the BAA path for BAA. The constructor must store the session first, because those
 * later calls depend on it. It ends with a recovery step that, when reading the aperture position
 * fails, tries to select a usable aperture on the ion beam.
 */
using Rendario.Applications.SAL.Beams;
using Rendario.Applications.SAL.Imaging;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using System;
using System.Windows;

namespace Rendario.Applications.SAL.Alignments
{
    class IonOpticsAlignments : IIonOpticsAlignments
    {
        IIonBeamApertureOffsetPosition ionBeamApertureOffsetPosition;
        IIonBeamAperturePosition ionBeamAperturePosition;
        IIonApertureMechanism ionBdaApertureMechanism;
        IIonApertureMechanism ionBaaApertureMechanism;
        IIonBeamBeamShiftYCorrection ionBeamBeamShiftYCorrection;
        IIonBeamBeamShiftXCorrection ionBeamBeamShiftXCorrection;
        IIonBeamStigmatorCorrectionFibi ionBeamStigmatorCorrectionFibi;
        IIonBeamStigmatorXCorrection ionBeamStigmatorXCorrection;
        IIonBeamStigmatorYCorrection ionBeamStigmatorYCorrection;
        IMagCorrIonAlignment magCorrIonAlignment;
        IMagnificationFilterIndex magnificationFilterIndex;
        IMagCalIonAlignment magCalIonAlignment;
        IIonBeamV1_Offset ionBeamV1_Offset;
        IIonBeamV1_Total ionBeamV1_Total;
        IIonBeamV2_Offset ionBeamV2_Offset;
        IIonBeamV2_Total ionBeamV2_Total;
        IIonBeamSourceTipOffset sourceTipOffset;
        IIonBeamBeamShiftAlignReference beamShiftAlignReference;
        IVSuppressorAlign vSuppressorAlign;
        IV2SupCorr v2SupCorr;
        IV2FibAlignFibi v2FibAlignFibi;
        IIonBeamQuadSteeringX ionBeamQuadSteeringX;
        IIonBeamQuadSteeringY ionBeamQuadSteeringY;
        ISessionInformation sessionInfo;

        /// <summary>
        /// Legacy interface. Used only for BDA
        /// </summary>
        public IIonApertureMechanism IonBdaApertureMechanism
        {
            get
            {
                // Each read builds a mechanism through SalLogger.Create on the FIB path instead of
                // returning the field filled in the constructor, so the result and that field can
                // be different instances.
                return SalLogger.Create<IonApertureMechanism, IIonApertureMechanism>(sessionInfo, "Instrument.Alignments.Apertures.ApertureMechanismFIB");
            }
        }

        public IIonApertureMechanism IonBaaApertureMechanism
        {
            get
            {
                // Same pattern as the BDA property, but resolved from the BAA path, so callers
                // that hold the result across reads should not assume they get the same object
                // back.
                return SalLogger.Create<IonApertureMechanism, IIonApertureMechanism>(sessionInfo, "Instrument.Alignments.Apertures.ApertureMechanismBAA");
            }
        }

        /// <summary>
        /// Moves the BDA aperture
        /// </summary>
        /// <param name="xPos">The X position to move to</param>
        /// <param name="yPos">The Y position to move to</param>
        public void MoveApertureToPosition(Length xPos, Length yPos)
        {
            // Resolves the mechanism from the FIB path, the same one the IonBdaApertureMechanism
            // property uses, and passes both coordinates on unchanged. Any exception from the
            // mechanism, such as the unsupported-motor case described in the constructor, reaches
            // the caller.
            IIonApertureMechanism om = SalLogger.Create<IonApertureMechanism, IIonApertureMechanism>(sessionInfo, "Instrument.Alignments.Apertures.ApertureMechanismFIB");
            om.MoveApertureToPosition(xPos, yPos);
        }

        /// <summary>
        /// Gets the current BDA aperture position
        /// </summary>
        /// <returns></returns>
        public Point<Length> GetCurrentAperturePosition()
        {
            // Reads through a freshly created FIB mechanism, so the position comes from that
            // object at call time and nothing is cached here.
            IIonApertureMechanism om = SalLogger.Create<IonApertureMechanism, IIonApertureMechanism>(sessionInfo, "Instrument.Alignments.Apertures.ApertureMechanismFIB");
            return om.GetCurrentAperturePosition();
        }

        /// <summary>
        /// Moves the BAA aperture
        /// </summary>
        /// <param name="xPos">The X position to move to</param>
        /// <param name="yPos">The Y position to move to</param>
        public void MoveApertureBAAToPosition(Length xPos, Length yPos)
        {
            // Identical to MoveApertureToPosition except that the mechanism comes from the BAA
            // path.
            IIonApertureMechanism om = SalLogger.Create<IonApertureMechanism, IIonApertureMechanism>(sessionInfo, "Instrument.Alignments.Apertures.ApertureMechanismBAA");
            om.MoveApertureToPosition(xPos, yPos);
        }

        /// <summary>
        /// Gets the current BAA aperture position
        /// </summary>
        /// <returns></returns>
        public Point<Length> GetCurrentApertureBAAPosition()
        {
            // BAA counterpart of GetCurrentAperturePosition, and likewise nothing is kept between
            // calls.
            IIonApertureMechanism om = SalLogger.Create<IonApertureMechanism, IIonApertureMechanism>(sessionInfo, "Instrument.Alignments.Apertures.ApertureMechanismBAA");
            return om.GetCurrentAperturePosition();
        }

        public IonOpticsAlignments(ISessionInformation sessionInfo, string iOpticsAlignmentObjectModelName)
        {
            // Stored before anything else, because every SalLogger.Create call below, and the
            // aperture properties and methods, rely on it.
            this.sessionInfo = sessionInfo;
            // Two-axis objects such as this one get the extra "X" and "Y" arguments, while the
            // single-axis corrections further down are created from a path alone.
            ionBeamApertureOffsetPosition = SalLogger.Create<IonBeamApertureOffsetPosition, IIonBeamApertureOffsetPosition>(sessionInfo, "Instrument.Alignments.Apertures.IBeamApertureOffsetPosition", "X", "Y");
            ionBeamAperturePosition = SalLogger.Create<IonBeamAperturePosition, IIonBeamAperturePosition>(sessionInfo, "Instrument.Alignments.Apertures.IBeamAperturePosition", "X", "Y");
            // We instantiate the BDA aperture mechanism even in systems where the aperture motors interface is used (Micron).
            // The object only provides access to the aperture alignment points, and will return UnsupportedException in case one tries to use the motors, which is OK.
            ionBdaApertureMechanism = SalLogger.Create<IonApertureMechanism, IIonApertureMechanism>(sessionInfo, "Instrument.Alignments.Apertures.ApertureMechanismFIB");
            ionBaaApertureMechanism = SalLogger.Create<IonApertureMechanism, IIonApertureMechanism>(sessionInfo, "Instrument.Alignments.Apertures.ApertureMechanismBAA");
            // Beam shift and stigmator corrections for X and Y are separate single-axis objects,
            // each with its own path, next to the combined Fibi stigmator object.
            ionBeamBeamShiftXCorrection = SalLogger.Create<IonBeamBeamShiftXCorrection, IIonBeamBeamShiftXCorrection>(sessionInfo, "Instrument.Alignments.IonOptics.BSCorrX_FIB");
            ionBeamBeamShiftYCorrection = SalLogger.Create<IonBeamBeamShiftYCorrection, IIonBeamBeamShiftYCorrection>(sessionInfo, "Instrument.Alignments.IonOptics.BSCorrY_FIB");
            ionBeamStigmatorCorrectionFibi = SalLogger.Create<IonBeamStigmatorCorrectionFibi, IIonBeamStigmatorCorrectionFibi>(sessionInfo, "Instrument.Alignments.IonOptics.StigCorrFibi", "X", "Y");
            ionBeamStigmatorXCorrection = SalLogger.Create<IonBeamStigmatorXCorrection, IIonBeamStigmatorXCorrection>(sessionInfo, "Instrument.Alignments.IonOptics.StigCorrX_FIB");
            ionBeamStigmatorYCorrection = SalLogger.Create<IonBeamStigmatorYCorrection, IIonBeamStigmatorYCorrection>(sessionInfo, "Instrument.Alignments.IonOptics.StigCorrY_FIB");
            // Created without a path, because MagCorrIonAlignment builds its six sub-objects from
            // fixed paths in its own constructor.
            magCorrIonAlignment = SalLogger.Create<MagCorrIonAlignment, IMagCorrIonAlignment>(sessionInfo);
            magnificationFilterIndex = SalLogger.Create<MagnificationFilterIndex, IMagnificationFilterIndex>(sessionInfo, "Instrument.Alignments.IonOptics.MagnificationFilterIndex");
            // Unlike every other member, this one is constructed directly with new and not through
            // SalLogger.Create.
            magCalIonAlignment = new MagCalIonAlignment(sessionInfo);
            ionBeamV1_Offset = SalLogger.Create<IonBeamV1_Offset, IIonBeamV1_Offset>(sessionInfo, "Instrument.Alignments.IonOptics.V1_FIB_Align");
            ionBeamV1_Total = SalLogger.Create<IonBeamV1_Total, IIonBeamV1_Total>(sessionInfo, "Instrument.Alignments.IonOptics.V1_FIB_Align_Tot");
            ionBeamV2_Offset = SalLogger.Create<IonBeamV2_Offset, IIonBeamV2_Offset>(sessionInfo, "Instrument.Alignments.IonOptics.V2_FIB_Align");
            ionBeamV2_Total = SalLogger.Create<IonBeamV2_Total, IIonBeamV2_Total>(sessionInfo, "Instrument.Alignments.IonOptics.V2_FIB_Align_Tot");
            sourceTipOffset = SalLogger.Create<IonBeamSourceTipOffset, IIonBeamSourceTipOffset>(sessionInfo, "Instrument.Alignments.IonOptics.SourceTipOffset", "X", "Y");
            beamShiftAlignReference = SalLogger.Create<IonBeamBeamShiftAlignReference, IIonBeamBeamShiftAlignReference>(sessionInfo, "Instrument.Alignments.IonOptics.BeamShiftAlignReference", "X", "Y");
            vSuppressorAlign = SalLogger.Create<VSuppressorAlign, IVSuppressorAlign>(sessionInfo, "Instrument.Alignments.IonOptics.VSuppressorAlign");
            v2SupCorr = SalLogger.Create<V2SupCorr, IV2SupCorr>(sessionInfo, "Instrument.Alignments.IonOptics.V2SupCorr");
            v2FibAlignFibi = SalLogger.Create<V2FibAlignFibi, IV2FibAlignFibi>(sessionInfo, "Instrument.Alignments.IonOptics.V2_FIB_Align_Fibi");
            ionBeamQuadSteeringX = SalLogger.Create<IonBeamQuadSteeringX, IIonBeamQuadSteeringX>(sessionInfo, "Instrument.Alignments.IonOptics.QuadSteeringX_FIB");
            ionBeamQuadSteeringY = SalLogger.Create<IonBeamQuadSteeringY, IIonBeamQuadSteeringY>(sessionInfo, "Instrument.Alignments.IonOptics.QuadSteeringY_FIB");

            // Recovery runs only when the aperture position object reports itself available.
            // Otherwise the constructor ends here without touching the aperture selection.
            if (ionBeamAperturePosition.IsAvailable)
            {
                try
                {
                    // The read is only a probe: the value is discarded, and an exception from it
                    // is what starts the aperture reselection below.
                    Point p = this.ionBeamAperturePosition.ActualValue;
                }
                catch (Exception)
                {
                    try
                    {
                        // The aperture list comes from the global microscope interface and not
                        // from sessionInfo.
                        IApertures apertures = Microscope.GetMicroscopeInterface().Beams.IonBeam.Apertures;
                        int index = apertures.SelectedIndex;
                        // Keeps the current selection if it is non-negative and available, and
                        // otherwise scans from index 0 for the first available aperture. Example:
                        // with four apertures, SelectedIndex 2 unavailable and availability false,
                        // true, true, false, the loop stops at index 1.
                        if (index < 0 || !apertures.GetApertureAvailabilityByIndex(index))
                        {
                            index = -1;
                            for (int i = 0; i < apertures.Count; i++)
                            {
                                if (apertures.GetApertureAvailabilityByIndex(i))
                                {
                                    index = i;
                                    break;
                                }
                            }
                        }
                        // If no aperture is available, the scan leaves index at -1 and aperture 0
                        // is selected anyway. A selection that was already valid is written back
                        // with its own value.
                        apertures.SelectedIndex = index >= 0 ? index : 0;
                    }
                    catch (Exception e)
                    {
                        // A failure here is logged and swallowed, so construction still completes
                        // and the caller receives a usable alignments object.
                        SalLogger.LogException(e, "Exception while setting selected aperture index:");
                    }
                }
            }
        }
        public IIonBeamApertureOffsetPosition IonBeamApertureOffsetPosition => ionBeamApertureOffsetPosition;

        public IMagnificationFilterIndex MagnificationFilterIndex => magnificationFilterIndex;

        public IIonBeamBeamShiftXCorrection IonBeamBeamShiftXCorrection => ionBeamBeamShiftXCorrection;

        public IIonBeamBeamShiftYCorrection IonBeamBeamShiftYCorrection => ionBeamBeamShiftYCorrection;

        public IIonBeamStigmatorCorrectionFibi StigmatorCorrectionFibi => ionBeamStigmatorCorrectionFibi;

        public IIonBeamStigmatorXCorrection IonBeamStigmatorXCorrection => ionBeamStigmatorXCorrection;

        public IIonBeamStigmatorYCorrection IonBeamStigmatorYCorrection => ionBeamStigmatorYCorrection;

        public IMagCorrIonAlignment MagCorrAlignment => magCorrIonAlignment;

        /// <summary>
        /// Returns the same instance as IonBeamStigmatorXCorrection, so the two names are aliases
        /// for one object.
        /// </summary>
        public IIonBeamStigmatorXCorrection StigmatorXCorrection => ionBeamStigmatorXCorrection;

        /// <summary>
        /// Returns the same instance as IonBeamStigmatorYCorrection.
        /// </summary>
        public IIonBeamStigmatorYCorrection StigmatorYCorrection => ionBeamStigmatorYCorrection;

        /// <summary>
        /// Ion aperture position
        /// </summary>
        public IIonBeamAperturePosition IonBeamAperturePosition => ionBeamAperturePosition;

        /// <summary>
        /// Ion beam quadruple steering X
        /// </summary>
        public IIonBeamQuadSteeringX IonBeamQuadSteeringX => ionBeamQuadSteeringX;

        /// <summary>
        /// Ion beam quadruple steering Y
        /// </summary>
        public IIonBeamQuadSteeringY IonBeamQuadSteeringY => ionBeamQuadSteeringY;

        /// <summary>
        /// Ion beam V1 offset
        /// </summary>
        public IIonBeamV1_Offset IonBeamV1_Offset => ionBeamV1_Offset;

        /// <summary>
        /// Ion beam V1 total
        /// </summary>
        public IIonBeamV1_Total IonBeamV1_Total => ionBeamV1_Total;

        /// <summary>
        /// Ion beam V2 offset
        /// </summary>
        public IIonBeamV2_Offset IonBeamV2_Offset => ionBeamV2_Offset;

        /// <summary>
        /// Ion beam total V2
        /// </summary>
        public IIonBeamV2_Total IonBeamV2_Total => ionBeamV2_Total;

        /// <summary>
        /// Ion beam source tip offset
        /// </summary>
        public IIonBeamSourceTipOffset SourceTipOffset => sourceTipOffset;

        /// <summary>
        /// Ion beam beam shift align reference
        /// </summary>
        public IIonBeamBeamShiftAlignReference BeamShiftAlignReference => beamShiftAlignReference;

        public IVSuppressorAlign VSuppressorAlign => vSuppressorAlign;

        public IV2SupCorr V2SupCorr => v2SupCorr;

        public IV2FibAlignFibi V2FibAlignFibi => v2FibAlignFibi;

        public IMagCalIonAlignment MagCalAlignment => magCalIonAlignment;
    }
}
