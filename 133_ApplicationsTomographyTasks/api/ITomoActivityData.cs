// Added: the data that the activities of a tomography acquisition share, written from its callers.
using Applications.Tomography.Tasks.Data;

namespace Applications.Tomography.Tasks.Data
{
    public interface ITomoActivityData
    {
        ISessionParameters SessionParameters { get; }
        ITiltSchemeParameters TiltSchemeParameters { get; }
        IBatchParameters BatchParameters { get; }
        IBackupParameters BackupParameters { get; }
        IOffloadingData OffloadingData { get; }
        ILastTiltData LastTiltData { get; }
        IEdsParameters EdsParameters { get; }
        ITileSetParameters TileSetParameters { get; }
        IHolderCalibrationParameters HolderCalibrationParameters { get; }
    }
}
