/*
 * Task contract holding an exposure time together with a set of backup parameters.
 */
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.BackUp
{
    public interface IBackUpExposureTimeTask : ITask
    {
        IBackupParameters BackupParameters { get; set; }

        double ExposureTime { get; set; }
    }
}
