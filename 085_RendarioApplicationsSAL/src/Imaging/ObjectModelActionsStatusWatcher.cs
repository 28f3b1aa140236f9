using System;
using System.Collections.Generic;
using System.Threading;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// Subscribes to object model actions and counts how many reached a final state (finished,
    /// error, cancelled or aborted); dispose it to detach the handlers.
    /// </summary>
    internal class ObjectModelActionsStatusWatcher : IDisposable
    {
        private readonly List<int> errors = new List<int>();
        private readonly List<Infrastructure.ObjectModelAction> watchedActions = new List<Infrastructure.ObjectModelAction>();

        /// <summary>
        /// Changed with Interlocked because the action events may be raised on other threads.
        /// </summary>
        private int completedActions = 0;

        /// <summary>
        /// Gets a value indicating whether any frame-producing action has been aborted.
        /// </summary>
        /// <value><c>true</c> if any frame-producing action has been aborted; otherwise, <c>false</c>.</value>
        public bool AnyAborted { get; private set; }

        /// <summary>
        /// Gets a value indicating whether any frame-producing action has failed.
        /// </summary>
        /// <value><c>true</c> if any frame-producing action has failed; otherwise, <c>false</c>.</value>
        public bool AnyFailed { get; private set; }

        /// <summary>Gets the error codes associated with any failed frame-producing actions.</summary>
        /// <value>The collection of error codes.</value>
        public IReadOnlyCollection<int> ErrorCodes
        {
            get { return this.errors; }
        }

        /// <summary>
        /// Gets a value indicating whether any frame-producing action has been cancelled.
        /// </summary>
        /// <value><c>true</c> if any frame-producing action has been cancelled; otherwise, <c>false</c>.</value>
        public bool AnyCancelled { get; private set; }

        /// <summary>Gets a value indicating whether all the monitored actions are complete.</summary>
        /// <value><c>true</c> if all the monitored actions are complete; otherwise, <c>false</c>.</value>
        public bool AllFinished
        {
            // True also when nothing is watched, since both counts are zero; an action that raises
            // more than one final event would be counted twice.
            get { return this.watchedActions.Count == this.completedActions; }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Handlers are attached before the action is added to the list, so an action that ends at
        /// once is still counted.
        /// </summary>
        public void Watch(Infrastructure.ObjectModelAction action)
        {
            action.Finished += this.CompleteFrameAction_OnFinished;
            action.Error += this.CompleteFrameAction_OnError;
            action.Cancelled += this.CompleteFrameAction_OnCancelled;
            action.Aborted += this.CompleteFrameAction_OnAborted;
            this.watchedActions.Add(action);
        }

        private void CompleteFrameAction_OnAborted(object sender, EventArgs e)
        {
            this.AnyAborted = true;
            Interlocked.Increment(ref this.completedActions);
        }

        private void CompleteFrameAction_OnCancelled(object sender, EventArgs e)
        {
            this.AnyCancelled = true;
            Interlocked.Increment(ref this.completedActions);
        }

        /// <summary>
        /// The error code is kept so callers can report the reason for the failure.
        /// </summary>
        private void CompleteFrameAction_OnError(object sender, EventArgs<int> e)
        {
            this.AnyFailed = true;
            this.errors.Add(e.Data);
            Interlocked.Increment(ref this.completedActions);
        }

        private void CompleteFrameAction_OnFinished(object sender, EventArgs e)
        {
            Interlocked.Increment(ref this.completedActions);
        }

        /// <summary>
        /// Only detaches the handlers; the watched list is kept, so AllFinished still reads the
        /// same after disposal.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }

            foreach (Infrastructure.ObjectModelAction action in this.watchedActions)
            {
                action.Finished -= this.CompleteFrameAction_OnFinished;
                action.Error -= this.CompleteFrameAction_OnError;
                action.Cancelled -= this.CompleteFrameAction_OnCancelled;
                action.Aborted -= this.CompleteFrameAction_OnAborted;
            }
        }
    }
}
