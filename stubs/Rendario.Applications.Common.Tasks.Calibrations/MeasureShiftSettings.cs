// Stand-in for MeasureShiftSettings of the outside Rendario.Applications.Common.Tasks library: how MeasureShiftTask filters
// the two images before it correlates them. Frequencies are relative to the Nyquist frequency (1 is the highest).
namespace Rendario.Applications.Common.Tasks
{
    public class MeasureShiftSettings
    {
        /// <summary>
        /// The part of the first image (from its centre) that is correlated; the stand-in correlates all of it, as its
        /// callers' 0 asks.
        /// </summary>
        public double RelativeFrameSizeImage1 { get; set; }

        /// <summary>
        /// The scale of a Laplacian of Gaussian applied first; the stand-in applies none, as its callers' 0 asks.
        /// </summary>
        public double GaussianLaplacianScale { get; set; }

        /// <summary>
        /// The stand-in pads no image, as its callers' false asks.
        /// </summary>
        public bool PadToDoubleSize { get; set; }

        /// <summary>
        /// Larger images are binned down until neither side exceeds it.
        /// </summary>
        public int MaximumImageSize { get; set; } = 2048;

        /// <summary>
        /// The peak search skips the zero shift altogether.
        /// </summary>
        public bool ExcludePeakAtZero { get; set; }

        /// <summary>
        /// Pixels more than six standard deviations from the mean (X-rays) take the mean.
        /// </summary>
        public bool RemoveHotPixels { get; set; }

        /// <summary>
        /// The zero-shift value of the correlation takes the mean of its neighbours before the peak search.
        /// </summary>
        public bool SuppressPeakAtZero { get; set; }

        public bool ApplyHanningWindow { get; set; }

        /// <summary>
        /// The side of the median filter applied to both images; 0 applies none.
        /// </summary>
        public int MedianFilterSize { get; set; }

        /// <summary>
        /// Correlates with the square root of the spectra's magnitude (mutual correlation) instead of its full value.
        /// </summary>
        public bool UseMutualCorrelation { get; set; }

        /// <summary>
        /// The part of each side, at both edges, that is tapered to the mean with a cosine.
        /// </summary>
        public double RelativeTaperSize { get; set; }

        /// <summary>
        /// Frequencies above it are damped with a Gaussian edge of the high sigma; 0 (or 1 and more) damps none.
        /// </summary>
        public double BandPassGaussianHighFrequency { get; set; }

        public double BandPassGaussianHighSigma { get; set; }

        /// <summary>
        /// Frequencies below it are damped with a Gaussian edge of the low sigma; 0 damps none.
        /// </summary>
        public double BandPassGaussianLowFrequency { get; set; }

        public double BandPassGaussianLowSigma { get; set; }
    }
}
