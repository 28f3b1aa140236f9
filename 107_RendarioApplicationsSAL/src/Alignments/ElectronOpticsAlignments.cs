/*
 * Bundles the electron-beam alignment components behind IElectronOpticsAlignment. The constructor
 * creates each component once through SalLogger.Create, passing the concrete type, the interface
 * it is held as and the session. Most components also get an object-model path. Each property then
 * returns the stored reference. No field is assigned outside the constructor, so the components
 * are fixed for the life of the instance. Most paths are absolute under "Instrument."; only the
 * CorrUIStigUpperX/Y components are placed under the name passed in, and two components get no
 * path at all.
 */
using Rendario.Applications.SAL.Infrastructure;
using System.Windows;

namespace Rendario.Applications.SAL.Alignments
{
	internal class ElectronOpticsAlignments : IElectronOpticsAlignment
	{
		private IElectronBeamAperturePosition electronBeamAperturePosition;

		private IElectronBeamCorrUIStigUpperX corrUIStigUpperX;

		private IElectronBeamCorrUIStigUpperY corrUIStigUpperY;

		private IElectronBeamSourceTilt sourceTilt;

		private IElectronBeamSourceShift sourceShift;

		private IElectronBeamSourceTiltTotal sourceTiltTotal;

		private IElectronBeamSourceShiftTotal sourceShiftTotal;

		private IElectronBeamLensAlignment lensAlignment;

		/// <summary>
		/// Same concrete type as autoLensAlignPlatform; the two differ only in path, one under
		/// AutoFunctions and one under Alignments.Optics.
		/// </summary>
		private IElectronBeamAutoLensAlign autoLensAlign;

		private IElectronBeamAutoLensAlign autoLensAlignPlatform;

		private IAutoSourceTiltAlignment autoSourceTiltAlign;

		private IElectronBeamFocusCentering focusCentering;

		private IElectronBeamFocusCenteringIsOn focusCenteringIsOn;

		private IElectronBeamDirectHTValueForConditioning directHTValueForConditioning;

		private IFegStateMachine fegStateMachine;

		/// <summary>
		/// Held as IElectronBeamFineStageAdjustment but built as ElectronBeamFineStageBias at the
		/// FineStageBias path.
		/// </summary>
		private IElectronBeamFineStageAdjustment fineStageAdjustment;

		private IStageRotationCalibration stageRotationCalibration;

		private IMagCorrAlignment magCorr;

		private IAlignmentScanRotation scanRotation;

		private IApplyColumnPreset applyColumnPreset;

		private IElectronBeamCorrSpotShiftCustom corrSpotShiftCustom;

		private IElectronBeamGunShiftCustom gunShiftCustom;

		private IAutoGunTiltAlignment gunTiltAlignment;

		private IElectronBeamAutoRotationIsOn autoRotationIsOn;

		private IMagCalSinglePointCorrections magCalSinglePointCorrections;

		private IElectronBeamShiftCorrAngleHRToUHR shiftCorrAngleHRToUHR;

		private IElectronBeamUBeamDeflectionTable c0DeflectionTable;

		private IElectronBeamTipC0CorrectionTable tipC0CorrectionTable;

		private IElectronBeamInColumnCrossoverAngularOffset inColumnCrossoverAngularOffset;

		private IElectronBeamInColumnCrossoverRadialOffset inColumnCrossoverRadialOffset;

		/// <summary>
		/// Typed IElectronBeamUBeamIndex and created from the MdSlitIndex_U-Beam path.
		/// </summary>
		private IElectronBeamUBeamIndex mdSlitIndex;

		private IElectronBeamMagnificationIndex magnificationIndex;

		private IElectronBeamSlitDisplacement slitDisplacement;

		private IElectronBeamTipDisplacement tipDisplacement;

		public IElectronBeamAperturePosition ElectronBeamAperturePosition => electronBeamAperturePosition;

		public IElectronBeamCorrUIStigUpperX CorrUIStigUpperX => corrUIStigUpperX;

		public IElectronBeamCorrUIStigUpperY CorrUIStigUpperY => corrUIStigUpperY;

		public IElectronBeamSourceShift SourceShift => sourceShift;

		public IElectronBeamSourceTilt SourceTilt => sourceTilt;

