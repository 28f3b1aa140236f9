/*
 * Inputs the exposure-time activity sets on its task before running it: the enabled switch and the
 * intensity ratio.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.CheckAndNotify
{
    public interface ICheckAndNotifyExposureTimeAdjustmentIfEnabledTask : IControllableTask
    {
        bool ExposureTimeAdjustEnabled { get; set; }
        double IntensityRatio { get; set; }
    }
}
