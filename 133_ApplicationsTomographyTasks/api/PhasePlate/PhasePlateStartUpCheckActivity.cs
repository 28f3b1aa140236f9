// Added: the phase plate start-up check of a batch, written from PhasePlateStartUpCheckActivityBuilder: it runs the check
// task, which fails the start-up when the phase plate or the presets do not suit.
using System;
using System.ComponentModel;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.PhasePlate
{
    [Description("Phase plate start-up check")]
    public class PhasePlateStartUpCheckActivity : ITask
    {
        private readonly ITask _phasePlateStartUpCheckTask;

        public PhasePlateStartUpCheckActivity(ITask phasePlateStartUpCheckTask)
        {
            _phasePlateStartUpCheckTask = phasePlateStartUpCheckTask ?? throw new ArgumentNullException(nameof(phasePlateStartUpCheckTask));
        }

        public void Execute() => _phasePlateStartUpCheckTask.Execute();
    }
}
