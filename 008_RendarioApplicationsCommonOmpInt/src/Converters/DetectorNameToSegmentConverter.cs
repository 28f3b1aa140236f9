/*
 * Maps detector names to ScanningDetectorContextParam objects that list the detector's segments by
 * their enum member names. "DF-I", "DF-O" and "DF-S" all produce a parameter named "DF-S",
 * carrying the four inner segments, the four outer segments, or all eight. Any other name gives
 * null, and Convert drops those nulls. Unlike the scanning-detector converter, the names are not
 * merged first.
 */
using System.Collections.Generic;
using System.Linq;

namespace Rendario.Applications.Common.Omp.Interface.Converters
{
    public static class DetectorNameToSegmentConverter
    {
        public static ScanningDetectorContextParam[] Convert(params string[] detectorNames)
        {
            // Unrecognised names are filtered out, so ["BF", "DF-I"] yields one element. ["DF-I",
            // "DF-O"] yields two separate "DF-S" parameters, one with the inner segments and one
            // with the outer.
            return detectorNames.Select(ToDetectorContextParam)
                .Where(x => x != null)
                .ToArray();
        }

        private static ScanningDetectorContextParam ToDetectorContextParam(string detectorName)
        {
            switch (detectorName)
            {
                case "DF-I":
                    return ToSegments("DF-S", new[] {
                        DetectorSegment.SegmentInner1, 
                        DetectorSegment.SegmentInner2,
                        DetectorSegment.SegmentInner3,
                        DetectorSegment.SegmentInner4});
                case "DF-O":
                    return ToSegments("DF-S", new[] {
                        DetectorSegment.SegmentOuter1,
                        DetectorSegment.SegmentOuter2,
                        DetectorSegment.SegmentOuter3,
                        DetectorSegment.SegmentOuter4});
                // The full detector lists the inner segments before the outer ones. The order is
                // kept in the resulting string array.
                case "DF-S":
                    return ToSegments("DF-S", new[] {
                        DetectorSegment.SegmentInner1, 
                        DetectorSegment.SegmentInner2, 
                        DetectorSegment.SegmentInner3, 
                        DetectorSegment.SegmentInner4, 
                        DetectorSegment.SegmentOuter1, 
                        DetectorSegment.SegmentOuter2, 
                        DetectorSegment.SegmentOuter3, 
                        DetectorSegment.SegmentOuter4});
            }

            // Returning null marks the name as unsupported. The Where in Convert relies on this to
            // drop it.
            return null;
        }

        private static ScanningDetectorContextParam ToSegments(string detector, IEnumerable<DetectorSegment> segments)
        {
            // Each segment becomes its enum member name, for example "SegmentInner1".
            return new ScanningDetectorContextParam(detector, segments
                                                             .Select(s => s.ToString())
                                                             .ToArray());
        }
    }
}
