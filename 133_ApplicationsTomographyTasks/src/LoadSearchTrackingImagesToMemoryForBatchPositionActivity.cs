/*
 * Loads the current batch position's search and tracking images from disk into the shared batch
 * parameters, in that order. A missing file is rethrown as a FileNotFoundException whose message
 * joins a resource text with the caught exception's inner message, keeping the caught exception as
 * the inner one.
 */
using System.ComponentModel;
using System.IO;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.Tomography.BusinessLogic.BatchPositions;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    ///     Activity which loads search tracking images for Auto tracking in Batch run. 
    /// </summary>
    [Description("Loading Search and Tracking Images for Auto Tracking in Batch Run")]
    public class LoadSearchTrackingImagesToMemoryForBatchPositionActivity : ITask
    {
        private readonly ITomoActivityData _activityData;

        private readonly IBatchPositionService _batchPositionService;

        /// <summary>
        ///     Initializes a new instance of the <see cref="LoadSearchTrackingImagesToMemoryForBatchPositionActivity"/> class.
        /// </summary>
        /// <param name="activityData">The activity data.</param>
        /// <param name="batchPositionService">The batch position service.</param>
        public LoadSearchTrackingImagesToMemoryForBatchPositionActivity(ITomoActivityData activityData, IBatchPositionService batchPositionService)
        {
            _activityData = activityData;
            _batchPositionService = batchPositionService;
        }

        /// <summary>
        /// Evaluated on each access, so both loads use the batch position that is current at that
        /// moment.
        /// </summary>
        private IBatchPosition CurrentBatchPosition => _activityData.BatchParameters.CurrentBatchPosition;

        /// <summary>
        ///     Executes the job using the data of this activity.
        /// </summary>
        public void Execute() 
        {
            try
            {
                // Images are stored with an empty description.
                _activityData.BatchParameters.SearchImage.SetData(_batchPositionService.RetrieveImageFromDisk(CurrentBatchPosition, BatchImageType.Search), string.Empty);
            }
            catch (FileNotFoundException fileNotFoundException)
            {
                // When the caught exception has no inner exception, the null-conditional adds
                // nothing after the resource text.
                throw new FileNotFoundException(Resources.SearchImageCouldNotBeFoundForBatch + fileNotFoundException.InnerException?.Message, fileNotFoundException);
            }

            // Reached only when the search image loaded; a missing search image ends Execute
            // before the tracking image is read.
            try
            {
                _activityData.BatchParameters.TrackingImage.SetData(_batchPositionService.RetrieveImageFromDisk(CurrentBatchPosition, BatchImageType.Tracking), string.Empty);
            }
            catch (FileNotFoundException fileNotFoundException)
            {
                throw new FileNotFoundException(Resources.SearchImageCouldNotBeFoundForBatch + fileNotFoundException.InnerException?.Message, fileNotFoundException);
            }
        }
    }
}
