/*
 * Derives the exposure time adjustment factor from the measured intensity ratio and stores it in
 * the shared dose parameters. Absolute and TiltDependent compute the same value, while Disabled
 * leaves any earlier factor untouched.
 */
using System;
using Applications.SciencesAppsShared.Types.Extensions;
using Applications.Tomography.Datamodel;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    ///     Measures the exposure time adjustment factor activity.
    /// </summary>
    /// <seealso cref="Rendario.Applications.Common.Tasks.ITask" />
    public class MeasureExposureTimeAdjustmentFactorActivity : ITask
    {
        /// <summary>
        /// Fixed angle used in the denominator; the actual tilt range of the run plays no part.
        /// </summary>
        private const double MaximumTiltAngle = 60d;
        private readonly ITomoActivityData _activityData;

        /// <summary>
        ///     Initializes a new instance of the <see cref="MeasureExposureTimeAdjustmentFactorActivity"/> class.
        /// </summary>
        /// <param name="activityData">The activity data.</param>
        public MeasureExposureTimeAdjustmentFactorActivity(ITomoActivityData activityData)
        {
            _activityData = activityData;
        }

        /// <summary>
        ///     Executes this instance.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public void Execute()
        {
            switch (_activityData.DoseParameters.AdjustExposureTimeType)
            {
                case AdjustExposureTimeType.Absolute:
                    _activityData.DoseParameters.ExposureTimeAdjustFactor = CalculateExposureTimeAdjustFactor();
                    break;

                case AdjustExposureTimeType.TiltDependent:
                    _activityData.DoseParameters.ExposureTimeAdjustFactor = CalculateExposureTimeAdjustFactor();
                    break;

                case AdjustExposureTimeType.Disabled:
                    //No calculation required
                    break;
                // Unknown enum values throw instead of silently keeping a stale factor.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private double CalculateExposureTimeAdjustFactor()
        {
            // Divides the natural logarithm of IntensityRatio by a constant built from the maximum
            // angle, so a ratio of 1 gives 0; a ratio of 0 or below makes Math.Log return negative
            // infinity or NaN, which flows into the factor unchanged.
            return Math.Log(_activityData.DoseParameters.IntensityRatio) / (1 / Math.Cos(MaximumTiltAngle.ToRadians()) - 1);
        }
    }
}
