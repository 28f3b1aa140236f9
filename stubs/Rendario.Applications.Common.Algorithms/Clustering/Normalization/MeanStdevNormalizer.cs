// Stands in for the maker's algorithms library: each feature becomes (value - mean) / standard
// deviation over all vectors (a feature with no spread becomes 0); the order of the vectors is kept.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rendario.Applications.Common.Algorithms.Clustering.Normalization
{
    public class MeanStdevNormalizer : IFeatureNormalizer
    {
        public IList<double[]> Normalize(IList<double[]> featureVectors)
        {
            if (featureVectors.Count == 0)
            {
                return new List<double[]>();
            }

            int length = featureVectors[0].Length;
            var result = featureVectors.Select(v => new double[length]).ToList();
            for (int f = 0; f < length; f++)
            {
                double mean = featureVectors.Average(v => v[f]);
                double stdev = Math.Sqrt(featureVectors.Average(v => (v[f] - mean) * (v[f] - mean)));
                for (int i = 0; i < featureVectors.Count; i++)
                {
                    result[i][f] = stdev > 0 ? (featureVectors[i][f] - mean) / stdev : 0;
                }
            }
            return result;
        }
    }
}
