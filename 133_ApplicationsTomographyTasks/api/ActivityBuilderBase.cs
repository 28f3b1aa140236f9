// Added: the base of the activity builders, written from its callers (the builders of this
// assembly and the recipe library of Applications.Tomography.Sequencer).
using Applications.Tomography.Tasks.Data;
using Microsoft.Practices.Unity;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    /// Builds one activity: first the task it runs, then the activity around that task.
    /// </summary>
    public abstract class ActivityBuilderBase
    {
        protected ActivityBuilderBase()
        {
        }

        protected ActivityBuilderBase(IUnityContainer serviceProvider)
        {
            ServiceProvider = serviceProvider;
        }

        public ITomoActivityData TomoActivityData { get; set; }

        public ITomoActivityServices TomoActivityServices { get; set; }

        /// <summary>The container that the builder resolves the services of its activity from.</summary>
        public IUnityContainer ServiceProvider { get; set; }

        public abstract ITask BuildTask();

        public abstract ITask BuildActivity(ITask task);

        /// <summary>Builds the task, then the activity that runs it.</summary>
        public ITask Build() => BuildActivity(BuildTask());
    }
}
