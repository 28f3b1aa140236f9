using System.Windows;
using System.Xml.Linq;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Alignments;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Instrument;
using Rendario.Applications.SAL.Limits;
using Rendario.Applications.SAL.OM;
using Rendario.Common.Quantities;
using System.Windows.Threading;

namespace Rendario.Applications.SAL.Alignments
{
    /// <summary>
    /// Provide access to methods and properties for Ion Optics alignment
    /// Developers can acquire an instance of type <see cref="IIonOpticsAlignments"/>
    /// through an ALignents instance accessed with the <see cref="Alignments"/>  method of <see cref="IMicroscope"/>
    /// <example> Here is how a developer can gain acceess to IIonOptics alignments to control the beam shift.
    /// <code>
    /// void Main()
    /// {
    ///     IMicroscope mic = new Microscope();
    ///     IIonOpticsAlignments aligns = mic.Alignments(AlignmentScenario.Initial).IonOpticsAlignments;
    ///      
    ///     aligns.BeamShiftAlignReference.SetTargetValue(2.5 * Quantity.cm, null);
    ///     
    /// }
    /// </code>
    /// </example>
    /// <seealso cref="IElogicalModel"/>
    /// <seealso cref="ILogicalModel"></seealso>
    /// <seealso cref="IIonBeamV2_Offset"/>
    /// <seealso cref="IIonBeamV2_Total"/>
    /// <seealso cref="IIonOpticsAlignments"/>
    /// <seealso cref="MagnificationFilterIndex"/>
    /// <seealso cref="IIonBeamStigmatorCorrectionFibi"/>
    /// <seealso cref="IIonBeamStigmatorXCorrection"/>
    /// <seealso cref="IIonBeamStigmatorYCorrection"/>
    /// </summary>

    internal class IonOpticsAlignments : IIonOpticsAlignments
    {
        /// <summary>
        /// Constructed directly rather than through SalLogger.Create, so calls made on it go
        /// straight to the instance. The other direct constructions below work the same way.
        /// </summary>
        IonBeamApertureOffsetPosition ionBeamApertureOffsetPosition;
        /// <summary>
        /// Each field below is set once in the constructor and only read after that. Every property
        /// therefore returns the same instance for the lifetime of this object.
        /// </summary>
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

        IIonBeamStigmatorXCorrection stigmatorXCorrection;
        IIonBeamStigmatorYCorrection stigmatorYCorrection;

