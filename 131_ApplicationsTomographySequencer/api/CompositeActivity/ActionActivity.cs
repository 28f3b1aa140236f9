// Added: a step of a recipe that runs an action of the recipe builder, written from its callers.
using System;
using System.ComponentModel;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Sequencer.CompositeActivity
{
    [Description("Action")]
    internal class ActionActivity : ITask
    {
        private readonly Action _action;

        internal ActionActivity(Action action)
        {
            _action = action ?? throw new ArgumentNullException(nameof(action));
        }

        public void Execute()
        {
            _action();
        }
    }
}
