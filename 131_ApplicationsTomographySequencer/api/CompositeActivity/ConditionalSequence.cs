// Added: a step of a recipe that runs its body only when all its run conditions hold, written from the recipe builders.
using System;
using System.Collections.Generic;
using System.Linq;
using Applications.SciencesAppsShared.Sequencer.Core;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Sequencer.CompositeActivity
{
    public class ConditionalSequence : INonFunctionalCompositeActivity
    {
        private readonly List<Func<bool>> _runConditions = new List<Func<bool>>();
        private Func<ITask> _body;

        /// <summary>The sequencer's conditional activity; its body is built when the conditions first hold.</summary>
        public ITask Activity { get; }

        internal ConditionalSequence()
        {
            Activity = new ConditionalActivity(new DeferredActivity(() => _body()),
                () => _body != null && _runConditions.All(condition => condition()));
        }

        /// <summary>Adds a condition, evaluated each time the step runs.</summary>
        public ConditionalSequence WithRunCondition(Func<bool> runCondition)
        {
            _runConditions.Add(runCondition);
            return this;
        }

        public ConditionalSequence WithBody(Func<ITask> body)
        {
            _body = body;
            return this;
        }

        public void Execute()
        {
            Activity.Execute();
        }
    }
}