        /// <summary>
        /// Local record of the last position passed to MoveApertureToPosition. It starts at (0, 0)
        /// and is not read back from the instrument.
        /// </summary>
        private Point<Length> aperturePosition = new Point<Length>
            (new Length(0), new Length(0));

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sessionInfo">The generator of controls for this instance</param>
        /// <param name="iOpticsAlignmentObjectModelName">Name of the Ion optics object model</param>
        public IonOpticsAlignments(ISessionInformation sessionInfo, string iOpticsAlignmentObjectModelName)
        {
            //0, IBeamApertureOffsetPosition, BeamApertureOffsetPosition, Instrument.Alignments.Apertures.IBeamApertureOffsetPosition, , X, Y, 

            ionBeamApertureOffsetPosition = new IonBeamApertureOffsetPosition(sessionInfo,
                "Instrument.Alignments.Apertures.IBeamApertureOffsetPosition",
                "X", "Y");

            //12, IBeamAperturePosition, BeamAperturePosition, Instrument.Alignments.Apertures.IBeamAperturePosition, , X, Y, 
            ionBeamAperturePosition = SalLogger.Create<IonBeamAperturePosition, IIonBeamAperturePosition>(
                new object[] { sessionInfo, "Instrument.Alignments.Apertures.IBeamAperturePosition", "X", "Y" });

            //15, ApertureMechanismFIB, IonApertureMechanism, Instrument.Alignments.Apertures.ApertureMechanismFIB, , , , 
            ionBdaApertureMechanism = SalLogger.Create<IonApertureMechanism, IIonApertureMechanism>(
                new object[] { sessionInfo, "Instrument.Alignments.Apertures.ApertureMechanismFIB" });

            //16, ApertureMechanismBAA, IonApertureMechanism, Instrument.Alignments.Apertures.ApertureMechanismBAA, , , , 
            ionBaaApertureMechanism = SalLogger.Create<IonApertureMechanism, IIonApertureMechanism>(
                new object[] { sessionInfo, "Instrument.Alignments.Apertures.ApertureMechanismBAA" });

            //19, BSCorrX_FIB, IonBeamBeamShiftXCorrection, Instrument.Alignments.IonOptics.BSCorrX_FIB, , , , 
            ionBeamBeamShiftXCorrection = SalLogger.Create<IonBeamBeamShiftXCorrection, IIonBeamBeamShiftXCorrection>(
                new object[] { sessionInfo, "Instrument.Alignments.IonOptics.BSCorrX_FIB" });

            //20, BSCorrY_FIB, IonBeamBeamShiftYCorrection, Instrument.Alignments.IonOptics.BSCorrY_FIB, , , , 
            ionBeamBeamShiftYCorrection = SalLogger.Create<IonBeamBeamShiftYCorrection, IIonBeamBeamShiftYCorrection>(
                new object[] { sessionInfo, "Instrument.Alignments.IonOptics.BSCorrY_FIB" });

            //21, StigCorrFibi, IonBeamStigmatorCorrectionFibi, Instrument.Alignments.IonOptics.StigCorrFibi, , X, Y, 
            ionBeamStigmatorCorrectionFibi = SalLogger.Create<IonBeamStigmatorCorrectionFibi, IIonBeamStigmatorCorrectionFibi>(
                new object[] { sessionInfo, "Instrument.Alignments.IonOptics.StigCorrFibi", "X", "Y" });

            //22, StigCorrX_FIB, IonBeamStigmatorXCorrection, Instrument.Alignments.IonOptics.StigCorrX_FIB, , , , 
            ionBeamStigmatorXCorrection = SalLogger.Create<IonBeamStigmatorXCorrection, IIonBeamStigmatorXCorrection>(
                new object[] { sessionInfo, "Instrument.Alignments.IonOptics.StigCorrX_FIB" });

            //23, StigCorrY_FIB, IonBeamStigmatorYCorrection, Instrument.Alignments.IonOptics.StigCorrY_FIB, , , , 
            ionBeamStigmatorYCorrection = SalLogger.Create<IonBeamStigmatorYCorrection, IIonBeamStigmatorYCorrection>(
                new object[] { sessionInfo, "Instrument.Alignments.IonOptics.StigCorrY_FIB" });

            //24, MagCorrIon, MagCorrIonAlignment, Instrument.Alignments.IonOptics.MagCorrIon, , , , 

            magCorrIonAlignment = SalLogger.Create<MagCorrIonAlignment, IMagCorrIonAlignment>(
                new object[] { sessionInfo });

            //25, MagnificationFilterIndex, MagnificationFilterIndex, Instrument.Alignments.IonOptics.MagnificationFilterIndex, , , , 
            magnificationFilterIndex = SalLogger.Create<MagnificationFilterIndex, IMagnificationFilterIndex>(
                new object[] { sessionInfo, "Instrument.Alignments.IonOptics.MagnificationFilterIndex" });

            //26, MagCalIon, MagCalIonAlignment, Instrument.Alignments.IonOptics.MagCalIon, , , , 

            magCalIonAlignment = new MagCalIonAlignment(sessionInfo);

            //35, V1_FIB_Align, IonBeamV1_Offset, Instrument.Alignments.IonOptics.V1_FIB_Align, , , , 
            ionBeamV1_Offset = new IonBeamV1_Offset(sessionInfo,
                "Instrument.Alignments.IonOptics.V1_FIB_Align");

            //36, V1_FIB_Align_Tot, IonBeamV1_Total, Instrument.Alignments.IonOptics.V1_FIB_Align_Tot, , , , 
            ionBeamV1_Total = new IonBeamV1_Total(sessionInfo,
                "Instrument.Alignments.IonOptics.V1_FIB_Align_Tot");

            //37, V2_FIB_Align, IonBeamV2_Offset, Instrument.Alignments.IonOptics.V2_FIB_Align, , , , 
            ionBeamV2_Offset = new IonBeamV2_Offset(sessionInfo,
                "Instrument.Alignments.IonOptics.V2_FIB_Align");

            //38, V2_FIB_Align_Tot, IonBeamV2_Total, Instrument.Alignments.IonOptics.V2_FIB_Align_Tot, , , , 
            ionBeamV2_Total = new IonBeamV2_Total(sessionInfo,
                "Instrument.Alignments.IonOptics.V2_FIB_Align_Tot");

            //40, SourceTipOffset, IonBeamSourceTipOffset, Instrument.Alignments.IonOptics.SourceTipOffset, , X, Y, 
            sourceTipOffset = SalLogger.Create<IonBeamSourceTipOffset, IIonBeamSourceTipOffset>(
                new object[] { sessionInfo, "Instrument.Alignments.IonOptics.SourceTipOffset", "X", "Y" });

            //40, BeamShiftAlignReference, IonBeamBeamShiftAlignReference, Instrument.Alignments.IonOptics.BeamShiftAlignReference, , X, Y, 
            beamShiftAlignReference = SalLogger.Create<IonBeamBeamShiftAlignReference, IIonBeamBeamShiftAlignReference>(
                new object[] { sessionInfo, "Instrument.Alignments.IonOptics.BeamShiftAlignReference", "X", "Y" });

            //42, VSuppressorAlign, VSuppressorAlign, Instrument.Alignments.IonOptics.VSuppressorAlign, , , , 
            vSuppressorAlign = SalLogger.Create<VSuppressorAlign, IVSuppressorAlign>(
                new object[] { sessionInfo, "Instrument.Alignments.IonOptics.VSuppressorAlign" });

            //42, V2SupCorr, V2SupCorr, Instrument.Alignments.IonOptics.V2SupCorr, , , , 
            v2SupCorr = SalLogger.Create<V2SupCorr, IV2SupCorr>(
                new object[] { sessionInfo, "Instrument.Alignments.IonOptics.V2SupCorr" });

            //43, V2_FIB_Align_Fibi, V2FibAlignFibi, Instrument.Alignments.IonOptics.V2_FIB_Align_Fibi, , , , 
            v2FibAlignFibi = SalLogger.Create<V2FibAlignFibi, IV2FibAlignFibi>(
                new object[] { sessionInfo, "Instrument.Alignments.IonOptics.V2_FIB_Align_Fibi" });

            // Quad steering X and Y are bound by name like the other settings, but they are
            // constructed directly rather than through the logging wrapper.
            ionBeamQuadSteeringX = new IonBeamQuadSteeringX(sessionInfo,
                "Instrument.Alignments.IonOptics.QuadSteeringX_FIB");

            ionBeamQuadSteeringY = new IonBeamQuadSteeringY(sessionInfo,
                "Instrument.Alignments.IonOptics.QuadSteeringY_FIB");

            // These are bound to the same control item names as ionBeamStigmatorXCorrection and
            // ionBeamStigmatorYCorrection. They are separate wrapped instances, though, and are
            // exposed through the StigmatorXCorrection and StigmatorYCorrection properties.
            stigmatorXCorrection = SalLogger.Create<IonBeamStigmatorXCorrection, IIonBeamStigmatorXCorrection>(
                new object[] { sessionInfo, "Instrument.Alignments.IonOptics.StigCorrX_FIB" });

            stigmatorYCorrection = SalLogger.Create<IonBeamStigmatorYCorrection, IIonBeamStigmatorYCorrection>(
                new object[] { sessionInfo, "Instrument.Alignments.IonOptics.StigCorrY_FIB" });

        }
        #region IIonBeamAlignView Members
        /// <summary>
        /// Ion beam aperture offset position object, which is used to displace the position of the ion beam
        /// apertures.
        /// </summary>
        public IIonBeamApertureOffsetPosition IonBeamApertureOffsetPosition
        { get { return ionBeamApertureOffsetPosition; } }

