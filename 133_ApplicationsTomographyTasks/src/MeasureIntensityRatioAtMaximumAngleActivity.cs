using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Utilities;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    ///     Activity for measuring intesity ratio of last acquired image with image bin reduction closest to the maximum tilt angle
    /// </summary>
    public class MeasureIntensityRatioAtMaximumAngleActivity : MeasureIntensityRatioActivityBase
    {
        /// <inheritdoc />
        public MeasureIntensityRatioAtMaximumAngleActivity(ITomoActivityData activityData, IImageProcessingUtil imageProcessingUtil = null)
            : base(activityData, imageProcessingUtil)
        {
        }

        /// <inheritdoc />
        protected override void StoreIntensityRatio(double currentIntensityRatio)
        {
            // The numerator's counterpart; the mean ratio step divides the minimum-angle value by
            // this one.
            ActivityData.DoseParameters.DoseFactor.IntensityRatioAtMaximumAngle = currentIntensityRatio;
        }
    }
}
