/*
 * Copies a metadata analytical detector into a new SharedObjects.AnalyticalDetector, one property
 * at a time. Optional float and bool wrappers pass through the two GetValueFromOptionalProperty
 * overloads. These turn a null wrapper, or one without a value, into null. The input and output
 * count rates then also pass through ValidateCountRate. Binning, name and type get their own
 * handling, and shutter state is left to DetectorsConverter.ToShutterState. The input object
 * itself must be non-null, because every property is read from it directly.
 */
using System;
using System.Linq;
using Rendario.Common.gen.Metadata;
using Rendario.Common.Metadata;
using Rendario.Common.Metadata.MetadataQuantifiedConverters;
using RendarioDrawing = System.Drawing;

namespace Rendario.Applications.Common.Types
{
    public static class AnalyticalDetectorExtensions
    {
        /// <summary>
        /// Creates a C# implementation of IAnalyticalDetector from the COM implementation.
        /// </summary>
        /// <param name="metadataAnalyticalDetector">Assumed to be non-null, but null properties are handled.</param>
        public static SharedObjects.AnalyticalDetector FromMetadataDetector(IAnalyticalDetector metadataAnalyticalDetector)
        {
            // Missing binning becomes Point(0,0) rather than null. An empty detector name becomes
            // null, so an empty name and a missing name end up looking the same.
            SharedObjects.AnalyticalDetector result = new SharedObjects.AnalyticalDetector
            {
                AzimuthAngle = GetValueFromOptionalProperty(metadataAnalyticalDetector.AzimuthAngle),
                CollectionAngle = GetValueFromOptionalProperty(metadataAnalyticalDetector.CollectionAngle),
                Binning = (metadataAnalyticalDetector.Binning.HasValue) ? new RendarioDrawing.Point(Convert.ToInt32(metadataAnalyticalDetector.Binning.Value.width), Convert.ToInt32(metadataAnalyticalDetector.Binning.Value.height)) : new RendarioDrawing.Point(),
                DetectorName = (string.IsNullOrEmpty(metadataAnalyticalDetector.DetectorName)) ? null : metadataAnalyticalDetector.DetectorName,
                DetectorType = (metadataAnalyticalDetector.DetectorType.HasValue) ? metadataAnalyticalDetector.DetectorType.Value : null,
                Dispersion = GetValueFromOptionalProperty(metadataAnalyticalDetector.Dispersion),
                ElectronicsNoise = GetValueFromOptionalProperty(metadataAnalyticalDetector.ElectronicsNoise),
                ElevationAngle = GetValueFromOptionalProperty(metadataAnalyticalDetector.ElevationAngle),
                Enabled = GetValueFromOptionalProperty(metadataAnalyticalDetector.Enabled),
                InputCountRate = ValidateCountRate(GetValueFromOptionalProperty(metadataAnalyticalDetector.InputCountRate)),
                Inserted = GetValueFromOptionalProperty(metadataAnalyticalDetector.Inserted),
                LiveTime = GetValueFromOptionalProperty(metadataAnalyticalDetector.LiveTime),
                MixContribution = GetValueFromOptionalProperty(metadataAnalyticalDetector.MixContribution),
                OffsetEnergy = GetValueFromOptionalProperty(metadataAnalyticalDetector.OffsetEnergy),
                OutputCountRate = ValidateCountRate(GetValueFromOptionalProperty(metadataAnalyticalDetector.OutputCountRate)),
                PulseProcessTime = GetValueFromOptionalProperty(metadataAnalyticalDetector.PulseProcessTime),
                RealTime = GetValueFromOptionalProperty(metadataAnalyticalDetector.RealTime),
                ShutterState = Rendario.Common.Metadata.MetadataQuantifiedConverters.FromComMetadata.DetectorsConverter.ToShutterState(metadataAnalyticalDetector.ShutterState)
            };
            return result;
        }

        /// <summary>
        /// Overload resolution on the wrapper type picks either this version or the bool version. A
        /// null wrapper and a wrapper with HasValue false both give null.
        /// </summary>
        private static double? GetValueFromOptionalProperty(Rendario.Common.gen.OptionalFloat optionalFloat)
        {
            return (optionalFloat == null || optionalFloat.HasValue == false) ? (double?)null : optionalFloat.Value;
        }

        private static bool? GetValueFromOptionalProperty(Rendario.Common.gen.OptionalBool optionalBool)
        {
            return (optionalBool == null || optionalBool.HasValue == false) ? (bool?)null : optionalBool.Value;
        }

        /// <summary>
        /// Validate counts are positive when assigning rates transmitted from Spirit;
        /// a -1.0 was needed to determine if hz rates were supported, we just use null values here.
        /// </summary>
        private static double? ValidateCountRate(double? valueFromDetector)
        {
            // Only negative values are cleared. For example, -1.0 becomes null, while 0.0, 2500.0
            // and null pass through unchanged.
            if (valueFromDetector != null && valueFromDetector < 0.0)
            {
                valueFromDetector = null;
            }
            return valueFromDetector;
        }

    }
    
}
