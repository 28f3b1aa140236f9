/*
 * Runs one optimized position measurement at a time behind the instrument lock and re-raises the
 * measurement task's images and graph as its own events. The task itself runs on a thread-pool
 * thread. Start returns before the measurement ends, and UpdateOptimizedPosition, Completed and
 * Stopped are raised on that worker thread, not the caller's. Task holds the last task that got
 * the lock, and Stop is forwarded to it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Applications.SciencesAppsShared.AutoFunctions.BusinessLogic.OptimizedPosition;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.AutoFunctions.BusinessLogic.AutoFunctions
{
    /// <summary>
    /// Runs the optimized position measurement on its own thread with the instrument locked; a run that is stopped
    /// ends Stopped, one that fails reports its error and ends Stopped as well.
    /// </summary>
    public class OptimizedPositionAutoFunction : IOptimizedPositionAutoFunction
    {
        private readonly ITaskExecutionService _taskExecutionService;
        private readonly IAcquireImageTaskFactory _acquireImageTaskFactory;
        private readonly IInstrumentLockService _instrumentLockService;
        private readonly IStatusUpdateService _statusUpdateService;

        public OptimizedPositionAutoFunction(ITaskExecutionService taskExecutionService, IAcquireImageTaskFactory acquireImageTaskFactory,
            IInstrumentLockService instrumentLockService, IStatusUpdateService statusUpdateService)
        {
            _taskExecutionService = taskExecutionService ?? throw new ArgumentNullException(nameof(taskExecutionService));
            _acquireImageTaskFactory = acquireImageTaskFactory ?? throw new ArgumentNullException(nameof(acquireImageTaskFactory));
            _instrumentLockService = instrumentLockService ?? throw new ArgumentNullException(nameof(instrumentLockService));
            _statusUpdateService = statusUpdateService ?? throw new ArgumentNullException(nameof(statusUpdateService));
        }

        public event EventHandler Started;

        public event EventHandler Stopped;

        public event EventHandler Completed;

        public event EventHandler<CommunicateImageEventArgs> ImageAvailable;

        public event EventHandler<Rendario.EventArgs<ICollection<Point>>> GraphUpdated;

        public event EventHandler<double> UpdateOptimizedPosition;

        public OptimizedPositionMeasurementTask Task { get; private set; }

        public void Start(string presetName, MicroscopeSettings microscopeSettings, ImageFiltersSettings imageFiltersSettings)
        {
            // A null owner ends Start quietly: no event is raised, no task is created, and Task
            // keeps the previous run.
            var owner = _instrumentLockService.Lock(nameof(OptimizedPositionAutoFunction));
            if (owner == null)
            {
                return;
            }

            var task = new OptimizedPositionMeasurementTask(presetName, microscopeSettings, imageFiltersSettings, _taskExecutionService, _acquireImageTaskFactory, _statusUpdateService);
            // Each handler re-raises with this as the sender, so subscribers see the auto-function
            // rather than the inner task.
            task.NewImageAvailable += (s, e) => ImageAvailable?.Invoke(this, e);
            task.GraphUpdated += (s, e) => GraphUpdated?.Invoke(this, e);
            task.ErrorPosted += (s, e) => _statusUpdateService.ReportError(e.Message, e.Caption, true);
            // Task is set before the run begins so that Stop can reach this run. An earlier task
            // is dropped from Task, but the handlers attached to it stay.
            Task = task;
            task.ExecutionStatusChange += (s, e) =>
            {
                if (e.Data == TaskExecutionStatus.Running)
                {
                    Started?.Invoke(this, EventArgs.Empty);
                }
            };

            // Fire-and-forget: every exception is caught inside the lambda, so none is left on the
            // returned Task, which nobody awaits.
            System.Threading.Tasks.Task.Run(() =>
            {
                // completed becomes true only when Execute returns normally. A
                // TaskStoppedException is swallowed without a report, any other exception is
                // reported, and both end in Stopped.
                bool completed = false;
                try
                {
                    task.Execute();
                    completed = true;
                }
                catch (TaskStoppedException)
                {
                }
                catch (Exception e)
                {
                    _statusUpdateService.ReportError($"Optimized position failed: {e.Message}", null, true);
                }
                finally
                {
                    // The lock is released on every path before any end event is raised, so a
                    // Completed or Stopped handler can take the lock again.
                    _instrumentLockService.Unlock(ref owner);
                }

                if (completed)
                {
                    // The found position is raised before Completed, so Completed handlers run
                    // after the position has been handed on.
                    UpdateOptimizedPosition?.Invoke(this, task.FoundPosition);
                    Completed?.Invoke(this, EventArgs.Empty);
                }
                else
                {
                    Stopped?.Invoke(this, EventArgs.Empty);
                }
            });
        }

        public void Stop()
        {
            // Does nothing before the first run that got the lock.
            Task?.Stop();
        }
    }
}
