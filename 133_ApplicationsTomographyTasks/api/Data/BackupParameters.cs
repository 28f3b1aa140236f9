// Added: the settings that the back-up activities keep for the restore activities, as their callers set and read them.
namespace Applications.Tomography.Tasks.Data
{
    public class BackupParameters : IBackupParameters
    {
        public double? Focus { get; set; }
        public double ExposureTime { get; set; }
    }
}
