/*
 * Serves as the base for activities that write an updated batch position through the
 * batch-position service. Subclasses schedule their own steps instead of being executed: one step
 * fills UpdatedBatchPosition, and a later step calls UpdateBatchPositionFile, which writes the
 * position only when it is not null.
 */
using System;
using System.ComponentModel;
using Applications.SciencesAppsShared.Sequencer.Core;
using Applications.Tomography.BusinessLogic.BatchPositions;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Tasks.TaskScheduling;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    [Description("Update batch position file")]
    public abstract class UpdateBatchPositionsFileActivityBase : ICustomScheduleTask
    {
        private readonly ITomoActivityData _tomoActivityData;
        private readonly IBatchPositionService _batchPositionService;

        protected UpdateBatchPositionsFileActivityBase(ITomoActivityData tomoActivityData, IBatchPositionService batchPositionService)
        {
            // Both dependencies are required, so a null argument fails at construction rather than
            // at the write step.
            _tomoActivityData = tomoActivityData ?? throw new ArgumentNullException(nameof(tomoActivityData));
            _batchPositionService = batchPositionService ?? throw new ArgumentNullException(nameof(batchPositionService));
        }

        protected IBatchParameters BatchParameters => _tomoActivityData.BatchParameters;
        /// <summary>
        /// Shared between the preparation and write steps; null means there is nothing to write.
        /// </summary>
        protected IBatchPosition UpdatedBatchPosition { get; set; }
        
        public abstract void Schedule(ITomoTaskScheduler scheduler, IActivityBuilderController builderController);

        public void Execute()
        {
            // These activities run only through Schedule, so calling this like an ordinary task
            // always throws.
            throw new NotSupportedException("ICustomScheduleTask should not call Execute directly.");
        }

        protected void UpdateBatchPositionFile()
        {
            var batchPosition = UpdatedBatchPosition;
            if (batchPosition != null)
            {
                _batchPositionService.UpdateBatchPosition(batchPosition);
            }
        }
    }
}
