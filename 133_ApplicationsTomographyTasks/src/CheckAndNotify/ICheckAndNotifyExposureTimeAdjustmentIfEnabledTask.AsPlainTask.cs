/*
 * Task contract carrying whether exposure time adjustment is enabled and an intensity ratio.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.CheckAndNotify
{
    public interface ICheckAndNotifyExposureTimeAdjustmentIfEnabledTask : ITask
    {
        bool ExposureTimeAdjustEnabled { get; set; }
        double IntensityRatio { get; set; }
    }
}
