// Stands in for the maker's algorithms library: the Haralick texture features its callers read.
namespace Rendario.Applications.Common.Algorithms.ImageFeatures
{
    public class HaralickFeatures
    {
        public double Correlation { get; set; }
        public double SumAverage { get; set; }
        public double SumVariance { get; set; }
        public double SumEntropy { get; set; }
    }
}
