// Stands in for the maker's algorithms library: computes the centre of each labelled cluster.
using System.Collections.Generic;

namespace Rendario.Applications.Common.Algorithms.Clustering.Centroids
{
    public interface ICentroidCalculator
    {
        IEnumerable<Centroid> CalculateCentroids(IList<double[]> points, int[] clusterLabels);
    }
}
