/*
 * Composite task holding the column-valve setting, which CloseColumnValvesActivity assigns before
 * execution, plus a task scheduler.
 */
using Applications.SciencesAppsShared.Sequencer.Core;
using Applications.Tomography.Tasks.Data;

using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    /// Custom task to Close Column Valves
    /// </summary>
    public partial class CloseColumnValvesTask : ControllableCompositeTask, ICloseColumnValvesTask
    {
        private readonly ITaskScheduler _taskScheduler;

        private static readonly ILogMessage _log = new LogMessage("Tomography.Tasks", typeof(CloseColumnValvesTask));

        public IColumnValves CloseColumnValves { get; set; }

        public CloseColumnValvesTask(
            ITaskScheduler taskScheduler = null)
        {
            // When no scheduler is injected, a NewTaskScheduler is created, so the parameterless
            // call works.
            _taskScheduler = taskScheduler ?? new NewTaskScheduler();
        }
    }
}
