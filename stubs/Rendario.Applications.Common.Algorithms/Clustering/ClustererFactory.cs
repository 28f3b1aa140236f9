// Stands in for the maker's algorithms library: clusterers and helpers over the given normalizer,
// distance measure and centroid calculator.
using Rendario.Applications.Common.Algorithms.Clustering.Centroids;
using Rendario.Applications.Common.Algorithms.Clustering.DistanceMeasures;
using Rendario.Applications.Common.Algorithms.Clustering.Normalization;

namespace Rendario.Applications.Common.Algorithms.Clustering
{
    public class ClustererFactory<TNormalizer, TDistance, TCentroid> : IClustererFactory
        where TNormalizer : IFeatureNormalizer, new()
        where TDistance : IDistanceMeasure, new()
        where TCentroid : ICentroidCalculator, new()
    {
        public IClusterer GetKMeansPlusPlusClusterer(uint numberOfClusters) =>
            new KMeansPlusPlusClusterer(numberOfClusters, new TNormalizer(), new TDistance(), new TCentroid());

        public ICentroidCalculator GetCentroidCalculator() => new TCentroid();

        public INearestPointCalculator GetNearestPointCalculator() => new NearestPointCalculator(new TDistance(), new TCentroid());
    }
}
