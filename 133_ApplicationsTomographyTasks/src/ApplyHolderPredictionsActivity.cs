/*
 * Feeds the holder prediction task everything it needs for the current tilt step and then runs it.
 * The inputs come from the shared tomography data: a shift calculator chosen from the holder
 * calibration, the branch, the correction type, the current and target alpha angles, the tilt
 * step, the start angle and whether this is the first tilt series step. Before the task runs, the
 * activity also saves the low dose focus at the start angle of the first branch. It restores that
 * saved value at the start angle of any later branch.
 */
using System;
using System.ComponentModel;

using Applications.Tomography.BusinessLogic.LowDoseBusinessLogic;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Tasks.Util;

using Applications.SciencesAppsShared.Types.Extensions;

using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    [Description("Apply holder predictions")]
    public class ApplyHolderPredictionsActivity : ITask
    {
        private readonly ITomoActivityData _activityData;
        private readonly IApplyHolderPredictionsTask _applyHolderPredictionsTask;
        private readonly IShiftCalculatorFactory _shiftCalculatorFactory;
        private readonly ILowDoseServer _lowDoseServer;

        public ApplyHolderPredictionsActivity(ITomoActivityData activityData,
                                              IApplyHolderPredictionsTask applyHolderPredictionsTask,
                                              IShiftCalculatorFactory shiftCalculatorFactory,
                                              ILowDoseServer lowDoseServer)
        {
            _activityData = activityData;
            _applyHolderPredictionsTask = applyHolderPredictionsTask;
            _shiftCalculatorFactory = shiftCalculatorFactory;
            _lowDoseServer = lowDoseServer;
        }

        public void Execute()
        {
            PrepareTask();
            _applyHolderPredictionsTask.Execute();
        }

        private void PrepareTask()
        {
            _applyHolderPredictionsTask.ShiftCalculator =
                _shiftCalculatorFactory.GetShiftCalculator(_activityData.CorrectionParameters.HolderPredictions.HolderCalibrationData.HolderCalibration);

            _applyHolderPredictionsTask.HolderCalibrationData = _activityData.CorrectionParameters.HolderPredictions.HolderCalibrationData;
            _applyHolderPredictionsTask.CurrentBranchId = GetCurrentBranchId();
            _applyHolderPredictionsTask.CorrectionType = _activityData.CorrectionParameters.HolderPredictions.CorrectionType;

            // The current angle is used as it is, while the target tilt angle is converted with
            // ToRadians.
            _applyHolderPredictionsTask.CurrentAlphaAngleInRadians = _activityData.TiltSchemeParameters.CurrentHolderPredictionAngleInRadians;
            _applyHolderPredictionsTask.TargetAlphaAngleInRadians = _activityData.TiltSchemeParameters.CurrentTiltAngle.ToRadians();

            _applyHolderPredictionsTask.CurrentTiltSchemeType = _activityData.TiltSchemeParameters.TiltSchemeType;

            // Object.Equals compares the two steps with their own Equals, and it returns true when
            // both are null.
            _applyHolderPredictionsTask.ApplyStartAngleShift = Equals(_activityData.TiltSchemeParameters.CurrentExecutionStep,
                                                                      _activityData.TiltSchemeParameters.FirstTiltSeriesStep);

            // Calculate the tilt angle for current sequence, using the first two angles in the table, ignoring the sign.
            // Hence before the first tilt series is started, active tilt scheme has two angles to help to determine tilt increment.
            _applyHolderPredictionsTask.TiltStepAngleInRadians =
                Math.Abs(_activityData.TiltSchemeParameters.TiltSchemeAngles[0][0].ToRadians() -
                         _activityData.TiltSchemeParameters.TiltSchemeAngles[0][1].ToRadians());

            _applyHolderPredictionsTask.StartAngleInRadians = _activityData.TiltSchemeParameters.StartAngleInRadians;

            // Runs before the restore check below; the two checks cannot both act in one call,
            // since each requires a different branch. Their shared tolerance of 0.01° is 1 * pi /
            // 180 * 0.01, about 1.745e-4 rad.
            GetInitialFocusValueIfInStartAngleOfFirstBranch();

            SetInitialFocusValueIfInStartAngleOfSecondBranch();
        }

        private void SetInitialFocusValueIfInStartAngleOfSecondBranch()
        {
            const double delta = 1.0 * Math.PI / 180.0 * 0.01; // Adding safety degree of a delta to prevent scenario error

            if (GetCurrentBranchId() == BranchIdEnum.OtherBranch &&
                _activityData.TiltSchemeParameters.CurrentTiltAngle.ToRadians().IsEqualToAngle(_activityData.TiltSchemeParameters.StartAngleInRadians, delta))
            {
                // Restores the focus stored during the first branch. If the first branch never
                // reached its start angle, OriginalFocusFactor keeps whatever value it held
                // before.
                _lowDoseServer.SetFocus(_activityData.HolderPredictionParameters.OriginalFocusFactor);
            }
        }

        private void GetInitialFocusValueIfInStartAngleOfFirstBranch()
        {
            const double delta = 1.0 * Math.PI / 180.0 * 0.01; // Adding safety degree of a delta to prevent scenario error

            if (GetCurrentBranchId() == BranchIdEnum.FirstBranch &&
                _activityData.TiltSchemeParameters.CurrentTiltAngle.ToRadians().IsEqualToAngle(_activityData.TiltSchemeParameters.StartAngleInRadians, delta))
            {
                // Saving happens inside PrepareTask, so the recorded focus is the one from before
                // the holder prediction task runs for this step.
                _activityData.HolderPredictionParameters.OriginalFocusFactor = _lowDoseServer.GetFocus();
            }
        }

        private BranchIdEnum GetCurrentBranchId()
        {
            // Branch 0 is the first branch; every other branch number counts as OtherBranch.
            return _activityData.TiltSchemeParameters.CurrentExecutionStep.Branch == 0
                   ? BranchIdEnum.FirstBranch
                   : BranchIdEnum.OtherBranch;
        }
    }
}
