// Added: the parameters of a running batch, written from its callers.
using System.Collections.Generic;
using Applications.SciencesAppsShared.Sequencer.Core;
using Rendario.Applications.Common.Services;
using Applications.Tomography.BusinessLogic.BatchPositions;
using Applications.Tomography.Datamodel;

namespace Applications.Tomography.Tasks.Data
{
    /// <summary>
    /// More than half of the members are read-only here; the batch run is changed only through
    /// SetCurrentBatchRun, not through a setter.
    /// </summary>
    public interface IBatchParameters
    {
        IReadOnlyList<IBatchPosition> BatchPositionsList { get; }
        IBatchPosition CurrentBatchPosition { get; }
        bool HasPositionSelectedManually { get; }
        BatchPositionRecipeExecutionStatus CurrentBatchPositionRecipeExecutionStatus { get; set; }
        IReadOnlyCollection<string> PositionNamesToProcess { get; }
        int NumberOfBatchPositions { get; }
        int NumberOfStartedPosition { get; set; }
        int CurrentBatchRun { get; }
        void SetCurrentBatchRun(int batchRun);
        /// <summary>
        /// This value is in metres, while ExposureArea.Defocus is in μm; filling it from that
        /// property takes FromMicrons, so -2 μm becomes -2e-6.
        /// </summary>
        double ExposureDefocusInMeters { get; set; }
        System.Windows.Vector RefineCorrectionImageShift { get; set; }
        /// <summary>
        /// SearchImage and TrackingImage have no setter here, unlike their microscope settings, so
        /// the images are filled through whatever implements this interface.
        /// </summary>
        IImageData SearchImage { get; }
        IImageData TrackingImage { get; }
        MicroscopeSettings SearchMicroscopeSettings { get; set; }
        MicroscopeSettings TrackingMicroscopeSettings { get; set; }

        /// <summary>The copy of these parameters that a backup holds.</summary>
        IBatchParameters BackUpBatchParameters { get; }
    }
}
