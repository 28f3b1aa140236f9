// Stands in for the maker's algorithms library (Rendario.Applications.Common.Algorithms): masked image statistics.
using Rendario.Imaging;

namespace Rendario.Applications.Common.Algorithms
{
    public interface IStatistics
    {
        void GetImageRangeMasked(RawImage image, out double min, out double max, RawImage mask);

        double[] MaskHistogram(RawImage image, RawImage mask, double max, double min, int bins);

        double[] GetMaskedClippedPdf(RawImage image, RawImage mask, double max, double min, int bins);
    }
}
