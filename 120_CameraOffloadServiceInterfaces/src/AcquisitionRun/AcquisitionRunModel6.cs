/*
 * Adds activity tracking to the acquisition run model: a dataset activity id, the UseActivities
 * switch, and activity counts for each state that parallel the offload counts.
 */
namespace CameraOffloadService.Interfaces.AcquisitionRun
{
    public class AcquisitionRunModel6 : AcquisitionRunModel5
    {
        public string DMPDatasetActivityId { get; set; }
        public bool UseActivities { get; set; }
        public uint NrOfInProgressActivities { get; set; }
        public uint NrOfFinishedActivities { get; set; }
        public uint NrOfFailedActivities { get; set; }
        public uint NrOfStaleActivities { get; set; }
    }
}
