/*
 * Composite task that shows Message through the base notification call, pauses, then checks the
 * execution status, in that order.
 */
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.Sequencer.Core
{
    public class PauseTask : ControllableCompositeTask, IPauseTask
    {
        public string Message { get; set; }

        protected override void OnExecute()
        {
            ShowNotification(Message, null, true);
            Pause();
            CheckExecutionStatus();
        }
    }
}
