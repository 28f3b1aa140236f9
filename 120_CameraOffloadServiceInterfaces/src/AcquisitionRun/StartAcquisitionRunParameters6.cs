/*
 * Sealed final start request; it adds the dataset activity id and the UseActivities switch,
 * matching AcquisitionRunModel6.
 */
namespace CameraOffloadService.Interfaces.AcquisitionRun
{
    public sealed class StartAcquisitionRunParameters6 : StartAcquisitionRunParameters5
    {
        public string DMPDatasetActivityId { get; set; }
        public bool UseActivities { get; set; }
    }
}
