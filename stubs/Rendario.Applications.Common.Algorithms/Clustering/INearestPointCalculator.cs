// Stands in for the maker's algorithms library: finds nearest centroids and points.
using System.Collections.Generic;
using Rendario.Applications.Common.Algorithms.Clustering.Centroids;

namespace Rendario.Applications.Common.Algorithms.Clustering
{
    public interface INearestPointCalculator
    {
        Centroid GetNearestClusterCentroid(Centroid[] centroids, double[] point);

        NearestPointResult GetCentroidWithNearestPoint(IList<double[]> points, int[] clusterLabels, int clusterIndex);
    }
}
