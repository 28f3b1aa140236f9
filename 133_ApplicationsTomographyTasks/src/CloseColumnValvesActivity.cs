/*
 * Runs the close-column-valves task with the valve setting taken from the shared activity data.
 */
using System.ComponentModel;

using Applications.Tomography.Tasks.Data;

using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    /// Custom activity to Close Column Valves.
    /// </summary>
    [Description("Close Column Valves")]
    public class CloseColumnValvesActivity : ITask
    {
        private readonly ITomoActivityData _activityData;
        private readonly ICloseColumnValvesTask _closeColumnValvesTask;

        public CloseColumnValvesActivity(ITomoActivityData activityData, ICloseColumnValvesTask closeColumnValvesTask)
        {
            _activityData = activityData;
            _closeColumnValvesTask = closeColumnValvesTask;
        }

        public void Execute()
        {
            // Copied just before Execute, so the task uses the value current at run time rather
            // than one captured when the activity was built.
            _closeColumnValvesTask.CloseColumnValves = _activityData.CloseColumnValves;
            _closeColumnValvesTask.Execute();
        }
    }
}
