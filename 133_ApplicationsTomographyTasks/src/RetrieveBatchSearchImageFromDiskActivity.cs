/*
 * Loads the stored search image of the current batch position from disk into the batch parameters,
 * where later activities read it. The batch position service finds the file, and a missing file is
 * reported with a message specific to search images.
 */
using System.ComponentModel;
using System.IO;
using Applications.SciencesAppsShared.Sequencer.Core;
using Applications.Tomography.BusinessLogic.BatchPositions;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    /// Activity to retrieve batch search image
    /// </summary>
    [Description("Retrieve Batch Search Image from Disk")]
    public class RetrieveBatchSearchImageFromDiskActivity : ITask
    {
        private readonly ITomoActivityData _activityData;
        private readonly IBatchPositionService _batchPositionService;

        public RetrieveBatchSearchImageFromDiskActivity(ITomoActivityData activityData, IBatchPositionService batchPositionService)
        {
            _activityData = activityData;
            _batchPositionService = batchPositionService;
        }

        /// <summary>
        /// Read at each use, so Execute takes whichever batch position is current at that moment.
        /// </summary>
        private IBatchPosition CurrentBatchPosition => _activityData.BatchParameters.CurrentBatchPosition;

        /// <summary>
        /// Loads the search image of the current batch position from disk.
        /// </summary>
        public void Execute()
        {
            try
            {
                _activityData.BatchParameters.SearchImage.SetData(_batchPositionService.RetrieveImageFromDisk(CurrentBatchPosition, BatchImageType.SearchImage), string.Empty);
            }
            catch (FileNotFoundException fileNotFoundException)
            {
                // The new message is the resource text plus the caught exception's inner message,
                // or the resource text alone when there is no inner exception. The caught
                // exception is kept as inner, and other exception types propagate unchanged.
                throw new FileNotFoundException(Resources.SearchImageCouldNotBeFoundForBatch
                                                + fileNotFoundException.InnerException?.Message, fileNotFoundException);
            }
        }
    }
}
