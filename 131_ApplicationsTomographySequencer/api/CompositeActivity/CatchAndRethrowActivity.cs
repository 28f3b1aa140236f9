// Added: the exception handler of a recipe sequence, written from the recipe builders' handlers.
using System;
using Applications.SciencesAppsShared.Sequencer.Core;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Sequencer.CompositeActivity
{
    /// <summary>
    /// Runs the action on a failure of the given type (and not of the excluded type), then lets
    /// the exception go on.
    /// </summary>
    internal class CatchAndRethrowActivity<TException> : INonFunctionalCompositeActivity where TException : Exception
    {
        private readonly Action<TException> _action;
        private readonly Type _excluded;

        public ITask Activity { get; }

        internal CatchAndRethrowActivity(ITask activity, Action<TException> action, Type excluded)
        {
            Activity = activity;
            _action = action;
            _excluded = excluded;
        }

        public void Execute()
        {
            try
            {
                Activity.Execute();
            }
            catch (TException exception) when (_excluded == null || !_excluded.IsInstanceOfType(exception))
            {
                _action(exception);
                throw;
            }
        }
    }
}
