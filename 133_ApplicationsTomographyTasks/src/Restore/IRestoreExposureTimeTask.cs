/*
 * Task contract holding an exposure time and the helper used to update exposure time.
 */
using Applications.Tomography.Tasks.Util;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.Restore
{
    public interface IRestoreExposureTimeTask : ITask
    {
        double ExposureTime { get; set; }
        IUpdateExposureTimeHelper UpdateExposureTimeHelper { get; set; }
    }
}
