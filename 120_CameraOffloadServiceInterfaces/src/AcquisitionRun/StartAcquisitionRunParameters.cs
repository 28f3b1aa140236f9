/*
 * Request to start an acquisition run, carrying the run id, the DMP dataset id and access token,
 * and switches for starting a DMP job and for quality monitoring.
 */
using CameraOffloadService.Interfaces.Generic;

namespace CameraOffloadService.Interfaces.AcquisitionRun
{
    public class StartAcquisitionRunParameters : StartRunParameters
    {
        public bool StartJobAtDMP { get; set; }
        public string DMPDatasetId { get; set; }
        public bool DMPEnableQualityMonitoring { get; set; }
        public string DMPAccessToken { get; set; }
        public string AcquisitionRunId { get; set; }
    }
}
