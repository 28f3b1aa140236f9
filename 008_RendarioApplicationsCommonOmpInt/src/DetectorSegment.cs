/*
 * Names eight detector segments, with the inner ones valued 0 to 3 and the outer ones 4 to 7.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    internal enum DetectorSegment
    {
        SegmentInner1 = 0,

        SegmentInner2 = 1,

        SegmentInner3 = 2,

        SegmentInner4 = 3,

        /// <summary>
        /// Outer values continue straight after the inner ones, so all eight values run from 0 to 7
        /// without gaps.
        /// </summary>
        SegmentOuter1 = 4,

        SegmentOuter2 = 5,

        SegmentOuter3 = 6,

        SegmentOuter4 = 7
    }
}
