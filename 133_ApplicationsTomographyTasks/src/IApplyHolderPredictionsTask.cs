/*
 * Task contract for applying holder calibration predictions as the alpha tilt moves from a current
 * angle to a target angle. Callers set the branch, correction type, tilt scheme type, tilt step
 * and start angles, calibration data and a shift calculator. The task exposes the reference shifts
 * in X, Y and Z read-only. Every angle property here is in radians.
 */
using Applications.Tomography.Datamodel.HolderCalibration;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Tasks;
using Applications.Tomography.Tasks.Util;
using Applications.Tomography.BusinessLogic;

namespace Applications.Tomography.Tasks
{
    public interface IApplyHolderPredictionsTask : ITask
    {
        BranchIdEnum CurrentBranchId { get; set; }
        HolderPredictionCorrectionType CorrectionType { get; set; }

        double CurrentAlphaAngleInRadians { get; set; }

        double TargetAlphaAngleInRadians { get; set; }

        bool ApplyStartAngleShift { get; set; }

        IHolderCalibrationData HolderCalibrationData { get; set; }

        IShiftCalculator ShiftCalculator { get; set; }

        TiltSchemeType CurrentTiltSchemeType { get; set; }

        double ReferenceShiftXValue { get; }

        double ReferenceShiftYValue { get; }

        double ReferenceShiftZValue { get; }

        double TiltStepAngleInRadians { get; set; }
        
        double StartAngleInRadians { get; set; }
    }
}
