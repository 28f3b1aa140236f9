using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Utilities;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    ///     Activity for measuring intesity ratio of last acquired image with image bin reduction closest to the minimum tilt angle
    /// </summary>
    public class MeasureIntensityRatioAtMinimumAngleActivity : MeasureIntensityRatioActivityBase
    {
        /// <inheritdoc />
        public MeasureIntensityRatioAtMinimumAngleActivity(ITomoActivityData activityData, IImageProcessingUtil imageProcessingUtil = null)
            : base(activityData, imageProcessingUtil)
        {
        }

        /// <inheritdoc />
        protected override void StoreIntensityRatio(double currentIntensityRatio)
        {
            // Numerator of the ratio computed by MeasureMeanIntensityRatioActivity.
            ActivityData.DoseParameters.DoseFactor.IntensityRatioAtMinimumAngle = currentIntensityRatio;
        }
    }
}
