// Added: an activity that schedules its own steps instead of being executed at once, written from its implementers.
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.TaskScheduling
{
    public interface ICustomScheduleTask : ITask
    {
        void Schedule(ITomoTaskScheduler scheduler, IActivityBuilderController builderController);
    }
}
