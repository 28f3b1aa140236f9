 using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.Util
{
    /// <summary>
    /// Default implementation of <see cref="IShouldBePausedTask"/>
    /// </summary>
    public class ShouldBePausedTask : ControllableCompositeTask, IShouldBePausedTask
    {
        private string UserMessage { get; }

        /// <summary>
        /// The constructor
        /// </summary>
        /// <param name="userMessage">Message that should be displayed to user before paused</param>
        public ShouldBePausedTask(string userMessage)
        {
            UserMessage = userMessage;
        }

        /// <summary>
        /// Called when it's time to execute this service.
        /// </summary>
        protected override void OnExecute()
        {
            // The user is notified before pausing so the message is visible while execution is
            // halted.
            ShowNotification(UserMessage);
            Pause();

            // After resuming, the execution status is checked so a stop or abort issued during the
            // pause takes effect.
            CheckExecutionStatus();
        }
    }
}
