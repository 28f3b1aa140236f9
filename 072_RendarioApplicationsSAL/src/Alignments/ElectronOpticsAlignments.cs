/*
 * Gathers the electron-optics alignment settings of the instrument into one object, exposing each
 * setting as its own interface. The constructor builds every member once through SalLogger.Create,
 * passing it the session and an object-model path. Each getter returns its field, and no field is
 * reassigned after construction, so a property yields the same object for the whole life of the
 * instance. Only the two CorrUIStig paths depend on the name passed in; the rest come from
 * hard-coded strings, either the constants below or inline. No member is created lazily.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Alignments;

namespace Rendario.Applications.SAL.Alignments
{
	/// <summary>
	/// This class consists of all the objects that are related to electron alignments.
	/// Examples are Alignments, Apertures, Raster shift and rotation etc.
    /// </summary>
    class ElectronOpticsAlignments : IElectronOpticsAlignment
	{
        /// <summary>
        /// These three paths sit under Instrument.Beams.ElectronBeam, not under the Alignments tree
        /// that most other members use, and each is used once, in the constructor.
        /// </summary>
        private const string sourceTiltName = "Instrument.Beams.ElectronBeam.SourceTilt";
        private const string sourceShiftName = "Instrument.Beams.ElectronBeam.SourceShift";
        private const string lensAlignmentName = "Instrument.Beams.ElectronBeam.LensAlignment";
        /// <summary>
        /// Holds an object-model path; the object created from it is stored in autoSourceTiltAlign.
        /// </summary>
        private const string sourceTiltAlignment = "Instrument.Alignments.Optics.AutoSourceTiltAlignment";
        /// <summary>
        /// Each of these two constants feeds a single Create call, for the stage rotation
        /// calibration and the column preset objects respectively.
        /// </summary>
        private const string stageRotationCalibrationPath = "Instrument.Alignments.Optics.StageRotationCalibration";
        private const string columnPresetPath = "Instrument.Alignments.Optics.ApplyColumnPreset";

        /// <summary>
        /// The fields carry no access modifier and are therefore private; each is set only in the
        /// constructor.
        /// </summary>
        IElectronBeamAperturePosition electronBeamAperturePosition;
        IElectronBeamCorrUIStigUpperX corrUIStigUpperX;
        IElectronBeamCorrUIStigUpperY corrUIStigUpperY;
        IElectronBeamSourceTilt sourceTilt;
        IElectronBeamSourceShift sourceShift;
        IElectronBeamSourceTiltTotal sourceTiltTotal;
        IElectronBeamSourceShiftTotal sourceShiftTotal;
        IElectronBeamLensAlignment lensAlignment;
        IElectronBeamAutoLensAlign autoLensAlign;
        /// <summary>
        /// Has the same interface and the same concrete type as autoLensAlign but is bound to a
        /// different path; it is exposed as AutoLensAlignToolAlignment.
        /// </summary>
        IElectronBeamAutoLensAlign autoLensAlignPlatform;
        IAutoSourceTiltAlignment autoSourceTiltAlign;
        IElectronBeamFocusCentering focusCentering;
        IElectronBeamFocusCenteringIsOn focusCenteringIsOn;
        IElectronBeamDirectHTValueForConditioning directHTValueForConditioning;
        IFegStateMachine fegStateMachine;
        IElectronBeamFineStageAdjustment fineStageAdjustment;
        IStageRotationCalibration stageRotationCalibration;
        IMagCorrAlignment magCorr;
        IAlignmentScanRotation scanRotation;
        IElectronBeamCorrSpotShiftCustom corrSpotShiftCustom;
        IElectronBeamGunShiftCustom gunShiftCustom;
        IAutoGunTiltAlignment gunTiltAlignment;
        IApplyColumnPreset applyColumnPreset;
        IElectronBeamAutoRotationIsOn autoRotationIsOn;
        IMagCalSinglePointCorrections magCalSinglePointCorrections;
        IElectronBeamShiftCorrAngleHRToUHR shiftCorrAngleHRToUHR;

        /// <summary>
        /// The paths for this group all sit under Instrument.Alignments.Optics, several of them
        /// under its SourceDisplacement branch.
        /// </summary>
        IElectronBeamUBeamDeflectionTable c0DeflectionTable;
        IElectronBeamTipC0CorrectionTable tipC0CorrectionTable;
        IElectronBeamInColumnCrossoverAngularOffset inColumnCrossoverAngularOffset;
        IElectronBeamInColumnCrossoverRadialOffset inColumnCrossoverRadialOffset;
        IElectronBeamUBeamIndex mdSlitIndex;
        IElectronBeamMagnificationIndex magnificationIndex;
        IElectronBeamSlitDisplacement slitDisplacement;
        IElectronBeamTipDisplacement tipDisplacement;


        /// <summary>
        /// Initializes a new instance of the <see cref="ElectronOpticsAlignments"/> class.
        /// </summary>
        /// <param name="sessionInfo">The session info.</param>
        /// <param name="eOpticsAlignmentObjectModelName">Name of the e optics alignment object model.</param>
        public ElectronOpticsAlignments(ISessionInformation sessionInfo, string eOpticsAlignmentObjectModelName)
        {
            // None of the Create calls below reads another field, so no call relies on one made
            // earlier in this constructor. The aperture path is the only one under the Apertures
            // branch.
            electronBeamAperturePosition =
                SalLogger.Create<ElectronBeamAperturePosition, IElectronBeamAperturePosition>(sessionInfo,
                                                                          "Instrument.Alignments.Apertures.EBeamAperturePosition", "X", "Y");

            // Built from the caller's name: with "Instrument.Alignments.Optics", which
            // AlignmentsFunctionGroup passes, this gives
            // "Instrument.Alignments.Optics.CorrUIStigUppX".
            string propertyName = string.Format("{0}.{1}", eOpticsAlignmentObjectModelName, "CorrUIStigUppX");
            corrUIStigUpperX =
                SalLogger.Create<ElectronBeamCorrUIStigUpperX, IElectronBeamCorrUIStigUpperX>(sessionInfo, propertyName, "X", "Y");

            // The same local is reused for the Y path; the X object was already created from its
            // previous value on the line above.
            propertyName = string.Format("{0}.{1}", eOpticsAlignmentObjectModelName, "CorrUIStigUppY");
            corrUIStigUpperY =
                SalLogger.Create<ElectronBeamCorrUIStigUpperY, IElectronBeamCorrUIStigUpperY>(sessionInfo, propertyName, "X", "Y");

            sourceTilt = SalLogger.Create<ElectronBeamSourceTilt, IElectronBeamSourceTilt>(sessionInfo, sourceTiltName, "X", "Y");
            sourceShift = SalLogger.Create<ElectronBeamSourceShift, IElectronBeamSourceShift>(sessionInfo, sourceShiftName, "X", "Y");
            // The Total variants use paths under Instrument.Alignments.Optics, whereas SourceTilt
            // and SourceShift use the Beams.ElectronBeam paths from the constants.
            sourceTiltTotal = SalLogger.Create<ElectronBeamSourceTiltTotal, IElectronBeamSourceTiltTotal>(sessionInfo,
                "Instrument.Alignments.Optics.SourceTiltTotal", "X", "Y");
            sourceShiftTotal = SalLogger.Create<ElectronBeamSourceShiftTotal, IElectronBeamSourceShiftTotal>(sessionInfo,
                "Instrument.Alignments.Optics.SourceShiftTotal", "X", "Y");
            // Lens alignment uses the Beams.ElectronBeam path from lensAlignmentName, alongside
            // source tilt and source shift.
            lensAlignment = SalLogger.Create<ElectronBeamLensAlignment, IElectronBeamLensAlignment>(sessionInfo, lensAlignmentName, "X", "Y");
            // Two auto lens alignment objects of the same type are created: this one from the
            // AutoFunctions tree, and the next from the Alignments.Optics tree.
            autoLensAlign =
                SalLogger.Create<ElectronBeamAutoLensAlign, IElectronBeamAutoLensAlign>(sessionInfo, 
                                    "Instrument.AutoFunctions.AutoLensAlignments.AutoLensAlignment1");
            autoLensAlignPlatform =
                SalLogger.Create<ElectronBeamAutoLensAlign, IElectronBeamAutoLensAlign>(sessionInfo,
                "Instrument.Alignments.Optics.AutoLensAlignment");

            autoSourceTiltAlign =
                SalLogger.Create<ElectronBeamAutoSourceTiltAlignment, IAutoSourceTiltAlignment>(sessionInfo, sourceTiltAlignment);
            focusCentering = SalLogger.Create<ElectronBeamFocusCentering, IElectronBeamFocusCentering>(sessionInfo, "Instrument.Beams.ElectronBeam.FocusCentering", "X", "Y");
            // The on/off state of focus centering is a separate object, bound to the IsOn child of
            // the FocusCentering path.
            focusCenteringIsOn = SalLogger.Create<ElectronBeamFocusCenteringIsOn, IElectronBeamFocusCenteringIsOn>(sessionInfo, "Instrument.Beams.ElectronBeam.FocusCentering.IsOn");
            // The gun-related members live under Instrument.Alignments.Gun rather than under
            // Optics.
            directHTValueForConditioning = SalLogger.Create<ElectronBeamDirectHTValueForConditioning, IElectronBeamDirectHTValueForConditioning>
                (sessionInfo, "Instrument.Alignments.Gun.FegDirectHTValueForConditioning");
            fegStateMachine = SalLogger.Create<FegStateMachine, IFegStateMachine>(sessionInfo, "Instrument.Alignments.Gun.FegStateMachine");

            // The concrete type here is ElectronBeamFineStageBias, bound to the FineStageBias path
            // and exposed through the IElectronBeamFineStageAdjustment interface as
            // FineStageAdjustment.
            fineStageAdjustment =
                SalLogger.Create<ElectronBeamFineStageBias, IElectronBeamFineStageAdjustment>(sessionInfo, "Instrument.Alignments.Optics.FineStageBias");

            // These four members bind under Instrument.Alignments.Optics; the first two take their
            // paths from the constants at the top.
            stageRotationCalibration = SalLogger.Create<ElectronBeamStageRotationCalibration, IStageRotationCalibration>(sessionInfo, stageRotationCalibrationPath);
            applyColumnPreset = SalLogger.Create<ApplyColumnPreset, IApplyColumnPreset>(sessionInfo, columnPresetPath);
            scanRotation = SalLogger.Create<AlignmentScanRotation, IAlignmentScanRotation>(sessionInfo, "Instrument.Alignments.Optics.ScanRotation");
            magnificationIndex = SalLogger.Create<ElectronBeamMagnificationIndex, IElectronBeamMagnificationIndex>(sessionInfo, "Instrument.Alignments.Optics.MagnificationIndex");
            // Created without a path: MagCorrAlignment's constructor takes only the session and
            // creates six objects of its own at fixed MagCorr paths under
            // Instrument.Alignments.Optics, with its first-lens and last-lens fields bound to the
            // swapped paths.
            magCorr = SalLogger.Create<MagCorrAlignment, IMagCorrAlignment>(sessionInfo);

            corrSpotShiftCustom = SalLogger.Create<ElectronBeamCorrSpotShiftCustom, IElectronBeamCorrSpotShiftCustom>(sessionInfo, "Instrument.Alignments.Optics.CorrSpotShift_Custom", "X", "Y");
            gunShiftCustom = SalLogger.Create<ElectronBeamGunShiftCustom, IElectronBeamGunShiftCustom>(sessionInfo, "Instrument.Alignments.Optics.GunShift_Custom", "X", "Y");

            // This path is under the AutoFunctions tree, like the one for AutoLensAlign.
            gunTiltAlignment = SalLogger.Create<AutoGunTiltAlignment, IAutoGunTiltAlignment>(sessionInfo, "Instrument.AutoFunctions.AutoGunTiltAlignments.AutoGunTiltAlignment1");
            autoRotationIsOn = SalLogger.Create<ElectronBeamAutoRotationIsOn, IElectronBeamAutoRotationIsOn>(sessionInfo, "Instrument.Alignments.Optics.AutoRotationIsOn");
            shiftCorrAngleHRToUHR = SalLogger.Create<ElectronBeamShiftCorrAngleHRToUHR, IElectronBeamShiftCorrAngleHRToUHR>(sessionInfo, "Instrument.Alignments.Optics.ShiftCorrAngleHRToUHR");

            // The path names are used exactly as the object model spells them, including the
            // hyphen in U-Beam.
            c0DeflectionTable = SalLogger.Create<ElectronBeamUBeamDeflectionTable, IElectronBeamUBeamDeflectionTable>(sessionInfo, 
                                "Instrument.Alignments.Optics.C0_Deflection_TableB_U-Beam");
            mdSlitIndex = SalLogger.Create<ElectronBeamUBeamIndex, IElectronBeamUBeamIndex>(sessionInfo,
                          "Instrument.Alignments.Optics.MdSlitIndex_U-Beam");
            // The angular and radial offsets are two separate objects on sibling paths under
            // SourceDisplacement.InColumnCrossover.
            inColumnCrossoverAngularOffset = SalLogger.Create<ElectronBeamInColumnCrossoverAngularOffset, IElectronBeamInColumnCrossoverAngularOffset>(sessionInfo,
                          "Instrument.Alignments.Optics.SourceDisplacement.InColumnCrossover.AngularOffset");
            inColumnCrossoverRadialOffset = SalLogger.Create<ElectronBeamInColumnCrossoverRadialOffset, IElectronBeamInColumnCrossoverRadialOffset>(sessionInfo,
                          "Instrument.Alignments.Optics.SourceDisplacement.InColumnCrossover.RadialOffset");
            // Unlike the neighbouring paths, this one ends in _N-Beam rather than _U-Beam.
            tipC0CorrectionTable = SalLogger.Create<ElectronBeamTipC0CorrectionTable, IElectronBeamTipC0CorrectionTable>(sessionInfo, "Instrument.Alignments.Optics.SourceDisplacement.TipC0Correction_N-Beam");

            // Slit displacement and tip displacement are likewise siblings under
            // SourceDisplacement.
            slitDisplacement = SalLogger.Create<ElectronBeamSlitDisplacement, IElectronBeamSlitDisplacement>(sessionInfo, "Instrument.Alignments.Optics.SourceDisplacement.SlitDisplacement");
            tipDisplacement = SalLogger.Create<ElectronBeamTipDisplacement, IElectronBeamTipDisplacement>(sessionInfo, "Instrument.Alignments.Optics.SourceDisplacement.TipDisplacement");

            // Like magCorr, this is created from the session alone, with no path argument.
            magCalSinglePointCorrections = SalLogger.Create<MagCalSinglePointCorrections, IMagCalSinglePointCorrections>(sessionInfo);
        }

        #region Accessors

        /// <summary>
        /// Gets the electron beam aperture position.
        /// </summary>
        /// <value>The electron beam aperture position.</value>
        public IElectronBeamAperturePosition ElectronBeamAperturePosition
        {
            get
            {
                // Returns the object created at
                // Instrument.Alignments.Apertures.EBeamAperturePosition.
                return electronBeamAperturePosition;
            }
        }

        /// <summary>
        /// Gets the corr UI stig upper X.
        /// </summary>
        /// <value>The corr UI stig upper X.</value>
        public IElectronBeamCorrUIStigUpperX CorrUIStigUpperX
        {
            get
            {
                // The path of this object depends on the name given to the constructor, unlike
                // most members here.
                return corrUIStigUpperX;
            }
        }

        /// <summary>
        /// Gets the corr UI stig upper Y.
        /// </summary>
        /// <value>The corr UI stig upper Y.</value>
        public IElectronBeamCorrUIStigUpperY CorrUIStigUpperY
        {
            get
            {
                return corrUIStigUpperY;
            }
        }
        
        /// <summary>
        /// Gets the source shift.
        /// </summary>
        /// <value>The source shift.</value>
        public IElectronBeamSourceShift SourceShift
        {
            get
            {
                return sourceShift;
            }
        }

        /// <summary>
        /// Gets the source tilt.
        /// </summary>
        /// <value>The source tilt</value>
        public IElectronBeamSourceTilt SourceTilt
        {
            get
            {
                return sourceTilt;
            }
        }

        /// <summary>
        /// Gets the source shift.
        /// </summary>
        /// <value>The source shift.</value>
        public IElectronBeamSourceShiftTotal SourceShiftTotal
        {
            get
            {
                // Distinct from SourceShift: this returns the object bound to
                // Instrument.Alignments.Optics.SourceShiftTotal.
                return sourceShiftTotal;
            }
        }

        /// <summary>
        /// Gets the source tilt.
        /// </summary>
        /// <value>The source tilt</value>
        public IElectronBeamSourceTiltTotal SourceTiltTotal
        {
            get
            {
                // Likewise distinct from SourceTilt: this returns the SourceTiltTotal object.
                return sourceTiltTotal;
            }
        }

        /// <summary>
        /// Gets the Lens Alignment parameters object
        /// </summary>
        public IElectronBeamLensAlignment LensAlignment
        {
            get
            {
                return lensAlignment;
            }
        }

        /// <summary>
        /// Gets the stage rotation calibration.
        /// </summary>
        /// <value>The stage rotation calibration.</value>
        public IStageRotationCalibration StageRotationCalibration
        {
            get
            {
                // Bound to the path held in stageRotationCalibrationPath.
                return stageRotationCalibration;
            }
        }

        /// <summary>
        /// Gets the auto lens align class
        /// </summary>
        public IElectronBeamAutoLensAlign AutoLensAlign
        {
            get
            {
                // Returns the object from the AutoFunctions tree, not the one at
                // Instrument.Alignments.Optics.AutoLensAlignment.
                return autoLensAlign;
            }
        }

        /// <summary>
        /// Gets the automatic lens alignment tool alignment
        /// </summary>
        public IElectronBeamAutoLensAlign AutoLensAlignToolAlignment
        {
            get
            {
                // Returns the object held in autoLensAlignPlatform, which was created at
                // Instrument.Alignments.Optics.AutoLensAlignment.
                return autoLensAlignPlatform;
            }
        }

        /// <summary>
        /// Gets the auto source tilt align class
        /// </summary>
        public IAutoSourceTiltAlignment AutoSourceTiltAlignment
        {
            get
            {
                // Bound to the path held in the sourceTiltAlignment constant.
                return autoSourceTiltAlign;
            }
        }

        /// <summary>
        /// Gets the focus centering
        /// </summary>
        public IElectronBeamFocusCentering FocusCentering
        {
            get
            {
                return focusCentering;
            }
        }

        /// <summary>
        /// Gets whether focus centering is on
        /// </summary>
        public IElectronBeamFocusCenteringIsOn FocusCenteringIsOn
        {
            get
            {
                // Returns the IsOn child object; FocusCentering returns the object for the parent
                // path.
                return focusCenteringIsOn;
            }
        }

        /// <summary>
        /// Gets the Fegs direct HT value post conditioning
        /// </summary>
        public IElectronBeamDirectHTValueForConditioning DirectHTValueForConditioning
        {
            get
            {
                return directHTValueForConditioning;
            }
        }

        /// <summary>
        /// Gets the FEGs state machine for alignments/conditioning group.
        /// </summary>
        public IFegStateMachine FegStateMachine
        {
            get
            {
                // Created at Instrument.Alignments.Gun.FegStateMachine, which shares the Gun
                // branch with DirectHTValueForConditioning.
                return fegStateMachine;
            }
        }

        /// <summary>
        /// Gets the fine stage bias adjustment.
        /// </summary>
        public IElectronBeamFineStageAdjustment FineStageAdjustment
        {
            get
            {
                // Returns the FineStageBias object.
                return fineStageAdjustment;
            }
        }

        public IElectronBeamMagnificationIndex MagnificationIndex
        {
            get
            {
                // Bound to Instrument.Alignments.Optics.MagnificationIndex.
                return magnificationIndex;
            }
        }

        /// <summary>
        /// Gets the magnification correction alignment.
        /// </summary>
        public IMagCorrAlignment MagCorr
        {
            get
            {
                // Returns the MagCorrAlignment built in the constructor; its IsAvailable reports
                // only what its magCorrFX reports, and magCorrFX is bound to the MagCorrLX path.
                return magCorr;
            }
        }

        /// <summary>
        /// Gets the alignment scan rotation.
        /// </summary>
        public IAlignmentScanRotation ScanRotation
        {
            get
            {
                // Bound to Instrument.Alignments.Optics.ScanRotation.
                return scanRotation;
            }
        }
        
        /// <summary>
        /// Gets the custom spot shift correction
        /// </summary>
        public IElectronBeamCorrSpotShiftCustom CorrSpotShiftCustom
        {
            // This property and GunShiftCustom return the objects bound to the _Custom paths under
            // Instrument.Alignments.Optics.
            get { return corrSpotShiftCustom; }
        }

        /// <summary>
        /// Gets the custom gun shift
        /// </summary>
        public IElectronBeamGunShiftCustom GunShiftCustom
        {
            get { return gunShiftCustom; }
        }

        /// <summary>
        /// Gets the automatic gun tilt alignment
        /// </summary>
        public IAutoGunTiltAlignment AutoGunTiltAlignment
        {
            // Returns the object from the AutoGunTiltAlignment1 path in the AutoFunctions tree.
            get { return gunTiltAlignment; }
        }

        public IElectronBeamUBeamDeflectionTable C0DeflectionTable
        {
            get
            {
                // Returns the table bound to the C0_Deflection_TableB_U-Beam path.
                return c0DeflectionTable;
            }
        }

        public IElectronBeamShiftCorrAngleHRToUHR ShiftCorrAngleHRToUHR
        {
            get
            {
                // Bound to Instrument.Alignments.Optics.ShiftCorrAngleHRToUHR.
                return shiftCorrAngleHRToUHR;
            }
        }

        public IElectronBeamTipC0CorrectionTable TipC0CorrectionTable
        {
            get
            {
                // This is the only member bound to an _N-Beam path.
                return tipC0CorrectionTable;
            }
        }

        public IElectronBeamInColumnCrossoverAngularOffset InColumnCrossoverAngularOffset
        {
            get
            {
                return inColumnCrossoverAngularOffset;
            }
        }

        public IElectronBeamInColumnCrossoverRadialOffset InColumnCrossoverRadialOffset
        {
            get
            {
                // Returns the RadialOffset sibling of InColumnCrossoverAngularOffset.
                return inColumnCrossoverRadialOffset;
            }
        }

        public IElectronBeamUBeamIndex MdSlitIndex
        {
            get
            {
                // Returns the mdSlitIndex field, an IElectronBeamUBeamIndex bound to the
                // MdSlitIndex_U-Beam path.
                return mdSlitIndex;
            }
        }

        public IElectronBeamTipDisplacement TipDisplacement
        {
            get
            {
                // Bound to SourceDisplacement.TipDisplacement; SlitDisplacement below is its
                // sibling.
                return tipDisplacement;
            }
        }

        public IElectronBeamSlitDisplacement SlitDisplacement
        {
            get
            {
                return slitDisplacement;
            }
        }

        public IApplyColumnPreset ApplyColumnPreset
        {
            get
            {
                // Bound to the path held in columnPresetPath.
                return applyColumnPreset;
            }
        }

        public IElectronBeamAutoRotationIsOn AutoRotationIsOn
        {
            get
            {
                // Bound to Instrument.Alignments.Optics.AutoRotationIsOn.
                return autoRotationIsOn;
            }
        }
        public IMagCalSinglePointCorrections MagCalSinglePointCorrections
        {
            get
            {
                // Returns the object created last in the constructor, from the session alone.
                return magCalSinglePointCorrections;
            }
        }

        #endregion
    }
}
