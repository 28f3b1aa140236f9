/*
 * Inputs the distributed-dose activity sets on its task before running it.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.CheckAndNotify
{
    public interface ICheckAndNotifyDistributedDoseIfEnabledTask : IControllableTask
    {
        bool DistributedDoseEnabled { get; set; }
        double DistributedDoseFactor { get; set; }
    }
}
