// Added: the tilt axis angle that ITiltAxisMetadataCalculator writes into an image's metadata, in IMOD's convention
// (degrees), under one key, and its reading by the EDS image activity.
using System;
using System.Collections.Generic;

namespace Applications.Tomography.Tasks.AcquireImage
{
    public static class TiltAxisMetadataExtensions
    {
        public const string TiltAxisAngleImodConventionKey = "TiltAxisAngleImodConvention";

        public static double GetTiltAxisAngleImodConvention(this IDictionary<string, object> customData)
        {
            return Convert.ToDouble(customData[TiltAxisAngleImodConventionKey]);
        }
    }
}
