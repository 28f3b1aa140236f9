/*
 * Extends the image data model with a fixed calibration image type and a stage position model
 * created for this instance. The stage position model is disposed along with it.
 */
using Applications.SciencesAppsShared.GeneralTem.Common.Types;
using Applications.SciencesAppsShared.InfrastructureWpf.Models;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.PrepareAndCalibrateImageShifts
{
    /// <summary>
    /// Represents an <see cref="ImageDataModel"/> for the <see cref="PrepareAndCalibrateImageShiftTask"/>.
    /// </summary>
    /// <remarks>
    /// Additionally to the normal image model it stores the image type and the stage position
    /// of the image.
    /// <seealso cref="ImageDataModel"/>
    /// </remarks>
    public class PrepareImageShiftCalibrationImageDataModel : ImageDataModel, IPrepareImageShiftCalibrationImageDataModel
    {
        /// <summary>
        /// Ensures StagePosition is disposed at most once, even if Dispose is called repeatedly.
        /// </summary>
        private bool _isDisposed;

        /// <inheritdoc/>
        public PrepareImageShiftCalibrationImageType ImageType { get; }

        /// <inheritdoc />
        public IStagePositionDataModel StagePosition { get; set; }

        /// <inheritdoc />
        public PrepareImageShiftCalibrationImageDataModel(
            IImageFactory imageFactory, 
            IImageInfoFactory imageInfoFactory,
            IImageFilterDataModelFactory imageFilterDataModelFactory,
            IStagePositionDataModelFactory stagePositionDataModelFactory,
            PrepareImageShiftCalibrationImageType imageType,
            string label) : base(imageFactory, imageInfoFactory,imageFilterDataModelFactory)
        {
            ImageType = imageType;
            // The stage position model is built from this instance after the base constructor has
            // run but before Label is assigned.
            StagePosition = stagePositionDataModelFactory.Create(this);
            Label = label;
        }

        protected override void Dispose(bool disposing)
        {
            // base.Dispose runs on every call, whether or not this class had already disposed.
            // StagePosition is set to null afterwards, so later readers see no position.
            if (!_isDisposed)
            {
                if (disposing)
                {
                    StagePosition?.Dispose();
                    StagePosition = null;
                }
                _isDisposed = true;
            }
            base.Dispose(disposing);
        }
    }
}
