using System;
using System.Drawing;

namespace Rendario.SharedObjects
{
    /// <summary>
    /// The scan settings of a STEM acquisition.
    /// </summary>
    [Serializable]
    public class ScanSettings
    {
        public Size Resolution { get; set; }

        public Rectangle ScanArea { get; set; }

        /// <summary>
        /// The part of the scan area that is scanned, or null for all of it.
        /// </summary>
        public Rectangle? ReducedArea { get; set; }

        public double DwellTime { get; set; }

        public double ScanRotation { get; set; }
    }
}
