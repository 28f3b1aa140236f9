/*
 * Adds a DMP processor list to the start request, empty rather than null by default.
 */
using System;

namespace CameraOffloadService.Interfaces.AcquisitionRun
{
    public class StartAcquisitionRunParameters3 : StartAcquisitionRunParameters2
    {
        public string[] DMPProcessors { get; set; } = Array.Empty<string>();
    }
}
