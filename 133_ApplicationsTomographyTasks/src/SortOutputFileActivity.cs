/*
 * Schedules sorting of the tilt-series output file rather than running it directly: Execute throws
 * NotSupportedException, and Schedule must be used instead. Schedule queues two steps. The first
 * is a preparation step flagged ScheduleThread and WithImageFile. The second is an execution step
 * flagged FinalizeImageFile that carries the sort task. Preparation copies the output directory, a
 * file-name regex, the sort flag and batch mode into the shared task. Execution runs the task
 * while forwarding its start and stop events to the status service.
 */
using Applications.Tomography.Datamodel;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Tasks.TaskScheduling;
using Applications.Tomography.Utilities;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Services;
using Features = Rendario.Applications.Common.Logging.Features;
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using Applications.SciencesAppsShared.Sequencer.Core;

namespace Applications.Tomography.Tasks
{
    [Description("Sort output file")]
    public class SortOutputFileActivity : ISortOutputFileActivity
    {
        private readonly ITomoActivityData _activityData;
        private readonly IStatusUpdateService _statusUpdateService;
        private readonly ISortOutputFileTask _sortOutputFileTask;
        /// <summary>
        /// Read only in PrepareTask, so a change made after preparation has run does not reach the
        /// task.
        /// </summary>
        public bool IsSortRequired { get; set; } = true;

        public SortOutputFileActivity(ITomoActivityData tomoActivityData,
            IStatusUpdateService statusUpdateService,
            ISortOutputFileTask sortOutputFileTask)
        {
            // All three dependencies are required, and a null one throws here rather than later
            // inside a scheduled step.
            _activityData = tomoActivityData ?? throw new ArgumentNullException(nameof(tomoActivityData));
            _statusUpdateService = statusUpdateService ?? throw new ArgumentNullException(nameof(statusUpdateService));
            _sortOutputFileTask = sortOutputFileTask ?? throw new ArgumentNullException(nameof(sortOutputFileTask));
        }

        public void Execute()
        {
            throw new NotSupportedException($"{nameof(ICustomScheduleTask)} should not call {nameof(Execute)} directly.");
        }
        
        public void Schedule(ITomoTaskScheduler scheduler, IActivityBuilderController builderController)
        {
            // The preparation step passes no task object; only the execution step passes
            // _sortOutputFileTask to the scheduler.
            scheduler.ScheduleDecorated(builderController, "Sort output file preparation",
                ParallelizationType.ScheduleThread | ParallelizationType.WithImageFile,
                PrepareTask, null);
            scheduler.ScheduleDecorated(builderController, "Sort output file execution",
                ParallelizationType.FinalizeImageFile,
                ExecuteTask, _sortOutputFileTask);
        }


        private void PrepareTask()
        {
            _sortOutputFileTask.TiltSeriesOutputDirectory = _activityData.OutputParameters.GetFileDirectory();
            // The pattern is anchored at both ends: the escaped output name, then the shared
            // suffix pattern, then .mrc. Escaping makes "a.b" match a literal dot, and a null name
            // becomes empty so only the suffix and extension are left.
            _sortOutputFileTask.TiltSeriesOutputFileNamePattern = "^" + 
                                                                  Regex.Escape(_activityData.OutputParameters.OutputFileName ?? string.Empty) + 
                                                                  TomographyFilePatterns.FilenameSuffixPattern + 
                                                                  ".mrc$";
            _sortOutputFileTask.IsSortRequired = IsSortRequired;
            _sortOutputFileTask.IsBatch = _activityData.SessionParameters.BatchMode;
        }

        private void ExecuteTask()
        {
            try
            {
                // The handler is attached only for this run, and the finally block detaches it
                // even when the task throws, so repeated runs do not stack duplicate handlers.
                _sortOutputFileTask.SortingInProgress += OnSortingStartedOrStopped;
                _sortOutputFileTask.Execute();
            }
            finally
            {
                _sortOutputFileTask.SortingInProgress -= OnSortingStartedOrStopped;
            }
        }

        private void OnSortingStartedOrStopped(object sender, bool sortingInProgress)
        {
            // An event value of true maps to the started message and false to the completed one.
            _statusUpdateService.ReportStatus(sortingInProgress ? Resources.SortingStartedMessage : Resources.SortingCompletedMessage);
        }
    }
}