        /// <summary>
        /// The X- and Y-position of the BDA Aperture mechanism.
        /// There is no controller for this item.  It just represents he current position of the BDA aperture.
        /// </summary>
        public IIonApertureMechanism IonBdaApertureMechanism
        { get { return ionBdaApertureMechanism; } }

        /// <summary>
        /// The X- and Y-position of the BAA Aperture mechanism.
        /// There is no controller for this item.  It just represents he current position of the BAA aperture.
        /// </summary>
        public IIonApertureMechanism IonBaaApertureMechanism
        { get { return ionBaaApertureMechanism; } }

        /// <summary>
        /// The magnification filter.  Adjust the ion beam optics during magnification changes to optimimize the system
        /// and avoid image shift.
        /// </summary>
        public IMagnificationFilterIndex MagnificationFilterIndex
        { get { return magnificationFilterIndex; } }

        /// <summary>
        /// Beam shift X correction, bound to the BSCorrX_FIB control item.
        /// </summary>
        public IIonBeamBeamShiftXCorrection IonBeamBeamShiftXCorrection
        { get { return ionBeamBeamShiftXCorrection; } }

        /// <summary>
        /// Beam shift Y correction, bound to the BSCorrY_FIB control item.
        /// </summary>
        public IIonBeamBeamShiftYCorrection IonBeamBeamShiftYCorrection
        { get { return ionBeamBeamShiftYCorrection; } }

