/*
 * Sealed stop request naming the acquisition run and the activity by id, alongside the id argument
 * of StopAcquisitionRunActivityAsync.
 */
using CameraOffloadService.Interfaces.Generic;

namespace CameraOffloadService.Interfaces.AcquisitionRunActivity
{
    public sealed class StopAcquisitionRunActivityParameters : StopActivityParameters
    {
        public string AcquisitionRunId { get; set; }
        public string AcquisitionRunActivityId { get; set; }
    }
}