		public IElectronBeamSourceShiftTotal SourceShiftTotal => sourceShiftTotal;

		public IElectronBeamSourceTiltTotal SourceTiltTotal => sourceTiltTotal;

		public IElectronBeamLensAlignment LensAlignment => lensAlignment;

		public IStageRotationCalibration StageRotationCalibration => stageRotationCalibration;

		public IElectronBeamMagnificationIndex MagnificationIndex => magnificationIndex;

		public IElectronBeamAutoLensAlign AutoLensAlign => autoLensAlign;

		/// <summary>
		/// Returns autoLensAlignPlatform, the instance at
		/// Instrument.Alignments.Optics.AutoLensAlignment, not the AutoFunctions one behind
		/// AutoLensAlign.
		/// </summary>
		public IElectronBeamAutoLensAlign AutoLensAlignToolAlignment => autoLensAlignPlatform;

		public IAutoSourceTiltAlignment AutoSourceTiltAlignment => autoSourceTiltAlign;

		public IElectronBeamFocusCentering FocusCentering => focusCentering;

		public IElectronBeamFocusCenteringIsOn FocusCenteringIsOn => focusCenteringIsOn;

		public IElectronBeamDirectHTValueForConditioning DirectHTValueForConditioning => directHTValueForConditioning;

		public IFegStateMachine FegStateMachine => fegStateMachine;

		public IElectronBeamFineStageAdjustment FineStageAdjustment => fineStageAdjustment;

		public IMagCorrAlignment MagCorr => magCorr;

		public IAlignmentScanRotation ScanRotation => scanRotation;

		public IElectronBeamCorrSpotShiftCustom CorrSpotShiftCustom => corrSpotShiftCustom;

		public IElectronBeamGunShiftCustom GunShiftCustom => gunShiftCustom;

		public IAutoGunTiltAlignment AutoGunTiltAlignment => gunTiltAlignment;

		public IElectronBeamShiftCorrAngleHRToUHR ShiftCorrAngleHRToUHR => shiftCorrAngleHRToUHR;

		public IElectronBeamUBeamDeflectionTable C0DeflectionTable => c0DeflectionTable;

		public IElectronBeamUBeamIndex MdSlitIndex => mdSlitIndex;

		public IElectronBeamTipDisplacement TipDisplacement => tipDisplacement;

		public IElectronBeamSlitDisplacement SlitDisplacement => slitDisplacement;

		public IElectronBeamTipC0CorrectionTable TipC0CorrectionTable => tipC0CorrectionTable;

		public IElectronBeamInColumnCrossoverAngularOffset InColumnCrossoverAngularOffset => inColumnCrossoverAngularOffset;

		public IElectronBeamInColumnCrossoverRadialOffset InColumnCrossoverRadialOffset => inColumnCrossoverRadialOffset;

		public IApplyColumnPreset ApplyColumnPreset => applyColumnPreset;

		public IElectronBeamAutoRotationIsOn AutoRotationIsOn => autoRotationIsOn;

		public IMagCalSinglePointCorrections MagCalSinglePointCorrections => magCalSinglePointCorrections;

