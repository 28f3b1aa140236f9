namespace Applications.Tomography.Tasks
{
    using Rendario.Applications.Common.Tasks;

    /// <summary>
    /// Pause current flow untill resume decision is received.
    /// </summary>
    public class PauseActivity : ControllableCompositeTask
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="PauseActivity"/> class.
        /// </summary>
        /// <param name="userMessage">The message that is displayed before the flow pauses.</param>

        public PauseActivity(string userMessage)
        {
            this.UserMessage = userMessage;
        }

        private string UserMessage { get; }
 
        protected override void OnExecute()
        {
            // Shows the notification first so the operator sees the reason. The status check after
            // resume lets a stop requested during the pause take effect.
            this.ShowNotification(this.UserMessage);
            this.Pause();
            this.CheckExecutionStatus();
         }
    }
}
