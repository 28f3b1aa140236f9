// Stand-in for the task creation of the outside Rendario.Applications.Common.Tasks library's image acquisition task
// factory: a new acquisition task, which the caller gives its acquisition settings. The factory's contract stands in the
// services assembly, which knows no task, so the creation is joined to it here.
namespace Rendario.Applications.Common.Tasks
{
    public static class AcquireImageTaskFactoryExtensions
    {
        public static AcquireImageTask CreateAcquireImageTask(this IAcquireImageTaskFactory factory) => new AcquireImageTask();

        public static IAcquireImageTask CreateAcquireImageTask(this IAcquireImageTaskFactory factory, System.Action<AcquireImageTaskOptions> configure)
        {
            configure?.Invoke(new AcquireImageTaskOptions());
            return new AcquireImageTask();
        }

        public static IAcquireStemImageTask CreateAcquireStemImageTask(this IAcquireImageTaskFactory factory, System.Action<AcquireImageTaskOptions> configure)
        {
            configure?.Invoke(new AcquireImageTaskOptions());
            return new AcquireStemImageTask();
        }
    }
}
