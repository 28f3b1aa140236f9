/*
 * Aligns a stored session's atlas with the sample and, on success, records the measured
 * transformation and writes aligned stage positions on every atlas node. PerformAtlasAlignment
 * loads the atlas on the caller's thread. On a thread-pool task it then clears any old
 * transformation, flashes the CFEG when present, runs a measurement task from the factory, and
 * checks that the result exists and is reliable. Only then are the transformation stored, the node
 * positions updated and AtlasAlignmentPerformed raised, and only that path returns true.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.GridAtlas.Datamodel;
using Applications.SciencesAppsShared.Tasks;
using Applications.SciencesAppsShared.Types.AtlasAlignment;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.Applications.Common.Types;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Alignment
{
    public sealed class AtlasAlignmentService : IAtlasAlignmentService
    {
        private readonly IAtlasAlignmentTaskFactory _atlasAlignmentTaskFactory;
        private readonly IStatusUpdateService _statusUpdateService;
        private readonly IAlignmentTransformationApplier _alignmentTransformationApplier;
        private readonly ICfegFlashingTaskFactory _cfegFlashingTaskFactory;
        private readonly IMicroscopeService _microscopeService;
        private static readonly ILogMessage _log = new LogMessage("SciencesAppsShared.Tasks", typeof(AtlasAlignmentService));

        /// <summary>
        /// Unlike the other dependencies, this one is not null-checked in the constructor.
        /// </summary>
        private IAtlasDataService AtlasDataService { get; }

        public AtlasAlignmentService(IAtlasAlignmentTaskFactory atlasAlignmentTaskFactory,
            IStatusUpdateService statusUpdateService,
            IAlignmentTransformationApplier alignmentTransformationApplier,
            IAtlasDataService atlasDataService,
            ICfegFlashingTaskFactory cfegFlashingTaskFactory,
            IMicroscopeService microscopeService)
        {
            AtlasDataService = atlasDataService;
            _atlasAlignmentTaskFactory = atlasAlignmentTaskFactory ?? throw new ArgumentNullException(nameof(atlasAlignmentTaskFactory));
            _statusUpdateService = statusUpdateService ?? throw new ArgumentNullException(nameof(statusUpdateService));
            _alignmentTransformationApplier = alignmentTransformationApplier ?? throw new ArgumentNullException(nameof(alignmentTransformationApplier));
            _cfegFlashingTaskFactory = cfegFlashingTaskFactory ?? throw new ArgumentNullException(nameof(cfegFlashingTaskFactory));
            _microscopeService = microscopeService ?? throw new ArgumentNullException(nameof(microscopeService));
        }

        /// <summary>
        /// Atlas alignment was performed with given transformation
        /// </summary>
        public event EventHandler<AlignmentTransformationEventArgs> AtlasAlignmentPerformed;

        /// <summary>
        /// Perform the atlas alignment task
        /// </summary>
        /// <returns>true if a good alignment transformation has been found</returns>
        public async Task<bool> PerformAtlasAlignment(string atlasFilePath)
        {
            // Retrieved before Task.Run, so the lookup runs on the caller's thread.
            var atlas = AtlasDataService.RetrieveSession(atlasFilePath).Atlas;
            var alignmentSucceeded = false;
            await Task.Run(() =>
            {
                // A null atlas, null tiles or an empty tile list returns false without touching
                // any stored transformation.
                if (atlas?.Tiles?.Any() != true)
                {
                    _log.Developer2.Information("Alignment not possible: no atlas");
                    return;
                }

                _statusUpdateService.ReportStatus("Aligning atlas with sample");
                // Cleared before measuring, so any later failure leaves the atlas with no
                // transformation rather than a stale one.
                atlas.AtlasAlignmentTransformation = null;
                if (_microscopeService.HasCFEG())
                {
                    var flashingTask = _cfegFlashingTaskFactory.CreateCfegFlashingTask();
                    flashingTask.Execute();
                }
                IAlignmentTransformation measuredTransformation;
                bool isMeasuredTransformationReliable;
                // A failure is reported to the user and logged, then rethrown; it surfaces from
                // the await, so no bool is returned.
                try
                {
                    var alignmentTask = _atlasAlignmentTaskFactory.CreateMeasurementTask(atlas);
                    alignmentTask.Execute();
                    measuredTransformation = alignmentTask.AtlasTransformation;
                    isMeasuredTransformationReliable = alignmentTask.IsReliable;
                }
                catch (Exception e)
                {
                    _statusUpdateService.ReportStatus($"Atlas alignment failed: {e.Message}");
                    _log.Developer2.Error($"Alignment failed: {e}");
                    throw;
                }
                
                // A missing or unreliable result returns false, with the transformation left null.
                if (measuredTransformation == null)
                {
                    _statusUpdateService.ReportStatus(("Atlas alignment failed: no transformation measured"));
                    return;
                }

                if (!isMeasuredTransformationReliable)
                {
                    _statusUpdateService.ReportStatus(("Atlas alignment failed: measured transformation not reliable"));
                    return;
                }

                // Must be stored before ApplyAlignmentToAtlas, which reads it back from the atlas.
                atlas.AtlasAlignmentTransformation = measuredTransformation;
                alignmentSucceeded = true;
                var degreesRotation = measuredTransformation.Rotation.ToDegrees();
                // Translation is stored in meters and shown in micrometers; for example, a width
                // of 1.5e-5 is shown as 15.0.
                _statusUpdateService.ReportStatus($"Measured sample displacement: {degreesRotation:F1} degree rotation, " +
                                                  $"({measuredTransformation.Translation.Width * 1e6:F1}, {measuredTransformation.Translation.Height * 1e6:F1}) um shift");
                _statusUpdateService.ReportStatus("Alignment finished");
                ApplyAlignmentToAtlas(atlas);
                // Raised on the background thread after the nodes are updated, so handlers run
                // there and see aligned positions.
                AtlasAlignmentPerformed?.Invoke(this, new AlignmentTransformationEventArgs(measuredTransformation.Rotation, measuredTransformation.Translation));
            });
            return alignmentSucceeded;
        }

        private void ApplyAlignmentToAtlas(IAtlas atlas)
        {
            // Builds a delegate that maps raw stage positions to aligned ones.
            var transform = _alignmentTransformationApplier.GetForwardTransform(atlas.AtlasAlignmentTransformation);
            // Groups all node writes in one atlas transaction. StagePosition is only read, so
            // repeated alignments recompute from raw positions instead of compounding.
            atlas.Transaction(() =>
            {
                foreach (var node in atlas.Nodes)
                {
                    var stagePosition = node.StagePosition;
                    node.AlignedStagePosition = transform(stagePosition);
                }
            });
        }
    }
}
