// Added: a step of a recipe that runs one of two branches after a condition, written from the recipe builders.
using System;
using System.Collections.Generic;
using System.Linq;
using Applications.SciencesAppsShared.Sequencer.Core;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Sequencer.CompositeActivity
{
    public class ConditionalBranchSequence : INonFunctionalCompositeActivity
    {
        private Func<IEnumerable<ITask>> _whenTrue = Enumerable.Empty<ITask>;
        private Func<ITask> _whenFalse;

        /// <summary>The sequencer's conditional branch activity; a branch is built when it is first taken.</summary>
        public ITask Activity { get; }

        internal ConditionalBranchSequence(Func<bool> condition)
        {
            Activity = new ConditionalBranchActivity(
                new DeferredActivity(() => new SequenceActivity(_whenTrue().ToList())),
                new DeferredActivity(() => _whenFalse?.Invoke() ?? new SequenceActivity(new List<ITask>())),
                condition);
        }

        public ConditionalBranchSequence WhenTrue(Func<IEnumerable<ITask>> activities)
        {
            _whenTrue = activities;
            return this;
        }

        public ConditionalBranchSequence WhenFalse(Func<ITask> activity)
        {
            _whenFalse = activity;
            return this;
        }

        public void Execute()
        {
            Activity.Execute();
        }
    }
}
