using System;
using Core.Shared.Interfaces.Property;

namespace CameraOffloadService.Interfaces.AcquisitionRun
{
    public class StartAcquisitionRunParameters5 : StartAcquisitionRunParameters3
    {
        /// <summary>
        /// Arbitrary metadata related to the acquisition run, and typically set in the prepare run. This could contain,
        /// for example, a caption of the image properties, the LongOps Cinnamon SessionInfo, camera settings, the 
        /// current values of MBC, Nanoprobe, EFTEM Diff, the metadata for the TEM optics design, etc. The camera
        /// offload service does not process or store the metadata, just passes it to the configured metadata service
        /// where one exists.
        /// </summary>
        public PropertyValue[] Metadata { get; set; } = Array.Empty<PropertyValue>();
    }
}
