// Stands in for the maker's algorithms library: makes clusterers and their helpers.
using Rendario.Applications.Common.Algorithms.Clustering.Centroids;

namespace Rendario.Applications.Common.Algorithms.Clustering
{
    public interface IClustererFactory
    {
        IClusterer GetKMeansPlusPlusClusterer(uint numberOfClusters);

        ICentroidCalculator GetCentroidCalculator();

        INearestPointCalculator GetNearestPointCalculator();
    }
}
