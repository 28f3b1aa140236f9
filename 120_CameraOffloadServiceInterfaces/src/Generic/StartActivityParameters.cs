using Core.Shared.Interfaces.Property;
using System;

namespace CameraOffloadService.Interfaces.Generic
{
    /// <summary>
    /// Data model with the parameters required to start an activity.
    /// </summary>
    public class StartActivityParameters
    {
        /// <summary>
        /// The user defined name given to the runtime activity.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The user defined description given to the runtime activity.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Get the metadata associated to the activity.
        /// </summary>
        public PropertyValue2[] Metadata { get; set; } = Array.Empty<PropertyValue2>();
    }
}
