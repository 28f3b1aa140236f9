/*
 * Tracks how a group of object model actions end. Watch subscribes to each action's Finished,
 * Error, Cancelled and Aborted events and records the action. Each of those events increments one
 * shared counter, and AllFinished compares that counter with the number of watched actions. Error,
 * Cancelled and Aborted also set flags, and errors keep their codes. Dispose removes the handlers
 * from every watched action.
 */
using Rendario.Applications.SAL.Infrastructure;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Rendario.Applications.SAL.Imaging
{
    internal class ObjectModelActionsStatusWatcher : IDisposable
    {
        /// <summary>
        /// Incremented atomically with Interlocked, so events handled at the same time do not lose
        /// counts.
        /// </summary>
        private int completedActions;

        private readonly List<int> errors = new List<int>();
        private readonly List<ObjectModelAction> watchedActions = new List<ObjectModelAction>();

        public bool AnyAborted { get; private set; }

        public bool AnyFailed { get; private set; }

        public IReadOnlyCollection<int> ErrorCodes { get { return this.errors; } }

        public bool AnyCancelled { get; private set; }

        /// <summary>
        /// Also true when no action is watched (0 == 0). An action counts as done on any of the
        /// four events.
        /// </summary>
        public bool AllFinished { get { return this.watchedActions.Count == this.completedActions; } }


        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Call this before the action can end: events raised before subscription are not counted,
        /// and AllFinished would then never become true.
        /// </summary>
        public void Watch(ObjectModelAction action)
        {
            action.Finished += this.CompleteFrameAction_OnFinished;
            action.Error += this.CompleteFrameAction_OnError;
            action.Cancelled += this.CompleteFrameAction_OnCancelled;
            action.Aborted += this.CompleteFrameAction_OnAborted;
            this.watchedActions.Add(action);
        }

        private void CompleteFrameAction_OnAborted(object sender, System.EventArgs e)
        {
            this.AnyAborted = true;
            Interlocked.Increment(ref this.completedActions);
        }

        private void CompleteFrameAction_OnCancelled(object sender, System.EventArgs e)
        {
            this.AnyCancelled = true;
            Interlocked.Increment(ref this.completedActions);
        }

        private void CompleteFrameAction_OnError(object sender, EventArgs<int> e)
        {
            this.AnyFailed = true;
            // The error code from the event data is kept in arrival order.
            this.errors.Add(e.Data);
            Interlocked.Increment(ref this.completedActions);
        }

        private void CompleteFrameAction_OnFinished(object sender, System.EventArgs e)
        {
            Interlocked.Increment(ref this.completedActions);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only Dispose() passes true; with false, no handler is removed.
            if (!disposing)
                return;

            foreach (var action in this.watchedActions)
            {
                action.Finished -= this.CompleteFrameAction_OnFinished;
                action.Error -= this.CompleteFrameAction_OnError;
                action.Cancelled -= this.CompleteFrameAction_OnCancelled;
                action.Aborted -= this.CompleteFrameAction_OnAborted;
            }
        }
    }
}
