/*
 * Restores the "DF-I" or "DF-O" name on an image whose detector is reported by a combined "DF-S"
 * context id. It works by comparing against context ids built once from the same inner and outer
 * segment lists that the segment converter uses. Any other id, including the full eight-segment
 * "DF-S", leaves the image untouched.
 */
using Rendario.Applications.Common.Omp.Interface.HelperClasses;
using Rendario.SharedObjects;
using Rendario.Types;

namespace Rendario.Applications.Common.Omp.Interface.Converters
{
    public static class MultiSegmentImageMetadataConverter
    {
        /// <summary>
        /// The id is computed once, in the type's static initialisation. The segment order matches
        /// the "DF-I" list in DetectorNameToSegmentConverter.
        /// </summary>
        private static readonly string _detectorContextIdDfi = MultiSegmentUtils.GenerateContextId("DF-S",
            DetectorSegment.SegmentInner1.ToString(),
            DetectorSegment.SegmentInner2.ToString(),
            DetectorSegment.SegmentInner3.ToString(),
            DetectorSegment.SegmentInner4.ToString());

        private static readonly string _detectorContextIdDfo = MultiSegmentUtils.GenerateContextId("DF-S",
            DetectorSegment.SegmentOuter1.ToString(),
            DetectorSegment.SegmentOuter2.ToString(),
            DetectorSegment.SegmentOuter3.ToString(),
            DetectorSegment.SegmentOuter4.ToString());

        /// <summary>
        /// The image is changed in place. Its MicroscopeData chain is only dereferenced when one of
        /// the two ids matches.
        /// </summary>
        public static void ChangeDetectorNameForPantherStem(string detectorNameWithContext, MicroscopeImage image)
        {
            if (detectorNameWithContext == _detectorContextIdDfi)
            {
                image.MicroscopeData.Acquisition.ScanningDetector.Name = "DF-I";
                return;
            }

            if (detectorNameWithContext == _detectorContextIdDfo)
            {
                image.MicroscopeData.Acquisition.ScanningDetector.Name = "DF-O";
                return;
            }
        }
    }
}
