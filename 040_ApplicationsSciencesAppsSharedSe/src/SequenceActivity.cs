/*
 * Executes a list of tasks one after another in list order; an exception from any task ends the
 * loop, so the tasks after it do not run.
 */
using System.Collections.Generic;
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.Sequencer.Core
{
    public class SequenceActivity : ICompositeActivity
    {
        private IList<ITask> Activities { get; }

        internal SequenceActivity(IList<ITask> activities)
        {
            Activities = activities;
        }

        public void Execute()
        {
            foreach (ITask act in Activities)
            {
                act.Execute();
            }
        }
    }
}