        public IIonBeamStigmatorXCorrection IonBeamStigmatorXCorrection
        { get { return ionBeamStigmatorXCorrection; } }

        public IIonBeamStigmatorYCorrection IonBeamStigmatorYCorrection
        { get { return ionBeamStigmatorYCorrection; } }

        /// <summary>
        /// Built from the session alone. The control item names it binds to are fixed inside
        /// MagCorrIonAlignment, not passed in from here.
        /// </summary>
        public IMagCorrIonAlignment MagCorrAlignment
        { get { return magCorrIonAlignment; } }

        /// <summary>
        /// Ion beam aperture position object, which is used to displace the position of the ion beam
        /// apertures.
        /// </summary>
        public IIonBeamAperturePosition IonBeamAperturePosition
        { get { return ionBeamAperturePosition; } }
        #endregion

        #region IIonBeamAlignViewFIBAlignmentParameters Members

        /// <summary>
        /// Quad Steering X offset object.
        /// </summary>
        public IIonBeamQuadSteeringX IonBeamQuadSteeringX
        {
            get { return ionBeamQuadSteeringX; }
        }

        /// <summary>
        ///  Quad Steering Y offset object.
        /// </summary>
        public IIonBeamQuadSteeringY IonBeamQuadSteeringY
        {
            get { return ionBeamQuadSteeringY; }
        }

        /// <summary>
        /// FIB V1 Alignment Offset
        /// </summary>
        public IIonBeamV1_Offset IonBeamV1_Offset
        { get { return ionBeamV1_Offset; } }
        /// <summary>
        /// FIB V1 Total Alignment
        /// </summary>
        public IIonBeamV1_Total IonBeamV1_Total
        {
            get { return ionBeamV1_Total; }
        }

        /// <summary>
        ///  FIB V2 Alignment Offset
        /// </summary>
        public IIonBeamV2_Offset IonBeamV2_Offset
        { get { return ionBeamV2_Offset; } }

        /// <summary>
        /// FIB V2 Total Alignment
        /// </summary>
        public IIonBeamV2_Total IonBeamV2_Total
        { get { return ionBeamV2_Total; } }

        /// <summary>
        /// Adjust source to tip position (ion position)
        /// </summary>
        public IIonBeamSourceTipOffset SourceTipOffset
        { get { return sourceTipOffset; } }

        /// <summary>
        /// Offset for beam shift reference
        /// </summary>
        public IIonBeamBeamShiftAlignReference BeamShiftAlignReference
        { get { return beamShiftAlignReference; } }

        /// <summary>
        /// V2 Supressor Alignment
        /// </summary>
        public IVSuppressorAlign VSuppressorAlign
        { get { return vSuppressorAlign; } }

        /// <summary>
        /// V2 suppressor correction, bound to the V2SupCorr control item.
        /// </summary>
        public IV2SupCorr V2SupCorr
        { get { return v2SupCorr; } }

        /// <summary>
        /// FIB V2 Alignment offset
        /// </summary>
        public IV2FibAlignFibi V2FibAlignFibi
        { get { return v2FibAlignFibi; } }

        /// <summary>
        /// Stigmator correction pair, with X and Y taken from the StigCorrFibi control item.
        /// </summary>
        public IIonBeamStigmatorCorrectionFibi StigmatorCorrectionFibi
        { get { return ionBeamStigmatorCorrectionFibi; } }

        public IIonBeamStigmatorXCorrection StigmatorXCorrection
        { get { return stigmatorXCorrection; } }

        public IIonBeamStigmatorYCorrection StigmatorYCorrection
        { get { return stigmatorYCorrection; } }

        #endregion

        /// <summary>
        /// Only updates the locally held point. Nothing in this method sends the position to the
        /// instrument. A later call overwrites both coordinates.
        /// </summary>
        public void MoveApertureToPosition(Length xPos, Length yPos)
        {
            aperturePosition.X = xPos;
            aperturePosition.Y = yPos;
        }

        /// <summary>
        /// Returns the stored point itself. Because it is a local value, it reflects only earlier
        /// MoveApertureToPosition calls, with (0, 0) before any such call.
        /// </summary>
        public Point<Length> GetCurrentAperturePosition()
        {
            return aperturePosition;
        }

        /// <summary>
        /// Magnification calibration group. It is created with a plain constructor, and its four
        /// members are wrapped individually.
        /// </summary>
        public IMagCalIonAlignment MagCalAlignment
        {
            get { return magCalIonAlignment; }
        }

    } // end class
}
