using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.Tasks
{
    /// <summary>
    /// Makes the task that flashes a cold field emission gun.
    /// </summary>
    public interface ICfegFlashingTaskFactory
    {
        ITask CreateCfegFlashingTask();
    }
}
