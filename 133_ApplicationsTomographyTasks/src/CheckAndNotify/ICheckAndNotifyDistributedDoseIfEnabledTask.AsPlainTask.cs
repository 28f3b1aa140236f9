/*
 * Task contract carrying whether distributed dose is enabled and the distributed dose factor.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.CheckAndNotify
{
    public interface ICheckAndNotifyDistributedDoseIfEnabledTask : ITask
    {
         bool DistributedDoseEnabled { get; set; }
         double DistributedDoseFactor { get; set; }
    }
}
