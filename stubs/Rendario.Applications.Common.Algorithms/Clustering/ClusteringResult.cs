// Stands in for the maker's algorithms library: the clustered (normalized) input and one cluster index per input vector.
using System.Collections.Generic;

namespace Rendario.Applications.Common.Algorithms.Clustering
{
    public class ClusteringResult
    {
        public ClusteringResult(IList<double[]> inputValues, int[] clusters)
        {
            InputValues = inputValues;
            Clusters = clusters;
        }

        public IList<double[]> InputValues { get; }

        public int[] Clusters { get; }
    }
}
