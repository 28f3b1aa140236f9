/*
 * Groups the camera, the scanning detector and the scan settings of one image; the copy
 * constructor puts newly built objects in place of each part of the source that is set.
 */
using System;

namespace Rendario.SharedObjects
{
    /// <summary>
    /// The acquisition section of <see cref="MicroscopeData"/>: the camera or the scanning detector that took the image.
    /// </summary>
    [Serializable]
    public class Acquisition
    {
        public Acquisition()
        {
        }

        /// <summary>
        /// A null other keeps the defaults: no camera, and empty detector and settings. A null part
        /// of other also keeps its default, so a copy gets a fresh ScanningDetector even where the
        /// source has none.
        /// </summary>
        public Acquisition(Acquisition other)
        {
            if (other?.Camera != null)
            {
                Camera = new Camera(other.Camera);
            }

            if (other?.ScanningDetector != null)
            {
                // Only the four listed properties are carried over; any other property of the
                // detector keeps its default.
                ScanningDetector = new ScanningDetector { Name = other.ScanningDetector.Name, DetectorType = other.ScanningDetector.DetectorType, Gain = other.ScanningDetector.Gain, Offset = other.ScanningDetector.Offset };
            }

            if (other?.ScanSettings != null)
            {
                ScanSettings = new ScanSettings { Resolution = other.ScanSettings.Resolution, ScanArea = other.ScanSettings.ScanArea, ReducedArea = other.ScanSettings.ReducedArea, DwellTime = other.ScanSettings.DwellTime, ScanRotation = other.ScanSettings.ScanRotation };
            }
        }

        /// <summary>
        /// Camera starts null, while the other two start as new instances.
        /// </summary>
        public Camera Camera { get; set; }

        public ScanningDetector ScanningDetector { get; set; } = new ScanningDetector();

        public ScanSettings ScanSettings { get; set; } = new ScanSettings();
    }
}
