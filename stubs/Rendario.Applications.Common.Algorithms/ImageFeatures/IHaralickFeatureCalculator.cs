// Stands in for the maker's algorithms library: computes Haralick texture features of a co-occurrence matrix.
namespace Rendario.Applications.Common.Algorithms.ImageFeatures
{
    public interface IHaralickFeatureCalculator
    {
        HaralickFeatures GetFeatureValues(double[,] glcm);
    }
}
