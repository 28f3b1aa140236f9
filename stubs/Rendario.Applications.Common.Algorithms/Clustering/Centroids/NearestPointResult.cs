// Stands in for the maker's algorithms library: a cluster's centre and the index of its point nearest to it.
namespace Rendario.Applications.Common.Algorithms.Clustering.Centroids
{
    public class NearestPointResult
    {
        public NearestPointResult(Centroid centroid, int nearestPointIndex)
        {
            Centroid = centroid;
            NearestPointIndex = nearestPointIndex;
        }

        public Centroid Centroid { get; }

        public int NearestPointIndex { get; }
    }
}
