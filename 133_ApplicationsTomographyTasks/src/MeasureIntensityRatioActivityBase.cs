namespace Applications.Tomography.Tasks
{
    using Rendario.Applications.Common.Tasks;
    using Tasks.Data;
    using Utilities;

    /// <summary>
    ///     Base class for intensity measure activities.
    /// </summary>
    public abstract class MeasureIntensityRatioActivityBase : ITask
    {
        private readonly IImageProcessingUtil _imageProcessingUtil;

        /// <summary>
        /// Initializes a new instance of the <see cref="MeasureIntensityRatioActivityBase"/> class.
        /// </summary>
        /// <param name="activityData">The activity data.</param>
        /// <param name="imageProcessingUtil">The image processing util.</param>
        protected MeasureIntensityRatioActivityBase(ITomoActivityData activityData, IImageProcessingUtil imageProcessingUtil = null)
        {
            // Without an injected utility, a default ImageProcessingUtil is created; tests can
            // pass their own.
            ActivityData = activityData;
            _imageProcessingUtil = imageProcessingUtil ?? new ImageProcessingUtil();
        }

        /// <summary>
        ///     Gets the activity data.
        /// </summary>
        protected ITomoActivityData ActivityData { get; }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public void Execute()
        {
            // The mean of the current center feature image is taken, so the matching image must be
            // acquired just before this step.
            var centerFeatureImageLevel = _imageProcessingUtil.Mean(ActivityData.ManualInterrupts.CenterFeatureImageData.ImageData.Image);

            StoreIntensityRatio(centerFeatureImageLevel);
        }

        /// <summary>
        /// Stores the intensity ratio.
        /// </summary>
        /// <param name="currentIntensityRatio">The current intensity ratio.</param>
        protected abstract void StoreIntensityRatio(double currentIntensityRatio);
    }
}
