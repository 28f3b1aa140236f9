/*
 * Task contract holding an acquired image and whether it was taken in low dose mode.
 */
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace Applications.Tomography.Tasks
{
    public interface ICompareAcquiredImageSettingsWithCurrentSettingsTask : ITask
    {
        bool AcquiredImageLowDoseMode { get; set; }

        MicroscopeImage AcquiredImage { get; set; }
    }
}
