// Added: the settings that the backup activities keep for the restore activities, written from their callers.
namespace Applications.Tomography.Tasks.Data
{
    public interface IBackupParameters
    {
        double? Focus { get; set; }
        double ExposureTime { get; set; }
    }
}
