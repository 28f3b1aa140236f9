/*
 * Fails the running task when the stage's measured alpha tilt differs from the requested tilt
 * angle by 0.5 degrees or more.
 */
using System;
using System.ComponentModel;

using Applications.SciencesAppsShared.Types.Extensions;
using Applications.Tomography.Tasks.Data;

using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    /// Custom activity to check for pole touch after tilting the stage.
    /// </summary>
    [Description("Check For Pole Touch After Tilting The Stage")]
    public class CheckForPoleTouchAfterTiltStageActivity : ITask
    {
        /// <summary>
        /// Tolerance in degrees. It is converted to radians before the comparison because the stage
        /// position is read in radians.
        /// </summary>
        private const double PoleTouchToleranceInDegrees = 0.5;

        private readonly ITomoActivityData _tomoActivityData;

        public CheckForPoleTouchAfterTiltStageActivity(ITomoActivityData tomoActivityData)
        {
            _tomoActivityData = tomoActivityData;
        }

        public void Execute()
        {
            // The target is held in degrees and converted before the comparison, and the absolute
            // value makes the direction irrelevant. For example, a target of 60° and a measured
            // 59.3° give 0.7°, which is at or above 0.5° and throws.
            var differenceBetweenTargetTiltAndMeasuredTilt = Math.Abs(
                _tomoActivityData.TiltSchemeParameters.CurrentTiltAngle.ToRadians().CalculateAngleDifference(
                    OmpFactory.Instrument.Column.Stage.Position.A));

            if (differenceBetweenTargetTiltAndMeasuredTilt >= PoleTouchToleranceInDegrees.ToRadians())
            {
                throw new TaskFailedException(string.Format("Pole touch occurred. Alpha angle value should be equal to {0:F2}°,", _tomoActivityData.TiltSchemeParameters.CurrentTiltAngle) +
                                              string.Format(" but is equal to {0:F2}°.", OmpFactory.Instrument.Column.Stage.Position.A.ToDegrees()));
            }
        }
    }
}
