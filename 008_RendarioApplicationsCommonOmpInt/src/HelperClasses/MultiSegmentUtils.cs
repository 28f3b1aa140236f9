namespace Rendario.Applications.Common.Omp.Interface.HelperClasses
{
    /// <summary>
    /// Names a detector context made of some segments of a segmented detector.
    /// </summary>
    public static class MultiSegmentUtils
    {
        /// <summary>
        /// The detector name followed by its segments in the order given, for example
        /// "DF-S[SegmentInner1,SegmentInner2]".
        /// </summary>
        public static string GenerateContextId(string detector, params string[] segments)
        {
            return detector + "[" + string.Join(",", segments) + "]";
        }
    }
}
