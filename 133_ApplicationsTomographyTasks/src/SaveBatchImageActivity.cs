/*
 * Saves one image of a batch position to the path that the batch position service assigns to it.
 * Callers set the target image, the image type, the batch position and, for exposure images, the
 * area index. PrepareTask checks these and registers the image on the shared save task, which the
 * base class then schedules and runs.
 */
using System;
using System.ComponentModel;
using Applications.SciencesAppsShared.Sequencer.Core;
using Applications.Tomography.BusinessLogic.BatchPositions;
using Rendario.Applications.Common.Types;

namespace Applications.Tomography.Tasks
{
    /// <inheritdoc cref="ISaveImageTask"/>
    [Description("Save Batch Image to Disk")]
    public class SaveBatchImageActivity : SaveImageActivityBase
    {
        private readonly ISaveImageTask _saveImageTask;
        private readonly IMicroscopeImageWriter _imageWriter;
        private readonly IBatchPositionService _batchPositionService;

        public SaveBatchImageActivity(ISaveImageTask saveImageTask, IMicroscopeImageWriter imageWriter, IBatchPositionService batchPositionService) : base(saveImageTask)
        {
            _saveImageTask = saveImageTask ?? throw new ArgumentNullException(nameof(saveImageTask));
            _imageWriter = imageWriter ?? throw new ArgumentNullException(nameof(imageWriter));
            _batchPositionService = batchPositionService ?? throw new ArgumentNullException(nameof(batchPositionService));
        }

        public IImageData TargetImage { get; set; }
        public BatchImageType BatchImageType { get; set; }
        public IBatchPosition BatchPosition { get; set; }
        public int? ExposureAreaIndex { get; set; }

        /// <summary>
        /// Runs in the base class preparation step, before the save task executes. Any missing
        /// input stops the activity with InvalidOperationException before an image is registered
        /// for saving.
        /// </summary>
        protected override void PrepareTask()
        {
            if (BatchPosition == null)
            {
                throw new InvalidOperationException(GetErrorMessage(nameof(BatchPosition)));
            }

            if (TargetImage == null)
            {
                throw new InvalidOperationException(GetErrorMessage(nameof(TargetImage)));
            }

            if (BatchImageType == BatchImageType.None)
            {
                throw new InvalidOperationException(GetErrorMessage(nameof(BatchImageType)));
            }

            // Only exposure images require an area index, but other image types may still carry
            // one.
            if (BatchImageType == BatchImageType.ExposureImage)
            {
                if (!ExposureAreaIndex.HasValue)
                {
                    throw new InvalidOperationException(GetErrorMessage(nameof(ExposureAreaIndex)));
                }
            }
            // The index decides the overload: when it is set, it goes into the path even for image
            // types other than exposure images.
            var imagePath = ExposureAreaIndex.HasValue
                                ? _batchPositionService.GetImagePath(BatchPosition, BatchImageType, ExposureAreaIndex.Value)
                                : _batchPositionService.GetImagePath(BatchPosition, BatchImageType);

            _saveImageTask.ImageWriter = _imageWriter;

            // The dictionary is keyed by path, so registering the same path again replaces the
            // earlier image instead of saving it twice.
            _saveImageTask.SavedImages[imagePath] = TargetImage.Image;
        }

        private static string GetErrorMessage(string propertyName)
        {
            return $"{propertyName} should be specified for the ${nameof(SaveBatchImageActivity)}.";
        }
    }
}
