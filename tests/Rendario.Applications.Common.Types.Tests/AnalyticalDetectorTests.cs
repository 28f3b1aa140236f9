/*
 * Feeds a hand-built metadata detector through FromMetadataDetector and checks how each optional
 * value maps. A present value is copied, and an absent or null optional becomes null. A negative
 * count rate also becomes null, while zero is kept. The small stub types fix each value, so the
 * property's case depends on which stub it holds, or on whether it holds none.
 */
using Rendario.Common.gen;
using Rendario.Common.gen.Metadata;
using Rendario.Common.Metadata;
using Xunit;

namespace Rendario.Applications.Common.Types.Tests
{
    public class AnalyticalDetectorTests
    {
        private sealed class Float : OptionalFloat
        {
            /// <summary>
            /// A null input gives HasValue false with Value 0. The converter must therefore test
            /// HasValue rather than trust Value.
            /// </summary>
            public Float(double? value) { HasValue = value.HasValue; Value = value ?? 0; }
            public bool HasValue { get; }
            public double Value { get; }
        }

        private sealed class Bool : OptionalBool
        {
            public bool HasValue => true;
            public bool Value => true;
        }

        private sealed class Text : OptionalString
        {
            public bool HasValue => true;
            public string Value => "EDS";
        }

        private sealed class NoSize : OptionalSize2DFloat
        {
            public bool HasValue => false;
            public Size2DFloat Value => null;
        }

        /// <summary>
        /// Properties left unset hold null, so the converter must read a missing optional object as
        /// null instead of dereferencing it.
        /// </summary>
        private sealed class Detector : IAnalyticalDetector
        {
            public string DetectorName { get; set; } = "";
            public OptionalString DetectorType { get; set; } = new Text();
            public OptionalBool Inserted { get; set; } = new Bool();
            public OptionalBool Enabled { get; set; }
            public OptionalFloat MixContribution { get; set; }
            public OptionalFloat ElevationAngle { get; set; } = new Float(0.3);
            public OptionalFloat AzimuthAngle { get; set; } = new Float(null);
            public OptionalFloat CollectionAngle { get; set; }
            public OptionalFloat Dispersion { get; set; }
            public OptionalFloat PulseProcessTime { get; set; }
            public OptionalFloat RealTime { get; set; }
            public OptionalFloat LiveTime { get; set; }
            /// <summary>
            /// -1 carries a value, yet the result is expected to be null. The 0 output rate is
            /// expected to come through as 0.
            /// </summary>
            public OptionalFloat InputCountRate { get; set; } = new Float(-1.0);
            public OptionalFloat OutputCountRate { get; set; } = new Float(0.0);
            public AnalyticalDetector_ShutterState ShutterState { get; set; } = AnalyticalDetector_ShutterState.AnalyticalDetector_ShutterState_Opened;
            public OptionalFloat OffsetEnergy { get; set; }
            public OptionalFloat ElectronicsNoise { get; set; }
            public OptionalSize2DFloat Binning { get; set; } = new NoSize();
        }

        [Fact]
        public void FromMetadataDetector_LeavesUnreportedValuesAndNegativeCountRatesNull()
        {
            var detector = AnalyticalDetectorExtensions.FromMetadataDetector(new Detector());

            // An empty detector name is expected back as null, not as an empty string.
            Assert.Null(detector.DetectorName);
            Assert.Equal("EDS", detector.DetectorType);
            Assert.Equal(0.3, detector.ElevationAngle);
            Assert.Null(detector.AzimuthAngle);
            Assert.Null(detector.Dispersion);
            Assert.Null(detector.InputCountRate);
            Assert.Equal(0.0, detector.OutputCountRate);
            Assert.True(detector.Inserted);
            Assert.Null(detector.Enabled);
            // The metadata shutter enum maps to the plain ShutterState value.
            Assert.Equal(ShutterState.Opened, detector.ShutterState);
        }
    }
}
