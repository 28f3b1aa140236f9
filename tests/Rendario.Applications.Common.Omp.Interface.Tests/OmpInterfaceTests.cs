/*
 * Checks three unrelated parts of the interface library: detector-name conversion, gain-reference
 * text mapping and vector arithmetic. Each fact builds its own inputs and shares no state with the
 * others. The detector tests turn separate ring names into one combined detector and then back
 * into per-ring names on an acquired image.
 */
using System;
using System.Linq;
using Rendario.Applications.Common.Omp.Interface.Converters;
using Rendario.Applications.Common.Omp.Interface.HelperClasses;
using Rendario.SharedObjects;
using Xunit;

namespace Rendario.Applications.Common.Omp.Interface.Tests
{
    public class OmpInterfaceTests
    {
        [Fact]
        public void DetectorNames_FoldDfiAndDfoIntoOneIntegratingDfsEntry()
        {
            // Five names give four detectors. DF-I and DF-O merge into a single DF-S entry that
            // takes the first slot and is typed Integrating, while SE falls to Unknown.
            ScanningDetector[] detectors = DetectorNameToScanningDetectorConverter.Convert(new[] { "DF-I", "DF-O", "BF", "HAADF", "SE" });

            Assert.Equal(new[] { "DF-S", "BF", "HAADF", "SE" }, detectors.Select(d => d.Name).ToArray());
            Assert.Equal(
                new[] { ScanningDetectorType.Integrating, ScanningDetectorType.BrightField, ScanningDetectorType.Annular, ScanningDetectorType.Unknown },
                detectors.Select(d => d.DetectorType).ToArray());
        }

        [Fact]
        public void InnerRingOfDfs_IsNamedDfiAgainOnTheAcquiredImage()
        {
            // BF is not among the results. Both contexts are expected to name DF-S as their
            // detector and to differ only in their segments.
            ScanningDetectorContextParam[] contexts = DetectorNameToSegmentConverter.Convert("DF-I", "BF", "DF-O");
            Assert.Equal(2, contexts.Length);

            var image = new MicroscopeImage();
            image.MicroscopeData.Acquisition.ScanningDetector = new ScanningDetector { Name = "DF-S" };
            // The contexts are expected in DF-I then DF-O order. The same image is renamed in
            // place on each pass, starting from DF-S.
            foreach (var (context, expected) in contexts.Zip(new[] { "DF-I", "DF-O" }, (c, e) => (c, e)))
            {
                Assert.Equal("DF-S", context.Detector);
                MultiSegmentImageMetadataConverter.ChangeDetectorNameForPantherStem(
                    MultiSegmentUtils.GenerateContextId(context.Detector, context.Segments), image);
                Assert.Equal(expected, image.MicroscopeData.Acquisition.ScanningDetector.Name);
            }

            // An id made of the detector name alone, with no segments, leaves the image named
            // DF-O, the name the loop set last.
            MultiSegmentImageMetadataConverter.ChangeDetectorNameForPantherStem("DF-S", image);
            Assert.Equal("DF-O", image.MicroscopeData.Acquisition.ScanningDetector.Name);
        }

        [Fact]
        public void GainReferenceDescriptions_RoundTripAndRejectUnknownText()
        {
            foreach (GainReferenceType type in new[] { GainReferenceType.PostCounting, GainReferenceType.Integrating, GainReferenceType.Normal, GainReferenceType.NoiseReduction })
            {
                // Each specified type must survive the trip to its description text and back to
                // the same value.
                Assert.Equal(type, type.ToDescription().ToGainReferenceType());
            }

            // NotSpecified has no description. Text that is not an exact description, such as
            // lowercase "normal", is rejected instead of being mapped.
            Assert.Throws<ArgumentOutOfRangeException>(() => GainReferenceType.NotSpecified.ToDescription());
            Assert.Throws<ArgumentOutOfRangeException>(() => "normal".ToGainReferenceType());
        }

        [Fact]
        public void Vectors_AddScaleAndProject()
        {
            var a = new Vector(3, 4);
            var b = new Vector(1, 0);

            // The vector (3,4) has length 5, and its dot product with (1,0) is its x component, 3.
            // The third argument compares to 12 decimal places.
            Assert.Equal(5, a.Length, 12);
            Assert.Equal(3, a.Dot(b), 12);
            Assert.Equal(0, new Vector(0, 2).Dot(b), 12);
            // (3,4)+(1,0) is (4,4); doubled it is (8,8); minus (8,8) it is the zero vector.
            Assert.True(((a + b) * 2 - new Vector(8, 8)).IsEqual(new Vector(0, 0)));
            Assert.True((a / 2).IsEqual(new Vector(1.5, 2.0)));
            // A difference of 0.001 in y is already enough for IsEqual to report false.
            Assert.False(a.IsEqual(new Vector(3, 4.001)));
        }
    }
}
