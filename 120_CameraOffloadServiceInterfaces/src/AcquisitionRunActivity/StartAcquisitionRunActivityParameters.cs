/*
 * Request to start an activity within an acquisition run, carrying a type name, an activity id, a
 * RegisterAtDMP switch and the parent DMP activity id.
 */
using CameraOffloadService.Interfaces.Generic;

namespace CameraOffloadService.Interfaces.AcquisitionRunActivity
{
    public class StartAcquisitionRunActivityParameters : StartActivityParameters
    {
        public string AcquisitionRunId { get; set; }
        public bool RegisterAtDMP { get; set; }
        public string TypeName { get; set; }
        public string ParentDMPActivityId { get; set; }
        public string AcquisitionRunActivityId { get; set; }
    }
}
