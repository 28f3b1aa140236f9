// Stands in for the maker's algorithms library: normalizes feature vectors together.
using System.Collections.Generic;

namespace Rendario.Applications.Common.Algorithms.Clustering.Normalization
{
    public interface IFeatureNormalizer
    {
        IList<double[]> Normalize(IList<double[]> featureVectors);
    }
}
