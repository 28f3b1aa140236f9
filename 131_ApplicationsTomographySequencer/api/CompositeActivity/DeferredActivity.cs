// Added: a step of a recipe that is built when it first runs, for the bodies that the recipe builders hand in as functions.
using System;
using Applications.SciencesAppsShared.Sequencer.Core;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Sequencer.CompositeActivity
{
    internal class DeferredActivity : INonFunctionalCompositeActivity
    {
        private readonly Func<ITask> _build;

        /// <summary>The built activity; null until the step first runs.</summary>
        public ITask Activity { get; private set; }

        internal DeferredActivity(Func<ITask> build)
        {
            _build = build;
        }

        public void Execute()
        {
            if (Activity == null)
            {
                Activity = _build();
            }
            Activity.Execute();
        }
    }
}
