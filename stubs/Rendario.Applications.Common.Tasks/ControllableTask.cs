// Stand-in for ControllableTask of the outside Rendario.Applications.Common.Tasks library: a controllable task that runs
// no sub-tasks, with the stop, pause and resume of ControllableCompositeTask; a task that is not pausable ignores Pause.
namespace Rendario.Applications.Common.Tasks
{
    public abstract class ControllableTask : ControllableCompositeTask
    {
        public virtual bool IsPausable => true;

        public override void Pause()
        {
            if (IsPausable)
            {
                base.Pause();
            }
        }
    }
}
