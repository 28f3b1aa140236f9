// Stands in for the maker's algorithms library: clusters feature vectors.
using System.Collections.Generic;

namespace Rendario.Applications.Common.Algorithms.Clustering
{
    public interface IClusterer
    {
        ClusteringResult Cluster(IList<double[]> featureVectors);
    }
}
