/*
 * Adds a list of DMP processors to the run model, defaulting to an empty array, not null.
 */
using System;

namespace CameraOffloadService.Interfaces.AcquisitionRun
{
    public class AcquisitionRunModel3 : AcquisitionRunModel
    {
        public string[] DMPProcessors { get; set; } = Array.Empty<string>();
    }
}
