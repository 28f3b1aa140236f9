/*
 * Builds calibration image data models, passing the four dependencies injected once into each new
 * model along with that call's image type and label.
 */
using Applications.SciencesAppsShared.GeneralTem.Common.Types;
using Applications.SciencesAppsShared.InfrastructureWpf.Models;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.PrepareAndCalibrateImageShifts
{
    /// <summary>
    /// Default implementation of the <see cref="IPrepareImageShiftCalibrationImageDataModelFactory"/>.
    /// </summary>
    public class PrepareImageShiftCalibrationImageDataModelFactory : IPrepareImageShiftCalibrationImageDataModelFactory
    {
        private readonly IImageFactory _imageFactory;
        private readonly IImageInfoFactory _imageInfoFactory;
        private readonly IImageFilterDataModelFactory _imageFilterDataModelFactory;
        private readonly IStagePositionDataModelFactory _stagePositionDataModelFactory;

        /// <inheritdoc />
        public PrepareImageShiftCalibrationImageDataModelFactory(
            IImageFactory imageFactory, 
            IImageInfoFactory imageInfoFactory,
            IImageFilterDataModelFactory imageFilterDataModelFactory,
            IStagePositionDataModelFactory stagePositionDataModelFactory)
        {
            // No argument is checked. A null stage position factory throws NullReferenceException
            // only when Create builds a model, because the model's constructor calls it.
            _imageFactory = imageFactory;
            _imageInfoFactory = imageInfoFactory;
            _imageFilterDataModelFactory = imageFilterDataModelFactory;
            _stagePositionDataModelFactory = stagePositionDataModelFactory;
        }

        /// <inheritdoc />
        public IPrepareImageShiftCalibrationImageDataModel Create(PrepareImageShiftCalibrationImageType imageType, string imageLabel)
        {
            // Each call returns a new model that shares the same injected factories; only the
            // image type and the label differ from call to call.
            return new PrepareImageShiftCalibrationImageDataModel(_imageFactory, 
                _imageInfoFactory, 
                _imageFilterDataModelFactory,
                _stagePositionDataModelFactory,
                imageType, 
                imageLabel);
        }
    }
}
