// Added: a step of a recipe with its exception handling, finally step and title, written from the recipe builders.
using System;
using Applications.SciencesAppsShared.Sequencer.Core;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Sequencer.CompositeActivity
{
    /// <summary>
    /// Runs its activity; each With… wraps what is built so far, so the handlers act in the order
    /// they are added.
    /// </summary>
    public class RecipeSequence : INonFunctionalCompositeActivity
    {
        private static readonly LogMessage Log = new LogMessage("Tomography.Sequencer", typeof(RecipeSequence));

        public ITask Activity { get; private set; }

        public string DebugTitle { get; private set; }

        internal RecipeSequence(ITask activity)
        {
            Activity = activity;
        }

        /// <summary>Runs the action when the sequence fails with <typeparamref name="TException"/>; the exception goes on.</summary>
        public RecipeSequence WithOnException<TException>(Action action) where TException : Exception
        {
            Activity = new CatchAndRethrowActivity<TException>(Activity, exception => action(), null);
            return this;
        }

        /// <summary>Runs the action when the sequence fails with <typeparamref name="TException"/> but not <typeparamref name="TExcluded"/>; the exception goes on.</summary>
        public RecipeSequence WithOnExceptionExcluding<TException, TExcluded>(Action action)
            where TException : Exception where TExcluded : Exception
        {
            return WithOnExceptionExcluding<TException, TExcluded>(exception => action());
        }

        public RecipeSequence WithOnExceptionExcluding<TException, TExcluded>(Action<TException> action)
            where TException : Exception where TExcluded : Exception
        {
            Activity = new CatchAndRethrowActivity<TException>(Activity, action, typeof(TExcluded));
            return this;
        }

        /// <summary>The given step runs after the sequence, whether it succeeds, fails or is stopped.</summary>
        public RecipeSequence WithFinally(ITask finallyActivity)
        {
            Activity = new TryFinallyActivity(Activity, finallyActivity);
            return this;
        }

        public RecipeSequence WithDebugTitle(string debugTitle)
        {
            DebugTitle = debugTitle;
            return this;
        }

        public void Execute()
        {
            Log.Developer2.Information(nameof(Execute), $"{DebugTitle} starting.");
            Activity.Execute();
            Log.Developer2.Information(nameof(Execute), $"{DebugTitle} finished.");
        }
    }
}
