/*
 * Applies holder-calibration predictions for a tilt move. It flattens the calibration's tilt angle
 * deviations and asks ShiftCalculator for the predicted X, Y and Z shifts. It then pushes the
 * result to the low dose server as a change of reference image shift, a change of defocus, or
 * both. The caller sets the input properties before Execute. OnExecute then either applies the
 * calculated shift at the start angle of a StartAtAlpha scheme, or applies the difference between
 * the target and current predicted deviations. Both paths end in Apply, which picks the axes from
 * CorrectionType and leaves the applied values in the ReferenceShift properties for the caller to
 * read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Applications.SciencesAppsShared.Types.Extensions;
using Applications.Tomography.BusinessLogic;
using Applications.Tomography.BusinessLogic.LowDoseBusinessLogic;
using Applications.Tomography.BusinessLogic.Utilities;
using Applications.Tomography.Datamodel.HolderCalibration;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Tasks.Util;
using Applications.Tomography.Utilities;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.Drawing;

namespace Applications.Tomography.Tasks
{
  internal class ApplyHolderPredictionsTask : ControllableCompositeTask, IApplyHolderPredictionsTask, ITask
  {
    private static readonly ILogMessage _log = new LogMessage("Tomography.Tasks", typeof (ApplyHolderPredictionsTask));
    private const int ExtrapolationDegree = 3;
    private readonly ILowDoseServer _lowDoseServer;
    private readonly IFocusScaleHelper _focusScaleHelper;
    private readonly IStatusUpdateService _statusUpdateService;
    /// <summary>
    /// Rebuilt on every run from all lists in the calibration's ListOfTiltAngleDeviation, and
    /// passed to ShiftCalculator as the data for both the target and current deviation lookups.
    /// </summary>
    private List<ITiltAngleDeviation> _listOfDeviation;

    public ApplyHolderPredictionsTask(
      ILowDoseServer lowDoseServer,
      IFocusScaleHelper focusScaleHelper,
      IStatusUpdateService statusUpdateService)
    {
      this._lowDoseServer = lowDoseServer;
      this._focusScaleHelper = focusScaleHelper;
      this._statusUpdateService = statusUpdateService;
    }

    public IShiftCalculator ShiftCalculator { get; set; }

    public BranchIdEnum CurrentBranchId { get; set; }

    public HolderPredictionCorrectionType CorrectionType { get; set; }

    public double CurrentAlphaAngleInRadians { get; set; }

    public double TargetAlphaAngleInRadians { get; set; }

    public bool ApplyStartAngleShift { get; set; }

    public IHolderCalibrationData HolderCalibrationData { get; set; }

    public TiltSchemeType CurrentTiltSchemeType { get; set; }

    /// <summary>
    /// Output holding the X shift last added to the reference image shift, negated and in microns;
    /// it is written only when the X and Y correction runs, so on a Focus-only run it keeps its
    /// earlier value, which is 0 on a new instance.
    /// </summary>
    public double ReferenceShiftXValue { get; private set; }

    public double ReferenceShiftYValue { get; private set; }

    /// <summary>
    /// Output holding the negated Z correction in microns, written only when the focus correction
    /// runs.
    /// </summary>
    public double ReferenceShiftZValue { get; private set; }

    public double TiltStepAngleInRadians { get; set; }

    public double StartAngleInRadians { get; set; }

    protected override void OnExecute()
    {
      this.CheckExecutionStatus();
      // The lists of every key are concatenated in dictionary enumeration order and the keys are
      // dropped, so the calculator sees one flat list of deviations.
      this._listOfDeviation = this.HolderCalibrationData.HolderCalibration.ListOfTiltAngleDeviation.SelectMany<KeyValuePair<int, TiltAngleDeviationList>, ITiltAngleDeviation>((Func<KeyValuePair<int, TiltAngleDeviationList>, IEnumerable<ITiltAngleDeviation>>) (x => x.Value)).ToList<ITiltAngleDeviation>();
      // The start-angle path is taken only when both conditions hold: the target matches
      // StartAngleInRadians within 0.0001745329 radians, and the scheme is StartAtAlpha. Any other
      // target or scheme takes the target-position path.
      if (this.TargetAlphaAngleInRadians.IsEqualToAngle(this.StartAngleInRadians, 0.0001745329) && this.CurrentTiltSchemeType == TiltSchemeType.StartAtAlpha)
        this.ApplyShiftsOnStartAngleForStartAtAlpha();
      else
        this.ApplyShiftsAndCorrectTiltForTargetPosition();
      this.CheckExecutionStatus();
    }

    private void ApplyShiftsOnStartAngleForStartAtAlpha()
    {
      // On this path the shift comes straight from CalculateShift for the branch, start angle and
      // tilt step, with no current deviation subtracted.
      IShiftCalculation shiftCalculation = this.ShiftCalculator.CalculateShift(this.CurrentBranchId, this.StartAngleInRadians, this.TiltStepAngleInRadians);
      this.Apply(shiftCalculation.ShiftInXCoordinate, shiftCalculation.ShiftInYCoordinate, shiftCalculation.ShiftInZCoordinate, this.StartAngleInRadians, this.CurrentAlphaAngleInRadians);
    }

    private void ApplyShiftsAndCorrectTiltForTargetPosition()
    {
      // The target deviation is read before the current angle may be corrected; only the
      // current-position lookup below uses the corrected angle.
      IShiftCalculation targetPositionDeviation = this.ShiftCalculator.GetTargetPositionDeviation(this.TargetAlphaAngleInRadians, 3, this._listOfDeviation);
      // May overwrite CurrentAlphaAngleInRadians, which changes both the current deviation lookup
      // and the from-angle that Apply logs.
      this.CorrectCurrentPositionIfNotInRangeOfHolderCalibrationValues(this.CurrentBranchId);
      IShiftCalculation currentPositionDeviation = this.ShiftCalculator.GetCurrentPositionDeviation(this.HolderCalibrationData.HolderCalibration.HolderCalibrationSettings.StartAngleInRadians, this.TargetAlphaAngleInRadians, this.CurrentAlphaAngleInRadians, 3, this._listOfDeviation);
      // Each axis correction is target minus current; for example, a target X deviation of 0.3 and
      // a current one of 0.1 give 0.2, which the X and Y step then negates to -0.2.
      double deviationCorrectionX = targetPositionDeviation.ShiftInXCoordinate - currentPositionDeviation.ShiftInXCoordinate;
      double deviationCorrectionY = targetPositionDeviation.ShiftInYCoordinate - currentPositionDeviation.ShiftInYCoordinate;
      double deviationCorrectionZ = targetPositionDeviation.ShiftInZCoordinate - currentPositionDeviation.ShiftInZCoordinate;
      this.Apply(deviationCorrectionX, deviationCorrectionY, deviationCorrectionZ, this.TargetAlphaAngleInRadians, this.CurrentAlphaAngleInRadians);
    }

    private void CorrectCurrentPositionIfNotInRangeOfHolderCalibrationValues(
      BranchIdEnum branchId)
    {
      // Only StartAtAlpha schemes whose current angle is not the calibration's start angle are
      // corrected; the comparison uses the calibration settings' start angle, not
      // StartAngleInRadians.
      if (this.CurrentTiltSchemeType != TiltSchemeType.StartAtAlpha || this.IsAngleTheStartAngle(this.CurrentAlphaAngleInRadians))
        return;
      // The calibration's TiltStep is converted with ToRadians before the call, so it is kept in
      // degrees while the angles passed alongside it are in radians.
      this.CurrentAlphaAngleInRadians = this.ShiftCalculator.GetCorrectCurrentPositionIfAngleIsNotInRangeOfHolderCalibrationValues(branchId, this.HolderCalibrationData.HolderCalibration.HolderCalibrationSettings.StartAngleInRadians, this.HolderCalibrationData.HolderCalibration.HolderCalibrationSettings.TiltStep.ToRadians(), this.CurrentAlphaAngleInRadians);
    }

    /// <summary>
    /// Xy applies only X and Y, Focus applies only Z, XyFocus applies both, and any other
    /// CorrectionType applies nothing.
    /// </summary>
    private void Apply(
      double deviationCorrectionX,
      double deviationCorrectionY,
      double deviationCorrectionZ,
      double targetAlphaAngleInRadians,
      double currentAlphaAngleInRadians)
    {
      if (this.CorrectionType == HolderPredictionCorrectionType.Xy || this.CorrectionType == HolderPredictionCorrectionType.XyFocus)
        this.ApplyXAndYReferenceShiftValuesToLowDoseServer(deviationCorrectionX, deviationCorrectionY, targetAlphaAngleInRadians, currentAlphaAngleInRadians);
      if (this.CorrectionType != HolderPredictionCorrectionType.Focus && this.CorrectionType != HolderPredictionCorrectionType.XyFocus)
        return;
      this.ApplyZReferenceShiftValueToOptics(deviationCorrectionZ);
    }

    private void ApplyXAndYReferenceShiftValuesToLowDoseServer(
      double deviationCorrectionX,
      double deviationCorrectionY,
      double targetAlphaAngleInRadians,
      double currentAlphaAngleInRadians)
    {
      // The deviations are negated so the image shift moves opposite to the predicted deviation.
      SizeD sizeD = new SizeD(-deviationCorrectionX, -deviationCorrectionY);
      this.ReferenceShiftXValue = sizeD.Width.ToMicrons();
      this.ReferenceShiftYValue = sizeD.Height.ToMicrons();
      ApplyHolderPredictionsTask._log.Developer2.Information(string.Format("Reference shift for X is {0:F4}", (object) sizeD.Width.ToMicrons()) + string.Format(" and Y is {0:F4}. ToAngle is {1:F2}°", (object) sizeD.Height.ToMicrons(), (object) targetAlphaAngleInRadians.ToDegrees()) + string.Format(" and FromAngle is {0:F2}°", (object) currentAlphaAngleInRadians.ToDegrees()));
      // This is a read-modify-write: the negated correction is added to the server's current
      // reference image shift, so successive runs add up rather than replace it. The raw values
      // are added, not the micron values.
      SizeD referenceImageShift = this._lowDoseServer.GetReferenceImageShift();
      referenceImageShift.Width += sizeD.Width;
      referenceImageShift.Height += sizeD.Height;
      this._statusUpdateService.ReportStatus(string.Format("Image shift applied to low dose server for X is {0:F4} µm", (object) referenceImageShift.Width.ToMicrons()) + string.Format(" and Y is {0:F4} µm.", (object) referenceImageShift.Height.ToMicrons()));
      this._lowDoseServer.SetReferenceImageShift(referenceImageShift);
    }

    private void ApplyZReferenceShiftValueToOptics(double deviationCorrectionZ)
    {
      double defocus = this._lowDoseServer.GetDefocus();
      // Z is converted with ToOmpUnits and subtracted from the current defocus; the stored value
      // and the log use the negated correction, and the log scales it by 1000000.0 directly.
      double num = defocus - this._focusScaleHelper.ToOmpUnits(deviationCorrectionZ);
      this.ReferenceShiftZValue = -deviationCorrectionZ.ToMicrons();
      this._statusUpdateService.ReportStatus(string.Format("Defocus applied to low dose server is {0:F4} µm.", (object) num.ToMicrons()));
      ApplyHolderPredictionsTask._log.Developer2.Information(string.Format("Deviation correction Z is {0}.", (object) (-deviationCorrectionZ * 1000000.0)));
      this._lowDoseServer.SetDefocus(num);
    }

    /// <summary>
    /// Uses the same tolerance as OnExecute, but compares against the calibration settings' start
    /// angle.
    /// </summary>
    private bool IsAngleTheStartAngle(double angleInRadians)
    {
      return angleInRadians.IsEqualToAngle(this.HolderCalibrationData.HolderCalibration.HolderCalibrationSettings.StartAngleInRadians, 0.0001745329);
    }
  }
}
