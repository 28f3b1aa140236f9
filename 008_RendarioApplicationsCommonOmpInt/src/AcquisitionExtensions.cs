using System;
using System.Collections.Generic;
using System.Linq;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// Reads camera settings out of the shared acquisition settings.
    /// </summary>
    public static class AcquisitionExtensions
    {
        /// <summary>
        /// The key of the camera specific input that names a shuttering mode.
        /// </summary>
        public const string ShutteringModeKey = "ShutteringMode";

        /// <summary>
        /// The shuttering mode that the shared settings ask for when it is one of the supported
        /// modes; otherwise the current mode.
        /// </summary>
        public static ShutteringMode OverwriteShutteringMode(this Acquisition acquisition, ShutteringMode current, IEnumerable<ShutteringMode> supported)
        {
            object requested = null;
            if (acquisition?.Camera?.CameraSpecificInput?.TryGetValue(ShutteringModeKey, out requested) != true)
            {
                return current;
            }

            return Enum.TryParse(requested?.ToString(), out ShutteringMode mode) && supported.Contains(mode) ? mode : current;
        }
    }
}
