// Added: the parameters of a running batch, written from their callers: the batch recipe moves the current batch run
// on by one position a run, the activities read the current position and its images, and the back-up activities
// keep a copy of the values that the restore activities put back.
using System.Collections.Generic;
using Applications.SciencesAppsShared.Sequencer.Core;
using Applications.Tomography.BusinessLogic.BatchPositions;
using Rendario.Applications.Common.Services;

namespace Applications.Tomography.Tasks.Data
{
    public class BatchParameters : IBatchParameters
    {
        private BatchParameters _backUpBatchParameters;

        public BatchParameters(IReadOnlyList<IBatchPosition> batchPositionsList, IReadOnlyCollection<string> positionNamesToProcess = null)
        {
            BatchPositionsList = batchPositionsList;
            PositionNamesToProcess = positionNamesToProcess;
        }

        public IReadOnlyList<IBatchPosition> BatchPositionsList { get; }

        /// <summary>The position of the current batch run; none before the first run.</summary>
        public IBatchPosition CurrentBatchPosition =>
            CurrentBatchRun >= 0 && CurrentBatchRun < BatchPositionsList.Count ? BatchPositionsList[CurrentBatchRun] : null;

        public bool HasPositionSelectedManually => BatchParametersExtensions.HasPositionSelectedManually(this);

        public BatchPositionRecipeExecutionStatus CurrentBatchPositionRecipeExecutionStatus { get; set; }
        public IReadOnlyCollection<string> PositionNamesToProcess { get; }
        public int NumberOfBatchPositions => BatchPositionsList.Count;
        public int NumberOfStartedPosition { get; set; }
        public int CurrentBatchRun { get; private set; } = -1;
        public double ExposureDefocusInMeters { get; set; }
        public System.Windows.Vector RefineCorrectionImageShift { get; set; }
        public IImageData SearchImage { get; } = new ImageData();
        public IImageData TrackingImage { get; } = new ImageData();
        public MicroscopeSettings SearchMicroscopeSettings { get; set; }
        public MicroscopeSettings TrackingMicroscopeSettings { get; set; }

        public IBatchParameters BackUpBatchParameters =>
            _backUpBatchParameters ?? (_backUpBatchParameters = new BatchParameters(BatchPositionsList, PositionNamesToProcess));

        public void SetCurrentBatchRun(int batchRun)
        {
            CurrentBatchRun = batchRun;
        }
    }
}
