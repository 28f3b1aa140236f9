/*
 * Manual interrupt task that is also an image source. It carries acquisition and optics settings,
 * a description and a defocus, and exposes a pause-check task read-only.
 */
using Applications.Tomography.Tasks.Util;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.Manual
{
    public interface IManualInterruptTask : ITask, IImageSource
    {
        Rendario.SharedObjects.Acquisition AcquisitionSettings { get; set; }
        Rendario.SharedObjects.Optics OpticsSettings { get; set; }
        string TaskDescription { get; set; }
        double Defocus { get; set; }
        IShouldBePausedTask ShouldBePausedTask { get; }
    }
}
