// Added: the services that the tomography's own acquisition tasks hand their images and scans to, written from those tasks.
// Both are handed in by the tomography host with its other services (TomoActivityServices): the tilt axis metadata that
// the host writes into an image, and the STEM scan engine's dynamic focus, which the host's instrument drives.
using System;
using Rendario.SharedObjects;

namespace Applications.Tomography.Tasks.AcquireImage
{
    public interface ITiltAxisMetadataCalculator
    {
        /// <summary>Writes the tilt axis of the image's acquisition into the image's metadata (its angle under TiltAxisMetadataExtensions.TiltAxisAngleImodConventionKey).</summary>
        void AddTiltAxisMetadata(MicroscopeImage image);
    }

    public interface IDynamicFocusFactory
    {
        /// <summary>Focuses each scan line of the coming STEM scans by the tilt, scaled by the factor, until the result is disposed.</summary>
        IDisposable EnableDynamicFocus(Optics optics, Acquisition acquisition, double factor);
    }
}
