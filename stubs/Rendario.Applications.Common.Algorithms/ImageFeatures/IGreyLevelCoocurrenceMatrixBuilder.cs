// Stands in for the maker's algorithms library: builds grey-level co-occurrence matrices.
using Rendario.Imaging;

namespace Rendario.Applications.Common.Algorithms.ImageFeatures
{
    public interface IGreyLevelCoocurrenceMatrixBuilder
    {
        double[,] BuildMaskedGlcm(RawImage image, RawImage mask, double minIntensity, double maxIntensity, int bins);
    }
}
