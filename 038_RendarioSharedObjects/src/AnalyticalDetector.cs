/*
 * Carries the analytical detector values from an image's metadata as plain settable properties,
 * with no checks or derived values; the two strings are null when they are not set.
 */
using System;
using System.Drawing;
using Rendario.Common.Metadata;

namespace Rendario.SharedObjects
{
    /// <summary>
    /// An analytical (X-ray) detector as the metadata reports it; a null value was not reported.
    /// </summary>
    [Serializable]
    public class AnalyticalDetector
    {
        public string DetectorName { get; set; }

        public string DetectorType { get; set; }

        /// <summary>
        /// Point is a struct, so an unreported binning reads as (0, 0) rather than null.
        /// </summary>
        public Point Binning { get; set; }

        public double? AzimuthAngle { get; set; }

        public double? ElevationAngle { get; set; }

        public double? CollectionAngle { get; set; }

        public double? Dispersion { get; set; }

        public double? OffsetEnergy { get; set; }

        public double? ElectronicsNoise { get; set; }

        public double? PulseProcessTime { get; set; }

        public double? MixContribution { get; set; }

        public double? LiveTime { get; set; }

        public double? RealTime { get; set; }

        public double? InputCountRate { get; set; }

        public double? OutputCountRate { get; set; }

        /// <summary>
        /// Enabled and Inserted are nullable, so a reported false stays distinct from a value that
        /// was not reported.
        /// </summary>
        public bool? Enabled { get; set; }

        public bool? Inserted { get; set; }

        public ShutterState ShutterState { get; set; }
    }
}
