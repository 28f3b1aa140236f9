// Stands in for the maker's algorithms library: a cluster's centre is the per-feature median of its points.
using System.Collections.Generic;
using System.Linq;

namespace Rendario.Applications.Common.Algorithms.Clustering.Centroids
{
    public class MedianCentroidCalculator : ICentroidCalculator
    {
        public IEnumerable<Centroid> CalculateCentroids(IList<double[]> points, int[] clusterLabels)
        {
            foreach (int label in clusterLabels.Distinct().OrderBy(l => l))
            {
                var members = points.Where((p, i) => clusterLabels[i] == label).ToList();
                var position = new double[members[0].Length];
                for (int f = 0; f < position.Length; f++)
                {
                    var sorted = members.Select(m => m[f]).OrderBy(v => v).ToArray();
                    int mid = sorted.Length / 2;
                    position[f] = sorted.Length % 2 == 1 ? sorted[mid] : (sorted[mid - 1] + sorted[mid]) / 2;
                }
                yield return new Centroid(label, position);
            }
        }
    }
}
