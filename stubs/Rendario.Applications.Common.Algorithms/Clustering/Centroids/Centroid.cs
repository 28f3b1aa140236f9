// Stands in for the maker's algorithms library: the centre of one cluster.
namespace Rendario.Applications.Common.Algorithms.Clustering.Centroids
{
    public class Centroid
    {
        public Centroid(int clusterIndex, double[] position)
        {
            ClusterIndex = clusterIndex;
            Position = position;
        }

        public int ClusterIndex { get; }

        public double[] Position { get; }
    }
}
