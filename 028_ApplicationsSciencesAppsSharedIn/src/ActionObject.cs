namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    using System;

    /// <summary>
    /// Wraps an action which should be executed with using statement. The dispose method will be executed automatically.
    /// </summary>
    public class ActionObject : IDisposable
    {
        /// <summary>
        /// Gets the action to execute.
        /// </summary>
        private Action DisposeAction { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActionObject"/> class.
        /// </summary>
        /// <param name="creationAction">The action to execute on constructor.</param>
        /// <param name="disposeAction">The action to execute on dispose.</param>
        public ActionObject(Action creationAction, Action disposeAction)
        {
            // Stored before the creation action runs; if that action throws, the constructor fails
            // and no instance exists, so the dispose action never runs.
            this.DisposeAction = disposeAction;
            creationAction?.Invoke();
        }

        /// <summary>
        /// Implements IDisposable.
        /// </summary>
        public void Dispose() => this.DisposeAction?.Invoke();
    }
}
