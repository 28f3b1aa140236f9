/*
 * Records whether an offload failed, for which acquisition run, and why.
 */
namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Models
{
    public class OffloadError
    {
        public bool Failed { get; set; }

        public string AcquisitionRunId { get; set; }

        public string FailDescription { get; set; }

        public void Reset()
        {
            // Reset returns the record to a not-failed state with empty, non-null strings.
            Failed = false;
            AcquisitionRunId = string.Empty;
            FailDescription = string.Empty;
        }
    }
}
