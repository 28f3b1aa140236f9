/*
 * Updates only the SR preset from the current batch position's search image. It first checks that
 * the position is not yet refined and that a search image exists. A failed check is reported to
 * the user through the status service and to the developer log, and ends Execute without touching
 * any preset. On success, the shared reference-image task runs with its tracking image cleared, so
 * its LV4 step is skipped. The builder in the same file creates that task from the sequencer's
 * settings repository and activity services and hands it to the activity.
 */
using Applications.Tomography.Datamodel;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.SettingsFromReferenceImage
{
    /// <summary>
    ///     Task used to set magnification from search reference image to current search preset
    /// </summary>
    public class SetSettingsFromSearchImageActivity : ITask
    {
        private readonly ISetSettingsFromReferenceImageTask _setSettingsFromReferenceImageTask;
        private readonly ITomoActivityData _tomoActivityData;
        private readonly IStatusUpdateService _statusUpdateService;

        private static readonly ILogMessage _log = new LogMessage("Tomography.Tasks", typeof(SetSettingsFromSearchImageActivity));

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="tomoActivityData">The tomo activity data</param>
        public SetSettingsFromSearchImageActivity(ITomoActivityData tomoActivityData, IStatusUpdateService statusUpdateService,
            ISetSettingsFromReferenceImageTask setSettingsFromReferenceImageTask)
        {
            _tomoActivityData = tomoActivityData;
            _statusUpdateService = statusUpdateService;
            _setSettingsFromReferenceImageTask = setSettingsFromReferenceImageTask;
        }

        /// <summary>
        /// Executes the logic of the task
        /// </summary>		
        public void Execute()
        {
            // Any failed precondition has already been reported inside the checks, so Execute just
            // stops here.
            if (!IsTaskPreparedSuccessfully())
            {
                return;
            }

            // Setting null explicitly makes the task skip LV4 even if this task instance held a
            // tracking image from an earlier use.
            _setSettingsFromReferenceImageTask.TrackingImage = null;
            _setSettingsFromReferenceImageTask.SearchImage = _tomoActivityData.BatchParameters.SearchImage.Image;
            _setSettingsFromReferenceImageTask.Execute();
        }

        private bool IsCurrentPositionAlreadyRefined()
        {
            // True here means the activity must not run; the error report is a side effect of the
            // check.
            var currentPositionIsAlreadyRefined = _tomoActivityData.BatchParameters.CurrentBatchPosition.Status == BatchPositionStatus.Refined;
            if (currentPositionIsAlreadyRefined)
            {
                _statusUpdateService.ReportError(Resources.BatchPositionAlreadyRefined);
                _log.Developer1.Error(nameof(IsCurrentPositionAlreadyRefined), Resources.BatchPositionAlreadyRefined);
            }
            return currentPositionIsAlreadyRefined;
        }

        private bool IsCurrentPositionImageNotNull()
        {
            // Precondition: BatchParameters and its SearchImage must exist; only the Image inside
            // may be null, and that case is reported as an error.
            if (_tomoActivityData.BatchParameters.SearchImage.Image == null)
            {
                _statusUpdateService.ReportError(Resources.SearchImageCouldNotBeFoundForBatch);
                _log.Developer1.Error(nameof(IsCurrentPositionImageNotNull), Resources.SearchImageCouldNotBeFoundForBatch);
                return false;
            }

            return true;
        }

        private bool IsTaskPreparedSuccessfully()
        {
            // The && short-circuits, so a refined position reports only the refined error and
            // skips the image check. For example, a refined position with no image gives one
            // error, not two.
            return !IsCurrentPositionAlreadyRefined() && IsCurrentPositionImageNotNull();
        }
    }

    /// <summary>
    /// Builds <see cref="SetSettingsFromSearchImageActivity" />
    /// </summary>
    public class SetSettingsFromSearchImageActivityBuilder : ActivityBuilderBase
    {
        /// <summary>Creates the task <see cref="Rendario.Applications.Common.Tasks.ITask" /></summary>
        /// <returns>
        ///     The <see cref="Rendario.Applications.Common.Tasks.ITask" />
        /// </returns>
        public override ITask BuildTask()
        {
            // Same construction as SetSettingsFromReferenceImageActivityBuilder.BuildTask, so both
            // activities drive the same task type with the same services.
            return new SetSettingsFromReferenceImageTask(
                TomoActivityData.TomoSequencerSettings.MicroscopeSettingsService,
                TomoActivityServices.PresetManager,
                TomoActivityServices.StatusUpdateService,
                TomoActivityServices.MicroscopeSettingsCopyService);
        }

        /// <summary>Builds the activity <see cref="Rendario.Applications.Common.Tasks.ITask" /></summary>
        /// <param name="task">Base task to act upon</param>
        /// <returns>A <see cref="Rendario.Applications.Common.Tasks.ITask" /> item</returns>
        public override ITask BuildActivity(ITask task)
        {
            // The task passed in is expected to be the one from BuildTask; the status service also
            // goes to the activity for its precondition errors.
            return new SetSettingsFromSearchImageActivity(TomoActivityData, TomoActivityServices.StatusUpdateService, task as ISetSettingsFromReferenceImageTask);
        }
    }
}
