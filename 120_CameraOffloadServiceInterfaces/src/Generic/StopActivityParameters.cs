using Core.Shared.Interfaces.Property;
using System;

namespace CameraOffloadService.Interfaces.Generic
{
    /// <summary>
    /// Data model with the parameters required to stop an activity.
    /// </summary>
    public class StopActivityParameters
    {
        /// <summary>
        /// Whether the whole activity has succeeded or not.
        /// </summary>
        public bool Succeeded { get; set; }

        /// <summary>
        /// The reason for a failed activity.
        /// </summary>
        public string FailureReason { get; set; }

        /// <summary>
        /// Get the metadata associated to the activity.
        /// </summary>
        public PropertyValue2[] Metadata { get; set; } = Array.Empty<PropertyValue2>();
    }
}
