using Core.Shared.Interfaces.Property;
using System;

namespace CameraOffloadService.Interfaces.Generic
{
    /// <summary>
    /// Data model with information about an activity.
    /// </summary>
    public class ActivityModel
    {
        /// <summary>
        /// Get the user defined type name given to the activity.
        /// </summary>
        public string TypeName { get; set; }

        /// <summary>
        /// Get the user defined name given to the activity.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Get the user defined description given to the activity.
        /// </summary>
        public string Description { get; set; }


        /// <summary>
        /// Get the time the activity started Starting state (in UTC).
        /// </summary>
        public DateTime StartingAtUtc { get; set; }

        /// <summary>
        /// Get the time the activity started acquiring (in UTC).
        /// </summary>
        public DateTime StartedAtUtc { get; set; }

        /// <summary>
        /// Get the time the activity started Stopping state (in UTC).
        /// </summary>
        public DateTime StoppingAtUtc { get; set; }

        /// <summary>
        /// Get the time the activity acquiring stopped (in UTC).
        /// </summary>
        public DateTime StoppedAtUtc { get; set; }

        /// <summary>
        /// Get the time at which this activity was last updated (in UTC).
        /// </summary>
        public DateTime LastUpdatedAtUtc { get; set; }

        /// <summary>
        /// Get the start activity metadata.
        /// </summary>
        public PropertyValue2[] StartActivityMetadata { get; set; } = Array.Empty<PropertyValue2>();

        /// <summary>
        /// Get the stop activity metadata.
        /// </summary>
        public PropertyValue2[] StopActivityMetadata { get; set; } = Array.Empty<PropertyValue2>();
    }
}