		/// <summary>
		/// eOpticsAlignmentObjectModelName is used only as the prefix for the two CorrUIStigUpp
		/// paths; every other component ignores it.
		/// </summary>
		public ElectronOpticsAlignments(ISessionInformation sessionInfo, string eOpticsAlignmentObjectModelName)
		{
			// Components handled as X/Y pairs get "X" and "Y" as extra arguments. Single-value
			// ones, such as the auto functions and the state machine, are created from a path
			// alone. The aperture position lives under the Apertures branch rather than Optics.
			electronBeamAperturePosition = SalLogger.Create<ElectronBeamAperturePosition, IElectronBeamAperturePosition>(sessionInfo, "Instrument.Alignments.Apertures.EBeamAperturePosition", "X", "Y");
			// Joins the name and a literal suffix, so a name of "Optics" gives
			// "Optics.CorrUIStigUppX"; the suffix reads Upp although the field reads Upper.
			string text = $"{eOpticsAlignmentObjectModelName}.{"CorrUIStigUppX"}";
			corrUIStigUpperX = SalLogger.Create<ElectronBeamCorrUIStigUpperX, IElectronBeamCorrUIStigUpperX>(sessionInfo, text, "X", "Y");
			string text2 = $"{eOpticsAlignmentObjectModelName}.{"CorrUIStigUppY"}";
			corrUIStigUpperY = SalLogger.Create<ElectronBeamCorrUIStigUpperY, IElectronBeamCorrUIStigUpperY>(sessionInfo, text2, "X", "Y");
			// Unlike the other X/Y components, source tilt also receives Point(0, 0) and Limits
			// from (-1, -1) to (1, 1). The Point type is the System.Windows one imported above.
			sourceTilt = SalLogger.Create<ElectronBeamSourceTilt, IElectronBeamSourceTilt>(sessionInfo, "Instrument.Beams.ElectronBeam.SourceTilt", "X", "Y", new Point(0.0, 0.0), new Limits<Point>(new Point(-1.0, -1.0), new Point(1.0, 1.0)));
			sourceShift = SalLogger.Create<ElectronBeamSourceShift, IElectronBeamSourceShift>(sessionInfo, "Instrument.Beams.ElectronBeam.SourceShift", "X", "Y");
			sourceTiltTotal = SalLogger.Create<ElectronBeamSourceTiltTotal, IElectronBeamSourceTiltTotal>(sessionInfo, "Instrument.Alignments.Optics.SourceTiltTotal", "X", "Y");
			sourceShiftTotal = SalLogger.Create<ElectronBeamSourceShiftTotal, IElectronBeamSourceShiftTotal>(sessionInfo, "Instrument.Alignments.Optics.SourceShiftTotal", "X", "Y");
			lensAlignment = SalLogger.Create<ElectronBeamLensAlignment, IElectronBeamLensAlignment>(sessionInfo, "Instrument.Beams.ElectronBeam.LensAlignment", "X", "Y");
			autoLensAlign = SalLogger.Create<ElectronBeamAutoLensAlign, IElectronBeamAutoLensAlign>(sessionInfo, "Instrument.AutoFunctions.AutoLensAlignments.AutoLensAlignment1");
			autoLensAlignPlatform = SalLogger.Create<ElectronBeamAutoLensAlign, IElectronBeamAutoLensAlign>(sessionInfo, "Instrument.Alignments.Optics.AutoLensAlignment");
			autoSourceTiltAlign = SalLogger.Create<ElectronBeamAutoSourceTiltAlignment, IAutoSourceTiltAlignment>(sessionInfo, "Instrument.Alignments.Optics.AutoSourceTiltAlignment");
			focusCentering = SalLogger.Create<ElectronBeamFocusCentering, IElectronBeamFocusCentering>(sessionInfo, "Instrument.Beams.ElectronBeam.FocusCentering", "X", "Y");
			// The IsOn path is a child of the FocusCentering path created on the line before.
			focusCenteringIsOn = SalLogger.Create<ElectronBeamFocusCenteringIsOn, IElectronBeamFocusCenteringIsOn>(sessionInfo, "Instrument.Beams.ElectronBeam.FocusCentering.IsOn");
			directHTValueForConditioning = SalLogger.Create<ElectronBeamDirectHTValueForConditioning, IElectronBeamDirectHTValueForConditioning>(sessionInfo, "Instrument.Alignments.Gun.FegDirectHTValueForConditioning");
			fegStateMachine = SalLogger.Create<FegStateMachine, IFegStateMachine>(sessionInfo, "Instrument.Alignments.Gun.FegStateMachine");
			// Same extra-argument pattern as source tilt, but with Voltage: 0 V and Limits from
			// -50 V to 50 V. Voltage is written fully qualified because only System.Windows and
			// the SAL infrastructure namespace are imported here.
			fineStageAdjustment = SalLogger.Create<ElectronBeamFineStageBias, IElectronBeamFineStageAdjustment>(sessionInfo, "Instrument.Alignments.Optics.FineStageBias", new Rendario.Common.Quantities.Voltage(0.0), new Limits<Rendario.Common.Quantities.Voltage>(new Rendario.Common.Quantities.Voltage(-50.0), new Rendario.Common.Quantities.Voltage(50.0)));
			stageRotationCalibration = SalLogger.Create<ElectronBeamStageRotationCalibration, IStageRotationCalibration>(sessionInfo, "Instrument.Alignments.Optics.StageRotationCalibration");
			scanRotation = SalLogger.Create<AlignmentScanRotation, IAlignmentScanRotation>(sessionInfo, "Instrument.Alignments.Optics.ScanRotation");
			// MagCorrAlignment, and MagCalSinglePointCorrections at the end, are created from the
			// session alone, with no path argument.
			magCorr = SalLogger.Create<MagCorrAlignment, IMagCorrAlignment>(sessionInfo);
			corrSpotShiftCustom = SalLogger.Create<ElectronBeamCorrSpotShiftCustom, IElectronBeamCorrSpotShiftCustom>(sessionInfo, "Instrument.Alignments.Optics.CorrSpotShift_Custom", "X", "Y");
			gunShiftCustom = SalLogger.Create<ElectronBeamGunShiftCustom, IElectronBeamGunShiftCustom>(sessionInfo, "Instrument.Alignments.Optics.GunShift_Custom", "X", "Y");
			gunTiltAlignment = SalLogger.Create<AutoGunTiltAlignment, IAutoGunTiltAlignment>(sessionInfo, "Instrument.AutoFunctions.AutoGunTiltAlignments.AutoGunTiltAlignment1");
			autoRotationIsOn = SalLogger.Create<ElectronBeamAutoRotationIsOn, IElectronBeamAutoRotationIsOn>(sessionInfo, "Instrument.Alignments.Optics.AutoRotationIsOn");
			magnificationIndex = SalLogger.Create<ElectronBeamMagnificationIndex, IElectronBeamMagnificationIndex>(sessionInfo, "Instrument.Alignments.Optics.MagnificationIndex");
			shiftCorrAngleHRToUHR = SalLogger.Create<ElectronBeamShiftCorrAngleHRToUHR, IElectronBeamShiftCorrAngleHRToUHR>(sessionInfo, "Instrument.Alignments.Optics.ShiftCorrAngleHRToUHR");
			// The C0 deflection table and MdSlitIndex use U-Beam paths, while the tip C0
			// correction table below uses an N-Beam path.
			c0DeflectionTable = SalLogger.Create<ElectronBeamUBeamDeflectionTable, IElectronBeamUBeamDeflectionTable>(sessionInfo, "Instrument.Alignments.Optics.C0_Deflection_TableB_U-Beam");
			mdSlitIndex = SalLogger.Create<ElectronBeamUBeamIndex, IElectronBeamUBeamIndex>(sessionInfo, "Instrument.Alignments.Optics.MdSlitIndex_U-Beam");
			applyColumnPreset = SalLogger.Create<ApplyColumnPreset, IApplyColumnPreset>(sessionInfo, "Instrument.Alignments.Optics.ApplyColumnPreset");
			// The crossover offsets, the tip C0 correction table and the slit and tip
			// displacements all sit under the Optics.SourceDisplacement branch.
			inColumnCrossoverAngularOffset = SalLogger.Create<ElectronBeamInColumnCrossoverAngularOffset, IElectronBeamInColumnCrossoverAngularOffset>(sessionInfo, "Instrument.Alignments.Optics.SourceDisplacement.InColumnCrossover.AngularOffset");
			inColumnCrossoverRadialOffset = SalLogger.Create<ElectronBeamInColumnCrossoverRadialOffset, IElectronBeamInColumnCrossoverRadialOffset>(sessionInfo, "Instrument.Alignments.Optics.SourceDisplacement.InColumnCrossover.RadialOffset");
			tipC0CorrectionTable = SalLogger.Create<ElectronBeamTipC0CorrectionTable, IElectronBeamTipC0CorrectionTable>(sessionInfo, "Instrument.Alignments.Optics.SourceDisplacement.TipC0Correction_N-Beam");
			slitDisplacement = SalLogger.Create<ElectronBeamSlitDisplacement, IElectronBeamSlitDisplacement>(sessionInfo, "Instrument.Alignments.Optics.SourceDisplacement.SlitDisplacement");
			tipDisplacement = SalLogger.Create<ElectronBeamTipDisplacement, IElectronBeamTipDisplacement>(sessionInfo, "Instrument.Alignments.Optics.SourceDisplacement.TipDisplacement");
			magCalSinglePointCorrections = SalLogger.Create<MagCalSinglePointCorrections, IMagCalSinglePointCorrections>(sessionInfo);
		}
	}
}
