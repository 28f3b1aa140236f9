// Stands in for the maker's algorithms library: nearest by the given distance measure, centres by
// the given centroid calculator.
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.Common.Algorithms.Clustering.Centroids;
using Rendario.Applications.Common.Algorithms.Clustering.DistanceMeasures;

namespace Rendario.Applications.Common.Algorithms.Clustering
{
    public class NearestPointCalculator : INearestPointCalculator
    {
        private readonly IDistanceMeasure distance;
        private readonly ICentroidCalculator centroidCalculator;

        public NearestPointCalculator(IDistanceMeasure distance, ICentroidCalculator centroidCalculator)
        {
            this.distance = distance;
            this.centroidCalculator = centroidCalculator;
        }

        public Centroid GetNearestClusterCentroid(Centroid[] centroids, double[] point)
        {
            return centroids?.OrderBy(c => distance.GetDistance(c.Position, point)).FirstOrDefault();
        }

        public NearestPointResult GetCentroidWithNearestPoint(IList<double[]> points, int[] clusterLabels, int clusterIndex)
        {
            var centroid = centroidCalculator.CalculateCentroids(points, clusterLabels).FirstOrDefault(c => c.ClusterIndex == clusterIndex);
            if (centroid == null)
            {
                return null;
            }

            int nearest = Enumerable.Range(0, points.Count)
                .Where(i => clusterLabels[i] == clusterIndex)
                .OrderBy(i => distance.GetDistance(points[i], centroid.Position))
                .First();
            return new NearestPointResult(centroid, nearest);
        }
    }
}
