namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// The filters applied to an image before it is correlated: X-ray removal, band-pass, windows
    /// and edge tapering.
    /// </summary>
    public class ImageFiltersSettings
    {
        public enum TaperWidth
        {
            NoFilter1,
            Zero,
            Five,
            Ten,
            Fifteen,
            Twenty,
            TwentyFive,
            EigthOfWidth,
            QuarterOfWidth,
            HalfOfWidth,
            ThreeQuartersOfWidth,
            FullWidth,
            NoTapering = Zero
        }

        /// <summary>
        /// A Gaussian band edge: the radius in pixels and its smoothing width.
        /// </summary>
        public class FilterSettings : BandPassFilter
        {
        }

        public string DisplayName { get; set; }

        /// <summary>
        /// The microscope preset whose optics and camera acquire the images that these filters compare.
        /// </summary>
        public string DefaultAssociatedMicroscopeSetting { get; set; }

        public bool RemoveXRays { get; set; }

        public bool SuppressPeakAtZero { get; set; }

        public bool AddHanningWindow { get; set; }

        public bool AddMedianFilter { get; set; }

        public bool AddMutualCorrelationFilter { get; set; }

        public FilterSettings HighPassFilter { get; set; } = new FilterSettings();

        public FilterSettings LowPassFilter { get; set; } = new FilterSettings();

        public TaperWidth Tapering { get; set; }
    }
}
