/*
 * Activity wrapper that forwards Execute to the injected select-next-phase-plate-position task,
 * without setting or changing any of that task's parameters beforehand.
 */
using Rendario.Applications.Common.Tasks;
using System.ComponentModel;

namespace Applications.Tomography.Tasks
{
    [Description("Select Next Phase Plate Preset Position")]
    public class SelectNextPhasePlatePresetPositionActivity : ITask
    {
        private readonly ISelectNextPhasePlatePositionTask _selectNextPhasePlatePositionTask;

        public SelectNextPhasePlatePresetPositionActivity(ISelectNextPhasePlatePositionTask selectNextPhasePlatePositionTask)
        {
            _selectNextPhasePlatePositionTask = selectNextPhasePlatePositionTask;
        }

        public void Execute()
        {
            _selectNextPhasePlatePositionTask.Execute();
        }
    }
}
